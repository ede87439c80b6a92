/*
 * Computes one bed-sediment D50 value per cell. Each layer's value is the sum of every class
 * diameter times its bed fraction, and layers are then combined by a thickness-weighted mean. The
 * three getters differ only in where fraction, thickness and top-layer data come from. At the
 * first time index they use the sediment module's initial conditions, unless a hot start is
 * detected. Otherwise they read the ZLJ bed output, the original bed output or the water-column
 * output, checked in that order. Every getter funnels into ComputeBedD50 through Get_BedD50, and
 * plan-view and time-series results then pass through ProcessData.
 */
using System;
using System.Linq;

namespace EVRALIX.EFDC.Parameter
{
  public class BedSedimentD50 : BedSediment
  {
    public BedSedimentD50(Model model)
        : base(model, Parameters.Bed_D50)
    {
      Name = "Bottom Sediment D50";
      Desc = "Sediment Bed D50 Layers";
      Abbr = "Bed Sediment D50";
      m_NC = 1;
      // The plan view holds one value per cell, but m_NK follows the model's bed layer count (KB),
      // so the layered view returns one column per layer.
      m_NK = model.KB;
      m_units = new Units[2];
      m_units[0] = new UnitLengthMicrometer();
      m_units[1] = new UnitLengthInch();
    }

    protected float[] Get_BedD50(int timeIdx, int lyrOpt, int[] topLayer, float[][][] fraction, float[][] thickness, int[] cellIdx = null)
    {
      return ComputeBedD50(timeIdx, lyrOpt, topLayer, fraction, thickness, cellIdx);
    }

    /// <summary>
    /// Arrays are indexed fraction[class][cell][layer], thickness[cell][layer] and topLayer[cell].
    /// Cell position j indexes them directly, and cellIdx only sets how many cells there are.
    /// Example: diameters 100 and 400 with fractions 0.5 and 0.5 give 250 in a layer of thickness
    /// 1; adding a second layer of thickness 3 whose value is 100 yields (250*1 + 100*3) / 4 =
    /// 137.5.
    /// </summary>
    protected float[] ComputeBedD50(int timeIdx, int lyrOpt, int[] topLayer, float[][][] fraction, float[][] thickness, int[] cellIdx = null)
    {
      // Missing bed data yields null, which every caller here passes on as a failed read.
      if (fraction == null || thickness == null) { return null; }

      var sm = m_model.SedimentModule; // SedimentModule
      int NS = m_model.NSXDValid; // valid sediment classes

      int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
      var D50 = ArrayResize.New<float>(LC);

      // With no valid classes the newly allocated array is returned without any per-cell
      // computation.
      if (NS < 1) { return D50; }
      if (NS == 1)
      {
        // A single class makes D50 equal to its diameter in every cell, without reading fractions,
        // thickness or lyrOpt.
        float diameter = (float)sm.Classes[0].SEDDIA;
        for (int i = 0; i < LC; i++) { D50[i] = diameter; }
        return D50;
      }

      int iTop = 0;
      // The layer range is clipped to the layer count of the first cell's thickness array.
      int iBot = Math.Min(m_NK, thickness[0].Length);

      // lyrOpt is 1-based. A value from 1 to iBot picks one layer. Any other value, including 0,
      // averages over all layers.
      if (lyrOpt > 0 && lyrOpt <= iBot)
      {
        iTop = lyrOpt - 1;
        iBot = iTop + 1;
      }

      float[] lyrDIA = new float[NS];
      for (int k1 = 0; k1 < NS; k1++)
      {
        lyrDIA[k1] = (float)sm.Classes[k1].SEDDIA;
      }

      float totalThickness = 0.0f, DIA50 = 0.0f, DIATemp = 0.0f;

      for (int j = 0; j < LC; j++)
      {
        // A lyrOpt of -2 selects each cell's own top layer; topLayer is 1-based, so a top of 3
        // reads only layer index 2. Because -2 fails the range test above, the range is replaced
        // here cell by cell.
        if (lyrOpt == -2) { iTop = topLayer[j] - 1; iBot = iTop + 1; }

        totalThickness = 0.0f;
        DIA50 = 0.0f;
        for (int k = iTop; k < iBot; k++)
        {
          DIATemp = 0.0f;
          for (int i = 0; i < NS; i++)
          {
            // A NaN fraction adds nothing, so one missing class does not turn the whole layer into
            // NaN.
            if (!float.IsNaN(fraction[i][j][k])) { DIATemp += fraction[i][j][k] * lyrDIA[i]; }
          }
          totalThickness += thickness[j][k];
          DIA50 += DIATemp * thickness[j][k];
        }

        // A total thickness of zero or less marks the cell NaN instead of dividing by it.
        if (totalThickness > 0) { DIA50 /= totalThickness; }
        else { DIA50 = float.NaN; }
        D50[j] = DIA50;
      }

      return D50;
    }

