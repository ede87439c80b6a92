/*
 * Lays out and paints a chart inside a WinForms user control, and saves and restores its layout as
 * ini sections. Add attaches each series to an axis pair, gives it the next palette color, and
 * widens the axis ranges. OnPaint renders Draw into a cached bitmap; Draw places the plot
 * rectangle m_rect from the paddings, titles and axis sizes, then draws titles, axes, markers,
 * series and the legend. m_rect is shared state: IsInside, marker drawing and the mouse handlers
 * all use whatever the last full Draw left there. A mouse down picks a Selection and may start a
 * legend or marker drag, mouse move updates the dragged marker, and mouse up ends the drag.
 * WriteIniFile and ReadIniFile name their sections from the given section prefix and number
 * series, markers and comments by position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;

namespace EVRALIX {
	[Serializable]
	public partial class BeltaVia : System.Windows.Forms.UserControl {
		/// <summary>
		/// Series in drawing order. Add appends to this list and Clear empties it. The Series
		/// property can replace the whole list, and then Add is bypassed.
		/// </summary>
		private List<ChartSeries> m_series = new List<ChartSeries>();
		private Pen m_grid_pen = new Pen(Color.Gray, 0.1f);
		/// <summary>
		/// Extra vertical space below the titles. Draw adds it both to the plot's top edge and to
		/// the running title position.
		/// </summary>
		protected float m_title_pad = 0f;
		/// <summary>
		/// Nominal size. The constructor sizes the control from it and places the legend at half
		/// the width and a third of the height. ReadIniFile and SetProperties overwrite it, and
		/// WriteIniFile writes it as Width and Height.
		/// </summary>
		private int m_width = 800;
		private int m_height = 400;
		public Color BackgroundColor { get; set; }
		/// <summary>
		/// BoxStyle and BoxLines both read and write m_box, so setting either one changes the frame
		/// Draw paints when ShowBox is on.
		/// </summary>
		public Pen BoxStyle {
			get { return m_box; }
			set { m_box = value; }
		}
		/// <summary>
		/// The constructor sets this to 1 January of the current year.
		/// </summary>
		public DateTime DateBase {
			get { return m_datebase; }
			set {m_datebase = value;	}
		}
		public Pen BoxLines {
			get { return m_box;}
			set {
				m_box = value;
			}
		}
		public Pen GridLines {
			get {
				return m_grid_pen;
			}
			set {
				m_grid_pen = value;
			}
		}
		public float PaddingTop {
			get { return m_pad_top; }
			set { m_pad_top = value; }
		}
		public float PaddingLeft {
			get { return m_pad_left; }
			set { m_pad_left = value; }
		}
		public float PaddingRight {
			get { return m_pad_right; }
			set { m_pad_right = value; }
		}
		public float PaddingBottom {
			get { return m_pad_bottom; }
			set { m_pad_bottom = value; }
		}
		public float TitlePadding {
			get { return m_title_pad; }
			set { m_title_pad = value; }
		}
		public float TitleGap {
			get { return m_title_gap; }
			set { m_title_gap = value; }
		}
        
		/// <summary>
		/// Defaults in pixels. In Draw, m_pad_top also stands in for the height of a hidden main
		/// title, subtitle, top axis or bottom axis.
		/// </summary>
		protected float m_pad_top = 4.0f;
		protected float m_pad_left = 4.0f;
		protected float m_pad_right = 4.0f;
		protected float m_pad_bottom = 4.0f;
		protected float m_title_gap = 4.0f;
		/// <summary>
		/// Each Add takes the next color from this palette, so a series' line color depends on how
		/// many series were added before it, including any removed by Clear.
		/// </summary>
		protected ColorChart m_colors = new ColorChart(false);
		protected Pen m_box = new Pen(Color.Black, 2);
		/// <summary>
		/// Back buffer for OnPaint. OnPaint recreates it when the client width changes, and
		/// OnResize recreates it whenever both client dimensions are positive.
		/// </summary>
		protected Bitmap m_bitmap = null;
		/// <summary>
		/// Plot area from the last full Draw. Until the first Draw it is an empty rectangle at the
		/// origin, so IsInside matches only the point (0,0).
		/// </summary>
		protected RectangleF m_rect;
		protected List<ChartMarker> m_marker = new List<ChartMarker>();     
		/// <summary>
		/// Index into Markers of the marker picked by the last mouse down. OnMouseMove and
		/// OnMouseUp read it while IsMoveMarker is set.
		/// </summary>
		protected int m_imarker = 0;
		protected List<Comments> m_comments = new List<Comments>();
		protected DateTime m_datebase ;

		/// <summary>
		/// Mouse position and legend location saved when a legend drag starts.
		/// </summary>
		protected double m_xLegendOld = 0,m_yLegendOld = 0;
		protected double m_xLegendPosOld = 0,m_yLegendPosOld = 0;
		protected double m_xl;
		protected double m_yl;


		public string Name = "";
        /// <summary>
        /// Format string from the last ReadIniFile, normalized so "1,1" reads as "1.1". It stays
        /// "1" until a file is read.
        /// </summary>
        public string iniFormat = "1";
		public ChartTitle MainTitle;
		public ChartTitle SubTitle;
        public ChartAxis TopAxis;
        public ChartAxis LeftAxis;
        public ChartAxis RightAxis;
        public ChartAxis BottomAxis;
        public ChartLegend Legend;
		public bool ShowGrid;
        /// <summary>
        /// Gates both marker drawing in Draw and marker hit-testing in OnMouseDown.
        /// </summary>
        public bool ShowMarker;
		public bool ShowBox = true;
		public int nMajorTick = 10;
        public int nMarkers = 5;
		public bool IsSettingLoaded = false;
		public bool IsInit;
		public Bitmap Bitmap 
		{
			get { return m_bitmap; }
			set { m_bitmap = value; }
		}
        public int cWidth {
            get { return m_width; }
            set { m_width = value; }
        }
        public int cHeight {
            get { return m_height; }
            set { m_height = value; }
        }
		/// <summary>
		/// InitMarker fills this list with five markers and InitComments fills Comments with two.
		/// SetProperties and the ini methods match entries by their index.
		/// </summary>
		public List<ChartMarker> Markers = new List<ChartMarker>();
		public List<Comments> Comments = new List<Comments>();
		/// <summary>
		/// When this is ZOOM, OnPaint outlines PrevRec in white and LastRec in black on top of the
		/// chart image.
		/// </summary>
		public DrawMode DrawMode = DrawMode.NONE;
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<ChartSeries> Series {
			get { return m_series;}
			set { m_series = value;}
		}
		public RectangleF PrevRec = new RectangleF();
		public RectangleF LastRec = new RectangleF();
		/// <summary>
		/// Draw draws series only when this is below 3, which covers Scatter, Curve and LOG but not
		/// PRF.
		/// </summary>
		public int ChartType = 0;
		/// <summary>
		/// Values of ChartType: PRF charts draw no legend entries, Curve and LOG charts add the
		/// legend's subtitle.
		/// </summary>
		public enum ChartTypes { Scatter, Curve, LOG, PRF }
		/// <summary>
		/// Draw raises PrePaint first and PostPaint after sizing the legend. Both get the drawing
		/// rectangle rounded to whole pixels.
		/// </summary>
		public event EventHandler<PaintEventArgs> PrePaint;
		public event EventHandler<PaintEventArgs> PostPaint;
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Selection = null;
		/// <summary>
		/// While IsMoveLegend is true, Draw skips the titles, axes, markers and series and runs
		/// only the events and the legend step.
		/// </summary>
		public bool IsMoveLegend = false;
		public bool IsMoveMarker = false;
		/// <summary>
		/// InitializeComponent runs first; the control is then resized to 800x400 from cWidth and
		/// cHeight. The legend's starting point, (400, 133), uses integer division of those values.
		/// </summary>
		public BeltaVia() {
			InitializeComponent();
			this.Size = new System.Drawing.Size(cWidth, cHeight);
			m_datebase = new DateTime(DateTime.Now.Year, 1, 1);
			this.BackgroundColor = Color.White;
			this.MainTitle = new ChartTitle(this, DockStyle.Top, true, "Main Title");
			this.MainTitle.Font = new Font(StringConstants.FontName, 14, FontStyle.Bold);
			this.SubTitle = new ChartTitle(this, DockStyle.Top, true, "Sub Title");
			this.SubTitle.Font = new Font(StringConstants.FontName, 12, FontStyle.Bold);
			this.TopAxis = new ChartAxis(this, DockStyle.Top, false, "X2", null);
			TopAxis.Zoomable = true;
			this.LeftAxis = new ChartAxis(this, DockStyle.Left, true, "Y1", null);
			LeftAxis.Zoomable = false;
			this.RightAxis = new ChartAxis(this, DockStyle.Right, false, "Y2", null);
			RightAxis.Zoomable = false;
			// The right axis draws no grid: its grid flag is off and its major and minor line pens
			// have zero width.
			RightAxis.MajorLines.Width = 0;
			RightAxis.MinorLines.Width = 0;
			this.RightAxis.ShowGridLine = false;
			this.BottomAxis = new ChartAxis(this, DockStyle.Bottom, true, "X1", null);
			BottomAxis.Zoomable = true;
			this.Legend = new ChartLegend(this, new PointF(this.cWidth / 2, this.cHeight / 3), DockStyle.None);
			this.InitMarker();
			this.InitComments();
		}

		/// <summary>
		/// Returns the bottom axis if it is visible and the top axis otherwise, even when the top
		/// axis is hidden too. Marker dragging and ToString use it.
		/// </summary>
		public ChartAxis PrimaryXAxis() {
			if (this.BottomAxis.Visible)
				return this.BottomAxis;
			else
				return this.TopAxis;
		}

		/// <summary>
		/// Same choice for Y: the left axis if it is visible, otherwise the right axis.
		/// </summary>
		public ChartAxis PrimaryYAxis() {
			if (this.LeftAxis.Visible)
				return this.LeftAxis;
			else
				return this.RightAxis;
		}

		/// <summary>
		/// Bounds are inclusive on all four edges of the last m_rect.
		/// </summary>
		public bool IsInside(Point point) {
			return ((point.X >= m_rect.Left) && (point.X <= m_rect.Right) && (point.Y >= m_rect.Top) && (point.Y <= m_rect.Bottom));
		}
		/// <summary>
		/// Removes the series only. Axis ranges stay as they are, and the palette keeps advancing
		/// from where it was.
		/// </summary>
		public void Clear() {
			m_series.Clear();
		}

		/// <summary>
		/// Replaces any existing markers with five new ones titled Marker_1 to Marker_5.
		/// </summary>
		public void InitMarker() {
			if (this.Markers == null) {
				this.Markers = new List<ChartMarker>();
			}
			this.Markers.Clear();
			for (int i = 0; i < 5; i++) {
				var marker = new ChartMarker(this);
				marker.Title = "Marker_" + (i + 1);
				this.Markers.Add(marker);
			}
		}
		/// <summary>
		/// Replaces any existing comments with two new ones titled Comment_1 and Comment_2.
		/// </summary>
		public void InitComments() {
			if (this.Comments == null) {
				this.Comments = new List<Comments>();
			}
			this.Comments.Clear();
			for (int i = 0; i < 2; i++) {
				var comment = new Comments(this);
				comment.Title = "Comment_" + (i + 1);
				this.Comments.Add(comment);
			}
		}

		public void Add(ChartSeries series) {
			//檢查有否超過XAxis軸的範圍
			ChartAxis xaxis = (series.XDockType == DockStyle.Bottom) ? this.BottomAxis : this.TopAxis;
			ChartAxis yaxis = (series.YDockType == DockStyle.Left) ? this.LeftAxis : this.RightAxis;
			series.LineStyle.Color = m_colors.NextColor();
			series.Parent = this;
            // An empty range is widened by 0.5 on each side, so 3..3 becomes 2.5..3.5 and the
            // range is never zero wide.
            if (xaxis.MaxVal == xaxis.MinVal) { xaxis.MinVal -= 0.5f; xaxis.MaxVal += 0.5; }
            if (yaxis.MaxVal == yaxis.MinVal) { yaxis.MinVal -= 0.5f; yaxis.MaxVal += 0.5; }
            // The first series always sets the range to its own extents. Later series only widen
            // it, and only when AutoScale is on; a NaN bound is always replaced.
            if (xaxis.AutoScale || this.m_series.Count == 0) {
				if (this.m_series.Count == 0 || double.IsNaN(xaxis.MinVal) || xaxis.MinVal > series.Xmin) 
					xaxis.MinVal = series.Xmin;
				if (this.m_series.Count == 0 || double.IsNaN(xaxis.MaxVal) || xaxis.MaxVal < series.Xmax) 
					xaxis.MaxVal = series.Xmax;
                // A single-valued series, such as Xmin = Xmax = 5 on an empty chart, gives
                // 4.5..5.5 here.
                if (xaxis.MaxVal == xaxis.MinVal) { xaxis.MinVal -= 0.5f; xaxis.MaxVal += 0.5; }
                // Ticks are rebuilt and the view reset to the full range only when MaxVal is
                // finite. A NaN or infinite maximum keeps the previous ticks and view.
                if (!double.IsInfinity(xaxis.MaxVal) && !double.IsNegativeInfinity(xaxis.MaxVal) && !double.IsNaN(xaxis.MaxVal)) {
                    xaxis.InitTick();
                    xaxis.UpdateTicks();
                    xaxis.MaxView = xaxis.MaxVal;
                    xaxis.MinView = xaxis.MinVal;
                }
			} 
			if (yaxis.AutoScale || this.m_series.Count == 0) {
				if (this.m_series.Count == 0 || yaxis.MinVal > series.Ymin || double.IsNaN(yaxis.MinVal)) yaxis.MinVal = series.Ymin;
				if (this.m_series.Count == 0 || yaxis.MaxVal < series.Ymax || double.IsNaN(yaxis.MaxVal)) yaxis.MaxVal = series.Ymax;
                if (yaxis.MaxVal == yaxis.MinVal) { yaxis.MinVal -= 0.5f; yaxis.MaxVal += 0.5; }
                if (!double.IsInfinity(yaxis.MaxVal) && !double.IsNegativeInfinity(yaxis.MaxVal) && !double.IsNaN(yaxis.MaxVal)) {
                    yaxis.InitTick();
                    yaxis.UpdateTicks();
                    yaxis.MaxView = yaxis.MaxVal;
                    yaxis.MinView = yaxis.MinVal;
                }
			}
			// The axes are assigned and the series appended only after scaling, so the Count == 0
			// checks above see the count before this series.
			series.XAxis = xaxis;
			series.YAxis = yaxis;
			this.m_series.Add(series);
		}

		/// <summary>
		/// A null axis leaves its coordinate at 0. Both overloads map X and Y independently through
		/// each axis' transformation.
		/// </summary>
		public PointF ScreenCoords(ChartAxis xAxis, ChartAxis yAxis, DataPoint point) {
			float x = 0, y = 0;
			if (xAxis != null) 
                x = xAxis.Transformation.Forward(point.X);
			if (yAxis != null) 
                y = yAxis.Transformation.Forward(point.Y);
			return new PointF(x, y);
		}
		public PointF ScreenCoords(ChartAxis xAxis, ChartAxis yAxis, Point3D point) {
			float x = 0, y = 0;
			if (xAxis != null) {
                x = xAxis.Transformation.Forward(point.X);
            }
			if (yAxis != null) {
                y = yAxis.Transformation.Forward(point.Y);
            }
			return new PointF(x, y);
		}
		/// <summary>
		/// A null axis leaves both its position and its length at 0.
		/// </summary>
		public RectangleF ScreenCoords(ChartAxis xAxis, ChartAxis yAxis, RectangleF profile) {
			double x = 0, y = 0, w = 0, h = 0;
			if (xAxis != null) {
                x = xAxis.Transformation.Forward(profile.Left);
            }
			if (yAxis != null) {
                y = yAxis.Transformation.Forward(profile.Top);
            }
			// Width and height are the distance between the mapped edges, so they come out as
			// screen lengths.
			if (xAxis != null) w = xAxis.Transformation.Forward(profile.Left + profile.Width) - x;
			if (yAxis != null) h = yAxis.Transformation.Forward(profile.Top + profile.Height) - y;
			return new RectangleF((float)x, (float)y, (float)w, (float)h);
		}

		/// <summary>
		/// Inverse of ScreenCoords: pixel positions go back through each axis' Backward mapping,
		/// and a null axis yields 0.
		/// </summary>
		public DataPoint DataCoords(ChartAxis xAxis, ChartAxis yAxis, PointF point) {
			double x = 0, y = 0;
			if (xAxis != null) {
                x = xAxis.Transformation.Backward(point.X);
            }
			if (yAxis != null) {
                y = yAxis.Transformation.Backward(point.Y);
            }
			return new DataPoint(x, y);
		}

		/// <summary>
		/// With no subscribers this does nothing beyond building the event arguments.
		/// </summary>
		public void PreDraw(Graphics g, RectangleF rect) {
			PaintEventArgs e = new PaintEventArgs(g, Rectangle.Round(rect));
			if (this.PrePaint != null) {
				PrePaint(this, e);
			}
		}
		public void PostDraw(Graphics g, RectangleF rect) {
			PaintEventArgs e = new PaintEventArgs(g, Rectangle.Round(rect));
			if (this.PostPaint != null) {
				PostPaint(this, e);
			}
		}
		/// <summary>
		/// When isDraw is false, series are skipped and the legend is collapsed to zero size.
		/// </summary>
		public virtual void Draw(Graphics g, RectangleF rect, bool isDraw = true, bool isBitmap = false) {
			bool isDrawingLegend = false;
			try {
				this.PreDraw(g, rect);
				// During a legend drag, m_rect keeps its value from the last full Draw.
				if (!IsMoveLegend) {
					float right = rect.Width + rect.X, bottom = rect.Height + rect.Y;
					// A hidden left axis still reserves 8 pixels; a hidden right axis reserves 20.
					float left = m_pad_left + (rect.X) + (LeftAxis.Visible ? LeftAxis.Width : 8);
					// Example with rect.Y 0, padding 4, main title 20 high, subtitle 16 high, gap
					// 4, title padding 0 and top axis hidden: top = 4 + 20 + (4 + 16) + 0 + 4 =
					// 48.
					float top = m_pad_top + (rect.Y) + (this.MainTitle.Visible ? this.MainTitle.TextHeight : this.m_pad_top) +
							   (this.SubTitle.Visible ? this.m_title_gap + this.SubTitle.TextHeight : this.m_pad_top) +
							   this.m_title_pad + (this.TopAxis.Visible ? this.TopAxis.Height : this.m_pad_top);
					right = right - m_pad_right - (RightAxis.Visible ? RightAxis.Width : 20);
					bottom = bottom - m_pad_bottom - (BottomAxis.Visible ? BottomAxis.Height : m_pad_top);
					this.m_rect = new RectangleF(left, top, right - left, bottom - top);
					if (this.ShowBox) {
						g.DrawRectangle(m_box, left, top, right - left, bottom - top);
					}
					// The clip is cleared so titles and axes can draw outside the plot. It is then
					// set to m_rect so markers and series stay inside it.
					g.ResetClip();
					float x = this.m_rect.X;
					// Titles start at the plot's left edge, just below the top padding, and span
					// the plot's width.
					float y = m_pad_top + rect.Y;
					if (MainTitle.Visible) {
						MainTitle.Draw(g, x, y, this.m_rect.Width, MainTitle.TextHeight);
						y += MainTitle.TextHeight;
					}
					if (SubTitle.Visible) {
						SubTitle.Draw(g, x, y, this.m_rect.Width, SubTitle.TextHeight);
						y += m_title_gap + SubTitle.TextHeight;
					}
					y += m_title_pad;

					if (this.TopAxis.Visible)
						TopAxis.Draw(g, m_rect);
					if (this.BottomAxis.Visible)
						BottomAxis.Draw(g, this.m_rect);
					if (this.LeftAxis.Visible)
						this.LeftAxis.Draw(g, this.m_rect);
					if (RightAxis.Visible)
						this.RightAxis.Draw(g, this.m_rect);
					Region r = new Region(m_rect);
					g.Clip = r;
					r.Dispose();
					// Markers are drawn from the last index down, so Marker_1 ends up on top where
					// markers overlap.
					if (ShowMarker)
						for (int i = Markers.Count - 1; i >= 0; i--)
							if (this.Markers[i].Visible)
								Markers[i].Draw(g, m_rect);
					// Series are drawn in list order, so later series cover earlier ones.
					if (ChartType < 3 && isDraw)
						for (int counter = 0; counter < this.m_series.Count; counter++)
							if (this.m_series[counter].Visible)
								this.m_series[counter].Draw(g, m_rect);
				}

				// The legend is resized whenever it is visible and isDraw is set. Otherwise its
				// control shrinks to 0x0, which keeps it out of sight.
				if (Legend.Visible && isDraw) {
					if (!isDrawingLegend) Legend.UpdateSize();
				} else
					((Control)Legend).Size = new Size(0, 0);
				PostDraw(g, rect);
			}
			catch (Exception e) {
				MessageBox.Show(e.Message);
			}

		}

		/// <summary>
		/// The background is left unpainted because OnPaint clears the whole bitmap and copies it
		/// over the client area in one step.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {

		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			// 解決閃爍
			if(this.m_bitmap == null || this.m_bitmap.Width != this.ClientSize.Width){
				m_bitmap = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
			}
			using (Graphics g = Graphics.FromImage(m_bitmap)) {
				g.Clear(this.BackgroundColor);
				// Draw gets the full client rectangle, so the layout fills the control.
				this.Draw(g, this.ClientRectangle);
			}
			// 繪製 Bitmap 至顯示圖像
			e.Graphics.DrawImage(m_bitmap, 0, 0);
			// The zoom outlines are drawn on the screen graphics, not into the bitmap, so the next
			// paint without ZOOM removes them.
			if (this.DrawMode == DrawMode.ZOOM) {
				using (Pen pw = new Pen(Color.White), pb = new Pen(Color.Black)) {
					e.Graphics.DrawRectangle(pw, Rectangle.Round(this.PrevRec));
					e.Graphics.DrawRectangle(pb, Rectangle.Round(this.LastRec));
				}
			}
			 
		}

		/// <summary>
		/// Child EvralixControls, such as the legend, are pulled back inside when a resize leaves
		/// them fully out of view. Errors during resize are ignored.
		/// </summary>
		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			int w = this.ClientSize.Width;
			int h = this.ClientSize.Height;
			// A zero-sized client area keeps the old bitmap but still triggers a repaint.
			try {
				if (w > 0 && h > 0) {
					if (m_bitmap != null) m_bitmap.Dispose();
					m_bitmap = new Bitmap(w, h);
				}
				this.Invalidate();
				foreach (Control sc in this.Controls) {
					if (sc is EvralixControl) {
						// Example: with a parent 300 high, a child 50 high whose top is at 350
						// moves to 250. A child pushed fully above or left of the client area
						// moves back to 0.
						Rectangle pr = sc.Parent.ClientRectangle;
						if (pr.Height < 1 || pr.Width < 1) return;
						if (sc.Height + sc.Top <= 0) sc.Top = 0;
						if (sc.Top > pr.Height) sc.Top = pr.Height - sc.Height;
						if (sc.Width + sc.Left <= 0) sc.Left = 0;
						if (sc.Left > pr.Width) sc.Left = pr.Width - sc.Width;
					}
				}
			} catch {
			}
		}

		/// <summary>
		/// Runs only the base handler and skips the selection logic in the override below.
		/// </summary>
		protected void OnMouseDownEE(MouseEventArgs e) {
			base.OnMouseDown(e);
		}
		/// <summary>
		/// Hit order decides the selection: legend, main title, subtitle, then the top, left, right
		/// and bottom axes, then markers. The first match wins.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e) {
			Selection = null;
			this.IsMoveLegend = false;
			this.IsMoveMarker = false;
            // The legend is tested with the point in its own coordinates; the other elements use
            // control coordinates.
            if (Legend.Visible && Legend.IsInside(new Point(e.Location.X - Legend.Left, e.Location.Y - Legend.Top))) {
                Selection = Legend;
                this.IsMoveLegend = true;
                m_xLegendOld = e.X;
                m_yLegendOld = e.Y;
                m_xLegendPosOld = Legend.Location.X;
                m_yLegendPosOld = Legend.Location.Y;
            } else if (MainTitle.Visible && MainTitle.IsInside(e.Location)) {
				Selection = MainTitle;
			} else if (SubTitle.Visible && SubTitle.IsInside(e.Location)) {
				Selection = SubTitle;
			} else if (TopAxis.Visible && TopAxis.IsInside(e.Location)) {
				Selection = TopAxis;
			} else if (LeftAxis.Visible && LeftAxis.IsInside(e.Location)) {
				Selection = LeftAxis;
			} else if (RightAxis.Visible && RightAxis.IsInside(e.Location)) {
				Selection = RightAxis;
			} else if (BottomAxis.Visible && BottomAxis.IsInside(e.Location)) {
				Selection = BottomAxis;
            } else if (ShowMarker && !IsMoveMarker) {
                // For each visible marker the symbol is tested before the title, and the lowest
                // index wins.
                for (int i = 0; i < Markers.Count; i++){
                    if (Markers[i].Visible && Markers[i].IsInsideSymbol(e.Location)) {
                        Selection = Markers[i];
                        this.m_imarker = i;
                        break;
                    } else if (Markers[i].Visible && Markers[i].IsInsideTitle(e.Location)) {
                        Selection = Markers[i];
                        this.m_imarker = i;
                        break;
                    }
                }
                // Only the left button starts a marker drag. Other buttons select the marker
                // without moving it.
                if (Selection != null && e.Button == MouseButtons.Left) {
                    IsMoveMarker = true;
                }
            }
			base.OnMouseDown(e);
		}
		/// <summary>
		/// The left button ends a legend drag. A marker drag ends on any button, after the marker
		/// is drawn once more at its final place and the control is invalidated.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e) {
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
				this.IsMoveLegend = false;
			if (this.IsMoveMarker) {
				Graphics g = this.CreateGraphics();
				Markers[m_imarker].Draw(g, m_rect);
				g.Dispose();
				this.Invalidate();	
				IsMoveMarker = false;
			}
			base.OnMouseUp(e);
		}
		protected override void OnMouseMove(MouseEventArgs e) {
			if (this.IsMoveMarker) {
				// Marker positions always follow the primary axes, whichever axes the series use.
				DataPoint target = this.DataCoords(this.PrimaryXAxis(), this.PrimaryYAxis(), new PointF(e.X, e.Y));
				// SymbolLoc is a percent of the axis range along the marker's line: the X axis for a
				// horizontal marker, the Y axis for a vertical one, e.g. X 25 on 0..100 gives 25.
				double val;
				if (Markers[m_imarker].Horizontal) {
					val = (target.X - this.PrimaryXAxis().MinVal) / (this.PrimaryXAxis().MaxVal - this.PrimaryXAxis().MinVal) * 100;
					Markers[m_imarker].SymbolLoc = val;
				} else {
					val = (target.Y - this.PrimaryYAxis().MinVal) / (this.PrimaryYAxis().MaxVal - this.PrimaryYAxis().MinVal) * 100;
					Markers[m_imarker].SymbolLoc = val;
				}
			}
			base.OnMouseMove(e);
	}

		/// <summary>
		/// Copies layout from another chart; a null chart changes nothing. Paddings and background
		/// color are not copied, and m_box takes the other chart's Pen object itself, so both
		/// charts then hold the same pen.
		/// </summary>
		public virtual void SetProperties(BeltaVia chart, bool islayout = true) {
			if (chart == null) return;
            this.cHeight = chart.cHeight;
            this.cWidth = chart.cWidth;
			this.ShowGrid = chart.ShowGrid;
			this.ShowBox = chart.ShowBox;
			this.m_box = chart.BoxLines;
			MainTitle.SetProperties(chart.MainTitle, islayout, false) ;
			SubTitle.SetProperties(chart.SubTitle, islayout, false);
			Legend.SetProperties(chart.Legend, islayout, false) ;
			this.BottomAxis.SetProperties(chart.BottomAxis, islayout, false,false);
			LeftAxis.SetProperties(chart.LeftAxis, islayout, false,false);
			RightAxis.SetProperties(chart.RightAxis, islayout, false,false);
			TopAxis.SetProperties(chart.TopAxis, islayout, false,false);
			// Series are paired by index up to the shorter list. With 3 source series and 5 here,
			// only the first 3 change; markers and comments follow the same rule.
			int size = (chart.Series.Count < this.Series.Count) ? chart.Series.Count : this.Series.Count;
			for (int i = 0; i < size; i++) {
				this.Series[i].Set_Properties(chart.Series[i], islayout);
			}
			size = (chart.Markers.Count < this.Markers.Count) ? chart.Markers.Count : this.Markers.Count;
			for (int i = 0; i < size; i++) {
				this.Markers[i].SetProperties(chart.Markers[i]);
			}
			size = (chart.Comments.Count < this.Comments.Count) ? chart.Comments.Count : this.Comments.Count;
			for (int i = 0; i < size; i++) {
				this.Comments[i].SetProperties(chart.Comments[i]);
			}
		}

		// Ini file layout settings
		public virtual void WriteIniFile(StreamWriter fo, string section, bool isSection = true) {
				// Values are formatted with the current culture, which is why the format 1.1 can
				// come back as "1,1".
				fo.WriteLine("[{0}]", section);
				fo.WriteLine("Format={0}", "1.1");
				fo.WriteLine("Width={0}", this.cWidth);
				fo.WriteLine("Height={0}", this.cHeight);
				IniFile.WriteColor(fo, "BgColor={0}", this.BackgroundColor);
				IniFile.WritePen(fo, "Box", BoxLines);
				fo.WriteLine("Padding.Top={0}", m_pad_top);
				fo.WriteLine("Padding.Left={0}", m_pad_left);
				fo.WriteLine("Padding.Right={0}", m_pad_right);
				fo.WriteLine("Padding.Bottom={0}", m_pad_bottom);
				fo.WriteLine("Title.Padding={0}", m_title_pad);
				fo.WriteLine("Title.Gap={0}", m_title_gap);
				fo.WriteLine("ShowGrid={0}", ShowGrid);
				fo.WriteLine("ShowBox={0}", ShowBox);
                MainTitle.WriteIniFile(fo, "MainTitle");
                SubTitle.WriteIniFile(fo, "SubTitle");

			// Each visible part gets its own [section.Part] block; hidden parts write no block.
			if (Legend.Visible) {
                fo.WriteLine("[{0}]", section + ".Legend");
                Legend.WriteIniFile11(fo);
            } 
            Legend.WriteIniFile(fo, "Legend");
            if (MainTitle.Visible) {
                fo.WriteLine("[{0}]", section + ".MainTitle");
                MainTitle.WriteIniFile11(fo);
            }
            if (SubTitle.Visible) {
                fo.WriteLine("[{0}]", section + ".SubTitle");
                SubTitle.WriteIniFile11(fo);
            }
            if (BottomAxis.Visible) {
                fo.WriteLine("[{0}]", section + ".BottomAxis");
                BottomAxis.WriteIniFile11(fo);
            }
            if (LeftAxis.Visible) {
                fo.WriteLine("[{0}]", section + ".LeftAxis");
                LeftAxis.WriteIniFile11(fo);
            }
            if (RightAxis.Visible) {
                fo.WriteLine("[{0}]", section + ".RightAxis");
                RightAxis.WriteIniFile11(fo);
            }
            if (TopAxis.Visible) {
                fo.WriteLine("[{0}]", section + ".TopAxis");
                TopAxis.WriteIniFile11(fo);
            }
            // The counts include hidden entries, but section numbers count only visible ones. With
            // series A visible, B hidden and C visible, the file gets Series=3, Series_1 for A and
            // Series_2 for C. Each count line falls under whichever section header was written
            // last.
            int i = 0;
			fo.WriteLine("Series={0}", this.Series.Count);
            foreach (var ser in Series) {
                if(ser.Visible){
                i++;
                fo.WriteLine("[{0}]", section + ".Series_" + i);
                ser.WriteIniFile11(fo);
                }
            }
            i = 0;
			fo.WriteLine("Markers={0}", this.Markers.Count);
			foreach (var marker in Markers) {
				if (marker.Visible) {
					i++;
					fo.WriteLine("[{0}]", section + ".Marker_" + i);
					marker.WriteIniFile11(fo);
				}
            }
            i = 0;
			fo.WriteLine("Comments={0}", this.Comments.Count);
			foreach (var row in Comments) {
				if (row.Visible) {
					i++;
					fo.WriteLine("[{0}]", section + ".Comments_" + i);
					row.WriteIniFile11(fo);
				}
            }
		}

        /// <summary>
        /// Width and height default to 800x400 and the background to white. ShowBox defaults to
        /// false when the key is missing, unlike the constructor's true.
        /// </summary>
        public virtual void ReadIniFile(IniFile fi, string section, bool LoadData = false, bool LoadTitle = false) {
            int width = fi.ReadInteger(section, "Width", 800);
            int height = fi.ReadInteger(section, "Height", 400);
            m_width = width;
            m_height = height;
			this.Size = new System.Drawing.Size(width, height);
			BackgroundColor = fi.ReadColor(section, "BgColor", "ffffff");
            // With no Box key ReadPen gives a new black pen of width 1, never null.
            this.m_box = fi.ReadPen(section, "Box", null);
			m_pad_top = (float)fi.ReadFloat(section, "Padding.Top", 4);
			m_pad_left = (float)fi.ReadFloat(section, "Padding.Left", 4);
			m_pad_right = (float)fi.ReadFloat(section, "Padding.Right", 4);
			m_pad_bottom = (float)fi.ReadFloat(section, "Padding.Bottom", 4);
			m_title_pad = (float)fi.ReadFloat(section, "Title.Padding", 0);
			m_title_gap = (float)fi.ReadFloat(section, "Title.Gap", 4);
			this.ShowGrid = fi.ReadBoolean(section, "ShowGrid", false);
			this.ShowBox = fi.ReadBoolean(section, "ShowBox", false);
			// Both titles are first read with the older reader, whatever the format, and read
			// again with the 1.1 reader when the format is 1.1.
			this.MainTitle.ReadIniFile(fi, section, "MainTitle",LoadData);
			this.SubTitle.ReadIniFile(fi, section, "SubTitle", LoadData);

            // Only 1.1 selects the 1.1 readers; anything else, including a missing key, uses the
            // older format. Files written under a culture with a decimal comma hold it as 1,1.
            iniFormat = fi.ReadString(section, "Format", "1");
            if (iniFormat == "1,1") iniFormat = "1.1";
            if(iniFormat == "1.1"){
                this.Legend.ReadIniFile11(fi, section, "Legend", LoadData);
                this.MainTitle.ReadIniFile11(fi, section, "MainTitle", LoadTitle);
                this.SubTitle.ReadIniFile11(fi, section, "SubTitle", LoadTitle);
                this.BottomAxis.ReadIniFile11(fi, section, "BottomAxis",LoadData);
                this.LeftAxis.ReadIniFile11(fi, section, "LeftAxis", LoadData);
                this.RightAxis.ReadIniFile11(fi, section, "RightAxis", LoadData);
                this.TopAxis.ReadIniFile11(fi, section, "TopAxis", LoadData);
            }else{
                this.Legend.ReadIniFile(fi, section, "Legend", LoadData);
                this.MainTitle.ReadIniFile(fi, section, "MainTitle",LoadData);
                this.SubTitle.ReadIniFile(fi, section, "SubTitle",LoadData);
                this.BottomAxis.ReadIniFile(fi, section, "BottomAxis",LoadData);
                this.LeftAxis.ReadIniFile(fi, section, "LeftAxis", LoadData);
                this.RightAxis.ReadIniFile(fi, section, "RightAxis", LoadData);
                this.TopAxis.ReadIniFile(fi, section, "TopAxis", LoadData);
            }
            // Existing series are matched to sections by position. Reading adds and removes no
            // series, and the Series count line is not read.
            int counter = 0;
            foreach (var ser in this.Series) {
                if (iniFormat == "1.1" && !ser.Visible) continue;
                counter++;
                // The 1.1 writer numbers only visible series, so hidden series are skipped here
                // to keep the rest on their own sections.
                if (iniFormat == "1.1") {
                    ser.ReadIniFile11(fi, section, "Series_" + counter,LoadData);
                } else {
                    ser.ReadIniFile(fi, section, "Series_" + counter,LoadData);
                }
            }
            counter = 0;
            // Markers and comments are numbered by position, counting hidden ones, in both
            // formats.
            foreach (var ser in this.Markers) {
                counter++;
                if (iniFormat == "1.1") {
                    ser.ReadIniFile11(fi, section, "Marker_" + counter);
                } else {
                    ser.ReadIniFile(fi, section, "Marker_" + counter);
                }
            }
            counter = 0;
            foreach (var row in this.Comments) {
                counter++;
                if (iniFormat == "1.1") {
                    row.ReadIniFile11(fi, section, "Comments_" + counter);
                } else {
                    row.ReadIniFile(fi, section, "Comments_" + counter);
                }
            }
		}
		 

		/// <summary>
		/// Two lines: the primary X axis text, then the primary Y axis text.
		/// </summary>
		public override string ToString() {
			return (this.PrimaryXAxis().ToString() + "\n" + this.PrimaryYAxis().ToString());
		}

   
	}

}
