/*
 * Runs the flux (HF) calibration dialog: an editable grid of stations bound to a working list, a
 * period and tolerance panel, and buttons that plot results or compute statistics. Edits stay in
 * m_CalHF until UpdateBindingList and UpdateDatabase push grid state, options, period and
 * tolerance into the model and its Calibration; Plot, Statistics and OK all do this first.
 * ViewResult picks the used stations and their group numbers. TSPlots and BindCalibData build one
 * chart per group in the shared TS_General.CalHF list, wire the chart form's events, and Plot
 * redraws the current group. ReadIniFile and WriteIniFile load and save those per-group chart
 * settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using EVRALIX;
using EVRALIX.EFDC;
using System.Runtime.InteropServices;
using OpenTK;
using System.Configuration;
using static EVRALIX.EFDC.Constants;

namespace EVRALIX.EE
{
    public partial class frmCalibHF : Form
    {
        /// <summary>
        /// Owner window; when it is a frmMain, charts get its watermark painter and chart forms can
        /// be created with its Manager.
        /// </summary>
        protected Form m_parent;
        protected Model m_model;
        /// <summary>
        /// Group numbers the chart form pages through. From ViewResult in grid mode they are
        /// distinct GrpID values; from the menu path or an INI file they are treated as 1-based row
        /// numbers into m_CalHF.
        /// </summary>
        protected List<int> m_tsgroups;
        /// <summary>
        /// Station number taken from a menu item's Tag in ViewResult, kept 1-based.
        /// </summary>
        protected int idx;
        protected float tolerance = 15;
        protected IODiagnostic m_diag;
        protected string sFind = "";
        /// <summary>
        /// Same object as m_model.Calibration, set in the constructor; option flags, period and
        /// tolerance are written through it.
        /// </summary>
        protected Calibration calib;
        /// <summary>
        /// Working list bound to the grid. Loading, resizing and station-count changes replace it
        /// with a new list, so callers must rebind with UpdateBindingGrid afterwards.
        /// </summary>
        public BindingList<Station> m_CalHF = new BindingList<Station>();
        /// <summary>
        /// Start and end of the comparison period in days from Timing.DateBase, refreshed from the
        /// text boxes by UpdateData and clamped to the model run.
        /// </summary>
        protected double TBegin; //time in days
        protected double TEnd; //time in days
        /// <summary>
        /// Stations used by the current plot or statistics run, rebuilt by ViewResult or
        /// BindCalibData; indexed in parallel with TS_General.CalHF by OnApply.
        /// </summary>
        protected List<Station> m_stations = new List<Station>();
        protected ModelManager m_manager;
        public ModelManager Manager { get => m_manager; set => m_manager = value; }

        /// <summary>
        /// Builds the dialog from the model's HF station list and its Calibration settings; the
        /// model list is replaced only when UpdateDatabase or Plot assigns m_model.CalHF.
        /// </summary>
        public frmCalibHF(Form parent, Model model)
        {

            InitializeComponent();
            Icon = global::System.Drawing.Icon.ExtractAssociatedIcon(global::System.Windows.Forms.Application.ExecutablePath);
            m_parent = parent;
            m_model = model;

            // Columns are defined in the designer and bound by DataPropertyName, so automatic
            // generation would add duplicates.
            dgvStations.AutoGenerateColumns = false;
            dgvStations.TopLeftHeaderCell.Value = "#";

            // Each model station is flagged as HF and a new Station built from it is added to the
            // working list that backs the grid.
            foreach (Station s in m_model.CalHF)
            {
                s.isHF = true;
                m_CalHF.Add(new Station(s));
            }
            dgvStations.DataSource = m_CalHF;

            calib = m_model.Calibration;
            tbNSta.Text = m_model.CalHF.Count.ToString();

            // A value of -1 means no period has been stored yet, so the full model run from Timing
            // is used. For example TBegin -1 with TBEGIN 0 becomes 0.
            if (m_model.Calibration.TBegin == -1) { m_model.Calibration.TBegin = m_model.Timing.TBEGIN; }
            if (m_model.Calibration.TEnd == -1) { m_model.Calibration.TEnd = m_model.Timing.TEND; }

            tbTStart.Text = m_model.Calibration.TBegin.ToString();
            tbTEnd.Text = m_model.Calibration.TEnd.ToString();

            TBegin = m_model.Calibration.TBegin;
            TEnd = m_model.Calibration.TEnd;

            // The read-only date boxes show the day offsets as calendar dates: DateBase plus
            // TBegin days, formatted with the shared date-time format.
            tbDStart.Text = m_model.Timing.DateBase.AddDays(m_model.Calibration.TBegin).ToString(StringConstants.FormatDateTime);
            tbDEnd.Text = m_model.Timing.DateBase.AddDays(m_model.Calibration.TEnd).ToString(StringConstants.FormatDateTime);
            // Tolerance is stored in days but edited in minutes; 1440 minutes per day, so a stored
            // 0.0104167 shows as about 15. UpdateDatabase divides by 1440 on the way back.
            tbTTol.Text = (m_model.Calibration.TimeTol * 1440).ToString();
            tbTOff.Text = m_model.Calibration.TimeOffset.ToString();
            cbResults.Checked = m_model.Calibration.ReloadResult;
            cbGenExported.Checked = m_model.Calibration.isGenExported;
            // The multiple-columns option only matters when CSV export is on, so it is enabled in
            // step with cbGenExported, as its CheckedChanged handler also does.
            cbMultiCol.Enabled = m_model.Calibration.isGenExported;
            cbMultiCol.Checked = m_model.Calibration.isMultiColumn;
            cbLoadExisting.Checked = m_model.Calibration.isLoadExisting;
            cbEntireModelSeriesData.Checked = m_model.Calibration.isEntireDataSeries;
            cbEntirePeriodSelected.Checked = m_model.Calibration.isEntireModelSeries;

            // Diagnostic writer that shows text and progress in this form's status strip; TSPlots
            // and BindCalibData may swap it for a caller's writer.
            m_diag = new IODiagnostic(statusStrip1, Status1, toolStripProgressBar1.ProgressBar, "");
            // Overrides the designer's CellSelect mode after binding.
            dgvStations.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }

        /// <summary>
        /// Rebinds the grid to a new list. Setting DataSource to null first forces a full rebind,
        /// which raises DataBindingComplete so file colours and the Use boxes are redrawn for the
        /// new rows.
        /// </summary>
        private void UpdateBindingGrid(BindingList<Station> value)
        {
            BindingSource s = new BindingSource();
            s.DataSource = value;
            dgvStations.DataSource = null;
            dgvStations.DataSource = s;
            dgvStations.RefreshEdit();
        }

        /// <summary>
        /// Colours the data-file cell of each row pink when it names a path that does not exist,
        /// and white for empty, "NA" or existing paths, then copies each model station's IsUsed
        /// into the Use column. The loop stops at the shorter of the grid and the model list.
        /// </summary>
        private void CheckColorFiles()
        {
            string path = "";
            string refc = "";

            for (int i = 0; i < dgvStations.Rows.Count && i < this.m_model.CalHF.Count; i++)
            {

                DataGridViewRow row = dgvStations.Rows[i];
                DataGridViewCell m = row.Cells["FileDataH"];

                if (m.Value != null)
                {
                    path = m.Value.ToString().ToUpper();
                    if (!String.IsNullOrEmpty(path) && path != "NA" && !File.Exists(path))
                    {
                        m.Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                    }
                    else
                    {
                        m.Style.BackColor = System.Drawing.Color.White;
                    }
                }

                row.Cells["Id"].Value = m_model.CalHF[i].IsUsed;
            }

            dgvStations.RefreshEdit();
        }

        /// <summary>
        /// Remembers the clicked cell's text as the default search string, and on a right click
        /// opens the parameter picker for that row's station.
        /// </summary>
        private void dgvStations_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Logging is paused while the status text is set from the clicked cell and resumed at
            // the end of the handler.
            m_diag.isWriteLog = false;

            if (e.RowIndex > 0 && e.ColumnIndex > 0 && dgvStations.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                sFind = dgvStations.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                m_diag.Text = sFind;
            }

            if (e.Button == MouseButtons.Right)
            {
                // The pending edit is committed and grid state is pushed into the stations before
                // the picker reads them, so the dialog sees the row as shown.
                dgvStations.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
                UpdateBindingList(ref m_CalHF);

                // Header clicks give row -1; those and rows past the list end stop here.
                if (e.RowIndex < 0 || e.RowIndex >= m_CalHF.Count) { return; }

                Station ss = m_CalHF[e.RowIndex];
                if (ss == null)
                {
                    ss = new Station(0);
                    ss.Type = ComparisonType.HF;
                }

                frmCalibParams frm = new frmCalibParams(m_model, ss, ComparisonType.HF);
                EVRALIX.Utilities.SetControlCenter(m_parent, frm);
                // Only on OK is the station's view parameter code refreshed and its row redrawn
                // through ResetItem.
                if (frm.ShowDialog(m_parent) == DialogResult.OK)
                {
                    ss.GetViewParametersCode(m_model);
                    m_CalHF.ResetItem(e.RowIndex);
                    dgvStations.Refresh();
                }
            }
            m_diag.isWriteLog = true;
        }

        private void dgvStations_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            EVRALIX.CustomDraw.DataGridViewRowID(sender as DataGridView, e);
        }

        /// <summary>
        /// Copy, paste, duplicate and delete act on the grid's selected cells; paste goes through
        /// EE_Calibration with the model's HF list.
        /// </summary>
        private void miCopy_Click(object sender, EventArgs e)
        {
            EVRALIX.DataGrid.CopyToClipboard(dgvStations);
        }

        private void miPaste_Click(object sender, EventArgs e)
        {
            EE_Calibration.PasteFromClipboard(dgvStations, ComparisonType.HF, m_model.CalHF);
        }

        /// <summary>
        /// Finds the lowest row index among the selected cells and inserts the station of that row
        /// again at that index, then rebinds and updates the station count. Does nothing when no
        /// cell is selected.
        /// </summary>
        private void miDuplicateRow_Click(object sender, EventArgs e)
        {
            if (dgvStations.SelectedCells.Count == 0)
            {
                return;
            }

            List<int> r = new List<int>();
            int lowestR = -1;
            // For cells in rows 4, 2 and 7, lowestR ends as 2; r collects the distinct rows
            // touched.
            foreach (DataGridViewCell cell in dgvStations.SelectedCells)
            {
                if (!r.Contains(cell.RowIndex)) { r.Add(cell.RowIndex); }
                if (lowestR < 0)
                {
                    lowestR = cell.RowIndex;
                }
                else
                {
                    lowestR = lowestR > cell.RowIndex ? cell.RowIndex : lowestR;
                }
            }
            Station ss;
            ss = new Station(0);
            ss.Type = ComparisonType.HF;

            ss = m_CalHF[lowestR];

            m_CalHF.Insert(lowestR++, ss);

            UpdateBindingGrid(m_CalHF);
            tbNSta.Text = m_CalHF.Count.ToString();
        }

        private void miDeleteRow_Click(object sender, EventArgs e)
        {
            EVRALIX.DataGrid.DeleteEntireRows(dgvStations);
        }

        /// <summary>
        /// Replaces the working list with stations read from the chosen INI file's HF list section.
        /// If the dialog is cancelled the old list is rebound unchanged; any failure is shown in a
        /// message box.
        /// </summary>
        private void tsbLoadCal_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Title = EFDCChartName.CalHFList;
                openFileDialog.Filter = EE_ListofFilesforOpen;
                openFileDialog.FilterIndex = 2;
                openFileDialog.InitialDirectory = FolderSettings.GetWorkingFolder(m_model.AnalysisPath);

                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    using (IniFile fi = new IniFile(openFileDialog.FileName))
                    {
                        m_CalHF = new BindingList<Station>(EE_Calibration.Read_EE_Calib(m_model, fi, EFDCChartName.CalHFList, EFDCChartName.CalHF, ComparisonType.HF));
                    }
                    // The chosen file's folder becomes the working folder for the next open or
                    // save dialog.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog.FileName));
                }

                UpdateBindingGrid(m_CalHF);
                tbNSta.Text = m_CalHF.Count.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the working list as an INI-style file: a section line, a header line with the
        /// station count, then one entry per station with the grid's KC layer count passed along.
        /// Write failures are reported by CommonLib; the folder is remembered even after a failed
        /// write.
        /// </summary>
        private void tsbSaveCal_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = EFDCChartName.CalHFSave;
                saveFileDialog.Filter = EE_ListofFilesforSave;
                saveFileDialog.FilterIndex = 2;
                saveFileDialog.FileName = EFDCChartName.CalHFList;
                saveFileDialog.InitialDirectory = FolderSettings.GetWorkingFolder(m_model.AnalysisPath);

                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        using (StreamWriter fo = new StreamWriter(saveFileDialog.FileName))
                        {
                            fo.WriteLine(SectionFormat, EFDCChartName.CalHFList);
                            fo.WriteLine(EE_Calibration.CalFileHeads, EFDCChartName.CalHF, m_CalHF.Count);
                            EE_Calibration.Write_EE_File(fo, m_CalHF.ToList(), m_model.Grid.KC, EFDCChartName.CalHF, ComparisonType.HF);
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonLib.ShowReadWriteFileError(saveFileDialog.FileName, ex, true);
                    }
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(saveFileDialog.FileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Pushes the grid into the model, picks the used stations and groups, computes HF
        /// calibration statistics over TBegin to TEnd, and shows them in the reports dialog.
        /// </summary>
        private void btnStatistics_Click(object sender, EventArgs e)
        {
            // Clearing isCalViewMenu makes ViewResult read the used rows from the grid instead of
            // a menu item's Tag.
            m_model.isCalViewMenu = false;
            UpdateDatabase();

            IODiagnostic _diag = new IODiagnostic(statusStrip1, Status1, toolStripProgressBar1.ProgressBar, "");
            this.Cursor = Cursors.WaitCursor;

            m_diag.Text = "Calculating all computed values of the entire period of simulation, please wait .. ";

            m_tsgroups = ViewResult(sender);
            // With no used station there is nothing to compute, so it returns here.
            if (m_tsgroups == null || m_tsgroups.Count == 0) { return; }

            // cbResults decides whether model results are reloaded rather than reused.
            calib.CalibrationStatistics_TS(m_model, _diag, m_stations, ComparisonType.HF, cbResults.Checked, 0, TBegin, TEnd);

            m_diag.Text = "";
            m_diag.Done();

            frmReportsOpts frm = new frmReportsOpts(m_model, m_stations, ComparisonType.HF);
            this.Cursor = Cursors.Default;
            EVRALIX.Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);

            TrackLogs.InsertCode(114003, "");
        }

        /// <summary>
        /// Saves the grid to the model and opens the time-series plot window with this form's
        /// diagnostic writer.
        /// </summary>
        private void btnPlot_Click(object sender, EventArgs e)
        {
            m_model.isCalViewMenu = false;
            UpdateDatabase();
            TSPlots(sender, e, m_diag);

            TrackLogs.InsertCode(114001, "");
        }

        /// <summary>
        /// Opens the plot window for the used groups. A null e means a call from outside this
        /// dialog: the window is then parented to the main form with its Manager; otherwise it is
        /// owned by this form. One shared chart per group is created in TS_General.CalHF, optional
        /// layout settings are applied, the window's navigation and settings events are wired to
        /// handlers here, and the first group is drawn before the window is shown.
        /// </summary>
        public void TSPlots(object sender, EventArgs e, IODiagnostic diag)
        {
            frmPlotCalibTS thisChartForm;
            if (e == null)
            {
                thisChartForm = new frmPlotCalibTS(m_parent, m_model, ((frmMain)m_parent).Manager);
            }
            else
            {
                thisChartForm = new frmPlotCalibTS(this, m_model);
            }
            // ViewResult also sets m_tsgroups, which the next check and the chart loop read.
            thisChartForm.Groups = ViewResult(sender);
            if (m_tsgroups == null || m_tsgroups.Count == 0) { return; }

            // TS_General.CalHF is replaced with one blank chart per group; Plot, OnApply, OnSize
            // and the INI methods all index into this list by group position.
            TS_General.CalHF = new List<EFDCChart>();
            for (int j = 0; j < m_tsgroups.Count; j++)
            {
                EFDCChart chart = new EFDCChart();
                chart.UpdateSize = false;
                if (m_parent is frmMain)
                    chart.PrePaint += new System.EventHandler<PaintEventArgs>((m_parent as frmMain).DrawWaterMark);
                TS_General.CalHF.Add(chart);
            }

            // A user layout file stored in LayoutFile[3] wins when it exists; otherwise the
            // default layout file in the analysis folder is used.
            if (calib.isUseLayout)
            {
                string layoutf = Path.Combine(FolderEE.CheckFolder(m_model.WorkPath, FolderEE.ANALYSIS), FileDialogLayout);
                string userlayout = calib.LayoutFile[3];
                layoutf = (File.Exists(userlayout) ? userlayout : layoutf);
                EE_Calibration.UpdateLayoutTSfromfile(sender, m_model, m_tsgroups, TS_General.CalHF, layoutf, m_diag);
            }

            thisChartForm.ShowPage = true;
            this.m_diag = diag;
            thisChartForm.OnPlotNext += new System.EventHandler(Plot);
            thisChartForm.OnPlotPrev += new System.EventHandler(Plot);
            thisChartForm.OncurStation += new System.EventHandler(Plot);
            thisChartForm.OnSize += new System.EventHandler(OnSize);
            thisChartForm.OnClose += new System.EventHandler(thisChartForm_OnClose);
            thisChartForm.OnApply += new System.EventHandler(thisChartForm_OnApply);
            thisChartForm.OnReset += new System.EventHandler(thisChartForm_OnReset);
            thisChartForm.OnPlotSave += new System.EventHandler(thisChartForm_OnPlotSave);
            thisChartForm.OnPlotLoad += new System.EventHandler(thisChartForm_OnPlotLoad);
            // Draws the current group immediately, before the window is shown.
            Plot(thisChartForm, e);
            // A window without a Parent control is shown modally and centred on this form; one
            // hosted in another control is shown modelessly.
            if (thisChartForm.Parent == null)
            {
                EVRALIX.Utilities.SetControlCenter(this, thisChartForm);
                thisChartForm.ShowDialog(this);
            }
            else
            {
                thisChartForm.Show();
            }
        }

        /// <summary>
        /// When the plot window closes, the settings of every group chart are saved to the layout
        /// file.
        /// </summary>
        private void thisChartForm_OnClose(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibTS)) { return; }
            frmPlotCalibTS f = sender as frmPlotCalibTS;
            EE_Calibration.SaveLayoutToFile(sender, m_model, TS_General.CalHF, FileDialogLayout, EFDCChartName.CalHF, f.Diag, true);
        }

        /// <summary>
        /// Copies the current group's chart settings to other group charts. SettingOpt 0 copies to
        /// every other group; 1 only to stations with the same parameter ID; 2 also requires the
        /// same ClsID. Each target gets blank series added until it has as many as the source, so
        /// every source series has a target, then all touched charts are marked as loaded so later
        /// renders keep them.
        /// </summary>
        private void thisChartForm_OnApply(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibTS)) { return; }
            frmPlotCalibTS f = sender as frmPlotCalibTS;
            int groupID = f.GroupIdx;
            // An out-of-range group index from the window falls back to the first group.
            if (groupID < 0 || groupID >= m_tsgroups.Count) { groupID = 0; }
            int j, i = 0, k = -1;

            bool found = false;
            int option = f.SettingOpt;
            if (option > 0)
            {
                for (j = 0; j < m_stations.Count; j++)
                {
                    found = j != groupID && j < TS_General.CalHF.Count && groupID < m_stations.Count && groupID < TS_General.CalHF.Count && m_stations[j].Parameter.ID == m_stations[groupID].Parameter.ID;
                    if (option == 2)
                    {
                        found = found && m_stations[j].ClsID == m_stations[groupID].ClsID;
                    }
                    if (found)
                    {
                        if (TS_General.CalHF[j].Series.Count < TS_General.CalHF[groupID].Series.Count)
                        {
                            // If the source chart has 3 series and this one has 1, k is 2 and two
                            // blank series are appended.
                            k = TS_General.CalHF[groupID].Series.Count - TS_General.CalHF[j].Series.Count;
                            for (i = 0; i < k; i++)
                            {
                                TS_General.CalHF[j].Series.Add(new EFDCSeries());
                            }
                        }
                        TS_General.CalHF[j].Set_Properties(TS_General.CalHF[groupID], true, false, false, true);
                        TS_General.CalHF[j].IsSettingLoaded = true;
                    }

                }
            }
            else
            {
                for (j = 0; j < m_stations.Count; j++)
                {

                    if (j != groupID && j < m_stations.Count)
                    {
                        if (TS_General.CalHF[j].Series.Count < TS_General.CalHF[groupID].Series.Count)
                        {

                            k = TS_General.CalHF[groupID].Series.Count - TS_General.CalHF[j].Series.Count;
                            for (i = 0; i < k; i++)
                            {
                                TS_General.CalHF[j].Series.Add(new EFDCSeries());
                            }
                        }
                        TS_General.CalHF[j].Set_Properties(TS_General.CalHF[groupID], true, false, false, true);
                        TS_General.CalHF[j].IsSettingLoaded = true;
                    }

                }
            }
            TS_General.CalHF[groupID].IsSettingLoaded = true;
        }

        /// <summary>
        /// Resetting in the plot window turns off the layout file for later plots.
        /// </summary>
        private void thisChartForm_OnReset(object sender, EventArgs e)
        {
            m_model.Calibration.isUseLayout = false;
        }

        /// <summary>
        /// Opens the save-settings dialog for the plot window under the chart-save section; the
        /// load handler below opens the same dialog in load mode.
        /// </summary>
        private void thisChartForm_OnPlotSave(object sender, EventArgs e)
        {
            string section = FileSettingsChartSave;
            if (!(sender is frmPlotCalibTS)) { return; }

            frmSaveLoadSettings frm = new frmSaveLoadSettings(sender as frmPlotCalibTS, m_model, section);
            EVRALIX.Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);
        }

        private void thisChartForm_OnPlotLoad(object sender, EventArgs e)
        {
            string section = FileSettingsChartSave;
            if (!(sender is frmPlotCalibTS)) { return; }

            frmSaveLoadSettings frm = new frmSaveLoadSettings(sender as frmPlotCalibTS, m_model, section, true);
            EVRALIX.Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);
        }

        // Actions tool bar tsbPrev_Click or tsbNext_Click
        // Update plots
        private void Plot(object sender, EventArgs e)
        {
            // Redraws the plot window for its current group: it refreshes the period, loads model
            // results for the stations, picks the stations of that group, draws them, applies the
            // layout, saves the chart image and optionally exports CSV. Called on first show and
            // on next, previous and station changes.
            if (!(sender is frmPlotCalibTS)) { return; }
            frmPlotCalibTS _thisbox = sender as frmPlotCalibTS;
            int groupID = _thisbox.GroupIdx;

            string initFile = "";
            if (groupID < 0 || groupID >= m_tsgroups.Count) { groupID = 0; }
            // Converts the group value to a zero-based box index: m_tsgroups [1, 2] with groupID 1
            // gives 2, so curIdxBox is 1 and the section label reads "Section  02". Zero or
            // negative values give 0.
            int curIdxBox = m_tsgroups[groupID] > 0 ? m_tsgroups[groupID] - 1 : 0;
            // The period boxes may have changed since the form opened, so TBegin and TEnd are
            // re-read and clamped before loading data.
            UpdateData();

            _thisbox.Calitype = ComparisonType.HF;
            _thisbox.LayoutFile = FileDialogLayout;
            _thisbox.LayoutFilter = FileOpenLayoutFilter;
            _thisbox.Section = "Section  " + (curIdxBox + 1).ToString("00");

            EFDCChart c = _thisbox.EFDC_Chart;
            c.UpdateSize = false;
            c.DateBase = m_model.Timing.DateBase;
            ChartAxis xAxis = c.BottomAxis;
            ChartAxis yAxis = c.LeftAxis;

            xAxis.Visible = true;
            yAxis.Visible = true;
            xAxis.Units = new Units[2] { new UnitTimeDay(), new UnitTimeDay() };
            xAxis.Title.Text = LabelTime2 + " (" + Label_Days + ") ";
            m_diag.Text = "Preparing displaying data, please wait .. ";

            ColorChart Colorsarr = new ColorChart(false); // Cycle Colors Series not repeating.
            c.Series.Clear();

            Calibration EEcalib = m_model.Calibration;
            this.Cursor = Cursors.WaitCursor;
            // A single station that lies outside the model grid has nothing to plot.
            if (m_stations.Count == 1 && !m_model.Grid.isInside(m_stations[0].X, m_stations[0].Y))
            {
                return;
            }
            EEcalib.CalibrationLoadModel(m_model, m_stations, m_diag, ComparisonType.HF, TBegin, TEnd, false);

            List<Station> Result;
            // Chooses the stations drawn in this chart. From a menu item only the station at
            // groupID is drawn. When the used stations span more than one group, only those whose
            // GrpID equals curIdxBox + 1 are drawn; for groups 1 and 2 with curIdxBox 1, that is
            // every used station in group 2. With a single group, every used station is drawn
            // together.
            if (m_model.isCalViewMenu)
            {
                Result = new List<Station>();
                Result.Add(m_stations[groupID]);
            }
            else if (m_stations.Where(w => w.IsUsed).Select(s => s.GrpID).Distinct().ToList().Count > 1)
            {
                Result = m_stations.Where(s => s.IsUsed && s.GrpID == curIdxBox + 1).ToList();
            }
            else
            {
                Result = m_stations.Where(s => s.IsUsed).ToList();
            }

            Calibration calib;
            calib = m_model.Calibration;
            if (Result == null || Result.Count == 0) { return; }

            EE_Calibration.PlottingStation(m_model, Result, ComparisonType.HF, c, groupID, ref initFile, m_diag);

            // Path of the first station's exported plot data in the plots folder; when loading
            // existing exports is on and that file exists, the station is marked as loaded from
            // it, but if the chart ended up with no series the station is switched off.
            initFile = Path.Combine(FolderEE.CheckFolder(m_model.WorkPath, FolderEE.PLOTS), Result[0].FileExport);
            if (!Result[0].IsLoadExported && calib.isLoadExisting && File.Exists(initFile))
            {
                Result[0].IsLoadExported = true;
                if (c.Series.Count < 1)
                {
                    Result[0].IsUsed = false;
                    Result[0].IsLoadExported = false;
                }
            }

            // Image label such as "HF_2" for the second group, passed with the layout so the right
            // per-group settings are applied.
            string imgLabel = string.Format("{0}_{1}", ComparisonType.HF.ToString(), curIdxBox + 1);
            string chartFile;
            string layoutf = "";
            if (calib.isUseLayout)
            {
                chartFile = FolderEE.CheckFolder(m_model.WorkPath, FolderEE.ANALYSIS);
                layoutf = Path.Combine(chartFile, FileDialogLayout);
                string userlayout = calib.LayoutFile[3];
                layoutf = (File.Exists(userlayout) ? userlayout : layoutf);
            }

            _thisbox.UpdateAxis(true, false);
            // Applies the stored settings of this group's shared chart (and the layout file, if
            // any) to the visible chart between the two axis updates.
            EE_Calibration.UpdateLayoutTS(sender, m_model, c, TS_General.CalHF, layoutf, imgLabel, groupID, m_diag, false);
            _thisbox.UpdateSeriesAxis();
            chartFile = FolderEE.CheckFolder(m_model.WorkPath, FolderEE.ANALYSIS);
            // The chart image is written to the analysis folder, named after the first station's
            // export file.
            _thisbox.ExportGraphic(Path.Combine(chartFile, initFile), false);

            if (calib.isGenExported)
            {
                initFile = Path.GetFileNameWithoutExtension(initFile) + ".csv";
                chartFile = FolderEE.CheckFolder(m_model.WorkPath, FolderEE.PLOTS);
                bool found = false;

                if (c.Series != null || c.Series.Count > 0)
                {
                    foreach (EFDCSeries cs in c.Series)
                    {
                        if (cs.Points.Count > 1)
                        {
                            found = true;
                            break;
                        }
                    }
                }

                if (found)
                {
                    // In multiple-column mode each drawn station is written to its own CSV named
                    // after its image file; otherwise the whole chart goes to one CSV and the
                    // option to load existing files is shown once that file exists.
                    if (calib.isMultiColumn)
                    {
                        for (int i = 0; i < Result.Count; i++)
                        {
                            Station s = Result[i];
                            initFile = Path.ChangeExtension(s.FileImage, ".csv");
                            m_diag.Text = m_diag.Prefix + string.Format("Export {0} of {1} : {2}", i + 1, Result.Count, initFile);
                            s.ExportCalibrationTimeSeries(Path.Combine(chartFile, initFile));
                        }
                    }
                    else
                    {
                        _thisbox.ExportToFile(Path.Combine(chartFile, initFile));
                        m_diag.Text = m_diag.Prefix + string.Format("Exported Plot {0} of {1} ({2})  ", groupID + 1, m_tsgroups.Count, initFile);
                        if (File.Exists(Path.Combine(chartFile, initFile)))
                        {
                            cbLoadExisting.Visible = true;
                        }
                    }
                }
            }
            m_diag.Text = ""; m_diag.Done();
            this.Cursor = Cursors.Default;

            // After each redraw the working list is copied back into the model, so flags changed
            // while plotting reach m_model.CalHF.
            m_model.CalHF = m_CalHF.ToList<Station>();
        }

        /// <summary>
        /// Gives chart j its settings the first time it is drawn. Saved user settings for box i are
        /// read from an INI file under the work path, in a section named with the settings prefix
        /// and a two-digit number (i 0 gives "01"). Without saved settings, an uninitialised empty
        /// chart takes its settings from the drawn chart c. Either way the stored settings are then
        /// applied back to c.
        /// </summary>
        private void gv_RenderCompleted(object sender, EFDCChart c, int j, int i)
        {
            frmPlotCalibTS f = sender as frmPlotCalibTS;

            if (!TS_General.CalHF[j].IsSettingLoaded)
            {
                string wp = Path.Combine(m_model.WorkPath, "EFDCExplorer");
                string section = FileSettingsPrefix + (i + 1).ToString("00");
                IniFile iniFile1 = new IniFile(wp);
                Dictionary<string, string> readSection = new Dictionary<string, string>();
                readSection = iniFile1.ReadSection(section);

                if (readSection.Count > 0)
                {
                    m_diag.Text = "Load User Setting Configuration " + section;
                    // An empty stored chart gets one blank series per drawn series before reading,
                    // so the INI values have series to fill.
                    if (TS_General.CalHF[j].Series.Count < 1)
                    {
                        foreach (EFDCSeries cs in c.Series)
                        {
                            TS_General.CalHF[j].Series.Add(new EFDCSeries());
                        }
                    }
                    TS_General.CalHF[j].ReadIniFile(iniFile1, section, false, false);
                    m_diag.Text = "";
                    TS_General.CalHF[j].IsSettingLoaded = true;

                }
                else if (!TS_General.CalHF[j].IsInit && TS_General.CalHF[j].Series.Count < 1)
                {
                    foreach (EFDCSeries cs in c.Series)
                    {
                        TS_General.CalHF[j].Series.Add(new EFDCSeries());
                    }
                    TS_General.CalHF[j].Set_Properties(c, true, false, false, true);
                    TS_General.CalHF[j].IsInit = true;
                }
            }
            c.Set_Properties(TS_General.CalHF[j], true, false, false, true);
            f.CalTS = TS_General.CalHF;
        }
        /// <summary>
        /// Rebuilds m_tsgroups and m_stations. In grid mode the groups are the distinct GrpIDs of
        /// ticked rows and the stations are those rows. In menu mode the menu item's Tag, cast to
        /// an int and taken modulo 10000, selects the station: 0 behaves like grid mode, 1 to Count
        /// picks that 1-based row, and anything else falls back to row 1. A picked row is ticked as
        /// used.
        /// </summary>
        private List<int> ViewResult(object sender)
        {
            m_tsgroups = new List<int>();
            m_stations = new List<Station>();
            if (!m_model.isCalViewMenu)
            {
                m_tsgroups = m_CalHF.Where(s => s.IsUsed).Select(s => s.GrpID).Distinct().ToList();

                m_stations = m_CalHF.Where(s => s.IsUsed).ToList();
            }
            else
            {
                m_tsgroups = new List<int>();
                // For example a Tag value of 10003 gives idx 3, so the group list is [3] and the
                // station at index 2 is used.
                idx = (int)(MainMenuItems)((MenuItem)sender).Tag % 10000;
                if (idx == 0)
                {
                    m_tsgroups = m_CalHF.Where(s => s.IsUsed).Select(s => s.GrpID).Distinct().ToList();
                    m_stations = m_CalHF.Where(s => s.IsUsed).ToList();
                    idx = 1;
                }
                else if (idx > 0 && idx <= m_CalHF.Count)
                {
                    m_tsgroups.Add(idx);
                    m_CalHF[idx - 1].IsUsed = true;
                    m_stations.Add(m_CalHF[idx - 1]);
                }
                else if (idx < 0 || idx > m_CalHF.Count)
                {
                    idx = 1;
                    m_tsgroups.Add(idx);
                    m_CalHF[idx - 1].IsUsed = true;
                    m_stations.Add(m_CalHF[idx - 1]);
                }
            }
            return m_tsgroups;
        }

        public void AddSeries(Station sta, EFDCChart chart, TimeSeriesData data, string title)
        {
        }
        /// <summary>
        /// Reads the period boxes into TBegin and TEnd. Text that does not parse gives 0, and a
        /// value outside TBEGIN..TEND falls back to that limit's default: with a run of 0 to 365
        /// days, an end of 400 becomes 365 and a start of -5 becomes 0. The entire-period box
        /// overrides both.
        /// </summary>
        private void UpdateData()
        {
            double.TryParse(tbTStart.Text, out TBegin);
            double.TryParse(tbTEnd.Text, out TEnd);
            double td = m_model.Timing.TEND;
            if (TBegin < m_model.Timing.TBEGIN || TBegin > td) { TBegin = m_model.Timing.TBEGIN; }
            if (TEnd < m_model.Timing.TBEGIN || TEnd > td) { TEnd = m_model.Timing.TEND; }
            if (cbEntirePeriodSelected.Checked) { TBegin = m_model.Timing.TBEGIN; TEnd = m_model.Timing.TEND; }
        }

        /// <summary>
        /// Pushes everything the dialog holds into the model: grid state into the stations, the
        /// station list into m_model.CalHF, then offset, tolerance, period and the reload flag into
        /// Calibration.
        /// </summary>
        private void UpdateDatabase()
        {
            UpdateBindingList(ref m_CalHF);
            m_model.CalHF = m_CalHF.ToList<Station>();

            float time = 0;
            // The offset is stored as typed, in days; text that does not parse stores 0.
            float.TryParse(tbTOff.Text, out time);
            calib.TimeOffset = time;

            float.TryParse(tbTTol.Text, out time);
            // Minutes to days: 15 minutes becomes 15 / 1440, about 0.0104.
            calib.TimeTol = time / 1440f;

            UpdateData();
            calib.TBegin = TBegin;
            calib.TEnd = TEnd;

            calib.ReloadResult = cbResults.Checked;
            // When reloading is requested the stations' loaded flags are cleared so the next plot
            // or statistics run reads the model again.
            foreach (Station sta in m_CalHF)
            {
                sta.IsModelLoaded = cbResults.Checked ? false : sta.IsModelLoaded;
                sta.IsDataLoaded = cbResults.Checked ? false : sta.IsModelLoaded;
            }
        }

        /// <summary>
        /// OK saves the grid and settings into the model before closing; Cancel closes without
        /// saving.
        /// </summary>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            UpdateDatabase();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Validates a row after any cell edit: the data-file cell turns pink when its path does
        /// not exist, X and Y turn pink and the row's Use box is cleared when the point lies
        /// outside the model grid, and the parameter cell turns pink and the Use box is cleared
        /// when GetParams cannot resolve the parameter name. Columns 1, 2 and 5 are X, Y and
        /// Parameter in the designer's order.
        /// </summary>
        private void dgvStations_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridViewRow row = dgvStations.Rows[e.RowIndex];
                DataGridViewCell m = row.Cells["FileDataH"];
                if (m.Value != null)
                {
                    string path = m.Value.ToString().ToUpper();
                    if (!String.IsNullOrEmpty(path) && path != "NA" && !File.Exists(path))
                    {
                        m.Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                    }
                    else
                    {
                        m.Style.BackColor = System.Drawing.Color.White;
                    }

                }

                DataGridViewCell x = row.Cells[1];
                DataGridViewCell y = row.Cells[2];

                double X = Utilities.ParseDbl(x.Value.ToString());
                double Y = Utilities.ParseDbl(y.Value.ToString());

                bool xy = m_model.Grid.isInside(X, Y);
                string EfdcVariableName = row.Cells[5].Value != null ? row.Cells[5].Value.ToString() : "";
                if (!xy)
                {
                    x.Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                    y.Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                    // Only a ticked box is unticked: Mono raises CellValueChanged (this handler)
                    // on every write, even of the same value.
                    if (!false.Equals(row.Cells["Id"].Value))
                        row.Cells["Id"].Value = false;
                }
                else
                {
                    x.Style.BackColor = System.Drawing.Color.White;
                    y.Style.BackColor = System.Drawing.Color.White;
                }

                int ID, UVType, K;
                ID = UVType = K = 0;
                EE_Calibration.GetParams(m_model, EfdcVariableName, ref ID, ref UVType, ref K);
                // GetParams reports an unknown parameter by setting ID to -999.
                if (ID == -999)
                {
                    row.Cells[5].Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                    if (!false.Equals(row.Cells["Id"].Value))
                        row.Cells["Id"].Value = false;
                    return;
                }
                else
                {
                    row.Cells[5].Style.BackColor = System.Drawing.Color.White;
                }
            }
        }

        /// <summary>
        /// Return in the station-count box applies the new count at once, as leaving the box does.
        /// </summary>
        private void dgvStations_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                tbNSta_Leave(sender, e);
            }
        }

        /// <summary>
        /// Keyboard shortcuts on the grid: the current cell's text becomes the search default;
        /// Ctrl+U, after confirmation, rewrites cells from the model's HF list; Ctrl+F highlights
        /// cells whose number equals the search value; Ctrl+H replaces text in cells.
        /// </summary>
        private void dgvStations_KeyUp(object sender, KeyEventArgs e)
        {
            int C = dgvStations.CurrentCell.ColumnIndex;
            int R = dgvStations.CurrentCell.RowIndex;
            if (C > 0 && C > 0 && dgvStations.CurrentCell.Value != null)
            {
                sFind = dgvStations.CurrentCell.Value.ToString(); m_diag.Text = sFind;
            }

            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.U)
            {
                if (MessageBox.Show("Do you want to update upstream value with downstream value?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
                {
                    // Rows are matched to m_model.CalHF by position, and a cell is overwritten
                    // only when it already holds a value.
                    for (int i = 0; i < dgvStations.Rows.Count; i++)
                    {
                        if (dgvStations.Rows[i].Cells["Aliasdata"].Value != null)
                            dgvStations.Rows[i].Cells["Aliasdata"].Value = m_model.CalHF[i].Name.ToString();
                        if (dgvStations.Rows[i].Cells["Xdata"].Value != null)
                            dgvStations.Rows[i].Cells["Xdata"].Value = m_model.CalHF[i].X.ToString();
                        if (dgvStations.Rows[i].Cells["Ydata"].Value != null)
                            dgvStations.Rows[i].Cells["Ydata"].Value = m_model.CalHF[i].Y.ToString();
                        if (dgvStations.Rows[i].Cells["EFDCID"].Value != null)
                            dgvStations.Rows[i].Cells["EFDCID"].Value = m_model.CalHF[i].K.ToString();
                        if (dgvStations.Rows[i].Cells["Depthdata"].Value != null)
                            dgvStations.Rows[i].Cells["Depthdata"].Value = m_model.CalHF[i].Depth.ToString();
                        if (dgvStations.Rows[i].Cells["EFDCParameternamedata"].Value != null)
                            dgvStations.Rows[i].Cells["EFDCParameternamedata"].Value = m_model.CalHF[i].FileData.ToString();
                        if (dgvStations.Rows[i].Cells["FileDataH"].Value != null)
                            dgvStations.Rows[i].Cells["FileDataH"].Value = m_model.CalHF[i].FileData.ToString();
                        if (dgvStations.Rows[i].Cells["Idata"].Value != null)
                            dgvStations.Rows[i].Cells["Idata"].Value = m_model.CalHF[i].FileData.ToString();
                        if (dgvStations.Rows[i].Cells["FileDataC"].Value != null)
                            dgvStations.Rows[i].Cells["FileDataC"].Value = m_model.CalHF[i].FileData.ToString();
                    }
                }
            }

            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.F)
            {
                frmDataSearch find = new frmDataSearch();
                bool cont = false;
                find.strFind = sFind;
                EVRALIX.Utilities.SetControlCenter(m_parent, find);
                if (find.ShowDialog(m_parent) == DialogResult.OK)
                {
                    double X = 0;
                    bool findParsed = double.TryParse(find.strFind, out X);
                    for (int j = 0; j < dgvStations.Rows.Count; j++)
                    {
                        for (int k = 0; k < dgvStations.ColumnCount; k++)
                        {
                            if (dgvStations.Rows[j].Cells[k].Value != null)
                            {
                                double V = 0;
                                // Find compares numerically. The search text and every cell are
                                // parsed as doubles, and text that does not parse matches nothing.
                                // Only the first match per row is highlighted.
                                if (findParsed && double.TryParse(dgvStations.Rows[j].Cells[k].Value.ToString(), out V) && V == X)
                                {
                                    cont = true;
                                    dgvStations.Rows[j].Cells[k].Style.BackColor = System.Drawing.Color.Black;
                                    dgvStations.Rows[j].Cells[k].Style.ForeColor = System.Drawing.Color.White;
                                    break;
                                }
                            }
                        }
                    }
                    if (!cont) { MessageBox.Show(EE_RecordNMatch, EE_Config.ApplicationName()); }
                }
            }

            // Replace works on lower-cased text: each cell containing the search string is set to
            // its lower-cased value with every occurrence replaced. Without Replace All only the
            // first matching cell in each row is changed.
            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.H)
            {
                frmDataSearch find = new frmDataSearch();
                find.strFind = sFind;
                string data = "";
                EVRALIX.Utilities.SetControlCenter(this, find);
                if (find.ShowDialog(this) == DialogResult.OK)
                {
                    sFind = find.strFind.ToLower();
                    for (int j = 0; j < dgvStations.Rows.Count; j++)
                    {
                        for (int k = 0; k < dgvStations.ColumnCount; k++)
                        {
                            if (dgvStations.Rows[j].Cells[k].Value != null)
                            {
                                data = dgvStations.Rows[j].Cells[k].Value.ToString().ToLower();
                                if (data.Contains(sFind) && !String.IsNullOrEmpty(sFind))
                                {
                                    dgvStations.Rows[j].Cells[k].Value = data.Replace(sFind, find.strReplace);
                                    if (!find.replaceAll)
                                    {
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
        /// After each rebind, colours missing data-file paths and copies IsUsed from the model's
        /// list into the Use column. CellValueChanged is detached during the loop so these writes
        /// do not run row validation, and reattached at the end.
        /// </summary>
        private void dgvStations_BindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            dgvStations.CellValueChanged -= dgvStations_CellValueChanged;

            for (int i = 0; i < dgvStations.Rows.Count && i < m_model.CalHF.Count; i++)
            {

                DataGridViewRow row = dgvStations.Rows[i];
                DataGridViewCell m = row.Cells["FileDataH"];

                if (m.Value != null)
                {
                    string path = m.Value.ToString().ToUpper();
                    if (!String.IsNullOrEmpty(path) && path != "NA" && !File.Exists(path))
                    {
                        m.Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                    }
                    else
                    {
                        m.Style.BackColor = System.Drawing.Color.White;
                    }

                }

                row.Cells["Id"].Value = m_model.CalHF[i].IsUsed;
            }
            dgvStations.CellValueChanged += dgvStations_CellValueChanged;
        }

        private void dgvStations_KeyDown_Delete(object sender, KeyEventArgs e)
        {
            DataGrid.dgvDataCalibration_KeyDown(sender, e, dgvStations);
        }

        /// <summary>
        /// Handles values the grid cannot convert. When the edited text is not a number and the
        /// column is one of X, Y, K, Depth, Parameter, Group or Class (indices 1 to 5, 7, 8), a
        /// warning is shown, only that cell is selected and the edit is kept open by cancelling.
        /// Other errors are left to the grid.
        /// </summary>
        private void dgvHF_DataError(object sender, DataGridViewDataErrorEventArgs anError)
        {
            int[] columns = new int[] { 1, 2, 3, 4, 5, 7, 8 };
            float out1;

            if (!float.TryParse(dgvStations.Rows[anError.RowIndex].Cells[anError.ColumnIndex].EditedFormattedValue.ToString(), out out1) && columns.Contains(anError.ColumnIndex))
            {
                MessageBox.Show(Constants.ValueIsInvalid, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvStations.ClearSelection();
                dgvStations.Rows[anError.RowIndex].Cells[anError.ColumnIndex].Selected = true;
                anError.Cancel = true;
            }
        }
        /// <summary>
        /// Copies grid state into the given station list: a station outside the model grid is
        /// unticked, each station's IsUsed is taken from its Use cell (null counts as false), its
        /// parameter is resolved by GetParams and it is flagged as HF. The option check boxes are
        /// then stored in Calibration and the station count box is refreshed.
        /// </summary>
        private void UpdateBindingList(ref BindingList<Station> calHF)
        {
            for (int i = 0; i < dgvStations.Rows.Count && i < calHF.Count; i++)
            {
                DataGridViewRow r = dgvStations.Rows[i];
                if (!m_model.Grid.isInside(calHF[i].X, calHF[i].Y))
                {
                    r.Cells["Id"].Value = false;
                }
                calHF[i].IsUsed = r.Cells["Id"].Value != null ? (bool)r.Cells["Id"].Value : false;
                EE_Calibration.GetParams(m_model, calHF[i], ComparisonType.HF, calHF[i].ViewParID, cbLoadExisting.Checked);
                calHF[i].isHF = true;

            }
            calib.isMultiColumn = cbMultiCol.Checked;
            calib.isGenExported = cbGenExported.Checked;
            calib.isLoadExisting = cbLoadExisting.Checked;
            calib.isEntireDataSeries = cbEntireModelSeriesData.Checked;
            calib.isEntireModelSeries = cbEntirePeriodSelected.Checked;
            calib.isUseLayout = cbUseLayout.Checked;

            tbNSta.Text = calHF.Count.ToString();

        }

        /// <summary>
        /// Reads chart settings from the first section that exists: the given section, then
        /// "Chart", then the HF chart section with "_1" appended if the given section was that
        /// name, or the HF chart section itself otherwise. If none exists the chart is left
        /// unchanged.
        /// </summary>
        private void ReadPlotConfigs(IniFile fi, EFDCChart chart, string Section, bool LoadData = false)
        {
            if (fi.ReadSection(Section).Count > 0)
            {
                chart.ReadIniFile(fi, Section, LoadData, false);
                return;
            }
            if (fi.ReadSection("Chart").Count > 0)
            {
                chart.ReadIniFile(fi, "Chart", LoadData, false);
                return;
            }
            if (Section == EFDCChartName.CalHF)
            {
                Section = Section + "_1";
            }
            else
            {
                Section = EFDCChartName.CalHF;
            }
            if (fi.ReadSection(Section).Count > 0)
            {
                chart.ReadIniFile(fi, Section, LoadData, false);
            }
        }

        /// <summary>
        /// Reads an Ini or a .Layout; paint each plot
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="Section"></param>
        /// <param name="sender"></param>
        /// <param name="LoadData">True to read time series</param>
        /// <param name="isLocation">True for read window locations</param>
        public void ReadIniFile(IniFile fi, string Section, object sender, bool LoadData = false, bool isLocation = true, bool isShow = true, IODiagnostic diag = null)
        {
            string Name = "Calibration Form";
            int grpCount = 0;
            int grpIdx = 0;
            bool isnewcfg = false; // Ini file

            // When the file names a model, UpdateModelPath may replace m_model and m_manager; the
            // -1 period defaults are then filled and TBegin and TEnd re-read from the new model.
            if (EE_Calibration.UpdateModelPath(fi, Section, isLocation, LoadData, ref m_manager, ref m_model))
            {
                this.Text = this.ToString();
                if (m_model.Calibration.TBegin == -1) { m_model.Calibration.TBegin = m_model.Timing.TBEGIN; }
                if (m_model.Calibration.TEnd == -1) { m_model.Calibration.TEnd = m_model.Timing.TEND; }

                TBegin = m_model.Calibration.TBegin;
                TEnd = m_model.Calibration.TEnd;
            }

            // Reuses the sending plot window, or creates one under the main form when the sender
            // is not a plot window.
            frmPlotCalibTS thisform;
            if (!(sender is frmPlotCalibTS) && m_parent is frmMain)
            {
                thisform = new frmPlotCalibTS(m_parent, m_model, ((frmMain)m_parent).Manager);
            }
            else
            {
                thisform = sender as frmPlotCalibTS;
            }

            thisform.Calitype = ComparisonType.HF;
            isnewcfg = fi.ReadBoolean(Section, FileIsNewKey, isnewcfg);


            List<EFDCChart> calhf = TS_General.CalHF;
            // The stored group count sizes m_tsgroups with zeros; a count of 3 gives [0, 0, 0].
            // The current group index falls back to 0 when out of range.
            grpCount = fi.ReadInteger(Section, FileGroupCountKey, grpCount);
            if (grpCount >= 1)
            {
                m_tsgroups = new List<int>(new int[grpCount]);
            }
            else
            {
                m_tsgroups = new List<int>();
            }

            grpIdx = thisform.GroupIdx >= 0 && thisform.GroupIdx < m_tsgroups.Count ? thisform.GroupIdx : 0;

            // With LoadData and more than one group, each group's number is read from the numbered
            // group key (defaulting to its position) and a new chart is read from the section
            // named Section_number; the stations are then bound and plotted through BindCalibData.
            if (LoadData)
            {
                if (grpCount > 1)
                {
                    calhf = new List<EFDCChart>();
                    m_tsgroups = new List<int>(new int[grpCount]);
                    for (int j = 1; j <= m_tsgroups.Count; j++)
                    {
                        EFDCChart chart = new EFDCChart();
                        if (m_parent is frmMain)
                            chart.PrePaint += new System.EventHandler<PaintEventArgs>((m_parent as frmMain).DrawWaterMark);
                        m_tsgroups[j - 1] = fi.ReadInteger(Section, FileGroupKey + "_" + j.ToString(), j);
                        calhf.Add(chart);
                        calhf[j - 1].ReadIniFile(fi, Section + "_" + m_tsgroups[j - 1], true, false);
                    }
                }
                else
                {
                    ReadPlotConfigs(fi, calhf[grpIdx], Section, LoadData);
                }

                if (diag == null)
                {
                    BindCalibData(thisform, null, m_diag, isLocation);
                }
                else
                {
                    BindCalibData(thisform, null, diag, isLocation);
                }
            }
            else
            {
                // Without LoadData only the current group's chart is read: from Section plus its
                // stored group number when a count exists, otherwise through ReadPlotConfigs.
                if (grpCount >= 1)
                {
                    calhf[grpIdx].ReadIniFile(fi, Section + "_" + fi.ReadInteger(Section, FileGroupKey + "_" + (grpIdx + 1), grpIdx + 1), LoadData, false);
                }
                else
                {
                    ReadPlotConfigs(fi, calhf[grpIdx], Section, LoadData);
                }
            }

            // The window's chart takes the current group's stored settings, and the window is
            // sized around the chart: 16 pixels wider and 120 taller when standalone, 69 taller
            // when hosted in a parent control.
            thisform.EFDC_Chart.Set_Properties(TS_General.CalHF[grpIdx], true, false, false, true);
            if (thisform.Parent == null)
            {
                thisform.Size = new Size(thisform.EFDC_Chart.cWidth + 16, thisform.EFDC_Chart.cHeight + 120);
            }
            else
            {
                thisform.Size = new Size(thisform.EFDC_Chart.cWidth + 16, thisform.EFDC_Chart.cHeight + 69);
            }

            // Window position and visibility are restored from the section under a key such as
            // "Calibration Form_HF", using this form's Tag.
            fi.ReadControl(thisform, Section, Name + "_" + this.Tag.ToString(), isLocation, isShow);
        }

        /// <summary>
        /// Binds the plot window to the groups read from a file. Each m_tsgroups value is treated
        /// as a 1-based row number: [2, 5] ticks and collects the stations at indices 1 and 4, and
        /// values outside 1..Count are skipped. The stations are then plotted, and when isEvent is
        /// true the window's events are wired and the window is shown.
        /// </summary>
        public void BindCalibData(object sender, EventArgs e, IODiagnostic diag ,bool isEvent)
        {
            if (!(sender is frmPlotCalibTS)) { return; }
            frmPlotCalibTS _thisbox = sender as frmPlotCalibTS;

            m_stations = new List<Station>();
            for (int j = 0; j < m_tsgroups.Count; j++)
            {
                if (m_tsgroups[j] > 0 && m_tsgroups[j] <= m_CalHF.Count)
                {
                    m_CalHF[m_tsgroups[j] - 1].IsUsed = true; m_stations.Add(m_CalHF[m_tsgroups[j] - 1]);
                }
            }

            _thisbox.Groups = m_tsgroups;
            _thisbox.ShowPage = true;
            this.m_diag = diag;
            if (isEvent)
            {
                _thisbox.OnPlotNext += new System.EventHandler(Plot);
                _thisbox.OnPlotPrev += new System.EventHandler(Plot);
                _thisbox.OncurStation += new System.EventHandler(Plot);
                _thisbox.OnSize += new System.EventHandler(OnSize);
                _thisbox.OnClose += new System.EventHandler(thisChartForm_OnClose);
                _thisbox.OnApply += new System.EventHandler(thisChartForm_OnApply);
                _thisbox.OnReset += new System.EventHandler(thisChartForm_OnReset);
                _thisbox.OnPlotSave += new System.EventHandler(thisChartForm_OnPlotSave);
                _thisbox.OnPlotLoad += new System.EventHandler(thisChartForm_OnPlotLoad);
            }
            Plot(_thisbox, e);

            if (isEvent)
            {
                if (_thisbox.Parent == null)
                {
                    EVRALIX.Utilities.SetControlCenter(this, _thisbox);
                    _thisbox.ShowDialog(this);
                }
                else
                {
                    _thisbox.Show();
                }
            }
        }

        private void frmCalibHF_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// F1 help and the title-bar help button both open the help for this form; marking the
        /// request handled stops it going further.
        /// </summary>
        private void frmCalib_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control ctl = (Control)sender;
            EVRALIX.CommonLib.ShowHelp(this);
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Opens the HF calibration help page in a separate 450 by 700 report window.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            frmReport frm = new frmReport("HF_Calib")
            {
                Size = new Size(450, 700)
            };
            frm.LoadFile(frmReport.DocPath(@"HF_Calib.htm"));
            frm.Show();
        }

        /// <summary>
        /// Applies a new station count typed in the box. A larger count appends blank HF stations:
        /// 5 stations and a count of 8 adds 3. A smaller count drops the tail: a count of 3 removes
        /// indices 3 and 4, and 0 removes all. An unchanged count returns without rebinding.
        /// </summary>
        private void tbNSta_Leave(object sender, EventArgs e)
        {
            int T = 0, N = 0;
            List<Station> calHF = new List<Station>();
            // Text that does not parse leaves T at 0.
            T = EVRALIX.Utilities.ParseInt(tbNSta.Text, T);
            if (T == m_CalHF.Count) { return; }
            if (T > m_CalHF.Count)
            {
                N = T - m_CalHF.Count;
                for (int j = 0; j < N; j++)
                {
                    Station s;
                    s = new Station(0);
                    s.Type = ComparisonType.HF;
                    m_CalHF.Add(s);
                }
            }
            else
            {
                N = m_CalHF.Count - T >= m_CalHF.Count ? m_CalHF.Count : m_CalHF.Count - T;
                calHF = m_CalHF.ToList();
                calHF.RemoveRange(T, N);
                m_CalHF = new BindingList<Station>(calHF);
            }

            UpdateBindingGrid(m_CalHF);
        }

        /// <summary>
        /// When the plot window is resized, the new chart width and height are applied to every
        /// group chart in TS_General.CalHF.
        /// </summary>
        private void OnSize(object sender, EventArgs e)
        {
            if (sender is frmPlotCalibTS)
            {
                frmPlotCalibTS f = sender as frmPlotCalibTS;
                EE_Calibration.ApplySize(f.EFDC_Chart.cWidth, f.EFDC_Chart.cHeight, TS_General.CalHF);
            }
        }

        /// <summary>
        /// The layout label and its file button are shown only while the layout option is ticked.
        /// </summary>
        private void cbUseLayout_CheckedChanged(object sender, EventArgs e)
        {
            lbLayout.Visible = cbUseLayout.Checked;
            btnLayout.Visible = cbUseLayout.Checked;
        }
        /// <summary>
        /// Lets the user pick a layout file, starting from the stored user layout when it exists,
        /// else the default layout file in the analysis folder. The choice is stored in
        /// LayoutFile[3], which Plot and TSPlots read; errors are shown in a message box.
        /// </summary>
        private void btnLayout_Click(object sender, EventArgs e)
        {
            try
            {
                string layoutf = FolderEE.CheckFolder(m_model.WorkPath, FolderEE.ANALYSIS);
                string f = Path.Combine(layoutf, FileDialogLayout);
                string userlayout = m_model.Calibration.LayoutFile[3];
                f = File.Exists(userlayout) ? userlayout : f;

                OpenFileDialog fd = new OpenFileDialog();
                fd.FileName = f;
                fd.InitialDirectory = File.Exists(f) ? Path.GetDirectoryName(f) : layoutf;
                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    m_model.Calibration.LayoutFile[3] = fd.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With the entire period ticked the start and end boxes are disabled, and UpdateData uses
        /// the full model run instead of their values.
        /// </summary>
        private void cbEntirePeriodSelected_CheckedChanged(object sender, EventArgs e)
        {
            tbTStart.Enabled = !cbEntirePeriodSelected.Checked;
            tbTEnd.Enabled = !cbEntirePeriodSelected.Checked;
        }

        private void cbGenExported_CheckedChanged(object sender, EventArgs e)
        {
            cbMultiCol.Enabled = cbGenExported.Checked;
        }

        /// <summary>
        /// Keeps the start date box in step with the typed day offset; text that does not parse
        /// shows the base date itself. The end box handler below does the same for the end date.
        /// </summary>
        private void tbTStart_TextChanged(object sender, EventArgs e)
        {
            double start = 0;
            double.TryParse(tbTStart.Text, out start);
            tbDStart.Text = m_model.Timing.DateBase.AddDays(start).ToString(StringConstants.FormatDateTime);
        }

        private void tbTEnd_TextChanged(object sender, EventArgs e)
        {
            double end = 0;
            double.TryParse(tbTEnd.Text, out end);
            tbDEnd.Text = m_model.Timing.DateBase.AddDays(end).ToString(StringConstants.FormatDateTime);
        }

        /// <summary>
        /// Writes the plot window's state under a section: model run ID and folder, window
        /// placement, then chart settings. The current group's shared chart first takes the
        /// window's chart settings. With more than one group, and unless the user declines when
        /// isAsk is set, the group count, a new-format flag and one numbered key per group are
        /// written, then each chart under Section_groupNumber, which ReadIniFile reads back.
        /// Otherwise a single chart is written under the plain section.
        /// </summary>
        public void WriteIniFile(StreamWriter fo, string Section, Form parent, List<int> Groups, bool isAsk = false)
        {
            fo.WriteLine(SectionFormat, Section);
            fo.WriteLine(modelIsLoadKey, m_model.RunID);
            fo.WriteLine(modelFolderKey, m_model.originalFolder);
            EVRALIX.IniWriter.WriteControl(fo, "Calibration Form", parent);

            int grpCount = 0;
            List<EFDCChart> calhf = TS_General.CalHF;
            int ic = ((frmPlotEEChart)parent).GroupIdx;
            TS_General.CalHF[ic].Set_Properties(((frmPlotCalibTS)parent).EFDC_Chart, true, false, false, true);

            if (Groups.Count > 1)
            {
                System.Windows.Forms.DialogResult ans = System.Windows.Forms.DialogResult.Yes;
                if (isAsk)
                {
                    ans = MessageBox.Show("Do you want to save all sections ?", "Question", MessageBoxButtons.YesNo);
                }
                if (ans == System.Windows.Forms.DialogResult.Yes)
                {
                    // For groups [1, 3] this writes a count of 2 and the group keys _1=1 and _2=3,
                    // then the two charts under Section_1 and Section_3.
                    fo.WriteLine(FileGroupCountKey + "={0}", Groups.Count);
                    fo.WriteLine(FileIsNewKey + "={0}", true);
                    grpCount = 1;
                    for (; grpCount <= Groups.Count; grpCount++)
                    {
                        fo.WriteLine(FileGroupKey + "_{0}={1}", grpCount, Groups[grpCount - 1]);
                    }
                    grpCount = 0;
                    foreach (EFDCChart grp in calhf)
                    {
                        grp.WriteIniFile(fo, Section + "_" + Groups[grpCount++], true);
                    }
                }
                else
                {
                    // Check Bound
                    if (ic > calhf.Count - 1) { ic = calhf.Count - 1; }
                    // The current index is clamped to the last chart and raised to 0 when negative
                    // and charts exist, so only that chart is written.
                    if (ic < 0 && calhf.Count > 0) { ic = 0; }
                    calhf[ic].WriteIniFile(fo, Section, false);
                }
            }
            else
            {
                // With one group, settings are written only when exactly one chart exists.
                if (calhf.Count == 1)
                {
                    calhf[0].WriteIniFile(fo, Section, false);
                }
            }
        }
    }
}
