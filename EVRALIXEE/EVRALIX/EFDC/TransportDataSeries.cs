using System;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// A layered concentration series of one constituent (salinity, temperature, water quality,
    /// ...): one time column and one value column per layer. Its file block is the header read by
    /// EFDC_Data.ReadSeriesHeader, the layer weights when the layers are a constant profile, then
    /// one row per time.
    /// </summary>
    [Serializable]
    public class TransportDataSeries : EFDC_DataSeries
    {
        public TransportDataSeries(DataSeriesType type, int LayerCount, int idx)
            : base(idx)
        {
            ID = idx;
            Type = type;
            ColCnt = Math.Max(1, LayerCount);
            string unit = type == DataSeriesType.Salinity ? "ppt" : type == DataSeriesType.Temp ? "degC" : "mg/L";
            Columns = new string[ColCnt];
            Formats = new string[ColCnt];
            Units = new string[ColCnt];
            for (int i = 0; i < ColCnt; i++)
            {
                Columns[i] = "Layer_" + (i + 1);
                Formats[i] = "F4";
                Units[i] = unit;
            }
        }

        public override string ColumnHeaders(Model model)
        {
            using (StringWriter sw = new StringWriter())
            {
                sw.Write("C     Time (Julian Days)");
                for (int i = 1; i <= ColCnt; i++) sw.Write("  Layer " + i);
                return sw.ToString();
            }
        }

        /// <summary>
        /// Writes the block that EFDC_Data.ReadSeriesHeader and ReadFromFile read back: a weighted
        /// series writes its weights line and the mean of the non-zero layers per row.
        /// </summary>
        public override void WriteToFile(StreamWriter fo)
        {
            if (TimeScale < Constants.EPSILON9) TimeScale = 86400.0;
            if (ValueScale < Constants.EPSILON9) ValueScale = 1.0f;
            CheckWeighting(false, -1, 0.000001);
            fo.WriteLine(" {0,3} {1,8} {2,10:G} {3,10:G} {4,10:G} {5,10:G}  '{6}'", IsWeighting ? 1 : 0, RowCnt,
                TimeScale, TimeOffset, ValueScale, ValueOffset, Name);
            if (IsWeighting)
            {
                for (int c = 0; c < ColCnt; c++) fo.Write(" {0:G6}", Weights[c]);
                fo.WriteLine();
            }
            string fmtTime = " {0:" + TimeFormat + "}";
            for (int r = 0; r < RowCnt; r++)
            {
                fo.Write(fmtTime, Times[r]);
                if (IsWeighting)
                {
                    double sum = 0, num = 0;
                    for (int c = 0; c < ColCnt; c++)
                    {
                        if (Math.Abs(Values[r, c]) < 1.0e-9) continue;
                        sum += Values[r, c];
                        num++;
                    }
                    fo.Write(" {0:" + Formats[0] + "}", num > 0 ? sum / num : 0);
                }
                else
                {
                    for (int c = 0; c < ColCnt; c++) fo.Write(" {0:" + Formats[c] + "}", Values[r, c]);
                }
                fo.WriteLine();
            }
        }
    }
}
