/*
 * Holds nitrogen, phosphorus and silica ratios to carbon as plain fields, with defaults of 0.2,
 * 0.02 and 0.36.
 */
namespace EVRALIX.EFDC
{
    public class Stoichiometry_Zoo
    {
        public float nitrogen_to_carbon_ratio;
        public float phosphorus_to_carbon_ratio;
        public float silica_to_carbon_ratio;
        public Stoichiometry_Zoo()
        {
            nitrogen_to_carbon_ratio = 0.2f;
            phosphorus_to_carbon_ratio = 0.02f;
            silica_to_carbon_ratio = 0.36f;
        }
    }
}
