/*
 * Oil parameter for drifter volume divided by cell area, with cubic meters per square meter in
 * both unit slots.
 */
namespace EVRALIX.EFDC.Parameter
{

    public class OilVolume_Thickness : OilParams
    {
        public OilVolume_Thickness(Model model)
                 : base(model, Parameters.LPT_Volume_Thickness)
        {
            Name = "Oil Volume / Thickness";
            Desc = "Oil Volume / Thickness";
            Abbr = "";
            m_units = new Units[] { new UnitVolumeCubicMeterPerSquareMeter(), new UnitVolumeCubicMeterPerSquareMeter() };

        }
    }
}
