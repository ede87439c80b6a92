/*
 * Computes a per-cell Reynolds number from water depth and velocity vectors in the model results,
 * and collects it over a span of time steps. The plan-view method checks that velocity output is
 * ready and reads the velocity output times, the depth, and the velocity-vector parameter's values
 * for the whole grid. It passes these to HydrodynamicModule and trims the result to the requested
 * cells. The time-series method calls the plan-view method once per step, opening the parameter's
 * output and the water-surface output only if they are closed, and closing them again afterward.
 * It stops early on escape or a missing result and shortens timeIdxEnd to the last step collected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Dynamic;
using System.Linq.Expressions;

using EVRALIX.EFDC;

namespace EVRALIX.EFDC.Parameter
{
    public class ReynoldsNumber : Parameter
    {
        #region Constructors & Destructor

        public ReynoldsNumber(Model model)
            : base(model, Parameters.ReynoldsNumber)
        {
            Name = "Reynolds Number"; Desc = "Reynolds Number"; Abbr = "";

            Group = Group.ModelMetrics; m_NC = 1; m_NK = model.Grid.KC;
            m_3D = View3DType.SurfaceGradient;
            this.ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }
        #endregion

        #region Abstract Methods

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // When velocity output is not ready, a warning box is shown and null is returned,
            // which the time-series loop treats as a signal to stop.
            if (!m_model.Results.IsOutputVelReady)
            {
                MessageBox.Show("Output file is not ready to read Reynolds Number values.", "Output not ready", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            // Times come from the velocity output, so timeIdx indexes that list, and
            // times[timeIdx] rather than the time argument is passed to the module.
            double[] times = m_model.Results.GetTimes(
                                    m_model.Results.OutputVel,
                                    false,
                                    null);
            float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
            Parameter prmUV = m_model.GetParameter(Parameters.VelVec);
            if (prmUV == null) { return null; }
            // The module computes every cell of the grid, so it is given every cell's velocities
            // and the requested cells are taken from its result.
            float[][][] velocity = prmUV.GetValues(time, timeIdx, null);

            float[] value = HydrodynamicModule.ReynoldsNumber(m_model, times[timeIdx], timeIdx, depth, velocity, lyrOpts.LayerOption, null);
            // Picks results in cellIdx order, so cellIdx {4, 9} gives {value[4], value[9]}.
            if (cellIdx != null) value = cellIdx.Select(c => value[c]).ToArray();

            return new float[][] { value };
        }

        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx,
            IODiagnostic m_diag = null)
        {
            float[][][] allValues = null;

            int n = cellIdx.Length;
            int cID, _i;
            float[][][] value = new float[1][][];
            float[] depth = null;
            float htmp;
            // Records whether each file was already open, so that only files opened here are
            // closed at the end.
            bool lastOpened = this.m_out != null && this.m_out.IsOpened;
            if (m_out != null && !lastOpened) { m_out.Open(false); }
            OutputWS ws = m_model.Results.OutputWS;
            bool lastWSOpened = ws != null && ws.IsOpened;
            if (ws != null && !lastWSOpened) { ws.Open(false); }

            double[] times = base.m_model.GetTimes(this.ID, false, null, -1);
            // Clamps the end to the last available time: begin 2 and end 10 with 6 times gives end
            // 5 and n1 = 4 steps.
            timeIdxEnd = times != null ? Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd;
            double t1 = times == null ? this.m_model.Timing.TBEGIN : times[timeIdxBegin];
            double t2 = times == null ? this.m_model.Timing.TEND : times[timeIdxEnd];
            int n1 = timeIdxEnd - timeIdxBegin + 1;
            // The result is indexed [cell][step][entry], with three entries per step.
            ArrayResize.Resize3D<float>(ref allValues, n, n1, 3);
            if (m_diag != null) m_diag.Reset(n1);
            Utilities.isEscape = false;
            for (int i = 0; i < n1; ++i)
            {
                _i = timeIdxBegin + i;
                // On escape, the steps already filled are kept and timeIdxEnd becomes the last
                // finished index, which is returned to the caller through ref.
                if (Utilities.AskToESC("Encountered an error while collecting parameter results.") || Utilities.isEscape)
                {
                    n1 = i;
                    timeIdxEnd = _i - 1;
                    break;
                }

                
                t1 = times == null ? this.m_model.Timing.TBEGIN : times[_i];
                depth = m_model.Results.GetWaterDepth(t1, _i, cellIdx, false);
                value[0] = this.GetPlanViewValues(t1, _i, lyrOpts, cellIdx);
                if (value[0] == null)
                {
                    n1 = i;
                    timeIdxEnd = _i - 1;
                    break;
                }
                for (int k = 0; k < n; ++k)
                {
                    cID = cellIdx == null ? k : cellIdx[k];
                    Cell c = m_model.Grid.Cells[cID];
                    // Falls back to the grid cell's stored depth when no depth array was returned.
                    htmp = depth == null ? c.Depth : depth[k];
                    for (int j = 0; j < allValues[k][i].Length; ++j)
                    {
                        // A value is copied only when the cell depth is above HOFF;
                        // otherwise the entry stays at its initial value.
                        if (htmp > m_model.HOFF) allValues[k][i][j] = value[0][0][k];
                    }
                }
                if (m_diag != null) m_diag.UpdateText(n1, i, t1, t2, true);
            }
            if (this.m_out != null && !lastOpened) { m_out.Close(); }
            if (ws != null && !lastWSOpened) { ws.Close(); }
            return allValues;
        }
        #endregion
    }
}
