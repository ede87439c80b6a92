/*
 * Loads the water quality setup for a model from the input folder. It reads the water column
 * kinetics from a JSON file when one exists, or otherwise from the legacy text file, which also
 * seeds every zone with global values. It then reads algae, zooplankton, zonation, sediment
 * diagenesis or benthic flux, point source, boundary, time series and rooted plant inputs, each
 * under its own model flag. Several readers fill the shared KineticZones table: rows 0 to 6 hold
 * reaction terms and rows 8 to 10 hold settling rates. Read_WQWCRST loads restart values into a
 * per-variable, per-cell, per-layer array.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    public partial class WaterQualityModule : WCTransportModule<WaterQualityClass>
    {
        #region Methods

        /// <summary>
        /// Reads information from INPUT FILES.
        /// </summary>
        public override void ReadFromFiles(Model model, string strPath, IODiagnostic diag)
        {
            // ReadFromFiles runs the readers in a fixed order. Zonal readers need NWQZ, the zone
            // map and the algae classes, which are set up earlier in the method. The time series
            // checks need the NWQCSR indices and the point source cells that were read before
            // them.
            string errorInFile = "";
            WaterQualityModule wq = model.WQModule;
            PhytoplanktonModule algae = model.PhytoModule;

            Init_WCArrays();

            // The configured JSON name is tried first and "wq3dw.inp" is the fallback. If either
            // file exists, the JSON branch runs; otherwise the legacy text path runs.
            string filename = Path.Combine(strPath, InputWQ3DWC.TITLE_INFILE);
            if (!File.Exists(filename))
                filename = Path.Combine(strPath, "wq3dw.inp");

            if (File.Exists(filename))
            {
                InputWQ3DWC.ReadFromFileJSON(model, filename, diag);

                // WQ algae parameters
                filename = Path.Combine(strPath, InputPhyto.TITLE_INFILE);
                if (!File.Exists(filename))
                    filename = Path.Combine(strPath, "wq_alg.inp");

                // The algae file is read only when it exists and a phytoplankton module is
                // present. NALGAE then takes the module's own count.
                if (File.Exists(filename) && model.PhytoModule != null)
                {
                    model.PhytoModule.ReadFromFiles(model, strPath, diag, "");
                    model.NALGAE = model.PhytoModule.NALGAE;
                }

                // Zooplankton in JSON
                if (model.IsZooplanktonOn)
                    model.ReadInputZooplankton(strPath, null, diag);
            }
            else
            {
                // Not JSON
                InputWQ3DWC.ReadFromFile(model, strPath, "wq_wc.inp", diag);

                // make zones
                ArrayResize.Resize2D(ref wq.KineticZones, 11, wq.NWQZ);
                for (int n = 0; n < wq.NWQZ; ++n)
                {
                    wq.KineticZones[0, n] = wq.IWQKA;
                    wq.KineticZones[1, n] = wq.KRO;
                    wq.KineticZones[2, n] = wq.KTR;
                    wq.KineticZones[3, n] = wq.ReaAdj;
                    wq.KineticZones[4, n] = wq.KDC;
                    wq.KineticZones[5, n] = wq.KCD;
                    wq.KineticZones[6, n] = wq.KHCOD;
                    wq.KineticZones[7, n] = wq.Keb;
                    wq.KineticZones[8, n] = wq.WSrp;
                    wq.KineticZones[9, n] = wq.WSlp;
                    wq.KineticZones[10, n] = wq.WSs;
                }

                // After the algal groups are updated, NALGAE is taken from the class count. algae
                // is re-read so that later steps use whatever PhytoplanktonModule the model now
                // holds.
                InputWQ3DWC.UpdateAlgalGroups(m_model, wq, null);
                m_model.NALGAE = m_model.PhytoModule.Classes.Count;
                algae = model.PhytoModule;
            }
            InputWQ3DWC.FixedTitle(ref wq.Title);

            // Get total number of water quality state variables NWQV

            ZooplanktonModule zm = model.ZoopModule;
            int nFixParams = FIXEDPARAMS;
            // If there is no phytoplankton module, four algal groups are assumed.
            int numAlgae = (algae != null) ? algae.NALGAE : 4;
            int numZoop = (zm != null) ? zm.NZOOP : 0;
            // nwqProp is the column count passed to the time series reader. In a WQ102 setup it is
            // NWQV + 2; for example, NWQV = 21 gives 23. Otherwise it is FIXEDPARAMS plus the
            // algae and zooplankton counts, and NWQV is set to that same total on the next line.
            int nwqProp = (wq.IsWQ102) ? (wq.NWQV + 2) : (nFixParams + numAlgae + numZoop);

            model.WQModule.NWQV = (wq.IsWQ102) ? (wq.NWQV) : (nFixParams + numAlgae + numZoop);

            model.ResizeBoundaryArrays(model.NDYE, model.NSED, model.NSND, model.NTOX);

            // j ends up as the largest series index that any water quality variable refers to. It
            // gates the boundary time series read further down.
            int j = 0;

            if (NWQZ >= 1)
            {
                // With zoning on, the zone map is read first, then the per-zone kinetics. The JSON
                // kinetic zone file is used only outside WQ102, and only when that file exists.
                if (IWQZONES > 0)
                {
                    // Water Quality Zonation File
                    Read_WQ_WCZones(strPath);

                    // Water Quality Kinetic Zones File
                    filename = Path.Combine(strPath, InputWQ3DWC_Zone.JSON_ZN_KINETICWQ_INFILE);
                    if (!wq.IsWQ102 && File.Exists(filename))
                        Read_wq_kin_zn(model, filename, diag);
                    else
                        Read_WQ_Kinetics(strPath);

                    if (!wq.IsWQ102)
                    {
                        // Water Quality Kinetics Zonation File
                        filename = Path.Combine(strPath, "wq_bio_zn.inp");
                        if (File.Exists(filename))
                            Read_wq_bio_zones(model, algae, filename, diag);

                        // Water Quality Phytoplankton Zonation File
                        filename = Path.Combine(strPath, "wq_bio_zn_51.inp");
                        if (File.Exists(filename))
                            Read_wq_bio_zoo_zn(model, algae, filename, diag);
                    }
                }
                else
                {
                    // With zoning off, the first ten kinetic rows of zone 0 are copied into each
                    // other zone.
                    for (int n1 = 1; n1 < NWQZ; ++n1)
                        for (int r = 0; r < 10; ++r) KineticZones[r, n1] = KineticZones[r, 0];
                }

                // The algal mapping, settling and phaeophytin zone files below are read only for
                // WQ102 setups, each under its own flag, and only when the named file exists.
                if (IDNOTRVA > 0 && wq.IsWQ102)
                {
                    // Algal Group Mapping File
                    filename = Path.Combine(strPath, InputWQ3DWC_Zone.JSON_ZN_ALGAE_INFILE);
                    if (File.Exists(filename))
                        read_wq_zones_for_algae(strPath, algae);
                }

                if (IWQAGR == 1 && wq.IsWQ102)
                {
                    // Water Quality Algal Settling file
                    filename = Path.Combine(strPath, InputWQ3DWC_Zone.JSON_ZN_SETTLING_INFILE);
                    if (File.Exists(filename))
                        read_ZN_SETTLING(wq, strPath, algae);
                }

                if (IWQSTL == 1 && wq.IsWQ102)
                {
                    // Phaeophytin File
                    filename = Path.Combine(strPath, InputWQ3DWC_Zone.ZN_PHAEOPHYTIN_INFILE);
                    if (File.Exists(filename))
                        read_ZN_PHAEOPHYTIN(wq, algae, strPath);
                }
            }

            // Assign base point source identifiers

            if (IWQPSL == 2)
            {
                // With IWQPSL 2, kWQBC is set to the layer count KC. Any other mode uses 1 and
                // marks the loads as generic.
                kWQBC = model.Grid.KC;
            }
            else
            {
                kWQBC = 1;
                isWQPSL_Gen = true;
            }

            // The benthic mud fraction array and the two-row benthic map are sized to LC before
            // any benthic reader runs.
            Array.Resize(ref SD.XBENMUD, m_model.Grid.LC);
            SD.IBENMAP = new int[2][];
            SD.IBENMAP[0] = new int[m_model.Grid.LC];
            SD.IBENMAP[1] = new int[m_model.Grid.LC];

            // Read Initial Conditions
            if (IWQICI > 0)
                Read_WQ_Restart(strPath, diag);

            //Read Sediment Diagenesis Model
            if (IWQBEN == 1)
            {
                // Sediment Diagenesis Model
                filename = Path.Combine(strPath, InputWQ3DSD.TITLE_INFILE);
                // Outside WQ102, the configured JSON name and then "wq3dsd.inp" are tried as JSON.
                // WQ102 always goes to the text reader with "wq3dsd.inp".
                if (!wq.IsWQ102 && !File.Exists(filename))
                    filename = Path.Combine(strPath, "wq3dsd.inp");
                if (!wq.IsWQ102 && File.Exists(filename))
                    InputWQ3DSD.ReadFromFileJSON(m_model, filename, diag);
                else
                    InputWQ3DSD.ReadFromFile(this, strPath, "wq3dsd.inp", diag);

                // Sediment Diagenesis Zonation File
                if (NSMZ > 1) SD.Read_WQ_DiagenZones(strPath);

                // iICI selects the source of the diagenesis initial conditions: 1 reads
                // "wq3dbc.ini" and 2 reads "wq_wcr.rst".
                if (SD.iICI == 1)
                    SD.Read_WQ_DiagenICI(Path.Combine(strPath, "wq3dbc.ini"), SD.iICI);
                else if (SD.iICI == 2)
                    SD.Read_WQ_DiagenICI(Path.Combine(strPath, "wq_wcr.rst"), SD.iICI);
            }
            else if (IWQBEN == 2)     // Interpolated Sed-Water Flux
            {
                // IWQBEN 2 replaces the diagenesis model with interpolated flux data plus a map of
                // which flux set each cell uses.
                SD.Read_WQ_BENFLX(wq, strPath, ref errorInFile);
                SD.Read_WQ_BenMap(strPath, ref errorInFile);
            }
            //------------------------------------------------------
            // QSUN Sunday and PSL (WQ Point Source Loads) Files	
            //------------------------------------------------------
            if (IWQSUN == 1)
            {
                // The solar series is built fresh before it is filled from the input files.
                SundaySR = new TransportDataSeries(DataSeriesType.WaterQuality, 2, 1);
                WaterQualityData.Read_WQ_SUNDAY(wq, SundaySR, DataSeriesType.WaterQuality, strPath, diag);
            }

            if (IWQSTL == 1)
            {
                // Whether "wq_stl.inp" exists only decides if read_ZN_PHAEOPHYTIN is called. That
                // reader chooses its own file name.
                filename = Path.Combine(strPath, "wq_stl.inp");
                if (File.Exists(filename))
                    read_ZN_PHAEOPHYTIN(wq, algae, strPath);
            }

            CheckFractions(0, true);

            //! CHECK ALL CELLS FOR OPEN BOUNDARIES

            Set_WQ_OpenBCs(model, false, false);
            // OBC user input file
            Get_WQ_OpenBCs(model);

            // Flow Boundary Conditions
            GetWQFlowBCs(model);

            if (model.WQModule.IWQPSL == 1)
            {
                // Point Loads

                WaterQualityData.Read_WQ_PointSources(model, DataSeriesType.WaterQuality, model.Grid.KC, NWQV, strPath, diag);
                // Point source loads are converted right after they are read, before the time
                // series checks below use psCells.
                WaterQualityData.Convert_Mass_Loading(model);
            }

            // read in time series - note QSUN is the main component of the QSER series
            for (int n = 0; n < NWQV; ++n)
            {
                // The scan stops at the end of NWQCSR when it has fewer entries than NWQV.
                if (n >= NWQCSR.Length) break;

                j = Math.Max(j, NWQCSR[n]);
            }

            // && binds tighter than ||, so the condition is (any open boundary count > 0 and j >
            // 0) or (IWQPSL 2 and NQSIJ > 0). For example, NWQOBS = 3 with j = 0 reads nothing,
            // unless IWQPSL is 2 and there are flow sources.
            if ((model.WQModule.NWQOBS > 0 || model.WQModule.NWQOBW > 0 || model.WQModule.NWQOBE > 0
                        || model.WQModule.NWQOBN > 0) && j > 0 || (model.WQModule.IWQPSL == 2 && model.NQSIJ > 0))
            {
                WaterQualityData.ReadFromFile(model, CWQSR, DataSeriesType.WaterQuality, model.Grid.KC, nwqProp, strPath, diag);

                // Unless IWQPSL is 1, the point source series are taken as a copy of the
                // concentration series just read.
                if (model.WQModule.IWQPSL != 1)
                    WaterQualityData.CopyData(model.WQModule.CWQSR, ref model.WQModule.PSLSR);
            }

            if (model.WQModule.IWQPSL == 1)
            {
                int abc = 0;
                foreach (WQ_PointSource ps in model.WQModule.psCells)
                {
                    // Each point source series index is clamped to the range 0 to CWQSR.Count. A
                    // negative index is reset to 0 and logged with a running count of such cells.
                    if (ps.N > CWQSR.Count) ps.N = CWQSR.Count;
                    if (ps.N < 0) { Console.WriteLine("WQ WPS error {0}", abc++); ps.N = 0; }
                }
            }

            // Rooted Plant Model
            if (ISRPEM > 0)
            {
                // "wq3dbs.json" is preferred over the configured JSON name. Either is used only
                // outside WQ102. Otherwise the text reader gets "rpem.inp", or "3DBS.inp" when
                // "rpem.inp" is missing.
                filename = Path.Combine(strPath, "wq3dbs.json");
                if (!File.Exists(filename))
                    filename = Path.Combine(strPath, InputWQRPEM.JSON_INFILE);
                if (!wq.IsWQ102 && File.Exists(filename))
                    InputWQRPEM.ReadFromFileJSON(model, filename, diag);
                else
                {
                    filename = "rpem.inp";
                    if (!File.Exists(Path.Combine(strPath, filename)))
                        filename = "3DBS.inp";
                    InputWQRPEM.ReadFromFile(model, strPath, filename, diag);
                }
                // Read Initial Conditions

                RPEMModule rpem = wq.RPEM;
                // Rooted plant initial conditions are read from "rpem_initial.ic", with INITRPEM
                // passed to select how they are applied.
                InputWQRPEM.ReadFromICFile(model, rpem, strPath, "rpem_initial.ic", rpem.INITRPEM);
            }

            if (model.NALGAE > 0 && !wq.IsWQ102)
            {
                // Algal time series from "wqpssc.inp" are read only outside WQ102 and only when at
                // least one algal group exists.
                algae.ReadTimeSeries(model, strPath, diag, "wqpssc.inp");
            }

            // read in time series - note QSUN is the main component of the QSER series
            if (model.IsZooplanktonOn)
            {
                // Zooplankton series are read into the same CWQSR collection, using the NWQV count
                // set above.
                ZooPlanktonData.ReadFromFile(model, model.WQModule.CWQSR, DataSeriesType.WaterQuality, model.Grid.KC, model.WQModule.NWQV, strPath, diag);
            }

            wq.IsWR102 = wq.IsWQ102;

            // In WQ102 setups the algae series and algal group data are rebuilt after all inputs
            // are loaded.
            if (wq.IsWQ102)
            {
                WaterQualityData.UpdateAlgaeDataSeries(model);

                algae.UpdateALGAG102(model);
            }

            model.NCSER[8] = CWQSR.Count;     //IWQ_NumberTS
        }

        /// <summary>
        /// Reads one whitespace-separated line per kinetic zone from "wq_kin" with the JSON
        /// extension. The second assignment below sets the file name. Tokens 1 to 5 go to rows 0 to
        /// 4, token 9 to row 5, and an optional token 10 to row 6. Tokens 6 to 8 go to each
        /// non-mobile algae class. Token 0 is not read. For an 11-token line, row 6 is filled; with
        /// only 10 tokens, row 6 keeps its old value.
        /// </summary>
        public void Read_WQ_Kinetics(string strPath)
        {
            string filename = Path.Combine(strPath, InputWQ3DWC.TITLE_INFILE);
            filename = Path.ChangeExtension(Path.Combine(strPath, "wq_kin"), EFDCInputFile.FilenameExtensionJSON);

            // The table is resized to 11 rows by NWQZ zones before any zone is written.
            ArrayResize.Resize2D(ref KineticZones, 11, NWQZ);

            try
            {
                using (StreamReader sr = Common.GetFileReader(filename))
                {
                    try
                    {
                        if (!File.Exists(filename))
                        {
                            Console.WriteLine(" File not found {0}; assume model run is un-Zoned", Path.GetFileName(filename));
                            // A missing file turns zoning off and copies all eleven rows of zone 0
                            // into each other zone.
                            IWQZONES = 0;
                            for (int n = 1; n < NWQZ; ++n)
                                for (int i = 0; i < 11; ++i)
                                    KineticZones[i, n] = KineticZones[i, 0];

                            return;
                        }

                        String strLineOut;
                        Console.WriteLine("Reading Water Quality Kinetics Zone data");
                        PhytoplanktonModule phytoPlankton = m_model.PhytoModule;
                        strLineOut = "";
                        // Blank lines and lines that start with a comment character are skipped.
                        // The first data line, trimmed, is left in strLineOut for zone 0.
                        while (!sr.EndOfStream && (string.IsNullOrEmpty(strLineOut) || Utilities.Comments.Contains(strLineOut[0])))
                            strLineOut = sr.ReadLine().Trim();

                        for (var n = 0; n < NWQZ; ++n)
                        {
                            // Zone 0 uses the line left by the header skip, and each later zone
                            // reads a new line. If the file ends early, the remaining zones keep
                            // their current values.
                            if (n > 0 && sr.EndOfStream) break;

                            if (n > 0) strLineOut = sr.ReadLine();

                            var strTemp = Regex.Split(strLineOut.Trim(), @"\s+");
                            // A line with fewer than 10 tokens sets NWQZ to 1 for the rest of the
                            // run and stops the read.
                            if (strTemp.Length < 10)
                            {
                                Console.WriteLine(" Wrong number of parameters; missing parms");
                                NWQZ = 1;
                                break;
                            }

                            // float.TryParse writes 0 when a token does not parse, so a bad token
                            // zeroes the value instead of keeping it.
                            float.TryParse(strTemp[1], out KineticZones[0, n]);
                            float.TryParse(strTemp[2], out KineticZones[1, n]);
                            float.TryParse(strTemp[3], out KineticZones[2, n]);
                            float.TryParse(strTemp[4], out KineticZones[3, n]);
                            float.TryParse(strTemp[5], out KineticZones[4, n]);

                            float.TryParse(strTemp[9], out KineticZones[5, n]);
                            if (strTemp.Length > 10)
                                float.TryParse(strTemp[10], out KineticZones[6, n]);

                            // Only algae with mobility_flag 0 receive the per-zone decay,
                            // respiration and optimal depth values.
                            foreach (var algae in phytoPlankton.Classes)
                                if (algae.mobility_flag == 0)
                                {
                                    float.TryParse(strTemp[6], out algae.KDCalgm_zone[n]);
                                    float.TryParse(strTemp[7], out algae.KHRa_zone[n]);
                                    float.TryParse(strTemp[8], out algae.optimal_depth_zone[n]);
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors during parsing are printed here. Errors from opening the file
                        // reach the outer handler, which reports them against the file name.
                        Console.WriteLine(Constants.ErrorPrefix + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filename, ex);
            }
        }

        /// <summary>
        /// Reads per-zone algal settling rates and the three settling rows 8 to 10 of KineticZones,
        /// one line per zone. Tokens 1, 2 and 3 go to algae classes 0, 1 and 2, token 7 to class 3,
        /// and tokens 4, 5 and 6 to rows 8, 9 and 10. Lines with 7 or fewer tokens are skipped.
        /// Each parse is given the existing value as its second argument.
        /// </summary>
        private void read_ZN_PHAEOPHYTIN(WaterQualityModule wq, PhytoplanktonModule algae, string strWorkPath)
        {
            string filename = Path.Combine(strWorkPath, InputWQ3DWC_Zone.ZN_PHAEOPHYTIN_INFILE);

            try
            {
                // If the zone file name is missing, the fourth entry of WQC51 is tried as the
                // fallback name.
                if (!File.Exists(filename)) filename = Path.Combine(strWorkPath, wq.WQC51[3]);
                if (!File.Exists(filename))
                {
                    Console.WriteLine(" File not found {0}; standard zonation of model parameters", Path.GetFileName(filename));
                    // If neither file is found, IWQAGR is cleared and nothing is read.
                    IWQAGR = 0;
                    return;
                }

                Console.WriteLine("Reading Phaeophytin Zone data");
                // At least four algae classes are required, because class 3 is written below.
                if (algae.Classes.Count < 4) return;

                string strLineOut = "";
                using (StreamReader sr = Common.GetFileReader(filename))
                {
                    while (!sr.EndOfStream && (string.IsNullOrEmpty(strLineOut) || Utilities.Comments.Contains(strLineOut[0])))
                        strLineOut = sr.ReadLine().Trim();

                    // As in the kinetics reader, the first zone uses the line left by the header
                    // skip, and reading stops early at end of file.
                    for (var k = 0; k < NWQZ; ++k)
                    {
                        if (k > 0 && sr.EndOfStream) break;
                        if (k > 0) strLineOut = sr.ReadLine();

                        var strTemp = Regex.Split(strLineOut.Trim(), @"\s+");

                        if (strTemp.Length > 7)
                        {
                            if (algae.Classes.Count > 2)
                            {
                                algae.Classes[0].settling_zone[k] = Utilities.ParseFlt(strTemp[1], algae.Classes[0].settling_zone[k]);
                                algae.Classes[1].settling_zone[k] = Utilities.ParseFlt(strTemp[2], algae.Classes[1].settling_zone[k]);
                                algae.Classes[2].settling_zone[k] = Utilities.ParseFlt(strTemp[3], algae.Classes[2].settling_zone[k]);
                                algae.Classes[3].settling_zone[k] = Utilities.ParseFlt(strTemp[7], algae.Classes[3].settling_zone[k]);
                            }
                            KineticZones[8, k] = Utilities.ParseFlt(strTemp[4], KineticZones[8, k]);
                            KineticZones[9, k] = Utilities.ParseFlt(strTemp[5], KineticZones[9, k]);
                            KineticZones[10, k] = Utilities.ParseFlt(strTemp[6], KineticZones[10, k]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filename, ex);
            }
        }

        /// <summary>
        /// Reads one line per grid cell with at least 11 tokens. Tokens 0 and 1 locate the cell,
        /// token 2 is not read, and tokens 3 to 10 fill rows 0 to 7 of WQALGMP for that cell. The
        /// cell's 1-based ID gives the column, so ID 7 writes column 6. Lines that name no existing
        /// cell are ignored.
        /// </summary>
        private void read_wq_zones_for_algae(string strWorkPath, PhytoplanktonModule algae)      // Algal Group Mapping Data
        {
            string filename = Path.Combine(strWorkPath, InputWQ3DWC_Zone.JSON_ZN_ALGAE_INFILE);

            // A second dimension of 1 means WQALGMP is not yet sized per cell, so it is
            // reallocated before any writes.
            if (WQALGMP.GetLength(1) == 1) Initalize_Zones_for_algae();//reallocate

            try
            {
                using (StreamReader sr = Common.GetFileReader(filename))
                {
                    try
                    {
                        if (!File.Exists(filename))
                        {
                            Console.WriteLine(" File not found {0}; standard zonation of model parameters", Path.GetFileName(filename));
                            // A missing mapping file clears IWQAGR and returns before any zone
                            // values change.
                            IWQAGR = 0;
                            return;
                        }

                        Console.WriteLine("Reading Algae Mapping Zone data");
                        String strLineOut = "";
                        while (!sr.EndOfStream && (string.IsNullOrEmpty(strLineOut) || Utilities.Comments.Contains(strLineOut[0])))
                            strLineOut = sr.ReadLine().Trim();

                        // At most one line is read per grid cell. Reading stops early at end of
                        // file.
                        for (var k = 0; k < m_model.Grid.Cells.Count; ++k)
                        {
                            if (k > 0 && sr.EndOfStream)
                                break;

                            if (k > 0)
                                strLineOut = sr.ReadLine();

                            var strTemp = Regex.Split(strLineOut.Trim(), @"\s+");
                            if (strTemp.Length > 10)
                            {
                                // Read Column and Rowid
                                Cell cell = m_model.Grid.Cell(Utilities.ParseInt(strTemp[0]), Utilities.ParseInt(strTemp[1]));
                                if (cell != null)
                                {
                                    int n = cell.ID - 1;
                                    WQALGMP[0, n] = Utilities.ParseFlt(strTemp[3], WQALGMP[0, n]);
                                    WQALGMP[1, n] = Utilities.ParseFlt(strTemp[4], WQALGMP[1, n]);
                                    WQALGMP[2, n] = Utilities.ParseFlt(strTemp[5], WQALGMP[2, n]);
                                    WQALGMP[3, n] = Utilities.ParseFlt(strTemp[6], WQALGMP[3, n]);
                                    WQALGMP[4, n] = Utilities.ParseFlt(strTemp[7], WQALGMP[4, n]);
                                    WQALGMP[5, n] = Utilities.ParseFlt(strTemp[8], WQALGMP[5, n]);
                                    WQALGMP[6, n] = Utilities.ParseFlt(strTemp[9], WQALGMP[6, n]);
                                    WQALGMP[7, n] = Utilities.ParseFlt(strTemp[10], WQALGMP[7, n]);
                                }
                            }
                        }

                        // Zone values are set only after every mapping line has been stored.
                        Set_WQ_Zonal_Values2(algae);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(Constants.ErrorPrefix + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filename, ex);
            }
        }

        /// <summary>
        /// For each non-mobile algae class, gives each zone the mapping values of the first cell,
        /// scanning L and then layer k, whose WQZone entry equals the zone number. WQZone numbers
        /// zones from 1, so array zone n matches entry n + 1. Row 2 sets plant density; rows 0, 1
        /// and 3 to 7 set velocity limitation slots 0 to 6. A zone with no matching cell keeps its
        /// earlier values.
        /// </summary>
        private void Set_WQ_Zonal_Values2(PhytoplanktonModule algae)       // Algal mapping Data
        {
            foreach (var algal in algae.Classes)
            {
                if (algal.mobility_flag == 0)
                {
                    int m;
                    for (int n = 0; n < NWQZ; ++n)
                    {
                        m = 0;
                        for (int L = 0; L < m_model.Grid.LC; ++L)
                        {
                            for (int k = 0; k < m_model.Grid.KC; ++k)
                            {
                                if (WQZone[L][k] == n + 1)
                                {
                                    algal.plant_density_zone[n] = WQALGMP[2, L];
                                    algal.velocity_limitation_zone[0, n] = WQALGMP[0, L];
                                    algal.velocity_limitation_zone[1, n] = WQALGMP[1, L];
                                    algal.velocity_limitation_zone[2, n] = WQALGMP[3, L];
                                    algal.velocity_limitation_zone[3, n] = WQALGMP[4, L];
                                    algal.velocity_limitation_zone[4, n] = WQALGMP[5, L];
                                    algal.velocity_limitation_zone[5, n] = WQALGMP[6, L];
                                    algal.velocity_limitation_zone[6, n] = WQALGMP[7, L];
                                    // m stops the cell scan as well as the layer scan once the
                                    // first match is used.
                                    m = 1;
                                    break;
                                }
                            }
                            if (m == 1) break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies zone 0's plant density and its seven velocity limitation values into each other
        /// zone, for all algae classes regardless of mobility.
        /// </summary>
        private void Spatially_Quantified_Lim_Zone_Init_Flagged(PhytoplanktonModule algae)
        {
            foreach (PhytoplanktonClass alg in algae.Classes)
            {
                for (var n = 1; n < NWQZ; ++n)
                {
                    alg.plant_density_zone[n] = alg.plant_density_zone[0];
                    for (int i = 0; i < 7; ++i)
                        alg.velocity_limitation_zone[i, n] = alg.velocity_limitation_zone[i, 0];
                }
            }
        }

        /// <summary>
        /// Reads restart concentrations into WQIC, indexed as [variable][cell index][layer]. If the
        /// file is missing, it returns without changes. A "Modified on" header line supplies WQI1
        /// to WQI3 from its last three tokens. Each data line gives the cell number, the layer
        /// number, and then one value per water quality variable.
        /// </summary>
        public void Read_WQWCRST(string strWorkPath, string fileName, float[][][] WQIC)
        {
            string filename = Path.Combine(strWorkPath, fileName);
            if (!File.Exists(filename))
                return;

            try
            {
                using (StreamReader sr = Common.GetFileReader(filename))
                {
                    try
                    {
                        Console.WriteLine("Reading " + fileName);
                        string strLineOut = "";
                        string[] strTemp;
                        // The header loop ends at the first non-empty, non-comment line. That line
                        // becomes the first data row, because bFirst skips the read on the first
                        // pass.
                        while (true)
                        {
                            strLineOut = sr.ReadLine().Trim();
                            if (strLineOut.Contains("Modified on"))
                            {
                                strTemp = Regex.Split(strLineOut.Trim(), @"\s+");
                                WQI1 = Utilities.ParseDbl(strTemp[strTemp.Length - 3], WQI1);
                                WQI2 = Utilities.ParseDbl(strTemp[strTemp.Length - 2], WQI2);
                                WQI3 = Utilities.ParseDbl(strTemp[strTemp.Length - 1], WQI3);
                            }

                            if (sr.EndOfStream) break;
                            if (!string.IsNullOrEmpty(strLineOut) && !Utilities.Comments.Contains(strLineOut[0]))
                                break;
                        }

                        if (sr.EndOfStream) return;

                        int i1 = 0;
                        int k = 0, m;
                        int ii1 = m_model.Grid.LC * m_model.Grid.KC;
                        int nwqv = NWQV;
                        bool bFirst = false;
                        while (!sr.EndOfStream)
                        {
                            if (bFirst)
                                strLineOut = sr.ReadLine();
                            bFirst = true;
                            strTemp = Regex.Split(strLineOut.Trim(), @"\s+");

                            // Subtracting 2 and then adding 1 leaves m equal to the cell number
                            // minus 1. For example, cell 5 on layer 1 checks Grid.Cell(4) and
                            // writes WQIC[kk][3][0].
                            m = Utilities.ParseInt(strTemp[0]) - 2;
                            k = Utilities.ParseInt(strTemp[1]) - 1;

                            // i1 counts every data line, including lines for rejected cells. It is
                            // compared with LC × KC: for example, 100 cells × 3 layers expects 300
                            // lines.
                            i1++;

                            m += 1;
                            if (m_model.Grid.Cell(m) != null && k >= 0 && k < m_model.Grid.KC)
                                for (int kk = 0; kk < nwqv; ++kk)
                                {
                                    // A short line fills only its leading variables, and the rest
                                    // keep their current values.
                                    if (kk + 2 < strTemp.Length)
                                        WQIC[kk][m - 1][k] = Utilities.ParseFlt(strTemp[kk + 2], WQIC[kk][m - 1][k]);
                                }
                        }

                        if (i1 != ii1)
                            Console.WriteLine("  Warning: not all WQ initial cells fit this grid");
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(Constants.ErrorPrefix + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from opening the file are reported here. Parsing failures are printed
                // by the inner handler.
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
        }
        #endregion
    }
}
