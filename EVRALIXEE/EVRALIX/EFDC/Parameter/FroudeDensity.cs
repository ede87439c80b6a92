/*
 * Computes a densimetric Froude number for each vertical layer from stored velocity output.
 * GetPlanViewValues needs velocity output to be loaded. It reads the output times, the water depth
 * and the velocity-vector parameter's values, then hands them, with the chosen layer option, to
 * HydrodynamicModule.Densimetric. Missing velocities show a warning box and give null, and a
 * missing velocity-vector parameter also gives null.
 */
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Define densimetric Froude number
    /// </summary>
    public class FroudeDensity : Parameter
    {
        #region *** Constructor ***
        public FroudeDensity(Model model) : base(model, Parameters.Density)
        {
            Name = "Fr. Density";
            Desc = "Densimetric Froude number";
            Abbr = "";

            Group = Group.ModelMetrics;

            m_NC = 1;
            // One value set per vertical layer, KC layers in total.
            m_NK = model.Grid.KC;
            m_units = new Units[] { new UnitDensityKilogramPerCubicMeter(), new UnitDensityKilogramPerCubicMeter() };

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
            // Times come from the velocity output, so timeIdx has to be a valid index into that
            // series; times[timeIdx] is the time passed on.
            var times = m_model.Results.GetTimes(m_model.Results.OutputVel);
            var depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
           
            //the parameter U and V will depend on the state of their visibility since toe Waterdepth is dependent on the velocity components
            var parameter = m_model.GetParameter(Parameters.VelVec);
            if (parameter == null) return null;
            var values = parameter.GetValues(time, timeIdx, cellIdx);

            var froude = HydrodynamicModule.Densimetric(m_model, times[timeIdx], timeIdx, depth, values, lyrOpts.LayerOption, null);

            return new float[][] { froude };
        }
        #endregion
    }
}
