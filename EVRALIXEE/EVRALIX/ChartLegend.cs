/*
 * Measures and paints a chart legend made of a title, a subtitle shown only for Curve and LOG
 * charts, and one entry per series that is both Visible and ShowLegend, laid out in columns.
 * UpdateSize measures text on a throwaway 1x1 bitmap and stores the cell size, row count, width
 * and height in fields, in m_rect and in the control's Size. Draw calls UpdateSize first, then
 * paints the background, border and title, and hands the entries to DrawSeries, which fills the
 * columns top to bottom. For PRF charts no title or entries are measured or drawn. Settings can be
 * copied from another legend with SetProperties and saved and loaded as key=value lines in two key
 * layouts.
 */
namespace EVRALIX;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;

[Serializable]
public class ChartLegend : EvralixControl
{
    /// <summary>
    /// Assigning a new title re-measures, because the title's text width and TextHeight feed the
    /// legend's width and height.
    /// </summary>
    public ChartTitle Title
    {
        get => m_title;

        set
        {
            m_title = value;
            UpdateSize();
        }
    }

    public ChartTitle SubTitle
    {
        get => m_subtitle;

        set
        {
            m_subtitle = value;
            UpdateSize();
        }
    }

    /// <summary>
    /// Only stored here; neither UpdateSize nor Draw reads it, so changing it does not move or
    /// resize the legend.
    /// </summary>
    public DockStyle Type
    {
        get => m_type;
        set => m_type = value;
    }

    /// <summary>
    /// Used only by a normal Draw; reverse drawing always uses white text. It has no effect on
    /// size.
    /// </summary>
    public Color TextColor
    {
        get => m_textcolor;

        set => m_textcolor = value;
    }

    public Color BgColor
    {
        get => m_bgcolor;

        set => m_bgcolor = value;
    }

    public Font Font
    {
        get => m_font;

        set
        {
            m_font = value;
            UpdateSize();
        }
    }

    /// <summary>
    /// The setter keeps the caller's Pen object itself, and Draw changes that Pen's Color for the
    /// length of a reverse draw. A Width of 0 turns the border off.
    /// </summary>
    public Pen Border
    {
        get => m_border;

        set => m_border = value;
    }

    /// <summary>
    /// Length of the sample line in front of each entry. It is added once per column to the
    /// legend's width.
    /// </summary>
    public float LineLength
    {
        get => m_line_length;

        set
        {
            m_line_length = value;
            UpdateSize();
        }
    }

    /// <summary>
    /// Values below 1 are raised to 1 by the next UpdateSize that runs while the legend is visible.
    /// </summary>
    public int ColumnCount
    {
        get => m_colcnt;

        set
        {
            m_colcnt = value;
            UpdateSize();
        }
    }

    /// <summary>
    /// Value from the last UpdateSize. It is ceil(entries / columns) and can be 0 when no entry
    /// qualifies.
    /// </summary>
    public int RowCount => m_rowcnt;

    /// <summary>
    /// A hidden legend reports 0 without measuring. Otherwise each read re-runs the full
    /// measurement, so the value follows the current series list.
    /// </summary>
    public virtual float Width
    {
        get
        {
            if (!m_visible)
            {
                return 0;
            }

            UpdateSize();

            return m_width;
        }
    }

    public float Height
    {
        get
        {
            if (!m_visible)
            {
                return 0;
            }

            UpdateSize();

            return m_height;
        }
    }

    /// <summary>
    /// Changing visibility does not resize. While hidden, UpdateSize returns at once, so the stored
    /// sizes keep their last visible values.
    /// </summary>
    public bool Visible
    {
        get => m_visible;

        set => m_visible = value;
    }

    /// <summary>
    /// When visible, UpdateSize overwrites the Width and Height of the assigned rectangle, so in
    /// effect only its position is kept.
    /// </summary>
    public RectangleF Rect
    {
        get => m_rect;

        set
        {
            m_rect = value;
            UpdateSize();
        }
    }

    /// <summary>
    /// Unlike Font, this setter also invalidates the control so that it repaints.
    /// </summary>
    public Font HeaderFont
    {
        get => m_fontHeader;

        set
        {
            m_fontHeader = value;
            UpdateSize();
            Invalidate();
        }
    }

    public Font TimeFont
    {
        get => m_fontTime;

        set
        {
            m_fontTime = value;
            UpdateSize();
            Invalidate();
        }
    }

    public Font TextFont
    {
        get => m_fontText;

        set
        {
            m_fontText = value;
            UpdateSize();
            Invalidate();
        }
    }

