/*
 * Builds input files for the SWAN wave model from an EFDC hydrodynamic model and keeps SWAN run
 * settings between sessions. The constructor sets defaults and then calls GetDataFromModel, which
 * takes the time range, grid window and feature flags from the Model, builds boundaries from the
 * level-boundary groups, and then loads any settings saved in swan_w.ef over them. ExportToSwan
 * trims the grid to its non-empty node window and passes that same M1..N2 window to every writer:
 * grid, bottom, optional wind and vegetation, times, points and the master command file. It then
 * saves the settings back to swan_w.ef through WriteSettingSWAN, whose key layout ReadSettingsSWAN
 * reads. Each writer reports I/O errors through CommonLib.ShowReadWriteFileError instead of
 * throwing, so a failed file does not stop the files after it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Holds one SWAN run setup as public fields that are filled from the EFDC model and swan_w.ef,
    /// written out by the export methods, and copied between instances by GetDataFrom.
    /// </summary>
    public class SwanModel
    {
        //#region General Variables
        public int Mode;
        /// <summary>
        /// A value of 0 leaves the MODE line without a dimension keyword; any other value appends
        /// ONED to it.
        /// </summary>
        public int Dimention;
        /// <summary>
        /// A GEN line is written only for values 1 to 3, and the WCAP line only for 3.
        /// </summary>
        public int GenCode;
        /// <summary>
        /// At write time 0 selects WAMBRE3 with cds1 and delta, 1 selects WAMR4 with cds2 and stpm,
        /// 2 selects WESTHUYSEN, and 3 writes WAMR4 without coefficients. WriteSwanInput resets any
        /// other value to 0 and stores it back here.
        /// </summary>
        public int GenType;

        //#region Computational Grid
        public int NFreq;
        /// <summary>
        /// MinFreq and MaxFreq bound the spectral grid in the CGRID line and are written with four
        /// decimals.
        /// </summary>
        public float MinFreq;
        public float MaxFreq;

        //#region Model Physics
        public bool IsQuadruplet;
        public bool IsTriad;
        public bool IsCartesian;
        public bool IsFriction;
        public int BotFricType;
        public float cfjon;
        public float cfw;
        public float kn;
        public float ripS;
        public float diameter;

        //#region Numerical Solution Techniques
        public float RelTol;
        /// <summary>
        /// The tolerances are kept as percentages. WriteSwanInput scales them by 0.01, so the
        /// default 2 goes into NUM STOPC as 0.02.
        /// </summary>
        public float HsTol;
        public float Tm01Tol;
        /// <summary>
        /// Unlike the tolerances, Convergence is written unscaled, so the default 98 appears as 98.
        /// </summary>
        public float Convergence;
        public int MaxIterations;

        //#region Model Preferences
        public float MinDepth;
        /// <summary>
        /// Written as the third number after GRAV in the second SET line.
        /// </summary>
        public float RHO;

        //#region General Parameters
        public float Level;
        /// <summary>
        /// Level is added to the mean wet-cell surface elevation to give the LEVEL value in the
        /// second SET line.
        /// </summary>
        public float Grav;
        /// <summary>
        /// Written as the NORTH value in the first SET line, with or without the NAUTICAL keyword.
        /// </summary>
        public float North;

        //#region Physical Constants
        public float cds1;
        /// <summary>
        /// delta is paired with cds1 for GenType 0, and cds2 with stpm for GenType 1.
        /// </summary>
        public float delta;
        public float cds2;
        public float stpm;

        //#region File Names
        public string FilePath;
        public string FileMaster;
        public string FileGrid;
        public string FileDepth;
        public string FileLevel;
        public string FileCurrents;
        public string FileTimes;
        public string FileWinds;
        public string FilePoints;
        public string FileOutput;
        public string FileTable;
        public string FileVege;

        //#region Grid Parameters
        public float Invalid;
        /// <summary>
        /// Inclusive node-index window shared by all grid writers. SWAN receives M2-M1 and N2-N1 as
        /// mesh counts, while the writers emit M2-M1+1 values per row. ExportToSwan overwrites
        /// these values from CheckEmptyGridNodes.
        /// </summary>
        public int M1, N1, M2, N2;

        //#region Time Parameters
        public DateTime BaseDate;
        /// <summary>
        /// TimeBegin and TimeEnd are days counted from BaseDate, as WriteSwanInput applies them
        /// with AddDays. NaN marks them as unset.
        /// </summary>
        public double TimeBegin;
        public double TimeEnd;
        /// <summary>
        /// Step in hours. Time loops divide it by 24 to step in days, so 3 becomes 0.125.
        /// </summary>
        public double TimeStep;

        //#region Boundaries
        public List<SwanBoundary> Boundaries;

        //#region Parameters for save files
        public bool[] Used = new bool[10];
        /// <summary>
        /// Picks only the STATIONARY or NONSTATIONARY word in the job header line; the MODE command
        /// follows Mode instead.
        /// </summary>
        public bool IsSteady = true;
        public bool IsPause = true;
        public bool IsAGROW = true;
        /// <summary>
        /// Appended to the GEN line with eight decimals when IsAGROW is set.
        /// </summary>
        public float AGROW = 0.0015f;
        public bool IsWhitecapping = true;
        public int WCAPType = 0;// Komen et al (1984) or Rogers et al. 2012, 0 - Komen, 1 - Rogers
        public string Executable = "";
        /// <summary>
        /// The model passed to the constructor. UpdateBC reads its boundary groups and grid through
        /// this field, and ReadSettingsSWAN reads its AnalysisPath.
        /// </summary>
        private Model Model1;
        /// <summary>
        /// Defaults are assigned before GetDataFromModel runs, so they serve as fallbacks for any
        /// key missing from swan_w.ef.
        /// </summary>
        public SwanModel(Model model)
        {
            Dimention = 1;
            GenCode = 3;
            GenType = 1;

            //#region Computational Grid
            NFreq = 24;
            MinFreq = 0.035f;
            MaxFreq = 0.505f;

            //#region Model Physics
            IsQuadruplet = true;
            IsTriad = true;
            IsCartesian = true;
            IsFriction = true;
            cfjon = 0.038f;
            cfw = 0.015f;
            kn = 0.05f;
            ripS = 26.5f;
            diameter = 0.0001f;

            //#region Numerical Solution Techniques
            RelTol = 2f;
            HsTol = 2f;
            Tm01Tol = 2f;
            Convergence = 98f;
            MaxIterations = 15;

            //#region Model Preferences
            MinDepth = 0.05f;
            RHO = 1025f;

            //#region General Parameters
            Grav = 9.81f;
            North = 90f;

            //#region Physical Constants
            cds1 = 4.5f;
            delta = 0.5f;
            cds2 = 2.36e-5f;
            stpm = 0.00302f;

            //#region File Names
            FilePath = "";
            FileMaster = "swan_w.bnc";
            FileGrid = "swan_w.grd";
            FileDepth = "swan_w.dep";
            FileLevel = "swan_w.lev";
            FileCurrents = "swan_w.cur";
            FileTimes = "swan_w.tim";
            FileWinds = "swan_w.winds";
            FilePoints = "swan_w.loc";
            FileOutput = "swan_w.m";
            FileTable = "swan_w.out";
            FileVege = "swan_w.veg";
            Invalid = -999;

            //#region Time variables
            TimeBegin = double.NaN;
            TimeEnd = double.NaN;
            TimeStep = 3;
            Used = new bool[10];
            IsSteady = true;
            IsPause = true;
            IsAGROW = true;
            AGROW = 1.5E-3f;
            IsWhitecapping = true;
            Executable = "";

            // Must be assigned before GetDataFromModel, because UpdateBC and ReadSettingsSWAN both
            // use Model1.
            Model1 = model;
            Used = new bool[10];
            // The list must exist before UpdateBC fills it and before ReadSettingsSWAN clears it.
            Boundaries = new List<SwanBoundary>();
            GetDataFromModel(model);//init SWAN model from EFDC model set up
        }
        public void UpdateBC()
        {
            // Boundaries are built only when the list is null or empty, so a list that already has
            // entries is left untouched.
            if (Boundaries != null && Boundaries.Count > 0)
                return;
            if (Boundaries == null)
                Boundaries = new List<SwanBoundary>();
            foreach (BoundaryGroup bg in Model1.BcGroupLevel)
            {
                SwanBoundary sb = new SwanBoundary(Model1);
                sb.Name = bg.Name;
                // Each group's first cell gives the start index, and its cast to BcLevelCell
                // assumes at least one cell of that type. Only groups with more than one cell take
                // the end index from their last cell; otherwise M2 and N2 stay as constructed.
                sb.M1 = ((BcLevelCell)(bg.Cells[0])).IBBC;
                sb.N1 = ((BcLevelCell)(bg.Cells[0])).JBBC;
                if (bg.Cells.Count > 1)
                {
                    sb.M2 = ((BcLevelCell)(bg.Cells[bg.Cells.Count - 1])).IBBC;
                    sb.N2 = ((BcLevelCell)(bg.Cells[bg.Cells.Count - 1])).JBBC;
                }
                Cell cell1 = Model1.Grid.Cell(sb.M1, sb.N1);
                Cell cell2 = Model1.Grid.Cell(sb.M2, sb.N2);
                if (cell1 != null && cell2 != null)
                {
                    // Straight-line distance between the two cell centres: centres at (0,0) and
                    // (300,400) give 500. If either cell lookup returns null, the length is left
                    // unchanged.
                    sb.Length = Math.Sqrt(Math.Pow(cell2.Xc - cell1.Xc, 2) + Math.Pow(cell2.Yc - cell1.Yc, 2));
                }
                Boundaries.Add(sb);
            }
        }
        /// <summary>
        /// Writes a Windows batch file that changes to workPath's drive and folder, runs swanExec,
        /// and optionally pauses at the end. Returns true on success, or false after reporting the
        /// error.
        /// </summary>
        public static bool CreateBatchScript(string fileName, string workPath, string swanExec, bool endPause)
        {
            string param = "";
           
            try
            {
                using (var sh = new StreamWriter(fileName))
                {
                    sh.WriteLine();
                    sh.WriteLine("C:\\WINDOWS\\system32\\cmd.exe /A /Q /C /d/x/s/v:off \"\"" + workPath);
                    // The first two characters give the drive, so "D:\runs" yields "D:", which the
                    // next cd needs when the folder is on another drive. A path shorter than two
                    // characters throws inside the try and is reported.
                    sh.WriteLine(workPath.Substring(0, 2));
                    sh.Write("cd \"{0}\"\r\n", workPath);
                    sh.WriteLine("echo off");
                    sh.Write("\"{0}\" {1}\r\n", swanExec, param);
                    if (endPause)
                        sh.WriteLine("pause");
                }
                return true;
            }
            catch (Exception err)
            {
                CommonLib.ShowReadWriteFileError(fileName, err, true);
            }
            return false;
        }
        //#region Get Data From Model
        public void GetDataFromModel(Model model)
        {
            // Only an empty FilePath is replaced, so a path set earlier is kept.
            if (string.IsNullOrEmpty(FilePath)) FilePath = model.AnalysisPath;
            BaseDate = model.Timing.DateBase;
            // The times are taken from the model only while they are still NaN, so values set by
            // an earlier call or by GetDataFrom survive.
            if (double.IsNaN(TimeBegin)) TimeBegin = model.Timing.TBEGIN;
            if (double.IsNaN(TimeEnd)) TimeEnd = model.Timing.TEND;
            
            // These are provisional bounds. swan_w.ef can replace them, and ExportToSwan
            // recomputes them from the grid nodes.
            M1 = -1; N1 = -1;
            M2 = model.Grid.IC - 2; N2 = model.Grid.JC - 2;

            // The run counts as steady when there is no wave module or when its ISSTEAD equals 1.
            IsSteady = model.WaveModule == null || model.WaveModule.ISSTEAD == 1;
            Used[0] = true; Used[1] = true; Used[2] = true;
            Used[3] = !IsSteady;
            // Wind output is enabled only when the wind module has at least one series.
            Used[4] = (model.WindModule.WSER.Count > 0);
            Used[5] = (model.BcGroupLevel.Count > 0);
            Used[6] = false; Used[7] = false; Used[8] = false;
            Used[9] = model.IsVegetationOn;
            // This runs before the settings file is read. If swan_w.ef exists, ReadSettingsSWAN
            // clears these boundaries and rebuilds the list from the file, even when the file
            // lists none.
            UpdateBC();//bind boundary cells and compute boundary cells lengths

            //#region Read SWAN specific settings from swan_w.ef
            if (!string.IsNullOrEmpty(model.WorkPath))
            {
                // Settings are looked up in WorkPath, the same folder ExportToSwan saves them to.
                string fileName = Path.Combine(model.WorkPath, "swan_w.ef");
                if (File.Exists(fileName))
                {
                    using (IniFile ini = new IniFile(fileName))
                    {
                        ReadSettingsSWAN(ini);
                    }
                }
            }
        }
        //#region Get Data from Another SWAN Model
        public void GetDataFrom(SwanModel sm)
        {
            // Field-by-field copy from another instance. Model1 is not copied, so this object
            // keeps its own model for later boundary and path lookups.
            Mode = sm.Mode;
            GenCode = sm.GenCode;
            GenType = sm.GenType;
            IsAGROW = sm.IsAGROW;
            IsCartesian = sm.IsCartesian;
            IsWhitecapping = sm.IsWhitecapping;

            NFreq = sm.NFreq;
            MinFreq = sm.MinFreq;
            MaxFreq = sm.MaxFreq;

            IsQuadruplet = sm.IsQuadruplet;
            IsTriad = sm.IsTriad;
            IsFriction = sm.IsFriction;

            RelTol = sm.RelTol;
            HsTol = sm.HsTol;
            Tm01Tol = sm.Tm01Tol;
            Convergence = sm.Convergence;
            MaxIterations = sm.MaxIterations;

            MinDepth = sm.MinDepth;
            RHO = sm.RHO;

            FileGrid = sm.FileGrid;
            FileDepth = sm.FileDepth;
            FileLevel = sm.FileLevel;
            FileCurrents = sm.FileCurrents;
            FilePoints = sm.FilePoints;
            FileTimes = sm.FileTimes;
            FileWinds = sm.FileWinds;
            FilePath = sm.FilePath;
            FileMaster = sm.FileMaster;
            FileOutput = sm.FileOutput;
            FileTable = sm.FileTable;

            Invalid = sm.Invalid;
            M1 = sm.M1; N1 = sm.N1;
            M2 = sm.M2; N2 = sm.N2;

            BaseDate = sm.BaseDate;
            TimeBegin = sm.TimeBegin;
            TimeEnd = sm.TimeEnd;
            TimeStep = sm.TimeStep;
            if (sm.Boundaries != null)
            {
                // A fresh list is built only when the source has one. Adding or removing entries
                // in one model then does not change the other model's list.
                Boundaries = new List<SwanBoundary>();
                foreach (SwanBoundary b in sm.Boundaries) Boundaries.Add(b);
            }

            Used = new bool[10];
            // Used is copied into a new array, so later flag changes do not leak between the two
            // models.
            Array.Copy(sm.Used, Used, 10);

            IsSteady = sm.IsSteady;
            IsPause = sm.IsPause;

            Executable = sm.Executable;

            Grav = sm.Grav;
            AGROW = sm.AGROW;
            Level = sm.Level;
            cds1 = sm.cds1;
            cds2 = sm.cds2;

            BotFricType = sm.BotFricType;
            ripS = sm.ripS;
            cfjon = sm.cfjon;
            WCAPType = sm.WCAPType;
            delta = sm.delta;
            diameter = sm.diameter;
            Dimention = sm.Dimention;
            kn = sm.kn;
            cfw = sm.cfw;
            stpm = sm.stpm;
            North = sm.North;
        }
        //#region Export to SWAN
        public string ExportToSwan(Model model, int timeIdx = 0, IODiagnostic diag = null)
        {
            // Holds the master file path once it is written, and that path is used in the
            // settings-save error message.
            string res = this.FilePath;
            Cursor.Current = Cursors.WaitCursor;
            double[,,] XYC;
            int MC;
            int NC;
            // GetGridNodes returns the node array XYC. The writers below use component 0 as x, 1
            // as y, the negated component 2 as bottom depth, and component 3 greater than 0 as a
            // valid-node marker.
            GridLayer.GetGridNodes(model.Grid, out XYC, out MC, out NC);
            // Overwrites the M1, N1, M2 and N2 fields with the non-empty node window. Every file
            // below is written for this same window.
            GridLayer.CheckEmptyGridNodes(XYC, MC, NC, out M1, out N1, out M2, out N2);

            diag.Text = string.Format("Exporting Grid File {0} ...", FileGrid.ToUpper());
            WriteSwanGrid(model, XYC, M1, N1, M2, N2, Path.Combine(FilePath, FileGrid), diag);
            diag.Text = string.Format("Exporting Depths File {0} ...", FileDepth.ToUpper());
            WriteSwanBottom(XYC, M1, N1, M2, N2, Path.Combine(FilePath, FileDepth), diag);//грид глубин
            if (Used[4])
            {
                diag.Text = string.Format("Exporting Winds File {0} ...", FileWinds.ToUpper());
                WriteSwanWind(model, M1, N1, M2, N2, Path.Combine(FilePath, FileWinds), diag);
            }
            if (Used[9])
            {
                diag.Text = string.Format("Exporting Vegetation File {0} ...", FileVege.ToUpper());
                WriteSwanVegetation(model, M1, N1, M2, N2, Path.Combine(FilePath, FileVege), diag);
            }
            diag.Text = string.Format("Exporting Times File {0} ...", FileTimes.ToUpper());
            WriteSwanTime(model, Path.Combine(FilePath, FileTimes), diag);//File Times - информация по временным шагам

            diag.Text = string.Format("Exporting Points File {0} ...", FilePoints.ToUpper());
            // Output point locations are written by the wave module, not by this class.
            model.WaveModule.WriteSwanLOC(Path.Combine(FilePath, FilePoints), diag);//File Points - тестовые точки
            // The master command file is written only when Used[0] is set; it lists the other
            // files by name.
            if (Used[0])
            {
                diag.Text = String.Format("Exporting Master File {0} ...", FileMaster.ToUpper());
                res = Path.Combine(FilePath, FileMaster);
                WriteSwanInput(model, M1, N1, M2, N2, res, diag);
                diag.Text = "";
            }
            //End Save SWAN Input Files

            //Save SWAN parameters to swan_w.ef
            try
            {
                // Settings are saved after all exports so that the recomputed grid window and
                // flags are stored.
                using (StreamWriter fo = new StreamWriter(Path.Combine(model.WorkPath, "swan_w.ef")))
                {
                    WriteSettingSWAN(fo);
                }
            }
            catch(Exception err)
            {
                CommonLib.ShowReadWriteFileError(res, err, true);
            }
            //End Save SWAN parameters
            Cursor.Current = Cursors.Default;
            // Returns the export folder, not the master file path.
            return FilePath;
        }//ExportToSwan
        public void WriteSwanInput(Model model, int M1, int N1, int M2, int N2, string fileName, IODiagnostic diag)
        {
            // Mesh counts used in CGRID, INPGRID and GROUP. For example, M1=0 and M2=40 give
            // mc=40, while the grid files hold 41 values per row.
            int mc = M2 - M1;
            int nc = N2 - N1;
            string p1, p2;
            int len;
            DateTime dt = model.Timing.DateBase;
            // Times are days from the base date, so TimeBegin 1.5 gives the base plus 36 hours. p1
            // uses the literal pattern yyyyMMdd.HHmmss, and p2 uses
            // StringConstants.CodeFormatDateSeconds.
            dt = dt.AddDays(TimeBegin);
            p1 = dt.ToString("yyyyMMdd.HHmmss");
            dt = model.Timing.DateBase;
            dt = dt.AddDays(TimeEnd);
            p2 = dt.ToString(StringConstants.CodeFormatDateSeconds);
            // Project titles longer than this are cut to their first 16 characters in the job
            // header; an empty title is written as Swan_w.
            len = 16;
            try
            {
                using (StreamWriter fo = new StreamWriter(Utilities.LowerFileName(fileName)))
                {
                    string varH = String.Empty;
                    if (model.ProjectTitle == "")
                        varH = "Swan_w";
                    else
                    {
                        if (model.ProjectTitle.Length > len)
                            varH = model.ProjectTitle.Substring(0, len);
                        else
                            varH = model.ProjectTitle;
                    }

                    string s = IsSteady ? "STATIONARY" : "NONSTATIONARY";
                    fo.Write("$ SWAN job: {0}   -{1}\r\n", varH, s);
                    fo.WriteLine();
                    fo.WriteLine();

                    // This word is also reused as the time-mode token in the wind INPGRID line and
                    // in NUM STOPC.
                    string mode = Mode == 0 ? "NONSTATIONARY" : "STATIONARY";
                    fo.Write("MODE {0}", mode);
                    varH = (Dimention == 0) ? "" : "ONED";
                    fo.WriteLine(" {0}", varH);

                    // Mean water level over wet cells:
                    int n = 0;
                    float bedlevel = 0f;
                    foreach (Cell c in model.Grid.Cells)
                    {
                        if (c != null)
                            if (c.Depth > model.HOFF)
                            {
                                n++;
                                bedlevel += (float)(c.BELV + c.Depth);
                            }
                    }
                    // Averages only over cells deeper than HOFF. Two wet cells with BELV+Depth of
                    // 3.0 and 4.0 give 3.5, and with no wet cells the value stays 0.
                    if (n > 0)
                        bedlevel = bedlevel / n;

                    // Without IsCartesian, the NAUTICAL keyword is added before NORTH.
                    if (IsCartesian)
                        fo.WriteLine("SET NORTH={0} LEVEL=0 MAXMRE={1} PWTAIL=-9999",
                            North, MinDepth
                            );
                    else
                        fo.WriteLine("SET NAUTICAL NORTH={0} LEVEL=0 MAXMRE={1} PWTAIL=-9999",
                            North, MinDepth
                            );

                    // LEVEL is the mean wet-cell surface plus the Level offset, so a mean of 3.5
                    // and a Level of 0.2 are written as 3.700.
                    fo.WriteLine("SET LEVEL={0:F3} GRAV={1:F3} 90. {2:F3}",
                        bedlevel + Level, Grav, RHO);
                    fo.WriteLine();
                    // NFreq fills both positions bound to placeholder {4}, one before CIRCLE and
                    // one after it.
                    fo.WriteLine("CGRID CARTESIAN {0} {1} {2} {3} {4} CIRCLE {4} {5:n4} {6:n4}",
                        mc, nc, Invalid, Invalid, NFreq, MinFreq, MaxFreq
                        );
                    // The grid coordinates come from the file that WriteSwanGrid produces, and the
                    // bottom values from the one WriteSwanBottom produces.
                    fo.WriteLine("READGRID COORDINATES 1 '{0}' FREE", FileGrid);
                    fo.WriteLine();
                    fo.WriteLine("INPGRID BOTTOM {0} {1} {2} 1 1", mc, nc, Invalid);
                    fo.WriteLine("READINP BOTTOM 1 '{0}' 3 0 FREE", FileDepth);
                    fo.WriteLine();
                    if (Used[4])
                    {
                        fo.Write("INPGRID WIND CARTESIAN {0} {1} {2} &", mc, nc, Invalid);
                        fo.WriteLine(" {0} {1} {2} {3}",
                            mode, p1, TimeStep, p2
                            );
                        fo.WriteLine("READINP WIND 1 '{0}' 3 0 FREE", FileWinds);
                        fo.WriteLine();
                    }
                    fo.WriteLine("WIND DRAG WU");
                    fo.WriteLine();
                    if (Boundaries != null)//Add boundaries
                    {
                        foreach (SwanBoundary b in Boundaries)
                        {
                            // Boundaries with Kind 0 or below are skipped. Kind 1 writes a
                            // constant parametric spectrum from Hs, Tp, Dm and Dsp, and any higher
                            // kind writes a variable list of files along the side.
                            if (b.Kind > 0)
                            {
                                // Boundary indices are shifted to the trimmed grid origin, so a
                                // boundary at M1=12 with a grid M1 of 2 becomes 10. The shifted
                                // end indices are capped at M2 and N2.
                                int xx1 = b.M1 - M1;
                                int xx2 = b.M2 - M1;
                                if (xx2 > M2) xx2 = M2;
                                int yy1 = b.N1 - N1;
                                int yy2 = b.N2 - N1;
                                if (yy2 > N2) yy2 = N2;
                                if (b.Kind == 1)
                                    fo.WriteLine("BOU SIDE {0} {1}  {2} {3} CCW CON PAR {4:F4} {5:F4} {6:F4} 0.3 {7:F4}", xx1, yy1, xx2, yy2, b.Hs, b.Tp, b.Dm, b.Dsp);
                                else
                                {
                                    fo.Write("BOU SIDE {0} {1}  {2} {3} CCW VAR FILE",
                                        xx1, yy1, xx2, yy2);
                                    // Writes one distance, quoted file name and sequence value per
                                    // point, all on the same command line, in array order.
                                    for (int i = 0; i < b.Distance.Length; i++)
                                    {
                                        fo.Write("  {0}  '{1}' {2}", b.Distance[i], b.FileNames[i], b.Seq[i]);
                                    }
                                    fo.WriteLine();
                                }
                            }
                        }
                    }
                    fo.WriteLine();
                    // The GEN line is written only for GenCode 1 to 3.
                    if (GenCode > 0 && GenCode < 4)
                    {
                        // An out-of-range GenType is replaced by 0, and the field keeps that value
                        // after the export.
                        if (GenType < 0 || GenType > 3) GenType = 0;
                        var s2 = "WAMR4";
                        float cds = cds2;
                        float stp = stpm;
                        if (GenType == 0)
                        {
                            s2 = "WAMBRE3";
                            cds = cds1;
                            stp = delta;
                        }
                        else if (GenType == 2)
                            s2 = "WESTHUYSEN";
                        // Only WAMBRE3 and WAMR4 carry coefficients. With defaults, GenType 0
                        // gives "GEN3 WAMBRE3 4.5 0.5", and stp is formatted to three significant
                        // digits.
                        if (GenType < 2)
                            fo.Write("GEN{0} {1} {2} {3:g3}", GenCode, s2, cds, stp);
                        else
                            fo.Write("GEN{0} {1}", GenCode, s2);
                        // With defaults this appends " 0.00150000".
                        if (IsAGROW) fo.Write(" {0:F8}", AGROW);
                        fo.WriteLine();
                    }

                    // Whitecapping is written only for GenCode 3. WCAPType 0 gives KOMEN, and any
                    // other value gives ROGERS.
                    if (GenCode == 3 && IsWhitecapping)
                    {
                        var s2 = WCAPType == 0 ? "KOMEN" : "ROGERS";
                        fo.WriteLine("WCAP {0}", s2);
                    }

                    // The quadruplet switch follows the wind flag Used[4], so any value loaded
                    // from settings is replaced and the field keeps the new value.
                    IsQuadruplet = Used[4];
                    if (IsQuadruplet)//7.4 QUADrupels - Computation of Quadruplet Wave-Wave Interactions
                    {
                        fo.WriteLine("QUAD");
                    }
                    else
                    {
                        fo.WriteLine("OFF QUAD");
                    }

                    // When IsFriction is set, writes the friction command with a fixed coefficient
                    // of 0.038.
                    if (IsFriction)// «3.5.1.4 BOTtom Friction, 7.5 	TRIAD - Computation of Triad Wave-Wave Interactions
                        fo.WriteLine("FRICTION JON 0.038");
                    if (IsTriad)
                        fo.WriteLine("TRIAD");
                    fo.WriteLine();

                    fo.WriteLine("PREP GEN3 MIN_WSECT MIN_WE 5 0.001 IEXP2");

                    fo.WriteLine();

                    // Scales the percentage tolerances to fractions. With defaults the line reads
                    // 0.02 0.02 0.02 98, then the mode word, then 15.
                    fo.WriteLine("NUM STOPC {0} {1} {2} {3} {4} {5}",
                        RelTol * 0.01, HsTol * 0.01, Tm01Tol * 0.01, Convergence, mode, MaxIterations);

                    fo.WriteLine();
                    fo.WriteLine("$");
                    fo.WriteLine();
                    if (Used[9])
                    {
                        fo.WriteLine("INPGRID VEGETATION {0} {1} {2}", mc, nc, Invalid);
                        fo.WriteLine("READINP VEGETATION 1 '{0}' 3 0 FREE", FileVege);
                        foreach (Vegetation veg in model.HydroModule.VegClasses)
                        {
                            // A vegetation class emits a VEG line, in class order, only when its
                            // height, density, diameter and SCVeg are all positive.
                            if (veg.Height > 0 && veg.Density > 0 && veg.Diameter > 0 && veg.SCVeg > 0)
                                fo.WriteLine("VEG {0:F3} {1:F3} {2:F3} {3:F3}", veg.Height, veg.Diameter, veg.Density, veg.SCVeg);
                        }
                    }
                    fo.WriteLine();
                    fo.WriteLine();
                    // The output group spans the whole computational grid, from mesh 0 to mc and
                    // from 0 to nc.
                    fo.WriteLine("GROUP 'COMPGRID' SUBGRID 0 {0} 0 {1}", mc, nc);
                    // Block output starts at p1 and repeats every TimeStep hours into FileOutput.
                    fo.WriteLine("BLOCK 'COMPGRID' NOHEAD '{2}' LAY 3 HSIGN TM01 DIR DSPR OUTPUT {0} {1} HR", p1, TimeStep, FileOutput);

                    // Many output points
                    fo.WriteLine();
                    fo.WriteLine("POINTS 'LOCATIONS' FILE '{0}'", FilePoints);
                    fo.WriteLine("TABLE 'LOCATIONS' NOHEAD '{2}' TIME RTP WLEN HSIGN HSWELL HSEA TM01 PDIR DIR DSPR WIND WINDX WINDY OUTPUT {0} {1} HR",
                        p1, TimeStep, FileTable
                        );

                    // Computing
                    fo.WriteLine();
                    // Both a stationary and a nonstationary COMPUTE line are written, each
                    // starting at p1.
                    fo.WriteLine("COMPUTE STAT {0}", p1);
                    fo.WriteLine("COMPUTE NONSTAT {0} {1} HR {2}", p1, TimeStep, p2);
                    fo.WriteLine();
                    fo.WriteLine("STOP");
                }
            }
            catch (Exception err)
            {
                // Errors are reported rather than thrown, so the master file may be left partly
                // written.
                CommonLib.ShowReadWriteFileError(fileName, err, true);
            }
        }
        //Export to SWAN  files
        //#region Save SWAN Time File
        public void WriteSwanTime(Model model, string fileName,
            IODiagnostic diag)
        {
            // Writes one time value per line from TimeBegin to TimeEnd inclusive. For example,
            // begin 0, end 0.25 and a 3-hour step give 0, 0.125 and 0.25.
            double t = TimeBegin;
            // A non-positive step returns before the file is opened, which also keeps the loop
            // below from running forever.
            if (TimeStep <= 0) return;
            double dtime = TimeStep / 24.0;
            try
            {
                using (StreamWriter fo = new StreamWriter(fileName))
                {
                    fo.WriteLine("TIME TSEC PTSTPS");
                    fo.WriteLine("2 1 2");
                    // If TimeEnd is before TimeBegin, only the two header lines are written.
                    while (t <= TimeEnd)
                    {
                        fo.WriteLine("{0:0.##########}", t);
                        t += dtime;
                    }
                }
            }
            catch (Exception err)
            {
                CommonLib.ShowReadWriteFileError(fileName, err, true);
            }
        }
        //#region Save SWAN Wind File
        public void WriteSwanWind(Model model, int M1, int N1, int M2, int N2, string fileName, IODiagnostic diag)
        {
            int M = model.Grid.IC;
            int N = model.Grid.JC;
            float[] w;
            // Per-node wind components: index 0 is x, index 1 is y.
            var winds = new float[M + 1, N + 1, 2];
            float[] weight;

            // The weight map is built once and cached on the wind module, so later exports reuse
            // it.
            if (model.WindModule.WindMap == null)
                model.WindModule.WindMap = new EFDC_Weight(model.Grid, model.Timing, model.NWSER, model.WindModule.WSER);
            EFDC_Weight WeightW = model.WindModule.WindMap;

            // A non-positive step returns before the index file is opened, so nothing is written.
            if (TimeStep <= 0) return;

            double dt1 = TimeStep / 24;

            double t = TimeBegin;
            double t1 = TimeEnd;

            int fileCount = 0;
            try
            {
                using (StreamWriter fi = new StreamWriter(Utilities.LowerFileName(fileName)))
                {
                    // Each time step produces its own grid file plus one COMP line naming it in
                    // the index file.
                    while (t <= t1)
                    {
                        // The user may cancel here. Grids already written stay on disk and remain
                        // listed in the index.
                        if (Utilities.AskToESC("Call Export to SWAN/Wind !")) break;
                        if (Utilities.isEscape) break;
                        //Clear old data
                        Array.Clear(winds, 0, winds.Length);
                        // Each series adds its components times its weight for the cell. Weights
                        // 0.25 and 0.75 with x speeds 4 and 8 sum to 7.
                        for (int i = 0; i < model.WindModule.WSER.Count; i++)
                        {
                            w = model.WindModule.WSER[i].GetComponents(t);
                            weight = WeightW.Weights(t, i);
                            for (int j = 0; j < M; j++)
                            {
                                for (int k = 0; k < N; k++)
                                {
                                    Cell c = model.Grid.Cell(j, k);
                                    if (c != null && w != null)
                                    {
                                        // Weights are indexed by the cell's 1-based ID, so ID 1
                                        // reads weight[0].
                                        int index = c.ID - 1;
                                        winds[j, k, 0] += weight[index] * w[0];
                                        winds[j, k, 1] += weight[index] * w[1];
                                    }
                                    else
                                    {
                                        // A missing cell, or a series with no components at time
                                        // t, sets the node to zero instead of adding nothing. This
                                        // discards earlier series' sums for that node.
                                        winds[j, k, 0] = 0;
                                        winds[j, k, 1] = 0;
                                    }
                                }
                            }
                        }//loop by i
                        // File names are numbered from 1 with four digits, such as cwind_0001.grd,
                        // and are written into FilePath.
                        string file1 = string.Format("cwind_{0:0000}.grd", fileCount + 1);
                        string header1 = string.Format("{0:n2}", t);
                        WriteSwanVectors(winds, M1, N1, M2, N2, Path.Combine(FilePath, file1), header1, diag);
                        // Only the bare file name is listed in the index file, without its folder.
                        fi.WriteLine("COMP '{0}'", file1);

                        t += dt1;
                        fileCount++;
                    }
                }
            }
            catch (Exception err)
            {
                CommonLib.ShowReadWriteFileError(fileName, err, true);
            }
        }
        //#region Save SWAN Grid File
        public void WriteSwanGrid(Model model, double[,,] XYC, int M1, int N1, int M2, int N2, string fileName, IODiagnostic diag)
        {
            // Writes a CURV header, then a block of x values and a block of y values for the node
            // window. Nodes whose marker is not positive are written as Invalid.
            try
            {
                using (StreamWriter fo = new StreamWriter(fileName))
                {
                    // The header gives mesh counts: the window spans M2-M1+1 by N2-N1+1 values.
                    fo.WriteLine("CURV {0} {1} {2} {3} ", M2 - M1, N2 - N1, Invalid, Invalid);
                    fo.WriteLine("{0}   {1}", 1, 1);
                    // Rows run from N2 down to N1 and columns from M1 to M2; the bottom,
                    // vegetation and vector writers keep the same order.
                    for (int j = N2; j >= N1; j--)
                    {
                        for (int i = M1; i <= M2; i++)
                            fo.Write("{0:F3} ", XYC[i, j, 3] > 0 ? XYC[i, j, 0] : Invalid);
                        fo.WriteLine();
                    }
                    for (int j = N2; j >= N1; j--)
                    {
                        for (int i = M1; i <= M2; i++)
                            fo.Write("{0:F3} ", XYC[i, j, 3] > 0 ? XYC[i, j, 1] : Invalid);
                        fo.WriteLine();
                    }
                }
            }
            catch (Exception err)
            {
                CommonLib.ShowReadWriteFileError(fileName, err, true);
            }
        }
        //#region Save SWAN Bottom file
        public void WriteSwanBottom(double[,,] XYC, int M1, int N1, int M2, int N2, string fileName, IODiagnostic diag)
        {
            try
            {
                using (StreamWriter fo = new StreamWriter(fileName))
                {
                    // Header and row order match WriteSwanGrid, so each bottom value lines up with
                    // the grid node at the same position.
                    fo.WriteLine("READ {0} {1} {2} 1 FREE", M2 - M1, N2 - N1, Invalid);
                    fo.WriteLine("     BOTTOM");
                    for (int j = N2; j >= N1; j--)
                    {
                        for (int i = M1; i <= M2; i++)
                        {
                            // Depth is the negated component 2, written with two decimals, so a
                            // stored -3.456 comes out as 3.46. Invalid nodes get the Invalid
                            // value.
                            if (XYC[i, j, 3] > 0)
                                fo.Write("  {0:F2}", (-XYC[i, j, 2]));
                            else
                                fo.Write("  {0:n2}", Invalid);
                        }
                        fo.WriteLine();
                    }
                }
            }
            catch (Exception err)
            {
                CommonLib.ShowReadWriteFileError(fileName, err, true);
            }
        }

        public void WriteSwanVegetation(Model model, int M1, int N1, int M2, int N2, string fileName, IODiagnostic diag)
        {

            // Writes each cell's vegetation-class density over the node window. A cell that is
            // missing, or whose class index fails Utilities.IsBetween against 0 and the class
            // count, gets Invalid.
            try
            {
                using (StreamWriter fo = new StreamWriter(fileName))
                {
                    fo.WriteLine("READ {0} {1} {2} 1 FREE", M2 - M1, N2 - N1, Invalid);
                    fo.WriteLine("     VEGETATION");
                    for (int j = N2; j >= N1; j--)
                    {
                        for (int i = M1; i <= M2; i++)
                        {
                            Cell c = model.Grid.Cell(i, j);
                            // Grid cells are looked up with the same i and j used as node indices
                            // in the other writers.
                            if (c != null && Utilities.IsBetween((double)c.Veg, 0, model.HydroModule.VegClasses.Count))
                            {
                                    fo.Write("  {0:F2}", model.HydroModule.VegClasses[c.Veg].Density);
                            }
                            else
                                fo.Write("  {0:n2}", Invalid);
                        }
                        fo.WriteLine();
                    }
                }
            }
            catch (Exception fail1)
            {
                CommonLib.ShowReadWriteFileError(fileName, fail1, true);
            }

        }


               
        public void WriteSwanValues(double[,] values, int M1, int N1, int M2, int N2, string fileName, IODiagnostic diag)
        {

            // Writes a headerless value grid in the same row order as the other writers, with NaN
            // cells replaced by Invalid.
            try
            {
                using (StreamWriter fo = new StreamWriter(fileName))
                {
                    for (int j = N2; j >= N1; j--)
                    {
                        for (int i = M1; i <= M2; i++)
                        {
                            // The n2 format adds group separators and two decimals, so Invalid
                            // -999 is written as -999.00.
                            if (!double.IsNaN(values[i, j]))
                                fo.Write("  {0:n2}", values[i, j]);
                            else
                                fo.Write("  {0:n2}", Invalid);
                        }
                        fo.WriteLine();
                    }
                }
            }
            catch (Exception fail1)
            {
                CommonLib.ShowReadWriteFileError(fileName, fail1, true);
            }

        }
        public void WriteSwanVectors(float[,,] values, int M1, int N1, int M2, int N2, string fileName, string header, IODiagnostic diag)
        {
            // Writes an optional header line, then the x-component block, then the y-component
            // block. Each block starts at row N2.
            try
            {
                using (StreamWriter fo = new StreamWriter(fileName))
                {
                    // WriteSwanWind passes the time with two decimals as this header, so each wind
                    // grid starts with its time.
                    if (!String.IsNullOrEmpty(header))
                        fo.WriteLine(header);
                    for (int j = N2; j >= N1; j--)
                    {
                        for (int i = M1; i <= M2; i++)
                        {
                            // NaN entries are written as Invalid with three decimals. Because of
                            // the n format, larger values also carry group separators.
                            if (!float.IsNaN(values[i, j, 0]))
                                fo.Write("  {0:n3}", values[i, j, 0]);
                            else
                                fo.Write("  {0:n3}", Invalid);
                        }
                        fo.WriteLine();
                    }
                    // The second block repeats the same traversal for component 1.
                    for (int j = N2; j >= N1; j--)
                    {
                        for (int i = M1; i <= M2; i++)
                        {
                            if (!float.IsNaN(values[i, j, 1]))
                                fo.Write("  {0:n3}", values[i, j, 1]);
                            else
                                fo.Write("  {0:n3}", Invalid);
                        }
                        fo.WriteLine();
                    }
                }
            }
            catch (Exception fail)
            {
                CommonLib.ShowReadWriteFileError(fileName, fail, true);
            }
        }

        #region Read/Write Swan Settings to .ef

        public void WriteSettingSWAN(StreamWriter fo)
        {

            // An INI section of key=value lines, as ReadSettingsSWAN reads it through IniFile.
            fo.WriteLine("[SWAN]");
            // Every key here is read back by ReadSettingsSWAN, and the file is written after the
            // export has updated the grid window.
            fo.WriteLine("SNM1={0}", M1);
            fo.WriteLine("SNN1={0}", N1);
            fo.WriteLine("SNM2={0}", M2);
            fo.WriteLine("SNN2={0}", N2);
            fo.WriteLine("SdbaseDate={0}", BaseDate);
            fo.WriteLine("Stbegin={0}", TimeBegin);
            fo.WriteLine("Stend={0}", TimeEnd);
            fo.WriteLine("Ststep={0}", TimeStep);
            fo.WriteLine("SExecutable={0}", Executable);

            fo.WriteLine("SFilePath={0}", FilePath);
            fo.WriteLine("FileMaster={0}", FileMaster);
            fo.WriteLine("FileGrid={0}", FileGrid);
            fo.WriteLine("FileDepth={0}", FileDepth);
            fo.WriteLine("FileLevel={0}", FileLevel);
            fo.WriteLine("FileCurrents={0}", FileCurrents);
            fo.WriteLine("FileTimes={0}", FileTimes);
            fo.WriteLine("FileWinds={0}", FileWinds);
            fo.WriteLine("FilePoints={0}", FilePoints);
            fo.WriteLine("FileOutput={0}", FileOutput);
            fo.WriteLine("FileTable={0}", FileTable);



            fo.WriteLine("Mode={0}", Mode);
            fo.WriteLine("GenCode={0}", GenCode);
            fo.WriteLine("GenType={0}", GenType);
            fo.WriteLine("Dimention={0}", Dimention);
            fo.WriteLine("BotFricType={0}", BotFricType);
            fo.WriteLine("WCAPType={0}", WCAPType);
            fo.WriteLine("IsAGROW={0}", IsAGROW);
            fo.WriteLine("IsCartesian={0}", IsCartesian);
            fo.WriteLine("IsWhitecapping={0}", IsWhitecapping);

            fo.WriteLine("NFreq={0}", NFreq);
            fo.WriteLine("MinFreq={0:F8}", MinFreq);
            fo.WriteLine("MaxFreq={0:F8}", MaxFreq);


            // These three flags are written as 1 or 0; the other booleans above use bool's text
            // form.
            fo.WriteLine("IsQuad={0}", IsQuadruplet ? 1 : 0);
            fo.WriteLine("IsTriad={0}", IsTriad ? 1 : 0);
            fo.WriteLine("IsFriction={0}", IsFriction ? 1 : 0);

            fo.WriteLine("RelTol={0:F8}", RelTol);
            fo.WriteLine("HsTol={0:F8}", HsTol);
            fo.WriteLine("Tm01Tol={0:F8}", Tm01Tol);
            fo.WriteLine("Convergence={0:F8}", Convergence);
            fo.WriteLine("MaxIterations={0}", MaxIterations);

            fo.WriteLine("Invalid={0:F8}", Invalid);

            fo.WriteLine("Level={0:F8}", Level);
            fo.WriteLine("delta={0:F8}", delta);
            fo.WriteLine("cds1={0:F8}", cds1);
            fo.WriteLine("cds2={0:F8}", cds2);
            fo.WriteLine("cfjon={0:F8}", cfjon);
            fo.WriteLine("cfw={0:F8}", cfw);
            fo.WriteLine("diameter={0:F8}", diameter);
            fo.WriteLine("kn={0:F8}", kn);
            fo.WriteLine("ripS={0:F8}", ripS);
            fo.WriteLine("stpm={0:F8}", stpm);
            fo.WriteLine("AGROW={0:F8}", AGROW);
            fo.WriteLine("Grav={0:F8}", Grav);
            fo.WriteLine("RHO={0:F8}", RHO);
            fo.WriteLine("MinDepth={0:F8}", MinDepth);
            fo.WriteLine("North={0:F8}", North);
            // Writes ten comma-separated flags, such as 1,1,1,0,1,1,0,0,0,0. ReadSettingsSWAN
            // accepts this only when all ten parts are present.
            fo.Write("Used=");
            for (int i = 0; i < 10; i++)
                fo.Write(i == 0 ? "{0}" : ",{0}", Used[i] ? 1 : 0);

            //Boundaries
            fo.WriteLine();
            // Writes the boundary count, followed by each boundary's keys prefixed with its
            // 1-based index.
            fo.WriteLine("Boundaries={0}", Boundaries.Count);
            for (int i = 0; i < Boundaries.Count; i++)
            {
                SwanBoundary sb = Boundaries[i];
                // The prefix makes keys such as 2SName for the second boundary.
                var tt = string.Format("{0}", i + 1);
                fo.WriteLine("{0}SName={1}", tt, sb.Name);
                fo.WriteLine("{0}SType={1}", tt, sb.Type);
                fo.WriteLine("{0}SSide={1}", tt, sb.Side);
                fo.WriteLine("{0}Sij1={1},{2},{3:F4},{4:F4}", tt, sb.M1, sb.N1, sb.X1, sb.Y1);
                fo.WriteLine("{0}Sij2={1},{2},{3:F4},{4:F4}", tt, sb.M2, sb.N2, sb.X2, sb.Y2);
                fo.WriteLine("{0}SKind={1}", tt, sb.Kind);
                fo.WriteLine("{0}SPar={1:F8},{2:F8},{3:F8},{4:F3}", tt, sb.Hs, sb.Tp, sb.Dm, sb.Dsp);
                fo.WriteLine("{0}SDistance={1:F4}", tt, sb.Length);
                fo.WriteLine("{0}NumPnts={1}", tt, sb.NumPnts);
                // One key per point, such as 1P-3 for the third point. Each holds the sequence
                // value, distance and file name in the order ReadSettingsSWAN parses them.
                for (int j = 0; j < sb.NumPnts; j++)
                    fo.WriteLine("{0}P-{1}={2:F1},{3:F8},{4}", tt, j + 1, sb.Seq[j], sb.Distance[j], sb.FileNames[j]);
            }
        }

        public void ReadSettingsSWAN(IniFile fi)
        {
            // Every key falls back to the current field value, so a key missing from the file
            // leaves its field unchanged.
            string section = "SWAN";
            M1 = fi.ReadInteger(section, "SNM1", M1);
            N1 = fi.ReadInteger(section, "SNN1", N1);
            M2 = fi.ReadInteger(section, "SNM2", M2);
            N2 = fi.ReadInteger(section, "SNN2", N2);
            Mode = fi.ReadInteger(section, "Mode", Mode);
            Dimention = fi.ReadInteger(section, "Dimention", Dimention);
            GenCode = fi.ReadInteger(section, "GenCode", GenCode);
            GenType = fi.ReadInteger(section, "GenType", GenType);
            BotFricType = fi.ReadInteger(section, "BotFricType", BotFricType);
            WCAPType = fi.ReadInteger(section, "WCAPType", WCAPType);

            string dt = fi.ReadString(section, "SdbaseDate", BaseDate.ToString(StringConstants.FormatDate));
            // If parsing fails, TryParseExact sets BaseDate to DateTime.MinValue instead of
            // keeping the previous date.
            DateTime.TryParseExact(dt, StringConstants.FormatDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out BaseDate);
            TimeBegin = fi.ReadFloat(section, "Stbegin", TimeBegin);
            TimeEnd = fi.ReadFloat(section, "Stend", TimeEnd);
            TimeStep = fi.ReadFloat(section, "Ststep", TimeStep);
            Executable = fi.ReadString(section, "SExecutable", Executable);
            FilePath = fi.ReadString(section, "SFilePath", FilePath);
            // An empty stored path falls back to the model's AnalysisPath, as in GetDataFromModel.
            if(string.IsNullOrEmpty(FilePath)) FilePath = Model1.AnalysisPath;
            FileMaster = fi.ReadString(section, "FileMaster", FileMaster);
            FileGrid = fi.ReadString(section, "FileGrid", FileGrid);
            FileDepth = fi.ReadString(section, "FileDepth", FileDepth);
            FileLevel = fi.ReadString(section, "FileLevel", FileLevel);
            FileCurrents = fi.ReadString(section, "FileCurrents", FileCurrents);
            FileTimes = fi.ReadString(section, "FileTimes", FileTimes);
            FileWinds = fi.ReadString(section, "FileWinds", FileWinds);
            FilePoints = fi.ReadString(section, "FilePoints", FilePoints);
            FileOutput = fi.ReadString(section, "FileOutput", FileOutput);
            FileTable = fi.ReadString(section, "FileTable", FileTable);
            FileVege = fi.ReadString(section, "FileVege", FileVege);
            GenCode = fi.ReadInteger(section, "GenCode", GenCode);
            GenType = fi.ReadInteger(section, "GenType", GenType);
            Mode = fi.ReadInteger(section, "Mode", Mode);
            NFreq = fi.ReadInteger(section, "NFreq", NFreq);
            MinFreq = (float)fi.ReadFloat(section, "MinFreq", MinFreq);
            MaxFreq = (float)fi.ReadFloat(section, "MaxFreq", MaxFreq);

            IsQuadruplet = fi.ReadBoolean(section, "IsQuad", IsQuadruplet);
            IsTriad = fi.ReadBoolean(section, "IsTriad", IsTriad);
            IsFriction = fi.ReadBoolean(section, "IsFriction", IsFriction);

            IsAGROW = fi.ReadBoolean(section, "IsAGROW", IsAGROW);
            IsWhitecapping = fi.ReadBoolean(section, "IsWhitecapping", IsWhitecapping);
            IsCartesian = fi.ReadBoolean(section, "IsCartesian", IsCartesian);

            Level = (float)fi.ReadFloat(section, "Level", Level);
            delta = (float)fi.ReadFloat(section, "delta", delta);
            cds1 = (float)fi.ReadFloat(section, "cds1", cds1);
            cds2 = (float)fi.ReadFloat(section, "cds2", cds2);
            cfjon = (float)fi.ReadFloat(section, "cfjon", cfjon);
            cfw = (float)fi.ReadFloat(section, "cfw", cfw);
            diameter = (float)fi.ReadFloat(section, "diameter", diameter);
            kn = (float)fi.ReadFloat(section, "kn", kn);
            ripS = (float)fi.ReadFloat(section, "ripS", ripS);
            stpm = (float)fi.ReadFloat(section, "stpm", stpm);
            AGROW = (float)fi.ReadFloat(section, "AGROW", AGROW);
            Grav = (float)fi.ReadFloat(section, "Grav", Grav);
            RHO = (float)fi.ReadFloat(section, "RHO", RHO);
            MinDepth = (float)fi.ReadFloat(section, "MinDepth", MinDepth);
            North = (float)fi.ReadFloat(section, "North", North);

            RelTol = (float)fi.ReadFloat(section, "RelTol", RelTol);
            HsTol = (float)fi.ReadFloat(section, "HsTol", HsTol);
            Tm01Tol = (float)fi.ReadFloat(section, "Tm01Tol", Tm01Tol);
            Convergence = (float)fi.ReadFloat(section, "Convergence", Convergence);
            MaxIterations = fi.ReadInteger(section, "MaxIterations", MaxIterations);

            Invalid = (float)fi.ReadFloat(section, "Invalid", Invalid);

            // Used is replaced only when the text has at least ten comma parts. Each flag is true
            // only for exactly "1", so "True" reads as false.
            string s = fi.ReadString(section, "Used", "");
            string[] lines = s.Split(',');
            if (lines.Length >= 10)
            {
                for (int i = 0; i < 10; i++)
                {
                    Used[i] = lines[i] == "1";
                }
            }
            //Boundaries
            int counter = fi.ReadInteger(section, "Boundaries", 0);
            // Always cleared, so a file without a Boundaries key leaves no boundaries at all.
            Boundaries.Clear();
            for (int i = 0; i < counter; i++)
            {
                SwanBoundary sb = new SwanBoundary(Model1);
                string br = string.Format("{0}", i + 1);
                sb.Name = fi.ReadString(section, br + "SName", "");
                sb.Type = fi.ReadInteger(section, br + "SType", 0);
                sb.Side = fi.ReadInteger(section, br + "SSide", 0);
                s = fi.ReadString(section, br + "Sij1", "");
                lines = s.Split(',');
                // Fields come in order M, N, X, Y. Fewer than four parts leave the start point as
                // constructed, and each value that fails to parse keeps its current value.
                if (lines.Length >= 4)
                {
                    sb.M1 = Utilities.ParseInt(lines[0], sb.M1, "");
                    sb.N1 = Utilities.ParseInt(lines[1], sb.N1, "");
                    sb.X1 = Utilities.ParseFlt(lines[2], sb.X1, "");
                    sb.Y1 = Utilities.ParseFlt(lines[3], sb.Y1, "");
                }
                s = fi.ReadString(section, br + "Sij2", "");
                lines = s.Split(',');
                if (lines.Length >= 4)
                {
                    sb.M2 = Utilities.ParseInt(lines[0], sb.M2, "");
                    sb.N2 = Utilities.ParseInt(lines[1], sb.N2, "");
                    sb.X2 = Utilities.ParseFlt(lines[2], sb.X2, "");
                    sb.Y2 = Utilities.ParseFlt(lines[3], sb.Y2, "");
                }
                sb.Kind = fi.ReadInteger(section, br + "SKind", 0);
                s = fi.ReadString(section, br + "SPar", "");
                lines = s.Split(',');
                if (lines.Length >= 4)
                {
                    sb.Hs = Utilities.ParseFlt(lines[0], sb.Hs, "");
                    sb.Tp = Utilities.ParseFlt(lines[1], sb.Tp, "");
                    sb.Dm = Utilities.ParseFlt(lines[2], sb.Dm, "");
                    sb.Dsp = Utilities.ParseFlt(lines[3], sb.Dsp, "");
                }
                // The stored length is read back as is rather than recomputed from the cell
                // centres as UpdateBC does.
                sb.Length = fi.ReadFloat(section, br + "SDistance", 0);
                sb.NumPnts = fi.ReadInteger(section, br + "NumPnts", 0);
                // The arrays are sized to NumPnts before the loop, so every index below is in
                // range.
                ArrayResize.Resize1D(ref sb.FileNames, sb.NumPnts);
                ArrayResize.Resize1D(ref sb.Seq, sb.NumPnts);
                ArrayResize.Resize1D(ref sb.Distance, sb.NumPnts);
                for (int j = 0; j < sb.NumPnts; j++)
                {
                    s = fi.ReadString(section, br + string.Format("P-{0}", j + 1), "");
                    lines = s.Split(',');
                    // Each point entry holds sequence, distance and file name. Entries with fewer
                    // than three parts keep the resized arrays' existing values, and the file name
                    // is taken from the third part only.
                    if (lines.Length >= 3)
                    {
                        sb.Seq[j] = Utilities.ParseFlt(lines[0], sb.Seq[j], "");
                        sb.Distance[j] = Utilities.ParseDbl(lines[1], sb.Distance[j], "");
                        sb.FileNames[j] = lines[2];
                    }
                }
                Boundaries.Add(sb);
            }
        }
        #endregion
    }
}
