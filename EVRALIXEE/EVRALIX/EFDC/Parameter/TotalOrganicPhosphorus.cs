/*
 * Computes total organic phosphorus for a grid by summing refractory, labile and dissolved organic
 * phosphorus with algal biomass converted to phosphorus. GetValues and GetValuesHF each pick a
 * format-103 or format-102 routine through IsVer103. The 103 routines read per-class biomass and
 * count only classes with mobility_flag 1, while the 102 routines read the three algal groups CHC,
 * CHD and CHG. Each routine takes its inputs from result output at a time index or, when the index
 * is not positive, from GetWQIC initial conditions. It then adds them per layer from the cell's
 * KL-1 up to m_NK, using the ratio 1/(CPprm1 + CPprm2·exp(-CPprm3·P4D)) to turn algae into
 * phosphorus.
 */
using System;

namespace EVRALIX.EFDC.Parameter
{
    public class TotalOrganicPhosphorus : WaterQuality  
    {
        public TotalOrganicPhosphorus(Model model) : base(model, Parameters.WQ_TORP) 
        {
            Name = "Total Organic Phosphorus (TORP)";
            Desc = "Total organic phosphorus (TOPR)";
            Abbr = "TORP";

            // The parameter yields one component, which is why every routine below returns an
            // outer array of length 1.
            m_NC = 1;
            m_units = new Units[]
            {
                new UnitDensityMilligramPerLiter(),     //mgP/L
                new UnitDensityMilligramPerLiter()      //mgP/L
            };
        }

        /// <summary>
        /// The result layout is [component][cell][layer], with the cells ordered as in cellIdx, or
        /// all LC cells when cellIdx is null.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            return IsVer103() ? GetValues103(time, timeIdx, cellIdx) : GetValues102(time, timeIdx, cellIdx);
        }

        /// <summary>
        /// Format 103: ROP, LOP and DOP are added as read, and algal biomass of mobile classes
        /// is converted to phosphorus with a P4D-dependent ratio.
        /// </summary>
        public float[][][] GetValues103(double time, int timeIdx, int[] cellIdx = null)
        {
            int nNodes = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            var wqModule = m_model.WQModule;
            float[][][] values = null;
            float[][][] _values = new float[4][][];
            float[][][] bio = null;
            float scaling_factor = 0f;

            // Without a result reader the index is forced to -1, which routes to initial
            // conditions below even when a time is given.
            if (m_out == null)
                timeIdx = -1;

            // A non-negative time replaces the caller's timeIdx with the index that m_out resolves
            // for it; a negative time keeps the caller's index as given.
            if (time >= 0)
                timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);

            // Only indices above zero read output; index 0 and -1 both fall back to initial
            // conditions.
            if (timeIdx > 0)
            {
                OutputWQ outputWQ = m_model.Results.OutputWQ;
                // Each ReadData result keeps only its first component, a [cell][layer] array in
                // nNodes order; a null result leaves its slot null so the sum skips it.
                values = m_out.ReadData(Parameters.WQ_ROP, timeIdx, cellIdx);
                if (values != null)
                    _values[0] = values[0];
                values = m_out.ReadData(Parameters.WQ_LOP, timeIdx, cellIdx);
                if (values != null)
                    _values[1] = values[0];
                values = m_out.ReadData(Parameters.WQ_DOP, timeIdx, cellIdx);
                if (values != null)
                    _values[2] = values[0];
                values = m_out.ReadData(Parameters.WQ_P4D, timeIdx, cellIdx);
                if (values != null)
                    _values[3] = values[0];
                // Biomass comes from the result file at timeIdx, like the other terms.
                bio = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
            {
                values = GetWQIC(Parameters.WQ_ROP, cellIdx);  //results are in 1 array for cells
                if (values != null)
                    _values[0] = values[0];
                values = GetWQIC(Parameters.WQ_LOP, cellIdx);
                if (values != null)
                    _values[1] = values[0];
                values = GetWQIC(Parameters.WQ_DOP, cellIdx);
                if (values != null)
                    _values[2] = values[0];
                values = GetWQIC(Parameters.WQ_P4D, cellIdx);
                if (values != null)
                    _values[3] = values[0];
                // Biomass keeps all its components, one [cell][layer] array per algal class,
                // indexed by class in the loop below.
                bio = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }
            // The output is one component by nNodes by m_NK, and the terms are added into it;
            // layers below a cell's KL-1 are never written.
            values = ArrayResize.New<float>(1, nNodes, m_NK);
            for (int i = 0; i < nNodes; i++)
            {
                // i indexes the compact output while ii maps back to the grid cell. For example,
                // cellIdx {5, 9} gives i=1 and ii=9, and cell 9's KL sets the first layer.
                int ii = (cellIdx == null) ? i : cellIdx[i];
                for (int k = m_model.Grid.Cells[ii].KL - 1; k < m_NK; k++)
                {
                    // Index 0..2 is ROP, LOP, DOP, all added unscaled; P4D at index 3 only feeds
                    // the scaling factor.
                    for (int j = 0; j < 3; j++)
                    {
                        if (_values[j] != null)
                            values[0][i][k] += _values[j][i][k];
                    }
                    if (bio != null)
                    {
                        // scaling_factor starts at 0 and is set only here, so without P4D data the
                        // algal term adds nothing. For example, CPprm1=40, CPprm2=80, CPprm3=2 and
                        // P4D=0 give 1/120 ≈ 0.0083; as P4D grows the factor tends to 1/40 =
                        // 0.025.
                        if (_values[3] != null)
                            scaling_factor = 1f / (float)(wqModule.CPprm1 + wqModule.CPprm2 * Math.Exp(-wqModule.CPprm3 * _values[3][i][k]));
                        for (int j = 0; j < m_model.NALGAE; j++)
                        {
                            // Only classes flagged mobile add to the total; j runs up to NALGAE,
                            // so bio must hold at least that many class arrays.
                            if (m_model.PhytoModule.Classes[j].mobility_flag == 1)
                                values[0][i][k] += bio[j][i][k] * scaling_factor;
                        }
                    }
                }
            }
            return values;
        }

