/*
 * Finds the result files of an EFDC run in the model's work path, builds one reader per file
 * found, and answers queries about the result timeline, water depth, bottom and water elevation,
 * water column values and restart state. CheckOutput is meant to run first: it sets the readiness
 * flags, builds the readers and loads the time array from the water depth output. Later calls
 * check those flags and open a reader only when it is closed, then close it again so the caller's
 * open or closed state is kept. Time arguments are matched to snapshot indices with a tolerance.
 * When a result file is absent or a snapshot is missing, the code falls back to static grid
 * values.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Holds the readers and flags for one model's result set, plus the time axis taken from the
    /// water depth output. Model and m_model are the same object, set in the constructor.
    /// </summary>
    public class EFDC_Results
    {
        #region MEMBERS

        /// <summary>
        /// Set in the constructor together with m_model. Public methods read from Model and m_model
        /// interchangeably, so changing one field without the other splits which model they query.
        /// </summary>
        public Model Model;

        /// <summary>
        /// Stores the results time array
        /// </summary>
        public double[] Times;

        /// <summary>
        /// Reader for the water depth result file. It is created in CheckOutput only when the file
        /// exists, and it is the source of Times. Methods guarded by IsOutputWSReady assume it is
        /// not null.
        /// </summary>
        public OutputWS OutputWS;

        public OutputVel OutputVel;

        /// <summary>
        /// Reader for the water column result file. It supplies bottom elevation and ice thickness
        /// and is created in CheckOutput only when the file exists.
        /// </summary>
        public OutputWC OutputWC;

        public OutputWQ OutputWQ;

        public OutputBC OutputBC;

        public OutputBedOrg OutputBedORG;

        public OutputSD OutputSD;

        public OutputRPEM OutputRPEM;

        public OutputBedZLJ OutputBedZLJ;

        public OutputLPT OutputLPT;

        /// <summary>
        /// Not assigned anywhere in this class. When it is null, the HF depth and elevation methods
        /// build a short-lived reader for each call instead.
        /// </summary>
        public OutputHF_HYD OutputHFHYD;

        public OutputHF_WC OutputHFWC;

        public OutputHF_WQ OutputHFWQ;

        public OutputSHF OutputSHF;

        public OutputArray OutputArray;

        // external flags determining if the 
        // output files exist or not
        public bool IsOutputWSReady;
        public bool IsOutputVelReady;
        public bool IsOutputWCReady;
        public bool IsOutputWQReady;
        public bool IsOutputBcReady;
        public bool IsOutputBedReady;
        public bool IsOutputSDReady;
        public bool IsOutputRPEMReady;
        public bool IsOutputSedZLJReady;
        /// <summary>
        /// Set by CheckOutput from the presence of the restart file. No reader is built for that
        /// file here.
        /// </summary>
        public bool IsOutputWQWCRSTReady;
        public bool IsOutputSHFReady;
        /// <summary>
        /// Guards OutputLPT. CheckOutput sets it from the existence of the LPT result file.
        /// </summary>
        public bool IsOutputDrifterReady;
        public bool IsOutputArrayReady;

        public bool IsReady;


        /// <summary>
        /// Duration of comparison
        /// </summary>
        public double m_begin;
        /// <summary>
        /// Together with m_begin, this starts as the model's TBEGIN and TEND. CheckOutput then
        /// narrows the pair to the span of the result times, or sets both to 0 when no times were
        /// read.
        /// </summary>
        public double m_end;

        /// <summary>
        /// Number of time steps
        /// </summary>
        public int Count
        {
            // Returns 0 rather than throwing while Times is still null, for example before
            // CheckOutput has read any times.
            get
            {
                if (Times != null)
                    return Times.Length;
                return 0;
            }
        }
        #endregion

        #region PROTECTED MEMBERS

        /// <summary>
        /// Same reference as Model. Tolerance lookups and grid access in several methods go through
        /// this field.
        /// </summary>
        protected Model m_model;

        protected string m_filename;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Takes the model and copies its timing bounds. It opens no files; CheckOutput must be
        /// called to find and read outputs.
        /// </summary>
        public EFDC_Results(Model model)
        {
            m_filename = string.Empty;
            Model = model;
            m_model = model;
            // With a null model, m_begin and m_end keep their default of 0, and methods that use
            // the model will throw until a model is supplied.
            if (m_model != null)
            {
                m_begin = model.Timing.TBEGIN;
                m_end = model.Timing.TEND;
            }
        }
        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Clears every readiness flag. After this call the flag-guarded methods return their empty
        /// or fallback results until CheckOutput sets the flags again. IsReady and the reader
        /// objects are left as they are.
        /// </summary>
        public virtual void UpdateCellIndices()
        {
            IsOutputWSReady = false;
            IsOutputVelReady = false;
            IsOutputWCReady = false;
            IsOutputWQReady = false;
            IsOutputBcReady = false;
            IsOutputBedReady = false;
            IsOutputSDReady = false;
            IsOutputRPEMReady = false;
            IsOutputSedZLJReady = false;
            IsOutputWQWCRSTReady = false;
            IsOutputSHFReady = false;
            IsOutputDrifterReady = false;
            IsOutputArrayReady = false;
        }

        /// <summary>
        /// The time stamp of first time step
        /// </summary>
        public double TimeBegin
        {
            // NaN rather than an exception signals that no times are loaded. CheckOutput reads
            // this value only after checking that Times is not null.
            get
            {
                if (Times == null || Times.Length == 0)
                    return double.NaN;
                else
                    return Times[0];
            }
        }
        /// <summary>
        /// The time stamp of the last time step
        /// </summary>
        public double TimeEnd
        {
            // Like TimeBegin, this gives NaN for a missing or empty time array. Otherwise it gives
            // the final snapshot time.
            get
            {
                if (Times == null || Times.Length == 0)
                    return double.NaN;
                else
                    return Times[Times.Length - 1];
            }
        }
        /// <summary>
        /// Returns the index of the entry in the sorted times array closest to time, or 0 when the
        /// array is null or empty.
        /// </summary>
        public int FindTime(double[] times, double time, double tol = 1.0)
        {
            if (times == null || times.Length == 0)
                return 0;

            // The tolerance is divided by Constants.MinInDay before it is handed to the comparer,
            // so tol and the times are in different units. TimeIndex passes the model's
            // TimeArray.Tolerance here.
            TimeComparer tc = new TimeComparer(tol / Constants.MinInDay);
            int idx = Array.BinarySearch(times, time, tc);
            // A negative result from Array.BinarySearch is the bitwise complement of the insertion
            // point. Taking the complement gives the first element greater than time, or
            // times.Length when time lies past the end.
            if (idx < 0)
                idx = ~idx;
            if (idx > times.Length - 1)
                idx = times.Length - 1;

            // The search may land on the element just after time, so the element before it is
            // checked too. For example, with times {0, 1, 2} and time 1.4 and no comparer match,
            // the insertion point is 2 with distance 0.6. times[1] has distance 0.4, so the method
            // returns 1.
            double d = Math.Abs(times[idx] - time);
            if (idx > 0 && Math.Abs(times[idx - 1] - time) < d)
                idx--;
            return idx;
        }
        /// <summary>
        /// Linear scan that returns the last index whose time does not exceed time by more than
        /// 1e-06. It returns 0 for a null or empty array.
        /// </summary>
        public int FindTime2(double[] times, double time)
        {
            int a = 0;

            if (times == null || times.Length == 0)
                return 0;

            for (a = 0; a < times.Length; a++)
            {
                // Stops at the first entry that lies clearly after time. The tolerance of 1e-06
                // keeps an entry equal to time, up to rounding, on the not-after side.
                if (times[a] - time > 1e-06)
                    break;
            }
            // Steps back from the first later entry. For times {0, 1, 2}: time 1.5 stops at 2 and
            // returns 1, time 5 runs off the end at 3 and returns 2, and time -1 stops at 0 and
            // gives -1, which is then clamped to 0.
            a--;
            if (a > times.Length - 1)
                a = times.Length - 1;
            if (a < 0)
                a = 0;

            return a;
        }

        /// <summary>
        /// Converts a time to a snapshot index in Times. A caller that already knows a likely index
        /// passes it as timeIdx, which avoids a search when that index matches. It returns -1 when
        /// no times are loaded.
        /// </summary>
        public int TimeIndex(double time, int timeIdx = -1)
        { 
            if (Times == null || Times.Length == 0)
                return -1;

            if (timeIdx >= 0 && timeIdx < Times.Length)
            {
                // The hint is accepted only if its snapshot lies within the model's time tolerance
                // of the requested time. Otherwise the method falls through to the nearest-time
                // search.
                if (Math.Abs(Times[timeIdx] - time) <= m_model.Manager.TimeArray.Tolerance)
                {
                    return timeIdx;
                }
            }
            return FindTime(Times, time, this.Model.Manager.TimeArray.Tolerance);
        }

        /// <summary>
        /// Read all the time stamps of the result time sries
        /// <param name="force">Indicates whether the data has to read if does not
        /// exist in memory already</param>
        /// </summary>
        public bool ReadTimes(bool forced = false, IODiagnostic diag = null)
        {
            // Refreshes Times from the water depth reader. It returns false without touching Times
            // when that output was not found.
            if (!IsOutputWSReady)
                return false;

            var output = this.OutputWS;
            // The reader's open state is recorded so that an output the caller already has open
            // stays open after the read.
            bool wasOpened = output.IsOpened;
            if (!wasOpened)
                output.Open(false);

            Times = output.ReadTimes(forced, diag);

            if (!wasOpened)
                output.Close();

            // True only when at least one snapshot time was read. This line assumes the reader
            // returned an array rather than null.
            return (Times.Length != 0);
        }

        /// <summary>
        /// Smallest positive gap between consecutive snapshot times. It returns NaN when fewer than
        /// two times are loaded.
        /// </summary>
        public double GetMinTimeStep()
        {
            int n;
            if (Times == null || Times.Length < 2)
                return double.NaN;
            n = Times.Length;
            double dt;
            double dtMin = double.MaxValue;
            for (int i = 1; i < n; i++)
            {
                dt = Times[i] - Times[i - 1];
                // Zero and negative gaps, such as repeated or out-of-order times, are skipped. For
                // {0, 0.5, 0.5, 1.25} the gaps are 0.5, 0 and 0.75, so the result is 0.5. If every
                // gap is non-positive, double.MaxValue comes back.
                if (dt > 0 && dtMin > dt)
                    dtMin = dt;
            }
            return dtMin;
        }

        /// <summary>
        /// Read the water depth of a cell at a time index
        /// </summary>
        /// <param name="timeIdx"></param>
        /// <returns></returns>
        public float ReadWaterDepthCell(int timeIdx, int cellIdx)
        {
            // Reads one cell's depth at a snapshot index directly, with no time matching or
            // fallback to grid depths. It gives NaN when there is no model or no water depth
            // output.
            if (this.Model == null || !IsOutputWSReady)
                return float.NaN;
            
            var timesLen = this.Times.Length;

            var wsOutput = this.OutputWS;
            // Opened and closed only when the caller had not already opened the reader. This keeps
            // repeated calls inside an outer open and close cheap.
            bool wasOpenWS = wsOutput.IsOpened;
            if (!wasOpenWS)
                wsOutput.Open();
            float value = wsOutput.ReadCellData(timeIdx, cellIdx);
            if (!wasOpenWS)
                wsOutput.Close();

            return value;
        }
        /// <summary>
        /// Get water depths for cells at a specific time
        /// </summary>
        /// <param name="time">EFDC morphological time. (if negative, timeIdx will be used)</param>
        /// <param name="timeIdx"> the index of time in the results output file</param>
        /// <param name="cells"></param>
        /// <param name="force"></param>
        /// <returns>values at required cells for time t</returns>
        public float[] GetWaterDepth(double time, int timeIdx, int[] cellIdx = null, bool force = false)
        {
            int cell_idX;
            // LC is the full grid cell count when no subset is given. Otherwise it is the subset
            // size, and entry i of the result belongs to cell cellIdx[i].
            int LC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[] depths = new float[LC];

            // First settles which snapshot to read. An index past the end is clamped to the last
            // snapshot. A non-negative time overrides an index that is out of range or whose
            // snapshot is farther from time than the tolerance.
            if (Times == null)
                timeIdx = 0;
            else if (timeIdx >= Times.Length)
                timeIdx = Times.Length - 1;
            else
            {
                if (time >= 0)
                {
                    if (!Utilities.IsBetween(timeIdx, 0, Times.Length))
                        timeIdx = TimeIndex(time);
                    else
                        timeIdx = Math.Abs(Times[timeIdx] - time) > m_model.Manager.TimeArray.Tolerance ? TimeIndex(time, -1) : timeIdx;
                }

                if (timeIdx > Times.Length)
                    timeIdx = Times.Length - 1;
            }

            // Index 0, a negative index (possible when time is negative) and a missing water depth
            // output all fall back to the static depths stored on the grid cells.
            if (timeIdx <= 0 || !IsOutputWSReady)
            {
                for (int i = 0; i < LC; i++)
                {
                    cell_idX = (cellIdx == null) ? i : cellIdx[i];
                    depths[i] = m_model.Grid.Cells[cell_idX].Depth;
                }
            }
            else
            {
                var output = this.OutputWS;
                bool wasOpen = output.IsOpened;
                if (!wasOpen)
                    output.Open();

                // A snapshot the file does not contain yields null rather than grid depths. The
                // reader is closed first so that this early return does not leave it open.
                if (timeIdx >= output.SnapShots)
                {
                    if (!wasOpen)
                        output.Close();
                    return null;
                }

                float[][][] value = null;

                // For all cells, the whole field is read and the first layer of each cell is
                // copied. For a subset, the reader returns just those cells, and that array
                // replaces the one allocated above.
                if (cellIdx == null)
                {
                    value = output.ReadData(Parameters.WaterDepth, timeIdx);
                    for (int i = 0; i < LC; i++)
                        depths[i] = value[0][i][0];
                }
                else
                {
                    depths = output.ReadCellData(timeIdx, cellIdx);
                }

                if (!wasOpen)
                    output.Close();
            }

            // When ice is active in the model and water column results exist, the ice thickness of
            // each cell, scaled by the ice module's RHOI divided by 999.8426, is added to the
            // depth. A null ice read leaves the depths as they are.
            if (m_model.IsIceOn && m_model.WithIce && IsOutputWSReady)
            {
                var wcOut = m_model.Results.OutputWC;
                var wasOpen = wcOut.IsOpened;
                if (!wasOpen)
                    wcOut.Open();
                var icevals = wcOut.ReadData(Parameters.IceThickness, timeIdx, cellIdx);
                if (!wasOpen)
                    wcOut.Close();

                if (icevals != null)
                {
                    for (int c = 0; c < LC; c++)
                        depths[c] += (float)(icevals[0][c][0] * m_model.IceModule.RHOI / 999.8426);
                }
            }

            return depths;

        }


        /// <summary>
        /// Get the Bottom elevations of HF hydrodynamic output
        /// </summary>
        /// <param name="time"></param>
        /// <param name="timeIdx"></param>
        /// <param name="isub"> Subtime index, > 0</param>
        /// <param name="cell"></param>
        /// <returns> the depths of input cell</returns>
        public float GetBottomElevatioHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            // When the snapshot index is 0 or negative, the cell's grid bottom elevation is used.
            // cell.ID is one-based, hence the - 1 when indexing the grid. The cell argument is
            // required despite its default of null.
            float value = 0;
            if (timeIdx <= 0)// hydro file does not have 3-D values
                value = m_model.Grid.Cells[cell.ID - 1].BELV;
            else
            {
                // The HF file name joins the HF prefix, the parameter name and the sub-time number
                // isub + 1 padded to four digits, so isub 0 gives a name ending in 0001.
                string phf = Path.Combine(m_model.WorkPath, Constants.FILE_HF_PREFIX + 
                    string.Format("{0}{1}", Parameters.Bottom_Elevation.ToString(), (isub + 1).ToString("D4")));
                if (!File.Exists(phf))
                    return m_model.Grid.Cells[cell.ID - 1].BELV;

                OutputHF_HYD hfOut = this.OutputHFHYD;
                // An existing OutputHFHYD is used as it is, whatever file phf names. Only when it
                // is null is a reader built for phf, and that reader is used for this call only
                // and is not stored in the field.
                if (hfOut == null)
                {
                    hfOut = new OutputHF_HYD(m_model, phf);
                }

                bool wasOpen = hfOut.IsOpened;
                if (!wasOpen) hfOut.Open();
                value = hfOut.ReadDataHF(Parameters.Bottom_Elevation, timeIdx, nPts, iPt, cell)[0][0];
                if (!wasOpen) hfOut.Close();
            }
            return value;
        }

        /// <summary>
        /// Get the water depths based on the hydrodynamics of HF results
        /// </summary>
        /// <param name="time"></param>
        /// <param name="timeIdx"></param>
        /// <param name="isub">sub-time index, is > 0</param>
        /// <param name="nPts"></param>
        /// <param name="iPt"></param>
        /// <param name="cell"></param>
        /// <returns>the depths of input cell</returns>
        public float GetWaterDepthHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            // Mirrors GetBottomElevatioHF but returns water depth. It falls back to the cell's
            // grid Depth when the index is 0 or less or when the HF file does not exist.
            float value = 0;
            if (timeIdx <= 0)// hydro file does not have 3-D values
                value = m_model.Grid.Cells[cell.ID - 1].Depth;
            else
            {
                string phf = Path.Combine(m_model.WorkPath, Constants.FILE_HF_PREFIX + 
                    string.Format("{0}{1}", Parameters.WaterDepth.ToString(), (isub + 1).ToString("D4")));
                if (!File.Exists(phf))
                    return m_model.Grid.Cells[cell.ID - 1].Depth;

                OutputHF_HYD hfOut = this.OutputHFHYD;
                if (hfOut == null)
                {
                    hfOut = new OutputHF_HYD(m_model, phf);
                }
                
                bool wasOpen = hfOut.IsOpened;
                // Unlike the bottom elevation variant, this opens the reader with true.
                if (!wasOpen) hfOut.Open(true);

                float[][] data = null;
                data = hfOut.ReadDataHF(Parameters.WaterDepth, timeIdx, nPts, iPt, cell);

                // A null read leaves value at 0, so this method can return a zero depth rather
                // than the grid depth.
                if (data != null)
                    value = data[0][0];

                if (!wasOpen) hfOut.Close();
            }
            return value;
        }

        public float[][] GetTSWaterDepth(int timeIdxBegin = -1, int timeIdxEnd = -1, int[] cellIdx = null)
        {
            if (this.Model == null || !IsOutputWSReady)
                return null;

            // A negative begin means the first snapshot, and a negative or too-large end means the
            // last. For example, begin 2 and end 5 give ntimes 4, covering indices 2 through 5.
            if (timeIdxBegin < 0) timeIdxBegin = 0;
            if (timeIdxEnd < 0) timeIdxEnd = Times.Length - 1;
            if (timeIdxEnd >= Times.Length) timeIdxEnd = Times.Length - 1;
            long ntimes = timeIdxEnd - timeIdxBegin + 1;

            var wsOut = this.OutputWS;
            bool wasOpenWS = wsOut.IsOpened;
            if (!wasOpenWS) wsOut.Open();

            // The result is laid out as [time][cell], with each row coming from ReadCellData for
            // the given cells. GetTSBottom uses the opposite order.
            float[][] values = new float[ntimes][];

            Utilities.isEscape = false;
            for (int t = 0; t < ntimes; t++)
            {
                // The escape flag is reset before the loop so that only a new escape request stops
                // it. Rows after the stop stay null, because the array was sized before reading
                // began. The narrowed ntimes and timeIdxEnd are local and do not reach the caller.
                if (Utilities.AskToESC() || Utilities.isEscape)
                {
                    ntimes = t;
                    timeIdxEnd = t + timeIdxBegin - 1;
                    break;
                }
                values[t] = wsOut.ReadCellData(timeIdxBegin + t, cellIdx);
            }
            if (!wasOpenWS) wsOut.Close();

            return values;
        }
        /// <summary>
        /// Overall, any element index is zero-based, while the original index are one-based 
        /// Get bottom elevations for cells at some time: if the result have Sed bed, read it from the file,
        /// otherwise, get it from the Grid
        /// </summary>
        /// <time float="time"></param>
        /// <timeIdx>Time step index of the result</param>
        /// <param name="cells"></param>
        /// <returns>the values of input cells</returns>
        public float[] GetBottomElevation(double time, int timeIdx, int[] cellIdx = null, bool force = false)
        {
            float[] elevations = null;
            // The array is allocated up front, so the grid fallback fills it and a null sediment
            // read returns it still filled with zeros.
            int LC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;          
            elevations = new float[LC];
         
            try
            {
                if (IsOutputWCReady)
                {
                    OutputWC output = this.OutputWC;
                    if (output != null)
                    {
                        bool wasOpen = output.IsOpened;
                        if (!wasOpen)
                            output.Open();

                        // A non-negative time is resolved against the water column output's own
                        // time axis, with timeIdx as the hint. That axis can differ from Times.
                        if (time >= 0)
                            // identify the time index as the output may have sediment, otherwise the elevations will stay the same
                            timeIdx = output.TimeIndex(time, timeIdx);

                        // Snapshot 0 or a negative index skips the file and uses the grid
                        // bathymetry below.
                        if (timeIdx > 0) //hydrostatic results have only 1 timeframe, use the bathymetry
                        {
                            // The bed is read from the file only when the output carries sediment
                            // or the model's TopoFlag is positive. Otherwise the bottom is assumed
                            // unchanged and taken from the grid.
                            if (output.HasSediment || m_model.TopoFlag > 0)
                            {
                                float[][][] value = null;
                                // As in GetWaterDepth, the whole field is read for all cells, and
                                // only the requested cells are read for a subset. Each entry takes
                                // the first value of its cell.
                                if (cellIdx == null)
                                    value = output.ReadData(Parameters.Bottom_Elevation, timeIdx, cellIdx);
                                else
                                    value = output.ReadCellData(Parameters.Bottom_Elevation, timeIdx, cellIdx);

                                if (value != null)
                                {
                                    int len = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                                    elevations = new float[len];
                                    for (int i = 0; i < len; i++)
                                        elevations[i] = value[0][i][0];
                                }
                                if (!wasOpen)
                                    output.Close();
                                return elevations;
                            }
                            else
                            {
                                if (!wasOpen)
                                    output.Close();
                                // if the output file has no sediment 
                            }
                        }
                        if (!wasOpen)
                            output.Close();
                    }
                }

                // Fallback path: each requested cell's grid BELV, where cellIdx entries are
                // zero-based grid indices.
                for (int i = 0; i < LC; i++)
                {
                    int cell_idx = (cellIdx == null) ? i : cellIdx[i];
                    elevations[i] = m_model.Grid.Cells[cell_idx].BELV;
                }
                return elevations;
            }
            catch
            {
                // Any exception in reading or indexing is swallowed and reported as null. Callers
                // that index the result directly must handle this.
                return null;
            }
         }

        /// <summary>
        /// Get time series of bottom elevations: as cells index
        /// </summary>
        /// <param name="time"></param>
        /// <param name="timeIdx"></param>
        /// <param name="cells"></param>
        /// <returns>the values of input cells</returns>
        public float[][][] GetTSBottom(int timeIdxBegin, ref int timeIdxEnd, int[] cellIdx = null)
        {
            // Result layout is [cell][time][0]. timeIdxEnd is passed by ref so that, after an
            // escape, the caller learns the last index actually filled.
            float[][][] elevations = null;
            try
            {

                if (IsOutputWCReady)
                {
                    var output = this.OutputWC;
                    bool wasOpen = output.IsOpened;
                    if (!wasOpen)
                        output.Open();

                    // The cell count comes from the water column reader's LC here, but from the
                    // grid's LC in the branch without that output.
                    int LC = (cellIdx == null) ? output.LC : cellIdx.Length;
                    int times = (timeIdxEnd - timeIdxBegin + 1);
                    // The full block is allocated before reading. After an escape, the unread time
                    // slots keep their allocated zero values.
                    ArrayResize.Resize3D(ref elevations, LC, times, 1);

                    float[][][] values = null;
                    Utilities.isEscape = false;
                    for (int t = 0; t < times; t++)
                    {
                        int k = timeIdxBegin + t;

                        // On escape, timeIdxEnd becomes k - 1, the last index read. For example,
                        // begin 10 with a stop at t = 3 leaves 10 through 12 read and timeIdxEnd
                        // set to 12.
                        if (Utilities.AskToESC() || Utilities.isEscape)
                        {
                            times = t;
                            timeIdxEnd = k - 1;
                            break;
                        }

                        // Without sediment in the output, no file read happens, and every time
                        // step repeats the grid BELV of each cell.
                        if (output.HasSediment)
                        {
                            values = output.ReadCellData(Parameters.Bottom_Elevation, k, cellIdx);
                        }

                        for (int i = 0; i < LC; i++)
                        {
                            if (output.HasSediment)
                            {
                                elevations[i][t][0] = values[0][i][0];
                            }
                            else
                            {
                                int cell_idx = (cellIdx == null) ? i : cellIdx[i];
                                elevations[i][t][0] = m_model.Grid.Cells[cell_idx].BELV;
                            }
                        }
                    }
                    if (!wasOpen)
                        output.Close();
                }
                else
                {
                    // With no water column output, the grid bottom elevation is copied into every
                    // time slot for each cell.
                    int LC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                    int times = (timeIdxEnd - timeIdxBegin + 1);
                    ArrayResize.Resize3D(ref elevations, LC, times, 1);
                    
                    for(int t = 0; t < times; t++)
                    for (int i = 0; i < LC; i++)
                    {
                        int cell_idx = (cellIdx == null) ? i : cellIdx[i];
                        elevations[i][t][0] = m_model.Grid.Cells[cell_idx].BELV;
                    }
                }

                return elevations;
            }
            catch (Exception ex)
            {
                // Failures are written to the console with the error prefix and reported as null.
                // A reader that was opened here is not closed on this path.
                Console.WriteLine(Constants.ErrorPrefix + $"Bottom elevation calculation from EFDC results: {ex.Message}");
                return null;
            }
        }
        /// <summary>
        /// Get water elevations for cells at current time
        /// </summary>
        /// <param name="time"></param>
        /// <param name="timeIdx"></param>
        /// <returns>values at required cells for time t</returns>
        public float[] GetWaterElevation(double time, int timeIdx, bool force = false)
        {
            // Combines depth and bottom elevation for every grid cell at one time. Both helpers
            // apply their own time matching and fallbacks.
            float[] depths = GetWaterDepth(time, timeIdx, null, force);
            float[] elevations = GetBottomElevation(time, timeIdx, null, force);
            float[] values = new float[this.Model.Grid.LC];
            // Cells at or below the model's HOFF depth are marked NaN instead of given a surface.
            // For example, with bottom 10.2 and HOFF 0.01, depth 0.5 gives 10.7 and depth 0.005
            // gives NaN.
            for (int i = 0; i < this.Model.Grid.LC; i++)
                values[i] = (depths[i] > this.Model.HOFF) ? (elevations[i] + depths[i]) : float.NaN;
            return values; // all depths above HOFF
        }
        /// <summary>
        /// Get time series of water elevation (for mixing)
        /// </summary>
        /// <returns></returns>
        public float[][] GetTSWaterElevation(int timeIdxBegin = -1, int timeIdxEnd = -1, int[] cellIdx = null)
        {
            // Time series form of GetWaterElevation for a range of snapshot indices. It clamps the
            // range the same way as GetTSWaterDepth.
            if (this.Model == null || !IsOutputWSReady)
                return null;

            if (timeIdxBegin < 0) timeIdxBegin = 0;
            if (timeIdxEnd < 0) timeIdxEnd = Times.Length - 1;
            if (timeIdxEnd >= Times.Length) timeIdxEnd = Times.Length - 1;
            long ntimes = timeIdxEnd - timeIdxBegin + 1;

            // Both readers are opened once, outside the loop. The per-step calls to GetWaterDepth
            // and GetBottomElevation then see them open and skip their own open and close on every
            // step.
            var wsOut = this.OutputWS;
            bool wasOpenWS = wsOut.IsOpened;
            if (!wasOpenWS) wsOut.Open();

            var wcOut = this.OutputWC;
            bool wasOpenWC = false;
            if (IsOutputWCReady)
                wasOpenWC = wcOut.IsOpened;
            if (!wasOpenWC && IsOutputWCReady) wcOut.Open();

            int LC = (cellIdx == null) ? wsOut.LC : cellIdx.Length;
            float[][] values = new float[ntimes][];

            float[] depths, ws;
            int timeIdx = 0;
            Utilities.isEscape = false;
            for (int t = 0; t < ntimes; t++)
            {
                timeIdx = timeIdxBegin + t;
                if (Utilities.AskToESC() || Utilities.isEscape)
                {
                    ntimes = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }
                // Each step passes its own snapshot time together with its index, so that the
                // helpers resolve to that snapshot. A cell is NaN when its depth does not exceed
                // HOFF.
                depths = GetWaterDepth(Times[timeIdx], timeIdx, cellIdx);
                ws = GetBottomElevation(Times[timeIdx], timeIdx, cellIdx);
                values[t] = new float[LC];
                for (int i = 0; i < LC; i++)
                    values[t][i] = (depths[i] > this.Model.HOFF) ? (ws[i] + depths[i]) : float.NaN;
            }

            if (!wasOpenWS) wsOut.Close();
            if (!wasOpenWC && IsOutputWCReady) wcOut.Close();

            return values; // all depths above HOFF
        }
        /// <summary>
        /// Get values for a parameter from the water column output,
        /// whether there is a layer or not. If the output is not available
        /// the value returned is null
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="timeIdx"></param>
        /// <returns></returns>
        public float[][][] ReadWaterColumn(Parameters parameter, int timeIdx, int[] cellRead = null)
        {
            // Returns null when there is no water column output. For TSS nothing is read here and
            // null is returned as well.
            if (!IsOutputWCReady)
                return null;

            var output = this.OutputWC;
            bool isOpened = output.IsOpened;
            if (!isOpened)
                output.Open();

            float[][][] values = null;
            if (parameter != Parameters.TSS)
                values = output.ReadData(parameter, timeIdx, cellRead);

            if (!isOpened)
                output.Close();
            return values;
        }

        /// <summary>
        /// Get the timeframe values of any result files.
        /// </summary>
        /// <param name="output"></param>
        /// <param name="force"></param>
        /// <param name="diag"></param>
        /// <returns></returns>
        public double[] GetTimes(Output output, bool forced = false, IODiagnostic diag = null)
        {
            // Returns the reader's cached times, reading them only when none are cached yet or
            // when forced is set. The reader's open state is restored after the read.
            if (output == null)
                return null;

            // Without forced, an array that is already loaded is returned even if the file has
            // changed since it was read.
            if (output.Times == null || forced)
            {
                bool willOpen = !(output.IsOpened);
                if (willOpen)
                    output.Open();
                output.ReadTimes(forced, diag);
                if (willOpen)
                    output.Close();
            }
            // if there is a different time sequence here than in the time sequence of hydro results, sedimentation could lead to fatal interpolation errors.
            
            return output.Times;
        }

        public void UpdateDiagenesisIC(double time, int timeIdx)
        {
            // Copies the sediment diagenesis state at one snapshot into Model.WQModule.SD.SD, one
            // row per quantity, with values for each cell taken from the first layer. It does
            // nothing when the SD output is missing.
            if (!IsOutputSDReady)
                return;

            var resultOutput = this.OutputSD;
            // A non-negative time is matched on the SD output's own time axis. With a negative
            // time, timeIdx is used as given, and any negative index becomes snapshot 0.
            if (time >= 0)
                timeIdx = resultOutput == null ? -1 : resultOutput.TimeIndex(time, timeIdx);
            if (timeIdx < 0)
                timeIdx = 0;

            try
            {
                resultOutput.Open();
                float[][][] value = null;
                int LC = this.Model.Grid.LC;
                float[][][] SD = this.Model.WQModule.SD.SD;
                value = resultOutput.ReadData(Parameters.SD_SMPON, timeIdx);
                // Quantities stored in three classes fill three consecutive SD rows that start at
                // the row named by the enum value, taking class i from the read's first index. A
                // null read leaves those rows untouched.
                for (int i = 0; i < 3; i++)
                {
                    if (value != null)
                    {
                        for (int j = 0; j < LC; j++)
                        {
                            SD[(int)SedDiagenesisWQ.PON + i][j][0] = value[i][j][0];
                        }
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SMPOP, timeIdx);
                for (int i = 0; i < 3; i++)
                {
                    if (value != null)
                    {
                        for (int j = 0; j < LC; j++)
                        {
                            SD[(int)SedDiagenesisWQ.POP + i][j][0] = value[i][j][0];
                        }
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SMPOC, timeIdx);
                for (int i = 0; i < 3; i++)
                {
                    if (value != null)
                    {
                        for (int j = 0; j < LC; j++)
                        {
                            SD[(int)SedDiagenesisWQ.POC + i][j][0] = value[i][j][0];
                        }
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SMDFN, timeIdx);
                for (int i = 0; i < 3; i++)
                {
                    if (value != null)
                    {
                        for (int j = 0; j < LC; j++)
                        {
                            SD[(int)SedDiagenesisWQ.DFN + i][j][0] = value[i][j][0];
                        }
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SMDFP, timeIdx);
                for (int i = 0; i < 3; i++)
                {
                    if (value != null)
                    {
                        for (int j = 0; j < LC; j++)
                        {
                            SD[(int)SedDiagenesisWQ.DFP + i][j][0] = value[i][j][0];
                        }
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SMDFC, timeIdx);
                for (int i = 0; i < 3; i++)
                {
                    if (value != null)
                    {
                        for (int j = 0; j < LC; j++)
                        {
                            SD[(int)SedDiagenesisWQ.DFC + i][j][0] = value[i][j][0];
                        }
                    }
                }
                // Single-valued quantities fill one SD row each from index 0 of the read. As
                // above, a missing quantity keeps the row's existing values.
                value = resultOutput.ReadData(Parameters.SD_SM1NH4, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SM1NH4][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SM2NH4, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SM2NH4][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SM1NO3, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SM1NO3][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SM2NO3, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SM2NO3][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SM1PO4, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SM1PO4][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SM2PO4, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SM2PO4][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SM1H2S, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SM1H2S][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SM2H2S, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SM2H2S][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SM1SI, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SM1SI][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SM2SI, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SM2SI][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SMPSI, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SMPSI][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SMBST, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SMBST][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SMT, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SMT][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SMCSOD, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SMCSOD][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_SMNSOD, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.SMNSOD][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_WQBFNH4, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.WQBFNH4][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_WQBFNO3, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.WQBFNO3][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_WQBFO2, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.WQBFO2][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_WQBFCOD, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.WQBFCOD][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_WQBFPO4D, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.WQBFPO4D][j][0] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.SD_WQBFSAD, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        SD[(int)SedDiagenesisWQ.WQBFSAD][j][0] = value[0][j][0];
                    }
                }
                // The reader is opened and closed here regardless of its earlier state. On an
                // exception it is closed and the message is discarded, so rows already copied stay
                // updated.
                resultOutput.Close();
            }
            catch (Exception ex)
            {
                resultOutput.Close();
                string s = ex.Message;
            }
        }

        public void UpdateRPEMIC(double time, int timeIdx)
        {
            // Same pattern as UpdateDiagenesisIC for the four RPEM arrays in the WQ module. Each
            // array is filled for all grid cells from the first layer of its read, and a null read
            // leaves the array unchanged.
            if (!IsOutputRPEMReady)
                return;

            var resultOutput = this.OutputRPEM;
            if (time >= 0)
                timeIdx = resultOutput == null ? -1 : resultOutput.TimeIndex(time, timeIdx);
            if (timeIdx < 0)
                timeIdx = 0;

            try
            {
                resultOutput.Open();
                float[][][] value = null;
                int LC = this.Model.Grid.LC;
                // The snapshot index comes from the RPEM output's own time axis when time is
                // non-negative, and is clamped to 0 when negative.
                value = resultOutput.ReadData(Parameters.RP_Root, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        this.Model.WQModule.RPEM.RP_Root[j] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.RP_Shoot, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        this.Model.WQModule.RPEM.RP_Shoot[j] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.RP_Epiphyte, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        this.Model.WQModule.RPEM.RP_Epiphyte[j] = value[0][j][0];
                    }
                }
                value = resultOutput.ReadData(Parameters.RP_Detritus, timeIdx);
                if (value != null)
                {
                    for (int j = 0; j < LC; j++)
                    {
                        this.Model.WQModule.RPEM.RP_Detritus[j] = value[0][j][0];
                    }
                }
                resultOutput.Close();
            }
            catch (Exception ex)
            {
                resultOutput.Close();
                string s = ex.Message;
            }
        }
        #endregion
        public void CheckOutput(IODiagnostic diag = null)
        {
            // Scans the work path, sets every readiness flag and builds a reader for each result
            // file found. It returns without changes when the model has no work path.
            if (this.Model.WorkPath == null)
                return;

            // The water depth file decides the naming scheme. If the prefixed name exists, every
            // other file is looked up with the prefix. If it does not, all files, including the
            // water depth one, are looked up without it.
            string prefix = Constants.FILE_PRO_PREFIX;
            string pws = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_WS + Constants.FILE_RES_EXT);
            IsOutputWSReady = File.Exists(pws);

            if (!IsOutputWSReady)
            {
                prefix = "";
                pws = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_WS + Constants.FILE_RES_EXT);
            }

            // The other outputs are not probed under both names. A run that has the prefixed water
            // depth file but unprefixed other files will report those other files as missing.
            string pvel = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_VEL + Constants.FILE_RES_EXT);
            string pwc = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_WC + Constants.FILE_RES_EXT);
            string pwq = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_WQ + Constants.FILE_RES_EXT);
            string pbc = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_BC + Constants.FILE_RES_EXT);
            string pbed = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_BED + Constants.FILE_RES_EXT);
            string psd = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_SD + Constants.FILE_RES_EXT);
            string prpem = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_RPEM + Constants.FILE_RES_EXT);
            string pseddf = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_SEDDF + Constants.FILE_RES_EXT);
            string pwcrst = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_WQ_WC_RESTART);
            string pshf = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_SHF + Constants.FILE_RES_EXT);
            string plpt = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_LPT + Constants.FILE_RES_EXT);
            string parray = Path.Combine(this.Model.WorkPath, prefix + Constants.FILE_ARRAY + Constants.FILE_RES_EXT);
            
            IsOutputWSReady = File.Exists(pws);
            IsOutputVelReady = File.Exists(pvel);
            IsOutputWCReady = File.Exists(pwc);
            IsOutputWQReady = File.Exists(pwq);
            IsOutputBcReady = File.Exists(pbc);
            IsOutputBedReady = File.Exists(pbed);
            IsOutputSDReady = File.Exists(psd);
            IsOutputRPEMReady = File.Exists(prpem);
            IsOutputSedZLJReady = File.Exists(pseddf);
            IsOutputWQWCRSTReady = File.Exists(pwcrst);
            IsOutputSHFReady = File.Exists(pshf);
            IsOutputDrifterReady = File.Exists(plpt);
            IsOutputArrayReady = File.Exists(parray);

            // Builds the water depth reader and loads Times from it. Times is read only when the
            // reader reports IsScanned after opening, and the reader is closed before any other
            // output is touched.
            if (IsOutputWSReady)
            {
                this.OutputWS = new OutputWS(this.Model, pws);
                this.OutputWS.Open(true);
                if(this.OutputWS.IsScanned)
                    Times = this.OutputWS.ReadTimes(forced:true, diag);
                this.OutputWS.Close();
                // When no times were read, both m_begin and m_end are set to 0.
                if (Times == null)
                {
                    m_begin = 0;
                    m_end = 0;
                }
                else
                {
                    double tbegin = TimeBegin;
                    double tend = TimeEnd;
                    // Otherwise the model's bounds are narrowed to the results. For example,
                    // TBEGIN 0 and TEND 100 with results from 5 to 80 give m_begin 5 and m_end 80.
                    if (m_begin < tbegin)
                        m_begin = tbegin;
                    if (m_end > tend)
                        m_end = tend;
                }
            }
            // Each remaining output found gets a fresh reader, which is opened with true and
            // closed at once. Readers from an earlier call are replaced only for files that exist
            // now.
            if (IsOutputVelReady)
            {
                this.OutputVel = new OutputVel(this.Model, pvel);
                this.OutputVel.Open(true);
                this.OutputVel.Close();
            }
            if (IsOutputWCReady)
            {
                this.OutputWC = new OutputWC(this.Model, pwc);
                this.OutputWC.Open(true);
                this.OutputWC.Close();
            }
            if (IsOutputWQReady)
            {
                this.OutputWQ = new OutputWQ(this.Model, pwq);
                this.OutputWQ.Open(true);
                this.OutputWQ.Close();
            }

            if (IsOutputSHFReady)
            {
                this.OutputSHF = new OutputSHF(this.Model, pshf);
                this.OutputSHF.Open(true);
                this.OutputSHF.Close();
            }

            if (IsOutputBcReady)
            {
                this.OutputBC = new OutputBC(this.Model, pbc);
                this.OutputBC.Open(true);
                this.OutputBC.Close();
            }
            if (IsOutputBedReady)
            {
                this.OutputBedORG = new OutputBedOrg(this.Model, pbed);
                this.OutputBedORG.Open(true);
                this.OutputBedORG.Close();
            }
            if (IsOutputSDReady)
            {
                this.OutputSD = new OutputSD(this.Model, psd);
                this.OutputSD.Open(true);
                this.OutputSD.Close();
            }
            if (IsOutputRPEMReady)
            {
                this.OutputRPEM = new OutputRPEM(this.Model, prpem);
                this.OutputRPEM.Open(true);
                this.OutputRPEM.Close();
            }
            if (IsOutputSedZLJReady)
            {
                this.OutputBedZLJ = new OutputBedZLJ(this.Model, pseddf);
                this.OutputBedZLJ.Open(true);
                this.OutputBedZLJ.Close();
            }
            if(IsOutputDrifterReady)
            {
                this.OutputLPT = new OutputLPT(this.Model, plpt);
                this.OutputLPT.Open(true);
                this.OutputLPT.Close();
            }
            if(IsOutputArrayReady)
            {
                this.OutputArray = new OutputArray(this.Model, parray);
                this.OutputArray.Open(true);
                this.OutputArray.Close();
            }
        }
    }
}
