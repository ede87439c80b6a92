/*
 * Edits a WaterBalance built from the model: analysis start and stop hours, interval, tolerance,
 * and a list of BalanceRegion entries, each with a name, area, averaging duration, polygon file,
 * level-control file and flow series. m_region is the region shown in the region fields. UpdateUI2
 * copies the field text into it and UpdateRegion copies it back out, so every region switch must
 * save the old region before loading the new one. Settings load from and save to .ewb files as
 * JSON through Newtonsoft. Compute runs WaterBalance.Compute on a BackgroundWorker, and the
 * completion handler turns its returned code into a message or a report window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EE;
using System.IO;
using Newtonsoft.Json;

namespace EVRALIX.EE
{
    /// <summary>
    /// Form for defining water balance regions and computing the water balance
    /// </summary>
    public class frmWaterBalance : Form
    {
        /// <summary>
        /// Reference to the parent form
        /// </summary>
        protected Form m_parent = null;
        /// <summary>
        /// Reference to the current model
        /// </summary>
        protected EFDC.Model m_model = null;
        /// <summary>
        /// Reference to the water balance collection
        /// </summary>
        protected WaterBalance m_wb = null;
        /// <summary>
        ///  Reference to the balance region currently being edited
        /// </summary>
        protected BalanceRegion m_region = null;


        /// <summary>
        /// Background worker that runs the balance computation off the UI thread; it is created and
        /// wired in the constructor, not in InitializeComponent.
        /// </summary>
        private System.ComponentModel.BackgroundWorker messagePump1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// A ListBox, not a combo box; its SelectedItem is the current BalanceRegion, and its
        /// SelectedIndexChanged event drives region switching.
        /// </summary>
        private System.Windows.Forms.ListBox cbRegion;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox tbRegionName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbArea;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnPolyOpen;
        private System.Windows.Forms.Button btnRegionTSOpen;
        private System.Windows.Forms.Button btnLoadQser;
        private System.Windows.Forms.ComboBox cbRegionTS;
        private System.Windows.Forms.TextBox tbRegionFilePolygon;
        private System.Windows.Forms.TextBox tbRegionFileLevel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnRegionAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox tbTimeStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbTimeStop;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbTolerance;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbInterval;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label labe16;
        private System.Windows.Forms.ComboBox cbConstituent;
        private System.Windows.Forms.Button btnCompute;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbBalanceFile;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button btnMassChange;
        private System.Windows.Forms.Button btnMassSave;
        private System.Windows.Forms.Label labelBoundaryCount;
        private System.Windows.Forms.TextBox tbRegionAve;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// A label, not a text box; InitializeLocal sets it to the name of the model's evaporation
        /// method.
        /// </summary>
        private System.Windows.Forms.Label tbTimePeriod;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="parent">Reference to the form that created this form</param>
        /// <param name="model">Reference to the current model</param>
        public frmWaterBalance(System.Windows.Forms.Form parent, EFDC.Model model)
        {
            // Created before InitializeComponent, but its event handlers are attached only at the
            // end of the constructor.
            this.messagePump1 = new BackgroundWorker();
            InitializeComponent();

            m_parent = parent;
            m_model = model;
            // The balance object must exist before InitializeLocal, which reads its TimeBegin,
            // TimeEnd, Interval and Tolerance into the text boxes.
            m_wb = new WaterBalance(m_model);

            // With a null model this returns at once, leaving the analysis fields empty and the
            // lists unbound.
            InitializeLocal();

            // btnCompute_Click unboxes Tag with (int), and a null Tag would throw there, so it
            // must hold 0 (idle) before the first click; 1 means a run is in progress.
            btnCompute.Tag = 0;

            // BackgroundWorker throws InvalidOperationException from ReportProgress or CancelAsync
            // unless these two flags are set.
            this.messagePump1.WorkerReportsProgress = true;
            this.messagePump1.WorkerSupportsCancellation = true;
            this.messagePump1.DoWork += new DoWorkEventHandler(messagePump1_DoWork);
            this.messagePump1.ProgressChanged += new ProgressChangedEventHandler(messagePump1_ProgressChanged);
            this.messagePump1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(messagePump1_RunWorkerCompleted);

        }

        /// <summary>
        /// Initialization function
        /// </summary>
        private void InitializeLocal()
        {
            // Everything below dereferences m_model, so a null model skips all of it.
            if (m_model == null) return;

            //Fill in buttons
            tbTimeStart.Text = m_wb.TimeBegin.ToString();
            // ToString uses the current culture, and btnCompute_Click parses these fields back
            // with TryParse in the same culture.
            tbTimeStop.Text = m_wb.TimeEnd.ToString();
            tbInterval.Text = m_wb.Interval.ToString();
            tbTolerance.Text = m_wb.Tolerance.ToString();

            //Load Data Series
            cbRegionTS.DataSource = new BindingSource(m_model.QSER, null); ;

            //load data source
            cbRegion.DataSource = new BindingSource(m_wb.Regions, null);

            //Get evaporation method, 0 none, 1 vpd 2 penman, 3 shuttle
            switch (m_model.AtmModule.IEvap)
            {
                // The switch is on the model's IEvap code: 3 through 10 all show "Shuttle", and
                // any value outside 0 to 12 leaves the designer text unchanged.
                case 0:
                    tbTimePeriod.Text = "not computed"; break;
                case 1:
                    tbTimePeriod.Text = "VPD"; break;
                case 2:
                    tbTimePeriod.Text = "Penman"; break;
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
            case 8:
            case 9:
            case 10:
                    tbTimePeriod.Text = "Shuttle"; break;
                case 11:
                    tbTimePeriod.Text = "User Timeseries"; break;
                case 12:
                    tbTimePeriod.Text = "Estuary"; break;

            }



        }

        /// <summary>
        /// Called when a new region is selected
        /// </summary>
        private void UpdateRegion()
        {
            // A null region leaves the fields showing whatever they held before.
            if (this.m_region != null)
            {
                tbRegionName.Text = m_region.Name;
                tbArea.Text = m_region.Area.ToString();
                tbRegionFileLevel.Text = m_region.FileLevel;
                tbRegionFilePolygon.Text = m_region.FilePolygon;

                tbRegionAve.Text = m_region.AveragingDuration.ToString();

                // The series list is rebound to this region's own DataSeries, replacing the QSER
                // list bound in InitializeLocal. The loop then selects the entry whose ID equals
                // UpdateIndex. For example, UpdateIndex 7 with IDs [3, 7, 9] selects index 1. If
                // UpdateIndex is -1 or no ID matches, the selection stays where binding left it.
                cbRegionTS.DataSource = new BindingSource(m_region.DataSeries, null);
                if (m_region.UpdateIndex >= 0)
                {
                    for (int i = 0; i < m_region.DataSeries.Count; i++)
                    {
                        if (m_region.UpdateIndex == m_region.DataSeries[i].ID)
                        {
                            cbRegionTS.SelectedIndex = i;
                            break;
                        }
                    }
                }

                // Shows how many boundary groups the region holds.
                labelBoundaryCount.Text = string.Format("{0} Boundaries", m_region.BoundaryGroups.Count);
            }
        }

        /// <summary>
        /// Called when fields change
        /// </summary>
        private void UpdateUI2()
        {
            // Writes the fields into the current region; with no region there is nothing to write
            // to.
            if (m_region == null) return;
            double f = 0;
            // Text that fails to parse leaves the value unchanged. For example, "abc" keeps the
            // old Area, while "12.5" sets it to 12.5; the same rule applies to AveragingDuration.
            if (double.TryParse(tbArea.Text, out f)) m_region.Area = f;
            if (double.TryParse(tbRegionAve.Text, out f)) m_region.AveragingDuration = f;
            m_region.Name = tbRegionName.Text;
            m_region.FileLevel = tbRegionFileLevel.Text;
            m_region.FilePolygon = tbRegionFilePolygon.Text;

            // SelectedItem is null when nothing is selected, and in that case UpdateIndex becomes
            // -1. That is the value UpdateRegion skips when restoring the selection.
            m_region.UpdateSeries = (EFDC.FlowDataSeries)cbRegionTS.SelectedItem;
            m_region.UpdateIndex = (m_region.UpdateSeries != null) ? m_region.UpdateSeries.ID : -1;


        }

        private void saveRegion_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                default: break;
            }
        }

        /// <summary>
        /// Called when user chooses to load the control file
        /// updates the model data, control flag, control timeseries filename
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRegionTSOpen_Click(object sender, EventArgs e)
        {
            // Without a selected region there is nowhere to store the loaded series.
            if (m_region == null) return;
            OpenFileDialog o = new OpenFileDialog();
            o.Filter = "Water Level Controls (*.csv)|*.csv|All Files (*.*)|*.*";
            o.CheckFileExists = true;
            // Reopens the dialog on the previously chosen file and its folder.
            if (!string.IsNullOrEmpty(m_region.FileLevel))
            {
                o.FileName = Path.GetFileName(m_region.FileLevel);
                o.InitialDirectory = Path.GetDirectoryName(m_region.FileLevel);
            }

            if (o.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                m_region.LoadWaterLevelControlSeries(o.FileName);
                // Shows FileLevel as the region stores it after loading, not the raw dialog path.
                tbRegionFileLevel.Text = m_region.FileLevel;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Called when use chooses to specify a state variable in a polygon
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPolyOpen_Click(object sender, EventArgs e)
        {
            // DefineByPolygon needs both the model and a target region.
            if (m_model == null || m_region == null) return;
            OpenFileDialog o = new OpenFileDialog();
            o.Filter = "Shapefiles (*.shp)|*.shp|All Files (*.*)|*.*";
            o.CheckFileExists = true;
            if (!string.IsNullOrEmpty(m_region.FilePolygon))
            {
                o.FileName = Path.GetFileName(m_region.FilePolygon);
                o.InitialDirectory = Path.GetDirectoryName(m_region.FilePolygon);
            }

            if (o.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                // The region is defined from the shapefile against the model, and the text box
                // then shows the FilePolygon value the region keeps.
                m_region.DefineByPolygon(m_model, o.FileName);
                tbRegionFilePolygon.Text = m_region.FilePolygon;
                this.Cursor = Cursors.Default;
            }


        }

        /// <summary>
        /// Loads flow data into the whole balance, not a region, so this works with no region
        /// selected. The dialog only borrows the current region's polygon folder as a starting
        /// location.
        /// </summary>
        private void btnLoadQser_Click(object sender, EventArgs e)
        {
            OpenFileDialog o = new OpenFileDialog();
            o.Filter = "QSER Files (*.*Q*)|*.*Q*|All Files (*.*)|*.*";
            o.CheckFileExists = true;
            if (m_region != null && !string.IsNullOrEmpty(m_region.FilePolygon))
            {
                o.FileName = Path.GetFileName(m_region.FilePolygon);
                o.InitialDirectory = Path.GetDirectoryName(m_region.FilePolygon);
            }

            if (o.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                m_wb.ReadFlowData(o.FileName);
                // Displays FileFlow as the balance records it after ReadFlowData.
                tbBalanceFile.Text = m_wb.FileFlow;
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// The order matters. UpdateUI2 runs while m_region is still the old region, so the fields
        /// are saved into it before m_region is replaced. Swapping the steps would write the old
        /// region's text into the newly selected one.
        /// </summary>
        private void cbRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateUI2();
            this.m_region = (BalanceRegion)cbRegion.SelectedItem;
            UpdateRegion();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Saves the current region's field edits before the form closes.
            UpdateUI2();
            this.Close();
        }

        private void btnRegionAdd_Click(object sender, EventArgs e)
        {
            // The new region is named from the count, so with two regions it becomes "Region 3".
            BalanceRegion br = new BalanceRegion();
            br.Name = string.Format("Region {0}", m_wb.Regions.Count + 1);
            m_wb.Regions.Add(br);

            // A fresh BindingSource makes the list box show the added item. Selecting it raises
            // SelectedIndexChanged, which saves the old region and loads the new one. Any
            // exception from the selection is swallowed.
            cbRegion.DataSource = new BindingSource(m_wb.Regions, null);
            try
            {
                cbRegion.SelectedItem = br;
            }
            catch
            {
            }

            return;
        }

        private void btnMassChange_Click(object sender, EventArgs e)
        {
            OpenFileDialog o = new OpenFileDialog();
            o.Filter = "Mass Balance Settings (*.ewb)|*.ewb|All Files (*.*)|*.*";
            o.CheckFileExists = true;

            if (o.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;

                string s = System.IO.File.ReadAllText(o.FileName);
                // The JSON replaces m_wb with a new object, and SetModel attaches the current
                // model to it.
                m_wb = JsonConvert.DeserializeObject<WaterBalance>(s);
                m_wb.SetModel(this.m_model);

                // Clear the current region first so rebinding does not copy the old fields into a
                // region, then show the loaded regions in the list box.
                this.m_region = null;
                cbRegion.DataSource = new BindingSource(m_wb.Regions, null);


                // Picks the first loaded region, or null when the list is null or empty.
                this.m_region = (m_wb.Regions != null && m_wb.Regions.Count > 0) ? m_wb.Regions[0] : null;
                try
                {
                    cbRegion.SelectedItem = this.m_region;
                }
                catch
                {
                }

                // Fills the region fields from the first region; with a null region the fields
                // keep their old text.
                UpdateRegion();

                this.Cursor = Cursors.Default;
            }

        }

        private void btnMassSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog o = new SaveFileDialog();
            o.Filter = "Water Balance Settings (*.ewb)|*.ewb|All Files (*.*)|*.*";

            if (o.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;

                // Pushes pending edits of the current region into it before serializing, so they
                // are included in the file.
                this.UpdateUI2();
                //update regions
                m_wb.UpdateRegions();

                //save J->M
                string sj = JsonConvert.SerializeObject(m_wb, Formatting.Indented);
                // WriteAllText overwrites any existing file at the chosen path.
                System.IO.File.WriteAllText(o.FileName, sj);

                this.Cursor = Cursors.Default;
            }

        }
        private void messagePump1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //ProgressChanged is raised of the call to BackgroundWorker.ReportProgress

        }

        /// <summary>
        /// Runs on the UI thread after DoWork finishes, whether it completed, threw or was
        /// cancelled, and returns the button to its idle state.
        /// </summary>
        private void messagePump1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnCompute.Tag = 0;
            btnCompute.Text = "Compute";

            // A non-null e.Error means Compute threw on the worker thread; that message goes to
            // the else branch below.
            if (e.Error == null)
            {
                // Check to see if error occurred in background process.

                if (!(messagePump1.CancellationPending))
                {
                    // Check to see if thread was cancelled.
                    MassLoadingArgument mla = (MassLoadingArgument)e.Result;
                    // Codes -1 to -5 map to fixed messages. Any other code first opens the file
                    // named in mla.FileName as a report child of m_parent and closes this form. It
                    // then uses the code as an index into m_model.QSER to name the series in the
                    // message. Close does not stop this method, so the message box below still
                    // appears.
                    string s = "";
                    switch (mla.Error)
                    {
                        case -1: s = "This user time series has Discontinue Operation flag set to -1"; break;
                        case -2: s = "This user time series is either wrong size, irregularly spaced or end of simulation was not reached at the next time step"; break;
                        case -3: s = string.Format("{0}", "No cells were in region"); break;
                        case -4: s = string.Format("{0}", "Error Parsing the Polygon"); break;
                        case -5: s = string.Format("{0}", "The Polygon did not have WaterLevelControl ='Line_Sink' attribute specified"); break;
                        default:
                            string ss = System.IO.File.ReadAllText(mla.FileName);

                            frmReport r = new frmReport("AnalysisFile.html", ss, "");
                            r.MdiParent = this.m_parent;
                            r.Show();

                                this.Close();

                            int j = mla.Error;
                            s = "Time series (" + m_model.QSER[j].Name + ") has time period with zero flow";
                            break;
                    }
                    this.Cursor = Cursors.Default;
                    // If there were no errors and the Background Process was not cancelled,
                    // then display the result in the result Label Control.

                    MessageBox.Show(s, "Water Balance Computation", MessageBoxButtons.OK);


                }
            }
            else
            {
                // An error happened in the Background Process
                // Display the message

                MessageBox.Show(e.Error.Message, "Water Balance Computation");
            }
            // Restores the cursor on every path, including errors and cancellation.
            this.Cursor = (Cursors.Default);
        }
        /// <summary>
        /// Function call on a separate thread that reads in data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void messagePump1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so it must not touch controls. Compute receives the
            // worker itself, and its return code travels back in e.Result as mla.Error. An
            // exception thrown here reaches the completion handler as e.Error.
            MassLoadingArgument mla = (MassLoadingArgument)e.Argument;
            mla.Error = m_wb.Compute(mla.Time1, mla.Time2, mla.FileName, messagePump1);
            e.Result = mla;

        }


        /// <summary>
        /// Tag 0 starts a run and Tag 1 requests cancellation, so the one button toggles between
        /// Compute and Cancel.
        /// </summary>
        private void btnCompute_Click(object sender, EventArgs e)
        {
            // After a cancel the button is already back to 0 while the worker may still be
            // running. RunWorkerAsync on a busy worker throws InvalidOperationException, so such
            // clicks are ignored until completion.
            if ((int)this.btnCompute.Tag == 0)
            {
                // A cancelled run may still be finishing; wait for it to complete.
                if (messagePump1.IsBusy) return;
                this.Cursor = Cursors.WaitCursor;

                double d = 0;
                // Fields that fail to parse keep the balance's previous values.
                if (double.TryParse(tbTimeStart.Text, out d)) m_wb.TimeBegin = d;
                if (double.TryParse(tbTimeStop.Text, out d)) m_wb.TimeEnd = d;
                if (double.TryParse(tbInterval.Text, out d)) m_wb.Interval = d;
                if (double.TryParse(tbTolerance.Text, out d)) m_wb.Tolerance = d;
                // Makes the current region's field edits visible to Compute.
                UpdateUI2();

                MassLoadingArgument mla = new MassLoadingArgument();
                mla.Model = m_model;
                mla.Time1 = m_wb.TimeBegin;
                mla.Time2 = m_wb.TimeEnd;
                // The result file is mass_error.txt in the model's analysis folder; the completion
                // handler reads it back when the code is not -1 to -5.
                mla.FileName = System.IO.Path.Combine(m_model.AnalysisPath, "mass_error.txt");

                btnCompute.Tag = 1;
                btnCompute.Text = "Cancel";

                messagePump1.RunWorkerAsync(mla);
            }
            else
            {
                // CancelAsync only sets CancellationPending, and Compute keeps running until it
                // returns. The flag stays set until then, which is how the completion handler
                // knows to skip the result.
                this.messagePump1.CancelAsync();
                btnCompute.Tag = 0;
                btnCompute.Text = "Compute";
                this.Cursor = Cursors.Default;

            }

        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWaterBalance));
            this.cbRegion = new System.Windows.Forms.ListBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbRegionAve = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnPolyOpen = new System.Windows.Forms.Button();
            this.btnRegionTSOpen = new System.Windows.Forms.Button();
            this.btnLoadQser = new System.Windows.Forms.Button();
            this.labelBoundaryCount = new System.Windows.Forms.Label();
            this.cbConstituent = new System.Windows.Forms.ComboBox();
            this.cbRegionTS = new System.Windows.Forms.ComboBox();
            this.tbRegionName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbRegionFilePolygon = new System.Windows.Forms.TextBox();
            this.tbRegionFileLevel = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.labe16 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tbArea = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnMassChange = new System.Windows.Forms.Button();
            this.btnMassSave = new System.Windows.Forms.Button();
            this.btnCompute = new System.Windows.Forms.Button();
            this.btnRegionAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbTimeStart = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbTimeStop = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbTolerance = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbInterval = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbTimePeriod = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tbBalanceFile = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbRegion
            // 
            this.cbRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbRegion.FormattingEnabled = true;
            this.cbRegion.Location = new System.Drawing.Point(2, 15);
            this.cbRegion.Margin = new System.Windows.Forms.Padding(2);
            this.cbRegion.Name = "cbRegion";
            this.cbRegion.Size = new System.Drawing.Size(171, 193);
            this.cbRegion.TabIndex = 3;
            this.cbRegion.SelectedIndexChanged += new System.EventHandler(this.cbRegion_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbRegion);
            this.groupBox4.Location = new System.Drawing.Point(9, 130);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox4.Size = new System.Drawing.Size(175, 210);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Regions";
            // 
            // tbRegionAve
            // 
            this.tbRegionAve.Location = new System.Drawing.Point(250, 213);
            this.tbRegionAve.Margin = new System.Windows.Forms.Padding(2);
            this.tbRegionAve.Name = "tbRegionAve";
            this.tbRegionAve.Size = new System.Drawing.Size(46, 20);
            this.tbRegionAve.TabIndex = 1;
            this.tbRegionAve.KeyDown += new System.Windows.Forms.KeyEventHandler(this.saveRegion_KeyDown);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(4, 213);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(242, 20);
            this.label9.TabIndex = 0;
            this.label9.Text = "Averaging Duration:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPolyOpen
            // 
            this.btnPolyOpen.Location = new System.Drawing.Point(300, 143);
            this.btnPolyOpen.Margin = new System.Windows.Forms.Padding(2);
            this.btnPolyOpen.Name = "btnPolyOpen";
            this.btnPolyOpen.Size = new System.Drawing.Size(25, 22);
            this.btnPolyOpen.TabIndex = 4;
            this.btnPolyOpen.Text = "...";
            this.btnPolyOpen.UseVisualStyleBackColor = true;
            this.btnPolyOpen.Click += new System.EventHandler(this.btnPolyOpen_Click);
            // 
            // btnRegionTSOpen
            // 
            this.btnRegionTSOpen.Location = new System.Drawing.Point(298, 187);
            this.btnRegionTSOpen.Margin = new System.Windows.Forms.Padding(2);
            this.btnRegionTSOpen.Name = "btnRegionTSOpen";
            this.btnRegionTSOpen.Size = new System.Drawing.Size(25, 22);
            this.btnRegionTSOpen.TabIndex = 4;
            this.btnRegionTSOpen.Text = "...";
            this.btnRegionTSOpen.UseVisualStyleBackColor = true;
            this.btnRegionTSOpen.Click += new System.EventHandler(this.btnRegionTSOpen_Click);
            // 
            // btnLoadQser
            // 
            this.btnLoadQser.Location = new System.Drawing.Point(265, 102);
            this.btnLoadQser.Margin = new System.Windows.Forms.Padding(2);
            this.btnLoadQser.Name = "btnLoadQser";
            this.btnLoadQser.Size = new System.Drawing.Size(60, 22);
            this.btnLoadQser.TabIndex = 4;
            this.btnLoadQser.Text = "Load";
            this.btnLoadQser.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tbRegionAve);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.btnPolyOpen);
            this.groupBox5.Controls.Add(this.btnRegionTSOpen);
            this.groupBox5.Controls.Add(this.btnLoadQser);
            this.groupBox5.Controls.Add(this.labelBoundaryCount);
            this.groupBox5.Controls.Add(this.cbConstituent);
            this.groupBox5.Controls.Add(this.cbRegionTS);
            this.groupBox5.Controls.Add(this.tbRegionName);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.tbRegionFilePolygon);
            this.groupBox5.Controls.Add(this.tbRegionFileLevel);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.labe16);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.tbArea);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Location = new System.Drawing.Point(188, 134);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox5.Size = new System.Drawing.Size(334, 270);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Region";
            // 
            // labelBoundaryCount
            // 
            this.labelBoundaryCount.Location = new System.Drawing.Point(10, 103);
            this.labelBoundaryCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelBoundaryCount.Name = "labelBoundaryCount";
            this.labelBoundaryCount.Size = new System.Drawing.Size(251, 20);
            this.labelBoundaryCount.TabIndex = 3;
            this.labelBoundaryCount.Text = "10 Boundaries in Region";
            this.labelBoundaryCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbRegionTS
            // 
            this.cbRegionTS.FormattingEnabled = true;
            this.cbRegionTS.Location = new System.Drawing.Point(120, 70);
            this.cbRegionTS.Margin = new System.Windows.Forms.Padding(2);
            this.cbRegionTS.Name = "cbRegionTS";
            this.cbRegionTS.Size = new System.Drawing.Size(204, 21);
            this.cbRegionTS.TabIndex = 2;
            // 
            // cbConstituent
            // 
            this.cbConstituent.Enabled = false;
            this.cbConstituent.FormattingEnabled = true;
            this.cbConstituent.Location = new System.Drawing.Point(106, 238);
            this.cbConstituent.Margin = new System.Windows.Forms.Padding(2);
            this.cbConstituent.Name = "cbConstituent";
            this.cbConstituent.Size = new System.Drawing.Size(190, 21);
            this.cbConstituent.TabIndex = 2;
            // 
            // tbRegionName
            // 
            this.tbRegionName.Location = new System.Drawing.Point(120, 24);
            this.tbRegionName.Margin = new System.Windows.Forms.Padding(2);
            this.tbRegionName.Name = "tbRegionName";
            this.tbRegionName.Size = new System.Drawing.Size(204, 20);
            this.tbRegionName.TabIndex = 1;
            this.tbRegionName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.saveRegion_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 24);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "Name:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbArea
            // 
            this.tbArea.Location = new System.Drawing.Point(120, 47);
            this.tbArea.Margin = new System.Windows.Forms.Padding(2);
            this.tbArea.Name = "tbArea";
            this.tbArea.Size = new System.Drawing.Size(204, 20);
            this.tbArea.TabIndex = 1;
            this.tbArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.saveRegion_KeyDown);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(26, 47);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "Region Area:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbRegionFilePolygon
            // 
            this.tbRegionFilePolygon.Location = new System.Drawing.Point(16, 144);
            this.tbRegionFilePolygon.Margin = new System.Windows.Forms.Padding(2);
            this.tbRegionFilePolygon.Name = "tbRegionFilePolygon";
            this.tbRegionFilePolygon.ReadOnly = true;
            this.tbRegionFilePolygon.Size = new System.Drawing.Size(280, 20);
            this.tbRegionFilePolygon.TabIndex = 1;
            this.tbRegionFilePolygon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.saveRegion_KeyDown);
            // 
            // tbRegionFileLevel
            // 
            this.tbRegionFileLevel.Location = new System.Drawing.Point(16, 188);
            this.tbRegionFileLevel.Margin = new System.Windows.Forms.Padding(2);
            this.tbRegionFileLevel.Name = "tbRegionFileLevel";
            this.tbRegionFileLevel.ReadOnly = true;
            this.tbRegionFileLevel.Size = new System.Drawing.Size(280, 20);
            this.tbRegionFileLevel.TabIndex = 1;
            this.tbRegionFileLevel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.saveRegion_KeyDown);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(7, 238);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(95, 20);
            this.label10.TabIndex = 0;
            this.label10.Text = "Data Type:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labe16
            // 
            this.labe16.AutoSize = true;
            this.labe16.Location = new System.Drawing.Point(14, 128);
            this.labe16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labe16.Name = "labe16";
            this.labe16.Size = new System.Drawing.Size(96, 13);
            this.labe16.TabIndex = 0;
            this.labe16.Text = "Region Polygon File:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 171);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(104, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Level Control File:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(7, 70);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(109, 20);
            this.label5.TabIndex = 0;
            this.label5.Text = "Flow Time Series:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRegionAdd
            // 
            this.btnRegionAdd.Location = new System.Drawing.Point(16, 373);
            this.btnRegionAdd.Margin = new System.Windows.Forms.Padding(2);
            this.btnRegionAdd.Name = "btnRegionAdd";
            this.btnRegionAdd.Size = new System.Drawing.Size(60, 22);
            this.btnRegionAdd.TabIndex = 4;
            this.btnRegionAdd.Text = "Add";
            this.btnRegionAdd.UseVisualStyleBackColor = true;
            this.btnRegionAdd.Click += new System.EventHandler(this.btnRegionAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(437, 408);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 22);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tbTimeStart
            // 
            this.tbTimeStart.Location = new System.Drawing.Point(138, 16);
            this.tbTimeStart.Margin = new System.Windows.Forms.Padding(2);
            this.tbTimeStart.Name = "tbTimeStart";
            this.tbTimeStart.Size = new System.Drawing.Size(91, 20);
            this.tbTimeStart.TabIndex = 1;
            this.tbTimeStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.saveRegion_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Analysis Start Hour:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbTimeStop
            // 
            this.tbTimeStop.Location = new System.Drawing.Point(336, 15);
            this.tbTimeStop.Margin = new System.Windows.Forms.Padding(2);
            this.tbTimeStop.Name = "tbTimeStop";
            this.tbTimeStop.Size = new System.Drawing.Size(91, 20);
            this.tbTimeStop.TabIndex = 1;
            this.tbTimeStop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.saveRegion_KeyDown);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(233, 15);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "Analysis Stop Hour:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbTolerance);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.tbInterval);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.tbTimeStart);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tbTimeStop);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(9, 10);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(513, 67);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Analysis";
            // 
            // tbTimePeriod
            // 
            this.tbTimePeriod.AutoSize = true;
            this.tbTimePeriod.Location = new System.Drawing.Point(204, 112);
            this.tbTimePeriod.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.tbTimePeriod.Name = "tbTimePeriod";
            this.tbTimePeriod.Size = new System.Drawing.Size(126, 13);
            this.tbTimePeriod.TabIndex = 0;
            this.tbTimePeriod.Text = "Computed Time Period:";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(9, 83);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(134, 20);
            this.label12.TabIndex = 0;
            this.label12.Text = "Mass Balance Results File:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbTolerance
            // 
            this.tbTolerance.Location = new System.Drawing.Point(336, 38);
            this.tbTolerance.Margin = new System.Windows.Forms.Padding(2);
            this.tbTolerance.Name = "tbTolerance";
            this.tbTolerance.Size = new System.Drawing.Size(46, 20);
            this.tbTolerance.TabIndex = 1;
            this.tbTolerance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.saveRegion_KeyDown);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(217, 38);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(115, 20);
            this.label15.TabIndex = 0;
            this.label15.Text = "Tolerance (hours):";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbInterval
            // 
            this.tbInterval.Location = new System.Drawing.Point(138, 39);
            this.tbInterval.Margin = new System.Windows.Forms.Padding(2);
            this.tbInterval.Name = "tbInterval";
            this.tbInterval.Size = new System.Drawing.Size(46, 20);
            this.tbInterval.TabIndex = 1;
            this.tbInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.saveRegion_KeyDown);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 39);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(126, 20);
            this.label16.TabIndex = 0;
            this.label16.Text = "Interval (hours):";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(2, 108);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(198, 20);
            this.label8.TabIndex = 0;
            this.label8.Text = "Set Computed Flux Boundaries:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbBalanceFile
            // 
            this.tbBalanceFile.Location = new System.Drawing.Point(147, 83);
            this.tbBalanceFile.Margin = new System.Windows.Forms.Padding(2);
            this.tbBalanceFile.Name = "tbBalanceFile";
            this.tbBalanceFile.ReadOnly = true;
            this.tbBalanceFile.Size = new System.Drawing.Size(346, 20);
            this.tbBalanceFile.TabIndex = 1;
            this.tbBalanceFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.saveRegion_KeyDown);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(497, 83);
            this.button4.Margin = new System.Windows.Forms.Padding(2);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(25, 22);
            this.button4.TabIndex = 4;
            this.button4.Text = "...";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.btnLoadQser_Click);
            // 
            // btnMassChange
            // 
            this.btnMassChange.Location = new System.Drawing.Point(16, 345);
            this.btnMassChange.Margin = new System.Windows.Forms.Padding(2);
            this.btnMassChange.Name = "btnMassChange";
            this.btnMassChange.Size = new System.Drawing.Size(60, 22);
            this.btnMassChange.TabIndex = 4;
            this.btnMassChange.Text = "Load";
            this.btnMassChange.UseVisualStyleBackColor = true;
            this.btnMassChange.Click += new System.EventHandler(this.btnMassChange_Click);
            // 
            // btnMassSave
            // 
            this.btnMassSave.Location = new System.Drawing.Point(122, 345);
            this.btnMassSave.Margin = new System.Windows.Forms.Padding(2);
            this.btnMassSave.Name = "btnMassSave";
            this.btnMassSave.Size = new System.Drawing.Size(60, 22);
            this.btnMassSave.TabIndex = 4;
            this.btnMassSave.Text = "Save";
            this.btnMassSave.UseVisualStyleBackColor = true;
            this.btnMassSave.Click += new System.EventHandler(this.btnMassSave_Click);
            // 
            // btnCompute
            // 
            this.btnCompute.Location = new System.Drawing.Point(270, 408);
            this.btnCompute.Margin = new System.Windows.Forms.Padding(2);
            this.btnCompute.Name = "btnCompute";
            this.btnCompute.Size = new System.Drawing.Size(60, 22);
            this.btnCompute.TabIndex = 4;
            this.btnCompute.Text = "Compute";
            this.btnCompute.UseVisualStyleBackColor = true;
            this.btnCompute.Click += new System.EventHandler(this.btnCompute_Click);
            // 
            // frmWaterBalance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 440);
            this.Controls.Add(this.tbTimePeriod);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnRegionAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCompute);
            this.Controls.Add(this.tbBalanceFile);
            this.Controls.Add(this.btnMassSave);
            this.Controls.Add(this.btnMassChange);
            this.Controls.Add(this.label12);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWaterBalance";
            this.Text = "Water Balance";
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base Form always releases its own
            // resources.
            base.Dispose(disposing);
        }

    }
}