    /// <summary>
    /// Supplies ChartType and the Series list that UpdateSize and DrawSeries both walk.
    /// </summary>
    public BeltaVia Parent;

    protected ChartTitle m_title;
    protected ChartTitle m_subtitle;
    private DockStyle m_type;

    protected bool m_visible;
    /// <summary>
    /// Results of UpdateSize. SetProperties and the ini readers also write them, and the next
    /// visible UpdateSize replaces them.
    /// </summary>
    public float m_width, m_height;
    /// <summary>
    /// m_textheight is the tallest series title. m_textwidth is the widest of the title, subtitle
    /// and series titles, and every entry cell uses it.
    /// </summary>
    public float m_textheight, m_textwidth;
    protected RectangleF m_rect;
    /// <summary>
    /// Number of entries counted by the last UpdateSize.
    /// </summary>
    protected int m_seriescnt;
    private Color m_textcolor = Color.Black;
    private Pen m_border = new Pen(Color.Black, 1);
    private Color m_bgcolor = Color.White;
    private int m_prfcnt;
    private DataPoint m_Pos = new DataPoint(100, 100);

    private Font m_fontHeader = new Font(StringConstants.FontName, 10);
    private Font m_fontTime = new Font(StringConstants.FontName, 10);
    protected Font m_fontText = new Font(StringConstants.FontName, 10);
    public Font m_font = new Font(StringConstants.FontName, 10, FontStyle.Regular);
    public int m_colcnt = 1;
    public int m_rowcnt = 1;
    public float m_line_length = 50;
    // distance between text and symbol
    public float m_gap = 2;
    /// <summary>
    /// Outer margin, and also the space between two columns.
    /// </summary>
    public float m_padding = 8;

    /// <summary>
    /// Turns off both anchor flags and builds a bold 12pt "Legend" title and a bold 10pt "Time"
    /// subtitle. The location is truncated to whole pixels.
    /// </summary>
    public ChartLegend(BeltaVia parent, PointF location, DockStyle dock)
    {
        Parent = parent;
        m_top_anchor = false;
        m_left_anchor = false;
        m_title = new ChartTitle(parent, dock, true, "Legend");
        m_title.Font = new Font(StringConstants.FontName, 12, FontStyle.Bold, GraphicsUnit.Point);
        m_subtitle = new ChartTitle(parent, dock, true, "Time");
        m_subtitle.Font = new Font(StringConstants.FontName, 10, FontStyle.Bold, GraphicsUnit.Point);

        Left = (int)location.X;
        Top = (int)location.Y;
        m_visible = true;
        m_type = dock;
    }

    public virtual void UpdateSize()
    {
        if (!Visible)
        {
            return;
        }

        // A 1x1 bitmap supplies a Graphics only for measuring text before any paint surface
        // exists. The bitmap is disposed together with the Graphics.
        using (Bitmap measureBitmap = new Bitmap(1, 1))
        using (Graphics graphics = Graphics.FromImage(measureBitmap))
        {
            m_textwidth = 0;
            m_textheight = 0;
            m_seriescnt = 0;
            m_height = 0;
            m_width = 0;

            // Without this clamp, a column count of zero would cause a division by zero in the row
            // count below.
            if (m_colcnt < 1)
            {
                m_colcnt = 1;
            }

            // For PRF charts nothing is measured, so the size comes only from padding and the
            // per-column line length and gap.
            if (Parent.ChartType != (int)BeltaVia.ChartTypes.PRF)
            {
                SizeF FontSize = graphics.MeasureString(m_title.Text, m_title.Font);

                if (m_textwidth < FontSize.Width)
                {
                    m_textwidth = FontSize.Width;
                }

                m_height += m_title.TextHeight + m_gap;

                if (Parent.ChartType == (int)BeltaVia.ChartTypes.Curve ||
                    Parent.ChartType == (int)BeltaVia.ChartTypes.LOG)
                {
                    FontSize = graphics.MeasureString(m_subtitle.Text, m_subtitle.Font);

                    if (m_textwidth < FontSize.Width)
                    {
                        m_textwidth = FontSize.Width;
                    }

                    m_height += m_subtitle.TextHeight;
                }

                // Uses the same Visible and ShowLegend filter as DrawSeries, so the counted rows
                // match the painted entries.
                foreach (ChartSeries series in Parent.Series)
                {
                    if (series.Visible && series.ShowLegend)
                    {
                        FontSize = graphics.MeasureString(series.Title, m_font);

                        if (m_textheight < FontSize.Height)
                        {
                            m_textheight = FontSize.Height;
                        }

                        if (m_textwidth < FontSize.Width)
                        {
                            m_textwidth = FontSize.Width;
                        }

                        m_seriescnt++;
                    }
                }
            }

            // Ceiling division: 5 entries in 2 columns gives (5+1)/2 = 3 rows, and 4 entries gives
            // (4+1)/2 = 2.
            m_rowcnt = (m_seriescnt + (m_colcnt - 1)) / m_colcnt;

            m_height += m_rowcnt * (m_textheight + m_gap) + m_padding;
            m_width = (m_colcnt * (m_textwidth + m_line_length + m_gap)) + (((m_colcnt - 1) * m_padding) + m_padding);

            m_rect.Height = m_height;
            m_rect.Width = m_width;

            // The control's Size truncates the float width and height to whole pixels.
            Size = new Size((int)m_width, (int)m_height);
        }
    }

