/*
 * Stores boundary time series with values per class, per time row and per water-column layer, and
 * keeps the arrays the same size as the counts when those change. ConcentrationDataSeries holds
 * Values as [class, row, layer]. Setting ClassCnt, RowCnt or ColCnt resizes the arrays. A change
 * in layer count collapses each row to one vertical value and spreads it over the new layers.
 * GetValue and Interpolate read layer values at a time, and a few water-quality parameters are
 * summed over several classes. WriteToFile runs CheckWeighting first, so a series whose rows all
 * share one vertical profile is written as one mean per row plus a line of weights.
 * WaterQualityDataSeries checks weighting for one class only, and the ice and vegetation series
 * fix their column counts at one and three.
 */
using System;

namespace EVRALIX.EFDC
{
    #region Concentration Data

    [System.Serializable]
    public class ConcentrationDataSeries : EFDC_DataSeries
    {
        /// <summary>The series' name in an external DSS store, from its DSS line.</summary>
        public string DSSName;
        /// <summary>
        /// Every loop in this class indexes it as class, then time row, then layer, and the three
        /// count setters resize it along with those counts.
        /// </summary>
        public float[,,] Values;        //k, j, i
        /// <summary>
        /// One multiplier per class. Entries added by the ClassCnt setter start at 1.0. WriteToFile
        /// puts entry 0 in the header line and the rest on the per-class lines.
        /// </summary>
        public float[] ValueScale;
        /// <summary>
        /// One offset per class, used the same way as ValueScale when the series is written.
        /// </summary>
        public float[] ValueOffset;
        public bool isUpdated;

        /// <summary>
        /// Averages Values over every row and layer. It uses only class iTox when iTox is a valid
        /// 0-based index, and all classes for any other iTox, including the default -1. For
        /// example, take 2 classes and 1 row, with layers 1, 3 and 5, 7. AVGFunction() gives 16/4 =
        /// 4, and AVGFunction(1) gives 12/2 = 6.
        /// </summary>
        public double AVGFunction(int iTox = -1)
        {
            double value = 0.0;
            int k1 = 0, k2 = m_ClsCnt;
            if (iTox >= 0 && iTox < m_ClsCnt)
            {
                k1 = iTox;
                k2 = iTox + 1;
            }
            int kcnt = k2 - k1;
            for (int k = k1; k < k2; k++)
                for (int j = 0; j < m_RowCnt; j++)
                    for (int i = 0; i < m_ColCnt; i++)
                        value += Values[k, j, i];
            // Zero cells count in the divisor here, unlike the non-zero means used by
            // CheckWeighting and WriteToFile.
            value /= (kcnt * m_ColCnt * m_RowCnt);
            return value;
        }

        /// <summary>
        /// Copies the base fields, then clones each array that the source holds. Where the source
        /// array is null, this series keeps its current array instead of taking null.
        /// </summary>
        public void CloneSeries(ConcentrationDataSeries serIn)
        {
            base.CloneSeries(serIn);
            if (serIn.Values != null) Values = DeepCopyByExpressionTrees.DeepClone(serIn.Values);
            if (serIn.ValueScale != null) ValueScale = DeepCopyByExpressionTrees.DeepClone(serIn.ValueScale);
            if (serIn.ValueOffset != null) ValueOffset = DeepCopyByExpressionTrees.DeepClone(serIn.ValueOffset);
            isUpdated = serIn.isUpdated;
        }

        public ConcentrationDataSeries(DataSeriesType type, int LayerCount, int ClassCount, int idx) : base(idx)
        {
            ID = idx;
            Type = type;
            // ClassCnt is set before ColCnt because the ColCnt setter runs ResizeWCLayers. That
            // method does nothing while the class count is zero, and otherwise it replaces the
            // labels with Layer_n names, which the loop below then overwrites per type.
            ClassCnt = ClassCount;
            ColCnt = LayerCount;
            // Dry and wet deposition series give every layer the same column name, and all other
            // types get Layer_1, Layer_2 and so on.
            for (int i = 0; i < LayerCount; i++)
            {
                if (type == DataSeriesType.ToxDry)
                    Columns[i] = String.Format("Dry_Deposit");
                else if (type == DataSeriesType.ToxWet)
                    Columns[i] = String.Format("Wet_Deposit");
                else
                    Columns[i] = String.Format("Layer_{0}", (i + 1));
                // Toxic series take deposition-rate units, ug/m2/day only for dry deposition and
                // kg/m2/day for the other two, shown with nine decimals. The continue skips the
                // mg/L labels below.
                if (type == DataSeriesType.Toxics || type == DataSeriesType.ToxDry || type == DataSeriesType.ToxWet)
                {
                    if (type == DataSeriesType.ToxDry)
                        Units[i] = "ug/m2/day";
                    else
                        Units[i] = "kg/m2/day";
                    Formats[i] = "F9";
                    continue;
                }

                // Dye values are shown with two decimals and every other type with four, all in
                // mg/L.
                if (type == DataSeriesType.Dye)
                {
                    Units[i] = "mg/L";
                    Formats[i] = "F2";
                }
                else
                {
                    Units[i] = "mg/L";
                    Formats[i] = "F4";
                }
            }
        }

