/*
 * Builds a text mass-balance report for one model parameter over a time window: water volume, or
 * the mass of one constituent class. It can also draw the parts of the balance on a chart.
 * ComputeMassBalance first sets per-parameter scales and units, then fills the static InactveWet
 * flags and carea areas that WaterColumn reads, so these must exist before ModelDomain runs. It
 * then builds the domain mass series and a flux series for each boundary kind, each on its own
 * merged time axis, integrates the fluxes over the window, and reports end mass minus (begin mass
 * plus net flux) as the balance error. MassBalanceWater is a separate water-only report built from
 * input series instead of results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using System.IO;

namespace EVRALIX.EE
{
    /// <summary>
    /// Compute time history of model WB mass
    /// </summary>
    public class MassBalance
    {
        /// <summary>
        /// Per-cell flags, indexed like Grid.Cells, that are true where a level boundary cell's
        /// IBBC/JBBC matches the cell's Col/Row. WaterColumn skips flagged cells, so the domain
        /// mass leaves them out. The array is null until ComputeMassBalance fills it.
        /// </summary>
        static bool[] InactveWet;
        /// <summary>
        /// Horizontal area DX*DY of each cell, indexed like Grid.Cells, with 0 for null cells.
        /// ComputeCellArea rebuilds it on every ComputeMassBalance call, and WaterColumn reads it.
        /// </summary>
        static double[] carea = null;

        /// <summary>
        /// Runs the full analysis for opt and returns the report text. It returns an empty string
        /// for null options, null when the parameter has no Output, and the memory warning text
        /// when ModelDomain gives no series because progress reporting stopped or escape was
        /// pressed. bgw and e are passed on only for progress and cancellation.
        /// </summary>
        public static string ComputeMassBalance(MassBalanceOption opt, System.ComponentModel.BackgroundWorker bgw, System.ComponentModel.DoWorkEventArgs e)
        {
            if (opt == null)
            {
                return "";
            }

            // Returned instead of a report when the domain mass series cannot be built.
            const string msg = "Recalculating the results requires a huge amount of memory (1 Gb or more is recommended).";

            Model model = opt.Model;
            Parameters parId = opt.ParId;
            int clsId = opt.ClassId;
            EFDCChart chart = opt.Chart;
            double time1 = opt.BeginTime;
            double time2 = opt.EndTime;
            // Multiplier applied to every mass printed in the report and to the left-axis curves.
            // The switch overrides it per parameter. For example, water depth uses 1.0E-6 so that
            // volumes in m3 print as the "million m3" unit set next to it.
            double BaseTimeScale = 0.001;
            string varname = "";
            string clsname = "";
            string volunit = "m3";
            // Default axis unit; the switch below replaces it for water depth, temperature, toxics
            // and water quality parameters that carry units.
            Units factor = new UnitMassFluxKgPerSec();
            Parameter p = model.GetParameter(parId);
            // Chooses the report title, class label, display scale and unit for the parameter.
            // Class labels use the 1-based clsId, and a missing module or an out-of-range class
            // leaves the label empty.
            switch (parId)
            {
                case Parameters.WaterDepth:
                    varname = "WATER FLOW";
                    BaseTimeScale = 1.0E-6;
                    volunit = "million m3";
                    factor = new UnitVolumeMillionCubicMeter();
                    break;
                case Parameters.Salinity:
                    varname = "SALINITY LOAD";
                    break;
                case Parameters.Temperature:
                    varname = "TEMPERATURE LOAD";
                    BaseTimeScale = 1;
                    volunit = "deg-C-m3";
                    factor = new UnitTemperatureCelsius();
                    break;
                case Parameters.Dye:
                    varname = "DYE LOAD";
                    clsname = (model.DyeModule != null && model.DyeModule.Classes != null && clsId > 0 && clsId <= model.DyeModule.Classes.Count) ? model.DyeModule.Classes[clsId - 1].NameWithUnits() : "";
                    BaseTimeScale = 1.0E-6;
                    break;
                case Parameters.TSS:
                    varname = "TOTAL SUSPENDED SEDIMENT LOAD";
                    break;
                case Parameters.SED:
                    varname = "COHESIVE SEDIMENT LOAD";
                    clsname = (model.SedimentModule != null && model.SedimentModule.Classes != null && clsId > 0 && clsId <= model.SedimentModule.Classes.Count) ? model.SedimentModule.Classes[clsId - 1].NameWithUnits() : "";
                    break;
                case Parameters.SND:
                    varname = "NONCOHESIVE SEDIMENT LOAD";
                    // Noncohesive classes are numbered after the NSED cohesive ones, so clsId must
                    // exceed NSED and NSED is subtracted for the list index. For example, NSED = 2
                    // and clsId = 3 selects Classes[0].
                    clsname = (model.SedimentModule != null && model.SedimentModule.Classes != null && clsId > model.NSED && clsId <= model.SedimentModule.Classes.Count) ? model.SedimentModule.Classes[clsId - 1 - model.NSED].NameWithUnits() : "";
                    break;
                case Parameters.Toxics:
                    varname = "TOXIC LOAD";
                    clsname = (model.ToxicModule != null && model.ToxicModule.Classes != null && clsId > 0 && clsId <= model.ToxicModule.Classes.Count) ? model.ToxicModule.Classes[clsId - 1].NameWithUnits() : "";
                    BaseTimeScale = 1.0E-9;
                    volunit = "kg";
                    factor = new UnitMassFluxMicrogramPerSec();
                    break;
                default:
                    // Only water quality parameters in the WaterQuality..WQ_CO2 range other than
                    // WQ_DOX, plus the two extra named ones, get a title here. They take the
                    // Parameter's own name and its first unit. Any other parameter keeps the
                    // defaults with an empty title.
                    if ((parId >= Parameters.WaterQuality && parId <= Parameters.WQ_CO2 && parId != Parameters.WQ_DOX)
                        || parId == Parameters.CWQ_WQBADDOC || parId == Parameters.CWQ_WQZBADDOC)
                    {
                        BaseTimeScale = 1.0E-6;
                        varname = "WATER QUALITY LOAD";
                        clsname = p.Name;
                        if (p.Units != null)
                        {
                            factor = p.Units[0];
                            volunit = factor.ToString();
                        }
                    }
                    break;
            }

            // The left axis carries domain mass in the chosen unit and the right axis carries
            // boundary load curves; both are set only when a chart was supplied.
            if (chart != null)
            {
                chart.LeftAxis = new ChartAxis(chart, DockStyle.Left, true, varname, new Units[] { factor, factor });
                chart.RightAxis = new ChartAxis(chart, DockStyle.Right, true, string.Format("BOUNDARY LOAD ({0})", volunit), null);
            }

            StringWriter sw = new StringWriter();
            Report.WriteReportHeader(sw, varname + " MASS BALANCE ANALYSIS", true);
            // The class line prints the number and, when known, the label; with no class number
            // only the label is printed, and with neither nothing is printed.
            if (clsId > 0)
            {
                sw.WriteLine("{0}\t{1}", clsId, !string.IsNullOrEmpty(clsname) ? "\t" + clsname : "");
            }
            else if (!string.IsNullOrEmpty(clsname))
            {
                sw.WriteLine("{0}", clsname);
            }
            sw.WriteLine();
            Report.WriteTableRow(sw, "Run ID", model.RunID, true);
            Report.WriteTableRow(sw, "Title", model.Title, true);
            Report.WriteTableRow(sw, "WorkPath", model.WorkPath, false);
            Report.WriteTableRow(sw, "Time Window", string.Format("{0}\t{1}", time1, time2), false);
            sw.WriteLine();
            sw.WriteLine("BALANCE COMPONENT\tFLUX");

            // lc is the number of grid cell slots, used as the length of every per-cell array in
            // this method.
            int lc = model.Grid.LC;

            // flag the cells that hold a level boundary
            InactveWet = new bool[lc];
            // Every cell is tested against every level boundary cell of every group. The break
            // ends only the scan of the current group, so later groups are still checked, but a
            // flag once set stays true.
            for (int i = 0; i < lc; i++)
            {
                foreach (var bg in model.BcGroupLevel)
                {
                    // find a LevelCell boundary that can match a Grid cell
                    for (int j = 0; j < bg.Cells.Count; j++)
                    {
                        Cell c = model.Grid.Cells[i];
                        if ((c != null) && (c.Col == ((BcLevelCell)bg.Cells[j]).IBBC) && (c.Row == ((BcLevelCell)bg.Cells[j]).JBBC))
                        {
                            InactveWet[i] = true;
                            break;
                        }
                    }
                }
            }

            // This must run before ModelDomain, because WaterColumn multiplies by carea for every
            // unflagged cell.
            ComputeCellArea(model);
            OutputBC boutp = model.Results.OutputBC;
            bool hasGWSeep = false;
            if (boutp != null)
            {
                // The boundary output is read before any series is built. hasGWSeep then records
                // whether boundary results are ready, and it gates the open-boundary, structure
                // and groundwater terms of the net flux below.
                boutp.ReadMassBalance(opt, bgw, e);
                hasGWSeep = model.Results.IsOutputBcReady;
            }

            // Without an Output for the parameter no domain mass can be computed, so null is
            // returned before p_out is opened.
            Output p_out = p.Output;
            if (p_out == null)
            {
                return null;
            }
            // Records whether p_out was already open, so that it is closed at the end only when it
            // was opened here.
            bool bOpen1 = p_out.IsOpened;
            if (!bOpen1) p_out.Open(false);

            bool bOpen2 = false;
            bool bOpen3 = false;

            // bOpen2 is true only when p_out is not the water column output and the model has ice
            // on, uses ice, has water column results ready and has the water-surface output open.
            // In every other case the water column output is opened here when it exists.
            bOpen2 = !(p_out is OutputWC);
            bOpen2 = bOpen2 && model.IsIceOn && model.WithIce && model.Results.IsOutputWCReady && model.Results.OutputWS.IsOpened; // if Ice is simulated
            if ((model.Results.OutputWC != null) && !bOpen2)
            {
                model.Results.OutputWC.Open(false);
            }
            // bOpen3 is true when the water-surface output is already open. When it is false and
            // the output exists, it is opened here and closed again after the fluxes are built.
            bOpen3 = !(p_out is OutputWS);
            bOpen3 = (!bOpen3 || (model.Results.OutputWS != null)) && model.Results.OutputWS.IsOpened;
            if ((model.Results.OutputWS != null) && !bOpen3)
            {
                model.Results.OutputWS.Open(false);
            }

            // Domain mass at time1, time2 and every result time between them. A null result means
            // progress reporting returned false or escape was pressed.
            TimeSeries series_a = ModelDomain(opt, bgw, e);
            if (series_a == null)
            {
                // Restores the open state of the outputs before returning the warning text, so an
                // aborted run leaves files as it found them.
                if (!bOpen1) p_out.Close();
                if ((model.Results.OutputWS != null) && !bOpen3)
                {
                    model.Results.OutputWS.Close();
                }
                return msg;
            }
            series_a.CreateChartSeries("Volume within domain " + varname, time1, time2, BaseTimeScale, false, chart, DockStyle.Left);

            // Start and end masses are interpolated from the domain series at the window ends, and
            // dd is the storage change reported below.
            double aa = series_a.Interpolate(time1);
            double bb = series_a.Interpolate(time2);
            double dd = bb - aa;

            // Scale for the flux curves on the right axis: a per-parameter factor divided by the
            // 86400 seconds in a day. For example, salinity gives 1.0E-3 / 86400, about 1.16E-8.
            double qfact = 1.0E-6;
            if (parId == Parameters.Salinity)
            {
                qfact = 1.0E-3;
            }
            else if (parId == Parameters.Temperature)
            {
                qfact = 1.0;
            }
            else if (parId == Parameters.Toxics)
            {
                qfact = 1.0E-9;
            }
            qfact /= 24.0 * 3600.0;

            // Merge all time steps
            double[] alltimes = MergeTimes(new double[][] { series_a.Times }, time1, time2);
            TimeSeries alltimeseries = series_a.Interpolate(alltimes);
            alltimeseries.Difference();

            double total1 = 0.0, total2 = 0.0, total3 = 0.0, total4 = 0.0, total5 = 0.0, total6 = 0.0, total7 = 0.0;
            double totalGW = 0.0, netFlux = 0.0, balanceError = 0.0, totalRain = 0.0, totalEvap = 0.0;

            // The inflow boundary series is built only when the model has at least one NQSIJ
            // entry; otherwise its total is 0.
            TimeSeries series_1 = (model.NQSIJ >= 1) ? FlowBoundaries(model, parId, time1, time2, clsId, chart) : null;
            total1 = (series_1 == null) ? 0 : series_1.Integrate(time1, time2);
            if (series_1 != null)
            {
                series_1.CreateChartSeries("IN USSF flows " + varname, time1, time2, qfact, true, chart, DockStyle.Right);
            }

            TimeSeries series_b;
            TimeSeries series_c;

            // RainEvap returns null series when water column output is not ready, in which case
            // both totals stay 0.
            RainEvap(model, parId, out series_b, out series_c);
            totalRain = (series_b == null) ? 0.0 : series_b.IntegrateEvap(time1, time2);
            totalEvap = (series_c == null) ? 0.0 : series_c.IntegrateEvap(time1, time2);
            if (series_b != null)
            {
                series_b.CreateChartSeries("RAINFALL " + varname, time1, time2, qfact, true, chart, DockStyle.Right);
            }
            if (series_c != null)
            {
                series_c.CreateChartSeries("EVAPORATION " + varname, time1, time2, qfact, true, chart, DockStyle.Right);
            }

            // Each mass is shown with three decimals and thousands separators, followed by the
            // unit text.
            string fmt1 = "{0:N3} {1}";

            sw.WriteLine("---WATER COLUMN---\t---MASS---\t---RELATIVE---");
            Report.WriteTableRow(sw, "MASS @BEGIN OF TIME WINDOW", string.Format(fmt1, aa * BaseTimeScale, volunit), false);
            Report.WriteTableRow(sw, "MASS @END OF TIME WINDOW", string.Format(fmt1, bb * BaseTimeScale, volunit), false);
            Report.WriteTableRow(sw, "CHANGE IN MASS IN WATER COLUMN", string.Format(fmt1, dd * BaseTimeScale, volunit), false);
            Report.WriteTableRow(sw, "DUE TO UPSTREAM FLOWS", string.Format(fmt1, total1 * BaseTimeScale, volunit), false);

            // Inflows enter the accumulated series with sign -1. The open boundaries below use +1
            // for east and north and -1 for south, west and structures, the opposite of their
            // signs in netFlux.
            alltimeseries.AddVolume(series_1, -1);

            if (hasGWSeep)
            {
                // The open-boundary and structure terms exist only when boundary output is ready.
                // Each direction's series is built only if the model has at least one boundary
                // cell of that direction.
                TimeSeries series_2 = (model.NPBS >= 1) ? OpenBoundaries(model, parId, time1, time2, clsId, chart, BoundaryType.South) : null;
                total2 = (series_2 == null) ? 0 : series_2.Integrate(time1, time2);
                if (series_2 != null)
                {
                    series_2.CreateChartSeries("DOUT OPEN SOUTH OPEN " + varname, time1, time2, qfact, true, chart, DockStyle.Right);
                }

                TimeSeries series_3 = (model.NPBE >= 1) ? OpenBoundaries(model, parId, time1, time2, clsId, chart, BoundaryType.East) : null;
                total3 = (series_3 == null) ? 0 : series_3.Integrate(time1, time2);
                if (series_3 != null)
                {
                    series_3.CreateChartSeries("IN OPEN EAST OPEN " + varname, time1, time2, qfact, true, chart, DockStyle.Right);
                }

                TimeSeries series_4 = (model.NPBW >= 1) ? OpenBoundaries(model, parId, time1, time2, clsId, chart, BoundaryType.West) : null;
                total4 = (series_4 == null) ? 0 : series_4.Integrate(time1, time2);
                if (series_4 != null)
                {
                    series_4.CreateChartSeries("DOUT OPEN WEST " + varname, time1, time2, qfact, true, chart, DockStyle.Right);
                }

                TimeSeries series_5 = (model.NPBN >= 1) ? OpenBoundaries(model, parId, time1, time2, clsId, chart, BoundaryType.North) : null;
                total5 = (series_5 == null) ? 0 : series_5.Integrate(time1, time2);
                if (series_5 != null)
                {
                    series_5.CreateChartSeries("IN OPEN NORTH OPEN " + varname, time1, time2, qfact, true, chart, DockStyle.Right);
                }

                TimeSeries series_6 = HydraulicStructures(model, parId, time1, time2, clsId, chart);
                total6 = (series_6 == null) ? 0.0 : series_6.Integrate(time1, time2);
                if (series_6 != null)
                {
                    series_6.CreateChartSeries("IN STRUCTURES " + varname, time1, time2, qfact, true, chart, DockStyle.Right);
                }

                TimeSeries series_7 = null;
                total7 = 0.0;

                // net inflow positive
                netFlux = total1 + total7 + total2 - total3 + total4 - total5 + total6 - totalGW + totalRain - totalEvap;
                // Example: aa = 100, netFlux = 20 and bb = 118 give a balance error of -2, which
                // the report prints as LOSS.
                balanceError = bb - (aa + netFlux);

                // Each available series adds its times to alltimes. Entries that JulianComparer
                // treats as equal collapse, and the result stays sorted and clipped to the window.
                if (series_7 != null)
                {
                    alltimes = MergeTimes(new double[][] { alltimes, series_7.Times }, time1, time2);
                }
                if (series_2 != null)
                {
                    alltimes = MergeTimes(new double[][] { alltimes, series_2.Times }, time1, time2);
                }
                if (series_3 != null)
                {
                    alltimes = MergeTimes(new double[][] { alltimes, series_3.Times }, time1, time2);
                }
                if (series_4 != null)
                {
                    alltimes = MergeTimes(new double[][] { alltimes, series_4.Times }, time1, time2);
                }
                if (series_5 != null)
                {
                    alltimes = MergeTimes(new double[][] { alltimes, series_5.Times }, time1, time2);
                }
                if (series_6 != null)
                {
                    alltimes = MergeTimes(new double[][] { alltimes, series_6.Times }, time1, time2);
                }

                alltimeseries.AddVolume(series_7, -1);
                alltimeseries.AddVolume(series_2, -1);
                alltimeseries.AddVolume(series_3, +1);
                alltimeseries.AddVolume(series_4, -1);
                alltimeseries.AddVolume(series_5, +1);
                alltimeseries.AddVolume(series_6, -1);

                // The east and north rows print the negated totals so that each row has the same
                // sign it has in netFlux.
                Report.WriteTableRow(sw, "DUE TO STRUCTURES", string.Format(fmt1, total6 * BaseTimeScale, volunit), false);
                Report.WriteTableRow(sw, "DUE TO DOWNSTREAM FLOWS", string.Format(fmt1, total2 * BaseTimeScale, volunit), false);
                Report.WriteTableRow(sw, "DUE TO EAST OPEN BOUNDARY", string.Format(fmt1, -total3 * BaseTimeScale, volunit), false);
                Report.WriteTableRow(sw, "DUE TO WEST OPEN BOUNDARY", string.Format(fmt1, total4 * BaseTimeScale, volunit), false);
                Report.WriteTableRow(sw, "DUE TO NORTH OPEN BOUNDARY", string.Format(fmt1, -total5 * BaseTimeScale, volunit), false);
            }

            // Groundwater is built in every case, but it changes the net flux and the error only
            // when boundary output is ready. Otherwise netFlux and balanceError keep their zero
            // start values.
            TimeSeries series_d = GroundWater(model, parId, time1, time2, clsId, chart);
            totalGW = (series_d == null) ? 0 : series_d.Integrate(time1, time2);
            if (hasGWSeep)
            {
                netFlux -= totalGW;
                balanceError = bb - (aa + netFlux);
            }

            if (series_d != null)
            {
                series_d.CreateChartSeries("GROUND WATER SEEPAGE " + varname, time1, time2, qfact, true, chart, DockStyle.Right);
            }

            // Each output that was opened by this method is returned to its prior state, now that
            // every series has been read.
            if (!bOpen1) p_out.Close();
            if ((model.Results.OutputWC != null) && !bOpen2)
            {
                model.Results.OutputWC.Open(false);
            }
            if ((model.Results.OutputWS != null) && !bOpen3)
            {
                model.Results.OutputWS.Close();      // restore initial condition
            }

            // Inflow and groundwater times are merged after the outputs are restored, because
            // these series are already in memory.
            if (series_1 != null)
            {
                alltimes = MergeTimes(new double[][] { alltimes, series_1.Times }, time1, time2);
            }
            if (series_d != null)
            {
                alltimes = MergeTimes(new double[][] { alltimes, series_d.Times }, time1, time2);
            }
            // Rain and evaporation enter the accumulated series only for water depth, with rain
            // subtracted and evaporation added.
            if (parId == Parameters.WaterDepth)
            {
                if (series_b != null)
                {
                    alltimes = MergeTimes(new double[][] { alltimes, series_b.Times }, time1, time2);
                }
                if (series_c != null)
                {
                    alltimes = MergeTimes(new double[][] { alltimes, series_c.Times }, time1, time2);
                }
                alltimeseries.AddVolume(series_b, -1);
                alltimeseries.AddVolume(series_c, +1);
            }

            alltimeseries.AddVolume(series_d, +1);
            // Cumulate runs after every AddVolume, so all fluxes are included in the accumulated
            // curve that is drawn on the left axis.
            alltimeseries.Cumulate();
            alltimeseries.CreateChartSeries("Volume and flux on domain boundaries " + varname, time1, time2, BaseTimeScale, false, chart, DockStyle.Left);

            // The accumulated series at time2 is printed as the balance error rate row.
            double mass_at_shutdown = alltimeseries.Interpolate(time2);

            if (parId == Parameters.WaterDepth)
            {
                Report.WriteTableRow(sw, "RAINFALL", string.Format(fmt1, totalRain * BaseTimeScale, volunit), false);
                Report.WriteTableRow(sw, "EVAPORATION", string.Format(fmt1, -totalEvap * BaseTimeScale, volunit), false);
            }

            // The row labelled as net boundary exchange prints the negated groundwater total.
            Report.WriteTableRow(sw, "NET WATER IN/OUT OF BOUNDARIES", string.Format(fmt1, -totalGW * BaseTimeScale, volunit), false);

            // GAIN is printed for a positive error and LOSS otherwise. The percentage of the
            // starting mass is added only when aa > 0, which avoids dividing by zero. For example,
            // balanceError = -2 and aa = 100 print "-2.000 m3 LOSS (-2.00%)" at scale 1.
            Report.WriteTableRow(sw, "BALANCE ERROR MASS", string.Format(fmt1 + " {2}" + (aa > 0 ? " ({3:N2}%)" : ""), new object[] { balanceError * BaseTimeScale, volunit, balanceError > 0 ? "GAIN" : "LOSS", aa > 0 ? (100.0 * balanceError) / aa : 0.0 }), false);
            Report.WriteTableRow(sw, "BALANCE ERROR RATE ", string.Format(fmt1 + " {2}" + (aa > 0 ? " ({3:N2}%)" : ""), new object[] { mass_at_shutdown * BaseTimeScale, volunit, mass_at_shutdown > 0 ? "GAIN" : "LOSS", aa > 0 ? (100.0 * mass_at_shutdown) / aa : 0.0 }), false);
            sw.WriteLine();
            Report.WriteReportFooter(sw);

            return sw.ToString();
        }

        // Total volume/mass within model domain
        public static TimeSeries ModelDomain(MassBalanceOption opt, System.ComponentModel.BackgroundWorker bgw, System.ComponentModel.DoWorkEventArgs e)
        {
            string msg = "Reading Water Quality data:";

            Model model = opt.Model;
            double time1 = opt.BeginTime;
            double time2 = opt.EndTime;
            Parameters parId = opt.ParId;
            int clsId = opt.ClassId;

            // The window ends are seeded first, so they appear in the series even when no result
            // time falls on them.
            double[] times = { time1, time2 };

            if (model.Results.Times != null)
            {
                var comparer = new JulianComparer();
                times = times.Union(model.Results.Times, comparer).ToArray();
            }

            // m counts the times before the window filter, so the progress percentage uses that
            // larger count.
            int m = times.Length;

            // Include time steps within the time window only
            List<double> lstTimes = new List<double>();
            for (int i = 0; i < m; i++)
            {
                if ((times[i] >= time1) && (times[i] <= time2))
                {
                    lstTimes.Add(times[i]);
                }
            }

            // Sort this list so that times are in the correct order
            lstTimes.Sort();

            TimeSeries ts = new TimeSeries(lstTimes.ToArray());

            double he, totalVolume;

            for (int i = 0; i < ts.Count; i++)
            {
                // The percentage is 100*i/m with integer division. For example, 10 candidate times
                // with 5 inside the window report at most 40.
                if (!Utilities.ReportProgress(msg, 100 * i / m, bgw, e))
                {
                    return null;
                }

                if (Utilities.AskToESC("") || Utilities.isEscape) return null;

                // The position i in the filtered list is passed as timeIdx, together with the time
                // itself.
                WaterColumn(model, ts.Times[i], i, parId, clsId, out totalVolume, out he);

                // The mass is stored as a float, so very large totals keep only about seven
                // significant digits.
                ts.Values[i] = (float)totalVolume;
            }

            return ts;
        }

        /// <summary>
        /// Sums water volume (for water depth) or constituent mass over cells at one time. Null
        /// cells and cells flagged in InactveWet are skipped. totalArea receives the summed carea
        /// of the cells that were counted.
        /// </summary>
        public static void WaterColumn(Model model, double time, int timeIdx, Parameters parId, int clsId, out double totalMass, out double totalArea)
        {
            Parameter p = null;
            if (parId != Parameters.WaterDepth)
            {
                p = model.GetParameter(parId);
            }

            // When no depth array is returned, each cell's stored Depth is used instead.
            float[] depth = model.Results.GetWaterDepth(time, timeIdx);
            totalMass = 0;
            totalArea = 0;

            int lc = model.Grid.LC;
            int kc = model.Grid.KC;

            // cval is indexed [class][cell][layer], and the 1-based clsId becomes a 0-based class
            // index. A class of 0 or one beyond the array falls back to the first class, so clsId
            // = 0 reads class index 0.
            float[][][] cval = p != null ? p.GetValues(time, timeIdx) : null;

            int clsIdx = (cval != null && clsId > 0 && clsId <= cval.Length) ? clsId - 1 : 0;

            for (int ic = 0; ic < lc; ic++)
            {
                Cell c = model.Grid.Cells[ic];
                if ((c == null) || InactveWet[ic] == true)
                {
                    continue;
                }

                // Compute the volume of the column
                float hc = (depth != null) ? depth[ic] : c.Depth;
                // Area is added before the volume or mass branch, so every counted cell
                // contributes area whether or not it holds any mass.
                totalArea += carea[ic];

                if (cval == null)
                {// total volume
                    // For water depth the column volume is area times depth. For example, 100 m2
                    // at a depth of 2 m adds 200.
                    double volCell = (float)carea[ic] * hc;
                    totalMass += volCell;
                }
                else // loop over all layers in column, summing mass in each layer
                {
                    // Layers run from the cell's 1-based bottom layer KL, as index KL-1, up to
                    // KC-1. Each layer adds area times the DZCK factor for depth hc times that
                    // layer's concentration.
                    for (int k = (c.KL - 1); k < model.Grid.KC; k++)
                    {
                        double factz = model.Grid.DZCK(c.ID - 1, k, hc);
                        double volCell = carea[ic] * factz;
                        totalMass += volCell * cval[clsIdx][ic][k];
                    }
                }
            }
        }

        /// <summary>
        /// Allocates a new carea array and fills it with DX*DY for each non-null cell, leaving 0
        /// for null cells. It returns the sum of all cell areas.
        /// </summary>
        static double ComputeCellArea(Model model)
        {
            double tot = 0;
            carea = new double[model.Grid.LC];
            for (int i = 0; i < model.Grid.LC; i++)
            {
                Cell c = model.Grid.Cells[i];
                if (c != null)
                {
                    double a = c.DX * c.DY;
                    carea[i] = a;
                    tot += a;
                }
            }
            return tot;
        }
        #region Interpolation
        /// <summary>
        /// Returns the 1-based idx-th series from data and widens times with that series' times
        /// under JulianComparer. When idx is out of range it returns null and leaves times
        /// unchanged.
        /// </summary>
        static T PrepareEFDCSeries<T>(Model model,
            List<T> data,
            int idx,
            ref double[] times) where T : EFDC_DataSeries
        {
            if (idx > 0 && idx <= data.Count)
            {
                T ser = data[idx - 1];

                var comparer = new JulianComparer();
                times = times.Union(ser.Times, comparer).ToArray();

                return ser;
            }
            return null;
        }

        /// <summary>
        /// Selects the 1-based concentration series and forwards it to the non-generic Interpolate.
        /// A null list or an index of 0 or beyond the list passes a null series, so the callee uses
        /// its default concentration.
        /// </summary>
        public static void Interpolate<T>(Model model,
            FlowDataSeries qser,
            List<T> data,
            int idx,
            int clsId,
            double[] times,
            ref float[] values,
            double time1,
            double time2,
            float factor,
            float botC,
            float topC,
            int KL,
            int KC,
            bool isFlow = false) where T : EFDC_DataSeries
        {
            if (data != null && idx > 0 && idx <= data.Count)
            {
                T ser = data[idx - 1];
                Interpolate(qser, ser, clsId, times, ref values, time1, time2, factor, botC, topC, KL, KC, isFlow, model);
            }
            else
            {
                Interpolate(qser, null, clsId, times, ref values, time1, time2, factor, botC, topC, KL, KC, isFlow, model);
            }
        }

        /// <summary>
        /// For each time inside the window, adds the depth-summed product of flow and concentration
        /// to values. Layer flow is factor*q[l]. Layer concentration is the series value plus a
        /// background; without a series it is defC. A NaN sum is skipped, and a NaN already in
        /// values counts as 0 before adding.
        /// </summary>
        public static void Interpolate(FlowDataSeries qser,
            EFDC_DataSeries cser,
            int clsId,
            double[] times,
            ref float[] values,
            double time1,
            double time2,
            float factor,
            float botC,
            float topC,
            int KL,
            int KC,
            bool isFlow = false,
            Model model = null)
        {
            double qq, uu, dz;
            double vv;

            double[] q;
            double[] u = null;
            // Only positions present in both arrays are visited, so a shorter values array limits
            // the loop.
            int n = Math.Min(times.Length, values.Length);

            // With no concentration series, flows count with concentration 1 and loads count with
            // 0, so a load boundary without a series adds nothing.
            float defC = isFlow ? 1.0f : 0.0f;

            for (int k = 0; k < n; k++)
            {
                if ((times[k] >= time1) && (times[k] <= time2))
                {
                    // qser gives per-layer flows at this time, or null, in which case vv stays 0
                    // and only a NaN in values is reset.
                    q = qser.Interpolate(times[k], 0, null);

                    if (cser != null)
                    {
                        u = cser.Interpolate(times[k], clsId, model);
                    }

                    vv = 0;

                    if (q != null)
                    {
                        // A single-layer grid uses q[0] and the mean of botC and topC. With KC >=
                        // 2 the background rises linearly from botC at layer KL to topC at layer
                        // KC. For example, botC = 10, topC = 20, KL = 1 and KC = 3 give 10, 15 and
                        // 20 for l = 0, 1 and 2.
                        if (KC < 2)
                        {
                            uu = (topC + botC) / 2.0f;
                            qq = factor * q[0];
                            dz = (cser != null && u != null) ? u[0] + uu : defC;
                            vv += qq * dz;
                        }
                        else for (int l = KL - 1; l < KC; l++)
                            {
                                // interpolate the coefficient in the vertical
                                uu = botC + (topC - botC) / (KC - KL) * (l - KL + 1);
                                qq = factor * q[l];
                                dz = (cser != null && u != null) ? u[l] + uu : defC;
                                vv += qq * dz; // vertical integration
                            }
                    }

                    if (!double.IsNaN(vv))
                    {
                        // Contributions are added rather than assigned, so repeated calls for
                        // several boundary cells or classes build up one total per time.
                        values[k] = (float.IsNaN(values[k]) ? 0.0f : values[k]) + (float)vv;
                    }
                }
            }
        }

        /// <summary>
        /// Returns time1, time2 and every model result time between them, sorted, with near-equal
        /// times merged by JulianComparer; parId does not change the result.
        /// </summary>
        static double[] GetUnionOfTimes(Model model, Parameters parId, double time1, double time2)
        {
            double[] times = { time1, time2 };

            if (model.Results.Times != null)
            {
                var comparer = new JulianComparer();
                times = times.Union(model.Results.Times, comparer).ToArray();
            }

            int m = times.Length;

            // Include time steps within the time window only
            List<double> lstTimes = new List<double>();
            for (int i = 0; i < m; i++)
            {
                if ((times[i] >= time1) && (times[i] <= time2))
                {
                    lstTimes.Add(times[i]);
                }
            }

            // Sort this list so that times are in the correct order
            lstTimes.Sort();

            times = lstTimes.ToArray();

            return times;
        }

        /// <summary>
        /// Builds the inflow load series for every flow boundary cell on the result-time axis.
        /// Cells with IQSERQ 0 add a constant flow times a constant group concentration at every
        /// time. Cells tied to a valid flow series add time-varying flow times a series
        /// concentration through Interpolate. For water depth the concentration is 1, so the result
        /// is plain flow. With no contributions the series stays all zeros.
        /// </summary>
        public static TimeSeries FlowBoundaries(Model model, Parameters parId, double time1,
            double time2, int clsId = 0, EFDCChart chart = null)
        {
            double total = 0;
            float qq = 0;
            float defC;
            float DEFS = 0f;
            float DEFD = 0f;

            int kc = model.Grid.KC;

            // Get times in simulation time window specified and include times from model results
            double[] times = GetUnionOfTimes(model, parId, time1, time2);

            int m = times.Length;
            float[] vals = new float[m];

            Parameter p = model.GetParameter(parId);
            // cTimes are the stored result times of the parameter. startC and endC are the indices
            // FindTime gives for the first and last window times, and endC is passed by ref, so
            // GetTimeSeriesValues may change it.
            double[] cTimes = model.GetTimes(parId, false, null);
            int startC = model.Results.FindTime(cTimes, times[0], 1.0);
            int endC = model.Results.FindTime(cTimes, times[m - 1], 1.0);

            // prepare a list of enabled boundary cells for concentration interpolation
            List<int> cellIDCs = new List<int>();
            bool isCw = false;
            float[][][] cValues = null;

            int cs_index = -1;

            // Stored boundary-cell concentrations are read only for parameters from WQ_DOX to
            // CWQ_WQZBADDOC when water quality is on and its module exists.
            isCw = (p != null && Utilities.IsBetween((int)parId, (int)Parameters.WQ_DOX, (int)Parameters.CWQ_WQZBADDOC) && model.IsWaterQualityOn && model.WQModule != null);
            if (isCw)
            {
                // Collects 0-based indices of boundary cells that have constant flow or a valid
                // flow series, in group and cell order. cs_index later advances through the rows
                // of cValues in the same loop order.
                foreach (var bg in model.BcGroupFlow)
                {
                    foreach (BcFlowCell bc in bg.Cells)
                    {
                        if ((bc.IQSERQ == 0) || (bc.IQSERQ > 0 && bc.IQSERQ <= model.QSER.Count))
                        {
                            Cell cell = model.Grid.Cell(bc.IQS, bc.JQS);
                            if (cell != null)
                            {
                                cellIDCs.Add(cell.ID - 1);
                            }
                        }
                    }
                }

                var lo = new LayerOptions
                {
                    ClassOption = 0,
                    LayerOption = model.Grid.KC,
                };

                // Stored values are requested only when at least one boundary cell lies on the
                // grid; otherwise cValues stays null and the default branches copy nothing.
                if (cellIDCs.Count > 0)
                {
                    cValues = p.GetTimeSeriesValues(startC, ref endC, lo, cellIDCs.ToArray());
                }
            }

            foreach (var bg in model.BcGroupFlow)
            {
                foreach (BcFlowCell bc in bg.Cells)
                {
                    // defC holds the cell's QSFACTOR, which multiplies both the constant flow here
                    // and the series flow passed to Interpolate.
                    defC = bc.QSFACTOR;

                    if (bc.IQSERQ == 0)
                    {
                        // DEFD is reset for each cell, so a parameter with no matching case, or
                        // with a class out of range, contributes 0 load.
                        qq = defC * bc.QSSE;
                        DEFD = 0;

                        // Constant concentrations are taken from row 0 of the group's arrays, with
                        // the class chosen by the 1-based clsId.
                        switch (parId)
                        {
                            case Parameters.WaterDepth:
                                DEFD = 1.0f;
                                break;
                            case Parameters.Salinity:
                                if (bg.SAL != null)
                                {
                                    DEFD = bg.SAL[0];
                                }
                                break;
                            case Parameters.Temperature:
                                if (bg.TEM != null)
                                {
                                    DEFD = bg.TEM[0];
                                }
                                break;
                            case Parameters.Dye:
                                if ((clsId > 0) && (clsId <= model.NDYE))
                                {
                                    DEFD = bg.DYE[0, clsId - 1];
                                }
                                break;
                            case Parameters.TSS:
                                // TSS adds up every cohesive and every noncohesive class
                                // concentration of the group.
                                DEFD = 0;
                                for (int i = 0; i < model.NSED; i++)
                                {
                                    DEFD += bg.SED[0, i];
                                }
                                for (int i = 0; i < model.NSND; i++)
                                {
                                    DEFD += bg.SND[0, i];
                                }
                                break;
                            case Parameters.SED:
                                if ((clsId > 0) && (clsId <= model.NSED))
                                {
                                    DEFD = bg.SED[0, clsId - 1];
                                }
                                break;
                            case Parameters.SND:
                                if ((clsId > 0) && (clsId <= model.NSND))
                                {
                                    DEFD = bg.SND[0, clsId - 1];
                                }
                                break;
                            case Parameters.Toxics:
                                if ((clsId > 0) && (clsId <= model.NTOX))
                                {
                                    DEFD = bg.TOX[0, clsId - 1];
                                }
                                break;
                            case Parameters.WaterQuality:
                                // The class bound uses CWQ.Length, the total element count of the
                                // two-dimensional array, not the class count.
                                if ((clsId > 0) && (clsId <= bg.CWQ.Length))
                                {
                                    DEFD = bg.CWQ[0, clsId - 1];
                                }
                                break;
                            case Parameters.WQ_CHC:
                            case Parameters.WQ_CHD:
                            case Parameters.WQ_CHG:
                            case Parameters.WQ_ROC:
                            case Parameters.WQ_LOC:
                            case Parameters.WQ_DOC:
                            case Parameters.WQ_ROP:
                            case Parameters.WQ_LOP:
                            case Parameters.WQ_DOP:
                            case Parameters.WQ_P4D:
                            case Parameters.WQ_RON:
                            case Parameters.WQ_LON:
                            case Parameters.WQ_DON:
                            case Parameters.WQ_NHX:
                            case Parameters.WQ_NOX:
                            case Parameters.WQ_SUU:
                            case Parameters.WQ_SAA:
                            case Parameters.WQ_COD:
                                // The column is parId's distance from WQ_CHC, so WQ_CHC reads
                                // column 0 of CWQ.
                                int i_index = (int)parId - (int)Parameters.WQ_CHC;
                                DEFD = bg.CWQ[0, i_index];
                                break;
                            // CWQ_ALG sums columns 0-2, CWQ_DOM columns 8-12 and CWQ_POM columns
                            // 4-7 of the group's first CWQ row.
                            case Parameters.CWQ_ALG:
                                DEFD = 0;
                                for (int i = 0; i <= 2; i++)
                                {
                                    DEFD += bg.CWQ[0, i];
                                }
                                break;
                            case Parameters.CWQ_DOM:
                                DEFD = 0;
                                for (int i = 8; i <= 12; i++)
                                {
                                    DEFD += bg.CWQ[0, i];
                                }
                                break;
                            case Parameters.CWQ_POM:
                                DEFD = 0;
                                for (int i = 4; i <= 7; i++)
                                {
                                    DEFD += bg.CWQ[0, i];
                                }
                                break;
                            // For the remaining water quality parameters, the stored first-layer
                            // result values of the next cell are copied over vals for the times
                            // they cover, with NaN as 0, before the constant load below is added.
                            default:
                                if (isCw)
                                {
                                    Cell cell = model.Grid.Cell(bc.IQS, bc.JQS);
                                    if (cValues != null && cell != null)
                                    {
                                        cs_index++;
                                        for (int i = 0; i < m; i++)
                                        {
                                            if (i < cValues[0].Length)
                                            {
                                                vals[i] = !float.IsNaN(cValues[cs_index][i][0]) ? cValues[cs_index][i][0] : 0.0f;
                                            }
                                        }
                                    }
                                }
                                break;
                        }

                        // The constant load is added equally at every time. For example, QSFACTOR
                        // 0.5, QSSE 10 and DEFD 2 add 10 at each time.
                        float value = qq * DEFD;
                        for (int l = 0; l < m; l++)
                        {
                            vals[l] = (!float.IsNaN(vals[l]) ? vals[l] : 0.0f) + value;
                        }
                        total += value;
                    }
                    else if (bc.IQSERQ > 0 && bc.IQSERQ <= model.QSER.Count)
                    {
                        var q_ser = model.QSER[bc.IQSERQ - 1];
                        Cell cell = model.Grid.Cell(bc.IQS, bc.JQS);
                        // A boundary cell missing from the grid defaults to bottom layer 1, so its
                        // vertical loop starts at index 0.
                        int KL = cell != null ? cell.KL : 1;

                        switch (parId)
                        {
                            case Parameters.WaterDepth:
                                DEFD = 1.0f;
                                // With a null concentration series and isFlow true, the
                                // concentration is 1 in every layer, so only the factored series
                                // flow is added.
                                Interpolate(model, q_ser, (List<EFDC_DataSeries>)null, 0, 0, times, ref vals, time1, time2, defC, DEFD, DEFD, KL, kc, true);
                                break;
                            case Parameters.Salinity:
                                // DEFS is 0, so only the series concentration counts. Each
                                // parameter uses its own ICSER slot: 1 salinity, 2 temperature, 3
                                // dye, 5 toxics, 6 and 7 sediments, 8 water quality.
                                Interpolate(model, q_ser, model.SSER, bc.ICSER[1], clsId, times, ref vals, time1, time2, defC, DEFS, DEFS, KL, kc);
                                break;
                            case Parameters.Temperature:
                                Interpolate(model, q_ser, model.TSER, bc.ICSER[2], clsId, times, ref vals, time1, time2, defC, DEFS, DEFS, KL, kc);
                                break;
                            case Parameters.Dye:
                                Interpolate(model, q_ser, model.DSER, bc.ICSER[3], clsId, times, ref vals, time1, time2, defC, DEFS, DEFS, KL, kc);
                                break;
                            case Parameters.TSS:
                                // TSS calls Interpolate twice, once with cohesive and once with
                                // noncohesive series, and both add into the same vals.
                                Interpolate(model, q_ser, model.SDSER, bc.ICSER[6], clsId, times, ref vals, time1, time2, defC, DEFS, DEFS, KL, kc);
                                Interpolate(model, q_ser, model.SNSER, bc.ICSER[7], clsId, times, ref vals, time1, time2, defC, DEFS, DEFS, KL, kc);
                                break;
                            case Parameters.SED:
                                Interpolate(model, q_ser, model.SDSER, bc.ICSER[6], clsId, times, ref vals, time1, time2, defC, DEFS, DEFS, KL, kc);
                                break;
                            case Parameters.SND:
                                Interpolate(model, q_ser, model.SNSER, bc.ICSER[7], clsId, times, ref vals, time1, time2, defC, DEFS, DEFS, KL, kc);
                                break;
                            case Parameters.Toxics:
                                Interpolate(model, q_ser, model.TXSER, bc.ICSER[5], clsId, times, ref vals, time1, time2, defC, DEFS, DEFS, KL, kc);
                                break;
                            case Parameters.WaterQuality:
                            case Parameters.WQ_CHC:
                            case Parameters.WQ_CHD:
                            case Parameters.WQ_CHG:
                            case Parameters.WQ_ROC:
                            case Parameters.WQ_LOC:
                            case Parameters.WQ_DOC:
                            case Parameters.WQ_ROP:
                            case Parameters.WQ_LOP:
                            case Parameters.WQ_DOP:
                            case Parameters.WQ_P4D:
                            case Parameters.WQ_RON:
                            case Parameters.WQ_LON:
                            case Parameters.WQ_DON:
                            case Parameters.WQ_NHX:
                            case Parameters.WQ_NOX:
                            case Parameters.WQ_SUU:
                            case Parameters.WQ_SAA:
                            case Parameters.WQ_COD:
                            case Parameters.CWQ_ALG:
                            case Parameters.CWQ_DOM:
                            case Parameters.CWQ_POM:
                                if (!(model.IsWaterQualityOn && model.WQModule != null))
                                {
                                    break;
                                }
                                // clsId is the method parameter, so this overwrite stays in effect
                                // for the remaining cells of the loop.
                                clsId = (int)parId;
                                Interpolate(model, q_ser, model.WQModule.CWQSR, bc.ICSER[8], clsId, times, ref vals, time1, time2, defC, DEFS, DEFS, KL, kc);
                                break;
                            default:
                                if (isCw)
                                {
                                    if (cValues != null && cell != null)
                                    {
                                        cs_index++;
                                        for (int i = 0; i < m; i++)
                                        {
                                            if (i < cValues[0].Length)
                                            {
                                                vals[i] = !float.IsNaN(cValues[cs_index][i][0]) ? cValues[cs_index][i][0] : 0.0f;
                                            }
                                        }
                                    }
                                    clsId = (int)parId;
                                    // This uses the same water quality series as the named cases,
                                    // after the stored values of the next cell have been copied
                                    // over vals.
                                    Interpolate(model, q_ser, model.WQModule.CWQSR, bc.ICSER[8], clsId, times, ref vals, time1, time2, defC, DEFS, DEFS, KL, kc);
                                }
                                else if (parId >= Parameters.WaterQuality && parId <= Parameters.CWQ_WQZBADDOC && model.IsWaterQualityOn && model.WQModule != null)
                                {
                                    clsId = (int)parId;
                                    Interpolate(model, q_ser, model.WQModule.CWQSR, bc.ICSER[8], clsId, times, ref vals, time1, time2, defC, DEFS, DEFS, KL, kc);
                                }
                                break;
                        }
                    }
                }
            }

            // The returned series pairs the window times with the accumulated load at each time.
            return new TimeSeries(times, vals);
        }

        /// <summary>
        /// Returns the boundary output times plus time1 and time2, clipped to the window and
        /// sorted, with near-equal times merged by JulianComparer. It returns null when boundary
        /// output is not ready; parId and type do not change the result.
        /// </summary>
        public static double[] OpenBoundaryTimes(Model model, Parameters parId, double time1, double time2, BoundaryType type)
        {
            if (model == null || !model.Results.IsOutputBcReady)
            {
                return null;
            }

            double[] times = model.Results.OutputBC.ReadTimes();
            double[] alltimes = { time1, time2 };

            if (times != null)
            {
                var comparer = new JulianComparer();
                alltimes = alltimes.Union(times, comparer).ToArray();
            }

            int m = alltimes.Length;

            // Include time steps within the time window only
            List<double> lstTimes = new List<double>();
            for (int i = 0; i < m; i++)
            {
                if ((alltimes[i] >= time1) && (alltimes[i] <= time2))
                {
                    lstTimes.Add(alltimes[i]);
                }
            }

            // Sort this list so that times are in the correct order
            lstTimes.Sort();

            alltimes = lstTimes.ToArray();

            return alltimes;
        }

        /// <summary>
        /// Builds a FlowDataSeries with m rows and KC layers for one boundary cell. With more than
        /// one row, it copies per-layer flows from every column j whose inp_qs entry equals l+1, so
        /// the last match wins, and it returns Values null when none match. With a single row, it
        /// copies qs[i][l-1] into layer 0 only.
        /// </summary>
        static FlowDataSeries CombineFlow(Model model, int l, float[][] qs, float[][][] in_qs, int[] inp_qs)
        {
            if (model == null || qs == null)
            {
                return null;
            }
            int m = qs.Length;

            int kc = model.Grid.KC;

            FlowDataSeries q_out = new FlowDataSeries(kc, 0);

            q_out.RowCnt = m;
            // Values stays null until data is copied, so callers that check Values skip cells with
            // no matching column.
            q_out.Values = null;
            float[,] values = new float[m, kc];

            if (m > 1)
            {
                if (in_qs == null || inp_qs == null)
                {
                    return null;
                }
                for (int j = 0; j < inp_qs.Length; j++)
                {
                    if (inp_qs[j] == (l + 1)) // flow idx stored in boundary group begins at 0, while file input is 1-based)
                    {
                        for (int i = 0; i < m; i++)
                        {
                            for (int k = 0; k < kc; k++)
                            {
                                values[i, k] = in_qs[i][j][k];
                            }
                        }
                        q_out.Values = values;
                    }
                }
            }
            else
            {
                // The single-row case takes the column as l-1, so a cell ID of 5 reads column 4.
                int j = l - 1;
                for (int i = 0; i < m; i++)
                {
                    values[i, 0] = qs[i][j];
                }
                q_out.Values = values;
            }

            return q_out;
        }

        /// <summary>
        /// Builds the load through the level-boundary cells of one direction on the boundary-output
        /// time axis. It needs boundary output to be ready, because the times from
        /// OpenBoundaryTimes are used without a null check. Groups are filtered by type, and the
        /// flow arrays are then chosen from each cell's own Type.
        /// </summary>
        public static TimeSeries OpenBoundaries(Model model, Parameters parId,
            double time1, double time2, int clsId,
            EFDCChart chart, BoundaryType type)
        {
            FlowDataSeries q_out;

            OutputBC output = model.Results.OutputBC;

            float[][][] qs = output.QBC;
            float[][][] qs_s = output.QBCS;
            float[][][] qs_w = output.QBCW;
            float[][][] qs_e = output.QBCE;
            float[][][] qs_n = output.QBCN;
            float[][] qs_e2 = output.QSUME;

            int kc = model.Grid.KC;

            double[] times = OpenBoundaryTimes(model, parId, time1, time2, type);

            // nTimes includes time1 and time2, so it is at least 1 whenever the window is valid.
            int nTimes = times.Length;
            float[] vals = new float[nTimes];

            Parameter p = model.GetParameter(parId);
            double[] cTimes = model.GetTimes(parId, false, null);
            int startC = model.Results.FindTime(cTimes, times[0], 1.0);
            int endC = model.Results.FindTime(cTimes, times[nTimes - 1], 1.0);

            // prepare a list of enabled boundary cells for concentration interpolation
            List<int> cellIDCs = new List<int>();

            float[][][] cValues = null;

            int cs_index = -1;
            // The stored-value range here runs from WQ_DOX to one past WQ_CO2, a different range
            // from the one used in FlowBoundaries.
            bool isCw = (p != null && Utilities.IsBetween((int)parId, (int)Parameters.WQ_DOX, (int)Parameters.WQ_CO2 + 1) && model.IsWaterQualityOn && model.WQModule != null);

            if (isCw)
            {
                // Collects 0-based grid indices of every level boundary cell, in every group
                // regardless of direction, for the bulk read of stored values.
                foreach (var bg in model.BcGroupLevel)
                {
                    foreach (BcLevelCell bc in bg.Cells)
                    {
                        Cell cell = model.Grid.Cell(bc.IBBC, bc.JBBC);
                        if (cell != null)
                        {
                            cellIDCs.Add(cell.ID - 1);
                        }
                    }
                }

                var lo = new LayerOptions
                {
                    ClassOption = 0,
                    LayerOption = model.Grid.KC,
                };

                if (cellIDCs.Count > 0)
                {
                    cValues = p.GetTimeSeriesValues(startC, ref endC, lo, cellIDCs.ToArray());
                }
            }

            // Loop directly over the groups and cells
            foreach (var bg in model.BcGroupLevel)
            {
                //continue if not of the boundary type
                if (bg.Type != type)
                {
                    continue;
                }
                foreach (BcLevelCell bc in bg.Cells)
                {
                    Cell c = model.Grid.Cell(bc.IBBC, bc.JBBC);
                    if (c == null)
                    {
                        continue;
                    }

                    // The cell ID is passed as the index l to CombineFlow, which matches it
                    // against each direction's index list.
                    int KL = c != null ? c.KL : 1;
                    int id = c.ID;

                    // Boundary flows are used unscaled. The background concentration stays 0
                    // unless the parameter case below takes it from the group.
                    float factor = 1.0f;
                    float botC = 0.0f;
                    float topC = 0.0f;

                    switch (bc.Type)
                    {
                        case (BoundaryType.North):
                            // Each direction pairs its own per-layer flow array with its own index
                            // list; QSUME is the fallback whenever only one row exists.
                            q_out = CombineFlow(model, id, qs_e2, qs_n, output.LPBN);
                            break;

                        case (BoundaryType.South):
                            q_out = CombineFlow(model, id, qs_e2, qs_s, output.LPBS);
                            break;

                        case (BoundaryType.East):
                            q_out = CombineFlow(model, id, qs_e2, qs_e, output.LPBE);
                            break;

                        case (BoundaryType.West):
                            q_out = CombineFlow(model, id, qs_e2, qs_w, output.LPBW);
                            break;

                        default:
                            q_out = CombineFlow(model, id, qs_e2, qs, output.LBCS);
                            break;
                    }

                    if ((q_out != null) && (q_out.Values != null))
                    {
                        // Flow rows are given the boundary output times so that Interpolate can
                        // place them on the requested axis.
                        q_out.Times = output.Times;

                        switch (parId)
                        {
                            case Parameters.WaterDepth:
                                // A background of 1 in both the bottom and top layers, with isFlow
                                // true, makes the sum pure flow.
                                botC = 1;
                                topC = 1;
                                Interpolate(model, q_out, (List<EFDC_DataSeries>)null, 0, 0, times, ref vals, time1, time2, factor, botC, topC, KL, kc, true);
                                break;
                            case Parameters.Salinity:
                                // Row 0 of the group's salinity is the bottom value and row 1 the
                                // top value, and Interpolate blends between them by layer.
                                botC = bg.SAL[0];
                                topC = bg.SAL[1];
                                Interpolate(model, q_out, model.SSER, bc.ICSER[1], clsId, times, ref vals, time1, time2, factor, botC, topC, KL, kc);
                                break;
                            case Parameters.Temperature:
                                botC = bg.TEM[0];
                                topC = bg.TEM[1];
                                Interpolate(model, q_out, model.TSER, bc.ICSER[2], clsId, times, ref vals, time1, time2, factor, botC, topC, KL, kc);
                                break;
                            case Parameters.Dye:
                                if ((clsId > 0) && (clsId <= model.NDYE))
                                {
                                    botC = bg.DYE[0, clsId - 1];
                                    topC = bg.DYE[1, clsId - 1];
                                }
                                Interpolate(model, q_out, model.DSER, bc.ICSER[3], clsId, times, ref vals, time1, time2, factor, botC, topC, KL, kc);
                                break;
                            // TSS runs two passes, one with summed cohesive backgrounds and the
                            // cohesive series and one with summed noncohesive backgrounds and the
                            // noncohesive series, both adding into vals.
                            case Parameters.TSS:
                                botC = 0;
                                topC = 0;
                                for (int j = 0; j < model.NSED; j++)
                                {
                                    botC += bg.SED[0, j];
                                    topC += bg.SED[1, j];
                                }
                                Interpolate(model, q_out, model.SDSER, bc.ICSER[6], clsId, times, ref vals, time1, time2, factor, botC, topC, KL, kc);

                                botC = 0;
                                topC = 0;
                                for (int j = 0; j < model.NSND; j++)
                                {
                                    botC += bg.SND[0, j];
                                    topC += bg.SND[1, j];
                                }
                                Interpolate(model, q_out, model.SNSER, bc.ICSER[7], clsId, times, ref vals, time1, time2, factor, botC, topC, KL, kc);
                                break;
                            case Parameters.SED:
                                if ((clsId > 0) && (clsId <= model.NSED))
                                {
                                    botC = bg.SED[0, clsId - 1];
                                    topC = bg.SED[1, clsId - 1];
                                }
                                Interpolate(model, q_out, model.SDSER, bc.ICSER[6], clsId, times, ref vals, time1, time2, factor, botC, topC, KL, kc);
                                break;
                            case Parameters.SND:
                                if ((clsId > 0) && (clsId <= model.NSND))
                                {
                                    botC = bg.SND[0, clsId - 1];
                                    topC = bg.SND[1, clsId - 1];
                                }
                                Interpolate(model, q_out, model.SNSER, bc.ICSER[7], clsId, times, ref vals, time1, time2, factor, botC, topC, KL, kc);
                                break;
                            case Parameters.Toxics:
                                if ((clsId > 0) && (clsId <= model.NTOX))
                                {
                                    botC = bg.TOX[0, clsId - 1];
                                    topC = bg.TOX[1, clsId - 1];
                                }
                                Interpolate(model, q_out, model.TXSER, bc.ICSER[5], clsId, times, ref vals, time1, time2, factor, botC, topC, KL, kc);
                                break;
                            case Parameters.WaterQuality:
                                // The background is set before the water quality gate, so with
                                // water quality off this cell adds nothing.
                                if ((clsId > 0) && (clsId <= bg.CWQ.Length))
                                {
                                    botC = bg.CWQ[0, clsId - 1];
                                    topC = bg.CWQ[1, clsId - 1];
                                }
                                if (!(model.IsWaterQualityOn && model.WQModule != null))
                                {
                                    break;
                                }
                                Interpolate(model, q_out, model.WQModule.CWQSR, bc.ICSER[8], clsId, times, ref vals, time1, time2, factor, botC, topC, KL, kc);
                                break;
                            default:
                                if (isCw)
                                {
                                    if (cValues != null && c != null)
                                    {
                                        cs_index++;
                                        for (int i = 0; i < nTimes; i++)
                                        {
                                            if (i < cValues[0].Length)
                                            {
                                                vals[i] = !float.IsNaN(cValues[cs_index][i][0]) ? cValues[cs_index][i][0] : 0.0f;
                                            }
                                        }
                                    }
                                    // The stored values for the next cell are copied into vals
                                    // first, and the interpolated water quality flux is then added
                                    // on top.
                                    Interpolate(model, q_out, model.WQModule.CWQSR, bc.ICSER[8], clsId, times, ref vals, time1, time2, factor, botC, topC, KL, kc);
                                }
                                break;
                        }
                    }
                }
            }

            return new TimeSeries(times, vals);
        }

        #endregion

        #region Integration

        /// <summary>
        /// Trapezoid integral of values over the times inside the window, with day differences
        /// turned into seconds. A NaN skips the interval that ends or starts at it. For example,
        /// times 0, 0.5 and 1 with values 2, 4 and 6 give 129600 + 216000 = 345600.
        /// </summary>
        public static double Integrate(double[] times, float[] values, double time1, double time2)
        {
            double rate, dt;
            double total = 0;
            float lastq = float.NaN;
            int n = Math.Min(times.Length, values.Length);

            for (int k = 0; k < n; k++)
            {
                if ((times[k] >= time1) && (times[k] <= time2))
                {
                    // At the first time inside the window lastq is still NaN, so times[k-1] is
                    // read only after an earlier in-window point has been seen.
                    if (!float.IsNaN(lastq) && !float.IsNaN(values[k]))
                    {
                        dt = (times[k] - times[k - 1]) * 86400;
                        total += 0.5 * (lastq + values[k]) * dt;
                    }
                    lastq = values[k];
                }
            }

            return total;
        }

        /// <summary>
        /// Trapezoid integral, in seconds, of the depth-summed flow times (series concentration
        /// plus a linear background) for one boundary. It uses the union of the window ends, the
        /// flow times and the concentration times. Both series must be non-null, and every layer
        /// from KL-1 to KC-1 must exist in their interpolated arrays.
        /// </summary>
        static double IntegrateConc(FlowDataSeries qser, EFDC_DataSeries cser, int clsId,
            double time1, double time2, float factor, float botC, float topC,
            int KL, int KC)
        {
            double ux, vx, dt, botx, uu;
            double lastq = double.NaN;
            double total = 0;

            double[] times = { time1, time2 };

            var comparer = new JulianComparer();

            times = times.Union(qser.Times, comparer).ToArray();
            times = times.Union(cser.Times, comparer).ToArray();

            // Union keeps first-seen order, so sorting is needed before neighbouring times can
            // form intervals.
            Array.Sort(times);

            int n = times.Length;

            double[] allVolumes = new double[n];

            List<double> validTimes = new List<double>();

            List<float> validValues = new List<float>();

            for (int k = 0; k < n; k++)
            {
                if ((times[k] >= time1) && (times[k] <= time2))
                {
                    ux = times[k];
                    allVolumes[k] = 0;

                    // total velocity
                    var q = qser.Interpolate(ux, 0);

                    // target concentration
                    var u = cser.Interpolate(ux, clsId);

                    for (int l = KL - 1; l < KC; l++)
                    {
                        // interpolate the coefficient in the vertical
                        botx = botC + (topC - botC) / (KC - KL) * (l - KL + 1);

                        uu = u[l] + botx;

                        vx = factor * q[l] * uu;

                        // vertical integration
                        allVolumes[k] += vx;
                    }

                    validTimes.Add(times[k]);
                    validValues.Add((float)allVolumes[k]);

                    if (!double.IsNaN(lastq) && !double.IsNaN(allVolumes[k]))
                    {
                        dt = (times[k] - times[k - 1]) * 86400.0;
                        total += 0.5 * (lastq + allVolumes[k]) * dt;
                    }

                    lastq = allVolumes[k];
                }
            }

            return total;
        }
        #endregion

        #region Specialized Boundaries

        /// <summary>
        /// Returns the boundary output times plus the window ends, clipped and sorted, or null when
        /// boundary output is not ready. HydraulicStructures and GroundWater use it as their time
        /// axis.
        /// </summary>
        public static double[] BoundaryOutputTimes(Model model, Parameters parId, double time1, double time2)
        {
            if (model == null || !model.Results.IsOutputBcReady)
            {
                return null;
            }

            double[] times = model.Results.OutputBC.ReadTimes();
            double[] alltimes = { time1, time2 };

            if (times != null)
            {
                var comparer = new JulianComparer();
                alltimes = alltimes.Union(times, comparer).ToArray();
            }

            int m = alltimes.Length;

            // Include time steps within the time window only
            List<double> lstTimes = new List<double>();
            for (int i = 0; i < m; i++)
            {
                if ((alltimes[i] >= time1) && (alltimes[i] <= time2))
                {
                    lstTimes.Add(alltimes[i]);
                }
            }

            // Sort this list so that times are in the correct order
            lstTimes.Sort();

            alltimes = lstTimes.ToArray();

            return alltimes;

        }

        /// <summary>
        /// For each boundary-output time, sums over the control structures the upstream flow minus
        /// the downstream flow, each taken over layers from the cell's KL. For a constituent, each
        /// flow is weighted by the concentration in the upstream or downstream cell. It returns
        /// null when boundary output is not ready, there are no structures, or either flow array is
        /// missing.
        /// </summary>
        public static TimeSeries HydraulicStructures(Model model, Parameters parId, double time1, double time2, int clsId, EFDCChart chart)
        {
            TimeSeries ts = null;
            if (model == null || !model.Results.IsOutputBcReady)
            {
                return ts;
            }

            OutputBC output = model.Results.OutputBC;

            int nStruct = output.NQCTL; // total number of control structures

            if (nStruct < 1)
            {
                return ts;
            }

            int bcs = output.NBCS;
            int[] bc = output.BcCells;

            int[] sout = output.LBCS;

            float[][][] stq_u = output.QCTUS;
            float[][][] stq_d = output.QCTDS;

            if (stq_u == null || stq_d == null)
            {
                return ts;
            }

            int kc = model.Grid.KC;
            int qserCount = model.NQSIJ;

            // Upstream and downstream cell indices are stored for each structure cell in group
            // order, with -1 for a location that is not on the grid.
            List<int> idxCells_u = new List<int>();
            List<int> idxCells_d = new List<int>();

            foreach (var bg in model.BcGroupStruct)
            {
                foreach (BcStructCell bc1 in bg.Cells)
                {
                    Cell cell;
                    cell = model.Grid.Cell(bc1.IQCTLU, bc1.JQCTLU);
                    idxCells_u.Add(cell != null ? cell.ID - 1 : -1);
                    cell = model.Grid.Cell(bc1.IQCTLD, bc1.JQCTLD);
                    idxCells_d.Add(cell != null ? cell.ID - 1 : -1);
                }
            }

            // Concentration rows follow pars: every upstream entry first, including -1 entries,
            // then only the valid downstream cells. The loop reads upstream values at row k and
            // downstream values at row nStruct + k.
            List<int> pars = new List<int>();

            pars.AddRange(idxCells_u);

            for (int i = 0; i < idxCells_d.Count; i++)
            {
                if (idxCells_d[i] >= 0)
                {
                    pars.Add(idxCells_d[i]);
                }
            }

            double[] times = BoundaryOutputTimes(model, parId, time1, time2);

            // Times are trimmed to the rows present in the flow output. For example, 12 times with
            // 11 rows keep the first 11 times.
            int ntime = Math.Min(times.Length, stq_u.Length);  // in case the output is missing last time step
            if (ntime < times.Length)
            {
                Array.Resize(ref times, ntime);
            }

            float[] vals = new float[ntime];

            for (int j = 0; j < ntime; j++)
            {

                float[][] cvals = null;
                Parameter p = null;

                if (parId != Parameters.WaterDepth)
                {
                    p = model.GetParameter(parId);
                }

                model.Results.GetWaterDepth(times[j], -1);

                if (p != null)
                {
                    float[][][] c = p.GetValues(times[j], -1, pars.ToArray());

                    if (c != null)
                    {
                        // The 1-based class becomes a 0-based index, and 0 or an out-of-range
                        // class reads the first class.
                        int clsidx = (clsId > 0) && (clsId <= c.Length) ? clsId - 1 : 0;

                        cvals = c[clsidx];
                    }
                }

                // Water depth, or a missing concentration read, sums plain flows with weight 1.
                bool useconc = ((parId != Parameters.WaterDepth) && (cvals != null));

                vals[j] = 0.0f;

                for (int k = 0; k < nStruct; k++)
                {
                    int upc = idxCells_u[k];
                    int dnc = idxCells_d[k];

                    float tmp1 = 0.0f;

                    // A structure whose upstream cell is off the grid adds no upstream term, and
                    // the same holds for the downstream term below.
                    if (upc >= 0)
                    {
                        for (int l = model.Grid.Cells[upc].KL - 1; l < kc; l++)
                        {
                            tmp1 += stq_u[j][k][l] * (useconc ? cvals[k][l] : 1.0f);
                        }
                    }

                    float tmp2 = 0.0f;
                    if (dnc >= 0)
                    {
                        for (int l = model.Grid.Cells[dnc].KL - 1; l < kc; l++)
                        {
                            // When concentrations are used, a downstream term is added only if its
                            // row nStruct + k exists in cvals.
                            if (!useconc || ((nStruct + k) < cvals.Length))
                            {
                                tmp2 += stq_d[j][k][l] * (useconc ? cvals[nStruct + k][l] : 1.0f);
                            }
                        }
                    }

                    // Each structure adds upstream minus downstream flow. For example, 5 upstream
                    // and 3 downstream add 2.
                    vals[j] += tmp1 - tmp2;
                }

            }
            ts = new TimeSeries(times, vals);

            return ts;
        }

        /// <summary>
        /// For each boundary-output time, sums each cell's groundwater flow gws[j][k]. For a
        /// constituent, each flow is weighted by the concentration in the cell's bottom active
        /// layer, index KL-1. Row j of QGW is taken for the j-th time of the axis. It returns null
        /// when boundary output is not ready or QGW is missing.
        /// </summary>
        public static TimeSeries GroundWater(Model model, Parameters parId, double time1, double time2, int clsId, EFDCChart chart)
        {
            TimeSeries ts = null;
            if (model == null || !model.Results.IsOutputBcReady)
            {
                return ts;
            }

            int lc = model.Grid.LC;

            float[][] gws = model.Results.OutputBC.QGW;

            if (gws == null)
            {
                return ts;
            }

            double[] times = BoundaryOutputTimes(model, parId, time1, time2);

            int ntime = times.Length;
            float[] vals = new float[ntime];

            for (int j = 0; j < ntime; j++)
            {

                float[][] cvals = null;

                Parameter p = null;

                if (parId != Parameters.WaterDepth)
                {
                    p = model.GetParameter(parId);
                }

                model.Results.GetWaterDepth(times[j], -1);
                if (p != null)
                {
                    float[][][] c = p.GetValues(times[j], -1);

                    if (c != null)
                    {
                        // The 1-based class becomes a 0-based index, falling back to the first
                        // class when out of range.
                        int clsidx = (clsId > 0) && (clsId <= c.Length) ? clsId - 1 : 0;

                        cvals = c[clsidx];
                    }
                }
                bool useconc = ((parId != Parameters.WaterDepth) && (cvals != null));

                vals[j] = 0.0f;
                for (int k = 0; k < lc; k++)
                {
                    if (model.Grid.Cells[k] == null) continue;
                    int kd = model.Grid.Cells[k].KL - 1;
                    vals[j] += gws[j][k] * (useconc ? cvals[k][kd] : 1.0f);
                }
            }

            ts = new TimeSeries(times, vals);
            return ts;
        }

        /// <summary>
        /// Builds a groundwater water series on the water column output times, and returns null
        /// when boundary output is not ready or those times are missing. With ISGWIT 2, it averages
        /// each GWSER series between result times and applies the averages to the cells mapped to
        /// them. For water depth with ISGWIT above 0, it then subtracts three stored groundwater
        /// result fields scaled by area and time step.
        /// </summary>
        public static TimeSeries GroundWaterMass(Model model, Parameters parId, double time1, double time2, int clsId, EFDCChart chart)
        {
            TimeSeries ts = null;

            if (model == null || !model.Results.IsOutputBcReady)
            {
                return ts;
            }

            int lc = model.Grid.LC;
            int kc = model.Grid.KC;

            double[] modeltimes = model.Results.OutputWC.ReadTimes();

            if (modeltimes == null)
            {
                return ts;
            }

            int countT = modeltimes.Length;
            float[] vals = new float[countT];

            // GWSER
            int[] GWser = new int[model.GWSER.Count];

            for (int k = 0; k < countT; k++)
            {
                double dt = 0;

                // The first result time has no interval, so dt is 0 and the stored-field term
                // subtracts nothing there.
                if (k > 0)
                {
                    dt = modeltimes[k] - modeltimes[k - 1];
                }
                else
                {
                    dt = 0;
                }

                if (model.ISGWIT == 2 && model.GWSER.Count > 0)
                {
                    float[] qSeep = new float[model.GWSER.Count];
                    int[] qCount = new int[model.GWSER.Count];

                    for (int c = 0; c < model.GWSER.Count; c++)
                    {
                        GroundwaterDataSeries ser = model.GWSER[c];

                        qSeep[c] = 0;
                        qCount[c] = 0;

                        // The cursor advances while its row time is before the result time, adding
                        // each newly reached row, and it stops clamped at the last row. For
                        // example, rows at 0, 1, 2 and 3 with the cursor at 0 and result time 2.5
                        // average the values of rows 1, 2 and 3.
                        while (ser.Times[GWser[c]] < modeltimes[k])
                        {
                            GWser[c]++;
                            if (GWser[c] >= ser.RowCnt)
                            {
                                GWser[c] = ser.RowCnt - 1;
                                break;
                            }
                            qCount[c]++;
                            qSeep[c] += ser.Values[GWser[c], 0];
                        }

                        if (qCount[c] > 0)
                        {
                            qSeep[c] = qSeep[c] / qCount[c];
                        }
                    }
                    // handle flows first
                    if (parId == Parameters.WaterDepth)
                    {
                        double qout = 0;
                        for (int j = 0; j < lc; j++)
                        {
                            Cell cell = model.Grid.Cells[j];
                            float area = cell.DX * cell.DY;

                            for (int c = 0; c < model.GWSER.Count; c++)
                            {
                                // A cell adds only the series whose 1-based number equals its
                                // GWSeries entry, scaled by its GWFactor. qout accumulates over
                                // all cells, so vals[k] ends as the full domain sum.
                                if ((model.GroundwaterModule.GWSeries[j] == c + 1))
                                {
                                    qout += area * qSeep[c] * model.GroundwaterModule.GWFactor[j] / 1000000;
                                }
                                vals[k] = (float)qout;
                            }
                        }
                    }
                }
                // update based on qseep scaled
                if (model.ISGWIT > 0 && parId == Parameters.WaterDepth)
                {
                    // With ISGWIT 3, each class Seepage replaces the series averages, and the
                    // running sum is stored in vals[k] in the same way.
                    if (model.ISGWIT == 3 && model.GroundwaterModule.Classes.Count > 0)
                    {
                        double qsum = 0;

                        for (int j = 0; j < lc; j++)
                        {
                            Cell cell = model.Grid.Cells[j];
                            float area = cell.DX * cell.DY;
                            for (int c = 0; c < model.GroundwaterModule.Classes.Count; c++)
                            {
                                if ((model.GroundwaterModule.GWSeries[j] == c + 1))
                                {
                                    qsum += area * model.GroundwaterModule.Classes[c].Seepage * model.GroundwaterModule.GWFactor[j] / 1000000;
                                    vals[k] = (float)qsum;
                                }
                            }
                        }
                    }
                    Parameter ss = model.GetParameter(Parameters.GW_SS);
                    Parameter dw = model.GetParameter(Parameters.GW_DW);
                    Parameter wn = model.GetParameter(Parameters.GW_WN);

                    // Stored fields are read by result index k, and a missing parameter leaves its
                    // field out of the sum.
                    float[][][] s = ss != null ? model.Results.ReadWaterColumn(ss.ID, k) : null;
                    float[][][] d = dw != null ? model.Results.ReadWaterColumn(dw.ID, k) : null;
                    float[][][] n = wn != null ? model.Results.ReadWaterColumn(wn.ID, k) : null;

                    double totalMass = 0;
                    double qout = 0;

                    dt *= 0.0864; // (m3/d)

                    for (int j = 0; j < lc; j++)
                    {
                        qout = 0;
                        if (s != null)
                        {
                            qout += s[0][j][0];
                        }
                        if (d != null)
                        {
                            qout += d[0][j][0];
                        }
                        if (n != null)
                        {
                            qout += n[0][j][0];
                        }

                        Cell cell = model.Grid.Cells[j];
                        float area = cell.DX * cell.DY;

                        // Each cell contributes its area times the sum of the three fields times
                        // the scaled dt, and the total is then subtracted from vals[k].
                        totalMass += area * qout * dt / 1000000;
                    }
                    vals[k] = vals[k] - (float)totalMass;
                }
            }

            ts = new TimeSeries(modeltimes, vals);

            return ts;
        }
        #endregion

        #region RainEvap

        /// <summary>
        /// Produces rain and evaporation water series on the water column output times. For any
        /// parameter other than water depth the series are created but left as constructed. With
        /// IEvap of 1 or less, it averages atmospheric series columns 3 and 4 between result times
        /// and spreads them over cells by AtmMap weight and area. With IEvap above 1, it sums
        /// stored rain and evaporation results over cells deeper than HOFF.
        /// </summary>
        public static void RainEvap(Model model, Parameters parId, out TimeSeries rain, out TimeSeries evap)
        {
            rain = null;
            evap = null;

            if (model == null || !model.Results.IsOutputWCReady)
            {
                return;
            }

            double[] result_times = model.Results.OutputWC.ReadTimes();

            if (result_times == null)
            {
                return;
            }

            rain = new TimeSeries(result_times);
            evap = new TimeSeries(result_times);

            int lc = model.Grid.LC;

            if (model.AtmModule.IEvap <= 1 && parId == Parameters.WaterDepth)  // either none or EVAP=RAIN-ES
            {
                int count = result_times.Length;

                // Each atmospheric series has a cursor that persists across result times, like the
                // groundwater cursors.
                int[] AtmModuleUsed = new int[model.NASER];

                bool[] WaterOutCell = new bool[lc];

                // Marks cells that match any level boundary cell by Col/Row; the double break
                // stops at the first match.
                for (int i = 0; i < lc; i++)
                {
                    Cell cell = model.Grid.Cells[i];

                    bool isLevelcell = false;

                    foreach (var bg in model.BcGroupLevel)
                    {
                        foreach (BcLevelCell bc in bg.Cells)
                        {
                            if ((cell != null) && (cell.Col == bc.IBBC) && (cell.Row == bc.JBBC))
                            {
                                WaterOutCell[i] = true;
                                isLevelcell = true;
                                break;
                            }
                        }
                        if (isLevelcell)
                        {
                            break;
                        }
                    }
                    if (!isLevelcell)
                    {
                        WaterOutCell[i] = false;
                    }
                }

                for (int k = 0; k < count; k++)
                {
                    if (model.NASER > 0)
                    {

                        float[] ps = new float[model.NASER];
                        float[] es = new float[model.NASER];
                        int[] asercount = new int[model.NASER];

                        for (int j = 0; j < model.NASER; j++)
                        {
                            AtmosphericDataSeries ser = model.AtmModule.ASER[j];
                            ps[j] = 0;
                            es[j] = 0;
                            asercount[j] = 0;

                            // The cursor advances while its row is before the result time, summing
                            // column 3 into rain and column 4 into evaporation, and the sums are
                            // then averaged over the rows reached.
                            while (model.AtmModule.ASER[j].Times[AtmModuleUsed[j]] < result_times[k])
                            {
                                AtmModuleUsed[j] = AtmModuleUsed[j] + 1;
                                if (AtmModuleUsed[j] >= ser.RowCnt)
                                {
                                    AtmModuleUsed[j] = ser.RowCnt - 1;
                                    break;
                                }
                                asercount[j]++;
                                ps[j] += ser.Values[AtmModuleUsed[j], 3];
                                es[j] += ser.Values[AtmModuleUsed[j], 4];
                            }

                            if (asercount[j] > 0)
                            {
                                ps[j] = ps[j] / asercount[j];
                                es[j] = es[j] / asercount[j];
                            }
                        }

                        if (k > 0)
                        {
                            double dt = result_times[k] - result_times[k - 1];
                        }

                        model.Results.GetWaterDepth(result_times[k], -1);

                        // Rain is filled only when IEvap is above 0 and evaporation only when it
                        // equals 1, so IEvap 0 leaves both series as created.
                        if (model.AtmModule.IEvap > 0)
                        {
                            double totalMass = 0;
                            for (int i = 0; i < lc; i++)
                            {
                                Cell cell = model.Grid.Cells[i];
                                if (cell == null) continue;

                                float area = cell.DX * cell.DY;

                                for (int j = 0; j < model.NASER; j++)
                                {
                                    // Weights(0, j)[i] is the share of series j applied to cell i,
                                    // so each cell adds its area times the rate times that weight.
                                    totalMass += area * ps[j] * model.AtmModule.AtmMap.Weights(0, j)[i];
                                }
                            }

                            rain.Values[k] = (float)totalMass;
                        }

                        if (model.AtmModule.IEvap == 1)
                        {
                            double totalMass2 = 0;
                            for (int i = 0; i < lc; i++)
                            {
                                Cell cell = model.Grid.Cells[i];
                                if (cell == null) continue;
                                float area = cell.DX * cell.DY;

                                for (int j = 0; j < model.NASER; j++)
                                {
                                    totalMass2 += area * es[j] * model.AtmModule.AtmMap.Weights(0, j)[i];
                                }
                            }

                            evap.Values[k] = (float)totalMass2;
                        }
                    }
                }
            }
            else if (model.AtmModule.IEvap > 1 && parId == Parameters.WaterDepth) //EVAP=FUNCT
            {
                Parameter rainp = model.GetParameter(Parameters.CWQ_RAINP);
                if (rainp == null) return;

                Parameter evpp = model.GetParameter(Parameters.CWQ_EVPP);
                if (evpp == null) return;

                int count = result_times.Length;

                for (int j = 0; j < count; j++)
                {
                    // find depth, rain and evap for each time point
                    float[] WaterHeight = model.Results.GetWaterDepth(result_times[j], -1);
                    float[][][] ev = evpp.GetValues(result_times[j], j);
                    float[][][] ra = rainp.GetValues(result_times[j], j);
                    float totalRain = 0;
                    float totalEvp = 0;

                    // sum rain and evap
                    for (int i = 0; i < lc; i++)
                    {
                        // Only cells with a water depth above HOFF add rain and evaporation. Each
                        // uses the first class and first layer of the stored fields.
                        if (WaterHeight[i] > model.HOFF)
                        {
                            Cell cell = model.Grid.Cells[i];

                            float area = cell.DX * cell.DY;

                            totalRain += area * ra[0][i][0] / 8.64E+07f;

                            totalEvp += area * ev[0][i][0] / 1000;
                        }
                    }

                    //update the time series
                    rain.Values[j] = totalRain;
                    evap.Values[j] = totalEvp;
                }
            }
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Returns time1, time2 and every time of the given arrays, with near-equal times merged by
        /// JulianComparer, clipped to the window and sorted. For example, time1 = 0, time2 = 1 and
        /// one array {0.5, 1.5, 0} give {0, 0.5, 1}.
        /// </summary>
        public static double[] MergeTimes(double[][] arrays, double time1, double time2)
        {
            List<double> mergedTimes = new List<double>();

            mergedTimes.Add(time1);
            mergedTimes.Add(time2);

            if (arrays != null)
            {
                var comparer = new JulianComparer();
                for (int i = 0; i < arrays.Length; i++)
                {
                    mergedTimes = mergedTimes.Union(arrays[i], comparer).ToList();
                }
            }

            mergedTimes = mergedTimes.Where(t => t >= time1 && t <= time2).ToList();

            mergedTimes.Sort();

            return mergedTimes.ToArray();
        }

        /// <summary>
        /// Trapezoid totals of rain (column 3) and evaporation (column 4) for each atmospheric
        /// series over the window, with the ends interpolated and rows strictly inside the window
        /// added between them. Time differences stay in the series time units, with no 86400
        /// factor. It returns null when the model has no atmospheric series.
        /// </summary>
        public static double[,] AtmVolumes(Model model, double time1, double time2)
        {
            if (model.NASER < 1)
            {
                return null;
            }

            double[,] totals = new double[model.NASER, 2];

            Array.Clear(totals, 0, model.NASER * 2);

            for (int j = 0; j < model.NASER; j++)
            {
                AtmosphericDataSeries ser = model.AtmModule.ASER[j];

                double t1 = time1;

                var lastP = ser.Interpolate(time1, 0);
                double p1 = lastP[3];
                double e1 = lastP[4];

                for (int i = 0; i < ser.RowCnt; i++)
                {
                    if ((ser.Times[i] > t1) && (ser.Times[i] < time2))
                    {
                        double dt = ser.Times[i] - t1;

                        double p2 = ser.Values[i, 3];
                        double e2 = ser.Values[i, 4];
                        totals[j, 0] += 0.5 * (p1 + p2) * dt;
                        totals[j, 1] += 0.5 * (e1 + e2) * dt;

                        t1 = ser.Times[i];
                        p1 = p2;
                        e1 = e2;
                    }
                }

                double[] last = ser.Interpolate(time2, 0);

                double lastrain = last[3];
                double lastevap = last[4];

                // The last interval runs from the last inside row, or time1 if there is none, to
                // the interpolated value at time2, so the whole window is covered once.
                totals[j, 0] += 0.5 * (p1 + lastrain) * (time2 - t1);
                totals[j, 1] += 0.5 * (e1 + lastevap) * (time2 - t1);
            }

            return totals;
        }

        /// <summary>
        /// Trapezoid totals of the total flow of each inflow series over the window, in seconds,
        /// with the ends interpolated. For example, flow 2 at time 0, 4 at 0.5 and 4 at time 1 give
        /// 129600 + 172800 = 302400.
        /// </summary>
        public static double[] InflowVolumes(Model model, double time1, double time2)
        {
            double[] totals = new double[model.NQSER];

            double t1;
            double dt;
            double q1;
            double q_total = 0;

            for (int j = 0; j < model.NQSER; j++)
            {
                FlowDataSeries ser = model.QSER[j];

                totals[j] = 0;
                t1 = time1;
                q1 = ser.InterpolateTotal(t1, 0);

                for (int i = 0; i < ser.RowCnt; i++)
                {
                    if ((ser.Times[i] > t1) && (ser.Times[i] < time2))
                    {
                        dt = 86400.0 * (ser.Times[i] - t1);
                        q_total = ser.TotalValue(i);
                        totals[j] += 0.5 * (q1 + q_total) * dt;

                        t1 = ser.Times[i];
                        q1 = q_total;
                    }
                }

                dt = 86400.0 * (time2 - t1);
                q_total = ser.InterpolateTotal(time2, 0);
                totals[j] += 0.5 * (q1 + q_total) * dt;
            }
            return totals;
        }

        /// <summary>
        /// Writes a water-only balance from inputs: rain minus evaporation from the first
        /// atmospheric series times the whole grid area, plus the factored constant and series
        /// inflow volumes of each flow group. When both levels are given, it also compares the
        /// volumes below level1 and level2 across all cells.
        /// </summary>
        public static string MassBalanceWater(Model model, double time1, double time2, double level1 = double.NaN, double level2 = double.NaN)
        {
            double flow;
            double flood_sum = 0;
            StringWriter sw = new StringWriter();
            Report.WriteReportHeader(sw, "WATER FLOW MASS BALANCE", false);
            sw.WriteLine();

            Report.WriteTableRow(sw, "Run ID", model.RunID, true);
            Report.WriteTableRow(sw, "Work Path", model.WorkPath, false);
            Report.WriteTableRow(sw, "Time Window", string.Format("{0}\t{1}", time1, time2), false);

            double BaseTimeScale = 0.000001;  // cubic meters to million cubic meters

            double total_area = model.Grid.Area;

            double[,] results = AtmVolumes(model, time1, time2);

            if (results != null)
            {
                // Only row 0, the first atmospheric series, is used, and its totals are multiplied
                // by the whole grid area.
                double rainVol = total_area * results[0, 0];
                double evapVol = total_area * results[0, 1];

                Report.WriteTableRow(sw, "Regulated By EVAPSB (transposed to m2)", String.Format("{0:G}", total_area), false);
                Report.WriteTableRow(sw, "Total Precipitation for Site (m3)", String.Format("{0:G}", results[0, 0]), false);
                Report.WriteTableRow(sw, "Total Precipitation   (million m3)", String.Format("{0:G}", rainVol * BaseTimeScale), false);
                Report.WriteTableRow(sw, "Total Evaporation for Site (m3)", String.Format("{0:G}", results[0, 1]), false);
                Report.WriteTableRow(sw, "Total Evaporation       (million m3)", String.Format("{0:G}", evapVol * BaseTimeScale), false);

                flood_sum += rainVol - evapVol;
            }

            double[] FlowTotals = InflowVolumes(model, time1, time2);

            for (int m = 0; m < model.BcGroupFlow.Count; m++)
            {
                BoundaryGroup bg = model.BcGroupFlow[m];
                double flow_temp = 0;

                for (int n = 0; n < bg.Cells.Count; n++)
                {
                    BcFlowCell bc = (BcFlowCell)bg.Cells[n];

                    // The constant flow is applied over the whole window in seconds. For example,
                    // QSFACTOR 1, QSSE 2 and a one-day window give 172800.
                    flow = bc.QSFACTOR * bc.QSSE * 86400.0 * (time2 - time1);

                    if (bc.IQSERQ > 0)
                    {
                        // The factored constant flow and series volumes are summed per cell. The
                        // series index is 1-based.
                        flow += bc.QSFACTOR * FlowTotals[bc.IQSERQ - 1];
                    }

                    flow_temp = flow_temp + flow;
                }
                Report.WriteTableRow(sw, bg.Name, String.Format("{0:G}", flow_temp * BaseTimeScale), false);
                flood_sum = flood_sum + flow_temp;
            }

            Report.WriteTableRow(sw, "Total Inflow (+) and Wetting/Evaporation balance (million m3)", String.Format("{0:G}", flood_sum * BaseTimeScale), false);

            if (!double.IsNaN(level1) && !double.IsNaN(level2)) // Study of different level
            {
                // Each cell whose bed is below a level adds its area times the water depth up to
                // that level. For example, 100 m2 with BELV 1 and level 3 adds 200.
                double volume1 = model.Grid.Cells.Where(c => (c.BELV < level1)).Sum(c => c.DX * c.DY * (level1 - c.BELV));

                double volume2 = model.Grid.Cells.Where(c => (c.BELV < level2)).Sum(c => c.DX * c.DY * (level2 - c.BELV));

                double minus = (volume2 - volume1);

                Report.WriteTableRow(sw, "Increase Volume (m3)", String.Format("{0:G}", volume1 * BaseTimeScale), false);
                Report.WriteTableRow(sw, "Decrease Volume (m3)", String.Format("{0:G}", volume2 * BaseTimeScale), false);
                Report.WriteTableRow(sw, "Difference (m3)", String.Format("{0:G}", minus * BaseTimeScale), false);
                // The rate is printed as a magnitude per second over the window, whichever of
                // flood_sum and minus is larger, while the last row keeps the sign of flood_sum
                // minus minus.
                if (flood_sum > minus)
                {
                    Report.WriteTableRow(sw, "Total Inflow -> m3/s", String.Format("{0:G}", (flood_sum - minus) / (86400.0 * (time2 - time1))), false);
                }
                else
                {
                    Report.WriteTableRow(sw, "Total Inflow -> m3/s", String.Format("{0:G}", (minus - flood_sum) / (86400.0 * (time2 - time1))), false);
                }
                Report.WriteTableRow(sw, "Total Inflow (million m3)", String.Format("{0:G}", (flood_sum - minus) * BaseTimeScale), false);
            }

            sw.WriteLine();

            Report.WriteReportFooter(sw);

            return sw.ToString();
        }
        #endregion


    }
}
