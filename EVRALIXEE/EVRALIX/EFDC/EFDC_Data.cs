/*
 * Builds the comment-line headers that open EFDC time series input files, and reads and writes the
 * header line that comes before each series' data rows. HeaderText sends each series type to the
 * class that owns its layout and falls back to the generic FileHeader here. FileHeader reads the
 * shared static m_filename and Version, so these must be set before either method is called.
 * ReadSeriesHeader parses a header line the caller has already read and, for weighted series,
 * takes the weight line from the same reader. WriteSeriesHeader writes the fields in the order
 * that reader expects, and SetFormats and WriteSeriesFormats carry the per-column format strings.
 */
using System;
using System.IO;


namespace EVRALIX.EFDC
{
    using DateTimeUTC = DateTime;

    /// <summary>
    /// The collection of data for the time series.
    /// </summary>
    //----------------------------------------------------------------------
    public partial class EFDC_Data
    {
        /// <summary>
        /// Printed with two decimals in every generated header, so 10.30 appears as "v.10.30".
        /// </summary>
        public static float Version = 10.30f;                             // EFDC version compatible with files
        /// <summary>
        /// File name shared by all the header writers. FileHeader compares it with "DYE.INP" and
        /// "SFL.INP" to choose a layout. Because it is static, a name set for one file stays in
        /// place for the next call until it is changed.
        /// </summary>
        public static string m_filename = "";
        public static int m_header = 0;
        public static int HeaderLengthCheck = 15;
        /// <summary>Prefix of the console messages of the series readers.</summary>
        public static string MessageHeader = "EFDC_Data: ";
        /// <summary>The control rules file, and the name it had in the older (2.6) models.</summary>
        public static string strDefRulesFile = Constants.FILE_QCTRULES;
        public static string strDefRulesFile_26 = "QCTRULES.DAT";

