/*
 * Builds and draws a map grid. UpdateBounds turns data bounds, unprojected to geographic
 * coordinates when ShowGeographic is on, into rounded limits and one shared step. GenerateLines
 * then snaps those limits to whole steps and fills m_objects with vertical and horizontal
 * polylines, and m_label_list with labels at the line ends. In geographic mode each sampled point
 * is projected back, and lines are sampled m_int times per step so they can curve. Format writes
 * labels as decimals or degrees, minutes and seconds by Units, and Draw rewrites numeric labels
 * with LabelFormat each time it renders.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX
{
    //****************************************************************************
    // Graticule Layer
    //****************************************************************************
    public class GraticuleLayer : Layer
    {
        /// <summary>
        /// Used only when m_geo is set: it unprojects the bounds in UpdateBounds and projects grid
        /// points back in GenerateLines.
        /// </summary>
        protected Projection m_prj;
        protected bool m_geo;
        protected float m_Xmin;
        protected float m_Xmax;
        protected float m_dX;
        protected float m_Ymin;
        protected float m_Ymax;
        protected float m_dY;
        /// <summary>
        /// Number of segments each grid step is split into when a line is sampled.
        /// </summary>
        protected int m_int;
        protected Units m_units;
        public double Delta;
        #region Properties

        /// <summary>
        /// Get or set the map projection
        /// </summary>
        public Projection Projection
        {
            get { return m_prj; }
            set { m_prj = value; }
        }

        /// <summary>
        /// Flag determines if gratitucle is geographic
        /// </summary>
        public bool ShowGeographic
        {
            get { return m_geo; }
            set { m_geo = value; }
        }

        /// <summary>
        /// Get or set X-axis minimum (meters)
        /// </summary>
        public float Xmin
        {
            get { return m_Xmin; }
            set { m_Xmin = value; }
        }

        /// <summary>
        /// Get or set X-axis maximum (meters)
        /// </summary>
        public float Xmax
        {
            get { return m_Xmax; }
            set { m_Xmax = value; }
        }

        /// <summary>
        /// Get or set X-axis increment (meters)
        /// </summary>
        public float DeltaX
        {
            get { return m_dX; }
            set { m_dX = value; }
        }

        /// <summary>
        /// Get or set Y-axis minimum (meters)
        /// </summary>
        public float Ymin
        {
            get { return m_Ymin; }
            set { m_Ymin = value; }
        }

        /// <summary>
        /// Get or set Y-axis maximum (meters)
        /// </summary>
        public float Ymax
        {
            get { return m_Ymax; }
            set { m_Ymax = value; }
        }

        /// <summary>
        /// Get or set Y-axis increment (meters)
        /// </summary>
        public float DeltaY
        {
            get { return m_dY; }
            set { m_dY = value; }
        }

        /// <summary>
        /// Get or set the number of points per grid line
        /// </summary>
        public int PointCount
        {
            get { return m_int; }
            set { m_int = value; }
        }

        /// <summary>
        /// Get or set the current units
        /// </summary>
        public Units Units
        {
            get { return m_units; }
            set { m_units = value; }
        }

        #endregion
        //--------------------------------------------------------------

        //--------------------------------------------------------------
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="id">Layer id</param>
        public GraticuleLayer(int id) : base(id)
        {
            m_int = 10;
            m_line = new Pen(Color.Silver);
            m_label_format = "0.000";
            m_units = new UnitLengthMeter();
            m_legend = false;
            InitContexMenu();
        }
        //--------------------------------------------------------------
        /// <summary>
        /// Graticule Layer Constructor
        /// </summary>
        /// <param name="bounds">Data Bounds</param>
        public GraticuleLayer(Bounds bounds, int zone, int id) : this(id)
        {
            m_bounds = bounds;
            // Bounds and steps have to be set before GenerateLines, which reads m_Xmin through
            // m_dY.
            UpdateBounds(bounds, zone);
            GenerateLines();
        }
        //--------------------------------------------------------------
        public void UpdateBounds(Bounds bounds, int zone)
        {
            // A projection is created on first use, and the zone is applied on every call.
            if (m_prj == null)
                m_prj = new Projection();
            m_prj.Zone = zone;
            double xmin, ymin, xmax, ymax;
            if (!this.m_geo)
            {
                xmin = (float)bounds.Min.X;
                xmax = (float)bounds.Max.X;
                ymin = (float)bounds.Min.Y;
                ymax = (float)bounds.Max.Y;
            }
            else
            {
                // Geographic mode unprojects only the two corners, lower left and upper right.
                this.m_prj.Unproject(bounds.Min.X, bounds.Min.Y, out xmin, out ymin);
                this.m_prj.Unproject(bounds.Max.X, bounds.Max.Y, out xmax, out ymax);
                this.m_Xmin =(float)xmin;
                this.m_Ymin = (float)ymin;
                this.m_Xmax =(float)xmax;
                this.m_Ymax = (float)ymax;
            }
            // Five cells per axis give the reference step, which AutoScaling rounds into the final
            // minimum, maximum and step.
            int ncol = 5;
            int nrow = 5;
            float dx_ref = (float)((xmax - xmin) / ncol);
            float dy_ref = (float)((ymax - ymin) / nrow);
            Utilities.AutoScaling((float)xmin, (float)xmax, dx_ref, out m_Xmin, out m_Xmax, out m_dX, out ncol);
            Utilities.AutoScaling((float)ymin, (float)ymax, dy_ref, out m_Ymin, out m_Ymax, out m_dY, out nrow);
            // Both steps become their average so grid cells are square: steps of 100 and 200 both
            // become 150.
            this.m_dX = (m_dX + m_dY) / 2;
            this.m_dY = m_dX;
        }
        //--------------------------------------------------------------
        /// <summary>
        /// Returns the extact number of lines
        /// </summary>
        /// <returns></returns>
        public int GetLineCount()
        {
            // Example: a range of 1000 with a step of 200 gives 6 columns, a range of 600 gives 4
            // rows, and 10 is returned.
            float rangex = m_Xmax - m_Xmin;
            float rangey = m_Ymax - m_Ymin;
            float dx = m_dX / m_int;
            float dy = m_dY / m_int;
            int ncol = (int)(rangex / m_dX) + 1;
            int nrow = (int)(rangey / m_dY) + 1;
            return ncol + nrow;
        }
        //--------------------------------------------------------------
        /// <summary>
        /// Generates graticule lines
        /// </summary>
        public void GenerateLines()
        {
            // Minimum is floored to a whole step and maximum is moved to the step above its floor:
            // with a step of 200, 130..870 becomes 0..1000, and a maximum of exactly 800 also
            // becomes 1000.
            float xmin = (float)Math.Floor(m_Xmin / m_dX) * m_dX;
            float xmax = (float)(Math.Floor(m_Xmax / m_dX) + 1) * m_dX;
            float ymin = (float)Math.Floor(m_Ymin / m_dY) * m_dY;
            float ymax = (float)(Math.Floor(m_Ymax / m_dY) + 1) * m_dY;
            float dx = xmax - xmin;
            float dy = ymax - ymin;
            // With a zero or negative range or step, the earlier lines and labels are left in
            // place.
            if (dx <= 0 || dy <= 0 || m_dX <= 0 || m_dY <= 0)
                return;
            this.m_objects.Clear();
            this.m_label_list.Clear();
            float delta_x = m_dX / m_int;
            float delta_y = m_dY / m_int;
            int ncol = (int)(dx / m_dX) + 1;
            // Vertical lines are sampled every delta_y: with dy=1000, m_dY=200 and m_int=10, each
            // of the 6 vertical lines gets 51 points.
            int nrow = (int)(dy / delta_y) + 1;
            double y, x1, x2, y1, y2;
            for (int col = 0; col < ncol; col++)
            {
                x1 = xmin + col * m_dX;
                Polyline3D line = new Polyline3D();
                line.Name = Format(x1);
                for (int row = 0; row < nrow; row++)
                {
                    y = ymin + row * delta_y;
                    x2 = x1;
                    y2 = y;
                    if (m_geo)
                        m_prj.Project(x1, y, out x2, out y2);
                    line.Add(x2, y2, 0);
                }
                this.m_objects.Add(line);
                // Only inner vertical lines are labeled, once at each end and rotated 90 degrees;
                // the first and last are left unlabeled.
                if(col >0 && col < ncol-1)
                {
                    m_label_list.AddLabel(line[0], line.Name, TextAlign.MiddleLeft, 90);
                    m_label_list.AddLabel(line[line.PointCount - 1], line.Name, TextAlign.MiddleRight, 90);
                }
            }
            nrow = (int)(dy / m_dY) + 1;
            ncol = (int)(dx / delta_x) + 1;
            for (int row = 0; row < nrow; row++)
            {
                y = ymin + row * m_dY;
                Polyline3D line = new Polyline3D();
                line.Name = Format(y);
                for (int col = 0; col < ncol; col++)
                {
                    x1 = xmin + col * delta_x;
                    x2 = x1;
                    y2 = y;
                    if (m_geo)
                        m_prj.Project(x1, y, out x2, out y2);
                    line.Add(x2, y2, 0);
                }
                this.m_objects.Add(line);
                // Every horizontal line is labeled at both ends without rotation.
                m_label_list.AddLabel(line[0], line.Name, TextAlign.MiddleRight, 0);
                m_label_list.AddLabel(line[line.PointCount - 1], line.Name, TextAlign.MiddleLeft, 0);
            }
            // The cached drawing is reset so later drawing doesn't reuse what was built for the
            // old lines.
            this.ClearDisplayList();
            this.m_gl_label = -1;
        }
        //--------------------------------------------------------------
        public string Format(double value)
        {
            // In geographic mode the unit picks the text: decimal degrees for UnitArcDegree,
            // degrees with decimal minutes for UnitArcMinute, so 12.5 gives 12°30.000' with the
            // default format, and degrees, whole minutes and decimal seconds for UnitArcSecond.
            if (m_geo)
            {
                if (m_units is UnitArcDegree)
                {
                    return Math.Round(value, 3).ToString(m_label_format);
                }
                // The sign is written once in front, so -12.5 gives -12°30' and -0.5 gives -0°30'.
                string sign = value < 0 ? "-" : "";
                double abs = Math.Abs(value);
                double deg = Math.Floor(abs);
                double min = 60* (abs - deg);
                if(m_units is UnitArcMinute)
                {
                    return string.Format("{0}{1:0}°{2}'", sign, deg, min.ToString(m_label_format));
                }
                else
                    min = Math.Floor(min);
                // Example: 12.2575 gives deg 12 and minutes 15.45, floored to 15, so sec = 60 ×
                // 0.45 = 27, giving 12°15'27.000''.
                double sec = 60* (60 * (abs - deg) - min);
                if (m_units is UnitArcSecond)
                {
                    return string.Format("{0}{1:0}°{2:0}'{3}''", sign, deg, min, sec.ToString(m_label_format));
                }
            }
            // Projected values, and geographic values in any other unit, are rounded to three
            // decimals before formatting.
            return Math.Round(value, 3).ToString(m_label_format);
        }
        //--------------------------------------------------------------
        /// <summary>
        /// Draws the layer data
        /// </summary>
        /// <param name="viewer">Data Viewer to draw</param>
        public override void Draw(Viewer viewer)
        {
            if (!m_visible || this.IsReDrawn) return;
            // Color and width are set once for all lines, and each line also takes m_line as its
            // style.
            GL.Color3(m_line.Color);
            GL.LineWidth(m_line.Width);
            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    Polyline3D line = (Polyline3D)obj;
                    line.Style = m_line;
                    line.Draw(viewer);
                    if (this.m_labeled && line.Labels.Count > 0)
                    {
                        foreach(TextLabel label in line.Labels)
                            label.Text = Utilities.ParseDbl(label.Text, 0, "").ToString(this.LabelFormat);
                        line.Labels.Draw(viewer, false);
                    }
                }
            }
            if( this.m_labeled && m_label_list.Count > 0)
            {
                // Degree-minute and degree-second labels are left as they are, since they don't
                // parse as plain numbers.
                if (!(m_geo && (m_units is UnitArcMinute || m_units is UnitArcSecond)))
                    foreach (TextLabel label in m_label_list)
                        label.Text = Utilities.ParseDbl(label.Text, 0, "").ToString(this.LabelFormat);
                m_label_list.Draw(viewer, false);
            }
            // Later calls return at once while this flag stays set.
            IsReDrawn = true;
        }


        //--------------------------------------------------------------
        public override ContextMenu InitContexMenu()
        {
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add(new MenuItem("Change Properties", new EventHandler(ChangePropertiesClick)));
            // Zoom to Layer is offered only outside the 3D view.
            if(!m_isView3D)
                m_menu.MenuItems.Add(new MenuItem("Zoom to Layer", new EventHandler(ViewExtentClick)));
            m_menu.MenuItems.Add("-");
            m_menu.MenuItems.Add(new MenuItem("Remove Layer", new EventHandler(RemoveLayerClick)));
            return m_menu;
        }

        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            // On OK the layer is redrawn, the manager refreshes and PropertiesChanged listeners
            // are told; the using block disposes the form.
            using (frmGratiluceOptions frm = new frmGratiluceOptions(this))
            {
                Utilities.SetControlCenter(this.Manager.Parent, frm);
                if (frm.ShowDialog(this.Manager.Parent) == DialogResult.OK)
                {
                    this.ReDraw();
                    m_manager.RefreshData(null);
                    this.OnPropertiesChanged(sender, e);
                }
            }
        }
    }


}
