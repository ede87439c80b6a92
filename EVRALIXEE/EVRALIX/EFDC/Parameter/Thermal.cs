
/*
 * Base for single-class water-column thermal parameters with KC layers. Its time series for a list
 * of cells opens the main output and OutputWS if needed and clamps the end index to the saved
 * times. For each snapshot it reads water depth and the plan-view values of the chosen layer.
 * Subclasses that override GetPlanViewValues, such as ExtinctionCoeff, therefore get series of
 * their own values.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class Thermal : WaterColumn
    {
        public Thermal(Model model, Parameters parId) : base(model, parId)
        {
            Group = Group.Thermal;
            m_NC = 1;
            m_NK = model.Grid.KC;
            ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH |VIEW_3D;
            m_3D = View3DType.VolumeWC;
        }
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx,
           IODiagnostic m_diag = null)
        {
            float[][][] results = null;

            // cellIdx must not be null, as its Length sets the cell count.
            int cellNum = cellIdx.Length;
            int cell, i, timeIdx;

            float[][] values = null;
            float[] TWDX = null;
            float WD;


            OutputWS outputWS = m_model.Results.OutputWS;
            // Times are looked up by this parameter's ID, so the clamp below follows this
            // parameter's saved snapshots.
            double[] times = m_model.GetTimes(ID);

            timeIdxEnd = times != null ? System.Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd;
            int snap = timeIdxEnd - timeIdxBegin + 1;

            // One slot per class (m_NC, set to 1 by this constructor) for each cell and snapshot.
            ArrayResize.Resize3D(ref results, cellNum, snap, m_NC);

            double TBEGIN = times == null ? m_model.Timing.TBEGIN : times[timeIdxBegin];
            double TEND = times == null ? m_model.Timing.TEND : times[timeIdxEnd];

            // Readers that are already open stay open; only those opened here are closed at the
            // end.
            bool m_outIsOpened = m_out != null ? m_out.IsOpened : false;
            if (m_out != null && !m_outIsOpened) m_out.Open();
            bool outputWSIsOpened = outputWS != null && outputWS.IsOpened;
            if (outputWS != null && !outputWSIsOpened) outputWS.Open();

            if (m_diag != null)
                m_diag.Reset(snap);
            Utilities.isEscape = false;
            for (i = 0; i < snap; i++)
            {
                timeIdx = timeIdxBegin + i;
                if ((Utilities.AskToESC(Constants.MSG_ESC_TS) || Utilities.isEscape))
                {
                    snap = i;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }
                TBEGIN = times == null ? m_model.Timing.TBEGIN : times[timeIdx];

                TWDX = m_model.Results.GetWaterDepth(TBEGIN, timeIdx, cellIdx);
                // Missing depth or values end the series early: snap becomes the rows done and
                // timeIdxEnd the last complete index. For example, a stop at i = 3 from index 5
                // leaves timeIdxEnd = 7.
                if (TWDX == null)
                {
                    snap = i;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }
                values = GetPlanViewValues(-1, timeIdx, lyrOpts, cellIdx);
                if (values == null)
                {
                    snap = i;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                for (int colIdx = 0; colIdx < cellNum; colIdx++)
                {
                    cell = cellIdx == null ? colIdx : cellIdx[colIdx];
                    // Cells here are taken from Grid.Cells by the zero-based index.
                    Cell c = m_model.Grid.Cells[cell];
                    WD = TWDX != null ? TWDX[colIdx] : 0;
                    // Only slot 0 of each row gets a value; the loop below can still set every
                    // slot to NaN for a dry cell.
                    results[colIdx][i][0] = values[0][colIdx];
                    for (int clsIdx = 0; clsIdx < results[colIdx][i].Length; clsIdx++)
                    {
                        if (WD <= m_model.HOFF) results[colIdx][i][clsIdx] = float.NaN;
                    }
                }
                if (m_diag != null)
                    m_diag.UpdateText(snap, i, TBEGIN, TEND, true);
            }

            if (m_out != null && !m_outIsOpened) m_out.Close();
            if (outputWS != null && !outputWSIsOpened) outputWS.Close();

            return results;
        }
    }

}
