/*
 * Serves non-cohesive sediment concentrations in the water column, one class per non-cohesive
 * class (NSND). Initial conditions store cohesive classes first, so non-cohesive ones start at
 * index NSED; for example, with NSED = 2 and NSND = 3 they are entries 2 to 4. Later snapshots
 * come from the SND record of the water-column output and are copied only for active layers.
 */
using System.Linq;

namespace EVRALIX.EFDC.Parameter
{
    public class NoncohesiveSedimentWC : SuspendedSediment
    {
        public NoncohesiveSedimentWC(Model model) : base(model, Parameters.SND)
        {
            Name = Constants.NoncohsName;
            Desc = Constants.NoncohsDesc;
            Abbr = Constants.NoncohsAbbrev;
            m_NC = m_model.NSND;
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] results = null;
            int cellNum = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            ArrayResize.Resize3D(ref results, m_NC, cellNum, m_NK);
            if (timeIdx <= 0 || m_out == null)
            {
                if (cellIdx == null)
                    results = System.Linq.Enumerable.Skip(m_model.SedimentModule.IC, m_model.NSED).ToArray();
                else
                {
                    for (int j = 0; j < cellNum; j++)
                    {
                        int cellId = cellIdx == null ? j : cellIdx[j];
                        for (int i = 0; i < m_NC; i++)
                        {
                            // Rows are assigned as they are, not cloned, and no layers are marked
                            // NaN here.
                            results[i][j] = m_model.SedimentModule.IC[i + m_model.NSED][cellId];
                        }
                    }
                }
            }
            else if (timeIdx > 0)
            {
                float[][][] tmpData = null;
                tmpData = m_out.ReadData(Parameters.SND, timeIdx, cellIdx);
                float[][][] tmpData2 = m_out.ReadData(Parameters.Bed_Top, timeIdx, cellIdx);
                if (tmpData == null)    // not found
                    return null;

                for (int c = 0; c < m_NC; c++)
                {
                    for (long l = 0; l < cellNum; l++)
                    {

                        long cellId = cellIdx == null ? l : cellIdx[l];
                        Cell cell = m_model.Grid.Cell((int)cellId + 1);
                        // Layers below the cell's bottom active layer KL are not copied from the
                        // file.
                        for (int lyrIdx = cell.KL - 1; lyrIdx < m_NK; lyrIdx++)
                        {
                            results[c][l][lyrIdx] = tmpData[c][l][lyrIdx];
                        }
                    }
                }
            }
            return results;
        }
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            if (layer == null || layer.IsUserChanged)   // no need to update name
                return;
            string layerName = VerticalAggregation.LayerName(lyrOpts.LayerOption, m_model.Grid.KC, lyrOpts.Level);
            // Class option 0 names the total; otherwise the 1-based class number follows a
            // numbered header.
            layer.Name = (lyrOpts.ClassOption == 0 ? Constants.TableHeader_Total
                : Constants.ClassNameHeader + lyrOpts.ClassOption.ToString()) + layerName;
        }
    }
}
