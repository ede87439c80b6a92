using EVRALIX.EFDC;

namespace EVRALIX.EFDC.Parameter
{
    #region *** Header Definition ***
    /// <summary>
    /// Define RCP9: A boundary code describing the status of a cell boundary as being open or closed.
    /// </summary>
    #endregion

    public class ModelBoundaries : ModelGrid 
    {
        #region *** Constructor ***
        /// <summary>
        /// Boundary cells form their own group rather than Grid.
        /// </summary>
        public ModelBoundaries(Model model) : base(model, Parameters.Boundaries)
        {
            Name = "Boundaries";
            Desc = "Boundaries of water column";

            Group = Group.Boundaries;
        }
        #endregion

        #region *** Methods    ***
        /// <summary>
        /// Build the boundaries layer
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            // Creates a BoundaryLayer only when none exists; otherwise reconfigures the given one.
            if (layer == null) layer = new BoundaryLayer(0, m_model);

            layer.Parameter = this;
            layer.Group = Group;
            layer.FixedLayer = true;
            if (!layer.IsUserChanged) layer.Name = Name;
            layer.LayerOption = 0;
            // Boundaries are static, so the layer is pinned to time index 0.
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsLegendOn = false;
        }
        #endregion
    }
}
