using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;

using OpenTK;
using OpenTK.Graphics.OpenGL;

using EVRALIX.Properties;

namespace EVRALIX
{
    /// <summary>
    /// This abstract class is used to define methods that are common to 2D and 3D viewers
    /// </summary>
    /// <remarks>Abstract methods are defined for SetView()</remarks>
    public abstract class Viewer
    {
        //----------------------------------------
        // common protected class members
        //----------------------------------------

        protected Rectangle m_viewport; // view size
        protected Bounds m_bounds; // viewer's bounds
        protected Bounds m_prev; // the previous bounds for performing undo/prev view
        protected Bounds m_last; //the latest view for performing undo/prev view

        protected Vector3 m_scale; // model scales
        protected Vector3 m_shift; // model shifts
        protected float m_xscale; // psuedo west/east exaggeration
        protected float m_yscale; // psuedo north/south exaggeration
        protected float m_zscale; // vertical exaggeration
        protected float m_depth;

        protected static int m_version; // GL version, depending on hardware
        protected GLTextWriter m_text_writer = null;
        private List<LabelList> drawLabelList = new List<LabelList>();
        protected Font m_font;
        protected SolidBrush m_brush;

        //----------------------------------------
        // common public class members
        //----------------------------------------
        /// <summary>
        /// Define the bounding rectangle that contains all entities for drawing
        /// </summary>
        /// <param name="rect">a rectangle in screen or client coordiate (in pixel and y inverts))</param>

        protected float m_angle;
        protected Label m_MainTitle;
        protected Label m_SubTitle;
        protected bool m_drawAxes;
        protected bool m_IsView3D;

        protected Viewer()
        {
            m_bounds = new Bounds();
            m_scale = new Vector3(1, 1, 1);
            m_shift = new Vector3(0, 0, 0);
            m_xscale = 1;
            m_yscale = 1;
            m_zscale = 1;
            m_font = new Font(StringConstants.FontName, 10);
            m_brush = new SolidBrush(Color.FromArgb(255, 0, 0, 0));
            m_MainTitle = new Label();
            m_SubTitle = new Label();
            m_drawAxes = true;
            AxesScale = 25;
            AxesOffsetX = 100;
            AxesOffsetY = 50;
            m_bgColor = Color.White;
        }

        public abstract void SetView(Rectangle rect);

        public virtual double Distance(float delta)
        {
            // World length covered by `delta` pixels horizontally at the viewport centre. It is
            // used to turn pixel sizes into model sizes.
            PointF lower = new PointF(m_viewport.X + m_viewport.Width / 2, m_viewport.Y + m_viewport.Height / 2);
            PointF upper = new PointF(lower.X + delta, lower.Y);
            Point3D pt1 = ScreenToWorld(lower);
            Point3D pt2 = ScreenToWorld(upper);
            
            return pt1.Distance(pt2);
        }
        public System.Windows.Forms.Label MainTitle
        {
            get { return  m_MainTitle; }
            set { m_MainTitle = value; }
        }

        public System.Windows.Forms.Label SubTitle
        {
            get { return m_SubTitle; }
            set { m_SubTitle = value; }
        }

        public float Angle
        {
            get { return m_angle; }
            set { m_angle = value; }
        }

        /// <summary>
        /// Model and view zooming transformation parameter
        /// </summary>
        public Vector3 Scale
        {
            get { return m_scale; }
            set { m_scale = value; }
        }
        /// <summary>
        /// Model and view shifting transformation parameter
        /// </summary>
        public Vector3 Shift
        {
            get { return m_shift; }
            set { m_shift = value; }
        }
        public bool IsDrawAxes
        {
            get { return m_drawAxes; }
            set { m_drawAxes = value; }
        }
        /// <summary>
        /// Calculate the diameter of the 3D extent of the viewer
        /// </summary>
        public double Diameter
        {
            get
            {
                double dX = m_bounds.SizeX;
                double dY = m_bounds.SizeY;
                double dZ = m_bounds.SizeZ;
                return Math.Sqrt(dX * dX + dY * dY + dZ * dZ);
            }
        }

        /// <summary>
        /// Get or set the vertical exaggeration factor
        /// </summary>
        public float VerticalExaggeration
        {
            get { return m_zscale; }
            set
            {
                // Skips the update when the value is unchanged.
                if (m_zscale == value)
                    return;
                m_zscale = value;
                Transform(1, 1, 1);
            }
        }
        /// <summary>
        /// Get or set the pseudo-exaggeration transformation factor along the x-axis direction
        /// </summary>
        public float EastExaggeration
        {
            get { return m_xscale; }
            set
            {
                if (m_xscale == value)
                    return;
                m_xscale = value;
                // Scales are recomputed from the bounds whenever a horizontal exaggeration
                // changes.
                UpdateBounds();
            }
        }
        /// <summary>
        /// Get or set the pseudo-exaggeration transformation factor along the y-axis direction
        /// </summary>
        public float NorthExaggeration
        {
            get { return m_yscale; }
            set
            {
                if (m_yscale == value)
                    return;
                m_yscale = value;
                UpdateBounds();
            }
        }
        protected Color m_bgColor;
        /// <summary>
        /// Get or set the back ground color of the viewer
        /// </summary>
        public Color BackgroundColor
        {
            get { return m_bgColor; }
            set { m_bgColor = value; }
        }
        /// <summary>
        /// Get or set the viewing rectangle of the viewer
        /// </summary>
        public Rectangle Viewport
        {
            get { return m_viewport; }
            set { SetView(value); }
        }
        /// <summary>
        /// Get the width of the bitmap used for the viewer
        /// </summary>
        public int ImageWidth
        {
            get
            {
                if (m_text_writer == null)
                    return 0;
                else
                    return m_text_writer.Width;
            }
        }

        /// <summary>
        /// Get the height of the bitmap used for the viewer
        /// </summary>
        public int ImageHeight
        {
            get
            {
                if (m_text_writer == null)
                    return 0;
                else
                    return m_text_writer.Height;
            }
        }

        /// <summary>
        /// Get the version value for the current OpenGL driver
        /// </summary>
        public int VersionGL
        {
            get
            {
                if (m_version == 0)
                {
                    int major, minor;
                    GL.GetInteger(GetPName.MajorVersion, out major);
                    GL.GetInteger(GetPName.MinorVersion, out minor);
                    // Encodes the driver version as 1000 * major + 100 * minor, so 4.3 gives 4300
                    // and can be compared with the OpenGL10..OpenGL43 constants. The value is
                    // static and cached after the first read, so a current GL context must exist
                    // the first time this getter runs.
                    m_version = OpenGL10 * major + 100 * minor;

                    string gstrRenderer = GL.GetString(StringName.Renderer);
                    string gstrVendor = GL.GetString(StringName.Vendor);
                    string gstrVersion = GL.GetString(StringName.Version);
                    string gstrShadingLanguage = GL.GetString(StringName.ShadingLanguageVersion);

                    Console.WriteLine(Resources.message000, gstrVendor);
                    Console.WriteLine(Resources.message001, gstrRenderer);
                    Console.WriteLine(Resources.message002, gstrVersion);
                    Console.WriteLine(Resources.message003, gstrShadingLanguage);
                }
                return m_version;
            }
        }

