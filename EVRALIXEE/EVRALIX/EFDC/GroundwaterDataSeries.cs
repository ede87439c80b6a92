using System;
using System.Collections.Generic;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// A groundwater seepage series: per time the seepage flow, then the concentration it carries
    /// of each transported constituent (salinity, temperature, each dye, shellfish larvae, each
    /// toxic, each cohesive and each non-cohesive sediment class).
    /// </summary>
    [Serializable]
    public class GroundwaterDataSeries : EFDC_DataSeries
    {
        /// <summary>The series kind read from the header (1: the flow column is a fraction).</summary>
        public int iType;

        public GroundwaterDataSeries(Model model, int LayerCount, int idx)
            : base(idx)
        {
            ID = idx;
            Type = DataSeriesType.GroundWater;
            ColCnt = Math.Max(1, LayerCount);
            List<string> names = new List<string> { "Flow", "Salinity", "Temperature" };
            List<string> units = new List<string> { "m3/s", "ppt", "degC" };
            if (model != null && ColCnt == 4 + model.NDYE + model.NTOX + model.NSXD)
            {
                for (int i = 1; i <= model.NDYE; i++) { names.Add("Dye_" + i); units.Add("mg/L"); }
                names.Add("SFL"); units.Add("mg/L");
                for (int i = 1; i <= model.NTOX; i++) { names.Add("Toxic_" + i); units.Add("ug/L"); }
                for (int i = 1; i <= model.NSED; i++) { names.Add("Cohesive_" + i); units.Add("mg/L"); }
                for (int i = 1; i <= model.NSND; i++) { names.Add("NonCohesive_" + i); units.Add("mg/L"); }
            }
            Columns = new string[ColCnt];
            Formats = new string[ColCnt];
            Units = new string[ColCnt];
            for (int i = 0; i < ColCnt; i++)
            {
                Columns[i] = i < names.Count ? names[i] : "Column" + (i + 1);
                Units[i] = i < units.Count ? units[i] : "mg/L";
                Formats[i] = i == 0 ? "F6" : "F4";
            }
        }

        /// <summary>
        /// Reads the series header line "ISTYP NDATA TCSER TASER RMULADJ ADDADJ 'name'" (the reader is
        /// not used: a groundwater series has no weights line).
        /// </summary>
        public void ReadSeriesHeader(StreamReader stream, string line)
        {
            string[] sa;
            string name;
            int count = InputUtilities.ParseDataLine(line, out sa, out name, true);
            if (!string.IsNullOrWhiteSpace(name)) Name = name;
            IsWeighting = false;
            if (count > 3)
            {
                iType = Utilities.ParseInt(sa[0], iType);
                InType = iType;
                RowCnt = Utilities.ParseInt(sa[1], RowCnt);
                TimeScale = Utilities.ParseDbl(sa[2], TimeScale);
                TimeOffset = Utilities.ParseDbl(sa[3], TimeOffset);
            }
            if (count > 4) ValueScale = Utilities.ParseFlt(sa[4], ValueScale);
            if (count > 5) ValueOffset = Utilities.ParseFlt(sa[5], ValueOffset);
        }

        public override void WriteToFile(StreamWriter fo)
        {
            if (TimeScale < Constants.EPSILON9) TimeScale = 86400.0;
            if (ValueScale < Constants.EPSILON9) ValueScale = 1.0f;
            fo.WriteLine(" {0,3} {1,8} {2,10:G} {3,10:G} {4,10:G} {5,10:G}  '{6}'", iType, RowCnt, TimeScale, TimeOffset,
                ValueScale, ValueOffset, Name);
            string fmtTime = " {0:" + TimeFormat + "}";
            for (int r = 0; r < RowCnt; r++)
            {
                fo.Write(fmtTime, Times[r]);
                for (int c = 0; c < ColCnt; c++) fo.Write(" {0:" + Formats[c] + "}", Values[r, c]);
                fo.WriteLine();
            }
        }
    }
}
