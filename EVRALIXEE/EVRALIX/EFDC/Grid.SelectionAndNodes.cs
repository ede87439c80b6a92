/*
 * Supports hit-testing, selection and stepping between the grid's cells. It also builds the cell
 * list and index map from node coordinate arrays, extends a cell from its neighbours, and draws
 * OpenGL labels. SetGridNodes fills the state that every other method reads: m_Cells, m_CellMap,
 * m_CelCnt, m_ColCnt, m_RowCnt and the Xmin..Ymax bounds. It therefore has to run before the
 * queries, MoveCell or ExtendCell can find anything. m_CellMap holds 1-based positions into
 * m_Cells, or zero or a negated code where there is no cell, and ExtendCell reads a
 * caller-supplied map indexed the same way. The Select methods only append matching cells to a
 * caller's list, while ClearSelection resets each cell's IsSelected flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Newtonsoft.Json;

using OpenTK;
using OpenTK.Graphics.OpenGL;
using OpenTK.Graphics;

namespace EVRALIX.EFDC
{
    public partial class Grid
    {
        //方法

        public virtual Point3D Inside(Point3D pt1, Point3D pt2)
        {
            // Sorts the two points into a min/max box so they may be given in any order; e.g.
            // (5,2) and (1,8) give x 1..5 and y 2..8.
            double x_1 = pt1.X < pt2.X ? pt1.X : pt2.X;
            double x_2 = pt1.X > pt2.X ? pt1.X : pt2.X;
            double y_1 = pt1.Y < pt2.Y ? pt1.Y : pt2.Y;
            double y_2 = pt1.Y > pt2.Y ? pt1.Y : pt2.Y;

            // Scans cells in list order and returns the first corner inside the box, edges
            // included, as a new point with Z 0. Corners shared by neighbouring cells are met more
            // than once, but only the first hit matters; null when no corner lies in the box.
            foreach (Cell county in m_Cells)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (county.X[i] >= x_1 && county.X[i] <= x_2 && county.Y[i] >= y_1 && county.Y[i] <= y_2)
                    {
                        return new Point3D(county.X[i], county.Y[i], 0);
                    }
                }
            }

            return null;
        }

        public virtual object GetNodeAtPoint(Point3D point, float tolerance)
        {
            // Builds a square of half-width tolerance around the point, so tolerance 0.5 at
            // (10,10) accepts corners with both coordinates in 9.5..10.5.
            double x_1 = point.X - tolerance; //给出误差范围                   //测量光标的可点击的范围
            double x_2 = point.X + tolerance;
            double y_1 = point.Y - tolerance;
            double y_2 = point.Y + tolerance;

            // Same first-match scan as Inside: the result is a Point3D with Z 0 returned as
            // object, or null when no cell corner falls in the square.
            foreach (Cell county in m_Cells)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (county.X[i] >= x_1 && county.X[i] <= x_2 && county.Y[i] >= y_1 && county.Y[i] <= y_2)
                    {
                        return new Point3D(county.X[i], county.Y[i], 0);
                    }
                }
            }

            return null;
        }

        public virtual object GetGridCellAtPoint(Point3D point, float tolerance)
        {
            // Returns the first cell in list order whose own IsPointInside test accepts the point,
            // or null; any later cell that also contains the point is not reported.
            foreach (Cell cell in m_Cells)
            {
                if (cell.IsPointInside(point.X, point.Y))
                {
                    return cell;
                }
            }

            return null;
        }


        public virtual void ClearSelection()
        {
            // Only the IsSelected flag is reset; the Select methods below append to a caller's
            // list and never set this flag, so that list has to be emptied by the caller.
            foreach (Cell cell in m_Cells)
            {
                cell.IsSelected = false;
            }
        }

        public virtual void SelectByPoint(List<Object> selection, Point3D pt)
        {
            // Every cell containing the point is appended, so overlapping cells can add several
            // entries, and existing list contents are kept.
            foreach (Cell cell in m_Cells)
            {
                if (cell.IsPointInside(pt.X, pt.Y))
                {
                    selection.Add(cell);
                }
            }
        }

        public virtual void SelectByLine(List<Object> selection, Point3D pt1, Point3D pt2)
        {
            // Five slots hold the cell outline as a closed polyline whose fifth point repeats
            // corner 0; the same arrays are refilled for every cell.
            double[] pl_x = new double[5];
            double[] pl_y = new double[5];

            double[] lin_x = new double[] { pt1.X, pt2.X };
            double[] lin_y = new double[] { pt1.Y, pt2.Y };

            foreach (Cell cell in m_Cells)
            {
                for (int i = 0; i < 5; i++)
                {
                    // i % 4 turns i = 4 back into corner 0, closing the outline so the edge from
                    // corner 3 to corner 0 is tested as well.
                    pl_x[i] = cell.X[i % 4];
                    pl_y[i] = cell.Y[i % 4];
                }

                // A cell is appended when Geometry.LinesIntersect reports that the segment meets
                // its closed outline.
                if (Geometry.LinesIntersect(lin_x, lin_y, pl_x, pl_y))
                {
                    selection.Add(cell);
                }
            }
        }

        public virtual void SelectByRectangle(List<Object> selection, Point3D pt1, Point3D pt2)
        {
            // Sorts the two drag corners into a min/max box, as in Inside.
            double rec_x1 = pt1.X < pt2.X ? pt1.X : pt2.X;
            double rec_x2 = pt1.X > pt2.X ? pt1.X : pt2.X;
            double rec_y1 = pt1.Y < pt2.Y ? pt1.Y : pt2.Y;
            double rec_y2 = pt1.Y > pt2.Y ? pt1.Y : pt2.Y;

            foreach (Cell cell in m_Cells)
            {
                // Only the cell centre is tested, edges included, so a cell partly covered by the
                // rectangle is selected only when its centre lies within it.
                if (cell.Xc >= rec_x1 && cell.Xc <= rec_x2 && cell.Yc >= rec_y1 && cell.Yc <= rec_y2)
                {
                    selection.Add(cell);
                }
            }
        }

        public virtual void SelectByCirle(List<Object> selection, Point3D pt1, Point3D pt2)
        {
            // pt1 is the centre and pt2 a point on the rim; the squared radius is kept so no
            // square root is needed, e.g. pt1 (0,0) and pt2 (3,4) give radSq 25.
            double dx = pt2.X - pt1.X;
            double dy = pt2.Y - pt1.Y;
            double radSq = dx * dx + dy * dy;

            foreach (Cell cell in m_Cells)
            {
                dx = cell.Xc - pt1.X;
                dy = cell.Yc - pt1.Y;

                // Compares squared distances from the circle centre to each cell centre: with
                // radSq 25 a centre at (3,4) (25) is selected because the test is inclusive, while
                // one at (4,4) (32) is not.
                if (dx * dx + dy * dy <= radSq)
                {
                    selection.Add(cell);
                }
            }
        }

        public virtual void SelectByPolygon(List<Object> selection, Point3D[] polygon)
        {
            foreach (Cell cell in m_Cells)
            {
                // Tests the cell's Centroid rather than the Xc/Yc pair used by the rectangle and
                // circle tests.
                if (Geometry.InsidePolygon(cell.Centroid, polygon))
                {
                    selection.Add(cell);
                }
            }
        }

        public virtual void SelectByPolyline(List<Object> selection, Point3D[] polyline)
        {
            // Runs the line test on each consecutive pair of points. A polyline with fewer than
            // two points adds nothing, and a cell crossed by several segments is appended once per
            // segment, because nothing checks for duplicates.
            for (int i = 0; i < polyline.Length - 1; i++)
            {
                SelectByLine(selection, polyline[i], polyline[i + 1]);
            }
        }

        /// <summary>
        /// Steps to the next valid cell in scan order and returns it. The original cell comes back
        /// when the scan runs off the grid, the cell is null, or both directions are zero. Only the
        /// signs of dirI and dirJ count, so a step of 3 moves the same as 1. Right and left walk
        /// along a row and wrap to the next or previous row; up and down walk along a column and
        /// wrap to the next or previous column.
        /// </summary>
        public Cell MoveCell(Cell cell, int dirI, int dirJ) //  移动Cell
        {
            if (cell == null || (dirI == 0 && dirJ == 0)) return cell;

            // A cell's Col/Row numbers are one more than its m_CellMap position: SetGridNodes
            // numbers a cell with Col+3 but stores it at Col+2. Subtracting 1 therefore gives the
            // map indices.
            int c = cell.Col - 1;
            int r = cell.Row - 1;
            int index;

            if (dirI > 0 && dirJ == 0) //总的方向是往右
            {
                do
                {
                    // Moves one column on; past the last column it wraps to column 0 of the next
                    // row, and past the last row the scan gives up and returns the starting cell.
                    c++; if (c >= m_ColCnt)//c现在是从左到右

                    {
                        c = 0;
                        r++;
                        if (r >= m_RowCnt)//r现在是从上到下
                        {
                            return cell;
                        }
                    }

                    // Map values of 0 or less (empty positions or negated codes) and values above
                    // m_CelCnt are skipped. E.g. from map column 4, if columns 5 and 6 hold 0 and
                    // -9 and column 7 holds 12, the result is m_Cells[11].
                    index = m_CellMap[c, r];

                } while (index <= 0 || index > m_CelCnt);

                // Map values are 1-based, hence index - 1.
                return m_Cells[index - 1];
            }
            if (dirI < 0 && dirJ == 0) //总的方向是往左
            {
                do
                {
                    // Mirror of the rightward scan: wraps from column 0 to the last column of the
                    // previous row and stops once it passes row 0.
                    c--;
                    if (c < 0)
                    {
                        c = m_ColCnt - 1;
                        r--;
                        if (r < 0)
                        {
                            return cell;
                        }
                    }

                    index = m_CellMap[c, r];

                } while (index <= 0 || index > m_CelCnt);

                return m_Cells[index - 1];
            }
            if (dirI == 0 && dirJ > 0) // 总的方向是往上
            {
                do
                {
                    // Upward steps run along the column and wrap to row 0 of the next column, so
                    // vertical movement scans the grid column by column.
                    r++;//从下往上
                    if (r >= m_RowCnt)
                    {
                        r = 0;
                        c++;
                        if (c >= m_ColCnt)
                        {
                            return cell;
                        }

                    }

                    index = m_CellMap[c, r];

                } while (index <= 0 || index > m_CelCnt);

                return m_Cells[index - 1];
            }
            if (dirI == 0 && dirJ < 0)//总的方向是往下
            {
                do
                {
                    // Mirror of the upward scan: wraps to the top row of the previous column and
                    // stops once it passes column 0.
                    r--;
                    if (r < 0)
                    {
                        r = m_RowCnt - 1;
                        c--;
                        if (c < 0)
                        {
                            return cell;
                        }
                    }

                    index = m_CellMap[c, r];

                } while (index <= 0 || index > m_CelCnt);

                return m_Cells[index - 1];
            }

            // Reached only when both dirI and dirJ are non-zero; a diagonal request leaves the
            // cell unchanged.
            return cell;
        }


        /// <summary>
        /// Builds cells from node arrays indexed [column, row]; each cell spans nodes (Col,Row) to
        /// (Col+1,Row+1), so n nodes along an axis give n-1 cells. code decides which positions
        /// become cells, and z, when given, supplies BELV. The method returns early, changing
        /// nothing, when x or y is null or has a zero-length dimension.
        /// </summary>
        public void SetGridNodes(double[,] x, double[,] y, double[,] z, byte[,] code)
        {
            if (x == null || y == null) { return; }

            int lastCellIndex;
            int c;
            int r;
            // Dimension 0 is the column direction and dimension 1 the row direction; a 5x4 node
            // array gives at most 4x3 cells.
            int colCount = x.GetLength(0);
            int rowCount = x.GetLength(1);

            if (colCount == 0 || rowCount == 0)
            {
                return;
            }

            // The map gets three extra columns and rows beyond the node counts. Cells are stored
            // at offset +2, which leaves map entries around the cells at 0.
            m_ColCnt = colCount + 3;
            m_RowCnt = rowCount + 3;

            m_CellMap = new int[m_ColCnt, m_RowCnt];

            System.Array.Clear(m_CellMap, 0, m_ColCnt * m_RowCnt);

            // Bounds start at opposite extremes so the first corner sets them. They take in every
            // cell with a code of 1 to 8, including cells that the size check later drops.
            Xmin = double.MaxValue;
            Xmax = Double.MinValue;
            Ymin = double.MaxValue;
            Ymax = double.MinValue;

            Cell cell;
            Cell nextCell;
            Cell cellBelow;

            double DY1;
            double DY2;
            double DX1;
            double DX2;
            double ANGLE1;
            double ANGLE2;
            double ANGLE;

            lastCellIndex = 0;

            for (int Row = 0; Row < rowCount - 1; Row++)
            {
                for (int Col = 0; Col < colCount - 1; Col++)
                {
                    // Codes 1 to 8 make a cell; any other code is stored negated in the map (0
                    // stays 0), which the MoveCell and ExtendCell scans treat as no cell.
                    if (code[Col, Row] > 0 && code[Col, Row] < 9)
                    {
                        // The ID is the next 1-based index; when this cell is dropped by the size
                        // check, the next accepted cell is created with the same ID.
                        cell = new Cell(this, lastCellIndex + 1, Col + 3, Row + 3, code[Col, Row]);

                        if (z != null)
                        {
                            cell.BELV = (float)z[Col, Row];
                        }

                        // Corner order is node (Col,Row), (Col,Row+1), (Col+1,Row+1), (Col+1,Row).
                        // Sides 0-3 and 1-2 step one node in the column index, and sides 0-1 and
                        // 3-2 one node in the row index. ExtendCell and DrawLabel index corners by
                        // this numbering.
                        cell.X = new double[] { x[Col, Row], x[Col, Row + 1], x[Col + 1, Row + 1], x[Col + 1, Row] };
                        cell.Y = new double[] { y[Col, Row], y[Col, Row + 1], y[Col + 1, Row + 1], y[Col + 1, Row] };
                        cell.Xc = 0;
                        cell.Yc = 0;

                        // The centre is the plain average of the four corners; corners (0,0),
                        // (0,10), (10,10), (10,0) give (5,5).
                        for (int i = 0; i < 4; i++)
                        {
                            cell.Xc += cell.X[i];
                            cell.Yc += cell.Y[i];

                            if (Xmin > cell.X[i]) Xmin = cell.X[i];
                            if (Xmax < cell.X[i]) Xmax = cell.X[i];
                            if (Ymin > cell.Y[i]) Ymin = cell.Y[i];
                            if (Ymax < cell.Y[i]) Ymax = cell.Y[i];
                        }

                        cell.Xc /= 4;
                        cell.Yc /= 4;

                        // DX is the mean length of sides 0-3 and 1-2, and DY is the absolute area
                        // from Geometry.PolyArea divided by DX, so DX*DY reproduces the area. For
                        // the 10 by 10 square above both sides are 10, so DX = 10, the area is 100
                        // and DY = 10. DY1 holds the area, and DY2 is reused for both sides'
                        // y-differences.
                        DY1 = Math.Abs(Geometry.PolyArea(cell.X, cell.Y, 0));
                        DX1 = cell.X[3] - cell.X[0];
                        DY2 = cell.Y[3] - cell.Y[0];
                        ANGLE1 = Math.Atan2(DY2, DX1);
                        DX1 = Math.Sqrt(DX1 * DX1 + DY2 * DY2);
                        DX2 = cell.X[2] - cell.X[1];
                        DY2 = cell.Y[2] - cell.Y[1];
                        ANGLE2 = Math.Atan2(DY2, DX2);
                        DX2 = Math.Sqrt(DX2 * DX2 + DY2 * DY2);
                        cell.DX = (float)((DX1 + DX2) * 0.5);
                        cell.DY = (float)(DY1 / cell.DX);
                        // The U-axis angle is the mean of the two side directions. When the angles
                        // differ in sign and ANGLE1 exceeds 90 degrees, the sides straddle ±π and
                        // the plain mean points the opposite way, so π is added; e.g. 3.1 and -3.1
                        // average to 0, corrected to π.
                        ANGLE = 0.5 * (ANGLE1 + ANGLE2);

                        if (Math.Sign(ANGLE1) != Math.Sign(ANGLE2) && Math.Abs(ANGLE1) > (0.5 * Math.PI))
                        {
                            ANGLE = ANGLE + Math.PI;
                        }

                        // CUE/CUN are the cosine and sine of that angle, and CVE/CVN are the same
                        // axis turned 90 degrees counter-clockwise; the square above gives CUE 1,
                        // CUN 0, CVE 0 and CVN 1.
                        cell.CUE = (float)Math.Cos(ANGLE);
                        cell.CUN = (float)Math.Sin(ANGLE);
                        cell.CVE = -cell.CUN;
                        cell.CVN = cell.CUE;

                        // Cells with DX or DY of 0.0001 or less are not added and get no map
                        // value, so their map entry stays 0 and they are not counted in m_CelCnt.
                        if (cell.DX > 0.0001 && cell.DY > 0.0001)
                        {
                            lastCellIndex = lastCellIndex + 1;
                            m_CellMap[Col + 2, Row + 2] = lastCellIndex;
                            // Links this cell to cells already built: Cell(Col+3, Row+2) is one
                            // row lower and Cell(Col+2, Row+3) one column lower, in the Col/Row
                            // numbering of the new cell.
                            cellBelow = Cell(Col + 3, Row + 2);

                            nextCell = Cell(Col + 2, Row + 3);

                            if (cellBelow != null)
                            {
                                cellBelow.North = cell;
                                cell.South = cellBelow;
                            }

                            if (nextCell != null)
                            {
                                nextCell.East = cell;
                                cell.West = nextCell;
                            }

                            m_Cells.Add(cell);
                        }

                        // IsTriangularCells is set for codes 1 to 4 even when the size check
                        // dropped the cell, and nothing here sets it back to false.
                        if (code[Col, Row] > 0 && code[Col, Row] < 5)
                        {
                            IsTriangularCells = true;
                        }
                    }
                    else
                    {
                        m_CellMap[Col + 2, Row + 2] = -code[Col, Row];
                    }
                }
            }

            // m_CelCnt counts the cells added here and is the upper bound that MoveCell and
            // ExtendCell use for valid map values.
            m_CelCnt = lastCellIndex;

            // A second pass over the finished map sets all four links of each cell. This includes
            // North and East, whose cells did not exist yet when the first pass linked South and
            // West.
            for (int current = 0; current < m_CelCnt; current++)
            {
                cell = m_Cells[current];
                c = cell.Col;
                r = cell.Row;
                cell.North = Cell(c, r + 1);
                cell.South = Cell(c, r - 1);
                cell.East = Cell(c + 1, r);
                cell.West = Cell(c - 1, r);
            }
        }

        /// <summary>
        /// Builds the cell at map position (c-1, r-1), numbered like Col/Row, from whichever of its
        /// four neighbours exist in cellMap. Each neighbour is linked both ways, its shared side's
        /// corners are copied, its BELV, Rough and Veg are added to the cell's, and its
        /// SurfaceElevation is added to surfaceElev. Corners left without a neighbour are then
        /// built from known corners. The method returns false only when a side does not match and
        /// the user answers No, and it replaces the CellIndices list.
        /// </summary>
        private bool ExtendCell(ref Cell cell, int c, int r, int[,] cellMap, out int activeSides, out float surfaceElev)
        {
            int ind1;
            int ind2;
            int ind3;
            int ind4;

            int sideCountRow = 0;
            int sideCountCol = 0;

            Cell neighN;
            Cell neighS;
            Cell neighE;
            Cell neighW;

            double cellDY = 0;
            double cellDX = 0;

            CellIndices = new List<int>();

            double dx;
            double DX2;

            // hasNeighbor[i] is -1 while corner i is unknown and 0 once a neighbour supplies it.
            // Each side resets its two corners to -1 before incrementing, so a corner shared by
            // two neighbours still ends at 0.
            int[] hasNeighbor = new int[4];

            Array.Clear(hasNeighbor, 0, 4);

            activeSides = 0;
            surfaceElev = 0;

            double cellCenterAngle;
            double Cxc0;
            double cosA;
            double sinA;
            double Dist;


            int ind71 = 0;
            int ind72 = 0;

            for (int i = 0; i < 4; i++)
            {
                hasNeighbor[i] = -1;
            }

            // North side
            if (r < m_RowCnt)
            {
                // The north neighbour is one row up at map [c-1, r]; the guard r < m_RowCnt keeps
                // that index inside the map.
                ind1 = cellMap[c - 1, r];
                if (ind1 > 0 && ind1 <= m_CelCnt) //该点上是北边
                {
                    neighN = m_Cells[ind1 - 1];
                    hasNeighbor[1] = -1;
                    hasNeighbor[2] = -1;

                    cell.North = neighN;
                    neighN.South = cell;

                    // North sets DX and south adds to it, and both are divided later by
                    // sideCountRow; e.g. DX 10 north and 12 south give 11. cellDX keeps a north or
                    // south neighbour's DY as the fallback DY when there is no east or west
                    // neighbour.
                    cell.DX = neighN.DX;
                    cellDX = neighN.DY;

                    activeSides = activeSides + 1;

                    cell.BELV = cell.BELV + neighN.BELV;
                    cell.Rough = cell.Rough + neighN.Rough;
                    cell.Veg = cell.Veg + neighN.Veg;
                    surfaceElev = surfaceElev + neighN.SurfaceElevation;

                    // A probe point is placed the larger of DX and DY away from the neighbour's
                    // centre, along its angle turned 90 degrees. Cell_ClosestSide returns the
                    // indices of the two neighbour corners on the side nearest that point.
                    cellCenterAngle = neighN.ComputeAngle() * Math.PI / 180.0; //有360°偏差，但是余弦值是周期函数，还是不会变的

                    cosA = Math.Cos(cellCenterAngle);
                    sinA = Math.Sin(cellCenterAngle);
                    Dist = neighN.DX;
                    Dist = Math.Max(neighN.DY, Dist);
                    Cxc0 = neighN.Xc - sinA * Dist; //继续往北个格子距离的点
                    double Cyc0 = neighN.Yc + cosA * Dist;
                    neighN.Cell_ClosestSide(Cxc0, Cyc0, out ind71, out ind72);

                    // Only the pair 0 and 3, the neighbour's side on its lower node row that it
                    // shares with this cell, is accepted, and any other pair prompts the user. Yes
                    // forces corners 0 and 3, and No aborts with false.
                    if (ind71 + ind72 != 3 || (ind71 + ind72 == 3 && (ind71 == 1 || ind72 == 1)))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Neighbor " + (ind71 + 1).ToString() + " of ismatched with cell " + (c + 2).ToString() + " and" + (r + 2).ToString() + "\n Do you want the program to bypass this cell in the extended gird? ",
                            "Grid Extension Error", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            //失配格子，复制上选第四个点
                            ind71 = 0;
                            ind72 = 3;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    hasNeighbor[1]++;
                    hasNeighbor[2]++;

                    // A negative neighbour Area reverses which returned index goes to corner 2 and
                    // which to corner 1.
                    if (neighN.Area < 0)
                    {
                        cell.X[2] = neighN.X[ind71];
                        cell.Y[2] = neighN.Y[ind71];
                        cell.X[1] = neighN.X[ind72];
                        cell.Y[1] = neighN.Y[ind72];
                    }
                    else
                    {
                        cell.X[2] = neighN.X[ind72];
                        cell.Y[2] = neighN.Y[ind72];
                        cell.X[1] = neighN.X[ind71];
                        cell.Y[1] = neighN.Y[ind71];
                    }

                    sideCountRow++;
                }
            }


            // South side
            if (r > 1)
            {
                // The south neighbour is one row down at map [c-1, r-2], and r > 1 keeps that
                // index at 0 or above. Only its upper side, corners 1 and 2, is accepted and
                // becomes this cell's corners 0 and 3; Yes on a mismatch forces 1 and 2.
                ind2 = cellMap[c - 1, r - 2];
                if (ind2 > 0 && ind2 <= m_CelCnt)
                {
                    neighS = m_Cells[ind2 - 1];
                    hasNeighbor[0] = -1;
                    hasNeighbor[3] = -1;

                    cell.South = neighS;
                    neighS.North = cell;

                    // Adds the south neighbour's DX to whatever DX already holds, ready for the
                    // division by sideCountRow below.
                    cell.DX = cell.DX + neighS.DX;
                    cellDX = neighS.DY;

                    activeSides = activeSides + 1;

                    cell.BELV = cell.BELV + neighS.BELV;
                    cell.Rough = cell.Rough + neighS.Rough;
                    cell.Veg = cell.Veg + neighS.Veg;
                    surfaceElev = surfaceElev + neighS.SurfaceElevation;

                    cellCenterAngle = neighS.ComputeAngle() * Math.PI / 180.0;  //有360°偏差，但是余弦值是周期函数，还是不会变的

                    cosA = Math.Cos(cellCenterAngle);
                    sinA = Math.Sin(cellCenterAngle);

                    Dist = neighS.DX; Dist = Math.Max(neighS.DY, Dist);
                    Cxc0 = neighS.Xc + sinA * Dist;
                    double Cyc0 = neighS.Yc - cosA * Dist;


                    neighS.Cell_ClosestSide(Cxc0, Cyc0, out ind71, out ind72);


                    if (ind71 + ind72 != 3 || (ind71 + ind72 == 3 && (ind71 == 0 || ind72 == 0)))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Neighbor " + (ind71 + 1).ToString() + " of ismatched with cell " + (c + 2).ToString() + " and " + (r + 2).ToString() + "\n Do you want the program to bypass this cell in the extended gird? ",
                            "Grid Extension Error", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {

                            ind71 = 1;
                            ind72 = 2;

                        }
                        else
                        {
                            return false;
                        }
                    }

                    hasNeighbor[0]++;
                    hasNeighbor[3]++;

                    if (neighS.Area < 0)
                    {
                        cell.X[3] = neighS.X[ind71];
                        cell.Y[3] = neighS.Y[ind71];
                        cell.X[0] = neighS.X[ind72];
                        cell.Y[0] = neighS.Y[ind72];
                    }
                    else
                    {
                        cell.X[3] = neighS.X[ind72];
                        cell.Y[3] = neighS.Y[ind72];
                        cell.X[0] = neighS.X[ind71];
                        cell.Y[0] = neighS.Y[ind71];
                    }

                    sideCountRow++;
                }
            }

            // East side
            if (c < m_ColCnt)
            {
                // The east neighbour is one column over at map [c, r-1]. Only its side 0-1 (the
                // pair summing to 1) is accepted, and it supplies this cell's corners 2 and 3.
                ind3 = cellMap[c, r - 1];

                if (ind3 > 0 && ind3 <= m_CelCnt)
                {
                    neighE = m_Cells[ind3 - 1];
                    hasNeighbor[2] = -1;
                    hasNeighbor[3] = -1;

                    cell.East = neighE;
                    neighE.West = cell;

                    activeSides = activeSides + 1;

                    cell.BELV = cell.BELV + neighE.BELV;
                    cell.Rough = cell.Rough + neighE.Rough;
                    cell.Veg = cell.Veg + neighE.Veg;
                    surfaceElev = surfaceElev + neighE.SurfaceElevation;

                    // East sets DY and west adds to it, averaged later by sideCountCol; cellDY
                    // keeps an east or west neighbour's DX as the fallback DX.
                    cell.DY = neighE.DY;
                    cellDY = neighE.DX;

                    cellCenterAngle = neighE.ComputeAngle() * Math.PI / 180.0;

                    cosA = Math.Cos(cellCenterAngle);
                    sinA = Math.Sin(cellCenterAngle);
                    Dist = neighE.DX;
                    Dist = Math.Max(neighE.DY, Dist);
                    Cxc0 = neighE.Xc - cosA * Dist;
                    double Cyc0 = neighE.Yc - sinA * Dist;

                    neighE.Cell_ClosestSide(Cxc0, Cyc0, out ind71, out ind72);

                    if (ind71 + ind72 != 1)
                    {
                        if (System.Windows.Forms.MessageBox.Show("Neighbor " + (ind71 + 1).ToString() + " of ismatched with cell " + (c + 2).ToString() + " and" + (r + 2).ToString() + "\n Do you want the program to bypass this cell in the extended gird? ",
                            "Grid Extension Error", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            ind71 = 0;
                            ind72 = 1;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    hasNeighbor[2]++;
                    hasNeighbor[3]++;

                    if (neighE.Area < 0)
                    {
                        cell.X[2] = neighE.X[ind71];
                        cell.Y[2] = neighE.Y[ind71];
                        cell.X[3] = neighE.X[ind72];
                        cell.Y[3] = neighE.Y[ind72];
                    }
                    else
                    {
                        cell.X[2] = neighE.X[ind72];
                        cell.Y[2] = neighE.Y[ind72];
                        cell.X[3] = neighE.X[ind71];
                        cell.Y[3] = neighE.Y[ind71];
                    }

                    sideCountCol++;
                }
            }

            // West side
            if (c > 1)
            {
                // The west neighbour is at map [c-2, r-1]; only its side 2-3 (sum 5) is accepted,
                // and it gives this cell's corners 0 and 1.
                ind4 = cellMap[c - 2, r - 1];

                if (ind4 > 0 && ind4 <= m_CelCnt)
                {
                    neighW = m_Cells[ind4 - 1];
                    hasNeighbor[0] = -1;
                    hasNeighbor[1] = -1;

                    cell.West = neighW;
                    cell.DY = cell.DY + neighW.DY;
                    cellDY = neighW.DX;
                    neighW.East = cell;

                    activeSides = activeSides + 1;

                    cell.BELV = cell.BELV + neighW.BELV;
                    cell.Rough = cell.Rough + neighW.Rough;
                    cell.Veg = cell.Veg + neighW.Veg;
                    surfaceElev = surfaceElev + neighW.SurfaceElevation;

                    cellCenterAngle = neighW.ComputeAngle() * Math.PI / 180.0;

                    cosA = Math.Cos(cellCenterAngle);
                    sinA = Math.Sin(cellCenterAngle);
                    Dist = neighW.DX;
                    Dist = Math.Max(neighW.DY, Dist);
                    Cxc0 = neighW.Xc + cosA * Dist;
                    double Cyc0 = neighW.Yc + sinA * Dist;

                    neighW.Cell_ClosestSide(Cxc0, Cyc0, out ind71, out ind72);

                    if (ind71 + ind72 != 5)
                    {
                        if (System.Windows.Forms.MessageBox.Show("Neighbor " + (ind71 + 1).ToString() + " of ismatched with cell " + (c + 2).ToString() + " and" + (r + 2).ToString() + "\n Do you want the program to bypass this cell in the extended gird? ",
                            "Grid Extension Error", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            ind71 = 2;
                            ind72 = 3;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    hasNeighbor[0]++;
                    hasNeighbor[1]++;

                    if (neighW.Area < 0)
                    {
                        cell.X[0] = neighW.X[ind71];
                        cell.Y[0] = neighW.Y[ind71];
                        cell.X[1] = neighW.X[ind72];
                        cell.Y[1] = neighW.Y[ind72];
                    }
                    else
                    {
                        cell.X[0] = neighW.X[ind72];
                        cell.Y[0] = neighW.Y[ind72];
                        cell.X[1] = neighW.X[ind71];
                        cell.Y[1] = neighW.Y[ind71];
                    }

                    sideCountCol++;
                }
            }

            // The remaining neigbors  计算DX DY 横平竖直各取一个中间长度平均

            if (sideCountRow > 0)
            {
                // Averages the DX collected from north and south. With neither, DX falls back to
                // an east or west neighbour's DX, held in cellDY, and with no neighbour at all it
                // becomes 0.
                cell.DX = cell.DX / sideCountRow;
            }
            else
            {
                cell.DX = (float)cellDY;
            }
            if (sideCountCol > 0)
            {
                cell.DY = cell.DY / sideCountCol;
            }
            else
            {
                cell.DY = (float)cellDX;
            }

            // Counts the corners copied from neighbours: one side gives 2, two adjacent sides 3,
            // and two opposite sides 4.
            int activeSidesCt = 0;
            for (int i = 0; i < 4; i++)
            {
                if (hasNeighbor[i] >= 0)
                {
                    activeSidesCt++;
                }
            }

            //以单格为中心进行计算

            if (hasNeighbor[0] < 0)
            {
                // Each missing corner is built from two other corners. The angle from ind71 to
                // ind72 is turned by π/2 (held in cosA), and the corner is placed dx along it from
                // ind72, so the sign of dx picks the side. Corners are done in order 0 to 3, and a
                // later one may use a corner built just before it.
                if (hasNeighbor[1] < 0)
                {
                    ind71 = 2;
                    ind72 = 3;
                    dx = -cell.DX;
                    cosA = Math.PI / 2;
                }
                else
                {
                    ind71 = 2;
                    ind72 = 1;
                    dx = cell.DY;
                    cosA = Math.PI / 2; ;  //PI/2对应了90°，三角函数值的转换


                    // With exactly three known corners, the longer of DX and DY picks the base
                    // side: when DY exceeds DX, side 2-3 with -DX is used instead of side 2-1 with
                    // DY.
                    if (activeSidesCt == 3 && cell.DY > cell.DX)
                    {
                        ind71 = 2;
                        ind72 = 3;
                        dx = -cell.DX;
                        cosA = Math.PI / 2;
                    }
                }

                // E.g. corners 0 and 1 missing: corner 2 (10,10) to corner 3 (10,0) has angle
                // -π/2, plus π/2 gives 0, and with DX 10 corner 0 lands at (10 + cos 0 * -10, 0) =
                // (0,0).
                DX2 = cell.X[ind72] - cell.X[ind71];
                Dist = Math.Atan2(cell.Y[ind72] - cell.Y[ind71], DX2) + cosA;




                cell.X[0] = (cell.X[ind72] + Math.Cos(Dist) * (dx));
                cell.Y[0] = (cell.Y[ind72] + Math.Sin(Dist) * (dx));
            }

            // Corner 1 uses side 3-2 with DX or side 3-0 with -DY, switching to 3-2 when three
            // corners are known and DY exceeds DX.
            if (hasNeighbor[1] < 0)
            {
                if (hasNeighbor[0] < 0)
                {
                    ind71 = 3;
                    ind72 = 2;
                    dx = cell.DX;
                    cosA = Math.PI / 2;
                }
                else
                {
                    ind71 = 3;
                    ind72 = 0;
                    dx = -cell.DY;
                    cosA = Math.PI / 2;
                    if (activeSidesCt == 3 && cell.DY > cell.DX)
                    {
                        ind71 = 3;
                        ind72 = 2;
                        dx = cell.DX;
                        cosA = Math.PI / 2;

                    }
                }

                DX2 = cell.X[ind72] - cell.X[ind71];
                Dist = Math.Atan2(cell.Y[ind72] - cell.Y[ind71], DX2) + cosA;


                cell.X[1] = (cell.X[ind72] + Math.Cos(Dist) * (dx));
                cell.Y[1] = (cell.Y[ind72] + Math.Sin(Dist) * (dx));
            }

            // Corner 2 uses side 0-3 with DY or side 0-1 with -DX. The switch to 0-3 happens when
            // three corners are known and DX exceeds DY, the reverse comparison to corners 0 and
            // 1.
            if (hasNeighbor[2] < 0)
            {
                if (hasNeighbor[1] < 0)
                {
                    ind71 = 0;
                    ind72 = 3;
                    dx = cell.DY;
                    cosA = Math.PI / 2;

                }
                else
                {
                    ind71 = 0;
                    ind72 = 1;
                    dx = -cell.DX;
                    cosA = Math.PI / 2;
                    if (activeSidesCt == 3 && cell.DX > cell.DY)
                    {
                        ind71 = 0;
                        ind72 = 3;
                        dx = cell.DY;
                        cosA = Math.PI / 2;
                    }
                }

                DX2 = cell.X[ind72] - cell.X[ind71];
                Dist = Math.Atan2(cell.Y[ind72] - cell.Y[ind71], DX2) + cosA;
                cell.X[2] = cell.X[ind72] + Math.Cos(Dist) * (dx);
                cell.Y[2] = cell.Y[ind72] + Math.Sin(Dist) * (dx);
            }

            // Corner 3 uses side 1-2 with -DY or side 1-0 with DX, switching to 1-2 under the same
            // DX > DY condition as corner 2.
            if (hasNeighbor[3] < 0)
            {
                if (hasNeighbor[0] < 0)
                {
                    ind71 = 1;
                    ind72 = 2;
                    dx = -cell.DY;
                    cosA = Math.PI / 2;

                }
                else
                {
                    ind71 = 1;
                    ind72 = 0;
                    dx = cell.DX;
                    cosA = Math.PI / 2;
                    if (activeSidesCt == 3 && cell.DX > cell.DY)
                    {
                        ind71 = 1;
                        ind72 = 2;
                        dx = -cell.DY;
                        cosA = Math.PI / 2;
                    }
                }

                DX2 = cell.X[ind72] - cell.X[ind71];
                Dist = Math.Atan2(cell.Y[ind72] - cell.Y[ind71], DX2) + cosA;
                cell.X[3] = cell.X[ind72] + Math.Cos(Dist) * (dx);
                cell.Y[3] = cell.Y[ind72] + Math.Sin(Dist) * (dx);
            }

            // Reached once every mismatch has been bypassed and each corner has been copied or
            // built.
            return true;
        }

        /// <summary>
        /// Draws every cell as a textured quad carrying its red label "ID(Col-Row)", then calls the
        /// cell's own Draw with 3. values[k][i] is the height of corner i of the k-th cell in
        /// m_Cells, so values needs four heights for each cell. Each call replaces every cell's
        /// texture.
        /// </summary>
        public void DrawLabel(View2D viewer, float[][] values)
        {


            if (!IsReady)
            {
                return;
            }

            // The bitmap size is measured once from the IC-JC text on a throwaway 1x1 bitmap, then
            // padded, doubled in width and quadrupled in height; text measuring 30x14 gives 64x64.
            // That one bitmap is reused for every cell's label.
            String cellText = String.Format("{0}-{1}", IC, JC);
            Bitmap textBitmap = new Bitmap(1, 1);
            Graphics graphics = Graphics.FromImage(textBitmap);
            var font = new Font(StringConstants.FontName, 9);
            var result = graphics.MeasureString(cellText, font);

            int bitmapWidth = 2 * ((int)result.Width + 2);
            int bitmapHeight = 4 * ((int)result.Height + 2);
            graphics.Dispose();
            textBitmap.Dispose();
            textBitmap = new Bitmap(bitmapWidth, bitmapHeight);
            graphics = Graphics.FromImage(textBitmap);
            GL.Enable(EnableCap.Texture2D);


            int idx = 0;
            foreach (var cell in m_Cells)
            {
                #region  Paint texture
                // Clearing to transparent erases the previous cell's label, because the bitmap is
                // shared.
                graphics.Clear(Color.Transparent);
                cellText = String.Format("{0}({1}-{2})", cell.ID, cell.Col, cell.Row);

                result = graphics.MeasureString(cellText, font);

                graphics.DrawString(cellText, font
                    , Brushes.Red, (bitmapWidth - result.Width) / 2, (bitmapHeight - result.Height) / 2);

                GL.Color3(System.Drawing.Color.Blue);

                // The cell's old texture is deleted before a new one is generated. TexImage2D with
                // a null pointer only allocates storage, which TexSubImage2D fills next.
                GL.DeleteTexture(cell.TextureId);
                cell.TextureId = GL.GenTexture();
                GL.BindTexture(TextureTarget.Texture2D, cell.TextureId);
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
                GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, textBitmap.Width, textBitmap.Height, 0, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, IntPtr.Zero);

                // Format32bppArgb keeps its bytes in memory as blue, green, red, alpha, matching
                // the Bgra format declared for the upload.
                BitmapData bitmapData = textBitmap.LockBits(
               new Rectangle(0, 0, textBitmap.Width, textBitmap.Height),
               ImageLockMode.ReadOnly,
               System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                GL.TexSubImage2D(TextureTarget.Texture2D, 0, 0, 0, textBitmap.Width, textBitmap.Height,
                    OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, bitmapData.Scan0);

                textBitmap.UnlockBits(bitmapData);

                #endregion  Paint texture

                #region Paint rect

                GL.Begin(PrimitiveType.Quads);
                for (int i = 0; i < 4; i++)
                {
                    // Integer arithmetic gives corners 0 to 3 texture coordinates (0,1), (0,0),
                    // (1,0), (1,1). The bitmap's top row is uploaded as t = 0, so corner 1 gets
                    // the top of the label and corner 0 the bottom.
                    int dirX = i < 2 ? -1 : 1;
                    int dirY = i > 0 && i < 3 ? -1 : 1;
                    GL.TexCoord3((dirX + 1) / 2, (dirY + 1) / 2, 0);
                    // Heights come from values in m_Cells order, tracked by idx.
                    viewer.Vertex(cell.X[i], cell.Y[i], values[idx][i]);
                }
                GL.End();
                GL.Color3(System.Drawing.Color.White); //写入按照赋予的颜色 RGB值叠加写入，255全部是白色 这样写提前重新定义，其它直接用
                cell.Draw(viewer, 3);
                #endregion

                idx++;
            }


            // Texturing is switched off and the GDI+ objects are released only after all cells are
            // drawn; the GL textures remain, referenced by each cell's TextureId.
            GL.Disable(EnableCap.Texture2D);
            graphics.Dispose();
            textBitmap.Dispose();
            font.Dispose();
        }


    }
}