        public void DrawTitles(bool is3D)
        {
            int x = 0;
            int y = 0;
            int height = 0;

            Rectangle viewport = m_viewport;
            int dY = 0;
            if (m_MainTitle.Visible && m_MainTitle.Text != "")
            {
                // main title
                x = (int)(viewport.Width * 0.5);
                // Places the title centre half its height plus 5 pixels below the top of the
                // viewport area within the bitmap.
                y = (int)(ImageHeight - viewport.Height + 0.5 * m_MainTitle.Height + 5) - dY;
                height = m_MainTitle.Height;

                using (SolidBrush brush = new SolidBrush(m_MainTitle.ForeColor))
                    DrawString(m_MainTitle.Text, m_MainTitle.Font, brush,
                        new Point(x, y), TextAlign.MiddleCenter);

            }
            if (m_SubTitle.Visible && m_SubTitle.Text != "")
            {
                // title
                x = (int)(viewport.Width * 0.5);
                // The subtitle sits below the main title. height stays 0 when the main title is
                // hidden.
                y = height + (int)(ImageHeight - viewport.Height + 0.5 * m_SubTitle.Height + 5) - dY;
                using (SolidBrush brush = new SolidBrush(m_SubTitle.ForeColor))
                    DrawString(m_SubTitle.Text, m_SubTitle.Font, brush,
                        new Point(x, y), TextAlign.MiddleCenter);
            }
        }

        

        /// <summary>
        /// Calculate the 3D extent onto the view 
        /// </summary>
        /// <returns></returns>
        public Bounds ViewBox()
        {
            Point3D pt1 = ScreenToWorld(new PointF(m_viewport.Left, m_viewport.Bottom));
            Point3D pt2 = ScreenToWorld(new PointF(m_viewport.Right, m_viewport.Top));
            return new Bounds(pt1, pt2);
        }

        /// <summary>
        /// Get or set the 3D extent of the viewing object
        /// </summary>
        public Bounds Bounds
        {
            get { return m_bounds; }
            set
            {
                // Copies the values into the existing bounds object, then recomputes scale and
                // shift.
                m_bounds.Assign(value);
                UpdateBounds();
            }
        }

        /// <summary>
        /// Update bounding limits of the viewing window and calculating the scaling parameters
        /// </summary>
        public virtual void UpdateBounds()
        {
            Point3D center = m_bounds.Center;
            double diameter = m_bounds.Diameter;
            if (diameter > 0)
            {
                // Scales the bounds so their diameter spans 2 units and shifts their center to the
                // origin. For example, a diameter of 500 gives s = 0.004, and a center x of 1000
                // gives a shift of -4, so the model fits the -1..1 cube.
                double s = 2.0 / diameter;
                m_scale.X = (float)s;
                m_scale.Y = (float)s;
                m_scale.Z = (float)s;
                m_shift.X = (float)(-m_scale.X * center.X);
                m_shift.Y = (float)(-m_scale.Y * center.Y);
                m_shift.Z = (float)(-m_scale.Z * center.Z);
                return;
            }
            // With zero-diameter bounds (an empty or single-point extent), the scale stays at 1
            // and only the center shift is applied. This keeps the reverse transforms from
            // dividing by zero.
            m_scale.X = 1;
            m_scale.Y = 1;
            m_scale.Z = 1;
            m_shift.X = (float)(-m_scale.X * center.X);
            m_shift.Y = (float)(-m_scale.Y * center.Y);
            m_shift.Z = (float)(-m_scale.Z * center.Z);
        }
        public virtual void SaveView(bool previous = true)
        {
            // Stores a copy so later edits to m_bounds do not alter the saved view.
            if (previous)
                m_prev = new Bounds(m_bounds);
            else
                m_last = new Bounds(m_bounds);
        }
        public virtual void RestoreView(bool previous = true)
        {
            // The latest view is used only when it is requested and exists. Otherwise the previous
            // view is used, if one was saved. Its values are copied, so the saved view stays as it
            // was; the caller sets the view up again from the bounds.
            if (!previous && m_last != null)
            {
                m_bounds.Assign(m_last);
                return;
            }
            if (m_prev != null)
                m_bounds.Assign(m_prev);
        }
        public virtual void SetBounds(Point3D ptMin, Point3D ptMax)
        {
            m_bounds.Assign(ptMin, ptMax);
            UpdateBounds();
        }
        public void SetBounds(double xmin, double xmax, double ymin, double ymax, double zmin, double zmax)
        {
            Vector3 ptMin = new Vector3((float)xmin, (float)ymin, (float)zmin);
            Vector3 ptMax = new Vector3((float)xmax, (float)ymax, (float)zmax);
            m_bounds = new Bounds(ptMin, ptMax);
            UpdateBounds();
        }
        public virtual void Offset(double dX, double dY, double dZ)
        {
            m_bounds.Offset(dX, dY, dZ);
            UpdateBounds();
        }
        /// <summary>
        /// Translate a point in 3D modeling coordinates into the format that
        /// OpenGL can use
        /// </summary>
        /// <param name="ptX">The x-coordinate</param>
        /// <param name="ptY">The y-coordinate</param>
        /// <param name="ptZ">The z-coordinate</param>
        /// <param name="x">The translated x-coordinate</param>
        /// <param name="y">The translated y-coordinate</param>
        /// <param name="z">The translated z-coordinate</param>
        public void Normalize(double ptX, double ptY, double ptZ, out double x, out double y, out double z)
        {
            x = m_scale.X * ptX + m_shift.X;
            y = m_scale.Y * ptY + m_shift.Y;
            // Only z carries the vertical exaggeration on top of the uniform scale. Rev_Normalize
            // divides by the same product to invert it.
            z = m_scale.Z * m_zscale * ptZ + m_shift.Z;
        }
        /// <summary>
        /// Translate a point in 3D modeling coordinates into the format that
        /// OpenGL can use
        /// </summary>
        /// <param name="ptX">The x-coordinate</param>
        /// <param name="ptY">The y-coordinate</param>
        /// <param name="ptZ">The z-coordinate</param>
        /// <param name="x">The translated x-coordinate</param>
        /// <param name="y">The translated y-coordinate</param>
        /// <param name="z">The translated z-coordinate</param>
        public void Transform(double ptX, double ptY, double ptZ, out double x, out double y, out double z)
        {

            Normalize(ptX, ptY, ptZ, out x, out y, out z);

        }




        public void Rev_Normalize(float ptX, float ptY, float ptZ, out float x, out float y, out float z)
        {
            // Exact inverse of Normalize. It needs nonzero scales and a nonzero m_zscale.
            x = (ptX - m_shift.X) / m_scale.X;
            y = (ptY - m_shift.Y) / m_scale.Y;
            z = (ptZ - m_shift.Z) / (m_scale.Z * m_zscale);

        }

        /// <summary>
        /// Translate a point in 3D modeling coordinates into the format that
        /// OpenGL can use
        /// </summary>
        /// <param name="pt">a Point3D in the modeling coordinate system</param>
        /// <param name="x">The translated x-coordinate</param>
        /// <param name="y">The translated y-coordinate </param>
        /// <param name="z">The translated z-coordinate</param>
        public void Transform(Point3D pt, out double x, out double y, out double z)
        {
            Transform(pt.X, pt.Y, pt.Z, out x, out y, out z);
        }

