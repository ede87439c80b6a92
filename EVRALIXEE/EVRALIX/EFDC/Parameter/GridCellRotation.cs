/*
 * Defines the grid parameter that maps each cell's rotation angle in arc degrees, kept within -180
 * to 180, for plan, vertical and 3D views. Plan-view values come straight from the grid's
 * cell-angle array. The plan layer built by the base class then gets an angular color ramp scaled
 * to that layer's own value range.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class GridCellRotation : Parameter
    {
        public GridCellRotation(Model model)
            : base(model, Parameters.GridAngle)
        {
            Name = "Cell Rotation";
            Desc = "Grid Cell Rotation";
            Abbr = "";
            Group = Group.Grid;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitArcDegree(), new UnitArcDegree() };
            m_ValidMin = -180;
            m_ValidMax = 180;
            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // Time, time index, layer options and cellIdx are not read; the grid's angle array is
            // returned as the only component.
            float[] tmp = m_model.Grid.CellAngle;
            return new float[][] { tmp };
        }

        /// <summary>
        /// 2DH surface grid
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            EE_Surface eeLayer = (EE_Surface)layer;
            // The angular ramp replaces whatever ramp the base build set, and its limits come from
            // the surface's MinVal and MaxVal after that build.
            eeLayer.ColorRamp = new AngularColorScheme();
            eeLayer.ColorRamp.SetLimits(eeLayer.MinVal, eeLayer.MaxVal);
            eeLayer.ColorRamp.IsAuto = true;
        }
    }
}
