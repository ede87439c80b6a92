/*
 * Registers the CO2 water-quality parameter under Parameters.WQ_CO2, with one component and
 * milligram-per-liter density units in both unit slots.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class CarbonDioxide : WaterQuality
    {
        public CarbonDioxide(EVRALIX.EFDC.Model model)
            : base(model, Parameters.WQ_CO2)
        {
            Name = "CO2";
            Desc = "CARBON DIOXIDE";
            Abbr = "CO2";
            m_units = new Units[] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
            this.m_NC = 1;
        }
    }
}
