namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// SGZBottom, Z of the center of the bottom grid cell in the sigma-grid with "branch bottom/grid active(1) inactive(-1) dry-land(0) or ghost(4) cells" (Assigned to cell corner)
    /// </summary>
    public class BottomLayerSGZ : Parameter
    {
        #region *** Constructor ***
        /// <summary>
        /// The grid owns the SGZBottom array; it is handed out as the single component without
        /// copying here, so this parameter has one plan-view value per cell and a single layer.
        /// </summary>
        public BottomLayerSGZ(Model model): base(model, Parameters.SGZBottom)
        {
            Name = "Bottom Layer";
            Desc = "Bottom layer of the Z coordinate in the sigma-grid";
            Abbr = "";

            Group = Group.Grid;

            m_editable = true;

            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            m_ValidMin = 0.0f;

            m_3D = View3DType.BottomShade;
            ViewOpt = VIEW_2DH | VIEW_2DV | VIEW_3D;
        }
        #endregion

        #region *** Methods    ***
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // Time, time index, layer options and cell subset are ignored: the bottom layer is
            // static grid data.
            var sgzBottom = m_model.Grid.SGZBottom;
            return new float[][] { sgzBottom };
        }
        #endregion
    }
}
