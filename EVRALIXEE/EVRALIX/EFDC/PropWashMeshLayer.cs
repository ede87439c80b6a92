/*
 * Turns propeller-wash mesh output into a map layer. The data array is indexed [parameter, axial,
 * radial]: parameters 0 and 1 are x and y offsets from an origin, and parameter 2 is the plotted
 * value. UpdateData copies that array, cuts each radial column short where it crosses a masked
 * cell edge or leaves the grid, and sets the bounds and color limits. It then clears the display
 * list so that Draw or Draw3D rebuild it from triangles or points, plus the vessel at its track
 * position for the current time. Points that survive the masking can be exported as XYZ text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Newtonsoft.Json;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Threading.Tasks;

namespace EVRALIX.EFDC
{
    
    /// <summary>
    /// Holds mesh size settings; the constructor fills in 50 axial by 20 radial elements over a 60
    /// by 20 extent.
    /// </summary>
    public class PropWashMesh
    {
        public int num_axial_elems;     // length-wise, off axis
        public int num_radial_elems;        // width-wise, off axis
        public float mesh_length;       // default to 60 meter along x axis
        public float mesh_width;

        public PropWashMesh()
        {
            // for east and west side of off-axis mesh
            num_axial_elems = 50;
            num_radial_elems = 20;
            mesh_length = 60;
            mesh_width = 20;
        }
    }

    public class PropWashMeshLayer : EFDC_Layer
    {
        /// <summary>
        /// Taken from the second and third dimensions of the array given to UpdateData, not from
        /// PropWashMesh.
        /// </summary>
        protected int num_axial_elems;     // length-wise, off axis
        protected int num_radial_elems;        // width-wise, off axis
        /// <summary>
        /// Origin added to the parameter 0 and 1 offsets to give absolute x and y.
        /// </summary>
        protected int m_x0;
        protected int m_y0;
        /// <summary>
        /// Layout is [parameter, axial, radial]; NaN marks a point that is skipped when drawing,
        /// picking and exporting.
        /// </summary>
        protected float[,,] m_data;
        /// <summary>
        /// Receives any float array passed to Update3D.
        /// </summary>
        protected float[] m_elevation;
        /// <summary>
        /// For each radial column, how many leading axial points are kept; set by ShowBlocked
        /// before m_data is rebuilt, so it is always sized whenever m_data is non-null.
        /// </summary>
        protected int[] m_blocked;
        public bool ShowVessel;
        /// <summary>
        /// When true, ShowBlocked truncates columns at masked edges and grid exits; when false,
        /// every column keeps all its axial points.
        /// </summary>
        public bool CheckDM;    //draft/mud check

        public List<ShipInfo> Ships;

        protected Color m_point_color;
        protected Font m_font;
        protected SizeF m_textsize;
        protected int m_texture;
        protected float m_label_height;
        protected LabelStyle m_style;

        #region Properties
        [JsonIgnore]
        public Color ColorPoint
        {
            get { return m_point_color; }
            set { m_point_color = value; }
        }
        #endregion

        /***************************************************************************
         * Construction
         * ************************************************************************/
        public PropWashMeshLayer(int id, Model model, int classIdx = 0) : base(id, model)
        {
            ShowVessel = true;

            m_point_color = Color.Black;
            m_font = new Font(StringConstants.FontName, 18);
            m_label_height = 200;
            m_style = new LabelStyle();
            m_type = LayerType.PropWash; 
            m_size = 3f;
            // The ship list is captured once, at construction.
            Ships = m_model.PropWash.GetShipsWithOutputMesh();

            ClassOption = classIdx;
            // A class option of zero or less sets LayerOption to -1, so GetParName returns None
            // and GetParUnits returns an empty string.
            if (ClassOption <= 0)
            {
                LayerOption = -1;
            }

            // The first time is selected only when GetTimes produced at least one entry.
            GetTimes(ClassOption);
            if (Times != null && Times.Length > 0)
            {
                TimeIdx = 0;
                Time = Times[0];
            }

            InitContexMenu();
        }

        public void GetTimes(int clsOpt = 0, bool reload = false)
        {
            // Reloads when no times are loaded yet or a reload is asked for; the model's MeshTimes
            // is cleared first, before the ship for this class is looked up and its times are
            // requested.
            if (Times == null | reload)
            {
                m_model.PropWash.MeshTimes = null;
                ShipInfo q = m_model.PropWash.GetShip(clsOpt, true);     //get mesh times for a ship class (ClassOption)
                Times = m_model.PropWash.GetMeshTimes(q, Times, reload);
            }
        }

        public string GetParName()
        {
            // The index order (depth, speed, pressure, bottom) matches the cases in GetUnits and
            // the order of parUnits.
            string[] parNames 
                = {StringConstants.PropWashMeshDepth, StringConstants.PropWashMeshSpeed,
                   StringConstants.PropWashMeshPressure, StringConstants.PropWashMeshBottom};
            if (LayerOption >= 0 && LayerOption < parNames.Length)
            {
                return parNames[LayerOption]; 
            }
            return StringConstants.None;
        }

        public string GetParUnits()
        {
            string[] parUnits = { StringConstants.UnitLengthMeter, StringConstants.UnitSpeedMeterPerSecond,
                                  StringConstants.UnitPressure, StringConstants.UnitFlux };
            if (LayerOption >= 0 && LayerOption < parUnits.Length)
            {
                return parUnits[LayerOption];
            }
            return "";
        }

        /// <summary>
        /// Returns the two unit choices offered for a layer option; options outside 0 to 3 get
        /// dimensionless units.
        /// </summary>
        public static Units[] GetUnits(int lyrOpt)
        {
            switch (lyrOpt)
            {
                case 0: // depth
                    return new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
                case 1: // speed
                    return new Units[] { new UnitSpeedMeterPerSecond(), new UnitSpeedKnot() };
                case 2: // pressure
                    return new Units[] { new UnitPressurePascal(), new UnitPressurePoundPerSqIn() };
                case 3: // flux
                    return new Units[] { new UnitFluxMilligramPerSqCentimeter(), new UnitFluxMilligramPerSqCentimeter() };
                default:
                    return new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            }
        }

        public void UpdateData(float[,,] data, int x0, int y0)
        {
            // Null input clears the data, resets automatic color limits to 0..0 and forces a
            // redraw.
            if (data == null)
            {
                m_data = null;
                if (m_colorramp.IsAuto)
                {
                    m_colorramp.SetLimits(0, 0);
                }
                ClearDisplayList();
                return;
            }

            int num_data_par = data.GetLength(0);
            int n_axial = data.GetLength(1);
            int n_radial = data.GetLength(2);

            // Input with fewer than three parameters or an empty dimension is ignored, and the
            // previous data and sizes are kept.
            if (num_data_par < 3 || n_axial == 0 || n_radial == 0)
            {
                return;
            }
            num_axial_elems = n_axial;
            num_radial_elems = n_radial;

            // Per-parameter minimum and maximum start at the opposite extremes, so the first
            // accepted value replaces both.
            float[,] limits = new float[3, 2] { { float.MaxValue, float.MinValue }, { float.MaxValue, float.MinValue }, { float.MaxValue, float.MinValue } };
            // A point whose absolute x or y is at or below -9999 counts as missing.
            float nullval = -9999;
            m_x0 = x0;
            m_y0 = y0;

            // Must run after the sizes above are set, because it sizes m_blocked from them and
            // reads the data through them.
            ShowBlocked(data, x0, y0);

            // Every slot starts as NaN, so points past a column's blocked length or with missing
            // coordinates stay invisible.
            m_data = new float[num_data_par, num_axial_elems, num_radial_elems];
            for (int j = 0; j < num_axial_elems; j++)
            {
                for (int i = 0; i < num_radial_elems; i++)
                {
                    for (int k = 0; k < num_data_par; k++)
                    {
                        m_data[k, j, i] = float.NaN;
                    }
                }
            }

            for (int i = 0; i < num_radial_elems; i++)
            {
                // Only the first m_blocked[i] axial points of each radial column are copied.
                for (int j = 0; j < m_blocked[i]; j++)
                {
                    // Example: with x0 = 1000 and an x offset of -11000, the sum -10000 is not
                    // above -9999, so the point stays NaN.
                    if (x0 + data[0, j, i] > nullval && y0 + data[1, j, i] > nullval)
                    {
                        for (int k = 0; k < num_data_par; k++)
                        {
                            m_data[k, j, i] = data[k, j, i];
                            if (limits[k, 0] > m_data[k, j, i])
                            {
                                limits[k, 0] = m_data[k, j, i];
                            }
                            if (limits[k, 1] < m_data[k, j, i])
                            {
                                limits[k, 1] = m_data[k, j, i];
                            }
                        }
                    }
                }
            }

            // Bounds come from the origin plus the smallest and largest accepted offsets.
            m_bounds.SetLimX(m_x0 + limits[0, 0], m_x0 + limits[0, 1]);
            m_bounds.SetLimY(m_y0 + limits[1, 0], m_y0 + limits[1, 1]);
            // Color limits come from parameter 2, and only when at least one point was accepted
            // (min ≤ max) and the ramp is automatic.
            if (limits[2, 0] <= limits[2, 1] && m_colorramp.IsAuto)
            {
                m_colorramp.SetLimits(limits[2, 0], limits[2, 1]);
            }
            ClearDisplayList();
        }

        /// <summary>
        /// Resets every column to its full axial length, then, when CheckDM is set, computes each
        /// column's limit in parallel; each iteration writes only its own m_blocked entry.
        /// </summary>
        private void ShowBlocked(float[,,] data, double x0, double y0)
        {
            // The array is allocated when null and reallocated whenever its length differs from
            // num_radial_elems.
            m_blocked = m_blocked == null || m_blocked.Length != num_radial_elems ? new int[num_radial_elems] : m_blocked;
            for (int i = 0; i < num_radial_elems; i++)
            {
                m_blocked[i] = num_axial_elems;
            }
            
            if (CheckDM)
            {
                Parallel.For(0, num_radial_elems, j =>
                {
                    SetBlocked(j, data, x0, y0);
                });
            }
        }
        /// <summary>
        /// Finds how many leading axial points of radial column j to keep, in two passes: first the
        /// masked-edge crossings, then the grid coverage.
        /// </summary>
        private void SetBlocked(int j, float[,,] data, double x0, double y0)
        {
            int i;
            m_blocked[j] = num_axial_elems;
            Point3D p1, p2, p3, p4;

            //This section is very slow. Search for intersection points is done for all cells for each point.
            for (i = 0; i < num_axial_elems - 1; i++)
            {
                p1 = MeshPoint(i, j, data, x0, y0);
                p2 = MeshPoint(i + 1, j, data, x0, y0);

                foreach (Cell c in m_model.Grid.Cells)
                {
                    if (c.MaskedSouth)
                    {
                        p3 = new Point3D(c.X[0], c.Y[0], 0);
                        p4 = new Point3D(c.X[3], c.Y[3], 0);
                        if (Geometry.LinesIntersect(p1, p2, p3, p4))
                        {
                            m_blocked[j] = i + 1;
                            // This break leaves only the cell loop; the check below then stops the
                            // walk along the axis at the first crossing.
                            break;
                        } 
                    }
                    if (c.MaskedWest)
                    {
                        p3 = new Point3D(c.X[0], c.Y[0], 0);
                        p4 = new Point3D(c.X[1], c.Y[1], 0);
                        if (Geometry.LinesIntersect(p1, p2, p3, p4))
                        {
                            m_blocked[j] = i + 1;
                            break;
                        }
                    }
                }
                if (m_blocked[j] < num_axial_elems)
                {
                    break;
                }
            }
            // Among the kept points, the first one whose x is above -9999 but which lies in no
            // grid cell cuts the column to end just before it; points at or below -9999 are passed
            // over.
            for (i = 0; i < m_blocked[j]; i++)
            {
                double x = x0 + data[0, i, j];
                double y = y0 + data[1, i, j];
                if (x > -9999)
                {
                    Cell cw = null;
                    foreach (Cell c in m_model.Grid.Cells)
                    {
                        if (c.Contains((double)x, (double)y, false))
                        {
                            cw = c;
                            break;
                        }
                    }
                    if (cw == null)
                    {
                        m_blocked[j] = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Absolute position of mesh point (axial i, radial j) at zero elevation.
        /// </summary>
        public Point3D MeshPoint(int i, int j, float[,,] data, double x0, double y0)
        {
            double x = x0 + data[0, i, j];
            double y = y0 + data[1, i, j];
            Point3D p = new Point3D(x, y, 0);
            return p;
        }
        #region draw in view2d

        public override void Draw(Viewer viewer)
        {
            // The first viewer passed in is kept and used by the drawing helpers.
            if (m_viewer == null)
            {
                m_viewer = viewer;
            }
            if (!m_visible)
            {
                return;
            }
            // A negative list id means the geometry needs rebuilding; while the viewer animates,
            // the geometry is emitted directly instead of being recorded into a display list.
            if (m_gl_id < 0)
            {
                if (!viewer.IsAnimate)
                {
                    BeginDisplayList();
                }

                if (m_shading == ShadingStyle.Mesh)
                {
                    DrawMesh(false);

                }
                else
                    DrawPoints(false);

                if (!viewer.IsAnimate)
                {
                    EndDisplayList();
                }
                
            }

            CallDisplayList();

            // Labels are drawn after the geometry because DrawPoints and DrawMesh refill
            // m_label_list with the vessel label.
            if (m_labeled)
            {
                DrawLabels(viewer);
            }
        }

        /// <summary>
        /// Applies the layer's label style to each stored label before writing it.
        /// </summary>
        public void DrawLabels(Viewer viewer)
        {
            if (m_label_list == null || m_label_list.Count == 0)
            {
                return;
            }
            for (int i = 0; i < m_label_list.Count; i++)
            {
                TextLabel label = m_label_list[i];
                label.Style = m_style;
                viewer.WriteLabel(label, false);
            }
        }

        /// <summary>
        /// Stores the time step; the vessel position drawn next is derived from Time.
        /// </summary>
        public override void Update3D(Viewer viewer, double time, int timeIdx, object data = null)
        {
            Time = time;
            TimeIdx = timeIdx;
            if (data is float[])
            {
                m_elevation = (float[])data;
            }
        }
        #endregion

        #region draw in view 3d
        /***************************************************************************
         * Draw 3D
         * ************************************************************************/
        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            if (m_viewer == null)
            {
                m_viewer = viewer;
            }
            if (!m_visible)
            {
                return;
            }
            if (m_gl_id < 0)
            {
                if (!viewer.IsAnimate)
                {
                    BeginDisplayList();
                }

                // Texture and lighting are switched off and alpha blending is on while drawing;
                // afterwards lighting is switched back on only if it was on before, and texturing
                // stays off.
                bool lightOn = Light.LightOn;
                GL.Disable(EnableCap.Texture2D);
                GL.Disable(EnableCap.Lighting);
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

                if (m_shading == ShadingStyle.Mesh)
                {
                    DrawMesh(true);

                }
                else
                    DrawPoints(true);

                GL.Disable(EnableCap.Blend);
                if (lightOn)
                {
                    Light.LightOn = true;
                }
                if (!viewer.IsAnimate)
                {
                    EndDisplayList();
                }
            }

            CallDisplayList();
        }

        public void DrawPoints(bool isView3D)
        {
            if (m_shading == ShadingStyle.None || m_data == null)
            {
                return;
            }
            // Maps (axial, radial) indices to a vertex with parameter 2 as z; in 3D the point goes
            // through the viewer's Transform.
            Func<int, int, Vector3> mesh_pt;
            if (isView3D)
            {
                mesh_pt = (i, j) => m_viewer.
                Transform(m_x0 + m_data[0, i, j], m_y0 + m_data[1, i, j], m_data[2, i, j]);
            }
            else
            {
                mesh_pt = (i, j) => new Vector3(m_x0 + m_data[0, i, j], m_y0 + m_data[1, i, j], m_data[2, i, j]);
            }

            Color c = m_point_color;
            if (m_smooth)
            {
                GL.Enable(EnableCap.PointSmooth);
            }
            else
            {
                GL.Disable(EnableCap.PointSmooth);
            }
            GL.PointSize(m_size);
            GL.Begin(PrimitiveType.Points);

            Vector3 v = new Vector3(m_x0, m_y0, 0);
            Vector3 v1 = new Vector3(m_x0, m_y0, 0);
            // Midpoint of the two centre radial points in the first axial row; with 20 radial
            // elements these are columns 9 and 10.
            v = mesh_pt(0, num_radial_elems / 2 - 1);
            v1 = mesh_pt(0, num_radial_elems / 2);
            v = new Vector3((v.X + v1.X) / 2, (v.Y + v1.Y) / 2, 0);

            // Points are colored per value from the ramp when the shading style is above
            // PointsSingle; otherwise they all use the single point color.
            if (m_colorramp != null && m_shading > ShadingStyle.PointsSingle)
            {
                for (int i = 0; i < num_radial_elems; i++)
                {
                    for (int j = 0; j < m_blocked[i]; j++)
                    {
                        if (!float.IsNaN(m_data[0, j, i]))
                        {
                            Color c2 = m_colorramp.Interpolate(m_data[2, j, i], false);
                            GL.Color4(c2);
                            m_viewer.Vertex(mesh_pt(j, i).X, mesh_pt(j, i).Y, mesh_pt(j, i).Z);
                        }
                    }
                }
            }
            else
            {
                GL.Color4(c);
                for (int i = 0; i < num_radial_elems; i++)
                {
                    for (int j = 0; j < m_blocked[i]; j++)
                    {
                        if (!float.IsNaN(m_data[0, j, i]))
                        {
                            m_viewer.Vertex(mesh_pt(j, i).X, mesh_pt(j, i).Y, mesh_pt(j, i).Z);
                        }
                    }
                }
            }
            GL.End();

            #region ship
            // The vessel is drawn at its track position at BaseDate plus Time days; for example,
            // Time 1.5 places it 36 hours after BaseDate.
            ShipInfo s = m_model.PropWash.GetShip(ClassOption, true);
            if (s == null)
            {
                return;
            }

            DateTime dt = BaseDate.AddDays(Time);

            ShipTrackPoint p = s.GetPosition(dt, BaseDate);

            if (s != null && ShowVessel)
            {
                s.Draw(m_viewer, p, Color.Black, Color.Silver, 0f);
            }
            if (s != null)
            {
                if (IsLabeled)
                {
                    // The label list is replaced with a single label at the vessel position, so
                    // repeated redraws do not pile up labels.
                    m_label_list.Clear();
                    TextLabel label = new TextLabel(new Point3D(p.x, p.y, 0), s.ToString(), m_style);
                    m_label_list.Add(label);
                } 
            }
            #endregion
        }

        public void DrawMesh(bool isView3D)
        {
            if (m_shading == ShadingStyle.None)
                return;
            if (m_data == null)
                return;
            // Emits one vertex, with its ramp color when a ramp exists; the int return value only
            // lets the lambda fit Func.
            Func<int, int, int> mesh_ptc;
            if (m_colorramp != null)
            {

                if (isView3D)
                {
                    mesh_ptc = (i, j) =>
                            {
                                GL.Color4(m_colorramp.Interpolate(m_data[2, i, j], false));
                                GL.Vertex3(m_viewer.Transform(m_x0 + m_data[0, i, j], m_y0 + m_data[1, i, j], m_data[2, i, j]));
                                return 0;
                            };
                }
                else
                {
                    mesh_ptc = (i, j) =>
                    {
                        GL.Color4(m_colorramp.Interpolate(m_data[2, i, j], false));
                        GL.Vertex3(m_x0 + m_data[0, i, j], m_y0 + m_data[1, i, j], m_data[2, i, j]);
                        return 0;
                    };
                }
            }
            else if (isView3D)
            {
                mesh_ptc = (i, j) =>
                    {
                        GL.Vertex3(m_viewer.Transform(m_x0 + m_data[0, i, j], m_y0 + m_data[1, i, j], m_data[2, i, j]));
                        return 0;
                    };
            }
            else
            {
                mesh_ptc = (i, j) =>
                {
                    GL.Vertex3(m_x0 + m_data[0, i, j], m_y0 + m_data[1, i, j], m_data[2, i, j]);
                    return 0;
                };
            }

            Color c = m_point_color;
            // Without a ramp, one color is set before the triangles begin.
            if (m_colorramp == null)
            {
                GL.Color4(c);
            }
            // Each cell with corners (i,j), (i+1,j), (i,j+1) and (i+1,j+1) gives two triangles
            // when all four points are valid, one triangle over the valid three when exactly three
            // are valid, and nothing otherwise; NaN slots already encode the blocked columns.
            GL.Begin(PrimitiveType.Triangles);
            for (int i = 0; i < num_axial_elems - 1; i++)
            {
                for (int j = 0; j < num_radial_elems - 1; j++)
                {
                    if (!float.IsNaN(m_data[0, i, j]))
                    {
                        if (!float.IsNaN(m_data[0, i + 1, j]) && !float.IsNaN(m_data[0, i, j + 1]))
                        {
                            mesh_ptc(i, j);
                            mesh_ptc(i + 1, j);
                            mesh_ptc(i, j + 1);
                            if (!float.IsNaN(m_data[0, i + 1, j + 1]))
                            {
                                mesh_ptc(i + 1, j + 1);
                                mesh_ptc(i, j + 1);
                                mesh_ptc(i + 1, j);
                            }
                        }
                        else if (!float.IsNaN(m_data[0, i + 1, j]) && !float.IsNaN(m_data[0, i + 1, j + 1]))
                        {
                            mesh_ptc(i, j);
                            mesh_ptc(i + 1, j);
                            mesh_ptc(i + 1, j + 1);
                        }
                        else if (!float.IsNaN(m_data[0, i, j + 1]) && !float.IsNaN(m_data[0, i + 1, j + 1]))
                        {
                            mesh_ptc(i, j);
                            mesh_ptc(i + 1, j + 1);
                            mesh_ptc(i, j + 1);
                        }
                    }
                    else if (!float.IsNaN(m_data[0, i + 1, j]) && !float.IsNaN(m_data[0, i, j + 1]) && !float.IsNaN(m_data[0, i + 1, j + 1]))
                    {
                        mesh_ptc(i + 1, j);
                        mesh_ptc(i + 1, j + 1);
                        mesh_ptc(i, j + 1);
                    }
                }
            }
            GL.End();

            ShipInfo s = m_model.PropWash.GetShip(ClassOption, true);
            if (s == null)
            {
                return;
            }

            DateTime dt = BaseDate.AddDays(Time);

            ShipTrackPoint p = s.GetPosition(dt, BaseDate);

            if (s != null && ShowVessel)
            {
                s.Draw(m_viewer, p, Color.Black, Color.Silver, 0f);
            }
            if (s != null)
            {
                if (IsLabeled)
                {
                    m_label_list.Clear();
                    TextLabel label = new TextLabel(new Point3D(p.x, p.y, 0), s.ToString(), m_style);
                    m_label_list.Add(label);
                }
            }

        }
        #endregion
        /// <summary>
        /// Returns the first valid point, scanning axial-major, whose absolute x,y lies within
        /// tolerance, as absolute coordinates with the value as z; returns null if no point
        /// matches.
        /// </summary>
        public override object GetObjectAt(Point3D point, float tolerance)
        {
            if (m_data == null)
            {
                return null;
            }
            for (int i = 0; i < num_axial_elems; i++)
            {
                for (int j = 0; j < num_radial_elems; j++)
                {
                    if (!float.IsNaN(m_data[0, i, j]))
                    {
                        if (point.IsCloseTo(m_x0 + m_data[0, i, j], m_y0 + m_data[1, i, j], tolerance))
                        {
                            return new Point3D(m_x0 + m_data[0, i, j], m_y0 + m_data[1, i, j], m_data[2, i, j]);
                        }
                    }
                }
            }
            return null;
        }
        #region Utilities
        public virtual void ExportClick(object sender, EventArgs e)
        {
            // Any failure in the dialog or during export is reported in a message box rather than
            // thrown.
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = StringConstants.ExportXYZ;
                dlg.Filter = StringConstants.TextFilesFilter;
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The chosen folder is remembered as the working folder before writing.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    ExportXYZ(dlg.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, StringConstants.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Writes the layer name, the time and a parameter/units header, then one line per non-NaN
        /// point in axial-major order with absolute x, y and the value.
        /// </summary>
        public void ExportXYZ(string fileName)
        {
            if (m_data == null)
            {
                return;
            }
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                sw.WriteLine(StringConstants.LayerName + " = {0}", Name);
                sw.WriteLine(StringConstants.Time + " = {0}", Time);
                sw.WriteLine(StringConstants.XYZHeaderJDFmt, GetParName(), GetParUnits());
                for (int j = 0; j < num_axial_elems; j++)
                {
                    for (int i = 0; i < num_radial_elems; i++)
                    {
                        if (!float.IsNaN(m_data[0, j, i]))
                        {
                            sw.WriteLine(StringConstants.XYZFMT, m_x0 + m_data[0, j, i], m_y0 + m_data[1, j, i], m_data[2, j, i]);
                        }
                    }
                }
            }
        }
        #endregion

        #region Context Menu
        /***************************************************************************
         * Context Menu
         * ************************************************************************/
        public override ContextMenu InitContexMenu()
        {
            m_menu.MenuItems.Clear();
            m_menu.MenuItems.Add(new MenuItem(StringConstants.Properties, new EventHandler(ChangePropertiesClick)));
            m_menu.MenuItems.Add(new MenuItem(StringConstants.ModifyData, new EventHandler(ModifyDataClick)));
            // View-extents is offered only in the 2D view.
            if (!m_isView3D)
            {
                m_menu.MenuItems.Add(new MenuItem(StringConstants.ViewExtentsTemp, new EventHandler(ViewExtentClick)));
            }
            m_menu.MenuItems.Add(new MenuItem(StringConstants.ExportXYZ + "...", new EventHandler(ExportClick)));
            m_menu.MenuItems.Add("-");
            m_menu.MenuItems.Add(new MenuItem(StringConstants.Remove, new EventHandler(RemoveLayerClick)));

            return m_menu;
        }
        #endregion

        #region Properties
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            frmMeshDataOptions dlg = new frmMeshDataOptions(this);

            Utilities.SetControlCenter(m_manager.Parent, dlg);

            // On OK the layer redraws, the manager refreshes and listeners are notified; the
            // dialog is disposed whether or not OK was chosen.
            if (dlg.ShowDialog(m_manager.Parent) == DialogResult.OK)
            {
                ReDraw();
                m_manager.RefreshData(null);
                OnPropertiesChanged(sender, e);
            }
            dlg.Dispose();
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Layer-specific keys are written before the base layer keys, in the same section.
        /// </summary>
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            fo.WriteLine("LabelHeight = {0}", m_label_height);
            IniFile.WriteColor(fo, "ColorPoints", m_point_color);
            IniFile.WriteFont(fo, "Font", m_font);
            m_style.WriteIniFile(fo, Section, "LabelStyle");

            base.WriteIniFile(fo, Section);
        }

        public override void ReadIniFile(IniFile fi, string Section)
        {
            // Missing keys fall back to a label height of 200 and black points.
            m_label_height = (float)fi.ReadFloat(Section, "LabelHeight", 200);
            m_point_color = fi.ReadColor(Section, "ColorPoints", "Color [Black]");
            m_font = fi.ReadFont(Section, "Font");
            m_style.ReadIniFile(fi, Section, "LabelStyle");
            base.ReadIniFile(fi, Section);
            
        }
        #endregion

    }
}
