/*
 * Shows calibration charts one group at a time, with optional paging through intervals inside a
 * group, and keeps a style record per group in CalTS. Each group or page move first copies the
 * live chart's styling into a store: CalTS[GroupIdx] for groups, or the single m_efdcChart for
 * pages. Before the copy it pads that store's series list to the chart's series count. It then
 * changes GroupIdx or SeriesIdx, raises the matching event so a subscriber can load the new data,
 * and repaints. Layouts of every group can be written to one file, and the title text reports run,
 * page and group position.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EVRALIX.EE;
using EVRALIX.EFDC;

#endregion

namespace EVRALIX
{
    public class frmPlotCalibTS : frmPlotTS
    {
        /// <summary>
        /// The new modifier hides the base form's events of the same names, so the handlers here
        /// raise only these; handlers attached through a frmPlotTS reference are not called by
        /// them.
        /// </summary>
        public new event EventHandler OnPlotPrev;
        public new event EventHandler OnPlotNext;
        public new event EventHandler OnPlotLoad;
        public new event EventHandler OnPlotSave;
        public new event EventHandler OnApply;
        public new event EventHandler OnReset;
        public new event EventHandler OnClose;

        /// <summary>
        /// When false, btnApplyStyle_Click does nothing at all.
        /// </summary>
        public bool ShowPage;

        /// <summary>
        /// One list of series per group, indexed by GroupIdx in SetChart, which assigns the inner
        /// list itself to m_series rather than copying it.
        /// </summary>
        private List<List<EFDCSeries>> m_copySeriesAll;
        /// <summary>
        /// Style store per group: entry i pairs with Groups[i] when all layouts are saved, and
        /// navigation handlers refresh CalTS[GroupIdx] from the live chart before leaving a group.
        /// </summary>
        public List<EFDCChart> CalTS = new List<EFDCChart>();

        /// <summary>
        /// Bound to this form's status label and progress bar; each constructor builds it the same
        /// way.
        /// </summary>
        EFDC.IODiagnostic m_iodiag;

        public List<Station> Stations;

        /// <summary>
        /// Every Set_Properties call here passes true for its TS flag only when this is
        /// ComparisonType.TS.
        /// </summary>
        public ComparisonType Calitype = ComparisonType.CP;

        /// <summary>
        /// Copied from the layout dialog: zero or more applies the chart style to the current
        /// group, negative resets every group to defaults.
        /// </summary>
        public int SettingOpt;

        /// <summary>
        /// Zero-based page index in the current group, kept within 0 to nSeries - 1 by the interval
        /// buttons and the page box, which shows SeriesIdx + 1.
        /// </summary>
        public int SeriesIdx;
        /// <summary>
        /// Page count; interval controls appear on load and the title gains "(k of n)" only when
        /// this is above 1.
        /// </summary>
        public int nSeries;
        /// <summary>
        /// One style holder shared by all pages of interval paging, unlike CalTS, which keeps one
        /// entry per group.
        /// </summary>
        private EFDCChart m_efdcChart = new EFDCChart();

        /// <summary>
        /// Without a manager the group navigation buttons are hidden; the overload taking a manager
        /// shows them.
        /// </summary>
        public frmPlotCalibTS(Form parent, Model model)
            : base(parent, model)
        {
            this.btnPreviousSeries.Visible = false;
            this.btnNextSeries.Visible = false;
            this.btnAnimation.Visible = false;
            this.Text = this.ToString();

            m_iodiag = new EFDC.IODiagnostic(this.statusStrip1, this.toolStripStatusLabel2, this.toolStripProgressBar1.ProgressBar, "");

            try
            {
                // The icon comes from efdc.ico in the startup folder when present; any failure is
                // swallowed and the default icon stays.
                string fileName = Path.Combine(Application.StartupPath, @"efdc.ico");
                if (File.Exists(fileName))
                {
                    this.Icon = new System.Drawing.Icon(fileName);
                }
            }
            catch { }
        }

        public frmPlotCalibTS(Form parent, Model model, ModelManager manager, EFDC.IODiagnostic diag = null): base(parent, model, manager)
        {
            this.btnPreviousSeries.Visible = true;
            this.btnNextSeries.Visible = true;
            this.btnAnimation.Visible = false;
            this.Text = this.ToString();

            m_iodiag = new EFDC.IODiagnostic(this.statusStrip1, this.toolStripStatusLabel2, this.toolStripProgressBar1.ProgressBar, "");

            try
            {
                string fileName = Path.Combine(Application.StartupPath, @"efdc.ico");
                if (File.Exists(fileName))
                {
                    this.Icon = new System.Drawing.Icon(fileName);
                }
            }
            catch { }
        }

        #region Events

        /// <summary>
        /// After the base load, interval buttons and the page box are shown only for more than one
        /// page, and Previous is enabled only past the first page.
        /// </summary>
        protected override void frm_PlotTimeSeries_Load(object sender, EventArgs e)
        {
            base.frm_PlotTimeSeries_Load(sender, e);
            if (nSeries > 1)
            {
                this.btnPreviousInterval.Visible = true;
                this.btnPreviousInterval.Enabled = (this.SeriesIdx > 0);
                this.btnNextInterval.Visible = true;
                this.txtCurPage.Visible = true; 
            }
        }

        /// <summary>
        /// Saves the chart style into the current group's slot only when GroupIdx is a valid CalTS
        /// index, then marks that slot as loaded.
        /// </summary>
        protected override void frmPlotEEChart_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Utilities.IsBetween(this.GroupIdx, 0, this.CalTS.Count - 1))
            {
                this.CalTS[this.GroupIdx].Set_Properties(this.EEChart1, true,
                    this.Calitype == ComparisonType.TS, true, true);
                this.CalTS[this.GroupIdx].IsSettingLoaded = true;
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds EEChart1 from the current group's stored series. The first series sets the
        /// bottom and left titles, and a right- or top-docked series hides the opposite axis. The
        /// second pass re-shows every axis any series uses. Example: series A docked Left, then B
        /// docked Right: after the first pass the left axis is hidden by B; the second pass shows
        /// both left and right.
        /// </summary>
        private void SetChart()
        {
            int numSer = 0;
            m_series = new List<EFDCSeries>();
            m_series = this.m_copySeriesAll[this.GroupIdx];
            EEChart1.Clear();

            foreach (var item in m_series)
            {
                numSer++;
                if (numSer == 1)
                {
                    EEChart1.BottomAxis.Title = item.XAxis.Title;
                    EEChart1.LeftAxis.Title = item.YAxis.Title;
                }

                if (item.YDockType == DockStyle.Left)
                {
                    EEChart1.LeftAxis.Visible = true;
                }
                else if (item.YDockType == DockStyle.Right)
                {
                    EEChart1.RightAxis.Visible = true;
                    EEChart1.LeftAxis.Visible = false;
                    EEChart1.RightAxis.Title = item.YAxis.Title;
                }
                if (item.XDockType == DockStyle.Bottom)
                {
                    EEChart1.BottomAxis.Visible = true;
                }
                else if (item.XDockType == DockStyle.Top)
                {
                    EEChart1.TopAxis.Visible = true;
                    EEChart1.BottomAxis.Visible = false;
                    EEChart1.TopAxis.Title = item.XAxis.Title;
                }

                EEChart1.Add(item);
            }

            foreach (var item in m_series)
            {
                if (item.YDockType == DockStyle.Left)
                {
                    EEChart1.LeftAxis.Visible = true;
                }
                if (item.YDockType == DockStyle.Right)
                { 
                    EEChart1.RightAxis.Visible = true;
                }

                if (item.XDockType == DockStyle.Bottom)
                {
                    EEChart1.BottomAxis.Visible = true;
                }
                if (item.XDockType == DockStyle.Top)
                {
                    EEChart1.TopAxis.Visible = true;
                }
            }
            this.EEChart1.Invalidate();
            this.picLegend.Invalidate();
        }

        /// <summary>
        /// Opens the calibration layout dialog; on OK the sign of SettingOpt picks between applying
        /// the current style and resetting all groups.
        /// </summary>
        public override void btnApplyStyle_Click(object sender, EventArgs e)
        {
            if (ShowPage)
            {
                int numSeries = 0;

                this.ApplySetting = false;
                frmLayoutSettingCalib frmSetting = new frmLayoutSettingCalib();
                Utilities.SetControlCenter(this, frmSetting);
                if (frmSetting.ShowDialog(this) == DialogResult.OK)
                {
                    this.SettingOpt = frmSetting.SettingOpt;

                    if (frmSetting.SettingOpt >= 0)
                    {
                        // Clearing and refilling gives the slot exactly as many series as the
                        // chart before its style is copied in.
                        this.CalTS[this.GroupIdx].Series.Clear();
                        numSeries = this.EEChart1.Series.Count;
                        for (int i = 0; i < numSeries; i++)
                        {
                            this.CalTS[this.GroupIdx].Series.Add(new EFDCSeries());
                        }

                        this.CalTS[this.GroupIdx].Set_Properties(this.EFDC_Chart, true, this.Calitype == ComparisonType.TS, true, true);
                        this.CalTS[this.GroupIdx].IsSettingLoaded = true;

                        // ApplySetting is cleared before the dialog and set true only on this
                        // branch, so a cancel or a reset leaves it false.
                        this.ApplySetting = true;
                        if (this.OnApply != null)
                            this.OnApply(this, e);
                    }
                    else
                    {
                        // Iterates Groups.Count while indexing CalTS, so CalTS must hold at least
                        // one entry per group; each is reset to TS_General.ChartTS and marked not
                        // loaded.
                        for (int i = 0; i < this.Groups.Count;i++ )
                        {
                            this.CalTS[i].Series.Clear();
                            numSeries = this.EEChart1.Series.Count;
                            for (int j = 0; j < numSeries; j++)
                            {
                                this.CalTS[i].Series.Add(new EFDCSeries());
                            }

                            this.CalTS[i].Set_Properties(TS_General.ChartTS, true, false, false, true);
                            this.CalTS[i].IsSettingLoaded = false;
                        }

                        this.EFDC_Chart.Set_Properties(TS_General.ChartTS, true, false, false, true);
                        this.EFDC_Chart.Invalidate();
                        this.picLegend.Invalidate();

                        this.UpdateSize(this.GroupIdx);

                        if (this.OnReset != null)
                            this.OnReset(this, e);
                    }
                }
            }
        }

        /// <summary>
        /// After the base settings dialog, the current group's slot is rebuilt from the chart with
        /// one series per chart series.
        /// </summary>
        public override void btnSetting_Click(object sender, EventArgs e)
        {
            base.btnSetting_Click(sender, e);

            this.CalTS[this.GroupIdx].Series.Clear(); 
            int numSeries = this.EEChart1.Series.Count;
            for (int i = 0; i < numSeries; i++)
            {
                this.CalTS[this.GroupIdx].Series.Add(new EFDCSeries());
            }

            this.CalTS[this.GroupIdx].Set_Properties(this.EFDC_Chart, true, this.Calitype == ComparisonType.TS, true, true);
        }

        /// <summary>
        /// On OK, copies each chart series' properties into the matching stored series of the
        /// current group.
        /// </summary>
        public override void dataSeriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmEFDCSeries frmSeries = new frmEFDCSeries(this.EEChart1.Series, EEChart1.Legend, false);
            // Profile chart types get a profile title; all others are treated as time series.
            if(this.Type == ChartType.VerticalProfile || this.Type == ChartType.LongitudinalProfile)
                frmSeries.Text = "Add Profile Series";
            else
                frmSeries.Text = "Add Time Series";

            frmSeries.isCalibrationTool = true;
            Utilities.SetControlCenter(this, frmSeries);
            if (frmSeries.ShowDialog(this) == DialogResult.OK)
            {
                this.picLegend.Visible = this.EEChart1.Legend.Visible;
                this.UpdateAxis();

                if (this.GroupIdx >= 0 && this.GroupIdx < this.CalTS.Count)
                {
                    for (int i = 0; i < this.CalTS[this.GroupIdx].Series.Count; i++)
                    {
                        {
                            // The loop runs over the stored count, and this check skips stored
                            // entries past the chart's series count: 3 stored and 2 chart series
                            // leaves the third stored series unchanged.
                            if (i < EEChart1.Series.Count || i < EEChart1.Series.Count)
                            {
                                this.CalTS[this.GroupIdx].Series[i].Set_Properties(EEChart1.Series[i], true);
                            }
                        }
                    }
                }

                this.EEChart1.Invalidate();
                this.picLegend.Invalidate();            
            }
        }

        /// <summary>
        /// Plot Previous Group Data
        /// </summary>
        public override void btnPreviousSeries_Click(object sender, EventArgs e)
        {
            // Each navigation handler resets the chart's date base from the model timing first.
            this.EEChart1.DateBase = this.m_model.Timing.DateBase;

            bool boC = (this.Calitype == ComparisonType.TS);
            // Padding only grows the stored list: 2 stored and 4 chart series adds 2; when more
            // are stored, the extras stay.
            if (this.GroupIdx < this.CalTS.Count)
            {
                if (this.CalTS[this.GroupIdx].Series.Count < this.EEChart1.Series.Count)
                {
                    int diffSeries = this.EEChart1.Series.Count - this.CalTS[this.GroupIdx].Series.Count;
                    for (int i = 0; i < diffSeries; i++)
                    {
                        this.CalTS[this.GroupIdx].Series.Add(new EFDCSeries());
                    }
                }

                this.CalTS[this.GroupIdx].Set_Properties(this.EEChart1, true, boC, true, true);
                this.CalTS[this.GroupIdx].IsSettingLoaded = true;
            }

            // Stepping back from group 0 gives -1: Yes wraps to the last group, No stays at 0.
            this.GroupIdx -= 1;

            if (this.GroupIdx < 0)
            {
                if (MessageBox.Show("The first station reached! Do you want to jump to the last station?", "Carousel Tool",
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.GroupIdx = this.Groups.Count - 1;
                }
                else
                {
                    this.GroupIdx = 0; 
                }
            }

            // Raised after GroupIdx changes, so a handler reading GroupIdx sees the new group.
            if (OnPlotPrev != null)
                OnPlotPrev(this, e);

            this.EEChart1.Invalidate();
            this.picLegend.Invalidate();
            this.Text = this.ToString();
            this.UpdateCurStation(this.GroupIdx); 
        }

        /// <summary>
        /// Saves the current group's style, then jumps straight to group 0.
        /// </summary>
        public override void btnPreviousStation_Click(object sender, EventArgs e)
        {
            this.EEChart1.DateBase = this.m_model.Timing.DateBase;
            if (this.CalTS[this.GroupIdx].Series.Count < this.EEChart1.Series.Count)
            {
                int diffSeries = this.EEChart1.Series.Count - this.CalTS[this.GroupIdx].Series.Count;
                for (int i = 0; i < diffSeries; i++)
                {
                    this.CalTS[this.GroupIdx].Series.Add(new EFDCSeries());
                }
            }

            this.CalTS[this.GroupIdx].Set_Properties(this.EEChart1, true, this.Calitype == ComparisonType.TS, true, true);
            this.GroupIdx = 0;
            // Set after GroupIdx becomes 0, so it marks group 0, not the group just saved.
            this.CalTS[this.GroupIdx].IsSettingLoaded = true;

            if (OnPlotPrev != null)
                OnPlotPrev(this, e);

            // Group 0's stored style is applied after OnPlotPrev, so it is the last change to the
            // chart before the repaint.
            this.EEChart1.Set_Properties(this.CalTS[this.GroupIdx], true, this.Calitype == ComparisonType.TS, false, true);

            this.EEChart1.Invalidate();
            this.picLegend.Invalidate();
            this.Text = this.ToString();
            this.UpdateCurStation(this.GroupIdx); 
        }

        /// <summary>
        /// Saves the current group's style, then jumps to the last group, Groups.Count - 1, and
        /// applies that group's stored style after OnPlotNext.
        /// </summary>
        public override void btnNextStation_Click(object sender, EventArgs e)
        {
            this.EEChart1.DateBase = this.m_model.Timing.DateBase;

            if (this.GroupIdx < this.CalTS.Count)
            {
                if (this.CalTS[this.GroupIdx].Series.Count < this.EEChart1.Series.Count)
                {
                    int diffSeries = this.EEChart1.Series.Count - this.CalTS[this.GroupIdx].Series.Count;
                    for (int i = 0; i < diffSeries; i++)
                    {
                        this.CalTS[this.GroupIdx].Series.Add(new EFDCSeries());
                    }
                }

                this.CalTS[this.GroupIdx].Set_Properties(this.EEChart1, true, this.Calitype == ComparisonType.TS, true, true);
                this.CalTS[this.GroupIdx].IsSettingLoaded = true;
            }
            
            this.GroupIdx = this.Groups.Count - 1;

            if (OnPlotNext != null)
                OnPlotNext(this, e);

            this.EEChart1.Set_Properties(this.CalTS[this.GroupIdx], true, this.Calitype == ComparisonType.TS, false, true);

            this.EEChart1.Invalidate();
            this.picLegend.Invalidate();
            this.Text = this.ToString();
            this.UpdateCurStation(this.GroupIdx); 
        }

        /// <summary>
        /// Plot Previous Series Data
        /// </summary>
        public override void btnPreviousInterval_Click(object sender, EventArgs e)
        {
            // The style is saved into m_efdcChart, so all pages of every group share one page
            // style.
            this.EEChart1.DateBase = this.m_model.Timing.DateBase;

            if (this.m_efdcChart.Series.Count < this.EEChart1.Series.Count)
            {
                int diffSeries = this.EEChart1.Series.Count - this.m_efdcChart.Series.Count;
                for (int i = 0; i < diffSeries; i++)
                {
                    this.m_efdcChart.Series.Add(new EFDCSeries());
                }
            }

            this.m_efdcChart.Set_Properties(this.EEChart1, true, this.Calitype == ComparisonType.TS, true, true);
            this.m_efdcChart.IsSettingLoaded = true;
            // At page 0 nothing moves, but the button states below are still refreshed.
            if (this.SeriesIdx > 0)
            {
                this.SeriesIdx--;
                if (OnPlotPrev != null)
                    OnPlotPrev(this, e);

                // Taking the bottom axis from the chart as left by the OnPlotPrev handler keeps it
                // when m_efdcChart is applied back.
                this.m_efdcChart.BottomAxis.SetProperties(this.EEChart1.BottomAxis, true, false, false);

                this.EEChart1.Set_Properties(this.m_efdcChart, true, this.Calitype == ComparisonType.TS, false, true);
                this.EEChart1.Invalidate();
                this.picLegend.Invalidate();
                this.Text = this.ToString();

                // UpdateCurPage takes the 1-based page number, so passing SeriesIdx + 1 keeps
                // SeriesIdx as set by the decrement above.
                this.UpdateCurPage(this.SeriesIdx + 1);
            }
            // With nSeries 3, index 0 disables Previous and index 2 disables Next.
            this.btnPreviousInterval.Enabled = (this.SeriesIdx > 0);
            this.btnNextInterval.Enabled = (this.SeriesIdx < this.nSeries - 1);
        }

        /// <summary>
        /// Plot Next Series Data
        /// </summary>
        public override void btnNextInterval_Click(object sender, EventArgs e)
        {
            // Mirrors the Previous handler: save the shared page style, step forward, keep the
            // handler's bottom axis, restore the style.
            this.EEChart1.DateBase = this.m_model.Timing.DateBase;

            if (this.m_efdcChart.Series.Count < this.EEChart1.Series.Count)
            {
                int diffSeries = this.EEChart1.Series.Count - this.m_efdcChart.Series.Count;
                for (int i = 0; i < diffSeries; i++)
                {
                    this.m_efdcChart.Series.Add(new EFDCSeries());
                }
            }

            this.m_efdcChart.Set_Properties(this.EEChart1, true,
                this.Calitype == ComparisonType.TS, true, true);
            this.m_efdcChart.IsSettingLoaded = true;

            // SeriesIdx may reach nSeries - 1, the last interval. The Next button stays
            // enabled until then.
            if (this.SeriesIdx < this.nSeries - 1)
            {
                this.SeriesIdx++;

                if (OnPlotNext != null)
                    OnPlotNext(this, e);

                this.m_efdcChart.BottomAxis.SetProperties(this.EEChart1.BottomAxis, true, false, false);

                this.EEChart1.Set_Properties(this.m_efdcChart, true,
                    this.Calitype == ComparisonType.TS, false, true);
                this.EEChart1.Invalidate();
                this.picLegend.Invalidate();
                this.Text = this.ToString(); 

                this.UpdateCurPage(this.SeriesIdx + 1);
            }
            this.btnNextInterval.Enabled = (this.SeriesIdx < this.nSeries - 1);
            this.btnPreviousInterval.Enabled = (this.SeriesIdx > 0);
        }

        /// <summary>
        /// Sets SeriesIdx from the page and shows the page in the page box. Callers pass the
        /// 1-based page number.
        /// </summary>
        public void UpdateCurPage(int seriesIdx)
        {
            // Example: page 3 sets SeriesIdx to 2 and shows "3".
            this.SeriesIdx = seriesIdx - 1;
            this.txtCurPage.Text = seriesIdx.ToString();
        }

        /// <summary>
        /// Reads the page box as a 1-based page, converts it to an index and clamps it. Non-numeric
        /// or empty text parses as 0, giving -1, then 0. With nSeries 5, "7" gives 6, clamped to 4,
        /// while the box still shows 7. OnPlotNext is raised even when the page moved backwards.
        /// </summary>
        public override void txtCurPage_Leave(object sender, EventArgs e)
        {
            int tempCurPage = 0;
            Int32.TryParse(this.txtCurPage.Text, out tempCurPage);
            this.SeriesIdx = tempCurPage;
            this.SeriesIdx--;

            if (this.SeriesIdx < 0)
            {
                this.SeriesIdx = 0;
            }

            if (this.SeriesIdx >= this.nSeries)
            {
                this.SeriesIdx = this.nSeries - 1;
            }

            this.btnPreviousInterval.Enabled = (this.SeriesIdx > 0);
            this.btnNextInterval.Enabled = (this.SeriesIdx < this.nSeries - 1);

            if (this.OnPlotNext != null)
                this.OnPlotNext(this, e);

            this.EEChart1.Invalidate();
            this.picLegend.Invalidate();
        }
        
        /// <summary>
        /// Plot Next Group Data
        /// </summary>
        public override void btnNextSeries_Click(object sender, EventArgs e)
        {
            this.EEChart1.DateBase = this.m_model.Timing.DateBase;

            bool boC = (this.Calitype == ComparisonType.TS);
            if (this.GroupIdx < this.CalTS.Count)
            {
                if (this.CalTS[this.GroupIdx].Series.Count < this.EEChart1.Series.Count)
                {
                    int diffSeries = this.EEChart1.Series.Count - this.CalTS[this.GroupIdx].Series.Count;
                    for (int i = 0; i < diffSeries; i++)
                    {
                        this.CalTS[this.GroupIdx].Series.Add(new EFDCSeries());
                    }
                }

                this.CalTS[this.GroupIdx].Set_Properties(this.EEChart1, true, boC, true, true);
                this.CalTS[this.GroupIdx].IsSettingLoaded = true;
            }
            this.GroupIdx += 1;

            // The wrap check needs at least one group; with none, GroupIdx stays incremented. Yes
            // wraps to group 0, No stays on the last group.
            if (this.GroupIdx > this.Groups.Count - 1 && this.Groups.Count >= 1 )
            {
                this.GroupIdx = this.Groups.Count -1; 
                if (MessageBox.Show("Reach the Last Group! Do you want to jump to the First Group?", "Carousel Tool",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.GroupIdx = 0;
                }
                else
                {
                    this.GroupIdx = this.Groups.Count - 1;
                }
            }

            if (OnPlotNext != null)
                OnPlotNext(this, e);

            this.EEChart1.Invalidate();
            this.picLegend.Invalidate();

            this.Text = this.ToString();
            this.UpdateCurStation(this.GroupIdx); 
        }

        public void UpdateSize(int iChart)
        {
        }

        /// <summary>
        /// Stores the live chart style first so the file holds the latest edits, then writes every
        /// group's layout into one Unicode file. Each group is written under a section named
        /// "chart" plus that group's text. Write errors go to CommonLib; any other error shows a
        /// message box.
        /// </summary>
        public override void btnSaveAllLayout_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog frmSave = new SaveFileDialog();
                frmSave.Filter = LayoutFilter;
                frmSave.Title = "Save Chart Layout";
                frmSave.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, @"Tools\Settings\Charts");
                if (frmSave.ShowDialog(this) == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.CalTS[this.GroupIdx].Set_Properties(this.EEChart1, true,
                        this.Calitype == ComparisonType.TS, true, true);
                    try
                    {
                        using (StreamWriter writer = new StreamWriter(frmSave.FileName, false, Encoding.Unicode))
                        {
                            for (int i = 0; i < this.Groups.Count; i++)
                            {
                                this.CalTS[i].WriteIniFile(writer, @"chart" + this.Groups[i].ToString(),
                                        true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonLib.ShowReadWriteFileError(frmSave.FileName, ex, true);
                    }

                    // Runs after a write error too, so the folder and cursor are reset either way.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(frmSave.FileName));
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "EVRALIX.EFDC", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public bool LoadSaveLayout(string filter, bool loadSettings)
        {
            frmSaveLoadSettings frm = new frmSaveLoadSettings(m_model, this, filter, loadSettings);
            Utilities.SetControlCenter(this, frm);
            // ShowDialog runs modally before the result is read, so the result is what the
            // user picks.
            frm.ShowDialog(this);
            // True only when the dialog closed with OK.
            return frm.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Stores the current style, then raises OnPlotSave; no file is written here.
        /// </summary>
        public override void saveLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Utilities.IsBetween(this.GroupIdx, 0, this.CalTS.Count - 1))
            {
                this.CalTS[this.GroupIdx].Set_Properties(this.EEChart1, true,
                        this.Calitype == ComparisonType.TS, true, true);
            }

            if (this.OnPlotSave != null)
                this.OnPlotSave(this, e);
        }
        public override void loadLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.OnPlotLoad != null)
                this.OnPlotLoad(this, e);

            // Comment pictures are removed before and re-created after the repaint that follows
            // OnPlotLoad.
            this.RemovePicComments();
            this.EEChart1.Invalidate();
            this.picLegend.Invalidate();
            this.InitPicComments();
        }

        /// <summary>
        /// Title text. Example: RunID 3, page 2 of 4, group 1 of 5 gives " - Calibration Chart  @
        /// Run-3  (2 of 4) (1/5)". Without a model the run part is dropped.
        /// </summary>
        public override string ToString()
        {
            string output = " - Calibration Chart ";

            output += this.m_model == null ? "" : " @ Run-" + this.m_model.RunID + " ";

            if (this.nSeries > 1)
            {
                output += string.Format(" ({0} of {1})",this.SeriesIdx + 1, this.nSeries);
            }

            if (this.Groups != null && this.Groups.Count > 1)
            {
                output += string.Format(" ({0}/{1})", this.GroupIdx + 1, this.Groups.Count);
            }

            return output;
        }
    }
}
