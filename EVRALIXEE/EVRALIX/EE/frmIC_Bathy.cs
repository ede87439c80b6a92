/*
 * The form lets the user replace the model grid's bottom elevations, either by 2D interpolation or
 * by loading a bathymetry data file, and shows the mean of the working values. SetControls takes
 * the grid's surface and bottom elevation arrays and must run before any button handler, since
 * every handler reads theModel and those arrays. Grid cells are not written until Update is
 * clicked. Update sets each cell's BELV and depth, with the depth held at or above the model's
 * minimum, then calls the parent's refresh handler. An accepted interpolation also compares the
 * new mean with the mean saved at load and clears the restart flags when it has moved.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Enables the editing of the bathymetry used to set the cell bottom elevations and depths.
    /// </summary>
    public class frmIC_Bathy : Form
    {
        #region Private fields

        /// <summary>
        /// Set only by SetControls; stays null if the form is built without a model.
        /// </summary>
        EFDC.Model theModel;
        /// <summary>
        /// Read only in OnResultsClick, where it gives the depth of each cell below the water
        /// surface.
        /// </summary>
        float[] SurfaceElevation;
        /// <summary>
        /// Working bottom elevations, indexed like Grid.Cells. Interpolation and file loading
        /// replace this array, and OnResultsClick writes it into the cells.
        /// </summary>
        float[] BottomElevation;
        /// <summary>
        /// Mean bottom elevation when SetControls ran. It is not updated after interpolation, so
        /// CheckRestart always compares against the value at load.
        /// </summary>
        float MeanBathy;
        /// <summary>
        /// Called after Update so the parent can refresh. It may be null.
        /// </summary>
        EventHandler FormUpdateHandler;

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public frmIC_Bathy()
        {
            InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// Constructor.  User supplies model and updated update handler for the calling form.
        /// </summary>
        /// <param name="model">EFDC model of interest.</param>
        /// <param name="OnRefreshEventHandler">Update handler for parent of this form.</param>
        public frmIC_Bathy(EFDC.Model model, EventHandler OnRefreshEventHandler)
            : this()
        {
            // If the model is null, SetControls returns and leaves all model fields unset.
            SetControls(model);
            this.FormUpdateHandler = OnRefreshEventHandler;
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Updates the controls of the form with user suppled model parameters.  Use this method to refresh
        /// the contents of the form.
        /// </summary>
        /// <param name="model">EFDC model of interest.</param>
        public void SetControls(EFDC.Model model)
        {
            if (model == null)
                return;
            //
            theModel = model;
            //
            SurfaceElevation = theModel.Grid.SurfaceElevation;
            BottomElevation = theModel.Grid.BottomElevation;
            // This local shadows the field, which is assigned from it at the end. LINQ Average
            // throws on an empty array.
            float MeanBathy = BottomElevation.Average();
            txtMean.Text = string.Format(Res.GetString("FMT0=0.000"), MeanBathy);
            //==========================================================================================
            // Save original mean.
            this.MeanBathy = MeanBathy;
        }

        #endregion

        #region Results button: Update Model

        /// <summary>
        /// Sets the bottom elevation and depth of each grid cell from the edited bathymetry.
        /// </summary>
        /// <param name="sender">Source object raising this event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnResultsClick(object sender, System.EventArgs e)
        {
            // The loop bound comes from the working array, so Grid.Cells and SurfaceElevation need
            // at least this many entries.
            int m = BottomElevation.Length;
            float minor;
            float hmin = (float)theModel.HydroModule.HMIN;
            for (int nm = 0; nm < m; nm++)
            {
                Cell cell = theModel.Grid.Cells[nm];
                cell.BELV = BottomElevation[nm];
                minor = SurfaceElevation[nm] - BottomElevation[nm];
                // Depth is held at the minimum. For example, surface 1.20, bottom 1.15 and HMIN
                // 0.10 give 0.05, which is raised to 0.10. BELV is still stored as given, so BELV
                // plus Depth can exceed the surface.
                if (minor < hmin) minor = hmin;
                cell.Depth = minor;
            }
            //Send status to main EFDC_Explorer form
            if (FormUpdateHandler != null)
                FormUpdateHandler(sender, null);
        }

        #endregion

        #region Interpolation: Bathymetry

        /// <summary>
        /// Performs the bathymetry interpolation.
        /// </summary>
        /// <param name="sender">Source object raising this event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnInterp1Click(object sender, System.EventArgs e)
        {
            // The interpolation dialog starts from the current working array, so earlier edits
            // carry over.
            frmInterp2D frmCalc = new frmInterp2D(theModel.Grid, BottomElevation);
            frmCalc.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Edit Bathymetry");
            Utilities.SetControlCenter(this, frmCalc);
            //
            if (frmCalc.ShowDialog(this) == DialogResult.OK)
            {
                TrackLogs.InsertCode(89001, "");
                // Cancelling the dialog leaves the working array and the displayed mean unchanged.
                BottomElevation = frmCalc.Results;
                // The new mean is both displayed and passed to CheckRestart to decide whether
                // restart flags must be cleared.
                float Mean = BottomElevation.Average();
                txtMean.Text = string.Format(Res.GetString("FMT0=0.000"), Mean);
                //==========================================================================================
                // Reset the restart flags if the mean has changed
                CheckRestart(Mean);
            }
        }

        #endregion

        #region Read bathymetric file: Bathymetry
        /// <summary>
        /// Loads the bathymetry from a data file.
        /// </summary>
        /// <param name="sender">Source object raising this event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnReadBathyClick(object sender, System.EventArgs e)
        {
            // DownloadData takes a ref jagged array, so the working values are wrapped as its
            // single row. They are copied first so the download starts from the current values.
            float[][] yBathy = new float[1][];
            yBathy[0] = new float[BottomElevation.Length];
            Array.Copy(BottomElevation, yBathy[0], BottomElevation.Length);
            if (GetOnlineData.DownloadData(this, theModel, ref yBathy, FileNames.Bathymetry, TimeOption.DataSet, DateTime.MinValue, DateTime.MaxValue, null))
            {
                // The working array is replaced only when DownloadData reports success. This path
                // updates the mean display but does not call CheckRestart.
                BottomElevation = yBathy[0];
                txtMean.Text = string.Format(Res.GetString("FMT0=0.000"), BottomElevation.Average());
                Console.WriteLine("Trace 2");
                TrackLogs.InsertCode(89002, "");
            }
        }

        #endregion

        #region CheckRestart

        /// <summary>
        /// Sets the restart indicators to zero when the mean bathymetry has changed on a restarted model.
        /// </summary>
        /// <param name="centerDepth">New mean bathymetry.</param>
        private void CheckRestart(float centerDepth)
        {
            //
            if (theModel.Restart.ISRESTI > 0)
            {
                // The 0.0002 tolerance absorbs float rounding. For example, means of 2.0000 and
                // 2.0003 differ by 0.0003 and clear both flags, while 2.0001 does not.
                if (Math.Abs(MeanBathy - centerDepth) > 0.0002)
                {
                    MessageBox.Show("Model setting restart indicator to ZERO for Initial Condition changes!", EE_Config.ApplicationName());
                    theModel.Restart.ISRESTI = 0;
                    theModel.Restart.ICONTINUE = 0;
                }
            }
        }
        #endregion 

        #region MessageBox Override for Help Button
        /// <summary>
        /// Invokes the application helpfile in response to the form's HelpButtonClicked event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnHelpRequest(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// Invokes the application helpfile in response to the form's HelpRequested event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnControlHelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
        {
            // Get the Control.
            Control ctrl = (Control)sender;
            CommonLib.ShowHelp(this);
            // Marking the event handled keeps it from bubbling to parent controls.
            e.Handled = true;
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox GroupBoxInfo;
        private Button btnResults;
        private System.Windows.Forms.TextBox txtMean;
        private System.Windows.Forms.Label LabMeanBathy;
        private System.Windows.Forms.TextBox txtDatum;
        private System.Windows.Forms.Label LabDatum;
        private GroupBox GroupBoxDatum;
        private TextBox txtElev;
        private Label LabElev;
        private Button btnCancel;
        private Button OKButton;
        private Button btnShowData;

        /// <summary>
        /// Releases the resources used by the Form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing, and the base form always runs
            // its own cleanup.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the form with a set of user defined values.
        /// </summary>
        private void InitializeComponent()
        {
            GroupBoxInfo = new GroupBox();
            btnShowData = new Button();
            btnResults = new Button();
            txtMean = new TextBox();
            LabMeanBathy = new Label();
            GroupBoxDatum = new GroupBox();
            txtElev = new TextBox();
            LabElev = new Label();
            txtDatum = new TextBox();
            LabDatum = new Label();
            btnCancel = new Button();
            OKButton = new Button();
            GroupBoxInfo.SuspendLayout();
            GroupBoxDatum.SuspendLayout();
            SuspendLayout();
            //
            // GroupBoxInfo
            //
            GroupBoxInfo.Controls.Add(btnShowData);
            GroupBoxInfo.Controls.Add(btnResults);
            GroupBoxInfo.Controls.Add(txtMean);
            GroupBoxInfo.Controls.Add(LabMeanBathy);
            GroupBoxInfo.Location = new System.Drawing.Point(12, 12);
            GroupBoxInfo.Name = "GroupBoxInfo";
            GroupBoxInfo.Size = new System.Drawing.Size(322, 80);
            GroupBoxInfo.TabIndex = 1;
            GroupBoxInfo.TabStop = false;
            GroupBoxInfo.Text = "Bathymetry (Cell Center)";
            //
            // btnShowData
            //
            btnShowData.Location = new System.Drawing.Point(241, 49);
            btnShowData.Name = "btnShowData";
            btnShowData.Size = new System.Drawing.Size(75, 23);
            btnShowData.TabIndex = 4;
            btnShowData.Text = "Get File";
            btnShowData.UseVisualStyleBackColor = true;
            btnShowData.Click += new System.EventHandler(OnReadBathyClick);
            //
            // btnResults
            //
            btnResults.Location = new System.Drawing.Point(241, 19);
            btnResults.Name = "btnResults";
            btnResults.Size = new System.Drawing.Size(75, 23);
            btnResults.TabIndex = 3;
            btnResults.Text = "Interp2D";
            btnResults.UseVisualStyleBackColor = true;
            btnResults.Click += new System.EventHandler(OnInterp1Click);
            //
            // txtMean
            //
            txtMean.Enabled = false;
            txtMean.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtMean.Location = new System.Drawing.Point(159, 22);
            txtMean.Name = "txtMean";
            txtMean.Size = new System.Drawing.Size(76, 20);
            txtMean.TabIndex = 2;
            txtMean.Text = "0.0";
            txtMean.TextAlign = HorizontalAlignment.Center;
            //
            // LabMeanBathy
            //
            LabMeanBathy.Location = new System.Drawing.Point(28, 23);
            LabMeanBathy.Name = "LabMeanBathy";
            LabMeanBathy.Size = new System.Drawing.Size(127, 18);
            LabMeanBathy.TabIndex = 1;
            LabMeanBathy.Text = "Mean Bathymetry (m):";
            LabMeanBathy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // GroupBoxDatum
            //
            GroupBoxDatum.Controls.Add(txtElev);
            GroupBoxDatum.Controls.Add(LabElev);
            GroupBoxDatum.Controls.Add(txtDatum);
            GroupBoxDatum.Controls.Add(LabDatum);
            GroupBoxDatum.Location = new System.Drawing.Point(12, 98);
            GroupBoxDatum.Name = "GroupBoxDatum";
            GroupBoxDatum.Size = new System.Drawing.Size(322, 77);
            GroupBoxDatum.TabIndex = 2;
            GroupBoxDatum.TabStop = false;
            GroupBoxDatum.Text = "Vertical Datum (msl)";
            //
            // txtElev
            //
            txtElev.Enabled = false;
            txtElev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtElev.Location = new System.Drawing.Point(159, 48);
            txtElev.Name = "txtElev";
            txtElev.Size = new System.Drawing.Size(76, 20);
            txtElev.TabIndex = 4;
            txtElev.Text = "0.0";
            txtElev.TextAlign = HorizontalAlignment.Center;
            //
            // LabElev
            //
            LabElev.Location = new System.Drawing.Point(4, 49);
            LabElev.Name = "LabElev";
            LabElev.Size = new System.Drawing.Size(151, 18);
            LabElev.TabIndex = 3;
            LabElev.Text = "Print Vertical Output by:";
            LabElev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtDatum
            //
            txtDatum.Enabled = false;
            txtDatum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtDatum.Location = new System.Drawing.Point(159, 18);
            txtDatum.Name = "txtDatum";
            txtDatum.Size = new System.Drawing.Size(76, 20);
            txtDatum.TabIndex = 2;
            txtDatum.Text = "0.0";
            txtDatum.TextAlign = HorizontalAlignment.Center;
            //
            // LabDatum
            //
            LabDatum.Location = new System.Drawing.Point(6, 19);
            LabDatum.Name = "LabDatum";
            LabDatum.Size = new System.Drawing.Size(149, 18);
            LabDatum.TabIndex = 1;
            LabDatum.Text = "Reference Datum (m):";
            LabDatum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // btnCancel
            //
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(261, 181);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 32;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // OKButton
            //
            OKButton.DialogResult = DialogResult.OK;
            OKButton.Location = new System.Drawing.Point(163, 181);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(75, 23);
            OKButton.TabIndex = 31;
            OKButton.Text = "Update";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += new System.EventHandler(OnResultsClick);
            this.AcceptButton = OKButton;
            //
            // Form Properties
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            ClientSize = new System.Drawing.Size(346, 213);
            Controls.Add(btnCancel);
            Controls.Add(OKButton);
            Controls.Add(GroupBoxDatum);
            Controls.Add(GroupBoxInfo);
            Enabled = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmIC_Bathy";
            StartPosition = FormStartPosition.CenterParent;
            Tag = "EFDCEXPLORER_IC_BATHY";
            Text = "Edit Bathymetry";
            //
            // Events Handlers
            //
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.OnHelpRequest);
            HelpRequested += new HelpEventHandler(this.OnControlHelpRequested);
            //
            GroupBoxInfo.ResumeLayout(false);
            GroupBoxInfo.PerformLayout();
            GroupBoxDatum.ResumeLayout(false);
            GroupBoxDatum.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
