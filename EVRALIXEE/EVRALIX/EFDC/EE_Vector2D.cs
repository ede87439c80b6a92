/*
 * Draws a horizontal two-component vector field over a model grid as arrows, with optional
 * magnitude labels and colours taken from a colour ramp. Update2DH turns the raw component arrays
 * into ex, one row of {magnitude, x, y} per drawn location. In grid mode each row belongs to a
 * grid cell. In location mode each row belongs to a point of the m_loc overlay, with values
 * interpolated from the cell centres. Draw, GenerateLables, VX and VY all walk ex in that same
 * order, so m_loc must stay the point set ex was built from. ReadIniFile restores the settings,
 * rebuilds the location points, then recomputes ex and the labels.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVRALIX.EFDC.Parameter;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EFDC
{
    public class EE_Vector2D : EFDC_Layer
    {
        #region Variables

        /// <summary>
        /// m_min and m_max are the colour-ramp limits, set by the user or by SetAutoColorRange.
        /// m_minVal and m_maxVal are the smallest and largest magnitude found by the last
        /// Update2DH.
        /// </summary>
        protected float m_min, m_max, m_minVal, m_maxVal;

        /// <summary>
        /// m_data keeps the last component arrays, indexed [component][cell], so Update2DH(null)
        /// can recompute from them. ex holds the derived rows {magnitude, x, y} in display units.
        /// </summary>
        protected float[][] m_data, ex; //2D horizontal vector

        /// <summary>
        /// Draw turns this into a world length factor through viewer.Distance; the constructors
        /// start it at the primary screen's horizontal DPI.
        /// </summary>
        protected float m_scale;
        protected int	m_layer, m_skipI, m_skipJ, m_skipK;
		/// <summary>
		/// Passed straight to viewer.DrawVector2D for each arrow.
		/// </summary>
		protected float	m_position;
		/// <summary>
		/// Fractions of the arrow length: head length back from the tip, and head half-width to
		/// each side; DrawArrow applies them the same way.
		/// </summary>
		protected float	m_head, m_width;
		protected bool	m_fill;
        /// <summary>
        /// m_ready turns true once Update2DH has built ex. m_useramp lets Draw colour each arrow by
        /// its magnitude.
        /// </summary>
        protected bool  m_ready,m_useramp;

        //VelMap stuff
        protected int       m_loc_map;
        /// <summary>
        /// Path of the overlay whose points form the location set; BuildVelMap with spacings clears
        /// it, so a saved file records which mode built the points.
        /// </summary>
        protected string    m_loc_file;
        /// <summary>
        /// Spacing of the regular location grid, in the same units as the grid coordinates.
        /// </summary>
        protected double	m_loc_deltaX, m_loc_deltaY;
        /// <summary>
        /// Holds one Polyline3D whose points are the locations; ex rows follow its point order.
        /// </summary>
        protected OverlayLayer  m_loc;

        /// <summary>
        /// Only written to and read from the ini file here.
        /// </summary>
        public int      LegendType;
        /// <summary>
        /// When true, every arrow is drawn with the same length along its direction, and the
        /// magnitude shows only through the colour.
        /// </summary>
        public bool     isFixedLegth;

        #endregion

        #region Properties

        public float Scale
        {
            get { return m_scale; }
            set
            {
                m_scale = value;
                // Clearing the display list makes the next draw rebuild the geometry with the new
                // value; every styling setter below does the same.
                ClearDisplayList();
            }
        }
        public float Position
        {
            get { return m_position; }
            set
            {
                m_position = value;
                ClearDisplayList();
            }
        }
        public float HeadLength
        {
            get { return m_head; }
            set
            {
                m_head = value;
                ClearDisplayList();
            }
        }
        public float HeadWidth
        {
            get { return m_width; }
            set
            {
                m_width = value;
                ClearDisplayList();
            }
        }
        public bool FilledHead
        {
            get { return m_fill; }
            set
            {
                m_fill = value;
                ClearDisplayList();
            }
        }
        public int SkipI
        {
            get { return m_skipI; }
            set
            {
                // The display list is cleared even when the value is unchanged.
                if (m_skipI!=value) m_skipI = value;
                ClearDisplayList();
            }
        }
        public int SkipJ
        {
            get { return m_skipJ; }
            set
            {
                if (m_skipJ != value) m_skipJ = value;
                ClearDisplayList();
            }
        }
        public int SkipK
        {
            get { return m_skipK; }
            set
            {
                if (m_skipK != value) m_skipK = value;
                ClearDisplayList();
            }
        }

        public bool UseRamp
        {
            get { return m_useramp; }
            set
            {
                if (m_useramp != value) m_useramp = value;
                ClearDisplayList();
            }
        }
        /// <summary>
        /// A value above 0 selects location mode once m_loc exists; the value 1 also makes the
        /// constructor and ReadIniFile build a regular-spacing point set.
        /// </summary>
        public int VelMapOpt
        {
            get { return m_loc_map; }
            set
            {
                if (m_loc_map != value) m_loc_map = value;
                ClearDisplayList();
            }
        }
        /// <summary>
        /// Returns the live ex array, so changes made by a caller show up in the next draw.
        /// </summary>
        public float[][] Values
        { 
            get { return ex; }
        }
        /// <summary>
        /// NaN rows, left by location points that got no interpolated value, read as 0. The index
        /// follows ex order: cell ID minus one in grid mode, point order in location mode.
        /// </summary>
        public float VX(int index)
        {
            if (float.IsNaN(ex[index][1])) return 0.0f;
            return ex[index][1];
        }
        public float VY(int index)
        {
            if (float.IsNaN(ex[index][2])) return 0.0f;
            return ex[index][2];
        }
        public string VelMapFile { get { return m_loc_file; } set { m_loc_file = value;} }
        /// <summary>
        /// Read-only; the spacing is set through BuildVelMap or InitializeVelMap.
        /// </summary>
        public double VelDeltaX { get { return m_loc_deltaX; } }
        public double VelDeltaY { get { return m_loc_deltaY; } }

        public float Min
        {
            get { return m_min; }
            set { m_min = value; ClearDisplayList(); }
        }
        public float Max
        {
            get { return m_max; }
            set { m_max = value; ClearDisplayList(); }
        }
        public float MinVal
        {
            get { return m_minVal; }
        }
        public float MaxVal
        {
            get { return m_maxVal; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Sets the default arrow styling. The scale of 96 is then replaced by the primary screen
        /// DPI.
        /// </summary>
        public EE_Vector2D(int id) : base(id)
        {
            m_scale = 96;
            m_position = 0.5f;
            m_head = 0.25f;
            m_width = 0.075f;
            m_useramp = true;
            m_loc_file = "";

            m_type = LayerType.LYR_VECTOR2D;

            uint dpiX, dpiY;
            Screen.PrimaryScreen.GetDpi(DpiType.Default, out dpiX, out dpiY);
            m_scale = dpiX;

        }

        /// <summary>
        /// Takes the name and units from the parameter when one is given. Data is processed only
        /// when present; with null data ex stays null and Draw draws nothing until Update2DH
        /// receives arrays. The location set is built before Update2DH so the interpolation can use
        /// it.
        /// </summary>
        public EE_Vector2D(int id, Model model, Parameter.Parameter par, float[][] data, View3DType type3D) :base(id, model,par)
        {
            m_scale = 96;
            m_position = 0.5f;
            m_head = 0.25f;
            m_width = 0.075f;
            m_useramp = true;
            m_loc_file = "";

            m_type = LayerType.LYR_VECTOR2D;
            Type3D = type3D;

            uint dpiX, dpiY;
            Screen.PrimaryScreen.GetDpi(DpiType.Default, out dpiX, out dpiY);
            m_scale = dpiX;

            m_model = model;
            m_par = par;
            if (m_par != null)
            {
                Name = m_par.Name;
                m_units = m_par.DisplayUnits;
            }

            if (data!=null)
            {
                if (m_loc_map == 1) InitializeVelMap();
                Update2DH(data);
                GenerateLables();
            }

            InitContexMenu();
            
        }

        #endregion

        /// <summary>
        /// Returns null when there is no grid, no data, or i falls outside either. n picks the ex
        /// column: 0 for magnitude, 1 for x, 2 for y.
        /// </summary>
        public Point3D Point3D(int i, int n = 0)
        {
            if (m_model == null || m_model.Grid == null || ex == null || 
                i < 0 || i >= m_model.Grid.Cells.Count || i >= ex.Length) return null;
            var c = m_model.Grid.Cells[i];
            return new Point3D(c.Xc, c.Yc, ex[i][n]);
        }

        #region Display

        /// <summary>
        /// Rebuilds the text labels from ex and leaves the list empty in 3D views. A row gets a
        /// label only when its magnitude is above 0; NaN rows fail that test and get none.
        /// </summary>
        public void GenerateLables()
        {
            m_label_list.Clear();
            if (m_isView3D) return;
            if (m_loc_map > 0 && m_loc != null)
            {
                var ls = new LabelStyle();
                int i = 0;
                // i advances for every point, labelled or not, so it stays aligned with the ex
                // rows built in the same point order.
                foreach (var obj in m_loc.Objects)
                {
                    if (obj is Polyline3D)
                    {
                        foreach (var v in (obj as Polyline3D).Points)
                        {
                            var val = ex[i][0];
                            var x = ex[i][1];
                            var y = ex[i][2];
                            if (val > 0)
                            {
                                var lbl = new TextLabel(v, val.ToString(m_label_format),ls);
                                m_label_list.Add(lbl);
                            }
                            i++;
                        }
                    }
                }
            }
            else
            {
                for (int J = m_skipJ + 1; J <= m_model.Grid.JC; J += m_skipJ + 1)
                    for (int I = m_skipI + 1; I <= m_model.Grid.IC; I += m_skipI + 1)
                    {
                        var c = m_model.Grid.Cell(I, J);
                        if (c != null && c.IsActive)
                        {
                            // The ex row of a cell is its ID minus one, so cell IDs must be
                            // 1-based and match the data index used when ex was built.
                            int i = c.ID - 1;
                            var val = ex[i][0];
                            var x = ex[i][1];
                            var y = ex[i][2];
                            if (val > 0)
                            {
                                var lbl = new TextLabel(c.Xc, c.Yc, 0, val.ToString(m_label_format));
                                m_label_list.Add(lbl);
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// Takes the mean cell size from the layer bounds and scales it to a round spacing.
        /// Example: 470 over IC = 10 gives 47, then Round(4.7) = 5, times 50 = 250. A mean size of
        /// 230 gives Round(2.3) = 2, times 500 = 1000. A mean size below 5 rounds to 0, and then no
        /// point set is built.
        /// </summary>
        public void InitializeVelMap()
        {
            m_loc_deltaX = (m_bounds.Max.X - m_bounds.Min.X) / m_model.Grid.IC;
            m_loc_deltaY = (m_bounds.Max.Y - m_bounds.Min.Y) / m_model.Grid.JC;
            if (m_loc_deltaX < 100) m_loc_deltaX = Math.Round(m_loc_deltaX / 10, 0) * 50;
            else m_loc_deltaX = Math.Round(m_loc_deltaX / 100, 0) * 500;
            if (m_loc_deltaY < 100) m_loc_deltaY = Math.Round(m_loc_deltaY / 10, 0) * 50;
            else m_loc_deltaY = Math.Round(m_loc_deltaY / 100, 0) * 500;
            if (m_loc_deltaX != 0 && m_loc_deltaY != 0) BuildVelMap(m_loc_deltaX, m_loc_deltaY);
        }

        /// <summary>
        /// Replaces the location set with the points of an overlay file that lie inside a grid
        /// cell. ex is not rebuilt here, so Update2DH has to run afterwards before the rows match
        /// the new points.
        /// </summary>
        public void BuildVelMap(string fileName)
        {
            m_loc_file = fileName;
            var layer = new OverlayLayer();
            layer.ReadFromFile(fileName, true);
            BuildLocation(layer);
        }

        /// <summary>
        /// Clearing the file name marks the set as spacing-based for WriteIniFile and ReadIniFile.
        /// </summary>
        public void BuildVelMap(double deltaX, double deltaY)
        {
            m_loc_file = "";
            m_loc_deltaX = deltaX;
            m_loc_deltaY = deltaY;
            m_loc = BuildLocation2(deltaX, deltaY);
        }

        /// <summary>
        /// All points of all polylines in the source layer are merged into one polyline, in source
        /// order. The break adds each point once, even when several cells claim it. The cost grows
        /// with the number of points times the number of cells.
        /// </summary>
        void BuildLocation(OverlayLayer layer)
        {
            m_loc = new OverlayLayer();
            var vel_polyline = new Polyline3D();
            foreach (var obj in layer.Objects)
            {
                if (obj is Polyline3D)
                {
                    foreach (var v in (obj as Polyline3D).Points)
                    {
                        foreach (var cell in m_model.Grid.Cells)
                            if (cell.IsPointInside(v.X, v.Y))
                            {
                                vel_polyline.Add(v);
                                break;
                            }
                    }
                }
            }
            m_loc.Add(vel_polyline);
            ClearDisplayList();
            
        }

        /// <summary>
        /// Builds the regular candidate points, starting one unit inside the minimum corner and
        /// stepping a in x and b in y. a and b must be positive, or the loops never end. Each cell
        /// then keeps the first candidate, in x-major order, that lies inside it, so a cell holds
        /// at most one point, and cells smaller than the spacing may hold none.
        /// </summary>
        OverlayLayer BuildLocation2(double a, double b)
        {
            var vel_layer = new OverlayLayer();
            var vel_polyline = new Polyline3D();
            var vel_pnts = new List<Point3D>();
            if (m_viewer != null && m_isView3D)
            {
                // A 3D view takes the viewer's bounds, so the points cover what is on screen
                // there.
                for (double x = m_viewer.Bounds.Min.X + 1; x < m_viewer.Bounds.Max.X; x += a)
                    for (double y = m_viewer.Bounds.Min.Y + 1; y < m_viewer.Bounds.Max.Y; y += b)
                        vel_pnts.Add(new Point3D(x, y, 0));
            }
            else
            {
                for (double x = m_bounds.Min.X + 1; x < m_bounds.Max.X; x += a)
                    for (double y = m_bounds.Min.Y + 1; y < m_bounds.Max.Y; y += b)
                        vel_pnts.Add(new Point3D(x, y, 0));
            }
            int n = vel_pnts.Count;
            int L = m_model.Grid.LC;
            var bag = new ConcurrentBag<Point3D>();
            // Cells are tested in parallel and gather into a ConcurrentBag, whose order is
            // unspecified. The resulting point order can therefore differ from one build to the
            // next, and ex must be recomputed after each build.
            Parallel.For(0, L, delegate (int i)
                {
                    var c = m_model.Grid.Cells[i];
                    for (int k = 0; k < n; k++)
                    {
                        var p = vel_pnts[k];
                        if (c.IsPointInside(p.X, p.Y))
                        {
                            bag.Add(p);
                            break;
                        }
                    }
                }
            );
            vel_polyline.AddPoints(bag.ToList());
            vel_pnts = null;

            vel_layer.Add(vel_polyline);

            return vel_layer;
        }

        /// <summary>
        /// Writes a freshly built point set and leaves m_loc unchanged.
        /// </summary>
        public void ExportVelMap(double delX,double delY, string fileName)
        {
            var vel_layer = BuildLocation2(delX, delY);
            if(vel_layer.ExportToFile(fileName, m_model.UTMZ))
                MessageBox.Show($"{"Exported two dimensional vector locations to :"}{fileName}");
        }
        /// <summary>
        /// Turns location mode off. The spacing-based points are still rebuilt into m_loc, but Draw
        /// and Update2DH ignore them while m_loc_map is 0.
        /// </summary>
        public void ClearVelMap()
        {
            m_loc_map = 0;
            InitializeVelMap();
        }

        /// <summary>
        /// Writes "X,Y,0" for each active cell that the skip stepping visits, which are the cells
        /// that grid mode draws. Any write error goes to CommonLib.ShowReadWriteFileError.
        /// </summary>
        public void ExportCentroids(string fileName)
        {
            try
            {
                using (StreamWriter fo = new StreamWriter(fileName))
                {
                    for (int J = m_skipJ + 1; J <= m_model.Grid.JC; J += m_skipJ + 1)
                        for (int I = m_skipI + 1; I <= m_model.Grid.IC; I += m_skipI + 1)
                        {
                            var c = m_model.Grid.Cell(I, J);

                            if (c != null && c.IsActive)
                                fo.WriteLine("{0},{1},{2}", c.Xc, c.Yc, 0);
                        }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
            }

        }
        /// <summary>
        /// Sets the ramp limits to the magnitude range of the last Update2DH.
        /// </summary>
        public void SetAutoColorRange()
        {
            m_min = m_minVal;
            m_max = m_maxVal;
            m_colorramp.SetLimits(m_min, m_max);
        }
        /// <summary>
        /// Runs only when the unit system actually changes. It then passes every ex value, the
        /// magnitude column included, plus both layer limits and the ramp limits through
        /// m_par.DisplayValue once. Parameters with no units skip the conversion.
        /// </summary>
        public override void ChangeUnitSystem(UnitSystem unit_system, bool change = true)
        {
            if (m_unit == unit_system) return;
            m_unit = unit_system;

            if (m_par != null && m_par.UnitSystem != UnitSystem.NoUnits)
            {
                if (ex != null)
                {
                    for (int n = 0; n < ex.Length; n++)
                        for (int J = 0; J < 3; J++)
                            ex[n][J] = m_par.DisplayValue(ex[n][J]);
                }
                m_min = m_par.DisplayValue(m_min);
                m_max = m_par.DisplayValue(m_max);
                if (m_colorramp != null)
                {
                    float min = m_par.DisplayValue(m_colorramp.MinValue);
                    float max = m_par.DisplayValue(m_colorramp.MaxValue);
                    m_colorramp.SetLimits(min, max);
                }
            }
        }
        /// <summary>
        /// A null argument reuses the last arrays in m_data. Location mode interpolates onto the
        /// points. If it is off, or the interpolation returns false because there are no points,
        /// one row per grid cell is built instead. An automatic ramp then follows the new magnitude
        /// range.
        /// </summary>
        public void Update2DH(float[][] values)
        {
            if (values != null) m_data = values;
            if (m_data == null) return;

            m_minVal = 0.0f;
            m_maxVal = 0.0f;

            bool lDone=false;

            if (m_loc_map > 0 && m_loc!=null)
            {
                lDone = InterpolateVelMat(m_data);
            }
            if(!lDone) Create2DHrozontalArray(m_data);

            if (m_colorramp.IsAuto) SetAutoColorRange();
            m_ready = true;
        }
        /// <summary>
        /// Builds one row per cell, with a[0] as the x component and a[1] as the y component, both
        /// converted for display when a parameter exists. Example: x = 3 and y = 4 give the row {5,
        /// 3, 4}. With zero cells, the minimum stays at float.MaxValue and the maximum at
        /// float.MinValue.
        /// </summary>
        private void Create2DHrozontalArray(float[][] a)
        {
            ex = new float[m_model.Grid.LC][];
            m_maxVal = float.MinValue;
            m_minVal = float.MaxValue;
            for (int n = 0; n < m_model.Grid.LC; n++)
            {
                ex[n] = new float[3];
                float val;
                double rela = 0;
                for (int J = 0; J < 2; J++)
                {
                    val = (m_par == null) ? a[J][n] : m_par.DisplayValue(a[J][n]);
                    ex[n][J + 1] = val;
                    rela += val * val;
                }
                rela = Math.Sqrt(rela);
                ex[n][0] = (float)rela;
                if (m_maxVal < rela) m_maxVal = (float)rela;
                if (m_minVal > rela) m_minVal = (float)rela;
            }
        }
        /// <summary>
        /// Returns false when the overlay holds no points, so Update2DH falls back to per-cell
        /// rows. Otherwise ex gets one row per location point, in point order.
        /// </summary>
        private bool InterpolateVelMat(float[][] a)
        {
            if (m_loc == null) return false;

            //find max number of values
            int N = 0;
            float z = 0;
            foreach (var obj in m_loc.Objects)
            {
                if (obj is Polyline3D) N += (obj as Polyline3D).PointCount;
            }
            if (N == 0) return false;

            //prepare data
            var X = new double[m_model.Grid.LC];
            var Y = new double[m_model.Grid.LC];
            var Ex = new float[m_model.Grid.LC];
            var Ey = new float[m_model.Grid.LC];
            for (int n = 0; n < m_model.Grid.LC; n++)
            {
                var c = m_model.Grid.Cells[n];
                // z ends as the highest cell SelectionHeight plus 10, or 10 when every height is 0
                // or below. It lifts the location arrows above the grid.
                z = (c.SelectionHeight > z) ? c.SelectionHeight : z;
                X[n] = c.Xc;
                Y[n] = c.Yc;
                Ex[n] = (m_par == null) ? a[0][n] : m_par.DisplayValue(a[0][n]);
                Ey[n] = (m_par == null) ? a[1][n] : m_par.DisplayValue(a[1][n]);
            }
            z += 10;

            //interpolate
            ex = new float[N][];
            m_maxVal = float.MinValue;
            m_minVal = float.MaxValue;
            int L = 0;
            foreach (var obj in m_loc.Objects)
            {
                if (obj is Polyline3D)
                {
                    foreach (var pnt in (obj as Polyline3D).Points)
                    {
                        // Each location point is interpolated from the cell centres, with NaN
                        // standing in for no value. A point without both components keeps a NaN
                        // row, so it gets no arrow and no label.
                        var Vx = Interpolation2D.Interpolate_XYZ(pnt.X, pnt.Y, X, Y, Ex, float.NaN, 3.0, 3);
                        var Vy = Interpolation2D.Interpolate_XYZ(pnt.X, pnt.Y, X, Y, Ey, float.NaN, 3.0, 3);
                        ex[L] = new float[] { float.NaN, float.NaN, float.NaN };
                        if (!float.IsNaN(Vx) && !float.IsNaN(Vy))
                        {
                            var rela = (float)Math.Sqrt(Vx * Vx + Vy * Vy);
                            ex[L][0] = rela;
                            ex[L][1] = Vx;
                            ex[L][2] = Vy;
                            // Only points with both components count toward the magnitude range;
                            // if none do, the range stays at the float extremes.
                            if (m_maxVal < rela) m_maxVal = rela;
                            if (m_minVal > rela) m_minVal = rela;
                        }
                        L++;
                        // Writes the lift height into the overlay point itself, and Draw reads it
                        // back as the arrow's Z.
                        pnt.Z = z;
                    }
                }
            }

            return true;
        }

        #endregion

        #region Drawing
        
        /// <summary>
        /// 3D views draw through the same path as 2D views.
        /// </summary>
        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            Draw(viewer);
        }
        /// <summary>
        /// Does nothing when the layer is hidden or ex has not been built. Lighting is turned off
        /// so the arrow colours show unshaded.
        /// </summary>
        public override void Draw(Viewer viewer)
        {
            if (!m_visible || ex == null) return;

            // The arrow length is s times the vector, so with s = 2 the vector (3, 4) draws as (6,
            // 8), 10 long.
            double s = viewer.Distance(m_scale);
            Color lineColor = m_line.Color;
            GL.Disable(EnableCap.Light0);
            GL.Disable(EnableCap.Lighting);
            if (m_line.Width > 0) GL.LineWidth(m_line.Width);
            // The ramp is used only when it has more than one entry and UseRamp is on. Otherwise
            // every arrow takes the line colour set once below.
            bool uramp = (m_colorramp != null && m_colorramp.Count > 1) && UseRamp;
            GL.Color4(lineColor);
            if (m_loc_map > 0 && m_loc != null)
            {
                int n = 0;
                foreach (var obj in m_loc.Objects)
                {
                    if (obj is Polyline3D)
                    {
                        foreach (var pnt in (obj as Polyline3D).Points)
                        {
                            // n walks ex in the overlay point order, the same order
                            // InterpolateVelMat filled it.
                            var val = ex[n][0];
                            var x = ex[n][1];
                            var y = ex[n][2];
                            if (uramp) GL.Color4(m_colorramp.Interpolate(val, false));
                            if (isFixedLegth)
                            {
                                // Fixed-length arrows keep only the direction from Atan2, so each
                                // one is s long.
                                var an = Math.Atan2(y, x);
                                viewer.DrawVector2D(pnt.X, pnt.Y, pnt.Z, s * Math.Cos(an), s * Math.Sin(an),
                                    m_position, m_head, m_width, m_fill, m_line.Width > 0);
                            }
                            else
                            {
                                viewer.DrawVector2D(pnt.X, pnt.Y, pnt.Z, s * x, s * y, m_position, m_head, m_width, m_fill, m_line.Width > 0);
                            }
                            n++;
                        }
                    }
                }
            }
            else
            {
                for (int J = m_skipJ + 1; J <= m_model.Grid.JC; J += m_skipJ + 1)
                    for (int I = m_skipI + 1; I <= m_model.Grid.IC; I += m_skipI + 1)
                    {
                        var c = m_model.Grid.Cell(I, J);
                        if (c != null && c.IsActive)
                        {
                            int i = c.ID - 1;
                            var val = ex[i][0];
                            var x = ex[i][1];
                            var y = ex[i][2];
                            if (uramp) GL.Color4(m_colorramp.Interpolate(val, false));

                            // The arrow height follows the 3D view type: the surface or bottom
                            // elevation, the selection height plus 10 for vector surfaces, and 0
                            // in all other cases.
                            float z = 0.0f;
                            if (Type3D==View3DType.SurfaceGradient || Type3D==View3DType.SurfaceShade)
                                z = c.SurfaceElevation;
                            else if (Type3D==View3DType.BottomGradient || Type3D==View3DType.BottomShade)
                                z = c.BELV;
                            else if (Type3D==View3DType.VectorSurface)
                                z = c.SelectionHeight+10;

                            if (isFixedLegth)
                            {
                                var an = Math.Atan2(y, x);
                                viewer.DrawVector2D(c.Xc, c.Yc, z, s * Math.Cos(an), s * Math.Sin(an), m_position, m_head, m_width, m_fill,
                                    m_line.Width > 0);
                            }
                            else
                            {
                                viewer.DrawVector2D(c.Xc, c.Yc, z, s * x, s * y, m_position, m_head, m_width, m_fill,
                                    m_line.Width > 0);
                            }
                        }
                    }
            }

            // Labels are drawn after the arrows, so they sit on top.
            if (IsLabeled) m_label_list.Draw(viewer,false);
        }

        #endregion

        /// <summary>
        /// Draws one arrow with GDI+ from pt1 to its tip at pt2. The head base sits a fraction m_l
        /// of the length back from the tip, and its two corners are offset by m_w times the
        /// perpendicular (dy, -dx). Example: from (0,0) to (100,0) with 0.25 and 0.075, the base is
        /// (75,0) and the corners are (75,-7.5) and (75,7.5). The legend case makes its own 1-pixel
        /// pen and disposes of it, leaving the layer's pen alone.
        /// </summary>
        public void DrawArrow(Graphics g, PointF pt1, PointF pt2, bool isLegend = false)
        {
            Pen p = (isLegend) ? (new Pen(m_line.Color, 1.0f)) : m_line;
            float m_l = (isLegend)? 0.25f: m_head, m_w = (isLegend)? 0.075f: m_width;
            float dx = pt2.X - pt1.X, dy = pt2.Y - pt1.Y;
            float A = m_w * dy, B = m_w * dx;
            var pt = new PointF(pt2.X - m_l * dx, pt2.Y - m_l * dy);
            PointF[] tip = new PointF[3];
            tip[0] = pt2;
            tip[1] = new PointF(pt.X + A, pt.Y - B);
            tip[2] = new PointF(pt.X - A, pt.Y + B);
            if (p.Width > 0) g.DrawLine(p, pt1, pt2);
            if (m_fill)
            {
                using (var br = new SolidBrush(p.Color)) g.FillPolygon(br, tip);
                g.DrawPolygon(p, tip);
            }
            else
            {
                g.DrawLine(p, tip[0], tip[1]);
                g.DrawLine(p, tip[0], tip[2]);
            }
            if (isLegend) p.Dispose();
        }

        /// <summary>
        /// Without fixed length, the caption gives the value that an arrow width pixels long stands
        /// for: width 96 with m_scale 96 reads as 1 unit. Fixed-length mode returns a fixed caption
        /// with the unit prefix.
        /// </summary>
        public string ScaleFormat(float width)
        {
            if(isFixedLegth)
            {
                this.Parameter.DisplayValue(m_scale / width);
                return string.Format("Vector = 10 {0}", this.Units.AsPrefix());
            }
            return $"{((double)this.Parameter.DisplayValue(width/m_scale)).ToString(m_label_format)} unit = {this.Units.Abbr}";
        }

        #region PropertyDialog

        /// <summary>
        /// The style dialog edits this layer directly; after it closes, the manager refreshes and
        /// listeners are told about the change.
        /// </summary>
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            var form = new frmVectorStyle(this);
            Utilities.SetControlCenter(m_manager.Parent, form);
            form.ShowDialog(m_manager.Parent);

            m_manager.RefreshData(null);
            OnPropertiesChanged(sender, e);
        }

        /// <summary>
        /// View Extent appears only outside 3D views. Aggregate and Export appear only for layers
        /// that are not fixed.
        /// </summary>
        public override ContextMenu InitContexMenu()
        {
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add(new MenuItem("Properties", new EventHandler(ChangePropertiesClick)));
            if (!m_isView3D) m_menu.MenuItems.Add(new MenuItem("View Extent", new EventHandler(ViewExtentClick)));

            m_menu.MenuItems.Add(new MenuItem("Modify", new EventHandler(ModifyDataClick)));
            if (!this.FixedLayer) AddMenuItem("Time Aggregate Grid Layer", new EventHandler(AggregateLayerClick), null); 
            if (!this.FixedLayer) m_menu.MenuItems.Add(new MenuItem("Export", new EventHandler(ExportDataClick)));
            m_menu.MenuItems.Add(new MenuItem("Remove", new EventHandler(RemoveLayerClick)));

            return m_menu;
        }

        /// <summary>
        /// The view is redrawn only when the aggregation dialog ends with OK.
        /// </summary>
        public void AggregateLayerClick(object sender, EventArgs e)
        {
            if (m_manager != null && m_manager.Control != null)
            {
                var dia = new frmTimeAggregate(m_manager, this, this.TimeArray, null);
                Utilities.SetControlCenter(m_manager.Parent, dia);
                if (dia.ShowDialog(m_manager.Parent) == DialogResult.OK) m_manager.Control.Invalidate();
            }
        }

        /// <summary>
        /// Tecplot is the only filter, so index 1 is the only export path. The success message
        /// shows the folder rather than the file, and any exception is shown in a message box.
        /// </summary>
        public void ExportDataClick(object sender, EventArgs e)
        {
            bool r = false;
            try
            {
                var fo = new SaveFileDialog();
                fo.Title = "Save layers ....";
                fo.Filter = "Tecplot file (*.dat)|*.dat";
                fo.FilterIndex = 1;
                fo.InitialDirectory = FolderSettings.GetWorkingFolder("");

                if (fo.ShowDialog(this.Manager.Parent) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(fo.FileName));
                    if (fo.FilterIndex == 1)
                    {
                        r = ExportTecplot(fo.FileName);
                    }

                    if (r)
                    {
                        MessageBox.Show($"{"Exported to file :"}{Path.GetDirectoryName(fo.FileName)}");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Returns true only when the export dialog ends with OK.
        /// </summary>
        public bool ExportTecplot(string filename)
        {
            var form = new frmExportTecplot(this,filename);
            Utilities.SetControlCenter(m_manager.Parent, form);
            if (form.ShowDialog(m_manager.Parent) == DialogResult.OK) return true;
            return false;
        }

        #endregion

        #region Read & Write

        /// <summary>
        /// Writes the base settings first, then one "Key = value" line for each setting.
        /// </summary>
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            base.WriteIniFile(fo,Section);
            fo.WriteLine("Min = {0}", m_min);
            fo.WriteLine("Max = {0}", m_max);
            fo.WriteLine("Scale = {0}", m_scale);

            fo.WriteLine("FixedLength = {0}", isFixedLegth);
            fo.WriteLine("Position = {0}", m_position);
            fo.WriteLine("Head = {0}", m_head);
            fo.WriteLine("Width = {0}", m_width);
            fo.WriteLine("Filled = {0}", m_fill);
            fo.WriteLine("UseRamp = {0}", m_useramp);
            fo.WriteLine("SkipI = {0}", m_skipI);
            fo.WriteLine("SkipJ = {0}", m_skipJ);
            fo.WriteLine("DelX = {0}", m_loc_deltaX);
            fo.WriteLine("DelY = {0}", m_loc_deltaY);
            fo.WriteLine("LocationMap = {0}", m_loc_map);
            fo.WriteLine("LocationFile = {0}", m_loc_file);
            fo.WriteLine("LegendType = {0}", LegendType);
        }

        /// <summary>
        /// Writes this layer's keys before the base keys. Unlike the stream form, it also stores
        /// Layer.
        /// </summary>
        public override void WriteIniFile(IniFile fi, string Section)
        {
            fi.WriteInteger(Section, "Layer", m_layer);
            fi.WriteFloat(Section, "Min", m_min);
            fi.WriteFloat(Section, "Max", m_max);
            fi.WriteFloat(Section, "Scale", m_scale);

            fi.WriteBoolean(Section, "FixedLength", isFixedLegth);
            fi.WriteFloat(Section, "Position", m_position);
            fi.WriteFloat(Section, "Head", m_head);
            fi.WriteFloat(Section, "Width", m_width);
            fi.WriteBoolean(Section, "Filled", m_fill);
            fi.WriteBoolean(Section, "UseRamp", m_useramp);
            fi.WriteInteger(Section, "SkipI", m_skipI);
            fi.WriteInteger(Section, "SkipJ", m_skipJ);
            fi.WriteFloat(Section, "DelX", m_loc_deltaX);
            fi.WriteFloat(Section, "DelY", m_loc_deltaY);
            fi.WriteInteger(Section, "LocationMap", m_loc_map);
            fi.WriteString(Section, "LocationFile", m_loc_file);
            fi.WriteInteger(Section, "LegendType", LegendType);

            base.WriteIniFile(fi, Section);
        }

        /// <summary>
        /// A missing key falls back to the defaults here; some of them, such as Scale 500 and
        /// UseRamp false, differ from the constructors.
        /// </summary>
        public override void ReadIniFile(IniFile fi, string Section)
        {

            m_layer=fi.ReadInteger(Section, "Layer", 0);

            m_min = (float)fi.ReadFloat(Section, "Min", 0.0f);
            m_max = (float)fi.ReadFloat(Section, "Max", 0.0f);
            m_scale = (float)fi.ReadFloat(Section, "Scale", 500.0f);

            isFixedLegth = fi.ReadBoolean(Section, "FixedLength", false);
            m_position = (float)fi.ReadFloat(Section, "Position", 0.5f);
            m_head = (float)fi.ReadFloat(Section, "Head", 0.25f);
            m_width = (float)fi.ReadFloat(Section, "Width", 0.05f);
            m_fill = fi.ReadBoolean(Section, "Filled", false);
            m_useramp = fi.ReadBoolean(Section, "UseRamp", false);

            m_skipI = fi.ReadInteger(Section, "SkipI", 0);
            m_skipJ = fi.ReadInteger(Section, "SkipJ", 0);
            m_loc_deltaX = fi.ReadFloat(Section, "DelX", 0.0);
            m_loc_deltaY = fi.ReadFloat(Section, "DelY", 0.0);
            m_loc_map = fi.ReadInteger(Section, "LocationMap", 0);
            m_loc_file = fi.ReadString(Section, "LocationFile", "");
            LegendType= fi.ReadInteger(Section, "LegendType", 0);
            
            base.ReadIniFile(fi, Section);

            // A location file that still exists is loaded first. A spacing map with LocationMap 1
            // and positive spacings then replaces it.
            if (File.Exists(m_loc_file))
            {
                BuildVelMap(m_loc_file);
            }
            if (m_loc_map == 1 && m_loc_deltaX > 0 && m_loc_deltaY > 0) BuildVelMap(m_loc_deltaX, m_loc_deltaY);

            // Recomputes ex from the arrays already held, against the restored location set.
            // Labels are built only when ex exists.
            Update2DH(null);
            if (ex != null) GenerateLables();
            ReDraw();
        }
        #endregion
    }
}
