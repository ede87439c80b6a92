/*
 * Holds a model's structured grid. A two-dimensional map takes each column and row to a 1-based
 * cell number, and that number points into a list of Cell objects. The grid also carries layer
 * fractions and grid-wide options. Per-cell properties are collected into flat arrays ordered by
 * cell number, and derived values are computed from them, such as layer mid levels, cell
 * orientation, orthogonality and stable time steps. Adding or deleting cells rebuilds the map and
 * renumbers the cells row by row. It also records each cell's former list index in CellIndices,
 * and the UpdateCellArray overloads use that record to reorder other per-cell arrays. Domain
 * decomposition gives each cell a domain number, derived from block widths and heights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Grid is the structured grid system
    /// </summary>
    public partial class Grid // class is split to manage topics within different source files
    {
        #region Variables

        protected int m_ColCnt; // number of columns
        protected int m_RowCnt; // number of rows
        protected int m_CelCnt; // active cell count
        protected int m_LyrCnt = 1; // number of layers
        protected int m_MskCnt; // number of masks

        /// <summary>
        /// Entries are 1-based cell numbers L, and the matching cell sits at m_Cells[L-1]; the map
        /// is indexed [column-1, row-1]. Zero or negative entries mark positions with no cell.
        /// AddCell and DeleteCells write -9 for such positions, while RemoveAt writes -1.
        /// </summary>
        protected int[,] m_CellMap; // index-pointers to Cells

        /// <summary>
        /// Ordered so that cell number L is at index L-1. AddCell and DeleteCells replace the whole
        /// list whenever they renumber.
        /// </summary>
        protected List<Cell> m_Cells = new List<Cell>(); // list of cells

        protected bool m_FlipI = true; // i orientation is left-to-right
        protected bool m_FlipJ = true; // j orientation is left-to-right

        // CVG
        protected int m_blocks = 0;
        /// <summary>
        /// Both pairs start at opposite extremes, so the first min or max comparison against a real
        /// index replaces them. Until then IMin is greater than IMax.
        /// </summary>
        protected int m_iMin = int.MaxValue, m_iMax = int.MinValue;
        protected int m_jMin = int.MaxValue, m_jMax = int.MinValue;

        public int LVC;
        public int ISCO = 1;
        public int NDM = 1;
        public int LDM;
        public int ISMASK;
        public int NBLOCKED;
        public int ISPGNS;
        /// <summary>
        /// Layer thickness fractions, listed from the bottom layer up. The single entry 1 matches
        /// the default of one layer, and the KC setter rebuilds the array whenever the layer count
        /// changes.
        /// </summary>
        public float[] DZC = new float[] { 1f };
        public int IGRIDH;
        public int INESTH;
        public int IGRIDV;
        public int MINKV = 2;
        public int ISHOUSATONIC;
        public List<NorthSouthConnector> NS = new List<NorthSouthConnector>();
        public List<EastWestConnector> EW = new List<EastWestConnector>();
        public bool IsTriangularCells;
        public Model Model;
        public Decomposition Decomp;
        public double Xmin;
        public double Xmax;
        public double Ymin;
        public double Ymax;
        public double[,] Stats;
        public bool IsReady;
        public int SGZMin;
        public float SGZThick;
        public double SGZHPDelta;
        public float GridXcc;
        public float GridYcc;
        public float GridXOff;
        public float GridYOff;
        public float GridRotate;
        public bool IsGridRotate;
        public bool IsGridCentroid;
        public bool IsCellMapChanged;
        public List<int> CellIndices;
        public int optGVC = 1;
        public int KSig;
        public List<GridBlock> Blocks = new List<GridBlock>();
        public int VertexCount;
        public int[,] VertexMap;
        public int[] VertexIndex;
        public OpenTK.Vector3[] VertexBed;
        public OpenTK.Vector3[] VertexWSEL;
        private double m_cachedValue = double.NaN;
        #endregion

        #region Properties
        public int[,] CellMap {
            get { return m_CellMap; }
            set { m_CellMap = value; }
        } // CellMap

        public int MaskCount {
            get {
                // Each read first calls UpdateMasks, so the returned count is refreshed on every
                // access rather than read from storage.
                UpdateMasks();
                return m_MskCnt;
            }
        } // MaskCount

        public int MapNSCount {
            get {
                return this.NS.Count;
            }
        }

        public int MapEWCount {
            get {
                return this.EW.Count;
            }
        }

        public int IMin {
            get { return m_iMin; }
        }

        public int IMax {
            get { return m_iMax; }
        }

        public int JMin {
            get { return m_jMin; }
        }

        public int JMax {
            get { return m_jMax; }
        }

        public int NumBlocks {
            get { return m_blocks; }
        }

        #endregion

        /// <summary>
        /// Event: Cell Map changed
        /// </summary>
        public event EventHandler<CellMapEventArgs> OnCellMapChanged;

        #region Constructors

        /// <summary>
        /// Creates a grid (CellMap) for the cells 
        /// </summary>
        public Grid(Model model) {
            // Setting KC to 1 below matches the starting layer count of 1. The setter therefore
            // returns early and touches neither Model nor DZC.
            this.Model = model;

            // initialize the structure
            m_ColCnt = 0; m_RowCnt = 0; m_CelCnt = 0; this.KC = 1;

            // The decomposition is given this grid. Only this constructor creates it, so the
            // domain methods rely on this constructor.
            Decomp = new Decomposition(this);
        } // Constructor

        /// <summary>
        /// Creates a grid (CellMap) for the cells 
        /// </summary>
        public Grid(int ColCnt, int RowCnt) {
            // initialize the structure
            m_ColCnt = ColCnt; m_RowCnt = RowCnt; m_CelCnt = 0; this.KC = 1;
            // This constructor assigns neither Model nor Decomp. Members that dereference them
            // will throw until they are set, for example a KC change to any value other than 1,
            // AddCell, DeleteCells and the domain methods.
            ArrayResize.Resize2D(ref m_CellMap, m_ColCnt, m_RowCnt);
        } // Constructor
        #endregion

        /// <summary>
        /// Number of grid columns (i-cells)
        /// </summary>
        public int IC {
            get { return m_ColCnt; }
            set {
                // An unchanged value returns early, which avoids resizing the map for nothing.
                if (this.m_ColCnt == value) {
                    return;
                }
                this.m_ColCnt = value;
                // Only the map is resized to IC by JC. The cells and their stored Col and Row
                // values are left as they are.
                ArrayResize.Resize2D(ref m_CellMap, m_ColCnt, m_RowCnt);
            }
        }

        /// <summary>
        /// Number of grid rows (j-cells)
        /// </summary>
        public int JC {
            get { return m_RowCnt; }
            set {
                if (this.m_RowCnt == value) {
                    return;
                }
                // Same rule as IC: the map is resized, and the cells are left alone.
                this.m_RowCnt = value;
                ArrayResize.Resize2D(ref m_CellMap, m_ColCnt, m_RowCnt);
            }
        }

        /// <summary>
        /// Number of active cells
        /// Set to resize the array
        /// </summary>
        public int LC {
            get { return m_CelCnt; }
            set {
                if (m_CelCnt == value) {
                    return;
                }
                // A new active cell count only resizes the map, at its current dimensions. The
                // cell list is neither grown nor shrunk here.
                m_CelCnt = value;
                // when LC is added, we have to update the CellMap
                ArrayResize.Resize2D(ref m_CellMap, m_ColCnt, m_RowCnt);
            }
        }

        /// <summary>
        /// Number of vertical layers
        /// </summary>
        public int KC {
            get { return m_LyrCnt; }
            set {
                if (m_LyrCnt == value) {
                    return;
                }
                m_LyrCnt = value;
                DZC = new float[m_LyrCnt];
                if (m_LyrCnt > 0) {
                    // Every layer gets an equal share of the depth. For example, KC=4 gives 0.25
                    // for each layer.
                    float dz = 1f / m_LyrCnt;
                    for (int ki = 0; ki < m_LyrCnt; ki++) {
                        DZC[ki] = dz;
                    }
                    // The top layer absorbs any float rounding so that the fractions sum to 1.
                    // With KC=3 each entry is 1f/3, and the last entry also gains 1 minus three
                    // times that value.
                    DZC[m_LyrCnt - 1] += (1f - DZC[m_LyrCnt - 1] * m_LyrCnt);
                }

                // This runs after DZC is rebuilt, so the model resizes its layered arrays to the
                // new count. The call dereferences Model.
                this.Model.ResizeWCLayers();
            }
        }

        /// <summary>
        /// Returns the stored Domain of each cell in cell-number order. If the decomposition has no
        /// widths or heights, every entry stays 0.
        /// </summary>
        public float[] MPI_SubDomain() {
            float[] vals = new float[this.LC];
            if (Decomp.Widths == null || Decomp.Heights == null) {
                return vals;
            }
            for (int i = 0; i < this.LC; i++) {
                Cell cl = this.Cells[i];
                vals[i] = cl.Domain;
            }
            return vals;
        }

        /// <summary>
        /// Walks the decomposition blocks band by band, adding 1 to Val for each block visited. It
        /// returns that running count for the first block whose row test and column test both match
        /// the cell. A match in band jm and column im therefore yields jm*NXMPI + im + 1. The
        /// result is NaN when no decomposition exists or no block matches.
        /// </summary>
        float CellDomainIndex(Cell cell) {
            float Val = 0.0f;
            bool isnew = false;
            bool isgood = false;
            if (Decomp.Widths == null || Decomp.Heights == null) {
                return float.NaN;
            }
            int[] ICWsL = Decomp.Widths.ToArray();
            int[] JCHsL = Decomp.Heights.ToArray();
            int NXMPI = ICWsL.Length; // numDomainX
            int NYMPI = JCHsL.Length; // numDomainY

            int j2 = 0;
            int i2 = 0;
            for (int jm = 0; jm < NYMPI; jm++) {
                // Running end row of the current band, clipped to JC so that oversized heights
                // cannot reach past the grid.
                j2 += JCHsL[jm];
                if (j2 > this.JC) {
                    j2 = JC;
                }

                // After the first band, the cell's Row must be at most the running end and greater
                // than the previous band's own height entry.
                isnew = (jm == 0) && (cell.Row <= j2)
                        || ((jm > 0) && (cell.Row <= j2) && (cell.Row > JCHsL[jm - 1]));

                i2 = 0;
                for (int im = 0; im < NXMPI; im++) {
                    Val += 1.0f;
                    // Column ends accumulate the same way and are clipped to IC. The column test
                    // then mirrors the row test.
                    i2 += ICWsL[im];
                    if (i2 > this.IC) {
                        i2 = this.IC;
                    }

                    isgood = (im == 0) && (cell.Col <= i2)
                             || ((im > 0) && (cell.Col <= i2) && (cell.Col > ICWsL[im - 1]));

                    if (isnew && isgood) {
                        return Val;
                    }
                }
            }
            return float.NaN;
        }

        /// <summary>
        /// check if a point (x,y) is inside the grid
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public bool isInside(double x, double y) {
            // loop for all cells
            foreach (Cell c in Cells) {
                // Scans every cell in the list, inactive ones included, and stops at the first
                // cell that contains the point.
                if (c.Contains(x, y, false)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Update CellMap to match selected diomain decomposition
        /// </summary>
        /// <param name="hcuts"></param>
        /// <param name="vcuts"></param>
        public int[] UpdateCellDomainIndex(int[] hcuts, int[] vcuts) {
            // two cases - selected horizontal (hcuts) counts or vertical (vcuts) counts
            //             are null
            if (hcuts == null || vcuts == null) {
                // If either cut array is missing there is no decomposition to apply, and the
                // caller receives null instead of counts.
                return null;
            }
            // number of domains in the selected decomposition
            int numdomainx = hcuts.Length;
            // hcuts gives block widths in columns and vcuts gives block heights in rows. The
            // result has one slot per block, filled band by band with columns inner.
            int numdomainy = vcuts.Length;

            // array to return - cell counts per domain
            int[] ncellbydomain = new int[numdomainx * numdomainy];

            // counters
            int idom = 0; // domain index
            // idomcells is the domain number written into cells. It advances for every block and
            // steps back for a block with no cells, so only non-empty blocks consume numbers.
            int idomcells = 0; // domain counter

            int jdomstart = 0;
            int idomstart = 0, ilevel = 0;
            int jdomend = 0;
            for (int j = 0; j < numdomainy; j++) {
                // The band's end row accumulates the heights and is clipped to JC. With vcuts
                // {3,5} and JC=6 the bands cover map rows 0-2 and 3-5.
                jdomend += vcuts[j];
                if (jdomend > this.JC) {
                    jdomend = this.JC;
                }

                // Each new band starts again at the left edge of the map.
                ilevel = idomstart = 0;
                for (int i = 0; i < numdomainx; i++) {
                    idomcells++;
                    ilevel += hcuts[i];
                    if (ilevel > this.IC) {
                        ilevel = this.IC;
                    }

                    int nitersonethreadSkalor = 0;

                    for (int jc = jdomstart; jc < jdomend; jc++) {
                        for (int ic = idomstart; ic < ilevel; ic++) {
                            int idcell = m_CellMap[ic, jc];
                            // Only entries holding a valid cell number, from 1 to LC, are labelled
                            // and counted. Empty positions are skipped.
                            if ((idcell > 0) && (idcell <= m_CelCnt)) {
                                m_Cells[idcell - 1].Domain = idomcells;
                                nitersonethreadSkalor++;
                            }
                        }
                    }
                    idomstart = ilevel;

                    // Counts are stored for every block, including empty ones, even though empty
                    // blocks get no domain number. Example: hcuts {2,2} and vcuts {3}, where the
                    // first block has no cells and the second has 5. The result is {0,5}, and the
                    // cells of the second block get Domain 1.
                    ncellbydomain[idom++] = nitersonethreadSkalor;
                    if (nitersonethreadSkalor == 0) {
                        idomcells--;
                    }
                }
                // The next band begins at the row where this band ended.
                jdomstart = jdomend;
            }
            return ncellbydomain;
        }

        /// <summary>
        /// Cells - List of Cells
        /// </summary>
        public List<Cell> Cells {
            get { return m_Cells; }
        }

        /// <summary>
        /// Grid width (m)
        /// </summary>
        public double Width {
            get { return this.Xmax - this.Xmin; }
        }

        /// <summary>
        /// Grid height (m)
        /// </summary>
        public double Height {
            get { return this.Ymax - this.Ymin; }
        }

        /// <summary>
        /// Grid area (m^2)
        /// </summary>
        public double Area {
            // Only active cells are counted, each contributing DX*DY.
            get { return m_Cells.Where(t => t.IsActive).Sum(tt => tt.DX * tt.DY); }
        }

        /// <summary>
        /// Minimum Bottom Elevation
        /// </summary>
        public double Zmin {
            get {
                if (Stats == null) {
                    // Stats is filled lazily by GridStatistics on first use, and later reads reuse
                    // the filled table.
                    GridStatistics();
                }
                // Bottom-elevation minimum read from Stats row 2, column 1. Zmax below reads
                // column 2 of the same row.
                return Stats[2, 1];
            }
        }

        /// <summary>
        /// Maximum Bottom Elevation
        /// </summary>
        public double Zmax {
            get {
                if (Stats == null) {
                    GridStatistics();
                }
                return Stats[2, 2];
            }
        }

        /// <summary>
        /// Grid Centroid (m)
        /// </summary>
        public Point3D Centroid {
            get {
                // Centre of the bounding rectangle at elevation 0, not an area-weighted average of
                // the cells.
                return new Point3D(0.5 * (Xmin + Xmax), 0.5 * (Ymin + Ymax), 0.0);
            }
        }

        /// <summary>
        /// Grid extents rectangle
        /// </summary>
        public RectangleF GridRect {
            get {
                return new RectangleF((float)Xmin, (float)Ymin, (float)(Xmax - Xmin), (float)(Ymax - Ymin));
            }
        }

        /// <summary>
        /// SGZ Bottom layer index
        /// </summary>
        public float[] SGZBottom {
            get {
                // One entry per cell number, holding the cell's KL, its lowest active layer
                // counted from 1.
                float[] sgzb = new float[m_CelCnt];
                for (int i = 0; i < m_CelCnt; i++) {
                    sgzb[i] = m_Cells[i].KL;
                }
                return sgzb;
            }
        }

        /// <summary>
        /// SGZ Top layer index
        /// </summary>
        public float[] SGZLayers {
            get {
                float[] sgzl = new float[m_CelCnt];
                for (int i = 0; i < m_CelCnt; i++) {
                    // Number of active layers from KL up to KC. For example, KC=10 and KL=4 give
                    // 7.
                    sgzl[i] = this.KC - m_Cells[i].KL + 1;
                }
                return sgzl;
            }
        }

        /// <summary>
        /// GVC layer
        /// </summary>
        public float[] GVCLayers {
            get {
                // If optGVC is anything other than 1, 2 or 3, every entry is left at 0.
                float[] gvcl = new float[m_CelCnt];
                // USE WATER COLUMN
                if (this.optGVC == 1) {
                    for (int i = 0; i < m_CelCnt; i++) {
                        gvcl[i] = this.KC - m_Cells[i].KL + 1;
                    }
                }
                // USE SET VALUES
                else if (this.optGVC == 2) {
                    for (int i = 0; i < m_CelCnt; i++) {
                        gvcl[i] = m_Cells[i].iGVC;
                    }
                }
                // Combine
                else if (this.optGVC == 3) {
                    for (int i = 0; i < m_CelCnt; i++) {
                        if (m_Cells[i].iGVC == 2) {
                            // Cells with iGVC 2 use the layers from KSig up to KC. For example,
                            // KC=10 and KSig=3 give 8.
                            gvcl[i] = this.KC - this.KSig + 1;
                        }
                        else if (m_Cells[i].iGVC == 1) {
                            MessageBox.Show("iGVC == 1");
                        }
                        else {
                            // Any iGVC other than 1 or 2 gets KC+1.
                            gvcl[i] = this.KC + 1;
                        }
                    }
                }
                return gvcl;
            }
        }

        /// <summary>
        /// Vector of all bottom elevations
        /// </summary>
        public float[] BottomElevation {
            get {
                float[] bv = new float[m_CelCnt];
                for (int i = 0; i < m_CelCnt; i++) {
                    bv[i] = m_Cells[i].BELV;
                }
                return bv;
            }
        }

        /// <summary>
        /// Vector of all cell depths
        /// </summary>
        public float[] WaterDepth {
            get {
                float[] wd = new float[m_CelCnt];
                for (int i = 0; i < m_CelCnt; i++) {
                    wd[i] = m_Cells[i].Depth;
                }
                return wd;
            }
        }

        /// <summary>
        /// Vector of all cell surface elevations
        /// </summary>
        public float[] SurfaceElevation {
            get {
                float[] wd = new float[m_CelCnt];
                for (int i = 0; i < m_CelCnt; i++) {
                    wd[i] = m_Cells[i].SurfaceElevation;
                }
                return wd;
            }
        }

        /// <summary>
        /// Returns, for each cell, the elevation at the middle of every layer. Callers may pass
        /// their own depth and bottom arrays, indexed like the cells, in place of the cells'
        /// current values.
        /// </summary>
        public float[][] LayerMidLevel(float[] depth = null, float[] bottom = null) {
            if (depth == null) {
                depth = this.WaterDepth;
            }
            if (bottom == null) {
                bottom = this.BottomElevation;
            }

            float[][] midLevels = new float[m_CelCnt][];
            for (int idx = 0; idx < m_CelCnt; idx++) {
                Cell c = m_Cells[idx];
                // A cell's own layer fractions, when present, take precedence over the grid-wide
                // DZC.
                float[] dzc = c.DZC == null ? DZC : c.DZC;
                float bottomElevation = bottom[idx];
                float d = 0;
                midLevels[idx] = new float[m_LyrCnt];
                // Layers below KL are inactive, so they are marked NaN.
                for (int j = 0; j < c.KL - 1; j++) {
                    midLevels[idx][j] = float.NaN;
                }
                // Each active layer sits on top of the previous one. With depth 4, fractions {0.5,
                // 0.5}, KL=1 and bottom -10, the first layer is 2 thick with its middle at -9. The
                // running bottom becomes -8, and the second middle is -7.
                for (int k = c.KL - 1; k < m_LyrCnt; k++) {
                    d = dzc[k] * depth[idx];
                    midLevels[idx][k] = bottomElevation + 0.5f * d;
                    bottomElevation += d;
                }
            }
            return midLevels;
        }

        /// <summary>
        /// Vector of all cell Roughness
        /// </summary>
        public float[] Roughness {
            get {
                float[] r = new float[m_CelCnt];
                for (int i = 0; i < m_CelCnt; i++) {
                    r[i] = m_Cells[i].Rough;
                }
                return r;
            }
        }

        /// <summary>
        /// Vector of all cell angles (degrees from East)
        /// </summary>
        public float[] CellAngle {
            get {
                double a, b, c;
                float[] r = new float[m_CelCnt];
                for (int i = 0; i < m_CelCnt; i++) {
                    // a is the angle of the cell's U axis from its east and north components. b is
                    // the angle of the V axis rotated back by 90 degrees. Both are in radians, and
                    // their average gives the cell's orientation.
                    a = Math.Atan2(m_Cells[i].CUN, m_Cells[i].CUE);
                    b = Math.Atan2(-m_Cells[i].CVE, m_Cells[i].CVN);
                    c = (float)(0.5 * (a + b));
                    // When the two angles straddle the ±180 degree cut, their plain average points
                    // the opposite way, so π is added. For example, a=170° and b=-170° average to
                    // 0 and become 180.
                    if (Math.Sign(a) != Math.Sign(b) && Math.Abs(a) > 90.0 * (Math.PI / 180.0)) {
                        c += Math.PI;
                    }
                    r[i] = (float)(c * 180.0 / Math.PI);
                }
                return r;
            }
        }

        /// <summary>
        /// Vector of all cells angles from orthoganality (180 - full orthogonality, 90+ - very bad)
        /// </summary>
        public float[] OrthogonalDeviation {
            get {
                double s1, s2, s12, t1, t2, t12, tpq, ao_deg;
                Cell c;
                float[] r = new float[m_CelCnt];
                for (int i = 0; i < m_CelCnt; i++) {
                    r[i] = float.NaN;
                }
                for (int i = 0; i < m_CelCnt; i++) {
                    c = m_Cells[i];
                    // s is the mean of the edges from corner 1 to corner 2 and from corner 0 to
                    // corner 3. t is the mean of the edges from corner 3 to corner 2 and from
                    // corner 0 to corner 1. Together they give the cell's two axis directions.
                    double s1x = 0.5 * (c.X[2] - c.X[1] + c.X[3] - c.X[0]);
                    s1 = 0.5 * (c.Y[2] - c.Y[1] + c.Y[3] - c.Y[0]);

                    t1 = 0.5 * (c.X[2] - c.X[3] + c.X[1] - c.X[0]);
                    t2 = 0.5 * (c.Y[2] - c.Y[3] + c.Y[1] - c.Y[0]);

                    s2 = s1x * s1x + s1 * s1;
                    t12 = t1 * t1 + t2 * t2;
                    tpq = s1x * t1 + s1 * t2;
                    // An axis of zero length would divide by zero, so ao_deg is set to 0, which
                    // makes the result 90.
                    if (s2 == 0.0 || t12 == 0.0) {
                        ao_deg = 0.0;
                    }
                    else {
                        // Angle between the two axes, from their dot product. Perpendicular axes
                        // give 90 and therefore a result of 0, so the value is the departure from
                        // a right angle in degrees.
                        ao_deg = Math.Acos(tpq / Math.Sqrt(s2 * t12)) * 180.0 / Math.PI;
                    }
                    r[i] = (float)(90.0 - ao_deg);
                    if (r[i] < -180.0f) {
                        r[i] += 180.0f;
                    }
                    if (r[i] > 180.0f) {
                        r[i] -= 180.0f;
                    }
                }
                return r;
            }
        }

        /// <summary>
        /// Array of minimum timesteps to satisfy the Courant–Friedrichs–Lewy condition
        /// </summary>
        public float[] CFL {
            get {
                double gravity = 9.81f;
                float[] dt = new float[m_CelCnt];
                for (int i = 0; i < m_CelCnt; i++) {
                    if (m_Cells[i].Depth > 0.0) {
                        // Time step = 1 / (2·sqrt(g·h) · sqrt(1/DX² + 1/DY²)). For depth 10 and
                        // DX=DY=100, a≈19.81 and 1/sqrt(0.0002)≈70.71, so dt≈3.57 s. Dry cells,
                        // with depth 0 or less, keep 0.
                        double a = 2.0 * Math.Sqrt(gravity * m_Cells[i].Depth);
                        double b = 1.0 / Math.Sqrt(1f / (m_Cells[i].DX * m_Cells[i].DX) + 1f / (m_Cells[i].DY * m_Cells[i].DY)) / a;
                        dt[i] = (float)b;
                    }
                }
                return dt;
            }
        }

        /// <summary>
        /// Minimum timestep to satisfy the Courant–Friedrichs–Lewy condition
        /// </summary>
        public double CFL_Min {
            get {
                // Same formula as CFL, but with gravity 9.8071. If no cell has positive depth, the
                // result stays double.MaxValue.
                double cflg = 9.8071;
                double cfl = double.MaxValue;
                for (int i = 0; i < m_CelCnt; i++) {
                    if (m_Cells[i].Depth > 0.0) {
                        double a = 2.0 * Math.Sqrt(cflg * m_Cells[i].Depth);
                        double b = 1.0 / Math.Sqrt(1f / (m_Cells[i].DX * m_Cells[i].DX) + 1f / (m_Cells[i].DY * m_Cells[i].DY)) / a;
                        if (b < cfl) {
                            cfl = b;
                        }
                    }
                }
                return cfl;
            }
        }

        /// <summary>
        /// Vector of all cells and vegetation (model-dependent)
        /// </summary>
        public float[] Veg {
            get {
                float[] v = new float[m_CelCnt];
                for (int i = 0; i < m_CelCnt; i++) {
                    v[i] = m_Cells[i].Veg;
                }
                return v;
            }
        }

        public long NumberOfActiveCells() {
            long cnt = 0;
            // Cells switched off by RemoveAt stay in the list until DeleteCells runs, but they are
            // not counted here.
            foreach (Cell c in m_Cells) {
                if (c.IsActive) {
                    cnt += 1;
                }
            }
            return cnt;
        }

        /// <summary>
        /// Returns the column index for an cell index (L)
        /// </summary>
        /// <param name="L">Cell index (L)</param>
        /// <returns>Column</returns>
        public int Ind2SubI(int L) {
            // Cell numbers are 1-based. Any L outside 1..LC gives -1, and Ind2SubJ below follows
            // the same rule.
            if (L > 0 && L <= m_CelCnt) {
                return m_Cells[L - 1].Col;
            }
            return -1;
        }

        /// <summary>
        /// Returns the row index for an cell index (L)
        /// </summary>
        /// <param name="L">Cell index (L)</param>
        /// <returns>Row</returns>
        public int Ind2SubJ(int L) {
            if (L > 0 && L <= m_CelCnt) {
                return m_Cells[L - 1].Row;
            }
            return -1;
        }

        /// <summary>
        /// Returns the cell index (L) at an (i,j) coordinate
        /// </summary>
        /// <param name="i">Column</param>
        /// <param name="j">Row</param>
        /// <returns>Cell index (L)</returns>
        public int Sub2Ind(int i, int j) {
            // Coordinates are 1-based and outside the map give -1. An in-range position without a
            // cell returns its stored non-positive marker instead, so callers must test for a
            // value greater than 0.
            if (i > 0 && i <= m_ColCnt && j > 0 && j <= m_RowCnt) {
                return m_CellMap[i - 1, j - 1];
            }
            return -1;
        }

        /// <summary>
        /// Removes the cell at the specified (i,j) coordinate.
        /// </summary>
        /// <param name="i">Column</param>
        /// <param name="j">Row</param>
        public void RemoveAt(int i, int j) {
            if (i > 0 && i <= m_ColCnt && j > 0 && j <= m_RowCnt) {
                // The cell is only flagged inactive, and its map entry set to -1. The list and LC
                // stay unchanged until DeleteCells, which drops the cell because the map no longer
                // points to it.
                int idx = m_CellMap[i - 1, j - 1];
                if (idx > 0 && idx <= m_CelCnt) {
                    m_Cells[idx - 1].IsActive = false;
                }
                m_CellMap[i - 1, j - 1] = -1;
            }
        }

        /// <summary>
        /// Get the cell from an (i,j) coordinalte
        /// </summary>
        /// <param name="i">Column</param>
        /// <param name="j">Row</param>
        public Cell Cell(int i, int j) {
            // Any exception from the lookup is swallowed. Callers then just see null, as they do
            // for empty or out-of-range positions.
            try {
                int idx = Sub2Ind(i, j);
                if (idx > 0 && idx <= m_CelCnt) {
                    return m_Cells[idx - 1]; // idx = index + 1
                }
            }
            catch (Exception) {
            }
            return null;
        }

        /// <summary>
        /// Get the cell from its cell index (L)
        /// </summary>
        /// <param name="L"></param>
        public Cell Cell(int L) {
            // L is 1-based here, unlike the 0-based L taken by CellLayerVolume and DZCK.
            if (L > 0 && L <= m_CelCnt) {
                return m_Cells[L - 1]; // idx = index + 1
            }
            return null;
        }

        public int[] VelocityCells(int[] cells = null) {
            // Without an input array the method returns null. CA and C1 start at the input length,
            // and C1 grows by one for each neighbour appended.
            int CA = (cells == null) ? LC : cells.Length;

            Cell c;

            int[] varCells = null;
            int C1 = CA;

            if (cells != null) {
                // ensure arrays congruency
                if (CA > cells.Length) {
                    CA = cells.Length;
                }

                varCells = new int[CA];
                for (int n = 0; n < CA; n++) {

                    // Entries of cells are 0-based list indices, not 1-based cell numbers.
                    c = this.Cells[cells[n]];

                    Cell N = c.North;
                    Cell E = c.East;

                    varCells[n] = cells[n];
                    if (N != null) {
                        ++C1;
                        ArrayResize.Resize1D(ref varCells, C1);
                        // A neighbour's 0-based index is appended after the copied inputs.
                        // Example: input {5}, where that cell has a North neighbour numbered 12
                        // and an East neighbour numbered 7. The result is {5, 11, 6}, and
                        // duplicates are possible when neighbours repeat.
                        varCells[C1 - 1] = N.ID - 1;
                    }

                    if (E != null) {
                        ++C1;
                        ArrayResize.Resize1D(ref varCells, C1);
                        varCells[C1 - 1] = E.ID - 1;
                    }
                }
            }
            return varCells;
        }

        /// <summary>
        /// Add Cell at coordinates.
        /// </summary>
        /// <param name="col">Col</param>
        /// <param name="row">Row</param>
        /// <returns>ID of Cell added</returns>
        public int AddCell(int col, int row, ref Cell result) {
            // ret stays -1 unless a new cell is created, and that happens only when the requested
            // position holds no cell. CellIndices is rebuilt here for listeners and for the
            // UpdateCellArray overloads.
            int ret = -1;
            this.IsCellMapChanged = false;
            this.CellIndices = new List<int>();
            result = null;

            bool resize = false;
            int rows = m_RowCnt, cols = m_ColCnt;
            int dr = 0, dc = 0;

            // Near an edge the map gains one row or column. On the low side, existing entries
            // and the new cell's place shift by one so that a border ring stays free.
            if (row < 3) { dr = 1; rows++; resize = true; }
            // When a low test and a high test both hold, as on a map only a few rows or columns
            // wide, the high test resets the shift to 0 while the count still grows by two.
            if (row > m_RowCnt - 2) { dr = 0; rows++; resize = true; }
            if (col < 3) { dc = 1; cols++; resize = true; }
            if (col > m_ColCnt - 2) { dc = 0; cols++; resize = true; }
            // copy CellMap and renumber

            if (resize) {
                // The enlarged map copies each old entry offset by (dc, dr), and positions with no
                // source get -9. For example, row=2 sets dr=1, so old entry [i,j] lands at [i+dc,
                // j+1].
                int[,] CM = new int[cols, rows];
                for (int j = 0; j < rows; j++) {
                    for (int i = 0; i < cols; i++) {
                        int ii = i - dc;
                        int jj = j - dr;
                        if (ii >= 0 && ii < m_ColCnt && jj >= 0 && jj < m_RowCnt) {
                            CM[i, j] = this.m_CellMap[ii, jj];
                        }
                        else {
                            CM[i, j] = -9;
                        }
                    }
                }
                this.m_CellMap = CM;
                this.m_RowCnt = rows;
                this.m_ColCnt = cols;
            }


            // then renumber
            List<Cell> CLS = new List<Cell>();
            int id = 0;
            // Renumbering walks row by row, with columns inner, so cell numbers follow this order.
            // Each kept cell's former 0-based index is appended to CellIndices, and its ID, Row
            // and Col are rewritten.
            for (int j = 0; j < rows; j++) {
                for (int i = 0; i < cols; i++) {
                    int idx = m_CellMap[i, j];
                    if (idx > 0) {
                        id++;
                        this.CellIndices.Add(idx - 1);
                        this.m_CellMap[i, j] = id;
                        Cell c = m_Cells[idx - 1];
                        c.ID = id;
                        c.Row = j + 1;
                        c.Col = i + 1;
                        result = c;
                        CLS.Add(c);
                    }
                    else {
                        // col and row are 1-based positions on the old map, shifted here by the
                        // same offsets. A new QD cell takes the next number, and CellIndices
                        // records -1 for it.
                        if (col + dc == i + 1 && row + dr == j + 1) {
                            this.CellIndices.Add(-1);
                            this.m_CellMap[i, j] = ++id;
                            Cell c = new Cell(this, id, i + 1, j + 1, (int)CellCodes.QD);
                            result = c;
                            CLS.Add(c);
                            ret = id;
                        }
                        else {
                            // Non-cell markers such as -9 are written back unchanged.
                            this.m_CellMap[i, j] = idx;
                        }
                    }
                }
            }
            // The map counts as changed only if it was enlarged or the cell count differs, so an
            // add on an occupied position raises no event.
            this.IsCellMapChanged = resize || (m_CelCnt != id);
            this.m_Cells = CLS;
            this.m_CelCnt = id;

            // The model refreshes its own cell indices before any subscriber is notified.
            this.Model.UpdateCellIndices();

            if (this.IsCellMapChanged && OnCellMapChanged != null) {
                // Subscribers receive the new cell number and the index list, which they can pass
                // on through the UpdateCellArray overloads.
                OnCellMapChanged(this, new CellMapEventArgs(CellMapAction.Add, ret, this.CellIndices));
            }
            return ret;
        }

        /// <summary>
        /// Deletes cells with code NAN
        /// </summary>
        public void DeleteCells() {
            this.IsCellMapChanged = false;
            this.CellIndices = new List<int>();
            List<Cell> CLS = new List<Cell>();
            Cell c = null;
            int id = 0;
            for (int j = 0; j < m_RowCnt; j++) {
                for (int i = 0; i < m_ColCnt; i++) {
                    int idx = m_CellMap[i, j];
                    // Only cells reached through the map survive. A map entry that points at an
                    // inactive cell becomes -9, and cells no map entry points at are dropped.
                    if (idx > 0 && idx <= m_CelCnt) {
                        c = m_Cells[idx - 1];
                        if (c.IsActive) {
                            id++;
                            m_CellMap[i, j] = id;
                            c.ID = id;
                            c.Row = j + 1;
                            c.Col = i + 1;
                            CLS.Add(c);
                            this.CellIndices.Add(idx - 1);
                        }
                        else {
                            m_CellMap[i, j] = -9;
                        }
                    }
                    else {
                        // Non-cell markers, including the -1 left by RemoveAt, are kept as they
                        // are.
                        m_CellMap[i, j] = idx;
                    }
                }
            }
            // Changed only when the count of surviving cells differs from LC.
            this.IsCellMapChanged = (m_CelCnt == id) ? false : true;
            this.m_Cells = CLS;
            this.m_CelCnt = id;

            this.Model.UpdateCellIndices();
            if (this.IsCellMapChanged && OnCellMapChanged != null) {
                OnCellMapChanged(this, new CellMapEventArgs(CellMapAction.Remove, -1, this.CellIndices));
            }
        }


        /// <summary>
        /// Rebuilds each per-cell array in data so that entry i comes from old index
        /// CellIndices[i]; the inner arrays are shared with the old ones, not copied.
        /// </summary>
        public void UpdateCellArray(ref float[][][] data, float value = float.NaN) {
            var cells = this.CellIndices;
            if (cells == null) {
                return;
            }
            if (data == null) {
                return;
            }
            int numCells = cells.Count;
            int numArrays = data.Length;
            float[][][] newarray = new float[numArrays][][];
            for (int jj = 0; jj < numArrays; jj++) {
                newarray[jj] = new float[numCells][];
                for (int i = 0; i < numCells; i++) {
                    int j = cells[i];
                    if (j >= 0 && j < data[jj].Length) {
                        newarray[jj][i] = data[jj][j];
                    }
                    else if (data[jj].Length != 0 && j == -1) {  // new cell
                        int numz = data[jj][0].Length;
                        newarray[jj][i] = new float[numz];
                        for (int k = 0; k < numz; k++) {
                            newarray[jj][i][k] = value;
                        }
                    }

                }
            }
            data = newarray;
        }

        /// <summary>
        /// UD?Delqc,SALTDqc, TEMPDqc
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="value"></param>
        public void UpdateCellArray<T>(ref T[][] data, T value) {
            var cells = this.CellIndices;
            if (cells == null) {
                return;
            }
            if (data == null) {
                return;
            }
            int numCells = cells.Count;
            T[][] newarray = new T[numCells][];
            for (int i = 0; i < numCells; i++) {
                int j = cells[i];
                if (j >= 0 && j < data.Length) {
                    newarray[i] = data[j];
                }
                else if (data.Length != 0) {  // new cell
                    // Unlike the three-level overload, every index outside the old range is
                    // filled, not only -1. The row length is taken from data[0], or from KC when
                    // data[0] is null. Empty input gives null rows.
                    int numz = data[0] != null ? data[0].Length : KC;
                    newarray[i] = new T[numz];
                    for (int k = 0; k < numz; k++) {
                        newarray[i][k] = value;
                    }
                }
            }
            data = newarray;
        }

        /// <summary>
        /// Delacr, Delacc, Hwq
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="value"></param>
        public void UpdateCellArray<T>(ref T[] data, T value) {
            var cells = this.CellIndices;
            if (cells == null) {
                return;
            }
            // Null or empty input is left untouched. Otherwise any index outside the old range,
            // including -1 for a new cell, receives value.
            if (data == null || data.Length == 0) {
                return;
            }
            int numCells = cells.Count;
            T[] newarray = new T[numCells];
            for (int i = 0; i < numCells; i++) {
                int j = cells[i];
                newarray[i] = (j >= 0 && j < data.Length) ? data[j] : value;
            }
            data = newarray;
        }


        /// <summary>
        /// Gets the lat/long at grid position (i,j)
        /// </summary>
        public Annotation Location(int i, int j) {
            // i and j are 1-based, and a position without a cell yields null.
            Cell c = Cell(i, j);
            if (c == null) {
                return null;
            }
            return c.Location();
        } // Location

        /// <summary>
        /// Grid overlay
        /// </summary>
        public EFDC_Layer OverlayLayer(int id) {
            EFDC_Layer ol = new EFDC_Layer(id);
            ol.LineStyle = new Pen(Color.Silver);
            ol.IsVisible = true;
            ol.IsLabeled = false;
            ol.IsMarked = false;
            foreach (Cell c in m_Cells) {
                // Adds one polygon for every cell in the list, whether active or not.
                ol.Objects.Add(c.Polygon());
            }
            return ol;
        }

        /// <summary>
        /// Cell (i,j) code
        /// </summary>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <returns></returns>
        public int Code(int i, int j) {
            // There is no bounds check here. i and j are 1-based, and values outside the map throw
            // an IndexOutOfRangeException.
            int idx = m_CellMap[i - 1, j - 1];
            if (idx > 0 && idx <= m_CelCnt) {
                return m_Cells[idx - 1].Code;
            }
            // Non-cell markers are returned negated: -9 becomes 9, -1 becomes 1 and 0 stays 0.
            return -idx;
        }

        /// <summary>
        /// minimum of Delta_x and Delta_y
        /// </summary>
        /// <returns></returns>
        public float MinDxDy() {
            if (Stats == null) {
                GridStatistics();
            }
            // Smaller of Stats[0,1] and Stats[1,1]. A result of 0 or less is replaced by 1, so
            // callers never receive a non-positive size.
            float diam = (float)Math.Min(Stats[0, 1], Stats[1, 1]);
            if (diam <= 0.0) {
                diam = 1.0f;
            }
            return diam;
        }

        /// <summary>
        /// minimum Bottom Elevation
        /// </summary>
        /// <returns></returns>
        public float MinBottomElevation() {
            if (Stats == null) {
                GridStatistics();
            }
            // Same computation and fallback as MinDxDy: the smaller of Stats[0,1] and Stats[1,1],
            // or 1 when that is not positive.
            float diam = (float)Math.Min(Stats[0, 1], Stats[1, 1]);
            if (diam <= 0.0) {
                diam = 1.0f;
            }
            return diam;
        }

        public double GetMaxDXDY() {
            // Starts at float.MinValue, so an empty grid, or one whose sizes are all 0 or less,
            // returns 1.
            float diam = float.MinValue;
            foreach (var c in this.Cells) {
                diam = Math.Max(diam, c.DX);
                diam = Math.Max(diam, c.DY);
            }
            if (diam <= 0.0) {
                diam = 1.0f;
            }
            return diam;
        }

        public void ChangeTriangularCells() {
            // The prompt text depends on the current mode. Answering No leaves both the cells and
            // the flag unchanged.
            if (MessageBox.Show(IsTriangularCells ?
                                    resx.globalResource.Convert_to__135_quadrilateral_cells__135____Continue__ :
                                    resx.globalResource.Convert_to__134_triangular_cells__134____Continue__, resx.globalResource.Convert_cells, MessageBoxButtons.YesNo) ==
                DialogResult.No) {
                return;
            }

            // The current flag is passed as toCellQD. In triangular mode, cells go back to QD.
            // Otherwise, corner cells get triangle codes. The flag is flipped afterwards.
            UpdateTriangularCells(m_Cells, IsTriangularCells);
            IsTriangularCells = !IsTriangularCells;
        }

        public int TriangularType(List<Cell> cells) {
            bool hasTri = false;
            bool hasQad = false;
            bool hasTriQad = false;
            foreach (Cell c in cells) {
                // A corner cell has exactly two adjacent neighbours missing, such as no South and
                // no West while North and East exist. The four branches cover the four corners.
                if (c.South == null && c.West == null && c.North != null && c.East != null) {
                    hasTri = true;
                    if (c.Code == (int)CellCodes.QD) {
                        hasTriQad = true;
                    }
                    if (c.Code != (int)CellCodes.QD) {
                        hasQad = true;
                    }
                }
                else if (c.West == null && c.North == null && c.East != null && c.South != null) {
                    hasTri = true;
                    if (c.Code == (int)CellCodes.QD) {
                        hasTriQad = true;
                    }
                    if (c.Code != (int)CellCodes.QD) {
                        hasQad = true;
                    }
                }
                else if (c.North == null && c.East == null && c.South != null && c.West != null) {
                    hasTri = true;
                    if (c.Code == (int)CellCodes.QD) {
                        hasTriQad = true;
                    }
                    if (c.Code != (int)CellCodes.QD) {
                        hasQad = true;
                    }
                }
                else if (c.East == null && c.South == null && c.West != null && c.North != null) {
                    hasTri = true;
                    if (c.Code == (int)CellCodes.QD) {
                        hasTriQad = true;
                    }
                    if (c.Code != (int)CellCodes.QD) {
                        hasQad = true;
                    }
                }
            }
            // Return codes: 0 when corner cells both have and lack code QD, 1 when all of them
            // lack it, and 2 when all of them have it. Since hasTri always sets one of the other
            // flags, -1 occurs only when no corner cell exists.
            if (hasTri) {
                if (hasTriQad && hasQad) {
                    return 0; // mixed
                }
                if (hasQad) {
                    return 1; // to quad
                }
                if (hasTriQad) {
                    return 2; // to tri
                }
            }
            return -1; // no triangles
        }

        public void UpdateTriangularCells(List<Cell> cells, bool toCellQD) {
            Cell c;
            if (toCellQD) {
                for (int i = 0; i < cells.Count; i++) {
                    c = cells[i];
                    // Cell codes above 0 and below QD's value become QD. All other codes are left
                    // as they are.
                    if (c.Code > 0 && c.Code < (int)CellCodes.QD) {
                        c.Code = (int)CellCodes.QD;
                    }
                }
            }
            else {
                for (int i = 0; i < cells.Count; i++) {
                    c = cells[i];
                    // Regardless of a cell's current code, the four corner patterns map to Q3, Q4,
                    // Q1 and Q2 in turn. Cells that match no corner keep their code.
                    if (c.South == null && c.West == null && c.North != null && c.East != null) {
                        c.Code = (int)CellCodes.Q3;
                    }
                    else if (c.West == null && c.North == null && c.East != null && c.South != null) {
                        c.Code = (int)CellCodes.Q4;
                    }
                    else if (c.North == null && c.East == null && c.South != null && c.West != null) {
                        c.Code = (int)CellCodes.Q1;
                    }
                    else if (c.East == null && c.South == null && c.West != null && c.North != null) {
                        c.Code = (int)CellCodes.Q2;
                    }
                }
            }
        }

        /// <summary>
        /// DZC(k) * DZIC(Ic) * HP(ij)
        /// </summary>
        /// <param name="L"></param>
        /// <param name="k"></param>
        /// <returns></returns>
        public float CellLayerVolume(int L, int k, float depth = float.NaN) {
            // L is a 0-based list index here, and k is a 0-based layer. Layers below the cell's
            // lowest active layer give NaN.
            if (L < 0 || L >= this.LC) {
                return float.NaN;
            }
            Cell c = m_Cells[L];
            int kl = c.KL - 1;
            if (k < kl || k >= this.KC) {
                return float.NaN;
            }
            float A = c.DX * c.DY;
            float d = !float.IsNaN(depth) ? depth : c.Depth;
            // Volume = DX·DY·depth·layer fraction. For example, DX=DY=10, depth 2 and a fraction
            // of 0.25 give 50.
            return A * d * this.DZCK(L, k, 1.0f);
        }

        /// <summary>
        /// DZC(k) * DZIC(Ic) * HP(ij)
        /// </summary>
        /// <param name="L"></param>
        /// <param name="k"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        public float DZCK(int L, int k, float depth = 1.0f) {
            if (L < 0 || L >= this.LC) {
                return float.NaN;
            }
            Cell c = m_Cells[L];
            if (k < (c.KL - 1) || k >= this.KC) {
                return float.NaN;
            }
            // When IGRIDV is 2, the cell's lowest active layer returns its own DZCKL, and depth
            // does not apply to it. Higher layers scale DZC[k] by ZScale2 and depth.
            if (this.IGRIDV == 2) {
                if (k == (c.KL - 1)) {
                    return c.DZCKL;
                }
                if (k < (c.KL - 1)) {
                    return 0.0f;
                }
                return this.DZC[k] * c.ZScale2 * depth;
            }
            else {
                // Any other IGRIDV scales DZC[k] by the cell's ZScale and depth. depth defaults to
                // 1, so the plain call returns the thickness fraction.
                return k >= (c.KL - 1) ? this.DZC[k] * c.ZScale * depth : 0.0f;
            }
        }
    }
}
