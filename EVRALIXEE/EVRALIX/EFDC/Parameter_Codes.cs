/*
 * Defines integer codes for model output quantities. Each code carries a display label in a
 * System.ComponentModel Description attribute, which can be read back through reflection. The
 * codes fall into numeric bands: a sentinel, depth-style scalars at zero and just above, velocity
 * variants in the teens, water quality terms in the 800s, a carbon group in the upper 890s and ice
 * thickness at 901. Every value is assigned explicitly, so adding or reordering members leaves
 * existing codes unchanged.
 */
using System;
using System.ComponentModel;


namespace EVRALIX.EFDC
{
    [Flags]
    public enum Parameter_Codes
    {
        /// <summary>
        /// None sits at -999, far below every real code, so it cannot collide with the small scalar
        /// codes or with -1, which WELe already uses.
        /// </summary>
        [Description("None")]
        None = -999,

        [Description("Water Surface Elevation")]
        WELe = -1, ///< W.S. Elevation

        /// <summary>
        /// Depth takes 0, which is also the default value of an unassigned field of this enum type,
        /// so an unset variable reads as Depth rather than None.
        /// </summary>
        [Description("Water Depth")]
        Depth = 0, ///  Water Depth

        [Description("Sallity")]
        Sallity = 1, ///< Sallity

        [Description("Temperature")]
        Temperature = 2, ///  Temperature

        /// <summary>
        /// The codes jump from 3 to 5. No member has code 4, so casting 4 gives a value that
        /// matches no name and carries no Description.
        /// </summary>
        [Description("Dye")]
        Dye = 3, ///< Dye
        [Description("Toxic")]
        Toxic = 5, ///<  Toxic
        [Description("Solid")]
        Solid = 6, ///< Solid

        /// <summary>
        /// Velocity outputs use the 11 to 17 band, kept apart from the scalar constituents below
        /// 10.
        /// </summary>
        [Description("XY Magitude")]
        VelMag = 11, ///< Vector mag
        [Description("Direction")]
        VelDir = 12, ///< Vector dir
        [Description("X Component")]
        VelX = 13, ///< X
        [Description("Y-Component ")]
        VelY = 14, ///< Y
        [Description("Z-Component ")]
        VelZ = 15, ///< Z
        [Description("XYZ Magnitude ")]
        VelF = 16, ///< F vector
        [Description("Mass Flux")]
        VelFlow = 17,  ///< Volumne flux

