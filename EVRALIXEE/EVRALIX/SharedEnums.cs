using System.ComponentModel;

namespace EVRALIX
{
    // Enums that the parts share. Values stored in settings files are these enums' integers, so
    // members keep their order; names that mean one thing under two spellings share one value.

    /// <summary>The kind of a quantity; Units stores it as its integer. 1 to 15 are the unit converter's categories.</summary>
    public enum UnitCategory
    {
        Unknown, Length, Area, Volume, Time, Speed, Flow, Salinity, Temperature, Weight, Density, Force, Pressure,
        Power, Energy, Radiation, Angle, Flux, Dimensionless, MassFlux, Bacteria, MolarConc, Biomass, Chlorophyll
    }

    /// <summary>The unit system of a model: metric (SI) or English (feet).</summary>
    public enum UnitSystem
    {
        NoUnits = -1,
        [Description("Metric")] SI = 0,
        Metric = SI,
        [Description("English")] English = 1,
        Feet = English,
        EnglishUnit = English
    }

    /// <summary>How a color ramp fills: one color, a gradient over the ramp, or ranges.</summary>
    public enum ColorFillStyle
    {
        None = 0,
        SingleColor = 1,
        Single = SingleColor,
        SINGLECOLOR = SingleColor,
        Gradient = 2,
        ColorRamp = Gradient,
        Ramp = Gradient,
        Range = 3
    }

    /// <summary>How a surface or a set of points is shaded; the gradients come after Solid.</summary>
    public enum ShadingStyle
    {
        [Description("None")] None,
        [Description("No Fill")] NoFill,
        [Description("Solid")] Solid,
        [Description("Node Gradient")] NodeGradient,
        [Description("Face Gradient")] FaceGradient,
        [Description("Mesh")] Mesh,
        [Description("Point")] Point,
        [Description("Points Single")] PointsSingle
    }

    /// <summary>Where a text stands to its point; Left, Right and Center are the rich text box's paragraph alignments.</summary>
    public enum TextAlign
    {
        Left = 1,
        Right = 2,
        Center = 3,
        MiddleLeft = Left,
        MiddleRight = Right,
        MiddleCenter = Center
    }

    /// <summary>How a polyline runs between its points: straight, or a smooth curve through them.</summary>
    public enum PolylineType
    {
        Linear = 0,
        Polyline = Linear,
        Line = Linear,
        Rectilinear = Linear,
        Open = Linear,
        Spline = 1,
        Smooth = Spline,
        BSpline = Spline,
        Step = Spline,
        Closed = 2
    }

    /// <summary>What data an online data set gives over time.</summary>
    public enum TimeOption
    {
        None,
        DataSet,
        StaticYear,
        Hourly
    }

    /// <summary>The kind of a map layer (its data and how it is drawn and stored).</summary>
    public enum LayerType
    {
        Undefined,
        ADCP,
        ADvection,
        AllShapes,
        BedCoreViewLayer,
        Boundaries,
        BoundingPoly,
        C_OIL_SPILL,
        ComparisonLayer,
        Composite,
        CompositeLayer,
        CompositeSurface,
        CompositeVectors,
        CompositeVelocity,
        CONNECTIONS,
        CrossSection,
        CurrentScenarioMinusComparisonScenario,
        Curvilinear,
        CVL_Grid,
        DatAscii,
        Default,
        DEM,
        DEM_ArcGIS_Ascii,
        DEM_Surfer_6,
        DEM_Surfer_7,
        DEM_Surfer_Ascii,
        DEM_TB2,
        DEM_VerticalMapper,
        DEMFiles,
        DPhD,
        Drawing,
        DrawingLayer,
        eComposite,
        EE_Background,
        EE_Efficiency,
        EE_PropWashMesh,
        EE_ShipTrack,
        EE_WQ_Efficiency,
        EFDC,
        EFDCContour,
        EFDCVector,
        EFDCVectorComplex,
        FLIGHT,
        Flowmap,
        FlowmapCirclePlot,
        FlowmapMonthlyPlot,
        FlowmapMonthlyWindRose,
        FlowmapStops,
        FlowmapWindRose,
        GD_CompositeLayer,
        GD_CompositeVector,
        GEOIMAGE,
        GeoImages,
        GeoJSON,
        Georef,
        GPX,
        Grid,
        Grid_Bnd,
        Grid_CVL,
        Grid_Delft3D,
        GridArcGISAscii,
        GridSurfer6,
        GridSurfer7,
        GridSurferAscii,
        GridTelemac,
        GridVanderbilt,
        Hydrograph,
        IMAGE,
        ImageFile,
        Keyhole,
        LABEL,
        Label,
        LabelLayer,
        Labels,
        LandBoundary,
        LIST_CHANNEL,
        LIST_LSTATION,
        LPT,
        LYR_VECTOR2D,
        Mapinfo,
        MASK,
        Object3D,
        OBSERVED_3DPoly,
        Online,
        OverlayFix,
        Poly3D_Zone,
        Polygon,
        Polyline2D,
        Polyline3D,
        Polylines,
        PolyMap,
        PropWash,
        Raster,
        RectShape,
        RGFGrid,
        S1Chart,
        ScatterData,
        ScatterLayer,
        SedimentBed,
        SedimentBedLayer,
        SEDLAYER_DSM,
        Shape,
        Shapefile,
        SHIPTRACK,
        Shoreline,
        Splines,
        Standard,
        Surface,
        TEXT_VECTOR,
        TileLayer,
        TILELAYER,
        TSCOMPOSITE,
        Vector3D,
        VectorData,
        Vectors,
        Volume3D,
        Volume3D_WC,
        WaterQualityObs,
        WLD,
        XYZ
    }

