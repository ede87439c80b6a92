/*
 * Reads and writes the vegetation time series file as a list of VegDataSeries. ReadVegser skips
 * leading blank and comment lines and picks up column names from a VEGNAM line. It then treats
 * each following line with at least three fields as a series header and reads as many data rows as
 * that header gives. WriteVegser writes a fixed block of comment lines, a format line taken from
 * the first series, and then each series in turn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    public class VegData : EFDC_Data
    {
        /// <summary>The vegetation series file, written under the name its header gives.</summary>
        const string timeSeriesFileName = FileInp.VEGSER, inputFileName = FileInp.VEGSER;

        /// <summary>
        /// Replaces the contents of Data with the series found in the file. When the resolved path
        /// does not exist it returns before Data.Clear, so the caller's list keeps what it had.
        /// </summary>
        public static void ReadVegser(List<VegDataSeries> Data, string filePath)
        {
            filePath = CheckFilePath(filePath, timeSeriesFileName);
            if (!File.Exists(filePath))
            {
                return;
            }
            Console.WriteLine("Reading Vegataion Data File " + m_filename);
            int sid = 0;
            string sLine = "";
            string[] sVals = null;
            string name;
            string[] vNames = null;
            try
            {
                using (StreamReader m_file = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    do
                    {
                        // The loop ends at the first line that is non-empty and does not begin
                        // with a comment character. That line stays in sLine and is parsed below
                        // as the first series header.
                        sLine = m_file.ReadLine().Trim();
                        if (sLine.ToUpper().StartsWith("VEGNAM"))
                        {
                            // Column names come from the text after the first eight characters,
                            // split on runs of whitespace.
                            vNames = System.Text.RegularExpressions.Regex.Split(sLine.Substring(8).Trim(), "\\s+");
                        }
                    } while (!m_file.EndOfStream && (string.IsNullOrEmpty(sLine) || Utilities.Comments.Contains(sLine[0])));

                    Data.Clear();

                    while (!m_file.EndOfStream)
                    {
                        // sid goes up for every line examined in header position, whether or not
                        // that line starts a series.
                        sid++;

                        // A line with three or more fields is a header: row count, time scale and
                        // time offset, plus an optional name.
                        if (InputUtilities.ParseDataLine(sLine, out sVals, out name) >= 3)
                        {
                            VegDataSeries s = new VegDataSeries(sid);
                            SetFormats(s, vNames);

                            // Each Parse call receives the series' current value as its second
                            // argument.
                            s.RowCnt = Utilities.ParseInt(sVals[0], s.RowCnt);
                            s.TimeScale = Utilities.ParseDbl(sVals[1], s.TimeScale);
                            s.TimeOffset = Utilities.ParseDbl(sVals[2], s.TimeOffset);
                            if (!string.IsNullOrWhiteSpace(name) || !string.IsNullOrEmpty(name))
                                s.Name = name;
                            // read rows

                            for (int i = 0; i < s.RowCnt; i++)
                            {
                                // If the file ends early, the remaining rows of this series are
                                // left as they were.
                                if (m_file.EndOfStream)
                                    break;

                                sLine = m_file.ReadLine();
                                if (InputUtilities.ParseDataLine(sLine, out sVals, out name) > 1)
                                {
                                    // Times are stored in days as (raw time + offset) × scale /
                                    // 86400. For example, raw 2 with offset 0 and scale 3600 gives
                                    // 7200 s, about 0.0833 days.
                                    s.Times[i] = (Utilities.ParseDbl(sVals[0], s.Times[i]) + s.TimeOffset) * s.TimeScale / 86400d;
                                    // The first value column is always read; the second and third
                                    // are read only when the row has that many fields.
                                    s.Values[i, 0] = Utilities.ParseFlt(sVals[1], s.Values[i, 0]);
                                    if (sVals.Length > 2)
                                        s.Values[i, 1] = Utilities.ParseFlt(sVals[2], s.Values[i, 1]);
                                    if (sVals.Length > 3)
                                        s.Values[i, 2] = Utilities.ParseFlt(sVals[3], s.Values[i, 2]);
                                }
                            }

                            Data.Add(s);
                        }

                        if (!m_file.EndOfStream)
                        {
                            // This is the next candidate header line, which the following pass of
                            // the loop parses.
                            sLine = m_file.ReadLine();
                        }
                    }

                    m_file.Close();
                }
            }
            catch (Exception e)
            {
                // Errors are reported under m_filename, not the resolved filePath.
                CommonLib.ShowReadWriteFileError(m_filename, e, true);
            }
        }
        public static void WriteVegser(Model model, List<VegDataSeries> data, string filePath, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            // An empty list returns without creating or overwriting the file.
            if (data.Count == 0)
                return;
            filePath = CheckFilePath(filePath, timeSeriesFileName);

            try
            {
                // Created under the name the reader opens (lower-cased, it was another file on Linux).
                using (System.IO.StreamWriter m_file = new System.IO.StreamWriter(filePath))
                {
                    m_file.WriteLine("C     {0}  {1}", inputFileName, Version);
                    m_file.WriteLine("C     " + model.ProjectTitle);
                    m_file.WriteLine("C     ");
                    m_file.WriteLine("C     Vegataion Time Series File");
                    m_file.WriteLine("C     ");
                    m_file.WriteLine("C     Created");
                    m_file.WriteLine("C     ");
                    m_file.WriteLine("C     ");
                    m_file.WriteLine("C     ");
                    m_file.WriteLine("C     ");
                    // EEMS85 output has no format line; other formats write it once, taken from
                    // the first series only.
                    if (format != Constants.InputFormat.EEMS85)
                        WriteSeriesFormats(m_file, data[0]);
                    foreach (var s in data)
                        s.WriteToFile(m_file);
                    m_file.Close();
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(filePath, e, true);
            }
        }
    }
}