        /// <summary>
        /// Translate a point in 3D modeling coordinates into the format that opengl
        /// can use.
        /// </summary>
        /// <param name="pt">a Point3D in the modeling coordinate system</param>
        /// <returns>a Vector3 point that can be used by opengl</returns>
        public Vector3 Transform(Point3D pt)
        {
            double x, y, z;
            Transform(pt.X, pt.Y, pt.Z, out x, out y, out z);
            return new Vector3((float)x, (float)y, (float)z);
        }
        public Vector3 Transform(double x, double y, float z)
        {
            double tx, ty, tz;
            this.Normalize(x, y, z, out tx, out ty, out tz);
            return new Vector3((float)tx, (float)ty, (float)tz);
        }
        public Vector3 Transform(Vector3 pt, float zoffset = 0.0f)
        {
            double x, y, z;
            this.Normalize(pt.X, pt.Y, pt.Z, out x, out y, out z);
            return new Vector3((float)x, (float)y, (float)z + zoffset);
        }
        public Vector3 Rev_Transform(Vector3 pt, float zoffset = 0.0f)
        {
            float x, y, z;
            this.Rev_Normalize(pt.X, pt.Y, pt.Z, out x, out y, out z);
            return new Vector3(x, y, z);
        }
        public virtual bool gluProject(Vector3d obj, Matrix4d modelMatrix, Matrix4d projMatrix, int[] viewport, ref Vector3d win)
        {
            Vector4d tmp = new Vector4d();
            tmp.X = obj.X;
            tmp.Y = obj.Y;
            tmp.Z = obj.Z;
            tmp.W = 1.0;
            tmp = Vector4d.Transform(Vector4d.Transform(tmp, modelMatrix), projMatrix);
            // A zero clip-space w cannot be divided out, so the point has no window position and
            // win is left unchanged.
            if (tmp.W == 0.0) return false;
            tmp.X /= tmp.W;
            tmp.Y /= tmp.W;
            tmp.Z /= tmp.W;
            /* Map x, y and z to range 0-1 */
            tmp.X = tmp.X * 0.5 + 0.5;
            tmp.Y = tmp.Y * 0.5 + 0.5;
            tmp.Z = tmp.Z * 0.5 + 0.5;

            /* Map x,y to viewport */
            tmp.X = tmp.X * viewport[2] + viewport[0];
            tmp.Y = tmp.Y * viewport[3] + viewport[1];
            win.X = tmp.X;
            win.Y = tmp.Y;
            win.Z = tmp.Z;
            return true;
        }

        /// <summary>
        /// Calculate the screen coordinate of a given 3D point.
        /// </summary>
        /// <param name="Xw">x-coordinate (world,3D)</param>
        /// <param name="Yw">y-coordinate (world,3D)</param>
        /// <param name="Zw">z-coordinate (world,3D)</param>
        /// <param name="Xp">the screen x-coordinate (pixel)</param>
        /// <param name="Yp">the screen y-coordinate (pixel)</param>
        public virtual void WorldToScreen(double Xw, double Yw, double Zw, out float Xp, out float Yp)
        {
            Vector3d win;
            win = new Vector3d();
            Matrix4d modelMatrix;
            Matrix4d projMatrix;
            modelMatrix = Matrix4d.Identity;
            projMatrix = Matrix4d.Identity;
            int[] viewport = new int[4];
            // Reads the matrices and viewport currently on the GL stack, so the result depends on
            // which transforms are loaded when this is called.
            GL.GetDouble(GetPName.ModelviewMatrix, out modelMatrix);
            GL.GetDouble(GetPName.ProjectionMatrix, out projMatrix);
            GL.GetInteger(GetPName.Viewport, viewport);
            Vector3d vp = new Vector3d(Xw, Yw, Zw);
            gluProject(vp, modelMatrix, projMatrix, viewport, ref win);


            Xp = (float)win.X;
            Yp = (float)win.Y;
        }

        /// <summary>
        /// Calculate the screen point from the model point
        /// </summary>
        /// <param name="pt">a 3D model point</param>
        /// <returns>a 2D screen point</returns>
        public virtual PointF WorldToScreen(Point3D pt)
        {
            float Xp, Yp;
            double Xw = pt.X * m_scale.X + m_shift.X;
            double Yw = pt.Y * m_scale.Y + m_shift.Y;
            double Zw = pt.Z * m_scale.Z * m_zscale + m_shift.Z;
            WorldToScreen(Xw, Yw, Zw, out Xp, out Yp);
            
            // remove the x-y shifts set by glOrtho
            Xp -= m_viewport.X;
            Yp = m_viewport.Height - m_viewport.Y - Yp;
            return new PointF(Xp, Yp);
        }

        public virtual bool UnProject(Vector4d w, Matrix4d modelMatrix, Matrix4d projMatrix, Vector4d viewport, out Vector4d obj)
        {
            obj = new Vector4d();
            try
            {
                // Matrix4d.Invert throws on a singular matrix. The catch below turns that into a
                // false return.
                Matrix4d finalMatrix = Matrix4d.Mult(modelMatrix, projMatrix);
                finalMatrix = Matrix4d.Invert(finalMatrix);

                Vector4d tmp = w;

                // Reverses gluProject: window pixels go to 0..1, then to -1..1, then through the
                // inverse of the combined matrix.
                tmp.X = (tmp.X - viewport.X) / viewport.Z;
                tmp.Y = (tmp.Y - viewport.Y) / viewport.W;

                tmp.X = tmp.X * 2 - 1;
                tmp.Y = tmp.Y * 2 - 1;
                tmp.Z = tmp.Z * 2 - 1;
                tmp.W = 1.0;

                Vector4d obj1 = Vector4d.Transform(tmp, finalMatrix);

                if (obj1.W == 0.0)
                {
                    obj = obj1;
                    return false;
                }
                obj1.X /= obj1.W;
                obj1.Y /= obj1.W;
                obj1.Z /= obj1.W;
                obj = obj1;
            }
            catch
            { return false; }

            return true;
        }
        /// <summary>
        /// Calculate the 3D model coordinates of a given point on screen
        /// </summary>
        /// <param name="Xp">screen x-coordinate (pixel)</param>
        /// <param name="Yp">screen y-coordinate (pixel)</param>
        /// <param name="Zp">screen z-coordinate (pixel)</param>
        /// <param name="Xw">3D model x-coordinate</param>
        /// <param name="Yw">3D model y-coordinaye</param>
        /// <param name="Zw">3D model z-coordinate</param>
        public virtual void ScreenToWorld(float Xp, float Yp, float Zp, out double Xw, out double Yw, out double Zw)
        {
            try
            {
                Matrix4d modelMatrix, procjMatrix;
                modelMatrix = Matrix4d.Identity;
                procjMatrix = Matrix4d.Identity;
                Vector4d viewport = Vector4d.One;
                Vector4d obj = new Vector4d();
                Vector4d winPt = new Vector4d(Xp, Yp, Zp, 1.0);
                GL.GetDouble(GetPName.ModelviewMatrix, out modelMatrix);
                GL.GetDouble(GetPName.ProjectionMatrix, out procjMatrix);
                // The viewport arrives as X, Y, width, height, stored in the vector's X, Y, Z, W.
                GL.GetDouble(GetPName.Viewport, out viewport);
                UnProject(winPt, modelMatrix, procjMatrix, viewport, out obj);
                Xw = obj.X;
                Yw = obj.Y;
                Zw = obj.Z;
                return;
            }
            catch (Exception)
            {
            }
            // Any failure while reading GL state yields the origin rather than an exception.
            Xw = 0.0;
            Yw = 0.0;
            Zw = 0.0;
            return;

        }
        public virtual Point3D ScreenToWorld(PointF pt, float depth = 0, bool useScale = true)
        {
            double wx, wy, wz;
            float x = pt.X - m_viewport.X;
            // Converts client y (downward) back into GL window y (upward), the inverse of the flip
            // in WorldToScreen.
            float y = m_viewport.Height - m_viewport.Y - pt.Y;
            ScreenToWorld(x, y, depth, out wx, out wy, out wz);
            // With useScale, the full model transform is undone. Without it, only the shift is
            // removed, so the result stays in scaled units.
            if (useScale)
            {
                wx = (wx - m_shift.X) / m_scale.X;
                wy = (wy - m_shift.Y) / m_scale.Y;
                wz = (wz - m_shift.Z)  / (m_scale.Z * m_zscale);
            }
            else
            {
                wx -= m_shift.X;
                wy -= m_shift.Y;
                wz -= m_shift.Z;
            }
            return new Point3D(wx, wy, wz);
        }
        public float DepthZ(int length, float distance)
        {
            Point3D p1;
            float centerX = (m_viewport.Left + m_viewport.Right) / 2 - m_viewport.X;
            // Centre of the viewport, with y in GL window orientation.
            float centerY = m_viewport.Height - m_viewport.Y - (m_viewport.Top + m_viewport.Bottom) / 2;
            PointF beg = new PointF(centerX - 0.5f * length, centerY);
            PointF end = new PointF(centerX + 0.5f * length, centerY);
            p1 = ScreenToWorld(beg, 0);
            double d1 = ScreenToWorld(end, 0).Distance(p1);
            p1 = ScreenToWorld(beg, 1);
            double d2 = ScreenToWorld(end, 1).Distance(p1);
            double d = d1 - d2;
            // Interpolates the depth value at which `length` pixels span `distance` model units.
            // d1 is measured on the near plane (depth 0) and d2 on the far plane (depth 1). For
            // example, d1 = 10, d2 = 2 and distance = 6 give 1 - 4/8 = 0.5. When both planes give
            // the same span, as in an orthographic view, 0.5 is returned.
            m_depth = Math.Abs(d) < 1e-9 ? 0.5f : (float)(1.0 - (distance - d2) / d);
            return m_depth;
        }
        public void Vertex(Vector3 pt)
        {
            Vector3 t = Transform(pt, 0);
            GL.Vertex3(t.X, t.Y, t.Z);
        }
        public void Vertex(double ptX, double ptY, double ptZ)
        {
            double x, y, z;
            Transform(ptX, ptY, ptZ, out x, out y, out z);
            GL.Vertex3(x, y, z);
        }
        public void Vertex(Point3D pt)
        {
            if (pt == null) return;
            double x, y, z;
            Transform(pt.X, pt.Y, pt.Z, out x, out y, out z);
            GL.Vertex3(x, y, z);
        }

        

