/*
 * Supplies wind speed from the model's wind module, in m/s or ft/s: per cell for plan views and
 * per stored time step for time series. A time series either follows one wind series chosen
 * through the layer options or samples the module at a list of cells. The user can stop it early.
 */
using System;

namespace EVRALIX.EFDC.Parameter
{

    public class WindSpeed : Parameter
    {
        public WindSpeed(Model model) : base(model, Parameters.WindSpeed)
        {
            Utilities.InitializeComponent();

            Name  = "W (m/s)";
            Desc  = "Wind Speed (m/s)";
            Abbr  = "";
            Group = Group.Wind;

            m_NC       = 1;
            m_NK       = 1;
            m_units    = new Units[] { new UnitSpeedMeterPerSecond(), new UnitSpeedFootPerSecond() };
            m_3D       = View3DType.SurfaceGradient;
            ViewOpt    = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
        public override float[][] GetPlanViewValues(double time,
                                                    int timeIdx,
                                                    LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // A negative time is replaced by the stored result time at timeIdx, as long as stored
            // times exist.
            if (time < 0 && m_model.Results.Times != null)
                time = m_model.Results.Times[timeIdx];

            // cellIdx is passed through unchanged, null included, so the module decides how a
            // missing list is handled. Its result is returned unchecked as the only component.
            float[] ws = m_model.WindModule.GetSpeed(time, cellIdx);

            return new float[][] {ws};
        }
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, 
                                                        ref int timeIdxEnd,
                                                        LayerOptions lyrOpts, 
                                                        int[] cellIdx,
                                                        IODiagnostic m_diag = null)
        {
            float[][][] output     = null;
            double[] times         = m_model.Results.Times;
            timeIdxEnd             = times == null ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length-1);
            int nt                 = timeIdxEnd - timeIdxBegin + 1;
            int ni                 = cellIdx == null || cellIdx.Length < 1 ? 1 : cellIdx.Length;

            // output is laid out as [cell][time step][0]. It is sized before the stored times are
            // checked, so a null Times still returns null below.
            ArrayResize.Resize3D(ref output, ni, nt, 1);

            //
            int iT;
            float[] values;
            double tCur;

            int iser = lyrOpts.ClassOption < 0 || lyrOpts.ClassOption >= m_model.WindModule.WSER.Count ? 
                                    0 : lyrOpts.ClassOption;

            if (m_diag != null)
                m_diag.Reset(nt);

            // The escape flag is cleared before the loop, so a stop left over from an earlier load
            // does not end this one at once.
            Utilities.isEscape = false;

            if (times == null)
                return null;

            for (int i = 0; i < nt; i++)
            {
                iT = timeIdxBegin + i;

                //prompt to stop
                if (Utilities.AskToESC("Do you want to stop loading this variable?") || Utilities.isEscape)
                {
                    nt         = i;
                    timeIdxEnd = iT-1;
                    break;
                }

                //
                tCur = times[iT];

                //
                if (cellIdx == null || cellIdx.Length == 0)
                    output[0][i][0] = m_model.WindModule.WSER[iser].GetSpeed(tCur);
                else
                {
                    // Per-cell speeds follow the order of cellIdx, so values[j] goes to output row
                    // j.
                    values = m_model.WindModule.GetSpeed(tCur, cellIdx);
                    if (values == null)
                        return null;

                    //
                    for (int j = 0; j < ni; j++)
                        output[j][i][0] = values[j];
                }

                //
                if (m_diag != null)
                    m_diag.UpdateText(nt, i, tCur,  m_model.Timing.TEND);
            }

            //
            return output;
        }

    }
}
