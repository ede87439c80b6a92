/*
 * Holds a six-column series of diversion controls and writes it as a ":SERIES ASCII" text block.
 * The constructor fixes the column names, units and general "G" formats. WriteToFile writes a
 * header line carrying six MiscData values and the quoted name. It then writes one line per row:
 * the time, formatted by JulianTimeFormat, followed by every column value.
 */
using System;
using System.IO;
using System.Text;

namespace EVRALIX.EFDC
{
    [Serializable()]
    public class ControlDataSeries : EFDC_DataSeries
    {
        public ControlDataSeries(int idx) : base(idx)
        {

            this.ID = idx;
            this.Type = DataSeriesType.Control;
            this.m_ColCnt = 6;
            Columns = new string[] { "# DIV", "Monitor_point", "Control", "Minimum_Diversion", "Maximum_Diversion", "Penalty_Factor" };
            Units = new string[] { "---", "---", "---", "m3/s", "m3/s", "---" };
            Formats = new string[] { "G", "G", "G", "G", "G", "G" };
        }
        public override string ColumnHeaders(Model model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("            # DIV Monitor_point Control ");
            return builder.ToString();
        }
        public override void WriteToFile(StreamWriter fo)
        {

            // A time scale below EPSILON9, such as an unset zero, becomes 86400 before the header
            // is written, and the property itself keeps that new value.
            if (TimeScale < Constants.EPSILON9) TimeScale = 86400.0;

            string lookup = JulianTimeFormat();
            fo.Write(":SERIES ASCII {0} {1} {2} {3} ", InType, RowCnt, TimeScale, TimeOffset);
            // MiscData must hold at least six entries.
            for (int n = 0; n < 6; ++n)
            {
                fo.Write("{0} ", MiscData[n]);
            }
            fo.WriteLine("\"{0}\"", Name);
            for (int m = 0; m < m_RowCnt; ++m)
            {
                fo.Write(lookup, Times[m]);
                for (int n = 0; n < m_ColCnt; ++n)
                {
                    // The format is built per column, so a Formats entry of "G" gives " {0:G}".
                    fo.Write(" {0:" + Formats[n] + "}", Values[m, n]);

                }
                fo.WriteLine();
            }
        }

    }
}
