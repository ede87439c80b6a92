using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// The water quality series files. The concentration series (CWQSR) are kept one file a
    /// constituent, FileInp.WQCWQSR with the constituent's number (CWQSR01.INP, ..., and PHYTOSRn for
    /// the algae, which follow the 19 fixed constituents); each file holds every series with that
    /// constituent's values: a header line (weighting, rows, time scale and offset, value scale and
    /// offset, 'name'), the weights line of a weighted series, then one line a time. The point source
    /// load series (PSLSR, FileInp.WQPSL) hold every constituent on each line, one column each.
    /// </summary>
    public class WaterQualityData : EFDC_Data
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>The file of one constituent's concentration series.</summary>
        public static string ClassFileName(int cls)
        {
            return FileInp.WQCWQSR.Replace("*", (cls + 1).ToString("00"));
        }

        /// <summary>The constituent a series file is for: PHYTOSRn is algae n, CWQSRnn constituent nn.</summary>
        static int ClassOfFile(string fileName)
        {
            string name = Path.GetFileNameWithoutExtension(fileName).ToUpper();
            Match m = Regex.Match(name, @"^(PHYTOSR|CWQSR)(\d+)$");
            if (!m.Success) return -1;
            int n = int.Parse(m.Groups[2].Value, Inv);
            return m.Groups[1].Value == "PHYTOSR" ? WaterQualityModule.FIXEDPARAMS + n - 1 : n - 1;
        }

        public static void WriteALGAESRFileHeader(Model model, StreamWriter fo, string fileName, string title, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            fo.WriteLine("C {0}: {1},  EEMS Version {2}", fileName, title, Version);
            fo.WriteLine("C " + model.ProjectTitle);
            fo.WriteLine("C  Water quality time series: ISTYPE NROWS TSCALE TSADD SCALE OFFSET 'NAME', then TIME and one value a layer");
        }

        static void WriteSeriesClass(StreamWriter fo, WaterQualityDataSeries s, int cls, int valueColumns)
        {
            fo.WriteLine(" {0} {1} {2} {3} {4} {5}  '{6}'", s.IsWeighting ? 1 : 0, s.RowCnt, s.TimeScale.ToString("R", Inv), s.TimeOffset.ToString("R", Inv),
                s.ValueScale[cls].ToString("R", Inv), s.ValueOffset[cls].ToString("R", Inv), s.Name);
            if (s.IsWeighting)
                fo.WriteLine(string.Join(" ", s.Weights.Take(s.ColCnt).Select(w => w.ToString("R", Inv))));
            for (int r = 0; r < s.RowCnt; r++)
            {
                fo.Write(s.Times[r].ToString("R", Inv));
                for (int c = 0; c < valueColumns; c++) fo.Write(" " + s.Values[cls, r, c].ToString("R", Inv));
                fo.WriteLine();
            }
        }

        /// <summary>Reads one series' header line (and weights) into the series, for one constituent.</summary>
        static void ReadSeriesClass(StreamReader fi, string headerLine, WaterQualityDataSeries s, int cls, bool isUpdateName)
        {
            InputUtilities.ParseDataLine(headerLine, out string[] parts, out string name);
            if (isUpdateName && name.Length > 0) s.Name = name;
            if (parts.Length > 5)
            {
                s.InType = Utilities.ParseInt(parts[0], s.InType);
                s.IsWeighting = s.InType > 0;
                s.RowCnt = Utilities.ParseInt(parts[1], s.RowCnt);
                s.TimeScale = Utilities.ParseDbl(parts[2], s.TimeScale);
                s.TimeOffset = Utilities.ParseDbl(parts[3], s.TimeOffset);
                s.ValueScale[cls] = Utilities.ParseFlt(parts[4], s.ValueScale[cls]);
                s.ValueOffset[cls] = Utilities.ParseFlt(parts[5], s.ValueOffset[cls]);
            }
            if (s.IsWeighting)
            {
                InputUtilities.ReadDataLine(fi, out string[] w, out _);
                for (int c = 0; c < s.ColCnt && c < w.Length; c++) s.Weights[c] = Utilities.ParseDbl(w[c], s.Weights[c]);
            }
            for (int r = 0; r < s.RowCnt; r++)
            {
                string line = fi.ReadLine();
                if (line == null) break;
                string[] v = Regex.Split(line.Trim(), @"\s+");
                if (v.Length < 2) continue;
                s.Times[r] = Utilities.ParseDbl(v[0], s.Times[r]);
                // A weighted series gives one value a time, spread over the layers by the weights.
                if (s.IsWeighting)
                    for (int c = 0; c < s.ColCnt; c++) s.Values[cls, r, c] = (float)(s.Weights[c] * Utilities.ParseFlt(v[1], 0f));
                else
                    for (int c = 0; c < s.ColCnt && c + 1 < v.Length; c++) s.Values[cls, r, c] = Utilities.ParseFlt(v[c + 1], s.Values[cls, r, c]);
            }
        }

        /// <summary>
        /// Reads one constituent's series file into the list: the series the list does not hold yet
        /// are added, the others take this constituent's values by position.
        /// </summary>
        public static void ReadFromCWQSRFile(Model model, List<WaterQualityDataSeries> data, DataSeriesType type, int layerCount,
            int classCount, string strPath, IODiagnostic diag, string fileName)
        {
            string filePath = Path.Combine(strPath, fileName);
            int cls = ClassOfFile(fileName);
            if (cls < 0 || !File.Exists(filePath)) return;
            int nwq = Math.Max(model.WQModule.NWQV, cls + 1);
            if (diag != null) diag.Text = "Reading " + fileName;
            try
            {
                using (StreamReader fi = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    int index = 0;
                    string line;
                    while ((line = fi.ReadLine()) != null)
                    {
                        string t = line.Trim();
                        if (t.Length == 0 || Utilities.Comments.Contains(t[0]) || t[0] == '%') continue;
                        WaterQualityDataSeries s;
                        if (index < data.Count) s = data[index];
                        else
                        {
                            s = new WaterQualityDataSeries(layerCount, nwq, index + 1, model.WQModule.IWQPSL);
                            data.Add(s);
                        }
                        if (s.ClassCnt <= cls) s.ClassCnt = cls + 1;
                        ReadSeriesClass(fi, t, s, cls, string.IsNullOrEmpty(s.Name));
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filePath, ex, true);
            }
        }

        /// <summary>Reads the concentration series of the constituents, one file each (CWQSR01.INP, ...).</summary>
        public static void ReadFromFile(Model model, List<WaterQualityDataSeries> data, DataSeriesType type, int layerCount,
            int classCount, string strPath, IODiagnostic diag)
        {
            data.Clear();
            for (int cls = 0; cls < classCount; cls++)
                ReadFromCWQSRFile(model, data, type, layerCount, classCount, strPath, diag, ClassFileName(cls));
        }

        /// <summary>Writes the concentration series of the first classCount constituents, one file each.</summary>
        public static void WriteToFile(Model model, List<WaterQualityDataSeries> data, DataSeriesType type, int layerCount,
            int classCount, string strPath, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            if (data == null || data.Count == 0) return;
            for (int cls = 0; cls < classCount; cls++)
            {
                string fileName = ClassFileName(cls);
                if (diag != null) diag.Text = "Writing " + fileName;
                try
                {
                    using (StreamWriter fo = new StreamWriter(Path.Combine(strPath, fileName)))
                    {
                        string title = cls < model.WQModule.Classes.Count ? model.WQModule.Classes[cls].Name : fileName;
                        WriteALGAESRFileHeader(model, fo, Path.GetFileNameWithoutExtension(fileName), title, format);
                        foreach (WaterQualityDataSeries s in data)
                            if (cls < s.ClassCnt) WriteSeriesClass(fo, s, cls, s.ColCnt);
                    }
                }
                catch (Exception ex)
                {
                    CommonLib.ShowReadWriteFileError(fileName, ex, false);
                }
            }
        }

        /// <summary>The older layout: the same files, without the format line the newer writers add.</summary>
        public static void WriteToFile85(Model model, List<WaterQualityDataSeries> data, DataSeriesType type, int layerCount,
            int classCount, string strPath, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS85)
        {
            WriteToFile(model, data, type, layerCount, Math.Min(classCount, model.WQModule.NWQV), strPath, diag, format);
        }

        /// <summary>
        /// Reads a point source load file into the list (added after the series it holds): each
        /// series' header, then one line a time with the time and columns values of each of the
        /// nwqv constituents. Gives the number of series read.
        /// </summary>
        public static int Read_WQ_PSL(List<WaterQualityDataSeries> data, WaterQualityModule wq, DataSeriesType type, int columns, int nwqv, string filePath, IODiagnostic diag)
        {
            if (!File.Exists(filePath)) return 0;
            int count = 0;
            try
            {
                using (StreamReader fi = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    string line;
                    while ((line = fi.ReadLine()) != null)
                    {
                        string t = line.Trim();
                        if (t.Length == 0 || Utilities.Comments.Contains(t[0]) || t[0] == '%') continue;
                        var s = new WaterQualityDataSeries(columns, nwqv, data.Count + 1, wq.IWQPSL);
                        InputUtilities.ParseDataLine(t, out string[] parts, out string name);
                        s.Name = name;
                        if (parts.Length > 3)
                        {
                            s.RowCnt = Utilities.ParseInt(parts[1], 0);
                            s.TimeScale = Utilities.ParseDbl(parts[2], s.TimeScale);
                            s.TimeOffset = Utilities.ParseDbl(parts[3], s.TimeOffset);
                        }
                        for (int r = 0; r < s.RowCnt; r++)
                        {
                            string[] v = Regex.Split((fi.ReadLine() ?? "").Trim(), @"\s+");
                            s.Times[r] = Utilities.ParseDbl(v[0], 0);
                            for (int n = 0; n < nwqv; n++)
                                for (int c = 0; c < columns && 1 + n * columns + c < v.Length; c++)
                                    s.Values[n, r, c] = Utilities.ParseFlt(v[1 + n * columns + c], 0f);
                        }
                        data.Add(s);
                        count++;
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filePath, ex, true);
            }
            return count;
        }

        /// <summary>Writes point source load series as Read_WQ_PSL reads them.</summary>
        public static void Write_WQ_PSL(Model model, List<WaterQualityDataSeries> data, DataSeriesType type, int layerCount, int nwqv, string filePath, IODiagnostic diag)
        {
            try
            {
                using (StreamWriter fo = new StreamWriter(filePath))
                {
                    WriteALGAESRFileHeader(model, fo, Path.GetFileName(filePath), "Point source loads");
                    foreach (WaterQualityDataSeries s in data)
                    {
                        fo.WriteLine(" 0 {0} {1} {2}  '{3}'", s.RowCnt, s.TimeScale.ToString("R", Inv), s.TimeOffset.ToString("R", Inv), s.Name);
                        for (int r = 0; r < s.RowCnt; r++)
                        {
                            fo.Write(s.Times[r].ToString("R", Inv));
                            for (int n = 0; n < nwqv && n < s.ClassCnt; n++)
                                for (int c = 0; c < s.ColCnt; c++) fo.Write(" " + s.Values[n, r, c].ToString("R", Inv));
                            fo.WriteLine();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filePath, ex, false);
            }
        }

        /// <summary>Reads the point source loads (IWQPSL 1) from FileInp.WQPSL into PSLSR.</summary>
        public static void Read_WQ_PointSources(Model model, DataSeriesType type, int layerCount, int nwqv, string strPath, IODiagnostic diag)
        {
            WaterQualityModule wq = model.WQModule;
            wq.PSLSR = new List<WaterQualityDataSeries>();
            Read_WQ_PSL(wq.PSLSR, wq, type, 1, nwqv, Path.Combine(strPath, FileInp.WQPSL), diag);
        }

        /// <summary>Writes the point source loads (PSLSR) of a model that gives them as loads (IWQPSL 1).</summary>
        public static void Write_WQ_PointSources(Model model, List<WaterQualityDataSeries> data, DataSeriesType type, int layerCount, int nwqv, string strPath, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            WaterQualityModule wq = model.WQModule;
            if (wq.IWQPSL != 1 || wq.PSLSR == null || wq.PSLSR.Count == 0) return;
            Write_WQ_PSL(model, wq.PSLSR, type, 1, nwqv, Path.Combine(strPath, FileInp.WQPSL), diag);
        }

        /// <summary>
        /// Gives each point source the concentrations its constant loads make in its constant flow:
        /// a load in kg/day in a flow in m3/s is load / (86.4 x flow) mg/L.
        /// </summary>
        public static void Convert_Mass_Loading(Model model)
        {
            foreach (WQ_PointSource ps in model.WQModule.psCells)
            {
                if (ps.XPSL == null || ps.XPSQ <= 0) continue;
                ArrayResize.Resize1D(ref ps.WQ, ps.XPSL.Length);
                for (int n = 0; n < ps.XPSL.Length; n++) ps.WQ[n] = ps.XPSL[n] / (86.4f * ps.XPSQ);
            }
        }

        /// <summary>Reads the solar radiation series (FileInp.SUNDAY): its header, then one line a time (time, then a value each column).</summary>
        public static void Read_WQ_SUNDAY(WaterQualityModule wq, TransportDataSeries series, DataSeriesType type, string strPath, IODiagnostic diag)
        {
            string filePath = Path.Combine(strPath, FileInp.SUNDAY);
            if (!File.Exists(filePath)) return;
            try
            {
                using (StreamReader fi = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    if (InputUtilities.ReadDataLine(fi, out string[] h, out string name) < 2) return;
                    series.Name = name;
                    series.RowCnt = Utilities.ParseInt(h[1], 0);
                    if (h.Length > 3)
                    {
                        series.TimeScale = Utilities.ParseDbl(h[2], series.TimeScale);
                        series.TimeOffset = Utilities.ParseDbl(h[3], series.TimeOffset);
                    }
                    for (int r = 0; r < series.RowCnt; r++)
                    {
                        string[] v = Regex.Split((fi.ReadLine() ?? "").Trim(), @"\s+");
                        series.Times[r] = Utilities.ParseDbl(v[0], 0);
                        for (int c = 0; c < series.ColCnt && c + 1 < v.Length; c++) series.Values[r, c] = Utilities.ParseFlt(v[c + 1], 0f);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filePath, ex, true);
            }
        }

        /// <summary>The destination becomes a copy of each source series.</summary>
        public static void CopyData(List<WaterQualityDataSeries> source, ref List<WaterQualityDataSeries> destination)
        {
            destination = new List<WaterQualityDataSeries>();
            foreach (WaterQualityDataSeries s in source)
            {
                var copy = new WaterQualityDataSeries(s.ColCnt, s.ClassCnt, s.ID, s.IWQPSL);
                copy.CloneWaterQualityDataSeries(s);
                destination.Add(copy);
            }
        }

        /// <summary>Puts the series of an older (WQ 10.2) model in the current constituent order.</summary>
        public static void UpdateAlgaeDataSeries(Model model)
        {
            model.WQModule.UpdateDataSeries(model);
        }
    }
}
