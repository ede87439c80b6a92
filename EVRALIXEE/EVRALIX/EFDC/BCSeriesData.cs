/*
 * Reads and writes the boundary-condition concentration series file chosen by a DataSeriesType: a
 * preamble, followed by one series block after another. GetFileName sets the shared
 * EFDC_Data.m_filename, which every other method here reads, so it runs first in each entry point.
 * Reading keeps the preamble text in the static header dictionary and hands each series header to
 * ReadSeriesHeader. It then loads the data lines into a buffer that eight parallel workers convert
 * into times in days and scaled values. After a series is loaded, its time and value factors are
 * reset so the stored numbers are not converted a second time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    public class BCSeriesData : EFDC_Data
    {
        /// <summary>
        /// Preamble text keyed by file name. ReadFromFile writes its own entry through the indexer,
        /// so a name that is not among the keys set below is added rather than rejected.
        /// </summary>
        public static Dictionary<string, string> header = new Dictionary<string, string>();
        /// <summary>
        /// Empties the dictionary and restores these six keys with empty text. Because Clear runs
        /// before the Add calls, repeated calls give the same contents instead of throwing on a
        /// duplicate key.
        /// </summary>
        public static void InitializeHeaderArray()
        {
            EFDC.BCSeriesData.header.Clear();
            EFDC.BCSeriesData.header.Add("C1COH", "");
            EFDC.BCSeriesData.header.Add("v_TSFileName", "");
            EFDC.BCSeriesData.header.Add("qser", "");
            EFDC.BCSeriesData.header.Add("v_DataCellToBoundary", "");
            EFDC.BCSeriesData.header.Add("ISWINDWAVE", "");
            EFDC.BCSeriesData.header.Add("IWave", "");
        }
        /// <summary>
        /// The fields of a line that are numbers: the writer puts a word before the values of a
        /// class line and of the weighting line.
        /// </summary>
        static string[] Numbers(string[] fields)
        {
            // A field is kept when parsing it with NaN as the fallback gives something other than
            // NaN. Kept fields stay in order, so {"Scale", "1.5", "0"} becomes {"1.5", "0"}.
            return fields.Where(f => !double.IsNaN(Utilities.ParseDbl(f, double.NaN))).ToArray();
        }

        /// <summary>
        /// Sets the shared file name to "EFDC" plus the extension constant for the type.
        /// CheckFilePath, the diagnostics text, error reports and the header key all use this value
        /// afterwards.
        /// </summary>
        public static void GetFileName(DataSeriesType type)
        {
            switch (type)
            {
                case DataSeriesType.Cohesive:
                    EFDC_Data.m_filename = "EFDC" + Constants.C1cohExtension;
                    break;
                case DataSeriesType.NonCohesive:
                    EFDC_Data.m_filename = "EFDC" + Constants.C2CNHExtension;
                    break;
                case DataSeriesType.Toxics:
                    EFDC_Data.m_filename = "EFDC" + Constants.QSERTOXExtension;
                    break;
                case DataSeriesType.ToxDry:
                    EFDC_Data.m_filename = "EFDC" + Constants.C3TOXExtension;
                    break;
                case DataSeriesType.ToxWet:
                    EFDC_Data.m_filename = "EFDC" + Constants.C4TOXExtension;
                    break;
                case DataSeriesType.Dye:
                    EFDC_Data.m_filename = "EFDC" + Constants.C2DYEExtension;
                    break;
                // For these types and any other value the name is not touched, so it keeps
                // whatever the previous call set.
                case DataSeriesType.SFL:
                case DataSeriesType.WaterQuality:
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the file name for the type, then appends a commented column-header line for the
        /// first series to the text of the two-argument FileHeader overload. With null or empty
        /// data, only that overload's text is returned.
        /// </summary>
        public static string FileHeader(Model model, List<ConcentrationDataSeries> data, DataSeriesType type, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            GetFileName(type);
            using(StringWriter sw = new StringWriter())
            {
                sw.WriteLine(FileHeader(model, fileFormat));
                if (data != null && data.Count > 0)
                {
                    // A comment line: the reader takes the first other line for the first series' header.
                    sw.Write(Utilities._CommentLineChar + "   " + data[0].ColumnHeaders(model));
                }
                return sw.ToString();
            }
        }

        /// <summary>
        /// Parses the header line strData into the series. It then reads from fi one scale/offset
        /// line per class after the first for cohesive and non-cohesive types, plus one weighting
        /// line when the type is positive. Every parsed field falls back to the series' current
        /// value, so a bad field leaves that setting unchanged.
        /// </summary>
        public static void ReadSeriesHeader(StreamReader fi, string strData, ConcentrationDataSeries series, bool isUpdateName = true)
        {
            string[] vsplit, str;
            string strTitle;
            int m;

            if (strData.ToUpper().StartsWith(Constants.LineEncoders.DSS.ToUpper()))
            {
                // The DSS name is the text after the encoder and one further character, trimmed.
                series.DSSName = strData.Substring(Constants.LineEncoders.DSS.Length + 1).Trim();
            }

            m = InputUtilities.ParseDataLine(strData, out str, out strTitle);
            if (isUpdateName)
            {
                // A non-empty title replaces the name. With isUpdateName false the name is kept in
                // every case.
                if (!string.IsNullOrWhiteSpace(strTitle) || !string.IsNullOrEmpty(strTitle))
                {
                    series.Name = strTitle;
                }
            }
            // The fields are read only when m exceeds the CvOffset position, which is taken as the
            // line reaching the value offset field. Otherwise the series keeps its settings and
            // only a message is printed.
            if (m > (int)ImpLine.CvOffset)
            {
                series.InType = Utilities.ParseInt(str[(int)ImpLine.IType], series.InType);
                // Any positive type selects weighting, where each row holds one value that Weights
                // spreads over the columns.
                series.IsWeighting = series.InType > 0;
                series.RowCnt = Utilities.ParseInt(str[(int)ImpLine.NumRows], series.RowCnt);
                series.TimeScale = Utilities.ParseDbl(str[(int)ImpLine.TimeScale], series.TimeScale);
                series.TimeOffset = Utilities.ParseDbl(str[(int)ImpLine.TimeOffset], series.TimeOffset);
                // Weights restart at 1.0 for each column. This means a series without a weighting
                // line scales nothing, and ParallelPartialSeriesProcess can read a weight for
                // every column.
                series.Weights = new double[series.ColCnt];
                for (var i = 0; i < series.ColCnt; i++)
                {
                    series.Weights[i] = 1.0;
                }
                // One scale and one offset per class; the header line supplies only class 0.
                ArrayResize.Resize1D<float>(ref series.ValueScale, series.ClassCnt);
                ArrayResize.Resize1D<float>(ref series.ValueOffset, series.ClassCnt);
                series.ValueScale[0] = Utilities.ParseFlt(str[(int)ImpLine.CvScale], series.ValueScale[0]);
                series.ValueOffset[0] = Utilities.ParseFlt(str[(int)ImpLine.CvOffset], series.ValueOffset[0]);
            }
            else
            {
                System.Console.WriteLine(@"BC Insufficient header data at {0}.", strData);
            }
            // Only these two types have a line per extra class. For ClassCnt 3, the two lines
            // after the header give the factors of classes 1 and 2.
            if (series.Type == DataSeriesType.NonCohesive || series.Type == DataSeriesType.Cohesive)
            {
                if (series.ClassCnt > 1)
                {
                    for (var c = 1; c < series.ClassCnt; c++)
                    {
                        InputUtilities.ReadDataLine(fi, out str, out strTitle);
                        str = Numbers(str);
                        // Numbers drops the leading word. A line with fewer than two numbers
                        // leaves that class's factors unchanged.
                        if (str.Length > 1)
                        {
                            series.ValueScale[c] = Utilities.ParseFlt(str[0], series.ValueScale[c]);
                            series.ValueOffset[c] = Utilities.ParseFlt(str[1], series.ValueOffset[c]);
                        }
                    }
                }
            }
            if (series.IsWeighting)
            {
                InputUtilities.ReadDataLine(fi, out vsplit, out string error);
                vsplit = Numbers(vsplit);
                ArrayResize.Resize1D<double>(ref series.Weights, series.ColCnt);
                // The weighting line must hold at least ColCnt numbers, and any extra numbers are
                // ignored. A short line keeps the current weights and only prints a message.
                if (vsplit != null && vsplit.Length >= series.ColCnt)
                {
                    for (var i = 0; i < series.ColCnt; i++)
                    {
                        series.Weights[i] = Utilities.ParseDbl(vsplit[i], series.Weights[i]);
                    }
                }
                else
                {
                    System.Console.WriteLine(@"BC Insufficient header weighting data for {0} ", series.Name);
                }
            }
        }

        /// <summary>
        /// Loads the series of the file for type into data. data is cleared only after the file has
        /// opened and its preamble has been read; with layerCount or classCount below 1, or a
        /// missing file, data is left as it was. nser limits the count: -1 reads all, a positive
        /// value stops after that many, and 0 or another negative reads none.
        /// </summary>
        public static void ReadFromFile(List<ConcentrationDataSeries> data, DataSeriesType type, int layerCount, int classCount, string filePath, IODiagnostic diag, int nser = -1)
        {
            int lines = 0;
            string[] strArray = null;
            List<string> inplines = new List<string>();


            if (layerCount < 1 || classCount < 1)
            {
                return;
            }
            GetFileName(type);
            // The entry for this file is emptied first, so an early return or a failed read leaves
            // empty text rather than an earlier preamble.
            EFDC.BCSeriesData.header[EFDC_Data.m_filename] = "";

            if (diag != null)
            {
                diag.Text = "Reading " + EFDC_Data.m_filename;
            }
            filePath = CheckFilePath(filePath, EFDC_Data.m_filename);
            // A missing file is not an error: the diagnostics are marked complete and nothing else
            // changes.
            if (!File.Exists(filePath))
            {
                if (diag != null)
                {
                    diag.Text = "Completed Reading " + EFDC_Data.m_filename; 
                }
                return;
            }

            string str = "";
            try
            {
                using (StreamReader fi = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    lines++;

                    // Collects the preamble, adding every raw line to inplines. The loop stops at
                    // end of stream or at the first non-blank line that does not start with a
                    // comment character; that line stays in str as the first series header.
                    do
                    {
                        string tmp = fi.ReadLine();
                        str = tmp.Trim();
                        inplines.Add(tmp); 
                        if (str.ToUpper().StartsWith(Constants.LineEncoders.Tag.ToUpper()))
                        {
                            // A tag line supplies the format fields, taken from the text after its
                            // first eight characters and split at commas, spaces and tabs. Each
                            // separator splits on its own, so two spaces in a row yield an empty
                            // field.
                            strArray = System.Text.RegularExpressions.Regex.Split(str.Substring(8).Trim(), @"[,\s\t]");
                        }
                    } while (!(fi.EndOfStream || (!string.IsNullOrEmpty(str) && !Utilities.Comments.Contains(str[0]))));

                    int icnt = 0;
                    data.Clear();
                    // Each pass reads one series. The loop stops when no line follows, the next
                    // header line is blank, or the nser limit is met; with nser 2 it stops once
                    // data.Count reaches 2.
                    while (!fi.EndOfStream && (!string.IsNullOrWhiteSpace(str)) && (nser == -1 || (nser > 0 && data.Count < nser)))
                    {
                        // icnt numbers the series 0, 1, 2 and so on in file order.
                        ConcentrationDataSeries series = new ConcentrationDataSeries(type, layerCount, classCount, icnt++);
                        // strArray holds the last tag line's fields, or null if the preamble had
                        // none, and the same array is passed to every series.
                        SetFormats(series, strArray);
                        ReadSeriesHeader(fi, str, series);
                        // Data lines are read only for a positive row and column count; otherwise
                        // the next line read is taken as the next header.
                        if (series.RowCnt > 0 && series.ColCnt > 0)
                        {
                            ReadFromFile(fi, series);
                        }
                        // The data were already converted with these factors, so they are set to
                        // identity values. With TimeScale equal to SecondsInDay and TimeOffset 0,
                        // a stored time t maps to (t + 0) * SecondsInDay / SecondsInDay = t, and
                        // scale 1 with offset 0 keeps each value.
                        series.TimeScale = Constants.SecondsInDay;
                        series.TimeOffset = 0;
                        for (var c = 0; c < series.ValueScale.Length; c++)
                        {
                            series.ValueScale[c] = 1.0f;
                        }
                        for (var c = 0; c < series.ValueOffset.Length; c++)
                        {
                            series.ValueOffset[c] = 0f;
                        }
                        data.Add(series);
                        // The line after a data block is the next series header; it is not trimmed
                        // here.
                        str = fi.ReadLine();
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(EFDC_Data.m_filename, e);
            }
            // Drops the last collected line. When the preamble loop stopped on a series header,
            // this removes that header, so the stored text holds only the preamble.
            if (inplines.Count > 0)
            {
                inplines.RemoveAt(inplines.Count - 1);
            }
            // This also runs after a caught error, storing whatever lines were collected.
            EFDC.BCSeriesData.header[EFDC_Data.m_filename] = string.Join(Environment.NewLine, inplines.ToArray());
        }

        /// <summary>
        /// Converts rows startIdx up to, but not including, endIdx. Each row takes ClassCnt
        /// consecutive lines: one with the time and the class-0 values, then one line per further
        /// class. Chunks with disjoint row ranges write disjoint parts of Times and Values, which
        /// lets ReadFromFile run them side by side.
        /// </summary>
        public static void ParallelPartialSeriesProcess(ConcentrationDataSeries series, string[] strLines, int startIdx, int endIdx)
        {
            var strNextLine = "";
            string[] values;
            double conc = 0;
            bool isEsdOrBed = false;

            int count = series.ClassCnt > 1 ? startIdx * series.ClassCnt - 1 : startIdx - 1;
            try
            {
                // For these types each class uses its own scale and offset; for the toxics types
                // and dye, every class uses class 0's.
                isEsdOrBed = series.Type != DataSeriesType.Toxics && series.Type != DataSeriesType.ToxDry && series.Type != DataSeriesType.ToxWet && series.Type != DataSeriesType.Dye;
                for (var row = startIdx; row < endIdx; row++)
                {
                    count++;
                    strNextLine = strLines[count];
                    if (strNextLine != null)
                    {   
                        // Runs of commas, spaces and tabs count as one separator here, unlike on
                        // the tag line.
                        values = Regex.Split(strNextLine.Trim(), @"[,\s\t]+");
                        if (values != null && values.Length > 1)
                        {
                            series.Times[row] = Utilities.ParseDbl(values[0], series.Times[row]);
                            // Times are stored in days. A time of 12 with offset 0 and TimeScale
                            // equal to half of SecondsInDay becomes (12 + 0) * 0.5 = 6.
                            series.Times[row] = (series.Times[row] + series.TimeOffset) * series.TimeScale / Constants.SecondsInDay;

                            if (series.IsWeighting)
                            {
                                // With weighting, the line's second field is the single value, and
                                // each column gets it times its weight. For example, 10 with
                                // offset 0, scale 2 and weights 0.5 and 1.5 gives 10 and 30. A
                                // field that does not parse reuses the previous conc.
                                conc = Utilities.ParseDbl(values[1], conc);
                                conc = (conc + series.ValueOffset[0]) * series.ValueScale[0];
                                for (var col = 0; col < series.ColCnt; col++)
                                {
                                    series.Values[0, row, col] = (float)(series.Weights[col] * conc);
                                }
                            }
                            else
                            {
                                for (var col = 0; col < series.ColCnt; col++)
                                {
                                    // A line with fewer values than columns leaves the missing
                                    // cells unchanged.
                                    if (col + 1 < values.Length)
                                    {
                                        series.Values[0, row, col] = Utilities.ParseFlt(values[col + 1], series.Values[0, row, col]);
                                        series.Values[0, row, col] = (series.Values[0, row, col] + series.ValueOffset[0]) * series.ValueScale[0];
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A null entry means the buffer was not filled because the file ended
                        // early.
                        Console.WriteLine(@"Data Line {0} not found for Series {1}", row + 1, series.Name);
                    }
                    // Class lines are read only when all of them fit in strLines; otherwise
                    // classes above 0 keep their contents for this row.
                    if (series.ClassCnt > 1 && count + series.ClassCnt - 1 < strLines.Length)
                    {
                        for (var c = 1; c < series.ClassCnt; c++)
                        {
                            count++;
                            strNextLine = strLines[count];
                            if (strNextLine != null)
                            {
                                // Numbers drops any word at the start of the line before the class
                                // values are read.
                                values = Numbers(Regex.Split(strNextLine.Trim(), @"[,\s\t]+"));
                                if (values != null)
                                {
                                    if (series.IsWeighting)
                                    {
                                        if (values.Length >= 1)
                                        {
                                            conc = Utilities.ParseDbl(values[0], conc);
                                            if (isEsdOrBed)
                                            {
                                                conc = (conc + series.ValueOffset[c]) * series.ValueScale[c];
                                            }
                                            else
                                            {
                                                conc = (conc + series.ValueOffset[0]) * series.ValueScale[0];
                                            }
                                            for (var col = 0; col < series.ColCnt; col++)
                                            {
                                                series.Values[c, row, col] = (float)(series.Weights[col] * conc);
                                            }
                                        }
                                        else
                                        {
                                            Console.WriteLine(@"Incorrect data point for Class {0} for Data Line {1} for {2}.", c + 1, row + 1, series.Name);
                                        }
                                    }
                                    else
                                    {
                                        // Without weighting, more numbers than columns means the
                                        // first number is a time, which replaces the row's time
                                        // using the same conversion. Exactly ColCnt numbers are
                                        // all values. Any other count is reported and leaves the
                                        // class row unchanged.
                                        if (values != null && values.Length > series.ColCnt)
                                        {
                                            series.Times[row] = Utilities.ParseDbl(values[0], series.Times[row]);
                                            series.Times[row] = (series.Times[row] + series.TimeOffset) * series.TimeScale / Constants.SecondsInDay;
                                            for (var col = 0; col < series.ColCnt; col++)
                                            {
                                                if (col + 1 < values.Length)
                                                {
                                                    series.Values[c, row, col] = Utilities.ParseFlt(values[col + 1], series.Values[c, row, col]);
                                                    if (isEsdOrBed)
                                                    {
                                                        series.Values[c, row, col] = (series.Values[c, row, col] + series.ValueOffset[c]) * series.ValueScale[c];
                                                    }
                                                    else
                                                    {
                                                        series.Values[c, row, col] = (series.Values[c, row, col] + series.ValueOffset[0]) * series.ValueScale[0];
                                                    }
                                                }
                                            }
                                        }
                                        else if (values != null && values.Length == series.ColCnt)
                                        {
                                            for (var col = 0; col < series.ColCnt; col++)
                                            {
                                                series.Values[c, row, col] = Utilities.ParseFlt(values[col], series.Values[c, row, col]);
                                                if (isEsdOrBed)
                                                {
                                                    series.Values[c, row, col] = (series.Values[c, row, col] + series.ValueOffset[c]) * series.ValueScale[c];
                                                }
                                                else
                                                {
                                                    series.Values[c, row, col] = (series.Values[c, row, col] + series.ValueOffset[0]) * series.ValueScale[0];
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Console.WriteLine(@"Incorrect data count for Class {0} for Data Line {1} for {2}.", c + 1, row + 1, series.Name);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends only this chunk. The chunk's later rows keep their prior
                // contents, and the other chunks carry on.
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Reads the series' data block from fi and converts it in eight parallel row chunks.
        /// Parallel.Invoke returns only when all chunks finish, so the caller resets the factors
        /// after conversion is complete.
        /// </summary>
        public static void ReadFromFile(StreamReader fi, ConcentrationDataSeries series)
        {
            // Multi-class series have ClassCnt lines per row, so 10 rows of 3 classes need 30
            // lines.
            int numLines = series.ClassCnt > 1 ? series.RowCnt * series.ClassCnt : series.RowCnt;
            var buffer = new string[numLines];

            // Reading stops at end of stream, leaving the remaining buffer entries null.
            for (var i = 0; !fi.EndOfStream && i < numLines; i++)
            {
                buffer[i] = fi.ReadLine();
            }

            var nRows = series.RowCnt;

            // Each chunk gets nRows / 8 rows and the last chunk takes the remainder. With 20 rows
            // the bounds are 0, 2, 4, up to 14, and the last chunk covers 14 to 20. With fewer
            // than 8 rows, the first seven chunks are empty.
            Parallel.Invoke(
                () => { ParallelPartialSeriesProcess(series, buffer, 0, nRows / 8); },
                () => { ParallelPartialSeriesProcess(series, buffer, nRows / 8, (nRows / 8) * 2); },
                () => { ParallelPartialSeriesProcess(series, buffer, (nRows / 8) * 2, (nRows / 8) * 3); },
                () => { ParallelPartialSeriesProcess(series, buffer, (nRows / 8) * 3, (nRows / 8) * 4); },
                () => { ParallelPartialSeriesProcess(series, buffer, (nRows / 8) * 4, (nRows / 8) * 5); },
                () => { ParallelPartialSeriesProcess(series, buffer, (nRows / 8) * 5, (nRows / 8) * 6); },
                () => { ParallelPartialSeriesProcess(series, buffer, (nRows / 8) * 6, (nRows / 8) * 7); },
                () => { ParallelPartialSeriesProcess(series, buffer, (nRows / 8) * 7, nRows); });
        }

        /// <summary>
        /// Writes data to the file for type. Null or empty data returns before any file is opened.
        /// </summary>
        public static void WriteToFile(Model model, List<ConcentrationDataSeries> data, DataSeriesType type, string filePath, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            if (data == null || data.Count == 0)
            {
                return;
            }
            GetFileName(type);
            filePath = CheckFilePath(filePath, EFDC_Data.m_filename);

            try
            {
                // Created under the path the reader opens (lower-cased, it was another file on Linux).
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    // FileHeader sets the shared file name again from the first series' type,
                    // after filePath was already chosen from type.
                    sw.WriteLine(FileHeader(model, data, data[0].Type, format));
                    // The series formats are written only for formats other than EEMS85.
                    if (format != Constants.InputFormat.EEMS85)
                    {
                        WriteSeriesFormats(sw, data[0]);
                    }
                    foreach (var series in data)
                    {
                        // Series are written in list order, each by its own WriteToFile.
                        series.WriteToFile(sw);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors while writing are reported with the path rather than thrown.
                CommonLib.ShowReadWriteFileError(filePath, e);
            }
        }
    }
}