    /// <summary>
    /// All four edges are inclusive, and the test uses m_rect rather than the control's own bounds.
    /// </summary>
    public bool IsInside(Point point)
    {
        return point.X >= m_rect.Left && point.X <= m_rect.Right && point.Y >= m_rect.Top && point.Y <= m_rect.Bottom;
    }

    /// <summary>
    /// Replaces the whole rectangle. The next visible UpdateSize overwrites its Width and Height
    /// again.
    /// </summary>
    public void SetBounds(float x1, float y1, float x2, float y2)
    {
        m_rect = Utilities.RectangleF(x1, y1, x2, y2);
    }

    /// <summary>
    /// Re-measures before painting so that m_rect matches the current series. The text brush is
    /// created here, passed to DrawSeries and disposed at the end.
    /// </summary>
    public void Draw(Graphics g, bool reverse)
    {
        if (!Visible)
        {
            return;
        }

        if (Parent == null || !m_visible)
        {
            return;
        }

        UpdateSize();
        Brush brush;
        // In reverse mode the background is not filled and the text brush becomes white. The
        // border is drawn white and its stored colour is restored afterwards, so a later normal
        // draw keeps the stored colours.
        if (!reverse)
        {
            brush = new SolidBrush(m_textcolor);
            using (Brush bgBrush = new SolidBrush(m_bgcolor))
            {
                g.FillRectangle(bgBrush, m_rect);
            }
        }
        else
        {
            brush = new SolidBrush(Color.White);
        }

        Color borderColor = m_border.Color;
        if (reverse)
        {
            m_border.Color = Color.White;
        }

        if (m_border.Width != 0)
        {
            g.DrawRectangle(m_border, m_rect.Left, m_rect.Top, m_rect.Width, m_rect.Height);
        }

        if (reverse)
        {
            m_border.Color = borderColor;
        }

        // The title is inset by a quarter of the padding, and its box is exactly TextHeight tall.
        m_title.SetBounds(m_rect.Left + (m_padding / 4),
            m_rect.Top + (m_padding / 4),
            m_rect.Right + (m_padding / 4),
            m_rect.Top + (m_padding / 4) + m_title.TextHeight);

        // When no entry was counted m_rowcnt is 0, and DrawSeries divides by it, so it is raised
        // to 1 here.
        if (m_rowcnt < 1)
        {
            m_rowcnt = 1;
        }

        // For PRF charts only the background and border are painted.
        if (Parent.ChartType != (int)BeltaVia.ChartTypes.PRF)
        {
            m_title.Draw(g, reverse);

            DrawSeries(g, reverse, brush);
        }

        brush.Dispose();
    }

