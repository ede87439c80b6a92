/*
 * SD_SM_H2S serves a plan view from two per-layer parameters, SD_SM1H2S and SD_SM2H2S, looked up
 * from the model. LayerOption 1 or 2 returns one of them, and 0 averages the two cell by cell. A
 * null from either required source makes the whole call return null.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class SD_SM_H2S : SedimentDiagenesis
    {
        public SD_SM_H2S(Model model)
            : base(model, Parameters.SD_SM_H2S)
        {
            Name = "SM_H2S";
            Desc = "Sediment Mixing Sulfate";
            Abbr = "SM~H2S";
            // m_NK of 2 matches the two per-layer sources combined below.
            m_posIC = 24 /*SD_SM_H2S*/; m_NC = 1; m_NK = 2;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int lc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] pv = ArrayResize.New<float>(1, lc);
            GetLayerName(lyrOpts.ClassOption, lyrOpts.LayerOption);
            if (lyrOpts.LayerOption == 0)
            {
                // surface value equals 1/2 * (surface layers + sediment layers)
                float[][][] val1 = ((SD_SM1H2S)m_model.GetParameter(Parameters.SD_SM1H2S)).GetValues(time, timeIdx, cellIdx);
                float[][][] val = ((SD_SM2H2S)m_model.GetParameter(Parameters.SD_SM2H2S)).GetValues(time, timeIdx, cellIdx);
                if (val1 == null || val == null)
                    return null;
                // For example, 0.4 and 0.6 give 0.5.
                for (int i = 0; i < lc; i++)
                    pv[0][i] = (val1[0][i][0] + val[0][i][0]) / 2f;
            }
            else if (lyrOpts.LayerOption == 1)
            {
                float[][][] val = ((SD_SM1H2S)m_model.GetParameter(Parameters.SD_SM1H2S)).GetValues(time, timeIdx, cellIdx);
                if (val == null)
                    return null;
                for (int i = 0; i < lc; i++)
                    pv[0][i] = val[0][i][0];
            }
            else if (lyrOpts.LayerOption == 2)
            {
                float[][][] val = ((SD_SM2H2S)m_model.GetParameter(Parameters.SD_SM2H2S)).GetValues(time, timeIdx, cellIdx);
                if (val == null)
                    return null;
                for (int i = 0; i < lc; i++)
                    pv[0][i] = val[0][i][0];
            }
            return pv;
        }
    }
}
