/*
 * Exposes the sediment bed's bottom-layer spatial map as an editable single-value parameter, with
 * values limited to 0 to 1. It returns BedMap entries as a one-row plan view and ignores time and
 * layer options, so every time step shows the same map.
 */
namespace EVRALIX.EFDC.Parameter
{
  public class BedSedimentMap : BedSediment
  {
    public BedSedimentMap(Model model)
        : base(model, Parameters.Bed_Map)
    {
      Abbr = "Bed Spatial Map";
      Name = "Bottom Layer Spatial Map";
      Desc = "Sediment Bed Bottom Layer Spatial Map";
      this.Group = Group.SedimentBed;
      m_editable = true;
      m_NC = 1;
      m_NK = 1;
      m_ValidMin = 0;
      m_ValidMax = 1;
    }

    public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
    {
      int id; // cell index
      int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
      float[][] values = ArrayResize.New<float>(1, LC);
      for (int j = 0; j < LC; j++)
      {
        // cellIdx entries pick cells from the full grid; without cellIdx, all LC cells are
        // returned in grid order.
        id = cellIdx == null ? j : cellIdx[j];
        values[0][j] = m_model.SedimentBed.BedMap[id];
      }
      return values;
    }
  }
}