        //------------------------------

        /// <summary>
        /// Calculate the real size of text according to the pixel of the viewer
        /// </summary>
        /// <returns>the value of size</returns>
        public float TextScale()
        {
            Point3D urt = ScreenToWorld(new Point(0, 0));
            Point3D llt = ScreenToWorld(new Point(0, Viewport.Height));
            // Model units per screen pixel along y, taken over the full viewport height.
            return (float)((urt.Y - llt.Y) / m_viewport.Height);
        }
        public static void SetLineStyle(Pen style)
        {
            try
            {
                // A null pen falls back to a 1-pixel black solid line. Exceptions from GL calls
                // are swallowed, so no style change is reported.
                if (style == null)
                    style = new Pen(Color.Black, 1);
                GL.LineWidth(style.Width);
                GL.Color4(style.Color);
                GL.Enable(EnableCap.LineStipple);
                // Stipple factor 1 repeats each 16-bit pattern once per 16 pixels. Any other dash
                // style, including Solid, switches stippling off.
                if (style.DashStyle == DashStyle.Dot)
                    GL.LineStipple(1, unchecked(0x0101));
                else if (style.DashStyle == DashStyle.Dash)
                    GL.LineStipple(1, unchecked(0x00ff));
                else if (style.DashStyle == DashStyle.DashDot)
                    GL.LineStipple(1, unchecked(0x0f0f));
                else if (style.DashStyle == DashStyle.DashDotDot)
                    GL.LineStipple(1, unchecked(0x1c47));
                else
                    GL.Disable(EnableCap.LineStipple);
            }
            catch { }
        }

        public virtual void DrawOutline(Pen style, Polyline3D pline)
        {
            GL.LineWidth(style.Width);
            GL.Color3(style.Color);
            GL.Begin(PrimitiveType.LineStrip);
            double Xp, Yp;
            foreach (Point3D pt in pline.Points)
            {
                PointF p = WorldToScreen(pt);
                Xp = p.X;
                Yp = p.Y;
                p.X = (float)Xp;
                p.Y = (float)Yp;
                ScreenToWorld(p, 0);
                Vertex(pt);
            }
            GL.End();
        }
        /// <summary>
        /// Draw a polyline along with the point
        /// </summary>
        /// <param name="style">a valid pen for line drawing</param>
        /// <param name="pline">an instance of a 3D polyline</param>
        /// <param name="point"> a specified point on screen</param>
        public virtual void DrawOutline(Pen style, Polyline3D pline, Color point, bool sym = false, float size = 0)
        {
            GL.LineWidth(style.Width);
            GL.Color3(style.Color);
            GL.Begin(PrimitiveType.LineStrip);
            double Xp, Yp;
            foreach (Point3D pt in pline.Points)
            {
                PointF p = WorldToScreen(pt);
                Xp = p.X;
                Yp = p.Y;
                p.X = (float)Xp;
                p.Y = (float)Yp;
                ScreenToWorld(p, 0);
                Vertex(pt);
            }
            GL.End();
            if (pline.Points.Count > 0 && size > 0)
            {
                GL.PointSize(size);
                GL.Color4(point);
                GL.Begin(PrimitiveType.Points);
                foreach (Point3D pt in pline.Points)
                {
                    PointF p = WorldToScreen(pt);
                    Xp = p.X;
                    Yp = p.Y;
                    p.X = (float)Xp;
                    p.Y = (float)Yp;
                    ScreenToWorld(p, 0);
                    Vertex(pt);
                }
                GL.End();
                GL.Disable(EnableCap.PointSmooth);
            }
        }
        public virtual void DrawOutline(Polyline3D pline, Point3D point)
        {
            GL.Begin(PrimitiveType.LineStrip);
            Vertex(point);
            double Xp, Yp;
            foreach (Point3D pt in pline.Points)
            {
                PointF p = WorldToScreen(pt);
                Xp = p.X;
                Yp = p.Y;
                p.X = (float)Xp;
                p.Y = (float)Yp;
                ScreenToWorld(p, 0);
                Vertex(pt);
            }
            Vertex(point);
            GL.End();
        }
        /// <summary>
        /// Draw a line with the style in 3D space 
        /// </summary>
        /// <param name="pt1">the begin point for drawing</param>
        /// <param name="pt2">the end point for drawing</param>
        public virtual void DrawLine(Point3D pt1, Point3D pt2)
        {
            GL.Begin(PrimitiveType.LineStrip);
            Vertex(pt1);
            Vertex(pt2);
            GL.End();
        }

        /// <summary>
        /// Draw a line with the specified style
        /// </summary>
        /// <param name="pen">parameter specifying width and style of the line</param>
        /// <param name="pt1">start point</param>
        /// <param name="pt2">end point</param>
        public virtual void DrawLine(Pen pen, Point3D pt1, Point3D pt2)
        {
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            SetLineStyle(pen);
            GL.Begin(PrimitiveType.LineStrip);
            Vertex(pt1);
            Vertex(pt2);
            GL.End();
            // Stippling and blending are turned off after the line so they do not leak into later
            // drawing.
            GL.Disable(EnableCap.LineStipple);
            GL.Disable(EnableCap.Blend);
        }
        /// <summary>
        /// Draw a line with specified color
        /// </summary>
        /// <param name="pt1">start point</param>
        /// <param name="pt2">end point</param>
        /// <param name="color">color of the line</param>
        public virtual void DrawLine(Point3D pt1, Point3D pt2, Color color)
        {
            GL.Color4(color);            
            GL.Begin(PrimitiveType.LineStrip);
            Vertex(pt1);
            Vertex(pt2);
            GL.End();
        }

