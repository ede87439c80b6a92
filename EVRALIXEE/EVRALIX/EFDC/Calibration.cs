/*
 * Loads observed station data and matching model results for one comparison type, derives flux
 * series through station polylines, computes error statistics and writes tab-separated summary
 * reports. CalibrationLoadModel is the central loader: it opens the result outputs, reads each
 * station's observations, then walks the model time steps calling the per-station result loaders,
 * and closes the outputs at the end; for flux stations it hands off to LoadFluxTool, which uses
 * GetCellinFluxPoly to find the cells each polyline crosses. The statistics methods call the
 * loader first and then run ErrorStatistics on each station's result against its data.
 * CalibrationStatistics then writes a summary through ReportErrorStatistics. State is shared
 * through fields: fileList is rebuilt by CalibrationLoadModel and read by MoveForward, m_model is
 * set by LoadFluxTool before IsBcGroupLevel reads it, and Cruise is created on first use and then
 * reused.
 */
using EVRALIX.EFDC.Parameter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public class Calibration
    {
        /// <summary>
        /// Assigned at the start of LoadFluxTool and read by IsBcGroupLevel and the layer-thickness
        /// lookups in the flux sums, so IsBcGroupLevel must not run before LoadFluxTool has set it.
        /// </summary>
        public Model m_model;
        /// <summary>
        /// Cleared to an empty string at the start of each loader and statistics method; the
        /// statistics methods that catch exceptions store the exception message here instead of
        /// rethrowing.
        /// </summary>
        public string ErrorMessage;
        /// <summary>
        /// Time tolerance passed to the observation loader and the per-step result loaders, and
        /// copied onto each station's Result and Data by CalibrationStatistics_TS before statistics
        /// run.
        /// </summary>
        public float TimeTol = 5;

        public float TimeOffset = 0.0f;
        /// <summary>
        /// When true and at least one used station of the current type still lacks model results,
        /// CalibrationLoadModel reads the model times again before the time-step pass.
        /// </summary>
        public bool ReloadResult = false;
        /// <summary>
        /// The value -1 marks an open bound. Inside CalibrationLoadModel the parameters of the same
        /// names hide these fields, so there the window comes from the arguments.
        /// </summary>
        public double TBegin = -1, TEnd = -1;
        /// <summary>
        /// Rebuilt on every CalibrationLoadModel call from the data files of that call's stations;
        /// its total size sets the progress range, and MoveForward reads per-file sizes from it.
        /// </summary>
        public FileInventory fileList;

        /// <summary>
        /// When true, CalibrationLoadModel prefixes every progress message with the comparison
        /// type's description followed by an ellipsis.
        /// </summary>
        public bool isShowtype = false;
        /// <summary>
        /// Use existing exported data
        /// </summary>
        public bool isLoadExisting = false;
        /// <summary>
        /// Generate exported data
        /// </summary>
        public bool isGenExported = false;

        /// <summary>
        /// if TRUE, read entire data series in input files
        /// else read data between TBegin and TEnd
        /// </summary>
        public bool isEntireDataSeries = false;

        /// <summary>
        /// if TRUE, read model results over the model run period
        /// else read results between TBegin and TEnd
        /// </summary>
        public bool isEntireModelSeries = false;

        public bool isUseLayout = true;
        public bool isMultiColumn = false;

        /// <summary>
        /// Created on the first cruise station met by CalibrationLoadModel and kept for later
        /// calls, so its TypePlot, ClsID, SubOpt and DOCutoff carry the values set for the last
        /// station processed.
        /// </summary>
        public Cruise Cruise;
        public string[] LayoutFile = new string[8];
        public bool isSplit = false;

        public float Duration = 10;
        // Custom Options
        public bool[] chkGeneralOpt = new bool[5];
        /// <summary>
        /// Seven flags, all set to true by the constructor.
        /// </summary>
        public bool[] chkCalType = new bool[7];
        public bool[] chkErrors = new bool[20];
        public bool htmlReport = true;

        /// <summary>
        /// Sets the same defaults as the field initializers; the only changes are to the option
        /// arrays below.
        /// </summary>
        public Calibration()
        {
            TimeTol = 5;
            TimeOffset = 0.0f;
            TBegin = TEnd = -1;
            isUseLayout = true;

            Duration = 10f;


            // Index 3 of chkGeneralOpt stays false.
            chkGeneralOpt[0] = true;
            chkGeneralOpt[1] = true;
            chkGeneralOpt[2] = true;
            chkGeneralOpt[4] = true;

            // Replaces the array built by the field initializer with a new seven-element array in
            // which every flag is true.
            chkCalType = Enumerable.Repeat(true, 7).ToArray();
        }

        /// <summary>
        /// Advances the progress bar once per file by that file's size from fileList. fileList must
        /// already hold the files, which CalibrationLoadModel arranges before it calls this after
        /// each station load; the progress range was reset to fileList's total size, so the bar
        /// fills as station files are read.
        /// </summary>
        public void MoveForward(IODiagnostic diag, params string[] fileNames)
        {
            foreach (string fileName in fileNames)
            {
                int sz = fileList.GetSize(fileName);
                diag.MoveForward(sz);
            }
        }
        /// <summary>
        /// Clears the load state of every station in the six calibration lists, so the next load
        /// reads observations, exported data and model results again for all of them.
        /// </summary>
        public void RescanCalibStation(Model model)
        {

            RescanData(model, model.CalTS);
            RescanData(model, model.CalHF);
            RescanData(model, model.CalVP); 
            RescanData(model, model.CalCP);
            RescanData(model, model.CalFlux);
            RescanData(model, model.CalTrack);

        }

        /// <summary>
        /// IsFluxLoaded is left as it is, so flux polygons already read are not read again.
        /// Parameter is re-bound from VarID, which picks up parameter objects that may have changed
        /// since the stations were created.
        /// </summary>
        public void RescanData(Model model, List<Station> Stations)
        {
            foreach (Station q in Stations)
            {
                q.IsDataLoaded = false;
                q.IsLoadExported = false;
                q.IsModelLoaded = false; 
                q.Parameter = model.GetParameter(q.VarID);
            }
        }

        /// <summary>
        ///  Load Model output for Time series station or observed data
        /// </summary>
        public void CalibrationLoadModel(Model model, List<Station> stations, IODiagnostic diag, ComparisonType CaliType, double TBegin = -1, double TEnd = -1, bool isLine = false)
        {
            // Sets the wait cursor for the current UI thread; the method is expected to run on the
            // UI thread because it also pumps messages with Application.DoEvents.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            ErrorMessage = "";

            // A new inventory on each call means the progress total counts only the data files of
            // this call's stations.
            fileList = new FileInventory(model.WorkPath);

            // First pass: only used stations of the requested type are touched. Each one's data
            // file is registered for progress, and the outputs its later reads need are opened
            // unless already open.
            foreach (Station stn in stations)
            {
                if (stn.IsUsed && stn.Type == CaliType)
                {
                    fileList.Add(stn.FileData);
                    if (stn.Parameter != null && stn.Parameter.Output != null)
                    {
                        if (!stn.Parameter.Output.IsOpened)
                            stn.Parameter.Output.Open(false);

                        // Water-elevation stations also need the water-column output open.
                        if (stn.Parameter.ID == Parameters.WaterElevation && model.Results.OutputWC != null && !model.Results.OutputWC.IsOpened)
                            model.Results.OutputWC.Open(false);

                        // Flux comparisons read velocities, so the velocity output is opened for
                        // them.
                        if (CaliType == ComparisonType.FX && model.Results.OutputVel != null && !model.Results.OutputVel.IsOpened )
                            model.Results.OutputVel.Open(false);

                        // Stations that still need model results get their output Times cleared;
                        // stations already holding results keep theirs.
                        if (!stn.IsModelLoaded)
                            stn.Parameter.Output.Times = null;
                    }

                    // High-frequency stations use a separate HF output, opened and cleared under
                    // the same rules as the regular output.
                    if (CaliType == ComparisonType.HF && stn.Parameter !=null && stn.Parameter.OutputHF != null)
                    {
                        if (!stn.Parameter.OutputHF.IsOpened)
                            stn.Parameter.OutputHF.Open(false);
                        if (!stn.IsModelLoaded)
                            stn.Parameter.OutputHF.Times = null;
                    }
                }
            }

            // The water-surface output is opened for every type; LoadFluxTool reads cell depths
            // from it.
            if (model.Results.OutputWS != null && !model.Results.OutputWS.IsOpened)
                model.Results.OutputWS.Open(false);
            if (CaliType == ComparisonType.HF && model.Results.OutputHFHYD != null && !model.Results.OutputHFHYD.IsOpened)
                model.Results.OutputHFHYD.Open(false);

            string ret, preLoad;
            preLoad = isShowtype ? Utilities.GetDescription(CaliType) + "..." : "";
            if (diag != null)
            {
                // The range is the total size of the registered files; MoveForward later advances
                // by each station's file size.
                diag.Reset((int)fileList.TotalFileSize);
                diag.Prefix = diag.Prefix = preLoad;
                diag.Text = diag.Prefix + @"Initializing...";
            }

            ret = "";
            Cell cell = null;

            // Model times are read once if absent. If they are still null after station data is
            // loaded, the method closes the opened files and returns without reading results.
            if (model.Results.Times == null)  model.Results.ReadTimes(false, null);

            double[] ModelTimes = null;
            ModelTimes = model.Results.Times;
            double TB, TE;
            TB = TBegin;
            TE = TEnd;
            Utilities.isEscape = false;
            // One flag per station index. ictr starts at -1 and is incremented at the top of each
            // iteration, so it always equals localCV and the flags line up with station positions.
            // A flag becomes true when the station was not served from an exported file, and any
            // true flag makes the time-step pass below run.
            bool[] localReadText = new bool[stations.Count];
            int ictr = -1;
            int localCV;
            for (localCV = 0; localCV < stations.Count; localCV++)
            {
                ictr++;

                Application.DoEvents();
                // This runs before the IsUsed and type check, so every station with an empty image
                // name gets a file name for this comparison type.
                if (string.IsNullOrEmpty(stations[localCV].FileImage))
                    stations[localCV].UpdateFileName(CaliType, "");

                // Escape ends the station pass early; the method still goes on to the time-step
                // pass with the flags recorded so far.
                if (Utilities.AskToESC("Loading station data"))
                {
                    break;
                }
                if (Utilities.isEscape)
                {
                    break;
                }

                if (!stations[localCV].IsUsed || stations[localCV].Type != CaliType)
                    continue;
                // Export files live in the Export folder under the model work path, named by each
                // station's FileExport.
                ret = Path.Combine(FolderEE.CheckFolder(model.WorkPath, "Export"), stations[localCV].FileExport);
                // With isLoadExisting and an export file present, the station skips observation
                // and result loading in this pass. If the read did not set IsLoadExported, the
                // flag is still raised, so the time-step pass runs.
                if (isLoadExisting == true && File.Exists(ret))
                {
                    if (!stations[localCV].IsLoadExported)
                        stations[localCV].ReadExistingData(ret, model.Timing.DateBase);
                    if (!stations[localCV].IsLoadExported)
                        if (!localReadText[ictr])
                            localReadText[ictr] = true;
                    continue;
                }
                else
                {
                    if (!localReadText[ictr])
                        localReadText[ictr] = true;
                }
                // Vertical-profile stations use the first grid cell whose Contains test accepts
                // the station's X and Y.
                if (stations[localCV].Type == ComparisonType.VP)
                {
                    foreach (Cell q in model.Grid.Cells)
                        if (q.Contains(stations[localCV].X, stations[localCV].Y))
                        {
                            cell = q;
                            break;
                        }
                }
                if (!stations[localCV].IsDataLoaded)
                {
                    if (diag != null)
                        diag.Text = diag.Prefix + @"Loading station data... " + stations[localCV].Name;
                    // Observation window: isEntireDataSeries forces -1/-1 so the whole file is
                    // read; otherwise if both bounds are open the model run period is used;
                    // otherwise the given bounds stand. For example, arguments -1 and -1 with
                    // isEntireDataSeries false give TB = TBEGIN and TE = TEND.
                    TB = TBegin;
                    TE = TEnd;
                    if (isEntireDataSeries)
                    {
                        TB = TE = -1;
                    }
                    else if (TB == -1 && TE == -1 && !isEntireDataSeries)
                    {
                        TB = model.Timing.TBEGIN;
                        TE = model.Timing.TEND;
                    }
                    if (stations[localCV].Type == ComparisonType.VP)
                    {
                        stations[localCV].LoadVeticalProfileData(model, cell, diag);
                    }
                    else if (stations[localCV].Type == ComparisonType.CR)
                    {
                        // Cruise
                        if (Cruise == null) Cruise = new Cruise(model);
                        Cruise.TypePlot = (isLine) ? 1 : 2;
                        Cruise.LoadObservationData(stations[localCV], diag);
                        if (isLine)
                        {
                            stations[localCV].Data = Cruise.Data;
                        }
                    }
                    else
                    {
                        stations[localCV].LoadObservationData(model.Timing.DateBase, TimeTol, TB, TE, diag);
                    }

                    // Progress advances by this station's data file size once its observations are
                    // read.
                    MoveForward(diag, stations[localCV].FileData);
                }

                // Flux stations read their polylines once; the check on IsFluxLoaded keeps later
                // calls from reading them again.
                if (!stations[localCV].IsFluxLoaded && stations[localCV].Type == ComparisonType.FX)
                {
                    if (diag != null)
                        diag.Text = diag.Prefix + @"Loading flux data... " + stations[localCV].Name;
                    stations[localCV].LoadFluxPoly(model.Timing.DateBase, diag);

                    MoveForward(diag, stations[localCV].FileData);
                }
                // Results are prepared only when model times exist. The model window is the run
                // period when isEntireModelSeries is set or both bounds are open, otherwise the
                // given bounds.
                if (!stations[localCV].IsModelLoaded && ModelTimes != null)
                {
                    if (diag != null)
                        diag.Text = diag.Prefix + @"Loading model results... " + stations[localCV].Name;

                    TB = TBegin;
                    TE = TEnd;
                    if (this.isEntireModelSeries || (TB == -1 && TE == -1))
                    {
                        TB = model.Timing.TBEGIN;
                        TE = model.Timing.TEND;
                    }

                    // Vertical-profile and cruise results are loaded here station by station.
                    // High-frequency, TS and CP stations only get an empty series on the model
                    // base date, which the time-step pass fills. Flux stations get nothing here;
                    // LoadFluxTool fills them.
                    if (stations[localCV].Type == ComparisonType.VP)
                    {
                        stations[localCV].LoadModelResultVP(model, cell, diag);
                        stations[localCV].IsModelLoaded = true;
                    }
                    else if (stations[localCV].Type == ComparisonType.CR && !isLine)
                    {
                        Cruise.TypePlot = (isLine) ? 1 : 2;
                        Cruise.LoadVPResult(stations[localCV].Parameter.ID, out stations[localCV].CruiseData, out stations[localCV].CruiseResult, diag);
                        stations[localCV].IsCruiseLoaded = true;
                        stations[localCV].IsModelLoaded = true;
                    }
                    else if (stations[localCV].Type == ComparisonType.CR & isLine)
                    {
                        // The class id is passed to Cruise only when ParID is 3, 5 or 6; for other
                        // parameters class 0 is used.
                        int clsID = 0;
                        if (stations[localCV].ParID == 3 || stations[localCV].ParID == 5 || stations[localCV].ParID == 6)
                            clsID = stations[localCV].ClsID;

                        Cruise.ClsID = clsID;
                        Cruise.SubOpt = stations[localCV].SubOpt;
                        Cruise.DOCutoff = stations[localCV].DOCutoff;
                        Cruise.TypePlot = (isLine) ? 1 : 2;
                        Cruise.LoadTSResult(stations[localCV].Parameter.ID, diag);
                        stations[localCV].Result = Cruise.Result;
                        stations[localCV].IsModelLoaded = true;
                    }
                    else if (stations[localCV].Type == ComparisonType.HF)
                    {
                        stations[localCV].Result = new TimeSeriesData(model.Timing.DateBase);
                    }
                    else if (stations[localCV].Type == ComparisonType.TS || stations[localCV].Type == ComparisonType.CP)
                    {
                        stations[localCV].Result = new TimeSeriesData(model.Timing.DateBase);
                    }
                }
            } // End of CV

            int NDT = 0;

            // Without model times the outputs opened above are closed and the method returns;
            // station flags stay unchanged, so a later call tries again.
            if (ModelTimes == null) { CloseStationOutputs(model, stations, CaliType); return; }

            if (ModelTimes != null) NDT = ModelTimes.Length;

            double[] LocalTimes = null;

            // isTrue becomes true if any station was not served from an export file; only then
            // does the time-step pass below run.
            bool isTrue = false;
            for (int i = 0; i < stations.Count; i++)
            {
                if (localReadText[i] == true)
                {
                    isTrue = true;
                    break;
                }
            }

            bool isAnyStationsNotLoaded = false;
            for (int i = 0; i < stations.Count; i++)
            {
                if (stations[i].IsUsed && stations[i].Type == CaliType && !stations[i].IsModelLoaded)
                {
                    isAnyStationsNotLoaded = true;
                    break;
                }
            }


            if (isAnyStationsNotLoaded && ReloadResult)
            {
                // The re-read passes isTrue, so the times are read with the same flag that decides
                // whether results are loaded.
                model.Results.ReadTimes(isTrue, diag);
                ModelTimes = model.Results.Times;
                NDT = ModelTimes.Length;
            }

            // High-frequency runs may span more steps than the model time list. Each subset's step
            // count is its duration times 60 divided by its Interval, with the duration in hours
            // clipped at TEND. Example: Julian 10, Duration 48, TEND 11 gives (11-10)*24 = 24
            // hours; Interval 15 gives 24*4 = 96 steps, so NDT becomes 97 if that exceeds the
            // current value.
            if (CaliType == ComparisonType.HF)
            {
                int NDT_HF = NDT;
                for (int i = 0; i < model.Linkage.Subsets.Count; i++)
                {
                    double tmpDur = model.Linkage.Subsets[i].Duration;
                    if (model.Linkage.Subsets[i].Julian + model.Linkage.Subsets[i].Duration / 24f > model.Timing.TEND)
                    {
                        tmpDur = (model.Timing.TEND - model.Linkage.Subsets[i].Julian) * 24;
                    }

                    if (model.Linkage.Subsets[i].Interval > 0 && tmpDur * (60f / model.Linkage.Subsets[i].Interval) > NDT_HF)
                    {
                        NDT_HF = (int)(tmpDur * (60f / model.Linkage.Subsets[i].Interval)) + 1;
                    }
                }
                NDT = NDT_HF;
            }

            // TB and TE here hold the values last assigned in the station pass; if both are still
            // open or the entire model series is wanted, the run period is used.
            if (isEntireModelSeries || (TB == -1 && TE == -1))
            {
                TB = model.Timing.TBEGIN;
                TE = model.Timing.TEND;
            }

            // Sized to the step count; for HF stations it is passed by ref to LoadModelResultHF,
            // which may replace it.
            LocalTimes = new double[NDT];
            double dt = 0.0;


            EFDC_Layer layer = new EFDC_Layer(1);
            string report = "";
            bool isFirst = false;
            if (isTrue)
            {
                // Flux comparisons bypass the step loop: LoadFluxTool runs once, with option 3
                // (the larger of the two face directions), all layers and forced time reloading.
                // It runs only if some used flux station has neither model nor flux data loaded.
                if (CaliType == ComparisonType.FX)
                {
                    isFirst = false;
                    foreach (Station stn in stations)
                    {
                        if (stn.IsUsed && stn.Type == ComparisonType.FX && !stn.IsModelLoaded && !stn.IsFluxLoaded)
                        {
                            isFirst = true;
                            break;
                        }
                    }
                    if (isFirst)
                    {
                        LoadFluxTool(model, stations, 3, ModelTimes, TB, TE, false, out report, -1, true, diag);
                    }
                }
                else
                {
                    // Logging is paused for the per-step updates and restored after the pass.
                    if (diag != null) diag.isWriteLog = false;

                    // High-frequency loading starts at step 1, other types at step 0.
                    int i = (CaliType == ComparisonType.HF) ? 1 : 0;

                    if (TB == -1)
                        TB = model.Timing.TBEGIN;
                    if (TE == -1)
                        TE = model.Timing.TEND;
                    // For non-HF types i1 is the index of TB in the model times and NDT is the
                    // number of steps from TB to TE; HF uses every model step.
                    int i1;
                    if (CaliType != ComparisonType.HF)
                    {
                        i1 = model.Results.FindTime(ModelTimes, TB, 1);
                        NDT = model.Results.FindTime(ModelTimes, TE, 1) - i1;
                    }
                    else
                    {
                        i1 = 0;
                        NDT = ModelTimes.Length;
                    }

                    // Each pass of the while loop handles one time index i for all stations, then
                    // i advances. HF stops when i reaches NDT; other types stop when the model
                    // time at i passes TE, or i runs past the end, where TE + 0.1 forces the stop.
                    bool isDone = true;

                    Utilities.isEscape = false;
                    while (isDone)
                    {
                        foreach (Station stn in stations)
                        {
                            // On escape, NDT becomes the current index and isDone is cleared; the
                            // checks further down recompute isDone from these values.
                            if (Utilities.AskToESC("Loading station data") || Utilities.isEscape)
                            {
                                NDT = i;
                                TE = i - 1;
                                isDone = false;
                            }

                            if (!stn.IsUsed || stn.Type != CaliType) continue;

                            if (!stn.IsModelLoaded && stn.Parameter != null)
                            {
                                if (CaliType == ComparisonType.HF)
                                {
                                    if (diag != null && i < NDT)
                                        diag.UpdateText(NDT, i, -1, -1);


                                    // The last argument is true once isDone has been cleared, so
                                    // the loader knows when it is handling the final step. dt is
                                    // the station's local time at i, or TE + 0.1 past the end.
                                    stn.LoadModelResultHF(layer, model, this.TimeTol, TB, i, ref LocalTimes, null, !isDone);
                                    if (LocalTimes != null && i < LocalTimes.Length)
                                        dt = LocalTimes[i];

                                    else
                                        dt = TE + 0.1;
                                    isDone = (dt <= TE || i < NDT);

                                }
                                else
                                {
                                    // Non-HF stations use the time list of their own parameter. i
                                    // is shared by every station in the pass, so the jump to the
                                    // index of TB happens only for the first station reached while
                                    // i is 0, and later stations use the same index.
                                    LocalTimes = model.GetTimes(stn.Parameter.ID);

                                    if (i == 0)
                                    {
                                        i1 = model.Results.FindTime(LocalTimes, TB, 1);
                                        i = i1;
                                    }

                                    if (LocalTimes != null && i < LocalTimes.Length)
                                        dt = LocalTimes[i];

                                    else
                                        dt = TE + 0.1;

                                    isDone = (dt <= TE || (i < NDT));

                                    if (LocalTimes != null && i < LocalTimes.Length)
                                    {
                                        // An escape here only leaves the station loop; the while
                                        // loop's termination test still decides whether another
                                        // step runs.
                                        if (Utilities.AskToESC("Loading station data"))
                                        {
                                            break;
                                        }
                                        if (Utilities.isEscape)
                                        {
                                            break;
                                        }
                                        Application.DoEvents();
                                        dt = LocalTimes[i];
                                        if (diag != null && i1 < NDT)
                                            diag.UpdateText(NDT, i - i1, dt, TE);

                                        // Only TS and CP results are read per step, and not when
                                        // an existing export file was already loaded for the
                                        // station.
                                        if (stn.Type == ComparisonType.TS || stn.Type == ComparisonType.CP)
                                        {
                                            ret = Path.Combine(FolderEE.CheckFolder(model.WorkPath, "Export"), stn.FileExport);
                                            if (!isLoadExisting || !File.Exists(ret) || !stn.IsLoadExported)
                                                stn.LoadModelResult(layer, model, this.TimeTol, dt, i, null);
                                        }
                                    }

                                }
                            }
                            // isDone is recomputed after every station, so the last station in the
                            // list decides whether the loop continues. Example: model times 0, 1,
                            // 2, 3 with TE 2 leave isDone true for i = 2 and false for i = 3.
                            if (CaliType == ComparisonType.HF)
                            {
                                isDone = (i < NDT);
                            }
                            else
                            {
                                if (i < ModelTimes.Length)
                                    dt = ModelTimes[i];
                                else
                                    dt = TE + 0.1;
                                isDone = (dt <= TE);
                            }

                        } // foreach

                        i++;
                        if (CaliType == ComparisonType.HF) isDone = (i < NDT);
                    } // End of: while (isDone)
                }
            }
            if (diag != null)
            {
                diag.isWriteLog = true;
                diag.Done();
            }
            int tRef;
            // Closing pass: every used station of this type is marked as model-loaded, including
            // any not reached before an escape, and the outputs opened at the start are closed.
            foreach (Station stn in stations)
            {
                if (stn.IsUsed && stn.Type == CaliType)
                {
                    if (!stn.IsModelLoaded)
                    {
                        stn.IsModelLoaded = true;
                    }
                    if (stn.Parameter != null && stn.Parameter.Output != null)
                    {
                        if (stn.Parameter.Output.IsOpened)
                        {
                            stn.Parameter.Output.Close();
                        }

                        if (stn.Parameter.ID == Parameters.WaterElevation && model.Results.OutputWC != null && model.Results.OutputWC.IsOpened)
                        {
                            model.Results.OutputWC.Close();
                        }

                        if (CaliType == ComparisonType.FX && model.Results.OutputVel != null && model.Results.OutputVel.IsOpened)
                        {
                            model.Results.OutputVel.Close();
                        }
                    }

                    if (CaliType == ComparisonType.HF)
                    {
                        if (stn.Parameter != null && stn.Parameter.OutputHF != null && stn.Parameter.OutputHF.IsOpened)
                        {
                            stn.Parameter.OutputHF.Close();
                        }

                        if (stn.CellIdx != null && stn.CellIdx.Length > 0)
                        {
                            // CellIdx holds a zero-based index, and the grid's Cell lookup is
                            // given that index plus one.
                            Cell cell2 = model.Grid.Cell(stn.CellIdx[0] + 1);
                            if (cell2 != null)
                            {
                                Parameter.Parameter.GetLocationHF(cell2, model, out tRef);
                                Parameter.Parameter p_hyd = model.GetParameter(Parameters.WaterDepth);
                                // The format item receives an already padded string, so the
                                // ToString("000") call does the padding: a tRef of 4 gives
                                // M_WSAVE.005.
                                string fn = Path.Combine(model.WorkPath, "M_WSAVE." + string.Format("{0:000}", (tRef + 1).ToString("000")));
                                // The water-depth parameter's HF output is created from that file
                                // when missing, and then closed if it is open.
                                if (p_hyd.OutputHF == null)
                                {
                                    p_hyd.OutputHF = new OutputHF_HYD(model, fn);
                                }
                                if (p_hyd.OutputHF.IsOpened)
                                {
                                    p_hyd.OutputHF.Close();
                                }

                            }
                        }
                    }
                }
            }

            // The shared water-surface and HF hydrodynamic outputs are closed last, after every
            // station's outputs.
            if (model.Results.OutputWS != null && model.Results.OutputWS.IsOpened)
            {
                model.Results.OutputWS.Close();
            }
            if (CaliType == ComparisonType.HF && model.Results.OutputHFHYD != null && model.Results.OutputHFHYD.IsOpened)
            {
                model.Results.OutputHFHYD.Close();
            }
        }

        /// <summary>
        /// Used on the early return when no model times exist. It closes the same outputs as the
        /// end of CalibrationLoadModel but leaves station flags unset and does not touch the
        /// water-depth HF output.
        /// </summary>
        private static void CloseStationOutputs(Model model, List<Station> stations, ComparisonType CaliType)
        {
            foreach (Station stn in stations)
            {
                if (!stn.IsUsed || stn.Type != CaliType || stn.Parameter == null) continue;
                if (stn.Parameter.Output != null && stn.Parameter.Output.IsOpened)
                    stn.Parameter.Output.Close();
                if (stn.Parameter.Output != null && stn.Parameter.ID == Parameters.WaterElevation && model.Results.OutputWC != null && model.Results.OutputWC.IsOpened)
                    model.Results.OutputWC.Close();
                if (stn.Parameter.Output != null && CaliType == ComparisonType.FX && model.Results.OutputVel != null && model.Results.OutputVel.IsOpened)
                    model.Results.OutputVel.Close();
                if (CaliType == ComparisonType.HF && stn.Parameter.OutputHF != null && stn.Parameter.OutputHF.IsOpened)
                    stn.Parameter.OutputHF.Close();
            }
            if (model.Results.OutputWS != null && model.Results.OutputWS.IsOpened)
                model.Results.OutputWS.Close();
            if (CaliType == ComparisonType.HF && model.Results.OutputHFHYD != null && model.Results.OutputHFHYD.IsOpened)
                model.Results.OutputHFHYD.Close();
        }


        /// <summary>
        /// Samples each polyline at steps of one tenth of the grid's smallest cell size and records
        /// each cell that contains a sample and differs from the previously found cell. Example: a
        /// 1000-unit line on a grid with MinDxDy 50 is sampled every 5 units, 200 points. Only
        /// polylines whose bounding box lies inside the grid extent get entries, so both lists hold
        /// one entry per accepted polyline, in order. CellListRead adds each found cell's four
        /// neighbours, with duplicates removed, because the flux sums read neighbour depths and
        /// concentrations. Returns true if any polyline produced a cell.
        /// </summary>
        public bool GetCellinFluxPoly(Model model, List<Polyline3D> FluxPoly, out List<List<Cell>> CellList, out List<List<Cell>> CellListRead)
        {
            double TotL = 0, Dt = 0, TS;
            double PX = 0, PY = 0;

            // Declared outside the polyline loop, so the last cell of one polyline is compared
            // with the first sample of the next.
            Cell celllast = null;
            bool bFound = false;

            CellList = new List<List<Cell>>();
            CellListRead = new List<List<Cell>>();

            for (int k = 0; k < FluxPoly.Count; k++)
            {
                List<DataPoint> pnts = FluxPoly[k].DataPoints(2);
                if (Utilities.IsBetween(FluxPoly[k].Bounds.Min.X, model.Grid.Xmin, model.Grid.Xmax) && Utilities.IsBetween(FluxPoly[k].Bounds.Min.Y, model.Grid.Ymin, model.Grid.Ymax)
                 && Utilities.IsBetween(FluxPoly[k].Bounds.Max.X, model.Grid.Xmin, model.Grid.Xmax) && Utilities.IsBetween(FluxPoly[k].Bounds.Max.Y, model.Grid.Ymin, model.Grid.Ymax))
                {
                    TotL = EVRALIX.Geometry.PolyLength(pnts);
                    Dt = model.Grid.MinDxDy();
                    List<Cell> Clist = new List<Cell>();
                    List<Cell> CListRead = new List<Cell>();
                    for (TS = 0; TS < TotL; TS += Dt / 10)
                    {
                        EVRALIX.Geometry.PolySlider(pnts, TS, ref PX, ref PY);
                        foreach (Cell cc in model.Grid.Cells)
                            if (cc.IsPointInside(PX, PY))
                            {
                                if (cc != null)
                                {
                                    if (celllast == null || cc.ID != celllast.ID)
                                    {
                                        bFound = true;
                                        Clist.Add(cc); CListRead.Add(cc);
                                        if (cc.North != null)
                                            CListRead.Add(cc.North);
                                        if (cc.East != null)
                                            CListRead.Add(cc.East);
                                        if (cc.South != null)
                                            CListRead.Add(cc.South);
                                        if (cc.West != null)
                                            CListRead.Add(cc.West);

                                        celllast = cc;
                                        break;
                                    }
                                }
                                celllast = cc;
                            }
                    }
                    CellList.Add(Clist);
                    CellListRead.Add(CListRead.Distinct().ToList());
                }
            }
            return bFound;
        }
        /// <summary>
        /// Returns true when the cell's column and row match a boundary level cell's IBBC and JBBC
        /// in any group of m_model; a null cell gives false. m_model must already be set, which
        /// LoadFluxTool does.
        /// </summary>
        public bool IsBcGroupLevel(Cell cell)
        {
            if (cell == null) return false;
            foreach (BoundaryGroup bcgrp in m_model.BcGroupLevel)
                foreach (BcLevelCell p in bcgrp.Cells)
                    if (p.IBBC == cell.Col && p.JBBC == cell.Row) return true;
            return false;
        }

        /// <summary>
        /// Closes only the outputs that LoadFluxTool opened itself. A null output was recorded as
        /// already open, so it is neither opened nor closed.
        /// </summary>
        private static void CloseFluxOutputs(bool[] bWasOpen, EVRALIX.EFDC.OutputWS oWS, EVRALIX.EFDC.OutputWC oWC, EVRALIX.EFDC.OutputVel vel, EVRALIX.EFDC.OutputWQ otoxwq)
        {
            if (!bWasOpen[0]) oWS.Close();
            if (!bWasOpen[1]) oWC.Close();
            if (!bWasOpen[2]) vel.Close();
            if (!bWasOpen[3]) otoxwq.Close();
        }
        /// <summary>
        /// Computes per-step flows, and for concentration outputs mass flux and mean concentration,
        /// through the cells of each FX station polyline, then stores them in station FluxData.
        /// fluxOpt selects the series: 0 total, 1 up (west faces), 2 down (south faces), anything
        /// else whichever direction has the larger absolute sum. ilyr &lt; 0 uses all layers.
        /// Returns early when velocity output is missing, no cells are found, or a water-surface
        /// read fails; outputs opened here are closed first.
        /// </summary>
        public void LoadFluxTool(Model model, List<Station> stations, int fluxOpt, double[] times, double TB, double TE, bool isreport, out string report, int ilyr = -1, bool forced = false, IODiagnostic diag = null)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Stored in the field so IsBcGroupLevel and the layer-thickness lookups below use the
            // same model.
            m_model = model;
            int KC = m_model.Grid.KC;
            double[] ModelDP = new double[KC];
            report = "";

            EVRALIX.EFDC.OutputWC oWC = model.Results.OutputWC;
            EVRALIX.EFDC.OutputWS oWS = model.Results.OutputWS;
            EVRALIX.EFDC.OutputVel vel = model.Results.OutputVel;
            EVRALIX.EFDC.OutputWQ otoxwq = model.Results.OutputWQ;

            // Without velocity output the method returns before opening anything, leaving FluxData
            // untouched.
            if (vel == null) return;

            bool[] bWasOpen = new bool[4];

            // A missing output counts as already open, which keeps the Open and Close calls away
            // from null references.
            bWasOpen[0] = ((oWS != null) ? oWS.IsOpened : true);
            bWasOpen[1] = ((oWC != null) ? oWC.IsOpened : true);
            bWasOpen[2] = ((vel != null) ? vel.IsOpened : true);
            bWasOpen[3] = ((otoxwq != null) ? otoxwq.IsOpened : true);

            if (!bWasOpen[0]) oWS.Open(false);
            if (!bWasOpen[1]) oWC.Open(false);
            if (!bWasOpen[2]) vel.Open(false);
            if (!bWasOpen[3]) otoxwq.Open(false);

            // Forced runs clear the cached time lists so they are read fresh.
            if (forced)
            {
                if (oWC != null) oWC.Times = null;
                if (vel != null) vel.Times = null;
                if (otoxwq != null) otoxwq.Times = null;
            }
            if (model.Results.Times == null) model.Results.ReadTimes(forced, diag);

            string dum = @"M/lit";

            string dum2 = @"kg/d";



            // Flattens the polylines of every used flux station not yet model-loaded into one
            // list. Pars and ClsIDs grow in step with it, so index k gives the polyline's station
            // parameter and class. The write-back loop further down walks the stations with the
            // same filter and order, so its counter k lines up with these indices.
            List<Polyline3D> FluxPoly = new List<Polyline3D>();
            List<EVRALIX.EFDC.Parameter.Parameter> Pars = new List<EVRALIX.EFDC.Parameter.Parameter>();
            List<List<Cell>> CellList, CellListRead;
            List<int> ClsIDs = new List<int>();
            foreach (Station stn in stations)
            {

                if (!stn.IsUsed || stn.Type != ComparisonType.FX || stn.IsModelLoaded || stn.FluxPoly == null) continue;

                {
                    for (int ip = 0; ip < stn.FluxPoly.Count; ip++)
                    {
                        FluxPoly.Add(stn.FluxPoly[ip]);
                        Pars.Add(stn.Parameter);
                        ClsIDs.Add(stn.ClsID);
                    }
                }
            }

            if (diag != null) diag.Text = "Finding flux cell...";
            // With no crossed cells a message box is shown, the outputs opened here are closed,
            // and the method returns.
            if (!GetCellinFluxPoly(model, FluxPoly, out CellList, out CellListRead))
            {
                MessageBox.Show("No flux cell found!!");
                CloseFluxOutputs(bWasOpen, oWS, oWC, vel, otoxwq);
                return;
            }

            float vt = 0;
            int nt, k;

            nt = times.Length;
            double Button_dep = 0, Depth = 0, Dx = 0, Dt = 0;


            k = 0;

            // Per step i and polyline k: Val2 and Var2 hold signed flow through the west faces and
            // south faces, Val1 and Var1 absolute flows, ValUp1 and VarUp1 signed mass flux,
            // ValDn1 and VarDn1 flow-weighted concentration. Flx1, Flx2 and the counters are per
            // polyline and are reset at every step, so after the loop they hold the last processed
            // step.
            float[,] Val1 = new float[nt, FluxPoly.Count],
                Val2 = new float[nt, FluxPoly.Count], Var1 = new float[nt, FluxPoly.Count], Var2 = new float[nt, FluxPoly.Count];
            double[] Flx1 = new double[FluxPoly.Count], Flx2 = new double[FluxPoly.Count];
            float[] Val1Cnt = new float[FluxPoly.Count], Val2Cnt = new float[FluxPoly.Count];
            float[] Var1Cnt = new float[FluxPoly.Count], Var2Cnt = new float[FluxPoly.Count];
            double[,] ValUp1 = new double[nt, FluxPoly.Count], ValDn1 = new double[nt, FluxPoly.Count];
            double[,] VarUp1 = new double[nt, FluxPoly.Count], VarDn1 = new double[nt, FluxPoly.Count];

            EVRALIX.EFDC.Parameter.Parameter oPar = null;
            float[][][] xxc;
            float ModelDepth;
            float LayerConc;

            Utilities.isEscape = false;
            if (diag != null) { diag.Reset(nt); diag.isWriteLog = false; }
            // Steps whose time falls outside TB..TE are skipped and keep zeros in every array.
            for (int i = 0; i < nt; i++)
            {
                if (i < times.Length && Utilities.IsBetween(times[i], TB, TE))
                {
                    // On escape, i is stepped back before leaving the loop.
                    if (Utilities.AskToESC("Flux  loading") || Utilities.isEscape) { i--; break; }
                    if (diag != null)
                    {
                        diag.UpdateText(nt, i, times[i], times[nt - 1]);
                        diag.MoveForward(i);
                    }


                    List<Cell> cellist;
                    for (k = 0; k < FluxPoly.Count; k++)
                    {
                        if (FluxPoly[k] == null) continue;
                        oPar = Pars[k];
                        // A class id of 0 means all classes are summed; otherwise isel selects the
                        // single class ClsID - 1.
                        int isel = ClsIDs[k] - 1;
                        if (oPar == null) continue;


                        if (Utilities.AskToESC("Flux  loading") || Utilities.isEscape) { break; }
                        cellist = CellList[k];
                        // Only the cells on the polyline and their neighbours are read. cellID
                        // holds their zero-based ids, and a cell's position in cellID indexes the
                        // arrays returned by the three reads below.
                        int[] cellID = new int[CellListRead[k].Count];
                        for (int m = 0; m < CellListRead[k].Count; m++)
                            cellID[m] = CellListRead[k][m].ID - 1;
                        float[] WS;

                        Val1[i, k] = 0.0f;
                        Val2[i, k] = 0.0f;
                        Var1[i, k] = 0.0f;
                        Var2[i, k] = 0.0f;
                        Flx1[k] = 0.0f;
                        Flx2[k] = 0.0f;
                        Val1Cnt[k] = 0; Val2Cnt[k] = 0;

                        Var1Cnt[k] = 0; Var2Cnt[k] = 0;

                        ValUp1[i, k] = 0.0f; ValDn1[i, k] = 0.0f;
                        VarUp1[i, k] = 0.0f; VarDn1[i, k] = 0.0f;

                        // A failed water-surface read closes the outputs opened here and returns,
                        // leaving every station's FluxData as it was.
                        WS = oWS.ReadCellData(i, cellID);
                        if (WS == null) { CloseFluxOutputs(bWasOpen, oWS, oWC, vel, otoxwq); return; }

                        // xxc is indexed [class][cell position][layer]. zxc has two components
                        // indexed [cell position][layer]: component 0 is used with west faces and
                        // cell DY widths, component 1 with south faces and DX widths.
                        xxc = oPar.GetCellValues(times[i], i, cellID);

                        var zxc = vel.ReadCellDataOutput(Parameters.VelVec, i, cellID);

                        int ii = 0;
                        double TotVel = 0.0f;
                        Button_dep = 0;
                        foreach (Cell q in cellist)
                        {
                            if (Utilities.AskToESC("Flux  loading")) break;

                            if (Utilities.isEscape) break;
                            // ii is the cell's position in the read list; ii4 is the west
                            // neighbour's position, or -1 when there is none.
                            ii = (cellID.ToList()).IndexOf(q.ID - 1);

                            int ii4 = (q.West == null) ? -1 : (cellID.ToList()).IndexOf(q.West.ID - 1);

                            // A west face shared with another cell of the same line is skipped, so
                            // only west faces whose neighbour lies off the line are summed.
                            bool isExit = false;
                            foreach (Cell qq in cellist)
                                if (q.West != null && qq.ID == q.West.ID) { isExit = true; break; }


                            if (!isExit)
                            {
                                // Defaults are this cell's water-surface value as depth and its DY
                                // as face width, plus its own layer thicknesses.
                                Depth = WS[ii];
                                Dt = q.DY;

                                for (int lk = 0; lk < model.Grid.KC; lk++)
                                    ModelDP[lk] = m_model.Grid.DZCK(q.ID - 1, lk);


                                if (q.West != null)
                                {
                                    Cell cqw = q.West;

                                    double DX1 = 0.5 * (q.DX + cqw.DX), DY1, DX;
                                    DY1 = 0.5 * (q.DY + cqw.DY);
                                    double Area1, Area2;
                                    Area1 = q.DX * q.DY;
                                    Area2 = cqw.DX * cqw.DY;
                                    DX = DX1 * DY1;
                                    // With equal bottom layers, depth is the area-weighted mean of
                                    // both cells divided by the mean face area and halved.
                                    // Example: two 10 by 10 cells with values 2 and 4 give (100*2
                                    // + 100*4) / 100 * 0.5 = 3.
                                    if (cqw.KL == q.KL)
                                        Depth = ((Area1 * Depth + Area2 * WS[ii4]) / DX) * 0.5f;
                                    else if (cqw.KL > q.KL)
                                    {
                                        var Dz = WS[ii] * m_model.Grid.DZCK(q.ID - 1, cqw.KL - 1);

                                        Depth = 0.5 * Dz;

                                        var D2 = WS[ii4] * (1 + m_model.Grid.DZCK(q.ID - 1, cqw.KL - 1) * 0.1);
                                        Depth = Math.Max(Depth, D2);
                                        var DZCS = 0.0;
                                        ModelDP = new double[KC];
                                        for (int lk = cqw.KL - 1; lk < KC; lk++)
                                        {
                                            ModelDP[lk] = m_model.Grid.DZCK(q.ID - 1, lk);
                                            DZCS += ModelDP[lk];
                                        }
                                        if (DZCS > 0)
                                            for (int lk = cqw.KL - 1; lk < KC; lk++)
                                                ModelDP[lk] /= DZCS;
                                    }
                                    else if (cqw.KL < q.KL)
                                    {
                                        var Dz = WS[ii4] * m_model.Grid.DZCK(cqw.ID - 1, q.KL - 1);
                                        Depth = 0.5 * Dz;

                                        var D2 = WS[ii] * (1 + m_model.Grid.DZCK(cqw.ID - 1, q.KL - 1) * 0.1);
                                        Depth = Math.Max(Depth, D2);
                                    }
                                    // With a west neighbour the face width becomes the mean of the
                                    // two DY values.
                                    Dt = DY1;
                                }
                                // Flow through the face sums, over the active layers, velocity
                                // times width times layer fraction times depth. Example: two
                                // layers of fraction 0.5 with velocities 2 and 1, width 10 and
                                // depth 3 give 30 + 15 = 45.
                                TotVel = 0.0f;
                                for (int lk = KC - 1; lk >= q.KL - 1; lk--)
                                {
                                    TotVel += zxc[0][ii][lk] * Dt * ModelDP[lk] * Depth;
                                }


                                // vt is the thickness-weighted velocity over the active layers, or
                                // the velocity in layer ilyr when one is given. Only its sign is
                                // used, to choose which side's concentration is carried.
                                if (ilyr < 0)
                                {
                                    vt = 0.0f;
                                    for (int lk = q.KL - 1; lk < m_model.Grid.KC; lk++)
                                    {
                                        vt += zxc[0][ii][lk] * m_model.Grid.DZCK(q.ID - 1, lk);
                                    }
                                }
                                else
                                {
                                    vt = zxc[0][ii][ilyr];
                                }

                                // Depth and flow are accumulated per polyline; Var1Cnt counts the
                                // faces used so depth can be averaged.
                                Flx1[k] += Depth;
                                Val2[i, k] += (float)TotVel;
                                Val1[i, k] += (float)Math.Abs(TotVel);
                                Var1Cnt[k]++;
                                // Mass flux is computed only for water-column or water-quality
                                // outputs. For positive vt the west neighbour's concentration is
                                // used unless it is a boundary level cell, in which case this
                                // cell's is used unless this cell is one. Otherwise this cell's
                                // concentration is used unless its east neighbour is a boundary
                                // level cell.
                                if ((oPar.Output is OutputWC) || (oPar.Output is OutputWQ))
                                {
                                    ModelDepth = 0;

                                    if (vt > 0)
                                    {
                                        if (q.West != null && !IsBcGroupLevel(q.West))
                                        {
                                            for (int lk = q.West.KL - 1; lk < model.Grid.KC; lk++)
                                            {
                                                LayerConc = 0;
                                                if (ClsIDs[k] == 0)
                                                {
                                                    for (int lm = 0; lm < oPar.Classes; lm++)
                                                        LayerConc += xxc[lm][ii4][lk];
                                                }
                                                else
                                                    LayerConc = xxc[isel][ii4][lk];

                                                ModelDepth += LayerConc * m_model.Grid.DZCK(q.West.ID - 1, lk);
                                            }
                                        }
                                        else if (!IsBcGroupLevel(q))
                                        {
                                            for (int lk = q.KL - 1; lk < model.Grid.KC; lk++)
                                            {
                                                LayerConc = 0;
                                                if (ClsIDs[k] == 0)
                                                {
                                                    for (int lm = 0; lm < oPar.Classes; lm++)
                                                        LayerConc += xxc[lm][ii][lk];
                                                }
                                                else
                                                    LayerConc = xxc[isel][ii][lk];

                                                ModelDepth += LayerConc * m_model.Grid.DZCK(q.ID - 1, lk);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A missing east neighbour passes null, which
                                        // IsBcGroupLevel treats as not a boundary cell.
                                        if (!IsBcGroupLevel(q.East))
                                        {
                                            for (int lk = q.KL - 1; lk < model.Grid.KC; lk++)
                                            {
                                                LayerConc = 0;
                                                if (ClsIDs[k] == 0)
                                                {
                                                    for (int lm = 0; lm < oPar.Classes; lm++)
                                                        LayerConc += xxc[lm][ii][lk];
                                                }
                                                else
                                                    LayerConc = xxc[isel][ii][lk];

                                                ModelDepth += LayerConc * m_model.Grid.DZCK(q.ID - 1, lk);
                                            }
                                        }
                                    }

                                    // Negative concentration sums are clamped to 0. ValUp1 then
                                    // gains concentration times signed flow, and ValDn1 gains
                                    // concentration times absolute flow, so dividing by the summed
                                    // absolute flow gives a flow-weighted mean. Example: faces
                                    // with flows 10 and 30 and concentrations 1 and 2 give (10 +
                                    // 60) / 40 = 1.75.
                                    if (ModelDepth < 0) ModelDepth = 0;
                                    ValUp1[i, k] += ModelDepth * TotVel;
                                    ValDn1[i, k] += ModelDepth * Math.Abs(TotVel);

                                    Button_dep += Math.Abs(TotVel);
                                }
                            }
                        }
                        // Depth becomes a per-face mean. The concentration mean is divided only
                        // when some flow passed, so a step with no flow keeps a value of 0.
                        if (Var1Cnt[k] > 0)
                        {
                            Flx1[k] /= Var1Cnt[k];
                            if ((oPar.Output is OutputWC) || (oPar.Output is OutputWQ))
                            {
                                if (Button_dep > 0)
                                    ValDn1[i, k] /= Button_dep;
                            }
                        }

                        // The same procedure for south faces, using the south neighbour, velocity
                        // component 1 and the cell's DX as width; results go to the Var arrays.
                        Button_dep = 0;
                        ii = 0;
                        foreach (Cell q in cellist)
                        {
                            ii = (cellID.ToList()).IndexOf(q.ID - 1);

                            int ii2 = (q.South == null) ? -1 : (cellID.ToList()).IndexOf(q.South.ID - 1);

                            bool isExit = false;
                            foreach (Cell qq in cellist)
                                if (q.South != null && qq.ID == q.South.ID) { isExit = true; break; }


                            if (!isExit)
                            {
                                Depth = WS[ii];
                                Dx = q.DX;

                                for (int lk = 0; lk < KC; lk++)
                                {
                                    ModelDP[lk] = m_model.Grid.DZCK(q.ID - 1, lk);
                                }
                                if (q.South != null)
                                {
                                    Cell cqs = q.South;

                                    double DX2, DY2, DX;
                                    DX2 = 0.5 * (q.DX + cqs.DX);
                                    DY2 = 0.5 * (q.DY + cqs.DY);
                                    double Area1, Area2;
                                    Area1 = q.DX * q.DY;
                                    Area2 = cqs.DX * cqs.DY;
                                    DX = DX2 * DY2;
                                    if (cqs.KL == q.KL)
                                        Depth = ((Area1 * Depth + Area2 * WS[ii2]) / DX) * 0.5f;
                                    else if (cqs.KL > q.KL)
                                    {
                                        var Dz = WS[ii] * m_model.Grid.DZCK(q.ID - 1, cqs.KL - 1);

                                        Depth = 0.5 * Dz;

                                        var D2 = WS[ii2] * (1 + m_model.Grid.DZCK(q.ID - 1, cqs.KL - 1) * 0.1);
                                        Depth = Math.Max(Depth, D2);
                                        var DZCS = 0.0;
                                        ModelDP = new double[KC];
                                        for (int lk = cqs.KL - 1; lk < KC; lk++)
                                        {
                                            ModelDP[lk] = m_model.Grid.DZCK(q.ID - 1, lk);
                                            DZCS += ModelDP[lk];
                                        }
                                        if (DZCS > 0)
                                            for (int lk = cqs.KL - 1; lk < KC; lk++)
                                                ModelDP[lk] /= DZCS;
                                    }
                                    else if (cqs.KL < q.KL)
                                    {
                                        var Dz = WS[ii2] * m_model.Grid.DZCK(cqs.ID - 1, q.KL - 1);
                                        Depth = 0.5 * Dz;

                                        var D2 = WS[ii] * (1 + m_model.Grid.DZCK(cqs.ID - 1, q.KL - 1) * 0.1);
                                        Depth = Math.Max(Depth, D2);
                                    }
                                }
                                TotVel = 0.0f;
                                for (int lk = KC - 1; lk >= q.KL - 1; lk--)
                                {
                                    TotVel += zxc[1][ii][lk] * Dx * ModelDP[lk] * Depth;
                                }
                                if (ilyr < 0)
                                {
                                    vt = 0.0f;
                                    for (int lk = q.KL - 1; lk < model.Grid.KC; lk++)
                                        vt += zxc[1][ii][lk] * m_model.Grid.DZCK(q.ID - 1, lk);
                                }
                                else
                                {
                                    vt = zxc[1][ii][ilyr];
                                }
                                Flx2[k] += Depth;

                                Var2[i, k] += (float)TotVel;
                                // Absolute south-face flows are added to Var1, the counterpart of
                                // Val1 for west faces; total-flux output sums the two.
                                Var1[i, k] += (float)Math.Abs(TotVel);
                                Var2Cnt[k]++;

                                if ((oPar.Output is OutputWC) || (oPar.Output is OutputWQ))
                                {
                                    ModelDepth = 0;

                                    if (vt > 0)
                                    {
                                        if (q.South != null && !IsBcGroupLevel(q.South))
                                        {
                                            for (int lk = q.South.KL - 1; lk < model.Grid.KC; lk++)
                                            {
                                                LayerConc = 0;
                                                if (ClsIDs[k] == 0)
                                                {
                                                    for (int lm = 0; lm < oPar.Classes; lm++)
                                                        LayerConc += xxc[lm][ii2][lk];
                                                }
                                                else
                                                    LayerConc = xxc[isel][ii2][lk];

                                                ModelDepth += LayerConc * m_model.Grid.DZCK(q.South.ID - 1, lk);
                                            }
                                        }
                                        else if (!IsBcGroupLevel(q))
                                        {
                                            for (int lk = q.KL - 1; lk < model.Grid.KC; lk++)
                                            {
                                                LayerConc = 0;
                                                if (ClsIDs[k] == 0)
                                                {
                                                    for (int lm = 0; lm < oPar.Classes; lm++)
                                                        LayerConc += xxc[lm][ii][lk];
                                                }
                                                else
                                                    LayerConc = xxc[isel][ii][lk];

                                                ModelDepth += LayerConc * m_model.Grid.DZCK(q.ID - 1, lk);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For zero or negative vt, this cell's concentration
                                        // counts only when a north neighbour exists and is not a
                                        // boundary level cell; otherwise the concentration sum
                                        // stays 0.
                                        if (q.North != null && !IsBcGroupLevel(q.North))
                                        {
                                            for (int lk = q.KL - 1; lk < model.Grid.KC; lk++)
                                            {
                                                LayerConc = 0;
                                                if (ClsIDs[k] == 0)
                                                {
                                                    for (int lm = 0; lm < oPar.Classes; lm++)
                                                        LayerConc += xxc[lm][ii][lk];
                                                }
                                                else
                                                    LayerConc = xxc[isel][ii][lk];

                                                ModelDepth += LayerConc * m_model.Grid.DZCK(q.ID - 1, lk);
                                            }
                                        }
                                    }
                                    if (ModelDepth < 0) ModelDepth = 0;
                                    VarUp1[i, k] += ModelDepth * TotVel;
                                    VarDn1[i, k] += ModelDepth * Math.Abs(TotVel);
                                    Button_dep += Math.Abs(TotVel);
                                }
                            }
                            ii++;
                        }
                        if (Var2Cnt[k] > 0)
                        {
                            Flx2[k] = Flx2[k] / Var2Cnt[k];
                            if ((oPar.Output is OutputWC) || (oPar.Output is OutputWQ))
                            {
                                if (Button_dep != 0)
                                    VarDn1[i, k] /= Button_dep;
                            }
                        }

                    }
                }
            }

            // Outputs are closed before the series are built, since the arrays now hold everything
            // needed.
            CloseFluxOutputs(bWasOpen, oWS, oWC, vel, otoxwq);

            if (diag != null) { diag.isWriteLog = true; diag.Done(); }
            // Starts at -1 and is incremented per polyline below, following the order used to
            // build FluxPoly, so each station's polylines map back to their array columns.
            k = -1;
            foreach (Station stn in stations)
            {
                if (!stn.IsUsed || stn.Type != ComparisonType.FX || stn.IsModelLoaded || stn.FluxPoly == null) continue;
                if (diag != null) diag.Text = "Loading " + stn.Name + " flux data (Loading...)";
                stn.FluxData = new List<TimeSeriesData>();
                for (int n = 0; n < stn.FluxPoly.Count; n++)
                {
                    k++;
                    TimeSeriesData TData = new TimeSeriesData();
                    TimeSeriesData TDatad = new TimeSeriesData();
                    TimeSeriesData TDatawc = new TimeSeriesData();
                    if ((stn.FluxPoly[n]) != null)
                    {
                        // sm1 and sm2 total the absolute west-face and south-face flows over the
                        // window. For options other than 0, 1 and 2 the larger set is reported.
                        // Example: sm1 50 and sm2 80 select the south series, labelled Down-Flux.
                        double sm1 = 0, sm2 = 0;
                        for (int i = 0; i < Var2.GetLength(0); i++)
                        {
                            if (i < times.Length && Utilities.IsBetween(times[i], TB, TE))
                            {
                                sm2 += Math.Abs(Var2[i, k]);
                                sm1 += Math.Abs(Val2[i, k]);
                            }
                        }

                        for (int i = 0; i < Var2.GetLength(0); i++)
                        {
                            if (i < times.Length && Utilities.IsBetween(times[i], TB, TE))
                            {
                                if (Utilities.AskToESC("Flux  loading")) break;
                                if (Utilities.isEscape)
                                    break;
                                // Option 0 adds both absolute flow sets. Mass flux is the sum of
                                // both signed sets, and concentration is the mean of the two
                                // flow-weighted means.
                                if (fluxOpt == 0)
                                {
                                    TData.AddPoint(times[i], (float)(Var1[i, k] + Val1[i, k]));
                                    if (((stn.Parameter.Output is OutputWC) || (stn.Parameter.Output is OutputWQ)))
                                    {
                                        TDatad.AddPoint(times[i], (float)(VarUp1[i, k] + ValUp1[i, k]));
                                        TDatawc.AddPoint(times[i], ((float)(ValDn1[i, k] + VarDn1[i, k]) / 2.0f));
                                    }
                                }
                                else if (fluxOpt == 1)
                                {
                                    TData.AddPoint(times[i], Val2[i, k]);
                                    if (((stn.Parameter.Output is OutputWC) || (stn.Parameter.Output is OutputWQ)))
                                    {
                                        TDatad.AddPoint(times[i], (float)ValUp1[i, k]);

                                        TDatawc.AddPoint(times[i], (float)ValDn1[i, k]);
                                    }
                                }
                                else if (fluxOpt == 2)
                                {
                                    TData.AddPoint(times[i], Var2[i, k]);
                                    if (((stn.Parameter.Output is OutputWC) || (stn.Parameter.Output is OutputWQ)))
                                    {
                                        TDatad.AddPoint(times[i], (float)VarUp1[i, k]);

                                        TDatawc.AddPoint(times[i], (float)VarDn1[i, k]);
                                    }
                                }
                                else
                                {
                                    if (sm2 > sm1)
                                        TData.AddPoint(times[i], Var2[i, k]);
                                    else
                                        TData.AddPoint(times[i], Val2[i, k]);
                                    if (((stn.Parameter.Output is OutputWC) || (stn.Parameter.Output is OutputWQ)))
                                    {
                                        if (sm2 > sm1)
                                        {
                                            TDatad.AddPoint(times[i], VarUp1[i, k]); TDatawc.AddPoint(times[i], VarDn1[i, k]);
                                        }
                                        else
                                        {
                                            TDatad.AddPoint(times[i], ValUp1[i, k]);
                                            TDatawc.AddPoint(times[i], ValDn1[i, k]);
                                        }
                                    }
                                }
                            }
                        }

                        TData.Name = stn.FluxPoly[n].Name;
                        TDatad.Type = 0;

                        if (fluxOpt == 0)
                            TData.Name = TData.Name + @" (Total Flux)";
                        else if (fluxOpt == 1)
                            TData.Name = TData.Name + @" (Up-Flux)";
                        else if (fluxOpt == 2)
                            TData.Name = TData.Name + @" (Down-Flux)";
                        else
                            TData.Name = TData.Name + ((sm2 > sm1) ? @" (Down-Flux)" : @" (Up-Flux)");

                        if (((stn.Parameter.Output is OutputWC) || (stn.Parameter.Output is OutputWQ)))
                        {
                            TDatad.Name = stn.FluxPoly[n].Name; TDatad.Name = TDatad.Name + @" (HorizontalMass Flux)";
                            TDatad.Type = 1;
                            TDatawc.Name = stn.FluxPoly[n].Name; TDatawc.Name = TDatawc.Name + @" (WaterColumnConc)";
                            TDatawc.Type = 2;
                        }
                        // The flow series is always added. The mass and concentration series are
                        // added only while the list has fewer than 3 entries, so FluxData holds
                        // flow, mass and concentration of the first polyline, then only flows of
                        // later ones. CalibrationStatistics_FX relies on this layout when it picks
                        // FluxData[1].
                        stn.FluxData.Add(TData);
                        if (((stn.Parameter.Output is OutputWC) || (stn.Parameter.Output is OutputWQ)))
                        {
                            if (stn.FluxData.Count < 3)
                            {
                                stn.FluxData.Add(TDatad); stn.FluxData.Add(TDatawc);
                            }
                        }

                    }
                }

                // Both flags are set even when an escape cut the series short, so later calls do
                // not reload this station.
                stn.IsFluxLoaded = true;
                stn.IsModelLoaded = true;
            }
            // The report uses only the values at time index 0, along with the depth means left
            // from the last processed step.
            if (isreport)
            {
                report = m_model.RunTitle + "\n\n";
                for (k = 0; k < FluxPoly.Count; k++)
                {
                    if (FluxPoly[k] == null) continue;
                    report = report + string.Format("Initial Time: {0}\n", times[0]);
                    report = report + "Layer: " + ((ilyr < 0) ? "All layers" : ("Layer" + ilyr.ToString()));
                    report = report + "\n--------------------------------------------------------------\n";
                    report = report + "(InFlow)\n";
                    report = report + string.Format("_by Velocity: {0} {1} ({2})\n", Val2[0, k], dum, Var1Cnt[k]);
                    report = report + string.Format("_by Horizontal mass flux: {0} {1} ({2})\n", Val1[0, k], dum, Var2Cnt[k]);
                    report = report + string.Format("_up-flux: {0} {1}\n", Var2[0, k], dum);
                    report = report + string.Format("_down-flux: {0} {1}\n", Var1[0, k], dum);
                    report = report + string.Format("_in-total: {0} {1}\n", (Math.Abs(Var2[0, k]) + Math.Abs(Val2[0, k])), dum);
                    report = report + string.Format("_out-total: {0} {1}\n", (Var1[0, k] + Val1[0, k]), dum);
                    report = report + "--------------------------------------------------------------\n";
                    report = report + string.Format("_average-across-top-layer: {0} {1}\n", Flx1[k], dum2);
                    report = report + string.Format("_average-cells: {0} {1}\n", Flx2[k], dum2);
                }
            }
        }




        /// <summary>
        /// Linear interpolation between layer centres, assuming kc equal layers over the depth. i
        /// is the layer whose centre lies at or below the height, clamped to 0..kc-2, so heights
        /// beyond the outer centres are extrapolated. Example: depth 10, kc 5, layer height 2;
        /// height 5 gives i = 2 and scale 0, so data[0][j][2]. Height 0.4 gives i = 0 and scale
        /// -0.3. Depth under 0.001, a height outside 0..depth, or kc = 1 (i becomes -1 and the
        /// index throws) return NaN.
        /// </summary>
        public static double InterpolateProfile(int j, int kc, double depth, double height, ref float[][][] data)

        {


            if (depth < 0.001 || height < 0 || height > depth)
                return double.NaN;



            try
            {
                double ModelDZ = depth / kc;
                double iScale;



                int i = (int)Math.Floor(height / ModelDZ - 0.5);
                if (i < 0) i = 0;
                if (i > kc - 2) i = kc - 2;


                iScale = (height - 0.5 * ModelDZ - i * ModelDZ) / ModelDZ;


                return (data[0][j][i] + iScale * (data[0][j][i + 1] - data[0][j][i]));
            }
            catch (Exception e)
            { Console.WriteLine(Constants.ErrorPrefix + e.Message); return double.NaN; }
        }


        /// <summary>
        /// Same centre-to-centre interpolation on a plain layer array; see the first overload for
        /// the index and scale arithmetic and the NaN cases.
        /// </summary>
        public static double InterpolateProfile(int kc, double depth, double height, ref float[] data)

        {


            if (depth < 0.001 || height < 0 || height > depth)
                return double.NaN;



            try
            {
                double ModelDZ = depth / kc;
                double iScale;



                int i = (int)Math.Floor(height / ModelDZ - 0.5);
                if (i < 0) i = 0;
                if (i > kc - 2) i = kc - 2;


                iScale = (height - 0.5 * ModelDZ - i * ModelDZ) / ModelDZ;

                return (data[i] + iScale * (data[i + 1] - data[i]));

            }
            catch (Exception e)
            { Console.WriteLine(Constants.ErrorPrefix + e.Message); return double.NaN; }
        }

        /// <summary>
        /// Same interpolation on a layer dimension stored as the second index of data[i];
        /// out-of-range indices are caught and return NaN.
        /// </summary>
        public static double InterpolateProfile(int i, int j, int kc, double depth, double height, ref float[][,] data)
        {
            if (depth < 0.001 || height < 0 || height > depth)
                return double.NaN;
            try
            {
                double ModelDZ = depth / kc;
                double iScale;
                int k = (int)Math.Floor(height / ModelDZ - 0.5);
                if (k < 0) k = 0;
                if (k > kc - 2) k = kc - 2;
                iScale = (height - 0.5 * ModelDZ - k * ModelDZ) / ModelDZ;
                return (data[i][j, k] + iScale * (data[i][j, k + 1] - data[i][j, k]));
            }
            catch (Exception e)
            {
                Console.WriteLine(Constants.ErrorPrefix + e.Message);
                return double.NaN;
            }
        }

        /// <summary>
        /// Runs ErrorStatistics for each used station of the type that has a Result, and logs those
        /// without one. It then writes the summary under WorkPath/Export, named
        /// Summary_TIMESERIES.txt for TS and Summary_WASTELOAD.txt for FX. Exceptions are logged
        /// and stored in ErrorMessage.
        /// </summary>
        public void CalibrationStatistics(Model model, IODiagnostic diag, System.Collections.Generic.List<Station> CalTS, ComparisonType CaliType, bool forced = false)
        {
            try
            {
                ErrorMessage = "";

                for (int i = 0; i < CalTS.Count; i++)
                {
                    if (Utilities.AskToESC("Calibrating exec")) break;
                }
                string fileName;

                for (int i = 0; i < CalTS.Count; i++)
                {
                    if (!CalTS[i].IsUsed || CalTS[i].Type != CaliType) continue;
                    if (CalTS[i].Result == null)
                        System.Console.WriteLine(string.Format("Result is none {0} {1} ", i + 1, CalTS[i].Name));
                    else
                        CalTS[i].Result.ErrorStatistics(CalTS[i].Data, CalTS[i].Parameter, out CalTS[i].Statistics);
                }
                fileName = Path.Combine(model.WorkPath, "Export");
                if (!System.IO.Directory.Exists(fileName))
                    System.IO.Directory.CreateDirectory(fileName);

                if (CaliType == ComparisonType.TS)
                    fileName = Path.Combine(fileName, "Summary_TIMESERIES.txt");
                else if (CaliType == ComparisonType.FX)
                    fileName = Path.Combine(fileName, "Summary_WASTELOAD.txt");

                // An existing summary is deleted first and any failure to delete it is ignored;
                // the writer in ReportErrorStatistics creates the file anew.
                if (File.Exists(fileName)) try { File.Delete(fileName); } catch { };

                ReportErrorStatistics(fileName, model.WorkPath, model.RunID, CalTS, CaliType);

            }
            catch (Exception exc)
            {
                Console.WriteLine(Constants.ErrorPrefix + exc.Message);
                ErrorMessage = exc.Message;
            }
        }
        /// <summary>
        /// Loads observations and line results for every used station through the given cruise,
        /// copying cruise.Data and cruise.Result onto the station after each load. Unlike
        /// CalibrationLoadModel it does not filter by type. diag is used without a null check, so
        /// it must be supplied. AskToESC ends the loop with a break and isEscape ends the method;
        /// both stop further stations.
        /// </summary>
        public void CalibrationLoadCruise(Model model, List<Station> stations, Cruise cruise, IODiagnostic diag)
        {
            ErrorMessage = "";
            int i = 0;
            diag.Reset(stations.Count);
            Utilities.isEscape = false;
            foreach (Station q in stations)
            {
                if (Utilities.AskToESC("Loading Walker"))
                {
                    break;
                }
                if (Utilities.isEscape)
                {
                    return;
                }
                if (q.IsUsed)
                {
                    diag.Prefix = string.Format(@"Loading station data ({0})...", q.Name);
                    if (!q.IsDataLoaded)
                    {
                        diag.Text = @"Loading station data... " + q.Name;
                        cruise.LoadObservationData(q, diag);
                        q.Data = cruise.Data;
                        q.IsDataLoaded = true;
                    }
                    if (!q.IsModelLoaded)
                    {
                        diag.Text = @"Loading model results... " + q.Name;
                        cruise.LoadTSResult(q.Parameter.ID, diag);
                        q.Result = cruise.Result;
                        q.IsModelLoaded = true;
                    }
                    diag.Prefix = "";
                }
                diag.MoveForward(i++);
            }
        }
        /// <summary>
        /// Calibration Statistics for Cruise
        /// </summary>
        public void CalibrationCruiseStatistics(Model model, IODiagnostic diag, List<Station> Stations, Cruise cruise, ComparisonType CaliType, bool forced = false, int id = 0)
        {
            try
            {
                ErrorMessage = "";
                // A forced run sets IsCalibTSDataLoaded to false, the value of !forced.
                if (forced) model.IsCalibTSDataLoaded = !forced;
                CalibrationLoadCruise(model, Stations, cruise, diag);
                for (int i = 0; i < Stations.Count; i++)
                {
                    if (!Stations[i].IsUsed || Stations[i].Type != CaliType || Stations[i].Data == null) continue;
                    diag.Text = @"Updating statistics... " + Stations[i].Name;
                    // Data and Result are put on the model base date before the comparison, so
                    // both series share the same time origin.
                    Stations[i].Data.BaseDate = model.Timing.DateBase;
                    Stations[i].Result.BaseDate = model.Timing.DateBase;

                    Stations[i].Result.ErrorStatistics(Stations[i].Data, Stations[i].Parameter, out Stations[i].Statistics);
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(Constants.ErrorPrefix + exc.Message);
                ErrorMessage = exc.Message;
            }
        }


        /// <summary>
        /// Loads through CalibrationLoadModel with this instance's options, then computes
        /// statistics for used stations of the type. TimeTol is copied onto every station that has
        /// both Result and Data, before the type filter. For stations whose K is -6, statistics are
        /// also computed for the lower and upper bound series into StatisticsMin and StatisticsMax.
        /// </summary>
        public void CalibrationStatistics_TS(Model model, IODiagnostic diag, System.Collections.Generic.List<Station> Stations, ComparisonType CaliType, bool forced = false, int id = 0, double TBegin = -1, double TEnd = -1)
        {
            ErrorMessage = "";
            if (forced) model.IsCalibTSDataLoaded = !forced;
            CalibrationLoadModel(model, Stations, diag, CaliType, TBegin, TEnd);
            string diagTxt = Utilities.GetDescription(CaliType);

            diag.Text = diagTxt + @"...";
            for (int i = 0; i < Stations.Count; i++)
            {
                if (Stations[i].Result != null && Stations[i].Data != null)
                {
                    Stations[i].Result.TimeTol = TimeTol;
                    Stations[i].Data.TimeTol = TimeTol;

                    if (!Stations[i].IsUsed || Stations[i].Type != CaliType || Stations[i].Data == null)
                        continue;
                    Stations[i].Data.BaseDate = model.Timing.DateBase;

                    diag.Text = diagTxt + string.Format(@" ({0}/{1}) {2}", i + 1, Stations.Count, Stations[i].Name);

                    if (Stations[i].K == -6)
                    {
                        Stations[i].Result.ErrorStatistics(Stations[i].Data, Stations[i].Parameter, out Stations[i].Statistics);
                        if (Stations[i].Result.LBound != null)
                            Stations[i].Result.LBound.ErrorStatistics(Stations[i].Data, Stations[i].Parameter, out Stations[i].StatisticsMin);
                        if (Stations[i].Result.UBound != null)
                            Stations[i].Result.UBound.ErrorStatistics(Stations[i].Data, Stations[i].Parameter, out Stations[i].StatisticsMax);
                    }
                    else
                    {
                        Stations[i].Result.ErrorStatistics(Stations[i].Data, Stations[i].Parameter, out Stations[i].Statistics);
                    }
                }
            }
        }

        /// <summary>
        /// The loading pass looks up each station's cell by its L index and runs for every station,
        /// without the IsUsed or type filter. The statistics pass finds each station's cell by X
        /// and Y containment and runs only for used stations of the type that have both profile
        /// series.
        /// </summary>
        public void CalibrationStatistics_VP(Model model, IODiagnostic diag, System.Collections.Generic.List<Station> Stations, ComparisonType CaliType, bool forced = false, int id = 0)
        {
            try
            {
                string diagTxt = Utilities.GetDescription(CaliType);
                ErrorMessage = "";
                Utilities.isEscape = false;
                foreach (Station q1 in Stations)
                {
                    if(Utilities.AskToESC("Calibrating vertical profile") || Utilities.isEscape)
                    {
                        break;
                    }
                    Cell qcel1 = model.Grid.Cell(q1.L);
                    if (!q1.IsDataLoaded)
                    {
                        diag.Text = diagTxt + @"Loading station data... " + q1.Name;
                        q1.LoadVeticalProfileData(model, qcel1, diag);
                    }
                    if (!q1.IsModelLoaded)
                    {
                        diag.Text = diagTxt + @"Loading model results... " + q1.Name;
                        q1.LoadModelResultVP(model, qcel1, diag);
                    }
                }
                diag.Text = diagTxt + @" Calculating VProfile Statistic...";
                for (int i = 0; i < Stations.Count; i++)
                {
                    Cell cell1 = null;
                    foreach (Cell q in model.Grid.Cells)
                        if (q.Contains(Stations[i].X, Stations[i].Y))
                        {
                            cell1 = q;
                            break;
                        }
                    if (!Stations[i].IsUsed || Stations[i].Type != CaliType || Stations[i].VPData == null || Stations[i].VPResult == null)
                        continue;
                    diag.Text = diagTxt + string.Format(@" ({0}/{1}) {2}", i + 1, Stations.Count, Stations[i].Name);
                    Stations[i].VPResult.ErrorStatisticsVPData(Stations[i].VPData, Stations[i].Parameter, cell1, out Stations[i].Statistics);
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(Constants.ErrorPrefix + exc.Message);
                ErrorMessage = exc.Message;
            }
        }

        public void CalibrationStatistics_FX(Model model, IODiagnostic diag, System.Collections.Generic.List<Station> Stations, ComparisonType CaliType, bool forced = false, int id = 0, double TBegin = -1, double TEnd = -1)
        {
            try
            {
                string diagTxt = Utilities.GetDescription(CaliType);
                ErrorMessage = "";
                // A fresh Calibration with default options does the loading, so this instance's
                // TimeTol, isLoadExisting and window flags do not apply. Loading happens only when
                // the model is not flagged as loaded.
                Calibration cal = new Calibration();
                if (!model.IsCalibTSDataLoaded) cal.CalibrationLoadModel(model, Stations, diag, CaliType, TBegin, TEnd);
                for (int i = 0; i < Stations.Count; i++)
                {
                    if (!Stations[i].IsUsed || Stations[i].Type != CaliType)
                        continue;
                    diag.Text = diagTxt + string.Format(@" ({0}/{1}) {2}", i + 1, Stations.Count, Stations[i].Name);
                    // With more than one series, index 1 is used, which is the mass-flux series
                    // for concentration stations given the layout LoadFluxTool builds. Otherwise
                    // the single flow series is used. Z is applied as the multiplier.
                    if (Stations[i].FluxData.Count > 1)
                    {
                        Stations[i].FluxData[1].CalibType = CaliType;
                        Stations[i].FluxData[1].Mult = Stations[i].Z;
                        Stations[i].FluxData[1].ErrorStatistics(Stations[i].Data, Stations[i].Parameter, out Stations[i].Statistics);
                    }
                    else if (Stations[i].FluxData.Count == 1)
                    {
                        Stations[i].FluxData[0].CalibType = CaliType;
                        Stations[i].FluxData[0].Mult = Stations[i].Z;
                        Stations[i].FluxData[0].ErrorStatistics(Stations[i].Data, Stations[i].Parameter, out Stations[i].Statistics);
                    }
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(Constants.ErrorPrefix + exc.Message);
                ErrorMessage = exc.Message;
            }
        }



        /// <summary>
        /// Writes one row per used station of the type with a parameter, followed by a table that
        /// aggregates rows by parameter. Each Statistics array is read as count at 0, start and end
        /// dates at 1 and 2 as OLE automation dates, metrics from 3, and river skill at 19. Write
        /// errors inside the open file are logged and shown in a message box; errors opening the
        /// file go to ShowReadWriteFileError.
        /// </summary>
        public static void ReportErrorStatistics(string fileName, string strPath, string strTitle, System.Collections.Generic.List<Station> Stations, ComparisonType CaliType)
        {
            var uniqueParIDs = Stations.Where(s => s.IsUsed && s.Parameter != null).Select(s => s.Parameter.ID).Distinct().ToList();
            int nPosition;
            int nCount = uniqueParIDs.Count;
            double[,] arParStats = new double[nCount, 15];
            Array.Clear(arParStats, 0, nCount * 15);

            double Err;
            string[] staname = { "Bias", "MAE", "RMSE", "AAE (%)", "RAAE (%)", "Correlation", "RiverSkill" };
            try
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName))
                {
                    try
                    {
                        sw.WriteLine("Summary of Calculation");
                        sw.WriteLine("Type: {0}", AppDomain.CurrentDomain.BaseDirectory);
                        sw.WriteLine("Version: EE 9.0.129 x64 Release");
                        if (CaliType == ComparisonType.CRP)
                            sw.WriteLine("WaterQualityCruiseTimeSeriesStatistics");
                        else
                            sw.WriteLine("WaterQualityTimeSeriesStatistics");
                        sw.WriteLine("Model Title: " + strTitle + "\n\nModel Input Files:\n");
                        sw.WriteLine("Model Input File Path: " + strPath + "\n");
                        sw.WriteLine("------------------------------------------------------------------------------------------------------------------");

                        sw.Write("Station ID");
                        for (int i = 0; i < 7; i++)
                        {
                            sw.Write("\t" + staname[i] + "\tS_Date\tE_Date");
                        }
                        sw.WriteLine("\t");
                        foreach (Station stn in Stations)
                        {
                            if (stn.Parameter==null || !stn.IsUsed || stn.Type !=  CaliType)            continue;

                            sw.Write("\t" + stn.Name + "\t" + stn.Parameter.Name + "\t");
                            // ParID -1 prints NONE and ParID 0 prints Average. Otherwise K picks
                            // the layer label, with -2 and -3 showing Z and any other value
                            // printing KMB followed by K.
                            if (stn.ParID == -1)
                            {
                                sw.Write("NONE\t");
                            }
                            else if (stn.ParID == 0)
                            {
                                sw.Write("Average\t");
                            }
                            else
                            {
                                switch (stn.K)
                                {
                                    case 0:
                                        sw.Write("All layers\t"); break;
                                    case -1:
                                        sw.Write("Surface\t"); break;
                                    case -2:
                                        sw.Write("Layer{0}\t", stn.Z); break;
                                    case -3:
                                        sw.Write("Depth{0}\t", stn.Z); break;
                                    case -4:
                                        sw.Write("Bottom\t"); break;
                                    default:
                                        sw.Write("KMB\t" + stn.K.ToString()); break;
                                }
                            }
                            if (stn.Statistics != null)
                            {
                                sw.Write("\t{0}\t{1}\t{2}", DateTime.FromOADate(stn.Statistics[1]), DateTime.FromOADate(stn.Statistics[2]), stn.Statistics[0]);
                                int k = 0;
                                // Columns follow the index order 3, 4, 5, 6, then river skill from
                                // slot 19, then 7 through 11; NaN values print as NaN and others
                                // with four decimals.
                                for (int i = 3; i < 13; i++)
                                {
                                    if (i == 7)
                                    { // RiverSkill
                                        sw.Write("\t{0}", (!double.IsNaN(stn.Statistics[19])) ? stn.Statistics[19].ToString(@"F4") : @"NaN");
                                    }
                                    else
                                    {

                                        if (i < 7)
                                            k = i;
                                        else
                                            k = i - 1;

                                        sw.Write("\t{0}", (!double.IsNaN(stn.Statistics[k])) ?
                                                            stn.Statistics[k].ToString(@"F4") : @"NaN");

                                    }
                                }

                                sw.WriteLine("\t");

                                nPosition = uniqueParIDs.IndexOf(stn.Parameter.ID);
                                int n = (int)stn.Statistics[0];
                                // Stations with a positive count add to their parameter's totals:
                                // slot 0 sums counts, slots 3 to 10 sum each metric times its
                                // count, slot 8 sums the squared value times count, and slot 11
                                // keeps the largest river skill. Example: biases 0.5 with n 10 and
                                // -0.1 with n 30 give (5 - 3) / 40 = 0.05 when divided out below.
                                if (nPosition >= 0 && nPosition < nCount && n > 0)
                                {
                                    arParStats[nPosition, 0] += n;
                                    if (arParStats[nPosition, 1] > stn.Statistics[1] || arParStats[nPosition, 0] == 0)
                                        arParStats[nPosition, 1] = stn.Statistics[1];
                                    if (arParStats[nPosition, 2] < stn.Statistics[2] || arParStats[nPosition, 0] == 0)
                                        arParStats[nPosition, 2] = stn.Statistics[2];
                                    arParStats[nPosition, 3] += stn.Statistics[3] * n;
                                    arParStats[nPosition, 4] += stn.Statistics[4] * n;
                                    arParStats[nPosition, 5] += stn.Statistics[5] * n;
                                    arParStats[nPosition, 6] += stn.Statistics[6] * n;
                                    arParStats[nPosition, 7] += stn.Statistics[7] * n;
                                    arParStats[nPosition, 8] += stn.Statistics[8] * stn.Statistics[8] * n;
                                    arParStats[nPosition, 9] += stn.Statistics[9] * n;
                                    arParStats[nPosition, 10] += stn.Statistics[10] * n;
                                    arParStats[nPosition, 11] = Math.Max(arParStats[nPosition, 11], stn.Statistics[19]);

                                }
                            }
                        }

                        sw.WriteLine("\t");
                        sw.WriteLine("------------------------------------------------------------------------------------------------------------------");
                        sw.WriteLine("WaterQualityStatisticsByParameters");
                        sw.WriteLine("------------------------------------------------------------------------------------------------------------------");
                        sw.Write("Parameter");
                        for (int i = 0; i < 7; i++)
                        {
                            sw.Write(@"	" + staname[i] + @"	S_Date	E_Date");
                        }
                        sw.WriteLine("	");
                        for (int i = 0; i < nCount; i++)
                        {
                            if (arParStats[i, 0] <= 0) continue;
                            // The parameter's name comes from the first station that has that
                            // parameter ID.
                            EVRALIX.EFDC.Parameter.Parameter p = Stations.Where(s => s.Parameter != null && s.Parameter.ID == uniqueParIDs[i]).Select(s => s.Parameter).FirstOrDefault();
                            sw.Write(@"	" + p.Name + @"	");
                            sw.Write(@"	{0}", arParStats[i, 0]);
                            int k = 0;
                            // Output order is slots 3 to 6, then river skill from slot 11, then 7
                            // to 10. Every slot except river skill is divided by the total count.
                            for (int j = 3; j < 12; j++)
                            {
                                if (j == 7)
                                { // RiverSkill
                                    k = 11;
                                    sw.Write(@"	{0}", (!double.IsNaN(arParStats[i, 11])) ?
                                       arParStats[i, 11].ToString(@"F4") : @"NaN");

                                }
                                else
                                {

                                    if (j < 7)
                                        k = j;
                                    else
                                        k = j - 1;


                                    // Column 9 with k = 8 takes the square root of slot 8, the
                                    // squared RMSE sum, giving the pooled RMSE.
                                    if (j == 9)
                                        Err = Math.Sqrt(arParStats[i, k] / arParStats[i, 0]);
                                    else
                                        Err = arParStats[i, k] / arParStats[i, 0];

                                    sw.Write(@"	{0}", (!double.IsNaN(Err)) ?
                                        Err.ToString(@"F3") : @"NaN");
                                }
                            }

                            sw.WriteLine("	");
                        }
                        sw.WriteLine("-------------------------");
                        sw.WriteLine("------------------------------------------------------------------------------------------------------------------");
                        using (var w = new StringWriter())
                        {
                            Report.WriteReportFooter(w);
                            sw.Write(w.ToString());
                        }
                    }
                    catch (Exception exc)
                    {
                        Console.WriteLine(Constants.ErrorPrefix + exc.Message);
                        MessageBox.Show(Constants.ErrorPrefix + exc.Message);
                    }
                }
            }
            catch (Exception exc)
            {
                CommonLib.ShowReadWriteFileError(fileName, exc);
            }
        }

        /// <summary>
        /// Writes a summary for result checks in the same two-table layout as
        /// ReportErrorStatistics. Each Statistics array gives count at 0, dates at 1 and 2, metrics
        /// at 3 to 10, and two triplets at 13, 15, 17 and 14, 16, 18. Values print as NaN when they
        /// are NaN or when the count is 0.
        /// </summary>
        public static void ReportErrorStatistics_Results(string fileName, string strPath, string strTitle, List<CheckingValues> CheckingResults, Model basemodel, Model checkmode, double[] Times)
        {
            var uniqueParIDs = CheckingResults.Where(s => s.IsUsed).Select(s => s.ParID).Distinct().ToList();
            int nPosition;
            int nCount = uniqueParIDs.Count;
            double[,] arParStats = new double[nCount, 15];
            Array.Clear(arParStats, 0, nCount * 15);

            double Err;
            string[] staname = { "Bias", "MAE", "RMSE", "AAE (%)", "RAAE (%)", "Correlation", "Min", "Max", "Z-factor" };
            try
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName))
                {
                    sw.WriteLine("Summary of Calculation");
                    sw.WriteLine("Type: {0}", AppDomain.CurrentDomain.BaseDirectory);
                    sw.WriteLine("Version: EE 9.0.129 x64 Release");

                    sw.WriteLine("Check results");
                    sw.WriteLine("Model Title: " + strTitle + "\n\nModel Input Files:\n");
                    sw.WriteLine("Model Input File Path: " + strPath + "\n");
                    sw.WriteLine("------------------------------------------------------------------------------------------------------------------");

                    sw.Write("Parameter");
                    for (int i = 0; i < 9; i++)
                    {
                        sw.Write("\t" + staname[i] + "\tS_Date\tE_Date");
                    }
                    sw.WriteLine("\t");

                    foreach (CheckingValues stn in CheckingResults)
                    {
                        if (stn.IsUsed)
                        {
                            
                            sw.Write("\t" + stn.ParID.ToString() + "\t");
                            sw.Write("{0}", DateTime.FromOADate(stn.Statistics[1]));
                            sw.Write("\t{0}", DateTime.FromOADate(stn.Statistics[2]));
                            sw.Write("\t{0}", stn.Statistics[0]);
                            for (int i = 3; i < 11; i++)
                            {
                                sw.Write("\t{0}",
                                    (!double.IsNaN(stn.Statistics[i])
                                    && stn.Statistics[0] > 0
                                    ) ?
                                    stn.Statistics[i].ToString(@"F4") : @"NaN");
                            }
                            sw.Write("\t{0}\t{1}\t{2}",
                                                        (!double.IsNaN(stn.Statistics[13]) 
                                                           && stn.Statistics[0] > 0) ?
                                                            stn.Statistics[13].ToString(@"F2") : @"NaN",
                                                        (!double.IsNaN(stn.Statistics[15])
                                                           && stn.Statistics[0] > 0
                                                        ) ?
                                                            stn.Statistics[15].ToString(@"F4") : @"NaN",
                                                        (!double.IsNaN(stn.Statistics[17])
                                                           && stn.Statistics[0] > 0
                                                        ) ?
                                                            stn.Statistics[17].ToString(@"F4") : @"NaN");

                            sw.Write("\t{0}\t{1}\t{2}",
                                                        (!double.IsNaN(stn.Statistics[14])
                                                           && stn.Statistics[0] > 0
                                                        ) ?
                                                            stn.Statistics[14].ToString(@"F2") : @"NaN",
                                                        (!double.IsNaN(stn.Statistics[16])
                                                           && stn.Statistics[0] > 0
                                                        ) ?
                                                            stn.Statistics[16].ToString(@"F4") : @"NaN",
                                                        (!double.IsNaN(stn.Statistics[18])
                                                           && stn.Statistics[0] > 0
                                                        ) ?
                                                            stn.Statistics[18].ToString(@"F4") : @"NaN"
                                                        );
                            // With a positive count, the line reports the Min wording when
                            // ValueCheck is below Statistics[14] and the Max wording otherwise;
                            // both end with pass.
                            if (stn.Statistics[0] > 0)
                            {
                                if (stn.ValueCheck < stn.Statistics[14])
                                    sw.Write("\tOutside of Min value: {0}\tpass\t\t\t", stn.ValueCheck);
                                else
                                    sw.Write("\tOutside of Max value: {0}\tpass\t\t\t",stn.ValueCheck);

                            }
                            sw.WriteLine("\t");

                            nPosition = uniqueParIDs.IndexOf(stn.ParID);
                            int n = (int)stn.Statistics[0];
                            if (nPosition >= 0 && nPosition < nCount && n > 0)
                            {
                                arParStats[nPosition, 0] += n;
                                if (arParStats[nPosition, 1] > stn.Statistics[1] || arParStats[nPosition, 0] == 0)
                                    arParStats[nPosition, 1] = stn.Statistics[1];
                                if (arParStats[nPosition, 2] < stn.Statistics[2] || arParStats[nPosition, 0] == 0)
                                    arParStats[nPosition, 2] = stn.Statistics[2];
                                arParStats[nPosition, 3] += stn.Statistics[3] * n;
                                arParStats[nPosition, 4] += stn.Statistics[4] * n;
                                arParStats[nPosition, 5] += stn.Statistics[5] * n;
                                arParStats[nPosition, 6] += stn.Statistics[6] * n;
                                arParStats[nPosition, 7] += stn.Statistics[7] * n;
                                arParStats[nPosition, 8] += stn.Statistics[8] * stn.Statistics[8] * n;
                                arParStats[nPosition, 9] += stn.Statistics[9] * n;
                                arParStats[nPosition, 10] += stn.Statistics[10] * n;
                            }
                        }
                    }

                    sw.WriteLine("\t");
                    sw.WriteLine("------------------------------------------------------------------------------------------------------------------");
                    sw.WriteLine("Run Statistics");
                    sw.WriteLine("------------------------------------------------------------------------------------------------------------------");
                    sw.Write("Parameter");
                    for (int i = 0; i < 6; i++)
                    {
                        sw.Write(@"	" + staname[i] + @"	S_Date	E_Date");
                    }
                    sw.WriteLine("	");
                    for (int i = 0; i < nCount; i++)
                    {
                        if (arParStats[i, 0] <= 0) continue;
                        sw.Write("\t" + uniqueParIDs[i].ToString() + "\t");
                        sw.Write("\t{0}", arParStats[i, 0]);
                        // Slots 3 to 10 are divided by the total count, and slot 8 takes the
                        // square root of the pooled squared values, as in ReportErrorStatistics.
                        for (int j = 3; j < 11; j++)
                        {
                            if (j == 8)
                                Err = Math.Sqrt(arParStats[i, j] / arParStats[i, 0]);
                            else
                                Err = arParStats[i, j] / arParStats[i, 0];

                            sw.Write(@"	{0}", (!double.IsNaN(Err)) ?
                                Err.ToString(@"F3") : @"NaN");
                        }

                        sw.WriteLine("	");
                    }
                    sw.WriteLine("-------------------------");
                    sw.WriteLine("------------------------------------------------------------------------------------------------------------------");
                    using (var w = new StringWriter())
                    {
                        Report.WriteReportFooter(w);
                        sw.Write(w.ToString());
                    }
                }
            }
            catch (Exception exc)
            {
                CommonLib.ShowReadWriteFileError(fileName, exc);
            }
        }

        /// <summary>
        /// Writes a header with the count and title, then one time-value pair per line for the
        /// first Count entries. NaN values become Constants.NODATA and others are scaled and
        /// shifted: Scale 2, Shift 1 and value 3 give 7. A Count larger than either array throws
        /// inside the try and is reported through ShowReadWriteFileError.
        /// </summary>
        public static void ExportTextFile(string fileName, string strTitle, double Scale, double Shift, ref double[] times, ref double[] data, int Count)
        {
            try
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName))
                {
                    double DVal;
                    sw.WriteLine("{0} {1}", Count, strTitle);
                    for (long i = 0; i < Count; i++)

                    {
                        if (double.IsNaN(data[(int)i]))
                            DVal = Constants.NODATA;


                        else
                        {

                            DVal = Scale * data[(int)i] + Shift;
                        }

                        sw.WriteLine("{0} {1}", times[(int)i], DVal);
                    }
                }
            }
            catch (Exception exc)
            {
                CommonLib.ShowReadWriteFileError(fileName, exc);
            }
        }

        /// <summary>
        /// Builds a display name for a station's parameter from its layer options. A null model
        /// gives an empty string. Biota, density and growth factor names come from their own
        /// helpers, zooplankton names are built here, and any other parameter returns its name,
        /// with the class name appended when requested and non-empty.
        /// </summary>
        public static string GetParName(Model m_model,Station stn, bool isLegend = false, bool withClass = false)
        {
            string cls = "", layer = "";

            LayerOptions lyrOpts = Station.GetLayerOption(stn);

            if (m_model == null) return "";


            string clsName =  (withClass)?  GetClassName(m_model, stn.Parameter, lyrOpts, isLegend) : "";
            // GetClassName returns an empty string for a null parameter, so a station without one
            // gets only the description of its VarID.
            if (stn.Parameter == null)
                return Utilities.GetDescription(stn.VarID) + clsName;
            {
                switch (stn.Parameter.ID)
                {
                    case Parameters.WQ_Bio:
                        return Biota.GetLyrName(m_model, lyrOpts, isLegend); 
                    case Parameters.WQ_Bio_Density:
                        return BiotaDensity.GetLyrName(m_model, lyrOpts.ClassOption, isLegend);
                    case Parameters.WQ_Growth_Factor:
                        return BiotaGrowthFactor.GetLyrName(m_model, lyrOpts, isLegend, !isLegend, true);
                    case Parameters.WQ_Zoo:
                        layer = VerticalAggregation.LayerName(lyrOpts.LayerOption, m_model.Grid.KC, lyrOpts.Level); 
                        // ClassOption is lowered by one in the options object from GetLayerOption,
                        // with 0 kept at 0, and then used as a direct index. Example: option 3
                        // selects class index 2; a class named Copepod gives ZooCopepod followed
                        // by the layer name, while a name already containing zoo in any case gets
                        // no prefix.
                        lyrOpts.ClassOption = (lyrOpts.ClassOption > 0) ? lyrOpts.ClassOption - 1 : 0;

                        if (lyrOpts.ClassOption == 0)
                            cls = @"Zoo";
                        else
                        {
                            cls = "";
                            if (m_model.ZoopModule.Classes[lyrOpts.ClassOption].Name.ToLower().IndexOf(@"zoo") == -1)
                                cls = @"Zoo";

                            cls = cls + m_model.ZoopModule.Classes[lyrOpts.ClassOption].Name + layer;
                        }
                        return cls;
                    default:
                        if (!string.IsNullOrEmpty(clsName))
                            cls = string.Format(@"{0} {1}", stn.Parameter.Name, clsName);
                        else
                            return stn.Parameter.Name;
                        return cls;
                }
            }

        }
        /// <summary>
        /// Returns a class or layer label for a parameter. Sediment parameters map option 0 to a
        /// cohesive or non-cohesive label and other options to class ClassOption - 1. Toxics map 0
        /// to Total and positive options to C&lt;n&gt; plus the class name. Sediment-bed and
        /// diagenesis groups get their own labels, dye classes their class name, and anything else
        /// an empty string. lyrOpts is dereferenced for most parameters, so callers pass it.
        /// </summary>
        public static string GetClassName(Model m_model, Parameter.Parameter par, LayerOptions lyrOpts = null, bool isLegend = false)
        {
            if (par == null) return "";
            string layer = "";
            switch (par.ID)
            {
                case Parameters.TSS:
                    if (lyrOpts.ClassOption != 0)
                        return m_model.SedimentModule.Classes[lyrOpts.ClassOption - 1].Name;
                    else
                        return @"Cohesive Class";
                case Parameters.SED:
                    if (lyrOpts.ClassOption != 0)
                        return m_model.SedimentModule.Classes[lyrOpts.ClassOption - 1].Name;
                    else
                        return @"Cohesive Class";
                case Parameters.SND:
                    if (lyrOpts.ClassOption != 0)
                        return m_model.SedimentModule.Classes[lyrOpts.ClassOption - 1].Name;
                    else
                        return @"Non-Cohesive Class";
                case Parameters.Toxics:
                case Parameters.Bed_Toxics:
                    if (lyrOpts.ClassOption == 0)
                        return @"Total";
                    else if (lyrOpts.ClassOption > 0)
                        return @"C" + lyrOpts.ClassOption.ToString() + @" " + m_model.ToxicModule.Classes[lyrOpts.ClassOption - 1].Name;
                    // A negative ClassOption for toxics falls through to the empty label.
                    break;
                case Parameters.WQ_Growth_Factor:
                    return BiotaGrowthFactor.GetLyrName(m_model, lyrOpts, isLegend, !isLegend, true);

                default:
                    if (par.Group == Group.SedimentBed)
                    {
                        if (lyrOpts.ClassOption == 0)
                            return  "Total";
                        else if (lyrOpts.ClassOption > 0)
                            return @"C" + lyrOpts.ClassOption.ToString() + @" " + m_model.SedimentModule.Classes[lyrOpts.ClassOption - 1].Name;
                    }
                    else if (par.Group == Group.SedimentDiagenesis)
                    {
                        // Diagenesis labels default to Total for option 0 when there is more than
                        // one class, and to L<n> for positive options. For multi-layer parameters
                        // the listed IDs replace options 0 to 2 with named labels, so option 3 and
                        // above keep L<n>.
                        if (lyrOpts.LayerOption == 0 && par.Classes > 1)
                            layer = @"Total";
                        else if (lyrOpts.LayerOption > 0)
                            layer = string.Format(@"L{0}", lyrOpts.LayerOption);

                        if (par.Layers > 1)
                        {
                            switch (par.ID)
                            {
                                case Parameters.SD_SM_NH4:
                                case Parameters.SD_SM_NO3:
                                case Parameters.SD_SM_PO4:
                                case Parameters.SD_SM_H2S:
                                    if (lyrOpts.LayerOption == 0)
                                        layer = @"Total";
                                    else if (lyrOpts.LayerOption == 1)
                                        layer = @"Base";
                                    else if (lyrOpts.LayerOption == 2)
                                        layer = @"Mid";
                                    break;
                                case Parameters.SD_SM_SI:
                                    if (lyrOpts.LayerOption == 0)
                                        layer = @"Total";
                                    else if (lyrOpts.LayerOption == 1)
                                        layer = @"Dissolved";
                                    else if (lyrOpts.LayerOption == 2)
                                        layer = @"Particulate";
                                    break;
                                case Parameters.SD_SM_SOD:
                                    if (lyrOpts.LayerOption == 0)
                                        layer = @"Total";
                                    else if (lyrOpts.LayerOption == 1)
                                        layer = @"Dissolved";
                                    else if (lyrOpts.LayerOption == 2)
                                        layer = @"Particulate";
                                    break;
                            }
                        }
                        return layer;
                    }
                    else if (par.Group == Group.WaterColumn ||
                        par.Group == Group.WaterQuality ||
                        par.Group == Group.Velocities)
                    {
                        if (par.ID == Parameters.Dye && lyrOpts.ClassOption > 0)
                            return m_model.DyeModule.Classes[lyrOpts.ClassOption - 1].Name;
                    }
                    return layer;
            }
            return layer;
        }
    }
}
