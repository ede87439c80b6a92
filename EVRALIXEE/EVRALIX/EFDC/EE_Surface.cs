/*
 * Renders a per-cell scalar field over a model grid: as colored cell patches in plan view, or as a
 * triangulated mesh in 3D. It also serves the layer's menu, export and settings actions. Data
 * enters through Update2DH, Update2DV or UpdateData3D, which store the array, find its range, can
 * derive corner values for gradient shading, and set the color ramp limits when the ramp is
 * automatic. Draw builds an OpenGL display list through DrawShade or DrawGradient, rebuilt after
 * ClearDisplayList. Update3D fills vertex, color, normal and index arrays from the grid's vertex
 * map. Values in m_data line up with Grid.Cells by position, and a cell's ID reaches its value as
 * m_data[ID-1].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

using EVRALIX.EFDC.Parameter;
using static EVRALIX.Object3D;


namespace EVRALIX.EFDC
{
    /// <summary>
    /// This class handles rendering of chromatically assigned patches of 2D model cells, and subgrid 3D model cells.
    /// </summary>
    public class EE_Surface : EFDC_Layer, IDisposable
    {
        /// <summary>
        /// Values of EFDC_Layer.Blanking, as frmClip3D sets them: index (I, J, K line) clipping,
        /// value clipping, or both.
        /// </summary>
        public static class BlankingTypes
        {
            /// <summary>
            /// The value 3 is the sum of 1 and 2, so it can be read as both clipping kinds at once.
            /// </summary>
            public const int None = 0, IntervalClipping = 1, ValueClipping = 2, LinesandValueClipping = 3;
        }

        /// <summary>
        /// Set equal to m_min after each 2D update, and exposed through MinVal.
        /// </summary>
        protected float    m_valMin;    // minimum value of the last update
        protected float    m_valMax;    // maximum value of the last update
        protected float    m_min;       // minimum value 
        protected float    m_max;       // maximum value 
        /// <summary>
        /// Range of the values whose cell centers fall inside the rectangle last passed to
        /// SetViewColorRange; it falls back to m_min and m_max when no cell qualifies.
        /// </summary>
        protected float    m_minView;   // minimum value within view extent
        protected float    m_maxView;   // maximum value within view extent
        protected float[]  m_data;      // pointer to the data array
        /// <summary>
        /// Corner values per cell from Grid.GetCornerValues, indexed [cell][corner]; DrawGradient
        /// reads four corners for each cell, and the contour uses them too.
        /// </summary>
        protected float[][] m_values;

        /// <summary>
        /// Becomes true after a 2D update finishes; the draw methods return at once while it is
        /// false.
        /// </summary>
        protected bool   m_ready = false;
        protected bool   m_interp = false;
        /// <summary>
        /// Passed as the line width to DrawShade and DrawGradient.
        /// </summary>
        protected float m_overlap = 1f;
        protected bool m_showContour = false;
        protected bool m_autoScaleView = false;

        protected EE_Contour m_contour = null;
        public EE_Contour Contour { get { return m_contour; } }

        /// <summary>
        /// Holds the last view rectangle as x1, y1, x2, y2, so AutoScaleView can apply it again
        /// after the options change; it starts as all zeros.
        /// </summary>
        double[] m_cadrant = new double[4];

        public EE_Surface(int id) : base(id)
        {   
            m_type = LayerType.Surface;
        }

        public float MinVal { get { return m_valMin; } }

        public float MaxVal { get { return m_valMax; } }


        /// <summary>
        /// 3D shade and gradient types load the data through UpdateData3D with the layer's
        /// ColorRamp, and every other type goes through Update2DH. The context menu is built last
        /// because InitContexMenu reads IsView3D, which is set just above.
        /// </summary>
        public EE_Surface(int id, Model model, EVRALIX.EFDC.Parameter.Parameter par, float[] data, bool interp, View3DType type3D) : base(id, model, par)
        {
            m_type = LayerType.Surface;
            if (type3D != View3DType.None)
            {
                IsView3D = true;
            }
            Type3D = type3D;

            m_model = model;
            m_par = par;
            m_group = par.Group;
            if (m_par != null)
            {
                Name = m_par.Name;
                m_units = m_par.DisplayUnits;
            }

            m_interp = interp;

            if (data != null)
            {
                if (Type3D == View3DType.SurfaceShade || Type3D == View3DType.SurfaceGradient
                    || Type3D == View3DType.BottomShade || Type3D == View3DType.BottomGradient)
                {
                    UpdateData3D(data, ColorRamp);
                }
                else
                {
                    Update2DH(data);
                }
            }

            InitContexMenu();
        }

        public int[] InLayers = null; 

        /// <summary>
        /// Out-of-range indices, or no data yet, read as NaN and make a write do nothing, so
        /// callers can probe any index without an exception.
        /// </summary>
        public float this[int i]
        {
            get
            {
                if (m_data == null || (i<0 || i>=m_data.Length)) return float.NaN;
                return m_data[i];
            }
            set
            {
                if (m_data == null || (i<0 || i>=m_data.Length)) return;
                m_data[i] = value;
            }
        }

        /// <summary>
        /// Pairs cell i's center with its value as the Z coordinate; it returns null when the
        /// model, grid or data is missing or when i is outside either the cell list or the data
        /// array.
        /// </summary>
        public Point3D Point3D(int i)
        {
            if (m_model==null || m_model.Grid==null || m_data==null ||  (i<0 || i>=m_model.Grid.Cells.Count || i>=m_data.Length)) 
                return null;
            Cell cell = m_model.Grid.Cells[i];
            return new Point3D(cell.Xc, cell.Yc, m_data[i]);
        }      

        #region Properties

        // it is only valid when data is new array 
        public float[] Data
        {
            get { return m_data; }
            // If no array exists yet, one is sized to the incoming array. The loop then copies
            // m_data.Length values, so value must be at least as long as the existing array or the
            // copy throws IndexOutOfRangeException.
            set
            {
                if (m_data == null)
                {
                    m_data = new float[value.Length];
                }
                for (int i = 0; i < m_data.Length; i++)
                {   
                    m_data[i] = value[i];
                }

                AnnimationEventArgs evt = new AnnimationEventArgs();
                evt.TimeStep = (int)Time;
                evt.Time = DateTime.Now;
            }
        }

        public bool IsInterpolated
        {
            get { return m_interp; }
            // Switching interpolation on computes the corner values from the current data, and
            // m_ready stays false during that step. Switching it off keeps m_values as they are.
            // Either way the display list is cleared, so the next draw picks the shade or gradient
            // path again.
            set
            {
                if (m_interp != value)
                {
                    m_interp = value;
                    if (m_interp)
                    {
                        m_ready = false;
                        // compute the values at corners
                        m_values = m_model.Grid.GetCornerValues(m_data);
                        m_ready = true;
                    }

                    ClearDisplayList();
                }
            }
        }

        public bool IsShowContour
        {
            get { return m_showContour; }
            set { m_showContour = value; }
        }

        public bool IsAutoScaleView
        {
            get { return m_autoScaleView; }
            set { m_autoScaleView = value; }
        }

        public float Overlap
        {
            get { return m_overlap;  }
            set { m_overlap = value; }
        }

        public float Min
        {
            get { return m_min; }
            // Clearing the display list makes the next DrawShade or DrawGradient rebuild its
            // geometry.
            set { m_min = value; ClearDisplayList(); }
        }

        public float Max
        {
            get { return m_max; }
            set { m_max = value; ClearDisplayList(); }
        }

        public Model Model
        {
            get { return m_model; }
            // The grid statistics are computed on demand before the bounds are read from Xmin
            // through Zmax.
            set
            {
                if (m_model == value) return;
                m_model = value;

                Grid grid = m_model.Grid;
                if (grid.Stats == null) grid.GridStatistics();

                m_bounds.SetLimX(grid.Xmin, grid.Xmax);
                m_bounds.SetLimY(grid.Ymin, grid.Ymax);
                m_bounds.SetLimY(grid.Zmin, grid.Zmax);
            }
        }

        /// <summary>
        /// In 3D the mesh is rebuilt for the current time. In 2D the parameter's plan-view values
        /// for the current time are fetched, and only the first array returned is used. m_gl_label
        /// is reset to -1 after the data changes, so the label list is built again.
        /// </summary>
        public override void UpdateParameterData()
        {
            if (m_isView3D)
            {
                Update3D(m_viewer, Time, TimeIdx);
            }
            else
            {
                if (m_par != null)
                {
                    LayerOptions options = new LayerOptions(this);
                    float[][] values = m_par.GetPlanViewValues(Time, TimeIdx, options);
                    if (values != null && values.Length>0)
                    {
                        Update2DH(values[0]);
                        ClearDisplayList();
                        m_gl_label = -1;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Only the stored unit system changes here; values in m_data are not converted.
        /// </summary>
        public override void ChangeUnitSystem(UnitSystem unit_system, bool change = true)
        {
            if (m_unit == unit_system) return;

            m_unit = unit_system;
        }

        /// <summary>
        /// Corner values are computed lazily when none exist. The contour is created on the first
        /// call. Later calls refresh it, with freshly computed corners, only when isUpdate is true.
        /// The contour's reverse flag is synced with the ramp each time.
        /// </summary>
        public void UpdateContours(bool isUpdate)
        {
            if (m_values == null)
            {
                m_values = m_model.Grid.GetCornerValues(m_data);
            }

            if (m_contour == null)
            {
                m_contour = new EE_Contour(m_model, m_colorramp, TimeIdx, m_data, m_values, m_par.ID);
            }
            else if (isUpdate)
            {
                m_values = m_model.Grid.GetCornerValues(m_data);
                m_contour.UpdateValues(m_model, m_colorramp, TimeIdx, m_data, m_values, m_par.ID);
            }

            m_contour.IsReverse = m_colorramp.IsReverse;
        }

        /// <summary>
        /// The rectangle is saved even when auto-scaling is off, so turning it on later can replay
        /// it through AutoScaleView.
        /// </summary>
        public void SetViewColorRange(double x1, double y1, double x2, double y2)
        {
            // save for auto adjust
            m_cadrant = new double[4] { x1, y1, x2, y2 };

            // not auto adjust
            if (!m_autoScaleView) return;

            // Depths are indexed like m_data, so they are used to skip dry cells (depth at or
            // below HOFF) for ordinary parameters.
            float[] H2 = m_model.Results.GetWaterDepth(Time, TimeIdx);

            double x, y;
            int cnt = 0;
            m_minView = float.MaxValue;
            m_maxView = float.MinValue;
            // Example: with the rectangle (0,0)-(10,10), a wet cell centered at (5,5) with value 3
            // and one at (20,5) with value 9 give minView = maxView = 3, because the second center
            // lies outside.
            for (int i = 0; i < m_data.Length; i++)
            {
                x = m_model.Grid.Cells[i].Xc;
                y = m_model.Grid.Cells[i].Yc;
                if (!float.IsNaN(m_data[i]) && x >= x1 && x <= x2 && y >= y1 && y <= y2)
                {
                    // Bed elevation, bed change, groundwater and grid parameters count on dry
                    // cells too; the others need a depth array and a wet cell.
                    if (m_par.ID == Parameters.Bottom_Elevation || m_par.ID == Parameters.Bed_Change ||
                        m_par.Group == EVRALIX.EFDC.Group.GroundWater || m_par.Group == EVRALIX.EFDC.Group.Grid)
                    {
                        if (m_minView > m_data[i]) m_minView = m_data[i];
                        if (m_maxView < m_data[i]) m_maxView = m_data[i];
                        cnt++;

                    }
                    else if (H2 != null && H2[i] > m_model.HOFF)
                    {
                        if (m_minView > m_data[i]) m_minView = m_data[i];
                        if (m_maxView < m_data[i]) m_maxView = m_data[i];
                        cnt++;
                    }
                }
            }

            // Only a non-empty match changes the ramp limits. With no match, the view range
            // reverts to the full data range and the ramp is left alone.
            if (cnt > 0)
            {
                m_colorramp.SetLimits(m_minView, m_maxView);
                ClearDisplayList();
            }
            else
            {
                m_minView = m_min;
                m_maxView = m_max;
            }
        }

        public virtual void  SetAutoColorRange()
        {
            m_colorramp.SetLimits(m_min, m_max);
        }

        /// <summary>
        /// Copies the data and takes its range over every non-NaN value, with no wet or dry test.
        /// If every value is NaN, the range becomes 0..0 rather than staying at the sentinels.
        /// </summary>
        public virtual void Update2DV(float[] data, int[] celIdx = null)
        {
            if (data == null || data.Length == 0) return;

            if (m_model == null || m_model.Grid == null || !m_model.Grid.IsReady) return;

            m_data = new float[data.Length];

            m_min = float.MaxValue;
            m_max = float.MinValue;

            for (int i = 0; i < data.Length; i++)
            {
                m_data[i] = data[i];
                if (!float.IsNaN(m_data[i]))
                {
                    if (m_min > m_data[i]) m_min = m_data[i];
                    if (m_max < m_data[i]) m_max = m_data[i];
                } 
            }

            if (m_min == float.MaxValue)
            {
                m_min = 0;
                m_max = 0;
            }

            m_valMin = m_min;
            m_valMax = m_max;

            if (m_interp)
            {
                // compute the values at corners
                m_values = m_model.Grid.GetCornerValues(m_data);
            }

            if (m_colorramp.IsAuto)
            {
                m_colorramp.SetLimits(m_min, m_max);
            }

            m_ready = true;

            if(m_showContour) UpdateContours(true);
        }

        /// <summary>
        /// Fills m_data and its range for plan view. It quits without change when the data is empty
        /// or the grid isn't ready. It leaves m_data null when the results give no water depth for
        /// the current time.
        /// </summary>
        public virtual void Update2DH(float[] data)
        {
            if (data == null || data.Length == 0) return;

            if (m_model == null || m_model.Grid == null || !m_model.Grid.IsReady) return;

            m_data = new float[data.Length];

            float[] H2 = m_model.Results.GetWaterDepth(Time, TimeIdx);
            if (H2 == null)
            {
                m_data = null;
                return;
            }

            m_min = float.MaxValue;
            m_max = float.MinValue;
            // DefaultIfEmpty(0) makes an all-NaN array give a range of 0..0 instead of Min()
            // throwing on an empty sequence.
            if (m_par.ID == Parameters.Bottom_Elevation || m_par.ID == Parameters.Bed_Change ||
                m_par.Group == EVRALIX.EFDC.Group.GroundWater || m_par.Group == EVRALIX.EFDC.Group.Grid)
            {
                // For these parameters the caller's array is kept itself, not copied, and every
                // value but NaN counts toward the range.
                m_data = data;
                m_min = m_data.Where(v => !float.IsNaN(v)).DefaultIfEmpty(0).Min();
                m_max = m_data.Where(v => !float.IsNaN(v)).DefaultIfEmpty(0).Max();
            }
            else
            {
                // For other parameters only wet cells (depth greater than HOFF) set the range, but
                // every value, dry or not, is copied. H2 must be at least as long as data.
                for (int i = 0; i < data.Length; i++)
                {
                    m_data[i] = data[i];
                    if (!float.IsNaN(m_data[i]) && H2[i] > m_model.HOFF)
                    {
                        if (m_min > m_data[i]) m_min = m_data[i];
                        if (m_max < m_data[i]) m_max = m_data[i];
                    }
                            
                }

                // If no cell was wet and non-NaN, the range falls to 0..0.
                if (m_min == float.MaxValue)
                {
                    m_min = 0;
                    m_max = 0;
                }
            }

            m_valMin = m_min;
            m_valMax = m_max;

            if (m_interp)
            {
                // compute the values at corners
                m_values = m_model.Grid.GetCornerValues(m_data);
            }

            if (m_colorramp.IsAuto)
            {
                m_colorramp.SetLimits(m_min, m_max);
            }

            m_ready = true;
            // Clearing the display list means the next Draw rebuilds the patches with the new
            // values and limits.
            ClearDisplayList();

            if (m_showContour) UpdateContours(true);
        }

        #region Rendering

        // this is the plane view version, we would not use it for 3D. It is for 2D H and 2D V only        
        public override void Draw(Viewer viewer)
        {
            // IsReDrawn guards against drawing twice per frame; it is set at the end of this
            // method.
            if (IsReDrawn) return;
            
            // A hidden layer also hides its color bar when the contour is shown, so no key is left
            // for an invisible layer.
            if (!m_visible)
            {
                if (m_showContour && m_contour != null && m_colorbar!=null && m_colorbar.Visible)
                {
                    m_colorbar.Visible = false;
                }
                return;
            }

            if (!IsView3D)
            {
                GL.Disable(EnableCap.Light0);
                GL.Disable(EnableCap.Lighting);
            }

            // With contours on, corner values are made if missing and the contour is refreshed for
            // this time step. The color patches under it are drawn only when the contour does not
            // fill itself and the ramp is visible. The contour lines are then drawn over them.
            if (m_showContour && m_contour!=null)
            {
                if (m_values == null) m_values = m_model.Grid.GetCornerValues(m_data);
                m_contour.UpdateValues(m_model, m_colorramp, TimeIdx, m_data, m_values, m_par.ID);

                if (!m_contour.FillColor && m_colorramp.IsVisible)
                {
                    if (m_interp)
                    {
                        DrawGradient(viewer, m_overlap);
                    }
                    else
                    {
                        DrawShade(viewer, m_overlap);
                    }
                }

                m_contour.Draw(viewer);

                UpdateColorBar();
            }
            else if (m_colorramp.IsVisible)
            {
                if (m_interp)
                {
                    DrawGradient(viewer, m_overlap);
                }
                else
                {
                    DrawShade(viewer, m_overlap);
                }

                if (m_colorbar!=null && m_colorbar.Visible)
                {
                    m_colorbar.ColorRamp = m_colorramp;
                    UpdateColorBar();
                }
            }
            else
            {
                DrawShade(viewer, m_overlap);
            }

            IsReDrawn = true;
        }

        /// <summary>
        /// The color key box flag is 1 only when a contour exists and fills with color. SI models
        /// get the long number format.
        /// </summary>
        public void UpdateColorBar()
        {
            int cbox = 0;
            if (m_contour != null) cbox = (m_contour.FillColor) ? 1 : 0;
            else cbox = 0;

            bool longfmt = false;
            if (m_model.Units==UnitSystem.SI) longfmt = true;
            
            string title = NameWithUnits;

            // A new color bar is made here only when a contour with a color ramp exists. Otherwise
            // the bar must come from ShowColorBarClick or ReadIniFile.
            if (m_colorbar == null)
            {
                if (m_manager != null && m_manager.Control != null && m_contour!=null && m_contour.ColorRamp!=null)
                {
                    m_colorbar = new ColorBar(m_manager.Control, longfmt, m_colorramp, title, m_par.DisplayUnits,
                        m_contour.LabelFormat, cbox, m_contour.MinorInc);
                }
            }
            else
            {
                // Without a contour, the bar uses the "#.##" format and no key box or minor
                // increment.
                if (m_contour != null)
                {
                    m_contour.ColorRamp.IsReverse = m_colorramp.IsReverse;
                    m_colorbar.UpdateValues(longfmt, m_colorramp, title, m_par.DisplayUnits, m_contour.LabelFormat, cbox, m_contour.MinorInc);
                }
                else
                {
                    m_colorbar.UpdateValues(longfmt, m_colorramp, title, m_par.DisplayUnits, "#.##", 0, 0);
                }
            }
        }

        public virtual void DrawShade(Viewer viewer, float lineWidth = 0)
        {
            if (!m_ready) return;
            // Geometry is emitted only when no display list is held (m_gl_id <= 0). Otherwise the
            // stored list is replayed. While the viewer animates, the cells are drawn without
            // being recorded in a list.
            if (m_gl_id <= 0)   // refresh display list
            {
                int i = 0;
                Color color;

                if (!viewer.IsAnimate) BeginDisplayList();
                if (lineWidth > 0) GL.LineWidth(lineWidth);
                foreach (Cell cell in m_model.Grid.Cells)
                {
                    // i advances for every cell, including null and inactive ones, so m_data[i]
                    // stays paired with Grid.Cells[i].
                    if (cell != null && m_data != null && cell.IsActive && i < m_data.Length)
                    {
                        color = m_nodata;
                        if (!float.IsNaN(m_data[i]))
                        {
                            color = m_colorramp.Interpolate(m_data[i]);
                            // Opacity is applied to every color except a transparent under-range
                            // or over-range color, so those cells stay fully transparent.
                            if ((color != m_colorramp.UnderColor && color != m_colorramp.OverColor) || color.ToArgb() != Color.Transparent.ToArgb())
                            {
                                color = Color.FromArgb(m_colorramp.Opacity, color);
                            }
                        }
                        // The patch is drawn at the cell's BELV level, in the computed color.
                        cell.Draw(viewer, color, cell.BELV, lineWidth);
                    }
                    i++;
                }

                if (!viewer.IsAnimate) EndDisplayList();
            }

            CallDisplayList();  // draw display list
        }


        /// <summary>
        /// Draws each active cell with its raw value through the cell's own value-based Draw, and
        /// keeps the same display list caching as DrawShade. The data index i follows the position
        /// in Cells for inactive cells too.
        /// </summary>
        public virtual void DrawGrid(View2D viewer)
        {
            if (!m_ready) return;
            if (!m_visible) return;
            if (m_gl_id <= 0)   // refresh display list
            {
                if (!viewer.IsAnimate) BeginDisplayList();
                int i = 0;
                foreach (Cell cell in m_model.Grid.Cells)
                {
                    if (cell.IsActive)
                    {
                        Color color = m_colorramp.Interpolate(m_data[i]);
                        cell.Draw(viewer, m_data[i]);
                    }
                    i++;
                }
                if (!viewer.IsAnimate) EndDisplayList();
            }

            CallDisplayList();  // draw display list
        }

        public virtual void DrawGradient(Viewer viewer, float lineWidth = 0)
        {
            if (!m_ready || !m_visible) return;
            // Without corner values there is nothing to interpolate, so the method draws nothing
            // rather than falling back to shading.
            if (m_values == null) return;

            float[] vals = new float[4];
            if (m_gl_id <= 0)   // refresh display list
            {
                Color[] colors = new Color[] { Color.Black, Color.Black, Color.Black, Color.Black };

                if (!viewer.IsAnimate) BeginDisplayList();
                int i = 0;
                int j;
                if (lineWidth > 0) GL.LineWidth(lineWidth);
                foreach (Cell cell in m_model.Grid.Cells)
                {
                    if (cell.IsActive)
                    {
                        // A NaN cell value paints all four corners in the no-data color. Otherwise
                        // each corner takes the ramp color of its own corner value, and a
                        // transparent under-range or over-range corner color skips the opacity
                        // step.
                        for (j = 0; j < 4; j++)
                        {
                            colors[j] = m_nodata;
                            if (!float.IsNaN(m_data[i]))
                            {
                                colors[j] = m_colorramp.Interpolate(m_values[i][j]);
                                if ((colors[j] == m_colorramp.UnderColor || colors[j] == m_colorramp.OverColor) && colors[j].ToArgb() == Color.Transparent.ToArgb()) continue;

                                colors[j] = Color.FromArgb(m_colorramp.Opacity, colors[j]);

                            }
                        }

                        // The cell draws a gradient from its four corner colors and values.
                        cell.Draw(viewer, colors, m_values[i], null, lineWidth);
                    }
                    i++;
                }

                if (!viewer.IsAnimate) EndDisplayList();
            }

            CallDisplayList();  // draw display list
        }

        #endregion

        #region 3D

        /// <summary>
        /// Keeps the caller's array itself, not a copy, and takes the range over the first LC
        /// entries only, so data must hold at least LC values. The ramp is the one passed in, or
        /// the existing one, or a new ColorRamp when neither exists.
        /// </summary>
        public void UpdateData3D(float[] data, ColorRamp colorRamp) 
        {
            if (data == null || data.Length == 0) return;

            if (m_model == null || m_model.Grid == null || !m_model.Grid.IsReady) return;

            m_data = data;

            m_min = float.MaxValue;
            m_max = float.MinValue;

            for (int i = 0; i < m_model.Grid.LC; i++)
            {
                if (!float.IsNaN(m_data[i]))
                {
                    if (m_min > m_data[i]) m_min = m_data[i];
                    if (m_max < m_data[i]) m_max = m_data[i];
                }
            }

            m_colorramp = colorRamp == null ? m_colorramp == null ? new ColorRamp() : m_colorramp : colorRamp;

            if (m_colorramp.IsAuto) m_colorramp.SetLimits(m_min, m_max);
        }

        /// <summary>
        /// The vertex map is rebuilt from the current water depth and bed elevation when the grid
        /// has no vertices or map, or when the parameter is water elevation, water depth or bottom
        /// elevation. The vertex index is built once if missing. Shade types then build a per-cell
        /// flat mesh, and gradient types build a shared-vertex mesh.
        /// </summary>
        public override void Update3D(Viewer viewer, double time, int timeIdx, object data = null)
        {
            Grid grid = m_model.Grid;

            if (grid == null || m_data == null || m_data.Length<grid.LC) return;

            if(grid.VertexCount ==0 || grid.VertexMap==null ||  m_par.ID == Parameters.WaterElevation || 
                m_par.ID == Parameters.WaterDepth || m_par.ID == Parameters.Bottom_Elevation)
            {
                float[] H2 = m_model.Results.GetWaterDepth(time, timeIdx);
                float[] elev = m_model.Results.GetBottomElevation(time, timeIdx);
                grid.BuildVertexMap(time, H2, elev);
            }

            if (grid.VertexIndex == null) grid.BuildVertexIndex();

            if (Type3D==View3DType.SurfaceShade || Type3D==View3DType.BottomShade)
            {
                FlatShading(viewer, time, timeIdx, data);
            }
            else
            {
                InterpolateCorners(viewer, time, timeIdx, data);
            }
        }

        /// <summary>
        /// Builds a mesh whose vertices are shared between neighboring cells. Each vertex's value
        /// is the mean of the cell values around it. Only cells inside the column/row window
        /// m_i1..m_i2, m_j1..m_j2 (zero-based) add values and triangles.
        /// </summary>
        public void InterpolateCorners(Viewer viewer, double time, int timeIdx, object data = null)
        {
            if (viewer != null) m_viewer = viewer;

            Grid grid = m_model.Grid;

            Vector3[] bed = grid.VertexBed;
            int[,] map = grid.VertexMap;

            List<int> listE = new List<int>();
            // index counts the cells touching each vertex, and wval sums their values, so the pair
            // later gives the mean.
            int[] index = new int[grid.VertexCount];
            float[] wval = new float[grid.VertexCount];

            Array.Clear(index, 0, grid.VertexCount);
            Array.Clear(wval, 0, grid.VertexCount);

            int c, r, l, a, b, d;
            int[] idx;
            for (int y = 0; y < grid.LC; y++)
            {
                Cell cell = grid.Cells[y];
                c = cell.Col - 1;
                r = cell.Row - 1;
                if (c >= m_i1 && c <= m_i2 && r >= m_j1 && r <= m_j2)
                {
                    // c holds the column until its corner vertex is looked up last, so this
                    // assignment must stay after b and d are read. The corners run (col,row),
                    // (col,row+1), (col+1,row+1), (col+1,row).
                    a = map[c, r];
                    b = map[c, r + 1];
                    d = map[c + 1, r + 1];
                    c = map[c + 1, r];

                    idx = new int[] { a, b, d, c };
                    // Example: a vertex shared by three in-range cells with values 1, 2 and 6 sums
                    // to 9 with count 3, and becomes 3 below.
                    for (int x = 0; x < 4; x++)
                    {
                        l = idx[x];
                        wval[l] += m_data[y];
                        index[l]++;                        
                    }

                    // The quad is split along the diagonal with the smaller bed elevation
                    // difference. With bed Z a=0, d=4, b=1, c=2: |4-0| = 4 > |2-1| = 1, so the
                    // triangles share edge b-c. Otherwise they share edge a-d.
                    if (Math.Abs(bed[d].Z - bed[a].Z) > Math.Abs(bed[c].Z - bed[b].Z))
                    {
                        listE.AddRange(new int[] { c,d,b });
                        listE.AddRange(new int[] { b, a, c});
                    }
                    else
                    {
                        listE.AddRange(new int[] { d, b, a });
                        listE.AddRange(new int[] { a, c, d });
                    }
                }
            }

            ClearVBO();

            Vector3[] vertices = new Vector3[grid.VertexCount];
            for (int i = 0; i < grid.VertexCount; i++)
            {
                float z = 0;
                // A vertex touched by no in-range cell gets NaN, so it takes the no-data color
                // below.
                if (index[i] > 0)
                {
                    wval[i] /= index[i];
                }
                else
                {
                    wval[i] = Single.NaN;
                }

                // Surface types put vertices on the water surface, and bottom types on the bed.
                // Any other type uses the averaged value itself as height.
                switch (Type3D)
                {
                    case View3DType.SurfaceGradient: 
                    case View3DType.SurfaceShade:
                        z = grid.VertexWSEL[i].Z;
                        break;
                    case View3DType.BottomGradient:
                    case View3DType.BottomShade:
                        z = grid.VertexBed[i].Z;
                        break;
                    default:
                        z = wval[i];
                        break;
                }

                Vector3 xyz = new Vector3(bed[i].X, bed[i].Y, z);
                vertices[i] = m_viewer.Transform(xyz);
            }

            // GPU buffers are made only when the GL version is 1500 or higher. The plain arrays
            // are kept in any case, so drawing can use either form.
            if (m_viewer.VersionGL >= 1500) m_vbo[(int)VBOTypes.Point] = SetArrayBuffer(vertices, Vector3.SizeInBytes, "forInterpolateCorners");

            m_vertices = vertices;

            // color
            if (m_colorramp != null)
            {
                Vector4[] colors = new Vector4[grid.VertexCount];
                for (int i = 0; i < grid.VertexCount; i++)
                {
                    colors[i] = !float.IsNaN(wval[i]) ? m_colorramp.GetColor(wval[i]) : m_colorramp.GetColor2(m_nodata);
                }
                if (m_viewer.VersionGL >= 1500) m_vbo[(int)VBOTypes.Color] = SetArrayBuffer(colors, Vector4.SizeInBytes, "forInterpolateCorners_Color");

                m_colors = colors;
            }

            // normals
            if (m_usenormals)
            {
                Vector3[] normals = new Vector3[grid.VertexCount];
                Array.Clear(normals, 0, grid.VertexCount);
                // Normals come from grid.VertexIndex, read as two triangles (six indices) per cell
                // over all LC cells, not from the triangle list built above. Summing each face
                // cross product into its three vertices before normalizing gives larger faces more
                // weight.
                for (int i = 0; i < grid.LC; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        a = grid.VertexIndex[3 * (2 * i + j)];
                        b = grid.VertexIndex[3 * (2 * i + j) + 1];
                        d = grid.VertexIndex[3 * (2 * i + j) + 2];
                        Vector3 nor = Vector3.Cross(vertices[d] - vertices[a], vertices[a] - vertices[b]);
                        normals[a] += nor;
                        normals[b] += nor;
                        normals[d] += nor;
                    }
                }

                for (int i = 0; i < grid.VertexCount; i++)
                {
                    normals[i].Normalize();
                }

                if (m_viewer.VersionGL >= 1500) m_vbo[(int)VBOTypes.Normal] = SetArrayBuffer(normals, Vector3.SizeInBytes, "forInterpolateCorners_Normal");

                m_normals = normals;
            }

            int[] cornerIndices = listE.ToArray();
            // The index buffer is made only while its slot is 0. The index count goes to the
            // LineCounts slot for drawing.
            if (m_vbo[(int)VBOTypes.Line] == 0 && m_viewer.VersionGL >= 1500)
            {
                m_vbo[(int)VBOTypes.Line] = SetElementArrayBuffer(cornerIndices, "forInterpolateCorners_Line");
            }
            m_indices = cornerIndices;

            m_vbo[(int)VBOTypes.LineCounts] = cornerIndices.Length;
        }

        /// <summary>
        /// Gives each cell four vertices of its own, so the cell's single color does not blend into
        /// its neighbors. Vertices lie on the bed for bottom types and on the water surface
        /// otherwise.
        /// </summary>
        public void FlatShading(Viewer viewer, double time, int timeIdx, object data = null)
        {
            if (viewer != null) m_viewer = viewer;

            int a, b, c, d, e, f;
            int[] idx;
            Grid grid = m_model.Grid;

            Vector3[] bed = (Type3D == View3DType.BottomShade || Type3D == View3DType.BottomGradient) ? grid.VertexBed : grid.VertexWSEL;
            int[,] map = grid.VertexMap;

            List<Vector3> listP = new List<Vector3>();
            List<Vector4> listC = new List<Vector4>();
            List<int> listE = new List<int>();
            int[] index = new int[4];

            int pos = 0;
            for (int i = 0; i < grid.LC; i++)
            {
                Cell cell = grid.Cells[i];

                Vector4 color;
                // NaN cells take the no-data color.
                if (!float.IsNaN(m_data[i])) color = m_colorramp.GetColor(m_data[i]);
                else color = m_colorramp.GetColor2(m_nodata);

                // When the missing color is Transparent, NaN cells are left out of the mesh
                // altogether. With any other missing color, they are drawn in that color.
                if ((ColorRamp.MissingColor == Color.Transparent && !float.IsNaN(m_data[i])) || ColorRamp.MissingColor != Color.Transparent)
                {
                    a = cell.Col - 1;
                    b = cell.Row - 1;
                    if (a >= m_i1 && a <= m_i2 && b >= m_j1 && b <= m_j2)
                    {
                        c = map[a, b];
                        d = map[a, b + 1];
                        e = map[a + 1, b + 1];
                        f = map[a + 1, b];

                        idx = new int[] { c, d, e, f };
                        // pos counts every vertex added so far, so index[] holds this cell's four
                        // positions in listP. The order is (col,row), (col,row+1), (col+1,row+1),
                        // (col+1,row).
                        for (int x = 0; x < 4; x++)
                        {
                            index[x] = pos++;
                            listP.Add(m_viewer.Transform(bed[idx[x]]));    // vertices
                            listC.Add(color);                              // colors
                        }

                        // The same shorter-diagonal rule as InterpolateCorners applies. When the
                        // (col,row) to (col+1,row+1) difference is larger, the triangles share the
                        // other diagonal (index 1 to index 3). Otherwise they share index 0 to
                        // index 2.
                        if (Math.Abs(bed[e].Z - bed[c].Z) > Math.Abs(bed[f].Z - bed[d].Z))
                        {
                            listE.AddRange(new int[] { index[3], index[2], index[1] });   // indices
                            listE.AddRange(new int[] { index[1], index[0], index[3] });
                        }
                        else
                        {
                            listE.AddRange(new int[] { index[2], index[1], index[0] });   // indices
                            listE.AddRange(new int[] { index[0], index[3], index[2] });
                        }
                    }
                }
            }

            ClearVBO();

            m_vertices = listP.ToArray();
            if (m_viewer.VersionGL >= 1500) m_vbo[(int)VBOTypes.Point] = SetArrayBuffer(m_vertices, Vector3.SizeInBytes, "forFlatShading_Point");

            m_colors = listC.ToArray();
            if (m_viewer.VersionGL >= 1500) m_vbo[(int)VBOTypes.Color] = SetArrayBuffer(m_colors, Vector4.SizeInBytes, "forFlatShading_Color");

            m_indices = listE.ToArray();
            if (m_vbo[(int)VBOTypes.Line] == 0 && m_viewer.VersionGL >= 1500)
            {
                m_vbo[(int)VBOTypes.Line] = SetElementArrayBuffer(m_indices, "forFlatShading_Line");
            }

            m_vbo[(int)VBOTypes.LineCounts] = listE.Count;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// After OK, the color bar takes the ramp as edited. A contour turned on here is created at
        /// once, with corner values recomputed when interpolation is off. The view auto-scale is
        /// applied again before the manager refreshes.
        /// </summary>
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            frmSurfaceOptions frmSurfaceOptions = new frmSurfaceOptions(this);
            m_manager.Parent.SetControlCenter(frmSurfaceOptions);
            if (frmSurfaceOptions.ShowDialog(m_manager.Parent) == DialogResult.OK)
            {
                TrackLogs.InsertCode(20001, "");

                if (m_colorbar != null)
                {
                    m_colorbar.ColorRamp = m_colorramp;
                }

                if (m_showContour && m_contour == null)
                {
                    if (!m_interp) m_values = m_model.Grid.GetCornerValues(m_data);
                    m_contour = new EE_Contour(m_model, m_colorramp, TimeIdx, m_data, m_values, m_par.ID);
                    m_contour.IsReverse = m_colorramp.IsReverse;
                }

                IsUserChanged = true;
                AutoScaleView();
                m_manager.RefreshData(null);

                OnPropertiesChanged(sender, e);
            }
        }

        /// <summary>
        /// Does nothing unless auto-scaling is on. It replays the last rectangle given to
        /// SetViewColorRange.
        /// </summary>
        public void AutoScaleView()
        {
            if (m_autoScaleView) SetViewColorRange(m_cadrant[0], m_cadrant[1], m_cadrant[2], m_cadrant[3]);
        }

        /// <summary>
        /// FilterIndex is 1-based and follows the filter string: XYZ, Tecplot, shapefile, KML.
        /// Shapefile and KML are refused for EE_Volume layers. Any exception is shown in an error
        /// box.
        /// </summary>
        public void ExportDataClick(object sender, EventArgs e)
        {
            bool export = false;

            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = "Save a data file";
                dlg.Filter = "XYZ File (*.xyz)|*.xyz|Tecplot File (*.dat)|*.dat|Shape File (*.shp)|*.shp|Google Earth KML (*.kml)|*.kml";
                dlg.FilterIndex = 1;
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder();

                if (dlg.ShowDialog(m_manager.Parent) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));

                    TrackLogs.InsertCode(20007, "");

                    switch (dlg.FilterIndex)
                    {
                        case 1:
                            export = ExportXYZFile(dlg.FileName);
                            break;
                        case 2:
                            export = ExportTecplot(dlg.FileName);
                            break;
                        case 3:
                            if(this is EE_Volume) MessageBox.Show("This function is for 2D model only!");
                            else export = ExportShapefile(dlg.FileName, m_data);
                            break;
                        case 4:
                            if (this is EE_Volume) MessageBox.Show("This function is for 2D model only!");
                            else
                            {
                                // KML export needs corner values, which are kept current only
                                // while interpolation is on, so they are recomputed here when it
                                // is off.
                                if (!m_interp) m_values = m_model.Grid.GetCornerValues(m_data);
                                export = ExportKML(dlg.FileName, m_data, m_values, m_contour, m_showContour);
                            }
                            break;
                    }

                    if (export)
                    {
                        string outdir = Path.GetDirectoryName(dlg.FileName);
                        MessageBox.Show("Export finishes. Please check the files in:\n" + outdir);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// For any extension but .gir, it writes X, Y and the value for each cell in Cells order.
        /// For .gir it writes a header, then walks columns and rows, looking up each cell's value
        /// by its ID minus one. Errors are reported and return false.
        /// </summary>
        public bool ExportXYZFile(string filename)
        {
            try
            {
                using (StreamWriter fo = new StreamWriter(filename))
                {
                    string ext = Path.GetExtension(filename).ToLower();

                    if (ext != ".gir")
                    {
                        for (int i = 0; i < m_model.Grid.Cells.Count; i++)
                        {
                            fo.WriteLine("{0}\t{1}\t{2}", m_model.Grid.Cells[i].Xc, m_model.Grid.Cells[i].Yc, m_data[i]);
                        }
                    }
                    else
                    {
                        fo.WriteLine("Column\tRow\tX\tY\tValue");

                        for (int i = 0; i < m_model.Grid.IC; i++)  // column
                        {
                            for (int j = 0; j < m_model.Grid.JC; j++)
                            {
                                Cell cell = m_model.Grid.Cell(i, j);
                                if (cell != null)
                                {
                                    fo.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}", cell.Col, cell.Row, cell.Xc, cell.Yc, m_data[cell.ID - 1]);
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filename, ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Success depends only on the user confirming the Tecplot dialog.
        /// </summary>
        public bool ExportTecplot(string filename)
        {
            frmExportTecplot frmOut = new frmExportTecplot(this, filename);
            m_manager.Parent.SetControlCenter(frmOut);
            if (frmOut.ShowDialog(m_manager.Parent) == DialogResult.OK)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Show color key
        /// </summary>
        public void ShowColorBarClick(object sender, EventArgs e)
        {
            if (m_manager != null && m_manager.Control != null)
            {
                TrackLogs.InsertCode(20003, "");

                string title = NameWithUnits;
                bool longfmt = false;
                if (m_model.Units == UnitSystem.SI) longfmt = true;

                // With contours shown, the bar takes the contour's label format, fill flag and
                // minor increment. Otherwise it uses the layer's Format with no key box. An
                // existing bar is only made visible, not rebuilt.
                if (m_showContour && m_contour !=null)
                {
                    int isCBox = 0;
                    if (m_contour.FillColor) isCBox = 1;
                    if (m_colorbar == null)
                    {
                        m_colorbar = new ColorBar(m_manager.Control, longfmt, m_colorramp, title, m_par.DisplayUnits,
                            m_contour.LabelFormat, isCBox, m_contour.MinorInc);
                    }
                    else
                    {
                        m_colorbar.Visible = true;
                    }
                    m_colorbar.LocateAnchor();
                }
                else
                {
                    if(m_colorbar==null)
                    {
                        m_colorbar = new ColorBar(m_manager.Control, longfmt, m_colorramp, title, m_par.DisplayUnits,
                            Format, 0, 0);
                    }
                    else
                    {
                        m_colorbar.Visible = true;
                    }
                    m_colorbar.LocateAnchor();
                }
            }
        }

        // combine current layer
        public void CombineLayerClick(object sender, EventArgs e)
        {
            if (m_manager != null && m_manager.Control != null)
            {
                // The composite-layer dialog gets a null second argument and this layer.
                frmCompositLayer frm = new frmCompositLayer(m_manager, null, this);
                m_manager.Parent.SetControlCenter(frm);
                if (frm.ShowDialog(m_manager.Parent) == DialogResult.OK)
                {
                    m_manager.Control.Invalidate();
                    TrackLogs.InsertCode(20005, "");
                }
            }
        }

        // combine current layer with other layers
        public void AggregateLayerClick(object sender, EventArgs e)
        {
            if (m_manager != null && m_manager.Control != null)
            {
                // The time-aggregate dialog gets the layer's TimeArray.
                frmTimeAggregate frm = new frmTimeAggregate(m_manager, this, TimeArray);
                m_manager.Parent.SetControlCenter(frm);
                if (frm.ShowDialog(m_manager.Parent) == DialogResult.OK)
                {
                    m_manager.Control.Invalidate();
                    TrackLogs.InsertCode(20006, "");
                }
            }
        }

        public void InterpolateLayerClick(object sender, EventArgs e)
        {
            if (m_manager != null && m_manager.Control != null)
            {
                frmInterpData frm = new frmInterpData(this, m_manager);
                m_manager.Parent.SetControlCenter(frm);
                if (frm.ShowDialog(m_manager.Parent) == DialogResult.OK)
                {
                    // The dialog may change the layer's data, so the display list is cleared
                    // before the control repaints.
                    ClearDisplayList();
                    m_manager.Control.Invalidate();
                }
            }
        }

        /// <summary>
        /// Clipping is offered only in 3D. View Extent and Aggregate Layer are offered only in 2D,
        /// and Aggregate Layer is also left out for fixed layers.
        /// </summary>
        public override ContextMenu InitContexMenu()
        {
            m_menu = new ContextMenu();

            AddMenuItem("Change Properties...", new EventHandler(this.ChangePropertiesClick)); 
            AddMenuItem("Modify Data...", new EventHandler(this.ModifyDataClick));
            if (IsView3D)
            {
                AddMenuItem("Clipping...", new EventHandler(ClippingClick));
            }
            AddMenuItem("Show Color Bar", new EventHandler(ShowColorBarClick));

            if (!m_isView3D)
            {
                m_menu.MenuItems.Add(new MenuItem("View Extent", new EventHandler(this.ViewExtentClick)));
            }

            AddMenuItem("Combine Layer", new EventHandler(CombineLayerClick));
            if(!FixedLayer && !m_isView3D) AddMenuItem("Aggregate Layer", new EventHandler(AggregateLayerClick));

            Parameters[] nonConcentrationList = new Parameters[]
            {
                Parameters.Bottom_Elevation,
                Parameters.BotRough,
                Parameters.WaterElevation,
                Parameters.WaterDepth
            };

            Parameters[] concentrationList = new Parameters[]
            {
                Parameters.Salinity,
                Parameters.Temperature,
                Parameters.Dye,
                Parameters.SED,
                Parameters.SND,
                Parameters.Toxics,
                Parameters.Bed_Thick,
                Parameters.Bed_WetDensity,
                Parameters.Bed_Porosity,
                Parameters.Bed_Mass,
                Parameters.Bed_Frac,
                Parameters.Bed_Toxics
            };

            Parameters[] macroAlgaeList = new Parameters[]
            {
                Parameters.RP_Shoot,
                Parameters.RP_Root,
                Parameters.RP_Epiphyte,
                Parameters.RP_Detritus
            };

            Parameters[] sediDiagenesisList = new Parameters[]
            {
                // diagenesis
                Parameters.SD_SM1H2S, Parameters.SD_SM1NH4, Parameters.SD_SM1NO3, Parameters.SD_SM1PO4, 
                Parameters.SD_SM1SI, Parameters.SD_SM2H2S, Parameters.SD_SM2NH4, Parameters.SD_SM2NO3,
                Parameters.SD_SM2PO4, Parameters.SD_SM2SI, Parameters.SD_SMBST, Parameters.SD_SMCSOD, 
                Parameters.SD_SMDFC, Parameters.SD_SMDFN, Parameters.SD_SMDFP, Parameters.SD_SMNSOD, 
                Parameters.SD_SMPOC, Parameters.SD_SMPOC1, Parameters.SD_SMPOC2, Parameters.SD_SMPOC3, 
                Parameters.SD_SMPON, Parameters.SD_SMPON1, Parameters.SD_SMPON2, 
                Parameters.SD_SMPON3, Parameters.SD_SMPOP, Parameters.SD_SMPOP1, Parameters.SD_SMPOP2, 
                Parameters.SD_SMPOP3, Parameters.SD_SMPSI, Parameters.SD_SMT, 
                Parameters.SD_SM_H2S, Parameters.SD_SM_NH4, Parameters.SD_SM_NO3,
                Parameters.SD_SM_PO4, Parameters.SD_SM_SI, Parameters.SD_SM_SOD,
                Parameters.SD_WQBFCOD, Parameters.SD_WQBFNH4, Parameters.SD_WQBFNO3, 
                Parameters.SD_WQBFO2, Parameters.SD_WQBFPO4D, Parameters.SD_WQBFSAD, Parameters.SD_Zone
            };

            if (m_par != null)
            {
                // Spatial interpolation is always offered for the first three lists. The
                // concentration list and IDs 1701 through 1721 qualify only when Time is 0. For
                // example, ID 1701 qualifies at Time 0 and ID 1700 does not.
                if (nonConcentrationList.Contains(m_par.ID) || macroAlgaeList.Contains(m_par.ID) ||
                    sediDiagenesisList.Contains(m_par.ID) || ((Time == 0) && 
                    (concentrationList.Contains(m_par.ID)
                    || ((int)m_par.ID > 1700 && (int)m_par.ID <= 1721)
                                                                    )))
                {
                    AddMenuItem("Interpolate Spatially...", new EventHandler(InterpolateLayerClick));
                }
            }

            AddMenuItem("Export Data...", new EventHandler(ExportDataClick));

            AddMenuItem("Extract Time Series ...", new EventHandler(this.ExtractTSDataClick));

            AddMenuItem("-", null);

            AddMenuItem("Remove Layer", new EventHandler(this.RemoveLayerClick));

            return m_menu;
        }

        public virtual void ClippingClick(object sender, EventArgs e)
        {
            // After OK the 3D mesh is rebuilt, and that rebuild reads the m_i1..m_j2 index window.
            frmClip3D clip3DFrm = new frmClip3D(this, false);
            if (clip3DFrm.ShowDialog() == DialogResult.OK)
            {
                Update3D(m_viewer, Time, TimeIdx);
            }
        }

        public override void RemoveLayerClick(object sender, EventArgs e)
        {
            // The color bar is hidden before the base removal, so no key is left on screen for a
            // removed layer.
            if (m_colorbar != null) m_colorbar.Visible = false;

            TrackLogs.InsertCode(20008, "");

            base.RemoveLayerClick(sender, e);
        }

        #endregion

        #region Properties Editor

        /// <summary>
        /// Update the grid and the time series 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="obj"></param>
        public void Properties(EvralixControl control, object obj)
        {
            // Binds the picked cell into the editor grid and makes PropertiesUpdate the control's
            // only update handler, since ClearHandler runs before the new handler is attached.
            if (control == null || !(obj is Cell)) return;

            m_cell = (Cell) obj;
            DataGridView grid = (DataGridView)control.Data;

            m_EditCell.BindCell(grid, m_cell, this, m_model, m_data);

            control.Source = grid;
            control.ClearHandler();
            control.Update += new System.EventHandler(PropertiesUpdate);
            control.Button.Enabled = true;
        }

        public void PropertiesUpdate(object sender, EventArgs e)
        {
            if (sender is EvralixControl)
            {
                DataGridView grid = (DataGridView)((EvralixControl)sender).Data;
                // Edits are written into m_data, and Update2DH then recomputes the range, corner
                // values and contours from it. For the parameters Update2DH keeps by reference,
                // m_data stays the same array.
                m_EditCell.UpdateCell(grid, m_cell, m_par.ID, m_model, m_data, this);
                Update2DH(m_data);

                AutoScaleView();

                m_manager.UpdateData();
            }
        }

        #endregion

        #region HandleDispose

        private bool disposed = false;

        /// <summary>
        /// Managed cleanup drops the corner values and deletes the display list if one exists,
        /// ignoring GL errors. disposed is set even when disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Release the managed resources you added in
                    // this derived class here.
                    m_values = null;

                    if (m_gl_id > 0)
                    {
                        try
                        {
                            GL.DeleteLists(m_gl_id, 1);
                        }
                        catch { }
                    }
                }

                // This derived class has no unmanaged resources of
                // its own, so it does not need to override the finalizer.
            }

            disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        public float GetCellValue(Cell cell)
        {
            // A null cell returns 0, not NaN. Cell IDs count from 1, so ID n reads m_data[n-1].
            if (cell == null) return 0;

            return m_data[cell.ID - 1];
        }

        public void UpdateCellValue(Cell cell, float scale, float offset)
        {
            if (cell == null) return;

            // The scale and offset edit is delegated to the cell editor, which writes into this
            // layer's m_data.
            m_EditCell.UpdateCellValue(cell, scale, offset, m_par.ID, m_model, this, m_data);
        }


        public override void WriteIniFile(System.IO.StreamWriter fo, string Section)
        {
            base.WriteIniFile(fo, Section);

            fo.WriteLine("Min\t=\t{0}", m_min);
            fo.WriteLine("Max\t=\t{0}", m_max);
            fo.WriteLine("Interpolation\t=\t{0}", m_interp);
            fo.WriteLine("AutoScaleView\t=\t{0}", m_autoScaleView);

            fo.WriteLine("ShowContour\t=\t{0}", m_showContour);
            // When contours are shown, m_contour must already exist, because its settings are
            // written without a null check.
            if (m_showContour) m_contour.WriteIniFile(fo, Section + ".Contour");

            if (m_colorbar != null)
            {
                fo.WriteLine("ColorBar\t=\t{0}", "ON");
                IniWriter.WriteControl(fo, "Colorbar_Properties", m_colorbar);
                m_colorbar.WriteIniFile(fo, Section + ".Colorbar");
            }

        }

        /// <summary>
        /// The color bar is saved only alongside a shown contour, and the base settings are written
        /// after this layer's keys.
        /// </summary>
        public override void WriteIniFile(IniFile fi, string Section)
        {
            fi.WriteBoolean(Section, "Interpolation", m_interp);
            fi.WriteBoolean(Section, "AutoScaleView", m_autoScaleView);

            fi.WriteBoolean(Section, "ShowContour", m_showContour);
            if (m_showContour)
            {
                m_contour.WriteIniFile(fi, Section + ".Contour");

                if (m_colorbar != null)
                {
                    fi.WriteControl(Section, "Colorbar_Properties", m_colorbar);
                    m_colorbar.WriteIniFile(fi, Section + ".Colorbar", "");
                }
            }
            base.WriteIniFile(fi, Section);
        }
        

        public override void ReadIniFile(IniFile fi, string Section)
        {
            // Interpolation is read first, so corner values exist before a contour is built from
            // them below.
            m_interp = fi.ReadBoolean(Section, "Interpolation", false);
            m_autoScaleView = fi.ReadBoolean(Section, "AutoScaleView", false);

            if (m_interp)
            {
                m_ready = false;
                // compute the values at corners
                m_values = m_model.Grid.GetCornerValues(m_data);
                m_ready = true;
            }

            if (fi.ReadBoolean(Section, "ColorBar", false))
            {
                // A bar is created only if none exists and the control is ready. Its title is the
                // layer name plus the unit prefix, and it starts with the "#.##" format and no key
                // box.
                if (m_colorbar == null && m_manager != null && m_manager.Control != null)
                {
                    string title = base.Name;
                    bool longfmt = false;
                    if (m_model.Units == UnitSystem.SI) longfmt = true;
                    if (m_par != null && m_par.DisplayUnits != null) title += m_par.DisplayUnits.AsPrefix(); 
                    m_colorbar = new ColorBar(m_manager.Control, longfmt, m_colorramp, title, m_par.DisplayUnits,
                            "#.##", 0, 0);
                }
            }

            m_showContour = fi.ReadBoolean(Section, "ShowContour", false);
            if (m_showContour)
            {
                // m_values can still be null here when interpolation is off. UpdateColorBar then
                // syncs the bar with the contour just read.
                if (m_contour == null) m_contour = new EE_Contour(m_model,  m_colorramp, TimeIdx, m_data, m_values, m_par.ID);
                m_contour.ReadIniFile(fi, Section + ".Contour");
                UpdateColorBar();
            }

            // Saved bar properties are applied last, so they override whatever the creation above
            // set.
            if (m_colorbar != null)
            {
                fi.ReadControl(m_colorbar, Section, "Colorbar_Properties");
                m_colorbar.ReadIniFile(fi, Section + ".Colorbar");
                if (m_colorbar.Visible) m_colorbar.Invalidate();
            }

            base.ReadIniFile(fi, Section);
            ReDraw();
        }
    }
}
