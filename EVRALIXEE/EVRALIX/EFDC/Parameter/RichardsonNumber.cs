/*
 * Computes a Richardson number per vertical layer from velocity output and water depth, for
 * time-series, plan and 3D views. GetPlanViewValues stops with a warning and null if velocities
 * are not loaded. Otherwise it reads the velocity output times, the depth and the raw values of
 * the velocity-vector parameter. It passes these, with the time at timeIdx and the layer option,
 * to HydrodynamicModule.Richardson.
 */
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EFDC.Parameter
{
    #region *** Header Definition ***
    /// <summary>
    /// Richardson number: RIM1,2,3 = ZPG(L)/(BTAG(1,LL)*VST**2+1.E-8) (?)
    /// </summary>
    #endregion

    public class RichardsonNumber : Parameter
    {
    #region *** Constructor ***
    public RichardsonNumber(Model model) : base(model, Parameters.Richardson)
    {
        Name = "Richardson Number";
        Desc = "The ratio of the gravity force to the inertia force";
        Abbr = "";

        Group = Group.ModelMetrics;

        m_NC = 1;
        // KC vertical layers, one value set for each.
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
            // timeIdx indexes the velocity output times, so it has to lie within that series.
            var times = m_model.Results.GetTimes(m_model.Results.OutputVel);
            var depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
           
            //the parameter U and V will depend on the state of their visibility since toe Waterdepth is dependent on the velocity components
            var parameter = m_model.GetParameter(Parameters.VelVec);
            if (parameter == null) return null;
            // The full value set from GetValues goes to the routine together with
            // lyrOpts.LayerOption, rather than values already reduced for the plan view.
            var values = parameter.GetValues(time, timeIdx, cellIdx);

            var rich = HydrodynamicModule.Richardson(m_model, times[timeIdx], timeIdx, depth, values, lyrOpts.LayerOption, null);

            return new float[][] { rich };
    }
    #endregion
}
}
