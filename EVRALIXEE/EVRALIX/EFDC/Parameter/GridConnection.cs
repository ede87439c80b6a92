/*
 * Provides the grid-connectivity entry, a ModelGrid parameter with no values that only sets up a
 * ConnectionLayer for the plan view. BuildLayer2DH creates the layer when none is given and fixes
 * it to time index 0, unlabeled and without a legend.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class GridConnection : ModelGrid
    {
        #region *** Constructor ***
        public GridConnection(Model model) : base(model, Parameters.GridConnection)
        {
            Name = "Connection";
            Desc = "Cell Grid Connectivity";
        }
        #endregion

        #region *** Methods    ***
        /// <summary>
        /// Build the cell connectivity layer
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            if (layer == null) layer = new ConnectionLayer(0, m_model);

            layer.Parameter = this;
            layer.Group = Group;
            layer.FixedLayer = true;
            // A name set by the user is left untouched.
            if (!layer.IsUserChanged) layer.Name = Name;
            layer.LayerOption = 0;
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsLabeled = false;
            layer.IsLegendOn = false;
        }
        #endregion
    }
}
