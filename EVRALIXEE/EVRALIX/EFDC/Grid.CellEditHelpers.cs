using System;

namespace EVRALIX.EFDC
{
    /// <summary>Reports that the selection of cells changed.</summary>
    public delegate void SelectionChangedHandler(object sender, EventArgs e);

    /// <summary>Shows a status text.</summary>
    public delegate void StatusHandler(string status);

    public partial class Grid
    {
        /// <summary>The model time the vertex map was last built for.</summary>
        double m_vertexMapTime;

        /// <summary>Raised after the grid was rearranged, so the views redraw the selection.</summary>
        public event EventHandler SelectionChanged;

        /// <summary>Outline test of a selection: the cell is there and selected.</summary>
        bool IsSelectedCell(int col, int row)
        {
            Cell cell = Cell(col, row);
            return cell != null && cell.IsSelected;
        }

        /// <summary>Outline test of a selection: no cell is there, or it is selected.</summary>
        bool IsSelectedOrEmpty(int col, int row)
        {
            Cell cell = Cell(col, row);
            return cell == null || cell.IsSelected;
        }

        void ProjSelectionChangeChanged(object sender, EventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// After the cells were rearranged, the boundary and structure objects attach to their cells
        /// again; the status and the selection change are then reported.
        /// </summary>
        void UpdateCellObjects(SelectionChangedHandler selectionChanged, StatusHandler setStatus)
        {
            Model.GetCellIndices();
            setStatus?.Invoke("Cells updated");
            selectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Places a cell added at (col, row) against its side neighbours in newMap: each neighbour
        /// gives the two corners it shares and, one neighbour cell further, the two opposite
        /// corners; the estimates are averaged. The bed elevation, roughness, vegetation class and
        /// surface elevation of the neighbours are summed for the caller to average. False when the
        /// cell has no side neighbour.
        /// </summary>
        bool AdjustNotCorners(ref Cell adCell, int col, int row, int[,] newMap, out int neighbors, out float initialDepth)
        {
            neighbors = 0;
            initialDepth = 0;
            double[] x = new double[4], y = new double[4];
            int[] n = new int[4];
            Cell cell = adCell;
            int count = 0;
            float depth = 0;
            void Node(int k, double nx, double ny) { x[k] += nx; y[k] += ny; n[k]++; }
            Cell Neighbor(int c, int r)
            {
                if (c < 1 || r < 1 || c > newMap.GetLength(0) || r > newMap.GetLength(1)) return null;
                int id = newMap[c - 1, r - 1];
                return id > 0 && id <= m_CelCnt ? m_Cells[id - 1] : null;
            }
            void Add(Cell nb)
            {
                count++;
                cell.BELV += nb.BELV;
                cell.Rough += nb.Rough;
                cell.Veg += nb.Veg;
                depth += nb.SurfaceElevation;
            }

            // Corners: 0 south-west, 1 north-west, 2 north-east, 3 south-east.
            Cell nbr = Neighbor(col, row + 1);
            if (nbr != null)
            {
                Node(1, nbr.X[0], nbr.Y[0]); Node(2, nbr.X[3], nbr.Y[3]);
                Node(0, 2 * nbr.X[0] - nbr.X[1], 2 * nbr.Y[0] - nbr.Y[1]); Node(3, 2 * nbr.X[3] - nbr.X[2], 2 * nbr.Y[3] - nbr.Y[2]);
                cell.North = nbr; nbr.South = cell; Add(nbr);
            }
            nbr = Neighbor(col, row - 1);
            if (nbr != null)
            {
                Node(0, nbr.X[1], nbr.Y[1]); Node(3, nbr.X[2], nbr.Y[2]);
                Node(1, 2 * nbr.X[1] - nbr.X[0], 2 * nbr.Y[1] - nbr.Y[0]); Node(2, 2 * nbr.X[2] - nbr.X[3], 2 * nbr.Y[2] - nbr.Y[3]);
                cell.South = nbr; nbr.North = cell; Add(nbr);
            }
            nbr = Neighbor(col + 1, row);
            if (nbr != null)
            {
                Node(3, nbr.X[0], nbr.Y[0]); Node(2, nbr.X[1], nbr.Y[1]);
                Node(0, 2 * nbr.X[0] - nbr.X[3], 2 * nbr.Y[0] - nbr.Y[3]); Node(1, 2 * nbr.X[1] - nbr.X[2], 2 * nbr.Y[1] - nbr.Y[2]);
                cell.East = nbr; nbr.West = cell; Add(nbr);
            }
            nbr = Neighbor(col - 1, row);
            if (nbr != null)
            {
                Node(0, nbr.X[3], nbr.Y[3]); Node(1, nbr.X[2], nbr.Y[2]);
                Node(3, 2 * nbr.X[3] - nbr.X[0], 2 * nbr.Y[3] - nbr.Y[0]); Node(2, 2 * nbr.X[2] - nbr.X[1], 2 * nbr.Y[2] - nbr.Y[1]);
                cell.West = nbr; nbr.East = cell; Add(nbr);
            }

            for (int k = 0; k < 4; k++)
            {
                if (n[k] > 0)
                {
                    adCell.X[k] = x[k] / n[k];
                    adCell.Y[k] = y[k] / n[k];
                }
            }
            neighbors = count;
            initialDepth = depth;
            return count > 0;
        }
    }
}

namespace EVRALIX.EFDC.resx
{
    /// <summary>Texts of the grid's prompts.</summary>
    public static class globalResource
    {
        public static string Convert_to__134_triangular_cells__134____Continue__ => "Convert to \"triangular cells\". Continue?";
        public static string Convert_to__135_quadrilateral_cells__135____Continue__ => "Convert to \"quadrilateral cells\". Continue?";
        public static string Convert_cells => "Convert cells";
    }
}
