/*
 * Draws a model's masked cell faces and partial blocks (sill and draft) as lines on the 2D map and
 * as vertical quads in the 3D view. Draw records two line passes into a display list: fully masked
 * south and west faces with LineStyle, then faces with a nonzero sill-plus-draft sum with the
 * dashed BlockLine pen. Update3D turns the same faces into four-vertex quads built on the grid's
 * bed and water-surface vertices and loads them into the layer's buffers. Draw3D then picks a
 * drawing path by GL version, and each path is forced to draw quads. UpdateBounds fits the layer
 * extents to the masked faces, and both pens are saved to and read from the ini file.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using OpenTK.Graphics.OpenGL;
using OpenTK;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Custom Layer for mask layer, level 2
    /// </summary>
    public class MaskLayer : EFDC_Layer
    {
        /// <summary>
        /// Depth and bottom arrays stored by SetDataMask along with the viewer and index ranges.
        /// </summary>
        float[] m_depth;
        float[] m_bottom;
        /// <summary>
        /// Pen for the second 2D pass, which draws faces with a nonzero sill or draft. It is saved
        /// under the key "User Block Line", while m_line is saved as "Block Line".
        /// </summary>
        public Pen BlockLine;
        /// <summary>
        /// Builds the context menu and both pens: m_line is solid black at width 3, and BlockLine
        /// is dashed black at width 5.
        /// </summary>
        public MaskLayer(int id)
            : base(id)
        {
            InitContexMenu();
            this.ID = id;
            m_type = LayerType.MASK;
            m_line = new Pen(Color.Black, 3.0f);

            BlockLine = new Pen(Color.Black, 5.0f);
            BlockLine.DashStyle = DashStyle.Dash;
        }
        /// <summary>
        /// Runs the id-only constructor first, so the menu and pens exist. m_model must be set
        /// before UpdateBounds, because UpdateBounds returns at once when the model is null.
        /// </summary>
        public MaskLayer(int id, Model model)
            : this(id)
        {
            m_model = model;
            UpdateBounds();
        }
        /// <summary>
        /// Chains to the base constructor and not to this(id), so InitContexMenu, m_type, m_line
        /// and BlockLine are not set here. Bounds take the full grid extents, and the upper index
        /// limits become the last zero-based column, row and layer. With a null model these are
        /// left as the base set them.
        /// </summary>
        public MaskLayer(int id, Model model, bool isView3D)
            : base(id)
        {
            this.ID = id;
            m_model = model;
            m_isView3D = isView3D;

            if (m_model != null)
            {
                Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
                Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);

                m_i2 = model.Grid.IC - 1;
                m_j2 = model.Grid.JC - 1;
                m_k2 = model.Grid.KC - 1;
            }
        }

        /// <summary>
        /// Fits Bounds to the corners of the masked faces only. A south face uses corners 0 and 3,
        /// and a west face uses corners 0 and 1. For example, a single south-masked cell with
        /// X[0]=10 and X[3]=20 gives an x range of 10 to 20.
        /// </summary>
        public void UpdateBounds()
        {
            if (m_model == null)
                return;

            // The limits start at the opposite extremes, so the first masked corner replaces them.
            double xmin = double.MaxValue;
            double ymin = double.MaxValue;
            double xmax = double.MinValue;
            double ymax = double.MinValue;
            bool hasMask = false;
            foreach (Cell c in m_model.Grid.Cells)
            {
                if (c.MaskedSouth)
                {
                    hasMask = true;
                    xmin = Math.Min(xmin, c.X[0]);
                    xmax = Math.Max(xmax, c.X[0]);
                    ymin = Math.Min(ymin, c.Y[0]);
                    ymax = Math.Max(ymax, c.Y[0]);

                    xmin = Math.Min(xmin, c.X[3]);
                    xmax = Math.Max(xmax, c.X[3]);
                    ymin = Math.Min(ymin, c.Y[3]);
                    ymax = Math.Max(ymax, c.Y[3]);
                }
                if (c.MaskedWest)
                {
                    hasMask = true;
                    xmin = Math.Min(xmin, c.X[0]);
                    xmax = Math.Max(xmax, c.X[0]);
                    ymin = Math.Min(ymin, c.Y[0]);
                    ymax = Math.Max(ymax, c.Y[0]);

                    xmin = Math.Min(xmin, c.X[1]);
                    xmax = Math.Max(xmax, c.X[1]);
                    ymin = Math.Min(ymin, c.Y[1]);
                    ymax = Math.Max(ymax, c.Y[1]);
                }
            }

            // With no masked face the limits are still at MaxValue and MinValue, so the whole grid
            // extent is used instead.
            if (hasMask)
            {
                Bounds.SetLimX(xmin, xmax);
                Bounds.SetLimY(ymin, ymax);
            }
            else
            {
                Bounds.SetLimX(m_model.Grid.Xmin, m_model.Grid.Xmax);
                Bounds.SetLimY(m_model.Grid.Ymin, m_model.Grid.Ymax);
            }
        }

        /// <summary>
        /// Draw to 2D map
        /// </summary>
        /// <param name="viewer"></param>
        public override void Draw(Viewer viewer)
        {
            // An invisible layer draws nothing and leaves any cached display list untouched.
            if (!m_visible)
                return;
            // Geometry is only rebuilt when no display list exists. Otherwise the cached list is
            // replayed by CallDisplayList below.
            if (m_gl_id <= 0)
            {
                // Corner 0 is the shared start of every face line, so it never changes.
                int idx1 = 0;

                // While animating, no display list is recorded and the lines go straight to GL.
                // m_gl_id then stays unset, so the lines are rebuilt on every frame.
                if (!viewer.IsAnimate)
                    BeginDisplayList();

                Viewer.SetLineStyle(LineStyle);
                GL.LineWidth(LineStyle.Width);
                GL.Color3(LineStyle.Color);

                GL.Begin(PrimitiveType.Lines);

                int idx2;
                int idx3;

                foreach (Cell cell in m_model.Grid.Cells)
                {
                    // The sign of the cell area picks which of corners 1 and 3 ends each face.
                    // With a positive area the south face runs 0–3 and the west face 0–1. With a
                    // zero or negative area these are swapped.
                    if (cell.Area > 0)
                    {
                        idx2 = 1;
                        idx3 = 3;
                    }
                    else
                    {
                        idx2 = 3;
                        idx3 = 1;
                    }

                    // First pass: fully masked faces, drawn in the layer's LineStyle.
                    if (cell.MaskedSouth)
                    {
                        viewer.Vertex(cell.X[idx1], cell.Y[idx1], 0);
                        viewer.Vertex(cell.X[idx3], cell.Y[idx3], 0);
                    }
                    if (cell.MaskedWest)
                    {
                        viewer.Vertex(cell.X[idx1], cell.Y[idx1], 0);
                        viewer.Vertex(cell.X[idx2], cell.Y[idx2], 0);
                    }

                }
                GL.End();

                // Second pass: partial blocks, drawn with the dashed BlockLine pen over the first
                // pass.
                Viewer.SetLineStyle(BlockLine);
                GL.LineWidth(BlockLine.Width);
                GL.Color3(BlockLine.Color);
                GL.Begin(PrimitiveType.Lines);

                foreach (Cell cell in m_model.Grid.Cells)
                {
                    if (cell.Area > 0)
                    {
                        idx2 = 1;
                        idx3 = 3;
                    }
                    else
                    {
                        idx2 = 3;
                        idx3 = 1;
                    }

                    // U blocking draws on the same edge as the west face and V blocking on the
                    // same edge as the south face. A cell whose sill and draft sum to zero, for
                    // example 1 and -1, draws nothing here.
                    if (cell.BLDRAFTU + cell.BLSILLU != 0)
                    {
                        viewer.Vertex(cell.X[idx1], cell.Y[idx1], 0);
                        viewer.Vertex(cell.X[idx2], cell.Y[idx2], 0);
                    }

                    if (cell.BLDRAFTV + cell.BLSILLV != 0)
                    {
                        viewer.Vertex(cell.X[idx1], cell.Y[idx1], 0);
                        viewer.Vertex(cell.X[idx3], cell.Y[idx3], 0);
                    }

                }
                GL.End();

                if (!viewer.IsAnimate)
                    EndDisplayList();
            }
            // Runs in both cases: after a fresh recording, or to replay the cached list.
            CallDisplayList();

            // Restores width 1 and turns off line stipple, so later drawing does not inherit this
            // layer's line settings.
            GL.LineWidth(1.0f);
            GL.Disable(EnableCap.LineStipple);
        }

        /// <summary>
        /// Check if the model has mask
        /// </summary>
        /// <param name="isPartially"></param>
        /// <returns></returns>
        public bool HasMask(bool isPartially)
        {
            // With isPartially true only sill and draft values count, and otherwise only fully
            // masked faces count. The search returns on the first matching cell, and an empty cell
            // list gives false.
            if (isPartially)
            {
                foreach (Cell cell in m_model.Grid.Cells)
                {
                    if (cell.BLDRAFTU + cell.BLSILLU != 0)
                        return true;
                    if (cell.BLDRAFTV + cell.BLSILLV != 0)
                        return true;
                }

            }
            else
            {
                foreach (Cell cell in m_model.Grid.Cells)
                {
                    if (cell.MaskedSouth)
                        return true;
                    if (cell.MaskedWest)
                        return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Stores the viewer, the depth and bottom arrays and the index ranges, then rebuilds the
        /// 3D geometry at the layer's current Time and TimeIdx. The int.MaxValue defaults leave the
        /// upper ranges unbounded.
        /// </summary>
        public void SetDataMask(View3D viewer, float[] depth, float[] bottom, int i1 = 0,
            int i2 = int.MaxValue, int j1 = 0, int j2 = int.MaxValue, int k1 = 0, int k2 = int.MaxValue)
        {
            m_viewer = viewer;
            m_depth = depth;
            m_bottom = bottom;
            m_i1 = i1;
            m_i2 = i2;
            m_j1 = j1;
            m_j2 = j2;
            m_k1 = k1;
            m_k2 = k2;
            Update3D(m_viewer, Time, TimeIdx);
        }
        public override void Update3D(Viewer viewer, double time, int timeIdx, Object data = null)
        {
            m_viewer = viewer;

            // Without a viewer, model or grid, the existing buffers are kept unchanged.
            if (m_viewer == null || m_model == null || m_model.Grid == null)
                return;

            Grid grid = m_model.Grid;

            // The vertex map and index are built on first use, because every face below reads
            // corner vertices through the map.
            if (grid.VertexCount == 0 || grid.VertexMap == null)
                grid.BuildVertexMap(0, null, null);

            if (grid.VertexIndex == null)
                grid.BuildVertexIndex();

            // The map holds corner node numbers by zero-based [column, row], and VertexBed and
            // VertexWSEL are indexed by those numbers.
            int[,] map = grid.VertexMap;
            Vector3[] vertBeds = grid.VertexBed;
            Vector3[] vertWSELs = grid.VertexWSEL;

            System.Collections.Generic.List<Vector4> colorsList = new System.Collections.Generic.List<Vector4>();
            System.Collections.Generic.List<Vector3> vertexsList = new System.Collections.Generic.List<Vector3>();
            System.Collections.Generic.List<int> indicesList = new System.Collections.Generic.List<int>();

            Vector3[] verts = new Vector3[4];
            int idx1;
            int idx2;
            int idx3;
            int idx4;
            int count = 0;
            // Scales 0–255 colour bytes to GL's 0–1 range, for example R=255 gives 1.0 and R=51
            // gives 0.2.
            float rgb = 1f / 255f;
            Color color = LineStyle.Color;

            foreach (Cell cell in m_model.Grid.Cells)
            {
                int id = cell.ID;
                // Cell Col and Row are one-based, while the map is zero-based.
                int col = cell.Col - 1;
                int row = cell.Row - 1;

                // The four corners of the cell: idx1 is (col,row), idx2 is (col,row+1), idx3 is
                // (col+1,row+1) and idx4 is (col+1,row). West faces use idx1–idx2 and south faces
                // use idx1–idx4. idx3 is not used.
                idx1 = map[col, row];
                idx2 = map[col, row + 1];
                idx3 = map[col + 1, row + 1];
                idx4 = map[col + 1, row];

                // A fully masked west face becomes a wall from the bed up to the water surface at
                // both corners.
                if (cell.MaskedWest)
                {
                    verts[0] = new Vector3(vertBeds[idx1]);
                    verts[1] = new Vector3(vertBeds[idx2]);
                    verts[2] = new Vector3(vertWSELs[idx2]);
                    verts[3] = new Vector3(vertWSELs[idx1]);
                    // Each quad adds four transformed vertices with matching colours and
                    // consecutive indices. The n-th quad added therefore owns indices 4n to 4n+3,
                    // which the Quads drawing relies on.
                    for (int i = 0; i < verts.Length; i++)
                    {
                        vertexsList.Add(m_viewer.Transform(verts[i]));
                        colorsList.Add(new Vector4(color.R * rgb, color.G * rgb, color.B * rgb, 1));
                        indicesList.Add(count++);
                    }
                }
                // A sill wall rises from the bed by BLSILLU. For example, a bed at z=-3 with a
                // sill of 1 gives a top edge at z=-2.
                if (cell.BLSILLU != 0)
                {
                    verts[0] = new Vector3(vertBeds[idx1]);
                    verts[1] = new Vector3(vertBeds[idx2]);
                    verts[2] = new Vector3(vertBeds[idx2].X, vertBeds[idx2].Y, vertBeds[idx2].Z + cell.BLSILLU);
                    verts[3] = new Vector3(vertBeds[idx1].X, vertBeds[idx1].Y, vertBeds[idx1].Z + cell.BLSILLU);
                    for (int i = 0; i < verts.Length; i++)
                    {
                        vertexsList.Add(m_viewer.Transform(verts[i]));
                        colorsList.Add(new Vector4(color.R * rgb, color.G * rgb, color.B * rgb, 1));
                        indicesList.Add(count++);
                    }
                }
                // A draft wall hangs down from the water surface. With no anchor its bottom edge
                // is the surface minus the draft, for example 4.5 - 2 = 2.5.
                if (cell.BLDRAFTU != 0)
                {
                    verts[0] = new Vector3(vertWSELs[idx1]);
                    verts[1] = new Vector3(vertWSELs[idx2]);
                    if (cell.BLANCHORU == 0)
                    {
                        verts[2] = new Vector3(vertWSELs[idx2].X, vertWSELs[idx2].Y, vertWSELs[idx2].Z - cell.BLDRAFTU);
                        verts[3] = new Vector3(vertWSELs[idx1].X, vertWSELs[idx1].Y, vertWSELs[idx1].Z - cell.BLDRAFTU);
                    }
                    else
                    {
                        verts[2] = new Vector3(vertWSELs[idx2].X, vertWSELs[idx2].Y, cell.BLANCHORU - cell.BLDRAFTU);
                        verts[3] = new Vector3(vertWSELs[idx1].X, vertWSELs[idx1].Y, cell.BLANCHORU - cell.BLDRAFTU);
                    }

                    for (int i = 0; i < verts.Length; i++)
                    {
                        vertexsList.Add(m_viewer.Transform(verts[i]));
                        colorsList.Add(new Vector4(color.R * rgb, color.G * rgb, color.B * rgb, 1));
                        indicesList.Add(count++);
                    }
                }
                // South faces repeat the three west-face cases along the idx1–idx4 edge, using the
                // V values.
                if (cell.MaskedSouth)
                {
                    verts[0] = new Vector3(vertBeds[idx1]);
                    verts[1] = new Vector3(vertBeds[idx4]);
                    verts[2] = new Vector3(vertWSELs[idx4]);
                    verts[3] = new Vector3(vertWSELs[idx1]);
                    for (int i = 0; i < verts.Length; i++)
                    {
                        vertexsList.Add(m_viewer.Transform(verts[i]));
                        colorsList.Add(new Vector4(color.R * rgb, color.G * rgb, color.B * rgb, 1));
                        indicesList.Add(count++);
                    }
                }
                if (cell.BLSILLV != 0)
                {
                    // The V-face sill quad runs from the bed up to the sill top, as the U-face
                    // sill does.
                    verts[0] = new Vector3(vertBeds[idx1]);
                    verts[1] = new Vector3(vertBeds[idx4]);
                    verts[2] = new Vector3(vertBeds[idx4].X, vertBeds[idx4].Y, vertBeds[idx4].Z + cell.BLSILLV);
                    verts[3] = new Vector3(vertBeds[idx1].X, vertBeds[idx1].Y, vertBeds[idx1].Z + cell.BLSILLV);
                    for (int i = 0; i < verts.Length; i++)
                    {
                        vertexsList.Add(m_viewer.Transform(verts[i]));
                        colorsList.Add(new Vector4(color.R * rgb, color.G * rgb, color.B * rgb, 1));
                        indicesList.Add(count++);
                    }
                }
                if (cell.BLDRAFTV != 0)
                {
                    verts[0] = new Vector3(vertWSELs[idx1]);
                    verts[1] = new Vector3(vertWSELs[idx4]);
                    if (cell.BLANCHORV == 0)
                    {
                        verts[2] = new Vector3(vertWSELs[idx4].X, vertWSELs[idx4].Y, vertWSELs[idx4].Z - cell.BLDRAFTV);
                        verts[3] = new Vector3(vertWSELs[idx1].X, vertWSELs[idx1].Y, vertWSELs[idx1].Z - cell.BLDRAFTV);
                    }
                    else
                    {
                        verts[2] = new Vector3(vertWSELs[idx4].X, vertWSELs[idx4].Y, cell.BLANCHORV - cell.BLDRAFTV);
                        verts[3] = new Vector3(vertWSELs[idx1].X, vertWSELs[idx1].Y, cell.BLANCHORV - cell.BLDRAFTV);
                    }
                    for (int i = 0; i < verts.Length; i++)
                    {
                        vertexsList.Add(m_viewer.Transform(verts[i]));
                        colorsList.Add(new Vector4(color.R * rgb, color.G * rgb, color.B * rgb, 1));
                        indicesList.Add(count++);
                    }
                }
            }

            // The old buffers are released before the arrays are replaced, and LoadVBO is called
            // with the new arrays.
            ClearVBO();
            m_vertices = vertexsList.ToArray();
            m_indices = indicesList.ToArray();
            m_colors = colorsList.ToArray();
            LoadVBO();
        }

        /// <summary>
        /// Draw to 3D map
        /// </summary>
        /// <param name="viewer">Viewer to draw</param>
        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            if (!m_visible)
                return;

            // A transparent colour or a Custom dash style hides the 3D walls altogether.
            if (LineStyle.Color != Color.Transparent && LineStyle.DashStyle != DashStyle.Custom)
            {
                // Fill mode makes each quad draw as a solid wall and not as an outline.
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
                GL.Color3(LineStyle.Color);

                // GL versions of 1500 and up use buffers, 1100 and up use vertex arrays, and older
                // versions use immediate mode.
                if (viewer.VersionGL >= 1500)
                    DrawVBO(viewer, PrimitiveType.Quads, false, selectionMode);
                else if (viewer.VersionGL >= 1100)
                    DrawVertexArrays(viewer, PrimitiveType.Quads, false, selectionMode);
                else
                    DrawImmediate(viewer, PrimitiveType.Quads, false, selectionMode);
            }
        }
        /// <summary>
        /// Draw to 3D viewer, GL version >= 1500
        /// </summary>
        /// <param name="viewer">Viewer to draw</param>
        /// <param name="texturing">Should draw as texture</param>
        public override void DrawVBO(View3D viewer, PrimitiveType type, bool texturing, bool selectionMode = false)
        {
            // The type and texturing arguments are ignored: Update3D only emits four-vertex faces,
            // so Quads without texture is always passed on. The same holds for the two methods
            // below.
            base.DrawVBO(viewer, PrimitiveType.Quads, false, selectionMode);
        }

        /// <summary>
        /// Draw to 3D viewer, GL version >= 1100
        /// </summary>
        /// <param name="viewer">Viewer to draw</param>
        /// <param name="texturing">Should draw as texture</param>
        public override void DrawVertexArrays(View3D viewer, PrimitiveType type, bool texturing, bool selectionMode = false)
        {
            base.DrawVertexArrays(viewer, PrimitiveType.Quads, false, selectionMode);
        }

        /// <summary>
        /// Draw to 3D viewer, GL version < 1100
        /// </summary>
        /// <param name="viewer">Viewer to draw</param>
        public override void DrawImmediate(View3D viewer, PrimitiveType type, bool texturing, bool selectionMode = false)
        {
            base.DrawImmediate(viewer, PrimitiveType.Quads, false, selectionMode);
        }

        /// <summary>
        /// Initialize pop-up menu when mouse is right clicked
        /// </summary>
        /// <returns>MenuStrip</returns>
        public override ContextMenu InitContexMenu()
        {
            // The menu is stored in m_menu as well as returned. "Cross Section..." uses the
            // inherited ModifyDataClick handler.
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add(new MenuItem("Properties...", new EventHandler(ChangePropertiesClick)));
            m_menu.MenuItems.Add(new MenuItem("Cross Section...", ModifyDataClick));
            m_menu.MenuItems.Add(new MenuItem("Edit Mask...", ModifyDataClick_EditMask));
            // Zoom to extents is only offered outside the 3D view.
            if (!m_isView3D)
                m_menu.MenuItems.Add(new MenuItem("Zoom To Extents...", new EventHandler(ViewExtentClick)));
            m_menu.MenuItems.Add(new MenuItem("Remove Layer", new EventHandler(RemoveLayerClick)));

            return m_menu;
        }

        /// <summary>
        /// Open Mask Options Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            frmMaskOptions frmP = new frmMaskOptions(this);
            Utilities.SetControlCenter(Manager.Parent, frmP);
            // Only an OK result logs the change and raises PropertiesChanged, so a cancel leaves
            // the listeners unaware of any edit.
            if (frmP.ShowDialog(Manager.Parent) == DialogResult.OK)
            {
                TrackLogs.InsertCode(1260002, "");
                OnPropertiesChanged(sender, e);
            }
        }

        /// <summary>
        /// Open Mask Edit Form
        /// </summary>
        public void ModifyDataClick_EditMask(object sender, EventArgs e)
        {

            // The block editor works on the model's cells directly. After OK the manager's data is
            // refreshed and the layer is redrawn, so the new mask and block values show.
            frmLayerBlock frmLayerBlockCurrent = new frmLayerBlock(m_model, null);
            Utilities.SetControlCenter(Manager.Parent, frmLayerBlockCurrent);
            if (frmLayerBlockCurrent.ShowDialog(Manager.Parent) == DialogResult.OK)
            {
                TrackLogs.InsertCode(1260003, "");
                Manager.RefreshData(null);
                ReDraw();
            }
        }

        /// <summary>
        /// Write all layer properties to ini file, pen, color, font
        /// </summary>
        /// <param name="fo">StreamWriter</param>
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            // The base properties are written first. The two pen keys written here must match
            // those read in ReadIniFile.
            base.WriteIniFile(fo, Section);

            IniWriter.WritePen(fo, "Block Line", m_line);
            IniWriter.WritePen(fo, "User Block Line", BlockLine);
        }

        /// <summary>
        /// Read all layer properties from ini file, pen, color, font
        /// </summary>
        /// <param name="fi">IniFile</param>
        public override void ReadIniFile(IniFile fi, String Section)
        {
            // The base properties are read first, then both pens are replaced.
            base.ReadIniFile(fi, Section);

            // A missing key passes null as the default pen, so ReadPen gives a new black pen.
            m_line = fi.ReadPen(Section, "Block Line", null);
            BlockLine = fi.ReadPen(Section, "User Block Line", null);

            // Redraws so the loaded pens take effect.
            ReDraw();
        }
    }
}
