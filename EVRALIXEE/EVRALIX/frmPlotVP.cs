/*
 * Plots vertical profiles of model results: for each selected cell and each chosen quantity, one
 * series of value against elevation runs from the cell's lowest active layer to the top layer, and
 * a pair of horizontal lines marks the water surface and the bed. VerticalProfilesPlot builds
 * these series from VPLayers and m_selCells. It starts from scratch, or reuses the series a
 * settings file just loaded when the chart's IsSettingLoaded flag is set. Each move of the time
 * control then runs timeControl1_TimeScroll, UpdateTime and TSUpdateTime, which find the series
 * again by layer ID and cell ID and refill their points for the new time. m_WaterLevelMatrix and
 * m_this are filled by both plotting methods and read by both. WriteIniFile and ReadIniFile store
 * and restore the cells, quantities, frames and time array, and ReadIniFile ends by calling
 * VerticalProfilesPlot.
 */
#region Imports

using EVRALIX.EFDC.Parameter;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;
using EVRALIX.EE;

#endregion

namespace EVRALIX
{
    /// <summary>
    /// The chart, time control, status strip, legend picture box, frames and axis routines used
    /// below are members reached through the base frmPlotTS; this class adds the vertical-profile
    /// data path on top of them.
    /// </summary>
    public class frmPlotVP : frmPlotTS
    {
        /// <summary>
        /// -1 means no time step has been drawn yet, so the first TimeScroll at any valid control
        /// index counts as a change and redraws.
        /// </summary>
        int m_timeindex = -1;
        public int TimeIndex
        {
            get { return this.m_timeindex; }
            set { this.m_timeindex = value; }
        }

        /// <summary>
        /// Cells whose profiles are plotted. VerticalProfilesPlot creates one series per cell for
        /// each layer, and its arrays are indexed in this list's order; it stays null until a
        /// caller or ReadIniFile fills it.
        /// </summary>
        List<EVRALIX.EFDC.Cell> m_selCells = null;
        public List<EVRALIX.EFDC.Cell> SelCells
        {
            get { return m_selCells; }
            set { m_selCells = value; }
        }

        /// <summary>
        /// Water depth per cell at the current time, as returned by Results.GetWaterDepth for a
        /// list of zero-based cell indices. Element i belongs to the i-th cell of that list, and a
        /// null value makes the code fall back to the cell's static Depth.
        /// </summary>
        float[] m_WaterLevelMatrix;
        /// <summary>
        /// Bottom elevation per cell, from Results.GetBottomElevation, indexed like
        /// m_WaterLevelMatrix; when null the code uses the cell's BELV instead.
        /// </summary>
        float[] m_this;
        /// <summary>
        /// Progress and status reporter built on this window's status strip; UpdateTime hands it to
        /// TSUpdateTime so the data reads can report progress.
        /// </summary>
        protected EVRALIX.EFDC.IODiagnostic diag;
        /// <summary>
        /// Quantities to plot. Each entry is read with a cast to EFDC_Layer, and its options decide
        /// which series TSUpdateTime refreshes; ReadIniFile replaces this manager entirely.
        /// </summary>
        public EVRALIX.EFDC.EFDCLayerManager VPLayers;

        public frmPlotVP(System.Windows.Forms.Form parent, EVRALIX.EFDC.Model model, EVRALIX.EFDC.ModelManager manager)
            : base(parent, model, manager)
        {
            // The index starts at -1 so that the first scroll always triggers a redraw (see
            // TimeScroll).
            m_timeindex = -1;
            m_type = ChartType.VerticalProfile;
            m_manager = manager;
            // window component
            this.EEChart1.ChartType = (int)m_type;
            this.EEChart1.FileName = "Vertical_Profile.grf";
            // Frames start empty; ReadIniFile can fill them later through LoadIniTimeFrame, and
            // WriteIniFile writes one section per frame.
            this.m_frames = new List<TimeFrame>();
            this.Text = this.ToString();
            // Wraps the status label and progress bar so long result reads can show their progress
            // in this window.
            this.diag = new EVRALIX.EFDC.IODiagnostic(this.statusStrip1, this.toolStripStatusLabel2, this.toolStripProgressBar1.ProgressBar, "");
            this.Text = ToString();
            try
            {
                // A missing icon, or a failure while loading it, leaves the default icon in place.
                string path0 = System.IO.Path.Combine(new string[] { System.Windows.Forms.Application.StartupPath + String.Format("/icons/{0}.ico", (int)EVRALIX.EFDC.DIALOGS.PLOT_2DPROFILES) });
                if (System.IO.File.Exists(path0)) this.Icon = new Icon(path0);
            }
            catch { }
            // Section is set to "Chart_PlotVP", the settings section name for this chart type.
            this.Section = "Chart_PlotVP";
        }

        protected override void frm_PlotTimeSeries_Load(object sender, EventArgs e)
        {
            // The base load runs first, so the controls it sets up are ready before the time
            // control is configured here.
            base.frm_PlotTimeSeries_Load(sender, e);
            //time controller 
            this.timeControl1.Visible = true;
            // The control is bound to the manager's shared time array at index 0, and global mode
            // is switched on, so at first this window follows the shared time.
            this.timeControl1.SetTimeArray(this.m_manager, this.m_manager.TimeArray, 0);
            this.timeControl1.ShowGlobal = true;

            this.timeControl1.UpdateGlobal(true);
            // BaseDate is set only when a model is present; without one the control keeps its
            // previous base date.
            if (this.m_model != null)
                this.timeControl1.BaseDate = this.m_model.Timing.DateBase;

            // TimeScroll is the start of the redraw path timeControl1_TimeScroll, UpdateTime,
            // TSUpdateTime; the key handler is added at the same point.
            this.timeControl1.TimeScroll += new EventHandler(timeControl1_TimeScroll);
            this.EEChart1.PreviewKeyDown += EEChart1_PreviewKeyDown;
        }

        /// <summary>
        /// The empty override means the base class's closing code does not run for this window.
        /// </summary>
        protected override void frmPlotEEChart_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        public override void ChangeBaseDate(EVRALIX.EFDC.ModelManager manager)
        {
            // The control is rebound to the new manager's time array at index 0, so the position
            // shown before the call is not kept.
            this.m_manager = manager;
            this.timeControl1.SetTimeArray(this.m_manager, this.m_manager.TimeArray, 0);
            // The chart's date base comes from this window's model, not from the manager passed
            // in.
            this.EEChart1.DateBase = this.m_model.Timing.DateBase;

            this.picLegend.Invalidate();
            this.EEChart1.Invalidate();
        }

        /// <summary>
        /// In global mode the control shares the manager's time array; otherwise it gets a clone,
        /// so local scrolling does not move other windows.
        /// </summary>
        public void timeControl1_GlobalCheck(object sender, EventArgs e)
        {
            if (this.timeControl1.UseGlobal)
            {
                // Both branches start the control at the manager's current index, so switching
                // modes keeps the displayed time.
                int t = this.m_manager.TimeIndex;
                this.timeControl1.SetTimeArray(this.m_manager, this.m_manager.TimeArray, t);
            }
            else
            {
                if (this.m_manager != null)
                {
                    int t = this.m_manager.TimeIndex;
                    this.timeControl1.CloneTimeArray(this.m_manager, this.m_manager.TimeArray, t);
                }
            }
        }

        #region TIME CONTROL


        public override void timeControl1_TimeScroll(object sender, EventArgs e)
        {
            // The plot is redrawn only when the index has actually changed, which avoids repeated
            // reads for the same step.
            if (this.timeControl1.Index != this.TimeIndex)
            {
                // TimeIndex is stored before the update, so a TimeScroll raised again during the
                // update finds no change and does nothing.
                TimeIndex = this.timeControl1.Index;
                // global is false here, so the early return for local-mode windows further down
                // does not apply to this window's own scrolling.
                UpdateTime(false, this.timeControl1.Value, false);
            }
        }


        protected override void LoadShortcutKey()
        {
            try
            {
                // The shortcut text is fixed; errors while showing it are written to the console
                // and not rethrown.
                string message = "Move the scroll bar in time control to change the slice of time.";
                EVRALIX.EE.frmReport.ShowShortcutKeys(this.m_parent, "2D Profiles shortcut keys", message);
            }
            catch (Exception ex)
            {
                Console.WriteLine(EVRALIX.EFDC.Constants.ErrorPrefix + ex.Message);
            }
        }

