/*
 * Reports one combined concentration per cell and layer by adding two water quality constituents,
 * WQ_DOP and WQ_P4D. GetValues and GetValuesHF pick their source the same way. A positive time
 * index reads stored results through m_out or m_outHF. Any other index reads initial condition
 * data from GetWQIC. A constituent that could not be read stays null and adds nothing to the sum.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class TotalDissolvedPhosphorus:WaterQuality
    {
        public TotalDissolvedPhosphorus(Model model)
            : base(model, Parameters.WQ_TDP)
        {
            ID = Parameters.WQ_TDP;
            Name = "Total Dissolved Phosphorus";
            Desc = "Total Dissolved Phosphorus";
            Abbr = "TDP";

            m_NC = 1;
            m_units = new Units[] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
        }

        public override float[][][] GetValues(
                    double time, int timeIdx,
                    int[] cellIdx = null)
        {
            int nCCC = cellIdx == null ? m_model.Grid.LC: cellIdx.Length;
            WaterQualityModule WQ = m_model.WQModule;
            float[][][] val;
            float[][][] WQv = new float[2][][];
            // With no results reader the index is forced to -1, which sends the read to the
            // initial condition branch below. A non-negative time is mapped to a stored index by
            // TimeIndex, with the passed index given as its input.
            if (m_out == null) timeIdx = -1;
            if(time >=0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            //  if results file is open.
            if (timeIdx > 0)
            {
                // Only the first component, val[0], of each read is kept, as a [cell][layer] array
                // in its own slot of WQv.
                val = m_out.ReadData(Parameters.WQ_DOP, timeIdx, cellIdx); if (val != null) WQv[0] = val[0];
                val = m_out.ReadData(Parameters.WQ_P4D, timeIdx, cellIdx); if (val != null) WQv[1] = val[0];
            }
            else            // if results file is not open read initial condition file.
            {
                val = GetWQIC(Parameters.WQ_DOP, cellIdx); if (val != null) WQv[0] = val[0];
                val = GetWQIC(Parameters.WQ_P4D, cellIdx); if (val != null) WQv[1] = val[0];
            }
            // Read arrays are indexed by position in the request (nc), not by grid cell, so the
            // sum uses nc while the starting layer comes from Grid.Cells[ic]. For example, with KL
            // = 3 and m_NK = 5 only layers 2 to 4 are summed, and layers 0 and 1 are not written.
            float[][][] rvals = val = ArrayResize.New<float>(1, nCCC, m_NK);
            for (int nc = 0; nc < nCCC; nc++)
            {
                int ic = cellIdx == null ? nc : cellIdx[nc];
                for (int k = m_model.Grid.Cells[ic].KL - 1; k < m_NK; k++)
                {
                    for(int n = 0; n < 2; n++)
                    {
                        if (WQv[n] != null) rvals[0][nc][k] += WQv[n][nc][k];
                    }
                }   // end for k.
            }   // end for nc.
            return rvals;
        }

        public override float[][] GetValuesHF(
                    double time, int timeIdx,
                    int isub, int nPts, int iPt, Cell cell = null)
        {
            WaterQualityModule WQ = m_model.WQModule;
            float[][] val;
            float[][] WQv = new float[2][];
            // Unlike GetValues, this method ignores the time argument and passes the caller's
            // index straight to the high-frequency reader. An index of zero or below falls back to
            // initial conditions for the one cell, whose one-based ID becomes a zero-based grid
            // index.
            if (timeIdx > 0)
            {
                val = m_outHF.ReadDataHF(Parameters.WQ_DOP, timeIdx, nPts, iPt, cell); if (val != null) WQv[0] = val[0];
                val = m_outHF.ReadDataHF(Parameters.WQ_P4D, timeIdx, nPts, iPt, cell); if (val != null) WQv[1] = val[0];
            }
            else
            {
                int[] cellIdx = new int[1] { cell.ID - 1 };
                float[][][] val1 = null;
                val1 = GetWQIC(Parameters.WQ_DOP, cellIdx); if (val1 != null) WQv[0] = val1[0][0];
                val1 = GetWQIC(Parameters.WQ_P4D, cellIdx); if (val1 != null) WQv[1] = val1[0][0];
            }

            float[][] rvals = val = ArrayResize.New<float>(1, m_NK); 
            for (int k = cell == null ? 0 : cell.KL - 1; k < m_NK; k++)
            {
                for (int n = 0; n < 2; n++)
                {
                    if (WQv[n] != null) rvals[0][k] += WQv[n][k];
                }
            }   // end for k.
            return rvals;
        }
    }
}
