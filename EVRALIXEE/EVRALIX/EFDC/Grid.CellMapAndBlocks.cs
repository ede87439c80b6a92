/*
 * Keeps the grid's two-dimensional cell map and the m_Cells list in step. In the map, a slot value
 * t from 1 to m_CelCnt names the cell m_Cells[t - 1], zero is empty and negative values are
 * markers, and each cell's 1-based Col and Row point back at its own slot. AddNewCell widens the
 * map by a column or row when a cell is placed near or past an edge, then sizes and orients the
 * new cell from its neighbors. DetectGridBlocks splits cells into 8-connected blocks and attaches
 * the NS and EW connectors to them, and AutoMoveGridBlocks and AutoTrimGrid then read those
 * Blocks, so detection has to run first. UpdateCellMap and CleanCellMap rebuild the map and
 * m_Cells together and renumber IDs in scan order, while CheckColumns and CheckRows tell whether
 * shrinking an edge would drop cells.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace EVRALIX.EFDC
{
    public partial class Grid
    {
        /// <summary>
        /// Places a new cell at 1-based column col and row row and returns it, or returns null when
        /// fitting it to its neighbors fails. A col below 3 inserts one column on the left and
        /// shifts every existing cell one column east, and a col past m_ColCnt appends one on the
        /// right; row does the same for rows. The new cell takes ID m_CelCnt + 1 and is appended
        /// last to m_Cells, which keeps the rule that map value t addresses m_Cells[t - 1].
        /// </summary>
        public Cell AddNewCell(int col, int row)
        {
            double xNormal;
            double yNormal;
            double llx, lly;
            // When neither expansion branch runs, newMap is still the live m_CellMap, so the slot
            // write further down goes straight into the current map.
            int[,] newMap = m_CellMap;
            // Emptied here and rebuilt at the end, once the new cell is in m_Cells.
            CellIndices = new List<int>();

            int[] n = new int[4];
          
            int idx;
            int c;
            int neighbors;
            float initialDepth;
            int method;
            double inArea;
            double dx1, dy1, l1, th1;
            double th2;
            double angle;


            // Grid Column Shift if adding a column to the far left:
            if (col < 3)
            {              
                // One extra column: old column index c1 moves to c1 + 1, and index 0 becomes the
                // new empty column.
                newMap = new int[m_ColCnt + 1, m_RowCnt];
                for (int r1 = 0; r1 < m_RowCnt; r1++) // EXPAND GRID
                {
                    for (int c1 = 0; c1 < m_ColCnt; c1++)
                    {
                        newMap[c1 + 1, r1] = m_CellMap[c1, r1];
                        c = m_CellMap[c1, r1]; 
                        // Only values from 1 to m_CelCnt are cell IDs; zeros and negative markers
                        // are copied across but have no cell to update.
                        if (c <= 0 || c > m_CelCnt)
                            continue;
                        Cell cell = m_Cells[c - 1];
                        // Col is 1-based, so a cell at index c1 (Col c1 + 1) now sits at Col c1 +
                        // 2; for example Col 4 becomes Col 5.
                        cell.Col = c1 + 2;
                    }
                }
            } 
            else if (col > m_ColCnt)
            {  // NO NEED TO SHIFT COLUMNS
                // The copy keeps the same indices, so the appended last column stays empty and no
                // cell Col changes.
                newMap = new int[m_ColCnt + 1, m_RowCnt];
                for (int r1 = 0; r1 < m_RowCnt; r1++) // EXPAND GRID
                {
                    for (int c1 = 0; c1 < m_ColCnt; c1++)
                    {
                        newMap[c1, r1] = m_CellMap[c1, r1];
                    }
                }
            }

            // Grid Row Shift if adding a row to the bottom:
            int[,] colMap = newMap;
            if (row < 3)
            {               
                // Built from the column-expanded map above, so a column change made just before
                // is carried into this row-expanded map.
                newMap = new int[colMap.GetLength(0), m_RowCnt + 1];
                for (int r1 = 0; r1 < m_RowCnt; r1++) // EXPAND GRID
                {
                    for (int c1 = 0; c1 < colMap.GetLength(0); c1++)
                    {
                        // Every row moves up one index, leaving row index 0 empty for the new
                        // bottom row.
                        newMap[c1, r1 + 1] = colMap[c1, r1];
                        c = colMap[c1, r1]; // Adjust m_Cells Rows by 1
                        if (c <= 0 || c > m_CelCnt)
                            continue;
                        Cell cell = m_Cells[c - 1];
                        // Same 1-based rule as for columns: a cell at Row 7 becomes Row 8.
                        cell.Row = r1 + 2; // Update Row Value
                    }
                }
            }
            else if (row > m_RowCnt)
            {  // NO NEED TO SHIFT ROWS
                // The copy keeps the same indices, so the new top row stays empty and no cell Row
                // changes.
                newMap = new int[colMap.GetLength(0), m_RowCnt + 1];
                for (int r1 = 0; r1 < m_RowCnt; r1++) // EXPAND GRID
                {
                    for (int c1 = 0; c1 < colMap.GetLength(0); c1++)
                    {
                        newMap[c1, r1] = colMap[c1, r1];
                    }
                }
            }

            // The counts are read from the new array, so the neighbor bounds checked later see the
            // expanded size.
            m_CellMap = newMap;
            m_ColCnt = newMap.GetLength(0);
            m_RowCnt = newMap.GetLength(1);

            // CREATE NEW CELL
            idx = m_CelCnt + 1;
            // Whatever the slot held before (zero or a marker) is kept so that a failed placement
            // can put it back.
            int prevId = newMap[col - 1, row - 1];
            newMap[col - 1, row - 1] = idx;
            Cell adCell = new Cell(this, idx, col, row, 5);
            n = new int[4];
            Array.Clear(n, 0, 4);
            neighbors = 0;
            // Step 4 divides these by the neighbor count, so they serve as sums over the neighbors
            // and have to start at zero.
            adCell.BELV = 0;
            adCell.Rough = 0;
            adCell.Veg = 0;
            initialDepth = 0;

            method = 1;

            // 1. Approximate X and Y
            // for a center cell:
            if (method == 1)
            {
                // AdjustNotCorners gets the cell by ref and hands back the neighbor count and the
                // summed surface elevation through its out parameters. A false result puts the old
                // slot value back and returns null without adding the cell to m_Cells.
                if (!AdjustNotCorners(ref adCell, col, row, newMap, out neighbors, out initialDepth))
                {
                    newMap[col - 1, row - 1] = prevId;
                    return null;
                }
            }
            else if (method == 2)
            {
                // 1a. Approx Any Cell adjacent to dry cells:            
                if (row < m_RowCnt)
                {
                    idx = newMap[col - 1, row];
                    if (idx > 0 && idx <= m_CelCnt)
                    {
                        Cell nd = m_Cells[idx - 1];                   //    2-3 Side          
                        n[1] = -1;
                        adCell.X[1] = nd.X[0];                //      *-*
                        adCell.Y[1] = nd.Y[0];                // Node 0   Node 3
                        n[2] = -1;
                        adCell.X[2] = nd.X[3];                //    0-1 Side
                        adCell.Y[2] = nd.Y[3];

                        // Update Northern Connectivity                
                        adCell.North = nd;
                        nd.South = adCell;                    // Assign Connection in South Side

                        neighbors++;

                        // Calculate Initial Depth
                        adCell.BELV += nd.BELV;
                        adCell.Rough += nd.Rough;
                        adCell.Veg += nd.Veg;
                        initialDepth += nd.SurfaceElevation;

                        // 1a. Cell Sides: 
                        dx1 = adCell.X[2 ] - adCell.X[1 ];          // 2-3 Side
                        dy1 = adCell.Y[2 ] - adCell.Y[1 ];
                        l1 = (float)Math.Sqrt(dx1 * dx1 + dy1 * dy1);

                        // Approximate Distances:
                        //    2-3 Side               
                        xNormal = nd.DY * dy1 / l1;        //      * Node 3
                        yNormal = nd.DY * dx1 / l1;        //      |  
                        //      |    ^
                        //    0-1 Side                       //      |  North Neighbor Cell
                        n[0]++;                               //      *
                        adCell.X[0] += adCell.X[1] + xNormal; // Node 0 x-coordinate
                        adCell.Y[0] += adCell.Y[1] - yNormal;
                        n[3]++;
                        adCell.X[3] += adCell.X[2] + xNormal; // Node 3 x-coordinate
                        adCell.Y[3] += adCell.Y[2] - yNormal;
                    }
                }

                if (row > 1)
                {
                    idx = newMap[col - 1, row - 2];             // Active Cell Below
                    if (idx > 0 && idx <= m_CelCnt)
                    {
                        Cell sd = m_Cells[idx - 1];             // Get the Active South Cell
                        n[0] = -1;
                        adCell.X[0] = sd.X[1];
                        adCell.Y[0] = sd.Y[1];
                        n[3] = -1;
                        adCell.X[3] = sd.X[2];
                        adCell.Y[3] = sd.Y[2];

                        // Update Southern Connectivity
                        adCell.South = sd;
                        sd.North = adCell;

                        neighbors++;

                        // Calculate Initial Depth
                        adCell.BELV += sd.BELV;
                        adCell.Rough += sd.Rough;
                        adCell.Veg += sd.Veg;
                        initialDepth += sd.SurfaceElevation;

                        // Cell Sides: 
                        dx1 = adCell.X[3] - adCell.X[0];            // 3-0 Side
                        dy1 = adCell.Y[3] - adCell.Y[0];
                        l1 = (float)Math.Sqrt(dx1 * dx1 + dy1 * dy1);

                        // Approximate Distances:
                        //    3-0 Side               
                        xNormal = sd.DY * dy1 / l1;        //      Node 3 *---* South Neighbor Cell          
                        yNormal = sd.DY * dx1 / l1;        //      |  
                        //      |
                        //      |    ^                     //      |  
                        //    2-1 Side                       Node 2 *---*  Node 1
                        if (n[1] >= 0)
                        {
                            n[1]++;
                            adCell.X[1] += adCell.X[0] - xNormal; // Node 1 x-coordinate
                            adCell.Y[1] += adCell.Y[0] + yNormal;
                        }
                        if (n[2] >= 0)
                        {
                            n[2]++;
                            adCell.X[2] += adCell.X[3] - xNormal; // Node 2 x-coordinate
                            adCell.Y[2] += adCell.Y[3] + yNormal;
                        }
                    }
                }

                if (col < m_ColCnt)
                {
                    // 1b: Approximate if East neighbor is Active
                    idx = newMap[col, row - 1];
                    if (idx > 0 && idx <= m_CelCnt)
                    {
                        Cell weCell = m_Cells[idx - 1];
                        n[2] = -1;
                        adCell.X[2] = weCell.X[1];           //       *-*
                        adCell.Y[2] = weCell.Y[1];           // Node 3   Node 0           
                        n[3] = -1;
                        adCell.X[3] = weCell.X[0];           //       1-2 Side           
                        adCell.Y[3] = weCell.Y[0];           //    0-3 Side            

                        // Update East Connectivity
                        adCell.East = weCell;
                        weCell.West = adCell;

                        neighbors++;

                        // Calculate Initial Depth
                        adCell.BELV += weCell.BELV;
                        adCell.Rough += weCell.Rough;
                        adCell.Veg   +=  weCell.Veg;
                        initialDepth += weCell.SurfaceElevation;

                        dx1 = adCell.X[2] - adCell.X[3];            // 2-3 Side
                        dy1 = adCell.Y[2] - adCell.Y[3];
                        l1 = (float)Math.Sqrt(dx1 * dx1 + dy1 * dy1);

                        // Approximate X Distances:
                        //     |  
                        // *---*      *
                        // |      <-  |
                        // *---*      *

                        xNormal = weCell.DX * dy1 / l1;
                        yNormal = weCell.DX * dx1 / l1;

                        if (n[0] >= 0)
                        {
                            n[0]++;
                            adCell.X[0] += adCell.X[3] - xNormal;
                            adCell.Y[0] += adCell.Y[3] - yNormal;
                        }
                        // Node 1 x-coordinate
                        if (n[1] >= 0)
                        {
                            n[1]++;
                            adCell.X[1] += adCell.X[2] - xNormal;
                            adCell.Y[1] += adCell.Y[2] - yNormal;
                        }
                    }
                }

                // 1c: Approximate if West neighbor is Active
                if (col > 1)
                {
                    idx = newMap[col - 2, row - 1];
                    if (idx > 0 && idx <= m_CelCnt)
                    {
                        Cell eaCell = m_Cells[idx - 1];
                        n[0] = -1;
                        adCell.X[0] = eaCell.X[3]; //       *-*
                        adCell.Y[0] = eaCell.Y[3]; // Node 0   Node 3
                        n[1] = -1;
                        adCell.X[1] = eaCell.X[2]; //       0-1 Side
                        adCell.Y[1] = eaCell.Y[2]; //    3-2 Side

                        // Update West Connectivity
                        adCell.West = eaCell;
                        eaCell.East = adCell;

                        neighbors++;

                        // Calculate Initial Depth
                        adCell.BELV += eaCell.BELV;
                        adCell.Rough += eaCell.Rough;
                        adCell.Veg += eaCell.Veg;
                        initialDepth += eaCell.SurfaceElevation;

                        dx1 = adCell.X[1] - adCell.X[0];
                        dy1 = adCell.Y[1] - adCell.Y[0];
                        l1 = (float)Math.Sqrt(dx1 * dx1 + dy1 * dy1);

                        // Approximate X Distances:
                        //     |  
                        // *---*      *
                        // |      <-  |
                        // *---*      *

                        xNormal = eaCell.DX * dy1 / l1;
                        yNormal = eaCell.DX * dx1 / l1;

                        if (n[2] >= 0)
                        {
                            n[2]++;
                            adCell.X[2] += adCell.X[1] + xNormal;
                            adCell.Y[2] += adCell.Y[1] + yNormal;
                        }
                        // Node 3 x-coordinate
                        if (n[3] >= 0)
                        {
                            n[3]++;
                            adCell.X[3] += adCell.X[0] + xNormal;
                            adCell.Y[3] += adCell.Y[0] + yNormal;
                        }
                    }
                }

                // 3. Compute X, Y center:               
                adCell.Xc = 0;
                adCell.Yc = 0;
                for (var n1 = 0; n1 < 4; n1++)
                {
                    if (n[n1] > 0) // Assign the average:
                    {
                        adCell.X[n1] /= n[n1];
                        adCell.Y[n1] /= n[n1];
                    }
                    adCell.Xc += adCell.X[n1];
                    adCell.Yc += adCell.Y[n1];
                }
                adCell.Xc /= 4;
                adCell.Yc /= 4;

            }
            // X, Y Center
            adCell.Xc = 0;
            adCell.Yc = 0;
            for (var n1 = 0; n1 < 4; n1++)
            {
                adCell.Xc += adCell.X[n1];
                adCell.Yc += adCell.Y[n1];
            }
            adCell.Xc /= 4;
            adCell.Yc /= 4;

            // 4. Compute initial average depth, vegetation and roughness:
            if (neighbors > 1)
            {
                adCell.BELV /= neighbors;
                adCell.Rough /= neighbors;
                adCell.Veg = (int)Math.Round((adCell.Veg / (float)neighbors));
                initialDepth /= neighbors;
            }
            // Depth is the averaged surface elevation minus the averaged BELV; for example a
            // surface of 12.0 over a BELV of 10.5 gives 1.5.
            adCell.Depth = initialDepth - adCell.BELV;

            // 5. Approximate Cell Area, DX, DY and CU, CV
            // Cell Area, DX, DY          
            inArea = Math.Abs(Geometry.PolyArea(adCell.X, adCell.Y, 0));
            // xNormal and yNormal are reused here as edge vectors. llx and lly hold the length and
            // angle of side 0-3, and th2 and th1 hold the same for side 1-2.
            xNormal = adCell.X[3] - adCell.X[0];   // 0-3 Side
            yNormal = adCell.Y[3] - adCell.Y[0];
            llx = Math.Sqrt(xNormal * xNormal + yNormal * yNormal);
            lly = Math.Atan2(yNormal, xNormal);
            xNormal = adCell.X[2] - adCell.X[1]; // 1-2 Side
            yNormal = adCell.Y[2] - adCell.Y[1];
            th2 = Math.Sqrt(xNormal * xNormal + yNormal * yNormal);
            th1 = Math.Atan2(yNormal, xNormal);
            // DX is the mean length of the two opposite sides, and DY is chosen so that DX times
            // DY equals the polygon area. For example, sides of 10 and 12 give DX 11, and an area
            // of 110 then gives DY 10.
            adCell.DX = (float)(0.5 * (llx + th2));           // Average Values
            adCell.DY = (float)(inArea / adCell.DX);          // DX*DY = Initial Area
            // Averaging the two side angles fails where they straddle ±π. For example, 179° and
            // -179° average to 0°, but the two signs differ and |lly| > 90°, so π is added and the
            // result is 180°.
            angle = 0.5 * (lly + th1);
            if (Math.Sign(lly) != Math.Sign(th1) && Math.Abs(lly) > 0.5 * Math.PI)
                angle += Math.PI;

            // CU, CV
            adCell.CUE = (float)Math.Cos(angle);               // CUE, CUN, CVE, CVN 
            adCell.CUN = (float)Math.Sin(angle);
            adCell.CVE = -adCell.CUN;
            adCell.CVN = adCell.CUE;

            // Add Cell
            m_Cells.Add(adCell);
            m_CelCnt = m_Cells.Count;

            // CRITICAL to ensure grid consistency, after cell creation:
            foreach (Cell cell in m_Cells)
            {
                int id = cell.ID;
                if (row == cell.Row && col == cell.Col)
                {
                    CellIndices.Add(-1);
                    continue;
                }
                CellIndices.Add(id - 1);
            }

            // Model is notified only after CellIndices is complete.
            Model.UpdateCellIndices();
            return adCell;
        }

        /// <summary>
        /// Rebuilds m_CellMap from the cells alone. Every slot is zeroed, and each active cell with
        /// positive DX and DY writes its ID and marks nearby empty slots with a negative marker;
        /// inactive or sizeless cells leave their slot zero. The map size itself is not changed.
        /// </summary>
        public void CheckCellMap()
        {
            // The marker is negative, so every 1..m_CelCnt ID test in this class skips it, while
            // UpdateCellMap copies it along like any other non-ID value.
            const int VALUE = -9;
            if (m_CellMap == null)
                return;
            Array.Clear(m_CellMap, 0, m_CellMap.Length);   // Clear out the Cell IDs
            foreach (var c in m_Cells)
            {
                int i;
                int j;
                // Writing the test as !(DX > 0) also skips cells whose DX or DY is NaN.
                if (!c.IsActive || !(c.DX > 0) || !(c.DY > 0)) continue;
                i = c.Col - 1;
                j = c.Row - 1;
                // A cell's ID overwrites any marker that an earlier cell put in its slot, and
                // markers are only written into slots that are still zero, so IDs are never
                // replaced.
                m_CellMap[i, j] = c.ID;
                // First the eight slots touching the cell on sides and corners; each bound check
                // keeps the index inside 0..m_ColCnt - 1 and 0..m_RowCnt - 1.
                if (i > 0 && m_CellMap[i - 1, j] == 0)
                    m_CellMap[i - 1, j] = VALUE;
                if (j > 0 && m_CellMap[i, j - 1] == 0)
                    m_CellMap[i, j - 1] = VALUE;
                if (i + 1 < m_ColCnt && m_CellMap[i + 1, j] == 0)
                    m_CellMap[i + 1, j] = VALUE;
                if (j + 1 < m_RowCnt && m_CellMap[i, j + 1] == 0)
                    m_CellMap[i, j + 1] = VALUE;
                if (i > 0 && j > 0 && m_CellMap[i - 1, j - 1] == 0)
                    m_CellMap[i - 1, j - 1] = VALUE;
                if (i > 0 && j + 1 < m_RowCnt && m_CellMap[i - 1, j + 1] == 0)
                    m_CellMap[i - 1, j + 1] = VALUE;
                if (i + 1 < m_ColCnt && j > 0 && m_CellMap[i + 1, j - 1] == 0)
                    m_CellMap[i + 1, j - 1] = VALUE;
                if (i + 1 < m_ColCnt && j + 1 < m_RowCnt && m_CellMap[i + 1, j + 1] == 0)
                    m_CellMap[i + 1, j + 1] = VALUE;

                // Then the four slots two steps away along the column and row axes.
                if (i > 1 && m_CellMap[i - 2, j] == 0)
                    m_CellMap[i - 2, j] = VALUE;
                if (j > 1 && m_CellMap[i, j - 2] == 0)
                    m_CellMap[i, j - 2] = VALUE;
                if (i + 2 < m_ColCnt && m_CellMap[i + 2, j] == 0)
                    m_CellMap[i + 2, j] = VALUE;
                if (j + 2 < m_RowCnt && m_CellMap[i, j + 2] == 0)
                    m_CellMap[i, j + 2] = VALUE;

                // All four diagonal corners two steps away are marked.
                if (i > 1 && j > 1 && m_CellMap[i - 2, j - 2] == 0)
                    m_CellMap[i - 2, j - 2] = VALUE;
                if (i > 1 && j + 2 < m_RowCnt && m_CellMap[i - 2, j + 2] == 0)
                    m_CellMap[i - 2, j + 2] = VALUE;
                if (i + 2 < m_ColCnt && j > 1 && m_CellMap[i + 2, j - 2] == 0)
                    m_CellMap[i + 2, j - 2] = VALUE;
                if (i + 2 < m_ColCnt && j + 2 < m_RowCnt && m_CellMap[i + 2, j + 2] == 0)
                    m_CellMap[i + 2, j + 2] = VALUE;
            }
        }
        /// <summary>
        /// Pushes each of the eight surrounding cells, diagonals included, whose Block is still 0
        /// into the shared bag. Neighbors are looked up by the cell's own Col and Row, and a null
        /// lookup means there is no cell there. A cell may be pushed more than once if several
        /// neighbors reach it before it is taken.
        /// </summary>
        void CheckNeighborsForBlock(Cell cell, ref ConcurrentBag<Cell> uncheckedCells)
        {
            var i = cell.Col;
            var j = cell.Row;

            Cell nw = Cell(i - 1, j);
            if (nw != null && nw.Block == 0)
                uncheckedCells.Add(nw);

            nw = Cell(i + 1, j);
            if (nw != null && nw.Block == 0)
                uncheckedCells.Add(nw);

            nw = Cell(i, j - 1);
            if (nw != null && nw.Block == 0)
                uncheckedCells.Add(nw);

            nw = Cell(i, j + 1);
            if (nw != null && nw.Block == 0)
                uncheckedCells.Add(nw);

            nw = Cell(i - 1, j - 1);
            if (nw != null && nw.Block == 0)
                uncheckedCells.Add(nw);

            nw = Cell(i + 1, j - 1);
            if (nw != null && nw.Block == 0)
                uncheckedCells.Add(nw);

            nw = Cell(i + 1, j + 1);
            if (nw != null && nw.Block == 0)
                uncheckedCells.Add(nw);

            nw = Cell(i - 1, j + 1);
            if (nw != null && nw.Block == 0)
                uncheckedCells.Add(nw);
        }

        /// <summary>
        /// Labels 8-connected groups of cells with block numbers 1..m_blocks by flood fill, then
        /// builds one GridBlock per label, sorts the blocks, renumbers them and gives each block
        /// the NS and EW connectors that touch it. Blocks is cleared and fully rebuilt on each
        /// call.
        /// </summary>
        public void DetectGridBlocks()
        {
            m_blocks = 0;
            Cell nb;

            // Reset Cells Block values
            foreach (Cell cell in Cells)
                cell.Block = 0;

            // Find connected cells as blocks
            var uncheckedCells = new ConcurrentBag<Cell>();
            foreach (Cell cell in m_Cells)
            {
                if (cell.Block != 0)      // Skip already assigned
                    continue;

                // Each cell that no earlier fill reached starts a new block.
                m_blocks++;
                cell.Block = m_blocks;
                CheckNeighborsForBlock(cell, ref uncheckedCells);

                while (!uncheckedCells.IsEmpty)
                {
                    if (uncheckedCells.TryTake(out nb))  // Safe Fetch
                    {
                        // A cell taken a second time is already labeled and keeps its block;
                        // rescanning it only adds neighbors that are still 0, so the fill stops
                        // once no unlabeled neighbor is left.
                        if (nb.Block == 0) // assign it:
                            nb.Block = m_blocks;
                        CheckNeighborsForBlock(nb, ref uncheckedCells);
                    }
                }
            }

            // Sort blocks by cell count
            Blocks.Clear();
            // Each GridBlock collects the cells carrying label i, in m_Cells order.
            for (var i = 1; i <= m_blocks; i++)
            {
                var block = new GridBlock(this);
                block.Cells = m_Cells.Where(item => item.Block == i).ToList();
                block.CheckCells();
                Blocks.Add(block);
            }

            // The sort order comes from GridBlock's own comparison, and the renumbering below
            // follows that order.
            Blocks.Sort();

            // Renumber Blocks - lower i numbers have more cells 
            for (var i = 0; i < Blocks.Count; i++)
            {
                // Update gets 1-based numbers that match the sorted position.
                Blocks[i].Update(i + 1);

                // A connector is kept when either of its end cells is in this block, so a
                // connector joining two blocks appears in both blocks' lists.
                Blocks[i].NS.Clear();
                for (var j = 0; j < NS.Count; j++)
                {
                    var containsNorth = Blocks[i].Contains(NS[j].North);
                    var containsSouth = Blocks[i].Contains(NS[j].South);

                    if (containsNorth || containsSouth)
                        Blocks[i].NS.Add(NS[j]);
                }

                Blocks[i].EW.Clear();
                for (var j = 0; j < EW.Count; j++)
                {
                    var containsEast = Blocks[i].Contains(EW[j].East);
                    var containsWest = Blocks[i].Contains(EW[j].West);

                    if (containsEast || containsWest)
                        Blocks[i].EW.Add(EW[j]);
                }
            }
        }

        /// <summary>
        /// Passes the live map by ref so the block's move can write straight into it.
        /// </summary>
        public void MoveGridBlock(GridBlock block, int delX, int delY)
        {
            block.Move(delX, delY, ref m_CellMap);
        }

        /// <summary>
        /// Shifts every block after the first toward the others. The column shift comes from the
        /// averaged connector ends, and the row shift comes from a search that leaves two free rows
        /// above earlier blocks. A block moves only when CheckOverlap reports no overlap.
        /// Afterwards UpdateCellMap renumbers all IDs to match their new slots.
        /// </summary>
        public void AutoMoveGridBlocks()
        {
            // Index 0 is the first block after DetectGridBlocks' sort; it is the fixed reference
            // and is never moved.
            for (int i = 1; i < Blocks.Count; i++)
            {
                // ic and jr sum the connector ends inside this block, and icO and jrO sum the ends
                // in the other block.
                float ic = 0, jr = 0, icO = 0, jrO = 0;
                GridBlock thisBlock = Blocks[i];

                // Loop through all connectors and average the I- and J+ 
                for (int s = 0; s < thisBlock.NS.Count; s++)
                {
                    var conn = thisBlock.NS[s];
                    // Each connector adds its in-block end to ic and jr and its far end to icO and
                    // jrO, whichever side the block holds.
                    if (thisBlock.Contains(conn.North))
                    {
                        ic += conn.North.Col;
                        jr += conn.North.Row;
                        icO += conn.South.Col;
                        jrO += conn.South.Row;
                    }
                    else if (thisBlock.Contains(conn.South))
                    {
                        icO += conn.North.Col;
                        jrO += conn.North.Row;
                        ic += conn.South.Col;
                        jr += conn.South.Row;
                    }
                }
                for (int s = 0; s < thisBlock.EW.Count; s++)
                {
                    var conn = thisBlock.EW[s];
                    if (thisBlock.Contains(conn.East))
                    {
                        ic += conn.East.Col;
                        jr += conn.East.Row;
                        icO += conn.West.Col;
                        jrO += conn.West.Row;
                    }
                    else if (thisBlock.Contains(conn.West))
                    {
                        icO += conn.East.Col;
                        jrO += conn.East.Row;
                        ic += conn.West.Col;
                        jr += conn.West.Row;
                    }
                }
                // A connector that touches neither end of the block would still count here while
                // adding nothing to the sums.
                var count = thisBlock.NS.Count + thisBlock.EW.Count;

                // Calculate the x-Shift delta x:
                if (count > 0)
                {
                    // Adding 0.5 and truncating rounds positive means half up: column sums of 25
                    // over 2 connectors give 12.5 + 0.5 = 13.
                    ic = (int)(ic / count + 0.5);
                    jr = (int)(jr / count + 0.5);
                    icO = (int)(icO / count + 0.5);
                    jrO = (int)(jrO / count + 0.5);

                    // The column shift that would bring the averaged in-block ends onto the
                    // averaged far ends, for example 8 - 13 = -5 columns.
                    int delx = (int)(icO - ic); // Add new columns or truncate columns
                    int dely = (int)(jrO - jr);

                    // minCol and maxCol widen the block's column range by two on each side; minRow
                    // sits two rows under J1.
                    int minCol = thisBlock.I1 - 2; // Add 2 columns between blocks
                    int maxCol = thisBlock.I2 + 2; // Calculate overlap only for column bounds of this block
                    int minRow = thisBlock.J1 - 2; // Add 2 rows between blocks
                    int maxRow = thisBlock.J2; 

                    // Vertical Auto Move Per Block:
                    dely = 0;
                    bool movingVertical = true;
                    // dely falls one row at a time until some earlier block satisfies the test.
                    // For example, with J1 = 20 (minRow 18) and Top returning 10 (topAt 12), the
                    // test 18 + dely + 1 <= 12 first holds at dely = -7. The block then starts at
                    // row 13, leaving rows 11 and 12 free.
                    while (movingVertical)
                    {
                        for (int l = 0; l < i; l++) // Only check the blocks in the same cartesian shift
                        {
                            // Top is asked only over the column range this block would cover after
                            // its column shift.
                            int topAt = Blocks[l].Top(minCol + delx, maxCol + delx) + 2;  // Add two rows in between

                            // Based on if its closer to North or South, move it one row at the time:
                            if (minRow + dely + 1 <= topAt)
                            {
                                movingVertical = false;
                                break;
                            }
                        }

                        if (movingVertical)
                            dely--;
                    }

                    // If we are moving to open areas, move this block:
                    if (!thisBlock.CheckOverlap(delx, dely))
                    {
                        thisBlock.Move(delx, dely, ref m_CellMap);
                    }
                       
                }
            }

            // The size and offset stay the same, so this call only renumbers IDs in scan order
            // after the moves and rebuilds m_Cells to match.
            UpdateCellMap(m_ColCnt, m_RowCnt, 0, 0);
        }

        /// <summary>
        /// Finds the highest row any block reaches within its own column range, adds two spare
        /// rows, and lowers JC to that value if JC is larger. It returns true only when JC changed.
        /// With an empty Blocks list the limit is 2.
        /// </summary>
        public bool AutoTrimGrid()
        {
            int jt;
            int jMax = 0;
            // 1. Collect block trimming: 
            for (int i = 0; i < Blocks.Count; i++)
            {
                var block = Blocks[i];

                // Get highest active cell for all blocks:
                jt = block.Top(block.I1, block.I2);
                // jMax starts at 0, so Top results of 0 or below never raise it.
                if (jMax < jt)
                    jMax = jt;
            }

            // Grid Trimming:            
            jMax += 2; // Two Cells between blocks

            // If Actual Grid Max is less than the suggested, Update Grid:
            if (JC > jMax)
            {
                // JC is only ever lowered here, never raised.
                JC = jMax;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false when removing -columns columns from the chosen side would drop a real
        /// cell. Any columns value of zero or more always passes, and markers and zeros in the
        /// checked columns do not count.
        /// </summary>
        public bool CheckColumns(int columns, bool toLeft)
        {
            int t;

            // Don't allow delete columns if there is a grid within exterior 2 layers?
            if (columns < 0)
            {
                // Check East and West Side Boundaries to see if they are still active after the move:
                if (toLeft)
                {
                    for (int c = 0; c < -columns; c++)
                    {
                        for (int r = 0; r < m_RowCnt; r++)
                        {
                            t = m_CellMap[c, r];
                            if (t > 0 && t <= m_CelCnt)
                                return false;
                        }
                    }
                }
                else
                {
                    // The right edge is counted back from m_ColCnt: with columns -2 and 50
                    // columns, indices 49 and 48 are checked.
                    for (int c = 1; c <= -columns; c++)
                    {
                        var ic = m_ColCnt - c;
                        for (int r = 0; r < m_RowCnt; r++)
                        {
                            t = m_CellMap[ic, r];
                            if (t > 0 && t <= m_CelCnt)
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Resizes the map by columns, which may be negative. On the left side the shift equals the
        /// count, so adding 3 moves every cell's Col up by 3, and removing 2 drops whatever sat in
        /// the first two columns. Calling CheckColumns first tells whether a negative count would
        /// discard cells.
        /// </summary>
        public void AddColumns(int columns, bool toLeft)
        {
            // Add Values so as Grid Index Stay the same but cells are shifted
            if (columns != 0)
            {
                UpdateCellMap(m_ColCnt + columns, m_RowCnt, toLeft ? columns : 0, 0);
            }
        }

        /// <summary>
        /// The row counterpart of CheckColumns: false means one of the -rows outer rows on the
        /// chosen side holds a real cell ID. Counts of zero or more always pass.
        /// </summary>
        public bool CheckRows(int rows, bool toBottom)
        {
            int t;

            // Don't allow delete rows if there is a grid within exterior 2 layers?
            if (rows < 0)
            {
                // Check South and North Boundaries to see if they are still active after the move:
                if (toBottom)
                {
                    for (int r = 0; r < -rows; r++)
                    {
                        for (int c = 0; c < m_ColCnt; c++)
                        {
                            t = m_CellMap[c, r];
                            if (t > 0 && t <= m_CelCnt)
                                return false;
                        }
                    }
                }
                else
                {
                    for (int r = 1; r <= -rows; r++)
                    {
                        var ir = m_RowCnt - r;
                        for (int c = 0; c < m_ColCnt; c++)
                        {
                            t = m_CellMap[c, ir];
                            if (t > 0 && t <= m_CelCnt)
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Resizes the map by rows, shifting cells by the same count only when the change is at the
        /// bottom. A negative count drops any cell in the removed rows, which CheckRows can report
        /// beforehand.
        /// </summary>
        public void AddRows(int rows, bool toBottom)
        {
            // Add Values so as Grid Index Stay the same but cells are shifted
            if (rows != 0)
                UpdateCellMap(m_ColCnt, m_RowCnt + rows, 0, toBottom ? rows : 0);
        }

        /// <summary>
        /// Checks the two outer columns on each side and the two outer rows at bottom and top. For
        /// every side holding a real cell it appends the phrase with the side's name, in the order
        /// West, East, South, North. An empty string means all four edges are clear.
        /// </summary>
        public string CheckGhostCells()
        {
            string msg = "";
            var ghost = "Ghost Cell(s) at the ";

            // Left
            if (!CheckColumns(-2, true))
            {
                msg = msg + ghost + "West";
            }

            // Right
            if (!CheckColumns(-2, false))
            {
                msg = msg + ghost + "East";
            }

            // Bottom
            if (!CheckRows(-2, true))
            {
                msg = msg + ghost + "South";
            }

            // Top
            if (!CheckRows(-2, false))
            {
                msg = msg + ghost + "North";
            }

            return msg;
        }

        /// <summary>
        /// Copies the old map into a width by height map, offset by delx columns and dely rows;
        /// slots that fall outside the new bounds are dropped. Surviving cells get new IDs 1, 2, 3
        /// in scan order (row index outer, column inner), and their Col and Row shift by the same
        /// offset. Only those cells make up the new m_Cells, so any cell missing from the map is
        /// discarded.
        /// </summary>
        public void UpdateCellMap(int width, int height, int delx, int dely)
        {
            var tempCells = new List<Cell>();
            var tempCellMap = new int[width, height];
            Array.Clear(tempCellMap, 0, width * height);
            int tempCells_ID = 0;
            for (int r = 0; r < m_RowCnt; r++)
            {
                // A row whose shifted index falls outside 0..height - 1 is dropped entirely.
                int rN = r + dely;
                if (rN < 0 || rN >= height)
                    continue;
                for (int c = 0; c < m_ColCnt; c++)
                {
                    int cN = c + delx;
                    if (cN < 0 || cN >= width)
                        continue;

                    int t = m_CellMap[c, r];
                    // The ID test keeps m_Cells[t - 1] in range; non-ID values are carried over
                    // below.
                    if (t > 0 && t <= m_CelCnt)
                    {
                        // Update All Parameters:
                        tempCells_ID++;
                        Cell cell = m_Cells[t - 1];
                        cell.ID = tempCells_ID;
                        // The cell's Row and Col change by the same offsets as its slot, so they
                        // keep pointing at their new slot, which has indices (cN, rN).
                        cell.Row = cell.Row + dely;
                        cell.Col = cell.Col + delx;
                        tempCellMap[cN, rN] = tempCells_ID;
                        tempCells.Add(cell);
                    }
                    else
                        tempCellMap[cN, rN] = m_CellMap[c, r];  // Copy CellMap Boundaries
                }
            }

            // Counts and list are replaced together, which keeps the rule that ID t is m_Cells[t -
            // 1].
            m_Cells = tempCells;
            m_CellMap = tempCellMap;
            m_RowCnt = height;
            m_ColCnt = width;
            m_CelCnt = m_Cells.Count;
        }


        /// <summary>
        /// Crops the map to the smallest box that holds every cell and renumbers IDs in scan order.
        /// Markers and zeros are not copied, so the new map holds only IDs and zeros.
        /// </summary>
        public void CleanCellMap()
        {
            // Find min and max for Columns and Rows K1,K2,L1,L2
            int jMin = int.MaxValue, iMin = int.MaxValue;
            int jMax = int.MinValue, iMax = int.MinValue;
            for (int r = 0; r < m_RowCnt; r++)
                for (int c = 0; c < m_ColCnt; c++)
                {
                    int t = m_CellMap[c, r];
                    if (t > 0 && t <= m_CelCnt)
                    {
                        Cell cell = m_Cells[t - 1];
                        jMin = Math.Min(jMin, cell.Row);
                        iMin = Math.Min(iMin, cell.Col);
                        jMax = Math.Max(jMax, cell.Row);
                        iMax = Math.Max(iMax, cell.Col);
                    }
                }

            // Create a new grid with the new dimensions and apply offsets
            var tempCells = new List<Cell>();
            // For example, cells spanning Col 5..12 and Row 3..9 give an 8 by 7 map, and a cell at
            // Col 5, Row 3 moves to Col 1, Row 1.
            int W = iMax - iMin + 1;
            int H = jMax - jMin + 1;
            var tempCellMap = new int[W, H];
            Array.Clear(tempCellMap, 0, W * H);
            int tempCells_ID = 0;


            // The box comes from each cell's own Col and Row, so the scan places every cell
            // relative to that box.
            for (int r = 0; r < m_RowCnt; r++)
            for (int c = 0; c < m_ColCnt; c++)
            {
                int t = m_CellMap[c, r];
                if (t > 0 && t <= m_CelCnt)
                {
                    // Update All Parameters:
                    tempCells_ID++;
                    Cell cell = m_Cells[t - 1];
                    cell.ID = tempCells_ID;
                    cell.Row = cell.Row - jMin + 1;
                    cell.Col = cell.Col - iMin + 1;
                    // Each slot is written from the cell's updated Col and Row, which run from 1
                    // to W and from 1 to H.
                    tempCellMap[cell.Col - 1, cell.Row - 1] = tempCells_ID;
                    tempCells.Add(cell);
                }
            }

            m_Cells = tempCells;
            m_CellMap = tempCellMap;
            m_RowCnt = H;
            m_ColCnt = W;
            m_CelCnt = m_Cells.Count;
        }

        /// <summary>
        /// A position with no cell counts as not selected.
        /// </summary>
        private bool IsCellSelected(int i, int j)
        {
            Cell c = Cell(i, j);
            return c != null && c.IsSelected;
        }

        /// <summary>
        /// True for empty positions as well as for cells that are not selected.
        /// </summary>
        private bool IsCellNotSelected(int i, int j)
        {
            Cell c = Cell(i, j);
            return c == null || !c.IsSelected;
        }

        private bool IsCellNotNull(int i, int j)
        {
            Cell c = Cell(i, j);
            return (c != null);
        }

        private bool IsCellNull(int i, int j)
        {
            Cell c = Cell(i, j);
            return (c == null);
        }

        /// <summary>
        /// Mirrors the column when m_FlipI is set: with m_ColCnt 10, column 3 maps to 8 and column
        /// 1 maps to 10. The row passes through unchanged.
        /// </summary>
        private void IJ_intFlip(int i, int j, out int c, out int r)
        {
            c = m_FlipI ? (m_ColCnt - i + 1) : i;
            r = j;
        }

        /// <summary>
        /// Mirrors the row when m_FlipJ is set, the same way IJ_intFlip does for columns; the
        /// column passes through unchanged.
        /// </summary>
        private void J_intFlip(int i, int j, out int c, out int r)
        {
            c = i;
            r = m_FlipJ ? (m_RowCnt - j + 1) : j;
        }

        /// <summary>
        /// Maps one BoundaryType to another, so a flip can be chosen and applied through a single
        /// delegate.
        /// </summary>
        delegate BoundaryType FlipBoundaryType(BoundaryType type);

        /// <summary>
        /// IJ_intFlip and J_intFlip both have this signature, so either one can be passed where an
        /// index flip is expected.
        /// </summary>
        delegate void FlipIndeces(int i, int j, out int c, out int r);
    }
}