    /// <summary>
    /// What the mouse does in a view: pan, zoom, select, draw or edit. The 2D view's mode switch
    /// names some modes twice (Standard* for the normal, object and select modes, ZoomDrag for
    /// pan): those names stand for the same values.
    /// </summary>
    public enum MouseMode
    {
        None,
        AddTrack,
        AidTool,
        Arrow,
        BalanceModification,
        BridgeDVT,
        CellCoord,
        CellCoordCopy,
        Connector,
        CustomSelection,
        CutInputLayer,
        Default,
        DefinePolyline,
        DrawZoomSelection,
        Dummy,
        EDIT,
        EDIT_MAP,
        EditSelected,
        EluminatePolyline,
        GeoSLocation,
        HorizontalWallElevation,
        InsertPolyline,
        INTERACT,
        LayerChange,
        LayerChange_Popup,
        Measure,
        MeasureArea,
        MeasureDistance,
        Measurement,
        ModelingDesign,
        MovePoint,
        MovePolyline,
        NoMouse,
        NORMAL,
        Normal,
        NULL,
        Object,
        ObjectDrag,
        OpenSelect,
        Pan,
        PAN,
        PanEventZoom,
        PanTool,
        PointerMove,
        Polygon,
        Polygon2,
        PolygonModeAdd,
        Polyline,
        PolylineEdit,
        RectSelect,
        RenderLine,
        RenderLine_Closed,
        RenderLineDrag,
        RiverMiles,
        RowColSelect,
        Select,
        SELECT_MAP,
        Select2DEQG,
        SelectCell,
        SelectCircle,
        SelectLine,
        SelectPoint,
        SelectPolygon,
        SelectPolyline,
        SelectRectangle,
        SelectVZ,
        SelectWind,
        ThalwegElevation,
        TopoModification,
        TRIM_MAP,
        VerticalWallElevation,
        WindWaterTransport,
        Zoom,
        ZOOM,
        ZoomBox,
        ZoomIn,
        ZoomTool,
        Standard = Normal,
        StandardClick = Object,
        StandardDrag = ObjectDrag,
        StandardSelect = Select,
        ZoomDrag = Pan
    }

    /// <summary>The shape of a point symbol.</summary>
    public enum SymbolStyle
    {
        None,
        ArrowEast,
        ArrowHeadDown,
        ArrowHeadEast,
        ArrowHeadUp,
        ArrowHeadWest,
        ArrowNorth,
        ArrowSouth,
        ArrowWest,
        Asterisk,
        Asterisk2,
        BackSlash,
        BackSlash2,
        Circle,
        CIRCLE,
        Cross,
        Cross2,
        Diamond,
        DiamondDashedShade,
        East,
        EastArrow,
        FilledCircle,
        Flow,
        FourStar,
        Hexagon,
        Hexagram,
        HorzBar,
        HorzBar2,
        InvertedTriangle,
        JetPlume,
        Line,
        North,
        NorthArrow,
        Pentagon,
        Pentagram,
        PentaRadial,
        PentaRadial2,
        Plume,
        Points,
        RotatedSquare,
        SecondaryFlow,
        Slash,
        Slash2,
        South,
        SouthArrow,
        Square,
        SQUARE,
        SquareFilled,
        Star,
        Struct,
        Structure,
        THREEQUARTERARROW,
        Trapezoidal,
        Triangle,
        TRIANGLE_DOWN,
        TRIANGLE_LEFT,
        TRIANGLE_RIGHT,
        TRIANGLE_UP,
        TriRadial,
        TriRadial2,
        TriStar,
        VertBar,
        VertBar2,
        West,
        WestArrow,
        WithdrawalReturn,
        WR,
        XCROSS,
        XCross,
        XCross2,
        xFilledCircle
    }

    /// <summary>The kind of an object picked in a layer.</summary>
    public enum ObjectType
    {
        Polyline,
        Ship,
        ShipInfo,
        ShipTrack,
        ShipTrackInfo,
        ShipTrackPoint,
        Spline,
        SplineCollection
    }

    /// <summary>What a rose chart shows.</summary>
    public enum RoseType
    {
        Wind,
        Wave,
        Source,
        Rose_TimeSeries
    }

    /// <summary>The drawing or selecting tool active in a chart or view (not the owner-draw mode of a list: that is System.Windows.Forms.DrawMode).</summary>
    public enum DrawMode
    {
        None,
        Normal,
        NONE,
        ZOOM,
        Disable,
        RectSelect,
        RectZoom,
        PolySelect,
        PanZoom,
        BoxLoad,
        Rectangle,
        Text,
        Line,
        ArrowLine,
        Drag,
        RECT,
        LINE,
        CIRC,
        QUAD,
        QUAD3,
        QUAD4,
        QUAD5,
        Custom,
        Polyline,
        Square,
        EllipseSelect,
        Rubberband,
        PolygonClosed,
        MeasureLine,
        Ruler,
        Select
    }
}
