/*
 * Loads, holds, edits and writes the wave forcing for an EFDC grid model: per-cell wave height,
 * direction, period, length, dissipation and radiation stresses, stored as one row per time block
 * with one entry per grid cell. The readers (`ReadWaveBL`, `ReadWaveTimes`, `ReadWaveXXX`,
 * `ReadWaves`, `ReadSwanGroup`, `ReadSwanTable`) fill these `[block][cell]` arrays and the
 * `WaveCells` mask, indexing cells by `Cell.ID - 1`. Calls must come in order: `nBlocks` comes
 * from `ReadWaveTimes` (or is set directly) before the SWAN readers loop over blocks, and
 * `ReadSwanLocation` must set `nSWNLOC`, `XCEL` and `YCEL` before a location-less SWAN table is
 * read or interpolated. Two wavelength solvers fill missing lengths, and `CalcRadiationStress`
 * derives Sxx, Sxy and Syy from the SWAN values. Writers produce matching wave, times, cells and
 * location files, and `GetDataFrom` deep-copies the per-cell data from another instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;

using static EVRALIX.Interpolation2D;


namespace EVRALIX.EFDC
{
    // Define input stucture
    public class WaveModule
    {
        #region Private members variables
        /// <summary>
        /// Owning model; it supplies the grid (cell count `LC`, `JC`, cell lookup by number or by
        /// column/row, depths and centres), the timing range and the results time search used
        /// throughout.
        /// </summary>
        private Model my_model;
        #endregion

        /// <summary>
        /// SWAN run settings; `ReadSwanGroup` takes its grid window from `M1`, `N1`, `M2` and `N2`.
        /// </summary>
        public SwanModel SwanModel;

        /// <summary>
        /// Specific module inputs, in the same order as F81(*).INP
        /// </summary>
        public int WaveCell;
        public int IFWAVE;
        public int SWANGRP;
        public int ISSTEAD;
        public int ISWRSR;
        public int ISWRSI;
        public double KS_Rough;
        public double WVDISV;
        public double WVLSH;
        public double WVLSX;
        public int ISWVSD;
        public int WVLCAL;
        public int NTSWV;
        public int ISWCBL;
        public int ISDZBR;
        public float WVPRD;
        public string NWVDAT;
        public float CVTWHA;
        /// <summary>
        /// One flag per grid cell, indexed by `Cell.ID - 1`; the readers set an entry to true when
        /// a line lands on that cell, and the writers emit only flagged cells.
        /// </summary>
        public bool[] WaveCells;
        /// <summary>
        /// Per-block, per-cell arrays indexed `[block][Cell.ID - 1]`; `ResizeArrayBlock` sizes all
        /// eight together so the block count stays the same across them.
        /// </summary>
        public float[][] Height;
        public float[][] Direction;
        public float[][] Period;
        public float[][] Length;
        public float[][] Dissipation;
        public float[][] Sxx;
        public float[][] Sxy;
        public float[][] Syy;
        /// <summary>
        /// One time per block, filled by `ReadWaveTimes` and searched by `TimeIndex`.
        /// </summary>
        public double[] Times;
        /// <summary>
        /// Number of SWAN output locations; `XCEL` and `YCEL` hold one coordinate pair per location
        /// and are resized to this count.
        /// </summary>
        public int nSWNLOC;
        public double[] XCEL;
        public double[] YCEL;

        /// <summary>
        /// Number of time blocks currently held; the readers rewrite it and resize the block arrays
        /// to match.
        /// </summary>
        public int nBlocks;
        /// <summary>
        /// Used as the gravitational acceleration term in the wavelength solvers and in the height
        /// conversion of `ReadWaves`.
        /// </summary>
        public static float GSI = 9.8071f;
        public int RHO = 1025;      // kg/m**3, density of water 使用密度作为常数//excess pressure

        /// <summary>
        /// When false, `ReadWaveXXX` computes a wavelength for lines that give zero length but a
        /// height above 0.0001.
        /// </summary>
        public bool bWaveNewF = true;//new format swan F63 file

        public bool isInter = false;  //是否插值属性
        public int iInterOpt = -1;    //-1=Not interpolate; 0=Along Selected Line; 1=Entire Domain
        public string PolyFile = "";  //配合3D_Wind, 供区域插值时使用的线或面文件

        //EFDC_Explorer中，解耦后，Waves.cs里必须有的构造函数
        public WaveModule(Model model)
        {
            // Defaults are set before `ResizeArray` runs; `nBlocks = 1` makes sure one block row
            // is allocated. `nSWNLOC` is still 0, so `XCEL` and `YCEL` start empty.
            ISWRSR = 1;
            KS_Rough = 0.000025;
            WVDISV = 1.0;// WVDISV体积粘性系数
            WVLSH = 0.1;
            WVLSX = 0.1;
            NTSWV = 200;
            NWVDAT = "";
            nBlocks = 1;
            RHO = 1025;
            bWaveNewF = true;//new format swan F63 file
            iInterOpt = -1;
            PolyFile = "";

            my_model = model;
            SwanModel = new SwanModel(my_model);
            ResizeArray(my_model.Grid.LC);
        }

        // Properties

        // EFDC model object property
        public Model Model
        {
            // Read-only; the owning model can only be set through the constructor.
            get { return my_model; }
        }

        //EFDC_Explorer中，解耦后，Waves.cs里必须有的更新方法
        #region Methods
        public virtual void UpdateCellIndices()
        {
            // Passes the mask and every block row of the per-cell arrays to the grid's remapping
            // routine, with false or 0 as the fill value; `Times`, `XCEL` and `YCEL` are not
            // touched.
            my_model.Grid.UpdateCellArray(ref WaveCells, false);

            // Only the first `nBlocks` rows are passed, so this count must match the allocated
            // rows.
            for (int k = 0; k < nBlocks; k++)
            {
                my_model.Grid.UpdateCellArray(ref Height[k], 0.0f);
                my_model.Grid.UpdateCellArray(ref Direction[k], 0.0f);
                my_model.Grid.UpdateCellArray(ref Period[k], 0.0f);
                my_model.Grid.UpdateCellArray(ref Length[k], 0.0f);
                my_model.Grid.UpdateCellArray(ref Dissipation[k], 0.0f);
                my_model.Grid.UpdateCellArray(ref Sxx[k], 0.0f);
                my_model.Grid.UpdateCellArray(ref Sxy[k], 0.0f);
                my_model.Grid.UpdateCellArray(ref Syy[k], 0.0f);
            }
        }

        //EFDC_Explorer中，解耦后，Waves.cs里必须有的预留阵列
        public void ResizeArray(int lc)
        {
            // Allocates the cell mask and the block arrays for `lc` cells, using the current
            // `nBlocks` and `nSWNLOC`.
            WaveCells = new bool[lc];
            // Replaces the array from the line above with one where every cell starts flagged as a
            // wave cell.
            WaveCells = Enumerable.Repeat(true, lc).ToArray();  //not T-PICS wind stress!

            ResizeArrayBlock(lc, nBlocks);

            ArrayResize.Resize1D(ref XCEL, nSWNLOC);
            ArrayResize.Resize1D(ref YCEL, nSWNLOC);
        }

        //EFDC_Explorer中，解耦后，Waves.cs里必须有的预留阵列
        public void ResizeArrayBlock(int lc, int nBlocks)
        {
            // Sizes all eight per-cell fields to `nBlocks` rows of `lc` entries; the readers call
            // it to reserve room ahead and again to trim to the final block count.
            ArrayResize.Resize2D(ref Height, nBlocks, lc);
            ArrayResize.Resize2D(ref Direction, nBlocks, lc);
            ArrayResize.Resize2D(ref Period, nBlocks, lc);
            ArrayResize.Resize2D(ref Length, nBlocks, lc);
            ArrayResize.Resize2D(ref Dissipation, nBlocks, lc);
            ArrayResize.Resize2D(ref Sxx, nBlocks, lc);
            ArrayResize.Resize2D(ref Sxy, nBlocks, lc);
            ArrayResize.Resize2D(ref Syy, nBlocks, lc);
        }

        /// <summary>
        /// Returns block 0 only, in the order Height, Sxx, Syy, Sxy, Dissipation, Direction; note
        /// that Syy comes before Sxy.
        /// </summary>
        public float[] GetWaveIC(int cellIdx)
        {
            // Throws if `cellIdx` is outside the block 0 row or if no block row exists.
            float[] IC = { Height[0][cellIdx], Sxx[0][cellIdx], Syy[0][cellIdx], Sxy[0][cellIdx], Dissipation[0][cellIdx], Direction[0][cellIdx] };
            return IC;
        }

        //EFDC_Explorer中，解耦后，Waves.cs里必须有的方法：返回给定时间在Results时间阵列里的序数
        public int TimeIndex(double time)
        {
            // Delegates to the results time search over the per-block `Times` array, using the
            // manager's time-array tolerance.
            return my_model.Results.FindTime(Times, time, my_model.Manager.TimeArray.Tolerance);
        }

        //EFDC_Explorer中，解耦后，Waves.cs里必须有的静态方法
        //interactively determine wave length from depth and wave period
        public static double WaveLength(double h, double T)    //airyman
        {
            // Solves the linear dispersion relation L = L0·tanh(2πh/L) by damped fixed-point
            // iteration, where `h` is depth and `T` is period. Each new L is the average of two
            // parts the new estimate and one part the old one.
            double L, L0, L1, M;
            double wigg;

            // Deep-water length g·T²/(2π). For T = 8 this is about 1.561 × 64 ≈ 99.9.
            L0 = GSI / (2.0 * Math.PI) * T * T;
            wigg = 2.0 * Math.PI * h;
            L1 = L0;
            for (int k = 0; k < 10; k++)
            {
                // Worked step for h = 10, T = 8: wigg = 62.83, and tanh(62.83/99.9) ≈ 0.557, so M
                // ≈ 55.7. Then L = (2·55.7 + 99.9)/3 ≈ 70.4, and the next pass starts from 70.4.
                M = L0 * Math.Tanh(wigg / L1);
                L = (2.0 * M + L1) / 3.0;
                // Stops once two estimates differ by less than 0.001 in the length units.
                if (Math.Abs(L1 - L) < 0.001)
                {
                    return L;
                }
                else
                {
                    L1 = L;
                }
            }
            // After 10 passes without meeting the tolerance, returns the last estimate.
            return L1;
        }


        /// <summary>
        /// Residual of the dispersion relation for a trial length `RLS`, period `TP` and depth
        /// `HD`: the speed RLS/TP minus the phase speed sqrt(g·L/(2π)·tanh(2πh/L)). It is zero at
        /// the true wavelength, negative for shorter trial lengths and positive for longer ones.
        /// </summary>
        public static double DISRELATION(double RLS, double TP, double HD)
        {
            return (RLS / TP - Math.Sqrt(GSI * RLS / 2.0 / Math.PI * Math.Tanh(2.0 * Math.PI * HD / RLS)));
        }


        /// <summary>
        /// Finds the wavelength between `x1` and `x2` by halving a step up to 40 times, keeping the
        /// end where `DISRELATION` is not positive. Callers pass 0.1, 20 times the largest cell
        /// size, and 0.001 as the accuracy.
        /// </summary>
        public static float WaveLength(double x1, double x2, double xacc, double tp, double hd)
        {
            //	C The root is found by Newton-Raphson method safeguarded by bisection

            int MAXIT = 40;
            double dx;
            float rtnewt = 0;
            double df, temp, f;

            f = DISRELATION(x2, tp, hd);
            double fl = DISRELATION(x1, tp, hd);

            // The starting point and step are chosen just below; this assignment is replaced by
            // both branches.
            if (fl * f >= 0.0)
            {
                rtnewt = (float)x2;
            }

            // With a negative residual at `x1` (the short end), the search starts from `x1` and
            // steps toward `x2`. Otherwise it starts from `x2` and steps toward `x1`.
            if (fl < 0.0)
            {
                rtnewt = (float)x1;
                dx = x2 - x1;
            }
            else
            {
                rtnewt = (float)x2;
                dx = x1 - x2;
            }

            for (int k = 0; k < MAXIT; k++)
            {
                // Halving first means the first trial is the midpoint: for x1 = 0.1 and x2 = 1000,
                // temp = 500.05.
                dx = dx * 0.5;
                temp = rtnewt + dx;
                f = DISRELATION(temp, tp, hd);
                // The position moves forward only when the trial still has a non-positive
                // residual, so it stays on the short side of the root.
                if (f <= 0.0)
                {
                    rtnewt = (float)temp;
                }
                // Ends when the step falls under `xacc` or the root is hit exactly; 40 halvings
                // shrink a 1000 m bracket below 0.001.
                if ((Math.Abs(dx) < xacc) || (f == 0.0))
                {
                    return rtnewt;
                }
            }
            return rtnewt;
        }

        // Read EFDC Wave *.INP file from the main EFDC input file
        public void ReadWaveBL(string fileName,IODiagnostic diag)
        {
            // Scans every data line of the wave block file, picks the fields it knows from lines
            // of six or more tokens, and then skips one more data line.
            string[] strArr;
            string comment = "";
            string pBuf;
            if (my_model == null) return;
            if (!File.Exists(fileName))
            {
                Console.WriteLine("ERROR: File not found - " + fileName);
                return;
            }
            try
            {
                using (StreamReader fi = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    diag.Text = "Reading: " + Path.GetFileName(fileName);
                    while (!fi.EndOfStream)
                    {
                        try
                        {
                            do
                            {
                                pBuf = fi.ReadLine().Trim();
                            } while (string.IsNullOrEmpty(pBuf) || Utilities.Comments.Contains(pBuf[0]));

                            strArr = Regex.Split(pBuf.Trim(), Constants.StringSplit);
                            int nL = strArr.Length;
                            // Reset on every data line; the block count is rebuilt later by
                            // `ReadWaveTimes` or the block readers.
                            nBlocks = 0;
                            if (nL >= 6)
                            {
                                // `IndexOf(...) > 0` matches "STWAVE" only when it is not at the
                                // very start of the line; the file name then comes first and the
                                // factor second.
                                if (pBuf.IndexOf("STWAVE")>0)
                                {
                                    NWVDAT = strArr[0];
                                    CVTWHA = Utilities.ParseFlt(strArr[1], CVTWHA, "");
                                }
                                else
                                {
                                    CVTWHA = Utilities.ParseFlt(strArr[0], CVTWHA, "");
                                    // A parsed factor of exactly 0 is replaced by 1.
                                    if (CVTWHA == 0.0) CVTWHA = 1.0f;
                                }

                                // Tokens 4 and 5 are read in both layouts, so the positions are
                                // the same whether or not a file name leads the line.
                                NTSWV = Utilities.ParseInt(strArr[4], NTSWV, "");
                                ISDZBR = Utilities.ParseInt(strArr[5], ISDZBR, "");
                            }
                            // Consumes the following data line without using its fields.
                            InputUtilities.ReadDataLine(fi, out strArr, out comment);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("ERROR: Reading... " + fileName + ", " + ex.Message);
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

        // Method to read Wave Blocks Time *.INP file
        public void ReadWaveTimes(string fileName, IODiagnostic diag)
        {
            // Reads one time per data line, taking the first token, and makes `nBlocks` and the
            // block arrays match the number of times found.
            if (my_model == null) return;
            if (!File.Exists(fileName))
            {
                Console.WriteLine("ERROR: File not found - " + fileName);
                return;
            }
            try
            {
                string[] strArr;
                using (StreamReader fi = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    int i = 0;
                    // Reset here so times from an earlier read do not remain. With no data lines,
                    // `Times` stays a single 0.
                    Times = new double[1];

                    string p_buf = "";
                    // The progress bar is sized from the block count that was held before this
                    // read.
                    diag.Reset(nBlocks);
                    while (!fi.EndOfStream)
                    {
                        p_buf = fi.ReadLine();
                        if (!string.IsNullOrEmpty(p_buf) && !Utilities.Comments.Contains(p_buf[0]))
                        {
                            strArr = Regex.Split(p_buf.Trim(), Constants.StringSplit);
                            if (strArr.Length != 0)
                            {
                                i++;
                                Array.Resize(ref Times, i);
                                // `TryParse` stores 0 when the first token is not a number, so a
                                // bad line still counts as a block.
                                Double.TryParse(strArr[0], out Times[i - 1]);
                                diag.MoveForward(i);
                            }
                        }
                    }
                    // Resizes only when the count changed. For example, 24 time lines with
                    // `nBlocks` 1 gives 24 block rows.
                    if (i != nBlocks)
                    {
                        nBlocks = i;
                        ResizeArrayBlock(my_model.Grid.LC, nBlocks);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        // Method to read Wave Blocks Time *.INP file
        public void ReadWaveXXX(string fileName, IODiagnostic diag)
        {
            // Reads initial or time-varying wave fields in two line layouts, storing each line
            // into the current block and marking its cell as a wave cell.
            string[] pStrArr;
            string comment = "";
            if (my_model == null) return;
            if (!File.Exists(fileName))
            {
                Console.WriteLine("ERROR: File not found -" + fileName);
                return;
            }
            try
            {
                int ncol, nrow;
                Cell pP;

                using (StreamReader fi = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    diag.Text = "Reading: " + Path.GetFileName(fileName);
                    nBlocks = 0;
                    // Reserves 500 block rows ahead; more are added 500 at a time as blocks close.
                    ResizeArrayBlock(my_model.Grid.LC, nBlocks + 500);
                    int cellNum = 0;

                    double maxDxDy = 0;
                    // Upper bracket for the wavelength solver: 20 times the grid's largest cell
                    // size.
                    maxDxDy = my_model.Grid.GetMaxDXDY() * 20;
                    string pBuf = "";
                    while (!fi.EndOfStream)
                    {
                        try
                        {
                            //Read in initial waves: 1  =>  Height, Direction, Period
                            do
                            {
                                pBuf = fi.ReadLine().Trim();
                            } while (string.IsNullOrEmpty(pBuf) || Utilities.Comments.Contains(pBuf[0]));

                            pStrArr = Regex.Split(pBuf.Trim(), Constants.StringSplit);

                            // Three-token lines carry Height, Direction and Period for cells
                            // numbered in file order, starting at cell 1. All of them go into the
                            // current block, which is block 0 unless block lines came first.
                            if (pStrArr.Length == 3)
                            {
                                cellNum++;
                                pP = my_model.Grid.Cell(cellNum);

                                if (pP != null)
                                {
                                    int idx = pP.ID - 1;
                                    WaveCells[idx] = true;

                                    Height[nBlocks][idx] = Utilities.ParseFlt(pStrArr[0], Height[nBlocks][idx], "");
                                    Direction[nBlocks][idx] = Utilities.ParseFlt(pStrArr[1], Direction[nBlocks][idx], "");
                                    Period[nBlocks][idx] = Utilities.ParseFlt(pStrArr[2], Period[nBlocks][idx], "");
                                }
                            }
                            else
                            {
                                //Read in time-varying wave block data: 2  => ncol, nrow, Height, Direction, Period
                                ncol = Utilities.ParseInt(pStrArr[0], 0, "");
                                // Other lines are expected as column, row, then Height, Direction,
                                // Period, Length and Dissipation. A line with too few tokens
                                // throws, and the inner catch logs it and moves on to the next
                                // line.
                                nrow = Utilities.ParseInt(pStrArr[1], 0, "");
                                pP = my_model.Grid.Cell(ncol, nrow);
                                if (pP != null)
                                {
                                    int idx = pP.ID - 1;
                                    WaveCells[idx] = true;

                                    Height[nBlocks][idx] = Utilities.ParseFlt(pStrArr[2], Height[nBlocks][idx], "");
                                    Direction[nBlocks][idx] = Utilities.ParseFlt(pStrArr[3], Direction[nBlocks][idx], "");
                                    Period[nBlocks][idx] = Utilities.ParseFlt(pStrArr[4], Period[nBlocks][idx], "");

                                    Length[nBlocks][idx] = Utilities.ParseFlt(pStrArr[5], Length[nBlocks][idx], "");
                                    // Only files not in the new format get a computed length, and
                                    // only where the given length is 0 and the height is above
                                    // 0.0001. The cell depth is used as the water depth.
                                    if (!bWaveNewF && Length[nBlocks][idx] == 0.0 && Height[nBlocks][idx] > 0.0001)
                                        Length[nBlocks][idx] = WaveLength(0.1, maxDxDy, 0.001, Period[nBlocks][idx], pP.Depth);
                                    Dissipation[nBlocks][idx] = Utilities.ParseFlt(pStrArr[6], Dissipation[nBlocks][idx], "");
                                }
                                // A block closes when a line's row equals the grid's `JC`. For
                                // example, with `JC` = 40, the line for row 40 ends the block, and
                                // the next line starts block `nBlocks` + 1.
                                if (nrow == my_model.Grid.JC)
                                {
                                    nBlocks++;
                                    // At 500 closed blocks the arrays are resized to hold 1000
                                    // rows, and so on.
                                    if (nBlocks % 500 == 0) ResizeArrayBlock(my_model.Grid.LC, nBlocks + 500);
                                }
                            }
                        }
                        catch (Exception ex) { Console.WriteLine("ERROR: Reading... " + fileName + ", " + ex.Message); }
                    }
                    // A file with only three-token lines closes no block, yet it filled block 0,
                    // so the count is set to 1 to keep it.
                    if (nBlocks == 0 && cellNum > 0) nBlocks = 1;
                    // Trims the block arrays to the blocks actually read; with no cells and no
                    // blocks this leaves zero rows.
                    ResizeArrayBlock(my_model.Grid.LC, nBlocks);
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
            return;
        }

        // Read Waves F81model.wav file
        public void ReadWaves(string fileName, IODiagnostic diag)
        {
            // Reads a multi-block wave file whose header line decides how each data line's fields
            // are used. Each block is read as up to `LC` lines of column, row and values.
            string[] pStrArr;
            string comment = "";
            string pBuf = "";
            int nL, ncol, nrow;
            bool bHD = false;
            bool bRT = false;
            float hr = 0;

            if (my_model == null) return;
            if (!File.Exists(fileName))
            {
                Console.WriteLine("ERROR: F81model.wav File not found - " + fileName);
                return;
            }

            try
            {
                Cell p_C;
                using (StreamReader fi = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    do
                    {
                        // The skipped lines are upper-cased before the header keywords are
                        // checked, and the first non-comment line is kept as the first data line.
                        pBuf = fi.ReadLine().Trim().ToUpper();
                        // `IndexOf(...) > 0` matches a keyword only when it is not at the start of
                        // the line.
                        if (pBuf.IndexOf("LOCATION") > 0) bHD = true;
                        if (pBuf.IndexOf("RADSTRESS") > 0) bRT = true;
                    } while (!fi.EndOfStream && (string.IsNullOrEmpty(pBuf) || Utilities.Comments.Contains(pBuf[0])));

                    pStrArr = Regex.Split(pBuf, Constants.StringSplit);
                    nL = pStrArr.Length;

                    double maxDxDy = 0;
                    maxDxDy = my_model.Grid.GetMaxDXDY() * 20;
                    diag.Text = "Reading: " + Path.GetFileName(fileName);
                    nBlocks = 0;
                    // Reserves 100 block rows; the count grows by 100 each time `nBlocks` reaches
                    // a multiple of 100.
                    ResizeArrayBlock(my_model.Grid.LC, nBlocks + 100);
                    while (!fi.EndOfStream)
                    {
                        try
                        {
                            // Up to `LC` lines make one block. The next line is read only inside
                            // the branch, so once a line has fewer than 7 tokens, the remaining
                            // passes do nothing and the block ends.
                            for (int j = 0; j < my_model.Grid.LC; j++)
                            {
                                //Read in initial waves: 1  =>  Height, Direction, Period
                                if (nL >= 7)
                                {
                                    ncol = Utilities.ParseInt(pStrArr[0], 0, "");
                                    nrow = Utilities.ParseInt(pStrArr[1], 0, "");

                                    p_C = my_model.Grid.Cell(ncol, nrow);
                                    if (p_C != null)
                                    {
                                        int idx = p_C.ID - 1;
                                        WaveCells[idx] = true;
                                        if (bHD)  //height dir...
                                        {
                                            Height[nBlocks][idx] = Utilities.ParseFlt(pStrArr[2], Height[nBlocks][idx], "");
                                            Direction[nBlocks][idx] = Utilities.ParseFlt(pStrArr[3], Direction[nBlocks][idx], "");
                                            Period[nBlocks][idx] = Utilities.ParseFlt(pStrArr[4], Period[nBlocks][idx], "");
                                            Length[nBlocks][idx] = Utilities.ParseFlt(pStrArr[5], Length[nBlocks][idx], "");
                                            Dissipation[nBlocks][idx] = Utilities.ParseFlt(pStrArr[6], Dissipation[nBlocks][idx], "");
                                            // With more than seven tokens, Dissipation is taken
                                            // from token 7 and replaces the value from token 6.
                                            if (nL > 7) Dissipation[nBlocks][idx] = Utilities.ParseFlt(pStrArr[7], Dissipation[nBlocks][idx], "");
                                        }
                                        else
                                        {
                                            hr = Utilities.ParseFlt(pStrArr[2], 0, "");
                                            // The third token is converted to a height by
                                            // 2·sqrt(2·hr/g); for hr = 0.5 this gives
                                            // 2·sqrt(1/9.8071) ≈ 0.639. Direction and Dissipation
                                            // are not set in this layout.
                                            Height[nBlocks][idx] = (float)(2.0f * Math.Sqrt(2.0f * hr / GSI));   //U***2
                                            if (bRT)   //radiation stress
                                            {
                                                // For radiation stress files every cell uses the
                                                // single `WVPRD` period, and its length is solved
                                                // from that period and the cell depth.
                                                Period[nBlocks][idx] = WVPRD;
                                                Length[nBlocks][idx] = WaveLength(0.1, maxDxDy, 0.001, WVPRD, p_C.Depth);
                                            }
                                            else   //heigth rms, period, length for wave dissipation
                                            {
                                                // Otherwise the period is token 6, and the length is
                                                // token 7 when present.
                                                Period[nBlocks][idx] = Utilities.ParseFlt(pStrArr[6], Period[nBlocks][idx], "");
                                                if (nL > 7) Length[nBlocks][idx] = Utilities.ParseFlt(pStrArr[7], Length[nBlocks][idx], "");
                                            }
                                        }
                                    }
                                    nL = InputUtilities.ReadDataLine(fi, out pStrArr, out comment);
                                }
                                //loop through columns then rows
                            }

                            // Counts the block even when no line in it was used.
                            nBlocks++;
                            if (nBlocks % 100 == 0) ResizeArrayBlock(my_model.Grid.LC, nBlocks + 100);
                            // Reads one more line after each block, replacing the fields held from
                            // the loop before the next block begins.
                            nL = InputUtilities.ReadDataLine(fi, out pStrArr, out comment);
                        }
                        catch (Exception ex) { Console.WriteLine("ERROR: Reading... " + fileName + ", " + ex.Message); }
                    }

                    // Trims the arrays to the number of blocks counted.
                    ResizeArrayBlock(my_model.Grid.LC, nBlocks);
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
            return;
        }

        //拆分Sxx/Sxy/Syy出来的函数
        void CalcRadiationStress(float HS, float HD, double DIR, float WLEN, out float DSXX, out float DSXY, out float DSYY)
        {
            // Radiation stress components from linear wave theory for one cell. Callers pass the
            // cell depth as `HS`, the wave height as `HD`, the direction in radians as `DIR` and
            // the wavelength as `WLEN`. `KD` is twice the wavenumber times depth: with depth 5 and
            // length 50, 4π/50·5 ≈ 1.257.
            double KD = (4.0 * Math.PI / WLEN) * HS;
            // Wave energy density ρ·g·H²/8, here with the fixed value 9.81 for g rather than
            // `GSI`; for H = 1 and RHO = 1025 this is about 1256.9.
            float EZ = (float)(9.81 * RHO * HD * HD / 8.0d);
            // Ratio of group to phase speed, (1 + 2kh/sinh 2kh)/2; with KD 1.257, sinh ≈ 1.615, so
            // CGRP ≈ 0.889.
            float CGRP = (float)(((1.0d + KD / Math.Sinh(KD))) / 2.0f);

            // Sxx = E·(n·cos²θ + n − ½); for the example with θ = 0 this is 1256.9 × 1.278 ≈ 1606,
            // and Syy ≈ 1256.9 × 0.389 ≈ 489, with Sxy = 0.
            DSXX = (float)(EZ * (CGRP * (Math.Pow((Math.Cos(DIR)), 2)) + CGRP - 0.5f));
            DSXY = (float)(EZ * (CGRP * (Math.Sin(2.0 * DIR) / 2.0)));
            DSYY = (float)(EZ * (CGRP * (Math.Pow(Math.Sin(DIR), 2)) + CGRP - 0.5f));
        }

        // Read in Swan *.grp outputs
        public void ReadSwanGroup(string fileName, IODiagnostic diag)
        {
            // Reads SWAN group output laid out on the SWAN grid window, one line per window
            // position per block. Each block fills every grid cell found inside the window.
            long readng_cntr = 0;
            string[] pStrArr;
            string pBuf;
            int ncol, nrow;
            Cell pP;
            string fileNameShort = System.IO.Path.GetFileName(fileName);

            // Spatial Matrix SWAN location check: aaa
            if (!File.Exists(fileName))
            {
                Console.WriteLine("ERROR: File not found - " + fileName);
                return;
            }

            // SWAN window bounds shifted by one to match grid indexing; for example, M1 = 0 and M2
            // = 49 give rows 1 to 50.
            int m3 = this.SwanModel.M1 + 1;
            int n3 = this.SwanModel.N1 + 1;
            int m4 = this.SwanModel.M2 + 1;  
            int n4 = this.SwanModel.N2 + 1;

            //程序员是脑子有坑吗？还是python遗留？索引从0开始的语言完全不适用！
            if (m3 < 0 || n3 < 0 || m4 < 0 || n4 < 0) return;         //负数坐标就看不见啦！万一成负数呢

            try
            {
                using (StreamReader fi = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    readng_cntr = 0;
                    // The file size found here sets the final progress position after all blocks
                    // are read.
                    FileInventory wind = new FileInventory(Path.GetFullPath(fileName));
                    wind.Add(fileNameShort);
                    int wsize = wind.GetSize(fileNameShort);

                    diag.Text = "Reading: " + fileNameShort;

                    System.Console.WriteLine("Reading: " + fileNameShort);

                    //Read in wave file waves
                    do
                    {
                        pBuf = fi.ReadLine().Trim();
                        readng_cntr++;
                    } while (!fi.EndOfStream && (string.IsNullOrEmpty(pBuf) || Utilities.Comments.Contains(pBuf[0])));
                    pStrArr = Regex.Split(pBuf,  Constants.StringSplit);
                    // Uses the block count already held, as `ReadWaveTimes` sets it, so that count
                    // must be set before this call.
                    ResizeArrayBlock(my_model.Grid.LC, nBlocks);
                    diag.Reset(nBlocks);
                    // Stops early at end of file, or when the user confirms the interrupt prompt
                    // on any block.
                    for (int k = 0; k < nBlocks && !(fi.EndOfStream); k++)
                    {
                        if (Utilities.AskToESC("Click OK to interrupt, or Cancel to continue..."))
                        {
                            break;
                        }

                        // N is the outer index and M the inner one, so the file must list M
                        // fastest within each N. The grid is queried as `Cell(M, N)`.
                        for (ncol = n3; ncol <= n4; ncol++)
                        {
                            for (nrow = m3; nrow <= m4; nrow++)
                            {
                                pP = my_model.Grid.Cell(nrow, ncol);
                                if (pP != null)
                                {
                                    int idx = pP.ID - 1;
                                    // Fields come from the line read on the previous pass; lines
                                    // with five or fewer tokens leave the cell unchanged.
                                    if (pStrArr != null && pStrArr.Length > 4)
                                    {
                                        WaveCells[idx] = true;
                                        Single.TryParse(pStrArr[0], out Height[k][idx]);
                                        Single.TryParse(pStrArr[1], out Direction[k][idx]);
                                        Single.TryParse(pStrArr[2], out Period[k][idx]);
                                        Single.TryParse(pStrArr[3], out Length[k][idx]);
                                        float ubot;
                                        Single.TryParse(pStrArr[4], out ubot);
                                        // Dissipation is divided by the density only when its
                                        // token parsed, converting it to the form marked in the
                                        // code.
                                        if (Single.TryParse(pStrArr[5], out Dissipation[k][idx]))
                                        {
                                            Dissipation[k][idx] = Dissipation[k][idx] / RHO;//excess pressure
                                        }

                                        //等于0就不需要进行计算了，并且会出现DSINDS != DSIN，最后得出来主向传播速度为WLEN / TP的情况！
                                        if( Height[k][idx] > 0 )
                                            CalcRadiationStress(pP.Depth, Height[k][idx], (Direction[k][idx] * Constants.DEGtoRAD), Length[k][idx], out Sxx[k][idx], out Sxy[k][idx], out Syy[k][idx]);
                                    }
                                }
                                // A line is consumed for every window position, even where no grid
                                // cell exists, which keeps the file and the window in step.
                                pBuf = fi.ReadLine();
                                readng_cntr++;

                                if (pBuf != null)
                                    pStrArr = Regex.Split(pBuf.Trim(), Constants.StringSplit);
                            }
                        }
                        // Progress text is updated only every 50 blocks to limit UI updates.
                        if(k%50 == 0) diag.Text = "Block: " + k.ToString();
                        diag.MoveForward(k);
                        // Steady runs keep only block 0 and return here, before the final progress
                        // update.
                        if (ISSTEAD == 1) return;
                    }
                    diag.MoveForward(wsize);
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
            return;
        }

        // Read in swan44 *.table outputs
        public void ReadSwanTable(string fileName, bool isInterpolate = false, int iOpt = -1, IODiagnostic diag = null)
        {
            // Reads a SWAN table with one line per output location per block. Each line is mapped
            // to the grid cell containing its point, and the block is optionally interpolated
            // across the grid after it is read.
            string[] pStrArr;
            string pBuf;
            bool isPT = false;
            int cell_idx = 0;
            double a = Constants.DEGtoRAD;
            float ubot;
            Cell pCell = null;

            if (!File.Exists(fileName))
            {
                Console.WriteLine("ERROR: File not found - " + fileName);
                return;
            }
            
            try
            {
                using (StreamReader fi = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    diag.Text = "Reading: " + Path.GetFileName(fileName);
                    // Logging is paused during the read and turned back on before normal exit.
                    diag.isWriteLog = false;

                    try
                    {
                        //Read in wave file waves
                        Console.WriteLine("    Reading Swan.table file waves......");
                        do
                        {
                            pBuf = fi.ReadLine().Trim().ToUpper();
                        } while (!(fi.EndOfStream) && (string.IsNullOrEmpty(pBuf) || Utilities.Comments.Contains(pBuf[0])));

                        // As in the group reader, the block count and `nSWNLOC` must already be
                        // set; the loops below run `nBlocks` × `nSWNLOC` lines.
                        ResizeArrayBlock(my_model.Grid.LC, nBlocks);

                        //Allow multiple blocks
                        pStrArr = Regex.Split(pBuf, Constants.StringSplit);
                        diag.Reset(nBlocks);

                        for (int j = 0; j < nBlocks && !(fi.EndOfStream); j++)
                        {//k指针
                            diag.Text = "Reading: " + Path.GetFileName(fileName) + ", Block: " + j.ToString();
                            // Location `k` of each block pairs with `XCEL[k]` and `YCEL[k]` when
                            // the line carries no coordinates.
                            for (int k = 0; k < nSWNLOC; k++)
                            {//XCEL、YCEL与之前大概相同的阵列大小
                                float xcel = 0.0f;
                                float ycel = 0.0f;

                                //对于有location的文件
                                if (pStrArr.Length > 7)
                                {
                                    // Lines with more than seven tokens carry their own X and Y in
                                    // tokens 6 and 7; these take precedence over the location
                                    // file.
                                    Single.TryParse(pStrArr[6], out xcel);
                                    Single.TryParse(pStrArr[7], out ycel);
                                    // Linear search over every cell; the first cell whose outline
                                    // contains the point wins, so the cost is cells × locations ×
                                    // blocks.
                                    foreach (Cell c in my_model.Grid.Cells)
                                    {
                                        isPT =false;
                                        if (c.IsPointInside(xcel, ycel))
                                        {
                                            cell_idx = c.ID - 1;
                                            pCell = c;
                                            isPT = true;
                                            break;
                                        }
                                    }
                                    // Only a matched point stores values; a point outside every
                                    // cell is skipped, but its line is still consumed below.
                                    if( isPT == true && pStrArr.Length > 5)
                                    { 
                                        WaveCells[cell_idx] = true;
                                        Single.TryParse(pStrArr[0], out Height[j][cell_idx]);
                                        Single.TryParse(pStrArr[1], out Direction[j][cell_idx]);
                                        Single.TryParse(pStrArr[2], out Period[j][cell_idx]);
                                        Single.TryParse(pStrArr[3], out Length[j][cell_idx]);
                                        Single.TryParse(pStrArr[4], out ubot);
                                        Single.TryParse(pStrArr[5], out Dissipation[j][cell_idx]);
                                        Dissipation[j][cell_idx] = Dissipation[j][cell_idx] / RHO;//excess pressure
                                        //等于0就不需要进行计算了，并且会出现DSINDS != DSIN，最后得出来主向传播速度为WLEN / TP的情况！
                                        if (Height[j][cell_idx] > 0)
                                            CalcRadiationStress(pCell.Depth, Height[j][cell_idx], (Direction[j][cell_idx] * Constants.DEGtoRAD), Length[j][cell_idx], out Sxx[j][cell_idx], out Sxy[j][cell_idx], out Syy[j][cell_idx]);
                                    }
                                    pBuf = fi.ReadLine();
                                    if(pBuf != null)
                                        pStrArr = Regex.Split(pBuf.Trim(), Constants.StringSplit);
                                }
                                else
                                {
                                    isPT = false;
                                    foreach (Cell c in my_model.Grid.Cells)
                                    {
                                        // Without coordinates in the line, the point comes from
                                        // the location file, so `ReadSwanLocation` must have run.
                                        if (c.IsPointInside(XCEL[k], YCEL[k]))
                                        {
                                            cell_idx = c.ID - 1;
                                            pCell = c;
                                            isPT = true;
                                            break;
                                        }
                                    }
                                    if (isPT == true && pStrArr.Length > 5)
                                    {
                                        WaveCells[cell_idx] = true;
                                        Single.TryParse(pStrArr[0], out Height[j][cell_idx]);
                                        Single.TryParse(pStrArr[1], out Direction[j][cell_idx]);
                                        Single.TryParse(pStrArr[2], out Period[j][cell_idx]);
                                        Single.TryParse(pStrArr[3], out Length[j][cell_idx]);
                                        Single.TryParse(pStrArr[4], out ubot);
                                        Single.TryParse(pStrArr[5], out Dissipation[j][cell_idx]);
                                        Dissipation[j][cell_idx] = Dissipation[j][cell_idx] / RHO;//excess pressure
                                        //等于0就不需要进行计算了，并且会出现DSINDS != DSIN，最后得出来主向传播速度为WLEN / TP的情况！
                                        if (Height[j][cell_idx] > 0)
                                            CalcRadiationStress(pCell.Depth, Height[j][cell_idx], (Direction[j][cell_idx] * Constants.DEGtoRAD), Length[j][cell_idx], out Sxx[j][cell_idx], out Sxy[j][cell_idx], out Syy[j][cell_idx]);
                                    }

                                    pBuf = fi.ReadLine();
                                    if (pBuf != null)
                                        pStrArr = Regex.Split(pBuf.Trim(), Constants.StringSplit);
                                }

                            }
                            //Interpolation after reading each movie
                            if (isInterpolate)
                            {
                                // Interpolation runs once per block, right after that block's
                                // lines are read, and rewrites every cell of the block.
                                diag.Text = "Interpolating..." + j.ToString() + " 3D Movie...";
                                Grid_InterpolateWV(j);
                            }
                            diag.MoveForward(j);
                        }
                        // In steady mode reading ends after the block loop, and the log flag is
                        // reset before returning.
                        if (ISSTEAD == 1) { diag.isWriteLog = true; return; }
                    }
                    catch (Exception ex) { Console.WriteLine("ERROR: Reading... " + ex.Message); }
                    diag.isWriteLog = true;
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
            return;
        }

        //2022-8-1 由于代码在Waves.cs里，只被看作附加模块，为了更好的解耦，因此将插值方法移植到Waves.cs来，
        //此方法(swan_ic_3d_KL)的作用就是将某一个块(idx)的数据进行插值，一般情况下都是每读取一个.mov文件，就要进行一次插值
        public void Grid_InterpolateWV(int idx)
        {
            // Fills every cell of block `idx` by interpolating Height, Direction, Period, Length
            // and Dissipation from the current cell values.
            double xmax = double.MinValue, xmin = double.MaxValue, ymax = double.MinValue, ymin = double.MaxValue;
            double dx, dy, d_max;
            int lc = my_model.Grid.LC;
            double[] cen_x = new double[lc];
            double[] cen_y = new double[lc];

            float[][] d_in = null;
            // Copies the five fields into a separate buffer, so cells overwritten later in the
            // loop do not feed back into the same block's interpolation.
            ArrayResize.Resize2D(ref d_in, 5, lc);   //H, Dir, Tp, Len, diss
            // The search radius comes from the SWAN location extent; LINQ `Min` and `Max` throw on
            // an empty array, so there must be at least one location.
            xmin = XCEL.Min();
            xmax = XCEL.Max();
            ymin = YCEL.Min();
            ymax = YCEL.Max();

            dx = xmax - xmin;
            dy = ymax - ymin;
            // The radius is a quarter of the larger extent; for example, points spanning 8000 by
            // 2000 give `d_max` = 2000.
            if (dx > dy)
            {
                d_max = dx / 4.0;
            }
            else
            {
                d_max = dy / 4.0;
            }

            //准备插值数据（已知数据）
            int x = 0;
            // Every cell, including cells never given wave values, becomes a known point. `x`
            // advances even for null entries, whose slots stay 0.
            foreach (Cell c in my_model.Grid.Cells)
            {
                if (c != null)
                {
                    int idx1 = c.ID - 1;
                    cen_x[x] = c.Xc;
                    cen_y[x] = c.Yc;

                    d_in[0][x] = Height[idx][idx1];               //Height At Cell Index
                    d_in[1][x] = Direction[idx][idx1];         //0-360/-180-180 rad
                    d_in[2][x] = Period[idx][idx1];
                    d_in[3][x] = Length[idx][idx1];
                    d_in[4][x] = Dissipation[idx][idx1];
                }
                x++;
            }

            //This is considered the better way of doing the interpolation rather than
            //using the texture arrays found in the SWAN_3D class.  
            foreach (Cell p_c in my_model.Grid.Cells)
            {
                int idx1 = p_c.ID - 1;
                float result;
                int c1;
                for (c1 = 0; c1 < 5; c1++)
                {
                    // Inverse-distance interpolation at the cell centre, using the closest-point
                    // search and the quadrant setting from `Interpolation2D`.
                    result = Interpolation2D.Interpolate_XYZ_Field(p_c.Xc, p_c.Yc, cen_x, cen_y, d_in[c1], 0, d_max, PowerInvDist, SearchMethods.Closest, nQuads);
                    //方法必要元素设为0

                    if (c1 == 0)   //H, Dir, Period, Length, Diss
                    {
                        Height[idx][idx1] = result;
                    }
                    else if (c1 == 1)
                    {
                        Direction[idx][idx1] = result;
                    }
                    else if (c1 == 2)
                    {
                        Period[idx][idx1] = result;
                    }
                    else if (c1 == 3)
                    {
                        Length[idx][idx1] = result;
                    }
                    else if (c1 == 4)
                    {
                        Dissipation[idx][idx1] = result;
                    }
                }
            }
        }

        // Read in locations file
        public void ReadSwanLocation(string fileName, IODiagnostic diag)
        {
            // Reads one X and Y pair per line after the leading comment lines; this sets `nSWNLOC`
            // and the two coordinate arrays.
            if (my_model == null) return;
            if (!File.Exists(fileName))
            {
                Console.WriteLine("ERROR: File not found - " + fileName);
                return;
            }
            diag.Text = "Reading: " + Path.GetFileName(fileName);
            string[] pStrArr;
            string[] readArr = File.ReadAllLines(fileName);
            int i = 0;
            int len = readArr.Length;
            // Only leading blank or comment lines are skipped; every line after the first data
            // line counts as a location.
            while (i < len && (string.IsNullOrEmpty(readArr[i]) || Utilities.Comments.Contains(readArr[i][0])))
            {
                i++;
            }
            // For example, 3 header lines in a 103-line file give 100 locations.
            nSWNLOC = len - i;
            ArrayResize.Resize1D(ref XCEL, nSWNLOC);
            ArrayResize.Resize1D(ref YCEL, nSWNLOC);
            diag.Reset(nSWNLOC);
            for (int x=0;x<nSWNLOC; x++)
            {
                pStrArr=Regex.Split(readArr[x+i].Trim(), Constants.StringSplit);
                // Lines with fewer than two tokens leave that location's coordinates as they were
                // after the resize.
                if (pStrArr.Length > 1)
                {
                    XCEL[x] = Utilities.ParseDbl(pStrArr[0], XCEL[x], "");
                    YCEL[x] = Utilities.ParseDbl(pStrArr[1], YCEL[x], "");
                }
                diag.MoveForward(x);
            }
        }

        /// <summary>
        /// Rebuilds the wave-cell mask from a list of column and row pairs, one per data line; the
        /// first data line is handled before the loop.
        /// </summary>
        public void ReadWaveCells(string fileName, IODiagnostic diag)
        {
            string pBuf = "";
            string comment = "";
            if (my_model == null) return;
            if (!File.Exists(fileName))
            {
                Console.WriteLine("ERROR: File not found -" + fileName);
                return;
            }
            try
            {
                string[] pStrArr;
                int p1, p2;
                using (StreamReader fi = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    diag.Text = "Reading: " + Path.GetFileName(fileName);
                    do
                    {
                        pBuf = fi.ReadLine().Trim();
                    } while (!fi.EndOfStream && (string.IsNullOrEmpty(pBuf) || Utilities.Comments.Contains(pBuf[0])));

                    pStrArr = Regex.Split(pBuf, Constants.StringSplit);

                    // All cells start unflagged here, unlike `ResizeArray`, which flags every
                    // cell.
                    WaveCells = new bool[my_model.Grid.LC];
                    p1 = Utilities.ParseInt(pStrArr[0], 0, "");
                    p2 = Utilities.ParseInt(pStrArr[1], 0, "");

                    Cell pCell = my_model.Grid.Cell(p1, p2);
                    // Pairs that match no grid cell are ignored.
                    if (pCell != null)
                    {
                        WaveCells[pCell.ID - 1] = true;
                    }

                    while (!fi.EndOfStream)
                    {
                        try
                        {
                            // A failed line is logged and skipped; the cells flagged so far are
                            // kept.
                            InputUtilities.ReadDataLine(fi, out pStrArr, out comment);
                            p1 = Utilities.ParseInt(pStrArr[0], 0, "");
                            p2 = Utilities.ParseInt(pStrArr[1], 0, "");
                            pCell = my_model.Grid.Cell(p1, p2);
                            if (pCell != null)
                            {
                                WaveCells[pCell.ID - 1] = true;
                            }
                        }
                        catch (Exception ex) { Console.WriteLine("ERROR: Reading... " + fileName + ", " + ex.Message); }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
            return;
        }

        //Write the F81Model.wav file
        public void WriteWaves(string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Does nothing until the grid is ready. Writes a comment header and then, for each
            // block, one line per grid cell with column, row and the five fields; Sxx, Sxy and Syy
            // are not written.
            if (!(my_model.Grid.IsReady)) return;
            try
            {
                using (StreamWriter so = new StreamWriter(Utilities.LowerFileName(fileName)))
                {
                    so.WriteLine("C  {0}", my_model.RunTitle);
                    so.WriteLine("C  Various EFDC Wave Input Data Formats Provided below:");
                    so.WriteLine("C  EE Wave Type 1 -->  I J WaveHT Dir Period Length Dissipation (Ordered by rows by columns)");
                    so.WriteLine("C  EE Wave Type 2 -->  I J RADSTRES Dir Period Length Dissipation (random order)");
                    so.WriteLine("C  EE Wave Type 3 -->  I J H(m) Dir DHD Period Dissipation (random order)");
                    so.WriteLine("C  Notes:");
                    so.WriteLine("C         1)  Input for EFDC in metric units");
                    so.WriteLine("C         2)  Single input block provide will be copy to all ");
                    so.WriteLine("C         3)  Cardinal Directions: North - Southe - East - West => 90, 270, 0 , 180");
                    so.WriteLine("C         4)  STWAVE derived RPS:  Normalized Radiation Pressure => HS**2");
                    so.WriteLine("C         5)  SWAN Dir Convention:  Clockwise from North =  DIR");
                    so.WriteLine("C         6)  STWAVE Dir Convention:  Waves coming from DIR");
                    so.WriteLine("I     J     WAVE_RS   WAVE_DIR  WAVE_PER   WAVE_Len   Breaking");

                    for (int k = 0; k < nBlocks; k++)
                    {//以块为进度条Block
                        // Walks the grid cells by position up to `LC`, so the cell count must
                        // match the block rows.
                        for (int j = 0; j < my_model.Grid.LC; j++)
                        {
                            Cell p_C = my_model.Grid.Cells[j];

                            if (p_C != null)
                            {
                                int idx = p_C.ID - 1;
                                // NaN or negative heights are written as 0; other fields are
                                // written as stored.
                                float Valid_Height = float.IsNaN(Height[k][idx]) || (Height[k][idx] < 0.0f) ? 0.0f : Height[k][idx];
                                so.WriteLine("{0,7:G}{1,6:G} {2,6:F3} {3,7:F1} {4,9:F3} {5,9:F2} {6,9:F3}", p_C.Col, p_C.Row,
                                    Valid_Height, Direction[k][idx], Period[k][idx], Length[k][idx], Dissipation[k][idx]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        //Write the Wave times file
        public void WriteWaveTimes(string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Writes one time per block in `G8` format after a three-line header.
            if (!(my_model.Grid.IsReady)) return;
            try
            {
                using (StreamWriter so = new StreamWriter(Utilities.LowerFileName(fileName)))
                {
                    so.WriteLine(";{0}", my_model.RunTitle);
                    so.WriteLine(";Wave Blocks Times File");
                    so.WriteLine(";Wave Times (days)");
                    // With no blocks it writes the model start and end times instead, and also
                    // replaces `Times` with those two values.
                    if (nBlocks <= 0)
                    {
                        Times = new double[2];
                        Times[0] = my_model.Timing.TBEGIN; Times[1] = my_model.Timing.TEND;
                        so.WriteLine("{0,16:G8}", Times[0]);
                        so.WriteLine("{0,16:G8}", Times[1]);
                    }
                    else
                    {
                        if (Times != null)
                        {
                            // Writes only as many times as both `nBlocks` and `Times` allow, so a
                            // short `Times` array gives fewer lines than blocks.
                            for (int k = 0; k < nBlocks && k < Times.Length; k++)
                            {
                                so.WriteLine("{0,16:G8}", Times[k]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        //Write the Wave cells file
        public void WriteWaveCells(string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Writes column and row for each flagged cell, the two-integer layout `ReadWaveCells`
            // reads back.
            if (!(my_model.Grid.IsReady)) return;
            try
            {
                using (StreamWriter so = new StreamWriter(Utilities.LowerFileName(fileName)))
                {
                    so.WriteLine(";{0}", my_model.RunTitle);
                    so.WriteLine(";Various EFDC Wave Input Data Formats Provided below:");
                    so.WriteLine(";Wave Cells List");

                    foreach (Cell p_C in my_model.Grid.Cells)
                    {
                        if (p_C != null && WaveCells[p_C.ID - 1])
                        {
                            so.WriteLine("{0} {1}", p_C.Col, p_C.Row);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Writes the centre X and Y of each flagged cell, followed by 0, in the layout
        /// `ReadSwanLocation` reads; it writes nothing when the mask is empty.
        /// </summary>
        public void WriteSwanLOC(string fileName, IODiagnostic diag)
        {
            if (!(my_model.Grid.IsReady) || WaveCells.Length < 1) return;
            try
            {
                using (StreamWriter so = new StreamWriter(Utilities.LowerFileName(fileName)))
                {

                    foreach (Cell p_C in my_model.Grid.Cells)
                    {
                        if (p_C != null && WaveCells[p_C.ID - 1])
                        {
                            so.WriteLine("{0} {1} 0", p_C.Xc, p_C.Yc);  //WND_LOG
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
        /// Copies settings and data from `wave` into this instance, which keeps its own model. The
        /// per-cell arrays, times and locations are deep-cloned so later edits do not affect each
        /// other.
        /// </summary>
        public void GetDataFrom(WaveModule wave)//Component Comparison
        {
            //common lib properties
            ISDZBR = wave.ISDZBR;
            // Scalar settings are copied one for one.
            WVDISV = wave.WVDISV;
            ISWCBL = wave.ISWCBL;
            WVPRD = wave.WVPRD;
            ISWRSR = wave.ISWRSR;
            ISWRSI = wave.ISWRSI;
            WVLCAL = wave.WVLCAL;
            WVLSH = wave.WVLSH;
            WVLSX = wave.WVLSX;
            ISWVSD = wave.ISWVSD;
            NTSWV = wave.NTSWV;
            ISSTEAD = wave.ISSTEAD;
            //following properties may vary
            this.WaveCells = wave.WaveCells.DeepClone();
            this.Times = wave.Times.DeepClone();
            this.Height = wave.Height.DeepClone();
            this.Direction = wave.Direction.DeepClone();
            this.Period = wave.Period.DeepClone();
            this.Length = wave.Length.DeepClone();
            this.Dissipation = wave.Dissipation.DeepClone();
            this.Sxx = wave.Sxx.DeepClone();
            this.Sxy = wave.Sxy.DeepClone();
            this.Syy = wave.Syy.DeepClone();
            this.XCEL = wave.XCEL.DeepClone();
            this.YCEL = wave.YCEL.DeepClone();
            // The SWAN settings object is assigned directly rather than cloned.
            this.SwanModel = wave.SwanModel;
            //none
            WaveCell = wave.WaveCell;
            IFWAVE = wave.IFWAVE;
            SWANGRP = wave.SWANGRP;
            KS_Rough = wave.KS_Rough;
            NWVDAT = wave.NWVDAT;
            CVTWHA = wave.CVTWHA;
            nSWNLOC = wave.nSWNLOC;
            // The block and location counts are copied with the arrays, so they stay consistent
            // with the cloned rows.
            nBlocks = wave.nBlocks;
            RHO = wave.RHO;

            bWaveNewF = wave.bWaveNewF;

            isInter = wave.isInter;
            iInterOpt = wave.iInterOpt;
            PolyFile = wave.PolyFile;
        }

        // Write Model Options to the INI File
        public void WriteIniFile(System.IO.StreamWriter fo)
        {
            // Only `PolyFile` is stored in the INI section, under the `[Waves]` heading.
            fo.WriteLine("  [Waves]");
            fo.WriteLine("{0,-16}{1,-64}", "PolyFile=", PolyFile);
        }

        // Read Model Options from INI file
        public void ReadIniFile(IniFile fi)
        {
            // Reads `PolyFile` back from the same section, using an empty string when the key is
            // missing.
            PolyFile = fi.ReadString("Waves", "PolyFile", "");
        }
        #endregion
    }
}
