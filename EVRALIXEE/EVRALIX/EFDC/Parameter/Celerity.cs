/*
 * Exposes wave celerity as a model-metric parameter for time-series, plan and 3D views.
 * GetPlanViewValues picks a time step, reads the water depth for the requested cells and passes
 * both to HydrodynamicModule.Celerity. The single result array is returned as the one component of
 * the parameter.
 */
namespace EVRALIX.EFDC.Parameter
{
    #region *** Header Definition ***
    /// <summary>
    /// Celerity: CEL = sqrt(G*HP+G*HPI*ZELTAVM(K-1))
    /// </summary>
    #endregion

    public class Celerity : Parameter
    {
        #region *** Constructor ***
        public Celerity(Model model) : base(model, Parameters.Celerity)
        {
            Name = "Celerity";
            Desc = "The propogation speed of surface wave given by Sqrt(GH)";
            Abbr = "";

            Group = Group.ModelMetrics;

            m_NC = 1;
            m_NK = 1;
            // The two entries pair a metric speed unit with an English one, metres and feet per
            // second.
            m_units = new Units[] { new UnitSpeedMeterPerSecond(), new UnitSpeedFootPerSecond() };

            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }
        #endregion

        #region *** Methods    ***
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // Time step chosen as for Courant, but without the index-0 case; the model time step is
            // used when no water-surface output is loaded.
            double deltaT = 0;
            if (m_model.Timing.DTSSFAC > 0 && m_model.HydroModule.IS2TIM > 0 && m_model.Results.OutputWS != null) deltaT = m_model.Results.OutputWS.GetTimeStep(timeIdx);
            else deltaT = m_model.Timing.TimeStep;

            // Depth is read for the same cellIdx subset that is then passed to the celerity
            // routine, so the two line up cell for cell.
            var depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);

            var celerity = HydrodynamicModule.Celerity(m_model, depth, deltaT, cellIdx);

            return new float[][] { celerity };
        }
        #endregion
    }
}
