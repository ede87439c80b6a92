/*
 * Computes a per-cell volumetric flow from the model's two horizontal velocity components. It
 * serves grid snapshots, plan views, cell time series and HF-file point series. Each path first
 * gets uc and vc, solves uc = vf*CUE + zeta*CVE and vc = vf*CUN + zeta*CVN for the cell's two axis
 * components, then sums |DX*d*zeta| + |DY*d*vf|. Here d is either the full water depth or that
 * depth scaled by a layer's DZC. Cells whose read depth is at or below model.HOFF are returned as
 * NaN. The time-series paths open the output files they need and close only the ones they opened
 * themselves.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC.Parameter
{
    public class FlowDischarge : VelocityVector
    {
        /// <summary>
        /// Registers under Parameters.VelFlow but reads velocities through OutputVel, with one
        /// component per cell and KC layers, offered in cubic meters or cubic feet per second.
        /// </summary>
        public FlowDischarge(Model model)
            : base(model, Parameters.VelFlow)
        {
            this.Name = "Flow_Discharge";
            this.Desc = "Flow_Discharge";
            this.Abbr = "";
            this.m_NC = 1;
            this.m_NK = model.Grid.KC;
            this.m_units = new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
            this.m_out = model.Results.OutputVel;
            this.m_3D = View3DType.VolumeWC;
            this.ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_VP | Parameter.VIEW_LP | Parameter.VIEW_2DV | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }

        #region Solution
        /// <summary>
        /// Returns a 1 × cells × KC array of layer flows. Velocities are indexed
        /// [component][cell][layer] and come from base.GetValues for the full grid, or from
        /// GetCellValues when a subset is given.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] rv = base.GetValues(time, timeIdx, cellIdx);
            float[][][] x = null;

            float uc, vc, vf, zeta;
            float d, dm;
            int nlc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            // A non-negative time is mapped to an output record through m_out. A negative time
            // keeps the caller's timeIdx, and any negative index falls back to record 0.
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;
            VelocityVector vel = (VelocityVector)m_model.GetParameter(Parameters.VelVec);

            if (cellIdx != null)
            {
                rv = GetCellValues(time, timeIdx, cellIdx);
            }

            // When no depth can be read, the static c.Depth is used and no cell is masked as dry.
            float[] waterDepth = null;
            if (cellIdx != null)
                waterDepth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
            else
                waterDepth = m_model.Results.GetWaterDepth(time, timeIdx);

            float d0;

            // Sized by m_NC (1), the cell count and m_NK (KC), so x[0][i][k] is the only slot
            // filled.
            ArrayResize.Resize3D(ref x, m_NC, nlc, m_NK);

            // Cells come from Grid.Cells[cellIdx[i]] for a subset, so the geometry is paired
            // with rv and depth by position.
            for (int i = 0; i < nlc; i++)
            {
                Cell c = m_model.Grid.Cells[cellIdx == null ? i : cellIdx[i]];
                for (int k = 0; k < m_model.Grid.KC; k++)
                {
                    if (waterDepth == null)
                        d0 = c.Depth;
                    else
                        d0 = waterDepth[i];

                    // rv[0] and rv[1] feed uc and vc of the axis solve below.
                    uc = rv[0][i][k];
                    vc = rv[1][i][k];

                    // Solves the 2×2 system for zeta, after which vf follows by back-substitution.
                    // With CUE = CVN = 1 and CUN = CVE = 0 this reduces to zeta = vc and vf = uc.
                    zeta = -(-vc * c.CUE + uc * c.CUN) / (-c.CVE * c.CUN + c.CVN * c.CUE);
                    // When CVE is more than 1000 times CUE, the division by CUE is skipped and vc
                    // is used as vf directly.
                    if (System.Math.Abs(c.CVE / c.CUE) > 1000)
                        vf = vc;
                    else
                        vf = (uc - zeta * c.CVE) / c.CUE;

                    // Layer thickness is total depth times the layer fraction DZC[k]. For example,
                    // depth 4 with DZC 0.25 gives 1.
                    d = d0 * m_model.Grid.DZC[k];
                    // Example: DX = 100, DY = 50, d = 2, zeta = 0.2 and vf = 0.5 give |100*2*0.2|
                    // + |50*2*0.5| = 40 + 50 = 90.
                    dm = System.Math.Abs(c.DX * d * zeta) + System.Math.Abs(c.DY * d * vf);

                    // Only depths actually read can mask a cell; a depth at or below HOFF yields
                    // NaN.
                    x[0][i][k] = waterDepth != null && waterDepth[i] <= m_model.HOFF ? float.NaN : dm;
                }
            }


            return x;
        }

        /// <summary>
        /// Returns one row of per-cell flows for a plan view, or null when no water depth can be
        /// read. Velocities come from the VelVec parameter's own plan view with the same layer
        /// options.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int nlc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] x = new float[nlc];
            float uc, vc, vf, zeta, dm = 0;
            float[] waterDepth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);

            if (waterDepth == null)
                return null;

            // The depth above was read with the caller's time arguments; only the velocity read
            // below uses the resolved index.
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;

            float[][] rv = ((VelocityVector)m_model.GetParameter(Parameters.VelVec)).GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx);


            float d0;
            for (int i = 0; i < nlc; i++)
            {
                Cell c = m_model.Grid.Cells[cellIdx == null ? i : cellIdx[i]];
                d0 = waterDepth == null ? c.Depth : waterDepth[i];

                uc = rv[0][i];
                vc = rv[1][i];

                zeta = -(-vc * c.CUE + uc * c.CUN) / (-c.CVE * c.CUN + c.CVN * c.CUE);
                if (System.Math.Abs(c.CVE / c.CUE) > 1000)
                    vf = vc;
                else
                    vf = (uc - zeta * c.CVE) / c.CUE;

                // LAYER_2D_INTEGRATED uses the full depth. Any larger option value names a layer,
                // so option n reads DZC[n-1]. Other option values leave dm as it was for the
                // previous cell, starting at 0.
                if (lyrOpts.LayerOption == LayerOptions.LAYER_2D_INTEGRATED) // Integral
                {
                    dm = System.Math.Abs(c.DX * d0 * zeta) + System.Math.Abs(c.DY * d0 * vf);
                }
                else if (lyrOpts.LayerOption > LayerOptions.LAYER_2D_INTEGRATED) // Specified layer
                {
                    int k = lyrOpts.LayerOption - 1;
                    float d = d0 * m_model.Grid.DZC[k];
                    dm = System.Math.Abs(c.DX * d * zeta) + System.Math.Abs(c.DY * d * vf);
                }

                x[i] = waterDepth != null && d0 <= m_model.HOFF ? float.NaN : dm;
            }
            return new float[][] { x };
        }

        /// <summary>
        /// Builds a cells × steps × 3 series. Each layer profile is collapsed to one value by
        /// VerticalAggregation before the flow is computed. Only slot 0 carries the flow; slots 1
        /// and 2 are set to NaN for dry steps and otherwise left as allocated. cellIdx must not be
        /// null, since its Length sizes the result.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {

            // The exact-3D option is handled by the boundary-group path in GetTimeSeriesValues3D.
            if (lyrOpts.LayerOption == LayerOptions.LAYER_3D_EXACTVALUE)
                return GetTimeSeriesValues3D(timeIdxBegin, ref timeIdxEnd, lyrOpts, cellIdx, m_diag);


            double[] times = m_model.GetTimes(ID);

            // Clamps the end to the last stored time. For example, asking for 0..500 with 201
            // times gives an end of 200 and 201 steps.
            timeIdxEnd = times == null ? timeIdxEnd : System.Math.Min(timeIdxEnd, times.Length - 1);

            int nts = timeIdxEnd - timeIdxBegin + 1;
            int nlc = cellIdx.Length;
            float uc, vc, vf, zeta, dm = 0;
            int c, k, j;
            float[][][] x = null;
            float[][] uv = new float[2][];
            float[][][] rv3D = null;
            float[] waterDepth = null;
            float[] bottomElevation = null;
            float d0, h0;
            float deth;
            double time;
            ArrayResize.Resize3D(ref x, nlc, nts, 3);

            // Records whether each output file was already open, so that only files opened here
            // are closed on either exit.
            bool isOpenedOpen = m_out != null ? m_out.IsOpened : false;
            if (m_out != null && !isOpenedOpen) m_out.Open();
            bool isOpenedOpenWS = m_model.Results.OutputWS != null && m_model.Results.OutputWS.IsOpened;
            if (m_model.Results.OutputWS != null && !isOpenedOpenWS) m_model.Results.OutputWS.Open();
            if (m_diag != null) m_diag.Reset(nts);
            Utilities.isEscape = false;
            for (int i = 0; i < nts; i++)
            {
                j = timeIdxBegin + i;
                // On cancel the step count is cut to the finished steps and timeIdxEnd moves back
                // to the last completed index, which the caller receives through ref.
                if (Utilities.AskToESC("Do you want to cancel time series extraction?") || Utilities.isEscape) { nts = i; timeIdxEnd = j - 1; break; }

                // Without a time list, every step is read at TBEGIN.
                time = times == null ? m_model.Timing.TBEGIN : times[j];
                waterDepth = m_model.Results.GetWaterDepth(time, j, cellIdx);
                // Bottom elevation is required only if the Extraction at bed is defined
                if (lyrOpts.LayerOption == LayerOptions.LAYER_2D_ATBED)
                    bottomElevation = m_model.Results.GetBottomElevation(-1, j, cellIdx);

                // velocity at 3D WC
                rv3D = GetCellValues(-1, j, cellIdx);
                // Missing velocity data aborts the whole series with null, after closing the files
                // opened here.
                if (rv3D == null)
                {
                    if (m_out != null && !isOpenedOpen) m_out.Close();
                    if (m_model.Results.OutputWS != null && !isOpenedOpenWS) m_model.Results.OutputWS.Close();
                    return null;
                }

                //.......................Cell LOOP.......................//
                for (int l = 0; l < nlc; l++) // Cell loop
                {
                    c = cellIdx == null ? l : cellIdx[l];
                    Cell cl = m_model.Grid.Cells[c];

                    h0 = waterDepth == null ? cl.Depth : waterDepth[l];
                    deth = bottomElevation == null ? cl.BELV : bottomElevation[l];
                    // Each component's layer profile is reduced using the layer option, water
                    // depth, bed elevation and level; only the first value of the result is used.
                    uv[0] = VerticalAggregation.AggregationWCbyCell(m_model, cl, lyrOpts.LayerOption, rv3D[0][l], h0, deth, lyrOpts.Level);
                    uv[1] = VerticalAggregation.AggregationWCbyCell(m_model, cl, lyrOpts.LayerOption, rv3D[1][l], h0, deth, lyrOpts.Level);

                    uc = uv[0][0];
                    vc = uv[1][0];

                    // Same axis solve as in GetValues, using this cell's geometry.
                    zeta = -(-vc * cl.CUE + uc * cl.CUN) / (-cl.CVE * cl.CUN + cl.CVN * cl.CUE);
                    if (System.Math.Abs(cl.CVE / cl.CUE) > 1000)
                        vf = vc;
                    else
                        vf = (uc - zeta * cl.CVE) / cl.CUE;

                    if (lyrOpts.LayerOption == LayerOptions.LAYER_2D_INTEGRATED) // Integration
                    {
                        d0 = h0;
                        dm = System.Math.Abs(cl.DX * d0 * zeta) + System.Math.Abs(cl.DY * d0 * vf);
                    }
                    else if (lyrOpts.LayerOption > LayerOptions.LAYER_2D_INTEGRATED) // Specified layer
                    {
                        // Option n selects layer n-1 of DZC.
                        k = lyrOpts.LayerOption - 1;
                        d0 = h0 * m_model.Grid.DZC[k];
                        dm = System.Math.Abs(cl.DX * d0 * zeta) + System.Math.Abs(cl.DY * d0 * vf);
                    }
                    else if (lyrOpts.LayerOption == LayerOptions.LAYER_2D_ATBED) // At bed
                    {
                        // At bed, the bottom layer's fraction DZC[0] scales the depth.
                        d0 = h0 * m_model.Grid.DZC[0];
                        dm = System.Math.Abs(cl.DX * d0 * zeta) + System.Math.Abs(cl.DY * d0 * vf);
                    }


                    // Slot 0 is masked only when depth was read. The loop below masks the other
                    // slots whenever h0 is at or below HOFF, even when h0 came from cl.Depth.
                    x[l][i][0] = waterDepth != null && h0 <= m_model.HOFF ? float.NaN : dm;
                    for (int s = 1; s < x[l][i].Length; s++)
                    {
                        if (h0 <= m_model.HOFF)
                            x[l][i][s] = float.NaN;
                    }
                } //.......................Cell Loop.......................//
                // Progress is reported only when a time list exists, since it needs times[j].
                if (m_diag != null && times != null) m_diag.UpdateText(nts, i, times[j], times[timeIdxEnd]);
            }

            if (m_out != null && !isOpenedOpen) m_out.Close();
            if (m_model.Results.OutputWS != null && !isOpenedOpenWS) m_model.Results.OutputWS.Close();
            return x;
        }
        /// <summary>
        /// Exact-3D series. At each step, velocities at this parameter's boundary-group cells are
        /// reduced by GetValue_Withdrawal to a single uc and vc. That pair is converted to flow
        /// with each requested cell's own geometry and depth. Returns null when there is no
        /// velocity output.
        /// </summary>
        private float[][][] GetTimeSeriesValues3D(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            if (m_out == null) return null;

            double[] times = m_model.GetTimes(ID);

            timeIdxEnd = times == null ? timeIdxEnd : System.Math.Min(timeIdxEnd, times.Length - 1);

            int nts = timeIdxEnd - timeIdxBegin + 1;
            int nlc = cellIdx.Length;
            float uc, vc, vf, zeta, dm = 0;
            int c, k, j;
            float[][][] x = null;
            float[][] uv = new float[3][];
            ArrayResize.Resize2D(ref uv, 3, 3);
            float[][][] rv3D = null;
            float[] p = null;
            float d0, h0;
            double time;
            ArrayResize.Resize3D(ref x, nlc, nts, 3);

            bool isOpenedOpen = m_out != null ? m_out.IsOpened : false;
            if (!isOpenedOpen) m_out.Open();
            bool isOpenedOpenWS = m_model.Results.OutputWS != null && m_model.Results.OutputWS.IsOpened;
            if (m_model.Results.OutputWS != null && !isOpenedOpenWS) m_model.Results.OutputWS.Open();
            if (m_diag != null) m_diag.Reset(nts);
            Utilities.isEscape = false;
            for (int i = 0; i < nts; i++)
            {
                j = timeIdxBegin + i;

                if (Utilities.AskToESC("Do you want to cancel time series extraction?") || Utilities.isEscape) { nts = i; timeIdxEnd = j - 1; break; }

                // Without a time list, every step reads record 0 at TBEGIN.
                j = times == null ? 0 : j;
                time = times == null ? m_model.Timing.TBEGIN : times[j];
                p = m_model.Results.GetWaterDepth(time, j, cellIdx);

                // The boundary cells are looked up again at every step.
                int[] bcCells = GetBCCells(m_model, BCGroup);
                rv3D = GetCellValues(-1, j, bcCells);
                // Missing data ends the series early and keeps the steps already filled; the
                // layered path returns null instead.
                if (rv3D == null) { nts = i; timeIdxEnd = j - 1; break; }
                uv[0][0] = GetValue_Withdrawal(m_model, time, BCGroup, j, rv3D[0]);
                uv[1][0] = GetValue_Withdrawal(m_model, time, BCGroup, j, rv3D[1]);

                //.......................Cell LOOP.......................//
                for (int l = 0; l < nlc; l++) // Cell loop
                {
                    c = cellIdx == null ? l : cellIdx[l];
                    Cell cl = m_model.Grid.Cells[c];

                    h0 = p == null ? cl.Depth : p[l];

                    // Every requested cell gets the same uc and vc; only geometry and depth differ
                    // between cells.
                    uc = uv[0][0];
                    vc = uv[1][0];

                    zeta = -(-vc * cl.CUE + uc * cl.CUN) / (-cl.CVE * cl.CUN + cl.CVN * cl.CUE);
                    if (System.Math.Abs(cl.CVE / cl.CUE) > 1000)
                        vf = vc;
                    else
                        vf = (uc - zeta * cl.CVE) / cl.CUE;

                    // The exact-3D option is treated as full-depth integration here.
                    if (lyrOpts.LayerOption == LayerOptions.LAYER_2D_INTEGRATED || lyrOpts.LayerOption == LayerOptions.LAYER_3D_EXACTVALUE) // Integration
                    {
                        d0 = h0;
                        dm = System.Math.Abs(cl.DX * d0 * zeta) + System.Math.Abs(cl.DY * d0 * vf);
                    }
                    else if (lyrOpts.LayerOption > LayerOptions.LAYER_2D_INTEGRATED) // Specified layer
                    {
                        k = lyrOpts.LayerOption - 1;
                        d0 = h0 * m_model.Grid.DZC[k];
                        dm = System.Math.Abs(cl.DX * d0 * zeta) + System.Math.Abs(cl.DY * d0 * vf);
                    }


                    x[l][i][0] = p != null && h0 <= m_model.HOFF ? float.NaN : dm;
                    for (int s = 1; s < x[l][i].Length; s++)
                    {
                        if (h0 <= m_model.HOFF)
                            x[l][i][s] = float.NaN;
                    }
                    // This pass covers slot 0 as well, so a dry cell is NaN here even when h0 came
                    // from cl.Depth.
                    for (int s = 0; s < x[l][i].Length; s++)
                    {
                        if (h0 <= m_model.HOFF)
                            x[l][i][s] = float.NaN;
                    }
                } //.......................Cell Loop.......................//
                if (m_diag != null && times != null) m_diag.UpdateText(nts, i, times[j], times[timeIdxEnd]);
            }

            if (!isOpenedOpen) m_out.Close();
            if (m_model.Results.OutputWS != null && !isOpenedOpenWS) m_model.Results.OutputWS.Close();
            return x;
        }


        /// <summary>
        /// Extracts the time-series from EE.HYD files
        /// </summary>
        public override float[][] GetTimeSeriesValuesHF(int timeIdxBegin, ref int timeIdxEnd, ref double[] times, float Tolerence, LayerOptions lyrOpts, Cell cell, IODiagnostic m_diag = null, bool isClose = true)
        {
            // Reads one cell's series from an HF file. It locates the cell's subset and point,
            // opens that subset's file, and then for each step reads depth, optional bed elevation
            // and velocity, aggregates them vertically and converts the result to flow.
            float[][] x = null;

            int numberOfTimeSteps = timeIdxEnd - timeIdxBegin + 1;

            int ng, isub;
           
            
            // Returns the point index ng and, through isub, the subset. int.MinValue marks a cell
            // that was not found.
            ng = GetLocationHF(cell, m_model, out isub);
            //Extract the locations at the location
            if (ng == int.MinValue) return null;

            float uc, vc, vf, zeta, dm = 0;

            int numberOfPoints = m_model.Linkage.Subsets[isub].Locations.Count;

            string fileName = GetFileNameHF(isub);
            if (!File.Exists(fileName)) return null;

            if (m_outHF == null) return null;

            // A new reader bound to this subset's file replaces the earlier one.
            m_outHF = new OutputHF_HYD(m_model, fileName);


            // If the reader already reports open and isClose is set, it is closed and null is
            // returned. With isClose false, an open reader is used as it is.
            bool isOpenedOpen = m_outHF.IsOpened;
            if (!isOpenedOpen) m_outHF.Open(fileName, true);
            else if (isClose)
            {
                m_outHF.Close();
                return null;
            }

            ((OutputHF_HYD)m_outHF).nPoints = numberOfPoints;


            ArrayResize.Resize2D(ref x, numberOfTimeSteps, 3);
            float[][] uv = new float[3][];
            ArrayResize.Resize2D(ref uv, 3, 3);

            // Times is allocated to the file's snapshot count when absent, and only its first
            // entry is set here, to TBEGIN.
            if (m_outHF.Times == null)
                m_outHF.Times = new double[m_outHF.SnapShots];
            m_outHF.Times[0] = m_model.Timing.TBEGIN;

            if (m_diag != null) m_diag.Reset(numberOfTimeSteps);
            Utilities.isEscape = false;
            for (int i = 0; i < numberOfTimeSteps; i++)
            {
                // timeIdxEnd tracks the index being read. After the loop it holds the last index
                // read, or one less after a cancel or missing velocity.
                timeIdxEnd = i + timeIdxBegin;
                if (Utilities.AskToESC("Do you want to cancel time series extraction?") || Utilities.isEscape) { numberOfTimeSteps = i; timeIdxEnd = timeIdxEnd - 1; break; }

                float[][] waterDepth = null;
                waterDepth = m_outHF.ReadDataHF(Parameters.WaterDepth, timeIdxEnd, numberOfPoints, ng);

                float[][] bottomElevation = null;
                if (lyrOpts.LayerOption == LayerOptions.LAYER_2D_ATBED)
                    bottomElevation = m_outHF.ReadDataHF(Parameters.Bottom_Elevation, timeIdxEnd, numberOfPoints, ng);

                // Falls back to the cell's static depth and BELV when the file gives no value.
                float depth = waterDepth != null ? waterDepth[0][0] : cell.Depth;
                float deth = bottomElevation != null ? bottomElevation[0][0] : cell.BELV;


                float[][] velVelHF = m_outHF.ReadDataHF(Parameters.VelVec, timeIdxEnd, numberOfPoints, ng);

                // Missing velocity ends the series and keeps the earlier steps.
                if (velVelHF == null) { numberOfTimeSteps = i; timeIdxEnd = timeIdxEnd - 1; break; }

                uv[0] = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, velVelHF[0], depth, deth, lyrOpts.Level);
                uv[1] = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, velVelHF[1], depth, deth, lyrOpts.Level);

                uc = uv[0][0];
                vc = uv[1][0];

                zeta = -(-vc * cell.CUE + uc * cell.CUN) / (-cell.CVE * cell.CUN + cell.CVN * cell.CUE);
                if (System.Math.Abs(cell.CVE / cell.CUE) > 1000)
                    vf = vc;
                else
                    vf = (uc - zeta * cell.CVE) / cell.CUE;

                if (lyrOpts.LayerOption == LayerOptions.LAYER_2D_INTEGRATED) // Integration
                {
                    dm = Math.Abs(cell.DX * depth * zeta) + Math.Abs(cell.DY * depth * vf);
                }
                else if (lyrOpts.LayerOption > LayerOptions.LAYER_2D_INTEGRATED) // Specified layer
                {
                    // Option n selects layer n-1, and at bed uses DZC[0], as in the grid paths.
                    int k = lyrOpts.LayerOption - 1;
                    float d = depth * m_model.Grid.DZC[k];
                    dm = Math.Abs(cell.DX * d * zeta) + Math.Abs(cell.DY * d * vf);
                }
                else if (lyrOpts.LayerOption == LayerOptions.LAYER_2D_ATBED) // At bed
                {
                    float d = depth * m_model.Grid.DZC[0];
                    dm = Math.Abs(cell.DX * d * zeta) + Math.Abs(cell.DY * d * vf);
                }


                // Only x[i][0] is filled; slots 1 and 2 stay as allocated.
                x[i][0] = waterDepth != null && depth <= m_model.HOFF ? float.NaN : dm;


                if (m_diag != null) m_diag.UpdateText(numberOfTimeSteps, i, m_outHF.Times[timeIdxEnd], m_model.Timing.TEND);
            }
            // The reader's time list is returned through times. The file is closed only if it was
            // opened here and isClose is set.
            times = m_outHF.Times;
            if (!isOpenedOpen & isClose) m_outHF.Close();

            return x;
        }
        #endregion
    }
}
