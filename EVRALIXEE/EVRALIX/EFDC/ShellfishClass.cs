using System;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// A convenience class for shellfish simulations. The user can choose to either 
    /// simulate a single shellfish population or multiple populations.
    /// </summary>
    public class ShellfishClass : WaterColumnClass
    {
        /// <summary>
        /// Defaults for these scalars are set in the first constructor; initial_conditions stays
        /// zero unless copied from a group.
        /// </summary>
        public float length_weight_factor;
        public float length_weight_exponent;
        public float density_ratio;
        public float dry_meat_carbon;
        public float dry_meat_caloric;
        public float initial_conditions;

        /// <summary>
        /// Stoichiometry for conversions of different types of carbon or nitrogen compounds
        /// into mass for all types of shellfish.
        /// </summary>
        public Stoichiometry stoichiometry;

        public ShellfishFiltration filtration;

        public ShellfishRespiration respiration;

        public ShellfishGrowth growth;

        /// <summary>
        /// Excretion fractions for live shellfish.
        /// </summary>
        public ShellfishExcretion excretion;

        public ShellfishMortality mortality;

        public ShellfishSpawning spawning;

        public ShellfishEggs eggs;

        public ShellfishLarvae larvae;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="nalgae">number of algae groups</param>
        public ShellfishClass(int id, int nalgae = 0) : base(id)
        {
            this.length_weight_factor = 77.9f;
            this.length_weight_exponent = 0.291f;
            this.density_ratio = 1.0f;
            this.dry_meat_carbon = 0.4f;
            this.dry_meat_caloric = 6100.0f;
            this.stoichiometry = new Stoichiometry();
            this.filtration = new ShellfishFiltration();
            this.respiration = new ShellfishRespiration();
            this.growth = new ShellfishGrowth(nalgae);
            this.excretion = new ShellfishExcretion();
            this.mortality = new ShellfishMortality();
            this.spawning = new ShellfishSpawning();
            this.eggs = new ShellfishEggs();
            this.larvae = new ShellfishLarvae();
        }

        /// <summary>
        /// Chains to the nalgae = 0 constructor, then replaces every sub-object with the group's
        /// own instance, so the class and the group share those objects and an edit through either
        /// is seen by both.
        /// </summary>
        public ShellfishClass(int id, ShellfishGroup grp) : this(id, 0)
        {
            Name = grp.name;
            // density_ratio is not copied from the group and keeps the 1.0 default.
            length_weight_factor = grp.length_weight_factor;
            length_weight_exponent = grp.length_weight_exponent;
            dry_meat_carbon = grp.dry_meat_carbon;
            dry_meat_caloric = grp.dry_meat_caloric;
            initial_conditions = grp.initial_conditions;
            this.stoichiometry = grp.stoichiometry;
            this.filtration = grp.filtration;
            this.respiration = grp.respiration;
            this.growth = grp.growth;
            this.excretion = grp.excretion;
            this.mortality = grp.mortality;
            this.spawning = grp.spawning;
            this.eggs = grp.eggs;
            this.larvae = grp.larvae;
        }

        /// <summary>
        /// resize the algae assimilation list when the number of algae groups is known
        /// </summary>
        /// <param name="nalgae"></param>
        public void ResizeArraysAlgaes(int nalgae)
        {
            if (this.growth.assimilation_of_algaes.Count < nalgae)
            {
                for (int i = this.growth.assimilation_of_algaes.Count; i < nalgae; i++)
                {
                    this.growth.assimilation_of_algaes.Add(0.0f);
                }
            }
            else if (this.growth.assimilation_of_algaes.Count > nalgae)
            {
                // Removes the last element each pass, so the remaining entries keep their
                // positions.
                for (int i = this.growth.assimilation_of_algaes.Count; i > nalgae; i--)
                {
                    this.growth.assimilation_of_algaes.RemoveAt(i - 1);
                }
            }
        }

        /// <summary>
        /// Return a string representation of the object suitable for listing 
        /// in controls and list boxes
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return NameWithUnits();
        }
    }
}