        //----------------------------------------------------------------------
        public static string HeaderText(Model model, DataSeriesType type, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        //----------------------------------------------------------------------
        {
            // WithdrawReturn, WaterQuality and any type not listed share the generic header below.
            switch (type)
            {
                case DataSeriesType.Atmospheric: return AtmosphericData.FileHeader(model, fileFormat);

                case DataSeriesType.Wind: return WindData.FileHeader(model, fileFormat);

                case DataSeriesType.Level: return WSELData.FileHeader(model, fileFormat);

                case DataSeriesType.Flow: return FlowData.FileHeader(model, fileFormat);

                case DataSeriesType.WithdrawReturn: return FileHeader(model, fileFormat);

                // Temperature, salinity and SFL share the transport header, which is given the
                // type along with null as its second argument.
                case DataSeriesType.Temp:
                case DataSeriesType.Salinity:
                case DataSeriesType.SFL: return TransportData.FileHeader(model, null, type, fileFormat);

                case DataSeriesType.GroundWater: return GroundwaterData.FileHeader(model, fileFormat);

                // Dye, sediment and toxic series all go to the boundary series header, with the
                // type passed the same way as for the transport types.
                case DataSeriesType.Dye:
                case DataSeriesType.Cohesive:
                case DataSeriesType.NonCohesive:
                case DataSeriesType.Toxics:
                case DataSeriesType.ToxWet:
                case DataSeriesType.ToxDry: return BCSeriesData.FileHeader(model, null, type, fileFormat);

                case DataSeriesType.WaterQuality: return FileHeader(model, fileFormat);

                case DataSeriesType.Structure: return LookupTableDataSeries.FileHeader(model, fileFormat);

                default: return FileHeader(model, fileFormat);
            }
        }

        //----------------------------------------------------------------------
        public static string FileHeader(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        //----------------------------------------------------------------------
        {
            // Lines are built in memory and returned as one string, so nothing is written to a
            // file here.
            using (StringWriter sw = new StringWriter())
            {                
                // The EEMS85 layout is a title line, a file and version line and eleven bare "C1"
                // lines, all ahead of the shared closing border line.
                if (fileFormat == Constants.InputFormat.EEMS85)
                {
                    sw.WriteLine(@"C1*****Project Title and Description*****" + model.ProjectTitle);
                    sw.WriteLine("C1 {0} - v.{1:F2}", m_filename, Version);
                    for (int i = 0; i < 11; i++)
                    {
                        sw.WriteLine("C1");
                    }
                }
                else if (m_filename == "DYE.INP" || m_filename == "SFL.INP")
                {
                    if (m_filename == "DYE.INP")
                    {
                        sw.WriteLine("C            {0} TIME SERIES FILE v.{1:F2} C", m_filename, Version);
                    }
                    else if (m_filename == "SFL.INP")
                    {
                        sw.WriteLine("C            {0}         TIME SERIES FILE v.{1:F2} C", m_filename, Version);
                    }
                    sw.WriteLine(@"C                          Project Title and Description C" + model.ProjectTitle);
                    sw.WriteLine(@"C                                                                      C");
                    sw.WriteLine(@"C          Data in the BCXSER files are formatted in the same manner as the source files C");
                    sw.WriteLine(@"C  ISTYPE:   Weighted Source Type:                                     C");
                    sw.WriteLine(@"C                                                                      C");
                    sw.WriteLine(@"C               1 -> 1st Id assigned Source Cell is weighted by BCSER  C");
                    sw.WriteLine(@"C               0 -> No value weighting applied to input TS            C");
                    sw.WriteLine(@"C  NTIME:    Number of Data Entries in Time Series                     C");
                    sw.WriteLine(@"C  TIMEDAT:  Time Units relative to 'TIMELOC' in SOURCE/SINK.inp  file C");
                    sw.WriteLine(@"C  TIMEINCR:  Time increment to be applied to each Time Series entry   C");
                    sw.WriteLine(@"C  CONCENT:   Concentration multiplier to be applied                   C");
                }
                else
                {
                    sw.WriteLine("C    {0} TIME SERIES FILE v.{1:F2} C", m_filename, Version);
                    sw.WriteLine(@"C    Project Title: " + model.ProjectTitle);
                    sw.WriteLine(@"C                                                          C");
                    sw.WriteLine(@"C    Data in the BCXSER files is formatted in the same     C");
                    sw.WriteLine(@"C    manner as the source files.                           C");
                    sw.WriteLine(@"C                                                          C");
                    if (fileFormat == Constants.InputFormat.EEMS85)
                    {
                        sw.WriteLine(@"C    TIMEDAT:  Time Units relative to   'YEAR1,C");
                        sw.WriteLine(@"C                        'TIMELOC'    in SOURCE/SINK.INP    C");
                        sw.WriteLine(@"C                        d   -> Days                        C");
                        sw.WriteLine(@"C                        h   -> Hours                       C");
                        sw.WriteLine(@"C                        s   -> Seconds                     C");
                    }
                    else
                    {
                        sw.WriteLine(@"C    TIMEDAT:  Time Units relative to   'YEAR',            C");
                        sw.WriteLine(@"C                        'TIMELOC'    in SOURCE/SINK.inp    C");
                        sw.WriteLine(@"C                        d   -> Days                        C");
                        sw.WriteLine(@"C                        h   -> Hours                       C");
                        sw.WriteLine(@"C                        s   -> Seconds                     C");
                        sw.WriteLine(@"C    TIMEGMT:  Time zone offset from GMT                   C");
                        sw.WriteLine(@"C    TIMEINCR: Time increment to be applied to each time   C");
                        sw.WriteLine(@"C                        series entry                       C");
                    }
                    sw.WriteLine(@"C    NTIME:    Number of Data Entries in Time Series       C");
                    sw.WriteLine(@"C    VALMULT:  Value multiplier to be applied              C");
                }
                // The closing border uses Write rather than WriteLine, so the returned header has
                // no trailing newline and the caller decides what follows it.
                sw.Write(@"C                                                          C");
                return sw.ToString();
            }
        }

        //----------------------------------------------------------------------
        public static void ReadSeriesHeader(StreamReader fi, string strData, EFDC_DataSeries series)
        //----------------------------------------------------------------------
        {
            // Fields are read in this order: InType, RowCnt, TimeScale, TimeOffset, ValueScale,
            // ValueOffset, MiscData[1], and then MiscData[2] for weighted series only. When
            // weighting is on, the next line of fi is read as the weight line, so fi must be
            // positioned just after the header line that strData holds.
            string[] sa = null;
            string sComment;
            int count = 0;
            if (series != null)
            {
                // When the parsed line has comment text, it replaces the series name; when it has
                // none, the old name stays.
                count = InputUtilities.ParseDataLine(strData, out sa, out sComment, true);
                if (!string.IsNullOrWhiteSpace(sComment) || !string.IsNullOrEmpty(sComment))
                {
                    series.Name = sComment;
                }
            }
            else
            {
                return;
            }
            // With four or fewer fields, the type, row count, time values and weights are left as
            // they were.
            if (count > 3 && series != null)
            {
                series.InType = Utilities.ParseInt(sa[0], series.InType);
                // Any positive InType turns weighting on; zero or a negative value turns it off.
                series.IsWeighting = series.InType > 0;
                series.Weights = new double[series.ColCnt];
                // Default weights are set before the weight line is read. A flow series is split
                // evenly so its weights sum to 1; for example, ColCnt 4 gives 0.25 in each column.
                // Every other type gets 1.0 in each column.
                double dDefault = series.Type == DataSeriesType.Flow ? 1.0 / series.ColCnt : 1.0;
                for (int k = 0; k < series.ColCnt; k++)
                {
                    series.Weights[k] = dDefault;
                }
                series.RowCnt = Utilities.ParseInt(sa[1], series.RowCnt);
                series.TimeScale = Utilities.ParseDbl(sa[2], series.TimeScale);
                series.TimeOffset = Utilities.ParseDbl(sa[3], series.TimeOffset);
            }
            // The value scale and offset are read whenever they are present, even when the fields
            // before them were too few to be read.
            if (count > 4) series.ValueScale = Utilities.ParseFlt(sa[4], series.ValueScale);
            if (count > 5) series.ValueOffset = Utilities.ParseFlt(sa[5], series.ValueOffset);

            // The seventh field fills MiscData[1] for any series; the eighth is taken only for
            // weighted series.
            if (count > 6) series.MiscData[1] = Utilities.ParseFlt(sa[6], series.MiscData[1]);

            if (series.IsWeighting)
            {
                if (count > 7) series.MiscData[2] = Utilities.ParseFlt(sa[7], series.MiscData[2]);

                // The weight line is consumed only when weighting is on. An unweighted header must
                // therefore not be followed by a weight line, or that line would be read as data.
                count = InputUtilities.ReadDataLine(fi, out sa, out sComment);
                // Sizes the array to ColCnt even when the default weights above were not set.
                ArrayResize.Resize1D(ref series.Weights, series.ColCnt);
                // Fields beyond ColCnt are ignored. A short line leaves the weights as they were
                // and only prints a message.
                if (sa.Length >= series.ColCnt)
                {
                    double total = 0;
                    for (int k = 0; k < series.ColCnt; k++)
                    {
                        // A field that fails to parse sets its weight to 0, because
                        // double.TryParse writes 0 on failure, and that 0 still counts toward the
                        // total.
                        double.TryParse(sa[k], out series.Weights[k]);
                        total += series.Weights[k];
                    }
                    // Flow weights must sum to 1 within 0.05. For example, 0.5, 0.3 and 0.1 sum to
                    // 0.9 and are replaced by 1/3 each. Weights for other types are kept as read,
                    // whatever they sum to.
                    if (series.Type == DataSeriesType.Flow && (total < 0.95 || total > 1.05))
                    {
                        Console.WriteLine("Error in flow weighting for {0}. Setting to uniform.", series.Name);
                        for (int k = 0; k < series.ColCnt; k++)
                        {
                            series.Weights[k] = 1.0 / series.ColCnt;  // uniform
                        }
                        return;
                    }
                }
                else
                {
                    Console.WriteLine("The flow weighting code has been called for {0} but fewer elements than expected were found.", series.Name);
                }

            }

        }
        //----------------------------------------------------------------------
        public static void ReadSeriesHeader(StreamReader fi, bool bskip, string strData, EFDC_DataSeries series)
        //----------------------------------------------------------------------
        {
            // Reads the shorter header form, which has no type or weight fields: row count, time
            // scale, time offset, value scale and value offset. Nothing more is read from the
            // stream.
            string[] sa = null;
            if (series == null) return;

            string sComment;
            int count = InputUtilities.ParseDataLine(strData, out sa, out sComment, true);
            if (!string.IsNullOrWhiteSpace(sComment) || !string.IsNullOrEmpty(sComment))
            {
                series.Name = sComment;
            }
            int iRows = 0;

            // All five fields must be present, or nothing is changed. A row count that fails to
            // parse becomes 0, because int.TryParse writes 0 on failure.
            if (count > 4 && series != null)
            {
                int.TryParse(sa[0], out iRows);
                series.RowCnt = iRows;
                series.TimeScale = Utilities.ParseDbl(sa[1], series.TimeScale);
                series.TimeOffset = Utilities.ParseDbl(sa[2], series.TimeOffset);
                series.ValueScale = Utilities.ParseFlt(sa[3], series.ValueScale);
                series.ValueOffset = Utilities.ParseFlt(sa[4], series.ValueOffset);
            }
        }

        //----------------------------------------------------------------------
        public static void WriteSeriesHeader(StreamWriter fo, EFDC_DataSeries series)
        //----------------------------------------------------------------------
        {
            if (series != null)
            {
                // CheckWeighting runs only for types whose underlying value is below 9, other than
                // Level, and it is passed true for flow series.
                if ((int)series.Type < 9 && series.Type != DataSeriesType.Level)
                {
                    series.CheckWeighting(series.Type == DataSeriesType.Flow);
                }
                // A series flagged as weighted but holding no weights is written as unweighted.
                // This keeps a flag of 1 from appearing without the weight line the reader would
                // then try to read.
                if (series.IsWeighting && series.Weights == null)
                {
                    series.IsWeighting = false;
                }
                // The fields follow the first reader's order: the weighting flag read back as
                // InType, then rows, time scale, time offset, value scale, value offset and the
                // quoted name. MiscData is not written.
                fo.WriteLine("{0,3} {1,8} {2,10:G} {3,10:G} {4,10:G} {5,10:G}  '{6}'",
                    series.IsWeighting ? 1 : 0, series.RowCnt, series.TimeScale, series.TimeOffset, series.ValueScale,
                    series.ValueOffset, series.Name);
                if (series.IsWeighting && series.Weights != null)
                {
                    // The weight line holds each weight to two decimals, the first in the
                    // reader's first field. For example, 1/3 is written as 0.33, so three weights
                    // sum to 0.99 and still pass the reader's 0.95 to 1.05 flow check.
                    for (int k = 0; k < series.ColCnt; k++)
                    {
                        fo.Write(" {0,8:F2}", series.Weights[k]);
                    }
                    fo.WriteLine();
                }
            }
        }

        //----------------------------------------------------------------------
        public static void WriteSeriesFormats(StreamWriter fo, EFDC_DataSeries series)
        //----------------------------------------------------------------------
        {
            // Writes one comment line holding the time format and then the column formats,
            // separated by spaces.
            fo.WriteLine(@"C   " + series.TimeFormat + @"  " + String.Join(@" ", series.Formats));
        }

        //----------------------------------------------------------------------
        protected static string CheckFilePath(string filePath, string fileName, string warning = null)
        //----------------------------------------------------------------------
        {
            // When no path is given, the bare file name is returned.
            if (string.IsNullOrEmpty(filePath)) return fileName;
            string sPath = filePath;
            // A path ending in .INP, in any letter case, is taken as the file itself. Any other
            // path is treated as a folder; for example, "run" with "DYE.INP" becomes run joined
            // with DYE.INP.
            if (!sPath.ToUpper().EndsWith(".INP")) sPath = Path.Combine(sPath, fileName);
            // The file's existence is checked only when a warning is supplied. If the file is
            // missing, the warning is printed with the file name as {0}, and the original filePath
            // is returned instead of the combined path.
            if (warning != null && !File.Exists(sPath))
            {
                Console.WriteLine(warning, fileName);
                return filePath;
            }
            return sPath;
        }

        //----------------------------------------------------------------------
        public static void SetFormats(EFDC_DataSeries series, string[] formats)
        //----------------------------------------------------------------------
        {
            // formats[0] is the time format and the entries after it are the column formats. A
            // null list, or one with a single entry, leaves the series unchanged. Series.Formats
            // must already hold at least ColCnt entries.
            int n = series.ColCnt;
            if (formats != null && formats.Length > 1)
            {
                series.TimeFormat = formats[0];
                for (int k1 = 0; k1 < n; k1++)
                {
                    // Columns beyond the list reuse formats[1]. With ColCnt 3 and the list {t, a,
                    // b}, the columns get a, b, a.
                    series.Formats[k1] = k1 < formats.Length - 1 ? formats[k1 + 1] : formats[1];
                }
            }

        }

        //----------------------------------------------------------------------
        protected static string TimeFormat()
        //----------------------------------------------------------------------
        {
            // Wraps the configured time format after a C in single quotes; for example, a setting
            // of X gives 'CX'.
            return "'C" + Settings.TimeFormat + "'";
        }
    }
}
