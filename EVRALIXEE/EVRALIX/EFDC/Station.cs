using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// A calibration station: a place in the grid (I, J or X, Y), the quantity compared there
    /// (ParID and ClsID in the calibration codes, VarID and Parameter in the model's terms, the
    /// layer option K with the level Z), the observation file, and what a calibration load puts
    /// on it: the observed data, the model result at the same place, vertical profiles, fluxes
    /// through its lines, and the error statistics of result against data.
    /// </summary>
    public class Station
    {
        /// <summary>First line of a station's own files (exported series, transects).</summary>
        public const string FILE_VERSION = "CALIBRATION STATION FILE 1.0";
        /// <summary>Prefix of the line that names the model folder (10 characters).</summary>
        public const string WORK_PATH = "WORK_PATH:";
        /// <summary>Prefix of the line that names the observation file (10 characters).</summary>
        public const string FILE_DATA = "FILE_DATA:";
        /// <summary>Field separators of a station file's data lines.</summary>
        protected const string delimStr = @"[\s,]+";

        protected Model m_model;

        public int ID;
        public ComparisonType Type = ComparisonType.TS;
        public int I, J, K, L;
        /// <summary>Zero-based index of the station's cell (the cell's ID - 1).</summary>
        public int[] CellIdx;
        public float Elev;
        public float DOCutoff;
        public int SubOpt;
        public int ParID;
        public Parameters VarID = Parameters.None;
        public EVRALIX.EFDC.Parameter.Parameter Parameter;
        public double Scale = 1.0;
        public double Shift = 0.0;
        public bool isHF;
        public string Prefix = "";

        public bool IsDataLoaded;
        public bool IsModelLoaded;
        public bool IsLoadExported;
        public bool IsFluxLoaded;
        public bool IsCruiseLoaded;

        public TimeSeriesData Data;
        public TimeSeriesData Result;
        public TimeseriesVPData VPData;
        public TimeseriesVPData VPResult;
        public List<Cell> CruiseData;
        public List<Cell> CruiseResult;
        public List<Polyline3D> FluxPoly;
        public List<TimeSeriesData> FluxData;
        /// <summary>Error statistics of Result against Data (the slots of TimeSeriesData.ErrorStatistics).</summary>
        public double[] Statistics;
        public double[] StatisticsMin;
        public double[] StatisticsMax;

        public Station(int id)
        {
            ID = id;
            Name = "CalSt" + id;
            IsUsed = true;
        }

        /// <summary>
        /// A copy of the station's settings for an editing list; the loaded series are shared,
        /// not copied.
        /// </summary>
        public Station(Station other) : this(other.ID)
        {
            m_model = other.m_model;
            Type = other.Type;
            Name = other.Name;
            X = other.X; Y = other.Y; Z = other.Z;
            I = other.I; J = other.J; K = other.K; L = other.L;
            CellIdx = other.CellIdx == null ? null : (int[])other.CellIdx.Clone();
            Elev = other.Elev;
            ClsID = other.ClsID; SubOpt = other.SubOpt; DOCutoff = other.DOCutoff;
            ParID = other.ParID; VarID = other.VarID; Parameter = other.Parameter;
            GrpID = other.GrpID; Ravg = other.Ravg;
            FileData = other.FileData; FXLine = other.FXLine; Info = other.Info;
            FileImage = other.FileImage; FileExport = other.FileExport; ViewParID = other.ViewParID;
            IsUsed = other.IsUsed; isUSGSFormat = other.isUSGSFormat; isHF = other.isHF;
            Scale = other.Scale; Shift = other.Shift; Prefix = other.Prefix;
            IsDataLoaded = other.IsDataLoaded; IsModelLoaded = other.IsModelLoaded;
            IsLoadExported = other.IsLoadExported; IsFluxLoaded = other.IsFluxLoaded; IsCruiseLoaded = other.IsCruiseLoaded;
            Data = other.Data; Result = other.Result; VPData = other.VPData; VPResult = other.VPResult;
            CruiseData = other.CruiseData; CruiseResult = other.CruiseResult;
            FluxPoly = other.FluxPoly; FluxData = other.FluxData;
            Statistics = other.Statistics; StatisticsMin = other.StatisticsMin; StatisticsMax = other.StatisticsMax;
        }

        #region Properties (the station grids bind to these)
        public string Name { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public int ClsID { get; set; }
        public int GrpID { get; set; }
        public float Ravg { get; set; }
        public bool IsUsed { get; set; }
        public string FileData { get; set; } = "";
        public string FXLine { get; set; } = "";
        public string Info { get; set; } = "";
        public string FileImage { get; set; } = "";
        public string FileExport { get; set; } = "";
        /// <summary>The calibration code of the compared quantity (see GetViewParametersCode).</summary>
        public string ViewParID { get; set; } = "";
        public bool isUSGSFormat { get; set; }

        /// <summary>The parameter's name with its class.</summary>
        public string ViewParameter { get { return GetParamName(false); } }
        public string Params { get { return GetParamName(false); } }
        /// <summary>The level of the comparison (an elevation or depth for the level options).</summary>
        public double Depth { get { return Z; } }

        public bool Use { get { return IsUsed; } set { IsUsed = value; } }
        public bool isCalibrated { get { return IsUsed; } }
        /// <summary>The plot a station is drawn in: stations of one ID share a chart.</summary>
        public int StationID { get { return ID; } set { ID = value; } }
        public int PlotNum { get { return ID; } set { ID = value; } }
        public int Group { get { return GrpID; } set { GrpID = value; } }
        public int Layer { get { return K; } set { K = value; } }
        public ComparisonType CalType { get { return Type; } set { Type = value; } }
        /// <summary>The names the high-frequency grid (frmCalibHF) binds: name, X, Y, layer and code.</summary>
        public string Aliasdata { get { return Name; } set { Name = value; } }
        public double Xdata { get { return X; } set { X = value; } }
        public double Ydata { get { return Y; } set { Y = value; } }
        public int EFDCID { get { return K; } set { K = value; } }
        public string EFDCParameter { get { return ViewParID; } set { ViewParID = value; } }
        public int CalitypeID { get { return (int)Type; } }
        #endregion

        public override string ToString()
        {
            return Name;
        }

        public Point3D Location()
        {
            return new Point3D(X, Y, Z);
        }

        #region Cell and parameter
        /// <summary>
        /// Puts the station in cell (col, row) of the model's grid, e.g. after the grid's cells
        /// were renumbered.
        /// </summary>
        public void SetCellIndices(int col, int row)
        {
            I = col;
            J = row;
            CellIdx = null;
            if (m_model != null && m_model.Grid != null) FindCell(m_model);
        }

        /// <summary>
        /// The station's cell: the one at (I, J), else the one holding (X, Y); sets I, J, L and
        /// CellIdx. Null when the station lies outside the grid.
        /// </summary>
        public Cell FindCell(Model model)
        {
            m_model = model;
            Cell cell = (I > 0 && J > 0) ? model.Grid.Cell(I, J) : null;
            if (cell == null && model.Grid.Cells != null)
                cell = model.Grid.Cells.FirstOrDefault(c => c.Contains(X, Y));
            if (cell == null) return null;
            I = cell.Col;
            J = cell.Row;
            L = cell.ID;
            CellIdx = new int[] { cell.ID - 1 };
            return cell;
        }

        /// <summary>
        /// Maps the calibration codes (ParID, ClsID) to the model's quantity: VarID and Parameter.
        /// The loaded series no longer match, so the next load reads them again.
        /// </summary>
        public void MapParameters(Model model, bool isLoadExisting = false)
        {
            m_model = model;
            VarID = ParameterOf(model, ParID, ClsID);
            Parameter = VarID == Parameters.None ? null : model.GetParameter(VarID);
            IsDataLoaded = false;
            IsModelLoaded = false;
            IsFluxLoaded = false;
            IsCruiseLoaded = false;
            IsLoadExported = !isLoadExisting && IsLoadExported;
            GetViewParametersCode(model);
        }

        /// <summary>
        /// The model quantity of a calibration code: -1 depth, 0 water level, 1 salinity, 2
        /// temperature, 3 dye, 4 shellfish larvae, 5 toxics, 6 sediment (class 0 total, then the
        /// cohesive and the non-cohesive classes), 8 water-quality constituent (class 1..), 800-803
        /// chlorophyll, carbon, nitrogen and phosphorus totals, 9 rooted plants, 10 velocity, 14
        /// ice, 18 sediment diagenesis.
        /// </summary>
        public static Parameters ParameterOf(Model model, int parId, int clsId)
        {
            switch (parId)
            {
                case -1: return Parameters.WaterDepth;
                case 0: return Parameters.WaterElevation;
                case 1: return Parameters.Salinity;
                case 2: return Parameters.Temperature;
                case 3: return Parameters.Dye;
                case 4: return Parameters.SFL;
                case 5: return Parameters.Toxics;
                case 6:
                    if (clsId <= 0) return Parameters.TSS;
                    return (model == null || clsId <= model.NSED) ? Parameters.SED : Parameters.SND;
                case 8:
                    return clsId >= 1 && clsId <= 23 ? (Parameters)(1700 + clsId) : Parameters.WaterQuality;
                case 800: return Parameters.WQ_Chla;
                case 801: return Parameters.WQ_TOC;
                case 802: return Parameters.WQ_TN;
                case 803: return Parameters.WQ_TP;
                case 9:
                    switch (clsId)
                    {
                        case 1: return Parameters.RP_Shoot;
                        case 2: return Parameters.RP_Root;
                        case 3: return Parameters.RP_Epiphyte;
                        case 4: return Parameters.RP_Detritus;
                        default: return Parameters.RPEM;
                    }
                case 10:
                    switch (clsId)
                    {
                        case 1: return Parameters.VelX;
                        case 2: return Parameters.VelY;
                        case 3: return Parameters.VelZ;
                        case 4: return Parameters.VelMag;
                        case 5: return Parameters.VelDir;
                        case 6: return Parameters.VelFlow;
                        default: return Parameters.Velocity;
                    }
                case 14:
                    switch (clsId)
                    {
                        case 2: return Parameters.IceTemp;
                        case 3: return Parameters.IceWeight;
                        default: return Parameters.IceThickness;
                    }
                case 18:
                    return clsId >= 1 && clsId <= 43 ? (Parameters)(2200 + clsId) : Parameters.SD;
                default:
                    return Parameters.None;
            }
        }

        /// <summary>
        /// The calibration codes (ParID, ClsID) of VarID, the way back of ParameterOf: ClsID is
        /// kept where a code maps it to VarID, else the first class that does is taken. A
        /// quantity that no code maps to leaves the codes as they were.
        /// </summary>
        public void MapCodes(Model model)
        {
            int[] codes = { -1, 0, 1, 2, 3, 4, 5, 6, 8, 800, 801, 802, 803, 9, 10, 14, 18 };
            foreach (int cls in new[] { ClsID }.Concat(Enumerable.Range(0, 44)))
                foreach (int code in codes)
                    if (ParameterOf(model, code, cls) == VarID) { ParID = code; ClsID = cls; return; }
        }

        /// <summary>
        /// The calibration code of ParID, ClsID and SubOpt, the form the code parser reads
        /// ("code" or "code_subopt"), e.g. dye class 2 gives "3002"; stored in ViewParID.
        /// </summary>
        public string GetViewParametersCode(Model model)
        {
            int code;
            switch (ParID)
            {
                case 3: code = 3000 + ClsID; break;
                case 5: code = 50 + ClsID; break;
                case 6: code = 60 + ClsID; break;
                case 8: code = 800 + ClsID; break;
                case 9: code = 896 + ClsID; break;
                case 10: code = 10 + ClsID; break;
                case 14: code = 900 + ClsID; break;
                case 18: code = 909 + ClsID; break;
                default: code = ParID; break;
            }
            ViewParID = SubOpt != 0 ? string.Format("{0}_{1}", code, SubOpt) : code.ToString();
            return ViewParID;
        }

        /// <summary>The parameter's name, with its class where it has one.</summary>
        public string GetParamName(bool isLegend = false)
        {
            if (m_model != null) return Calibration.GetParName(m_model, this, isLegend, true);
            return Parameter != null ? Parameter.Name : Utilities.GetDescription(VarID);
        }

        /// <summary>The view options of the station's quantity: class, layer, sub-option and level.</summary>
        public static LayerOptions GetLayerOption(Station stn)
        {
            LayerOptions opt = new LayerOptions();
            opt.ClassOption = stn.ClsID;
            opt.LayerOption = stn.K;
            opt.ToxicOption = stn.SubOpt;
            opt.WQOption = stn.SubOpt;
            opt.DOCutoff = stn.DOCutoff;
            opt.Level = (float)stn.Z;
            return opt;
        }

        /// <summary>
        /// The unit choices (metric, English) of the station's quantity; title gets the
        /// quantity's name and class. Null when the station has no parameter.
        /// </summary>
        public static Units[] GetUnitOptions(Station stn, int subOpt, ref string title, string clsName)
        {
            if (stn == null || stn.Parameter == null) return null;
            title = string.IsNullOrEmpty(clsName) ? stn.Parameter.Name : stn.Parameter.Name + " " + clsName;
            return stn.Parameter.Units;
        }
        #endregion

        #region Files
        /// <summary>
        /// Names the station's chart image and exported series: prefix, ID, name and the code of
        /// its quantity, e.g. "TS_003_Bridge_1.png" and "TS_003_Bridge_1.dat".
        /// </summary>
        public void UpdateFileName(ComparisonType type, string suffix)
        {
            string prefix = !string.IsNullOrEmpty(Prefix) ? Prefix : type.ToString();
            string name = string.Format("{0}_{1:000}_{2}_{3}{4}", prefix, ID, Name, ViewParID, suffix);
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            FileImage = name.Replace(' ', '_') + ".png";
            FileExport = Path.ChangeExtension(FileImage, ".dat");
        }

        static string SectionName(ComparisonType type, int i)
        {
            string keyword;
            switch (type)
            {
                case ComparisonType.HF: keyword = "CONST_TCALSHF"; break;
                case ComparisonType.VP: keyword = "CONST_TCALSVP"; break;
                case ComparisonType.FX: keyword = "CONST_TCALSFLUX"; break;
                case ComparisonType.CRP:
                case ComparisonType.CR: keyword = "CONST_TCALSTRACK"; break;
                default: keyword = "CONST_TCALS"; break;
            }
            return string.Format("{0} ({1})", keyword, i);
        }

        /// <summary>
        /// Reads station i of a calibration list from the project settings (the keys the list
        /// writer puts under "CONST_TCALS (i)" and its kin: STNM, IS, JS, KFI, XSTL, ...).
        /// </summary>
        public void ReadFromFile(Model model, int i, IniFile fi, ComparisonType type)
        {
            m_model = model;
            Type = type;
            string section = SectionName(type, i);
            ID = i;
            Name = fi.ReadString(section, "STNM", Name);
            I = fi.ReadInteger(section, "IS", 0);
            J = fi.ReadInteger(section, "JS", 0);
            int kfi = fi.ReadInteger(section, "KFI", 0);
            K = kfi == -1 ? -6 : kfi;       // the list writes "all layers" (-6) as -1
            X = fi.ReadFloat(section, "XSTL", 0);
            Y = fi.ReadFloat(section, "YSTL", 0);
            Z = fi.ReadFloat(section, "ZSTL", 0);
            VarID = (Parameters)fi.ReadInteger(section, "VARID", (int)Parameters.None);
            ParID = fi.ReadInteger(section, "PARID", 0);
            ClsID = fi.ReadInteger(section, "CLSID", 0);
            SubOpt = fi.ReadInteger(section, "SUBOPT", 0);
            DOCutoff = fi.ReadInteger(section, "DOCUTOFF", 0);
            GrpID = fi.ReadInteger(section, "GRPID", 0);
            Ravg = (float)fi.ReadFloat(section, "RAVG", 0);
            FileData = fi.ReadString(section, "IN", "");
            FXLine = fi.ReadString(section, "FXLINE", "");
            Info = fi.ReadString(section, "INFO", "");
            IsUsed = fi.ReadBoolean(section, "ISUSED", true);
            isHF = type == ComparisonType.HF;
            if (VarID == Parameters.None) VarID = ParameterOf(model, ParID, ClsID);
            Parameter = model != null && VarID != Parameters.None ? model.GetParameter(VarID) : null;
            GetViewParametersCode(model);
            if (model != null && model.Grid != null) FindCell(model);
        }

        /// <summary>
        /// Writes the observed data and the model result in one file that ReadExistingData reads
        /// back: a header, then "DATA n rank" and "RESULT n rank" blocks of "time, values".
        /// </summary>
        public void ExportCalibrationTimeSeries(string fileName)
        {
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                sw.WriteLine(FILE_VERSION);
                sw.WriteLine(WORK_PATH + (m_model != null ? m_model.WorkPath : ""));
                sw.WriteLine(FILE_DATA + FileData);
                sw.WriteLine("NAME: " + Name);
                DateTime baseDate = Data != null ? Data.BaseDate : Result != null ? Result.BaseDate : DateTime.MinValue;
                sw.WriteLine("BASEDATE: " + baseDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                WriteBlock(sw, "DATA", Data);
                WriteBlock(sw, "RESULT", Result);
            }
        }

        static void WriteBlock(StreamWriter sw, string tag, TimeSeriesData series)
        {
            int n = series == null || series.Data == null ? 0 : series.Data.Count;
            int rank = n > 0 && series.Data[0].Values != null ? series.Data[0].Values.Length : 1;
            sw.WriteLine("{0} {1} {2}", tag, n, rank);
            for (int i = 0; i < n; i++)
            {
                DataPoint p = series.Data[i];
                sw.Write(p.X.ToString("R", CultureInfo.InvariantCulture));
                for (int j = 0; j < rank; j++)
                {
                    float v = p.Values != null && j < p.Values.Length ? p.Values[j] : (float)p.Y;
                    sw.Write(", " + v.ToString("R", CultureInfo.InvariantCulture));
                }
                sw.WriteLine();
            }
        }

        /// <summary>
        /// Reads a file written by ExportCalibrationTimeSeries into Data and Result, so that the
        /// station needs no load from the observation and model files. A file in another form
        /// leaves the station as it was (IsLoadExported stays false).
        /// </summary>
        public void ReadExistingData(string fileName, DateTime baseDate)
        {
            if (!File.Exists(fileName)) return;
            TimeSeriesData data = null, result = null;
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    if (sr.ReadLine() != FILE_VERSION) return;
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] w = System.Text.RegularExpressions.Regex.Split(line.Trim(), delimStr);
                        if (w.Length < 3 || (w[0] != "DATA" && w[0] != "RESULT")) continue;
                        TimeSeriesData series = new TimeSeriesData(baseDate);
                        series.Name = Name;
                        int n = int.Parse(w[1], CultureInfo.InvariantCulture);
                        int rank = int.Parse(w[2], CultureInfo.InvariantCulture);
                        series.Rank = rank;
                        for (int i = 0; i < n && (line = sr.ReadLine()) != null; i++)
                        {
                            string[] v = System.Text.RegularExpressions.Regex.Split(line.Trim(), delimStr);
                            float[] vals = new float[rank];
                            for (int j = 0; j < rank && j + 1 < v.Length; j++)
                                vals[j] = float.Parse(v[j + 1], CultureInfo.InvariantCulture);
                            series.AddPoint(double.Parse(v[0], CultureInfo.InvariantCulture), vals);
                        }
                        if (w[0] == "DATA") data = series; else result = series;
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
                return;
            }
            if (data == null || result == null) return;
            Data = data;
            Result = result;
            IsDataLoaded = true;
            IsModelLoaded = true;
            IsLoadExported = true;
        }
        #endregion

        #region Loading
        /// <summary>Reads the observed series of FileData, between TB and TE (both -1: all).</summary>
        public void LoadObservationData(DateTime baseDate, float timeTol, double TB, double TE, IODiagnostic diag = null)
        {
            Data = new TimeSeriesData(baseDate);
            Data.Name = Name;
            Data.TimeTol = timeTol;
            Data.ReadFromFile(FileData, diag, TB, TE);
            IsDataLoaded = true;
        }

        /// <summary>Reads the observed vertical profiles of FileData at the station's cell.</summary>
        public void LoadVeticalProfileData(Model model, Cell cell, IODiagnostic diag = null)
        {
            m_model = model;
            VPData = new TimeseriesVPData(model.Timing.DateBase);
            VPData.Name = Name;
            VPData.ReadVPFile(model, this, cell, FileData, diag);
            IsDataLoaded = true;
        }

        /// <summary>The model's profiles at the cell, at the times of the observed profiles.</summary>
        public void LoadModelResultVP(Model model, Cell cell, IODiagnostic diag = null)
        {
            m_model = model;
            if (VPData == null) LoadVeticalProfileData(model, cell, diag);
            VPResult = new TimeseriesVPData(model.Timing.DateBase);
            VPResult.Name = Name;
            VPResult.LoadModel(this, model, cell, diag);
        }

        /// <summary>Adds the model's value at the station for output step timeIdx to Result.</summary>
        public void LoadModelResult(EFDC_Layer layer, Model model, float timeTol, double time, int timeIdx, BoundaryGroup bcgroup = null)
        {
            m_model = model;
            if (CellIdx == null) FindCell(model);
            if (Result == null) Result = new TimeSeriesData(model.Timing.DateBase);
            Result.Name = Name;
            Result.TimeTol = timeTol;
            Result.LoadModel(layer, this, model, time, timeIdx, bcgroup);
        }

        /// <summary>Adds the model's high-frequency value for step timeIdx to Result.</summary>
        public void LoadModelResultHF(EFDC_Layer layer, Model model, float timeTol, double time, int timeIdx, ref double[] times,
            BoundaryGroup bcgroup = null, bool isClose = true)
        {
            m_model = model;
            if (CellIdx == null) FindCell(model);
            if (Result == null) Result = new TimeSeriesData(model.Timing.DateBase);
            Result.Name = Name;
            Result.TimeTol = timeTol;
            Result.LoadModelHF(layer, this, model, time, timeIdx, timeTol, ref times, bcgroup, null, isClose);
        }

        /// <summary>Reads the flux lines of FXLine (any polyline file the overlay layer reads).</summary>
        public void LoadFluxPoly(DateTime baseDate, IODiagnostic diag = null)
        {
            FluxPoly = new List<Polyline3D>();
            if (string.IsNullOrEmpty(FXLine) || !File.Exists(FXLine)) return;
            if (diag != null) diag.Text = "Loading flux lines: " + Path.GetFileName(FXLine);
            OverlayLayer lines = new OverlayLayer();
            lines.ReadFromFile(FXLine, false);
            FluxPoly.AddRange(lines.Objects.OfType<Polyline3D>());
        }

        /// <summary>
        /// The flux of the station's quantity through the lines of FXLine between output steps
        /// TB and TE (indices into times); the series land in FluxData, the report in message.
        /// </summary>
        public void FluxTool(Model model, int direction, double[] times, int TB, int TE, bool isReport, ref string message,
            int ilyr = -1, IODiagnostic diag = null, string desc = "")
        {
            m_model = model;
            Type = ComparisonType.FX;
            IsUsed = true;
            IsModelLoaded = false;
            IsFluxLoaded = false;
            if (!string.IsNullOrEmpty(desc)) Name = desc;
            LoadFluxPoly(model.Timing.DateBase, diag);
            if (FluxPoly.Count == 0 || times == null || times.Length == 0) return;
            int t1 = Math.Max(0, Math.Min(TB, times.Length - 1));
            int t2 = TE < 0 ? times.Length - 1 : Math.Max(t1, Math.Min(TE, times.Length - 1));
            Calibration calibration = model.Calibration ?? new Calibration();
            string report;
            calibration.LoadFluxTool(model, new List<Station> { this }, direction, times, times[t1], times[t2], isReport, out report, ilyr, true, diag);
            message = report;
        }
        #endregion
    }
}
