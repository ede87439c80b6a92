/*
 * Turns one value per grid cell into a colored 3D mesh for OpenGL, either as a smooth surface
 * whose corner values are averages of the cells around them or as flat-shaded cells that each keep
 * a single color. SetData stores the values, finds their range for the color ramp and calls
 * Update3D. Update3D builds the grid's vertex map and index on first use and then picks the
 * meshing path from Type3D. Both paths fill the shared Object3D and the m_vbo slots: 0 holds the
 * index count, 1 the vertices, 2 the indices, 3 the normals and 5 the colors. Draw3D renders that
 * object, and GetObjectAt walks the same vertex layout to pick a cell.
 */
using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// A view layer that keeps the mesh it builds in one Object3D and rebuilds it each time the
    /// data or the time step changes.
    /// </summary>
    public class EE_Layer3D : EFDC_Layer
    {
        /// <summary>
        /// Source of the cells, the corner vertex map and the triangle index list; it is taken from
        /// the model in the constructor.
        /// </summary>
        protected Grid m_grid;
        /// <summary>
        /// Smallest non-NaN value found by SetData; it becomes the lower color ramp limit.
        /// </summary>
        protected float m_zmin;
        protected float m_zmax;

        /// <summary>
        /// Holds the built vertices, colors, normals and indices, along with the polygon modes that
        /// Draw3D applies.
        /// </summary>
        protected Object3D m_obj;
        /// <summary>
        /// One value per cell, with index k matching m_grid.Cells[k]; NaN marks a cell that has no
        /// value and is skipped or left out.
        /// </summary>
        protected float[] m_data;
        /// <summary>
        /// Maps a corner at (column, row) to a vertex index; a negative entry means no vertex, and
        /// InterpolateCorners skips those.
        /// </summary>
        protected int[,] m_map;


        /// <summary>
        /// Passes straight through to the mesh object; Draw3D uses it only when wireframe is off.
        /// </summary>
        public PolygonMode FrontMode { 
            get { return m_obj.FrontMode;  }
            set { m_obj.FrontMode = value; }
        }

        public PolygonMode BackMode
        {
            get { return m_obj.BackMode; }
            set { m_obj.BackMode = value; }
        }

        /// <summary>
        /// A null par is allowed, in which case the group, name and units are left unset.
        /// </summary>
        public EE_Layer3D(View3D viewer, int id, Model model, Parameter.Parameter par, Parameter.View3DType type3D, bool isView3D)
            : base(id)
        {
            m_viewer = viewer;

            Type3D = type3D;
            m_model = model;
            m_grid = model.Grid;
            m_par = par;
            if (m_par != null)
            {
                m_group = par.Group;
                Name = m_par.Name;
                m_units = m_par.DisplayUnits;
            }

            m_obj = new Object3D(id);
            m_isView3D = isView3D;
        }

        /// <summary>
        /// Only the first m_grid.LC entries of data are scanned for the range, and Update3D does
        /// nothing if data holds fewer entries than that.
        /// </summary>
        public virtual void SetData(float[] level1, float[] data, ColorRamp clrmp)
        {
            m_data = data;
            // If every value is NaN, the limits stay at float.MaxValue and float.MinValue when
            // they are passed to the ramp.
            m_zmin = float.MaxValue;
            m_zmax = float.MinValue;

            // find extrema
            for (int j = 0; j < m_grid.LC; j++)
            {
                if (!float.IsNaN(m_data[j]))
                {
                    if (m_zmin > m_data[j])
                    {
                        m_zmin = m_data[j];
                    }
                    if (m_zmax < m_data[j])
                    {
                        m_zmax = m_data[j];
                    }
                }
            }
            if (clrmp != null)
            {
                m_colorramp = clrmp;
            }
            // A null clrmp keeps the ramp already set, and a new default ramp is made only when
            // there is none at all.
            m_colorramp = m_colorramp ?? new ColorRamp();
            m_colorramp.SetLimits(m_zmin, m_zmax);

            // The mesh is rebuilt at once for the layer's current time and time index.
            Update3D(m_viewer, Time, TimeIdx);
        }

        public override void Update3D(Viewer viewer, double time, int timeIdx, object data = null)
        {
            m_viewer = viewer;

            // Returns without touching the mesh when the grid or the data is missing, or when the
            // data is too short to index every cell.
            if (m_grid == null || m_data == null || m_data.Length < m_grid.LC)
            {
                return;
            }

            // The vertex map is built once from the water depth and bottom elevation at this time,
            // and later calls reuse it.
            if (m_grid.VertexCount == 0 || m_grid.VertexMap == null)
            {
                float[] wsel = m_model.Results.GetWaterDepth(time, timeIdx, null, false);
                float[] bed = m_model.Results.GetBottomElevation(time, timeIdx, null, false);
                m_grid.BuildVertexMap(time, wsel, bed);
            }

            if (m_grid.VertexIndex == null)
            {
                m_grid.BuildVertexIndex();
            }


            m_map = m_grid.VertexMap;

            // The two Shade types give one flat color per cell, and every other type interpolates
            // values onto shared corners.
            if ((this.Type3D == EFDC.Parameter.View3DType.SurfaceShade) || (this.Type3D == EFDC.Parameter.View3DType.BottomShade))   // Shader
            {
                FlatShading(viewer, time, timeIdx, data);
            }
            else
            {
                InterpolateCorners(viewer, time, timeIdx, data);
            }
        }

        /// <summary>
        /// Averages the cell values onto the shared corner vertices and interpolates   
        /// </summary>
        public void InterpolateCorners(Viewer viewer, double time, int timeIdx, object data = null)
        {
            Vector3[] bed = this.m_grid.VertexBed;

            // counts tallies every cell that touches a vertex, while wet tallies only those with a
            // non-NaN value, so a vertex next to dry cells alone can still exist but gets NaN.
            int[] counts = new int[this.m_grid.VertexCount];
            int[] wet = new int[this.m_grid.VertexCount];
            float[] dzin = new float[this.m_grid.VertexCount];

            Array.Clear(counts, 0, m_grid.VertexCount);
            Array.Clear(dzin, 0, m_grid.VertexCount);

            int k; int i, j;
            int[] ijk;

            for (k = 0; k < this.m_grid.LC; k++)  //cell corners
            {
                Cell c = this.m_grid.Cells[k];
                i = c.Col - 1;
                j = c.Row - 1;

                //0-------1
                //|       |
                //|       |
                //3-------2
                int z0 = m_map[i, j];
                int z1 = m_map[i, j + 1];
                int z2 = m_map[i + 1, j + 1];
                int z3 = m_map[i + 1, j];

                // The corners use columns i and i+1 and rows j and j+1, so m_map must reach one
                // past the largest column and row.
                ijk = new int[] { z0, z1, z2, z3 };

                for (int iv = 0; iv < 4; iv++)
                {
                    int n = ijk[iv];
                    if (n >= 0)
                    {
                        // Each wet cell adds its value to all four corners it touches, and the sum is
                        // divided by the count below, so a corner shared by four wet cells ends up
                        // as their mean. For example, 1, 2, 3 and 6 give 3.
                        if (!float.IsNaN(this.m_data[k]))
                        {
                            dzin[n] += this.m_data[k];
                            wet[n] += 1;
                        }
                        counts[n] += 1;
                    }
                }
            }

            ClearVBO();

            float datamin = float.MaxValue;
            float datamax = float.MinValue;
            // Vertices that no cell touches keep the default zero vector.
            Vector3[] v = new Vector3[this.m_grid.VertexCount];
            for (int n = 0; n < this.m_grid.VertexCount; n++)
            {
                if (counts[n] > 0)
                {
                    // A vertex whose neighbouring cells are all NaN becomes NaN instead of
                    // dividing by zero; for example, two wet cells with values 4 and 8 give 6.
                    dzin[n] = wet[n] > 0 ? dzin[n] / wet[n] : float.NaN;

                    float zin = dzin[n];
                    if (datamin > dzin[n])
                    {
                        datamin = dzin[n];
                    }
                    if (datamax < dzin[n])
                    {
                        datamax = dzin[n];
                    }

                    // Surface and bottom types take their height from the water surface or bed
                    // geometry, and any other type uses the averaged value itself as the height.
                    switch (Type3D)
                    {
                        case EFDC.Parameter.View3DType.Surface3D:
                        case EFDC.Parameter.View3DType.SurfaceGradient:
                            zin = m_grid.VertexWSEL[n].Z;
                            break;
                        case EFDC.Parameter.View3DType.Bottom3D:
                        case EFDC.Parameter.View3DType.BottomGradient:
                            zin = m_grid.VertexBed[n].Z;
                            break;
                    }


                    Vector3 x = new Vector3(bed[n].X, bed[n].Y, zin);
                    // Only X and Y come from the bed vertex; Z is the height chosen above before
                    // the viewer transform is applied.
                    v[n] = m_viewer.Transform(x);
                }
            }

            // GPU buffers are made only when the GL version is at least 1500, while the arrays are
            // always stored on the object.
            if (viewer.VersionGL >= 1500)
            {
                m_vbo[1] = Object3D.SetArrayBuffer(v, Vector3.SizeInBytes, "Vertices");
            }

            m_obj.Vertices = v;

            if (m_colorramp != null)
            {
                Vector4[] colors = new Vector4[m_grid.VertexCount];
                for (int n = 0; n < m_grid.VertexCount; n++)
                {
                    colors[n] = m_colorramp.GetColor(dzin[n], false);
                }

                if (viewer.VersionGL >= 1500)
                {
                    m_vbo[5] = Object3D.SetArrayBuffer(colors, Vector4.SizeInBytes, "Colors");
                }
                m_obj.Colors = colors;
            }

            if (m_usenormals)
            {
                Vector3[] norms = new Vector3[this.m_grid.VertexCount];
                Array.Clear(norms, 0, this.m_grid.VertexCount);
                //properly calculate normals based on cross product
                for (int n = 0; n < this.m_grid.LC; n++)
                {
                    for (int m = 0; m < 2; m++)
                    {
                        // VertexIndex holds two triangles of three indices for each cell, so the
                        // triangles of cell n start at 6n and 6n+3.
                        int p0 = m_grid.VertexIndex[3 * (2 * n + m)];
                        int p1 = m_grid.VertexIndex[3 * (2 * n + m) + 1];
                        int p2 = m_grid.VertexIndex[3 * (2 * n + m) + 2];

                        // The cross product is not normalized yet, so larger triangles weigh more
                        // in each vertex normal before the final Normalize.
                        Vector3 temp = Vector3.Cross(v[p2] - v[p0], v[p0] - v[p1]);
                        norms[p0] += temp;
                        norms[p1] += temp;
                        norms[p2] += temp;
                    }
                }

                for (int n = 0; n < this.m_grid.VertexCount; n++)
                {
                    norms[n].Normalize();
                }

                if (viewer.VersionGL >= 1500)
                {
                    m_vbo[3] = Object3D.SetArrayBuffer(norms, Vector3.SizeInBytes, "Normals");
                }
                m_obj.Normals = norms;
            }

            // The index buffer is created only while slot 2 is still zero, so an existing buffer
            // is kept.
            if ((m_vbo[2] == 0) && (viewer.VersionGL >= 1500))
            {
                m_vbo[2] = Object3D.SetElementArrayBuffer(this.m_grid.VertexIndex, "Indices");
            }

            // Slot 0 holds the number of indices to draw, not a buffer handle.
            m_vbo[0] = this.m_grid.VertexIndex.Length;

            m_obj.Indices = this.m_grid.VertexIndex;
            m_obj.VBO = m_vbo;
        }

        public void FlatShading(Viewer viewer, double time, int timeIdx, object data = null)
        {
            int i, j;
            int z0, z1, z2, z3;
            int[] ijk;
            // Heights come from the bed vertices for bottom types and from the water surface
            // vertices otherwise.
            Vector3[] v = (Type3D == EFDC.Parameter.View3DType.BottomShade) || (Type3D == EFDC.Parameter.View3DType.BottomGradient) ? m_grid.VertexBed : m_grid.VertexWSEL;

            List<Vector3> vert = new List<Vector3>();
            List<Vector4> color = new List<Vector4>();
            List<int> indices = new List<int>();

            int[] ccect = new int[4];
            int count = 0;
            for (int k = 0; k < this.m_grid.LC; k++)
            {
                if (!float.IsNaN(m_data[k]))
                {
                    // The color is looked up once per cell, so all four corners of the cell share
                    // it.
                    Vector4 clr = m_colorramp.GetColor(m_data[k]);

                    Cell c = this.m_grid.Cells[k];
                    i = c.Col - 1;
                    j = c.Row - 1;

                    //0-------1
                    //|       |
                    //|       |
                    //3-------2
                    z0 = m_map[i, j];
                    z1 = m_map[i, j + 1];
                    z2 = m_map[i + 1, j + 1];
                    z3 = m_map[i + 1, j];

                    ijk = new int[] { z0, z1, z2, z3 };

                    for (int iv = 0; iv < 4; iv++)
                    {
                        // Each wet cell gets four vertices of its own, so colors never blend
                        // across cells; for example, three wet cells give 12 vertices and 18
                        // indices.
                        ccect[iv] = count++;
                        vert.Add(m_viewer.Transform(v[ijk[iv]]));
                        color.Add(clr);
                    }

                    // Each cell is split along the diagonal with the smaller height difference, so
                    // if corners 0 and 2 differ more than corners 1 and 3, the 1-3 diagonal is
                    // used.
                    if (Math.Abs(v[z2].Z - v[z0].Z) > Math.Abs(v[z3].Z - v[z1].Z))
                    {
                        indices.AddRange(new int[] { ccect[3], ccect[2], ccect[1] });
                        indices.AddRange(new int[] { ccect[1], ccect[0], ccect[3] });
                    }
                    else
                    {
                        // Here the quad is split along the 0-2 diagonal instead.
                        indices.AddRange(new int[] { ccect[2], ccect[1], ccect[0] });
                        indices.AddRange(new int[] { ccect[0], ccect[3], ccect[2] });
                    }
                }
            }

            ClearVBO();

            m_obj.Vertices = vert.ToArray();
            if (viewer.VersionGL >= 1500)
            {
                m_vbo[1] = Object3D.SetArrayBuffer(m_obj.Vertices, Vector3.SizeInBytes, "Vertices");
            }

            m_obj.Colors = color.ToArray();
            if (viewer.VersionGL >= 1500)
            {
                m_vbo[5] = Object3D.SetArrayBuffer(m_obj.Colors, Vector4.SizeInBytes, "Colors");
            }

            m_obj.Indices = indices.ToArray();

            if ((m_vbo[2] == 0) && (viewer.VersionGL >= 1500))
            {
                m_vbo[2] = Object3D.SetElementArrayBuffer(m_obj.Indices, "Indices");
            }

            // The draw count is six indices for each wet cell.
            m_vbo[0] = indices.Count;


            m_obj.VBO = m_vbo;
        }

        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            // A hidden layer draws nothing and leaves the GL state unchanged.
            if (!m_visible) { return; }

            // Wireframe draws both faces as lines and overrides the front and back modes.
            if (m_obj.WireFrame)
            {
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            }
            else
            {
                GL.PolygonMode(MaterialFace.Front, m_obj.FrontMode);
                GL.PolygonMode(MaterialFace.Back, m_obj.BackMode);
            }

            if (Light.LightOn && (m_material != null) && (m_material.UseMaterial))
            {
                m_material.Setup();
            }

            m_obj.Draw(viewer, selectionMode);

            // Fill mode is restored for both faces so that objects drawn later are not affected by
            // this layer's polygon mode.
            GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
        }
        public override object GetObjectAt(Viewer viewer, Ray3D r_m, float tolerance)
        {
            if (m_grid != null)
            {
                // Falls back to the grid's map if no mesh has been built yet, and with no vertices
                // picking returns null.
                m_map = m_map ?? m_grid.VertexMap;
                int i, j;
                int z0, z1, z2, z3;
                Vector3[] vertices = m_obj.Vertices;
                if (m_map == null || vertices == null) { return null; }
                // In flat mode the vertices are not shared, so the corner indices are rebuilt
                // below to match FlatShading's layout.
                bool flat = m_data != null && ((Type3D == EFDC.Parameter.View3DType.SurfaceShade) || (Type3D == EFDC.Parameter.View3DType.BottomShade));
                int k = -1;
                int f = 0;
                foreach (Cell c in m_grid.Cells)
                {
                    k++;
                    i = c.Col - 1;
                    j = c.Row - 1;
                    //0-------1
                    //|       |
                    //|       |
                    //3-------2
                    z0 = m_map[i, j];
                    z1 = m_map[i, j + 1];
                    z2 = m_map[i + 1, j + 1];
                    z3 = m_map[i + 1, j];

                    if (flat)
                    {
                        // Cells skipped by FlatShading have no vertices, so they must be skipped
                        // here too to keep f in step.
                        if (k >= m_grid.LC || float.IsNaN(m_data[k])) { continue; }
                        // f counts only the wet cells seen so far, so the third wet cell (f = 2)
                        // uses vertices 8 through 11.
                        z0 = 4 * f;
                        z1 = z0 + 1;
                        z2 = z0 + 2;
                        z3 = z0 + 3;
                        f++;
                    }

                    // Picking tests the 0-1-2 and 0-3-2 halves of each quad, using the shared
                    // vertex indices for the corner-interpolated mesh and the per-cell vertex
                    // layout for the flat-shaded one.
                    if (r_m.IntersectTriangle(vertices[z0], vertices[z1], vertices[z2]))
                    {
                        // Returns the first cell in grid order whose triangles the ray hits, not
                        // necessarily the nearest one.
                        return c;
                    }
                    else if (r_m.IntersectTriangle(vertices[z0], vertices[z3], vertices[z2]))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        #region Load and Save Files 
        public void LoadFromFile(string fileName, View3D viewer)
        {
            // A missing file leaves the current mesh as it is, without raising an error.
            if (!File.Exists(fileName))
            {
                return;
            }
            m_obj.LoadFromFile(fileName, viewer);
        }

        #endregion
    }
}
