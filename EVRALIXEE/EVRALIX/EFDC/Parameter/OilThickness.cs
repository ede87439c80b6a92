/*
 * Oil parameter for the thickness mode, which GetOilData scales to millimeters; its units are
 * millimeter and inch.
 */
namespace EVRALIX.EFDC.Parameter
{

    public class OilThickness : OilParams
    {
        public OilThickness(Model model)
                            : base(model, Parameters.LPT_Thickness)
        {
            Name = "Oil Thickness";
            Desc = "Oil Thickness";
            Abbr = "";
            m_units = new Units[] { new UnitLengthMillimeter(), new UnitLengthInch() };
        }
    }
}
