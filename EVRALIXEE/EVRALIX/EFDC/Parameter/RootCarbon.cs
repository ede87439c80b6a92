
/*
 * Carbon parameter of the RPEM module and base for the detritus, epiphyte and shoot pools, which
 * override GetIC and UpdateCellIC to use their own arrays. GetValues takes values from RPEM output
 * once past the first time index, and from the initial-condition arrays otherwise.
 * GetPlanViewValues then masks cells by water depth, and UpdateCellIC writes edits straight into
 * the RPEM arrays.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class RootCarbon : Parameter
    {
        /// <summary>
        /// Set once in the constructor; GetIC here and in the subclasses reads through this
        /// reference.
        /// </summary>
        protected RPEMModule m_RPEM;

        /// <summary>
        /// Shared setup for every carbon pool, with parId selecting the parameter identity.
        /// m_model.WQModule is dereferenced below, so it must exist when any of these parameters is
        /// created.
        /// </summary>
        public RootCarbon(Model model, Parameters parId)
            : base(model, parId)
        {
            Name = ("Root Carbon").Replace("\r\n", ""); ;
            Desc = ("Root Carbon");
            Abbr = "";
            this.m_editable = true;
            m_NC = 1;
            m_NK = 1;
            Group = Group.RPEM;
            Output = m_model.Results.OutputRPEM;
            m_RPEM = m_model.WQModule.RPEM;
            m_units = new Units[2] { new GramCarbonPerSquareMeter(), new GramCarbonPerSquareMeter() };
            m_3D = View3DType.BottomGradient;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public RootCarbon(Model model)
            :this(model,Parameters.RP_Root )
        {

        }

        public override float[][][] GetIC(int[] cellIdx = null)
        {
            int nc = cellIdx == null ? m_model.Grid.LC  : cellIdx.Length;
            float [][][] result = null;
            ArrayResize.Resize3D(ref result, m_NC, nc, m_NK);

            bool hasdata = false;
            float depth = 0;
            for (int i = 0; i < nc  ; i++)
            {
                int c = cellIdx == null ? i : cellIdx[i];
                depth = m_model.Grid.Cells[c].Depth;
                // -999 or a grid depth above HRPEMIC gives NaN. The result is
                // [class][cell][layer], and only [0][i][0] is filled.
                hasdata = (m_RPEM.RP_Root[c] != -999 && depth <= m_RPEM.HRPEMIC );
                result[0][i][0]  = hasdata ? m_RPEM.RP_Root[c] : float.NaN;
            }
            return result;
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] result = null;
            int nc = cellIdx == null ? m_model.Grid.LC  : cellIdx.Length;
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;
            // Time index 0, or output that is not yet ready, falls back to GetIC, so the first
            // step always shows initial conditions.
            if (timeIdx > 0 && m_model.Results.IsOutputRPEMReady)
                result = m_out.ReadData(ID, timeIdx, cellIdx );
            else
                result = GetIC(cellIdx);

            return result;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[] dep = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
            if (dep == null)  return null;
            float[][][] A = GetValues(time, timeIdx, cellIdx);
            if (A == null) return null;
            int cellcnt = cellIdx == null ? m_model.Grid.LC  : cellIdx.Length;
            float[][] result = new float[m_NC][];
            int c;
            for (int k = 0; k < m_NC; k++)
            {
                result[k] = new float[cellcnt];
                for (int i = 0; i < cellcnt; i++)
                {
                    c = cellIdx == null ? i : cellIdx[i];
                    Cell cell = m_model.Grid.Cells[c];
                    // A nonzero INITRPEM shows every cell's value. Otherwise the current water
                    // depth must be strictly below HRPEMIC, whereas GetIC compares grid depth with
                    // <=. dep is indexed by position i in the requested subset.
                    result[k][i] = (m_model.WQModule.RPEM.INITRPEM != 0 || (dep != null && dep[i] < m_model.WQModule.RPEM.HRPEMIC)) ? A[k][i][0] : float.NaN;
                }
            }
            return result;
        }

        public override void UpdateCellIC(float value, int clsOpt, int cellIdx, int lyrOpt)
        {
            if (m_model.WQModule == null || (m_model.WQModule != null && m_model.WQModule.RPEM == null) ||
                cellIdx < 0 || cellIdx >= m_model.Grid.LC )
                return;

            // Values below m_ValidMin are raised to it. A missing module or an out-of-range cell
            // ends the call before this point.
            if (value < m_ValidMin) value = m_ValidMin;
                m_model.WQModule.RPEM.RP_Root[cellIdx] = value ;
        }
    }
}
