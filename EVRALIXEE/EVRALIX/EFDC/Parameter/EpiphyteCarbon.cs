
/*
 * Exposes the epiphyte carbon pool of the RPEM module as an editable parameter. It reuses
 * RootCarbon's setup, value lookup and plan view, and overrides only the reads and writes so they
 * go to the RP_Epiphyte array.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class EpiphyteCarbon : RootCarbon 
    {
        public EpiphyteCarbon(Model model)
            : base(model, Parameters.RP_Epiphyte )
        {
            Name = ("Epiphyte Carbon").Replace("\r\n", ""); 
            Desc = ("Epiphyte Carbon");
            Abbr = "";
        }
        public override float[][][] GetIC(int[] cellIdx = null)
        {
            int nc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] result = null;
            ArrayResize.Resize3D(ref result, m_NC, nc, m_NK);

            bool hasdata = false;
            float depth = 0;
            for (int i = 0; i < nc; i++)
            {
                int c = cellIdx == null ? i : cellIdx[i];
                depth = m_model.Grid.Cells[c].Depth;
                // NaN marks cells whose stored value is -999 or whose grid depth is greater than
                // HRPEMIC. Only slot [0][i][0] of each cell is filled.
                hasdata = (m_RPEM.RP_Epiphyte[c] != -999 && depth <= m_RPEM.HRPEMIC);
                result[0][i][0] = hasdata ? m_RPEM.RP_Epiphyte[c] : float.NaN;
            }
            return result;
        }

        public override void UpdateCellIC(float value, int clsOpt, int cellIdx, int lyrOpt)
        {
            if (m_model.WQModule == null || (m_model.WQModule != null && m_model.WQModule.RPEM == null) || cellIdx <0 || cellIdx >= m_model.Grid.LC )
                return;
               // Edits are ignored when the module is missing or the cell index is outside the
               // grid. Values under m_ValidMin are raised to that floor before being stored in
               // RP_Epiphyte.
               if (value < m_ValidMin) value = m_ValidMin;
                m_model.WQModule.RPEM.RP_Epiphyte[cellIdx] = value;
        }
    }
}
