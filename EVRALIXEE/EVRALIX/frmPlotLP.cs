/*
 * Plots longitudinal profiles: for each chart profile, a model layer's value in every selected
 * cell along a branch is drawn against river mile (RM) at one time step. LongitudinalProfiles
 * builds the series, Y axes and legend from the chart's profiles, and TSUpdateTime refills
 * existing series when the time changes. Both take one value per cell from EFDC_Layers.GetDataTS,
 * whose rows follow the order of m_selcells. A time change travels from the time control's
 * TimeScroll into UpdateTime, which range-checks the time, syncs the control and calls
 * TSUpdateTime. ReadIniFile rebuilds profiles, selected cells and the plot from a saved layout
 * written by WriteIniFile, and the bloading flag and stored profile index keep time-control events
 * from causing repeated reloads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using EVRALIX.EE;

namespace EVRALIX
{
    /// <summary>
    /// Plot EEChart Longitudinal Time Series Data.
    ///
    /// More precisely, this data series is called "longitudinal profile" data (selected branch cells only) rather than "time series" data (selected nodes/cells only, many branches).
    /// This class is useful for examining profile relationships along a branch axis, such as temperature or selenium concentration downstream of a river segment.
    /// </summary>
    public class frmPlotLP : EVRALIX.frmPlotTS
    {
        // current profile index
        private Int32 m_idx_profile_lp_current = -1;

        public event EventHandler OnPlotLProfiles;

        // selected cells
        List<Cell> m_selcells;
        public bool showLPOpt = false;
        /// <summary>
        /// While true, timeControl1_TimeScroll returns at once. UpdateTime sets it around its own
        /// SetTime call so that moving the control there does not start a second reload.
        /// </summary>
        public bool bloading = false;

        /// <summary>
        /// Cells whose values are fetched. GetDataTS row i belongs to the i-th cell here, and the
        /// plotting loops map row i to the i-th profile entry that has a non-null cell. ReadIniFile
        /// rebuilds this list from the first profile.
        /// </summary>
        public List<Cell> Selcells
        {
            get { return m_selcells; }
            set { m_selcells = value; }
        }

        // diagnostic
        protected IODiagnostic m_diag;

        /// <summary>
        /// Default constructor for class.
        /// </summary>
        /// <param name="parent">Parent form.</param>
        /// <param name="model">An EFDC model.</param>
        /// <param name="manager">A Model manager for EFDC models.</param>
        public frmPlotLP(Form parent, Model model, ModelManager manager)
            : base(parent, model)
        {
            m_idx_profile_lp_current = -1;
            m_manager = manager;
            m_type = ChartType.LongitudinalProfile;
            EEChart1.ChartType = (int)m_type;
            EEChart1.FileName = "LP_Chart";
            m_frames = new List<TimeFrame>();
            EEChart1.ChartType = (int)m_type;
            EEChart1.Invalidate();
            // Progress and status reporting bound to this form's status strip, label and progress
            // bar. TimeScroll passes it to UpdateTime.
            m_diag = new IODiagnostic(this.statusStrip1, this.toolStripStatusLabel2, this.toolStripProgressBar1.ProgressBar, "");

            this.Text = this.ToString();
            Section = "EEChart_LP";
            try
            {
                // Icon file is looked up in the icons folder under the startup path. A missing
                // file leaves the default icon, and any error while loading is swallowed so the
                // constructor still completes.
                String icon = Path.Combine(Application.StartupPath + String.Format("/icons/{0}.ico", 201));
                if (File.Exists(icon)) this.Icon = new Icon(icon);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Event handler when form is loaded
        /// </summary>
        protected override void frm_PlotTimeSeries_Load(object sender, EventArgs e)
        {
            // The base load runs first, then the time control is bound to the manager's shared
            // time array at the manager's current index and set to global time.
            base.frm_PlotTimeSeries_Load(sender, e);
            // set up time control from manager
            timeControl1.Visible = true;
            timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, m_manager.TimeIndex);
            timeControl1.ShowGlobal = true; //Global Time
            timeControl1.UpdateGlobal(true);

            // The base date is set only when a model is attached; the control's times are
            // converted relative to it.
            if (m_model != null)
                timeControl1.BaseDate = m_model.Timing.DateBase;

            // Handlers are attached only after the time control has been configured above.
            this.timeControl1.TimeScroll += new EventHandler(this.timeControl1_TimeScroll);

            this.EEChart1.PreviewKeyDown +=new PreviewKeyDownEventHandler(EEChart1_PreviewKeyDown);
        }       

        /// <summary>
        /// Left empty, so closing this form runs none of the base class's close handling.
        /// </summary>
        protected override void frmPlotEEChart_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Replaces the base paint handling: it only invalidates the legend picture so the legend
        /// redraws along with the chart.
        /// </summary>
        public override void EEChart1_Paint(object sender, PaintEventArgs e)
        {
            this.picLegend.Invalidate();
        }

        /// <summary>
        /// Passing false removes the border, time control and status strip, leaving only the chart;
        /// passing true restores all three.
        /// </summary>
        public void ChangeFormStyle(bool show)
        {
            this.FormBorderStyle = show ? FormBorderStyle.Sizable : FormBorderStyle.None;
            this.timeControl1.Visible = show;
            this.statusStrip1.Visible = show;
        }

        /// <summary>
        /// With global time the control shares the manager's time array at the manager's current
        /// index; otherwise CloneTimeArray is used instead, starting from the same index.
        /// </summary>
        public void timeControl1_GlobalCheck(object sender, EventArgs e)
        {
            if (this.timeControl1.UseGlobal)
            {
                Int32 idx = m_manager.TimeIndex;
                this.timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, idx);
            }
            else
            {
                if (m_manager != null)
                {
                    Int32 idx = m_manager.TimeIndex;
                    this.timeControl1.CloneTimeArray(m_manager, m_manager.TimeArray, idx);
                }
            }
        }

        /// <summary>
        /// Skips events raised while UpdateTime is syncing and reloads only when the index differs
        /// from the last plotted one. For example, if index 5 was last plotted, a scroll that stays
        /// at 5 does nothing, while a move to 6 stores 6 and calls UpdateTime with global=false, so
        /// the global-time check there never blocks it.
        /// </summary>
        public override void timeControl1_TimeScroll(object sender, EventArgs e)
        {            
            if (this.bloading)
                return;
            DateTime timeValue = timeControl1.Value;
            
            if (this.timeControl1.Index != m_idx_profile_lp_current)
            {
                m_idx_profile_lp_current = timeControl1.Index;
                UpdateTime(false, timeValue, false, m_diag);
            }
        }

        /// <summary>
        /// Shortcut key help is read from a text file by relative path. Errors are written to the
        /// console, not shown to the user.
        /// </summary>
        protected override void LoadShortcutKey()
        {
            try
            {
                String filePath = "EEChartViewLPShortcutKeys.txt";
                EE.frmReport.ShowShortcutKeys(m_parent, "EEChart View - LP Shortcut Keys", filePath);
            }
            catch (Exception e)
            {
                Console.WriteLine(Constants.ErrorPrefix + e.Message);
            }
        }

        /// <summary>
        /// Update the model and plot(s) to a specified time.
        /// </summary>
        /// <param name="global">Whether the update comes from the global time.</param>
        /// <param name="timeValue">Time value to show.</param>
        public void UpdateTime(bool global, DateTime timeValue, bool UpdateAxis = false, IODiagnostic diag = null)
        {            
            // Updates that come from the global time are ignored when this form uses its own time,
            // and nothing is plotted without a model.
            if ((global && !timeControl1.UseGlobal) || m_model == null)
                return;
            
            // Converts the request to days since the model's base date. A value 2 days and 12
            // hours after the base date gives 2.5.
            double time = timeValue.Subtract(m_model.Timing.DateBase).TotalDays;
            TimeComparer ck = new TimeComparer(m_model.Manager.TimeArray.Tolerance);
            if (m_model.Results.Times != null)
            {
                // Returns without changing anything when the time falls before the first or after
                // the last result time, with the manager's tolerance applied. For example, with
                // results spanning 0 to 30 days, a request for 31 returns here.
                if (ck.Compare(time, m_model.Results.Times[0]) == -1 || ck.Compare(m_model.Results.Times[m_model.Results.Times.Length - 1], time) == -1)
                    return;
            }
            // The flag is raised only around the control update, so the TimeScroll handler ignores
            // any scroll this causes.
            this.bloading = true;
            if (timeControl1.UseGlobal)
            {
                timeControl1.SetTime(timeValue);
            }

            // The index and time are read back from the control after syncing, so the profiles use
            // the control's current time rather than the raw request.
            m_idx_profile_lp_current = timeControl1.TimeArray.Index;
            time = timeControl1.GetTime(m_model.Timing.DateBase);
            this.bloading = false;

            // Time frames are moved to the same time before the profiles are refilled.
            UpdateTimeFrames(global, time);

            // A new diagnostic bound to this form's status strip replaces the one passed in. The
            // label and progress bar are hidden once TSUpdateTime returns.
            diag = new IODiagnostic(this.statusStrip1, this.toolStripStatusLabel2, this.toolStripProgressBar1.ProgressBar, "");
            TSUpdateTime(time, diag);
            this.toolStripStatusLabel2.Visible = false;
            this.toolStripProgressBar1.Visible = false;
        }

        /// <param name="model"></param>
        /// <param name="m_selcells"></param>
        /// <param name="chart"></param>
        /// <param name="time">(Original Code) plotLPChart Parameter 3 - "time" - Treated as the Current Date in the current Time Step.</param>
        /// <param name="iOpt">If TRUE, plot WQ output. Otherwise, plot Hydro output. </param>
        /// <param name="ij"> 1: Lateral segment(idx_col). 2: Longitudinal segment (idx_row) </param>
        public void LongitudinalProfiles(Model model, EFDCChart chart, List<Cell> m_selcells, double time, int iOpt, int ij, IODiagnostic diag = null)
        {
            // Set once any profile has added a point and never reset, so for every later profile
            // the axis block below runs even if that profile added no points.
            bool bBNoteCal = false;
            chart.BottomAxis.Title.Text = "RM";
            int i = 0;
            // Starts at the manager's index but is overwritten for each profile by GetTimes.
            int time_index = m_manager.TimeIndex;
            int idx = time_index;

            string toxopt = "";
            if (diag != null)
                diag.Text = "Connecting to Model Inputs...";

            // The X view starts at 0 RM, matching the extra point placed at RM 0 for the first
            // cell entry below.
            chart.PrimaryXAxis().MinView = 0;
            try
            {  
                //Check Profiles ***
                EFDC_Layer layer = null;
                
                CompositeLayer comp_layer = null;

                bool bLeftRight = false;
                Units[] units = null;
                Units[] units2 = null;
                Units unit = new UnitDimensionless();
                Units unit2 = new UnitDimensionless();
                EVRALIX.EFDC.Parameter.Parameter param = null;
                // Units are compared only when there is more than one profile. The first profile's
                // parameter and unit are the reference. Each profile is checked in turn, and the
                // loop stops at the first one whose parameter ID or unit abbreviation differs,
                // leaving bLeftRight true. With one profile, bLeftRight stays false and param
                // stays null, so every series goes on the left axis.
                if (chart.Profiles != null && chart.Profiles.Count > 1)
                {
                    layer = chart.Profiles[0].ViewLayer as EFDC_Layer;
                    param = layer.Parameter;
                    if (param.ID == Parameters.Toxics)
                        toxopt = EVRALIX.EFDC.Parameter.ToxicWC.GetToxOpt(layer.ToxicOption, out units2);
                    else if (param.ID == Parameters.Bed_Toxics)
                        toxopt = EVRALIX.EFDC.Parameter.ToxicBed.GetToxOpt(layer.ToxicOption, out units2);
                    else if (param.ID == Parameters.WQ_Bio)
                        Biota.GetUnits((WQBioUnitOptions)layer.WQOption, out units);
                    else if (param.ID == Parameters.WQ_Bio_Density)
                        BiotaDensity.GetUnits((WQBioUnitOptions)layer.WQOption, out units);
                    else
                        units2 = param.Units;

                    // A unit is chosen by the parameter's unit system only when the array has more
                    // than one entry. Otherwise it is null, and a null unit skips the abbreviation
                    // test below.
                    unit2 = (units2 != null && units2.Length > 1) ? units2[(int)param.UnitSystem] : null;

                    //Check Layers not the same ***
                    foreach (ChartProfile p in chart.Profiles)
                    {
                        EFDC_Layer layer2 = (EFDC_Layer)p.ViewLayer;

                        if (layer2.Parameter.ID == Parameters.Toxics)
                            EVRALIX.EFDC.Parameter.ToxicWC.GetToxOpt(layer2.ToxicOption, out units);
                        else if (layer2.Parameter.ID == Parameters.Bed_Toxics)
                            EVRALIX.EFDC.Parameter.ToxicBed.GetToxOpt(layer2.ToxicOption, out units);
                        else if (layer2.Parameter.ID == Parameters.WQ_Bio)
                            Biota.GetUnits((WQBioUnitOptions)layer2.WQOption, out units);
                        else if (layer2.Parameter.ID == Parameters.WQ_Bio_Density)
                            EVRALIX.EFDC.Parameter.BiotaDensity.GetUnits((WQBioUnitOptions)layer2.WQOption, out units);
                        else
                            units = layer2.Parameter.Units;                        

                        unit = (units != null && units.Length > 1) ? units[(int)layer2.Parameter.UnitSystem] : null;

                        // Two profiles with the same parameter and the same unit abbreviation keep
                        // this false. A different parameter ID sets it true regardless of units.
                        bLeftRight = ((layer2.Parameter.ID != param.ID) || (unit2 != null && unit != null && unit.Abbr != unit2.Abbr));
                        if (bLeftRight)
                            break;
                    }
                }
                ///Finish with units
                this.Cursor = Cursors.WaitCursor;

                // When settings have just been loaded, IsSettingLoaded is true and the saved
                // series are reused by profile ID. Otherwise every series is cleared and rebuilt
                // from the profiles.
                bool bLoaded = chart.IsSettingLoaded;
                if (!bLoaded)
                    chart.Series.Clear();

                ChartProfile profile = null;
                EFDCSeries series = null;
                for (int iL = 0; iL < chart.Profiles.Count; iL++)
                {
                    profile = chart.Profiles[iL];
                    if (!bLoaded)
                    {
                        series = new EFDCSeries(chart);
                        series.LayerIdx = profile.ID;
                    }
                    else
                    {
                        series = FindSeries(profile.ID);
                    }
                    // A profile with no matching saved series still gets a fresh series object,
                    // and old points are always cleared before refilling.
                    if (series == null)
                        series = new EFDCSeries(chart);
                    if (series.Points != null)
                        series.Points.Clear();

                    layer = profile.ViewLayer as EFDC_Layer;
                    // The layer takes the profile's name. The series title is set only on a fresh
                    // build, so loaded titles are kept.
                    layer.Name = profile.ToString();
                    if (!bLoaded)
                    {
                        series.Title = layer.Name;
                    }

                    if (diag != null)
                        diag.Text = "Updating Plot...";
                    // GetTimes returns the layer's output times and the index for this time. A
                    // negative index is clamped to 0, the first output.
                    double[] times = model.GetTimes(layer.Parameter.ID, time, out time_index, false, null, -1);
                    time_index = (time_index < 0) ? 0 : time_index;
                    idx = time_index;
                    series.layer = layer;
                    float[][][] v2 = new float[m_selcells.Count][][];
                    
                    if (diag != null)
                        diag.isWriteLog = false;
                    if (diag != null)
                        diag.Text = string.Format("Updating Time {0}", time);

                    // A composite layer fetches the same options from its base and secondary
                    // models, and AssignData3D combines the two results into one array.
                    if (profile.ViewLayer is EVRALIX.EFDC.CompositeLayer)
                    {
                        comp_layer = (CompositeLayer)profile.ViewLayer;

                        float[][][] basedata = EVRALIX.EFDC.EFDC_Layers.GetDataTS(m_selcells, comp_layer.BaseLayer.Model, layer.Parameter.ID, times, time_index,
                            ref idx, layer.LayerOption, layer.Level, layer, layer.ClassOption, layer.StationId, layer.BlockTimeId,
                            layer.ToxicOption, layer.WQOption, layer.DOCutoff, layer.TimeOption, layer.TimeLen, diag);

                        float[][][] secondarydata = EVRALIX.EFDC.EFDC_Layers.GetDataTS(m_selcells, comp_layer.SecondaryLayer.Model, layer.Parameter.ID, times, time_index,
                            ref idx, layer.LayerOption, layer.Level, layer, layer.ClassOption, layer.StationId, layer.BlockTimeId,
                            layer.ToxicOption, layer.WQOption, layer.DOCutoff, layer.TimeOption, layer.TimeLen, diag);

                        v2 = comp_layer.AssignData3D(basedata, secondarydata);
                    }
                    else
                    {
                        v2 = EVRALIX.EFDC.EFDC_Layers.GetDataTS(m_selcells, layer.Model, layer.Parameter.ID, times, time_index,
                            ref idx, layer.LayerOption, layer.Level, layer, layer.ClassOption, layer.StationId, layer.BlockTimeId,
                            layer.ToxicOption, layer.WQOption, layer.DOCutoff, layer.TimeOption, layer.TimeLen, diag);
                    }
                    //Add data **
                    i = 0;
                    int ivRm = 0;
                    foreach (CellProfile vrm in profile.CellProfiles)
                    {
                        if (vrm.cell != null && v2 != null && v2[i] != null)
                        {
                            // A cell that is absent from the model grid adds an InvalidFlag point
                            // at its RM.
                            if (model.Grid.Cell(vrm.cell.Col, vrm.cell.Row) == null)
                            {
                                series.Add((float)vrm.RM, series.InvalidFlag);
                            }
                            else if (ivRm == 0)
                            {
                                series.Add(0, v2[i][0][0]);
                            }
                            series.Add(vrm.RM, v2[i][0][0]);
                            if (!bBNoteCal)
                            {
                                bBNoteCal = true;
                            }
                            i++;
                        }
                        ivRm++;
                    }

                    // Axis and registration work is done only on a fresh build and only after some
                    // profile has added data.
                    if (bBNoteCal && (!bLoaded))
                    {
                        // The export file name is taken from the first profile's layer name.
                        if (iL == 0)
                            EFDC_Chart.FileName = "LP_Chart" + layer.Name + "_BC";

                        // Picks the axis label and units according to the parameter type. Toxics
                        // and biota use their option-specific names, and other parameters use
                        // their description.
                        if (layer.Parameter.ID == Parameters.Toxics)
                            toxopt = EVRALIX.EFDC.Parameter.ToxicWC.GetToxOpt(layer.ToxicOption, out units);
                        else if (layer.Parameter.ID == Parameters.Bed_Toxics)
                            toxopt = EVRALIX.EFDC.Parameter.ToxicBed.GetToxOpt(layer.ToxicOption, out units);
                        else if (layer.Parameter.ID == Parameters.WQ_Bio)
                        {
                            LayerOptions lyr = new LayerOptions(layer);
                            toxopt = EVRALIX.EFDC.Parameter.Biota.GetLyrName(m_model, lyr, true);
                            Biota.GetUnits((WQBioUnitOptions)layer.WQOption, out units);
                        }
                        else if (layer.Parameter.ID == Parameters.WQ_Growth_Factor)
                        {
                            LayerOptions lyr = new LayerOptions(layer);
                            toxopt = EVRALIX.EFDC.Parameter.BiotaGrowthFactor.GetLyrName(m_model, lyr);
                            units = layer.Parameter.Units;
                        }
                        else if (layer.Parameter.ID == Parameters.WQ_Bio_Density)
                        {
                            toxopt = EVRALIX.EFDC.Parameter.BiotaDensity.GetLyrName(m_model, layer.ClassOption);
                            EVRALIX.EFDC.Parameter.BiotaDensity.GetUnits((WQBioUnitOptions)layer.WQOption, out units);
                        }
                        else if (layer.Parameter.ID == Parameters.WQ_Zoo)
                        {
                            LayerOptions lyr = new LayerOptions(layer);
                            toxopt = EVRALIX.EFDC.Parameter.ZooPL.GetLyrName(m_model, lyr);
                            units = layer.Parameter.Units;
                        }
                        else
                        {
                            toxopt = layer.Parameter.Desc;
                            units = layer.Parameter.Units;
                        }
                        unit = (units != null && units.Length > 1) ? units[(int)layer.Parameter.UnitSystem] : null;

                        // A series goes on the right axis when the profiles disagree and this
                        // layer differs from the reference in parameter or unit abbreviation.
                        // Layers that match the reference stay on the left axis.
                        if (bLeftRight && param != null && !(param == layer.Parameter && unit.Abbr == unit2.Abbr))
                        {
                            series.YDockType = DockStyle.Right;
                            series.YAxis = new ChartAxis(chart, DockStyle.Right, true, toxopt);
                            if (!chart.RightAxis.Visible)
                                chart.RightAxis.Visible = true;
                        }
                        else
                        {
                            series.YDockType = DockStyle.Left;
                            series.YAxis = new ChartAxis(chart, DockStyle.Left, true, toxopt);
                            if (!chart.LeftAxis.Visible)
                                chart.LeftAxis.Visible = true;
                        }

                        // The X quantity is always the river-mile parameter, so every series
                        // shares the RM bottom axis.
                        series.YQuantity = layer.Parameter;
                        series.YAxis.Units = units;
                        series.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, "RM");
                        series.XQuantity = model.GetParameter(Parameters.Rmile);
                        if (!bLoaded)
                        {
                            chart.Add(series);
                        }
                    }

                }

                if (diag != null)
                    diag.Done();

                // Full axis update and LP chart properties are applied only on a fresh build, so a
                // loaded layout keeps its saved settings.
                if (!bLoaded)
                {
                    UpdateAxis(true);
                    chart.Set_Properties(TS_General.ChartLP, false);
                }

                //Set Control
                if (timeControl1.Times == null)
                {
                    timeControl1.Visible = true;
                    timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, m_manager.TimeIndex);
                    this.timeControl1.ShowGlobal = true; //Global Time
                }
                

                string toxop = "Time - " + timeControl1.ToString();
                chart.Legend.Title.Text = "Legend";
                // The legend subtitle names the segment by option. With IJin 12 and iOpt 1 it
                // reads "IL- 12- Time - ..."; with iOpt 2 it reads "JL- 12- ..."; any other option
                // shows only the time.
                if (iOpt == 1)
                {
                    chart.Legend.SubTitle.Text = string.Format("IL- {0}- {1}", model.IJin, toxop);
                }
                else if (iOpt == 2)
                {
                    chart.Legend.SubTitle.Text = string.Format("JL- {0}- {1}", model.IJin, toxop);
                }
                else
                {
                    chart.Legend.SubTitle.Text = string.Format("{0}", toxop);
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box. The cursor is reset afterwards in either
                // case.
                MessageBox.Show(ex.Message);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns the ViewLayer of the first chart profile whose layer equals the series' layer in
        /// parameter, class, type, WQ, toxic, DO cutoff, time and layer options. Composite layers
        /// must also share their base and secondary models. Returns null if none matches or if the
        /// series' layer is not an EFDC_Layer.
        /// </summary>
        private Object GetMatchedLayer(EFDCSeries series)
        {
            bool flag = false;
            for (int i = 0; i < EEChart1.Profiles.Count; i++)
            {

                EFDC_Layer layer1 = (EFDC_Layer)EEChart1.Profiles[i].ViewLayer;
                EFDC_Layer layer2 = series.layer as EFDC_Layer;
                flag = (layer2 != null) && layer1.Parameter == layer2.Parameter &&
                        layer1.ClassOption == layer2.ClassOption &&
                        layer1.Type == layer2.Type &&
                        layer1.WQOption == layer2.WQOption &&
                        layer1.ToxicOption == layer2.ToxicOption &&
                        layer1.DOCutoff == layer2.DOCutoff &&
                        layer1.TimeOption == layer2.TimeOption &&
                        layer1.TimeLen == layer2.TimeLen &&
                        layer1.LayerOption == layer2.LayerOption &&
                        layer1.Level == layer2.Level;
                if (flag && layer1 is CompositeLayer && layer2 is CompositeLayer)
                {
                    CompositeLayer clayer1 = (CompositeLayer)EEChart1.Profiles[i].ViewLayer;
                    CompositeLayer clayer2 = (CompositeLayer)series.layer;
                    flag = clayer1.BaseLayer.Model == clayer2.BaseLayer.Model &&
                            clayer1.SecondaryLayer.Model == clayer2.SecondaryLayer.Model;
                }
                if (flag)
                {
                    return EEChart1.Profiles[i].ViewLayer;
                }
            }
            return null;
        }

        /// <summary>
        /// Update the plotted profiles to a specified time.
        /// </summary>
        /// <param name="time">Time value ([date] - date base).</param>
        /// <param name="diag"></param>
        public void TSUpdateTime(double time, IODiagnostic diag = null)
        {
            int i;
            int n = 0;
            this.toolStripStatusLabel2.Text = "Connecting to Model Inputs...";
            this.toolStripStatusLabel2.Visible = true;
            if (diag != null)
                diag.Text = "Connecting to Model Inputs...";
            // Uses the chart's current series; a null list means nothing has been plotted, so the
            // method returns.
            m_series = EEChart1.Series;
            if (m_series == null) return;

            float[][][] v = null;
            int idx_time = 0;
            int idx_time_ts = 0;

            n = 0;
            double[] times;
            ChartProfile profile = null;
            EFDCSeries series = null;
            DateTime date;
            string toxpor;
            // Only profiles that have both an existing series and an EFDC layer are refilled; the
            // rest are skipped.
            for (int iL = 0; iL < EEChart1.Profiles.Count; iL++)
            {
                profile = EEChart1.Profiles[iL];
                series = FindSeries(profile.ID);
                EFDC_Layer layer = profile.ViewLayer as EFDC_Layer;
                if (series != null && layer != null) //Safety Check **
                {
                    EVRALIX.EFDC.Parameter.Parameter param = layer.Parameter;

                    // The index is found in the layer's own output times, within the manager's
                    // tolerance. With no times, index 0 is used.
                    times = m_model.GetTimes(param.ID, false, diag);
                    idx_time = (times == null) ? 0 : this.m_model.Results.FindTime(times, time, m_manager.TimeArray.Tolerance);
                    idx_time_ts = idx_time;

                    // A profile is refilled only when its series' layer matches a chart profile.
                    // For composites, the matched layer supplies the base and secondary models.
                    object layerx = this.GetMatchedLayer(series);

                    if (layerx != null)
                    {
                        if (layer.Type == LayerType.Composite)
                        {
                            CompositeLayer comp_layer = (CompositeLayer)layerx;
                            float[][][] basedata = EVRALIX.EFDC.EFDC_Layers.GetDataTS(m_selcells, comp_layer.BaseLayer.Model, layer.Parameter.ID, times, idx_time,
                            ref idx_time_ts, layer.LayerOption, layer.Level, layer, layer.ClassOption, layer.StationId, layer.BlockTimeId,
                            layer.ToxicOption, layer.WQOption, layer.DOCutoff, layer.TimeOption, layer.TimeLen, diag);

                            float[][][] secondarydata = EVRALIX.EFDC.EFDC_Layers.GetDataTS(m_selcells, comp_layer.SecondaryLayer.Model, layer.Parameter.ID, times, idx_time,
                                ref idx_time_ts, layer.LayerOption, layer.Level, layer, layer.ClassOption, layer.StationId, layer.BlockTimeId,
                                layer.ToxicOption, layer.WQOption, layer.DOCutoff, layer.TimeOption, layer.TimeLen, diag);

                            v = comp_layer.AssignData3D(basedata, secondarydata);
                        }
                        else
                        {
                            v = EVRALIX.EFDC.EFDC_Layers.GetDataTS(m_selcells, layer.Model, param.ID, times, idx_time, ref idx_time_ts,
                            layer.LayerOption, layer.Level, layer, layer.ClassOption,
                            layer.StationId, layer.BlockTimeId, layer.ToxicOption, layer.WQOption, layer.DOCutoff,
                            layer.TimeOption, layer.TimeLen, diag);
                        }
                        // i starts at -1 and is incremented before use, so it is the 0-based
                        // position among entries with a cell. Rows beyond v.Length are skipped.
                        // The first profile's cell list is used for every profile, so positions
                        // line up with m_selcells as ReadIniFile builds it.
                        i = -1;
                        series.Points.Clear();
                        int ivRm = 0;
                        foreach (CellProfile vrm in EEChart1.Profiles[0].CellProfiles) //uses rm from the first profile
                        {
                            if (vrm.cell != null)
                            {
                                i++;
                                if (v != null && i < v.Length && v[i] != null)
                                {
                                    if (m_model.Grid.Cell(vrm.cell.Col, vrm.cell.Row) == null)
                                    {
                                        series.Add((float)vrm.RM, series.InvalidFlag);
                                    }
                                    else if (ivRm == 0)
                                    {
                                        series.Add(0, v[i][0][0]);
                                    }
                                    series.Add(vrm.RM, v[i][0][0]);
                                }
                            }
                            ivRm++;
                        }

                        // n counts refilled profiles, so the export file name comes from the first
                        // one.
                        if (n == 0)
                        {
                            EFDC_Chart.FileName = "LP_Chart" + layer.Name + "_cumsum";
                        }
                        n++;
                    }
                }
            }
            this.toolStripStatusLabel2.Visible = false;
            this.toolStripProgressBar1.Visible = false;
            // Axes are rescaled without the full reset that LongitudinalProfiles does on a fresh
            // build.
            UpdateAxis(false);


            DateTime.TryParse(timeControl1.ToString(), out date);
            toxpor = "Time - " + timeControl1.ToString();
            // Same legend subtitle scheme as LongitudinalProfiles, driven by the chart's LPOpt and
            // using "=" after IL or JL. With IJin 12 and LPOpt 2, it reads "JL= 12- Time - ...".
            if (this.EEChart1.LPOpt == 1)
            {
                EEChart1.Legend.SubTitle.Text = string.Format("IL= {0}- {1}", EEChart1.IJin, toxpor);
            }
            else if (this.EEChart1.LPOpt == 2)
            {
                EEChart1.Legend.SubTitle.Text = string.Format("JL= {0}- {1}", EEChart1.IJin, toxpor);
            }
            else
            {
                EEChart1.Legend.SubTitle.Text = string.Format("{0}", toxpor);
            }

            this.picLegend.Invalidate();

            this.EEChart1.Invalidate();
            // Pumps pending messages so the redraw appears at once while the user is scrolling
            // through time.
            Application.DoEvents();
        }

        public override void dataSeriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the series dialog. On OK, the legend settings from the dialog are copied back,
            // the legend picture's visibility follows the legend, and the axes get a full update.
            frmEFDCSeries frm = new frmEFDCSeries(EEChart1.Series, EEChart1.Legend, false);
            Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                EEChart1.Legend.SetProperties(frm.m_legend_org, true);
                this.picLegend.Visible = EEChart1.Legend.Visible;
                UpdateAxis(true);
                this.EEChart1.Invalidate();
                this.picLegend.Invalidate();
            }
        }


        public override void loadLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Loads a saved layout with the chart_lp pattern. On success, comment pictures are
            // removed and re-created, and the legend picture moves to the chart's legend location.
            if (LoadSettings("*.chart_lp", true))
            {
                this.RemovePicComments();
                this.EEChart1.Invalidate();
                this.picLegend.Invalidate();
                this.picLegend.Location = this.EEChart1.Legend.Location;

                InitPicComments();

                this.Cursor = Cursors.Default;
            }
        }

        public override void saveLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
             // Save uses the same dialog with isLoad false; the dialog result is not used here.
             LoadSettings("*.chart_lp", false);
        }

        private bool LoadSettings(String subName, bool isLoad)
        {
            frmSaveLoadSettings frm = new frmSaveLoadSettings(m_model, this, subName, isLoad);
            Utilities.SetControlCenter(this, frm);

            // The dialog is shown modally, so the return value reflects what the user chose.
            frm.ShowDialog(this);

            // True only when the dialog closed with OK.
            return (frm.DialogResult == DialogResult.OK);
        }

        /// <summary>
        /// Reads window placement, model location, LP options and profiles. When LoadData is true
        /// it also rebuilds profiles, selected cells, time frames and images, then replots. When
        /// false it only re-reads profile settings and the time array over the existing chart.
        /// </summary>
        public void ReadIniFile(IniFile fi, String Section, bool LoadData,
            bool isLocation = true, bool isShow = true, bool LoadTitle = false, IODiagnostic diag = null)
        {
            int idx = 0;
            int intcnt;
            int old_width = this.Width;
            int old_height = this.Height;
            fi.ReadControl(this, Section, "EEChartLP", isLocation, isShow);

            Dictionary<string, string> properties = new Dictionary<string, string>();
            String profile = "";
            Model m = null;

            //Find Model ***
            String ModelLocatoin = Section + String.Format("\\Location");
            // The model is switched only when isLocation is set, the saved directory exists, data
            // is being loaded, and the model found differs from the current one.
            String loc = fi.ReadString(ModelLocatoin, "Location", "");
            if (isLocation && Directory.Exists(loc))
            {
                m = m_manager.FindModel(loc);
            }
            if (LoadData && m != null && m != m_model)
            {
                m_model = m;
                timeControl1.BaseDate = m_model.Timing.DateBase;

                this.Text = ToString();
            }

            if (LoadData)
            {
                // ij defaults to 1 when the key is missing.
                EEChart1.IJin = fi.ReadInteger(Section, "ij", 1);
                // Any value other than "IL" gives JL (2). A saved Adaptable flag overrides both with
                // 0.
                EEChart1.LPOpt = fi.ReadString(Section, "wq", "IL") == "IL" ? 1 : 2;
                bool isTime = fi.ReadBoolean(Section, "Adaptable", false);
                EEChart1.LPOpt = (isTime) ? 0 : EEChart1.LPOpt;
                EEChart1.DrapeFile = fi.ReadString(Section, "DrapeFile", "");

                // The LP options are copied onto the model so it holds the same values as the
                // chart.
                m_model.IJin = EEChart1.IJin;
                m_model.LPOpt = EEChart1.LPOpt;
                m_model.DrapeFile = EEChart1.DrapeFile;
            }

            EFDCChart c = new EFDCChart();

            // An empty section falls back to the numbered subsection "Section\1", and an error is
            // shown if that is empty too. A non-empty section moves to "Section\1" only when
            // isSaved is positive and that subsection exists.
            if (fi.ReadSection(Section).Count <= 0)
            {
                if (fi.ReadSection(String.Format("{0}\\{1}", Section, 1)).Count > 0)
                    Section = String.Format("{0}\\{1}", Section, 1);
                else
                {
                    MessageBox.Show("Please check the title and save the settings again.", "Error");
                    return;
                }
            }
            else
            {
                // profile is empty here, so this reads the control placement under the key
                // "Location".
                fi.ReadControl(this, Section, profile + "Location", isLocation, isShow);
                if (fi.ReadInteger(Section, "isSaved", 0) > 0)
                {
                    if (fi.ReadSection(String.Format("{0}\\{1}", Section, 1)).Count > 0)
                        Section = String.Format("{0}\\{1}", Section, 1);
                }
            }
            int num2;
            // Number of profiles to recreate, written as LayerCount by WriteIniFile.
            num2 = fi.ReadInteger(Section, "LayerCount", 0);
            EEChart1.ReadIniFile(fi, Section, LoadData, LoadTitle);

            // Stays true through LongitudinalProfiles so the series restored by the chart are
            // reused rather than rebuilt. It is reset after loading.
            EEChart1.IsSettingLoaded = true;
            if (LoadData)
            {
                //Initialize Profiles
                EEChart1.Profiles.Clear();
                for (idx = 0; idx < num2; idx++)
                {
                    EEChart1.Profiles.Add(new ChartProfile(EEChart1, idx, m_model));
                }
                intcnt = this.EEChart1.Profiles.Count;

                if (num2 >intcnt)
                {
                    for (idx = 0; idx < num2 - intcnt; idx++)
                        EEChart1.Profiles.Add(new ChartProfile(EEChart1, idx, m_model));
                }

                List<ChartProfile> ps = EEChart1.Profiles;
                // Fills the cell lists of the new profiles from the model.
                ChartProfile.GetCellProfiles(m_model, EEChart1, ref ps);

                idx = 0;
                // Profile sections are numbered from 1 ("Profile1", "Profile2", ...), matching
                // WriteIniFile.
                foreach (ChartProfile prof in EEChart1.Profiles)
                {
                    idx++;
                    String str = "Profile" + idx.ToString();
                    prof.ReadIniFile(fi, Section, str, LoadData);
                    // Composite layers are reattached to models only when both saved directories
                    // exist; otherwise the layer is left as read.
                    if (prof.ViewLayer is CompositeLayer)
                    {
                        CompositeLayer lyr = (CompositeLayer)prof.ViewLayer;
                        if (Directory.Exists(lyr.BasePath) && Directory.Exists(lyr.SecondPath))
                        {
                            lyr.BaseLayer = new EE_Surface(0);
                            lyr.BaseLayer.Model = m_manager.FindModel(lyr.BasePath);

                            lyr.SecondaryLayer = new EE_Surface(0);
                            lyr.SecondaryLayer.Model = m_manager.FindModel(lyr.SecondPath);

                            prof.ViewLayer = lyr;
                        }
                    }
                }
                //Time Frames added to controls
                LoadIniTimeFrame(fi, Section);
                timeControl1.TimeArray.ReadIniFile(fi, String.Format("{0}\\Time", Section));

                if (EEChart1.Profiles.Count > 0)
                {
                    m_selcells = new List<Cell>();
                    // Selected cells are taken from the first profile's non-null entries, and each
                    // entry's visibility follows whether it has a cell. For example, entries [A,
                    // null, B] give m_selcells [A, B] with the middle entry hidden.
                    foreach (CellProfile cp in EEChart1.Profiles[0].CellProfiles)
                    {
                        cp.visible = (cp.cell != null);
                        if (cp.visible)
                            m_selcells.Add(cp.cell);
                    }
                }

                // Replots at the time control's current time, converted to days since the model's
                // base date.
                double time = timeControl1.GetTime(m_model.Timing.DateBase);

                LongitudinalProfiles(m_model, EEChart1, m_selcells, time, EEChart1.LPOpt, EEChart1.IJin, diag);

                //Add Title if Not LoadTitle
                if (!LoadTitle)
                {
                    // Without a loaded title, the main title is the project title, with the run
                    // title added on a new line when present.
                    if (!String.IsNullOrEmpty(m_model.ProjectTitle))
                        this.EEChart1.MainTitle.Text = m_model.ProjectTitle;
                    if (!String.IsNullOrEmpty(m_model.RunTitle))
                        this.EEChart1.MainTitle.Text += "\n" + m_model.RunTitle;
                }

                //Read Images
                int count = fi.ReadInteger(Section, "ImageCount", 0);
                // Images are read from MyProperty1..n paths, and their series types from
                // MySeriesType1..n.
                if (count > 0 && LoadData)
                {
                    string  s = "";
                    String sIdx = "";
                    EEChart1.FilePaths = new List<string>();
                    EEChart1.SeriesIdx = new List<string>();
                    for (int p = 0; p < count; p++)
                    {
                        s = fi.ReadString(Section, String.Format("MyProperty{0}", p + 1), "");
                        sIdx = fi.ReadString(Section, String.Format("MySeriesType{0}", p + 1), "");
                        EEChart1.SeriesIdx.Add(sIdx);
                        this.ImportFromFile(s, -1, -1, false, sIdx);
                    }
                    EFDC_Chart.isClearData = false;
                }

                UpdateAxis(false);
                UpdateSeriesAxis();


            }
            //Set Control
            else
            {
                // Without data loading, axes get a full update before the profile settings and
                // time array are re-read.
                UpdateAxis(true);
                idx = 0;
                foreach (ChartProfile prof in EEChart1.Profiles)
                {
                    idx++;
                    String str = "Profile" + idx.ToString();
                    prof.ReadIniFile(fi, Section, str, LoadData);
                }
                timeControl1.TimeArray.ReadIniFile(fi, String.Format("{0}\\Time", Section));
            }


            EEChart1.IsSettingLoaded = false;
            EEChart1.Invalidate();
            picLegend.Invalidate();

            // If reading the window settings left the size unchanged, the form is sized from the
            // chart's default size plus margins, with extra height when the form has no parent.
            // Otherwise the current size is reapplied.
            if (old_width == this.Width && old_height == this.Height)
            {
                if (this.Parent == null)
                    this.Size = new System.Drawing.Size(EFDC_Chart.cWidth + 16, EFDC_Chart.cHeight + 120);
                else
                    this.Size = new System.Drawing.Size(EFDC_Chart.cWidth + 16, EFDC_Chart.cHeight + 69);

            }
            else
                this.Size = new System.Drawing.Size(this.Width, this.Height);
        }

        /// <summary>
        /// Writes the section in the layout ReadIniFile expects: options, the profile count,
        /// Profile1..n sections, the chart, view layers under "Section.ProfileN.ViewLayer.", frames
        /// under "Section\EventN", and the time array under "Section\Time".
        /// </summary>
        public void WriteIniFile(StreamWriter fo, String Section)
        {
            fo.WriteLine("[{0}]", Section);
            IniWriter.WriteControl(fo, "EEChartLP", this);
            // LPOpt 0 is written as Adaptable, which overrides wq when read back. Any LPOpt
            // other than 1 is saved as JL.
            fo.WriteLine("Adaptable={0}", EEChart1.LPOpt == 0);
            fo.WriteLine("DrapeFile={0}", EEChart1.DrapeFile);
            fo.WriteLine("ij={0}", EEChart1.IJin);
            fo.WriteLine("wq={0}", EEChart1.LPOpt == 1 ? "IL" : "JL");
            fo.WriteLine("TimeCount={0}", m_frames.Count);
            fo.WriteLine("LayerCount={0}", EEChart1.Profiles.Count);
            int intCnt = 0;
            foreach (ChartProfile prof in EEChart1.Profiles)
            {
                intCnt++;
                prof.WriteIniFile(fo, "Profile" + intCnt.ToString ());
            }

            EEChart1.WriteIniFile(fo, Section, false);

            intCnt = 0;
            foreach (ChartProfile prof in EEChart1.Profiles)
            {
                intCnt++;
                if (prof.ViewLayer is CompositeLayer)
                    ((CompositeLayer)prof.ViewLayer).WriteIniFile(fo, Section + "." + "Profile" + intCnt.ToString () + ".ViewLayer.");
                else if (prof.ViewLayer is EFDC_Layer)
                    ((EFDC_Layer)prof.ViewLayer).WriteIniFile(fo, Section + "." + "Profile" + intCnt.ToString () + ".ViewLayer.");
            }
            //Deal with Events ***
            intCnt = 0;
            for (int idx = 0; idx < m_frames.Count; idx++)
            {
                m_frames[idx].WriteIniFile(fo, Section + String.Format("\\Event{0}", idx + 1));
                IniWriter.WriteControl(fo, "", m_frames[idx]);
            }

            timeControl1.TimeArray.WriteIniFile(fo, String.Format("{0}\\Time", Section));
        }

        public override string ToString()
        {
            // Used as the window title. The model's RunID is appended only when a model is
            // attached.
            return "Longitudinal Profile - " + ((m_model != null) ? m_model.RunID + " " : "");
        }

    }
}
