/*
 * Holds a layered flow boundary series whose columns are per-layer discharges in cfs, and writes
 * it as a text block. The block has a header line of flags, scale factors, ICHGQS and the name,
 * followed by either a weights line plus one summed value per time, or every layer value per time.
 * The constructors build one column per layer. CloneFlowDataSeries copies the base data and then
 * the four flow fields. WriteToFile may switch the number format before writing, which changes
 * Formats and the scales on the instance itself.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Summary description for FlowDataSeries.
    /// </summary>
    [Serializable]
    public class FlowDataSeries : EFDC_DataSeries
    {
        #region Properties

        /// <summary>
        /// Written as the seventh header field in WriteToFile, just before the name.
        /// </summary>
        public double ICHGQS;
        public float Factor;
        public float Volume;
        public float Inflow;

        #endregion

        public FlowDataSeries(int LayerCount, int idx)
            : base(idx)
        {
            this.ID = idx;
            this.Type = DataSeriesType.Flow;
            this.ColCnt = LayerCount;
            this.Columns = new string[this.ColCnt];
            this.Formats = new string[this.ColCnt];
            this.Units = new string[this.ColCnt];
            // Column names are numbered from 1, so a three-layer series gets Layer1, Layer2 and
            // Layer3, each with unit cfs.
            for (int i = 0; i < this.ColCnt; i++)
            {
                this.Columns[i] = "Layer" + (i + 1);
                this.Formats[i] = G.F;
                this.Units[i] = "cfs";
            }
        }

        /// <summary>
        /// Builds the same per-layer layout as the two-argument constructor.
        /// </summary>
        public FlowDataSeries(int LayerCount, int idx, string format)
            : base(idx)
        {
            this.ID = idx;
            this.Type = DataSeriesType.Flow;
            this.ColCnt = LayerCount;
            this.Columns = new string[this.ColCnt];
            this.Formats = new string[this.ColCnt];
            this.Units = new string[this.ColCnt];
            for (int i = 0; i < this.ColCnt; i++)
            {
                this.Columns[i] = "Layer" + (i + 1);
                this.Formats[i] = G.F;
                this.Units[i] = "cfs";
            }
        }

        #region Clone Function
        public void CloneFlowDataSeries(FlowDataSeries serIn)
        {
            // Base series data is copied first, so the flow-specific fields below are set on top
            // of it.
            this.CloneSeries(serIn);
            ICHGQS = serIn.ICHGQS;
            Factor = serIn.Factor;
            Volume = serIn.Volume;
            Inflow = serIn.Inflow;
        }
        #endregion

        #region Writing Functions

        public override string ColumnHeaders(Model model)
        {
            using (StringWriter line = new StringWriter())
            {
                line.Write("     Time (Julian Days)     Total Flow");
                // One label per layer follows the time and total labels, counted from m_ColCnt.
                for (int i = 1; i <= this.m_ColCnt; i++) line.Write("  Layer " + i.ToString());

                return line.ToString();
            }
        }

        public override void WriteToFile(StreamWriter fo)
        {
            // A zero or near-zero scale is replaced before the header is written, so 86400 seconds
            // per day or a value scale of 1.0 goes into the file and stays on the instance.
            if (this.TimeScale < Constants.EPSILON9) this.TimeScale = 60 * 60 * 24.0;    /** make it daily ***/
            if (this.ValueScale < Constants.EPSILON9) this.ValueScale = 1.0f;

            string format = this.JulianTimeFormat();

            // IsWeighting is read right after this call, both for the header flag and to choose
            // between the two body layouts.
            this.CheckWeighting(true, -1, 0.000001);

            fo.WriteLine(" {0,18} {1,13} {2,13} {3,13} {4,12} {5,12} {6,15} {7}", this.IsWeighting == true ? 1 : 0, this.m_RowCnt, this.TimeScale,
                this.TimeOffset, this.ValueScale, this.ValueOffset, this.ICHGQS, this.Name);

            bool useSpecial = false;
            double val = -1;
            double temp = 0.0;
            // The small-value check runs only for fewer than 1000 rows and finds the largest
            // absolute row total, skipping rows that sum to zero. Example: row totals 0.0004 and
            // -0.0007 give val 0.0007, which lies in (0, 0.001], so useSpecial turns on. If every
            // row sums to zero, val stays -1 and the formats are left alone.
            if (RowCnt < 1000)
            {
                for (int r = 0; r < this.RowCnt; r++)
                {
                    temp = 0.0;
                    for (int c = 0; c < this.ColCnt; c++) temp += this.Values[r, c];
                    temp = Math.Abs(temp);
                    if (temp > val && temp != 0.000)
                    {
                        val = temp;
                    }
                }
                if (val > 0.000 && val <= 0.0010)
                {
                    useSpecial = true;
                }
            }
            if (useSpecial)
            {
                // Formats is rewritten on the series itself, so later writes keep the switched
                // format.
                for (int c = 0; c < this.m_ColCnt; c++) this.Formats[c] = G.F10;
            }

            if (this.IsWeighting == true)
            {
                // In weighted mode the per-layer weights go on one line, and each row then carries
                // only the time and the sum across layers, formatted with the first column's
                // format.
                for (int c = 0; c < this.m_ColCnt; c++) fo.Write(" {0}", this.Weights[c]);
                fo.WriteLine();

                for (int r = 0; r < this.RowCnt; r++)
                {
                    fo.Write(format, this.Times[r]);

                    double tot = 0.0;
                    for (int c = 0; c < this.m_ColCnt; c++) tot += this.Values[r, c];

                    fo.WriteLine(" {0:" + this.Formats[0] + "}" + " ", tot);
                }
            }
            else
            {
                // Unweighted rows write each layer value with that column's own format.
                for (int r = 0; r < this.RowCnt; r++)
                {
                    fo.Write(format, this.Times[r]);
                    for (int c = 0; c < this.ColCnt; c++) fo.Write(" {0:" + this.Formats[c] + "}" + " ", this.Values[r, c]);
                    fo.WriteLine();
                }
            }
        }

        #endregion
    }
}
