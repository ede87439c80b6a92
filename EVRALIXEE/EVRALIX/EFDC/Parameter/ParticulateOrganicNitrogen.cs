/*
 * Computes particulate organic nitrogen for each cell and layer by summing water-quality state
 * variables, read from output at a resolved time index or taken from initial conditions when no
 * positive index is found. GetValues and GetValuesHF choose a formula by IsVer103. The 103 path
 * adds WQ_RON and WQ_LON plus the biomass of classes whose mobility_flag is 1, each weighted by
 * its nitrogen_to_carbon_ratio. The 102 path adds WQ_RON and WQ_LON to WQ_CHC, WQ_CHD and WQ_CHG,
 * scaled by ANCc, ANCd and ANCg. The grid methods fill a row per cell, the HF methods one layer
 * profile for one cell, and layers below KL-1 stay zero.
 */
using System;




namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// A derived water-quality parameter: it is not read directly but is a weighted sum of other WQ
    /// variables taken from the same output source.
    /// </summary>
    public class ParticulateOrganicNitrogen : WaterQuality
    {
        /// <summary>
        /// Registers under Parameters.WQ_PON with a single component (m_NC = 1), so each result has
        /// exactly one outer slice.
        /// </summary>
        public ParticulateOrganicNitrogen(EVRALIX.EFDC.Model model) :
            base(model, Parameters.WQ_PON)
        {
            this.Name = "Particulate organic nitrogen";
            this.Desc = "Particulate organic nitrogen";
            this.Abbr = "PON";
            this.m_NC = 1;
            // Two unit entries, both milligrams per litre.
            this.m_units = new Units[]{
                new UnitDensityMilligramPerLiter(),
                new UnitDensityMilligramPerLiter(),
            };
        }

        /// <summary>
        /// Picks the formula by IsVer103; both versions take the same arguments and return a 1 x
        /// cells x m_NK array.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx,
                                              int[] cellIdx = null)
        {
            return IsVer103() ? GetValues103(time, timeIdx, cellIdx) : GetValues102(time, timeIdx, cellIdx);
        }
        public float[][][] GetValues103(double time, int timeIdx,
                                              int[] cellIdx = null)
        {
            // n is the number of result rows. With a null cellIdx, row ii is grid cell ii across
            // all LC cells; otherwise row ii is cell cellIdx[ii].
            int n = (cellIdx == null) ? this.m_model.Grid.LC : cellIdx.Length;
            WaterQualityModule wqm = this.m_model.WQModule;

            float[][][] tmp = null;
            // Slot 0 holds WQ_RON and slot 1 WQ_LON. A slot stays null when its read returns null,
            // and the sum below then skips it.
            float[][][] ron_lon = new float[2][][];
            float[][][] bio = null;

            // Without an output source there is nothing to read, so the index is forced to -1 and
            // the initial conditions are used.
            if (this.m_out == null)
            {
                timeIdx = -1;

            }
            // A non-negative time overrides the caller's timeIdx with the index m_out resolves,
            // and the caller's value is passed as the starting hint. A negative time keeps the
            // caller's index as given.
            if (time >= 0)
            {
                timeIdx = (this.m_out == null) ? -1
                                               : this.m_out.TimeIndex(time,
                                                                      timeIdx,
                                                                      this.m_diag);
            }

            // Only a positive index reads from output. Zero or negative indices fall through to
            // GetWQIC.
            if (timeIdx > 0)
            {
                // tmp[0] is the first component's [cell][layer] array; any other components are
                // ignored.
                tmp = m_out.ReadData(Parameters.WQ_RON, timeIdx, cellIdx);
                if (tmp != null)
                    ron_lon[0] = tmp[0];
                tmp = m_out.ReadData(Parameters.WQ_LON, timeIdx, cellIdx);
                if (tmp != null)
                    ron_lon[1] = tmp[0];
                // bio keeps every slice, indexed [class][cell][layer], so that class ib's biomass
                // can be weighted separately below.
                bio = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
            {
                tmp = GetWQIC(Parameters.WQ_RON, cellIdx);
                if (tmp != null)
                    ron_lon[0] = tmp[0];
                tmp = GetWQIC(Parameters.WQ_LON, cellIdx);
                if (tmp != null)
                    ron_lon[1] = tmp[0];
                bio = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }
            // New zero-filled result of 1 x n x m_NK, which the loops below add into.
            float[][][] values = ArrayResize.New<float>(1, n, this.m_NK);
            for (int ii = 0; ii < n; ii++)
            {
                int ic = (cellIdx == null) ? ii : cellIdx[ii];
                // Starts at the cell's KL-1. For example, KL = 3 with m_NK = 5 fills k = 2..4, and
                // layers 0 and 1 stay 0.
                for (int k = this.m_model.Grid.Cells[ic].KL - 1; k < this.m_NK; k++)
                {
                    for (int ip = 0; ip < 2; ip++)
                    {
                        if (ron_lon[ip] != null)
                            values[0][ii][k] += ron_lon[ip][ii][k];
                    }
                    if (bio != null)
                    {
                        // bio is indexed by class 0..NALGAE-1, so it must hold at least NALGAE
                        // class slices.
                        for (int ib = 0; ib < m_model.NALGAE; ib++)
                        {
                            PhytoplanktonClass class_ = m_model.PhytoModule.Classes[ib];
                            // Only classes with mobility_flag equal to 1 add. For example, biomass
                            // 10 with a nitrogen_to_carbon_ratio of 0.18 adds 1.8.
                            if (class_.mobility_flag == 1)
                                values[0][ii][k] += bio[ib][ii][k] * class_.stoichiometry.nitrogen_to_carbon_ratio;
                        }
                    }

                }
            }
            return values;
        }

        /// <summary>
        /// Same time resolution and initial-condition fallback as GetValues103, but with five input
        /// slots and module-wide ratios instead of per-class stoichiometry.
        /// </summary>
        public float[][][] GetValues102(double time, int timeIdx, int[] cellIdx = null)
        {
            int n = (cellIdx == null) ? this.m_model.Grid.LC : cellIdx.Length;
            WaterQualityModule wqm = this.m_model.WQModule;

            float[][][] tmp = null;
            // The slot order is fixed: 0 WQ_CHC, 1 WQ_CHD, 2 WQ_CHG, 3 WQ_RON, 4 WQ_LON. The
            // summation relies on slots 0-2 being the scaled ones.
            float[][][] chc_chd_chg_ron_lon = new float[5][][];

            if (this.m_out == null)
            {
                timeIdx = -1;
            }
            if (time >= 0)
            {
                timeIdx = (this.m_out == null) ? -1
                                               : this.m_out.TimeIndex(time, timeIdx,
                                                                      this.m_diag);
            }

            // A positive index reads all five variables from output, and anything else reads all
            // five from initial conditions, so the two sources are never mixed.
            if (timeIdx > 0)
            {
                tmp = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx);
                if (tmp != null)
                    chc_chd_chg_ron_lon[0] = tmp[0];
                tmp = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx);
                if (tmp != null)
                    chc_chd_chg_ron_lon[1] = tmp[0];
                tmp = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx);
                if (tmp != null)
                    chc_chd_chg_ron_lon[2] = tmp[0];
                tmp = m_out.ReadData(Parameters.WQ_RON, timeIdx, cellIdx);
                if (tmp != null)
                    chc_chd_chg_ron_lon[3] = tmp[0];
                tmp = m_out.ReadData(Parameters.WQ_LON, timeIdx, cellIdx);
                if (tmp != null)
                    chc_chd_chg_ron_lon[4] = tmp[0];
            }
            else
            {
                tmp = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (tmp != null)
                    chc_chd_chg_ron_lon[0] = tmp[0];
                tmp = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (tmp != null)
                    chc_chd_chg_ron_lon[1] = tmp[0];
                tmp = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (tmp != null)
                    chc_chd_chg_ron_lon[2] = tmp[0];
                tmp = GetWQIC(Parameters.WQ_RON, cellIdx);
                if (tmp != null)
                    chc_chd_chg_ron_lon[3] = tmp[0];
                tmp = GetWQIC(Parameters.WQ_LON, cellIdx);
                if (tmp != null)
                    chc_chd_chg_ron_lon[4] = tmp[0];
            }
            float[][][] values = ArrayResize.New<float>(1, n, this.m_NK);
            for (int ii = 0; ii < n; ii++)
            {
                int ic = (cellIdx == null) ? ii : cellIdx[ii];
                for (int k = this.m_model.Grid.Cells[ic].KL - 1; k < this.m_NK; k++)
                {
                    // For example, CHC 2.0 with ANCc 0.15 adds 0.3. Then RON 0.5 and LON 0.2 bring
                    // the layer to 1.0.
                    if (chc_chd_chg_ron_lon[0] != null)
                        values[0][ii][k] += chc_chd_chg_ron_lon[0][ii][k] * wqm.ANCc;
                    if (chc_chd_chg_ron_lon[1] != null)
                        values[0][ii][k] += chc_chd_chg_ron_lon[1][ii][k] * wqm.ANCd;
                    if (chc_chd_chg_ron_lon[2] != null)
                        values[0][ii][k] += chc_chd_chg_ron_lon[2][ii][k] * wqm.ANCg;
                    // Slots 3 and 4 are already in nitrogen units and are added unscaled.
                    for (int ip = 3; ip < 5; ip++)
                    {
                        if (chc_chd_chg_ron_lon[ip] != null)
                            values[0][ii][k] += chc_chd_chg_ron_lon[ip][ii][k];
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// isub is not passed on; both versions use only the time index, point count and cell.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx,
                                              int isub, int nPts, int iPt,
                                              EVRALIX.EFDC.Cell cell = null)
        {
            return IsVer103() ? GetValuesHF10300(time, timeIdx, nPts, iPt, cell) : GetValuesHF102(time, timeIdx, nPts, iPt, cell);
        }
        /// <summary>
        /// Unlike the grid version, it does no time resolution here. timeIdx is used as given, and
        /// positive values read from m_outHF.
        /// </summary>
        public float[][] GetValuesHF10300(double time, int timeIdx,
                                               int nPts, int iPt,
                                               EVRALIX.EFDC.Cell cell = null)
        {
            WaterQualityModule wqm = this.m_model.WQModule;

            float[][] tmp = null;
            float[][] ron_lon = new float[2][];
            float[][] bio = null;

            // Each ReadDataHF result is taken at [0], giving one layer profile of the given cell.
            if (timeIdx > 0)
            {
                tmp = m_outHF.ReadDataHF(Parameters.WQ_RON, timeIdx, nPts, iPt, cell);
                if (tmp != null)
                    ron_lon[0] = tmp[0];
                tmp = m_outHF.ReadDataHF(Parameters.WQ_LON, timeIdx, nPts, iPt, cell);
                if (tmp != null)
                    ron_lon[1] = tmp[0];
            }
            else
            {
                float[][][] t = null;
                // GetWQIC takes zero-based cell indices, so the cell's ID is shifted down by one.
                // t[0][0] is the first component's row for that single cell.
                int[] cellIdx = { cell.ID - 1 };
                t = GetWQIC(Parameters.WQ_RON, cellIdx);
                if (t != null)
                    ron_lon[0] = t[0][0];
                t = GetWQIC(Parameters.WQ_LON, cellIdx);
                if (t != null)
                    ron_lon[1] = t[0][0];
            }
            // One profile of m_NK zeros, filled from the cell's KL-1 upward.
            float[][] values = ArrayResize.New<float>(1, this.m_NK);
            for (int k = cell.KL - 1; k < this.m_NK; k++)
            {
                for (int ip = 0; ip < 2; ip++)
                {
                    if (ron_lon[ip] != null)
                        values[0][k] += ron_lon[ip][k];
                }
                if (bio != null)
                {
                    for (int ib = 0; ib < m_model.NALGAE; ib++)
                    {
                        PhytoplanktonClass class_ = m_model.PhytoModule.Classes[ib];
                        if (class_.mobility_flag == 1)
                            values[0][k] += bio[ib][k] * class_.stoichiometry.nitrogen_to_carbon_ratio;
                    }
                }

            }
            return values;
        }
        /// <summary>
        /// Single-cell counterpart of GetValues102, reading from m_outHF for positive indices and
        /// from initial conditions otherwise.
        /// </summary>
        public float[][] GetValuesHF102(double time, int timeIdx,
                                               int nPts, int iPt,
                                               EVRALIX.EFDC.Cell cell = null)
        {
            WaterQualityModule wqm = this.m_model.WQModule;

            float[][] tmp = null;
            // Same slot order as the grid version: three scaled inputs first, then WQ_RON and
            // WQ_LON.
            float[][] chc_chd_chg_ron_lon = new float[5][];

            if (timeIdx > 0)
            {
                tmp = m_outHF.ReadDataHF(Parameters.WQ_CHC, timeIdx, nPts, iPt, cell);
                if (tmp != null)
                    chc_chd_chg_ron_lon[0] = tmp[0];
                tmp = m_outHF.ReadDataHF(Parameters.WQ_CHD, timeIdx, nPts, iPt, cell);
                if (tmp != null)
                    chc_chd_chg_ron_lon[1] = tmp[0];
                tmp = m_outHF.ReadDataHF(Parameters.WQ_CHG, timeIdx, nPts, iPt, cell);
                if (tmp != null)
                    chc_chd_chg_ron_lon[2] = tmp[0];
                tmp = m_outHF.ReadDataHF(Parameters.WQ_RON, timeIdx, nPts, iPt, cell);
                if (tmp != null)
                    chc_chd_chg_ron_lon[3] = tmp[0];
                tmp = m_outHF.ReadDataHF(Parameters.WQ_LON, timeIdx, nPts, iPt, cell);
                if (tmp != null)
                    chc_chd_chg_ron_lon[4] = tmp[0];
            }
            else
            {
                float[][][] t = null;
                // Zero-based index of this one cell for the initial-condition lookups.
                int[] cellIdx = {cell.ID - 1};
                t = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (t != null)
                    chc_chd_chg_ron_lon[0] = t[0][0];
                t = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (t != null)
                    chc_chd_chg_ron_lon[1] = t[0][0];
                t = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (t != null)
                    chc_chd_chg_ron_lon[2] = t[0][0];
                t = GetWQIC(Parameters.WQ_RON, cellIdx);
                if (t != null)
                    chc_chd_chg_ron_lon[3] = t[0][0];
                t = GetWQIC(Parameters.WQ_LON, cellIdx);
                if (t != null)
                    chc_chd_chg_ron_lon[4] = t[0][0];
            }
            float[][] values = ArrayResize.New<float>(1, this.m_NK);
            for (int k = cell.KL - 1; k < this.m_NK; k++)
            {
                // Per-layer sum with the same weights as GetValues102, applied to one cell's
                // profile only.
                if (chc_chd_chg_ron_lon[0] != null)
                    values[0][k] += chc_chd_chg_ron_lon[0][k] * wqm.ANCc;
                if (chc_chd_chg_ron_lon[1] != null)
                    values[0][k] += chc_chd_chg_ron_lon[1][k] * wqm.ANCd;
                if (chc_chd_chg_ron_lon[2] != null)
                    values[0][k] += chc_chd_chg_ron_lon[2][k] * wqm.ANCg;
                for (int ip = 3; ip < 5; ip++)
                {
                    if (chc_chd_chg_ron_lon[ip] != null)
                        values[0][k] += chc_chd_chg_ron_lon[ip][k];
                }
            }
            return values;
        }
    }
}
