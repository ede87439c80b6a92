/*
 * Supplies water-column quantities for plots and time series from model results. WaterColumn reads
 * values per class and per layer for one time step, and falls back to initial conditions at time
 * index 0 or below; the derived classes either point those initial conditions at a model module's
 * arrays or replace the read path with a per-cell one. GetTimeSeriesValues does most of the work.
 * It opens the parameter's output and OutputWS if they are closed, then walks the requested time
 * indices, calling GetLayeredValues (which calls GetValues) or GetPlanViewValues at each step, and
 * sets dry cells to NaN. Afterwards it closes only the files it opened itself.
 */
using System;
using System.Linq;
using EVRALIX.EFDC;
using System.Windows.Forms;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Base for parameters stored per class, per cell and per layer in the water-column output.
    /// Derived classes set their name, units, limits and class count in their constructors, after
    /// this constructor has run.
    /// </summary>
    public class WaterColumn : Parameter
    {
        /// <summary>
        /// The defaults set here are one class, one value per grid layer, a minimum of zero and the
        /// water-column output files. m_out and m_outHF keep the objects that the model results
        /// held when this constructor ran.
        /// </summary>
        public WaterColumn(Model model, Parameters id)
            : base(model, id)
        {
            Group = Group.WaterColumn;

            m_NC = 1;
            // KC is the grid layer count. EvaporationWC and RainfallWC reset this to 1 because
            // they hold a single value per cell.
            m_NK = model.Grid.KC;

            // A pair of unit entries that subclasses replace. Temperature, for example, pairs
            // Celsius with Fahrenheit.
            m_units = new Units[2] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };

            m_out = model.Results.OutputWC;
            m_outHF = model.Results.OutputHFWC;
            m_prefixNameHF = "WC";
            m_ValidMin = 0.0f; 
            m_3D = View3DType.VolumeWC;

            // View kinds are bit flags combined with OR. RainfallWC narrows this set to time
            // series, plan view and 3D.
            ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// The base parameter has no initial-condition store. At index 0 or below, GetValues
        /// therefore returns null unless a subclass overrides this method.
        /// </summary>
        public override float[][][] GetIC(int[] cellIdx = null)
        {
            return null;
        }
        /// <summary>
        /// Has nothing to write to. Subclasses with a module-backed initial condition override it.
        /// </summary>
        public override void SetIC(float[][][] values)
        {
            return;
        }

        #region Functions
        /// <summary>
        /// Returns values laid out as [class][selected cell position][layer]. A non-negative time
        /// is turned into an index through the output, so callers pass a negative time to use
        /// timeIdx as given.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] del = null;

            // get timeIdx, time is ignored if less than 0
            if (time >= 0.0)
            {
                // With no output file the index becomes -1, which sends the read to the
                // initial-condition branch below.
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            // Index 0 and negative indices mean the initial state, not a record in the output
            // file.
            if (timeIdx <= 0)
            {
                del = GetIC(cellIdx);
            }
            else if (timeIdx > 0 && m_out != null)
            {
                del = m_out.ReadData(ID, timeIdx, cellIdx);
            }

            return del;
        }

        /// <summary>
        /// Reduces the class dimension of GetValues to one [cell position][layer] array. It either
        /// picks one class (ClassOption counts from 1) or sums all classes when ClassOption is 0.
        /// </summary>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // A class number above the class count has no data, so the caller gets null instead of
            // an index error.
            if (lyrOpts.ClassOption > m_NC) return null;

            float[][][] cellValues = GetValues(time, timeIdx, cellIdx);

            // load input
            int cellCount = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            int cellIdx2;
            float[][] cellValue = null;
            // Allocated even when no values are read. If GetValues returns null, the array goes
            // back without any value written by this method.
            ArrayResize.Resize2D<float>(ref cellValue, cellCount, m_NK);

            if (cellValues != null)
            {
                for (int i = 0; i < cellCount; i++)
                {
                    cellIdx2 = cellIdx == null ? i : cellIdx[i];

                    // The cell is looked up by its grid index, but the input and output rows are
                    // addressed by position i in the selection.
                    Cell cell = m_model.Grid.Cells[cellIdx2];

                    // A fresh row for each cell, so layers below the cell's bottom layer keep the
                    // default zero.
                    cellValue[i] = new float[m_NK];

                    // KL is 1-based, so the loop starts at the cell's bottom active layer. For
                    // example, KL = 3 with KC = 5 fills k = 2 to 4 and leaves k = 0 and 1 at zero.
                    for (int k = cell.KL - 1; k < m_NK; k++)
                    {
                        if (lyrOpts.ClassOption > 0)
                        {
                            // A single chosen class is copied without a NaN check, so a missing
                            // value stays NaN in the result.
                            cellValue[i][k] += cellValues[lyrOpts.ClassOption - 1][i][k];
                        }
                        else if (m_NC > 0)
                        {
                            cellValue[i][k] = 0;

                            // loop to get all classes
                            for (int c = 0; c < m_NC; c++)
                            {
                                // NaN classes are skipped so that one missing class does not make
                                // the whole sum NaN. For example, 2, NaN and 3 sum to 5.
                                if (!float.IsNaN(cellValues[c][i][k]))
                                {
                                    cellValue[i][k] += cellValues[c][i][k];
                                }
                            }
                        }
                        else
                        {
                            // Reached only when ClassOption is 0 or negative and the class count
                            // is not positive. Only the first class is used.
                            if (!float.IsNaN(cellValues[0][i][k]))
                            {
                                cellValue[i][k] += cellValues[0][i][k];
                            }
                        }
                    }
                }
            }

            return cellValue;
        }

        /// <summary>
        /// Builds a [selected cell][time step][component] array for the time range. The ref
        /// timeIdxEnd is first clamped to the last stored time, then cut back to the last completed
        /// step if the loop stops early. Rows past the new count keep their allocated contents.
        /// Inside this method, m_diag means the parameter, not the field.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] data = null;
            // cellIdx must be non-null here, because its Length is read before any null checks on
            // it below.
            int numberOfSelectedCells = cellIdx.Length;
            int cellIdx2, timeIdx;
            float[][] conc = null;
            float[] depth = null;
            float[] bolv = null;
            float depth_local, bolv_local;
            // Records whether each output was already open, so the cleanup steps close only what
            // this call opened.
            bool isOutputOpened = false;
            bool isOutputWSOpened = false;

            OutputWS outputWS = m_model.Results.OutputWS;

            if (m_out != null)
            {
                isOutputOpened = m_out.IsOpened;
                if (!isOutputOpened)
                {
                    m_out.Open();
                }
            }
            if(outputWS!=null) isOutputWSOpened = outputWS.IsOpened;
            if (!isOutputWSOpened&&outputWS!=null) outputWS.Open();


            double[] times = null;
            if (m_out != null) times = m_out.ReadTimes(false, m_diag);            

            // Keeps the end within the stored times. For example, a request for 5 to 20 against 12
            // stored times becomes 5 to 11, which is 7 steps.
            timeIdxEnd = times == null ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length - 1);            

            // we already know times from NC file. So we should never get this when reading NC file
            if (times != null && timeIdxBegin >= times.Length)
            {
                if (m_out != null && !isOutputOpened) m_out.Close();
                if (!isOutputWSOpened&&outputWS!=null) outputWS.Close();
                return data;
            }

            int timeIdxCount = (timeIdxEnd - timeIdxBegin + 1);
            // Three components per cell and step. Branches that write only component 0 leave the
            // other two as allocated.
            ArrayResize.Resize3D<float>(ref data, numberOfSelectedCells, timeIdxCount, 3); // DAT file needs this array 

            // Times at the ends of the range go to the progress display. Without output times, the
            // model's start and end times are used instead.
            double timeBegin = times == null ? m_model.Timing.TBEGIN : times[timeIdxBegin];
            double timeEnd = times == null ? m_model.Timing.TEND : times[timeIdxEnd];

            if (m_diag != null) m_diag.Reset(timeIdxCount);

            // Clears the shared cancel flag so that a cancel from an earlier run does not stop
            // this one at once.
            Utilities.isEscape = false;

            for (int t = 0; t < timeIdxCount; t++)
            {
                timeIdx = timeIdxBegin + t;

                if (Utilities.AskToESC(Constants.MSG_ESC_TS) || Utilities.isEscape)
                {
                    // If the user cancels, the reported range is shortened. For example, a start
                    // of 5 cancelled at t = 3 gives timeIdxEnd = 7, so only steps 5 to 7 (rows 0
                    // to 2) are filled.
                    timeIdxCount = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                if (times == null) timeBegin = m_model.Timing.TBEGIN;
                else
                    timeBegin = times[timeIdx];

                // Depth per selected cell at this step. If it is null, each cell's stored Depth is
                // used in the checks below.
                depth = m_model.Results.GetWaterDepth(timeBegin, timeIdx, cellIdx);

                // we need bottom elevation for geometric aggregation
                if (lyrOpts.LayerOption == -3)
                {
                    bolv = m_model.Results.GetBottomElevation(timeBegin, timeIdx, cellIdx);
                }

                // For withdrawal, concentrations at the boundary cells of BCGroup are combined
                // into one value. That same value goes into component 0 of every selected cell.
                if (lyrOpts.LayerOption == -4)  // withdrawal
                {
                    int[] wcCells = GetBCCells(m_model, BCGroup);
                    // A time of -1 makes GetLayeredValues use timeIdx directly instead of looking
                    // it up again.
                    float[][] conc2 = GetLayeredValues(-1.0, timeIdx, lyrOpts, wcCells);
                    if (conc2 == null)
                    {
                        timeIdxCount = t;
                        timeIdxEnd = timeIdx - 1;
                        break;
                    }
                    float value = GetValue_Withdrawal(m_model, timeBegin, BCGroup, timeIdx, conc2);

                    for (int i = 0; i < numberOfSelectedCells; i++)
                    {
                        cellIdx2 = cellIdx == null ? i : cellIdx[i];
                        Cell cell = m_model.Grid.Cells[cellIdx2];
                        depth_local = depth == null ? cell.Depth : depth[i];

                        data[i][t][0] = value;

                        // deal with dry cell issue
                        for (int j = 0; j < data[i][t].Length; j++)
                        {
                            // A cell whose depth is at or below HOFF counts as dry, and every
                            // component for it at this step becomes NaN.
                            if (depth_local <= m_model.HOFF) data[i][t][j] = float.NaN;
                        }
                    }
                }
                else
                {
                    // The layered values for the selected cells. A null result ends the series at
                    // the previous step.
                    conc = GetLayeredValues(-1.0, timeIdx, lyrOpts, cellIdx);
                    
                    if (conc == null)
                    {
                        timeIdxCount = t;
                        timeIdxEnd = timeIdx - 1;
                        break;
                    }

                    for (int i = 0; i < numberOfSelectedCells; i++)
                    {
                        cellIdx2 = cellIdx == null ? i : cellIdx[i];
                        Cell cell = m_model.Grid.Cells[cellIdx2];
                        depth_local = depth == null ? cell.Depth : depth[i];
                        bolv_local = bolv == null ? cell.BELV : bolv[i];

                        // The whole row is replaced by the result of the vertical aggregation, so
                        // its length comes from AggregationWCbyCell rather than from the
                        // allocation above.
                        data[i][t] = VerticalAggregation.AggregationWCbyCell(m_model, cell, 
                                                                            lyrOpts.LayerOption, conc[i], 
                                                                            depth_local, bolv_local,                                                                            
                                                                            lyrOpts.Level);

                        // deal with dry cell issue
                        for (int j = 0; j < data[i][t].Length; j++)
                        {
                            if (depth_local <= m_model.HOFF) data[i][t][j] = float.NaN;
                        }
                    }
                }
                if (m_diag != null)
                    m_diag.UpdateText(timeIdxCount, t, timeBegin, timeEnd, false);
            }

            // Both outputs are closed only if they were closed when the call began.
            if (m_out != null && !isOutputOpened)
            {
                m_out.Close();
            }
            if (!isOutputWSOpened&&outputWS!=null) outputWS.Close();

            return data;
        }

        #endregion
    }
    /// <summary>
    /// Sediment stress, reported per cell as the sum over sediment classes of the X/Y vector
    /// magnitude from the output.
    /// </summary>
    public class BedLoadWC : WaterColumn               // only bedload at surface bed layer for now
    {
        /// <summary>
        /// Uses the Bed_Load identifier, so GetValues and the time lookup work on that parameter.
        /// The plan view reads its X and Y components instead.
        /// </summary>
        public BedLoadWC(Model model)
            : base(model, Parameters.Bed_Load)
        {
            Name = "Sediment Stress";
            Desc = "Magnitude of flow generated stress responsible for sediment transport";
            Abbr = "";
            m_editable = true;
            m_NC = 1;

            m_units = new Units[2] { new UnitMassFluxGramPerSec(), new UnitMassFluxGramPerSec() };

            m_ValidMax = 50.0f;
        }
        /// <summary>
        /// Returns a single row [0][cell position]. For time index 0 or below, nothing is read and
        /// the row is returned as allocated.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int cellCount = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] val = ArrayResize.New<float>(1, cellCount);

            if (timeIdx > 0)
            {
                float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);

                // Only layer index 0 of each class is used, for both components.
                float[][][] valX = m_out.ReadData(Parameters.Bed_LoadX, timeIdx, cellIdx);
                float[][][] valY = m_out.ReadData(Parameters.Bed_LoadY, timeIdx, cellIdx);

                if (valX == null || valY == null) return null;
                
                float velocity = 0;
                double velocityX, velocityY;

                for (int i = 0; i < cellCount; i++)
                {
                    // Dry cells, with depth at or below HOFF, become NaN instead of a magnitude.
                    if (depth != null && depth[i] <= m_model.HOFF) val[0][i] = float.NaN;
                    else
                    {
                        velocity = 0;
                        for (int s = 0; s < m_model.NSED; s++)
                        {
                            velocityX = valX[s][i][0];
                            velocityY = valY[s][i][0];

                            // The magnitude of each class is added up. For example, (3, 4) gives 5
                            // and (1, 0) gives 1, so two classes total 6.
                            velocity += (float)Math.Sqrt(Math.Pow(velocityX, 2) + Math.Pow(velocityY, 2));
                        }

                        val[0][i] = velocity;
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// Same loop as the base series, but the value is taken from the plan view. Only component
        /// 0 is set, and an output file must exist.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            if (m_out == null)
            {
                System.Windows.Forms.MessageBox.Show("Cannot find output file!", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return null;
            }

            float[][][] data = null;
            int numberOfSelectedCells = cellIdx.Length;
            int cellIdx2, timeIdx;
            float[][] conc = null;
            float[] h = null;
            float depth;

            OutputWS outputWS = m_model.Results.OutputWS;

            double[] times = null;

            // Times come from the model for this identifier. This path does not check the start
            // index against their length.
            times = m_model.GetTimes(ID, false);

            timeIdxEnd = times == null ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length - 1);            

            int timeIdxCount = (timeIdxEnd - timeIdxBegin + 1);
            ArrayResize.Resize3D<float>(ref data, numberOfSelectedCells, timeIdxCount, 3); // DAT file needs this array 

            double timeBegin = times == null ? m_model.Timing.TBEGIN : times[timeIdxBegin];
            double timeEnd = times == null ? m_model.Timing.TEND : times[timeIdxEnd];

            bool isOutputOpened = m_out != null ? m_out.IsOpened : false;
            if (m_out != null && !isOutputOpened)
            {
                m_out.Open();
            }

            bool isOutputWSOpened = outputWS != null && outputWS.IsOpened;
            if (outputWS != null && !isOutputWSOpened)
            {
                outputWS.Open();
            }


            if (m_diag != null) m_diag.Reset(timeIdxCount);

            Utilities.isEscape = false;

            for (int t = 0; t < timeIdxCount; t++)
            {
                timeIdx = timeIdxBegin + t;
                
                if (Utilities.AskToESC(Constants.MSG_ESC_TS) || Utilities.isEscape)
                {
                    timeIdxCount = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                timeBegin = times == null ? m_model.Timing.TBEGIN : times[timeIdx];
                h = m_model.Results.GetWaterDepth(timeBegin, timeIdx, cellIdx);

                // A missing depth ends the series at the previous step, just as a missing value
                // does.
                if (h == null)
                {
                    timeIdxCount = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                conc = GetPlanViewValues(-1.0, timeIdx, lyrOpts, cellIdx);
                
                if (conc == null)
                {
                    timeIdxCount = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }
                
                for (int i = 0; i < numberOfSelectedCells; i++)
                {
                    cellIdx2 = cellIdx == null ? i : cellIdx[i];
                    Cell cell = m_model.Grid.Cells[cellIdx2];
                    // h is non-null at this point because of the null check above.
                    depth = h == null ? 0 : h[i]; // we shouldn't need this since there is no water elevation radio button now...

                    // The plan-view value goes only into component 0. The other two components
                    // stay as allocated unless the cell is dry.
                    data[i][t][0] = conc[0][i];

                    // deal with dry cell issue
                    for (int j = 0; j < data[i][t].Length; j++)
                    {
                        if (depth <= m_model.HOFF) data[i][t][j] = float.NaN;
                    }
                }

                if (m_diag != null)
                    m_diag.UpdateText(timeIdxCount, t, timeBegin, timeEnd, true);
            }

            if (m_out != null && !isOutputOpened)
            {
                m_out.Close();
            }

            if (outputWS != null && !isOutputWSOpened)
            {
                outputWS.Close();
            }


            return data;
        }
    }

    /// <summary>
    /// Salinity as a single class. Its initial condition is stored in the model's salt module.
    /// </summary>
    public class Salinity : WaterColumn
    {
        public Salinity(Model model)
            : base(model, Parameters.Salinity)
        {
            Name = "Salinity";
            Desc = "Salinity";
            Abbr = "";
            m_editable = true;
            m_NC = 1;

            m_units = new Units[2] { new UnitSalinityPPT(), new UnitSalinityPPT() };

            m_ValidMax = 50.0f;
        }

        /// <summary>
        /// With no selection, the method returns the module's own array object, so changes to the
        /// result change the module. A selection gets a new outer array.
        /// </summary>
        public override float[][][] GetIC(int[] cellIdx = null)
        {
            if (cellIdx == null) return m_model.SaltModule.IC;

            float[][][] ics = new float[1][][];

            // load input
            int cellCount = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            int cellIdx2;
            ArrayResize.Resize3D<float>(ref ics, 1, cellCount, m_NK);

            // Rows are copied only when ISTOPT[1] is positive and the module has an initial
            // condition. Otherwise the allocated rows are returned.
            if (m_model.ISTOPT[1] > 0 && m_model.SaltModule.IC != null)
            {
                for (int i = 0; i < cellCount; i++)
                {
                    cellIdx2 = cellIdx == null ? i : cellIdx[i];
                    // Each assigned row is the module's own layer array for that grid cell, not a
                    // copy.
                    ics[0][i] = m_model.SaltModule.IC[0][cellIdx2];
                }
            }

            return ics;
        }
        public override void SetIC(float[][][] values)
        {
            m_model.SaltModule.IC = values;
        }
        /// <summary>
        /// Always writes class 0, because salinity has one class and clsIdx is not used.
        /// </summary>
        public override void UpdateCellLayerIC(float value, int clsIdx, int cellIdx, int lyrIdx)
        {
            m_model.SaltModule.IC[0][cellIdx][lyrIdx] = value;
        }
    }

    /// <summary>
    /// Temperature as a single class. Its initial condition is stored in the model's temperature
    /// module.
    /// </summary>
    public class Temperature : WaterColumn
    {
        public Temperature(Model model)
            : base(model, Parameters.Temperature)
        {
            Name = "Temperature";
            Desc = "Temperature";
            Abbr = "";
            m_editable = true;
            m_NC = 1;

            m_units = new Units[2] { new UnitTemperatureCelsius(), new UnitTemperatureFahrenheit() };

            // The lower limit is set below zero, unlike the base default of zero.
            m_ValidMin = -2.5f;
            m_ValidMax = 50.0f;
        }

        /// <summary>
        /// Same pattern as Salinity, but with no ISTOPT check. The module's initial-condition array
        /// must exist whenever a selection is passed.
        /// </summary>
        public override float[][][] GetIC(int[] cellIdx = null)
        {
            if (cellIdx == null) return m_model.TempModule.IC;

            float[][][] ics = new float[1][][];

            // load input
            int cellCount = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            int cellIdx2;
            ArrayResize.Resize3D<float>(ref ics, 1, cellCount, m_NK);

            for (int i = 0; i < cellCount; i++)
            {
                cellIdx2 = cellIdx == null ? i : cellIdx[i];
                ics[0][i] = m_model.TempModule.IC[0][cellIdx2];
            }

            return ics;
        }

        public override void SetIC(float[][][] values)
        {
            m_model.TempModule.IC = values;
        }
        public override void UpdateCellLayerIC(float value, int clsIdx, int cellIdx, int lyrIdx)
        {
            // Writes class 0 only. clsIdx is not used.
            m_model.TempModule.IC[0][cellIdx][lyrIdx] = value;
        }
    }

    /// <summary>
    /// Dye concentration with one class per dye in the dye module.
    /// </summary>
    public class Dye : WaterColumn
    {
        public Dye(Model model)
            : base(model, Parameters.Dye)
        {
            Name = "Dye";
            Desc = "Dye Concentration";
            m_editable = true;

            // check if this is travel time. RKDYE = 1000 for travel time simulation
            if (model.RKDYE == 1000)
            {
                Name = "Dye Travel Time";
                Desc = "Dye Travel Time";
                // Travel-time runs report values in days instead of the base concentration units.
                m_units = new Units[2] { new UnitTimeDay(), new UnitTimeDay() };
            }
            Abbr = "";
            // The class count follows the dye module, so ClassOption and the summing in
            // GetLayeredValues cover every dye.
            m_NC = m_model.DyeModule.NDYE;
        }
        /// <summary>
        /// Builds an initial condition for each dye class. A uniform class fills every cell and
        /// layer with its single value, and a non-uniform class takes rows from the module's
        /// spatial array.
        /// </summary>
        public override float[][][] GetIC(int[] cellIdx = null)
        {
            // load input
            int cellCount = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] ics = ArrayResize.New<float>(m_model.NDYE, cellCount, m_model.Grid.KC);

            for (int i = 0; i < m_model.DyeModule.NDYE; i++)
            {
                // ICFLAG 0 means the class has one value for all cells. Any other flag means a
                // per-cell spatial field.
                if (m_model.DyeModule.Classes[i].ICFLAG == 0)          // uniform IC
                {
                    for (int j = 0; j < cellCount; j++)
                    {
                        for (int k = 0; k < m_model.Grid.KC; k++)
                        {
                            ics[i][j][k] = m_model.DyeModule.Classes[i].IC;
                        }
                    }
                }
                else
                {
                    if (cellIdx == null)
                    {
                        // With no selection, the module's row array for this class is used itself,
                        // not a copy.
                        ics[i] = m_model.DyeModule.IC[i];
                    }
                    else
                    {
                        int cellIdx2;
                        for (int j = 0; j < cellCount; j ++)
                        {
                            cellIdx2 = cellIdx == null ? j : cellIdx[j];
                            ics[i][j] = m_model.DyeModule.IC[i][cellIdx2];
                        }
                    }
                }
            }

            return ics;
        }

        /// <summary>
        /// Only non-uniform classes take the new values. Uniform classes keep their single value in
        /// Classes[i].IC, and their entries in values are ignored.
        /// </summary>
        public override void SetIC(float[][][] values)
        {
            for (int i = 0; i < m_model.DyeModule.NDYE; i++)
            {
                if (m_model.DyeModule.Classes[i].ICFLAG != 0)  // set to non-uniform
                {
                    m_model.DyeModule.IC[i] = values[i];
                }
            }
        }
        public override void UpdateCellLayerIC(float value, int clsIdx, int cellIdx, int lyrIdx)
        {
            // Unlike Salinity and Temperature, the class index picks the dye.
            m_model.DyeModule.IC[clsIdx][cellIdx][lyrIdx] = value;
        }

        /// <summary>
        /// Renames the plan-view layer to the dye class name plus the layer-option text, unless the
        /// user has already renamed it.
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);

            if (layer != null && !layer.IsUserChanged)
            {
                string lyrOptStr = VerticalAggregation.LayerName(lyrOpts.LayerOption, m_model.Grid.KC, lyrOpts.Level);

                // ClassOption 0 (the sum of all dyes) is named after the first dye class.
                int dye = lyrOpts.ClassOption > 0 ? lyrOpts.ClassOption - 1 : 0;
                layer.Name = m_model.DyeModule.Classes[dye].Name + lyrOptStr;
            }
        }

        /// <summary>
        /// A specific dye switches the display units to that class's units before the base series
        /// is built. The summed option keeps the current units.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            if (lyrOpts.ClassOption != 0)
            {
                DisplayUnits = m_model.DyeModule.Classes[lyrOpts.ClassOption - 1].Units;
            }
            return base.GetTimeSeriesValues(timeIdxBegin, ref timeIdxEnd, lyrOpts, cellIdx, m_diag);
        }
    }

    public class ShellfishLarvae : WaterColumn
    {
        public ShellfishLarvae(Model model)
            : base(model, Parameters.SFL)
        {
            Name = "Shellfish Larvae";
            Desc = "Shellfish Larvae";
            Abbr = "";
            m_editable = true;
            m_NC = 1;
        }
        public override float[][][] GetIC(int[] cellIdx = null)
        {
            if (cellIdx == null) return m_model.SFLModule.IC;

            float[][][] ics = new float[1][][];

            // load input
            int cellCount = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            int cellIdx2;
            ArrayResize.Resize3D<float>(ref ics, 1, cellCount, m_NK);

            for (int i = 0; i < cellCount; i++)
            {
                cellIdx2 = cellIdx == null ? i : cellIdx[i];
                ics[0][i] = m_model.SFLModule.IC[0][cellIdx2];
            }

            return ics;
        }

        public override void SetIC(float[][][] values)
        {
            m_model.SFLModule.IC = values;
        }
        public override void UpdateCellLayerIC(float value, int clsIdx, int cellIdx, int lyrIdx)
        {
            m_model.SFLModule.IC[clsIdx][cellIdx][lyrIdx] = value;
        }
    }

    /// <summary>
    /// Lake evaporation rate, one value per cell. It is grouped with boundaries and read directly
    /// from the output, with no initial-condition fallback.
    /// </summary>
    public class EvaporationWC : WaterColumn
    {
        public EvaporationWC(Model model)
            : base(model, Parameters.Evaporation)
        {
            Name = "Evaporation";
            Desc = "Lake Evaporation Rate";
            Abbr = "E";

            this.Group = Group.Boundaries;

            m_NC = 1;
            // A single layer, because evaporation has no vertical structure.
            m_NK = 1;

            m_units = new Units[2] { new UnitSpeedMilimeterPerSecond(), new UnitSpeedInchPerSecond() };

            m_ValidMin = 0.0f;
        }

        /// <summary>
        /// Reads straight from the output at the resolved index, including index 0. If no output
        /// file exists, it shows a warning box and returns null.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (m_out == null)
            {
                System.Windows.Forms.MessageBox.Show("Cannot find output file!", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return null;
            }
            // get timeIdx, time is ignored if less than 0
            if (time >= 0.0)
            {
                // With m_out known to be non-null, this always asks the output for the index.
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            return m_out.ReadData(ID, timeIdx, cellIdx);
        }

        /// <summary>
        /// Same per-cell series as BedLoadWC: the plan-view value goes into component 0, and dry
        /// cells become NaN.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            if (m_out == null)
            {
                System.Windows.Forms.MessageBox.Show("Cannot find output file!", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return null;
            }

            float[][][] data = null;
            int numberOfSelectedCells = cellIdx.Length;
            int cellIdx2, timeIdx;
            float[][] conc = null;
            float[] h = null;
            float depth;

            OutputWS outputWS = m_model.Results.OutputWS;

            double[] times = null;

            times = m_model.GetTimes(ID, false);

            timeIdxEnd = times == null ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length - 1);

            int timeIdxCount = (timeIdxEnd - timeIdxBegin + 1);
            ArrayResize.Resize3D<float>(ref data, numberOfSelectedCells, timeIdxCount, 3); // DAT file needs this array 

            double timeBegin = times == null ? m_model.Timing.TBEGIN : times[timeIdxBegin];
            double timeEnd = times == null ? m_model.Timing.TEND : times[timeIdxEnd];

            bool isOutputOpened = m_out != null ? m_out.IsOpened : false;
            if (m_out != null && !isOutputOpened)
            {
                m_out.Open();
            }

            bool isOutputWSOpened = outputWS != null && outputWS.IsOpened;
            if (outputWS != null && !isOutputWSOpened)
            {
                outputWS.Open();
            }

            if (m_diag != null) m_diag.Reset(timeIdxCount);

            Utilities.isEscape = false;

            for (int t = 0; t < timeIdxCount; t++)
            {
                timeIdx = timeIdxBegin + t;

                if (Utilities.AskToESC(Constants.MSG_ESC_TS) || Utilities.isEscape)
                {
                    timeIdxCount = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                timeBegin = times == null ? m_model.Timing.TBEGIN : times[timeIdx];
                h = m_model.Results.GetWaterDepth(timeBegin, timeIdx, cellIdx);

                if (h == null)
                {
                    timeIdxCount = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                // The plan-view values come from the base implementation, using the single-layer
                // values from GetValues above.
                conc = GetPlanViewValues(-1.0, timeIdx, lyrOpts, cellIdx);

                if (conc == null)
                {
                    timeIdxCount = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                for (int i = 0; i < numberOfSelectedCells; i++)
                {
                    cellIdx2 = cellIdx == null ? i : cellIdx[i];
                    Cell cell = m_model.Grid.Cells[cellIdx2];
                    depth = h == null ? 0 : h[i]; // we shouldn't need this since there is no water elevation radio button now...

                    data[i][t][0] = conc[0][i];

                    // deal with dry cell issue
                    for (int j = 0; j < data[i][t].Length; j++)
                    {
                        if (depth <= m_model.HOFF) data[i][t][j] = float.NaN;
                    }
                }

                if (m_diag != null)
                    m_diag.UpdateText(timeIdxCount, t, timeBegin, timeEnd, true);
            }

            if (m_out != null && !isOutputOpened)
            {
                m_out.Close();
            }

            if (outputWS != null && !isOutputWSOpened)
            {
                outputWS.Close();
            }


            return data;
        }
    }

    /// <summary>
    /// Spatially averaged rain rate, one value per cell. It is grouped with boundaries and read
    /// directly from the output.
    /// </summary>
    public class RainfallWC : WaterColumn
    {
        public RainfallWC(Model model)
            : base(model, Parameters.Rainfall)
        {
            Name = "Rainfall";
            Desc = "Spatially Averaged Rain Rate";
            Abbr = "RP";

            this.Group = Group.Boundaries;

            m_NC = 1;
            m_NK = 1;

            m_units = new Units[2] { new UnitSpeedMillimeterPerDay(), new UnitSpeedInchPerDay() };

            m_ValidMin = 0.0f;
            // Limited to time series, plan view and 3D, since profile and vertical views have no
            // meaning for one layer.
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Same direct read as EvaporationWC. No initial-condition branch is used, and a missing
        /// output gives a warning box and null.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (m_out == null)
            {
                System.Windows.Forms.MessageBox.Show("Cannot find output file!", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return null;
            }

            // get timeIdx, time is ignored if less than 0
            if (time >= 0.0)
            {
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            return m_out.ReadData(ID, timeIdx, cellIdx);
        }

        /// <summary>
        /// Same per-cell series as EvaporationWC. The series ends at the last step before a missing
        /// depth, a missing value or a cancel.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            if (m_out == null)
            {
                System.Windows.Forms.MessageBox.Show("Cannot find output file!", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return null;
            }

            float[][][] data = null;
            int numberOfSelectedCells = cellIdx.Length;
            int cellIdx2, timeIdx;
            float[][] conc = null;

            float[] h = null;
            float depth;

            OutputWS outputWS = m_model.Results.OutputWS;

            double[] times = null;

            times = m_model.GetTimes(ID, false);

            timeIdxEnd = times == null ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length - 1);

            int timeIdxCount = (timeIdxEnd - timeIdxBegin + 1);
            ArrayResize.Resize3D<float>(ref data, numberOfSelectedCells, timeIdxCount, 3); // DAT file needs this array 

            double timeBegin = times == null ? m_model.Timing.TBEGIN : times[timeIdxBegin];
            double timeEnd = times == null ? m_model.Timing.TEND : times[timeIdxEnd];

            bool isOutputOpened = m_out != null ? m_out.IsOpened : false;
            if (m_out != null && !isOutputOpened)
            {
                m_out.Open();
            }
            bool isOutputWSOpened = outputWS != null && outputWS.IsOpened;
            if (outputWS != null && !isOutputWSOpened)
            {
                outputWS.Open();
            }

            if (m_diag != null) m_diag.Reset(timeIdxCount);

            Utilities.isEscape = false;

            for (int t = 0; t < timeIdxCount; t++)
            {
                timeIdx = timeIdxBegin + t;

                if (Utilities.AskToESC(Constants.MSG_ESC_TS) || Utilities.isEscape)
                {
                    timeIdxCount = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                timeBegin = times == null ? m_model.Timing.TBEGIN : times[timeIdx];
                h = m_model.Results.GetWaterDepth(timeBegin, timeIdx, cellIdx);

                if (h == null)
                {
                    timeIdxCount = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                // A time of -1 makes the plan view use timeIdx as given.
                conc = GetPlanViewValues(-1.0, timeIdx, lyrOpts, cellIdx);

                if (conc == null)
                {
                    timeIdxCount = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                for (int i = 0; i < numberOfSelectedCells; i++)
                {
                    cellIdx2 = cellIdx == null ? i : cellIdx[i];
                    Cell cell = m_model.Grid.Cells[cellIdx2];
                    depth = h == null ? 0 : h[i]; // we shouldn't need this since there is no water elevation radio button now...

                    data[i][t][0] = conc[0][i];

                    // deal with dry cell issue
                    for (int j = 0; j < data[i][t].Length; j++)
                    {
                        if (depth <= m_model.HOFF) data[i][t][j] = float.NaN;
                    }
                }

                if (m_diag != null)
                    m_diag.UpdateText(timeIdxCount, t, timeBegin, timeEnd, true);
            }

            if (m_out != null && !isOutputOpened)
            {
                m_out.Close();
            }

            if (outputWS != null && !isOutputWSOpened)
            {
                outputWS.Close();
            }

            return data;
        }
    }
}