        #region Properties
        public override int ClassCnt
        {
            get { return m_ClsCnt; }
            set
            {
                // Setting the same count again returns early, so the arrays are not reallocated
                // (a new series starts at the base's count of 1: its scales are made here).
                if (m_ClsCnt == value && ValueScale != null) return;
                m_ClsCnt = value;
                // The row count is raised to at least 1, so Values gets a real row dimension
                // before RowCnt is ever set.
                int rows = Math.Max(m_RowCnt, 1);
                ArrayResize.Resize3D(ref Values, m_ClsCnt, rows, m_ColCnt);
                int lenScale = 0;
                if (ValueScale != null) lenScale = ValueScale.Length;
                ArrayResize.Resize1D(ref ValueScale, m_ClsCnt);
                // Only the newly added tail is filled with 1.0, so the scales of existing classes
                // are kept when the count grows.
                if (lenScale != -1 && lenScale < m_ClsCnt)
                {
                    for (int k = lenScale; k < m_ClsCnt; k++)
                        ValueScale[k] = 1.0f;
                }
                // Offsets are resized to match the class count but are not filled here.
                ArrayResize.Resize1D(ref ValueOffset, m_ClsCnt);
            }
        }

        public override int RowCnt
        {
            get { return m_RowCnt; }
            set
            {
                // An unchanged row count returns early. Otherwise Values and Times are resized
                // together, so every row keeps a time slot.
                if (m_RowCnt == value) return;
                m_RowCnt = value;
                ArrayResize.Resize3D(ref Values, m_ClsCnt, m_RowCnt, m_ColCnt);
                ArrayResize.Resize1D(ref Times, m_RowCnt);
            }
        }

        public override int ColCnt
        {
            get { return m_ColCnt; }
            set
            {
                // A different layer count goes through ResizeWCLayers, which re-averages the data
                // and rebuilds the per-layer labels.
                if (m_ColCnt == value)
                    return;
                ResizeWCLayers(value);
            }
        }
        #endregion

