/*
 * Provides water depth per cell as plan-view values, per-layer values, time series and
 * high-frequency point series, and sets the depth initial condition. Plan-view depths come from
 * the model results, with cells at or below HOFF turned into NaN. GetLayeredValues builds on those
 * to split each cell's depth over its layers, and GetValues wraps the layers. GetTimeSeriesValues
 * opens the WS output, and the WC output when ice is on, only if they were closed, and closes only
 * what it opened. The HF series reads one location's points from a per-subset file through
 * GetPlanViewValuesHF.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Also serves as the base of WaterElevation, which passes its own Parameters value as the
    /// second constructor argument.
    /// </summary>
    public class WaterDepth : Parameter
    {
        /// <summary>
		/// Constructs a WaterDepth object setting the default values.
		/// </summary>
		/// <param name="model">The model.</param>
		public WaterDepth(Model model, Parameters par)
            : base(model, par)
        {
            Name = "Parameter.Abbr.WaterDepth";
            Desc = "Parameter.IC.WaterDepth";
            Abbr = "Parameter.WaterDepth";
            Group = Group.WaterLevel; m_editable = true; m_NC = 1; m_NK = 1;
            m_units = new Units[2]; m_units[0] = new UnitLengthMeter();
            m_units[1] = new UnitLengthFoot();
            m_out = model.Results.OutputWS;
            m_outHF = model.Results.OutputHFHYD;
            m_prefixNameHF = "HFWaterDepth";
            // The lower valid bound is HOFF, the same threshold that marks a cell dry everywhere
            // in this class.
            m_ValidMin = m_model.HOFF; m_ValidMax = 11000f; m_3D = View3DType.SurfaceGradient;
            this.ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
        /// <summary>
		/// Gets the results for all layers. Must be overridden.
		/// </summary>
		/// <param name="time">The time.</param>
		/// <param name="timeIdx">The time index.</param>
		/// <returns>Array containing floats.</returns>
		public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            LayerOptions lyrOpts = new LayerOptions();
            // Default layer options are enough here because GetLayeredValues forces the layer
            // option to 0 anyway.
            float[][] values = GetLayeredValues(time, timeIdx, lyrOpts, cellIdx);
            // The result is shaped [1][cell][layer]; a null from GetLayeredValues ends up as that
            // single element.
            return new float[][][] { values };
        } // GetValues
          /// <summary>
          /// Gets layered water depth.
          /// </summary>
          /// <param name="time">The time.</param>
          /// <param name="timeIdx">The time index.</param>
          /// <param name="lyrOpts">The layer options.</param>
          /// <returns>float[][][] array containing layer water depths.</returns>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // The copy keeps the caller's LayerOption unchanged while the plan-view depth is read
            // with option 0.
            LayerOptions lyrOptsNew = new LayerOptions(lyrOpts);
            lyrOptsNew.LayerOption = 0;
            // The null-conditional means a null plan-view result returns null here instead of
            // throwing.
            float[] values = GetPlanViewValues(time, timeIdx, lyrOptsNew, cellIdx)?[0];
            if (values == null) return null;
            int c;
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            
            // Each cell gets KC layer slots; slots below the cell's first active layer stay 0.
            int lc = m_model.Grid.KC;
            float[][] depths = new float[cc][];
            for (int i = 0; i < cc; i++)
            {
                // c indexes Grid.Cells while i indexes values and the result, so a subset of cells
                // still finds its own grid cell.
                c = (cellIdx == null) ? i : cellIdx[i];
                // KL is used 1-based; for example KL 3 with KC 5 fills slots 2 to 4 and leaves 0
                // and 1 at zero.
                int ctop = m_model.Grid.Cells[c].KL - 1;
                depths[i] = new float[lc];
                Array.Clear(depths[i], 0, lc);
                // Grid.DZCK receives the cell's total depth, which is NaN for a dry cell after
                // GetPlanViewValues.
                for (int l = ctop; l < lc; l++) depths[i][l] = m_model.Grid.DZCK(c, l, values[i]);
            }

            return depths;
        } // GetLayeredValues
          /// <summary>
          /// Gets plan view water depths.
          /// </summary>
          /// <param name="time">The time.</param>
          /// <param name="timeIdx">The time index.</param>
          /// <param name="lyrOpts">The layer options.</param>
          /// <returns>float[][] array containing water depths.</returns>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // A non-negative time replaces timeIdx with the output's matching index; a negative
            // time keeps the passed index, and any negative index becomes 0.
            if (time >= 0) timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;
            float[] values = m_model.Results.GetWaterDepth(-1, timeIdx, cellIdx);
            if (values == null) return null;
            // Dry cells, with depth at or below HOFF, become NaN before the values are returned.
            for (int c = 0; c < values.Length; c++) if (values[c] <= m_model.HOFF) values[c] = float.NaN;
            return new float[][] { values };
        } // GetPlanViewValues
          /// <summary>
          /// Gets time series water depths.
          /// </summary>
          /// <param name="timeIdxBegin">The time index begin.</param>
          /// <param name="timeIdxEnd">The time index end.</param>
          /// <param name="lyrOpts">The layer options.</param>
          /// <returns>float[][] array containing water depths.</returns>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] values = null; float[] plane = null;
            // Saved times bound the range: timeIdxEnd is clamped to the last time and written back
            // through ref so the caller sees the range used.
            double[] times = m_model.Results.GetTimes(m_out);
            double t = 0; //current solution time
            double tEnd = 0;  //current end time  
            bool wasOpen = false;
            // Remembering whether the WS output was already open lets it be closed only if it was
            // opened here.
            if (m_out != null) { wasOpen = m_out.IsOpened; if (!wasOpen) m_out.Open(false); }
            if (times != null) timeIdxEnd = (timeIdxEnd >= times.Length) ? times.Length - 1 : timeIdxEnd;

            // With ice on, each wet cell's depth is raised by the ice thickness times
            // RHOI/999.8426, read from the WC output.
            if (m_model.IsIceOn && m_model.WithIce)
            {                
                var outWC = m_model.Results.OutputWC;
                var openWC = outWC != null && outWC.IsOpened;
                if (outWC is not null && !openWC)
                    outWC.Open(false);
                float[][][] wData = null;
                tEnd = (times == null) ? m_model.Timing.TEND : times[timeIdxEnd];
                // Example: begin 3 and end 7 give 5 steps.
                int tc = timeIdxEnd - timeIdxBegin + 1; //number of time steps being processed
                int t0;
                int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                // values is shaped [cell][step][1].
                ArrayResize.Resize3D<float>(ref values, cc, tc, 1);
                if (m_diag is not null) m_diag.Reset(tc);
                for (int i = 0; i < tc; i++)
                {
                    t0 = timeIdxBegin + i;
                    // On escape, timeIdxEnd becomes the last finished index and is returned to the
                    // caller; later rows are left unfilled.
                    if (Utilities.AskToESC("Subroutine: WaterDepth\nProceed with processing cells ") || Utilities.isEscape) { tc = i; timeIdxEnd = t0 - 1; break; }
                    plane = m_model.Results.GetWaterDepth(-1, t0, cellIdx);
                    // t0 is reused as the WC output's index for the same saved time; with no times
                    // or no WC output it is 0.
                    t0 = (times == null || outWC == null) ? 0 : outWC.TimeIndex(times[t0], t0, m_diag);
                    wData = outWC?.ReadCellData(Parameters.IceThickness, t0, cellIdx);
                    for (int j = 0; j < cc; j++)
                    {
                        int c = (cellIdx == null) ? j : cellIdx[j];
                        // A missing plane or a dry depth gives NaN; ice is added only to wet
                        // cells.
                        if (plane == null || plane[j] <= m_model.HOFF)
                            values[j][i][0] = float.NaN;
                        else if (wData != null)
                            values[j][i][0] = plane[j] + (float)(wData[0][j][0] * m_model.IceModule.RHOI / 999.8426);
                        else
                            values[j][i][0] = plane[j];
                    }
                    if (m_diag is not null) m_diag.UpdateText(tc, i, t, tEnd, true);
                }
                if (outWC is not null && !openWC)
                    outWC.Close();

                // In this branch the WS output is closed here; the other branch closes it at its
                // own end.
                if (m_out != null && !wasOpen) m_out.Close();
            }
            else
            {
                int tc = timeIdxEnd - timeIdxBegin + 1; //number of time steps being processed
                int t0;
                int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                ArrayResize.Resize3D<float>(ref values, cc, tc, 1);
                if (m_diag is not null) m_diag.Reset(tc);
                for (int i = 0; i < tc; i++)
                {
                    t0 = timeIdxBegin + i;
                    if (Utilities.AskToESC("Subroutine: WaterDepth\nProceed with processing cells ") || Utilities.isEscape) { tc = i; timeIdxEnd = t0 - 1; break; }
                    // Without saved times every step reads index 0.
                    t0 = (times == null) ? 0 : t0;
                    plane = m_model.Results.GetWaterDepth(-1, t0, cellIdx);
                    for (int j = 0; j < cc; j++)
                    {
                        int c = (cellIdx == null) ? j : cellIdx[j];
                        // Same masking as the plan view: wet depths pass through and everything
                        // else is NaN.
                        values[j][i][0] = (plane != null && plane[j] > m_model.HOFF) ? plane[j] : float.NaN;
                    }
                    if (m_diag is not null) m_diag.UpdateText(tc, i, t, (times == null) ? m_model.Timing.TEND : times[timeIdxEnd], true);
                }
                if (m_out != null && !wasOpen) m_out.Close();
            }

            return values;
        } // GetTimeSeriesValues
        /// <summary>
        /// Reads one point's value at timeIdx from the HF output. Missing data or a depth at or
        /// below HOFF returns NaN, which GetTimeSeriesValuesHF takes as the end of the series.
        /// </summary>
        public override float GetPlanViewValuesHF(double time, int timeIdx, LayerOptions lyrOpts, int isub, int nPts, int iPt, Cell cell)
        {
            
            var data = m_outHF.ReadDataHF(ID, timeIdx, nPts, iPt, cell);
            if (data is null) return float.NaN;
            if (data[0][0] <= m_model.HOFF) return float.NaN;
            return data[0][0];
        }

        /// <summary>
        /// Builds a [cell][step] table of raw depths with no escape check and no dry masking. When
        /// the results give no array for a step, each cell is read straight from the WS output.
        /// </summary>
        public float[][] GetTSValues(
            int timeIdxBegin,
            ref int timeIdxEnd,
            int[] cellIdx
        )
        {
            float[][] values = null;
            bool wasOpen = m_out is not null && m_out.IsOpened;
            // The output is opened only if it was closed and is closed again at the end under the
            // same condition.
            if (m_out is not null && !wasOpen) m_out.Open(false);
            int tc = timeIdxEnd - timeIdxBegin + 1; //number of time steps being processed
            int t0, c;
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            ArrayResize.Resize2D<float>(ref values, cc, tc);
            m_model.GetTimes(ID, false);
            if (m_diag is not null) m_diag.Reset(tc);
            for (int i = 0; i < tc; i++)
            {
                t0 = timeIdxBegin + i;

                // The whole grid is read (null cell list), so data is indexed by the grid cell c
                // rather than by j.
                float[] data = m_model.Results.GetWaterDepth(-1, t0, null);
                for (int j = 0; j < cc; j++)
                {
                    c = (cellIdx == null) ? j : cellIdx[j];
                    if (data != null)
                        values[j][i] = data[c];
                    else
                        values[j][i] = ((OutputWS)m_out).ReadCellData(t0, c);
                }
            }
            if (m_out is not null && !wasOpen) m_out.Close();
            return values;
        } // GetTSValues



        /// <summary>
        /// Finds the cell's HF subset and point, opens that subset's file, and reads one value per
        /// step into a [step][1] table. The times argument is replaced with the output's Times. A
        /// NaN read ends the series early.
        /// </summary>
        public override float[][] GetTimeSeriesValuesHF(int timeIdxBegin,
                                                        ref int timeIdxEnd,
                                                        ref double[] times,
                                                        Single Tolerence,
                                                        LayerOptions lyrOpts,
                                                        Cell cell,
                                                        IODiagnostic m_diag = null,
                                                        bool isClose = true
                                                        )
        {
            float[][] values = null;
            int tc = timeIdxEnd - timeIdxBegin + 1; //number of time steps being processed
            int iSub;
            int iLoc = Parameter.GetLocationHF(cell, m_model, out iSub);
            // int.MinValue from GetLocationHF means the cell has no HF location.
            if (iLoc == int.MinValue) return null;
            int nPts = m_model.Linkage.Subsets[iSub].Locations.Count;
            // Open OutHF if not opened.
            string nameOutHF = GetFileNameHF(iSub);
            // No file for the subset means there is no HF data, so null is returned.
            if (!File.Exists(nameOutHF)) return null;
            if (m_outHF == null) m_outHF = new OutputHF_HYD(m_model, nameOutHF);
            bool close;
            // close records whether the file was already open; if it was and isClose is set, the
            // file is closed and null returned.
            close = m_outHF.IsOpened;
            if (!close) m_outHF.Open(nameOutHF, true);
            if (close && isClose) { m_outHF.Close(); return null; }
            // HYD outputs need the subset's point count before reading per-point data.
            if (m_outHF is OutputHF_HYD) ((OutputHF_HYD)m_outHF).nPoints = nPts;
            ArrayResize.Resize2D<float>(ref values, tc, 1);
            // A file with no snapshots returns null, closing the file only if it was opened here.
            if (m_outHF.SnapShots == 0) { if (!close && isClose) m_outHF.Close(); return null; }
            // When neither the instance nor OutputHF has times, an array sized to SnapShots is
            // created, and its first entry is set to TBEGIN.
            if (m_outHF.Times == null && OutputHF.Times == null) OutputHF.Times = new double[m_outHF.SnapShots];
            m_outHF.Times[0] = m_model.Timing.TBEGIN;
            if (m_diag is not null) m_diag.Reset(tc);
            // Clearing the flag keeps an earlier escape from stopping this run at once.
            Utilities.isEscape = false;
            for (int i = 0; i < tc; i++)
            {
                int t = i + timeIdxBegin;
                if (Utilities.AskToESC("Subroutine: Time Series HF\nProceed with processing data ") ||
                    Utilities.isEscape) { tc = i; timeIdxEnd = t - 1; break; }
                values[i][0] = GetPlanViewValuesHF(0, t, lyrOpts, iSub, nPts, iLoc, cell);

                // A NaN read (no data or dry) ends the series; timeIdxEnd becomes the last good
                // index.
                if (float.IsNaN(values[i][0])) { tc = i; timeIdxEnd = t - 1; break; }
                if (m_diag is not null) m_diag.UpdateText(tc, i, m_outHF.Times[t], m_model.Timing.TEND, true);
            }
            times = m_outHF.Times;
            if (!close && isClose) m_outHF.Close(); // don't close unless it is the first time opened
            return values;
        } // GetTimeSeriesValuesHF

        public override void UpdateCellIC(float value, int clsOpt, int cellIdx, int lyrOpt)
        {
            // Indexes outside the grid are ignored.
            if (cellIdx < 0 || cellIdx >= m_model.Grid.LC) return;
            Cell cell = m_model.Grid.Cells[cellIdx];
            cell.Depth = value;
            // Example: value 0.001 with HMIN 0.01 stores 0.01; depths never go below HMIN.
            if (cell.Depth < m_model.HydroModule.HMIN) cell.Depth = (float)m_model.HydroModule.HMIN;
        }
    }
}
