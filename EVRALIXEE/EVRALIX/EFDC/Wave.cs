/*
 * Moves wave time series between memory and a whitespace-separated text file, and describes a wave
 * boundary segment. SwanDataSeries stores each record's time as a day offset from a BaseDate fixed
 * at construction, so reading and writing convert between timestamps and that offset. Its five
 * parallel arrays share one index, and Count gives how many entries are valid. SwanBoundary holds
 * segment endpoints by grid index and by coordinate, with per-point arrays set up at construction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    public class SwanDataSeries
    {
        public string Name;
        public string FileName;
        public int Count;
        public DateTime BaseDate;
        public double[] Times;
        public float[] Heights;
        public float[] Periods;
        public float[] Directions;
        public float[] Spreadings;

        public SwanDataSeries(DateTime baseDate)
        {
            this.FileName = string.Empty;
            this.BaseDate = baseDate;
        }

        public void ReadFromFile(string fileName)
        {
            try
            {
                using (StreamReader streamReader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // The first line is consumed as a header and is never parsed as data.
                    streamReader.ReadLine().StartsWith("$");
                    string str1 = "dd/MM/yyyy-HH:mm:ss";
                    List<double> doubleList = new List<double>();
                    List<float> floatList1 = new List<float>();
                    List<float> floatList2 = new List<float>();
                    List<float> floatList3 = new List<float>();
                    List<float> floatList4 = new List<float>();
                    this.Count = 0;
                    while (!streamReader.EndOfStream)
                    {
                        string[] strArray1 = Regex.Split(streamReader.ReadLine().Trim(), "\\s+");
                        // Lines with fewer than five fields, including blank ones, are skipped. A
                        // field that fails to parse still yields a record: the float becomes 0 and
                        // the date becomes DateTime.MinValue, which gives a large negative day
                        // offset. Floats parse with the current culture and dates with the
                        // invariant one.
                        if (strArray1.Length > 4)
                        {
                            DateTime date;
                            float height, period, direction, spreading;
                            DateTime.TryParseExact(strArray1[0], str1, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
                            float.TryParse(strArray1[1], out height);
                            float.TryParse(strArray1[2], out period);
                            float.TryParse(strArray1[3], out direction);
                            float.TryParse(strArray1[4], out spreading);
                            ++this.Count;
                            // Times are stored as days since BaseDate, so a record 36 hours after
                            // it stores 1.5.
                            doubleList.Add(date.Subtract(this.BaseDate).TotalDays);
                            floatList1.Add(height);
                            floatList2.Add(period);
                            floatList3.Add(direction);
                            floatList4.Add(spreading);
                        }
                    }
                    // Arrays and FileName are replaced only after the whole file is read. On an
                    // exception they keep their earlier values, although Count may already have
                    // been reset or partly advanced.
                    this.Times = doubleList.ToArray();
                    this.Heights = floatList1.ToArray();
                    this.Periods = floatList2.ToArray();
                    this.Directions = floatList3.ToArray();
                    this.Spreadings = floatList4.ToArray();
                    this.FileName = fileName;
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        public void WriteToFile(string fileName)
        {
            try
            {
                // The path is lowercased before opening, while FileName records it as given.
                using (StreamWriter streamWriter = new StreamWriter(fileName.ToLower()))
                {
                    // Quoted separators in the date format keep slashes and colons literal under
                    // any culture, which matches the exact format ReadFromFile expects. Numbers
                    // are written with four decimals.
                    streamWriter.WriteLine("date time          Hs[m]      Tp[s]           Dir     Dspr");
                    // Count, not array length, bounds the loop, so Count must not exceed the
                    // length of any of the five arrays.
                    for (int index = 0; index < this.Count; ++index)
                        streamWriter.WriteLine("{0:dd'/'MM'/'yyyy-HH':'mm':'ss}   {1:###0.0000} {2:###0.0000} {3:###0.0000} {4:###0.0000}", this.BaseDate.AddDays(this.Times[index]), this.Heights[index], this.Periods[index], this.Directions[index], this.Spreadings[index]);
                }
                // This runs only when writing succeeded.
                this.FileName = fileName;
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }
    }

    public class SwanBoundary
    {
        public string Name;
        public int Type = 1;
        public int Side;
        public int Kind;
        public int M1;
        public int N1;
        public int M2;
        public int N2;
        public float X1;
        public float Y1;
        public float X2;
        public float Y2;
        public float Hs;
        public float Tp;
        public float Dm;
        public float Dsp = 20f;
        public double[] Distance;
        public float[] Seq;
        public string[] FileNames;
        public int NumPnts = 2;
        public double Length;
        private SwanDataSeries m_series;
        private Model m_model;
        public SwanBoundary(Model model)
        {
            this.m_model = model;
            // Each per-point array is passed to Resize1D with NumPnts, which is two by default.
            // The loop then sets every Seq entry to 1.
            ArrayResize.Resize1D<string>(ref this.FileNames, this.NumPnts);
            ArrayResize.Resize1D<float>(ref this.Seq, this.NumPnts);
            ArrayResize.Resize1D<double>(ref this.Distance, this.NumPnts);
            for (int index = 0; index < this.NumPnts; ++index)
                this.Seq[index] = 1f;
            // Length still holds its default 0 here, so Distance[1] becomes 0.
            this.Distance[1] = this.Length;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
