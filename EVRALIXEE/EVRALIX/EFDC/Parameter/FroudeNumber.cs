/*
 * Computes the Froude number, current velocity over celerity, from water depth and the two
 * velocity components. GetPlanViewValues needs velocity output and otherwise warns the user and
 * returns null. It reads the depth, then takes the plan-view values of the velocity-vector
 * parameter and passes their first two arrays as the components to HydrodynamicModule.Froude.
 */
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EFDC.Parameter
{
    #region *** Header Definition ***
    /// <summary>
    /// Define Froude number
    /// </summary>
    #endregion

    public class FroudeNumber : Parameter
    {
        #region *** Constructor ***
        public FroudeNumber(Model model) : base(model, Parameters.Froude)
        {
            Name = "Froude Number";
            Desc = "Current velocity over celerity";
            Abbr = "";

            Group = Group.ModelMetrics;

            m_NC = 1;
            m_NK = model.Grid.KC;
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };

            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }
        #endregion

        #region *** Methods    ***
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            if (!m_model.Results.IsOutputVelReady)
            {
                MessageBox.Show("Velocities are not available.", "Analysis Project", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }

            var depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
           
            //the parameter U and V will depend on the state of their visibility since toe Waterdepth is dependent on the velocity components
            var parameter = m_model.GetParameter(Parameters.VelVec);
            if (parameter == null) return null;
            // Unlike the densimetric and Richardson parameters, this reads plan-view values, so
            // lyrOpts shapes the velocities, and indexes 0 and 1 must both exist.
            var values = parameter.GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx);

            var froude = HydrodynamicModule.Froude(m_model, depth, values[0], values[1], null);

            return new float[][] { froude };
        }
        #endregion
    }
}
