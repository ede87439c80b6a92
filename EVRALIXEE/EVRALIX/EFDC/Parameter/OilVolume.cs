/*
 * Oil parameter for summed drifter volume per cell, named oil plume, in cubic meters or gallons.
 */
namespace EVRALIX.EFDC.Parameter
{

    public class OilVolume : OilParams
    {
        public OilVolume(Model model)
                    : base(model, Parameters.LPT_Volume)
        {

            Name = "Oil Plume";
            Desc = "Oil Plume";
            Abbr = "";
            m_units = new Units[] { new UnitVolumeCubicMeter(), new UnitVolumeGallon() };
        }
    }
}
