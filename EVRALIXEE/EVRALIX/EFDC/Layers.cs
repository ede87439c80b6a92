namespace EVRALIX.EFDC
{
    /// <summary>
    /// Layer numbers of the lines a vertical profile chart draws besides its layers: the water
    /// surface and the bed, each a horizontal line at the cell's elevation. They are below zero so
    /// no model layer has them.
    /// </summary>
    public enum Layers
    {
        WaterSurface = -1,
        BottomSurface = -2
    }
}
