/*
 * Defines three time-varying fields for snow depth, snowfall and ice thickness, each bound to one
 * model series and set up the same way: m_NC and m_NK of 1, a meter and foot unit pair, and a
 * surface-gradient 3D view.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class SnowDepthField: TimeVaryingField
    {
        public SnowDepthField(Model model) : base(model, Parameters.SnowDepthField)
        {
            Name = "Snow_Depth_Time";
            Desc = "Snow Depth";
            Abbr = "";
            // Binds the model's SnowDepth data; the other two classes differ only in this source,
            // their parameter id and their labels.
            m_field = m_model.SnowDepth;

            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
            m_3D = View3DType.SurfaceGradient;
        }
    }
    public class SnowfallField: TimeVaryingField
    {
        public SnowfallField(Model model) : base(model, Parameters.SnowfallField)
        {
            Name = "Snowfall_Time";
            Desc = "Snowfall";
            Abbr = "";
            m_field = m_model.Snowfall;

            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
            m_3D = View3DType.SurfaceGradient;
        }
    }
    public class IceThicknessField: TimeVaryingField
    {
        public IceThicknessField(Model model) : base(model, Parameters.IceThicknessField)
        {
            Name = "Ice_Thickness_Time";
            Desc = "Ice Thickness";
            Abbr = "";
            m_field = m_model.IceThickness;

            m_NC = 1;
            m_NK = 1;
            // Keeps the same meter-then-foot order as the other two classes.
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
            m_3D = View3DType.SurfaceGradient; 
        }
    }
}
