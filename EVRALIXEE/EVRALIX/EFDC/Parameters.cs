/*
 * Gives each displayable or editable quantity a fixed integer code, most of them paired with a
 * DescriptionAttribute label from System.ComponentModel, which this using brings in. Codes are
 * grouped by range: grid in the 100s, water level in the 300s, model data in the 600s,
 * constituents from 1001, and so on up to the 9800s and 9901. In several places the listing order
 * does not follow the numbers, so only the value identifies a member. The enum has no methods or
 * state. A label can only be had by reading the attribute through reflection on the member's
 * field, and a number of members carry none.
 */
using System.ComponentModel;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Catalogue of displayable and editable quantities. The numeric codes are fixed, so an
    /// existing value must never be renumbered or reused. The Description text is only the menu and
    /// legend label. Codes are grouped by hundreds (for example 100s for the grid and 300s for
    /// water level) but are not in order inside a group, so place new members by value, not by
    /// position.
    /// </summary>
    public enum Parameters
    {
        /// <summary>
        /// Default value of the enum, so an unset or uninitialised field reads as None rather than
        /// as a real quantity.
        /// </summary>
        None = 0,
        #region Grid
        /// <summary>
        /// Grid group uses codes 101 to 115. Codes 104 and 105 are not used.
        /// </summary>
        [Description("Model Grid")]
        Grid = 101,

        /// <summary>
        /// Codes 102 and 103 follow Grid directly, then the next member jumps to 106. Casting 104
        /// or 105 to Parameters still compiles and runs, but Enum.IsDefined reports the result as
        /// not defined and ToString prints just the number.
        /// </summary>
        [Description("Cell Masks")]
        GridMask = 102,

        [Description("Connections")]
        GridConnection = 103,

        [Description("Channel Modifier")]
        ChannelModifier = 106,

        [Description("Orthogonal Deviation")]
        GridOrtho = 107,

        [Description("Cell Angle")]
        GridAngle = 108,

        [Description("Cell Indices")]
        CellIndices = 109,

        [Description("Cell Connectors")]
        CellConnectors = 110,

        /// <summary>
        /// SGZ and GVC are used as they stand in the labels.
        /// </summary>
        [Description("SGZ Bottom")]
        SGZBottom = 111,
        [Description("SGZ Layers")]
        SGZLayers = 112,
        [Description("GVC Layers")]
        GVCLayers = 113,

        [Description("MPI Subdomain")]
        MPISubdomain = 114,
        /// <summary>
        /// The label shown for MPIActiveCells is "MPI Balance", not a wording of its name. A search
        /// by label text for "Active Cells" will not find this member.
        /// </summary>
        [Description("MPI Balance")]
        MPIActiveCells = 115,
        #endregion

        /// <summary>
        /// Water-level group uses codes 301 to 313. OvertoppingFlow takes 308 even though it is
        /// listed before 306 and 307, so the listing order does not match the numbers.
        /// </summary>
        [Description("Water Surface Elevation")]
        WaterElevation = 301,

        [Description("Water Depth")]
        WaterDepth = 302,

        /// <summary>
        /// The blank line below does not detach the attribute. It still applies to WetDryCell, the
        /// next declaration.
        /// </summary>
        [Description("Wet/Dry Cells")]
        
        WetDryCell = 303,

        [Description("Total Head")]
        TotalHead = 304,

        [Description("Overtopping Head")]
        OvertoppingHead = 305,

        [Description("Overtopping Flow")]
        OvertoppingFlow = 308,

        [Description("Hazard Area Extents")]
        HazardAreaExtents = 306,

        [Description("Area Extents")]
        AreaExtents = 307,

        /// <summary>
        /// No member uses 309, 310 or 311, so the water-level values are 301 to 308 and then 312
        /// and 313. Casting any of the three skipped numbers gives an undefined value.
        /// </summary>
        [Description("Tidal Amplitude")]
        TidalAmplitude = 312,

        [Description("Tidal Phase")]
        TidalPhase = 313,

        // Boundary 
        [Description("Boundaries")]
        Boundaries = 400,

        /// <summary>
        /// The boundary members BC_QSUM to BC_QPBN (401 to 407) have no Description attribute.
        /// Anything that reads DescriptionAttribute to build a label will find none for these
        /// codes.
        /// </summary>
        BC_QSUM = 401,

        BC_QNBCS = 402,

        BC_QGW = 403,

        BC_QPBS = 404,

        BC_QPBW = 405,

        BC_QPBE = 406,

        /// <summary>
        /// Enum.GetValues returns members sorted by value, not by listing. These boundary codes
        /// therefore come between Boundaries (400) and WindWeight (501) in that array, whatever
        /// order they are declared in.
        /// </summary>
        BC_QPBN = 407,

        // Atmospheric
        [Description("Wind Weighting")]
        WindWeight = 501,

        /// <summary>
        /// Atmospheric codes mostly run 501 to 521. WindFetch (554), WindStation (555),
        /// GroundwaterMap (553) and SEDZLJ (556) sit in the 550s instead.
        /// </summary>
        [Description("Wind Shelter")]
        WindShelter = 502,

        [Description("Wind Speed")]
        WindSpeed = 503,

        [Description("Wind Direction")]
        WindDirection = 504,

        [Description("Wind Vector")]
        WindVector = 505,

        [Description("X-Wind")]
        WindX = 506,

        [Description("Y-Wind")]
        WindY = 507,

        /// <summary>
        /// Because GetValues sorts by value, WindFetch and WindStation come after every 500 to 521
        /// member and after GroundwaterMap (553). They do not come here between WindY (507) and
        /// AtmWeight (510).
        /// </summary>
        [Description("Wind Fetch")]
        WindFetch = 554,

        [Description("Wind Station")]
        WindStation = 555,

        /// <summary>
        /// Codes 508 and 509 have no member. The atmospheric weighting series starts at 510, so
        /// casting 508 gives an undefined value.
        /// </summary>
        [Description("Atmospheric Weighting")]
        AtmWeight = 510,

        [Description("Shading Factors")]
        AtmShading = 511,

        [Description("Barometric Pressure")]
        AtmPressure = 512,

        [Description("Dry Bulb Temperature")]
        AtmTemp = 513,

        [Description("Relative Humidity")]
        AtmHumidity = 514,

        /// <summary>
        /// "Precipitation" is also the label of Precipitation (5007). A lookup from label text back
        /// to a member cannot tell these two apart.
        /// </summary>
        [Description("Precipitation")]
        AtmRainfall = 515,

        [Description("ATM Evaporation")]
        AtmEvaporation = 516,

        [Description("Solar Radiation")]
        AtmSolarRadiation = 517,

        [Description("Cloud Cover")]
        AtmCloudCover = 518,

        [Description("ATM Station")]
        AtmStation = 519,

        /// <summary>
        /// Rainfall (520) and AtmRainfall (515) are separate codes with different labels.
        /// "Precipitation" is AtmRainfall's label, so a rainfall series has to be matched by code
        /// rather than by the word in its label.
        /// </summary>
        [Description("Rainfall")]
        Rainfall = 520,

        [Description("Evaporation")]
        Evaporation = 521,

        /// <summary>
        /// Spatial field layers use the 5000 range, separate from the 500-range atmospheric series
        /// above. Several labels here repeat labels used elsewhere: "Precipitation", and "Ice
        /// Thickness" on IceThickness (1211). Convert from member to label, not from label to
        /// member.
        /// </summary>
        [Description("Topography")]
        Topography = 5001,
        [Description("Roughness")]
        Roughness = 5002,
        [Description("Vegetation")]
        Vegetation = 5003,
        [Description("Groundwater")]
        Groundwater = 5004,
        [Description("Wind")]
        WindField = 5005,
        [Description("Pressure")]
        PressureField = 5006,
        [Description("Precipitation")]
        Precipitation = 5007,
        [Description("Evapotranspiration")]
        Evapotranspiration = 5008,
        /// <summary>
        /// "Wind shelter" differs from WindShelter's "Wind Shelter" (502) only in letter case. An
        /// ordinal string comparison treats the two labels as different, while a case-insensitive
        /// comparison treats them as equal.
        /// </summary>
        [Description("Wind shelter")]
        WindShelterField = 5009,
        [Description("Atmospheric shading")]
        ShadingField = 5010,
        [Description("Snow Depth")]
        SnowDepthField = 5011,
        [Description("Snowfall")]
        SnowfallField = 5012,
        [Description("Ice Thickness")]
        IceThicknessField = 5013,
        [Description("SedZLJ Erosion Rate Multiplier")]
        SedZLJ_A = 5014,
        [Description("SedZLJ Erosion Rate Exponent")]
        SedZLJ_N = 5015,
        /// <summary>
        /// GroundwaterMap is listed among the 5000-range fields but its code is 553. Sorted by
        /// value, it falls after Evaporation (521) and before WindFetch (554), far from the other
        /// field layers.
        /// </summary>
        [Description("Groundwater Map")]
        GroundwaterMap = 553,
        /// <summary>
        /// SEDZLJ (556) and the SedZLJ_A and SedZLJ_N fields (5014, 5015) share a word in their
        /// labels but have unrelated codes. They also differ in name only by case and suffix, so
        /// each has to be picked by its own value.
        /// </summary>
        [Description("SEDZLJ Bed Type")]
        SEDZLJ = 556,

        /// <summary>
        /// Model data uses the 600 range. The 650s hold hydrodynamic cell parameters such as
        /// roughness, vegetation and eddy coefficients.
        /// </summary>
        [Description("Time Step")]
        TimeStep = 601,
        // Model data
        // Detailed Wind data
        [Description("Wind Data")]
        WSER = 602,

        [Description("Atmospheric Data")]
        ASER = 603,

        [Description("CFL DeltaT")]
        CFLDeltaT = 604,

        [Description("Courant Numbers")]
        Courant = 605,

        [Description("Celerity")]
        Celerity = 606,

        [Description("Froude Number")]
        Froude = 607,

        [Description("Richardson Number")]
        Richardson = 608,

        /// <summary>
        /// The member named Density is labelled "Density Froude" and sits beside Froude (607). The
        /// water density quantity is a different code, WQ_RHO (1765), labelled "Water Density".
        /// </summary>
        [Description("Density Froude")]
        Density = 609,

        [Description("Reynolds #")]
        ReynoldsNumber = 610,

        [Description("Chanel Index")]
        ChanelIndex = 611,

        [Description("Hydrodynamics")]
        Hydrodynamics = 650,

        /// <summary>
        /// Bottom roughness appears twice with separate codes: BotRough (651) here and the
        /// Roughness field layer (5002). The two values compare unequal, so code that handles one
        /// does not cover the other.
        /// </summary>
        [Description("Bottom Roughness")]
        BotRough = 651,

        [Description("Vegetation Class")]
        VegClass = 652,

        [Description("Vegetation Density")]
        VegDensity = 653,

        [Description("Vegetation Diameter")]
        VegDiameter = 654,

        [Description("Vegetation Height")]
        VegHeight = 655,

        [Description("Vegetation Depth Factor")]
        VegDepth = 656,

        [Description("Vegetation Drag")]
        VegDrag = 657,

        /// <summary>
        /// Codes 658 and 659 have no member. The eddy and diffusivity coefficients run 660 to 665,
        /// and MHK follows at 666.
        /// </summary>
        [Description("Background Eddy Viscosity")]
        AHO = 660,

        [Description("Smagorinsky Coefficient")]
        AHD = 661,

        [Description("Vertical Eddy Diffusivity")]
        AVO = 662,

        [Description("Vertical Diffusivity")]
        ABO = 663,

        [Description("Horizontal Diffusivity")]
        AH = 664,

        [Description("Vertical Eddy Viscosity")]
        AV = 665,

        [Description("MHK")]
        MHK = 666,

        /// <summary>
        /// Velocity group is 700 to 708, with Velocity (700) as the group entry and the components
        /// after it.
        /// </summary>
        [Description("Velocity")]
        Velocity = 700,

        [Description("Velocity Vector")]
        VelVec = 701,

        [Description("Velocity Magitude")]
        VelMag = 702,

        [Description("Velocity Direction")]
        VelDir = 703,

        [Description("X-Velocity")]
        VelX = 704,

        [Description("Y-Velocity")]
        VelY = 705,

        [Description("Z-Velocity")]
        VelZ = 706,

        [Description("Flow Discharge")]
        VelFlow = 707,

        /// <summary>
        /// VelMagXYZ takes 708, after VelFlow (707), rather than sitting beside VelMag (702). Its
        /// label differs from VelMag's only by the XYZ suffix.
        /// </summary>
        [Description("Velocity Magitude XYZ")]
        VelMagXYZ = 708,
        #region Shear Stress
        /// <summary>
        /// Shear stress group uses 801 to 805.
        /// </summary>
        [Description("Total Bed Shear")]
        ShearTot = 801,

        /// <summary>
        /// Sed and Snd in these names follow the same pairing as SED (1006, "Cohesive Sediment")
        /// and SND (1007, "Non-cohesive Sediment"). So ShearSed is the cohesive stress (802) and
        /// ShearSnd the non-cohesive one (803).
        /// </summary>
        [Description("Cohesive Grain Size Stress")]
        ShearSed = 802,

        [Description("Non-cohesive Grain Size Stress")]
        ShearSnd = 803,

        [Description("Current-induced Shear Stress")]
        ShearCurr = 804,

        [Description("Wave-induced Shear Stress")]
        ShearWave = 805,
        #endregion

        /// <summary>
        /// Constituent codes start at 1001. Code 1008 is not used. The 1200s hold heat, light and
        /// ice terms.
        /// </summary>
        [Description("Salinity")]
        Salinity = 1001,

        [Description("Temperature")]
        Temperature = 1002,

        [Description("Dye")]
        Dye = 1003,

        [Description("Shellfish Larvae")]
        SFL = 1004,

        /// <summary>
        /// TSS (1005) is separate from WQ_TSS_io (1753, "TSS (Inorg + Org)"). The two codes compare
        /// unequal even though both labels start with the same term.
        /// </summary>
        [Description("Total Suspended Sediments")]
        TSS = 1005,

        [Description("Cohesive Sediment")]
        SED = 1006,

        [Description("Non-cohesive Sediment")]
        SND = 1007,

        /// <summary>
        /// Water-column Toxics (1009) is a different code from the bed members Bed_Toxics (1317)
        /// and Bed_ToxicLoad (1322), and from the unlabelled TOXIC (9224) and Toxic (9225).
        /// </summary>
        [Description("Toxics")]
        Toxics = 1009,

        /// <summary>
        /// "Zooplankton" is also the label of WQ_Zoo (1850), so the two members share one label.
        /// </summary>
        [Description("Zooplankton")]
        Zooplankton = 1010,

        [Description("Extinction Coeff.")]
        ExtinctionCoeff = 1201,
        [Description("Secchi Depth")]
        SecchiDepth = 1202,
        [Description("Irradiated Water")]
        IrradWater = 1203,
        [Description("Irradiated Bed")]
        IrradBed = 1204,
        [Description("Bed Temperature")]
        BedHeat = 1205,
        [Description("Evaporative Coefficient")]
        REVC = 1206,
        [Description("Convective Coefficient")]
        RCHC = 1207,
        [Description("Background Extinction Coefficient")]
        BACKE = 1208,
        [Description("Thermal Thick")]
        Thermal_Thick = 1209,
        /// <summary>
        /// No member uses 1210. Thermal_Thick ends at 1209 and the ice terms start here at 1211, so
        /// casting 1210 gives an undefined value.
        /// </summary>
        [Description("Ice Thickness")]
        IceThickness = 1211,
        [Description("Ice Temperature")]
        IceTemp = 1212,
        [Description("Ice Weight")]
        IceWeight = 1213,
        [Description("Ice Station")]
        IceStation = 1214,
        #region Bed Sediment
        /// <summary>
        /// Bed sediment group runs 1300 to 1328 without gaps.
        /// </summary>
        [Description("Bed Level")]
        Bottom_Elevation = 1300,

        [Description("Bed Change")]
        Bed_Change = 1301,

        [Description("Bed Wet Density")]
        Bed_WetDensity = 1302,

        [Description("Bed Porosity")]
        Bed_Porosity = 1303,

        [Description("Bed d50")]
        Bed_D50 = 1304,

        [Description("Bed Thickness")]
        Bed_Thick = 1305,

        [Description("Top Layer")]
        Bed_Top = 1306,

        [Description("Sediment Mass")]
        Bed_Mass = 1307,

        [Description("Cohesive Mass")]
        Bed_MassSed = 1308,

        [Description("Non-cohesive Mass")]
        Bed_MassSnd = 1309,

        [Description("Sediment Fraction")]
        Bed_Frac = 1310,

        [Description("Cohesive Fraction")]
        Bed_FracSed = 1311,

        [Description("Non-cohesive Fraction")]
        Bed_FracSnd = 1312,

        [Description("Bed Load")]
        Bed_Load = 1313,

        [Description("Bed Load Vector")]
        Bed_LoadVector = 1314,

        [Description("Bed Load Qbx")]
        Bed_LoadX = 1315,

        [Description("Bed Load Qby")]
        Bed_LoadY = 1316,

        [Description("Bed Toxics")]
        Bed_Toxics = 1317,

        [Description("Bed Hard Bottom")]
        Bed_Map = 1318,

        [Description("Bed Net Dep/Ero Rate")]
        Bed_NetRate = 1319,

        [Description("Bed Erosion Rate")]
        Bed_ErosionRate = 1320,

        [Description("Bed Deposition Rate")]
        Bed_DepositionRate = 1321,

        [Description("Bed Load Toxic")]
        Bed_ToxicLoad = 1322,

        /// <summary>
        /// Bed_TAU ("Bed Shear", 1323) is separate from ShearTot ("Total Bed Shear", 801) in the
        /// shear stress group. Comparing against one does not match the other.
        /// </summary>
        [Description("Bed Shear")]
        Bed_TAU = 1323,

        [Description("Bed Dry Density")]
        Bed_DryDensity = 1324,

        [Description("Bed Load Mass")]
        Bed_LoadMass = 1325,

        [Description("Bed Load Flux")]
        Bed_LoadFlux = 1326,

        [Description("Bed Core Zone")]
        Bed_CoreZone = 1327,
        /// <summary>
        /// Bed_D50Active ends the bed run at 1328. It has its own code apart from Bed_D50 (1304),
        /// and the next free code in this group would be 1329.
        /// </summary>
        [Description("Bed d50 (Active Layer)")]
        Bed_D50Active = 1328,
        #endregion

        // Waves
        [Description("Wave Height")]
        WaveHeight = 1501,

        /// <summary>
        /// Wave group runs 1501 to 1510.
        /// </summary>
        [Description("Wave Period")]
        WavePeriod = 1502,

        [Description("Wave Direction")]
        WaveDirection = 1503,

        [Description("Wave Length")]
        WaveLength = 1504,

        [Description("Wave Vector")]
        WaveVector = 1505,

        [Description("Wave Dissipation")]
        WaveDiss = 1506,

        [Description("Wave Stress Sxx")]
        WaveSxx = 1507,

        [Description("Wave Stress Syy")]
        WaveSyy = 1508,

        [Description("Wave Stress Sxy")]
        WaveSxy = 1509,

        /// <summary>
        /// WaveCell ends the wave group at 1510. The wave module settings such as ISWAVE sit far
        /// away in the 9801 range and carry no labels.
        /// </summary>
        [Description("Wave Cell")]
        WaveCell = 1510,

        #region LPT Oil Spills Tracer
        /// <summary>
        /// LPT is the group entry (1600). The members LPT_Count to LPT_Volume_Thickness (1601 to
        /// 1610) have no Description attribute, so a label read from DescriptionAttribute finds
        /// none for them.
        /// </summary>
        [Description("LPT / Oilspill")]
        LPT = 1600,

        LPT_Count = 1601,

        LPT_LLA = 1602,

        LPT_X = 1603,

        LPT_Y = 1604,

        LPT_Z = 1605,

        /// <summary>
        /// These LPT_ members (1601 to 1610) are distinct from the LPT_ names in the 9500s. For
        /// example, LPT_Density is 1606 while LPT_DENS is 9518 and LPT_MASS is 9526, so the prefix
        /// alone does not place a member in this group.
        /// </summary>
        LPT_Density = 1606,
        LPT_Thickness = 1607,
        LPT_Volume = 1608,
        LPT_Weight = 1609,
        LPT_Volume_Thickness = 1610,
        #endregion
        #region EUTROPHICATION
        /// <summary>
        /// Water-quality group mostly runs 1700 to 1768. WQ_Bio (1830) and WQ_Zoo (1850) fall
        /// outside that run, and the 1800 range is also used by the RPEM members, so check for a
        /// clash before adding codes in the 1800s.
        /// </summary>
        [Description("Water Quanlity")]
        WaterQuality = 1700,

        [Description("Cyanobacteria")]
        WQ_CHC = 1701,

        [Description("Diatom Algae")]
        WQ_CHD = 1702,

        [Description("Green Algae")]
        WQ_CHG = 1703,

        [Description("Ref. Part. Org. Carbon")]
        WQ_ROC = 1704,
        /// <summary>
        /// First of the water-quality variables stored one by one in the WQ output (the file's save
        /// index 0): save index i reads as RSED0 + i, from WQ_ROC on.
        /// </summary>
        [Description("Ref. Part. Org. Carbon")]
        RSED0 = WQ_ROC,

        /// <summary>
        /// With RSED0 equal to 1704, save index 1 reads as 1704 + 1 = 1705, which is WQ_LOC. Index
        /// 17 reads as 1721, which is WQ_FCB.
        /// </summary>
        [Description("Lab. Part. Org. Carbon")]
        WQ_LOC = 1705,

        [Description("Diss. Org. Carbon")]
        WQ_DOC = 1706,

        [Description("Ref. Part. Org. Phosphorus")]
        WQ_ROP = 1707,

        [Description("Lab. Part. Org. Phosphorus")]
        WQ_LOP = 1708,

        [Description("Diss. Org. Phosphorus")]
        WQ_DOP = 1709,

        [Description("Total Phosphate")]
        WQ_P4D = 1710,

        [Description("Ref. Part. Org. Nitrogen")]
        WQ_RON = 1711,

        [Description("Lab. Part. Org. Nitrogen")]
        WQ_LON = 1712,

        [Description("Diss. Org. Nitrogen")]
        WQ_DON = 1713,

        [Description("Ammonia Nitrogen")]
        WQ_NHX = 1714,

        [Description("Nitrate Nitrogen")]
        WQ_NOX = 1715,

        /// <summary>
        /// "Part. Biogenic Silica" is also the label of SD_SMPSI (2228).
        /// </summary>
        [Description("Part. Biogenic Silica")]
        WQ_SUU = 1716,

        [Description("Diss. Available Silica")]
        WQ_SAA = 1717,

        [Description("Chemical Oxygen Demand")]
        WQ_COD = 1718,

        [Description("Dissolved Oxygen")]
        WQ_DOX = 1719,

        [Description("Total Active Metal")]
        WQ_TAM = 1720,

        [Description("Fecal Coliform Bacteria")]
        WQ_FCB = 1721,

        /// <summary>
        /// WQ_Bio is listed among the 1720s but its value is 1830. Enum.GetValues places it after
        /// RP_Detritus (1805). RSED0 + i never reaches it, because the contiguous run from 1704
        /// ends at 1770.
        /// </summary>
        [Description("Biota")]
        WQ_Bio = 1830,

        [Description("Zooplankton")]
        WQ_Zoo = 1850,

        /// <summary>
        /// WQ_MAC continues at 1722, right after WQ_FCB (1721), so the codes from 1704 to 1770 have
        /// no holes. RSED0 + i lands on a member for every i from 0 to 66, and i = 67 gives 1771,
        /// which has no member.
        /// </summary>
        [Description("Macroalgae")]
        WQ_MAC = 1722,

        [Description("Carbon Dioxide")]
        WQ_CO2 = 1723,

        [Description("Total Organic Carbon")]
        WQ_TOC = 1724,

        [Description("Total Nitrogen")]
        WQ_TN = 1725,

        [Description("Total Phosphorus")]
        WQ_TP = 1726,

        [Description("Chlorophyll a")]
        WQ_Chla = 1727,

        [Description("Total Organic Nitrogen")]
        WQ_TORN = 1728,

        [Description("Total Inorganic Nitrogen")]
        WQ_TION = 1729,

        [Description("Total Organic Phosphorus")]
        WQ_TORP = 1730,

        /// <summary>
        /// Limit codes come in blocks of three, one per algal group, in the order cyanobacteria,
        /// diatoms, greens: P 1731 to 1733, N 1734 to 1736, NP 1737 to 1739, L 1740 to 1742, T 1743
        /// to 1745, and Net 1746 to 1748. For example, the light limit for diatoms is 1740 + 1 =
        /// 1741.
        /// </summary>
        [Description("P Limit-Cyanobacteria")]
        WQ_LimPC = 1731,

        [Description("P Limit-Diatoms")]
        WQ_LimPD = 1732,

        [Description("P Limit - Greens")]
        WQ_LimPG = 1733,

        [Description("N Limit-Cyanobacteria")]
        WQ_LimNC = 1734,

        [Description("N Limit-Diatoms")]
        WQ_LimND = 1735,

        [Description("N Limit-Greens")]
        WQ_LimNG = 1736,

        [Description("NP Limit-Cyanobacteria")]
        WQ_LimNPC = 1737,

        [Description("NP Limit-Diatoms")]
        WQ_LimNPD = 1738,

        [Description("NP Limit-Greens")]
        WQ_LimNPG = 1739,

        [Description("L Limit-Cyanobacteria")]
        WQ_LimLC = 1740,

        [Description("L Limit-Diatoms")]
        WQ_LimLD = 1741,

        [Description("L Limit-Greens")]
        WQ_LimLG = 1742,

        [Description("T Limit-Cyanobacteria")]
        WQ_LimTC = 1743,

        [Description("T Limit-Diatoms")]
        WQ_LimTD = 1744,

        [Description("T Limit-Greens")]
        WQ_LimTG = 1745,

        [Description("Net Limit-Cyanobacteria")]
        WQ_LimAC = 1746,

        [Description("Net Limit-Diatoms")]
        WQ_LimAD = 1747,

        [Description("Net Limit-Greens")]
        WQ_LimAG = 1748,
        [Description("Trophic State Index")]
        WQ_TSI = 1749,
        [Description("Particulate Organic Carbon")]
        WQ_POC = 1750,
        [Description("Particulate Organic Phosphorus")]
        WQ_POP = 1751,
        [Description("Particulate Organic Nitrogen")]
        WQ_PON = 1752,
        [Description("TSS (Inorg + Org)")]
        WQ_TSS_io = 1753,
        [Description("Total Kjeldahl Nitrogen")]
        WQ_TKN = 1754,
        [Description("Total Dissolved Phosphorus")]
        WQ_TDP = 1755,

        [Description("Macroalgae Carbon Density")]
        WQ_MAC_density = 1756,
        [Description("Macroalgae Chl-a Density")]
        WQ_MAC_chla = 1757,
        [Description("Macroalgae Biomass Density")]
        WQ_MAC_biomass = 1758,
        /// <summary>
        /// The all-algae limits 1759 to 1764 follow the same P, N, NP, L, T, Net order as the
        /// per-group blocks, with one code each instead of three.
        /// </summary>
        [Description("P Limit-Algae")]
        WQ_LimP_Alg = 1759,
        [Description("N Limit-Algae")]
        WQ_LimN_Alg = 1760,
        [Description("NP Limit-Algae")]
        WQ_LimNP_Alg = 1761,
        [Description("L Limit-Algae")]
        WQ_LimL_Alg = 1762,
        [Description("T Limit-Algae")]
        WQ_LimT_Alg = 1763,
        [Description("Net Limit-Algae")]
        WQ_LimA_Alg = 1764,
        [Description("Water Density")]
        WQ_RHO = 1765,
        [Description("WQ Zone")]
        WQ_Zone = 1766,
        [Description("Growth Factor")]
        WQ_Growth_Factor = 1767,
        [Description("Biota Density")]
        WQ_Bio_Density = 1768,
        /// <summary>The water quality station parameters that also take the temperature of the snapshots (surface to bottom).</summary>
        [Description("Surface Temperature")]
        SNAPSHOT_TEMP_SURF_io = 1769,
        [Description("Bottom Temperature")]
        SNAPSHOT_TEMP_BOTT_io = 1770,
        #endregion

        #region RPEM / Groundwater
        /// <summary>
        /// RPEM members use 1801 to 1805. Groundwater members use 1901 to 1907.
        /// </summary>
        [Description("Rpem")]
        RPEM = 1801,

        [Description("Shoot Carbon")]
        RP_Shoot = 1802,

        [Description("Root Carbon")]
        RP_Root = 1803,

        [Description("Epiphyte Carbon")]
        RP_Epiphyte = 1804,

        [Description("Detritus Carbon")]
        RP_Detritus = 1805,

        /// <summary>
        /// EVAPSW is labelled "Transpiration Rate" and EVAPGW "Evaporation Rate". Both are separate
        /// from the atmospheric codes AtmEvaporation (516) and Evaporation (521).
        /// </summary>
        [Description("Transpiration Rate")]
        EVAPSW = 1901,

        [Description("Evaporation Rate")]
        EVAPGW = 1902,

        /// <summary>
        /// QGW (1903) and BC_QGW (403) are different values. The boundary one has no label, so the
        /// "Groundwater Flow" label belongs to 1903 only.
        /// </summary>
        [Description("Groundwater Flow")]
        QGW = 1903,

        [Description("Groundwater Elevation")]
        AGWELV = 1904,

        [Description("Groundwater Factor")]
        GWFactor = 1905,

        [Description("Groundwater Zone")]
        GWZone = 1906,

        [Description("Groundwater Fluxes")]
        GWFluxes = 1907,

        #endregion

        #region Sediment Diagenesis
        /// <summary>
        /// SD (2200) is the diagenesis group entry. The members after it run 2201 to 2243 without
        /// gaps.
        /// </summary>
        [Description("Sediment Diagenesis")]
        SD = 2200,
        /// <summary>
        /// The particulate organic members come in groups of four: a total, then G-class 1, 2 and
        /// 3. PON is 2201 to 2204, POP 2205 to 2208 and POC 2209 to 2212, so the POP G-class 2 code
        /// is 2205 + 2 = 2207.
        /// </summary>
        [Description("Part. Org. Nitrogen")]
        SD_SMPON = 2201,
        [Description("Part. Org. Nitrogen in G-class 1")]
        SD_SMPON1 = 2202,
        [Description("Part. Org. Nitrogen in G-class 2")]
        SD_SMPON2 = 2203,
        [Description("Part. Org. Nitrogen in G-class 3")]
        SD_SMPON3 = 2204,
        [Description("Part. Org. Phosphorus")]
        SD_SMPOP = 2205,
        [Description("Part. Org. Phosphorusin G-class 1")]
        SD_SMPOP1 = 2206,
        [Description("Part. Org. Phosphorusin G-class 2")]
        SD_SMPOP2 = 2207,
        [Description("Part. Org. Phosphorusin G-class 3")]
        SD_SMPOP3 = 2208,
        [Description("Part. Org. Carbon")]
        SD_SMPOC = 2209,
        [Description("Part. Org. Carbonin G-class 1")]
        SD_SMPOC1 = 2210,
        [Description("Part. Org. Carbonin G-class 2")]
        SD_SMPOC2 = 2211,
        [Description("Part. Org. Carbonin G-class 3")]
        SD_SMPOC3 = 2212,
        /// <summary>
        /// Dissolved species come in triples of total, layer 1 and layer 2: NH4 2213 to 2215, NO3
        /// 2216 to 2218, PO4 2219 to 2221, H2S 2222 to 2224 and silica 2225 to 2227. For example,
        /// layer 2 of PO4 is 2219 + 2 = 2221.
        /// </summary>
        [Description("NH4-N Total")]
        SD_SM_NH4 = 2213,
        [Description("NH4-N layer 1")]
        SD_SM1NH4 = 2214,
        [Description("NH4-N layer 2")]
        SD_SM2NH4 = 2215,
        [Description("NO3-N Total")]
        SD_SM_NO3 = 2216,
        [Description("NO3-N layer 1")]
        SD_SM1NO3 = 2217,
        [Description("NO3-N layer 2")]
        SD_SM2NO3 = 2218,
        [Description("PO4-P Total")]
        SD_SM_PO4 = 2219,
        [Description("PO4-P layer 1")]
        SD_SM1PO4 = 2220,
        [Description("PO4-P layer 2")]
        SD_SM2PO4 = 2221,
        [Description("H2S Total")]
        SD_SM_H2S = 2222,
        [Description("H2S layer 1")]
        SD_SM1H2S = 2223,
        [Description("H2S layer 2")]
        SD_SM2H2S = 2224,
        [Description("Diss. Silica")]
        SD_SM_SI = 2225,
        [Description("Diss. Silica layer 1")]
        SD_SM1SI = 2226,
        [Description("Diss. Silica layer 2")]
        SD_SM2SI = 2227,
        [Description("Part. Biogenic Silica")]
        SD_SMPSI = 2228,
        [Description("Accumulated Benthic Stress")]
        SD_SMBST = 2229,
        [Description("Sediment Temperature")]
        SD_SMT = 2230,
        /// <summary>
        /// "Sediment Oxygen Demands" is also the label of SF_SOD (2304).
        /// </summary>
        [Description("Sediment Oxygen Demands")]
        SD_SM_SOD = 2231,
        [Description("Carbonaceous Sediment Oxygen Demands")]
        SD_SMCSOD = 2232,
        [Description("Nitrogenous Sediment Oxygen Demands")]
        SD_SMNSOD = 2233,
        [Description("Sediment Flux from PON")]
        SD_SMDFN = 2234,
        [Description("Sediment Flux from POP")]
        SD_SMDFP = 2235,
        [Description("Sediment Flux from POC")]
        SD_SMDFC = 2236,
        /// <summary>
        /// These flux codes (2237 to 2242) are separate from the SANDFLUX values SF_COD (2305),
        /// SF_SAD (2306), SF_NO3 (2307), SF_NH4 (2308) and SF_PO4 (2309), which carry shorter
        /// labels.
        /// </summary>
        [Description("Ammonium Flux")]
        SD_WQBFNH4 = 2237,
        [Description("Nitrate Flux")]
        SD_WQBFNO3 = 2238,
        [Description("O2 Sediment Flux (Oxygen)")]
        SD_WQBFO2 = 2239,
        [Description("COD Flux")]
        SD_WQBFCOD = 2240,
        [Description("PO4 Flux")]
        SD_WQBFPO4D = 2241,
        [Description("Silica Flux")]
        SD_WQBFSAD = 2242,
        [Description("Sediment Diagenesis Zone")]
        SD_Zone = 2243,
        #endregion

        #region SANDFLUX
        /// <summary>
        /// SANDFLUX group uses 2301 to 2309.
        /// </summary>
        [Description("Zone: Mud")]
        SF_Mud = 2301,
        [Description("Zone: Sand")]
        SF_Sand = 2302,       
        [Description("Zone: Percent Mud")]
        SF_PercentMud = 2303,
        [Description("Sediment Oxygen Demands")]
        SF_SOD = 2304,
        [Description("COD")]
        SF_COD = 2305,        
        [Description("SAD")]
        SF_SAD = 2306,
        [Description("NO3")]
        SF_NO3 = 2307,
        [Description("NH4")]
        SF_NH4 = 2308,
        [Description("PO4")]
        SF_PO4 = 2309,
        #endregion
        #region SHELLFISH
        /// <summary>
        /// Shellfish group runs 2401 to 2426 without gaps.
        /// </summary>
        [Description("Carbon Weight per Grid Cell Layer")]
        SHF_CELL_C = 2401,
        [Description("Carbon Weight per Individual")]
        SHF_INDI_C = 2402,
        [Description("Dry Weight per Individual")]
        SHF_DW = 2403,
        [Description("Shell Length")]
        SHF_LEN = 2404,
        /// <summary>
        /// Individual counts use three consecutive codes, labelled number (2405), death (2406) and
        /// harvested (2407). Harvested biomass is the separate carbon quantity SHF_HARV_C (2408).
        /// </summary>
        [Description("Number of Individuals")]
        SHF_INDI = 2405,
        [Description("Death Individuals")]
        SHF_INDI_D = 2406,
        [Description("Harvested Individuals")]
        SHF_INDI_H = 2407,
        [Description("Harvested Biomass")]
        SHF_HARV_C = 2408,
        [Description("Net Production")]
        SHF_NP = 2409,
        [Description("Reproductive Tissue Production")]
        SHF_PR = 2410,
        [Description("Cumulative Peproductive Biomass")]
        SHF_CRB = 2411,
        [Description("Spawn")]
        SHF_SPAWN = 2412,
        [Description("Dry meat weight per grid cell")]
        SHF_WQAQ = 2413,
        [Description("Shellfish individuals per grid cell")]
        SHF_WQEA = 2414,
        [Description("Filtration Rate")]
        SHF_FR = 2415,
        [Description("Basal Metabolic Rate")]
        SHF_BMG = 2416,
        [Description("Respiration")]
        SHF_RESPI = 2417,
        [Description("Grazing")]
        SHF_GRAZI = 2418,
        [Description("Death")]
        SHF_DEATH = 2419,
        [Description("Fecal")]
        SHF_FECAL = 2420,
        [Description("Urine")]
        SHF_URINE = 2421,
        /// <summary>
        /// SHF_RPOC, SHF_LPOC and SHF_DOC carry short labels. They are distinct codes from WQ_ROC
        /// (1704), WQ_LOC (1705) and WQ_DOC (1706) in the water-quality group.
        /// </summary>
        [Description("RPOC")]
        SHF_RPOC = 2422,
        [Description("LPOC")]
        SHF_LPOC = 2423,
        [Description("DOC")]
        SHF_DOC = 2424,
        [Description("Stocking Density")]
        SHF_DENS = 2425,
        /// <summary>
        /// SHF_Zone is labelled "Farm Group", unlike WQ_Zone (1766), GWZone (1906) and SD_Zone
        /// (2243). Each zone member has its own code, so none of them stands in for another.
        /// </summary>
        [Description("Farm Group")]
        SHF_Zone = 2426,
        #endregion
        /// <summary>
        /// EFDCArrays uses 9901, outside every other range, so it cannot collide with the group
        /// codes.
        /// </summary>
        [Description("EEArray")]
        EFDCArrays = 9901,

        #region PropWash
        /// <summary>
        /// PropWash uses the 3000 range.
        /// </summary>
        [Description("PropWash Mesh")]
        PropWashMesh = 3001,
        [Description("Ship Track")]
        Ship_Track = 3002,
        #endregion

        #region Calibration
        /// <summary>
        /// Calibration data uses the 4000 range.
        /// </summary>
        [Description("Calibration Time Series")]
        CalTS = 4001,
        [Description("Calibration Hight Frequency")]
        CalHF = 4002,
        [Description("Calibration Vertical Profile")]
        CalVP = 4003,
        #endregion

        #region Main window
        /// <summary>
        /// Quantities the main window's and the plot forms compare layers and stations with but no
        /// parameter class registers: they use the 9100 range, so GetParameter gives null for them.
        /// </summary>
        [Description("PSED")]
        PSED = 9101,
        [Description("RKD")]
        RKD = 9102,
        [Description("ThetaLog")]
        ThetaLog = 9103,
        /// <summary>
        /// IC (9104) and InitialConditions (9509) are separate codes, and only IC carries a
        /// Description.
        /// </summary>
        [Description("IC")]
        IC = 9104,
        [Description("Salinity Dependent Temperature")]
        SalinityDependTemperature = 9105,
        [Description("Temperature Dependent Salinity")]
        TemperatureDependSalinity = 9106,
        [Description("QAU")]
        QAU = 9107,
        [Description("WASER")]
        WASER = 9108,
        [Description("WQ Variable")]
        WQV = 9109,
        [Description("WQ Constituent")]
        WQC = 9110,
        [Description("ZBR")]
        ZBR = 9111,
        [Description("SEDTOX")]
        SEDTOX = 9112,
        [Description("DPZZ")]
        DPZZ = 9113,
        [Description("FSOLIDSCONC")]
        FSOLIDSCONC = 9114,
        [Description("River Mile")]
        Rmile = 9115,
        [Description("Segment")]
        Segment = 9116,
        [Description("Time Function")]
        TimeFunction = 9117,
        /// <summary>
        /// The member named Y (9118) is unrelated to WindY (507), VelY (705) and LPT_Y (1604), and
        /// compares unequal to all of them.
        /// </summary>
        [Description("Y")]
        Y = 9118,
        [Description("WCSPreference")]
        WCSPreference = 9119,
        [Description("WCSPredongVel")]
        WCSPredongVel = 9120,
        [Description("WCSPstate")]
        WCSPstate = 9121,
        /// <summary>The options 007 frmViewOpt names that have no member above.</summary>
        ALGAE = 9201,
        /// <summary>
        /// From ALGAE (9201) through WindStress (9242), no member has a Description, so a
        /// DescriptionAttribute lookup finds nothing for any of them. The codes rise by one in
        /// listing order with no gaps.
        /// </summary>
        ALGAE_GROWTH_LIMIT = 9202,
        ALGAE_WC = 9203,
        ANNAGNPS = 9204,
        ANNAGNPSO = 9205,
        ANNAGNPSP = 9206,
        ATMOSPHERIC = 9207,
        BED_ARMOR = 9208,
        BED_CRITICAL_SHEAR = 9209,
        BruntVassala = 9210,
        ContourFillPlot = 9211,
        ContourPlot = 9212,
        /// <summary>
        /// DYE (9213) and Dye (1003) differ only in case, and C# treats them as two members. A
        /// case-sensitive Enum.Parse of "DYE" gives 9213, while "Dye" gives 1003.
        /// </summary>
        DYE = 9213,
        DoLoad = 9214,
        Hydroperiod = 9215,
        LMDAGNPSCBOD = 9216,
        LMDAGNPSN = 9217,
        LMDAGNPSOXYGEN = 9218,
        Pathogen = 9219,
        Shear = 9220,
        Shellfish3D = 9221,
        Shellfish_WQBio_IB1 = 9222,
        /// <summary>
        /// Stress (9223) and STRESS (9628) are different members whose names differ only in case.
        /// WindStress (9242) is a third, separate code.
        /// </summary>
        Stress = 9223,
        /// <summary>
        /// TOXIC (9224) and Toxic (9225) are two members separated only by letter case. Name
        /// parsing has to stay case-sensitive to tell them apart.
        /// </summary>
        TOXIC = 9224,
        Toxic = 9225,
        Vesicle = 9226,
        WC_Dye = 9227,
        WC_Salinity = 9228,
        WC_Temperature = 9229,
        WC_TotalSedClasses = 9230,
        WC_Tox1 = 9231,
        WC_Tox2 = 9232,
        WC_Velocity = 9233,
        /// <summary>
        /// WIND, Wind1 and Wind2 (9234, 9240, 9241) carry no Description. The label "Wind" belongs
        /// to the field layer WindField (5005).
        /// </summary>
        WIND = 9234,
        WQBioGrowthFactors = 9235,
        WQBioUnitDimensions = 9236,
        WQBioUnitTransformations = 9237,
        WQTKO = 9238,
        WQ_Ref_Depth = 9239,
        Wind1 = 9240,
        Wind2 = 9241,
        WindStress = 9242,
        /// <summary>
        /// The groundwater profile lines 005 EFDCChart draws over the other profiles that have no
        /// member above (the ground is Bottom_Elevation, the groundwater head AGWELV).
        /// </summary>
        ParmType_gw_Hbase = 9301,
        ParmType_gw_Hgwtop = 9302,
        // Quantities the 007 boundary and forcing data forms put on their plot axes.
        [Description("Power")]
        PWR = 9122,
        /// <summary>
        /// DXD and DYD take 9123 and 9124, continuing the 9101 to 9122 run of this region even
        /// though they are listed after the 9300 codes. Sorted by value, they fall before ALGAE
        /// (9201).
        /// </summary>
        [Description("DX")]
        DXD = 9123,
        [Description("DY")]
        DYD = 9124,
        [Description("Skin Temperature")]
        TSKIN = 9125,
        #endregion

        #region The quantities 007's calibration, extraction, profile, flux and balance forms name
        /// <summary>
        /// The option lists and switches of 007's calibration, time-series extraction, profile,
        /// flux and balance forms name these; no parameter class registers them, so GetParameter
        /// gives null for them. Codes 9401 on.
        /// </summary>
        Advection = 9401,
        /// <summary>
        /// No member in this region has a Description. The codes follow listing order one by one
        /// from Advection (9401), except Cohesive (9766) and the final pair WQ_SALINITY (9767) and
        /// ZOOP (9765).
        /// </summary>
        AlgalCarbon = 9402,
        AlgalGrowth = 9403,
        AlgalGrowthRate = 9404,
        AlgalNitrogen = 9405,
        AlgalPhosphorus = 9406,
        AlgalPredation = 9407,
        AlgalRespiration = 9408,
        Alkalinity = 9409,
        Ammonia = 9410,
        AmmoniaFlux = 9411,
        AvailableSilica = 9412,
        BACTERIA = 9413,
        /// <summary>
        /// BED names are listed in text order, and codes are handed out in that same order. The
        /// digits in a name therefore do not predict its code: BED10 is 9415 while BED2 is 9419.
        /// </summary>
        BED1 = 9414,
        BED10 = 9415,
        BED11 = 9416,
        BED12 = 9417,
        BED17 = 9418,
        BED2 = 9419,
        BED3 = 9420,
        BED4 = 9421,
        BED5 = 9422,
        BED7 = 9423,
        BED8 = 9424,
        BED9 = 9425,
        BedArmoring = 9426,
        BedComposition = 9427,
        BedGrainSizeD90 = 9428,
        BEDLOAD = 9429,
        BedSedCohesive = 9430,
        BedSedMassFraction = 9431,
        BedSedNonCohesive = 9432,
        BedSedVolFraction = 9433,
        BedVoidRatio = 9434,
        BiochemicalOxygenDemand = 9435,
        BiomassRate = 9436,
        BOD_Veg = 9437,
        BSED = 9438,
        BSETTLE = 9439,
        BSND = 9440,
        BulkTransfer = 9441,
        CBODU = 9442,
        CH4 = 9443,
        ChemicalOxygenDemand = 9444,
        /// <summary>
        /// Cohesive is listed between ChemicalOxygenDemand (9444) and CODFlux (9445), but its value
        /// is 9766, just above ZOOP. By value it sorts near the end of this region.
        /// </summary>
        Cohesive = 9766,
        CODFlux = 9445,
        COHESIVE_TOTAL = 9446,
        CohesiveCoreShearStressCons = 9447,
        CohesiveCoreShearStressCons1 = 9448,
        CON = 9449,
        Constituent_SedimentationClay = 9450,
        Constituent_SedimentationSand = 9451,
        Constituent_SedimentationSilt = 9452,
        CSED_BQ_VE = 9453,
        CSED_VDR_VE = 9454,
        CSED_VDR_VR = 9455,
        CSED_WP_VR = 9456,
        CSED_WS_VE = 9457,
        CSED_WS_VR = 9458,
        CWQ_ALG = 9459,
        CWQ_DOM = 9460,
        CWQ_EVPP = 9461,
        CWQ_POM = 9462,
        CWQ_RAINP = 9463,
        CWQ_WQBADDOC = 9464,
        CWQ_WQZBADDOC = 9465,
        DepositionFlux = 9466,
        DissolvedCarbonDioxide = 9467,
        DissolvedNitrogen = 9468,
        DissolvedOrganicCarbon = 9469,
        DissolvedOrganicNitrogen = 9470,
        DissolvedOrganicPhosphorus = 9471,
        DissolvedOxygenDeficit = 9472,
        DissolvedOxygenSaturation = 9473,
        DissolvedPhosphorus = 9474,
        DRIFTER_X = 9475,
        DRIFTER_Y = 9476,
        DRIFTER_Z = 9477,
        DSD1 = 9478,
        DSD2 = 9479,
        DSD3 = 9480,
        DSD4 = 9481,
        DyeBoundary = 9482,
        DYEch1 = 9483,
        DYEch2 = 9484,
        DYEch3 = 9485,
        DYEch4 = 9486,
        DYEch5 = 9487,
        DYEch6 = 9488,
        ECOLI = 9489,
        EFF = 9490,
        ErosionFlux = 9491,
        EvaporationCoefficient = 9492,
        ExternalSources = 9493,
        FIB = 9494,
        FlowField = 9495,
        GEN1 = 9496,
        GF = 9497,
        GooderAdvection = 9498,
        GrowthLimitation = 9499,
        GW_DW = 9500,
        GW_SS = 9501,
        GW_WN = 9502,
        HeatFlux = 9503,
        HFLX_BAGS = 9504,
        HFLX_CKES = 9505,
        HSED = 9506,
        Hypoxia = 9507,
        IKHDIF = 9508,
        InitialConditions = 9509,
        ISS = 9510,
        LabilePOC = 9511,
        LabilePON = 9512,
        LabilePOP = 9513,
        LightLimitation = 9514,
        LPT_BLTH = 9515,
        LPT_CONC = 9516,
        LPT_CONCFILES = 9517,
        LPT_DENS = 9518,
        LPT_DEPO = 9519,
        LPT_DIAM = 9520,
        LPT_DPREP = 9521,
        LPT_FIRST = 9522,
        LPT_GRREG = 9523,
        LPT_GRSAG = 9524,
        LPT_LAST = 9525,
        LPT_MASS = 9526,
        LPT_PARTICLEFILES = 9527,
        LPT_PKREG = 9528,
        LPT_RATE = 9529,
        LPT_RHREG = 9530,
        LPT_SUBSTRATE = 9531,
        LPT_TOL = 9532,
        LPT_WATERQUALITY = 9533,
        MacroalgaeDensity = 9534,
        MacroalgaeRate = 9535,
        MassFlux = 9536,
        NACTIVE_BSND = 9537,
        NACTIVE_DYE = 9538,
        NACTIVE_SAL = 9539,
        NACTIVE_SED = 9540,
        NACTIVE_SHELLFISH = 9541,
        NACTIVE_SSED = 9542,
        NACTIVE_TEM = 9543,
        NACTIVE_TOX = 9544,
        NACTIVE_WQ = 9545,
        NFXDB = 9546,
        NFXDG = 9547,
        NFXDR = 9548,
        Nitrate = 9549,
        NitrateFlux = 9550,
        NitrogenLimitation = 9551,
        NonBKPO4 = 9552,
        NONCOHESIVE_TOTAL = 9553,
        NonLocalExchangeCoeff = 9554,
        NonLocalVelocityFields = 9555,
        NUM = 9556,
        NutrientLimitation = 9557,
        OilAge = 9558,
        OilEvaporation = 9559,
        OilMass = 9560,
        OilThickness = 9561,
        OilVolume = 9562,
        OpticalExtinctionSolarArray = 9563,
        PalterBoundary = 9564,
        ParticulateBiogenicSilica = 9565,
        PhosphateFlux = 9566,
        PhosphorusLimitation = 9567,
        PHYTO = 9568,
        PO4t = 9569,
        POC1CI = 9570,
        /// <summary>
        /// PrecipitationAtm (9571) has no label and is a different code from both AtmRainfall (515)
        /// and Precipitation (5007), which share the label "Precipitation".
        /// </summary>
        PrecipitationAtm = 9571,
        QCTL2 = 9572,
        QVO = 9573,
        Reaeration = 9574,
        RecAngle = 9575,
        RecVel = 9576,
        RefractoryPOC = 9577,
        RefractoryPON = 9578,
        RefractoryPOP = 9579,
        RHO_LIV = 9580,
        ROC1CI = 9581,
        SalinityBoundary = 9582,
        SalinityDensity = 9583,
        SAND1 = 9584,
        SAND2 = 9585,
        SAND3 = 9586,
        SED1 = 9587,
        SED2 = 9588,
        SED3 = 9589,
        SEDB = 9590,
        SEDFLUX = 9591,
        SedimentOxygenDemand = 9592,
        SESSIONUSED1 = 9593,
        SESSIONUSED2 = 9594,
        ShearStressVelocity = 9595,
        SilicaFlux = 9596,
        SilicaLimitation = 9597,
        SLICE_AUXFLUX = 9598,
        SLICE_AXFLUX = 9599,
        SLICE_AZFLUX = 9600,
        SLICE_CURVX = 9601,
        SLICE_CURVY = 9602,
        SLICE_LSCALE = 9603,
        SLICE_QSQR = 9604,
        SLICE_RHOX = 9605,
        SLICE_RHOY = 9606,
        SLICE_RHOZ = 9607,
        SLICE_SALT = 9608,
        SLICE_SFL = 9609,
        SLICE_TEM = 9610,
        SLICE_U = 9611,
        SLICE_V = 9612,
        SLICE_W = 9613,
        SLICE_WPART = 9614,
        SNDB = 9615,
        SSED_VDR_BOTTOM = 9616,
        SSED_VDR_TOP = 9617,
        SSED_VDR_VE = 9618,
        SSED_VDR_VR = 9619,
        SSED_WP_VR = 9620,
        SSED_WS_BOTTOM = 9621,
        SSED_WS_TOP = 9622,
        SSED_WS_VE = 9623,
        SSED_WS_VR = 9624,
        SSETTLE = 9625,
        SSTAU_BED = 9626,
        STR = 9627,
        STRESS = 9628,
        SURFACE_AVG = 9629,
        SURFACE_CONC = 9630,
        SURFACE_MAX = 9631,
        SURFACE_STD = 9632,
        SuspendedSolidsBoundary = 9633,
        SXD = 9634,
        TEM1 = 9635,
        TEM2 = 9636,
        TemperatureBoundary = 9637,
        TemperatureLimitation = 9638,
        TIMESERIES = 9639,
        TotalActiveMetal = 9640,
        TotalAlgae = 9641,
        TotalOrganicNitrogen = 9642,
        TotalOrganicPhosphorus = 9643,
        TotalParticulateOrganicCarbon = 9644,
        TotalParticulateOrganicNitrogen = 9645,
        TotalParticulateOrganicPhosphorus = 9646,
        TotalPhosphate = 9647,
        TotalSilica = 9648,
        TOXCB = 9649,
        TOXCS = 9650,
        TOXCW = 9651,
        TOXPW = 9652,
        TransmissionLevel = 9653,
        TransmittedIrradianceDer = 9654,
        Turbulence = 9655,
        Vector2D = 9656,
        VegetationCanopy = 9657,
        VegetationDNHeight = 9658,
        VegetationDrag = 9659,
        VegetationNorthFace = 9660,
        VegetationSouthFace = 9661,
        VegetationStemDensity = 9662,
        VegetationStemDiameter = 9663,
        VegetationUPHeight = 9664,
        VelocityField = 9665,
        VertMixVel = 9666,
        VQS = 9667,
        WASP1 = 9668,
        WASP2 = 9669,
        WASP3 = 9670,
        WASP4 = 9671,
        WASP5 = 9672,
        WASP6 = 9673,
        WasteLoadAllocations = 9674,
        WaterGrid = 9675,
        WCBED_TOXIC = 9676,
        WCTox = 9677,
        WindShear = 9678,
        WindVel_Dir = 9679,
        WQ_AL = 9680,
        WQ_ALG = 9681,
        WQ_ALGAE = 9682,
        WQ_ALK = 9683,
        WQ_BioGrowthFactor = 9684,
        WQ_BioUnit = 9685,
        WQ_BLU = 9686,
        WQ_CACO3 = 9687,
        WQ_CBOD = 9688,
        WQ_CH = 9689,
        WQ_CINORGC = 9690,
        WQ_CO2AQ = 9691,
        WQ_CO2GAS = 9692,
        WQ_Cohesive_Erosion = 9693,
        WQ_CURED = 9694,
        WQ_DADULT = 9695,
        WQ_DAPHNIA = 9696,
        WQ_DIAT = 9697,
        WQ_GRN = 9698,
        WQ_NEMATODE = 9699,
        WQ_ONISC = 9700,
        WQ_PH = 9701,
        WQ_RESERVOIR = 9702,
        WQ_ROTIFER = 9703,
        WQ_SATDO = 9704,
        WQ_SAVact = 9705,
        WQ_SED_BURIAL = 9706,
        WQ_Sediment_Ced = 9707,
        WQ_SPINAT = 9708,
        WQ_SVact = 9709,
        WQ_TIC = 9710,
        WQ_ZEQUAL = 9711,
        WQ_ZEQUAL_ALT = 9712,
        WQBioGrowth = 9713,
        WQBioT1Dissociated = 9714,
        WQBioT1SodiumCyanate = 9715,
        WQConstituentVertical = 9716,
        /// <summary>
        /// As with the BED names, WqD members are numbered in text order. WqD2 is 9731 while WqD10
        /// is 9719, and WqD1830 and WqD1850 are 9728 and 9729, not 1830 and 1850.
        /// </summary>
        WqD0 = 9717,
        WqD1 = 9718,
        WqD10 = 9719,
        WqD11 = 9720,
        WqD12 = 9721,
        WqD13 = 9722,
        WqD14 = 9723,
        WqD15 = 9724,
        WqD16 = 9725,
        WqD17 = 9726,
        WqD18 = 9727,
        WqD1830 = 9728,
        WqD1850 = 9729,
        WqD19 = 9730,
        WqD2 = 9731,
        WqD20 = 9732,
        WqD21 = 9733,
        WqD23 = 9734,
        WqD24 = 9735,
        WqD25 = 9736,
        WqD26 = 9737,
        WqD27 = 9738,
        WqD28 = 9739,
        WqD29 = 9740,
        WqD3 = 9741,
        WqD30 = 9742,
        WqD4 = 9743,
        WqD49 = 9744,
        WqD5 = 9745,
        WqD50 = 9746,
        WqD51 = 9747,
        WqD52 = 9748,
        WqD53 = 9749,
        WqD54 = 9750,
        WqD55 = 9751,
        WqD6 = 9752,
        WqD65 = 9753,
        WqD67 = 9754,
        WqD68 = 9755,
        WqD7 = 9756,
        WqD8 = 9757,
        WqD9 = 9758,
        WQFixedWeedSpec = 9759,
        WQMaw = 9760,
        WQMcyst = 9761,
        WQMdeg = 9762,
        WQMicr = 9763,
        Z0 = 9764,
        /// <summary>
        /// WQ_SALINITY takes 9767 but is listed before ZOOP (9765). It is separate from Salinity
        /// (1001) and WC_Salinity (9228).
        /// </summary>
        WQ_SALINITY = 9767,
        /// <summary>
        /// A member inserted right after ZOOP without an explicit value would take 9765 + 1 = 9766.
        /// That is Cohesive's code, and the two would become aliases of one value.
        /// </summary>
        ZOOP = 9765,
        #endregion
        // The wave settings 007 frmWaves switches on and off with the wave module (misc).
        ISWAVE = 9801,
        /// <summary>
        /// The wave settings run 9801 to 9812 in listing order, and none has a Description.
        /// </summary>
        IWVSHP = 9802,
        WVPRD = 9803,
        KS_WAVE = 9804,
        WAVEFT = 9805,
        WVLCAL = 9806,
        WVLSH = 9807,
        WVLSX = 9808,
        BMUD = 9809,
        TCRE = 9810,
        TAUMECT = 9811,
        /// <summary>
        /// ISWVSD is the last member listed. A member appended after it without a value would take
        /// 9813, yet the highest code in the enum is EFDCArrays at 9901.
        /// </summary>
        ISWVSD = 9812,
    }
}
