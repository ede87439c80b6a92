/*
 * Holds a movable, multi-line text annotation: the text is split into lines, and the pixel size of
 * the block is cached. That cache is recomputed whenever Text, Style or Gap is set through its
 * property. Draw uses the cached size and the style's alignments to place each line around an
 * anchor point. DrawTick emits a short OpenGL segment through Position, and IsPointInBounds
 * hit-tests against either a polygon or a square around Position. The label can be saved to and
 * loaded from INI data under a prefix, along with its style and symbols.
 */
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace EVRALIX
{
    [Serializable]
    public class TextLabel
    {
        /// <summary>
        /// One entry per line of Text; it is rebuilt whenever Text is set.
        /// </summary>
        protected List<string> m_lines;
        protected LabelStyle m_style;        
        /// <summary>
        /// Padding placed above the first line, after each line, and on each side horizontally.
        /// </summary>
        protected float m_gap;
        protected float m_angle;
        /// <summary>
        /// Cached result of UpdateSize; it goes stale if the style is changed in place rather than
        /// through Style.
        /// </summary>
        protected SizeF m_size;

        public int ID;
        public object Parent;
        public bool Visible;
        public Point3D Position;
        public PointF Offset;
        /// <summary>
        /// Polygon used first by IsPointInBounds; null skips the polygon test.
        /// </summary>
        public List<Point3D> Bounds;
        /// <summary>
        /// Taken as radians by DrawTick, since Math.Sin and Math.Cos use radians.
        /// </summary>
        public float Angle { get { return m_angle; } set { m_angle = value; } }
        public bool ShowSymbol;
        public SymbolObject Symbol;
        public MarkerSettings MarkerSymbol;

        public string Text
        { get { return String.Join(Uti.B2Dec(225), m_lines); } set { m_lines.Clear(); m_lines.AddRange(value.Split('\n')); UpdateSize(); } }
        public LabelStyle Style { get { return m_style; } set { m_style = value; UpdateSize(); } }
        public SizeF Size { get { return m_size; }}
        public float Gap { get { return m_gap; } set { m_gap = value; UpdateSize(); } }
        public TextLabel()
        {
            m_lines = new List<string>();
            m_gap = 2;
            m_size = new SizeF(0F, 0F);
            Visible = true;
            Symbol = new SymbolObject();

            m_style = new LabelStyle();
        }
        public TextLabel(double x, double y, double z, string text)
            : this()
        {
            this.Text = text;
            this.Position = new Point3D(x, y, z);
        }
        /// <summary>
        /// Initialises the fields directly instead of chaining to this(), and sets the style before
        /// Text so the first size measurement uses this style's font.
        /// </summary>
        public TextLabel(Point3D pt, string text, LabelStyle style)
        {
            m_lines = new List<string>();
            m_gap = 2;
            m_size = new SizeF(0F, 0F);
            Visible = true;
            Symbol = new SymbolObject();

            m_style = style != null ? style : new LabelStyle();

            this.Text = text;
            this.Position = pt;
        }
        public TextLabel(string text, double x, double y, double z, int id, float angle = 0)
            : this()
        {
            ID = id;
            Position = new Point3D(x, y, z);
            Text = text;
            Angle = angle;
        }
        public void ToggleVisibility()
        {
            Visible = !Visible;
        }
        public void FlipHorizontalAlignment()
        {
            // Left and Right are swapped with each other, and Center is left as it is.
            if (m_style != null) { m_style.HAlign = m_style.HAlign == HorizontalAlignment.Left ? HorizontalAlignment.Right : (m_style.HAlign == HorizontalAlignment.Right ? HorizontalAlignment.Left : m_style.HAlign); }
        }
        public void FlipVerticalAlignment()
        {
            // System.Windows.Forms.VisualStyles.VerticalAlignment has Top 0, Center 1 and Bottom
            // 2, so 2 minus the value swaps Top and Bottom and leaves Center alone.
            if (m_style != null) { m_style.VAlign = (VerticalAlignment)(2 - (int)m_style.VAlign); }
        }
        /// <summary>
        /// With layout true, only the angle, style, gap, offset, symbols, visibility and parent are
        /// taken from lbl; false also takes ID, position, text and a deep copy of Bounds.
        /// </summary>
        public void UpdateProperties(TextLabel lbl, bool layout = true)
        {
            if (!layout)
            {
                ID = lbl.ID;
                Position = new Point3D(lbl.Position.X, lbl.Position.Y, lbl.Position.Z);
                Text = lbl.Text;
                Bounds = DeepCopyByExpressionTrees.DeepClone<List<Point3D>>(lbl.Bounds);
            }
            Angle = lbl.Angle;
            // Assigning through Style and Gap runs UpdateSize after each of them.
            Style = lbl.Style.GetStyle();
            Gap = lbl.Gap;
            Offset = new PointF(lbl.Offset.X, lbl.Offset.Y);
            ShowSymbol = lbl.ShowSymbol;
            MarkerSymbol = lbl.MarkerSymbol;
            Symbol = lbl.Symbol;
            Visible = lbl.Visible;
            Parent = lbl.Parent;
        }

        private void UpdateSize()
        {
            float width = 0.0F;
            float height = m_gap;
            using (Image img = new Bitmap(1, 1))
            {
                // The using has no braces, so its scope is the foreach below, and the Graphics is
                // disposed after the last line is measured.
                using (Graphics g = Graphics.FromImage(img))

                foreach (string line in m_lines)
                {
                    SizeF sz = g.MeasureString(line, m_style.Font);
                    height += sz.Height + m_gap;

                    if (width < sz.Width) { width = sz.Width; }
                }
            }

            m_size = new SizeF(width + (2 * m_gap), height);
        }
        public void Draw(Graphics g, PointF pt)
        {
            int n = m_lines.Count;
            if (n < 1) { return; }

            Brush brush = new SolidBrush(m_style.TextColor);
            float x = pt.X, y = pt.Y;
            // Each line gets an equal slot of the height without the outer gaps: (46-4)/2 = 21 in
            // the example above.
            float hHeight = (m_size.Height - (2 * m_gap)) / n;
            // Bottom makes pt the bottom edge of the block, Center makes it the middle, and Top
            // leaves pt as the top edge.
            if (m_style.VAlign == VerticalAlignment.Bottom) { y -= m_size.Height; }
            else if (m_style.VAlign == VerticalAlignment.Center) { y -= m_size.Height / 2; }

            for (int i = 0; i < n; i++)
            {
                SizeF lblSz = g.MeasureString(m_lines[i], m_style.Font);

                // Left keeps x at pt.X; the gap is added at draw time in every case.
                if (m_style.HAlign == HorizontalAlignment.Right) { x = pt.X - lblSz.Width; }
                else if (m_style.HAlign == HorizontalAlignment.Center) { x = pt.X - lblSz.Width / 2; }

                g.DrawString(m_lines[i], m_style.Font, brush, x + m_gap, y + m_gap + (i + 0.5F) * hHeight - 0.5F * lblSz.Height);
            }
            brush.Dispose();
        }
        /// <summary>
        /// Emits only two vertices, so the caller must be inside a GL.Begin/GL.End line primitive.
        /// The segment is 2*length long and centred on Position; Angle 0 gives a vertical tick from
        /// y+length to y-length.
        /// </summary>
        public void DrawTick(double length)
        {
            GL.Vertex2(Position.X - length * Math.Sin(Angle), Position.Y + length * Math.Cos(Angle));
            GL.Vertex2(Position.X + length * Math.Sin(Angle), Position.Y - length * Math.Cos(Angle));
        }
        /// <summary>
        /// The fallback is a square of half-side tolerance around Position; Z is ignored.
        /// </summary>
        public bool IsPointInBounds(Point3D point, float tolerance)
        {
            if (Bounds != null && PointInPolygon.CrossingsTest(point, Bounds)) { return true; }

            if (Math.Abs(point.X - Position.X) <= tolerance && Math.Abs(point.Y - Position.Y) <= tolerance) { return true; }

            return false;
        }
        /// <summary>
        /// Identity is the ID alone, matching GetHashCode, so two labels with equal IDs are equal
        /// whatever their text.
        /// </summary>
        public bool Equals(TextLabel obj)
        {
            if (obj == null || obj == default(TextLabel)) { return false; }

            return this.ID.Equals(obj.ID);
        }
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        public override string ToString()
        {
            return Text;
        }
        /// <summary>
        /// Each key string is passed to WriteLine as a composite format string with the value as
        /// its argument. A non-empty prefix gets the B2Dec(223) separator appended once.
        /// </summary>
        public void WriteIniFile(StreamWriter fo, string section, string prefix)
        {
            if (!String.IsNullOrEmpty(prefix) && !prefix.EndsWith(Uti.B2Dec(223))) { prefix += Uti.B2Dec(223); }

            fo.WriteLine(prefix + Uti.B2Dec(222), Text);
            fo.WriteLine(prefix + Uti.B2Dec(221), Visible);
            fo.WriteLine(prefix + Uti.B2Dec(220), ShowSymbol);

            IniWriter.WritePoint3D(fo, prefix + Uti.B2Dec(219), Position);
            IniWriter.WritePointF(fo, prefix + Uti.B2Dec(218), Offset);
            fo.WriteLine(prefix + Uti.B2Dec(217), m_angle);

            if (m_style != null) { m_style.WriteIniFile(fo, section, prefix + Uti.B2Dec(216)); }
            if (Symbol != null) { Symbol.WriteIniFile(fo, section, prefix + Uti.B2Dec(212)); }
            // Only the marker's Symbol is written, under its own sub-prefix.
            if (MarkerSymbol != null) { MarkerSymbol.Symbol.WriteIniFile(fo, section, prefix + Uti.B2Dec(215)); }
        }

        public void WriteIniFile(IniFile fi, string section, string prefix)
        {
            if (!String.IsNullOrEmpty(prefix) && !prefix.EndsWith(Uti.B2Dec(223))) { prefix += Uti.B2Dec(223); }

            fi.WriteString(section, prefix + Uti.B2Dec(211), Text);
            fi.WriteBoolean(section, prefix + Uti.B2Dec(210), Visible);
            fi.WriteBoolean(section, prefix + Uti.B2Dec(209), ShowSymbol);

            fi.WritePoint3D(section, prefix + Uti.B2Dec(219), Position);
            fi.WritePointF(section, prefix + Uti.B2Dec(218), Offset);
            fi.WriteFloat(section, prefix + Uti.B2Dec(208), Angle);

            if (Style != null) { Style.WriteIniFile(fi, section, prefix + Uti.B2Dec(216)); }
            if (Symbol != null) { Symbol.WriteIniFile(fi, section, prefix + Uti.B2Dec(212)); }
            if (MarkerSymbol != null && MarkerSymbol.Symbol != null) { MarkerSymbol.Symbol.WriteIniFile(fi, section, prefix + Uti.B2Dec(215)); }
        }

        /// <summary>
        /// Missing keys fall back to the given defaults: Visible and ShowSymbol to true and the
        /// angle to 0. Text is set before the style is read, so its measured size uses the font
        /// held before this call.
        /// </summary>
        public void ReadIniFile(IniFile fi, string section, string prefix)
        {
            if (!String.IsNullOrEmpty(prefix) && !prefix.EndsWith(Uti.B2Dec(223))) { prefix += Uti.B2Dec(223); }

            Text = fi.ReadString(section, prefix + Uti.B2Dec(211), Uti.B2Dec(213));
            Visible = fi.ReadBoolean(section, prefix + Uti.B2Dec(210), true);
            ShowSymbol = fi.ReadBoolean(section, prefix + Uti.B2Dec(209), true);

            Position = fi.ReadPoint3D(section, prefix + Uti.B2Dec(219), string.Empty);
            Offset = fi.ReadPointF(section, prefix + Uti.B2Dec(218), string.Empty);
            m_angle = (float)fi.ReadFloat(section, prefix + Uti.B2Dec(208), 0);

            // The existing style and symbol objects are reused and filled in place, so UpdateSize
            // is not triggered here.
            m_style = m_style != null ? m_style : new LabelStyle(); m_style.ReadIniFile(fi, section, prefix + Uti.B2Dec(216));
            Symbol = Symbol != null ? Symbol : new SymbolObject(); Symbol.ReadIniFile(fi, section, prefix + Uti.B2Dec(212));

            MarkerSymbol = MarkerSymbol != null ? MarkerSymbol : new MarkerSettings();
            // The marker's Symbol is always replaced by a newly read object, even when a
            // MarkerSettings already existed.
            SymbolObject symbol = new SymbolObject(); symbol.ReadIniFile(fi, section, prefix + Uti.B2Dec(215));
            MarkerSymbol.Symbol = symbol;
        }
    }
}
