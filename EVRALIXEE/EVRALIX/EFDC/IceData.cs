/*
 * Reads and writes two ice time-series input files: ISER, which holds ice thickness, and ISAT,
 * whose values are reduced to 0 or 1 flags. Each reader skips the leading comment block and
 * remembers any C_RECORD number formats. It then parses series header lines, each followed by
 * NROWS time/value rows, and converts times to days using TSCALE and TOFFSET. ReadIser keeps the
 * raw comment lines in the static header list, and WriteIser writes them back, so an ISER header
 * survives only when ReadIser runs before WriteIser. The writers emit a comment header, then each
 * series header and its rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace EVRALIX.EFDC
{
    /// <remarks>Represents EFDC input files ISER and ISAT.  Derived from EFDC_Data, which provides 
    /// common functionality across all input file classes.</remarks>
    public class IceData : EFDC_Data
    {
        /// <summary>
        /// Raw lines of the leading comment block from the last ReadIser call, shared with
        /// WriteIser. Being static, there is one copy for all callers, and each ReadIser call that
        /// opens a file clears and refills it.
        /// </summary>
        public static List<string> header = new List<string>();

        /// <summary>
        /// Fills data with ice thickness series from an ISER file, or from an SER fallback file.
        /// When neither exists, it returns and leaves data and header untouched. Exceptions are
        /// reported through CommonLib instead of being thrown, so data can end up partly filled.
        /// </summary>
        public static void ReadIser(List<IceDataSeries> data, string filePath, IODiagnostic diag)
        {
            bool isLevel = false;
            int row;
            int cnt = 0;

            string extensionName = "ISER";
            string filename = EFDC_Data.CheckFilePath(filePath, "ISER");

            // If the ISER file is missing, the SER file is tried and isLevel is set. If that file
            // is missing too, nothing is read.
            if (!File.Exists(filename))
            {
                extensionName = "SER";
                filename = EFDC_Data.CheckFilePath(filePath, "ISER", extensionName);

                if (!File.Exists(filename))
                    return;

                isLevel = true;
            }

            double time = 0;
            float v1 = 0;
            string[] vals;
            string[] formats = null;
            string strLastLineRead;
            string comment;
            string line = "";
            

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Every line up to and including the first non-blank, non-comment line is
                    // stored in header. That last line is really the first series header, which is
                    // why it is removed again after the read.
                    header.Clear();
                    do
                    {
                        line = sr.ReadLine();
                        strLastLineRead = line.Trim();
                        header.Add(line);
                        if (strLastLineRead.ToUpper().StartsWith("C_RECORD"))
                        {
                            // parse for number formatting
                            formats = Regex.Split(strLastLineRead.Substring(8).Trim(), " ");
                        }
                    }
                    // Stops on the first line that is neither empty nor starts with a character in
                    // Utilities.Comments. That line stays in strLastLineRead, ready to be parsed
                    // as the first series header.
                    while (!sr.EndOfStream &&
                          (string.IsNullOrEmpty(strLastLineRead) ||
                           Utilities.Comments.Contains(strLastLineRead[0])));

                    // Data is cleared only after the comment block has been read. A failure before
                    // this point therefore leaves the caller's existing series in place.
                    data.Clear();
                    while (!sr.EndOfStream)
                    {
                        // Cnt rises once per outer pass, including passes over lines that fail the
                        // header test. Series are therefore numbered by the lines examined, not
                        // strictly one by one.
                        cnt++;
                        // A series header needs more than three fields: NROWS, TSCALE, TOFFSET and
                        // VSCALE. Shorter lines are skipped, and the next line is tried as a
                        // header.
                        if (InputUtilities.ParseDataLine(strLastLineRead, out vals, out comment, true) > 3)
                        {
                            IceDataSeries series = new IceDataSeries(cnt);

                            series.Columns = new string[] { "Value" };
                            series.Units = new string[] { "IceThickness" };
                            series.Formats = new string[] { "0.00" };
                            EFDC_Data.SetFormats(series, formats);

                            series.RowCnt = Utilities.ParseInt(vals[0], series.RowCnt);
                            series.TimeScale = Utilities.ParseDbl(vals[1], series.TimeScale);
                            series.TimeOffset = Utilities.ParseDbl(vals[2], series.TimeOffset);
                            series.ValueScale = Utilities.ParseFlt(vals[3], series.ValueScale);

                            // A zero TSCALE falls back to 86400 seconds per time unit, so times
                            // are in days. A zero VSCALE falls back to a multiplier of 1, so
                            // values stay unscaled.
                            series.TimeScale = (series.TimeScale == 0) ? 86400.0 : series.TimeScale;
                            series.ValueScale = (series.ValueScale == 0) ? 1.00f : series.ValueScale;

                            // The name starts as a default such as Series 3 and is replaced by any
                            // trailing comment from ParseDataLine. It is replaced again by the
                            // text after the first ! when the line contains !! past its start, and
                            // for !! followed by @ four more characters are dropped.
                            series.Name = String.Format("Series {0}", cnt);
                            if (!string.IsNullOrWhiteSpace(comment) || !string.IsNullOrEmpty(comment))
                            {
                                series.Name = comment;
                            }

                            if (strLastLineRead.IndexOf("!!") > 0)
                            {
                                series.Name =
                                    strLastLineRead.Substring(strLastLineRead.IndexOf("!") + 1);
                            }

                            if (strLastLineRead.IndexOf("!!@") > 0)
                            {
                                series.Name =
                                    strLastLineRead.Substring(strLastLineRead.IndexOf("!") + 1 + 4);
                            }

                            // Rows are read until RowCnt is reached or the stream ends. A row with
                            // fewer than two fields still uses up its slot but leaves that slot
                            // unchanged.
                            for (row = 0; row < series.RowCnt; row++)
                            {
                                if (sr.EndOfStream)
                                    break;

                                strLastLineRead = sr.ReadLine();

                                if (InputUtilities.ParseDataLine(strLastLineRead, out vals, out comment, true) > 1)
                                {
                                    // Time is passed as its own fallback, so a time that fails to
                                    // parse repeats the previous row's time. Example: time 12 with
                                    // TOFFSET 0 and TSCALE 3600 gives (12 + 0) * 3600 / 86400 =
                                    // 0.5 days.
                                    time = Utilities.ParseDbl(vals[0], time);
                                    series.Times[row] = (time +
                                        series.TimeOffset) *
                                        series.TimeScale / 86400.0;

                                    if (isLevel)
                                    {
                                        v1 = Utilities.ParseFlt(vals[1], 0);
                                        series.Values[row, 0] = v1 * series.ValueScale;
                                    }
                                    else
                                    {
                                        v1 = Utilities.ParseFlt(vals[1], 0);
                                        series.Values[row, 0] = v1 * series.ValueScale;
                                    }
                                    // Scaled thickness is capped at 1.0: a value of 2.5 with
                                    // VSCALE 1 is stored as 1.0. Values at or below 1.0, negatives
                                    // included, pass through unchanged.
                                    series.Values[row, 0] = (series.Values[row, 0] > 1.0) ?
                                        1.0f :
                                        series.Values[row, 0];
                                }
                            }

                            // sets a default setting for the class
                            // as these constants control the setting for all datasets
                            series.TimeScale = 86400.0;
                            // Times and values already include the offset and scaling. Resetting
                            // these fields lets WriteIser write 86400, 0 and 1, so the written
                            // rows are not converted a second time when the file is read again.
                            series.TimeOffset = 0.00;
                            series.ValueScale = 1;

                            data.Add(series);
                        }
                        // The line after a series' last row becomes the candidate series header
                        // for the next pass.
                        if (!sr.EndOfStream)
                            strLastLineRead = sr.ReadLine();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the read, and series added before it stay in data.
                CommonLib.ShowReadWriteFileError(EFDC_Data.m_filename, ex, true);
            }
            // Drops the last stored line, because it is the first series header and not part of
            // the comment block.
            if (header.Count > 0)
                header.RemoveAt(header.Count - 1);
        }

        /// <summary>
        /// Writes every series to an ISER file and does nothing when data is empty. TimeScale,
        /// TimeOffset and ValueScale are written exactly as stored in each series.
        /// </summary>
        public static void WriteIser(Model model, List<IceDataSeries> data, string filePath, IODiagnostic diag,
            Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (data.Count == 0)
                return;

            int row;
            string format = EFDC_Data.TimeFormat();
            filePath = EFDC_Data.CheckFilePath(filePath, "ISER");

            try
            {
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    // A header kept from ReadIser is written back when its first line is longer
                    // than EFDC_Data.HeaderLengthCheck. Otherwise a generated column description
                    // is written: an EFDC+ first line for EEMS85, or an EEMS10 line plus the
                    // project title for other formats.
                    if (header.Count > 0 && header[0].Length > EFDC_Data.HeaderLengthCheck)
                    {
                        sw.WriteLine(CommonLib.printOriginalHeader(header));
                    }
                    else
                    {                   
                        if (fileFormat == Constants.InputFormat.EEMS85) // Original version header
                        {
                            sw.WriteLine("C {0} INPUT FILE             VERSION: {1}", "EFDC+", EFDC_Data.Version);
                        }
                        else
                        {
                            sw.WriteLine("C {0} SETUP FILE            VERSION: {1}", "EEMS10", EFDC_Data.Version);
                            sw.WriteLine("C PROJECT TITLE:               " + model.ProjectTitle);
                        }
                        sw.WriteLine("C *=========================================================");
                        sw.WriteLine("C ICE THICKNESS TIME SERIES");
                        sw.WriteLine("C");
                        sw.WriteLine("C SERIES HEADER:");
                        sw.WriteLine("C   NROWS  TSCALE  TOFFSET  VSCALE");
                        sw.WriteLine("C NROWS    NUMBER OF TIME/VALUE PAIRS");
                        sw.WriteLine("C TSCALE   TIME CONVERSION TO SECONDS");
                        sw.WriteLine("C TOFFSET  ADDITIVE TIME OFFSET");
                        sw.WriteLine("C VSCALE   VALUE MULTIPLIER");
                        sw.WriteLine("C");
                        sw.WriteLine("C DATA RECORDS:");
                        sw.WriteLine("C   TIME  VALUE");
                        sw.WriteLine("C TIME     IN UNITS OF TSCALE");
                        sw.WriteLine("C VALUE    ICE THICKNESS");
                        sw.WriteLine("C *=========================================================");
                    }
                    // The number-formats line is written only for formats other than EEMS85, and
                    // it is taken from the first series alone.
                    if (fileFormat != Constants.InputFormat.EEMS85)
                    {
                        EFDC_Data.WriteSeriesFormats(sw, data[0]);
                    }

                    foreach (IceDataSeries series in data)
                    {
                            // Series header fields are right-aligned: RowCnt in 4 columns and the
                            // three scale values in 10 columns each.
                            sw.WriteLine("{0,4} {1,10} {2,10} {3,10}", series.RowCnt, series.TimeScale, series.TimeOffset, series.ValueScale);

                        for (row = 0; row < series.RowCnt; row++)
                        {
                            // A series TimeFormat, when set, is placed into the time placeholder.
                            // For example, a TimeFormat of 12:F4 gives {0,12:F4} followed by a
                            // space.
                            if (!string.IsNullOrEmpty(series.TimeFormat))
                            {
                                format = "{0," + series.TimeFormat + "} ";
                            }
                            sw.Write(format, series.Times[row]);
                            // Values are written with eight decimals, right-aligned in a
                            // 15-character field, with a space before and after.
                            sw.WriteLine(" {0,15:F8} ", series.Values[row, 0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filePath, ex, true);
            }
        }

         /// <summary>
         /// Reads ISAT series from the path built with the .in extension argument, and returns
         /// without changes when that file is missing. Unlike ReadIser, it never touches the shared
         /// header list, and it stops after adding one series.
         /// </summary>
         public static void ReadIsat(List<IceDataSeries> data, string filePath, IODiagnostic diag)
        {
            int row;
            int cnt = 0;
            string filename = EFDC_Data.CheckFilePath(filePath, "ISAT", ".in");

            if (!File.Exists(filename))
                return;

            Console.WriteLine("Reading ISAT...");

            string[] vals;
            string[] formats = null;
            string strLastLineRead;
            string comment;
            double time = 0;

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Skips the comment block the same way ReadIser does, keeping C_RECORD
                    // formats, but does not store the lines.
                    do
                    {
                        strLastLineRead = sr.ReadLine().Trim();
                        if (strLastLineRead.ToUpper().StartsWith("C_RECORD"))
                        {
                            // parse for number formatting
                            formats = Regex.Split(strLastLineRead.Substring(8).Trim(), " ");
                        }
                    }
                    while (!sr.EndOfStream &&
                          (string.IsNullOrEmpty(strLastLineRead) ||
                           Utilities.Comments.Contains(strLastLineRead[0])));

                    data.Clear();
                    while (!sr.EndOfStream)
                    {
                        cnt++;
                        // Only three header fields are needed here: NROWS, TSCALE and TOFFSET. No
                        // value scale is read, and a zero TSCALE or TOFFSET is kept as parsed,
                        // with no defaults applied.
                        if (InputUtilities.ParseDataLine(strLastLineRead, out vals, out comment, true) > 2)
                        {
                            IceDataSeries series = new IceDataSeries(cnt);

                            series.RowCnt = Utilities.ParseInt(vals[0], series.RowCnt);
                            series.TimeScale = Utilities.ParseDbl(vals[1], series.TimeScale);
                            series.TimeOffset = Utilities.ParseDbl(vals[2], series.TimeOffset);
                            series.Columns = new string[] { "Value" };
                            series.Units = new string[] { "AtmIce" };
                            series.Formats = new string[] { "0.00" };
                            series.Name = String.Format("Series {0}", cnt);
                            if (strLastLineRead.IndexOf("!!") > 0)
                            {
                                series.Name =
                                    strLastLineRead.Substring(strLastLineRead.IndexOf("!") + 1);
                            }
                            if (strLastLineRead.IndexOf("!!@") > 0)
                            {
                                series.Name =
                                    strLastLineRead.Substring(strLastLineRead.IndexOf("!") + 1 + 4);
                            }
                            // Parsing Number Format C_RECORD
                            EFDC_Data.SetFormats(series, formats);

                            for (row = 0; row < series.RowCnt; row++)
                            {
                                if (sr.EndOfStream)
                                    break;

                                strLastLineRead = sr.ReadLine();
                                if (InputUtilities.ParseDataLine(strLastLineRead, out vals, out comment, true) > 1)
                                {
                                    time = Utilities.ParseDbl(vals[0], time);
                                    series.Times[row] = (time +
                                        series.TimeOffset) *
                                        series.TimeScale / 86400.0;
                                    // Each value becomes a flag: anything above zero gives 1, and
                                    // zero or below gives 0, so 0.3 becomes 1 and -2 becomes 0.
                                    // The cell's current value is passed as the parse fallback
                                    // before this test.
                                    series.Values[row, 0] = Utilities.ParseFlt(vals[1], series.Values[row, 0]) > 0 ? 1 : 0; 
                                }
                            }
                            data.Add(series);
                            // Leaving the outer loop here means no later series in the file are
                            // read.
                            break;
                        }

                        if (!sr.EndOfStream)
                            strLastLineRead = sr.ReadLine();
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(EFDC_Data.m_filename, ex, true);
            }
        }

        /// <summary>
        /// Writes all series to an ISAT file, returning early when data is empty. The header is
        /// always generated and never taken from the shared header list.
        /// </summary>
        public static void WriteIsat(Model model, List<IceDataSeries> data, string filePath, IODiagnostic diag,
            Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (data.Count == 0)
                return;

            int row;
            string format = EFDC_Data.TimeFormat();
            filePath = EFDC_Data.CheckFilePath(filePath, "ISAT");

            try
            {
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    if (fileFormat == Constants.InputFormat.EEMS85) // Original version header
                    {
                        sw.WriteLine("C {0} INPUT FILE             VERSION: {1}", "EFDC+", EFDC_Data.Version);
                        sw.WriteLine("C PROJECT TITLE:               " + model.ProjectTitle);
                    }
                    else
                    {
                        sw.WriteLine("C {0} SETUP FILE            VERSION: {1}", "EEMS10", EFDC_Data.Version);
                        sw.WriteLine("C PROJECT TITLE:               " + model.ProjectTitle);
                    }

                    // Every line of this fixed block starts with C, so the readers treat the whole
                    // block as comments and skip it.
                    sw.WriteLine("C *=========================================================");
                    sw.WriteLine("C @ING 1, 3, 4, 5, 6, A1, A2, A3");
                    sw.WriteLine("C Tsalt >= 0 IA=1, IB=IC=0");
                    sw.WriteLine("C Tsalt<0 IA=0, IB=1, IC=0");
                    sw.WriteLine("C Salt<0 IA=0, IB=0, IC=1");
                    sw.WriteLine("C Slat Salt IA IB, IC");
                    sw.WriteLine("C >=0   >=0.0  1  0  0");
                    sw.WriteLine("C @ING 2");
                    sw.WriteLine("C Freez IA IB IC");
                    sw.WriteLine("C 0.0   1  0  0");
                    sw.WriteLine("C <=273 0  0  0");
                    sw.WriteLine("C >273  1  0  0");
                    // As in WriteIser, the formats line is skipped for EEMS85 and is taken from
                    // the first series only.
                    if (fileFormat != Constants.InputFormat.EEMS85)
                    {
                        EFDC_Data.WriteSeriesFormats(sw, data[0]);
                    }
                    foreach (IceDataSeries series in data)
                    {
                        sw.WriteLine("C {0} {1} {2}", series.RowCnt, series.TimeScale, series.TimeOffset);

                        // Rows use the same time placeholder and value layout as WriteIser,
                        // including any per-series TimeFormat.
                        for (row = 0; row < series.RowCnt; row++)
                        {
                            if (!string.IsNullOrEmpty(series.TimeFormat))
                            {
                                format = "{0," + series.TimeFormat + "} ";
                            }
                            sw.Write(format, series.Times[row]);
                            sw.WriteLine(" {0,15:F8} ", series.Values[row, 0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filePath, ex, true);
            }
        }
    }
}
