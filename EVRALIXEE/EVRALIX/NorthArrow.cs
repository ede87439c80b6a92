/*
 * Draws a compass or north-arrow symbol in one of thirteen styles as a transparent child of an
 * OpenGL control. UpdateCompass takes the rotation from the viewer, negated, and renders the
 * chosen style once into a cached ARGB bitmap through the static DrawCompass. DrawCompass maps
 * unit-coordinate shapes onto the control with the Transform overloads and places letters with
 * DrawLetter. OnPaint then copies the OpenGL pixels behind the control and lays the cached bitmap
 * over them, so a style, size or angle change shows only after UpdateCompass runs again. The style
 * comes from Index, the context menu or an ini file, and WriteIniFile saves the settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using OpenTK;


namespace EVRALIX
{
    public class NorthArrow : EvralixControl
    {
        /// <summary>
        /// Source of the rotation: UpdateCompass copies its Angle, negated, into m_angle. When this
        /// is null, m_angle keeps whatever was last set or read.
        /// </summary>
        protected View2D m_viewer;
        
        /// <summary>
        /// Index for the shape of the compass
        /// </summary>
        protected int m_idx;

        /// <summary>
        /// Angle compass has been rotated 
        /// </summary>
        protected float m_angle;

        /// <summary>
        /// Font for text
        /// </summary>
        protected Font m_font;

        /// <summary>
        /// SolidBrush fill
        /// </summary>
        protected SolidBrush m_brush;

        /// <summary>
        /// Pen for lines
        /// </summary>
        protected Pen m_pen;

        /// <summary>
        /// Cached rendering of the current style at the client size. Each UpdateCompass disposes
        /// the old one and replaces it, and OnPaint draws it on top of the captured background.
        /// </summary>
        protected Bitmap m_bitmap;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only 0 to 8 are accepted; other values and an unchanged value are ignored. A change
        /// rebuilds the bitmap but does not invalidate, so the screen shows it at the next repaint.
        /// Styles 9 to 12 are reachable only through the menu or ReadIniFile.
        /// </summary>
        public int Index {
            get { return m_idx; }
            set {if (value >= 0 && value <= 8 && m_idx != value) {
                    m_idx = value;
                    UpdateCompass(ClientRectangle);
                }
            }
        }

        /// <summary>
        /// In degrees; DrawCompass converts them to radians. The setter only stores the value:
        /// nothing is redrawn, and UpdateCompass overwrites it from the viewer whenever one is set.
        /// </summary>
        public float Angle {
            get { return m_angle; }
            set { m_angle = value; }
        }

        /// <summary>
        /// Font, brush and pen are created, and m_viewer assigned, before UpdateCompass runs,
        /// because it needs all four. The 80 by 100 size set here replaces the 50 by 50 from
        /// InitializeComponent.
        /// </summary>
        public NorthArrow(Control parent,View2D viewer)
        {
            m_font = new Font(StringConstants.FontName, 10);
            m_brush = new SolidBrush(Color.Black);
            m_pen = new Pen(Color.Black);
            InitializeComponent();

            m_viewer = viewer;

            Name = "North Arrow";
            Width = 80;
            Height = 100; 

            InitContextMenu();

            Paint += new PaintEventHandler(OnPaint);
            Resize += new EventHandler(OnResize);

            MouseDown += new MouseEventHandler(MouseDown_Handle);
            MouseMove += new MouseEventHandler(DoingChange);
            MouseUp += new MouseEventHandler(EndChange);

            // With Opaque set and OnPaintBackground empty, no background is erased. OnPaint
            // supplies every pixel from the captured OpenGL image plus the cached bitmap.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.Opaque, true);
            BackColor = Color.Transparent;

            UpdateCompass(ClientRectangle);
            AddToParent(parent, true);
        }
        
        /// <summary>
        /// Builds thirteen style items, each with a Tag equal to its style code plus one, followed
        /// by Hide. Example: "Arrow 1" carries Tag 1, which ArrowStyle turns back into style 0.
        /// </summary>
        public void InitContextMenu()
        {
            m_menu = new ContextMenu();
            for (int i = 0; i <= 12; i++)
            {
                AddMenuItem(i + 1, string.Format("Arrow {0}", i + 1));
            }

            m_menu.MenuItems.Add("Hide", new System.EventHandler(OnHide));
        }
        
        void AddMenuItem(int a,string b)
        {
            MenuItem item = new MenuItem(b, new System.EventHandler(ArrowStyle));
            item.Tag = a;
            m_menu.MenuItems.Add(item);
        }

        /// <summary>
        /// The capture rectangle is in the parent's coordinates and one pixel larger than the
        /// control on every side. The parent's GL context is made current before its pixels are
        /// read. The captured image is drawn at the origin and disposed at once, then the cached
        /// compass bitmap is drawn over it. The parent must be a GLControl for the casts to
        /// succeed.
        /// </summary>
        void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Rectangle rr = new Rectangle(Left-1, Top-1, Width+2, Height+2);
            ((GLControl)Parent).MakeCurrent();
            Bitmap bmp1 =  WinCapture.OpenGL2Bitmap((GLControl)((NorthArrow)sender).Parent, rr);

            g.DrawImage(bmp1, 0, 0);
            bmp1.Dispose();
            g.DrawImage(m_bitmap, 0,0);
        }
        
        /// <summary>
        /// Rebuilds the cached bitmap at rect's size. Nothing happens while the control is hidden
        /// or when rect has zero width or height, so the previous bitmap stays in place.
        /// </summary>
        public void UpdateCompass(Rectangle rect)
        {
            if (Visible == false || rect.Height == 0 || rect.Width == 0) return;

            const float cnAllowedWidth = 80;
            const float cnAllowedheight = 100;
            float scalewidth = (rect.Width - 2) / cnAllowedWidth;
            float scaleheight = (rect.Height - 2) / cnAllowedheight;
            float scale;
            if (scalewidth < scaleheight)
            {
                scale = scalewidth;
            }
            else   // scalex >= scaley
            {
                scale = scaleheight;
            }                        

            // The viewer's angle is negated: a viewer Angle of 30 gives m_angle -30, which
            // DrawCompass turns clockwise on screen.
            if(m_viewer != null)m_angle = -m_viewer.Angle;

            if (m_bitmap != null) m_bitmap.Dispose();
            // Uses 32 bits with alpha, so pixels that no style draws on stay transparent and the
            // captured background shows through them.
            m_bitmap = new Bitmap(rect.Width, rect.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics gb = Graphics.FromImage(m_bitmap))
                DrawCompass(gb, rect, m_pen, m_brush, m_font, m_idx, m_angle);
        }
        
        /// <summary>
        /// Draws style code centred in rect at angle degrees. Each shape is listed in unit
        /// coordinates with y pointing up and (0,1) as the arrow tip, then scaled by radius and
        /// rotated about the centre. Example: an 80 by 100 rect gives p0 (40,50) and radius 40/1.5,
        /// about 26.67, so at angle 0 the letter point (0,1.2) lands at (40,18).
        /// </summary>
        public static void DrawCompass(Graphics g, Rectangle rect, Pen pen, Brush brush, Font font, int code = 0, float angle = 0.0f)
        {
            // Letters picked by quarter-turn index i through DrawLetter: index 0 gives 'N', 1 'W',
            // 2 'S', 3 'E'.
            string s = "NWSE";
            // Marks which quarter gets a letter. The four-point styles replace this with all true,
            // but style 4 keeps the default and labels only N although it draws four points.
            bool[] dot = new bool[4] { true, false, false, false };

            // White fills the unshaded half of each point; brush shades the other half and pen
            // draws the outline.
            Brush b = Brushes.White;

            // Degrees-to-radians factor (pi/180); every angle is multiplied by it before reaching
            // Transform.
            const float width = 0.017453292f;
            PointF p0 = new PointF(0.5f * rect.Width, 0.5f * rect.Height);
            // east is the origin, which Transform maps to p0; north is the tip one radius up, and
            // top is the letter position 1.2 radii up.
            PointF east = new PointF(0, 0);
            PointF north = new PointF(0, 1);
            PointF top = new PointF(0, 1.2f);
            
            // Two thirds of the smaller half-size, so the letter centre at 1.2 radii sits at 0.8
            // of the half-size, inside rect.
            float radius = (p0.X < p0.Y ? p0.X : p0.Y) / 1.5f;
            
            g.Clip = new Region(rect);
            // Declared outside the switch because styles 9 to 11 have no loop and use i at its
            // value 0, so they rotate by angle alone.
            int i = 0;
            switch (code)
            {
                // Four quarter-turn copies of a kite running from the centre through (m,m) to the
                // tip and back through (-m,m). The whole kite is filled white, its right half
                // (centre, (m,m), tip) is filled with brush, and then it is outlined.
                case 0: // North Arrow
                    {
                        const float m = 0.211325f;
                        dot = new bool[] { true, true, true, true };
                        PointF[] points = new PointF[] { top, east, new PointF(m, m), north, new PointF(-m, m) };
                        for (i = 0; i < 4; i++)
                        {
                            // Each pass adds 90 degrees, and Transform turns counter-clockwise on
                            // screen, so i=1 points left, i=2 down and i=3 right, matching W, S
                            // and E in the letter string.
                            PointF[] transformed = Transform(radius, (angle + i * 90) * width, p0, points);
                            PointF[] p2 = new PointF[] { transformed[1], transformed[2], transformed[3], transformed[4] };
                            g.FillPolygon(b, p2);
                            g.FillPolygon(brush, new PointF[] { transformed[1], transformed[2], transformed[3] });
                            g.DrawPolygon(pen, p2);
                            if (dot[i])  DrawLetter(g, transformed[0], font, s, i, angle);
                        }
                    }
                    break;
                // The same four kites as style 0, followed by a white disc of diameter radius with
                // an outer ring and a 0.9 inner ring drawn over the centre, covering the kites'
                // inner ends.
                case 3: // G
                    {
                        const float m = 0.211325f;
                        dot = new bool[] { true, true, true, true };
                        PointF[] points = new PointF[] { top, east, new PointF(m, m), north, new PointF(-m, m) };
                        for (i = 0; i < 4; i++)
                        {
                            PointF[] transformed = Transform(radius, (angle + i * 90) * width, p0, points);
                            PointF[] p2 = new PointF[] { transformed[1], transformed[2], transformed[3], transformed[4] };
                            g.FillPolygon(b, p2);
                            g.FillPolygon(brush, new PointF[] { transformed[1], transformed[2], transformed[3] });
                            g.DrawPolygon(pen, p2);
                            if (dot[i]) DrawLetter(g, transformed[0], font, s, i, angle);
                        }
                        g.FillEllipse(b, p0.X - 0.5f * radius, p0.Y - 0.5f * radius, radius, radius);
                        g.DrawEllipse(pen, p0.X - 0.5f * radius, p0.Y - 0.5f * radius, radius, radius);
                        g.DrawEllipse(pen, p0.X - 0.45f * radius, p0.Y - 0.45f * radius, 0.9f * radius, 0.9f*radius);
                    }
                    break;
                // Each quarter draws the main kite plus a smaller kite from points 4 to 7,
                // pointing toward the diagonal between this point and the next. The small kite
                // starts at (-m,m), which is also a corner of the main kite.
                case 4: // NorthArrow2
                    {
                        const float m = 0.116337f;
                        const float n = 0.104224f;
                        const float v = 0.208337f;
                        const float w = 0.282843f;
                        PointF[] points = new PointF[] { top, east, new PointF(m, m), north, new PointF(-m, m), new PointF(-n, v), new PointF(-w, w), new PointF(-v, n) };
                        // Both discs, a silver one of 0.55 radius and a white one of 0.45 inside
                        // it, are drawn first so the kites sit on top of them.
                        g.FillEllipse(Brushes.Silver, p0.X - 0.55f * radius, p0.Y - 0.55f * radius, 1.1f*radius, 1.1f*radius);
                        g.FillEllipse(b, p0.X - 0.45f * radius, p0.Y - 0.45f * radius, 0.9f * radius, 0.9f * radius);
                        for (i = 0; i < 4; i++)
                        {
                            PointF[] transformed = Transform(radius, (angle + i * 90) * width, p0, points);
                            PointF[] p1 = new PointF[] { transformed[1], transformed[2], transformed[3], transformed[4] };
                            PointF[] p2 = new PointF[] { transformed[4], transformed[5], transformed[6], transformed[7] };
                            g.FillPolygon(b, p1);
                            g.FillPolygon(brush, new PointF[] { transformed[1], transformed[2], transformed[3] });
                            g.DrawPolygon(pen, p1);
                            g.FillPolygon(b, p2);
                            g.FillPolygon(brush, new PointF[] { transformed[4], transformed[5], transformed[6] });
                            g.DrawPolygon(pen, p2);
                            if (dot[i]) DrawLetter(g, transformed[0], font, s, i, angle);
                        }
                    }
                    break;
                // Each quarter draws a narrow point from the centre to the tip and a second
                // quadrilateral from the centre through (-n,v) out to the diagonal corner (-m,m).
                // Each has one half shaded, and the two share the centre and (-n,v).
                case 1: // NorthArrow3
                    {
                        const float m = 0.459619f;
                        const float n = 0.186973f;
                        const float v = 0.302207f;
                        dot = new bool[] { true, true, true, true };
                        PointF[] points = new PointF[] { top, east, new PointF(n, v), north, new PointF(-n, v), new PointF(-m, m), new PointF(-v, n) };
                        for (i = 0; i < 4; i++)
                        {
                            PointF[] transformed = Transform(radius, (angle + i * 90) * width, p0, points);
                            PointF[] p1 = new PointF[] { transformed[1], transformed[2], transformed[3], transformed[4] };
                            PointF[] p2 = new PointF[] { transformed[1], transformed[4], transformed[5], transformed[6] };
                            g.FillPolygon(b, p1);
                            g.FillPolygon(brush, new PointF[] { transformed[1], transformed[2], transformed[3] });
                            g.DrawPolygon(pen, p1);
                            g.FillPolygon(b, p2);
                            g.FillPolygon(brush, new PointF[] { transformed[1], transformed[4], transformed[5] });
                            g.DrawPolygon(pen, p2);
                            if (dot[i]) DrawLetter(g, transformed[0], font, s, i, angle);
                        }
                    }
                    break;
                // The same construction as style 1 with smaller constants, so both points are
                // thinner and the diagonal one is shorter.
                case 2: // NorthArrow4
                    {
                        const float m = 0.38908f;
                        const float n = 0.100907f;
                        const float v = 0.233535f;
                        dot = new bool[] { true, true, true, true };
                        PointF[] points = new PointF[] { top, east, new PointF(n, v), north, new PointF(-n, v), new PointF(-m, m), new PointF(-v, n) };
                        for (i = 0; i < 4; i++)
                        {
                            PointF[] transformed = Transform(radius, (angle + i * 90) * width, p0, points);
                            PointF[] p1 = new PointF[] { transformed[1], transformed[2], transformed[3], transformed[4] };
                            PointF[] p2 = new PointF[] { transformed[1], transformed[4], transformed[5], transformed[6] };
                            g.FillPolygon(b, p1);
                            g.FillPolygon(brush, new PointF[] { transformed[1], transformed[2], transformed[3] });
                            g.DrawPolygon(pen, p1);
                            g.FillPolygon(b, p2);
                            g.FillPolygon(brush, new PointF[] { transformed[1], transformed[4], transformed[5] });
                            g.DrawPolygon(pen, p2);
                            if (dot[i]) DrawLetter(g, transformed[0], font, s, i, angle);
                        }
                    }
                    break;
                // A single white chevron with its tip at north, outer corners on the unit circle
                // 150 degrees either side of the tip, and a notch at (0,-0.577). Its letter point
                // (0,-0.25) sits inside the body below the centre rather than beyond the tip.
                case 5: // NorthArrow5
                    {
                        const float n = 0.5f;
                        const float v = 0.866025f;
                        const float w = 0.57735f;
                        PointF[] points = new PointF[] { new PointF(0,  -0.25f), north, new PointF(n, -v), new PointF(0, -w), new PointF(-n, -v) };
                        // Single-arrow styles go through the loop just once, so only index 0 is
                        // drawn and only 'N' can be placed.
                        for (i = 0; i < 1; i++)
                        {
                            PointF[] transformed = Transform(radius, (angle + i * 90) * width, p0, points);
                            PointF[] p1 = new PointF[] { transformed[1], transformed[2], transformed[3], transformed[4] };
                            g.FillPolygon(b, p1);
                            g.DrawPolygon(pen, p1);
                            if (dot[i]) DrawLetter(g, transformed[0], font, s, i, angle);
                        }
                    }
                    break;
                // The style 5 chevron with the letter moved back to top, plus a solid triangle
                // from (0,w) down to (z,-as1) and (0,-bs) that shades part of its right half.
                case 6: // NorthArrow6
                    {
                        const float m = 0.5f;
                        const float n = 0.866025f;
                        const float v = 0.57735f;
                        const float w = 0.806815f;
                        const float z = 0.420461f;
                        const float as1 = 0.762369f;
                        const float bs = 0.519615f;
                        PointF[] points = new PointF[] { top, north, new PointF(m, -n), new PointF(0, -v), new PointF(-m, -n), new PointF(0, w), new PointF(z, -as1), new PointF(0, -bs) };
                        for (i = 0; i < 1; i++)
                        {
                            PointF[] transformed = Transform(radius, (angle + i * 90) * width, p0, points);
                            PointF[] p1 = new PointF[] { transformed[1], transformed[2], transformed[3], transformed[4] };
                            g.FillPolygon(b, p1);
                            g.DrawPolygon(pen, p1);
                            g.FillPolygon(brush, new PointF[] { transformed[5], transformed[6], transformed[7] });
                            if (dot[i]) DrawLetter(g, transformed[0], font, s, i, angle);
                        }
                    }
                    break;
                // A white circle of full radius with an outline, then the chevron filled solid
                // with brush; the letter at 1.2 radii falls outside the circle.
                case 7: // NorthArrow7
                    {
                        const float m = 0.5f;
                        const float n = 0.866025f;
                        const float v = 0.57735f;
                        PointF[] points = new PointF[] { top, north, new PointF(m, -n), new PointF(0, -v), new PointF(-m, -n) };
                        g.FillEllipse(b, p0.X - radius, p0.Y - radius, 2 * radius, 2 * radius);
                        g.DrawEllipse(pen, p0.X - radius, p0.Y - radius, 2 * radius, 2 * radius);
                        for (i = 0; i < 1; i++)
                        {
                            PointF[] transformed = Transform(radius, (angle + i * 90) * width, p0, points);
                            PointF[] p1 = new PointF[] { transformed[1], transformed[2], transformed[3], transformed[4] };
                            g.FillPolygon(brush, p1);
                            if (dot[i]) DrawLetter(g, transformed[0], font, s, i, angle);
                        }
                    }
                    break;
                // A needle: a centre line from (0,0.3) to (0,-0.3), a north diamond shaded on its
                // left half and a south diamond shaded on its right half, each outlined, then a
                // small hub.
                case 8: // NorthArrow8
                    {
                        const float m = 0.1f;
                        const float n = 0.094152f;
                        const float v = 0.284843f;
                        const float w = 0.3f;
                        const float z = 1.015157f;
                        PointF[] points = new PointF[] { top, north, new PointF(n, v), new PointF(0, w), new PointF(-n, v), new PointF(0, -w), new PointF(n, -z), new PointF(0, -1), new PointF(-n, -z) };
                        for (i = 0; i < 1; i++)
                        {
                            PointF[] transformed = Transform(radius, (angle + i * 90) * width, p0, points);
                            g.DrawLine(pen, transformed[3], transformed[5]);
                            PointF[] p1 = new PointF[] { transformed[1], transformed[2], transformed[3], transformed[4] };
                            g.FillPolygon(b, p1);
                            g.FillPolygon(brush, new PointF[] { transformed[1], transformed[3], transformed[4] });
                            g.DrawPolygon(pen, p1);
                            PointF[] p2 = new PointF[] { transformed[5], transformed[6], transformed[7], transformed[8] };
                            g.FillPolygon(b, p2);
                            g.FillPolygon(brush, new PointF[] { transformed[5], transformed[6], transformed[7] });
                            g.DrawPolygon(pen, p2);
                            if (dot[i]) DrawLetter(g, transformed[0], font, s, i, angle);
                        }
                        // The hub has a radius of 0.1 radius around p0, and the loop fills the
                        // quarters starting at 0 and 180 degrees with brush. These pie angles are
                        // fixed and not turned by angle.
                        g.FillEllipse(b, p0.X - m * radius, p0.Y - m * radius, 2 * m * radius, 2 * m * radius);
                        for (i = 0; i < 4; i++)
                            if (i % 2 == 0)
                                g.FillPie(brush, p0.X - m * radius, p0.Y - m * radius, 2 * m * radius, 2 * m * radius, i * 90, 90);
                        g.DrawEllipse(pen, p0.X - m * radius, p0.Y - m * radius, 2 * m * radius, 2 * m * radius);
                    }
                    break;
                // Two shapes filled with brush and no letter. With no loop, i is still 0, so both
                // rotate by angle only.
                case 9: // Talon
                    {
                        const float m = 0.144804f;
                        const float n = 0.166675f;
                        const float v = 0.266025f;
                        const float w = 0.065813f;
                        const float z = 0.245667f;
                        const float as1 = 0.866025f;
                        const float bs = 0.179841f;
                        const float cs = 0.366025f;
                        const float ds = 0.078978f;
                        PointF[] points = new PointF[] { new PointF(-n, -v), north, new PointF(n, -v), new PointF(w, -v), new PointF(0, 0.23387f), new PointF(-w, -v) };
                        PointF[] p1 = new PointF[] { new PointF(-z, -as1), new PointF(-bs, -cs), new PointF(-ds, -cs), new PointF(0.118474f, -0.666025f), new PointF(ds, -cs), new PointF(bs, -cs), new PointF(z, -as1), new PointF(m, -as1), new PointF(-0.09653f,-0.499351f), new PointF(-m, -as1) };
                        points = Transform(radius, (angle + i * 90) * width, p0, points);
                        p1 = Transform(radius, (angle + i * 90) * width, p0, p1);
                        g.FillPolygon(brush, points);
                        g.FillPolygon(brush, p1);
                    }
                    break;
                // The same pattern as style 9: a shaft polygon from north down to y=-1 and a
                // second polygon, both filled with brush, with no letter.
                case 10: // Battery
                    {
                        const float m = 0.440192f;
                        const float n = 0.581298f;
                        const float v = 0.021491f;
                        PointF[] points = new PointF[] { north, new PointF(0.15f,m), new PointF(0.05f, m), new PointF(0.05f, -1f), new PointF(-0.05f, -1f), new PointF(-0.05f,m), new PointF(-0.15f, m) };
                        PointF[] p1 = new PointF[] { new PointF(-0.25f, -n), new PointF(-0.25f, v), new PointF(-0.15f, v), new PointF(0.15f, -0.406954f), new PointF(0.15f,v), new PointF(0.25f, v), new PointF(0.25f, -n), new PointF(0.15f, -n), new PointF(-0.15f,-0.152854f), new PointF(-0.15f, -n) };
                        points = Transform(radius, (angle + i * 90) * width, p0, points);
                        p1 = Transform(radius, (angle + i * 90) * width, p0, p1);
                        g.FillPolygon(brush, points);
                        g.FillPolygon(brush, p1);
                    }
                    break;
                // A brush-filled chevron over a white circle centred 0.1 radius below p0, with a
                // horizontal line through the circle's centre and a white outlined polygon. The
                // circle and the line use plain offsets from p0 and are not turned by angle.
                case 11: // Battery2
                    {
                        const float m = 0.245667f;
                        const float n = 0.866025f;
                        const float v = 0.401395f;
                        const float w = 0.201395f;
                        PointF[] points = new PointF[] { north, new PointF(m,-n), new PointF(0, -0.57735f), new PointF(-m, -n) };
                        PointF[] p1 = new PointF[] { new PointF(-0.25f, -v), new PointF(-0.25f, w), new PointF(-0.15f, w), new PointF(0.15f, -0.22705f), new PointF(0.15f,w), new PointF(0.25f, w), new PointF(0.25f, -v), new PointF(0.15f, -v), new PointF(-0.15f, 0.02705f), new PointF(-0.15f, -v) };
                        points = Transform(radius, (angle + i * 90) * width, p0, points);
                        p1 = Transform(radius, (angle + i * 90) * width, p0, p1);
                        g.FillEllipse(b, p0.X - 0.5f * radius, p0.Y - 0.4f * radius, radius, radius);
                        g.DrawEllipse(pen, p0.X - 0.5f * radius, p0.Y - 0.4f * radius, radius, radius);
                        g.DrawLine(pen, p0.X - 0.5f * radius, p0.Y + 0.1f * radius, p0.X + 0.5f * radius, p0.Y + 0.1f * radius);
                        g.FillPolygon(brush, points);
                        g.FillPolygon(b, p1);
                        g.DrawPolygon(pen, p1);
                    }
                    break;
                case 12: // "Components"
                    {
                        // Drawn with pen only, as outlines, and with no letter.
                        const float m = 0.2943f;
                        const float n = 0.092841f;
                        const float v = 0.029273f;
                        const float w = 0.143394f;
                        const float z = 0.204788f;
                        const float as2 = 0.084045f;
                        const float bs = 0.545811f;
                        // Built from arcs and lines only; DrawArc's start angles are turned by
                        // angle, which is passed to Transform in radians like the other styles.
                        g.DrawArc(pen, Transform(radius, angle * width, p0, 0.1f, 0.5f, 0.1f), 180 - angle, 81);
                        // Subtracting angle keeps the arcs in step with the lines: GDI+ arc angles
                        // run clockwise on screen, while Transform turns points counter-clockwise
                        // by angle.
                        g.DrawArc(pen, Transform(radius, angle * width, p0, 1, 1, 1), 156 - angle, 24);
                        g.DrawLine(pen, Transform(radius, angle * width, p0, 0, 1), Transform(radius, angle * width, p0, 0, 0.25f));
                        g.DrawArc(pen, Transform(radius, angle * width, p0, -n, -v, m), -72 - angle, 109);
                        g.DrawLine(pen, Transform(radius, angle * width, p0, w, -z), Transform(radius, angle * width, p0, -w, z));
                        g.DrawArc(pen, Transform(radius, angle * width, p0, n, v, m), 108 - angle, 108);
                        g.DrawLine(pen, Transform(radius, angle * width, p0, 0, -0.25f), Transform(radius, angle * width, p0, 0, -1));
                        g.DrawArc(pen, Transform(radius, angle * width, p0, 0, -1.1f, 0.1f), 180 + 33 - angle, 57);
                        g.DrawLine(pen, Transform(radius, angle * width, p0, -as2, -bs - 0.5f), Transform(radius, angle * width, p0, -as2, -bs));
                        g.DrawArc(pen, Transform(radius, angle * width, p0, 0, -0.6f, 0.1f), 180 + 33 - angle, 57);
                    }
                    break;
                // Unknown codes leave the target untouched apart from the clip set above.
                default:
                    return;
                                      
            }
        }

        /// <summary>
        /// Rotate the points through an angle about an original points
        /// </summary>
        /// <param name="scale">scaling parameter</param>
        /// <param name="angle">in radians</param>
        /// <param name="p0">centre of rotation</param>
        /// <param name="points">original points</param>
        /// <returns>transformed points</returns>
        public static PointF[] Transform(float scale, float angle, PointF p0, PointF[] points)
        {
            // Rotates each point counter-clockwise by angle in y-up coordinates, scales it and
            // adds p0, flipping y because screen y grows downward. Example: scale 20, angle pi/2
            // and point (0,1) give x = p0.X - 20 and y = p0.Y, so north moves to the left. An
            // empty array gives an empty result.
            float s = (float)Math.Sin(angle);
            float c = (float)Math.Cos(angle);
            float x, y;
            int n = points.Length;
            PointF[] transformed = new PointF[n];
            
            for (int i = 0; i < n; i++)
            {
                x = p0.X + scale * (points[i].X * c - points[i].Y * s);
                y = p0.Y - scale * (points[i].X * s + points[i].Y * c);
                transformed[i] = new PointF(x, y);
            }
            return transformed;
        }

        /// <summary>
        /// Rotate the points through an angle about an original points
        /// </summary>
        /// <param name="scale">scaling parameter</param>
        /// <param name="angle">in radians</param>
        /// <param name="p0">centre of rotation</param>
        /// <param name="x">original x</param>
        /// <param name="y">original y</param>
        /// <returns>transformed point</returns>
        public static PointF Transform(float scale, float angle, PointF p0, float x, float y)
        {
            float s = (float)Math.Sin(angle);
            float c = (float)Math.Cos(angle);

            // The same mapping as the array overload, for a single point; style 12 uses it for
            // line end points.
            float x0 = p0.X + scale * (x * c - y * s);
            float y0 = p0.Y - scale * (x * s + y * c);
            
            return new PointF(x0, y0);
        }

        /// <summary>
        /// Returns the bounding square of a circle whose centre (x,y) is mapped like a point and
        /// whose radius is only scaled, since the circle itself needs no rotation. Example: scale
        /// 20, point (0,0) and radius 0.1 give a = 2 and the square (p0.X-2, p0.Y-2, 4, 4).
        /// </summary>
        public static RectangleF Transform(float scale, float angle, PointF p0, float x, float y, float radius)
        {
            float s = (float)Math.Sin(angle);
            float c = (float)Math.Cos(angle);

            float x0 = p0.X + scale * (x * c - y * s);
            float y0 = p0.Y - scale * (x * s + y * c);

            float a = scale * radius;

            return new RectangleF(x0 - a, y0 - a, 2 * a, 2 * a);
        }

        /// <summary>
        /// Draws character i of txt, always in black, centred on pos and turned by 360 - angle
        /// degrees. GDI+ rotates clockwise on screen, so this matches the counter-clockwise turn
        /// that Transform gives the shapes. ResetTransform returns g to identity rather than to any
        /// transform it had on entry; UpdateCompass passes a fresh bitmap Graphics.
        /// </summary>
        private static void DrawLetter(Graphics g, PointF pos, Font font, string txt, int i, float angle)
        {
            string s = txt.Substring(i, 1);
            g.TranslateTransform(pos.X, pos.Y);
            g.RotateTransform(360 - angle);
            SizeF size = g.MeasureString(s, font);
            g.DrawString(s, font, Brushes.Black, -size.Width / 2, -size.Height / 2);
            g.ResetTransform();
        }


        /// <summary>
        /// Rebuilds the bitmap at the new client size and repaints; this is skipped while hidden,
        /// as UpdateCompass itself is.
        /// </summary>
        void OnResize(object sender, EventArgs e)
        {
            if (Visible == false) return;
            UpdateCompass(ClientRectangle);
            Invalidate();
        }
        
        /// <summary>
        /// Every button first goes through StartChange with m_mode reset to 0; a right click also
        /// opens the style menu at the cursor.
        /// </summary>
        private void MouseDown_Handle(object sender, MouseEventArgs e)
        {
            m_mode = 0;
            StartChange(sender, e);
            if (e.Button == MouseButtons.Right)
            {
                m_menu.Show(this, e.Location);
            }    
        }

        /// <summary>
        /// Maps the menu Tag back to a style code (Tag 10 gives 9). This writes m_idx directly,
        /// bypassing Index's 0 to 8 limit, so all thirteen styles are reachable. It also
        /// invalidates, which Index does not.
        /// </summary>
        void ArrowStyle(object sender, EventArgs e)
        {
            int i = Convert.ToInt32(((MenuItem)sender).Tag);
            if (i > 0 && i <= 13)
            {
                m_idx = i - 1;
                UpdateCompass(ClientRectangle);
                Invalidate();
            }
        }


        /// <summary>
        /// While hidden, OnResize and UpdateCompass do nothing, so the bitmap is not rebuilt.
        /// </summary>
        void OnHide(object sender, EventArgs e)
        {
            Visible = false;
        }

        void Properties(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Activiate from Object List or Define Objects Menu");
        }
            
        /// <summary>
        /// Adds the extended style WS_EX_TRANSPARENT (0x20), so windows beneath this control paint
        /// before it.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        /// <summary>
        /// Empty, so no background is erased; OnPaint covers the area with the captured OpenGL
        /// image.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Writes the same keys as the IniFile overload, one key=value line each, under a [Section]
        /// header; ReadIniFile reads these keys back.
        /// </summary>
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            fo.WriteLine("[{0}]", Section);
            fo.WriteLine("Index={0}", m_idx);
            fo.WriteLine("Angle={0}", m_angle);
            fo.WriteLine("Left={0}", Left);
            fo.WriteLine("Top={0}", Top);
            fo.WriteLine("Visible={0}", Visible.ToString());
        }

        public override void WriteIniFile(IniFile fi, string Section, string Prefix = "")
        {
            fi.WriteInteger(Section, "Index", m_idx);
            // The stored angle is whatever UpdateCompass last took from the viewer, when one is
            // set.
            fi.WriteFloat(Section, "Angle", m_angle);
            fi.WriteFloat(Section, "Left", Left);
            fi.WriteFloat(Section, "Top", Top);
            fi.WriteBoolean(Section, "Visible", Visible);
        }

        /// <summary>
        /// Defaults are style 0, angle 0, position 0,0 and visible. Index is not range-checked
        /// here, so a stored 9 to 12 restores those styles and any value outside 0 to 12 draws
        /// nothing. The bitmap is rebuilt last, after Visible is set, and a hidden control skips
        /// the rebuild. Any viewer angle then replaces the angle just read.
        /// </summary>
        public override void ReadIniFile(IniFile fi, string Section, string Prefix = "")
        {
            m_idx = fi.ReadInteger(Section, "Index", 0);
            m_angle = (float)fi.ReadFloat(Section, "Angle", 0.0);
            Left = fi.ReadInteger(Section, "Left", 0);
            Top = fi.ReadInteger(Section, "Top", 0);
            Visible = fi.ReadBoolean(Section, "Visible", true);
            UpdateCompass(ClientRectangle);
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Font, brush, pen and bitmap belong to this control and are released only when
            // disposing is true. The bitmap may still be null if UpdateCompass never completed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                m_font.Dispose();
                m_brush.Dispose();
                m_pen.Dispose();
                if (m_bitmap != null) m_bitmap.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NorthArrow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NorthArrow";
            this.Size = new System.Drawing.Size(50, 50);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
