/*
 * Holds one chart series (its points, drawing style, box-whisker statistics and the cell and layer
 * it came from) and draws it with GDI+ onto a chart owned by an EFDCChart parent, whose axes and
 * ScreenCoords turn data values into screen positions. Draw picks one path per call: per-point
 * whiskers from three or five values (DrawBWSeries), box-whisker plots from the
 * BoxPos/BoxWid/BoxRes arrays (DrawBoxWhskr), a line-and-symbol plot cut into segments at invalid
 * points and at the axis edges, or filled bars. The line path builds screen points in a shared
 * list that Draw_Line_Coordinates draws and then replaces with an empty one, so segments are drawn
 * one at a time. Set_Properties and CopySeries copy style and data between series. The ini
 * overrides add CellIdx, and in the "11" format also LayerIdx, before the base class handles the
 * rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EE
{
    /// <summary>
    /// class to contain the data of a chart series
    /// </summary>
    [Serializable]
    public class EFDCSeries : ChartSeries
    {
        #region properties
        /// <summary>
        /// Chart that supplies the axes and the ScreenCoords conversion; Draw does nothing while it
        /// is null, but DrawContour reads it without checking.
        /// </summary>
        private EFDCChart m_parent;
        public EFDCChart Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }
        /// <summary>
        /// Untyped tag that CopySeries carries over to the copy; Set_Properties does not copy it.
        /// </summary>
        private object m_layer;
        public object layer
        {
            get { return m_layer; }
            set { m_layer = value; }
        }

        /// <summary>
        /// DrawContour draws this only when it and its RetValues list are non-null, and it rewrites
        /// the screen coordinates stored in each entry on every call.
        /// </summary>
        protected EE_TSContour m_contour;        ///< Reference Contour object from one hydrodynamic file
        public EE_TSContour Contour
        {
            get { return m_contour; }
            set { m_contour = value; }
        }
        
        /// <summary>
        /// Both constructors set this and LayerIdx to -1, the value that also marks "not set" when
        /// a key is missing from an ini file.
        /// </summary>
        public int CellIdx;
        public int LayerIdx;
        public bool IsShowContour;
        /// <summary>
        /// Centre of each box along the category axis; DrawBoxWhskr reads one entry per box and
        /// returns early when this is null, so BoxWid and BoxRes must have at least as many rows.
        /// </summary>
        public double[] BoxPos;
        /// <summary>
        /// Full width of each box in data units; the box spans BoxPos ± half of it, and whisker
        /// caps span BoxPos ± a fifth of it.
        /// </summary>
        public double[] BoxWid;
        /// <summary>
        /// Five ordered values per box, BoxRes[i, 0..4]; columns 0 to 1 and 3 to 4 are the
        /// whiskers, 1 to 3 the box and column 2 the middle line, and column 0 or 4 must fall
        /// inside the Y axis range for the box to be drawn.
        /// </summary>
        public double[,] BoxRes;
        /// <summary>
        /// 0 draws each whisker as a centre line with a cap at its outer end; any other value draws
        /// each whisker as an outlined rectangle a fifth of the box width to each side.
        /// </summary>
        public int whiskerOpt;
        /// <summary>
        /// When true, DrawBoxWhskr swaps the coordinates so the values run along X and the box
        /// positions along Y.
        /// </summary>
        public bool BoxWhisker_Horizontal;
        public bool isBcTSData;
        private Parameter m_XQuantity;
        /// <summary>
        /// Set_Properties writes the field directly, so copying a series does not run this setter's
        /// axis update.
        /// </summary>
        public Parameter XQuantity
        {
            get
            {
                return m_XQuantity;
            }
            set
            {
                m_XQuantity = value;
                // The axis is updated only when both the quantity and the axis exist; setting null
                // just clears the field.
                if (m_XQuantity != null && XAxis != null)
                {
                    XAxis.UnitSystem = m_XQuantity.UnitSystem;
                    // For the velocity and shear quantities CheckQtyType returns false, so only
                    // the unit system reaches the axis and the axis keeps its own units.
                    if (CheckQtyType(value) == true && XAxis.Units != null && m_XQuantity.Units != null)
                    {
                        // Both unit slots, 0 and 1, are copied, so both Units arrays need at least
                        // two entries; an empty axis slot is first filled with a UnitDimensionless
                        // so GetUnits has an object to fill.
                        for (int i = 0; i < 2; i++)
                        {
                            if (XAxis.Units[i] == null) XAxis.Units[i] = new UnitDimensionless();
                            if (m_XQuantity.Units[i] != null)
                            {
                                XAxis.Units[i].GetUnits(m_XQuantity.Units[i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used to copy all series data into one big series
        /// used to copy entire station series data into one
        /// </summary>
        public static List<EFDCSeries> CopySeries(List<EFDCSeries> listseries)
        {
            // Returns a new list with one copy per input series, in the same order; an empty input
            // gives an empty list.
            List<EFDCSeries> listnew = new List<EFDCSeries>();

            foreach (EFDCSeries series in listseries)
            {
                EFDCSeries newseries = new EFDCSeries();
                if (series.XAxis != null)
                {
                    // The parent is cast to BeltaVia to build the axis, so the parent must be
                    // of that type whenever an axis is present.
                    newseries.XAxis = new ChartAxis(series.Parent, series.XAxis.Type, series.XAxis.Visible, series.XAxis.Title.Text, series.XAxis.Units);
                }

                if (series.YAxis != null)
                {
                    // The Y axis is rebuilt the same way as the X axis, from the source's parent,
                    // type, visibility, title text and units.
                    newseries.YAxis = new ChartAxis(series.Parent, series.YAxis.Type, series.YAxis.Visible, series.YAxis.Title.Text, series.YAxis.Units);
                }

                newseries.Parent = series.Parent;
                // Passes updateText as false, so the title is not copied here; it is set from the
                // source further down instead.
                newseries.Set_Properties(series, true, false);
                // SetValues runs after the constructor and copies the rest of the source axis
                // state onto the new axis.
                if (series.XAxis != null && newseries.XAxis != null) newseries.XAxis.SetValues(series.XAxis);
                if (series.YAxis != null && newseries.YAxis != null) newseries.YAxis.SetValues(series.YAxis);

                // The copy's points are cleared first, so after AddRange it holds exactly the
                // source's entries.
                newseries.Points.Clear();

                newseries.Points.AddRange(series.Points);
                // The extents are recomputed from the points just added, so the copy does not
                // depend on min/max values from an earlier state.
                newseries.UpdateMinMax();
                newseries.Title = series.Title;
                newseries.layer = series.layer;
                listnew.Add(newseries);
            }
            return listnew;
        }
        /// <summary>
        /// Returns false for Velocity and the three shear IDs (total, current and wave) and true
        /// for every other parameter; the XQuantity and YQuantity setters use it to decide whether
        /// to copy units.
        /// </summary>
        private bool CheckQtyType(Parameter param){ //skip these parameters, do not find units
            Parameters param_Id = param.ID;
            if (param_Id == Parameters.Velocity ||
                param_Id == Parameters.ShearTot ||
                param_Id == Parameters.ShearCurr ||
                param_Id == Parameters.ShearWave)                
            { return false; }
            return true;
        }
        private Parameter m_YQuantity;
        public Parameter YQuantity
        {
            get
            {
                return m_YQuantity;
            }
            set
            {
                m_YQuantity = value;
                if (m_YQuantity != null && YAxis != null)
                {
                    YAxis.UnitSystem = m_YQuantity.UnitSystem;
                    if (CheckQtyType(value) == true && YAxis.Units != null && m_YQuantity.Units != null)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (YAxis.Units[i] == null) YAxis.Units[i] = new UnitDimensionless();
                            if (m_YQuantity.Units[i] != null)
                            {
                                YAxis.Units[i].GetUnits(m_YQuantity.Units[i]);
                            }
                        }
                    }
                }
            }
        }

        #endregion properties

        #region constructors
        /// <summary>
        /// Empty data series
        /// </summary>
        public EFDCSeries()
        {
            // -1 marks the series as tied to no cell or layer until set or read from an ini file.
            CellIdx = -1; LayerIdx = -1;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one also hands the parent to the base class;
        /// the other leaves Parent null until it is assigned, and Draw stays blank until then.
        /// </summary>
        public EFDCSeries(EFDCChart parent):base(parent)
        {
            CellIdx = -1; LayerIdx = -1;
            m_parent = parent;
        }
        #endregion constructors

        #region methods
        /// <summary>
        /// Used to copy the properties from one series to another
        /// </summary>
        /// <param name="tseries">The series to copy from</param>
        public void Set_Properties(EFDCSeries tseries, bool isOpt = true, bool updateText = false)
        {
            // The empty catch means an exception partway through, such as a source with no
            // LineStyle or Symbol, leaves the fields copied so far in place, leaves the rest
            // unchanged and reports nothing.
            try
            {
                if (updateText)
                {
                    m_title = tseries.Title;
                }
                m_showline = tseries.ShowLine;
                // A new Pen is built from the source's colour and width rather than sharing the
                // source's pen, so the two series can be restyled or disposed separately.
                m_line = new Pen(tseries.LineStyle.Color, tseries.LineStyle.Width);
                m_line.DashStyle = tseries.LineStyle.DashStyle;
                // The pen made from the colour has its solid brush already (under Mono, setting Brush from another pen left this pen with a temporary brush, freed when collected).

                m_symbol = new SymbolObject(SymbolStyle.RotatedSquare, Color.Yellow);

                m_symbol.Style = tseries.Symbol.Style;
                m_symbol.FillColor = tseries.Symbol.FillColor;
                m_symbol.Outline = tseries.Symbol.Outline;
                m_symbol.Size = tseries.Symbol.Size;
                m_showsymbol = tseries.ShowSymbol;
                m_isskipsymb = tseries.IsSkipSymb;
                m_nSkipPoints = tseries.SkipPoints;
                m_xtype = tseries.XDockType;
                m_ytype = tseries.YDockType;
                m_visible = tseries.Visible;
                m_isupdatetoaxis = tseries.IsUpdatetoAxis;
                this.whiskerOpt = tseries.whiskerOpt;
                this.BoxWhisker_Horizontal = tseries.BoxWhisker_Horizontal;
                this.isBcTSData = tseries.isBcTSData;

                m_showBar = tseries.ShowBar;

                CellIdx = tseries.CellIdx;
                LayerIdx = tseries.LayerIdx;

                isBoxW2 = tseries.isBoxW2;

                isBoxW = tseries.isBoxW;
                m_invalidflag = tseries.InvalidFlag;
                this.bTranform = tseries.bTranform;

                this.isCorrelation = tseries.isCorrelation;
                this.FilePath = tseries.FilePath;
                this.m_showlegend = tseries.m_showlegend;
                // Only the quantity references are copied; the axis unit updates that the setters
                // would make are skipped.
                this.m_XQuantity = tseries.XQuantity;
                this.m_YQuantity = tseries.YQuantity;
            }
            catch { }
        }

        /// <summary>
        /// Adds the screen position of Points[point] to the current segment, or ends and draws the
        /// segment when the point is rejected. With the non-short-circuit | and &amp;, a point
        /// passes when at least one coordinate differs from InvalidFlag and neither is NaN. For
        /// example, (InvalidFlag, 5) passes, while (3, NaN) is rejected and ends the segment.
        /// </summary>
        private void Draw_No_Line_Coordinates(int point, Graphics g, ChartAxis axisx, ChartAxis axisy, ref List<PointF> p)
        {
            if ((Points[point].Y != InvalidFlag | Points[point].X != InvalidFlag) &
                (!double.IsNaN(Points[point].X) && !double.IsNaN(Points[point].Y)))
            {
                //move and only add if necessary
                double px = Points[point].X;
                double py = Points[point].Y;
                p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(px, py)));
            }   
            else Draw_Line_Coordinates(ref p, g);
        }
        /// <summary>
        /// Draws the collected segment as straight lines between neighbouring points when ShowLine
        /// is set and there are at least two points, then its symbols. It then replaces p with a
        /// new empty list, which is why p is passed by ref: the caller's next point starts a new
        /// segment instead of joining the one just drawn.
        /// </summary>
        private void Draw_Line_Coordinates(ref List<PointF> p, Graphics g)
        {
            if (this.ShowLine && p.Count > 1)
            {
                for (int i = 0; i < p.Count - 1; i++)
                {
                    g.DrawLine(LineStyle, p[i].X, p[i].Y, p[i + 1].X, p[i + 1].Y);
                }

            }
            if (ShowSymbol && p.Count > 0) EE_Series_Draw_Symbol(p, g);
            p = new List<PointF>();
        }

       

        /// <summary>
        /// Draws symbols at the given screen points but thins them out. The first and last points
        /// are always drawn, and any other point only when it is at least half a symbol size from
        /// the last drawn symbol in X or in Y. With IsSkipSymb set and SkipPoints between 1 and
        /// Points.Count, it also skips that many indices after each one it considers.
        /// </summary>
        private void EE_Series_Draw_Symbol(List<PointF> p, Graphics g)
        {
            float dx = 0f; float dy = 0f;
            float ndx = 0f; float ndy = 0f;
            if (this.ShowSymbol)
            {//optimize	the symbol drawing	to minimize	the work
                int ipoint = 0; int ndrawn = 0;
                for (int i = 0; i < p.Count; i++)
                {
                    // Index i is looked at only when it is the next index due or the last one. For
                    // example, with SkipPoints 2 and 8 points, the indices looked at are 0, 3, 6
                    // and 7.
                    if (i == ipoint && ipoint < p.Count || i == p.Count - 1)
                    {
                        if (i > 0)
                        {
                            //influenced by scale
                            dx = Math.Abs((p[i]).X - ndx); dy = Math.Abs((p[i]).Y - ndy);
                        }
                        if (i == 0 || i == p.Count - 1 || (dx >= this.Symbol.Size / 2f || dy >= this.Symbol.Size / 2f))
                        {
                            this.Symbol.DrawGDI(g, (p[i]).X, (p[i]).Y); ndrawn++;
                            ndx = (p[i]).X; ndy = (p[i]).Y;
                        }
                        if (this.IsSkipSymb && SkipPoints > 0 &&
                            SkipPoints <= Points.Count)
                        {
                            ipoint = i + 1 + SkipPoints;
                        }
                        else
                        {
                            ipoint = i + 1;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws a vertical bar per point from that point's extra Values, but only for points whose
        /// own X and Y lie inside both axis ranges. The number of values in the first point chooses
        /// the layout for every point: three values or five values. Any other count draws nothing.
        /// </summary>
        public void DrawBWSeries(Graphics g, ChartAxis xaxis, ChartAxis yaxis, bool bHorizontal = false)
        {
            PointF[] pts = new PointF[2];
            List<PointF> plist = new List<PointF>();
            DataPoint p;
            int npt = this.m_points.Count;
            List<PointF> symbpts = new List<PointF>();
            // Three values: a line from Values[1] to Values[2] at the point's X, with a symbol at
            // Values[0].
            if (npt > 0 && m_points[0].Values.Length == 3)
            {
                for (int i = 0; i < npt; i++)
                {
                    if (Utilities.IsBetween(m_points[i].X, xaxis.MinVal, xaxis.MaxVal) && Utilities.IsBetween(m_points[i].Y, yaxis.MinVal, yaxis.MaxVal))
                    {
                        p = new DataPoint(m_points[i].X, m_points[i].Values[1]);
                        pts[0] = Parent.ScreenCoords(xaxis, yaxis, p);
                        p = new DataPoint(m_points[i].X, m_points[i].Values[2]);
                        pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);

                        g.DrawLine(LineStyle, pts[0].X, pts[0].Y, pts[1].X, pts[1].Y);

                        p = new DataPoint(m_points[i].X, m_points[i].Values[0]);
                        symbpts.Add(Parent.ScreenCoords(xaxis, yaxis, p));
                    }
                }
                // Symbols are turned on for the series itself, not only for this call, so the
                // setting stays after this draw.
                m_showsymbol = true;
                EE_Series_Draw_Symbol(symbpts, g);
            }
            else if (npt > 0 && m_points[0].Values.Length == 5)
            {
                // Half the X spacing of the first two points sets every box's width, so the
                // five-value layout needs at least two points. For example, X values 10 and 12
                // give dx = 1, so caps span X ± 0.2 and the box and middle line span X ± 0.5.
                float dx = (float)((m_points[1].X - m_points[0].X) / 2);
                RectangleF rectf;
                List<RectangleF> lrect = new List<RectangleF>();
                for (int i = 0; i < npt; i++)
                {
                    if (Utilities.IsBetween(m_points[i].X, xaxis.MinVal, xaxis.MaxVal) && Utilities.IsBetween(m_points[i].Y, yaxis.MinVal, yaxis.MaxVal))
                    {
                        // Two lines, from Values[1] to Values[3] and from Values[4] to Values[2],
                        // form the whiskers. Next, short caps at Values[1] and Values[2] and a box
                        // between Values[4] and Values[3] are built, and a middle line is drawn at
                        // Values[0].
                        p = new DataPoint(m_points[i].X, m_points[i].Values[1]);
                        pts[0] = Parent.ScreenCoords(xaxis, yaxis, p);
                        p = new DataPoint(m_points[i].X, m_points[i].Values[3]);
                        pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                        g.DrawLine(LineStyle, pts[0].X, pts[0].Y, pts[1].X, pts[1].Y);
                        p = new DataPoint(m_points[i].X, m_points[i].Values[4]);
                        pts[0] = Parent.ScreenCoords(xaxis, yaxis, p);
                        p = new DataPoint(m_points[i].X, m_points[i].Values[2]);
                        pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                        g.DrawLine(LineStyle, pts[0].X, pts[0].Y, pts[1].X, pts[1].Y);
                        p = new DataPoint(m_points[i].X - dx / 5, m_points[i].Values[1]);
                        pts[0] = Parent.ScreenCoords(xaxis, yaxis, p);
                        p = new DataPoint(m_points[i].X + dx / 5, m_points[i].Values[1]);
                        pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                        g.DrawLine(LineStyle, pts[0].X, pts[0].Y, pts[1].X, pts[1].Y);
                        p = new DataPoint(m_points[i].X - dx / 5, m_points[i].Values[2]);
                        pts[0] = Parent.ScreenCoords(xaxis, yaxis, p);
                        p = new DataPoint(m_points[i].X + dx / 5, m_points[i].Values[2]);
                        pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                        g.DrawLine(LineStyle, pts[0].X, pts[0].Y, pts[1].X, pts[1].Y);
                        p = new DataPoint(m_points[i].X - dx / 2, m_points[i].Values[4]);
                        pts[0] = Parent.ScreenCoords(xaxis, yaxis, p);
                        p = new DataPoint(m_points[i].X + dx / 2, m_points[i].Values[3]);
                        pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                        // The rectangle starts at the Values[4] corner and takes the absolute
                        // screen distances, cut to whole pixels, as its size.
                        rectf = new RectangleF(pts[0], new Size((int)Math.Abs(pts[1].X - pts[0].X), (int)Math.Abs(pts[1].Y - pts[0].Y)));

                        lrect.Add(rectf);
                        p = new DataPoint(m_points[i].X - dx / 2, m_points[i].Values[0]);
                        pts[0] = Parent.ScreenCoords(xaxis, yaxis, p);
                        p = new DataPoint(m_points[i].X + dx / 2, m_points[i].Values[0]);
                        pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                        g.DrawLine(LineStyle, pts[0].X, pts[0].Y, pts[1].X, pts[1].Y);
                    }
                }
                // All boxes are outlined in one DrawRectangles call after the loop; none of them
                // are filled.
                if (lrect.Count > 0)
                {
                    g.DrawRectangles(LineStyle, lrect.ToArray());
                }
            }
        }
        /// <summary>
        /// Draws one box-whisker plot per BoxPos entry whose position lies inside the X axis range
        /// and whose column 0 or column 4 lies inside the Y axis range. The j loop walks the value
        /// pairs (j, j+1) but draws only the outer whisker pairs, j = 0 and j = 3, each only when
        /// BoxRes[i, j] is valid. After the loop the box from column 1 to column 3 is added and the
        /// column 2 middle line drawn. All rectangles are outlined together at the end.
        /// </summary>
        public void DrawBoxWhskr(Graphics g, RectangleF r, ChartAxis xaxis, ChartAxis yaxis, bool bHorizontal = false)
        {
            StringWriter lbStr = new StringWriter();
            List<RectangleF> rectl = new List<RectangleF>();
            RectangleF rectf = new RectangleF();
            rectl.Clear();
            DataPoint p; int npt = 0; double whsopt = 0;
            PointF[] pts = new PointF[4];
            List<PointF> plist = new List<PointF>();
            if (BoxPos == null) return;
            npt = this.BoxPos.Length;
            float dif;
            dif = 0.0f;
            for (int i = 0; i < npt; i++)
            {
                if (BoxPos[i] >= xaxis.MinVal && BoxPos[i] <= xaxis.MaxVal)
                {
                    if (Utilities.IsBetween(this.BoxRes[i, 0], yaxis.MinVal, yaxis.MaxVal) || Utilities.IsBetween(this.BoxRes[i, 4], yaxis.MinVal, yaxis.MaxVal))
                    {
                        
                        for (int j = 0; j < 4; j++)
                        {
                            if (BoxRes[i, j] != this.InvalidFlag && !double.IsNaN(BoxPos[i]) && !double.IsNaN(BoxRes[i, j]))
                            {

                                if (j == 0 || j == 3)
                                {
                                    // For the whiskers (j = 0 and 3) the half-width is 0 when
                                    // whiskerOpt is 0, which puts both ends on the centre line,
                                    // and BoxWid/5 otherwise. For j = 1 and 2 it is half the box
                                    // width, although nothing is drawn for those pairs inside the
                                    // loop.
                                    whsopt = (this.whiskerOpt == 0 ? 0.0 : (this.BoxWid[i] / 5));
                                }
                                else
                                {
                                    whsopt = (this.BoxWid[i] / 2);
                                }

                                if (this.BoxWhisker_Horizontal)
                                {
                                    p = new DataPoint(BoxRes[i, j], BoxPos[i] - whsopt);
                                    pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                                    p = new DataPoint(BoxRes[i, j + 1], BoxPos[i] + whsopt);
                                    pts[3] = Parent.ScreenCoords(xaxis, yaxis, p);
                                }
                                else
                                {
                                    p = new DataPoint(BoxPos[i] - whsopt, BoxRes[i, j]);
                                    pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                                    p = new DataPoint(BoxPos[i] + whsopt, BoxRes[i, j + 1]);
                                    pts[3] = Parent.ScreenCoords(xaxis, yaxis, p);
                                }
                                if (this.whiskerOpt == 0)
                                {
                                    if (j == 0 || j == 3)
                                    {
                                        // With a half-width of 0 this is the whisker line along
                                        // the box centre from BoxRes[i, j] to BoxRes[i, j+1]; the
                                        // end points are then rebuilt at ± BoxWid/5 so they can
                                        // carry the cap.
                                        g.DrawLine(LineStyle, pts[1].X, pts[1].Y, pts[3].X, pts[3].Y);
                                        if (!this.BoxWhisker_Horizontal)
                                        {
                                            p = new DataPoint(BoxPos[i] - this.BoxWid[i] / 5, BoxRes[i, j]);
                                            pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                                            p = new DataPoint(BoxPos[i] + this.BoxWid[i] / 5, BoxRes[i, j + 1]);
                                            pts[3] = Parent.ScreenCoords(xaxis, yaxis, p);
                                        }
                                        else
                                        {
                                            p = new DataPoint(BoxRes[i, j], BoxPos[i] - this.BoxWid[i] / 5);
                                            pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                                            p = new DataPoint(BoxRes[i, j + 1], BoxPos[i] + this.BoxWid[i] / 5);
                                            pts[3] = Parent.ScreenCoords(xaxis, yaxis, p);                                         
                                        }
                                        // The j == 0 cap is drawn at the lower end, and the j == 3
                                        // cap at the upper end (along X when horizontal).
                                        if (j == 0)
                                        {
                                            if (this.BoxWhisker_Horizontal)
                                                g.DrawLine(LineStyle, pts[1].X, pts[1].Y, pts[1].X, pts[3].Y);
                                            else
                                                g.DrawLine(LineStyle, pts[1].X, pts[1].Y, pts[3].X, pts[1].Y);
                                        }
                                        if (j == 3)
                                        {
                                            if (this.BoxWhisker_Horizontal)
                                                g.DrawLine(LineStyle, pts[3].X, pts[1].Y, pts[3].X, pts[3].Y);
                                            else
                                                g.DrawLine(LineStyle, pts[1].X, pts[3].Y, pts[3].X, pts[3].Y);
                                        }
                                        // Skips the rectangle step, so with whiskerOpt 0 the
                                        // whiskers are only lines and caps.
                                        continue;
                                    }
                                }
                                // Reached only when whiskerOpt is not 0: the whisker pair becomes
                                // an outlined rectangle a fifth of the box width to each side.
                                if (j == 0 || j == 3)
                                {
                                    // The rectangle's top is moved up by the height between the
                                    // two ends. For example, pts[1] = (100, 200) and pts[3] =
                                    // (120, 150) give dif = 50 and a rectangle at (100, 150) that
                                    // is 20 wide and 50 high.
                                    dif = (float)Math.Abs((pts[3].Y) - (pts[1].Y));
                                    pts[1].Y = pts[1].Y - dif;
                                    rectf = new RectangleF(pts[1], new Size((int)Math.Abs((pts[3].X - pts[1].X)), (int)dif));
                                    rectl.Add(rectf);
                                }
                            }
                        }
                        // The box from column 1 to column 3 is added without the validity check
                        // used for the whiskers, with the same top-corner shift as above.
                        p = this.BoxWhisker_Horizontal ? new DataPoint(BoxRes[i, 1], BoxPos[i] - BoxWid[i] / 2) : new DataPoint(BoxPos[i] - BoxWid[i] / 2, BoxRes[i, 1]);
                        pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                        p = this.BoxWhisker_Horizontal ? new DataPoint(BoxRes[i, 3], BoxPos[i] + BoxWid[i] / 2) : new DataPoint(BoxPos[i] + BoxWid[i] / 2, BoxRes[i, 3]);
                        pts[3] = Parent.ScreenCoords(xaxis, yaxis, p);
                        dif = (float)Math.Abs((pts[3].Y) - (pts[1].Y));
                        pts[1].Y = pts[1].Y - dif;
                        rectf = new RectangleF(pts[1], new Size((int)Math.Abs((pts[3].X - pts[1].X)), (int)dif));
                        rectl.Add(rectf);

                        // The middle line at column 2 spans the full box width and is drawn only
                        // when that value is valid and not NaN.
                        if (BoxRes[i, 2] != this.InvalidFlag && !double.IsNaN(BoxPos[i]) && !double.IsNaN(BoxRes[i, 2]))
                        {
                            whsopt = (this.BoxWid[i] / 2);
                            if (this.BoxWhisker_Horizontal)
                            {
                                p = new DataPoint(BoxRes[i, 2], BoxPos[i] - whsopt);
                                pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                                p = new DataPoint(BoxRes[i, 2], BoxPos[i] + whsopt);
                                pts[3] = Parent.ScreenCoords(xaxis, yaxis, p);

                                g.DrawLine(LineStyle, pts[1].X, pts[1].Y, pts[3].X, pts[3].Y);                               
                            }
                            else
                            {
                                p = new DataPoint(BoxPos[i] - whsopt, BoxRes[i, 2]);
                                pts[1] = Parent.ScreenCoords(xaxis, yaxis, p);
                                p = new DataPoint(BoxPos[i] + whsopt, BoxRes[i, 2]);
                                pts[3] = Parent.ScreenCoords(xaxis, yaxis, p);

                                g.DrawLine(LineStyle, pts[1].X, pts[1].Y, pts[3].X, pts[3].Y);                                
                            }
                        }

                        

                    }
                }
            }
            // One call outlines the whisker rectangles and boxes of every plot drawn in this pass.
            if (rectl.Count > 0)
            {
                g.DrawRectangles(LineStyle, rectl.ToArray());
            }
        }
        /// <summary>
        /// Draw the series on the chart.  This is used when graphic is rendered to the screen 
        /// </summary>
        /// <param name="g">Graphics object to draw to</param>
        /// <param name="r">A rectangle object that represents the total bounds of the graph</param>
        public override void Draw(Graphics g, RectangleF r)
        {
            // Any exception while drawing is caught below and shown in a message box, and the rest
            // of this series is not drawn.
            try
            {
                // With no points or no parent the method returns without drawing.
                if (Points.Count > 0 && Parent != null)
                {
                    //Get the appropriate axis - Bottom or top and right or left and Set the series the maximum
                    //available space based on where the axes will draw
                    ChartAxis axisx = XDockType == DockStyle.Bottom ? Parent.BottomAxis : Parent.TopAxis;
                    // Any X dock other than Bottom uses the top axis, and any Y dock other than
                    // Left uses the right axis.
                    ChartAxis axisy = YDockType == DockStyle.Left ? Parent.LeftAxis : Parent.RightAxis;
                    // The drawing bounds are r's edges, each offset by the width or height of the
                    // axis on that side.
                    SetBounds(r.Left - Parent.LeftAxis.Width, r.Bottom - Parent.BottomAxis.Height, r.Right   - Parent.RightAxis.Width, r.Top - Parent.TopAxis.Height);
                    List<PointF> p = new List<PointF>();
                     
                    
                    //Loop through and draw each point						

                    /*****************************************************************
                     * If one of the points is invalid (-999.g) skip it
                     * then if one of the points is valid (not drawn)	start a new segment.  
                     * If the end of a valid segment is encountered add the end point.  
                     * After a new segment begins add data until the invalid point is 
                     * detected or the end of data is reached,
                     * If there is a valid point that is 
                     * outside the range it is to be "clipped" to the axis creating
                     * a new "min" point.  Then once the range has been re-entered
                     * the points of interest will be drawn.
                     * However, if "i" is equal to The point count then stop the 
                     * drawing operation so that an exception will not be encountered.
                     *****************************************************************/
                    int n = 0, ipoint = 0, ndrawn = 0;
                    // x and y receive each boundary point that Geometry.ClipLine returns, and xseg
                    // and yseg the two ends returned by Geometry.ClipLineSegment.
                    double x = 0, y = 0; 
                    double[] xseg = null, yseg = null;

                    List<DataPoint> lPoints = new List<DataPoint>();
                    // Checked in this order: the three/five-value whiskers need isBoxW2 and a
                    // first point with Rank above 2, then box-whisker plots, then lines or symbols
                    // unless ShowBar is set, and bars last.
                    if (Points[0].Rank > 2 && this.isBoxW2)
                    {
                        DrawBWSeries(g, axisx, axisy);
                    }
                    else if (this.isBoxW)
                    {
                        DrawBoxWhskr(g, r, axisx, axisy);
                    }
                    else if (!ShowBar)
                    {
                        if (ShowLine)
                        {
                            if (isCorrelation){
                                // A correlation series has its first two stored points overwritten
                                // with the axes' minimum and maximum corners, so it draws a line
                                // from corner to corner; this changes the data and needs at least
                                // two points.
                                Points[0] = new DataPoint(axisx.MinVal, axisy.MinVal);
                                Points[1] = new DataPoint(axisx.MaxVal, axisy.MaxVal);
                            }
                            // bFnoLine stays true only when the general segment loop below must
                            // run; the one-point case and the two-point cases with at least one
                            // valid Y clear it.
                            bool bFnoLine = true; bool startline = true;
                            // A single point is kept only when it lies inside both axis ranges; p
                            // then holds one point, so it can show only as a symbol.
                            if (Points.Count == 1)
                            {
                                ipoint = 0;
                                if (Utilities.IsBetween(Points[ipoint].X, axisx.MinVal, axisx.MaxVal) && Utilities.IsBetween(Points[ipoint].Y, axisy.MinVal, axisy.MaxVal))
                                {
                                    p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(Points[ipoint].X, Points[ipoint].Y)));
                                }
                                bFnoLine = false;
                            }
                            else if (Points.Count == 2)
                            {
                                // ninvalid counts the points whose Y is not InvalidFlag, and
                                // ipoint ends at the last such index. For example, Y values (3,
                                // InvalidFlag) give ninvalid = 1 and ipoint = 0.
                                int ninvalid = 0;
                                ipoint = 0;
                                for (int i = 0; i < Points.Count; i++)
                                {
                                    if (Points[i].Y != InvalidFlag)
                                    {
                                        ninvalid++; ipoint = i;
                                    }
                                }
                                if (ninvalid == 2)
                                {
                                    bFnoLine = false;
                                    // On a VerticalProfile chart the two points become a
                                    // horizontal line at the first point's Y, spanning the whole X
                                    // axis range.
                                    if (Parent != null && Parent.ChartType == (int)ChartType.VerticalProfile)
                                    {//only draw a line if the chart type= bathymetry
                                        lPoints.Clear();
                                        lPoints.Add(new DataPoint(axisx.MinVal, Points[0].Y));
                                        lPoints.Add(new DataPoint(axisx.MaxVal, Points[0].Y));
                                    }
                                    else
                                    {
                                        lPoints = m_points;
                                    }
                                    
                                    // When ClipLineSegment returns true, its two ends are used;
                                    // when it returns false, both unclipped ends are plotted as
                                    // they are.
                                    if (Geometry.ClipLineSegment(lPoints.ToArray(), 0, 1, axisx.MinVal, axisy.MinVal, axisx.MaxVal, axisy.MaxVal, ref xseg, ref yseg))
                                    {
                                        if ((yseg[0] != InvalidFlag || yseg[1] != InvalidFlag) &
                                        (!double.IsNaN(yseg[0]) && !double.IsNaN(yseg[1])))
                                        {
                                            // When both returned ends are the same and lie below
                                            // the axis minimum, the second end is moved to the
                                            // axis maximum. For example, xseg = {-5, -5} with an X
                                            // range of 0 to 10 becomes {-5, 10}.
                                            xseg[1] = xseg[1] == xseg[0] && xseg[0] < axisx.MinVal ? axisx.MaxVal : xseg[1];
                                            yseg[1] = yseg[1] == yseg[0] && yseg[0] < axisy.MinVal ? axisy.MaxVal : yseg[1];
                                            p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(xseg[0], yseg[0])));
                                            p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(xseg[1], yseg[1])));
                                        }
                                    }
                                    else
                                    {
                                        p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(lPoints[0].X, lPoints[0].Y)));
                                        p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(lPoints[1].X, lPoints[1].Y)));
                                    }
                                }
                                else if (ninvalid == 1)
                                {
                                    if (y != InvalidFlag || y != InvalidFlag)
                                    {
                                        if (!double.IsNaN(x) && !double.IsNaN(y))
                                        {
                                            // The one point with a valid Y is added with no range
                                            // check and no clipping.
                                            p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(Points[ipoint].X, Points[ipoint].Y)));
                                        }
                                    }
                                }
                            }

                            if (bFnoLine)
                            {

                                startline = true;
                                // Walks the points in order. A point with an invalid X or Y ends
                                // the current segment. An in-range point is appended, with a
                                // boundary point first if the previous point lay outside. A point
                                // whose X is in range but whose Y is outside closes the segment at
                                // the boundary. A point whose X is outside is handled in the else
                                // branch. startline is true while the line is inside the range and
                                // false after it has left.
                                for (int i = 0; i < Points.Count; i++)
                                {
                                    // Ending the segment here means no line is drawn across a gap
                                    // of invalid data.
                                    if (Points[i].X == InvalidFlag || Points[i].Y == InvalidFlag)
                                    {
                                        Draw_Line_Coordinates(ref p, g);
                                    }
                                    else if (Points[i].X >= axisx.MinVal && Points[i].X <= axisx.MaxVal)
                                    {
                                        /******
                                         * points are in the range min - max then 
                                         * look for when one violates the line
                                         * at that point if i == 0 start new segment
                                         * if i > 0 start a new segment and add the 
                                         * point to the last added point
                                         */
                                        if (Points[i].Y >= axisy.MinVal && Points[i].Y <= axisy.MaxVal)
                                        {
                                            if (!startline && i > 0)
                                            {
                                                // Coming back into range: the boundary point between
                                                // the previous and current point is added first, so
                                                // the line starts at the axis edge rather than
                                                // jumping to the point.
                                                n = i - 1; ipoint = i;
                                                if (Points[n].Y != InvalidFlag && Points[i].Y != InvalidFlag)
                                                {
                                                    if (Geometry.ClipLine(m_points.ToArray(), ipoint, n,
                                                     axisx.MinVal, axisy.MinVal, axisx.MaxVal, axisy.MaxVal, ref x, ref y, false))
                                                    {
                                                        if (y != InvalidFlag || y != InvalidFlag)
                                                        {
                                                            if (!double.IsNaN(x) && !double.IsNaN(y))
                                                            {
                                                                p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(x, y)));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Marks the line as inside the range again, then
                                            // appends this point, or ends the segment if a
                                            // coordinate is NaN.
                                            startline = true;
                                            Draw_No_Line_Coordinates(i, g, axisx, axisy, ref p);
                                        }
                                            //if points above Max y value then use initial point as is out 
                                            //of bounds and proceed to the next points
                                            //as in if this is the first point being drawn or 
                                            //the last point was drawn -set "use" to the point before
                                            //if this is the last point then this will draw a line to the y maximum limit.
                                            //if this is not the last point it will draw a line to the x range limit and 
                                            //process the next point.
                                            //if the range is exited there will be one point out of range within the plot 
                                            //area all others will be only on the plot range lines
                                        else if (Points.Count > 1)
                                        {
                                            // Leaving through the Y range: while still marked
                                            // inside, the boundary point toward this point is
                                            // added, and then the segment is drawn and cleared.
                                            if (startline)
                                            {
                                                n = i - 1; ipoint = i;
                                                // At i = 0 there is no earlier point, so the first
                                                // pair (0, 1) is used; the loop runs only for series
                                                // of two or more points, so index 1 exists.
                                                if (n < 0) { n = 0; ipoint = 1; }
                                                if (Geometry.ClipLine(m_points.ToArray(), ipoint, n,
                                                 axisx.MinVal, axisy.MinVal, axisx.MaxVal, axisy.MaxVal, ref x, ref y, false))
                                                {
                                                    if (y != InvalidFlag || y != InvalidFlag)
                                                    {
                                                        if (!double.IsNaN(x) && !double.IsNaN(y))
                                                        {
                                                            p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(x, y)));
                                                        }
                                                    }
                                                }
                                            }
                                            Draw_Line_Coordinates(ref p, g);
                                            startline = false;
                                        }
                                    }
                                    else
                                    {
                                        // X outside the range: if the line was inside, only its
                                        // boundary point is added; the segment is not cleared
                                        // here.
                                        if (startline)
                                        {
                                            n = i - 1; ipoint = i;
                                            if (n < 0) { n = 0; ipoint = 1; }
                                            if (Geometry.ClipLine(m_points.ToArray(), ipoint, n,
                                             axisx.MinVal, axisy.MinVal, axisx.MaxVal, axisy.MaxVal, ref x, ref y, false))
                                            {
                                                // When the first pair is used and the boundary X
                                                // equals the first point's X, the second point's X
                                                // is used instead.
                                                if (ipoint == 1 && x == m_points[n].X){
                                                    x = m_points[ipoint].X;
                                                }
                                                if ((y != InvalidFlag || y != InvalidFlag) & (!double.IsNaN(x) && !double.IsNaN(y)))
                                                {
                                                    p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(x, y)));
                                                }
                                            }
                                        }
                                        else if (Points.Count == 2)
                                        {
                                            if (Geometry.ClipLine(m_points.ToArray(), ipoint, n,
                                             axisx.MinVal, axisy.MinVal, axisx.MaxVal, axisy.MaxVal, ref x, ref y, false))
                                            {
                                                if (y != InvalidFlag || y != InvalidFlag)
                                                {
                                                    if (!double.IsNaN(x) && !double.IsNaN(y))
                                                    {
                                                        p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(x, y)));
                                                    }
                                                }
                                                Draw_Line_Coordinates(ref p, g);
                                            }
                                        }
                                        else if (Points[i].X > axisx.MaxVal)
                                        {
                                            n = i - 1; ipoint = i;
                                            if (n < 0) { n = 0; ipoint = 1; }
                                            if (Geometry.ClipLine(m_points.ToArray(), ipoint, n,
                                                   axisx.MinVal, axisy.MinVal, axisx.MaxVal, axisy.MaxVal, ref x, ref y, false))
                                            {
                                                if (ipoint == 1 && x == m_points[n].X)
                                                {
                                                    x = m_points[ipoint].X;
                                                }
                                                if (y != InvalidFlag || y != InvalidFlag)
                                                {
                                                    if (!double.IsNaN(x) && !double.IsNaN(y))                               
                                                    {
                                                        p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(x, y)));
                                                    }
                                                }
                                                if (Math.Abs(x - axisx.MinVal) < Math.Abs(x - axisx.MaxVal))
                                                {
                                                    if (Geometry.ClipLine(m_points.ToArray(), ipoint, n,
                                                     axisx.MinVal, axisy.MinVal, axisx.MaxVal, axisy.MaxVal, ref x, ref y, false))
                                                    {
                                                        if (y != InvalidFlag || y != InvalidFlag)
                                                        {
                                                            if (!double.IsNaN(x) && !double.IsNaN(y))
                                                            {
                                                                p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(x, y)));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            Draw_Line_Coordinates(ref p, g);
                                            break;
                                        }
                                        // After an out-of-range X the line counts as outside, so
                                        // the next in-range point takes the re-entry path above
                                        // and gets a boundary point.
                                        startline = false;
                                    }
                                }
                            }
                            // Draws what is left in p after the loop, which is the last open
                            // segment or the points collected by the one- and two-point cases,
                            // followed by its symbols.
                            if (p.Count > 0)
                            {
                                for (int i = 0; i < p.Count - 1; i++)
                                {
                                    g.DrawLine(LineStyle, p[i].X, p[i].Y, p[i + 1].X, p[i + 1].Y);
                                }
                                if (ShowSymbol) EE_Series_Draw_Symbol(p, g);
                            }
                        }
                        else if (ShowSymbol)
                        {//optimize	the symbol drawing	to minimize	the work
                            // Symbol-only plot: every valid point inside both ranges is collected,
                            // and EE_Series_Draw_Symbol then thins them by spacing and SkipPoints.
                            ipoint = 0; ndrawn = 0;
                            for (int i = 0; i < Points.Count; i++)
                            {
                                if (Points[i].X >= axisx.MinVal && Points[i].X <= axisx.MaxVal &&
                                     Points[i].Y >= axisy.MinVal && Points[i].Y <= axisy.MaxVal &&
                                     Points[i].Y != InvalidFlag && !double.IsNaN(Points[i].X) && !double.IsNaN(Points[i].Y))
                                {
                                    p.Add(Parent.ScreenCoords(axisx, axisy, new DataPoint(Points[i].X, Points[i].Y)));
                                }
                            }
                            EE_Series_Draw_Symbol(p, g);
                        }
                    }
                    else
                    {
                        // Bars: ndrawn counts the valid in-range points and ipoint is the count at
                        // which the next bar is due. With IsSkipSymb and SkipPoints 1, in-range
                        // points 0, 2, 4 and so on get bars.
                        List<RectangleF> rectl = new List<RectangleF>();
                        RectangleF rectf = new RectangleF();
                        PointF pt1 = new PointF() ;
                        PointF pt2 = new PointF();
                        List<DataPoint> lP = new List<DataPoint>();
                        rectl.Clear();
                        ndrawn = 0; ipoint = 0;
                        for (int i = 0; i < Points.Count; i++)
                        {
                            if (Points[i].X >= axisx.MinVal && Points[i].X <= axisx.MaxVal &&
                                Points[i].Y >= axisy.MinVal && Points[i].Y <= axisy.MaxVal &&
                                Points[i].Y != InvalidFlag && !double.IsNaN(Points[i].X) && !double.IsNaN(Points[i].Y))
                            {
                                if (ndrawn == ipoint && ndrawn < Points.Count)
                                {
                                    lP.Add(Points[i]);
                                    if (this.IsSkipSymb && SkipPoints > 0 &&
                                        SkipPoints <= Points.Count)
                                    {
                                        ipoint = ndrawn + 1 + SkipPoints;
                                    }
                                    else
                                    {
                                        ipoint = ndrawn + 1;
                                    }
                                }
                                ndrawn++;
                            }
                        }

                        // With no point in range nothing is drawn, and the method returns straight
                        // from inside the try block.
                        if (lP.Count == 0) return;
                        // set the bar width
                        double minw = (lP[lP.Count - 1].X - lP[0].X) / lP.Count;
                        for (int i = 0; i < lP.Count; i++)
                        {
                            if (i < lP.Count - 1) minw = Math.Min(lP[i + 1].X - lP[i].X, minw);

                        }
                        for (int i = 0; i < lP.Count; i++)
                        {
                            // Each bar reaches from the point's Y down to the Y axis minimum.
                            pt1 = Parent.ScreenCoords(axisx, axisy, new DataPoint(lP[i].X - minw / 3, lP[i].Y));
                            pt2 = Parent.ScreenCoords(axisx, axisy, new DataPoint(lP[i].X + minw / 3, axisy.MinVal));
                            rectf = new RectangleF(pt1, new SizeF(pt2.X - pt1.X, pt2.Y - pt1.Y));
                            rectl.Add(rectf);
                        }
                        if (rectl.Count > 0)
                        {
                            // The bars are outlined and then filled in the pen's colour, and the
                            // brush is disposed by the using block.
                            g.DrawRectangles(LineStyle, rectl.ToArray());
                            using (SolidBrush brush = new SolidBrush(LineStyle.Color))
                            {
                                g.FillRectangles(brush, rectl.ToArray());
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The message box uses the application's product name as its caption, and the
                // exception is not rethrown.
                MessageBox.Show(ex.Message, Application.ProductName);
            }
        }

        /// <summary>
        /// Needs a non-null Parent. For each RetValues entry it converts pMin, pMax and the four
        /// pts to screen positions in dMin, dMax and dPts using the current axes, then lets the
        /// contour draw itself from those. Because the conversion runs on every call, the screen
        /// positions follow any change in axis range.
        /// </summary>
        public void DrawContour(Graphics g, RectangleF r)
        {

            if (m_contour != null && m_contour.RetValues != null)
            {
                ChartAxis axisx = XDockType == DockStyle.Bottom ? Parent.BottomAxis : Parent.TopAxis;
                ChartAxis axisy = YDockType == DockStyle.Left ? Parent.LeftAxis : Parent.RightAxis;
                SetBounds(r.Left - Parent.LeftAxis.Width, r.Bottom - Parent.BottomAxis.Height   , r.Right   - Parent.RightAxis.Width, r.Top - Parent.TopAxis.Height);
                for (int i = 0; i < m_contour.RetValues.Count; i++)
                {
                    m_contour.RetValues[i].dMin = Parent.ScreenCoords(axisx, axisy, m_contour.RetValues[i].pMin);
                    m_contour.RetValues[i].dMax = Parent.ScreenCoords(axisx, axisy, m_contour.RetValues[i].pMax);
                    for (int j = 0; j < 4; j++)
                    {
                        m_contour.RetValues[i].dPts[j] = Parent.ScreenCoords(axisx, axisy, m_contour.RetValues[i].pts[j]);
                    }
                }
                m_contour.Draw(g);
            }
        }
        /// <summary>
        /// Reads CellIdx from the key Prefix + "CellIdx" in Section, defaulting to -1; this format
        /// does not read LayerIdx.
        /// </summary>
        public override void ReadIniFile(IniFile fi, string Section, string Prefix, bool LoadData = false)
        {
            CellIdx = fi.ReadInteger(Section, Prefix + "CellIdx", -1);
            base.ReadIniFile(fi, Section, Prefix, LoadData);
        }
        public override void WriteIniFile(StreamWriter fo, string Prefix)
        {
            // Writes the key with the same prefix ReadIniFile looks for, for example
            // "S1_CellIdx=5" for Prefix "S1_", before the base class's lines.
            fo.WriteLine(Prefix + "CellIdx=" + (CellIdx));
            base.WriteIniFile(fo, Prefix);
        }
        public override void ReadIniFile11(IniFile fi, string Section, string Prefix, bool LoadData = false)
        {
            // This format keeps each series in its own section named Section.Prefix (as the chart
            // writes it and the base class reads it), with unprefixed keys.
            CellIdx = fi.ReadInteger(Section + "." + Prefix, "CellIdx", -1);
            // LayerIdx also defaults to -1 when the key is missing from the series section.
            LayerIdx = fi.ReadInteger(Section + "." + Prefix, "LayerIdx", -1);
            base.ReadIniFile11(fi, Section, Prefix, LoadData);
        }

        /// <summary>
        /// Writes no section header or prefix, so the caller must already have opened the series
        /// section that ReadIniFile11 reads from.
        /// </summary>
        public override void WriteIniFile11(StreamWriter fo)
        {
            fo.WriteLine("CellIdx=" + (CellIdx));
            fo.WriteLine("LayerIdx=" + (LayerIdx));
            base.WriteIniFile11(fo);
        }
        #endregion methods
    }
}
