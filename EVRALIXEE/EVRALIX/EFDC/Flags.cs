using System.ComponentModel;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Stored values 0 to 4. The Description text is what the UI shows, so renaming a member does
    /// not change its label.
    /// </summary>
    public enum HydStrStructureType
    {
        /// <summary>
        /// Culvert flow type
        /// </summary>
        [Description("Culvert")]
        Culvert = 0,
        /// <summary>
        /// Orifice flow type
        /// </summary>
        [Description("Orifice")]
        Orifice = 1,
        /// <summary>
        /// Sluice Gate flow type
        /// </summary>
        [Description("Sluice Gate")]
        SluiceGate = 2,
        /// <summary>
        /// Sharp-Crested Weir flow type
        /// </summary>
        [Description("Sharp Crested Weir")]
        SharpCrestedWeir = 3,
        /// <summary>
        /// Broad-crested Weir flow type
        /// </summary>
        [Description("Broad Crested Weir")]
        BroadCrestedWeir = 4
    }

    /// <summary>
    /// Values run from -2 to 11, and the negative codes are meaningful. Code that indexes a list by
    /// this value must offset it by 2, for example -2 maps to 0 and 11 maps to 13.
    /// </summary>
    public enum FlowControlType
    {
        /// <summary>
        /// Flow derived from upstream water surface elevation on whole channel rating curve
        /// </summary>
        [Description("Flow derived from US Elev Whole Channel Rating Curve")]
        FlowderivedfromUSEleWholeChannelRC = -2,
        /// <summary>
        /// Flow derived from upstream depth
        /// </summary>
        [Description("Flow derived from Upstream Depth")]
        FlowderivedfromUpstreamDepth = -1,
        /// <summary>
        /// Flow derived from elevation difference
        /// </summary>
        [Description("Flow derived from Elevation Difference")]
        FlowderivedfromElevationDifference = 0,
        /// <summary>
        /// Flow derived from elevation difference with acceleration
        /// </summary>
        [Description("Flow derived from Elev Difference with Flow Accelerations")]
        FlowderivedfromElevDifferencewithFlowAcceleration = 1,
        /// <summary>
        /// Flow derived from upstream and downstream elevations
        /// </summary>
        [Description("Flow derived from US and DS Elevations")]
        FlowderivedfromUSandDSElevations = 2,
        /// <summary>
        /// Flow derived from upstream depth with low chord
        /// </summary>
        [Description("Flow derived from Upstream Depth with Low Chord")]
        FlowderivedfromUpstreamDepthwithLowChord = 3,
        /// <summary>
        /// Flow derived from elevation difference using low chord adjustment
        /// </summary>
        [Description("Flow derived from Elevation Difference with Low Chord")]
        FlowderivedfromElevationDifferencewithLowChord = 4,
        /// <summary>
        /// Flow derived from culvert equation
        /// </summary>
        [Description("Flow derived from Equation: Culvert")]
        Culvert = 5,
        /// <summary>
        /// Sluice gate equation
        /// </summary>
        [Description("Flow derived from Equation: Sluice Gate")]
        SluiceGate = 6,
        /// <summary>
        /// Weir equation
        /// </summary>
        [Description("Flow derived from Equation: Weir")]
        Weir = 7,
        /// <summary>
        /// Orifice equation
        /// </summary>
        [Description("Flow derived from Equation: Orifice")]
        Orifice = 8,
        /// <summary>
        /// Floating skimmer wall
        /// </summary>
        [Description("Floating Skimmer Wall")]
        Floating = 9,
        /// <summary>
        /// Sill weir
        /// </summary>
        [Description("Submerged Weir")]
        Sill = 10,
        /// <summary>
        /// Given the highest value, 11, rather than 0, so adding an option before it would change
        /// its number.
        /// </summary>
        [Description("None")]
        None = 11,
        // The structure dialog's other kinds (S6 and S7 gates, a user's own table) and the kind
        // of a dialog opened for a whole boundary group.
        S6S7 = 12,
        USER = 13,
        BOUNDARY = 14,
    }

    /// <summary>
    /// Main groups of form controls/click events.
    /// </summary>
    public enum Group
    {
        /// <summary>
        /// Grid group.
        /// </summary>
        [Description("Model Grid")]
        Grid = 100,
        /// <summary>
        /// Bottom group.
        /// </summary>
        [Description("Bottom")]
        Bottom = 200,
        /// <summary>
        /// Water level group.
        /// </summary>
        [Description("Water Level")]
        WaterLevel = 300,
        /// <summary>
        /// Boundary conditions
        /// </summary>
        [Description("Boundary Conditions")]
        Boundaries = 400,
        /// <summary>
        /// Fixed Parameters
        /// </summary>
        [Description("Fixed Parameters")]
        FixedParams = 500,
        /// <summary>
        /// Hydrodynamics group.
        /// </summary>
        [Description("Hydrodynamics")]
        Hydrodynamics = 600,
        /// <summary>
        /// Velocities, Wind and Atmospheric sit between Hydrodynamics and ModelMetrics in the same
        /// 100-step sequence.
        /// </summary>
        [Description("Velocities")]
        Velocities = 700,
        [Description("Wind")]
        Wind = 800,
        [Description("Atmospheric")]
        Atmospheric = 900,
        /// <summary>
        /// Model parameters group.
        /// </summary>
        [Description("Model Metrics")]
        ModelMetrics = 1000,
        /// <summary>
        /// Water column group.
        /// </summary>
        [Description("Water Column")]
        WaterColumn = 1100,
        /// <summary>
        /// Thermal group.
        /// </summary>
        [Description("Thermal / Ice")]
        Thermal = 1200,
        /// <summary>
        /// Sediment bed group.
        /// </summary>
        [Description("Sediment Bed")]
        SedimentBed = 1300,
        /// <summary>
        /// Sediment diagenesis group.
        /// </summary>
        [Description("Sediment Diagenesis")]
        SedimentDiagenesis = 1400,
        /// <summary>
        /// Wave parameters group.
        /// </summary>
        [Description("Wave Parameters")]
        WaveParams = 1500,
        /// <summary>
        /// LPT / Oil spill group.
        /// </summary>
        [Description("LPT / Oilspill")]
        LPT = 1600,
        /// <summary>
        /// Water Quality group.
        /// </summary>
        [Description("Water Quality")]
        WaterQuality = 1700,
        /// <summary>
        /// Toxics group.
        /// </summary>
        [Description("Toxics")]
        Toxics = 1800,
        /// <summary>
        /// Cell Indices group.
        /// </summary>
        [Description("Cell Indices")]
        CellIndices = 1900,
        /// <summary>
        /// RPEM group.
        /// </summary>
        [Description("RPEM")]
        RPEM = 2000,
        /// <summary>
        /// Groups added from this point carry labels only, with no summaries.
        /// </summary>
        [Description("Sediment Fluxes")]
        SedimentFlux = 2100,
        [Description("SEDZLJ Options")]
        SEDZLJ = 2200,
        [Description("Volumes")]
        Volumes = 2300,
        [Description("Forcing Fields")]
        Fields = 2500,
        /// <summary>
        /// The label keeps a trailing space, so comparing this Description against other text must
        /// allow for it.
        /// </summary>
        [Description("Groundwater ")]
        GroundWater = 2600,
        [Description("Time Series")]
        TimeSeries = 2700,
        [Description("EFDC Arrays")]
        EFDCArrays = 2800,
        [Description("Shellfish Farm")]
        ShellfishFarm = 2900,
        [Description("PropWash")]
        PropWash = 3000,
        /// <summary>
        /// Calibration group.
        /// </summary>
        [Description("Calibration")]
        Calibration = 4000,
        /// <summary>The options 007 frmViewOpt names that have no member above.</summary>
        BedProperties = 5000,
        Dye = 5001,
        NutrientWASP = 5002,
        Output = 5003,
        Rating = 5004,
        Salinity = 5005,
        Shellfish = 5006,
        /// <summary>The options 007's calibration, extraction, profile and balance forms name that have no member above.</summary>
        BedSedimentOut = 6001,
        BedTransport = 6002,
        Biota = 6003,
        COND = 6004,
        ELAG = 6005,
        GENERIC = 6006,
        Habitat = 6007,
        SAND = 6008,
        SEDIMENT = 6009,
        Sediments = 6010,
        Time = 6011,
        Unknown = 6012,
        WASP = 6013,
        WaterColumnTracers = 6014,
        eAll = 6015,
        eSVClay = 6016,
        eSVMud = 6017,
        eSVSand = 6018,
        eSedPoreWater = 6019,
        eSediment = 6020,
        eSoluble = 6021,
        eWC = 6022,
        /// <summary>The groups 007's main window and parameter check name that have no member above.</summary>
        FLOCCULATION = 7001,
        MERCURY = 7002,
        CARBON = 7003,
        SURFACE = 7004,
        FIELD = 7005,
        WEFF = 7006,
        WWPP = 7007,
        RadioactiveDecay = 7008,
        InternalMomentum = 7009,
        SedimentTransportGroup = 7010,
        TurbidityGroup = 7011,
        SandTransportGroup = 7012,
        WaterQualityTimeSeriesGroup = 7013
    }

    /// <summary>
    /// General parameter groups.
    /// </summary>
    [System.Flags]
    public enum GroupParams
    {
        /// <summary>
        /// Disabled parameter
        /// </summary>
        [Description("Disabled")]
        None = -999,
        /// <summary>
        /// Water surface elevation.
        /// </summary>
        [Description("Water Surface Elevation")]
        WSEL = -1,
        /// <summary>
        /// Water depth.
        /// </summary>
        [Description("Water Depth")]
        WaterDepth = 0,
        /// <summary>
        /// Salinity
        /// </summary>
        [Description("Salinity")]
        Salinity = 1,
        /// <summary>
        /// Temperature
        /// </summary>
        [Description("Temperature")]
        Temperature = 2,
        /// <summary>
        /// Dye
        /// </summary>
        [Description("Dye")]
        Dye = 3,
        /// <summary>
        /// Toxics
        /// </summary>
        [Description("Toxics")]
        Toxics = 5,
        /// <summary>
        /// Solids
        /// </summary>
        [Description("Solids")]
        Solids = 6,
        /// <summary>
        /// Velocities
        /// </summary>
        [Description("Velocities")]
        Velocities = 10,
        /// <summary>
        /// Water quality state variables
        /// </summary>
        [Description("Water Quality")]
        WaterQuality = 800,
        /// <summary>
        /// Any miscelaneous state variable, that isn't an output of the model.  These are primarily interior, or transient arrays in the program's main memory to satisy the program's data processing efficiency.
        /// </summary>
        [Description("Other Parameters")]
        OtherParameters = 900
    }

    /// <summary>
    /// The numbers are the codes written to or read from model input, so they must not be
    /// renumbered.
    /// </summary>
    public enum OpenBCType
    {
        [Description("Elevation Specified")]
        ElevationSpecified = 0,
        [Description("Radiation Separation-Zero Tangential")]
        RadiationSeparationZeroTangential = 1,
        [Description("Radiation Separation-Free Tangential")]
        RadiationSeparationFreeTangential = 2,
        [Description("Elevation Specified-Free Tangential")]
        ElevationSpecifiedFreeTangential = 3

    }

    public enum ForcingType
    {
        [Description("No Variation")]
        NoVariation = 0,
        [Description("Linear Variation")]
        LinearVariation = 1,
        [Description("Quadratic Variation")]
        QuadraticVariation = 2
    }

    public enum JetPlumeType
    {
        [Description("Bypass J/P Calculations")]
        BypassJPCalculation = 0,
        [Description("Use J/P with QSER Flows")]
        UseJPWithQSERFlows = 1,
        [Description("Use J/P with W/R Flows")]
        UseJPWithWRFlows = 2
    }

    public enum FlowCellMomentumOptions
    {
        [Description("Inflow Momentum Flux Ignored")]
        FlowMomentumFluxIgnored = 0,
        [Description("Momentum Flux On West  U Face")]
        FlowMomentumFluxOnWestUFace = 1,
        [Description("Momentum Flux On South V Face")]
        FlowMomentumFluxOnSouthVFace = 2,
        [Description("Momentum Flux On East  U Face")]
        FlowMomentumFluxOnEastUFace = 3,
        [Description("Momentum Flux On North V Face")]
        FlowMomentumFluxOnNorthVFace = 4
    }

    /// <summary>
    /// No explicit values are given, so the members take 0 to 3 by order. Reordering them changes
    /// any stored value.
    /// </summary>
    public enum FluxType { Dominant, DirectionI, DirectionJ, Total }

    /// <summary>
    /// Grid view output options
    /// </summary>
    public enum GridView
    {
        /// <summary>
        /// A value that is set is shown by its Description. DomainBedOutline and
        /// DomainWaterBedOutline have none, so anything reading the attribute must handle it being
        /// absent.
        /// </summary>
        [Description("Hidden")] None = 0,
        [Description("Grid at water surface")] Top = 1,
        [Description("Grid at bottom surface")] Bottom = 2,
        [Description("By layer in water column")] WaterLayer = 3,
        [Description("Entire water column")] WaterColumn = 4,
        [Description("Outline for water column layers")] WaterLayerOutline = 5,
        [Description("Outline for entire water column")] WaterColumnOutline = 6,
        [Description("By layer in bed sediment")] BedLayer = 7,
        [Description("Entire sediment bed")] BedColumn = 8,
        [Description("Outline for sediment bed layers")] BedLayerOutline = 9,
        [Description("Outline for entire sediment bed")] BedColumnOutline = 10,
        [Description("By layer in water column and sediment bed")] WaterBedLayer = 11,
        [Description("Entire water column and sediment bed")] WaterBedColumn = 12,
        [Description("Outline for water column and sediment bed layers")] WaterBedLayerOutline = 13,
        [Description("Outline for entire water column and sediment bed")] WaterBedColumnOutline = 14,
        [Description("Outline for entire domain")] DomainWaterOutline = 15,
        /// <summary>
        /// These two are the only members without a Description attribute.
        /// </summary>
        DomainBedOutline = 16,
        DomainWaterBedOutline = 17,
        [Description("2D")] TwoD = 18
    }

    /// <summary>
    /// A value of 0 means no output type, which is also the default for an uninitialised field.
    /// </summary>
    public enum OutputType
    {
        /// <summary>
        /// No type
        /// </summary>
        [Description("None")]
        None = 0,
        /// <summary>
        /// Water Surface Elevation output type.
        /// </summary>
        [Description("Water Level")]
        WS = 1,
        /// <summary>
        /// Velocity type.  These can be u, v, or w.
        /// </summary>
        [Description("Velocity")]
        VEL = 2,
        /// <summary>
        /// Water Column type.  Salinity, Temperature, Solids, etc. 
        /// </summary>
        [Description("Water Columnn")]
        WC = 3,
        /// <summary>
        /// Water Quality type.  Algae, Nitrogen, Coliform, etc.
        /// </summary>
        [Description("Water Quality")]
        WQ = 4,
        /// <summary>
        /// Bed type.  Sediment fractions, diameter, density, etc.
        /// </summary>
        [Description("Sediment Bed")]
        Bed = 5,
        /// <summary>
        /// Sediment, ZLJ
        /// </summary>
        [Description("SedZLJ")]
        SEDZLJ = 6,
        /// <summary>
        /// Sediment diagenesis
        /// </summary>
        [Description("Sediment Diagenesis")]
        SD = 7,
        /// <summary>
        /// Wetland type. Plants and other stats.
        /// </summary>
        [Description("RPEM")]
        RPEM = 8,
        /// <summary>
        /// Lagrangian, Particle Tracking.
        /// </summary>
        [Description("LPT")]
        LPT = 9,
        /// <summary>
        /// Derived WQ.  DO related, Nitrogen and carbon related.
        /// </summary>
        [Description("Derived WQ")]
        WQDP = 10,
        /// <summary>
        /// Sediment flux, water and pore. Column 4 of SD.
        /// </summary>
        [Description("Sediment Flux")]
        SF = 11,
        /// <summary>
        /// Wave parameters.
        /// </summary>
        [Description("Wave Parameters")]
        Wave = 12
    }

    /// <summary>
    /// Values 0 to 3 are ordered by how much of the track is drawn, from the current point only up
    /// to the full track.
    /// </summary>
    public enum LPT_TimeHistory
    {
        /// <summary>
        /// Display current position only
        /// </summary>
        [Description("Current Position of Particle Only")]
        currPos = 0,
        /// <summary>
        /// Display recent history
        /// </summary>
        [Description("Display Recent History")]
        recentHistory = 1,
        [Description("Display Entire Track")]
        entireTrack = 2,
        [Description("Display Entire Track to Current Time")]
        entireTracktoCurTime = 3
    }

    public enum LPTColorBy
    {
        [Description("None")]
        None = 0,
        [Description("By Elevation")]
        byElev = 1,
        [Description("By Depth")]
        byDepth = 2,
        [Description("By Layer")]
        byLayer = 3,
        [Description("By Time")]
        byTime = 4,
        [Description("By Group")]
        byGrp = 5
    }

    /// <summary>
    /// Values 0 to 15 match the standard AIS navigational status codes used in ship track data. 9,
    /// 10 and 13 are reserved and share the same "reserved" label, so the label alone cannot tell
    /// them apart.
    /// </summary>
    public enum NavigationStatus
    {
        [Description("under way using engine")]
        UnderWayUsingEngine = 0,
        [Description("at anchor")]
        Anchor = 1,
        [Description("not under command")]
        NotUnderCommand = 2,
        [Description("restricted maneuverability")]
        RestrictedNaneuverability = 3,
        [Description("constrained by her draught")]
        ConstrainedByDraught = 4,
        [Description("moored")]
        Moored = 5,
        [Description("aground")]
        Aground = 6,
        [Description("engaged in fishing")]
        EngagedInFishing = 7,
        [Description("under way sailing")]
        UnderWaySailing = 8,
        [Description("reserved")]
        Reserved1 = 9,
        [Description("reserved")]
        Reserved2 = 10,
        [Description("power-driven vessel towing astern")]
        TowingAstern = 11,
        [Description("power-driven vessel pushing ahead or towing alongside")]
        PushingAheadOrTowingAlongside = 12,
        [Description("reserved")]
        Reserved3 = 13,
        [Description("AIS-SART, MOB-AIS, EPIRB-AIS")]
        AIS = 14,
        [Description("undefined")]
        Undefined = 15
    }

}
