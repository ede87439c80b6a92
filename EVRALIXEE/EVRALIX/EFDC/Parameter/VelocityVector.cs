/*
 * Turns stored velocity output into arrays for display: a three-component vector per cell and
 * layer, plus three derived parameters that reduce it to horizontal speed, three-dimensional speed
 * or a compass-style direction. Standard results go through m_out: a time is mapped to a record
 * index, components are read as [component][cell][layer], and then either a per-layer array is
 * built or ValueAggregation collapses each cell's vertical profile through VerticalAggregation.
 * High-frequency point series go through m_outHF and GetValuesHF instead. The subclasses mostly
 * override ValueAggregation, ValueAggregationHF, GetLayeredValues and GetValuesHF, so the
 * plan-view and time-series loops written in VelocityVector serve all four parameters. Time-series
 * loops stop early on an escape request or a missing record and report the last filled index back
 * through timeIdxEnd.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Three-component velocity parameter; methods that take a component index use it directly
    /// here, while the magnitude and direction subclasses ignore it and combine components 0, 1 and
    /// sometimes 2 themselves.
    /// </summary>
    public class VelocityVector : Parameter
    {
        /// <summary>
        /// Sets three components over KC layers, standard results from OutputVel and point series
        /// from the hydrodynamic HF output; derived classes call this and then overwrite what
        /// differs.
        /// </summary>
        public VelocityVector(Model model, Parameters parId) : base(model, parId)
        {
            Name = "Velocity Components";
            Desc = "Velocities";
            Abbr = "Vel";
            Group = Group.Velocities;
            m_NC = 3;
            m_NK = model.Grid.KC;
            m_units = new Units[] { new UnitSpeedMeterPerSecond(), new UnitSpeedFootPerSecond() };
            m_out = model.Results.OutputVel;
            m_outHF = model.Results.OutputHFHYD;
            // VelocityMagnitude.GetValuesHF builds a WC reader only when this prefix equals
            // OutputHF_WC.PrefixStr, and no subclass reassigns it, so the value set here decides
            // that case.
            m_prefixNameHF = OutputHF_HYD.PrefixStr;
            m_3D = View3DType.VectorWC;
            ViewOpt = VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
        /// <summary>
        /// Default id VelVec; derived classes pass their own id through the other constructor.
        /// </summary>
        public VelocityVector(Model model) : this(model, Parameters.VelVec) { }
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            // A non-negative time is turned into a record index, with timeIdx passed along; a
            // negative time keeps the caller's index, and with no reader the index becomes -1.
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            // Negative indices, including the -1 from a missing reader, fall back to record 0.
            if (timeIdx < 0) timeIdx = 0;
            // Cell subsets are read by GetCellValues, which repeats the time lookup using the
            // index found here.
            if (cellIdx != null) return GetCellValues(time, timeIdx, cellIdx);

            float[][][] values = null;
            // Index 0 or a missing reader gives a 3 x LC x KC array from ArrayResize.New instead
            // of a file read, so record 0 is not read from the file here.
            if (timeIdx <= 0 || m_out == null) values = ArrayResize.New<float>(3, m_model.Grid.LC, m_model.Grid.KC);
            else if (timeIdx > 0) values = m_out.ReadData(Parameters.VelVec, timeIdx, cellIdx);

            return values;
        }

        /// <summary>
        /// Same index rules as GetValues for the cells in cellIdx, returning [component][position
        /// in cellIdx][layer]; cellIdx must not be null because its Length is read first.
        /// </summary>
        public override float[][][] GetCellValues(double time, int timeIdx, int[] cellIdx=null)
        {
            float[][][] values = null;
            int NCells = cellIdx.Length;
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;
            if (timeIdx <= 0 || m_out == null) values = ArrayResize.New<float>(3, NCells, m_model.Grid.KC);
            else if (timeIdx > 0) values = m_out.ReadCellData(Parameters.VelVec, timeIdx, cellIdx);
            return values;
        }

        /// <summary>
        /// Returns [cell][layer] for one component, or the sum or mean of components, chosen by
        /// lyrOpts.ClassOption; no vertical aggregation is done.
        /// </summary>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[][][] values = GetValues(time, timeIdx, cellIdx);
            return GetClassValues(values, lyrOpts.ClassOption, cellIdx)[0];
        }
        /// <summary>
        /// Reduces the components to one class: -1 takes the mean, 0 the sum, and k &gt; 0 picks
        /// component k - 1, giving a [1][cell][layer] result.
        /// </summary>
        public override float[][][] GetClassValues(float[][][] values, int clsOpt, int[] cellIdx = null)
        {
            // Class options outside -1..m_NC, or missing values, give null.
            if (values == null || clsOpt<-1 || clsOpt>m_NC) return null;
            int n, NCells = cellIdx == null ? m_model.Grid.LC : cellIdx.Length, k;
            // Layers below the cell's bottom layer KL - 1 are never written in valSum.
            float[][][] valSum = ArrayResize.New<float>(1, NCells, m_NK);
            int l = 0;
            for (int i = 0; i < NCells; i++)
            {
                // l only locates the cell to read its bottom layer KL; values and valSum are
                // indexed by position i in the subset.
                l = cellIdx == null ? i : cellIdx[i];
                for (int kk = m_model.Grid.Cells[l].KL - 1; kk < m_NK; kk++)
                {
                    valSum[0][i][kk] = 0;
                    if (clsOpt > 0) valSum[0][i][kk] = values[clsOpt - 1][i][kk];
                    else
                    {
                        n = 0;
                        // NaN components are skipped: 0.3, NaN, 0.1 gives sum 0.4 with n = 2.
                        for (int j = 0; j < m_NC; j++)
                        {
                            if (!float.IsNaN(values[j][i][kk]))
                            {
                                valSum[0][i][kk] += values[j][i][kk];
                                ++n;
                            }
                        }
                        // The mean divides by the count of non-NaN components, so the example
                        // gives 0.4 / 2 = 0.2; with all three NaN the sum stays 0 and 0 / 0 gives
                        // NaN.
                        if (clsOpt == -1) valSum[0][i][kk] /= n;
                    }
                }
            }
            return valSum;
        }
        /// <summary>
        /// Collapses each class's vertical profile to one value per cell for a horizontal map,
        /// returning [class][cell].
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx=null)
        {
            float[] dep = null;
            // A null depth array makes each cell fall back to its static Depth below.
            dep = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
            float[] belv = null;
            // Bottom elevation is read only for the bottom-referenced option; for Level_Surface
            // the cell's BELV is used instead.
            if (lyrOpts.LayerOption == LayerOptions.Level_Bottom) belv = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx);

            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;
            float[][][] values = GetValues(time, timeIdx, cellIdx);
            if (values == null) return null;

            int k, NCells = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float depth, botElev;

            // One row per class, so the subclasses, with m_NC = 1, produce a single row.
            float[][] vl = new float[m_NC][];
            for (int n = 0; n < m_NC; n++)
            {
                vl[n] = new float[NCells];
                for (int i = 0; i < NCells; i++)
                {
                    k = cellIdx == null ? i : cellIdx[i];
                    Cell cell = m_model.Grid.Cells[k];
                    depth = dep == null ? cell.Depth : dep[i];
                    // Depth and bottom elevation are passed only for the options that measure from
                    // the surface or the bed; other options receive zeros.
                    if (lyrOpts.LayerOption == LayerOptions.Level_Bottom || lyrOpts.LayerOption == LayerOptions.Level_Surface)
                    {
                        botElev = belv == null ? cell.BELV : belv[i];
                        // Only the first aggregated value is kept for the map.
                        vl[n][i] = ValueAggregation(m_model.Grid, cell, lyrOpts.LayerOption, values, n, i, depth, botElev, lyrOpts.Level)[0];
                    }
                    else vl[n][i] = ValueAggregation(m_model.Grid, cell, lyrOpts.LayerOption, values, n, i, 0, 0, lyrOpts.Level)[0];
                    // Cells shallower than HOFF are treated as dry and set to NaN, whatever the
                    // aggregation gave.
                    if (depth < m_model.HOFF) vl[n][i] = float.NaN;
                }
            }
            return vl;
        }
        /// <summary>
        /// Reads a series at one high-frequency output point from timeIdxBegin to timeIdxEnd,
        /// returning [time][value] and handing the reader's time array back through times.
        /// </summary>
        public override float[][] GetTimeSeriesValuesHF(int timeIdxBegin, ref int timeIdxEnd, ref double[] times, float Tolerence, LayerOptions lyrOpts, Cell cell, IODiagnostic m_diag = null, bool isClose = true)
        {
            float[][] tsCells = null;
            int nts = timeIdxEnd - timeIdxBegin + 1, n, nPts, iPt;
            float[][][] val = null;

            // GetLocationHF returns the point's index iPt and, through nPts, the linkage subset
            // holding it; int.MinValue means the cell is not an HF location.
            iPt = GetLocationHF(cell, m_model, out nPts);
            if (iPt == int.MinValue) return null;
            // The subset's location count is the number of points stored per record.
            int NCells = m_model.Linkage.Subsets[nPts].Locations.Count;
            string filePath = GetFileNameHF(nPts);
            if (!File.Exists(filePath)) return null;
            if (m_outHF == null) m_outHF = new OutputHF_HYD(m_model, filePath);
            // isOpened records whether the reader was open on entry, so that the closing steps
            // below can leave a reader opened elsewhere as it was.
            bool isOpened = m_outHF.IsOpened;
            if (!isOpened) m_outHF.Open(filePath);
            else if (isClose)
            {
                // When the reader was already open and isClose is set, it is closed and nothing is
                // read.
                m_outHF.Close();
                return null;
            }

           (m_outHF as OutputHF_HYD).nPoints = NCells;
            // One row per requested time; rows past an early stop keep what Resize2D gave them.
            ArrayResize.Resize2D(ref tsCells, nts, 3);
            val = new float[nts][][];
            if (m_diag != null) m_diag.Reset(nts);
            // The class option doubles as the component index for ValueAggregationHF, so it is
            // capped at the last component.
            if (lyrOpts.ClassOption >= m_NC) lyrOpts.ClassOption = m_NC - 1;

            float depth = 0.0f, botElev;
            // Times is allocated once per reader, sized to the snapshot count; only entry 0 is set
            // in this method, to TBEGIN.
            if (m_outHF.Times == null) m_outHF.Times = new double[m_outHF.SnapShots];
            // A start past the last snapshot returns null, closing the reader only if this call
            // opened it and isClose is set.
            if (timeIdxBegin >= m_outHF.Times.Length)
            {
                if (!isOpened && isClose) m_outHF.Close();
                return null;
            }
            m_outHF.Times[0] = m_model.Timing.TBEGIN;
            // The escape flag is cleared so an earlier cancel does not end this loop at once.
            Utilities.isEscape = false;
            double tend = m_model.Timing.TEND;
            for (int i = 0; i < nts; i++)
            {
                n = i + timeIdxBegin;
                // A cancel keeps the finished records: with begin 10 and end 20, a cancel at i = 4
                // gives n = 14, nts = 4 and timeIdxEnd = 13.
                if (Utilities.AskToESC() || Utilities.isEscape)
                {
                    nts = i;
                    timeIdxEnd = n - 1;
                    break;
                }
                // GetValuesHF returns [component][layer] for point iPt; null ends the series at
                // the previous record.
                val[i] = GetValuesHF(m_outHF.Times[n], n, nPts, NCells, iPt, cell);
                if (val[i] == null)
                {
                    nts = i;
                    timeIdxEnd = n - 1;
                    break;
                }
                else if (lyrOpts.LayerOption == LayerOptions.Level_Bottom || lyrOpts.LayerOption == LayerOptions.Level_Surface)
                {
                    // Depth and bottom elevation for this point and record; if either is missing
                    // the series ends here as for a missing record.
                    float[][] dep = m_outHF.ReadDataHF(Parameters.WaterDepth, n, NCells, iPt, null);
                    float[][] belv = m_outHF.ReadDataHF(Parameters.Bottom_Elevation, n, NCells, iPt, null);
                    depth = dep == null ? cell.Depth : dep[0][0];
                    botElev = belv == null ? cell.BELV : belv[0][0];
                    if (dep == null)
                    {
                        nts = i;
                        timeIdxEnd = n - 1;
                        break;
                    }
                    else if (belv == null)
                    {
                        nts = i;
                        timeIdxEnd = n - 1;
                        break;
                    }
                    // The row is replaced by the aggregation result, so its length follows the
                    // level option.
                    tsCells[i] = ValueAggregationHF(m_model.Grid, cell, lyrOpts.LayerOption, val[i], lyrOpts.ClassOption, depth, botElev, lyrOpts.Level);
                }
                else
                    tsCells[i] = ValueAggregationHF(m_model.Grid, cell, lyrOpts.LayerOption, val[i], lyrOpts.ClassOption, 0, 0, lyrOpts.Level);
                if (m_diag != null) m_diag.UpdateText(nts, i, m_outHF.Times[n], tend, true);
            }
            // times receives the reader's own Times array, not a copy.
            times = m_outHF.Times;
            if (!isOpened && isClose) m_outHF.Close();
            return tsCells;
        }
        /// <summary>
        /// Builds per-cell series [cell][time][value] from standard output for the cells in
        /// cellIdx.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            double[] tms = m_model.GetTimes(ID, false);
            // The end index is clipped to the last stored time: end 500 with 120 times becomes
            // 119.
            timeIdxEnd = tms != null? Math.Min(timeIdxEnd, tms.Length - 1):timeIdxEnd;
            int nts = timeIdxEnd - timeIdxBegin + 1;
            int NCells = cellIdx.Length, n, k;
            float[][][] tsCells = null, val = null;
            float[] dep = null, belv = null;
            float depth = 0, botElev = 0;
            ArrayResize.Resize3D(ref tsCells, NCells, nts, 3);
            OutputWS outWS = m_model.Results.OutputWS;
            // The velocity and water-surface readers are opened if closed, and these flags let the
            // end of the method close only what it opened.
            bool iso = m_out != null ? m_out.IsOpened : false;
            if (m_out != null && !iso) m_out.Open();
            bool isowqd = outWS != null && outWS.IsOpened;
            if (outWS !=null && !isowqd) outWS.Open();
            if (m_diag != null) m_diag.Reset(nts);
            Utilities.isEscape = false;
            // The class option is the component index passed to ValueAggregation, so it is capped
            // at the last component.
            if (lyrOpts.ClassOption >= m_NC) lyrOpts.ClassOption = m_NC - 1;
            for (int i = 0; i < nts; i++)
            {
                n = timeIdxBegin + i;
                if (Utilities.AskToESC() || Utilities.isEscape)
                {
                    nts = i;
                    timeIdxEnd = n - 1;
                    break;
                }
                dep = m_model.Results.GetWaterDepth(tms[n], n, cellIdx);
                // Bottom elevation is read only for the bottom-referenced option; otherwise each
                // cell's BELV is used.
                if (lyrOpts.LayerOption == LayerOptions.Level_Bottom)
                    belv = m_model.Results.GetBottomElevation(-1, n, cellIdx);
                if (lyrOpts.LayerOption == LayerOptions.Level_BCKreleases)
                {
                    // For boundary releases, velocities are read at the cells of group BCGroup and
                    // reduced by GetValue_Withdrawal to one value per time.
                    int[] lb = GetBCCells(m_model, BCGroup);
                    val = GetCellValues(-1, n, lb);

                    // After its null check below, GetValue_Withdrawal gets val[ClassOption] read
                    // from the boundary-condition cells, not the requested cells.
                    if (val == null)
                    {
                        nts = i;
                        timeIdxEnd = n - 1;
                        break;
                    }
                    float surfValue = GetValue_Withdrawal(m_model, tms[n], BCGroup, n, val[lyrOpts.ClassOption]);
                    for (int jj = 0; jj < NCells; jj++)
                    {
                        k = cellIdx == null ? jj : cellIdx[jj];
                        Cell cell = m_model.Grid.Cells[k];
                        depth = dep == null ? cell.Depth : dep[jj];
                        // That single value goes into slot 0 of every requested cell; the other
                        // slots keep their allocated values.
                        tsCells[jj][i][0] = surfValue;

                        for (int j = 0; j < tsCells[jj][i].Length; j++)
                        {
                            // Masking here also covers a depth exactly equal to HOFF.
                            if (depth <= m_model.HOFF) tsCells[jj][i][j] = float.NaN;
                        }
                    }
                }
                else
                {
                    val = GetCellValues(-1, n, cellIdx);
                    // A record whose first component is missing also ends the series.
                    if (val == null || val[0] == null)
                    {
                        nts = i;
                        timeIdxEnd = n - 1;
                        break;
                    }
                    for (int jj = 0; jj < NCells; jj++)
                    {
                        k = cellIdx == null ? jj : cellIdx[jj];
                        Cell cell = m_model.Grid.Cells[k];
                        depth = dep == null ? cell.Depth : dep[jj];
                        botElev = belv == null ? cell.BELV : belv[jj];
                        // The row is replaced by the aggregation result, so its length depends on
                        // the level option, which is why the masking loop uses the row's own
                        // Length.
                        tsCells[jj][i] = ValueAggregation(m_model.Grid, cell, lyrOpts.LayerOption, val, lyrOpts.ClassOption, jj, depth, botElev, lyrOpts.Level);

                        for (int j = 0; j < tsCells[jj][i].Length; j++)
                        {
                            if (depth <= m_model.HOFF) tsCells[jj][i][j] = float.NaN;
                        }
                    }
                }
                // Progress is reported against the final time tms[timeIdxEnd].
                if (m_diag != null) m_diag.UpdateText(nts, i, tms[n], tms[timeIdxEnd], true);
            }
            if (m_out!=null && !iso) m_out.Close();
            if (outWS !=null && !isowqd) outWS.Close();
            return tsCells;
        }
        /// <summary>
        /// Passes the layer profile of component n at cell position l to VerticalAggregation; grid
        /// is unused, and dist carries lyrOpts.Level from the callers.
        /// </summary>
        public virtual float[] ValueAggregation(Grid grid, Cell cell, int lyrOpt, float[][][] values, int n, int l, float depth, float botElev, object dist)
        {
            return VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[n][l], depth, botElev, dist);
        }
        /// <summary>
        /// For a single HF point values is [component][layer], so l picks the component.
        /// </summary>
        public virtual float[] ValueAggregationHF(Grid grid, Cell cell, int lyrOpt, float[][] values, int l, float depth, float botElev, object dist)
        {
            return VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[l], depth, botElev, dist);
            
        }
    }
    
    /// <summary>
    /// Horizontal speed from components 0 and 1, treated by the base loops as one class.
    /// </summary>
    public class VelocityMagnitude : VelocityVector
    {
        /// <summary>
        /// m_NC = 1 makes the base loops build one row, and VIEW_TS, VIEW_VP and VIEW_LP are added
        /// to the base views.
        /// </summary>
        public VelocityMagnitude(Model model) : base(model, Parameters.VelMag)
        {
            Name = "Velocity Magnitude";
            Desc = "Velocities";
            Abbr = "Vel";
            m_NC = 1;
            m_NK = model.Grid.KC;
            m_units = new Units[] { new UnitSpeedMeterPerSecond(), new UnitSpeedFootPerSecond() };
            m_out = model.Results.OutputVel;
            m_3D = View3DType.VolumeWC;
            ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Cell subsets go straight to GetCellValues, which does its own time lookup; either path
        /// returns all three components.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (cellIdx != null) return GetCellValues(time, timeIdx, cellIdx);
            return base.GetValues(time, timeIdx, cellIdx);
        }

        /// <summary>
        /// Reads the whole velocity vector for subset isub at record timeIdx, opening the file if
        /// needed and closing it again only if it was closed on entry; a negative timeIdx returns
        /// three null rows.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            float[][] values = new float[3][];
            string filePath = GetFileNameHF(isub);
            if (!File.Exists(filePath)) return null;
            // A WC reader is built only when no reader exists and the prefix is the WC one;
            // otherwise the existing reader is used as it is.
            if (m_outHF == null && m_prefixNameHF == OutputHF_WC.PrefixStr) m_outHF = new OutputHF_WC(m_model, filePath);
            bool isOpened = m_outHF.IsOpened;
            if (!isOpened) m_outHF.Open(filePath);
            if (timeIdx >= 0) values = m_outHF.ReadDataHF(Parameters.VelVec, timeIdx, nPts, iPt, cell);
            if (!isOpened) m_outHF.Close();
            return values;
        }


        /// <summary>
        /// Horizontal speed sqrt(u² + v²) per cell and layer: u = 3, v = 4 gives 5; lyrOpts is not
        /// used.
        /// </summary>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[][][] values = GetValues(time, timeIdx, cellIdx);
            int NCells = values[0].Length;
            float[][] valMagnitude = new float[NCells][];

            for (int i = 0; i < NCells; i++)
            {
                valMagnitude[i] = new float[m_NK];
                for (int k = 0; k < m_NK; k++)
                    valMagnitude[i][k] = (float)Math.Sqrt(values[0][i][k] * values[0][i][k] + values[1][i][k] * values[1][i][k]);
            }

            return valMagnitude;
        }

        /// <summary>
        /// Speed is computed from the depth-aggregated components, not aggregated from per-layer
        /// speeds; clsOpt is ignored.
        /// </summary>
        public override float[] ValueAggregation(Grid grid, Cell cell, int lyrOpt, float[][][] values, int clsOpt, int cellIdx, float depth, float botElev, object dist)
        {
            // Compute velocity magnitude using the first two components only
            float[] velX = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[0][cellIdx], depth, botElev, dist);
            float[] velY = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[1][cellIdx], depth, botElev, dist);

            // Three NaN slots unless custom depths are used, where the array matches the
            // aggregated length; slots the loop does not reach stay NaN.
            float[] vel = new float[] { float.NaN, float.NaN, float.NaN };
            if (lyrOpt == LayerOptions.Level_CustomDepths)
                vel = new float[velX.Length];
            for (int iLyr = 0; iLyr < velX.Length; iLyr++)
                vel[iLyr] = (float)Math.Sqrt(velX[iLyr] * velX[iLyr] + velY[iLyr] * velY[iLyr] );

            return vel;
        }

        /// <summary>
        /// Same as ValueAggregation for one HF point, but always returns the three-slot array.
        /// </summary>
        public override float[] ValueAggregationHF(Grid grid, Cell cell, int lyrOpt, float[][] values, int l, float depth, float botElev, object dist)
        {
            // Compute velocity magnitude using the first two components only
            float[] velX = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[0], depth, botElev, dist);
            float[] velY = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[1], depth, botElev, dist);

            float[] vel = new float[] { float.NaN, float.NaN, float.NaN };
            for (int iLyr = 0; iLyr < velX.Length; iLyr++)
                vel[iLyr] = (float)Math.Sqrt(velX[iLyr] * velX[iLyr] + velY[iLyr] * velY[iLyr] );

            return vel;
        }
    }
    
    /// <summary>
    /// Speed including the third component; unlike VelocityMagnitude it offers no 2DV or 2DH view.
    /// </summary>
    public class VelocityMagnitudeXYZ : VelocityVector
    {
        public VelocityMagnitudeXYZ(Model model) : base(model, Parameters.VelMagXYZ)
        {
            Name = "Velocity Magnitude";
            Desc = "Velocities";
            Abbr = "Vel3D";
            m_NC = 1;
            m_NK = model.Grid.KC;
            m_units = new Units[] { new UnitSpeedMeterPerSecond(), new UnitSpeedFootPerSecond() };
            m_out = model.Results.OutputVel;
            m_3D = View3DType.VolumeWC;
            ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_3D;
        }
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (cellIdx != null) return GetCellValues(time, timeIdx, cellIdx);
            return base.GetValues(time, timeIdx, cellIdx);
        }


        /// <summary>
        /// Speed sqrt(u² + v² + w²) per cell and layer: (1, 2, 2) gives 3.
        /// </summary>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[][][] values = GetValues(time, timeIdx, cellIdx);
            int NCells = values[0].Length;
            float[][] valMagnitude = new float[NCells][];

            for (int i = 0; i < NCells; i++)
            {
                valMagnitude[i] = new float[m_NK];
                for (int k = 0; k < m_NK; k++)
                    valMagnitude[i][k] = (float)Math.Sqrt(values[0][i][k] * values[0][i][k] + values[1][i][k] * values[1][i][k] + values[2][i][k] * values[2][i][k]);
            }

            return valMagnitude;
        }

        /// <summary>
        /// Reads m_outHF without checking the file or opening it, so the caller must have opened
        /// the reader, as GetTimeSeriesValuesHF does before its loop; isub is unused.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            float[][] values = new float[3][];
            if (timeIdx >= 0) values = m_outHF.ReadDataHF(Parameters.VelVec, timeIdx, nPts, iPt, cell);
            return values;
        }
        /// <summary>
        /// Three-dimensional speed from the depth-aggregated components, with the same slot layout
        /// as VelocityMagnitude.ValueAggregation.
        /// </summary>
        public override float[] ValueAggregation(Grid grid, Cell cell, int lyrOpt, float[][][] values, int clsOpt, int cellIdx, float depth, float botElev, object dist)
        {
            float[] velX = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[0][cellIdx], depth, botElev, dist);
            float[] velY = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[1][cellIdx], depth, botElev, dist);
            float[] velZ = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[2][cellIdx], depth, botElev, dist);

            float[] vel = new float[] { float.NaN, float.NaN, float.NaN };
            if (lyrOpt == LayerOptions.Level_CustomDepths)
                vel = new float[velX.Length];
            for (int i = 0; i < velX.Length; i++)
                vel[i] = (float)Math.Sqrt(velX[i] * velX[i] + velY[i] * velY[i] + velZ[i] * velZ[i]);

            return vel;
        }
        /// <summary>
        /// HF form of the three-dimensional speed, always in three slots.
        /// </summary>
        public override float[] ValueAggregationHF(Grid grid, Cell cell, int lyrOpt, float[][] values, int l, float depth, float botElev, object dist)
        {
            float[] velX = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[0], depth, botElev, dist);
            float[] velY = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[1], depth, botElev, dist);
            float[] velZ = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[2], depth, botElev, dist);

            float[] vel = new float[] { float.NaN, float.NaN, float.NaN };
            for (int i = 0; i < velX.Length; i++)
                vel[i] = (float)Math.Sqrt(velX[i] * velX[i] + velY[i] * velY[i] + velZ[i] * velZ[i]);

            return vel;
        }
    }
    public class VelocityDirection : VelocityVector
    {
        /// <summary>
        /// Both unit choices are degrees, so switching units does not change values.
        /// </summary>
        public VelocityDirection(Model model) : base(model, Parameters.VelDir)
        {
            Name = "Velocity Direction";
            Desc = "Velocities";
            Abbr = "Dir";
            m_NC = 1;
            m_NK = model.Grid.KC;
            m_units = new Units[] { new UnitArcDegree(), new UnitArcDegree() };
            m_out = model.Results.OutputVel;
            m_3D = View3DType.VolumeWC;
            ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
        /// <summary>
        /// Bearing of (x, y) in degrees, 0 along +y and growing toward +x: (1, 0) gives 90, (0, 1)
        /// gives 0, (-1, 0) gives -90 and then 270. Atan2 stays within -180..180, so one 360 step
        /// is enough; (0, 0) gives 0 and NaN input stays NaN.
        /// </summary>
        private float GetDir(float x, float y)
        {
            float angle = (float)(Math.Atan2(x, y) * 180 / Math.PI);
            while (angle < 0)
                angle += 360f;
            return angle;
        }
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (cellIdx != null) return GetCellValues(time, timeIdx, cellIdx);
            return base.GetValues(time, timeIdx, cellIdx);
        }
        /// <summary>
        /// Like VelocityMagnitudeXYZ.GetValuesHF, it needs m_outHF already open and ignores isub.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            float[][] values = new float[3][];
            if (timeIdx >= 0) values = m_outHF.ReadDataHF(Parameters.VelVec, timeIdx, nPts, iPt, cell);
            return values;
        }

        /// <summary>
        /// Direction of the depth-aggregated horizontal vector, using VelocityMagnitude's slot
        /// layout and ignoring clsOpt.
        /// </summary>
        public override float[] ValueAggregation(Grid grid, Cell cell, int lyrOpt, float[][][] values, int clsOpt, int cellIdx, float depth, float botElev, object dist)
        {
            float[] velX = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[0][cellIdx], depth, botElev, dist);
            float[] velY = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[1][cellIdx], depth, botElev, dist);

            float[] dir = new float[] { float.NaN, float.NaN, float.NaN };
            if (lyrOpt == LayerOptions.Level_CustomDepths)
                dir = new float[velX.Length];
            for (int i = 0; i < velX.Length; i++)
                dir[i] = GetDir(velX[i], velY[i]);

            return dir;
        }
        /// <summary>
        /// HF form of the direction, always in three slots.
        /// </summary>
        public override float[] ValueAggregationHF(Grid grid, Cell cell, int lyrOpt, float[][] values, int l, float depth, float botElev, object dist)
        {
            float[] velX = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[0], depth, botElev, dist);
            float[] velY = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpt, values[1], depth, botElev, dist);

            float[] dir = new float[] { float.NaN, float.NaN, float.NaN };
            for (int i = 0; i < velX.Length; i++)
                dir[i] = GetDir(velX[i], velY[i]);

            return dir;
        }

        /// <summary>
        /// Direction per cell and layer from components 0 and 1; lyrOpts is not used.
        /// </summary>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[][][] values = GetValues(time, timeIdx, cellIdx);
            int NCells = values[0].Length;
            float[][] valDirection = new float[NCells][];


            for (int i = 0; i < NCells; i++)
            {
                valDirection[i] = new float[m_NK];
                for (int k = 0; k < m_NK; k++)
                    valDirection[i][k] = GetDir(values[0][i][k], values[1][i][k]);
            }

            return valDirection;
        }
        /// <summary>
        /// After the base build, an angular color scheme replaces the ramp unless the user has
        /// changed the layer.
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            if (layer.IsUserChanged == false)
                layer.ColorRamp = new AngularColorScheme(); 
        }
    }
}
