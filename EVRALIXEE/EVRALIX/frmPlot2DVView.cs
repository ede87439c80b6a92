/*
 * Shows a vertical (2DV) slice chart of model results and lets the user step it through time, edit
 * its look, save and reload its layout, and export its data as text. A time control is bound to
 * the manager's shared time array, or to a layer's own time array in local mode. Its scroll events
 * reach UpdateTime, which rebinds the slice data through EE_VPSlides, refits the axes and repaints
 * the chart and the legend picture. The legend's right-click menu and settings dialog feed back
 * into the same redraw path. ReadIniFile and WriteIniFile share one section layout, so the key
 * names in one must match the other.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.ExceptionServices;
using EVRALIX.EE;
using EVRALIX.EFDC;

namespace EVRALIX
{
    /// <summary>
    /// frmPlot2DVView: form for displaying 2DV view chart
    /// </summary>
    public class frmPlot2DVView : frmPlotTS
    {
        /// <summary>
        /// Index of the time step last drawn; TimeScroll redraws only when the control's index
        /// differs from it, and -1 means nothing has been drawn yet.
        /// </summary>
        Int32 m_currentTime = -1;

        /// <summary>
        /// Raised by ShowVerticalSliceView before it redraws the slice.
        /// </summary>
        public event EventHandler OnPlot2DVView;
        /// <summary>
        /// Passed on to the chart settings dialog opened from the legend, so its subscribers hear
        /// that dialog's changes.
        /// </summary>
        public event EventHandler OnChange;
        /// <summary>
        /// Invoked by ShowProfileProperties from the legend's profile menu.
        /// </summary>
        public event EventHandler OnPropeties;
        /// <summary>
        /// Set to true by ShowVerticalSliceView.
        /// </summary>
        public bool showLPOpt = false;

        public frmPlot2DVView(Form parent, Model model, EVRALIX.EFDC.ModelManager manager, int timeid = -1)
            : base(parent, model, manager)
        {
            // The chart type is set before Invalidate and set again after it, so the chart holds
            // the View2DV type whatever the repaint does.
            m_currentTime = -1;
            m_type = ChartType.View2DV;
            EEChart1.ChartType = (int)m_type;
            EEChart1.FileName = "frmPlot2DVView.cs";
            m_frames = new List<TimeFrame>();
            // The caller's time index replaces the -1 set above; the default timeid of -1 keeps
            // the "nothing drawn" state.
            m_currentTime = timeid;
            this.Text = this.ToString();            
            btnContour.Visible = true;

            EEChart1.Invalidate();
            EEChart1.ChartType = (int)m_type;
            try
            {
                // The icon comes from the Html folder under the startup path; a missing file
                // leaves the default icon, and any load error is swallowed so the form still
                // opens.
                string logofile = System.IO.Path.Combine(Application.StartupPath + string.Format("\\Html\\LOGO{0}.ico", 11));
                if (File.Exists(logofile))
                {
                    this.Icon = new Icon(logofile);
                }
            }
            catch { }
            this.Section = "frmPlot2DVView";
        }

        protected override void frm_PlotTimeSeries_Load(object sender, EventArgs e)
        {
            // Base loading runs first so the inherited controls exist before the time control is
            // set up on top of them.
            base.frm_PlotTimeSeries_Load(sender, e);

            timeControl1.Visible = true;
            // Starts on the manager's shared time array at index 0 in global mode; the handlers
            // below are attached only after this, so this setup raises no redraw here.
            timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, 0);
            timeControl1.ShowGlobal = true;
            this.timeControl1.UpdateGlobal(true);

            if (m_model != null)
            {
                timeControl1.BaseDate = m_model.Timing.DateBase;
            }
            timeControl1.TimeScroll += new EventHandler(timeControl1_TimeScroll);
            timeControl1.GlobalChecked += new EventHandler(timeControl1_GlobalCheck);
            timeControl1.OnOption += new EventHandler(ChangeTimeOptions);
            // Key handling is attached to the chart so shortcuts work while it has focus.
            this.EEChart1.PreviewKeyDown += new PreviewKeyDownEventHandler(EEChart1_PreviewKeyDown);
        }

        public override void ChangeBaseDate(EVRALIX.EFDC.ModelManager manager)
        {
            m_manager = manager;
            timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, 0);
            EEChart1.DateBase = m_model.Timing.DateBase;
            picLegend.Invalidate();
            EEChart1.Invalidate();
        }

        void AddMenu(ContextMenu mnu, string text, EventHandler evt)
        {
            MenuItem mnuitem = new MenuItem(text, evt);
            mnu.MenuItems.Add(mnuitem);
        }

        public void ChangeFormStyle(bool show)
        {
            this.FormBorderStyle = show ? FormBorderStyle.Sizable : FormBorderStyle.None;
            timeControl1.Visible = show;
            statusStrip1.Visible = show;
        }

        /// <summary>
        /// Shows the profile menu for the legend entry picked by iProfile. Only profiles whose
        /// layer is a visible EFDC layer with its legend on are counted, and the loop stops once
        /// that count reaches iProfile. Example: iProfile 2 with profiles [shown, hidden, shown]
        /// gives k = 1, 1, 2, so the third profile is picked. If the count never reaches iProfile,
        /// prf ends as the last profile; with no profiles it stays null and no menu is shown.
        /// </summary>
        public void MenuModules(Control ctl, Point pos)
        {
            ContextMenu mnu = new ContextMenu();
            mnu.MenuItems.Clear();
            EFDC_Layer layer = null;
            int k = 0;
            ChartProfile prf = null;
            for (int i = 0; i < EEChart1.Profiles.Count; i++)
            {
                prf = EEChart1.Profiles[i];
                layer = (prf.ViewLayer is EFDC_Layer) ? (EFDC_Layer)prf.ViewLayer : null;
                if (layer != null && layer.IsVisible && layer.IsLegendOn)
                {
                    k++;
                }
                if (k == EEChart1.iProfile)
                    break;
            }
            if (prf != null)
            {
                // The "Save" item opens profile properties through the OnPropeties event, and the
                // "Export" item redraws through ShowVerticalSliceView.
                AddMenu(mnu, string.Format("Save {0} As...", prf), ShowProfileProperties);
                AddMenu(mnu, string.Format("Export {0} Data...", prf), ShowVerticalSliceView);
                mnu.Show(ctl, pos);
            }
        }

        /// <summary>
        /// Switches the time source when the global check box changes. Global mode rebinds to the
        /// manager's array at the manager's current index. Local mode clones that array and then
        /// lets LocalTimeControl swap in the first eligible layer's own times.
        /// </summary>
        public void timeControl1_GlobalCheck(object sender, EventArgs e)
        {
            if (timeControl1.UseGlobal)
            {
                int idx = m_manager.TimeIndex;
                timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, idx);
            }
            else
            {
                if (m_manager != null)
                {
                    int idx = m_manager.TimeIndex;
                    timeControl1.CloneTimeArray(m_manager, m_manager.TimeArray, idx);
                    LocalTimeControl();
                }
            }
            string subtxt = timeControl1.ToString();
            // For longitudinal profile and 2DV charts with LPOpt 1 or 2, the subtitle puts IJin
            // before the time text; any other case shows the time text alone.
            if (EEChart1.LPOpt == 1 && (m_type == ChartType.LongitudinalProfile || m_type == ChartType.View2DV))
            {
                EEChart1.Legend.SubTitle.Text = string.Format("{0} (at {1})", EEChart1.IJin, subtxt);
            }
            else if (EEChart1.LPOpt == 2 && (m_type == ChartType.LongitudinalProfile || m_type == ChartType.View2DV))
            {
                EEChart1.Legend.SubTitle.Text = string.Format("{0} (at {1})", EEChart1.IJin, subtxt);
            }
            else
            {
                EEChart1.Legend.SubTitle.Text = string.Format("{0}", subtxt);
            }
            picLegend.Invalidate();
        }

        /// <summary>
        /// Binds the local time control to the first visible, non-fixed-time EFDC profile layer
        /// whose parameter is neither atmospheric pressure nor water elevation. It returns after
        /// that first match, so later layers never set the time array. It does nothing in global
        /// mode.
        /// </summary>
        void LocalTimeControl()
        {
            if (this.timeControl1.UseGlobal) return;
            for (int i = 0; i < EEChart1.Profiles.Count; i++)
            {
                if (EEChart1.Profiles[i].ViewLayer is LPTLayer ||
                    EEChart1.Profiles[i].ViewLayer is EFDC_Layer)
                {
                    EFDC_Layer ly = (EFDC_Layer)EEChart1.Profiles[i].ViewLayer;
                    if (ly != null && ly.IsVisible &&
                        !ly.FixedTime && ly.Parameter.ID != Parameters.AtmPressure &&
                        ly.Parameter.ID != Parameters.WaterElevation)
                    {
                        // The layer keeps the control's current index, and that index is then used
                        // as the start position in the new array.
                        ly.TimeIdx = timeControl1.Index;
                        // A new TimeArray is built below, so the Julian display flag is saved here
                        // and put back afterwards to keep the user's time format.
                        bool isjul = timeControl1.TimeArray.IsJulian;
                        timeControl1.SetTimeArray(m_manager, GetSliceTimeArray(ly.Parameter.ID), ly.TimeIdx);
                        timeControl1.TimeArray.IsJulian = isjul;
                        return;
                    }
                }
            }
        }

        public override void timeControl1_TimeScroll(object sender, EventArgs e)
        {
            // IsProcess is true while UpdateTime moves the control itself, so a scroll raised
            // during that move is ignored and does not start a nested redraw.
            if (IsProcess) return;
            if (timeControl1.Index != m_currentTime)
            {
                m_currentTime = timeControl1.Index;
                UpdateTime(timeControl1.UseGlobal, timeControl1.Value);
            }
            // The control's text is refreshed even when the index is unchanged.
            timeControl1.Text = timeControl1.ToString();
        }

        /// <summary>
        /// Fits the chart's shared axes to every visible profile. The first visible profile's axes
        /// become the chart's bottom and left axes. Each visible profile then widens the primary
        /// axes to its Xmin..Xmax and Ymin..Ymax, but only when that axis autoscales or there is
        /// just one profile, and finally takes those shared axes as its own. Profiles whose EFDC
        /// layer is hidden are skipped and leave the axes unchanged.
        /// </summary>
        public void UpdateVSliceChartAxis(List<ChartProfile> m_profiles)
        {
            int visibleCount = 0;
            foreach (ChartProfile profile in m_profiles)
            {
                if (profile.ViewLayer is EFDC_Layer && !((EFDC_Layer)profile.ViewLayer).IsVisible)
                    continue;

                if (visibleCount == 0)
                {
                    EEChart1.BottomAxis = profile.XAxis;
                    EEChart1.LeftAxis = profile.YAxis;
                }
                ChartAxis xAxis = EEChart1.PrimaryXAxis();
                ChartAxis yAxis = EEChart1.PrimaryYAxis();
                profile.Parent = EEChart1;

                // A zero-width range is widened by 0.5 on each side so ticks can be built. For
                // example, Min = Max = 3 becomes 2.5..3.5.
                if (xAxis.MaxVal == xAxis.MinVal)
                {
                    xAxis.MinVal -= 0.5;
                    xAxis.MaxVal += 0.5;
                }
                if (yAxis.MaxVal == yAxis.MinVal)
                {
                    yAxis.MinVal -= 0.5;
                    yAxis.MaxVal += 0.5;
                }

                if (xAxis.AutoScale || m_profiles.Count == 1)
                {
                    // Bounds only widen: a profile's extent replaces a bound that is narrower than
                    // it or NaN, so earlier profiles' ranges are kept.
                    if (xAxis.MinVal > profile.Xmin || double.IsNaN(xAxis.MinVal))
                        xAxis.MinVal = profile.Xmin;
                    if (xAxis.MaxVal < profile.Xmax || double.IsNaN(xAxis.MaxVal))
                        xAxis.MaxVal = profile.Xmax;
                    if (xAxis.MaxVal == xAxis.MinVal)
                    {
                        xAxis.MinVal -= 0.5;
                        xAxis.MaxVal += 0.5;
                    }
                    // Ticks and the view range are rebuilt only when the maximum is finite, so an
                    // infinite or NaN extent leaves the previous ticks in place.
                    if (!double.IsInfinity(xAxis.MaxVal) && !double.IsNaN(xAxis.MaxVal))
                    {
                        xAxis.InitTick();
                        xAxis.UpdateTicks();
                        xAxis.MaxView = xAxis.MaxVal;
                        xAxis.MinView = xAxis.MinVal;
                    }
                }

                if (yAxis.AutoScale || m_profiles.Count == 1)
                {
                    if (yAxis.MinVal > profile.Ymin || double.IsNaN(yAxis.MinVal))
                        yAxis.MinVal = profile.Ymin;
                    if (yAxis.MaxVal < profile.Ymax || double.IsNaN(yAxis.MaxVal))
                        yAxis.MaxVal = profile.Ymax;
                    if (yAxis.MaxVal == yAxis.MinVal)
                    {
                        yAxis.MinVal -= 0.5;
                        yAxis.MaxVal += 0.5;
                    }
                    if (!double.IsInfinity(yAxis.MaxVal) && !double.IsNaN(yAxis.MaxVal))
                    {
                        yAxis.InitTick();
                        yAxis.UpdateTicks();
                        yAxis.MaxView = yAxis.MaxVal;
                        yAxis.MinView = yAxis.MinVal;
                    }
                }

                profile.XAxis = xAxis;
                profile.YAxis = yAxis;
                // A profile with no pen gets a 1-pixel black line so it can still be drawn.
                if (profile.LineStyle == null)
                {
                    profile.LineStyle = new Pen(Color.Black, 1f);
                }

                // A right-docked Y axis hides the left one and takes the profile's axis title.
                // Because this runs for each profile, the last visible profile decides which side
                // is shown.
                if (profile.YAxis.Type == DockStyle.Left)
                {
                    EEChart1.LeftAxis.Visible = true;
                }
                else if (profile.YAxis.Type == DockStyle.Right)
                {
                    EEChart1.RightAxis.Visible = true;
                    EEChart1.LeftAxis.Visible = false;
                    EEChart1.RightAxis.Title = profile.YAxis.Title;
                }

                if (profile.XAxis.Type == DockStyle.Bottom)
                {
                    EEChart1.BottomAxis.Visible = true;
                }
                else if (profile.XAxis.Type == DockStyle.Top)
                {
                    EEChart1.TopAxis.Visible = true;
                    EEChart1.BottomAxis.Visible = false;
                    EEChart1.TopAxis.Title = profile.XAxis.Title;
                }
                visibleCount++;
            }
        }

        protected override void LoadShortcutKey()
        {
            try
            {
                string keys = "Vertical Slice";
                frmReport.ShowShortcutKeys(m_parent, "Shortcut Keys", keys);
            }
            catch (Exception ex)
            {
                Console.WriteLine(EVRALIX.EFDC.Constants.ErrorPrefix + ex.Message);
            }
        }

        /// <summary>
        /// Builds a time array from the model's output times for one parameter. When TREF is below
        /// 360, the match tolerance is half of TREF / 3600 (TREF 120 gives 0.01667), the precision
        /// is raised to 6 if it is below 5, and the full date-time format is used.
        /// </summary>
        private TimeArray GetSliceTimeArray(Parameters par)
        {
            int cnt = 0;
            TimeArray tarr = new TimeArray(m_parent, m_model.GetTimes(par, double.NaN, out cnt), m_model.Timing.DateBase);
            if (m_model.Timing.TREF < 360)
            {
                tarr.Tolerance = m_model.Timing.TREF / 3600.0 / 2;
                if (tarr.Precision < 5) tarr.Precision = 6;
                tarr.Format = StringConstants.FormatDateTime;
            }
            return tarr;
        }

        /// <summary>
        /// UpdateTime: redraws the vertical slice for a time
        /// </summary>
        /// <param name="global">global time control</param>
        /// <param name="timeValue">time value</param>
        /// <param name="UpdateAxis">set true to redraw axes</param>
        public void UpdateTime(bool global, DateTime timeValue, bool UpdateAxis = false, IODiagnostic diag = null)
        {
            if (this.IsProcess) return;
            if (global & timeControl1.UseGlobal == false) return;
            // The time becomes days since the model's base date; for example, 36 hours after the
            // base date gives 1.5. In local mode the control's own value replaces the argument.
            double doubleValue = timeValue.Subtract(m_model.Timing.DateBase).TotalDays;

            if (timeControl1.UseGlobal == false)
            {
                doubleValue = timeControl1.Value.Subtract(m_model.Timing.DateBase).TotalDays;
            }

            if (timeControl1.UseGlobal)
            {
                // Moving the control under IsProcess stops its scroll event from calling back into
                // this method.
                IsProcess = true;
                timeControl1.SetTime(timeValue);
                IsProcess = false;
            }

            TimeComparer comparer = new TimeComparer(m_manager.TimeArray.Tolerance);
            if (m_model.Results.Times != null)
            {
                // A time before the first result or after the last one sets index 0. The TimeIndex
                // lookup below then replaces that index for any value other than -999.
                if (comparer.Compare(doubleValue, m_model.Results.Times[0]) == -1 ||
                    comparer.Compare(m_model.Results.Times[m_model.Results.Times.Length - 1], doubleValue) == -1)
                {
                    m_currentTime = 0;
                }
            }
            if (doubleValue != -999)
            {
                m_currentTime = m_model.Results.TimeIndex(doubleValue);
            }

            this.Cursor = Cursors.WaitCursor;
            // The slice data is bound first; UpdateTimes then fills it for this time and reports
            // progress through diag. A diag built here writes to this form's status strip.
            EE_VPSlides.BindingVerticalSlice(m_model, EEChart1, doubleValue, m_currentTime, UpdateAxis);

            toolStripStatusLabel2.Visible = true;
            if (diag == null)
                diag = new IODiagnostic(this.statusStrip1, this.toolStripStatusLabel2, toolStripProgressBar1.ProgressBar);
            EE_VPSlides.UpdateTimes(EEChart1, picLegend, m_model, doubleValue, diag);
            UpdateTimeFrames(global, doubleValue);

            if (EEChart1.LPOpt == 1)
            {
                EEChart1.Legend.SubTitle.Text = string.Format("{0} (at {1})", EEChart1.IJin, timeControl1.ToString());
            }
            else if (EEChart1.LPOpt == 2)
            {
                EEChart1.Legend.SubTitle.Text = string.Format("{0} (at {1})", EEChart1.IJin, timeControl1.ToString());
            }
            else
            {
                EEChart1.Legend.SubTitle.Text = string.Format("Swimming at {0}", timeControl1.ToString());
            }

            toolStripStatusLabel2.Visible = false;
            toolStripProgressBar1.Visible = false;
            // When the axes are refit, bottom-axis autoscaling is switched off and the chart
            // subtitle hidden, and then the visible profiles are refit.
            if (UpdateAxis)
            {
                EEChart1.BottomAxis.AutoScale = false;
                EEChart1.SubTitle.Visible = false;
            }
            if (UpdateAxis)
            {
                UpdateVSliceChartAxis(EEChart1.Profiles);
            }

            UpdateAxis_Profiles(false);
            // If a cell-info point was picked earlier, its readout is refreshed for the new time.
            if (ptCellInfo is Point)
            {
                GetCellInfoAtPoint((Point)ptCellInfo);
            }

            EEChart1.Invalidate();
            this.EEChart1.Legend.Invalidate();
            this.Cursor = Cursors.Default;
            picLegend.Invalidate();
            picLegend.Refresh(); 
            // Pumps the message queue so the repaint shows before this handler returns.
            Application.DoEvents();
        }

        public override void btnZoomExtents_Click(object sender, EventArgs e)
        {
            base.btnZoomExtents_Click(sender, e);
            UpdateAxis_Profiles(true);
            EEChart1.Invalidate();
            picLegend.Invalidate();
        }

        public override void picLegend_MouseClick(object sender, MouseEventArgs e)
        {
            // The right-click menu is offered only when the first series is not showing a contour.
            bool ContourVisible = EEChart1.Series.Count> 0 && EEChart1.Series[0].IsShowContour &&
                EEChart1.Series[0].Contour != null;
            int prof = 0;
            if (e.Button == MouseButtons.Right && !ContourVisible)
            {
                Point pt = new Point(e.X, e.Y);
                // FindProfile returns a negative index when the click is not on a profile entry;
                // in that case the general chart settings dialog opens instead of the profile
                // menu.
                prof = EEChart1.Legend.FindProfile(picLegend.CreateGraphics(), pt);
                if (prof >= 0)
                {
                    EEChart1.iProfile = prof;
                    MenuModules(picLegend, pt);
                }
                else
                {
                    frmChartViewSetting frm = new frmChartViewSetting(EEChart1,
                      EEChart1.MainTitle,
                      EEChart1.SubTitle, EEChart1.Legend);

                    frm.OnChange += OnChange;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        EEChart1.Invalidate();
                        picLegend.Invalidate();
                        // A changed parameter needs new slice data, so the chart is redrawn for
                        // the current time and not only repainted.
                        if (frm.changePar)
                        {
                            UpdateTime(timeControl1.UseGlobal, timeControl1.Value);
                            EEChart1.Invalidate();
                        }
                    }
                }
            }
        }

        void ShowProfileProperties(object sender, EventArgs e)
        {
            this.OnPropeties(this, e);
            EEChart1.Invalidate();
        }

        void ShowVerticalSliceView(object sender, EventArgs e)
        {
            showLPOpt = true;
            if (OnPlot2DVView != null)
            {
                OnPlot2DVView(this, e);
            }
            // In global mode the time is rebuilt from the manager's current index as a day offset
            // from the active model's base date; in local mode the control's value is used as is.
            var tme = timeControl1.Value;
            if (this.timeControl1.UseGlobal)
            {
                double db = m_manager.GetTime(m_manager.TimeIndex);
                tme = ((Model)m_manager.ActiveModel).Timing.DateBase.AddDays(db);
                UpdateTime(timeControl1.UseGlobal, tme);
            }
            else
            {
                UpdateTime(timeControl1.UseGlobal, tme);
            }
            this.EEChart1.Invalidate();
        }

        #region Change system unit
        public override void ChangeUnitSystem(UnitSystem unit_system)
        {
            // Selecting the unit system already in use does nothing, so the axes are not rebuilt
            // for no change.
            if (m_unit == unit_system) return;
            m_unit = unit_system;
            UpdateAxis_Profiles(true, true);
            EEChart1.Invalidate();
            picLegend.Invalidate();
        }
        #endregion

        public override void loadLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Layout files use the chart_2d pattern. After a successful load, the comment pictures
            // are removed and created again, and the legend picture is moved to the legend's
            // loaded position.
            if (ShowFormLoadSettings("*.chart_2d", true))
            {
                RemovePicComments();
                EEChart1.Invalidate();
                picLegend.Invalidate();
                picLegend.Location = this.EEChart1.Legend.Location;
                InitPicComments();
                this.Cursor = Cursors.Default;
            }
        }

        bool ShowFormLoadSettings(string sec, bool loadAll)
        {
            frmSaveLoadSettings frm = new frmSaveLoadSettings(m_model, this, sec, loadAll);
            Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);

            // Only an OK result counts as a load; any other way of closing the dialog leaves the
            // chart untouched.
            return frm.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Restores the form from a settings section written by WriteIniFile. LoadData rebuilds the
        /// profiles and their data and redraws; without it, only profile display settings are read
        /// onto the existing profiles. isLocation lets the saved RunID switch the model, and it
        /// also picks between keeping unit systems and refitting the axes near the end.
        /// </summary>
        public void ReadIniFile(IniFile fi, string Section, bool LoadData, bool isLocation = true, bool isShow = true,
            bool LoadTitle = false, IODiagnostic diag = null)
        {
            int i = 0;
            // The size is recorded before ReadControl, so a section that leaves the size unchanged
            // is given the default chart size at the end.
            int width = this.Width;
            int height = this.Height;
            fi.ReadControl(this, Section, "Form", isLocation, isShow);

            string sec = Section + "_Model";
            Model md = null;
            string runid = fi.ReadString(sec, "RunID", "");
            // The saved RunID can switch models only when locations are being restored and the run
            // folder still exists.
            if (isLocation && Directory.Exists(runid))
            {
                md = m_manager.FindModel(runid);
            }
            if (LoadData && md != null && md != m_model)
            {
                m_model = md;
                timeControl1.BaseDate = m_model.Timing.DateBase;
                this.Text = this.ToString();
            }
            EEChart1.LPOpt = m_model.LPOpt;
            EEChart1.IJin = m_model.IJin;

            if (LoadData)
            {
                EEChart1.IJin = fi.ReadInteger(Section, "IJin", 1);
                // Reverses WriteIniFile's encoding: "FixIJ" gives 1 and any other value gives 2,
                // and IsUsedVolume=True then forces 0. For example, a chart saved with LPOpt 0
                // writes FixYM and True, and reads back as 2 and then 0.
                EEChart1.LPOpt = fi.ReadString(Section, "LPOpt",
                        "FixIJ") == "FixIJ" ? 1 : 2;
                EEChart1.DrapeFile = fi.ReadString(Section, "DrapeFile", "");

                bool isvolume = fi.ReadBoolean(Section, "IsUsedVolume", false);
                EEChart1.LPOpt = isvolume ? 0 : EEChart1.LPOpt;

                m_model.IJin = EEChart1.IJin;
                m_model.LPOpt = EEChart1.LPOpt;
                m_model.DrapeFile = EEChart1.DrapeFile;
            }
            int profiles = fi.ReadInteger(Section, "Profiles", 0);
            EEChart1.ReadIniFile(fi, Section, LoadData, LoadTitle);

            // Copies the chart's just-read settings into a separate chart, padded with profiles if
            // needed; Set_Properties applies that copy again after the profiles are rebuilt below.
            EFDCChart chart = new EFDCChart();
            chart.CloneChart(EEChart1);
            if (chart.Profiles.Count < EEChart1.Profiles.Count)
            {
                for (i = 0; i < EEChart1.Profiles.Count; i++)
                {
                    chart.Profiles.Add(new ChartProfile(chart, i, m_model));
                }
                UpdateProfileAxis(chart);
            }

            if (LoadData)
            {
                EEChart1.Profiles.Clear();
                for (i = 0; i < profiles; i++)
                {
                    EEChart1.Profiles.Add(new ChartProfile(EEChart1, i, m_model));
                }
                int count = EEChart1.Profiles.Count;
                if (profiles > count)
                {
                    for (i = 0; i < profiles - count; i++)
                    {
                        EEChart1.Profiles.Add(new ChartProfile(EEChart1, i, m_model));
                    }
                }
                List<ChartProfile> prfs = EEChart1.Profiles;
                // Fills each profile's cell data from the model before the per-profile keys are
                // read.
                ChartProfile.GetCellProfiles(m_model, EEChart1, ref prfs);
                i = 0;
                foreach (ChartProfile p in EEChart1.Profiles)
                {
                    i++;
                    // Profile keys are numbered from 1 ("Profile1", "Profile2", …), matching
                    // WriteIniFile.
                    p.ReadIniFile(fi, Section, "Profile" + i.ToString(), LoadData);

                    if (p.ViewLayer is CompositeLayer)
                    {
                        CompositeLayer cl = (CompositeLayer)p.ViewLayer;
                        string mID = cl.BasePath;
                        string rnID = cl.SecondPath;

                        // A composite layer is rebuilt only when both saved run folders exist; its
                        // base and secondary surfaces are then linked to those models through the
                        // manager.
                        if (Directory.Exists(mID) && Directory.Exists(rnID))
                        {
                            cl.BaseLayer = new EE_Surface(0);
                            cl.BaseLayer.Model = m_manager.FindModel(mID);

                            cl.SecondaryLayer = new EE_Surface(0);
                            cl.SecondaryLayer.Model = m_manager.FindModel(rnID);
                            p.ViewLayer = cl;
                        }
                    }
                }

                // The axes are refit during this redraw only when data is loaded without restoring
                // locations.
                UpdateTime(timeControl1.UseGlobal, timeControl1.Value, LoadData && !isLocation, diag);
            }
            else
            {
                i = 0;
                foreach (ChartProfile p in EEChart1.Profiles)
                {
                    i++;
                    p.ReadIniFile(fi, Section, "Profile" + i.ToString(), LoadData);
                }
            }

            LoadIniTimeFrame(fi, Section);
            timeControl1.TimeArray.ReadIniFile(fi, string.Format("{0}_Time", Section), "");

            if (string.IsNullOrEmpty(EEChart1.MainTitle.Text))
            {
                // An empty main title becomes "ProjectTitle: RunTitle" when both are set,
                // otherwise the one that is set; for example "Bay" and "R1" give "Bay: R1", and an
                // empty project title gives "R1".
                EEChart1.MainTitle.Text = string.IsNullOrEmpty(m_model.ProjectTitle) ||
                    string.IsNullOrEmpty(m_model.RunTitle) ? m_model.ProjectTitle :
                    m_model.ProjectTitle + ": ";
                EEChart1.MainTitle.Text += m_model.RunTitle;
            }
            if (LoadData && !isLocation)
            {
                foreach (ChartProfile p in EEChart1.Profiles)
                {
                    p.XAxis.UnitSystem = m_model.Units;
                    p.YAxis.UnitSystem = m_model.Units;
                }
            }
            else
            {
                UpdateVSliceChartAxis(EEChart1.Profiles);
            }
            EEChart1.Set_Properties(chart, true, false, false, true);
            Application.DoEvents();

            // An unchanged size means the section set none, so the default chart size is used; the
            // height allowance is 120 pixels with no parent control and 69 inside one.
            if (width == this.Width && height == this.Height)
            {
                if (this.Parent == null)
                {
                    this.Size = new System.Drawing.Size(EFDC_Chart.cWidth + 16, EFDC_Chart.cHeight + 120);
                }
                else
                {
                    this.Size = new System.Drawing.Size(EFDC_Chart.cWidth + 16, EFDC_Chart.cHeight + 69);
                }
            }
            else
            {
                this.Size = new System.Drawing.Size(this.Width, this.Height);
            }
        }

        /// <summary>
        /// Overridden with an empty body, so the base class's close handling does not run for this
        /// form.
        /// </summary>
        protected override void frmPlotEEChart_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Writes the section read back by ReadIniFile. Profile keys are numbered from 1, and each
        /// layer goes in the section its profile reads (Section + ".Profile1.ViewLayer." …).
        /// </summary>
        public void WriteIniFile(StreamWriter fo, string Section)
        {
            int i = 0;
            fo.WriteLine("[{0}]", Section);
            IniWriter.WriteControl(fo, "Form", this);
            // LPOpt is stored as two keys: IsUsedVolume is true for 0, and LPOpt is "FixIJ" for 1
            // and "FixYM" for everything else.
            fo.WriteLine("IsUsedVolume={0}", EEChart1.LPOpt == 0);
            fo.WriteLine("DrapeFile={0}", EEChart1.DrapeFile);
            fo.WriteLine("IJin={0}", EEChart1.IJin);
            fo.WriteLine("LPOpt={0}", EEChart1.LPOpt == 1 ? "FixIJ" : "FixYM");
            fo.WriteLine("Frames={0}", m_frames.Count);
            i = 0;

            //write profiles
            fo.WriteLine("Profiles={0}", EEChart1.Profiles.Count);
            foreach (ChartProfile p in EEChart1.Profiles)
            {
                i++;
                p.WriteIniFile(fo, "Profile" + i.ToString());
            }

            //write chart settings
            EEChart1.WriteIniFile(fo, Section, false);

            i = 0;
            foreach (ChartProfile p in EEChart1.Profiles)
            {
                i++;
                if (p.ViewLayer is CompositeLayer)
                {
                    CompositeLayer l = (CompositeLayer)p.ViewLayer;
                    // Layers that are not composite are written as EFDC layers.
                    l.WriteIniFile(fo, Section + "." + "Profile" + i.ToString() + ".ViewLayer.");
                }
                else
                {
                    EFDC_Layer l = (EFDC_Layer)p.ViewLayer;
                    l.WriteIniFile(fo, Section + "." + "Profile" + i.ToString() + ".ViewLayer.");
                }
            }
            //write time frames
            i = 0;
            for (i = 0; i < m_frames.Count; i++)
            {
                // Frame sections are named by appending 1, 2, … to the section name; the time
                // array goes in the section named Section_Time, as ReadIniFile expects.
                m_frames[i].WriteIniFile(fo, Section + string.Format("{0}", (i + 1)));
                IniWriter.WriteControl(fo, "", m_frames[i]);
            }

            timeControl1.TimeArray.WriteIniFile(fo, string.Format("{0}_Time", Section));
        }

        public override void saveLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saving uses the same dialog as loading, with loadAll false.
            ShowFormLoadSettings("*.chart_2d", false);
        }

        public override void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                // The dialog opens in the model's Upload folder; a successful save records the
                // chosen folder as the working folder, and any error is shown in a message box.
                string path = FolderEE.CheckFolder(m_model.WorkPath, "Upload");
                dlg.Filter = "QUATEZA vertical slice files (*.vsp2)|*.vsp2";
                dlg.Title = "Save QUATEZA vertical slice file";
                dlg.InitialDirectory = path;
                dlg.FileName = Path.GetFileNameWithoutExtension(EFDC_Chart.FileName) + "vsp2";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    this.Cursor = Cursors.WaitCursor;
                    ExportToFile(dlg.FileName);
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override void btnExport_Click(object sender, EventArgs e)
        {
            this.exportToolStripMenuItem_Click(sender, e);
        }

        public override void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Not implemented");
        }

        /// <summary>
        /// Writes each profile as a text block: a header line with the profile count, then per
        /// profile its X and Y names with units, a row count, and one row per layer of each cell
        /// holding RM, elevation and value(s). Any write error is reported through CommonLib, and
        /// the using block closes the file.
        /// </summary>
        public void ExportToFile(string strFileName)
        {
            try
            {
                using (StreamWriter srt = new StreamWriter(
                  strFileName))
                {
                    srt.WriteLine("*DATE {0:MM/dd/yyyy}", DateTime.Now);
                    srt.WriteLine("*QUATEZA VPOFFLINE ASCII");

                    srt.WriteLine("PROP #Profiles= {0}", EEChart1.Profiles.Count);
                    int cnt = 1;
                    float elev = 0.0f;
                    foreach (ChartProfile profile in EEChart1.Profiles)
                    {
                        srt.WriteLine("#PROFILE {0}", cnt++);
                        if (profile.XQuantity != null)
                        {
                            srt.WriteLine("#X: {0} ({1})", profile.XQuantity.Name,
                                profile.XQuantity.DisplayUnits.Abbr
                                );
                        }
                        else if (profile.XAxis != null)
                        {
                            srt.WriteLine("#X: {0} ({1})", profile.XAxis.Title == null ? "" : profile.XAxis.Title.Text,
                                profile.XAxis.DisplayUnits == null ? "" : profile.XAxis.DisplayUnits.Abbr);
                        }
                        if (profile.YQuantity != null)
                        {
                            srt.WriteLine("#Y: {0} ({1})", profile.YQuantity.Name,
                                profile.YQuantity.DisplayUnits.Abbr);
                        }
                        else if (profile.YAxis != null)
                        {
                            srt.WriteLine("#Y: {0} ({1})", profile.YAxis.Title == null ? "" : profile.YAxis.Title.Text,
                                profile.YAxis.DisplayUnits == null ? "" : profile.YAxis.DisplayUnits.Abbr);
                        }
                        srt.WriteLine("PROP #Rows= {0} Title={1}", profile.CellProfiles.Count, profile.Title);
                        foreach (CellProfile cp in profile.CellProfiles)
                        {
                            elev = cp.Elev;
                            for (int i = 0; i < cp.rects.Count; i++)
                            {
                                // The elevation is moved by half a layer before the row is written
                                // and by half a layer after it, so each row sits at its layer's
                                // midpoint. For example, with Type 0, Depth 10 and DZCK 0.2, rows
                                // are written at Elev + 1, + 3, + 5. Other types step downward
                                // using each layer's own thickness.
                                if (profile.Type == 0)
                                {
                                    elev += (float)(cp.Depth * (float)(EE_VPSlides.DZCK(m_model, cp.cell, i) * 0.5));
                                }
                                else
                                {
                                    elev -= (float)(cp.LayThick[i] * (float)(EE_VPSlides.DZCK(m_model, cp.cell, i) * 0.5));
                                }
                                // Group 700 quantities write two Veldata components: index 2, then
                                // index 1 when LPOpt is 2 or index 0 otherwise. Every other
                                // quantity writes a single data value.
                                if ((int)profile.YQuantity.Group == 700)
                                {
                                    if (EEChart1.LPOpt == 2)
                                    {
                                        srt.WriteLine("{0}  {1}  {2}  {3}", cp.RM, elev, cp.Veldata[i][2], cp.Veldata[i][1]);
                                    }
                                    else
                                    {
                                        srt.WriteLine("{0}  {1}  {2}  {3}", cp.RM, elev, cp.Veldata[i][2], cp.Veldata[i][0]);
                                    }
                                }
                                else
                                {
                                    srt.WriteLine("{0}  {1}  {2}", cp.RM, elev, cp.data[i]);
                                }
                                if (profile.Type == 0)
                                {
                                    elev += (float)(cp.Depth * (float)(EE_VPSlides.DZCK(m_model, cp.cell, i) * 0.5));
                                }
                                else
                                {
                                    elev -= (float)(cp.LayThick[i] * (float)(EE_VPSlides.DZCK(m_model, cp.cell, i) * 0.5));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strFileName, ex, true);
            }
        }


        public override string ToString()
        {
            // The title reads "Slice 2DV of <RunID> in " when a model is set; the constructor and
            // ReadIniFile use it as the form's caption.
            return "Slice 2DV" + (m_model == null ? "" : " of " + m_model.RunID + " in ");
        }
    }
}
