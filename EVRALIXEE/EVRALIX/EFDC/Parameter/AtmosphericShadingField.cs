/*
 * Exposes the model's AtmShading data as one unitless time-varying field, drawn in 3D as a surface
 * gradient.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class AtmosphericShadingField : TimeVaryingField
    {
        public AtmosphericShadingField(Model model) : base(model, Parameters.ShadingField)
        {
            Name = "Atmospheric_Shading";
            Desc = "Atmospheric shading factor";
            Abbr = "";
            m_field = m_model.AtmShading;

            m_NC = 1;
            m_NK = 1;
            // Both unit entries are dimensionless, unlike the length fields, which pair meters
            // with feet.
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            m_3D = View3DType.SurfaceGradient;
        }
    }
}
