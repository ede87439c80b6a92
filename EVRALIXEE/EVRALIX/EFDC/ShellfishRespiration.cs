/*
 * Holds one shellfish species' respiration option flags and rate parameters, with defaults set by
 * the constructor.
 */
namespace EVRALIX.EFDC
{
    public class ShellfishRespiration
    {
        public int respiration_opt;
        public int temperature_opt;
        public int salinity_opt;
        public int sediment_opt;
        public int dissolved_oxygen_opt;
        public float basal_metabolic_rate;
        public float ref_temperature;
        public float temperature_coeff;
        public float energy_consumption;

        /// <summary>
        /// Among the flags only respiration_opt is set, so the temperature, salinity, sediment and
        /// dissolved oxygen options start at 0.
        /// </summary>
        public ShellfishRespiration()
        {
            this.respiration_opt = 1;
            this.basal_metabolic_rate = 0.00000001f;
            this.ref_temperature = 20.0f;
            this.temperature_coeff = 1.066f;
            this.energy_consumption = 4.82f;
        }
    }
}
