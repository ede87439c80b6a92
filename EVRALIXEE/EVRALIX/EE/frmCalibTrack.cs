/*
 * Edits the list of calibration stations that are compared with model results, shows them in a
 * bound grid, and starts time-series plots, profile plots and statistics reports for the stations
 * ticked as used. The constructor fills m_CalTrack with new Station objects built from the model's
 * list, and grid edits land on those objects. UpdatePlotINFO moves the checkbox states from the
 * grid into the stations before each plot or report, and OK, like the plot paths, writes the list
 * back to m_model.CalTrack. Plotting fills the shared TS_General.CalCR or TS_General.CalCRP lists
 * with one chart per selected group and opens a plot form whose events come back here for paging,
 * resizing, applying settings and closing. m_tsgroups and m_stations are filled together by
 * GetTsGroup or BindCalibData and are read at the same index, the plot form's GroupIdx.
 * WriteIniFile and ReadIniFile store and restore chart settings per group in INI sections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EFDC;
using EVRALIX.EE;
using EVRALIX;

namespace EVRALIX.EE
{
    public partial class frmCalibTrack : Form
    {
        #region Variables
        //parent form
        protected Form m_parent;
        //EFDC Model
        protected Model m_model;
        //list selected stations
        protected List<int> m_tsgroups;
        //cruise
        protected Cruise m_cruise;
        /// <summary>
        /// Localized message text, fetched once when the form is created.
        /// </summary>
        protected string m_filenotfound = EVRALIX.lang.get_lang_msg(34);
        //list stations
        protected List<Station> m_stations = new List<Station>();
        //IODiagnostic
        protected IODiagnostic m_diag;
        /// <summary>
        /// Model manager behind the Manager property. ReadIniFile passes it by reference to
        /// EE_Calibration.UpdateModelPath, which can therefore replace it.
        /// </summary>
        protected ModelManager m_manager;
        protected BindingSource m_bs = new BindingSource();

        /// <summary>
        /// Working station list shown in the grid. Open_Click, txtCount_Leave and UpdatePlotINFO
        /// assign a new list to this field, so code must read the field again and not keep an older
        /// reference.
        /// </summary>
        protected BindingList<Station> m_CalTrack = new BindingList<Station>();
        /// <summary>
        /// Station position taken from a menu item tag in GetTsGroup. Several methods declare a
        /// local idx that hides this field.
        /// </summary>
        protected int idx;
        //profile plot is active
        private bool isPageFn;
        #endregion

        #region Properties
        /// <summary>
        /// Get/Set model manager
        /// </summary>
        public ModelManager Manager { get => m_manager; set => m_manager = value; }
        #endregion

        #region Constructor - Load - Save
        //constructor
        public frmCalibTrack(Form parent, Model model)
        {
            // Must run first, because every later line uses controls the designer creates.
            InitializeComponent();

            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            m_parent = parent;
            m_model = model;
            // The cruise helper is built once per form and later given the plot type and the
            // station file before each plot.
            m_cruise = new Cruise(model);

            // Turned off before the data source is set, so only the six designer columns appear,
            // each matched to a Station property by DataPropertyName.
            dgvCalTrack.AutoGenerateColumns = false;
            dgvCalTrack.TopLeftHeaderCell.Value = EVRALIX.lang.get_lang_msg(87);

            // Each model station is wrapped in a new Station built from it, so the grid's list
            // holds different objects from m_model.CalTrack. The model list is replaced only when
            // a method assigns m_CalTrack back to it.
            foreach(Station e in m_model.CalTrack)
            {
                m_CalTrack.Add(new Station(e));
            }
            
            dgvCalTrack.DataSource = m_CalTrack;

            // The count box starts at the number of rows; txtCount_Leave later grows or shrinks
            // the list to match the number typed.
            txtCount.Text = m_CalTrack.Count.ToString();
            // TimeTol is kept in days and shown in minutes: 0.25 days × 1440 gives 360.
            // Report_Click, PlotProfile and PlotStation_Click divide by 60 × 24 to turn the text
            // back into days.
            txtTol.Text = (m_model.Calibration.TimeTol * 1440).ToString();
            txtFilePath.Text = m_model.CalTrackStationFile;
            // Status text and progress go to the status strip through m_diag, which the plotting
            // helpers below share.
            m_diag = new IODiagnostic(statusStrip1, toolStripStatusLabel2, toolStripProgressBar1.ProgressBar, "");
            // This overrides the designer's CellSelect. It works because the text columns are set
            // NotSortable in the designer; DataGridView rejects ColumnHeaderSelect while any
            // column sorts automatically.
            dgvCalTrack.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }
        
        //plot graphic
        private void PrintSetting(object sender, EventArgs e, IODiagnostic diag, bool isEvent)
        {
            // The grid's checkbox states go into the stations first, then TypePlot 2 and the
            // station file prepare m_cruise for profile plots.
            UpdatePlotINFO(ref m_CalTrack);
            m_cruise.TypePlot = 2;
            if (File.Exists(m_model.CalTrackStationFile))
            {
                m_cruise.GetStation(m_model.CalTrackStationFile);
            }

            // A null sender, which ReadIniFile passes, or any other sender type stops here, after
            // only the preparation above.
            if (!(sender is frmPlotCalibVP))
                return;

            frmPlotCalibVP t = sender as frmPlotCalibVP;
            // The profile page is laid out as two charts in one column.
            t.MTChart.nRows = 2;
            t.MTChart.nCols = 1;
            t.ShowPage = true;
            t.ShowCruise = true;
            // With isPageFn true, PlotSaveSetting and PlotLoadSetting use the profile layout file.
            isPageFn = true;
            t.ShowSeries = false;
            t.Groups = m_tsgroups;
            // Handlers are added only when isEvent is true. A second call with true would attach
            // each handler again, and each event would then run its handler twice.
            if (isEvent)
            {
                t.OnPlotNextPage += new EventHandler(PlotNextCalibCRP);
                t.OnPlotPrevPage += new EventHandler(PlotNextCalibCRP);
                t.OncurPage += new EventHandler(PlotNextCalibCRP);
                t.OncurStation += new EventHandler(PlotNextCalibCRP);
                t.OnLayout += new EventHandler(Layout);
                t.OnPlotSave += new EventHandler(PlotSaveSetting);
                t.OnPlotLoad += new EventHandler(PlotLoadSetting);
                t.OnSize += new EventHandler(ChartPSize);
                t.OnClose += new EventHandler(PlotCRPClose);
                t.OnReset += new EventHandler(PlotReset);
                t.OnApply += new EventHandler(PlotApply);
            }

            // The first page is drawn before the form appears, with the same handler that paging
            // uses.
            PlotNextCalibCRP(t, e);
            if (isEvent)
            {
                // A plot form with no parent control is shown modally over this form; one hosted
                // in another control is shown modelessly.
                if (t.Parent == null)
                {
                    Utilities.SetControlCenter(this, t);
                    t.ShowDialog(this);
                }
                else
                {
                    t.Show();
                }
            }
        }

        //change layout multichart
        private void Layout(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibVP))
            {
                return;
            }

            frmPlotCalibVP frm = sender as frmPlotCalibVP;
            // The user is asked only when groups exist. On Yes, every profile chart in
            // TS_General.CalCRP takes the rows and columns of this form's chart, so a 3 × 2 layout
            // set on one page applies to all pages.
            if (m_tsgroups.Count > 0 && System.Windows.Forms.MessageBox.Show(EVRALIX.lang.get_lang_msg(1173), EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (MultiChart MT in TS_General.CalCRP)
                {
                    MT.nRows = frm.MTChart.nRows;
                    MT.nCols = frm.MTChart.nCols;
                }
            }
        }

        //bindding event
        private void BindingEvent(BindingList<Station> CalTrack)
        {
            // A new BindingSource wraps the given list. Clearing DataSource first makes the grid
            // drop its rows and rebuild them, which raises DataBindingComplete and so re-runs the
            // cell colouring.
            BindingSource bs = new BindingSource();
            bs.DataSource = CalTrack;
            dgvCalTrack.DataSource = null;
            dgvCalTrack.DataSource = bs;
            dgvCalTrack.RefreshEdit();
        }

        //apply change form
        private void ApplyChange()
        {
            // The loop is bounded by both the grid rows and m_model.CalTrack, so rows beyond the
            // model list keep their colour and checkbox.
            for (int i = 0; i < dgvCalTrack.Rows.Count && i < m_model.CalTrack.Count; i++)
            {
                DataGridViewRow r = dgvCalTrack.Rows[i];
                DataGridViewCell c = r.Cells[this.clmStationFile.Index];
                if (c.Value != null)
                {
                    string s = c.Value.ToString().ToUpper();

                    // Empty text and text equal to VP_Config.DataTimeColumn are exempt. Any other
                    // path with no file on disk is tinted light pink, and an existing one is set
                    // back to white.
                    if (!string.IsNullOrEmpty(s) && s != VP_Config.DataTimeColumn && !File.Exists(s))
                    {
                        c.Style.BackColor = Color.FromArgb(255, 224, 224);
                    }
                    else
                    {
                        c.Style.BackColor = Color.White;
                    }
                }
                // The used checkbox is rewritten from the station at the same index in m_CalTrack.
                r.Cells[this.clmIsUsed.Index].Value = m_CalTrack[i].IsUsed;
            }

            dgvCalTrack.RefreshEdit();
        }

        //select column
        private void dgvCalTrack_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a right click opens the parameter dialog. The pending edit is committed and the
            // checkbox states moved into the stations first, so the dialog works on the latest
            // values.
            if (e.Button == MouseButtons.Right)
            {
                dgvCalTrack.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
                UpdatePlotINFO(ref m_CalTrack);
                // Header clicks give RowIndex -1 and are ignored, as are rows past the end of the
                // list.
                if (e.RowIndex < 0 || e.RowIndex >= m_CalTrack.Count)
                {
                    return;
                }

                Station s = m_CalTrack[e.RowIndex];
                if (s == null)
                {
                    s = new Station(0);
                    s.Type = ComparisonType.CR;
                }

                frmCalibParams f = new frmCalibParams(m_model, s, ComparisonType.CR);
                EVRALIX.Utilities.SetControlCenter(this.m_parent, f);
                if (f.ShowDialog(this.m_parent) == DialogResult.OK)
                {
                    // The view-parameter code is rebuilt from the choices made in the dialog
                    // before the row, bound to the station, is refreshed.
                    s.GetViewParametersCode(m_model);
                    // ResetItem tells the binding list that this station changed, so the grid
                    // redraws its row.
                    m_CalTrack.ResetItem(e.RowIndex);

                    dgvCalTrack.RefreshEdit();
                }
            }
        }

        //paint
        private void dgvCalTrack_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            CustomDraw.DataGridViewRowID((DataGridView)sender, e);
        }

        //copy data
        private void Copy_Click(object sender, EventArgs e)
        {
            EVRALIX.DataGrid.CopyToClipboard(dgvCalTrack);
        }

        //paste data
        private void Paste_Click(object sender, EventArgs e)
        {
            // The paste helper receives a new List built from m_CalTrack, holding the same Station
            // objects, together with the CR comparison type.
            EE_Calibration.PasteFromClipboard(dgvCalTrack, ComparisonType.CR, m_CalTrack.ToList());
        }

        //insert row to current datagrid
        private void InsertRow(object sender, EventArgs e)
        {
            if (dgvCalTrack.SelectedCells.Count == 0)
            {
                return;
            }

            // Collects the distinct selected rows and keeps the smallest selected row index in
            // max. With cells selected in rows 4, 2 and 6, max ends as 2.
            List<int> rows = new List<int>();
            int max = -1;
            foreach (DataGridViewCell c in dgvCalTrack.SelectedCells)
            {
                if (!rows.Contains(c.RowIndex))
                    rows.Add(c.RowIndex);

                if (max < 0)
                    max = c.RowIndex;
                else
                    max = max > c.RowIndex ? c.RowIndex : max;
            }

            // When that index lies inside the list, the entry inserted is the station already at
            // that index, so both rows then refer to one object and an edit to either shows in
            // both. A new CR station is used only when the index is past the end.
            Station sm = new Station(0);
            sm.Type = ComparisonType.CR;
            if (max < m_CalTrack.Count)
                sm = m_CalTrack[max];

            m_CalTrack.Insert(max++, sm);
            // The grid is rebound to show the new row, and the count box follows the grid's row
            // count.
            BindingEvent(m_CalTrack);
            txtCount.Text = dgvCalTrack.RowCount.ToString();
        }

        //delete entire rows
        private void DeleteRows(object sender, EventArgs e)
        {
            if (dgvCalTrack.SelectedCells.Count == 0)
                return;

            // Rows are removed through the grid by the shared DataGrid helper, and the count box
            // is then refreshed from the grid.
            DataGrid.DeleteEntireRows(dgvCalTrack);
            txtCount.Text = dgvCalTrack.RowCount.ToString();
        }

        //open cal file
        private void Open_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog d = new OpenFileDialog();
                d.Title = EVRALIX.lang.get_lang_msg(23);
                d.Filter = EVRALIX.EFDC.Constants.EE_ListofFilesforOpen;
                // FilterIndex is 1-based, so this selects the second entry of the filter string.
                d.FilterIndex = 2;
                d.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder(m_model.AnalysisPath);
                if (d.ShowDialog(this) == DialogResult.OK)
                {
                    // The IniFile is disposed when this block ends. Stations come from the section
                    // named by VP_Config.DataTimeColumn, and the station file path comes from the
                    // CalTrackStationFile key of the same section, empty when the key is missing.
                    using (IniFile fi = new IniFile(d.FileName))
                    {
                        m_CalTrack = new BindingList<Station>(EE_Calibration.Read_EE_Calib(m_model, fi, VP_Config.DataTimeColumn, EVRALIX.EFDC.Constants.EE_ListofFilesforOpen, ComparisonType.CR));
                        m_model.CalTrackStationFile = fi.ReadString(VP_Config.DataTimeColumn, "CalTrackStationFile", "");
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(d.FileName));
                        // m_CalTrack now refers to a new list, so the grid must be rebound before
                        // the count box is refreshed.
                        BindingEvent(m_CalTrack);
                        txtCount.Text = dgvCalTrack.RowCount.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while choosing or reading the file is shown in an error box.
                MessageBox.Show(ex.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //save cal file
        private void Save_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog d = new SaveFileDialog();
                d.Title = EVRALIX.lang.get_lang_msg(22);
                d.Filter = EVRALIX.EFDC.Constants.EE_ListofFilesforOpen;
                d.FilterIndex = 2;
                d.FileName = EVRALIX.lang.get_lang_msg(23);
                d.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder(m_model.AnalysisPath);
                if (d.ShowDialog(this) == DialogResult.OK)
                {
                    StreamWriter fo;
                    try
                    {
                        using (fo = new StreamWriter(d.FileName))
                        {
                            // The file begins with a header line from a localized format filled
                            // with VP_Config.DataTimeColumn, then a line with a name and the
                            // station count, then the station records that EE_Calibration writes
                            // using the grid's KC value.
                            fo.WriteLine(EVRALIX.lang.get_lang_msg(46), VP_Config.DataTimeColumn);
                            fo.WriteLine("{0},{1}", "Calibrationw", m_CalTrack.Count);
                            EE_Calibration.Write_EE_File(fo, m_CalTrack.ToList(), m_model.Grid.KC, "Calibration", ComparisonType.CR);
                        }
                    }

                    catch (Exception ex)
                    {
                        // A write failure is reported with the file name. Even then, the working
                        // folder still moves to the chosen folder below.
                        EVRALIX.CommonLib.ShowReadWriteFileError(d.FileName, ex, true);
                    }

                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(d.FileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //plot report
        private void Report_Click(object sender, EventArgs e)
        {
            // A used USGS-format row whose station file is missing stops the report here.
            if (!CheckUseProfileStations())
            {
                return;
            }

            // float.TryParse sets tol to 0 when txtTol does not parse, replacing the 15 set on the
            // line above.
            float tol = 15;
            m_model.isCalViewMenu = false;
            float.TryParse(txtTol.Text, out tol);
            IODiagnostic diag = new IODiagnostic(statusStrip1, toolStripStatusLabel2, toolStripProgressBar1.ProgressBar, "");
            Cursor = Cursors.WaitCursor;
            Calibration cal = new Calibration();
            // Converts minutes back to days: 15 / 1440 ≈ 0.0104. This tolerance goes only to the
            // new Calibration object; m_model.Calibration.TimeTol is left unchanged here.
            cal.TimeTol = tol / (60.0f * 24.0f);
            diag.Text = EVRALIX.lang.get_lang_msg(35);
            UpdatePlotINFO(ref m_CalTrack);
            // Rebuilds m_tsgroups and m_stations from the used stations. With none selected, no
            // statistics are computed and no report opens.
            m_tsgroups = GetTsGroup(sender);
            if (m_tsgroups == null || m_tsgroups.Count == 0)
                return;
            // TypePlot 1 is the setting the time-series paths use; the profile paths set 2.
            m_cruise.TypePlot = 1;

            if (File.Exists(m_model.CalTrackStationFile))
            {
                m_cruise.GetStation(m_model.CalTrackStationFile);
            }
            // Statistics for the CR comparison are computed over the stations in m_stations, with
            // the cruise stations prepared above.
            cal.CalibrationCruiseStatistics(m_model, diag, m_stations, m_cruise, ComparisonType.CR, false, 0);
            m_diag.Text = "";
            m_diag.Done();

            frmReportsOpts f = new frmReportsOpts(m_model, m_stations, ComparisonType.CR, null);
            Cursor = Cursors.Default;
            Utilities.SetControlCenter(this, f);
            f.ShowDialog(this);
            // Records a usage code once the report dialog has closed.
            EVRALIX.TrackLogs.InsertCode(117003, "");
        }

        //ckeck Use Profile Stations
        private bool CheckUseProfileStations()
        {
            for (int i = 0; i < dgvCalTrack.Rows.Count; i++)
            {
                // Cells that are empty, or hold text that bool.TryParse rejects, count as false,
                // so such rows never block the check.
                bool IsUsed = false;
                bool isUSGS = false;
                if (dgvCalTrack.Rows[i].Cells[this.clmIsUsed.Index].Value != null)
                {
                    bool.TryParse(dgvCalTrack.Rows[i].Cells[this.clmIsUsed.Index].Value.ToString(), out IsUsed);
                }

                if (dgvCalTrack.Rows[i].Cells[this.clmIsUSGS.Index].Value != null)
                {
                    bool.TryParse(dgvCalTrack.Rows[i].Cells[this.clmIsUSGS.Index].Value.ToString(), out isUSGS);
                }

                // One station file, the path in txtFilePath, serves every USGS row. The first row
                // that is both used and USGS while that file is missing shows the warning and
                // fails the whole check.
                if (isUSGS && IsUsed && !File.Exists(txtFilePath.Text))
                {
                    MessageBox.Show(EVRALIX.lang.get_lang_msg(34), EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            return true;
        }

        //plot time series
        private void PlotProfile(object sender, EventArgs e)
        {
            // Wired to btnPlotTS in the designer, so this starts the time-series plot.
            if (!CheckUseProfileStations())
            {
                return;
            }

            m_model.isCalViewMenu = false;
            // Pushes the working stations and the tolerance into the model before plotting, as OK
            // does for the stations.
            m_model.CalTrack = m_CalTrack.ToList();
            float tol = 0;
            float.TryParse(txtTol.Text, out tol);
            // Minutes to days, as in Report_Click; unparsable text stores 0.
            m_model.Calibration.TimeTol = tol / (60.0f * 24.0f);
            UpdatePlotINFO(ref m_CalTrack);
            // Passing the non-null e makes Plots_Click choose the frmPlotCalibTS constructor that
            // takes this form as owner.
            this.Plots_Click(sender, e);
            EVRALIX.TrackLogs.InsertCode(117001, "");
        }

        //plot graphic
        public void Plots_Click(object sender, EventArgs e)
        {
            // TypePlot 1 and the station file prepare m_cruise for time-series plots.
            m_cruise.TypePlot = 1;
            if (File.Exists(m_model.CalTrackStationFile))
            {
                m_cruise.GetStation(m_model.CalTrackStationFile);
            }
            // m_tsgroups and m_stations are rebuilt here; with no selected station, no plot form
            // opens.
            m_tsgroups = GetTsGroup(sender);
            if (m_tsgroups == null || m_tsgroups.Count == 0)
                return;

            frmPlotCalibTS t;
            // A null e selects the constructor that takes the main form and its manager. That
            // branch casts m_parent to frmMain, so it requires that parent type.
            if (e == null)
            {
                t = new frmPlotCalibTS(this.m_parent, m_model, ((frmMain)m_parent).Manager, null);
            }
            else
            {
                t = new frmPlotCalibTS(this, m_model);
            }

            t.Groups = m_tsgroups;
            t.ShowPage = true;
            // Next, previous and station jumps all redraw through PlotNextCal, which reads the
            // form's GroupIdx.
            t.OnPlotNext += new EventHandler(PlotNextCal);
            t.OnPlotPrev += new EventHandler(PlotNextCal);
            t.OncurStation += new EventHandler(PlotNextCal);
            // With isPageFn false, saving and loading settings use the time-series layout file.
            isPageFn = false;

            t.OnPlotSave += new EventHandler(PlotSaveSetting);
            t.OnPlotLoad += new EventHandler(PlotLoadSetting);
            t.OnSize += new EventHandler(ChartSize);
            t.OnClose += new EventHandler(PlotCRClose);
            t.OnReset += new EventHandler(ResetLayout);
            t.OnApply += new EventHandler(ResetAll);
            // TS_General.CalCR is replaced with one new chart per selected group, in m_tsgroups
            // order. The size, apply and close handlers reach these charts by the same index.
            TS_General.CalCR = new List<EFDCChart>();
            for (int i = 0; i < m_tsgroups.Count; i++)
            {
                EFDCChart cr = new EFDCChart();
                cr.UpdateSize = false;

                if (this.m_parent is frmMain)
                {
                    // Charts created under the main form get its watermark painted before each
                    // paint.
                    cr.PrePaint += (this.m_parent as frmMain).DrawWaterMark;
                }
                    
                     cr.ShowBox = false;
                // Bottom axis labels are fixed at two decimals, since automatic precision is
                // turned off on the next line.
                cr.BottomAxis.Format = "F2";
                cr.BottomAxis.AutoPrecision = false;
                TS_General.CalCR.Add(cr);
            }

            // When layout use is on, the custom file in LayoutFile[7] wins if it exists; otherwise
            // the default time-series layout in the layout folder is used.
            if (m_model.Calibration.isUseLayout)
            {
                string layfolder = FolderEE.CheckFolder(m_model.WorkPath, EVRALIX.lang.get_lang_msg(20));
                string layfile = Path.Combine(layfolder, EE_Config.ModelLayoutFormatFileName);
                string setlayfile = m_model.Calibration.LayoutFile[7];
                layfile = File.Exists(setlayfile) ? setlayfile : layfile;

                EE_Calibration.UpdateLayoutTSfromfile(sender, m_model, m_tsgroups, TS_General.CalCR, layfile, m_diag);
            }

            // The first group is drawn before the form is shown.
            PlotNextCal(t, e);
            if (t.Parent == null)
            {
                Utilities.SetControlCenter(this, t);
                t.ShowDialog(this);
            }
            else
            {
                t.Show();
            }
        }

        //plot next calibration
        private void PlotNextCal(object sender, EventArgs e)
        {
            // Redraws the time-series chart for the form's current group. It is called once
            // directly and then on each paging or station event.
            if (!(sender is frmPlotCalibTS))
                return;

            frmPlotCalibTS frm = sender as frmPlotCalibTS;
            int idx = frm.GroupIdx;
            // A GroupIdx outside m_tsgroups falls back to the first group.
            if (idx < 0 || idx >= m_tsgroups.Count)
            {
                idx = 0;
            }

            // curidx is the zero-based station number behind the group: a group value of 4 gives
            // 3, and 0 or less gives 0. It feeds the section name and the title, which show curidx
            // + 1.
            int curidx = m_tsgroups[idx] > 0 ? m_tsgroups[idx] - 1 : 0;
            frm.Calitype = ComparisonType.CR;
            frm.LayoutFile = EE_Config.ModelLayoutFileName;
            frm.LayoutFilter = EE_Config.CalibrationFilterName;
            // Section names are "Calib" followed by the 1-based station number, formatted with
            // Utilities.FloatSymbolFormat4.
            frm.Section = "Calib" + (curidx + 1).ToString(EVRALIX.Utilities.FloatSymbolFormat4());
            string cafn = "";
            this.Cursor = Cursors.WaitCursor;

            float tol = 15;
            float.TryParse(txtTol.Text, out tol);
            this.Cursor = Cursors.WaitCursor;
            if (curidx < 0)
            {
                curidx = 0;
            }

            // Model results are loaded for every station in m_stations. The last argument is true
            // here and false in the profile path.
            m_model.Calibration.CalibrationLoadModel(m_model, m_stations, m_diag, ComparisonType.CR, -1, -1, true);
            // m_stations is indexed with the same idx as m_tsgroups, so both lists must hold the
            // stations in the same order.
            Station s = m_stations[idx];
            EFDCChart ts = frm.EFDC_Chart;
            ChartAxis axisbottom = ts.BottomAxis;
            ChartAxis axisleft = ts.LeftAxis;
            ts.UpdateSize = false;

            axisbottom.Visible = true;
            axisleft.Visible = true;
            // Both unit slots of the bottom axis are days, matching the date title.
            axisbottom.Units = new EVRALIX.Units[] { new UnitTimeDay(), new UnitTimeDay() };
            axisbottom.Title.Text = "Date";

            m_diag.Text = EVRALIX.lang.get_lang_msg(2592);
            // Series and comments are cleared so nothing from the previously shown station
            // remains.
            ts.Series.Clear();
            ts.Comments.Clear();

            // The export file name is recomputed with the VP comparison type before the chart
            // takes it.
            s.UpdateFileName(ComparisonType.VP, "");
            ts.FileName = s.FileExport;
            //plot graphic next station
            EE_Calibration.PlottingStationCR(m_model, s, ts, idx, ref cafn, m_diag);
            // The comment pictures are rebuilt only when the station has a result.
            if (s.Result != null)
            {
                //update picture panel
                frm.RemovePicComments();
                ts.Invalidate();
                frm.InitPicComments();
            }
            // update main title
            ts.MainTitle.Text = m_model.Title;
            ts.SubTitle.Text = EVRALIX.lang.get_lang_msg(44);
            // The title comes from a localized format filled with a localized label and the
            // 1-based station number.
            string MTitle = string.Format(EE_Config.ModelPlotTitle(), EVRALIX.lang.get_lang_msg(47), curidx + 1);

            string folder;
            string ltcafn = "";
            // Same layout file choice as in Plots_Click: the custom file in slot 7 when it exists,
            // else the default.
            if (m_model.Calibration.isUseLayout)
            {
                folder = FolderEE.CheckFolder(m_model.WorkPath, EVRALIX.lang.get_lang_msg(20));
                ltcafn = Path.Combine(folder, EE_Config.ModelLayoutFormatFileName);

                string setlayfile = m_model.Calibration.LayoutFile[7];
                ltcafn = File.Exists(setlayfile) ? setlayfile : ltcafn;
            }

            // The axes are updated, the layout is applied for this group, and then the series axes
            // are updated, so the layout step sits between the two axis updates.
            frm.UpdateAxis(true, false);
            EE_Calibration.UpdateLayoutTS(frm, m_model, ts, TS_General.CalCR, ltcafn, MTitle, idx, m_diag, false);
            frm.UpdateSeriesAxis();
            folder = FolderEE.CheckFolder(m_model.WorkPath, EVRALIX.lang.get_lang_msg(9));
            // The chart is exported into a folder under WorkPath, using the file name cafn that
            // PlottingStationCR filled through ref.
            frm.ExportGraphic(Path.Combine(folder, cafn), false);

            m_diag.Text = "";
            m_diag.Done();
            this.Cursor = Cursors.Default;
            // The model's list is refreshed after every draw, so it follows the working stations
            // while plotting.
            m_model.CalTrack = m_CalTrack.ToList();
        }

        //plot next profile
        private void PlotNextCalibCRP(object sender, EventArgs e)
        {
            // Profile counterpart of PlotNextCal, drawing the form's current group as a multichart
            // page.
            if (!(sender is frmPlotCalibVP))
                return;

            this.Cursor = Cursors.WaitCursor;
            frmPlotCalibVP frm = sender as frmPlotCalibVP;
            int idx = frm.GroupIdx;
            string cafn = "";
            if (idx < 0 || idx >= m_tsgroups.Count)
            {
                idx = 0;
            }

            int curidx = m_tsgroups[idx] > 0 ? m_tsgroups[idx] - 1 : 0;
            MultiChart ts = frm.MTChart;
            ts.UpdateSize = false;
            if (ts == null)
                return;

            m_diag.Text = EVRALIX.lang.get_lang_msg(36);
            if (curidx < 0)
            {
                curidx = 0;
            }

            // The multichart gets a new chart list, so charts from the previous page are dropped.
            ts.ListCharts = new List<EFDCChart>();
            m_model.Calibration.CalibrationLoadModel(m_model, m_stations, m_diag, ComparisonType.CR, -1, -1, false);
            Station s = m_stations[idx];
            // A station without cruise data or cruise result cannot be drawn as a profile. The
            // status bar is reset, a message naming the station is shown, and nothing is exported.
            if (s.CruiseData == null || s.CruiseResult == null)
            {
                this.Cursor = Cursors.Default;
                // DoEvents lets the cursor change and the status reset take effect before the
                // message box blocks.
                System.Windows.Forms.Application.DoEvents();
                m_diag.Text = "";
                m_diag.Done();
                MessageBox.Show(EVRALIX.lang.get_lang_msg(90) + s.Name + EVRALIX.lang.get_lang_msg(37));
                return;
            }

            ts.FileName = s.FileExport;

            //plot graphic next profile
            EE_Calibration.PlottingStationCRP(m_model, s, ts, frm, m_cruise, idx, ref cafn, m_diag);

            //update main title
            string MTitle = string.Format(EE_Config.ModelPlotTitle(), EVRALIX.lang.get_lang_msg(38), curidx + 1);
            string folder;
            string ltcafn = "";
            if (m_model.Calibration.isUseLayout)
            {
                folder = FolderEE.CheckFolder(m_model.WorkPath, EVRALIX.lang.get_lang_msg(20));
                ltcafn = Path.Combine(folder, EE_Config.ModelLayoutFormatFileNameP);

                // Slot 5 of LayoutFile holds the custom profile layout, used when that file
                // exists.
                string setlayfile = m_model.Calibration.LayoutFile[5];
                ltcafn = File.Exists(setlayfile) ? setlayfile : ltcafn;
            }

            EE_Calibration.UpdateLayout(m_model, ts, TS_General.CalCRP, ltcafn, MTitle, idx, frm, this.m_parent, m_diag);

            this.Cursor = Cursors.Default;
            System.Windows.Forms.Application.DoEvents();

            folder = FolderEE.CheckFolder(m_model.WorkPath, EVRALIX.lang.get_lang_msg(8));

            // The page is exported into a folder under WorkPath, named from cafn as filled by
            // PlottingStationCRP.
            frm.ExportGraphic(Path.Combine(folder, cafn), false, true);

            m_diag.Text = "";
            m_diag.Done();
            m_model.CalTrack = m_CalTrack.ToList();
        }

        //plot profile
        private void PlotStation_Click(object sender, EventArgs e)
        {
            // Wired to btnPlotProfile in the designer. Unlike PlotProfile, it does not write
            // m_CalTrack to m_model.CalTrack before plotting; PlotNextCalibCRP does that after
            // each draw.
            if (!CheckUseProfileStations())
            {
                return;
            }

            m_model.isCalViewMenu = false;
            UpdatePlotINFO(ref m_CalTrack);
            float tol = 0;
            float.TryParse(txtTol.Text, out tol);
            // Minutes to days; unparsable text stores 0.
            m_model.Calibration.TimeTol = tol / (60.0f * 24.0f);

            ProfilePlot_Click(sender, e);
        }

        //plot profile
        public void ProfilePlot_Click(object sender, EventArgs e)
        {
            // TypePlot 2 and the station file prepare m_cruise for profile plots.
            m_cruise.TypePlot = 2;
            if (File.Exists(m_model.CalTrackStationFile))
            {
                m_cruise.GetStation(m_model.CalTrackStationFile);
            }

            // With no selected station, no plot form opens.
            m_tsgroups = GetTsGroup(sender);
            if (m_tsgroups == null || m_tsgroups.Count == 0)
                return;

            frmPlotCalibVP t;
            if (e == null)
            {
                // The null-e branch casts m_parent to frmMain, so it requires that parent type.
                t = new frmPlotCalibVP((frmMain)m_parent, m_model);
            }
            else
            {
                t = new frmPlotCalibVP(this, m_model);
            }

            t.ShowCruise = true;
            isPageFn = true;
            // Each profile page shows two charts in one column, and isPageFn above makes settings
            // use the profile layout file.
            t.MTChart.nRows = 2;
            t.MTChart.nCols = 1;
            t.ShowPage = true;
            t.ShowSeries = false;
            t.Groups = m_tsgroups;
            // Every paging and station event redraws through PlotNextCalibCRP, which reads the
            // form's GroupIdx.
            t.OnPlotNextPage += new EventHandler(PlotNextCalibCRP);
            t.OnPlotPrevPage += new EventHandler(PlotNextCalibCRP);
            t.OncurPage += new EventHandler(PlotNextCalibCRP);
            t.OncurStation += new EventHandler(PlotNextCalibCRP);
            t.OnLayout += new EventHandler(Layout);
            t.OnPlotSave += new EventHandler(PlotSaveSetting);
            t.OnPlotLoad += new EventHandler(PlotLoadSetting);
            t.OnSize += new EventHandler(ChartPSize);
            t.OnClose += new EventHandler(PlotCRPClose);
            t.OnReset += new EventHandler(PlotReset);
            t.OnApply += new EventHandler(PlotApply);
            // TS_General.CalCRP gets one new multichart per selected group, in m_tsgroups order,
            // for the layout, size, apply and close handlers.
            TS_General.CalCRP = new List<MultiChart>();
            for (int i = 0; i < m_tsgroups.Count; i++)
            {
                MultiChart mt = new MultiChart();
                mt.UpdateSize = false;
                if (this.m_parent is frmMain)
                {
                    mt.PrePaint += (this.m_parent as frmMain).DrawWaterMark;
                }
                 
                TS_General.CalCRP.Add(mt);
            }
            // When layout use is on, the custom profile file in LayoutFile[5] wins if it exists;
            // otherwise the default profile layout in the layout folder is used.
            if (m_model.Calibration.isUseLayout)
            {
                string layfolder = FolderEE.CheckFolder(m_model.WorkPath, EVRALIX.lang.get_lang_msg(20));
                string layfile = Path.Combine(layfolder, EE_Config.ModelLayoutFormatFileNameP);
                string setlayfile = m_model.Calibration.LayoutFile[5];
                layfile = File.Exists(setlayfile) ? setlayfile : layfile;

                EE_Calibration.UpdateLayoutVPfromfile(sender, m_model, m_tsgroups, TS_General.CalCRP, layfile, m_diag);
            }

            PlotNextCalibCRP(t, e);
            if (t.Parent == null)
            {
                Utilities.SetControlCenter(this, t);
                t.ShowDialog(this);
            }
            else
            {
                t.Show();
            }
        }

        //ok
        private void ok_Click(object sender, EventArgs e)
        {
            // The checkbox states go into the stations before the list is written to the model,
            // and the station file path in txtFilePath is saved too. btnOK's DialogResult is OK,
            // so a caller that showed this form modally receives OK.
            UpdatePlotINFO(ref m_CalTrack);
            m_model.CalTrack = m_CalTrack.ToList();
            m_model.CalTrackStationFile = txtFilePath.Text;
            this.Close();
        }

        //cancel
        private void cancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything to the model, so the working stations are dropped.
            this.Close();
        }

        //validate station file and parameters
        private void dgvCalTrack_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header changes, with RowIndex -1, are ignored.
            if (e.RowIndex >= 0)
            {
                DataGridViewRow r = dgvCalTrack.Rows[e.RowIndex];
                DataGridViewCell c = r.Cells[this.clmStationFile.Index];
                if (c.Value != null)
                {
                    // Same file-colouring rule as ApplyChange: only a non-empty path, other than
                    // VP_Config.DataTimeColumn, that does not exist is tinted.
                    string s = c.Value.ToString().ToUpper();

                    if (!string.IsNullOrEmpty(s) && s != VP_Config.DataTimeColumn && !File.Exists(s))
                    {
                        c.Style.BackColor = Color.FromArgb(255, 224, 224);
                    }
                    else
                    {
                        c.Style.BackColor = Color.White;
                    }
                }

                // GetParams fills the row, column and layer from the Params text through ref, and
                // this method treats irow == -999 as text it could not resolve. An empty Params
                // cell is passed as empty text.
                int irow = 0, icol = 0, ilevel = 0;
                string val = "";
                if (r.Cells[this.clmParams.Index].Value != null)
                    val = r.Cells[this.clmParams.Index].Value.ToString();

                EE_Calibration.GetParams(m_model, val, ref irow, ref icol, ref ilevel);

                if (irow == -999)
                {
                    // Cell index 5 is the used-checkbox column, the sixth column added in the
                    // designer. It is tinted, and unticked, so a station with unresolved
                    // parameters drops out of plots.
                    r.Cells[5].Style.BackColor = Color.FromArgb(255, 224, 224);
                    // Only a ticked box is unticked: Mono raises CellValueChanged (this handler) on
                    // every write, even of the same value.
                    if (!false.Equals(r.Cells[this.clmIsUsed.Index].Value))
                        r.Cells[this.clmIsUsed.Index].Value = false;
                }
                else
                {
                    r.Cells[5].Style.BackColor = Color.White;
                }
            }
        }

        //apply number of stations on enter
        private void txtCount_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the count just as leaving the box does.
            if (e.KeyCode == Keys.Return)
            {
                txtCount_Leave(sender, e);
            }
        }

        //update/find/replace
        private void dgvCalTrack_KeyUp(object sender, KeyEventArgs e)
        {
            // The current cell gives the column and row; the prefill below uses them.
            int i = this.dgvCalTrack.CurrentCell.ColumnIndex;
            int j = this.dgvCalTrack.CurrentCell.RowIndex;
            string value = "";
            // The current cell's text, except in column 0, prefills the find dialog and is shown
            // in the status bar.
            if ((i > 0) && (i > 0) && (this.dgvCalTrack.CurrentCell.Value != null))
            {
                value = this.dgvCalTrack.CurrentCell.Value.ToString();
                m_diag.Text = value;
            }
            // Ctrl+U, after a Yes, restores each row from m_model.CalTrack at the same index,
            // rewriting only cells that already hold a value. The model list needs at least as
            // many entries as the grid has rows.
            if (e.Control && (e.KeyCode == Keys.U))
            {
                if (System.Windows.Forms.MessageBox.Show(EVRALIX.lang.get_lang_msg(2580), EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
                {
                    for (int k = 0; k < this.dgvCalTrack.Rows.Count; k++)
                    {
                        if (this.dgvCalTrack.Rows[k].Cells[this.clmName.Index].Value != null)
                        {
                            this.dgvCalTrack.Rows[k].Cells[this.clmName.Index].Value = this.m_model.CalTrack[k].Name.ToString();
                        } if (this.dgvCalTrack.Rows[k].Cells[this.clmIsUSGS.Index].Value != null)
                        {
                            this.dgvCalTrack.Rows[k].Cells[this.clmIsUSGS.Index].Value = this.m_model.CalTrack[k].isUSGSFormat.ToString();
                        } if (this.dgvCalTrack.Rows[k].Cells[this.clmInfo.Index].Value != null)
                        {
                            this.dgvCalTrack.Rows[k].Cells[this.clmInfo.Index].Value = this.m_model.CalTrack[k].Info.ToString();
                        } if (this.dgvCalTrack.Rows[k].Cells[this.clmStationFile.Index].Value != null)
                        {
                            this.dgvCalTrack.Rows[k].Cells[this.clmStationFile.Index].Value = this.m_model.CalTrack[k].FileData.ToString();
                        } if (this.dgvCalTrack.Rows[k].Cells[this.clmParams.Index].Value != null)
                        {
                            this.dgvCalTrack.Rows[k].Cells[this.clmParams.Index].Value = this.m_model.CalTrack[k].Params;
                        } if (this.dgvCalTrack.Rows[k].Cells[this.clmIsUsed.Index].Value != null)
                        {
                            this.dgvCalTrack.Rows[k].Cells[this.clmIsUsed.Index].Value = this.m_model.CalTrack[k].IsUsed.ToString();
                        }
                    }
                }
            }
            // Ctrl+F highlights cells whose numeric value equals the search, in black with white
            // text.
            if (e.Control && (e.KeyCode == Keys.F))
            {
                frmDataSearch f = new frmDataSearch();
                bool foundNumber = false;

                f.strFind = value;
                EVRALIX.Utilities.SetControlCenter(this.m_parent, f);
                if (f.ShowDialog(this.m_parent) == DialogResult.OK)
                {
                    double num = 0;

                    // The search is numeric. Text that does not parse, in the search or in a cell,
                    // matches nothing. In each row, only the first matching cell is highlighted.
                    bool findParsed = double.TryParse(f.strFind, out num);
                    for (int k = 0; k < this.dgvCalTrack.Rows.Count; k++)
                    {
                        for (int p = 0; p < this.dgvCalTrack.ColumnCount; p++)
                        {
                            if (this.dgvCalTrack.Rows[k].Cells[p].Value != null)
                            {
                                double dval = 0;

                                // For example, searching for 3 matches a cell holding 3.0, while a
                                // cell holding "3a" never matches.
                                if (findParsed && double.TryParse(this.dgvCalTrack.Rows[k].Cells[p].Value.ToString(), out dval) && dval == num)
                                {
                                    foundNumber = true;
                                    this.dgvCalTrack.Rows[k].Cells[p].Style.BackColor = Color.Black;
                                    this.dgvCalTrack.Rows[k].Cells[p].Style.ForeColor = Color.White;
                                    break;
                                }
                            }
                        }
                    }
                    if (!foundNumber)
                    {
                        System.Windows.Forms.MessageBox.Show(EVRALIX.lang.get_lang_msg(1173), EE_Config.ApplicationName());
                    }
                }
            }
            // Ctrl+H replaces text in cells, starting from the current cell's text.
            if (e.Control && (e.KeyCode == Keys.H))
            {
                frmDataSearch f = new frmDataSearch();
                f.strFind = value;
                string replacedString = "";

                EVRALIX.Utilities.SetControlCenter(this, f);
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // Matching ignores case because both the search and the cell text are
                    // lowercased, and the replaced cell keeps the lowercased text. Finding "abc"
                    // in "ABC.dat" with replacement "x" stores "x.dat".
                    value = f.strFind.ToLower();
                    if (!string.IsNullOrEmpty(value))
                    {
                        for (int i1 = 0; i1 < this.dgvCalTrack.Rows.Count; i1++)
                        {
                            for (int j1 = 0; j1 < this.dgvCalTrack.ColumnCount; j1++)
                            {
                                if (this.dgvCalTrack.Rows[i1].Cells[j1].Value != null)
                                {
                                    replacedString = this.dgvCalTrack.Rows[i1].Cells[j1].Value.ToString().ToLower();
                                    if (replacedString.Contains(value))
                                    {
                                        this.dgvCalTrack.Rows[i1].Cells[j1].Value = replacedString.Replace(value, f.strReplace);
                                        // Without replace-all, the first changed cell in a row
                                        // ends the search of that row, and the scan goes on with
                                        // the next row.
                                        if (!f.replaceAll)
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
        }

        //update cells after data binding
        private void dgvCalTrack_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Runs after each rebind. The checkbox values come from m_model.CalTrack, not
            // m_CalTrack, matched by position, and rows past the model list keep their bound
            // values.
            for (int i = 0; i < dgvCalTrack.Rows.Count && i < m_model.CalTrack.Count; i++)
            {
                DataGridViewRow r = dgvCalTrack.Rows[i];
                DataGridViewCell c = r.Cells[this.clmStationFile.Index];

                if (c.Value != null)
                {
                    string s = c.Value.ToString().ToUpper();
                    if (!string.IsNullOrEmpty(s) && s != VP_Config.DataTimeColumn && !File.Exists(s))
                    {
                        c.Style.BackColor = Color.FromArgb(255, 224, 224);
                    }
                    else
                    {
                        c.Style.BackColor = Color.White;
                    }
                }
                r.Cells[this.clmIsUsed.Index].Value = m_model.CalTrack[i].IsUsed;
                r.Cells[this.clmIsUSGS.Index].Value = m_model.CalTrack[i].isUSGSFormat;
            }
            dgvCalTrack.RefreshEdit();
        }

        //update station information
        private void UpdatePlotINFO(ref BindingList<Station> CalTrack)
        {
            // Stations are matched to grid rows by position: row i is taken to show CalTrack[i].
            List<Station> s = CalTrack.ToList();
            for (int i = 0; i < dgvCalTrack.Rows.Count && i < s.Count; i++)
            {
                DataGridViewRow r = dgvCalTrack.Rows[i];
                // The cells are read before the flags are reset: they are bound to those flags.
                object used = r.Cells[this.clmIsUsed.Index].Value, usgs = r.Cells[this.clmIsUSGS.Index].Value;
                // Both flags default to false, so an empty cell means unused and not in USGS
                // format.
                s[i].IsUsed = false;
                s[i].isUSGSFormat = false;
                if (used != null && !string.IsNullOrEmpty(used.ToString()))
                {
                    s[i].IsUsed = Utilities.ParseBool(used.ToString(), false, "");
                }

                if (usgs != null && !string.IsNullOrEmpty(usgs.ToString()))
                {
                    s[i].isUSGSFormat = Utilities.ParseBool(usgs.ToString(), false, "");
                }

            }

            // The parameter gets a new BindingList over the same Station objects. Through ref
            // m_CalTrack the field changes, while the grid keeps its current data source until the
            // next BindingEvent.
            CalTrack = new BindingList<Station>(s);

            // The two form checkboxes are stored in the model here, so every path that calls this
            // method also records the layout and reload choices.
            m_model.Calibration.isUseLayout = cbUselayout.Checked;
            m_model.Calibration.ReloadResult = cbReloadResult.Checked;
        }

        //open well format file
        private void btnWellFormat_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog od = new OpenFileDialog();
                od.Title = EVRALIX.lang.get_lang_msg(45);

                // A path that no longer exists is cleared, and the dialog starts in the working
                // folder; otherwise it starts in the file's own folder.
                if (!File.Exists(txtFilePath.Text))
                {
                    txtFilePath.Text = "";
                    od.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
                }
                else
                {
                    od.InitialDirectory = Path.GetDirectoryName(txtFilePath.Text);
                }

                od.Filter = EVRALIX.lang.get_lang_msg(7);
                od.FilterIndex = 2;
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes.
                od.RestoreDirectory = true;
                if (od.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the text box changes; the model receives this path when OK is pressed.
                    txtFilePath.Text = od.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EVRALIX.lang.get_lang_msg(152), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //get all ts stations
        private List<int> GetTsGroup(object sender)
        {
            // Builds the returned group list and, as a side effect, m_stations, with one station
            // per group in the same order.
            List<int> tsgroup = new List<int>();
            m_stations = new List<Station>();
            foreach (Station s in m_CalTrack.ToList())
            {
                // With reload ticked, the loaded flags of every station are cleared so results and
                // data are read again; unticked, the flags are kept.
                s.IsModelLoaded = (!cbReloadResult.Checked) && s.IsModelLoaded;
                s.IsDataLoaded = (!cbReloadResult.Checked) && s.IsDataLoaded;

            }
            // Outside the view menu, the groups are the IDs of the used stations.
            if (!m_model.isCalViewMenu)
            {
                tsgroup = m_CalTrack.Where(s => s.IsUsed == true).Select(s => s.ID).ToList();
                m_stations = m_CalTrack.Where(s => s.IsUsed == true).ToList();
            }
            else
            {
                tsgroup = new List<int>();

                // Under the view menu, sender must be a MenuItem whose Tag is a MainMenuItems
                // value. The remainder after division by 10000 selects the station: a tag of 20003
                // gives 3, the third station, and 0 takes every used station.
                idx = (int)(MainMenuItems)(sender as System.Windows.Forms.MenuItem).Tag % 10000;
                if (idx == 0)
                {
                    tsgroup = m_CalTrack.Where(s => s.IsUsed == true).Select(s => s.ID).ToList();
                    m_stations = m_CalTrack.Where(s => s.IsUsed == true).ToList();
                    idx = 1;
                }
                else if (idx > 0 && idx <= m_CalTrack.Count)
                {
                    // A single station chosen from the menu is ticked as used, and its 1-based
                    // position, not its ID, becomes the group.
                    tsgroup.Add(idx);
                    m_CalTrack[idx - 1].IsUsed = true;
                    m_stations.Add(m_CalTrack[idx - 1]);

                }
                else if (idx < 0 || idx > m_CalTrack.Count)
                {
                    // Any value outside 1 to Count selects the first station.
                    idx = 1;
                    tsgroup.Add(idx);
                    m_CalTrack[idx - 1].IsUsed = true;
                    m_stations.Add(m_CalTrack[idx - 1]);
                }
            }
            return tsgroup;
        }

        //number of stations text changed
        private void txtCount_TextChanged(object sender, EventArgs e)
        {

        }

        //datagridview in calibration trackmanager view - Copy/paste connectivity
        private void dgvCalTrack_KeyDown(object sender, KeyEventArgs e)
        {
            // Copy and paste keys in the grid are handled by the shared DataGrid helper.
            EVRALIX.DataGrid.dgvDataCalibration_KeyDown(sender, e, dgvCalTrack, null);
        }

        //data error
        private void dgvCalTrack_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only column 3, Params in designer order, is checked as an integer column. When the
            // helper returns true, the grid's error is cancelled.
            int[] colIntIndices = { 3 };
            if (DataGrid.ValidateNumericDataGridView<int>(dgvCalTrack, e.RowIndex, e.ColumnIndex, colIntIndices, false))

                //validate entry
                e.Cancel = true;
        }

        //show help
        private void frmCalibTrack_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }

        //show help
        private void frmCalibTrack_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            EVRALIX.CommonLib.ShowHelp(this);
            // Marking the request handled keeps it from going on to parent controls.
            hlpevent.Handled = true;
        }

        //show document
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the documentation in a separate 450 × 700 window that does not block this
            // form.
            frmReport f = new frmReport("") { Size = new Size(450, 700) };
            f.LoadFile(frmReport.DocPath(""));
            f.Show();
        }

        //change number of stations
        private void txtCount_Leave(object sender, EventArgs e)
        {
            int count = 0;
            int n = 0;
            count = Utilities.ParseInt(txtCount.Text, count, "");
            // A count equal to the list size changes nothing and skips the rebind.
            if (count == m_CalTrack.Count)
                return;

            if (count > m_CalTrack.Count)
            {
                // Growing appends new CR stations: 3 stations and a count of 5 add 2.
                n = count - m_CalTrack.Count;
                for (int i = 0; i < n; i++)
                {
                    Station s = new Station(0);
                    s.Type = ComparisonType.CR;
                    m_CalTrack.Add(s);
                }
            }
            else
            {
                // Shrinking removes from the end: 5 stations and a count of 3 remove 2 starting at
                // index 3; a count of 0 gives n = 5 and removes all of them.
                n = m_CalTrack.Count - count >= m_CalTrack.Count ? m_CalTrack.Count : m_CalTrack.Count - count;
                List<Station> list = m_CalTrack.ToList();
                list.RemoveRange(count, n);
                // A new list is built, so the field is replaced and the grid is rebound below.
                m_CalTrack = new BindingList<Station>(list);
            }

            BindingEvent(m_CalTrack);
        }

        //show layout panel
        private void cbUselayout_CheckedChanged(object sender, EventArgs e)
        {
            // The layout file buttons are shown only while layout use is ticked.
            panelLayout.Visible = cbUselayout.Checked;
        }
        #endregion

        #region Save load chart settings - Add graphic annotations

        //profile chart size changed
        private void ChartPSize(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibVP))
                return;

            frmPlotCalibVP frm = sender as frmPlotCalibVP;
            // The form's current chart size is applied to every profile chart in
            // TS_General.CalCRP, so all pages share it.
            EE_Calibration.ApplySizeMT(frm.MTChart.cWidth, frm.MTChart.cHeight, TS_General.CalCRP);
        }

        //chart size chagned
        private void ChartSize(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibTS))
                return;

            frmPlotCalibTS frm = sender as frmPlotCalibTS;
            // The form's current chart size is applied to every time-series chart in
            // TS_General.CalCR.
            EE_Calibration.ApplySize(frm.EFDC_Chart.cWidth, frm.EFDC_Chart.cHeight, TS_General.CalCR);
        }

        //plot close
        private void PlotCRClose(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibTS))
                return;

            // When the plot form closes, the charts in TS_General.CalCR are saved to the
            // time-series layout files named in EE_Config.
            EE_Calibration.SaveLayoutToFile(sender, m_model, TS_General.CalCR, EE_Config.ModelLayoutFormatFileName, EE_Config.ModelLayoutFileName, m_diag, true);
            FolderEE.CheckFolder(m_model.WorkPath, EVRALIX.lang.get_lang_msg(20));
        }

        //formate p close
        private void PlotCRPClose(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibVP))
                return;

            EE_Calibration.SaveLayoutToFile(sender, m_model, TS_General.CalCRP, EE_Config.ModelLayoutFormatFileNameP, EE_Config.StdProfileFileName, m_diag, true);
            string setlayfile = Path.Combine(FolderEE.CheckFolder(m_model.WorkPath, EVRALIX.lang.get_lang_msg(20)), EE_Config.ModelLayoutFormatFileNameP);
            // After saving, the use-layout box is shown only if the default profile layout file
            // exists in the layout folder.
            cbUselayout.Visible = (File.Exists(setlayfile));
        }

        //apply settings to time series charts
        private void ResetAll(object sender, EventArgs e)
        {
            // Copies the settings of the form's current chart to other charts in TS_General.CalCR.
            if (!(sender is frmPlotCalibTS))
                return;

            frmPlotCalibTS frm = sender as frmPlotCalibTS;
            int idx = frm.GroupIdx;
            if (idx < 0 || idx >= m_tsgroups.Count)
            {
                idx = 0;
            }

            int curidx = m_tsgroups[idx] > 0 ? m_tsgroups[idx] - 1 : 0;
            // A SettingOpt above 0 limits the targets to stations with the same parameter ID, and
            // 2 also requires the same ClsID; 0 or less copies to every other chart.
            if (frm.SettingOpt > 0)
            {
                for (int i = 0; i < m_stations.Count; i++)
                {
                    bool isNeedSetting = i != idx && idx < m_stations.Count && i < TS_General.CalCR.Count && idx < TS_General.CalCR.Count && m_stations[i].Parameter.ID == m_stations[idx].Parameter.ID;
                    if (frm.SettingOpt == 2)
                        isNeedSetting = isNeedSetting && m_stations[i].ClsID == m_stations[idx].ClsID;

                    if (isNeedSetting)
                    {
                        // A target with fewer series is padded with empty EFDCSeries first: a
                        // source with 3 series and a target with 1 add 2, so the counts match
                        // before Set_Properties.
                        if (TS_General.CalCR[i].Series.Count < TS_General.CalCR[idx].Series.Count)
                        {
                            int x = TS_General.CalCR[idx].Series.Count - TS_General.CalCR[i].Series.Count;
                            for (int j = 0; j < x; j++)
                            {
                                TS_General.CalCR[i].Series.Add(new EFDCSeries());
                            }
                        }
                        TS_General.CalCR[i].Set_Properties(TS_General.CalCR[idx], true, false, false, true);
                        TS_General.CalCR[i].IsSettingLoaded = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_stations.Count; i++)
                {
                    if (i != idx && i < TS_General.CalCR.Count)
                    {
                        if (TS_General.CalCR[i].Series.Count < TS_General.CalCR[idx].Series.Count)
                        {
                            int x = TS_General.CalCR[idx].Series.Count - TS_General.CalCR[i].Series.Count;
                            for (int j = 0; j < x; j++)
                            {
                                TS_General.CalCR[i].Series.Add(new EFDCSeries());
                            }
                        }
                        TS_General.CalCR[i].Set_Properties(TS_General.CalCR[idx], true, false, false, true);
                        TS_General.CalCR[i].IsSettingLoaded = true;
                    }
                }
            }

            // The source chart is marked as having loaded settings as well.
            TS_General.CalCR[idx].IsSettingLoaded = true;
        }

        //apply settings to profile charts
        private void PlotApply(object sender, EventArgs e)
        {
            if (!(sender is frmPlotCalibVP))
                return;

            // Profile counterpart of ResetAll, with the same SettingOpt rules applied to
            // TS_General.CalCRP.
            frmPlotCalibVP frm = sender as frmPlotCalibVP;
            int idx = frm.GroupIdx;
            if (idx < 0 || idx >= m_tsgroups.Count)
            {
                idx = 0;
            }

            int curidx = m_tsgroups[idx] > 0 ? m_tsgroups[idx] - 1 : 0;
            if (frm.SettingOpt > 0)
            {
                for (int i = 0; i < m_stations.Count; i++)
                {
                    bool isNeedSetting = i != idx && idx < m_stations.Count && i < TS_General.CalCRP.Count && idx < TS_General.CalCRP.Count && m_stations[i].Parameter.ID == m_stations[idx].Parameter.ID;
                    if (frm.SettingOpt == 2)
                        isNeedSetting = isNeedSetting && m_stations[i].ClsID == m_stations[idx].ClsID;

                    if (isNeedSetting)
                    {
                        if (TS_General.CalCRP[i].Series.Count < TS_General.CalCRP[idx].Series.Count)
                        {
                            int x = TS_General.CalCRP[idx].Series.Count - TS_General.CalCRP[i].Series.Count;
                            for (int j = 0; j < x; j++)
                            {
                                TS_General.CalCRP[i].Series.Add(new EFDCSeries());
                            }
                        }
                        TS_General.CalCRP[i].Set_Properties(TS_General.CalCRP[idx], true, false, false, true);
                        TS_General.CalCRP[i].IsSettingLoaded = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_stations.Count; i++)
                {
                    if (i != idx && i < TS_General.CalCRP.Count)
                    {
                        if (TS_General.CalCRP[i].Series.Count < TS_General.CalCRP[idx].Series.Count)
                        {
                            int x = TS_General.CalCRP[idx].Series.Count - TS_General.CalCRP[i].Series.Count;
                            for (int j = 0; j < x; j++)
                            {
                                TS_General.CalCRP[i].Series.Add(new EFDCSeries());
                            }
                        }
                        TS_General.CalCRP[i].Set_Properties(TS_General.CalCRP[idx], true, false, false, true);
                        TS_General.CalCRP[i].IsSettingLoaded = true;
                    }
                }
            }

            TS_General.CalCRP[idx].IsSettingLoaded = true;
        }

        //reset cr
        private void ResetLayout(object sender, EventArgs e)
        {
            // Turns layout use off, so the next plot skips layout files until UpdatePlotINFO
            // stores the checkbox again.
            m_model.Calibration.isUseLayout = false;
        }

        //reset formatp
        private void PlotReset(object sender, EventArgs e)
        {
            // Same as ResetLayout, for the profile form.
            m_model.Calibration.isUseLayout = false;
        }
        //save setting
        private void PlotSaveSetting(object sender, EventArgs e)
        {
            // The file depends on isPageFn, set by the latest plot opened from this form, and not
            // on the type of sender.
            string layofile = EE_Config.XDATLayoutFile;
            Form frm = null;
            if (sender is frmPlotCalibTS || sender is frmPlotCalibVP)
            {
                if (sender is frmPlotCalibTS)
                {
                    frm = sender as frmPlotCalibTS;
                }

                if (sender is frmPlotCalibVP)
                {
                    frm = sender as frmPlotCalibVP;
                }

                if (isPageFn)
                {
                    layofile = EE_Config.XDATLayoutFormatFile;
                }

                frmSaveLoadSettings f = new frmSaveLoadSettings(frm, m_model, layofile, false);
                Utilities.SetControlCenter(this, f);
                f.ShowDialog(this);
            }
        }

        //load setting
        private void PlotLoadSetting(object sender, EventArgs e)
        {
            // Loading time-series settings uses the layout file name with ".3" appended; profile
            // settings use XDATLayoutFormatFile unchanged.
            string layofile = EE_Config.XDATLayoutFile + ".3";
            if (sender is frmPlotCalibTS || sender is frmPlotCalibVP)
            {
                Form frm = null;
                if (sender is frmPlotCalibTS)
                {
                    frm = sender as frmPlotCalibTS;
                }

                if (sender is frmPlotCalibVP)
                {
                    frm = sender as frmPlotCalibVP;
                }

                if (isPageFn)
                {
                    layofile = EE_Config.XDATLayoutFormatFile;
                }

                frmSaveLoadSettings f = new frmSaveLoadSettings(frm, m_model, layofile, true);
                Utilities.SetControlCenter(this, f);
                f.ShowDialog(this);
            }
        }
        #endregion

        #region Read/write file
        //write to file ini
        public void WriteIniFile(StreamWriter fo, string Section, Form parent, List<int> Groups, bool isCRLine = true, bool isAsk = false)
        {
            // Writes one INI section: run ID, original folder, window rectangle, then chart
            // settings.
            fo.WriteLine("[" + Section + "]");
            fo.WriteLine("RunID={0}", m_model.RunID);
            fo.WriteLine("OriginalFolder={0}", m_model.originalFolder);

            EVRALIX.IniWriter.WriteControl(fo, "FormRect", parent);
            int i = 0;
            DialogResult dl = DialogResult.Yes;
            if (isCRLine)
            {
                List<EFDCChart> chartCR = TS_General.CalCR;
                // The form's on-screen chart is first copied into the shared chart at GroupIdx, so
                // the file holds its current settings.
                int idx = ((frmPlotCalibTS)parent).GroupIdx;
                chartCR[idx].Set_Properties(((frmPlotCalibTS)parent).EFDC_Chart, true, false, false, true);
                // With more than one group, Yes, or isAsk false which keeps Yes, writes every
                // chart. Groups {2, 5} give CalGroups=2, CalGroup1=2, CalGroup2=5 and chart
                // sections Section-2 and Section-5.
                if (Groups.Count > 1)
                {
                    if (isAsk)
                        dl = System.Windows.Forms.MessageBox.Show(EVRALIX.lang.get_lang_msg(1208), EE_Config.ApplicationName(), MessageBoxButtons.YesNo);
                    if (dl == DialogResult.Yes)
                    {
                        fo.WriteLine("CalGroups={0}", Groups.Count);
                        fo.WriteLine("CompareLine={0}", true);
                        for (i = 1; i <= Groups.Count; i++)
                        {
                            fo.WriteLine("CalGroup{0}={1}", i, Groups[i - 1]);
                        }

                        i = 0;
                        // Charts are paired with groups by position, so the shared list must not
                        // hold more charts than Groups has entries.
                        foreach (EFDCChart ch in chartCR)
                        {
                            ch.WriteIniFile(fo, string.Format((Section + "-{0}"), Groups[i++]), true);
                        }
                    }
                    else
                    {
                        // On No, only the current chart is written under Section itself, with idx
                        // first clamped into the chart list.
                        if (idx > chartCR.Count - 1) idx = chartCR.Count - 1;
                        if (idx < 0 && chartCR.Count > 0) idx = 0;
                        chartCR[idx].WriteIniFile(fo, Section, false);
                        return;
                    }
                }
                else
                {
                    // A single group writes its chart under Section only when exactly one chart
                    // exists.
                    if (chartCR.Count == 1)
                    {
                        chartCR[0].WriteIniFile(fo, Section, false);
                        return;
                    }
                }
            }
            else
            {
                // Profile branch, the same as above but without the CompareLine key.
                List<MultiChart> chartCRP = TS_General.CalCRP;
                int idx = ((frmPlotCalibVP)parent).GroupIdx;
                chartCRP[idx].Set_Properties(((frmPlotCalibVP)parent).MTChart, true, false, false, true);
                if (Groups.Count > 1)
                {
                    if (isAsk)
                        dl = System.Windows.Forms.MessageBox.Show(EVRALIX.lang.get_lang_msg(1174), EE_Config.ApplicationName(), MessageBoxButtons.YesNo);
                    if (dl == DialogResult.Yes)
                    {
                        i = 0;
                        fo.WriteLine("CalGroups={0}", Groups.Count);

                        for (i = 1; i <= Groups.Count; i++)
                        {
                            fo.WriteLine("CalGroup{0}={1}", i, Groups[i - 1]);
                        }

                        i = 0;
                        foreach (MultiChart ch in chartCRP)
                        {
                            ch.WriteIniFile(fo, string.Format((Section + "-{0}"), Groups[i++]), true);
                        }
                    }
                    else
                    {
                        if (idx > chartCRP.Count - 1) idx = chartCRP.Count - 1;
                        if (idx < 0 && chartCRP.Count > 0) idx = 0;
                        chartCRP[idx].WriteIniFile(fo, Section, false);
                        return;
                    }
                }
                else
                {
                    if (chartCRP.Count == 1)
                    {
                        chartCRP[0].WriteIniFile(fo, Section, false);
                    }
                }
            }
        }

        //read file ini
        private void ReadIniCR(IniFile fi, EFDCChart f, string Section, bool isLocation = false)
        {
            // Chart settings are looked for in this order: Section itself, then a fixed localized
            // section, then Section-1 when Section equals VP_Config.DataNameColumn, or else
            // another localized section. The first non-empty one is read; if none is found, the
            // chart is left unchanged.
            if (fi.ReadSection(Section).Count > 0)
            {
                f.ReadIniFile(fi, Section, isLocation, false);
            }
            else
            {
                if (fi.ReadSection(EVRALIX.lang.get_lang_msg(53)).Count > 0)
                {
                    f.ReadIniFile(fi, EVRALIX.lang.get_lang_msg(53), isLocation, false);
                }
                else
                {
                    if (Section == VP_Config.DataNameColumn)
                        Section = string.Format(Section + "-{0}", 1);
                    else
                        Section = EVRALIX.lang.get_lang_msg(2);
                    if (fi.ReadSection(Section).Count > 0)
                        f.ReadIniFile(fi, Section, isLocation, false);
                }
            }
        }

        //read file ini
        private void ReadIniCRP(IniFile fi, MultiChart f, string Section, bool isLocation = false)
        {
            // Same lookup order as ReadIniCR, for profile charts and with their own localized
            // section names.
            if (fi.ReadSection(Section).Count > 0)
            {
                f.ReadIniFile(fi, Section, isLocation, false);
            }
            else
            {
                if (fi.ReadSection(EVRALIX.lang.get_lang_msg(122)).Count > 0)
                {
                    f.ReadIniFile(fi, EVRALIX.lang.get_lang_msg(122), isLocation, false);
                }
                else
                {
                    if (Section == VP_Config.DataNameColumn)
                        Section = string.Format(Section + "-{0}", 1);
                    else
                        Section = EVRALIX.lang.get_lang_msg(120);
                    if (fi.ReadSection(Section).Count > 0)
                        f.ReadIniFile(fi, Section, isLocation, false);
                }
            }
        }

        //read from file ini
        public void ReadIniFile(IniFile fi, string Section, object sender, bool isCRLine = true, bool LoadData = false, bool isLocation = true, bool isShow = true, IODiagnostic diag = null)
        {
            string controlname = EVRALIX.lang.get_lang_msg(2);
            Form parent = null;
            int gCount = 0;
            int idx = 0;

            // When UpdateModelPath returns true, m_manager and m_model may have been replaced
            // through ref, and the window title is set from ToString.
            if (EE_Calibration.UpdateModelPath(fi, Section, isLocation, LoadData, ref m_manager, ref m_model))
            {
                this.Text = this.ToString();
            }

            if (!(sender is frmPlotCalibTS) && this.m_parent is frmMain)
            {
                parent = new frmPlotCalibTS(this.m_parent, m_model, ((frmMain)m_parent).Manager, null);
            }
            
            if (isCRLine)
            {
                if (!(sender is frmPlotCalibTS))
                {
                    // These constructors cast m_parent to frmMain.
                    parent = new frmPlotCalibTS(this.m_parent, m_model, ((frmMain)m_parent).Manager, null);
                }
                else
                    parent = sender as frmPlotCalibTS;
                (parent as frmPlotCalibTS).Calitype = ComparisonType.CR;
            }
            else
            {
                if (!(sender is frmPlotCalibVP))
                {
                    parent = new frmPlotCalibVP(this.m_parent, m_model);
                }
                else
                    parent = sender as frmPlotCalibVP;

                (parent as frmPlotCalibVP).Calitype = ComparisonType.CR;
            }

            // CalGroups defaults to 0. m_tsgroups becomes that many zeros, which the CalGroupN
            // keys fill in when data is loaded.
            gCount = fi.ReadInteger(Section, "CalGroups", gCount);
            if (gCount >= 1)
                m_tsgroups = new int[gCount].ToList();
            else
                m_tsgroups = new List<int>();

            if (isCRLine)
            {
                List<EFDCChart> charts = TS_General.CalCR;

                (parent as frmPlotCalibTS).GroupIdx = idx >= 0 && idx < m_tsgroups.Count ? idx : 1;
                // idx starts at 0, so GroupIdx becomes 0 when there is at least one group and 1
                // when there are none.
                idx = (parent as frmPlotCalibTS).GroupIdx;
                if (LoadData)
                {
                    if (gCount >= 1)
                    {
                        charts = new List<EFDCChart>();
                        for (int i = 1; i <= m_tsgroups.Count; i++)
                        {
                            EFDCChart cr = new EFDCChart();

                            if (this.m_parent is frmMain)
                            {
                                cr.PrePaint += (this.m_parent as frmMain).DrawWaterMark;
                            }
                                
                            // Each CalGroupN key defaults to N, and its chart is read from section
                            // Section-<group>, the form WriteIniFile writes.
                            m_tsgroups[i - 1] = fi.ReadInteger(Section, string.Format("CalGroup{0}", i), i);

                            charts.Add(cr);
                            charts[i - 1].ReadIniFile(fi, string.Format((Section + "-{0}"), m_tsgroups[i - 1]), true, false);
                        }
                    }
                    else
                    {
                        // Without group keys, the shared chart at idx is read through the fallback
                        // lookup of ReadIniCR.
                        ReadIniCR(fi, charts[idx], Section, LoadData);
                    }

                    if (diag == null)
                    {
                        // BindCalibData rebuilds m_stations from the groups just read and draws
                        // the first group; isLocation decides whether handlers are added and the
                        // form is shown.
                        BindCalibData(parent, null, m_diag, isLocation);
                    }
                    else
                    {
                        BindCalibData(parent, null, diag, isLocation);
                    }
                }
                else
                {
                    if (gCount >= 1)
                    {
                        // Without loading data, only the current group's chart is read, from
                        // Section-(idx+1), and it is then copied into the form's chart.
                        charts[idx].ReadIniFile(fi, string.Format((Section + "-{0}"), idx + 1), LoadData, false);
                    }
                    else
                    {
                        ReadIniCR(fi, charts[idx], Section, LoadData);
                    }

                    (parent as frmPlotCalibTS).EFDC_Chart.Set_Properties(charts[idx], true, false, false, true);
                }
            }
            else
            {
                List<MultiChart> charts = TS_General.CalCRP;
                
                (parent as frmPlotCalibVP).GroupIdx = idx >= 0 && idx < m_tsgroups.Count ? idx : 1;
                idx = (parent as frmPlotCalibVP).GroupIdx;
                if (LoadData)
                {
                    gCount = fi.ReadInteger(Section, "CalGroups", gCount);
                    if (gCount >= 1)
                    {
                        charts = new List<MultiChart>();
                        for (int i = 1; i <= m_tsgroups.Count; i++)
                        {
                             MultiChart mt = new MultiChart();
                            if(this.m_parent is frmMain)
                            {
                                mt.PrePaint += (this.m_parent as frmMain).DrawWaterMark;
                            }

                            m_tsgroups[i - 1] = fi.ReadInteger(Section, string.Format("CalGroup{0}", i), i);
                            charts.Add(mt);
                            charts[i - 1].ReadIniFile(fi, string.Format((Section + "-{0}"), m_tsgroups[i - 1]), true, false);
                        }
                    }
                    else
                    {
                        ReadIniCRP(fi, charts[idx], Section, LoadData);
                    }

                    // With a null sender, PrintSetting only refreshes the station flags and the
                    // profile cruise stations, and returns before touching any plot form.
                    PrintSetting(null, null, m_diag, isLocation);
                }
                else
                {
                    if (gCount >= 1)
                    {
                        charts[idx].ReadIniFile(fi, string.Format((Section + "-{0}"), idx + 1), LoadData, false);
                    }
                    else
                    {
                        ReadIniCRP(fi, charts[idx], Section, LoadData);
                    }

                    (parent as frmPlotCalibVP).MTChart.SetSetting(charts[idx], 2, true);
                }
            }

            // The plot form's control settings are read last from the same section, with
            // isLocation and isShow passed on.
            fi.ReadControl(parent, Section, controlname, isLocation, isShow);
        }

        //bind data
        public void BindCalibData(object sender, EventArgs e, IODiagnostic diag, bool isEvent)
        {
            // Rebuilds m_stations from m_tsgroups, treating each entry as a 1-based position in
            // m_CalTrack, then wires and shows the time-series form as Plots_Click does.
            m_cruise.TypePlot = 1;
            if (!(sender is frmPlotCalibTS))
                return;

            frmPlotCalibTS t = sender as frmPlotCalibTS;
            isPageFn = false;
            m_stations = new List<Station>();
            for (int i = 0; i < m_tsgroups.Count; i++)
            {
                // A group value of 3 ticks m_CalTrack[2] as used and adds it to m_stations.
                if (m_tsgroups[i] >= 0 && m_tsgroups[i] <= m_CalTrack.Count)
                {
                    m_CalTrack[m_tsgroups[i] - 1].IsUsed = true;
                    m_stations.Add(m_CalTrack[m_tsgroups[i] - 1]);
                }
            }

            t.Groups = m_tsgroups;
            t.ShowPage = true;
            // Handlers are attached only when isEvent is true, so a repeated call with false does
            // not add them twice.
            if (isEvent)
            {
                t.OnPlotNext += new EventHandler(PlotNextCal);
                t.OnPlotPrev += new EventHandler(PlotNextCal);
                t.OncurStation += new EventHandler(PlotNextCal);
                t.OnPlotSave += new EventHandler(PlotSaveSetting);
                t.OnPlotLoad += new EventHandler(PlotLoadSetting);
                t.OnSize += new EventHandler(ChartSize);
                t.OnClose += new EventHandler(PlotCRClose);
                t.OnReset += new EventHandler(ResetLayout);
                t.OnApply += new EventHandler(ResetAll);
            }

            PlotNextCal(t, e);
            if (isEvent)
            {
                if (t.Parent == null)
                {
                    Utilities.SetControlCenter(this, t);
                    t.ShowDialog(this);
                }
                else
                {
                    t.Show();
                }
            }
        }
        #endregion


        /// <summary>
        /// Handle click on time series layout button; dialog to select the layout file
        /// </summary>
        private void BrowseFilePathClick(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog od = new OpenFileDialog();

                // Wired to btnTSLayout in the designer. Slot 7 of LayoutFile holds the custom
                // time-series layout that Plots_Click and PlotNextCal prefer over the default
                // file.
                string stationFileFolder = FolderEE.CheckFolder(m_model.WorkPath, EVRALIX.lang.get_lang_msg(20));
                string defaultFileName = System.IO.Path.Combine(stationFileFolder, EE_Config.ModelLayoutFormatFileName);
                string setLocationFile = m_model.Calibration.LayoutFile[7];

                // Default to the active layout file if it exists
                string layoutFile = File.Exists(setLocationFile) ? setLocationFile : defaultFileName;

                od.FileName = layoutFile;
                // The dialog opens in the folder of the current layout file when that file exists,
                // and otherwise in the layout folder.
                od.InitialDirectory = File.Exists(layoutFile) 
                    ? System.IO.Path.GetDirectoryName(layoutFile) 
                    : stationFileFolder;

                if (od.ShowDialog(this) == DialogResult.OK)
                {
                    // Set the location file as the new layout file
                    m_model.Calibration.LayoutFile[7] = od.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EVRALIX.lang.get_lang_msg(152), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Wired to btnProfileLayout in the designer. It picks the custom profile layout file
        /// stored in slot 5 of LayoutFile, which ProfilePlot_Click and PlotNextCalibCRP prefer over
        /// the default file when it exists.
        /// </summary>
        private void BrowseLayoutFile(object sender, EventArgs e)
        {

            try
            {
                string stationFileFolder = FolderEE.CheckFolder(m_model.WorkPath, EVRALIX.lang.get_lang_msg(20));
                string defaultFileName = System.IO.Path.Combine(stationFileFolder, EE_Config.ModelLayoutFormatFileNameP);
                string setLocationFile = m_model.Calibration.LayoutFile[5];

                // Default to the active layout file if it exists
                string layoutFile = File.Exists(setLocationFile) ? setLocationFile : defaultFileName;

                OpenFileDialog od = new OpenFileDialog();
                od.FileName = layoutFile;
                od.InitialDirectory = File.Exists(layoutFile)
                    ? System.IO.Path.GetDirectoryName(layoutFile)
                    : stationFileFolder;

                if (od.ShowDialog(this) == DialogResult.OK)
                {
                    // Set the location file as the new layout file
                    m_model.Calibration.LayoutFile[5] = od.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EVRALIX.lang.get_lang_msg(152), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
