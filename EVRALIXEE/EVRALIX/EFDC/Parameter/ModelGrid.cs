/*
 * Defines the plain model-grid parameter, a dimensionless overlay whose layers carry no data
 * values of their own. The plan build creates or reuses a layer pinned to the surface and to time
 * index 0. The 3D build reuses that setup and then marks the layer for 3D.
 */
namespace EVRALIX.EFDC.Parameter
{
    using OpenTK.Graphics.OpenGL;

    public class ModelGrid : Parameter
    {
        public ModelGrid(Model model)
            : this(model, Parameters.Grid)
        {
        }

        /// <summary>
        /// Lets a caller register the same grid setup under another parameter id.
        /// </summary>
        public ModelGrid(Model model, Parameters id)
            : base(model, id)
        {
            Name = "Grid";
            Desc = "Grid";
            Abbr = "";
            Group = Group.Grid;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            m_ValidMin = 0;
            m_3D = View3DType.VolumeWC;
            ViewOpt = VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            // A null layer gets a new GridLayer; a layer passed in keeps its type and is only
            // reconfigured.
            if (layer == null)
                layer = new GridLayer(0, m_model, false);
            layer.Parameter = this;
            layer.Group = Group;
            layer.FixedLayer = true;
            if (!layer.IsUserChanged)
                layer.Name = Name;
            layer.LayerOption = LayerOptions.Surface;  // 0
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsLegendOn = true;
        }

        public override void BuildLayer3D(View3D viewer, ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            layer.IsView3D = true;

            // Only a GridLayer is released from the fixed time set by the plan build; other layer
            // types stay time-fixed in 3D.
            if (layer is GridLayer)
                layer.FixedTime = false;
        }
    }
}
