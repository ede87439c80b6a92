/*
 * Holds one plotted data series: its points, a running min/max range, and its line, symbol and bar
 * styles, and draws it on a parent chart control through that control's axes. Points come in
 * through Add or AddPoint, which pass their values through CheckValue so the range keeps up.
 * UpdateMinMax rebuilds the range from the stored points after SetRange or after Points is edited
 * directly. Draw maps valid points to screen coordinates with the parent's ScreenCoords and
 * renders one of three things: a polyline with optional symbols, symbols alone, or bars. Settings
 * move to and from ini-style files in a prefixed or a per-section key layout, and Set_Properties
 * copies styling between series.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace EVRALIX
{
	[Serializable]
    public class  ChartSeries
	{

        /// <summary>
        /// Sentinel value: a coordinate equal to it is left out of the min/max range, and points
        /// whose Y equals it are not drawn.
        /// </summary>
        protected double m_invalidflag = -999;

        protected bool m_visible = true;
        protected bool m_showline = true;
        protected bool m_showlegend = true;

        protected bool m_tranform = true;
        
        /// <summary>
        /// Step between drawn symbols when IsSkipSymb is on; 1 puts a symbol on every point.
        /// </summary>
        protected int m_nSkipPoints = 1;  //for skip symbol

        protected Pen m_line = new Pen(Color.Black);
        protected SymbolObject m_symbol = new SymbolObject(SymbolStyle.Circle, Color.Yellow);
        protected List<DataPoint> m_points = new List<DataPoint>();	//外部变量points 中存放的可以认为是象素点 要得到x，需要由外部转换

        // Min and Max point vertex, as true physical units
        protected DataPoint	m_pmin = new DataPoint(float.NaN, Single.NaN);
        /// <summary>
        /// NaN in a bound means it is not set yet; CheckValue treats it so and replaces it with the
        /// first valid value.
        /// </summary>
        protected DataPoint	m_pmax = new DataPoint(float.NaN, Single.NaN);

		/// <summary>
		/// Rebuilt by SetBounds on each Draw; Width and Height report it.
		/// </summary>
		protected RectangleF m_rect;	//坐标范围 0~bottom.Width-left.Width

		protected string	m_title = "Noname";
        protected DockStyle m_xtype = DockStyle.Bottom;
        protected DockStyle m_ytype = DockStyle.Left;

        protected bool m_showsymbol;                            //显示符号

        protected bool m_isskipsymb = false;                    //是否跳动符号

        protected bool m_showBar = false;//是否显示柱状图

        protected BeltaVia m_parent = null;     //所在的绘图控件
        protected ChartAxis m_xaxis = null;     //横坐标
        protected ChartAxis m_yaxis = null;     //纵坐标

        /// <summary>
        /// Saved to and read from files under the key ShowAxisTilte.
        /// </summary>
        protected bool m_isupdatetoaxis = true;  //是否自动更新是否显示标题

        public bool isCorrelation = false;
        public bool isBoxW = false;
        public bool isBoxW2 = false;

		public string Title { get { return m_title; } set { m_title = value; } }
        public DockStyle XDockType { get { return m_xtype; } set { m_xtype = value; } }
        public DockStyle YDockType { get { return m_ytype; } set { m_ytype = value; } }

        public int SkipPoints { get { return m_nSkipPoints; } set { m_nSkipPoints = value; } }        

        public BeltaVia Parent { get { return m_parent; } set { m_parent = value; } }
        public ChartAxis XAxis { get { return m_xaxis; } set { m_xaxis = value; } }
        public ChartAxis YAxis { get { return m_yaxis; } set { m_yaxis = value; } }
        public bool IsSkipSymb { get { return m_isskipsymb; } set { m_isskipsymb = value; } }

        public bool Visible { get { return m_visible; } set { m_visible = value; } }

        public bool ShowLegend { get { return m_showlegend; } set { m_showlegend = value; } }

        public Pen LineStyle { get { return m_line; } set { m_line = value; } }

        public SymbolObject Symbol { get { return m_symbol; } set { m_symbol = value; } }

        public bool ShowLine { get { return m_showline; } set { m_showline = value; } }

        public bool ShowSymbol { get { return m_showsymbol; } set { m_showsymbol = value; } }

        public List< DataPoint> Points { get { return m_points; } set { m_points = value; } }

		/// <summary>
		/// Span from the first to the last stored X, so it assumes points are in X order; with
		/// fewer than two points it is 0. Example: X values 2, 5, 9 give 7.
		/// </summary>
		public double TimeLength
		{
			get
			{
				if(m_points.Count >= 2)
				{
					return m_points[m_points.Count-1].X-m_points[0].X;
				}

				return 0;
			}
		}

        /// <summary>
        /// Both sizes come from the bounds set by the last Draw and read 0 while the series is
        /// hidden.
        /// </summary>
        public double Width
        {
            get
            {
               if (!m_visible)
                    return 0;

                return m_rect.Width;
            }
        }
        public double Height
        {
            get
            {
                if (!m_visible) return 0;

                return m_rect.Height;
            }
        }

        public double InvalidFlag { get { return m_invalidflag; } set { m_invalidflag = value; } }

        public bool ShowBar
        {
            get
            { return m_showBar; }
            set
            { m_showBar = value; }
        }

        public bool bTranform { get { return m_tranform; } set { m_tranform = value; } }

        public bool IsUpdatetoAxis { get { return m_isupdatetoaxis; } set { m_isupdatetoaxis = value; } }

        /// <summary>
        /// These read the running bounds and return NaN until a valid value has been recorded.
        /// </summary>
        public double Xmin
        { get { return m_pmin.X; } }

        public double Xmax
        { get { return m_pmax.X; } }

        public double Ymin
        { get { return m_pmin.Y; } }

        public double Ymax
        { get { return m_pmax.Y; } }


        public string FilePath = "";

        #region  构造函数

        /// <summary>
        /// Leaves Parent and the axes null; Parent must be assigned before Draw, which dereferences
        /// it.
        /// </summary>
        public ChartSeries()
		{
		}

        /// <summary>
        /// Builds one Y and one X axis from the parent's matching axis, copying its properties and
        /// values. Field initializers have already set the dock types to Left and Bottom, so this
        /// constructor takes the Left and Bottom branches; with a null parent no axes are made.
        /// </summary>
        public ChartSeries(BeltaVia parent)
        {
            m_parent = parent;
            if (m_parent != null)
            {
                if (YDockType == DockStyle.Right)
                {
                    if (YAxis == null)
                    {
                        m_yaxis = new ChartAxis(m_parent, DockStyle.Right, m_parent.RightAxis.Visible);
                    }

                    m_yaxis.SetProperties(m_parent.RightAxis);
                    m_yaxis.SetValues(m_parent.RightAxis);
                }
                else if (YDockType == DockStyle.Left)
                {
                    if (YAxis == null)
                    {
                        YAxis = new ChartAxis(m_parent, DockStyle.Left, m_parent.LeftAxis.Visible);
                    }

                    YAxis.SetProperties(m_parent.LeftAxis);
                    YAxis.SetValues(m_parent.LeftAxis);
                }

                if (XDockType == DockStyle.Top)
                {
                    if (XAxis == null)
                    {
                        XAxis = new ChartAxis(m_parent, DockStyle.Top, m_parent.TopAxis.Visible);
                    }
                    XAxis.SetProperties(m_parent.TopAxis);
                    XAxis.SetValues(m_parent.TopAxis);
                }
                else if (XDockType == DockStyle.Bottom)
                {
                    if (XAxis == null)
                    {
                        XAxis = new ChartAxis(m_parent, DockStyle.Bottom, m_parent.BottomAxis.Visible);
                    }
                    XAxis.SetProperties(m_parent.BottomAxis);
                    XAxis.SetValues(m_parent.BottomAxis);
                }
            }
        }

        #endregion

        #region 基本功能函数

        //将这个数据曲线的坐标范围，转成左右坐标系的坐标范围
        public void SetBounds(float x1, float y1, float x2, float y2)
		{
            // Draw calls this with the drawing rectangle's edges offset by the parent's axis
            // widths and heights, so m_rect follows the last drawn area.
            m_rect = Utilities.RectangleF(x1, y1, x2, y2);
		}

        //判断点是否在曲线范围之内
        public bool IsInside( DataPoint point)
        {
            // Inclusive on all edges; while any bound is NaN every comparison is false, so no
            // point counts as inside.
            return (point.X >= m_pmin.X && point.X <= m_pmax.X && point.Y >= m_pmin.Y && point.Y <= m_pmax.Y);
        }

        //初始化最大值和最小值
        public void SetRange()
        {
            // Clears the range to NaN so the next CheckValue seeds it; stored points are not
            // touched.
            m_pmin = new DataPoint(Double.NaN, Single.NaN);
            m_pmax = new DataPoint(Double.NaN, Single.NaN);
        }

        //更新最大最小值
        public void CheckValue(double x, double y)
		{
            // Each axis is checked on its own, so a point with a valid X but an invalid Y still
            // widens the X range. Example: with min X 3 and max X 5, CheckValue(1, y) sets min X
            // to 1 and leaves max at 5.
            if (x != InvalidFlag)
            {
                if (Double.IsNaN(m_pmin.X) || m_pmin.X > x)
                    m_pmin.X = x;
                if (Double.IsNaN(m_pmax.X) || m_pmax.X < x)
                    m_pmax.X = x;
            }

            if (y != InvalidFlag)
            {
                // Y bounds are held as float, so y is narrowed when stored.
                if (Single.IsNaN(m_pmin.Y) || m_pmin.Y > y)
                    m_pmin.Y = (float)y;
                if (Single.IsNaN(m_pmax.Y) || m_pmax.Y < y)
                    m_pmax.Y = (float)y;
            }
		}

        //遍历 更新最大和最小值
        public void UpdateMinMax()
        {
            // Rebuilds the range from each point's Values array, not from its Y; NaN entries are
            // skipped and every other value is paired with the point's X. A point with null Values
            // contributes nothing.
            m_pmin = new DataPoint(Double.NaN, Double.NaN);
            m_pmax = new DataPoint(Double.NaN, Double.NaN);

            foreach (DataPoint pt in Points)
            {
                double xx = pt.X;
                int count = pt.Values == null ? 0 : pt.Values.Length;
                float[] values = new float[count];
                for (int j = 0; j < count; j++)
                {
                    values[j] = pt.Values[j];
                    if (!Single.IsNaN(values[j]))
                        CheckValue(xx, values[j]);
                }
            } 
        }

        /// <summary>
        /// A NaN Y is stored but left out of the range; the point is appended whatever its values.
        /// </summary>
        public void Add(double x, double y)
        {
            if (!Double.IsNaN(y))
            {                
                CheckValue(x, y);
            }
            m_points.Add( new DataPoint(x, y));
        }

        /// <summary>
        /// The range is updated before the sentinel test, so a point whose X equals InvalidFlag is
        /// not stored, yet its Y can still widen the range.
        /// </summary>
        public void Add(DataPoint pt)
        {
            CheckValue(pt.X, pt.Y);

            if (pt.X != m_invalidflag && pt.X != m_invalidflag)
                m_points.Add(pt);
        }

        /// <summary>
        /// The values are copied into a new array, so later changes to the caller's array do not
        /// reach the stored point; null gives an empty array. Each non-NaN value widens the range,
        /// paired with time as X.
        /// </summary>
        public void AddPoint(double time, float[] values)
        {
            int count = values == null ? 0 : values.Length;
            double t = time;
            float[] v = new float[count];
            for (int k = 0; k < count; k++)
            {
                v[k] = values[k];
                if (!Single.IsNaN(v[k]))
                {
                    CheckValue(time, v[k]);
                }
            }

            m_points.Add(new DataPoint(t, v));
        }
        #endregion

        //绘图
        public virtual void Draw(Graphics g, RectangleF r)	 //data range
        {
            if (m_points == null || m_points.Count == 0)
                return;

            try
            {
                // Any X dock other than Bottom uses the top axis, and any Y dock other than Left
                // uses the right axis.
                ChartAxis bottom = (XDockType == DockStyle.Bottom) ? m_parent.BottomAxis : m_parent.TopAxis;
                ChartAxis left = (YDockType == DockStyle.Left) ? m_parent.LeftAxis : m_parent.RightAxis;
                                
                //set the bounds using system axis
                SetBounds(r.Left - m_parent.LeftAxis.Width, r.Bottom - m_parent.BottomAxis.Height,
                            r.Right - m_parent.RightAxis.Width, r.Top - m_parent.TopAxis.Height);

                // Screen points of the valid entries in data order; skipped entries are bridged by
                // the line, not left as gaps.
                List<PointF> plist = new List<PointF>();

                double x = 0, y = 0;

                if (!ShowBar)
                {
                    if (ShowLine)
                    {
                        // Index from which the next symbol may be drawn; if that index is invalid,
                        // the next valid point gets the symbol. Example: SkipPoints 3 with every
                        // point valid puts symbols at indices 0, 3 and 6.
                        int skpos = 0;

                        for (int i = 0; i < m_points.Count; i++)
                        {
                            if (m_points[i].Y == InvalidFlag)
                                continue;

                            if (Double.IsNaN(m_points[i].X) || Double.IsNaN(m_points[i].Y))
                                continue;

                            x = m_points[i].X;
                            y = m_points[i].Y;

                            plist.Add(m_parent.ScreenCoords(bottom, left, new DataPoint(x, y)));

                            if (ShowSymbol && i >= skpos && i < m_points.Count)
                            {
                                m_symbol.DrawGDI(g, plist[plist.Count - 1].X, plist[plist.Count - 1].Y);

                                // A SkipPoints outside 1..Count falls back to a symbol on every
                                // point.
                                if (m_isskipsymb && SkipPoints > 0 && SkipPoints <= m_points.Count)
                                {
                                    skpos = i + SkipPoints;
                                }
                                else
                                {
                                    skpos = i + 1;
                                }
                            }
                        }

                        // DrawLines takes at least two points, so a single valid point shows only
                        // as its symbol, if symbols are on.
                        if (plist.Count > 1)
                            g.DrawLines(LineStyle, plist.ToArray());
                    }
                    else if (ShowSymbol)
                    {
                        // This mode jumps the index instead of tracking skpos, so a jump counts
                        // invalid points as well as valid ones.
                        for (int i = 0; i < m_points.Count; i++)
                        {
                            if (m_points[i].Y == InvalidFlag)
                                continue;

                            if (Double.IsNaN(m_points[i].X) || Double.IsNaN(m_points[i].Y))
                                continue;

                            PointF p = new PointF();
                            
                            x = m_points[i].X;
                            y = m_points[i].Y;

                            p = m_parent.ScreenCoords(bottom, left, new DataPoint(x, y));

                            m_symbol.DrawGDI(g, p.X, p.Y);

                            // The index then jumps past the skipped points. The loop's own
                            // increment supplies the last step of the jump.
                            if (m_isskipsymb && SkipPoints > 0 && SkipPoints <= m_points.Count)
                            {
                                i += SkipPoints - 1;
                            }
                            
                        }
                    }
                }
                else  //柱状图
                {
                    List<RectangleF> rlist = new List<RectangleF>();

                    RectangleF rct = new RectangleF();
                    PointF p1 = new PointF();
                    PointF p2 = new PointF();
                    PointF p3 = new PointF();

                    rlist.Clear();                    

                    // Each bar's corner is the point's screen position. Its width is a fifth of
                    // the screen X distance to the next point, and its height runs to the screen Y
                    // of the Y axis minimum at the same X. Example: screen X values of 100 and 150
                    // give a bar 10 wide. Points outside the series range are skipped.
                    for (int i = 0; i < m_points.Count; i++)
                    {
                        if (!IsInside(m_points[i])
                            || m_points[i].Y == InvalidFlag
                            || Double.IsNaN(m_points[i].X) || Double.IsNaN(m_points[i].Y))
                            continue;

                        x = m_points[i].X;
                        y = m_points[i].Y;

                        p1 = m_parent.ScreenCoords(bottom, left, new DataPoint(x, y));

                        if (i < m_points.Count - 1)
                        {
                            x = m_points[i + 1].X;
                            y = m_points[i + 1].Y;

                            p2 = m_parent.ScreenCoords(bottom, left, new DataPoint(x, y));
                        }
                        
                        x = m_points[i].X;

                        p3 = m_parent.ScreenCoords(bottom, left, new DataPoint(x, (float)left.MinVal));

                        rct = new RectangleF(p1, new SizeF((p2.X - p1.X) / 5.0f, p3.Y - p1.Y));

                        rlist.Add(rct);
                    }

                    

                    if (rlist.Count > 0)
                    {
                        // Every bar is outlined and then filled in the line pen's colour.
                        g.DrawRectangles(LineStyle, rlist.ToArray());
                        using (SolidBrush brush = new SolidBrush(LineStyle.Color))
                        {
                            g.FillRectangles(brush, rlist.ToArray());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A drawing error is shown in a message box instead of being thrown to the caller.
                MessageBox.Show(e.Message);
            }
		}

        #region 数据输入输出
        /// <summary>
        /// Writes one key per setting, each named Prefix plus a dot plus the setting name. Dock
        /// styles are written as integer enum values so ReadIniFile can cast them back. The current
        /// range is written too.
        /// </summary>
        public virtual void WriteIniFile(StreamWriter fo, string Prefix)
        {
            fo.WriteLine(Prefix + ".Title={0}", Title);
            fo.WriteLine(Prefix + ".Visible={0}", m_visible);

            IniFile.WritePen(fo, Prefix + ".LineStyle", m_line);

            fo.WriteLine(Prefix + ".ShowLine={0}", m_showline);
            fo.WriteLine(Prefix + ".ShowSymbol={0}", m_showsymbol);

            IniFile.WriteSymbol(fo, Prefix + ".Symbol", m_symbol);
            fo.WriteLine(Prefix + ".ShowLegend={0}", m_showlegend);           

            fo.WriteLine(Prefix + ".XMin={0}", Xmin);
            fo.WriteLine(Prefix + ".XMax={0}", Xmax);
            fo.WriteLine(Prefix + ".YMin={0}", Ymin);
            fo.WriteLine(Prefix + ".YMax={0}", Ymax);

            fo.WriteLine(Prefix + ".IsSkipSymb={0}", m_isskipsymb);
            fo.WriteLine(Prefix + ".SkipPoints={0}", m_nSkipPoints);

            fo.WriteLine(Prefix + ".ShowBar={0}", m_showBar);

            fo.WriteLine(Prefix + ".XDockType={0}", (int)m_xtype);
            fo.WriteLine(Prefix + ".YDockType={0}", (int)m_ytype);

            fo.WriteLine(Prefix + ".InvalidFlag={0}", m_invalidflag);
        }

        /// <summary>
        /// The same settings with bare keys, for a section of their own, which ReadIniFile11 looks
        /// up as section.prefix; it adds the ShowAxisTilte flag.
        /// </summary>
        public virtual void WriteIniFile11(StreamWriter fo)
        {
            fo.WriteLine("Title={0}", Title);
            fo.WriteLine("Visible={0}", m_visible);

            IniFile.WritePen(fo, "LineStyle", m_line);

            fo.WriteLine("ShowLine={0}", m_showline);
            fo.WriteLine("ShowSymbol={0}", m_showsymbol);

            IniFile.WriteSymbol(fo, "Symbol", m_symbol);
            fo.WriteLine("ShowLegend={0}", m_showlegend);           

            fo.WriteLine("XMin={0}", Xmin);
            fo.WriteLine("XMax={0}", Xmax);
            fo.WriteLine("YMin={0}", Ymin);
            fo.WriteLine("YMax={0}", Ymax);

            fo.WriteLine("IsSkipSymb={0}", m_isskipsymb);
            fo.WriteLine("SkipPoints={0}", m_nSkipPoints);

            fo.WriteLine("ShowBar={0}", m_showBar);

            fo.WriteLine("XDockType={0}", (int)m_xtype);
            fo.WriteLine("YDockType={0}", (int)m_ytype);

            fo.WriteLine("InvalidFlag={0}", m_invalidflag);

            fo.WriteLine("ShowAxisTilte={0}", m_isupdatetoaxis);
        }

        /// <summary>
        /// Title and visibility are read only when LoadData is true and keep their values
        /// otherwise. Other missing keys fall back to the defaults shown, and every call replaces
        /// the pen and symbol.
        /// </summary>
        public virtual void ReadIniFile(IniFile fi, string Section, string Prefix, bool LoadData = false)
        {
            if (LoadData)
            {
                m_title = fi.ReadString(Section, Prefix + ".Title", m_title);
                m_visible = fi.ReadBoolean(Section, Prefix + ".Visible", false);
            }

            m_line = fi.ReadPen(Section, Prefix + ".LineStyle", null);

            m_showline = fi.ReadBoolean(Section, Prefix + ".ShowLine", true); 
            m_showsymbol = fi.ReadBoolean(Section, Prefix + ".ShowSymbol", false);

            m_symbol = fi.ReadSymbol(Section, Prefix + ".Symbol");
            m_showlegend = fi.ReadBoolean(Section, Prefix + ".ShowLegend", true);        

            m_isskipsymb = fi.ReadBoolean(Section, Prefix + ".IsSkipSymb", false);
            m_nSkipPoints = fi.ReadInteger(Section, Prefix + ".SkipPoints", 1);                               

            m_showBar = fi.ReadBoolean(Section, Prefix + ".ShowBar", false);

            m_xtype = (DockStyle)fi.ReadInteger(Section, Prefix + ".XDockType", (int)DockStyle.Bottom);//2
            m_ytype = (DockStyle)fi.ReadInteger(Section, Prefix + ".YDockType", (int)DockStyle.Left); //3

            m_invalidflag = fi.ReadInteger(Section, Prefix + ".InvalidFlag", -999);
        }

        public virtual void ReadIniFile11(IniFile fi, string section, string prefix, bool LoadData = false)
        {
            //如果没有读到数据，则直接返回
            string tsec = section + "." + prefix;

            // An empty section returns before any field changes, leaving the current settings as
            // they were.
            if (fi.ReadSection(tsec).Count <= 0)
                return;

            if (LoadData)
            {                
                m_visible = fi.ReadBoolean(tsec, "Visible", false);
                m_title = fi.ReadString(tsec, "Title", m_title);
            }

            m_line = fi.ReadPen(tsec, "LineStyle", null);

            m_showline = fi.ReadBoolean(tsec, "ShowLine", true);
            m_showsymbol = fi.ReadBoolean(tsec, "ShowSymbol", false);

            m_symbol = fi.ReadSymbol(tsec, "Symbol");

            m_showlegend = fi.ReadBoolean(tsec, "ShowLegend", true);            

            m_isskipsymb = fi.ReadBoolean(tsec, "IsSkipSymb", false);
            m_nSkipPoints = fi.ReadInteger(tsec, "SkipPoints", 1);                                

            m_showBar = fi.ReadBoolean(tsec, "ShowBar", false);

            m_xtype = (DockStyle)fi.ReadInteger(tsec, "XDockType", (int)DockStyle.Bottom);
            m_ytype = (DockStyle)fi.ReadInteger(tsec, "YDockType", (int)DockStyle.Left);

            m_invalidflag = fi.ReadInteger(tsec, "InvalidFlag", -999);

            m_isupdatetoaxis = fi.ReadBoolean(tsec, "ShowAxisTilte", true);            
        }
        #endregion

        #region 图形属性设置
        /// <summary>
        /// Copies styling, dock types, flags and axis properties from tseries, but not its points,
        /// title or parent. The pen and symbol are rebuilt from tseries' values, so the two series
        /// do not share those objects.
        /// </summary>
        public void Set_Properties(ChartSeries tseries, bool islayout = true)
        {            
            m_showline = tseries.ShowLine;
            m_line = new Pen(tseries.LineStyle.Color, tseries.LineStyle.Width);
            m_line.DashStyle = tseries.LineStyle.DashStyle;
            // The pen made from the colour has its solid brush already (under Mono, setting Brush from another pen left this pen with a temporary brush, freed when collected).

            m_symbol = new SymbolObject(SymbolStyle.Circle, Color.Yellow);
            m_symbol.Style = tseries.Symbol.Style;
            m_symbol.FillColor = tseries.Symbol.FillColor;
            m_symbol.Outline = tseries.Symbol.Outline;
            m_symbol.Size = tseries.Symbol.Size;

            m_showsymbol = tseries.ShowSymbol;

            m_isskipsymb = tseries.IsSkipSymb;			
            m_nSkipPoints = tseries.SkipPoints;
			m_invalidflag = tseries.InvalidFlag;

            m_isupdatetoaxis = tseries.IsUpdatetoAxis;

            bTranform = tseries.bTranform;

            m_xtype = tseries.XDockType;
            m_ytype = tseries.YDockType;

            m_visible = tseries.Visible;

            m_showBar = tseries.ShowBar;

            isBoxW2 = tseries.isBoxW2;
            isBoxW = tseries.isBoxW;
            isCorrelation = tseries.isCorrelation;


            // Axis properties are copied only when both series have that axis; islayout is passed
            // on to the axis.
            if (XAxis != null && tseries.XAxis != null)
                XAxis.SetProperties(tseries.XAxis, islayout);

            if (YAxis != null && tseries.YAxis != null)
                YAxis.SetProperties(tseries.YAxis, islayout);
        }

        #endregion

        /// <summary>
        /// A series shows by its title wherever it is turned into text, such as in list controls.
        /// </summary>
        public override string ToString()
        {
            return this.Title;
        }
	}
}
