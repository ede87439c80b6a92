/*
 * Registers a wind parameter for station locations, with one component and one layer, shown only
 * in 2D plan and 3D views. It sets no units and no value methods of its own.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class WindStation : Parameter
    {
        public WindStation(Model model) : base(model, Parameters.WindStation)
        {
            Utilities.InitializeComponent();

            Name        = "Wind Station";
            Desc        = "Wind Station Locations";
            Abbr        = "";
            Group       = Group.Wind;

            m_NC        = 1;
            m_NK        = 1;
            m_3D        = View3DType.SurfaceGradient;
            ViewOpt     = VIEW_2DH|VIEW_3D;
        }
    }
}
