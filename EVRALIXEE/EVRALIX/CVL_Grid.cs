/*
 * Holds a structured curvilinear grid as a map layer. Node coordinates, a per-node code and a
 * per-cell selection flag are kept in arrays indexed [column, row], and ColCount and RowCount size
 * them all together. A grid comes in through SetGridNodes or one of two text readers, and goes out
 * through the matching writer picked in the export dialog. OrthogonalDeviation fills the per-node
 * z array and the colour ramp limits that Draw uses to fill cells. The Select methods set
 * cellSelected, which Draw shows by inverting colours and DeleteCells turns into removed cells.
 * The toggle handlers depend on the order of the context menu items.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX
{
    public class CVL_Grid : Layer
    {
        #region Variables
        /// <summary>
        /// Number of nodes along the first array index (columns); the grid has colCount - 1 cells
        /// in that direction.
        /// </summary>
        private int colCount;
        private int rowCount;

        /// <summary>
        /// Node x coordinates indexed [column, row]; a value of 0 in x or y marks the node as
        /// undefined for the validity checks, the centroid and both writers.
        /// </summary>
        private double[,] x;
        private double[,] y;
        /// <summary>
        /// Third value of each node, read from and written to CVL files and passed as the third
        /// coordinate to Bounds.Add; the RGF reader sets it to 0.
        /// </summary>
        private double[,] u;
        /// <summary>
        /// Per-node orthogonality deviation in degrees, filled by OrthogonalDeviation and averaged
        /// by DrawColoredCell; nodes with no value hold cellValueNA.
        /// </summary>
        private double[,] z;

        /// <summary>
        /// Per-node code read from CVL files: Draw only draws cells whose origin node has code 5,
        /// OrthogonalDeviation only measures cells with a code above 0, and DeleteCells writes 255
        /// so a cell stops being drawn.
        /// </summary>
        private byte[,] code;
        /// <summary>
        /// Per-cell selection flag, indexed by the cell's lower-left node; the Select methods only
        /// set it and Draw inverts the colours of flagged cells.
        /// </summary>
        private bool[,] cellSelected;

        /// <summary>
        /// Range of z over the measured cells, passed to the colour ramp so the fill colours span
        /// exactly the computed deviations.
        /// </summary>
        private double minOrthogonality;
        private double maxOrthogonality;

        private bool showGridValue;
        private bool showGridLine;
        /// <summary>
        /// True only after OrthogonalDeviation has measured at least one cell; it gates the cell
        /// fill in Draw and enables the colour menu item.
        /// </summary>
        private bool hasOrthogonality;

        /// <summary>
        /// Written into both file formats; the RGF writer maps 0 to Spherical, 1 to Cartesian and
        /// any other value to Curvilinear.
        /// </summary>
        private int coordType;
        private int utmZone;
        private int unitType;

        /// <summary>
        /// Boundary points read from and written to the CVL header only; the header's fifth field
        /// sets both bndStart.X and bndStart.Y.
        /// </summary>
        private Point3D bndStart;
        private Point3D bndEnd;

        private Color bndColor;

        /// <summary>
        /// GL control that the show/hide handlers invalidate to force a repaint; it may be null,
        /// and each handler checks for that.
        /// </summary>
        private OpenTK.GLControl control;

        /// <summary>
        /// Marker for "no value" in z; DrawColoredCell leaves neighbours holding it out of its
        /// average, and OrthogonalDeviation returns it when no cell was measured.
        /// </summary>
        private float cellValueNA = -999.0f;

        #endregion

        /// <summary>
        /// Builds an empty layer with zero rows and columns, so the arrays stay unallocated until
        /// SetGridNodes, a reader or the count setters size them.
        /// </summary>
        public CVL_Grid(int id, bool isView3D=false)
            : base(id)
        {
            showGridLine = true;
            // bndStart (1,1,1) and bndEnd (0,0,0) are the values the CVL writer emits when a
            // header never set them.
            bndStart = new Point3D(1, 1, 1);
            bndEnd = new Point3D(0, 0, 0);
            bndColor = Color.FromArgb(51, Color.Yellow);

            m_isView3D = isView3D;
            // A thin green pen; Draw takes both its colour and its width for the cell borders.
            LineStyle = new Pen(Color.Green);
            LineStyle.Width = 0.01f;
            m_type = LayerType.Grid_CVL;

            this.colCount = 0;
            this.rowCount = 0;
            // The menu must exist before ShowGridValue or any toggle handler runs, because they
            // index m_menu.MenuItems directly.
            InitContexMenu();
        }

        #region Property
        /// <summary>
        /// Setting the count resizes all six per-node arrays with the current rowCount. A reader
        /// that sets ColCount and then RowCount ends with arrays of the full new size only after
        /// the second assignment.
        /// </summary>
        public int ColCount
        {
            set
            {
                colCount = value;
                // The arrays are resized through the shared ArrayResize helper, so any change to
                // the set of per-node arrays has to be made here and in RowCount alike.
                ArrayResize.Resize2D(ref x, colCount, rowCount);
                ArrayResize.Resize2D(ref y, colCount, rowCount);
                ArrayResize.Resize2D(ref u, colCount, rowCount);
                ArrayResize.Resize2D(ref code, colCount, rowCount);
                ArrayResize.Resize2D(ref cellSelected, colCount, rowCount);
                ArrayResize.Resize2D(ref z, colCount, rowCount);
            }

            get
            {
                return colCount;
            }
        }

        /// <summary>
        /// Mirror of ColCount: it stores the new row count and resizes every per-node array to
        /// [colCount, rowCount].
        /// </summary>
        public int RowCount
        {
            set
            {
                rowCount = value;
                ArrayResize.Resize2D(ref x, colCount, rowCount);
                ArrayResize.Resize2D(ref y, colCount, rowCount);
                ArrayResize.Resize2D(ref u, colCount, rowCount);
                ArrayResize.Resize2D(ref code, colCount, rowCount);
                ArrayResize.Resize2D(ref cellSelected, colCount, rowCount);
                ArrayResize.Resize2D(ref z, colCount, rowCount);
            }

            get
            {
                return rowCount;
            }
        }

        public bool ShowGridLine
        {
            get
            {
                return showGridLine;
            }
            set
            {
                showGridLine = value;
            }
        }

        /// <summary>
        /// The flag alone does not fill cells; Draw also needs hasOrthogonality, so the fill
        /// appears only after OrthogonalDeviation has measured at least one cell.
        /// </summary>
        public bool ShowGridValue
        {
            get
            {
                return showGridValue;
            }

            set
            {
                showGridValue = value;
                // Menu item 2 is the colour toggle created third in InitContexMenu; it is enabled
                // only when orthogonality data exists.
                m_menu.MenuItems[2].Enabled = hasOrthogonality;
            }
        }

        public int CoordType
        {
            get { return coordType; }
            set { coordType = value; }
        }

        public int UtmZone
        {
            get { return utmZone; }
            set { utmZone = value; }
        }

        public int UnitType
        {
            get { return unitType; }
            set { unitType = value; }
        }

        /// <summary>
        /// Attached GL surface the toggle handlers repaint; leaving it unset turns those repaints
        /// into no-ops.
        /// </summary>
        public OpenTK.GLControl Control
        {
            set
            {
                control = value;
            }

            get
            {
                return control;
            }
        }


        #endregion

        #region Method
        /// <summary>
        /// Set-up the grid node information
        /// </summary>
        /// <param name="x">x-coordinates</param>
        /// <param name="y">y-coordinates</param>
        /// <param name="code">Grid code</param>
        public void SetGridNodes(double[,] x, double[,] y, byte[,] code)
        {
            // The dimensions come from x alone, so y and code must be at least [colCount,
            // rowCount] or the copy loop throws. The backing fields are set directly rather than
            // through the properties, because fresh arrays are allocated just below.
            colCount = x.GetLength(0);
            rowCount = x.GetLength(1);
            this.x = new double[colCount, rowCount];
            this.y = new double[colCount, rowCount];
            u = new double[colCount, rowCount];
            z = new double[colCount, rowCount];
            this.code = new byte[colCount, rowCount];
            cellSelected = new bool[colCount, rowCount];

            // Element-wise copy into newly allocated arrays, so later edits to the caller's arrays
            // do not reach the layer. u and z start at 0 and no cell is selected.
            for (int i = 0; i < colCount; i++)
            {
                for (int j = 0; j < rowCount; j++)
                {
                    this.x[i, j] = x[i, j];
                    this.y[i, j] = y[i, j];
                    u[i, j] = 0;
                    z[i, j] = 0;
                    this.code[i, j] = code[i, j];
                    cellSelected[i, j] = false;
                }
            }
        }

        /// <summary>
        /// Check if (i,j) node is a valid (defined) node
        /// </summary>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <returns></returns>
        public bool IsGridNodeValid(int i, int j)
        {
            // Indices outside the node range count as invalid rather than throwing, so callers can
            // probe neighbours freely.
            if (i < 0 || i >= colCount || j < 0 || j >= rowCount)
                return false;

            // A node is undefined when either coordinate is exactly 0, the same rule the CVL
            // writer uses to skip nodes.
            if (x[i, j] == 0 || y[i, j] == 0) 
                    return false;

            return true;
        }

        /// <summary>
        /// Check if (i,j) cell is a valid (defined) cell
        /// </summary>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <returns></returns>
        public bool IsGridCellValid(int i, int j)
        {
            // Cell (i, j) spans nodes i..i+1 and j..j+1, so the upper bounds are colCount-1 and
            // rowCount-1; for example, a 4x3 node grid has 3x2 cells.
            if (i < 0 || i >= colCount-1 || j < 0 || j >= rowCount-1)
                return false;

            // All four corners must be defined; one undefined corner invalidates the cell.
            if (x[i, j] == 0 || y[i, j] == 0)
                return false;
            if (x[i+1, j] == 0 || y[i+1, j] == 0)
                return false;
            if (x[i, j+1] == 0 || y[i, j+1] == 0)
                return false;
            if (x[i+1, j+1] == 0 || y[i+1, j+1] == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Return centroid of enclosing grid nodes
        /// </summary>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <returns></returns>
        public Point3D CellCentroid(int i, int j)
        {
            // Out-of-range cells give null, as do cells with fewer than three defined corners; the
            // selection methods treat null as "skip".
            if (i < 0 || i >= colCount-1 || j < 0 || j >= rowCount-1)
                return null;

            // The defined corners are averaged. With corners (2,2), (4,2) and (4,4) and the fourth
            // undefined, np = 3 and the centroid is (10/3, 8/3).
            double cx = 0.0, cy = 0.0;
            int np = 0;

            if (x[i,j] != 0 && y[i,j] != 0)
            {
                cx += x[i, j];
                cy += y[i, j];
                np++;
            }
            if (x[i + 1, j] != 0 && y[i + 1, j] != 0)
            {
                cx += x[i + 1, j];
                cy += y[i + 1, j];
                np++;
            }
            if (x[i + 1, j + 1] != 0 && y[i + 1, j + 1] != 0)
            {
                cx += x[i + 1, j + 1];
                cy += y[i + 1, j + 1];
                np++;
            }
            if (x[i, j + 1] != 0 && y[i, j + 1] != 0)
            {
                cx += x[i, j + 1];
                cy += y[i, j + 1];
                np++;
            }

            // Two points cannot describe a cell area, so at least three defined corners are
            // required.
            if (np < 3) return null;

            return new Point3D(cx / np, cy / np,0);
        }

        /// <summary>
        /// Every selected cell has its code set to 255, which keeps Draw from drawing it because
        /// Draw only handles code 5; the selection flags stay set.
        /// </summary>
        public void DeleteCells()
        {
            // Get data from selected cells
            int minx = rowCount - 2;
            int maxx = 0;
            int miny = colCount - 2;
            int maxy = 0;

            for (int i = 0; i < colCount - 1; i++)
            {
                for (int j = 0; j < rowCount - 1; j++)
                {
                    if (cellSelected[i, j])
                    {
                        code[i, j] = 255;
                    }
                    else
                    {
                        if (minx > i) minx = i;
                        if (miny > j) miny = j;
                        if (maxx < i) maxx = i;
                        if (maxy < j) maxy = j;
                    }
                }
            }
        }

        public CVL_Grid ExtractCells()
        {
            // Get data from selected cells
            int minx = rowCount - 2;
            int maxx = 0;
            int miny = colCount - 2;
            int maxy = 0;

            for (int i = 0; i < rowCount - 1; i++)
            {
                for (int j = 0; j < colCount - 1; j++)
                {
                    if (cellSelected[i, j])
                    {
                        if (minx > i) minx = i;
                        if (miny > j) miny = j;
                        if (maxx < i) maxx = i;
                        if (maxy < j) maxy = j;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// For each cell with a code above 0, measures how far the angle between its two averaged
        /// edge directions departs from 90 degrees. Each result is stored in z at the cell's origin
        /// node. Returns the mean absolute deviation, or cellValueNA when no cell qualified. It
        /// also turns off the cell fill, so the user has to switch it back on.
        /// </summary>
        public double OrthogonalDeviation()
        {
            double a, b, c, xt1, xt2, yt1, yt2, angle;

            double sumAngle = 0.0;
            int numAngle = 0;
            // The fill is switched off and the flags are reset before the new values are computed,
            // so Draw cannot use a half-filled z.
            showGridValue = false;

            hasOrthogonality = false;
            // Start values that any real deviation replaces on the first measured cell.
            minOrthogonality = 1e+32;
            maxOrthogonality = -minOrthogonality;

            // Default value
            for (int i = 0; i < ColCount; i++)
                for (int j = 0; j < rowCount; j++)
                    z[i, j] = cellValueNA;

            // Only cells with a code above 0 are measured; the corner nodes are not checked for
            // being defined.
            for (int i = 0; i < ColCount - 1; i++)
            {
                for (int j = 0; j < rowCount - 1; j++)
                {
                    if (code[i, j] > 0)
                    {
                        // t1 = (xt1, yt1) is the mean of the two edges running along the first
                        // index, and t2 = (xt2, yt2) is the mean of the two edges along the second
                        // index.
                        xt1 = 0.5 * (x[i + 1, j + 1] - x[i, j + 1] + x[i + 1, j] - x[i, j]);
                        yt1 = 0.5 * (y[i + 1, j + 1] - y[i, j + 1] + y[i + 1, j] - y[i, j]);
                        xt2 = 0.5 * (x[i + 1, j + 1] - x[i + 1, j] + x[i, j + 1] - x[i, j]);
                        yt2 = 0.5 * (y[i + 1, j + 1] - y[i + 1, j] + y[i, j + 1] - y[i, j]);

                        // a and b are the squared lengths of t1 and t2, and c is their dot
                        // product, so c / sqrt(a*b) is the cosine of the angle between them.
                        a = xt1 * xt1 + yt1 * yt1;
                        b = xt2 * xt2 + yt2 * yt2;
                        c = xt1 * xt2 + yt1 * yt2;

                        // A zero-length direction has no angle; it is taken as 0, which makes the
                        // deviation 90.
                        if (a == 0 || b == 0)
                        {
                            angle = 0;
                        }
                        else
                        {
                            // For example, t1 = (1,0) and t2 = (0,1) give c = 0 and an angle of
                            // 90, so z = 0. A sheared cell with t1 = (1,0) and t2 = (1,1) gives a
                            // cos of 1/sqrt2 and an angle of 45, so z = 45.
                            angle = (Math.Acos(c / Math.Sqrt(a * b))) * 180 / Math.PI;
                        }
                        z[i, j] = 90 - angle;
                        minOrthogonality = z[i, j] < minOrthogonality ? z[i, j] : minOrthogonality;
                        maxOrthogonality = z[i, j] > maxOrthogonality ? z[i, j] : maxOrthogonality;
                        // The mean uses absolute values, so deviations of +10 and -10 average to
                        // 10, not 0.
                        sumAngle += Math.Abs(z[i, j]);
                        numAngle++;
                        // The other corners of the cell take its value only when their own code is
                        // 0. This gives nodes along the last row and column, which start no cell,
                        // a value for DrawColoredCell to average.
                        if (code[i + 1, j] == 0)
                        {
                            z[i + 1, j] = z[i, j];
                        }
                        if (code[i, j + 1] == 0)
                        {
                            z[i, j + 1] = z[i, j];
                        }
                        if (code[i + 1, j + 1] == 0)
                        {
                            z[i + 1, j + 1] = z[i, j];
                        }
                    }
                }
            }
            
            // The colour ramp is rescaled to the range just measured, so colours are relative to
            // this grid only.
            m_colorramp.SetLimits(minOrthogonality, maxOrthogonality);
            
            hasOrthogonality = numAngle > 0;
            if (numAngle > 0)
            {                
                return sumAngle / numAngle;
            }
            else
            {
                return cellValueNA;
            }
        }
        #endregion

        #region Import/Export
        /// <summary>
        /// Picks the reader from the layer type; other types leave the layer unchanged.
        /// </summary>
        public override void LoadFromFile(string strFileName, object options = null)
        {
            switch (Type)
            {
                case LayerType.Grid_CVL:
                    ReadFromFileCVLGrid(strFileName);
                    break;
                case LayerType.Grid_Delft3D:
                    ReadFromFileRGFGrid(strFileName);
                    break;
            }

        }

        /// <summary>
        /// Reads a header line with the grid size and optional coordinate and boundary fields, then
        /// one line per node giving 1-based indices, code, x, y and u. Errors, including a file
        /// that ends before the header, are reported through CommonLib instead of being thrown.
        /// </summary>
        public void ReadFromFileCVLGrid(string fileName)
        {
            // A missing file returns silently without setting m_fileName.
            if (!File.Exists(fileName)) return;

            int i, j;
            string strText = "";

            try
            {
                using (StreamReader fStream = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    do
                    {
                        // Blank lines and lines whose first character is in Utilities.Comments are
                        // skipped. At end of stream ReadLine returns null, so Trim throws and the
                        // catch reports the error.
                        strText = fStream.ReadLine().Trim().ToUpper();
                    }
                    while (
                        (string.IsNullOrEmpty(strText)) ||
                         (Utilities.Comments.Contains(strText[0])));

                    // When a version tag comes first, the header is the next line; it is not
                    // upper-cased, but it is trimmed before splitting.
                    if (strText.StartsWith("<VERSION>")) strText = fStream.ReadLine();

                    // The header fields are cols rows [coordType utmZone bndXY bndEndX bndEndY
                    // bndStartZ bndEndZ]. For example, "10 20 1 0 5 8 9" gives a 10x20 grid,
                    // coordType 1, utmZone 0, bndStart X = Y = 5 and bndEnd (8, 9).
                    string[] sArray = Regex.Split(strText.Trim(), "\\s+");
                    if (sArray.Length < 2)
                        return;
                    else
                    {
                        // ColCount is set before RowCount through the properties, so after the
                        // second assignment every array is sized [ColCount, RowCount].
                        ColCount = Utilities.ParseInt(sArray[0], ColCount, "");
                        RowCount = Utilities.ParseInt(sArray[1], RowCount, "");
                    }

                    if (sArray.Length > 2) coordType = Utilities.ParseInt(sArray[2], coordType, "");
                    if (sArray.Length > 3) utmZone = Utilities.ParseInt(sArray[3], utmZone, "");
                    if (sArray.Length > 4) { bndStart.X = Utilities.ParseDbl(sArray[4], bndStart.X, ""); bndStart.Y = bndStart.X; }
                    if (sArray.Length > 5) bndEnd.X = Utilities.ParseDbl(sArray[5], bndEnd.X, "");
                    if (sArray.Length > 6) bndEnd.Y = Utilities.ParseDbl(sArray[6], bndEnd.Y, "");
                    if (sArray.Length > 7) { bndStart.Z = Utilities.ParseDbl(sArray[7], bndStart.Z, ""); }
                    if (sArray.Length > 8) { bndEnd.Z = Utilities.ParseDbl(sArray[8], bndEnd.Z, ""); }
                    
                    // Every node starts undefined and unselected, so nodes missing from the file
                    // stay at x = y = 0.
                    for (i = 0; i < ColCount; i++)
                    {
                        for (j = 0; j < RowCount; j++)
                        {
                            code[i, j] = 0;
                            x[i, j] = y[i, j] = u[i, j] = 0;
                            cellSelected[i, j] = false;
                        }
                    }

                    while (!fStream.EndOfStream)
                    {
                        strText = fStream.ReadLine();
                        sArray = Regex.Split(strText.Trim(), "[ \t]{1,}");
                        // Lines with fewer than six tokens are ignored. Indices in the file are
                        // 1-based, and pairs outside 1..colCount or 1..rowCount are dropped.
                        if (sArray.Length > 5)
                        {
                            i = Utilities.ParseInt(sArray[0], 0, "");
                            j = Utilities.ParseInt(sArray[1], 0, "");
                            if (i > 0 && i <= colCount && j > 0 && j <= rowCount)
                            {
                                // If a node index repeats, the later line overwrites the earlier
                                // one, but both have already been added to Bounds.
                                code[i - 1, j - 1] = Utilities.ParseByte(sArray[2], code[i - 1, j - 1], "");
                                x[i - 1, j - 1] = Utilities.ParseDbl(sArray[3], x[i - 1, j - 1], "");
                                y[i - 1, j - 1] = Utilities.ParseDbl(sArray[4], y[i - 1, j - 1], "");
                                u[i - 1, j - 1] = Utilities.ParseDbl(sArray[5], u[i - 1, j - 1], "");

                                Bounds.Add(x[i - 1, j - 1], y[i - 1, j - 1], u[i - 1, j - 1]);
                            }
                        }
                    }
                }


            }

            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }

            // m_fileName is set outside the try, so it is recorded even when reading failed
            // partway.
            m_fileName = fileName;
        }

        /// <summary>
        /// Writes the nine-field header the CVL reader expects, then one line per defined node in
        /// row order, with 1-based indices.
        /// </summary>
        public void WriteToFileCVLGrid(string strFileName)
        {
            try
            {
                using (StreamWriter fStream = new StreamWriter(strFileName))
                {
                    // Only bndStart.X goes into the fifth field; on reading it back it fills both
                    // bndStart.X and bndStart.Y.
                    fStream.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7} {8}", colCount, rowCount, coordType, utmZone, bndStart.X, bndEnd.X, bndEnd.Y, bndStart.Z, bndEnd.Z);
                    for (int j = 0; j < RowCount; j++)
                    {
                        for (int i = 0; i < ColCount; i++)
                        {
                            // Undefined nodes (x or y equal to 0) are left out; the reader sets
                            // missing nodes back to zero, so they stay undefined after a round
                            // trip.
                            if ((x[i, j] != 0) && (y[i, j] != 0))
                            {
                                fStream.WriteLine("{0} {1} {2} {3} {4} {5}", i + 1, j + 1, code[i, j], x[i, j], y[i, j], u[i, j]);
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strFileName, ex, true);
            }
        }

        /// <summary>
        /// Reads an RGF file: it skips the starred header and takes the coordinate system and
        /// dimensions. It then reads all x values row by row, followed by all y values, and marks
        /// every cell whose four corners are defined with code 5 so that Draw shows it.
        /// </summary>
        public void ReadFromFileRGFGrid(string fileName)
        {
            if (!File.Exists(fileName)) return;

            int i, j, k;
            string strText = "";
            // The missing value is fixed at 0, the value WriteToFileRGFGrid writes; the file's own
            // missing-value line is skipped, not parsed.
            double missingValue = 0;

            try
            {
                using (StreamReader fStream = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    do
                    {
                        strText = fStream.ReadLine();
                    }
                    while (strText.StartsWith("*"));

                    // coordType changes only when this line carries the spaced title: 1 if it also
                    // says Cartesian, 0 otherwise. Without the title, the previous value stays.
                    if (strText.Contains("C O O R D I N A T E S Y S T E M"))
                        if (strText.Contains("Cartesian"))
                            coordType = 1;
                        else
                            coordType = 0;

                    strText = fStream.ReadLine();
                    string[] sArray = Regex.Split(strText.Trim(), "[ \t]{1,}");
                    if (sArray.Length < 2)
                        fStream.Close();

                    ColCount = Utilities.ParseInt(sArray[0], ColCount, "");
                    RowCount = Utilities.ParseInt(sArray[1], RowCount, "");

                    // This skips the line after the dimensions, where the writer puts the missing
                    // value.
                    strText = fStream.ReadLine();
                    // Each row can span several lines. The first 10 characters of every line hold
                    // the row label or its indent, and the tokens after them fill i until ColCount
                    // values are read. With ColCount 7, that is 5 values and then 2.
                    for (j = 0; j < RowCount; j++)
                    {
                        for (i = 0; i < ColCount; )
                        {
                            strText = fStream.ReadLine();
                            // A line of 10 characters or fewer, or the end of the file, ends the
                            // current row early and leaves its remaining values unchanged.
                            if (strText == null || strText.Length <= 10)
                            {
                                break;
                            }
                            sArray = Regex.Split(strText.Substring(10).Trim(), "[ \t]{1,}");
                            for (k = 0; (k < sArray.Length) && (i < ColCount); i++, k++)
                            {
                                x[i, j] = Utilities.ParseDbl(sArray[k], x[i, j], "");
                            }
                        }
                    }

                    // The y block repeats the x layout and follows it straight after, with no
                    // separating line.
                    for (j = 0; j < RowCount; j++)
                    {
                        for (i = 0; i < ColCount; )
                        {
                            strText = fStream.ReadLine();
                            if (strText == null || strText.Length <= 10)
                            {
                                break;
                            }
                            sArray = Regex.Split(strText.Substring(10).Trim(), "[ \t]{1,}");
                            for (k = 0; (k < sArray.Length) && (i < ColCount); i++, k++)
                            {
                                y[i, j] = Utilities.ParseDbl(sArray[k], y[i, j], "");
                            }
                        }
                    }
                }

                // Codes, u and selection are reset for every node; only nodes with both
                // coordinates defined extend Bounds.
                for (j = 0; j < RowCount; j++)
                {
                    for (i = 0; i < ColCount; i++)
                    {
                        code[i,j] = 0;
                        u[i,j] = 0;
                        cellSelected[i,j] = false;
                        if (x[i, j] != missingValue && y[i, j] != missingValue)
                        {
                            Bounds.Add(x[i, j], y[i, j], u[i, j]);
                        }
                    }
                }

                // A cell gets code 5 only when all four corners are defined. Nodes in the last row
                // and column keep code 0 because they start no cell.
                for (j = 0; j < RowCount - 1; j++)
                {
                    for (i = 0; i < ColCount - 1; i++)
                    {
                        if (x[i,j] != missingValue && y[i,j] != missingValue &&
                            x[i + 1, j] != missingValue && y[i + 1, j] != missingValue &&
                            x[i, j + 1] != missingValue && y[i, j + 1] != missingValue &&
                            x[i + 1, j + 1] != missingValue && y[i + 1, j + 1] != missingValue)
                        {
                            code[i,j] = 5;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }

            m_fileName = fileName;
        }

        /// <summary>
        /// coordType 0 is written as Spherical, 1 as Cartesian, and anything else as Curvilinear.
        /// Values go five per line with a 10-space indent on continuation lines. With ColCount 7, a
        /// row takes its label and 5 values, then the indent and 2 values.
        /// </summary>
        public void WriteToFileRGFGrid(string strFileName)
        {
            try
            {
                using (StreamWriter fStream = new StreamWriter(strFileName))
                {
                    fStream.WriteLine("* Version = 4.07.01.01");
                    fStream.WriteLine("* Grid file format: RGF");
                    fStream.WriteLine("* Grid file processed by CaVitation Lab: {0}", DateTime.Now);
                    fStream.WriteLine("*----------------------------------------------------");

                    if (coordType == 0)
                        fStream.WriteLine("  Coordinate System        Spherical                ");
                    else if (coordType == 1)
                        fStream.WriteLine("  Coordinate System        Cartesian                ");
                    else
                        fStream.WriteLine("  Coordinate System        Curvilinear              ");

                    // The dimensions line is the line right after the coordinate-system line, as
                    // ReadFromFileRGFGrid expects.
                    fStream.WriteLine("        {0}        {1}", ColCount, RowCount);
                    // The reader skips this line and treats 0 as missing, so the value written
                    // here must stay 0 to match.
                    fStream.WriteLine("  Missing Value    0.000000E+000*          0*          0");
                    
                    for (int j = 0; j < RowCount; j++)
                    {
                        // " ETA=" plus a 5-wide number is exactly 10 characters, the same width as
                        // the continuation indent and the prefix the reader strips with
                        // Substring(10).
                        fStream.Write(" ETA={0,5:d2}", j + 1);
                        for (int i = 0; i < ColCount; i++)
                        {
                            // Each value takes 16 characters: a space and a 15-wide exponent field
                            // with 8 decimals.
                            fStream.Write(" {0,15:e8}", x[i, j]);
                            if ((i + 1) % 5 == 0)
                            {
                                fStream.WriteLine();
                                // After a fifth value the line ends, and the indent is written
                                // only if more values follow. With ColCount 10 that gives newlines
                                // after the 5th and 10th values and one indent.
                                if (i + 1 < ColCount)
                                    fStream.Write("          ");
                            }
                        }

                        // When ColCount is a multiple of 5 the row has already ended; otherwise
                        // its last partial line still needs a newline.
                        if ((ColCount % 5) > 0)
                            fStream.WriteLine();
                    }

                    for (int j = 0; j < RowCount; j++)
                    {
                        fStream.Write(" ETA={0,5:d2}", j + 1);
                        for (int i = 0; i < ColCount; i++)
                        {
                            fStream.Write(" {0,15:e8}", y[i, j]);
                            if ((i + 1) % 5 == 0)
                            {
                                fStream.WriteLine();
                                if (i + 1 < ColCount)
                                    fStream.Write("          ");
                            }
                        }
                        if ((ColCount % 5) > 0)
                            fStream.WriteLine();
                    }
                }
            }

            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strFileName, ex, true);
            }
        }

        #endregion

        #region Selection
        /// <summary>
        /// Tests the segment p1-q1 against the segment between nodes (i, j) and (a, b); nodes
        /// without positive coordinates never intersect.
        /// </summary>
        private bool IsIntersect(Point3D p1, Point3D q1, int i, int j, int a, int b)
        {
            if (x[i, j] > 0 && y[i, j] > 0 && x[a, b] > 0 && y[a, b] > 0)
            {
                Point3D p2 = new Point3D(x[i, j], y[i, j], 0);
                Point3D q2 = new Point3D(x[a, b], y[a, b], 0);
                return Geometry.LinesIntersect(p1, q1, p2, q2);
            }
            else
                return false;
        }

        /// <summary>
        /// Selects every cell that has an edge crossed by the segment p1-q1. Here j runs over
        /// columns and i over rows, matching x[column, row]. Existing selections are kept.
        /// </summary>
        public void SelectByLine(Point3D p1, Point3D q1)
        {
            Point3D p2 = new Point3D(0, 0, 0);
            Point3D q2 = new Point3D(0, 0, 0);

            for (int j = 0; j < colCount - 1; j++)
            {
                for (int i = 0; i < rowCount - 1; i++)
                {
                    // The four edges are tested in turn: left, top, right and bottom. Each later
                    // test runs only while the cell is still unselected, and an edge counts only
                    // when both of its end nodes have positive coordinates.
                    if (x[j, i] > 0 && y[j, i] > 0 && x[j, i + 1] > 0 && y[j, i + 1] > 0)
                    {
                        p2.Assign(x[j, i], y[j, i], 0);
                        q2.Assign(x[j, i + 1], y[j, i + 1], 0);
                        if (Geometry.LinesIntersect(p1, q1, p2, q2))
                            cellSelected[j, i] = true;
                    }

                    if (cellSelected[j, i] == false && x[j, i + 1] > 0 && y[j, i + 1] > 0 && x[j + 1, i + 1] > 0 && y[j + 1, i + 1] > 0)
                    {
                        p2.Assign(x[j, i + 1], y[j, i + 1], 0);
                        q2.Assign(x[j + 1, i + 1], y[j + 1, i + 1], 0);
                        if (Geometry.LinesIntersect(p1, q1, p2, q2))
                            cellSelected[j, i] = true;
                    }

                    if (cellSelected[j, i] == false && x[j + 1, i + 1] > 0 && y[j + 1, i + 1] > 0 && x[j + 1, i] > 0 && y[j + 1, i] > 0)
                    {
                        p2.Assign(x[j + 1, i + 1], y[j + 1, i + 1], 0);
                        q2.Assign(x[j + 1, i], y[j + 1, i], 0);
                        if (Geometry.LinesIntersect(p1, q1, p2, q2))
                            cellSelected[j, i] = true;
                    }

                    if (cellSelected[j, i] == false && x[j + 1, i] > 0 && y[j + 1, i] > 0 && x[j, i] > 0 && y[j, i] > 0)
                    {
                        p2.Assign(x[j + 1, i], y[j + 1, i], 0);
                        q2.Assign(x[j, i], y[j, i], 0);
                        if (Geometry.LinesIntersect(p1, q1, p2, q2))
                            cellSelected[j, i] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Corners are ordered first, so a drag in any direction gives the same box. A cell is
        /// selected when its centroid lies inside the box or on its border.
        /// </summary>
        public void SelectByRectangle(Point3D pt1, Point3D pt2)
        {
            double minX = Math.Min(pt1.X, pt2.X);
            double maxX = Math.Max(pt1.X, pt2.X);
            double minY = Math.Min(pt1.Y, pt2.Y);
            double maxY = Math.Max(pt1.Y, pt2.Y);

            for (int j = 0; j < rowCount - 1; j++)
            {
                for (int i = 0; i < colCount - 1; i++)
                {
                    // A null centroid (a cell with fewer than three defined corners) is never
                    // selected.
                    Point3D cc = CellCentroid(i, j);
                    if (cc != null && cc.X >= minX && cc.X <= maxX && cc.Y >= minY && cc.Y <= maxY)
                    {
                        cellSelected[i, j] = true;
                    }
                }
            }
        }

        public void SelectByPolygon(Point3D pt1, Point3D pt2)
        {
        }

        /// <summary>
        /// pt1 is the centre and pt2 a point on the rim: pt1 (0,0) and pt2 (3,4) give r = 5. Cells
        /// whose centroid lies within r are selected.
        /// </summary>
        public void SelectByCircle(Point3D pt1, Point3D pt2)
        {
            double dx = pt2.X - pt1.X;
            double dy = pt2.Y - pt1.Y;
            double r = Math.Sqrt(dx * dx + dy * dy);
            
            for (int j = 0; j < rowCount - 1; j++)
            {
                for (int i = 0; i < colCount - 1; i++)
                {
                    Point3D cc = CellCentroid(i, j);
                    if (cc != null)
                    {
                        dx = cc.X - pt1.X;
                        dy = cc.Y - pt1.Y;
                        if (Math.Sqrt(dx * dx + dy * dy) <= r)
                        {
                            cellSelected[i, j] = true;
                        }
                    }
                }
            }
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Emits one quad vertex at node (i, j), coloured by the mean of its own z and those of its
        /// +i, +j and diagonal neighbours that are not cellValueNA. The node's own value is always
        /// counted. For example, 10, 20, NA and 30 average to 20.
        /// </summary>
        private void DrawColoredCell(int i, int j, float x0, float x1)
        {
            // Approximate value by averaging
            double u0 = 0;
            int n = 0;
            u0 = u0 + z[i, j];
            n++;

            // The index checks keep i+1 and j+1 inside the arrays for nodes in the last column or
            // row.
            if (i < ColCount - 1 && z[i + 1, j] != cellValueNA)
            {
                u0 += z[i+1, j];
                n++;
            }
            if (j < rowCount - 1 && z[i, j+1] != cellValueNA)
            {
                u0 += z[i, j + 1];
                n++;
            }
            if (i < ColCount - 1 && j < rowCount - 1 && z[i+1, j+1] != cellValueNA)
            {
                u0 += z[i+1, j+1];
                n++;
            }

            if (n > 0)
            {
                u0 /= n;
                Color clr = m_colorramp.Interpolate((float)u0, false);

                // x0 and x1 map a 0-255 channel to 0-1: unselected cells use x0 = 1/255 and x1 =
                // 0, and selected ones use x0 = -1/255 and x1 = 1, which inverts the colour. A red
                // of 200 becomes 0.784 or 0.216.
                GL.Color3(x0 * clr.R + x1, x0 * clr.G + x1, x0 * clr.B + x1);
                GL.Vertex2(this.x[i, j], this.y[i, j]);
            }
        }

        /// <summary>
        /// Draws each code-5 cell as a filled quad and/or an outline. Afterwards IsReDrawn is set,
        /// so later calls do nothing until something clears it, as ChangePropertiesClick does.
        /// </summary>
        public override void Draw(Viewer viewer)
        {
            if (!m_visible || IsReDrawn)
                return;

            float x0 = 1.0f;
            float x1 = 0.0f;
            Color clr = LineStyle.Color;

            Viewer.SetLineStyle(LineStyle);
            GL.LineWidth(this.LineStyle.Width);
            for (int i = 0; i < ColCount - 1; i++)
            {
                for (int j = 0; j < rowCount - 1; j++)
                {
                    // The same x0/x1 pair inverts both the fill and the border colour of a
                    // selected cell.
                    if (cellSelected[i, j])
                    {
                        x0 = -1.0f / 255.0f;
                        x1 = 1;
                    }
                    else
                    {
                        x0 = 1.0f / 255.0f;
                        x1 = 0;
                    }

                    if (code[i,j] == 5)
                    {
                        // Draw color filled cells
                        if (hasOrthogonality && showGridValue)
                        {
                            // The four calls go around the cell in the same corner order as the
                            // outline below. Each vertex gets its own averaged colour.
                            GL.Begin(PrimitiveType.Quads);
                            DrawColoredCell(i, j, x0, x1);
                            DrawColoredCell(i, j + 1, x0, x1);
                            DrawColoredCell(i + 1, j + 1, x0, x1);
                            DrawColoredCell(i + 1, j, x0, x1);
                            GL.End();
                        }
                        // Draw cell border
                        if (showGridLine)
                        {
                            // The border keeps the pen's alpha, while its RGB is inverted for
                            // selected cells.
                            GL.Color4(x0 * clr.R + x1, x0 * clr.G + x1, x0 * clr.B + x1, clr.A / 255.0f);

                            GL.Begin(PrimitiveType.LineLoop);
                            GL.Vertex2(x[i, j], y[i, j]);
                            GL.Vertex2(x[i, j + 1], y[i, j + 1]);
                            GL.Vertex2(x[i + 1, j + 1], y[i + 1, j + 1]);
                            GL.Vertex2(x[i + 1, j], y[i + 1, j]);
                            GL.End();
                        }
                        
                    }
                }
            }

            IsReDrawn = true;
        }

        #endregion

        #region Tasks on list
        /// <summary>
        /// List controls show the layer by its Name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion

        #region Menu
        /// <summary>
        /// The item order is fixed: 0 properties, 1 grid line, 2 orthogonality colour, 3 hide, 4
        /// export, 5 delete. The handlers and ShowGridValue change items by these indices.
        /// </summary>
        public override System.Windows.Forms.ContextMenu InitContexMenu()
        {
            m_menu = new System.Windows.Forms.ContextMenu();
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem(EVRALIX.Strings.PROPERTIES, new System.EventHandler(ChangePropertiesClick)));
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem(EVRALIX.Strings.HIDE_GRIDLINE, new System.EventHandler(ShowHideLine_Click)));
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem(EVRALIX.Strings.HIDE_GRIDORTHOCOLOR, new System.EventHandler(ShowHideValue_Click)));
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem(EVRALIX.Strings.HIDE, new System.EventHandler(ShowHide_Click)));
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem(EVRALIX.Strings.EXPORT, new System.EventHandler(Export_Click)));
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem(EVRALIX.Strings.DELETE, new System.EventHandler(RemoveLayerClick)));
            
            return m_menu;
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Opens the options dialog modally. Only OK clears IsReDrawn so the next Draw repaints,
        /// then refreshes the manager's data and raises the properties-changed event.
        /// </summary>
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            frmGridOptions options = new frmGridOptions(this);
            options.ShowDialog();
            if (options.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                IsReDrawn = false;
                m_manager.RefreshData(null);
                OnPropertiesChanged(sender, e);
            }
        }

        public void ExportDataClick(object sender, EventArgs e)
        {

        }

        protected void ShowHideLine_Click(object sender, EventArgs e)
        {
            // Each toggle flips its flag and relabels its menu item so the text names the action
            // the next click will do.
            showGridLine = !showGridLine;
            if (showGridLine)
                m_menu.MenuItems[1].Text = EVRALIX.Strings.HIDE_GRIDLINE;
            else
                m_menu.MenuItems[1].Text = EVRALIX.Strings.SHOW_GRIDLINE;

            if (control != null) control.Invalidate();
        }

        /// <summary>
        /// Turning the colour fill on has a visible effect only after OrthogonalDeviation has
        /// produced values, since Draw also requires hasOrthogonality.
        /// </summary>
        protected void ShowHideValue_Click(object sender, EventArgs e)
        {
            showGridValue = !showGridValue;
            if (showGridValue)
                m_menu.MenuItems[2].Text = EVRALIX.Strings.HIDE_GRIDORTHOCOLOR;
            else
                m_menu.MenuItems[2].Text = EVRALIX.Strings.SHOW_GRIDORTHOCOLOR;

            if (control != null) control.Invalidate();
        }

        protected void ShowHide_Click(object sender, EventArgs e)
        {
            // While m_visible is false, Draw returns at once.
            m_visible = !m_visible;
            if (m_visible)
                m_menu.MenuItems[3].Text = EVRALIX.Strings.HIDE;
            else
                m_menu.MenuItems[3].Text = EVRALIX.Strings.SHOW;

            if (control != null) control.Invalidate();
        }

        /// <summary>
        /// Proposes the layer name with a .grd extension. The chosen filter decides the format:
        /// index 2 writes RGF and any other index writes CVL, so this order must match the filter
        /// string.
        /// </summary>
        protected void Export_Click(object sender, EventArgs e)
        {
            try
            {                
                SaveFileDialog saveFileDlg = new SaveFileDialog();
                saveFileDlg.Title = EVRALIX.Strings.CAVIAR_GRID_EXPORT;

                saveFileDlg.FileName = Path.ChangeExtension(Name, "grd");
                saveFileDlg.Filter = EVRALIX.Strings.CAVIAR_GRID_FILES;
                saveFileDlg.FilterIndex = 1;
                saveFileDlg.RestoreDirectory = true;
                if (saveFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (saveFileDlg.FilterIndex == 2)
                        WriteToFileRGFGrid(saveFileDlg.FileName);
                    else
                        WriteToFileCVLGrid(saveFileDlg.FileName);
                }
            }
            catch (Exception ex)
            {
                    // The writers report their own file errors; this catch covers failures in the
                    // dialog itself.
                    MessageBox.Show(ex.Message, EVRALIX.Strings.CAVIAR_GRID_EXPORT, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
