/*
 * Maps a polyline across the model grid into per-cell pieces, then turns model output along those
 * pieces into time series of flow and flow-weighted values. CreateTransectFromCells can build the
 * polyline from a chain of selected cells. Assigning Line, or using the two-argument constructor,
 * runs MapToGrid, which fills m_segments with the piece of the line inside each cell and its
 * distance along the line. ReadFromFile and WriteToFile store those segments as header lines, a
 * count and one row per segment. GetTimeSeries and GetTimeSeries2 read depth, velocity and
 * parameter output through m_model for each time step and sum over the segments, so m_model must
 * hold a grid and results before they run.
 */
using OpenTK;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// A Station located along a line rather than at a point; the base is built with 0, and each
    /// constructor sets the inherited m_model.
    /// </summary>
    public class Transect:Station
    {
        #region Variables
        /// <summary>
        /// The line the transect follows. MapToGrid may overwrite the Z of its first and last
        /// points with the bottom elevation of the cell that holds them.
        /// </summary>
        protected Polyline3D m_line = null;
        /// <summary>
        /// Pieces of m_line that lie inside single cells, sorted at the end of MapToGrid.
        /// GetReadCells and GetTimeSeries walk this list in order, and GetTimeSeries matches the
        /// per-cell data it reads to segments by their position here.
        /// </summary>
        protected List<TransectSegment> m_segments = null;
        #endregion

        #region Properties
        public Polyline3D Line
        {
            get 
            { 
                return m_line; 
            }
            // Setting the line rebuilds the segments at once from m_model's grid, replacing any
            // read from a file; if the new line has fewer than two points, MapToGrid returns early
            // and the old segments stay.
            set 
            {
                m_line = value;
                MapToGrid(m_model.Grid);
            }
        }
        /// <summary>
        /// Returns the list itself, so a caller that changes it changes what WriteToFile and the
        /// time series use.
        /// </summary>
        public List<TransectSegment> Segments
        {
            get 
            { 
                return m_segments; 
            }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Leaves the transect with no line and no segments until Line is set or ReadFromFile runs.
        /// </summary>
        public Transect( Model model )
            : base( 0)
        {
            m_segments = new List<TransectSegment>();
            m_model = model;
        }
        public Transect( Model model, Polyline3D line )
            : base(0)
        {
            m_segments = new List<TransectSegment>();
            m_model = model;
            // m_line must be assigned before MapToGrid, which returns early while it is null.
            m_line = line;
            MapToGrid( model.Grid );
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds a polyline through the centres of a chain of adjacent cells, extended at both
        /// ends to the boundary of the first and last cell. Cells are removed from the passed list
        /// as they are used, so the caller's list is changed and keeps only the cells the walk
        /// never reached. Returns null for a null or empty list, or for a single cell with no
        /// neighbour on any side.
        /// </summary>
        public static Polyline3D CreateTransectFromCells(List<Cell> list)
        {
            Polyline3D transectLine = null;
            if (list == null)
            {
                return null;
            }
            int cnt = list.Count;
            if (cnt > 1)
            {
                // Slot 0 is not used; slots 1 to 4 count cells with no south, east, north and west
                // neighbour.
                int[] edgeCnt = new int[5];
                Array.Clear(edgeCnt, 0, 5);
                int xMin = int.MaxValue;
                int xMax = -1;
                int yMin = int.MaxValue;
                int yMax = -1;
                int yMinCellN = -1;
                int xMinCellN = -1;
                for (int i = 0; i < cnt; i++)
                {
                    Cell cell = list[i];
                    // Each column and row is compared against both the minimum and the maximum.
                    // Note the naming: yMinCellN keeps the index of the cell
                    // with the smallest column, and xMinCellN the one with the smallest row.
                    if (xMin > cell.Col)
                    {
                        xMin = cell.Col;
                        yMinCellN = i;
                    }
                    if (xMax < cell.Col)
                    {
                        xMax = cell.Col;                      
                    }
                    if (yMin > cell.Row)
                    {
                        yMin = cell.Row;
                        xMinCellN = i;
                    }
                    if (yMax < cell.Row)
                    {
                        yMax = cell.Row;                        
                    }
                    if (cell.South == null)
                    {
                        edgeCnt[1] += 1;
                    }
                    if (cell.East == null)
                    {
                        edgeCnt[2] += 1;
                    }
                    if (cell.North == null)
                    {
                        edgeCnt[3] += 1;
                    }
                    if (cell.West == null)
                    {
                        edgeCnt[4] += 1;
                    }
                }
                // Picks the side with the most missing neighbours. Because the test is strict, a
                // tie goes to the earlier side in south, east, north, west order, and if every
                // count is zero incr stays -1. Example: counts S=2, E=0, N=5, W=0 give incr 3.
                int incr = -1;
                int max = 0;
                for(int i=1;i<5;i++)
                {
                    if (max < edgeCnt[i])
                    {
                        max = edgeCnt[i];
                        incr = i;
                    }
                }
                // A dominant north or west side (incr 3 or 4) marks the finished line for
                // reversal.
                bool reversed = incr > 2;

                // The start cell is chosen along the wider span. Example: columns 3 to 7 and rows
                // 10 to 11 give dx 4 and dy 1, so the walk starts at the first cell met with the
                // smallest column; when dy is larger or equal, it starts at the first cell with
                // the smallest row.
                int dx = xMax - xMin;
                int dy = yMax - yMin;
                int curDir = -1;
                int prevDir = -1;
                Cell beginCell = dx > dy ? list[yMinCellN] : list[xMinCellN];
                Cell endCell = beginCell;
                transectLine = new Polyline3D();
                transectLine.Add(new Point3D(endCell.Xc, endCell.Yc, 0));
                // Removing each visited cell keeps the walk from stepping back onto it.
                list.Remove(endCell);
                // Greedy walk: the next cell is the first remaining neighbour of the end cell in
                // the order south, east, north, west, south-west, south-east, north-east,
                // north-west. Each step appends its centre and records a direction code:
                // south-west 0, south 1, south-east 2, east 3, north-east 4, north 5, north-west
                // 6, west 7. curDir ends as the last step's code and prevDir keeps the first
                // step's code.
                while (list.Count > 0)
                {
                    // List.IndexOf gives -1 for a null neighbour or one already removed, so
                    // missing and visited cells are passed over.
                    if (list.IndexOf(endCell.South) >= 0)
                    {
                        endCell = endCell.South;
                        transectLine.Add(new Point3D(endCell.Xc, endCell.Yc, 0));                                              
                        list.Remove(endCell);
                        curDir = 1;
                        if (prevDir < 0)
                        {
                            prevDir = curDir;
                        }
                    }
                    else if (list.IndexOf(endCell.East) >= 0)
                    {
                        endCell = endCell.East;
                        transectLine.Add(new Point3D(endCell.Xc, endCell.Yc, 0));            
                        list.Remove(endCell);
                        curDir = 3;
                        if (prevDir < 0)
                        {
                            prevDir = curDir;
                        }
                    }
                    else if (list.IndexOf(endCell.North) >= 0)
                    {
                        endCell = endCell.North;
                        transectLine.Add(new Point3D(endCell.Xc, endCell.Yc, 0)); 
                        list.Remove(endCell);
                        curDir = 5;
                        if (prevDir < 0)
                        {
                            prevDir = curDir;
                        }
                    }
                    else if (list.IndexOf(endCell.West) >= 0)
                    {
                        endCell = endCell.West;
                        transectLine.Add(new Point3D(endCell.Xc, endCell.Yc, 0));                
                        list.Remove(endCell);
                        curDir = 7;
                        if (prevDir < 0)
                        {
                            prevDir = curDir;
                        }
                    }
                    else if (list.IndexOf(endCell.SouthWest) >= 0)
                    {
                        endCell = endCell.SouthWest;
                        transectLine.Add(new Point3D(endCell.Xc, endCell.Yc, 0));                          
                        list.Remove(endCell);
                        curDir = 0;
                        if (prevDir < 0)
                        {
                            prevDir = curDir;
                        }
                    }
                    else if (list.IndexOf(endCell.SouthEast) >= 0)
                    {
                        endCell = endCell.SouthEast;
                        transectLine.Add(new Point3D(endCell.Xc, endCell.Yc, 0));                               
                        list.Remove(endCell);
                        curDir = 2;
                        if (prevDir < 0)
                        {
                            prevDir = curDir;
                        }
                    }
                    else if (list.IndexOf(endCell.NorthEast) >= 0)
                    {
                        endCell = endCell.NorthEast;
                        transectLine.Add(new Point3D(endCell.Xc, endCell.Yc, 0));                                 
                        list.Remove(endCell);
                        curDir = 4;
                        if (prevDir < 0)
                        {
                            prevDir = curDir;
                        }
                    }
                    else if (list.IndexOf(endCell.NorthWest) >= 0)
                    {                        
                        endCell = endCell.NorthWest;
                        transectLine.Add(new Point3D(endCell.Xc, endCell.Yc, 0));                                  
                        list.Remove(endCell);
                        curDir = 6;
                        if (prevDir < 0)
                        {
                            prevDir = curDir;
                        }
                    }
                    else
                    {
                        // The walk stops when the end cell has no neighbour left in the list;
                        // cells not joined to the chain stay in the caller's list.
                        break;                        
                    }
                }
                // Adds one point past the last centre, on the corner or edge of the last cell that
                // lies in the direction of the last step. The cases pair code 0 with corner 0, 2
                // with corner 3, 4 with corner 2 and 6 with corner 1, and each straight code with
                // the midpoint of the two corners of its diagonal neighbours. If no step was
                // taken, curDir is -1 and nothing is added.
                switch (curDir)
                {
                    case 0:
                        transectLine.Add(new Point3D(endCell.X[0], endCell.Y[0],0));
                        break;
                    case 1:
                        transectLine.Add(new Point3D(0.5 *(endCell.X[0] + endCell.X[3]), 0.5*(endCell.Y[0] + endCell.Y[3]), 0));
                        break;
                    case 2:
                        transectLine.Add(new Point3D(endCell.X[3], endCell.Y[3],0));
                        break;
                    case 3:
                        transectLine.Add(new Point3D(0.5 * (endCell.X[2]+ endCell.X[3]), 0.5 * (endCell.Y[2] + endCell.Y[3]), 0));
                        break;
                    case 4:
                        transectLine.Add(new Point3D(endCell.X[2], endCell.Y[2],0));
                        break;
                    case 5:
                        transectLine.Add(new Point3D(0.5 * (endCell.X[2] + endCell.X[1]), 0.5 * (endCell.Y[2] + endCell.Y[1]), 0));
                        break;
                    case 6:
                        transectLine.Add(new Point3D(endCell.X[1], endCell.Y[1],0));
                        break;
                    case 7:
                        transectLine.Add(new Point3D(0.5 * (endCell.X[0] + endCell.X[1]), 0.5 * (endCell.Y[0] + endCell.Y[1]), 0));
                        break;
                }
                // Prepends a point on the first cell opposite the first step, using the point the
                // switch above pairs with the code four steps round. Example: a first step east
                // (3) prepends the midpoint of corners 0 and 1, the point used for west (7), so
                // the line enters the first cell from the side away from its neighbour.
                switch (prevDir)
                {
                    case 4:
                        transectLine.InsertPoint(0,new Point3D(beginCell.X[0], beginCell.Y[0], 0));
                        break;
                    case 5:
                        transectLine.InsertPoint(0,new Point3D(0.5 * (beginCell.X[0] + beginCell.X[3]),  0.5 * (beginCell.Y[0] + beginCell.Y[3]), 0));
                        break;
                    case 6:
                        transectLine.InsertPoint(0, new Point3D(beginCell.X[3], beginCell.Y[3], 0));
                        break;
                    case 7:
                        transectLine.InsertPoint(0, new Point3D(0.5 * (beginCell.X[2] + beginCell.X[3]),  0.5 * (beginCell.Y[2] + beginCell.Y[3]), 0));
                        break;
                    case 0:
                        transectLine.InsertPoint(0, new Point3D(beginCell.X[2], beginCell.Y[2], 0));
                        break;
                    case 1:
                        transectLine.InsertPoint(0,new Point3D(0.5 * (beginCell.X[2] + beginCell.X[1]),  0.5 * (beginCell.Y[2] + beginCell.Y[1]), 0));
                        break;
                    case 2:
                        transectLine.InsertPoint(0, new Point3D(beginCell.X[1], beginCell.Y[1], 0));
                        break;
                    case 3:
                        transectLine.InsertPoint(0, new Point3D(0.5 * (beginCell.X[0] + beginCell.X[1]),  0.5 * (beginCell.Y[0] + beginCell.Y[1]), 0));
                        break;
                }
                // The walk itself starts at the smallest column or row; reversing flips the whole
                // line when north or west sides dominated.
                if (reversed)
                {                    
                    transectLine.Reverse();
                }                    
            }
            else if (cnt == 1)
            {
                // For a single cell, the line crosses it between two edge midpoints or two
                // corners, chosen from which sides have no neighbour. If none of the cases match,
                // as with a cell open on all four sides, an empty polyline is returned rather than
                // null.
                transectLine = new Polyline3D();
                Cell cell = list[0];
                bool b_is_block_s = (cell.South == null);
                bool b_is_block_e = (cell.East == null);
                bool b_is_block_n = (cell.North == null);
                bool b_is_block_w = (cell.West == null);
                if (b_is_block_s && b_is_block_e && b_is_block_n && b_is_block_w) //Single cell around
                {
                    return null;
                }
                else if ((b_is_block_e && b_is_block_s && b_is_block_n) || (b_is_block_e && !b_is_block_s && !b_is_block_n))
                {
                    // East closed, with north and south alike (both closed or both open), gives a
                    // line from the midpoint of corners 0 and 3 to that of corners 1 and 2. The
                    // next three branches do the same for the west, south and north sides with
                    // other point pairs.
                    transectLine.Add(new Point3D( 0.5 * (cell.X[0] + cell.X[3]), 0.5 * (cell.Y[0] + cell.Y[3]), 0));
                    transectLine.Add(new Point3D( 0.5 * (cell.X[1] + cell.X[2]), 0.5 * (cell.Y[1] + cell.Y[2]), 0));
                }
                else if ((b_is_block_w && b_is_block_s && b_is_block_n) || (b_is_block_w && !b_is_block_s && !b_is_block_n))
                {
                    transectLine.Add(new Point3D(0.5 * (cell.X[1] + cell.X[2]), 0.5 * (cell.Y[1] + cell.Y[2]), 0));
                    transectLine.Add(new Point3D(0.5 * (cell.X[0] + cell.X[3]), 0.5 * (cell.Y[0] + cell.Y[3]), 0));
                }
                else if ((b_is_block_s && b_is_block_e && b_is_block_w) || (b_is_block_s && !b_is_block_e && !b_is_block_w))
                {
                    transectLine.Add(new Point3D(0.5 * (cell.X[0] + cell.X[1]), 0.5 * (cell.Y[0] + cell.Y[1]), 0));
                    transectLine.Add(new Point3D(0.5 * (cell.X[2] + cell.X[3]), 0.5 * (cell.Y[2] + cell.Y[3]), 0));
                }
                else if ((b_is_block_n && b_is_block_e && b_is_block_w) || (b_is_block_n && !b_is_block_e && !b_is_block_w))
                {
                    transectLine.Add(new Point3D(0.5 * (cell.X[2] + cell.X[3]), 0.5 * (cell.Y[2] + cell.Y[3]), 0));
                    transectLine.Add(new Point3D(0.5 * (cell.X[0] + cell.X[1]), 0.5 * (cell.Y[0] + cell.Y[1]), 0));
                }
                else if (b_is_block_s && b_is_block_e)
                {
                    // Two adjacent closed sides that match none of the branches above give a
                    // corner-to-corner line across the cell.
                    transectLine.Add(new Point3D( cell.X[0], cell.Y[0], 0));
                    transectLine.Add(new Point3D( cell.X[2], cell.Y[2], 0));
                }
                else if (b_is_block_e && b_is_block_n)
                {
                    transectLine.Add(new Point3D( cell.X[3], cell.Y[3], 0));
                    transectLine.Add(new Point3D( cell.X[1], cell.Y[1], 0));
                }
                else if (b_is_block_n && b_is_block_w)
                {
                    transectLine.Add(new Point3D( cell.X[2], cell.Y[2], 0));
                    transectLine.Add(new Point3D( cell.X[0], cell.Y[0], 0));
                }
                else if (b_is_block_w && b_is_block_s)
                {
                    transectLine.Add(new Point3D( cell.X[1], cell.Y[1], 0));
                    transectLine.Add(new Point3D( cell.X[3], cell.Y[3], 0));
                }
            }
            // Still null here when the list was empty.
            return transectLine;
        }

        /// <summary>
        /// Rebuilds m_segments by cutting the line with every cell polygon. For each cell that a
        /// line piece passes through or ends in, it records the two cut points and their distances
        /// along the line. It returns early, keeping the old segments, when the grid is null or the
        /// line has fewer than two points. The work grows with cells times line pieces times cell
        /// edges.
        /// </summary>
        public void MapToGrid(Grid grid)
        {
            if (grid == null || m_line == null || m_line.Points.Count < 2)
            {
                return;
            }

            double alpha = 0, beta = 0;
            double[] dLoc = new double[2];
            Point3D[] pnt3 = new Point3D[2];
            Point3D pnt = default(Point3D);
            // fullDist holds the running length of the line at each vertex. Example: points (0,0),
            // (3,4), (3,10) give 0, 5 and 11, so a crossing at alpha 0.5 on the second piece lies
            // at 5 + 0.5 * 6 = 8.
            double[] fullDist = new double[m_line.Points.Count];
            fullDist[0] = 0;
            for (int i = 1; i < m_line.Points.Count; i++)
            {
                fullDist[i] = fullDist[i - 1] + m_line.Points[i].Distance(m_line.Points[i-1]);
            }

            m_segments.Clear();

            for (int j = 0; j < grid.Cells.Count; j++)
            {
                Cell cell = grid.Cells[j];                
               
                // Cell edges are taken as consecutive point pairs of this polygon.
                Polyline3D polyCell = cell.Polygon();                
                for (int i = 0; i < m_line.Points.Count - 1; i++)
                {
                    // A cell edge is kept only when both alpha and beta fall inside [0,1], so the
                    // crossing must lie on both the line piece and the cell edge. Only two
                    // crossings fit in pnt3 and dLoc, so a crossing at the same station as the
                    // first, such as a corner shared by two edges, is skipped, as is any beyond two.
                    int index = 0;
                    for (int s = 0; s < polyCell.PointCount - 1; s++)
                    {                  
                        Geometry.Intersect(m_line.Points[i], m_line.Points[i + 1], polyCell.Points[s], polyCell.Points[s + 1], ref pnt, ref alpha, ref beta);
                        if (alpha >= 0 && alpha <= 1 && beta >= 0 && beta <= 1)
                        {                            
                            double d = fullDist[i] + alpha * (fullDist[i + 1] - fullDist[i]);
                            if (index > 1 || (index == 1 && Math.Abs(d - dLoc[0]) < 1e-6))
                            {
                                continue;
                            }
                            // The crossing takes the cell's bottom elevation as its Z.
                            pnt.Z = cell.BELV;
                            pnt3[index] = pnt;
                            dLoc[index] = fullDist[i]+alpha*(fullDist[i+1]-fullDist[i]);                            
                            index++;
                        }
                    }
                    // Two crossings on one line piece mean the piece passes through the cell; the
                    // pair is stored so the begin distance is the smaller one.
                    if (index > 1)
                    {
                        if (dLoc[0] < dLoc[1])
                        {
                            m_segments.Add(new TransectSegment(j, pnt3[0], pnt3[1], dLoc[0], dLoc[1]));
                        }
                        else
                        {
                            m_segments.Add(new TransectSegment(j, pnt3[1], pnt3[0], dLoc[1], dLoc[0]));
                        }
                    }
                    // A single crossing counts only on the first or last piece, where the line's
                    // own start or end point lies inside the cell. That point becomes one end of
                    // the segment, and its Z in m_line is set to the cell's bottom elevation.
                    if (index == 1)
                    {
                        if (i == 0 && cell.Contains(m_line.Points[i].X, m_line.Points[i].Y, false))
                        {
                            m_line.Points[i].Z = cell.BELV;
                            m_segments.Add(new TransectSegment(j, m_line.Points[i], pnt3[0], fullDist[i], dLoc[0]));
                        }
                        else if (i == m_line.Points.Count - 2 && cell.Contains(m_line.Points[i+1].X, m_line.Points[i+1].Y, false))
                        {
                            m_line.Points[i+1].Z = cell.BELV;
                            m_segments.Add(new TransectSegment(j, pnt3[0], m_line.Points[i + 1], dLoc[0], fullDist[i+1]));
                        }
                    }
                }                
            }
            // Segments were added in cell order, not in order along the line, so they are put in
            // TransectSegment's own ordering here.
            m_segments.Sort();
        }

        /// <summary>
        /// Appends segments read from a text file to m_segments, without clearing it first and
        /// without changing m_line. A missing file returns silently. Exceptions while reading are
        /// reported through CommonLib, and segments read before the error stay.
        /// </summary>
        public void ReadFromFile(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }
            string str = String.Empty;
            string[] split;
            double beginX = 0;
            double beginY = 0;
            double beginOrd = 0;
            double endX = 0;
            double endY = 0;
            double endOrd = 0;
            int cellId = 0;
            int cnt = 0;
            try
            {
                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Header lines start with FILE_VERSION, WORK_PATH or FILE_DATA, as WriteToFile
                    // writes them. The first line starting with none of them ends the header and
                    // is left in str as the segment count; the work path line is skipped.
                    while (!sr.EndOfStream)
                    {
                        str = sr.ReadLine();
                        if (!str.StartsWith(FILE_VERSION) 
                            && !str.StartsWith(WORK_PATH) 
                            && !str.StartsWith(FILE_DATA))
                        {
                            break;
                        }
                        if (!str.StartsWith(FILE_VERSION) && !str.StartsWith(WORK_PATH) && str.StartsWith(FILE_DATA))
                        {
                            FileData = str.Substring(10);
                        }
                    }
                    // A count that fails to parse, including a file that ends inside the header,
                    // gives cnt 0, so no rows are read.
                    Int32.TryParse(str, out cnt);
                    // Reads at most cnt rows and stops early at end of file. Rows with fewer than
                    // seven fields are skipped but still count toward cnt, and a field that fails
                    // to parse becomes 0. Points come back with Z = 0.
                    for (int n = 0; n < cnt && !sr.EndOfStream; n++)
                    {
                        str = sr.ReadLine();
                        split = Regex.Split(str.Trim(), delimStr);
                        if (split.Length > 6)
                        {
                            Int32.TryParse(split[0], out cellId);
                            Double.TryParse(split[1], out beginX);
                            Double.TryParse(split[2], out beginY);
                            Double.TryParse(split[3], out beginOrd);
                            Double.TryParse(split[4], out endX);
                            Double.TryParse(split[5], out endY);
                            Double.TryParse(split[6], out endOrd);                            
                            m_segments.Add(new TransectSegment(cellId, new Point3D(beginX, beginY, 0), new Point3D(endX, endY, 0), beginOrd, endOrd));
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
        /// Writes the header lines ReadFromFile expects, then the segment count, then one row per
        /// segment. StreamWriter replaces any existing file; errors are reported through CommonLib
        /// rather than thrown.
        /// </summary>
        public void WriteToFile(string fileName)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine(FILE_VERSION);
                    sw.WriteLine(WORK_PATH + m_model.WorkPath);
                    sw.WriteLine(FILE_DATA + FileData);
                    sw.WriteLine("{0}", m_segments.Count);
                    foreach (var seg in m_segments)
                    {
                        // Field order matches the split indexes in ReadFromFile: cell id, begin X,
                        // begin Y, begin distance, end X, end Y, end distance. Values are written
                        // with one decimal, so a write and read back rounds them, and Z is not
                        // written.
                        sw.WriteLine("{0}  {1,10:f1}  {2,10:f1}  {3,10:f1}  {4,10:f1}  {5,10:f1}  {6,10:f1}",
                            seg.CellId,
                            seg.BeginPoint.X,
                            seg.BeginPoint.Y,
                            seg.BeginDist,
                            seg.EndPoint.X,
                            seg.EndPoint.Y,
                            seg.EndDist);                        
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// For each time step, sums flow across the transect cells in two passes and weights it by
        /// the parameter value. The first pass uses the first velocity component with a DY-based
        /// width; the second uses the second component with a DX-based width. Returns q0 (summed
        /// absolute flow), q1 (summed value-weighted flow) and q2 (flow-weighted mean value), each
        /// with one entry per step.
        /// </summary>
        public float[][] GetTimeSeries2( Parameters parId, int FluxOpt, double[] times, int timeStartIdx, int timeEndIdx, int clsIdx = -1, IProgress<int> progress = null )
        {
            Cursor.Current = Cursors.WaitCursor;
            int i, j, k;
            // dimLen counts both ends. Example: timeStartIdx 5 and timeEndIdx 8 give 4 steps, and
            // progress reports 0, 25, 50 and 75.
            int dimLen = timeEndIdx - timeStartIdx + 1;
            int nLayers = m_model.Grid.KC;
            int id;
            float[][][] val = null;
            double[] dz2 = new double[nLayers];
            double qTot = 0;
            double qTotAbs = 0;
            double qNrmlAbs = 0;
            int crsY = 0;
            int crsX = 0;
            double vNrmlTotAbs = 0;

            double qLrTot = 0;
            double qLrTotAbs = 0;
            double widthYLr = 0;
            double widthXLr = 0;
            double vNrmlLrTotAbs = 0;

            double depth = 0, dz, width = 0;
            double qLr, vNrmlLr, vNrmlXLr;
            double dy = 0;
            bool isMinX;
            float[] q0 = new float[dimLen];
            float[] q1 = new float[dimLen];
            float[] q2 = new float[dimLen];
            float[] qu0 = new float[dimLen];
            float[] qv0 = new float[dimLen];
            float[,] quv = new float[dimLen, 2];
            float[,] quv0 = new float[dimLen,2];
            OutputWS ows = m_model.Results.OutputWS;
            OutputVel ovel = m_model.Results.OutputVel;
            ows.Open(false);
            ovel.Open(false);
            Parameter.Parameter par = m_model.GetParameter(parId);
            if (par.Output is OutputWC)
            {
                m_model.Results.OutputWC.Open(false);
            }
            else if (par.Output is OutputWQ)
            {
                m_model.Results.OutputWQ.Open(false);
            }
            for (i = 0; i < dimLen; i++)
            {
                if (progress != null)
                {
                    progress.Report(100 * i / dimLen);
                }
                // Depth, velocity and value arrays are indexed by cell.ID - 1, while
                // m_model.Grid.Cells is indexed by the segment's CellId.
                float[] depths = m_model.Results.GetWaterDepth(times[timeStartIdx + i], timeStartIdx + i, null, false);

                float[][][] vel = ovel.ReadData(Parameters.VelVec, timeStartIdx+i, null);
                val = par.GetValues(times[timeStartIdx + i], timeStartIdx + i, null);
                // Totals are reset for each step; depth, dy, width and dz2 are not, so they carry
                // over between segments and steps.
                qTot = 0;
                qTotAbs = 0;
                qNrmlAbs = 0;
                crsY = 0;
                crsX = 0;
                vNrmlTotAbs = 0;

                qLrTot = 0;
                qLrTotAbs = 0;
                vNrmlLrTotAbs = 0;
                widthYLr = 0;
                widthXLr = 0;

                vNrmlLr = 0;
                vNrmlXLr = 0;
                // First pass, using vel[0]. A cell whose west neighbour is not on the transect
                // recomputes depth, width and layer fractions. A cell whose west neighbour is a
                // transect cell uses the values left by the segment processed before it.
                foreach (var seg in m_segments)
                {
                    id = seg.CellId;
                    Cell cell = m_model.Grid.Cells[id];
                    isMinX = true;

                    foreach (var seg2 in m_segments)
                    {
                        if (m_model.Grid.Cells[seg2.CellId] == cell.West)
                        {
                            isMinX = false;
                            break;
                        }
                    }
                    if (isMinX)
                    {
                        depth = depths[cell.ID - 1];
                        dy = cell.DY;
                        for (k = 0; k < nLayers; k++)
                        {
                            dz2[k] = m_model.Grid.DZCK(id, k, 1);
                        }
                        // With both west and south neighbours present, depth is blended with the
                        // west cell and dy becomes the mean of the two cells' DY.
                        if (cell.West != null && cell.South != null)
                        {
                            Cell cellX = cell.West;
                            Cell cellY = cell.South;
                            double wwy = 0.5 * (cell.DX + cellX.DX);
                            double hz = 0.5 * (cell.DY + cellX.DY);
                            double vol = cell.DX * cell.DY;
                            double volNgh = cellX.DX * cellX.DY;
                            double crsArea = wwy * hz;
                            for (k = 0; k < nLayers; k++)
                            {
                                dz2[k] = m_model.Grid.DZCK(id, k, 1);
                            }
                            if (cellX.KL == cell.KL)
                            {
                                // Equal bottom layers average by area. Example: cells with DX = DY
                                // = 10 and depths 2 and 4 give vol = volNgh = 100, crsArea = 100
                                // and depth 0.5 * (200 + 400) / 100 = 3.
                                depth = 0.5 * (vol * depth + volNgh * depths[cellX.ID - 1]) / crsArea;
                            }
                            else if (cellX.KL > cell.KL)
                            {
                                // When the bottom layers differ, depth is the larger of 0.5 *
                                // cross1 and cross2. Both are built from the two depths and DZCK
                                // at the larger of the two KL values, with the cells' roles
                                // swapped between this branch and the next.
                                double cross1 = depths[cell.ID - 1] * m_model.Grid.DZCK(cell.ID - 1, cellX.KL - 1, 1);
                                double cross2 = depths[cellX.ID - 1] * (1 + m_model.Grid.DZCK(cell.ID - 1, cellX.KL - 1, 1) * 0.1);
                                depth = 0.5 * cross1;
                                depth = Math.Max(depth, cross2);

                                // Only layers from the neighbour's KL - 1 upward get a fraction,
                                // rescaled so they sum to 1. Lower layers are zero and add nothing
                                // in the layer loop. A zero sum skips the rescaling.
                                double zSum2 = 0;
                                dz2 = new double[nLayers];
                                for (k = cellX.KL - 1; k < nLayers; k++)
                                {
                                    dz2[k] = m_model.Grid.DZCK(cell.ID - 1, k, 1);
                                    zSum2 += dz2[k];
                                }
                                if (zSum2 > 0)
                                {
                                    for (k = cellX.KL - 1; k < nLayers; k++)
                                    {
                                        dz2[k] /= zSum2;
                                    }
                                }
                            }
                            else if (cellX.KL < cell.KL)
                            {
                                double cross1 = depths[cellX.ID - 1] * m_model.Grid.DZCK(cellX.ID - 1, cell.KL - 1, 1);
                                double cross2 = depths[cell.ID - 1] * (1 + m_model.Grid.DZCK(cellX.ID - 1, cell.KL - 1, 1) * 0.1);
                                depth = 0.5 * cross1;
                                depth = Math.Max(depth, cross2);
                            }
                            dy = hz;
                        }
                    }
                    dz = 0;
                    qLr = 0;
                    // Layers run from the top, nLayers - 1, down to the cell's bottom layer KL -
                    // 1, so dz sums velocity times width times layer fraction times depth. For a
                    // non-velocity parameter, a valid clsIdx leaves qLr as the value of the last
                    // layer visited, KL - 1; otherwise qLr adds up every class over every layer.
                    for (k = nLayers - 1; k >= cell.KL - 1; k--)
                    {
                        dz += vel[0][cell.ID - 1][k] * dy * dz2[k] * depth;
                        if (par.ID != Parameters.VelFlow && par.ID != Parameters.VelVec)
                        {
                            if (clsIdx >= 0 && clsIdx < par.Classes)
                            {
                                qLr = val[clsIdx][cell.ID - 1][k];
                            }
                            else
                            {
                                for (j = 0; j < par.Classes; j++)
                                {
                                    qLr += val[j][cell.ID - 1][k];
                                }
                            }
                        }
                    }
                    widthYLr += depth;
                    qTot += dz;
                    qTotAbs += Math.Abs(dz);
                    crsY++;
                    // Negative values are clamped to 0 before weighting. vNrmlLr sums value times
                    // signed flow, and vNrmlLrTotAbs sums value times absolute flow, later divided
                    // by the total absolute flow. Example: flows 2 and -1 with values 5 and 3 give
                    // (10 + 3) / 3, about 4.33.
                    if (qLr < 0) qLr = 0;
                    vNrmlLr += qLr * dz;
                    vNrmlLrTotAbs += qLr * Math.Abs(dz);
                    qLrTotAbs += Math.Abs(dz);
                }
                // Averages are taken only when the pass met a segment, so an empty transect does
                // not divide by zero.
                if (crsY > 0)
                {
                    widthYLr /= crsY;
                    if (qLrTotAbs > 0)
                        vNrmlLrTotAbs /= qLrTotAbs;
                }

                // Second pass, with the same scheme as the first, using vel[1], a DX-based width
                // and the south neighbour to decide whether a cell recomputes its values.
                // qLrTotAbs is reset so it holds only this pass's absolute flow.
                qLrTotAbs = 0;
                foreach (var seg in m_segments)
                {
                    id = seg.CellId;
                    Cell cell = m_model.Grid.Cells[id];
                    isMinX = true;
                    foreach (var seg2 in m_segments)
                    {
                        if (m_model.Grid.Cells[seg2.CellId] == cell.South)
                        {
                            isMinX = false;
                            break;
                        }
                    }
                    if (isMinX)
                    {
                        depth = depths[cell.ID - 1];
                        width = cell.DX;
                        for (k = 0; k < nLayers; k++)
                        {
                            dz2[k] = m_model.Grid.DZCK(id, k, 1);
                        }
                        if (cell.South != null && cell.West != null)
                        {
                            Cell cellX = cell.West;
                            Cell cellY = cell.South;
                            // width0 and width1 are both the mean DX of the cell and its south
                            // neighbour, and hy is their mean DY.
                            double width0 = 0.5 * (cell.DX + cellY.DX);
                            double width1 = 0.5 * (cell.DX + cellY.DX);
                            double hy = 0.5 * (cell.DY + cellY.DY);
                            double vol = cell.DX * cell.DY;
                            double volNgh = cellY.DX * cellY.DY;
                            double crsArea = width1 * hy;
                            for (k = 0; k < nLayers; k++)
                            {
                                dz2[k] = m_model.Grid.DZCK(cell.ID - 1, k, 1);
                            }
                            if (cellY.KL == cell.KL)
                            {
                                depth = 0.5 * (vol * depth + volNgh * depths[cellY.ID - 1]) / crsArea;
                            }
                            else if (cellY.KL > cell.KL)
                            {
                                double cross1 = depths[cell.ID - 1] * m_model.Grid.DZCK(cell.ID - 1, cellY.KL - 1, 1);
                                double cross2 = depths[cellY.ID - 1] * (1 + m_model.Grid.DZCK(cell.ID - 1, cellY.KL - 1, 1) * 0.1);
                                depth = 0.5 * cross1;
                                depth = Math.Max(depth, cross2);

                                double zSum2 = 0;
                                dz2 = new double[nLayers];
                                for (k = cellY.KL - 1; k < nLayers; k++)
                                {
                                    dz2[k] = m_model.Grid.DZCK(cell.ID - 1, k, 1);
                                    zSum2 += dz2[k];
                                }
                                if (zSum2 > 0)
                                {
                                    for (k = cellY.KL - 1; k < nLayers; k++)
                                    {
                                        dz2[k] /= zSum2;
                                    }
                                }
                            }
                            else if (cellY.KL < cell.KL)
                            {
                                double cross1 = depths[cellY.ID - 1] * m_model.Grid.DZCK(cellY.ID - 1, cell.KL - 1, 1);
                                double cross2 = depths[cell.ID - 1] * (1 + m_model.Grid.DZCK(cellY.ID - 1, cell.KL - 1, 1) * 0.1);
                                depth = 0.5 * cross1;
                                depth = Math.Max(depth, cross2);
                            }
                            width = width0;
                        }
                    }
                    dz = 0;
                    qLr = 0;
                    for (k = nLayers - 1; k >= cell.KL - 1; k--)
                    {
                        dz += vel[1][cell.ID - 1][k] * width * dz2[k] * depth;
                        if (par.ID != Parameters.VelFlow && par.ID != Parameters.VelVec)
                        {
                            if (clsIdx >= 0 && clsIdx < par.Classes)
                            {
                                qLr = val[clsIdx][cell.ID - 1][k];
                            }
                            else
                            {
                                for (j = 0; j < par.Classes; j++)
                                {
                                    qLr += val[j][cell.ID - 1][k];
                                }
                            }
                        }
                    }
                    widthXLr += depth;
                    qLrTot += dz;
                    qNrmlAbs += Math.Abs(dz);
                    crsX++;
                    if (qLr < 0) qLr = 0;
                    vNrmlXLr += qLr * dz;
                    vNrmlTotAbs += qLr * Math.Abs(dz);
                    qLrTotAbs += Math.Abs(dz);
                }
                if (crsX > 0)
                {
                    widthXLr /= crsX;
                    if (qLrTotAbs > 0)
                        vNrmlTotAbs /= qLrTotAbs;
                }
                // FluxOpt 0 adds both passes and averages their two mean values; 1 and 2 take the
                // first or the second pass alone.
                if (FluxOpt == 0)
                {
                    q0[i] = (float)(qNrmlAbs + qTotAbs);
                    q1[i] = (float)(vNrmlXLr + vNrmlLr);
                    q2[i] = (float)(vNrmlTotAbs + vNrmlLrTotAbs) / 2;
                }
                else if (FluxOpt == 1)
                {
                    q0[i] = (float)qTotAbs;
                    q1[i] = (float)vNrmlLr;
                    q2[i] = (float)vNrmlLrTotAbs;
                }
                else if (FluxOpt == 2)
                {
                    q0[i] = (float)(qNrmlAbs);
                    q1[i] = (float)(vNrmlXLr);
                    q2[i] = (float)(vNrmlTotAbs);
                }
                else
                {
                    qu0[i] = (float)(qTot);
                    qv0[i] = (float)(qLrTot);
                    quv[i, 0] = (float)(vNrmlLr);
                    quv[i, 1] = (float)(vNrmlLrTotAbs);
                    quv0[i, 0] = (float)(vNrmlXLr);
                    quv0[i, 1] = (float)(vNrmlTotAbs);
                }
            }
            Cursor.Current = Cursors.Default;
            return new float[][] { q0, q1, q2 };
        }

        /// <summary>
        /// For each time step, reads water depth, velocity and parameter values only for the
        /// transect cells and sums the per-layer flow through each segment. Returns y (flow times
        /// parameter value), w0 (mean water surface over the segments) and q0 (total flow), with
        /// one entry per step. Each output is opened only if it was closed and is closed again
        /// afterwards, so its open state is the same on return.
        /// </summary>
        public float[][] GetTimeSeries(Parameters parId, double[] times, int timeStartIdx, int timeEndIdx, int clsIdx = -1, IProgress<int> progress = null)
        {
            Cursor.Current = Cursors.WaitCursor;
            int i, j, k;
            int nCnt = m_model.Grid.LC;
            int dimLen = timeEndIdx - timeStartIdx + 1;
            int nLayers = m_model.Grid.KC;
            int id;

            // nLocs lists the segment cells in segment order; the arrays read with it are indexed
            // by seg_id, the segment's position in m_segments.
            int[] nLocs = GetReadCells(nCnt);
            float[][][] val = null;
            float[][][] vel = null;
            OutputWC outWC = null;
            OutputWQ outWQ = null;
            OutputWS ows = m_model.Results.OutputWS;
            OutputVel ovel = m_model.Results.OutputVel;
            // Records which outputs were already open: 0 OutputWS, 1 OutputVel, 2 OutputWC, 3
            // OutputWQ. Only those opened here are closed at the end.
            bool[] isOpen = new bool[4];
            isOpen[0] = ows.IsOpened;
            isOpen[1] = ovel.IsOpened;
            if (!isOpen[0])
            {
                ows.Open(false);
            }
            if (!isOpen[1])
            {
                ovel.Open(false);
            }
            Parameter.Parameter par = m_model.GetParameter(parId);
            if (par.Output is OutputWC)
            {
                outWC = m_model.Results.OutputWC;
                isOpen[2] = outWC.IsOpened;
                if (!isOpen[2])
                {
                    outWC.Open(false);
                }
            }
            else if (par.Output is OutputWQ)
            {
                outWQ = m_model.Results.OutputWQ;
                isOpen[3] = outWQ.IsOpened;
                if (!isOpen[3])
                {
                    outWQ.Open(false);
                }
            }
            float w, dzLayer, q;
            float[] y = new float[dimLen];
            float[] w0 = new float[dimLen];
            float[] q0 = new float[dimLen];

            // Cleared first so that an escape left over from an earlier run does not stop this one
            // at once.
            Utilities.isEscape = false;
            for (i = 0; i < dimLen; i++)
            {
                if (progress != null)
                {
                    progress.Report(100 * i / dimLen);
                }
                // On cancel, the arrays are cut to the i steps already done, so callers must go by
                // the returned lengths rather than the requested range.
                if (Utilities.AskToESC("Do you want to cancel?") || Utilities.isEscape)
                {
                    dimLen = i;
                    ArrayResize.Resize1D(ref y, dimLen);
                    ArrayResize.Resize1D(ref w0, dimLen);
                    ArrayResize.Resize1D(ref q0, dimLen);
                    break;
                }
                float[] waterDepth = ows.ReadCellData(timeStartIdx + i, nLocs);
                vel = ovel.GetVelocityField(m_model.Grid, timeStartIdx + i, nLocs);
                val = par.GetCellValues(times[timeStartIdx + i], timeStartIdx + i, nLocs);
                w0[i] = 0;
                q0[i] = 0;
                y[i] = 0;
                // If depth or velocity data is missing for a step, that step's entries stay 0.
                if (waterDepth != null && vel != null)
                {
                    int seg_id = 0;
                    foreach ( var seg in m_segments )
                    {
                        id = seg.CellId;
                        Cell cell = m_model.Grid.Cells[id];
                        w = waterDepth[seg_id];
                        // w0 adds bottom elevation plus water depth for each segment and is
                        // divided by the segment count after the loop.
                        w0[i] += cell.BELV + w;
                        // Layers run upward from the cell's bottom layer KL - 1. DZCK is given the
                        // water depth w here, and TransectSegment.Flux combines the three velocity
                        // components with dzLayer to give q.
                        for (k = cell.KL - 1; k < nLayers; k++)
                        {
                            dzLayer = m_model.Grid.DZCK(id, k, w);
                            q = (float)seg.Flux(vel[0][seg_id][k], vel[1][seg_id][k], vel[2][seg_id][k], dzLayer, FluxType.Total);
                            q0[i] += q;
                            // f is 1 for velocity and flow parameters, so y then equals q0.
                            // Otherwise f is the chosen class value, or the sum of all classes
                            // when clsIdx is out of range, as with the default -1.
                            float f = 1;
                            if (par.ID != Parameters.VelFlow && par.ID != Parameters.VelVec)
                            {
                                if (clsIdx >= 0 && clsIdx < par.Classes)
                                {
                                    f = val[clsIdx][seg_id][k];
                                }
                                else
                                {
                                    f = 0;
                                    for (j = 0; j < par.Classes; j++)
                                    {
                                        f += val[j][seg_id][k];
                                    }
                                }
                            }
                            y[i] += q * f;
                        }
                        seg_id++;
                    }
                    w0[i] /= m_segments.Count;
                }
            }
            if (!isOpen[1])
            {
                ovel.Close();
            }
            if (!isOpen[0])
            {
                ows.Close();
            }
            if (outWC != null && !isOpen[2])
            {
                outWC.Close();
            }
            if (outWQ != null && !isOpen[3])
            {
                outWQ.Close();
            }

            Cursor.Current = Cursors.Default;
            return new float[][] { y, w0, q0 };
        }

        /// <summary>
        /// Collects the segment cell ids that fall in [0, cellCnt), keeping segment order and
        /// dropping the rest, then trims the array to the number kept. Example: ids 4, 9 and 12
        /// with cellCnt 10 give [4, 9].
        /// </summary>
        public int[] GetReadCells(int cellCnt)
        {
            int id;
            int[] nLocs = new int[m_segments.Count];
            int k = 0;
            foreach (var seg in m_segments)
            {
                id = seg.CellId;
                if (id >= 0 && id < cellCnt)
                {
                    nLocs[k] = seg.CellId;
                    k++;
                }
            }
            ArrayResize.Resize1D(ref nLocs, k);
            return nLocs;

        }

        #endregion
    }
}
