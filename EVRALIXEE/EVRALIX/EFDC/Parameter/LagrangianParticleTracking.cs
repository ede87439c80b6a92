/*
 * Turns particle-tracking output into map layers and per-cell time series. GetData reads drifter
 * positions for one output time or a time window, and also stores matching water-depth and
 * bottom-elevation arrays in the Depth and BotElv fields. The layer builders call GetData before
 * they copy those fields into an LPTLayer, so that order must be kept. BindingData then counts the
 * layer's drifters per cell into the layer's Data and sums their volumes into Volume. GetTSData
 * and GetTimeSeriesValues scan every read time step and cell to build count, thickness, volume,
 * weight or density series. ParticleCount overrides the 2DH build so that data is only read after
 * the initial output time.
 */
using System.Collections.Generic;

namespace EVRALIX.EFDC.Parameter
{
    #region Lagrangian particle tracking parameter
    /// <summary>
    /// Lagrangian particle tracking (/LPT/ input on page 12-7)
    /// </summary>
    public class LagrangianParticleTracking : Parameter
    {
        /// <summary>
        /// Indexed as [time slot][cell]. GetData fills one slot for a single time, or one slot per
        /// output time in a window, and the layer builders hand these arrays to the LPTLayer.
        /// </summary>
        public float[][] Depth;     // depth array 
        public float[][] BotElv;    // bottom elevation array

        /// <summary>
        /// Per-cell sum of drifter volumes, indexed by the drifter's cell index L. BindingData
        /// rebuilds it on each call.
        /// </summary>
        public float[] Volume;

        #region LagrangianParticleTracking

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="model">model object.</param>
        /// <param name="id">id assigned to the parameter, see Parameters.cs, enum Parameters for details.</param>
        public LagrangianParticleTracking(Model model, Parameters id) : base(model, id)
        {
            Name = "Lagrangian Particle Tracking (LPT)";
            Desc = "Lagrangian particle tracking.";
            Abbr = "";
            m_NC = 1;
            m_NK = 1;

            this.Group = EVRALIX.EFDC.Group.LPT;

            // Every read in this class goes through this output object. It may be null, and
            // GetValues and GetTimeSeriesValues check for that.
            m_out = m_model.Results.OutputLPT;
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless()};
            m_3D = View3DType.VolumeWC; 
            ViewOpt = VIEW_2DV | VIEW_2DH | VIEW_3D;   
        }

        #endregion
        public override float[][][] GetValues(// Returns a cell array from the binary output:(C/F:Time)(K/S:Cell)(NC/F:State)
            double time,                    // time in days
            int timeIdx,                    // target index
            int[] cellIdx = null)           // cell list
        {
            // A non-negative time takes priority and is turned into an output index. A negative
            // time keeps the caller's timeIdx.
            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            // Negative indexes, including the -1 used when there is no output, fall back to the
            // first record.
            if (timeIdx < 0)
                timeIdx = 0;
            return m_out == null ? null : m_out.ReadData(ID, timeIdx, cellIdx);
        }

        public virtual List<DrifterPosition>[] GetData(double time, int timeOpt, float TimeLen, int[] cellIdx = null)
        {
            // This index is into the hydrodynamic results. It gives the depth and elevation for
            // the current time only. The window branch below replaces both arrays.
            int timeIdx = m_model.Results.TimeIndex(time);
            Depth = new float[1][];
            BotElv = new float[1][];
            Depth[0] = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
            BotElv[0] = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx, false);
            // Without depth or bottom elevation no drifter layer can be placed, so the read is
            // abandoned.
            if(Depth[0] == null || BotElv[0] == null)
                return null;
            double[] times = m_model.GetTimes(ID, time, out timeIdx, false);
            // timeIdx is recomputed against the LPT time list. If there is no LPT module, it is
            // forced to 0, which the next line treats as "no data".
            timeIdx = m_model.LPTModule == null ? 0 : m_model.Results.FindTime(times, time);
            // Index 0 is the initial time, so nothing is returned there. Only a negative index
            // goes on, and it is clamped to 0 below.
            if (timeIdx == 0) return null;