        public float[][][] GetValues102(double time, int timeIdx, int[] cellIdx = null)
        {
            int nNodes = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            var wqModule = m_model.WQModule;
            float[][][] values = null;
            // Slots 0-2 hold the algal groups CHC, CHD and CHG, slots 3-5 hold ROP, LOP and DOP,
            // and slot 6 holds P4D.
            float[][][] _values = new float[7][][];
            float scaling_factor = 0f;

            if (m_out == null)
                timeIdx = -1;

            if (time >= 0)
                timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);

            // The same time-index rules as in GetValues103 apply: only a positive index reads
            // output.
            if (timeIdx > 0)
            {
                OutputWQ outputWQ = m_model.Results.OutputWQ;
                values = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx);
                if (values != null)
                    _values[0] = values[0];
                values = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx);
                if (values != null)
                    _values[1] = values[0];
                values = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx);
                if (values != null)
                    _values[2] = values[0];
                values = m_out.ReadData(Parameters.WQ_ROP, timeIdx, cellIdx);
                if (values != null)
                    _values[3] = values[0];
                values = m_out.ReadData(Parameters.WQ_LOP, timeIdx, cellIdx);
                if (values != null)
                    _values[4] = values[0];
                values = m_out.ReadData(Parameters.WQ_DOP, timeIdx, cellIdx);
                if (values != null)
                    _values[5] = values[0];
                values = m_out.ReadData(Parameters.WQ_P4D, timeIdx, cellIdx);
                if (values != null)
                    _values[6] = values[0];
            }
            else
            {
                values = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (values != null)
                    _values[0] = values[0];
                values = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (values != null)
                    _values[1] = values[0];
                values = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (values != null)
                    _values[2] = values[0];
                values = GetWQIC(Parameters.WQ_ROP, cellIdx);
                if (values != null)
                    _values[3] = values[0];
                values = GetWQIC(Parameters.WQ_LOP, cellIdx);
                if (values != null)
                    _values[4] = values[0];
                values = GetWQIC(Parameters.WQ_DOP, cellIdx);
                if (values != null)
                    _values[5] = values[0];
                values = GetWQIC(Parameters.WQ_P4D, cellIdx);
                if (values != null)
                    _values[6] = values[0];
            }
            values = ArrayResize.New<float>(1, nNodes, m_NK);
            for (int i = 0; i < nNodes; i++)
            {
                int ii = (cellIdx == null) ? i : cellIdx[i];
                for (int k = m_model.Grid.Cells[ii].KL - 1; k < m_NK; k++)
                {
                    // The factor is recomputed for each cell and layer from that layer's P4D. All
                    // three algal groups are scaled by it, with no mobility filter, unlike the 103
                    // path.
                    if (_values[6] != null)
                        scaling_factor = 1f / (float)(wqModule.CPprm1 + wqModule.CPprm2 * Math.Exp(-wqModule.CPprm3 * _values[6][i][k]));
                    for (int j = 0; j < 3; j++)
                    {
                        if (_values[j] != null)
                            values[0][i][k] += _values[j][i][k] * scaling_factor;
                    }
                    // P4D in slot 6 is deliberately excluded from the sum here, as in the 103
                    // path.
                    for (int j = 3; j < 6; j++)
                    {
                        if (_values[j] != null)
                            values[0][i][k] += _values[j][i][k];
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// Reads the high-frequency file named for sub-domain isub and returns [component][layer]
        /// for the given cell, or null when that file does not exist.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            string fileName = GetFileNameHF(isub);
            if (!System.IO.File.Exists(fileName))
                return null;

            // The reader type is chosen from the file prefix only while m_outHF is null; once
            // created, the reader is reused by later calls.
            if (m_outHF == null && m_prefixNameHF == "GETM_")
                m_outHF = new OutputHF_HYD(m_model, fileName);

            if (m_outHF == null && m_prefixNameHF == "WCTS_")
                m_outHF = new OutputHF_WC(m_model, fileName);

            if (m_outHF == null && m_prefixNameHF == "WQTS_")
                m_outHF = new OutputHF_WQ(m_model, fileName);

            // The file is opened here only if the reader was closed, and the finally block closes
            // it only in that case, so a caller that already holds the file keeps it open.
            bool bheld = m_outHF.IsOpened;
            if (!bheld)
                m_outHF.Open(fileName, true);

            float[][] value;
            try
            {
                value = IsVer103() ? GetValuesHF10300(time, timeIdx, nPts, iPt, cell) : GetValuesHF102(time, timeIdx, nPts, iPt, cell);
            }
            finally
            {
                if (!bheld)
                    m_outHF.Close();
            }

            return value;
        }

        /// <summary>
        /// Single-cell counterpart of GetValues103 for high-frequency output; cell must be non-null
        /// because both the initial-condition lookup and the layer loop read it.
        /// </summary>
        public float[][] GetValuesHF10300(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            var wqModule = m_model.WQModule;
            float[][] value = null;
            float[][] _values = new float[4][];
            float[][] bio = null;
            float[][][] _bio = null;
            float scaling_factor = 0f;

            // Unlike GetValues103, timeIdx is used as given, with no time-to-index step; a
            // non-positive index takes initial conditions.
            if (timeIdx > 0)
            {
                value = m_outHF.ReadDataHF(Parameters.WQ_ROP, timeIdx, nPts, iPt, cell);
                if (value != null)
                    _values[0] = value[0];
                value = m_outHF.ReadDataHF(Parameters.WQ_LOP, timeIdx, nPts, iPt, cell);
                if (value != null)
                    _values[1] = value[0];
                value = m_outHF.ReadDataHF(Parameters.WQ_DOP, timeIdx, nPts, iPt, cell);
                if (value != null)
                    _values[2] = value[0];
                value = m_outHF.ReadDataHF(Parameters.WQ_P4D, timeIdx, nPts, iPt, cell);
                if (value != null)
                    _values[3] = value[0];
                bio = m_outHF.ReadDataHF(Parameters.WQ_Bio, timeIdx, nPts, iPt, cell);
            }
            else
            {
                // Cell IDs are 1-based while GetWQIC takes 0-based indices, so ID 12 looks up
                // index 11; [0][0] then picks the first component of that single cell.
                var cellIdx = new int[] { cell.ID - 1 };
                _bio = GetWQIC(Parameters.WQ_ROP, cellIdx);
                if (_bio != null)
                    _values[0] = _bio[0][0];
                _bio = GetWQIC(Parameters.WQ_LOP, cellIdx);
                if (_bio != null)
                    _values[1] = _bio[0][0];
                _bio = GetWQIC(Parameters.WQ_DOP, cellIdx);
                if (_bio != null)
                    _values[2] = _bio[0][0];
                _bio = GetWQIC(Parameters.WQ_P4D, cellIdx);
                if (_bio != null)
                    _values[3] = _bio[0][0];
                _bio = GetWQIC(Parameters.WQ_Bio, cellIdx);
                // ConvertAll keeps, for each algal class, the layer profile of the one requested
                // cell, giving the [class][layer] shape that the loop below indexes.
                if (_bio != null)
                    bio = Array.ConvertAll(_bio, b => b[0]);
            }
            value = ArrayResize.New<float>(1, m_NK);
            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (_values[j] != null)
                        value[0][k] += _values[j][k];
                }
                // Here the factor is set before the bio null check, unlike GetValues103; the
                // result is the same because the factor is used only inside that check.
                if (_values[3] != null)
                    scaling_factor = 1f / (float)(wqModule.CPprm1 + wqModule.CPprm2 * Math.Exp(-wqModule.CPprm3 * _values[3][k]));
                if (bio != null)
                {
                    for (int j = 0; j < m_model.NALGAE; j++)
                    {
                        if (m_model.PhytoModule.Classes[j].mobility_flag == 1)
                            value[0][k] += bio[j][k] * scaling_factor;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Single-cell counterpart of GetValues102 with the same slot layout: algal groups 0-2 are
        /// scaled by the P4D factor, and ROP, LOP and DOP in 3-5 are added as read.
        /// </summary>
        public float[][] GetValuesHF102(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            var wqModule = m_model.WQModule;
            float[][] value = null;
            float[][] _values = new float[7][];
            float scaling_factor = 0f;

            if (timeIdx > 0)
            {
                value = m_outHF.ReadDataHF(Parameters.WQ_CHC, timeIdx, nPts, iPt, cell);
                if (value != null)
                    _values[0] = value[0];
                value = m_outHF.ReadDataHF(Parameters.WQ_CHD, timeIdx, nPts, iPt, cell);
                if (value != null)
                    _values[1] = value[0];
                value = m_outHF.ReadDataHF(Parameters.WQ_CHG, timeIdx, nPts, iPt, cell);
                if (value != null)
                    _values[2] = value[0];
                value = m_outHF.ReadDataHF(Parameters.WQ_ROP, timeIdx, nPts, iPt, cell);
                if (value != null)
                    _values[3] = value[0];
                value = m_outHF.ReadDataHF(Parameters.WQ_LOP, timeIdx, nPts, iPt, cell);
                if (value != null)
                    _values[4] = value[0];
                value = m_outHF.ReadDataHF(Parameters.WQ_DOP, timeIdx, nPts, iPt, cell);
                if (value != null)
                    _values[5] = value[0];
                value = m_outHF.ReadDataHF(Parameters.WQ_P4D, timeIdx, nPts, iPt, cell);
                if (value != null)
                    _values[6] = value[0];
            }
            else
            {
                // The ID is converted to a 0-based index as in GetValuesHF10300; _bio holds each
                // parameter's initial condition in turn, not only biomass.
                var cellIdx = new int[] { cell.ID - 1 };
                var _bio = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (_bio != null)
                    _values[0] = _bio[0][0];
                _bio = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (_bio != null)
                    _values[1] = _bio[0][0];
                _bio = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (_bio != null)
                    _values[2] = _bio[0][0];
                _bio = GetWQIC(Parameters.WQ_ROP, cellIdx);
                if (_bio != null)
                    _values[3] = _bio[0][0];
                _bio = GetWQIC(Parameters.WQ_LOP, cellIdx);
                if (_bio != null)
                    _values[4] = _bio[0][0];
                _bio = GetWQIC(Parameters.WQ_DOP, cellIdx);
                if (_bio != null)
                    _values[5] = _bio[0][0];
                _bio = GetWQIC(Parameters.WQ_P4D, cellIdx);
                if (_bio != null)
                    _values[6] = _bio[0][0];
            }
            value = ArrayResize.New<float>(1, m_NK);
            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                // As in GetValues102, a missing P4D leaves the factor at 0, which drops the algal
                // groups from the sum while ROP, LOP and DOP still count.
                if (_values[6] != null)
                    scaling_factor = 1f / (float)(wqModule.CPprm1 + wqModule.CPprm2 * Math.Exp(-wqModule.CPprm3 * _values[6][k]));
                for (int j = 0; j < 3; j++)
                {
                    if (_values[j] != null)
                        value[0][k] += _values[j][k] * scaling_factor;
                }
                for (int j = 3; j < 6; j++)
                {
                    if (_values[j] != null)
                        value[0][k] += _values[j][k];
                }
            }
            return value;
        }
    }
}
