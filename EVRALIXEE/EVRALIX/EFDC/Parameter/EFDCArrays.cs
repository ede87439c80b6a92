/*
 * Shows arrays from the model's array output file, one array at a time chosen by the class option,
 * as plan-view maps or time series. The first time step opens the output in a mode that loads
 * every array over the full grid. Later steps reload only time-varying arrays (type 1), for the
 * requested cells only, and this changes how cell positions are indexed. A layer is picked by a
 * 1-based layer option or the cell's layers are averaged. m_NK is taken from the chosen array
 * before a plan-view layer is built.
 */
using System;
using System.Linq;

namespace EVRALIX.EFDC.Parameter
{
  public class EFDCArrays : Parameter
  {
    public EFDCArrays(Model model) : base(model, Parameters.EFDCArrays)
    { 
      Name = "EFDC Model Arrays";
      Desc = "EFDC Model Arrays";
      Abbr = "";
      Group = Group.EFDCArrays;
      m_NC = 1;
      m_NK = 1;
      m_out = m_model.Results.OutputArray;
      ViewOpt = VIEW_TS | VIEW_2DH;
    }

    /// <summary>
    /// Returns [0][cell] for the array selected by ClassOption, or null if the option is out of
    /// range or the entry is null. As a side effect, the parameter's Name becomes that array's ID.
    /// </summary>
    public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
    {
      var output = m_model.Results.OutputArray;
      System.Collections.Generic.List<EFDCArray> list;

      // Load All arrays on the first call
      if (timeIdx == 0)
      {
        output.Open(true);
        output.Close();
        list = output.ListArray;

        if (lyrOpts.ClassOption < 0 || lyrOpts.ClassOption > list.Count - 1) { return null; }
        if (list[lyrOpts.ClassOption] == null) { return null; }
      }
      else
      {
        list = output.ListArray;
        if (lyrOpts.ClassOption < 0 || lyrOpts.ClassOption > list.Count - 1) { return null; }
        if (list[lyrOpts.ClassOption] == null) { return null; }

        // TS array
        if (list[lyrOpts.ClassOption].Type == 1)
        {
          output.Open(false);
          output.GetData(timeIdx, cellIdx);
          output.Close();
        }
      }
      Name = output.ListArray[lyrOpts.ClassOption].ID;
      float[][][] temp = new float[1][][]; 
      temp[0] = list[lyrOpts.ClassOption].Value;

      int id;
      int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
      float[][] values = new float[1][] { new float[LC] };

      for (int j = 0; j < LC; j++)
      {
        // timestep-0 loads all arrays which are not yet scoped by cellIdx
        id = (cellIdx != null && (timeIdx == 0 || list[lyrOpts.ClassOption].Type == 0)) ? cellIdx[j] : j;
        // A LayerOption from 1 to the cell's layer count selects that layer; 0 or a larger value
        // averages the cell's layers, so 2, 4 and 6 give 4.
        if (lyrOpts.LayerOption > 0 && lyrOpts.LayerOption <= temp[0][id].Length) { values[0][j] = temp[0][id][lyrOpts.LayerOption - 1]; }
        else { values[0][j] = temp[0][id].Average(); }
      }
      return values;
    }

    // Time series
    public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
    {
      // Fills values[cell][step][0] by calling GetPlanViewValues for each step; cellIdx must be
      // non-null. A null step or an escape stops the loop and cuts TC and timeIdxEnd back to the
      // last filled step.
      float[][][] values = null; // cell, timestep, class
      double[] times = m_model.GetTimes(ID, false);
      timeIdxEnd = times != null ? Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd;
      int TC = timeIdxEnd - timeIdxBegin + 1;
      int LC = cellIdx.Length;
      int t;
      
      ArrayResize.Resize3D(ref values, LC, TC, 1);

      bool IsOpened = false;
      IsOpened = m_out == null ? false : m_out.IsOpened;
      if (m_out != null && IsOpened == false) { m_out.Open(false); }

      double time, timEnd = m_model.Timing.TEND;

      if (m_diag != null) { m_diag.Reset(TC); }

      Utilities.isEscape = false;
      float[][] ts = null;
      for (int i = 0; i < TC; i++)
      {
        t = timeIdxBegin + i;
        time = times != null ? times[t] : m_model.Timing.TBEGIN;

        // Escape Checking
        if (Utilities.AskToESC(Constants.MSG_ESC_TS) || Utilities.isEscape)
        {
          TC = i; timeIdxEnd = t - 1; break;
        }

        ts = GetPlanViewValues(time, t, lyrOpts, cellIdx);
        if (ts == null) { TC = i; timeIdxEnd = t - 1; break; }

        for (int j = 0; j < LC; j++)
        {
          values[j][i][0] = ts[0][j];
        }

        if (m_diag != null) { m_diag.UpdateText(TC, i, time, timEnd, true); }
      }

      if (m_out != null && IsOpened == false) { m_out.Close(); }
      return values;
    }

    /// <summary>
    /// Returns without building when there is no array list or the selection is invalid. Otherwise
    /// m_NK is set to the selected array's layer count in its first cell, so the base build uses
    /// that array's layers.
    /// </summary>
    public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
    {
      var output = m_model.Results.OutputArray;
      if (output.ListArray == null) { return; }
      if (lyrOpts.ClassOption < 0 || lyrOpts.ClassOption > output.ListArray.Count - 1) { return; }
      if (output.ListArray[lyrOpts.ClassOption] == null ) {return;}
      m_NK = output.ListArray[lyrOpts.ClassOption].Value[0].Length;
      base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
    }
  }
}
