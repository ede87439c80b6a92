/*
 * Builds a snapshot of the shellfish species list. The parameterless constructor starts with one
 * species and an empty list. The model overload wraps each ShellfishClass of the model's shellfish
 * module in a ShellfishGroup, then copies the water-quality interaction flag from that module.
 */
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public class ShellfishData
    {
        public float version;
        public int number_of_species;
        public int wq_interact_flag;
        public int initial_flag;

        public List<ShellfishGroup> species;

        public ShellfishData()
        {
            this.version = 1;
            this.number_of_species = 1;
            this.species = new List<ShellfishGroup>();
        }

        public ShellfishData(Model model) : this()
        {
            if (model != null)
            {
                ShellfishModule shellfish = model.SFLModule;

                this.species.Clear();

                foreach (ShellfishClass cls in shellfish.Classes)
                {
                    this.species.Add(new ShellfishGroup(cls));
                }

                // Counted after the loop, so it matches the species list just built from the
                // module.
                this.number_of_species = this.species.Count;
                this.wq_interact_flag = shellfish.ISHFWQ;
            }
            else
            {
                this.species = new List<ShellfishGroup>();
            }

        }
    }
}
