/*
 * Reports zone numbers straight from the in-memory WQZone table of the water quality module, one
 * value per cell and layer, without reading results or initial condition files. GetValues and
 * GetValuesHF both ignore the time and time index, so every time step returns the same zones.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class WaterQualityZone:WaterQuality
    {
        public WaterQualityZone(Model model)
            : base(model, Parameters.WQ_Zone)
        {
            Name = "Zone Information";
            Desc = "Zone Information";
            Abbr = "Zone";

            m_NC = 1;
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
        }

        public override float[][][] GetValues(
                    double time, int timeIdx,
                    int[] cellIdx = null)
        {
            int nCCC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            WaterQualityModule WQ = m_model.WQModule;
            float[][][] WQv;
            // Output is indexed by request position nc while WQZone is indexed by grid cell ic, so
            // values come back in cellIdx order. Layers below KL - 1 are not written.
            WQv = ArrayResize.New<float>(1, nCCC, m_NK);
            for (int nc = 0; nc < nCCC; nc++)
            {
                int ic = cellIdx == null ? nc : cellIdx[nc];
                for (int k = m_model.Grid.Cells[ic].KL - 1; k < m_NK; k++)
                {
                    WQv[0][nc][k] = WQ.WQZone[ic][k];
                }   // end for k.
            }   // end for nc.
            return WQv;
        }

        public override float[][] GetValuesHF(
                    double time, int timeIdx,
                    int isub, int nPts, int iPt, Cell cell = null)
        {
            WaterQualityModule WQ = m_model.WQModule;
            float[][] WQv = new float[1][];
            WQv = ArrayResize.New<float>(1, m_NK);
            // The cell's one-based ID selects the zero-based WQZone row, and its KL sets the first
            // layer, so cell must not be null here.
            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                WQv[0][k] = WQ.WQZone[cell.ID - 1][k];
            }   // end for k.
            return WQv;
        }
    }
}