    /// <summary>
    /// Returns a single row [0][cell] of D50 for the layer choice in lyrOpts.
    /// </summary>
    public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
    {
      if (time >= 0) // Non-time series calling
      {
        timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
      }
      // A negative index, whether passed in or set above when there is no output, is clamped to 0.
      if (timeIdx < 0) { timeIdx = 0; }

      float[][] values = new float[1][];

      float[][][] fraction = null, thickness = null; // For reading bed layer information

      var sm = m_model.SedimentModule; // SedimentModule
      // At index 0, an original-format bed output with ISBEXP at most 1 counts as a hot start, so
      // bed data is read from that output instead of the initial conditions.
      bool isHotStart = (m_model.Linkage.ISBEXP <= 1 && m_out != null && (m_out as OutputBedOrg) != null && timeIdx == 0);
      if (timeIdx <= 0 && !isHotStart)
      {
        values[0] = Get_BedD50(timeIdx, lyrOpts.LayerOption, sm.TopLayerIC, sm.FractionIC, sm.ThicknessIC, cellIdx);
      }
      else
      {
        int[] topLayer = (m_model.GetParameter(Parameters.Bed_Top) as BedSedimentTop).GetBedTop(time, timeIdx, cellIdx);
        if (m_model.SedimentModule.IsSedZLJ && m_model.Results.IsOutputSedZLJReady)
        {
          fraction = m_model.Results.OutputBedZLJ.ReadData(Parameters.Bed_Frac, timeIdx, cellIdx);
          thickness = m_model.Results.OutputBedZLJ.ReadData(Parameters.Bed_Thick, timeIdx, cellIdx);
        }
        else if (m_model.Results.IsOutputBedReady)
        {
          fraction = m_model.Results.OutputBedORG.ReadData(Parameters.Bed_Frac, timeIdx, cellIdx);
          thickness = m_model.Results.OutputBedORG.ReadData(Parameters.Bed_Thick, timeIdx, cellIdx);
        }
        else if (m_model.Results.IsOutputWCReady)
        {
          fraction = m_model.Results.OutputWC.ReadData(Parameters.Bed_Frac, timeIdx, cellIdx);
          thickness = m_model.Results.OutputWC.ReadData(Parameters.Bed_Thick, timeIdx, cellIdx);
        }

        if (fraction == null || thickness == null) { return null; }
        // Thickness has a single component, so only thickness[0], laid out [cell][layer], is
        // passed.
        values[0] = Get_BedD50(timeIdx, lyrOpts.LayerOption, topLayer, fraction, thickness[0], cellIdx);
      }

      ProcessData(values, time, timeIdx, lyrOpts, cellIdx);

      return values;
    }

