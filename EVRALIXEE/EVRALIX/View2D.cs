/*
 * Runs a 2D orthographic view. SetView stores the viewport rectangle before calling SetupOrtho,
 * which reads that stored size, fits the projection to the bounds scaled by m_scale and widens one
 * axis to keep the viewport's aspect ratio. RotateBounds and RotatePoint apply m_angle: the first
 * enlarges the bounds to enclose the rotated area, and the second turns a screen point about the
 * projected bounds center. Bounds are saved and read through the ini helpers, and two helpers
 * build perspective and look-at setup from GL.Frustum and Matrix4d.LookAt.
 */
using OpenTK;
using System.Drawing;
using OpenTK.Graphics.OpenGL;
using System;

namespace EVRALIX
{
    public class View2D : Viewer
    {
        protected UnitSystem m_unit;

        public View2D()
        {
            m_zoom_delta = 120;
            m_IsView3D = false;
        }

        private double m_eps;
        public double Eps
        {
            get
            {
                // Pixels per world unit, taken as the smaller of the horizontal and vertical
                // ratios. For example, an 800x600 viewport over bounds 400 wide and 100 tall gives
                // min(2, 6) = 2. A zero extent on one axis makes that ratio infinite, so the other
                // axis decides.
                m_eps = m_viewport.Width / Math.Abs(Bounds.Min.X - Bounds.Max.X);
                m_eps = Math.Min(m_eps, m_viewport.Height / Math.Abs(Bounds.Min.Y - Bounds.Max.Y));
                return m_eps;
            }
        }

        protected int m_zoom_delta;
        public int ZoomDelta
        {
            get
            {
                return m_zoom_delta;
            }
            set
            {
                m_zoom_delta = value;
            }
        }


        public virtual void ChangeUnitSystem(UnitSystem unit_system)
        {
            if (m_unit == unit_system) return;
            m_unit = unit_system;
        }

        public override void SetView(Rectangle rect)
        {
            // Any exception from the GL calls or the text writer setup is caught and dropped.
            // Because m_viewport is assigned first, it holds the new rectangle even then.
            try
            {
                m_viewport = rect;
                GL.Viewport(0, 0,rect.Width, rect.Height);
                SetupOrtho();
                if (m_text_writer == null) InitializeTextWriter(rect);
            }
            catch { };
        }

        public void SetupOrtho()
        {
            double width = m_viewport.Width;
            double height = m_viewport.Height;
            double cx = m_scale.X*Bounds.Center.X;
            double cy = m_scale.Y*Bounds.Center.Y;
            double rx = m_scale.X*0.5*(Math.Abs(Bounds.SizeX));
            double ry = m_scale.Y*0.5*(Math.Abs(Bounds.SizeY));
            // If both half-extents are at most 1e-3, the projection is left as it was instead of
            // building a degenerate ortho volume.
            if ((rx > 1e-3) || (ry > 1e-3))
            {
                double aspect = Convert.ToDouble(height) / Convert.ToDouble(width);
                // Widen whichever axis is too short for the viewport shape. For example, 800x600
                // gives aspect 0.75; with rx = ry = 10, ry/rx = 1 > 0.75, so rx becomes 10 / 0.75
                // ≈ 13.33.
                if ((ry / rx) > aspect)
                    rx = ry / aspect;
                else
                    ry = rx * aspect;
                GL.MatrixMode(MatrixMode.Projection);
                GL.LoadIdentity();
                GL.Ortho(cx - rx, cx + (rx), cy - ry, cy + (ry),-1e7,1e7);
            }
            GL.MatrixMode(MatrixMode.Modelview);
        }
        
        public void gluPerspective(double fovY, double aspect, double zNear, double zFar)
        {
            // Half height of the near plane, from the vertical field of view in degrees. For
            // example, fovY 90 and zNear 1 give fH = tan(45°) = 1, and with aspect 1.5 the frustum
            // spans x ±1.5 and y ±1. GL.Frustum multiplies onto the current matrix.
            double fH = Math.Tan((fovY / 2 / 180) * Math.PI) * zNear;
            double fH1 = -fH;
            double fW1 = fH1 * aspect;
            double fW2 = fH * aspect;

            GL.Frustum(fW1, fW2, fH1, fH, zNear, zFar);
        }

        public void gluLookAt(float eyeX, float eyeY, float eyeZ,
                      float targetX, float targetY, float targetZ,
                      float upX, float upY, float upZ)
        {
            Matrix4d lookat = Matrix4d.LookAt(eyeX, eyeY, eyeZ, targetX, targetY, targetZ, upX, upY, upZ);
            GL.MultMatrix(ref lookat);
        }
        
        public void RotateBounds()
        {
            if (m_angle == 0) return;

            double angle = m_angle * Math.PI / 180f;
            double c = Math.Abs(Math.Cos(angle));
            double s = Math.Abs(Math.Sin(angle));
            
            // For any angle this is the axis-aligned size of the rotated
            // rectangle; e.g. 10x20 at 90 degrees becomes 20x10.
            double nsizex = (m_bounds.SizeX * c) + (m_bounds.SizeY * s);
            double nsizey = (m_bounds.SizeY * c) + (m_bounds.SizeX * s);

            // Half the growth goes on each side, which keeps the center fixed. For the 10x20 box
            // at 90 degrees, deltaX = (10 - 20) / 2 = -5, so Min.X moves 5 left and Max.X moves 5
            // right. Each call enlarges the current m_bounds again.
            double deltaX=(m_bounds.SizeX-nsizex)/2;
            double deltaY=(m_bounds.SizeY-nsizey)/2;

            double x0 = m_bounds.Min.X + deltaX;
            double y0 = m_bounds.Min.Y + deltaY;

            m_bounds.Min.X = x0;
            m_bounds.Min.Y = y0;
            m_bounds.Max.X = x0 + nsizex;
            m_bounds.Max.Y = y0 + nsizey;
        }

        public void RotatePoint(ref Point point)
        {
            if (m_angle == 0) return;
            
            float cx, cy;
            WorldToScreen(m_bounds.Center.X,m_bounds.Center.Y, m_bounds.Center.Z, out cx, out cy);

            double angle = m_angle * Math.PI / 180f;
            double c = Math.Cos(angle);
            double s = Math.Sin(angle);
            
            double tmpx = point.X - cx;
            double tmpy = point.Y - cy;

            // Rotates the offset with the matrix [c s; -s c]. At 90 degrees, an offset of (10, 0)
            // becomes (0, -10). The int casts truncate toward zero.
            double resx=((tmpx * c) + (tmpy * s));
            double resy=-((tmpx * s) - (tmpy * c));

            resx += cx;
            resy += cy;

            point.X = (int)resx;
            point.Y = (int)resy;
        }

        public override void WriteIniFile(System.IO.StreamWriter fo, string Prefix)
        {
            base.WriteIniFile(fo, Prefix);
            m_bounds.WriteIniFile(fo, Prefix);
        }

        public virtual void WriteIniFile(IniFile fi, string Section)
        {
            fi.WriteRectangle(Section, "TextScreenPos", m_viewport);
            m_bounds.WriteIniFile(fi, Section, "");
        }

        public virtual void ReadIniFile(IniFile fi, string Section)
        {
            base.ReadIniFile(fi, Section);
            m_bounds.ReadIniFile(fi, Section, "");
        }

        public override string ToString()
        {
            return Bounds.ToString();
        }

        public void Dispose()
        {
            m_text_writer?.Dispose();
        }
    }
}
