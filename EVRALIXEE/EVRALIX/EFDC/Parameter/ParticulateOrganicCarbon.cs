/*
 * Builds one total concentration profile per cell by adding several water quality constituents,
 * read from model output or from GetWQIC. GetValues and GetValuesHF choose a layout by IsVer103().
 * The 103 path adds WQ_ROC, WQ_LOC and only the algae classes whose mobility_flag is 1. The 102
 * path adds WQ_CHC, WQ_CHD, WQ_CHG, WQ_ROC and WQ_LOC with equal weight. Grid calls return
 * [1][cells][m_NK] and point calls return [1][m_NK], both built from the shared fields m_out,
 * m_outHF and m_NK.
 */
using System.IO;

namespace EVRALIX.EFDC.Parameter
{
    public class ParticulateOrganicCarbon : WaterQuality
    {
        /// <summary>
        /// m_NC is 1 because every getter below puts its single summed result in component 0.
        /// </summary>
        public ParticulateOrganicCarbon(Model model) : base(model, Parameters.WQ_POC)
        {
            Name = StringTable.Value("WQ_POC");
            Desc = StringTable.Value("WQ_POC_Desc");
            Abbr = StringTable.Value("WQ_POC_Abbr");
            m_NC = 1;
            m_units = new Units[] {
				new UnitDensityMilligramPerLiter(),
				new UnitDensityMilligramPerLiter()
			};
        }
        /// <summary>
        /// Both branches take the same arguments and return the same shape, so callers do not
        /// depend on the output layout.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (IsVer103()) return GetValues103(time, timeIdx, cellIdx);
            else return GetValues102(time, timeIdx, cellIdx);
        }
        public float[][][] GetValues103(double time, int timeIdx, int[] cellIdx = null)
        {
            // icl is the number of result rows: every grid cell (Grid.LC) when cellIdx is null,
            // otherwise one row per entry of cellIdx, in that order.
            int icl = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            var wq = m_model.WQModule;

            float[][][] wqData = null;
            float[][][] vals = new float[2][][];
            float[][][] allgData = null;

            // Without an output reader the index is forced to -1. A time of 0 or more is mapped
            // through m_out.TimeIndex together with the caller's timeIdx and m_diag, while a
            // negative time keeps the caller's timeIdx.
            if (m_out == null) timeIdx = -1;
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);

            // Only an index above 0 reads stored output; 0 or a negative index takes every
            // constituent from GetWQIC instead.
            if (timeIdx > 0)
            {
                // wqData serves as a scratch buffer here and only its first component is kept; a
                // null read leaves that vals slot null, so the sum skips it.
                wqData = m_out.ReadData(Parameters.WQ_ROC, timeIdx, cellIdx);
                if (wqData != null) vals[0] = wqData[0];

                wqData = m_out.ReadData(Parameters.WQ_LOC, timeIdx, cellIdx);
                if (wqData != null) vals[1] = wqData[0];

                // All components of allgData are kept because each one is an algae class, indexed
                // by ialg below.
                allgData = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
            {
                wqData = GetWQIC(Parameters.WQ_ROC, cellIdx);
                if (wqData != null) vals[0] = wqData[0];

                wqData = GetWQIC(Parameters.WQ_LOC, cellIdx);
                if (wqData != null) vals[1] = wqData[0];

                allgData = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }

            // The output is a new array, so it shares no storage with the read buffers; every
            // value is built with += from this start.
            wqData = ArrayResize.New<float>(1, icl, m_NK);

            for (int ic = 0; ic < icl; ic++)
            {
                // Rows of vals and allgData are addressed by ic, while the grid lookup uses j. For
                // cellIdx {4, 9}, row 1 takes its layer start from Cells[9].KL but reads
                // vals[i][1].
                int j = cellIdx == null ? ic : cellIdx[ic];

                // Layers start at the cell's KL minus one, so layers below that are never written.
                for (int k = m_model.Grid.Cells[j].KL - 1; k < m_NK; k++)
                {
                    for (int i = 0; i < 2; i++)
                        if (vals[i] != null) wqData[0][ic][k] += vals[i][ic][k];

                    // Only classes with mobility_flag 1 count, and the loop runs to
                    // m_model.NALGAE. Example: ROC 1.0 and LOC 0.3, plus three classes flagged 1,
                    // 0, 1 with values 0.5, 0.7, 0.2, give 1.0 + 0.3 + 0.5 + 0.2 = 2.0.
                    if (allgData != null)
                        for (int ialg = 0; ialg < m_model.NALGAE; ialg++)
                            if (m_model.PhytoModule.Classes[ialg].mobility_flag == 1)
                                wqData[0][ic][k] += allgData[ialg][ic][k];
                }
            }

            return wqData;
        }
        /// <summary>
        /// Older layout: five constituents are added with equal weight, with no mobility filter and
        /// no separate algae array.
        /// </summary>
        public float[][][] GetValues102(double time, int timeIdx, int[] cellIdx = null)
        {
            int icl = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            var wq = m_model.WQModule;

            float[][][] wqData = null;
            float[][][] vals = new float[5][][];

            if (m_out == null) timeIdx = -1;
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);

