/*
 * Holds the fixed codes and names the program shares: enums whose integer values identify editing
 * actions, layer and bed display choices, boundary, control and cross-section kinds, constituents
 * and data series, plus static classes of string constants that name model input, output, log and
 * high-frequency files and view section keys. Many enum members carry a
 * System.ComponentModel.DescriptionAttribute with display text, read through reflection. Nothing
 * here runs or keeps state. Because the strings are const, their values are copied into any
 * calling assembly when it compiles, so a changed value takes effect there only after that
 * assembly is rebuilt too.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace EVRALIX
{
    /// <summary>
    /// Every value is set explicitly, so declaration order means nothing; Enum.GetValues returns
    /// members sorted by value, which puts EditBcGroup (48) after ViewBcGroupFlow (47) and before
    /// ViewBcCellLookupTable (49), not after AddBcCellAdjacent where it is declared. Values fall in
    /// numeric bands by feature: 1–7 grid cells, 11–20 connections, 21–30 masks, 31–50 boundaries,
    /// then hundreds and thousands bands for the other tools.
    /// </summary>
    public enum EditOptions {
        /// <summary>
        /// A reflection lookup such as GetCustomAttribute&lt;DescriptionAttribute&gt; returns null
        /// for members that have no attribute, such as ViewBcControl through ViewBcCellLookupTable,
        /// AddCalStn, RemoveCalStn and the whole 6001 band.
        /// </summary>
        [Description("Add/Activate Grid Cell")]
        AddGridCell = 1,
        [Description("Remove/Deactivate Grid Cell")]
        RemoveGridCell = 2,
        [Description("Rotate Grid Cell Corners")]
        RotateGridCell = 3,
        [Description("Auto Rotate Grid Cell Corners")]
        AutoRotateGridCell = 4,
        [Description("Reverse Grid Cell Corners")]
        ReverseGridCell = 5,
        [Description("Triangle Cell")]
        TriangularCells = 6,
        [Description("Quads Cell")]
        QuadrangularCells = 7,

        /// <summary>
        /// Within 11–20 each odd value is an N-S action and each even value the matching E-W
        /// action, for example 13 AddNSGroup and 14 AddEWGroup.
        /// </summary>
        [Description("Add N-S Connection")]
        AddNSConnection = 11,
        [Description("Add E-W Connection")]
        AddEWConnection = 12,
        [Description("Add N-S Connection Group")]
        AddNSGroup = 13,
        [Description("Add E-W Connection Group")]
        AddEWGroup = 14,

        [Description("Delete N-S Connection")]
        DeleteNSConnection = 15,
        [Description("Delete E-W Connection")]
        DeleteEWConnection = 16,
        [Description("Delete N-S Connection Group")]
        DeleteNSGroup = 17,
        [Description("Delete E-W Connection Group")]
        DeleteEWGroup = 18,

        [Description("Delete Selected N-S Connection")]
        DeleteNSSelected = 19,
        [Description("Delete Selected E-W Connection")]
        DeleteEWSelected = 20,

        /// <summary>
        /// The mask band runs 21 for the editor, 22–24 to add complete masks, 25–27 to delete them
        /// and 28–30 to delete partial ones, each triple ordered west, south, both.
        /// </summary>
        [Description("Edit Blocking/Masks")]
        EditBlockingMask = 21,
        [Description("Add Completly Blocking West Mask")]
        AddWestMask = 22,
        [Description("Add Completly Blocking South Mask")]
        AddSouthMask = 23,
        [Description("Add Completly Blocking West & South Masks")]
        AddBothMasks = 24,
        [Description("Delete Completly Blocking West Mask")]
        DeleteWestMask = 25,
        [Description("Delete Completly Blocking South Mask")]
        DeleteSouthMask = 26,
        [Description("Delete Both Completly Blocking West & South Masks")]
        DeleteBothMasks = 27,
        /// <summary>
        /// DeleteWestBlock and DeleteSouthBlock carry the same description text, so text alone
        /// cannot be mapped back to one member; go by member or value.
        /// </summary>
        [Description("Delete Partially Blocking South Mask")]
        DeleteWestBlock = 28,
        [Description("Delete Partially Blocking South Mask")]
        DeleteSouthBlock = 29,
        [Description("Delete Both Partially Blocking West & South Masks")]
        DeleteBothBlocks = 30,

        /// <summary>
        /// The boundary band is not filled in declaration order: 48 and 50 sit among 31–38, so a
        /// new member here needs a value checked against the whole 31–50 range, not the previous
        /// line plus one.
        /// </summary>
        [Description("Add New Boundary Group")]
        AddBcGroup = 31,
        [Description("Add to Adjacent Boundary Group")]
        AddBcCellAdjacent = 32,
        [Description("Edit Boundary Group")]
        EditBcGroup = 48,
        [Description("Edit Boundary Cell")]
        EditBcCell = 33,
        [Description("Delete Boundary Cell")]
        DeleteBcCell = 34,
        [Description("Delete Entire Boundary Group")]
        DeleteBcGroup = 35,
        [Description("Delete Entire Boundary Group and all associated series")]
        DeleteBcGroupandSeries = 50,
        [Description("View Boundary Group")]
        ViewBcGroup = 36,
        [Description("View Boundary Group TSS")]
        ViewTSSBcGroup = 37,
        [Description("Edit Boundary Label")]
        EditBcLabel = 38,
        /// <summary>
        /// These view members carry no description, so any list built from descriptions gets null
        /// text for them.
        /// </summary>
        ViewBcControl = 39,
        ViewBcFlux = 40,
        ViewBcStates = 41,
        ViewOpeningStates = 42,
        ViewOpeningHeight = 43,
        ViewOpeningWith = 44,
        ViewOpeningSill = 45,
        ViewBcCellFlow = 46,
        ViewBcGroupFlow = 47,
        ViewBcCellLookupTable = 49,

        /// <summary>
        /// The two station members sit in different hundreds, 500 and 601, apart from every other
        /// band.
        /// </summary>
        AddCalStn = 500,
        RemoveCalStn = 601,

        [Description("Manage Controls")]
        ManageControls = 1001,

        /// <summary>
        /// Across the XYZ (2101–2106), label (2201–2206), bed core (3101–3106) and SedZLJ core
        /// (3201–3206) blocks the last digit keeps one meaning: 2 edit, 3 copy, 4 move, 5 create, 6
        /// delete, with 1 load (save for labels).
        /// </summary>
        [Description("Load XYZ Scatter Data")]
        LoadXYZData = 2101,
        [Description("Edit Data Point")]
        EditXYZDataPoint = 2102,
        [Description("Copy Data Point")]
        CopyXYZDataPoint = 2103,
        [Description("Move Data Point")]
        MoveXYZDataPoint = 2104,
        [Description("Create New Data Point")]
        CreateXYZDataPoint = 2105,
        [Description("Delete Data Point")]
        DeleteXYZDataPoint = 2106,

        [Description("Save Labels")]
        SaveLabels = 2201,
        [Description("Edit Label")]
        EditLabel = 2202,
        [Description("Copy Label")]
        CopyLabel = 2203,
        [Description("Move Label")]
        MoveLabel = 2204,
        [Description("Create New Label")]
        CreateLabel = 2205,
        [Description("Delete Label")]
        DeleteLabel = 2206,
        [Description("Flip Horizontal Alignment")]
        FlipLabelHAlign = 2207,
        [Description("Flip Vertical Alignment")]
        FlipLabelVAlign = 2208,
        /// <summary>
        /// Label-only actions continue the label block at 2207–2209.
        /// </summary>
        [Description("Turn Off Label")]
        TurnOffLabel = 2209,

        [Description("Load Sediment Bed Core")]
        LoadSedBedCore = 3101,
        [Description("Edit Sediment Bed Core")]
        EditSedBedCore = 3102,
        [Description("Copy Sediment Bed Core")]
        CopySedBedCore = 3103,
        [Description("Move Sediment Bed Core")]
        MoveSedBedCore = 3104,
        [Description("Create New Sediment Bed Core")]
        CreateSedBedCore = 3105,
        [Description("Delete Sediment Bed Core")]
        DeleteSedBedCore = 3106,
        [Description("Load SedZLJ Bed Core")]
        LoadSedZLJBedCore = 3201,
        [Description("Edit SedZLJ Bed Core")]
        EditSedZLJBedCore = 3202,
        [Description("Copy SedZLJ Bed Core")]
        CopySedZLJBedCore = 3203,
        [Description("Move SedZLJ Bed Core")]
        MoveSedZLJBedCore = 3204,
        [Description("Create New SedZLJ Bed Core")]
        CreateSedZLJBedCore = 3205,
        [Description("Delete SedZLJ Bed Core")]
        DeleteSedZLJBedCore = 3206,

        /// <summary>
        /// The 4000s hold cell and plot tools in sub-bands of one hundred: 4001–4006 cells,
        /// 4101–4102 plots, 4201–4203 weighting stations, 4301–4308 ship tracks.
        /// </summary>
        [Description("View TimeSeries Contour")]
        ViewTimeSeriesContour = 4001,
        [Description("Interpolate XYZ Data to Selected Cells")]
        InterpCellXYZData = 4002,
        [Description("Extport Selected Cells to XYZ File")]
        ExportCellXYZFile = 4003,
        [Description("Create Polylines from Selected Cells")]
        CreateCellPolyline = 4004,
        [Description("Edit Cell Properties")]
        EditCellProperties = 4005,
        [Description("Copy Cell Properties")]
        CopyCellProperties = 4006,

        [Description("View Vertical Profile Plot")]
        ViewVerticalProfilePlot = 4101,
        [Description("View Rose Plot")]
        ViewRosePlot = 4102,

        /// <summary>
        /// The description reads "View TimeSeries", so a menu built from descriptions shows that
        /// text, not the member name.
        /// </summary>
        [Description("View TimeSeries")]
        ViewWeightingStation = 4201,
        [Description("Edit TimeSeries")]
        EditWeightingStation = 4202,
        [Description("Format Weighting Station")]
        FormatWeightingStation = 4203,

        /// <summary>
        /// This member shares its description with ViewVerticalProfilePlot (4101), so the two show
        /// the same text when listed by description.
        /// </summary>
        [Description("View Vertical Profile Plot")]
        ViewShipTrack = 4301,
        [Description("Add Track Point")]
        AddTrackPoint = 4302,
        [Description("Insert Interpolated Track Point")]
        InsertTrackPoint = 4303,
        [Description("Move Track Point")]
        MoveTrackPoint = 4304,
        [Description("Delete Track Point")]
        DeleteTrackPoint = 4305,
        [Description("Delete Track")]
        DeleteShipTrack = 4306,
        [Description("Delete Ship")]
        DeleteShip = 4307,
        [Description("Break Track Point")]
        BreakTrackPoint = 4308,

        [Description("Get Coordinates")]
        GetCoordinates = 5001,
        /// <summary>
        /// The 2D view's own context-menu items (007 frmView2D) that have no member above, from 6001 on.
        /// </summary>
        ADD_BC_GROUP = 6001,
        /// <summary>
        /// Values in this band are numbered in steps of one from 6001, but 6036, 6038 and 6046 have
        /// no member: casting one of them gives an unnamed value for which Enum.IsDefined returns
        /// false and ToString gives the digits.
        /// </summary>
        BC_GROUP_PLOT_WD = 6002,
        BC_LABEL_MOVE = 6003,
        BC_LABEL_REMOVE = 6004,
        BC_PLOT_USGS_ELEV_CONT = 6005,
        BC_PLOT_USGS_ELEV_CONT_INSTANT = 6006,
        BC_PLOT_WQ_CONT = 6007,
        BC_PLOT_WQ_CONTROLLER = 6008,
        BC_PLOT_WQ_CONT_INSTANT = 6009,
        /// <summary>
        /// Names in this band differ from older members with similar meaning, for example
        /// ADD_BC_GROUP (6001) and AddBcGroup (31) are separate values, so a switch on one does not
        /// catch the other.
        /// </summary>
        ClearSelection = 6010,
        DisplayWeightingValues = 6011,
        EDIT_BC_SED = 6012,
        Edit = 6013,
        EditSelectedDemCells = 6014,
        FlipConnectionEast = 6015,
        FlipConnectionNorth = 6016,
        FormatCells = 6017,
        FormatConnectionEast = 6018,
        FormatConnectionNorth = 6019,
        Join2Cells = 6020,
        MOVE_BC = 6021,
        New = 6022,
        Options = 6023,
        RENAME_BC = 6024,
        RefreshSelectedCells = 6025,
        RevertSelectedCells = 6026,
        SelectTriangularCellsU = 6027,
        SelectTriangularCellsV = 6028,
        ShiftCells = 6029,
        SplitCells = 6030,
        WQ_CONTROLLER = 6031,
        ZeroCells = 6032,
        /// <summary>
        /// Enum.Parse is case-sensitive unless told otherwise, so text must match these lowercase
        /// names exactly, "addshipsed" and not "AddShipSed".
        /// </summary>
        addshipsed = 6033,
        backgroundcolor = 6034,
        backgroundimage = 6035,
        editlayervalue = 6037,
        editshipsed = 6039,
        editshipsedtrackpt = 6040,
        exportshipsed = 6041,
        importshipsed = 6042,
        polygonselect = 6043,
        postprocessingview = 6044,
        removeshipsed = 6045,
        srNextShip = 6047,
        srNextShipPoint = 6048,
        srNextShipTrack = 6049,
        srPrevShip = 6050,
        srPrevShipPoint = 6051,
        srPrevShipTrack = 6052,
        viewshipsed = 6053,
        zoomextent = 6054,
        zoomlayer = 6055,
        zoomselection = 6056
    }

}

namespace EVRALIX.EFDC
{
    /// <summary>
    /// AvgLays is the only zero member, so default(BedOption) and an unset field mean layer
    /// averaged. Enum.GetValues sorts by the unsigned bit pattern, so AvgLays comes first and the
    /// negative members follow from -224 up to -1, ByLayer last.
    /// </summary>
    public enum BedOption {
        [Description("By layer")]
        ByLayer = -1,
        [Description("All layers")]
        AllLays = -3,
        [Description("Top layer")]
        TopLay = -2,
        [Description("Layer Averaged")]
        AvgLays = 0,
        [Description("Bottom layer")]
        BotLay = -4,
        [Description("Min-Avg-Max")]
        MinMaxAvg = -5,
        [Description("Fixed Depth")]
        FixedDepth = -6,
        [Description("Depth Average")]
        DepthAvg = -7,
        [Description("Top Thickness")]
        Thickness = -8,
        /// <summary>The options 007 frmViewOpt names that have no member above.</summary>
        Bed_OnDeep = -101,
        /// <summary>
        /// The members of this block use -101 to -114 without a gap, so the next free value in it
        /// is -115.
        /// </summary>
        Bed_OnShallow = -102,
        Bed_OnShallowNoCorr = -103,
        BenthicStress = -104,
        CMUD = -105,
        ClayCohesive = -106,
        ClayNonCohesive = -107,
        FromWaterColumn = -108,
        NotActive = -109,
        PZ = -110,
        Sand = -111,
        TZ = -112,
        User = -113,
        WP5MIN = -114,
        /// <summary>The options 007's calibration, extraction, profile and balance forms name that have no member above.</summary>
        All = -201,
        /// <summary>
        /// This block runs from -201 to -224 without a gap; the next free value in it is -225,
        /// clear of the -101 block.
        /// </summary>
        AllLayersAllClasses = -202,
        AllLayersOneClasses = -203,
        BedWater = -204,
        BoundaryWithCutoffDist = -205,
        Concentration = -206,
        Constant = -207,
        Exponential = -208,
        FlowBoundary = -209,
        Fraction = -210,
        Hydro = -211,
        Hyperbolic = -212,
        Layer = -213,
        Linear = -214,
        Power = -215,
        StoredVolume = -216,
        SurfaceActiveLayer = -217,
        Toc = -218,
        TotalSedLayers = -219,
        TotalSurfaceLayers = -220,
        eDryDensity = -221,
        eMass = -222,
        eThickness = -223,
        eWetDensity = -224
    }
    /// <summary>
    /// Each member name's digit is one more than its value, so BoundaryFlowMultiplier1 is 0 and
    /// BoundaryFlowMultiplier5 is 4. Per the description text, with q(h) = 0.2 L^2/T and DY = 50 L,
    /// value 1 gives Q = 10 L^3/T; with q(h) = 0.001 L/T, DY = 50 and DX = 20, value 4 gives Q = 1
    /// L^3/T.
    /// </summary>
    public enum BoundaryFlowMultiplier {
        [Description("Normal Inflow/Outflow (L^3/T)")]
        BoundaryFlowMultiplier1 = 0,
        [Description("Lateral In/Outflow, Q = q(h)*DY (L^2/T)")]
        BoundaryFlowMultiplier2 = 1,
        [Description("Lateral In/Outflow, Q = q(h)*DX (L^2/T)")]
        BoundaryFlowMultiplier3 = 2,
        [Description("Lateral In/Outflow, Q = q(h)*(DY+DX) (L^2/T)")]
        BoundaryFlowMultiplier4 = 3,
        [Description("Area In/Outflow, Q = q(h)*(DY*DX) (L/T)")]
        BoundaryFlowMultiplier5 = 4,
        [Description("Normal Inflow/Outflow (L^3/T) with dry cell redistribution")]
        BoundaryFlowMultiplier6 = 5,
        [Description("Normal Inflow/Outflow (L^3/T) with volume redistribution")]
        BoundaryFlowMultiplier7 = 6,
        /// <summary>The multiplier comes from the flow series itself.</summary>
        [Description("Variable, from the flow series")]
        VARIABLE = 7
    }
    /// <summary>
    /// Values run 1 to 8 with no zero member, so default(BoundaryType) is 0, which names no kind
    /// and has no description; 3 to 6 are the four open boundary sides.
    /// </summary>
    public enum BoundaryType {
        [Description("Flow Boundary")]
        Flow = 1,
        [Description("Hydraulic Structure/Rating Curves")]
        Struct = 2,
        [Description("South Open Boundary")]
        South = 3,
        [Description("East Open Boundary")]
        East = 4,
        [Description("West Open Boundary")]
        West = 5,
        [Description("North Open Boundary")]
        North = 6,
        [Description("Withdrawal/Return Structure")]
        WR = 7,
        [Description("Jet/Plume Boundary")]
        JetPlume = 8
    }
    /// <summary>
    /// None is 0 and so is the default; ShowI and ShowJ follow ShowL at 3 and 4.
    /// </summary>
    public enum CellIndices {
        None = 0,
        ShowIJ = 1,
        ShowL = 2,
        /// <summary>The options 007 frmViewOpt names that have no member above.</summary>
        ShowI = 3,
        ShowJ = 4
    }
    /// <summary>
    /// There is no zero member, so an unset CellMapAction is neither Add nor Remove and must be
    /// handled on its own by any switch over it.
    /// </summary>
    public enum CellMapAction {
        Add = 1,
        Remove = 2
    }
    /// <summary>
    /// Values sit in three bands, 1–8 comparison plots, 101, and 201–207 report kinds, with no zero
    /// member, so default(ComparisonType) has no name.
    /// </summary>
    public enum ComparisonType {
        [Description("Time Series Comparison")]
        TS = 1,
        [Description("Correlation Plot")]
        CP = 2,
        [Description("Vertical Profile Comparison")]
        VP = 3,
        [Description("High Frequency Comparison")]
        HF = 4,
        [Description("Flux Comparison")]
        FX = 5,
        [Description("Cruise Profile Plot")]
        CRP = 6,
        [Description("Hydraulic Structures")]
        HydraulicStructures = 7,
        [Description("Cruise Line Plot")]
        CR = 8,
        /// <summary>The options 007's calibration, extraction, profile and balance forms name that have no member above.</summary>
        SpatialPlot = 101,
        /// <summary>The report kinds 007 frmReportsOpts names: a validation report by constituent, or the calibration report (Cal).</summary>
        TempC = 201,
        SSC = 202,
        TSS = 203,
        Sal = 204,
        Toxic = 205,
        /// <summary>
        /// ComparisonType.Hydro (206) and BedOption.Hydro (-211) belong to different enums, so the
        /// type name must be given wherever both namespaces are in scope.
        /// </summary>
        Hydro = 206,
        Cal = 207
    }
    /// <summary>
    /// The first seven members take implicit values from 0, so Addition is 0 and the default, and
    /// Hypot is 6; inserting a member before Hypot shifts every later value and changes what stored
    /// integers mean. Minuend and Subtrahend differ only in which layer is subtracted, and Dividend
    /// and Divisor only in which layer divides.
    /// </summary>
    public enum ComposeType {
        [Description("[Base Layer] + [Secondary Layer]")]
        Addition,
        [Description("[Base Layer] - [Secondary Layer]")]
        Minuend,
        [Description("[Secondary Layer] - [Base Layer]")]
        Subtrahend,
        [Description("[Base Layer] * [Secondary Layer]")]
        Multiplication,
        [Description("[Base Layer] / [Secondary Layer]")]
        Dividend,
        [Description("[Secondary Layer] / [Base Layer]")]
        Divisor,
        [Description(@"√([Base Layer]² * [Secondary Layer]²)")]
        Hypot,
        /// <summary>The options 007's calibration, extraction, profile and balance forms name that have no member above.</summary>
        EfficiencyLayerWS = 101
    }
    /// <summary>
    /// Values run from -1 to 10; the default 0 is Turbulence, not WaterSurface, so an unset field
    /// reads as turbulence.
    /// </summary>
    public enum ConstituentType {
        [Description("Water Surface")]
        WaterSurface = -1,
        [Description("Turbulence")]
        Turbulence = 0,
        [Description("Salinity")]
        Salinity = 1,
        [Description("Temperature")]
        Temperature = 2,
        [Description("Dye")]
        Dye = 3,
        [Description("Shellfish Larvae")]
        SFL = 4,
        [Description("Toxics")]
        Toxic = 5,
        [Description("Cohesive Sediment")]
        Cohesive = 6,
        [Description("Non-cohesive Sediment")]
        NonCohesive = 7,
        [Description("Water Quality")]
        WQ = 8,
        [Description("Sediment")]
        Sediment = 9,
        [Description("Zooplankton")]
        Zooplankton = 10
    }
    /// <summary>
    /// Values are powers of two besides Uncontroled (0), so they can be combined with |, but the
    /// enum has no [Flags] attribute: Height | Sill is 5, Enum.IsDefined returns false for it and
    /// ToString gives "5" rather than the two names.
    /// </summary>
    public enum ControlParameter {
        [Description("Uncontroled Structure")]
        Uncontroled = 0,
        [Description("Opening Height")]
        Height = 1,
        [Description("Opening Width")]
        Width = 2,
        [Description("Sill Level Change")]
        Sill = 4,
        [Description("Number of Units")]
        Units = 8,
        [Description("Flow Discharge")]
        Flow = 16,
        [Description("Lookup Table")]
        Curve = 32
    }
    /// <summary>
    /// Values 0 to 3 are explicit and contiguous; 0, uncontrolled, is also the default.
    /// </summary>
    public enum ControlType {
        [Description("Uncontrolled Structure")]
        Uncontroled = 0,
        [Description("Controlled using Time-Series")]
        TimeSeries = 1,
        [Description("Controlled based on Upstream Elevation")]
        Upstream = 2,
        [Description("Controlled based on Elevation Difference")]
        Difference = 3
    }
    /// <summary>
    /// Shapes run 1 to 9 with no zero member, so default(CrossSectionType) is no shape.
    /// </summary>
    public enum CrossSectionType {
        [Description("Circle")]
        Circle = 1,
        [Description("Semi-Circle")]
        SemiCircle = 2,
        [Description("Ellipse")]
        Ellipse = 3,
        [Description("Semi-Ellipse")]
        SemiEllipse = 4,
        [Description("Rectangle")]
        Rectangle = 5,
        [Description("V-Notch")]
        VNotch = 6,
        [Description("Trapezoid")]
        Trapezoid = 7,
        [Description("Parabola")]
        Parabola = 8,
        [Description("S7")]
        S7 = 9
    }
    /// <summary>
    /// Values are explicit 0 to 3, so Import is the default.
    /// </summary>
    public enum DataSeriesAction {
        Import = 0,
        Merge = 1,
        Smooth = 2,
        Delete = 3,
    }
    /// <summary>
    /// Members after Notset take implicit values one apart, Flow 1 up to RatingCurveData 23; adding
    /// or removing a member in the middle renumbers everything after it, which changes any value
    /// already saved as an integer.
    /// </summary>
    public enum DataSeriesType {
        Notset = 0,
        Flow,
        Level,
        Temp,
        Salinity,
        Dye,
        SFL,
        Cohesive,
        NonCohesive,
        WaterQuality,
        Toxics,
        WithdrawReturn,
        Wind,
        Atmospheric,
        Ice,
        Vegetation,
        Structure,
        GroundWater,
        Control,
        Harmonic,
        ToxWet,
        ToxDry,
        Zooplankton,
        RatingCurveData,
        // Series kinds the 007 data forms name (import, atmosphere and boundary-load plot
        // branches) that no reader of this model makes.
        HydDepth, HydRainfall, HydAtmPressure, HydShade, HeatFlux,
        /// <summary>
        /// Several members declared on one line still count on in order, so HydDepth is 24,
        /// ConcChlAFree 29 and TSERVP, the last, 42.
        /// </summary>
        ConcChlAFree, ConcNH4N, ConcNO3N,
        Solar, W2, Air_Temp_2, TSK, Humidity, Shade,
        CellPropInt, BoundaryCondLoad, BoundaryCondTotal, QSERWS, TSERVP
    }
    /// <summary>
    /// Values are implicit from 0, so BottomElevation is 0 and the default and ShellfishLarvae is
    /// 8.
    /// </summary>
    public enum DataType {
        [Description("Bottom Elevation")]
        BottomElevation,
        [Description("Water Depth")]
        WaterDepth,
        [Description("Water Surface Elevation")]
        WaterSurfaceLevel,
        [Description("Velocity")]
        Velocity,
        [Description("Bed Shear Stress")]
        BedShearStress,
        [Description("Salinity")]
        Salinity,
        [Description("Temperature")]
        Temperature,
        [Description("Dye")]
        Dye,
        [Description("Shellfish Larvae")]
        ShellfishLarvae
    }
    /// <summary>
    /// Holds text keys that differ from their member names in form, for example View3D is "3DView"
    /// while View2D is "View2D", so comparisons must use the constant, not a name built from the
    /// member.
    /// </summary>
    public static class EESection {
        public const string View3D = "3DView";
        public const string View2DH = "2DHView";
        public const string View2D = "View2D";
        public const string View2DV = "2DVView";
        public const string TS = "TimeSeries";
        public const string VP = "VProfile";
        public const string LP = "LProfile";
        public const string FluxPlots = "FluxPlots";
    }
    /// <summary>
    /// Values are explicit, 0 for the maximum and 1 for the sum, so 0 is also the default.
    /// </summary>
    public enum EntrainmentOption {
        [Description("Use Max of Shear or Forced")]        UseMaxOfShearOrForced = 0,
        [Description("Use Sum of Shear & Forced")]        UseSumOfShearOrForced = 1,
    }
    /// <summary>
    /// Values 0 to 2 are explicit, making AtSpecifiedNumberOfElements the default stop rule.
    /// </summary>
    public enum EntrainmentStop {
        [Description("At specified number of elements")]        AtSpecifiedNumberOfElements = 0,
        [Description("Centerline penetrates")]        CenterlinePenetrates = 1,
        [Description("Boundary penetrates")]        BoundaryPenetrates = 2,
    }
    /// <summary>
    /// Each value ends in an underscore, so text appended to it follows directly, for example HYD
    /// followed by "01" reads "HFRE_HYD_01".
    /// </summary>
    public static class FileHF {
        public const string HYD = "HFRE_HYD_";
        public const string WC = "HFRE_WC_";
        public const string WQ = "HFRE_WQ_";
    }

    /// <summary>
    /// Most values end in ".INP", but some end in ".JNP", ".DIA", ".RST" or ".SDF", and the field
    /// names further down carry no extension, so code must not assume one extension for the whole
    /// class.
    /// </summary>
    public static class FileInp {
        public const string EFDC = "EFDC.INP";
        public const string EFDCWIN = "EFDCWIN.INP";
        /// <summary>
        /// This value ends in ".JNP" although it sits among the ".INP" names.
        /// </summary>
        public const string decomp = "DECOMP.JNP";
        public const string CELL = "CELL.INP";
        public const string CELLLT = "CELLLT.INP";
        public const string DXDY = "DXDY.INP";
        public const string LXLY = "LXLY.INP";
        public const string CORNERC = "CORNERC.INP";
        public const string MAPPGEW = "MAPPGEW.INP";
        public const string MAPPGNS = "MAPPGNS.INP";
        public const string LAYMASK = "LAYERMASK.INP";
        public const string CORNERS = "CORNERS.INP";
        public const string SGZLAYER = "SGZLAYER.INP";
        public const string SGZLAYERDIA = "SGZLAYER.DIA";
        public const string MASK = "MASK.INP";
        public const string MODCHAN = "MODCHAN.INP";
        public const string MODDXDY = "MODDXDY.INP";
        public const string SHOW = "SHOW.INP";
        public const string AHMAP = "AHMAP.INP";
        public const string MAPHMD = "MAPHMD.INP";
        public const string FBODY = "FBODY.INP";
        public const string FLDANG = "FLDANG.INP";
        public const string MHK = "MHK.INP";
        public const string AVMAP = "AVMAP.INP";
        public const string ASER = "ASER.INP";
        public const string WSER = "WSER.INP";
        public const string ATMMAP = "ATMMAP.INP";
        public const string WNDMAP = "WNDMAP.INP";
        public const string PSHADE = "PSHADE.INP";
        public const string VEGE = "VEGE.INP";
        public const string VEGSER = "VEGSER.INP";
        public const string GWATER = "GWATER.INP";
        public const string GWMAP = "GWMAP.INP";
        public const string GWSEEP = "GWSEEP.INP";
        public const string GWSER = "GWSER.INP";
        public const string TEMB = "TEMB.INP";
        public const string TEMPB = "TEMPB.INP";
        public const string PSER = "PSER.INP";
        public const string QSER = "QSER.INP";
        public const string QCTL = "QCTL.INP";
        public const string QWRS = "QWRS.INP";
        public const string HARCONST = "HARCONST.INP";
        public const string QCTLSER = "QCTLSER.INP";
        public const string QCTRULES = "QCTRULES.INP";
        public const string SSER = "SSER.INP";
        public const string TSER = "TSER.INP";
        public const string DSER = "DSER.INP";
        public const string SFSER = "SFSER.INP";
        public const string SFBSER = "SFBSER.INP";
        public const string PHYSER = "PHYSER.INP";
        public const string ZPLSER = "ZPLSER.INP";
        /// <summary>
        /// The initial-condition names drop the suffix of the member name, so SALT_IC is "SALT.INP"
        /// and TEMP_IC is "TEMP.INP".
        /// </summary>
        public const string SALT_IC = "SALT.INP";
        public const string TEMP_IC = "TEMP.INP";
        public const string TEMP_RST = "TEMP.RST";
        public const string DYE_IC = "DYE.INP";
        public const string SFL_IC = "SFL.INP";
        public const string PHY_IC = "PHYTO.INP";
        public const string ZOO_IC = "ZOOP.INP";
        public const string SEDW_IC = "SEDW.INP";
        public const string SEDB_IC = "SEDB.INP";
        public const string SNDW_IC = "SNDW.INP";
        public const string SNDB_IC = "SNDB.INP";
        public const string RESTART = "RESTART.INP";
        public const string SUBSET = "SUBSET.INP";
        public const string SNAPSHOTS = "SNAPSHOTS.INP";
        public const string BEDMAP = "BEDMAP.INP";
        public const string SDSER = "SDSER.INP";
        public const string SNSER = "SNSER.INP";
        public const string SEDBLBC = "SEDBLBC.INP";
        public const string SEDROUGH = "SEDROUGH.INP";
        public const string SSCOHSEDPMAP = "SSCOHSEDPMAP.INP";
        public const string SSCOHSEDPROP = "SSCOHSEDPROP.INP";
        public const string BEDBDN = "BEDBDN.INP";
        public const string BEDDDN = "BEDDDN.INP";
        public const string BEDLAY = "BEDLAY.INP";
        public const string BEMAP = "BEMAP.INP";
        public const string BESER = "BESER.INP";
        public const string CONSOLMAP = "CONSOLMAP.INP";
        public const string TAU_CRIT_COH = "TAU_CRIT_COH.INP";
        public const string PARTMIX = "PARTMIX.INP";
        public const string PMXMAP = "PMXMAP.INP";
        public const string TXSER = "TXSER.INP";
        public const string TOXB = "TOXB.INP";
        public const string TOXW = "TOXW.INP";
        public const string DOCB = "DOCB.INP";
        public const string DOCW = "DOCW.INP";
        public const string FOCB = "FOCB.INP";
        public const string FPOCB = "FPOCB.INP";
        public const string FPOCW = "FPOCW.INP";
        public const string POCB = "POCB.INP";
        public const string POCW = "POCW.INP";
        public const string PSEUDO_FOCB = "PSEUDO_FOCB.INP";
        public const string TXDRY = "TXDRY.INP";
        public const string TXWET = "TXWET.INP";
        public const string ICEMAP = "ICEMAP.INP";
        public const string ISER = "ISER.INP";
        public const string ISTAT = "ISTAT.INP";
        public const string ICECOVER = "ICECOVER.INP";
        public const string ICE = "ICE.INP";
        public const string WAVEBL = "WAVEBL.INP";
        public const string WAVE = "WAVE.INP";
        public const string WAVETIME = "WAVETIME.INP";
        public const string SWAN_GRP = "SWAN_GRP.INP";
        public const string SWAN_LOC = "SWAN_LOC.INP";
        public const string SWAN_TBL = "SWAN_TBL.INP";
        public const string WAVECELLS = "WAVECELLS.INP";

        /// <summary>
        /// These values carry no extension, and some differ from their member names: BATHYFLD is
        /// "BATHFLD" and ZLJFLD is "SEDZLJFLD", so match on the value.
        /// </summary>
        public const string BATHYFLD = "BATHFLD";
        public const string ROUGHFLD = "ROUGHFLD";
        public const string VEGEFLD = "VEGEFLD";
        public const string GWSPFLD = "GWSPFLD";
        public const string WINDFLD = "WINDFLD";
        public const string PRESFLD = "PRESFLD";
        public const string RAINFLD = "RAINFLD";
        public const string EVAPFLD = "EVAPFLD";
        public const string SHELFLD = "SHELFLD";
        public const string SHADFLD = "SHADFLD";
        public const string SNOWFLD = "SNOWFLD";
        public const string ICEFLD = "ICEFLD";
        public const string ZLJFLD = "SEDZLJFLD";

        public const string WQ3DSD = "WQ3DSD.INP";
        public const string WQ3DWC = "WQ3DWC.INP";
        public const string WQRPEM = "WQRPEM.INP";
        public const string WQPSL = "WQPSL.INP";
        public const string WQPSLC = "WQPSLC.INP";
        public const string WQWCRST = "WQ_WCRST.INP";
        public const string WQALGG = "WQALGG.INP";
        public const string WQSETL = "WQSETL.INP";
        public const string WQICI = "WQICI.INP";
        public const string WQSDICI = "WQSDICI.INP";
        public const string WQSDRST = "WQSDRST.INP";
        public const string WQSDMAP = "WQSDMAP.INP";
        public const string WQWCMAP = "WQWCMAP.INP";
        public const string WQBENFLX = "WQBENFLX.INP";
        public const string WQBENMAP = "WQBENMAP.INP";
        public const string KINETICS = "KINETICS.INP";
        public const string MACALGMP = "MACALGMP.INP";
        public const string SUNDAY = "SUNDAY.INP";
        public const string RPEMSIC = "RPEMSIC.INP";
        public const string RPEMRST = "RPEMRST.INP";
        public const string WQRPEMRST = "WQRPEMRST.INP";
        public const string WQRPEMSIC = "WQRPEMSIC.INP";
        /// <summary>
        /// These two values contain '*', which Windows does not allow in a file name, so they fit
        /// only as a search pattern, for example with Directory.GetFiles, where "WQCSR*.INP"
        /// matches "WQCSR01.INP" and "WQCSR.INP".
        /// </summary>
        public const string WQCWQSR = "CWQSR*.INP";
        public const string WQCSR = "WQCSR*.INP";
        public const string WQICIFN = "ICIFN.INP";

        public const string SHELLFISH = "SHELLFISH.JNP";
        public const string SHFFARM = "SHFFARM.JNP";
        public const string ALGAE = "ALGAE.INP";
        public const string ALGAEPSL = "ALGAEPSL.INP";
        public const string ZOOPSL = "ZOOPSL.INP";
        public const string FOODCHAIN = "FOODCHAIN.INP";
        public const string DRIFTER = "DRIFTER.INP";

        /// <summary>
        /// The SedZLJ names use the ".SDF" extension, not ".INP".
        /// </summary>
        public const string SEDZLJ_BED = "BED.SDF";
        public const string SEDZLJ_CORE_FIELD = "CORE_FIELD.SDF";
        public const string SEDZLJ_ERATE = "ERATE.SDF";
        public const string SEDZLJ_BEDHOT = "SEDBED_HOT.SDF";

        public const string SVHTFACT = "SVHTFACT.INP";

        /// <summary>
        /// These values are lowercase; Windows file APIs match names regardless of case by default,
        /// but an ordinal string comparison against them does not.
        /// </summary>
        public const string propwash_tracks = "propwash_tracks.jnp";
        public const string propwash_ships = "propwash_ships.jnp";
        public const string propwash_config = "propwash_config.jnp";
    }
    /// <summary>
    /// Members here reuse names from FileInp with different values, so FileJnp.WQ3DSD is
    /// "WQ_3DSD.JNP" while FileInp.WQ3DSD is "WQ3DSD.INP"; the class name decides which file is
    /// meant.
    /// </summary>
    public static class FileJnp {
        public const string WQ3DSD = "WQ_3DSD.JNP";
        public const string WQ3DWC = "WQ_3DWC.JNP";
        public const string WQRPEM = "WQ_RPEM.JNP";
        public const string ALGAE = "WQ_BIOTA.JNP";
        public const string WQBIOZN = "WQ_BIO_ZONES.JNP";
        public const string WQKINZN = "WQ_KIN_ZONES.JNP";
        public const string WQBIOZOOZN = "WQ_BIO_ZOO_ZN.JNP";
        public const string ZOOPLANKTON = "WQ_ZOOPLANKTON.JNP";
    }

    /// <summary>
    /// FileLog.EFDC is "EFDCLOG.OUT", not the "EFDC.OUT" held by FileOut.EFDC, though both end in
    /// ".OUT".
    /// </summary>
    public static class FileLog {
        public const string EFDC = "EFDCLOG.OUT";
        public const string TIME = "TIME.LOG";
        public const string WQ3DNC = "WQ3DNC.LOG";
    }
    /// <summary>
    /// Most values start with "EE_", but EFDC and WQWCRST do not, so code that lists these files by
    /// prefix would miss those two.
    /// </summary>
    public static class FileOut {
        public const string EFDC = "EFDC.OUT";
        public const string WS = "EE_WS.OUT";
        public const string BC = "EE_BC.OUT";
        public const string VEL = "EE_VEL.OUT";
        public const string WC = "EE_WC.OUT";
        public const string WQ = "EE_WQ.OUT";
        public const string BED = "EE_BED.OUT";
        public const string SD = "EE_SD.OUT";
        public const string RPEM = "EE_RPEM.OUT";
        public const string SEDZLJ = "EE_SEDZLJ.OUT";
        public const string WQWCRST = "WQWCRST.OUT";
        public const string DRIFTER = "EE_DRIFTER.OUT";
        public const string ARRAYS = "EE_ARRAYS.OUT";
        public const string SHF = "EE_SHF.OUT";
    }
}
