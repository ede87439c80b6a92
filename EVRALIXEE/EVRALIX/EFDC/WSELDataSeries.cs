/*
 * Holds a single-column water-surface level series in feet and writes it as a text block. The
 * block starts with a header line holding the input type, row count, scales and offsets, a derived
 * multiplier, INTPSER and the quoted name. When InType is 1 an extra scale line follows, and then
 * one line per time. SetData fills the base storage from arrays, and CloneWSELDataSeries copies
 * the base data and then INTPSER.
 */
using System;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Summary description for WSELDataSeries.
    /// </summary>
    [Serializable]
    public class WSELDataSeries : EFDC_DataSeries
    {
        /// <summary>
        /// Written as the last numeric header field, just before the name.
        /// </summary>
        public int INTPSER;

        #region Clone Function
        public void CloneWSELDataSeries(WSELDataSeries serIn)
        {
            this.CloneSeries(serIn);
            INTPSER = serIn.INTPSER;
        }
        #endregion

        public WSELDataSeries(int idx)
            : base(idx)
        {
            this.ID = idx;
            this.Type = DataSeriesType.Level;
            this.ColCnt = 1;
            this.Columns = new string[] { "Level" };
            this.Formats = new string[] { G.F };
            this.Units = new string[] { "ft" };
        }

        public void SetData(double[] times, double[] values)
        {
            // RowCnt follows times.Length, so values must be at least as long; each value is
            // narrowed to float in column 0.
            this.RowCnt = times.Length;
            for (int i = 0; i < this.RowCnt; i++)
            {
                this.Times[i] = times[i];
                this.Values[i, 0] = (float)values[i];
            }
        }

        #region Writing Functions

        public override string ColumnHeaders(Model model)
        {
            // Only the time label is returned, with no label for the level column.
            System.Text.StringBuilder line = new System.Text.StringBuilder();
            line.Append("     Time (Julian Days)");
           
            return line.ToString();
        }

        public override void WriteToFile(System.IO.StreamWriter fo)
        {
            // Zero or tiny scales are replaced on the instance before the header is written; for
            // example, TimeScale becomes 86400 seconds per day.
            if (this.TimeScale < Constants.EPSILON9) this.TimeScale = 60 * 60 * 24.0;    /** make it daily **/
            if (this.ValueScale < Constants.EPSILON9) this.ValueScale = 1.0f;            /** Make it feet ***/

            string format = this.JulianTimeFormat();

            // The header multiplier is MiscData[0] divided by 9.8071, so MiscData needs at least
            // one element, and a second one when InType is 1.
            double headmul = this.MiscData[0] / 9.8071;

            // The name in quotes, where the header reader takes it (a bare name was dropped with the text).
            fo.WriteLine(" {0,20} {1,13} {2,13} {3,13} {4,12} {5,12} {6,13} {7,8}    \"{8}\"", this.InType, this.m_RowCnt, this.TimeScale,
                this.TimeOffset, this.ValueScale, this.ValueOffset, headmul, INTPSER, this.Name);

            // Only for InType 1 does a second header line repeat the value scale and offset
            // together with MiscData[1].
            if (this.InType == 1)
                fo.WriteLine("    {0,10} {1,10} {2,10}", this.ValueScale, this.ValueOffset, this.MiscData[1]);

            // Each row is the formatted time followed by the level value in its column format.
            for (int r = 0; r < this.RowCnt; r++)
            {
                fo.Write(format, this.Times[r]);
                for (int c = 0; c < this.ColCnt; c++) fo.Write(" {0:" + this.Formats[c] + "}" + " ", this.Values[r, c]);
                fo.WriteLine();
            }
        }

        #endregion
    }
}
