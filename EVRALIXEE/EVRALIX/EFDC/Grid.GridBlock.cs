/*
 * Defines CellMapEventArgs, which carries an action with one index or a list of cell indices.
 * GridBlock gathers a group of cells and keeps their bounding box: I1..I2 for columns and J1..J2
 * for rows. A bound of 0 counts as unset, and the box only grows as cells are added. The box is
 * padded for intersection tests, moving and drawing. Move shifts the cells along with the padded
 * region of the grid's CellMap, an int array indexed [col, row], once CheckOverlap finds no
 * nonzero entry in the target outside the block's own region. Blocks compare by box area, with
 * larger blocks first when sorted.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using EVRALIX;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EFDC
{
    public class CellMapEventArgs : EventArgs
    {
        private int m_index;
        private List<int> m_indices;
        private CellMapAction m_action;

        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        public List<int> Indices
        {
            get { return m_indices; }
            set { m_indices = value; }
        }

        public CellMapAction Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        public CellMapEventArgs(CellMapAction action, int index, List<int> cells)
        {
            Action = action;
            Index = index;
            Indices = cells;
        }
    }

    public class GridBlock : IEqualityComparer<GridBlock>, IComparer<GridBlock>, IComparable<GridBlock>
    {
        protected Grid m_grid;

        /// <summary>
        /// Pending display shift set by Offset. Draw uses it, and Move clears it.
        /// </summary>
        protected int m_dX;
        protected int m_dY;

        public int I1;
        public int I2;
        public int J1;
        public int J2;

        public List<Cell> Cells;
        public List<NorthSouthConnector> NS;
        public List<EastWestConnector> EW;

        // Constructor
        public GridBlock(Grid grid)
        {
            Cells = new List<Cell>();
            NS = new List<NorthSouthConnector>();
            EW = new List<EastWestConnector>();
            m_grid = grid;
        }

        public void Add(Cell cell)
        {
            Cells.Add(cell);
            Check(cell);
        }

        /// <summary>
        /// Replaces an unset (zero) bound with the cell's value, otherwise widening the box. For
        /// example, adding a cell at col 5, row 3 and then one at col 2, row 8 gives I1 = 2, I2 =
        /// 5, J1 = 3, J2 = 8.
        /// </summary>
        public void Check(Cell cell)
        {
            if (I1 == 0 || I1 > cell.Col) I1 = cell.Col;
            if (I2 == 0 || I2 < cell.Col) I2 = cell.Col;
            if (J1 == 0 || J1 > cell.Row) J1 = cell.Row;
            if (J2 == 0 || J2 < cell.Row) J2 = cell.Row;
        }

        /// <summary>
        /// Check only widens the box, so bounds left from earlier cells stay unless I1..J2 are
        /// zeroed before this call.
        /// </summary>
        public void CheckCells()
        {
            // Check updates shared bounds, so the cells are checked one at a time.
            foreach (var cell in Cells)
            {
                Check(cell);
            }

        }

        /// <summary>
        /// Stamps every cell in the block with the given block index.
        /// </summary>
        public void Update(int index)
        {
            foreach (var cell in Cells)
            {
                cell.Block = index;
            }
        }

        // Check if this block Contains the specified point
        public bool Contains(int x, int y, int buffer = 0)
        {
            // The buffer widens the box by that many cells on each side.
            return (x >= I1 - buffer && x <= I2 + buffer && y >= J1 - buffer && y <= J2 + buffer);
        }

        public bool Contains(Cell cell, int buffer = 0)
        {
            return Contains(cell.Col, cell.Row, buffer);
        }

        // Check if this block intersects the specified block
        public bool Intersect(GridBlock blk)
        {
            var buffer = 2;
            return (Contains(blk.I1 - buffer, blk.J1 - buffer, buffer)
                || Contains(blk.I2 + buffer, blk.J1 - buffer, buffer)
                || Contains(blk.I2 + buffer, blk.J2 + buffer, buffer)
                || Contains(blk.I1 - buffer, blk.J2 + buffer, buffer)
                || blk.Contains(I1 - buffer, J1 - buffer, buffer)
                || blk.Contains(I2 + buffer, J1 - buffer, buffer)
                || blk.Contains(I2 + buffer, J2 + buffer, buffer)
                || blk.Contains(I1 - buffer, J2 + buffer, buffer));
        }

        /// <summary>
        /// Scans the box through the grid's Cell lookup and returns the largest Row among existing
        /// cells. It returns J1 when no cell is found.
        /// </summary>
        public int Top(int left, int right)
        {
            var top = J1;
            for (var j = J1; j <= J2; j++)
            {
                for (var i = I1; i <= I2; i++)
                {
                    var cell = m_grid.Cell(i, j);
                    if (cell != null && top < cell.Row)
                    {
                        top = cell.Row;
                    }
                }
            }
            return top;
        }

        /// <summary>
        /// Copies the padded region, columns I1-3..I2+1 and rows J1-3..J2+1, into a temporary array
        /// and zeroes it, then writes the array back shifted. Copying first lets the source and
        /// target overlap. For example, I1 = 10 and I2 = 12 give i1 = 7 and ic = 7, which covers
        /// columns 7..13. When the source region lies outside the map, nothing changes. The bool
        /// Move calls CheckOverlap before this.
        /// </summary>
        public void Move(int delX, int delY, ref int[,] map)
        {
            // check boundary
            var i1 = I1 - 3;
            var j1 = J1 - 3;
            var ic = I2 - I1 + 5;
            var jc = J2 - J1 + 5;
            if (i1 < 0 || i1 + ic > map.GetLength(0) || j1 < 0 || j1 + jc > map.GetLength(1))
            {
                return;
            }
            var rect = new int[ic, jc];
            for (int j = 0; j < jc; j++)
            {
                for (int i = 0; i < ic; i++)
                {
                    rect[i, j] = map[i + i1, j + j1];
                    map[i + i1, j + j1] = 0;
                }
            }

            for (int j = 0; j < jc; j++)
            {
                for (int i = 0; i < ic; i++)
                {
                    map[i + i1 + delX, j + j1 + delY] = rect[i, j];
                }
            }

            foreach (var cell in Cells)
            {
                cell.Col = cell.Col + delX;
                cell.Row = cell.Row + delY;
            }
            I1 += delX;
            I2 += delX;
            J1 += delY;
            J2 += delY;
            m_dX = 0;
            m_dY = 0;
        }

        /// <summary>
        /// Moves only when CheckOverlap finds nothing and the padded box fits the map. The grid's
        /// cell map is then rebuilt through UpdateCellMap. The offset is cleared either way, and
        /// the result tells whether the block moved.
        /// </summary>
        public bool Move(int delX, int delY)
        {
            bool valid = false;
            if (!CheckOverlap(delX, delY)
                && I1 - 3 >= 0 && J1 - 3 >= 0
                && I2 + 2 <= m_grid.CellMap.GetLength(0) && J2 + 2 <= m_grid.CellMap.GetLength(1))
            {
                // Move the CellMap values
                var map = m_grid.CellMap;
                // The local variable lets the map be passed by ref, and it is assigned back to the
                // grid afterwards.
                Move(delX, delY, ref map);
                m_grid.CellMap = map;

                m_grid.UpdateCellMap(m_grid.IC, m_grid.JC, 0, 0);

                valid = true;
            }
            m_dX = 0;
            m_dY = 0;
            return valid;
        }

        /// <summary>
        /// Shifts each position of the padded region by the delta. It reports overlap when a
        /// shifted position leaves 0..IC-1 or 0..JC-1, or lands on a nonzero map entry outside the
        /// block's current padded region. Entries inside that region are ignored because they move
        /// with the block.
        /// </summary>
        public bool CheckOverlap(int delX, int delY)
        {
            var ic = I2 - I1 + 5;
            var jc = J2 - J1 + 5;
            var i1 = I1 - 3;
            var j1 = J1 - 3;

            var map = m_grid.CellMap;
            for (int j = 0; j < jc; j++)
            {
                var y = j + j1 + delY;
                for (int i = 0; i < ic; i++)
                {
                    var x = i + i1 + delX;
                    if ((x < 0 || x >= m_grid.IC || y < 0 || y >= m_grid.JC) || (map[x, y] != 0 && (x < i1 || x >= i1 + ic || y < j1 || y >= j1 + jc)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only stores the shift for Draw. The map and cells are untouched until Move.
        /// </summary>
        public void Offset(int delX, int delY)
        {
            m_dX = delX;
            m_dY = delY;
        }

        public void TransposeIJ()
        {
        }

        public void FlipI()
        {
        }

        public void FlipJ()
        {
        }

        public void RotateCW()
        {
        }

        public void RotateCCW()
        {
        }

        /// <summary>
        /// Draws the box outline 2.5 cells beyond its bounds, shifted by the pending offset, as an
        /// immediate-mode line loop.
        /// </summary>
        public void Draw()
        {
            float left = I1 - 2.5f + m_dX;
            float right = I2 + 2.5f + m_dX;
            float bottom = J1 - 2.5f + m_dY;
            float top = J2 + 2.5f + m_dY;
            GL.Begin(PrimitiveType.LineLoop);
            GL.Vertex2(left, bottom);
            GL.Vertex2(right, bottom);
            GL.Vertex2(right, top);
            GL.Vertex2(left, top);
            GL.End();
        }

        /// <summary>
        /// Two blocks are equal when CompareTo finds the same area, even if the boxes differ.
        /// </summary>
        public bool Equals(GridBlock x, GridBlock y)
        {
            return (Compare(x, y) == 0);
        }

        public int Compare(GridBlock x, GridBlock y)
        {
            return x.CompareTo(y);
        }

        /// <summary>
        /// Area comes from the span differences. For example, I 1..4 and J 1..3 give 3 * 2 = 6, and
        /// a single-row block gives 0. A larger area returns -1, so sorting puts larger blocks
        /// first.
        /// </summary>
        public int CompareTo(GridBlock other)
        {
            int A = Math.Abs((I2 - I1) * (J2 - J1));
            int B = Math.Abs((other.I2 - other.I1) * (other.J2 - other.J1));
            if (A < B) return 1;
            else if (A > B) return -1;
            else return 0;
        }

        public int GetHashCode(GridBlock pt)
        {
            return new { pt.I1, pt.I2, pt.J1, pt.J2 }.GetHashCode();
        }
    }
}
