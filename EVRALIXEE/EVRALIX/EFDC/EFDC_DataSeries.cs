/*
 * Holds one time series: times in days and a float table of values, one row per time and one
 * column per layer or component. ReadFromFile fills it from whitespace-separated text rows,
 * serially or in parallel slices through ParallelPartialSeriesProcess, after RowCnt and ColCnt
 * have sized the arrays and optional scale and offset factors are set; it then derives display
 * formats with GetFormat. CheckWeighting finds shared per-column proportions, which weighted
 * reading and UpdateFlowWeighting then apply. Statistics, LayerAverage, LayerTotal, Interpolate
 * and InterpolateTotal read the table back. Equality and hashing use only ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using EVRALIX.EFDC.Parameter;
using System.Threading.Tasks;
namespace EVRALIX.EFDC
{
    /// <summary>
    /// The RowCnt and ColCnt setters keep Times at RowCnt entries and Values at RowCnt by ColCnt,
    /// so counts should be changed through them rather than through the protected fields.
    /// </summary>
    [Serializable]
    public class EFDC_DataSeries
    {
        protected int m_ClsCnt;
        protected int m_RowCnt;
        protected int m_ColCnt;
        /// <summary>
        /// Marker for a missing value, -999 unless InvalidFlag is set; the shown methods test only
        /// NaN, not this flag.
        /// </summary>
        protected float m_invalidflag = -999f;

        protected int ID_;
        public DataSeriesType Type;
        public int ID { get { return ID_; } set { ID_ = value; } }
        public String Name { get; set; }
        public float InvalidFlag { get { return m_invalidflag; } set { m_invalidflag = value; } }
        public Double Longitude;
        public Double Latitude;
        public Double X;
        public Double Y;
        public int InType;
        public bool IsWeighting;
        public string TimeTitle = "Time(Days)";
        public string TimeFormat = Settings.TimeFormat;
        public int TimePrec = Settings.TimePrec;
        public string[] Columns;
        public string[] Formats;
        public string[] Units;
        /// <summary>
        /// Per-column fractions: a weighted read multiplies its single value by them, and
        /// UpdateFlowWeighting redistributes each row's total with them.
        /// </summary>
        public double[] Weights;
        /// <summary>
        /// Times are stored in days; the readers convert each input time as (t + TimeOffset) *
        /// TimeScale / 86400.
        /// </summary>
        public double[] Times;
        /// <summary>
        /// Indexed [row, column]; row n belongs to Times[n].
        /// </summary>
        public float[,] Values;
        public int HeaderCnt;
        /// <summary>
        /// Seconds per unit of input time: 86400 leaves day values unchanged, 3600 turns an input
        /// of 12 (hours) into 0.5 days.
        /// </summary>
        public Double TimeScale = 86400;
        public Double TimeOffset = 0.0;
        /// <summary>
        /// Input values become (v + ValueOffset) * ValueScale as they are read.
        /// </summary>
        public float ValueScale = 1;
        public float ValueOffset = 0.0f;
        public Double TMin;
        public Double TMax;
        public int IOpt1;
        public Units BaseUnits;
        public Single[] MiscData;
        /// <summary>
        /// Arrays are copied with DeepClone, but MiscData is assigned, so both series share the
        /// same array afterwards; Type and InvalidFlag are not copied.
        /// </summary>
        public virtual void CloneSeries(EFDC_DataSeries serIn)
        {
            this.ID = serIn.ID;
            Name = serIn.Name;
            Longitude = serIn.Longitude;
            Latitude = serIn.Latitude;
            X = serIn.X;
            Y = serIn.Y;
            InType = serIn.InType;
            IsWeighting = serIn.IsWeighting;
            TimeTitle = serIn.TimeTitle;
            TimeFormat = serIn.TimeFormat;
            TimePrec = serIn.TimePrec;
            Columns = serIn.Columns.DeepClone<string[]>();
            Formats = serIn.Formats.DeepClone<string[]>();
            m_ClsCnt = serIn.m_ClsCnt;
            m_ColCnt = serIn.ColCnt;
            m_RowCnt = serIn.RowCnt;
            Units = serIn.Units.DeepClone<string[]>();
            Weights = serIn.Weights.DeepClone<Double[]>();
            HeaderCnt = serIn.HeaderCnt;
            TimeScale = serIn.TimeScale;
            // Times and Values are copied only when the source has them, so otherwise this series
            // keeps its own arrays.
            if (serIn.Times != null) this.Times = serIn.Times.DeepClone<Double[]>();
            if (serIn.Values != null) this.Values = serIn.Values.DeepClone<float[,]>(); 
            TimeOffset = serIn.TimeOffset;
            ValueScale = serIn.ValueScale;
            ValueOffset = serIn.ValueOffset;
            TMin = serIn.TMin;
            TMax = serIn.TMax;
            IOpt1 = serIn.IOpt1;
            // BaseUnits is filled from the source only when this series already has a BaseUnits
            // object; none is created here.
            if (BaseUnits != null) BaseUnits.GetUnits(serIn.BaseUnits);
            MiscData = serIn.MiscData;
        }
        /// <summary>
        /// Builds a one-column series with no rows, named "Data_" plus the index, with column
        /// "Value", unit "None" and format "F1".
        /// </summary>
        public EFDC_DataSeries(int idx)
        {
            m_ClsCnt = 1;
            m_ColCnt = 1;
            m_invalidflag = -999;
            TimeTitle = "Time(Days)";
            TimeFormat = Settings.TimeFormat;
            TimePrec = Settings.TimePrec;
            TimeScale = 86400;
            ValueScale = 1;
            Type = DataSeriesType.Notset;
            ID_ = idx;
            Name = string.Format("Data_{0}", idx);
            // With zero rows Times and Values stay unset until RowCnt is given a value.
            m_RowCnt = 0;
            m_ColCnt = 1;
            Columns = new string[] { "Value" };
            Units = new string[] { "None" };
            Formats = new string[] { "F1" };
            MiscData = new Single[11];
        }
        /// <summary>
        /// Replaces each row with its column total split by Weights: weights 0.25 and 0.75 turn a
        /// row of 2 and 2 into a total of 4, stored as 1 and 3. Returns at once unless the series
        /// is weighted and of Flow type.
        /// </summary>
        public void UpdateFlowWeighting()
        {
            if (!IsWeighting) return;
            if (Type != DataSeriesType.Flow) return;

            for (int n = 0; n < RowCnt; n++)
            {
                float sum = 0;
                for (int c = 0; c < ColCnt; c++) { sum += Values[n, c]; }
                for (int c = 0; c < ColCnt; c++) { Values[n, c] = (float)((double)sum * Weights[c]); }
            }
        }
        /// <summary>
        /// Tells whether sample i is needed for the window Date1 to Date2: a sample inside it, or
        /// the neighbour just outside either end, so values can be interpolated at the ends.
        /// </summary>
        public static Boolean TimeValidInRange(Double[] times, int i, int cnt, Double Date1, Double Date2)
        {
            if (times[i] >= Date1 && times[i] <= Date2) return true;
            // With times 0, 1, 2, 3 and a window from 1.5 to 2.5, index 1 passes here because the
            // next time, 2, lies past 1.5.
            if (times[i] < Date1 && i < cnt - 1 && times[i + 1] > Date1) return true;
            // In the same example index 3 passes because its previous time, 2, is before 2.5;
            // index 0 passes no test.
            if (times[i] > Date2 && i > 0 && times[i - 1] < Date2) return true;
            return false;
        }
        /// <summary>
        /// Finds the model parameter matching the series type and gives back its description as
        /// title and its units, or a fixed pair of default units when the model has no such
        /// parameter.
        /// </summary>
        public static Parameter.Parameter SeriesQuantity(Model model, DataSeriesType type, out string title, out Units[] m_units)
        {
            title = "";
            Parameter.Parameter p = null;
            // p is still null here, so the starting units are meter and foot; cases that set no
            // units keep them.
            m_units = p != null ? p.Units : new Units[2] { new UnitLengthMeter(), new UnitLengthFoot() };
            switch (type)
            {
                case DataSeriesType.Dye:
                    title = Parameters.Dye.GetDescription();
                    p = model.GetParameter(Parameters.Dye);
                    m_units = p != null ? p.Units : new Units[2] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
                    break;
                case DataSeriesType.Flow:
                    title = Parameters.VelFlow.GetDescription();
                    p = model.GetParameter(Parameters.VelFlow);
                    m_units = p != null ? p.Units : new Units[2] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
                    break;
                case DataSeriesType.Salinity:
                    title = Parameters.Salinity.GetDescription();
                    p = model.GetParameter(Parameters.Salinity);
                    m_units = p != null ? p.Units : new Units[2] { new UnitSalinityPPT(), new UnitSalinityPPT() };
                    break;
                case DataSeriesType.Temp:
                    title = Parameters.Temperature.GetDescription();
                    p = model.GetParameter(Parameters.Temperature);
                    m_units = p != null ? p.Units : new Units[2] { new UnitTemperatureCelsius(), new UnitTemperatureFahrenheit() };
                    break;
                case DataSeriesType.Wind:
                    title = Parameters.WindSpeed.GetDescription();
                    p = model.GetParameter(Parameters.WindSpeed);
                    m_units = p != null ? p.Units : new Units[2] { new UnitSpeedMeterPerSecond(), new UnitSpeedFootPerSecond() };
                    break;
                case DataSeriesType.Level:
                    title = Parameters.WaterElevation.GetDescription();
                    p = model.GetParameter(Parameters.WaterElevation);
                    m_units = p != null ? p.Units : new Units[2] { new UnitLengthMeter(), new UnitLengthFoot() };
                    break;
                case DataSeriesType.Atmospheric:
                    title = Parameters.ASER.GetDescription();
                    p = model.GetParameter(Parameters.ASER);
                    m_units = p != null ? p.Units : new Units[2] { new UnitDimensionless(), new UnitDimensionless() };
                    break;
                case DataSeriesType.Cohesive:
                    title = Parameters.SED.GetDescription();
                    p = model.GetParameter(Parameters.SED);
                    m_units = p != null ? p.Units : new Units[2] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
                    break;
                case DataSeriesType.NonCohesive:
                    title = Parameters.SND.GetDescription();
                    p = model.GetParameter(Parameters.SND);
                    m_units = p != null ? p.Units : new Units[2] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
                    break;
                case DataSeriesType.Toxics:
                case DataSeriesType.ToxWet:
                case DataSeriesType.ToxDry:
                    title = Parameters.Toxics.GetDescription();
                    p = model.GetParameter(Parameters.Toxics);
                    m_units = p != null ? p.Units : new Units[2] { new UnitDensityMicrogramPerLiter(), new UnitFluxPoundPerSecondPerFoot() };
                    break;
                case DataSeriesType.Ice:
                    title = Parameters.IceThickness.GetDescription();
                    p = model.GetParameter(Parameters.IceThickness);
                    m_units = p != null ? p.Units : new Units[2] { new UnitLengthMeter(), new UnitLengthFoot() };
                    break;
                // Control series get no parameter, so null is returned with the meter and foot
                // units.
                case DataSeriesType.Control:
                    title = "Other";
                    break;
                case DataSeriesType.GroundWater:
                    title = Parameters.Groundwater.GetDescription();
                    p = model.GetParameter(Parameters.Groundwater);
                    m_units = p != null ? p.Units : new Units[2] { new UnitLengthMeter(), new UnitLengthFoot() };
                    break;
                // No title is set here, so water quality series return an empty title and a null
                // parameter.
                case DataSeriesType.WaterQuality:
                    m_units = p != null ? p.Units : new Units[2] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
                    break;
                default:
                    title = "Other";
                    break;
            }

            return p;
        }
        /// <summary>
        /// Sets only names and time and value defaults; Columns, Units, Formats and MiscData stay
        /// null until assigned.
        /// </summary>
        public EFDC_DataSeries(int id_, string name_)
        {
            m_ClsCnt = 1;
            m_ColCnt = 1;
            m_invalidflag = -999;
            TimeTitle = "Time(Days)";
            TimeFormat = Settings.TimeFormat;
            TimePrec = Settings.TimePrec;
            TimeScale = 86400;
            ValueScale = 1;
            ID_ = id_;
            Name = name_;
        }

        public virtual int ClassCnt
        {
            get { return m_ClsCnt; }
            set { m_ClsCnt = value; }
        }
        /// <summary>
        /// Setting a new row count resizes Values and Times together; the same count leaves them
        /// untouched.
        /// </summary>
        public virtual int RowCnt
        {
            get { return m_RowCnt; }
            set
            {
                if (m_RowCnt == value) return;          // do nothing
                m_RowCnt = value;
                ArrayResize.Resize2D<float>(ref Values, m_RowCnt, m_ColCnt);
                ArrayResize.Resize1D<double>(ref Times, m_RowCnt);
            }
        }
        /// <summary>
        /// ResizeWCLayers runs while m_ColCnt still holds the old count, which it needs to rebuild
        /// each row; for the types it skips, only the count changes here.
        /// </summary>
        public virtual int ColCnt
        {
            get { return m_ColCnt; }
            set
            {
                if (m_ColCnt == value) return;          // do not need to do anything

                ResizeWCLayers(value);
                m_ColCnt = value;
            }
        }
        /// <summary>
        /// Changes the number of columns to KC, rebuilding Weights, each row's values and the
        /// column names, formats and units.
        /// </summary>
        public virtual void ResizeWCLayers(int KC)
        {
            if (Type == DataSeriesType.WithdrawReturn || Type == DataSeriesType.Structure || Type == DataSeriesType.Wind || Type == DataSeriesType.Atmospheric ||
                Type == DataSeriesType.Ice || Type == DataSeriesType.Vegetation || Type == DataSeriesType.GroundWater || Type == DataSeriesType.Control ||
                Type == DataSeriesType.Harmonic || Type == DataSeriesType.ToxWet)
                return;
            // A count of zero leaves everything as it is.
            if (KC == 0) return;
            ArrayResize.Resize1D<double>(ref Weights, KC);
            // Flow spreads a row total evenly over the new columns; other types divide by the old
            // column count, giving the old average, and Level keeps the full total.
            Double w = Type == DataSeriesType.Flow ? 1.0 / KC : 1.0 / m_ColCnt;
            if (Type == DataSeriesType.Level)
                w = 1.0;
            if (Double.IsNaN(w))
                w = 1.0;
            // Flow weights are equal shares of one; every other type gets a weight of 1 in each
            // column.
            if (Type == DataSeriesType.Flow)
            {
                for (int c = 0; c < KC; c++)
                    Weights[c] = w;
            }
            else
            {
                for (int c = 0; c < KC; c++)
                    Weights[c] = 1.0;
            }
            // Shrinking: each row is first collapsed into column 0, then copied across the columns
            // that remain, before the table is cut.
            if (m_ColCnt > KC)
            {
                if (Values != null)
                {
                    for (int rt = 0; rt < m_RowCnt; rt++)
                    {
                        if (rt < Values.GetLength(0))
                        {
                            for (int cl = 1; cl < m_ColCnt; cl++)
                            {
                                if (cl < Values.GetLength(1))
                                {
                                    Values[rt, 0] += Values[rt, cl];
                                }
                            }
                            // Flow from 4 columns to 2: a row of 1, 2, 3, 4 totals 10, times 1/2
                            // gives 5, so both columns hold 5 and the total of 10 is kept.
                            Values[rt, 0] = (float)(Values[rt, 0] * w);
                            for (int cl = 1; cl < KC; cl++)
                                if (cl < Values.GetLength(1))
                                {
                                    Values[rt, cl] = Values[rt, 0];
                                }
                        }
                    }
                }
                ArrayResize.Resize2D<float>(ref Values, m_RowCnt, KC);
            }
            else if (m_ColCnt < KC)
            {
                // Growing: the table is enlarged first so the new columns exist before they are
                // written.
                ArrayResize.Resize2D<float>(ref Values, m_RowCnt, KC);
                for (int rt = 0; rt < m_RowCnt; rt++)
                {
                    for (int cl = 1; cl < m_ColCnt; cl++)
                    {
                        Values[rt, 0] += Values[rt, cl];
                    }
                    // Flow from 2 columns to 4: a row of 3 and 5 totals 8, times 1/4 gives 2 in
                    // each column. A Salinity series gets the old average 4 in each, and Level
                    // gets 8 in each.
                    Values[rt, 0] = (float)(Values[rt, 0] * w);
                    for (int cl = 1; cl < KC; cl++)
                        Values[rt, cl] = Values[rt, 0];
                }
            }
            // Columns are renamed Column1, Column2 and so on; every column takes the old first
            // format and unit, or G5 and m when there were none.
            m_ColCnt = KC;
            String fmt0 = Formats != null && Formats.Length > 0 ? Formats[0] : "G5";
            String unt0 = Units != null && Units.Length > 0 ? Units[0] : "m";
            Columns = new String[m_ColCnt];
            Formats = new String[m_ColCnt];
            Units = new String[m_ColCnt];
            for (int cl = 0; cl < m_ColCnt; cl++)
            {
                Columns[cl] = string.Format("Column{0}", 1 + cl);
                Formats[cl] = fmt0;
                Units[cl] = unt0;
            }
        }
        /// <summary>
        /// Parses text lines startIdx up to endIdx into Times and Values at the same indices; the
        /// arrays must already hold at least endIdx rows, and slices may run at the same time.
        /// </summary>
        public void ParallelPartialSeriesProcess(string[] strLines, int startIdx, int endIdx)
        {
            string strLine = "";
            string[] cols;
            float flt = 0;
            int[] valPrec = InitValueFormat(); //Check Value Decimal Count
            // Local to this call, so each slice picks its exponent format starting from zero.
            int expPrec = 0;
            for (int n = startIdx; n < endIdx; n++)
            {
                strLine = strLines[n];
                if (strLine != null)
                {
                    // The first token is the time and the rest are values; a blank or null line
                    // leaves its row as it was.
                    cols = Regex.Split(strLine.Trim(), "\\s+");
                    if (IsWeighting)
                    {
                        if (cols.Length > 1)
                        {
                            Times[n] = Utilities.ParseDbl(cols[0], Times[n]);
                            // For example TimeScale 3600, TimeOffset 0 and an input of 12 give 0.5
                            // days.
                            Times[n] = (Times[n] + TimeOffset) * TimeScale / 86400.0;
                            flt = Utilities.ParseFlt(cols[1], flt);
                            flt = (float)((flt + ValueOffset) * ValueScale);
                            // Only the first 100 rows adjust formats: exponent text such as
                            // "1.25E-3" (E at 4, point at 1) gives 4 - 1 - 1 = 2 and format "E2"
                            // when the column is not already exponential; plain text with more
                            // decimals than the column's current precision turns an exponential
                            // format into G plus that count.
                            if (n < 100)
                            {
                                if (cols[1].ToUpper().IndexOf("E") > 0)
                                {
                                    int prec = cols[1].ToUpper().IndexOf("E") - cols[1].IndexOf(".") - 1;
                                    if (prec > expPrec && Formats[0].ToUpper().IndexOf("E") < 0)
                                    {
                                        expPrec = prec;
                                        Formats[0] = string.Format("E{0}", expPrec);
                                    }
                                }
                                else if (GetDecimalCount(cols[1]) > valPrec[0] && Formats[0].ToUpper().IndexOf("E") >= 0)
                                {
                                    Formats[0] = string.Format("G{0}", GetDecimalCount(cols[1]));
                                }
                            }
                            // A weighted series reads one value and spreads it over every column
                            // by Weights.
                            for (int c = m_ColCnt - 1; c >= 0; c--) Values[n, c] = (float)(Weights[c] * flt);
                        }
                    }
                    else if (cols.Length > 0)
                    {
                        Times[n] = Utilities.ParseDbl(cols[0], Times[n]);
                        Times[n] = (Times[n] + TimeOffset) * TimeScale / 86400.0;
                        // Values are read only as far as both the column count and the tokens
                        // allow, so a short line leaves its remaining columns unchanged.
                        for (int c = 0; c < m_ColCnt && c < cols.Length - 1; c++)
                        {
                            // On a parse failure the previous value of flt is kept, as on the
                            // serial path.
                            flt = Utilities.ParseFlt(cols[c + 1], flt);
                            Values[n, c] = (flt + ValueOffset) * ValueScale;
                            if (n < 100)
                            {
                                if (cols[c + 1].ToUpper().IndexOf("E") > 0)
                                {
                                    int prec = cols[c + 1].ToUpper().IndexOf("E") - cols[c + 1].IndexOf(".") - 1;
                                    if (prec > expPrec && Formats[c].ToUpper().IndexOf("E") < 0)
                                    {
                                        expPrec = prec;
                                        Formats[c] = string.Format("E{0}", expPrec);
                                    }
                                }
                                else if (GetDecimalCount(cols[c + 1]) > valPrec[c] && Formats[c].ToUpper().IndexOf("E") >= 0)
                                {
                                    Formats[c] = string.Format("G{0}", GetDecimalCount(cols[c + 1]));
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Counts the characters after the first point: "12.345" gives 3, "7" gives 0, and ".5"
        /// gives 0 because a point at position 0 is not counted.
        /// </summary>
        public int GetDecimalCount(string item)
        {
            int pt = item.IndexOf(".");
            int spot = 0;
            if (pt > 0)
            {
                spot = item.Length - pt - 1;
            }
            return spot;
        }
        /// <summary>
        /// Gives each column's current decimal precision from its format: "F2" gives 2, "G5" gives
        /// 5, and a pattern like "0.00E+0" gives the position of E minus 2, which is 2.
        /// </summary>
        public int[] InitValueFormat()
        {
            int[] valFmt = new int[m_ColCnt];
            try
            {
                for (int n = 0; n < m_ColCnt; n++)
                {
                    // Precision 3 is kept for formats that are null or a single character.
                    valFmt[n] = 3;
                    if (Formats[n] != null && Formats[n].Length > 1)
                    {
                        if (Formats[n].ToUpper().IndexOf("E") > 0)
                        {
                            valFmt[n] = Formats[n].ToUpper().IndexOf("E") - 2;
                        }
                        else
                        {
                            // A format like "E4" has E at position 0, so it comes here and its
                            // digits give 4; unreadable digits leave 0.
                            int.TryParse(Formats[n].Substring(1, Formats[n].Length - 1), out valFmt[n]);
                        }
                    }
                }
            }
            catch //If Format is blank set it to three
            {
                // Any exception, such as Formats being null or shorter than the column count,
                // resets every column to 3.
                for (int n = 0; n < m_ColCnt; n++)
                {
                    valFmt[n] = 3;
                }
            }
            return valFmt;
        }
        /// <summary>
        /// Sets TimeFormat and TimePrec from the stored times of up to the first 100 rows,
        /// optionally adjusts column formats from the stored values, and for Flow series switches
        /// to exponent formats when all flows are tiny.
        /// </summary>
        public void GetFormat(int[] valPrec, bool isValueFormat = false, int clsId = 0)
        {
            int curPrec = TimePrec;
            int len = m_RowCnt > 100 ? 100 : m_RowCnt;
            int prec = 0;
            int fmt = 0;
            // For a ConcentrationDataSeries the values come from its three-dimensional table at
            // class clsId.
            float[,,] cqVal = this is ConcentrationDataSeries ? (this as ConcentrationDataSeries).Values : null;
            for (int n = 0; n < len; n++)
            {
                // The first row sets the precision, capped at 6 decimals; later rows can only
                // raise it. Times 0.5 then 0.125 give F1, then F3.
                if (n == 0)
                {
                    curPrec = GetDecimalCount(Times[n].ToString());
                    TimePrec = curPrec > 6 ? 6 : curPrec;
                    TimeFormat = "F" + TimePrec.ToString();
                }
                if (GetDecimalCount(Times[n].ToString()) > curPrec)
                {
                    prec = GetDecimalCount(Times[n].ToString());
                    TimePrec = Math.Max(TimePrec, prec);
                    TimePrec = TimePrec > 6 ? 6 : TimePrec;
                    TimeFormat = "F" + TimePrec.ToString();
                }
                // Value formats use the same exponent and decimal rules as reading, but on the
                // stored floats turned back into text.
                if (isValueFormat)
                {
                    for (int c = 0; c < m_ColCnt; c++)
                    {
                        if (this is ConcentrationDataSeries)
                        {
                            if (cqVal[clsId, n, c].ToString().ToUpper().IndexOf("E") > 0)
                            {
                                int prec1 = cqVal[clsId, n, c].ToString().ToUpper().IndexOf("E") - cqVal[clsId, n, c].ToString().IndexOf(".") - 1;
                                if (prec1 > fmt && Formats[c].ToUpper().IndexOf("E") < 0)
                                {
                                    fmt = prec1;
                                    Formats[c] = string.Format("E{0}", fmt);
                                }
                            }
                            else if (GetDecimalCount(cqVal[clsId, n, c].ToString()) > valPrec[c] && Formats[c].ToUpper().IndexOf("E") >= 0)
                            {
                                Formats[c] = string.Format("G{0}", GetDecimalCount(cqVal[clsId, n, c].ToString()));
                            }
                        }
                        else if (Values[n, c].ToString().ToUpper().IndexOf("E") > 0)
                        {
                            int prec1 = Values[n, c].ToString().ToUpper().IndexOf("E") - Values[n, c].ToString().IndexOf(".") - 1;
                            if (prec1 > fmt && Formats[c].ToUpper().IndexOf("E") < 0)
                            {
                                fmt = prec1;
                                Formats[c] = string.Format("E{0}", fmt);
                            }
                        }
                        else if (GetDecimalCount(Values[n, c].ToString()) > valPrec[c] && Formats[c].ToUpper().IndexOf("E") >= 0)
                        {
                            Formats[c] = string.Format("G{0}", GetDecimalCount(Values[n, c].ToString()));
                        }
                    }
                }
            }
            Double max = -1;
            Double sum = 0;
            if (Type == DataSeriesType.Flow)
            {
                Boolean isSmall = false;
                // The check runs only on Flow series with fewer than 1000 rows.
                if (RowCnt < 1000)
                {
                    for (int r = 0; r < RowCnt; r++)
                    {
                        sum = 0;
                        for (int c = 0; c < ColCnt; c++)
                        {
                            sum += Values[r, c];
                        }
                        sum = Math.Abs(sum);
                        if (sum > max && sum != 0)
                        {
                            max = sum;
                        }
                    }
                    // If the largest nonzero absolute row total is at most 0.001 every column
                    // becomes "E5": row totals of 0.0004 and -0.0008 give a maximum of 0.0008.
                    if (max > 0 && max <= 0.001)
                    {
                        isSmall = true;
                    }
                }
                if (isSmall)
                {
                    for (int c = 0; c < m_ColCnt; c++)
                    {
                        Formats[c] = "E5";
                    }
                }
            }
        }
        /// <summary>
        /// Reads exactly RowCnt lines from the reader, so RowCnt, ColCnt and, for weighted series,
        /// Weights must be set before the call.
        /// </summary>
        public virtual void ReadFromFile(StreamReader fi)
        {
            string strLine = "";
            string[] strLines = new string[m_RowCnt];
            int[] valFmt = new int[m_ColCnt];

            for (int n = 0; n < m_RowCnt; n++) strLines[n] = fi.ReadLine();

            // Above 100 rows the lines are parsed in eight slices; the last takes the remainder,
            // so 803 rows give slices of 100 and a last one from 700 to 803.
            if (m_RowCnt > 100)
            {
                int idx = m_RowCnt / 8;
                Parallel.Invoke(
                    () => ParallelPartialSeriesProcess(strLines, 0, idx),
                    () => ParallelPartialSeriesProcess(strLines, idx, idx * 2),
                    () => ParallelPartialSeriesProcess(strLines, idx * 2, idx * 3),
                    () => ParallelPartialSeriesProcess(strLines, idx * 3, idx * 4),
                    () => ParallelPartialSeriesProcess(strLines, idx * 4, idx * 5),
                    () => ParallelPartialSeriesProcess(strLines, idx * 5, idx * 6),
                    () => ParallelPartialSeriesProcess(strLines, idx * 6, idx * 7),
                    () => ParallelPartialSeriesProcess(strLines, idx * 7, m_RowCnt));
            }
            else
            {
                string[] cols;
                float flt = 0;
                // One exponent precision is shared by all columns and rows in the serial path.
                int tp = 0;
                valFmt = InitValueFormat(); //Check Value Decimal Count
                for (int n = 0; n < m_RowCnt; n++)
                {
                    strLine = strLines[n];
                    if (strLine != null)
                    {
                        cols = Regex.Split(strLine.Trim(), "\\s+");
                        if (IsWeighting)
                        {
                            if (cols.Length > 1)
                            {
                                Times[n] = Utilities.ParseDbl(cols[0], Times[n]);
                                Times[n] = (Times[n] + TimeOffset) * TimeScale / 86400.0;
                                flt = Utilities.ParseFlt(cols[1], flt);
                                flt = (float)((flt + ValueOffset) * ValueScale);
                                if (n < 100)
                                {
                                    if (cols[1].ToUpper().IndexOf("E") > 0)
                                    {
                                        int prec = cols[1].ToUpper().IndexOf("E") - cols[1].IndexOf(".") - 1;
                                        if (prec > tp && Formats[0].ToUpper().IndexOf("E") < 0)
                                        {
                                            tp = prec;
                                            Formats[0] = string.Format("E{0}", tp);
                                        }
                                    }
                                    else if (GetDecimalCount(cols[1]) > valFmt[0] && Formats[0].ToUpper().IndexOf("E") >= 0)
                                    {
                                        Formats[0] = string.Format("G{0}", GetDecimalCount(cols[1]));
                                    }
                                }
                                for (int c = m_ColCnt - 1; c >= 0; c--) Values[n, c] = (float)(Weights[c] * flt);
                            }
                        }
                        else if (cols.Length > 0)
                        {
                            Times[n] = Utilities.ParseDbl(cols[0], Times[n]);
                            Times[n] = (Times[n] + TimeOffset) * TimeScale / 86400.0;
                            for (int c = 0; c < m_ColCnt && c < cols.Length - 1; c++)
                            {
                                flt = Utilities.ParseFlt(cols[c + 1], flt);
                                Values[n, c] = (flt + ValueOffset) * ValueScale;
                                if (n < 100)
                                {
                                    if (cols[c + 1].ToUpper().IndexOf("E") > 0)
                                    {
                                        int prec = cols[c + 1].ToUpper().IndexOf("E") - cols[c + 1].IndexOf(".") - 1;
                                        if (prec > tp && Formats[c].ToUpper().IndexOf("E") < 0)
                                        {
                                            tp = prec;
                                            Formats[c] = string.Format("E{0}", tp);
                                        }
                                    }
                                    else if (GetDecimalCount(cols[c + 1]) > valFmt[c] && Formats[c].ToUpper().IndexOf("E") >= 0)
                                    {
                                        Formats[c] = string.Format("G{0}", GetDecimalCount(cols[c + 1]));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // On the parallel path valFmt is left as zeros, which makes no difference here because
            // value formats are adjusted only when isValueFormat is true.
            GetFormat(valFmt);
            // The conversion factors have been applied to the stored data, so they go back to
            // identity and a later read starts from unscaled days and values unless they are set
            // again.
            TimeScale = 86400;
            TimeOffset = 0.0;
            ValueOffset = 0;
            ValueScale = 1;
        }
        /// <summary>
        /// Splits the lines into MaxDegreeOfParallelism slices and parses them at once; 10 lines on
        /// 4 threads give 0 to 2, 2 to 4, 4 to 6 and 6 to 10.
        /// </summary>
        public virtual void ParallelSeriesProcess(string[] strLines)
        {
            int lineCount = strLines.Length;
            List<Action> actions = new List<Action>();
            for (int i = 0; i < CommonLib.MaxDegreeOfParallelism; i++)
            {
                int start = (lineCount / CommonLib.MaxDegreeOfParallelism) * i;
                int end = i == CommonLib.MaxDegreeOfParallelism - 1 ? lineCount : (lineCount / CommonLib.MaxDegreeOfParallelism) * (i + 1);
                // start and end are declared inside the loop, so each lambda keeps its own pair.
                actions.Add(() => ParallelPartialSeriesProcess(strLines, start, end));
            }
            Parallel.Invoke(actions.ToArray());
        }
        /// <summary>
        /// Sets every column to "E5" when the largest nonzero absolute row total is at most 0.001,
        /// with no check on type or row count.
        /// </summary>
        public virtual void checkFormat()
        {
            float max = -1;
            float sum = 0;
            for (int r = 0; r < m_RowCnt; r++)
            {
                sum = 0;
                for (int c = 0; c < m_ColCnt; c++)
                {
                    sum += Values[r, c];
                }
                sum = Math.Abs(sum);
                if (sum > max && sum != 0)
                {
                    max = sum;
                }
            }
            if (max > 0 && max <= 0.001)
            {
                for (int c = 0; c < m_ColCnt; c++)
                {
                    Formats[c] = "E5";
                }
            }
        }
        /// <summary>
        /// Averages the column means over the time window; columns with no valid samples add 0 but
        /// still count, so means 4 and 6 give 5.
        /// </summary>
        public float LayerAverage(Double time1 = Double.MinValue, Double time2 = Double.MaxValue)
        {
            Double[][][] s = Statistics(time1, time2);
            int i = 0;
            Double sum = 0;
            for (int j = 0; j < m_ColCnt; j++)
            {
                if (s[i][j][0] > 0)
                    sum += s[i][j][2] / s[i][j][0];
            }
            return (float)sum / m_ColCnt;
        }
        /// <summary>
        /// Adds the column means instead of averaging them, so means 4 and 6 give 10.
        /// </summary>
        public float LayerTotal(Double time1 = Double.MinValue, Double time2 = Double.MaxValue)
        {
            Double[][][] s = Statistics(time1, time2);
            int i = 0;
            Double sum = 0;
            for (int j = 0; j < m_ColCnt; j++)
            {
                if (s[i][j][0] > 0)
                    sum += s[i][j][2] / s[i][j][0];
            }
            return (float)sum;
        }
        /// <summary>
        /// Per column, over rows whose time is inside the window, gives five numbers: valid count,
        /// NaN count, sum, minimum and maximum. The outer array has a single entry.
        /// </summary>
        public virtual Double[][][] Statistics(Double time1 = Double.MinValue, Double time2 = Double.MaxValue)
        {
            int i = 0;
            Double[][][] stat = new Double[1][][];
            stat[i] = new Double[m_ColCnt][];
            for (int j = 0; j < m_ColCnt; j++)
            {
                stat[i][j] = new Double[5];
                Array.Clear(stat[i][j], 0, 5);
                for (int k = 0; k < m_RowCnt; k++)
                {
                    if (Times[k] >= time1 && Times[k] <= time2)
                    {
                        // When Values is missing every row in the window counts as NaN.
                        if (Values == null || Single.IsNaN(Values[k, j]))
                            stat[i][j][1]++;
                        else
                        {
                            stat[i][j][0]++;
                            stat[i][j][2] += Values[k, j];
                            // The first valid sample sets both minimum and maximum, since the
                            // count is still below 2.
                            if (stat[i][j][0] < 2 || stat[i][j][3] > Values[k, j])
                                stat[i][j][3] = Values[k, j];
                            if (stat[i][j][0] < 2 || stat[i][j][4] < Values[k, j])
                                stat[i][j][4] = Values[k, j];
                        }
                    }
                }
            }
            return stat;
        }
        /// <summary>
        /// Needs at least two times; then tests that the first time is at or before t1 and the time
        /// of the last row at or after t2.
        /// </summary>
        public bool IsCovering(Double t1, Double t2)
        {
            if (Times == null || Times.Length < 2) return false;
            return Times[0] <= t1 && Times[m_RowCnt - 1] >= t2;
        }
        /// <summary>
        /// Interpolates linearly between the two rows around the time; times outside the first to
        /// last row give null, and the base series does not use clsId or model.
        /// </summary>
        public virtual Double[] Interpolate(Double time, int clsId, Model model = null)
        {
            if (Times == null || Times.Length == 0) return null;
            if (time < Times[0] || time > Times[m_RowCnt - 1]) { return null; }
            Double[] Valtab = new Double[m_ColCnt];
            // The first interval holding the time wins, so a time equal to a shared end point uses
            // the earlier interval.
            for (int i = 0; i < m_RowCnt - 1; i++)
            {
                if (time >= Times[i] && time <= Times[i + 1])
                {
                    Double dTime = Times[i + 1] - Times[i];
                    // Two rows at the same time are treated as a midpoint, weighting each by half.
                    if (Math.Abs(dTime) < 1.0e-9)
                        dTime = 0.5;
                    else
                        dTime = (time - Times[i]) / dTime;
                    for (int j = 0; j < m_ColCnt; j++)
                    {
                        // Times 1 and 2 with values 10 and 20 at time 1.25 give 10 + 0.25 * 10 =
                        // 12.5.
                        Valtab[j] = Values[i, j] + dTime * (Values[i + 1, j] - Values[i, j]);
                    }
                    return Valtab;
                }
            }
            return null;
        }
        /// <summary>
        /// Sums the interpolated columns; NaN means the time is outside the series.
        /// </summary>
        public virtual Double InterpolateTotal(Double time, int clsId)
        {
            Double[] val = Interpolate(time, clsId);
            if (val == null) { return Double.NaN; }
            Double result = 0;
            for (int j = 0; j < m_ColCnt; j++)
            {
                result += val[j];
            }
            return result;
        }
        /// <summary>
        /// Decides whether every row keeps the same column proportions; if so IsWeighting is set
        /// and Weights holds them, otherwise both are cleared.
        /// </summary>
        public virtual void CheckWeighting(Boolean isTotal, int clsId = -1, Double tol = 1.0e-6)
        {
            IsWeighting = false;
            Weights = null;
            Boolean isAllZero = true;
            Boolean notWeighted = true;
            Double sum, num, val, weight;
            for (int i = 0; i < m_RowCnt; i++)
            {
                // Values with magnitude below 1e-9 are ignored; when isTotal is false the row
                // total becomes the mean of the values left.
                sum = 0; num = 0;
                for (int j = 0; j < m_ColCnt; j++)
                {
                    if (Math.Abs(Values[i, j]) < 1.0e-9)
                        continue;
                    sum += Values[i, j];
                    num++;
                    isAllZero = false;
                }
                if (!isTotal && num > 0)
                    sum /= num;
                weight = sum != 0 ? 1 / sum : 1;
                // The first row whose total reaches tol sets the weights: with isTotal, a row of 1
                // and 3 gives 0.25 and 0.75; without it, the mean 2 gives 0.5 and 1.5.
                if (notWeighted && !IsWeighting && Math.Abs(sum) >= tol)
                {
                    IsWeighting = true;
                    Weights = new Double[m_ColCnt];
                    for (int j = 0; j < m_ColCnt; j++)
                    {
                        Weights[j] = weight * Values[i, j];
                    }
                    notWeighted = false;
                }
                else
                {
                    for (int j = 0; j < m_ColCnt; j++)
                    {
                        val = weight * Values[i, j];
                        // Later rows must match within tol, so 2 and 6 keep weights 0.25 and 0.75
                        // while 3 and 1 clear them; once cleared they are not set again, and rows
                        // totalling zero are not compared.
                        if (Weights != null && sum != 0 && Math.Abs(Weights[j] - val) > tol)
                        {
                            IsWeighting = false;
                            Weights = null;
                        }
                    }
                }
            }
            // When every value is zero the series is treated as weighted by equal shares: 1/ColCnt
            // with isTotal, otherwise 1 per column.
            if (isAllZero)
            {
                IsWeighting = true;
                Weights = new Double[m_ColCnt];
                weight = isTotal ? 1.0 / m_ColCnt : 1.0;
                for (int j = 0; j < m_ColCnt; j++)
                {
                    Weights[j] = weight;
                }
            }
        }
        /// <summary>
        /// Adds the values of one row; an index outside the rows gives NaN.
        /// </summary>
        public virtual Double TotalValue(int idx)
        {
            if (idx < 0 || idx >= m_RowCnt) return Double.NaN;
            Double sum = 0;
            for (int n = 0; n < m_ColCnt; n++) sum += Values[idx, n];
            return sum;
        }
        /// <summary>
        /// Two series are equal when their IDs match, whatever their names or data, which agrees
        /// with GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is EFDC_DataSeries))
                return false;
            return ID.Equals((obj as EFDC_DataSeries).ID);
        }
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// A TimeFormat of "F3" gives " {0:F3}", which writes 1.5 as " 1.500".
        /// </summary>
        public virtual string JulianTimeFormat()
        {
            // The writers write a row's time with it, as a composite format (it was the time's
            // pattern "YYYY:JJJ:" + TimeFormat + ":hh:mm:ss", which wrote that text, and no time, on every row).
            return " {0:" + TimeFormat + "}";
        }
        /// <summary>
        /// The base series gives no header text.
        /// </summary>
        public virtual string ColumnHeaders(Model model)
        {
            return String.Empty;
        }
        public virtual void WriteToFile(StreamWriter fo)
        {
        }
        public void WriteIniFile(IniFile fi, string Section, string Prefix)
        {
        }
        public void ReadIniFile(IniFile fi, string Section, string Prefix)
        {
        }
    }


}
