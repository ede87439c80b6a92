/*
 * Builds and draws a 3D vector-field layer in which each arrow is a segment from p1 to p2,
 * anchored at a cell layer centre or at a location point and coloured from a ramp by magnitude.
 * BuildVector stores the three component arrays, rebuilds the grid's vertex map for the given
 * time, sets the ramp limits from the largest magnitude and then calls Update3D. Update3D fills
 * m_vertices with point pairs and m_colors with one colour per pair, uploads a shader program and
 * buffers, and clears the display list. Draw3D sets blending and culling state and draws through
 * DrawImmediate, which records a new display list when none exists; the VBO and vertex-array draw
 * methods read the same fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Imaging;

using OpenTK;
using OpenTK.Graphics.OpenGL;


using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EFDC {
    public class EE_Vector3D : EE_Vector2D {
        /// <summary>
        /// Indexed [component][cell][layer]; Update3D treats components 0, 1 and 2 as u, v and w,
        /// and cells by ID - 1 or by 0..LC-1.
        /// </summary>
        protected float[][][] m_values;
        /// <summary>
        /// Per-cell depth and bottom arrays; this class only passes them on to Grid.BuildVertexMap.
        /// </summary>
        protected float[] m_depth;
        protected float[] m_bottom;
        /// <summary>
        /// When true, Draw3D enables back-face culling with counter-clockwise front faces.
        /// </summary>
        protected bool m_cullBack;
        /// <summary>
        /// Shader sources from resources; CreateVBO compiles them into a new program on every
        /// Update3D.
        /// </summary>
        private string m_vertShader = EVRALIX.EFDC.Properties.Resources.Vert;
        private string m_fragShader = EVRALIX.EFDC.Properties.Resources.Frag;
        private string m_geomShader = EVRALIX.EFDC.Properties.Resources.Geom;

        public EE_Vector3D(int id)
            : base(id) {
            m_type = LayerType.Vector3D;
            m_isView3D = true;
        }
        /// <summary>
        /// m_model must be non-null because BuildVector reads m_model.Grid at once; Name is taken
        /// from the parameter only after the vector is built.
        /// </summary>
        public EE_Vector3D(View3D viewer, int id, Model model, Parameter.Parameter par, double time, float[][][] data, float[] depth, float[] bottom)
            : this(id) {
            m_viewer = viewer;
            m_model = model;
            m_par = par;
            BuildVector(time, data, depth, bottom);
            if (m_par != null) Name = m_par.Name;
        }
        /// <summary>
        /// Order matters: the vertex map must reflect this time's depth and bottom before Update3D
        /// reads VertexBed and VertexWSEL, and SetMax must set the ramp limits before Update3D
        /// interpolates colours; m_ready is set only at the end.
        /// </summary>
        public void BuildVector(double time, float[][][] data, float[] depth, float[] bottom) {
            m_values = data;
            m_depth = depth;
            m_bottom = bottom;
            m_model.Grid.BuildVertexMap(time, depth, bottom);
            SetMax(data);
            Update3D(m_viewer, time, this.TimeIdx);
            m_ready = true;
        }
        /// <summary>
        /// Finds the largest vector magnitude over the active layers of every cell (k from KL-1 to
        /// KC-1), converting each component with DisplayValue first when a parameter is set; for
        /// example components 3, 4, 0 give 5. With no cells m_max stays 0 and the ramp spans 0..0.
        /// </summary>
        private void SetMax(float[][][] a) {
            m_max = 0;
            float x;
            for (int i = 0; i < m_model.Grid.LC; i++) {
                for (int k = m_model.Grid.Cells[i].KL - 1; k < m_model.Grid.KC; k++) {
                    double v = 0;
                    for (int n = 0; n < 3; n++) {
                        x = (m_par == null ? a[n][i][k] : m_par.DisplayValue(a[n][i][k]));
                        v += x * x;
                    }
                    v = Math.Sqrt(v);
                    if (m_max < v) m_max = (float)v;
                }
            }
            m_colorramp.SetLimits(0, m_max);
        }
        /// <summary>
        /// Empty override: a unit-system change leaves this layer unchanged.
        /// </summary>
        public override void ChangeUnitSystem(UnitSystem unit_system, bool change = true) {
        }


        #region Layer3D Methods

        /// <summary>
        /// Rebuilds the arrow geometry; a hidden layer or a missing grid returns before any arrays
        /// or buffers change, so the previous geometry stays.
        /// </summary>
        public override void Update3D(Viewer viewer, double time, int timeIdx, object data = null) {
            m_viewer = viewer;
            if (!m_visible || m_model == null || m_model.Grid == null) return;
            Grid grid = m_model.Grid;

            // Falls back to a vertex map built for time 0 with no depth or bottom data when none
            // exists yet.
            if (grid.VertexCount == 0 || grid.VertexMap == null) grid.BuildVertexMap(0, null, null);
            if (grid.VertexIndex == null) grid.BuildVertexIndex();

            int[,] map = grid.VertexMap;
            Vector3[] vertexBed = grid.VertexBed;
            Vector3[] vertexWSEL = grid.VertexWSEL;

            // Each arrow's length is its components multiplied by this viewer-derived scale.
            float scale = (float)viewer.Distance(m_scale);

            List<Vector3> vertices = new List<Vector3>();
            List<Vector4> colors = null;

            Vector3 p, p1, p2;
            float x;
            int[] vm = new int[4];
            int cid, npoints;
            float zb, zs, dz, dv, u, v, w;
            System.Drawing.Color c = m_line.Color;

            if (m_line.Width > 0) GL.LineWidth(m_line.Width);
            // Per-arrow colours are collected only when a ramp with more than one entry is in use;
            // otherwise a single colour is taken from the ramp at 0.
            if (m_colorramp != null && m_colorramp.Count > 1 && UseRamp) colors = new List<Vector4>();
            else c = m_colorramp.Interpolate(0, false);

            // Location mode: arrows are placed at the points of the polylines in m_loc instead of
            // at grid cells.
            if (m_loc_map > 0 && m_loc != null) {
                float zbloc = 0f;
                // interpolate from cells to point
                double[] xloc = new double[m_model.Grid.LC];
                double[] yloc = new double[m_model.Grid.LC];
                float[] Uloc = new float[m_model.Grid.LC];
                float[] Vloc = new float[m_model.Grid.LC];
                float[] Wloc = new float[m_model.Grid.LC];
                Cell cell;
                for (int i = 0; i < m_model.Grid.LC; i++) {
                    cell = m_model.Grid.Cells[i];
                    zbloc = cell.SelectionHeight > zbloc ? cell.SelectionHeight : zbloc;
                    for (int k = m_model.Grid.Cells[i].KL - 1; k < m_model.Grid.KC; k++) {
                        xloc[i] = cell.Xc;
                        yloc[i] = cell.Yc;
                        Uloc[i] += m_values[0][i][k];
                        Vloc[i] += m_values[1][i][k];
                        Wloc[i] += m_values[2][i][k];
                    }
                }
                zbloc += 10f; //some elevation for visibility;

                // Loop over all polylines and place a loc at the point
                foreach (object o in m_loc.Objects) {
                    if (o is Polyline3D) {
                        foreach (Point3D point in (o as Polyline3D).Points) {
                            // NaN is the value used where interpolation has no result; a NaN
                            // magnitude skips the point below.
                            u = Interpolation2D.Interpolate_XYZ(point.X, point.Y, xloc, yloc, Uloc, float.NaN, 3, 3);
                            v = Interpolation2D.Interpolate_XYZ(point.X, point.Y, xloc, yloc, Vloc, float.NaN, 3, 3);
                            w = Interpolation2D.Interpolate_XYZ(point.X, point.Y, xloc, yloc, Wloc, float.NaN, 3, 3);
                            x = (float)Math.Sqrt(u * u + v * v + w*w);
                            if (m_par != null) x = m_par.DisplayValue(x);
                            if (!float.IsNaN(x)) {
                                Vector3 v0 = new Vector3((float)point.X, (float)point.Y, zbloc);
                                p = new Vector3(scale * u, scale * v, scale*w);
                                // m_position splits the arrow around its anchor: 0 starts it at
                                // v0, 1 ends it at v0, 0.5 centres it; e.g. p = (2,0,0) at 0.5
                                // gives p1 = v0 - (1,0,0) and p2 = v0 + (1,0,0).
                                p1 = v0 - m_position * p;
                                p2 = v0 + (1 - m_position) * p;
                                vertices.Add(viewer.Transform(p1, 0));
                                vertices.Add(viewer.Transform(p2, 0));

                                if (colors != null) {
                                    c = m_colorramp.Interpolate(x,false);
                                    colors.Add(Layer.Color2Vector4(c));
                                }
                            }
                        }
                    }
                }
            } else {
                for (int j = (m_skipJ + 1); j <= m_model.Grid.JC; j += m_skipJ + 1) {
                    for (int i = (m_skipI + 1); i <= m_model.Grid.IC; i += m_skipI + 1) {
                        Cell cell = m_model.Grid.Cell(i, j);
                        if (cell != null && cell.IsActive == true) {
                            // compute cell center bed and surface elevation
                            cid = cell.ID - 1; // Cell Index
                            // find all four nodes and average
                            vm[0] = map[i, j];
                            vm[1] = map[i, j + 1];
                            vm[2] = map[i + 1, j + 1];
                            vm[3] = map[i + 1, j];
                            zb = 0; zs = 0; npoints = 0;
                            for (int m = 0; m < 4; m++) {
                                if (vm[m] >= 0) {
                                    zb += vertexBed[vm[m]].Z;
                                    zs += vertexWSEL[vm[m]].Z;
                                    npoints++;
                                }
                            }
                            if (npoints > 0) {
                                zb /= npoints;
                                zs /= npoints;
                                dz = zs - zb;
                            } else {
                                // No usable corner: fall back to the cell's own bed elevation and
                                // depth.
                                zb = cell.BELV;
                                dz = cell.Depth;
                                zs = zb + dz;
                            }
                            // Draw vectors
                            if (dz > m_model.HOFF) {
                                float zstart = zb;
                                int visitl = 0;
                                // zstart climbs from the bed by each layer's thickness for every
                                // layer, drawn or not, so each arrow sits at the middle of its own
                                // layer.
                                for (int k = cell.KL - 1; k < m_model.Grid.KC; k++) {
                                    dv = m_model.Grid.DZCK(cid, k, dz);
                                    // Draws the first active layer and then each layer skipK + 1
                                    // above the last one picked; with KL-1 = 0 and skipK = 1 that
                                    // is k = 0, 2, 4. visitl moves even when the magnitude is NaN.
                                    if ((k == cell.KL - 1) || (k == visitl + m_skipK + 1)) {
                                        u = m_values[0][cid][k];
                                        v = m_values[1][cid][k];
                                        w = m_values[2][cid][k];
                                        x = (float)Math.Sqrt(u * u + v * v + w * w);
                                        if (m_par != null) x = m_par.DisplayValue(x);
                                        if (!float.IsNaN(x)) {
                                            Vector3 v0 = new Vector3((float)cell.Xc, (float)cell.Yc, zstart + 0.5f * dv); // Center of the layer
                                            p = new Vector3(scale * u, scale * v, scale * w);
                                            p1 = v0 - m_position * p;
                                            p2 = v0 + (1 - m_position) * p;
                                            vertices.Add(viewer.Transform(p1, 0));
                                            vertices.Add(viewer.Transform(p2, 0));
                                            if (colors != null) {
                                                c = m_colorramp.Interpolate(x,false);
                                                colors.Add(Layer.Color2Vector4(c));
                                            }
                                        }
                                        visitl = k;
                                    }
                                    zstart += dv;
                                }
                            }
                        }
                    }
                }
            }
            // Kept for DrawImmediate and the vertex-array draws, which index pairs as 2i and 2i +
            // 1 and colours as i.
            m_vertices = vertices.ToArray();
            if (colors != null) m_colors = colors.ToArray();
            CreateVBO(vertices, colors);
            CreateVAO(vertices, colors);

            // Forces DrawImmediate to record a new display list from the new vertices.
            ClearDisplayList();
        }


        /// <summary>
        /// Attributes are first bound to 0, 1 and 2 for linking, then the locations reported by the
        /// linked program replace them.
        /// </summary>
        private void CreateVBO(List<Vector3> vertices, List<Vector4> colors) {
            ClearVBO();

            int vertSize = 3 * sizeof(float);

            m_vao[1] = 0;
            m_vao[3] = 1;
            m_vao[5] = 2;

            Dictionary<int, string> dict = new Dictionary<int, string>();
            dict.Add(m_vao[1], "in_position");
            dict.Add(m_vao[3], "in_normals");
            dict.Add(m_vao[5], "in_color");

            m_shader = Shader.CreateProgram(m_vertShader, m_fragShader, m_geomShader, dict);

            GL.GenVertexArrays(1, out m_vao[0]);
            GL.BindVertexArray(m_vao[0]);

            // VERTICES (in_position)
            GL.GenBuffers(1, out m_vbo[1]);
            GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo[1]);
            GL.BufferData<Vector3>(BufferTarget.ArrayBuffer, (IntPtr)(vertices.Count * Vector3.SizeInBytes),
                vertices.ToArray(), BufferUsageHint.StaticDraw);
            m_vao[1] = GL.GetAttribLocation(m_shader, "in_position");
            GL.EnableVertexAttribArray(m_vao[1]);
            // Stride of two vertices: in_position reads the even entries (arrow starts) and
            // in_normals, offset one vertex, reads the odd entries (arrow ends), so each shader
            // point carries a whole arrow.
            GL.VertexAttribPointer(m_vao[1], 3, VertexAttribPointerType.Float, false, 2 * vertSize, 0);

            // GEOM Normals (in_normals)
            m_vao[3] = GL.GetAttribLocation(m_shader, "in_normals");
            GL.EnableVertexAttribArray(m_vao[3]);
            GL.VertexAttribPointer(m_vao[3], 3, VertexAttribPointerType.Float, false, 2 * vertSize, vertSize);

            // COLOR (in_color)
            if (colors != null) {
                GL.GenBuffers(1, out m_vbo[5]);
                GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo[5]);
                GL.BufferData<Vector4>(BufferTarget.ArrayBuffer, (IntPtr)(colors.Count * Vector4.SizeInBytes),
                    colors.ToArray(), BufferUsageHint.StaticDraw);
                m_vao[5] = GL.GetAttribLocation(m_shader, "in_color");
                GL.EnableVertexAttribArray(m_vao[5]);
                // Tightly packed, one colour per arrow, which lines up with the one position per
                // arrow read above.
                GL.VertexAttribPointer(m_vao[5], 4, VertexAttribPointerType.Float, false, 0, 0);

            }

            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            GL.BindVertexArray(0);
            GL.UseProgram(0);   // unbinds shader

            // m_vbo[0] holds the vertex count that the draw methods pass as their element count.
            m_vbo[0] = vertices.Count;
        }

        /// <summary>
        /// Has no body; the vertex array object is built in CreateVBO.
        /// </summary>
        private void CreateVAO(List<Vector3> vertices, List<Vector4> colors) {

        }

        /// <summary>
        /// Draws with lighting off and alpha blending on, then turns the light back on if it was on
        /// before; a flat line colour is set only when no ramp is in use.
        /// </summary>
        public override void Draw3D(View3D viewer, bool selectionMode = false) {
            if (!m_visible) return;

            bool lightOn = Light.LightOn;

            if (!(m_colorramp != null && m_colorramp.Count > 1 && UseRamp)) {
                GL.Color4(m_line.Color);
            }

            // Body and Head have same size and locations
            GL.PointSize(10);
            GL.LineWidth(1);

            // Begin rasterization features 
            if (m_cullBack) {
                GL.Enable(EnableCap.CullFace);
                GL.CullFace(CullFaceMode.Back);
                GL.FrontFace(FrontFaceDirection.Ccw);
            }

            GL.Disable(EnableCap.ColorMaterial);
            GL.Disable(EnableCap.Lighting);
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

            DrawImmediate(viewer, selectionMode);

            if (lightOn) Light.LightOn = true;
        }

        /// <summary>
        /// Rebuilds the geometry once if the count or buffer is zero; outside selection mode it
        /// also returns when m_vbo[2] is zero.
        /// </summary>
        public void DrawBodyVBO(View3D viewer, bool selectionMode = false) {
            if (m_vbo[0] == 0 || m_vbo[1] == 0) Update3D(viewer, Time, TimeIdx);
            if (m_vbo[0] == 0 || m_vbo[1] == 0) return;
            if (m_vbo[2] == 0 && !selectionMode) return;

            GL.UseProgram(m_shader);

            Matrix4 projection = Matrix4.Identity;
            GL.GetFloat(GetPName.ProjectionMatrix, out projection);

            Matrix4 modelview = Matrix4.Identity;
            GL.GetFloat(GetPName.ModelviewMatrix, out modelview);

            // Modelview times projection from the fixed-function state is passed as the shader's
            // "matrix" uniform.
            Matrix4 mat = Matrix4.Identity * modelview * projection;
            GL.UniformMatrix4(GL.GetUniformLocation(m_shader, "matrix"), false, ref mat);

            GL.BindVertexArray(m_vao[0]);

            // Submitted as points so the program's geometry stage receives each arrow's start and
            // end together.
            GL.DrawArrays(PrimitiveType.Points, 0, m_vbo[0]);

            GL.BindVertexArray(0);
            GL.UseProgram(0);
        }
        /// <summary>
        /// Same path as DrawBodyVBO, but it also sets the flat line colour when no ramp is in use.
        /// </summary>
        public void DrawHeadVBO(View3D viewer, bool selectionMode = false) {
            if (m_vbo[0] == 0 || m_vbo[1] == 0) Update3D(viewer, Time, TimeIdx);
            if (m_vbo[0] == 0 || m_vbo[1] == 0) return;
            if (m_vbo[2] == 0 && !selectionMode) return;  // this is very important !!

            GL.UseProgram(m_shader);

            Matrix4 projection = Matrix4.Identity;
            GL.GetFloat(GetPName.ProjectionMatrix, out projection);

            Matrix4 modelview = Matrix4.Identity;
            GL.GetFloat(GetPName.ModelviewMatrix, out modelview);

            Matrix4 mat = Matrix4.Identity * modelview * projection;
            GL.UniformMatrix4(GL.GetUniformLocation(m_shader, "matrix"), false, ref mat);

            if (!(m_colorramp != null && m_colorramp.Count > 1 && UseRamp)) {
                GL.Color4(m_line.Color);
            }

            GL.BindVertexArray(m_vao[0]);

            GL.DrawArrays(PrimitiveType.Points, 0, m_vbo[0]);

            GL.BindVertexArray(0);
            GL.UseProgram(0);
        }

        /// <summary>
        /// Client-side vertex-array path; colours and normals are enabled only outside selection
        /// mode, and normals only while lighting is enabled.
        /// </summary>
        public void DrawBodyVertexArrays(View3D viewer, bool selectionMode = false) {
            if (m_vertices == null) return;

            if (!selectionMode) {
                if (m_colors != null) {
                    GL.EnableClientState(ArrayCap.ColorArray);
                    GL.ColorPointer(4, ColorPointerType.Float, 0, m_colors);
                }

                if (GL.IsEnabled(EnableCap.Lighting)) {
                    GL.EnableClientState(ArrayCap.NormalArray);
                    GL.NormalPointer(NormalPointerType.Float, 0, m_normals);
                }
            }

            GL.EnableClientState(ArrayCap.VertexArray);
            GL.VertexPointer(3, VertexPointerType.Float, 0, m_vertices);
            // Draws lines through m_indices with the count stored in m_vbo[0] by CreateVBO.
            GL.DrawElements(PrimitiveType.Lines, m_vbo[0], DrawElementsType.UnsignedInt, m_indices);
            GL.DisableClientState(ArrayCap.VertexArray);

            if (!selectionMode) {
                if (m_colors != null) GL.DisableClientState(ArrayCap.ColorArray);
                if (m_normals != null) GL.DisableClientState(ArrayCap.NormalArray);
            }
        }
        /// <summary>
        /// Same steps as DrawBodyVertexArrays with the same arrays and index count.
        /// </summary>
        public void DrawHeadVertexArrays(View3D viewer, bool selectionMode = false) {
            if (m_vertices == null) return;

            if (!selectionMode) {
                if (m_colors != null) {
                    GL.EnableClientState(ArrayCap.ColorArray);
                    GL.ColorPointer(4, ColorPointerType.Float, 0, m_colors);
                }

                if (GL.IsEnabled(EnableCap.Lighting)) {
                    GL.EnableClientState(ArrayCap.NormalArray);
                    GL.NormalPointer(NormalPointerType.Float, 0, m_normals);
                }
            }

            GL.EnableClientState(ArrayCap.VertexArray);
            GL.VertexPointer(3, VertexPointerType.Float, 0, m_vertices);
            GL.DrawElements(PrimitiveType.Lines, m_vbo[0], DrawElementsType.UnsignedInt, m_indices);
            GL.DisableClientState(ArrayCap.VertexArray);

            if (!selectionMode) {
                if (m_colors != null) GL.DisableClientState(ArrayCap.ColorArray);
                if (m_normals != null) GL.DisableClientState(ArrayCap.NormalArray);
            }
        }

        /// <summary>
        /// Records the arrows into a display list only when none exists and the view is not
        /// animating; while animating they are drawn directly each frame.
        /// </summary>
        public void DrawImmediate(View3D viewer, bool selectionMode = false) {
            if (m_vertices == null) return;

            bool colorSegments;
            if (m_gl_id < 0) {
                int n = m_vertices.Length / 2;
                colorSegments = (m_colors != null && UseRamp);
                if (!viewer.IsAnimate) BeginDisplayList();

                // Without per-arrow colours every arrow takes the ramp's single colour.
                if (!colorSegments) GL.Color3(m_colorramp.SingleColor);
                for (int i = 0; i < n; i++) {
                    if (colorSegments && i < m_colors.Length) GL.Color4(m_colors[i]);
                    // Arrow i runs from vertex 2i to 2i + 1 and uses colour i, matching how
                    // Update3D adds one colour per pair.
                    viewer.DrawVector3D(m_vertices[2 * i], m_vertices[2 * i + 1], 0.005f, 0.25f, 0.02f, 8);
                }
                if (!viewer.IsAnimate) EndDisplayList();
            }

            // Replays the recorded list, which Update3D clears whenever the geometry changes.
            CallDisplayList();
        }

        #endregion
    }
}
