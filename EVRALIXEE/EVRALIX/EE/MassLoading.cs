/*
 * Builds a plain-text mass loading report for one chosen parameter over the window time1..time2,
 * where times are days after the model's base date. It first picks a print-time unit scale (qSign)
 * for that parameter. It then walks every flow boundary group and each of its cells, in one of two
 * ways. Constant-flux cells (IQSERQ == 0) multiply flow, concentration and elapsed seconds
 * directly. Series-driven cells call Integrate, which merges the time points, lets
 * MassBalance.Interpolate fill a flux at each one, and applies the trapezoid rule. Totals are
 * stored back on the model's flow series (Factor, Inflow) and groups (Volume), so those fields are
 * overwritten by each run and then printed.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;

namespace EVRALIX.EE
{
    /// <summary>
    /// Computes out-of-bound loadings along the WC
    /// </summary>
    public class MassLoading
    {
        // control compute massloading
        public static string ComputeMassLoading(Model model, Parameters parId, double time1, double time2, int clsId = 0,
            BackgroundWorker bw = null, DoWorkEventArgs e = null)
        {
            // qSign is applied only when printing, never during accumulation. It starts at 1, so
            // cases that leave it alone print raw totals: Evaporation, and Dye or Toxics with an
            // out-of-range class.
            double qSign = 1, rlt = 0, x, load;
            int i, iw, KL, KC, SI = 0;
            float qSrc;                     // direct Qsource
            // cBot and cTop start at 0, and only the VelFlow case sets cBot to 1. They are passed
            // on to Integrate as botC/topC.
            float cVal, cFlx, cmlt = 0, cBot = 0, cTop = 0;
            FlowDataSeries qSer = null;

            StringWriter sw = new StringWriter();

            EVRALIX.EFDC.Report.WriteReportHeader(sw, "Mass Loading Report", true);
            DateTime dt0 = model.Timing.DateBase;
            // time1 and time2 are day offsets from DateBase. For example, time1 = 10 prints the
            // base date plus ten days.
            sw.WriteLine("Analysis period: {0} ~ {1}", dt0.AddDays(time1), dt0.AddDays(time2));
            switch (parId)
            {
                case Parameters.Salinity:
                    sw.WriteLine("WQ Parameter and Loading Unit: Salt, KG");
                    qSign = 1e-6; // ppt -(KG/day); kg/s-> kg/d
                    break;
                case Parameters.Temperature:
                    sw.WriteLine("WQ Parameter and Loading Unit: Temperature, KCal");
                    qSign = 1;
                    break;
                case Parameters.Dye:
                    // clsId is 1-based. Zero or a value above NDYE gives the generic header and
                    // keeps qSign at 1.
                    if (clsId > 0 && clsId <= model.NDYE)
                    {
                        // Converts the 1-based clsId to the 0-based index into Classes.
                        DyeClass dye = model.DyeModule.Classes[clsId - 1];
                        sw.WriteLine("WQ Parameter and Loading Unit: Dye Class: {0}, KG", dye.Name);
                        qSign = 1e-6; //  KG (g/day)
                    }
                    else
                    {
                        sw.WriteLine("WQ Parameter and Loading Unit: Dye, KG");
                    }
                    break;
                case Parameters.SED:
                    sw.WriteLine("WQ Parameter and Loading Unit: Sediment, KG");
                    qSign = 1e-6; // SED (Kg/day)
                    break;
                case Parameters.Cohesive:
                    sw.WriteLine("WQ Parameter and Loading Unit: Cohesive Sediment, KG");
                    qSign = 1e-6;
                    break;
                case Parameters.SND:
                    sw.WriteLine("WQ Parameter and Loading Unit: Sand, KG");
                    qSign = 1e-6; // SND (Kg/day)
                    break;
                case Parameters.Toxics:
                    // Same 1-based class check as Dye, here against NTOX.
                    if (clsId > 0 && clsId <= model.NTOX)
                    {
                        ToxicClass toxic = model.ToxicModule.Classes[clsId - 1];
                        sw.WriteLine("WQ Parameter and Loading Unit: Toxics Class: {0}, KG", toxic.Name);
                        qSign = 1e-9; // KG (ng/day)
                    }
                    else
                    {
                        sw.WriteLine("WQ Parameter and Loading Unit: Toxics Class: KG");
                    }
                    break;
                case Parameters.TSS:
                case Parameters.WQ_ROC:
                case Parameters.WQ_LOC:
                case Parameters.WQ_DOC:
                case Parameters.PHYTO:
                case Parameters.WQ_NHX:
                case Parameters.WQ_NOX:
                case Parameters.PO4t:
                case Parameters.WQ_COD:
                case Parameters.WQ_DOX:
                case Parameters.WQ_LON:
                case Parameters.WQ_DON:
                case Parameters.WQ_LOP:
                case Parameters.WQ_DOP:
                case Parameters.CBODU:
                case Parameters.WQ_P4D:
                case Parameters.WQ_ROP:
                case Parameters.WQ_RON:
                case Parameters.WQ_SAA:
                case Parameters.NFXDG:
                case Parameters.NFXDB:
                case Parameters.NFXDR:
                    // test WQ and get dimensions
                    WaterQualityClass wq_cls = model.WQModule?.Classes[0];
                    // The parameter's description text becomes the header label for every
                    // water-quality case.
                    string wqVar = Utilities.GetDescription(parId);
                    sw.WriteLine("WQ Parameter and Loading Unit: {0}, KG", wqVar);
                    qSign = 1e-6; // (Kg/day)
                    break;

                case Parameters.VelFlow: // flow
                    sw.WriteLine("WQ Parameter and Loading Unit: Flow");
                    qSign = 1e-6;
                    break;
                case Parameters.Evaporation:
                    // Evaporation writes no unit line. Both load branches below also leave its
                    // load at 0.
                    break;
            }

            rlt = 0;
            qSrc = 0;
            cVal = 0; // default value
            // KL and KC are passed to every Integrate call as the layer bounds; KC is taken from
            // the grid.
            KL = 1;
            KC = model.Grid.KC;
            SI = 0;

            // reset flow series as test results
            foreach (FlowDataSeries qs in model.QSER)
            {
                // These fields are accumulated with += below, so they must be zeroed first.
                // Otherwise a second report would add onto the first one's totals.
                qs.Factor = 0;
                qs.Volume = 0;
                qs.Inflow = 0;
            }

            foreach (BoundaryGroup bcg in model.BcGroupFlow)
            {
                // SI counts groups from 1 for the progress percentage. With integer division, the
                // 3rd of 8 groups gives 100*3/8 = 37.
                SI++;
                // test work pending and esc pending
                if (!Utilities.ReportProgress("Working... ",
                                            100 * SI / model.BcGroupFlow.Count, bw, e))
                {
                    // Stopping here still prints the report, but only with the groups processed so
                    // far.
                    break;
                }
                if (Utilities.AskToESC("Program found isESC is true from AskToESC. Click Yes to confirm..."))
                {
                    break;
                }

                if (Utilities.isEscape)
                {
                    break;
                }

                // Also reports progress straight to the worker and honours a pending cancel
                // between groups.
                if (bw != null && bw.WorkerReportsProgress)
                {
                    bw.ReportProgress(100 * SI / model.BcGroupFlow.Count);
                    if (bw.CancellationPending)
                    {
                        break;
                    }
                }

                // x collects the load of every cell in the current group.
                x = 0;
                // exit from these foreach loops when necessary
                foreach (BcFlowCell bc in bcg.Cells)
                {
                    // Per-cell multiplier, used as the flow scale in both branches.
                    cmlt = bc.QSFACTOR;
                    load = 0;
                    // Constant-flux cell: the flow is QSSE times the factor, held for the whole
                    // window.
                    if (bc.IQSERQ == 0)  // direct flux, directly compute the source/sink WQ based on user input
                    {
                        qSrc = cmlt * bc.QSSE;
                        // Reset per cell, so any parameter without a matching case below gives a
                        // zero load. TSS, for instance, has no case here.
                        cVal = 0;
                        switch (parId)
                        {
                            case Parameters.VelFlow: // flow
                                cVal = 1;
                                break;
                            case Parameters.Evaporation:
                                break;
                            case Parameters.Salinity:
                                // Row 0 of the group's concentration arrays is the only row this
                                // branch reads.
                                cVal = bcg.SAL[0];
                                break;
                            case Parameters.Temperature:
                                cVal = bcg.TEM[0];
                                break;
                            case Parameters.Dye:
                                if (clsId > 0 && clsId <= model.NDYE)
                                {
                                    cVal = bcg.DYE[0, clsId - 1];
                                }
                                break;
                            case Parameters.SED:
                                cVal = 0;
                                // Total sediment adds every cohesive class and every non-cohesive
                                // class.
                                for (int si = 0; si < model.NSED; si++)
                                {
                                    cVal += bcg.SED[0, si];
                                }
                                for (int si = 0; si < model.NSND; si++)
                                {
                                    cVal += bcg.SND[0, si];
                                }
                                break;
                            case Parameters.Cohesive:
                                if (clsId > 0 && clsId <= model.NSED)
                                {
                                    cVal = bcg.SED[0, clsId - 1];
                                }
                                break;
                            case Parameters.SND:
                                if (clsId > 0 && clsId <= model.NSND)
                                {
                                    cVal = bcg.SND[0, clsId - 1];
                                }
                                break;
                            case Parameters.Toxics:
                                if (clsId > 0 && clsId <= model.NTOX)
                                {
                                    cVal = bcg.TOX[0, clsId - 1];
                                }
                                break;
                            case Parameters.WQ_ROC:
                            case Parameters.WQ_LOC:
                            case Parameters.WQ_DOC:
                            case Parameters.PHYTO:
                            case Parameters.WQ_NHX:
                            case Parameters.WQ_NOX:
                            case Parameters.PO4t:
                            case Parameters.WQ_COD:
                            case Parameters.WQ_DOX:
                            case Parameters.WQ_LON:
                            case Parameters.WQ_DON:
                            case Parameters.WQ_LOP:
                            case Parameters.WQ_DOP:
                            case Parameters.CBODU:
                            case Parameters.WQ_P4D:
                            case Parameters.WQ_ROP:
                            case Parameters.WQ_RON:
                            case Parameters.WQ_SAA:
                                // The enum value minus 1704 is used directly as the CWQ column for
                                // the listed water-quality parameters.
                                iw = (int)parId - 1704;
                                cVal = bcg.CWQ[0, iw];
                                break;
                            case Parameters.NFXDG:
                                cVal = 0;
                                // NFXDG sums CWQ columns 0 to 2.
                                for (int k = 0; k < 3; k++)
                                {
                                    cVal += bcg.CWQ[0, k];
                                }
                                break;
                            case Parameters.NFXDB:
                                // NFXDB sums columns 8 to 12. No reset is needed, because cVal was
                                // already set to 0 for this cell.
                                for (int k = 8; k < 13; k++)
                                {
                                    cVal += bcg.CWQ[0, k];
                                }
                                break;
                            case Parameters.NFXDR:
                                // NFXDR sums columns 4 to 7.
                                for (int k = 4; k < 8; k++)
                                {
                                    cVal += bcg.CWQ[0, k];
                                }
                                break;
                            case Parameters.Z0:
                                break;
                            case Parameters.IKHDIF:
                                break;
                            case Parameters.QVO:
                                break;
                            default:
                                break;
                        }

                        cFlx = qSrc * cVal;
                        // The load is the constant flux times the window in seconds. For example,
                        // qSrc = 2, cVal = 5 and a 1.5-day window give 2*5*129600 = 1,296,000.
                        load = 3600 * 24 * (time2 - time1) * cFlx;
                    }
                    else if (bc.IQSERQ > 0 && bc.IQSERQ <= model.QSER.Count)
                    {
                        // IQSERQ is a 1-based index into QSER. Cells with a negative index or one
                        // beyond the list match neither branch and add 0.
                        qSer = model.QSER[bc.IQSERQ - 1];
                        // The cell lookup's result is not kept.
                        model.Grid.Cell(bc.IQS, bc.JQS);
                        switch (parId)
                        {
                            case Parameters.VelFlow: // flow
                                // Flow uses a unit concentration. It passes no data series and
                                // sets isFlow, so Integrate takes its flow-only path.
                                cBot = 1;
                                load = Integrate<EFDC_DataSeries>(model, qSer, null, 0, 0, 
                                       time1, time2, cmlt, cBot, cBot, KL, KC, true);
                                break;
                            case Parameters.Salinity:
                                // ICSER, indexed by constituent type, gives a 1-based series
                                // number. If it is 0 or out of range, Integrate treats the call
                                // like the flow-only path with no concentration series.
                                load = Integrate<TransportDataSeries>(model, qSer, model.SSER, 
                                       bc.ICSER[(int)ConstituentType.Salinity], clsId, 
                                       time1, time2, cmlt, cBot, cTop, KL, KC);
                                break;
                            case Parameters.Temperature:
                                load = Integrate<TransportDataSeries>(model, qSer, model.TSER, 
                                       bc.ICSER[(int)ConstituentType.Temperature], clsId, 
                                       time1, time2, cmlt, cBot, cTop, KL, KC);
                                break;
                            case Parameters.Dye:
                                load = Integrate<ConcentrationDataSeries>(model, qSer, model.DSER, 
                                       bc.ICSER[(int)ConstituentType.Dye], clsId, 
                                       time1, time2, cmlt, cBot, cTop, KL, KC);
                                break;
                            case Parameters.Evaporation:
                                break;
                            case Parameters.SED:
                                load = 0;
                                // Each sediment class is integrated on its own, with i + 1 as the
                                // 1-based class id, and the results are summed.
                                for (i = 0; i < model.NSED; i++)
                                {
                                    load += Integrate<ConcentrationDataSeries>(model, qSer, model.SDSER, 
                                           bc.ICSER[(int)ConstituentType.Cohesive], i + 1,
                                           time1, time2, cmlt, cBot, cTop, KL, KC);
                                }
                                for (i = 0; i < model.NSND; i++)
                                {
                                    load += Integrate<ConcentrationDataSeries>(model, qSer, model.SNSER, 
                                           bc.ICSER[(int)ConstituentType.NonCohesive], i + 1,
                                           time1, time2, cmlt, cBot, cTop, KL, KC);
                                }
                                break;
                            case Parameters.Cohesive:
                                load = Integrate<ConcentrationDataSeries>(model, qSer, model.SDSER, 
                                       bc.ICSER[(int)ConstituentType.Cohesive], clsId,
                                       time1, time2, cmlt, cBot, cTop, KL, KC);
                                break;
                            case Parameters.SND:
                                load = Integrate<ConcentrationDataSeries>(model, qSer, model.SNSER, 
                                       bc.ICSER[(int)ConstituentType.NonCohesive], clsId,
                                       time1, time2, cmlt, cBot, cTop, KL, KC);
                                break;
                            case Parameters.Toxics:
                                load = Integrate<ConcentrationDataSeries>(model, qSer, model.TXSER, 
                                       bc.ICSER[(int)ConstituentType.Toxic], clsId,
                                       time1, time2, cmlt, cBot, cTop, KL, KC);
                                break;
                            case Parameters.TSS:
                            case Parameters.WQ_ROC:
                            case Parameters.WQ_LOC:
                            case Parameters.WQ_DOC:
                            case Parameters.PHYTO:
                            case Parameters.WQ_NHX:
                            case Parameters.WQ_NOX:
                            case Parameters.PO4t:
                            case Parameters.WQ_COD:
                            case Parameters.WQ_DOX:
                            case Parameters.WQ_LON:
                            case Parameters.WQ_DON:
                            case Parameters.WQ_LOP:
                            case Parameters.WQ_DOP:
                            case Parameters.CBODU:
                            case Parameters.WQ_P4D:
                            case Parameters.WQ_ROP:
                            case Parameters.WQ_RON:
                            case Parameters.WQ_SAA:
                            case Parameters.NFXDG:
                            case Parameters.NFXDB:
                            case Parameters.NFXDR:
                                // With water quality off or no module, the load for these
                                // parameters stays 0.
                                if (model.IsWaterQualityOn && model.WQModule != null)
                                {
                                    // clsId is replaced by the parameter's enum value, which is
                                    // the class id passed for water quality. The change lasts for
                                    // later cells, but with parId fixed only this case reads it.
                                    clsId = (int)parId;
                                    load = Integrate<WaterQualityDataSeries>(model, qSer, model.WQModule.CWQSR, 
                                           bc.ICSER[(int)ConstituentType.WQ], clsId,
                                           time1, time2, cmlt, cBot, cTop, KL, KC);
                                }
                                break;
                            case Parameters.Z0:
                                break;
                            case Parameters.IKHDIF:
                                break;
                            case Parameters.QVO:
                                break;
                            default:
                                break;
                        }
                        // A series shared by several cells sums their factors and loads. Only
                        // series-driven cells change these fields.
                        qSer.Factor += cmlt;
                        qSer.Inflow += (float)load;
                    }
                    // x includes loads from both branches, including the zero loads of unmatched
                    // cells.
                    x += load;
                }
                // Volume is reused to hold the group's unscaled load. qSign is applied only at
                // print time.
                bcg.Volume = (float)x; // total for this segment
                rlt += x;
            }

            sw.WriteLine("# -------------------------------------------------------------------");
            sw.WriteLine("# Out-of-Bound Source/Sink");
            SI = 0;
            sw.WriteLine("#    ID\t" + "Factor\t");
            foreach (FlowDataSeries qs in model.QSER)
            {
                // Series that no cell used print 0, because of the reset at the start.
                sw.WriteLine("\t{0}\t{1}\t{2}\t{3}", ++SI, qs.Name, qs.Factor, qSign * qs.Inflow);
            }
            sw.WriteLine("# -------------------------------------------------------------------");

            sw.WriteLine("# -------------------------------------------------------------------");
            sw.WriteLine("# Named Source/Sink Groups");
            SI = 0;
            sw.WriteLine("#    ID\t" + "Name\t" + "Units\t");
            foreach (BoundaryGroup bcg in model.BcGroupFlow)
            {
                 sw.WriteLine("\t{0}\t{1}\t{2}",++SI, bcg.Name, qSign * bcg.Volume);
            }
            // rlt sums the double group totals, while each group line prints a float. The grand
            // total can therefore differ from the sum of printed lines in the last digits.
            sw.WriteLine("\t{0}\t\t{1}", "Total Mass Loading", qSign * rlt);
            sw.WriteLine("# -------------------------------------------------------------------");
            EVRALIX.EFDC.Report.WriteReportFooter(sw);

            // Returns the whole report as one string. Nothing is written to disk here.
            return sw.ToString();
        }

        /// <summary>
        /// Integrates total mass inflow
        /// </summary>
        /// <param name="model"></param>
        /// <param name="qser"></param>
        /// <param name="data"></param>
        /// <param name="idx"></param>
        /// <param name="clsId"></param>
        /// <param name="time1"></param>
        /// <param name="time2"></param>
        /// <param name="factor"></param>
        /// <param name="KL"></param>
        /// <param name="isFlow"></param>
        /// <returns></returns>
        public static double Integrate<T>(Model model, FlowDataSeries qser, List<T> data, int idx, int clsId, 
            double time1, double time2, float factor, float botC, float topC, int KL, int KC, bool isFlow = false)
            where T : EFDC_DataSeries
        {
            // m stays 0 when a valid data series has no Times. The loop below is then skipped and
            // the result is 0.
            int i, m = 0;
            double rlt = 0, prevTime;
            float prevVal = 0;
            float[] cVal = null;
            // Seeding the grid with both window ends makes the integral start and stop exactly at
            // time1 and time2, even when no sample falls there.
            double[] times = new[] { time1, time2 };

            // Union drops exactly equal times, so a series point at time1 appears only once.
            times = times.Union(qser.Times).ToArray();

            // A non-null data list with idx outside 1..Count falls to the else branch and is
            // integrated with no concentration series.
            if (data != null && idx > 0 && idx <= data.Count)
            {
                T dts = data[idx - 1];
                if (dts.Times != null)
                {
                    times = times.Union(dts.Times).ToArray();
                    // Union keeps first-seen order, so sorting is needed before the trapezoid
                    // pass. The else branch sorts for the same reason.
                    Array.Sort(times);
                    m = times.Length;
                    // cVal holds one flux per merged time. MassBalance.Interpolate fills it
                    // through the ref argument.
                    cVal = new float[m];
                    MassBalance.Interpolate(qser, dts, clsId, times, ref cVal, time1, time2,
                                            factor, botC, topC, KL, KC, isFlow, model);
                }
            }
            else // qsource
            {
                Array.Sort(times);
                m = times.Length;
                cVal = new float[m];
                MassBalance.Interpolate(qser, null, clsId, times, ref cVal, time1, time2,
                                        factor, botC, topC, KL, KC, isFlow, model);
            }

            // Because time1 is in the grid, the first in-range point adds a zero-width step, and
            // prevVal = 0 never affects the sum.
            prevTime = time1;
            rlt = 0;
            prevVal = 0;
            for (i = 0; i < m; i++)
            {
                // Merged points from the series that fall outside the window are skipped. Example:
                // times {0,1,2} with fluxes {2,4,6} over 0..2 give 0 + 3 + 5 = 8.
                if (times[i] >= time1 && times[i] <= time2)
                {
                    rlt += (times[i] - prevTime) * (cVal[i] + prevVal) * 0.5;
                    prevTime = times[i];
                    prevVal = cVal[i];
                }
            }
            // The trapezoid widths are in days, so multiplying by 86400 turns them into seconds.
            // The example above returns 691,200.
            return 86400 * rlt;
        }
    } // MassLoading class
} // EVRALIX.EE namespace
