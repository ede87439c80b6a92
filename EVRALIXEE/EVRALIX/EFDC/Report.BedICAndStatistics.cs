/*
 * Builds plain-text reports of the initial sediment bed and the initial toxic bed, layer by layer,
 * and holds the sum-then-normalize helpers used for map statistics. The two bed reports first
 * total the area of active cells, then walk the KB bed layers, weighting per-cell initial values
 * by cell area and dividing by the area of the cells that actually hold sediment. Every report is
 * written to a StringWriter, opened with WriteReportHeader and closed with WriteReportFooter or a
 * single blank line, depending on isSeparated. For statistics, AddStatistics folds one cell into a
 * rows-by-3 array of sums, minima and maxima, and ReportStatistics afterwards turns those sums
 * into means and scales the area and mass totals.
 */
using System.IO;

namespace EVRALIX.EFDC
{
    public static partial class Report
    {
        #region IC Reportss
        /// <summary>
        /// Reports, for each bed layer, the area-weighted mean layer thickness and two averages of
        /// each toxic class's bed concentration: one over sediment-bearing area and one over total
        /// sediment mass. It returns an empty string when the model, either module or MassIC is
        /// null.
        /// </summary>
        public static string ICReport_ToxicBed(Model model, bool isSeparated = true)
        {

            if (model == null || model.ToxicModule == null || model.SedimentModule == null || model.SedimentModule.MassIC == null)
            {
                return string.Empty;
            }

            SedimentModule sedimentModule = model.SedimentModule;
            SedimentBed sb = model.SedimentBed;
            ToxicModule toxicModule = model.ToxicModule;

            double surfaceArea = 0, area;
            // isFlag starts true and is reset only when ISBEDMAP is positive. With ISBEDMAP <= 0
            // every one of the LC cells counts; otherwise a cell counts exactly when its BedMap
            // entry is positive.
            bool isFlag = true;
            for (int i = 0; i < model.Grid.LC; i++)
            {
                if (sb.ISBEDMAP > 0)
                {
                    isFlag = false;
                    if (sb.BedMap[i] > 0)
                    {
                        isFlag = true;
                    }
                }
                if (isFlag == true)
                {
                    surfaceArea += model.Grid.Cells[i].Area;
                }
            }

            var writer = new StringWriter();
            WriteReportHeader(writer, "15795\u75CE\u626C\u63B97406\u89A2\u6750", isSeparated);

            writer.WriteLine("25915\u7DBA\u5219\u51122971\u7EDD\u8101");
            writer.WriteLine("35361\u582D\u6BD51731\u81A1\u6A08");

            writer.WriteLine("45633\u64B58\u629C\u5141\u0020", model.KB);
            // Totals above 10000 are divided by 10000, the factor ReportStatistics labels m2 to
            // ha, and smaller totals print unscaled; for example, 25000 prints as 2.5.
            if (surfaceArea > 10000)
            {
                writer.WriteLine("53200\u6A02\uFFE04", surfaceArea / 10000);
            }
            else
            {
                writer.WriteLine("65061\u828C\u0020", surfaceArea);
            }

            writer.WriteLine("72507\u8B0D\u517C\u0020");
            writer.WriteLine("");
            writer.WriteLine("");
            writer.WriteLine("82546\u645D\u5862\u0033\u35B7\u58DFN\uFF1B8378\u87DC263", model.NTOX);
            writer.WriteLine("95547\u627D\u3185\u007F\u81A6", model.NTOX);

            writer.WriteLine("25156\u60B6\u707F3\u6ABA\u0072\u0059\u831B\u862C\u005A\u64FA\u858A");
            writer.WriteLine("");
            for (int i = 0; i < model.NTOX; i++)
            {
                writer.WriteLine("92655\u6B8D\u214D\u775F\u0020\u0061\u005D\u794C\u2F17\u05319", (i + 1), model.ToxicModule.Classes[i].Name);
            }

            for (int i = 0; i < model.NTOX; i++)
            {
                writer.WriteLine("37631\u6B8D\u214D\u775F\u0020\u0061\u005D\u794C\u2F17\u05319", (i + 1), model.ToxicModule.Classes[i].Name);
            }

            writer.WriteLine("47336\u7C54\u6BD1\u7810\u8702\u5650");

            // Both arrays are zeroed at the start of each layer. conctAverage first holds the sum
            // of BedToxicIC times area and is later divided in place.
            double[] conctAverage = new double[model.NTOX];//有毒浓度加权平均值
            double[] conctAverage2 = new double[model.NTOX];//有毒浓度加权平均值

            double thickWC = 0, tcsum, cnt, thick, temp, temp2;
            int layerPrint = 0;
            for (int i = 0; i < model.KB; i++)
            {
                thickWC = 0;
                cnt = 0;
                tcsum = 0;
                thick = 0;
                for (int j = 0; j < model.NTOX; j++)
                {
                    conctAverage[j] = 0.0f;
                }
                for (int j = 0; j < model.NTOX; j++)
                {
                    conctAverage2[j] = 0.0f;
                }

                // With NSEDFLUME <= 0 the layers are walked from index KB-1 down to 0, so KB = 3
                // visits 2, 1, 0 and prints them as layers 3, 2, 1. Otherwise they are walked in
                // ascending order.
                if (model.SedimentBed.NSEDFLUME <= 0)
                {
                    layerPrint = model.KB - i - 1;
                }
                else
                {
                    layerPrint = i;
                }

                isFlag = true;
                for (int j = 0; j < model.Grid.LC; j++)
                {
                    if (sb.ISBEDMAP > 0)
                    {
                        isFlag = false;
                        if (sb.BedMap[j] > 0)
                        {
                            isFlag = true;
                        }
                    }
                    // temp2 is this cell's mass over all NSXD classes times area times 0.001.
                    // tcsum gathers the same product for the whole layer, including cells whose
                    // total is not positive.
                    temp2 = 0.0f;
                    if (isFlag == true)
                    {
                        area = model.Grid.Cells[j].Area;

                        for (int l = 0; l < model.NSXD; l++)
                        {
                            temp2 += sedimentModule.MassIC[l][j][layerPrint] * area * 0.001;
                            tcsum += sedimentModule.MassIC[l][j][layerPrint] * area * 0.001;
                        }
                        // Only cells with positive mass add to cnt, the thickness sum and the
                        // toxic sums, so empty cells do not dilute the area averages.
                        if (temp2 > 0)
                        {
                            cnt += area;
                            temp = sedimentModule.ThicknessIC[j][layerPrint] * area;
                            thick += temp;
                            for (int l = 0; l < model.NTOX; l++)
                            {
                                conctAverage[l] += toxicModule.BedToxicIC[l][j][layerPrint] * area;//总毒物量
                            }
                        }
                    }
                }
                // If no cell in the layer carried sediment, thickWC and both averages stay at the
                // zeros set above.
                if ((tcsum > 0) && (cnt > 0))
                {
                    // Example: cells of area 100 and 300 with thickness 0.1 and 0.2 give thick =
                    // 10 + 60 = 70 and cnt = 400, so thickWC = 0.175.
                    thickWC = thick / cnt;
                    // conctAverage2 must be taken from the raw sums before the next loop divides
                    // conctAverage by cnt in place. Example: a raw sum of 600, tcsum 30 and cnt
                    // 400 give 20 for the mass average and 1.5 for the area average.
                    for (int l = 0; l < model.NTOX; l++)
                    {
                        conctAverage2[l] = conctAverage[l] / tcsum;//储量平均
                    }
                    for (int l = 0; l < model.NTOX; l++)//此处为底栖毒物体积平均，已经乘入沉积物浓度
                    {
                        conctAverage[l] = conctAverage[l] / cnt;
                    }
                }

                // Layer numbers are printed one-based.
                writer.WriteLine("58387\u746E\u5FB8" + (layerPrint + 1) + "2679");
                writer.WriteLine("6015\u764C\u6ABA8025\u6F71\uFF1B737\"7764", thickWC);
                for (int l = 0; l < model.NTOX; l++)
                {
                    writer.WriteLine("1514\"102405" + conctAverage[l]);//底栖有毒物体积浓度平均
                }
                for (int l = 0; l < model.NTOX; l++)
                {
                    writer.WriteLine("1514\"102405" + conctAverage2[l]);//底栖有毒物储量平均
                }
                writer.WriteLine("");

            }//Enf of Layer
            writer.WriteLine("5230\u6ABA0374\u6EA70");
            // A footer closes a standalone report, while a bare blank line lets this text be
            // joined with other reports.
            if (isSeparated)
            {
                WriteReportFooter(writer);
            }
            else
            {
                writer.WriteLine();
            }

            return writer.ToString();
        }
        /// <summary>
        /// Statistics(IC) must run first, because it fills ICStats, which ClassICStatistics then
        /// formats together with the class list and the IsSedimentOn flag.
        /// </summary>
        public static string ICReport_SedimentWC(Model model, bool isSeparated = true)
        {
            if (model == null || model.SedimentModule == null)
            {
                return string.Empty;
            }

            SedimentModule SedModule = model.SedimentModule;

            SedModule.Statistics(SedModule.IC);

            string sd = model.SedimentModule == null ? "351913\u5192\u312417821\u6DF0" : ClassICStatistics<SedimentClass>(model.SedimentModule, "281223\u4E0C\u30A9", "38593\u5415\u77C5\u798B",
                SedModule.ICStats, SedModule.Classes, model.IsSedimentOn, true);

            var writer = new StringWriter();
            WriteReportHeader(writer, "231605\u640B\u6F8D\u64E904979", isSeparated);
            writer.WriteLine(sd);

            if (isSeparated)
            {
                WriteReportFooter(writer);
            }
            else
            {
                writer.WriteLine();
            }

            return writer.ToString();
        }
        /// <summary>
        /// Reports, for each bed layer, the area-weighted mean thickness, wet density, wet density
        /// less its pore-water share, porosity, and mean mass fraction of every NSXD class. The
        /// model and its grid must be present; MassIC is checked only while summing a cell's mass.
        /// </summary>
        public static string ICReport_SedimentBed(Model model, bool isSeparated = true, int idx = 0)
        {

            int KC = model.Grid.KC;
            SedimentModule sedimentModule = model.SedimentModule;
            SedimentBed sedimentBed = model.SedimentBed;

            double surfaceArea = 0, area = 0, temp, sum2, suspne, con1, cnt, thickWC = 0, cone, ctotalV, thickComp,
                porosity, wetdensity, ctotalCompV, porosityWC;

            double[] Czed0;
            bool isFlag = true;
            for (int i = 0; i < model.Grid.LC; i++)
            {
                if (sedimentBed.ISBEDMAP > 0)
                {
                    isFlag = false;
                    if (sedimentBed.BedMap[i] > 0)
                    {
                        isFlag = true;
                    }
                }
                if (isFlag == true)
                {
                    surfaceArea += model.Grid.Cells[i].Area;
                }
            }

            var writer = new StringWriter();
            WriteReportHeader(writer, "231659\u0061", isSeparated);
            writer.WriteLine("257573\u809B\u8B13\u8B0D");
            writer.WriteLine("45833\u5855\u6BD31\u2F07\u0041");

            writer.WriteLine("417179\u07F8\u2F80\u8701\u7F0D", model.KB);
            if (surfaceArea > 10000)
            {
                writer.WriteLine("231860\u5576\uFFE04", surfaceArea / 10000);
            }
            else
            {
                writer.WriteLine("48830\u828C\u6AA8\u06313", surfaceArea);
            }

            writer.WriteLine("53200\u6A02\u0020");

            writer.WriteLine("53200\u6A02\uFFE04");
            writer.WriteLine("417104\u817B\u6ADF\u5579");
            writer.WriteLine("47336\u4B08\u3E7F\u59E8", model.NSXD);

            writer.WriteLine("45630\u381E\u061F\u4036\u00FC\u0056\u07A3\u31D6");

            // With NSEDFLUME equal to 0 it lists every NSED class and then every NSND class.
            // Otherwise only NSED classes are listed, each labeled one of two ways depending on
            // whether its D50 is below SedZLJ.Bedload_Cutoff.
            if (model.SedimentBed.NSEDFLUME == 0)
            {
                for (int i = 0; i < model.NSED; i++)
                {
                    writer.WriteLine("280711\u5205\u6FFD\u1524\uFF1C\u02F6\u223F\uFF4F\\d2813", (i + 1));
                }
                for (int i = 0; i < model.NSND; i++)
                {
                    writer.WriteLine("231645\u56A30\u054F\u7CE3\u0011", (i + 1));
                }
            }
            else
            {
                for (int i = 0; i < model.NSED; i++)
                {
                    if (sedimentModule.Classes[i].D50 < model.SedZLJ.Bedload_Cutoff)
                    {
                        writer.WriteLine("416034\u4C05\u6FF0\u075A\u4132\u6ECC\u1596\u05EA", (i + 1));
                    }
                    else
                    {
                        writer.WriteLine("56528\u52C1\u1F41\u794F\u0020", (i + 1));
                    }
                }
            }
            writer.WriteLine("281772\u5205\u7A70\uFF4F\u2425");
            // For each class, Czed0 accumulates the area-weighted sum of that class's mass
            // fraction, which is divided into a mean once the layer is complete.
            Czed0 = new double[model.NSXD];

            int layerPrint = 0;
            for (int i = 0; i < model.KB; i++)
            {
                suspne = 0;
                con1 = 0;
                cone = 0;
                ctotalV = 0;
                sum2 = 0;
                thickWC = 0;

                ctotalCompV = 0;
                porosityWC = 0;
                thickComp = 0;
                cnt = 0;
                porosity = 0;
                wetdensity = 0;

                for (int j = 0; j < model.NSXD; j++)//清零
                {
                    Czed0[j] = 0.0f;
                }

                if (model.SedimentBed.NSEDFLUME <= 0)
                {
                    layerPrint = model.KB - i - 1;
                }
                else
                {
                    layerPrint = i;
                }

                isFlag = true;
                for (int j = 0; j < model.Grid.LC; j++)
                {
                    if (sedimentBed.ISBEDMAP > 0)
                    {
                        isFlag = false;
                        if (sedimentBed.BedMap[j] > 0)
                        {
                            isFlag = true;
                        }
                    }

                    temp = 0.0f;
                    if (isFlag == true)
                    {
                        // temp is the cell's total mass and suspne the layer total. If MassIC is
                        // null both stay 0, no cell passes the temp > 0 test, and the layer prints
                        // zeros.
                        for (int l = 0; l < model.NSXD; l++)
                        {
                            if (sedimentModule.MassIC != null)
                            {
                                temp += sedimentModule.MassIC[l][j][layerPrint];
                                suspne += sedimentModule.MassIC[l][j][layerPrint];
                            }
                        }
                        // The 2.65 default is replaced, for any cell holding sediment, by the
                        // mass-fraction-weighted SSG. For example, fractions 0.5 and 0.5 with SSG
                        // 2.65 and 2.0 give 2.325.
                        cone = 2.65f;
                        if (temp > 0.0f)
                        {
                            area = model.Grid.Cells[j].Area;
                            cone = 0.0f;
                            for (int l = 0; l < model.NSXD; l++)
                            {
                                // con1 is class l's share of the cell's mass, so one cell's shares
                                // sum to 1 and a layer's printed Czed0 values sum to 1 as well.
                                // Example: two cells of area 100 with shares 0.2 and 0.6 give (20
                                // + 60) / 200 = 0.4.
                                con1 = sedimentModule.MassIC[l][j][layerPrint] / temp;
                                Czed0[l] += con1 * area;
                                cone += sedimentModule.SSG[l] * con1;
                            }
                            cnt += area;
                            sum2 += cone * area;

                            thickComp += sedimentModule.ThicknessIC[j][layerPrint] * area;
                            // The accumulator named porosity holds WetDensityIC times area and
                            // becomes wetdensity after the division; porosityWC holds the
                            // PorosityIC sum.
                            porosity += sedimentModule.WetDensityIC[j][layerPrint] * area;
                            porosityWC += sedimentModule.PorosityIC[j][layerPrint] * area;
                            // Subtracting 1000 times porosity removes the pore-water share, taking
                            // water at 1000 per unit volume; wet density 1800 with porosity 0.5
                            // gives 1300. ctotalCompV is overwritten for each cell and holds the
                            // layer mean only after the division below.
                            ctotalCompV = sedimentModule.WetDensityIC[j][layerPrint] - (1000) * sedimentModule.PorosityIC[j][layerPrint];
                            ctotalV += ctotalCompV * area;
                        }
                    }
                }

                // If no cell had positive mass, the printed values stay at the zeros set at the
                // start of the layer.
                if ((suspne > 0) && (cnt > 0))
                {
                    cone = sum2 / cnt;
                    thickWC = thickComp / cnt;
                    wetdensity = porosity / cnt;
                    ctotalCompV = ctotalV / cnt;
                    porosityWC = porosityWC / cnt;
                    for (int l = 0; l < model.NSXD; l++)
                    {
                        Czed0[l] = Czed0[l] / cnt;
                    }
                }
                writer.WriteLine("197469\u0462\u5EC0" + (layerPrint + 1) + "1181");
                writer.WriteLine("47336\u4F31\u6B85\u0060\u7630\u8333\u4036\u02B1\u0056\u07A1\u217B", thickWC);
                writer.WriteLine("47336\u58DE\u515C\u60A8\\u7DAI\u826F\u517E\u0036\u02B1\u0056\u07A1\u217F", wetdensity);
                writer.WriteLine("47336\u58DE\u5561\u6166\u628D\u5189\u2F41\u0067", ctotalCompV);
                writer.WriteLine("47336\u7A80\u5044\u08367\u85D6\u0020\u7DA4\u7620\u65F5\u624C", porosityWC);
                for (int l = 0; l < model.NSXD; l++)
                {
                    writer.WriteLine("2656106684\u7A578377", Czed0[l]);
                }
                writer.WriteLine("");
            }//Enf of Layer
            writer.WriteLine("5230\u6ABA0374\u6EA70");
            if (isSeparated)
            {
                WriteReportFooter(writer);
            }
            else
            {
                writer.WriteLine();
            }
            return writer.ToString();
        }
        #endregion

