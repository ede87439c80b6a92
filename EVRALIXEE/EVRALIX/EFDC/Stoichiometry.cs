/*
 * Holds stoichiometry settings with defaults of 0.2 for nitrogen to carbon, 1.0 for the factor
 * that modifies C to P, and 0.36 for silica to carbon.
 */
namespace EVRALIX.EFDC
{
    public class Stoichiometry
    {
        public float nitrogen_to_carbon_ratio;
        public float factor_to_modify_C_to_P_ratio;
        public float silica_to_carbon_ratio;
        public Stoichiometry()
        {
            nitrogen_to_carbon_ratio = 0.2f;
            factor_to_modify_C_to_P_ratio = 1.0f;
            silica_to_carbon_ratio = 0.36f;
        }
    }
}
