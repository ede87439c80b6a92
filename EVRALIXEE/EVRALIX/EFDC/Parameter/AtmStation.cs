/*
 * Defines an atmospheric parameter with one class and one layer, offered in plan view and as a 3D
 * surface gradient; its name uses the same resource key as ASER.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class AtmStation : Parameter
    {
        public AtmStation(Model model) : base(model, Parameters.AtmStation)
        {
            this.Name = ResourcesText.GetStringEx("EFDC_PARAMETER_ASER_NAME");
            this.Desc = ResourcesText.GetStringEx("common_wind_speed");
            this.Abbr = "";
            this.Group = Group.Atmospheric;

            this.m_NC = 1;
            this.m_NK = 1;

            this.m_3D = View3DType.SurfaceGradient;

            this.ViewOpt = VIEW_2DH | VIEW_3D;
        }

    }
}
