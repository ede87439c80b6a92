/*
 * Defines the grid parameter that shows each cell's orthogonal deviation in arc degrees, as a
 * single-component, single-layer value for plan, vertical and 3D views. Unlike cell rotation, it
 * sets no valid range and leaves the base plan-layer build unchanged.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class GridOrthogonal : Parameter
    {
        public GridOrthogonal(Model model)
            : base(model, Parameters.GridOrtho)
        {
            Name = "Orthogonality";
            Desc = "Grid Cell Orthogonality";
            Abbr = "";
            Group = Group.Grid;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitArcDegree(), new UnitArcDegree() };
            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // Every call returns the grid's deviation array as one component, whatever time or
            // cells are asked for.
            float[] tmp = m_model.Grid.OrthogonalDeviation;
            return new float[][] { tmp };
        }

        /// <summary>
        /// 2DH surface grid
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
        }

    }

}
