using EVRALIX.EFDC;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// SGZLayers, Z of the center of the bottom grid cell in the sigma-grid with "branch bottom/grid active(1) inactive(-1) dry-land(0) or ghost(4) cells" (Assigned to cell corner)
    /// </summary>
    public class GridLayersSGZ : Parameter
    {
        #region *** Constructor ***
        /// <summary>
        /// Same shape as the bottom layer parameter but returns the SGZLayers array; editing stays
        /// off by default, unlike the bottom layer.
        /// </summary>
        public GridLayersSGZ(Model model): base(model, Parameters.SGZLayers)
        {
            Name = "Grid Layers";
            Desc = "Grid layers of the Z coordinate in the sigma-grid";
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
            // Static grid data, so the time and cell arguments have no effect on the returned
            // values.
            var sgzLayers = m_model.Grid.SGZLayers;
            return new float[][] { sgzLayers };
        }
        #endregion
    }
}
