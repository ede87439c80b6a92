/*
 * Holds a text annotation that is drawn as a box over a chart's plot area, along with its colours,
 * font and position. Draw refreshes the parent's primary axes, builds a value transformation and a
 * bounds strip from the plot rectangle, pulls the box back inside that rectangle, and paints the
 * optional background, the outline and the text. Settings are saved and loaded in two ini layouts:
 * keys with a dotted prefix, or plain keys in a section of their own. SetProperties copies
 * appearance and position from another comment.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;

namespace EVRALIX
{
    //--------------------------------------------------
    [Serializable]
    public class Comments
    {
        /// <summary>
        /// Default font, used until ReadIniFile, ReadIniFile11, SetProperties or the Font setter
        /// replaces it.
        /// </summary>
        private Font m_font = new Font(StringConstants.FontName, 10, FontStyle.Regular);
        private RectangleF m_rect;
        private Transformation m_trans = new Transformation();
        private BeltaVia m_parent;
        private DataPoint m_begin;
        private DataPoint m_end;
        /// <summary>
        /// Min and Max, 0 to 1 by default, are the value range that SetLine maps onto the line's
        /// coordinates.
        /// </summary>
        private float m_pmin;
        private float m_pmax = 1.0F;

        /// <summary>
        /// Cached in the constructor and fetched again from the parent on every visible Draw.
        /// </summary>
        ChartAxis m_xaxis;
        ChartAxis m_yaxis;

        public bool Visible { get; set; }
        public string Title = "Noname";
        public string Text = "None";

        /// <summary>
        /// Text color
        /// </summary>
        public Color TextColor = Color.Black;

        /// <summary>
        /// Background color
        /// </summary>
        public Color BgColor = Color.White;

        public bool FillBG = true;
        public Font Font { get { return m_font; } set { m_font = value; } }
        public float Min { get { return m_pmin; } set { m_pmin = value; } }
        public float Max { get { return m_pmax; } set { m_pmax = value; } }

        public PointF Location;
        public SizeF Size;

        /// <summary>
        /// The box starts at the top-left corner of the parent's legend, and Draw later clamps that
        /// position into the plot area.
        /// </summary>
        public Comments(BeltaVia parent)
        {
            Location = new PointF(parent.Legend.Left, parent.Legend.Top);
            m_parent = parent;

            if (m_parent != null)
            {
                m_xaxis = m_parent.PrimaryXAxis();
                m_yaxis = m_parent.PrimaryYAxis();
            }
        }

        //-------------------------------------------------
        public SizeF GetSize(Graphics g)
        {
            string[] lines = Text.Split('\n');
            float mx = 0;
            float my = 0;

            foreach (var item in lines)
            {
                SizeF tm = g.MeasureString(item, m_font);
                if (mx < tm.Width) mx = tm.Width;
                my += tm.Height + 4;
            }
            return new SizeF(mx, my);
        }

        //-------------------------------------------------
        public void SetBounds(float x1, float y1, float x2, float y2)
        {
            m_rect = Utilities.RectangleF(x1, y1, x2, y2);
        }

        //------------------------------------------------
        public void SetLine(DataPoint begin, DataPoint end)
        {
            m_begin = begin;
            m_end = end;

            // Equal Y values mean a horizontal line, so Min..Max is mapped onto the X coordinates,
            // otherwise onto the Y coordinates, and the current transformation Type is kept.
            if (m_begin.Y == m_end.Y)
            {
                m_trans = new Transformation(m_trans.Type, m_pmin, m_pmax, m_end.X, m_begin.X);
            }
            else
            {
                m_trans = new Transformation(m_trans.Type, m_pmin, m_pmax, m_end.Y, m_begin.Y);
            }
        }

        public void Draw(Graphics g, RectangleF r)
        {
            if (Visible)
            {
                // Refreshed here so the cached axes follow any change the parent made since
                // construction.
                m_xaxis = m_parent.PrimaryXAxis();
                m_yaxis = m_parent.PrimaryYAxis();

                // The line runs up the plot's left edge, so its Y values differ unless r has zero
                // height; for Top 10 and Bottom 110 the transformation gets 10 as the end and 110
                // as the begin coordinate.
                SetLine(new DataPoint(r.Left, r.Bottom), new DataPoint(r.Left, r.Top));
                // The bounds are the strip to the left of the plot area, as wide as the parent's
                // left axis.
                SetBounds(r.Left - m_parent.LeftAxis.Width, r.Bottom, r.Left, r.Top);

                // Each coordinate is checked alone; with r.Left 40 and Location.X 5, X becomes 40
                // while Y is left alone if it is already inside.
                if (Location.X < r.Left || Location.X > r.Right) Location.X = r.Left;
                if (Location.Y < r.Top || Location.Y > r.Bottom) Location.Y = r.Top;

                // Measures the whole Text in one call, not line by line as GetSize does.
                Size = g.MeasureString(Text, m_font);
                Brush brush = new SolidBrush(Color.White);

                if (FillBG)
                {
                    RectangleF rect2 = new RectangleF(Location.X, Location.Y, Size.Width, Size.Height);
                    brush.Dispose();
                    brush = new SolidBrush(BgColor);
                    g.FillRectangle(brush, rect2);
                }
                // The outline is drawn whether or not the background is filled.
                using (Pen pen = new Pen(Color.Black, 0.01f))
                    g.DrawRectangle(pen, Location.X, Location.Y, Size.Width, Size.Height);

                brush.Dispose();
                brush = new SolidBrush(TextColor);
                // The text is offset by 1 so it sits just inside the outline.
                g.DrawString(Text, m_font, brush, Location.X + 1.0F, Location.Y + 1.0F);
                brush.Dispose();
            }
        }

        public override string ToString()
        {
            return Title;
        }

        //-------------------------------------------------------------
        // ini reader/writer
        //-------------------------------------------------------------

        public void WriteIniFile(StreamWriter fo, string prefix)
        {
            // Each key is the prefix joined with a dot to a fixed name, and ReadIniFile reads back
            // the same names.
            IniFile.WriteColor(fo, prefix + ".Textcolor={0}", TextColor);
            fo.WriteLine(prefix + ".Visible={0}", Visible);
            IniFile.WriteColor(fo, prefix + ".Bgcolor={0}", BgColor);
            IniFile.WriteFont(fo, prefix + ".Font", m_font);
            fo.WriteLine(prefix + ".useBGTitle={0}", FillBG);
            fo.WriteLine(prefix + ".CommentLocX={0}", Location.X);
            fo.WriteLine(prefix + ".CommentLocY={0}", Location.Y);
        }

        /// <summary>
        /// A missing key falls back to a fixed default, so a comment with no saved data loads as
        /// hidden with black text and background.
        /// </summary>
        public void ReadIniFile(IniFile fi, string section, string prefix)
        {
            Visible = fi.ReadBoolean(section, prefix + ".Visible", false);
            TextColor = fi.ReadColor(section, prefix + ".Textcolor", "ff000000");
            BgColor = fi.ReadColor(section, prefix + ".Bgcolor", "ff000000");
            // The font is read without a default value here.
            m_font = fi.ReadFont(section, prefix + ".Font");
            FillBG = fi.ReadBoolean(section, prefix + ".useBGTitle", false);

            // If a saved coordinate is missing, the current Location value is kept.
            Location = new PointF(
                (float)fi.ReadFloat(section, prefix + ".CommentLocX", Location.X),
                (float)fi.ReadFloat(section, prefix + ".CommentLocY", Location.Y));
        }

        /// <summary>
        /// Writes the same values as WriteIniFile, but with bare keys, which ReadIniFile11 looks up
        /// inside the section named section + "." + prefix.
        /// </summary>
        public void WriteIniFile11(StreamWriter fo)
        {
            IniFile.WriteColor(fo, "Textcolor={0}", TextColor);
            fo.WriteLine("Visible={0}", Visible);
            IniFile.WriteColor(fo, "Bgcolor={0}", BgColor);
            IniFile.WriteFont(fo, "Font", m_font);
            fo.WriteLine("useBGTitle={0}", FillBG);
            fo.WriteLine("CommentLocX={0}", Location.X);
            fo.WriteLine("CommentLocY={0}", Location.Y);
        }

        public void ReadIniFile11(IniFile fi, string section, string prefix)
        {
            string newSection = section + "." + prefix;

            // If that section is empty or missing, every field keeps its current value.
            if (fi.ReadSection(newSection).Count > 0)
            {
                Visible = fi.ReadBoolean(newSection, "Visible", false);
                TextColor = fi.ReadColor(newSection, "Textcolor", "ff000000");
                BgColor = fi.ReadColor(newSection, "Bgcolor", "ff000000");
                m_font = fi.ReadFont(newSection, "Font");
                FillBG = fi.ReadBoolean(newSection, "useBGTitle", false);

                Location = new PointF(
                    (float)fi.ReadFloat(newSection, "CommentLocX", Location.X),
                    (float)fi.ReadFloat(newSection, "CommentLocY", Location.Y));
            }
        }

        /// <summary>
        /// Copies visibility, colours, font, background flag and Location; Title, Text, Min and Max
        /// stay as they are, and the same Font instance ends up shared by both objects.
        /// </summary>
        public void SetProperties(Comments comment)
        {
            Visible = comment.Visible;
            TextColor = comment.TextColor;
            BgColor = comment.BgColor;
            m_font = comment.Font;
            FillBG = comment.FillBG;
            Location = comment.Location;
        }
    }
}
