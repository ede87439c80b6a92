/*
 * Computes total organic nitrogen per cell and layer as one component, and IsVer103 picks between
 * two output layouts. In the newer layout the three organic nitrogen pools are added to the
 * nitrogen in mobile algae classes, with each class's biomass scaled by its own ratio. In the
 * older layout three algae carbon groups are scaled by the fixed module ratios ANCc, ANCd and ANCg
 * before the pools are added. GetValues and its helpers read m_out or the initial conditions,
 * while GetValuesHF finds or creates m_outHF, opens it if needed and hands over to a single-cell
 * helper.
 */
using ModuleTimer = System.Diagnostics.Stopwatch;
using System.IO;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Total organic nitrogen: the sum of the organic nitrogen pools plus the nitrogen in algae,
    /// found as algal carbon times a nitrogen-to-carbon ratio.
    /// </summary>
    public class TotalOrganicNitrogen : WaterQuality
    {
        public TotalOrganicNitrogen(Model model) : base(model, Parameters.WQ_TORN)
        {
            ModuleTimer.StartNew();

            Name = ModuleStrings.GetModuleString(-276598196 >> 3 ^ -33787053);
            Desc = ModuleStrings.GetModuleString(-681744763 ^ -682525745);
            Abbr = ModuleStrings.GetModuleString(-57865215 ^ -58650211);

            // A single output component, which is the [0] slice that every GetValues method here
            // fills.
            m_NC = 1;
            // Two unit entries are set, both milligrams per litre.
            m_units = new Units[] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            // Only IsVer103 decides the layout. Both branches return an array shaped
            // [1][NC][m_NK].
            if (IsVer103())
            {
                return GetValues103(time, timeIdx, cellIdx);
            }
            else
            {
                return GetValues102(time, timeIdx, cellIdx);
            }
        }

        /// <summary>
        /// Newer format: sums refractory, labile and dissolved organic nitrogen, then adds each
        /// mobile algae class's biomass times that class's own fixed nitrogen-to-carbon ratio.
        /// </summary>
        public float[][][] GetValues103(double time, int timeIdx, int[] cellIdx = null)
        {
            // NC counts every grid cell (LC) when cellIdx is null, otherwise the selected cells,
            // and the result rows follow that order.
            int NC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            WaterQualityModule WQ = m_model.WQModule;

            float[][][] values = null;
            float[][][] values2 = new float[3][][];
            float[][][] bioPhyto = null;

            // time validation
            if (m_out == null) { timeIdx = -1; }

            // A non-negative time replaces timeIdx with the index found in the output, or -1 when
            // there is no output. Any index of zero or less then selects the initial conditions in
            // the else branch.
            if (time >= 0.0)
            {
                timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            // get nitrogen companent data
            if (timeIdx > 0)
            {
                // Each read keeps only component 0. A null read leaves its slot null, and that
                // pool is simply not added, so the total becomes a partial sum.
                values = m_out.ReadData(Parameters.WQ_RON, timeIdx, cellIdx);
                if (values != null) { values2[0] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_LON, timeIdx, cellIdx);
                if (values != null) { values2[1] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_DON, timeIdx, cellIdx);
                if (values != null) { values2[2] = values[0]; }

                // The biomass array is kept whole, indexed [class][row][layer], because every
                // algae class is needed below.
                bioPhyto = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
            {
                values = GetWQIC(Parameters.WQ_RON, cellIdx);
                if (values != null) { values2[0] = values[0]; }

                values = GetWQIC(Parameters.WQ_LON, cellIdx);
                if (values != null) { values2[1] = values[0]; }

                values = GetWQIC(Parameters.WQ_DON, cellIdx);
                if (values != null) { values2[2] = values[0]; }

                bioPhyto = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }

            // The result is a new [1][NC][m_NK] array that the loops only add to, from layer KL -
            // 1 up to the top layer.
            values = ArrayResize.New<float>(1, NC, m_NK);
            for (int n = 0; n < NC; n++)
            {
                // c maps the result row to a grid cell only to look up KL, its 1-based bottom
                // layer. Both the inputs and the result are indexed by the row n.
                int c = (cellIdx == null) ? n : cellIdx[n];
                for (int k = m_model.Grid.Cells[c].KL - 1; k < m_NK; k++)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (values2[i] != null)
                        {
                            values[0][n][k] += values2[i][n][k];
                        }
                    }

                    // add active suspended algae
                    if (bioPhyto != null)
                    {
                        // Loops over NALGAE classes and counts only those with mobility_flag 1, so
                        // bioPhyto must hold at least NALGAE classes. For example, a mobile class
                        // with 3 mg/L of carbon and a ratio of 0.176 adds about 0.53 mg/L of
                        // nitrogen.
                        for (int i = 0; i < this.m_model.NALGAE; i++)
                        {
                            if (this.m_model.PhytoModule.Classes[i].mobility_flag == 1)
                            {
                                values[0][n][k] += bioPhyto[i][n][k] * this.m_model.PhytoModule.Classes[i].stoichiometry.nitrogen_to_carbon_ratio;
                            }
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Older format: slots 0–2 hold algae carbon for the three groups, and slots 3–5 hold the
        /// organic nitrogen pools.
        /// </summary>
        public float[][][] GetValues102(double time, int timeIdx, int[] cellIdx = null)
        {
            int NC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            WaterQualityModule WQ = m_model.WQModule;

            float[][][] values = null;
            float[][][] values2 = new float[6][][];

            // time validation
            if (m_out == null) { timeIdx = -1; }

            if (time >= 0.0)
            {
                timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            // get nitrogen companent data
            if (timeIdx > 0)
            {
                // Each read must land in its matching slot, because the loop below scales the
                // first three slots by the algae ratios and adds the last three unscaled.
                values = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx);
                if (values != null) { values2[0] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx);
                if (values != null) { values2[1] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx);
                if (values != null) { values2[2] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_RON, timeIdx, cellIdx);
                if (values != null) { values2[3] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_LON, timeIdx, cellIdx);
                if (values != null) { values2[4] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_DON, timeIdx, cellIdx);
                if (values != null) { values2[5] = values[0]; }
            }
            else
            {
                values = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (values != null) { values2[0] = values[0]; }

                values = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (values != null) { values2[1] = values[0]; }

                values = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (values != null) { values2[2] = values[0]; }

                values = GetWQIC(Parameters.WQ_RON, cellIdx);
                if (values != null) { values2[3] = values[0]; }

                values = GetWQIC(Parameters.WQ_LON, cellIdx);
                if (values != null) { values2[4] = values[0]; }

                values = GetWQIC(Parameters.WQ_DON, cellIdx);
                if (values != null) { values2[5] = values[0]; }

            }

            values = ArrayResize.New<float>(1, NC, m_NK);
            for (int n = 0; n < NC; n++)
            {
                int c = (cellIdx == null) ? n : cellIdx[n];
                // The three algae ratios are fixed module constants, unlike the per-class ratios
                // of the newer layout. A missing algae group just contributes nothing to the
                // layer.
                for (int k = m_model.Grid.Cells[c].KL - 1; k < m_NK; k++)
                {
                    // algae
                    if (values2[0] != null) { values[0][n][k] += values2[0][n][k] * WQ.ANCc; }
                    // Each algae group has its own constant ratio. For example, 2 mg/L of carbon
                    // times ANCd = 0.167 gives about 0.33 mg/L of nitrogen.
                    if (values2[1] != null) { values[0][n][k] += values2[1][n][k] * WQ.ANCd; }
                    if (values2[2] != null) { values[0][n][k] += values2[2][n][k] * WQ.ANCg; }

                    // nitrogen
                    for (int i = 3; i < 6; i++)
                    {
                        if (values2[i] != null)
                        {
                            values[0][n][k] += values2[i][n][k];
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Tries each prefix in turn, and the first match creates the reader. If no prefix matches
        /// and no reader exists yet, m_outHF stays null.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            // GetFileNameHF maps the sub-series number isub to a file. When that file does not
            // exist, null is returned before any reader is touched.
            string filename = GetFileNameHF(isub);
            if (!File.Exists(filename)) { return null; }
            // Once m_outHF exists, all three prefix checks are skipped, so the reader created on
            // an earlier call is reused for later calls.
            if ((m_outHF == null) && (m_prefixNameHF == ModuleStrings.GetModuleString(unchecked(-(-259312068)) ^ 259084916)))
            {
                m_outHF = new OutputHF_HYD(m_model, filename);
            }

            if ((m_outHF == null) && (m_prefixNameHF == ModuleStrings.GetModuleString(-124136686 ^ -124645658)))
            {
                m_outHF = new OutputHF_WC(m_model, filename);
            }

            if ((m_outHF == null) && (m_prefixNameHF == ModuleStrings.GetModuleString(-1130842100 >> 6 ^ -17199940)))
            {
                m_outHF = new OutputHF_WQ(m_model, filename);
            }

            // Remembering whether the reader was already open lets this method close only a file
            // it opened itself and leave a caller's open file as it was.
            bool IsHFFileOpened = m_outHF.IsOpened;

            if (!IsHFFileOpened)
            {
                m_outHF.Open(filename, true);
            }

            // Both helpers read through m_outHF, so the file must be open by this point.
            float[][] values = IsVer103() ? GetValuesHF10300(time, timeIdx, nPts, iPt, cell) : GetValuesHF102(time, timeIdx, nPts, iPt, cell);

            if (!IsHFFileOpened)
            {
                m_outHF.Close();
            }

            return values;
        }

        /// <summary>
        /// Single-cell version of GetValues103. Algae use the per-class ratio, not a
        /// phosphate-dependent one.
        /// </summary>
        public float[][] GetValuesHF10300(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            WaterQualityModule WQ = m_model.WQModule;

            float[][] values = null;
            float[][] values2 = new float[3][];
            float[][] bioPhyto = null;
            float[][][] values3 = null;

            // get nitrogen companent data
            if (timeIdx > 0)
            {
                // Unlike GetValues103, timeIdx is used as given here. Above zero it reads the
                // high-frequency file, and otherwise the initial conditions for this one cell are
                // used.
                values = m_outHF.ReadDataHF(Parameters.WQ_RON, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[0] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_LON, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[1] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_DON, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[2] = values[0]; }

                // This read is indexed [class][layer], the shape the algae loop below expects.
                bioPhyto = m_outHF.ReadDataHF(Parameters.WQ_Bio, timeIdx, nPts, iPt, cell);
            }
            else
            {
                int[] ci = new int[1];
                // Converts the 1-based cell ID to the 0-based index used for initial conditions,
                // so cell must not be null.
                ci[0] = cell.ID - 1;

                values3 = GetWQIC(Parameters.WQ_RON, ci);
                if (values3 != null) { values2[0] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_LON, ci);
                if (values3 != null) { values2[1] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_DON, ci);
                if (values3 != null) { values2[2] = values3[0][0]; }

                // The initial-condition biomass comes back as [class][cell][layer] for the one
                // requested cell. Taking index 0 of each class gives the same [class][layer] shape
                // as the high-frequency read.
                values3 = GetWQIC(Parameters.WQ_Bio, ci);
                if (values3 != null)
                {
                    bioPhyto = new float[values3.Length][];
                    for (int i = 0; i < values3.Length; i++) { bioPhyto[i] = values3[i][0]; }
                }
            }

            // The result is a single [1][m_NK] row. The cell must not be null even when the file
            // is read, because its KL sets the first layer summed.
            values = ArrayResize.New<float>(1, m_NK);
            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (values2[i] != null)
                    {
                        values[0][k] += values2[i][k];
                    }
                }

                // add active suspended algae
                if (bioPhyto != null)
                {
                    // Uses the same mobile-class filter and per-class ratio as GetValues103,
                    // applied to this cell's layer k.
                    for (int i = 0; i < this.m_model.NALGAE; i++)
                    {
                        if (this.m_model.PhytoModule.Classes[i].mobility_flag == 1)
                        {
                            values[0][k] += bioPhyto[i][k] * this.m_model.PhytoModule.Classes[i].stoichiometry.nitrogen_to_carbon_ratio;
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Single-cell version of GetValues102, with three algae groups followed by three organic
        /// nitrogen pools.
        /// </summary>
        public float[][] GetValuesHF102(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            WaterQualityModule WQ = m_model.WQModule;

            float[][] values = null;
            float[][] values2 = new float[6][];
            float[][][] values3 = null;

            // get nitrogen companent data
            if (timeIdx > 0)
            {
                // Slots 0–2 are scaled below by ANCc, ANCd and ANCg in that order, so each read
                // must fill its matching slot.
                values = m_outHF.ReadDataHF(Parameters.WQ_CHC, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[0] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_CHD, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[1] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_CHG, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[2] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_RON, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[3] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_LON, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[4] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_DON, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[5] = values[0]; }
            }
            else
            {
                int[] ci = new int[1];
                // ID 1 maps to index 0, and the same one-cell lookup is repeated for each of the
                // six components.
                ci[0] = cell.ID - 1;

                values3 = GetWQIC(Parameters.WQ_CHC, ci);
                if (values3 != null) { values2[0] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_CHD, ci);
                if (values3 != null) { values2[1] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_CHG, ci);
                if (values3 != null) { values2[2] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_RON, ci);
                if (values3 != null) { values2[3] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_LON, ci);
                if (values3 != null) { values2[4] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_DON, ci);
                if (values3 != null) { values2[5] = values3[0][0]; }
            }

            // Layers below KL - 1 are not written. For example, with KL = 2 and four layers,
            // layers 1 to 3 receive the algae nitrogen and the three pools.
            values = ArrayResize.New<float>(1, m_NK);
            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                // algae
                if (values2[0] != null) { values[0][k] += values2[0][k] * WQ.ANCc; }
                if (values2[1] != null) { values[0][k] += values2[1][k] * WQ.ANCd; }
                if (values2[2] != null) { values[0][k] += values2[2][k] * WQ.ANCg; }

                // nitrogen
                for (int i = 3; i < 6; i++)
                {
                    if (values2[i] != null)
                    {
                        values[0][k] += values2[i][k];
                    }
                }
            }

            return values;
        }

    }
}
