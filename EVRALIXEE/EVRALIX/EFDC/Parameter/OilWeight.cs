/*
 * Oil parameter for areal weight, group density times volume over cell area, in kilograms per
 * square meter for both unit slots.
 */
namespace EVRALIX.EFDC.Parameter
{

    public class OilWeight : OilParams
    {


        public OilWeight(Model model)
                            : base(model, Parameters.LPT_Weight)
        {

            Name = "Oil Weight";
            Desc = "Oil Weight";
            Abbr = "";
            m_units = new Units[] { new ArealDensityKilogramPerSqMeter(), new ArealDensityKilogramPerSqMeter() };
        }
    }
}