        public virtual void DrawCross(double X, double Y, float size)
        {
            double l = 0.5 * Distance(size) * m_scale.X;
            double x1, y1, z1;
            this.Transform(X, Y, 0, out x1, out y1, out z1);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(x1 - l, y1, 0);
            GL.Vertex3(x1 + l, y1, 0);
            GL.Vertex3(x1, y1 - l, 0);
            GL.Vertex3(x1, y1 + l, 0);
            GL.End();
        }
        public virtual void DrawCross(Point3D pt, float size)
        {
            DrawCross(pt.X, pt.Y, size);
        }


        /// <summary>
        /// Draw a rectangle using specified color
        /// </summary>
        /// <param name="pt1">lower point</param>
        /// <param name="pt2">upper point</param>
        /// <param name="color">color for drawing</param>
        public virtual void DrawRectangle(Point3D pt1, Point3D pt2, Color color)
        {
            GL.Color4(color);
            GL.Begin(PrimitiveType.LineStrip);
            Point3D pt3 = new Point3D(pt1.X, pt2.Y, 0);
            Point3D pt4 = new Point3D(pt2.X, pt1.Y, 0);
            Vertex(pt1);
            Vertex(pt4);
            Vertex(pt4);
            Vertex(pt2);
            Vertex(pt2);
            Vertex(pt3);
            Vertex(pt3);
            Vertex(pt1);
            GL.End();
        }

        /// <summary>
        /// Draw a symbol of square with a specified size
        /// </summary>
        /// <param name="X">X-cooordinate of pixel</param>
        /// <param name="Y">Y-coordinate of pixel</param>
        /// <param name="size">the size</param>
        public virtual void DrawBox(float x, float y, float size)
        {
            float click = size / 2;
            float minx = x - click;
            float miny = y - click;
            float maxx = x + click;
            float maxy = y + click;
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex2(minx, miny);
            GL.Vertex2(maxx, miny); // line 1
            GL.Vertex2(minx, maxy);
            GL.Vertex2(maxx, maxy); // line 2
            GL.Vertex2(minx, miny);
            GL.Vertex2(minx, maxy); // line 3
            GL.Vertex2(maxx, miny);
            GL.Vertex2(maxx, maxy); // line 4
            GL.End();
        }

        public virtual void FillBox(float x, float y, float size)
        {
            float click = size / 2;
            float minx = x - click;
            float miny = y - click;
            float maxx = x + click;
            float maxy = y + click;
            GL.Begin(PrimitiveType.Quads);
            GL.Vertex2(minx, miny);
            GL.Vertex2(maxx, miny);
            GL.Vertex2(maxx, maxy);
            GL.Vertex2(minx, maxy);
            GL.Vertex2(minx, miny);
            GL.Vertex2(minx, maxy);
            GL.Vertex2(maxx, maxy);
            GL.Vertex2(maxx, miny);
            GL.End();
        }

        /// <summary>
        /// Draw a rectangle 
        /// </summary>
        /// <param name="pt1">a 3D  point at a corner</param>
        /// <param name="pt2">a 3D point at another corner</param>
        /// <remarks>The rectangle lies on a vertical plane perpendicular to x-axis</remarks>
        /// <remarks>if pt1.X == pt2.X, the rectangle lies on the xz plane</remarks>
        public virtual void DrawFrame(Point3D pt1, Point3D pt2)
        {
            double minx = pt1.X;
            double miny = pt1.Y;
            double minz = pt1.Z;
            double maxx = pt2.X;
            double maxy = pt2.Y;
            double maxz = pt2.Z;
            Transform(pt1, out minx, out miny, out minz);
            Transform(pt2, out maxx, out maxy, out maxz);
            GL.Begin(PrimitiveType.LineStrip);
            GL.Vertex3(minx, miny, minz);
            GL.Vertex3(maxx, miny, 0.5 * (minz + maxz));
            GL.Vertex3(maxx, maxy, maxz);
            GL.Vertex3(minx, maxy, 0.5 * (minz + maxz));
            GL.Vertex3(minx, miny, minz);
            GL.End();

        }
        /// <summary>
        /// Rotate a screen point with respect to the center of the object
        /// </summary>
        /// <param name="x">x-coordinate of the point (pixel) </param>
        /// <param name="y">y-coordinate of the point (pixel) </param>
        public void RotatePoint(ref double x, ref double y)
        {
            // A zero display angle leaves the point untouched and skips the GL round trip.
            if (m_angle == 0)
                return;
            float x0, y0;
            // Rotation is about the screen position of the bounds centre, and m_angle is in
            // degrees.
            WorldToScreen(m_bounds.Center.X, m_bounds.Center.Y, m_bounds.Center.Z, out x0, out y0);
            double angle = m_angle * Math.PI / 180;
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            double dx = x - x0;
            double dy = y - y0;
            //The point (dx, dy) rotate counter clockwise by theta about the origin
            //(dx*cos(theta) - dy*sin(theta), dx*sin(theta) + dy*cos(theta))
            y = -dx * sin + dy * cos;
            x = dx * cos + dy * sin;
            x = x + x0;
            y = y + y0;
        }
        /// <summary>
        /// Draw a circle
        /// </summary>
        /// <param name="pt1">center of the circle</param>
        /// <param name="pt2">a point on the circle</param>
        public virtual void DrawCircle(Point3D pt1, Point3D pt2)
        {
            double cenX = pt1.X;
            double cenY = pt1.Y;
            double cenZ = pt1.Z;
            double poiX = pt2.X;
            double poiY = pt2.Y;
            double poiZ = pt2.Z;

            double dx = poiX - cenX;
            double dy = poiY - cenY;

            //圆等分36份
            int n = 36;

            //半径 
            double r = Math.Sqrt(dx * dx + dy * dy);

            //弧度
            double d_hd = 360 / n * (Math.PI / 180);
            GL.Begin(PrimitiveType.LineLoop);
            // i runs up to n, so the first point is emitted again. LineLoop closes the circle
            // anyway.
            for (int i = 0; i <= n; i++)
            {
                dx = cenX + r * Math.Cos(d_hd * i);
                dy = cenY + r * Math.Sin(d_hd * i);
                Vertex(dx, dy, cenZ);
            }
            GL.End();

        }
        public virtual void DrawPolygon(Pen pen, Brush brush, int idx, int size, double x, double y)
        {
            double ptx, pty, ptz;
            float radius = size / 2;
            PointF[] pts = SymbolShape.Shape((SymbolStyle)idx, 0, 0, 1);
            // Styles above 30 may return a null shape, in which case nothing is drawn.
            if (pts == null)
                return; //The returned array of pts could be null for a xmarker style (idx > 30)
            Point3D[] mpt = new Point3D[pts.Length];
            if (pen != null)
                GL.Color3(pen.Color);
            for (int i = 0; i < pts.Length; i++)
            {
                // Shape y grows downward like the screen, so it is subtracted to point up in model
                // space.
                mpt[i] = new Point3D(x + radius * pts[i].X, y - radius * pts[i].Y, 0);

            }
            // Styles 22 to 30 are drawn as spokes from the centre to each shape point, not as an
            // outline.
            if (idx >= 22 && idx <= 30)
            {
                Point3D pt = new Point3D(x, y, 0);
                for (int i = 0; i < mpt.Length; i++)
                {
                    if (pen != null)
                        DrawLine(pt, mpt[i], pen.Color);
                }
            }
            else
            {
                if (pen != null)
                {
                    GL.Begin(PrimitiveType.LineStrip);
                    for (int i = 0; i < mpt.Length; i++)
                    {
                        Transform(mpt[i].X, mpt[i].Y, mpt[i].Z, out ptx, out pty, out ptz);
                        GL.Vertex2(ptx, pty);
                    }
                    GL.End();
                }
                if (brush != null)
                {
                    // With a brush, the queued GL commands are flushed and waited on. No fill is
                    // drawn here.
                    GL.Flush();
                    GL.Finish();
                }
            }
        }

