/*
 * Computes a trophic state index for each cell and layer from chlorophyll a. Each call picks one
 * of two output formats through IsVer103. Inputs come either from the water quality result file at
 * a resolved time index or from initial conditions. Chlorophyll is estimated from algal carbon,
 * floored, converted with the log formula and clamped at zero. The gridded methods look up the
 * time index themselves, while the point-series methods take timeIdx as given and read through
 * m_outHF.
 */
using System;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Derived parameter: trophic state index from chlorophyll a, TSI = 9.81 * ln(chl) + 30.6,
    /// clamped at 0.
    /// </summary>
    public class TrophicStateIndex : WaterQuality  
    {
        /// <summary>
        /// Registers the parameter under Parameters.WQ_TSI; all reading and caching come from the
        /// WaterQuality base.
        /// </summary>
        public TrophicStateIndex(Model model) : base(model, Parameters.WQ_TSI) 
        {
            Name = "Trophic State Index (TSI)";
            Desc = "The level of phosphorus and the amount of algae in water";
            Abbr = "TSI";

            // A single component holds the index; the unit entries are dimensionless because the
            // index has no physical unit.
            m_NC = 1;
            m_units = new Units[]
            {
                new UnitDimensionless(),           //Index
                new UnitDimensionless()            //Index
            };
        }

        /// <summary>
        /// Dispatches on output format; the result is one dimensionless component per cell and
        /// layer.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            return IsVer103() ? GetValues103(time, timeIdx, cellIdx) : GetValues102(time, timeIdx, cellIdx);
        }

        /// <summary>
        /// Format 103: chlorophyll is the biomass of mobile algae classes divided by each class's
        /// carbon_to_chla_ratio.
        /// </summary>
        public float[][][] GetValues103(double time, int timeIdx, int[] cellIdx = null)
        {
            // With no cellIdx every cell up to Grid.LC is returned. Otherwise row i of the result
            // belongs to cell cellIdx[i], in the caller's order.
            int nNodes = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            var wqModule = m_model.WQModule;
            float[][][] values = null;
            float[][][] bio = null;

            // With no result file, timeIdx is forced to -1, so initial conditions are used
            // whatever index or time was passed.
            if (m_out == null)
                timeIdx = -1;

            // A negative time keeps the caller's timeIdx. A time of zero or more replaces it with
            // the index the file resolves.
            if (time >= 0)
                timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);

            // Index 0 is treated like a missing index, so it also falls back to initial
            // conditions.
            if (timeIdx > 0)
            {
                // Biomass is indexed [class][node][layer], with class positions matching
                // PhytoModule.Classes.
                bio = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
            {
                bio = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }
            // Zero-filled, so layers below a cell's bottom active layer keep an index of 0 rather
            // than the floored value.
            values = ArrayResize.New<float>(1, nNodes, m_NK);
            for (int i = 0; i < nNodes; i++)
            {
                int ii = (cellIdx == null) ? i : cellIdx[i];
                // KL is 1-based; a cell with KL = 3 fills layers 2 through m_NK - 1.
                for (int k = m_model.Grid.Cells[ii].KL -1; k < m_NK; k++)
                {
                    // Reset per layer so that each layer's chlorophyll comes only from its own
                    // biomass.
                    float phyto = 0f;

                    if (bio != null)
                    {
                        for (int j = 0; j < m_model.NALGAE; j++)
                        {
                            // Classes whose mobility_flag is not 1 add nothing. For example,
                            // biomass 50 with carbon_to_chla_ratio 25 adds 2 to chlorophyll.
                            if (m_model.PhytoModule.Classes[j].mobility_flag == 1)
                                phyto += bio[j][i][k] / m_model.PhytoModule.Classes[j].carbon_to_chla_ratio;
                        }
                    }
                    // Floors chlorophyll at 1e-5 so Math.Log never sees zero or a negative value.
                    if (phyto <= 0.00001)
                        phyto = 0.00001f;
                    // With chl = 10, TSI = 9.81 * 2.303 + 30.6 ≈ 53.2. At the floor, ln(1e-5) ≈
                    // -11.5 gives about -82.3, which the next line clamps to 0.
                    phyto = (float)(9.81 * Math.Log(phyto) + 30.6);
                    // The formula turns negative when chlorophyll is below about 0.044, since
                    // ln(0.044) ≈ -3.12 and 9.81 * -3.12 ≈ -30.6. Everything below that becomes 0.
                    values[0][i][k] = (phyto < 0) ? 0 : phyto;
                }
            }
            return values;
        }

        /// <summary>
        /// Format 102: chlorophyll is CHC/CChlc + CHD/CChld + CHG/CChlg.
        /// </summary>
        public float[][][] GetValues102(double time, int timeIdx, int[] cellIdx = null)
        {
            int nNodes = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            var wqModule = m_model.WQModule;
            float[][][] values = null;
            // Slots 0, 1 and 2 hold the CHC, CHD and CHG layers, each shaped [node][layer].
            float[][][] _values = new float[3][][];

            if (m_out == null)
                timeIdx = -1;

            if (time >= 0)
                timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);

            // The same rule applies as in the 103 path: only an index above zero reads the result
            // file.
            if (timeIdx > 0)
            {
                values = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx);
                if (values != null)
                    _values[0] = values[0];
                values = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx);
                if (values != null)
                    _values[1] = values[0];
                values = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx);
                if (values != null)
                    _values[2] = values[0];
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
            }
            values = ArrayResize.New<float>(1, nNodes, m_NK);
            for (int i = 0; i < nNodes; i++)
            {
                // Overwritten by the first assignment in each layer, so no value carries over
                // between layers or cells.
                float act_chla = 0f;
                int ii = (cellIdx == null) ? i : cellIdx[i];
                for (int k = m_model.Grid.Cells[ii].KL - 1; k < m_NK; k++)
                {
                    // As in the other paths, a missing group array contributes nothing.
                    act_chla = (_values[0] != null) ? _values[0][i][k] / wqModule.CChlc : 0f;
                    // CHD and CHG are divided by their own WQModule ratios and added on top of the
                    // CHC share.
                    if (_values[1] != null)
                        act_chla += _values[1][i][k] / wqModule.CChld;
                    if (_values[2] != null)
                        act_chla += _values[2][i][k] / wqModule.CChlg;
                    if (act_chla <= 0.00001)
                        act_chla = 0.00001f;
                    // Example: if the three groups sum to 1, ln(1) = 0 and the TSI is 30.6.
                    act_chla = (float)(9.81 * Math.Log(act_chla) + 30.6);
                    values[0][i][k] = (act_chla < 0) ? 0 : act_chla;
                }
            }
            return values;
        }

        /// <summary>
        /// Unlike the phosphorus parameter, this does not open m_outHF, so the series reader must
        /// already be set when timeIdx &gt; 0.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            // isub is not used here. The point methods read from whatever m_outHF holds.
            return IsVer103() ? GetValuesHF10300(time, timeIdx, nPts, iPt, cell) : GetValuesHF102(time, timeIdx, nPts, iPt, cell);
        }

        /// <summary>
        /// Point version of the 103 index; missing biomass leaves chlorophyll at the floor, giving
        /// 0.
        /// </summary>
        public float[][] GetValuesHF10300(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            var wqModule = m_model.WQModule;
            float[][] value = null;
            float[][] bio = null;
            // timeIdx is used as given: time is not resolved to an index here. A value of zero or
            // less selects initial conditions.
            if (timeIdx > 0)
            {
                bio = m_outHF.ReadDataHF(Parameters.WQ_Bio, timeIdx, nPts, iPt, cell);
            }
            else
            {
                // cell must not be null, because cell.KL is read below in both branches.
                var cellIdx = new int[] { cell.ID - 1 };
                float[][][] _bio = GetWQIC(Parameters.WQ_Bio, cellIdx);
                if (_bio != null)
                {
                    // Initial conditions come back as [class][1][layer]. Taking the single node
                    // per class gives [class][layer] to match the ReadDataHF layout.
                    bio = new float[_bio.Length][];
                    for (int j = 0; j < _bio.Length; j++)
                        bio[j] = _bio[j][0];
                }
            }

            value = ArrayResize.New<float>(1, m_NK);
            // Layers from KL - 1 up get an index; lower layers stay 0.
            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                float act_chla = 0f;
                if (bio != null)
                {
                    for (int j = 0; j < m_model.NALGAE; j++)
                    {
                        if (m_model.PhytoModule.Classes[j].mobility_flag == 1)
                            act_chla += bio[j][k] / m_model.PhytoModule.Classes[j].carbon_to_chla_ratio;
                    }
                }
                // With no biomass or no mobile class, chlorophyll stays 0, is floored to 1e-5 and
                // ends as an index of 0.
                if (act_chla <= 0.00001)
                    act_chla = 0.00001f;
                act_chla = (float)(9.81 * Math.Log(act_chla) + 30.6);
                value[0][k] = (act_chla < 0.0) ? 0 : act_chla;
            }
            return value;
        }

        /// <summary>
        /// Point version of the 102 index; each chlorophyll group present is divided by its
        /// carbon-to-chlorophyll ratio.
        /// </summary>
        public float[][] GetValuesHF102(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            // Declared outside the layer loop and reset to zero at the start of each layer.
            float act_chla = 0f;
            var wqModule = m_model.WQModule;
            float[][] value = null;
            float[][] _values = new float[3][];
            if (timeIdx > 0)
            {
                // A null read leaves that group's slot null, so the group is skipped in the layer
                // sum.
                float[][] _bio = m_outHF.ReadDataHF(Parameters.WQ_CHC, timeIdx, nPts, iPt, cell);
                _values[0] = _bio != null ? _bio[0] : null;
                _bio = m_outHF.ReadDataHF(Parameters.WQ_CHD, timeIdx, nPts, iPt, cell);
                _values[1] = _bio != null ? _bio[0] : null;
                _bio = m_outHF.ReadDataHF(Parameters.WQ_CHG, timeIdx, nPts, iPt, cell);
                _values[2] = _bio != null ? _bio[0] : null;
            }
            else
            {
                // The 1-based cell ID is shifted to the 0-based index that GetWQIC expects.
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
            }

            value = ArrayResize.New<float>(1, m_NK);
            // The layer range is the same as in the 103 point path, starting at the cell's bottom
            // active layer.
            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                act_chla = 0f;
                // CHC assigns rather than adds, which resets the sum for this layer.
                if (_values[0] != null)
                {
                    float chlc = _values[0][k];
                    act_chla = _values[0][k] / wqModule.CChlc;
                }
                if (_values[1] != null)
                {
                    float chld = _values[1][k];
                    act_chla += _values[1][k] / wqModule.CChld;
                }
                if (_values[2] != null)
                {
                    float chlg = _values[2][k];
                    act_chla += _values[2][k] / wqModule.CChlg;
                }
                // The floor keeps Math.Log finite when every group is missing or its chlorophyll
                // sum is zero or negative.
                if (act_chla <= 0.00001)
                    act_chla = 0.00001f;
                act_chla = (float)(9.81 * Math.Log(act_chla) + 30.6);
                value[0][k] = (act_chla < 0.0) ? 0 : act_chla;
            }
            return value;
        }

    }
}
