/*
 * Loads an EFDC-style grid from several whitespace-separated text files into this Grid.
 * ReadEFDCCalGrid builds the cell list from a map of one-character cell types, numbers the cells
 * from 1 in m_CellMap and links each cell to its north, south, east and west neighbours. The other
 * readers find cells by (col, row) through Cell(col, row), and ReadCell also indexes m_CellMap
 * directly, so they depend on the grid ReadEFDCCalGrid has built. Each of those readers fills one
 * group of cell data (size, depth, bottom elevation and roughness; centres and rotation terms;
 * corner coordinates; masks; blocking drag values) or rebuilds the NS or EW connector list. Every
 * reader skips empty lines and lines that start with a Utilities.Comments character, and returns
 * false when the file is missing; only ReadEFDCCalGrid also returns false when reading throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    public partial class Grid
    {
        /// <summary>
        /// Read the calc_grid.inp files
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="diag"></param>
        /// <returns>TRUE on success, otherwise FALSE</returns>
        private bool ReadEFDCCalGrid(String filename, IODiagnostic diag)
        {
            // The diagnostic label is fixed whatever path was passed in, so errors are reported
            // under this name rather than the real file name.
            diag.WorkingFile = "calgrid_e2d.inp";
            if (!File.Exists(filename))
            {
                String strTemp = "File not found " + filename;
                diag.AddError(strTemp);
                Console.WriteLine(strTemp);
                return false;
              }

            string strIn = "";
            int nRow = 0;
            int nCol = 0;
            int nMaxRow = 0;
            int nMaxCol = 0;
            // Holds one string of cell-type characters per grid row, with index 0 for the highest
            // row number; the indexing below works only when the file lists rows from highest to
            // lowest.
            List<string> CGRIDi = new List<string>();
            try
            {
                using (StreamReader srII_file = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!srII_file.EndOfStream)
                    {
                        strIn = srII_file.ReadLine();
                        if (string.IsNullOrEmpty(strIn) || Utilities.Comments.Contains(strIn[0]))
                        {
                            continue;
                        }
                        // The first token is the row number and the second is that row's run of
                        // type characters; lines with a single token are ignored.
                        String[] parts = Regex.Split(strIn.Trim(), @"\s+");

                        if (parts.Length > 1)
                        {
                            // An unparsable row number keeps the previous one, so its characters
                            // are appended to that row.
                            nRow = Utilities.ParseInt(parts[0], nRow);
                            if (nMaxRow < nRow)
                            {
                                nMaxRow = nRow;
                            }

                            // Example: rows 3, 2, 1 in turn give nMaxRow 3 and indices 0, 1, 2; a
                            // further line for row 2 has index 1, which already exists, so its
                            // characters extend row 2 as a continuation line.
                            int index = nMaxRow - nRow;
                            if (index < CGRIDi.Count)
                            {
                                CGRIDi[index] += parts[1].Trim();
                            }
                            else
                            {
                                CGRIDi.Add(parts[1].Trim());
                            }

                            // The widest row fixes the column count; characters missing from a
                            // shorter row are read below as 0.
                            if (nMaxCol < CGRIDi[index].Length)
                            {
                                nMaxCol = CGRIDi[index].Length;
                            }
                        }
                    }

                    srII_file.Close();
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(filename, e);
                return false;
            }

            // Set the CELLC declarations
            m_RowCnt = nMaxRow;
            m_ColCnt = nMaxCol;
            // The map is indexed [col, row] from zero and will hold either a one-based cell number
            // or a negated type code.
            m_CellMap = new int[m_ColCnt, m_RowCnt];

            // Cell state is cleared so that reading a second grid starts from an empty list and a
            // fresh count.
            m_Cells.Clear();
            m_CelCnt = 0;
            IsTriangularCells = false;

            for (nRow = 0; nRow < m_RowCnt; nRow++)
            {
                // nRow 0 is grid row 1 at the bottom, which is the last string added (index
                // nMaxRow - 1); this needs every row from 1 to nMaxRow to appear in the file.
                strIn = CGRIDi[nMaxRow - nRow - 1];
                for (nCol = 0; nCol < m_ColCnt; nCol++)
                {
                    // Each character is one column's type code; positions past the end of a short
                    // row, and characters that ParseInt cannot read, fall back to 0.
                    int n = nCol < strIn.Length ? Utilities.ParseInt(strIn.Substring(nCol, 1), 0) : 0;
                    // Types 1 to 8 become cells numbered in the order met, left to right from the
                    // bottom row up. Example: a bottom row of 0550 gives cell 1 at column 2 and
                    // cell 2 at column 3.
                    if (n > 0 && n < 9)
                    {
                        m_CelCnt++;
                        Cell thisCell = new Cell(this, m_CelCnt, nCol+1, nRow+1, n);
                        // Any cell of type 1 to 4 marks the whole grid as having triangular cells.
                        if (n > 0 && n < 5) IsTriangularCells = true;
                        m_Cells.Add(thisCell);
                        m_CellMap[nCol, nRow] = m_CelCnt;
                    }
                    else
                    {
                        // Positions without a cell store the negated code, so a positive entry is
                        // always a cell number: '9' stores -9 and '0' stores 0.
                        m_CellMap[nCol, nRow] = -n;
                    }
                }
            }

            // Add the relative cell transformations
            for (int n = 0; n < m_CelCnt; n++)
            {
                // Neighbours are linked only after every cell exists, so each lookup sees the
                // finished map. Col and Row are one-based, so Row + 1 is the cell to the north and
                // Col + 1 the cell to the east.
                Cell thisCell = m_Cells[n];
                nCol = thisCell.Col;
                nRow = thisCell.Row;
                thisCell.North = this.Cell(nCol, nRow+1);
                thisCell.South = this.Cell(nCol, nRow-1);
                thisCell.East  = this.Cell(nCol+1, nRow  );
                thisCell.West  = this.Cell(nCol-1, nRow  );
            }
            // Success here means only that the file was read and the grid rebuilt; it includes no
            // check on the content of the map.
            return true;
        }

        /// <summary>
        /// Read the subdomain.inp files
        /// </summary>
        /// <param name="model"></param>
        /// <param name="filename"></param>
        /// <param name="diag"></param>
        /// <returns>TRUE on success, otherwise FALSE</returns>
        private bool ReadDOX(Model model, String filename, IODiagnostic diag)
        {
            diag.WorkingFile = "subdomain.inp";
            if (!File.Exists(filename))
            {
                String strTemp = "File not found " + filename;
                diag.AddError(strTemp);
                Console.WriteLine(strTemp);
                return false;
            }

            int col, row;
            Cell thisCell;

            // The extents start at opposite extremes so the first data line sets both ends. They
            // cover the col and row of every line with enough fields, even when no cell exists
            // there, and stay at int.MaxValue and int.MinValue if no such line is read.
            m_iMin = int.MaxValue;
            m_iMax = int.MinValue;
            m_jMin = int.MaxValue;
            m_jMax = int.MinValue;

            string strIn = "";
            try
            {
                using (StreamReader srII_file = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!srII_file.EndOfStream)
                    {
                        strIn = srII_file.ReadLine();
                        if (string.IsNullOrEmpty(strIn) || Utilities.Comments.Contains(strIn[0]))
                        {
                            continue;
                        }

                        String[] parts = Regex.Split(strIn.Trim(), @"\s+");
                        // A data line needs at least seven fields: col, row, DX, DY, Depth, BELV
                        // and Rough, with an optional eighth integer read into Veg.
                        if (parts.Length > 6)
                        {
                            col = Utilities.ParseInt(parts[0], 0);
                            row = Utilities.ParseInt(parts[1], 0);
                            m_iMin = Math.Min(col, m_iMin); m_iMax = Math.Max(col, m_iMax);
                            m_jMin = Math.Min(row, m_jMin); m_jMax = Math.Max(row, m_jMax);

                            thisCell = Cell(col, row);
                            if (thisCell != null)
                            {
                                thisCell.Grid = this;
                                // Each unparsable field keeps the cell's current value instead of
                                // failing the line.
                                thisCell.DX = Utilities.ParseFlt(parts[2], thisCell.DX);
                                thisCell.DY = Utilities.ParseFlt(parts[3], thisCell.DY);
                                thisCell.Depth = Utilities.ParseFlt(parts[4], thisCell.Depth);
                                thisCell.BELV = Utilities.ParseFlt(parts[5], thisCell.BELV);
                                thisCell.Rough = Utilities.ParseFlt(parts[6], thisCell.Rough);
                                if (parts.Length > 7)
                                {
                                    thisCell.Veg = Utilities.ParseInt(parts[7], 0);
                                    // A Veg value above 90 on any cell turns model.IsMHKOn on;
                                    // this method never turns it back off.
                                    if (thisCell.Veg > 90)
                                    {
                                        if (!model.IsMHKOn)
                                        {
                                            model.IsMHKOn = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A line that names a position without a cell is logged and
                                // skipped, and reading goes on.
                                String strTemp = String.Format("{0} ({1},{2}) from line {3}"
                                    , "ERROR Invalid Cell in subdomain.inp", col, row, strIn);
                                diag.AddError(strTemp);
                                Console.WriteLine(strTemp);
                            }
                        }
                        else
                        {
                            // Lines with fewer than seven fields are reported as bad grid lines
                            // and skipped.
                            String strTemp = String.Format("{0} from line {1}"
                                , "ERROR Invalid Grid information in subdomain.inp", strIn);
                            diag.AddError(strTemp);
                            Console.WriteLine(strTemp);
                        }
                    }

                    srII_file.Close();
                }
            }
            catch (Exception e)
            {
                // A read failure is only reported: the method goes on to the shading and
                // adjustment steps below and still returns true.
                CommonLib.ShowReadWriteFileError(filename, e);
            }

            /*************************************************************
             ************ ADJUST BELV AND DEPTH USING HADJ AND ADJBE CONSTANTS
             *************************************************************/
            HydrodynamicModule hydro = model.HydroModule;

            // PShade is reallocated with model.Grid.LC entries and set to 1 every time this runs,
            // so any earlier values are lost.
            model.AtmModule.PShade = new float[model.Grid.LC];
            //Set the values to 1.0
            for (int nc = 0; nc < model.Grid.LC; nc++)
            {
                model.AtmModule.PShade[nc] = 1f;
            }

            // Bottom elevations are scaled and then shifted. Example: BELV 100 with BELCVRT 0.3048
            // and BELADJ 2 becomes 32.48. The loop covers the first model.Grid.LC entries of
            // Cells.
            if (hydro.BELADJ != 0.0 || hydro.BELCVRT != 1.0)
            {
                for (int nc = 0; nc < model.Grid.LC; nc++)
                {
                    Cells[nc].BELV = (float)(Cells[nc].BELV * hydro.BELCVRT + hydro.BELADJ);
                }
                // Resetting to the identity values (offset 0, factor 1) means a second call leaves
                // BELV unchanged.
                hydro.BELADJ = 0.0;
                hydro.BELCVRT = 1.0;  // Once we have adjusted we do not do it again
            }

            if (hydro.HADJ != 0.0 || hydro.HCVRT != 1.0)
            {
                for (int nc = 0; nc < model.Grid.LC; nc++)
                {
                    // Depth uses the same scale-then-shift rule with HCVRT and HADJ, and the
                    // constants are reset afterwards for the same reason.
                    Cells[nc].Depth = (float)(Cells[nc].Depth * hydro.HCVRT + hydro.HADJ);
                }
                hydro.HADJ = 0.0;
                hydro.HCVRT = 1.0;  // Once we have adjusted we do not do it again
            }

            if (hydro.ZBRADJ != 0.0 || hydro.ZBRCVRT != 1.0)
            {
                for (int nc = 0; nc < model.Grid.LC; nc++)
                {
                    // Roughness uses ZBRCVRT and ZBRADJ in the same way.
                    Cells[nc].Rough = (float)(Cells[nc].Rough * hydro.ZBRCVRT + hydro.ZBRADJ);
                }
                // With IsEFDC_GVC set, the ZBRADJ offset keeps its value and is added again on any
                // later call, while ZBRCVRT is always reset to 1.
                if (!model.IsEFDC_GVC) 
                    hydro.ZBRADJ = 0.0;  // Once we have adjusted we do not do it again
                hydro.ZBRCVRT = 1.0;  // Once we have adjusted we do not do it again
            }


            // Returns true even when lines were rejected or the read threw.
            return true;
        }

        /// <summary>
        /// Read the CUR1.INP files (CellName.inp)
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="diag"></param>
        /// <returns>TRUE on success, otherwise FALSE</returns>
        private bool ReadCell(String filename, IODiagnostic diag)
        {
            diag.WorkingFile = "cell.inp";
            if (!File.Exists(filename))
            {
                String strTemp = "File not found " + filename;
                diag.AddError(strTemp);
                Console.WriteLine(strTemp);
                return false;
            }

            // nc counts lines with at least eight fields, whether or not they name a real cell.
            int nc, col, row, col1;
            Cell thisCell;

            string strIn = "";
            try
            {
                using (StreamReader srII_file = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    nc = 0;
                    while (!srII_file.EndOfStream)
                    {
                        strIn = srII_file.ReadLine();
                        if (string.IsNullOrEmpty(strIn) || Utilities.Comments.Contains(strIn[0]))
                        {
                            continue;
                        }

                        String[] parts = Regex.Split(strIn.Trim(), @"\s+");
                        // Fields are col, row, Xc, Yc, CUE, CVE, CUN and CVN; a ninth is wind
                        // sheltering, and a tenth is FCORC, read only when IsEFDC_GVC is set.
                        if (parts.Length > 7)
                        {
                            nc++;
                            col = Utilities.ParseInt(parts[0], 0);
                            row = Utilities.ParseInt(parts[1], 0);

                            thisCell = Cell(col, row);
                            // col1 is the one-based cell number, read from the map only once
                            // thisCell is known to be a cell.
                            if (thisCell != null)
                            {
                                col1 = m_CellMap[col - 1, row - 1];
                                thisCell.Xc = Utilities.ParseDbl(parts[2], thisCell.Xc);
                                thisCell.Yc = Utilities.ParseDbl(parts[3], thisCell.Yc);
                                thisCell.CUE = Utilities.ParseFlt(parts[4], thisCell.CUE);
                                thisCell.CVE = Utilities.ParseFlt(parts[5], thisCell.CVE);
                                thisCell.CUN = Utilities.ParseFlt(parts[6], thisCell.CUN);
                                thisCell.CVN = Utilities.ParseFlt(parts[7], thisCell.CVN);
                                if (parts.Length > 8)
                                {
                                    // Sheltering is indexed by the zero-based cell index, one less
                                    // than the cell number taken from the map.
                                    Model.WindModule.Sheltering[col1 - 1] = Utilities.ParseFlt(parts[8], Model.WindModule.Sheltering[col1 - 1]);
                                    if (Model.IsEFDC_GVC && parts.Length > 9)
                                    {
                                        thisCell.FCORC = Utilities.ParseFlt(parts[9], thisCell.FCORC);
                                    }
                                }

                                // Fix non-othogonal grids rotations
                                double THETUE = Math.Atan2(thisCell.CUN, thisCell.CUE);
                                // THETUE is the angle of the u axis from its (CUE, CUN)
                                // components. THETVN is the angle the v axis implies for u once it
                                // is turned back a quarter turn, and THETU averages the two.
                                double THETVN = Math.Atan2(-thisCell.CVE, thisCell.CVN);
                                double THETU = 0.5 * (THETUE + THETVN);
                                // When the two angles lie on either side of plus or minus pi,
                                // their plain mean points the opposite way. Example: THETUE 3.10
                                // and THETVN -3.10 average to 0, and adding pi gives pi, the
                                // direction both are close to.
                                if (Math.Sign(THETUE) != Math.Sign(THETVN) && Math.Abs(THETUE) > Math.PI / 2)
                                {
                                    THETU += Math.PI;
                                }
                                // The four terms are rewritten as an exact rotation, so u and v
                                // have unit length and are perpendicular. Example: THETU 0 gives
                                // CUE 1, CUN 0, CVE 0 and CVN 1.
                                thisCell.CUE = (float) Math.Cos(THETU);
                                thisCell.CUN = (float) Math.Sin(THETU);
                                thisCell.CVE = -thisCell.CUN;
                                thisCell.CVN = thisCell.CUE;

                                // Recompute the cell node center estimates if different
                                double[][] newXY = thisCell.ComputeNodes();
                                // ComputeNodes runs after Xc, Yc and the rotation terms have been
                                // rewritten. Its result holds x values in newXY[0] and y values in
                                // newXY[1], with the nodes in the order west, north, east, south.
                                thisCell.X[0] = newXY[0][0];   // west node
                                thisCell.Y[0] = newXY[1][0];   // west node
                                thisCell.X[1] = newXY[0][1];   // north node
                                thisCell.Y[1] = newXY[1][1];   // north node
                                thisCell.X[2] = newXY[0][2];   // east node
                                thisCell.Y[2] = newXY[1][2];   // east node
                                thisCell.X[3] = newXY[0][3];   // south node
                                thisCell.Y[3] = newXY[1][3];   // south node
                            }
                            else
                            {
                                String strTemp = String.Format("{0} ({1},{2}) from line {3}"
                                    , "ERROR Invalid Cell in CELL.INP", col, row, strIn);
                                diag.AddError(strTemp);
                                Console.WriteLine(strTemp);
                            }
                        }
                        else if (nc < LC)
                        {
                            String strTemp = String.Format("{0} from line {1}", "ERROR Invalid Grid information in CELL.INP", strIn);
                            diag.AddError(strTemp);
                            Console.WriteLine(strTemp);
                        }
                    }
                    srII_file.Close();
                }
            }
            catch (Exception e)
            {
                // Let the user know what went wrong.
                CommonLib.ShowReadWriteFileError(filename, e);
            }

            // Returns true whatever was rejected or thrown during reading.
            return true;
        }

        /// <summary>
        /// Read the CUR3.INP files (wlgrid.inp)
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="diag"></param>
        /// <returns>TRUE on success, otherwise FALSE</returns>
        private bool ReadXY(String filename, IODiagnostic diag)
        {
            diag.WorkingFile = "wlgrid.inp";
            if (!File.Exists(filename))
            {
                String strTemp = "File not found " + filename;
                diag.AddError(strTemp);
                Console.WriteLine(strTemp);
                return false;
            }

            int n, col, row;
            Cell thisCell;

            // The extents start at plus and minus 1e9 so the first corner read sets them; they
            // cover corner coordinates, not cell centres.
            Xmin = 1e9;
            Ymin = Xmin;
            Xmax = -Xmin;
            Ymax = -Ymin;
            string strIn = "";
            try
            {
                using (StreamReader srII_file = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!srII_file.EndOfStream)
                    {
                        strIn = srII_file.ReadLine();
                        if (string.IsNullOrEmpty(strIn) || Utilities.Comments.Contains(strIn[0]))
                        {
                            continue;
                        }

                        String[] parts = Regex.Split(strIn.Trim(), @"\s+");
                        // A data line is col and row followed by four X Y corner pairs in fields 2
                        // to 9.
                        if (parts.Length > 9)
                        {
                            col = Utilities.ParseInt(parts[0], 0);
                            row = Utilities.ParseInt(parts[1], 0);

                            thisCell = Cell(col, row);
                            if (thisCell != null)
                            {
                                double Xc = 0.0;
                                double Yc = 0.0;
                                for (n = 0; n < 4; n++)
                                {
                                    // Corner n is read from fields 2 + 2n and 3 + 2n: n 0 uses
                                    // fields 2 and 3, and n 3 uses fields 8 and 9. These values
                                    // replace any X and Y that ReadCell set through ComputeNodes
                                    // if that ran earlier.
                                    thisCell.X[n] = Utilities.ParseDbl(parts[2 + n * 2], thisCell.X[n]);
                                    thisCell.Y[n] = Utilities.ParseDbl(parts[3 + n * 2], thisCell.Y[n]);
                                    if (Xmin > thisCell.X[n]) Xmin = thisCell.X[n];
                                    if (Xmax < thisCell.X[n]) Xmax = thisCell.X[n];
                                    if (Ymin > thisCell.Y[n]) Ymin = thisCell.Y[n];
                                    if (Ymax < thisCell.Y[n]) Ymax = thisCell.Y[n];

                                    Xc += thisCell.X[n];
                                    Yc += thisCell.Y[n];
                                }
                                // The centre estimate is the plain mean of the four corners.
                                Xc /= 4.0;
                                Yc /= 4.0;
                                // If the center values are close to the values then use the node centers
                                if (CommonLib.isClose(Xc, thisCell.Xc, thisCell.DX))
                                {
                                    // The check passes the cell's DX, taken from subdomain.inp, as
                                    // its third argument (DY for y); when it fails, the centre
                                    // already stored is kept.
                                    thisCell.Xc = Xc;
                                }
                                if (CommonLib.isClose(Yc, thisCell.Yc, thisCell.DY))
                                {
                                    thisCell.Yc = Yc;
                                }
                            }
                            else
                            {
                                String strTemp = String.Format("{0} ({1},{2}) from line {3}"
                                    , "ERROR Invalid Grid in wlgrid.inp", col, row, strIn);
                                diag.AddError(strTemp);
                                Console.WriteLine(strTemp);
                            }
                        }
                        else
                        {
                            // Lines with fewer than ten fields are logged and skipped.
                            String strTemp = String.Format("{0} from line {1}"
                                , "ERROR Invalid Grid information in wlgrid.inp", strIn);
                            diag.AddError(strTemp);
                            Console.WriteLine(strTemp);
                        }
                    }

                    srII_file.Close();
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(filename, e);
            }

            return true;
        }

        /// <summary>
        /// Read the masks.inp files
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="diag"></param>
        /// <returns>TRUE on success, otherwise FALSE</returns>
        private bool ReadMask(String filename, IODiagnostic diag)
        {
            diag.WorkingFile = "masks.inp";
            if (!File.Exists(filename))
            {
                String strTemp = "File not found " + filename;
                diag.AddError(strTemp);
                Console.WriteLine(strTemp);
                return false;
            }

            int n;
            int MSKNO1 = 0;
            int mask = 0;
            int col;
            int row;
            Cell thisCell;
            string strIn = "";
            try
            {
                using (StreamReader srII_file = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!srII_file.EndOfStream)
                    {
                        strIn = srII_file.ReadLine();
                        if (string.IsNullOrEmpty(strIn) || Utilities.Comments.Contains(strIn[0]))
                        {
                            continue;
                        }

                        // A header line gives the number of mask lines that follow; if it cannot
                        // be parsed the count is 0, no lines are consumed, and the next
                        // non-comment line is read as a header.
                        int.TryParse(strIn.Trim(), out MSKNO1);

                        // The mask count restarts at each header, so after reading it reflects
                        // only the last block.
                        m_MskCnt = 0;
                        // The block's lines are read as they come, with no skipping of comments or
                        // blanks, and reading stops early at end of file.
                        for (n = 0; n < MSKNO1 && !srII_file.EndOfStream; n++)
                        {
                            strIn = srII_file.ReadLine();
                            String[] parts = Regex.Split(strIn.Trim(), @"\s+");

                            // Lines with fewer than three fields still use up one of the MSKNO1
                            // slots but are not reported.
                            if (parts.Length > 2)
                            {
                                col = Utilities.ParseInt(parts[0], 0);
                                row = Utilities.ParseInt(parts[1], 0);
                                mask = Utilities.ParseInt(parts[2], 0);
                                thisCell = Cell(col, row);
                                // Only mask codes 1 to 4 on an existing cell are accepted;
                                // anything else is logged as an invalid cell.
                                if (thisCell != null && mask > 0 && mask < 5)
                                {
                                    // Masks are OR-ed together: codes 1 and then 2 on the same
                                    // cell give 3. Repeating a code leaves Masks unchanged but
                                    // still raises m_MskCnt.
                                    thisCell.Masks |= mask;
                                    m_MskCnt++;
                                }
                                else
                                {
                                    String strTemp = String.Format("{0} from line {1}", "ERROR Invalid Cell in masks.inp", strIn);
                                    diag.AddError(strTemp);
                                    Console.WriteLine(strTemp);
                                }
                            }
                        }
                    }

                    srII_file.Close();
                }
            }
            catch (Exception e)
            {
                // Let the user know what went wrong.
                CommonLib.ShowReadWriteFileError(filename, e);
            }

            return true;
        }

        /// <summary>
        /// Read the BlDrag.inp files
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="diag"></param>
        /// <returns>TRUE on success, otherwise FALSE</returns>
        private bool ReadMHK(String filename, IODiagnostic diag)
        {
            diag.WorkingFile = "BlDrag.inp";
            if (!File.Exists(filename))
            {
                String strTemp = "File not found " + filename;
                diag.AddError(strTemp);
                Console.WriteLine(strTemp);
                return false;
            }
            int col, row;
            Cell thisCell;
            string strIn = "";
            try
            {
                using (StreamReader srII_file = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!srII_file.EndOfStream)
                    {
                        strIn = srII_file.ReadLine();
                        if (string.IsNullOrEmpty(strIn) || Utilities.Comments.Contains(strIn[0]))
                        {
                            continue;
                        }

                        String[] parts = Regex.Split(strIn.Trim(), @"\s+");
                        
                        // Lines with fewer than six fields are skipped without a message.
                        if (parts.Length > 5)
                        {
                            col = Utilities.ParseInt(parts[0], 0);
                            row = Utilities.ParseInt(parts[1], 0);

                            thisCell = Cell(col, row);
                            if (thisCell != null)
                            {
                                // With six or seven fields, the line holds draft and sill for U
                                // and then for V, and both anchors are set to 0; a seventh field
                                // is not read.
                                if (parts.Length < 8)
                                {
                                    thisCell.BLANCHORU = 0.0f;
                                    thisCell.BLANCHORV = 0.0f;
                                    thisCell.BLDRAFTU = Utilities.ParseFlt(parts[2], thisCell.BLDRAFTU);
                                    thisCell.BLSILLU = Utilities.ParseFlt(parts[3], thisCell.BLSILLU);
                                    thisCell.BLDRAFTV = Utilities.ParseFlt(parts[4], thisCell.BLDRAFTV);
                                    thisCell.BLSILLV = Utilities.ParseFlt(parts[5], thisCell.BLSILLV);
                                }
                                else
                                {
                                    // With eight or more fields, the line holds anchor, draft and
                                    // sill for U and then for V; any extra fields are ignored.
                                    thisCell.BLANCHORU = Utilities.ParseFlt(parts[2], thisCell.BLANCHORU);
                                    thisCell.BLDRAFTU = Utilities.ParseFlt(parts[3], thisCell.BLDRAFTU);
                                    thisCell.BLSILLU = Utilities.ParseFlt(parts[4], thisCell.BLSILLU);
                                    thisCell.BLANCHORV = Utilities.ParseFlt(parts[5], thisCell.BLANCHORV);
                                    thisCell.BLDRAFTV = Utilities.ParseFlt(parts[6], thisCell.BLDRAFTV);
                                    thisCell.BLSILLV = Utilities.ParseFlt(parts[7], thisCell.BLSILLV);
                                }
                            }
                            else
                            {
                                // A line naming a position without a cell is logged and skipped.
                                String strTemp = String.Format("{0} from line {1}", "ERROR Invalid Cell in BlDrag.inp", strIn);
                                diag.AddError(strTemp);
                                Console.WriteLine(strTemp);
                            }
                        }
                    }
                    srII_file.Close();
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(filename, e);
            }


            return true;
        }

        /// <summary>
        /// Read the CUR3.INP files (uvnodes.inp)
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="diag"></param>
        /// <returns>TRUE on success, otherwise FALSE</returns>
        private bool ReadNS(String filename, IODiagnostic diag)
        {
            // Errors from this reader are labelled cell.inp, not with the name of the file
            // actually read.
            diag.WorkingFile = "cell.inp";
            if (!File.Exists(filename))
            {
                String strTemp = "File not found " + filename;
                diag.AddError(strTemp);
                Console.WriteLine(strTemp);
                return false;
            }

            int n;
            int NCTLTN = 0;
            // This array is used only for its length, the four integers expected on each connector
            // line.
            int[] i4 = new int[4];
            Cell C1;
            Cell C2;
            int NCTLTN1 = 0;

            string strIn = "";
            try
            {
                using (StreamReader srII_file = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!srII_file.EndOfStream)
                    {
                        strIn = srII_file.ReadLine();
                        if (string.IsNullOrEmpty(strIn) || Utilities.Comments.Contains(strIn[0]))
                        {
                            continue;
                        }

                        // The header line gives the number of connector lines; NS is cleared at
                        // every header, so only the last block's connectors remain.
                        int.TryParse(strIn.Trim(), out NCTLTN);
                        // This buffer is shared by all lines in the block, so a field that
                        // ParseInt cannot read keeps the value from the previous connector line.
                        int[] i4value = new int[4];
                        NS.Clear();
                        for (n = 0; n < NCTLTN; n++)
                        {
                            strIn = srII_file.ReadLine();

                            // Unlike the mask reader, blank and comment lines inside the block are
                            // skipped before parsing.
                            while (!srII_file.EndOfStream && (string.IsNullOrEmpty(strIn) || Utilities.Comments.Contains(strIn[0])))
                            {
                                strIn = srII_file.ReadLine();
                            }
                            String[] parts = Regex.Split(strIn.Trim(), @"\s+");
                            // The four integers are col and row of the first cell, then col and
                            // row of the second cell.
                            if (parts.Length > 3)
                            {
                                for (int i = 0; i < i4.Length; i++)
                                {
                                    i4value[i] = Utilities.ParseInt(parts[i], i4value[i]);
                                }

                                C1 = Cell(i4value[0], i4value[1]);
                                C2 = Cell(i4value[2], i4value[3]);
                                // A connector is kept only when both ends are real cells;
                                // otherwise it is counted and reported in a warning after reading.
                                if (C1 != null && C2 != null)
                                {
                                    NS.Add(new NorthSouthConnector(C1, C2));
                                }
                                else
                                {
                                    NCTLTN1++;
                                }
                            }
                            else
                            {
                                // A line with fewer than four fields is logged and still uses up
                                // one of the NCTLTN slots.
                                String strTemp = String.Format("{0} from line {1}", "ERROR Invalid Grid information", strIn);
                                diag.AddError(strTemp);
                                Console.WriteLine(strTemp);
                            }
                        }
                    }
                    srII_file.Close();
                }
            }
            catch (Exception e)
            {
                // Let the user know what went wrong.
                CommonLib.ShowReadWriteFileError(filename, e);
            }

            // The warning prints NS.Count (connectors kept) as its first number and NCTLTN1
            // (connectors dropped) as its second.
            if (NCTLTN1 > 0)
            {
                String strTemp = String.Format("{0} {1:d} north / south connections out of {2:d} which is not in the grid of cell.inp", "WARNING - Found", NS.Count, NCTLTN1);
                diag.AddError(strTemp);
                Console.WriteLine(strTemp);
            }

            // Returns true even when connectors were dropped or the read threw.
            return true;
        }

        /// <summary>
        /// Read the CUR3.INP files (uvnodes.inp)
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="diag"></param>
        /// <returns>TRUE on success, otherwise FALSE</returns>
        private bool ReadEW(String filename, IODiagnostic diag)
        {
            // This reader follows the same layout and rules as ReadNS but fills EW with
            // EastWestConnector objects, and it too labels its errors cell.inp.
            diag.WorkingFile = "cell.inp";
            if (!File.Exists(filename))
            {
                String strTemp = "File not found " + filename;
                diag.AddError(strTemp);
                Console.WriteLine(strTemp);
                return false;
            }

            int n;
            int NCTLTE = 0;
            int[] i4 = new int[4];
            Cell C1;
            Cell C2;
            int NCTLTE1 = 0;

            string strIn = "";
            try
            {
                using (StreamReader srII_file = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!srII_file.EndOfStream)
                    {
                        strIn = srII_file.ReadLine();
                        if (string.IsNullOrEmpty(strIn) || Utilities.Comments.Contains(strIn[0]))
                        {
                            continue;
                        }

                        // Each header clears EW, so only the last block's connectors remain.
                        int.TryParse(strIn.Trim(), out NCTLTE);
                        int[] i4value = new int[4];
                        EW.Clear();
                        for (n = 0; n < NCTLTE; n++)
                        {
                            strIn = srII_file.ReadLine();
                            while (!srII_file.EndOfStream && (string.IsNullOrEmpty(strIn) || Utilities.Comments.Contains(strIn[0])))
                            {
                                strIn = srII_file.ReadLine();
                            }
                            String[] parts = Regex.Split(strIn.Trim(), @"\s+");
                            if (parts.Length > 3)
                            {
                                for (int i = 0; i < i4.Length; i++)
                                {
                                    // The shared buffer means an unparsable field keeps the value
                                    // from the previous line in the block.
                                    i4value[i] = Utilities.ParseInt(parts[i], i4value[i]);
                                }

                                C1 = Cell(i4value[0], i4value[1]);
                                C2 = Cell(i4value[2], i4value[3]);
                                // Connectors with an end that is not a cell are counted in NCTLTE1
                                // rather than stored.
                                if (C1 != null && C2 != null)
                                {
                                    EW.Add(new EastWestConnector(C1, C2));
                                }
                                else
                                {
                                    NCTLTE1++;
                                }
                            }
                            else
                            {
                                String strTemp = String.Format("{0} from line {1}", "ERROR in Integer Grid define cell value", strIn);
                                diag.AddError(strTemp);
                                Console.WriteLine(strTemp);
                            }
                        }
                    }
                    srII_file.Close();
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(filename, e);
            }

            // The warning prints EW.Count (connectors kept) as its first number and NCTLTE1
            // (connectors dropped) as its second.
            if (NCTLTE1 > 0)
            {
                String strTemp = String.Format("{0} {1:d} east / west connectors out of {2:d} do not match the grid file", "WARNING - Found", EW.Count, NCTLTE1);
                diag.AddError(strTemp);
                Console.WriteLine(strTemp);
            }

            // Returns true once the file has been opened, whatever was rejected.
            return true;
        }
    }
}
