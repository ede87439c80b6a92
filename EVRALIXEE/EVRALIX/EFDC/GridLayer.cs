/*
 * Draws a model grid as a layer: in 2D by compiling cell outlines, domain outlines and East/North
 * link lines into a display list, and in 3D by rebuilding a vertex and index buffer of line pairs
 * whose shape depends on ViewType. Update3D, called directly, through SetData3D or after clipping,
 * must fill that buffer before Draw3D shows anything; it reads the grid's vertex map, optional
 * per-cell depth and bottom arrays and, when sediment is on, bed-top and bed-thickness parameters.
 * Context-menu handlers edit the grid in place, compute elevation–area–volume curves and export
 * nodes, cells, grid lines and outlines to several file formats, most node-based exports averaging
 * cell corners with GetGridNodes first. WriteIniFile and ReadIniFile persist the display settings
 * under matching keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;

using OpenTK;
using OpenTK.Graphics.OpenGL;

using GL = OpenTK.Graphics.OpenGL.GL;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Matrix = System.Drawing.Drawing2D.Matrix;

namespace EVRALIX.EFDC
{
    //-----------------------------------------------------------------------
    /// <summary>
    /// Grid Layer
    /// </summary>
    public class GridLayer : EFDC_Layer
    {
        /// <summary>
        /// Chooses which wireframe Update3D builds; GridView.None makes Update3D clear the buffer
        /// and stop. The constructor starts it at WaterLayer.
        /// </summary>
        public GridView ViewType; 

        /// <summary>
        /// Gates both views, but differently: Draw3D returns at once when this is false, hiding the
        /// outline too, while the 2D Draw still draws outline and link lines on their own flags.
        /// </summary>
        public bool ShowGrid;
        public bool ShowOutline;
        /// <summary>
        /// When set, the 2D Draw links cell centres along each row, following East neighbours,
        /// using only the colour and width of EastLine.
        /// </summary>
        public bool ShowEast;
        /// <summary>
        /// When set, the 2D Draw links cell centres along each column, following North neighbours,
        /// using only the colour and width of SouthLine.
        /// </summary>
        public bool ShowSouth;
        /// <summary>
        /// Passed to Cell.GetPoints to choose the point list each active cell is outlined with in
        /// 2D.
        /// </summary>
        public bool UseCorners;
        public Pen GridOutline;
        public Pen GridLine;
        public Pen EastLine;
        public Pen SouthLine;
        /// <summary>
        /// Only each entry's Font is persisted, under keys Lable1, Lable2 and so on; the
        /// constructor leaves the list empty, so nothing is written or read for it until entries
        /// are added.
        /// </summary>
        public List<Label> Lables;
        /// <summary>
        /// Persisted like Lables, with fonts under UserLabel1, UserLabel2 and so on.
        /// </summary>
        public List<Label> UserLables;
        public Font LabelFont;
        public Color LableBgColor;
        public Color LabelColor;
        /// <summary>
        /// Written to settings as its integer value and cast back on read.
        /// </summary>
        public ContentAlignment LabelAlign;
        public bool LabelIJ;
        public int LabelSkipI;
        public int LabelSkipJ;
        /// <summary>
        /// Filled from Grid.Outline() the first time an outline is drawn or exported, then reused
        /// by later draws and exports.
        /// </summary>
        public List<Polyline3D> Outlines;
        /// <summary>
        /// Raised by ViewElevationAreaVolume with the sorted elevations, cumulative volumes and
        /// areas; with no subscriber the curves are not computed at all.
        /// </summary>
        public event EventHandler<VolumeElevationEventArgs> OnPlotCurves;

        /// <summary>
        /// Sets display defaults only; it leaves the model unset and builds no context menu, which
        /// the overload taking a model does.
        /// </summary>
        public GridLayer(int id) : base(id)
        {
            ViewType = GridView.WaterLayer;
            ShowGrid = true;
            UseCorners = true;
            GridOutline = new Pen(Color.Silver, 0.5F);
            GridLine = new Pen(Color.Silver, 0.5F);
            EastLine = new Pen(Color.Red, 1.0F);
            SouthLine = new Pen(Color.Blue, 1.0F);
            Lables = new List<Label>();
            UserLables = new List<Label>();
            LabelFont = new Font(FontFamily.GenericSansSerif, 8);
            LableBgColor = Color.Transparent;
            LabelColor = Color.Black;
            LabelAlign = ContentAlignment.MiddleCenter;
            LabelIJ = true;
            LabelSkipI = 1;
            LabelSkipJ = 1;
            m_type = LayerType.Grid;

            // EditableChanged hides and shows menu items by index, so it relies on m_menu having
            // been built by InitContexMenu.
            OnEditableChanged += (new EventHandler<EventArgs>(EditableChanged));
        }//end GridLayer()

        public GridLayer(int id, Model model, bool isView3D) : this(id)
        {
            ID = id;
            m_model = model;
            m_isView3D = isView3D;

            if (m_model != null)
            {
                    // The layer bounds start as the grid's X and Y extents.
                    Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
                    Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);

                // The upper clip limits start at one less than the grid counts; Update3D compares
                // each cell's Col − 1 and Row − 1, and its layer loop indices, with these limits.
                m_i2 = model.Grid.IC - 1;  
                m_j2 = model.Grid.JC - 1;
                m_k2 = model.Grid.KC - 1;
            }//end if

            // Built after m_isView3D is set because the menu includes View Extent only in 2D and
            // 3D Clipping only in 3D.
            InitContexMenu();
        }//end GridLayer()

        /// <summary>
        /// Compiles the 2D grid geometry once into a display list and replays it on every call,
        /// then draws labels on top.
        /// </summary>
        public override void Draw(Viewer viewer)
        {
            // A hidden layer issues no GL calls at all, not even the list replay.
            if (!m_visible) return;

            // Geometry is issued only while no display list id exists; otherwise the method goes
            // straight to CallDisplayList. The grid edit handlers call ClearDisplayList so the
            // next draw issues the geometry again.
            if (m_gl_id <= 0)
            {
                // While the viewer animates, the commands are not wrapped in Begin/EndDisplayList.
                if (!viewer.IsAnimate) BeginDisplayList();

                // A transparent pen or a Custom dash style turns the cell outlines off entirely.
                if (ShowGrid && GridLine.Color != Color.Transparent && GridLine.DashStyle != DashStyle.Custom)
                {
                    // Lighting is switched off so the lines keep the flat pen colour.
                    GL.Disable(EnableCap.Light0);
                    GL.Disable(EnableCap.Lighting);

                    Viewer.SetLineStyle(GridLine);

                    // Each active cell is its own line strip, at z = 0, through the points
                    // GetPoints returns for the UseCorners setting; inactive cells are skipped.
                    foreach (Cell cell in m_model.Grid.Cells) {
                        if (cell.IsActive) {
                            GL.Begin(PrimitiveType.LineStrip);
                            List<Point3D> points = cell.GetPoints(UseCorners);
                            for (int i = 0; i < points.Count; i++) {
                                viewer.Vertex(points[i].X, points[i].Y, 0);
                            }
                            GL.End();
                        }//end if
                    }//end foreach
                }//end if

                if (ShowOutline && GridOutline.Color != Color.Transparent && GridOutline.DashStyle != DashStyle.Custom)
                {
                    // The outline list is computed once and cached in Outlines for later draws and
                    // exports.
                    if (m_model != null && Outlines == null) Outlines = m_model.Grid.Outline();
                    Viewer.SetLineStyle(GridOutline);

                    foreach (Polyline3D line in Outlines) {
                        line.DrawLinearLines(viewer);
                    }//end foreach
                }//end if

                // Only colour and width come from EastLine here; its dash style is not applied.
                if (ShowEast)
                {
                    GL.Color3(EastLine.Color);
                    GL.LineWidth(EastLine.Width);

                    for (int J = 1; J < m_model.Grid.JC; J++) {
                        bool inLine = false;
                        for (int I = 1; I <= m_model.Grid.IC; I++) {
                            Cell cell = m_model.Grid.Cell(I, J);
                            if (cell != null) {
                                // Inside an open strip every present cell contributes its centre,
                                // including the one that ends the strip.
                                if (inLine) {
                                    viewer.Vertex(cell.Xc, cell.Yc, 0);
                                    if (cell.East == null) {
                                        GL.End();
                                        inLine = false;
                                    }//end if
                                } else {
                                    if (cell.East != null) {
                                        inLine = true;
                                        GL.Begin(PrimitiveType.LineStrip);
                                        viewer.Vertex(cell.Xc, cell.Yc, 0);
                                    }//end if
                                }//end if-else
                            } else {
                                // A missing cell also ends the current strip so the line does not
                                // jump across a gap.
                                if (inLine) {
                                    GL.End();
                                    inLine = false;
                                }//end if
                            }//end if-else
                        }//end for I
                    }//end for J
                }//end if

                if (ShowSouth)
                {
                    GL.Color3(SouthLine.Color);
                    GL.LineWidth(SouthLine.Width);

                    for (int I = 1; I < m_model.Grid.IC; I++) {
                        bool inLine = false;
                        for (int J = 1; J <= m_model.Grid.JC; J++) {
                            Cell cell = m_model.Grid.Cell(I, J);
                            if (cell != null) {
                                if (inLine) {
                                    viewer.Vertex(cell.Xc, cell.Yc, 0);
                                    // A cell with no North neighbour is the last vertex of this
                                    // strip.
                                    if (cell.North == null) {
                                        GL.End();
                                        inLine = false;
                                    }//end if
                                } else {
                                    if (cell.North != null) {
                                        inLine = true;
                                        GL.Begin(PrimitiveType.LineStrip);
                                        viewer.Vertex(cell.Xc, cell.Yc, 0);
                                    }//end if
                                }//end if-else
                            } else {
                                if (inLine) {
                                    GL.End();
                                    inLine = false;
                                }//end if
                            }//end if-else
                        }//end for J
                    }//end for I
                }//end if
                // Width is reset so later drawing does not inherit the East or South line width.
                GL.LineWidth(1.0F);

                if (!viewer.IsAnimate) EndDisplayList();
            }//end if m_gl_id

            // Replayed on every call, including the call that just compiled the list.
            CallDisplayList();

            // Labels are drawn outside the display list, after the grid, so they sit on top.
            if (IsLabeled) {
                m_label_list.Draw(viewer, m_isView3D);
            }//end if
        }//end Draw()

        /// <summary>
        /// Stores per-cell depth and bottom arrays, indexed like Grid.Cells, that Update3D uses
        /// instead of each cell's Depth and BELV, then rebuilds the 3D geometry for the current
        /// time.
        /// </summary>
        public void SetData3D(View3D viewer, float[] depth, float[] bottom)
        {
            m_viewer = viewer;
            m_depth = depth;
            m_bottom = bottom;

            Update3D(viewer, Time, TimeIdx);
        }//end SetData3D()

        //These values are used to build the VBO in Update3D
        //and are used again to build Immediate OpenGL and Vertex Array Objects
        private int[,] m_v;
        /// <summary>
        /// Bed-level position of each shared grid vertex, indexed by the numbers in the vertex map.
        /// </summary>
        private Vector3[] m_cbed;
        /// <summary>
        /// Water-surface position of each shared grid vertex, aligned index for index with m_cbed.
        /// </summary>
        private Vector3[] m_cwsel;
        /// <summary>
        /// Optional per-cell depths set by SetData3D; when null, each cell's own Depth is used.
        /// </summary>
        private float[] m_depth;
        /// <summary>
        /// Optional per-cell bottoms set by SetData3D; when null, each cell's BELV is used.
        /// </summary>
        private float[] m_bottom;
        /// <summary>
        /// Rebuilds the 3D line buffer: gets shared bed and surface vertices for the time, moves
        /// vertices on dry edges, then appends vertices and index pairs for the branch matching
        /// ViewType, plus bed-sediment lines when sediment is on, and finally reloads the VBO.
        /// Every index pair is meant to be drawn as one line segment.
        /// </summary>
        public override void Update3D(Viewer viewer, double time, int timeIdx, object data = null)
        {
            // Without a viewer nothing is rebuilt and the previous buffer stays.
            if (viewer == null) return;
            m_viewer = viewer;

            // None clears the buffer so Draw3D has nothing left to draw.
            if (ViewType == GridView.None) {
                ClearVBO();
                return;
            }//end if

            // The vertex map is rebuilt for the requested time, taking the optional depth and
            // bottom overrides into account, before any of its arrays are read.
            m_model.Grid.BuildVertexMap(time, m_depth, m_bottom);
            m_v = m_model.Grid.VertexMap;

            // vcount is the number of shared vertices; m_v maps a node (I, J) to an index below
            // it, and neighbouring cells share those indices.
            int vcount = m_model.Grid.VertexCount;
            m_cbed = m_model.Grid.VertexBed;
            m_cwsel = m_model.Grid.VertexWSEL;
           
            // Working copies of bed (vtxv0) and surface (vtxv1) that the dry-edge step may move,
            // leaving m_cbed and m_cwsel as built.
            Vector3[] vtxv0 = new Vector3[vcount];
            Vector3[] vtxv1 = new Vector3[vcount];

            float depth, area;
            int i, j, k, l, I, J;
            int[] id;
            int[] n;
            List<Vector3> vertices = new List<Vector3>();
            List<int> indices = new List<int>();
            int total = 0;

            for (i = 0; i < vcount; i++) {
                vtxv0[i] = m_cbed[i];
                vtxv1[i] = m_cwsel[i];
            }//end for

            // Dry-edge step: only cells inside the clip limits with depth above m_model.HOFF are
            // examined.
            for (int c = 0; c < m_model.Grid.LC; c++)
            {
                Cell cell = m_model.Grid.Cells[c];
                I = cell.Col - 1;
                J = cell.Row - 1;
                // A cell's depth comes from the SetData3D array at the same position c when one
                // was given.
                depth = (m_depth != null) ? m_depth[c] : cell.Depth;

                if (I >= m_i1 && I <= m_i2 && J >= m_j1 && J <= m_j2 && depth > m_model.HOFF)
                {
                    // Corner order is (I,J), (I,J+1), (I+1,J+1), (I+1,J), the same order every
                    // branch below uses for its four corners.
                    i = m_v[I, J];
                    j = m_v[I, J + 1];
                    k = m_v[I + 1, J + 1];
                    l = m_v[I + 1, J];
                    id = new int[] { i, j, k, l };

                    // An edge counts as dry when the bed lies above the surface at both ends. Each
                    // dry end is then paired with the corner on its other side: (a + 3) % 4 before
                    // it, (a + 2) % 4 after. Example: corners 1 and 2 dry gives a = 1, so corner 1
                    // is intersected with corner 0 and corner 2 with corner 3.
                    for (int a = 0; a < 4; a++)
                    {
                        if (m_cbed[id[a]].Z > m_cwsel[id[a]].Z
                            && m_cbed[id[(a + 1) % 4]].Z > m_cwsel[id[(a + 1) % 4]].Z)
                        {
                            // Bed and surface copies are set to the same point, so the column has
                            // no height at that vertex. Because vertices are shared, a later cell
                            // can overwrite a result written by an earlier one.
                            vtxv0[id[a]] = vtxv1[id[a]] = Geometry.IntersectLines_3D(m_cwsel[id[a]], m_cbed[id[a]],
                                                                                     m_cwsel[id[(a + 3) % 4]], m_cbed[id[(a + 3) % 4]]);
                            vtxv1[id[(a + 1) % 4]] = vtxv0[id[(a + 1) % 4]] = Geometry.IntersectLines_3D(m_cwsel[id[(a + 1) % 4]], m_cbed[id[(a + 1) % 4]],
                                                                                                         m_cwsel[id[(a + 2) % 4]], m_cbed[id[(a + 2) % 4]]);
                        }//end if
                    }//end for
                }//end if
            }//end foreach

            // Top view: one shared vertex per node at the unmoved water surface, with every cell's
            // four edges as line pairs.
            if (ViewType == GridView.Top)
            {
                for (i = 0; i < vcount; i++) {
                    vertices.Add(m_viewer.Transform(m_cwsel[i]));
                }//end for

                for (int c = 0; c < m_model.Grid.LC; c++)
                {
                    Cell cell = m_model.Grid.Cells[c];
                    I = cell.Col - 1;
                    J = cell.Row - 1;
                    if (I < m_i1 || I > m_i2 || J < m_j1 || J > m_j2) continue;

                    i = m_v[I, J];
                    j = m_v[I, J + 1];
                    k = m_v[I + 1, J + 1];
                    l = m_v[I + 1, J];
                    id = new int[] { i, j, k, l };
                    // Eight indices per cell, one pair per edge; an edge shared by two cells is
                    // listed once by each.
                    for (int a = 0; a < 4; a++)
                    {
                        indices.Add(id[a]);
                        indices.Add(id[(a + 1) % 4]);
                    }//end for
                }//end foreach
            }//end if

            // Bottom view: like Top but at the unmoved bed, passing an extra 0.001f to Transform.
            if (ViewType == GridView.Bottom)
            {
                for (i = 0; i < vcount; i++) {
                    vertices.Add(m_viewer.Transform(m_cbed[i], 0.001f));
                }//end for

                for (int c = 0; c < m_model.Grid.LC; c++)
                {
                    Cell cell = m_model.Grid.Cells[c];
                    I = cell.Col - 1;
                    J = cell.Row - 1;
                    if (I < m_i1 || I > m_i2 || J < m_j1 || J > m_j2) continue;

                    i = m_v[I, J];
                    j = m_v[I, J + 1];
                    k = m_v[I + 1, J + 1];
                    l = m_v[I + 1, J];
                    id = new int[] { i, j, k, l };
                    for (int a = 0; a < 4; a++)
                    {
                        indices.Add(id[a]);
                        indices.Add(id[(a + 1) % 4]);
                    }//end for
                }//end foreach
            }//end if

            // Water layers: the moved bed copies take indices 0 to vcount − 1 and the moved
            // surface copies vcount to 2·vcount − 1, so the surface twin of vertex m is m +
            // vcount.
            if (ViewType == GridView.WaterLayer)
            {
                for (i = 0; i < vcount; i++) {
                    vertices.Add(m_viewer.Transform(vtxv0[i]));
                }//end for

                for (i = 0; i < vcount; i++) {
                    vertices.Add(m_viewer.Transform(vtxv1[i]));
                }//end for
                // total is the next free vertex index; the layer-interface vertices appended below
                // start after both shared sets.
                total = 2 * vcount;

                n = new int[4];
                for (int c = 0; c < m_model.Grid.LC; c++)
                {
                    Cell cell = m_model.Grid.Cells[c];
                    I = cell.Col - 1;
                    J = cell.Row - 1;
                    depth = (m_depth != null) ? m_depth[c] : cell.Depth;
                    // Unlike Top, Bottom and the column views, this branch also skips cells whose
                    // depth is not above m_model.HOFF.
                    if (I < m_i1 || I > m_i2 || J < m_j1 || J > m_j2 || depth <= m_model.HOFF) continue;

                    i = m_v[I, J];
                    j = m_v[I, J + 1];
                    k = m_v[I + 1, J + 1];
                    l = m_v[I + 1, J];
                    id = new int[] { i, j, k, l };

                    // Six indices per corner: bottom edge, top edge, and the vertical from bed to
                    // surface at that corner.
                    for (int a = 0; a < 4; a++)
                    {
                        indices.Add(id[a]);
                        indices.Add(id[(a + 1) % 4]);
                        indices.Add(id[a] + vcount);
                        indices.Add(id[(a + 1) % 4] + vcount);
                        indices.Add(id[a]);
                        indices.Add(id[a] + vcount);
                    }//end for

                    // area accumulates DZCK(c, l − 1) for each layer, so each interface sits that
                    // fraction of the way up. Example: bed −5, surface 0, DZCK 0.25 for every
                    // layer, KL = 1, KC = 4: l = 1, 2, 3 give 0.25, 0.5, 0.75 and heights −3.75,
                    // −2.5, −1.25.
                    area = 0;
                    for (l = cell.KL; l < m_model.Grid.KC; l++) {
                        area += m_model.Grid.DZCK(c, l - 1);
                        // The sum grows before the layer filter, so interfaces shown under a
                        // narrowed layer range still sit at their full-column heights.
                        if (l < m_k1 || l > m_k2) continue;

                        for (int a = 0; a < 4; a++) {
                            int m = id[a];
                            float z = vtxv1[m].Z - vtxv0[m].Z;
                            float z1 = vtxv0[m].Z + z * area;
                            vertices.Add(m_viewer.Transform(vtxv0[m].X, vtxv0[m].Y, z1));
                            // n holds the indices of the four interface vertices just appended,
                            // used for that interface's rectangle.
                            n[a] = total++;
                        }//end for

                        for (int a = 0; a < 4; a++)
                        {
                            indices.Add(n[a]);
                            indices.Add(n[(a + 1) % 4]);
                        }//end for
                    }//end for l
                }//end foreach
            }//end if

            // Column views use the unmoved bed and surface and draw only each cell's bottom, top
            // and four verticals, with no layer interfaces and no depth filter.
            if ((ViewType == GridView.WaterColumn) || (ViewType == GridView.WaterBedColumn))
            {
                for (i = 0; i < vcount; i++) {
                    vertices.Add(m_viewer.Transform(m_cbed[i]));
                }//end for

                for (i = 0; i < vcount; i++) {
                    vertices.Add(m_viewer.Transform(m_cwsel[i]));
                }//end for

                for (int c = 0; c < m_model.Grid.LC; c++)
                {
                    Cell cell = m_model.Grid.Cells[c];
                    I = cell.Col - 1;
                    J = cell.Row - 1;
                    if (I < m_i1 || I > m_i2 || J < m_j1 || J > m_j2) continue;
                    i = m_v[I, J];
                    j = m_v[I, J + 1];
                    k = m_v[I + 1, J + 1];
                    l = m_v[I + 1, J];
                    id = new int[] { i, j, k, l };
                    for (int a = 0; a < 4; a++)
                    {
                        indices.Add(id[a]);
                        indices.Add(id[(a + 1) % 4]);
                        indices.Add(id[a] + vcount);
                        indices.Add(id[(a + 1) % 4] + vcount);
                        indices.Add(id[a]);
                        indices.Add(id[a] + vcount);
                    }//end for
                }//end foreach
            }//end if

            // Layer outlines do not use the shared vertex map: each cell appends its own corners
            // from cell.X and cell.Y, so vertex numbering restarts at 0.
            if ((ViewType == GridView.WaterLayerOutline) || (ViewType == GridView.WaterBedLayerOutline))
            {
                total = 0;
                for (k = 0; k < m_model.Grid.LC; k++) {
                    Cell cell = m_model.Grid.Cells[k];
                    I = cell.Col - 1;
                    J = cell.Row - 1;
                    if (I < m_i1 || I > m_i2 || J < m_j1 || J > m_j2) continue;
                    // The outline starts at the cell bottom, from the SetData3D array when
                    // present.
                    float bottom = (m_bottom != null) ? m_bottom[k] : cell.BELV;
                    depth = (m_depth != null) ? m_depth[k] : cell.Depth;

                    // id[0..3] hold the bottom ring; id[4..7] are overwritten at each level and
                    // end up holding the topmost one.
                    id = new int[8];
                    float z = bottom;
                    for (i = 0; i < 4; i++) {
                        vertices.Add(m_viewer.Transform((float)cell.X[i], (float)cell.Y[i], z));
                        id[i] = total++;
                    }//end for

                    for (i = 0; i < 4; i++) {
                        indices.Add(id[i]);
                        indices.Add(id[(i + 1) % 4]);
                    }//end for

                    // Levels run j = KL − 1 to KC − 1, z growing by the three-argument DZCK for
                    // each, and every level gets its own closed rectangle.
                    for (j = cell.KL - 1; j < m_model.Grid.KC; j++) {
                        z += m_model.Grid.DZCK(k, j, depth);
                        for (i = 0; i < 4; i++) {
                            vertices.Add(m_viewer.Transform((float)cell.X[i], (float)cell.Y[i], z));
                            id[i + 4] = total++;
                        }//end for
                        for (i = 0; i < 4; i++) {
                            indices.Add(id[i + 4]);
                            indices.Add(id[(i + 1) % 4 + 4]);
                        }//end for
                    }//end for

                    // Verticals join the bottom ring only to the topmost level, not to each
                    // intermediate one.
                    for (i = 0; i < 4; i++)
                    {
                        indices.Add(id[i]);
                        indices.Add(id[i + 4]);
                    }//end for
                }//end foreach cell
            }//end if

            // Column outlines append, for each corner, a bottom vertex and a vertex at bottom +
            // depth, then draw a box of twelve edges per cell.
            if ((ViewType == GridView.WaterColumnOutline)||(ViewType == GridView.WaterBedColumnOutline))
            {
                id = new int[8];
                total = 0;

                for (k = 0; k < m_model.Grid.LC; k++) {
                    Cell cell = m_model.Grid.Cells[k];
                    I = cell.Col - 1;
                    J = cell.Row - 1;
                    if (I < m_i1 || I > m_i2 || J < m_j1 || J > m_j2) continue;
                    float bottom = (m_bottom != null) ? m_bottom[k] : cell.BELV;
                    depth = (m_depth != null) ? m_depth[k] : cell.Depth;

                    for (i = 0; i < 4; i++)
                    {
                        vertices.Add(m_viewer.Transform((float)cell.X[i], (float)cell.Y[i], bottom));
                        id[i] = total++;
                        vertices.Add(m_viewer.Transform((float)cell.X[i], (float)cell.Y[i], bottom + depth));
                        id[i + 4] = total++;
                    }//end for

                    // Per corner: bottom edge, top edge and vertical, the same six-index pattern
                    // as the shared-vertex branches but on per-cell indices.
                    for (i = 0; i < 4; i++)
                    {
                        indices.Add(id[i]);
                        indices.Add(id[(i + 1) % 4]);
                        indices.Add(id[i + 4]);
                        indices.Add(id[(i + 1) % 4 + 4]);
                        indices.Add(id[i]);
                        indices.Add(id[i + 4]);
                    }//end for
                }//end foreach cell
            }//end if

            // Domain outline: a single box from the grid's X, Y and Z extents, vertices 0 to 3 at
            // Zmin and 4 to 7 at Zmax in the same corner order.
            if ((ViewType == GridView.DomainWaterOutline) || (ViewType == GridView.DomainWaterBedOutline))
            {
                float minX = (float)m_model.Grid.Xmin;
                float minY = (float)m_model.Grid.Ymin;
                float minZ = (float)m_model.Grid.Zmin;
                float maxX = (float)m_model.Grid.Xmax;
                float maxY = (float)m_model.Grid.Ymax;
                float maxZ = (float)m_model.Grid.Zmax;
                vertices.Add(m_viewer.Transform(minX, minY, minZ));
                vertices.Add(m_viewer.Transform(maxX, minY, minZ));
                vertices.Add(m_viewer.Transform(maxX, maxY, minZ));
                vertices.Add(m_viewer.Transform(minX, maxY, minZ));
                vertices.Add(m_viewer.Transform(minX, minY, maxZ));
                vertices.Add(m_viewer.Transform(maxX, minY, maxZ));
                vertices.Add(m_viewer.Transform(maxX, maxY, maxZ));
                vertices.Add(m_viewer.Transform(minX, maxY, maxZ));

                // Bottom square, then top square, then the four verticals; twenty-four indices,
                // twelve segments.
                for (i = 0; i < 4; i++)
                {
                    indices.Add(i);
                    indices.Add((i + 1) % 4);
                }//end for

                for (i = 0; i < 4; i++)
                {
                    indices.Add(i + 4);
                    indices.Add((i + 1) % 4 + 4);
                }//end for

                for (i = 0; i < 4; i++)
                {
                    indices.Add(i);
                    indices.Add(i + 4);
                }//end for
            }//end if

            //----------------------------------------------------
            if (m_model.IsSedimentOn)
            {
                // Both parameters are cast to their specific types; the sediment lines are added
                // only when the model returns both parameters and both give non-null arrays for
                // the current time.
                Parameter.BedSedimentTop paramBedTop = (Parameter.BedSedimentTop)m_model.GetParameter(Parameters.Bed_Top);
                Parameter.BedSedimentThickness paramBedThickness = (Parameter.BedSedimentThickness)m_model.GetParameter(Parameters.Bed_Thick);

                if ((paramBedTop != null) && (paramBedThickness != null))
                {
                    // bedtop holds one integer per cell and bedthickness one array per cell,
                    // indexed by sediment layer, both at the cell's position c in Grid.Cells.
                    int[] bedtop = paramBedTop.GetBedTop(Time, TimeIdx);
                    float[][] bedthickness = paramBedThickness.GetLayeredValues(Time, TimeIdx, new LayerOptions());

                    if (bedtop != null && bedthickness != null)
                    {
                        // Bed layers: shared bed vertices first, then each cell's bed rectangle
                        // and a rectangle at the bottom of each sediment layer, stacked downward.
                        if (ViewType == GridView.BedLayer)
                        {
                            for (i = 0; i < vcount; i++)
                            {
                                vertices.Add(m_viewer.Transform(m_cbed[i]));
                            }//end for

                            // Interface vertices are numbered after the vcount bed vertices.
                            total = vcount;

                            for (int c = 0; c < m_model.Grid.LC; c++)
                            {
                                Cell cell = m_model.Grid.Cells[c];
                                I = cell.Col - 1;
                                J = cell.Row - 1;
                                if (I < m_i1 || I > m_i2 || J < m_j1 || J > m_j2)
                                    continue;

                                i = m_v[I, J];
                                j = m_v[I, J + 1];
                                k = m_v[I + 1, J + 1];
                                l = m_v[I + 1, J];
                                id = new int[] { i, j, k, l };

                                area = 0;
                                n = new int[4];

                                for (int a = 0; a < 4; a++)
                                {
                                    indices.Add(id[a]);
                                    indices.Add(id[(a + 1) % 4]);
                                }//end for

                                // The two branches walk the layers in opposite directions. Both
                                // start at bedtop − 1; this one counts up to KB − 1 and treats a
                                // bedtop of 0 or less as layer 0. Example: bedtop 2, KB 4 gives
                                // layers 1, 2, 3.
                                if (m_model.SedimentModule.IsSedZLJ)
                                {
                                    for (l = (bedtop[c] > 0) ? bedtop[c] - 1 : 0; l < m_model.KB; l++)
                                    {
                                        // area is a running negative offset from the bed surface,
                                        // so each level lies the summed thickness below it.
                                        area -= bedthickness[c][l];

                                        for (int a = 0; a < 4; a++)
                                        {
                                            int m = id[a];
                                            vertices.Add(m_viewer.Transform(m_cbed[m].X, m_cbed[m].Y, m_cbed[m].Z + area));
                                            n[a] = total++;
                                        }//end for a

                                        // Each level gets its rectangle plus a vertical from the
                                        // bed-surface corner id[a] down to the new corner, so
                                        // verticals of deeper levels overlap the upper ones.
                                        for (int a = 0; a < 4; a++)
                                        {
                                            indices.Add(n[a]);
                                            indices.Add(n[(a + 1) % 4]);
                                            indices.Add(id[a]);
                                            indices.Add(n[a]);
                                        }//end for
                                    }//end for
                                }
                                else
                                {
                                    // Here layers are walked downward to 0, starting at bedtop − 1
                                    // or at KB − 1 when bedtop exceeds KB. Example: bedtop 3,
                                    // thicknesses 0.3, 0.2, 0.1 for layers 0, 1, 2 puts levels at
                                    // Z − 0.1, Z − 0.3 and Z − 0.6. A bedtop of 0 starts at −1, so
                                    // no level is added.
                                    for (l = (bedtop[c] <= m_model.KB) ? bedtop[c] - 1 : m_model.KB - 1; l >= 0; l--)
                                    {
                                        area -= bedthickness[c][l];

                                        for (int a = 0; a < 4; a++)
                                        {
                                            int m = id[a];
                                            vertices.Add(m_viewer.Transform(m_cbed[m].X, m_cbed[m].Y, m_cbed[m].Z + area));
                                            n[a] = total++;
                                        }//end for a

                                        for (int a = 0; a < 4; a++)
                                        {
                                            indices.Add(n[a]);
                                            indices.Add(n[(a + 1) % 4]);
                                            indices.Add(id[a]);
                                            indices.Add(n[a]);
                                        }//end for
                                    }//end for
                                }

                                
                            }//end foreach
                        }//end if

                        // Water-and-bed layers: unmoved bed and surface shared vertices,
                        // water-layer interfaces as in the WaterLayer branch but without the depth
                        // filter, then the same sediment levels below the bed.
                        if (ViewType == GridView.WaterBedLayer)
                        {
                            for (i = 0; i < vcount; i++)
                            {
                                vertices.Add(m_viewer.Transform(m_cbed[i]));
                            }//end for

                            for (i = 0; i < vcount; i++)
                            {
                                vertices.Add(m_viewer.Transform(m_cwsel[i]));
                            }//end for
                            // Interfaces and sediment levels are numbered after the 2·vcount
                            // shared vertices.
                            total = 2 * vcount;

                            n = new int[4];
                            for (int c = 0; c < m_model.Grid.LC; c++)
                            {
                                Cell cell = m_model.Grid.Cells[c];
                                I = cell.Col - 1;
                                J = cell.Row - 1;
                                if (I < m_i1 || I > m_i2 || J < m_j1 || J > m_j2) continue;

                                i = m_v[I, J];
                                j = m_v[I, J + 1];
                                k = m_v[I + 1, J + 1];
                                l = m_v[I + 1, J];
                                id = new int[] { i, j, k, l };

                                area = 0;

                                for (int a = 0; a < 4; a++)
                                {
                                    indices.Add(id[a]);
                                    indices.Add(id[(a + 1) % 4]);
                                    indices.Add(id[a] + vcount);
                                    indices.Add(id[(a + 1) % 4] + vcount);
                                    indices.Add(id[a]);
                                    indices.Add(id[a] + vcount);
                                }

                                // dep is the cumulative fraction for the water-layer interfaces;
                                // area stays separate as the sediment depth offset.
                                float dep = 0;
                                for (l = cell.KL; l < m_model.Grid.KC; l++)
                                {
                                    dep += m_model.Grid.DZCK(c, l - 1);
                                    if (l < m_k1 || l > m_k2) continue;

                                    for (int a = 0; a < 4; a++)
                                    {
                                        int m = id[a];
                                        float z = m_cwsel[m].Z - m_cbed[m].Z;
                                        float z1 = m_cbed[m].Z + z * dep;
                                        vertices.Add(m_viewer.Transform(m_cbed[m].X, m_cbed[m].Y, z1));
                                        n[a] = total++;
                                    }//end for

                                    for (int a = 0; a < 4; a++)
                                    {
                                        indices.Add(n[a]);
                                        indices.Add(n[(a + 1) % 4]);
                                    }//end for
                                }//end for l

                                // Same sediment walk as the BedLayer branch, offsetting from the
                                // unmoved bed vertices.
                                if (m_model.SedimentModule.IsSedZLJ)
                                {
                                    for (l = (bedtop[c] > 0) ? bedtop[c] - 1 : 0; l < m_model.KB; l++)
                                    {
                                        area -= bedthickness[c][l];

                                        for (int a = 0; a < 4; a++)
                                        {
                                            int m = id[a];
                                            vertices.Add(
                                                m_viewer.Transform(m_cbed[m].X, m_cbed[m].Y, m_cbed[m].Z + area));
                                            n[a] = total++;
                                        }//end for a

                                        for (int a = 0; a < 4; a++)
                                        {
                                            indices.Add(n[a]);
                                            indices.Add(n[(a + 1) % 4]);
                                            indices.Add(id[a]);
                                            indices.Add(n[a]);
                                        }//end for
                                    }//end for
                                }
                                else
                                {
                                    for (l = (bedtop[c] <= m_model.KB) ? bedtop[c] - 1 : m_model.KB - 1; l >= 0; l--)
                                    {
                                        area -= bedthickness[c][l];

                                        for (int a = 0; a < 4; a++)
                                        {
                                            int m = id[a];
                                            vertices.Add(m_viewer.Transform(m_cbed[m].X, m_cbed[m].Y,  m_cbed[m].Z + area));
                                            n[a] = total++;
                                        }//end for a

                                        for (int a = 0; a < 4; a++)
                                        {
                                            indices.Add(n[a]);
                                            indices.Add(n[(a + 1) % 4]);
                                            indices.Add(id[a]);
                                            indices.Add(n[a]);
                                        }//end for
                                    }//end for
                                }
                            }//end foreach
                        }//end if

                        // For WaterBedLayerOutline, the water outline branch above already
                        // appended vertices, and total carries on from its count so these bed
                        // vertices get the next indices; for BedLayerOutline total is still 0.
                        if ((ViewType == GridView.BedLayerOutline) || (ViewType == GridView.WaterBedLayerOutline))
                        {
                            for (k = 0; k < m_model.Grid.LC; k++)
                            {
                                Cell cell = m_model.Grid.Cells[k];
                                I = cell.Col - 1;
                                J = cell.Row - 1;
                                if (I < m_i1 || I > m_i2 || J < m_j1 || J > m_j2) continue;
                                float bottom = (m_bottom != null) ? m_bottom[k] : cell.BELV;

                                id = new int[8];
                                // z starts at the cell bottom and decreases by each sediment
                                // thickness, using the same layer ranges as the BedLayer branch.
                                float z = bottom;   
                                for (i = 0; i < 4; i++)
                                {
                                    vertices.Add(m_viewer.Transform((float) cell.X[i], (float) cell.Y[i], z));
                                    id[i] = total++;
                                }//end for
                                for (i = 0; i < 4; i++)
                                {
                                    indices.Add(id[i]);
                                    indices.Add(id[(i + 1)%4]);
                                }//end for
                                // id[4..7] end up holding the deepest level, which the verticals
                                // below connect to the bottom ring.
                                if (m_model.SedimentModule.IsSedZLJ)
                                {
                                    for (j = (bedtop[k] > 0) ? bedtop[k] - 1 : 0; j < m_model.KB; j++)
                                    {
                                        z -= bedthickness[k][j];
                                        for (i = 0; i < 4; i++)
                                        {
                                            vertices.Add(m_viewer.Transform((float)cell.X[i], (float)cell.Y[i], z));
                                            id[i + 4] = total++;
                                        }
                                        for (i = 0; i < 4; i++)
                                        {
                                            indices.Add(id[i + 4]);
                                            indices.Add(id[(i + 1) % 4 + 4]);
                                        }
                                    }//end for
                                }
                                else
                                {
                                    for (j = (bedtop[k] <= m_model.KB) ? bedtop[k] - 1 : m_model.KB - 1; j >= 0; j--)
                                    {
                                        z -= bedthickness[k][j];
                                        for (i = 0; i < 4; i++)
                                        {
                                            vertices.Add(m_viewer.Transform((float)cell.X[i], (float)cell.Y[i], z));
                                            id[i + 4] = total++;
                                        }
                                        for (i = 0; i < 4; i++)
                                        {
                                            indices.Add(id[i + 4]);
                                            indices.Add(id[(i + 1) % 4 + 4]);
                                        }
                                    }//end for
                                }

                                for (i = 0; i < 4; i++)
                                {
                                    indices.Add(id[i]);
                                    indices.Add(id[i + 4]);
                                }//end for
                            }//end foreach cell
                        }//end if

                        // Bed column outline: one box per cell from the bottom down to the sum of
                        // its sediment thicknesses, with no intermediate levels.
                        if ((ViewType == GridView.BedColumnOutline) || (ViewType == GridView.WaterBedColumnOutline))
                        {
                            // Created once and reused, since every cell rewrites all eight
                            // entries.
                            id = new int[8];
                            for (k = 0; k < m_model.Grid.LC; k++)
                            {
                                Cell cell = m_model.Grid.Cells[k];
                                I = cell.Col - 1;
                                J = cell.Row - 1;
                                if (I < m_i1 || I > m_i2 || J < m_j1 || J > m_j2) continue;
                                float bottom = (m_bottom != null) ? m_bottom[k] : cell.BELV;
                                for (i = 0; i < 4; i++){
                                    vertices.Add(viewer.Transform((float)cell.X[i], (float)cell.Y[i], bottom));
                                    id[i] = total++;
                                }
                                // The thickness sum uses the same layer ranges as the layered
                                // branches, so the box reaches the same deepest level.
                                if (m_model.SedimentModule.IsSedZLJ) {
                                    for (j = (bedtop[k] > 0) ? bedtop[k] - 1 : 0; j < m_model.KB; j++)
                                    {
                                        bottom -= bedthickness[k][j];
                                    }//end for
                                } else {
                                    for (j = (bedtop[k] <= m_model.KB) ? bedtop[k] - 1 : m_model.KB - 1; j >= 0; j--)
                                    {
                                        bottom -= bedthickness[k][j];
                                    }//end for
                                }

                                for (i = 0; i < 4; i++)
                                {
                                    vertices.Add(viewer.Transform((float)cell.X[i], (float)cell.Y[i], bottom));
                                    id[i + 4] = total++;
                                }//end for
                                for (i = 0; i < 4; i++)
                                {
                                    indices.Add(id[i]);
                                    indices.Add(id[(i + 1)%4]);
                                    indices.Add(id[i + 4]);
                                    indices.Add(id[(i + 1)%4 + 4]);
                                    indices.Add(id[i]);
                                    indices.Add(id[i + 4]);
                                }//end for
                            }//end foreach cell
                        }//end if
                    }//end if
                }//end if
            }//end if
            //------------------------------------------------------

            ClearVBO();
            // The old buffer is cleared before the new arrays replace it and are loaded.
            m_vertices = vertices.ToArray();
            m_indices = indices.ToArray();
            LoadVBO();
        }//end Update3D()

        //---------------------------------------------------------------------
        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            // Draws the buffer built by Update3D; nothing appears until Update3D has run at least
            // once.
            if (!m_visible || !ShowGrid) return;

            // A transparent pen or Custom dash style suppresses all 3D grid drawing, the outline
            // included.
            if (ShowGrid && GridLine.Color != Color.Transparent && GridLine.DashStyle != DashStyle.Custom)
            {
                // The light state is remembered so it can be restored after drawing unlit lines.
                bool lightOn = Light.LightOn;
                GL.Disable(EnableCap.Light0);
                GL.Disable(EnableCap.Lighting);

                Viewer.SetLineStyle(GridLine);

                // The draw path follows VersionGL: VBO at 1500 or above, vertex arrays at 1100 or
                // above, immediate mode below that. Lines matches the index pairs Update3D emits.
                if (viewer.VersionGL >= 1500)
                    DrawVBO(viewer, PrimitiveType.Lines, false, selectionMode:selectionMode);
                else if (viewer.VersionGL >= 1100)
                    DrawVertexArrays(viewer, PrimitiveType.Lines, false, selectionMode:selectionMode);
                else
                    DrawImmediate(viewer, PrimitiveType.Lines, false, selectionMode:selectionMode);

                // The outline is drawn only inside the grid block, so a hidden grid also hides it
                // in 3D.
                if (ShowOutline && GridOutline.Color != Color.Transparent && GridOutline.DashStyle != DashStyle.Custom)
                {
                    if (m_model != null && Outlines == null) Outlines = m_model.Grid.Outline();
                    Viewer.SetLineStyle(GridOutline);

                    foreach (Polyline3D line in Outlines) {
                        line.DrawLinearLines(viewer);
                    }//end foreach
                }//end if

                GL.LineWidth(1.0F);
                // Lighting is switched back on only if it was on before.
                if (lightOn) Light.LightOn = true;
            }//end if
        }//end Draw3D()
        //---------------------------------------------------------------------

        public void ShowLabel(View2D viewer)
        {
        }//end ShowLabel()

        public void UpdateLabel(View2D viewer)
        {
        }//end UpdateLabel()

        /// <summary>
        /// Init viewer layer context menu.
        /// </summary>
        /// <returns>Context menu for this layer.</returns>
        public override ContextMenu InitContexMenu()
        {
            m_menu = new ContextMenu();
            AddMenuItem("Properties", new EventHandler(ChangePropertiesClick));
            // View Extent is added only in 2D and 3D Clipping only in 3D, which keeps the item
            // count before the separator the same in both views.
            if (!m_isView3D) m_menu.MenuItems.Add(new MenuItem("View Extent", new EventHandler(ViewExtentClick)));
            AddMenuItem("Modify Data", new EventHandler(ModifyDataClick));
            if (m_isView3D) AddMenuItem("3D Clipping", ClippingClick);
            AddMenuItem("View Elevation Area Volume", ViewElevationAreaVolume);
            AddMenuItem("Export Elevation Area Volume", ExportElevationAreaVolume);
            AddMenuItem("-", null);

            AddMenuItem("Flip I", FlipIClick);
            AddMenuItem("Flip J", FlipJClick);
            AddMenuItem("Transpose", TransposeIJClick);
            AddMenuItem("Rotate CW 90°", RotateCWClick);
            AddMenuItem("Rotate CCW 90°", RotateCCWClick);
            AddMenuItem("Rotate Corners", RotateCornersClick);
            AddMenuItem("-", null);

            AddMenuItem("Convert Grid Coord", ConvertGridCoordClick, 0);
            AddMenuItem("-", null);

            // ExportGridClick switches on option numbers 0 to 4 read from the clicked item's Tag,
            // matching the trailing numbers passed here.
            AddMenuItem("Export Grid (.cvl)", ExportGridClick, 0);
            AddMenuItem("Export Grid (.rgf)", ExportGridClick, 1);
            AddMenuItem("Export Grid Cells (.kml /.shp /.mif)", ExportGridClick, 2);
            AddMenuItem("Export Grid Cell Edges (.kml /.txt /.shp /.mif)", ExportGridClick, 3);
            AddMenuItem("Export Grid Outlines (.kml /.txt /.shp /.mif)", ExportGridClick, 4);
            AddMenuItem("Remove", new EventHandler(RemoveLayerClick));
            // Applies the current editable state to the new menu.
            EditableChanged(null, null);
            return m_menu;
        }//end InitContexMenu()

        public override void ChangePropertiesClick(object obj, EventArgs e)
        {
            // Shows the options dialog modally, then refreshes the manager's data and raises the
            // properties-changed notification.
            frmGridOptions f = new frmGridOptions(this);
            f.StartPosition = FormStartPosition.CenterParent;
            Utilities.SetControlCenter(m_manager.Parent, f);
            f.ShowDialog(m_manager.Parent);
            m_manager.RefreshData();
            OnPropertiesChanged(obj, e);
            // Records the action code in the usage log.
            TrackLogs.InsertCode(19001, "");
        }//end ChangePropertiesClick()

        public void ConvertGridCoordClick(object obj, EventArgs e)
        {
            frmGridCoordSys f = new frmGridCoordSys(this);
            f.StartPosition = FormStartPosition.CenterParent;
            Utilities.SetControlCenter(m_manager.Parent, f);
            f.ShowDialog(m_manager.Parent);
            m_manager.RefreshData();
            TrackLogs.InsertCode(19007, "");
        }//end ConvertGridCoordClick()

        public virtual void ClippingClick(object obj, EventArgs e)
        {
            // Update3D filters cells by m_i1 to m_i2 and m_j1 to m_j2 and layers by m_k1 to m_k2,
            // so the geometry is rebuilt only when the clip dialog returns OK.
            var f = new frmClip3D(this, false);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Update3D(m_viewer, Time, TimeIdx);
            }//end if
        }//end ClippingClick()

        public void FlipIClick(object obj, EventArgs e)
        {
            if (m_model != null && m_model.Grid != null)
            {
                // The grid is changed in place; the display list is cleared so the 2D view is
                // issued again, and all layers then reload their data.
                m_model.Grid.FlipI();
                ClearDisplayList();
                ReloadAllLayerData(obj, e);
            }//end if
        }//end FlipIClick()

        public void FlipJClick(object obj, EventArgs e)
        {
            if (m_model != null && m_model.Grid != null)
            {
                m_model.Grid.FlipJ();
                ClearDisplayList();
                ReloadAllLayerData(obj, e);
            }//end if
        }//end FlipJClick()

        public void TransposeIJClick(object obj, EventArgs e)
        {
            if (m_model != null && m_model.Grid != null)
            {
                m_model.Grid.TransposeIJ();
                ClearDisplayList();
                ReloadAllLayerData(obj, e);
            }//end if
        }//end TransposeIJClick()

        public void RotateCWClick(object obj, EventArgs e)
        {
            if (m_model != null && m_model.Grid != null)
            {
                m_model.Grid.RotateCW();
                ClearDisplayList();
                ReloadAllLayerData(obj, e);
            }//end if
        }//end RotateCWClick()

        public void RotateCCWClick(object obj, EventArgs e)
        {
            if (m_model != null && m_model.Grid != null)
            {
                m_model.Grid.RotateCCW();
                ClearDisplayList();
                ReloadAllLayerData(obj, e);
            }//end if
        }//end RotateCCWClick()


        public void RotateCornersClick(object obj, EventArgs e)
        {
            if (m_model != null && m_model.Grid != null)
            {
                // Calls CheckCellCorners with true; unlike the flip and rotate handlers it clears
                // the display list but reloads no other layers.
                m_model.Grid.CheckCellCorners(true);
                ClearDisplayList();
                TrackLogs.InsertCode(19006, "");
            }//end if
        }//end RotateCornersClick()

        public void ExportGridClick(object obj, EventArgs e)
        {
            // The option number comes from the clicked menu item's Tag; 0 to 4 select CVL, RGF,
            // cells, cell edges and outlines.
            int option = Convert.ToInt16((obj as MenuItem).Tag);

            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                // Options 0 and 1 get their own filters; options 2 to 4 share the KML/Shape/All
                // filter.
                if (option == 0) { dlg.Filter = "CVL files (*.cvl)|*.cvl|All files (*.*)|*.*"; }
                else if (option == 1) { dlg.Filter = "RiverTools RGF files (*.rgf)|*.rgf|All files (*.*)|*.*"; }
                else { dlg.Filter = "Google KML files (*.kml)|*.kml|Shape Files (*.shp)|*.shp|All files (*.*)|*.*"; }

                dlg.InitialDirectory = FolderSettings.GetWorkingFolder();
                // Cancelling the dialog ends the export without writing or logging.
                if (dlg.ShowDialog(m_manager.Parent) != DialogResult.OK) return;
                FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                string desc = "";
                bool result = false;
                // For options 2 and 3 the FilterIndex picks the writer: 3, 4 and 5 go to the KML,
                // shapefile and MIF writers, and any other index goes to the plain text writer.
                // Option 4 leaves the choice to ExportGridOutlines, which goes by the file
                // extension.
                switch (option)
                {
                    case 0:
                        desc = "CVL grid";
                        result = ExportCVLGrid(dlg.FileName);
                        TrackLogs.InsertCode(19008, "");
                        break;
                    case 1:
                        desc = "RiverTools grid";
                        result = ExportRgfGrid(dlg.FileName);
                        TrackLogs.InsertCode(19009, "");
                        break;
                    case 2:
                        desc = "cell grid";
                        TrackLogs.InsertCode(19010, "");
                        if (dlg.FilterIndex == 3) result = ExportKML(dlg.FileName, null, null);
                        else if (dlg.FilterIndex == 4) result = ExportShapefile(dlg.FileName, null);
                        else if (dlg.FilterIndex == 5) result = ExportGridCellsMIF(dlg.FileName);
                        else result = ExportGridCells(dlg.FileName);
                        break;
                    case 3:
                        desc = "grid lines";
                        TrackLogs.InsertCode(19011, "");
                        if (dlg.FilterIndex == 3) result = ExportGridLinesKML(dlg.FileName);
                        else if (dlg.FilterIndex == 4) result = ExportGridLinesSHP(dlg.FileName);
                        else if (dlg.FilterIndex == 5) result = ExportGridLinesMIF(dlg.FileName);
                        else result = ExportGridLines(dlg.FileName);
                        break;
                    case 4:
                        desc = "grid outlines";
                        TrackLogs.InsertCode(19012, "");
                        result = ExportGridOutlines(dlg.FileName);
                        break;
                }//end switch

                // The success message is shown only when the chosen exporter returns true.
                if (result) MessageBox.Show(string.Format("Current {0} has been exported to:\n{1}.", desc, dlg.FileName));
            }
            catch (Exception ex)
            {
                // Any exception from the dialog or an exporter is shown in an error box instead of
                // propagating.
                MessageBox.Show(ex.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }//end ExportGridClick()

        public void ExportElevationAreaVolume(object obj, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder();

                if (dlg.ShowDialog(m_manager.Parent) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    // Writes the elevation, area and volume table to the chosen text file.
                    ComputeElevationAreaVolume(dlg.FileName);
                    TrackLogs.InsertCode(19005, "");
                }//end if
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }//end ExportElevationAreaVolume()

        /// <summary>
        /// Generate Elevation, Area and Volume curves
        /// </summary>
        public void ViewElevationAreaVolume(object obj, EventArgs e)
        {
            // Elevations are the distinct cell BELV values in ascending order, so equal bed levels
            // share one row.
            float[] depths = m_model.Grid.Cells.Select(c => c.BELV).Distinct().OrderBy(z => z).ToArray();
            int count = depths.Length;

            // At least two elevations are needed for a curve, and a subscriber must exist;
            // otherwise nothing is computed.
            if (count > 1 && OnPlotCurves != null)
            {
                TrackLogs.InsertCode(19004, "");
                double[] areas = new double[count];
                double[] volumes = new double[count];
                for (int i = 0; i < count; i++)
                {
                    // Area at an elevation is the summed area of all cells whose BELV is at or
                    // below it, so the areas never decrease.
                    areas[i] = m_model.Grid.Cells.Where(c => c.BELV <= depths[i]).Sum(c => c.Area);

                    if(i == 0)
                    {
                        volumes[i] = 0;
                    }
                    else
                    {
                        // Volume follows the trapezoid rule. Example: cells of area 10, 20, 30 at
                        // BELV 1, 2, 4 give areas 10, 30, 60 and volumes 0, 0.5·(30+10)·1 = 20,
                        // and 20 + 0.5·(60+30)·2 = 110.
                        volumes[i] = volumes[i - 1] + 0.5 * (areas[i] + areas[i - 1]) * (depths[i] - depths[i - 1]);
                    }
                }//end for

                VolumeElevationEventArgs s = new VolumeElevationEventArgs(m_model, depths, volumes, areas);
                OnPlotCurves(obj, s);
            }//end if
        }//end ViewElevationAreaVolume()

        /// <summary>
        /// Output calculated results to an ASCII file
        /// </summary>
        /// <param name="fileName"></param>
        public void ComputeElevationAreaVolume(string fileName)
        {
            // Areas and volumes are written scaled by 1e-6.
            double factor = 1.0e-6;

            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine("Elevation, Area(LxW), Volume(C-m)");

                    // Same elevation, area and volume calculation as ViewElevationAreaVolume,
                    // without its minimum of two elevations: one elevation writes a single row
                    // with zero volume, and an empty grid writes only the header.
                    float[] depths = m_model.Grid.Cells.Select(c => c.BELV).Distinct().OrderBy(z => z).ToArray();
                    int count = depths.Length;
                    double[] areas = new double[count];
                    double[] volumes = new double[count];
                    for (int i = 0; i < count; i++)
                    {
                        areas[i] = m_model.Grid.Cells.Where(c => c.BELV <= depths[i]).Sum(c => c.Area);

                        if (i == 0)
                        {
                            volumes[i] = 0;
                        }
                        else
                        {
                            volumes[i] = volumes[i - 1] + 0.5 * (areas[i] + areas[i - 1]) * (depths[i] - depths[i - 1]);
                        }
                        // Area and volume are rounded to whole numbers after scaling; an area of
                        // 3,400,000 is written as 3.
                        sw.WriteLine("{0,10:F3}, {1,10:0}, {2,10:0}", depths[i], areas[i] * factor, volumes[i] * factor);
                    }//end for
                }
            }
            catch (Exception ex)
            {
                // Write errors are reported through CommonLib rather than rethrown.
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
        }//end ComputeElevationAreaVolume()

        /// <summary>
        /// Shows the separator and grid edit items only while the layer is editable.
        /// </summary>
        public new void EditableChanged(object obj, EventArgs e)
        {

            // Fixed indices 5 to 10 depend on the item order set up in InitContexMenu; adding or
            // moving items before Rotate CCW changes which items are toggled.
            for (int i = 5; i < 11; i++)
            {
                m_menu.MenuItems[i].Visible = m_editable;
            }//end for
        }//end EditableChanged()

        /// <summary>
        /// Generate center cell, x,y,depth data from given grid
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="XYC"></param>
        public static void GetGridCells(Grid grid, out double[,,] XYC, out int M, out int N)
        {
            // Builds an IC by JC array with one entry per cell at (Col − 1, Row − 1); a cell's Col
            // must not exceed IC, nor its Row JC.
            M = grid.IC;
            N = grid.JC;

            XYC = new double[M, N, 4];
            Array.Clear(XYC, 0, M * N * 4);

            Cell cell;
            int i, j;
            for (int k = 0; k < grid.Cells.Count; k++)
            {
                cell = grid.Cells[k];
                i = cell.Col - 1;
                j = cell.Row - 1;
                XYC[i, j, 0] = cell.Xc;
                XYC[i, j, 1] = cell.Yc;
                XYC[i, j, 2] = cell.BELV;
                // Slot 3 is 1 for positions holding a cell; all other positions stay at zero,
                // which later code treats as empty.
                XYC[i, j, 3] = 1;
            }//end for
        }//end GetGridCells()

        public static void GetGridNodes(Grid grid, out double[,,] XYC, out int M, out int N)
        {
            // Nodes are one more than cells in each direction, since each cell spans nodes i to i
            // + 1 and j to j + 1.
            M = grid.IC + 1;
            N = grid.JC + 1;

            XYC = new double[M, N, 4];
            Array.Clear(XYC, 0, M * N * 4);

            Cell cell;
            int i, j;
            for (int k = 0; k < grid.Cells.Count; k++)
            {
                cell = grid.Cells[k];
                i = cell.Col - 1;
                j = cell.Row - 1;

                // Corner k of a cell goes to a fixed node: X[0] at (i,j), X[1] at (i,j+1), X[2] at
                // (i+1,j+1), X[3] at (i+1,j). Each node sums coordinates and BELV from every cell
                // touching it and counts them in slot 3.
                XYC[i, j, 0] += cell.X[0];
                XYC[i, j, 1] += cell.Y[0];
                XYC[i, j, 2] += cell.BELV;
                XYC[i, j, 3] += 1;

                XYC[i, j + 1, 0] += cell.X[1];
                XYC[i, j + 1, 1] += cell.Y[1];
                XYC[i, j + 1, 2] += cell.BELV;
                XYC[i, j + 1, 3] += 1;

                XYC[i + 1, j + 1, 0] += cell.X[2];
                XYC[i + 1, j + 1, 1] += cell.Y[2];
                XYC[i + 1, j + 1, 2] += cell.BELV;
                XYC[i + 1, j + 1, 3] += 1;

                XYC[i + 1, j, 0] += cell.X[3];
                XYC[i + 1, j, 1] += cell.Y[3];
                XYC[i + 1, j, 2] += cell.BELV;
                XYC[i + 1, j, 3] += 1;
            }//end for

            // Sums are divided by the count, giving averages. Example: a node shared by four cells
            // with corner X of 10, 10, 10.2, 9.8 gets X = 10. Nodes no cell touches keep 0 in
            // every slot.
            for (j = 0; j < N; j++)
            {
                for (i = 0; i < M; i++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        XYC[i, j, 0] /= XYC[i, j, 3];
                        XYC[i, j, 1] /= XYC[i, j, 3];
                        XYC[i, j, 2] /= XYC[i, j, 3];
                    }
                }//end for i
            }//end for j
        }//end GetGridNodes()

        public static void CheckEmptyGridNodes(double[,,] XYC, int M, int N, out int M1, out int N1, out int M2, out int N2)
        {
            M1 = 0; M2 = M - 1;
            N1 = 0; N2 = N - 1;
            int i, j;
            bool found = true;

            // Each loop drops one empty edge line at a time until a populated node appears; at
            // least one populated node is required, or the limits run past the array and the
            // access throws.
            while (found)
            {
                i = M2;
                for (j = N1; j <= N2; j++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        found = false;
                        break;
                    }
                }//end for

                if (found) M2--;
            }//end while

            found = true;
            while (found)
            {
                j = N2;
                for (i = M1; i <= M2; i++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        found = false;
                        break;
                    }
                }//end for

                if (found) N2--;
            }//end while

            found = true;
            while (found)
            {
                i = M1;
                for (j = N1; j <= N2; j++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        found = false;
                        break;
                    }
                }//end for

                if (found) M1++;
            }//end while

            found = true;
            while (found)
            {
                j = N1;
                for (i = M1; i <= M2; i++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        found = false;
                        break;
                    }
                }//end for

                if (found) N1++;
            }//end while
        }//end CheckEmptyGridNodes()

        //traditional ReduceGridNodes()
        public static void ReduceGridNodes(ref double[,,] XYC, ref int M, ref int N)
        {
            // Like CheckEmptyGridNodes, but empty leading rows and columns are removed by shifting
            // the data toward index 0; M and N shrink while the array keeps its size, so only the
            // leading M by N part is meaningful afterwards.
            int i, j, k;
            bool found = true;

            // Trailing empty lines are removed just by lowering M or N, with no data moved.
            while (found)
            {
                i = M - 1;
                for (j = 0; j < N; j++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        found = false;
                        break;
                    }
                }//end for

                if (found) M = M - 1;
            }//end while

            found = true;
            while (found)
            {
                j = N - 1;
                for (i = 0; i < M; i++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        found = false;
                        break;
                    }
                }//end for

                if (found) N = N - 1;
            }//end while

            found = true;
            while (found)
            {
                i = 0;
                for (j = 0; j < N; j++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        found = false;
                        break;
                    }
                }//end for

                if (found)
                {
                    for (i = 0; i < M - 1; i++)
                    {
                        for (j = 0; j < N; j++)
                        {
                            for (k = 0; k < 4; k++)
                            {
                                XYC[i, j, k] = XYC[i + 1, j, k];
                            }//end for
                        }//end for j
                    }//end for i

                    M = M - 1;
                }//end if
            }//end while

            found = true;
            while (found)
            {
                j = 0;
                for (i = 0; i < M; i++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        found = false;
                        break;
                    }
                }//end for

                if (found)
                {
                    for (j = 0; j < N - 1; j++)
                    {
                        for (i = 0; i < M; i++)
                        {
                            for (k = 0; k < 4; k++)
                            {
                                XYC[i, j, k] = XYC[i, j + 1, k];
                            }//end for
                        }//end for i
                    }//end for j

                    N = N - 1;
                }//end if
            }//end while
        }//end ReduceGridNodes()

        /// <summary>
        /// Calculate vector value on mesh nodes from cell centers
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="input"></param>
        /// <param name="output"></param>
        /// <param name="M"></param>
        /// <param name="N"></param>
        public static void GetNodeVectors(Grid grid, float[][] input, out float[,,] output, out int M, out int N)
        {
            // Averages a two-component value per cell onto nodes with the same corner mapping as
            // GetGridNodes; input[0] and input[1] are indexed by each cell's position in
            // Grid.Cells.
            M = grid.IC + 1;
            N = grid.JC + 1;

            output = new float[M, N, 2];
            int[,] counter = new int[M, N];

            Array.Clear(output, 0, M * N * 2);
            Array.Clear(counter, 0, M * N);

            Cell cell;
            int i, j;
            for (int k = 0; k < grid.Cells.Count; k++)
            {
                cell = grid.Cells[k];
                i = cell.Col - 1;
                j = cell.Row - 1;
                output[i, j, 0] += input[0][k];
                output[i, j, 1] += input[1][k];
                counter[i, j]++;

                output[i, j + 1, 0] += input[0][k];
                output[i, j + 1, 1] += input[1][k];
                counter[i, j + 1]++;

                output[i + 1, j + 1, 0] += input[0][k];
                output[i + 1, j + 1, 1] += input[1][k];
                counter[i + 1, j + 1]++;

                output[i + 1, j, 0] += input[0][k];
                output[i + 1, j, 1] += input[1][k];
                counter[i + 1, j]++;
            }//end for

            for (j = 0; j < N; j++)
            {
                for (i = 0; i < M; i++)
                {
                    // A node touched by no cell gets NaN rather than 0, so callers can tell it has
                    // no data.
                    if (counter[i, j] > 0)
                    {
                        output[i, j, 0] /= counter[i, j];
                        output[i, j, 1] /= counter[i, j];
                    }
                    else
                    {
                        output[i, j, 0] = float.NaN;
                        output[i, j, 1] = float.NaN;
                    }
                }//end for i
            }//end for j
        }//end GetNodeVectors()

        /// <summary>
        /// Scalar form of GetNodeVectors: cell values averaged onto nodes, NaN where no cell
        /// touches a node.
        /// </summary>
        public static void GetNodeValues(Grid grid, float[] input, out float[,] output, out int M, out int N)
        {
            M = grid.IC + 1;
            N = grid.JC + 1;

            output = new float[M, N];
            int[,] counter = new int[M, N];

            Array.Clear(output, 0, M * N);
            Array.Clear(counter, 0, M * N);

            Cell cell;
            int i, j;
            for (int k = 0; k < grid.Cells.Count; k++)
            {
                cell = grid.Cells[k];
                i = cell.Col - 1;
                j = cell.Row - 1;
                output[i, j] += input[k];
                counter[i, j]++;

                output[i, j + 1] += input[k];
                counter[i, j + 1]++;

                output[i + 1, j + 1] += input[k];
                counter[i + 1, j + 1]++;

                output[i + 1, j] += input[k];
                counter[i + 1, j]++;
            }//end for

            for (j = 0; j < N; j++)
            {
                for (i = 0; i < M; i++)
                {
                    if (counter[i, j] > 0)
                    {
                        output[i, j] /= counter[i, j];
                    }
                    else
                    {
                        output[i, j] = float.NaN;
                    }
                }//end for i
            }//end for j        
        }//end GetNodeValues()

        /// <summary>
        /// Writes every populated node with 1-based indices, a code, the averaged X and Y, and the
        /// averaged BELV, after fixed header lines.
        /// </summary>
        public bool ExportCVLGrid(string fileName)
        {
            int i, j;
            double[,,] XYC;
            int M, N;
            GetGridNodes(m_model.Grid, out XYC, out M, out N);
            Grid grid = m_model.Grid;
            int LC = grid.LC;

            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine("GRID_NAME   Grid 1                  ");
                    sw.WriteLine("!     K     Row     Col    Code             UTME          UTMN        DEPTH");
                    sw.WriteLine("!");
                    // The header carries the node counts M and N and the model's UTMZ.
                    sw.WriteLine(" GRID_INFO    {0}        {1}     0    {2}", M, N, m_model.UTMZ);
                    sw.WriteLine(" USER_SCALE        1.00         1.00         1.00         0.00         0.00");
                    sw.WriteLine(" USER_UNIT_CAPTION   usft");
                    sw.WriteLine(" USER_ORIGIN         1.00         1.00     0.00000         0.00      1.00000");
                    sw.WriteLine(" USER_AXIS           0.00         0.00         0.00         0.00");

                    int id, code;
                    for (i = 0; i < M; i++)
                    {
                        for (j = 0; j < N; j++)
                        {
                            // Only nodes touched by at least one cell are written.
                            if (XYC[i, j, 3] > 0)
                            {
                                id = m_model.Grid.CellMap[i,j];
                                // The code is that of the cell CellMap names when its id lies
                                // between 1 and LC; any other id is written negated, so an id of 0
                                // gives code 0.
                                code = ( id > 0 && id <= LC) ? grid.Cells[id - 1].Code : -id;
                                sw.WriteLine("={0,10:0}{1,8:0}{2,8:0} {3,7:0}      {4,15:0.000}{5,14:0.000}{6,12:0.00}",
                                         (i + 1), (j + 1), code, XYC[i, j, 0], XYC[i, j, 1], XYC[i, j, 2]);
                            }//end if
                        }//end for j
                    }//end for i
                }//end using
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }

            return true;
        }//end ExportCVLGrid()

        public bool ExportRgfGrid(string fileName)
        {
            int i, j;
            double[,,] XYC;
            int M, N;
            GetGridNodes(m_model.Grid, out XYC, out M, out N);

            try
            {
                // The extension is forced to .rgf whatever the user typed.
                using (StreamWriter sw = new StreamWriter(Path.ChangeExtension(fileName, ".rgf")))
                {
                    sw.WriteLine("RiverTools Rectilinear Grid File");
                    sw.WriteLine("Model Date: {0}", DateTime.Now);
                    sw.WriteLine("Units: meters");
                    sw.WriteLine("Columns: {0}", M);
                    sw.WriteLine("Rows: {0}", N);
                    sw.WriteLine("Projection {0}  {1}  {2}", 0, 0, 0);
                    // The first pass writes slot 0 of every node and the second slot 1, one block
                    // per J index, nodes with no cell included as 0.
                    for (j = 0; j < N; j++)
                    {
                        sw.Write("Y {0}  ", (j + 1));
                        for (i = 0; i < M; i++)
                        {
                            sw.Write("  {0,10:0.#####} ", XYC[i, j, 0]);
                            // Five values per line; a wrapped line gets a five-space indent only
                            // when more values follow.
                            if ((i + 1) % 5 == 0)
                            {
                                sw.WriteLine();
                                if (i < M - 1) sw.Write("{0}", "     ");
                            }
                        }//end for i

                        // A closing newline is needed only when the last line is short. Example: M
                        // = 7 wraps after the fifth value and ends after the seventh; M = 10 has
                        // already ended on the wrap.
                        if (M % 5 > 0) sw.WriteLine();
                    }//end for j

                    for (j = 0; j < N; j++)
                    {
                        sw.Write("X {0}  ", (j + 1));
                        for (i = 0; i < M; i++)
                        {
                            sw.Write("  {0,10:0.#####} ", XYC[i, j, 1]);
                            if ((i + 1) % 5 == 0)
                            {
                                sw.WriteLine();
                                if (i < M - 1) sw.Write("{0}", "     ");
                            }
                        }//end for i

                        if (M % 5 > 0) sw.WriteLine();
                    }//end for j
                }//end using
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }

            return true;
        }//end ExportRgfGrid()

        /// <summary>
        /// The extension picks the layout: .kml, the comma lists for .shp, .txt and .grd, or the
        /// fallback, whose extension is forced to .mif.
        /// </summary>
        public bool ExportGridCells(string fileName)
        {
            LayerType type;
            string ext = Path.GetExtension(fileName).ToLower();
            if (ext == ".kml") type = LayerType.Polygon;
            else if (ext == ".shp" || ext == ".txt" || ext == ".grd") type = LayerType.Shapefile;
            else
            {
                type = LayerType.PolyMap;
                ext = ".mif";
            }//end if

            try
            {
                using (StreamWriter sw = new StreamWriter(Path.ChangeExtension(fileName, ext)))
                {
                    switch (type)
                    {
                        // Writes a text listing headed with the current time; each cell is named
                        // from its ID, Col and Row.
                        case LayerType.Polygon:
                            sw.WriteLine("Google KML EFDC Cells: {0}", DateTime.Now);
                            Cell cell;
                            for (int i = 0; i < m_model.Grid.Cells.Count; i++)
                            {
                                cell = m_model.Grid.Cells[i];
                                sw.WriteLine("CELL {0}_{1}_{2}", cell.ID, cell.Col, cell.Row);
                                sw.WriteLine("POLY {0} {1}", 5, 2);
                                for (int j = 0; j < 5; j++)
                                {
                                    // j % 4 repeats corner 0 as the fifth point, closing each
                                    // ring.
                                    int m = j % 4;
                                    sw.WriteLine("{0,11:0.000}{1,11:0.000}", cell.X[m], cell.Y[m]);
                                }//end for j
                            }//end for i
                            break;
                        // One comma line per corner with BELV and the corner number 1 to 4, then
                        // corner 0 again numbered 1 to close the ring.
                        case LayerType.Shapefile:
                            for (int i = 0; i < m_model.Grid.Cells.Count; i++)
                            {
                                cell = m_model.Grid.Cells[i];
                                for (int j = 0; j < 4; j++)
                                {
                                    sw.WriteLine("{0,20:0.000},{1,20:0.000},{2,20:0.000},{3}", cell.X[j], cell.Y[j], cell.BELV, (j + 1));
                                }//end for
                                sw.WriteLine("{0,20:0.000},{1,20:0.000},{2,20:0.000},{3}", cell.X[0], cell.Y[0], cell.BELV, 1);
                            }//end for
                            break;
                        default:
                            for (int i = 0; i < m_model.Grid.Cells.Count; i++)
                            {
                                cell = m_model.Grid.Cells[i];
                                // Each block opens with the cell centre and name, lists five
                                // numbered points closing the ring, and ends with corner 0 marked
                                // END.
                                sw.WriteLine("{0,10:0.000} {1,10:0.000}  CELL {2}_{3}_{4}", cell.Xc, cell.Yc, cell.ID, cell.Col, cell.Row);
                                for (int j = 0; j < 5; j++)
                                {
                                    int m = j % 4;
                                    sw.WriteLine("{0,10:0.000} {1,10:0.000} {2,10}", cell.X[m], cell.Y[m], j + 1);
                                }//end for j
                                sw.WriteLine("{0,10:0.000} {1,10:0.000} END   ", cell.X[0], cell.Y[0]);
                            }//end for i
                            break;
                    }//end switch
                }//end using
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }

            return true;
        }//end ExportGridCells()

        public bool ExportGridCellsMIF(string fileName)
        {
            int i, j;
            Projection projection = new Projection();
            projection.Zone = m_model.UTMZ;

            try
            {
                // A .mif file of regions and a matching .mid file of attributes are written
                // together, one .mid line per region in the same order.
                using (StreamWriter sw = new StreamWriter(Path.ChangeExtension(fileName, ".mif")))
                using (StreamWriter fo = new StreamWriter(Path.ChangeExtension(fileName, ".mid")))
                {
                    sw.WriteLine("Version 300");
                    sw.WriteLine("Charset \"WindowsLatin1\"");
                    sw.WriteLine("Delimiter \",\"");
                    sw.WriteLine(projection.MiCoordSys());
                    // The eight declared columns match, in order, the eight values written to the
                    // .mid line for each cell.
                    sw.WriteLine("Columns 8");
                    sw.WriteLine("   I Integer");
                    sw.WriteLine("   J Integer");
                    sw.WriteLine("   ID Integer");
                    sw.WriteLine("   XCEN Float");
                    sw.WriteLine("   YCEN Float");
                    sw.WriteLine("   ELEV Float");
                    sw.WriteLine("   DXE Float");
                    sw.WriteLine("   DYE Float");

                    sw.WriteLine("Data");
                    Cell cell;
                    for (i = 0; i < m_model.Grid.Cells.Count; i++)
                    {
                        cell = m_model.Grid.Cells[i];
                        // Each cell is a four-point region with a fixed pen line.
                        sw.WriteLine("Region {0}", 4);
                        for (j = 0; j < 4; j++)
                        {
                            sw.WriteLine("{0,10:0.0} {1,10:0.0}", cell.X[j], cell.Y[j]);
                        }//end for j
                        sw.WriteLine("   Pen (1, 2, 0)");

                        fo.WriteLine("{0},{1},{2},{3:0.0},{4:0.0},{5:0.00},{6:0.0},{7:0.0}", 
                                     cell.Col, cell.Row, cell.ID, cell.Xc, cell.Yc, cell.BELV, cell.DX, cell.DY);
                    }//end for i
                }//end using
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }

            return true;
        }//end ExportGridCellsMIF()

        public bool ExportGridLines(string fileName)
        {
            int i, j;
            double[,,] XYC;
            int M, N;
            GetGridNodes(m_model.Grid, out XYC, out M, out N);

            // The writer is picked by extension: .xyz, the Ldb writer for .txt, .bls and .ldb,
            // .p2d, and any other extension is changed to .p2d.
            Func<StreamWriter, Polyline3D, string, bool> function = Polyline3D.ExportP2D;
            string ext = Path.GetExtension(fileName).ToLower();
            if (ext == ".xyz") function = Polyline3D.ExportXYZ;
            else if (ext == ".txt" || ext == ".bls" || ext == ".ldb") function = Polyline3D.ExportLdb;
            else if (ext != ".p2d")
            {
                ext = ".p2d";
                function = Polyline3D.ExportP2D;
            }//end if

            Polyline3D poly = new Polyline3D();
            try
            {
                using (StreamWriter sw = new StreamWriter(Path.ChangeExtension(fileName, ext)))
                {
                    for (i = 0; i < M; i++)
                    {
                        for (j = 0; j < N; j++)
                        {
                            // An empty node ends the current run, which is written once it holds
                            // more than one point.
                            if (XYC[i, j, 3] > 0)
                            {
                                poly.Points.Add(new Point3D(XYC[i, j, 0], XYC[i, j, 1], 0));
                            }
                            else if (poly.PointCount > 1)
                            {
                                function(sw, poly, string.Format("Line{0:0000}", i + 1));
                                poly.Clear();
                            }
                        }//end for j

                        // A run still open at the end of a line is written before the next line
                        // starts.
                        if (poly.PointCount > 1)
                        {
                            function(sw, poly, string.Format("Line{0:0000}", i + 1));
                            poly.Clear();
                        }//end if
                    }//end for i

                    for (j = 0; j < N; j++)
                    {
                        for (i = 0; i < M; i++)
                        {
                            if (XYC[i, j, 3] > 0)
                            {
                                poly.Points.Add(new Point3D(XYC[i, j, 0], XYC[i, j, 1], 0));
                            }
                            else if (poly.PointCount > 1)
                            {
                                function(sw, poly, string.Format("Line{0:0000}", j + 1));
                                poly.Clear();
                            }
                        }//end for i

                        if (poly.PointCount > 1)
                        {
                            function(sw, poly, string.Format("Line{0:0000}", j + 1));
                            poly.Clear();
                        }//end if
                    }//end for j
                }//end using
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }

            return true;
        }//end ExportGridLines()

        public bool ExportGridLinesKML(string fileName)
        {
            // Conversion to geographic coordinates needs a UTM zone of 1 to 60 or −1 to −60; zone
            // 0 or anything beyond ±60 aborts with a message and returns false.
            if (m_model.UTMZ < -60 || m_model.UTMZ > 60 || m_model.UTMZ == 0)
            {
                MessageBox.Show("UTM zone should be between 1 and 60 or between -1 and -60 to convert grid data to geographic coordinates.");
                return false;
            }//end if

            int i, j;
            double[,,] XYC;
            int M, N;
            GetGridNodes(m_model.Grid, out XYC, out M, out N);
            Projection projection = new Projection();
            projection.Zone = m_model.UTMZ;

            string description = "Layer Description";
            XmlDocument doc = new XmlDocument();
            // The KML document is named after the layer, and one shared line style in the grid
            // line colour is referenced by every polyline.
            XmlElement root = KeyHoleWriter.CreateDocument(doc, base.Name);
            XmlElement style = KeyHoleWriter.CreateElement(doc, root, "Style");
            style.SetAttribute("id", description);
            KeyHoleWriter.CreateLineStyle(doc, style, GridLine.Color, 1.0F);

            Polyline3D poly = new Polyline3D();
            for (i = 0; i < M; i++)
            {
                for (j = 0; j < N; j++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        poly.Points.Add(new Point3D(XYC[i, j, 0], XYC[i, j, 1], 0));
                    }
                    else if (poly.PointCount > 1)
                    {
                        KeyHoleWriter.CreatePolyline(doc, root, poly, projection, string.Format("Line{0:0000}", i + 1), description);
                        poly.Clear();
                    }
                }//end for j

                if (poly.PointCount > 1)
                {
                    KeyHoleWriter.CreatePolyline(doc, root, poly, projection, string.Format("Line{0:0000}", i + 1), description);
                    poly.Clear();
                }//end if
            }//end for i

            for (j = 0; j < N; j++)
            {
                for (i = 0; i < M; i++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        poly.Points.Add(new Point3D(XYC[i, j, 0], XYC[i, j, 1], 0));
                    }
                    else if (poly.PointCount > 1)
                    {
                        KeyHoleWriter.CreatePolyline(doc, root, poly, projection, string.Format("Line{0:0000}", j + 1), description);
                        poly.Clear();
                    }
                }//end for i

                if (poly.PointCount > 1)
                {
                    KeyHoleWriter.CreatePolyline(doc, root, poly, projection, string.Format("Line{0:0000}", j + 1), description);
                    poly.Clear();
                }//end if

            }//end for j

            // Unlike the other line exports, the result of the file write is returned.
            return KeyHoleWriter.WriteToFile(doc, fileName);
        }//end ExportGridLinesKML()

        public bool ExportGridLinesSHP(string fileName)
        {
            int M, N;
            double[,,] XYC;
            GetGridNodes(m_model.Grid, out XYC, out M, out N);

            int count = 0, total = 0;
            List<double> px = new List<double>();
            List<double> py = new List<double>();
            List<double> pz = new List<double>();
            // The .dbf and .shp files are created under the same name with one integer field, and
            // each grid line becomes an Arc record.
            IntPtr DBF = ShapeLib.DBFCreate(fileName);
            ShapeLib.DBFAddField(DBF, "LINE_NO", ShapeLib.DBFFieldType.FTInteger, 3, 0);
            IntPtr SHP = ShapeLib.SHPCreate(fileName, ShapeLib.ShapeType.Arc);

            // Writes the collected points as one record and resets the point lists and the point
            // counter.
            Action step = () =>
            {
                IntPtr line = ShapeLib.SHPCreateSimpleObject(ShapeLib.ShapeType.Arc, total, px.ToArray(), py.ToArray(), pz.ToArray());
                ShapeLib.SHPWriteObject(SHP, count, line);
                ShapeLib.SHPDestroyObject(line);
                // Arguments are evaluated left to right, so the record index is the old count and
                // the stored value the new one. Example: the first line is record 0 with LINE_NO
                // 1.
                ShapeLib.DBFWriteIntegerAttribute(DBF, count++, 0, count);
                px.Clear();
                py.Clear();
                pz.Clear();
                total = 0;
            };

            int i, j;
            for (i = 0; i < M; i++)
            {
                for (j = 0; j < N; j++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        px.Add(XYC[i, j, 0]);
                        py.Add(XYC[i, j, 1]);
                        pz.Add(0);
                        total++;
                    }
                    else if (total > 1)
                    {
                        step();
                    }
                }//end for j

                // A run still open at the end of a line is written before the next line starts.
                if (total > 1) step();
            }//end for i

            for (j = 0; j < N; j++)
            {
                for (i = 0; i < M; i++)
                {
                    if (XYC[i, j, 3] > 0)
                    {
                        px.Add(XYC[i, j, 0]);
                        py.Add(XYC[i, j, 1]);
                        pz.Add(0);
                        total++;
                    }
                    else if (total > 1)
                    {
                        step();
                    }
                }//end for i

                if (total > 1) step();
            }//end for j

            // Both handles are closed before the projection file for the model's UTMZ is written
            // next to them.
            ShapeLib.SHPClose(SHP);
            ShapeLib.DBFClose(DBF);

            Projection.WriteProjectionFile(fileName, m_model.UTMZ);
            return true;
        }//end ExportGridLinesSHP()

        public bool ExportGridLinesMIF(string fileName)
        {
            int i, j;
            double[,,] XYC;
            int M, N;
            GetGridNodes(m_model.Grid, out XYC, out M, out N);
           
            Projection projection = new Projection();
            projection.Zone = m_model.UTMZ;

            Polyline3D poly = new Polyline3D();
            try
            {
                using (StreamWriter mid = new StreamWriter(Path.ChangeExtension(fileName, ".mid")))
                using (StreamWriter sw = new StreamWriter(Path.ChangeExtension(fileName, ".mif")))
                {
                    sw.WriteLine("Version 300");
                    sw.WriteLine("Charset \"WindowsLatin1\"");
                    sw.WriteLine("Delimiter \",\"");
                    sw.WriteLine(projection.MiCoordSys());
                    sw.WriteLine("Columns 2");
                    sw.WriteLine("   I Integer");
                    sw.WriteLine("   J Integer");
                    sw.WriteLine("Data");
                    for (i = 0; i < M; i++)
                    {
                        for (j = 0; j < N; j++)
                        {
                            if (XYC[i, j, 3] > 0)
                            {
                                poly.Points.Add(new Point3D(XYC[i, j, 0], XYC[i, j, 1], 0));
                            }
                            else if (poly.PointCount > 1)
                            {
                                Polyline3D.ExportMif(sw, poly, string.Format("Line{0:0000}J  0", i + 1));
                                mid.WriteLine("{0},{1}", i + 1, 0);
                                poly.Clear();
                            }
                        }//end for j

                        if (poly.PointCount > 1)
                        {
                            Polyline3D.ExportMif(sw, poly, string.Format("Line{0:0000}J  0", i + 1));
                            mid.WriteLine("{0},{1}", i + 1, 0);
                            poly.Clear();
                        }//end if
                    }//end for i

                    for (j = 0; j < N; j++)
                    {
                        for (i = 0; i < M; i++)
                        {
                            if (XYC[i, j, 3] > 0)
                            {
                                poly.Points.Add(new Point3D(XYC[i, j, 0], XYC[i, j, 1], 0));
                            }
                            else if (poly.PointCount > 1)
                            {
                                // Second-pass lines record I 0 with their 1-based J.
                                Polyline3D.ExportMif(sw, poly, string.Format("LineJ{0:0000}  0", j + 1));
                                mid.WriteLine("{0},{1}", 0, j + 1);
                                poly.Clear();
                            }
                        }//end for i

                        if (poly.PointCount > 1)
                        {
                            Polyline3D.ExportMif(sw, poly, string.Format("LineJ{0:0000}  0", j + 1));
                            mid.WriteLine("{0},{1}", 0, j + 1);
                            poly.Clear();
                        }//end if
                    }//end for j
                }//end using
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }

            return true;
        }//end ExportGridLinesMIF()

        /// <summary>
        /// Builds a KML document with one polygon placemark named Area per outline line, converting
        /// each point from the projected zone to longitude and latitude.
        /// </summary>
        public bool ExportGridOutlineKML(string fileName, List<Polyline3D> lines)
        {
            if (m_model.UTMZ < -60 || m_model.UTMZ > 60 || m_model.UTMZ == 0)
            {
                MessageBox.Show("UTM zone should be between 1 and 60 or between -1 and -60 to convert grid data to geographic coordinates.");
                return false;
            }//end if

            Projection projection = new Projection();
            projection.Zone = m_model.UTMZ;

            double lon, lat;
            string description = "Layer Description";
            XmlDocument doc = new XmlDocument();
            XmlElement root = KeyHoleWriter.CreateDocument(doc, base.Name);
            XmlElement style = KeyHoleWriter.CreateElement(doc, root, "Style");
            style.SetAttribute("id", description);
            KeyHoleWriter.CreateLineStyle(doc, style, GridLine.Color, 1.0F);
            // A transparent fill style, so only the outline edges show.
            KeyHoleWriter.CreatePolyStyle(doc, style, Color.Transparent, false, true);

            for (int i = 0; i < lines.Count; i++)
            {
                XmlElement placemark = KeyHoleWriter.CreateElement(doc, root, "Placemark");
                KeyHoleWriter.CreateElement(doc, placemark, "name", "Area");
                KeyHoleWriter.CreateElement(doc, placemark, "styleUrl", "#" + description);
                string coordinates = "";
                for (int j = 0; j < lines[i].Points.Count; j++)
                {
                    Point3D p = lines[i].Points[j];
                    projection.Unproject(p.X, p.Y, out lon, out lat);
                    // Invariant culture keeps a decimal point in the coordinates whatever the
                    // system locale; height is always 0.
                    coordinates += string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00000000} {1:0.00000000} {2:0.00000000} ", lon, lat, 0);
                }//end for j

                KeyHoleWriter.CreatePolygon(doc, placemark, coordinates);
            }//end for i

            return KeyHoleWriter.WriteToFile(doc, fileName);
        }//end ExportGridOutlineKML()

        /// <summary>
        /// Writes the layer's Outlines list as polygon records, one per line with more than one
        /// point, with an AREA_NO attribute.
        /// </summary>
        public bool ExportGridOutlineSHP(string fileName, List<Polyline3D> lines)
        {
            IntPtr DBF = ShapeLib.DBFCreate(fileName);
            ShapeLib.DBFAddField(DBF, "AREA_NO", ShapeLib.DBFFieldType.FTInteger, 3, 0);
            IntPtr SHP = ShapeLib.SHPCreate(fileName, ShapeLib.ShapeType.Polygon);

            for (int j = 0; j < Outlines.Count; j++)
            {
                Polyline3D line = Outlines[j];
                if (line.PointCount > 1)
                {
                    int count = line.PointCount;
                    double[] px = new double[count];
                    double[] py = new double[count];
                    double[] pz = new double[count];
                    for (int i = 0; i < count; i++)
                    {
                        px[i] = line.Points[i].X;
                        py[i] = line.Points[i].Y;
                        pz[i] = line.Points[i].Z;
                    }//end for

                    IntPtr poly = ShapeLib.SHPCreateSimpleObject(ShapeLib.ShapeType.Polygon, count, px, py, pz);
                    ShapeLib.SHPWriteObject(SHP, j, poly);
                    ShapeLib.SHPDestroyObject(poly);
                    // The attribute is the 1-based position of the line in Outlines, and the
                    // record index is its 0-based position.
                    ShapeLib.DBFWriteIntegerAttribute(DBF, j, 0, j + 1);
                }//end if
            }//end for j

            ShapeLib.SHPClose(SHP);
            ShapeLib.DBFClose(DBF);

            // A projection file for the model's UTMZ is written beside the shapefile.
            Projection.WriteProjectionFile(fileName, m_model.UTMZ);
            return true;
        }//end ExportGridOutlineSHP()

        /// <summary>
        /// Writes the cached domain outlines in the format picked by the file extension.
        /// </summary>
        public bool ExportGridOutlines(string fileName)
        {
            // Builds and caches the outlines if no draw has done so yet.
            if (m_model != null && Outlines == null) Outlines = m_model.Grid.Outline();

            string ext = Path.GetExtension(fileName).ToLower();
            // The KML and shapefile writers' results are not passed on; this method returns true
            // whatever they return.
            if (ext == ".kml" || ext == ".htm") ExportGridOutlineKML(fileName, Outlines);
            else if (ext == ".shp") ExportGridOutlineSHP(fileName, Outlines);
            else if (ext == ".mif")
            {
                // MIF export writes one region per outline with more than one point, and a
                // matching .mid line holding its 1-based number.
                Projection projection = new Projection();
                projection.Zone = m_model.UTMZ;
                try
                {
                    using (StreamWriter fo = new StreamWriter(Path.ChangeExtension(fileName, ".mid")))
                    using (StreamWriter sw = new StreamWriter(Path.ChangeExtension(fileName, ".mif")))
                    {
                        sw.WriteLine("Version 300");
                        sw.WriteLine("Charset \"WindowsLatin1\"");
                        sw.WriteLine("Delimiter \",\"");
                        sw.WriteLine(projection.MiCoordSys());
                        sw.WriteLine("Columns 1");
                        sw.WriteLine("   id Integer");
                        sw.WriteLine("Data");

                        for (int i = 0; i < Outlines.Count; i++)
                        {
                            Polyline3D poly = Outlines[i];
                            if (poly.PointCount > 1)
                            {
                                Polyline3D.ExportMif(sw, poly, string.Format("Region {0}              1", i + 1));
                                fo.WriteLine("{0}", i + 1);
                            }//end if
                        }//end for i
                    }//end using
                }
                catch (Exception ex)
                {
                    CommonLib.ShowReadWriteFileError(fileName, ex);
                }//end try-catch
            }
            else if (ext == ".ldb")
            {
                try
                {
                    // The .ldb text starts with a dated header line, then one polygon per outline.
                    using (StreamWriter sw = new StreamWriter(fileName))
                    {
                        sw.WriteLine("GridOutline: {0}", DateTime.Now);
                        for (int i = 0; i < Outlines.Count; i++)
                        {
                            Polyline3D.ExportLdb(sw, Outlines[i], string.Format("Polygon {0}", i + 1));
                        }//end for i
                    }//end using      
                }
                catch (Exception ex)
                {
                    CommonLib.ShowReadWriteFileError(fileName, ex);
                }//end try-catch
            }
            else if (ext == ".txt" || ext == ".grd" || ext == ".xyz")
            {
                try
                {
                    // .txt, .grd and .xyz all use the XYZ writer with region names.
                    using (StreamWriter sw = new StreamWriter(fileName))
                    {
                        for (int i = 0; i < Outlines.Count; i++)
                        {
                            Polyline3D.ExportXYZ(sw, Outlines[i], string.Format("Region {0}              1", i + 1));
                        }//end for i
                    }//end using      
                }
                catch (Exception ex)
                {
                    CommonLib.ShowReadWriteFileError(fileName, ex);
                }//end try-catch
            }
            else
            {
                // Any other extension is changed to .blg and written with the P2D writer.
                fileName = Path.ChangeExtension(fileName, ".blg");
                try
                {
                    using (StreamWriter sw = new StreamWriter(fileName))
                    {
                        for (int i = 0; i < Outlines.Count; i++)
                        {
                            Polyline3D.ExportP2D(sw, Outlines[i], string.Format("Boundary {0}", i + 1));
                        }//end for i
                    }//end using 
                }
                catch (Exception ex)
                {
                    CommonLib.ShowReadWriteFileError(fileName, ex);
                }//end try-catch
            }//end if

            return true;
        }//end ExportGridOutlines()

        /// <summary>
        /// Writes settings as key=value lines; the base class section comes first here, unlike the
        /// IniFile overload.
        /// </summary>
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            base.WriteIniFile(fo, Section);
            // Booleans are written with their default text form, True or False.
            fo.WriteLine("ShowGrid=" + ShowGrid);
            fo.WriteLine("ShowOutline=" + ShowOutline);
            fo.WriteLine("ShowEast=" + ShowEast);
            fo.WriteLine("ShowSouth=" + ShowSouth);
            fo.WriteLine("UseCorners=" + UseCorners);
            IniWriter.WritePen(fo, "GridLine", GridLine);
            IniWriter.WritePen(fo, "GridOutline", GridOutline);
            IniWriter.WritePen(fo, "EastLine", EastLine);
            IniWriter.WritePen(fo, "SouthLine", SouthLine);

            // Label fonts are keyed by 1-based position, so the lists must hold the same number of
            // entries when read back.
            for (int i = 0; i < Lables.Count; i++)
            {
                IniWriter.WriteFont(fo, string.Format("Lable{0}", i + 1), Lables[i].Font);
            }//end for i
            for (int i = 0; i < UserLables.Count; i++)
            {
                IniWriter.WriteFont(fo, string.Format("UserLabel{0}", i + 1), UserLables[i].Font);
            }//end for i
            IniWriter.WriteFont(fo, "LabelFont", LabelFont);
            IniWriter.WriteColor(fo, "LableBgColor", LableBgColor);
            IniWriter.WriteColor(fo, "LabelColor", LabelColor);
            fo.WriteLine("LabelAlign=" + (int)LabelAlign);
            fo.WriteLine("LabelIJ=" + LabelIJ);
            fo.WriteLine("LabelSkipI=" + LabelSkipI);
            fo.WriteLine("LabelSkipJ=" + LabelSkipJ);
            // isView3D is saved so that ReadIniFile can rebuild the matching context menu.
            fo.WriteLine("isView3D=" + m_isView3D);
        }//end WriteIniFile()

        /// <summary>
        /// Writes the same keys through IniFile, with the base class section written last.
        /// </summary>
        public override void WriteIniFile(IniFile fi, string Section)
        {
            fi.WriteBoolean(Section, "ShowGrid", ShowGrid);
            fi.WriteBoolean(Section, "ShowOutline", ShowOutline);
            fi.WriteBoolean(Section, "ShowEast", ShowEast);
            fi.WriteBoolean(Section, "ShowSouth", ShowSouth);
            fi.WriteBoolean(Section, "UseCorners", UseCorners);
            fi.WritePen(Section, "GridLine", GridLine);
            fi.WritePen(Section, "GridOutline", GridOutline);
            fi.WritePen(Section, "EastLine", EastLine);
            fi.WritePen(Section, "SouthLine", SouthLine);

            for (int i = 0; i < Lables.Count; i++)
            {
                fi.WriteFont(Section, string.Format("Lable{0}", i + 1), Lables[i].Font);
            }//end for i

            for (int i = 0; i < UserLables.Count; i++)
            {
                fi.WriteFont(Section, string.Format("UserLabel{0}", i + 1), UserLables[i].Font);
            }//end for i
            fi.WriteFont(Section, "LabelFont", LabelFont);
            fi.WriteColor(Section, "LableBgColor", LableBgColor);
            fi.WriteColor(Section, "LabelColor", LabelColor);

            fi.WriteInteger(Section, "LabelAlign", (int)LabelAlign);
            fi.WriteBoolean(Section, "LabelIJ", LabelIJ);
            fi.WriteInteger(Section, "LabelSkipI", LabelSkipI);
            fi.WriteInteger(Section, "LabelSkipJ", LabelSkipJ);
            fi.WriteBoolean(Section, "isView3D", m_isView3D);
            base.WriteIniFile(fi, Section);
        }//end WriteIniFile()

        /// <summary>
        /// Restores settings saved by WriteIniFile, then redraws and rebuilds the menu.
        /// </summary>
        public override void ReadIniFile(IniFile fi, string Section)
        {
            // Missing keys fall back to defaults that differ from the constructor's: ShowGrid and
            // UseCorners false, background White, alignment 0.
            ShowGrid = fi.ReadBoolean(Section, "ShowGrid", false);
            ShowOutline = fi.ReadBoolean(Section, "ShowOutline", false);
            ShowEast = fi.ReadBoolean(Section, "ShowEast", false);
            ShowSouth = fi.ReadBoolean(Section, "ShowSouth", false);
            UseCorners = fi.ReadBoolean(Section, "UseCorners", false);

            // Pens are read with null as the fallback when their keys are missing.
            GridLine = fi.ReadPen(Section, "GridLine", null);
            GridOutline = fi.ReadPen(Section, "GridOutline", null);
            EastLine = fi.ReadPen(Section, "EastLine", null);
            SouthLine = fi.ReadPen(Section, "SouthLine", null);

            // Fonts are read only for label entries already in the lists; this does not add
            // entries.
            for (int i = 0; i < Lables.Count; i++)
            {
                Lables[i].Font = fi.ReadFont(Section, string.Format("Lable{0}", i + 1));
            }//end for i
            for (int i = 0; i < UserLables.Count; i++)
            {
                UserLables[i].Font = fi.ReadFont(Section, string.Format("UserLabel{0}", i + 1));
            }//end for i

            LabelFont = fi.ReadFont(Section, "LabelFont");
            LableBgColor = fi.ReadColor(Section, "LableBgColor", Color.White);
            LabelColor = fi.ReadColor(Section, "LabelColor", Color.Black);
            LabelAlign = (ContentAlignment)fi.ReadInteger(Section, "LabelAlign", 0);
            LabelIJ = fi.ReadBoolean(Section, "LabelIJ", true);
            LabelSkipI = fi.ReadInteger(Section, "LabelSkipI", 1);
            LabelSkipJ = fi.ReadInteger(Section, "LabelSkipJ", 1);
            m_isView3D = fi.ReadBoolean(Section, "isView3D", false);
            base.ReadIniFile(fi, Section);

            // The menu is rebuilt because m_isView3D may have changed, which decides between View
            // Extent and 3D Clipping.
            ReDraw();
            InitContexMenu();
        }//end ReadIniFile()

    }//end class
}//end namespace
