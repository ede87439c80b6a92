/*
 * Registers the WQ_RHO water quality parameter with its display names and one output component in
 * kilograms per cubic metre, keeping WaterQuality's value reading unchanged.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class WaterDensity:WaterQuality
    {
        public WaterDensity(Model model)
            : base(model, Parameters.WQ_RHO)
        {
            Name = "Water Density";
            Desc = "Water Density";
            Abbr = "WD";

            m_NC = 1;
            m_units = new Units[] { new UnitDensityKilogramPerCubicMeter(), new UnitDensityKilogramPerCubicMeter() };
        }
    }
}
