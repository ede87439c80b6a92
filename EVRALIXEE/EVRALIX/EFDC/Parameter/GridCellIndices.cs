/*
 * Builds an index-label layer that marks grid cell indices along the plan view's axes. The public
 * fields hold the display settings. BuildLayer2DH copies them into the EE_CellIndices layer on
 * every call, so a changed field takes effect the next time the layer is built.
 */
namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Display grid cell indices as ticks and lables on the horizontal and vertical axes, respectively
    /// </summary>
    public class GridCellIndices : ModelGrid
    {
        #region *** Constructor ***
        /// <summary>
        /// Display options copied as is into the layer by BuildLayer2DH.
        /// </summary>
        public CellIndices DisplayMode;
        public int SkipI;

        public int SkipJ;
        public bool ShowEast;
        public bool ShowSouth;
        public GridCellIndices(Model model) : base(model, Parameters.CellIndices)
        {
            Name = "Cell Indices";
            Desc = "Grid cell indices";
        }
        #endregion

        #region *** Methods    ***
        /// <summary>
        /// Build the cell indices layer
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            if (layer == null) layer = new EE_CellIndices(0, m_model.Grid, this);

            // The cast requires that a layer passed in was created as an EE_CellIndices; any other
            // layer type throws InvalidCastException.
            var ell = (EE_CellIndices)layer;
            ell.Parameter = this;
            ell.Group = Group;
            ell.FixedLayer = true;
            // Unlike the other grid layers, the name is reset on each build even if the user
            // renamed it.
            ell.Name = Name;
            ell.LayerOption = 0;
            ell.FixedTime = true;
            ell.TimeIdx = 0;
            ell.IsLegendOn = false;
            ell.DisplayMode = DisplayMode;
            ell.SkipI = SkipI;
            ell.SkipJ = SkipJ;
            ell.ShowEast = ShowEast;
            ell.ShowSouth = ShowSouth;
        }
        #endregion
    }
}
