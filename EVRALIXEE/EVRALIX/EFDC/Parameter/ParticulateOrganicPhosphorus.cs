/*
 * Builds one total per cell and layer by adding stored constituents. Some of the terms are
 * weighted by aPtoCChla = 1 / (CPprm1 + CPprm2 * exp(-CPprm3 * P4D)), which uses WQModule
 * parameters and the WQ_P4D value at the same cell and layer. IsVer103() picks the layout. The 103
 * path adds WQ_ROP and WQ_LOP as stored and weights mobile algae by the ratio; the 102 path
 * weights WQ_CHC, WQ_CHD and WQ_CHG and adds WQ_ROP and WQ_LOP as stored. Data come from m_out or
 * m_outHF when the index is above 0, and from GetWQIC otherwise.
 */
using System;

namespace EVRALIX.EFDC.Parameter
{
    public class ParticulateOrganicPhosphorus : WaterQuality
    {
        public ParticulateOrganicPhosphorus(Model model) : base(model, Parameters.WQ_POP)
        {
            Name = StringTable.Value("WQ_POP");
            Desc = StringTable.Value("WQ_POP_Desc");
            Abbr = StringTable.Value("WQ_POP_Abbr");
            m_NC = 1;
            m_units = new Units[] {
				new UnitDensityMilligramPerLiter(),
				new UnitDensityMilligramPerLiter()
			};
        }
        /// <summary>
        /// Both branches return [1][cells][m_NK] for the same arguments.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (IsVer103()) return GetValues103(time, timeIdx, cellIdx);
            else return GetValues102(time, timeIdx, cellIdx);
        }
        /// <summary>
        /// Sums refractory and labile phosphorus as stored. Mobile algae biomass is
        /// then added after scaling by aPtoCChla.
        /// </summary>
        public float[][][] GetValues103(double time, int timeIdx, int[] cellIdx = null)
        {
            // One result row is made per grid cell when cellIdx is null, otherwise one per entry
            // in cellIdx order.
            int icl = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            var wq = m_model.WQModule;

            float[][][] wqData = null;
            float[][][] vals = new float[3][][];
            float[][][] allgData = null;

            // The ratio starts at 0 and is recomputed only where P4D data exist, so with no P4D
            // the mobile algae add nothing.
            float aPtoCChla = 0;

            // No reader forces the index to -1. A time of 0 or more is converted with
            // m_out.TimeIndex, and a negative time keeps the caller's timeIdx.
            if (m_out == null) timeIdx = -1;
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);

            // Only an index above 0 reads from m_out; 0 or below reads the same four arrays from
            // GetWQIC.
            if (timeIdx > 0)
            {
                wqData = m_out.ReadData(Parameters.WQ_ROP, timeIdx, cellIdx);
                if (wqData != null) vals[0] = wqData[0];

                wqData = m_out.ReadData(Parameters.WQ_LOP, timeIdx, cellIdx);
                if (wqData != null) vals[1] = wqData[0];

                wqData = m_out.ReadData(Parameters.WQ_P4D, timeIdx, cellIdx);
                if (wqData != null) vals[2] = wqData[0];

                allgData = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
            {
                wqData = GetWQIC(Parameters.WQ_ROP, cellIdx);
                if (wqData != null) vals[0] = wqData[0];

                wqData = GetWQIC(Parameters.WQ_LOP, cellIdx);
                if (wqData != null) vals[1] = wqData[0];

                wqData = GetWQIC(Parameters.WQ_P4D, cellIdx);
                if (wqData != null) vals[2] = wqData[0];

                allgData = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }

            // The output is a new array, filled with +=, and it shares no storage with the read
            // buffers.
            wqData = ArrayResize.New<float>(1, icl, m_NK);

            for (int i = 0; i < icl; i++)
            {
                // i indexes the rows of the read arrays, and j indexes Grid.Cells for the layer
                // start.
                int j = cellIdx == null ? i : cellIdx[i];

                for (int k = m_model.Grid.Cells[j].KL - 1; k < m_NK; k++)
                {
                    // P4D, at vals[2], only drives the ratio and is not added to the total.
                    for (int ii = 0; ii < 2; ii++)
                        if (vals[ii] != null) wqData[0][i][k] += vals[ii][i][k];

                    // Example with CPprm1 = 40, CPprm2 = 80, CPprm3 = 200 and P4D = 0.005: exp(-1)
                    // is about 0.368, the denominator about 69.4 and the ratio about 0.0144, so a
                    // mobile class at 2.0 adds about 0.029.
                    if (vals[2] != null)
                        aPtoCChla = 1 / (float)(wq.CPprm1 + wq.CPprm2 * Math.Exp(-wq.CPprm3
                                   * vals[2][i][k]));

                    // Each class with mobility_flag 1 is scaled by the ratio of this very cell and
                    // layer; classes are counted up to m_model.NALGAE.
                    if (allgData != null)
                        for (int ialg = 0; ialg < m_model.NALGAE; ialg++)
                            if (m_model.PhytoModule.Classes[ialg].mobility_flag == 1)
                                wqData[0][i][k] += allgData[ialg][i][k] * aPtoCChla;
                }
            }

            return wqData;
        }
        /// <summary>
        /// Older layout with six arrays; vals[5] holds P4D, which sets the ratio and is never added
        /// itself.
        /// </summary>
        public float[][][] GetValues102(double time, int timeIdx, int[] cellIdx = null)
        {
            int icl = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            var wq = m_model.WQModule;

            float[][][] wqData = null;
            float[][][] vals = new float[6][][];
            float aPtoCChla = 0;

            if (m_out == null) timeIdx = -1;
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);

