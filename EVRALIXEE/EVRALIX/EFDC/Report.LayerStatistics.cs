/*
 * Builds plain-text statistics reports for a map layer at one time step, and a per-time-step
 * series of totals and volumes for the same kind of layer. The layer methods walk every grid cell,
 * or only the selected cells. They feed each cell through AddStatistics into a small table of
 * accumulators and running extremes, then finish it with ReportStatistics. The report methods
 * write their tables into a StringWriter through WriteReportHeader, WriteTableRow and either a
 * footer or a closing line. The velocity report reads the velocity output, aggregates it over the
 * water column and collects speed, both components and two grid-aligned components solved per
 * cell. SettingUpWebBrowserPrintOption blanks the Internet Explorer page-setup header and footer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVRALIX.EFDC.Parameter;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public static partial class Report
    {
        /// <summary>
        /// Produces two tables for one time step: one over wet cells that have a value, and one
        /// over every listed cell. Feet models report in acres and feet; any other unit system uses
        /// square kilometres and metres.
        /// </summary>
        static string Layer_Report_Statistics(Model model, Selection selection, int time_start, double theDay, object lyr, bool isSeparated = true)
        {
            Units areaUnits;
            Units lengthUnits;

            if (model.Units == UnitSystem.Feet)
            {
                areaUnits = new UnitAreaAcre();
                lengthUnits = new UnitLengthFoot();
            }
            else
            {
                areaUnits = new UnitAreaSqKilometer();
                lengthUnits = new UnitLengthMeter();
            }

            // With no depth field for this time the method returns an empty string and writes no
            // report.
            float[] h = model.Results.GetWaterDepth(theDay, time_start, null);
            if (h == null)
            {
                return "";
            }

            double lysfactor = 1f;
            float v = 0;
            int option = 0;
            float[] data = null;

            // A lyr that is not an EFDC_Layer makes the as-cast null, and the Parameter access
            // then throws.
            EVRALIX.EFDC.Parameter.Parameter pp = (lyr as EFDC_Layer).Parameter;
            Group groupid = pp.Group;
            float[] PartVol = null;

            // Only EE_Surface supplies a layer option, so LPTLayer keeps option 0 and a factor of
            // 1. Any other layer type leaves data null, every v becomes NaN, and no cell counts as
            // wet.
            if (lyr is EE_Surface)
            {
                data = (lyr as EE_Surface).Data;
                option = (lyr as EE_Surface).LayerOption;
            }
            else if (lyr is LPTLayer)
            {
                data = (lyr as LPTLayer).Data;
            }

            // The LPT group forces option 0 even on an EE_Surface and picks up the per-cell
            // particle volumes summed below.
            if (pp.Group == Group.LPT)
            {
                option = 0;
                PartVol = (pp as LagrangianParticleTracking).Volume;
            }

            // Rows 1 to 3 have column 0 as an accumulator and columns 1 and 2 seeded at the
            // opposite extremes, so the first value seen replaces them. Row 0 stays zero here and
            // holds the cell count in column 0 and, for the wet table, the particle volume sum in
            // column 2.
            double[,] result = new double[4, 3];
            double[,] result_wet = new double[4, 3];

            for (int i = 1; i < 4; i++)
            {
                result[i, 0] = 0; result[i, 1] = double.MaxValue; result[i, 2] = double.MinValue;
                result_wet[i, 0] = 0; result_wet[i, 1] = double.MaxValue; result_wet[i, 2] = double.MinValue;
            }

            List<Cell> lis = model.Grid.Cells;
            // A non-empty selection replaces the whole grid, and its objects must all be Cell or
            // the Cast throws.
            if (selection != null && selection.Objects != null && selection.Objects.Count > 0)
            {
                lis = selection.Objects.Cast<Cell>().ToList();
            }

            int ID = 0;

            foreach (Cell cell in lis)
            {
                // Cell IDs are 1-based; ID indexes the depth, data, particle volume and grid cell
                // arrays.
                ID = cell.ID - 1;
                lysfactor = (option == 0) ? 1f : model.Grid.DZCK(ID, option);

                v = (data == null) ? float.NaN : data[ID];

                // The all-cells table counts and accumulates every listed cell, dry or NaN
                // included.
                result[0, 0]++;
                AddStatistics(groupid, model.Grid.Cells[ID], lysfactor, h[ID], v, ref result);

                // A cell is wet only when its depth is strictly above model.HOFF and its value is
                // not NaN.
                if (h[ID] > model.HOFF && !float.IsNaN(v))
                {
                    result_wet[0, 0]++;
                    AddStatistics(groupid, model.Grid.Cells[ID], lysfactor, h[ID], v, ref result_wet);
                    if(PartVol != null && !float.IsNaN(PartVol[ID]))
                    {
                        result_wet[0, 2] += PartVol[ID];
                    }
                }
            }

            // The all-cells table is finished without data and the wet table with it, so the two
            // tables are finished differently.
            ReportStatistics(groupid, option, null, ref result);
            ReportStatistics(groupid, option, data, ref result_wet);

            string FORMATstr2 = EVRALIX.EFDC.Properties.Resources.STR_014;
            StringWriter sw = new StringWriter();
            WriteReportHeader(sw, "Layer Statistics", isSeparated);

            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_017);

            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_100 + model.RunTitle + EVRALIX.EFDC.Properties.Resources.STR_155);

            double[,] r = result_wet;
            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_103, model.Timing.DateBase.AddDays(theDay).ToString(EVRALIX.EFDC.Properties.Resources.STR_101), true);

            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_018);

            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_104, r[0, 0].ToString(EVRALIX.EFDC.Properties.Resources.STR_014), true);

            // The area row reads result[0, 1] from the all-cells table, while the other rows of
            // this section come from the wet table r.
            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_105, areaUnits.Abbr), areaUnits.FromBase(result[0, 1]).ToString(FORMATstr2), true);
            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_106, r[0, 2].ToString(FORMATstr2), true);

            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_107, lengthUnits.Abbr), lengthUnits.FromBase(r[1, 0]).ToString(FORMATstr2), true);
            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_108, lengthUnits.Abbr), lengthUnits.FromBase(r[1, 1]).ToString(FORMATstr2), true);
            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_109, lengthUnits.Abbr), lengthUnits.FromBase(r[1, 2]).ToString(FORMATstr2), true);

            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_110, lengthUnits.Abbr), lengthUnits.FromBase(r[2, 0]).ToString(FORMATstr2), true);
            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_111, lengthUnits.Abbr), lengthUnits.FromBase(r[2, 1]).ToString(FORMATstr2), true);
            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_112, lengthUnits.Abbr), lengthUnits.FromBase(r[2, 2]).ToString(FORMATstr2), true);
            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_019);

            // LPT layers get a single line showing only the row 3 total, with no minimum or
            // maximum rows.
            if (pp.Group != Group.LPT)
            {
                sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_024, pp.NameWithUnits());

                WriteTableRow(sw, Properties.Resources.STR_113, pp.DisplayUnits.FromBase(r[3, 0]).ToString(FORMATstr2), true);
                WriteTableRow(sw, Properties.Resources.STR_114, pp.DisplayUnits.FromBase(r[3, 1]).ToString(FORMATstr2), true);
                WriteTableRow(sw, Properties.Resources.STR_115, pp.DisplayUnits.FromBase(r[3, 2]).ToString(FORMATstr2), true);
            }
            else
            {
                sw.WriteLine(string.Format("{0}: {1}", pp.NameWithUnits(), pp.DisplayUnits.FromBase(r[3, 0]).ToString(FORMATstr2)));
            }

            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_020);

            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_021);

            // The second section repeats the count and length rows from the all-cells table but
            // has no parameter rows.
            r = result;

            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_104, r[0, 0].ToString(EVRALIX.EFDC.Properties.Resources.STR_014), true);
            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_107, lengthUnits.Abbr), lengthUnits.FromBase(r[1, 0]).ToString(FORMATstr2), true);
            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_108, lengthUnits.Abbr), lengthUnits.FromBase(r[1, 1]).ToString(FORMATstr2), true);
            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_109, lengthUnits.Abbr), lengthUnits.FromBase(r[1, 2]).ToString(FORMATstr2), true);

            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_110, lengthUnits.Abbr), lengthUnits.FromBase(r[2, 0]).ToString(FORMATstr2), true);
            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_111, lengthUnits.Abbr), lengthUnits.FromBase(r[2, 1]).ToString(FORMATstr2), true);
            WriteTableRow(sw, string.Format(EVRALIX.EFDC.Properties.Resources.STR_112, lengthUnits.Abbr), lengthUnits.FromBase(r[2, 2]).ToString(FORMATstr2), true);

            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_022);
            // A separate report closes with the footer. An embedded one ends with the same line
            // the separated header opens with.
            if (isSeparated)
            {
               WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_25);
            }

            return sw.ToString();
        }

        /// <summary>
        /// Writes to rows 0 to 4: speed, the two input components, and the two components solved
        /// against the cell's CUE, CVE, CUN and CVN coefficients. A cell with either component NaN
        /// leaves the table unchanged.
        /// </summary>
        static void layers_Report_VELocity_Aggregation(Cell cell, double lysfactor, float v, float u, float v1, ref double[,] result)
        {
            if (float.IsNaN(u) == false && float.IsNaN(v1) == false)
            {
                // For u 3 and v1 4, s is 5.
                double s = Math.Sqrt(u * u + v1 * v1);

                /// Speed, U, V
                SetValue(ref result, 0, s);
                SetValue(ref result, 1, u);
                SetValue(ref result, 2, v1);

                float s1 = 0f, s2 = 0f;

                // s1 and s2 solve u = CUE*s1 + CVE*s2 and v1 = CUN*s1 + CVN*s2 by Cramer's rule.
                // With CUE 1, CVE 0, CUN 0 and CVN 1 they equal u and v1. When CUE is about zero,
                // s1 is solved from the second equation instead.
                if (Math.Abs(cell.CUE) > 1e-24)
                {
                    // Both branches compute s2 the same way; only s1 differs. For CUE 0, CVE 1,
                    // CUN 1 and CVN 0, s2 = -(0 + u)/(-1) = u and s1 = (v1 - u*0)/1 = v1, so the
                    // two inputs swap.
                    s2 = -(-v1 * cell.CUE + u * cell.CUN) / (-cell.CVE * cell.CUN + cell.CVN * cell.CUE);
                    s1 = (u - s2 * cell.CVE) / cell.CUE;
                }
                else
                {
                    s2 = -(-v1 * cell.CUE + u * cell.CUN) / (-cell.CVE * cell.CUN + cell.CVN * cell.CUE);
                    s1 = (v1 - s2 * cell.CVN) / cell.CUN;
                }

                /// M, N
                SetValue(ref result, 3, s1);
                SetValue(ref result, 4, s2);
            }
        }

        /// <summary>
        /// Reports speed and component statistics for the velocity field at time_start, aggregated
        /// over the water column by the layer's option and level. Values are printed as stored,
        /// with no unit conversion.
        /// </summary>
        static string Layer_VELocity_Red_Statistics(Model model, Selection selection, int time_start, double theDay, object lyr, bool isSeparated = true)

        {
            // Returns an empty string when velocity output is not ready, when the depth is missing
            // or when the field cannot be read.
            if (!model.Results.IsOutputVelReady) return "";

            // A direct cast, so a lyr of another type throws InvalidCastException here.
            EFDC_Layer e = (EFDC_Layer)lyr;
            int option = e.LayerOption;
            object l1 = e.Level;

            float[] h = model.Results.GetWaterDepth(theDay, time_start, null);
            if (h == null) return "";
            float[] hb = model.Results.GetBottomElevation(theDay, time_start, null);

            OutputVel Vel1 = model.Results.OutputVel;

            // The finally block closes the velocity output even if reading the field throws.
            Vel1.Open(false);
            float[][][] R1;
            try
            {
                R1 = Vel1.GetVelocityField(model.Grid, time_start, null);
            }
            finally
            {
                Vel1.Close();
            }

            if (R1 == null) return "";

            // RAV[0] and RAV[1] hold the two aggregated components per cell, indexed by 0-based
            // cell ID.
            float[][] RAV = VerticalAggregation.WaterColumnAggregationField(model, option, R1, h, hb, l1);

            double lysfactor = 1f;
            float u1 = 0f, u2 = 0f;
            int lyr1 = 0;

            double[,] result = new double[5, 3];

            // All five rows are seeded, unlike the layer report, because row 0 holds speed rather
            // than a count.
            for (int i = 0; i < 5; i++)
            {
                result[i, 0] = 0; result[i, 1] = double.MaxValue; result[i, 2] = double.MinValue;
            }

            List<Cell> lis = model.Grid.Cells;
            if (selection != null && selection.Objects != null && selection.Objects.Count > 0)
            {
                lis = selection.Objects.Cast<Cell>().ToList();
            }

            int ID = 0, icount = 0;

            foreach (Cell cell in lis)
            {
                // Cell IDs are 1-based, so subtracting one gives the index into RAV, h and the
                // grid cells.
                ID = cell.ID - 1;

                lysfactor = (lyr1 == 0) ? 1f : model.Grid.DZCK(ID, lyr1);


                u1 = RAV[0][ID];
                u2 = RAV[1][ID];
                // icount counts every visited cell, including those skipped by the NaN test inside
                // the aggregation.
                icount++;

                layers_Report_VELocity_Aggregation(model.Grid.Cells[ID], lysfactor, lyr1 * h[ID], u1, u2, ref result);

            }

            // Column 0 is divided by the number of visited cells. For example, speeds summing to
            // 10 over 4 cells give 2.5. An empty cell list gives 0/0, which is NaN.
            for (int i = 0; i < 5; i++)
            {
                result[i, 0] = result[i, 0] / icount;
            }

            string FORMATstr2 = EVRALIX.EFDC.Properties.Resources.STR_014;
            StringWriter sw = new StringWriter();

            WriteReportHeader(sw, EVRALIX.EFDC.Properties.Resources.STR_217, isSeparated);
            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_220);
            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_100 + model.RunTitle + EVRALIX.EFDC.Properties.Resources.STR_155);

            double[,] r = result;
            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_103, model.Timing.DateBase.AddDays(theDay).ToString(EVRALIX.EFDC.Properties.Resources.STR_101), true);
            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_211, icount.ToString(EVRALIX.EFDC.Properties.Resources.STR_014), true);

            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_237);

            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_233, r[0, 1].ToString(FORMATstr2), true);
            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_234, r[0, 2].ToString(FORMATstr2), true);
            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_235, r[0, 0].ToString(FORMATstr2), false);

            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_238);

            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_218, r[1, 1].ToString(FORMATstr2), true);
            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_219, r[1, 2].ToString(FORMATstr2), true);
            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_235, r[1, 0].ToString(FORMATstr2), true);

            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_239);

            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_216, r[2, 1].ToString(FORMATstr2), true);
            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_228, r[2, 2].ToString(FORMATstr2), true);
            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_235, r[2, 0].ToString(FORMATstr2), true);

            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_240);

            WriteTableRow(sw, Properties.Resources.STR_241, r[3, 1].ToString(FORMATstr2), true);
            WriteTableRow(sw, Properties.Resources.STR_242, r[3, 2].ToString(FORMATstr2), true);
            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_235, r[3, 0].ToString(FORMATstr2), true);

            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_243);

            WriteTableRow(sw, Properties.Resources.STR_244, r[4, 1].ToString(FORMATstr2), true);
            WriteTableRow(sw, Properties.Resources.STR_245, r[4, 2].ToString(FORMATstr2), true);
            WriteTableRow(sw, EVRALIX.EFDC.Properties.Resources.STR_235, r[4, 0].ToString(FORMATstr2), true);

            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_246);

            if (isSeparated)
            {
               WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_25);
            }

            return sw.ToString();
        }
        /// <summary>
        /// Return N x 3 array. N is end - start
        /// The first dimension is time index
        /// The second dimension is time index, total and volume
        /// </summary>
        /// <param name="model"></param>
        /// <param name="selection"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="lyr"></param>
        /// <returns></returns>
        public static float[,] Stat_Volume(Model model, Selection selection, int start, int end, object lyr, bool isMass, IODiagnostic m_diag = null)
        {
            // Any lyr that is not an EFDC_Layer returns null. If end is less than start, the
            // negative size makes the array allocation throw.
            if (!(lyr is EFDC_Layer)) return null;
            EFDC_Layer layer1 = lyr as EFDC_Layer;

            int ncount = end - start;
            float[,] result = new float[ncount, 3];
            float[] data = null;

            double lysfactor = 1f;
            int option = 0;
            int n;
            float v = 0;
            double sum = 0;
            double v1 = 0;

            // Time values come from the water surface output and are indexed by the absolute step
            // n, so start + ncount must stay within t1.
            double[] t1 = model.Results.GetTimes(model.Results.OutputWS);
            // dt is used only in the salinity mass formula below.
            double dt = 2160.0f;

            float[] PartVol = null;
            // Clears the escape flag so an escape from an earlier run does not stop this loop at
            // once.
            Utilities.isEscape = false;

            if (m_diag != null) { m_diag.Reset(ncount); }

            for (int i = 0; i < ncount; i++)
            {
                // On escape the loop stops. Rows from i onward stay all zero, including their
                // index column.
                if (Utilities.AskToESC() || Utilities.isEscape) { ncount = i - 1; break; }

                n = i + start;

                // A missing depth field skips the step and leaves its row all zero.
                float[] hd = model.Results.GetWaterDepth(t1[n], n, null);
                if (hd == null) continue;
                lysfactor = 1f;
                v = 0;
                data = null;

                EVRALIX.EFDC.Parameter.Parameter pp = layer1.Parameter;


                // The layer is rebuilt for step n before its Data is read, so the values match the
                // depths in hd. pp was taken before this call.
                if (layer1 is EE_Surface || layer1 is LPTLayer)
                {
                    double today = layer1.Model.Results.Times[n];
                    EFDC_Layers.ChangeViewOptions(layer1.ID, layer1.Model, pp.ID, today, n, layer1.LayerOption, layer1.Level, ref layer1,
                        layer1.ClassOption, layer1.StationId, layer1.BlockTimeId, layer1.ToxicOption, layer1.WQOption, layer1.DOCutoff, layer1.TimeOption, layer1.TimeLen, m_diag, false);

                    if (layer1 is LPTLayer)
                    {
                        data = (layer1 as LPTLayer).Data;
                    }
                    else
                    {
                        data = (layer1 as EE_Surface).Data;
                        // option and PartVol are declared outside the loop, so values set in one
                        // step carry into later steps.
                        option = (layer1 as EE_Surface).LayerOption;
                    }
                }

                if (pp.Group == Group.LPT)
                {
                    option = 0;
                    PartVol = (pp as LagrangianParticleTracking).Volume;
                }

                // A fresh table for each step. Row 0 gathers the wet-cell count and the particle
                // volume sum.
                double[,] r = new double[4, 3];

                for (int j = 1; j < 4; j++)
                {
                    r[j, 0] = 0; r[j, 1] = double.MaxValue; r[j, 2] = double.MinValue;
                }

                List<Cell> lis = model.Grid.Cells;
                if (selection != null) { if (selection.Objects != null) { if (selection.Objects.Count > 0) { lis = selection.Objects.Cast<Cell>().ToList(); } } }

                int ID = 0;
                foreach (Cell cell in lis)
                {
                    ID = cell.ID - 1;
                    // Only wet cells with a non-NaN value are counted, matching the wet table of
                    // the layer report.
                    if (hd[ID] > model.HOFF)
                    {
                        lysfactor = (option == 0) ? 1f : model.Grid.DZCK(ID, option);
                        v = (data == null) ? float.NaN : data[ID];

                        if (!float.IsNaN(v))
                        {
                            r[0, 0]++; AddStatistics(pp.Group, model.Grid.Cells[ID], lysfactor, hd[ID], v, ref r);

                            if(PartVol != null && !float.IsNaN(PartVol[ID]))
                            {
                                r[0, 2] += PartVol[ID];
                            }
                        }
                    }
                }

                ReportStatistics(pp.Group, option, data, ref r);

                sum = r[3, 0];
                v1 = r[0, 2];

                // Worked example with total 20 and volume 500: salinity gives 20*2160/1000*500 =
                // 21600, and any other parameter gives 20*500*0.001 = 10. Without isMass, sum
                // stays 20.
                if (isMass)
                {
                    if (pp.ID == Parameters.Salinity)
                    {
                        sum = sum * dt / 1000.0 * v1;
                    }
                    else
                    {
                        sum = (sum * v1 * 0.001);
                    }
                }

                // Each row holds the step offset i, the total and the particle volume sum. The
                // volume is 0 unless the parameter is in the LPT group.
                result[i, 0] = i; result[i, 1] = (float)sum; result[i, 2] = (float)v1;
                if (m_diag != null) { m_diag.UpdateText(ncount, i, -1, -1, true); }
            }

            return result;
        }

        /// <summary>
        /// Opens the current user's Internet Explorer PageSetup key for writing and empties its
        /// header and footer values. A missing key is not created, and nothing is written.
        /// </summary>
        public static void SettingUpWebBrowserPrintOption()
        {
            using (Microsoft.Win32.RegistryKey registrykey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer\PageSetup", true))
            {
                if (registrykey != null)
                {
                    registrykey.SetValue("header", "");
                    registrykey.SetValue("footer", "");
                }
            }
        }

        /// <summary>
        /// A separated report first gets a preamble block naming the application's base directory,
        /// with its title line repeated. Every report then gets the title line and a closing line.
        /// </summary>
        public static void WriteReportHeader(StringWriter sw, string title, bool isSeparated=false)
        {
            if (isSeparated)
            {
                sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_25);
                sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_27);
                sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_028, title);
                sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_26);

                // Only the title equal to STR_006 uses the STR_215 line; every other title uses
                // STR_248.
                if (title == EVRALIX.EFDC.Properties.Resources.STR_006)
                {
                    sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_215, AppDomain.CurrentDomain.BaseDirectory);
                }
                else
                {
                    sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_248, AppDomain.CurrentDomain.BaseDirectory);
                }
                sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_29);
                sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_25);
            }

            // This title line is written whether or not the report is separated, so a separated
            // report shows the title twice.
            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_028, title);
            sw.WriteLine(EVRALIX.EFDC.Properties.Resources.STR_026);
        }       
    }
}
