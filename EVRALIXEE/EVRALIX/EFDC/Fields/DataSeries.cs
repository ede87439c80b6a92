/*
 * Loads time series of values for point locations from text files and interpolates them in time.
 * ReadListFromFile and ReadFromString create one DataSeries per location with NC and NK of 1. Each
 * then calls ReadDataFromFile on its data file, which fills Times and Values. Interpolate reads
 * those arrays linearly for a requested time. NC and NK must be set before ReadDataFromFile,
 * because they fix the shape of each stored record, and Interpolate expects that same shape.
 * WriteListToFile saves the location list only, not the values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC.Fields
{
    public class DataSeries
    {
        /// <summary>
        /// In the shown code this is read only to decide whether ReadDataFromFile converts wind
        /// speed and direction into components.
        /// </summary>
        public FieldDataType Type;
        string m_name;
        float m_x;
        float m_y;
        int m_nc;
        int m_nk;
        string m_dataFile;

        public string Name { get => m_name; set => m_name = value; }
        public float X { get => m_x; set => m_x = value; }
        public float Y { get => m_y; set => m_y = value; }
        public int NC { get => m_nc; set => m_nc = value; }
        public int NK { get => m_nk; set => m_nk = value; }
        public string DataFile { get => m_dataFile; set => m_dataFile = value; }

        /// <summary>
        /// ReadDataFromFile overwrites this with each block's count, and Interpolate resets it to
        /// Times.Length.
        /// </summary>
        public int Count;              // Number of time series values read
        public DateTime[] Times;        // Times for which values exist
        public float[][][] Values; // Value arrays by time: val[t][c][k]
        /// <summary>
        /// This is day zero for time columns written as a plain number of days.
        /// </summary>
        public DateTime BaseDate;

        /// <summary>
        /// Zero or negative nc or nk become 1, so every record has at least one component and one
        /// layer.
        /// </summary>
        public DataSeries(Model model, FieldDataType type, int nc, int nk)
        {
            Type = type;
            BaseDate = model.Timing.DateBase;
            NC = nc > 0 ? nc : 1;
            NK = nk > 0 ? nk : 1;
        }

        /// <summary>
        /// Returns null when there is no data. With a single time it returns the stored array
        /// itself, not a copy. Otherwise it finds the bracketing pair i, i+1 and blends each [c][k]
        /// value linearly.
        /// </summary>
        public float[][] Interpolate(DateTime time)
        {
            if (Times == null || Values == null || Times.Length < 1)
            {
                return null;
            }
            Count = Times.Length;
            if (Count == 1)
            {
                return Values[0];
            }

            int i = 0;
            // Before the first time the first pair is used and Portion goes negative, so values
            // are extrapolated. For times at days 0 and 2, values 10 and 20, and a request at day
            // -1, Portion is -0.5 and the result is 5.
            if (time < Times[0])
            {
                i = 0;
            }
            else if (time > Times[Count - 1])
            {
                // After the last time the last pair is used and Portion exceeds 1, so values are
                // extrapolated there as well.
                i = Count - 2;
            }
            else
            {
                for (int j = 0; j < Count - 1; j++)
                {
                    if (time >= Times[j] && time <= Times[j + 1])
                    {
                        i = j;
                        break;
                    }
                }
            }

            double Span = Times[i + 1].Subtract(Times[i]).TotalDays;
            // Two equal times would divide by zero, so their midpoint (the average of the two
            // records) is taken instead.
            double Portion = Math.Abs(Span) < 0.000000000001 ? 0.5 : time.Subtract(Times[i]).TotalDays / Span;

            var values = new float[NC][];
            for (int c = 0; c < NC; c++)
            {
                values[c] = new float[NK];
                for (int k = 0; k < NK; k++)
                {
                    // For times at days 0 and 2, values 10 and 20, and a request at day 1, Portion
                    // is 0.5 and the result is 15.
                    values[c][k] = (float)(Values[i][c][k] + (Portion * (Values[i + 1][c][k] - Values[i][c][k])));
                }
            }

            return values;
        }

        /// <summary>
        /// Only the last count block in the file survives, because each count line replaces Times
        /// and Values. A missing file leaves both unchanged.
        /// </summary>
        public void ReadDataFromFile(string fileName)
        {
            if (!File.Exists(fileName)) return;
            try
            {
                string templine;
                string[] SplitLine;
                using (var sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!sr.EndOfStream)
                    {
                        templine = sr.ReadLine();
                        // Lines starting with these headings are skipped before the count is
                        // parsed.
                        if (templine.StartsWith(C.CloudCov) || templine.StartsWith(C.DewPt) || templine.StartsWith(C.DryBulb) || templine.StartsWith(C.SolRad) || templine.StartsWith(C.Wind))
                            continue;

                        SplitLine = Regex.Split(templine.Trim(), C.Whitespace);
                        if (SplitLine.Length == 0)
                            continue;
                        // A line that does not parse as a positive integer sets Count to 0 and is
                        // skipped.
                        int.TryParse(SplitLine[0], out Count);
                        if (Count <= 0)
                            continue;

                        Times = new DateTime[Count];
                        Values = new float[Count][][];

                        for (int i = 0; i < Count; i++)
                        {
                            // If the file ends before Count lines are read, ReadLine returns null
                            // and the exception goes to the catch below.
                            templine = sr.ReadLine();
                            SplitLine = Regex.Split(templine.Trim(), C.Comma);
                            // A slash after the first character marks date and time in the first
                            // two comma fields. Otherwise the first field is a day offset from
                            // BaseDate.
                            if (templine.IndexOf(C.Slash) > 0 && SplitLine.Length > 2)
                            {
                                DateTime.TryParse(SplitLine[0] + C.Space + SplitLine[1], out Times[i]);
                                int icnt = 2;
                                Values[i] = new float[NC][];
                                for (int c = 0; c < NC; c++)
                                {
                                    Values[i][c] = new float[NK];
                                    for (int k = 0; k < NK; k++)
                                    {
                                        // Fields fill components first, then layers within each
                                        // (c0k0, c0k1, …, c1k0). Missing or unparsable fields are
                                        // left at 0.
                                        if (icnt < SplitLine.Length)
                                            float.TryParse(SplitLine[icnt++], out Values[i][c][k]);
                                    }
                                }
                            }
                            else
                            {
                                double day;
                                double.TryParse(SplitLine[0], out day);
                                int icnt = 1;
                                Values[i] = new float[NC][];
                                for (int c = 0; c < NC; c++)
                                {
                                    Values[i][c] = new float[NK];
                                    for (int k = 0; k < NK; k++)
                                    {
                                        if (icnt < SplitLine.Length)
                                            float.TryParse(SplitLine[icnt++], out Values[i][c][k]);
                                    }
                                }
                                Times[i] = BaseDate.AddDays(day);
                            }

                            // Convert Wind from speed and direction to XComponent and YComponent
                            if (Type == FieldDataType.Wind && NC == 2)
                            {
                                // The stored direction is an angle in degrees measured clockwise
                                // from +Y, and it is turned into a mathematical angle from +X. For
                                // speed 10 at 90 degrees, theta is 0, so X is 10 and Y is 0. At 0
                                // degrees, Y is 10. Only layer 0 is converted.
                                double theta = (90.0f - Values[i][1][0]) * Math.PI / 180.0;
                                double speedX = Values[i][0][0] * Math.Cos(theta);
                                double speedY = Values[i][0][0] * Math.Sin(theta);
                                Values[i][0][0] = (float)speedX;
                                Values[i][1][0] = (float)speedY;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { CommonLib.ShowReadWriteFileError(fileName, ex, true); }
        }

        /// <summary>
        /// Returns the position of heading in columns. When the heading is absent it returns the
        /// fallback index, so earlier column choices carry over.
        /// </summary>
        public static int getColumnIndex(string[] columns, string heading, int index)
        {
            int inx = Array.IndexOf(columns, heading);
            if (inx == -1)
                return index;
            return inx;
        }

        /// <summary>
        /// Returns null only when the list file is missing. A file given as a relative path is
        /// resolved against the working directory.
        /// </summary>
        public static BindingList<DataSeries> ReadListFromFile(Model model, FieldDataType type, string path)
        {
            if (!File.Exists(path)) return null;
            BindingList<DataSeries> list = new BindingList<DataSeries>();
            try
            {
                int iName = 0;
                int iX = 1;
                int iY = 2;
                int iPath = 3;
                foreach (string line in File.ReadLines(path))
                {
                    if (string.IsNullOrEmpty(line)) continue;
                    // The whole line is upper-cased, so the stored Name and DataFile are
                    // upper-case too.
                    string[] Splits = line.Trim().ToUpper().Split(',', '\t');
                    // A line with NAME, or with both X and Y, remaps the columns. The defaults are
                    // Name, X, Y, Path in columns 0 to 3.
                    if (Splits.Contains("NAME") || (Splits.Contains("X") && Splits.Contains("Y"))) //ignore header line
                    {
                        iName = getColumnIndex(Splits, "NAME", iName);
                        iX = getColumnIndex(Splits, "X", iX);
                        iY = getColumnIndex(Splits, "Y", iY);
                        iPath = getColumnIndex(Splits, "PATH", iPath);
                    }
                    else
                    {
                        //some validation
                        if (string.IsNullOrEmpty(Splits[iPath]))
                            Console.WriteLine(C.TimeSeriesNoLocation);
                        else if (!File.Exists(Splits[iPath]))
                            Console.WriteLine(C.TimeSeriesFileNotExist + Splits[iPath]);
                        else
                        {
                            // Series read here always have one component and one layer, so the
                            // wind conversion never applies.
                            DataSeries obj = new DataSeries(model, type, 1, 1);
                            obj.X = Utilities.ParseFlt(Splits[iX], obj.X);
                            obj.Y = Utilities.ParseFlt(Splits[iY], obj.Y);
                            obj.Name = Splits[iName];
                            obj.DataFile = Splits[iPath];
                            obj.ReadDataFromFile(obj.DataFile);
                            list.Add(obj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The list already holds the rows read before the exception, and it is still
                // returned.
                Console.WriteLine(ex);
                MessageBox.Show(ex.Message, C.ReadFileError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return list;
        }

        /// <summary>
        /// Each record takes five consecutive entries: name, X, Y, then the data file from the
        /// fifth. Any trailing group shorter than five is ignored.
        /// </summary>
        public static BindingList<DataSeries> ReadFromString(Model model, FieldDataType type, List<string> list)
        {
            BindingList<DataSeries> data = new BindingList<DataSeries>();

            try
            {
                for (int i = 0; i < list.Count - 4; i += 5)
                {
                    DataSeries item = new DataSeries(model, type, 1, 1);
                    item.Name = list[i];
                    item.X = Utilities.ParseFlt(list[i + 1], item.X);
                    item.Y = Utilities.ParseFlt(list[i + 2], item.Y);
                    item.DataFile = list[i + 4];
                    item.ReadDataFromFile(item.DataFile);
                    data.Add(item);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                MessageBox.Show(ex.Message, C.ReadFileError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return data;
        }

        /// <summary>
        /// A null list writes nothing and creates no file. An existing file is overwritten.
        /// </summary>
        public static void WriteListToFile(BindingList<DataSeries> list, FieldDataType type, string fileName)
        {
            if (list == null)
                return;
            try
            {
                // The file chosen (lower-cased, it was another file, or none, on Linux).
                using (var sw = new StreamWriter(fileName))
                {
                    foreach (var item in list)
                    {
                        // The column order here is X, Y, NC, NK, Name, DataFile, which differs
                        // from the default Name, X, Y, Path order that ReadListFromFile assumes
                        // without a header.
                        sw.WriteLine("{0},{1},{2},{3},{4},{5}", item.X, item.Y, item.NC, item.NK, item.Name, item.DataFile);
                    }
                }
            }
            catch (Exception ex) { CommonLib.ShowReadWriteFileError(fileName, ex, true); }
        }
    }
}
