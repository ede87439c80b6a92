/*
 * Computes total phosphorus for each cell and layer by summing phosphorus components from model
 * output or from water-quality initial conditions. GetValues and GetValuesHF check IsVer103 and
 * then pick one of two recipes. In the 103 recipe, ROP, LOP, DOP and P4D are added as they are,
 * and each mobile algal class from WQ_Bio is added after scaling by a factor computed from P4D. In
 * the 102 recipe, CHC, CHD and CHG are scaled by that same factor and ROP, LOP, DOP and P4D are
 * added as they are. The grid methods read through m_out and return [1][cell][layer]; the HF
 * methods read one cell through m_outHF and return [1][layer].
 */
using ModuleTimer = System.Diagnostics.Stopwatch;
using System;
using System.IO;

namespace EVRALIX.EFDC.Parameter
{
    public class TotalPhosphorus : WaterQuality
    {
        /// <summary>
        /// Registers the parameter under Parameters.WQ_TP, takes Name, Desc and Abbr from
        /// ModuleStrings lookups, and sets m_NC to 1, matching the single leading entry of every
        /// array returned below.
        /// </summary>
        public TotalPhosphorus(Model model) : base(model, Parameters.WQ_TP)
        {
            ModuleTimer.StartNew();

            Name = ModuleStrings.GetModuleString(unchecked(679318654 + -360028858) ^ 319546736);
            Desc = ModuleStrings.GetModuleString(91990982 ^ 91731742);
            Abbr = ModuleStrings.GetModuleString(1451493529 ^ 1451761185);

            m_NC = 1;
        }