        /// <summary>
        /// Changes the layer count to KKC by reducing each class and row to one value and copying
        /// it into every new layer. Nothing happens when KKC or the class count is zero.
        /// </summary>
        public override void ResizeWCLayers(int KKC)
        {
            if (KKC == 0 || m_ClsCnt == 0) return;
            ArrayResize.Resize1D(ref Weights, KKC);
            // a scales the sum of the old layers. For Flow it is 1 over the new count, so the
            // total is split evenly across the new layers. For every other type it is 1 over the
            // old count, which gives the vertical mean.
            double a = (Type == DataSeriesType.Flow) ? 1.0 / KKC : 1.0 / m_ColCnt;
            if (Double.IsNaN(a)) a = 1.0;
            // The first format and unit are read now because the label arrays are replaced at the
            // end.
            var fmt = (Formats != null && Formats.Length > 0) ? Formats[0] : "F4";
            var unit = (this.Units != null && Units.Length > 0) ? this.Units[0] : "mg/L";
            // When shrinking, column 0 collects the sum of all old layers in place, is scaled by
            // a, and is copied into the layers that remain. Values is then cut to KKC columns. For
            // example, old layers 2, 4, 6 going to 2 layers give 12 × 1/3 = 4 in both.
            if (m_ColCnt > KKC)
            {
                //get the vertical average and repopulate all the values
                for (int k = 0; k < m_ClsCnt; k++)
                {
                    for (int j = 0; j < m_RowCnt; j++)
                    {
                        for (int i = 1; i < m_ColCnt; i++)
                        {
                            Values[k, j, 0] += Values[k, j, i];
                        }
                        Values[k, j, 0] = (float)(Values[k, j, 0] * a);
                        for (int i = 1; i < KKC; i++)
                            Values[k, j, i] = Values[k, j, 0];
                    }
                }
                ArrayResize.Resize3D(ref Values, m_ClsCnt, m_RowCnt, KKC);
            }
            else if (m_ColCnt < KKC)
            {
                //get the vertical average and repopulate all the values
                ArrayResize.Resize3D(ref Values, m_ClsCnt, m_RowCnt, KKC);
                // When growing, Values is enlarged first. m_ColCnt still holds the old count until
                // the end of the method, so only the old layers are summed. For example, old
                // layers 1, 3 going to 4 layers give 2 in each.
                for (int k = 0; k < m_ClsCnt; k++)
                {
                    for (int j = 0; j < m_RowCnt; j++)
                    {
                        for (int i = 1; i < m_ColCnt; i++)
                        {
                            Values[k, j, 0] += Values[k, j, i];
                        }
                        Values[k, j, 0] = (float)(Values[k, j, 0] * a);
                        for (int i = 1; i < KKC; i++)
                            Values[k, j, i] = Values[k, j, 0];
                    }
                }
            }
            // The labels are rebuilt with Layer_n names and the old first format and unit, so type
            // names such as Dry_Deposit do not survive a resize.
            m_ColCnt = KKC;
            Columns = new string[m_ColCnt];
            Formats = new string[m_ColCnt];
            Units = new string[m_ColCnt];
            for (int i = 0; i < m_ColCnt; i++)
            {
                Columns[i] = String.Format("Layer_{0}", (i + 1));
                Formats[i] = fmt;
                Units[i] = unit;
            }
        }

        /// <summary>
        /// Returns the cell at time row j and layer k. In the default case cls is 1-based. For the
        /// listed water-quality parameters the class index comes from the enum value minus 1704, so
        /// a value of 1704 reads class 0.
        /// </summary>
        public float GetValue(Model model, Parameters parId, int cls, int j, int k)
        {
            float val = 0f;
            int n = cls - 1;
            switch (parId)
            {
                case Parameters.WQ_ROC:
                case Parameters.WQ_LOC:
                case Parameters.WQ_DOC:
                case Parameters.WQ_ROP:
                case Parameters.WQ_LOP:
                case Parameters.WQ_DOP:
                case Parameters.WQ_P4D:
                case Parameters.WQ_RON:
                case Parameters.WQ_LON:
                case Parameters.WQ_DON:
                case Parameters.WQ_NHX:
                case Parameters.WQ_NOX:
                case Parameters.WQ_SUU:
                case Parameters.WQ_SAA:
                case Parameters.WQ_COD:
                case Parameters.WQ_DOX:
                case Parameters.WQ_TAM:
                case Parameters.WQ_FCB:
                    n = (int)parId - 1704;
                    return Values[n, j, k];

                // WQ_TOC adds classes 0, 1 and 2 at this row and layer.
                case Parameters.WQ_TOC:
                    val = 0f;
                    for (int i = 0; i < 3; i++)
                    {
                        val += Values[i, j, k];
                    }
                    return val;
                case Parameters.WQ_TN:
                    val = 0f;
                    // Total nitrogen is the sum of classes 7 to 11.
                    for (int i = 7; i < 12; i++)
                    {
                        val += Values[i, j, k];
                    }
                    return val;
                case Parameters.WQ_TP:
                    val = 0f;
                    // Total phosphorus is the sum of classes 3 to 6.
                    for (int i = 3; i < 7; i++)
                    {
                        val += Values[i, j, k];
                    }
                    return val;
                default:
                    return Values[n, j, k];
            }
        }