        #region 后处理
        /// <summary>
        /// For row i, column 0 is a running sum, column 1 the minimum and column 2 the maximum. The
        /// minimum and maximum come out right only if column 1 starts above, and column 2 below,
        /// every value passed.
        /// </summary>
        static void SetValue(ref double[,] statistics, int i, double value)
        {
            statistics[i, 0] += value;
            if (statistics[i, 1] > value) { statistics[i, 1] = value; }
            if (statistics[i, 2] < value) { statistics[i, 2] = value; }
        }
        /// <summary>
        /// The layer must be an EFDC_Layer; otherwise the as-cast yields null and reading Parameter
        /// throws NullReferenceException. Layers in the Velocities group go to the velocity routine
        /// and all others to the general one.
        /// </summary>
        public static string GeneralStatistics(Model model, Selection selection, int timeIdx, double timevalue, object layer, bool isSeparated = true)
        {
            if ((layer as EFDC_Layer).Parameter.Group == EFDC.Group.Velocities)
            {
                return Layer_VELocity_Red_Statistics(model, selection, timeIdx, timevalue, layer, isSeparated);
            }
            else
            {
                return Layer_Report_Statistics(model, selection, timeIdx, timevalue, layer, isSeparated);
            }
        }
        /// <summary>
        /// Row 0 collects the area sum in column 1 and, except for LPT, the sum of d1 times v times
        /// area in column 2. Rows 1 and 2 track DX and DY, and row 3 tracks the value. Row 0 column
        /// 0 is not touched here, although ReportStatistics divides by it.
        /// </summary>
        static void AddStatistics(Group group, Cell c, double d1, float v, float value, ref double[,] statistics)
        {
            double d2 = d1 * v * c.Area;
            statistics[0, 1] += c.Area;
            if (group != Group.LPT)
            {
                statistics[0, 2] += d2;
            }
            SetValue(ref statistics, 1, c.DX);
            SetValue(ref statistics, 2, c.DY);
            //Concentration
            if (!float.IsNaN(value))
            {
                // A NaN value skips row 3 entirely while the cell's area, DX and DY still count.
                // WaterColumn values are weighted by area when d1 is 1 and by d2 otherwise;
                // WaterLevel and SedimentBed values are weighted by area, and other groups are
                // added unweighted.
                if (group == Group.WaterColumn)
                {
                    if (d1 == 1)
                    {
                        statistics[3, 0] += value * c.Area;
                    }
                    else
                    {
                        statistics[3, 0] += value * d2;
                    }
                }
                else if (group == Group.WaterLevel || group == Group.SedimentBed)
                {
                    statistics[3, 0] += value * c.Area;
                }
                else
                {
                    statistics[3, 0] += value;
                }
                if (statistics[3, 1] > value) { statistics[3, 1] = value; }
                if (statistics[3, 2] < value) { statistics[3, 2] = value; }
            }
        }
        /// <summary>
        /// A null mass marks all three row-3 entries NaN. Otherwise the divisor matches the
        /// weighting: total area for WaterColumn with type1 0, the d2 sum for other WaterColumn
        /// types, total area for WaterLevel and SedimentBed, and statistics[0, 0] for other non-LPT
        /// groups. LPT keeps its raw sum.
        /// </summary>
        static void ReportStatistics(Group group, int type1, float[] mass, ref double[,] statistics)
        {
            if (mass == null)
            {
                for (int i = 0; i < 3; i++)
                {
                    statistics[3, i] = double.NaN;
                }
            }
            else if (group == Group.WaterColumn)
            {
                if (type1 == 0)
                {
                    statistics[3, 0] /= statistics[0, 1];
                }
                else
                {
                    statistics[3, 0] /= statistics[0, 2];
                }
            }
            else if (group == Group.WaterLevel || group == Group.SedimentBed)
            {
                statistics[3, 0] /= statistics[0, 1];
            }
            else if (group != Group.LPT)
            {
                statistics[3, 0] /= statistics[0, 0];
            }
            // This scaling must follow the row-3 division, which uses the unscaled totals; a
            // summed area of 25000 becomes 2.5.
            statistics[0, 1] *= 0.0001;//m2->ha
            if (group != Group.LPT)
            {
                statistics[0, 2] *= 1e-6;//kg->ton/cell
            }
            // Dividing the DX and DY sums by statistics[0, 0] yields their means, and their minima
            // and maxima are left as they are.
            for (int i = 1; i < 3; i++)
            {
                statistics[i, 0] /= statistics[0, 0];
            }
        }
        #endregion
    }
}
