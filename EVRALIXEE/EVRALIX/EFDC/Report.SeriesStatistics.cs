/*
 * Builds text sections of a model input report: a list of control rules, the trigger table of one
 * rule, per-column statistics of a data series (plain, water-quality and per-class variants), and
 * initial-condition summaries for salinity, temperature, ice and water-quality classes. The
 * table-style methods all follow the same order: create a StringWriter, call WriteReportHeader,
 * write fixed-width rows, then call WriteReportFooter when isSeparated is true or write a blank
 * line otherwise, and return the collected text. Series statistics come from series.Statistics(t0,
 * t1) as a jagged array indexed by class, then column, then field. Field 0 is a count and field 1
 * a total. Field 2 is divided by the count to give a mean, and fields 3 and 4 are treated as
 * minimum and maximum. The initial-condition methods return a single row, an HTML fragment or an
 * empty string, so a caller can splice them into a larger table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace EVRALIX.EFDC
{
    public static partial class Report
    {
        #region Control Rules

        /// <summary>
        /// Display Control rules summary information
        /// </summary>
        /// <param name="model">EFDC model</param>
        /// <param name="name">Input file name</param>
        /// <param name="isSeparated">Set false if part of a longer report</param>
        public static string ControlRuleGroup(Model model, string name, bool isSeparated = true)
        {
            var sw = new StringWriter();
            // isSeparated is passed to the header here; the same flag later decides between the
            // shared footer and a plain blank line.
            WriteReportHeader(sw, name, isSeparated);
            // Counts every entry in model.QCTRULES; the loop below writes one row per entry in the
            // same order.
            sw.WriteLine("Number of Control Rules: {0}", model.QCTRULES.Count);
            sw.WriteLine();
            sw.WriteLine("                      Number of    \r\n   # Child Rule Name  Table Points \r\n----------------------------------");
            int i = 0;
            foreach (var ctrlRule in model.QCTRULES)
            {
                // Pre-increment numbers the rows from 1. The index is right-aligned in 4
                // characters, the name left-aligned in 19 and the trigger count right-aligned in
                // 9, so the values sit under the two-line header above.
                sw.WriteLine($"{++i,4} {ctrlRule.Name,-19}{ctrlRule.Trigger.Count,9}");
            }
            sw.WriteLine("----------------------------------");
            // With isSeparated true the section is closed with the shared footer; otherwise only a
            // blank line separates it from the next section of a combined report.
            if (isSeparated)
                WriteReportFooter(sw);
            else
                sw.WriteLine();
            return sw.ToString();
        }

        /// <summary>
        /// Display Control rule summary information
        /// </summary>
        /// <param name="model">EFDC model</param>
        /// <param name="controlRule">Control Rule to report</param>
        /// <param name="isSeparated">Set false if part of a longer report</param>
        public static string ControlRuleStatistic(Model model, ControlRules controlRule, bool isSeparated = true)
        {
            var sw = new StringWriter();
            WriteReportHeader(sw, controlRule.Name, isSeparated);
            // The number printed is the count of trigger entries of this one rule, which is also
            // the number of rows that follow.
            sw.WriteLine("Number of Control Rules: {0}", controlRule.Trigger.Count);
            sw.WriteLine();
            sw.WriteLine("   Min    Max     Height   Width    Sill    Rate    ID\r\n-------------------------------------------------");
            foreach (var op in controlRule.Trigger)
                sw.WriteLine("{0,6} {1,6} {2,8} {3,8} {4,8} {5,8} {6,3}", op.Threshold, op.State, op.Height, op.Width, op.Sill, op.Rate, op.CurveID);
            sw.WriteLine("-------------------------------------------------");
            if (isSeparated)
                WriteReportFooter(sw);
            else
                sw.WriteLine();
            return sw.ToString();
        }

        #endregion

        #region Data Series

        /// <summary>
        /// Display Data series summary information
        /// </summary>
        /// <param name="model">EFDC model</param>
        /// <param name="series">Data series to show</param>
        /// <param name="isSeparated">Set false if part of a longer report</param>
        /// /// <param name="aggr">Aggregated statistics for spatial varying time series: 0-mean, 1-max, 2-min</param>
        public static string DataSeriesStatistics(Model model, EFDC_DataSeries series, int aggr = 1, bool modelTime = false, bool isSeparated = true)
        {
            var nTimeSteps = series.ClassCnt;
            var nCols = series.ColCnt;
            // The default window spans the whole double range, so Statistics covers every record;
            // with modelTime the window narrows to the model's TBEGIN to TEND.
            double t0 = double.MinValue;
            double t1 = double.MaxValue;
            if (modelTime)
            {
                t0 = model.Timing.TBEGIN;
                t1 = model.Timing.TEND;
            }
            // Indexed as stats[class][column][field]; only class 0 is read below.
            var stats = series.Statistics(t0, t1);

            // Replaced by each column's own format inside the loop; after the loop it holds the
            // last column's format, which the spatial summary row reuses.
            string format = "0.00000";
            var sw = new StringWriter();
            WriteReportHeader(sw, series.Name, isSeparated);
            // Start and End are the first and last entries of Times, printed only when the series
            // has time records.
            if (series.Times != null && series.Times.Length > 0)
            {
                sw.WriteLine("                                                          Standard");
                sw.WriteLine($"       Start: {series.Times[0]}");
                sw.WriteLine($"         End: {series.Times[series.Times.Length - 1]}");
                sw.WriteLine("        Count             Total   Average  Deviation       Min       Max");
                sw.WriteLine("------------  ---------------  --------  ---------  --------  --------");
            }

            sw.WriteLine();
            sw.WriteLine("     Series Name    Units    Count             Total   Average  Deviation       Min       Max\r\n          ------  --------  ---------  --------  ---------  --------");
            double[] sumary = new double[5];
            // Only the first class of the series is reported; stype stays 0 for the whole loop.
            var stype = 0;
            for (int k = 0; k < nCols; k++)
            {
                // Field 2 is converted in place from an accumulated sum to a mean by dividing by
                // the count; a zero count gives 0 instead of NaN from 0/0. Example: count 4 with
                // field 2 of 10 becomes 2.5. Because stats is modified, the later additions into
                // sumary[2] add means, not sums.
                if (stats[stype][k][0] > 0)
                {
                    stats[stype][k][2] = stats[stype][k][2] / stats[stype][k][0];
                }
                else
                {
                    stats[stype][k][2] = 0;
                }

                // Each column's own numeric format string is used for its mean, field 3 and field
                // 4.
                format = series.Formats[k];
                // skip k1 and kb columns
                if (series.Type == DataSeriesType.Control)
                {
                    // Control series write no rows for columns 3 and 4, but those columns still
                    // enter the summary accumulation below.
                    if (k != 3 && k != 4)
                        sw.WriteLine("{0,16}  {1,8} {2,10:F0}  {3,8:F2}  {4,9}  {5,8}  {6,8}", series.Columns[k], series.Units[k], stats[stype][k][0], stats[stype][k][1], stats[stype][k][2].ToString(format), stats[stype][k][3].ToString(format), stats[stype][k][4].ToString(format));
                }
                else if (series.Type == DataSeriesType.GroundWater)
                {
                    // For groundwater series whose iType is 1 the unit cell reads FRACTION in
                    // place of the column unit. The cast throws InvalidCastException if a
                    // GroundWater-typed series is not a GroundwaterDataSeries.
                    sw.WriteLine("{0,16}  {1,8} {2,10:F0}  {3,8:F2}  {4,9}  {5,8}  {6,8}", series.Columns[k], ((GroundwaterDataSeries)series).iType == 1 ? "FRACTION" : series.Units[k], stats[stype][k][0], stats[stype][k][1], stats[stype][k][2].ToString(format), stats[stype][k][3].ToString(format), stats[stype][k][4].ToString(format));
                }
                else
                {
                    sw.WriteLine("{0,16}  {1,8} {2,10:F0}  {3,8:F2}  {4,9}  {5,8}  {6,8}", series.Columns[k], series.Units[k], stats[stype][k][0], stats[stype][k][1], stats[stype][k][2].ToString(format), stats[stype][k][3].ToString(format), stats[stype][k][4].ToString(format));

                }

                // Count, total and mean are summed across columns, while fields 3 and 4 keep the
                // smallest minimum and largest maximum. The k < 1 test seeds both from the first
                // column, so the zero-initialised array does not bias them.
                for (int j = 0; j < 3; j++)
                {
                    sumary[j] += stats[stype][k][j];
                }
                if (k < 1 || sumary[3] > stats[stype][k][3])
                    sumary[3] = stats[stype][k][3];
                if (k < 1 || sumary[4] < stats[stype][k][4])
                    sumary[4] = stats[stype][k][4];
            }
            // A summary row is only considered when there is more than one column, and count and
            // total become per-column averages. Example: counts 10 and 10 with totals 50 and 30
            // give 10 and 40.
            if (nCols > 1)
            {
                sumary[0] = sumary[0] / nCols;
                sumary[1] = sumary[1] / nCols;
                double overallMin = 0;
                double overallMax = 0;
                // Count and total use fixed formats; the mean, minimum and maximum cells use the
                // last column's format string.
                string summaryFormat = "{0,-26} {1,10:F0}  {2,8:F2}  {3,9:" + format + "}  {4,8:" + format + "}  {5,8:" + format + "}";
                // Every pass compares against the same sumary values, so overallMin and overallMax
                // end equal to sumary[3] and sumary[4].
                for (int k = 0; k < nCols; k++)
                {
                    if (k < 1 || overallMin > sumary[3])
                        overallMin = sumary[3];
                    if (k < 1 || overallMax < sumary[4])
                        overallMax = sumary[4];
                }
                // Control and WithdrawReturn series get no summary row. aggr 0 writes Spatial Mean
                // with the mean of the column means, aggr 1 writes Spatial Maximum with the sum of
                // the column means, and any other aggr value writes nothing. Example: column means
                // 5 and 3 give 4 for aggr 0 and 8 for aggr 1.
                if (series.Type != DataSeriesType.Control && series.Type != DataSeriesType.WithdrawReturn)
                {
                    if (aggr == 0)
                        sw.WriteLine(summaryFormat, "Spatial Mean", sumary[0], sumary[1], sumary[2] / nCols, sumary[3], sumary[4]);
                    else if (aggr == 1)
                        sw.WriteLine(summaryFormat, "Spatial Maximum", sumary[0], sumary[1], sumary[2], overallMin, overallMax);
                }
            }
            sw.WriteLine("----------------------------------------------------------------------------------------------");
            if (isSeparated)
                WriteReportFooter(sw);
            else
                sw.WriteLine();
            return sw.ToString();
        }

        /// <summary>
        /// Display Data series summary information
        /// </summary>
        /// <param name="series">Data series to show</param>
        /// <param name="classes">Corresponding model-specific data to relate to data series columns</param>
        /// <param name="isSeparated">Set false if part of a longer report</param>
        /// <param name="aggr">Aggregated statistics for spatial varying time series: 0-mean, 1-max, 2-min</param>
        public static string WQDataSeriesStatistics<T>(Model model, EFDC_DataSeries series, List<T> classes, int aggr = 1, bool modelTime = false, bool isSeparated = true) where T : WaterColumnClass
        {
            var nTimeSteps = series.ClassCnt;
            var nCols = series.ColCnt;
            double t0 = double.MinValue;
            double t1 = double.MaxValue;
            if (modelTime)
            {
                t0 = model.Timing.TBEGIN;
                t1 = model.Timing.TEND;
            }
            // Unlike the single-class report, this stats array is only read here; each mean is
            // computed inline without changing field 2.
            var stats = series.Statistics(t0, t1);
            var sw = new StringWriter();
            WriteReportHeader(sw, series.Name, isSeparated);
            if (series.Times != null && series.Times.Length > 0)
            {
                sw.WriteLine("                                                          Standard");
                sw.WriteLine($"       Start: {series.Times[0]}");
                sw.WriteLine($"         End: {series.Times[series.Times.Length - 1]}");
                sw.WriteLine("        Count             Total   Average  Deviation       Min       Max");
                sw.WriteLine("------------  ---------------  --------  ---------  --------  --------");
            }
            sw.WriteLine();
            double[] sumary = new double[5];
            // serIndex numbers only the entries actually written, so numbering stays contiguous
            // when classes are skipped. It carries on through the algae and zooplankton sections
            // below.
            var serIndex = 1;
            for (int stype = 0; stype < nTimeSteps; stype++)
            {
                // A class is listed only if it has a matching entry in classes, water quality is
                // on, and the WQ module's class at the same index has ISTRWQ above zero. The
                // bounds test comes first, so classes is never read past its end.
                if (stype < classes.Count && model.IsWaterQualityOn && model.WQModule.Classes[stype].ISTRWQ > 0)
                {
                    // When IWQPSL is 1 only column 0 is reported, under the class NameWithUnits.
                    // Otherwise every column is listed under the plain class Name with the class
                    // UnitLabel.
                    if (model.WQModule.IWQPSL == 1)
                    {
                        sw.WriteLine($"{serIndex++}) {classes[stype].NameWithUnits()}");
                        sw.WriteLine("          --------  ---------  ---------  ---------  ---------");
                        int k = 0;
                        var format = (series.Formats[k]);
                        // The mean is field 2 over field 0, or 0 in the same format when the count
                        // is zero. Fields 3 and 4 go through a composite format built from column
                        // 0's format string, and count and total both print with no decimals.
                        sw.WriteLine("                  {0,10:F0}  {1,8:F0}  {2,9}  {3,9:" + format + "}  {4,9:" + format + "}", stats[stype][k][0], stats[stype][k][1], stats[stype][k][0] > 0 ? (stats[stype][k][2] / stats[stype][k][0]).ToString(format) : (0.0).ToString(format), stats[stype][k][3], stats[stype][k][4]);

                        if (aggr > 0)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                sumary[j] += stats[stype][k][j];
                            }
                            if (k < 1 || sumary[3] > stats[stype][k][3])
                                sumary[3] = stats[stype][k][3];
                            if (k < 1 || sumary[4] < stats[stype][k][4])
                                sumary[4] = stats[stype][k][4];
                        }
                    }
                    else
                    {
                        sw.WriteLine($"{serIndex++}) {classes[stype].Name}");
                        sw.WriteLine("          ------  --------  ---------  ---------  ---------  ---------");
                        for (int k = 0; k < nCols; k++)
                        {
                            var format = series.Formats[k];
                            // The same row layout as the single-column case, but for column k,
                            // with that column's name and format string.
                            sw.WriteLine("{0,16}  {1,8} {2,10:F0}  {3,8:F0}  {4,9}  {5,9:" + format + "}  {6,9:" + format + "}", series.Columns[k], classes[stype].UnitLabel, stats[stype][k][0], stats[stype][k][1], stats[stype][k][0] > 0 ? (stats[stype][k][2] / stats[stype][k][0]).ToString(format) : (0.0).ToString(format), stats[stype][k][3], stats[stype][k][4]);
                            if (aggr > 0)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    sumary[j] += stats[stype][k][j];
                                }
                                if (k < 1 || sumary[3] > stats[stype][k][3])
                                    sumary[3] = stats[stype][k][3];
                                if (k < 1 || sumary[4] < stats[stype][k][4])
                                    sumary[4] = stats[stype][k][4];
                            }
                        }
                    }
                }
            }
            // second half for algae and zooplankton
            PhytoplanktonModule algae = model.PhytoModule;
            ZooplanktonModule zoop = model.ZoopModule;
            // Statistics rows for algae classes start at class index 19 of the series, so algae
            // class stype is read from stats[stype + 19].
            int replacestype = 19;
            if (algae != null)
            {
                for (int stype = 0; stype < algae.Classes.Count; stype++)
                {
                    // Only active algae classes with a nonzero mobility_flag are listed; the
                    // others still occupy their rows in stats.
                    if (algae.Classes[stype].IsActive && algae.Classes[stype].mobility_flag != 0)
                    {
                        sw.WriteLine($"{serIndex}) {algae.Classes[stype].NameWithUnits()}");
                        sw.WriteLine("          --------  ---------  ---------  ---------  ---------");
                        int k = 0;
                        var format = (series.Formats[k]);
                        sw.WriteLine("                  {0,10:F0}  {1,8:F0}  {2,9}  {3,9:" + format + "}  {4,9:" + format + "}", stats[stype + replacestype][k][0], stats[stype + replacestype][k][1], stats[stype + replacestype][k][0] > 0 ? (stats[stype + replacestype][k][2] / stats[stype + replacestype][k][0]).ToString(format) : (0.0).ToString(format), stats[stype + replacestype][k][3], stats[stype + replacestype][k][4]);
                        if (aggr > 0)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                sumary[j] += stats[stype + replacestype][k][j];
                            }
                            if (k < 1 || sumary[3] > stats[stype + replacestype][k][3])
                                sumary[3] = stats[stype + replacestype][k][3];
                            if (k < 1 || sumary[4] < stats[stype + replacestype][k][4])
                                sumary[4] = stats[stype + replacestype][k][4];
                        }
                        // serIndex advances after the row here because the label above uses its
                        // current value rather than a post-increment.
                        serIndex++;
                    }
                }
                // The offset moves past every algae class, listed or not, so zooplankton rows
                // follow all algae rows. Example: 3 algae classes put zooplankton class 0 at index
                // 22. Without an algae module zooplankton rows start at 19.
                replacestype += algae.Classes.Count;
            }
            if (zoop != null)
            {
                for (int stype = 0; stype < zoop.Classes.Count; stype++)
                {
                    // Every active zooplankton class is listed; mobility_flag is not tested in
                    // this section.
                    if (zoop.Classes[stype].IsActive)
                    {
                        sw.WriteLine($"{serIndex}) {zoop.Classes[stype].NameWithUnits()}");
                        sw.WriteLine("          --------  ---------  ---------  ---------  ---------");
                        int k = 0;
                        var format = (series.Formats[k]);
                        // Same row layout as the algae section: column 0 only, with the mean
                        // guarded against a zero count.
                        sw.WriteLine("                  {0,10:F0}  {1,8:F0}  {2,9}  {3,9:" + format + "}  {4,9:" + format + "}", stats[stype + replacestype][k][0], stats[stype + replacestype][k][1], stats[stype + replacestype][k][0] > 0 ? (stats[stype + replacestype][k][2] / stats[stype + replacestype][k][0]).ToString(format) : (0.0).ToString(format), stats[stype + replacestype][k][3], stats[stype + replacestype][k][4]);
                        if (aggr > 0)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                sumary[j] += stats[stype + replacestype][k][j];
                            }
                            if (k < 1 || sumary[3] > stats[stype + replacestype][k][3])
                                sumary[3] = stats[stype + replacestype][k][3];
                            if (k < 1 || sumary[4] < stats[stype + replacestype][k][4])
                                sumary[4] = stats[stype + replacestype][k][4];
                        }
                        serIndex++;
                    }
                }
            }
            sw.WriteLine("----------------------------------------------------------------------------------------------");
            if (isSeparated)
                WriteReportFooter(sw);
            else
                sw.WriteLine();
            return sw.ToString();
        }

        /// <summary>
        /// Display Data series summary information per class
        /// </summary>
        /// <param name="model">EFDC model</param>
        /// <param name="series">Data series to show</param>
        /// <param name="classes">Corresponding model-specific data to relate to data series columns</param>
        /// <param name="aggr">Aggregated statistics for spatial varying time series: 0-mean, 1-max, 2-min</param>
        /// <param name="isSeparated">Set false if part of a longer report</param>
        public static string DataSeriesStatistics<T>(Model model, EFDC_DataSeries series, List<T> classes, int aggr = 1, bool modelTime = false, bool isSeparated = true) where T : WaterColumnClass
        {
            var nTimeSteps = series.ClassCnt;
            var nCols = series.ColCnt;
            double t0 = double.MinValue;
            double t1 = double.MaxValue;
            if (modelTime)
            {
                t0 = model.Timing.TBEGIN;
                t1 = model.Timing.TEND;
            }
            var stats = series.Statistics(t0, t1);
            var sw = new StringWriter();
            WriteReportHeader(sw, series.Name, isSeparated);
            if (series.Times != null && series.Times.Length > 0)
            {
                sw.WriteLine("                                                          Standard");
                sw.WriteLine($"       Start: {series.Times[0]}");
                sw.WriteLine($"         End: {series.Times[series.Times.Length - 1]}");
                sw.WriteLine("        Count             Total   Average  Deviation       Min       Max");
                sw.WriteLine("------------  ---------------  --------  ---------  --------  --------");
            }
            sw.WriteLine();
            double[] sumary = new double[5];
            // Loops over every class of the series but writes only those with a matching entry in
            // classes. The label uses stype + 1, so numbers follow the class index directly.
            for (int stype = 0; stype < nTimeSteps; stype++)
            {
                if (stype < classes.Count)
                {
                    sw.WriteLine($"{stype + 1}) {classes[stype].NameWithUnits()}");
                    sw.WriteLine("          ------  --------  ---------  ---------  ---------  ---------");
                    for (int k = 0; k < nCols; k++)
                    {
                        var format = series.Formats[k];
                        // The mean is derived without modifying stats, and a zero count gives 0.0.
                        // Example: count 8 with field 2 of 12 gives 1.5.
                        var mean = stats[stype][k][0] > 0 ? stats[stype][k][2] / stats[stype][k][0] : 0.0;
                        // The unit cell comes from series.Units[k] rather than the class
                        // UnitLabel. Count and total print with no decimals, and the other three
                        // cells use the column's format string.
                        sw.WriteLine("{0,16}  {1,8} {2,10:F0}  {3,8:F0}  {4,9}  {5,9}  {6,9}", series.Columns[k], series.Units[k], stats[stype][k][0], stats[stype][k][1], mean.ToString(format), stats[stype][k][3].ToString(format), stats[stype][k][4].ToString(format));
                        if (aggr > 0)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                sumary[j] += stats[stype][k][j];
                            }
                            if (k < 1 || sumary[3] > stats[stype][k][3])
                                sumary[3] = stats[stype][k][3];
                            if (k < 1 || sumary[4] < stats[stype][k][4])
                                sumary[4] = stats[stype][k][4];
                        }
                    }
                }
            }
            sw.WriteLine("----------------------------------------------------------------------------------------------");
            if (isSeparated)
                WriteReportFooter(sw);
            else
                sw.WriteLine();
            return sw.ToString();
        }

        /// <summary>
        /// In table form all five values become one row. Plain text writes a and b followed by x,
        /// y and z.
        /// </summary>
        private static string RemarksNotZero(string a, string b, double x, double y, double z, bool isTable)
        {
            // Numbers use default ToString formatting with no fixed precision. The plain-text line
            // carries no line break, and the HTML form is a single tr element with no enclosing
            // table.
            return isTable
                ? string.Format("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>", a, b, x, y, z)
                : string.Format("{0,16}  {1,8} {2,8}  {3,8}  {4,8}", a, b, x, y, z);
        }

        /// <summary>
        /// Show Salinity initial conditions as provided (no check if actually used)
        /// </summary>
        /// <param name="model">EFDC model</param>
        /// <param name="isTable">True for HTML tableotherwise plain text</param>
        /// <param name="isSeparated">Set false if part of a longer report</param>
        /// <returns></returns>
        public static string SalinityICStatistics(Model model, bool isTable = false, bool isSeparated = true)
        {
            // When model is null or salinity is off, table mode still gets a row from TableRow
            // while plain text gets an empty string.
            if (model != null && model.IsSalinityOn)
            {
                var salt = model.SaltModule;
                // Starts as three zeros, so a model whose ISTOPT[1] is not positive or whose IC is
                // null reports 0 for all three values.
                var stats = new float[3];
                if (model.ISTOPT[1] > 0 && salt.IC != null)
                {
                    // Statistics is called on the IC data before ICStats is read, and only the
                    // first row of ICStats is used.
                    salt.Statistics(salt.IC);
                    if (salt.ICStats != null)
                        stats = salt.ICStats[0];
                }
                return RemarksNotZero("Salinity", "ppt", stats[0], stats[1], stats[2], isTable);
            }
            return isTable ? TableRow("Salinity", "ppt", false) : string.Empty;
        }

        /// <summary>
        /// Show Temperature initial conditions as provided (no check if actually used)
        /// </summary>
        /// <param name="model">EFDC model</param>
        /// <param name="isTable">True for HTML table otherwise plain text</param>
        /// <param name="isSeparated">Set false if part of a longer report</param>
        /// <returns></returns>
        public static string TemperatureICStatistics(Model model, bool isTable = false, bool isSeparated = true)
        {
            // Celsius is the default unit; it is switched to Fahrenheit only for English-unit
            // models.
            Units units = new UnitTemperatureCelsius();
            if (model != null && model.IsTemperatureOn)
            {
                // Statistics runs before ICStats is read, and ICStats must then hold at least one
                // row of three values.
                model.TempModule.Statistics(model.TempModule.IC);
                if (model.Units == UnitSystem.English)
                    units = new UnitTemperatureFahrenheit();
                // Each of the three stored values is passed through units.FromBase, so English
                // models show Fahrenheit values with the Fahrenheit abbreviation.
                return RemarksNotZero("Temperature", units.Abbr,
                    units.FromBase(model.TempModule.ICStats[0][0]),
                    units.FromBase(model.TempModule.ICStats[0][1]),
                    units.FromBase(model.TempModule.ICStats[0][2]), isTable);
            }
            // When temperature is off, table mode gets a placeholder row from TableRow and plain
            // text gets an empty string.
            return isTable ? TableRow($"Temperature{units.Abbr}Â°C", "--", false) : string.Empty;
        }

        /// <summary>
        /// Show initial ice conditions
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isSeparated"></param>
        /// <returns></returns>
        public static string IceICStatistics(Model model, bool isSeparated = true)
        {
            // ISICE below 3 gives an empty string with no header, so nothing is added to a
            // combined report.
            if (model.ISICE < 3) return "";

            // Average, Min and Max each scan IceThickness separately. LINQ throws
            // InvalidOperationException on an empty sequence, so at least one thickness value is
            // required.
            float avg = model.IceModule.IceThickness.Average();
            var sw = new StringWriter();
            var mmUnits = new UnitLengthMillimeter();
            WriteReportHeader(sw, "Ice Information", isSeparated);
            sw.WriteLine();
            // The values are rounded to one decimal place and labelled with the millimetre
            // abbreviation. Each row passes true as the last argument to WriteTableRow.
            WriteTableRow(sw, $"Ice Thickness, {mmUnits.Abbr}", avg.ToString("F1"), true);
            WriteTableRow(sw, $"Ice Thickness Minima, {mmUnits.Abbr}", model.IceModule.IceThickness.Min().ToString("F1"), true);
            WriteTableRow(sw, $"Ice Thickness Maxima, {mmUnits.Abbr}", model.IceModule.IceThickness.Max().ToString("F1"), true);
            sw.WriteLine("------------ ------ ------ ------");
            if (isSeparated)
                WriteReportFooter(sw);
            else
                sw.WriteLine();
            return sw.ToString();
        }

        /// <summary>
        /// Show initial condictions for WQ parameter 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="module"></param>
        /// <param name="name"></param>
        /// <param name="unit"></param>
        /// <param name="stats"></param>
        /// <param name="data"></param>
        /// <param name="check"></param>
        /// <param name="isTable"></param>
        /// <returns></returns>
        public static string ClassICStatisticsWQ<T>(WCTransportModule<T> module, string name, string unit, float[][] stats, List<T> data, bool check, bool isTable = false) where T : WaterColumnClass
        {
            // Output is produced only when check is true and data has entries; otherwise, and in
            // plain-text mode as well, the result is empty.
            if (check && data != null && data.Count > 0)
            {
                // The module's statistics are computed here, but the rows below take their values
                // from the stats argument.
                module.Statistics(module.IC);
                int n = data.Count;
                if (isTable && n > 0)
                {
                    string format = "<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>";
                    string str = string.Format("");
                    // One row per entry of data, numbered from 1. module.Classes must hold at
                    // least data.Count entries because it is indexed by the same k.
                    for (int k = 0; k < n; k++)
                    {
                        // ICFLAG 0 writes the class's single IC value into all three value cells.
                        // Otherwise row k of stats supplies the three values, and a class at or
                        // beyond stats.Length is left out.
                        if (module.Classes[k].ICFLAG == 0)
                        {
                            str += string.Format(format, k + 1, data[k], module.Classes[k].IC, module.Classes[k].IC, module.Classes[k].IC);
                        }
                        else if (k < stats.Length)
                        {
                            str += string.Format(format, k + 1, data[k], stats[k][0], stats[k][1], stats[k][2]);
                        }
                    }
                    // Closes a table element and a div element that this fragment does not open
                    // itself.
                    return str + "</table> </div> ";
                }
            }
            return string.Empty;
        }

        #endregion
    }
}