            if (timeIdx > 0)
            {
                wqData = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx);
                if (wqData != null) vals[0] = wqData[0];

                wqData = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx);
                if (wqData != null) vals[1] = wqData[0];

                wqData = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx);
                if (wqData != null) vals[2] = wqData[0];

                wqData = m_out.ReadData(Parameters.WQ_ROC, timeIdx, cellIdx);
                if (wqData != null) vals[3] = wqData[0];

                wqData = m_out.ReadData(Parameters.WQ_LOC, timeIdx, cellIdx);
                if (wqData != null) vals[4] = wqData[0];
            }
            else
            {
                wqData = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (wqData != null) vals[0] = wqData[0];

                wqData = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (wqData != null) vals[1] = wqData[0];

                wqData = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (wqData != null) vals[2] = wqData[0];

                wqData = GetWQIC(Parameters.WQ_ROC, cellIdx);
                if (wqData != null) vals[3] = wqData[0];

                wqData = GetWQIC(Parameters.WQ_LOC, cellIdx);
                if (wqData != null) vals[4] = wqData[0];
            }

            wqData = ArrayResize.New<float>(1, icl, m_NK);

            for (int ic = 0; ic < icl; ic++)
            {
                int j = cellIdx == null ? ic : cellIdx[ic];

                for (int k = m_model.Grid.Cells[j].KL - 1; k < m_NK; k++)
                {
                    for (int i = 0; i < 5; i++)
                        if (vals[i] != null) wqData[0][ic][k] += vals[i][ic][k];
                }
            }

            return wqData;
        }
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            // Returns null when no HF file exists for sub-index isub, before any reader is
            // touched.
            string fname = GetFileNameHF(isub);
            if (!File.Exists(fname)) return null;

            // A reader is created only when none exists and m_prefixNameHF equals the string table
            // key; otherwise the existing m_outHF is reused.
            if (m_outHF == null && m_prefixNameHF == StringTable.Value("WQ_OUT_FILENAME_KEY"))
                m_outHF = new OutputHF_WQ(m_model, fname);

            // The open state is recorded so a reader the caller already opened stays open, and one
            // opened here is closed after the read.
            bool isopened = m_outHF.IsOpened;
            if (!isopened) m_outHF.Open(fname, true);

            // time is passed on, but the point helpers select data only by timeIdx; no TimeIndex
            // mapping happens on this path.
            float[][] vals = IsVer103() ? GetValuesHF10300(time, timeIdx, nPts, iPt, cell) : GetValuesHF102(time, timeIdx, nPts, iPt, cell);

            if (!isopened) m_outHF.Close();
            return vals;
        }
        public float[][] GetValuesHF10300(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            var wq = m_model.WQModule;

            float[][] wqData = null;
            float[][] vals = new float[2][];
            float[][] allgData = null;
            int[] cellIdx = null;

            // An index above 0 reads point iPt of nPts from m_outHF. Otherwise a one-entry cellIdx
            // is built so that GetWQIC returns just this cell.
            if (timeIdx > 0)
            {
                wqData = m_outHF.ReadDataHF(Parameters.WQ_ROC, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[0] = wqData[0];

                wqData = m_outHF.ReadDataHF(Parameters.WQ_LOC, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[1] = wqData[0];

                allgData = m_outHF.ReadDataHF(Parameters.WQ_Bio, timeIdx, nPts, iPt, cell);
            }
            else
            {
                // Cell IDs are one-based and grid indices zero-based, hence ID - 1. With a null
                // cell, cellIdx stays null.
                if (cell != null) { cellIdx = new int[1]; cellIdx[0] = cell.ID - 1; }

                float[][][] dd = null;

                dd = GetWQIC(Parameters.WQ_ROC, cellIdx);
                // dd[0][0] is the first and only cell's layer profile, and for algae dd[ialg][0]
                // holds class ialg for that cell.
                if (dd != null) vals[0] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_LOC, cellIdx);
                if (dd != null) vals[1] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_Bio, cellIdx);
                if (dd != null) { allgData = new float[dd.Length][]; for (int ia = 0; ia < dd.Length; ia++) allgData[ia] = dd[ia][0]; }
            }

            // The result is one component by m_NK layers, accumulated with +=.
            wqData = ArrayResize.New<float>(1, m_NK);

            var k = cell.KL - 1;
            // The layer start comes from cell.KL, so a cell must be supplied even though the
            // parameter defaults to null.
            for (k = cell.KL - 1; k < m_NK; k++)
            {
                for (int i = 0; i < 2; i++)
                    if (vals[i] != null) wqData[0][k] += vals[i][k];

                if (allgData != null)
                    for (int ialg = 0; ialg < m_model.NALGAE; ialg++)
                        if (m_model.PhytoModule.Classes[ialg].mobility_flag == 1)
                            wqData[0][k] += allgData[ialg][k];
            }

            return wqData;
        }
        /// <summary>
        /// Point form of GetValues102: the same five constituents, added with equal weight, for the
        /// single cell given.
        /// </summary>
        public float[][] GetValuesHF102(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            var wq = m_model.WQModule;

            float[][] wqData = null;
            float[][] vals = new float[5][];
            int[] cellIdx = null;

            if (timeIdx > 0)
            {
                wqData = m_outHF.ReadDataHF(Parameters.WQ_CHC, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[0] = wqData[0];

                wqData = m_outHF.ReadDataHF(Parameters.WQ_CHD, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[1] = wqData[0];

                wqData = m_outHF.ReadDataHF(Parameters.WQ_CHG, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[2] = wqData[0];

                wqData = m_outHF.ReadDataHF(Parameters.WQ_ROC, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[3] = wqData[0];

                wqData = m_outHF.ReadDataHF(Parameters.WQ_LOC, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[4] = wqData[0];
            }
            else
            {
                // Same one-based to zero-based conversion as in the 103 point path.
                if (cell != null) { cellIdx = new int[1]; cellIdx[0] = cell.ID - 1; }

                float[][][] dd = null;

                dd = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (dd != null) vals[0] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (dd != null) vals[1] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (dd != null) vals[2] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_ROC, cellIdx);
                if (dd != null) vals[3] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_LOC, cellIdx);
                if (dd != null) vals[4] = dd[0][0];
            }

            wqData = ArrayResize.New<float>(1, m_NK);

            var k = cell.KL - 1;
            // Only layers from cell.KL - 1 upward receive the five-way sum.
            for (k = cell.KL - 1; k < m_NK; k++)
            {
                for (int i = 0; i < 5; i++)
                    if (vals[i] != null) wqData[0][k] += vals[i][k];
            }

            return wqData;
        }
    }
}
