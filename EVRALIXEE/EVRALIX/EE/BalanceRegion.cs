/*
 * Finds, for each balance region, the flow that one chosen boundary series must carry so that the
 * region's water volume follows a target level series. It then writes that flow back into the
 * series and can also write a report. WaterBalance owns the model and the regions: its constructor
 * builds one region covering the whole grid, SetModel turns each region's saved group IDs into
 * live groups, and Compute converts the minute settings to days and runs each region in turn. A
 * region serializes IDs (Boundaries, UpdateIndex) while its live references are JSON-ignored.
 * GetBoundaryIds must therefore run before saving and GetBoundaryGroups after loading. Each
 * region's Compute first zeroes the Factor, Inflow and Volume of all model series, so the report
 * shows the last region computed.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Newtonsoft.Json;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    #region BalanceRegion
    /// <summary>
    /// Water budget of an area: the level series gives the volume change needed, known boundary
    /// inflows are subtracted, and the remainder becomes the flow of one update series.
    /// </summary>
    public class BalanceRegion
    {
        #region Members
        protected bool m_ready;

        public string Name;
        /// <summary>
        /// Plan area that is multiplied by level changes to get a volume change; DefineByPolygon
        /// sets it to the summed DX×DY of all active cells.
        /// </summary>
        public double Area;
        public string FilePolygon;
        public string FileLevel;

        /// <summary>
        /// Number of minutes of averaging used to smooth the input data
        /// </summary>
        public double AveragingDuration;

        /// <summary>
        /// Target level series loaded by LoadWaterLevelControlSeries; it is not serialized, so
        /// FileLevel is what records its source.
        /// </summary>
        [JsonIgnore]
        private TimeSeriesData bcHccvTFCI;

        /// <summary>
        /// The series whose values Compute overwrites; JSON keeps only UpdateIndex, its 0-based
        /// place in model.QSER, with -1 meaning none.
        /// </summary>
        [JsonIgnore]
        public FlowDataSeries UpdateSeries;
        public int UpdateIndex;

        [JsonIgnore]
        public List<FlowDataSeries> DataSeries;

        /// <summary>
        /// Live groups are not serialized; Boundaries holds their one-based IDs, and GetBoundaryIds
        /// and GetBoundaryGroups convert between the two forms.
        /// </summary>
        [JsonIgnore]
        public List<BoundaryGroup> BoundaryGroups;
        public List<int> Boundaries;
        #endregion

        #region Constructors
        public BalanceRegion()
        {
            FilePolygon = string.Empty;
            FileLevel = string.Empty;
            // Ten minutes; Compute divides this by 1440 to get days.
            AveragingDuration = 10;
            // -1 makes Compute return -2 until a series is chosen.
            UpdateIndex = -1;

            DataSeries = new List<FlowDataSeries>();
            BoundaryGroups = new List<BoundaryGroup>();
            Boundaries = new List<int>();
        }
        #endregion

        #region Public Functions
        public int Compute(Model model, double timeBegin, double timeEnd, double interval, double tolerance, BackgroundWorker bw = null)
        {
            // The checks run in order, so the first unmet precondition sets the code: -2 no update
            // series, -3 no groups, -4 no positive area, -5 a level series with fewer than two
            // points.
            if (UpdateIndex < 0) { return -2; }
            if (BoundaryGroups.Count < 1) { return -3; }
            if (Area <= 0) { return -4; }
            if ((null == bcHccvTFCI) || (null == bcHccvTFCI.Data) || (bcHccvTFCI.Data.Count < 2)) { return -5; }

            // All model series and this region's groups are reset, not only the ones this region
            // touches, so totals from an earlier Compute do not carry over.
            foreach (FlowDataSeries dataSeries in model.QSER)
            {
                dataSeries.Factor = 0;
                dataSeries.Inflow = 0;
                dataSeries.Volume = 0;
            }

            foreach (BoundaryGroup group in BoundaryGroups)
            {
                group.Volume = 0;
            }

            List<double> times = new List<double>();
            List<float> values = new List<float>();

            int IS2TIM = 1;
            int LAYER = model.Grid.KC;
            // Minutes to days: the default 10 gives 0.006944, the averaging window passed to
            // Average.
            double timeAveraging = AveragingDuration / 1440.0;
            double time1 = timeBegin;
            int cnt = 0;
            // Step count used only for progress, rounded: a 1-day span with a 1-hour interval
            // (1/24 day) gives 24.
            int tot = (int)((timeEnd - timeBegin) / interval + 0.5);
            bool first = true;

            // The steps' sum of intervals may fall a rounding short of timeEnd: no step starts there.
            while (timeEnd - time1 > 0.000000001)
            {
                if (bw != null && bw.WorkerReportsProgress)
                {
                    bw.ReportProgress(tot > 0 ? 100 * cnt / tot : 0);
                    // Cancelling stops the stepping but keeps the steps already done, and those
                    // are still written into UpdateSeries below.
                    if (bw.CancellationPending) { break; }
                }

                double time2 = time1 + interval;
                var target1 = bcHccvTFCI.Average(time1, timeAveraging);
                var target2 = bcHccvTFCI.Average(time2, timeAveraging);
                // Volume the region must gain over the step; for example, Area 1,000,000 with the
                // averaged level rising 0.01 gives 10,000.
                double deltaVolume = Area * (target2[0] - target1[0]);
                double volume = 0.0;

                foreach (BoundaryGroup group in BoundaryGroups)
                {
                    foreach (BcFlowCell cell in group.Cells)
                    {
                        float factor = cell.QSFACTOR;

                        // IQSERQ 0 means the cell uses its constant flow QSSE. Multiplying by
                        // 86400 × step length in days turns the per-second rate into a step
                        // volume, so factor 1, QSSE 2 and a step of 1/24 day give 7200.
                        if (cell.IQSERQ == 0)
                        {
                            // Constant inflow
                            float constantSum = (float)(factor * 86400.0f * (time2 - time1) * cell.QSSE);
                            volume += constantSum;
                            group.Volume += constantSum;
                        }
                        else if (cell.IQSERQ > 0 && cell.IQSERQ <= model.QSER.Count)
                        {
                            // Time series
                            var dataSeries = model.QSER[cell.IQSERQ - 1];

                            // Ignore boundary groups that are updated because they cancel each other out
                            if (cell.IQSERQ != UpdateIndex + 1)
                            {
                                var grid = model.Grid;
                                var poly = grid.Cell(cell.IQS, cell.JQS);

                                // The step ends plus every series time strictly inside the step,
                                // deduplicated by Union and sorted, so the integration follows
                                // each breakpoint; a step of 0.5–0.541667 with a series time of
                                // 0.52 gives {0.5, 0.52, 0.541667}.
                                double[] allTimes = { time1, time2 };
                                allTimes = allTimes.Union(dataSeries.Times.Where(
                                    t => { return t > time1 && t < time2; }).Select(t => t)).ToArray();
                                Array.Sort(allTimes);

                                float[] allValues = new float[allTimes.Length];
                                MassBalance.Interpolate<EFDC_DataSeries>(model, dataSeries, null, 0, 0, allTimes, ref allValues, time1, time2, factor, 1.0f, 1.0f, IS2TIM, LAYER, true);

                                // The integrated volume is added to the region total, to its group
                                // and to the series' own Inflow, which the report prints.
                                float inflowSum = (float)MassBalance.Integrate(allTimes, allValues, time1, time2);
                                volume += inflowSum;
                                group.Volume += inflowSum;
                                dataSeries.Inflow += inflowSum;
                            }

                            // Apply once per time step to ensure multiple maps to the same block apply correctly
                            // Output series takes care of itself when constructing water balance report
                            // Eg: BCC.INP wells points in the same grid block or boundary influence same grid block
                            if (first)
                            {
                                // first is true only during the first step, so each cell adds its
                                // factor once per Compute however many steps run.
                                dataSeries.Factor += factor;
                            }
                        }


                    }
                }

                // The remaining volume becomes a mean rate: with 10,000 required, 4,000 supplied
                // and a 1-hour step, (10,000 − 4,000) / (86400 × 1/24) = 1.667.
                float avgFlow = (float)((deltaVolume - volume) / (86400.0 * interval));

                // A NaN step is dropped entirely, leaving a gap that the neighbouring points
                // bridge.
                if (!float.IsNaN(avgFlow))
                {
                    // Each step becomes two points with the same value, pulled inward by tolerance
                    // except at the overall begin and end, so adjacent steps never share a time;
                    // with a 1-minute tolerance the first hour gives 0 and 0.041667 − 0.000694.
                    times.Add(Math.Abs(time1 - timeBegin) < 0.000000001 ? time1 : time1 + tolerance);
                    times.Add(Math.Abs(time2 - timeEnd) < 0.000000001 ? time2 : time2 - tolerance);
                    values.Add(avgFlow);
                    values.Add(avgFlow);
                }

                time1 = time2;
                first = false;
                cnt++;
            }

            double integral = 0.0;

            // If nothing was computed (every step NaN, or cancelled before the first step),
            // UpdateSeries is left untouched and UpdateIndex is still returned.
            if (times.Count == 0) { return UpdateIndex; }

            // Use factor defined in input file and new time series to calculate actual flow
            double t2 = times[0];
            double s2 = values[0];

            // Only update existing time-series that has an ID 
            UpdateSeries = UpdateSeries ?? model.QSER[UpdateIndex];

            // An UpdateSeries already resolved by GetBoundaryGroups takes priority over the lookup
            // by UpdateIndex just above.
            if (UpdateSeries != null)
            {
                // Sum of the factors of every cell using this series, gathered during the first
                // step; values are divided by it so that factor times the stored value gives back
                // the required flow.
                float factor = UpdateSeries.Factor;

                // Rows are written in place into the existing Times and Values arrays, and RowCnt
                // marks how many of them are valid.
                UpdateSeries.RowCnt = times.Count;
                int cols = UpdateSeries.ColCnt;

                for (int index = 0; index < times.Count; index++)
                {
                    UpdateSeries.Times[index] = times[index];
                    float avgFlow = values[index] / factor;

                    // Weights that match the column count split the flow by weight; otherwise the
                    // flow is shared evenly, so 1.5 over 3 columns gives 0.5 each.
                    if (UpdateSeries.Weights != null && UpdateSeries.Weights.Length == cols)
                    {
                        for (int col = 0; col < cols; col++)
                        {
                            UpdateSeries.Values[index, col] = (float)(avgFlow * UpdateSeries.Weights[col]);
                        }
                    }
                    else
                    {
                        for (int col = 0; col < cols; col++)
                        {
                            UpdateSeries.Values[index, col] = avgFlow / cols;
                        }
                    }

                    // Trapezoid rule over the unscaled flows, converted to seconds; the first pass
                    // adds zero because t2 and s2 start at the first point. The total becomes this
                    // series' Inflow.
                    integral += 86400.0 * (times[index] - t2) * (values[index] + s2) / 2.0;
                    t2 = times[index];
                    s2 = values[index];
                }

                UpdateSeries.Inflow = (float)integral;
            }

            // The 0-based index of the updated series is the success result; WaterBalance treats
            // negative results as failure.
            return UpdateIndex;
        }

        /// <summary>
        /// Rebuilds the groups and series from a polygon overlay file; returns false only when the
        /// file is missing.
        /// </summary>
        public bool DefineByPolygon(Model model, string fileName)
        {
            if (!File.Exists(fileName)) { return false; }

            BoundaryGroups.Clear();
            DataSeries.Clear();

            double area = 0.0;
            OverlayLayer overlay = new OverlayLayer();
            overlay.ReadFromFile(fileName, true);

            foreach(object obj in overlay.Objects)
            {
                if (obj is Polyline3D)
                {
                    Polyline3D poly = (Polyline3D)obj;

                    // The whole active grid area is summed once; the total restarts for each
                    // polyline so several polylines do not multiply the area.
                    area = 0.0;
                    foreach (Cell cell in model.Grid.Cells)
                    {
                        if (cell.IsActive)
                        {
                            area += cell.DX * cell.DY; 
                        }
                    }

                    // hit is not reset between groups, so once any cell has fallen inside, later
                    // cells outside the polygon are logged, while those before the first hit pass
                    // silently.
                    bool hit = false;

                    foreach(BoundaryGroup group in model.BcGroupFlow)
                    {
                        foreach (BcFlowCell BcFlow in group.Cells)
                        {
                            Cell cell = model.Grid.Cell(BcFlow.IQS, BcFlow.JQS);
                            if (cell != null)
                            {
                                if (poly.Contains(cell.Centroid, false))
                                {
                                    // A whole group joins as soon as any one of its cells has its
                                    // centroid inside, even if its other cells lie outside.
                                    if (!BoundaryGroups.Contains(group))
                                    {
                                        BoundaryGroups.Add(group);
                                    }

                                    // Only one-based series numbers within NQSER are kept; 0 means
                                    // constant flow, which has no series.
                                    if (BcFlow.IQSERQ > 0 && BcFlow.IQSERQ <= model.NQSER)
                                    {
                                        FlowDataSeries dataSeries = model.QSER[BcFlow.IQSERQ - 1];
                                        if (!DataSeries.Contains(dataSeries))
                                        {
                                            DataSeries.Add(dataSeries);
                                        }
                                    }

                                    hit = true;
                                }
                                else if (hit)
                                {
                                    Console.WriteLine("*** {0}, IQS:JQS {1}:{2} outside of polygon ***", group.Name, BcFlow.IQS, BcFlow.JQS);
                                }
                            } 
                            else
                            {
                                Console.WriteLine("*** {0}, IQS:JQS {1}:{2} outside of grid ***", group.Name, BcFlow.IQS, BcFlow.JQS);
                            }
                        }
                    }
                }
            }


            // With no polyline in the file the area stays 0, so Compute then returns -4.
            Area = area;
            FilePolygon = fileName;
            return true;
        }

        public bool LoadWaterLevelControlSeries(string fileName)
        {
            if (!File.Exists(fileName)) { return false; }

            bcHccvTFCI = new TimeSeriesData();
            bcHccvTFCI.ReadFromFile(fileName, null, -1, -1);
            FileLevel = fileName;

            // The same two-point minimum that Compute checks; FileLevel is recorded even when this
            // returns false.
            return (bcHccvTFCI.Data.Count > 1);
        }

        /// <summary>
        /// Turns the live references into the IDs that serialize; without this call, Boundaries and
        /// UpdateIndex keep their earlier values.
        /// </summary>
        public void GetBoundaryIds()
        {
            Boundaries.Clear();
            foreach(var group in BoundaryGroups)
            {
                Boundaries.Add(group.ID);
            }

            UpdateIndex = UpdateSeries != null ? UpdateSeries.ID : -1;
        }

        /// <summary>
        /// Resolves the saved group IDs (one-based) against the model; IDs out of range are skipped.
        /// </summary>
        public void GetBoundaryGroups(Model model)
        {
            // UpdateIndex is the series' ID, its 0-based place in QSER (as Compute reads it).
            if (UpdateIndex >= 0 && UpdateIndex < model.QSER.Count)
            {
                UpdateSeries = model.QSER[UpdateIndex];
            }

            int count = model.BcGroupFlow.Count;

            BoundaryGroups.Clear();
            DataSeries.Clear();

            foreach(var index in Boundaries)
            {
                if (index > 0 && index <= count)
                {
                    var group = model.BcGroupFlow[index - 1];
                    BoundaryGroups.Add(group);

                    foreach(BcFlowCell cell in group.Cells)
                    {
                        if (cell.IQSERQ > 0 && cell.IQSERQ <= model.NQSER)
                        {
                            var dataSeries = model.QSER[cell.IQSERQ - 1];

                            // A cell pointing at the update series (one-based IQSERQ equal to
                            // UpdateIndex + 1) also sets UpdateSeries, so it resolves even if the
                            // QSER.Count check above did not.
                            if (UpdateIndex + 1 == cell.IQSERQ)
                            {
                                UpdateSeries = dataSeries;
                            }

                            if(!DataSeries.Contains(dataSeries))
                            {
                                DataSeries.Add(dataSeries);
                            }
                        }
                    }
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
    #endregion

    #region WaterBalance
    /// <summary>
    /// Holds the model, the time window and the step settings in minutes that are shared by all
    /// regions.
    /// </summary>
    public class WaterBalance
    {
        #region Members
        protected Model m_model;

        public double TimeBegin;
        public double TimeEnd;
        /// <summary>
        /// Step length in minutes (default 60); Compute divides it by 1440 to get days.
        /// </summary>
        public double Interval;
        /// <summary>
        /// Inward offset in minutes (default 1) applied to each step's two points.
        /// </summary>
        public double Tolerance;

        public string FileFlow;
        public List<BalanceRegion> Regions;
        #endregion

        #region Constructors
        public WaterBalance(Model model)
        {
            Interval = 60;
            Tolerance = 1.0;
            FileFlow = string.Empty;
            Regions = new List<BalanceRegion>();

            // m_model must be set first because AddModelRegion returns early on a null model;
            // SetModel then resolves the new region's IDs.
            m_model = model;
            AddModelRegion();
            SetModel(model);
        }
        #endregion

        #region Public Functions
        public void AddModelRegion()
        {
            Regions.Clear();
            if (null == m_model) { return; }

            // The default region covers the whole grid and every flow group, stored as IDs only;
            // its UpdateIndex stays -1, so its Compute returns -2 until a series is chosen.
            BalanceRegion region = new BalanceRegion();
            region.Name = "Water Column";
            region.Area = m_model.Grid.Area;

            foreach(var group in m_model.BcGroupFlow)
            {
                region.Boundaries.Add(group.ID);
            }

            Regions.Add(region);
        }

        public void SetModel(Model model)
        {
            m_model = model;
            if(null != m_model)
            {
                // Each call resets the time window to the model's run span.
                TimeBegin = m_model.Timing.TBEGIN;
                TimeEnd = m_model.Timing.TEND;

                foreach(var region in Regions)
                {
                    region.GetBoundaryGroups(m_model);
                }
            }
        }

        /// <summary>
        /// Refreshes every region's saved IDs from its live groups and update series.
        /// </summary>
        public void UpdateRegions()
        {
            foreach (var region in Regions)
            {
                region.GetBoundaryIds();
            }
        }

        public int Compute(double time1, double time2, string fileName, BackgroundWorker bw = null)
        {
            int result = 0;

            // Minutes to days: the default 60 gives 0.041667, and a tolerance of 1 gives 0.000694.
            double i = Interval / 1440.0;
            double tolerance = Tolerance / 1440.0;

            foreach (var region in Regions)
            {
                result = region.Compute(m_model, time1, time2, i, tolerance, bw);
                // The first failing region stops the run and no report is written; on success,
                // result is the last region's UpdateIndex.
                if (result < 0) { return result; }
            }

            if (!string.IsNullOrEmpty(fileName))
            {
                // Convert m^3 to million tons (Mt)
                double factor = 1e-6;

                StringWriter writer = new StringWriter();
                Report.WriteReportHeader(writer, "Water Balance Report", true);

                DateTime baseDate = m_model.Timing.DateBase;
                // Times are day offsets from the model's base date.
                writer.WriteLine("Time Range: {0:yyyy/MM/dd HH:mm:ss} {1:yyyy/MM/dd HH:mm:ss}", baseDate.AddDays(time1), baseDate.AddDays(time2));

                writer.WriteLine();
                writer.WriteLine("Boundary Flows");

                int n = 0;
                writer.WriteLine("      ID                   NAME       FACTOR         Mt(+ in/- out)");
                // Each region's Compute resets all series first, so these factors and inflows are
                // those of the last region computed; n numbers the rows from 1.
                foreach (var ds in m_model.QSER)
                {
                    writer.WriteLine("  {0,2:0}   {1,20}   {2,7:#0.000}   {3,16:#0.00} ", ++n, ds.Name, ds.Factor, factor * ds.Inflow);
                }
                writer.WriteLine("----------------------------------------------------------------------");

                writer.WriteLine();
                Report.WriteReportFooter(writer);
                File.WriteAllText(fileName, writer.ToString());
            }

            return result;
        }

        public void ReadFlowData(string fileName)
        {
        }
        #endregion

    }
    #endregion
}