    /// <summary>
    /// Returns values[cell][layer]. Column k is filled by computing D50 with lyrOpt k + 1, so each
    /// column covers exactly one layer.
    /// </summary>
    public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
    {
      if (time >= 0) // Non-time series calling
      {
        timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
      }
      if (timeIdx < 0) { timeIdx = 0; }

      int LC = 0; // Number of cells
      if (cellIdx != null) { LC = cellIdx.Length; }
      else { LC = m_model.Grid.LC; }
      float[][] values = ArrayResize.New<float>(LC, m_NK);

      var sm = m_model.SedimentModule; // SedimentModule
      float[] v = null;
      // Index 0 or below always uses the initial conditions here, with no hot-start check.
      if (timeIdx <= 0)
      {
        // Initial conditions use k + 1 as lyrOpt, so column k holds layer k.
        for (int k = 0; k < m_NK; k++)
        {
          v = Get_BedD50(timeIdx, k + 1, sm.TopLayerIC, sm.FractionIC, sm.ThicknessIC, cellIdx);
          for (int i = 0; i < LC; i++) { values[i][k] = v[i]; }
        }
        return values;
      }
      else if (m_model.SedimentModule.IsSedZLJ && m_model.Results.IsOutputSedZLJReady)
      {
        // For ZLJ output, the one value read per cell is copied into every layer column, so all
        // layers show the same D50.
        float[][][] valuesTemp = (m_out as OutputBedZLJ).ReadCellBedOut(ID, timeIdx, cellIdx);
        for (int i = 0; i < m_NK; i++)
        {
          for (int j = 0; j < LC; j++) { values[j][i] = valuesTemp[0][j][0]; }
        }
        return values;
      }

      int[] topLayer = (m_model.GetParameter(Parameters.Bed_Top) as BedSedimentTop).GetBedTop(time, timeIdx, cellIdx);
      float[][][] fraction = null, thickness = null; // For reading bed layer information
      if (m_model.SedimentModule.IsSedZLJ && m_model.Results.IsOutputSedZLJReady)
      {
        fraction = m_model.Results.OutputBedZLJ.ReadCellBedOut(Parameters.Bed_Frac, timeIdx, cellIdx);
        thickness = m_model.Results.OutputBedZLJ.ReadCellBedOut(Parameters.Bed_Thick, timeIdx, cellIdx);
      }
      else if (m_model.Results.IsOutputBedReady)
      {
        fraction = m_model.Results.OutputBedORG.ReadCellData(Parameters.Bed_Frac, timeIdx, cellIdx);
        thickness = m_model.Results.OutputBedORG.ReadCellData(Parameters.Bed_Thick, timeIdx, cellIdx);
      }
      else if (m_model.Results.IsOutputWCReady)
      {
        fraction = m_model.Results.OutputWC.ReadCellData(Parameters.Bed_Frac, timeIdx, cellIdx);
        thickness = m_model.Results.OutputWC.ReadCellData(Parameters.Bed_Thick, timeIdx, cellIdx);
      }

      if (fraction == null || thickness == null) { return null; }
      for (int k = 0; k < m_NK; k++)
      {
        v = Get_BedD50(timeIdx, k + 1, topLayer, fraction, thickness[0], cellIdx);
        for (int i = 0; i < LC; i++) { values[i][k] = v[i]; }
      }

      return values;
    }

