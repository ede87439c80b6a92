/*
 * Reads and writes two kinds of time-series boundary files, flow series and withdrawal/return
 * series. Each file is a preamble of comment lines followed by blocks, and each block starts with
 * a series header line. ReadFromFile skips the preamble into the static header list and picks up
 * an optional TIMEUNIT format line. For each block it then calls ReadSeriesHeader to fill the
 * series' scales, offsets and row count before the series reads its own rows from the same reader.
 * WriteToFile emits FileHeader's text, the first series' format line for non-EEMS85 formats, and
 * each series; UpdateDataSeries rearranges columns of withdrawal/return series already held by a
 * model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;

namespace EVRALIX.EFDC {
    public class FlowData : EFDC_Data {
    
        /// <summary>
        /// Shared by every caller because it is static; each ReadFromFile call clears it and
        /// refills it with the raw preamble lines of the file it reads.
        /// </summary>
        public static List<string> header = new List<string>();
        /// <summary>
        /// Builds the preamble text: EEMS85 gets a block of '*' comment lines, other formats get
        /// 'C'-prefixed lines built from Utilities.Separators and the version. model may be null,
        /// in which case the title line is replaced by a fixed one (EEMS85) or left out (other
        /// formats).
        /// </summary>
        public static string FileHeader(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10) {

            using (StringWriter sw = new StringWriter()) {
                if (fileFormat==Constants.InputFormat.EEMS85){
                    if (model != null)
                        sw.WriteLine(@"* I:\Projects\_Current\Maryland\shibbeti\EFDC_Opti\model\flow data" + model.ProjectTitle);
                    else
                        sw.WriteLine("{0}", @"* DSIFLOW Output ");
                    sw.WriteLine(@"*");
                    sw.WriteLine(@"*   UUUU    VVVV    PPPP    DDDD    EEEEEE");
                    sw.WriteLine(@"*");
                    sw.WriteLine(@"*   UUUU    VVVV    PPPP    DDDD    EEEEEE");
                    sw.WriteLine(@"*   UUUU    VVVV    PPPP    DDDD    EEEEEE");
                    sw.WriteLine(@"*   UUUU    VVVV    PPPP    DDDD    EEEEEE");
                    sw.WriteLine(@"*   UUUU    VVVV    PPPP    DDDD    EEEEEE");
                    sw.WriteLine(@"*   UUUU    VVVV    PPPP    DDDD    EEEEEE");
                    sw.WriteLine(@"*   UUUU    VVVV    PPPP    DDDD    EEEEEE");
                    sw.WriteLine(@"*");
                    sw.WriteLine(@"*   UUUU    VVVV    PPPP    DDDD    EEEEEE");
                    sw.WriteLine(@"*   UUUU    VVVV    PPPP    DDDD    EEEEEE");
                    sw.WriteLine(@"***********************************************");
                } else {
                    sw.WriteLine("C{0}  DSIFLOW Output Version {1}", Utilities.Separators[0], EFDC_Data.Version);
                    if (model != null)
                        sw.WriteLine(@"***  " + model.ProjectTitle);
                    sw.WriteLine("{0}", Utilities.Separators[0]);
                    sw.WriteLine("{0}", Utilities.Separators[1]);
                    sw.WriteLine("C{0}", Utilities.Separators[2]);
                    sw.WriteLine("C{0}", Utilities.Separators[3]);
                    sw.WriteLine("{0}", Utilities.Separators[0]);
                    sw.WriteLine("C{0}", Utilities.Separators[4]);
                    sw.WriteLine("C{0}", Utilities.Separators[5]);
                    sw.WriteLine("{0}", Utilities.Separators[0]);
                    sw.WriteLine("C{0}", Utilities.Separators[6]);
                    sw.WriteLine("C{0}", Utilities.Separators[7]);
                    sw.WriteLine("C{0}", Utilities.Separators[8]);  
                    sw.WriteLine("C{0}", Utilities.Separators[9]);  
                    sw.WriteLine("C DSIFLOW Output Version Separators list");
                    sw.WriteLine("C{0}", Utilities.Separators[1]);
                    sw.WriteLine("{0}", Utilities.Separators[0]);
                    sw.WriteLine("{0}", Utilities.Separators[0]);
                    sw.WriteLine("C{0}", Utilities.Separators[10]);
                    sw.WriteLine("C{0}", Utilities.Separators[11]);
                    sw.WriteLine("{0}", Utilities.Separators[0]);
                }
                
                return sw.ToString();
            }
        }
        /// <summary>
        /// Fills series from the header line strData and, when the series is weighted, consumes one
        /// more line from fi holding per-layer weights. Fields are positional: type, row count,
        /// time scale, time offset, value scale, value offset, then ICHGQS. A field missing from
        /// the line leaves the series' current value, which is also what the Parse helpers receive
        /// as their fallback. forcelyr lets the weight line's length redefine ColCnt.
        /// </summary>
        public static void ReadSeriesHeader(StreamReader fi, string strData, FlowDataSeries series, bool forcelyr = false) {
            string[] lineData;
            string comment;
            int linecnt = InputUtilities.ParseDataLine(strData,out lineData, out comment, true);
            // A header's trailing comment, or the plain text the writer puts after its seven
            // numbers, becomes the series name. An empty comment leaves the existing name in place.
            if (comment.Length == 0) comment = string.Join(" ", Utilities.Split(strData).Skip(7));
            if (!string.IsNullOrWhiteSpace(comment) || !string.IsNullOrEmpty(comment))
                series.Name = comment;
            // intype and rowcnt reach the series only when TryParse succeeds, so text in those
            // columns does not zero them.
            int intype = 0, rowcnt = 0;
            if (linecnt > 0 && int.TryParse(lineData[0], out intype))
                series.InType = intype;
            if (linecnt > 1 && int.TryParse(lineData[1], out rowcnt))
                series.RowCnt = rowcnt;
            if (linecnt > 2)   series.TimeScale = Utilities.ParseDbl(lineData[2], series.TimeScale);
            if (linecnt > 3)   series.TimeOffset = Utilities.ParseDbl(lineData[3], series.TimeOffset);
            if (linecnt > 4)   series.ValueScale = Utilities.ParseFlt(lineData[4], series.ValueScale);
            if (linecnt > 5)   series.ValueOffset = Utilities.ParseFlt(lineData[5], series.ValueOffset);
            // ICHGQS is first parsed as a double; if that throws, the field is reparsed as a float
            // and truncated, so 2.7 becomes 2.
            if (linecnt > 6) {
                try {
                    series.ICHGQS = Utilities.ParseDbl(lineData[6], series.ICHGQS);
                } catch {
                    float tmp = Utilities.ParseFlt(lineData[6], 0);
                    series.ICHGQS = (int)tmp;
                }
            }
            // Any positive InType turns on weighting. Equal weights are set first so an unweighted
            // series, or one whose weight line is rejected below, still splits evenly: with ColCnt
            // 4 each weight is 0.25, and ColCnt 0 gives an empty array.
            series.IsWeighting = series.InType > 0;
            series.Weights = new double[series.ColCnt];
            for (int i=0; i< series.ColCnt; i++)
                series.Weights[i] = 1.0 / series.ColCnt;
            if (series.IsWeighting) {
                // The weight line comes from the same reader, so in the file it must directly
                // follow the header; after this the reader sits at the series' first data row.
                linecnt = InputUtilities.ReadDataLine(fi, out lineData, out comment);
                if (linecnt >= 1 && lineData[0] == "" || lineData == null)
                    return;
                // With forcelyr the number of values on the weight line becomes the layer count,
                // and the weights are rebuilt at that size before parsing.
                if (forcelyr) series.ColCnt = linecnt;
                if (lineData.Length >= series.ColCnt) {
                    if (forcelyr) {
                        ArrayResize.Resize1D(ref series.Weights, series.ColCnt);
                        for (int i = 0; i < series.ColCnt; i++)
                            series.Weights[i] = 1.0 / series.ColCnt;
                    }

                    if (series.Weights != null) {
                        double sum = 0.0;
                        for (int i = 0; i < series.ColCnt; i++) {
                            // A weight that fails to parse keeps its equal-share default.
                            series.Weights[i] = Utilities.ParseDbl(lineData[i], series.Weights[i]);
                            sum += series.Weights[i];
                        }
                        
                        // Sums outside 0.9 to 1.01 are rejected and equal weights restored.
                        if (sum < 0.9 || sum > 1.01) {  // Check to make sure they add up to nearly one
                            Console.WriteLine("*** Weights do not sum to 1 {0}", series.Name);
                            for (int i = 0; i < series.ColCnt; i++) series.Weights[i] = 1.0 / series.ColCnt;
                            return;
                        } else {
                            // Sums within range are nudged toward one by scaling each weight by (1
                            // + diff): weights 0.3, 0.3, 0.35 sum to 0.95, diff is 0.05, and they
                            // become 0.315, 0.315, 0.3675, summing to 0.9975.
                            double diff = 1.0 - sum;
                            for (int indx = 0; indx < series.ColCnt; indx++)
                                series.Weights[indx] = series.Weights[indx] + series.Weights[indx] * diff;
                        }
                    }
                } else
                    Console.WriteLine("***Incorrect number of weights specified for {0}.",series.Name);
            }
        }
        /// <summary>
        /// Replaces the contents of Data with the series found in the file. nser of -1 reads every
        /// series, a positive nser stops once Data holds that many, and any other value reads none.
        /// LayerCount, when positive, sets each series' column count before its header is parsed.
        /// Read errors are printed to the console and leave Data holding the series read before the
        /// error.
        /// </summary>
        public static void ReadFromFile(List<FlowDataSeries> Data, int LayerCount, string filePath, IODiagnostic diag, int nser = -1) {

            filePath = EFDC_Data.CheckFilePath(filePath, Constants.FILE_FLOW); // the model's flow series file (QSERT), which the writer writes

            // The file name is recorded before the existence check, so the message below prints
            // the path.
            EFDC_Data.m_filename = filePath;
            if (!System.IO.File.Exists(filePath)) {
                Console.WriteLine("*** Flow Boundary File {0} does not exist", EFDC_Data.m_filename);
                return;
            }
            int linecnt = 0;
            string Line = "";
            string[] fmt = null;
            try {
                using (StreamReader fi = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {
                    ++linecnt;
                    header.Clear();
                    // Keeps reading while lines are blank or start with a comment character, so it
                    // stops with the first series header in Line. Every raw line goes into header,
                    // and the tokens after a TIMEUNIT keyword become the format applied to each
                    // series.
                    do {
                        var dataLine = fi.ReadLine();
                        Line = dataLine.Trim();   
                        header.Add(dataLine);
                        if(Line.ToUpper().StartsWith("TIMEUNIT")) {
                            fmt = Regex.Split(Line.Substring(8).Trim(), @"\s+");
                        }
                    }
                    while (!fi.EndOfStream && (String.IsNullOrEmpty(Line) || (Utilities.Comments.Contains(Line[0]))));
                    // mapindx counts every header parsed, including series dropped for having no
                    // rows, so indexes of kept series can have gaps.
                    int mapindx = 0;
                    Data.Clear();
                    // Parsing ends at end of stream or at the first blank line where a series
                    // header is expected.
                    while (!fi.EndOfStream && !String.IsNullOrWhiteSpace(Line) && (nser == -1 || nser > 0 && Data.Count < nser)) {
                        try {
                            FlowDataSeries series = new FlowDataSeries(LayerCount, mapindx++);
                            if (LayerCount > 0)
                                series.ColCnt = LayerCount;
                            EFDC_Data.SetFormats(series, fmt);
                            ReadSeriesHeader(fi, Line, series);
                            // A series with zero or negative RowCnt is dropped and no rows are
                            // read for it; the next line read is treated as the next header.
                            if (series.RowCnt > 0) {
                                series.ReadFromFile(fi);                      
                                Data.Add(series);
                            }
                        } catch (Exception) {
                            throw;
                        }
                        // After a series' own rows, the next line is expected to be the next
                        // series header.
                        Line = fi.ReadLine();
                    }
                }
            } catch (Exception) {
                Console.WriteLine("*** Flow Boundary Error reading file {0} - Lines read {1}", m_filename, linecnt);
            }
            // The last line added to header is the first series header, not preamble, so it is
            // dropped; this runs also after a failed read.
            if (header.Count > 0)
                header.RemoveAt(header.Count-1);
        }
        /// <summary>
        /// Writes nothing, and creates no file, when data is null or empty. Output order is
        /// preamble, then for non-EEMS85 formats the format line taken from the first series, then
        /// each series in list order. Errors go to CommonLib's file error display instead of
        /// reaching the caller.
        /// </summary>
        public static void WriteToFile(Model model, List<FlowDataSeries> data, string filePath, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10) {
            if (data == null || data.Count == 0) return;
            filePath = EFDC_Data.CheckFilePath(filePath, Constants.FILE_FLOW); // the name the reader opens
            try {
                using (StreamWriter fi = new StreamWriter(filePath /* not lower-cased: on Linux names differ by case */)) {
                    string hdr = FileHeader(model, format);

                    // hdr ends with the line break of its last WriteLine and passes through
                    // TrimCRLF before being written.
                    string ret = Utilities.TrimCRLF(hdr);
                    fi.WriteLine(ret);
                    if (format != Constants.InputFormat.EEMS85) {
                        EFDC_Data.WriteSeriesFormats(fi, data[0]);
                    }
                    foreach (var ser in data) {
                        ser.WriteToFile(fi);
                    }
                }
            }  catch (Exception e) {
                CommonLib.ShowReadWriteFileError(filePath, e, true);
            }
        }

    }

    /// <summary>
    /// Withdrawal/return counterpart of FlowData, with its own static header list, no weight line
    /// per series and a column-header line closing its preamble.
    /// </summary>
    public class WithdrawalReturnData : EFDC_Data {

        public static List<string> header = new List<string>();

        /// <summary>
        /// Both formats read model.ProjectTitle and data[0].ColumnHeaders(model), so model must be
        /// non-null and data non-empty; WriteToFile checks the latter before calling.
        /// </summary>
        public static string FileHeader(List<WithdrawlReturnDataSeries> data, Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10) {

            using (StringWriter sw = new StringWriter()) {
                if (fileFormat == Constants.InputFormat.EEMS85){
                    sw.WriteLine(@"* I:\Projects\_Current\Maryland\shibbeti\EFDC_Opti\model\WD-WQ" + model.ProjectTitle);
                    sw.WriteLine("{0}  {1}", "DSIWR", EFDC_Data.Version);  
                    sw.WriteLine(@"*");
                    sw.WriteLine(@"*   WWWW    DDDD    RRRR    SSSS    RRRR");  
                    sw.WriteLine(@"*   WWWW    DDDD    RRRR    SSSS    RRRR");
                    sw.WriteLine(@"*   WWWW    DDDD    RRRR    SSSS    RRRR");
                    sw.WriteLine(@"*   WWWW    DDDD    RRRR    SSSS    RRRR");
                    sw.WriteLine(@"*   WWWW    DDDD    RRRR    SSSS    RRRR");
                    sw.WriteLine(@"*   WWWW    DDDD    RRRR    SSSS    RRRR");
                    sw.WriteLine(@"*   WWWW    DDDD    RRRR    SSSS    RRRR");
                    sw.WriteLine(@"*");
                    sw.WriteLine(@"*");
                    sw.WriteLine(@"*");
                    sw.WriteLine(@"*   WWWW    DDDD    RRRR    SSSS    RRRR");
                    sw.WriteLine(@"*   WWWW    DDDD    RRRR    SSSS    RRRR");
                    sw.WriteLine(data[0].ColumnHeaders(model));
                } else {
                    sw.WriteLine("C{0}  DSIWR   Version {1}", Utilities.Separators[0], EFDC_Data.Version);
                    sw.WriteLine("***  " + model.ProjectTitle);
                    sw.WriteLine("{0}", Utilities.Separators[2]);
                    sw.WriteLine("C{0}", Utilities.Separators[3]);
                    sw.WriteLine("C{0}", Utilities.Separators[4]);
                    sw.WriteLine("C{0}", Utilities.Separators[5]);
                    sw.WriteLine("C{0}", Utilities.Separators[6]);
                    sw.WriteLine("C{0}", Utilities.Separators[7]);
                    sw.WriteLine("C{0}", Utilities.Separators[8]);
                    sw.WriteLine("C{0}", Utilities.Separators[9]);
                    sw.WriteLine("{0}", Utilities.Separators[2]);
                    sw.WriteLine("C   DSIWR Version Separators list");
                    sw.WriteLine("{0}", Utilities.Separators[2]);
                    sw.WriteLine(data[0].ColumnHeaders(model));
                }
                return sw.ToString();
            }
        }

        /// <summary>
        /// The six positional fields are parsed together only when the line has more than five;
        /// with fewer, a message is printed and the series keeps its defaults. The reader is not
        /// advanced, and the name comes only from the line's trailing comment, with no fallback to
        /// plain text.
        /// </summary>
        public static void ReadSeriesHeader(StreamReader fi, string strData, WithdrawlReturnDataSeries series) {
            string[] lineData;
            string comment;
            int linecnt = InputUtilities.ParseDataLine(strData, out lineData, out comment, true);

            if (!string.IsNullOrWhiteSpace(comment) || !string.IsNullOrEmpty(comment))
                series.Name = comment;

            if (linecnt > 5) {
                series.InType = Utilities.ParseInt(lineData[0], series.InType);
                series.RowCnt = Utilities.ParseInt(lineData[1], series.RowCnt);
                series.TimeScale = Utilities.ParseDbl(lineData[2], series.TimeScale);
                series.TimeOffset = Utilities.ParseDbl(lineData[3], series.TimeOffset);
                series.ValueScale = Utilities.ParseFlt(lineData[4], series.ValueScale);
                series.ValueOffset = Utilities.ParseFlt(lineData[5], series.ValueOffset);
                series.IsWeighting = false;
            } else
                Console.WriteLine("*** Withdrawal/Return Data is incomplete {0}",strData);
        }

        /// <summary>
        /// Rewrites each series in model.QWRSR in place, using start = 4 + NDYE. The three columns
        /// at start are first copied into a scratch series, row by row up to the old RowCnt. The
        /// loop below then shifts, zeroes and refills columns, and ColCnt is finally reset to 4 +
        /// NDYE + 19 + NALGAE + NZOOP; IsWR102 is cleared after every series is done.
        /// </summary>
        public static void UpdateDataSeries(Model model) {
            WaterQualityModule wqm = model.WQModule;
            int indx = 0;
            int nsys = 3;                               // Create a 3-element source water TEMP, 1 - atmosphere, 2 - supply, 3 - discharge
            indx = 0;
            if (model.QWRSR != null) {
                WithdrawlReturnDataSeries series = null;
                foreach (var oldser in model.QWRSR) {
                    series = new WithdrawlReturnDataSeries(model, indx);
                    series.CloneSeries(oldser);
                    series.ColCnt = nsys;
                    int start_E = 4 + model.NDYE;
                    for (int i = 0; i < 3; i++) {
                        for (int j = 0; j < oldser.RowCnt; j++) 
                            series.Values[j, i] = oldser.Values[j, start_E];
                        ++start_E;
                    }

                    int start_S = 4 + model.NDYE;

                    // Columns start+3 to start+20 shift left by three, column start+18 is zeroed,
                    // and the saved three land at start+19 to start+21. With NDYE 1: columns 5 to
                    // 7 are saved, 8 to 25 move to 5 to 22, 23 becomes 0, and the saved values go
                    // to 24 to 26. A shift is skipped when its source is at or past the old
                    // ColCnt, and saved values are written only below it.
                    for (int i = start_S; i < start_S + 19 + nsys; i++) {
                        if (i < start_S + 19 - 1 && i + 3 < oldser.ColCnt) {
                            for (int j = 0; j < oldser.RowCnt; j++)
                                oldser.Values[j, i] = oldser.Values[j, i + 3];
                        } else if (i == start_S + 19 - 1) {
                            for (int j = 0; j < oldser.RowCnt; j++)
                                oldser.Values[j, i] = 0.0f;
                        } else if (i < oldser.ColCnt) {
                            for (int j = 0; j < oldser.RowCnt; j++)
                                oldser.Values[j, i] = series.Values[j, i - start_S - 19];
                        }
                    }

                    ++indx;
                    oldser.ColCnt = 4 + model.NDYE + 19 + model.NALGAE + model.NZOOP;
                }
            }
            wqm.IsWR102 = false;
        }
        /// <summary>
        /// Same loop as FlowData.ReadFromFile, with nser meaning the same. A withdrawal/return
        /// series gets no layer count and reads no weight line, the load is announced on the
        /// console, and errors go to CommonLib's display with the file name.
        /// </summary>
        public static void ReadFromFile(Model model, List<WithdrawlReturnDataSeries> Data, string filePath, IODiagnostic diag, int nser = -1) {
            filePath = EFDC_Data.CheckFilePath(filePath, Constants.FILE_WITH); // the model's withdrawal/return series file (QWRTFile), which the writer writes
            EFDC_Data.m_filename = filePath;
            if (!System.IO.File.Exists(filePath)) {
                Console.WriteLine("*** Withdrawal return file to be converted does not exist {0}", Path.GetFileName(m_filename));
                return;
            }
            Console.WriteLine("*** Loading Withdrawal return File " + m_filename);
            int linecnt = 0;
            string Line = "";
            string[] fmt = null;
            try {
                using (StreamReader fi = new StreamReader(new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))) {
                    ++linecnt;
                    header.Clear();
                    do {
                        var dataLine = fi.ReadLine();
                        Line = dataLine.Trim();
                        header.Add(dataLine);
                        if (Line.ToUpper().StartsWith("TIMEUNIT")) {
                            fmt = Regex.Split(Line.Substring(8).Trim(), @"\s+");
                        }
                    }
                    while (!fi.EndOfStream && (string.IsNullOrEmpty(Line) || (Utilities.Comments.Contains(Line[0]))));

                    int mapindx = 0;
                    Data.Clear();
                    while (!fi.EndOfStream && !string.IsNullOrWhiteSpace(Line) && (nser == -1 || nser > 0 && Data.Count < nser)) {
                        var series = new WithdrawlReturnDataSeries(model, mapindx++);
                        EFDC_Data.SetFormats(series, fmt);
                        ReadSeriesHeader(fi, Line, series);
                        if (series != null && series.RowCnt > 0) {
                            series.ReadFromFile(fi);
                            Data.Add(series);
                        }
                        Line = fi.ReadLine();
                    }
                }
            } catch (Exception e) {
                CommonLib.ShowReadWriteFileError(m_filename,e, true);
            }
            // Drops the first series header from the kept preamble, as the flow reader does.
            if (header.Count > 0)
                header.RemoveAt(header.Count - 1);
        }
        /// <summary>
        /// Same output order as the flow writer, but the preamble from FileHeader is written
        /// without trimming its trailing line break.
        /// </summary>
        public static void WriteToFile(Model model, List<WithdrawlReturnDataSeries> data, string filePath, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10) {
            if (data == null || data.Count == 0) return;
            filePath = EFDC_Data.CheckFilePath(filePath, Constants.FILE_WITH); // the name the reader opens
            try {
                using (StreamWriter fi = new StreamWriter(filePath /* not lower-cased: on Linux names differ by case */)) {
                    fi.WriteLine(FileHeader(data, model, format));
                    if (format != Constants.InputFormat.EEMS85) {
                        EFDC_Data.WriteSeriesFormats(fi, data[0]);
                    }
                    foreach (var ser in data) {
                        ser.WriteToFile(fi);
                    }
                }
            } catch (Exception e) {
                CommonLib.ShowReadWriteFileError(filePath, e, true);
            }
        }

    }
}
