using OpenTK.Graphics.OpenGL;
using OpenTK;
using EVRALIX.EFDC;
using System.IO;
using System;
using System.Drawing;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace EVRALIX.EFDC
{
    public class MHKLayer : EFDC_Layer
    {
        /// <summary>
        /// When false, Draw3D calls Update3D before drawing anything.
        /// </summary>
        protected bool m_readyVBO;

        /// <summary>
        /// A null model is accepted, and the bounds are then left unset.
        /// </summary>
        public MHKLayer(int id, Model model)
          : base(id)
        {
            this.ID = id;
            this.m_model = model;
            if (this.m_model == null)
                return;
            // The layer extent spans the whole grid, not only the cells that hold devices.
            this.Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
            this.Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);
        }

        public void DrawSymbol(Viewer viewer)
        {
            // Nothing is drawn when the outline color is transparent or the MHK cell table is null
            // or empty.
            if (this.m_line.Color == Color.Transparent || m_model.MHK.Cells == null || m_model.MHK.Cells.Count <= 0) return;

            foreach (MHKCell gdnew in m_model.MHK.Cells)
            {
                // A linear search over all grid cells runs for each MHK cell, so the cost grows
                // with grid size times device cell count.
                Cell gd = m_model.Grid.Cells.Where((Cell g) => g.Col == gdnew.I && g.Row == gdnew.J).FirstOrDefault<Cell>();
                if (gd != null)
                {
                    SymbolObject symbolObject = new SymbolObject(SymbolStyle.Square, this.m_line.Color);
                    symbolObject.Outline = this.m_line;
                    // Size is half the smaller cell dimension; for example, DX 40 and DY 30 give
                    // 15.
                    symbolObject.Size = 0.5f * (gd.DX < (double)gd.DY ? gd.DX : gd.DY);
                    Vector3 c = gd.Center(true, 0f);
                    symbolObject.DrawOpenGL(viewer, c);
                }
            }
        }

        public override void Draw(Viewer viewer)
        {
            if (!this.m_visible)
                return;
            // The display list is built only while m_gl_id is not positive, and later calls just
            // replay it. During animation no list is recorded, so the symbols are drawn directly
            // on each such call.
            if (this.m_gl_id <= 0)
            {
                if (!viewer.IsAnimate)
                    this.BeginDisplayList();
                // The lighting state is captured before lighting is disabled, so the symbols are
                // unlit. Lighting is turned back on afterward only if it was on before.
                bool lightOn = Light.LightOn;
                GL.Disable(EnableCap.Light0);
                GL.Disable(EnableCap.Lighting);
                GL.Color3(this.m_line.Color);
                GL.LineWidth(this.m_line.Width);
                DrawSymbol(viewer);
                // The line width is reset to 1 so later drawing does not inherit this layer's
                // width.
                GL.LineWidth(1.0f);
                if (lightOn)
                    Light.LightOn = true;
                if (!viewer.IsAnimate)
                    this.EndDisplayList();
            }
            this.CallDisplayList();
            if (this.IsLabeled)
                this.m_label_list.Draw(viewer, this.m_isView3D);
        }

        /// <summary>
        /// Places one copy of the turbine model, and of the support model when shown and loadable,
        /// at the center of each matched device cell with unit scale. Unlike LoadTurbines, it
        /// ignores device type, density and bed elevation.
        /// </summary>
        public void LoadObjects()
        {
            // A missing turbine file leaves the current objects untouched.
            if (!File.Exists(this.m_model.MHK.Turbine.FileName)) return;

            List<object> objects = new List<object>();
            List<object> objects2 = new List<object>();
            Bounds bounds = new Bounds();
            Bounds bounds2 = new Bounds();

            // Objects is reset only when the turbine model loads and there is at least one device
            // cell; otherwise the earlier objects stay.
            if (ColladaModel.LoadColladaFile(m_model.MHK.Turbine.FileName, objects, this.m_bounds, bounds, this.Viewer, true) && m_model.MHK.Cells != null && m_model.MHK.Cells.Count > 0)
            {
                this.Objects = new List<object>();

                List<object> list = objects;
                List<object> list2 = null;
                // The support is used only when it is shown, its file exists, it loads and it
                // yields at least one object. Any failure just leaves supports out.
                if (m_model.MHK.Support.IsShow && File.Exists(m_model.MHK.Support.FileName) && ColladaModel.LoadColladaFile(m_model.MHK.Support.FileName, objects2, this.m_bounds, bounds2, this.Viewer, true) && objects2 != null && objects2.Count > 0)
                    list2 = objects2;

                // With unit scale, AddObject applies only the settings' own ScaleFactor.
                Vector3 scale = new Vector3(1f, 1f, 1f);
                foreach (MHKCell gdnew in m_model.MHK.Cells)
                {
                    Cell gd = m_model.Grid.Cells.Where((Cell g) => g.Col == gdnew.I && g.Row == gdnew.J).FirstOrDefault<Cell>();
                    if (gd != null)
                    {
                        Vector3 position = gd.Center(true, 0f);
                        this.AddObject(list, scale, m_model.MHK.Turbine.Settings, position);
                        if (list2 != null)
                            this.AddObject(list2, scale, m_model.MHK.Support.Settings, position);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the bed Z of the cell's four corner vertices in the order (col,row),
        /// (col,row+1), (col+1,row+1), (col+1,row). Col and Row are 1-based, so Col 3, Row 5 reads
        /// VertexMap[2,4], [2,5], [3,5] and [3,4]. VertexMap must therefore reach index Col in its
        /// first dimension and Row in its second.
        /// </summary>
        private float[] GetElevation(Cell cell)
        {
            float[] vertexel = new float[4];
            Grid grid = m_model.Grid;

            Vector3[] vertexBed = grid.VertexBed;
            Vector3[] vertexWSEL = grid.VertexWSEL;
            int[,] vertexMap = grid.VertexMap;

            int col = cell.Col - 1;
            int num2 = cell.Row - 1;
            int num = vertexMap[col, num2];
            int num4 = vertexMap[col, num2 + 1];
            int num3 = vertexMap[col + 1, num2 + 1];
            int num5 = vertexMap[col + 1, num2];
            var vert = new int[] { num, num4, num3, num5 };

            for (int i = 0; i < 4; i++)
            {
                var ss = vert[i];
                vertexel[i] = vertexBed[ss].Z;
            }
            return vertexel;
        }

        /// <summary>
        /// Places scaled turbine and support copies for each device cell, raised from the local
        /// bed. A device density below 1 makes successive cells share one turbine at their averaged
        /// position. A density of 1 or more places that many turbines inside one cell, alternating
        /// right and left of the center.
        /// </summary>
        public void LoadTurbines()
        {
            Vector3 v = new Vector3();
            Vector3 zero = new Vector3();
            Vector3 position = new Vector3();
            double num = 0.0;
            float num2 = 0.0f;
            Bounds bounds = new Bounds();
            Bounds bounds2 = new Bounds();
            List<object> objects = new List<object>();
            List<object> objects2 = new List<object>();

            float[] elevation;
            int num3 = 0;
            int num4 = 0;
            // array holds the Y step direction for the right-hand sequence (index 0) and the
            // left-hand sequence (index 1). array2 records whether each sequence has already
            // flipped to stepping downward. array3 holds multipliers of 1 for width and Y step.
            int[] array = new int[2] { 1, 1 };
            bool[] array2 = new bool[2];
            int[] array3 = new int[3] { 1, 1, 1 };
            Vector3 scale = new Vector3();
            Vector3 scale2 = new Vector3();

            // Nothing is placed unless the turbine file exists, loads and yields objects, and
            // there is at least one device cell.
            if (File.Exists(m_model.MHK.Turbine.FileName) && ColladaModel.LoadColladaFile(m_model.MHK.Turbine.FileName, objects, this.m_bounds, bounds, this.Viewer, true) && m_model.MHK.Cells != null && m_model.MHK.Cells.Count > 0 && objects != null && objects.Count > 0)
            {
                this.Objects = new List<object>();

                List<object> list = objects;
                List<object> list2 = null;
                if (m_model.MHK.Support.IsShow && File.Exists(m_model.MHK.Support.FileName) && ColladaModel.LoadColladaFile(m_model.MHK.Support.FileName, objects2, this.m_bounds, bounds2, this.Viewer, true) && objects2 != null && objects2.Count > 0)
                    list2 = objects2;

                MHKDevice device = null;
                foreach (MHKCell gdnew in m_model.MHK.Cells)
                {
                    Cell gd = m_model.Grid.Cells.Where((Cell g) => g.Col == gdnew.I && g.Row == gdnew.J).FirstOrDefault<Cell>();
                    if (gd != null)
                    {
                        // Type is a 1-based index into Devices.
                        device = m_model.MHK.Devices[gdnew.Type - 1];

                        // The scale maps the model's X extent to WIDTHMHK, used for both X and Y,
                        // and its Z extent to TOFFMHK minus BOFFMHK. For example, WIDTHMHK 10 on a
                        // model 2 wide gives 5.
                        scale.X = (float)(device.WIDTHMHK / (bounds.Max.X - bounds.Min.X));
                        scale.Y = scale.X;
                        scale.Z = (float)((device.TOFFMHK - device.BOFFMHK) / (bounds.Max.Z - bounds.Min.Z));
                        if (list2 != null)
                        {
                            // The support scale is derived the same way from its own bounds and
                            // the SUP fields.
                            scale2.Z = (float)((device.TOFFSUP - device.BOFFSUP) / (bounds2.Max.Z - bounds2.Min.Z));
                            scale2.X = (float)(device.WIDTHSUP / (bounds2.Max.X - bounds2.Min.X));
                            scale2.Y = scale2.X;
                        }
                        elevation = GetElevation(gd);

                        // Density, MHK cell X and Y, and mean bed elevation are summed over
                        // successive cells until the density total reaches 1, and then one turbine
                        // is placed at the averages. For example, DenMHK 0.25 over four cells
                        // totals 1.0 and yields one turbine at the mean of the four positions.
                        if (device.DenMHK < 1.0f)
                        {
                            num2 += device.DenMHK;
                            v.X += (float)gdnew.X;
                            v.Y += (float)gdnew.Y;
                            num = elevation.Average();
                            v.Z = (float)(v.Z + num);
                            ++num3;
                            if (num2 >= 1.0f)
                            {
                                v.X /= num3;
                                v.Y /= num3;
                                // The turbine center sits at mean bed plus BOFFMHK plus half the
                                // span to TOFFMHK. For example, bed -20, BOFFMHK 2 and TOFFMHK 12
                                // give -20 + 2 + 5 = -13.
                                zero.Z = (v.Z / num3) + (device.BOFFMHK + ((float)((device.TOFFMHK - device.BOFFMHK) / 2.0)));
                                ++num4;
                                this.AddObject(list, scale, m_model.MHK.Turbine.Settings, new Vector3(v.X, v.Y, zero.Z));
                                if (list2 != null)
                                {
                                    // The support sits at mean bed plus BOFFSUP.
                                    zero.Z = (v.Z / num3) + device.BOFFSUP;
                                    this.AddObject(list2, scale2, m_model.MHK.Support.Settings, new Vector3(v.X, v.Y, zero.Z));
                                }
                                // The accumulators restart for the next group of cells.
                                num2 = 0.0f;
                                v.X = 0.0f;
                                v.Y = 0.0f;
                                v.Z = 0.0f;
                                num3 = 0;
                            }
                        }
                        else if (device.DenMHK >= 1.0f)
                        {
                            // The first turbine goes at the cell center. zero then walks right on
                            // even counts and position walks left on odd counts, both starting
                            // from the center; position.Z holds the support height.
                            zero.X = (float)gd.Xc;
                            zero.Y = (float)gd.Yc;
                            num = elevation.Average();
                            zero.Z = (float)(num + device.BOFFMHK + ((float)((device.TOFFMHK - device.BOFFMHK) / 2.0)));
                            position.Z = (float)(num + device.BOFFSUP);
                            position.X = zero.X;
                            position.Y = zero.Y;

                            // Row counters and directions are reset per cell, so each cell's
                            // pattern starts fresh.
                            int num5 = 1;
                            int num6 = 1;
                            array[0] = 1;
                            array[1] = 1;
                            array2[0] = false;
                            array2[1] = false;

                            // count runs while count <= DenMHK, so a density of 3.5 places three
                            // turbines. For example, DenMHK 3, WIDTHMHK 10, Xc 100 and DX 50 give
                            // X positions 100, then 110 on the right, then 90 on the left.
                            for (int count = 1; count <= device.DenMHK; count++)
                            {
                                ++num4;
                                if (count == 1)
                                {
                                    this.AddObject(list, scale, m_model.MHK.Turbine.Settings, new Vector3(zero.X, zero.Y, zero.Z));
                                    if (list2 != null)
                                        this.AddObject(list2, scale2, m_model.MHK.Support.Settings, new Vector3(zero.X, zero.Y, position.Z));
                                }
                                else if (count > 1)
                                {
                                    if (count % 2 == 0)
                                    {
                                        zero.X += (float)(device.WIDTHMHK * (double)array3[0]);
                                        // Past the cell's right edge, the right-hand cursor
                                        // returns to the MHK cell X and moves to the next row.
                                        // That row is offset half a width times the row counter in
                                        // the current Y direction.
                                        if (zero.X > gd.Xc + gd.DX / 2.0)
                                        {
                                            zero.X = (float)gdnew.X;
                                            zero.Y = (float)(gdnew.Y + device.WIDTHMHK * (double)array3[1] / 2.0 * num5 * array[0]);
                                            ++num5;
                                        }
                                        // Above the top edge the direction flips to downward, and
                                        // the first flip restarts the row counter at 1. Y is then
                                        // pulled back inside the cell's Y range.
                                        if (zero.Y > gd.Yc + gd.DY / 2.0)
                                        {
                                            array[0] = -1;
                                            if (!array2[0])
                                            {
                                                num5 = 1;
                                                array2[0] = true;
                                                zero.Y = (float)(gdnew.Y + device.WIDTHMHK * (double)array3[1] / 2.0 * num5 * array[0]);
                                            }
                                            if (zero.Y > gd.Yc + gd.DY / 2.0)
                                                zero.Y = (float)gdnew.Y;
                                            if (zero.Y < gd.Yc - gd.DY / 2.0)
                                                zero.Y = (float)(gd.Yc - gd.DY / 2.0 + device.WIDTHMHK * (double)array3[1] / 2.0);
                                        }
                                        this.AddObject(list, scale, m_model.MHK.Turbine.Settings, new Vector3(zero.X, zero.Y, zero.Z));
                                        if (list2 != null)
                                            this.AddObject(list2, scale2, m_model.MHK.Support.Settings, new Vector3(zero.X, zero.Y, position.Z));
                                    }
                                    else
                                    {
                                        // The left-hand cursor steps one width left. On passing
                                        // the left edge it restarts at the MHK cell X minus 1.5
                                        // widths and moves to the next row, like the right-hand
                                        // cursor.
                                        position.X = (float)(position.X - device.WIDTHMHK * (double)array3[0]);
                                        if (position.X < gd.Xc - gd.DX / 2.0)
                                        {
                                            position.X = (float)((double)gdnew.X - (double)(device.WIDTHMHK + (device.WIDTHMHK / 2.0)) * array3[0]);
                                            position.Y = (float)(gdnew.Y + device.WIDTHMHK * (double)array3[1] / 2.0 * num6 * array[1]);
                                            ++num6;
                                        }
                                        // The downward flip mirrors the right-hand sequence, using
                                        // num6 and array index 1.
                                        if (position.Y > gd.Yc + gd.DY / 2.0)
                                        {
                                            array[1] = -1;
                                            if (!array2[1])
                                            {
                                                num6 = 1;
                                                array2[1] = true;
                                                position.Y = (float)(gdnew.Y + device.WIDTHMHK * (double)array3[1] / 2.0 * num6 * array[1]);
                                            }
                                        }
                                        if (position.Y < gd.Yc - gd.DY / 2.0)
                                            position.Y = (float)(gd.Yc - gd.DY / 2.0 + device.WIDTHMHK * (double)array3[1] / 2.0);
                                        // The turbine takes the left cursor's X and Y with the
                                        // turbine height, while the support uses position itself,
                                        // whose Z is the support height.
                                        this.AddObject(list, scale, m_model.MHK.Turbine.Settings, new Vector3(position.X, position.Y, zero.Z));
                                        if (list2 != null)
                                            this.AddObject(list2, scale2, m_model.MHK.Support.Settings, position);
                                    }
                                }
                            }
                        }
                    }
                }
                // A leftover partial group still gets one turbine at its averaged position, using
                // the device of the last cell in the table and the scale computed last. device is
                // non-null only if some cell matched the grid, and num3 is then positive because
                // it grows with every density addition.
                if (num2 != 0.0f)
                {
                    MHKCell gdnew = m_model.MHK.Cells[m_model.MHK.Cells.Count - 1];
                    MHKDevice device3 = m_model.MHK.Devices[gdnew.Type - 1];
                    if (device != null && device3 != null)
                    {
                        v.X /= num3;
                        v.Y /= num3;
                        zero.Z = (v.Z / num3) + device3.BOFFMHK + ((float)((device3.TOFFMHK - device3.BOFFMHK) / 2.0));
                        ++num4;
                        this.AddObject(list, scale, m_model.MHK.Turbine.Settings, new Vector3(v.X, v.Y, zero.Z));
                        if (list2 != null)
                        {
                            zero.Z = (v.Z / num3) + device3.BOFFSUP;
                            this.AddObject(list2, scale2, m_model.MHK.Support.Settings, new Vector3(v.X, v.Y, zero.Z));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one copy of each template object to m_objects at the given position. Each copy is
        /// deep-cloned so placements do not share transforms, and every template must be an
        /// Object3D or the cast throws. With settings, the scale is multiplied component-wise by
        /// their ScaleFactor, and the rotation and an optional color override are copied. LoadVBO
        /// then prepares the copy for the viewer.
        /// </summary>
        private void AddObject(List<object> objects, Vector3 scale, Object3D so, Vector3 position)
        {
            foreach (object g in objects)
            {
                Object3D o = new Object3D(0);
                o = (Object3D)DeepCopyByExpressionTrees.DeepClone(g);
                o.Visible = true;
                o.IsLegendOn = this.IsLegendOn;
                if (so != null)
                {
                    o.ScaleFactor = scale * so.ScaleFactor;
                    o.Rotation = so.Rotation;
                    if (so.useColor)
                    {
                        o.useColor = true;
                        o.ObjectColor = so.ObjectColor;
                    }
                }
                else
                {
                    o.ScaleFactor = scale;
                }
                o.Position = position;
                o.LoadVBO(this.Viewer);
                m_objects.Add(o);
            }
        }

        /// <summary>
        /// Draws each Polyline3D and Object3D in m_objects with point size 6.01, point smoothing
        /// and line stipple enabled, then disables both features; other entry types are skipped.
        /// When m_readyVBO is false, Update3D runs first with the layer's current Time and TimeIdx.
        /// </summary>
        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            if (!this.m_visible)
                return;

            if (!m_readyVBO)
                Update3D(viewer, Time, TimeIdx, null);

            GL.PointSize(6.01f);
            GL.Enable(EnableCap.PointSmooth);
            GL.Enable(EnableCap.LineStipple);

            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                    ((Polyline3D)obj).Draw3D(viewer, selectionMode);
                if (obj is Object3D)
                    ((Object3D)obj).Draw(viewer, selectionMode);
            }
            GL.Disable(EnableCap.PointSmooth);
            GL.Disable(EnableCap.LineStipple);
        }
    }
}
