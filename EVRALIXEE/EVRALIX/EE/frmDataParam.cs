/*
 * Shows a two-column parameter grid for either one data series or the model's ice settings, and
 * writes edited values back when OK is clicked. ShowValues fills rows 0–5 with the location and
 * time fields common to every series, after a wind or atmospheric helper has enlarged the grid and
 * filled the rows above 5. ShowParamIce instead hides the name box and fills rows chosen by the
 * model's ISICE value. The _series field decides which mode is active: btnOK_Click calls both
 * write-back paths, and each returns early unless its own mode applies. Rows are matched to values
 * only by index, so each show method and its matching get method must keep the same row order.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// A dialog box for editing data series parameters and ice parameters.
    /// </summary>
    public class frmDataParam : Form
    {
        /// <summary>
        /// Series being edited. Only ShowValues sets it, and it stays null in ice mode, which is
        /// how GetParamIce knows it should act.
        /// </summary>
        private EFDC_DataSeries _series;
        /// <summary>
        /// Model supplied by the second constructor. ShowParamAtmospheric and both ice methods read
        /// it, so it must be set before any of them runs.
        /// </summary>
        private Model _model;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private GroupBox gbGridSystem;
        /// <summary>
        /// Column 0 holds the read-only label and column 1 the editable value. Every method
        /// addresses cells by fixed row index.
        /// </summary>
        private DataGridView dgvMsgParam;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private TextBox txtSeriesName;
        private Label lblName;
        private Button btnOK;
        private Button btnCancel;
        private Panel panel2;
        /// <summary>
        /// Default constructor for the form.
        /// </summary>
        public frmDataParam()
        {
            InitializeComponent();
            // The window icon is taken from the icon associated with the running executable.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// Constructor which passes model to form
        /// </summary>
        /// <param name="model">The model whose parameters are edited</param>
        public frmDataParam(Model model)
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            // Keeping the model here lets the atmospheric rows and the ice parameters be read from
            // it and written back to it.
            _model = model;
        }

        /// <summary>
        /// Fills the grid for one series and remembers it for GetValuesFromForm. A null series
        /// leaves the form untouched and _series still null.
        /// </summary>
        public void ShowValues(EFDC_DataSeries series)
        {
            if (series == null) return;
            _series = series;
            this.txtSeriesName.Text = _series.Name;
            // Six rows hold the common fields. The subtype helpers below raise the count to 9 for
            // wind or 23 for atmospheric series before rows 0–5 are written, so those writes stay
            // inside the grid.
            this.dgvMsgParam.RowCount = 6;
            if (series is WindDataSeries)
            {
                ShowParamWind((WindDataSeries)this._series);
            }
            if (series is AtmosphericDataSeries)
            {
                ShowParamAtmospheric((AtmosphericDataSeries)this._series);
            }

            // Common rows are formatted with the shared length and time format strings, and
            // GetCommonValues reads them back from these same indices.
            dgvMsgParam.Rows[0].Cells[0].Value = "Longitude";
            dgvMsgParam.Rows[0].Cells[1].Value = _series.Longitude.ToString(Settings.LengthFormat);
            dgvMsgParam.Rows[0].Cells[1].ToolTipText = "Longitude for the series in decimal degrees. (GUI Only)";
            dgvMsgParam.Rows[1].Cells[0].Value = "Latitude";
            dgvMsgParam.Rows[1].Cells[1].Value = _series.Latitude.ToString(Settings.LengthFormat);
            dgvMsgParam.Rows[1].Cells[1].ToolTipText = "Latitude for the series in decimal degrees. (GUI Only)";
            dgvMsgParam.Rows[2].Cells[0].Value = "X";
            dgvMsgParam.Rows[2].Cells[1].Value = _series.X.ToString(Settings.LengthFormat);
            dgvMsgParam.Rows[2].Cells[1].ToolTipText = "X Grid location for the series. (GUI Only)";
            dgvMsgParam.Rows[3].Cells[0].Value = "Y";
            dgvMsgParam.Rows[3].Cells[1].Value = _series.Y.ToString(Settings.LengthFormat);
            dgvMsgParam.Rows[3].Cells[1].ToolTipText = "Y Grid location for the series. (GUI Only)";
            dgvMsgParam.Rows[4].Cells[0].Value = "Time Scale";
            // Following the tooltip's rule, a scale of 3600 with data in hours turns a data time
            // of 2 into 7200 model seconds.
            dgvMsgParam.Rows[4].Cells[1].Value = _series.TimeScale.ToString(Settings.TimeFormat);
            dgvMsgParam.Rows[4].Cells[1].ToolTipText = "Time Scale Factor. Data in Hours * TimeScale = Model Seconds";
            dgvMsgParam.Rows[5].Cells[0].Value = "Time Offset";
            dgvMsgParam.Rows[5].Cells[1].Value = _series.TimeOffset.ToString(Settings.TimeFormat);
            dgvMsgParam.Rows[5].Cells[1].ToolTipText = "Time Offset in hours from start of data to Model Start";

            // Row headers are numbered from 1 with a leading space, e.g. " 1" through " 23" for an
            // atmospheric series.
            for (int i = 0; i < dgvMsgParam.RowCount; i++)
                dgvMsgParam.Rows[i].HeaderCell.Value = string.Format(" {0}", i + 1);            
        }

        /// <summary>
        /// Parses rows 0–5 back into the series in order, passing each field's current value to
        /// Utilities.ParseDbl as its second argument.
        /// </summary>
        private void GetCommonValues(EFDC_DataSeries series)
        {
            // If any step throws, for instance when a null cell value makes ToString fail, the
            // catch stops the remaining steps. Fields already assigned keep their new values, and
            // later fields keep their old ones.
            try
            {
                series.Longitude = Utilities.ParseDbl(dgvMsgParam.Rows[0].Cells[1].Value.ToString(), series.Longitude, "");
                series.Latitude = Utilities.ParseDbl(dgvMsgParam.Rows[1].Cells[1].Value.ToString(), series.Latitude, "");
                series.X = Utilities.ParseDbl(dgvMsgParam.Rows[2].Cells[1].Value.ToString(), series.X, "");
                series.Y = Utilities.ParseDbl(dgvMsgParam.Rows[3].Cells[1].Value.ToString(), series.Y, "");
                series.TimeScale = Utilities.ParseDbl(dgvMsgParam.Rows[4].Cells[1].Value.ToString(), series.TimeScale, "");
                series.TimeOffset = Utilities.ParseDbl(dgvMsgParam.Rows[5].Cells[1].Value.ToString(), series.TimeOffset, "");
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Adds rows 6–8 after the common block. These values use default ToString formatting
        /// rather than the Settings formats.
        /// </summary>
        private void ShowParamWind(WindDataSeries series)
        {
            this.dgvMsgParam.RowCount = 9;
            dgvMsgParam.Rows[6].Cells[0].Value = "Wind Height";
            dgvMsgParam.Rows[6].Cells[1].Value = series.WIND_HEIGHT.ToString();
            dgvMsgParam.Rows[6].Cells[1].ToolTipText = "Nominal levels for wind data recording (Wind Measurement Height, in meters)";
            dgvMsgParam.Rows[7].Cells[0].Value = "Wind Sector";
            dgvMsgParam.Rows[7].Cells[1].Value = series.WINDSCT.ToString();
            dgvMsgParam.Rows[7].Cells[1].ToolTipText = "Width of a wind direction in degrees used for creating input time series. (0 =360, 8 =45, 16 =22.5)";
            dgvMsgParam.Rows[8].Cells[0].Value = "Interpolation Type";
            dgvMsgParam.Rows[8].Cells[1].Value = series.ISWDINT.ToString();
            dgvMsgParam.Rows[8].Cells[1].ToolTipText = "Time Series linear(0) or Rough(1) Interpolation";
        }

        private void GetParamWind(WindDataSeries series)
        {
        }

        /// <summary>
        /// Requires _model to be set, because rows 7, 8 and 13–22 come from the model's atmospheric
        /// module rather than from the series. Those rows therefore show values held by the model,
        /// not per-series ones.
        /// </summary>
        private void ShowParamAtmospheric(AtmosphericDataSeries series)
        {
            AtmosphericModule atm = _model.AtmModule;

            this.dgvMsgParam.RowCount = 23;
            dgvMsgParam.Rows[6].Cells[0].Value = "Humidity Type";
            dgvMsgParam.Rows[6].Cells[1].Value = series.IRELH.ToString();
            dgvMsgParam.Rows[6].Cells[1].ToolTipText = "Relative Humidity (0) or Dewpoint Temperature (1)";
            dgvMsgParam.Rows[7].Cells[0].Value = "Compute sol. radiation";
            // Flags are shown as the text True or False.
            dgvMsgParam.Rows[7].Cells[1].Value = (atm.IsComputeSolRad ? "True" : "False");
            dgvMsgParam.Rows[7].Cells[1].ToolTipText = "Enable use of computed solar radiation";
            dgvMsgParam.Rows[8].Cells[0].Value = "Use Shade";
            dgvMsgParam.Rows[8].Cells[1].Value = (atm.IsUseShade ? "True" : "False");
            dgvMsgParam.Rows[8].Cells[1].ToolTipText = "Apply shade constant to atmospheric transfer";
            dgvMsgParam.Rows[9].Cells[0].Value = "Rainfall Conversion";
            dgvMsgParam.Rows[9].Cells[1].Value = series.RAINCVT.ToString();
            dgvMsgParam.Rows[9].Cells[1].ToolTipText = "Rainfall Conversion";
            dgvMsgParam.Rows[10].Cells[0].Value = "Evaporation Conversion";
            dgvMsgParam.Rows[10].Cells[1].Value = series.EVAPCVT.ToString();
            dgvMsgParam.Rows[10].Cells[1].ToolTipText = "Evaporation Conversion";
            dgvMsgParam.Rows[11].Cells[0].Value = "Solar Radiation Conversion";
            dgvMsgParam.Rows[11].Cells[1].Value = series.SOLRCVT.ToString();
            dgvMsgParam.Rows[11].Cells[1].ToolTipText = "Solar Radiation Conversion";
            dgvMsgParam.Rows[12].Cells[0].Value = "Cloudiness Conversion";
            dgvMsgParam.Rows[12].Cells[1].Value = series.CLDCVT.ToString();
            dgvMsgParam.Rows[12].Cells[1].ToolTipText = "Cloudiness Conversion";
            dgvMsgParam.Rows[13].Cells[0].Value = "Shortwave Radiation Adjustment";
            dgvMsgParam.Rows[13].Cells[1].Value = atm.IASWRAD.ToString();
            dgvMsgParam.Rows[13].Cells[1].ToolTipText = "Shortwave Radiation Adjustment";
            dgvMsgParam.Rows[14].Cells[0].Value = "Base Evaporation";
            dgvMsgParam.Rows[14].Cells[1].Value = atm.REVC0.ToString();
            dgvMsgParam.Rows[14].Cells[1].ToolTipText = "Base Evaporation (REVC0)";
            dgvMsgParam.Rows[15].Cells[0].Value = "Base Rain";
            dgvMsgParam.Rows[15].Cells[1].Value = atm.RCHC0.ToString();
            dgvMsgParam.Rows[15].Cells[1].ToolTipText = "Base Rainfall (RCHCO)";
            dgvMsgParam.Rows[16].Cells[0].Value = "Near Field Basis Reduction";
            dgvMsgParam.Rows[16].Cells[1].Value = atm.SWRATNS.ToString();
            dgvMsgParam.Rows[16].Cells[1].ToolTipText = "Near Field basis reduction SWRATNS is in [0.0,1.0]";
            dgvMsgParam.Rows[17].Cells[0].Value = "Far Field Basis Reduction";
            dgvMsgParam.Rows[17].Cells[1].Value = atm.SWRATNF.ToString();
            dgvMsgParam.Rows[17].Cells[1].ToolTipText = "Far Field basis reduction SWRATNF is in [0.0,1.0]";
            dgvMsgParam.Rows[18].Cells[0].Value = "Far Field Shading";
            dgvMsgParam.Rows[18].Cells[1].Value = atm.FSWRATF.ToString();
            dgvMsgParam.Rows[18].Cells[1].ToolTipText = "Far Field shading FSWRATF is in [0.0,1.0]";
            dgvMsgParam.Rows[19].Cells[0].Value = "Meteo Station Surface Temp.";
            dgvMsgParam.Rows[19].Cells[1].Value = atm.TEMBO.ToString();
            dgvMsgParam.Rows[19].Cells[1].ToolTipText = "Temperature of the Meteorological Station Surface";
            dgvMsgParam.Rows[20].Cells[0].Value = "Meteo Station Surface Thickness";
            dgvMsgParam.Rows[20].Cells[1].Value = atm.TEMTHKO.ToString();
            dgvMsgParam.Rows[20].Cells[1].ToolTipText = "Thickness of the Meteorological Station Surface";
            dgvMsgParam.Rows[21].Cells[0].Value = "Bed Beat Surface Layer 1";
            dgvMsgParam.Rows[21].Cells[1].Value = atm.HTBED1.ToString();
            dgvMsgParam.Rows[21].Cells[1].ToolTipText = "Heat exchange depth (m) of near bed layer 1";
            dgvMsgParam.Rows[22].Cells[0].Value = "Bed Beat Surface Layer 2";
            dgvMsgParam.Rows[22].Cells[1].Value = atm.HTBED2.ToString();
            dgvMsgParam.Rows[22].Cells[1].ToolTipText = "Heat exchange depth (m) of near bed layer 2";
        }
        
        private void GetParamAtmospheric(AtmosphericDataSeries series)
        {
        }


        /// <summary>
        /// Method to display the ice parameters
        /// </summary>
        public void ShowParamIce()
        {
            // Without a model nothing is shown. Otherwise the form switches to ice mode by
            // changing its title and hiding the series name controls.
            if (_model == null) return;
            this.Text = "Ice Parameters";
            lblName.Visible=false;
            txtSeriesName.Visible=false;

            // An ISICE above 2 gives 12 rows, and any other value gives 2. Row 1 shows RICETHKMAX
            // only when ISICE is exactly 2 and CDICE otherwise, so an ISICE of 3 shows CDICE at
            // row 1 plus rows 2–11.
            if(_model.ISICE>2) dgvMsgParam.RowCount = 12;
            else dgvMsgParam.RowCount = 2;
            dgvMsgParam.Rows[0].Cells[0].Value = "TEMPICE";
            dgvMsgParam.Rows[0].Cells[1].Value = _model.IceModule.TEMPICE.ToString();
            if (_model.ISICE == 2)
            {
                dgvMsgParam.Rows[1].Cells[0].Value = "RICETHKMAX";
                dgvMsgParam.Rows[1].Cells[1].Value = _model.IceModule.RICETHKMAX.ToString();
            }
            else
            {
                dgvMsgParam.Rows[1].Cells[0].Value = "CDICE";
                dgvMsgParam.Rows[1].Cells[1].Value = _model.CDICE.ToString();
            }

            if (_model.ISICE > 2)
            {
                dgvMsgParam.Rows[2].Cells[0].Value = "HWI";
                dgvMsgParam.Rows[2].Cells[1].Value = _model.IceModule.HWI.ToString();
                dgvMsgParam.Rows[3].Cells[0].Value = "ALBEDO";
                dgvMsgParam.Rows[3].Cells[1].Value = _model.IceModule.ALBEDO.ToString();
                dgvMsgParam.Rows[4].Cells[0].Value = "BETAI";
                dgvMsgParam.Rows[4].Cells[1].Value = _model.IceModule.BETAI.ToString();
                dgvMsgParam.Rows[5].Cells[0].Value = "GAMMAI";
                dgvMsgParam.Rows[5].Cells[1].Value = _model.IceModule.GAMMAI.ToString();
                dgvMsgParam.Rows[6].Cells[0].Value = "ICETHMN";
                dgvMsgParam.Rows[6].Cells[1].Value = _model.IceModule.ICETHMN.ToString();
                dgvMsgParam.Rows[7].Cells[0].Value = "ISICETHK";
                dgvMsgParam.Rows[7].Cells[1].Value = _model.IceModule.ISICETHK.ToString();
                dgvMsgParam.Rows[8].Cells[0].Value = "RHOI";
                dgvMsgParam.Rows[8].Cells[1].Value = _model.IceModule.RHOI.ToString();
                dgvMsgParam.Rows[9].Cells[0].Value = "RISEVEL";
                dgvMsgParam.Rows[9].Cells[1].Value = _model.IceModule.RISEVEL.ToString();
                dgvMsgParam.Rows[10].Cells[0].Value = "MELTFACTOR";
                dgvMsgParam.Rows[10].Cells[1].Value = _model.IceModule.MELTFACTOR.ToString();
                dgvMsgParam.Rows[11].Cells[0].Value = "ISRHEVAP";
                dgvMsgParam.Rows[11].Cells[1].Value = _model.IceModule.ISRHEVAP.ToString();
            }

            // Ice rows are labelled RCMD1, RCMD2 and so on, e.g. RCMD1 to RCMD12 when ISICE is
            // above 2.
            for (int i = 0; i < dgvMsgParam.RowCount; i++)
                dgvMsgParam.Rows[i].HeaderCell.Value = string.Format("RCMD{0}", i + 1);
        }

        /// <summary>
        /// Acts only in ice mode, meaning a model is present but no series. It mirrors
        /// ShowParamIce's branches, so ISICE must not change between showing and saving, or a row
        /// would be read into the wrong field.
        /// </summary>
        private void GetParamIce()
        {
            if (_model == null || _series != null) return;
            _model.IceModule.TEMPICE = Utilities.ParseDbl(dgvMsgParam.Rows[0].Cells[1].Value.ToString(), _model.IceModule.TEMPICE, "");
            if (_model.ISICE == 2)
            {
                _model.IceModule.RICETHKMAX = Utilities.ParseDbl(dgvMsgParam.Rows[1].Cells[1].Value.ToString(), _model.IceModule.RICETHKMAX, "");
            }
            else
            {
                _model.CDICE = Utilities.ParseDbl(dgvMsgParam.Rows[1].Cells[1].Value.ToString(), _model.CDICE, "");
            }
            if (_model.ISICE > 2)
            {
                _model.IceModule.HWI = Utilities.ParseDbl(dgvMsgParam.Rows[2].Cells[1].Value.ToString(), _model.IceModule.HWI, "");
                _model.IceModule.ALBEDO = Utilities.ParseDbl(dgvMsgParam.Rows[3].Cells[1].Value.ToString(), _model.IceModule.ALBEDO, "");
                _model.IceModule.BETAI = Utilities.ParseDbl(dgvMsgParam.Rows[4].Cells[1].Value.ToString(), _model.IceModule.BETAI, "");
                _model.IceModule.GAMMAI = Utilities.ParseDbl(dgvMsgParam.Rows[5].Cells[1].Value.ToString(), _model.IceModule.GAMMAI, "");
                _model.IceModule.ICETHMN = Utilities.ParseDbl(dgvMsgParam.Rows[6].Cells[1].Value.ToString(), _model.IceModule.ICETHMN, "");
                // ISICETHK is parsed with ParseFlt and ISRHEVAP with ParseInt, while every other
                // ice field uses ParseDbl.
                _model.IceModule.ISICETHK = Utilities.ParseFlt(dgvMsgParam.Rows[7].Cells[1].Value.ToString(), _model.IceModule.ISICETHK, "");
                _model.IceModule.RHOI = Utilities.ParseDbl(dgvMsgParam.Rows[8].Cells[1].Value.ToString(), _model.IceModule.RHOI, "");
                _model.IceModule.RISEVEL = Utilities.ParseDbl(dgvMsgParam.Rows[9].Cells[1].Value.ToString(), _model.IceModule.RISEVEL, "");
                _model.IceModule.MELTFACTOR = Utilities.ParseDbl(dgvMsgParam.Rows[10].Cells[1].Value.ToString(), _model.IceModule.MELTFACTOR, "");
                _model.IceModule.ISRHEVAP = Utilities.ParseInt(dgvMsgParam.Rows[11].Cells[1].Value.ToString(), _model.IceModule.ISRHEVAP, "");
            }
        }

        /// <summary>
        /// Calls both write-back paths, and the _series checks inside them mean at most one of them
        /// does any work. The button's DialogResult of OK then closes the dialog.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            GetValuesFromForm();
            GetParamIce();
        }

        /// <summary>
        /// Series mode: copies the name, then the common rows, then dispatches on the series'
        /// runtime type.
        /// </summary>
        private void GetValuesFromForm()
        {
            if (_series == null) return;

            _series.Name = txtSeriesName.Text;
            GetCommonValues(_series);

            if (_series is WindDataSeries)
            {
                GetParamWind((WindDataSeries)this._series);
            }
            if (_series is AtmosphericDataSeries)
            {
                GetParamAtmospheric((AtmosphericDataSeries)this._series);
            }
        }
        
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Key presses in the grid go to the shared DataGrid.dgvData_KeyDown handler, along with
        /// this grid and a null final argument.
        /// </summary>
        private void dgvMsgParam_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dgvMsgParam, null);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when they were created and disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the layout: the name panel is docked at the top, the OK/Cancel panel at the
        /// bottom, and the grid fills the group box between them. Cancel's DialogResult closes the
        /// dialog without any values being written back.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtSeriesName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.gbGridSystem = new System.Windows.Forms.GroupBox();
            this.dgvMsgParam = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.gbGridSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMsgParam)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtSeriesName);
            this.panel1.Controls.Add(this.lblName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(451, 34);
            this.panel1.TabIndex = 0;
            // 
            // txtSeriesName
            // 
            this.txtSeriesName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtSeriesName.Location = new System.Drawing.Point(96, 7);
            this.txtSeriesName.Name = "txtSeriesName";
            this.txtSeriesName.Size = new System.Drawing.Size(325, 20);
            this.txtSeriesName.TabIndex = 2;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(3, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(87, 17);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Series Name:";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbGridSystem
            // 
            this.gbGridSystem.Controls.Add(this.dgvMsgParam);
            this.gbGridSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGridSystem.Location = new System.Drawing.Point(0, 34);
            this.gbGridSystem.Name = "gbGridSystem";
            this.gbGridSystem.Size = new System.Drawing.Size(451, 251);
            this.gbGridSystem.TabIndex = 3;
            this.gbGridSystem.TabStop = false;
            this.gbGridSystem.Text = "Parameters";
            // 
            // dgvMsgParam
            // 
            this.dgvMsgParam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMsgParam.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            // Set once the columns are in (Mono sizes each added column against cells its rows do not have yet).
            this.dgvMsgParam.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvMsgParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMsgParam.Location = new System.Drawing.Point(3, 16);
            this.dgvMsgParam.Name = "dgvMsgParam";
            this.dgvMsgParam.RowHeadersWidth = 60;
            this.dgvMsgParam.Size = new System.Drawing.Size(445, 232);
            this.dgvMsgParam.TabIndex = 4;
            this.dgvMsgParam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMsgParam_KeyDown);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Parameter";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 80;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Value";
            this.Column2.Name = "Column2";
            this.Column2.Width = 59;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(283, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(364, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 285);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(451, 38);
            this.panel2.TabIndex = 5;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // frmDataParam
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 323);
            this.Controls.Add(this.gbGridSystem);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "frmDataParam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Setup";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbGridSystem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMsgParam)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