        /// <summary>
        /// Water quality terms start at 801 and mostly rise by one. Code 823 has no member, sitting
        /// between WQ_MAC and WQ_TOC.
        /// </summary>
        [Description("Cyanobacteria")]
        WQ_CHC = 801,
        [Description("Diatom Algae")]
        WQ_CHD = 802,
        [Description("Green Algae")]
        WQ_CHG = 803,
        [Description("Ref. Part. Org. Carbon")]
        WQ_ROC = 804,
        [Description("Lab. Part. Org. Carbon")]
        WQ_LOC = 805,
        [Description("Diss. Org. Carbon")]
        WQ_DOC = 806,
        [Description("Ref. Part. Org. Phosphorus")]
        WQ_ROP = 807,
        [Description("Lab. Part. Org. Phosphorus")]
        WQ_LOP = 808,
        [Description("Diss. Org. Phosphorus")]
        WQ_DOP = 809,
        [Description("Total Phosphate")]
        WQ_P4D = 810,
        [Description("Ref. Part. Org. Nitrogen")]
        WQ_RON = 811,
        [Description("Lab. Part. Org. Nitrogen")]
        WQ_LON = 812,
        [Description("Diss. Org. Nitrogen")]
        WQ_DON = 813,
        [Description("Ammonia Nitrogen")]
        WQ_NHX = 814,
        [Description("Nitrate Nitrogen")]
        WQ_NOX = 815,
        [Description("Part. Biogenic Silica")]
        WQ_SUU = 816,
        [Description("Diss. Available Silica")]
        WQ_SAA = 817,
        [Description("Chemical Oxygen Demand")]
        WQ_COD = 818,
        [Description("Dissolved Oxygen")]
        WQ_DOX = 819,
        [Description("Total Active Metal")]
        WQ_TAM = 820,
        [Description("Fecal Coliform Bacteria")]
        WQ_FCB = 821,
        [Description("Macroalgae")]
        WQ_MAC = 822,
        [Description("Total Organic Carbon")]
        WQ_TOC = 824,
        [Description("Total Nitrogen")]
        WQ_TN = 825,
        [Description("Total Phosphorus")]
        WQ_TP = 826,
        [Description("Chlorophyll a")]
        WQ_Chla = 827,
        [Description("Total Organic Nitrogen")]
        WQ_TORN = 828,
        [Description("Total Inorganic Nitrogen")]
        WQ_TION = 829,
        [Description("Total Organic Phosphorus")]
        WQ_TORP = 830,
        /// <summary>
        /// Codes 831 to 848 come in runs of three, ordered cyanobacteria, diatoms, greens, for the
        /// P, N, NP, L, T and net factors in turn.
        /// </summary>
        [Description("P Limit-Cyanobacteria")]
        WQ_LimPC = 831,
        [Description("P Limit-Diatoms")]
        WQ_LimPD = 832,
        [Description("P Limit - Greens")]
        WQ_LimPG = 833,
        [Description("N Limit-Cyanobacteria")]
        WQ_LimNC = 834,
        [Description("N Limit-Diatoms")]
        WQ_LimND = 835,
        [Description("N Limit-Greens")]
        WQ_LimNG = 836,
        [Description("NP Limit-Cyanobacteria")]
        WQ_LimNPC = 837,
        [Description("NP Limit-Diatoms")]
        WQ_LimNPD = 838,
        [Description("NP Limit-Greens")]
        WQ_LimNPG = 839,
        [Description("L Limit-Cyanobacteria")]
        WQ_LimLC = 840,
        [Description("L Limit-Diatoms")]
        WQ_LimLD = 841,
        [Description("L Limit-Greens")]
        WQ_LimLG = 842,
        [Description("T Limit-Cyanobacteria")]
        WQ_LimTC = 843,
        [Description("T Limit-Diatoms")]
        WQ_LimTD = 844,
        [Description("T Limit-Greens")]
        WQ_LimTG = 845,
        [Description("Net Limit-Cyanobacteria")]
        WQ_LimAC = 846,
        [Description("Net Limit-Diatoms")]
        WQ_LimAD = 847,
        [Description("Net Limit-Greens")]
        WQ_LimAG = 848,
        [Description("Trophic State Index")]
        WQ_TSI = 849,

        /// <summary>
        /// From 850 the water quality block continues with particulate, total and macroalgae
        /// quantities through 858.
        /// </summary>
        [Description("Particulate Organic Carbon")]
        WQ_POC = 850,
        [Description("Particulate Organic Phosphorus")]
        WQ_POP = 851,
        [Description("Particulate Organic Nitrogen")]
        WQ_PON = 852,
        [Description("TSS (Inorg + Org)")]
        WQ_TSS_io = 853,
        [Description("Total Kjeldahl Nitrogen")]
        WQ_TKN = 854,
        [Description("Total Dissolved Phosphorus")]
        WQ_TDP = 855,
        [Description("Macroalgae m²")]
        WQ_MAC_m2 = 856,
        [Description("Water Density")]
        WQ_RHO = 857,
        [Description("Macroalgae Biomass")]
        WQ_MAC_Biomass = 858,


        /// <summary>
        /// Codes 896 to 899 form a separate four-member carbon group placed just below the 900s.
        /// </summary>
        [Description("Shoot Carbon")]
        RPEM_Shoot_Carbon = 896,
        [Description("Epiphyte Carbon")]
        RPEM_Epiphyte_Carbon = 897,
        [Description("Root Carbon")]
        RPEM_Root_Carbon = 898,
        [Description("Detritus Carbon")]
        RPEM_Detritus_Carbon = 899,

        /// <summary>
        /// Ice thickness stands alone in the 900s at 901.
        /// </summary>
        [Description("Ice Thickness")]
        IceThickness = 901,
    }
}
