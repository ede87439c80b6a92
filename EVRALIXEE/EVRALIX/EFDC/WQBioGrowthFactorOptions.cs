using System.ComponentModel;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Specify what coefficient should be plotted in terms of biological growth limitation
    /// </summary>
    public enum WQBioGrowthFactorOptions
    {
        /// <summary>
        /// Constant Net Growth Factor
        /// </summary>
        [Description("Net Growth Factor")]
        Net_Growth_Factor,

        /// <summary>
        /// Light Growth Limitation
        /// 光照限制
        /// </summary>
        [Description("Light Limitation")]
        Light_Limitation,

        /// <summary>
        /// Temperature Growth Limitation
        /// </summary>
        [Description("Temperature Limitation")]
        Temperature_Limitation,

        /// <summary>
        /// Limiting Nutrient Phosphorus or Nitorgen
        /// 限制营养磷或氮
        /// </summary>
        [Description("Limiting Nutrient: P or N")]
        Limiting_Nutrient_PorN,

        /// <summary>
        /// Phosphorous Limitation
        /// 磷限制
        /// </summary>
        [Description("Phosphorous Limitation")]
        Phosphorous_Limitation,

        /// <summary>
        /// Nitrogen Limitation
        /// 氮的限制
        /// </summary>
        [Description("Nitrogen Limitation")]
        Nitrogen_Limitation,
        /// <summary>The options 007 frmViewOpt names that have no member above.</summary>
        Salinity,
        Silica,
        /// <summary>The options 007's calibration, extraction, profile and balance forms name that have no member above.</summary>
        Activity = 101,
        AlgaeEffect = 102,
        Average = 103,
        Default = 104,
        DissolvedOxygen = 105,
        None = 106,
        Oxygen = 107,
        T2_MortalityMax = 108,
        T3_EC50Max = 109,
        Thetamin = 110,
        Total = 111,
        VelocityMagnitude = 112,
        WaterDepth = 113
    }
}
