using EVRALIX.EFDC;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// GVCLayers_WC, z-location of the bottom center of grid cell in "water column" coordinates
    /// </summary>
    public class GridLayersGVC : Parameter
    {
    #region *** Constructor ***

    /// <summary>
    /// Water-column counterpart of the sigma-grid layer parameter; one component, one layer,
    /// dimensionless.
    /// </summary>
    public GridLayersGVC (Model model): base(model, Parameters.GVCLayers)
    {
        Name = "Grid Layers";
        Desc = "Grid layers of the Z coordinate in the water column";
        Abbr = "";

        Group = Group.Grid;

        m_NC = 1;
        m_NK = 1;
        m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
        m_ValidMin = 0.0f;

        m_3D = View3DType.SurfaceShade; //Default view on 3D: SurfaceShade

        ViewOpt = VIEW_2DH | VIEW_2DV | VIEW_3D;
    }
    #endregion

    #region *** Methods    ***
    public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
    {
        // Returns the grid's GVCLayers array as it stands, independent of time or selected cells.
        var gvcLayers = m_model.Grid.GVCLayers;
        return new float[][] { gvcLayers };
    }
    #endregion
}
}
