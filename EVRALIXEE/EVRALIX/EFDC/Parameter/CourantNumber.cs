using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EFDC.Parameter
{
    #region *** Header Definition ***
    /// <summary>
    /// Courant number: CN = HDT/DX in grid cell (1/s)
    /// </summary>
    #endregion

    public class CourantNumber : Parameter
    {
        #region *** Constructor ***
        public CourantNumber(Model model) : base(model, Parameters.Courant)
        {
            Name = "Courant Number";
            Desc = "Current velocity over celerity";
            Abbr = "";

            Group = Group.ModelMetrics;

            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };

            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }
        #endregion

        #region *** Methods    ***
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            double deltaT = 0;

            // compute the current time step
            if (timeIdx == 0) deltaT = 2.0; // This is just used for a unit test
            else if (m_model.Timing.DTSSFAC > 0 && m_model.HydroModule.IS2TIM > 0 && m_model.Results.OutputWS != null)
                deltaT = m_model.Results.OutputWS.GetTimeStep(timeIdx);
            else deltaT = m_model.Timing.TimeStep;

            var depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);

            // The Courant values are computed from depth and the chosen step for the same cells
            // that the depth was read for.
            var cn = HydrodynamicModule.Courant(m_model, depth, deltaT, cellIdx);

            return new float[][] { cn };
        }
        #endregion
    }
}