        /// <summary>
        /// Draw the side surface of a cylinder
        /// </summary>
        /// <param name="baseCenter">center of the base circle</param>
        /// <param name="dirHeight">axis vector from the base to the top</param>
        /// <param name="radius">radius of the cylinder</param>
        /// <param name="n">number of segments around the circle</param>
        public virtual void DrawCylinder(Vector3 baseCenter, Vector3 dirHeight, float radius, int n = 4)
        {
            // The loop runs to i == n so the last quad pair repeats the first and closes the
            // strip.
            float anglestep = (float)(2.0 * Math.PI) / n;
            Vector3 endCenter = baseCenter + dirHeight;
            Vector3 u = Math3D.Perpendicular(dirHeight);
            // u and v span the plane perpendicular to the axis and give the circle around it.
            Vector3 v = Vector3.Cross(u, dirHeight);
            u.Normalize();
            v.Normalize();
            GL.Begin(PrimitiveType.QuadStrip);
            for (int i = 0; i <= n; ++i)
            {
                float angle = anglestep * i;
                Vector3 pt = radius * (u * (float)Math.Cos(angle) + v * (float)Math.Sin(angle));
                GL.Normal3(Vector3.Normalize(pt));
                GL.Vertex3(baseCenter + pt);
                GL.Vertex3(endCenter + pt);
            }
            GL.End();
        }
        /// <summary>
        /// Draw the side surface of a cone
        /// </summary>
        /// <param name="baseCenter">center of the base circle</param>
        /// <param name="dirHeight">axis vector from the base to the apex</param>
        /// <param name="radius">radius of the base circle</param>
        /// <param name="n">number of segments around the circle</param>
        public virtual void DrawCone(Vector3 baseCenter, Vector3 dirHeight, float radius, int n = 4)
        {
            float height = dirHeight.Length;
            // Half-angle of the cone. Each side normal is tilted by this angle about the rim
            // point.
            float angle = (float)Math.Atan2(radius, height);
            float anglestep = (float)(2.0 * Math.PI) / n;
            Vector3 apex = baseCenter + dirHeight;
            Vector3 u = Math3D.Perpendicular(dirHeight);
            Vector3 v = Vector3.Cross(u, dirHeight);
            u.Normalize();
            v.Normalize();
            GL.Begin(PrimitiveType.TriangleFan);
            GL.Vertex3(apex);
            for (int i = 0; i <= n; ++i)
            {
                float angle1 = anglestep * i;
                Vector3 pt = radius * (u * (float)Math.Cos(angle1) + v * (float)Math.Sin(angle1));
                Vector3 p = baseCenter + pt;
                Vector3 normal = Vector3.Cross(dirHeight, pt);
                normal = Math3D.RotateAboutAxis(p, angle, normal);
                normal.Normalize();
                GL.Normal3(normal);
                GL.Vertex3(p);
            }
            GL.End();
        }
        public virtual void DrawVector3D(Vector3 beginPoint, Vector3 endPoint, float bodyWidth = 0.005f,
            float headLength = 0.25f, float headWidth = 0.02f, int pointCount = 8)
        {
            Vector3 bodyVector = endPoint - beginPoint;
            // headLength is a fraction of the whole arrow. With 0.25, the last quarter is the
            // head.
            Vector3 headVector = headLength * bodyVector;
            Vector3 bodyEndPoint = endPoint - headVector;
            Vector3 u = Math3D.Perpendicular(bodyVector);
            Vector3 v = Vector3.Cross(u, bodyVector);
            u.Normalize();
            v.Normalize();
            float anglestep = (float)(2.0 * Math.PI) / pointCount;
            float rad = 0.5f * bodyWidth;
            // The shaft runs to the middle of the head so no gap shows at the head's base.
            Vector3 centerEnd = endPoint - 0.5f * headVector;
            GL.Begin(PrimitiveType.QuadStrip);
            //底圆
            for (int i = 0; i <= pointCount; ++i)
            {
                float angle1 = anglestep * i;
                Vector3 pt = rad * (u * (float)Math.Cos(angle1) + v * (float)Math.Sin(angle1));
                GL.Normal3(Vector3.Normalize(pt));
                GL.Vertex3(beginPoint + pt);
                GL.Vertex3(centerEnd + pt);
            } 
            GL.End();
            //顶圆
            float headRad = 0.5f * headWidth;
            float headHeight = headVector.Length;
            float angle = (float)Math.Atan2(headRad, headHeight);
            Vector3 normal2 = headRad * Vector3.Normalize(headVector);
            GL.Begin(PrimitiveType.TriangleFan);          
            GL.Vertex3(endPoint);
            // The head rim is walked in reverse order to give its triangles the opposite winding
            // to a forward loop.
            for (int i = pointCount; i>=0; --i)
            {
                float angle1 = anglestep * i;
                Vector3 pt = headRad * (u * (float)Math.Cos(angle1) + v * (float)Math.Sin(angle1));
                Vector3 p = bodyEndPoint + pt;
                GL.Normal3(Vector3.Normalize(normal2 + headHeight*Vector3.Normalize(pt)));
                GL.Vertex3(p);
            }
            GL.End();
           
        }
        /// <summary>
        /// Draw an arrow in 2D
        /// </summary>
        /// <param name="pointX">x-coordinate</param>
        /// <param name="pointY">y-coordinate</param>
        /// <param name="vectorX">the vector along x-axis</param>
        /// <param name="vectorY">the vector along y-axis</param>
        /// <param name="basePosition">the position of the arrow </param>
        /// <param name="headLength">the length of head</param>
        /// <param name="headWidth">the width of the head</param>
        /// <param name="fill">true if the polygon is filled</param>
        public virtual void DrawVector2D(double pointX, double pointY, double pointZ, 
            double vectorX, double vectorY, double basePosition, double headLength, 
            double headWidth, bool fill = false, bool drawline = true)
        {
            // A NaN component would give NaN vertices, so nothing is drawn.
            if (double.IsNaN(vectorX) || double.IsNaN(vectorY))
            {
                return;
            }
            //Arrow length
            double width = headWidth * vectorY;
            double height = headWidth * vectorX;
            //5 points for the vector
            Point3D[] vector = new Point3D[5];
            // basePosition places the anchor along the arrow. 0 puts the tail at the point, 1 puts
            // the tip there, and 0.5 centres it.
            vector[0] = new Point3D(pointX - basePosition * vectorX, pointY - basePosition * vectorY, pointZ);
            vector[3] = new Point3D(vector[0].X + vectorX, vector[0].Y + vectorY, pointZ);
            vector[1] = new Point3D(vector[3].X - headLength * vectorX, vector[3].Y - headLength * vectorY, pointZ);
            vector[2] = new Point3D(vector[1].X + width, vector[1].Y - height, pointZ);
            vector[4] = new Point3D(vector[1].X - width, vector[1].Y + height, pointZ);
            if (fill)
            {
                // The filled head is the triangle made of the two barbs and the tip.
                GL.Begin(PrimitiveType.Triangles);
                for (int i = 2; i < 5; i++)
                    this.Vertex(vector[i]);
                GL.End();
                if (drawline)
                {
                    GL.Begin(PrimitiveType.LineStrip);
                    for (int i = 0; i < 5; i++)
                        this.Vertex(vector[i]);
                    this.Vertex(vector[1]);
                    GL.End();
                }
                return;
            }
            GL.Begin(PrimitiveType.Lines);
            if (drawline)
            {
                this.Vertex(vector[0]);
                this.Vertex(vector[3]);
            }
            // Unfilled heads draw only the two barb lines, barb-tip and tip-barb.
            for (int i = 2; i < 4; i++)
            {
                this.Vertex(vector[i]);
                this.Vertex(vector[i + 1]);
            }
            GL.End();
            
        }

