/*
 * Supplies the channel-modifier entry of the grid group, which holds no per-cell values and only
 * configures a ModChanLayer for the plan view. BuildLayer2DH creates that layer on first use and
 * pins it to time index 0, with labels and legend off.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class ChannelModifier : ModelGrid
    {
        #region *** Constructor ***
        public ChannelModifier(Model model) : base(model, Parameters.ChannelModifier)
        {
            Name = "Channel Modifier";
            Desc = "Portion of the Model that will be updated";
        }
        #endregion

        #region *** Methods    ***
        /// <summary>
        /// Build the channel modifier layer
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            if (layer == null) layer = new ModChanLayer(0, m_model);

            layer.Parameter = this;
            layer.Group = Group;
            layer.FixedLayer = true;
            // A name the user has changed is kept across rebuilds.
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
