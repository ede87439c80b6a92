/*
 * Supplies wind direction in degrees, measured from the x-axis, taken from the model's wind
 * module. Plan views read one time, either over all cells or over a cell list, and BuildLayer2DH
 * adds an angular color ramp on top of the base layer. Time series walk the stored result times
 * and read either one wind series chosen by the layer options or the module's per-cell directions.
 */
using System;

namespace EVRALIX.EFDC.Parameter
{

    public class WindDirection : Parameter
    {
        public WindDirection(Model model) : base(model, Parameters.WindDirection)
        {
            Utilities.InitializeComponent();

            Name        = "Wind Right(+)/Left(-) (deg)";
            Desc        = "Wind Direction from Right(+)/Left(-) of x-axis (deg)";
            Abbr        = "";
            Group       = Group.Wind;

            m_NC        = 1;
            m_NK        = 1;
            m_units     = new Units[] { new UnitArcDegree(), new UnitArcDegree() };
            m_3D        = View3DType.SurfaceGradient;
            ViewOpt     = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
        public override float[][] GetPlanViewValues(double time,
                                                    int timeIdx,
                                                    LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // A negative time means no explicit time was given, so the stored result time at
            // timeIdx is used instead. Without stored times, the negative value is passed on as
            // is.
            if (time < 0 && m_model.Results.Times != null)
                time = m_model.Results.Times[timeIdx];

            float[] ws = cellIdx == null || cellIdx.Length == 0 ?
                            m_model.WindModule.GetDirection(time) :
                            m_model.WindModule.GetDirection(time, cellIdx);

            return new float[][] {ws};
        }

        public override void BuildLayer2DH(ref EFDC_Layer layer, 
                                            double time, 
                                            int timeIdx,
                                            LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);

            // Only an unedited layer gets the angular ramp, so a ramp the user chose survives a
            // rebuild.
            if (!layer.IsUserChanged)
                layer.ColorRamp = new AngularColorScheme();
        }

        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, 
                                                        ref int timeIdxEnd,
                                                        LayerOptions lyrOpts, 
                                                        int[] cellIdx,
                                                        IODiagnostic m_diag = null)
        {
            float[][][] output     = null;
            double[] times         = m_model.Results.Times;
            // The end index is clamped to the last stored time. For example, begin 5, end 20 and
            // 10 stored times give end 9 and nt 5.
            timeIdxEnd             = times == null ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length-1);
            int nt                 = timeIdxEnd - timeIdxBegin + 1;
            // With no cells the output has a single row, filled from one wind series rather than
            // from the grid.
            int ni                 = cellIdx == null || cellIdx.Length < 1 ? 1 : cellIdx.Length;

            ArrayResize.Resize3D(ref output, ni, nt, 1);

            //
            int iT;
            float[] values;
            double tCur;

            // ClassOption picks the wind series. Any out-of-range value, such as 3 with two
            // series, falls back to series 0.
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
                    // On a stop request, timeIdxEnd is set to the last filled step so the caller
                    // knows how far the output was filled. The array itself keeps its allocated
                    // length.
                    nt         = i;
                    timeIdxEnd = iT-1;
                    break;
                }

                //
                tCur = times[iT];

                //
                if (cellIdx == null || cellIdx.Length == 0)
                    output[0][i][0] = m_model.WindModule.WSER[iser].GetDirection(tCur);
                else
                {
                    values = m_model.WindModule.GetDirection(tCur, cellIdx);
                    // A null result at any step drops everything gathered so far and returns null.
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