            // Read order fixes the slot meanings: 0 to 2 are weighted, 3 and 4 are added as
            // stored, and 5 is the ratio input.
            if (timeIdx > 0)
            {
                wqData = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx);
                if (wqData != null) vals[0] = wqData[0];

                wqData = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx);
                if (wqData != null) vals[1] = wqData[0];

                wqData = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx);
                if (wqData != null) vals[2] = wqData[0];

                wqData = m_out.ReadData(Parameters.WQ_ROP, timeIdx, cellIdx);
                if (wqData != null) vals[3] = wqData[0];

                wqData = m_out.ReadData(Parameters.WQ_LOP, timeIdx, cellIdx);
                if (wqData != null) vals[4] = wqData[0];

                wqData = m_out.ReadData(Parameters.WQ_P4D, timeIdx, cellIdx);
                if (wqData != null) vals[5] = wqData[0];
            }
            else
            {
                wqData = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (wqData != null) vals[0] = wqData[0];

                wqData = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (wqData != null) vals[1] = wqData[0];

                wqData = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (wqData != null) vals[2] = wqData[0];

                wqData = GetWQIC(Parameters.WQ_ROP, cellIdx);
                if (wqData != null) vals[3] = wqData[0];

                wqData = GetWQIC(Parameters.WQ_LOP, cellIdx);
                if (wqData != null) vals[4] = wqData[0];

                wqData = GetWQIC(Parameters.WQ_P4D, cellIdx);
                if (wqData != null) vals[5] = wqData[0];
            }

            // The result is [1][icl][m_NK], and it is written only from each cell's KL - 1 upward.
            wqData = ArrayResize.New<float>(1, icl, m_NK);

            for (int i = 0; i < icl; i++)
            {
                int j = cellIdx == null ? i : cellIdx[i];

                for (int k = m_model.Grid.Cells[j].KL - 1; k < m_NK; k++)
                {
                    // The ratio must be set before the weighted loop uses it. If P4D is absent it
                    // stays 0, and CHC, CHD and CHG add nothing.
                    if (vals[5] != null)
                        aPtoCChla = 1 / (float)(wq.CPprm1 + wq.CPprm2 * Math.Exp(-wq.CPprm3 * vals[5][i][k]));

                    // Example: CHC 1.0, CHD 0.5 and CHG 0.5 with ratio 0.0144 add 0.0288; ROP 0.02
                    // and LOP 0.03 then bring the layer to 0.0788.
                    for (int ii = 0; ii < 3; ii++)
                        if (vals[ii] != null) wqData[0][i][k] += vals[ii][i][k] * aPtoCChla;

                    for (int ii = 3; ii < 5; ii++)
                        if (vals[ii] != null) wqData[0][i][k] += vals[ii][i][k];
                }
            }

            return wqData;
        }
        /// <summary>
        /// No file is located or opened here and no TimeIndex mapping is done, so timeIdx is used
        /// as given and the caller is relied on to have m_outHF ready for an index above 0.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            if (IsVer103()) return GetValuesHF10300(time, timeIdx, nPts, iPt, cell);
            else return GetValuesHF102(time, timeIdx, nPts, iPt, cell);
        }
        /// <summary>
        /// Single point version of GetValues103. The P4D value only sets the ratio and is not
        /// added to the total.
        /// </summary>
        public float[][] GetValuesHF10300(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            var wq = m_model.WQModule;

            float[][] wqData = null;
            float[][] vals = new float[3][];
            float[][] allgData = null;

            float aPtoCChla = 0;

            // Reads point iPt of nPts for each constituent from m_outHF.
            if (timeIdx > 0)
            {
                wqData = m_outHF.ReadDataHF(Parameters.WQ_ROP, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[0] = wqData[0];

                wqData = m_outHF.ReadDataHF(Parameters.WQ_LOP, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[1] = wqData[0];

                wqData = m_outHF.ReadDataHF(Parameters.WQ_P4D, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[2] = wqData[0];

                allgData = m_outHF.ReadDataHF(Parameters.WQ_Bio, timeIdx, nPts, iPt, cell);
            }
            else
            {
                // cell is dereferenced here without a null check, so it must be given. Its
                // one-based ID becomes a zero-based grid index, so GetWQIC returns one cell.
                int[] cellIdx = new int[1];
                cellIdx[0] = cell.ID - 1;

                float[][][] dd = null;

                dd = GetWQIC(Parameters.WQ_ROP, cellIdx);
                if (dd != null) vals[0] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_LOP, cellIdx);
                if (dd != null) vals[1] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_P4D, cellIdx);
                if (dd != null) vals[2] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_Bio, cellIdx);
                if (dd != null)
                {
                    allgData = new float[dd.Length][];
                    // Keep row 0, the single requested cell, of every algae class.
                    for (int ialg = 0; ialg < dd.Length; ialg++) allgData[ialg] = dd[ialg][0];
                }
            }

            // The result is one component by m_NK layers.
            wqData = ArrayResize.New<float>(1, m_NK);

            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                for (int ii = 0; ii < 2; ii++)
                    if (vals[ii] != null) wqData[0][k] += vals[ii][k];

                // The ratio is recomputed at each layer from that layer's P4D, so the algae in
                // each layer use their own weighting.
                if (vals[2] != null)
                    aPtoCChla = 1 / (float)(wq.CPprm1 + wq.CPprm2 * Math.Exp(-wq.CPprm3 * vals[2][k]));

                if (allgData != null)
                    for (int ialg = 0; ialg < m_model.NALGAE; ialg++)
                        if (m_model.PhytoModule.Classes[ialg].mobility_flag == 1)
                            wqData[0][k] += allgData[ialg][k] * aPtoCChla;
            }

            return wqData;
        }
        /// <summary>
        /// Point form of GetValues102: slots 0 to 2 are weighted by the ratio and slots 3 and 4 are
        /// added as stored.
        /// </summary>
        public float[][] GetValuesHF102(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            var wq = m_model.WQModule;

            float[][] wqData = null;
            float[][] vals = new float[6][];
            float aPtoCChla = 0;

            if (timeIdx > 0)
            {
                wqData = m_outHF.ReadDataHF(Parameters.WQ_CHC, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[0] = wqData[0];

                wqData = m_outHF.ReadDataHF(Parameters.WQ_CHD, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[1] = wqData[0];

                wqData = m_outHF.ReadDataHF(Parameters.WQ_CHG, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[2] = wqData[0];

                wqData = m_outHF.ReadDataHF(Parameters.WQ_ROP, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[3] = wqData[0];

                wqData = m_outHF.ReadDataHF(Parameters.WQ_LOP, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[4] = wqData[0];

                wqData = m_outHF.ReadDataHF(Parameters.WQ_P4D, timeIdx, nPts, iPt, cell);
                if (wqData != null) vals[5] = wqData[0];
            }
            else
            {
                // As in the 103 point path, cell is required and is converted from a one-based ID.
                int[] cellIdx = new int[1];
                cellIdx[0] = cell.ID - 1;

                float[][][] dd = null;

                dd = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (dd != null) vals[0] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (dd != null) vals[1] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (dd != null) vals[2] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_ROP, cellIdx);
                if (dd != null) vals[3] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_LOP, cellIdx);
                if (dd != null) vals[4] = dd[0][0];

                dd = GetWQIC(Parameters.WQ_P4D, cellIdx);
                if (dd != null) vals[5] = dd[0][0];
            }

            wqData = ArrayResize.New<float>(1, m_NK);

            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                // The ratio at this layer comes from vals[5], and it stays 0 when P4D is missing.
                if (vals[5] != null)
                    aPtoCChla = 1 / (float)(wq.CPprm1 + wq.CPprm2 * Math.Exp(-wq.CPprm3 * vals[5][k]));

                for (int ii = 0; ii < 3; ii++)
                    if (vals[ii] != null) wqData[0][k] += vals[ii][k] * aPtoCChla;

                // ROP and LOP enter unweighted, after the weighted algae terms.
                for (int ii = 3; ii < 5; ii++)
                    if (vals[ii] != null) wqData[0][k] += vals[ii][k];
            }

            return wqData;
        }
    }
}