        /// <summary>
        /// Linearly interpolates every layer at time and returns null outside the time range. It
        /// also returns null when no interval is found, for example when there are fewer than two
        /// rows.
        /// </summary>
        public override double[] Interpolate(double time, int clsId, Model model = null)
        {
            if (this is WaterQualityDataSeries)
            {
                // Water-quality series check only the time. Their clsId is a Parameters value that
                // GetValue maps to classes, so it can be larger than the class count. Other series
                // need clsId between 1 and ClassCnt.
                if (time < Times[0] || time > Times[m_RowCnt - 1]) return null;
            }
            else
            if (time < Times[0] || time > Times[m_RowCnt - 1] || clsId < 1 || clsId > m_ClsCnt) return null;

            Parameters parId = (Parameters)clsId;
            double[] vals = new double[m_ColCnt];
            // The first interval that contains time is used, so a time equal to a shared row time
            // gives fx = 1 and exactly that row's value. For example, with times 0 and 10 and
            // values 2 and 6, time 2.5 gives fx = 0.25 and returns 3.
            for (int j = 0; j < m_RowCnt - 1; j++)
            {
                if (time >= Times[j] && time <= Times[j + 1])
                {
                    double fx = (time - Times[j]) / (Times[j + 1] - Times[j]);
                    for (int i = 0; i < m_ColCnt; i++)
                    {
                        float v1 = GetValue(model, parId, clsId, j, i);
                        float v2 = GetValue(model, parId, clsId, j + 1, i);
                        vals[i] = v1 + fx * (v2 - v1);
                    }
                    return vals;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets IsWeighting only if every class and row with a non-zero layer value has the same
        /// normalized vertical profile. That profile is kept in Weights. If every value is blank,
        /// uniform weights are used.
        /// </summary>
        public override void CheckWeighting(bool isTotal, int clsId = -1, double tol = 0.000001)
        {
            IsWeighting = false;
            Weights = null;
            bool allblanks = true;
            bool iswt = true;
            for (int j = 0; j < m_RowCnt; j++)
            {
                for (int k = 0; k < m_ClsCnt; k++)
                {
                    double dXX = 0;
                    double dNcell = 0;
                    for (int i = 0; i < m_ColCnt; i++)
                    {
                        if (Math.Abs(Values[k, j, i]) >= 1E-9)
                        {
                            dXX += Values[k, j, i];
                            ++dNcell;
                            allblanks = false;
                        }
                    }
                    // When isTotal is false, the profile is divided by the mean of the non-zero
                    // layers, so the weights average 1. When isTotal is true it is divided by the
                    // sum, so the weights add up to 1. For example, layers 2 and 4 give 0.667 and
                    // 1.333 in the first case and 0.333 and 0.667 in the second.
                    if (!isTotal)
                        if (dNcell > 0) dXX /= dNcell;

                    var XX = (dXX > 0) ? 1.0 / dXX : 1.0;

                    // The first row at or above tol sets the reference profile. Because iswt then
                    // turns false, a later mismatch that clears Weights is final. After that,
                    // Weights is null and the comparisons below are skipped.
                    if (iswt && IsWeighting == false && Math.Abs(dXX) >= tol)
                    {
                        IsWeighting = true;
                        Weights = new double[m_ColCnt];
                        for (int i = 0; i < m_ColCnt; i++)
                            Weights[i] = XX * Values[k, j, i];
                        iswt = false;
                        continue;
                    }

                    // Rows with a zero total are not compared, so empty rows never cancel the
                    // weighting.
                    for (int i = 0; i < m_ColCnt; i++)
                    {
                        double val = XX * Values[k, j, i];
                        if (Weights != null && dXX != 0 && Math.Abs(Weights[i] - val) > tol)
                        {
                            IsWeighting = false;
                            Weights = null;
                        }
                    }
                }
            }
            // A series with no value at or above 1E-9 is treated as weighted, with weights of 1
            // over the layer count for totals or 1 for means.
            if (allblanks)
            {
                IsWeighting = true;
                Weights = new double[m_ColCnt];
                var wt = (isTotal) ? 1.0 / m_ColCnt : 1.0;
                for (int i = 0; i < m_ColCnt; i++) Weights[i] = wt;
            }
        }

        /// <summary>
        /// For each class and layer, returns five numbers: the non-null count, the null count, the
        /// sum, the minimum and the maximum over rows whose time lies between time1 and time2
        /// inclusive.
        /// </summary>
        public override double[][][] Statistics(double time1 = double.MinValue, double time2 = double.MaxValue)
        {
            double[][][] stats = new double[m_ClsCnt][][];
            for (int cls = 0; cls < m_ClsCnt; cls++)
            {
                stats[cls] = new double[m_ColCnt][];
                for (int col = 0; col < m_ColCnt; col++)
                {
                    stats[cls][col] = new double[5];  //(0)Ncell  (1)Nnull (2)Sum (3)Min (4)Max
                    Array.Clear(stats[cls][col], 0, 5);

                    for (int i = 0; i < m_RowCnt; i++)
                    {
                        if (Times[i] < time1 || Times[i] > time2) continue;
                        // NaN cells, or every row when Values is null, add to the null count and
                        // to nothing else.
                        if (Values == null || Single.IsNaN(Values[cls, i, col]))
                        {
                            stats[cls][col][1] += 1.0; continue;
                        }
                        stats[cls][col][0] += 1.0;                           // no of non-null cells
                        stats[cls][col][2] += Values[cls, i, col];                   // sum of cell values
                        // While the count is below 2, the first non-null value sets both the
                        // minimum and the maximum, so the zeros left by Array.Clear never win.
                        if (stats[cls][col][0] < 2 || stats[cls][col][3] > Values[cls, i, col])
                            stats[cls][col][3] = Values[cls, i, col];       // min of cell values
                        if (stats[cls][col][0] < 2 || stats[cls][col][4] < Values[cls, i, col])
                            stats[cls][col][4] = Values[cls, i, col];     // max of cell values
                    }
                }
            }
            return stats;
        }

        /// <summary>
        /// Builds one tab-separated header line: Date_Time followed by Layer1 to LayerN, without
        /// the underscore used in Columns.
        /// </summary>
        public override String ColumnHeaders(Model model)
        {
            using (System.IO.StringWriter sw = new System.IO.StringWriter())
            {
                sw.Write("{0}", "Date_Time");
                for (int i = 1; i <= m_ColCnt; i++)
                    sw.Write("\t{0}", "Layer" + i.ToString());
                return sw.ToString();
            }
        }

        /// <summary>
        /// Writes a header line, one line per extra class for non-toxic types other than dye, an
        /// optional weights line, and then ClassCnt lines for each time row. Any exception is
        /// logged to the console and rethrown.
        /// </summary>
        public override void WriteToFile(System.IO.StreamWriter fo)
        {
            try
            {
                // The defaults are stored back on the series, not only used for this output.
                if (TimeScale < Constants.EPSILON9) TimeScale = 86400.0;
                if (ValueScale[0] < Constants.EPSILON9) ValueScale[0] = 1.0f;

                string fmtTime = JulianTimeFormat();
                // Mean normalization is used here, so the per-row mean written below times each
                // weight gives back the layer value: a mean of 3 with weights 0.667 and 1.333
                // gives 2 and 4.
                CheckWeighting(false, -1, 0.000001);
                // The name in quotes, where the header reader takes it (a bare name was dropped with the text).
                fo.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t\"{6}\"", (IsWeighting) ? 1 : 0, RowCnt, TimeScale, TimeOffset, ValueScale[0], ValueOffset[0], Name);
                if (Type != DataSeriesType.Toxics && Type != DataSeriesType.ToxDry && Type != DataSeriesType.ToxWet && Type != DataSeriesType.Dye && ClassCnt > 1)
                {
                    for (int i = 1; i < ClassCnt; i++) 
                    {
                        fo.Write("\t{0}", "Name");
                        // Classes beyond the length of ValueScale are written with a scale of 1
                        // and an offset of 0.
                        if (i >= ValueScale.Length)
                            fo.WriteLine("\t{0}\t{1}", 1, 0);
                        else
                            fo.WriteLine("\t{0}\t{1}", ValueScale[i], ValueOffset[i]);
                    }
                        
                }

                if (IsWeighting)
                {
                    // The first argument is the format and has no placeholder, so the line begins
                    // with the word Weighting, followed by one weight per layer.
                    fo.Write("Weighting", "\tWeights");
                    for (int i = 0; i < ColCnt; i++)
                        fo.Write("\t{0}", Weights[i]);
                    fo.WriteLine();
                }

                for (int j = 0; j < RowCnt; j++)
                {
                    for (int k = 0; k < ClassCnt; k++)
                    {
                        // Only the first class line of a row carries the time. The later classes
                        // follow on their own lines.
                        if (k == 0)
                            fo.Write(fmtTime, Times[j]);
                        else
                            fo.Write("\t{0}", "Name");

                        if (IsWeighting)
                        {
                            double dXX = 0, dNcell = 0;
                            for (int i = 0; i < ColCnt; i++)
                            {
                                if (Math.Abs(Values[k, j, i]) >= 1E-9)
                                {
                                    dXX += Values[k, j, i];
                                    ++dNcell;
                                }
                            }
                            // With weighting on, only the mean of the non-zero layers is written,
                            // formatted with the first layer's format, or 0 when every layer is
                            // blank.
                            fo.Write("\t{0:" + Formats[0] + "}", (dNcell > 0) ? dXX / dNcell : 0);
                        }
                        else
                        {
                            for (int i = 0; i < ColCnt; i++)
                                fo.Write("\t{0:" + Formats[i] + "}", Values[k, j, i]);
                        }
                        fo.WriteLine();
                    }
                }
            }
            catch (Exception xcp)
            {
                Console.WriteLine("*** ERROR: " + xcp.Message);
                throw;
            }
        }
    }
    #endregion
    #region WaterQualityDataSeries

    [System.Serializable]
    public class WaterQualityDataSeries : ConcentrationDataSeries
    {
        public int IWQPSL;

        /// <summary>
        /// Copies everything that CloneSeries copies, plus IWQPSL.
        /// </summary>
        public void CloneWaterQualityDataSeries(WaterQualityDataSeries serIn)
        {
            CloneSeries(serIn);
            IWQPSL = serIn.IWQPSL;
        }

        /// <summary>
        /// Always builds a WaterQuality series, so ResizeWCLayers divides by the old layer count.
        /// </summary>
        public WaterQualityDataSeries(int LayerCount, int ClassCount, int idx, int IWQPSL_) : base(DataSeriesType.WaterQuality, LayerCount, ClassCount, idx)
        {
            ID = idx;
            IWQPSL = IWQPSL_;
        }

        #region Properties

        public override int ColCnt
        {
            get { return m_ColCnt; }
            set
            {
                if (m_ColCnt == value)
                    return;
                ResizeWCLayers(value);
            }
        }
        #endregion

        /// <summary>
        /// Works like the base method, but sums the old layers into a local value instead of adding
        /// them into column 0, then writes the scaled sum into every layer from 0 to KKC−1.
        /// </summary>
        public override void ResizeWCLayers(int KKC)
        {
            if (KKC == 0 || m_ClsCnt == 0) return;

            ArrayResize.Resize1D(ref Weights, KKC);
            double a = (Type == DataSeriesType.Flow) ? 1.0 / KKC : 1.0 / m_ColCnt;
            if (Double.IsNaN(a)) a = 1.0;
            var fmt = (Formats != null && Formats.Length > 0) ? Formats[0] : "F4";
            var unit = (this.Units != null && Units.Length > 0) ? this.Units[0] : "mg/L";
            if (m_ColCnt > KKC)
            {
                //get the vertical average and repopulate all the values
                for (int k = 0; k < m_ClsCnt; k++)
                {
                    for (int j = 0; j < m_RowCnt; j++)
                    {
                        float v = 0f;
                        for (int i = 0; i < m_ColCnt; i++)
                        {
                            v += Values[k, j, i];
                        }
                        v = (float)(v * a);
                        for (int i = 0; i < KKC; i++)
                            Values[k, j, i] = v;
                    }
                }
                ArrayResize.Resize3D(ref Values, m_ClsCnt, m_RowCnt, KKC);
            }
            else if (m_ColCnt < KKC)
            {
                //get the vertical average and repopulate all the values
                ArrayResize.Resize3D(ref Values, m_ClsCnt, m_RowCnt, KKC);
                for (int k = 0; k < m_ClsCnt; k++)
                {
                    for (int j = 0; j < m_RowCnt; j++)
                    {
                        float v = 0f;
                        for (int i = 0; i < m_ColCnt; i++)
                        {
                            v += Values[k, j, i];
                        }
                        v = (float)(v * a);
                        for (int i = 0; i < KKC; i++)
                            Values[k, j, i] = v;
                    }
                }
            }
            m_ColCnt = KKC;
            Columns = new string[m_ColCnt];
            Formats = new string[m_ColCnt];
            Units = new string[m_ColCnt];
            for (int i = 0; i < m_ColCnt; i++)
            {
                Columns[i] = String.Format("Layer_{0}", (i + 1));
                Formats[i] = fmt;
                Units[i] = unit;
            }
        }

        /// <summary>
        /// Shifts every class after idx down by one slot. The class count is not changed here, so
        /// the last class keeps its old values and they now also appear in the slot before it.
        /// </summary>
        public void RemoveAlgaeAt(int idx)
        {
            for (int k = idx; k < m_ClsCnt-1; k++)
            {
                for (int j = 0; j < m_RowCnt; j++)
                {
                    for (int i = 0; i < m_ColCnt; i++)
                        Values[k,j,i] = Values[k+1, j, i];
                }
            }
        }

        /// <summary>
        /// Checks the profile of the single class clsId across all rows, with a default tolerance
        /// of 1E-4. An out-of-range clsId, including -1, returns without resetting anything. So
        /// when the base WriteToFile calls this with -1, it writes the weighting left by the last
        /// call that used a valid class.
        /// </summary>
        public override void CheckWeighting(bool isTotal, int clsId = -1, double tol = 0.0001)
        {
            if (clsId < 0 || clsId >= m_ClsCnt) return;
            IsWeighting = false;
            Weights = null;
            bool allblanks = true;
            bool iswt = true;
            int  k = clsId;
            for (int j = 0; j < m_RowCnt; j++)
            {
                double dXX = 0;
                double dNcell = 0;
                for (int i = 0; i < m_ColCnt; i++)
                {
                    if (Math.Abs(Values[k, j, i]) >= 1E-9)
                    {
                        dXX += Values[k, j, i];
                        ++dNcell;
                        allblanks = false;
                    }
                }
                if (!isTotal)
                    if (dNcell > 0) dXX /= dNcell;

                var XX = (dXX > 0) ? 1.0 / dXX : 1.0;
                if (iswt && IsWeighting == false && Math.Abs(dXX) >= tol)
                {
                    IsWeighting = true;
                    Weights = new double[m_ColCnt];
                    for (int i = 0; i < m_ColCnt; i++)
                        Weights[i] = XX * Values[k, j, i];
                    iswt = false;
                    continue;
                }
                for (int i = 0; i < m_ColCnt; i++)
                {
                    double val = XX * Values[k, j, i];
                    if (Weights != null && dXX != 0 && Math.Abs(Weights[i] - val) > tol)
                    {
                        IsWeighting = false;
                        Weights = null;
                    }
                }
            }
            if (allblanks)
            {
                IsWeighting = true;
                Weights = new double[m_ColCnt];
                var wt = (isTotal) ? 1.0 / m_ColCnt : 1.0;
                for (int i = 0; i < m_ColCnt; i++) Weights[i] = wt;
            }
        }
    }
    #endregion
    #region IceDataSeries

    [System.Serializable]
    public class IceDataSeries : EFDC_DataSeries
    {
        /// <summary>
        /// Ice series have a single column.
        /// </summary>
        public IceDataSeries(int idx) : base(idx)
        {
            ID = idx;
            Type = DataSeriesType.Ice;
            ColCnt = 1;
        }
    }
    #endregion
    #region VegDataSeries

    [System.Serializable]
    public class VegDataSeries : EFDC_DataSeries
    {
        /// <summary>
        /// Vegetation series have three columns.
        /// </summary>
        public VegDataSeries(int idx) : base(idx)
        {
            ID = idx;
            Type = DataSeriesType.Vegetation;
            ColCnt = 3;
        }

        /// <summary>
        /// Headers are Date_Time followed by Column_1 to Column_N, tab-separated.
        /// </summary>
        public override String ColumnHeaders(Model model)
        {
            using (System.IO.StringWriter sw = new System.IO.StringWriter())
            {
                sw.Write("{0}", "Date_Time");
                for (int i = 1; i <= m_ColCnt; i++)
                    sw.Write("\t{0}", "Column_" + i.ToString());
                return sw.ToString();
            }
        }

        /// <summary>
        /// Writes a shorter layout than the concentration series, with no weighting flag or scales.
        /// The header holds the row count, TimeScale and TimeOffset, and each row takes two lines:
        /// its time, then its three values.
        /// </summary>
        public override void WriteToFile(System.IO.StreamWriter fo)
        {
            if (TimeScale < Constants.EPSILON9) TimeScale = 86400.0;

            string fmtTime = JulianTimeFormat();
            fo.WriteLine("{0}\t{1}\t{2}", RowCnt, TimeScale, TimeOffset);
            for (int j = 0; j < RowCnt; j++)
            {
                fo.WriteLine(fmtTime, Times[j]);
                fo.WriteLine("{0}\t{1}\t{2}", Values[j,0], Values[j, 1], Values[j, 2]);
            }
        }
    }
    #endregion
}