            List<DrifterPosition>[] data = new List<DrifterPosition>[1];
            if (timeIdx < 0)
                timeIdx = 0;
            if (timeOpt == 0)
            {
                // Option 0 reads the single snapshot at timeIdx into data[0].
                data[0] = ((OutputLPT)m_out).ReadData(ID, timeIdx, time, -1);
            }
            else
            {
                int timeIdxBegin = 0,timeIdxEnd = 0;
                if (timeOpt == 2)
                    timeIdxEnd = m_model.LPTModule.Times.Length - 1;
                else 
                    timeIdxEnd = timeIdx;

                // TimeLen is in hours, and times are in days, so it is divided by 24. Example: 12
                // h gives dt = 0.5.
                var dt = TimeLen/24f;
                if (timeOpt == 0)
                {
                    timeIdxBegin = timeIdxEnd;
                }
                else if(timeOpt == 1)
                {
                    // Option 1 looks back TimeLen hours only if the span from the first LPT time
                    // to the end time is at least dt. Otherwise begin stays 0 and the whole record
                    // so far is used.
                    if (m_model.LPTModule.Times[timeIdxEnd] - m_model.LPTModule.Times[timeIdxBegin] >= dt)
                        {
                            timeIdxBegin = timeIdxEnd;
                            // Walks back to the latest time at least dt before the end and skips
                            // zero times. Example: times 0, 0.25, 0.5, 0.75, 1.0, end 4, dt 0.5:
                            // 1.0-0.5 >= 0.5 first holds at index 2. If no index matches, the loop
                            // ends at -1, which is clamped to 0 below.
                            for (; timeIdxBegin >= 0; timeIdxBegin--)
                            {
                                if (m_model.LPTModule.Times[timeIdxEnd] - dt >= m_model.LPTModule.Times[timeIdxBegin] && m_model.LPTModule.Times[timeIdxBegin] != 0)
                                        break;
                            }
                        }
                }
                else
                    timeIdxBegin = 0;

                // The window never passes the current time, whichever option chose the end.
                if(timeIdx < timeIdxEnd)
                    timeIdxEnd = timeIdx;

                if (timeIdxBegin > timeIdxEnd)
                    timeIdxBegin = timeIdxEnd;
                if (timeIdxBegin < 0)
                    timeIdxBegin = 0;
                // Reads one drifter list per output time from begin to end. The reader may change
                // timeIdxEnd through the ref argument.
                data = ((OutputLPT)m_out).ReadTSData(ID, timeIdxBegin, ref timeIdxEnd, m_diag);

                if (timeOpt == 1)
                {
                    // The look-back is repeated on the output's own times, with timeIdx as the
                    // end. This begin sets how many depth and elevation slots are filled.
                    timeIdxBegin = timeIdx;
                    for (; timeIdxBegin >= 0; timeIdxBegin--)
                    {
                        if (m_out.Times[timeIdx] - TimeLen/24f >= m_out.Times[timeIdxBegin] && m_out.Times[timeIdxBegin] != 0)
                                break;
                    }
                }
                else
                    timeIdxBegin = 1;
                if (timeIdxBegin < 0)
                    timeIdxBegin = 0;

                // Sized timeIdx - begin + 2. The loop fills slots 0 to timeIdx - begin. Example:
                // timeIdx 4 and begin 2 give 4 slots, and slots 0, 1 and 2 are filled.
                BotElv = new float[timeIdx- timeIdxBegin+ 2][];
                Depth = new float[timeIdx - timeIdxBegin+ 2][];
                int timeIdx1 = m_model.Results.TimeIndex(m_out.Times[timeIdx]);
                for (long i = timeIdxBegin; i <= timeIdx; i++)
                {
                    // Each LPT output time is mapped to its own hydrodynamic index, because the
                    // two time lists are indexed separately.
                    timeIdx1 = m_model.Results.TimeIndex(m_out.Times[i]);
                    BotElv[i- timeIdxBegin] = m_model.Results.GetBottomElevation(m_out.Times[i], timeIdx1);
                    Depth[i- timeIdxBegin] = m_model.Results.GetWaterDepth(m_out.Times[i], timeIdx1);
                }
            }
            return data;
        }

        public void BindingData(ref LPTLayer layerLPT)
        {
            // Both arrays are indexed directly by the drifter cell index L, so they are sized to
            // the grid cell count.
            int totalCellCount = m_model.Grid.LC;
            float[] data = new float[totalCellCount];

            Volume = new float[totalCellCount];

            try
            {
                int totalCount = 0;
                foreach (DrifterPosition drifter in layerLPT.Drifters)
                {
                    // Position 0 of each drifter is skipped, and counting starts at the first
                    // stored step.
                    for (int i = 1; i < drifter.L.Length; i++)
                    {
                        // A step counts only if its cell index passes the range test and both X
                        // and Y are non-zero. Each step that counts adds 1 to that cell's count
                        // and adds its volume to Volume.
                        if (Utilities.IsBetween(drifter.L[i], 0, totalCellCount) && drifter.X[i] != 0 && drifter.Y[i] != 0)
                        {
                            data[drifter.L[i]]++;
                            totalCount++;

                            Volume[drifter.L[i]] += drifter.Volume[i];
                        }
                        // With time option 0, only position 1 of each drifter is looked at, so
                        // each drifter is counted at most once.
                        if (layerLPT.TimeOption == 0) break;
                    } 
                }
                // Data is assigned only when the loop finishes. If it throws, the exception is
                // swallowed and the layer keeps its previous Data, while Volume may be partly
                // filled.
                layerLPT.Data = data;
            }
            catch
            { }
        }


        #region build layer function

        /// <summary>
        /// Build a 2DV layer based on f.
        /// </summary>
        /// <param name="layer">target EFDC_Layer object.</param>
        /// <param name="time">target time.</param>
        /// <param name="timeIdx">time index, overwrites time when non-negative.</param>
        /// <param name="lyrOpts">view options.</param>
        /// <param name="cellIdx">cell list .</param>
        /// <returns></returns>
        public override float[][] BuildLayer2DV(ref EFDC_Layer layer,// target EFDC_Layer object
            double time,                                            // target time              
            int timeIdx,                                            // time index, overwrites time when non-negative.
            LayerOptions lyrOpts,                                   // view options
            int[] cellIdx = null)                                   // cell list 
        {
            if ((ViewOpt & VIEW_2DH) == 0)
                return null;

            m_clsOpt = lyrOpts.ClassOption;
            // The Level option holds the look-back length in hours, which is passed as TimeLen. If
            // Level is null, the length is 0.
            float time1 = lyrOpts.Level == null ? 0 : Utilities.ParseFlt(lyrOpts.Level.ToString());
            float[][][] data = null;
            // GetData must run before the layer is filled, because it refreshes Depth and BotElv.
            // The class option is used as the time option.
            List<DrifterPosition>[] drif = GetData(time, lyrOpts.ClassOption, time1, cellIdx);
            
            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0)
                timeIdx = 0;

            // build the data layer
            if (layer == null || !(layer is LPTLayer))
            {
                layer = new LPTLayer(0,m_model);
                layer.Name = Name;
                layer.DataLoading += new System.EventHandler<EFDCDataEventArgs>(UpdateLayerData2DV);
            }
            LPTLayer lptLayer = (LPTLayer)layer;
            lptLayer.Depth = Depth;
            lptLayer.BotElv = BotElv;
            lptLayer.TimeIdx = timeIdx;
            lptLayer.Parameter = this;
            lptLayer.TimeOption = lyrOpts.ClassOption;
            lptLayer.TimeLen = time1;
            // Initial positions are bound at the first record, or whenever the layer is set to
            // show them.
            if (timeIdx == 0 || lptLayer.ShowIP)
                lptLayer.BindingDriftersIC(cellIdx);
            // Option 0 gives one snapshot list in drif[0]. The other options pass the whole array
            // of per-time lists.
            if (lptLayer.TimeOption == 0 && drif != null)
                lptLayer.BindingDrifters(drif[0],cellIdx);
            else if (drif != null)
                lptLayer.BindingDrifters(drif,cellIdx);
            // Runs after all drifters are bound, so the 2DV check sees both the initial and the
            // current drifters.
            lptLayer.CheckDrifters2DV(timeIdx,cellIdx);

            // Recounts particles per cell and refreshes Volume from the drifters just bound.
            BindingData(ref lptLayer);
            layer = lptLayer;

            layer.Parameter = this;
            layer.Group = this.Group;
            layer.FixedLayer = true;
            layer.Model = lptLayer.Model;
            layer.TimeIdx = timeIdx;
            layer.Time = time;
            layer.IsLegendOn = true;
            return data == null ? null : data[0];
        }

        /// <summary>
        /// Build a 2DH layer based on f.
        /// </summary>
        /// <param name="layer">target EFDC_Layer object.</param>
        /// <param name="time">target time.</param>
        /// <param name="timeIdx">time index, overwrites time when non-negative.</param>
        /// <param name="lyrOpts">view options.</param>
        /// <returns></returns>
        public override void BuildLayer2DH(ref EFDC_Layer layer,// target EFDC_Layer object
            double time,                                        // target time              
            int timeIdx,                                        // time index, overwrites time when non-negative.
            LayerOptions lyrOpts)                               // view options
        {
            if ((ViewOpt & VIEW_2DH) == 0)
                return;
            
            m_lyrOpt = lyrOpts.LayerOption;
            m_clsOpt = lyrOpts.ClassOption;

            float time1 = lyrOpts.Level == null ? 0 : Utilities.ParseFlt(lyrOpts.Level.ToString());

            List<DrifterPosition>[] drif = GetData(time, lyrOpts.ClassOption, time1);

            if (time >= 0)
                timeIdx = m_out == null ? 0 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0)
                timeIdx = 0;

            // build the data layer
            if (layer == null)
            {
                layer = new LPTLayer(0,m_model);
                layer.Name = Name;
                layer.DataLoading += new System.EventHandler<EFDCDataEventArgs>(UpdateLayerData2DH);
            }
            LPTLayer lptLayer = (LPTLayer)layer;
            lptLayer.Depth = Depth;
            lptLayer.BotElv = BotElv;
            lptLayer.TimeIdx = timeIdx;
            lptLayer.Parameter = this;
            lptLayer.LayerOption = lyrOpts.LayerOption;
            lptLayer.TimeOption = lyrOpts.ClassOption;
            lptLayer.TimeLen = time1;
            // The IC binding here takes no cell list, so all initial drifters are bound.
            if (timeIdx == 0 || lptLayer.ShowIP)
                lptLayer.BindingDriftersIC();
            if (lptLayer.TimeOption == 0 && drif != null)
                lptLayer.BindingDrifters(drif[0]);
            else
                lptLayer.BindingDrifters(drif);
            BindingData(ref lptLayer);
            layer.Parameter = this;
            layer.Group = this.Group;
            layer.FixedLayer = true;
            layer.Model = lptLayer.Model;
            // LayerOption is stored here again, matching the LayerOption set on
            // lptLayer above.
            layer.LayerOption = lyrOpts.LayerOption;
            layer.IsLegendOn = true;

            if (layer != null)
            {
                // A name from the vertical-aggregation option and level replaces the default. If
                // the aggregation gives an empty name, the parameter name is kept.
                string LayerName = VerticalAggregation.LayerName(lyrOpts.LayerOption, m_model.Grid.KC, lyrOpts.Level);
                layer.Name = string.IsNullOrEmpty(LayerName) ? Name : LayerName;
            }
        }

        /// <summary>
        /// Build a 3D layer based on options.
        /// </summary>
        /// <param name="viewer">target View3D viewer.</param>
        /// <param name="layer">target EFDC_Layer object.</param>
        /// <param name="time">target time.</param>
        /// <param name="timeIdx">time index, overwrites time when non-negative.</param>
        /// <param name="lyrOpts">view options.</param>
        public override void BuildLayer3D(View3D viewer,        // target View3D viewer
                                                                // if null, do NOT call viewer.Draw() or viewer.DrawLayer()
               ref EFDC_Layer layer,                            // target EFDC_Layer object
               double time,                                     // target time              
               int timeIdx,                                     // time index, overwrites time when non-negative.
               LayerOptions lyrOpts,                            // view options
                int[] cellIdx = null)                           // cell list
        {
            if ((ViewOpt & VIEW_3D) == 0)
                return;

            m_lyrOpt = lyrOpts.LayerOption;
            m_clsOpt = lyrOpts.ClassOption;

            // As in the 2D builders, Level is read as a look-back length in hours.
            float time1 = lyrOpts.Level == null ? 0 : Utilities.ParseFlt(lyrOpts.Level.ToString());

            List<DrifterPosition>[] drif = GetData(time, lyrOpts.ClassOption, time1, cellIdx);

            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0)
                timeIdx = 0;

            // build the data layer
            if (layer == null)
            {
                layer = new LPTLayer(0,m_model);
                layer.Name = Name;
                // The 3D layer uses the 2DH data-loading handler.
                layer.DataLoading += new System.EventHandler<EFDCDataEventArgs>(UpdateLayerData2DH);
            }
            LPTLayer lptLayer = (LPTLayer)layer;
            lptLayer.Depth = Depth;
            lptLayer.BotElv = BotElv;
            lptLayer.TimeIdx = timeIdx;
            lptLayer.Parameter = this;
            lptLayer.LayerOption = lyrOpts.LayerOption;
            lptLayer.TimeOption = lyrOpts.ClassOption;
            lptLayer.TimeLen = time1;
            // The IC binding and the drifter binding below take no cell list, even though cellIdx
            // was passed to GetData.
            if (timeIdx == 0 || lptLayer.ShowIP)
                lptLayer.BindingDriftersIC();
            if (lptLayer.TimeOption == 0 && drif != null)
                lptLayer.BindingDrifters(drif[0]);
            else
                lptLayer.BindingDrifters(drif);
            
            // BindingData is not called here, so the layer's Data and the Volume field keep values
            // from an earlier build.
            layer.IsView3D = true;
            layer.Group = this.Group;
            layer.FixedLayer = true;
            layer.Model = lptLayer.Model;
            layer.IsLegendOn = true;
            // Rebuilds the layer's vertex buffers once the drifters are bound.
            lptLayer.UpdateVBO(viewer, false);
        }
        #endregion

        public void SetICDrifters(List<DrifterPosition> values, List<DrifterPosition> Drifters)
        {
            DrifterPosition drifter = new DrifterPosition(m_model, 2);
            if (values != null)
            {
                // IDs in values are 1-based, so ID k updates Drifters[k - 1]. IDs of 0 or past the
                // end of the list are ignored.
                for (int i = 0; i < values.Count; i++)
                {
                    int j = values[i].ID - 1;
                    if (j >= 0 && j < Drifters.Count)
                    {
                        DrifterPosition loc = Drifters[j];
                        // The stored cell index is made 0-based by subtracting 1. Example: L[0] =
                        // 57 becomes 56. Only position 0 of the target drifter changes.
                        loc.L[0] = values[i].L[0] - 1;
                        loc.X[0] = values[i].X[0];
                        loc.Y[0] = values[i].Y[0];
                        loc.Z[0] = values[i].Z[0];
                        loc.Volume[0] = values[i].Volume[0];
                    }
                }
            }
        }

        public float[][][] GetTSData(// Return a cell array from the time series file:(C/S:Cell)(K/F:Time)(NS/F:State)
            int timeIdxBegin,                       // start output index in results (uses timebegin=0 to get init. cond.)
            ref int timeIdxEnd,                     // end output index in results
            int timeOpt,
            float timeLen,
            int[] cellIdx = null)                   // cell list
        {
            int totalCellCount = m_model.Grid.LC;
            // The series has one row per listed cell, or one per grid cell when no list is given.
            int dim = cellIdx == null ? totalCellCount : cellIdx.Length;
            float[][][] data = null;
            double gridArea = 0;
            // One drifter list per time step from begin to end. If nothing is read, the method
            // gives null.
            List<DrifterPosition>[] drEntry = ((OutputLPT)m_out).ReadTSData(ID, timeIdxBegin, ref timeIdxEnd, m_diag);
            if (drEntry == null) 
                return null;
            int count = drEntry.Length;
            // Shaped [cell][time step][1], and every value starts at 0 before the sums below.
            ArrayResize.Resize3D<float>(ref data, dim, count, 1);
            if (m_diag != null)
                m_diag.Reset(count);
            for (int j = 0; j < count; j++)
            {
                for (int i = 0; i < dim; i++)
                {
                    // Without a cell list, row i is grid cell i.
                    int ICell = cellIdx == null ? i : cellIdx[i];
                    Cell c = m_model.Grid.Cells[ICell];
                    if (c != null)
                    {
                        if (ID == Parameters.LPT_Count && drEntry[j] != null)
                        {
                            for (int k = 0; k < drEntry[j].Count; k++)
                            {
                                int drfID = drEntry[j][k].ID - 1;
                                // Drifter cell indexes are 1-based in the file. After subtracting
                                // 1, they are compared with the cell's 0-based ID.
                                int cellIDX = drEntry[j][k].L[0] - 1;
                                
                                // A particle counts only if it lies in this cell, its drifter ID
                                // is in the module list, its cell index is above 0 and below the
                                // cell count, and both X and Y truncated to int are non-zero. So
                                // coordinates with magnitude below 1 are left out.
                                if (c.ID - 1 == cellIDX && drfID >= 0 && drfID < m_model.LPTModule.Drifters.Count && cellIDX > 0 && cellIDX < totalCellCount && (int)drEntry[j][k].X[0] != 0 && (int)drEntry[j][k].Y[0] != 0)
                                    data[i][j][0]++;
                            }
                        }
                        else if (drEntry[j] != null)
                        {
                            for (int k = 0; k < drEntry[j].Count; k++)
                            {
                                int drfID = drEntry[j][k].ID - 1;
                                int cellIDX = drEntry[j][k].L[0] - 1;
                                // The group index is taken inside the bounds test below, so a
                                // particle ID outside the drifter list is rejected before it
                                // reaches the indexer.
                                
                                if (c.ID - 1 == cellIDX && drfID >= 0 && drfID < m_model.LPTModule.Drifters.Count && cellIDX > 0 && cellIDX < totalCellCount && (int)drEntry[j][k].X[0] != 0 && (int)drEntry[j][k].Y[0] != 0)
                                {
                                    // The drifter's 1-based group number picks its group, whose
                                    // density the weight and density series use.
                                    int drfGrpID = m_model.LPTModule.Drifters[drfID].Group - 1;
                                    float vol = drEntry[j][k].Volume[0];
                                    // Abs keeps the cell area positive whatever sign PolyArea
                                    // returns.
                                    gridArea = System.Math.Abs(Geometry.PolyArea(c.X, c.Y));
                                    if (ID == Parameters.LPT_Thickness)
                                        data[i][j][0] += (float)(vol / gridArea * 1000);
                                    else if (ID == Parameters.LPT_Volume_Thickness)
                                        data[i][j][0] += (float)(vol / gridArea);
                                    else if (ID == Parameters.LPT_Weight)
                                        data[i][j][0] += (float)(m_model.LPTModule.DrifterGroup[drfGrpID].Density * vol / gridArea);
                                    else if (ID == Parameters.LPT_Volume)
                                        data[i][j][0] += vol;
                                    else if (ID == Parameters.LPT_Density)
                                        data[i][j][0] += (float)(m_model.LPTModule.DrifterGroup[drfGrpID].Density);
                                }
                            }
                        }
                    }
                }
                // Progress moves forward once per time step, after all cells of that step are
                // done.
                if (m_diag != null)
                    m_diag.UpdateText(count, j);
            }
            return data;
        }

        /// <summary>
        /// Get a time series data in cell or cell list at specific time range 
        /// from current open or memory cached model application (ApplicationData).
        /// </summary>
        /// <param name="timeIdxBegin">target begin time index.</param>
        /// <param name="timeIdxEnd">target end time index.</param>
        /// <param name="lyrOpts">view options.</param>
        /// <param name="cellIdx">target row: cell list, null for all cells from the stored data.</param>
        /// <param name="m_diag">IODiagnostic progress dialog.</param>
        /// <returns>time series data.</returns>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, // target begin time index
            ref int timeIdxEnd,                     // target end time index 
                                                    // Note the actual end time index retrieved from data
            LayerOptions lyrOpts,                   // view options array
            int[] cellIdx,                          // target row: cell list, null for all cells from the stored data
            IODiagnostic m_diag = null)             // IODiagnostic progress dialog
        {
            if (m_out == null)
                return null;

            float[][][] data = null;
            int count = timeIdxEnd - timeIdxBegin + 1;
            int dim = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            // This 3-state array is replaced by the result of GetTSData, which has one state per
            // value. It is only what is returned if the read does not run.
            ArrayResize.Resize3D<float>(ref data, dim, count, 3);

            // Time option 2 reads up to the last LPT time. Otherwise the read stops at the
            // requested end index.
            int timeIdxEnd1 = lyrOpts.TimeOption == 2 ? m_model.LPTModule.Times.Length - 1 : timeIdxEnd;
            // The read always starts at the first output index, so the series includes the initial
            // time whatever begin index was requested.
            int timeIdxBegin1 = 0;

            if (timeIdxBegin1 < 0)
                timeIdxBegin1 = 0;
            if (timeIdxBegin1 > timeIdxEnd1)
                timeIdxBegin1 = timeIdxEnd1;

            // The output is opened only if it was closed, and the finally block closes it only in
            // that case. This way the caller's open state is kept even when the read throws.
            bool isOpened = m_out != null ? m_out.IsOpened : false;
            if (m_out != null && !isOpened)
                m_out.Open();
            
            try
            {
                // read time series'
                data = GetTSData(timeIdxBegin1, ref timeIdxEnd1, lyrOpts.TimeOption, lyrOpts.TimeLen, cellIdx);
            }
            finally
            {
                if (m_out != null && !isOpened)
                    m_out.Close();
            }

            return data;
        }
    }
    #endregion

    public class ParticleCount : LagrangianParticleTracking
    {

        public ParticleCount(Model model) : base(model, Parameters.LPT_Count)
        {
            Name = "Particle Count (LPT)";
            Desc = "Particle count in each cell.";
            Abbr = "";

            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            // Unlike the base parameter, particle count can also be shown as time series and
            // profiles.
            ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override void BuildLayer2DH(ref EFDC_Layer layer,// target EFDC_Layer object
            double time,                    // target time              
            int timeIdx,                    // time index, overwrites time when non-negative.
            LayerOptions lyrOpts)           // view options
        {
            if ((ViewOpt & VIEW_2DH) == 0)
                return;

            m_lyrOpt = lyrOpts.LayerOption;
            m_clsOpt = lyrOpts.ClassOption;

            // The index is worked out before any read, because this override reads data only after
            // the initial time.
            if (time >= 0)
                timeIdx = m_out == null ? 0 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0)
                timeIdx = 0;

            List<DrifterPosition>[] drfData = null;
            // Data is read only after the initial record. Here the time option and length come
            // from TimeOption and TimeLen, not from the class option and level the base builders
            // use.
            if (timeIdx > 0)
                drfData = GetData(time, lyrOpts.TimeOption, lyrOpts.TimeLen);
            // The layer is built at the initial time or when data was read. If a later time
            // returns nothing, the caller's layer is left as it was.
            if (timeIdx == 0 || drfData != null)
            {
                LPTLayer lptLayer = (LPTLayer)layer; // build the data layer
                if (lptLayer == null)
                {
                    lptLayer = new LPTLayer(0,m_model);
                    lptLayer.DataLoading += new System.EventHandler<EFDCDataEventArgs>(UpdateLayerData2DH);
                }
                // At index 0 GetData is not called, so Depth and BotElv hold whatever the last
                // GetData call left.
                lptLayer.Depth = Depth;
                lptLayer.BotElv = BotElv;
                lptLayer.TimeIdx = timeIdx;
                lptLayer.Parameter = this;
                // A name the user changed is kept. Otherwise the layer shows the parameter name.
                if (!lptLayer.IsUserChanged)
                    lptLayer.Name = Name;
                lptLayer.LayerOption = lyrOpts.LayerOption;
                lptLayer.TimeOption = lyrOpts.TimeOption;
                lptLayer.TimeLen = lyrOpts.TimeLen;
                if (lptLayer.ShowIP || timeIdx == 0)
                    lptLayer.BindingDriftersIC();
                if (lptLayer.TimeOption == 0 && drfData != null)
                    lptLayer.BindingDrifters(drfData[0]);
                else if (drfData != null)
                    lptLayer.BindingDrifters(drfData);
                // Recounts particles per cell from the drifters just bound. At the initial time
                // these are only the initial-position drifters.
                BindingData(ref lptLayer);
                layer = lptLayer;
                
                layer.Parameter = this;
                layer.Group = this.Group;
                layer.FixedLayer = true;
                layer.Model = lptLayer.Model;

                layer.LayerOption = lyrOpts.LayerOption;
                layer.IsLegendOn = true;

            }
        }
    }
}
