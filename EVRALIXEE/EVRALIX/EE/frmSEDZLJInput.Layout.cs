using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The controls and values that pieces .InitGrids, .SettlingAndCores, .CoreMapping and .FormEvents of
    /// the SEDZLJ dialog use and that its designer (.Designer) does not declare, placed plainly on two more pages of its tab control (their designer
    /// code is missing), with the pieces' handlers wired; and the few methods those pieces call that
    /// no piece holds. Where a piece names a control or value the dialog already has under another
    /// name, the piece points at that one. The pieces' handlers for those boxes (the count boxes of
    /// .SettlingAndCores/.CoreMapping, the core spinner) stay unwired (the main piece's handlers serve those boxes), and
    /// so does EditErosionRate (.FormEvents): no piece names its control. The form's Load runs the pieces'
    /// InitControls (.InitGrids) before the main piece's values are shown.
    /// </summary>
    public partial class frmSEDZLJInput : Form
    {
        // Values of the pieces.
        private bool LoadInternals;
        private int PSDType;
        private int PSDSizeClassCount;
        private float[] SedimentDiameter;
        private float[] PercentFinerValue;
        private float[,] PercentFinerMatrix;
        private float[,] _efdcPercentFinerMatrix;
        private int SettlingLayerCount;
        private float[][] SettlingVelocities;
        private string[] SettlingLayerNames;

        // Pages and panels.
        private TabPage tabCores;
        private TabPage tabClasses;
        private Panel pnlCoresTab;
        private FlowLayoutPanel flowClassGrids;
        private FlowLayoutPanel flowClassOptions;
        private GroupBox fraCohesiveZLJ;
        private GroupBox framePSliderZLJ;

        // Grids.
        private DataGridView dgvCoresTab;
        private DataGridView dg;
        private DataGridView dgERateSummary;
        private DataGridView dgSedimentClass;
        private DataGridView dgERate;
        private DataGridView dgCohesive;
        private DataGridView dgvShearTable;
        private DataGridView grdCoreNode;
        private DataGridView grdPartSize;
        private DataGridView grdCoreData;
        private DataGridView grdCoreProperties;
        private DataGridView YTDfkagTDN;

        // Boxes, choices and buttons.
        private TextBox txtSCNDBASE;
        private TextBox txtSCNDSTEP;
        private TextBox txtNBEPAIR;
        private TextBox txtNBESER;
        private TextBox txtPhi;
        private TextBox txtCoreCount;
        private TextBox txtCoreWD;
        private TextBox txtSolidsDens;
        private TextBox txtCoreX;
        private TextBox txtCoreY;
        private TextBox txtNodeYmin;
        private TextBox txtNodeYmax;
        private TextBox txtManualScale;
        private TextBox txtNumSizeClasses;
        private TextBox txtInputFile;
        private CheckBox chkCohesiveSediments;
        private CheckBox chkPSlider;
        private CheckBox chkTauConst;
        private CheckBox chkManualScale;
        private CheckBox chkManualYmax;
        private CheckBox chkShowOptions;
        private CheckBox cx01GS8jbs;
        private RadioButton optSN;
        private RadioButton optEN;
        private RadioButton optBLWC;
        private RadioButton optCoreAssignmentDist;
        private RadioButton optCoreAssignmentNearest;
        private RadioButton optInputSource;
        private RadioButton rbPSDType1;
        private RadioButton rbPSDType2;
        private RadioButton rbPSDType3;
        private ComboBox cboCoreListing;
        private ComboBox cboCore;
        private ComboBox cmbSedClass;
        private ComboBox cmbTopoFlag;
        private Label CX0MlkZbUv;
        private Label FRLMUKeyya;
        private Label lwNMuhNbeB;
        private Label lblNumMobileLayers;
        private Label lblCores;
        private Button kXHMMaKf5p;
        private Button btnImport;
        private Button btnBrowse;
        private Button btnSettlingReport;
        private Button btnCalcSettling;
        private Button btnExportCores;
        private Button btnApply;
        private Button btnUpdateCores;
        private Button btnBedMap;
        private Button btnApplyCoreMapping;
        private Button btnSedBedIC;
        private Button btnSedFlume;

        private static T Plain<T>(T control, Control parent, string text = null) where T : Control
        {
            if (text != null)
            {
                control.Text = text;
                control.AutoSize = true;
            }

            parent.Controls.Add(control);
            return control;
        }

        private static DataGridView PlainGrid(Control parent, params string[] columns)
        {
            DataGridView grid = new DataGridView();
            grid.Size = new Size(360, 150);
            grid.AllowUserToAddRows = false;
            foreach (string column in columns)
            {
                grid.Columns.Add(column, column);
            }

            parent.Controls.Add(grid);
            return grid;
        }

        /// <summary>The pieces' controls, after the designer's (the constructor calls it).</summary>
        private void InitializePieces()
        {
            this.tabCores = new TabPage("Cores");
            this.tabClasses = new TabPage("Classes");
            this.tabControl2.TabPages.Add(this.tabCores);
            this.tabControl2.TabPages.Add(this.tabClasses);

            // Cores page: the core list and properties on the left, the cores grid beside them.
            FlowLayoutPanel left = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 230, AutoScroll = true };
            this.tabCores.Controls.Add(left);
            this.cboCore = Plain(new ComboBox(), left);
            this.cboCoreListing = Plain(new ComboBox(), left);
            this.txtCoreCount = Plain(new TextBox(), left);
            this.txtCoreWD = Plain(new TextBox(), left);
            this.txtSolidsDens = Plain(new TextBox(), left);
            this.txtCoreX = Plain(new TextBox(), left);
            this.txtCoreY = Plain(new TextBox(), left);
            Panel assignment = Plain(new Panel { Size = new Size(220, 50) }, left);
            this.optCoreAssignmentDist = Plain(new RadioButton(), assignment, "optCoreAssignmentDist");
            this.optCoreAssignmentNearest = Plain(new RadioButton { Top = 24 }, assignment, "optCoreAssignmentNearest");
            this.optInputSource = Plain(new RadioButton(), left, "bIn1xXIDF5");
            this.CX0MlkZbUv = Plain(new Label(), left, "CX0MlkZbUv");
            this.FRLMUKeyya = Plain(new Label(), left, "FRLMUKeyya");
            this.txtInputFile = Plain(new TextBox(), left);
            this.lwNMuhNbeB = Plain(new Label(), left, "lwNMuhNbeB");
            this.cx01GS8jbs = Plain(new CheckBox(), left, "cx01GS8jbs");
            this.btnBrowse = Plain(new Button(), left, "btnBrowse");
            this.btnImport = Plain(new Button(), left, "eV6MPSkJBU");
            this.btnApplyCoreMapping = Plain(new Button(), left, "btnApplyCoreMapping");
            this.btnExportCores = Plain(new Button(), left, "btnExportCores");
            this.btnUpdateCores = Plain(new Button(), left, "btnUpdateCores");
            this.btnBedMap = Plain(new Button(), left, "btnBedMap");
            this.btnSedBedIC = Plain(new Button(), left, "btnSedBedIC");
            this.btnSedFlume = Plain(new Button(), left, "btnSedFlume");
            this.lblCores = Plain(new Label(), left, "lblCores");
            this.pnlCoresTab = Plain(new Panel { Location = new Point(232, 3), Size = new Size(400, 400) }, this.tabCores);
            this.dgvCoresTab = PlainGrid(this.pnlCoresTab);
            this.dgvCoresTab.Location = new Point(3, 3);

            // Classes page: the grids, and the options panel over them (chkShowOptions shows it).
            this.chkShowOptions = Plain(new CheckBox { Location = new Point(7, 5) }, this.tabClasses, "r4sMh83qOg");
            this.flowClassGrids = Plain(new FlowLayoutPanel { Location = new Point(7, 31), Size = new Size(600, 400), AutoScroll = true }, this.tabClasses);
            this.dgSedimentClass = PlainGrid(this.flowClassGrids, "Class", "D50", "TCRE", "TCRSUS", "DWS");
            this.dg = PlainGrid(this.flowClassGrids);
            this.dgERateSummary = PlainGrid(this.flowClassGrids);
            this.dgERate = PlainGrid(this.flowClassGrids);
            this.dgCohesive = PlainGrid(this.flowClassGrids, "Class", "SCND", "TAUCRITE");
            this.dgvShearTable = PlainGrid(this.flowClassGrids);
            this.grdCoreNode = PlainGrid(this.flowClassGrids);
            this.grdPartSize = PlainGrid(this.flowClassGrids, "Class", "Percent finer", "Diameter");
            this.grdCoreData = PlainGrid(this.flowClassGrids);
            this.grdCoreProperties = PlainGrid(this.flowClassGrids);
            this.YTDfkagTDN = PlainGrid(this.flowClassGrids);

            this.flowClassOptions = Plain(new FlowLayoutPanel { Location = new Point(7, 31), Size = new Size(600, 400), AutoScroll = true, Visible = false }, this.tabClasses);
            this.flowClassOptions.BringToFront();
            this.fraCohesiveZLJ = Plain(new GroupBox { Size = new Size(220, 110) }, this.flowClassOptions);
            this.chkCohesiveSediments = Plain(new CheckBox { Location = new Point(6, 16) }, this.fraCohesiveZLJ, "chkCohesiveSediments");
            this.optSN = Plain(new RadioButton { Location = new Point(6, 38) }, this.fraCohesiveZLJ, "optSN");
            this.optEN = Plain(new RadioButton { Location = new Point(6, 60) }, this.fraCohesiveZLJ, "optEN");
            this.optBLWC = Plain(new RadioButton { Location = new Point(6, 82) }, this.fraCohesiveZLJ, "optBLWC");
            this.framePSliderZLJ = Plain(new GroupBox { Size = new Size(220, 50) }, this.flowClassOptions);
            this.chkPSlider = Plain(new CheckBox { Location = new Point(6, 18) }, this.framePSliderZLJ, "chkPSlider");
            Panel psdTypes = Plain(new Panel { Size = new Size(220, 72) }, this.flowClassOptions);
            this.rbPSDType1 = Plain(new RadioButton(), psdTypes, "rbPSDType1");
            this.rbPSDType2 = Plain(new RadioButton { Top = 24 }, psdTypes, "rbPSDType2");
            this.rbPSDType3 = Plain(new RadioButton { Top = 48 }, psdTypes, "rbPSDType3");
            this.txtSCNDBASE = Plain(new TextBox(), this.flowClassOptions);
            this.txtSCNDSTEP = Plain(new TextBox(), this.flowClassOptions);
            this.txtNBEPAIR = Plain(new TextBox(), this.flowClassOptions);
            this.txtNBESER = Plain(new TextBox(), this.flowClassOptions);
            this.txtPhi = Plain(new TextBox(), this.flowClassOptions);
            this.chkTauConst = Plain(new CheckBox(), this.flowClassOptions, "chkTauConst");
            this.cmbSedClass = Plain(new ComboBox(), this.flowClassOptions);
            this.cmbSedClass.Items.AddRange(new object[] { "0", "1", "2" });
            this.cmbTopoFlag = Plain(new ComboBox(), this.flowClassOptions);
            this.kXHMMaKf5p = Plain(new Button(), this.flowClassOptions, "kXHMMaKf5p");
            this.lblNumMobileLayers = Plain(new Label(), this.flowClassOptions, "lblNumMobileLayers");
            this.txtNumSizeClasses = Plain(new TextBox(), this.flowClassOptions);
            this.txtNodeYmin = Plain(new TextBox(), this.flowClassOptions);
            this.chkManualYmax = Plain(new CheckBox(), this.flowClassOptions, "chkManualYmax");
            this.txtNodeYmax = Plain(new TextBox(), this.flowClassOptions);
            this.chkManualScale = Plain(new CheckBox(), this.flowClassOptions, "chkManualScale");
            this.txtManualScale = Plain(new TextBox(), this.flowClassOptions);
            this.btnApply = Plain(new Button(), this.flowClassOptions, "btnApply");
            this.btnSettlingReport = Plain(new Button(), this.flowClassOptions, "btnSettlingReport");
            this.btnCalcSettling = Plain(new Button(), this.flowClassOptions, "btnCalcSettling");

            // The pieces' handlers.
            this.Resize += this.frmSEDZLJInput_Resize;
            this.title_help.Popup += this.ToolTip_Popup;
            this.cboCore.SelectedIndexChanged += this.cboCore_SelectedIndexChanged;
            this.cboCoreListing.KeyDown += this.cboCoreListing_KeyDown;
            this.optInputSource.CheckedChanged += this.optInputSource_CheckedChanged;
            this.btnBrowse.Click += this.btnBrowse_Click;
            this.btnApplyCoreMapping.Click += this.btnApplyCoreMapping_Click;
            this.btnExportCores.Click += this.btnExportCores_Click;
            this.btnUpdateCores.Click += this.btnUpdateCores_Click;
            this.btnBedMap.Click += this.btnBedMap_Click;
            this.btnSedBedIC.Click += this.btnSedBedIC_Click;
            this.btnSedFlume.Click += this.btnSedFlume_Click;
            this.lblCores.Click += this.lblCores_Click;
            this.dgvCoresTab.KeyDown += this.dgvCores_KeyDown;
            this.chkShowOptions.CheckedChanged += this.chkShowOptions_CheckedChanged;
            this.dgSedimentClass.KeyDown += this.dgvSedClasses_KeyDown;
            this.dg.KeyDown += this.dgvBedLayers_KeyDown;
            this.dg.Scroll += this.dgvBedLayers_Scroll;
            this.dg.ColumnWidthChanged += this.dgvBedLayers_ColumnWidthChanged;
            this.dg.CellFormatting += this.grid_CellFormatting;
            this.dgERateSummary.KeyDown += this.dgvErosion_KeyDown;
            this.dgERate.CellFormatting += this.dgERate_CellFormatting;
            this.dgERate.CellPainting += this.dgERate_CellPainting;
            this.dgvShearTable.KeyDown += this.dgvShearTable_KeyDown;
            this.grdCoreNode.CellValueChanged += this.grdCoreNode_CellValueChanged;
            this.grdCoreNode.CellPainting += this.grdCoreNode_CellPainting;
            this.grdCoreNode.CellEndEdit += this.grdCoreNode_CellEndEdit;
            this.grdCoreData.CellValueChanged += this.grdCoreData_CellValueChanged;
            this.grdCoreProperties.CellValueChanged += this.grdCoreProperties_CellValueChanged;
            this.YTDfkagTDN.KeyDown += this.grid_KeyDown;
            this.rbPSDType1.CheckedChanged += this.rbPSDType1_CheckedChanged;
            this.rbPSDType2.CheckedChanged += this.rbPSDType2_CheckedChanged;
            this.rbPSDType3.CheckedChanged += this.rbPSDType3_CheckedChanged;
            this.cmbSedClass.SelectedIndexChanged += this.cmbSedClass_SelectedIndexChanged;
            this.cmbTopoFlag.SelectedIndexChanged += this.cmbTopoFlag_SelectedIndexChanged;
            this.txtNumSizeClasses.KeyDown += this.txtNumSizeClasses_KeyDown;
            this.txtNumSizeClasses.Leave += this.txtNumSizeClasses_Leave;
            this.txtNodeYmin.KeyDown += this.txtNodeYmin_KeyDown;
            this.txtNodeYmin.Leave += this.txtNodeYmin_Leave;
            this.chkManualYmax.CheckedChanged += this.chkManualYmax_CheckedChanged;
            this.btnApply.Click += this.btnApply_Click;
            this.btnSettlingReport.Click += this.btnSettlingReport_Click;
            this.btnCalcSettling.Click += this.btnCalcSettling_Click;
        }

        /// <summary>The bank erosion choice: its pair and series counts apply only with bank erosion.</summary>
        private void cboBkero_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool bankErosion = this.cmbx_Bank_Erosion.SelectedIndex > 0;
            this.txtNBEPAIR.Enabled = bankErosion;
            this.txtNBESER.Enabled = bankErosion;
        }

        /// <summary>Marks the cohesive classes' SCND values that are zero or below the class before.</summary>
        private void SetAscendingZeroSources()
        {
            float previous = float.MinValue;
            foreach (DataGridViewRow row in this.dgCohesive.Rows)
            {
                float value;
                float.TryParse(Convert.ToString(row.Cells[1].Value), out value);
                row.Cells[1].Style.BackColor = (value <= 0f || value < previous) ? Color.Yellow : Color.White;
                previous = value;
            }
        }

        /// <summary>The total thickness of the core shown, in the status line.</summary>
        private void CalculateTotalHc()
        {
            float total = (this.m_core == null || this.m_core.LayerThick == null) ? 0f : this.m_core.LayerThick.Sum();
            this.toolStripStatusLabel2.Text = total.ToString();
        }

        /// <summary>The bed layer grid's columns after a refill: the label column fixed, none sorted.</summary>
        private void UpdateBedLayerGrid()
        {
            foreach (DataGridViewColumn column in this.dg.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            if (this.dg.Columns.Count > 0)
            {
                this.dg.Columns[0].ReadOnly = true;
            }
        }

        /// <summary>The core choices after the core list changed.</summary>
        private void CoresListChanged()
        {
            this.updating = true;
            this.cboCore.DataSource = (this.m_cores == null) ? null : this.m_cores.ToList();
            this.txtCoreCount.Text = (this.m_cores == null) ? "0" : this.m_cores.Length.ToString();
            this.updating = false;
            this.UpdateCoreControls(null, null);
        }

        /// <summary>The shear table's cell (row, column): the core's erosion rates shown, the cell chosen.</summary>
        private void DrawChart(int row, int column, bool select)
        {
            this.FillERateSummaryTable(this.m_core);
            if (select && row >= 0 && row < this.dgERateSummary.RowCount && column >= 0 && column < this.dgERateSummary.ColumnCount)
            {
                this.dgERateSummary.CurrentCell = this.dgERateSummary.Rows[row].Cells[column];
            }
        }

        /// <summary>The percent finer arrays for the type chosen (types 2 and 3: three curves), then the view.</summary>
        private void ApplyPSDType()
        {
            if (this.PSDType > 1)
            {
                ArrayResize.Resize2D<float>(ref this.PercentFinerMatrix, 3, this.PSDSizeClassCount);
            }
            else
            {
                ArrayResize.Resize2D<float>(ref this._efdcPercentFinerMatrix, this.m_ITBM, this.PSDSizeClassCount);
            }

            this.UpdatesPlot();
        }

        /// <summary>The three percent finer curves (types 2 and 3) in the node grid, one column a curve.</summary>
        private void PlotPercentFinerCurves()
        {
            DataTable table = new DataTable("percentFiner");
            table.Columns.Add("Phi Class");
            for (int c = 0; c < 3; c++)
            {
                table.Columns.Add((c + 1).ToString());
            }

            for (int i = 0; i < this.PSDSizeClassCount; i++)
            {
                DataRow row = table.NewRow();
                row[0] = this.PercentFinerValue[i];
                for (int c = 0; c < 3 && this.PercentFinerMatrix != null && i < this.PercentFinerMatrix.GetLength(1); c++)
                {
                    row[c + 1] = this.PercentFinerMatrix[c, i];
                }

                table.Rows.Add(row);
            }

            this.grdCoreNode.DataSource = table;
        }

        /// <summary>The first size class's percent finer of each bed layer (the node grid's first row).</summary>
        private float[] RetrieveDataFromCoreWorkspace()
        {
            float[] values = new float[this.m_ITBM];
            for (int j = 0; j < this.m_ITBM && this._efdcPercentFinerMatrix != null && j < this._efdcPercentFinerMatrix.GetLength(0) && this._efdcPercentFinerMatrix.GetLength(1) > 0; j++)
            {
                values[j] = this._efdcPercentFinerMatrix[j, 0];
            }

            return values;
        }
    }
}