        /// <summary>
        /// Dispatches on IsVer103 so callers get the same [1][cell][layer] shape whichever
        /// component set the output holds.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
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
        /// Gathers four phosphorus components plus algal biomass for one time step, then sums them
        /// per cell and layer.
        /// </summary>
        public float[][][] GetValues103(double time, int timeIdx, int[] cellIdx = null)
        {
            // With no cellIdx every grid cell is returned (LC of them); otherwise the result rows
            // follow cellIdx order.
            int NC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            WaterQualityModule WQ = m_model.WQModule;

            float[][][] values = null;
            float[][][] values2 = new float[4][][];
            float[][][] bioPhyto = null;

            float p4dhat = 0f;

            // time validation
            if (time >= 0.0)
            {
                // Maps a non-negative time to an output record; with no output reader it yields
                // -1, which falls back to initial conditions. A negative time keeps the timeIdx
                // the caller passed.
                timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            // negative time means that we should use the initial conditions from the input file
            if (timeIdx < 0)
            {
                timeIdx = 0;
            }

            // get phosphorus companent data
            if (timeIdx > 0)
            {
                // Each read keeps only slice [0]; a component that returns null leaves its slot
                // null and is skipped when summing.
                values = m_out.ReadData(Parameters.WQ_ROP, timeIdx, cellIdx);
                if (values != null) { values2[0] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_LOP, timeIdx, cellIdx);
                if (values != null) { values2[1] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_DOP, timeIdx, cellIdx);
                if (values != null) { values2[2] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_P4D, timeIdx, cellIdx);
                if (values != null) { values2[3] = values[0]; }

                // Algal biomass is kept whole because it is indexed [class][cell][layer], one row
                // per algal class.
                bioPhyto = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
            {
                values = GetWQIC(Parameters.WQ_ROP, cellIdx);
                if (values != null) { values2[0] = values[0]; }

                values = GetWQIC(Parameters.WQ_LOP, cellIdx);
                if (values != null) { values2[1] = values[0]; }

                values = GetWQIC(Parameters.WQ_DOP, cellIdx);
                if (values != null) { values2[2] = values[0]; }

                values = GetWQIC(Parameters.WQ_P4D, cellIdx);
                if (values != null) { values2[3] = values[0]; }

                bioPhyto = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }

            // The += sums below rely on the new array starting at zero.
            values = ArrayResize.New<float>(1, NC, m_NK);
            for (int n = 0; n < NC; n++)
            {
                int c = (cellIdx == null) ? n : cellIdx[n];
                // Layers run from KL-1 up to m_NK-1; for KL = 3 and m_NK = 5 only k = 2, 3, 4 are
                // filled, and layers 0 and 1 stay 0.
                for (int k = m_model.Grid.Cells[c].KL - 1; k < m_NK; k++)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        // Slots hold ROP, LOP, DOP, P4D in that order, all added without scaling.
                        if (values2[i] != null)
                        {
                            values[0][n][k] += values2[i][n][k];
                        }
                    }

                    // add active suspended algae
                    if (bioPhyto != null)
                    {
                        if (values2 != null && values2[3] != null)
                        {
                            // Scaling factor 1/(CPprm1 + CPprm2·exp(-CPprm3·P4D)); with CPprm1 =
                            // 40, CPprm2 = 60 and CPprm3 = 0.5 it is 1/100 = 0.01 at P4D = 0 and
                            // nears 1/40 = 0.025 as P4D grows. p4dhat starts at 0, so algal terms
                            // add nothing until a P4D value has been read.
                            p4dhat = 1f / (float)(WQ.CPprm1 + WQ.CPprm2 * Math.Exp(-WQ.CPprm3 * values2[3][n][k]));
                        }
                        // Only classes whose mobility_flag equals 1 contribute; other classes in
                        // the biomass array are left out of the total.
                        for (int i = 0; i < this.m_model.NALGAE; i++)
                        {
                            if (this.m_model.PhytoModule.Classes[i].mobility_flag == 1)
                            {
                                values[0][n][k] += bioPhyto[i][n][k] * p4dhat;
                            }
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Builds the total from seven components, three of which are scaled and four added as they
        /// are.
        /// </summary>
        public float[][][] GetValues102(double time, int timeIdx, int[] cellIdx = null)
        {
            int NC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            WaterQualityModule WQ = m_model.WQModule;

            float[][][] values = null;
            // Slots 0–2 hold CHC, CHD, CHG and slots 3–6 hold ROP, LOP, DOP, P4D; the loops below
            // depend on this layout.
            float[][][] values2 = new float[7][][];
            float p4dhat = 0f;

            // time validation
            if (time >= 0.0)
            {
                // Same time handling as GetValues103: time maps to a record, and a missing reader
                // or negative index falls back to index 0.
                timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            // negative time means that we should use the initial conditions from the input file
            if (timeIdx < 0)
            {
                timeIdx = 0;
            }

            // get phosphorus companent data
            if (timeIdx > 0)
            {
                values = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx);
                if (values != null) { values2[0] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx);
                if (values != null) { values2[1] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx);
                if (values != null) { values2[2] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_ROP, timeIdx, cellIdx);
                if (values != null) { values2[3] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_LOP, timeIdx, cellIdx);
                if (values != null) { values2[4] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_DOP, timeIdx, cellIdx);
                if (values != null) { values2[5] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_P4D, timeIdx, cellIdx);
                if (values != null) { values2[6] = values[0]; }
            }
            else
            {
                values = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (values != null) { values2[0] = values[0]; }

                values = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (values != null) { values2[1] = values[0]; }

                values = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (values != null) { values2[2] = values[0]; }


                values = GetWQIC(Parameters.WQ_ROP, cellIdx);
                if (values != null) { values2[3] = values[0]; }

                values = GetWQIC(Parameters.WQ_LOP, cellIdx);
                if (values != null) { values2[4] = values[0]; }

                values = GetWQIC(Parameters.WQ_DOP, cellIdx);
                if (values != null) { values2[5] = values[0]; }

                values = GetWQIC(Parameters.WQ_P4D, cellIdx);
                if (values != null) { values2[6] = values[0]; }

            }

            // Result is [1][NC][m_NK], summed from zero.
            values = ArrayResize.New<float>(1, NC, m_NK);
            for (int n = 0; n < NC; n++)
            {
                int c = (cellIdx == null) ? n : cellIdx[n];
                for (int k = m_model.Grid.Cells[c].KL - 1; k < m_NK; k++)
                {
                    // The factor is computed from slot 6 (P4D) before the scaled sum, so each
                    // layer uses its own P4D value; when P4D was never read the factor stays 0 and
                    // slots 0–2 add nothing.
                    if (values2[6] != null)
                    {
                        p4dhat = 1f / (float)(WQ.CPprm1 + WQ.CPprm2 * Math.Exp(-WQ.CPprm3 * values2[6][n][k]));
                    }
                    // CHC, CHD and CHG are each multiplied by p4dhat; with p4dhat = 0.02 and CHC =
                    // 5, the term adds 0.1.
                    for (int i = 0; i < 3; i++)
                    {
                        if (values2[i] != null)
                        {
                            values[0][n][k] += values2[i][n][k] * p4dhat;
                        }
                    }

                    // ROP, LOP, DOP and P4D are added as stored.
                    for (int i = 3; i < 7; i++)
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
        /// Reads one cell's layered values from the HF file chosen by isub, and returns null when
        /// that file does not exist.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            string filename = GetFileNameHF(isub);
            if (!File.Exists(filename)) { return null; }
            // The HF reader is created once, and only when none exists and m_prefixNameHF equals
            // the looked-up string; otherwise the existing m_outHF is used.
            if ((m_outHF == null) && (m_prefixNameHF == ModuleStrings.GetModuleString(-1308978409 ^ -1309573813)))
            {
                m_outHF = new OutputHF_WQ(m_model, filename);
            }

            // Records whether the reader was already open so the method closes only a file it
            // opened itself, leaving a caller-opened file open.
            bool IsHFFileOpened = m_outHF.IsOpened;

            if (!IsHFFileOpened)
            {
                m_outHF.Open(filename, true);
            }

            // The 103 or 102 recipe runs while the file is open; the close below must come after
            // it.
            float[][] values = IsVer103() ? GetValuesHF10300(time, timeIdx, nPts, iPt, cell) : GetValuesHF102(time, timeIdx, nPts, iPt, cell);

            if (!IsHFFileOpened)
            {
                m_outHF.Close();
            }

            return values;
        }

        /// <summary>
        /// HF version of the 103 recipe for one cell: ROP, LOP, DOP and P4D unscaled, plus mobile
        /// algal classes scaled by the P4D factor. time is not used; only timeIdx selects the
        /// record.
        /// </summary>
        public float[][] GetValuesHF10300(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            WaterQualityModule WQ = m_model.WQModule;

            float[][] values = null;
            float[][] values2 = new float[4][];
            float[][] bioPhyto = null;
            float[][][] values3 = null;
            float p4dhat = 0f;

            // get phosphorus companent data
            if (timeIdx > 0)
            {
                // ReadDataHF results are [component][layer]; slice [0] is kept as the component's
                // layer profile.
                values = m_outHF.ReadDataHF(Parameters.WQ_ROP, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[0] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_LOP, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[1] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_DOP, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[2] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_P4D, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[3] = values[0]; }

                bioPhyto = m_outHF.ReadDataHF(Parameters.WQ_Bio, timeIdx, nPts, iPt, cell);
            }
            else
            {
                // Initial conditions are looked up by zero-based cell index, so cell ID 7 becomes
                // index 6.
                int[] ci = new int[1];
                ci[0] = cell.ID - 1;

                values3 = GetWQIC(Parameters.WQ_ROP, ci);
                // GetWQIC returns [component][cell][layer]; [0][0] picks the single requested
                // cell's layer array.
                if (values3 != null) { values2[0] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_LOP, ci);
                if (values3 != null) { values2[1] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_DOP, ci);
                if (values3 != null) { values2[2] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_P4D, ci);
                if (values3 != null) { values2[3] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_Bio, ci);
                if (values3 != null)
                {
                    // Keeps every class row for the one cell so bioPhyto matches the
                    // [class][layer] shape that ReadDataHF gives.
                    bioPhyto = new float[values3.Length][];
                    for (int i = 0; i < values3.Length; i++) { bioPhyto[i] = values3[i][0]; }
                }
            }

            // One layer profile of length m_NK, summed from zero; layers below KL-1 stay 0.
            values = ArrayResize.New<float>(1, m_NK);
            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (values2[i] != null)
                    {
                        values[0][k] += values2[i][k];
                    }
                }

                if (bioPhyto != null)
                {
                    // add active suspended algae
                    if (values2 != null && values2[3] != null)
                    {
                        // Same P4D-based factor as the grid version, taken from this layer's P4D.
                        p4dhat = 1f / (float)(WQ.CPprm1 + WQ.CPprm2 * Math.Exp(-WQ.CPprm3 * values2[3][k]));
                    }
                    // Algal classes are added only when mobility_flag equals 1.
                    for (int i = 0; i < this.m_model.NALGAE; i++)
                    {
                        if (this.m_model.PhytoModule.Classes[i].mobility_flag == 1)
                        {
                            values[0][k] += bioPhyto[i][k] * p4dhat;
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// HF version of the 102 recipe for one cell: CHC, CHD and CHG scaled by the P4D factor,
        /// then ROP, LOP, DOP and P4D added unscaled.
        /// </summary>
        public float[][] GetValuesHF102(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            WaterQualityModule WQ = m_model.WQModule;

            float[][] values = null;
            float[][] values2 = new float[7][];
            float[][][] values3 = null;
            float p4dhat = 0f;

            // get phosphorus companent data
            if (timeIdx > 0)
            {
                // Slot order matches GetValues102: 0–2 are scaled components, 3–6 are added
                // directly, and slot 6 feeds the factor.
                values = m_outHF.ReadDataHF(Parameters.WQ_CHC, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[0] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_CHD, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[1] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_CHG, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[2] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_ROP, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[3] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_LOP, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[4] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_DOP, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[5] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_P4D, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[6] = values[0]; }
            }
            else
            {
                int[] ci = new int[1];
                // Zero-based index of the one cell whose initial conditions are needed.
                ci[0] = cell.ID - 1;

                values3 = GetWQIC(Parameters.WQ_CHC, ci);
                if (values3 != null) { values2[0] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_CHD, ci);
                if (values3 != null) { values2[1] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_CHG, ci);
                if (values3 != null) { values2[2] = values3[0][0]; }


                values3 = GetWQIC(Parameters.WQ_ROP, ci);
                if (values3 != null) { values2[3] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_LOP, ci);
                if (values3 != null) { values2[4] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_DOP, ci);
                if (values3 != null) { values2[5] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_P4D, ci);
                if (values3 != null) { values2[6] = values3[0][0]; }
            }

            values = ArrayResize.New<float>(1, m_NK);
            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                // The factor uses this layer's P4D; if P4D is missing it keeps its starting value
                // of 0.
                if (values2[6] != null)
                {
                    p4dhat = 1f / (float)(WQ.CPprm1 + WQ.CPprm2 * Math.Exp(-WQ.CPprm3 * values2[6][k]));
                }

                // Each of CHC, CHD and CHG is multiplied by p4dhat before it is added.
                for (int i = 0; i < 3; i++)
                {
                    if (values2[i] != null)
                    {
                        values[0][k] += values2[i][k] * p4dhat;
                    }
                }

                // The remaining four components are added as they are to give the layer's total.
                for (int i = 3; i < 7; i++)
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