        /// <summary>
        /// Draw a 3 dimensional vector
        /// </summary>
        /// <param name="pointX">x-coordinate</param>
        /// <param name="pointY">y-coordinate</param>
        /// <param name="pointZ">z-coordiate</param>
        /// <param name="vectorX">component along x-axis direction</param>
        /// <param name="vectorY">component along y-axis direction (north)</param>
        /// <param name="vectorZ">component along z_axis direction (down)</param>
        /// <param name="basePosition">the base location of the vector</param>
        /// <param name="headLength">the length of the head</param>
        /// <param name="headWidth">the width of the head</param>
        /// <param name="fill">true when the polygon need filling</param>
        public virtual void DrawVector3D(double pointX, double pointY, double pointZ, double vectorX, double vectorY,
            double vectorZ, double basePosition, double headLength, double headWidth, bool fill = false)
        {
            //Arrow length
            double width = headWidth * vectorY;
            double height = headWidth * vectorX;
            double thick = headWidth * vectorZ;
            //7 points for the vector
            Point3D[] vector = new Point3D[7];
            // Same layout as the 2D arrow, with two extra barbs offset along z so the head forms a
            // four-sided pyramid.
            vector[0] = new Point3D(pointX - basePosition * vectorX, pointY - basePosition * vectorY, pointZ - basePosition * vectorZ);
            vector[2] = new Point3D(vector[0].X + vectorX, vector[0].Y + vectorY, vector[0].Z + vectorZ);
            vector[1] = new Point3D(vector[2].X - headLength * vectorX, vector[2].Y - headLength * vectorY, vector[2].Z - headLength * vectorZ);
            vector[3] = new Point3D(vector[1].X + width, vector[1].Y - height, vector[1].Z);
            vector[4] = new Point3D(vector[1].X, vector[1].Y, vector[1].Z + thick);
            vector[5] = new Point3D(vector[1].X - width, vector[1].Y + height, vector[1].Z);
            vector[6] = new Point3D(vector[1].X, vector[1].Y, vector[1].Z - thick);
            // The polygon mode set here stays in effect after the call.
            if (fill)
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
            else
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            //draw a bar
            GL.Begin(PrimitiveType.Lines);
            this.Vertex(vector[0]);
            this.Vertex(vector[2]);
            GL.End();
            //draw the head
            GL.Begin(PrimitiveType.TriangleFan);
            this.Vertex(vector[2]);
            for (int i = 3; i < 7; i++)
                this.Vertex(vector[i]);
            this.Vertex(vector[3]);
            GL.End();
        }
        //----------------------------------
        // Text Drawing
        //----------------------------------
        public void Initalize2DTextList()
        {
            // Resets to a single label list with ID 1. AddLabel silently ignores labels for any
            // other list ID.
            LabelList tl = new LabelList(1);
            drawLabelList.Clear();
            drawLabelList.Add(tl);
        }
        public void InitializeTextWriter(Rectangle client)
        {
            m_viewport = client;
            m_text_writer = new GLTextWriter(this, client.Width, client.Height);
            m_text_writer.ClearScreen();
        }
        public void DrawString(string text, Font font, Brush brush, Point pt, TextAlign align = TextAlign.MiddleCenter, float angle = 0)
        {
            // Text calls do nothing until InitializeTextWriter has created the writer.
            if (m_text_writer == null)
                return;
            
            m_text_writer.DrawString(text, font, brush, pt, align, 0, 0, angle);
        }

        public void WriteText(string text, double posX, double posY, Font font = null,
            SolidBrush brush = null, TextAlign align = TextAlign.MiddleCenter, float angle = 0.0f)
        {
            if (m_text_writer == null)
                return;
            float x, y;
            this.WorldToScreen(posX, posY, 0, out x, out y);
            // The text bitmap has y growing downward, so the GL window y is flipped against the
            // bitmap height.
            PointF pt = new PointF(x, m_text_writer.Height - y);
            if (font == null)
                font = m_font;
            if (brush == null)
                brush = m_brush;
            
            m_text_writer.DrawString(text, font, brush, pt, align, 0, 0, angle);
        }

        public void WriteLabel(TextLabel label, bool isView3D = false)
        {
            if (m_text_writer == null || label == null)
                return;
            PointF p = PointF.Empty;
            if (label.Visible)
            {
                // the shifts in text show on a view
                int dy = m_text_writer.Height - m_viewport.Height;
                if (isView3D)
                {
                    p = WorldToScreen(label.Position);
                    p = new PointF(p.X, p.Y + dy);
                }
                else
                {
                    p = WorldToScreen(label.Position);
                    p = new PointF(p.X, p.Y + dy);
                }
                
                PointF[] bounds = m_text_writer.DrawLabel(label, p);

                if (bounds != null)
                {
                    List<Point3D> bs = new List<Point3D>();
                    for (int i = 0; i < bounds.Length; i++)
                    {
                        // dy is removed again before converting the label outline back to model
                        // coordinates, so label.Bounds matches the viewport.
                        PointF p1 = new PointF(bounds[i].X, bounds[i].Y - dy);
                        bs.Add(ScreenToWorld(p1));
                    }
                    label.Bounds = bs;
                }
            }
            if (label.ShowSymbol && label.Symbol != null)
            {
                // Ensures MarkerSymbol exists before its Symbol is read below.
                label.MarkerSymbol = label.MarkerSymbol ?? new MarkerSettings();
                if (isView3D)
                {
                    m_text_writer.DrawSymbol(label.Symbol, p);
                    return;
                }
                // Unstyled symbols are drawn as bitmap marks, while styled ones are rendered in GL
                // at the model position.
                if (label.MarkerSymbol.Symbol.NoStyle)
                {
                    m_text_writer.DrawSymbol(label.Symbol, p);
                    return;
                }
                Vector3 position = new Vector3((float)label.Position.X, (float)label.Position.Y, 0);
                label.Symbol.Scale = label.Symbol.IsPixels ? (float)Distance(label.Symbol.Size) / label.Symbol.Size / 3 : 1;
                label.Symbol.Scale = 1;
                label.Symbol.DrawOpenGL(this, position);
            }
        }

        public void ClearBackground()
        {
            if (m_text_writer != null)
                m_text_writer.ClearScreen();
        }

        public void AddLabel(TextLabel label, ListLabelID listId)
        {
            foreach (LabelList li in drawLabelList)
            {
                if (li.ID == (int)listId)
                {
                    li.Add(label);
                }
                
            }  
        }

