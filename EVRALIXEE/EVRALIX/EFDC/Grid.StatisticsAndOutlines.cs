/*
 * Exports active cells of the grid to two text formats, computes summary statistics and coordinate
 * extents, links each cell to its eight neighbours, traces boundary polylines around the grid or a
 * selection, and mirrors the grid in the column direction. The exporters and statistics read
 * m_Cells and cell fields. CheckCellCorners, CheckNeighbourConnections and FlipI write back into
 * the cells and into shared grid fields such as Xmin to Ymax, m_CellMap and m_Cells.
 * DisconnectedOutline reads the South, East, North and West links, so it depends on
 * CheckNeighbourConnections having run first. FlipI rewrites IDs, columns, links and corners
 * before detecting blocks again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Linq;
using static EVRALIX.EFDC.Constants;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Class <c> Grid</c> represents numerical grids used inside simulation.
    /// Grid that is currently being used is available from MainForm.ActiveGrid.  
    /// </summary>
    public partial class Grid
    {
        /// <summary>
        /// Export grid in EEMS format
        /// </summary>
        /// <param name="filename"></param>
        private void WriteEEMS(string filename, IODiagnostic diag, Constants.InputFormat exportFormat = InputFormat.EEMS10)
        {
            // Nothing is written until the grid reports IsReady, so for an unready grid the caller
            // gets neither a file nor an error.
            if (!IsReady) return; 

            // The count of active cells goes in the header next to the total count of cells,
            // inactive ones included; for example, 120 cells with 100 active gives 100 and 120.
            int ncolumns = m_Cells.Where(X => X.IsActive).ToList().Count;

            Console.WriteLine(Properties.Resources.ExportingEEMS, filename.ToLower());
            try
            {
                // The path is lowercased both for the console message and for the file that is
                // actually created.
                using (StreamWriter writer = new StreamWriter(filename.ToLower()))
                {
                    // The EEMS85 layout writes a bare count line and plain column, row, KL
                    // triples; every other format value falls through to the CELL-keyword layout
                    // below.
                    if (exportFormat == InputFormat.EEMS85)
                    {
                        writer.WriteLine("{0} {1}", ncolumns, m_Cells.Count); // total number of active cells
                        writer.WriteLine("/*  "+ Model.ProjectTitle);
                        writer.WriteLine("/*      i       j    ka     */");
                        writer.WriteLine("/*    ----------------  */");
                        foreach (Cell cel in m_Cells)
                        {
                            // A cell is written only when it is active and its KL is above zero,
                            // so there can be fewer rows than the active count in the header.
                            if(cel.IsActive && cel.KL > 0) writer.WriteLine("{0} {1} {2}", cel.Col, cel.Row, cel.KL);
                        }
                    }
                    else
                    {
                        // The header carries the active count, the total count and the model
                        // version, right-aligned in eight characters.
                        writer.WriteLine("/* CELLS {0} {1} PGC_EFDC PSIZE_EFDC {2,8:##} */", ncolumns, m_Cells.Count, EFDC_Data.Version);
                        writer.WriteLine("/*  " + Model.ProjectTitle);
                        writer.WriteLine("/*      I       J        B       HL      KA      SL     KAT      IU      JU     DAL    D2ET    P2ET     PP     NDC     KDC     PHI     ZHL    SAL2   RPTQM  QCOEFW   QCOEFE   QCOEFN   QCOEFS   ANGLEWN   ANGLEES    AA1     AA2     AA3     AA4     AA5     AA6     AA7     AA8     AA9    AA10 */");
                        writer.WriteLine("/*    ------------------------------------------------------------------------------------------------------------------------------------------------- */");
                        // CELLS
                        foreach (Cell cel in m_Cells)
                        {
                            if (cel.IsActive && cel.KL > 0) writer.WriteLine("CELL {0} {1} {2}", cel.Col, cel.Row, cel.KL);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from opening or writing the file is caught and passed to
                // ShowReadWriteFileError, and the method does not rethrow it.
                CommonLib.ShowReadWriteFileError(filename, e, true);
            }       
        }

        /// <summary>
        /// Writes the same CELLS header as WriteEEMS, then one line for each active cell with KL
        /// above zero, listing its layer values from the top layer KC down to KL.
        /// </summary>
        private void WriteBND(string filename, IODiagnostic diag)
        {
            if (!IsReady) return;

            int ncolumns = m_Cells.Where(X => X.IsActive).ToList().Count;
            
            Console.WriteLine(Properties.Resources.ExportingEEMS, filename.ToLower());
            try
            {
                using (StreamWriter writer = new StreamWriter(filename.ToLower()))
                {
                    writer.WriteLine("/* CELLS {0} {1} PGC_EFDC PSIZE_EFDC {2,8:##} */", ncolumns, m_Cells.Count, EFDC_Data.Version);
                    writer.WriteLine("/* "+ Model.ProjectTitle);
                    writer.WriteLine("/* Z-index offset */");
                    writer.Write("      ");
                    // This heading row lists layer numbers from KC down to 1, each padded to line
                    // up with the values written for each cell.
                    for(int k = this.KC; k >0; k--)
                    {
                        writer.Write("     {0,3}", k);
                    }
                    writer.WriteLine();
                    foreach (Cell cel in m_Cells)
                    {
                        if (cel.IsActive && cel.KL > 0)
                        {
                            // The fourth field is the number of layers from KL to KC inclusive;
                            // for example, KC 5 and KL 3 give 3.
                            writer.Write("{0,8}{1,8}{2,8}{3,8}  ", cel.Col, cel.Row, cel.KL, this.KC - cel.KL + 1);
                            // The loop runs k from KC down to KL, so with KC 5 and KL 3 it writes
                            // three values for k 5, 4 and 3, matching the count written just
                            // before.
                            for (int k = this.KC; k > cel.KL-1; k--)
                            {
                                // DZCK receives the zero-based index cel.ID - 1 and the layer k,
                                // and each value is printed with three decimals.
                                writer.Write(" {0:0.000}", DZCK(cel.ID - 1, k, 1f));
                            }
                            writer.WriteLine("");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(filename, e, true);
            }
        }

        /// <summary>
        /// Recounts number of all currently masked cells in the grid, and assign to MCOUNT variable in the object.
        /// </summary>
        public void UpdateMasks()
        {
            int count = 0;
            // Loop over all cells in the grid
            foreach (Cell c in Cells)
            {
                // A cell counts once whatever positive value Masks holds.
                if (c.Masks > 0) count++;
            }
            m_MskCnt = count;
        }

        /// <summary>
        /// Updates prescribed grid statistics for given cell value index (row), where column index indicates whether value is  
        /// indeed minimum, maximum, total or count.
        /// </summary>
        /// <param name="row">integer index of row</param>
        /// <param name="value">float value to be added to the row</param>
        private void AddStatistic(int row, float value)
        {
            // Column 0 accumulates the sum, which GridStatistics later turns into the mean; column
            // 1 keeps the minimum, column 2 the maximum and column 3 the number of samples.
            Stats[row, 0] += value;
            if (Stats[row, 1] > value) Stats[row, 1] = value;
            if (Stats[row, 2] < value) Stats[row, 2] = value;
            Stats[row, 3] += 1.0;
        }

        /// <summary>
        ///  Computes grid statistics (minimum, maximum, total and count) for each cell value property: (dx, dy, elv, depth, water surface, and roughness) in grid.    
        /// </summary>
        public void GridStatistics()
        {
            // Rows are 0 DX, 1 DY, 2 bottom elevation, 3 depth, 4 water surface and 5 roughness,
            // and a new array replaces any earlier result.
            Stats = new double[6, 4];

            // Initialize to zero
            for (int i = 0; i < 6; i++)
            {
                Stats[i, 0] = 0;
                // The minimum starts at double.MaxValue and the maximum at double.MinValue, so the
                // first sample replaces both.
                Stats[i, 1] = double.MaxValue;
                Stats[i, 2] = double.MinValue;
                Stats[i, 3] = 0;
            }

            // Loop over all cells in the grid
            foreach (Cell cel in Cells)
            {
                AddStatistic(0, cel.DX);           // DX
                AddStatistic(1, cel.DY);           // DY
                AddStatistic(2, cel.BELV);         // Elevation
                // Depth and water surface are sampled only for cells deeper than Model.HOFF, so
                // rows 3 and 4 can hold fewer samples than the others; water surface is BELV plus
                // Depth, so BELV 2.0 and Depth 1.5 give 3.5.
                if (cel.Depth > Model.HOFF)
                {
                    AddStatistic(3, cel.Depth);    // Depth
                    AddStatistic(4, cel.BELV + cel.Depth);   // Water Surface
                }
                AddStatistic(5, cel.Rough);        // Rough
            }
            // Compute average values
            for (int i = 0; i < 6; i++)
            {
                // The sum becomes the mean; for example, DX values of 10, 20 and 30 give a sum of
                // 60, a count of 3 and a mean of 20.
                if (Stats[i, 3] > 0) 
                    Stats[i, 0] /= Stats[i, 3];
                else
                {
                    // With no samples the sentinel minimum and maximum would otherwise remain, so
                    // mean, minimum and maximum are reset to zero while the count stays zero.
                    for (int j = 0; j < 3; j++)
                        Stats[i, j] = 0.0;
                }
            }
        }

        /// <summary>
        /// Based on current cell geometric parameters (center, height and width) all cell corners are recomputed to ensure consistency. 
        /// </summary>
        public void CheckCellCorners(bool updateDxDy = false)
        {
            if (!IsReady) return;

            // The extents start at plus and minus one billion, so real coordinates replace them as
            // the corners of each non-null cell are scanned.
            Xmin = 1000000000.0;
            Ymin = Xmin;
            Xmax = -Xmin;
            Ymax = -Ymin;

            // Cell lookups are one-based, so loop index id maps to cell ID id + 1, and null
            // results are skipped.
            for (int id = 0; id < m_CelCnt; id++)
            {
                Cell cel = this.Cell(id+1);
                if (cel != null)
                {
                    // AutoRotate runs before the corners are read, so the extents reflect the
                    // updated corners; updateDxDy is passed through unchanged.
                    cel.AutoRotate(updateDxDy);
                    
                    // Min/max coordinates in domain
                    for (int i = 0; i < 4; i++)
                    {
                        if (Xmin > cel.X[i])
                            Xmin = cel.X[i];
                        else if (Xmax < cel.X[i])
                            Xmax = cel.X[i];
                        if (Ymin > cel.Y[i])
                            Ymin = cel.Y[i];
                        else if (Ymax < cel.Y[i])
                            Ymax = cel.Y[i];
                    }
                }
            }
        }

       
        /// <summary>
        /// Rebuilds four corners for each cell from its centre, DX, DY and the terms CUE, CUN, CVE
        /// and CVN. It then keeps the existing corner coordinates but reorders them with
        /// MatchingCorners so they line up with the rebuilt ones.
        /// </summary>
        public void CheckCellCornersOld()
        {
            if (!IsReady) return;

            // The work arrays are allocated once and reused for every cell; MatchingCorners
            // overwrites X and Y on each call.
            double[] X1 = new double[4];
            double[] Y1 = new double[4];
            double[] X2 = new double[4];
            double[] Y2 = new double[4];
            double[] X = new double[4];
            double[] Y = new double[4];

            for (int id = 0; id < m_CelCnt; id++)
            {
                Cell cel = this.Cell(id + 1);
                if (cel != null)
                { 
                    // Corner 0 is the centre minus half of both the DX and DY vectors, and corners
                    // 1 to 3 flip the signs of those half vectors in turn, giving the four corners
                    // of a rotated rectangle.
                    X1[0] = cel.Xc - 0.5f * ((cel.DX * cel.CUE) + (cel.DY * cel.CVE));
                    Y1[0] = cel.Yc - 0.5f * ((cel.DX * cel.CUN) + (cel.DY * cel.CVN));
                    X1[1] = cel.Xc + 0.5f * ((cel.DX * cel.CUE) - (cel.DY * cel.CVE));
                    Y1[1] = cel.Yc + 0.5f * ((cel.DX * cel.CUN) - (cel.DY * cel.CVN));
                    X1[2] = cel.Xc + 0.5f * ((cel.DX * cel.CUE) + (cel.DY * cel.CVE));
                    Y1[2] = cel.Yc + 0.5f * ((cel.DX * cel.CUN) + (cel.DY * cel.CVN));
                    X1[3] = cel.Xc - 0.5f * ((cel.DX * cel.CUE) - (cel.DY * cel.CVE));
                    Y1[3] = cel.Yc - 0.5f * ((cel.DX * cel.CUN) - (cel.DY * cel.CVN));

                    for (int i = 0; i < 4; i++)
                    {
                        // The map i to (4 - i) % 4 sends 0 to 0, 1 to 3, 2 to 2 and 3 to 1, which
                        // reverses the order while corner 0 stays in place; applying the same map
                        // below undoes it.
                        int j = (4 - i) % 4;  // reverse cell corner orientation
                        X2[j] = cel.X[i];
                        Y2[j] = cel.Y[i];
                    }

                    // X and Y receive the existing corners, reordered to best match the rebuilt
                    // corners in X1 and Y1.
                    MatchingCorners(cel.Xc, cel.Yc, X1, Y1, X2, Y2, ref X, ref Y);
                    for (int i = 0; i < 4; i++)
                    {
                        int j = (4 - i) % 4; // reverse cell corner orientation
                        cel.X[i] = X[j];
                        cel.Y[i] = Y[j];
                    }
                }
            }
        }
        /// <summary>
        /// Helper method that assists in correctly orienting cells with respect to counterclockwise orientation. It checks 
        /// nearest points between provided coordinates and re-orients them if necessary.   
        /// </summary>
        /// <param name="X0"></param>
        /// <param name="Y0"></param>
        /// <param name="X1"></param>
        /// <param name="Y1"></param>
        /// <param name="X2"></param>
        /// <param name="Y2"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        protected void MatchingCorners(double X0, double Y0, double[] X1, double[] Y1, double[] X2, double[] Y2, ref double[] X, ref double[] Y)
        {
            int i, j, index;
            int mindex = 0;
            double diffX, diffY, tmp;
            // min is shared across all four rebuilt corners, so a later corner gets an index only
            // when its match is closer than every earlier match; otherwise its index stays -1.
            double min = double.MaxValue;
            int[] isave = new int[4];

            // In the first pass, each rebuilt corner in X1 and Y1 takes the nearest existing
            // corner from X2 and Y2.
            for (i = 0; i < 4; i++)
            {
                index = -1;
                for (j = 0; j < 4; j++)
                {
                    diffX = X1[i] - X2[j];
                    diffY = Y1[i] - Y2[j];
                    tmp = Math.Sqrt(diffX * diffX + diffY * diffY);
                    if (min > tmp)
                    {
                        index = j;
                        min = tmp;
                    }
                }
                isave[i] = index;
                if (index > -1)
                {
                    X[i] = X2[index];
                    Y[i] = Y2[index];
                }
            }
            bool good = true;
            for (i = 0; i < 4; i++)
            {
                if (isave[i] < 0) good = false;
            }
            // If every corner found a match, the nearest-point result stands; otherwise control
            // falls through to the rotation pass.
            if (good) return;

            min = double.MaxValue;
            // The second pass tries the four cyclic shifts of the existing corners and keeps the
            // one with the smallest total distance; for example, shift 1 pairs rebuilt corners 0
            // to 3 with existing corners 1, 2, 3 and 0.
            for (index = 0; index < 4; index++)
            {
                tmp = 0;
                for (j = 0; j < 4; j++)
                {
                    i = ((index + j) % 4);
                    diffX = X1[j] - X2[i];
                    diffY = Y1[j] - Y2[i];
                    tmp += Math.Sqrt(diffX * diffX + diffY * diffY);
                }
                if (min > tmp)
                {
                    mindex = index;
                    min = tmp;
                }
            }
            // The output is the existing corner list rotated by the winning shift, so the cyclic
            // order is kept and only the starting corner changes.
            for (j = 0; j < 4; j++)
            {
                i = ((mindex + j) % 4);
                X[j] = X2[i];
                Y[j] = Y2[i];
            }
        }

        /// <summary>
        /// Assign pointers to neighbouring cells in horizontal east, west, north, south direction, but also to
        /// each of 4 diagonal cells (north-east, south-east, south-west, north-west).
        /// </summary>
        public void CheckNeighbourConnections()
        {
            if (!IsReady) return;

            foreach (Cell cel in m_Cells)
            {
                if (cel == null) continue;

                int i = cel.Col;
                int j = cel.Row;

                // A null lookup means there is no cell at that position, and every link below
                // tests for null first.
                Cell south = Cell(i, j - 1);
                Cell sw = Cell(i - 1, j - 1);
                Cell west = Cell(i - 1, j);
                Cell nw = Cell(i - 1, j + 1);
                Cell north = Cell(i, j + 1);
                Cell ne = Cell(i + 1, j + 1);
                Cell east = Cell(i + 1, j);
                Cell se = Cell(i + 1, j - 1);

                // Each cell holds the mask flags for its own south and west faces, so the north
                // and east links test the neighbour's MaskedSouth and MaskedWest instead; every
                // link is written on both cells.
                if (south != null && !cel.MaskedSouth) { cel.South = south; south.North = cel; }
                if (west != null && !cel.MaskedWest) { cel.West = west; west.East = cel; }
                if (north != null && !north.MaskedSouth) { cel.North = north; north.South = cel; }
                if (east != null && !east.MaskedWest) { cel.East = east; east.West = cel; }
                // A diagonal is linked when either of its two L-shaped paths through orthogonal
                // neighbours is open. For south-east, the path through east needs east's west and
                // south faces unmasked, and the path through south needs this cell's south face
                // and the south-east cell's west face unmasked.
                if (se != null && ((east != null && !east.MaskedWest && !east.MaskedSouth) || (!cel.MaskedSouth && south != null && !se.MaskedWest))) { cel.SouthEast = se; se.NorthWest = cel; }
                if (sw != null && ((!cel.MaskedSouth && south != null && !south.MaskedWest) || (!cel.MaskedWest && west != null && !west.MaskedSouth))) { cel.SouthWest = sw; sw.NorthEast = cel; }
                if (nw != null && ((!cel.MaskedWest && west != null && !nw.MaskedSouth) || (north != null && !north.MaskedSouth && !north.MaskedWest))) { cel.NorthWest = nw; nw.SouthEast = cel; }
                if (ne != null && ((north != null && !north.MaskedSouth && !ne.MaskedWest) || (east != null && !east.MaskedWest && !ne.MaskedSouth))) { cel.NorthEast = ne; ne.SouthWest = cel; }
            }
        }

        /// <summary>
        /// Computed a list of lines that makes a boundary around the outside of a grid. If  selection of cells is specified, it will determine outline around provided cells instead.   
        /// </summary>
        /// <param name="lstCells">List of cells that are marked as part of selection.</param>
        /// <returns></returns>
        public List<Polyline3D> Outline(List<Cell> lstCells = null)
        {
            int id, row, col, side;
            // idMemory keeps the starting corner of each polyline, and together with id it detects
            // the return to the start.
            int idMemory = 0; // default to first cell side

            Func<int, int, bool> f;
            Func<int, int, bool> g;

            // Without a selection both predicates only test that a cell exists. With one, f is
            // IsSelectedCell and g is IsSelectedOrEmpty, and the walk uses f on the cell it steps
            // into and g on the other cell it passes.
            if (lstCells == null)
            { 
                lstCells = m_Cells;
                f = (c, r) => (Cell(c, r) != null);
                g = (c, r) => (Cell(c, r) != null);
            }
            else
            {
                f = IsSelectedCell;
                g = IsSelectedOrEmpty;
            }
            List<Polyline3D> lst = new List<Polyline3D>();
           
            // Keys are column, row and corner index. Corner 0 is shared by the west and south
            // tests below, 1 by west and north, 2 by north and east, and 3 by east and south.
            HashSet<(int Col, int Row, int Side)> stackSides = new HashSet<(int Col, int Row, int Side)>(); 

            foreach (Cell cel in lstCells)
            {
                col = cel.Col;
                row = cel.Row;

                // A cell whose four neighbours all pass g adds its whole polygon to the result and
                // removes any of its own corners already in the set. Otherwise, each neighbour
                // that passes g adds the two corners on the shared side, and duplicates collapse
                // in the HashSet.
                if (g(col, row + 1) && g(col - 1, row) && g(col, row - 1) && g(col + 1, row))
                {
                    lst.Add(cel.Polygon()); // all four sides are neighbours 
                    for (int i = 0; i < 4; i++)
                    {
                        var kv = (col, row, i);
                        if (stackSides.Contains(kv)) stackSides.Remove(kv);
                    }
                }
                else
                {
                    if (g(col - 1, row))
                    {
                        stackSides.Add( (col, row, 1) );
                        stackSides.Add( (col, row, 0) );
                    }
                    if (g(col + 1, row))
                    {
                        stackSides.Add((col, row, 3));
                        stackSides.Add((col, row, 2));
                    }
                    if (g (col, row - 1))
                    {
                        stackSides.Add((col, row, 0));
                        stackSides.Add((col, row, 3));
                    }
                    if (g(col, row + 1))
                    {
                        stackSides.Add((col, row, 2));
                        stackSides.Add((col, row, 1));
                    }
                }
            }
            // Each outer pass starts a new polyline from whichever remaining corner the HashSet
            // yields first and ends its walk at a stop condition; passes repeat until the set is
            // empty.
            while (stackSides.Count > 0) // Loop for each disconnected polyline in selection
            {
                Polyline3D plgn = new Polyline3D
                {
                    Name = "Outline Polygon"
                };
                (int Col, int Row, int Side) seed = stackSides.First();    // Starting point in selection
                col = seed.Col;
                row = seed.Row;
                side= seed.Side;
                Cell cel = Cell(col, row);
                // A key whose cell lookup returns null is dropped, so the outer loop still makes
                // progress.
                if (cel == null)    // This should never happen
                {
                    stackSides.Remove(seed);
                    continue;
                }

                id = cel.ID;
                idMemory = side;
                while (stackSides.Count > 0)     // Loop over all cells in selection
                {
                    // A corner adds no point when the cell's Code equals the value paired with
                    // that corner: 3 for corner 0, 4 for 1, 1 for 2 and 2 for 3.
                    if ((side == 0 && cel.Code != 3) || (side == 1 && cel.Code != 4) ||   // Make sure real corner is used instead
                        (side == 2 && cel.Code != 1) || (side == 3 && cel.Code != 2))
                        plgn.Add(cel.X[side], cel.Y[side], 0);
                    // Set starting position next cell
                    stackSides.Remove(seed);

                    // From corner 0 the walk tries corner 1 of the south-west cell, then corner 0
                    // of the south cell, then corner 3 of this cell; the other corners rotate this
                    // rule. On a step, the neighbour's corner at the same point is removed. If no
                    // branch applies, seed stays at the corner just removed, and the membership
                    // test below ends the polyline.
                    if (side == 0)
                    {
                        if (g(col - 1, row) && f(col - 1, row - 1))
                        {
                            stackSides.Remove((col - 1, row - 1, 2));
                            seed = (col - 1, row - 1, 1);
                        }
                        else if (g(col - 1, row - 1) && f(col, row - 1))
                        {
                            stackSides.Remove((col, row - 1, 1));
                            seed = (col, row - 1, 0);
                        }
                        else if (g(col, row - 1))
                            seed = (col, row, 3);
                    }
                    else if (side == 1)
                    {
                        if (g(col, row + 1) && f(col - 1, row + 1))
                        {
                            stackSides.Remove((col - 1, row + 1, 3));
                            seed = (col - 1, row + 1, 2);
                        }
                        else if (g(col - 1, row + 1) && f(col - 1, row))
                        {
                            stackSides.Remove((col - 1, row, 2));
                            seed = (col - 1, row, 1);
                        }
                        else if (g(col - 1, row))
                            seed = (col, row, 0);
                    }
                    else if (side == 2)
                    {
                        if (g(col + 1, row) && f(col + 1, row + 1))
                        {
                            stackSides.Remove((col + 1, row + 1, 0));
                            seed = (col + 1, row + 1, 3);
                        }
                        else if (g(col + 1, row + 1) && f(col, row + 1))
                        {
                            stackSides.Remove((col, row + 1, 3));
                            seed = (col, row + 1, 2);
                        }
                        else if (g(col, row + 1))
                            seed = (col, row, 1);
                    }
                    else if (side == 3)
                    {
                        if (g(col, row - 1) && f(col + 1, row - 1))
                        {
                            stackSides.Remove((col + 1, row - 1, 1));
                            seed = (col + 1, row - 1, 0);
                        }
                        else if (g(col + 1, row - 1) && f(col + 1, row))
                        {
                            stackSides.Remove((col + 1, row, 0));
                            seed = (col + 1, row, 3);
                        }
                        else if (g(col + 1, row))
                            seed = (col, row, 2);
                    }

                    // Pick up next cell
                    col = seed.Col;
                    row = seed.Row;
                    side = seed.Side;
                    cel = Cell(col, row);

                    if ((side == idMemory && cel.ID == id) || // Returned to the same cell, polyline is finished
                        !stackSides.Contains(seed) || plgn.PointCount > 4 * m_CelCnt ||   // Cells are out of sync, likely error on part of the program
                        cel == null)
                        break;
                }
                // The traced polyline is added whatever its point count.
                lst.Add(plgn);
            }

            return lst;
        }

        /// <summary>
        /// Finds outline polygon that will make outside rim of the grid. 
        /// This will only hit outer boundary if entire mesh is composed of single domain.
        /// </summary>
        /// <returns></returns>
        public List<Polyline3D> SingleDomainOutline()
        {
            List<Polyline3D> lst = new List<Polyline3D>();
            Polyline3D plgn = new Polyline3D
            {
                Name = "Outline Polygon"
            };

            if (Cells != null && Cells.Count > 0)
            {
                // The walk starts at corner 0 of Cells[0]; prevID holds the ID of the cell being
                // visited, and its start value of -1 keeps the first iteration from stopping.
                Cell curCell = null;
                Cell cel = Cells[0];
                int side = 0;
                int startSide = side;
                int startID = cel.ID;
                int prevID = -1;
                while (true)
                {
                    // Each point is added before the stop test, so the starting corner appears
                    // again at the end and closes the ring; a lone cell adds corners 0, 3, 2, 1
                    // and then 0 again, five points.
                    plgn.Add(cel.X[side], cel.Y[side], 0);

                    int col = cel.Col;
                    int row = cel.Row;
                    // The four-points-per-cell cap ends the walk if it never returns to the start.
                    if ((prevID == startID && side == startSide) || plgn.PointCount > 4 * m_CelCnt)
                        break; // Returned to first coordinate - outline is closed 

                    // At corner 0 the walk prefers the south-west diagonal cell, entering at its
                    // corner 1, then the south cell at corner 0, and otherwise turns to corner 3
                    // of the current cell; the other corners rotate this rule.
                    if (side == 0)
                    {
                        if ((curCell = Cell(col - 1, row - 1)) != null)
                        {
                            side = 1;
                            cel = curCell;
                            prevID = cel.ID;
                        }
                        else if ((curCell = Cell(col, row - 1)) != null)
                        {
                            side = 0;
                            cel = curCell;
                            prevID = cel.ID;
                        }
                        else
                        {
                            side = 3;
                            prevID = cel.ID;
                        }
                    }
                    else if (side == 1)
                    {
                        if ((curCell = Cell(col - 1, row + 1)) != null)
                        {
                            side = 2;
                            cel = curCell;
                            prevID = cel.ID;
                        }
                        else if ((curCell = Cell(col - 1, row)) != null)
                        {
                            side = 1;
                            cel = curCell;
                            prevID = cel.ID;
                        }
                        else
                        {
                            side = 0;
                            prevID = cel.ID;
                        }
                    }
                    else if (side == 2)
                    {
                        if ((curCell = Cell(col + 1, row + 1)) != null)
                        {
                            side = 3;
                            cel = curCell;
                            prevID = cel.ID;
                        }
                        else if ((curCell = Cell(col, row + 1)) != null)
                        {
                            side = 2;
                            cel = curCell;
                            prevID = cel.ID;
                        }
                        else
                        {
                            side = 1;
                            prevID = cel.ID;
                        }
                    }
                    else if (side == 3)
                    {
                        if ((curCell = Cell(col + 1, row - 1)) != null)
                        {
                            side = 0;
                            cel = curCell;
                            prevID = cel.ID;
                        }
                        else if ((curCell = Cell(col + 1, row)) != null)
                        {
                            side = 3;
                            cel = curCell;
                            prevID = cel.ID;
                        }
                        else
                        {
                            side = 2;
                            prevID = cel.ID;
                        }
                    }
                }
                lst.Add(plgn);
            }

            return lst;
        }

        /// <summary>
        /// Method will detect all cells in the grid that have one or more of their sides pointing in empty space. It will then create polylines for all such disconnected cells
        /// in grid.
        /// </summary>
        /// <returns></returns>
        public List<Polyline3D> DisconnectedOutline()
        {
            int[] k = new int[6];
            // The comparer makes Contains and Remove compare arrays by content; with default
            // reference equality, the freshly built keys below would never match.
            HashSet<int[]> stackSides = new HashSet<int[]>(new IntArrayComparer());

            // Open sides are found from the neighbour links, so a side counts as open wherever its
            // link is null, including a link CheckNeighbourConnections left unset because of a
            // masked face.
            foreach (Cell cel in Cells)
            {
                // Each open edge is keyed by its starting corner: south 0, west 1, north 2 and
                // east 3. An edge runs from that corner to the next lower one, so the south edge
                // runs from corner 0 to corner 3.
                if (cel.South == null) stackSides.Add(new int[] { cel.Col, cel.Row, 0 });
                if (cel.East == null) stackSides.Add(new int[] { cel.Col, cel.Row, 3 });
                if (cel.North == null) stackSides.Add(new int[] { cel.Col, cel.Row, 2 });
                if (cel.West == null) stackSides.Add(new int[] { cel.Col, cel.Row, 1 });
            }

            var lst = new List<Polyline3D>();
            while (stackSides.Count > 0) // Loop for each disconnected polyline in selection
            {
                Polyline3D plgn = new Polyline3D
                {
                    Style = new Pen(Color.Black, 2.0f)
                };
                // Only the first edge of a polyline adds its starting corner; every edge then adds
                // its ending corner, so consecutive edges share points.
                bool newEntity = true;
                k = stackSides.First();
                while (k != null)     // Loop over all cells forming polyline
                {
                    int col = k[0];
                    int row = k[1];
                    int side = k[2];
                    int nextside = (side - 1 + 4) % 4;
                    Cell cel = Cell(col, row);
                    if (newEntity) 
                    {
                        plgn.Add(cel.X[side], cel.Y[side], 0);
                        newEntity = false;
                    }
                    plgn.Add(cel.X[nextside], cel.Y[nextside], 0);
                    stackSides.Remove(k);
                    // The next edge is looked for in turning order: first the diagonal neighbour's
                    // edge at an inward corner, then the adjacent cell's same edge for a straight
                    // run, then this cell's next edge at an outward corner. k becomes null when
                    // none remains, which ends the polyline.
                    switch (side)
                    {
                        case 0:
                            k = new int[] { col + 1, row - 1, 1 };
                            if (!stackSides.Contains(k))
                            {
                                k = new int[] { col + 1, row, 0 };
                                if (!stackSides.Contains(k))
                                {
                                    k = new int[] { col, row, 3 };
                                    if (!stackSides.Contains(k)) k = null;
                                }
                            }
                            break;
                        case 3:
                            k = new int[] { col + 1, row + 1, 0 };
                            if (!stackSides.Contains(k))
                            {
                                k = new int[] { col, row + 1, 3 };
                                if (!stackSides.Contains(k))
                                {
                                    k = new int[] { col, row, 2 };
                                    if (!stackSides.Contains(k)) k = null;
                                }
                            }
                            break;
                        case 2:
                            k = new int[] { col - 1, row + 1, 3 };
                            if (!stackSides.Contains(k))
                            {
                                k = new int[] { col - 1, row, 2 };
                                if (!stackSides.Contains(k))
                                {
                                    k = new int[] { col, row, 1 };
                                    if (!stackSides.Contains(k)) k = null;
                                }
                            }
                            break;
                        case 1:
                            k = new int[] { col - 1, row - 1, 2 };
                            if (!stackSides.Contains(k))
                            {
                                k = new int[] { col, row - 1, 1 };
                                if (!stackSides.Contains(k))
                                {
                                    k = new int[] { col, row, 0 };
                                    if (!stackSides.Contains(k)) k = null;
                                }
                            }
                            break;
                    }
                }
                // A polyline with a single point is dropped; any traced edge gives at least two.
                if(plgn.PointCount > 1) lst.Add(plgn);
            }

            return lst;
        }

        /// <summary> Compares integer arrays by their contents. </summary>
        private sealed class IntArrayComparer : IEqualityComparer<int[]>
        {
            public bool Equals(int[] x, int[] y)
            {
                // The same reference, two nulls included, counts as equal; otherwise both arrays
                // must be non-null with the same elements in the same order.
                return ReferenceEquals(x, y) || (x != null && y != null && x.SequenceEqual(y));
            }

            public int GetHashCode(int[] obj)
            {
                if (obj == null) return 0;
                // The hash mixes elements in order using 17 and 31; for example, {2, 3, 0} gives
                // 529, then 16402, then 508462.
                int hash = 17;
                foreach (int v in obj) hash = hash * 31 + v;
                return hash;
            }
        }

        /// <summary>
        /// This method will flip grid in I direction. It also reaasigns the order of detected grid blocks. Performed together with FlipI() against grid will switch north-south direction
        /// </summary>
        public void FlipI()
        {
            Cell cel, west, east, sw, se, nw, ne;
            var actionEmit = new SelectionChangedHandler(ProjSelectionChangeChanged);
            var setStatus = new StatusHandler(CommonLib.SetStatus);
                

            List<Cell> lst = new List<Cell>();
            // A new map replaces m_CellMap and is filled at the mirrored column, so the old map
            // stays readable during the loop.
            int[,] map = new int[m_ColCnt, m_RowCnt];
            int id;
            int count = 0;
            for (int j = 0; j < m_RowCnt; j++)
            {
                // Rows run upward and columns right to left, so new IDs are handed out from 1 in
                // row-major order of the flipped grid.
                for (int i = m_ColCnt - 1; i > -1; i--)
                {
                    id = m_CellMap[i, j];
                    // Map entries outside 1 to m_CelCnt are treated as empty and get no cell.
                    if (id > 0 && id <= m_CelCnt)
                    {
                        count++;
                        // The map index is zero-based and Col is one-based; for example, 10
                        // columns and old index i = 2 give map index 7 and Col 8.
                        map[m_ColCnt - 1 - i, j] = count;
                        cel = m_Cells[id - 1];
                        cel.ID = count;
                        // The column stored is the mirrored column, matching the new map position.
                        cel.Col = m_ColCnt - i;
                        cel.Row = j + 1;

                        // North and South codes swap along with East and West, and other codes
                        // stay as they are.
                        switch (cel.Code)
                        {
                            case (int)CellCode.North: cel.Code = (int)CellCode.South; break;
                            case (int)CellCode.South: cel.Code = (int)CellCode.North; break;
                            case (int)CellCode.East: cel.Code = (int)CellCode.West; break;
                            case (int)CellCode.West: cel.Code = (int)CellCode.East; break;
                        }

                        // The East and West links swap, and each diagonal swaps with its mirror
                        // across the column direction, while the North and South links stay.
                        east = cel.East; west= cel.West; ne = cel.NorthEast; nw = cel.NorthWest; se = cel.SouthEast; sw = cel.SouthWest;
                        cel.East = west; cel.West = east; cel.NorthEast = nw; cel.NorthWest = ne; cel.SouthEast = sw; cel.SouthWest = se;
                        // The corner order is reversed, so new corner 0 is old corner 3 and new
                        // corner 1 is old corner 2; ComputeDXDY then runs on the reordered
                        // corners.
                        double[] X4 = new double[4], Y4 = new double[4];
                        for(int zz = 0; zz < 4; zz++)
                        {
                            X4[zz] = cel.X[3 - zz];
                            Y4[zz] = cel.Y[3 - zz];
                        }
                        cel.X = X4; cel.Y = Y4;
                        cel.ComputeDXDY();
                        // Objects are cleared here and rebuilt by UpdateCellObjects after the
                        // blocks are flipped.
                        cel.Objects.Clear();
                        lst.Add(cel);
                    }
                }
            }
            m_CellMap = map;
            // The cell list is replaced in the new ID order, so m_Cells[id - 1] matches the
            // renumbered IDs.
            m_Cells = lst;

            // The decomposition and each block get their own FlipI before UpdateCellObjects runs.
            Decomp.FlipI();
            foreach (var Block in Blocks)
            {
                Block.FlipI();
            }

            UpdateCellObjects(actionEmit, setStatus);
            // The NPBE and NPBW values are swapped.
            int nh = Model.NPBE;

            Model.NPBE = Model.NPBW;
            Model.NPBW = nh;

            // Each east-west connector is rebuilt into a new list from its West and East values.
            List<EastWestConnector> connectors = new List<EastWestConnector>();
            foreach (EastWestConnector connector in EW)
            {
                connectors.Add(new EastWestConnector(connector.West, connector.East));
            }
            this.EW = connectors;

            // Blocks are detected again on the flipped grid, and toggling m_FlipI means a second
            // call returns the flag to its earlier value.
            DetectGridBlocks();

            m_FlipI = !m_FlipI;
        }

    }
}
