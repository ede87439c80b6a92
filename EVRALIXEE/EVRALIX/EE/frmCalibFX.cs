/*
 * Edits a working copy of the model's flux calibration targets in a grid, together with a time
 * window and export options, then loads, plots or scores those targets. Plots and Statistics first
 * push the grid and option boxes into the stations and the model's Calibration object, then
 * CalibratedStationGroups picks the used stations and their group list. Plot, which the plot
 * window calls again on each page change, indexes both m_tsgroups and m_stations, so those must be
 * built first. Each plot run keeps one chart per group in the shared TS_General.CalFX list.
 * ReadIniFile, BindCalibData and WriteIniFile save and restore the plot window, its group list and
 * those charts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;
namespace EVRALIX.EE
{
    public class frmCalibFX : Form
    {
        /// <summary>
        /// Name of the header section written at the top of an .eecal file and passed to the reader
        /// when one is opened.
        /// </summary>
        private const string MSection = "CALIB";
        /// <summary>
        /// Key under the header section that holds the number of rows written to an .eecal file.
        /// </summary>
        private const string CountSection = "COUNT";
        /// <summary>
        /// Section name handed to EE_Calibration for the per-station entries when an .eecal file is
        /// read or written.
        /// </summary>
        private const string DataSection = "DATA";
        /// <summary>
        /// Subfolder of the model work path that receives exported series; Plot also looks there
        /// for a station's FileExport to decide whether an earlier export exists.
        /// </summary>
        private const string ExportFolder = "CalExport";

        protected Form m_parent;
        protected Model m_model;
        protected BindingSource m_bs = new BindingSource();
        /// <summary>
        /// Grid rows: one copied Station per target. The model's CalFlux list is replaced from this
        /// only in btnOK_Click and at the end of Plot. Reading a file or shrinking the row count
        /// swaps in a new list, which is why those paths rebind the grid.
        /// </summary>
        protected BindingList<Station> m_CalFlux = new BindingList<Station>();
        /// <summary>
        /// 1-based station index taken from the menu tag in CalibratedStationGroups; reset to 1
        /// whenever no single valid station is chosen.
        /// </summary>
        protected int idx = 1;
        protected Calibration m_calibration;
        /// <summary>
        /// Groups for the current plot or statistics run. They are distinct GrpID values from the
        /// grid, or 1-based station indices when opened from a menu or an ini section. Plots_Click
        /// builds one chart per entry, and Plot, Plot_Apply and WriteIniFile index charts by
        /// position in this list.
        /// </summary>
        protected List<int> m_tsgroups;
        /// <summary>
        /// Status reporter bound to this form's status strip; Plots_Click and BindCalibData replace
        /// it with the reporter their caller passes in.
        /// </summary>
        private IODiagnostic m_diag;
        /// <summary>
        /// Calibration window start in model days, parsed from txtBegin; Plot and Statistics pass
        /// it to the calibration routines.
        /// </summary>
        protected double TBegin;
        /// <summary>
        /// Calibration window end in model days, parsed from txtEnd.
        /// </summary>
        protected double TEnd;
        /// <summary>
        /// Stations taking part in the current run, rebuilt by CalibratedStationGroups or
        /// BindCalibData; Plot filters this list by group.
        /// </summary>
        protected List<Station> m_stations = new List<Station>();
        /// <summary>
        /// Model manager passed by ref to UpdateModelPath in ReadIniFile, which may replace it.
        /// </summary>
        protected ModelManager m_manager;

        private IContainer components;
        private StatusStrip LoadStatus;
        private ToolStripStatusLabel lblStatus;
        private ToolStripStatusLabel DiagnosticLabel;
        private ToolStripProgressBar tProgress;
        private Panel panelTop;
        private Label lblTolerance;
        private TextBox txtTolerance;
        private Label lblDataFn;
        private TextBox txtDataFn;
        private ToolStrip toolStrip;
        private ToolStripButton mnu_Copy;
        private ToolStripButton mnu_Paste;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton mnu_Insert;
        private ToolStripButton mnu_Remove;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton mnu_Read;
        private ToolStripButton mnu_Write;
        private Button btnStatsAll;
        private Button btnPlots;
        private DataGridView dgvCalib;
        private Button btnOK;
        private Button btnCancel;
        private CheckBox chkReload;
        private TextBox txtDateBegin;
        private TextBox txtDateEnd;
        private TextBox txtBegin;
        private TextBox txtEnd;
        private Label lblBegin;
        private Label lblEnd;
        private Label lblTOffset;
        private TextBox txtTOffset;
        private ToolStripButton mnu_Log;
        private CheckBox chkClome;
        private CheckBox chkLoadExist;
        private CheckBox chkLayout;
        private Label lblLayout;
        private Button btnLayout;
        private ToolTip toolTip;
        private GroupBox grpTime;
        private GroupBox grpOptions;
        private CheckBox chkEntr;
        private CheckBox chkEntrModel;
        private CheckBox chkMultiCol;
        private DataGridViewTextBoxColumn colCalib1;
        private DataGridViewTextBoxColumn colCalib2;
        private DataGridViewTextBoxColumn colCalib3;
        private DataGridViewTextBoxColumn colCalib4;
        private DataGridViewTextBoxColumn colCalib5;
        private DataGridViewTextBoxColumn colCalib6;
        private DataGridViewTextBoxColumn colCalib7;
        private frmViewSeriesOptions.GridViewCheckBoxColumn colCalib8;

        #region Constructor and Frame Events
        /// <summary>
        /// Builds the form from the model. Each target is copied, so grid edits reach the model
        /// only through btnOK_Click or Plot. A stored time of -1 means "not set" and falls back to
        /// the run's TBEGIN or TEND. The export-only options are enabled only when export is on.
        /// </summary>
        public frmCalibFX(Form parent, Model model)
        {
            InitializeComponent();

            // Uses the running executable's own icon for the window.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            m_parent = parent;
            m_model = model;

            // Without this the grid would add a column for every public Station property; only the
            // designer columns, bound by DataPropertyName, are wanted.
            dgvCalib.AutoGenerateColumns = false;
            dgvCalib.TopLeftHeaderCell.Value = "CALIB";
            foreach (Station st in m_model.CalFlux)
            {
                // Copy constructor, so edits and IsUsed flags set here do not change the model's
                // list until OK.
                m_CalFlux.Add(new Station(st));
            }
            dgvCalib.DataSource = m_CalFlux;
            // The row-count box starts at the list size; editing it resizes the table through
            // txtRowFn_Leave.
            txtDataFn.Text = m_CalFlux.Count.ToString();

            m_calibration = m_model.Calibration;
            TBegin = m_model.Calibration.TBegin;
            TEnd = m_model.Calibration.TEnd;
            // -1 marks an unset window; the run's own begin and end are used instead.
            if (TBegin == -1) TBegin = m_model.Timing.TBEGIN;
            if (TEnd == -1) TEnd = m_model.Timing.TEND;
            txtBegin.Text = TBegin.ToString();
            txtEnd.Text = TEnd.ToString();
            // Shown dates are DateBase plus the day count, e.g. TBegin 1.5 gives DateBase plus 36
            // hours. Setting txtBegin.Text above already raises txtBegin_TextChanged, which writes
            // the same value.
            txtDateBegin.Text = (m_model.Timing.DateBase.AddDays(TBegin)).ToString(StringConstants.FormatDateTime);
            txtDateEnd.Text = (m_model.Timing.DateBase.AddDays(TEnd)).ToString(StringConstants.FormatDateTime);

            txtTOffset.Text = m_model.Calibration.TimeOffset.ToString();
            // TimeTol is held in days and shown in minutes (1440 per day), so 0.01 days shows as
            // 14.4.
            txtTolerance.Text = (m_model.Calibration.TimeTol * 1440f).ToString();
            chkReload.Checked = m_model.Calibration.ReloadResult;
            chkClome.Checked = m_calibration.isGenExported;
            // Multi-column export only applies when exported comparison files are generated,
            // matching chkPOC_CheckChanged.
            chkMultiCol.Enabled = m_calibration.isGenExported;
            chkMultiCol.Checked = m_calibration.isMultiColumn;
            chkLoadExist.Checked = m_calibration.isLoadExisting;
            chkEntr.Checked = m_calibration.isEntireDataSeries;
            chkEntrModel.Checked = m_calibration.isEntireModelSeries;
            // Bind STATUS
            m_diag = new IODiagnostic(LoadStatus, DiagnosticLabel, tProgress.ProgressBar, "");

            // Set after InitializeComponent. WinForms allows ColumnHeaderSelect only when no
            // column is sortable automatically, and the designer marks the text columns
            // NotSortable.
            dgvCalib.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }
        #endregion
        #region Implementation
        /// <summary>
        /// Owner of ModelManager
        /// </summary>
        public ModelManager Manager
        {
            // Returns the manager, which ReadIniFile may have replaced through UpdateModelPath.
            get { return m_manager; }
            set { m_manager = value; }

        }
        /// <summary>
        /// Show movement targets
        /// </summary>
        /// <param name="a">BindingList of station locations and targets</param>
        private void DataGridViewDataShowChanges(BindingList<Station> a)
        {
            // Wraps the list in a fresh BindingSource. Clearing DataSource first makes the grid
            // drop its old rows and rebind, which raises DataBindingComplete and re-tints the file
            // cells. This is needed whenever m_CalFlux is replaced by a new list object.
            BindingSource b = new BindingSource();
            b.DataSource = a;
            dgvCalib.DataSource = null;
            dgvCalib.DataSource = b;
            dgvCalib.RefreshEdit();
        }

        /// <summary>
        /// Check all targets have an associated time series
        /// </summary>
        private void ValidateData4Exist()
        {
            // Bounded by both the grid and the list so a grid with extra or fewer rows never
            // indexes past m_CalFlux.
            for (int i = 0; i < dgvCalib.Rows.Count && i < m_CalFlux.Count; i++)
            {
                DataGridViewRow row = dgvCalib.Rows[i];
                DataGridViewCell cell = row.Cells[EE_Calibration.LKMODE];
                if (cell.Value != null)
                {
                    string val = cell.Value.ToString().ToUpper();
                    // The cell is tinted light red when it holds text that is neither the
                    // LKMOD_DATA keyword (compared in upper case) nor the path of an existing
                    // file; empty cells stay white.
                    cell.Style.BackColor = (!string.IsNullOrEmpty(val)) && (val != EE_Calibration.LKMOD_DATA) && (!File.Exists(val)) ? Color.FromArgb(255, 224, 224) : Color.White;
                }
                cell = row.Cells[EE_Calibration.LKEXP];
                if (cell.Value != null)
                {
                    string val = cell.Value.ToString().ToUpper();
                    cell.Style.BackColor = (!string.IsNullOrEmpty(val)) && (val != EE_Calibration.LKMOD_DATA) && (!File.Exists(val)) ? Color.FromArgb(255, 224, 224) : Color.White;

                }
                // Writes each station's IsUsed back into its Use cell so the check boxes match the
                // list.
                row.Cells[EE_Calibration.LKISUSED].Value = m_CalFlux[i].IsUsed;
            }

            this.dgvCalib.RefreshEdit();
        }
        /// <summary>
        /// Handle cell mouse down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCalib_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a right click opens the parameter dialog; left clicks keep normal cell
            // selection.
            if (e.Button != MouseButtons.Right) return;

            // Commits a half-typed cell first so UpdateStations below reads the value just
            // entered.
            dgvCalib.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);

            // Get these targets
            UpdateStations(ref m_CalFlux);

            // Header clicks report row -1; rows past the list end are ignored.
            if (e.RowIndex < 0 || e.RowIndex >= m_CalFlux.Count) return;
            Station s = m_CalFlux[e.RowIndex];
            if (s == null)
            {
                // A null entry gets a new blank station for the dialog; it is not put back into
                // the list.
                s = new Station(0);
            }
            //Turn on trace range of BottomSS
            
            if (s.ParID == 0)
            {
                // A station with ParID 0 opens the dialog on the SSTAU_BED parameter, the same
                // default UpdateStations applies.
                s.Parameter = m_model.GetParameter(Parameters.SSTAU_BED);
                s.VarID = Parameters.SSTAU_BED;
            }
          
            // The dialog edits the station object in place, so on OK the grid row already refers
            // to the changed station.
            frmCalibParams cForm = new frmCalibParams(m_model, s, ComparisonType.FX);
            EVRALIX.Utilities.SetControlCenter(m_parent, cForm);
            if (cForm.ShowDialog(m_parent) == DialogResult.OK)
            {
                // Recomputes the station's view-parameter code from the parameter the dialog
                // chose.
                s.GetViewParametersCode(m_model);
                if ((int)s.VarID == (int)Parameters.SSTAU_BED)
                {
                    // SSTAU_BED is stored as ParID 0, keeping the convention used when the dialog
                    // opened and in UpdateStations.
                    s.ParID = 0;
                }
                // The right-clicked row, bound to the station the dialog edited, is read again.
                m_CalFlux.ResetItem(e.RowIndex);

                // Repaints so any restyled cells show at once.
                dgvCalib.Refresh();
            }
        }
        /// <summary>
        /// For row visual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Calibrate_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws row numbers in the row headers after each row paints.
            EVRALIX.CustomDraw.DataGridViewRowID((DataGridView)sender, e);
        }
        /// <summary>
        /// Handle copy selected area
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_Copy_Click(object sender, EventArgs e)
        {
            // Copies the selected grid area to the clipboard.
            EVRALIX.DataGrid.CopyToClipboard(dgvCalib);
        }
        /// <summary>
        /// Handle pasting using clipboard to fill entire rows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_Paste_Click(object sender, EventArgs e)
        {
			// Send in the ref fluxes to keep
            EE_Calibration.PasteFromClipboard(dgvCalib, ComparisonType.FX, m_CalFlux.ToList());
        }
        /// <summary>
        /// Handle inserting a row at a particular location
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_Insert_Click(object sender, EventArgs e)
        {
            // One row inserted at a time
            List<int> selIdx = new List<int>();
            // Figure out lowest index
            int index = -1;
            // Iterate through the cells
            foreach (DataGridViewCell c in dgvCalib.SelectedCells)
            {
                // Collects distinct rows and tracks the lowest selected row index; with rows 4, 2
                // and 7 selected, index ends at 2.
                if (!selIdx.Contains(c.RowIndex))
                    selIdx.Add(c.RowIndex);
                if (index < 0)
                    index = c.RowIndex;
                else
                    index = index > c.RowIndex ? c.RowIndex : index;
            }
            // With nothing selected the new row goes to the top.
            if (index < 0) index = 0;
            // Add one in and set default type
            Station tmp = new Station(0);
            // The blank station is an FX target by default.
            tmp.Type = ComparisonType.FX;

            // Using default option
            if (index < m_CalFlux.Count) tmp = m_CalFlux[index];
            // Inserts at the lowest selected row, pushing that row and those below it down by one.
            m_CalFlux.Insert(index++, tmp);

            // Show changes in Targets
            DataGridViewDataShowChanges(m_CalFlux);

            // Show new count
            txtDataFn.Text = m_CalFlux.Count.ToString();

        }
        /// <summary>
        /// Handle removing row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_Remove_Click(object sender, EventArgs e)
        {
            // No selection means nothing to remove.
            if (dgvCalib.SelectedCells.Count == 0) return;
            // Removes every row touched by the selection from the grid.
            EVRALIX.DataGrid.DeleteEntireRows(dgvCalib);
            // Count taken from the grid, which now holds fewer rows.
            txtDataFn.Text = dgvCalib.RowCount.ToString();
        }
        /// <summary>
        /// Handle read calib files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_Read_Click(object sender, EventArgs e)
        {
            // Any error from the dialog or from parsing is shown in a message box and leaves the
            // current list in place.
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Title = "Open EE Calibration File";
                openFileDialog1.Filter = "EE Cal files (*.eecal)|*.eecal|All files (*.*)|*.*";

                // FilterIndex is 1-based, so the dialog opens on "All files".
                openFileDialog1.FilterIndex = 2;
                openFileDialog1.InitialDirectory = FolderSettings.GetWorkingFolder(m_model.AnalysisPath);
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    // The ini reader is disposed as soon as the stations have been read.
                    using (IniFile fi = new IniFile(openFileDialog1.FileName))
                    {
                        // Replaces the working list with the file's FX stations; the grid still
                        // points at the old list until it is rebound below.
                        m_CalFlux = new BindingList<Station>(EE_Calibration.Read_EE_Calib(m_model, fi, MSection, DataSection, ComparisonType.FX));
                    }
                    // Remembers the folder so the next open or save dialog starts there.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog1.FileName));
                    // The grid is rebound to the new list and DataBindingComplete re-tints its
                    // cells.
                    DataGridViewDataShowChanges(m_CalFlux);
                    // Show new count
                    txtDataFn.Text = dgvCalib.RowCount.ToString();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Handle save to calib ini file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_Write_Click(object sender, EventArgs e)
        {
            // The outer handler covers dialog errors; write errors are reported by the inner
            // handler.
            try
            {
                SaveFileDialog file = new SaveFileDialog();
                file.Title = "Save EE Calibration File";
                file.Filter = "EE Cal files (*.eecal)|*.eecal|All files (*.*)|*.*";
                file.FilterIndex = 2;
                file.FileName = "CalibFile.eecal";
                file.InitialDirectory = FolderSettings.GetWorkingFolder(m_model.AnalysisPath); 
                if (file.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        using (StreamWriter fo = new StreamWriter(file.FileName))
                        {
                            // File layout: a [CALIB] header, COUNT=number of rows, then the
                            // station entries, which Write_EE_File writes using the grid layer
                            // count KC.
                            fo.WriteLine("[{0}]", MSection);
                            fo.WriteLine("{0}={1}", CountSection, m_CalFlux.Count);
                            EE_Calibration.Write_EE_File(fo, m_CalFlux.ToList(), m_model.Grid.KC, DataSection, ComparisonType.FX);

                        }
                    }
                    catch (Exception ex)
                    {
                        // Reports the file name with the exception; the dialog's folder is still
                        // remembered below.
                        EVRALIX.CommonLib.ShowReadWriteFileError(file.FileName, ex, true);
                    }
                    // Runs even when the write failed, since the inner catch has already handled
                    // the error.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(file.FileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Validate the begin and end times are within range.
        /// Set the values.
        /// </summary>
        /// <returns></returns>
        private bool ValidateTime()
        {
            // A box that does not parse sets the field to 0, which then fails the range check
            // unless TBEGIN is 0 or less.
            double.TryParse(txtBegin.Text, out TBegin);
            double.TryParse(txtEnd.Text, out TEnd);

            // Run end in days: TBEGIN plus NTC periods of TREF seconds; with TBEGIN 0, NTC 30 and
            // TREF 86400 this is 30.
            double maxTime = m_model.Timing.TBEGIN + m_model.Timing.NTC * m_model.Timing.TREF / 86400.0;
            // The range is inclusive at both ends; the parsed value stays in the field even when
            // the message is shown.
            if (TBegin < m_model.Timing.TBEGIN || TBegin > maxTime)
            {
                MessageBox.Show("The begin time does not fall within range.");
                return false;
            }
            if (TEnd < m_model.Timing.TBEGIN || TEnd > maxTime)
            {
                MessageBox.Show("The end time does not fall within range.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Handle statistics button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStatsAll_Click(object sender, EventArgs e)
        {
            // Clearing the menu flag makes CalibratedStationGroups select by the Use column
            // instead of reading a menu tag.
            m_model.isCalViewMenu = false;
            // Validate TIME
            UpdateCalibSettingAll();

            this.Cursor = Cursors.WaitCursor;
            // Status text shows on the form's status strip while statistics run.
            m_diag.Text = "Calibration Statistics is starting ...";
            // Builds m_stations and the group list; with no used station nothing is computed.
            m_tsgroups = CalibratedStationGroups(sender);
            if (m_tsgroups == null || m_tsgroups.Count == 0)
                return;

            // Scores the selected stations against their data over the TBegin..TEnd window.
            m_calibration.CalibrationStatistics_FX(m_model, m_diag, m_stations, ComparisonType.FX, false, 0, TBegin, TEnd);

            m_diag.Text = "";
            // Clears the status text and ends the progress display before the report opens.
            m_diag.Done();

            // Opens the report options for the stations just scored, modal over this form.
            frmReportsOpts rep = new frmReportsOpts(m_model, m_stations, ComparisonType.FX, null);
            this.Cursor = Cursors.Default;
            EVRALIX.Utilities.SetControlCenter(this, rep);
            rep.ShowDialog(this);
            // Records a usage code for the statistics action.
            EVRALIX.TrackLogs.InsertCode(116003, "");//Statistics ALL seg
        }
        /// <summary>
        /// Handle plot calibration click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPlots_Click(object sender, EventArgs e)
        {
            // Plots from the grid selection, not from a menu tag.
            m_model.isCalViewMenu = false;
            // Validate TIME
            UpdateCalibSettingAll();

            // The form's own status reporter is passed, so plotting reports here.
            Plots_Click(sender, e, m_diag);
            // Records a usage code for the plot action.
            EVRALIX.TrackLogs.InsertCode(116001, "");
        }
        /// <summary>
        /// Public entry point also reached from outside the form. A null e gives a plot window
        /// owned by m_parent, otherwise by this form. It resets the shared chart list, so it
        /// replaces any charts from an earlier run.
        /// </summary>
        public void Plots_Click(object sender, EventArgs e, IODiagnostic diag)
        {
            // The group list decides how many charts are made; no used station means no window.
            m_tsgroups = CalibratedStationGroups(sender);
            if (m_tsgroups == null || m_tsgroups.Count == 0)
                return;

            EVRALIX.frmPlotCalibTS frmPlot = (e == null) ? new EVRALIX.frmPlotCalibTS(m_parent, m_model) : new EVRALIX.frmPlotCalibTS(this, m_model);
            frmPlot.Groups = m_tsgroups;
            // One chart per group entry, in the same order as m_tsgroups; Plot, Plot_Apply,
            // Plot_Size and WriteIniFile index this list by group position.
            EVRALIX.TS_General.CalFX = new List<EFDCChart>();
            for (int j = 0; j < m_tsgroups.Count; j++)
            {
                EFDCChart chart = new EFDCChart();
                chart.UpdateSize = false;
                // Only the main window supplies the watermark drawn before each chart paints.
                if (m_parent is frmMain)
                    chart.PrePaint += (m_parent as frmMain).DrawWaterMark;
                EVRALIX.TS_General.CalFX.Add(chart);//different group use different chart
            }
            //Add Layout.jpg image
            if (m_calibration.isUseLayout)
            {
                // Default layout file in the analysis folder; LayoutFile[4], set by
                // btnLayout_Click, wins when that file exists.
                string path = Path.Combine(FolderEE.CheckFolder(m_model.WorkPath, FolderEE.ANALYSIS), EE_Config.Def.ExportFigLayoutFile);
                string argfile = m_calibration.LayoutFile[4];
                path = File.Exists(argfile) ? argfile : path;
                EE_Calibration.UpdateLayoutTSfromfile(sender, m_model, m_tsgroups, EVRALIX.TS_General.CalFX, path, m_diag);
            }

            // From here on, plotting reports through the caller's status reporter; the layout load
            // above still used the previous one.
            m_diag = diag;

            frmPlot.ShowPage = true;
            // Next, previous and station changes all go to Plot, which reads the window's GroupIdx
            // to find what to draw.
            frmPlot.OnPlotNext += new EventHandler(Plot);
            frmPlot.OnPlotPrev += new EventHandler(Plot);
            frmPlot.OncurStation += new EventHandler(Plot);
            frmPlot.OnSize += new EventHandler(Plot_Size);
            frmPlot.OnApply += new EventHandler(Plot_Apply);
            frmPlot.OnReset += new EventHandler(Plot_Reset);
            frmPlot.OnPlotSave += A_OnPlotSave;
            frmPlot.OnPlotLoad += A_OnPlotLoad;
            frmPlot.OnClose += new EventHandler(Plot_OnCloseFX);

            // Draws the first group before the window is shown.
            Plot(frmPlot, e);

            // A window with no parent control is shown modally and centred on this form; one
            // hosted in a parent is shown without blocking.
            if (frmPlot.Parent == null)
            {
                EVRALIX.Utilities.SetControlCenter(this, frmPlot);
                frmPlot.ShowDialog(this);
            }
            else
            {
                frmPlot.Show();
            }
        }
        /// <summary>
        /// Save image layout to file
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void A_OnPlotSave(object a, EventArgs c)
        {
            // The "FX" group tag keeps saved layouts separate from other comparison types; false
            // opens the dialog for saving.
            string dataGroup = "FX";
            // Only plot calibration windows carry a layout to save.
            if (!(a is EVRALIX.frmPlotCalibTS)) return;
            frmSaveLoadSettings frmSave = new frmSaveLoadSettings(a as Form, m_model, dataGroup, false);

            EVRALIX.Utilities.SetControlCenter(this, frmSave);
            frmSave.ShowDialog(this);
        }
        /// <summary>
        /// Load image layout to file
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void A_OnPlotLoad(object a, EventArgs c)
        {
            // Same "FX" group tag; true opens the dialog for loading.
            string dataGroup = "FX";
            if (!(a is EVRALIX.frmPlotCalibTS)) return;
            frmSaveLoadSettings frmSave = new frmSaveLoadSettings(a as Form, m_model, dataGroup, true);

            EVRALIX.Utilities.SetControlCenter(this, frmSave);
            frmSave.ShowDialog(this);
        }
        /// <summary>
        /// Plot the current group of targets, export the image and, if requested, the series
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Plot(object sender, EventArgs e)
        {
            // Only a plot calibration window knows which group to draw.
            if (!(sender is EVRALIX.frmPlotCalibTS)) return;

            EVRALIX.frmPlotCalibTS frmPlot = sender as EVRALIX.frmPlotCalibTS;
            int curGrp = frmPlot.GroupIdx;
            // An out-of-range page falls back to the first group.
            if (curGrp < 0 || curGrp >= m_tsgroups.Count) curGrp = 0;
            // Group values are 1-based and grpIdx is 0-based; a value of 0 or less maps to 0. With
            // m_tsgroups [3, 5] and page 1, grpIdx is 4 and the title becomes "Group5".
            int grpIdx = m_tsgroups[curGrp] > 0 ? m_tsgroups[curGrp] - 1 : 0;
            string file = "";
            this.Cursor = Cursors.WaitCursor;
            // Tells the window it shows flux comparisons and which layout file and filter to use
            // for saving and loading.
            frmPlot.Calitype = ComparisonType.FX;
            frmPlot.LayoutFile = EE_Config.Def.ExportFigLayoutFile;
            frmPlot.LayoutFilter = "FX";
            EFDCChart chart = frmPlot.EFDC_Chart;
            // Stops the chart from resizing itself while series are rebuilt.
            chart.UpdateSize = false;
            m_diag.Text = "Plotting calibration ...";
            new EVRALIX.ColorChart(false);
            // All series are cleared so the page is redrawn from scratch.
            chart.Series.Clear();
            // Default image name; PlottingStationFX may change it, since it is passed by ref.
            string fileName = Path.Combine(m_model.WorkPath, "CalibrationFX.png");
            // Loads model results for every station in the run on each page change; stations
            // already loaded are skipped unless Reload cleared their flags.
            m_calibration.CalibrationLoadModel(m_model, m_stations, m_diag, ComparisonType.FX, TBegin, TEnd, false);

            // Targets of this group
            List<Station> stations = new List<Station>();
            // Menu mode plots only the station at this page. With more than one distinct group
            // among used stations, only those with GrpID grpIdx+1 are drawn; otherwise every used
            // station shares one chart. For example, with GrpIDs {1, 1, 2} and page 1 of [1, 2],
            // grpIdx is 1 and only GrpID 2 stations are drawn.
            if (m_model.isCalViewMenu)
                stations.Add(m_stations[curGrp]);
            else if (m_stations.Where(x => x.IsUsed).Select(x => x.GrpID).Distinct().ToList().Count > 1)
                stations = m_stations.Where(x => x.IsUsed && x.GrpID == grpIdx + 1).ToList();
            else
                stations = m_stations.Where(x => x.IsUsed).ToList();
            if (stations == null || stations.Count == 0) return;

            // Draws the group's series into the chart and may set the image file name.
            EE_Calibration.PlottingStationFX(m_model, stations, chart, curGrp, ref fileName, m_diag);
            file = FolderEE.CheckFolder(m_model.WorkPath, ExportFolder) + stations[0].FileExport;
            // An earlier export on disk marks the first station as loaded from it. If the chart
            // ended up with no series, the station is dropped from use and the flag cleared.
            if (!stations[0].IsLoadExported && m_calibration.isLoadExisting && File.Exists(file))
            {
                stations[0].IsLoadExported = true;
                if (chart.Series.Count < 1)
                {
                    stations[0].IsUsed = false;
                    stations[0].IsLoadExported = false;
                }
            }
            // Chart title from the 1-based group number.
            string title = string.Format("{0}{1}", "Group", grpIdx + 1);
            file = "";
            string folder;
            // With a saved layout, the layout file is the analysis-folder default unless
            // LayoutFile[4] names an existing file.
            if (m_calibration.isUseLayout)
            {
                folder = FolderEE.CheckFolder(m_model.WorkPath, FolderEE.ANALYSIS);
                file = Path.Combine(folder, EE_Config.Def.ExportFigLayoutFile);
                string argfile = m_calibration.LayoutFile[4];
                file = File.Exists(argfile) ? argfile : file;
            }
            // Axes are set before the layout is applied and the series axes after it, so the
            // layout's settings are not overwritten.
            frmPlot.UpdateAxis(true, false);
            EE_Calibration.UpdateLayoutTS(sender, m_model, chart, EVRALIX.TS_General.CalFX, file, title, curGrp, m_diag, false);
            frmPlot.UpdateSeriesAxis();
            folder = FolderEE.CheckFolder(m_model.WorkPath, FolderEE.ANALYSIS);
            // Path.Combine returns fileName unchanged when it is already rooted, as the
            // WorkPath-based default is.
            frmPlot.ExportGraphic(Path.Combine(folder, fileName), false);

            // Export the plotted series
            if (m_calibration.isGenExported)
            {
                // The export name follows the image name, e.g. CalibrationFX.png becomes
                // CalibrationFX.dat.
                fileName = Path.GetFileNameWithoutExtension(fileName) + ".dat";
                folder = FolderEE.CheckFolder(m_model.WorkPath, ExportFolder);
                bool hasData = false;
                // Something is exported only when at least one series has two or more points.
                if (chart.Series != null && chart.Series.Count > 0)
                {
                    foreach (EFDCSeries series in chart.Series)
                    {
                        if (series.Points.Count > 1)
                        {
                            hasData = true;
                            break;
                        }
                    }
                }
                if (hasData)
                {
                    if (m_calibration.isMultiColumn)
                    {
                        // Multi-column export writes one file per station, named from its
                        // FileImage with a .dat extension.
                        for (int s = 0; s < stations.Count; s++)
                        {
                            Station st = stations[s];
                            fileName = Path.ChangeExtension(st.FileImage, ".dat");
                            m_diag.Text = m_diag.Prefix + string.Format("Exporting {0} of {1}: {2}", s + 1, stations.Count, fileName);
                            st.ExportCalibrationTimeSeries(Path.Combine(folder, fileName));
                        }
                    }
                    else
                    {
                        // Single-file export writes the whole chart through the plot window; once
                        // the file exists the option to load it again is shown.
                        frmPlot.ExportToFile(Path.Combine(folder, fileName));
                        m_diag.Text = m_diag.Prefix + string.Format("Exporting {0} of {1}: {2}", curGrp + 1, m_tsgroups.Count, fileName);
                        if (File.Exists(Path.Combine(folder, fileName)))
                            chkLoadExist.Visible = true;
                    }
                }
            }
            m_diag.Text = "";
            m_diag.Done();
            this.Cursor = Cursors.Default;
            // The model's target list is replaced with this form's list after every plot, so
            // plotting keeps the model in step even without OK.
            m_model.CalFlux = m_CalFlux.ToList();
        }
        /// <summary>
        /// Handle onclose plot calibration form.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void Plot_OnCloseFX(object a, EventArgs e)
        {
            if (!(a is EVRALIX.frmPlotCalibTS)) return;

            EVRALIX.frmPlotCalibTS form = a as EVRALIX.frmPlotCalibTS;
            // On close, the chart layouts for all groups are written to the layout file.
            EE_Calibration.SaveLayoutToFile(a, m_model, EVRALIX.TS_General.CalFX, EE_Config.Def.ExportFigLayoutFile, EE_Config.JsonAppKey(), form.Diag, true);

        }
        /// <summary>
        /// Handle apply double series for selected series.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void Plot_Apply(object a, EventArgs e)
        {
            if (!(a is EVRALIX.frmPlotCalibTS)) return;

            EVRALIX.frmPlotCalibTS m_frmPlotTS = a as EVRALIX.frmPlotCalibTS;
            // Page index of the plot window; out of range falls back to the first page.
            int curStation = m_frmPlotTS.GroupIdx;
            if (curStation >= 0 && curStation < m_tsgroups.Count && m_tsgroups[curStation] > 0)
            {
                int tsCur = m_tsgroups[curStation] - 1;
            }
            else
            {
                if (curStation < 0 || curStation >= m_tsgroups.Count)
                {
                    curStation = 0;
                }
            }

            int added = 0;
            bool isRunIt = false;
            // Option above 0 copies chart settings only to charts whose station has the same
            // parameter; option 2 also requires the same ClsID. Any other option copies to every
            // other chart.
            int option = m_frmPlotTS.SettingOpt;
            if (option > 0)
            {
                for (int jS = 0; jS < m_stations.Count; jS++)
                {

                    // Both indexes must fit both the chart list and the station list before
                    // stations are compared.
                    isRunIt = jS != curStation &&
                        jS < EVRALIX.TS_General.CalFX.Count
                        && curStation < m_stations.Count && curStation < EVRALIX.TS_General.CalFX.Count
                        && m_stations[jS].Parameter.ID == m_stations[curStation].Parameter.ID;
                    if (option == 2) //Same data but all stations
                        isRunIt = isRunIt && m_stations[jS].ClsID == m_stations[curStation].ClsID;//only same layer

                    if (isRunIt)
                    {
                        // The target gets blank series until it has as many as the source; a
                        // target with 1 series and a source with 3 gets 2 added, so every source
                        // series has a match.
                        if (EVRALIX.TS_General.CalFX[jS].Series.Count < EVRALIX.TS_General.CalFX[curStation].Series.Count)
                        {
                            added = EVRALIX.TS_General.CalFX[curStation].Series.Count - EVRALIX.TS_General.CalFX[jS].Series.Count;
                            for (int jj = 0; jj < added; jj++)
                            {
                                EVRALIX.TS_General.CalFX[jS].Series.Add(new EFDCSeries());
                            }
                        }
                        // Copies the current chart's settings into the target and marks it as
                        // holding loaded settings.
                        EVRALIX.TS_General.CalFX[jS].Set_Properties(EVRALIX.TS_General.CalFX[curStation], true, false, false, true);
                        EVRALIX.TS_General.CalFX[jS].IsSettingLoaded = true;
                    }
                }
            }
            else
            {
                for (int jS = 0; jS < m_stations.Count; jS++)
                {

                    // Without a matching option, every other chart in range takes the current
                    // chart's settings.
                    if (jS != curStation &&
                        jS < EVRALIX.TS_General.CalFX.Count && curStation < EVRALIX.TS_General.CalFX.Count)
                    {
                        if (EVRALIX.TS_General.CalFX[jS].Series.Count < EVRALIX.TS_General.CalFX[curStation].Series.Count)
                        {
                            added = EVRALIX.TS_General.CalFX[curStation].Series.Count - EVRALIX.TS_General.CalFX[jS].Series.Count;
                            for (int jj = 0; jj < added; jj++)
                            {
                                EVRALIX.TS_General.CalFX[jS].Series.Add(new EFDCSeries());
                            }
                        }
                        EVRALIX.TS_General.CalFX[jS].Set_Properties(EVRALIX.TS_General.CalFX[curStation], true, false, false, true);
                        EVRALIX.TS_General.CalFX[jS].IsSettingLoaded = true;
                    }
                }
            }
            // The source chart is marked as well, so all charts involved now report loaded
            // settings.
            EVRALIX.TS_General.CalFX[curStation].IsSettingLoaded = true;
        }
        private void Plot_Reset(object a, EventArgs e)
        {
            // Turns off saved layouts on the model's calibration; the Use Saved Layout box is not
            // changed here.
            m_model.Calibration.isUseLayout = false;
        }
        /// <summary>
        /// Update the times
        /// </summary>
        private void UpdateCalibSetting()
        {
            // Unlike ValidateTime, out-of-range values are clamped quietly: a begin outside
            // [TBEGIN, TEND] becomes TBEGIN and an end outside it becomes TEND.
            double.TryParse(txtBegin.Text, out TBegin);
            double.TryParse(txtEnd.Text, out TEnd);

            double maxTime = m_model.Timing.TEND;
            if (TBegin < m_model.Timing.TBEGIN || TBegin > maxTime)
            {
                TBegin = m_model.Timing.TBEGIN;
            }
            if (TEnd < m_model.Timing.TBEGIN || TEnd > maxTime)
            {
                TEnd = m_model.Timing.TEND;
            }
        }
        /// <summary>
        /// Update Calibration settings
        /// </summary>
        private void UpdateCalibSettingAll()
        {
            // A box that does not parse stores 0.
            float f = 0f;
            float.TryParse(txtTOffset.Text, out f);
            m_calibration.TimeOffset = f;
            float.TryParse(txtTolerance.Text, out f);
            // Minutes to days: 15 minutes becomes 15/1440, about 0.0104 days.
            m_calibration.TimeTol = f / 1440f;
            // ValidateTime parses the time boxes into TBegin and TEnd, warning when a value is
            // outside the run.
            ValidateTime();

            // m_calibration is the model's own Calibration object, so these settings reach the
            // model at once, even if the form is later cancelled.
            m_calibration.TBegin = TBegin;
            m_calibration.TEnd = TEnd;
            m_calibration.ReloadResult = chkReload.Checked;

            // Pulls Use flags and parameters from the grid and stores the option boxes.
            UpdateStations(ref m_CalFlux);
        }
        /// <summary>
        /// Update the targets from the grid and store the options
        /// </summary>
        /// <param name="stations"></param>
        private void UpdateStations(ref BindingList<Station> stations)
        {
            // Walks rows and list together, stopping at the shorter of the two.
            for (int i = 0; i < dgvCalib.Rows.Count && i < stations.Count; i++)
            {
                DataGridViewRow row = dgvCalib.Rows[i];
                if (row.Cells[EE_Calibration.LKISUSED].Value != null)
                {
                    // A Use cell that does not parse as a boolean counts as false.
                    stations[i].IsUsed = EVRALIX.Utilities.ParseBool(row.Cells[EE_Calibration.LKISUSED].Value.ToString(), false);
                }
                // Resolves the station's model parameter from its view parameter; the
                // load-existing flag is passed along.
                EE_Calibration.GetParams(m_model, stations[i], ComparisonType.FX, stations[i].ViewParID, chkLoadExist.Checked);
                if (stations[i].ParID == 0)
                {
                    // ParID 0 means the SSTAU_BED parameter, matching CellMouseDown.
                    stations[i].VarID = Parameters.SSTAU_BED;
                    stations[i].Parameter = m_model.GetParameter(Parameters.SSTAU_BED);
                }
            }
            // Option boxes are copied into the model's calibration settings.
            m_calibration.isGenExported = chkClome.Checked;
            m_calibration.isMultiColumn = chkMultiCol.Checked;
            m_calibration.isLoadExisting = chkLoadExist.Checked;
            m_calibration.isEntireDataSeries = chkEntr.Checked;
            m_calibration.isEntireModelSeries = chkEntrModel.Checked;
            m_calibration.isUseLayout = chkLayout.Checked;

            txtDataFn.Text = stations.Count.ToString();
        }
        /// <summary>
        /// Accept the settings and close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Flushes the grid and options, then hands the model this form's station objects.
            UpdateCalibSettingAll();
            m_model.CalFlux = m_CalFlux.ToList();
            Close();
        }
        /// <summary>
        /// Close without saving
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The model's target list is left as is, but settings already pushed by Plots or
            // Statistics stay in the shared Calibration object.
            Close();
        }
        /// <summary>
        /// Handle beggining row selected or typed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBegin_TextChanged(object sender, EventArgs e)
        {
            // Text that does not parse shows the base date itself, as 0 days.
            double d = 0;
            double.TryParse(txtBegin.Text, out d);
            txtDateBegin.Text = (m_model.Timing.DateBase.AddDays(d)).ToString(StringConstants.FormatDateTime);
        }
        /// <summary>
        /// Handle key down in the data grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCalib_KeyDown(object sender, KeyEventArgs e)
        {
            // Grid key handling is shared with other calibration grids.
            EVRALIX.DataGrid.dgvDataCalibration_KeyDown(sender, e, dgvCalib, null);

        }
        /// <summary>
        /// Handle Data Error in Data Grid View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCalib_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // VALIDATE all numeric will fire validation errors
            int[] iArg = new int[] { 3, 4, 5, 6 };
            // Assess the validity of the entry: param array
            if (EVRALIX.DataGrid.ValidateNumericDataGridView<float>(dgvCalib, e.RowIndex, e.ColumnIndex, iArg, false))
            {
                // When the numeric check on the Model Parameter, X, Y and Z columns (indexes 3 to
                // 6) accepts the entry, the error event is cancelled.
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// Handle ending row selected or typed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtEnd_TextChanged(object sender, EventArgs e)
        {
            // Same date display as for the begin box; text that does not parse shows the base
            // date.
            double d = 0;
            double.TryParse(txtEnd.Text, out d);
            txtDateEnd.Text = (m_model.Timing.DateBase.AddDays(d)).ToString(StringConstants.FormatDateTime);
        }
        /// <summary>
        /// Read the chart settings from the section, the group chart or the station chart
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="ch"></param>
        /// <param name="argSect"></param>
        /// <param name="isData"></param>
        private void ReadChartIniFileCal(IniFile fi, EFDCChart ch, string argSect, bool isData = false)
        {
            // Fallback order: the given section, then the shared group chart section, then a
            // station chart section. When argSect is already the station chart name, its first
            // numbered form is tried; otherwise the plain station chart name.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // A section with entries is used as is and the search stops there.
            if (fi.ReadSection(argSect).Count > 0)
            {
                ch.ReadIniFile(fi, argSect, isData, false);
                return;
            }
            else if (fi.ReadSection(EVRALIX.TS_General.StrSec_GroupChart).Count > 0)
            {
                ch.ReadIniFile(fi, EVRALIX.TS_General.StrSec_GroupChart, isData, false);
                return;
            }
            if (argSect == EVRALIX.TS_General.STR_StationChart)
            {
                // For example, the station chart name becomes that name followed by 1.
                argSect = string.Format(argSect + "{0}", 1);
            }
            else
            {
                argSect = EVRALIX.TS_General.STR_StationChart;
            }
            if (fi.ReadSection(argSect).Count > 0)
            {
                ch.ReadIniFile(fi, argSect, isData, false);
            }

        }
        /// <summary>
        /// Restores a plot window and its charts from an ini section. With LoadData each group's
        /// station index and chart are read and the window is bound and shown; without it only the
        /// current page's chart settings are read.
        /// </summary>
        public void ReadIniFile(IniFile fi, string Section, object sender, bool LoadData = false, bool isLocation = true, bool isShow = true, IODiagnostic diag = null)
        {
            // Prefix of the window-placement section; "FX" is appended when the window is placed
            // below.
            string calSection = EE_Config.Def.Window_FormSection;
            // When the model path changes, the new model's unset window (-1) is filled from its
            // run times before being copied into the fields.
            if (EE_Calibration.UpdateModelPath(fi, Section, isLocation, LoadData, ref m_manager, ref m_model))
            {
                Text = ToString();
                if (m_model.Calibration.TBegin == -1) m_model.Calibration.TBegin = m_model.Timing.TBEGIN;
                if (m_model.Calibration.TEnd == -1) m_model.Calibration.TEnd = m_model.Timing.TEND;
                TBegin = m_model.Calibration.TBegin;
                TEnd = m_model.Calibration.TEnd;
            }
            // A new plot window is made when the caller is not one and the parent is the main
            // window; otherwise the caller itself is used.
            EVRALIX.frmPlotCalibTS frm = (!(sender is EVRALIX.frmPlotCalibTS) && m_parent is frmMain) ? new EVRALIX.frmPlotCalibTS(m_parent, m_model, (m_parent as frmMain).Manager, null) : (sender as EVRALIX.frmPlotCalibTS);
            frm.Calitype = ComparisonType.FX;
            int i = 0;
            bool b = false;
            b = fi.ReadBoolean(Section, EVRALIX.EFDC.Constants.ini_ts_Cal_isShow, b);
            List<EFDCChart> m_chTS = EVRALIX.TS_General.CalFX;

            // Group count; a value of 1 or more creates that many zero entries, filled in below
            // when data is loaded.
            i = fi.ReadInteger(Section, EVRALIX.EFDC.Constants.str_MultGrps, i);
            if (i >= 1) m_tsgroups = new List<int>(new int[i]);
            else m_tsgroups = new List<int> { };
            int curGrp = frm.GroupIdx;
            // The window's page is clamped to the group list, falling back to 0.
            curGrp = (curGrp >= 0 && curGrp < m_tsgroups.Count) ? curGrp : 0;
            if (LoadData)
            {
                if (i > 1)
                {
                    // For each group j (1-based), read its station index (default j), add a new
                    // chart to the shared list and load it from that group's station chart
                    // section.
                    for (int j = 1; j <= m_tsgroups.Count; j++)
                    {
                        EFDCChart m_chartTS = new EFDCChart();
                        if (m_parent is frmMain)
                            m_chartTS.PrePaint += (m_parent as frmMain).DrawWaterMark;

                        m_tsgroups[j - 1] = fi.ReadInteger(Section, string.Format(EVRALIX.EFDC.Constants.str_StlGrp, j), j);

                        m_chTS.Add(m_chartTS);
                        m_chTS[j - 1].ReadIniFile(fi, string.Format(Section + EVRALIX.TS_General.StrSec_StationChart, m_tsgroups[j - 1]), true, false);
                    }

                }
                else
                {
                    // One group or none: settings go into the existing chart at the current page,
                    // through the section fallback.
                    ReadChartIniFileCal(fi, m_chTS[curGrp], Section, LoadData);
                }
                // The caller's status reporter is preferred; without one, this form's is used.
                if (diag == null)
                    BindCalibData(frm, null, m_diag, isLocation);
                else
                    BindCalibData(frm, null, diag, isLocation);
            }
            else
            {
                if (i >= 1)
                {
                    // Without data only the current page's chart is read, from the section named
                    // by that page's stored station index.
                    m_chTS[curGrp].ReadIniFile(fi, string.Format(Section + EVRALIX.TS_General.StrSec_StationChart, fi.ReadInteger(Section, string.Format(EVRALIX.EFDC.Constants.str_StlGrp, curGrp + 1), curGrp + 1)), LoadData, false);
                }
                else
                {
                    ReadChartIniFileCal(fi, m_chTS[curGrp], Section, LoadData);
                }
            }
            // Copies the restored group chart into the chart the window shows.
            frm.EFDC_Chart.Set_Properties(EVRALIX.TS_General.CalFX[curGrp], true, false, false, true);
            // Restores window position, size and visibility from the placement section.
            fi.ReadControl(frm, Section, calSection + "FX", isLocation, isShow);
        }

        public void BindCalibData(object sender, EventArgs e, EVRALIX.EFDC.IODiagnostic diag, bool isEvent)
        {
            // Rebuilds the run from m_tsgroups read as 1-based indices into the grid list, then
            // plots. With isEvent the window's handlers are wired and it is shown.
            if (!(sender is EVRALIX.frmPlotCalibTS)) return;

            EVRALIX.frmPlotCalibTS m_frmPlotTS = sender as EVRALIX.frmPlotCalibTS;

            m_stations = new List<EVRALIX.EFDC.Station>();
            // Indices outside 1..Count are skipped; with [2, 4] and three rows only row 2 is used.
            // Each found station is also marked used in the grid list.
            for (int i = 0; i < m_tsgroups.Count; i++)
            {
                if (m_tsgroups[i] > 0 && m_tsgroups[i] <= m_CalFlux.Count)
                {
                    m_CalFlux[m_tsgroups[i] - 1].IsUsed = true;
                    m_stations.Add(m_CalFlux[m_tsgroups[i] - 1]);
                }
            }

            // The window pages through the same group list that Plot reads.
            m_frmPlotTS.Groups = m_tsgroups;

            m_diag = diag;
            m_frmPlotTS.ShowPage = true;

            if (isEvent)
            {
                m_frmPlotTS.OnPlotNext += new EventHandler(Plot);
                m_frmPlotTS.OnPlotPrev += new EventHandler(Plot);

                m_frmPlotTS.OnPlotSave += A_OnPlotSave;
                m_frmPlotTS.OnPlotLoad += A_OnPlotLoad;

                m_frmPlotTS.OnSize += new EventHandler(Plot_Size);
                m_frmPlotTS.OnClose += new EventHandler(Plot_OnCloseFX);

                m_frmPlotTS.OnApply += Plot_Apply;
                m_frmPlotTS.OnReset += Plot_Reset;
            }
            // Draws the current page before any showing; without isEvent this is all that happens.
            Plot(m_frmPlotTS, e);
            if (isEvent)
            {
                // Same display rule as Plots_Click: modal when the window has no parent control,
                // modeless otherwise.
                if (m_frmPlotTS.Parent == null)
                {
                    EVRALIX.Utilities.SetControlCenter(this, m_frmPlotTS);
                    m_frmPlotTS.ShowDialog(this);
                }
                else
                {
                    m_frmPlotTS.Show();
                }
            }
        }
        /// <summary>
        /// Provide the help documentation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmCalibFX_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both the title-bar help button and F1 open the same help page.
            EVRALIX.CommonLib.ShowHelp(this);
        }
        /// <summary>
        /// Provide the help documentation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void frmCalibFX_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 anywhere on the form opens help; marking it handled stops the request going
            // further.
            Control ctrl = (Control)sender;
            EVRALIX.CommonLib.ShowHelp(this);
            hlpevent.Handled = true;
        }
        /// <summary>
        /// Update image size when resizing image form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Plot_Size(object sender, EventArgs e)
        {
            if (!(sender is EVRALIX.frmPlotCalibTS)) return;
            EVRALIX.frmPlotCalibTS frmP = sender as EVRALIX.frmPlotCalibTS;
            // The displayed chart's size is applied to every group chart, so all pages export at
            // one size.
            EE_Calibration.ApplySize(frmP.EFDC_Chart.cWidth, frmP.EFDC_Chart.cHeight, EVRALIX.TS_General.CalFX);
        }
        /// <summary>
        /// Write calibration setup file section
        /// </summary>
        /// <param name="fo"></param>
        /// <param name="Section"></param>
        /// <param name="parent"></param>
        /// <param name="Groups"></param>
        /// <param name="isAsk"></param>
        public void WriteIniFile(System.IO.StreamWriter fo, string Section, Form parent, List<int> Groups, bool isAsk = false)
        {
            // Writes the header, run ID, model folder, window placement and a shown flag, then
            // either every group chart or just one.
            fo.WriteLine(@"[{0}]", Section);


            fo.WriteLine(EVRALIX.StringConstants.IniFormat, "RunID", m_model.RunID);
            fo.WriteLine(EVRALIX.StringConstants.IniFormat, "Path", m_model.originalFolder);
            EVRALIX.IniWriter.WriteControl(fo, EE_Config.Def.Window_FormSection, parent);
            int i = 0;
            fo.WriteLine(EVRALIX.StringConstants.IniFormat, EVRALIX.EFDC.Constants.ini_ts_Cal_isShow, true);
            List<EFDCChart> m_chTS = EVRALIX.TS_General.CalFX;
            // The caller must pass a plot calibration window, whose page and chart are read here.
            int curGrp = (parent as EVRALIX.frmPlotCalibTS).GroupIdx;
            // The displayed chart is copied into its group chart first so the saved settings match
            // the screen.
            m_chTS[curGrp].Set_Properties((parent as EVRALIX.frmPlotCalibTS).EFDC_Chart, true, false, false, true);
            // More than one group: the user is asked (only when isAsk) whether to save all groups;
            // without asking, all are saved.
            if (Groups.Count > 1)
            {
                System.Windows.Forms.DialogResult prom = System.Windows.Forms.DialogResult.Yes;
                if (isAsk) prom = MessageBox.Show(EVRALIX.EFDC.Constants.str_QuesMultGrp, EE_Config.ApplicationName(), MessageBoxButtons.YesNo);
                if (prom == System.Windows.Forms.DialogResult.Yes)
                {

                    // Writes the group count, each group's station key, then every chart in its
                    // own section named from the group value at the same position.
                    fo.WriteLine(EVRALIX.StringConstants.IniFormat, EVRALIX.EFDC.Constants.str_MultGrps, Groups.Count);
                    for (i = 1; i <= Groups.Count; i++)
                    {
                        fo.WriteLine(EVRALIX.StringConstants.IniFormat, string.Format(EVRALIX.EFDC.Constants.str_StlGrp, i), Groups[i - 1]);
                    }
                    i = 0;
                    foreach (EFDCChart tch in m_chTS)
                    {
                        tch.WriteIniFile(fo, string.Format(Section + EVRALIX.TS_General.StrSec_StationChart, Groups[i++]), true);
                    }
                }
                else
                {
                    // Declining saves only the current page's chart, clamped into the list,
                    // straight into the main section.
                    if (curGrp > m_chTS.Count - 1) curGrp = m_chTS.Count - 1;
                    if (curGrp < 0) if (m_chTS.Count > 0) curGrp = 0;
                    m_chTS[curGrp].WriteIniFile(fo, Section, false);
                    return;
                }
            }
            else if (m_chTS.Count == 1)
            {
                // A single chart is written into the main section itself; with no charts only the
                // header lines are written.
                m_chTS[0].WriteIniFile(fo, Section, false);
                return;
            }
        }
        /// <summary>
        /// Context menu show the log messages from the model folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCalib_ShowLogInfo(object sender, EventArgs e)
        {
            // Show the LOG of the model folder
            frmReport frm = new frmReport(EE_Config.Def.JsonFile_Log);
            // Opens a modeless report window at a fixed size and loads the calibration help
            // document into it.
            frm.Size = new Size(450, 700);
            frm.LoadFile(frmReport.DocPath(FileEE.HelpCalib));
            frm.Show();
        }
        /// <summary>
        /// Resize the data table based on the number of rows changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRowFn_Leave(object sender, EventArgs e)
        {
            int rval = 0;
            int diff = 0;
            List<Station> tmp = new List<Station>();
            // How many rows needed
            rval = EVRALIX.Utilities.ParseInt(txtDataFn.Text, rval, StringConstants.RequiredNumericField);

            // Entering the current count changes nothing.
            if (rval == m_CalFlux.Count) return;
            // Adding
            if (rval > m_CalFlux.Count)
            {
                // Growing adds blank FX stations with Z set to 1; going from 3 to 5 rows adds 2.
                diff = rval - m_CalFlux.Count;
                for (int i = 0; i < diff; i++)
                {
                    Station tmps = new Station(0);
                    tmps.Type = ComparisonType.FX;
                    tmps.Z = 1;
                    m_CalFlux.Add(tmps);

                }
            }
            else
            {
                // Shrinking removes rows from index rval to the end, at most the whole list; going
                // from 5 to 2 removes 3 rows starting at index 2.
                diff = m_CalFlux.Count - rval >= m_CalFlux.Count ? m_CalFlux.Count : m_CalFlux.Count - rval;
                List<Station> refSet = m_CalFlux.ToList();
                
                refSet.RemoveRange(rval, diff);
                // A new list replaces the old one, so the grid must be rebound below.
                m_CalFlux = new BindingList<Station>(refSet);
            }
            // The grid is rebound in both cases, which also re-tints the file cells.
            DataGridViewDataShowChanges(m_CalFlux);

        }
        /// <summary>
        /// Manage params query
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCalib_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header edits report row -1 and are ignored.
            if (e.RowIndex < 0) return;
            // Validate the row
            DataGridViewRow row = dgvCalib.Rows[e.RowIndex];
            DataGridViewCell cell = row.Cells[EE_Calibration.LKMODE];
            if (cell.Value != null)
            {
                string val = cell.Value.ToString().ToUpper();
                // Same file check as in DataBindingComplete: text that is not LKMOD_DATA and names
                // no existing file is tinted light red.
                cell.Style.BackColor = (!string.IsNullOrEmpty(val)) && (val != EE_Calibration.LKMOD_DATA) && (!File.Exists(val)) ? Color.FromArgb(255, 224, 224) : Color.White;
            }
            cell = row.Cells[EE_Calibration.LKEXP];
            if (cell.Value != null)
            {
                string val = cell.Value.ToString().ToUpper();
                cell.Style.BackColor = (!string.IsNullOrEmpty(val)) && (val != EE_Calibration.LKMOD_DATA) && (!File.Exists(val)) ? Color.FromArgb(255, 224, 224) : Color.White;

            }

            // Fixed column that receives the model-parameter tint below.
            int modelColIndx = 5;
            // The model column is checked only when the row has more than three cells.
            if (row.Cells.Count > 3)
            {
                //Changed column "MODEL"
                int varid = 0;
                int parid = 0;
                int spaid = 0;
                // An empty model cell is checked as empty text.
                string itemVal = row.Cells[EE_Calibration.LKMODEL].Value == null ? "" : row.Cells[EE_Calibration.LKMODEL].Value.ToString();

                // GetParams fills varid from the model column text; a varid of -999 tints the cell
                // and takes the row out of use.
                EE_Calibration.GetParams(m_model, itemVal, ref varid, ref parid, ref spaid);
                if (varid == -999)
                {
                    row.Cells[modelColIndx].Style.BackColor = Color.FromArgb(255, 224, 224);
                    // Only a ticked box is unticked: Mono raises CellValueChanged (this handler) on
                    // every write, even of the same value.
                    if (!false.Equals(row.Cells[EE_Calibration.LKISUSED].Value))
                        row.Cells[EE_Calibration.LKISUSED].Value = false;
                    return;
                }
                else
                {
                    // Any other varid clears the tint.
                    row.Cells[modelColIndx].Style.BackColor = Color.White;
                }
            }
        }
        /// <summary>
        /// Press "Enter" for filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCalib_KeyEnter(object sender, KeyEventArgs e)
        {
            // Enter in the row-count box applies the new size at once, as leaving the box does.
            if (e.KeyCode == Keys.Enter)
            {
                txtRowFn_Leave(sender, e);
            }
        }
        /// <summary>
        /// Find and replace values in data table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCalib_KeyUp(object sender, KeyEventArgs e)
        {
            // The current cell's text becomes the default search text and is shown on the status
            // strip.
            int col = dgvCalib.CurrentCell.ColumnIndex;
            int row = dgvCalib.CurrentCell.RowIndex;
            string findStr = "";
            if (col > 0 && col > 0 && dgvCalib.CurrentCell.Value != null)
            {
                findStr = dgvCalib.CurrentCell.Value.ToString();
                m_diag.Text = findStr;
            }
            // Ctrl+U, after confirmation, rewrites each non-empty cell of every row from the
            // matching station's fields.
            if (e.Control && e.KeyCode == Keys.U)
            {

                if (MessageBox.Show(StringConstants.AskUpdateTable, EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
                {
                    for (int j = 0; j < dgvCalib.Rows.Count; j++)
                    {
                        if (dgvCalib.Rows[j].Cells[EE_Calibration.LKDESC].Value != null)
                            dgvCalib.Rows[j].Cells[EE_Calibration.LKDESC].Value = m_CalFlux[j].Name.ToString();
                        if (dgvCalib.Rows[j].Cells[EE_Calibration.LKX].Value != null)
                            dgvCalib.Rows[j].Cells[EE_Calibration.LKX].Value = m_CalFlux[j].X.ToString();
                        if (dgvCalib.Rows[j].Cells[EE_Calibration.LKY].Value != null)
                            dgvCalib.Rows[j].Cells[EE_Calibration.LKY].Value = m_CalFlux[j].Y.ToString();
                        //mod
                        if (dgvCalib.Rows[j].Cells[EE_Calibration.LKMODE].Value != null)
                            dgvCalib.Rows[j].Cells[EE_Calibration.LKMODE].Value = m_CalFlux[j].Y.ToString();
                        if (dgvCalib.Rows[j].Cells[EE_Calibration.LKMODEL].Value != null)
                            dgvCalib.Rows[j].Cells[EE_Calibration.LKMODEL].Value = m_CalFlux[j].FileData.ToString();
                        //exp
                        if (dgvCalib.Rows[j].Cells[EE_Calibration.LKINFILE].Value != null)
                            dgvCalib.Rows[j].Cells[EE_Calibration.LKINFILE].Value = m_CalFlux[j].FileData.ToString();
                        //use
                        if (dgvCalib.Rows[j].Cells[EE_Calibration.LKISUSED].Value != null)
                            dgvCalib.Rows[j].Cells[EE_Calibration.LKISUSED].Value = m_CalFlux[j].IsUsed.ToString();
                    }
                }


            }
            // Ctrl+F runs a numeric search over every cell.
            if (e.Control && e.KeyCode == Keys.F)
            {
                frmDataSearch frm = new frmDataSearch();
                bool fd = false;
                frm.strFind = findStr;
                EVRALIX.Utilities.SetControlCenter(m_parent, frm);
                if (frm.ShowDialog(m_parent).Equals(DialogResult.OK))
                {
                    double d = 0;
                    // Parsed once here; the per-cell test below uses this flag.
                    bool findParsed = double.TryParse(frm.strFind, out d);
                    for (int j = 0; j < dgvCalib.Rows.Count; j++)
                    {
                        for (int i = 0; i < dgvCalib.ColumnCount; i++)
                        {
                            if (dgvCalib.Rows[j].Cells[i].Value != null)
                            {
                                double tmp = 0;
                                // An entry or search text that does not parse matches nothing.
                                // Only the first hit in each row is marked.
                                if (findParsed && double.TryParse(dgvCalib.Rows[j].Cells[i].Value.ToString(), out tmp) && tmp == d)
                                {
                                    fd = true;
                                    dgvCalib.Rows[j].Cells[i].Style.BackColor = Color.Black;
                                    dgvCalib.Rows[j].Cells[i].Style.ForeColor = Color.White;
                                    break;
                                }
                            }
                        }
                    }
                    // A message is shown when no cell matched.
                    if (!fd) MessageBox.Show(StringConstants.StretchEnd, EE_Config.ApplicationName());
                }
            }
            // Ctrl+H replaces text without regard to case. The replace runs on the lowered cell
            // text, so the whole cell is stored in lower case. Without Replace All, only the first
            // hit in each row is changed.
            if (e.Control && e.KeyCode == Keys.H)
            {
                frmDataSearch frm = new frmDataSearch();
                frm.strFind = findStr;
                string stg = "";
                EVRALIX.Utilities.SetControlCenter(this, frm);
                if (frm.ShowDialog(this).Equals(DialogResult.OK))
                {
                    findStr = frm.strFind.ToLower();
                    if (!string.IsNullOrEmpty(findStr))
                    {
                        for (int j = 0; j < dgvCalib.Rows.Count; j++)
                        {
                            for (int i = 0; i < dgvCalib.ColumnCount; i++)
                            {
                                if (dgvCalib.Rows[j].Cells[i].Value != null)
                                {
                                    stg = dgvCalib.Rows[j].Cells[i].Value.ToString().ToLower();
                                    if (stg.Contains(findStr))
                                    {
                                        dgvCalib.Rows[j].Cells[i].Value = stg.Replace(findStr, frm.strReplace);
                                        if (!frm.replaceAll)
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Validate data in the rows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCalib_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {

            // Runs after each rebind: re-tints the file cells and writes each station's IsUsed
            // into its Use cell.
            for (int i = 0; i < dgvCalib.Rows.Count && i < m_CalFlux.Count; i++)
            {
                DataGridViewRow row = dgvCalib.Rows[i];
                DataGridViewCell cell = row.Cells[EE_Calibration.LKMODE];
                if (cell.Value != null)
                {
                    string val = cell.Value.ToString().ToUpper();
                    cell.Style.BackColor = (!string.IsNullOrEmpty(val)) && (val != EE_Calibration.LKMOD_DATA) && (!File.Exists(val)) ? Color.FromArgb(255, 224, 224) : Color.White;
                }
                cell = row.Cells[EE_Calibration.LKEXP];
                if (cell.Value != null)
                {
                    string val = cell.Value.ToString().ToUpper();
                    cell.Style.BackColor = (!string.IsNullOrEmpty(val)) && (val != EE_Calibration.LKMOD_DATA) && (!File.Exists(val)) ? Color.FromArgb(255, 224, 224) : Color.White;
                }
                row.Cells[EE_Calibration.LKISUSED].Value = m_CalFlux[i].IsUsed;
            }
            // Refreshes the cell being edited so it shows the values just written.
            dgvCalib.RefreshEdit();
        }
        /// <summary>
        /// Update options
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPOC_CheckChanged(object sender, EventArgs e)
        {
            // Multi-column export can only be chosen while exported comparison files are
            // generated.
            chkMultiCol.Enabled = chkClome.Checked;
        }
        /// <summary>
        /// Mods for layout option
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkLayout_CheckedChanged(object sender, EventArgs e)
        {
            // The layout label and picker button show only while a saved layout is in use.
            lblLayout.Visible = chkLayout.Checked;
            btnLayout.Visible = chkLayout.Checked;
        }
        /// <summary>
        /// Handle the starting and, if needed, the layout file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLayout_Click(object sender, EventArgs e)
        {
            try
            {
                // Defaults to the layout file in the analysis folder unless LayoutFile[4] names an
                // existing file.
                string path = FolderEE.CheckFolder(m_model.WorkPath, FolderEE.ANALYSIS);
                string defaultFile = Path.Combine(path, EE_Config.Def.ExportFigLayoutFile);
                string argfile = m_model.Calibration.LayoutFile[4];
                defaultFile = File.Exists(argfile) ? argfile : defaultFile;
                System.Windows.Forms.OpenFileDialog openFileDialog1 = new OpenFileDialog();

                openFileDialog1.FileName = defaultFile;
                openFileDialog1.InitialDirectory = File.Exists(defaultFile) ? Path.GetDirectoryName(defaultFile) : path;
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    // LayoutFile[4] is the slot Plots_Click, Plot and this button all read for the
                    // layout file.
                    m_model.Calibration.LayoutFile[4] = openFileDialog1.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Disable time range when selecting use entire model series
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEntrModel_CheckedChanged(object sender, EventArgs e)
        {
            // With the entire model period in use, the begin and end boxes are locked.
            txtBegin.Enabled = !chkEntrModel.Checked;
            txtEnd.Enabled = !chkEntrModel.Checked;
        }
        /// <summary>
        /// Return user selected calibration targets
        /// If other plots are shown: be careful
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private List<int> CalibratedStationGroups(object a)
        {
            // Rebuilds the group list and station list from scratch. In grid mode groups are the
            // distinct GrpIDs of used rows. In menu mode the menu item's tag picks one station, or
            // all used rows when it gives 0.
            m_tsgroups = new List<int> { };
            m_stations = new List<EVRALIX.EFDC.Station>();

            // Always resync since user may create files and clear time-series
            foreach (EVRALIX.EFDC.Station s in m_CalFlux)
            {
                // With Reload checked all loaded flags are cleared so model, data and flux series
                // are read again; unchecked keeps them.
                s.IsModelLoaded = !chkReload.Checked && s.IsModelLoaded;
                s.IsDataLoaded = !chkReload.Checked && s.IsDataLoaded;
                s.IsFluxLoaded = !chkReload.Checked && s.IsFluxLoaded;
            }
            idx = 1;
            if (!m_model.isCalViewMenu)
            {
                // Distinct keeps the order of first appearance: used GrpIDs 2, 1, 2 give [2, 1].
                m_tsgroups = m_CalFlux.Where(x => x.IsUsed == true).Select(x => x.GrpID).Distinct().ToList();
                m_stations = m_CalFlux.Where(x => x.IsUsed == true).ToList();

            }
            else
            {
                m_tsgroups = new List<int> { };
                // The menu tag is reduced modulo 10000 to a station number; a tag worth 10003
                // gives 3.
                idx = (int)((MainMenuItems)(a as MenuItem).Tag) % 10000;
                if (idx == 0)
                {
                    m_tsgroups = m_CalFlux.Where(x => x.IsUsed == true).Select(x => x.GrpID).Distinct().ToList();
                    m_stations = m_CalFlux.Where(x => x.IsUsed == true).ToList();
                    idx = 1;
                }
                else if (idx > 0 && idx <= m_CalFlux.Count)
                {
                    m_tsgroups.Add(idx);
                    m_CalFlux[idx - 1].IsUsed = true;
                    m_stations.Add(m_CalFlux[idx - 1]);
                }
                else if (idx < 0 || idx > m_CalFlux.Count)
                {
                    idx = 1;
                    m_tsgroups.Add(idx);
                    m_CalFlux[idx - 1].IsUsed = true;
                    m_stations.Add(m_CalFlux[idx - 1]);
                }
            }
            return m_tsgroups;
        }
        #endregion
        #region Designer
        /// <summary>
        /// Releases the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The eight grid columns bind by DataPropertyName to Name, FileData,
        /// FileExport, ViewParameter, X, Y, Z and IsUsed. OK and Cancel carry dialog results, so
        /// either closes the form after its handler runs. The row-count box resizes the table on
        /// Enter or when focus leaves it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalibFX));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.LoadStatus = new StatusStrip();
            this.lblStatus = new ToolStripStatusLabel();
            this.DiagnosticLabel = new ToolStripStatusLabel();
            this.tProgress = new ToolStripProgressBar();
            this.panelTop = new Panel();
            this.grpTime = new GroupBox();
            this.chkEntrModel = new CheckBox();
            this.chkEntr = new CheckBox();
            this.txtDateEnd = new TextBox();
            this.lblEnd = new Label();
            this.lblBegin = new Label();
            this.txtEnd = new TextBox();
            this.txtBegin = new TextBox();
            this.txtDateBegin = new TextBox();
            this.lblTOffset = new Label();
            this.txtTolerance = new TextBox();
            this.txtTOffset = new TextBox();
            this.lblTolerance = new Label();
            this.grpOptions = new GroupBox();
            this.chkMultiCol = new CheckBox();
            this.chkLoadExist = new CheckBox();
            this.chkClome = new CheckBox();
            this.lblLayout = new Label();
            this.chkReload = new CheckBox();
            this.btnLayout = new Button();
            this.chkLayout = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblDataFn = new Label();
            this.txtDataFn = new TextBox();
            this.toolStrip = new ToolStrip();
            this.mnu_Copy = new ToolStripButton();
            this.mnu_Paste = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mnu_Insert = new ToolStripButton();
            this.mnu_Remove = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.mnu_Read = new ToolStripButton();
            this.mnu_Write = new ToolStripButton();
            this.mnu_Log = new ToolStripButton();
            this.btnStatsAll = new Button();
            this.btnPlots = new Button();
            this.dgvCalib = new DataGridView();
            this.toolTip = new ToolTip(this.components);
            this.colCalib1 = new DataGridViewTextBoxColumn();
            this.colCalib2 = new DataGridViewTextBoxColumn();
            this.colCalib3 = new DataGridViewTextBoxColumn();
            this.colCalib4 = new DataGridViewTextBoxColumn();
            this.colCalib5 = new DataGridViewTextBoxColumn();
            this.colCalib6 = new DataGridViewTextBoxColumn();
            this.colCalib7 = new DataGridViewTextBoxColumn();
            this.colCalib8 = new frmViewSeriesOptions.GridViewCheckBoxColumn();
            this.LoadStatus.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.grpTime.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalib)).BeginInit();
            this.SuspendLayout();
            // 
            // LoadStatus
            // 
            this.LoadStatus.ImageScalingSize = new Size(20, 20);
            this.LoadStatus.Items.AddRange(new ToolStripItem[] { this.lblStatus, this.DiagnosticLabel, this.tProgress });
            this.LoadStatus.Location = new Point(0, 448);
            this.LoadStatus.Name = "LoadStatus";
            this.LoadStatus.Size = new Size(984, 22);
            this.LoadStatus.TabIndex = 57;
            this.LoadStatus.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(42, 17);
            this.lblStatus.Text = "Status:";
            // 
            // DiagnosticLabel
            // 
            this.DiagnosticLabel.Name = "DiagnosticLabel";
            this.DiagnosticLabel.Size = new Size(10, 17);
            this.DiagnosticLabel.Text = " ";
            // 
            // tProgress
            // 
            this.tProgress.Name = "tProgress";
            this.tProgress.Size = new Size(180, 16);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.grpTime);
            this.panelTop.Controls.Add(this.grpOptions);
            this.panelTop.Controls.Add(this.btnOK);
            this.panelTop.Controls.Add(this.btnCancel);
            this.panelTop.Controls.Add(this.lblDataFn);
            this.panelTop.Controls.Add(this.txtDataFn);
            this.panelTop.Controls.Add(this.toolStrip);
            this.panelTop.Controls.Add(this.btnStatsAll);
            this.panelTop.Controls.Add(this.btnPlots);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(984, 161);
            this.panelTop.TabIndex = 1;
            // 
            // grpTime
            // 
            this.grpTime.Controls.Add(this.chkEntrModel);
            this.grpTime.Controls.Add(this.chkEntr);
            this.grpTime.Controls.Add(this.txtDateEnd);
            this.grpTime.Controls.Add(this.lblEnd);
            this.grpTime.Controls.Add(this.lblBegin);
            this.grpTime.Controls.Add(this.txtEnd);
            this.grpTime.Controls.Add(this.txtBegin);
            this.grpTime.Controls.Add(this.txtDateBegin);
            this.grpTime.Controls.Add(this.lblTOffset);
            this.grpTime.Controls.Add(this.txtTolerance);
            this.grpTime.Controls.Add(this.txtTOffset);
            this.grpTime.Controls.Add(this.lblTolerance);
            this.grpTime.Location = new Point(3, 3);
            this.grpTime.Name = "grpTime";
            this.grpTime.Size = new Size(392, 129);
            this.grpTime.TabIndex = 62;
            this.grpTime.TabStop = false;
            this.grpTime.Text = "Time Range";
            // 
            // chkEntrModel
            // 
            this.chkEntrModel.CheckAlign = ContentAlignment.MiddleRight;
            this.chkEntrModel.Location = new Point(294, 74);
            this.chkEntrModel.Name = "chkEntrModel";
            this.chkEntrModel.Size = new Size(85, 17);
            this.chkEntrModel.TabIndex = 18;
            this.chkEntrModel.Text = "Entire Model";
            this.toolTip.SetToolTip(this.chkEntrModel, "Use the entire model period");
            this.chkEntrModel.UseVisualStyleBackColor = true;
            this.chkEntrModel.CheckedChanged += new EventHandler(this.chkEntrModel_CheckedChanged);
            // 
            // chkEntr
            // 
            this.chkEntr.CheckAlign = ContentAlignment.MiddleRight;
            this.chkEntr.Location = new Point(268, 99);
            this.chkEntr.Name = "chkEntr";
            this.chkEntr.Size = new Size(111, 17);
            this.chkEntr.TabIndex = 17;
            this.chkEntr.Text = "Entire Data Series";
            this.toolTip.SetToolTip(this.chkEntr, "Use the entire observed data series");
            this.chkEntr.UseVisualStyleBackColor = true;
            // 
            // txtDateEnd
            // 
            this.txtDateEnd.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtDateEnd.Location = new Point(234, 46);
            this.txtDateEnd.Name = "txtDateEnd";
            this.txtDateEnd.ReadOnly = true;
            this.txtDateEnd.Size = new Size(145, 20);
            this.txtDateEnd.TabIndex = 13;
            this.txtDateEnd.Text = "";
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new Point(89, 46);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new Size(84, 20);
            this.lblEnd.TabIndex = 11;
            this.lblEnd.Text = "End (days)";
            this.lblEnd.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblBegin
            // 
            this.lblBegin.Location = new Point(89, 17);
            this.lblBegin.Name = "lblBegin";
            this.lblBegin.Size = new Size(84, 20);
            this.lblBegin.TabIndex = 3;
            this.lblBegin.Text = "Begin (days)";
            this.lblBegin.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtEnd
            // 
            this.txtEnd.Location = new Point(177, 46);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new Size(51, 20);
            this.txtEnd.TabIndex = 12;
            this.txtEnd.Text = "0";
            this.txtEnd.TextChanged += new EventHandler(this.txtEnd_TextChanged);
            // 
            // txtBegin
            // 
            this.txtBegin.Location = new Point(177, 17);
            this.txtBegin.Name = "txtBegin";
            this.txtBegin.Size = new Size(51, 20);
            this.txtBegin.TabIndex = 4;
            this.txtBegin.Text = "0";
            this.txtBegin.TextChanged += new EventHandler(this.txtBegin_TextChanged);
            // 
            // txtDateBegin
            // 
            this.txtDateBegin.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtDateBegin.Location = new Point(234, 17);
            this.txtDateBegin.Name = "txtDateBegin";
            this.txtDateBegin.ReadOnly = true;
            this.txtDateBegin.Size = new Size(145, 20);
            this.txtDateBegin.TabIndex = 5;
            this.txtDateBegin.Text = "";
            // 
            // lblTOffset
            // 
            this.lblTOffset.Location = new Point(9, 97);
            this.lblTOffset.Name = "lblTOffset";
            this.lblTOffset.Size = new Size(164, 20);
            this.lblTOffset.TabIndex = 14;
            this.lblTOffset.Text = "Time Offset (days)";
            this.lblTOffset.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtTolerance
            // 
            this.txtTolerance.Location = new Point(177, 71);
            this.txtTolerance.Name = "txtTolerance";
            this.txtTolerance.Size = new Size(51, 20);
            this.txtTolerance.TabIndex = 10;
            this.txtTolerance.Text = "15";
            // 
            // txtTOffset
            // 
            this.txtTOffset.Location = new Point(177, 97);
            this.txtTOffset.Name = "txtTOffset";
            this.txtTOffset.Size = new Size(51, 20);
            this.txtTOffset.TabIndex = 15;
            this.txtTOffset.Text = "0";
            // 
            // lblTolerance
            // 
            this.lblTolerance.Location = new Point(12, 71);
            this.lblTolerance.Name = "lblTolerance";
            this.lblTolerance.Size = new Size(161, 20);
            this.lblTolerance.TabIndex = 9;
            this.lblTolerance.Text = "Time Tolerance (minutes)";
            this.lblTolerance.TextAlign = ContentAlignment.MiddleRight;
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.chkMultiCol);
            this.grpOptions.Controls.Add(this.chkLoadExist);
            this.grpOptions.Controls.Add(this.chkClome);
            this.grpOptions.Controls.Add(this.lblLayout);
            this.grpOptions.Controls.Add(this.chkReload);
            this.grpOptions.Controls.Add(this.btnLayout);
            this.grpOptions.Controls.Add(this.chkLayout);
            this.grpOptions.Location = new Point(401, 3);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new Size(317, 129);
            this.grpOptions.TabIndex = 61;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // chkMultiCol
            // 
            this.chkMultiCol.AutoSize = true;
            this.chkMultiCol.Enabled = false;
            this.chkMultiCol.Location = new Point(38, 60);
            this.chkMultiCol.Name = "chkMultiCol";
            this.chkMultiCol.Size = new Size(123, 17);
            this.chkMultiCol.TabIndex = 61;
            this.chkMultiCol.Text = "Multi-Column Export";
            this.toolTip.SetToolTip(this.chkMultiCol, "Export each station to its own file");
            this.chkMultiCol.UseVisualStyleBackColor = true;
            // 
            // chkLoadExist
            // 
            this.chkLoadExist.AutoSize = true;
            this.chkLoadExist.Location = new Point(6, 79);
            this.chkLoadExist.Name = "chkLoadExist";
            this.chkLoadExist.Size = new Size(171, 17);
            this.chkLoadExist.TabIndex = 1;
            this.chkLoadExist.Text = "Load Existing Exported Series";
            this.chkLoadExist.UseVisualStyleBackColor = true;
            // 
            // chkClome
            // 
            this.chkClome.AutoSize = true;
            this.chkClome.Location = new Point(6, 42);
            this.chkClome.Name = "chkClome";
            this.chkClome.Size = new Size(233, 17);
            this.chkClome.TabIndex = 2;
            this.chkClome.Text = "Generate Exported Comparison Files";
            this.chkClome.UseVisualStyleBackColor = true;
            this.chkClome.CheckedChanged += new EventHandler(this.chkPOC_CheckChanged);
            // 
            // lblLayout
            // 
            this.lblLayout.Location = new Point(212, 101);
            this.lblLayout.Name = "lblLayout";
            this.lblLayout.Size = new Size(72, 20);
            this.lblLayout.TabIndex = 60;
            this.lblLayout.Text = "Layout File";
            this.lblLayout.TextAlign = ContentAlignment.MiddleRight;
            // 
            // chkReload
            // 
            this.chkReload.AutoSize = true;
            this.chkReload.Location = new Point(6, 19);
            this.chkReload.Name = "chkReload";
            this.chkReload.Size = new Size(127, 17);
            this.chkReload.TabIndex = 6;
            this.chkReload.Text = "Reload Model Results";
            this.chkReload.TextAlign = ContentAlignment.MiddleRight;
            this.chkReload.UseVisualStyleBackColor = true;
            // 
            // btnLayout
            // 
            this.btnLayout.Location = new Point(286, 102);
            this.btnLayout.Name = "btnLayout";
            this.btnLayout.Size = new Size(25, 19);
            this.btnLayout.TabIndex = 59;
            this.btnLayout.Text = "...";
            this.toolTip.SetToolTip(this.btnLayout, "Select the layout file");
            this.btnLayout.UseVisualStyleBackColor = true;
            this.btnLayout.Click += new EventHandler(this.btnLayout_Click);
            // 
            // chkLayout
            // 
            this.chkLayout.Location = new Point(6, 102);
            this.chkLayout.Name = "chkLayout";
            this.chkLayout.Size = new Size(160, 17);
            this.chkLayout.TabIndex = 57;
            this.chkLayout.Text = "Use Saved Layout";
            this.chkLayout.UseVisualStyleBackColor = true;
            this.chkLayout.CheckedChanged += new EventHandler(this.chkLayout_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(893, 34);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(893, 61);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblDataFn
            // 
            this.lblDataFn.Location = new Point(740, 9);
            this.lblDataFn.Name = "lblDataFn";
            this.lblDataFn.Size = new Size(95, 20);
            this.lblDataFn.TabIndex = 1;
            this.lblDataFn.Text = "Number of Rows";
            this.lblDataFn.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtDataFn
            // 
            this.txtDataFn.Location = new Point(835, 9);
            this.txtDataFn.Name = "txtDataFn";
            this.txtDataFn.Size = new Size(51, 20);
            this.txtDataFn.TabIndex = 2;
            this.txtDataFn.KeyDown += new KeyEventHandler(this.dgvCalib_KeyEnter);
            this.txtDataFn.Leave += new EventHandler(this.txtRowFn_Leave);
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = DockStyle.Bottom;
            this.toolStrip.ImageScalingSize = new Size(20, 20);
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.mnu_Copy, this.mnu_Paste, this.toolStripSeparator1, this.mnu_Insert, this.mnu_Remove, this.toolStripSeparator2, this.mnu_Read, this.mnu_Write, this.mnu_Log });
            this.toolStrip.Location = new Point(0, 136);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(984, 25);
            this.toolStrip.TabIndex = 20;
            this.toolStrip.Text = "toolStrip1";
            // 
            // mnu_Copy
            // 
            this.mnu_Copy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mnu_Copy.Image = (Image)resources.GetObject("mnu_Copy.Image");
            this.mnu_Copy.ImageScaling = ToolStripItemImageScaling.None;
            this.mnu_Copy.ImageTransparentColor = Color.Magenta;
            this.mnu_Copy.Name = "mnu_Copy";
            this.mnu_Copy.Size = new Size(23, 22);
            this.mnu_Copy.Text = "Copy";
            this.mnu_Copy.Click += new EventHandler(this.mnu_Copy_Click);
            // 
            // mnu_Paste
            // 
            this.mnu_Paste.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mnu_Paste.Image = (Image)resources.GetObject("mnu_Paste.Image");
            this.mnu_Paste.ImageScaling = ToolStripItemImageScaling.None;
            this.mnu_Paste.ImageTransparentColor = Color.Magenta;
            this.mnu_Paste.Name = "mnu_Paste";
            this.mnu_Paste.Size = new Size(23, 22);
            this.mnu_Paste.Text = "Paste";
            this.mnu_Paste.Click += new EventHandler(this.mnu_Paste_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // mnu_Insert
            // 
            this.mnu_Insert.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mnu_Insert.Image = (Image)resources.GetObject("mnu_Insert.Image");
            this.mnu_Insert.ImageScaling = ToolStripItemImageScaling.None;
            this.mnu_Insert.ImageTransparentColor = Color.Magenta;
            this.mnu_Insert.Name = "mnu_Insert";
            this.mnu_Insert.Size = new Size(23, 22);
            this.mnu_Insert.Text = "Insert Row";
            this.mnu_Insert.Click += new EventHandler(this.mnu_Insert_Click);
            // 
            // mnu_Remove
            // 
            this.mnu_Remove.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mnu_Remove.Image = (Image)resources.GetObject("mnu_Remove.Image");
            this.mnu_Remove.ImageScaling = ToolStripItemImageScaling.None;
            this.mnu_Remove.ImageTransparentColor = Color.Magenta;
            this.mnu_Remove.Name = "mnu_Remove";
            this.mnu_Remove.Size = new Size(23, 22);
            this.mnu_Remove.Text = "Remove Rows";
            this.mnu_Remove.Click += new EventHandler(this.mnu_Remove_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // mnu_Read
            // 
            this.mnu_Read.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mnu_Read.Image = (Image)resources.GetObject("mnu_Read.Image");
            this.mnu_Read.ImageScaling = ToolStripItemImageScaling.None;
            this.mnu_Read.ImageTransparentColor = Color.Magenta;
            this.mnu_Read.Name = "mnu_Read";
            this.mnu_Read.Size = new Size(23, 22);
            this.mnu_Read.Text = "Open Calibration File";
            this.mnu_Read.Click += new EventHandler(this.mnu_Read_Click);
            // 
            // mnu_Write
            // 
            this.mnu_Write.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mnu_Write.Image = (Image)resources.GetObject("mnu_Write.Image");
            this.mnu_Write.ImageScaling = ToolStripItemImageScaling.None;
            this.mnu_Write.ImageTransparentColor = Color.Magenta;
            this.mnu_Write.Name = "mnu_Write";
            this.mnu_Write.Size = new Size(23, 22);
            this.mnu_Write.Text = "Save Calibration File";
            this.mnu_Write.Click += new EventHandler(this.mnu_Write_Click);
            // 
            // mnu_Log
            // 
            this.mnu_Log.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mnu_Log.Image = (Image)resources.GetObject("mnu_Log.Image");
            this.mnu_Log.ImageScaling = ToolStripItemImageScaling.None;
            this.mnu_Log.ImageTransparentColor = Color.Magenta;
            this.mnu_Log.Name = "mnu_Log";
            this.mnu_Log.Size = new Size(23, 22);
            this.mnu_Log.Text = "Show Log";
            this.mnu_Log.Click += new EventHandler(this.dgvCalib_ShowLogInfo);
            // 
            // btnStatsAll
            // 
            this.btnStatsAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnStatsAll.Location = new Point(785, 61);
            this.btnStatsAll.Name = "btnStatsAll";
            this.btnStatsAll.Size = new Size(102, 23);
            this.btnStatsAll.TabIndex = 16;
            this.btnStatsAll.Text = "Statistics";
            this.btnStatsAll.UseVisualStyleBackColor = true;
            this.btnStatsAll.Click += new EventHandler(this.btnStatsAll_Click);
            // 
            // btnPlots
            // 
            this.btnPlots.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPlots.Location = new Point(785, 34);
            this.btnPlots.Name = "btnPlots";
            this.btnPlots.Size = new Size(102, 23);
            this.btnPlots.TabIndex = 7;
            this.btnPlots.Text = "Plots";
            this.btnPlots.UseVisualStyleBackColor = true;
            this.btnPlots.Click += new EventHandler(this.btnPlots_Click);
            // 
            // dgvCalib
            // 
            this.dgvCalib.AllowUserToAddRows = false;
            this.dgvCalib.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvCalib.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCalib.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCalib.Columns.AddRange(new DataGridViewColumn[] { this.colCalib1, this.colCalib2, this.colCalib3, this.colCalib4, this.colCalib5, this.colCalib6, this.colCalib7, this.colCalib8 });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvCalib.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCalib.Dock = DockStyle.Fill;
            this.dgvCalib.Location = new Point(0, 161);
            this.dgvCalib.Name = "dgvCalib";
            this.dgvCalib.RowHeadersWidth = 51;
            this.dgvCalib.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvCalib.Size = new Size(984, 287);
            this.dgvCalib.TabIndex = 10;
            this.dgvCalib.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgvCalib_CellMouseDown);
            this.dgvCalib.CellValueChanged += new DataGridViewCellEventHandler(this.dgvCalib_CellValueChanged);
            this.dgvCalib.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dgvCalib_DataBindingComplete);
            this.dgvCalib.DataError += new DataGridViewDataErrorEventHandler(this.dgvCalib_DataError);
            this.dgvCalib.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.Calibrate_RowPostPaint);
            this.dgvCalib.KeyDown += new KeyEventHandler(this.dgvCalib_KeyDown);
            this.dgvCalib.KeyUp += new KeyEventHandler(this.dgvCalib_KeyUp);
            // 
            // colCalib1
            // 
            this.colCalib1.DataPropertyName = "Name";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colCalib1.DefaultCellStyle = dataGridViewCellStyle3;
            this.colCalib1.HeaderText = "Description";
            this.colCalib1.MinimumWidth = 6;
            this.colCalib1.Name = "colCalib1";
            this.colCalib1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colCalib1.Width = 92;
            // 
            // colCalib2
            // 
            this.colCalib2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colCalib2.DataPropertyName = "FileData";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "G";
            this.colCalib2.DefaultCellStyle = dataGridViewCellStyle4;
            this.colCalib2.FillWeight = 200f;
            this.colCalib2.HeaderText = "Data File";
            this.colCalib2.MinimumWidth = 6;
            this.colCalib2.Name = "colCalib2";
            this.colCalib2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colCalib3
            // 
            this.colCalib3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colCalib3.DataPropertyName = "FileExport";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colCalib3.DefaultCellStyle = dataGridViewCellStyle5;
            this.colCalib3.FillWeight = 240f;
            this.colCalib3.HeaderText = "Data Mode";
            this.colCalib3.MinimumWidth = 6;
            this.colCalib3.Name = "colCalib3";
            this.colCalib3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colCalib4
            // 
            this.colCalib4.DataPropertyName = "ViewParameter";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colCalib4.DefaultCellStyle = dataGridViewCellStyle6;
            this.colCalib4.HeaderText = "Model Parameter";
            this.colCalib4.MinimumWidth = 6;
            this.colCalib4.Name = "colCalib4";
            this.colCalib4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colCalib4.ToolTipText = "Model parameter to compare";
            this.colCalib4.Width = 70;
            // 
            // colCalib5
            // 
            this.colCalib5.DataPropertyName = "X";
            this.colCalib5.HeaderText = "X";
            this.colCalib5.MinimumWidth = 6;
            this.colCalib5.Name = "colCalib5";
            this.colCalib5.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colCalib5.Width = 70;
            // 
            // colCalib6
            // 
            this.colCalib6.DataPropertyName = "Y";
            this.colCalib6.HeaderText = "Y";
            this.colCalib6.MinimumWidth = 6;
            this.colCalib6.Name = "colCalib6";
            this.colCalib6.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colCalib6.Width = 70;
            // 
            // colCalib7
            // 
            this.colCalib7.DataPropertyName = "Z";
            this.colCalib7.HeaderText = "Z";
            this.colCalib7.MinimumWidth = 6;
            this.colCalib7.Name = "colCalib7";
            this.colCalib7.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colCalib7.Width = 70;
            // 
            // colCalib8
            // 
            this.colCalib8.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colCalib8.DataPropertyName = "IsUsed";
            this.colCalib8.HeaderText = "Use";
            this.colCalib8.MinimumWidth = 6;
            this.colCalib8.Name = "colCalib8";
            this.colCalib8.Resizable = DataGridViewTriState.True;
            this.colCalib8.ToolTipText = "Include in calibration";
            this.colCalib8.Width = 90;
            // 
            // frmCalibFX
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(984, 470);
            this.Controls.Add(this.dgvCalib);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.LoadStatus);
            this.HelpButton = true;
            this.MinimizeBox = false;
            this.Name = "frmCalibFX";
            this.Tag = "CalibFX";
            this.Text = "Calibration - Flux";
            this.HelpButtonClicked += new CancelEventHandler(this.frmCalibFX_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.frmCalibFX_HelpRequested);
            this.LoadStatus.ResumeLayout(false);
            this.LoadStatus.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.grpTime.ResumeLayout(false);
            this.grpTime.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalib)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