    /// <summary>
    /// Entries fill column by column: index i goes to column i / rows and row i % rows. With 3
    /// rows, index 4 lands in column 1, row 1, at x = left + 8 + 1*(width + 8) when padding is 8.
    /// </summary>
    private void DrawSeries(Graphics g, bool reverse, Brush brush)
    {
        int index = 0;
        float width = m_textwidth + m_gap + m_line_length;
        float text_height = m_textheight;
        float y = 0;
        float text_gap = 2;
        // The first entry row starts below the top padding, the title height and one gap.
        float firstitem = m_rect.Top + m_padding + m_title.TextHeight + m_gap;

        if (Parent.ChartType == (int)BeltaVia.ChartTypes.Curve ||
            Parent.ChartType == (int)BeltaVia.ChartTypes.LOG)
        {
            m_subtitle.SetBounds(m_rect.Left + m_padding, firstitem - m_padding / 2,
                m_rect.Right + m_padding / 4, firstitem - m_padding / 2 + m_subtitle.TextHeight);
            m_subtitle.Draw(g, reverse);

            // The subtitle pushes all entries down by its height plus one gap.
            firstitem += m_subtitle.TextHeight + m_gap;
        }

        foreach (ChartSeries series in Parent.Series)
        {
            if (!series.Visible || !series.ShowLegend)
            {
                continue;
            }

            int column = index / m_rowcnt;
            int row = index % m_rowcnt;

            float x = m_rect.Left + m_padding + column * (width + m_padding);

            // The measured height of each title is used to center that entry's line and symbols
            // vertically on its text.
            SizeF font_size = g.MeasureString(series.Title, m_font);

            // The first row of each column resets y. Later rows step down by the shared text
            // height plus the gap.
            if (row == 0)
            {
                y = firstitem - m_padding / 2;
            }
            else
            {
                y += text_height + m_gap;
            }

            // The sample segment starts one gap to the left of x and spans the line length plus
            // the gap. The title text begins 2 pixels past the segment's end.
            float line_start = x - m_gap;
            float line_end = line_start + m_line_length + m_gap;

            g.DrawString(series.Title, m_font, brush, line_end + text_gap, y);

            // With symbols, each end is pulled in by half the symbol size, and the symbols are
            // then drawn one gap outside the shortened ends.
            if (series.ShowSymbol)
            {
                line_start += series.Symbol.Size / 2f;
                line_end -= series.Symbol.Size / 2f;
            }

            if (series.ShowLine)
            {
                g.DrawLine(series.LineStyle, line_start, y + font_size.Height / 2, line_end - m_gap, y + font_size.Height / 2);
            }

            if (series.ShowSymbol)
            {
                series.Symbol.DrawGDI(g, line_start - m_gap, y + font_size.Height / 2);
                series.Symbol.DrawGDI(g, line_end + m_gap, y + font_size.Height / 2);
            }

            index++;
        }
    }

    /// <summary>
    /// Shorthand for a normal, non-reverse draw.
    /// </summary>
    public void Draw(Graphics g)
    {
        if (!Visible)
        {
            return;
        }

        Draw(g, false);
    }

    /// <summary>
    /// Reading legend.Height and legend.Width makes the source legend re-measure when it is
    /// visible. The Border pen and Font objects are shared with the source rather than copied. The
    /// row count is recomputed by the next UpdateSize.
    /// </summary>
    public void SetProperties(ChartLegend legend, bool islayout = true, bool updateText = false)
    {
        m_height = legend.Height;
        m_width = legend.Width;
        m_border = legend.Border;
        m_colcnt = legend.ColumnCount;
        m_line_length = legend.LineLength;
        m_bgcolor = legend.BgColor;
        m_textcolor = legend.TextColor;
        m_font = legend.Font;
        m_visible = legend.Visible;
        m_gap = legend.m_gap;

        Location = legend.Location;

        m_title.SetProperties(legend.Title, islayout, updateText);
        m_subtitle.SetProperties(legend.SubTitle, islayout, updateText);
    }

    /// <summary>
    /// Writes the stored width and height as they are, without re-measuring. Every key is prefixed
    /// with the given prefix and a dot.
    /// </summary>
    public void WriteIniFile(StreamWriter fo, string prefix)
    {
        // for charts
        fo.WriteLine(prefix + ".Height={0}", m_height);
        fo.WriteLine(prefix + ".Width={0}", m_width);
        m_title.WriteIniFile(fo, prefix + ".Title");
        IniFile.WritePen(fo, prefix + ".Border", m_border);
        fo.WriteLine(prefix + ".ColCount={0}", m_colcnt);
        fo.WriteLine(prefix + ".LineLength={0}", m_line_length);
        IniFile.WriteColor(fo, prefix + ".BGColor={0}", m_bgcolor);
        IniFile.WriteColor(fo, prefix + ".TextColor={0}", m_textcolor);
        IniFile.WriteFont(fo, prefix + ".Font", m_font);
        fo.WriteLine(prefix + ".Visible={0}", m_visible);
        fo.WriteLine(prefix + ".Gap={0}", m_gap);
        fo.WriteLine(prefix + ".LocationX={0}", Location.X);
        fo.WriteLine(prefix + ".LocationY={0}", Location.Y);
    }

