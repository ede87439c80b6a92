/*
 * Extends WaterDepth to give water surface elevation: bottom elevation plus depth for wet cells,
 * NaN for dry ones. Plan-view values come directly from the results' elevation array. The time
 * series and the 3D surface add depth to each step's bottom elevation and fall back to the grid's
 * BELV when none is returned. Setting the initial condition turns an elevation into a depth. The
 * 3D layer is created on the first call and refreshed on later ones.
 */
using OpenTK.Graphics.OpenGL;
using System;
using System.Linq;

namespace EVRALIX.EFDC.Parameter
{
    public class WaterElevation : WaterDepth
    {
        public WaterElevation(Model model)
            : base(model, Parameters.WaterElevation)
        {
            Name = "Parameter.Abbr.WaterElevation";
            Desc = "Parameter.IC.WaterElevation";
            Abbr = "";
            // Units and outputs come from the WaterDepth constructor; only the names, valid range
            // and 3D style change.
            Group = Group.WaterLevel; m_editable = true; m_ValidMin = -11000; m_ValidMax = 8850;
            m_3D = View3DType.SurfaceGradient;
        }
		public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            if (time >= 0) timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;
            // The results' elevation array is returned as is for the whole grid.
            float[] values = m_model.Results.GetWaterElevation(time, timeIdx);
            return new float[][] { values };
        } // GetPlanViewValues
        public override float GetPlanViewValuesHF(double time, int timeIdx, LayerOptions lyrOpts, int isub, int nPts, int iPt, Cell cell)
        {
            
            // Reads the WaterElevation field rather than ID and returns the value without the HOFF
            // check WaterDepth applies.
            var data = m_outHF.ReadDataHF(Parameters.WaterElevation, timeIdx, nPts, iPt, cell);
            if (data is null) return float.NaN;
            return data[0][0] ;
        }
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][][] values = null;
            double tim = 0;
            double tEnd = 0;  //current end time  
            double[] times = m_model.Results.GetTimes(m_out);
            // Saved times bound timeIdxEnd, which is written back through ref.
            timeIdxEnd = (times == null) ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length - 1);
            int tc = timeIdxEnd - timeIdxBegin + 1; //number of time steps being processed

            ArrayResize.Resize3D<float>(ref values, cc, tc, 1);
            if (m_diag is not null) m_diag.Reset(tc);
            int t0;
            bool wasOpen = m_out != null && m_out.IsOpened;
            if (!wasOpen && m_out != null) m_out.Open(false);
            OutputWC outWC = m_model.Results.OutputWC;
            bool outWCWasOpen = (outWC != null) ? outWC.IsOpened : false;
            if (!outWCWasOpen && outWC != null) outWC.Open(false);
            Utilities.isEscape = false;
            float[] h, b;
            // tEnd is used only for progress text; without times it is TBEGIN.
            if (times == null) tEnd = m_model.Timing.TBEGIN;
            else tEnd = (timeIdxEnd <= times.Length) ? times[timeIdxEnd] : times[times.Length - 1];
            for (int i = 0; i < tc; i++)
            {
                t0 = timeIdxBegin + i;
                if (Utilities.AskToESC("Subroutine: WaterDepth\nProceed with processing cells ") ||
                    Utilities.isEscape) { tc = i; timeIdxEnd = t0 - 1; break; }
                // Without saved times every step uses TBEGIN and index 0.
                tim = (times == null) ? m_model.Timing.TBEGIN : times[t0];
                t0 = (times == null) ? 0 : t0;
                h = m_model.Results.GetWaterDepth(-1, t0, cellIdx);
                b = m_model.Results.GetBottomElevation(tim, t0, cellIdx);
                for (int j = 0; j < cc; j++)
                {
                    int cidx = (cellIdx == null) ? j : cellIdx[j];
                    // Example: bottom 10.0 and depth 1.5 give 11.5; depth at or below HOFF gives
                    // NaN, and a missing bottom array uses the cell's BELV.
                    values[j][i][0] = (h != null && h[j] > m_model.HOFF) ? (b != null ? b[j] : m_model.Grid.Cells[cidx].BELV) + h[j] : float.NaN;
                }
                if (m_diag is not null) m_diag.UpdateText(tc, i, tim, tEnd, true);
            }
            if (m_out != null && !wasOpen) m_out.Close();
            // Each output is closed only if this method opened it.
            if (!outWCWasOpen && outWC != null) outWC.Close();
            return values;
        } // GetTimeSeriesValues
        public override void UpdateCellIC(float value, int clsOpt, int cellIdx, int lyrOpt)
        {
            if (cellIdx < 0 || cellIdx >= m_model.Grid.LC) return;
            Cell cell = m_model.Grid.Cells[cellIdx];
            // Example: value 12.0 with BELV 10.0 gives depth 2.0; a value below BELV + HMIN gives
            // HMIN.
            cell.Depth = value - cell.BELV;
            if (cell.Depth < m_model.HydroModule.HMIN) cell.Depth = (float)m_model.HydroModule.HMIN;
        }
        public override void BuildLayer3D(View3D viewer, ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // Nothing is built unless VIEW_3D is set in ViewOpt.
            if ((this.ViewOpt & Parameter.VIEW_3D) == 0) return;
            // Whole-grid arrays, so i is the grid cell index and also indexes Grid.Cells for the
            // BELV fallback.
            float[] h = m_model.Results.GetWaterDepth(-1, timeIdx, null);
            float[] b = m_model.Results.GetBottomElevation (time, timeIdx, null);
            if (h == null) return;
            int cnt = h.Length;
            float[] data = new float[cnt];
            for (int i = 0; i < cnt; i++)
            {
                float bi = b != null ? b[i] : m_model.Grid.Cells[i].BELV;
                data[i] = (h[i] > m_model.HOFF) ? bi + h[i] : float.NaN;
            }
            // A surface is created only when none is passed in; an existing layer is refreshed in
            // place.
            if (layer == null)
            {
                layer = new EE_Surface(0, m_model, this, data, true, View3DType.SurfaceGradient);
                layer.IsView3D = true;
            }
            // The half-transparent cyan scheme is used only when the layer has no ColorRamp of its
            // own.
            OneColorScheme waterColor = new OneColorScheme(System.Drawing.Color.FromArgb(127, 0, 250, 255));
            waterColor.Opacity = 50;
            ((EE_Surface)layer).UpdateData3D(data, layer.ColorRamp ?? waterColor);
            ((EE_Surface)layer).Update3D(viewer, time, timeIdx, null);
            // A name changed by the user is kept.
            if (!layer.IsUserChanged) layer.Name = this.Name;
            layer.FrontMode = PolygonMode.Fill;
            layer.BackMode = PolygonMode.Fill;
            layer.Parameter = this;
            layer.LayerOption = lyrOpts.LayerOption;
            layer.ClassOption = lyrOpts.ClassOption;
            layer.Group = this.Group;
            layer.Level = lyrOpts.Level;
            layer.TimeIdx = timeIdx;
            layer.Time = time;
        }
       
    }
}
