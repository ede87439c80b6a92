/*
 * Declares a dimensionless wind parameter with one component and one layer, shown as "Wind
 * Station" and offered only as a time series. It overrides no value methods, so its values come
 * from the Parameter base class.
 */
using System.Windows.Forms;

namespace EVRALIX.EFDC.Parameter
{
    public class WSER : Parameter
    {

        public WSER(Model model) : base(model, Parameters.WSER)
        {
            Utilities.InitializeComponent();

            Name        = "Wind Station";
            Desc        = "Wind Station #";
            Abbr        = "";
            Group       = Group.Wind;
            m_NC        = 1;
            m_NK        = 1;
            m_units     = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            m_3D        = View3DType.SurfaceGradient;
            ViewOpt    = VIEW_TS;
        }

    }
}
