/*
 * Maps between user coordinates and pixel coordinates for a 2D plot and draws points, text, lines,
 * polylines, arcs and shapes with GDI+. The view extent, plot area, scale and offsets are shared
 * state: every change to the plot area or view goes through ViewChange, which recomputes the scale
 * and offsets. ToScreen and FromScreen read that state. The screen y axis points down, so ToScreen
 * flips y so that larger user y values appear higher. PrevExtent holds one earlier view for
 * toggling back.
 */
using System;
using System.Linq;

using System.Drawing;
using System.Drawing.Drawing2D;


namespace EVRALIX
{
    public class Graph2D
    {
        protected Bitmap           m_bitmap;
        protected RectangleF       m_PlotArea;   // in pixels
        protected RectangleF       m_FullExt;    // in user units
        protected RectangleF       m_ViewExt;    // in user units
        /// <summary>
        /// Holds one earlier view; ViewExtent, SaveView, ViewFullExtent and ViewPreviuos write it,
        /// but SetView, ShiftView and ScaleViewAtPoint do not.
        /// </summary>
        protected RectangleF       m_PrevExt;    // in user units
        /// <summary>
        /// Pixels per user unit, the same on both axes so shapes keep their proportions.
        /// </summary>
        protected float            m_Scale;
        /// <summary>
        /// Pixel offsets added after scaling; they also hold the padding that centres the view
        /// along the axis with spare room.
        /// </summary>
        protected float            m_Xoffset;
        protected float            m_Yoffset;

        public RectangleF PlotArea
        {
            get { return m_PlotArea; }
            set { m_PlotArea = value; Resize(); ViewChange(); }
        }
        public RectangleF FullExtent
        {
            get { return m_FullExt; }
            set { m_FullExt = value; }
        }
        public RectangleF ViewExtent
        {
            get { return m_ViewExt; }
            // The previous view is recorded only when the new value differs, so assigning the same
            // extent leaves PrevExtent unchanged.
            set { if (m_ViewExt != value) { m_PrevExt = m_ViewExt; m_ViewExt = value; ViewChange(); } }
        }
        public RectangleF PrevExtent
        {
            get { return m_PrevExt; }
        }

