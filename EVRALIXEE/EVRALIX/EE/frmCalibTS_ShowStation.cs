/*
 * Reads, writes, draws and exports the calibration comparison charts for this form, and checks
 * station rows as they are edited. TS_General.CalTS and TS_General.CalCP are shared static lists
 * with one chart per group position. m_tsgroups maps each position to a stored group number, and
 * the plot form's GroupIdx picks the current position. Plot_Correlation rebuilds CalCP and wires
 * the plot form's navigation events to Plot_Click, which selects stations, draws them and saves an
 * image. WriteIniFile writes the NumGroup, Group_n and per-group sections that ReadIniFile reads
 * back.
 */
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
namespace EVRALIX.EE
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    public partial class frmCalibTS : Form
    {
        /// <summary>
        /// Reads chart settings for one section. When LoadData is true every group's chart is
        /// (re)read; otherwise only the chart of the currently shown group is refreshed. The shown
        /// chart always ends up styled from CalTS at the current GroupIdx, so when LoadData is
        /// false that list must already hold an entry at that index.
        /// </summary>
        public void ReadIniFile(IniFile fi, string Section, object sender, bool isCP = false, bool LoadData = false, bool isLocation = true, bool isShow = true, IODiagnostic diag = null)
        {
            string str = "EFDC_Chart";
            int num = 0;
            // NumGroup defaults to 0 when absent, which sends both branches below to the flat
            // single-section layout.
            num = fi.ReadInteger(Section, "NumGroup", num);
            // Only when the model path is updated are the title and calibration window refreshed;
            // a stored -1 for TBegin or TEnd means "use the model's run timing".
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
           // Unless sender is a plot form or the parent is frmMain, CaliOrigin is a new plot form
           // owned by this form.
           frmPlotCalibTS CaliOrigin;
            if (sender is frmPlotCalibTS)
            {
                CaliOrigin = sender as frmPlotCalibTS;
            }
            else if (m_parent is frmMain)
            {
                CaliOrigin = new frmPlotCalibTS(m_parent, m_model, ((frmMain)m_parent).Manager);
            }
            else
            {
                CaliOrigin = new frmPlotCalibTS(this, m_model);
            }
            // This is set before any chart is read, so the plot form knows which comparison mode
            // it is showing.
            CaliOrigin.Calitype = isCP ? ComparisonType.CP : ComparisonType.TS;
            // This is the shared static list, not a copy, so charts added below are also seen by
            // other forms. If the list is null it is replaced by a new list that is stored back.
            List<EFDCChart> CalTS = isCP ? TS_General.CalCP : TS_General.CalTS;
            // The plot form's own control settings live under the key prefix "EFDC_Chart_Plot" in
            // the same section.
            fi.ReadControl(CaliOrigin, Section, str + "_Plot", isLocation, isShow);
            if (LoadData)
            {
                if (num >= 1)
                {
                    // This builds a list of num zeros, which the loop below fills with group
                    // numbers. It is shared with the plot form, so edits through either reference
                    // are seen by both.
                    m_tsgroups = new int[num].ToList<int>();
                }
                else
                {
                    m_tsgroups = new List<int>();
                }
                CaliOrigin.Groups = m_tsgroups;
                if (CalTS == null)
                {
                    CalTS = new List<EFDCChart>();
                    if (isCP) TS_General.CalCP = CalTS; else TS_General.CalTS = CalTS;
                }
                if (num >= 1)
                {
                    for (int i = 1; i <= num; i++)
                    {
                        // Charts already in the shared list are reused and only missing positions
                        // are appended, so a list longer than num keeps its extra charts.
                        if (CalTS.Count < i)
                        {
                            var chart = new EFDCChart();
                            CalTS.Add(chart);
                        }

                        // A missing Group_i key falls back to i itself. For example, with
                        // NumGroup=2, Group_1=3 and Group_2=5, CalTS[0] reads section
                        // "<Section>_3" and CalTS[1] reads "<Section>_5".
                        m_tsgroups[i - 1] = fi.ReadInteger(Section, string.Format("Group_{0}", i), i);
                        CalTS[i - 1].ReadIniFile(fi, string.Format(Section + "_{0}", m_tsgroups[i - 1]), LoadData);
                    }
                }
                else
                {
                    // With no NumGroup key the settings sit directly in Section and only go to the
                    // current group's chart, which is added if the list does not hold it yet.
                    while (CalTS.Count <= CaliOrigin.GroupIdx) CalTS.Add(new EFDCChart());
                    ReadIniFile(fi, CalTS[CaliOrigin.GroupIdx], Section, LoadData);
                }
                // An explicitly passed diagnostic takes precedence; otherwise the form's own
                // m_diag receives progress.
                if (diag == null)
                {
                    BindCalibData(CaliOrigin, null, m_diag, isLocation, isCP);
                }
                else
                {
                    BindCalibData(CaliOrigin, null, diag, isLocation, isCP);
                }
            }
            else
            {
                if (num >= 1)
                {
                    // Here the suffix is the stored group number, as in the load path above. A
                    // section with no entries is skipped, so the
                    // chart keeps its current settings.
                    Section = string.Format(Section + "_{0}", fi.ReadInteger(Section, string.Format("Group_{0}", CaliOrigin.GroupIdx + 1), CaliOrigin.GroupIdx + 1));
                    if (fi.ReadSection(Section).Count > 0)
                    {
                        CalTS[CaliOrigin.GroupIdx].ReadIniFile(fi, Section, LoadData);
                    }
                }
                else
                {
                    ReadIniFile(fi, CalTS[CaliOrigin.GroupIdx], Section, LoadData);
                }
            }

            // The stored chart at the current position is copied into the displayed chart, so that
            // position must exist in CalTS by now.
            CaliOrigin.EFDC_Chart.Set_Properties(CalTS[CaliOrigin.GroupIdx], true, false, false, true);
            // m_diag is always cleared here, even when a different diag was passed to
            // BindCalibData.
            m_diag.Text = "";
            m_diag.Done();
        }
        /// <summary>
        /// Any toggle of the check box, on or off, turns off the model's layout use.
        /// </summary>
        private void chkLayout_CheckedChanged(object sender, EventArgs e)
        {
            m_model.Calibration.isUseLayout = false;
        }
        private void PlotTSScript_OnReset(object sender, EventArgs e)
        {
            m_model.Calibration.isUseLayout = false;
        }
        /// <summary>
        /// Writes a section that ReadIniFile can read back. Groups holds the group number for each
        /// position of the shared chart list, in the same order. isAsk suppresses RunID and
        /// WorkFolder and asks before writing every group.
        /// </summary>
        public void WriteIniFile(StreamWriter fo, string Section, Form parent, List<int> Groups, bool isCP = false, bool isAsk = false)
        {
            fo.WriteLine("[{0}]", Section);
            if (!isAsk)
            {
                fo.WriteLine("RunID={0}", m_model.RunID);
                fo.WriteLine("WorkFolder={0}", m_model.originalFolder);
            }
            // Plot-form settings go first under the "EFDC_Chart" prefix, matching the
            // "EFDC_Chart_Plot" read in ReadIniFile.
            IniWriter.WriteControl(fo, "EFDC_Chart", parent);
            int i = 0;
            string FileType = Path.GetExtension(((FileStream)fo.BaseStream).Name);
            int GrpIdx;
 
            List<EFDCChart> CalTS = isCP ? TS_General.CalCP : TS_General.CalTS;
            // parent must be a frmPlotCalibTS; its GroupIdx selects the chart that receives the
            // on-screen edits.
            GrpIdx = ((frmPlotCalibTS)parent).GroupIdx;
 
            if (GrpIdx < 0)
            {
                GrpIdx = 0;
            }
            
            // The reverse of the copy in ReadIniFile: what the user changed on the displayed chart
            // is stored back into the list before anything is written.
            CalTS[GrpIdx].Set_Properties(((frmPlotCalibTS)parent).EFDC_Chart, true, isCP,true,TS_General.isApplyStyle);
            
            if (Groups.Count > 1)
            {
                DialogResult r = DialogResult.Yes;
                if (isAsk)
                {
                    r = MessageBox.Show("Do you want to apply the changes to all stations?", "Confirm apply", MessageBoxButtons.YesNo);
                }
                if (r == DialogResult.Yes)
                {
                    // These keys are written only for several groups, so a reader sees NumGroup
                    // and takes the per-group branch.
                    fo.WriteLine("NumGroup={0}", Groups.Count);
                    for (i = 1; i <= Groups.Count; i++)
                    {
                        fo.WriteLine("Group_{0}={1}", i, Groups[i - 1]);
                    }
 
                    i = 0;
                    // Charts are paired with Groups by position. With Groups [3,5], CalTS[0] goes
                    // to "<Section>_3" and CalTS[1] to "<Section>_5".
                    foreach (var ts in CalTS)
                    {
                        ts.WriteIniFile(fo, string.Format(Section + "_{0}", Groups[i++]), true);
                    }
                }   
                else
                {
                    // Declining writes only the current chart, directly into Section, with its
                    // index clamped to the last chart in the list.
                    if (GrpIdx > CalTS.Count - 1)
                    {
                        GrpIdx = CalTS.Count - 1;
                    }
                    if (GrpIdx < 0 && CalTS.Count > 0)
                    {
                        GrpIdx = 0;
                    }
                    CalTS[GrpIdx].WriteIniFile(fo, Section);
                }
            }
            else if (CalTS.Count == 1)
            {
                CalTS[0].WriteIniFile(fo, Section);
            }
        }
        /// <summary>
        /// Adds nothing when data is null or empty. Otherwise each point's Y is narrowed to float
        /// and the new series is appended to the chart.
        /// </summary>
        public void AddSeries(Station stn, EFDCChart chart, TimeSeriesData data, string title, Parameter par = null)
        {
            if (data == null || data.Data.Count == 0)
            {
                return;
            }
            EFDCSeries model = new EFDCSeries(chart);
            model.YQuantity = par;
            model.Title = par == null ? title : title;
            model.Points.Clear();
            for (int i = 0; i < data.Data.Count; i++)
            {
                model.Add(data.Data[i].X, (float)data.Data[i].Y);
            }
            chart.Add(model);
        }
        private void btnQAQC_Click(object sender, EventArgs e)
        {
         

            // With this flag off, Plot_Click picks stations by station ID rather than by grid
            // position.
            m_model.isCalViewMenu = false;

            GridToList();
            // A non-null e makes the plot form owned by this form rather than the main form.
            Plot_Correlation(sender, e, m_diag);
            TrackLogs.InsertCode(113002,"");
        }
        //------------ Plot ---------------------------

        private void Plot_Click(object sender, EventArgs e)
        {
            int group;
            // Only plot-form events are handled; any other sender leaves the chart untouched.
            if (!(sender is frmPlotCalibTS))
            {
                return;
            }
            float dT = 15;
            frmPlotCalibTS CaliOrigin = sender as frmPlotCalibTS;
            var grpIdx = CaliOrigin.GroupIdx;
            string Section;
            string s = "";
            // An out-of-range position falls back to the first group.
            if (grpIdx < 0 || grpIdx >= m_tsgroups.Count)
            {
                grpIdx = 0;
            }
            // The stored group number is turned into a zero-based value with a floor of 0. For
            // example, m_tsgroups[1]=5 gives group 4, which selects station ID 5 and the title
            // section "title_5".
            group = m_tsgroups[grpIdx] > 0 ? m_tsgroups[grpIdx] - 1 : 0;
            float.TryParse(edTolerance.Text, out dT);
            dT = (float)dT / 1440;
            CaliOrigin.Calitype = ComparisonType.CP;
            CaliOrigin.LayoutFilter = "Cal Layout Files|*.cal.csv|All Files|*.*";
            CaliOrigin.LayoutFile = "2D.layout.cal.csv";

            var Chart = CaliOrigin.EFDC_Chart;
            Chart.UpdateSize = false;
            var ax1=Chart.BottomAxis;
            var ax2 = Chart.LeftAxis;
            ax1.Visible = true;
            ax2.Visible = true;

            this.Cursor = Cursors.WaitCursor;
            // A lone station outside the model grid aborts the plot before any model results are
            // loaded.
            if (m_stations.Count == 1 && !m_model.Grid.isInside(m_stations[0].X, m_stations[0].Y) )
            {
                this.Cursor = Cursors.Default;
                return;
            }
            
            m_calibration.CalibrationLoadModel(m_model, m_stations, m_diag, ComparisonType.TS, TBegin, TEnd);
            var ModelS = new List<Station>();
            // Stations are chosen one of three ways. From the calibration view menu, the station
            // at the same position is used. With more than one distinct TS station ID, only
            // stations whose ID equals group+1 are used. Otherwise every TS station is used.
            if (m_model.isCalViewMenu)
            {                
                ModelS.Add(m_stations[grpIdx]);
            }
            else if(m_stations.Where(x=>x.CalType == ComparisonType.TS).Select(x=>x.StationID).Distinct().ToList().Count > 1)
            {              
                ModelS = m_stations.Where(x => x.StationID == group + 1).ToList();
            }
            else
            {
                ModelS = m_stations.Where(x => x.CalType == ComparisonType.TS).ToList();   
            }
            // This fills the chart and sets s, which becomes the exported image's file name below.
            EE_Calibration.PlottingStationCP(m_model,ModelS,  Chart,grpIdx,ref  s,m_diag);
            
            Section = string.Format("{0}_{1}", "title", group + 1);
            string fn = "";
            // fn stays empty when layouts are off. Otherwise the second configured layout file is
            // preferred when it exists, falling back to Layouts/comp.station_time.cal.csv.
            if (m_calibration.isUseLayout)
            {
                fn = FolderEE.CheckFolder(m_model.WorkPath, "Layouts");
                fn =Path.Combine(  fn, "comp.station_time.cal.csv");
                string LayoutFile = m_calibration.LayoutFile[1];
                fn = File.Exists(LayoutFile) ? LayoutFile : fn;
            }
            CaliOrigin.UpdateAxis(true, false);
            EE_Calibration.UpdateLayoutTS(sender, m_model, Chart, TS_General.CalCP, fn, Section, grpIdx,m_diag);
            CaliOrigin.UpdateSeriesAxis();
            // Picture comments are removed before the repaint and recreated afterwards, so they
            // are laid out against the newly drawn chart.
            CaliOrigin.RemovePicComments();
            Chart.Invalidate();
            CaliOrigin.InitPicComments();

            var path = FolderEE.CheckFolder(m_model.WorkPath, "Output");
            // The image is written to the work path's Output folder on every plot, including each
            // Next or Prev step.
            CaliOrigin.ExportGraphic(Path.Combine(path,s),false);
       
            this.Cursor = Cursors.Default;
            m_diag.Text = "";
            m_diag.Done();
            m_model.CalTS = m_CalTS.ToList();  // refresh Stations to force recalulated stage for TS data
        }
        //------------ Correlation Plots ---------------------------
        public void Plot_Correlation(object sender, EventArgs e, IODiagnostic diag)
        {
            frmPlotCalibTS Plots;

            // A null e means the call did not come from a UI event; the form is then owned by the
            // main form, which requires m_parent to be frmMain.
            if (e == null)
            {
                Plots = new frmPlotCalibTS(m_parent, m_model, ((frmMain)m_parent).Manager);
            }
            else
            {
                Plots = new frmPlotCalibTS(this, m_model);
            }

            Plots.ShowPage = true;
            Plots.Groups = GroupsForm(sender);

            // With no groups chosen the method returns before the shared CalCP list is replaced.
            if (Plots.Groups == null || Plots.Groups.Count == 0)
            {
                return;
            }

            // The shared CalCP list is replaced with one fresh chart per entry of m_tsgroups. Any
            // older settings are discarded, and layout files are the only way they come back.
            TS_General.CalCP = new List<EFDCChart>();
            for (int i = 0; i < m_tsgroups.Count; i++)
            {
                var Chart = new EFDCChart();
                if (m_parent is frmMain)
                {
                    Chart.PrePaint += ((frmMain)m_parent).DrawWaterMark;
                }
                Chart.BottomAxis.UnitSystem = m_model.Units;
                Chart.LeftAxis.UnitSystem = m_model.Units;
                // The left axis keeps fixed limits, while the bottom axis and its tick spacing
                // scale automatically.
                Chart.LeftAxis.AutoScale = false;
                Chart.BottomAxis.AutoScale = true;
                Chart.BottomAxis.AutoMajor = true;
                Chart.BottomAxis.AutoMinor = true;
                Chart.UpdateSize = false;
                Chart.Legend.Left = 110;
                Chart.Legend.Top = 115;
                TS_General.CalCP.Add(Chart);
            }

            if (m_calibration.isUseLayout)
            {
                string fn = Path.Combine(FolderEE.CheckFolder(m_model.WorkPath, "Layouts"), "stage_comp.DATA.csv");
                string LayoutFile = m_calibration.LayoutFile[1];
                fn = File.Exists(LayoutFile) ? LayoutFile : fn;
                // The layout is read from the configured file when it exists, or else from
                // Layouts/stage_comp.DATA.csv, and applied to each group's chart.
                EE_Calibration.UpdateLayoutTSfromfile(sender, m_model, m_tsgroups, TS_General.CalCP, fn, m_diag);
            }

            // Next, Prev and current-station events all redraw through Plot_Click, which reads the
            // plot form's updated GroupIdx.
            Plots.OnPlotNext += Plot_Click;
            Plots.OnPlotPrev += Plot_Click;
            Plots.OncurStation += Plot_Click;
            Plots.OnPlotSave += PlotSave;
            Plots.OnPlotLoad += PlotLoad;
            Plots.OnSize += Resize_CP;
            Plots.OnReset += PlotTSScript_OnReset;
            Plots.OnApply += Apply_CP;
            Plots.OnClose += CloseCP;
            Plots.Width = 720;
            Plots.Height = 720;
            Plots.UpdateLegendPos(110, 135);
            // This must come before the first Plot_Click, since that method reports through
            // m_diag.
            m_diag = diag;
            // The first group is drawn before the form is shown.
            Plot_Click(Plots, e);
            Plots.LayoutFile = Path.Combine(m_model.WorkPath, "stage_comp.layout.cal.csv");
            // A form without a parent control is shown modally, centred on this form, and disposed
            // when closed. Otherwise it is shown without blocking.
            if (Plots.Parent == null)
            {
                Utilities.SetControlCenter(this, Plots);
                Plots.ShowDialog(this);
                Plots.Dispose();
            }
            else
            {
                Plots.Show();
            }
        }

        #region Buttons


        private void btnClose_Click(object sender, EventArgs e)
        {
            GridToList();
            // Grid edits are committed to the model as a new list, while Cancel closes without
            // this copy.
            m_model.CalTS = m_CalTS.ToList();
            Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region TextBoxes


        private void dgView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                var Row = dataGridView1.Rows[e.RowIndex];
                var fileCell = Row.Cells[StringConstants.GridColumnFileName];
                if (fileCell.Value != null)
                {
                    // The path is upper-cased before the check. An empty value or "FROM MODEL" is
                    // valid; any other path must exist, or the cell turns light red.
                    string s = fileCell.Value.ToString().ToUpper();
                    if (!(string.IsNullOrEmpty(s) || s == "FROM MODEL") && !File.Exists(s))
                    {
                        fileCell.Style.BackColor = Color.FromArgb(255, 224, 224);
                    }
                    else
                    {
                        fileCell.Style.BackColor = Color.White;
                    }
                }
                var Xc = Row.Cells[1];
                var Yc = Row.Cells[2];
                // Columns 1 and 2 hold X and Y. A null cell value is read as an empty string.
                var X = Utilities.ParseDbl(Xc.Value != null ? Xc.Value.ToString() : "",0,"");
                var Y = Utilities.ParseDbl(Yc.Value != null ? Yc.Value.ToString() : "", 0, "");
                bool isIn = m_model.Grid.isInside(X, Y) ;
                var Parameter = Row.Cells[5].Value != null ? Row.Cells[5].Value.ToString() : "";
                if (!isIn)
                {
                    Xc.Style.BackColor = Color.FromArgb(255, 224, 224);
                    Yc.Style.BackColor = Color.FromArgb(255, 224, 224);
                    // A station outside the grid is unchecked automatically; fixing the location
                    // does not check it again. Only a ticked box is unticked: Mono raises
                    // CellValueChanged (this handler) on every write, even of the same value.
                    if (!false.Equals(Row.Cells[StringConstants.GridColumnIsUsed].Value))
                        Row.Cells[StringConstants.GridColumnIsUsed].Value = false;
                }
                else
                {
                    Xc.Style.BackColor = Color.White;
                    Yc.Style.BackColor = Color.White;
                }

                int item = 0, subItem = 0, code = 0;
                // GetParams reports an unrecognised parameter name in column 5 by setting item to
                // -999. That row is then tinted and unticked, just like a station outside the
                // grid.
                EE_Calibration.GetParams(m_model,Parameter, ref item, ref subItem, ref code);
                if (item == -999)
                {
                    Row.Cells[5].Style.BackColor = Color.FromArgb(255, 224, 224);
                    if (!false.Equals(Row.Cells[StringConstants.GridColumnIsUsed].Value))
                        Row.Cells[StringConstants.GridColumnIsUsed].Value = false;
                }
                else
                {
                    Row.Cells[5].Style.BackColor = Color.White;
                }

                // The row index is used directly as an index into m_CalTS, so grid rows and list
                // entries must stay in the same order. An empty check box counts as not used.
                m_CalTS[e.RowIndex].IsUsed = Row.Cells[StringConstants.GridColumnIsUsed].Value!=null? (bool)Row.Cells[StringConstants.GridColumnIsUsed].Value:false;
            }
        }

        #endregion
        private void dgView_KeyUp(object sender, KeyEventArgs e)
        {
            // Return in the grid plots straight away.
            if (e.KeyCode == Keys.Return)
            {
                PlotTS(sender, e);
            }
        }
    }
}
