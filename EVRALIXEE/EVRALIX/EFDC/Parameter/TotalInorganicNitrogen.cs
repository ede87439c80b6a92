/*
 * Computes total inorganic nitrogen per cell and layer by reading the ammonium and nitrate/nitrite
 * components and adding them into one component. The components come from model output at a time
 * index or from the initial conditions. GetValues serves all grid cells or a selected list through
 * m_out, while GetValuesHF serves one cell through the high-frequency reader m_outHF. Both treat a
 * time index of zero or less as a request for initial conditions.
 */
using ModuleTimer = System.Diagnostics.Stopwatch;
namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Total inorganic nitrogen: ammonium plus nitrate/nitrite, the same in both output formats.
    /// </summary>
    public class TotalInorganicNitrogen : WaterQuality
    {
        public TotalInorganicNitrogen(Model model) : base(model, Parameters.WQ_TION)
        {
            ModuleTimer.StartNew();

            Name = ModuleStrings.GetModuleString(-1592106431 ^ -1592360983);
            Desc = ModuleStrings.GetModuleString(~-2130192606 ^ 2129933569);
            Abbr = ModuleStrings.GetModuleString(unchecked(679318654 + -360028858) ^ 319547382);

            // A single output component, which is the [0] slice that both GetValues methods fill.
            m_NC = 1;
            m_units = new Units[] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
        }

        /// <summary>
        /// Adds the two inorganic forms layer by layer. Either one may be missing, and then the
        /// other is returned alone.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            // NC is the number of result rows: every grid cell (LC) when no selection is given,
            // otherwise one row per entry of cellIdx, in that order.
            int NC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            WaterQualityModule WQ = m_model.WQModule;

            float[][][] values = null;
            float[][][] values2 = new float[2][][];

            // time validation
            if (m_out == null) { timeIdx = -1; }

            if (time >= 0.0)
            {
                // A non-negative time replaces the caller's index with one looked up in the
                // output, or -1 when there is no output. A negative time keeps the given index,
                // which is still forced to -1 above without output, so the initial conditions are
                // then used.
                timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            // get nitrogen companent data
            if (timeIdx > 0)
            {
                OutputWQ WQDF = m_model.Results.OutputWQ;

                // Only component 0 of each read is kept. A read that returns null leaves its slot
                // null, and that part is left out of the sum instead of causing a failure.
                values = m_out.ReadData(Parameters.WQ_NHX, timeIdx, cellIdx);
                if (values != null) { values2[0] = values[0]; }

                values = m_out.ReadData(Parameters.WQ_NOX, timeIdx, cellIdx);
                if (values != null) { values2[1] = values[0]; }
            }
            else
            {
                values = GetWQIC(Parameters.WQ_NHX, cellIdx);
                if (values != null) { values2[0] = values[0]; }

                values = GetWQIC(Parameters.WQ_NOX, cellIdx);
                if (values != null) { values2[1] = values[0]; }
            }

            // Row n of the result matches row n of the inputs, while c is the grid cell index,
            // used only to find that cell's 1-based bottom layer KL. Layers below KL - 1 are never
            // added to. For example, with KL = 3 and m_NK = 5, only layers 2, 3 and 4 are summed.
            values = ArrayResize.New<float>(1, NC, m_NK);
            for (int n = 0; n < NC; n++)
            {
                int c = (cellIdx == null) ? n : cellIdx[n];
                for (int k = m_model.Grid.Cells[c].KL - 1; k < m_NK; k++)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if (values2[i] != null)
                        {
                            values[0][n][k] += values2[i][n][k];
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// This method neither opens nor creates the high-frequency reader, so m_outHF must already
        /// be set and open when timeIdx is above zero.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            WaterQualityModule WQ = m_model.WQModule;

            float[][] values = null;
            float[][] values2 = new float[2][];
            float[][][] values3 = null;

            // get nitrogen companent data
            if (timeIdx > 0)
            {
                values = m_outHF.ReadDataHF(Parameters.WQ_NHX, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[0] = values[0]; }

                values = m_outHF.ReadDataHF(Parameters.WQ_NOX, timeIdx, nPts, iPt, cell);
                if (values != null) { values2[1] = values[0]; }
            }
            else
            {
                int[] ci = new int[1];
                // Cell IDs are 1-based, and the initial-condition lookup takes the 0-based index.
                ci[0] = cell.ID - 1;

                values3 = GetWQIC(Parameters.WQ_NHX, ci);
                if (values3 != null) { values2[0] = values3[0][0]; }

                values3 = GetWQIC(Parameters.WQ_NOX, ci);
                if (values3 != null) { values2[1] = values3[0][0]; }
            }

            // The result is a single [1][m_NK] row. The cell must not be null here even after a
            // file read, because its KL sets the first layer summed.
            values = ArrayResize.New<float>(1, m_NK);
            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                for (int i = 0; i < 2; i++)
                {
                    if (values2[i] != null)
                    {
                        values[0][k] += values2[i][k];
                    }
                }
            }

            return values;
        }

    }
}
