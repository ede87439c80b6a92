/*
 * Defines plain parameter holders for a shellfish species' growth, excretion, mortality, spawning,
 * eggs and larvae, each with defaults set in its constructor. ShellfishClass and ShellfishGroup
 * each hold one instance of every type here. ShellfishClass.ResizeArraysAlgaes later grows or
 * trims the algae assimilation list to match the model's algae group count.
 */
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public class ShellfishGrowth
    {
        public float assimilation_of_POC;
        /// <summary>
        /// Holds one assimilation value per algae group. Its length comes from nalgae at
        /// construction, and ShellfishClass.ResizeArraysAlgaes pads it with zeros or removes
        /// entries from the end to fit a new count.
        /// </summary>
        public List<float> assimilation_of_algaes;
        public float growth_efficiency;
        public float assimilation_efficiency;

        public ShellfishGrowth(int nalgae)
        {
            this.assimilation_of_POC = 0.5f;
            this.growth_efficiency = 0.7f;
            this.assimilation_efficiency = 0.75f;
            this.assimilation_of_algaes = new List<float>();
            // A zero or negative nalgae leaves the list empty; for example, nalgae of 3 gives
            // three zeros.
            for (int i = 0; i < nalgae; i++)
            {
                this.assimilation_of_algaes.Add(0.0f);
            }
        }
    }

    public class ShellfishExcretion
    {

        public CarbonComponents fraction_of_carbon;
        public SilicaComponents fraction_of_silica;
        public PhosphorusComponents fraction_of_phosphorus;
        public NitrogenComponents fraction_of_nitrogen;

        /// <summary>
        /// Each of the four nutrient fraction sets is built from its own constructor with false
        /// passed in, so the carbon, silica, phosphorus and nitrogen fractions all exist after
        /// construction.
        /// </summary>
        public ShellfishExcretion()
        {
            fraction_of_carbon = new CarbonComponents(false);
            fraction_of_silica = new SilicaComponents(false);
            fraction_of_phosphorus = new PhosphorusComponents(false);
            fraction_of_nitrogen = new NitrogenComponents(false);
        }
    }

    public class ShellfishMortality
    {
        /// <summary>
        /// Must be 1.
        /// </summary>
        public int temperature_dependent_flag;
        public float ref_temperature;
        public float temperature_coeff;
        public float specific_rate;
        public CarbonComponents dead_shellfish;

        public ShellfishMortality()
        {
            // The default of 1 meets the requirement noted on temperature_dependent_flag. The
            // ref_temperature of 20 and temperature_coeff of 1.066 match the defaults in
            // ShellfishRespiration.
            this.temperature_dependent_flag = 1;
            this.ref_temperature = 20.0f;
            this.temperature_coeff = 1.066f;
            this.specific_rate = 0.005f;
            this.dead_shellfish = new CarbonComponents(false);
        }
    }

    public class ShellfishSpawning
    {
        public int spawning_flag;
        public float min_dry_weight;
        public float min_temperature;
        public float min_cumulative_reproductive_biomass;

        public ShellfishSpawning()
        {
            this.spawning_flag = 1;
            this.min_dry_weight = 0.3f;
            this.min_temperature = 23.0f;
            this.min_cumulative_reproductive_biomass = 0.5f;
        }
    }

    public class ShellfishEggs
    {
        public float dry_weight;
        public float caloric_content;
        public float min_temp_to_survive;
        public float max_temp_to_survive;
        public float min_salt_to_survive;
        public float max_salt_to_survive;

        /// <summary>
        /// The survival windows default to 27.5 to 32.5 for temperature and 10 to 27.5 for
        /// salinity, each kept as a separate minimum and maximum.
        /// </summary>
        public ShellfishEggs()
        {
            this.dry_weight = 0.000013f;
            this.caloric_content = 6133.0f;
            this.min_temp_to_survive = 27.5f;
            this.max_temp_to_survive = 32.5f;
            this.min_salt_to_survive = 10.0f;
            this.max_salt_to_survive = 27.5f;
        }
    }
    public class ShellfishLarvae
    {
        public float fraction_hatched;
        public float fraction_to_spat_survival;
        public float fraction_recruited_per_spawn;
        public float life_span;

        public ShellfishLarvae()
        {
            this.fraction_hatched = 0.3f;
            this.fraction_to_spat_survival = 0.00000001f;
            this.fraction_recruited_per_spawn = 0.3f;
            this.life_span = 15.0f;
        }
    }
}