        /// <summary>
        /// Moves the control to timeValue when this window follows the shared time, updates the
        /// frames, then refreshes the series. With global set, a window in local mode ignores the
        /// call; the UpdateAxis argument is not read by this method.
        /// </summary>
        public void UpdateTime(bool global, System.DateTime timeValue, bool UpdateAxis = false)
        {

            // IsProcess guards against re-entry: SetTime below can raise TimeScroll, which calls
            // back into this method.
            if (this.IsProcess) return;

            if (this.timeControl1.UseGlobal)
            {
                // IsProcess is raised only around SetTime, so the nested call it may cause returns
                // at once while the rest of this method still runs.
                this.IsProcess = true;
                this.timeControl1.SetTime(timeValue);
                this.IsProcess = false;
            }

            // A global time change is ignored when this window keeps its own time.
            if (global && !this.timeControl1.UseGlobal)
                return;

            // The control's current time is turned into a number relative to the model's base
            // date, the form the results' time arrays and GetTimes use.
            double timeFace = this.timeControl1.GetTime(this.m_model.Timing.DateBase);
            TimeComparer tc = new TimeComparer(this.m_manager.TimeArray.Tolerance);

            // The base class's time frames are updated before the series are refilled.
            UpdateTimeFrames(global, timeFace);
            this.TSUpdateTime(timeFace, diag);
        }

