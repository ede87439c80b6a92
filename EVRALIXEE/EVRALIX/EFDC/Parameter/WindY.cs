/*
 * Gives the y component of wind per cell as a one-layer value set, with m/s and knot units and a
 * valid minimum of 0. GetValues fetches all components for the grid at the given time and copies
 * row 1 into one value for each requested cell.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class WindY : Parameter
    {

        public WindY(Model model) : base(model, Parameters.WindY)
        {
            Utilities.InitializeComponent();

            Name  = "Wind Y";
            Desc  = "EFDC Y Component Wind (m/s)";
            Abbr  = "WND_Y";
            Group = Group.Wind;

            m_NC        = 1;
            m_NK        = 1;
            m_out       = null;
            m_units     = new Units[] { new UnitSpeedMeterPerSecond(), new UnitSpeedKnot() };
            m_ValidMin  = 0.0f;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
            m_3D = View3DType.SurfaceGradient;
        }
        public override float[][][] GetValues(double time, 
                                              int timeIdx, int[] cellIdx = null)
        {
            float[][] wc = m_model.WindModule.GetComponents(time);
            int nstep = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] result = ArrayResize.New<float>(nstep, 1);
            int c;
            for (int i = 0; i < nstep; i++)
            {
                c = cellIdx == null ? i : cellIdx[i];
                // With no cellIdx, position and cell number are the same, so result[i] is wc[1][i]
                // for i from 0 to LC-1.
                result[i][0] = wc[1][c];
            }
            return new float[][][] {result};
        }
    }
}
