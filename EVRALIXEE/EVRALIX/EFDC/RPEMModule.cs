/*
 * Holds the RPEM settings of a water quality setup: scalar parameters given defaults in the
 * constructor, four per-cell initial-value arrays sized to the model grid, and helpers that read
 * output times from the model results. The constructor needs a water quality module whose Model is
 * set, because it reads the grid cell count LC right away to size and fill the arrays. GetDataFrom
 * copies settings from another instance. GetRPEMTimes builds a cached list of output times that
 * RPEMTimeIndex and RPEMTime then read. GetRPEMIC returns initial values masked by a -999 marker
 * and a depth limit.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace EVRALIX.EFDC
{
    public class RPEMModule
    {
        #region Variables

        public int INITRPEM;

        public int IRPEMWC;

        public int IRPEMSD;

        /// <summary>
        /// Depth limit used by GetRPEMIC: cells deeper than this get NaN; the constructor sets it
        /// to 9.
        /// </summary>
        public int HRPEMIC;

        public float RPSO;

        public float RPRO;

        public float RPEO;

        public float RPDO;

        public float SMNH4;

        public float SMNO3;

        public float SMPO4;

        public float RPSOC;

        public float RPEOC;

        public float RPSNC;

        public float RPRNC;

        public float RPENC;

        public float RPSPC;

        public float RPRPC;

        public float RPEPC;

        public float PMRPS;

        public float FPRPR;

        public float RMRPS;

        public float rLRPS;

        public float FRPSD;

        public float rKHNPRPS;

        public float rKSH;

        public float rKHI;

        public float RMRPR;

        public float rLRPR;

        public float rLRPD;

        public int iJRPRS;

        public float rJRPRSC;

        public float rKRPORS;

        public float ROSR;

        public float rKRPRS;

        public float rISSS;

        public int IRPEME;

        public float PMRPE;

        public float RMRPE;

        public float rLRPE;

        public float rKHNPRPE;

        public float rKHNRPS;

        public float rKHNRPR;

        public float rKHNRPE;

        public float rKHPRPS;

        public float rKHPRPR;

        public float rKHPRPE;

        public float TP1RPS;

        public float TP2RPS;

        public float rKTP1RPS;

        public float rKTP2RPS;

        public float TP1RPE;

        public float TP2RPE;

        public float rKTP1RPE;

        public float rKTP2RPE;

        public float HRPS;

        public float HOPT;

        public float rKeRPE;

        public float CChlRPE;

        public float rISSOM;

        public float rISSOEM;

        public int iSTOXRPE;

        public float STOXS;

        public float STOXE;

        public float TR1RPS;

        public float TR2RPS;

        public float rKTR1RPS;

        public float rKTR2RPS;

        public float TR1RPR;

        public float TR2RPR;

        public float rKTR1RPR;

        public float rKTR2RPR;

        public float TR1RPE;

        public float TR2RPE;

        public float rKTR1RPE;

        public float rKTR2RPE;

        public float FCRrps;

        public float FCLrps;

        public float FCDrps;

        public float FCRLrps;

        public float FCLLrps;

        public float FCDLrps;

        public float FCRrpr;

        public float FCLrpr;

        public float FCDrpr;

        public float FCRLrpr;

        public float FCLLrpr;

        public float FCDLrpr;

        public float FCRrpe;

        public float FCLrpe;

        public float FCDrpe;

        public float FCRLrpe;

        public float FCLLrpe;

        public float FCDLrpe;

        public float FCRLrpd;

        public float FCLLrpd;

        public float FCDLrpd;

        public float FPRrps;

        public float FPLrps;

        public float FPDrps;

        public float FPIrps;

        public float FPRLrps;

        public float FPLLrps;

        public float FPDLrps;

        public float FPILrps;

        public float FPRrpr;

        public float FPLrpr;

        public float FPDrpr;

        public float FPIrpr;

        public float FPRLrpr;

        public float FPLLrpr;

        public float FPDLrpr;

        public float FPILrpr;

        public float FPRrpe;

        public float FPLrpe;

        public float FPDrpe;

        public float FPIrpe;

        public float FPRLrpe;

        public float FPLLrpe;

        public float FPDLrpe;

        public float FPILrpe;

        public float FPRLrpd;

        public float FPLLrpd;

        public float FPDLrpd;

        public float FPILrpd;

        public float FNRrps;

        public float FNLrps;

        public float FNDrps;

        public float FNIrps;

        public float FNRLrps;

        public float FNLLrps;

        public float FNDLrps;

        public float FNILrps;

        public float FNRrpr;

        public float FNLrpr;

        public float FNDrpr;

        public float FNIrpr;

        public float FNRLrpr;

        public float FNLLrpr;

        public float FNDLrpr;

        public float FNILrpr;

        public float FNRrpe;

        public float FNLrpe;

        public float FNDrpe;

        public float FNIrpe;

        public float FNRLrpe;

        public float FNLLrpe;

        public float FNDLrpe;

        public float FNILrpe;

        public float FNRLrpd;

        public float FNLLrpd;

        public float FNDLrpd;

        public float FNILrpd;

        public float FRPRRPG1;

        public float FRPRRPG2;

        public float FRPRRPG3;

        public int ISRPEMSPAC;

        public int ISRPEMSPFR;

        public int ISRPEMTIME;

        public int ISRPEMTIFR;

        public int ISRPEMTILC;

        /// <summary>
        /// Stride GetRPEMTimes uses when picking from the results time list; the constructor sets
        /// it to 1, so every result time is taken.
        /// </summary>
        public int NRPEMEE;

        public int[] IRPEMTS;

        public int[] JRPEMTS;

        /// <summary>
        /// Filled by the constructor with each cell's own index, so IRPEM[i] == i after
        /// construction.
        /// </summary>
        public int[] IRPEM;

        /// <summary>
        /// Per-cell value indexed by grid cell; -999 marks a cell with no value, and GetRPEMIC
        /// checks this array for that marker for all four parameters.
        /// </summary>
        public float[] RP_Shoot;

        public float[] RP_Root;

        public float[] RP_Epiphyte;

        public float[] RP_Detritus;

        /// <summary>
        /// Taken from wq.Model in the constructor; the grid, results and manager are all reached
        /// through it.
        /// </summary>
        private Model m_model;

        private WaterQualityModule m_wq;

        /// <summary>
        /// Cache filled by GetRPEMTimes; it stays null until that succeeds, and RPEMTimeIndex and
        /// RPEMTime read it without filling it.
        /// </summary>
        private double[] rpemtimes;

        #endregion

        #region Parameter Variables

        public int nRPEMCells;

        /// <summary>
        /// Reset by InitializeHeaderArray to a single "Model" entry with an empty value.
        /// </summary>
        public Dictionary<string, string> header;

        public string PolyFile;

        #endregion

        #region Methods

        /// <summary>
        /// Sets scalar defaults first, then links the model, sizes the arrays and fills them.
        /// ResizeArrays and the loop both read m_model.Grid.LC, so a null wq leaves m_model null
        /// and the constructor throws a NullReferenceException there.
        /// </summary>
        public RPEMModule(WaterQualityModule wq)
        {
            HRPEMIC = 9;
            RPSO = 5f;
            RPRO = 5f;
            RPEO = 0.1f;
            RPDO = 0.1f;
            RPSOC = 2.67f;
            RPEOC = 2.67f;
            RPSNC = 0.167f;
            RPRNC = 0.167f;
            RPENC = 0.167f;
            RPSPC = 0.002f;
            RPRPC = 0.002f;
            RPEPC = 0.002f;
            PMRPS = 0.03f;
            FPRPR = 0.5f;
            RMRPS = 0.003f;
            rLRPS = 0.003f;
            FRPSD = 0.99f;
            rKHNPRPS = 0.01f;
            rKSH = 0.02f;
            rKHI = 10f;
            RMRPR = 0.01f;
            rLRPR = 0.01f;
            rLRPD = 0.01f;
            ROSR = 1f;
            rISSS = 100f;
            IRPEME = 1;
            PMRPE = 0.1f;
            RMRPE = 0.025f;
            rLRPE = 0.01f;
            rKHNPRPE = 0.01f;
            rKHNRPS = 0.01f;
            rKHNRPR = 0.01f;
            rKHNRPE = 0.01f;
            rKHPRPS = 0.03f;
            rKHPRPR = 0.03f;
            rKHPRPE = 0.01f;
            TP1RPS = 31f;
            TP2RPS = 39f;
            rKTP1RPS = 0.07f;
            rKTP2RPS = 0.07f;
            HRPS = 0.3f;
            HOPT = 0.5f;
            rKeRPE = 0.02f;
            CChlRPE = 0.05f;
            rISSOM = 120f;
            rISSOEM = 100f;
            STOXS = 100f;
            STOXE = 100f;
            TR1RPS = 26f;
            TR2RPS = 30f;
            rKTR1RPS = 0.001f;
            rKTR2RPS = 0.001f;
            TR1RPR = 20f;
            TR2RPR = 30f;
            rKTR1RPR = 0.001f;
            rKTR2RPR = 0.001f;
            TR1RPE = 20f;
            TR2RPE = 30f;
            rKTR1RPE = 0.001f;
            rKTR2RPE = 0.001f;
            // The default fractions come in groups that sum to 1 when unset fields count as 0, for
            // example FCLrps 0.25 + FCDrps 0.75, FPLrps 0.2 + FPDrps 0.7 + FPIrps 0.1, and FNLrps
            // 0.28 + FNDrps 0.7 + FNIrps 0.02.
            FCLrps = 0.25f;
            FCDrps = 0.75f;
            FCRLrps = 0.75f;
            FCLLrps = 0.25f;
            FCLrpr = 0.25f;
            FCDrpr = 0.75f;
            FCRLrpr = 0.75f;
            FCLLrpr = 0.25f;
            FCLrpe = 0.25f;
            FCDrpe = 0.75f;
            FCRLrpe = 0.75f;
            FCLLrpe = 0.25f;
            FCRLrpd = 0.7f;
            FCLLrpd = 0.2f;
            FCDLrpd = 0.1f;
            FPLrps = 0.2f;
            FPDrps = 0.7f;
            FPIrps = 0.1f;
            FPRLrps = 0.75f;
            FPLLrps = 0.25f;
            FPLrpr = 0.2f;
            FPDrpr = 0.7f;
            FPIrpr = 0.1f;
            FPRLrpr = 0.75f;
            FPLLrpr = 0.25f;
            FPLrpe = 0.2f;
            FPDrpe = 0.7f;
            FPIrpe = 0.1f;
            FPRLrpe = 0.75f;
            FPLLrpe = 0.25f;
            FPRLrpd = 0.7f;
            FPLLrpd = 0.2f;
            FPDLrpd = 0.1f;
            FNLrps = 0.28f;
            FNDrps = 0.7f;
            FNIrps = 0.02f;
            FNRLrps = 0.75f;
            FNLLrps = 0.25f;
            FNLrpr = 0.2f;
            FNDrpr = 0.7f;
            FNIrpr = 0.1f;
            FNRLrpr = 0.75f;
            FNLLrpr = 0.25f;
            FNLrpe = 0.2f;
            FNDrpe = 0.7f;
            FNIrpe = 0.1f;
            FNRLrpe = 0.75f;
            FNLLrpe = 0.25f;
            FNRLrpd = 0.7f;
            FNLLrpd = 0.2f;
            FNDLrpd = 0.1f;
            // These three defaults also add to 1 (0.2 + 0.4 + 0.4).
            FRPRRPG1 = 0.2f;
            FRPRRPG2 = 0.4f;
            FRPRRPG3 = 0.4f;
            ISRPEMSPFR = 1;
            ISRPEMTIFR = 1;
            NRPEMEE = 1;
            header = new Dictionary<string, string>();
            PolyFile = "";
            m_model = ((wq != null) ? wq.Model : null);
            m_wq = wq;
            // Must come after m_model is set, since the array sizes come from the model grid.
            ResizeArrays();
            // Every cell starts with its own index in IRPEM and the -999 marker in all four value
            // arrays, so GetRPEMIC reports NaN everywhere until real values are stored.
            for (int i = 0; i < m_model.Grid.LC; i++)
            {
                IRPEM[i] = i;
                RP_Shoot[i] = -999f;
                RP_Root[i] = -999f;
                RP_Epiphyte[i] = -999f;
                RP_Detritus[i] = -999f;
            }
            // Runs after header was created above, which Clear needs.
            InitializeHeaderArray();
        }

        /// <summary>
        /// Brings IRPEM and the four value arrays to the current grid cell count LC and records
        /// that count in nRPEMCells; what happens to existing contents is up to
        /// ArrayResize.Resize1D.
        /// </summary>
        public void ResizeArrays()
        {
            ArrayResize.Resize1D(ref IRPEM, m_model.Grid.LC);
            ArrayResize.Resize1D(ref RP_Shoot, m_model.Grid.LC);
            ArrayResize.Resize1D(ref RP_Root, m_model.Grid.LC);
            ArrayResize.Resize1D(ref RP_Epiphyte, m_model.Grid.LC);
            ArrayResize.Resize1D(ref RP_Detritus, m_model.Grid.LC);
            nRPEMCells = m_model.Grid.LC;
        }

        /// <summary>
        /// Copies scalar settings, the cell count, the per-cell arrays and PolyFile from rpem;
        /// arrays go through DeepCopyByExpressionTrees.DeepClone while scalars are assigned. Fields
        /// not listed, such as the FC, FP and FN fractions, the ISRPEM switches, NRPEMEE, rKRPORS,
        /// STOXS, the model link, the time cache and the header, keep this instance's values.
        /// </summary>
        public void GetDataFrom(RPEMModule rpem)
        {
            IRPEMWC = rpem.IRPEMWC;
            IRPEME = rpem.IRPEME;
            IRPEMSD = rpem.IRPEMSD;
            INITRPEM = rpem.INITRPEM;
            HRPEMIC = rpem.HRPEMIC;
            RPSO = rpem.RPSO;
            RPRO = rpem.RPRO;
            RPEO = rpem.RPEO;
            RPDO = rpem.RPDO;
            SMNH4 = rpem.SMNH4;
            SMNO3 = rpem.SMNO3;
            SMPO4 = rpem.SMPO4;
            PMRPS = rpem.PMRPS;
            FPRPR = rpem.FPRPR;
            RMRPS = rpem.RMRPS;
            rLRPS = rpem.rLRPS;
            FRPSD = rpem.FRPSD;
            rKHNPRPS = rpem.rKHNPRPS;
            rKSH = rpem.rKSH;
            rKHI = rpem.rKHI;
            rISSOM = rpem.rISSOM;
            RMRPR = rpem.RMRPR;
            rLRPR = rpem.rLRPR;
            rLRPD = rpem.rLRPD;
            iJRPRS = rpem.iJRPRS;
            rKHNRPS = rpem.rKHNRPS;
            rKHNRPR = rpem.rKHNRPR;
            rKHPRPS = rpem.rKHPRPS;
            rKHPRPR = rpem.rKHPRPR;
            rKHNRPE = rpem.rKHNRPE;
            rKHPRPE = rpem.rKHPRPE;
            RPSOC = rpem.RPSOC;
            RPSNC = rpem.RPSNC;
            RPSPC = rpem.RPSPC;
            RPRNC = rpem.RPRNC;
            RPRPC = rpem.RPRPC;
            RPEOC = rpem.RPEOC;
            RPENC = rpem.RPENC;
            RPEPC = rpem.RPEPC;
            PMRPE = rpem.PMRPE;
            RMRPE = rpem.RMRPE;
            rLRPE = rpem.rLRPE;
            rKHNPRPE = rpem.rKHNPRPE;
            TR2RPE = rpem.TR2RPE;
            TR1RPE = rpem.TR1RPE;
            rKTR2RPE = rpem.rKTR2RPE;
            rKTR1RPE = rpem.rKTR1RPE;
            TP2RPE = rpem.TP2RPE;
            TP1RPE = rpem.TP1RPE;
            rKTP2RPE = rpem.rKTP2RPE;
            rKTP1RPE = rpem.rKTP1RPE;
            TR2RPS = rpem.TR2RPS;
            TR1RPS = rpem.TR1RPS;
            rKTR2RPS = rpem.rKTR2RPS;
            rKTR1RPS = rpem.rKTR1RPS;
            TR2RPR = rpem.TR2RPR;
            TR1RPR = rpem.TR1RPR;
            rKTR2RPR = rpem.rKTR2RPR;
            rKTR1RPR = rpem.rKTR1RPR;
            TP2RPS = rpem.TP2RPS;
            TP1RPS = rpem.TP1RPS;
            rKTP2RPS = rpem.rKTP2RPS;
            rKTP1RPS = rpem.rKTP1RPS;
            rKeRPE = rpem.rKeRPE;
            CChlRPE = rpem.CChlRPE;
            rISSOEM = rpem.rISSOEM;
            // nRPEMCells comes from rpem together with its arrays, not from this instance's grid.
            nRPEMCells = rpem.nRPEMCells;
            IRPEM = DeepCopyByExpressionTrees.DeepClone(rpem.IRPEM);
            RP_Shoot = DeepCopyByExpressionTrees.DeepClone(rpem.RP_Shoot);
            RP_Root = DeepCopyByExpressionTrees.DeepClone(rpem.RP_Root);
            RP_Epiphyte = DeepCopyByExpressionTrees.DeepClone(rpem.RP_Epiphyte);
            RP_Detritus = DeepCopyByExpressionTrees.DeepClone(rpem.RP_Detritus);
            PolyFile = rpem.PolyFile;
        }

        /// <summary>
        /// Clears header and leaves one "Model" key with an empty value; the constructor calls it
        /// last.
        /// </summary>
        public void InitializeHeaderArray()
        {
            header.Clear();
            header.Add("Model", "");
        }

        #endregion

        #region Temporary COmpatibility Methods

        /// <summary>
        /// Returns a double array of the RPEM output times taken from the Results database
        /// </summary>
        public double[] GetRPEMTimes(bool forced = false)
        {
            // Rebuilds only when nothing is cached or forced is true; otherwise the cached array
            // is returned even if the results have changed since.
            if (rpemtimes == null | forced)
            {
                // Without result times this returns null and leaves any earlier cache in place.
                if (m_model.Results.Times == null) return null;
                // Integer division drops trailing times: 10 result times with NRPEMEE 3 gives len
                // 3, and the loop picks indices 0, 3 and 6.
                int len = m_model.Results.Times.Length / NRPEMEE;
                // When len is 0 the cache is not replaced, so the earlier array, or null, is
                // returned.
                if (len > 0)
                {
                    rpemtimes = new double[len];
                    int cnt = 0;
                    for (int t = 0; t < len; t++)
                    {
                        rpemtimes[t] = m_model.Results.Times[cnt];
                        cnt += NRPEMEE;
                    }
                }
            }
            return rpemtimes;
        }

        /// <summary>
        /// Looks up time in the cached list through Results.FindTime with the manager's time
        /// tolerance; it reads rpemtimes directly, so GetRPEMTimes must have run first for the list
        /// to exist.
        /// </summary>
        public int RPEMTimeIndex(double time)
        {
            return m_model.Results.FindTime(rpemtimes, time, m_model.Manager.TimeArray.Tolerance);
        }

        /// <summary>
        /// Returns 0 when no times are cached; an index outside the cached list throws
        /// IndexOutOfRangeException.
        /// </summary>
        public double RPEMTime(int index)
        {
            if (rpemtimes == null || rpemtimes.Length == 0) return 0;
            return rpemtimes[index];
        }

        /// <summary>
        /// Builds one value per requested cell for the chosen parameter: all grid cells in order
        /// when cellIdx is null, otherwise the listed indices in the given order. A cell gets NaN
        /// unless RP_Shoot holds a value other than -999 and its depth is at most HRPEMIC; with the
        /// default limit of 9, a cell of depth 12 gives NaN even when a value is stored. A parId
        /// outside the four cases returns the array of zeros it starts with.
        /// </summary>
        public float[] GetRPEMIC(Parameters parId, int[] cellIdx = null)
        {
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] f = new float[n];
            int j;
            float d;
            bool b;

            switch (parId)
            {
                case Parameters.RP_Shoot:
                    for (int i = 0; i < n; i++)
                    {
                        j = cellIdx == null ? i : cellIdx[i];
                        d = m_model.Grid.Cells[j].Depth;
                        b = RP_Shoot[j] != -999 && d <= HRPEMIC;
                        f[i] = b ? RP_Shoot[j] : float.NaN;
                    }
                    break;
                case Parameters.RP_Root:
                    for (int i = 0; i < n; i++)
                    {
                        j = cellIdx == null ? i : cellIdx[i];
                        d = m_model.Grid.Cells[j].Depth;
                        // Root, epiphyte and detritus values are masked by RP_Shoot rather than
                        // their own arrays, so a stored RP_Root value comes back as NaN wherever
                        // RP_Shoot is -999.
                        b = RP_Shoot[j] != -999 && d <= HRPEMIC;
                        f[i] = b ? RP_Root[j] : float.NaN;
                    }
                    break;
                case Parameters.RP_Epiphyte:
                    for (int i = 0; i < n; i++)
                    {
                        j = cellIdx == null ? i : cellIdx[i];
                        d = m_model.Grid.Cells[j].Depth;
                        b = RP_Shoot[j] != -999 && d <= HRPEMIC;
                        f[i] = b ? RP_Epiphyte[j] : float.NaN;
                    }
                    break;
                case Parameters.RP_Detritus:
                    for (int i = 0; i < n; i++)
                    {
                        j = cellIdx == null ? i : cellIdx[i];
                        d = m_model.Grid.Cells[j].Depth;
                        b = RP_Shoot[j] != -999 && d <= HRPEMIC;
                        f[i] = b ? RP_Detritus[j] : float.NaN;
                    }
                    break;
            }
            return f;
        }


        #endregion

    }
}