    /// <summary>
    /// write legend 1.1 informat\ion
    /// </summary>
    /// <param name="fo"></param>
    public void WriteIniFile11(StreamWriter fo)
    {
        // for charts
        fo.WriteLine("Height={0}", m_height);
        fo.WriteLine("Width={0}", m_width);
        m_title.WriteIniFile(fo, "Title");
        IniFile.WritePen(fo, "Border", m_border);
        fo.WriteLine("ColCount={0}", m_colcnt);
        fo.WriteLine("LineLength={0}", m_line_length);
        IniFile.WriteColor(fo, "BGColor={0}", m_bgcolor);
        IniFile.WriteColor(fo, "TextColor={0}", m_textcolor);
        IniFile.WriteFont(fo, "Font", m_font);
        fo.WriteLine("Visible={0}", m_visible);
        fo.WriteLine("Gap={0}", m_gap);
        fo.WriteLine("LocationX={0}", Location.X);
        fo.WriteLine("LocationY={0}", Location.Y);
    }

    /// <summary>
    /// read legend information for charts 1.0
    /// </summary>
    /// <param name="fi"></param>
    /// <param name="section"></param>
    /// <param name="prefix"></param>
    /// <param name="LoadData"></param>
    public void ReadIniFile(IniFile fi, string section, string prefix, bool LoadData = false)
    {
        m_visible = Convert.ToBoolean(fi.ReadBoolean(section, prefix + ".Visible", false));
        m_title.ReadIniFile(fi, section, prefix + ".Title", LoadData);

        m_border = fi.ReadPen(section, prefix + ".Border", null);

        m_colcnt = fi.ReadInteger(section, prefix + ".ColCount", 1);
        m_height = (float)fi.ReadFloat(section, prefix + ".Height", 20);
        m_line_length = (float)fi.ReadFloat(section, prefix + ".LineLength", 50);
        m_rowcnt = fi.ReadInteger(section, prefix + ".RowCnt", 2);
        m_width = (float)fi.ReadFloat(section, prefix + ".Width", 20);
        int x = fi.ReadInteger(section, prefix + ".LocationX", 20); // load and respect saved position
        int y = fi.ReadInteger(section, prefix + ".LocationY", 20); // load and respect saved position
        Location = new Point(x, y); // override default with saved location
        m_bgcolor = fi.ReadColor(section, prefix + ".BGColor", "ffffffff");
        m_textcolor = fi.ReadColor(section, prefix + ".TextColor", "ff000000");
        m_font = fi.ReadFont(section, prefix + ".Font");
        m_gap = (float)fi.ReadFloat(section, prefix + ".Gap", 2);
    }

    /// <summary>
    /// read legend information for charts 1.1
    /// </summary>
    /// <param name="fi"></param>
    /// <param name="section"></param>
    /// <param name="prefix"></param>
    /// <param name="LoadData"></param>
    public void ReadIniFile11(IniFile fi, string section, string prefix, bool LoadData = false)
    {
        // Format 1.1 keeps the legend in its own section, named the parent section, a dot, and the
        // prefix.
        string newSection = section + "." + prefix;
        var columnDictionary = new Dictionary<string, string>();

        // An empty or absent section only hides the legend; all other settings keep their current
        // values.
        if (fi.ReadSection(newSection).Count > 0)
        {
            m_visible = Convert.ToBoolean(fi.ReadBoolean(newSection, "Visible", false));
            m_title.ReadIniFile(fi, newSection, "Title", LoadData);

            m_border = fi.ReadPen(newSection, "Border", null);

            m_colcnt = fi.ReadInteger(newSection, "ColCount", 1);
            m_height = (float)fi.ReadFloat(newSection, "Height", 20);
            m_line_length = (float)fi.ReadFloat(newSection, "LineLength", 50);
            m_rowcnt = fi.ReadInteger(newSection, "RowCnt", 2);
            m_width = (float)fi.ReadFloat(newSection, "Width", 20);
            int x = fi.ReadInteger(newSection, "LocationX", 20); // load and respect saved position
            int y = fi.ReadInteger(newSection, "LocationY", 20); // load and respect saved position
            Location = new Point(x, y); // override default with saved location
            m_bgcolor = fi.ReadColor(newSection, "BGColor", "ffffffff");
            m_textcolor = fi.ReadColor(newSection, "TextColor", "ff000000");
            m_font = fi.ReadFont(newSection, "Font");
            m_gap = (float)fi.ReadFloat(newSection, "Gap", 2);
            return;
        }
        else
        {
            m_visible = false;
        }
    }

    /// <summary>
    /// Returns the title text, so a legend shows as its caption in lists and when debugging.
    /// </summary>
    public override string ToString()
    {
        return Title.Text;
    }
}
