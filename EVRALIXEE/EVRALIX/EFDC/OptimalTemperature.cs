/*
 * Holds an optimal temperature range of 20 to 25 by default, with a lower coefficient of 0.010 and
 * an upper coefficient of 0.020.
 */
namespace EVRALIX.EFDC
{
    public class OptimalTemperature
    {
        public float lower_temperature;
        public float upper_temperature;
        public float lower_coefficient;
        public float upper_coefficient;
        public OptimalTemperature()
        {
            lower_temperature = 20.0f;
            upper_temperature = 25.0f;
            lower_coefficient = 0.010f;
            upper_coefficient = 0.020f;
        }
    }
}
