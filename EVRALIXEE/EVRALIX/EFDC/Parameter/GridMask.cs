/*
 * Provides the mask entry of the grid, backed by a MaskLayer rather than by cell values.
 * BuildLayer2DH makes the layer when none exists and pins it to time index 0 with no legend.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class GridMask : ModelGrid
    {
        #region *** Constructor ***
        public GridMask(Model model) : base(model, Parameters.GridMask)
        {
            Name = "Mask";
            Desc = "Portion of the Model that will be updated";
        }
        #endregion

        #region *** Methods    ***
        /// <summary>
        /// Build the mask layer
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            if (layer == null) layer = new MaskLayer(0, m_model);

            layer.Parameter = this;
            layer.Group = Group;
            layer.FixedLayer = true;
            // User renames survive rebuilds; only an unchanged layer gets the default name.
            if (!layer.IsUserChanged) layer.Name = Name;
            layer.LayerOption = 0;
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsLegendOn = false;
        }
        #endregion
    }
}
