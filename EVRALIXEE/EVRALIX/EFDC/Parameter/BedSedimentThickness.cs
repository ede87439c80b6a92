
/*
 * Bed layer thickness, editable as initial conditions stored per cell and layer in the sediment
 * module's ThicknessIC. Plan views come from the base aggregation and are then masked by
 * ProcessData wherever bed mass is missing or the layer lies above the bed top.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class BedSedimentThickness : BedSediment
    {
        public BedSedimentThickness(Model model) : base(model, Parameters.Bed_Thick)
        {
            Name = ResourcesText.GetStringEx("EFDC_PARAMETER_BED_THICK_NAME");
            Desc = ResourcesText.GetStringEx("EFDC_PARAMETER_BED_THICK_DESC");
            Abbr = "";
            this.m_editable = true;

            this.m_NC = 1;
            this.m_NK = model.KB;

            this.m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
        }

        public override float[][][] GetIC(int[] cellIdx = null)
        {
            if (cellIdx == null)
            {
                // The whole-grid case wraps the model's own array without copying, so any changes
                // to the result change the initial conditions.
                return new float[][][] { m_model.SedimentModule.ThicknessIC };
            }
            else
            {
                int L = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
                float[][][] value = null;
                ArrayResize.Resize3D<float>(ref value, m_NC, L, m_NK);
                for (int i = 0; i < L; i++)
                {
                    int cellId = cellIdx == null ? i : cellIdx[i];
                    // Each cell's row is replaced by the model's row, which is shared and not
                    // copied.
                    value[0][i] = m_model.SedimentModule.ThicknessIC[cellId];
                }
                return value;
            }
        }

        public override void SetIC(float[][][] values)
        {
            // Only class row 0 is stored; thickness has one class.
            m_model.SedimentModule.ThicknessIC = values[0];
        }

        public override void UpdateCellLayerIC(float value, int clsIdx, int cellIdx, int lyrIdx)
        {
            // The class index is ignored because there is a single class.
            m_model.SedimentModule.ThicknessIC[cellIdx][lyrIdx] = value;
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

            float[][] out_data = base.GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx);
            // Masks cells in place before returning them.
            ProcessData(out_data, time, timeIdx, lyrOpts, cellIdx);
            return out_data;
        }

    }
}