        /// <summary>
        /// Refreshes the existing profile, surface and bed series for a new time. No series are
        /// created here, so an empty chart returns at once.
        /// </summary>
        public void TSUpdateTime(double time, EVRALIX.EFDC.IODiagnostic diag = null)
        {
            // Finds, for each layer in VPLayers, a chart series with equal options, reads that
            // layer's profile data at the requested time, and rewrites the points of the matching
            // series per cell. After that it redraws the surface and bed lines and the axes. It
            // depends on the series that VerticalProfilesPlot tagged with LayerIdx and CellIdx.
            int i = -1;
            float bott_Elevation = 0.0f;
            int s_idx = 0;
            int timeIndex = 0;
            int modelTimeIndex = 0;
            double[] modelTimes;
            float[][] matrix = null;

            float[][][] parr2D = null;
            if (diag != null)
                diag.Text = "Getting data for time series:";

            s_idx = 0;

            // The series-count check comes before any result read, so a chart with nothing plotted
            // costs no I/O.
            if (EEChart1.Series.Count < 1) return;

            // This index, matched within the manager's time tolerance against the general output
            // times, is used only for the depth and bed reads; each layer replaces it with its own
            // index further down.
            modelTimes = this.m_model.Results.GetTimes(this.m_model.Results.OutputWS, false);
            modelTimeIndex = this.m_model.Results.FindTime(modelTimes, time, this.Manager.TimeArray.Tolerance);
            EVRALIX.EE.EFDCSeries series = null;
            bool isFind = false;
            List<EVRALIX.EFDC.Cell> cells = new List<EVRALIX.EFDC.Cell>();
            List<object> eLayers = new List<object>() ;
            EFDC_Layer eLayer = null;


            // The cell list is taken from the series already on the chart rather than from
            // m_selCells. Series whose CellIdx maps to no grid cell are skipped.
            i = 0;
            for (; i < this.EEChart1.Series.Count; i++)
            {
                EVRALIX.EFDC.Cell c = this.m_model.Grid.Cell(this.EEChart1.Series[i].CellIdx);
                if (c != null)
                    cells.Add(c);
            }

            // Several series can share one cell (one per quantity, plus the surface and bed
            // lines), so duplicates are removed to get one entry per cell.
            List<EVRALIX.EFDC.Cell> selCells = cells.Distinct().ToList();
            // eLayers collects the VPLayers entries that have a matching series, in VPLayers
            // order; a layer without a matching series is not refreshed.
            for (int n = 0; n < this.VPLayers.Layers.Count; n++)
            {
                EFDC_Layer layer = (EFDC_Layer)this.VPLayers.Layers[n];
                isFind = false;

                i = 0;
                for (; i < this.EEChart1.Series.Count; i++)
                {
                    // A series whose layer is not an EFDC_Layer gets a null eLayer and so can
                    // never match.
                    eLayer = this.EEChart1.Series[i].layer is EFDC_Layer ? (EFDC_Layer)this.EEChart1.Series[i].layer : null; 
                    // A chart series matches a layer only when every option that affects the data
                    // is equal. Segment and water-elevation series are excluded because they are
                    // the elevation and surface lines, not profiles.
                    isFind = (eLayer != null) && (eLayer.Parameter.ID != EVRALIX.EFDC.Parameters.Segment &&
                                                  eLayer.Parameter.ID != EVRALIX.EFDC.Parameters.WaterElevation) &&
                             (layer.Parameter == eLayer.Parameter) &&
                             (layer.ClassOption == eLayer.ClassOption) &&
                             (layer.Type == eLayer.Type) &&
                             (layer.WQOption == eLayer.WQOption) &&
                             (layer.ToxicOption == eLayer.ToxicOption) &&
                             (layer.DOCutoff == eLayer.DOCutoff) &&
                             (layer.TimeOption == eLayer.TimeOption) &&
                             (layer.TimeLen == eLayer.TimeLen);
                    // For composite layers, matching options alone are not enough: both underlying
                    // models must also be the same objects.
                    if (isFind && layer is EVRALIX.EFDC.CompositeLayer && eLayer is EVRALIX.EFDC.CompositeLayer)
                    {
                        EVRALIX.EFDC.CompositeLayer bll1 = (EVRALIX.EFDC.CompositeLayer)this.VPLayers.Layers[n];
                        EVRALIX.EFDC.CompositeLayer bll2 = (EVRALIX.EFDC.CompositeLayer)this.EEChart1.Series[i].layer;
                        // This reference comparison on the models decides whether the composite
                        // layer is redrawn.
                        isFind = bll1.BaseLayer.Model == bll2.BaseLayer.Model &&
                            bll1.SecondaryLayer.Model == bll2.SecondaryLayer.Model;
                    }
                    // The search stops at the first matching series, so each layer is added to
                    // eLayers at most once.
                    if (isFind) break;
                }

                if (isFind)
                    eLayers.Add(this.VPLayers.Layers[n]);
            }

            if (selCells == null || selCells.Count < 1) return;

            // cellIDs lists the cells in selCells order, and the depth and bed arrays read below
            // follow that same order.
            int[] cellIDs = new int[selCells.Count];
            i = 0;
            for (; i < selCells.Count; i++)
            {
                // Results and grid arrays are zero-based, while Cell.ID is one-based, hence the
                // minus 1.
                cellIDs[i] = selCells[i].ID - 1;       // sequence
            }
            // Both arrays are indexed in the same order as selCells, so element i belongs to
            // selCells[i]. If either array is null, the static BELV and Depth of the cell are used
            // instead.
            this.m_WaterLevelMatrix = this.m_model.Results.GetWaterDepth(time, modelTimeIndex, cellIDs );
            this.m_this = this.m_model.Results.GetBottomElevation(time, modelTimeIndex, cellIDs);

            // s_idx, checked below, counts every cell of every layer, so the loop can stop before
            // all matched layers are done when there are fewer series than layer–cell pairs.
            for (int l = 0; l < eLayers.Count; l++)
            {
                eLayer = (EFDC_Layer)eLayers[l];
                EVRALIX.EFDC.Parameter.Parameter parameter = eLayer.Parameter;

                // add multiple series backward
                if (eLayer != null && selCells != null)
                {
                    // s_idx counts the series updated so far, and the loop stops once it reaches
                    // the chart's series count.
                    if (s_idx >= this.EEChart1.Series.Count) break;
                    // GetTimes returns the output times for this parameter and, through out, the
                    // index nearest to time; this overwrites modelTimeIndex, which the data read
                    // and the elevation steps below then use.
                    modelTimes = this.m_model.GetTimes(parameter.ID, time, out modelTimeIndex, false, null);
                    double tr = time;
                    // When no per-parameter times exist, the data is read at index 0 and at the
                    // requested time itself. Otherwise tr snaps to the matching model output time.
                    if (modelTimes == null) modelTimeIndex = 0;
                    if (modelTimes != null) tr = modelTimes[modelTimeIndex];

                    // For a composite layer the same parameter is read from the base model and
                    // from the secondary model, and AssignData2D merges the two matrices into one.
                    if (eLayer.Type == LayerType.Composite)
                    {
                        EVRALIX.EFDC.CompositeLayer compLayer = (EVRALIX.EFDC.CompositeLayer)eLayers[l];
                        // eLayer is passed by ref, so the call can replace the layer object that
                        // the following arguments and later lines read from. The bool argument is
                        // true exactly when modelTimeIndex is 0.
                        float[][] data_Base = EFDC_Layers.GetDataVP(selCells,
                            out parr2D, compLayer.BaseLayer.Model, parameter.ID, tr, modelTimeIndex, modelTimeIndex == 0,
                            ref eLayer,
                            eLayer.ClassOption,
                            eLayer.StationId,
                            eLayer.BlockTimeId,
                            eLayer.ToxicOption,
                            compLayer.WQOption,
                            eLayer.DOCutoff,
                            eLayer.TimeOption, eLayer.TimeLen, diag);
                        float[][] data_Second = EFDC_Layers.GetDataVP(selCells,
                            out parr2D, compLayer.SecondaryLayer.Model, parameter.ID, tr, modelTimeIndex, modelTimeIndex == 0,
                            ref eLayer,
                            eLayer.ClassOption,
                            eLayer.StationId,
                            eLayer.BlockTimeId,
                            eLayer.ToxicOption,
                            eLayer.WQOption,
                            eLayer.DOCutoff,
                            eLayer.TimeOption, eLayer.TimeLen, diag);
                        // matrix rows follow selCells order, and columns are zero-based vertical
                        // layer indices, read below as matrix[i][k].
                        matrix = compLayer.AssignData2D(data_Base, data_Second);
                    }
                    else
                    {
                        // A plain layer is read from this window's model, m_model.
                        matrix = EFDC_Layers.GetDataVP(selCells, 
                            out parr2D, m_model, parameter.ID, tr, modelTimeIndex, modelTimeIndex == 0,
                            ref eLayer,
                            eLayer.ClassOption,
                            eLayer.StationId,
                            eLayer.BlockTimeId,
                            eLayer.ToxicOption,
                            eLayer.WQOption,
                            eLayer.DOCutoff,
                            eLayer.TimeOption, eLayer.TimeLen, diag);
                    }

                    // A layer whose read returns null is skipped, and s_idx is not advanced for
                    // it.
                    if (matrix != null)
                    {
                        i = 0;
                        for (; i < selCells.Count; i++)
                        {
                            // j is the zero-based cell index expected by DZCK. Cell IDs are
                            // one-based.
                            int j = selCells[i].ID - 1;
                            // FindSeries looks up the series by the pair (layer ID, one-based cell
                            // ID), the same pair VerticalProfilesPlot stored in LayerIdx and
                            // CellIdx.
                            series = FindSeries(eLayer.ID, selCells[i].ID);

                            if (series == null)
                                series = new EVRALIX.EE.EFDCSeries(EEChart1);

                            // The elevation start point is the middle of the bottom layer when the
                            // cell has two or more layers, and the bed when it has one.
                            if (m_model.Grid.KC - selCells[i].KL >= 1)
                            {
                                if (m_WaterLevelMatrix != null && m_this != null)
                                    bott_Elevation = m_this[i] + m_WaterLevelMatrix[i] * m_model.Grid.DZCK(j, selCells[i].KL - 1, 1.0f) / 2.0f;
                                else
                                    bott_Elevation = selCells[i].BELV + selCells[i].Depth * m_model.Grid.DZCK(j, selCells[i].KL - 1, 1.0f) / 2.0f;
                            }
                            else if (m_model.Grid.KC - selCells[i].KL == 0)
                            {
                                if (m_WaterLevelMatrix != null && m_this != null)
                                    bott_Elevation = m_this[i];
                                else
                                    bott_Elevation = selCells[i].BELV;
                            }

                            // Only profile series receive data points. Segment and water-elevation
                            // series are redrawn further down as horizontal lines.
                            if (eLayer != null && eLayer.Parameter.ID != EVRALIX.EFDC.Parameters.Segment && 
                                eLayer.Parameter.ID != EVRALIX.EFDC.Parameters.WaterElevation)
                            {
                                // clear all series data 
                                 if (series.Points != null) series.Points.Clear();

                                // The first point is the value of the lowest active layer, column
                                // KL - 1, at the elevation worked out above.
                                series.Add(matrix[i][selCells[i].KL - 1], bott_Elevation);

                                if (this.m_model.Grid.KC - selCells[i].KL == 0)
                                {
                                    // When KC equals KL, this loop walks from KL-1 and uses each
                                    // layer's full DZCK fraction rather than a midpoint step. The
                                    // first point at the bed was already added above, so the
                                    // bottom layer is added a second time at a different
                                    // elevation.
                                    for (int k1 = selCells[i].KL - 1; k1 < this.m_model.Grid.KC; k1++)
                                    {
                                        if (m_WaterLevelMatrix != null && m_this != null)
                                            bott_Elevation = m_this[i] + m_WaterLevelMatrix[i] * m_model.Grid.DZCK(j, k1, 1.0f);
                                        else
                                            bott_Elevation = selCells[i].BELV + selCells[i].Depth * m_model.Grid.DZCK(j, k1, 1.0f);
                                        series.Add(matrix[i][k1], bott_Elevation);
                                    }
                                }
                                else
                                {
                                    for (int k2 = selCells[i].KL; k2 < this.m_model.Grid.KC; k2++)
                                    {
                                        // Each step up moves from one layer centre to the next, by
                                        // half of the lower layer plus half of the upper layer.
                                        // For example, with a depth of 4.0 and DZCK fractions of
                                        // 0.25 and 0.25, the step is 4.0 * (0.25 + 0.25) / 2 =
                                        // 1.0. Here the results depth is used only when
                                        // modelTimeIndex > 0; otherwise the static cell depth is
                                        // used.
                                        if (modelTimeIndex > 0 && m_WaterLevelMatrix != null)
                                            bott_Elevation += (float)(m_WaterLevelMatrix[i] * (m_model.Grid.DZCK(j, k2, 1.0f) + m_model.Grid.DZCK(j, k2 - 1, 1.0f)) / 2.0f);
                                        else
                                            bott_Elevation += (float)(selCells[i].Depth * (m_model.Grid.DZCK(j, k2, 1.0f) + m_model.Grid.DZCK(j, k2 - 1, 1.0f)) / 2.0f);
                                        // The layer index k2 selects both the matrix column and
                                        // the DZCK fractions, so the value and its elevation refer
                                        // to the same layer.
                                        series.Add(matrix[i][k2], bott_Elevation);
                                    }
                                }
                            }

                            // Only the first updated series sets the default export file name.
                            if (s_idx == 0)
                            {
                                // The file name uses the name of the matched layer.
                                this.EFDC_Chart.FileName = "Vertical_Profile_" + eLayer.Name + ".grf";
                            }

                            // s_idx grows once per cell per layer and is compared with the chart's
                            // series count above.
                            s_idx++;
                        }
                    }       // end if != null
                }
            }

            UpdateAxis(false, false);
            // isFind is reused here as a first-time flag, so the surface and bed lines are drawn
            // only for the first layer with Level 1.
            isFind = true;
            // Only layers whose Level converts to 1 take part, and of those only the first draws
            // lines, as set by the flag above.
            for (int l = 0; l < this.VPLayers.Layers.Count; l++)
            {
                eLayer = this.VPLayers.Layers[l] is EFDC_Layer ? (EFDC_Layer)this.VPLayers.Layers[l] : null;
                if (eLayer != null && eLayer.Parameter != null &&
                    Convert.ToInt32(eLayer.Level) == 1)
                {
                    EVRALIX.EFDC.Parameter.Parameter quantity = eLayer.Parameter;
                    i = 0;
                    // add multiple series backward
                    foreach (EVRALIX.EFDC.Cell cell_1 in this.m_selCells)
                    {
                        if (isFind)
                        {
                            // Here the choice uses the manager's TimeIndex, not the layer's
                            // modelTimeIndex from the loop above.
                            if ((this.m_manager.TimeIndex > 0) &&
                                (m_WaterLevelMatrix != null && m_this != null))
                                bott_Elevation = m_this[i] + m_WaterLevelMatrix[i];
                            else
                                bott_Elevation = cell_1.BELV + cell_1.Depth;
                            // The water-surface series of a cell is tagged with the WaterSurface
                            // value as its layer index, which is how VerticalProfilesPlot created
                            // it.
                            series = FindSeries((int)EVRALIX.EFDC.Layers.WaterSurface, cell_1.ID);
                            if (series != null)
                            {
                                series.Points.Clear();
                                // Each horizontal line spans the current x-axis range, so the axis
                                // must be updated before this point.
                                series.Add((float)this.EEChart1.BottomAxis.MinVal, bott_Elevation);
                                series.Add((float)this.EEChart1.BottomAxis.MaxVal, bott_Elevation);
                            }

                            series = FindSeries((int)EVRALIX.EFDC.Layers.BottomSurface, cell_1.ID);
                            if (series != null)
                            {
                                series.Points.Clear();
                                // The bed line uses m_this whenever it is not null, with no
                                // time-index condition, unlike the surface line.
                                series.Add((float)this.EEChart1.BottomAxis.MinVal, this.m_this != null ? this.m_this[i] : cell_1.BELV);
                                series.Add((float)this.EEChart1.BottomAxis.MaxVal, this.m_this != null ? this.m_this[i] : cell_1.BELV);
                            }
                        }
                        // i advances for every cell, including when the lines are not drawn, so it
                        // stays aligned with the arrays.
                        i++;
                    }
                    isFind = false;
                }
            }
            // The axes are updated a second time after the surface and bed lines were added, so
            // that they are included.
            UpdateAxis(false, false);
            // The subtitle shows the time as given by the time array's ToString.
            EFDC_Chart.Legend.SubTitle.Text = string.Format("Valid at {0}", this.timeControl1.TimeArray.ToString());
            
            this.EEChart1.Invalidate();
            // The chart and the legend box are invalidated together so that the legend matches the
            // new data.
            this.picLegend.Invalidate();
            // DoEvents lets the chart repaint during a scroll instead of waiting for the scroll to
            // finish.
            Application.DoEvents();
        }

