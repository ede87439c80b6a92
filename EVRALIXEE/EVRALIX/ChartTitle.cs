/*
 * Keeps a chart title's text, font, colours, dock side and bounding box, and draws the text
 * centred in that box. TextWidth and TextHeight measure the text and cache its size, and Draw
 * centres with that cached size, so layout should read them before Draw. Titles docked left or
 * right are drawn turned, so their measured width and height are swapped. Settings are copied from
 * another title, or saved and loaded in prefixed or per-section ini-style keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace EVRALIX
{
	[Serializable]
	public class  ChartTitle
	{
		BeltaVia	m_parent = null;
		string		m_text;
		/// <summary>
		/// Size from the last TextWidth or TextHeight read; Draw centres the text with it.
		/// </summary>
		SizeF		m_text_size;
		RectangleF	m_rect;
		DockStyle	m_dock;
		bool		m_visible;
        Font m_font = null;
		/// <summary>
		/// When set, Draw fills the bounds with BgColor before drawing the text.
		/// </summary>
		public bool IsFillBgColor = false;

		public bool ShowFrame = false;
  
        public Color Color { get; set; }

        public Color BgColor { get; set; }

        public String Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
            }
        }

        public Font Font { get { return m_font; } set { m_font = value; } }

        public DockStyle Dock { get { return m_dock; } set { m_dock = value; } }

		/// <summary>
		/// Returns 0 when neither ShowFrame nor Visible is set. For Left and Right docks the text
		/// is drawn turned, so its height is returned as the width. Example: text measuring 80 by
		/// 14 gives 14 here and 80 from TextHeight.
		/// </summary>
		public float TextWidth
		{
			get
			{ 
				if (!ShowFrame && !m_visible)
					return 0;

				m_text_size = Utilities.GetTextSize(m_text, m_font);

				if(m_dock == DockStyle.Left || m_dock == DockStyle.Right)
					return m_text_size.Height;
				else
					return  m_text_size.Width;
			}
		}

        public float TextHeight
        {
            get
            {
                if (!ShowFrame && !m_visible)
                    return 0;

                m_text_size = Utilities.GetTextSize(m_text, m_font);

                if (m_dock == DockStyle.Left || m_dock == DockStyle.Right)
                    return m_text_size.Width;
                else
                    return m_text_size.Height;
            }    
        }

		public RectangleF BoundingBox	
		{ 
			get{return m_rect;} 
			set
			{
				m_rect = value;
			}
		}

		public bool Visible {get{return m_visible;} set{m_visible = value;}}

        /// <summary>
        /// Starts with a 10-point bold font, black text and a transparent background.
        /// </summary>
        public ChartTitle(BeltaVia parent, DockStyle dock, bool isVisible, string text)
		{
			m_parent = parent;
			m_dock = dock;
            m_font = new Font(StringConstants.FontName, 10.0f, FontStyle.Bold, GraphicsUnit.Point);

            Color = Color.Black;
            BgColor = Color.Transparent;

			m_visible = isVisible;
			Text = text;
		}

        /// <summary>
        /// Copies dock, font, colours, visibility and text; the font is a new instance, so the two
        /// titles do not share one.
        /// </summary>
        public void GetTitle(ChartTitle title)
        {
            m_dock = title.Dock;
            m_font = new Font(title.Font.Name, title.Font.Size, title.Font.Style, GraphicsUnit.Point);

            Color = title.Color;
            BgColor = title.BgColor;

            m_visible = title.Visible;
            Text = title.Text;
        }

        public void SetBounds(float x1, float y1, float x2, float y2)
        {
            m_rect = Utilities.RectangleF(x1, y1, x2, y2);
        }

        /// <summary>
        /// Inclusive on all four edges of the bounds.
        /// </summary>
        public bool IsInside(Point point)
		{
			return (point.X >= m_rect.Left && point.X <= m_rect.Right && point.Y >= m_rect.Top && point.Y <= m_rect.Bottom);
		}

		public void Draw(Graphics g, bool reverse)
		{			
			if( m_parent == null || !m_visible )
				return;

            // The saved state is restored at the end so the translate and rotate do not reach
            // later drawing.
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
    
            if (IsFillBgColor)
            {
                using (SolidBrush brush = new SolidBrush(BgColor))
                    g.FillRectangle(brush, m_rect);
            }
             

            if (m_dock == DockStyle.Left || m_dock == DockStyle.Right)
            {

                // For side docks the origin moves to the box centre and turns 270 degrees, so the
                // text is drawn centred on the origin and reads from bottom to top.
                g.TranslateTransform(m_rect.X + m_rect.Width / 2, m_rect.Y + m_rect.Height / 2);
                g.RotateTransform(270.0f);

                // reverse draws the text in BgColor instead of Color.
                if (reverse)
                {

                    using (SolidBrush brush = new SolidBrush(BgColor))
                        g.DrawString(Text, Font, brush, -m_text_size.Width / 2, -m_text_size.Height / 2);

                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(Color))
                        g.DrawString(Text, Font, brush, -m_text_size.Width / 2, -m_text_size.Height / 2);
                }
            }
            else
            {
                // Example: a box at X 0 and 200 wide with text 80 wide draws the text at X 60.
                if (reverse)
                {
                    using (SolidBrush brush = new SolidBrush(BgColor))
                        g.DrawString(Text, Font, brush, m_rect.X + (m_rect.Width - m_text_size.Width) / 2,
                            m_rect.Y + (m_rect.Height - m_text_size.Height) / 2);
                }
                else
                    using (SolidBrush brush = new SolidBrush(Color))
                        g.DrawString(Text, Font, brush, m_rect.X + (m_rect.Width - m_text_size.Width) / 2,
                            m_rect.Y + (m_rect.Height - m_text_size.Height) / 2);
            }

            g.Restore(state);
		}

        public void Draw(Graphics g)
		{
            Draw(g, false);
		}

        public void Draw(Graphics g, float x, float y, float w, float h)
        {
            // Turns a corner and a size into the two corners SetBounds expects.
            SetBounds(x, y, x + w, y + h);
            Draw(g);
        }

        public void WriteIniFile(StreamWriter fo, string prefix)
        {
            fo.WriteLine(prefix + ".Text={0}", m_text);
            // Type holds the dock side as its integer enum value.
            fo.WriteLine(prefix + ".Type={0}", (int)m_dock);
            fo.WriteLine(prefix + ".Visible={0}", m_visible);
            fo.WriteLine(prefix + ".ShowFrame={0}", ShowFrame);

            IniFile.WriteColor(fo, prefix + ".Color={0}", Color);
            IniFile.WriteColor(fo, prefix + ".BgColor={0}", BgColor);
            IniFile.WriteFont(fo, prefix + ".Font", m_font);
        }

        public void WriteIniFile11(StreamWriter fo)
        {
            fo.WriteLine("Text={0}", m_text);
            fo.WriteLine("Type={0}", (int)m_dock);

            fo.WriteLine("Visible={0}", m_visible);
            fo.WriteLine("ShowFrame={0}", ShowFrame);

            IniFile.WriteColor(fo, "Color={0}", Color);
            IniFile.WriteColor(fo, "BgColor={0}", BgColor);
            IniFile.WriteFont(fo, "Font", m_font);
        }

        /// <summary>
        /// A null title is ignored. Text is copied only with updateText, and dock and visibility
        /// only with isOpt; frame, colours, font and the fill flag are always copied.
        /// </summary>
        public void SetProperties(ChartTitle title, bool isOpt = true, bool updateText = false)
        {
            if (title == null)
                return;

            if (updateText)
                m_text = title.Text;

            if (isOpt)
            {
                m_dock = title.m_dock;
                m_visible = title.Visible;
            }

            ShowFrame = title.ShowFrame;

            Color = title.Color;
            BgColor = title.BgColor;

            m_font = new Font(title.Font.Name, title.Font.Size, title.Font.Style, GraphicsUnit.Point);

            IsFillBgColor = title.IsFillBgColor;

        }

        public void ReadIniFile(IniFile fi, string section, string prefix, bool loadTitle = false)
        {
            // Text and dock are read only with loadTitle; a missing dock defaults to None.
            if (loadTitle)
            {
                m_text = fi.ReadString(section, prefix + ".Text", "");
                m_dock = (DockStyle)fi.ReadInteger(section, prefix + ".Type", (int)DockStyle.None);
            }

            m_visible = fi.ReadBoolean(section, prefix + ".Visible", false);
            ShowFrame = fi.ReadBoolean(section, prefix + ".ShowFrame", false);

            Color = fi.ReadColor(section, prefix + ".Color", "ff000000");
            BgColor = fi.ReadColor(section, prefix + ".BgColor", "ff000000");
            m_font = fi.ReadFont(section, prefix + ".Font");
        }

        public void ReadIniFile11(IniFile fi, string section, string prefix, bool loadTitle = false)
        {
            string tsec = section + "." + prefix;

            // An empty section returns before any field changes.
            if (fi.ReadSection(tsec).Count <= 0)
                return;

            if (loadTitle)
            {
                m_text = fi.ReadString(tsec, "Text", "");
                m_dock = (DockStyle)fi.ReadInteger(tsec, "Type", (int)DockStyle.None);
            }

            m_visible = fi.ReadBoolean(tsec, "Visible", false);
            ShowFrame = fi.ReadBoolean(tsec, "ShowFrame", false);

            Color = fi.ReadColor(tsec, "Color", "ff000000");
            BgColor = fi.ReadColor(tsec, "BgColor", "ff000000");
            m_font = fi.ReadFont(tsec, "Font");
        }
	}
}
