namespace EVRALIX.EFDC
{
    /// <summary>
    /// Filtration settings; option flags not set in the constructor default to 0 (linear form).
    /// </summary>
    public class ShellfishFiltration
    {
        /// <summary>
        /// Controls whether individual components (temperature, salinity, sediment, 
        /// dissolved oxygen) contributions to the maximum filtration rate are determined by 
        /// 
        /// 0=linear equations (eqs. 12-13, 18-19 or 24-25), or 
        /// 1=optimum plus a power function (eqs. 14 - 16, 20 - 22 or 26 - 28).  
        /// The model uses the option when this variable is set to 1, to receive more information regarding terms 
        /// and parameters within these equations refer to Section 3.2.1 of the EFDC Filter-Feeder State Variable Technical Report (HERE).
        /// </summary>
        public int max_filtration_opt;

        /// <summary>
        /// Controls whether individual components (temperature, salinity, sediment, 
        /// dissolved oxygen) contributions to the maximum filtration rate are determined by 
        /// 
        /// 0=linear equations (eqs. 12-13, 18-19 or 24-25), or 
        /// 1=optimum plus a power function (eqs. 14 - 16, 20 - 22 or 26 - 28).  
        /// The model uses the option when this variable is set to 1, to receive more information regarding terms 
        /// and parameters within these equations refer to Section 3.2.1 of the EFDC Filter-Feeder State Variable Technical Report (HERE).
        /// </summary>
        public int temperature_opt;
        /// <summary>
        /// Controls whether individual components (temperature, salinity, sediment, 
        /// dissolved oxygen) contributions to the maximum filtration rate are determined by 
        /// 
        /// 0=linear equations (eqs. 12-13, 18-19 or 24-25), or 
        /// 1=optimum plus a power function (eqs. 14 - 16, 20 - 22 or 26 - 28).  
        /// The model uses the option when this variable is set to 1, to receive more information regarding terms 
        /// and parameters within these equations refer to Section 3.2.1 of the EFDC Filter-Feeder State Variable Technical Report (HERE).
        /// </summary>
        public int salinity_opt;
        /// <summary>
        /// Controls whether individual components (temperature, salinity, sediment, 
        /// dissolved oxygen) contributions to the maximum filtration rate are determined by 
        /// 
        /// 0=linear equations (eqs. 12-13, 18-19 or 24-25), or 
        /// 1=optimum plus a power function (eqs. 14 - 16, 20 - 22 or 26 - 28).  
        /// The model uses the option when this variable is set to 1, to receive more information regarding terms 
        /// and parameters within these equations refer to Section 3.2.1 of the EFDC Filter-Feeder State Variable Technical Report (HERE).
        /// </summary>
        public int sediment_opt;
        /// <summary>
        /// Controls whether individual components (temperature, salinity, sediment, 
        /// dissolved oxygen) contributions to the maximum filtration rate are determined by 
        /// 
        /// 0=linear equations (eqs. 12-13, 18-19 or 24-25), or 
        /// 1=optimum plus a power function (eqs. 14 - 16, 20 - 22 or 26 - 28).  
        /// The model uses the option when this variable is set to 1, to receive more information regarding terms 
        /// and parameters within these equations refer to Section 3.2.1 of the EFDC Filter-Feeder State Variable Technical Report (HERE).
        /// </summary>
        public int dissolved_oxygen_opt;
        /// <summary>
        /// The constructor gives non-zero defaults to max_filtration_opt, temperature_opt and every
        /// rate field below; salinity_opt, sediment_opt and dissolved_oxygen_opt stay 0.
        /// </summary>
        public float max_filtration_rate;
        public float temperature_optimal;
        public float temperature_effect;
        public float halved_rate_salinity;
        public float one_half_rate_DO;
        public float one_fourth_rate_DO;

        public ShellfishFiltration()
        {
            this.max_filtration_opt = 1;
            this.temperature_opt = 1;
            this.max_filtration_rate = 0.55f;
            this.temperature_optimal = 27.0f;
            this.temperature_effect = 0.015f;
            this.halved_rate_salinity = 7.5f;
            this.one_half_rate_DO = 1.0f;
            this.one_fourth_rate_DO = 0.7f;
        }
    }
}