        public void DrawText(bool is3D)
        {
            int w = m_viewport.Width;
            int h = m_viewport.Height;

            if (m_text_writer == null)
                return;

            // draw water mark
            if (WaterMark != null)
            {
                Bitmap map = WaterMark;
                Rectangle rt = m_viewport;
                int dy = m_text_writer.Height - m_viewport.Height;
                // Centres the watermark in the viewport, shifted by the bitmap's extra height.
                rt = new Rectangle((rt.Width - map.Width) / 2, (m_viewport.Height - map.Height) / 2 + dy,
                    map.Width, map.Height);
                m_text_writer.DrawImage(map, rt);
            }
            // Labels, titles and axes are all painted into the text bitmap first, then uploaded in
            // one texture pass below.
            foreach (LabelList tl in drawLabelList)
                tl.Draw(this, false);
            DrawTitles(is3D);
            if (m_drawAxes)
                DrawAxes(is3D);

            // organize matrices
            GL.MatrixMode(MatrixMode.Projection);
            GL.PushMatrix();
            GL.LoadIdentity();
            GL.Ortho(0, w, 0, h, -1000, 1000);

            GL.MatrixMode(MatrixMode.Modelview);
            GL.PushMatrix();
            GL.LoadIdentity();

            // Lighting would shade the text texture, so it is turned off and restored to its
            // previous state afterwards.
            bool lights = GL.IsEnabled(EnableCap.Lighting);
            if (lights)
                GL.Disable(EnableCap.Lighting);
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            GL.Enable(EnableCap.Texture2D);
            GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (int)TextureEnvMode.Modulate);
            // Nearest filtering keeps glyph pixels sharp, without blurring between texels.
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Nearest);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Nearest);
            m_text_writer.DrawTexture(is3D);
            // reset matrix
            GL.Disable(EnableCap.Texture2D);
            if (lights)
                GL.Enable(EnableCap.Lighting);
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Projection);
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Modelview);

            // reset the label maps 
            m_text_writer.ClearScreen();   
            
        }

        public void DrawText2DH()
        {
            DrawText(false);
        }

        public void DrawText3D()
        {
            DrawText(true);
        }

        //-------------------------
        // Axes
        //-------------------------
        public const int OpenGL10 = 1000;
        public const int OpenGL11 = 1100;
        public const int OpenGL15 = 1500;
        public const int OpenGL43 = 4300;

        public Bitmap WaterMark;
        public bool IsAnimate;
        public float AxesScale;
        public float AxesOffsetX;
        public float AxesOffsetY;

        public void DrawAxes(bool is3D)
        {
            if (m_text_writer == null)
                return;
            float size = 0.5f;
            float[] px = new float[4];
            float[] py = new float[4];
            float[] lx = new float[4];

            // The bitmap offset applies only in 3D, matching WriteLabel's handling of dy.
            int dY = is3D ? m_text_writer.Height - m_viewport.Height : 0;

            // Projects the origin and a 0.5-unit step along each axis to find each axis's
            // on-screen direction.
            WorldToScreen(0, 0, 0, out px[0], out py[0]);
            WorldToScreen(size, 0, 0, out px[1], out py[1]);
            WorldToScreen(0, size, 0, out px[2], out py[2]);
            WorldToScreen(0, 0, size, out px[3], out py[3]);

            lx[1] = (float)Math.Sqrt((px[1] - px[0]) * (px[1] - px[0]) + (py[1] - py[0]) * (py[1] - py[0]));
            lx[2] = (float)Math.Sqrt((px[2] - px[0]) * (px[2] - px[0]) + (py[2] - py[0]) * (py[2] - py[0]));
            lx[3] = (float)Math.Sqrt((px[3] - px[0]) * (px[3] - px[0]) + (py[3] - py[0]) * (py[3] - py[0]));

            PointF[] xy = new PointF[4];
            xy[0] = new PointF(m_viewport.Width - AxesOffsetX, m_viewport.Y +AxesOffsetY + dY);
            // Each axis is normalized to AxesScale pixels and drawn from a fixed corner anchor set
            // by AxesOffsetX and AxesOffsetY. Screen y is subtracted because the bitmap grows
            // downward.
            xy[1] = new PointF(xy[0].X + AxesScale * (px[1] - px[0]) / lx[1], xy[0].Y - AxesScale * (py[1] - py[0]) / lx[1]);
            xy[2] = new PointF(xy[0].X + AxesScale * (px[2] - px[0]) / lx[2], xy[0].Y - AxesScale * (py[2] - py[0]) / lx[2]);
            // The z arm collapses onto the anchor when the z axis projects onto the origin.
            xy[3] = lx[3] > 0 ? new PointF(xy[0].X + AxesScale * (px[3] - px[0]) / lx[3], xy[0].Y - AxesScale * (py[3] - py[0]) / lx[3]) : xy[0];


            m_text_writer.DrawAxes(m_viewport, xy);
        }

        //-------------------------
        // Options
        //-------------------------	          
        /// <summary>
        /// Read a control file named in the Init( ...) method.
        /// </summary>
        public virtual void ReadIniFile(IniFile fi, string Section)
        {
            // Read SCALE
            m_scale.X = (float)fi.ReadFloat(Section, "ScaleX", 1);
            m_scale.Y = (float)fi.ReadFloat(Section, "ScaleY", 1);
            m_scale.Z = (float)fi.ReadFloat(Section, "ScaleZ", 1);
            m_angle = (float)fi.ReadFloat(Section, "DisplayAngle", 0);
            // Goes through the property, so the setter runs and skips work when the value is
            // unchanged. The default exaggeration is 10.
            VerticalExaggeration = (float)fi.ReadFloat(Section, "VerticalExaggeration", 10);
            m_MainTitle.Font = fi.ReadFont(Section, "MainTitleFont");
            m_SubTitle.Font = fi.ReadFont(Section, "SubTitleFont");

            m_MainTitle.ForeColor = fi.ReadColor(Section, "MainTitleColor", "Black");
            m_SubTitle.ForeColor = fi.ReadColor(Section, "SubTitleColor");
            m_MainTitle.Visible = fi.ReadBoolean(Section, "ShowMainTitle", true);
            m_SubTitle.Visible = fi.ReadBoolean(Section, "ShowSubTitle", false);
        }

        /// <summary>
        /// Write a control file named in the Init( ...) method.
        /// </summary>
        public virtual void WriteIniFile(StreamWriter fo, string Section)
        {
            fo.WriteLine("ScaleX={0}", m_scale.X);
            fo.WriteLine("ScaleY={0}", m_scale.Y);
            fo.WriteLine("ScaleZ={0}", m_scale.Z);
            fo.WriteLine("VerticalExaggeration={0}", this.VerticalExaggeration);
            fo.WriteLine("DisplayAngle={0}", m_angle);
            IniWriter.WriteFont(fo, "MainTitleFont", m_MainTitle.Font);
            IniWriter.WriteFont(fo, "SubTitleFont", m_SubTitle.Font);
            IniWriter.WriteColor(fo, "MainTitleColor", m_MainTitle.ForeColor);
            IniWriter.WriteColor(fo, "SubTitleColor", m_SubTitle.ForeColor);
            fo.WriteLine("ShowMainTitle={0}", m_MainTitle.Visible);
            fo.WriteLine("ShowSubTitle={0}", m_SubTitle.Visible);
            IniWriter.WriteRectangle(fo, "Viewport", m_viewport);

        }
    }
}
