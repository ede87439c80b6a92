/*
 * Top bed layer index per cell, as a single-class, single-layer editable parameter. Initial values
 * come from TopLayerIC, later values from the original bed output. The plan view returns
 * GetBedTop's integers as one float row.
 */
using System;

namespace EVRALIX.EFDC.Parameter
{
    public class BedSedimentTop : BedSediment
    {
        public BedSedimentTop(Model model) : base(model, Parameters.Bed_Top)
        {
            this.Name = ResourcesText.GetStringEx("EFDC_PARAMETER_BED_TOP_NAME");
            this.Desc = ResourcesText.GetStringEx("EFDC_PARAMETER_BED_TOP_DESC");
            this.Abbr = "";
            this.m_editable = true;

            this.m_NC = 1;
            this.m_NK = 1;

            this.m_3D = View3DType.BottomShade;

            this.m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };

            // Replaces whatever source the base constructor chose, even when ZLJ or water-column
            // output is active.
            m_out = model.Results.OutputBedORG;

        }

        public override float[][][] GetIC(int[] cellIdx = null)
        {
            int L = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            // Shaped [1][L][1]: one class, L cells, one layer.
            float[][][] value = ArrayResize.New<float>(1, L, 1);
            for (int i = 0; i < L; i++)
            {
                int cellId = cellIdx == null ? i : cellIdx[i];
                value[0][i][0] = m_model.SedimentModule.TopLayerIC[cellId];
            }
            return value;
        }

        /// <summary>
        /// Takes int arrays, so this is an overload next to the base SetIC, not an override, and
        /// stores only row 0.
        /// </summary>
        public void SetIC(int[][] values)
        {
            m_model.SedimentModule.TopLayerIC = values[0];
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            if (time >= 0)
            {
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            if (timeIdx < 0)
            {
                timeIdx = 0;
            }

            // Integer layer indices become floats so the plan-view contract of one float row per
            // class holds.
            float[] data = Array.ConvertAll(GetBedTop(time, timeIdx, cellIdx), x => (float)x);
            return new float[][] { data };

        }
    }
}
