/*
 * Marks each cell 1 or 0 as an editable wave parameter, with the model's OutputWC as its output
 * slot. GetPlanViewValues runs three tests on each cell at the requested time: isWave on the model
 * and cell, the wave module's WaveCells flag, and the water depth.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class WaveCell : WaveParam
    {
        public WaveCell(Model model) : base(model, Parameters.WaveCell)
        {
            Utilities.InitializeComponent();

            Name     = "1/0 (Wave/NoWave)";
            Desc     = "Cell is Specified as Wave Cell";
            Abbr     = "";
            Group    = Group.WaveParams;

            m_editable = true;
            m_NC       = 1;
            m_NK       = 1;
            m_units    = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            m_out      = model.Results.OutputWC;
            m_ValidMin = 0.0f;
        }
        public override float[][] GetPlanViewValues(double time,
                                                    int timeIdx,
                                                    LayerOptions lyrOpts, int[] cellIdx = null)
            // wave: wave = 1, no wave = 0
        {
            WaveModule wm    = m_model.WaveModule;
            int        nstep = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[]    wc    = new float[nstep];

            //get wave cell
            int i, c;

            float[] dep = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);

            for (i = 0; i < nstep; i++)
            {
                // Position i indexes wc and dep, because dep was fetched for the same cellIdx.
                // Cell number c indexes WaveCells, so a cellIdx of {7, 2} reads WaveCells[7] and
                // then WaveCells[2].
                c     = cellIdx == null ? i : cellIdx[i];
                wc[i] = (isWave(m_model, c) && wm.WaveCells[c]) ? 1 : 0;

                // A NaN depth, or a depth at or below HOFF, counts as dry and forces 0 even for a
                // flagged wave cell.
                if (float.IsNaN(dep[i]) || dep[i] <= m_model.HOFF)
                    wc[i] = 0;
            }

            return new float[][]
            {
                wc
            };
        }
    }
}
