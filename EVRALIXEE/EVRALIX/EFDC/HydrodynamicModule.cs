/*
 * Holds the hydrodynamic settings of an EFDC model (solver switches, grid conversion factors, eddy
 * viscosity and diffusion defaults, turbulence constants, an Everglades cell mask and vegetation
 * classes). It also provides static per-cell diagnostics computed from depth and velocity arrays:
 * CFL time step, Courant number, celerity, Froude, Richardson, densimetric Froude and Reynolds
 * numbers. The density-based diagnostics all go through Get_Water_Density, which reads salinity,
 * temperature and sediment water-column results for one time index. Paired Read_ and Write_
 * methods parse and emit per-cell map files. The readers locate each cell by column and row and
 * store its value at index cell.ID - 1. UpdateCellIndices keeps the per-cell arrays sized to the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    public class HydrodynamicModule
    {
        /// <summary>
        /// Owning model; every instance method reads the grid through it. When the constructor
        /// receives null, HMDCells is left unallocated.
        /// </summary>
        protected Model m_model;

        public int IS2TIM = 1;
        public double RP = 1.8;
        public double RSQM = 1E-9;
        public int ITERM = 200;
        public int IRVEC = 9;
        public int IATMP;
        public int IWDRAG;
        public double FILT3TL = 0.0625;

        public double RPADJ = 1.8;
        public double RSQMADJ = 1E-16;
        public int DUMMY;
        public int ITERHPM;
        public int IDRYCK;
        public int ISDSOLV;
        public int ISLTMT;
        public int ISSSMMT = 2;
        public int ISLTMTS;

        public int ISIA;
        public double RPIA = 1.8;
        public double RSQMIA = 1E-10;
        public int ITRMIA;

        public int ISAVEC;
        public int ISCDMA;
        public int JSWAVE;
        public int IS1DCHAN;
        public int ISCOSMIC;
        public int ISHDMF;

        public int ISDISP;
        public int ISWASP;

        public int ISDRY;
        public int ICALTB;
        public int ISRLID;
        public int ISVEG;
        public int ISVEGL;
        public int ISITB;
        /// <summary>
        /// isHMD treats only the value 1 as "Everglades mode on". Read_MAPHMD forces this to 0 when
        /// the map file declares fewer than one cell.
        /// </summary>
        public int ISEVER;
        public int IINTPG;

        public double Latitude;
        public double Coriolis;
        public int ISCORV;
        public int ISCCA;

        public int ISCFL;
        public int ISCFLM;
        public int NSHMAX;
        public int NSBMAX;
        public double WSMH;
        public double WSMB;

        public int KSIG = 1;

        public int ISETGVC;
        public double SELVREF;
        public double BELVREF;
        public int ISGVCCK;

        public int LCM2T;
        public int NDM;
        public int LDM;

        #region GRID INFO

        public double DX = 1.0;
        public double DY = 1.0;
        public double DXYCVT = 1.0;

        public int IMD;

        public double ZBRADJ;
        public double ZBRCVRT = 1.0;
        public double HMIN = 0.001;
        public double HADJ;
        public double HCVRT = 1.0;

        /// <summary>
        /// HWET is the depth below which Richardson and Densimetric report NaN for a cell. HDRY is
        /// not read anywhere in this class.
        /// </summary>
        public float HDRY = 0.05f;
        public float HWET = 0.10f;

        public double BELADJ;
        public double BELCVRT = 1.0;

        /// <summary>
        /// Flag controlling 2D correction for horizontal momentum viscosity and diffusion. –1 is default for old format, 0 is for new format
        /// </summary>
        public int ICK2COR;
        public double CK2UUM = 0.0825;
        public double CK2VVM = 0.0825;
        public double CK2UVM = 0.0825;
        public double CK2UUC = 0.0825;
        public double CK2VVC = 0.0825;
        public double CK2UVC = 0.0825;
        public double CK2FCX = 0.0825;
        public double CK2FCY = 0.0825;
        
        public int ISCORTBC;
        public int ISCORTBCD;
        public double FSCORTBC = 0.5;
        #endregion

        #region HYDRODYNAMIC COEFFICIENTS
        /// <summary>
        /// Horizontal Eddy Viscosity
        /// </summary>
        public double AHO;
        /// <summary>
        /// AHO and AHD (and AVO and ABO below) are cast to float and used as fill values for the
        /// matching Map arrays in UpdateCellIndices.
        /// </summary>
        public double AHD = 0.1;
        /// <summary>
        /// The sign of AVO selects the source in Read_AVMAP. A value of zero or more fills MapAVO
        /// and MapABO with AVO and ABO for every cell. A negative value makes the map come from the
        /// AVMAP file instead.
        /// </summary>
        public double AVO = 1E-5;
        public double ABO = 1E-6;
        public double AVMX = 1.0;
        public double ABMX = 1.0;
        public double VISMUD = 1E-4;
        public double AVCON = 1.0;
        #endregion
        public double ZBRWALL = 2E-6;
        public int ISSTAB;
        public int ISSQL;
        public int ISAVBMN;
        public int ISFAVB = 2;
        public int ISINWV;
        public int ISLLIM = 2;
        public int IFPROX;
        public int ISVTURB;
        public int XYRATIO;
        public double BC_EDGEFACTOR;

        #region TURBULENCE CLOSURE
        public double VKC = 0.4;
        public double CTURB1 = 16.6;
        public double CTURB2 = 10.1;
        public double CTE1 = 1.8;
        public double CTE2 = 1.0;
        public double CTE3 = 1.8;
        public double CTE4 = 1.33;
        public double CTE5 = 0.25;
        public double RIQMAX = 0.2800;
        public double QQMIN = 1.0E-8;
        public double QQLMIN = 1.0E-12;
        public double DMLMIN = 1.0E-4;
        #endregion

        #region EVERGLADES SIMULATION
        /// <summary>
        /// Mask of cells where the Everglades equations apply, indexed by cell.ID - 1. nHMDCells is
        /// the count taken from the file header and written back verbatim by Write_MAPHMD; it is
        /// not recounted from the mask.
        /// </summary>
        public bool[] HMDCells;  public long nHMDCells;  public string HMDSubSetFile;
        /// <summary>
        /// Per-cell horizontal maps indexed by cell.ID - 1. Read_AHMAP reallocates both to the grid
        /// cell count, so cells absent from the file stay 0.
        /// </summary>
        public float[] MapAHO;
        public float[] MapAHD;
        /// <summary>
        /// Per-cell vertical maps, filled either with constants or from the AVMAP file depending on
        /// the sign of AVO.
        /// </summary>
        public float[] MapAVO;
        public float[] MapABO;

        #endregion

        #region VERTICAL VEGETATION

        /// <summary>
        /// Class number that Read_VEGE assigns to cells whose Veg value points at an undefined
        /// class. The old-format reader can override it with the first class that has non-positive
        /// density, or non-positive diameter while it is still 0.
        /// </summary>
        public int VegWater;
        /// <summary>
        /// When positive, Read_VEGE loads the VEGSER series through VegData.ReadVegser and
        /// Write_VEGE writes them back.
        /// </summary>
        public int nVegSeries;
        public float VegVelScale;
        /// <summary>
        /// Read_VEGE appends to these lists and does not clear them first.
        /// </summary>
        public List<Vegetation> VegClasses;
        public List<VegDataSeries> VEGSER;

        #endregion

        #region Constructor

        /// <summary>
        /// Only the lists and the HMD mask are created here. The Map arrays stay null until a Read_
        /// method or UpdateCellIndices allocates them.
        /// </summary>
        public HydrodynamicModule(Model model)
        {
            this.m_model = model;
            VegClasses = new List<Vegetation>();
            VEGSER = new List<VegDataSeries>();
            if (m_model != null)
            {
                // The mask is sized by Grid.LC, the same count the diagnostics use when no cell
                // index list is given.
                HMDCells = new bool[m_model.Grid.LC];
                for (int n = 0; n < m_model.Grid.LC; n++) HMDCells[n] = false;
            }
        }

        #endregion

        /// <summary>
        /// Passes each per-cell array by ref to Grid.UpdateCellArray together with a default value.
        /// The default is false for the mask and the scalar coefficient cast to float for the maps.
        /// Call this after the grid's cell set changes so the arrays can be replaced to match it.
        /// </summary>
        public virtual void UpdateCellIndices()
        {
            m_model.Grid.UpdateCellArray(ref HMDCells, false);
            m_model.Grid.UpdateCellArray(ref MapAHO, (float)AHO);
            m_model.Grid.UpdateCellArray(ref MapAHD, (float)AHD);
            m_model.Grid.UpdateCellArray(ref MapAVO, (float)AVO);
            m_model.Grid.UpdateCellArray(ref MapABO, (float)ABO);
        }

        public void ResizeWCLayers(int KKC)
        {
        }

        /// <summary>
        /// Returns true for every cell when ISEVER is not 1. When ISEVER is 1 it returns only the
        /// cell's mask flag. For example, with ISEVER 0 any index gives true; with ISEVER 1 and
        /// HMDCells[idx] false it gives false.
        /// </summary>
        public bool isHMD(int idx)
        {
            if (ISEVER != 1 || (ISEVER == 1 && HMDCells[idx])) return true;

            return false;
        }


        /// <summary>
        /// Gets the minimum CFL time step over the wet cells of the grid
        /// </summary>
        public static double MinCFLDeltaT(Model model, bool[] cellRead = null)
        {
            double celerity, dT;
            // Starting at float.MaxValue means that, when no cell is wet or selected, the result
            // is that sentinel rather than a real time step.
            double timestep = float.MaxValue;
            Grid grid = model.Grid;
            int i = 0;
            foreach (Cell C in grid.Cells)
            {
                if (cellRead == null || cellRead[i])
                {
                    if (C.Depth > 0)
                    {
                        // The gravity-wave speed is doubled, and the step limit is 1 over speed
                        // times the square root of 1/DX² + 1/DY². Example: GSI·Depth = 9 gives
                        // celerity 6. With DX = DY = 100 the root is 0.014142, so dT = 1/0.08485 ≈
                        // 11.8.
                        celerity = 2.0 * Math.Sqrt(Model.GSI * C.Depth);
                        dT = 1.0 / (celerity * Math.Sqrt(1.0 / (C.DX * C.DX) + 1.0 / (C.DY * C.DY)));
                        if (timestep > dT) timestep = dT;
                    }
                }
                // The counter i advances for every cell, so cellRead is indexed by the grid
                // position.
                i++;
            }
            return timestep;
        }

        /// <summary>
        /// Same limit as the overload above, but depth comes from the depth array rather than
        /// Cell.Depth. The loop stops at the shorter of the cell list and the depth array, and
        /// cellRead is indexed by the same position.
        /// </summary>
        public static double MinCFLDeltaT(Model model, float[] depth, bool[] cellRead = null)
        {
            double celerity, dT;
            double timestep = float.MaxValue;
            Grid grid = model.Grid;
            for (int i = 0; i < grid.Cells.Count && i < depth.Length; i++)
            {
                if (cellRead == null || cellRead[i])
                {
                    Cell C = grid.Cells[i];
                    if (depth[i] > 0)
                    {
                        celerity = 2.0 * Math.Sqrt(Model.GSI * depth[i]);
                        dT = 1.0 / (celerity * Math.Sqrt(1.0 / (C.DX * C.DX) + 1.0 / (C.DY * C.DY)));
                        if (timestep > dT) timestep = dT;
                    }
                }
            }
            return timestep;
        }

        /// <summary>
        ///  Get the computed CFL for the live cells in the computational grid
        ///  Synchronize the number of cells and if IJCT exists
        ///  Otherwise it just computes based on IJCT Sequence
        /// </summary>
        public static float[] CFLDeltaT(Model model, float[] depth, float[] vx = null, float[] vy = null, int[] cellIdx = null)
        {
            double celerity;
            Grid grid = model.Grid;
            int count = cellIdx == null ? model.Grid.LC : cellIdx.Length;
            float[] cflv = new float[count];
            if (vx == null || vy == null) return cflv;
            for (int i = 0; i < count && i < depth.Length; i++)
            {
                int idx = cellIdx == null ? i : cellIdx[i];
                Cell C = grid.Cells[idx];
                if (depth[i] > 0)
                {
                    celerity = 2.0 * Math.Sqrt(Model.GSI * depth[i]);
                    if (vx != null && vy != null)
                        celerity += Math.Max(Math.Abs(vx[i]), Math.Abs(vy[i]));
                    cflv[i] = (float)(1.0 / (celerity * Math.Sqrt(1.0 / (C.DX * C.DX) + 1.0 / (C.DY * C.DY))));
                }
                else
                {
                    cflv[i] = float.NaN;
                }
            }
            return cflv;
        }

        /// <summary>
        /// Courant number per cell from wave speed alone, using the larger of DX and DY as the
        /// length. Entries past the end of the depth array stay 0, and dry cells get NaN.
        /// </summary>
        public static float[] Courant(Model model, float[] depth, double timestep, int[] cellIdx = null)
        {
            double celerity, dT, dx;
            Grid grid = model.Grid;
            int count = cellIdx == null ? model.Grid.LC : cellIdx.Length;
            Timing time = model.Timing;
            // When DTSSFAC is 0 the step is TREF / NTSPTC from the model timing; otherwise the
            // caller's timestep is used.
            dT = time.DTSSFAC == 0 ? time.TREF / time.NTSPTC : timestep;
            float[] cells = new float[count];
            for (int i = 0; i < count && i < depth.Length; i++)
            {
                int idx = cellIdx == null ? i : cellIdx[i];
                Cell C = grid.Cells[idx];
                dx = C.DX > C.DY ? C.DX : C.DY;
                if (depth[i] > 0)
                {
                    celerity = Math.Sqrt(Model.GSI * depth[i]);
                    // Example: GSI·depth = 36 gives speed 6. With dT = 10 and dx = 100 the Courant
                    // number is 6·10/100 = 0.6.
                    cells[i] = (float)(celerity * dT / dx);
                }
                else
                {
                    cells[i] = float.NaN;
                }
            }
            return cells;
        }

        /// <summary>
        /// Gets the Celerity
        /// </summary>
        public static float[] Celerity(Model model, float[] depth, double timeStep, int[] cellIdx = null)
        {
            Grid grid = model.Grid;
            int count = cellIdx == null ? model.Grid.LC : cellIdx.Length;
            float[] cells = new float[count];
            for (int i = 0; i < count; i++)
            {
                int idx = cellIdx == null ? i : cellIdx[i];
                Cell C = grid.Cells[idx];
                if (depth != null && depth[i] <= model.HOFF)
                {
                    cells[i] = float.NaN;
                }
                else
                {
                    cells[i] = (float)Math.Sqrt(Model.GSI * depth[i]);
                }
            }
            return cells;
        }

        /// <summary>
        /// Froude number |v| / √(GSI·depth), with NaN for cells at or below HOFF and all zeros if a
        /// velocity array is null. Example: v = (3, 4) gives speed 5; with GSI·depth = 25 the
        /// celerity is 5 and Fr = 1.
        /// </summary>
        public static float[] Froude(Model model, float[] depth, float[] vx, float[] vy, int[] cellIdx = null)
        {
            Grid grid = model.Grid;
            double vel, celerity;
            int count = cellIdx == null ? model.Grid.LC : cellIdx.Length;            
            float[] Fr = new float[count];
            if (vx == null || vy == null) return Fr;
            for (int i = 0; i < count && i < depth.Length; i++)
            {
                int idx = cellIdx == null ? i : cellIdx[i];
                if (depth != null && depth[i] <= model.HOFF)
                {
                    Fr[i] = float.NaN;
                    continue;
                }
                vel = Math.Sqrt(vx[i] * vx[i] + vy[i] * vy[i]);
                celerity = Math.Sqrt(Model.GSI * depth[i]);
                Fr[i] = (float)(vel / celerity);
            }
            return Fr;
        }

        /// <summary>
        /// Gradient Richardson number per cell. velocities[0] and velocities[1] hold the x and y
        /// components indexed [cell][layer]. The salinity, temperature and TSS columns are read
        /// once for timeIdx, and each layer's density comes from Get_Water_Density.
        /// </summary>
        public static float[] Richardson(Model model, double timeValue, int timeIdx, float[] depth, float[][][] velocities, int lyrOpt, bool[] cellIdx = null)
        {
            Grid grid = model.Grid;
            float[] Ri = new float[grid.Cells.Count];
            if (velocities == null) return Ri;
            float vv;
            double vel, st, lvel, tempF, dz;
            float[][][] salt = model.Results.ReadWaterColumn(Parameters.Salinity, timeIdx);
            float[][][] temp = model.Results.ReadWaterColumn(Parameters.Temperature, timeIdx);
            float[][][] tss = model.Results.ReadWaterColumn(Parameters.TSS, timeIdx);
            double vKC, d;
            int lyr1 = 0, lyr2 = 0;
            for (int i = 0; i < grid.Cells.Count && i < depth.Length; i++)
            {
                if (cellIdx != null && !cellIdx[i]) continue;
                if (depth != null && depth[i] < model.HydroModule.HWET)
                {
                    Ri[i] = float.NaN;
                    continue;
                }
                // With lyrOpt 0, layers k run from the cell's KL through KC - 1, each paired with
                // k - 1 below it. That gives KC - KL pairs, which matches the divisor used for the
                // average after the loop. A positive lyrOpt picks the single pair made of layer
                // lyrOpt - 1 and the layer beneath it.
                if (lyrOpt == 0)
                {                    
                    lyr1 = grid.Cells[i].KL;
                    lyr2 = grid.KC - 1;
                }
                else
                {
                    lyr1 = lyrOpt - 1;
                    lyr2 = lyr1;
                }

                vKC = 0;
                for (int k = lyr1; k <= lyr2; k++)
                {
                    float tvx1 = velocities[0][i][k];
                    vv = velocities[1][i][k];
                    vel = Math.Sqrt(tvx1 * tvx1 + vv * vv);
                    st = Get_Water_Density(model, i, model.ISTRAN, salt, temp, k, tss);
                    float tvx0 = velocities[0][i][k - 1];
                    vv = velocities[1][i][k - 1];
                    lvel = Math.Sqrt(tvx0 * tvx0 + vv * vv);
                    tempF = Get_Water_Density(model, i, model.ISTRAN, salt, temp, k - 1, tss);
                    // Distance between the two layer centres: half the depth times the sum of the
                    // two DZC fractions. Example: depth 10 with DZC 0.1 and 0.1 gives dz = 1.
                    dz = 0.5 * (depth[i]) * (grid.DZC[k] + grid.DZC[k - 1]);
                    double dvelz = (vel - lvel) / (dz);
                    // Zero shear would divide by zero, so the pair instead adds a large fixed
                    // value of 1e5 that marks the pair as strongly stable.
                    if (dvelz == 0)
                        vKC += 1e5;
                    else
                    {
                        // Relative density excess of the lower layer over the upper one per unit
                        // height, divided by squared speed shear. Example: densities 1001 below
                        // and 1000 above with dz = 1 give 0.001. Speeds 0.5 and 0.3 give shear
                        // 0.2, so Ri = GSI·0.001/0.04 = 0.025·GSI.
                        double drhodz = (((tempF) - (st)) / (st)) / (dz);
                        vKC += (Model.GSI * (drhodz / (dvelz * dvelz)));
                    }
                }
                if (lyrOpt == 0) vKC /= (grid.KC - grid.Cells[i].KL);
                Ri[i] = (float)vKC;
            }
            return Ri;
        }

        /// <summary>
        /// Densimetric Froude number per cell, read from the same water-column results as
        /// Richardson. Cells below HWET get NaN, and cells excluded by the cellIdx mask keep 0.
        /// </summary>
        public static float[] Densimetric(Model model, double timeValue, int timeIdx, float[] depth, float[][][] velocities, int lyrOpt, bool[] cellIdx = null)
        {
            Grid grid = model.Grid;
            float[] Fd = new float[grid.Cells.Count];
            if (velocities == null) return Fd;
            float vv;
            double vel, tempU, tempL;
            float[][][] salt = model.Results.ReadWaterColumn(Parameters.Salinity, timeIdx);
            float[][][] temp = model.Results.ReadWaterColumn(Parameters.Temperature, timeIdx);
            float[][][] tss = model.Results.ReadWaterColumn(Parameters.TSS, timeIdx);
            double res, sumsig;
            int k1 = 0, KLC = model.Grid.KC;
            for (int i = 0; i < grid.Cells.Count && i < depth.Length; i++)
            {
                if (cellIdx != null && !cellIdx[i]) continue;
                if (depth != null && depth[i] < model.HydroModule.HWET)
                {
                    Fd[i] = float.NaN;
                }
                else
                {
                    int KL = grid.Cells[i].KL;
                    if (lyrOpt == 0)
                    {
                        // Whole-column mode: each velocity component is averaged over the cell's
                        // entire layer array. The top layer (KC - 1) is compared with the bottom
                        // active layer (KL - 1). The reference density is the mean over the KC -
                        // KL + 1 layers from KL - 1 upward.
                        float avx = velocities[0][i].Average();
                        vv = velocities[1][i].Average();
                        vel = Math.Sqrt(avx * avx + vv * vv);
                        tempU = Get_Water_Density(model, i, model.ISTRAN, salt, temp, KLC - 1, tss);
                        tempL = Get_Water_Density(model, i, model.ISTRAN, salt, temp, KL - 1, tss);
                        sumsig = 0;
                        for (k1 = KL - 1; k1 < grid.KC; k1++)
                        {
                            sumsig += Get_Water_Density(model, i, model.ISTRAN, salt, temp, k1, tss);
                        }
                        // A top layer that is not lighter than the bottom gives no positive
                        // buoyancy term, so a fixed 10000 is returned instead of taking a square
                        // root of a non-positive value.
                        if (tempU >= tempL)
                            res = 10000;
                        else
                            res = vel / Math.Sqrt((Model.GSI * depth[i] * (tempL - tempU)) / (sumsig / (grid.KC - KL + 1)));
                    }
                    else
                    {
                        // Single-layer mode compares layer lyrOpt - 1 with the layer below it.
                        // Layer thickness comes from Grid.DZCK scaled by depth, and the density
                        // difference is normalised by the mean of the two densities. At the bottom
                        // layer there is no layer below, so a fixed constant density is used for
                        // the lower value.
                        k1 = lyrOpt - 1;
                        float tvx = velocities[0][i][k1];
                        vv = velocities[1][i][k1];
                        vel = Math.Sqrt(tvx * tvx + vv * vv);
                        tempU = Get_Water_Density(model, i, model.ISTRAN, salt, temp, k1, tss);
                        if (k1 > 0) tempL = Get_Water_Density(model, i, model.ISTRAN, salt, temp, k1 - 1, tss);
                        else tempL = 999.8425903320312;
                        if (tempU >= tempL)
                            res = 10000;
                        else
                            res = vel / Math.Sqrt(Model.GSI * depth[i] * model.Grid.DZCK(i, k1, 1) * ((tempL - tempU) / ((tempU + tempL) / 2.0)));
                    }
                    Fd[i] = (float)res;
                }
            }
            return Fd;
        }

        /// <summary>
        /// Reynolds number L·|v|/ν per cell, where L is DX when |vx| exceeds |vy| and DY otherwise.
        /// Example: DX = 100 and |v| = 0.5 with ν = 1e-6 gives 5e7. Unlike the other diagnostics it
        /// ignores cellIdx and covers every grid cell.
        /// </summary>
        public static float[] ReynoldsNumber(Model model, double timeValue, int timeIdx, float[] depth, float[][][] velocities, int lyrOpt, bool[] cellIdx = null)
        {
            float vx = 0;
            float vy = 0;
            float temp = 20f, rho = 0;
            float[][][] salt = model.Results.ReadWaterColumn(Parameters.Salinity, timeIdx, null);
            float[][][] tmp = model.Results.ReadWaterColumn(Parameters.Temperature, timeIdx, null);
            float[][][] tss = model.Results.ReadWaterColumn(Parameters.TSS, timeIdx, null);
            float[] rn = new float[model.Grid.Cells.Count];
            // Temperature defaults to 20 and is replaced by the model's TEMO when the temperature
            // module is off. Where temperature results exist, the per-cell values below override
            // both.
            if (!model.IsTemperatureOn) temp = (float)model.TEMO;
            // The column-averaged path is used only when lyrOpt is 0 and the grid has more than
            // one layer. A single-layer grid with lyrOpt 0 falls to the else branch, which then
            // uses layer 1.
            if (lyrOpt == 0 && model.Grid.KC > 1)
            {
                for (int i = 0; i < model.Grid.Cells.Count; i++)
                {
                    vx = velocities[0][i].Average();
                    vy = velocities[1][i].Average();
                    rho = 0;
                    for (int k = model.Grid.Cells[i].KL - 1; k < model.Grid.KC; k++)
                    {
                        // rho sums densities over the column and is then averaged over the
                        // layers. Only a mean below 800 falls back to fresh-water density.
                        rho += Get_Water_Density(model, i, model.ISTRAN, salt, tmp, k, tss);
                    }
                    // The divisor KC - KL + 1 equals the number of layers summed from KL - 1 to KC
                    // - 1, so rho becomes the column mean density.
                    rho /= (model.Grid.KC - model.Grid.Cells[i].KL + 1);
                    // Uses the average of the cell's whole temperature array from the first
                    // results block, not only its active layers.
                    if (tmp != null) temp = tmp[0][i].Average();
                    rn[i] = (float)((Math.Abs(vx) > Math.Abs(vy) ? model.Grid.Cells[i].DX : model.Grid.Cells[i].DY) * Math.Sqrt(vx * vx + vy * vy) / KinematicViscosity(temp, rho));
                }
            }
            else
            {
                if (lyrOpt == 0) lyrOpt = 1;
                for (int i = 0; i < model.Grid.Cells.Count; i++)
                {
                    vx = velocities[0][i][lyrOpt - 1];
                    vy = velocities[1][i][lyrOpt - 1];
                    rho = Get_Water_Density(model, i, model.ISTRAN, salt, tmp, lyrOpt - 1, tss);
                    if(tmp!=null) temp = tmp[0][i][lyrOpt - 1];
                    rn[i] = (float)((Math.Abs(vx) > Math.Abs(vy) ? model.Grid.Cells[i].DX : model.Grid.Cells[i].DY) * Math.Sqrt(vx * vx + vy * vy) / KinematicViscosity(temp, rho));
                }
            }
            return rn;
        }

        /// <summary>
        /// Kinematic viscosity is dynamic viscosity divided by density. Below 800, the density
        /// passed in is replaced by WaterDensity at zero salinity and sediment for the same
        /// temperature.
        /// </summary>
        private static double KinematicViscosity(float temp, float rho)
        {
            if (rho < 800) rho = WaterScience.WaterDensity(temp, 0, 0, true);
            return WaterDynamicViscosity(temp) / rho;
        }

        /// <summary>
        /// Dynamic viscosity from a closed-form fit in log10, taking 20 degrees as the reference
        /// point. It returns 0 for temperatures outside 0 to 100. At t = 20 the exponent is
        /// 1301/998.333 - 1.3022 ≈ 0.000972, giving about 1.0022e-3.
        /// </summary>
        private static double WaterDynamicViscosity(float t)
        {
            if (t < 0 || t > 100) return 0;
            double v;
            double testVal = ((1301) / (998.333 + 8.1855 * (t - 20) + 0.00585 * ((t - 20) * (t - 20))) - 1.3022);
            v = Math.Pow(10, testVal) / 1000;
            // Above 20 degrees a correction factor is applied to the 20-degree value of the first fit.
            if (t > 20)
            {
                // Example: at t = 30 the exponent is (1.3272·(-10) - 0.001053·100)/135 ≈ -0.0991.
                // That factor is 10^-0.0991 ≈ 0.796, so v ≈ 1.0022e-3·0.796 ≈ 7.98e-4.
                testVal = (1.3272 * (20 - t) - 0.001053 * ((t - 20) * (t - 20))) / (t + 105);
                v = Math.Pow(10, 1301 / 998.333 - 1.3022) / 1000 * Math.Pow(10, testVal);
            }
            return v;
        }

        /// <summary>
        /// Density of one cell and layer from the first salinity and temperature blocks, plus the
        /// sediment summed over all NSED + NSND classes. Each input is used only when its module is
        /// on and its array is not null; otherwise salinity is 0, temperature 20 and sediment 0.
        /// </summary>
        public static float Get_Water_Density(Model model, int cellIdx, int[] isTran, float[][][] salt, float[][][] temp, int k, float[][][] sedWC)
        {
            float sed = 0;
            float t = 20;
            float s = 0;
            bool isSal = true;
            if (model.IsSalinityOn && salt != null)
            {
                s = salt[0][cellIdx][k];
                // A salinity above 2 switches the isSal flag passed to WaterDensity to false. The
                // value is then multiplied by 1000 before that call.
                if (s > 2) isSal = false;
                s *= 1000;
            }
            if (model.IsTemperatureOn && temp != null)
            {
                t = temp[0][cellIdx][k];
            }
            if (model.IsSedimentOn && sedWC != null)
            {
                for (int z = 0; z < model.NSED + model.NSND; z++)
                {
                    sed += sedWC[z][cellIdx][k];
                }
            }
            return WaterScience.WaterDensity(t, s, sed, isSal);
        }

        /// <summary>
        /// Gets a Map by a list of Cell Indices, if cellIdx is null it will just copy the entire array
        /// </summary>
        public static float[] GetMap(Model model, float[] map, int[] cellIdx = null)
        {
            if (model == null || map == null) return null;
            Grid grid = model.Grid;
            int count = cellIdx == null ? model.Grid.LC : cellIdx.Length;
            float[] val = new float[count];
            for (int i = 0; i < count; i++)
            {
                int idx = cellIdx == null ? i : cellIdx[i];
                val[i] = map[idx];
            }
            return val;
        }

        /// <summary>
        /// Reads per-cell AHO and AHD values. If the file is missing, the maps are left untouched
        /// and the method returns.
        /// </summary>
        public void Read_AHMAP(Model model, string strWorkPath, string fileName, IODiagnostic diag)
        {
            string inputFile;
            inputFile = Path.Combine(strWorkPath, fileName);
            if (!File.Exists(inputFile))
            {
                Console.WriteLine("Input file: {0}, excluded from simulation.", fileName);
                return;
            }
            Console.WriteLine("Read Data from {0}", fileName);
            string[] strArray;
            string lin = "";
            int col, row;
            int N = model.Grid.Cells.Count;
            // Both maps are reallocated before parsing, so previously loaded or default values are
            // discarded and unlisted cells become 0.
            MapAHO = new float[N];
            MapAHD = new float[N];

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(inputFile, System.IO.FileMode.Open,
                        System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)))
                {
                    // Skips blank lines and lines whose first character is in Utilities.Comments.
                    // The first data line is left in lin.
                    do
                    {
                        lin = sr.ReadLine().Trim();
                    } while (!sr.EndOfStream && (string.IsNullOrEmpty(lin) || Utilities.Comments.Contains(lin[0])));

                    // Each data line holds an index, column, row, AHO and AHD. The index field is
                    // parsed but not used; cells are found by column and row. Parsing stops at the
                    // first empty line or at end of file.
                    while (!string.IsNullOrEmpty(lin))
                    {
                        strArray = Regex.Split(lin, "\\s+");
                        int u = Utilities.ParseInt(strArray[0], 0);
                        col = Utilities.ParseInt(strArray[1], 0);
                        row = Utilities.ParseInt(strArray[2], 0);
                        Cell cell = model.Grid.Cell(col, row);
                        if (cell != null)
                        {
                            // The current map entry is passed to ParseFlt as its fallback
                            // argument.
                            MapAHO[cell.ID - 1] = Utilities.ParseFlt(strArray[3], MapAHO[cell.ID - 1]);
                            MapAHD[cell.ID - 1] = Utilities.ParseFlt(strArray[4], MapAHD[cell.ID - 1]);
                            // A negative AHO is multiplied by minus the cell area. Example: -0.01
                            // in a 100 by 50 cell becomes 0.01·5000 = 50.
                            if (MapAHO[cell.ID - 1] < 0) MapAHO[cell.ID - 1] *= -cell.DX * cell.DY;
                        }
                        lin = sr.EndOfStream ? string.Empty : sr.ReadLine().Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
            return;
        }
        /// <summary>
        /// Writes nothing when either map is null. Each row is the cell's ID plus one, its column,
        /// its row, AHO and AHD, in fields 7, 7, 7, 21 and 21 wide. File errors go to
        /// CommonLib.ShowReadWriteFileError rather than being thrown.
        /// </summary>
        public void Write_AHMAP(Model model, string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (MapAHO == null || MapAHD == null) return;
            try
            {
                // Created under the name the reader opens (lower-cased, it was another file on Linux).
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine("{0}\r\nC  **CGD {1}",
                        "C  EFDC DAM INPUT FILE - CELL CENTER AHMAPH\r\n" +
                        "C  THIS FILE CONTAINS THE VALUES OF THE HORIZONTAL EDDY\r\n" +
                        "C  VISCOSITY AT EACH CELL CENTER IN THE GRID. THIS COULD\r\n" +
                        "C  BE USED WITH THE NUDGING TECHNIQUE TO ALTER THE VALUE\r\n" +
                        "C  OF THE EDDY VISCOSITY.  THE UNITS ARE IN M2/S.", EFDC_Data.Version);
                    sw.WriteLine("C  **Project Title: " + model.ProjectTitle);
                    sw.WriteLine("C **NDAYS IF NEGATIVE AHMAP = -AHMAP(KNOWN FROM INTIIAL DEFINITION)");
                    sw.WriteLine("C **PLUS AREA, ELSE AHMAP = AHMAP(NDAYS)/(NDAY/REAL(REFPER)) PLUS AREA.");
                    sw.WriteLine("C **NDAYS NEGATIVE WHEN BLOCK == 0");

                    foreach (Cell cell in model.Grid.Cells)
                    {
                        sw.WriteLine("{0,7}{1,7}{2,7}{3,21}{4,21}", cell.ID + 1, cell.Col, cell.Row, MapAHO[cell.ID - 1], MapAHD[cell.ID - 1]);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
            return;
        }

        /// <summary>
        /// Both maps are always reallocated to the cell count. The file is consulted only when AVO
        /// is negative.
        /// </summary>
        public void Read_AVMAP(Model model, string strWorkPath, string fileName, IODiagnostic diag)
        {
            int col, row;
            int N = model.Grid.Cells.Count;
            MapAVO = new float[N];
            MapABO = new float[N];
            if (AVO >= 0)
            {
                for (int i = 0; i < N; i++)
                {
                    MapAVO[i] = (float)AVO;
                    MapABO[i] = (float)ABO;
                }
                return;
            }
            else
            {
                string inputFile = Path.Combine(strWorkPath, fileName);
                // A missing file when AVO is negative leaves both maps all zeros.
                if (!File.Exists(inputFile))
                {
                    Console.WriteLine("Input file: {0}, excluded from simulation.", fileName);
                    return;
                }

                Console.WriteLine("Read Data from {0}", fileName);

                string[] strArray;
                string lin = "";
                try
                {
                    using (StreamReader sr = new StreamReader(new FileStream(inputFile, System.IO.FileMode.Open,
                            System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)))
                    {
                        do
                        {
                            lin = sr.ReadLine().Trim();
                        } while (!sr.EndOfStream && (string.IsNullOrEmpty(lin) || Utilities.Comments.Contains(lin[0])));

                        // Same line layout as the AHMAP reader (index, column, row, AVO, ABO) with
                        // the same stop rule. No sign conversion is applied here.
                        while (!string.IsNullOrEmpty(lin))
                        {
                            strArray = Regex.Split(lin, "\\s+");
                            int u = Utilities.ParseInt(strArray[0], 0);
                            col = Utilities.ParseInt(strArray[1], 0);
                            row = Utilities.ParseInt(strArray[2], 0);
                            Cell cell = model.Grid.Cell(col, row);
                            if (cell != null)
                            {
                                MapAVO[cell.ID - 1] = Utilities.ParseFlt(strArray[3], MapAVO[cell.ID - 1]);
                                MapABO[cell.ID - 1] = Utilities.ParseFlt(strArray[4], MapABO[cell.ID - 1]);
                            }
                            lin = sr.EndOfStream ? string.Empty : sr.ReadLine().Trim();
                        }
                    }
                }
                catch (Exception ex)
                {
                    CommonLib.ShowReadWriteFileError(fileName, ex, true);
                }
            }
        }
        /// <summary>
        /// Same layout as Write_AHMAP with AVO and ABO values. It returns without writing when
        /// either map is null.
        /// </summary>
        public void Write_AVMAP(Model model, string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (MapAVO == null || MapABO == null) return;
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine("{0}\r\nC  **CGD {1}",
                        "C  EFDC DAM INPUT FILE - CELL CENTER AVMAP\r\n" +
                        "C  THIS FILE CONTAINS THE VALUES OF THE VERTICAL EDDY\r\n" +
                        "C  VISCOSITY AND BOTTOM STRESS AT EACH CELL CENTER IN THE GRID\r\n" +
                        "C  THIS COULD BE INCLUDED WITH THE NUDGING TECHNIQUE TO ALTER\r\n" +
                        "C  THE VALUE OF THE EDDY VISCOSITY.  THIS TECHNIQUE COULD BE\r\n" +
                        "C  USED TO MODEL DENSE VEGETATION OR OTHER FORMS OF VERTICAL\r\n" +
                        "C  MOMENTUM DISSIPATION.  THE UNITS ARE IN M2/S.", EFDC_Data.Version);
                    sw.WriteLine("C  **Project Title: " + model.ProjectTitle);
                    sw.WriteLine("C **NDAYS IF NEGATIVE AVMAP = -AVMAP(KNOWN FROM INTIIAL DEFINITION)");
                    sw.WriteLine("C **PLUS AREA, ELSE AVMAP = AVMAP(NDAYS)/(NDAY/REAL(REFPER)) PLUS AREA.");
                    sw.WriteLine("C **NDAYS NEGATIVE WHEN BLOCK == 0");

                    foreach (Cell cell in model.Grid.Cells)
                    {
                        sw.WriteLine("{0,7}{1,7}{2,7}{3,21}{4,21}", cell.ID + 1, cell.Col, cell.Row, MapAVO[cell.ID - 1], MapABO[cell.ID - 1]);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// The first data line gives the cell count. Exactly that many following lines are then
        /// read, and lines with fewer than three fields still count toward it.
        /// </summary>
        public void Read_MAPHMD(Model model, string strWorkPath, string fileName, IODiagnostic diag)
        {
            string inputFile;
            inputFile = Path.Combine(strWorkPath, fileName);
            if (!File.Exists(inputFile))
            {
                Console.WriteLine("Input file: {0}, excluded from simulation.", fileName);
                return;
            }

            Console.WriteLine("Read Data from {0}", fileName);

            int col, row;
            string[] strArray;
            string lin = "";
            long curLine;

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(inputFile, System.IO.FileMode.Open,
                        System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)))
                {
                    do
                    {
                        lin = sr.ReadLine().Trim();
                    } while (!sr.EndOfStream && (string.IsNullOrEmpty(lin) || Utilities.Comments.Contains(lin[0])));
                    strArray = Regex.Split(lin, "\\s+");
                    if (strArray.Length >= 1)
                        nHMDCells = Utilities.ParseInt(strArray[0], 0);

                    // A count below 1 turns Everglades mode off, so isHMD then returns true for
                    // every cell.
                    if (nHMDCells < 1) ISEVER = 0;

                    for (long n = 0; n < nHMDCells; n++)
                    {
                        lin = sr.ReadLine();
                        strArray = Regex.Split(lin.Trim(), "\\s+");
                        // A line needs at least three fields to be used. Only the column and row
                        // are read.
                        if (strArray.Length >= 3)
                        {
                            curLine = Utilities.ParseInt(strArray[0], 0);
                            col = Utilities.ParseInt(strArray[1], 0);
                            row = Utilities.ParseInt(strArray[2], 0);
                            Cell cell = model.Grid.Cell(col, row);
                            // Flags are only set, never cleared here, so cells flagged earlier
                            // stay flagged.
                            if (cell != null) HMDCells[cell.ID - 1] = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }

            return;
        }

        /// <summary>
        /// Writes the stored nHMDCells followed by the ID, column and row of each flagged cell. If
        /// the mask has changed since reading, the written count may not match the number of rows
        /// written.
        /// </summary>
        public void Write_MAPHMD(Model model, string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine("{0}\r\nC **  CGD {1}", "C  EFDC DAM INPUT FILE - CELL CENTER MAP OF WETLANDS HDM AREA", EFDC_Data.Version);
                    sw.WriteLine("C **  Project Title: " + model.ProjectTitle);
                    sw.WriteLine("C **");
                    sw.WriteLine("C **  THIS MAP FILE PROVIDES THE CELLS WHERE EVERGLADES HDM EQUATIONS ARE SOLVED");
                    sw.WriteLine("C **  IF ISEVER = 0, THIS FILE SHOULD BE -1");
                    sw.WriteLine("C **  FORMAT IS (NL) EQUALS TO CELL NUMBER(LC)");
                    sw.WriteLine("C **");
                    sw.WriteLine("{0,7}", nHMDCells);
                    foreach (Cell cell in model.Grid.Cells)
                    {
                        if (HMDCells[cell.ID - 1])
                            sw.WriteLine("{0,8} {1,7} {2,7}", cell.ID, cell.Col, cell.Row);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }

            return;
        }

        /// <summary>
        /// A missing file turns vegetation off by setting ISVEG to 0. Otherwise the reader picks
        /// between two layouts, appends the classes to VegClasses and remaps cells whose Veg values
        /// name undefined classes.
        /// </summary>
        public void Read_VEGE(Model model, string strWorkPath, string fileName, IODiagnostic diag)
        {
            string inputFile;
            inputFile = Path.Combine(strWorkPath, fileName);
            if (!File.Exists(inputFile))
            {
                Console.WriteLine("Input file: {0}, excluded from simulation.", fileName);
                ISVEG = 0;
                return;
            }

            string[] strArray;
            string[] strArray2 = null;
            bool old = true;
            string lin;
            var refDate = new DateTime(2012, 3, 1);
            int i, nVeg = 0;
            string hdr = "";
            try
            {
                int n = 0;
                using (StreamReader sr = new StreamReader(new FileStream(inputFile, System.IO.FileMode.Open,
                        System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)))
                {
                    do
                    {
                        n++;
                        lin = sr.ReadLine().Trim();
                        // Keeps the eleventh line read, but only if the comment-skipping loop
                        // reaches that far, for the format test below.
                        if (n == 11) hdr = lin;
                    } while (!sr.EndOfStream && (string.IsNullOrEmpty(lin) || Utilities.Comments.Contains(lin[0])));

                    strArray = Regex.Split(lin, "\\s+");

                    if (hdr != "") strArray2 = Regex.Split(hdr, "\\s+");

                    // The newer layout is chosen only when the first data line has at least three
                    // fields and the saved line parses as int, int, int, float with a first value
                    // from 1 to 1999. Any other case keeps the old layout.
                    if (strArray.Length >= 3 && strArray2 != null && int.TryParse(strArray2[0], out i) && int.TryParse(strArray2[1], out int v) && int.TryParse(strArray2[2], out int d) && float.TryParse(strArray2[3], out float x) && i > 0 && i < 2000) old = false;

                    if (old)
                    {
                        // Old layout header: class count, VegWater, series count and velocity
                        // scale.
                        int.TryParse(strArray[0], out nVeg);
                        int.TryParse(strArray[1], out VegWater);
                        int.TryParse(strArray[2], out nVegSeries);
                        float.TryParse(strArray[3], out VegVelScale);
                        for (i = 0; i < nVeg; i++)
                        {
                            lin = sr.ReadLine();
                            strArray = Regex.Split(lin.Trim(), "\\s+");

                            if (strArray.Length >= 8)
                            {
                                var veg = new Vegetation(i + 1);
                                veg.iVegSer = Utilities.ParseInt(strArray[1], veg.iVegSer);
                                veg.Density = Utilities.ParseFlt(strArray[2], veg.Density);
                                veg.Diameter = Utilities.ParseFlt(strArray[3], veg.Diameter);
                                veg.Height = Utilities.ParseFlt(strArray[4], veg.Height);
                                veg.Alpha = Utilities.ParseFlt(strArray[5], veg.Alpha);
                                // Lines with more than nine fields carry Beta1, Beta2, SCVeg and a
                                // name in fields six to nine. Shorter lines put SCVeg at six and
                                // the name at seven and leave the betas at their defaults.
                                if (strArray.Length > 9)
                                {
                                    veg.Beta1 = Utilities.ParseFlt(strArray[6], veg.Beta1);
                                    veg.Beta2 = Utilities.ParseFlt(strArray[7], veg.Beta2);
                                    veg.SCVeg = Utilities.ParseFlt(strArray[8], veg.SCVeg);
                                    veg.Name = strArray[9].Trim();
                                }
                                else
                                {
                                    veg.SCVeg = Utilities.ParseFlt(strArray[6], veg.SCVeg);
                                    veg.Name = strArray[7].Trim();
                                }
                                VegClasses.Add(veg);
                                // For projects whose ProjVersion precedes refDate and that are not
                                // GVC models, density is divided by the layer count KC. The
                                // division runs after Add but still updates the listed object.
                                if (model.ProjVersion < refDate && !model.IsEFDC_GVC)
                                {
                                    veg.Density = veg.Density/model.Grid.KC;
                                }
                                // The first class with non-positive density, or with non-positive
                                // diameter while VegWater is still 0, becomes the water class.
                                // Later matches overwrite it, so the last match wins.
                                if (veg.Density <= 0 || (veg.Diameter <= 0 && VegWater == 0))
                                    VegWater = i + 1;
                            }
                        }

                        sr.Close();
                        if (nVegSeries > 0)
                        {
                            // Series are read only in the old layout and only after the main file
                            // is closed.
                            VegData.ReadVegser(VEGSER, strWorkPath);
                        }
                    }
                    else if(strArray.Length >= 2 && int.TryParse(strArray[0], out nVeg) && int.TryParse(strArray[1], out VegWater) && float.TryParse(strArray[2], out VegVelScale))
                    {
                        for (i = 0; i < nVeg; i++)
                        {
                            lin = sr.ReadLine();
                            strArray = Regex.Split(lin.Trim(), "\\s+");

                            if (strArray.Length >= 9)
                            {
                                var veg = new Vegetation(i);
                                veg.iVegSer = Utilities.ParseInt(strArray[1], veg.iVegSer);
                                veg.Density = Utilities.ParseFlt(strArray[2], veg.Density);
                                veg.Diameter = Utilities.ParseFlt(strArray[3], veg.Diameter);
                                veg.Height = Utilities.ParseFlt(strArray[4], veg.Height);
                                veg.Alpha = Utilities.ParseFlt(strArray[5], veg.Alpha);
                                veg.Beta1 = Utilities.ParseFlt(strArray[6], veg.Beta1);
                                veg.Beta2 = Utilities.ParseFlt(strArray[7], veg.Beta2);
                                veg.SCVeg = Utilities.ParseFlt(strArray[8], veg.SCVeg);
                                if (model.ProjVersion < refDate && !model.IsEFDC_GVC)
                                {
                                    veg.Density = veg.Density/model.Grid.KC;
                                }
                                VegClasses.Add(veg);
                            }
                        }
                    }
                }

                // Reset cells that reference a vegetation class that was not defined
                foreach (var cell in model.Grid.Cells)
                {
                    // Negative values and values from nVeg + 1 to 90 are reset to VegWater, while
                    // values of 91 and above are kept. Example: with nVeg = 5, Veg 7 becomes
                    // VegWater and Veg 95 is unchanged.
                    if (cell.Veg < 0 || (cell.Veg > nVeg && cell.Veg < 91))
                    {
                        cell.Veg = VegWater;
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }
        /// <summary>
        /// The EEMS85 format writes every class field, including Beta1, Beta2 and a 15-wide name.
        /// Other formats omit the betas. Both write VegClasses.Count as the class count.
        /// </summary>
        public void Write_VEGE(Model model, string fileName, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    if (format == Constants.InputFormat.EEMS85)
                    {
                        sw.WriteLine("{0}\r\nC **  PROJECT TITLE: {1}", "C  EFDC+ INPUT FILE - VEGE", model.ProjectTitle);
                        sw.WriteLine("C  THIS FILE CONTAINS ICOMMENT LINES, PRECEDED WITH C , AT THE TOP.  THIS HEADER");
                        sw.WriteLine("C  THE FUTURE INPUT DATA.");
                        sw.WriteLine("C **");
                        sw.WriteLine("C **  Figures:  Cd <= 2.6 - Cylinder; Cd > 2.6 - Squares;  cohStem - uniform velocity profile in vegetated cell.");
                        sw.WriteLine("C **");
                        sw.WriteLine("C **  N,    ActiveCounter, ActiveCellStatus,  Vegetation density,  Vegetation stem diameter,  Vegetation height,  multiplier,   Drag Coefficient,  relative canopy width,   Veg Name");
                        sw.WriteLine("C **");
                        sw.WriteLine("C **  global variable vegarray(N) > 0, Vegetation present,");
                        sw.WriteLine("C **  global variable vegarray(N) <= 0, No Vegetation present,");
                        sw.WriteLine("C **");
                        sw.WriteLine("C **");
                        sw.WriteLine("  {0,7} {1,7} {2,7}  {3:F1}", VegClasses.Count, VegWater, nVegSeries, VegVelScale);
                        for (int i = 0; i < VegClasses.Count; i++)
                        {
                            sw.WriteLine("{0,7}{1,7}{2,7}{3,7:E1}{4,7:E1}{5,7:E1}{6,7:E1}{7,7:E1}{8,7:E1}{9,15}", i + 1, VegClasses[i].iVegSer, VegClasses[i].Density, VegClasses[i].Diameter, VegClasses[i].Height, VegClasses[i].Alpha, VegClasses[i].Beta1, VegClasses[i].Beta2, VegClasses[i].SCVeg, VegClasses[i].Name);
                        }
                    }
                    else
                    {
                        sw.WriteLine("{0} (CGD {1})", "C  EFDC DAM INPUT FILE - VEGE", EFDC_Data.Version);
                        sw.WriteLine("C **  PROJECT TITLE: " + model.ProjectTitle);
                        sw.WriteLine("C  THIS FILE CONTAINS ICOMMENT LINES, PRECEDED WITH C , AT THE TOP.  THIS HEADER");
                        sw.WriteLine("C  EFDC INPUT FILE  -  BLOCK = VEGE");
                        sw.WriteLine("C */ACTIVATION SWITCH - FOR ALL VEGETATION COEFFICIENTS");
                        sw.WriteLine("C **   ISVEG ISVEGL        ISITB");
                        sw.WriteLine("C");
                        sw.WriteLine("C **  BLOCK 17: VERTICAL VEGETATION COEFFICIENT MAP + NUDGING");
                        sw.WriteLine("C **  N,    actcnt,   cohpv,     cohv,   cohstem,    vegk1,    vegk2,     beta1,     beta2,        sceffv");
                        sw.WriteLine("C **  global array variable mhkveg(n,ntervegtype) > 0, veg present,");
                        sw.WriteLine("C **  global array variable mhkveg(n,ntervegtype) <= 0, NO veg present,");
                        sw.WriteLine("  {0,7} {1,7} {2,7}  {3:F1}", VegClasses.Count, VegWater, nVegSeries, VegVelScale);
                        for (int i = 0; i < VegClasses.Count; i++)
                        {
                            sw.WriteLine("{0,7}{1,7}{2,12:E4}{3,12:E4}{4,12:E4}{5,12:E4}{6,12:E4}  {7}",
                                i + 1, VegClasses[i].iVegSer, VegClasses[i].Density, VegClasses[i].Diameter, VegClasses[i].Height,
                                VegClasses[i].Alpha, VegClasses[i].SCVeg, VegClasses[i].Name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
            // The series file is written after, and outside, the try block, so it is attempted
            // even when writing the main file failed.
            if (nVegSeries > 0)
            {
                VegData.WriteVegser(model, VEGSER, "VEGSER", format);
            }            
        }
    }
}
