namespace EVRALIX
{
    public enum PointStyle { None, Square, Circle, Cross, CrossCircle }

    public enum TileSourceType { ESRI_Imagery, ESRI_Ocean, ESRI_Street, ESRI_Terrain, ESRI_Topo, OSM_Carto, OSM_Transport }

    public enum ColorBarStyle { Horizontal, Vertical }

    /// <summary>
    /// Number of direction sectors of a rose.
    /// </summary>
    public enum RoseDirection { Four = 4, Eight = 8, Sixteen = 16 }

    public enum RoseBreaks { Regular, Beaufort, Douglas }

    /// <summary>
    /// Grid direction along which a spline runs.
    /// </summary>
    public enum SplineDirection { I, J }

    /// <summary>
    /// ID of a viewer's label list (Initalize2DTextList makes list 1).
    /// </summary>
    public enum ListLabelID { Labels2D = 1 }

    public delegate void DrawFunction(System.Drawing.Graphics g, System.Drawing.Rectangle rect);
}
