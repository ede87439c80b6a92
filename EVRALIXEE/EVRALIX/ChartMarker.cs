/*
 * Draws a chart marker: a straight line at a fixed data Value across the plot area, an optional
 * symbol placed along that line by percentage, and an optional title next to the symbol. It also
 * saves and loads its settings as INI-style text in three key layouts. The constructor takes the
 * parent's primary axes to set the initial range. Draw fetches the axes again on every call,
 * refreshes the range, works out screen positions and records the title and symbol rectangles.
 * IsInsideTitle and IsInsideSymbol test points against those rectangles, so they only reflect the
 * most recent Draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX {
  [Serializable]
  public class ChartMarker {
    private Font m_font = new Font(StringConstants.FontName, 10.0f, FontStyle.Regular);
    private SymbolObject m_symbol = new SymbolObject(SymbolStyle.xFilledCircle, Color.Red);
    private Pen m_border = new Pen(Color.Black, 1);
    private Pen m_line = new Pen(Color.Black, 1);
    private Transformation m_trans = new Transformation();

    /// <summary>
    /// Set by SetBounds during Draw and spans from the left edge of the left axis to the left edge
    /// of the plot.
    /// </summary>
    private RectangleF m_rect;
    private BeltaVia m_parent;
    private DataPoint m_begin;
    private DataPoint m_end;
    /// <summary>
    /// Together with m_pmax, this is the value range handed to Transformation; it stays 0..1 when
    /// there is no parent or no usable axis.
    /// </summary>
    private double m_pmin;
    private double m_pmax = 1;
    /// <summary>
    /// Hit-test rectangles filled in by Draw; before the first Draw both are empty at the origin,
    /// so the inclusive tests only match the point (0,0).
    /// </summary>
    private RectangleF m_rectTitle;
    private RectangleF m_rectSymbol;

    protected bool m_visible = true;
    protected bool m_horizontal = true;
    protected bool m_showline = true;
    protected bool m_showsymbol = true;
    protected bool m_showtitle = true;

    public string Title = "Noname";
    public Pen MarkLine = new Pen(Color.Black, 2);
    public Color Textcolor = Color.Black;
    public Color Bgcolor = Color.White;
    public bool useBGTitle;
    public object Selection;
    public int HAlign;

    private ChartAxis m_xaxis;
    private ChartAxis m_yaxis;

    public bool Visible {
      get { return m_visible; }
      set { m_visible = value; }
    }

    /// <summary>
    /// Data coordinate of the marker line, read on the y axis when Horizontal and on the x axis
    /// otherwise.
    /// </summary>
    public double Value {
      get; set;
    }

    public bool Horizontal {
      get { return m_horizontal; }
      set { m_horizontal = value; }
    }

    public Font Font {
      get { return m_font; }
      set { m_font = value; }

    }

    public Pen LineStyle {
      get { return m_line; }
      set { m_line = value; }
    }

    public SymbolObject Symbol {
      get { return m_symbol; }
      set { m_symbol = value; }
    }

    /// <summary>
    /// Position of the symbol along the line, as a percentage of the other axis's range (0 at its
    /// minimum, 100 at its maximum).
    /// </summary>
    public double SymbolLoc {
      get; set;
    }

    public bool ShowLine {
      get { return m_showline; }
      set { m_showline = value; }
    }

    public bool ShowSymbol {
      get { return m_showsymbol; }
      set { m_showsymbol = value; }
    }

    public bool ShowTitle {
      get { return m_showtitle; }
      set { m_showtitle = value; }
    }

    public double Min {
      get { return m_pmin; }
      set { m_pmin = value; }
    }

    public double Max {
      get { return m_pmax; }
      set { m_pmax = value; }
    }

    /// <summary>
    /// A null parent leaves the axes unset and the range at 0..1, and Draw uses the parent without
    /// a check, so such a marker must not be drawn.
    /// </summary>
    public ChartMarker(BeltaVia parent) {
      m_parent = parent;
      
      if (m_parent == null) {
        return;
      }

      m_xaxis = m_parent.PrimaryXAxis();
      m_yaxis = m_parent.PrimaryYAxis();

      // Horizontal is still true at this point, so the y-axis range is used unless the y axis is
      // null, in which case the x axis is tried.
      if (this.Horizontal && m_yaxis != null) {
        m_pmin = m_yaxis.MinVal;
        m_pmax = m_yaxis.MaxVal;
      } else if (m_xaxis != null) {
        m_pmin = m_xaxis.MinVal;
        m_pmax = m_xaxis.MaxVal;
      }
    }

    public void SetBounds(float x1, float y1, float x2, float y2) {
      m_rect = Utilities.RectangleF(x1, y1, x2, y2);
    }

    /// <summary>
    /// A segment with equal Y on both ends is treated as horizontal and maps the value range onto
    /// its X span; any other segment uses its Y span, passed end first, then begin.
    /// </summary>
    public void SetLine(DataPoint begin, DataPoint end) {
      m_begin = begin;
      m_end = end;
      if (m_begin.Y == m_end.Y) {
        m_trans = new Transformation(m_trans.Type, m_pmin, m_pmax, m_end.X, (double)m_begin.X);
      }
      else {
        m_trans = new Transformation(m_trans.Type, m_pmin, m_pmax, (double)m_end.Y, (double)m_begin.Y);
      }
    }

    public void Draw(Graphics g, RectangleF r) {
      if (!this.Visible) {
        return;
      }

      // Axes are fetched again on each draw so a marker follows axis changes on the parent.
      m_xaxis = m_parent.PrimaryXAxis();
      m_yaxis = m_parent.PrimaryYAxis();

      double x = 0, y = 0;

      // In horizontal mode the roles of the locals swap: x holds the y-axis Value and y holds the
      // position along the x axis, which is why the DataPoint calls below pass (y, x).
      if (Horizontal) {
        x = Value;
        // Example: x axis 0..200 with SymbolLoc 25 gives 0 + 25*200/100 = 50, and the result is
        // then clamped into 0..200.
        y = m_xaxis.MinVal + SymbolLoc * (m_xaxis.MaxVal - m_xaxis.MinVal) / 100.0;

        if (!double.IsNaN(y)) {
          y = Math.Max(y, m_xaxis.MinVal);
          y = Math.Min(y, m_xaxis.MaxVal);
        } else {
          // A NaN position, such as one coming from a NaN axis limit, falls back to a fixed 0.5
          // rather than a clamped value.
          y = 0.5;
        }
      } else {
        y = Value;
        x = m_yaxis.MinVal + SymbolLoc * (m_yaxis.MaxVal - m_yaxis.MinVal) / 100.0;

        if (!double.IsNaN(x)) {
          x = Math.Max(x, m_yaxis.MinVal);
          x = Math.Min(x, m_yaxis.MaxVal);
        } else {
          x = 0.5;
        }
      }
      
      if (this.Horizontal) {
        m_pmin = m_yaxis.MinVal;
        m_pmax = m_yaxis.MaxVal;
      }
      else {
        m_pmin = m_xaxis.MinVal;
        m_pmax = m_xaxis.MaxVal;
      }

      // The pixel span is the left edge from bottom to top of the plot rectangle r, so SetLine
      // always takes its vertical branch unless r has zero height.
      SetLine(new DataPoint(r.Left, r.Bottom), new DataPoint(r.Left, r.Top));
      SetBounds(r.Left - m_parent.LeftAxis.Width, r.Bottom, r.Left, r.Top);

      float x11 = 0;
      float y11 = 0;
      List<PointF> p = new List<PointF>();

      if (ShowLine) {
        if (Horizontal) {
          // Horizontal marker: Value is run through the y axis transform to get one pixel row, and
          // the line is drawn across the full width of r.
          y11 = m_yaxis.Transformation.Forward(x);
          p.Add(new PointF(r.Left, y11));
          p.Add(new PointF(r.Right, y11));
        }
        else {
          x11 = m_xaxis.Transformation.Forward(y);
          p.Add(new PointF(x11, r.Top));
          p.Add(new PointF(x11, r.Bottom));
        }
        g.DrawLines(LineStyle, p.ToArray());
      }

      if (ShowSymbol) {
        p.Clear();
        if (Horizontal) {
          p.Add(m_parent.ScreenCoords(m_xaxis, m_yaxis, new DataPoint(y, x)));
        } else {
          p.Add(m_parent.ScreenCoords(m_xaxis, m_yaxis, new DataPoint(y, x)));
        }
        // The hit-test rectangle starts at the symbol's draw point and extends Size pixels to the
        // right and down.
        m_rectSymbol = new RectangleF(p[0].X, p[0].Y, m_symbol.Size, m_symbol.Size);
        using (Pen symPen = new Pen(m_symbol.Outline.Color, 1))
        using (SolidBrush symBrush = new SolidBrush(m_symbol.FillColor)) {
          SymbolShape.DrawShape(g, symPen,
                symBrush, (int)m_symbol.Style,
                p[0].X, p[0].Y, m_symbol.Size);
        }
      }

      // The title brush starts white and is swapped for the background colour or the text colour
      // as needed; each replaced brush is disposed first.
      if (ShowTitle) {
        SizeF s = g.MeasureString(Title, m_font);
        Brush b = new SolidBrush(Color.White);
        p.Clear();
        if (Horizontal) {
          p.Add(m_parent.ScreenCoords(m_xaxis, m_yaxis, new DataPoint(y, (float)x)));
        } else {
          p.Add(m_parent.ScreenCoords(m_xaxis, m_yaxis, new DataPoint(y, x)));
        }

        float xx, yy;
        xx = p[0].X;
        yy = p[0].Y;
        PointF o = m_parent.ScreenCoords(m_xaxis, m_yaxis, new DataPoint((float)m_xaxis.MinVal, y));

        // Vertical titles are drawn rotated, so their box is s.Height wide and s.Width tall and
        // sits above the symbol; HAlign 0 puts it left of the line, 2 puts it right by the line
        // width, and any other value centres it on the line.
        if (!Horizontal) {
          if (HAlign == 0) {
            xx = p[0].X - s.Height;
            yy = p[0].Y - m_symbol.Size / 2 - s.Width;
          } else if (HAlign == 2) {
            xx = (p[0].X + m_line.Width);
            yy = p[0].Y - m_symbol.Size / 2 - s.Width;
          } else {
            xx = p[0].X - s.Height / 2;
            yy = p[0].Y - m_symbol.Size / 2 - s.Width;
          }
          m_rectTitle = new RectangleF(xx, yy,
            s.Height, s.Width);
        } else {
          // Horizontal titles start half a symbol to the right; HAlign 0 puts the text above the
          // line, 2 below it by the line width, and any other value centres it vertically.
          xx = p[0].X + m_symbol.Size / 2;
          if (HAlign == 0) {
            yy = p[0].Y - s.Height;
          } else if (HAlign == 2) {
            yy = p[0].Y + m_line.Width;
          } else {
            yy = p[0].Y - s.Height / 2;
          }
          m_rectTitle = new RectangleF(xx, yy, s.Width, s.Height);
        }

        if (useBGTitle) {
          b.Dispose();
          b = new SolidBrush(Bgcolor);
          g.FillRectangle(b, m_rectTitle);
        } else {
          // Without a background box the text is nudged 2 pixels left and down; the horizontal
          // branch below recomputes xx and yy, so the nudge only applies to vertical titles.
          xx += -2;
          yy += 2;
        }

        b.Dispose();
        b = new SolidBrush(Textcolor);

        if (Horizontal) {
          xx = p[0].X + m_symbol.Size / 2;
          if (HAlign==0) {
            yy = p[0].Y - s.Height;
          } else if (HAlign == 2) {
            yy = p[0].Y + m_line.Width;
          } else {
            yy = p[0].Y - s.Height / 2;
          }

          g.DrawString(Title, m_font, b, xx, yy);
        }
        else {
          // Moving the origin to the bottom of the title box and rotating by 270 degrees makes the
          // text read upward from that corner. ResetTransform then sets g to identity, so a
          // transform the caller set before Draw is not restored.
          g.TranslateTransform(xx, yy + s.Width);
          g.RotateTransform(270);
          SizeF s1 = g.MeasureString(Title, m_font);
          g.DrawString(Title, m_font, b, 0, 0);
          g.ResetTransform();
        }
        b.Dispose();

      }
    }

    /// <summary>
    /// Edges count as inside; the rectangle is the one stored by the last Draw with ShowTitle on.
    /// </summary>
    public bool IsInsideTitle(Point point) {
      return (point.X >= m_rectTitle.Left
        && point.X <= m_rectTitle.Right
        && point.Y >= m_rectTitle.Top
        && point.Y <= m_rectTitle.Bottom);
    }

    public bool IsInsideSymbol(Point point) {
      return (point.X >= m_rectSymbol.Left
        && point.X <= m_rectSymbol.Right
        && point.Y >= m_rectSymbol.Top
        && point.Y <= m_rectSymbol.Bottom);
    }

    public override string ToString() {
      return Title;
    }

    /// <summary>
    /// Keys are written as prefix.Name so that several markers can share one section; ReadIniFile
    /// reads the same names back. The title flag goes under HideTitle and is read back from that
    /// key, so a round trip keeps its value.
    /// </summary>
    public void WriteIniFile(StreamWriter fo, string prefix) {
      fo.WriteLine(prefix + ".Title={0}", this.Title);
      IniFile.WriteColor(fo, prefix + ".Textcolor={0}", Textcolor);
      fo.WriteLine(prefix + ".Visible={0}", this.Visible);
      fo.WriteLine(prefix + ".ShowLine={0}", this.m_showline);
      fo.WriteLine(prefix + ".ShowSymbol={0}", this.m_showsymbol);
      fo.WriteLine(prefix + ".HideTitle={0}", this.m_showtitle);
      fo.WriteLine(prefix + ".Horizontal={0}", this.Horizontal);
      fo.WriteLine(prefix + ".HAlign={0}", this.HAlign);
      fo.WriteLine(prefix + ".Value={0}", this.Value);
      IniFile.WriteColor(fo, prefix + ".Bgcolor={0}", Bgcolor);
      IniFile.WriteFont(fo, prefix + ".Font", Font);
      fo.WriteLine(prefix + ".useBGTitle={0}", this.useBGTitle);
      IniFile.WriteSymbol(fo, prefix + ".Symbol", m_symbol);
      fo.WriteLine(prefix + ".SymbolLoc={0}", this.SymbolLoc);
      IniFile.WritePen(fo, prefix + ".LineStyle", m_line);
    }

    /// <summary>
    /// Writes unprefixed keys for a section of its own, matching what ReadIniFile11 expects in
    /// section "section.prefix".
    /// </summary>
    public void WriteIniFile11(StreamWriter fo) {
      fo.WriteLine("Title={0}", this.Title);
      IniFile.WriteColor(fo, "Textcolor={0}", Textcolor);
      fo.WriteLine("Visible={0}", this.Visible);
      fo.WriteLine("ShowLine={0}", this.m_showline);
      fo.WriteLine("ShowSymbol={0}", this.m_showsymbol);
      fo.WriteLine("HideTitle={0}", this.m_showtitle);
      fo.WriteLine("Horizontal={0}", this.Horizontal);
      fo.WriteLine("HAlign={0}", this.HAlign);
      fo.WriteLine("Value={0}", this.Value);
      IniFile.WriteColor(fo, "Bgcolor={0}", Bgcolor);
      IniFile.WriteFont(fo, "Font", Font);
      fo.WriteLine("useBGTitle={0}", this.useBGTitle);
      IniFile.WriteSymbol(fo, "Symbol", m_symbol);
      fo.WriteLine("SymbolLoc={0}", this.SymbolLoc);
      IniFile.WritePen(fo, "LineStyle", m_line);
    }

    /// <summary>
    /// Missing boolean keys default to false, so a marker with missing keys loads invisible. Value
    /// and SymbolLoc pass through float, which narrows their precision, and a missing SymbolLoc
    /// keeps its current value.
    /// </summary>
    public void ReadIniFile(IniFile fi, string section, string prefix) {
      Title = fi.ReadString(section, prefix + ".Title", "NoName");
      Visible = fi.ReadBoolean(section, prefix + ".Visible", false);
      m_showline = fi.ReadBoolean(section, prefix + ".ShowLine", false);
      m_showsymbol = fi.ReadBoolean(section, prefix + ".ShowSymbol", false);
      m_showtitle = fi.ReadBoolean(section, prefix + ".HideTitle", false);
      Horizontal = fi.ReadBoolean(section, prefix + ".Horizontal", false);
      HAlign = fi.ReadInteger(section, prefix + ".HAlign", 0);
      Value = (float)fi.ReadFloat(section, prefix + ".Value", 0.0f);
      Textcolor = fi.ReadColor(section, prefix + ".Textcolor", "ff000000");
      Bgcolor = fi.ReadColor(section, prefix + ".Bgcolor", "ff000000");
      Font = fi.ReadFont(section, prefix + ".Font");
      useBGTitle = fi.ReadBoolean(section, prefix + ".useBGTitle", false);
      SymbolLoc = (float)fi.ReadFloat(section, prefix + ".SymbolLoc", this.SymbolLoc);
      m_line = fi.ReadPen(section, prefix + ".LineStyle", null);
      m_symbol = fi.ReadSymbol(section, prefix + ".Symbol");
    }

    public void ReadIniFile11(IniFile fi, string section, string prefix) {
      // For example, section "Chart" with prefix "M1" reads the section "Chart.M1".
      string sectionName = section + "." + prefix;
      Dictionary<string, string> sect = new Dictionary<string, string>();

      sect = fi.ReadSection(sectionName);
      // An empty or missing section only hides the marker; all other settings keep their current
      // values.
      if (sect.Count > 0) {
        Title = fi.ReadString(sectionName, "Title", "NoName");
        Visible = fi.ReadBoolean(sectionName, "Visible", false);
        m_showline = fi.ReadBoolean(sectionName, "ShowLine", false);
        m_showsymbol = fi.ReadBoolean(sectionName, "ShowSymbol", false);
        m_showtitle = fi.ReadBoolean(sectionName, "HideTitle", false);
        Horizontal = fi.ReadBoolean(sectionName, "Horizontal", false);
        HAlign = fi.ReadInteger(sectionName, "HAlign", 0);
        Value = (float)fi.ReadFloat(sectionName, "Value", 0.0f);
        Textcolor = fi.ReadColor(sectionName, "Textcolor", "ff000000");
        Bgcolor = fi.ReadColor(sectionName, "Bgcolor", "ff000000");
        Font = fi.ReadFont(sectionName, "Font");
        useBGTitle = fi.ReadBoolean(sectionName, "useBGTitle", false);
        SymbolLoc = (float)fi.ReadFloat(sectionName, "SymbolLoc", this.SymbolLoc);
        m_line = fi.ReadPen(sectionName, "LineStyle", null);
        m_symbol = fi.ReadSymbol(sectionName, "Symbol");
      }
      else {
        Visible = false;
      }
    }

    /// <summary>
    /// Reads the flat key names of an older layout, in which one UseMarker flag turns on the
    /// marker, its line and its symbol together.
    /// </summary>
    public void ReadIniFile084(IniFile fi, string section) {
      Title = fi.ReadString(section, "Legend", "NoName");
      Visible = fi.ReadBoolean(section, "UseMarker", false);
      m_showline = Visible;
      m_showsymbol = Visible;
      m_showtitle = fi.ReadBoolean(section, "LegendLabelbShowLabel", false);
      Horizontal = fi.ReadBoolean(section, "Horizontal", false);
      Value = (float)fi.ReadFloat(section, "Value", 0.0f);
      HAlign = fi.ReadInteger(section, "HAlign", 0);
      SymbolLoc = (float)fi.ReadFloat(section, "LegendLoc", SymbolLoc);


      // line style
      m_line.Color = fi.ReadColor(section, "LegendLineLineColor", "ff000000");
      // The file stores a thickness as a float, which is applied directly as the pen width in
      // pixels.
      m_line.Width = (float)fi.ReadFloat(section, "LegendLineLineThickness", 0.02f);
      int iDashStyle = fi.ReadInteger(section, "LegendLineLineStyle", 0);

      // The stored integer is cast straight to DashStyle, so it must follow that enum's numbering.
      m_line.DashStyle = (DashStyle)iDashStyle;


      // legend text 
      Textcolor = fi.ReadColor(section, "Textcolor", "ff000000");
      Bgcolor = fi.ReadColor(section, "LegendLabelTextBackColor", "ff000000");
      Bgcolor = fi.ReadColor(section, "LegendLabelTextBackColor", "ff000000");
      int horAlign = fi.ReadInteger(section, "LegendLabelTextAlignment", 0);

      string fontName = fi.ReadString(section, "LegendLabelTextFont", "Arial");
      int fontSize = fi.ReadInteger(section, "LegendLabelTextSize", 8);

      Textcolor = fi.ReadColor(section, "LegendLabelTextColor", "ff000000");
      string fontName1 = fi.ReadString(section, "LegendLabelTextFont", "Arial");
      bool bold = fi.ReadBoolean(section, "LegendLabelTextBold", true);
      bool italic = fi.ReadBoolean(section, "LegendLabelTextItalic", false);

      FontStyle fontStyle = FontStyle.Regular;
      // Bold takes priority over italic, so a file with both flags set gives a bold, non-italic
      // font; the size is read as a whole number of points.
      if (bold) {
        fontStyle = FontStyle.Bold;
      } else if (italic) {
        fontStyle = FontStyle.Italic;
      }
      Font = new Font(fontName, fontSize, fontStyle);

    }

    /// <summary>
    /// Pen and Font are reference types, so the line pen and font are shared with the source marker
    /// rather than copied. Title, Value, Min and Max are not copied.
    /// </summary>
    public void SetProperties(ChartMarker maker) {
      Visible = maker.Visible;
      m_showline = maker.ShowLine;
      m_showsymbol = maker.ShowSymbol;
      m_showtitle = maker.ShowTitle;
      Horizontal = maker.Horizontal;
      HAlign = maker.HAlign;
      Textcolor = maker.Textcolor;
      Bgcolor = maker.Bgcolor;
      Font = maker.Font;
      useBGTitle = maker.useBGTitle;
      SymbolLoc = (float)maker.SymbolLoc;
      m_line = maker.LineStyle;
      m_symbol = maker.Symbol;
    }
  }
}
