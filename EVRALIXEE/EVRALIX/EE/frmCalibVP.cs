/*
 * Edits the list of vertical-profile calibration stations and the time window used to compare
 * model output with observed data, then drives statistics and plot windows from them. The grid is
 * bound to m_CalVP. Its handlers keep each row's Use check, file colour and coordinate colour in
 * step with that list, and CheckStation copies the checks back to the stations before any run.
 * ReloadChecked narrows the list to the used stations (m_stations) and their IDs (m_tsgroups).
 * Those positions match the charts in TS_General.CalVP, so every plot event handler indexes all
 * three with the plot's GroupIdx. ReadIniFile, BindCalibData and WriteIniFile restore and save
 * those plot pages from outside the dialog's own buttons.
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
    /// <summary>
    /// This class is used to specify calibration control settings
    /// </summary>
    public class frmCalibVP : Form
    {
        /// <summary>
        /// Owner used for child dialogs. When it is the main window, its watermark painting and
        /// current-station display are hooked into the plots.
        /// </summary>
        protected Form m_parent;
        /// <summary>
        /// Model whose Calibration settings and CalVP station list this form reads. OK and
        /// Plot_Update assign the edited list back to it.
        /// </summary>
        protected Model m_model;
        protected BindingSource m_bs = new BindingSource();
        /// <summary>
        /// Stations shown in the grid. Open, the station-count box and the constructor replace this
        /// list, and every replacement is rebound to the grid through UpdateGridViewData or the
        /// constructor.
        /// </summary>
        protected BindingList<Station> m_CalVP = new BindingList<Station>();
        /// <summary>
        /// IDs of the stations to plot, one per plot page, in the same order as m_stations and as
        /// the charts in TS_General.CalVP.
        /// </summary>
        protected List<int> m_tsgroups;
        /// <summary>
        /// Station number taken from a menu item's Tag, 1-based, with 0 meaning all used stations.
        /// It is kept between calls so a later call without a menu sender reuses it.
        /// </summary>
        protected int idx;
        /// <summary>
        /// Status-bar reporter. Plots_Click and BindCalibData replace it with the one their caller
        /// passes in.
        /// </summary>
        private IODiagnostic m_diag;
        /// <summary>
        /// Used stations chosen by ReloadChecked or BindCalibData. Plot_Update and Plot_Apply index
        /// it with the plot's GroupIdx.
        /// </summary>
        protected List<Station> m_stations = new List<Station>();
        /// <summary>
        /// Start of the comparison window in model days, checked against the model's run time by
        /// UpdateDateString.
        /// </summary>
        protected double TBegin;
        protected double TEnd;
        /// <summary>
        /// Passed by reference to UpdateModelPath in ReadIniFile, which may replace it together
        /// with m_model.
        /// </summary>
        protected ModelManager m_manager;

        private IContainer components;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private frmViewSeriesOptions.GridViewCheckBoxColumn gridViewCheckBoxColumn1;
        private ToolTip toolTip1;
        private Panel panelStatus;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblStatusTitle;
        private ToolStripStatusLabel lblStatus;
        private ToolStripProgressBar progressBar;
        private Button btnCancel;
        private Button btnOK;
        private Panel panelTop;
        private GroupBox grpOptions;
        private CheckBox chkReloadResults;
        private CheckBox chkUseLayout;
        private Label lblLayoutFile;
        private Button btnLayoutFile;
        private GroupBox grpTiming;
        private CheckBox chkOption1;
        private CheckBox chkOption2;
        private TextBox txtBeginDate;
        private Label lblEnd;
        private Label lblBegin;
        private TextBox txtEnd;
        private TextBox txtBegin;
        private Label lblTimeOffset;
        private TextBox txtEndDate;
        private TextBox txtTimeOffset;
        private TextBox txtTimeTol;
        private Label lblTimeTol;
        private Label lblNumStations;
        private TextBox txtNumStations;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbCopy;
        private ToolStripButton tsbPaste;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbInsert;
        private ToolStripButton tsbDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbHelp;
        private Button btnStatistics;
        private Button btnPlot;
        private Panel panelGrid;
        private DataGridView dgvStations;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colX;
        private DataGridViewTextBoxColumn colY;
        private DataGridViewTextBoxColumn colParam;
        private DataGridViewTextBoxColumn colFile;
        private frmViewSeriesOptions.GridViewCheckBoxColumn colUse;

        /// <summary>
        /// Model manager
        /// </summary>
        public ModelManager Manager
        {
            get { return m_manager; }
            set { m_manager = value; }
        }
        /// <summary>
        /// Constructor method for frmCalibVP class
        /// </summary>
        /// <param name="parent"> parent for Display frmCalibVP class</param>
        /// <param name="model"> Model object</param>
        public frmCalibVP(Form parent, Model model)
        {
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.m_parent = parent;
            this.m_model = model;
            dgvStations.AutoGenerateColumns = false;
            dgvStations.TopLeftHeaderCell.Value = "Station";
            // The grid edits m_CalVP. The model's list is updated by assignment in OK and
            // Plot_Update.
            m_CalVP = new BindingList<Station>(m_model.CalVP);
            dgvStations.DataSource = m_CalVP;
            chkUseLayout.Checked = m_model.Calibration.isUseLayout;
            txtNumStations.Text = m_model.CalVP.Count.ToString();
            // A value of -1 means no calibration window has been set yet, so the full model run
            // time is used instead.
            if (m_model.Calibration.TBegin == -1)
            {
                m_model.Calibration.TBegin = m_model.Timing.TBEGIN;
            }
            if (m_model.Calibration.TEnd == -1)
            {
                m_model.Calibration.TEnd = m_model.Timing.TEND;
            }
            txtBegin.Text = m_model.Calibration.TBegin.ToString();
            txtEnd.Text = m_model.Calibration.TEnd.ToString();
            // The tolerance is stored in days and shown in minutes. For example, 0.0208333 days
            // times 1440 shows as 30.
            txtTimeTol.Text = (m_model.Calibration.TimeTol * 1440f).ToString();
            txtTimeOffset.Text = m_model.Calibration.TimeOffset.ToString();
            TBegin = m_model.Calibration.TBegin;
            TEnd = m_model.Calibration.TEnd;

            // The read-only date boxes show DateBase plus the day value. For example, 1.5 days is
            // noon of the day after DateBase.
            txtBeginDate.Text = m_model.Timing.DateBase.AddDays(this.TBegin).ToString(StringConstants.FormatDateTime);
            txtEndDate.Text = m_model.Timing.DateBase.AddDays(this.TEnd).ToString(StringConstants.FormatDateTime);
            m_diag = new IODiagnostic(statusStrip1, lblStatus, progressBar.ProgressBar, "");
            // ColumnHeaderSelect is only allowed when no column sorts automatically, which is why
            // the designer marks every column NotSortable.
            dgvStations.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }

        /// <summary>
        /// Clearing DataSource first makes the grid rebuild its rows even when the same list is
        /// passed in again. That rebuild raises DataBindingComplete, which recolours the file cells
        /// and resets the Use checks.
        /// </summary>
        private void UpdateGridViewData(BindingList<Station> stations)
        {
            dgvStations.DataSource = null;
            dgvStations.DataSource = stations;
            dgvStations.RefreshEdit();
        }


        /// <summary>
        /// Tints a row's file cell pink when it names a path that doesn't exist and white
        /// otherwise, then reloads every Use check from its station's IsUsed.
        /// </summary>
        private void CheckSite()
        {
            for (int r = 0; r < dgvStations.Rows.Count; r++)
            {
                // Grid rows beyond the end of m_CalVP have no station to read, so they are
                // skipped.
                if (r >= m_CalVP.Count)
                {
                    continue;
                }
                DataGridViewRow row = dgvStations.Rows[r];
                DataGridViewCell c = row.Cells["colFile"];
                if (c.Value != null)
                {
                    string s = c.Value.ToString();
                    // The path is checked as given (upper-cased it is found only where names
                    // ignore case).
                    // "CELL_ID" is treated as a valid entry that is not a file, so it is never
                    // flagged.
                    if (!string.IsNullOrEmpty(s) && s.ToUpper() != "CELL_ID" && !File.Exists(s))
                    {
                        c.Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                    }
                    else
                    {
                        c.Style.BackColor = System.Drawing.Color.White;
                    }
                }
                row.Cells["colUse"].Value = m_CalVP[r].IsUsed;
            }
            dgvStations.RefreshEdit();
        }

        /// <summary>
        /// On a right-click, opens the parameter dialog for the clicked station. The station is
        /// synced from the grid first, and its row is refreshed when the dialog returns OK.
        /// </summary>
        private void dgvStations_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // Committing the edit first puts a value the user is still typing into the cell, so
            // CheckStation reads the current Use check.
            dgvStations.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
            CheckStation(ref m_CalVP);
            // Header clicks (row -1) and rows without a station do nothing.
            if (e.RowIndex < 0 || e.RowIndex >= m_CalVP.Count)
            {
                return;
            }
            Station station = m_CalVP[e.RowIndex];
            // An empty slot gets a throwaway VP station so the dialog still has something to edit.
            if (station == null)
            {
                station = new Station(0);
                station.Type = ComparisonType.VP;
            }
            frmCalibParams frm = new frmCalibParams(m_model, station, ComparisonType.VP);
            Utilities.SetControlCenter(m_parent, frm);
            if (frm.ShowDialog(m_parent) == DialogResult.OK)
            {
                // After the dialog, the station's view-parameter code is rebuilt from the model so
                // the Parameter column shows the new selection; the row, bound to the station the
                // dialog edited, is read again.
                station.GetViewParametersCode(m_model);
                m_CalVP.ResetItem(e.RowIndex);
                dgvStations.Refresh();
            }
        }

        /// <summary>
        /// Draws the row number in the row header.
        /// </summary>
        private void dgvStations_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            CustomDraw.DataGridViewRowID((DataGridView) sender, e);
        }

        private void tsbCopy_Click(object sender, EventArgs e)
        {
            DataGrid.CopyToClipboard(dgvStations);
        }

        private void tsbPaste_Click(object sender, EventArgs e)
        {
            // The paste routine receives a new List built from m_CalVP, not the binding list
            // itself.
            EE_Calibration.PasteFromClipboard(dgvStations, ComparisonType.VP, m_CalVP.ToList());
        }

        /// <summary>
        /// Does nothing without a selection. Otherwise it finds the lowest row index among the
        /// selected cells.
        /// </summary>
        private void tsbInsert_Click(object sender, EventArgs e)
        {
            if (dgvStations.SelectedCells.Count == 0)
            {
                return;
            }
            List<int> rows = new List<int>();
            int firstRow = -1;
            foreach (DataGridViewCell cell in dgvStations.SelectedCells)
            {
                if (!rows.Contains(cell.RowIndex))
                {
                    rows.Add(cell.RowIndex);
                }
                if (firstRow < 0)
                {
                    firstRow = cell.RowIndex;
                    continue;
                }
                firstRow = firstRow > cell.RowIndex ? cell.RowIndex : firstRow;
            }
            Station station = new Station(0);
            station.Type = ComparisonType.VP;
            station = m_CalVP[firstRow];
            // The station at the lowest selected row is inserted again at that position, so every
            // later row moves down by one. The grid is then rebound and the count box updated.
            m_CalVP.Insert(firstRow++, station);
            UpdateGridViewData(m_CalVP);
            txtNumStations.Text = dgvStations.RowCount.ToString();
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            // Deletes every row that has a selected cell.
            DataGrid.DeleteEntireRows(dgvStations);
        }

        private void tsbOpen_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "Open Calib VP File";
                dlg.Filter = "Ini Files (*.ini)|*.ini|All Files (*.*)|*.*";
                // Index 2 makes "All Files" the default filter.
                dlg.FilterIndex = 2;
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder(m_model.AnalysisPath);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    using (IniFile ini = new IniFile(dlg.FileName))
                    {
                        // The stations are read from the chosen ini file's VP sections and replace
                        // m_CalVP. The model's CalVP changes only when OK or Plot_Update assigns
                        // it back.
                        m_CalVP = new BindingList<Station>(EE_Calibration.Read_EE_Calib(m_model, ini, 
                            "VPROF_Constituent", "VPROF_Station", ComparisonType.VP));
                    }
                    // The next open or save dialog starts in the folder of the file just read.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    UpdateGridViewData(m_CalVP);
                    txtNumStations.Text = dgvStations.RowCount.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = "Save Calib VP File";
                dlg.Filter = "Ini Files (*.ini)|*.ini|All Files (*.*)|*.*";
                dlg.FilterIndex = 2;
                dlg.FileName = "EFDC.ini";
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder(m_model.AnalysisPath);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    using (StreamWriter writer = new StreamWriter(dlg.FileName))
                    {
                        writer.WriteLine("#EE_CALIB_VERSION", "VPROF$7.1");
                        // The station count is written as a header line, then each station in VP
                        // form together with the grid's layer count KC.
                        writer.WriteLine("{0} {1}", "#NUM_STATIONS", m_CalVP.Count);
                        EE_Calibration.Write_EE_File(writer, m_CalVP.ToList(), m_model.Grid.KC, "VPROF_STATION", ComparisonType.VP);
                    }
                }
                catch (Exception ex)
                {
                    // Write errors are reported with the file name, and the working folder still
                    // moves to the chosen folder. The outer catch covers failures of the dialog
                    // itself.
                    CommonLib.ShowReadWriteFileError(dlg.FileName, ex, true);
                }
                FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnStatistics_Click(object sender, EventArgs e)
        {
            // Clearing isCalViewMenu sends ReloadChecked down its path that uses every checked
            // station, whatever menu item last opened the view.
            m_model.isCalViewMenu = false;
            IODiagnostic diag = new IODiagnostic(statusStrip1, lblStatus, progressBar.ProgressBar, "");
            Cursor = Cursors.WaitCursor;
            Calibration calibration = new Calibration();
            diag.Text = "Creating calibration statistics...";
            // Stations are synced from the grid before the used set is built, so the statistics
            // reflect the current checks.
            CheckStation(ref m_CalVP);
            m_tsgroups = ReloadChecked(sender);
            // With no checked station there is nothing to compute, so the method returns before
            // the statistics and report steps.
            if (m_tsgroups == null || m_tsgroups.Count == 0)
            {
                return;
            }
            calibration.CalibrationStatistics_VP(m_model, diag, m_stations, ComparisonType.VP, false, 0);
            diag.Text = "";
            diag.Done();
            frmReportsOpts frm = new frmReportsOpts(m_model, m_stations, ComparisonType.VP, null);
            Cursor = Cursors.Default;
            Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);
            TrackLogs.InsertCode(115003, "");
        }

        /// <summary>
        /// Parses the begin and end boxes into TBegin and TEnd, replacing any value outside the
        /// model's run time. For example, with a run from 0 to 365, an end of 400 becomes 365. An
        /// unparseable box reads as 0, which becomes TBEGIN when TBEGIN is above 0.
        /// </summary>
        private bool UpdateDateString()
        {
            double.TryParse(txtBegin.Text, out TBegin);
            double.TryParse(txtEnd.Text, out TEnd);
            double TEND = m_model.Timing.TEND;
            if (TBegin < m_model.Timing.TBEGIN || TBegin > TEND)
            {
                TBegin = m_model.Timing.TBEGIN;
            }
            if (TEnd < m_model.Timing.TBEGIN || TEnd > TEND)
            {
                TEnd = m_model.Timing.TEND;
            }
            return true;
        }

        /// <summary>
        /// Copies the form's timing and reload options into the model's Calibration settings and
        /// syncs the stations from the grid.
        /// </summary>
        private void ApplySettings()
        {
            float TimeOffset = 0f;
            float.TryParse(txtTimeOffset.Text, out TimeOffset);
            m_model.Calibration.TimeOffset = TimeOffset;
            float.TryParse(txtTimeTol.Text, out TimeOffset);
            // Tolerance typed in minutes is stored in days. For example, 30 becomes 30 / 1440,
            // about 0.0208 days.
            m_model.Calibration.TimeTol = TimeOffset / 1440f;
            UpdateDateString();
            m_model.Calibration.TBegin = TBegin;
            m_model.Calibration.TEnd = TEnd;
            m_model.Calibration.ReloadResult = chkReloadResults.Checked;
            CheckStation(ref m_CalVP);
            TrackLogs.InsertCode(115001, "");
        }

        private void btnPlot_Click(object sender, EventArgs e)
        {
            // Settings are applied first so the plot uses the window and offset now on screen.
            ApplySettings();
            m_model.isCalViewMenu = false;
            // A non-null e makes the new plot window owned by this form, not by m_parent.
            Plots_Click(sender, e, m_diag);
        }

        /// <summary>
        /// Copies the current plot's row and column grid to every chart after a yes answer, then
        /// saves those layouts through Plot_Close.
        /// </summary>
        private void Plot_Layout(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibVP))
            {
                return;
            }
            frmPlotCalibVP plot = sender as frmPlotCalibVP;
            // The question is only asked when there is at least one plot page.
            if (m_tsgroups.Count <= 0 || MessageBox.Show("Do you want to update the plot layout for all plots?", "EFDC_Explorer",
                    MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            foreach (MultiChart chart in TS_General.CalVP)
            {
                chart.nRows = plot.MTChart.nRows;
                chart.nCols = plot.MTChart.nCols;
            }
            Plot_Close(sender, e);
        }

        /// <summary>
        /// display graph that show calibration ob./inp.
        /// </summary>
        /// <param name="sender">parent control</param>
        /// <param name="e">nun-information</param>
        /// <param name="diag">IO Diagnostic display on status bar</param>
        public void Plots_Click(object sender, EventArgs e, IODiagnostic diag)
        {
            // A null e means the call did not come from this form's button, so the plot is owned
            // by m_parent. Otherwise this form owns it.
            frmPlotCalibVP plot = e == null ? new frmPlotCalibVP(m_parent, m_model) : new frmPlotCalibVP(this, m_model);
            // ReloadChecked fills m_tsgroups and returns that same list, so plot.Groups and
            // m_tsgroups are one object.
            plot.Groups = ReloadChecked(sender);
            if (plot.Groups == null || plot.Groups.Count == 0)
            {
                return;
            }
            plot.ShowPage = true;
            plot.ShowSeries = true;
            m_diag = diag;
            plot.OnPlotNextPage += Plot_Update;
            plot.OnPlotPrevPage += Plot_Update;
            plot.OncurPage += Plot_Update;
            plot.OnshowcurPage += Plot_ShowCurPage;
            plot.OncurStation += Plot_Update;
            plot.OnLayout += Plot_Layout;
            plot.OnSize += Plot_Size;
            plot.OnClose += Plot_Close;
            plot.OnReset += Plot_Reset;
            plot.OnApply += Plot_Apply;
            plot.OnPlotSave += Plot_Save;
            plot.OnPlotLoad += Plot_Load;
            // Each call starts a new chart list with one chart per plot page. IsInit false tells
            // Plot_Apply that the chart still needs series copied in.
            TS_General.CalVP = new List<MultiChart>();
            for (int i = 0; i < m_tsgroups.Count; i++)
            {
                MultiChart chart = new MultiChart();
                chart.UpdateSize = false;
                if (m_parent is frmMain)
                {
                    chart.PrePaint += (m_parent as frmMain).DrawWaterMark;
                }
                chart.BottomAxis.AutoScale = false;
                chart.LeftAxis.AutoScale = false;
                chart.IsInit = false;
                TS_General.CalVP.Add(chart);
            }
            if (m_model.Calibration.isUseLayout)
            {
                // The layout file chosen with the button is used when it exists. Otherwise
                // VPROF.NLO in the work folder's LAYOUT folder is used.
                string layoutFolder = FolderEE.CheckFolder(m_model.WorkPath, "LAYOUT");
                string layoutFile = Path.Combine(layoutFolder, "VPROF.NLO");
                string customLayout = m_model.Calibration.LayoutFile[2];
                layoutFile = File.Exists(customLayout) ? customLayout : layoutFile;
                EE_Calibration.UpdateLayoutVPfromfile(sender, m_model, m_tsgroups, TS_General.CalVP, layoutFile, m_diag);
            }
            // The first page is drawn before the window is shown.
            Plot_Update(plot, e);
            // A plot with no parent control opens centred as a modal dialog. One placed inside
            // another control is just shown.
            if (plot.Parent == null)
            {
                Utilities.SetControlCenter(this, plot);
                plot.ShowDialog(this);
            }
            else
            {
                plot.Show();
            }
        }

        private void Plot_Save(object sender, EventArgs e)
        {
            // The settings dialog is opened with this key for VP plots. Its last argument selects
            // load (true) or save (false).
            string key = "PLOTCALIBVP";
            if (!(sender is frmPlotCalibVP))
            {
                return;
            }
            frmSaveLoadSettings frm = new frmSaveLoadSettings(sender as frmPlotCalibVP, m_model, key, false);
            Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);
        }

        private void Plot_Load(object sender, EventArgs e)
        {
            string key = "PLOTCALIBVP";
            if (!(sender is frmPlotCalibVP))
            {
                return;
            }
            frmSaveLoadSettings frm = new frmSaveLoadSettings(sender as frmPlotCalibVP, m_model, key, true);
            Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Builds m_tsgroups and m_stations for plotting and returns m_tsgroups. The choice depends
        /// on whether the view was opened from a menu and on which station that menu item names.
        /// </summary>
        private List<int> ReloadChecked(object sender)
        {
            m_tsgroups = new List<int>();
            m_stations = new List<Station>();
            m_model.Calibration.isUseLayout = chkUseLayout.Checked;
            foreach (Station station in m_CalVP)
            {
                // With Reload checked, both loaded flags are cleared so the stations count as not
                // loaded. Otherwise the model flag keeps its value and the data flag takes the
                // model flag's value.
                station.IsModelLoaded = !chkReloadResults.Checked && station.IsModelLoaded;
                station.IsDataLoaded = !chkReloadResults.Checked && station.IsModelLoaded;
            }
            // Outside the menu view, every checked station is plotted in grid order.
            if (!m_model.isCalViewMenu)
            {
                m_tsgroups = m_CalVP.Where((s) => s.IsUsed).Select(s => s.ID).ToList();
                m_stations = m_CalVP.Where((s) => s.IsUsed).ToList();
                return m_tsgroups;
            }
            m_tsgroups = new List<int>();
            if (sender is MenuItem)
            {
                // The menu item's Tag modulo 10000 gives the station number. For example, a Tag of
                // 10003 gives station 3.
                idx = (int) (MainMenuItems) (sender as MenuItem).Tag % 10000;
            }
            // Station 0 means all checked stations, with duplicate IDs dropped. idx then becomes 1
            // for later calls.
            if (idx == 0)
            {
                m_tsgroups = m_CalVP.Where((s) => s.IsUsed).Select(s => s.ID).Distinct()
                    .ToList();
                idx = 1;
                m_stations = m_CalVP.Where((s) => s.IsUsed).ToList();
                return m_tsgroups;
            }
            // A station number from 1 to the count plots just that station, converted to a 0-based
            // index, and marks it used.
            if (idx > 0 && idx <= m_CalVP.Count)
            {
                m_tsgroups.Add(idx);
                m_CalVP[idx - 1].IsUsed = true;
                m_stations.Add(m_CalVP[idx - 1]);
                return m_tsgroups;
            }
            if (idx >= 0 && idx <= m_CalVP.Count)
            {
                return m_tsgroups;
            }
            // A number below 0 or above the station count falls back to the first station.
            idx = 1;
            m_tsgroups.Add(idx);
            m_CalVP[idx - 1].IsUsed = true;
            m_stations.Add(m_CalVP[idx - 1]);
            return m_tsgroups;
        }

        /// <summary>
        /// Shows a wait cursor and, when the owner is the main window, points it at the plot's
        /// current page and station.
        /// </summary>
        private void Plot_ShowCurPage(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibVP))
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            frmPlotCalibVP plot = sender as frmPlotCalibVP;
            if (m_parent is frmMain)
            {
                (m_parent as frmMain).ShowCurStation(plot.curPage(), plot.GroupIdx);
            }
        }

        /// <summary>
        /// Draws the plot page selected by the plot's GroupIdx. It loads model and data for all
        /// used stations, applies styles and layout, exports the image and writes the station list
        /// back to the model.
        /// </summary>
        private void Plot_Update(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibVP))
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            frmPlotCalibVP plot = sender as frmPlotCalibVP;
            int groupIdx = plot.GroupIdx;
            string fileName = "";
            // An index outside the plot pages falls back to the first page.
            if (groupIdx < 0 || groupIdx >= m_tsgroups.Count)
            {
                groupIdx = 0;
            }
            // The page number is the station ID minus one, floored at 0. For example, with
            // m_tsgroups [4, 7] and GroupIdx 1, pageIdx is 6 and the title reads "Plot
            // VPROF_Constituent-7".
            int pageIdx = m_tsgroups[groupIdx] > 0 ? m_tsgroups[groupIdx] - 1 : 0;
            MultiChart chart = plot.MTChart;
            chart.UpdateSize = false;
            EFDCSeries obsSeries = new EFDCSeries();
            EFDCSeries inpSeries = new EFDCSeries();
            EFDCSeries avgSeries = new EFDCSeries();

            this.Cursor = Cursors.WaitCursor;
            m_diag.Text = "Loading model and data for selected calibration stations";
            // A single station that lies outside the model grid ends the update before anything is
            // drawn.
            if (m_stations.Count == 1)
            {
                if (!m_model.Grid.isInside(m_stations[0].X, m_stations[0].Y))
                {
                    return;
                }
            }

            avgSeries.LineStyle = new Pen(System.Drawing.Color.Black, 1f);
            avgSeries.ShowSymbol = false;
            avgSeries.Title = "Depth-Average";
            inpSeries.LineStyle = new Pen(System.Drawing.Color.Red, 2f);
            inpSeries.ShowSymbol = true;
            inpSeries.Symbol.Style = SymbolStyle.Circle;
            inpSeries.Symbol.FillColor = System.Drawing.Color.Yellow;
            inpSeries.Symbol.Outline.Color = System.Drawing.Color.Black;
            inpSeries.Symbol.Size = 5f;
            inpSeries.Title = "Inp.";
            obsSeries.LineStyle = new Pen(System.Drawing.Color.Blue, 1f);
            obsSeries.Symbol.Style = SymbolStyle.Circle;
            obsSeries.ShowSymbol = false;
            obsSeries.Symbol.FillColor = System.Drawing.Color.Yellow;
            obsSeries.Symbol.Outline.Color = System.Drawing.Color.Black;
            obsSeries.Symbol.Size = 5f;
            obsSeries.Title = "Obs.";

            if (chart == null)
            {
                return;
            }
            chart.nMajorTick = 8;
            if (obsSeries.Title == null || obsSeries.Title == "")
            {
                obsSeries.Title = "Observed";
            }
            if (inpSeries.Title == null || inpSeries.Title == "")
            {
                inpSeries.Title = "Model";
            }
            // Model results and observed data are loaded for every used station within TBegin to
            // TEnd, not only for the page being drawn.
            m_model.Calibration.CalibrationLoadModel(m_model, m_stations, m_diag, ComparisonType.VP, TBegin, TEnd, false);
            // m_stations and m_tsgroups share positions, so GroupIdx picks the station for this
            // page.
            Station station = m_stations[groupIdx];
            chart.FileName = station.FileExport;
            EE_Calibration.PlottingStationVP(m_model, station, chart, plot, groupIdx, ref fileName, m_diag);
            string plotTitle = string.Format("Plot {0}-{1}", "VPROF_Constituent", pageIdx + 1);
            string folder;
            // An empty layout file name is passed when layouts are off.
            string layoutFile = "";
            if (m_model.Calibration.isUseLayout)
            {
                folder = FolderEE.CheckFolder(m_model.WorkPath, "LAYOUT");
                layoutFile = Path.Combine(folder, "VPROF.NLO");
                string customLayout = m_model.Calibration.LayoutFile[2];
                layoutFile = File.Exists(customLayout) ? customLayout : layoutFile;
            }
            EE_Calibration.UpdateLayout(m_model, chart, TS_General.CalVP, layoutFile, plotTitle, groupIdx, plot, m_parent, m_diag);
            plot.FileName = fileName;
            folder = FolderEE.CheckFolder(m_model.WorkPath, "GRAPHICS");
            // Each drawn page is also saved as an image, under the station's image file name, in
            // the work folder's GRAPHICS folder.
            plot.ExportGraphic(Path.Combine(folder, station.FileImage), false, false);
            this.Cursor = Cursors.Default;
            m_diag.Text = "";
            m_diag.Done();
            // The model's station list is replaced with the form's current stations.
            m_model.CalVP = m_CalVP.ToList();
            if (m_parent is frmMain)
            {
                (m_parent as frmMain).ShowCurStation(plot.curPage(), plot.GroupIdx);
            }
        }

        /// <summary>
        /// Gives every chart the width and height of the plot's current chart.
        /// </summary>
        private void Plot_Size(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibVP))
            {
                return;
            }
            frmPlotCalibVP plot = sender as frmPlotCalibVP;
            EE_Calibration.ApplySizeMT(plot.MTChart.cWidth, plot.MTChart.cHeight, TS_General.CalVP);
        }

        /// <summary>
        /// Saves the layouts of all charts to VPROF.NLO in the LAYOUT folder.
        /// </summary>
        private void Plot_Close(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibVP))
            {
                return;
            }
            EE_Calibration.SaveLayoutToFile(sender, m_model, TS_General.CalVP, "LAYOUT", "VPROF.NLO", m_diag, true);
        }

        /// <summary>
        /// Copies the current page's chart settings to other pages. A SettingOpt above 0 limits the
        /// copy to stations with the same parameter, and a SettingOpt of 2 also requires the same
        /// ClsID. Otherwise every other page is changed.
        /// </summary>
        private void Plot_Apply(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibVP))
            {
                return;
            }
            frmPlotCalibVP plot = sender as frmPlotCalibVP;
            int groupIdx = plot.GroupIdx;
            if (groupIdx < 0 || groupIdx >= m_tsgroups.Count)
            {
                groupIdx = 0;
            }
            bool isMatch = false;
            int settingOpt = plot.SettingOpt;
            if (settingOpt > 0)
            {
                for (int i = 0; i < m_stations.Count; i++)
                {
                    MultiChart target = TS_General.CalVP[i];
                    MultiChart source = TS_General.CalVP[groupIdx];
                    // A chart not yet drawn gets a new chart holding copies of the source's
                    // first-chart series, so it has series for SetSetting to fill.
                    if (!target.IsInit)
                    {
                        if (target.ListCharts == null || target.ListCharts[0].Series.Count < 1)
                        {
                            target.ListCharts = new List<EFDCChart>();
                            EFDCChart newChart = new EFDCChart();
                            newChart.Series.Clear();
                            if (source.ListCharts != null && source.ListCharts.Count > 0)
                            {
                                foreach (EFDCSeries series in source.ListCharts[0].Series)
                                {
                                    EFDCSeries copy = new EFDCSeries();
                                    copy.Set_Properties(series, true, false);
                                    newChart.Series.Add(copy);
                                }
                            }
                            target.ListCharts.Add(newChart);
                        }
                        target.IsInit = true;
                    }
                    // A page matches when it is not the source page, both indices are within the
                    // stations and charts, and both stations have the same parameter ID.
                    isMatch = i != groupIdx && groupIdx < m_stations.Count && i < TS_General.CalVP.Count &&
                                        groupIdx < TS_General.CalVP.Count &&
                                        m_stations[i].Parameter.ID == m_stations[groupIdx].Parameter.ID;
                    if (settingOpt == 2)
                    {
                        isMatch = isMatch && m_stations[i].ClsID == m_stations[groupIdx].ClsID;
                    }
                    if (isMatch)
                    {
                        // A target with fewer series is padded with empty ones first. For example,
                        // a source with 3 series and a target with 1 gets 2 new series.
                        if (TS_General.CalVP[i].ListCharts.Count > 0 &&
                            TS_General.CalVP[groupIdx].ListCharts.Count > 0 &&
                            TS_General.CalVP[i].ListCharts[0].Series.Count <
                            TS_General.CalVP[groupIdx].ListCharts[0].Series.Count)
                        {
                            int missing = TS_General.CalVP[groupIdx].ListCharts[0].Series.Count -
                                            TS_General.CalVP[i].ListCharts[0].Series.Count;
                            for (int k = 0; k < missing; k++)
                            {
                                TS_General.CalVP[i].ListCharts[0].Series.Add(new EFDCSeries());
                            }
                        }
                        // The loaded flag marks the page's settings as set.
                        TS_General.CalVP[i].SetSetting(TS_General.CalVP[groupIdx], TS_General.CalVP[groupIdx].ListCharts.Count, true);
                        TS_General.CalVP[i].IsSettingLoaded = true;
                    }
                }
            }
            else
            {
                // Without a matching option, every page other than the source is updated.
                for (int i = 0; i < m_stations.Count; i++)
                {
                    if (i == groupIdx)
                    {
                        continue;
                    }
                    if (i >= TS_General.CalVP.Count)
                    {
                        continue;
                    }
                    MultiChart target = TS_General.CalVP[i];
                    MultiChart source = TS_General.CalVP[groupIdx];
                    if (!target.IsInit)
                    {
                        if (target.ListCharts == null || target.ListCharts[0].Series.Count < 1)
                        {
                            target.ListCharts = new List<EFDCChart>();
                            EFDCChart newChart = new EFDCChart();
                            newChart.Series.Clear();
                            if (source.ListCharts != null && source.ListCharts.Count > 0)
                            {
                                foreach (EFDCSeries series in source.ListCharts[0].Series)
                                {
                                    EFDCSeries copy = new EFDCSeries();
                                    copy.Set_Properties(series, true, false);
                                    newChart.Series.Add(copy);
                                }
                            }
                            target.ListCharts.Add(newChart);
                        }
                        target.IsInit = true;
                    }
                    if (target.ListCharts.Count > 0 && source.ListCharts.Count > 0 &&
                        target.ListCharts[0].Series.Count < source.ListCharts[0].Series.Count)
                    {
                        int missing = source.ListCharts[0].Series.Count -
                                        target.ListCharts[0].Series.Count;
                        for (int k = 0; k < missing; k++)
                        {
                            target.ListCharts[0].Series.Add(new EFDCSeries());
                        }
                    }
                    target.SetSetting(source, source.ListCharts.Count, true);
                    TS_General.CalVP[i].IsSettingLoaded = true;
                }
            }
            // The source page is marked loaded as well.
            TS_General.CalVP[groupIdx].IsSettingLoaded = true;
        }

        /// <summary>
        /// Turns off layout files for the model, so later plots skip the layout file.
        /// </summary>
        private void Plot_Reset(object sender, EventArgs e)
        {
            m_model.Calibration.isUseLayout = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Settings are applied and the stations synced before the list is stored in the model
            // and the form closes.
            ApplySettings();
            m_model.CalVP = m_CalVP.ToList();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Recolours the edited row. The file cell turns pink for a missing path, X and Y turn pink
        /// for a point outside the grid, and the Use cell turns pink for a parameter code that is
        /// not found. The last two also clear Use.
        /// </summary>
        private void dgvStations_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewRow row = dgvStations.Rows[e.RowIndex];
            DataGridViewCell fileCell = row.Cells["colFile"];
            if (fileCell.Value != null)
            {
                string file = fileCell.Value.ToString();
                if (!string.IsNullOrEmpty(file) && file.ToUpper() != "CELL_ID" && !File.Exists(file))
                {
                    fileCell.Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                }
                else
                {
                    fileCell.Style.BackColor = System.Drawing.Color.White;
                }
            }
            // The columns are Name, X, Y, Parameter, File and Use in that order, so index 1 is X,
            // index 2 is Y and index 5 is Use.
            DataGridViewCell xCell = row.Cells[1];
            DataGridViewCell yCell = row.Cells[2];
            // An unparseable coordinate reads as 0.
            double x = Utilities.ParseDbl(xCell.Value.ToString(), 0d, "");
            double y = Utilities.ParseDbl(yCell.Value.ToString(), 0d, "");
            if (!m_model.Grid.isInside(x, y))
            {
                xCell.Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                yCell.Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                // A station outside the grid, or one with an unknown parameter (-999 from
                // GetParams), has its Use box cleared, once: Mono raises CellValueChanged (this
                // handler) on every write, even of the same value.
                if (!false.Equals(row.Cells["colUse"].Value))
                    row.Cells["colUse"].Value = false;
            }
            else
            {
                xCell.Style.BackColor = System.Drawing.Color.White;
                yCell.Style.BackColor = System.Drawing.Color.White;
            }
            int paramId = 0;
            int clsId = 0;
            int layer = 0;
            string code = row.Cells["colParam"].Value != null ? row.Cells["colParam"].Value.ToString() : "";
            // GetParams decodes the parameter code into its parameter, class and layer values, and
            // reports -999 for the parameter when the code is not known.
            EE_Calibration.GetParams(m_model, code, ref paramId, ref clsId, ref layer);
            if (paramId == -999)
            {
                row.Cells[5].Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                if (!false.Equals(row.Cells["colUse"].Value))
                    row.Cells["colUse"].Value = false;
            }
            else
            {
                row.Cells[5].Style.BackColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Pressing Enter applies the typed station count at once instead of waiting for the box to
        /// lose focus.
        /// </summary>
        private void txtNumStations_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }
            txtNumStations_Leave(sender, e);
        }

        /// <summary>
        /// Shows the current cell's text in the status bar and handles the Ctrl+U, Ctrl+F and
        /// Ctrl+H shortcuts.
        /// </summary>
        private void dgvStations_KeyUp(object sender, KeyEventArgs e)
        {
            int column = dgvStations.CurrentCell.ColumnIndex;
            _ = dgvStations.CurrentCell.RowIndex;
            string cellText = "";
            if (column > 0 && column > 0 && dgvStations.CurrentCell.Value != null)
            {
                cellText = dgvStations.CurrentCell.Value.ToString();
                m_diag.Text = cellText;
            }
            // Ctrl+U, after confirmation, rewrites each row's cells from its station. Only cells
            // that already hold a value are written, and Use is written as the text "True" or
            // "False".
            if (e.Control && e.KeyCode == Keys.U)
            {
                if (MessageBox.Show("This change will overwrite all displayed data.  Continue?", EE_Config.ApplicationName(),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
                {
                    for (int i = 0; i < dgvStations.Rows.Count; i++)
                    {
                        if (dgvStations.Rows[i].Cells["colName"].Value != null)
                        {
                            dgvStations.Rows[i].Cells["colName"].Value = m_CalVP[i].Name.ToString();
                        }
                        if (dgvStations.Rows[i].Cells["colX"].Value != null)
                        {
                            dgvStations.Rows[i].Cells["colX"].Value = m_CalVP[i].X.ToString();
                        }
                        if (dgvStations.Rows[i].Cells["colY"].Value != null)
                        {
                            dgvStations.Rows[i].Cells["colY"].Value = m_CalVP[i].Y.ToString();
                        }
                        if (dgvStations.Rows[i].Cells["colFile"].Value != null)
                        {
                            dgvStations.Rows[i].Cells["colFile"].Value = m_CalVP[i].FileData.ToString();
                        }
                        if (dgvStations.Rows[i].Cells["colFile"].Value != null)
                        {
                            dgvStations.Rows[i].Cells["colFile"].Value = m_CalVP[i].FileData.ToString();
                        }
                        if (dgvStations.Rows[i].Cells["colUse"].Value != null)
                        {
                            dgvStations.Rows[i].Cells["colUse"].Value = m_CalVP[i].IsUsed.ToString();
                        }
                    }
                }
            }
            // Ctrl+F marks the first cell in each row that contains the search text in white on
            // black, and reports when no row matches.
            if (e.Control && e.KeyCode == Keys.F)
            {
                frmDataSearch search = new frmDataSearch();
                bool found = false;
                search.strFind = cellText;
                Utilities.SetControlCenter(m_parent, search);
                if (search.ShowDialog(m_parent) == DialogResult.OK)
                {
                    for (int i = 0; i < dgvStations.Rows.Count; i++)
                    {
                        for (int j = 0; j < dgvStations.ColumnCount; j++)
                        {
                            if (dgvStations.Rows[i].Cells[j].Value != null &&
                                dgvStations.Rows[i].Cells[j].Value.ToString().IndexOf(search.strFind) >= 0)
                            {
                                found = true;
                                dgvStations.Rows[i].Cells[j].Style.BackColor = System.Drawing.Color.Black;
                                dgvStations.Rows[i].Cells[j].Style.ForeColor = System.Drawing.Color.White;
                                break;
                            }
                        }
                    }
                    if (!found)
                    {
                        MessageBox.Show("Not match found.", EE_Config.ApplicationName());
                    }
                }
            }
            // Ctrl+H replaces the search text in every matching cell only when replace-all is
            // chosen.
            if (e.Control && e.KeyCode == Keys.H)
            {
                frmDataSearch search = new frmDataSearch();
                search.strFind = cellText;
                Utilities.SetControlCenter(m_parent, search);
                if (search.ShowDialog(m_parent) == DialogResult.OK)
                {
                    for (int i = 0; i < dgvStations.Rows.Count; i++)
                    {
                        for (int j = 0; j < dgvStations.ColumnCount; j++)
                        {
                            if (dgvStations.Rows[i].Cells[j].Value == null || dgvStations.Rows[i].Cells[j].Value.ToString().IndexOf(search.strFind) < 0)
                            {
                                continue;
                            }
                            string value = dgvStations.Rows[i].Cells[j].Value.ToString();
                            // Without replace-all, the row is left at its first match unchanged.
                            if (!search.replaceAll)
                            {
                                break;
                            }
                            dgvStations.Rows[i].Cells[j].Value = value.Replace(search.strFind, search.strReplace);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After every rebind, tints missing data files and sets each row's Use check. A row whose
        /// file is missing shows unchecked even when its station is marked used.
        /// </summary>
        private void dgvStations_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < dgvStations.Rows.Count; i++)
            {
                if (i >= m_CalVP.Count)
                {
                    continue;
                }
                DataGridViewRow row = dgvStations.Rows[i];
                DataGridViewCell fileCell = row.Cells["colFile"];
                bool isMissing = false;
                if (fileCell.Value != null)
                {
                    string file = fileCell.Value.ToString();
                    if (!string.IsNullOrEmpty(file) && file.ToUpper() != "CELL_ID" && !File.Exists(file))
                    {
                        fileCell.Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                        isMissing = true;
                    }
                    else
                    {
                        fileCell.Style.BackColor = System.Drawing.Color.White;
                    }
                }
                row.Cells["colUse"].Value = !isMissing && m_CalVP[i].IsUsed;
            }
            dgvStations.RefreshEdit();
        }

        /// <summary>
        /// Copies each row's Use check into its station, first unchecking stations outside the
        /// model grid, and refreshes each station's parameter values. It also stores the layout
        /// option in the model.
        /// </summary>
        private void CheckStation(ref BindingList<Station> s)
        {
            for (int i = 0; i < dgvStations.Rows.Count; i++)
            {
                if (i >= s.Count)
                {
                    continue;
                }
                DataGridViewRow row = dgvStations.Rows[i];
                if (!m_model.Grid.isInside(s[i].X, s[i].Y))
                {
                    row.Cells["colUse"].Value = false;
                }
                // A cell with no value counts as unchecked.
                s[i].IsUsed = row.Cells["colUse"].Value != null ? (bool)row.Cells["colUse"].Value : false;
                EE_Calibration.GetParams(m_model, s[i], ComparisonType.VP, s[i].ViewParID, false);
            }
            m_model.Calibration.isUseLayout = chkUseLayout.Checked;
        }

        private void txtNumStations_TextChanged(object sender, EventArgs e)
        {
        }

        private void dgvStations_KeyDown(object sender, KeyEventArgs e)
        {
            // Other grid keys are handled by the shared calibration-grid key routine.
            DataGrid.dgvDataCalibration_KeyDown(sender, e, dgvStations, null);
        }

        private void dgvStations_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Columns 1 to 3 (X, Y and Parameter) are checked as numbers. A value that fails the
            // check is refused and the cell stays in edit.
            int[] numericColumns = new int[]
            {
                1, 2, 3
            };
            if (DataGrid.ValidateNumericDataGridView<float>(dgvStations, e.RowIndex, e.ColumnIndex, numericColumns, false))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Loads one chart's settings from the first ini section that has entries, in this order:
        /// the given section, then "#PLOTCALIBVP", then either that section with ".1" added (for
        /// "[PLOTCALIBVP]") or "[PLOTS]".
        /// </summary>
        private void ReadChartSettings(IniFile fi, EFDCChart pplot, string Section, bool isLoadData = false)
        {
            if (fi.ReadSection(Section).Count > 0)
            {
                pplot.ReadIniFile(fi, Section, isLoadData, false);
                return;
            }
            if (fi.ReadSection("#PLOTCALIBVP").Count > 0)
            {
                pplot.ReadIniFile(fi, "#PLOTCALIBVP", isLoadData, false);
                return;
            }
            string Section2;
            if (Section == "[PLOTCALIBVP]")
            {
                Section2 = string.Format(Section + ".{0}", 1);
            }
            else
            {
                Section2 = "[PLOTS]";
            }
            if (fi.ReadSection(Section2).Count > 0)
            {
                pplot.ReadIniFile(fi, Section2, isLoadData, false);
            }
        }

        /// <summary>
        /// Restores VP calibration plot pages from an ini section. It may switch model, rebuilds
        /// the page list, loads chart settings, binds and draws the data when LoadData is set, and
        /// sizes and places the plot window.
        /// </summary>
        public void ReadIniFile(IniFile fi, string Section, object sender, bool LoadData = false, bool isLocation = true, bool isShow = true, IODiagnostic diag = null)
        {
            string controller = "CONTROLLER";
            int intVal = 0;
            intVal = fi.ReadInteger(Section, "NUM_CHARTS", intVal);
            // NUM_CHARTS sets how many pages there are. For example, 3 gives m_tsgroups [0, 0, 0],
            // which is filled from PLOTIDX entries later.
            m_tsgroups = intVal >= 1 ? new List<int>(new int[intVal]) : new List<int>();
            // When UpdateModelPath reports a change, the title is refreshed and the calibration
            // window is reset from the possibly new model, with -1 again standing for the full
            // run.
            if (EE_Calibration.UpdateModelPath(fi, Section, isLocation, LoadData, ref m_manager, ref m_model))
            {
                Text = ToString();
                if (m_model.Calibration.TBegin == -1)
                {
                    m_model.Calibration.TBegin = m_model.Timing.TBEGIN;
                }
                if (m_model.Calibration.TEnd == -1)
                {
                    m_model.Calibration.TEnd = m_model.Timing.TEND;
                }
                TBegin = m_model.Calibration.TBegin;
                TEnd = m_model.Calibration.TEnd;
            }
            frmPlotCalibVP pplot;
            // A call that doesn't come from a plot window creates a new one under the main window.
            if (!(sender is frmPlotCalibVP) && m_parent is frmMain)
            {
                pplot = new frmPlotCalibVP(m_parent, m_model);
            }
            else
            {
                pplot = sender as frmPlotCalibVP;
            }
            pplot.Calitype = ComparisonType.VP;
            // The shared chart list is created only if it doesn't exist yet, so existing charts
            // are reused.
            List<MultiChart> list = TS_General.CalVP;
            if (list == null)
            {
                list = new List<MultiChart>();
                TS_General.CalVP = list;
            }
            MultiChart pChart = new MultiChart();
            if (LoadData)
            {
                if (intVal >= 1)
                {
                    for (int i = 1; i <= m_tsgroups.Count; i++)
                    {
                        if (list.Count < i)
                        {
                            pChart = new MultiChart();
                            list.Add(pChart);
                        }
                        if (m_parent is frmMain)
                        {
                            pChart.PrePaint += (m_parent as frmMain).DrawWaterMark;
                        }
                        // PLOTIDX.i gives the station ID for page i, defaulting to i. That page's
                        // chart settings are read from the section name with ".ID" added.
                        m_tsgroups[i - 1] = fi.ReadInteger(Section, string.Format("PLOTIDX.{0}", i), i);
                        list[i - 1].ReadIniFile(fi, string.Format(Section + ".{0}", m_tsgroups[i - 1]), LoadData, false);
                    }
                }
                else
                {
                    // A GroupIdx out of range becomes 1.
                    pplot.GroupIdx = ((pplot.GroupIdx >= 0 && pplot.GroupIdx < m_tsgroups.Count) ? pplot.GroupIdx : 1);
                    ReadChartSettings(fi, list[pplot.GroupIdx], Section, LoadData);
                }
                if (diag == null)
                {
                    // The caller's reporter is used when one is given, otherwise this form's.
                    BindCalibData(pplot, null, m_diag, isLocation);
                }
                else
                {
                    BindCalibData(pplot, null, diag, isLocation);
                }
            }
            else
            {
                // Without LoadData, only the current page's chart settings are read, and they are
                // copied into the plot's visible chart.
                if (intVal >= 1)
                {
                    ReadChartSettings(fi, list[pplot.GroupIdx], string.Format(Section + ".{0}", fi.ReadInteger(Section, string.Format("PLOTIDX.{0}", pplot.GroupIdx + 1), pplot.GroupIdx + 1)), LoadData);
                }
                else
                {
                    ReadChartSettings(fi, list[pplot.GroupIdx], Section, LoadData);
                }
                pplot.MTChart.SetSetting(TS_General.CalVP[pplot.GroupIdx], pplot.MTChart.ListCharts.Count, true);
            }
            if (pplot.Parent == null)
            {
                // A window with no parent control needs 120 pixels of height beyond the chart and
                // one inside a parent needs 69, with 16 extra pixels of width in both cases.
                pplot.Size = new System.Drawing.Size(pplot.MTChart.cWidth + 16, pplot.MTChart.cHeight + 120);
            }
            else
            {
                pplot.Size = new System.Drawing.Size(pplot.MTChart.cWidth + 16, pplot.MTChart.cHeight + 69);
            }
            // The plot window's position and state are read from the CONTROLLER.PLOTCALIBVP
            // entries.
            fi.ReadControl(pplot, Section, controller + ".PLOTCALIBVP", isLocation, isShow);
            pplot.MTChart.Invalidate();
            m_diag.Text = "";
            m_diag.Done();
        }

        /// <summary>
        /// Points the plot window at the checked stations and the current page list, then draws it.
        /// When isEvent is true, it also subscribes this form's handlers and shows the window.
        /// </summary>
        public void BindCalibData(object sender, EventArgs e, IODiagnostic diag, bool isEvent)
        {
            if (!(sender is frmPlotCalibVP))
            {
                return;
            }
            frmPlotCalibVP pplot = sender as frmPlotCalibVP;
            // m_stations is rebuilt from the Use checks, but m_tsgroups is kept as the caller left
            // it.
            m_stations = m_CalVP.Where(s => s.IsUsed).ToList();
            pplot.Groups = m_tsgroups;
            pplot.ShowPage = true;
            pplot.ShowSeries = true;
            m_diag = diag;
            if (isEvent)
            {
                pplot.OnPlotNextPage += Plot_Update;
                pplot.OnPlotPrevPage += Plot_Update;
                pplot.OncurPage += Plot_Update;
                pplot.OncurStation += Plot_Update;
                pplot.OnLayout += Plot_Layout;
                pplot.OnSize += Plot_Size;
                pplot.OnClose += Plot_Close;
                pplot.OnReset += Plot_Reset;
                pplot.OnApply += Plot_Apply;
                pplot.OnPlotSave += Plot_Save;
                pplot.OnPlotLoad += Plot_Load;
                pplot.OnshowcurPage += Plot_ShowCurPage;
            }
            Plot_Update(pplot, e);
            if (isEvent)
            {
                if (pplot.Parent == null)
                {
                    Utilities.SetControlCenter(this, pplot);
                    pplot.ShowDialog(this);
                }
                else
                {
                    pplot.Show();
                }
            }
        }

        /// <summary>
        /// Writes the VP plot state to an ini section: the run ID, the source folder, the window
        /// placement and the chart settings for one page or all pages.
        /// </summary>
        public void WriteIniFile(StreamWriter fo, string Section, Form parent, List<int> Pages, bool isAsk = false)
        {
            fo.WriteLine("{0}", Section);
            fo.WriteLine("RunID={0}", m_model.RunID);
            fo.WriteLine("OriginalFolder={0}", m_model.originalFolder);
            IniWriter.WriteControl(fo, "CONTROLLER", parent);
            int i = 0;
            List<MultiChart> items = TS_General.CalVP;
            int _idx = (parent as frmPlotCalibVP).GroupIdx;
            MultiChart pChart = (parent as frmPlotCalibVP).MTChart;
            // The plot's visible chart is copied into its slot first, so unsaved on-screen changes
            // are written.
            items[_idx].SetSetting(pChart, pChart.ListCharts.Count, true);
            // With more than one page, all pages are written when the user agrees, or always when
            // isAsk is false.
            if (Pages.Count > 1)
            {
                DialogResult dia = DialogResult.Yes;
                if (isAsk)
                {
                    dia = MessageBox.Show("Do you want to save all plot pages?", "EFDC_Explorer",
                        MessageBoxButtons.YesNo);
                }
                if (dia == DialogResult.Yes)
                {
                    fo.WriteLine("NUM_CHARTS={0}", Pages.Count);
                    fo.WriteLine("LOADALLPLOTS={0}", true);
                    // For example, pages [2, 5] give "PLOTIDX.1=2" and "PLOTIDX.2=5", and the
                    // charts go to the section with ".2" and with ".5" added.
                    for (i = 1; i <= Pages.Count; i++)
                    {
                        fo.WriteLine("PLOTIDX.{0}={1}", i, Pages[i - 1]);
                    }

                    i = 0;
                    foreach (MultiChart mChart in items)
                    {
                        mChart.WriteIniFile(fo, string.Format(Section + ".{0}", Pages[i++]), true);
                    }
                    return;
                }
                // Otherwise only the current chart is written, with its index clamped into the
                // chart list.
                if (_idx > items.Count - 1)
                {
                    _idx = items.Count - 1;
                }
                if (_idx < 0 && items.Count > 0)
                {
                    _idx = 0;
                }
                items[_idx].WriteIniFile(fo, Section, false);
                return;
            }
            // With one page or none, a chart is written only when exactly one chart exists.
            if (items.Count == 1)
            {
                items[0].WriteIniFile(fo, Section, false);
            }
        }

        private void frmCalibVP_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// Opens the VP calibration help page in a separate, non-modal window.
        /// </summary>
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            frmReport frmReport2 = new frmReport("VPReportHTML")
            {
                Size = new System.Drawing.Size(450, 700)
            };
            frmReport2.LoadFile(frmReport.DocPath("CalVPHelp.htm"));
            frmReport2.Show();
        }

        /// <summary>
        /// Resizes the station list to the number typed. New stations are empty VP stations, and
        /// removal drops stations from the end. Text that doesn't parse counts as 0, which removes
        /// every station.
        /// </summary>
        private void txtNumStations_Leave(object sender, EventArgs e)
        {
            int count = 0;
            int diff = 0;
            int.TryParse(txtNumStations.Text, out count);
            if (count == m_CalVP.Count)
            {
                return;
            }
            if (count > m_CalVP.Count)
            {
                diff = count - m_CalVP.Count;
                for (int i = 0; i < diff; i++)
                {
                    Station station = new Station(0);
                    station.Type = ComparisonType.VP;
                    m_CalVP.Add(station);
                }
            }
            else
            {
                // For example, with 5 stations and 3 typed, 2 stations are removed starting at
                // index 3, leaving the first three.
                diff = m_CalVP.Count - count >= m_CalVP.Count ? m_CalVP.Count : m_CalVP.Count - count;
                List<Station> stations = m_CalVP.ToList();
                stations.RemoveRange(count, diff);
                m_CalVP = new BindingList<Station>(stations);
            }
            UpdateGridViewData(m_CalVP);
        }

        private void chkUseLayout_CheckedChanged(object sender, EventArgs e)
        {
            // The layout file label and button are shown only while layouts are on.
            lblLayoutFile.Visible = chkUseLayout.Checked;
            btnLayoutFile.Visible = chkUseLayout.Checked;
        }

        /// <summary>
        /// Lets the user pick a layout file, starting from the chosen file when it exists,
        /// otherwise from the LAYOUT folder's VPROF.NLO.
        /// </summary>
        private void btnLayoutFile_Click(object sender, EventArgs e)
        {
            try
            {
                string layoutFolder =
                    FolderEE.CheckFolder(m_model.WorkPath, "LAYOUT");
                string layoutFile = Path.Combine(layoutFolder, "VPROF.NLO");
                string customLayout = m_model.Calibration.LayoutFile[2];
                layoutFile = File.Exists(customLayout)
                    ? customLayout
                    : layoutFile;
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.FileName = layoutFile;
                dlg.InitialDirectory = File.Exists(layoutFile)
                    ? Path.GetDirectoryName(layoutFile)
                    : layoutFolder;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // LayoutFile[2] is the slot that Plots_Click and Plot_Update read.
                    m_model.Calibration.LayoutFile[2] = dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void txtBegin_TextChanged(object sender, EventArgs e)
        {
            DateTime date;
            double d = 0;
            // The date preview follows the typed day value, and text that doesn't parse shows
            // DateBase itself.
            double.TryParse(txtBegin.Text, out d);
            date = m_model.Timing.DateBase;
            txtBeginDate.Text = date.AddDays(d).ToString(StringConstants.FormatDateTime);
        }

        private void txtEnd_TextChanged(object sender, EventArgs e)
        {
            DateTime date;
            double d = 0;
            double.TryParse(txtEnd.Text, out d);
            date = m_model.Timing.DateBase;
            txtEndDate.Text = date.AddDays(d).ToString(StringConstants.FormatDateTime);
        }

        private void frmCalibVP_HelpRequested(object sender, HelpEventArgs e)
        {
            _ = (Control) sender;
            CommonLib.ShowHelp(this);
            // Marking the event handled stops F1 help from going on to parent controls.
            e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form's controls. The grid's bound columns are colName, colX, colY, colParam,
        /// colFile and colUse, in the order the index-based handlers rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCalibVP));
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.gridViewCheckBoxColumn1 = new frmViewSeriesOptions.GridViewCheckBoxColumn();
            this.toolTip1 = new ToolTip(this.components);
            this.panelStatus = new Panel();
            this.statusStrip1 = new StatusStrip();
            this.lblStatusTitle = new ToolStripStatusLabel();
            this.lblStatus = new ToolStripStatusLabel();
            this.progressBar = new ToolStripProgressBar();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.panelTop = new Panel();
            this.grpOptions = new GroupBox();
            this.chkReloadResults = new CheckBox();
            this.chkUseLayout = new CheckBox();
            this.lblLayoutFile = new Label();
            this.btnLayoutFile = new Button();
            this.grpTiming = new GroupBox();
            this.chkOption1 = new CheckBox();
            this.chkOption2 = new CheckBox();
            this.txtBeginDate = new TextBox();
            this.lblEnd = new Label();
            this.lblBegin = new Label();
            this.txtEnd = new TextBox();
            this.txtBegin = new TextBox();
            this.lblTimeOffset = new Label();
            this.txtEndDate = new TextBox();
            this.txtTimeOffset = new TextBox();
            this.txtTimeTol = new TextBox();
            this.lblTimeTol = new Label();
            this.lblNumStations = new Label();
            this.txtNumStations = new TextBox();
            this.toolStrip1 = new ToolStrip();
            this.tsbCopy = new ToolStripButton();
            this.tsbPaste = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbInsert = new ToolStripButton();
            this.tsbDelete = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsbOpen = new ToolStripButton();
            this.tsbSave = new ToolStripButton();
            this.tsbHelp = new ToolStripButton();
            this.btnStatistics = new Button();
            this.btnPlot = new Button();
            this.panelGrid = new Panel();
            this.dgvStations = new DataGridView();
            this.colName = new DataGridViewTextBoxColumn();
            this.colX = new DataGridViewTextBoxColumn();
            this.colY = new DataGridViewTextBoxColumn();
            this.colParam = new DataGridViewTextBoxColumn();
            this.colFile = new DataGridViewTextBoxColumn();
            this.colUse = new frmViewSeriesOptions.GridViewCheckBoxColumn();
            this.panelStatus.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.grpTiming.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((ISupportInitialize)(this.dgvStations)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Name";
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn1.HeaderText = "Station Name";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 125;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "X";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "F2";
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn2.HeaderText = "X";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 70;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Y";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "F2";
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn3.HeaderText = "Y";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 70;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "ViewParID";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn4.HeaderText = "Param";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ToolTipText = "Right-click to select the parameter";
            this.dataGridViewTextBoxColumn4.Width = 40;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "FileData";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn5.HeaderText = "Data File";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 420;
            // 
            // gridViewCheckBoxColumn1
            // 
            this.gridViewCheckBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.gridViewCheckBoxColumn1.DataPropertyName = "IsUsed";
            this.gridViewCheckBoxColumn1.HeaderText = "";
            this.gridViewCheckBoxColumn1.MinimumWidth = 6;
            this.gridViewCheckBoxColumn1.Name = "gridViewCheckBoxColumn1";
            this.gridViewCheckBoxColumn1.Resizable = DataGridViewTriState.True;
            this.gridViewCheckBoxColumn1.ToolTipText = "Check to use this station";
            this.gridViewCheckBoxColumn1.Width = 50;
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.statusStrip1);
            this.panelStatus.Dock = DockStyle.Bottom;
            this.panelStatus.Location = new Point(2, 481);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new Size(992, 25);
            this.panelStatus.TabIndex = 62;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new Size(20, 20);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.lblStatusTitle,
            this.lblStatus,
            this.progressBar});
            this.statusStrip1.Location = new Point(0, 3);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(992, 22);
            this.statusStrip1.TabIndex = 58;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatusTitle
            // 
            this.lblStatusTitle.Name = "lblStatusTitle";
            this.lblStatusTitle.Size = new Size(42, 17);
            this.lblStatusTitle.Text = "Status:";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(10, 17);
            this.lblStatus.Text = " ";
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(180, 16);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(898, 75);
            this.btnCancel.Margin = new Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(898, 47);
            this.btnOK.Margin = new Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.grpOptions);
            this.panelTop.Controls.Add(this.btnCancel);
            this.panelTop.Controls.Add(this.btnOK);
            this.panelTop.Controls.Add(this.grpTiming);
            this.panelTop.Controls.Add(this.lblNumStations);
            this.panelTop.Controls.Add(this.txtNumStations);
            this.panelTop.Controls.Add(this.toolStrip1);
            this.panelTop.Controls.Add(this.btnStatistics);
            this.panelTop.Controls.Add(this.btnPlot);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(2, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Padding = new Padding(2);
            this.panelTop.Size = new Size(992, 161);
            this.panelTop.TabIndex = 63;
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.chkReloadResults);
            this.grpOptions.Controls.Add(this.chkUseLayout);
            this.grpOptions.Controls.Add(this.lblLayoutFile);
            this.grpOptions.Controls.Add(this.btnLayoutFile);
            this.grpOptions.Location = new Point(389, 3);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new Size(283, 125);
            this.grpOptions.TabIndex = 65;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // chkReloadResults
            // 
            this.chkReloadResults.AutoSize = true;
            this.chkReloadResults.Location = new Point(6, 19);
            this.chkReloadResults.Name = "chkReloadResults";
            this.chkReloadResults.Size = new Size(127, 17);
            this.chkReloadResults.TabIndex = 6;
            this.chkReloadResults.Text = "Reload Model Results";
            this.chkReloadResults.TextAlign = ContentAlignment.MiddleRight;
            this.chkReloadResults.UseVisualStyleBackColor = true;
            // 
            // chkUseLayout
            // 
            this.chkUseLayout.AutoSize = true;
            this.chkUseLayout.Location = new Point(6, 42);
            this.chkUseLayout.Name = "chkUseLayout";
            this.chkUseLayout.Size = new Size(160, 17);
            this.chkUseLayout.TabIndex = 55;
            this.chkUseLayout.Text = "Use Layout File for Plotting";
            this.chkUseLayout.UseVisualStyleBackColor = true;
            this.chkUseLayout.CheckedChanged += new EventHandler(this.chkUseLayout_CheckedChanged);
            // 
            // lblLayoutFile
            // 
            this.lblLayoutFile.Location = new Point(19, 64);
            this.lblLayoutFile.Name = "lblLayoutFile";
            this.lblLayoutFile.Size = new Size(105, 21);
            this.lblLayoutFile.TabIndex = 64;
            this.lblLayoutFile.Text = "Layout File:";
            this.lblLayoutFile.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnLayoutFile
            // 
            this.btnLayoutFile.Location = new Point(130, 65);
            this.btnLayoutFile.Name = "btnLayoutFile";
            this.btnLayoutFile.Size = new Size(25, 19);
            this.btnLayoutFile.TabIndex = 63;
            this.btnLayoutFile.Text = "...";
            this.toolTip1.SetToolTip(this.btnLayoutFile, "Select the layout file");
            this.btnLayoutFile.UseVisualStyleBackColor = true;
            this.btnLayoutFile.Click += new EventHandler(this.btnLayoutFile_Click);
            // 
            // grpTiming
            // 
            this.grpTiming.Controls.Add(this.chkOption1);
            this.grpTiming.Controls.Add(this.chkOption2);
            this.grpTiming.Controls.Add(this.txtBeginDate);
            this.grpTiming.Controls.Add(this.lblEnd);
            this.grpTiming.Controls.Add(this.lblBegin);
            this.grpTiming.Controls.Add(this.txtEnd);
            this.grpTiming.Controls.Add(this.txtBegin);
            this.grpTiming.Controls.Add(this.lblTimeOffset);
            this.grpTiming.Controls.Add(this.txtEndDate);
            this.grpTiming.Controls.Add(this.txtTimeOffset);
            this.grpTiming.Controls.Add(this.txtTimeTol);
            this.grpTiming.Controls.Add(this.lblTimeTol);
            this.grpTiming.Location = new Point(3, 3);
            this.grpTiming.Name = "grpTiming";
            this.grpTiming.Size = new Size(380, 127);
            this.grpTiming.TabIndex = 65;
            this.grpTiming.TabStop = false;
            this.grpTiming.Text = "Time Range";
            // 
            // chkOption1
            // 
            this.chkOption1.AutoSize = true;
            this.chkOption1.CheckAlign = ContentAlignment.MiddleRight;
            this.chkOption1.Location = new Point(290, 69);
            this.chkOption1.Name = "chkOption1";
            this.chkOption1.Size = new Size(85, 17);
            this.chkOption1.TabIndex = 17;
            this.chkOption1.Text = "Option 1";
            this.toolTip1.SetToolTip(this.chkOption1, "Option 1");
            this.chkOption1.UseVisualStyleBackColor = true;
            this.chkOption1.Visible = false;
            // 
            // chkOption2
            // 
            this.chkOption2.AutoSize = true;
            this.chkOption2.CheckAlign = ContentAlignment.MiddleRight;
            this.chkOption2.Location = new Point(264, 95);
            this.chkOption2.Name = "chkOption2";
            this.chkOption2.Size = new Size(111, 17);
            this.chkOption2.TabIndex = 16;
            this.chkOption2.Text = "Option 2";
            this.toolTip1.SetToolTip(this.chkOption2, "Option 2");
            this.chkOption2.UseVisualStyleBackColor = true;
            this.chkOption2.Visible = false;
            // 
            // txtBeginDate
            // 
            this.txtBeginDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtBeginDate.Location = new Point(230, 14);
            this.txtBeginDate.Name = "txtBeginDate";
            this.txtBeginDate.ReadOnly = true;
            this.txtBeginDate.Size = new Size(145, 20);
            this.txtBeginDate.TabIndex = 5;
            this.txtBeginDate.Text = "0";
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new Point(75, 41);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new Size(96, 21);
            this.lblEnd.TabIndex = 11;
            this.lblEnd.Text = "End (days):";
            this.lblEnd.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblBegin
            // 
            this.lblBegin.Location = new Point(75, 14);
            this.lblBegin.Name = "lblBegin";
            this.lblBegin.Size = new Size(96, 21);
            this.lblBegin.TabIndex = 3;
            this.lblBegin.Text = "Begin (days):";
            this.lblBegin.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtEnd
            // 
            this.txtEnd.Location = new Point(174, 41);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new Size(51, 20);
            this.txtEnd.TabIndex = 12;
            this.txtEnd.Text = "0";
            this.txtEnd.TextChanged += new EventHandler(this.txtEnd_TextChanged);
            // 
            // txtBegin
            // 
            this.txtBegin.Location = new Point(174, 14);
            this.txtBegin.Name = "txtBegin";
            this.txtBegin.Size = new Size(51, 20);
            this.txtBegin.TabIndex = 4;
            this.txtBegin.Text = "0";
            this.txtBegin.TextChanged += new EventHandler(this.txtBegin_TextChanged);
            // 
            // lblTimeOffset
            // 
            this.lblTimeOffset.Location = new Point(13, 93);
            this.lblTimeOffset.Name = "lblTimeOffset";
            this.lblTimeOffset.Size = new Size(158, 21);
            this.lblTimeOffset.TabIndex = 14;
            this.lblTimeOffset.Text = "Time Offset (days):";
            this.lblTimeOffset.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtEndDate
            // 
            this.txtEndDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtEndDate.Location = new Point(230, 41);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.ReadOnly = true;
            this.txtEndDate.Size = new Size(145, 20);
            this.txtEndDate.TabIndex = 13;
            this.txtEndDate.Text = "0";
            // 
            // txtTimeOffset
            // 
            this.txtTimeOffset.Location = new Point(174, 93);
            this.txtTimeOffset.Name = "txtTimeOffset";
            this.txtTimeOffset.Size = new Size(51, 20);
            this.txtTimeOffset.TabIndex = 15;
            this.txtTimeOffset.Text = "0";
            // 
            // txtTimeTol
            // 
            this.txtTimeTol.Enabled = false;
            this.txtTimeTol.Location = new Point(174, 67);
            this.txtTimeTol.Name = "txtTimeTol";
            this.txtTimeTol.Size = new Size(51, 20);
            this.txtTimeTol.TabIndex = 10;
            this.txtTimeTol.Text = "0";
            // 
            // lblTimeTol
            // 
            this.lblTimeTol.Location = new Point(6, 67);
            this.lblTimeTol.Name = "lblTimeTol";
            this.lblTimeTol.Size = new Size(165, 21);
            this.lblTimeTol.TabIndex = 9;
            this.lblTimeTol.Text = "Time Tolerance (minutes):";
            this.lblTimeTol.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblNumStations
            // 
            this.lblNumStations.Location = new Point(695, 19);
            this.lblNumStations.Name = "lblNumStations";
            this.lblNumStations.Size = new Size(105, 21);
            this.lblNumStations.TabIndex = 1;
            this.lblNumStations.Text = "Number of Stations:";
            this.lblNumStations.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtNumStations
            // 
            this.txtNumStations.Location = new Point(803, 19);
            this.txtNumStations.Name = "txtNumStations";
            this.txtNumStations.Size = new Size(51, 20);
            this.txtNumStations.TabIndex = 2;
            this.txtNumStations.TextChanged += new EventHandler(this.txtNumStations_TextChanged);
            this.txtNumStations.KeyDown += new KeyEventHandler(this.txtNumStations_KeyDown);
            this.txtNumStations.Leave += new EventHandler(this.txtNumStations_Leave);
            // 
            // toolStrip1
            // 
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Dock = DockStyle.Bottom;
            this.toolStrip1.GripMargin = new Padding(4);
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsbCopy,
            this.tsbPaste,
            this.toolStripSeparator1,
            this.tsbInsert,
            this.tsbDelete,
            this.toolStripSeparator2,
            this.tsbOpen,
            this.tsbSave,
            this.tsbHelp});
            this.toolStrip1.Location = new Point(2, 134);
            this.toolStrip1.Margin = new Padding(2);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(988, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 54;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbCopy.Image = ((Image)(resources.GetObject("tsbCopy.Image")));
            this.tsbCopy.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new Size(23, 22);
            this.tsbCopy.Text = "Copy";
            this.tsbCopy.Click += new EventHandler(this.tsbCopy_Click);
            // 
            // tsbPaste
            // 
            this.tsbPaste.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbPaste.Image = ((Image)(resources.GetObject("tsbPaste.Image")));
            this.tsbPaste.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPaste.Name = "tsbPaste";
            this.tsbPaste.Size = new Size(23, 24);
            this.tsbPaste.Text = "Paste";
            this.tsbPaste.Click += new EventHandler(this.tsbPaste_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 27);
            // 
            // tsbInsert
            // 
            this.tsbInsert.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbInsert.Image = ((Image)(resources.GetObject("tsbInsert.Image")));
            this.tsbInsert.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInsert.Name = "tsbInsert";
            this.tsbInsert.Size = new Size(23, 24);
            this.tsbInsert.Text = "Insert Row";
            this.tsbInsert.Click += new EventHandler(this.tsbInsert_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = ((Image)(resources.GetObject("tsbDelete.Image")));
            this.tsbDelete.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new Size(23, 24);
            this.tsbDelete.Text = "Delete Rows";
            this.tsbDelete.Click += new EventHandler(this.tsbDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 27);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = ((Image)(resources.GetObject("tsbOpen.Image")));
            this.tsbOpen.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new Size(23, 24);
            this.tsbOpen.Text = "Open";
            this.tsbOpen.Click += new EventHandler(this.tsbOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ((Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new Size(23, 24);
            this.tsbSave.Text = "Save";
            this.tsbSave.Click += new EventHandler(this.tsbSave_Click);
            // 
            // tsbHelp
            // 
            this.tsbHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbHelp.Image = ((Image)(resources.GetObject("tsbHelp.Image")));
            this.tsbHelp.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new Size(23, 24);
            this.tsbHelp.Text = "Help";
            this.tsbHelp.Click += new EventHandler(this.tsbHelp_Click);
            // 
            // btnStatistics
            // 
            this.btnStatistics.Location = new Point(752, 75);
            this.btnStatistics.Name = "btnStatistics";
            this.btnStatistics.Size = new Size(102, 23);
            this.btnStatistics.TabIndex = 16;
            this.btnStatistics.Text = "Statistics";
            this.btnStatistics.UseVisualStyleBackColor = true;
            this.btnStatistics.Click += new EventHandler(this.btnStatistics_Click);
            // 
            // btnPlot
            // 
            this.btnPlot.Location = new Point(752, 47);
            this.btnPlot.Name = "btnPlot";
            this.btnPlot.Size = new Size(102, 23);
            this.btnPlot.TabIndex = 7;
            this.btnPlot.Text = "Plot";
            this.btnPlot.UseVisualStyleBackColor = true;
            this.btnPlot.Click += new EventHandler(this.btnPlot_Click);
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.dgvStations);
            this.panelGrid.Dock = DockStyle.Fill;
            this.panelGrid.Location = new Point(2, 161);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new Size(992, 320);
            this.panelGrid.TabIndex = 64;
            // 
            // dgvStations
            // 
            this.dgvStations.AllowUserToAddRows = false;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.dgvStations.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvStations.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStations.Columns.AddRange(new DataGridViewColumn[] {
            this.colName,
            this.colX,
            this.colY,
            this.colParam,
            this.colFile,
            this.colUse});
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = SystemColors.Window;
            dataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle7.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            this.dgvStations.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvStations.Dock = DockStyle.Fill;
            this.dgvStations.Location = new Point(0, 0);
            this.dgvStations.Name = "dgvStations";
            this.dgvStations.RowHeadersWidth = 51;
            this.dgvStations.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvStations.Size = new Size(992, 320);
            this.dgvStations.TabIndex = 59;
            this.dgvStations.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgvStations_CellMouseDown);
            this.dgvStations.CellValueChanged += new DataGridViewCellEventHandler(this.dgvStations_CellValueChanged);
            this.dgvStations.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dgvStations_DataBindingComplete);
            this.dgvStations.DataError += new DataGridViewDataErrorEventHandler(this.dgvStations_DataError);
            this.dgvStations.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dgvStations_RowPostPaint);
            this.dgvStations.KeyDown += new KeyEventHandler(this.dgvStations_KeyDown);
            this.dgvStations.KeyUp += new KeyEventHandler(this.dgvStations_KeyUp);
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colName.DefaultCellStyle = dataGridViewCellStyle8;
            this.colName.HeaderText = "Station Name";
            this.colName.MinimumWidth = 6;
            this.colName.Name = "colName";
            this.colName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colName.Width = 110;
            // 
            // colX
            // 
            this.colX.DataPropertyName = "X";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "F2";
            this.colX.DefaultCellStyle = dataGridViewCellStyle9;
            this.colX.HeaderText = "X";
            this.colX.MinimumWidth = 6;
            this.colX.Name = "colX";
            this.colX.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colX.Width = 110;
            // 
            // colY
            // 
            this.colY.DataPropertyName = "Y";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "F2";
            this.colY.DefaultCellStyle = dataGridViewCellStyle10;
            this.colY.HeaderText = "Y";
            this.colY.MinimumWidth = 6;
            this.colY.Name = "colY";
            this.colY.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colY.Width = 110;
            // 
            // colParam
            // 
            this.colParam.DataPropertyName = "ViewParID";
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colParam.DefaultCellStyle = dataGridViewCellStyle11;
            this.colParam.HeaderText = "Parameter";
            this.colParam.MinimumWidth = 6;
            this.colParam.Name = "colParam";
            this.colParam.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colParam.ToolTipText = "Right-click to select the parameter";
            this.colParam.Width = 110;
            // 
            // colFile
            // 
            this.colFile.DataPropertyName = "FileData";
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colFile.DefaultCellStyle = dataGridViewCellStyle12;
            this.colFile.FillWeight = 240F;
            this.colFile.HeaderText = "Data File";
            this.colFile.MinimumWidth = 6;
            this.colFile.Name = "colFile";
            this.colFile.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colFile.Width = 400;
            // 
            // colUse
            // 
            this.colUse.DataPropertyName = "IsUsed";
            this.colUse.HeaderText = "Use";
            this.colUse.MinimumWidth = 6;
            this.colUse.Name = "colUse";
            this.colUse.Resizable = DataGridViewTriState.True;
            this.colUse.ToolTipText = "Check to use this station";
            this.colUse.Width = 95;
            // 
            // frmCalibVP
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(996, 506);
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelStatus);
            this.HelpButton = true;
            this.MinimizeBox = false;
            this.Name = "frmCalibVP";
            this.Padding = new Padding(2, 0, 2, 0);
            this.Tag = "frmCalibVP";
            this.Text = "Vertical Profile Calibration";
            this.HelpButtonClicked += new CancelEventHandler(this.frmCalibVP_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.frmCalibVP_HelpRequested);
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.grpTiming.ResumeLayout(false);
            this.grpTiming.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelGrid.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvStations)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
