/*
 * Encodes a menu tree as integer values, with each member's display text in a Description
 * attribute. The millions digit picks a top-level group, from General at 1000000 to Model Analysis
 * at 8000000, and the lower digits place an entry under it, so a parent and its children share
 * leading digits. Members are not all declared in numeric order. Captions such as Salinity,
 * Temperature, Dye and Water Level appear under more than one group, so the text alone does not
 * identify an entry.
 */
using System.ComponentModel;

namespace EVRALIX.EE
{
    public enum MainMenuItems
    {
        /// <summary>
        /// Level one uses whole millions, and the next two digits number that group's children in
        /// steps of 10000, so Description at 1010000 and Change Logs at 1020000 both sit under
        /// General at 1000000.
        /// </summary>
        [Description("General")]
        General = 1000000,
        [Description("Description")]
        Description = 1010000,
        [Description("Change Logs")]
        ChangeLogs = 1020000,
        [Description("Domain")]
        Domain = 2000000,
        [Description("Grid")]
        Grid = 2010000,
        [Description("Layers")]
        Layers = 2020000,
        [Description("Modules")]
        Modules = 3000000,
        /// <summary>
        /// A third level uses the hundreds place: Shallow Water Options at 3010100 through Density
        /// Effects Factor at 3010700 share the 3010000 prefix of Hydrodynamics, which in turn
        /// shares the leading 3 of Modules.
        /// </summary>
        [Description("Hydrodynamics")]
        HydrodynamicModule = 3010000,
        [Description("Shallow Water Options")]
        WetDry = 3010100,
        [Description("Turbulence")]
        Turbulence = 3010200,
        [Description("Numerical Options")]
        NumericalOptions = 3010300,
        [Description("Vegetation")]
        Vegetation = 3010400,
        [Description("Wind Data")]
        HydWind = 3010500,
        [Description("Coriolis Effect")]
        CoriolisEffect = 3010600,
        [Description("Density Effects Factor")]
        DensityFactor = 3010700,
        [Description("Salinity")]
        SalinityModule = 3020000,
        [Description("Temperature")]
        TemperatureModule = 3030000,
        [Description("Temperature General")]
        TemperatureGeneral = 3030100,
        [Description("Surface Heat Exchange")]
        TemperatureSurfaceHeatExchange = 3030200,
        [Description("Temperature Initial Conditions")]
        TemperatureInitialConditions = 3030300,
        [Description("Temperature Heat Exchange")]
        TemperatureHeatExchange = 3030400,
        [Description("Temperature Boundary Conditions")]
        TemperatureBC = 3035400,
        [Description("Dye")]
        DyeModule = 3040000,
        [Description("Sediment")]
        SedimentModule = 3050000,
        [Description("Toxics")]
        ToxicModule = 3060000,
        [Description("Water Quality")]
        WaterQualityModule = 3070000,
        /// <summary>
        /// Kinetics, Sediment Fluxes and RPEM repeat that hundreds pattern beneath Water Quality at
        /// 3070000.
        /// </summary>
        [Description("Kinetics")]
        Kinetics = 3070100,
        [Description("Sediment Fluxes")]
        SedimentFluxes = 3070200,
        [Description("RPEM")]
        RPEM = 3070300,
        [Description("Ice")]
        IceModule = 3080000,
        [Description("Waves")]
        WaveModule = 3090000,
        [Description("LPT")]
        LPTModule = 3100000,
        /// <summary>
        /// Shellfish Farm's children step by 1000 instead of 100, running from 3111000 to 3117000
        /// with no member at 3114000, so they share the prefix 311 rather than 3110.
        /// </summary>
        [Description("Shellfish Farm")]
        ShellfishFarm = 3110000,
        [Description("Model Settings")]
        ShellfishFarmModelSetting = 3111000,
        [Description("Shellfish Specices")]
        ShellfishFarmSpecices = 3112000,
        [Description("Farm Settings")]
        ShellfishFarmSettings = 3113000,
        [Description("Harvest Times")]
        ShellfishFarmHarvesting = 3115000,
        [Description("Harvest Rates")]
        ShellfishFarmPosition = 3116000,
        [Description("Initial Conditions")]
        ShellfishFarmIC = 3117000,
        /// <summary>
        /// Module entries after Shellfish Farm return to the 10000 step, ending with Propeller Wash
        /// at 3150000.
        /// </summary>
        [Description("GVC")]
        GVC = 3120000,
        [Description("Zooplankton")]
        Zooplankton = 3130000,
        [Description("Marine Hydrokinetic Devices")]
        MHK = 3140000,
        [Description("Propeller Wash")]
        PropWash = 3150000,
        /// <summary>
        /// Group 4 covers timing and linkage, and its four children run from 4010000 to 4040000.
        /// </summary>
        [Description("Timing / Linkage")]
        TimingLinkage = 4000000,
        [Description("Timing")]
        Timing = 4010000,
        [Description("Linkages")]
        Linkages = 4020000,
        [Description("Restart Options")]
        RestartOptions = 4030000,
        [Description("Ramp-Up Options")]
        RampUpOptions = 4040000,
        /// <summary>
        /// Group 5 covers initial conditions, and its first three children sit directly at the
        /// hundreds level, 5010100 to 5010300, with no member declared at 5010000.
        /// </summary>
        [Description("Initial Condition")]
        InitialCondition = 5000000,
        [Description("Bathymetry")]
        Bathymetry = 5010100,
        [Description("Water Depth")]
        WaterDepth = 5010200,
        [Description("Bottom Roughness")]
        Roughness = 5010300,
        /// <summary>
        /// From Salinity at 5020000 onward, the initial-condition entries return to the 10000 step.
        /// </summary>
        [Description("Salinity")]
        SalinityIC = 5020000,
        [Description("Temperature")]
        TemperatureIC = 5030000,
        [Description("Dye")]
        DyeIC = 5040000,
        [Description("WC Sediment")]
        SedimentWCIC = 5050000,
        [Description("Sediment Bed")]
        SedimentBedIC = 5060000,
        [Description("Water Column Toxics")]
        ToxicWCIC = 5070000,
        [Description("Bed Toxics")]
        ToxicBedIC = 5080000,
        [Description("Water Quality")]
        WaterQualityIC = 5090000,
        [Description("Ice")]
        IceIC = 5100000,
        /// <summary>
        /// Group 6 is captioned Input, and its forcing-data entries run in steps of 10000 from
        /// 6010000 to 6230000.
        /// </summary>
        [Description("Input")]
        ExternalForcings = 6000000,
        [Description("Wind")]
        WindData = 6010000,
        [Description("Atmospheric Data")]
        AtmosphericData = 6020000,
        [Description("Water Level")]
        LevelData = 6030000,
        [Description("Harmonic Tides")]
        HarmonicData = 6040000,
        [Description("Flow")]
        FlowData = 6050000,
        [Description("Withdrawal/Return")]
        WithdrawalReturnData = 6060000,
        [Description("Rating Curves")]
        RatingCurveData = 6070000,
        [Description("Salinity")]
        SalinityData = 6080000,
        [Description("Temperature")]
        TemperatureData = 6090000,
        [Description("Dye")]
        DyeData = 6100000,
        [Description("Cohesive Sediment")]
        CohesiveData = 6110000,
        [Description("Non-Cohesive Sediment")]
        NoncohesiveData = 6120000,
        [Description("Toxic Data")]
        ToxicData = 6130000,
        [Description("Water Quality")]
        WaterQualityData = 6140000,
        [Description("Ice")]
        IceData = 6150000,
        [Description("Hydraulic Structures")]
        StructureData = 6160000,
        [Description("Control Time-Series")]
        ControlData = 6170000,
        [Description("Control Rules")]
        ControlRules = 6180000,
        [Description("Groundwater")]
        GroundWaterData = 6190000,
        /// <summary>
        /// Time Varying Fields at 6200000 is the parent of the field entries from 6200100 to
        /// 6201000, which are declared after Zooplankton Data at 6230000.
        /// </summary>
        [Description("Time Varying Fields")]
        Overrides = 6200000,
        [Description("Toxic Dry Deposition")]
        ToxicDry = 6210000,
        [Description("Toxic Wet Deposition")]
        ToxicWet = 6220000,
        [Description("Zooplankton Data")]
        ZooplanktonData = 6230000,
        /// <summary>
        /// Each field steps by 100 under 6200000. The tenth field, Wind Sheltering, lands at
        /// 6200000 + 10 × 100 = 6201000, which still keeps the 620 prefix of its parent.
        /// </summary>
        [Description("Bathymetry")]
        BathymetryField = 6200100,
        [Description("Roughness")]
        RoughnessField = 6200200,
        [Description("Shading")]
        ShadingField = 6200300,
        [Description("Pressure")]
        PressureField = 6200400,
        [Description("Precipitation")]
        PrecipitationField = 6200500,
        [Description("Evaporation")]
        EvaporationField = 6200600,
        [Description("Groundwater")]
        GroundwaterField = 6200700,
        [Description("Vegetation")]
        VegetationField = 6200800,
        [Description("Wind Velocities")]
        WindVelocityField = 6200900,
        [Description("Wind Sheltering")]
        WindShelterField = 6201000,
        /// <summary>
        /// Group 7 lists the boundary condition kinds, from 7010000 to 7060000.
        /// </summary>
        [Description("Boundaries")]
        Boundaries = 7000000,
        [Description("Water Level")]
        LevelBC = 7010000,
        [Description("Flow")]
        FlowBC = 7020000,
        [Description("Withdrawal/Return")]
        WithdrawalReturnBC = 7030000,
        [Description("Structure")]
        StructureBC = 7040000,
        [Description("Jet/Plume")]
        JetPlumeBC = 7050000,
        [Description("Groundwater")]
        GroundWaterBC = 7060000,
        /// <summary>
        /// Group 8 is captioned Model Analysis, and its output and calibration views run from
        /// 8010000 to 8160000 in steps of 10000.
        /// </summary>
        [Description("Model Analysis")]
        Output = 8000000,
        [Description("Computed Flows")]
        ComputedFlow = 8010000,
        [Description("Open Boundary Flow")]
        OpenBoundaryFlow = 8020000,
        [Description("Hydraulic Structures")]
        StructureOutput = 8030000,
        [Description("Widthdrawal/Return")]
        WidthdrawalReturnOutput = 8040000,
        [Description("Jet/Plume")]
        JetPlumeOutput = 8050000,
        [Description("Calibration Time Series")]
        TimeSeriesCalibration = 8060000,
        [Description("High-Frequency Time Series")]
        HiFreqCalibration = 8070000,
        [Description("Transect Fluxes")]
        TransectCalibration = 8080000,
        [Description("Longitudinal Profiles")]
        LProfilePlot = 8090000,
        [Description("Vertical Profiles")]
        VProfilePlot = 8100000,
        [Description("Cruise Tracks")]
        CruiseTracks = 8110000,
        [Description("Water Balance")]
        WaterBalance = 8120000,
        [Description("Rainfall")]
        RainfallFlow = 8130000,
        [Description("Evaporation")]
        EvaporationFlow = 8140000,
        [Description("Infiltration")]
        InfiltrationFlow = 8150000,
        /// <summary>
        /// Habitat Analysis at 8160000 has two children that step by 1000, at 8161000 and 8162000,
        /// like the Shellfish Farm entries.
        /// </summary>
        [Description("Habitat Analysis")]
        HabitatAnalysis = 8160000,
        [Description("Critical Limits Time Series")]
        CriticalLimitsTimeSeries = 8161000,
        [Description("Habitat Suitability Analysis")]
        HabitatSuitabilityAnalysis = 8162000,
        /// <summary>
        /// None is 9999999, so its millions digit is 9 and it sits above every group from 1 to 8
        /// while still fitting easily in an int.
        /// </summary>
        [Description("None")]
        None = 9999999
    }
}
