/*
 * Serves cohesive sediment concentrations in the water column, one class per cohesive sediment
 * class (NSED). Before the first saved snapshot, or when there is no output file, values come from
 * the sediment module's initial conditions, where cohesive classes are the first NSED entries.
 * Otherwise they are read from the water-column output under the SED record. BuildLayer2DH
 * relabels plan-view layers by class and by vertical layer choice.
 */
using System.Linq;


namespace EVRALIX.EFDC.Parameter
{
    public class CohesiveSedimentWC : SuspendedSediment
    {
        public CohesiveSedimentWC(Model model) : base(model, Parameters.SED)
        {
            Name = model.SedimentModule.IsSedZLJ ? Constants.CohsName_Calm : Constants.CohsName;
            Desc = Constants.CohsDesc;
            Abbr = Constants.CohsAbbrev;
            m_NC = m_model.NSED;
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] results = null;
            int cellNum = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            // Allocates classes by cells by layers. The initial-condition path without a selection
            // replaces this array, and the output path fills only active layers, so lower layers
            // keep what Resize3D allocated.
            ArrayResize.Resize3D(ref results, m_NC, cellNum, m_NK);
            if (timeIdx <= 0 || m_out == null)
            {
                if (cellIdx == null)
                    results = System.Linq.Enumerable.Take(m_model.SedimentModule.IC, m_model.NSED).ToArray();
                else
                {
                    for (int j = 0; j < cellNum; j++)
                    {
                        int cellId = cellIdx == null ? j : cellIdx[j];
                        for (int i = 0; i < m_NC; i++)
                        {
                            results[i][j] = (float[])m_model.SedimentModule.IC[i][cellId].Clone();
                            // Grid.Cell is indexed from 1, hence cellId + 1.
                            Cell cell = m_model.Grid.Cell(cellId + 1);
                            // Layers below the cell's bottom active layer KL are set to NaN in the
                            // copied row; the model's initial conditions are left as they are.
                            for (int k = 0; k < cell.KL - 1; k++)
                            {
                                results[i][j][k] = float.NaN;
                            }
                        }
                    }
                }
            }
            else if (timeIdx > 0)
            {
                float[][][] tmpData = null;
                tmpData = m_out.ReadData(Parameters.SED, timeIdx, cellIdx);
                float[][][] tmpData2 = m_out.ReadData(Parameters.Bed_Top, timeIdx, cellIdx);
                if (tmpData == null)    // not found
                    return null;

                for (int c = 0; c < m_NC; c++)
                {
                    for (long l = 0; l < cellNum; l++)
                    {

                        long cellId = cellIdx == null ? l : cellIdx[l];
                        Cell cell = m_model.Grid.Cell((int)cellId + 1);
                        // Copies only from the bottom active layer up to the top. KL is 1-based,
                        // so the copy starts at index KL - 1; for example, KL = 3 with 5 layers
                        // copies indexes 2 to 4.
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
            // A class option of 0 names the total. Otherwise the option is a 1-based class number,
            // shown by its class name for SedZLJ and by a numbered header in other cases.
            if (m_model.SedimentModule.IsSedZLJ)
                layer.Name = (lyrOpts.ClassOption == 0 ? Constants.TableHeader_Total
                    : m_model.SedimentModule.Classes[lyrOpts.ClassOption - 1].Name) + layerName;
            else
                layer.Name = (lyrOpts.ClassOption == 0 ? Constants.TableHeader_Total
                    : Constants.ClassNameHeader + lyrOpts.ClassOption.ToString()) + layerName;
        }
    }
}
