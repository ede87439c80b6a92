/*
 * Oil parameter for per-cell density, whose abbreviation is copied from its first unit, kilograms
 * per cubic meter.
 */
namespace EVRALIX.EFDC.Parameter
{

    public class OilDensity : OilParams
    {


        public OilDensity(Model model)
                            : base(model, Parameters.LPT_Density)
        {

            Name = "Oil Density";
            Desc = "Oil Density";
            m_units = new Units[] { new UnitDensityKilogramPerCubicMeter(), new UnitDensityPoundPerCubicFoot() };
            Abbr = m_units[0].Abbr;
        }
    }
}
