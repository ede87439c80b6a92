
/*
 * Computes the largest allowed next time step under the CFL condition for each cell, for
 * time-series, plan and 3D views. GetPlanViewValues reads the water depth first. It takes
 * velocities from the velocity-vector parameter when velocity output is loaded and uses zero
 * velocities when it is not. Depth and both components then go to HydrodynamicModule.CFLDeltaT.
 */
namespace EVRALIX.EFDC.Parameter
{
    #region *** Header Definition ***
    /// <summary>
    /// Time step reduction (sec)
    /// </summary>
    #endregion

    public class TimeStepCFL : Parameter
    {
        #region *** Constructor ***
        public TimeStepCFL(Model model) : base(model, Parameters.CFLDeltaT)
        {
            Name = "CFL DeltaT";
            Desc = "The Courant-Friedrichs-Lewy condition of maximum allowed time step increment in the next time step solution for preventing numerical ocillation";
            Abbr = "";

            Group = Group.ModelMetrics;

            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitTimeSecond(), new UnitTimeSecond() };

            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }
        #endregion

        #region *** Methods    ***
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);

            //retrieve the velocity values
            if (!m_model.Results.IsOutputVelReady)
            {
                //use zeros for the velocitites instead
                float[][] velocity = null;

                // Two arrays of LC entries serve as the U and V components; they cover all LC
                // cells even when depth was read for a subset in cellIdx.
                ArrayResize.Resize2D<float>(ref velocity, 2, m_model.Grid.LC);
                var cfl = HydrodynamicModule.CFLDeltaT(m_model, depth, velocity[0], velocity[1], null);
      
                return new float[][] { cfl };
               
            }
            else
            {
                //the parameter U and V will depend on the state of their visibility since toe Waterdepth is dependent on the velocity components
                var parameter = m_model.GetParameter(Parameters.VelVec);
                // A missing velocity-vector parameter gives null, whereas the no-output case above
                // still computes a result.
                if (parameter == null) return null;
                // values[0] and values[1] are taken as the two components, read with the same
                // lyrOpts and cellIdx as the view.
                var values = parameter.GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx);

                var cfl = HydrodynamicModule.CFLDeltaT(m_model, depth, values[0], values[1], null);

                return new float[][] { cfl };
            }
        }
        #endregion
    }
}