        public Graph2D()
        {
            // Starting at 1 with zero offsets gives a plain one-to-one mapping (apart from the y
            // flip) until ViewChange first succeeds.
            m_Scale = 1.0f;
        }
        public void SetExtent(float x1, float y1, float x2, float y2)
        {
            m_FullExt = new RectangleF(x1, y1, x2 - x1, y2 - y1);
        }
        public void SetView(float x1, float y1, float x2, float y2)
        {
            m_ViewExt = new RectangleF(x1, y1, x2 - x1, y2 - y1);
            ViewChange();
        }
        public void SetView(Point3D p1, Point3D p2)
        {
            m_ViewExt = Rectangle(p1, p2);
            ViewChange();
        }
        public void SetView(PointF p1, PointF p2)
        {
            Point3D pt1 = FromScreen(p1);
            Point3D pt2 = FromScreen(p2);
            SetView(pt1, pt2);
        }
        public void ShiftView(PointF p1, PointF p2)
        {
            Point3D pt1 = FromScreen(p1);
            Point3D pt2 = FromScreen(p2);
            // pt1 minus pt2 moves the view opposite to the drag, so the content follows the cursor
            // from p1 to p2.
            m_ViewExt.X += (float)(pt1.X - pt2.X);
            m_ViewExt.Y += (float)(pt1.Y - pt2.Y);
            ViewChange();
        }
        public void ScaleViewAtPoint(Point3D pt, float scale)
        {
            // Keeps pt at the same place in the view. For example, with X=0, width 100, pt.X=50
            // and scale 0.5, the result is x=25 and w=50, spanning 25..75 around 50. A scale below
            // 1 zooms in.
            float x = (float)(scale * m_ViewExt.X + (1 - scale) * pt.X);
            float y = (float)(scale * m_ViewExt.Y + (1 - scale) * pt.Y);
            float w = scale * m_ViewExt.Width;
            float h = scale * m_ViewExt.Height;
            m_ViewExt = new RectangleF(x, y, w, h);
            ViewChange();
        }
        public void Resize()
        {
        }
        public void ViewChange()
        {
            // A zero-sized view would divide by zero below, so the previous scale and offsets are
            // kept.
            if (m_ViewExt.Width == 0 || m_ViewExt.Height == 0) return;

            float scalex = m_PlotArea.Width / m_ViewExt.Width;
            float scaley = m_PlotArea.Height / m_ViewExt.Height;
            // The smaller ratio is chosen so the whole view fits. For example, with a plot area of
            // 800x400 and a view of 0,0,100,100, scalex=8 and scaley=4. The else branch then gives
            // scale 4, Xoffset=(800-400)/2=200 and Yoffset=0, which centres the view horizontally.
            // Equal ratios also take the else branch, with zero padding.
            if (scalex < scaley)
            {
                m_Scale = scalex;
                m_Xoffset = -m_Scale * m_ViewExt.X;
                m_Yoffset = -m_Scale * m_ViewExt.Y + (m_PlotArea.Height - m_Scale * m_ViewExt.Height) / 2.0f;
            }
            else
            {
                m_Scale = scaley;
                m_Xoffset = -m_Scale * m_ViewExt.X + (m_PlotArea.Width - m_Scale * m_ViewExt.Width) / 2.0f;
                m_Yoffset = -m_Scale * m_ViewExt.Y;
            }
        }
        public void SaveView()
        {
            m_PrevExt = m_ViewExt;
        }
        /// <summary>
        /// Swaps the current and previous views, so a second call returns to where the first call
        /// started.
        /// </summary>
        public void ViewPreviuos()
        {
            RectangleF ext = m_ViewExt; m_ViewExt = m_PrevExt; m_PrevExt = ext;
            ViewChange();
        }
        public void ViewFullExtent()
        {
            m_PrevExt = m_ViewExt;
            // Adds a 10% margin on each side. For example, a full extent of 0,0,100,50 becomes a
            // view of -10,-5,120,60.
            float w = 0.1f * m_FullExt.Width;
            float h = 0.1f * m_FullExt.Height;
            m_ViewExt = new RectangleF(m_FullExt.X - w, m_FullExt.Y - h, m_FullExt.Width + 2 * w, m_FullExt.Height + 2 * h);
            ViewChange();
        }
        /// <summary>
        /// Takes the smaller near corner and the larger far corner of the two extents.
        /// </summary>
        public static RectangleF UnionExtent(RectangleF e1, RectangleF e2)
        {
            float x1 = (e1.X < e2.X) ? e1.X : e2.X;
            float y1 = (e1.Y < e2.Y) ? e1.Y : e2.Y;
            float x2 = (e1.X + e1.Width > e2.X + e2.Width) ? e1.X + e1.Width : e2.X + e2.Width;
            float y2 = (e1.Y + e1.Height > e2.Y + e2.Height) ? e1.Y + e1.Height : e2.Y + e2.Height;
            return new RectangleF(x1, y1, x2 - x1, y2 - y1);
        }
        /// <summary>
        /// Orders the corners so the rectangle's width and height are never negative, whatever the
        /// drag direction.
        /// </summary>
        public static RectangleF Rectangle(PointF p1, PointF p2)
        {
            float x1, y1, x2, y2;
            if (p1.X < p2.X) { x1 = p1.X; x2 = p2.X; } else { x1 = p2.X; x2 = p1.X; }
            if (p1.Y < p2.Y) { y1 = p1.Y; y2 = p2.Y; } else { y1 = p2.Y; y2 = p1.Y; }
            return new RectangleF(x1, y1, x2 - x1, y2 - y1);
        }
        public static RectangleF Rectangle(Point3D p1, Point3D p2)
        {
            double x1, y1, x2, y2;
            if (p1.X < p2.X) { x1 = p1.X; x2 = p2.X; } else { x1 = p2.X; x2 = p1.X; }
            if (p1.Y < p2.Y) { y1 = p1.Y; y2 = p2.Y; } else { y1 = p2.Y; y2 = p1.Y; }
            return new RectangleF((float)x1, (float)y1, (float)(x2 - x1), (float)(y2 - y1));
        }
        public PointF ToScreen(Point3D point)
        {
            // A null point maps to PointF.Empty, the pixel origin, rather than throwing.
            if (point == null) return PointF.Empty;
            float x = (float)(m_Scale * point.X + m_Xoffset);
            // Only the width and height of PlotArea enter the mapping. With the 800x400 example
            // above, user point (50,50) maps to x=4*50+200=400 and y=400-200=200, the centre.
            float y = m_PlotArea.Height - (float)(m_Scale * point.Y + m_Yoffset);
            return new PointF(x, y);
        }
        public Point3D FromScreen(PointF point)
        {
            // The exact inverse of ToScreen; z is always 0 because the mapping is planar.
            double x = (point.X - m_Xoffset) / m_Scale;
            double y = (m_PlotArea.Height - point.Y - m_Yoffset) / m_Scale;
            return new Point3D(x, y, 0);
        }
        public float Scaled(int distance)
        {
            // Converts a pixel distance into user units, for example 10 pixels at scale 4 is 2.5
            // units.
            return distance / m_Scale;
        }
        public void DrawPoint(Graphics g, Point3D point, Pen pen = null, Brush brush = null, float size = 4, PointStyle style = PointStyle.Square)
        {
            // The size is in pixels and is not scaled, so markers keep the same size at any zoom.
            if (style == PointStyle.None) return;
            if (pen == null) pen = Pens.Black;
            // The shared yellow brush is used when none is passed.
            if (brush == null) brush = Brushes.Yellow;
            PointF pt = ToScreen(point);
            switch (style)
            {
                case PointStyle.Square:
                    g.FillRectangle(brush, pt.X - size / 2.0f, pt.Y - size / 2.0f, size, size);
                    g.DrawRectangle(pen, pt.X - size / 2.0f, pt.Y - size / 2.0f, size, size);
                    break;
                case PointStyle.Circle:
                    g.FillEllipse(brush, pt.X - size / 2.0f, pt.Y - size / 2.0f, size, size);
                    g.DrawEllipse(pen, pt.X - size / 2.0f, pt.Y - size / 2.0f, size, size);
                    break;
                case PointStyle.Cross:
                    // Cross fills a square background and then draws a plus sign over it.
                    g.FillRectangle(brush, pt.X - size / 2.0f, pt.Y - size / 2.0f, size, size);
                    g.DrawLine(pen, pt.X - size / 2.0f, pt.Y, pt.X + size / 2.0f, pt.Y);
                    g.DrawLine(pen, pt.X, pt.Y - size / 2.0f, pt.X, pt.Y + size / 2.0f);
                    break;
                case PointStyle.CrossCircle:
                    g.FillEllipse(brush, pt.X - size / 2.0f, pt.Y - size / 2.0f, size, size);
                    g.DrawEllipse(pen, pt.X - size / 2.0f, pt.Y - size / 2.0f, size, size);

                    g.DrawLine(pen, pt.X - size / 2.0f, pt.Y, pt.X + size / 2.0f, pt.Y);
                    g.DrawLine(pen, pt.X, pt.Y - size / 2.0f, pt.X, pt.Y + size / 2.0f);
                    break;
            }
        }
        public void DrawString(Graphics g, string text, Point3D point, Font font, Brush brush = null)
        {
            if (brush == null) brush = Brushes.Black;
            PointF pt = ToScreen(point);
            g.DrawString(text, font, brush, pt);
        }
        public void DrawLine(Graphics g, Point3D pt1, Point3D pt2, Pen pen = null)
        {
            if ((pt1 == null) || (pt2 == null)) return;
            if (pen == null) pen = Pens.Black;
            PointF p1 = ToScreen(pt1);
            PointF p2 = ToScreen(pt2);
            g.DrawLine(pen, p1, p2);
        }
        public void DrawPolyline(Graphics g, Polyline3D line, Pen pen = null)
        {
            // Fewer than two points draws nothing. Otherwise each point is joined to the next one,
            // and each point is converted only once.
            if (line.Points.Count < 2) return;
            if (pen == null) pen = Pens.Black;
            PointF p1 = ToScreen(line.Points[0]);
            PointF p2;
            for (int i = 1; i < line.Points.Count; i++)
            {
                p2 = ToScreen(line.Points[i]);
                g.DrawLine(pen, p1, p2);
                p1 = p2;
            }
        }
        public void DrawArc(Graphics g, Point3D pt, float radius, float start, float end, Pen pen = null)
        {
            // The radius is in user units and is converted to pixels. GDI+ measures angles
            // clockwise from the positive x axis on screen, so adding 270 measures start clockwise
            // from straight up. The sweep is end minus start.
            radius *= m_Scale;
            if (pen == null) pen = Pens.Black;
            PointF p = ToScreen(pt);
            float x = p.X - radius;
            float y = p.Y - radius;
            float d = 2 * radius;
            float angle = end - start;
            g.DrawArc(pen, x, y, d, d, 270 + start, angle);
        }
        public void DrawRectangle(Graphics g, Point3D pt, float w, float h, Pen pen = null)
        {
            if (pen == null) pen = Pens.Black;
            PointF p = ToScreen(pt);
            // Unlike the position, w and h are pixel sizes and are not scaled, so the shape is
            // centred on pt at a fixed screen size.
            float x = p.X - w / 2;
            float y = p.Y - h / 2;
            g.DrawRectangle(pen, x, y, w, h);
        }
        public void DrawEllipse(Graphics g, Point3D pt, float w, float h, Pen pen = null)
        {
            if (pen == null) pen = Pens.Black;
            PointF p = ToScreen(pt);
            float x = p.X - w / 2;
            float y = p.Y - h / 2;
            g.DrawEllipse(pen, x, y, w, h);
        }
        public void DrawLayer(Graphics g, Layer layer, Pen pen = null)
        {
            if (pen == null) pen = Pens.Black;
            // The foreach casts each object in the layer to Polyline3D, and all of them share one
            // pen.
            foreach (Polyline3D line in layer.Objects) DrawPolyline(g, line, pen);
        }
    }
}
