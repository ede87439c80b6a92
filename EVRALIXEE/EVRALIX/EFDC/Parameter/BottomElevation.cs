/*
 * Serves bottom elevation (BELV) for plan, layered, vertical-section, time-series, high-frequency
 * and 3D views. Regular-output reads go through Results.GetBottomElevation, and high-frequency
 * reads go through the HF output. The layered and 3D-array forms are reshaped from the plan view,
 * so each cell carries one value. UpdateCellIC edits the initial bottom of a cell while holding
 * its water surface fixed.
 */
using System;

namespace EVRALIX.EFDC.Parameter
{
  public class BottomElevation : Parameter
  {
    public BottomElevation(Model model) :
        base(model, Parameters.Bottom_Elevation)
    {
      Name = "Bottom Elevation";
      Desc = "Bottom(Land/Bathy) Elevation(BELV) in the Model";
      Abbr = "BottEL(m)";
      this.Group = EVRALIX.EFDC.Group.Bottom;
      m_editable = true;
      m_NC = 1;
      m_NK = 1;
      m_units = new Units[2];
      m_units[0] = new UnitLengthMeter();
      m_units[1] = new UnitLengthFoot();

      m_out = model.Results.OutputWC;
      m_outHF = model.Results.OutputHFHYD;
      m_prefixNameHF = "WC";

      // Display range
      m_ValidMin = -11000; // Mariana Trench
      m_ValidMax = 8850;  // Mt. Everest

      this.m_3D = View3DType.BottomGradient;
      this.ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
    }

    /// <summary>
    /// Wraps the layered result as [1][cell][1]. The index resolved here is passed on, and
    /// GetPlanViewValues resolves it again for a non-negative time.
    /// </summary>
    public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
    {
      if (time >= 0) // Non-time series calling
      {
        timeIdx = m_out == null ? 0 : m_out.TimeIndex(time, timeIdx, m_diag);
      }
      if (timeIdx < 0) { timeIdx = 0; }

      float[][] v = GetLayeredValues(time, timeIdx, new LayerOptions(), cellIdx);

      return new float[1][][] { v };
    }

    /// <summary>
    /// Reshapes the one-row plan view [0][cell] into [cell][0], one single-layer row per cell, and
    /// returns null when no elevation is available.
    /// </summary>
    public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
    {
      var bottom = GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx);

      if (bottom == null || bottom[0] == null) { return null; }
      int NC = bottom[0].Length;
      float[][] values = new float[NC][];
      for (int j = 0; j < NC; j++)
      {
        values[j] = new float[1];
        values[j][0] = bottom[0][j];
      }

      return values;
    }

    public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
    {
      if (time >= 0) // Non-time series calling
      { timeIdx = m_out == null ? 0 : m_out.TimeIndex(time, timeIdx, m_diag); }
      if (timeIdx < 0) { timeIdx = 0; }

      var bottom = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx, false);
      if (bottom == null) { return null; }
      return new float[1][] { bottom };
    }

    /// <summary>
    /// Unlike the plan view, this passes the time index straight through, without mapping the time
    /// or clamping a negative index.
    /// </summary>
    public override float[][] Get2DVValues(double time, int timeIdx, int clsOpt, int[] cellIdx = null)
    {
      return new float[1][] { m_model.Results.GetBottomElevation(time, timeIdx, cellIdx, false) };
    }

    /// <summary>
    /// Fills values[cell][step][0]. Each step passes time -1 with index t, matching this class's
    /// convention that a negative time means the index is already resolved. A step with no
    /// elevation data fills its cells with NaN instead of ending the series.
    /// </summary>
    public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
    {
      float[][][] values = null; // cell, timestep, class
      float[] bottom = null;

      double time = 0, timEnd = m_model.Timing.TEND;
      double[] times = m_model.Results.GetTimes(m_out, false);
      timeIdxEnd = times != null ? Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd;
      int TC = timeIdxEnd - timeIdxBegin + 1;
      int LC = 0; // Number of cells
      if (cellIdx != null) { LC = cellIdx.Length; }
      else { LC = m_model.Grid.LC; }
      int t;

      ArrayResize.Resize3D(ref values, LC, TC, 1);

      if (m_diag != null) { m_diag.Reset(TC); }

      bool IsOpened = false;
      if (m_out != null)
      {
        IsOpened = m_out.IsOpened;
        if (IsOpened == false) { m_out.Open(false); }
      }

      for (int i = 0; i < TC; i++)
      {
        t = timeIdxBegin + i;
        time = times == null ? m_model.Timing.TBEGIN : times[t];
        bottom = m_model.Results.GetBottomElevation(-1, t, cellIdx, false);

        for (int j = 0; j < LC; j++)
        {
          values[j][i][0] = bottom == null ? float.NaN : bottom[j];
        }
        if (m_diag != null) { m_diag.UpdateText(TC, i, time, timEnd, true); }
      }

      if (m_out != null && IsOpened == false) { m_out.Close(); }
      return values;
    }

    public override float GetPlanViewValuesHF(double time, int timeIdx, LayerOptions lyrOpts, int isub, int nPts, int iPt, Cell cell)
    {
      // Reads one point of the high-frequency output at timeIdx; if nothing is read, the result is
      // NaN.
      float[][] values = m_outHF.ReadDataHF(Parameters.Bottom_Elevation, timeIdx, nPts, iPt, cell);
      if (values == null) { return float.NaN; }

      return values[0][0];
    }

    /// <summary>
    /// Indices outside the grid are ignored. Example: BELV 2 with depth 3 gives a surface of 5. A
    /// new BELV of 4 leaves depth 1, while a new BELV of 6 would give -1 and is raised to HMIN, so
    /// the surface then rises.
    /// </summary>
    public override void UpdateCellIC(float value, int clsOpt, int cellIdx, int lyrOpt)
    {
      if (cellIdx < 0 || cellIdx >= m_model.Grid.LC) { return; }

      var cell = m_model.Grid.Cells[cellIdx];

      // Keep the water surface level
      float surface = cell.BELV + cell.Depth;

      cell.BELV = value;

      // Recalc total water Depth, keeping surface water level
      cell.Depth = surface - cell.BELV;
      if (cell.Depth < m_model.HydroModule.HMIN) { cell.Depth = (float)m_model.HydroModule.HMIN; }
    }

    public override void BuildLayer3D(View3D viewer, 
      ref EFDC_Layer layer, double time, int timeIdx, 
      LayerOptions lyrOpts, int[] cellIdx = null)
    {
      if ((ViewOpt & VIEW_3D) == 0) { return; }

      // The whole grid is always drawn (cellIdx is null). The surface layer is created on first
      // use and reused afterwards, and a layer the user has renamed keeps its name.
      var values = m_model.Results.GetBottomElevation(time, timeIdx, null, false);

      if (values != null)
      {
        // Use Surface layer to present bottom
        if (layer == null)
        {
          layer = new EE_Surface(0, m_model, this, null, true, View3DType.BottomGradient);
          layer.IsView3D = true;
        }
        (layer as EE_Surface).UpdateData3D(values, layer.ColorRamp);

        (layer as EE_Surface).Update3D(viewer, time, timeIdx);
        if (layer.IsUserChanged == false) { layer.Name = Name; }
        layer.Parameter = this;
        layer.FixedLayer = true;
        layer.LayerOption = lyrOpts.LayerOption;
        layer.ClassOption = lyrOpts.ClassOption;
        layer.Group = this.Group;
        layer.Level = lyrOpts.Level;

        layer.TimeIdx = timeIdx;
        layer.Time = time;
      }
      
    }
  }
}
