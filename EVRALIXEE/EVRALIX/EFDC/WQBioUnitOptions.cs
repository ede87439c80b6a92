using System.ComponentModel;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// 生物生长的结果单位
    /// </summary>
    public enum WQBioUnitOptions
    {
        /// <summary>
        /// mg碳/l
        /// </summary>
        [Description("mg C/L")]
        mg_C_Per_L,

        /// <summary>
        /// ug叶绿素-a/l
        /// </summary>
        [Description("ug Chl-a/L")]
        ug_Chla_Per_L,

        /// <summary>
        /// g碳/平方米
        /// </summary>
        [Description("g C/m²")]
        g_C_Per_m2,

        /// <summary>
        /// mg叶绿素-a/平方米
        /// </summary>
        [Description("mg Chl-a/m²")]
        mg_Chla_Per_m2,

        /// <summary>
        /// g生物量/平方米
        /// </summary>
        [Description("g Biomass/m²")]
        g_Biomass_Per_m2,
        /// <summary>The options 007 frmViewOpt names that have no member above.</summary>
        BioMassPerVolume_gC,
        BioMassPerVolume_mg,
        BioMassPerVolume_ugC,
        Daily,
        /// <summary>The options 007's calibration, extraction, profile and balance forms name that have no member above.</summary>
        CELLS = 101,
        Default = 102,
        FBMAG_DD = 103,
        LOG_CELLS = 104,
        LOG_MG_M2 = 105,
        MGC_M2 = 106,
        MG_M2 = 107,
        NORM_DOC = 108,
        PtPerLiter = 109,
        SAV_DD = 110,
        SFBMAG_DD = 111,
        T1_Dissociated = 112,
        T1_SodiumCyanate = 113,
        T1_Total = 114,
        biomass_decay = 115,
        biomass_grow = 116
    }
}
