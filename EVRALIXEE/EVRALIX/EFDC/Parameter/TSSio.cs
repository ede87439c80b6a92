/*
 * Computes total suspended solids per cell and layer: a sediment total from the SuspendedSediment
 * parameter, plus, when water quality is on, water-quality carbon terms multiplied by wqm.C2DW.
 * IsVer103 chooses the formula. The 103 path adds WQ_ROC, WQ_LOC and the biomass of classes whose
 * mobility_flag is 1. The 102 path adds WQ_CHC, WQ_CHD, WQ_CHG, WQ_ROC and WQ_LOC. In the grid
 * methods the time index is resolved first against Results.OutputWC for the sediment, then again
 * against m_out for the water-quality terms, with the first result passed in as the hint.
 */
using System;




namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Combines sediment output with water-quality output, so its values depend on two result
    /// sources that may resolve different time indices.
    /// </summary>
    public class TSSio : WaterQuality
    {
        /// <summary>
        /// Registered as Parameters.WQ_TSS_io with a single component.
        /// </summary>
        public TSSio(EVRALIX.EFDC.Model model) : base(model, Parameters.WQ_TSS_io)
        {
            this.Name = "Total suspended solids";
            this.Desc = "Total suspended solids    [ROC]+[LOC]+[PBK(*)]+[TSS , Mineral]";
            this.Abbr = "TSS";
            this.m_NC = 1;
            this.m_units = new Units[]{
                new UnitDensityMilligramPerLiter(),
                new UnitDensityMilligramPerLiter(),
            };
        }
        /// <summary>
        /// Dispatch on IsVer103; both versions return a 1 x cells x m_NK array.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx,
                                              int[] cellIdx = null)
        {
            return IsVer103() ? GetValues103(time, timeIdx, cellIdx) : GetValues102(time, timeIdx, cellIdx);
        }
        public float[][][] GetValues103(double time, int timeIdx,
                                              int[] cellIdx = null)
        {
            // GetParameter's result is cast to SuspendedSediment. A null result stays null and
            // leaves data null, while an object of another type makes the cast throw.
            EVRALIX.EFDC.Parameter.SuspendedSediment tss;

            tss = (EVRALIX.EFDC.Parameter.SuspendedSediment)
                  (this.m_model.GetParameter(Parameters.TSS));

            // The sediment index comes from the water-column output. With no such output, the
            // index is forced to -1.
            if (this.m_model.Results.OutputWC == null)
            {
                timeIdx = -1;
            }
            // A non-negative time replaces timeIdx with the index OutputWC resolves. A negative
            // time keeps the caller's index.
            if (time >= 0)
            {
                timeIdx = (this.m_model.Results.OutputWC == null) 
                        ? -1
                        : this.m_model.Results.OutputWC.TimeIndex(time, 
                                                                  timeIdx, this.m_diag);
            }

            // The sediment total is indexed [row][layer], using the same row order as cellIdx.
            float[][] data = (tss == null) ? null : tss.GetTotalClasses(time, 
                                                                        timeIdx,
                                                                        cellIdx);

            int n, ic;
            n = (cellIdx == null) ? this.m_model.Grid.LC : cellIdx.Length;
            float[][][] values = ArrayResize.New<float>(1, n, this.m_NK);
            // Sediment values are assigned, not added, and only from KL-1 upward. If data is null,
            // the sediment part stays zero.
            if (data != null)
            {
                for (int ii = 0; ii < n; ii++)
                {
                    ic = (cellIdx == null) ? ii : cellIdx[ii];
                    for (int k = this.m_model.Grid.Cells[ic].KL - 1; k < this.m_NK; k++)
                    {
                        values[0][ii][k] = data[ii][k];
                    }
                }
            }

            // With water quality off, the result is the sediment total alone.
            if (m_model.IsWaterQualityOn)
            {
                WaterQualityModule wqm = this.m_model.WQModule;

                float[][][] tmp = null;
                // Slot 0 holds WQ_ROC and slot 1 WQ_LOC. A null slot is skipped in the sum.
                float[][][] roc_lts_po4p = new float[2][][];
                float[][][] bio = null;

                // The second resolution works against m_out. The sediment values already copied
                // are unaffected, but the water-quality terms fall back to initial conditions when
                // m_out is missing.
                if (this.m_out == null)
                {
                    timeIdx = -1;
                }
                // timeIdx now holds the index from OutputWC, which becomes the starting hint for
                // m_out.TimeIndex.
                if (time >= 0)
                {
                    timeIdx = (this.m_out == null) ? -1
                                                   : this.m_out.TimeIndex(time,
                                                                          timeIdx,
                                                                          this.m_diag);
                }

                // Zero or negative indices read initial conditions through GetWQIC instead of
                // output.
                if (timeIdx > 0)
                {
                    tmp = m_out.ReadData(Parameters.WQ_ROC, timeIdx, cellIdx);
                    if (tmp != null)
                        roc_lts_po4p[0] = tmp[0];
                    tmp = m_out.ReadData(Parameters.WQ_LOC, timeIdx, cellIdx);
                    if (tmp != null)
                        roc_lts_po4p[1] = tmp[0];
                    bio = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
                }
                else
                {
                    tmp = GetWQIC(Parameters.WQ_ROC, cellIdx);
                    if (tmp != null)
                        roc_lts_po4p[0] = tmp[0];
                    tmp = GetWQIC(Parameters.WQ_LOC, cellIdx);
                    if (tmp != null)
                        roc_lts_po4p[1] = tmp[0];
                    bio = GetWQIC(Parameters.WQ_Bio, cellIdx);
                }
                // Adds onto the sediment values already placed in the result, over the same cells
                // and layers.
                for (int ii = 0; ii < n; ii++)
                {
                    ic = (cellIdx == null) ? ii : cellIdx[ii];
                    for (int k = this.m_model.Grid.Cells[ic].KL - 1; k < this.m_NK; k++)
                    {
                        for (int ip = 0; ip < 2; ip++)
                        {
                            // For example, ROC 1.0 and LOC 0.5 with a C2DW of 2.5 add 3.75. Each
                            // product is cast back to float.
                            if (roc_lts_po4p[ip] != null)
                                values[0][ii][k] += (float)(roc_lts_po4p[ip][ii][k] * wqm.C2DW);
                        }
                        if (bio != null)
                        {
                            // Class slices are indexed by ib over NALGAE classes, so bio must hold
                            // that many slices.
                            for (int ib = 0; ib < m_model.NALGAE; ib++)
                            {
                                PhytoplanktonClass class_ = m_model.PhytoModule.Classes[ib];
                                // Only classes with mobility_flag equal to 1 add, each scaled by
                                // the same C2DW factor, not by a per-class ratio.
                                if (class_.mobility_flag == 1)
                                    values[0][ii][k] += (float)(bio[ib][ii][k] * wqm.C2DW);
                            }
                        }

                    }
                }
            }
            return values;
        }

        /// <summary>
        /// Same sediment step and two-stage time resolution as GetValues103, but with five
        /// water-quality terms.
        /// </summary>
        public float[][][] GetValues102(double time, int timeIdx,
                                              int[] cellIdx = null)
        {
            EVRALIX.EFDC.Parameter.SuspendedSediment tss;

            tss = (EVRALIX.EFDC.Parameter.SuspendedSediment)
                  (this.m_model.GetParameter(Parameters.TSS));

            if (this.m_model.Results.OutputWC == null)
            {
                timeIdx = -1;
            }
            if (time >= 0)
            {
                timeIdx = (this.m_model.Results.OutputWC == null) 
                        ? -1
                        : this.m_model.Results.OutputWC.TimeIndex(time, 
                                                                  timeIdx, this.m_diag);
            }

            float[][] data = (tss == null) ? null : tss.GetTotalClasses(time, 
                                                                        timeIdx,
                                                                        cellIdx);

            int n, ic;
            n = (cellIdx == null) ? this.m_model.Grid.LC : cellIdx.Length;
            float[][][] values = ArrayResize.New<float>(1, n, this.m_NK);
            if (data != null)
            {
                for (int ii = 0; ii < n; ii++)
                {
                    ic = (cellIdx == null) ? ii : cellIdx[ii];
                    for (int k = this.m_model.Grid.Cells[ic].KL - 1; k < this.m_NK; k++)
                    {
                        values[0][ii][k] = data[ii][k];
                    }
                }
            }

            if (m_model.IsWaterQualityOn)
            {
                WaterQualityModule wqm = this.m_model.WQModule;

                float[][][] tmp = null;
                // The slot order is 0 WQ_CHC, 1 WQ_CHD, 2 WQ_CHG, 3 WQ_ROC, 4 WQ_LOC. All five are
                // treated alike below.
                float[][][] chc_chd_chg_roc_lts_po4p = new float[5][][];
                if (this.m_out == null)
                {
                    timeIdx = -1;
                }
                if (time >= 0)
                {
                    timeIdx = (this.m_out == null) ? -1
                                                   : this.m_out.TimeIndex(time,
                                                                          timeIdx,
                                                                          this.m_diag);
                }

                // A positive index reads all five from output, and anything else reads all five
                // from initial conditions.
                if (timeIdx > 0)
                {
                    tmp = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx);
                    if (tmp != null)
                        chc_chd_chg_roc_lts_po4p[0] = tmp[0];
                    tmp = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx);
                    if (tmp != null)
                        chc_chd_chg_roc_lts_po4p[1] = tmp[0];
                    tmp = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx);
                    if (tmp != null)
                        chc_chd_chg_roc_lts_po4p[2] = tmp[0];
                    tmp = m_out.ReadData(Parameters.WQ_ROC, timeIdx, cellIdx);
                    if (tmp != null)
                        chc_chd_chg_roc_lts_po4p[3] = tmp[0];
                    tmp = m_out.ReadData(Parameters.WQ_LOC, timeIdx, cellIdx);
                    if (tmp != null)
                        chc_chd_chg_roc_lts_po4p[4] = tmp[0];
                }
                else
                {
                    tmp = GetWQIC(Parameters.WQ_CHC, cellIdx);
                    if (tmp != null)
                        chc_chd_chg_roc_lts_po4p[0] = tmp[0];
                    tmp = GetWQIC(Parameters.WQ_CHD, cellIdx);
                    if (tmp != null)
                        chc_chd_chg_roc_lts_po4p[1] = tmp[0];
                    tmp = GetWQIC(Parameters.WQ_CHG, cellIdx);
                    if (tmp != null)
                        chc_chd_chg_roc_lts_po4p[2] = tmp[0];
                    tmp = GetWQIC(Parameters.WQ_ROC, cellIdx);
                    if (tmp != null)
                        chc_chd_chg_roc_lts_po4p[3] = tmp[0];
                    tmp = GetWQIC(Parameters.WQ_LOC, cellIdx);
                    if (tmp != null)
                        chc_chd_chg_roc_lts_po4p[4] = tmp[0];
                }
                for (int ii = 0; ii < n; ii++)
                {
                    ic = (cellIdx == null) ? ii : cellIdx[ii];
                    for (int k = this.m_model.Grid.Cells[ic].KL - 1; k < this.m_NK; k++)
                    {
                        // Every slot uses the same C2DW factor. For example, slot values 1, 1, 1,
                        // 2, 0.5 with a C2DW of 2 add 11.
                        for (int ip = 0; ip < 5; ip++)
                        {
                            if (chc_chd_chg_roc_lts_po4p[ip] != null)
                                values[0][ii][k] += (float)(chc_chd_chg_roc_lts_po4p[ip][ii][k] * wqm.C2DW);
                        }
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// Unlike some parameters, isub is forwarded, because the sediment HF read takes it.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx,
                                              int isub, int nPts, int iPt,
                                              EVRALIX.EFDC.Cell cell = null)
        {
            return IsVer103() ? GetValuesHF10300(time, timeIdx, isub, nPts, iPt, cell) : GetValuesHF102(time, timeIdx, isub, nPts, iPt, cell);
        }
        /// <summary>
        /// Single-cell version of GetValues103: the sediment profile from
        /// SuspendedSediment.GetValuesHF plus the water-quality terms for the same cell.
        /// </summary>
        public float[][] GetValuesHF10300(double time, int timeIdx,
                                              int isub, int nPts, int iPt,
                                              EVRALIX.EFDC.Cell cell = null)
        {
            EVRALIX.EFDC.Parameter.SuspendedSediment tss;

            tss = (EVRALIX.EFDC.Parameter.SuspendedSediment)
                  (this.m_model.GetParameter(Parameters.TSS));

            // data holds one row per sediment class, each indexed by layer, and the rows are
            // summed below.
            float[][] data = tss.GetValuesHF(time, timeIdx, isub, nPts, iPt, cell);

            // One zero-filled profile of m_NK layers.
            float[][] values = ArrayResize.New<float>(1, this.m_NK);
            if (data != null)
            {
                for (int k = cell.KL - 1; k < this.m_NK; k++)
                {
                    float sum = 0;
                    // Sums every class row. NaN entries are skipped, so a layer whose every class
                    // is NaN gives 0, not NaN.
                    for (int n = 0; n < data.Length; n++)
                    {
                        if (!float.IsNaN(data[n][k]))
                            sum += data[n][k];
                    }
                    // For example, classes of 3, NaN and 2 give 5 for that layer.
                    values[0][k] = sum;
                }
            }

            // With water quality off, the profile is the sediment sum alone.
            if (m_model.IsWaterQualityOn)
            {
                WaterQualityModule wqm = this.m_model.WQModule;

                float[][] tmp = null;
                float[][] roc_lts = new float[2][];
                float[][] bio = null;

                // Here the index always comes from m_out.TimeIndex when m_out exists, with no
                // check on the sign of time. Without m_out, -1 selects initial conditions.
                timeIdx = (this.m_out == null)
                          ? -1 : this.m_out.TimeIndex(time, timeIdx,
                                                      this.m_diag);
                // Zero-based index of this cell, used only by the GetWQIC lookups in the fallback
                // branch.
                int[] cellIdx = { cell.ID - 1 };
                // A positive index reads profiles for this cell through ReadDataHF, while zero or
                // negative indices use the initial conditions.
                if (timeIdx > 0)
                {
                    tmp = m_out.ReadDataHF(Parameters.WQ_ROC, timeIdx, nPts, iPt, cell);
                    if (tmp != null)
                        roc_lts[0] = tmp[0];
                    tmp = m_out.ReadDataHF(Parameters.WQ_LOC, timeIdx, nPts, iPt, cell);
                    if (tmp != null)
                        roc_lts[1] = tmp[0];
                    // bio is indexed [class][layer] for this one cell.
                    bio = m_outHF.ReadDataHF(Parameters.WQ_Bio, timeIdx, nPts, iPt, cell);
                }
                else
                {
                    float[][][] t = null;
                    t = GetWQIC(Parameters.WQ_ROC, cellIdx);
                    if (t != null)
                        roc_lts[0] = t[0][0];
                    t = GetWQIC(Parameters.WQ_LOC, cellIdx);
                    if (t != null)
                        roc_lts[1] = t[0][0];
                    t = GetWQIC(Parameters.WQ_Bio, cellIdx);
                    // Takes the single cell's row from each class. Class rows are then indexed by
                    // ib in the loop below.
                    if (t != null)
                    {
                        bio = new float[t.Length][];
                        for (int ib = 0; ib < t.Length; ib++)
                            bio[ib] = t[ib][0];
                    }
                }
                // Adds onto the sediment sum from the cell's KL-1 upward.
                for (int k = cell.KL - 1; k < this.m_NK; k++)
                {
                    for (int ip = 0; ip < 2; ip++)
                    {
                        if (roc_lts[ip] != null)
                            values[0][k] += (float)(roc_lts[ip][k] * wqm.C2DW);
                    }
                    // Class slices are indexed 0..NALGAE-1, so bio must hold at least NALGAE of
                    // them.
                    if (bio != null)
                    for (int ib = 0; ib < m_model.NALGAE; ib++)
                    {
                        PhytoplanktonClass class_ = m_model.PhytoModule.Classes[ib];
                        // Only classes whose mobility_flag is 1 add their biomass times C2DW.
                        if (class_.mobility_flag == 1)
                            values[0][k] += (float)(bio[ib][k] * wqm.C2DW);
                    }
                }
            }
            return values;
        }
        /// <summary>
        /// Single-cell version of GetValues102: the NaN-skipping sediment sum plus five C2DW-scaled
        /// water-quality terms.
        /// </summary>
        public float[][] GetValuesHF102(double time, int timeIdx,
                                              int isub, int nPts, int iPt,
                                              EVRALIX.EFDC.Cell cell = null)
        {
            EVRALIX.EFDC.Parameter.SuspendedSediment tss;

            tss = (EVRALIX.EFDC.Parameter.SuspendedSediment)
                  (this.m_model.GetParameter(Parameters.TSS));

            // One row per sediment class, each indexed by layer.
            float[][] data = tss.GetValuesHF(time, timeIdx, isub, nPts, iPt, cell);

            float[][] values = ArrayResize.New<float>(1, this.m_NK);
            if (data != null)
            {
                for (int k = cell.KL - 1; k < this.m_NK; k++)
                {
                    // The sum of the non-NaN class values for this layer.
                    float sum = 0;
                    for (int n = 0; n < data.Length; n++)
                    {
                        if (!float.IsNaN(data[n][k]))
                            sum += data[n][k];
                    }
                    values[0][k] = sum;
                }
            }

            if (m_model.IsWaterQualityOn)
            {
                WaterQualityModule wqm = this.m_model.WQModule;

                float[][] tmp = null;
                float[][] chc_chd_chg_roc_lts = new float[5][];
                // The index is resolved from m_out alone, as in GetValuesHF10300.
                timeIdx = (this.m_out == null)
                          ? -1 : this.m_out.TimeIndex(time, timeIdx,
                                                      this.m_diag);
                // Zero-based cell index for the initial-condition branch.
                int[] cellIdx = { cell.ID - 1 };
                // Positive index: five profiles are read for this cell. Otherwise all five come
                // from the initial conditions.
                if (timeIdx > 0)
                {
                    tmp = m_out.ReadDataHF(Parameters.WQ_CHC, timeIdx, nPts, iPt, cell);
                    if (tmp != null)
                        chc_chd_chg_roc_lts[0] = tmp[0];
                    tmp = m_out.ReadDataHF(Parameters.WQ_CHD, timeIdx, nPts, iPt, cell);
                    if (tmp != null)
                        chc_chd_chg_roc_lts[1] = tmp[0];
                    tmp = m_out.ReadDataHF(Parameters.WQ_CHG, timeIdx, nPts, iPt, cell);
                    if (tmp != null)
                        chc_chd_chg_roc_lts[2] = tmp[0];
                    tmp = m_out.ReadDataHF(Parameters.WQ_ROC, timeIdx, nPts, iPt, cell);
                    if (tmp != null)
                        chc_chd_chg_roc_lts[3] = tmp[0];
                    tmp = m_out.ReadDataHF(Parameters.WQ_LOC, timeIdx, nPts, iPt, cell);
                    if (tmp != null)
                        chc_chd_chg_roc_lts[4] = tmp[0];
                }
                else
                {
                    float[][][] t = null;
                    t = GetWQIC(Parameters.WQ_CHC, cellIdx);
                    if (t != null)
                        chc_chd_chg_roc_lts[0] = t[0][0];
                    t = GetWQIC(Parameters.WQ_CHD, cellIdx);
                    if (t != null)
                        chc_chd_chg_roc_lts[1] = t[0][0];
                    t = GetWQIC(Parameters.WQ_CHG, cellIdx);
                    if (t != null)
                        chc_chd_chg_roc_lts[2] = t[0][0];
                    t = GetWQIC(Parameters.WQ_ROC, cellIdx);
                    if (t != null)
                        chc_chd_chg_roc_lts[3] = t[0][0];
                    t = GetWQIC(Parameters.WQ_LOC, cellIdx);
                    if (t != null)
                        chc_chd_chg_roc_lts[4] = t[0][0];
                }
                // Adds the scaled terms onto the sediment sum from KL-1 upward.
                for (int k = cell.KL - 1; k < this.m_NK; k++)
                {
                    // All five slots share the C2DW factor. For example, a slot sum of 4 with a
                    // C2DW of 2.5 adds 10.
                    for (int ip = 0; ip < 5; ip++)
                    {
                        if (chc_chd_chg_roc_lts[ip] != null)
                            values[0][k] += (float)(chc_chd_chg_roc_lts[ip][k] * wqm.C2DW);
                    }
                }
            }
            return values;
        }
    }
}