        /// <summary>
        /// Using the pqY layers.
        /// </summary>
        /// <param name="time"></param>
        public void VerticalProfilesPlot(EVRALIX.EFDC.IODiagnostic diag, double time, bool isShow = true)
        {
            // Builds the profile chart for one time. For every layer and selected cell it creates
            // or reuses a series of value against elevation; then, for the first layer with Level
            // 1, it adds surface and bed lines per cell; finally it sets the axes, titles and
            // window display. With isShow false the window is not shown or activated, which
            // ReadIniFile uses. Exceptions are caught and written to the console.
            int tag_idx = 0;
            string strPre = "";
            float bott_Elevation = 0.0f;
            bool hasData = false;
            double[] modelTimes;
            bool bDiffUnit = false;

            string txtUnits = "";
            Units[] unitList = null;
            Units[] parUnitList = null;
            Units yPar_Unit = new UnitDimensionless();
            Units pqy_Unit = new UnitDimensionless();

            // bDef is true when chart settings were just loaded from a file. Then series are
            // looked up and refilled instead of rebuilt, and titles, axes and default properties
            // are left as loaded.
            bool bDef = EFDC_Chart.IsSettingLoaded;

            try
            {
                if (VPLayers == null || this.VPLayers.Layers.Count < 1)
                {
                    MessageBox.Show("No layer has been selected.");
                    return;
                }

                if (m_selCells == null || m_selCells.Count < 1)
                {
                    MessageBox.Show("No profiles has been selected.", "Warning");
                    return;
                }
                // timeIndex starts at the manager's index and is used for the depth and bed reads
                // below before the per-layer GetTimes replaces it.
                int timeIndex = m_manager.TimeIndex;

                if (!bDef)
                {
                    // The left-axis title is cleared only when building fresh; a loaded layout
                    // keeps its own.
                    EFDC_Chart.LeftAxis.Title.Text = "";
                }

                if (diag != null)
                    diag.Text = "Getting Data For Time Series:";

                EVRALIX.EFDC.Parameter.Parameter quantity = null;
                this.Cursor = Cursors.WaitCursor;

                int[] cellIDs;
                float[][][] parr2D = null;
                float[][] matrix;
                bool done;
                int fig_id;
                EFDC_Layer eLayer;
                EVRALIX.EE.EFDCSeries series;
                
                // Unit comparison only happens with more than one layer. The first layer is the
                // reference, and bDiffUnit becomes true at the first layer that differs in both
                // parameter and unit abbreviation.
                if( VPLayers.Layers.Count > 1 )
                {
                    // td wraps the first layer's options for the biota name lookup below.
                    LayerOptions td = new LayerOptions((EFDC_Layer)this.VPLayers.Layers[0]);
                    quantity = ((EFDC_Layer)VPLayers.Layers[0]).Parameter;
                   
                    // Only toxics, bed toxics, biota and biota density set a unit list here. For a
                    // first layer of any other parameter parUnitList stays null, yPar_Unit becomes
                    // null, bDiffUnit stays false, and every series goes on the bottom axis.
                    if (quantity.ID == EVRALIX.EFDC.Parameters.Toxics)
                        txtUnits = EVRALIX.EFDC.Parameter.ToxicWC.GetToxOpt(((EFDC_Layer)VPLayers.Layers[0]).ToxicOption, out parUnitList);
                    else if (quantity.ID == EVRALIX.EFDC.Parameters.Bed_Toxics)
                        txtUnits = EVRALIX.EFDC.Parameter.ToxicBed.GetToxOpt(((EFDC_Layer)VPLayers.Layers[0]).ToxicOption, out parUnitList);
                    else if (quantity.ID == EVRALIX.EFDC.Parameters.WQ_Bio)
                    {
                        txtUnits = EVRALIX.EFDC.Parameter.Biota.NameWithUnit( 
                            (WQBioUnitOptions)((EFDC_Layer)this.VPLayers.Layers[0]).WQOption, m_model, td, false);
                        EVRALIX.EFDC.Parameter.Biota.GetUnits(
                            (WQBioUnitOptions)((EFDC_Layer)this.VPLayers.Layers[0]).WQOption,
                            out parUnitList);
                    }
                    else if (quantity.ID == EVRALIX.EFDC.Parameters.WQ_Bio_Density)
                    {
                        txtUnits = EVRALIX.EFDC.Parameter.BiotaDensity.GetLyrName(m_model, ((EFDC_Layer)this.VPLayers.Layers[0]).ClassOption, false);
                        EVRALIX.EFDC.Parameter.BiotaDensity.GetUnits(
                            (WQBioUnitOptions)((EFDC_Layer)this.VPLayers.Layers[0]).WQOption, 
                            out parUnitList);
                    }

                    // A unit is picked only when the list has more than one entry, indexed by the
                    // parameter's unit system. Otherwise it is null and no unit comparison takes
                    // place.
                    yPar_Unit = parUnitList != null && parUnitList.Length > 1 ?
                        parUnitList[(int)quantity.UnitSystem] : null;

                    // Every entry is cast to EFDC_Layer by the foreach, so an entry of any other
                    // type throws and ends up in the catch below.
                    foreach (EFDC_Layer layer in this.VPLayers.Layers)
                    {
                        if (layer.Parameter.ID == EVRALIX.EFDC.Parameters.Toxics)
                            EVRALIX.EFDC.Parameter.ToxicWC.GetToxOpt(layer.ToxicOption, out unitList);
                        else if (layer.Parameter.ID == EVRALIX.EFDC.Parameters.Bed_Toxics)
                            EVRALIX.EFDC.Parameter.ToxicBed.GetToxOpt(layer.ToxicOption, out unitList);
                        else if (layer.Parameter.ID == EVRALIX.EFDC.Parameters.WQ_Bio)
                        {
                            EVRALIX.EFDC.Parameter.Biota.GetUnits(
                                (WQBioUnitOptions)layer.WQOption,
                                out unitList);
                        }
                        else if (layer.Parameter.ID == EVRALIX.EFDC.Parameters.WQ_Bio_Density)
                            EVRALIX.EFDC.Parameter.BiotaDensity.GetUnits((WQBioUnitOptions)layer.WQOption, 
                                out unitList);
                        else
                            unitList = layer.Parameter.Units;
                        pqy_Unit = unitList != null && unitList.Length > 1 ?
                            unitList[(int)layer.Parameter.UnitSystem] : null;

                        // Example: first layer toxics with a chosen unit, second layer a different
                        // parameter whose chosen unit has another abbreviation, gives true and
                        // ends the loop. The first layer itself always gives false because the
                        // parameter IDs are equal.
                        bDiffUnit = (((layer.Parameter.ID != quantity.ID) &&
                                    (yPar_Unit != null) && (pqy_Unit != null) &&
                                    (pqy_Unit.Abbr != yPar_Unit.Abbr)));
                        if (bDiffUnit)
                            break;
                    }
                }

                // --- time series plot -----------------------------------------
                List<EVRALIX.EE.EFDCSeries> all_series = new List<EVRALIX.EE.EFDCSeries>();

                // Zero-based cell indices in m_selCells order, so element n of the two arrays read
                // next belongs to m_selCells[n].
                cellIDs = new int[m_selCells.Count];
                for (int n = 0; n < m_selCells.Count; n++)
                {
                    cellIDs[n] =  m_selCells[n].ID - 1;
                }
                // Depth and bed are read once, at the manager's time index, and shared by every
                // layer.
                m_WaterLevelMatrix = this.m_model.Results.GetWaterDepth(time, timeIndex, cellIDs);                
                m_this = this.m_model.Results.GetBottomElevation(time, timeIndex, cellIDs);
                              

                matrix = null;
                done = true;
                tag_idx = 0;

                // Series are cleared only when building fresh; in bDef mode the loaded series must
                // stay for FindSeries to reuse.
                if (!bDef) EFDC_Chart.Series.Clear();
                eLayer = null;
                series = null;
                for (int n = 0; n < VPLayers.Layers.Count; n++)
                {
                    eLayer = (EFDC_Layer)VPLayers.Layers[n];
                    fig_id = Convert.ToInt32(eLayer.Level);

                    // timeIndex is passed by ref and may be changed per layer, so a later layer
                    // starts from the index left by the previous one.
                    modelTimes = this.m_model.GetTimes(eLayer.Parameter.ID, time, out timeIndex, false, null);
                    double tr = time;

                    if (modelTimes == null) timeIndex = 0;
                    if (modelTimes != null) tr = modelTimes[timeIndex];


                    if (eLayer.Type == LayerType.Composite)
                    {
                        EVRALIX.EFDC.CompositeLayer compLayer = (EVRALIX.EFDC.CompositeLayer)eLayer;
                        float[][] data_Base = null ;
                        float[][] data_Second = null ;

                        // Each sub-model is read only when BaseLayer and its model are set;
                        // otherwise a null matrix is passed on to AssignData2D.
                        if (compLayer.BaseLayer != null && compLayer.BaseLayer.Model != null) 
                        data_Base = EFDC_Layers.GetDataVP(m_selCells, 
                            out parr2D, compLayer.BaseLayer.Model, eLayer.Parameter.ID, time, timeIndex, timeIndex == 0,
                            ref eLayer,
                            eLayer.ClassOption,
                            eLayer.StationId,
                            eLayer.BlockTimeId,
                            eLayer.ToxicOption,
                            eLayer.WQOption,
                            eLayer.DOCutoff,
                            eLayer.TimeOption, eLayer.TimeLen, diag);

                        // This check tests BaseLayer, not SecondaryLayer, before reading from the
                        // secondary model.
                        if (compLayer.BaseLayer != null && compLayer.BaseLayer.Model != null) 
                        data_Second = EFDC_Layers.GetDataVP(m_selCells,
                            out parr2D, compLayer.SecondaryLayer.Model, eLayer.Parameter.ID, time, timeIndex, timeIndex == 0,
                            ref eLayer,
                            eLayer.ClassOption,
                            eLayer.StationId,
                            eLayer.BlockTimeId,
                            eLayer.ToxicOption, 
                            eLayer.WQOption,
                            eLayer.DOCutoff,
                            eLayer.TimeOption, eLayer.TimeLen, diag);

                        matrix = compLayer.AssignData2D(data_Base, data_Second);
                    }
                    else
                    {
                        // A plain layer is read from the layer's own model, eLayer.Model.
                        matrix = EFDC_Layers.GetDataVP(m_selCells, 
                            out parr2D, eLayer.Model, eLayer.Parameter.ID, time, timeIndex, timeIndex == 0,
                            ref eLayer,
                            eLayer.ClassOption,
                            eLayer.StationId,
                            eLayer.BlockTimeId,
                            eLayer.ToxicOption,
                            eLayer.WQOption,
                            eLayer.DOCutoff,
                            eLayer.TimeOption, eLayer.TimeLen, diag);
                    }

                    // Records the vertical layer count KC on the layer.
                    eLayer.LayerOption = this.m_model.Grid.KC;

                    // A layer whose read returns null adds no series and does not set hasData.
                    if (matrix != null)
                    {
                        int s_idx = 0;
                        // s_idx is the row in matrix and the index into the depth and bed arrays
                        // for this cell, and it restarts at 0 for each layer.
                        foreach (EVRALIX.EFDC.Cell cell in m_selCells)
                        {

                            if (!bDef)
                            {
                                // New series carry the layer ID and the one-based cell ID, the
                                // pair that FindSeries uses in TSUpdateTime and in bDef mode.
                                series = new EVRALIX.EE.EFDCSeries(EFDC_Chart);
                                series.LayerIdx = eLayer.ID;
                                series.CellIdx = cell.ID;
                            }

                            if (bDef)
                            {
                                // In bDef mode the loaded series for this layer and cell is
                                // emptied and refilled; a new one is made only when none matches.
                                series = FindSeries(eLayer.ID, cell.ID);
                                if (series == null)
                                {
                                    series = new EVRALIX.EE.EFDCSeries(EFDC_Chart);
                                    series.layer = eLayer;
                                    series.LayerIdx = eLayer.ID;
                                    series.CellIdx = cell.ID;
                                }
                                else
                                {
                                    series.Points.Clear();
                                }
                            }

                            if (series != null)
                            {
                                // The layer object is stored on the series so that TSUpdateTime
                                // can later compare its options with VPLayers.
                                series.layer = eLayer;

                                // strPre, built from the cell's column and row, is the prefix of
                                // every series title for this cell.
                                strPre = "Col=" + cell.Col + " Row=" + cell.Row + " ";

                                // Results-based elevations are used only when the manager's time
                                // index is above 0. At index 0 the static bed and depth are used.
                                if ((this.m_manager.TimeIndex > 0) && (m_WaterLevelMatrix != null && m_this != null))
                                    bott_Elevation = m_this[s_idx] + m_WaterLevelMatrix[s_idx] *
                                        this.m_model.Grid.DZCK( cell.ID -1, cell.KL - 1, 1.0f) / 2.0f;
                                else
                                    bott_Elevation = cell.BELV + cell.Depth * this.m_model.Grid.DZCK(cell.ID -1, cell.KL - 1, 1.0f) / 2.0f;

                                series.Add(matrix[s_idx][cell.KL - 1], bott_Elevation);
                                // Example: KC 3, KL 1, three fractions of 1/3, depth 6, bed 0 give
                                // points at 1, then 1 + 6 * (1/3 + 1/3) / 2 = 3, then 5. When KL
                                // equals KC the body never runs and the profile has one point.
                                for (int k = cell.KL; k < this.m_model.Grid.KC; k++)
                                {
                                    if ((this.m_manager.TimeIndex > 0) && (m_WaterLevelMatrix != null))
                                        bott_Elevation += (float)(m_WaterLevelMatrix[s_idx] *
                                           (this.m_model.Grid.DZCK(cell.ID -1, k, 1.0f) +
                                            this.m_model.Grid.DZCK(cell.ID -1, k - 1, 1.0f)) / 2.0f);
                                    else
                                        bott_Elevation += (float)(cell.Depth *
                                            (this.m_model.Grid.DZCK(cell.ID -1, k, 1.0f) +
                                            this.m_model.Grid.DZCK(cell.ID -1, k - 1, 1.0f)) / 2.0f);

                                    series.Add(matrix[s_idx][k], bott_Elevation);
                                }


                                // hasData is set before the check below, so the BottomAxis title
                                // assignment inside it never runs.
                                if (!hasData)
                                    hasData = true;
                                // Titles, axes, units and the chart's Add happen only when
                                // building fresh; in bDef mode the series keeps its loaded title
                                // and axes.
                                if (!bDef)
                                {
                                    if (!hasData)
                                        this.EFDC_Chart.BottomAxis.Title.Text = eLayer.Name;

                                    // Each branch sets txtUnits, the label used for the x-axis and
                                    // the series title, and unitList, the units attached to the
                                    // x-axis; other parameters use their description and default
                                    // units.
                                    if (eLayer.Parameter.ID == EVRALIX.EFDC.Parameters.Toxics)
                                        txtUnits = EVRALIX.EFDC.Parameter.ToxicWC.GetToxOpt(eLayer.ToxicOption, out unitList);
                                    else if (eLayer.Parameter.ID == EVRALIX.EFDC.Parameters.Bed_Toxics)
                                        txtUnits = EVRALIX.EFDC.Parameter.ToxicBed.GetToxOpt(eLayer.ToxicOption, out unitList);
                                    else if (eLayer.Parameter.ID == EVRALIX.EFDC.Parameters.WQ_Bio)
                                    {
                                        LayerOptions td1 = new LayerOptions(eLayer);
                                        txtUnits = EVRALIX.EFDC.Parameter.Biota.GetLyrName(m_model, td1);
                                        EVRALIX.EFDC.Parameter.Biota.GetUnits(
                                            (WQBioUnitOptions)eLayer.WQOption,
                                            out unitList);
                                    }
                                    else if (eLayer.Parameter.ID == EVRALIX.EFDC.Parameters.WQ_Growth_Factor)
                                    {
                                        LayerOptions td2 = new LayerOptions(eLayer);
                                        txtUnits = EVRALIX.EFDC.Parameter.BiotaGrowthFactor.GetLyrName(m_model, 
                                            td2, true, false, false);
                                        unitList = eLayer.Parameter.Units;
                                    }
                                    else if (eLayer.Parameter.ID == EVRALIX.EFDC.Parameters.WQ_Bio_Density)
                                    {
                                        LayerOptions td3 = new LayerOptions(eLayer);
                                        txtUnits = EVRALIX.EFDC.Parameter.Biota.GetLyrName(m_model, td3);
                                        EVRALIX.EFDC.Parameter.BiotaDensity.GetUnits((WQBioUnitOptions)eLayer.WQOption, out unitList);
                                    }
                                    else if (eLayer.Parameter.ID == EVRALIX.EFDC.Parameters.Zooplankton)
                                    {
                                        LayerOptions td4 = new LayerOptions(eLayer);
                                        txtUnits = EVRALIX.EFDC.Parameter.ZooPL.GetLyrName(m_model, td4);
                                        unitList = eLayer.Parameter.Units;
                                    }
                                    else
                                    {
                                        txtUnits = eLayer.Parameter.Desc;
                                        unitList = eLayer.Parameter.Units;
                                    }


                                    // A unit is chosen only when the list has more than one entry;
                                    // otherwise pqy_Unit is null and the unit test below relies on
                                    // the parameter ID alone.
                                    pqy_Unit = unitList != null && unitList.Length > 1 ?
                                        unitList[(int)eLayer.Parameter.UnitSystem] : null;

                                    // Series whose parameter or unit differs from the first
                                    // layer's are put on a top x-axis, so two unit scales can
                                    // share the chart.
                                    if (bDiffUnit && quantity != null && yPar_Unit != null)
                                    {

                                        // Example: same parameter as the first layer and the same
                                        // unit abbreviation goes to the bottom axis; a different
                                        // parameter goes to the top, whatever its unit.
                                        if ((quantity.ID != eLayer.Parameter.ID) || ((pqy_Unit != null) && (pqy_Unit.Abbr != yPar_Unit.Abbr)))
                                        {
                                            series.XDockType = DockStyle.Top;
                                            series.XAxis = new ChartAxis(
                                                this.EFDC_Chart, DockStyle.Top, true,
                                                txtUnits, null);
                                        }
                                        else
                                        {
                                            series.XDockType = DockStyle.Bottom;
                                            series.XAxis = new ChartAxis(
                                                this.EFDC_Chart, DockStyle.Bottom, true, txtUnits, null);
                                        }
                                    }
                                    else
                                    {
                                        series.XDockType = DockStyle.Bottom;
                                        series.XAxis = new ChartAxis(
                                            this.EFDC_Chart, DockStyle.Bottom, true,
                                             txtUnits, null);
                                    }
                                    // XQuantity and the axis units tie the series' values to the
                                    // parameter's unit options.
                                    series.XQuantity = eLayer.Parameter;
                                    series.XAxis.Units = unitList;

                                    // tag_idx is still 0 throughout this loop, because it only
                                    // grows in the surface and bed loop later, so every series
                                    // sets the file name and the last one's label is kept.
                                    if (tag_idx == 0)
                                    {
                                        EFDC_Chart.FileName = "Vertical_Profile_" + txtUnits + ".grf";

                                    }

                                    series.Title = strPre + txtUnits;

                                    // The y quantity is Segment and the axis title is fixed to
                                    // "Cell K Layer", even though the points are plotted at
                                    // elevations.
                                    var y_Qty = m_model.GetParameter(EVRALIX.EFDC.Parameters.Segment);
                                    // Each series gets its own left axis object.
                                    series.YAxis = new ChartAxis(
                                        EFDC_Chart, DockStyle.Left, true, y_Qty.Desc, null);
                                    series.YQuantity = y_Qty;
                                    series.YAxis.Title.Text = "Cell K Layer";

                                    this.EFDC_Chart.Add(series);
                                }

                                // s_idx advances per cell so that the next cell reads the next
                                // matrix row.
                                s_idx++;
                            }
                        }       // end loop cells
                    }
                }

                // hasData is true once any layer yields a matrix with at least one cell.
                if (hasData)
                {
                    // The axes are set from the profile points first, so that BottomAxis MinVal
                    // and MaxVal are known when the horizontal lines are drawn.
                    UpdateAxis(!bDef, false);
                    tag_idx = 0;
                    done = true;
                    for (int n = 0; n < this.VPLayers.Layers.Count; n++)
                    {
                        eLayer = this.VPLayers.Layers[n] is EFDC_Layer ? (EFDC_Layer)this.VPLayers.Layers[n] : null;
                        if (eLayer != null && eLayer.Parameter != null &&
                            Convert.ToInt32(eLayer.Level) == 1)
                        {
                            EVRALIX.EFDC.Parameter.Parameter parameter = eLayer.Parameter;
                            int s_idx = 0;
                            foreach (EVRALIX.EFDC.Cell cell in m_selCells)
                            {
                                // done limits the surface and bed lines to the first layer with
                                // Level 1; it is cleared after that layer.
                                if (done)
                                {
                                    // As in TSUpdateTime, the surface comes from the results only
                                    // when the manager's time index is above 0 and both arrays are
                                    // present.
                                    if ((this.m_manager.TimeIndex > 0) && (m_WaterLevelMatrix != null && m_this != null))
                                        bott_Elevation = m_this[s_idx] + m_WaterLevelMatrix[s_idx];
                                    else
                                        bott_Elevation = cell.BELV + cell.Depth;
                                    if (!bDef)
                                    {
                                        // The WaterSurface value serves as this series' layer
                                        // index, so TSUpdateTime can find it by the pair
                                        // (WaterSurface, cell ID).
                                        series = new EVRALIX.EE.EFDCSeries(EFDC_Chart);
                                        series.LayerIdx = (int)EVRALIX.EFDC.Layers.WaterSurface;
                                        series.CellIdx = cell.ID;
                                    }
                                    else
                                    {
                                        series = FindSeries((int)EVRALIX.EFDC.Layers.WaterSurface, cell.ID);
                                        if (series == null)
                                        {
                                            series = new EVRALIX.EE.EFDCSeries(EFDC_Chart);
                                            series.LayerIdx = (int)EVRALIX.EFDC.Layers.WaterSurface;
                                            series.CellIdx = cell.ID;
                                        }
                                    }
                                    if (series != null)
                                    {
                                        series.layer = eLayer;
                                        series.Points.Clear();
                                        // The line runs across the full current x range at a fixed
                                        // elevation.
                                        series.Add((float)this.EEChart1.BottomAxis.MinVal, bott_Elevation);
                                        series.Add((float)this.EEChart1.BottomAxis.MaxVal, bott_Elevation);

                                        // Water elevation quantity like Temperature
                                        var wl = new EVRALIX.EFDC.Parameter.WaterElevation(m_model);
                                        if (!bDef)
                                        {
                                            series.Title = strPre + wl.Name;
                                            series.YQuantity = wl;
                                            series.XQuantity = parameter;
                                            // In fresh mode the series' layer is replaced by a new
                                            // EFDC_Layer built on the water-elevation quantity,
                                            // with tag_idx as its ID.
                                            series.layer = new EFDC_Layer(tag_idx, m_model, wl);

                                            series.CellIdx = cell.ID;

                                            this.EFDC_Chart.Add(series);
                                        }
                                    }


                                    series = null;
                                    if (!bDef)
                                    {
                                        series = new EVRALIX.EE.EFDCSeries(EFDC_Chart);
                                        // In fresh mode the bed series is tagged with
                                        // BottomSurface, the value TSUpdateTime looks up for the
                                        // bed line.
                                        series.LayerIdx = (int)EVRALIX.EFDC.Layers.BottomSurface;
                                        series.CellIdx = cell.ID;
                                    }
                                    else
                                    {
                                        series = FindSeries((int)EVRALIX.EFDC.Layers.BottomSurface, cell.ID);
                                        if (series == null)
                                        {
                                            series = new EVRALIX.EE.EFDCSeries(EFDC_Chart);
                                            // A newly created bed series is tagged with the
                                            // WaterSurface layer index, unlike the non-bDef branch
                                            // which uses BottomSurface.
                                            series.LayerIdx = (int)EVRALIX.EFDC.Layers.WaterSurface;
                                            series.CellIdx = cell.ID;
                                        }
                                    }

                                    if (series != null)
                                    {
                                        series.layer = eLayer;
                                        series.Points.Clear();
                                        // The bed elevation comes from m_this whenever it is
                                        // present, with no time-index condition.
                                        series.Add((float)this.EEChart1.BottomAxis.MinVal, (this.m_this != null ? this.m_this[s_idx] : cell.BELV));
                                        series.Add((float)this.EEChart1.BottomAxis.MaxVal, (this.m_this != null ? this.m_this[s_idx] : cell.BELV));

                                        var bt = new EVRALIX.EFDC.Parameter.BottomElevation(m_model);
                                        if (!bDef)
                                        {
                                            series.Title = strPre + bt.Name;
                                            series.YQuantity = bt;
                                            series.XQuantity = parameter;
                                            // The bed layer gets the same tag_idx as the surface
                                            // layer of the same cell; for example, the first cell
                                            // uses 0 for both and the second uses 3.
                                            series.layer = new EFDC_Layer(tag_idx, m_model, bt);
                                            series.CellIdx = cell.ID;
                                            this.EFDC_Chart.Add(series);
                                        }

                                    }
                                    // tag_idx moves by 3 per cell and seeds the IDs of the
                                    // generated surface and bed layers.
                                    tag_idx += 3;
                                }

                                // s_idx advances for every cell so that it stays aligned with the
                                // depth and bed arrays.
                                s_idx++;
                            }
                            // Clearing done after the first Level 1 layer stops any later Level 1
                            // layer from adding a second set of lines.
                            done = false;
                        }
                    }
                }

                // Progress reporting is closed once all reads are done, whether or not any data
                // was found.
                if (diag != null)
                    diag.Done();

                this.Cursor = Cursors.Default;
                toolStripProgressBar1.Visible = false;
                if (hasData)
                {
                    if (!bDef)
                    {
                        // Chart defaults are applied only when building fresh. A loaded layout
                        // keeps its own settings.
                        this.EFDC_Chart.Set_Properties(TS_General.ChartVP, false, false);
                        // The axes are updated again after the default properties are applied, so
                        // the defaults do not hide the data range.
                        UpdateAxis(true, false);

                        string txtSubTitle = this.timeControl1.ToString();
                        EFDC_Chart.Legend.SubTitle.Text = string.Format("Valid at {0}", txtSubTitle);

                        // The main title is the project title, then " | " and the run title. If
                        // the project title is empty, the run title is appended to whatever
                        // MainTitle already holds.
                        if (!string.IsNullOrEmpty(this.m_model.ProjectTitle))
                            this.EFDC_Chart.MainTitle.Text = this.m_model.ProjectTitle;
                        if (!string.IsNullOrEmpty(this.m_model.RunTitle))
                            this.EFDC_Chart.MainTitle.Text += " | " + this.m_model.RunTitle;

                        this.EFDC_Chart.SubTitle.Visible = false;
                    }
                    EFDC_Chart.Invalidate();
                    this.picLegend.Invalidate();
                    // ReadIniFile passes false here so that restoring a layout does not show or
                    // activate the window.
                    if (isShow)
                    {
                        this.Show();
                        this.Activate();
                    }
                }
                else
                {
                    // Reached when no layer gave data for any cell, for example when every read
                    // returned null.
                    MessageBox.Show("No results available for display.");
                }
            }
            catch (Exception ex)
            {
                // Errors are only written to the console; the caller gets no exception.
                Console.WriteLine("VerticalProfilesPlot error: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the window, frames, selected cells, quantities, series and time array under
        /// Section. Keys are Cell1..N and Quantity1..N, both one-based, which ReadIniFile reads
        /// back in the same form.
        /// </summary>
        public void WriteIniFile(System.IO.StreamWriter fo, string Section)
        {
            // The keys below are written in the order ReadIniFile expects; frames and the time
            // array go into sub-sections named after Section.
            fo.WriteLine("[{0}]", Section);

            IniWriter.WriteControl(fo, "General", this);
            int k = 0;

            // The minute-level format drops seconds from the start and end times.
            fo.WriteLine("TimeStart={0:dd-MMM-yyyy HH:mm}", this.TimeStart);
            fo.WriteLine("TimeEnd={0:dd-MMM-yyyy HH:mm}", this.TimeEnd);
            fo.WriteLine("NumFrames={0}", this.m_frames.Count);

            if (this.m_selCells != null)
            {
                // NumPlots is the list's full count, null entries included, and ReadIniFile loops
                // from Cell1 to that count.
                fo.WriteLine("NumPlots={0}", m_selCells.Count);
                foreach (EVRALIX.EFDC.Cell cell in this.m_selCells)
                {
                    k++;
                    // A null cell still advances k, so the numbering keeps gaps while NumPlots
                    // counts every entry.
                    if (cell != null)
                    {
                        fo.WriteLine("Cell{0}={1}", k, cell.ID);
                        fo.WriteLine("Cell{0}_Col={1}", k, cell.Col);
                        fo.WriteLine("Cell{0}_Row={1}", k, cell.Row);
                    }
                }
            }

            // VPLayers must not be null here, since its Count is read without a check.
            fo.WriteLine("NumItems={0}", this.VPLayers.Count);

            // write data series
            EFDC_Chart.WriteIniFile(fo, Section, false );
            // With k starting at 1 and post-incremented, the first layer goes to section
            // "Quantity1", the second to "Quantity2", and so on. These section names have no
            // Section prefix, matching the names ReadIniFile reads.
            k = 1;
            foreach (EFDC_Layer layer in this.VPLayers)
            {
                if (layer is EVRALIX.EFDC.CompositeLayer)
                {
                    EVRALIX.EFDC.CompositeLayer compLayer = (EVRALIX.EFDC.CompositeLayer)layer;
                    // A composite layer writes its own fields, which ReadIniFile reads back with
                    // CompositeLayer.ReadIniFile.
                    compLayer.WriteIniFile(fo, "Quantity" + k++.ToString());
                }
                else
                {
                    EFDC_Layer efdcLayer = layer;
                    efdcLayer.WriteIniFile(fo, "Quantity" + k++.ToString());
                }
            }

            for (k = 0; k < this.m_frames.Count; k++)
            {
                // Frames are numbered from 1, as in "Chart_PlotVP.Frame1", and each frame's window
                // state follows its data.
                this.m_frames[k].WriteIniFile(fo, Section + string.Format(".Frame{0:D}", k + 1));
                IniWriter.WriteControl(fo, "", this.m_frames[k]);
            }

            // The time array goes to "Section.TimeArray"; ReadIniFile reads it from the same name.
            this.timeControl1.TimeArray.WriteIniFile(fo, string.Format("{0:s}.TimeArray", Section));
        }

        /// <summary>
        /// Restores the layout and, when LoadData is set, the selected cells, quantities, frames
        /// and time, then replots. The model switches only when the stored path exists and maps to
        /// another loaded model.
        /// </summary>
        public void ReadIniFile(IniFile fi, string Section, bool LoadData = false, bool isLocation = true, bool isShow = true,
             bool LoadTitle = false, EVRALIX.EFDC.IODiagnostic diag = null)
        {
            // The size before loading is kept so that, at the end, the code can tell whether the
            // stored layout changed it.
            int width = this.Width;
            int height = this.Height;

            string prefix = "Control";

            // Window placement is read before the section name is resolved, under the key prefix
            // "ControlPlot".
            fi.ReadControl(this, Section, prefix + "Plot", isLocation, isShow);

            // allow read date from ini file
            string SU1 = string.Format("Model");
            EFDC.Model model = null;
            // The model path comes from the fixed "Model" section, and an empty default means no
            // path is found.
            string d = fi.ReadString(SU1, "Path", "");

            // FindModel is asked only when locations are wanted and the directory exists; it may
            // still return null, which leaves the model unchanged.
            if (isLocation && System.IO.Directory.Exists(d))
            {
                model = this.m_manager.FindModel(d);
            }

            // The model is swapped only when data is being loaded and the stored model differs
            // from the current one; the time base and title follow it.
            if (LoadData && model != null && model != this.m_model)
            {
                this.m_model = model;
                this.timeControl1.BaseDate = m_model.Timing.DateBase;
                this.Text = this.ToString();
            }

            // io pow section issue
            Dictionary<string, string> vvv = new Dictionary<string, string>();
            // If the base section is empty but "Section.1" has entries, the numbered section is
            // used instead. If both are empty, the user is warned and nothing is loaded.
            if (fi.ReadSection(Section).Count <= 0 &&
                fi.ReadSection(string.Format("{0:s}.{1:d}", Section, 1)).Count > 0)
            {
                Section = string.Format("{0:s}.{1:d}", Section, 1);
            }
            else if (fi.ReadSection(Section).Count <= 0)
            {
                MessageBox.Show("Make sure the ini file 'Watercolumn' section not 0", "Warning");
                return;
            }
            else
            {
                // optional section setting to eliminate pow section issue
                fi.ReadControl(this, Section, prefix + "Plot", isLocation, isShow);

                // Example: Section "Chart_PlotVP" with NumModels 2 and a non-empty
                // "Chart_PlotVP.1" switches reading to "Chart_PlotVP.1".
                int sub_Sec = fi.ReadInteger(Section, "NumModels", 0);
                if (sub_Sec > 0 && fi.ReadSection(string.Format("{0:s}.{1}", Section, 1)).Count > 0)
                    Section = string.Format("{0:s}.{1}", Section, 1);
            }

            // The chart's own settings and series are read from the resolved section before the
            // data is loaded.
            this.EFDC_Chart.ReadIniFile(fi, Section, LoadData, LoadTitle);
            // IsSettingLoaded makes VerticalProfilesPlot reuse the series just read, rather than
            // clearing them. It is reset after the data load.
            this.EEChart1.IsSettingLoaded = true;

            //--------------------- read values of the section
            if (LoadData)
            {
                // The selected cells are rebuilt from NumPlots and the keys Cell1 to CellN written
                // by WriteIniFile.
                int cellCnt = fi.ReadInteger(Section, "NumPlots", 0);

                this.m_selCells = new List<EVRALIX.EFDC.Cell>();
                int j = 0;
               
                for (; j < cellCnt; j++)
                {

                    // A missing key reads as -1.
                    int itmp = fi.ReadInteger(Section, string.Format("Cell{0}", j + 1), -1);
                    // Cells that are not found in the grid are skipped, so m_selCells can be
                    // shorter than NumPlots.
                    EVRALIX.EFDC.Cell tmpCell = this.m_model.Grid.Cell(itmp);
                    if (tmpCell != null)
                        this.m_selCells.Add(tmpCell);
                }

                // quantities 
                this.VPLayers = new EVRALIX.EFDC.EFDCLayerManager( null);
                int itemCnt = fi.ReadInteger(Section, "NumItems", 0);
                j = 0;

                int id = 0;
                EFDC_Layer lyr;
                for (int k = 0; k < itemCnt; k++)
                {
                    // Each quantity is first read as a plain layer to get its stored ID and its
                    // type.
                    lyr = new EFDC_Layer(k, this.m_model);
                    lyr.ReadIniFile(fi, "Quantity" + (k + 1).ToString());
                    
                    id = lyr.ID;
                    // support composite layer
                    if (lyr.Type == LayerType.Composite)
                    {
                        // A composite entry is read twice: once as a plain layer to get its ID and
                        // type, and then as a CompositeLayer. Its sub-models are bound only when
                        // both stored paths exist.
                        EVRALIX.EFDC.CompositeLayer clyr = new EVRALIX.EFDC.CompositeLayer(k);
                        // The composite layer is tied to this window's model before its fields are
                        // read.
                        clyr.Model = this.m_model;
                        clyr.ReadIniFile(fi, "Quantity" + (k + 1).ToString());

                        if (System.IO.Directory.Exists(clyr.BasePath) &&
                                    System.IO.Directory.Exists(clyr.SecondPath))
                        {
                            clyr.BaseLayer = new EE_Surface(0);
                            clyr.BaseLayer.Model = this.m_manager.FindModel(clyr.BasePath);
                            clyr.SecondaryLayer = new EE_Surface(0);
                            clyr.SecondaryLayer.Model = this.m_manager.FindModel(clyr.SecondPath);
                        }

                        // After adding, the stored ID is written back onto both the list entry and
                        // the layer, so that series saved with that LayerIdx can be matched by
                        // FindSeries in bDef mode.
                        this.VPLayers.AddLayer(clyr, true);
                        (this.VPLayers.Layers[this.VPLayers.Count - 1] as Layer).ID = id;
                        clyr.ID = id;
                    }
                    else
                    {
                        this.VPLayers.AddLayer(lyr, true);
                        (this.VPLayers.Layers[this.VPLayers.Count - 1] as Layer).ID = id;
                        lyr.ID = id;
                    }
                }

                // read frame section
                LoadIniTimeFrame(fi, Section);

                // read time array
                this.timeControl1.TimeArray.ReadIniFile(fi, string.Format("{0:s}.TimeArray", Section), "");

                // update time frame
                this.Cursor = Cursors.WaitCursor;
                // The time is taken from the control after its array was restored, so the replot
                // uses the stored time.
                double tr = timeControl1.GetTime(m_model.Timing.DateBase);
                if (diag == null)
                    VerticalProfilesPlot(Diag, tr, false);
                else  VerticalProfilesPlot(diag, tr, false);

                // Imported files are listed under the keys Import1 to ImportN, each with an
                // Import{n}.FileName key; FilePaths is reset before importing.
                int n_time = fi.ReadInteger(Section, "NumImports", 0);
                if (n_time > 0 && LoadData)
                {
                    string tf = "";
                    this.EEChart1.FilePaths = new List<string>();
                    for (j = 0; j < n_time; j++)
                    {
                        tf = fi.ReadString(Section, string.Format("Import{0}", j + 1), "");
                        string tfn = fi.ReadString(Section, string.Format("Import{0}.FileName", j + 1), "");

                        this.ImportFromFile(tf, -1d, -1d, false, tfn);

                    }
                    // isClearData is turned off once any imports were read.
                    this.EFDC_Chart.isClearData = false;
                }
            }
            // The flag is reset even when LoadData is false, so later plots build series fresh.
            this.EEChart1.IsSettingLoaded = false;

            this.UpdateAxis(false, false);


            // assign axis to all new series
            this.UpdateSeriesAxis();
            this.Cursor = Cursors.Default;
            this.picLegend.Invalidate();
            Application.DoEvents();
            // adjust chart size
            if (width == this.Width && height == this.Height)
            {
                if (this.Parent == null)
                    this.Size = new Size(EFDC_Chart.cWidth + 16, EFDC_Chart.cHeight + 120);
                else this.Size = new Size(EFDC_Chart.cWidth + 16, EFDC_Chart.cHeight + 69);
            }
            else this.Size = new Size(this.Width, this.Height);
        }


        #endregion   // time control

        #region layout

        /// <summary>
        /// load the layout files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void loadLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The layout file pattern is *.vpchart; true asks LoadSaveLayout to load.
            string fileType = "*.vpchart";
            if (this.LoadSaveLayout(fileType, true))
            {
                // After a load, the comment boxes are rebuilt and the legend box is moved to the
                // legend's stored location.
                this.RemovePicComments();
                this.EEChart1.Invalidate();
                this.picLegend.Invalidate();
                this.picLegend.Location = this.EEChart1.Legend.Location;
                this.InitPicComments();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves the settings of the EFDC_Chart object to disk.
        /// </summary>
        public override void saveLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileType = "*.vpchart";
            // false asks LoadSaveLayout to save, with the same *.vpchart pattern as loading.
            LoadSaveLayout(fileType, false);
        }
        #endregion

        #region Misc
        public override string ToString()
        {
            // With a model the text ends in a trailing " | " after the run ID; without one it is
            // just "2D Profiles". This string is used as the window title.
            return "2D Profiles" + (this.m_model != null ? " | " + this.m_model.RunID + " | " : "");
        }

        public void ChangeFormStyle(bool show)
        {
            // With show false the border, time control and status strip are all hidden, leaving
            // only the chart area visible.
            this.FormBorderStyle = show ? System.Windows.Forms.FormBorderStyle.Sizable : System.Windows.Forms.FormBorderStyle.None;
            this.timeControl1.Visible = show;
            this.statusStrip1.Visible = show;
        }

        #endregion
    }
}
