/*
 * Defines a dimensionless, single-component model metric that can be shown as a time series, a
 * horizontal plan view or a shaded 3D surface.
 */
using System.Windows.Forms;
using System.Dynamic;
using System.Linq.Expressions;

using EVRALIX.EFDC;

namespace EVRALIX.EFDC.Parameter
{
    public class ChanelIndex : Parameter
    {
        #region Constructors & Destructor

        public ChanelIndex(Model model)
            : base(model, Parameters.ChanelIndex)
        {
            Name = "Channel index"; Desc = "Channel index"; Abbr = "";

            // An m_NK of 1 gives it one layer, unlike parameters that take their layer count from
            // the grid's KC.
            Group = Group.ModelMetrics; m_NC = 1; m_NK = 1;
            m_units = new Units[2] { new UnitDimensionless(), new UnitDimensionless() };
            m_3D = View3DType.SurfaceShade;
            this.ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }
        #endregion
    }
}