    /// <summary>
    /// Returns values[cell][step][slot], where only slot 0 is written. cellIdx must be non-null
    /// because its length sets the cell count. The output file is opened only if it was closed, and
    /// in that case it is closed again on every exit path.
    /// </summary>
    public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
    {
      float[][][] values = null; // cell, timestep, class
      double[] times = m_model.GetTimes(ID, false);
      // The end index is clipped to the last available time, and the caller sees the clipped value
      // through ref.
      timeIdxEnd = times != null ? Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd;
      int TC = timeIdxEnd - timeIdxBegin + 1;
      int LC = cellIdx.Length;
      ArrayResize.Resize3D(ref values, LC, TC, 3);
      int t;
      bool IsOpened = m_out != null ? m_out.IsOpened : false;
      if (m_out != null && IsOpened == false) { m_out.Open(false); }

      float[][][] fraction = null, thickness = null; // For reading bed layer information
      float[] v = null;
      float[][] vv = new float[1][];
      int[] topLayer = null;

      var tops = m_model.GetParameter(Parameters.Bed_Top) as BedSedimentTop;

      if (m_diag != null) { m_diag.Reset(TC); }

      Utilities.isEscape = false;
      double time, timEnd = m_model.Timing.TEND;
      for (int i = 0; i < TC; i++)
      {
        t = timeIdxBegin + i;

        // Escape Checking
        if (Utilities.AskToESC(Constants.MSG_ESC_TS) || Utilities.isEscape)
        {
          // Escape ends the series early; TC and timeIdxEnd are cut back to the last step actually
          // filled.
          TC = i; timeIdxEnd = t - 1;
          break;
        }
        time = times != null ? times[t] : m_model.Timing.TBEGIN;
        // Step 0, or a missing output, builds per-cell initial-condition arrays from the sediment
        // module, subset through cellIdx so that position j refers to cell cellIdx[j].
        if (t <= 0 || m_out == null)
        {
          topLayer = tops.GetBedTop(times != null ? times[0] : m_model.Timing.TBEGIN, 0, cellIdx);
          ArrayResize.Resize3D(ref fraction, m_NSED + m_NSND, LC, m_NK);
          ArrayResize.Resize3D(ref thickness, m_NC, LC, m_NK);
          for (int j = 0; j < LC; j++)
          {
            int jj = cellIdx == null ? j : cellIdx[j];
            for (int k = 0; k < m_NSED + m_NSND; k++)
            {
              // Each cell's per-layer array is shared with the sediment module by reference, not
              // copied.
              fraction[k][j] = m_model.SedimentModule.FractionIC[k][jj];
            }
            thickness[0][j] = m_model.SedimentModule.ThicknessIC[jj];

          }
          v = Get_BedD50(t, lyrOpts.LayerOption, topLayer, fraction, thickness[0], cellIdx);
          if (v == null)
          {
            if (m_out != null && IsOpened == false) { m_out.Close(); }
            return null;
          }
          vv[0] = v;
        }
        else
        {
          topLayer = tops.GetBedTop(time, t, cellIdx);
          if (m_model.SedimentModule.IsSedZLJ && m_model.Results.IsOutputSedZLJReady)
          {
            fraction = m_model.Results.OutputBedZLJ.ReadCellBedOut(Parameters.Bed_Frac, t, cellIdx);
            thickness = m_model.Results.OutputBedZLJ.ReadCellBedOut(Parameters.Bed_Thick, t, cellIdx);
          }
          else if (m_model.Results.IsOutputBedReady)
          {
            fraction = m_model.Results.OutputBedORG.ReadCellData(Parameters.Bed_Frac, t, cellIdx);
            thickness = m_model.Results.OutputBedORG.ReadCellData(Parameters.Bed_Thick, t, cellIdx);
          }
          else if (m_model.Results.IsOutputWCReady)
          {
            fraction = m_model.Results.OutputWC.ReadCellData(Parameters.Bed_Frac, t, cellIdx);
            thickness = m_model.Results.OutputWC.ReadCellData(Parameters.Bed_Thick, t, cellIdx);
          }
          if (fraction == null || thickness == null)
          {
            if (m_out != null && IsOpened == false) { m_out.Close(); }
            return null;
          }
          v = Get_BedD50(t, lyrOpts.LayerOption, topLayer, fraction, thickness[0], cellIdx);
          if (v == null)
          {
            if (m_out != null && IsOpened == false) { m_out.Close(); }
            return null;
          }
          vv[0] = v;
        }

        ProcessData(vv, time, t, lyrOpts, cellIdx);

        for (int k = 0; k < LC; k++)
        {
          values[k][i][0] = vv[0][k];
        }
        if (m_diag != null) { m_diag.UpdateText(TC, i, time, timEnd, true); }
      }

      if (m_out != null && IsOpened == false) { m_out.Close(); }
      return values;
    }
  }
}
