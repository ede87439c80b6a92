/*
 * Supplies the two wind components per cell, drawn as vectors, and reduces them to a magnitude for
 * time series. Plan views pass both components from the wind module straight through, and
 * BuildVector2DH fixes the arrow scale after the base layer is built. Time series walk the stored
 * result times and reduce each vector to its length, taken either from one wind series or from a
 * list of cells.
 */
using System;

namespace EVRALIX.EFDC.Parameter
{

    public class WindVector : Parameter
    {
        public WindVector(Model model) : base(model, Parameters.WindVector)
        {
            Utilities.InitializeComponent();

            Name  = "Wind Vector";
            Desc  = "Wind Vector";
            Abbr  = "";
            Group = Group.Wind;

            m_NC       = 2;
            m_NK       = 1;
            m_units    = new Units[] { new UnitSpeedMeterPerSecond (), new UnitSpeedFootPerSecond ()};
            m_3D       = View3DType.VectorSurface;
            ViewOpt    = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
        public override float[][] GetPlanViewValues(double time,
                                                    int timeIdx,
                                                    LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // Returns both components for every requested cell at this time, matching m_NC = 2.
            if (time < 0 && m_model.Results.Times != null)
                time = m_model.Results.Times[timeIdx];
            return m_model.WindModule.GetComponents(time, cellIdx);
        }
        public override void BuildVector2DH(ref EFDC_Layer layer, double time, int timeIdx, int lyrOpt, object fixedLevel)
        {
            base.BuildVector2DH(ref layer, time, timeIdx, lyrOpt, fixedLevel);
            // The scale is reset on every rebuild of a vector layer, whatever the user has
            // changed. Layers of any other type are left as the base class built them.
            if (layer is EE_Vector2D)
                (layer as EE_Vector2D).Scale = 4.8f;
        }

        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, 
                                                        ref int timeIdxEnd,
                                                        LayerOptions lyrOpts, 
                                                        int[] cellIdx,
                                                        IODiagnostic m_diag = null)
        {
            float[][][] output     = null;
            double[] times         = m_model.Results.Times;
            // The end index is clamped to the last stored time. For example, an end of 50 with 30
            // stored times becomes 29.
            timeIdxEnd             = times == null ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length-1);
            int nt                 = timeIdxEnd - timeIdxBegin + 1;
            int ni                 = cellIdx == null || cellIdx.Length < 1 ? 1 : cellIdx.Length;

            ArrayResize.Resize3D(ref output, ni, nt, 1);

            //
            int iT;
            float[] values;
            double tCur;

            // Out-of-range ClassOption values, whether negative or past the last series, fall back
            // to series 0.
            int iser = lyrOpts.ClassOption < 0 || lyrOpts.ClassOption >= m_model.WindModule.WSER.Count ? 
                                    0 : lyrOpts.ClassOption;

            if (m_diag != null)
                m_diag.Reset(nt);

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
                {
                     // A single series returns a flat pair, x then y. Its length is computed in
                     // double, so components 3 and 4 give 5.
                     values = m_model.WindModule.WSER[iser].GetComponents(tCur);
                    double sum = 0.0;
                    for (int n = 0; n < 2; ++n)
                        sum += values[n] * values[n];

                    sum = Math.Sqrt(sum);

                    output[0][i][0] = (float)sum;
                }
                else
                {
                    // The per-cell result is component-major: wc[0] holds x and wc[1] holds y, for
                    // each position j in cellIdx.
                    float[][] wc = m_model.WindModule.GetComponents(tCur, cellIdx);
                    // A null at any step discards the whole series.
                    if (wc == null)
                        return null;

                    //
                    for (int j = 0; j < ni; j++)
                    {
                        double sum = 0.0;
                        for (int n = 0; n < 2; ++n)
                            sum += wc[n][j] * wc[n][j];

                        sum = Math.Sqrt(sum);

                        // Only the magnitude is stored, so the time series shows speed and drops
                        // direction.
                        output[j][i][0] = (float)sum;
                    }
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
