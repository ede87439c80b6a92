using System;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// A hydraulic structure's rating table: flow QCTL[layer, row, column] by upstream level HU
    /// (rows). InType 0 gives one flow per layer and row, InType 1 a total flow per row split by
    /// layer weights; InType 2 and above is the stage-flow matrix, downstream levels HD by
    /// columns. HydraulicStructureData.ReadSeriesHeader reads the block's header line.
    /// </summary>
    [Serializable]
    public class LookupTableDataSeries : EFDC_DataSeries
    {
        public int MQCTL;
        public double HCTLUA;
        public double HCTLUM = 1;
        public double HCTLDA;
        public double HCTLDM = 1;
        public double RMULADJ = 1;
        public double ADDADJ;
        public double AQCTL;
        public float[] HU;
        public float[] HD;
        public float[,,] QCTL;
        protected int m_LyrCnt;

        public LookupTableDataSeries(int lyrCnt, int idx)
            : base(idx)
        {
            ID = idx;
            Type = DataSeriesType.Structure;
            m_LyrCnt = Math.Max(1, lyrCnt);
            m_ColCnt = 1;
            Columns = new string[] { "Level", "Flow" };
            Units = new string[] { "m", "m3/s" };
            Formats = new string[] { "F3", "F4" };
            QCTL = new float[m_LyrCnt, 0, 1];
            HU = new float[0];
        }

        /// <summary>The number of model layers the flows are given for.</summary>
        public int LyrCnt
        {
            get { return m_LyrCnt; }
        }

        public override int RowCnt
        {
            get { return m_RowCnt; }
            set
            {
                if (m_RowCnt == value) return;
                m_RowCnt = value;
                ArrayResize.Resize1D(ref HU, m_RowCnt);
                if (HD != null && InType >= 2) ArrayResize.Resize1D(ref HD, m_RowCnt);
                ArrayResize.Resize3D(ref QCTL, m_LyrCnt, m_RowCnt, m_ColCnt);
            }
        }

        /// <summary>The number of downstream levels (1 for InType 0 and 1).</summary>
        public override int ColCnt
        {
            get { return m_ColCnt; }
            set
            {
                if (m_ColCnt == value) return;
                m_ColCnt = value;
                ArrayResize.Resize3D(ref QCTL, m_LyrCnt, m_RowCnt, m_ColCnt);
            }
        }

        /// <summary>
        /// New layer count: each flow's total over the old layers is spread evenly over the new
        /// ones.
        /// </summary>
        public override void ResizeWCLayers(int KC)
        {
            if (KC < 1 || KC == m_LyrCnt) return;
            float[,,] q = new float[KC, m_RowCnt, m_ColCnt];
            for (int i = 0; i < m_RowCnt; i++)
                for (int j = 0; j < m_ColCnt; j++)
                {
                    float sum = 0;
                    for (int k = 0; k < m_LyrCnt; k++) sum += QCTL[k, i, j];
                    for (int k = 0; k < KC; k++) q[k, i, j] = sum / KC;
                }
            QCTL = q;
            m_LyrCnt = KC;
        }

        public static string FileHeader(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            return HydraulicStructureData.FileHeader(model, fileFormat);
        }

        /// <summary>
        /// Reads the table after its header line: InType 0 rows "HU Q(layer 1..LyrCnt)"; InType 1 a
        /// weights line, then rows "HU Qtotal"; InType 2 and above a line of the HD levels, then for
        /// each layer the rows "HU Q(HD 1..n)".
        /// </summary>
        public void ReadFromFile(Model model, StreamReader fi)
        {
            string[] sa;
            string comment;
            int rows = m_RowCnt;
            if (InType >= 2)
            {
                InputUtilities.ReadDataLine(fi, out sa, out comment);
                HD = new float[sa.Length];
                for (int j = 0; j < sa.Length; j++) HD[j] = Utilities.ParseFlt(sa[j], 0f);
                m_ColCnt = Math.Max(1, HD.Length);
                QCTL = new float[m_LyrCnt, rows, m_ColCnt];
                for (int k = 0; k < m_LyrCnt; k++)
                    for (int i = 0; i < rows; i++)
                    {
                        InputUtilities.ReadDataLine(fi, out sa, out comment);
                        if (sa.Length > 0) HU[i] = Utilities.ParseFlt(sa[0], HU[i]);
                        for (int j = 0; j < m_ColCnt && j + 1 < sa.Length; j++) QCTL[k, i, j] = Utilities.ParseFlt(sa[j + 1], 0f);
                    }
                return;
            }
            HD = null;
            m_ColCnt = 1;
            QCTL = new float[m_LyrCnt, rows, 1];
            double[] w = null;
            if (InType == 1)
            {
                InputUtilities.ReadDataLine(fi, out sa, out comment);
                w = new double[m_LyrCnt];
                for (int k = 0; k < m_LyrCnt; k++) w[k] = k < sa.Length ? Utilities.ParseDbl(sa[k], 0.0) : 1.0 / m_LyrCnt;
                Weights = w;
            }
            for (int i = 0; i < rows; i++)
            {
                InputUtilities.ReadDataLine(fi, out sa, out comment);
                if (sa.Length > 0) HU[i] = Utilities.ParseFlt(sa[0], HU[i]);
                for (int k = 0; k < m_LyrCnt; k++)
                {
                    if (w != null)
                        QCTL[k, i, 0] = sa.Length > 1 ? (float)(w[k] * Utilities.ParseDbl(sa[1], 0.0)) : 0f;
                    else if (k + 1 < sa.Length)
                        QCTL[k, i, 0] = Utilities.ParseFlt(sa[k + 1], 0f);
                }
            }
        }

        public override void WriteToFile(StreamWriter fo)
        {
            WriteToFile(fo, null);
        }

        /// <summary>Writes the header line and the table in the form ReadFromFile reads.</summary>
        public void WriteToFile(StreamWriter fo, Model model)
        {
            MQCTL = m_RowCnt;
            fo.WriteLine(" {0,3} {1,6} {2,10:G} {3,10:G} {4,10:G} {5,10:G} {6,10:G} {7,10:G} {8,10:G}  '{9}'", InType, MQCTL,
                HCTLUA, HCTLUM, HCTLDA, HCTLDM, RMULADJ, ADDADJ, AQCTL, Name);
            string fmtH = " {0:" + (Formats != null && Formats.Length > 0 ? Formats[0] : "F3") + "}";
            string fmtQ = " {0:" + (Formats != null && Formats.Length > 1 ? Formats[1] : "F4") + "}";
            if (InType >= 2)
            {
                for (int j = 0; j < m_ColCnt; j++) fo.Write(fmtH, HD != null && j < HD.Length ? HD[j] : 0f);
                fo.WriteLine();
                for (int k = 0; k < m_LyrCnt; k++)
                    for (int i = 0; i < m_RowCnt; i++)
                    {
                        fo.Write(fmtH, HU[i]);
                        for (int j = 0; j < m_ColCnt; j++) fo.Write(fmtQ, QCTL[k, i, j]);
                        fo.WriteLine();
                    }
                return;
            }
            double[] w = null;
            if (InType == 1)
            {
                // The weights are each layer's share of the table's total flow.
                w = new double[m_LyrCnt];
                double total = 0;
                for (int k = 0; k < m_LyrCnt; k++)
                    for (int i = 0; i < m_RowCnt; i++) { w[k] += QCTL[k, i, 0]; total += QCTL[k, i, 0]; }
                for (int k = 0; k < m_LyrCnt; k++) w[k] = total != 0 ? w[k] / total : 1.0 / m_LyrCnt;
                for (int k = 0; k < m_LyrCnt; k++) fo.Write(" {0:G6}", w[k]);
                fo.WriteLine();
            }
            for (int i = 0; i < m_RowCnt; i++)
            {
                fo.Write(fmtH, HU[i]);
                if (w != null)
                {
                    float sum = 0;
                    for (int k = 0; k < m_LyrCnt; k++) sum += QCTL[k, i, 0];
                    fo.Write(fmtQ, sum);
                }
                else
                {
                    for (int k = 0; k < m_LyrCnt; k++) fo.Write(fmtQ, QCTL[k, i, 0]);
                }
                fo.WriteLine();
            }
        }
    }
}
