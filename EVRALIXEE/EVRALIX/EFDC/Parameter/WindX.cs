/*
 * Gives the x component of wind per cell as a one-layer value set, in m/s or knots. GetValues
 * reads both components for the whole grid at the given time, used as is, and then copies the x
 * row for the requested cells.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class WindX : Parameter
    {
        public WindX(Model model) : base(model, Parameters.WindX)
        {
            Utilities.InitializeComponent();

            Name  = "Wind X";
            Desc  = "EFDC X Component Wind (m/s)";
            Abbr  = "WND_X";
            Group = Group.Wind;

            m_NC        = 1;
            m_NK        = 1;
            m_out       = null;
            m_units     = new Units[] { new UnitSpeedMeterPerSecond(), new UnitSpeedKnot() };
            m_ValidMin  = 0.0f;
            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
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
                // wc[0] is indexed by cell number while result is indexed by position, so the
                // return value has shape [1][nstep][1].
                result[i][0] = wc[0][c];
            }
            return new float[][][] {result};
        }
    }
}
