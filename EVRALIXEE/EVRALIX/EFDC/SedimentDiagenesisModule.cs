/*
 * Holds the settings of a sediment diagenesis model in one object and moves them between memory
 * and four text input files: cell initial conditions, the sediment zone map, the benthic flux time
 * series and the mud/sand zone map. The settings are rate constants, temperature factors,
 * reactivity fractions, per-zone arrays sized to NSMZ and per-cell arrays sized to the grid.
 * Per-cell arrays (SD, WQSedZn, XBENMUD, IBENMAP) are indexed by cell ID minus one, and the
 * mud-map reader and the flux lookups index XBENMUD and IBENMAP without allocating them, so those
 * arrays have to exist first. Read_WQ_BENFLX fills BenTimes, nBenTimes and the WQC47 table.
 * Create_WQ_BENFLX writes that table back, and GetFlux blends it per cell using the mud percentage
 * and the two zone numbers in IBENMAP. GetSDTimes loads and caches output times for SDTimeIndex
 * and SDTime, and GetDataFrom copies the whole state from another instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Sediment diagenesis model settings, zone arrays and input file handling.
    /// </summary>
    public class SedimentDiagenesisModule
    {

        #region Variables

        public int iSMZ;
        public int iICI;
        public int iRST;
        public int iHyst;           // for ISSDBIN writing purposes
        public int iZB;

        /// <summary>
        /// Number of time-series locations. ResizeISMTSArrays sizes ISMTSI, ISMTSJ and the first
        /// dimension of ICSMTS from this field, so it has to hold the new count before that call;
        /// the constructor sets 1.
        /// </summary>
        public int ISMTS;
        public float TSMTSB;
        public float TSMTSE;
        public float SMTSDT;
        public int ISSDBIN;

        /// <summary>
        /// Paired with ISMTSJ, with one entry per location counted by ISMTS; both are carried
        /// across by GetDataFrom.
        /// </summary>
        public int[] ISMTSI;
        public int[] ISMTSJ;
        /// <summary>
        /// First dimension is ISMTS and second is the ntssmv argument of ResizeISMTSArrays.
        /// </summary>
        public int[,] ICSMTS;

        public float DifT;

        /// <summary>
        /// Split fractions set in triples (1, 2, 3). CheckFractions expects each triple to sum to 1
        /// within 0.0001, and the constructor defaults 0.65 + 0.25 + 0.10 meet that.
        /// </summary>
        public float FNBc1;
        public float FNBc2;
        public float FNBc3;

        public float FNBd1;
        public float FNBd2;
        public float FNBd3;

        public float FNBg1;
        public float FNBg2;
        public float FNBg3;

        /// <summary>
        /// The FPB triples are checked only when wqModule.IWQTS is at least 1; their defaults 0.65
        /// + 0.20 + 0.15 also sum to exactly 1.
        /// </summary>
        public float FPBc1;
        public float FPBc2;
        public float FPBc3;

        public float FPBd1;
        public float FPBd2;
        public float FPBd3;

        public float FPBg1;
        public float FPBg2;
        public float FPBg3;

        /// <summary>
        /// The FCB triples are always checked, with the same 0.65/0.20/0.15 defaults as FPB.
        /// </summary>
        public float FCBc1;
        public float FCBc2;
        public float FCBc3;

        public float FCBd1;
        public float FCBd2;
        public float FCBd3;

        public float FCBg1;
        public float FCBg2;
        public float FCBg3;

        /// <summary>
        /// //---KPON = REACTION RATE FOR CPON CA, K=1 IS FAST, K=2 IS SLOW
        /// </summary>
        public float KPON1;
        /// <summary>
        /// Only the first two of each KPON, KPOP and KPOC triple get constructor defaults; the
        /// third stays zero unless set or copied in by GetDataFrom.
        /// </summary>
        public float KPON2;
        public float KPON3;
        public float KPOP1;
        public float KPOP2;
        public float KPOP3;
        public float KPOC1;
        public float KPOC2;
        public float KPOC3;

        /// <summary>
        /// Temperature factors for the three triples: the constructor gives 1.1 to the first two of
        /// each and 1.0 to the third.
        /// </summary>
        public float ThKN1;
        public float ThKN2;
        public float ThKN3;
        public float ThKP1;
        public float ThKP2;
        public float ThKP3;
        public float ThKC1;
        public float ThKC2;
        public float ThKC3;

        public float rM1;
        public float rM2;
        public float ThDd;
        public float ThDp;
        public float GPOCr;
        public float KMDp;
        public float KST;
        public float DpMIN;
        public float RBIBT;

        public float O2BSc;
        public float TDMBS;
        public float TCMBS;

        public float P1NH4;
        public float P2NH4;
        public float KMNH4;
        public float KMNH4O2;
        public float ThNH4;
        public float ThNO3;
        //---PO4 SORPTION REK IF IBB=0
        public float P2PO4;
        public float DOcPO4;

        public float P1H2S;
        public float P2H2S;
        public float KH2Sd1;
        public float KH2Sp1;
        public float ThH2S;
        public float KMH2S;
        public float KCH4;
        public float ThCH4;
        public float cSHSCH;

        public float aO2C;
        public float aO2NO3;
        public float aO2NH4;

        public float KSi;
        public float ThSi;
        public float KMPSi;
        public float SiSat;
        public float P2Si;
        public float DP1Si;
        public float DOcSi;
        public float DetFPSi;
        /// <summary>
        /// The length of IZ is what ResizeNSMZArrays compares against, so it records how many zones
        /// the per-zone arrays hold now; a null IZ counts as zero zones.
        /// </summary>
        public int[] IZ;
        /// <summary>
        /// Hsed through DP1PO4, SODmult and the nine FxRP arrays are all sized to NSMZ by
        /// ResizeNSMZArrays and indexed by zone number minus one.
        /// </summary>
        public float[] Hsed;
        public float[] W2;
        public float[] Dd;
        public float[] Dp;
        public float[] KNH4;
        public float[] KNO31;
        public float[] KNO32;
        public float[] DP1PO4;

        /// <summary>
        /// //---MULTIPLIER TO ADJUST SOD BASED ON REACTIVE C CONTENT
        /// </summary>
        public float[] SODmult;
        /// <summary>
        /// Per-zone reactivity fractions. Each zone's FNRP, FPRP and FCRP triple is checked by
        /// CheckFractions to sum to 1, and new zones get 0.1/0.8/0.1, 0.1/0.7/0.2 and 0.1/0.8/0.1.
        /// </summary>
        public float[] FNRP1;
        public float[] FNRP2;
        public float[] FNRP3;
        public float[] FPRP1;
        public float[] FPRP2;
        public float[] FPRP3;
        public float[] FCRP1;
        public float[] FCRP2;
        public float[] FCRP3;

        /// <summary>
        /// Per-cell initial state indexed SD[slot][cell ID - 1][0], with 39 slots and one element
        /// per cell. The initial-condition files use slots 0 to 8 for the nine CPON/CPOP/CPOC
        /// columns. Slots 18, 19, 21, 23, 25, 28, 27, 29 and 30 hold the C1NH4 to GT columns, in
        /// that order.
        /// </summary>
        public float[][][] SD;
        /// <summary>
        /// Scalars named like the file columns. GetDataFrom copies them, but the file readers and
        /// writers here work on SD instead.
        /// </summary>
        public float CPON1;
        public float CPON2;
        public float CPON3;
        public float CPOP1;
        public float CPOP2;
        public float CPOP3;
        public float CPOC1;
        public float CPOC2;
        public float CPOC3;
        public float C1NH4;
        public float C2NH4;
        public float C2NO3;
        public float C2PO4;
        public float C2H2S;
        public float CPSi;
        public float C2Si;
        /// <summary>
        /// //--CONCENTRATION OF SEDS IN THE FRACTIONS FOR THE BENTHOS INTER STATE VARIABLES ARE IN KG
        /// </summary>
        public float CBSt;
        public float GT;

        /// <summary>
        /// WQ Zone model selections (IWQZSET>0), to be applied to cells within selected
        /// </summary>
        public int[] WQSedZn;

        /// <summary>
        /// //WQ/BENTHOS PARAMETER ARRAYS
        /// //  WQC47(k, m, l) where k: sediment diagenesis model Zone= substance #; 
        /// //           //                      // m: Zone index (1 for initial and n for BenTime(n));  l: Benthic Zone number
        /// //           // note the model stores the arrays in a cellwise format (WQC(cell#, substance#, Zone#)) to take advantage of single call to core matrices, here for ease
        /// //          //  of calcualtion and presentation to the user we organize by zone, following the FORTRAN format
        /// </summary>
        public float[,,] WQC47;

        /// <summary>
        /// Taken from the WaterQualityModule passed to the constructor. A null module leaves both
        /// model and wqModule null, and most methods here dereference model.
        /// </summary>
        private Model model;
        private WaterQualityModule wqModule;
        /// <summary>
        /// Header text per key, kept from file reads. InitializeHeaderArray resets it to one empty
        /// WQSD entry, and Read_WQ_BENFLX stores the flux file's comment lines under
        /// SDFluxesHeaderKey.
        /// </summary>
        public Dictionary<string, string> header;

        /// <summary>
        /// time series of the benthic WQC47 cell array refernces
        /// </summary>
        public int nBenTimes;
        /// <summary>
        /// time series for the benthic WQC47 cell array refernces
        /// </summary>
        public double[] BenTimes;

        /// <summary>
        ///  benthic mud zone map index
        /// </summary>
        public int[][] IBENMAP;
        /// <summary>
        ///  percent mud in benthic layer
        /// </summary>
        public float[] XBENMUD;

        #endregion

        /// <summary>
        /// Fills every scalar with its default. Arrays stay null until ResizeNSMZArrays,
        /// Init_WCArrays or a reader creates them.
        /// </summary>
        public SedimentDiagenesisModule(WaterQualityModule wq)
        {
            iSMZ = 1;
            iICI = 1;
            iRST = 1;
            ISMTS = 1;
            SMTSDT = 24f;
            ISSDBIN = -12;
            DifT = .00000009f;

            // Each triple defaults to a set summing to 1, so CheckFractions reports nothing for a
            // fresh module.
            FNBc1 = .65f; FNBc2 = .25f; FNBc3 = .10f;
            FNBd1 = .65f; FNBd2 = .25f; FNBd3 = .10f;
            FNBg1 = .65f; FNBg2 = .25f; FNBg3 = .10f;

            FPBc1 = .65f; FPBc2 = .20f; FPBc3 = .15f;
            FPBd1 = .65f; FPBd2 = .20f; FPBd3 = .15f;
            FPBg1 = .65f; FPBg2 = .20f; FPBg3 = .15f;

            FCBc1 = .65f; FCBc2 = .20f; FCBc3 = .15f;
            FCBd1 = .65f; FCBd2 = .20f; FCBd3 = .15f;
            FCBg1 = .65f; FCBg2 = .20f; FCBg3 = .15f;

            // KPON3, KPOP3 and KPOC3 are not set here and remain zero.
            KPON1 = .012f; KPON2 = .0012f;
            KPOP1 = .009f; KPOP2 = .0012f;
            KPOC1 = .035f; KPOC2 = .0018f;

            ThKN1 = 1.100f; ThKN2 = 1.100f; ThKN3 = 1.000f;
            ThKP1 = 1.100f; ThKP2 = 1.100f; ThKP3 = 1.000f;
            ThKC1 = 1.100f; ThKC2 = 1.100f; ThKC3 = 1.000f;

            rM1 = .5f; rM2 = .5f;
            ThDd = 1.08f; ThDp = 1.117f;
            GPOCr = 100f;
            KMDp = 4f;
            KST = .01f;                                 // Calibrated default value        
            DpMIN = .000006f;
            O2BSc = 2;
            TDMBS = 2f;
            TCMBS = 2f;

            P1NH4 = 1f;
            P2NH4 = 1f;
            KMNH4 = .728f;
            KMNH4O2 = .37f;
            ThNH4 = 1.125f;
            ThNO3 = 1.08f;
            P2PO4 = 100f;
            DOcPO4 = 2f;

            P1H2S = 10f;
            P2H2S = 100f;
            KH2Sd1 = .2f;
            KH2Sp1 = .4f;
            ThH2S = 1.17f;
            KMH2S = 4f;

            KCH4 = .35f;                                // Calibrated default value  
            ThCH4 = 1.035f;
            cSHSCH = 1f;

            aO2C = 2.667f;
            aO2NO3 = 2.857f;
            aO2NH4 = 4.571f;

            KSi = .5f;                                  // Calibrated default value 
            ThSi = 1.1f;
            KMPSi = 50000;
            SiSat = 40;
            P2Si = 100f;
            DP1Si = 10f;
            DOcSi = 1f;
            DetFPSi = .1f;
            CBSt = 1f;
            GT = 20;

            // The dictionary must exist before InitializeHeaderArray, which clears it and adds to
            // it.
            header = new Dictionary<string, string>();
            model = wq?.Model;
            wqModule = wq;
            InitializeHeaderArray();
        }

        //Resize Arrays
        public void ResizeISMTSArrays(int ismts, int ntssmv)
        {
            // Sizes come from the ISMTS field, so that field must already hold the wanted count;
            // ntssmv only sets the second dimension of ICSMTS.
            ArrayResize.Resize1D(ref ISMTSI, ISMTS);
            ArrayResize.Resize1D(ref ISMTSJ, ISMTS);
            ArrayResize.Resize2D(ref ICSMTS, ISMTS, ntssmv);
        }

        /// <summary>
        /// Resize the arrays to the NSMZ dimension. In the case of SODmult, 
        /// set the default as 2.0 whenever the array is extended.
        /// </summary>
        /// <param name="nsmzNew"></param>
        public void ResizeNSMZArrays(int nsmzNew)
        {

            // The current length of IZ stands for the old zone count, and null counts as zero, so
            // the first call gives defaults to every index.
            int intArraysize = (IZ == null) ? 0 : IZ.Length;
            // Equal sizes skip the whole resize, so calling again with the same NSMZ never resets
            // values the user has edited.
            if (intArraysize != nsmzNew)
            {
                ArrayResize.Resize1D(ref FNRP1, nsmzNew);
                ArrayResize.Resize1D(ref FNRP2, nsmzNew);
                ArrayResize.Resize1D(ref FNRP3, nsmzNew);
                ArrayResize.Resize1D(ref FPRP1, nsmzNew);
                ArrayResize.Resize1D(ref FPRP2, nsmzNew);
                ArrayResize.Resize1D(ref FPRP3, nsmzNew);
                ArrayResize.Resize1D(ref FCRP1, nsmzNew);
                ArrayResize.Resize1D(ref FCRP2, nsmzNew);
                ArrayResize.Resize1D(ref FCRP3, nsmzNew);
                ArrayResize.Resize1D(ref IZ, nsmzNew);
                ArrayResize.Resize1D(ref W2, nsmzNew);
                ArrayResize.Resize1D(ref Hsed, nsmzNew);
                ArrayResize.Resize1D(ref Dd, nsmzNew);
                ArrayResize.Resize1D(ref Dp, nsmzNew);

                ArrayResize.Resize1D(ref KNH4, nsmzNew);
                ArrayResize.Resize1D(ref KNO31, nsmzNew);
                ArrayResize.Resize1D(ref KNO32, nsmzNew);
                ArrayResize.Resize1D(ref FCRP3, nsmzNew);

                ArrayResize.Resize1D(ref DP1PO4, nsmzNew);
                ArrayResize.Resize1D(ref SODmult, nsmzNew);
                // WQC47 keeps 7 substance slots and at least two time slots, matching the
                // two-entry BenTimes set up when no flux file exists. For example, nBenTimes 0 or
                // 1 gives 7 x 2 x nsmzNew, and nBenTimes 5 gives 7 x 5 x nsmzNew.
                if (nBenTimes < 2) ArrayResize.Resize3D(ref WQC47, 7, 2, nsmzNew);
                else ArrayResize.Resize3D(ref WQC47, 7, nBenTimes, nsmzNew);

                // Only indices from the old size upward get defaults. Growing from 2 to 4 zones
                // sets indices 2 and 3 and leaves 0 and 1 alone, and shrinking runs no iterations.
                for (int n = intArraysize; n < nsmzNew; n++)
                {
                    // A fraction triple is only defaulted when its three values add to zero, so a
                    // triple that already holds values at that index is left as it is.
                    if ((FNRP1 != null) && FNRP1[n] + FNRP2[n] + FNRP3[n] == 0)
                    {
                        FNRP1[n] = .1f;
                        FNRP2[n] = .8f;
                        FNRP3[n] = .1f;
                    }
                    if ((FPRP1 != null) && FPRP1[n] + FPRP2[n] + FPRP3[n] == 0)
                    {
                        FPRP1[n] = .1f;
                        FPRP2[n] = .7f;
                        FPRP3[n] = .2f;
                    }
                    if ((FCRP1 != null) && FCRP1[n] + FCRP2[n] + FCRP3[n] == 0)
                    {
                        FCRP1[n] = .1f;
                        FCRP2[n] = .8f;
                        FCRP3[n] = .1f;
                    }

                    // The remaining per-zone values are written for each new index without any
                    // check of their previous contents.
                    if (IZ != null) IZ[n] = 1;
                    if (Hsed != null) Hsed[n] = .1f;
                    if (W2 != null) W2[n] = .25f;
                    if (Dd != null) Dd[n] = .0005f;
                    if (Dp != null) Dp[n] = .00006f;

                    if (KNH4 != null) KNH4[n] = .131f;
                    if (KNO31 != null) KNO31[n] = .1f;
                    if (KNO32 != null) KNO32[n] = .25f;

                    if (DP1PO4 != null) DP1PO4[n] = 300f;
                    if (SODmult != null) SODmult[n] = 2f;
                }
            }
        }

        /// <summary>
        /// Intialize the header dictionary which stores the header comments from file IO.
        /// </summary>
        public void InitializeHeaderArray()
        {
            // Clearing first lets this run again after a load without leaving keys behind from a
            // previous file.
            header.Clear();
            header.Add("WQSD", "");

        }

        #region Create_or_Update_Output_Array
        /// <summary>
        /// Create the output data arrays and set default values.
        /// </summary>
        public virtual void UpdateCellIndices()
        {
            // Each per-cell array is passed by reference, with fill value zero, to the grid's
            // UpdateCellArray. The arrays are reached through model.WQModule.SD, so this acts on
            // the instance the water quality module holds, which need not be this one.
            Model mdl = model;
            mdl.Grid.UpdateCellArray(ref mdl.WQModule.SD.SD, 0f);
            mdl.Grid.UpdateCellArray(ref mdl.WQModule.SD.IBENMAP, 0);
            mdl.Grid.UpdateCellArray(ref mdl.WQModule.SD.XBENMUD, 0f);
            mdl.Grid.UpdateCellArray(ref mdl.WQModule.SD.WQSedZn, 0);

        }
        #endregion Create_or_Update_Output_Array

        /// <summary>
        /// Initialize the WQ/Sediment Diagenesis Arrays.
        /// </summary>
        public void Init_WCArrays()
        {
            // Array.Resize keeps existing XBENMUD values up to LC, but WQSedZn and SD are built
            // fresh, so earlier zone and initial-condition values are discarded.
            Array.Resize(ref XBENMUD, model.Grid.LC);
            WQSedZn = new int[model.Grid.LC];
            // 39 slots of LC cells, each cell a one-element array, matching the SD[slot][cell][0]
            // indexing used by the file methods.
            SD = new float[39][][];
            for (int k = 0; k < 39; k++)
            {
                SD[k] = new float[model.Grid.LC][];
                for (int l = 0; l < model.Grid.LC; l++)
                {
                    SD[k][l] = new float[1];
                }
            }
            // Every cell starts in sediment zone 1, the same value the zone reader falls back to.
            for (int l = 0; l < model.Grid.LC; l++)
            {
                WQSedZn[l] = 1;
            }
        }


        #region WQ_(.3D) Import_and_Export.
        /// <summary>
        /// Read in a WQ input file containing common WQ settings applied to all model cells.         
        /// </summary>
        /// <param name="fileName">The full path and file name to import.</param>
        /// <param name="iICI">Format of WQint input file format: 0=no file; 1=EEMS 8.5 (RAB number); 2=EEMS 10.X (column)</param>
        public void Read_WQ_DiagenICI(string fileName, int iICI)
        {

            long n;
            long cellCount = 0;
            int n1, n2, n3;
            string strFilename = Path.GetFileName(fileName);
            StreamReader s = null;
            char[] caCommentMarkers = Utilities.Comments;

            try
            {
                // A missing file or a format other than 1 or 2 drops iICI to 0 for this call only,
                // because the parameter hides the field. SD is still allocated below, but nothing
                // is read.
                if (!File.Exists(fileName) | iICI < 1 | iICI > 2)
                {
                    Console.WriteLine("No Initial Sediment WQ Conditions file available: " + strFilename);
                    iICI = 0;
                }
                if (iICI == 1)
                    Console.WriteLine("Reading Initial Sediment WQ Conditions using format for RAB Number");
                else if (iICI == 2)
                {
                    Console.WriteLine("Reading Initial Sediment WQ Conditions using column format");
                }

                string strLine = "";
                string[] strLineParts = null;
                // SD is built here the same way as in Init_WCArrays when absent, so later code can
                // index it even when no file is read.
                if (SD == null)
                {
                    SD = new float[39][][];
                    for (int k = 0; k < 39; k++)
                    {
                        SD[k] = new float[model.Grid.LC][];
                        for (int l = 0; l < model.Grid.LC; l++)
                        {
                            SD[k][l] = new float[1];
                        }
                    }
                }
                if (iICI == 0) return;
                strLine = "";
                // FileShare.ReadWrite lets the file open even while another handle has it open for
                // writing.
                s = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                // Skips blank lines and lines that start with a comment marker, so strLine ends on
                // the first data line.
                do
                {
                    strLine = s.ReadLine().Trim();
                } while (!s.EndOfStream && (string.IsNullOrEmpty(strLine) || caCommentMarkers.Contains(strLine[0])));
                // One pass per grid cell. strLine holds the line to parse now, and the next line
                // is read ahead before parsing, so a null from ReadLine at the end makes the null
                // check skip the remaining passes.
                for (int i = 0; i < model.Grid.Cells.Count; i++)
                {
                    if (strLine != null)
                    {
                        // Tokens are split on whitespace, commas or semicolons, so "1,2;3 4"
                        // yields four tokens.
                        strLineParts = Regex.Split(strLine.Trim(), "\\s+|,\\s*|;\\s*");
                        // A line whose first token is not an integer is taken as a column header
                        // and replaced by the next line.
                        if (!int.TryParse(strLineParts[0], out n3))
                        {
                            strLine = s.ReadLine();      // skip the header line ---- Note, this may not be perfect, but when closing the program, this error pops in some cases
                            if (strLine != null)
                                strLineParts = Regex.Split(strLine.Trim(), "\\s+|,\\s*|;\\s*");
                        }
                        strLine = s.ReadLine();

                        // An empty first token, as from a blank line, ends reading early.
                        if (strLineParts[0] == "") break;
                        else if (iICI == 1)                   // Sediment diagenesis values in RAB format
                        {
                            // RAB lines need at least 20 tokens: two grid indices and 18 values.
                            // Shorter lines are skipped and not counted.
                            if (strLineParts.Length >= 20)
                            {
                                n = 0;
                                n1 = Utilities.ParseInt(strLineParts[0]);
                                n2 = Utilities.ParseInt(strLineParts[1]);
                                // Lines whose indices match no grid cell are skipped and not
                                // counted.
                                Cell cell = model.Grid.Cell(n1, n2);
                                if (cell != null)
                                {
                                    if (iICI == 1)                       // Sediment diagenesis values in RAB format
                                    {
                                        cellCount++;
                                        n3 = cell.ID;
                                        for (n = 0; n < 9; n++)
                                            SD[n][n3 - 1][0] = Utilities.ParseFlt(strLineParts[n + 2], SD[n][n3 - 1][0]);
                                        // Tokens 11 to 19 fill slots 18, 19, 21, 23, 25, 28, 27,
                                        // 29 and 30 in that order, the same order
                                        // Create_WQ_DiagenICI writes them.
                                        SD[18][n3 - 1][0] = Utilities.ParseFlt(strLineParts[11], SD[18][n3 - 1][0]);
                                        SD[19][n3 - 1][0] = Utilities.ParseFlt(strLineParts[12], SD[19][n3 - 1][0]);
                                        SD[21][n3 - 1][0] = Utilities.ParseFlt(strLineParts[13], SD[21][n3 - 1][0]);
                                        SD[23][n3 - 1][0] = Utilities.ParseFlt(strLineParts[14], SD[23][n3 - 1][0]);
                                        SD[25][n3 - 1][0] = Utilities.ParseFlt(strLineParts[15], SD[25][n3 - 1][0]);
                                        SD[28][n3 - 1][0] = Utilities.ParseFlt(strLineParts[16], SD[28][n3 - 1][0]);
                                        SD[27][n3 - 1][0] = Utilities.ParseFlt(strLineParts[17], SD[27][n3 - 1][0]);
                                        SD[29][n3 - 1][0] = Utilities.ParseFlt(strLineParts[18], SD[29][n3 - 1][0]);
                                        SD[30][n3 - 1][0] = Utilities.ParseFlt(strLineParts[19], SD[30][n3 - 1][0]);
                                    }
                                }
                            }
                        }
                        else if (iICI == 2)           // column diagenesis sediment values
                        {
                            cellCount++;
                            // The column format stores cell ID plus one, and one is taken off here
                            // and again in the index. A written 6 gives n4 = 5 and stores into
                            // SD[..][4], which is cell ID 5. There is no token-count check, so a
                            // short line throws and reading ends in the catch.
                            int n4 = (Utilities.ParseInt(strLineParts[0])) - 1;
                            for (n = 0; n < 9; n++)
                                SD[n][n4 - 1][0] = Utilities.ParseFlt(strLineParts[n + 1], SD[n][n4 - 1][0]);
                            SD[18][n4 - 1][0] = Utilities.ParseFlt(strLineParts[10], SD[18][n4 - 1][0]);
                            SD[19][n4 - 1][0] = Utilities.ParseFlt(strLineParts[11], SD[19][n4 - 1][0]);
                            SD[21][n4 - 1][0] = Utilities.ParseFlt(strLineParts[12], SD[21][n4 - 1][0]);
                            SD[23][n4 - 1][0] = Utilities.ParseFlt(strLineParts[13], SD[23][n4 - 1][0]);
                            SD[25][n4 - 1][0] = Utilities.ParseFlt(strLineParts[14], SD[25][n4 - 1][0]);
                            SD[28][n4 - 1][0] = Utilities.ParseFlt(strLineParts[15], SD[28][n4 - 1][0]);
                            SD[27][n4 - 1][0] = Utilities.ParseFlt(strLineParts[16], SD[27][n4 - 1][0]);
                            SD[29][n4 - 1][0] = Utilities.ParseFlt(strLineParts[17], SD[29][n4 - 1][0]);
                            SD[30][n4 - 1][0] = Utilities.ParseFlt(strLineParts[18], SD[30][n4 - 1][0]);
                        }
                    }
                }
                // Only stored lines are counted, so skipped, unmatched or missing cells all lead
                // to this warning.
                if (cellCount != model.Grid.Cells.Count)
                {
                    Console.WriteLine("WARNING: inconsistencies found in the number of cells in the initial CONDITIONs file: " + strFilename);
                }

            }
            catch (Exception w)
            {
                // Any exception, such as a parse or index failure partway through the file, ends
                // reading; values already stored stay in SD.
                Console.WriteLine(Constants.ErrorPrefix + "in reading Sediment diagenesis model vaules for: " + strFilename + ": " + w.Message);
            }
            finally
            {
                // Runs on every path, including the early return for iICI 0, where s is still
                // null.
                if (s != null) s.Close();
            }
        }

        /// <summary>
        /// Write the initial sediment wq values to file. Order is: Row, Col CPON1, CPON2, CPON3, 
        /// CPOP1, CPOP2, CPOP3, CPOC1, CPOC2, CPOC3, C1NH4, C2NH4, C2NO3, C2PO4, C2H2S, CPSi, C2Si, CBSt, GT          
        /// </summary>
        /// <param name="strPath">The path to the output folder.</param>
        /// <param name="fileFormat">file format</param>
        public void Create_WQ_DiagenICI(string strPath, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Nothing is written without SD. The format comes from the iICI field, and a value
            // other than 1 or 2 writes no file at all.
            if (SD == null)
                return;

            int n = 0;
            StreamWriter s = null;

            try
            {
                if (iICI == 1)  //RAB number format
                {
                    Console.WriteLine("Writing Initial Sediment WQ Conditions using format for RAB Number");
                    s = new StreamWriter(Path.Combine(strPath, (EFDC_Files.strEFDC_S).ToLower()));

                    // EEMS85 gets a four-line comment header; other formats get a header naming
                    // the installer and version.
                    if ((fileFormat == Constants.InputFormat.EEMS85))
                    {
                        s.WriteLine("C Initial Sediment WQ Conditions File Created by EFDC_Explorer for: " + model.ProjectTitle);
                        s.WriteLine("C EFDC FILE");
                        s.WriteLine("C 406");
                        s.WriteLine("C");
                    }
                    else
                    {
                        s.WriteLine("C {0} Initial Sediment WQ Conditions File Created by EFDC_Explorer {1}", Installer.INSTALLERNAME, EFDC_Data.Version);
                        s.WriteLine("C Initial Sediment WQ Conditions File Created for: " + model.ProjectTitle);
                        s.WriteLine("C EE_VERSIONCFG 1");
                        s.WriteLine("C");
                    }

                    s.WriteLine("C  I   J        CPON1        CPON2        CPON3        CPOP1        CPOP2        CPOP3        CPOC1        CPOC2        CPOC3        C1NH4        C2NH4        C2NO3        C2PO4        C2H2S        CPSi         C2Si         CBST         GT",
                        new object[] { "C", "c", "H", "h", "H", "h", "H", "h", "H", "h", "H", "h", "H", "h", "H", "h", "h", "h", "h", "h" });
                    for (int J = 0; J < model.Grid.JC; J++)
                    {
                        for (int I = 0; I < model.Grid.IC; I++)
                        {
                            Cell cell = model.Grid.Cell(I, J);        // this is a WQ cell
                            if (cell != null && cell.IsActive)
                            {
                                s.Write("{0, 4}{1, 4}", I, J);                          // item # (and assume that the writing order is the order that the wq model uses in reading the values in
                                n = cell.ID;
                                for (int k = 0; k < 9; k++)
                                {
                                    s.Write("{0, 13:g5}", SD[k][n - 1][0]);
                                }
                                // Slots 18 to 30 follow the C1NH4 to GT header columns; slot 28 is
                                // written before 27, matching the reader.
                                s.Write("{0, 13:g5}", SD[18][n - 1][0]);
                                s.Write("{0, 13:g5}", SD[19][n - 1][0]);
                                s.Write("{0, 13:g5}", SD[21][n - 1][0]);
                                s.Write("{0, 13:g5}", SD[23][n - 1][0]);
                                s.Write("{0, 13:g5}", SD[25][n - 1][0]);
                                s.Write("{0, 13:g5}", SD[28][n - 1][0]);
                                s.Write("{0, 13:g5}", SD[27][n - 1][0]);
                                s.Write("{0, 13:g5}", SD[29][n - 1][0]);
                                s.WriteLine("{0, 13:g5}", SD[30][n - 1][0]);
                            }
                        }
                    }
                    // Closing marker line after the last cell.
                    s.WriteLine("C  -999 ");
                }
                else if (iICI == 2)       //column format
                {
                    Console.WriteLine("Writing Initial Sediment WQ Conditions using column format");
                    s = new StreamWriter(Path.Combine(strPath, (EFDC_Files.strEFDC_S).ToLower()));

                    if ((fileFormat == Constants.InputFormat.EEMS85))
                    {
                        s.WriteLine("C COLUMN FORMAT");
                        s.WriteLine("{0} {1, -11}{2, 13}{3, 13}{4, 13}{5, 13}{6, 13}{7, 13}{8, 13}{9, 13}{10, 13}{11, 13}{12, 13}{13, 13}{14, 13}{15, 13}{16, 13}{17, 13}{18, 13}{19, 13}", new object[] { "C", "CellID", "CPON1", "CPON2", "CPON3", "CPOP1", "CPOP2", "CPOP3", "CPOC1", "CPOC2", "CPOC3", "C1NH4", "C2NH4", "C2NO3", "C2PO4", "C2H2S", "CPSi", "C2Si", "CBST", "GT" });
                    }
                    else
                    {
                        s.WriteLine("epcEFDC 3 0 0 0 0 {0} EE Sed Diag. Vars File created by EFDC_Explorer {1}", Installer.INSTALLERNAME, EFDC_Data.Version);
                        s.WriteLine("C {0, -11}{1, 13}{2, 13}{3, 13}{4, 13}{5, 13}{6, 13}{7, 13}{8, 13}{9, 13}{10, 13}{11, 13}{12, 13}{13, 13}{14, 13}{15, 13}{16, 13}{17, 13}{18, 13}", new object[] { "CellID", "CPON1", "CPON2", "CPON3", "CPOP1", "CPOP2", "CPOP3", "CPOC1", "CPOC2", "CPOC3", "C1NH4", "C2NH4", "C2NO3", "C2PO4", "C2H2S", "CPSi", "C2Si", "CBST", "GT" });
                    }

                    // Column format writes every non-null cell, active or not, keyed by cell ID
                    // plus one, which Read_WQ_DiagenICI turns back into ID minus one.
                    foreach (Cell cell in model.Grid.Cells)
                    {
                        if (cell != null)
                        {
                            n = cell.ID;
                            s.Write("{0, 6}", (n + 1));                  // item # (still need a for coordinates to be consistent with grid format indexing)
                            for (int k = 0; k < 9; k++)
                            {
                                s.Write("{0, 13:g5}", SD[k][n - 1][0]);
                            }
                            s.Write("{0, 13:g5}", SD[18][n - 1][0]);
                            s.Write("{0, 13:g5}", SD[19][n - 1][0]);
                            s.Write("{0, 13:g5}", SD[21][n - 1][0]);
                            s.Write("{0, 13:g5}", SD[23][n - 1][0]);
                            s.Write("{0, 13:g5}", SD[25][n - 1][0]);
                            s.Write("{0, 13:g5}", SD[28][n - 1][0]);
                            s.Write("{0, 13:g5}", SD[27][n - 1][0]);
                            s.Write("{0, 13:g5}", SD[29][n - 1][0]);
                            s.WriteLine("{0, 13:g5}", SD[30][n - 1][0]);
                        }
                    }
                }
            }
            catch (Exception w)
            {
                Console.WriteLine(Constants.ErrorPrefix + "in writing Sediment diagenesis model vaules: " + w.Message);
            }
            finally
            {
                if (s != null) s.Close();
            }
        }

        /// <summary>
        /// Returns cached output times. They are read from the SD time-series file in the work
        /// folder on the first call or when forced is true. A missing file caches null, and because
        /// null is not treated as loaded, the next call tries the file again.
        /// </summary>
        public double[] GetSDTimes(bool forced = false)
        {
            if ((m_sdTimes == null) | forced)
            {
                string filePath = Path.Combine(model.WorkPath, EE_Types.SD_TSR_FILE);
                if (File.Exists(filePath))
                {
                    OutputSD output = model.Results.OutputSD;
                    output.Open(filePath, false);
                    try
                    {
                        m_sdTimes = output.ReadTimes(true);
                    }
                    finally
                    {
                        // Close runs even when ReadTimes throws, but the exception still reaches
                        // the caller.
                        output.Close();
                    }
                }
                else
                    m_sdTimes = null;
            }

            return m_sdTimes;
        }
        /// <summary>
        /// Cache shared by GetSDTimes, SDTimeIndex and SDTime; only GetSDTimes fills it.
        /// </summary>
        protected double[] m_sdTimes;

        /// <summary>
        /// Return the interpolated time index of the given value from the specified source file
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public int SDTimeIndex(double time)
        {
            // Uses the cache directly, so GetSDTimes must have run before a lookup can find
            // anything.
            return model.Results.FindTime(m_sdTimes, time, model.Manager.TimeArray.Tolerance);
        }

        /// <summary>
        /// Convenience method to keep from having to retreive the array from the EFDC_Files instance each time
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double SDTime(int index)
        {
            // Null, empty or an index past the end gives 0 instead of throwing; with three times,
            // index 3 returns 0.
            if ((m_sdTimes == null) || (m_sdTimes.Length == 0) || (index >= m_sdTimes.Length))
                return 0d;
            return m_sdTimes[index];
        }


        /// <summary>
        /// Returns the flux for the specified parameter, time and cell set
        /// </summary>
        /// <param name="parId"></param>
        /// <param name="time"></param>
        /// <param name="cellIdx"></param>
        /// <returns></returns>
        public float[] GetFlux(Parameters parId, double time, int[] cellIdx = null)
        {
            // IWQBEN 0 uses the single static table entry and 2 uses the time-varying zone blend;
            // any other value returns null.
            Model mdl = model;
            if (mdl.WQModule.IWQBEN == 0)
                return GetFluxIC0(parId, cellIdx);
            else if (mdl.WQModule.IWQBEN == 2)
                return GetFluxIC2(parId, time, cellIdx);
            return null;
        }

        /// <summary>
        /// Returns one value per requested cell, or per LC cell when cellIdx is null. Every entry
        /// is the same: the time-slot-0, zone-0 value of the substance slot for parId, with -999
        /// turned into NaN. Slot map: SOD 5, COD 4, SAD 3, NO3 2, NH4 1, PO4 0. Any other parameter
        /// yields an array of zeros.
        /// </summary>
        public float[] GetFluxIC0(Parameters parId, int[] cellIdx = null)
        {
            if (WQC47 == null)
                return null;

            int count = (cellIdx == null) ? model.Grid.LC : cellIdx.Length;
            float[] values = new float[count];

            switch (parId)
            {
                case Parameters.SF_SOD:
                    for (int s = 0; s < count; s++)
                        values[s] = (WQC47[5, 0, 0] == -999f) ? float.NaN : WQC47[5, 0, 0];
                    break;
                case Parameters.SF_COD:
                    for (int s = 0; s < count; s++)
                        values[s] = (WQC47[4, 0, 0] == -999f) ? float.NaN : WQC47[4, 0, 0];
                    break;
                case Parameters.SF_SAD:
                    for (int s = 0; s < count; s++)
                        values[s] = (WQC47[3, 0, 0] == -999f) ? float.NaN : WQC47[3, 0, 0];
                    break;
                case Parameters.SF_NO3:
                    for (int s = 0; s < count; s++)
                        values[s] = (WQC47[2, 0, 0] == -999f) ? float.NaN : WQC47[2, 0, 0];
                    break;
                case Parameters.SF_NH4:
                    for (int s = 0; s < count; s++)
                        values[s] = (WQC47[1, 0, 0] == -999f) ? float.NaN : WQC47[1, 0, 0];
                    break;
                case Parameters.SF_PO4:
                    for (int s = 0; s < count; s++)
                        values[s] = (WQC47[0, 0, 0] == -999f) ? float.NaN : WQC47[0, 0, 0];
                    break;
                default:
                    break;
            }

            return values;

        }

        /// <summary>
        /// Blends per-cell fluxes from two zone tables: the cell's mud zone IBENMAP[0] and sand
        /// zone IBENMAP[1], weighted by XBENMUD as a percentage, at the last BenTimes entry before
        /// the requested time. IBENMAP, XBENMUD and WQC47 must be allocated. cellIdx entries are
        /// 0-based cell positions, and null means all LC cells.
        /// </summary>
        public float[] GetFluxIC2(Parameters parId, double time, int[] cellIdx = null)
        {

            int count = (cellIdx == null) ? model.Grid.LC : cellIdx.Length;
            float[] values = new float[count];
            float x;
            int m1, m2, m;

            // check for errors in indexing benthos maps
            for (int s = 0; s < count; s++)
            {
                int n = (cellIdx == null) ? s : cellIdx[s];
                if (IBENMAP[0][n] < 0 || IBENMAP[0][n] > model.WQModule.NSMZ)
                    IBENMAP[0][n] = 1;
                if (IBENMAP[1][n] < 0 || IBENMAP[1][n] > model.WQModule.NSMZ)
                    IBENMAP[1][n] = 1;
            }


            m = 0;
            if (BenTimes != null)
            {
                // Stops at the first time at or after the requested one, then steps back one. With
                // BenTimes 0, 10, 20: time 15 stops at 2 and uses slot 1, and time 10 stops at 1
                // and uses slot 0. Time 25 runs to 3 and uses slot 2, and time 0 or earlier gives
                // -1, raised to 0 below.
                for (; m < BenTimes.Length; m++)
                {
                    if (time <= BenTimes[m]) break;
                }

                m -= 1;                                      // index of the last time before the requested time
            }

            // Also covers a null BenTimes, which leaves m at 0.
            if (m < 0) m = 0;

            switch (parId)
            {
                // Mud, Sand and PercentMud return the stored map values as floats and ignore time.
                case Parameters.SF_Mud:
                    for (int s = 0; s < count; s++)
                    {                                  // this is slightly different in that it is static cell values rather than files
                        int n = (cellIdx == null) ? s : cellIdx[s];
                        values[s] = IBENMAP[0][n];
                    }
                    break;
                case Parameters.SF_Sand:
                    for (int s = 0; s < count; s++)
                    {
                        int n = (cellIdx == null) ? s : cellIdx[s];
                        values[s] = IBENMAP[1][n];
                    }
                    break;
                case Parameters.SF_PercentMud:
                    for (int s = 0; s < count; s++)
                    {
                        int n = (cellIdx == null) ? s : cellIdx[s];
                        values[s] = XBENMUD[n];
                    }
                    break;
                case Parameters.SF_SOD:
                    for (int s = 0; s < count; s++)
                    {
                        int n = (cellIdx == null) ? s : cellIdx[s];
                        // XBENMUD 30 with mud zone 2 and sand zone 1 gives 0.3 * WQC47[5, m, 1] +
                        // 0.7 * WQC47[5, m, 0]; at 100 percent mud only the mud zone counts.
                        x = XBENMUD[n] / 100;
                        m1 = (IBENMAP[0][n] >= 1) ? IBENMAP[0][n] - 1 : 0;
                        m2 = (IBENMAP[1][n] >= 1) ? IBENMAP[1][n] - 1 : 0;
                        values[s] = x * WQC47[5, m, m1] + (1f - x) * WQC47[5, m, m2];
                    }
                    break;
                case Parameters.SF_COD:
                    for (int s = 0; s < count; s++)
                    {
                        int n = (cellIdx == null) ? s : cellIdx[s];
                        // Same mud/sand blend as SOD, on substance slot 4.
                        x = XBENMUD[n] / 100;
                        m1 = (IBENMAP[0][n] >= 1) ? IBENMAP[0][n] - 1 : 0;
                        m2 = (IBENMAP[1][n] >= 1) ? IBENMAP[1][n] - 1 : 0;
                        values[s] = x * WQC47[4, m, m1] + (1f - x) * WQC47[4, m, m2];
                    }
                    break;
                case Parameters.SF_SAD:
                    for (int s = 0; s < count; s++)
                    {
                        int n = (cellIdx == null) ? s : cellIdx[s];
                        // Same blend on slot 3.
                        x = XBENMUD[n] / 100;
                        m1 = (IBENMAP[0][n] >= 1) ? IBENMAP[0][n] - 1 : 0;
                        m2 = (IBENMAP[1][n] >= 1) ? IBENMAP[1][n] - 1 : 0;
                        values[s] = x * WQC47[3, m, m1] + (1f - x) * WQC47[3, m, m2];
                    }
                    break;
                case Parameters.SF_NO3:
                    for (int s = 0; s < count; s++)
                    {
                        int n = (cellIdx == null) ? s : cellIdx[s];
                        // Same blend on slot 2.
                        x = XBENMUD[n] / 100;
                        m1 = (IBENMAP[0][n] >= 1) ? IBENMAP[0][n] - 1 : 0;
                        m2 = (IBENMAP[1][n] >= 1) ? IBENMAP[1][n] - 1 : 0;
                        values[s] = x * WQC47[2, m, m1] + (1f - x) * WQC47[2, m, m2];
                    }
                    break;
                case Parameters.SF_NH4:
                    for (int s = 0; s < count; s++)
                    {
                        int n = (cellIdx == null) ? s : cellIdx[s];
                        // Same blend on slot 1.
                        x = XBENMUD[n] / 100;
                        m1 = (IBENMAP[0][n] >= 1) ? IBENMAP[0][n] - 1 : 0;
                        m2 = (IBENMAP[1][n] >= 1) ? IBENMAP[1][n] - 1 : 0;
                        values[s] = x * WQC47[1, m, m1] + (1f - x) * WQC47[1, m, m2];
                    }
                    break;
                case Parameters.SF_PO4:
                    for (int s = 0; s < count; s++)
                    {
                        int n = (cellIdx == null) ? s : cellIdx[s];
                        // Same blend on slot 0.
                        x = XBENMUD[n] / 100;
                        m1 = (IBENMAP[0][n] >= 1) ? IBENMAP[0][n] - 1 : 0;
                        m2 = (IBENMAP[1][n] >= 1) ? IBENMAP[1][n] - 1 : 0;
                        values[s] = x * WQC47[0, m, m1] + (1f - x) * WQC47[0, m, m2];
                    }
                    break;
                // Other parameters leave the array at zeros.
                default:
                    break;
            }

            return values;

        }

        #endregion
        /// <summary>
        /// Accepts sums from 0.9999 to 1.0001. Outside that range, the label goes to the console
        /// when reading a file and to builder otherwise. builder is only used in the second case,
        /// so it may be null when isReadFile is true.
        /// </summary>
        private void CheckFractionSum(double sum, StringWriter builder, string label, bool isReadFile)
        {
            if (sum < .9999 | sum > 1.0001)
            {
                if (isReadFile) Console.WriteLine("Assignment of Non Corrected Reactivity Fractions in Reactivity Group: " + label);
                else builder.WriteLine(label);
            }
        }

        /// <summary>
        /// Check whether fractions sum to 1
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="group"></param>
        /// <param name="isReadFile"></param>
        public void CheckFractions(StringWriter builder, int group = 0, bool isReadFile = false)
        {
            // Check the fraction assignments and sum to 1.0
            CheckFractionSum(FNBc1 + FNBc2 + FNBc3, builder, "FNBC1+FNBC2+FNBC3", isReadFile);
            CheckFractionSum(FNBd1 + FNBd2 + FNBd3, builder, "FNBD1+FNBD2+FNBD3", isReadFile);
            CheckFractionSum(FNBg1 + FNBg2 + FNBg3, builder, "FNBG1+FNBG2+FNBG3", isReadFile);
            // The FPB triples are checked only when IWQTS is at least 1.
            if (wqModule.IWQTS >= 1)
            {
                CheckFractionSum(FPBc1 + FPBc2 + FPBc3, builder, "FPBC1+FPBC2+FPBC3", isReadFile);
                CheckFractionSum(FPBd1 + FPBd2 + FPBd3, builder, "FPBD1+FPBD2+FPBD3", isReadFile);
                CheckFractionSum(FPBg1 + FPBg2 + FPBg3, builder, "FPBG1+FPBG2+FPBG3", isReadFile);
            }
            CheckFractionSum(FCBc1 + FCBc2 + FCBc3, builder, "FCBC1+FCBC2+FCBC3", isReadFile);
            CheckFractionSum(FCBd1 + FCBd2 + FCBd3, builder, "FCBD1+FCBD2+FCBD3", isReadFile);
            CheckFractionSum(FCBg1 + FCBg2 + FCBg3, builder, "FCBG1+FCBG2+FCBG3", isReadFile);
            // Checks per-zone triples for every zone up to model.WQModule.NSMZ, so the FxRP arrays
            // must be at least that long. Labels carry no zone number, so two failing zones give
            // the same label twice.
            for (int k = 0; k < model.WQModule.NSMZ; k++)
            {
                CheckFractionSum(FNRP1[k] + FNRP2[k] + FNRP3[k], builder, "FNRP1+FNRP2+FNRP3", isReadFile);
                CheckFractionSum(FPRP1[k] + FPRP2[k] + FPRP3[k], builder, "FPRP1+FPRP2+FPRP3", isReadFile);
                CheckFractionSum(FCRP1[k] + FCRP2[k] + FCRP3[k], builder, "FCRP1+FCRP2+FCRP3", isReadFile);
            }

        }

        /// <summary>
        /// Read in a WQ input file containing WQ settings applied on a cell-by-cell basis.
        /// Currently, only the WQZ settings are applied. This is a .DZG file.
        /// </summary>
        /// <param name="strPath">The path to the input folder.</param>
        public void Read_WQ_DiagenZones(string strPath)
        {
            string strFilename = Path.Combine(strPath, EFDC_Files.strEFDC_DZG);
            long n, m;
            long cellCount = 0;

            // Without a zone file, NWQZ is set to 1 and WQSedZn keeps its current contents.
            if (!File.Exists(strFilename))
            {
                Console.WriteLine("No SedZones file available: " + Path.GetFileName(strFilename));
                wqModule.NWQZ = 1;
                return;
            }

            long n1;
            int n2, n3;
            string strLine = "";

            Console.WriteLine("Reading in Sediment Zones configuration file");
            try
            {
                string[] strLineParts;
                StreamReader s = new StreamReader(new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                try
                {
                    do
                    {
                        strLine = s.ReadLine().Trim();
                    } while (!s.EndOfStream && (string.IsNullOrEmpty(strLine) || Utilities.Comments.Contains(strLine[0])));

                    // WQSedZn is rebuilt with IC*JC entries, all starting at 0, replacing any
                    // LC-sized array from Init_WCArrays.
                    n = model.Grid.IC * model.Grid.JC;
                    WQSedZn = new int[n];
                    // Reads at most IC*JC lines. The first pass reuses the data line found by the
                    // skip loop, and later passes read a fresh line.
                    for (m = 0L; m < n; m++)
                    {                                       // Initial WQ Conditions for JQ < LA
                        if (s.EndOfStream) break;

                        if (m > 0)
                            strLine = s.ReadLine();
                        strLineParts = Regex.Split(strLine.Trim(), "\\s+|,\\s*|;\\s*");
                        if (strLineParts.Length >= 2)
                        {
                            n2 = Utilities.ParseInt(strLineParts[0]);
                            n3 = Utilities.ParseInt(strLineParts[1]);
                            Cell cell = model.Grid.Cell(n2, n3);
                            if (cell != null)
                            {
                                cellCount++;
                                n1 = cell.ID;
                                // Cell IDs are 1-based, stored at ID minus one, and must fit the
                                // new array.
                                if ((n1 > 0L) && (n1 <= n))
                                {
                                    // The zone column is optional; a line with only the two
                                    // indices leaves 0, which the range check below turns into
                                    // zone 1.
                                    if (strLineParts.Length > 2)
                                        WQSedZn[n1 - 1] = Utilities.ParseInt(strLineParts[2], WQSedZn[n1 - 1]);
                                    // Zones outside 1..NSMZ fall back to 1; zone 7 with NSMZ 5
                                    // becomes 1.
                                    if ((WQSedZn[n1 - 1] < 1) || (WQSedZn[n1 - 1] > wqModule.NSMZ))
                                    {
                                        WQSedZn[n1 - 1] = 1;
                                    }
                                }
                            }
                        }
                    }
                    if (cellCount != model.Grid.Cells.Count)
                    {
                        Console.WriteLine("WARNING: inconsistencies found in the number of cells in the water quality zone configuration file: " + strFilename);
                    }
                }
                catch (Exception ex)
                {
                    // The inner catch reports parse and index errors after the file opened; the
                    // outer catch handles a failure to open it.
                    Console.WriteLine(Constants.ErrorPrefix + ex.Message);
                }
                finally { s.Dispose(); }
            }
            catch (Exception ex2)
            {
                CommonLib.ShowReadWriteFileError(strFilename, ex2);
            }
        }

        /// <summary>
        /// Write the sediment zones configuration to file. Order is: Row, Col Zone,          
        /// </summary>
        /// <param name="strPath">The path to the output folder.</param>
        /// <param name="fileFormat">The EFDC_Explorer input format</param>
        public void Create_WQ_DiagenZones(string strPath, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Nothing is written while WQSedZn is null.
            if (WQSedZn == null) return;

            string strFilename = Path.Combine(strPath, (EFDC_Files.strEFDC_DZG));
            Console.WriteLine("Writing Sediment Zones configuration file");
            try
            {
                int n;
                StreamWriter s = new StreamWriter(Utilities.LowerFileName(strFilename));

                try
                {
                    if ((fileFormat == Constants.InputFormat.EEMS85))
                    {
                        s.WriteLine("C Sediment Zones Configuration File created by EFDC_Explorer for: " + model.ProjectTitle);
                        s.WriteLine("C EFDC FILE");
                        s.WriteLine("C 406");
                        s.WriteLine("C");
                    }
                    else
                    {
                        s.WriteLine("epcEFDC 3 0 0 0 0 {0} Sed Diag. Zone Config File created by EFDC_Explorer {1}", Installer.INSTALLERNAME, EFDC_Data.Version);
                        s.WriteLine("C Sediment Zones Configuration File Created for: " + model.ProjectTitle);
                        s.WriteLine("C EE_VERSIONCFG 1");
                        s.WriteLine("C");
                    }

                    // Writes only active cells, as column, row and zone, the token order the
                    // reader parses; WQSedZn needs an entry at each such cell's ID minus one.
                    foreach (Cell cell in model.Grid.Cells)
                    {
                        if (cell.IsActive)
                        {
                            n = cell.ID;
                            s.WriteLine("{0, 4}{1, 4}{2, 5}", new object[]
                            {
                        cell.Col,
                        cell.Row,
                        WQSedZn[n - 1]
                            });
                        }
                    }
                    // Closed here and disposed again in finally; disposing an already closed
                    // StreamWriter has no further effect.
                    s.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(Constants.ErrorPrefix + ex.Message);
                }
                finally { s.Dispose(); }
            }
            catch (Exception ex2)
            {
                CommonLib.ShowReadWriteFileError(strFilename, ex2);
            }
        }

        /// <summary>
        /// Read in a WQ input file with sediment diagenesis benthic flux data. 
        /// </summary>
        /// <param name="strPath">The path to the WQ input file</param>
        public void Read_WQ_BENFLX(WaterQualityModule wq, string strPath, ref string sProb_EFDC)
        {
            int n, b, m1;
            float[,] xNH4, xNO3, xH2S, xSTHG, xCOD, xPO4;
            double dTime = 0;
            string strFilename = Path.Combine(strPath, (EFDC_Files.strEFDC_QFLUX));
            List<string> strHeader = new List<string>();

            // Falls back to the file name held in wq.WQC51[5] when the fixed-name flux file is
            // absent.
            if (!File.Exists(strFilename))                    // no .QFL file, check for .QFL that was used
                strFilename = Path.Combine(strPath, wq.WQC51[5]);

            // With no flux file, IWQAGR is cleared and BenTimes gets the simulation start and end
            // as its first two entries. nBenTimes is raised to 2 if smaller, and a larger previous
            // count keeps its extra entries.
            if (!File.Exists(strFilename))
            {
                Console.WriteLine("No Sediment_flux_file file available: " + Path.GetFileName(strFilename));
                wqModule.IWQAGR = 0;
                if (nBenTimes < 2) nBenTimes = 2;
                Array.Resize(ref BenTimes, nBenTimes);
                BenTimes[0] = model.Timing.TBEGIN;
                BenTimes[1] = model.Timing.TEND;
                return;
            }

            int n9 = 0;

            Console.WriteLine("Reading in Sediment Boundary Condition file");
            string strLine = "";
            try
            {
                string[] strLineParts;
                StreamReader s = new StreamReader(new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                try
                {
                    // Every line read here goes into strHeader, including the first data line that
                    // ends the loop; that last one is removed before the header is stored.
                    do
                    {
                        strLine = s.ReadLine();
                        strHeader.Add(strLine);
                        strLine = strLine.Trim();

                    } while (!s.EndOfStream && (string.IsNullOrEmpty(strLine) || Utilities.Comments.Contains(strLine[0])));

                    // Counting restarts at zero, and BenTimes grows by one entry per time block
                    // read.
                    nBenTimes = 0;
                    Array.Resize(ref BenTimes, nBenTimes + 1);
                    strLineParts = Regex.Split(strLine.Trim(), "\\s+|,\\s*|;\\s*");             // first line contains NSMZ cols
                    // The first data line gives the zone count, stored into wqModule.NSMZ and used
                    // as the number of zone lines per block.
                    n = Utilities.ParseInt(strLineParts[0]);
                    wqModule.NSMZ = n;
                    // Temporary tables are indexed [zone, time] and are resized to n zones before
                    // each block.
                    xPO4 = new float[n + 1, nBenTimes + 1];
                    xNH4 = new float[n + 1, nBenTimes + 1];
                    xNO3 = new float[n + 1, nBenTimes + 1];
                    xH2S = new float[n + 1, nBenTimes + 1];
                    xSTHG = new float[n + 1, nBenTimes + 1];
                    xCOD = new float[n + 1, nBenTimes + 1];

                    // Each block is one time line followed by up to n zone lines.
                    while (!s.EndOfStream)
                    {
                        strLine = s.ReadLine();
                        strLineParts = Regex.Split(strLine.Trim(), "\\s+|,\\s*|;\\s*");         // next line is time (in decimal days)
                        // Only the first token of the time line is used.
                        dTime = Utilities.ParseDbl(strLineParts[0]);
                        Array.Resize(ref BenTimes, nBenTimes + 1);
                        BenTimes[nBenTimes] = dTime;

                        ArrayResize.Resize2D(ref xPO4, n, nBenTimes + 1);
                        ArrayResize.Resize2D(ref xNH4, n, nBenTimes + 1);
                        ArrayResize.Resize2D(ref xNO3, n, nBenTimes + 1);
                        ArrayResize.Resize2D(ref xH2S, n, nBenTimes + 1);
                        ArrayResize.Resize2D(ref xSTHG, n, nBenTimes + 1);
                        ArrayResize.Resize2D(ref xCOD, n, nBenTimes + 1);

                        // A zone line carries the zone number first, then six values. A zone
                        // outside 1..n is skipped, and a block cut short by end of file leaves its
                        // remaining zones unfilled for that time.
                        for (b = 0; b < n; b++)
                        {
                            if (s.EndOfStream) break;

                            strLine = s.ReadLine();
                            strLineParts = Regex.Split(strLine.Trim(), "\\s+|,\\s*|;\\s*");      // then many lines each w/ mud zone, PO4P, NH4F, NO3F, H2SF, STHGF and CODF
                            n9 = Utilities.ParseInt(strLineParts[0]);
                            if (n9 > 0 && n9 <= n)
                            {
                                // Each value passes its current table entry as the second argument
                                // of ParseFlt.
                                xPO4[n9 - 1, nBenTimes] = Utilities.ParseFlt(strLineParts[1], xPO4[n9 - 1, nBenTimes]);
                                xNH4[n9 - 1, nBenTimes] = Utilities.ParseFlt(strLineParts[2], xNH4[n9 - 1, nBenTimes]);
                                xNO3[n9 - 1, nBenTimes] = Utilities.ParseFlt(strLineParts[3], xNO3[n9 - 1, nBenTimes]);
                                xH2S[n9 - 1, nBenTimes] = Utilities.ParseFlt(strLineParts[4], xH2S[n9 - 1, nBenTimes]);
                                xSTHG[n9 - 1, nBenTimes] = Utilities.ParseFlt(strLineParts[5], xSTHG[n9 - 1, nBenTimes]);
                                xCOD[n9 - 1, nBenTimes] = Utilities.ParseFlt(strLineParts[6], xCOD[n9 - 1, nBenTimes]);
                            }
                        }
                        // Counted after the block, so nBenTimes equals the number of time blocks
                        // read.
                        nBenTimes++;
                    }

                    if (nBenTimes > 0)
                    {
                        // If the last time is before TEND, an extra time at TEND repeats the last
                        // block's values and a warning is appended to sProb_EFDC. Times 0 and 100
                        // with TEND 365 give BenTimes 0, 100, 365 and nBenTimes 3.
                        if (BenTimes[nBenTimes - 1] < model.Timing.TEND)
                        {                  // WARN THAT LAST TIME Iin the .WQ4 file is less than the simulation end time: add final time with last value
                            sProb_EFDC = sProb_EFDC + "\n" + "WARNING: WQ sediment was fulxes changed at last time (IBFTIM)";

                            Array.Resize(ref BenTimes, nBenTimes + 1);
                            BenTimes[nBenTimes] = model.Timing.TEND;

                            ArrayResize.Resize2D(ref xPO4, n, nBenTimes + 1);
                            ArrayResize.Resize2D(ref xNH4, n, nBenTimes + 1);
                            ArrayResize.Resize2D(ref xNO3, n, nBenTimes + 1);
                            ArrayResize.Resize2D(ref xH2S, n, nBenTimes + 1);
                            ArrayResize.Resize2D(ref xSTHG, n, nBenTimes + 1);
                            ArrayResize.Resize2D(ref xCOD, n, nBenTimes + 1);

                            for (b = 0; b < n; b++)
                            {
                                xPO4[b, nBenTimes] = xPO4[b, nBenTimes - 1];
                                xNH4[b, nBenTimes] = xNH4[b, nBenTimes - 1];
                                xNO3[b, nBenTimes] = xNO3[b, nBenTimes - 1];
                                xH2S[b, nBenTimes] = xH2S[b, nBenTimes - 1];
                                xSTHG[b, nBenTimes] = xSTHG[b, nBenTimes - 1];
                                xCOD[b, nBenTimes] = xCOD[b, nBenTimes - 1];
                            }
                            nBenTimes++;
                        }

                        // WQC47 becomes 7 x nBenTimes x NSMZ. Slots 0 to 5 take the six file
                        // columns in file order, and slot 6 takes STEMFAC for every time and zone.
                        ArrayResize.Resize3D(ref WQC47, 7, nBenTimes, n);
                        for (m1 = 0; m1 < nBenTimes; m1++)                             // update WQC47 for all units along the nBenTimes dimensions... assign only units = 1 for each mud zone
                        {
                            for (b = 0; b < n; b++)
                            {
                                WQC47[0, m1, b] = xPO4[b, m1];
                                WQC47[1, m1, b] = xNH4[b, m1];
                                WQC47[2, m1, b] = xNO3[b, m1];
                                WQC47[3, m1, b] = xH2S[b, m1];
                                WQC47[4, m1, b] = xSTHG[b, m1];
                                WQC47[5, m1, b] = xCOD[b, m1];
                                WQC47[6, m1, b] = wqModule.STEMFAC;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors after the file opened are reported here; WQC47 is only rebuilt when
                    // the read loop finishes.
                    Console.WriteLine(Constants.ErrorPrefix + ex.Message);
                }
                finally { s.Dispose(); }

                // Removing the last entry drops the first data line and keeps the comment lines
                // above it.
                if (strHeader.Count > 0)
                {
                    strHeader.RemoveAt(strHeader.Count - 1);
                    header["SDFluxesHeaderKey"] = string.Join(Environment.NewLine, strHeader.ToArray());
                }
            }
            catch (Exception ex2) { CommonLib.ShowReadWriteFileError(strFilename, ex2); }
        }

        /// <summary>
        /// Write the sediment benthic flux data to file. See EFDC User Manual for file structure.
        /// </summary>
        /// <param name="strPath">The file path to the output folder</param>
        /// <param name="fileFormat">The file version format to use in outputting the file (EEMS85 or EEMS10)</param>
        public void Create_WQ_BENFLX(string strPath, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {

            // Writes the layout Read_WQ_BENFLX reads: the zone count, then per time a time line
            // and NSMZ zone lines. WQC47 must hold at least nBenTimes time slots and NSMZ zones.
            string strFilename = Path.Combine(strPath, (EFDC_Files.strEFDC_QFLUX));
            try
            {
                Console.WriteLine("Writing Sediment Boundary Condition file");
                using (StreamWriter s = new StreamWriter(Utilities.LowerFileName(strFilename)))
                {
                    if ((fileFormat == Constants.InputFormat.EEMS85))
                    {
                        string fluxHeader;
                        // A stored header is reused only when it is longer than
                        // Constants.HeaderLengthCheck; otherwise a default three-line header is
                        // written.
                        if (header.TryGetValue(EFDC_Files.SDFLUXES_HEADER_KEY, out fluxHeader) && fluxHeader != null && fluxHeader.Length > Constants.HeaderLengthCheck)
                        {
                            s.WriteLine(fluxHeader);
                        }
                        else
                        {
                            s.WriteLine("C Sediment_flux_file file Created By EFDC_Explorer");
                            s.WriteLine("C EFDC FILE");
                            s.WriteLine("C 406");
                        }
                    }
                    else
                    {
                        s.WriteLine("{0} 3 0 0 0 0 Sed diagenesis model benthic flux file created by EE Manager {1}", EFDC_Files.strEFDC_VCERS, EFDC_Data.Version);
                        s.WriteLine("C Sediment Flux File Created for: " + model.ProjectTitle);
                        s.WriteLine("C EE_VERSIONCFG 1");
                        s.WriteLine("C");
                        s.WriteLine("C  NSMZ");
                    }

                    s.WriteLine("{0, 5}", wqModule.NSMZ);                 // first line contains NSMZ cols
                    for (int m = 0; m < nBenTimes; m++)                             // next are NSMZ pairs of lines for each timestep
                    {
                        // Times are written in general format with six significant digits.
                        s.WriteLine("{0:g6}", BenTimes[m]);                 // time (in decimal days)
                        for (int b = 0; b < wqModule.NSMZ; b++)
                        {
                            // Zone numbers are written 1-based. Slot 6 (STEMFAC) is not written,
                            // so a reread sets it from wqModule.STEMFAC again.
                            s.Write("{0, 5}", b + 1);                                                    // mud zone
                            s.Write("{0, 13:g5}", WQC47[0, m, b]);                                           // PO4P
                            for (int k = 1; k < 6; k++)
                            {
                                s.Write("{0, 13:g5}", WQC47[k, m, b]);                                       // NH4F, NO3F, H2SF, STHGF and CODF
                            }
                            s.WriteLine();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strFilename, ex);
            }
        }

        /// <summary>
        /// Read in a WQ input file  with benthic mud zone map data.  
        /// </summary>
        /// <param name="strPath">The path to the WQ input file</param>
        public void Read_WQ_BenMap(string strPath, ref string sProb_EFDC)
        {
            int n2;

            string strFilename = Path.Combine(strPath, (EFDC_Files.strEFDC_BenMap));
            // A missing map file leaves XBENMUD and IBENMAP unchanged.
            if (!File.Exists(strFilename))
            {
                Console.WriteLine("No Sediment Mud Zone Configuration file available: " + Path.GetFileName(strFilename));
                return;
            }

            Console.WriteLine("Reading in Sediment Mud Zone Configuration file");
            try
            {
                string strLine = "";
                StreamReader s = new StreamReader(new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                try
                {
                    do
                    {
                        strLine = s.ReadLine().Trim();
                    } while (!s.EndOfStream && (string.IsNullOrEmpty(strLine) || Utilities.Comments.Contains(strLine[0])));

                    // Reads at most IC*JC data lines, the first reusing the line left by the skip
                    // loop.
                    n2 = model.Grid.IC * model.Grid.JC;

                    for (int n = 0; n < n2; n++)
                    {                                       // Initial WQ Conditions for JQ < LA
                        if (s.EndOfStream) break;

                        if (n > 0)
                            strLine = s.ReadLine();
                        string[] strLineParts = Regex.Split(strLine.Trim(), "\\s+|,\\s*|;\\s*");
                        // Lines need at least four tokens: two grid indices, percent mud and mud
                        // zone. The sand zone is optional and keeps its current value when absent.
                        if (strLineParts.Length > 3)
                        {
                            int n4 = Utilities.ParseInt(strLineParts[0]);
                            int n5 = Utilities.ParseInt(strLineParts[1]);
                            Cell cell = model.Grid.Cell(n4, n5);
                            if (cell != null)
                            {
                                // Values are stored at cell ID minus one, so XBENMUD and IBENMAP
                                // must already be allocated for every cell.
                                int n3 = cell.ID - 1;
                                XBENMUD[n3] = Utilities.ParseFlt(strLineParts[2], XBENMUD[n3]);
                                IBENMAP[0][n3] = Utilities.ParseInt(strLineParts[3], IBENMAP[0][n3]);
                                if (strLineParts.Length > 4)
                                    IBENMAP[1][n3] = Utilities.ParseInt(strLineParts[4], IBENMAP[1][n3]);

                            }
                            else
                            {
                                // Each line naming no grid cell appends the same warning, so
                                // several bad lines give several copies.
                                sProb_EFDC = sProb_EFDC + "\n" + "WARNING: inconsistencies found in cell numbers in the Sediment Mud Zone Configuration file";
                            }
                        }
                    }
                }
                finally { s.Dispose(); }
            }
            catch (Exception ex2)
            {
                // Parse and index failures also land here, since the inner block has only a
                // finally.
                CommonLib.ShowReadWriteFileError(strFilename, ex2);
            }
        }

        /// <summary>
        /// Write the sediment mud zone configuration to file. Order is: Col, Row, XBENMUD, BENSTRAT, BENSTRAT_SAND          
        /// </summary>
        /// <param name="strPath">The path to the output folder.</param>
        public void Create_WQ_BenMap(string strPath)
        {
            string strFilename = Path.Combine(strPath, (EFDC_Files.strEFDC_BenMap));
            try
            {
                Console.WriteLine("Writing Sediment Mud Zone Configuration file");
                using (StreamWriter s = new StreamWriter(Utilities.LowerFileName(strFilename)))
                {
                    s.WriteLine("epcEFDC 3 0 0 0 0 {0} Sediment Mud Zone Configuration File created by EFDC_Explorer {1}", Installer.INSTALLERNAME, EFDC_Data.Version);
                    s.WriteLine("C Sediment Mud Zone Configuration File Created for: " + model.ProjectTitle);
                    s.WriteLine("C EE_VERSIONCFG 1");
                    s.WriteLine("C");

                    // Writes every grid cell, active or not, in the five-column order
                    // Read_WQ_BenMap parses.
                    foreach (Cell cell in model.Grid.Cells)
                    {
                        int n = cell.ID - 1;
                        s.WriteLine("{0, 4}{1, 4}{2, 10:g5}{3, 8}{4, 8}", new object[]
                        {
                            cell.Col, cell.Row, XBENMUD[n], IBENMAP[0][n], IBENMAP[1][n]
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strFilename, ex);
            }
        }

        /// <summary>
        /// Copies all settings from sd onto this instance; a null sd does nothing. model, wqModule,
        /// header and the cached m_sdTimes are left as they are, so the copy stays tied to its own
        /// model.
        /// </summary>
        public void GetDataFrom(SedimentDiagenesisModule sd)
        {
            if (sd == null) return;

            // The count is copied together with BenTimes and WQC47 so it matches their lengths.
            nBenTimes = sd.nBenTimes;
            // Arrays go through DeepCopyByExpressionTrees.DeepClone, while scalars are plain value
            // assignments.
            BenTimes = DeepCopyByExpressionTrees.DeepClone(sd.BenTimes, null);
            WQC47 = DeepCopyByExpressionTrees.DeepClone(sd.WQC47, null);

            KMDp = sd.KMDp;
            KST = sd.KST;
            CBSt = sd.CBSt;
            GT = sd.GT;
            DifT = sd.DifT;
            KH2Sd1 = sd.KH2Sd1;
            KH2Sp1 = sd.KH2Sp1;
            KCH4 = sd.KCH4;
            DOcPO4 = sd.DOcPO4;
            P2PO4 = sd.P2PO4;

            // Cell Arrays 
            Hsed = DeepCopyByExpressionTrees.DeepClone(sd.Hsed, null);
            W2 = DeepCopyByExpressionTrees.DeepClone(sd.W2, null);
            Dd = DeepCopyByExpressionTrees.DeepClone(sd.Dd, null);
            Dp = DeepCopyByExpressionTrees.DeepClone(sd.Dp, null);
            KNH4 = DeepCopyByExpressionTrees.DeepClone(sd.KNH4, null);
            KNO31 = DeepCopyByExpressionTrees.DeepClone(sd.KNO31, null);
            KNO32 = DeepCopyByExpressionTrees.DeepClone(sd.KNO32, null);

            DP1PO4 = DeepCopyByExpressionTrees.DeepClone(sd.DP1PO4, null);
            SODmult = DeepCopyByExpressionTrees.DeepClone(sd.SODmult, null);
            WQSedZn = DeepCopyByExpressionTrees.DeepClone(sd.WQSedZn, null);
            IBENMAP = DeepCopyByExpressionTrees.DeepClone(sd.IBENMAP, null);
            XBENMUD = DeepCopyByExpressionTrees.DeepClone(sd.XBENMUD, null);

            CPON1 = sd.CPON1;
            CPON2 = sd.CPON2;
            CPON3 = sd.CPON3;
            CPOP1 = sd.CPOP1;
            CPOP2 = sd.CPOP2;
            CPOP3 = sd.CPOP3;
            CPOC1 = sd.CPOC1;
            CPOC2 = sd.CPOC2;
            CPOC3 = sd.CPOC3;

            C1NH4 = sd.C1NH4;
            C2NH4 = sd.C2NH4;
            C2NO3 = sd.C2NO3;
            C2PO4 = sd.C2PO4;
            C2H2S = sd.C2H2S;
            CPSi = sd.CPSi;
            C2Si = sd.C2Si;
            CBSt = sd.CBSt;
            GT = sd.GT;

            SD = DeepCopyByExpressionTrees.DeepClone(sd.SD, null);
            O2BSc = sd.O2BSc;
            TDMBS = sd.TDMBS;
            TCMBS = sd.TCMBS;

            KPON1 = sd.KPON1;
            KPON2 = sd.KPON2;
            KPON3 = sd.KPON3;
            KPOP1 = sd.KPOP1;
            KPOP2 = sd.KPOP2;
            KPOP3 = sd.KPOP3;
            KPOC1 = sd.KPOC1;
            KPOC2 = sd.KPOC2;
            KPOC3 = sd.KPOC3;

            ThKN1 = sd.ThKN1;
            ThKN2 = sd.ThKN2;
            ThKN3 = sd.ThKN3;
            ThKP1 = sd.ThKP1;
            ThKP2 = sd.ThKP2;
            ThKP3 = sd.ThKP3;
            ThKC1 = sd.ThKC1;
            ThKC2 = sd.ThKC2;
            ThKC3 = sd.ThKC3;
            // The nine reactivity fraction arrays are assigned directly, so this instance and sd
            // share them, and a zone fraction changed in one shows in the other.
            FNRP1 = sd.FNRP1;
            FNRP2 = sd.FNRP2;
            FNRP3 = sd.FNRP3;
            FPRP1 = sd.FPRP1;
            FPRP2 = sd.FPRP2;
            FPRP3 = sd.FPRP3;
            FCRP1 = sd.FCRP1;
            FCRP2 = sd.FCRP2;
            FCRP3 = sd.FCRP3;
            iSMZ = sd.iSMZ;
            iICI = sd.iICI;
            iRST = sd.iRST;
            iHyst = sd.iHyst;
            iZB = sd.iZB;

            ISMTS = sd.ISMTS;
            TSMTSB = sd.TSMTSB;
            TSMTSE = sd.TSMTSE;
            SMTSDT = sd.SMTSDT;
            ISSDBIN = sd.ISSDBIN;

            // The time-series location arrays are carried across together with ISMTS, so the count
            // and their lengths stay matched.
            ISMTSI = DeepCopyByExpressionTrees.DeepClone(sd.ISMTSI, null);
            ISMTSJ = DeepCopyByExpressionTrees.DeepClone(sd.ISMTSJ, null);
            ICSMTS = DeepCopyByExpressionTrees.DeepClone(sd.ICSMTS, null);

            FNBc1 = sd.FNBc1;
            FNBc2 = sd.FNBc2;
            FNBc3 = sd.FNBc3;
            FNBd1 = sd.FNBd1;
            FNBd2 = sd.FNBd2;
            FNBd3 = sd.FNBd3;

            FNBg1 = sd.FNBg1;
            FNBg2 = sd.FNBg2;
            FNBg3 = sd.FNBg3;
            FPBc1 = sd.FPBc1;
            FPBc2 = sd.FPBc2;
            FPBc3 = sd.FPBc3;
            FPBd1 = sd.FPBd1;
            FPBd2 = sd.FPBd2;
            FPBd3 = sd.FPBd3;

            FPBg1 = sd.FPBg1;
            FPBg2 = sd.FPBg2;
            FPBg3 = sd.FPBg3;
            FCBc1 = sd.FCBc1;
            FCBc2 = sd.FCBc2;
            FCBc3 = sd.FCBc3;
            FCBd1 = sd.FCBd1;
            FCBd2 = sd.FCBd2;
            FCBd3 = sd.FCBd3;

            FCBg1 = sd.FCBg1;
            FCBg2 = sd.FCBg2;
            FCBg3 = sd.FCBg3;
            rM1 = sd.rM1;
            rM2 = sd.rM2;
            ThDd = sd.ThDd;
            ThDp = sd.ThDp;

            GPOCr = sd.GPOCr;
            KST = sd.KST;
            DpMIN = sd.DpMIN;
            RBIBT = sd.RBIBT;

            P1NH4 = sd.P1NH4;
            P2NH4 = sd.P2NH4;
            KMNH4 = sd.KMNH4;
            KMNH4O2 = sd.KMNH4O2;
            ThNH4 = sd.ThNH4;
            ThNO3 = sd.ThNO3;

            P2PO4 = sd.P2PO4;

            P1H2S = sd.P1H2S;
            P2H2S = sd.P2H2S;

            ThH2S = sd.ThH2S;
            KMH2S = sd.KMH2S;

            ThCH4 = sd.ThCH4;
            cSHSCH = sd.cSHSCH;

            aO2C = sd.aO2C;
            aO2NO3 = sd.aO2NO3;
            aO2NH4 = sd.aO2NH4;

            KSi = sd.KSi;
            ThSi = sd.ThSi;
            KMPSi = sd.KMPSi;
            SiSat = sd.SiSat;

            P2Si = sd.P2Si;
            DP1Si = sd.DP1Si;
            DOcSi = sd.DOcSi;
            DetFPSi = sd.DetFPSi;


            IZ = DeepCopyByExpressionTrees.DeepClone(sd.IZ, null);
            WQC47 = DeepCopyByExpressionTrees.DeepClone(sd.WQC47, null);
        }
    }
}
