/*
 * Carries one shellfish species' parameters in a flat form used by ShellfishData, mirroring the
 * fields of ShellfishClass. Each constructor fills defaults. The ShellfishClass overload then
 * copies that class's scalar values and takes its component objects by reference, so the group and
 * the class share the same filtration, respiration, growth and other component instances.
 */
namespace EVRALIX.EFDC
{
    public class ShellfishGroup
    {
        public string name;
        public int index;
        public float dry_meat_carbon;
        public float density_ratio;
        public float dry_meat_caloric;
        public float length_weight_factor;
        public float length_weight_exponent;
        public float initial_conditions;

        public Stoichiometry stoichiometry;
        public ShellfishFiltration filtration;
        public ShellfishRespiration respiration;
        public ShellfishGrowth growth;
        public ShellfishExcretion excretion;
        public ShellfishMortality mortality;
        public ShellfishSpawning spawning;
        public ShellfishEggs eggs;
        public ShellfishLarvae larvae;

        /// <summary>
        /// Chains to the parameterless constructor for every other default, then adds a growth
        /// object whose algae assimilation list holds nalgae zeros.
        /// </summary>
        public ShellfishGroup(int nalgae=0) : this()
        {
            growth = new ShellfishGrowth(nalgae);
        }

        public ShellfishGroup()
        {
            this.name = "New Species1";
            this.index = 1;
            this.dry_meat_carbon = 0.4f;
            this.density_ratio = 1.0f;
            this.dry_meat_caloric = 5210.0f;
            this.length_weight_factor = 77.9f;
            this.length_weight_exponent = 0.291f;
            this.stoichiometry = new Stoichiometry();
            this.filtration = new ShellfishFiltration();
            this.respiration = new ShellfishRespiration();
            this.excretion = new ShellfishExcretion();
            this.mortality = new ShellfishMortality();
            this.spawning = new ShellfishSpawning();
            this.eggs = new ShellfishEggs();
            this.larvae = new ShellfishLarvae();
        }

        /// <summary>
        /// Does not chain to the parameterless constructor. The defaults below are written first
        /// and then mostly overwritten from cls, which leaves density_ratio at 1.0 and index at 1
        /// because neither is copied.
        /// </summary>
        public ShellfishGroup(ShellfishClass cls)
        {
            this.name = "New Species2";
            this.index = 1;
            this.dry_meat_carbon = 0.4f;
            this.density_ratio = 1.0f;
            this.dry_meat_caloric = 5210.0f;
            this.length_weight_factor = 77.9f;
            this.length_weight_exponent = 0.291f;

            this.name = cls.Name;
            this.length_weight_factor = cls.length_weight_factor;
            this.length_weight_exponent = cls.length_weight_exponent;
            this.dry_meat_carbon = cls.dry_meat_carbon;
            this.dry_meat_caloric = cls.dry_meat_caloric;
            this.stoichiometry = cls.stoichiometry;
            // These are reference assignments: changing filtration.max_filtration_rate through
            // this group also changes it on cls.
            this.filtration = cls.filtration;
            this.respiration = cls.respiration;
            this.growth = cls.growth;
            this.excretion = cls.excretion;
            this.mortality = cls.mortality;
            this.spawning = cls.spawning;
            this.eggs = cls.eggs;
            this.larvae = cls.larvae;
            // The starting value comes from cls.IC, not from cls.initial_conditions.
            this.initial_conditions = cls.IC;
        }
    }
}
