using System.Windows.Forms;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Editable per-cell wind sheltering coefficient; it is the same at all times.
    /// </summary>
    public class WindShelter : Parameter
    {

        public WindShelter(Model model) : base(model, Parameters.WindShelter)
        {
            Utilities.InitializeComponent();

            Name  = "Sheltering Coefficient";
            Desc  = "Sheltering Coefficient";
            Abbr  = "";
            Group = Group.Wind;

            m_editable  = true;
            m_NC        = 1;
            m_NK        = 1;
            m_units     = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            m_3D        = View3DType.SurfaceGradient;
            ViewOpt     = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override float[][] GetPlanViewValues(double time,
                                                    int timeIdx,
                                                    LayerOptions lyrOpts, int[] cellIdx = null)
        {

            float[] sc = m_model.WindModule.Sheltering;

            // When no sheltering array exists no layer values are returned.
            return sc == null ? null : new float[][] { sc };
        }
    }
}
