/*
 * Reports the hydrodynamic time step as a time series with one value per output time.
 * GetTimeSeriesValues clamps the end index to the water-surface output times and sizes a result of
 * one column by NK times by one cell. For each time it stores either the step saved in the output
 * or the fixed model step. It opens the output file if it was closed and closes it again
 * afterwards. When the user escapes it stops early and trims timeIdxEnd to the last time filled.
 */
using System;
using EVRALIX.EFDC;

namespace EVRALIX.EFDC.Parameter
{
    #region *** Header Definition ***
    /// <summary>
    /// Time step, «¿, for the Professional EFDC code
    /// </summary>
    #endregion

    public class TimeStep : Parameter
    {
        #region *** Constructor ***
        public TimeStep(Model model) : base(model, Parameters.TimeStep)
        {
            Name = "Time Step";
            Desc = "Hydrodynamic time step";
            Abbr = "dt";

            Group = Group.ModelMetrics;

            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitTimeSecond(), new UnitTimeSecond() };
            // The water-surface output supplies both the time list and any variable time steps.
            m_out = model.Results.OutputWS;

            m_3D = View3DType.None;
            ViewOpt = VIEW_TS;
        }
        #endregion

        #region *** Methods    ***
        /// <summary>
        /// Return Time Series
        /// </summary>
        /// <returns> Returns the 3D array of the first dimension is the column index, second is the time index, third grid cell index </returns>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] result = null;
            int NC = 0, NR = 0, NK = 0;
            float dt;

            double[] times = m_model.Results.GetTimes(m_out);
            // timeIdxEnd is a ref argument, so the caller sees the clamped end and any end trimmed
            // by an escape.
            timeIdxEnd = Math.Min(timeIdxEnd, times.Length - 1);

            // Check the dimensions of the result
            {
                // Begin 3 and end 10 give NK 8; the Min with times.Length keeps NK within the
                // series.
                NK = timeIdxEnd - timeIdxBegin + 1;
                NK = Math.Min(NK, times.Length);
                NC = 1; NR = 1;
                ArrayResize.Resize3D(ref result, NC, NK, NR);
            }

            // Records whether the file was already open so that only a file opened here is closed
            // at the end.
            bool isOpen = m_out != null && m_out.IsOpened;
            if (m_out != null && !isOpen) m_out.Open(false);

            if (m_diag != null) m_diag.Reset(NK);

            Utilities.isEscape = false;
            int timeIdx = 0;
            for (int ctr = 0; ctr < NK; ctr++)
            {
                timeIdx = timeIdxBegin + ctr;

                if (Utilities.AskToESC("Do you wish to terminate this task?") || Utilities.isEscape)
                {
                    // After an escape NK is the count of times filled, and timeIdxEnd is the last
                    // index stored.
                    NK = ctr; timeIdxEnd = timeIdx - 1;
                    break;
                }

                // Variable steps apply when both DTSSFAC and IS2TIM are positive; the step is then
                // read per time index from the output.
                if (m_model.Timing.DTSSFAC > 0 && m_model.HydroModule.IS2TIM > 0)
                    dt = ((OutputWS)m_out).GetTimeStep(timeIdx);
                else dt = (float)m_model.Timing.TimeStep;

                result[0][ctr][0] = dt;

                if (m_diag != null)
                    m_diag.UpdateText(NK, ctr, times[timeIdx], times[timeIdxEnd], true);
            }

            if (m_out != null && !isOpen) m_out.Close();

            return result;
        }
        #endregion
    }
}
