/*
 * Draws a chart control that plots series, vertical profiles or cruise cell contours, depending on
 * ChartType, and saves or loads its layout as INI-style text. OnPaint renders into a cached bitmap
 * through Draw. Draw calls PreDraw, then DrawAxis, which computes the plot rectangle m_rect and
 * clips to it, then the content for the chart type, then markers, legend sizing and PostDraw.
 * Because the content is drawn inside m_rect, DrawAxis must run first in each pass. The Add
 * overloads attach series or profiles to the axes and widen the axis ranges, and Set_Properties
 * and CloneChart copy settings from another chart by position. FilePaths and SeriesIdx are
 * parallel lists shared by ReadIniFile and WriteIniFile.
 */
using EVRALIX.EFDC.Parameter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using EVRALIX.EFDC;
using EVRALIX;

namespace EVRALIX.EE
{
    /// <summary>
    /// Chart control built on BeltaVia: axes, titles, markers, comments, padding fields and m_rect
    /// come from the base class, and this class adds axis quantities, profile and cruise drawing
    /// and layout file support.
    /// </summary>
    [System.Serializable()]
    public class EFDCChart : BeltaVia
    {
        /// <summary>
        /// The four axis quantity fields are set only through their properties, whose setters also
        /// push the unit system and units onto the matching axis.
        /// </summary>
        private Parameter m_TopAxisQuantity;
        private Parameter m_LeftAxisQuantity;
        private Parameter m_RightAxisQuantity;
        private Parameter m_BottomAxisQuantity;
        /// <summary>
        /// The series list owned by this chart; the Series setter mirrors its contents into
        /// base.Series so both lists hold the same objects.
        /// </summary>
        private List<EFDCSeries> m_Series = new List<EFDCSeries>();
        /// <summary>
        /// Backing field for the Contour property; the drawing code in this class does not read it.
        /// </summary>
        protected EE_TSContour m_contour;
        /// <summary>
        /// Contour of the cruise cells, created by the first DrawCruise call and updated in place
        /// by later calls; null until a cruise has been drawn.
        /// </summary>
        protected EE_Contour m_cruise;
        protected ColorBar m_colorbar;
        /// <summary>
        /// Profiles drawn when ChartType is 3; Add(ChartProfile) appends to it after fitting the
        /// axes.
        /// </summary>
        protected List<EVRALIX.ChartProfile> m_profiles;
        public int iProfile = 0;
        public bool IsShowContour = false;
        public Parameter Parameter;
        public ChartLegend Legend;
        /// <summary>
        /// Cruise cells in data coordinates; DrawCruise reads it on every draw of chart type 4, so
        /// it must be set before such a chart is painted.
        /// </summary>
        public List<Cell> cruiseCells;
        public string FileName = "";
        /// <summary>
        /// File paths of the data behind the chart; entry k of SeriesIdx belongs to entry k of
        /// FilePaths, and ReadIniFile fills both lists in step.
        /// </summary>
        public List<string> FilePaths = new List<string>();
        public List<string> SeriesIdx = new List<string>();
		/// <summary>
		/// When true, ReadIniFile empties Series and creates one fresh series for each stored curve
		/// before reading them.
		/// </summary>
		public bool isClearData = false;
		/// <summary>
		/// LPOpt and IJin start at 1 and are changed only by UpdateProfile in this class.
		/// </summary>
		public int LPOpt = 1;
		public int IJin = 1;
		public string DrapeFile = "";
		public bool isFluxTool = false;
		/// <summary>
		/// When false, Set_Properties and ReadIniFile leave the chart size alone, so a chart can
		/// take another chart's style without resizing.
		/// </summary>
		public bool UpdateSize = true;
		public EE_Contour Cruise
        {
            get { return m_cruise; }
        }
        /// <summary>
        /// The control renders into a cached bitmap, then blits it. The bitmap is recreated
        /// whenever the width or height changes.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // A missing bitmap or one whose size no longer matches the client area is replaced;
            // the old one is disposed first to release its GDI memory.
            if (m_bitmap == null || m_bitmap.Width != ClientSize.Width || m_bitmap.Height != ClientSize.Height)
            {
                if (m_bitmap != null)
                    m_bitmap.Dispose();
                m_bitmap = new Bitmap(ClientSize.Width, ClientSize.Height);
            }
            // The Graphics is disposed after each render; the bitmap is cleared to the background
            // colour and the whole client area is drawn again on every paint.
            using (System.Drawing.Graphics g = Graphics.FromImage(m_bitmap))
            {
                g.Clear(BackgroundColor);
                Draw(g, this.ClientRectangle);
            }
            // The drag rectangles go onto the screen surface, not into the cached bitmap, so they
            // never stay in the cached image; the previous rectangle is drawn in white and the
            // current one in black.
            e.Graphics.DrawImage(m_bitmap, 0, 0);
            if (DrawMode == DrawMode.Drag)
            {
                e.Graphics.DrawRectangle(Pens.White, Rectangle.Round(PrevRec));
                e.Graphics.DrawRectangle(Pens.Black, Rectangle.Round(LastRec));
            }
        }

        /// <summary>
        /// OnResize and OnMouseDown only call the base class.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<EVRALIX.ChartProfile> Profiles
        {
            get { return m_profiles; }
            set { m_profiles = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<EFDCSeries> Series
        {
            get { return m_Series; }
            // Setting the list also rebuilds base.Series from it; a null value ends with m_Series
            // as a new empty list, because the nested assignment below runs the setter again with
            // that empty list.
            set
            {
                m_Series = value;
                if (Series == null)
                    Series = new List<EFDCSeries>();
                base.Series.Clear();
                if (m_Series != null)
                {
                    foreach (EFDCSeries series in m_Series)
                        base.Series.Add(series);
                }

            }
        }
        /// <summary>
        /// Only stores the two values; nothing in this class redraws or uses them.
        /// </summary>
        public void UpdateProfile(int ijIn, int lpOpt)
        {
            IJin = ijIn;
            LPOpt = lpOpt;
        }

        public EE_TSContour Contour
        {
            get { return m_contour; }
            set { m_contour = value; }
        }
        
        /// <summary>
        /// Setting null stores null but leaves the top axis unchanged; a non-null quantity also
        /// copies its unit system and its two unit slots to the axis.
        /// </summary>
        public Parameter TopAxisQuantity
        {
            get { return m_TopAxisQuantity; }
            set
            {
                m_TopAxisQuantity = value;
                if (m_TopAxisQuantity != null)
                {
                    // The unit system and the units below both go to the top axis.
                    this.TopAxis.UnitSystem = m_TopAxisQuantity.UnitSystem;
                    if (TopAxis.Units != null && m_TopAxisQuantity.Units != null)
                    {
                        // Axes carry exactly two unit slots, index 0 and 1; an empty axis slot
                        // first gets a dimensionless unit so GetUnits has an object to receive the
                        // quantity's unit, and an empty quantity slot leaves the axis slot as it
                        // was.
                        for (int i = 0; i < 2; i++)
                        {
                            if (TopAxis.Units[i] == null)
                                TopAxis.Units[i] = new UnitDimensionless();
                            if (m_TopAxisQuantity.Units[i] != null)
                                TopAxis.Units[i].GetUnits(m_TopAxisQuantity.Units[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as TopAxisQuantity, applied to the left axis.
        /// </summary>
        public Parameter LeftAxisQuantity
        {
            get { return m_LeftAxisQuantity; }
            set
            {
                m_LeftAxisQuantity = value;
                if (m_LeftAxisQuantity != null)
                {
                    this.LeftAxis.UnitSystem = m_LeftAxisQuantity.UnitSystem;
                    if (LeftAxis.Units != null && m_LeftAxisQuantity.Units != null)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (LeftAxis.Units[i] == null)
                                LeftAxis.Units[i] = new UnitDimensionless();
                            if (m_LeftAxisQuantity.Units[i] != null)
                                LeftAxis.Units[i].GetUnits(m_LeftAxisQuantity.Units[i]);
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Same rules as TopAxisQuantity, applied to the right axis.
        /// </summary>
        public Parameter RightAxisQuantity
        {
            get { return m_RightAxisQuantity; }
            set
            {
                m_RightAxisQuantity = value;
                if (m_RightAxisQuantity != null)
                {
                    RightAxis.UnitSystem = m_RightAxisQuantity.UnitSystem;
                    if (RightAxis.Units != null && m_RightAxisQuantity.Units != null)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (RightAxis.Units[i] == null)
                                RightAxis.Units[i] = new UnitDimensionless();
                            if (m_RightAxisQuantity.Units[i] != null)
                                RightAxis.Units[i].GetUnits(m_RightAxisQuantity.Units[i]);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same rules as TopAxisQuantity, applied to the bottom axis.
        /// </summary>
        public Parameter BottomAxisQuantity
        {
            get { return m_BottomAxisQuantity; }
            set
            {
                m_BottomAxisQuantity = value;
                if (m_BottomAxisQuantity != null)
                {
                    BottomAxis.UnitSystem = m_BottomAxisQuantity.UnitSystem;
                    if (BottomAxis.Units != null && m_BottomAxisQuantity.Units != null)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (BottomAxis.Units[i] == null)
                                BottomAxis.Units[i] = new UnitDimensionless();
                            if (m_BottomAxisQuantity.Units[i] != null)
                                BottomAxis.Units[i].GetUnits(m_BottomAxisQuantity.Units[i]);
                        }

                    }
                }
            }
        }


        /// <summary>
        /// The chart starts at 1324 by 600 with the legend placed at half of each size, 662 and 300
        /// by integer division, and no docking.
        /// </summary>
        public EFDCChart()
        {
            m_Series = new List<EFDCSeries>();
            this.m_profiles = new List<EVRALIX.ChartProfile>();
            FilePaths = new List<string>();
            SeriesIdx = new List<string>();
            LPOpt = 1;
            IJin = 1;
            DrapeFile = "";
			UpdateSize = true;
			this.cWidth = 1324;
            this.cHeight = 600;
            Legend = new ChartLegend(this, new PointF(cWidth / 2, cHeight / 2), DockStyle.None);
            // Comments come from the base class; any that exist at this point are placed at the
            // legend's left edge, just below its bottom.
            foreach (Comments comment in Comments)
            {
                comment.Location = new PointF(Legend.Left, Legend.Top + Legend.Height);
            }

        }
        /// <summary>
        /// Copies the settings with isclone true and isCP false, then copies the axis values of all
        /// four axes after their properties.
        /// </summary>
        public void CloneChart(EFDCChart chart)
        {
            Set_Properties(chart, true, false, true, true);
            BottomAxis.SetValues(chart.BottomAxis);
            LeftAxis.SetValues(chart.LeftAxis);
            RightAxis.SetValues(chart.RightAxis);
            TopAxis.SetValues(chart.TopAxis);


        }
        /// <summary>
        /// Copies the settings of another chart onto this one; a null source returns at once, and
        /// any exception is written to the console and stops the copy at the step that failed.
        /// </summary>
        public void Set_Properties(EFDCChart chart, bool isOpt = true, bool isCP = false, bool isclone = false, bool isapplyseries = true)
        {
            try
            {
                if (chart == null)
                    return;
				if(UpdateSize)
				{ 
					this.cHeight = chart.cHeight;
					this.cWidth = chart.cWidth;
					// The new client size is taken from the source chart's outer Size, and cWidth
					// and cHeight from the source fields.
					this.ClientSize = new Size(chart.Size.Width, chart.Size.Height);
				}
				this.ShowGrid = chart.ShowGrid;
                this.ShowBox = chart.ShowBox;
                this.m_box = chart.BoxLines;
                // FilePaths is given through DeepClone rather than assigned directly, while
                // SeriesIdx is not copied at all.
                this.FilePaths = EVRALIX.DeepCopyByExpressionTrees.DeepClone<List<string>>(chart.FilePaths);
                this.MainTitle.SetProperties(chart.MainTitle, isOpt, isclone);
                this.SubTitle.SetProperties(chart.SubTitle, isOpt, isclone);
                this.Legend.SetProperties(chart.Legend, isOpt, isclone);
                this.BottomAxis.SetProperties(chart.BottomAxis, isOpt, isCP, isclone);
                this.LeftAxis.SetProperties(chart.LeftAxis, isOpt, isCP, isclone);
                this.RightAxis.SetProperties(chart.RightAxis, isOpt, isCP, isclone);

                this.TopAxis.SetProperties(chart.TopAxis, isOpt, isCP, isclone);
                // Series are paired by position up to the shorter list; for example, a source with
                // 3 series and this chart with 5 updates series 0 to 2 and leaves 3 and 4 as they
                // were, and no series is added or removed.
                int m = chart.Series.Count < this.Series.Count ? chart.Series.Count : this.Series.Count;
                if (isapplyseries)
                {
                    for (int i = 0; i < m; i++)
                    {
                        if (i < Series.Count && i < chart.Series.Count)
                            Series[i].Set_Properties(chart.Series[i], isOpt, isclone);
                    }
                }
                
                // Markers are paired by position in the same way, and are always copied, whatever
                // isapplyseries is.
                m = chart.Markers.Count < Markers.Count ? chart.Markers.Count : Markers.Count;
                for (int i = 0; i < m; i++)
                {
                    Markers[i].SetProperties(chart.Markers[i]);
                }
                // Comments are paired by position in the same way.
                m = chart.Comments.Count < this.Comments.Count ? chart.Comments.Count : this.Comments.Count;
                for (int i = 0; i < m; i++)
                {
                    this.Comments[i].SetProperties(chart.Comments[i]);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }


        }

        /// <summary>
        /// Converts each cruise cell's corner points from data coordinates to screen coordinates,
        /// then hands the converted cells to the cruise contour and draws it; r is not used.
        /// </summary>
        public void DrawCruise(System.Drawing.Graphics g, RectangleF r)
        {
            List<Cell> pCells = new List<Cell>();

            int grandIndex = 0;
            for (int i = 0; i < cruiseCells.Count; i++)
            {
                // grandIndex runs 0, 1, 2 in step with i, so each new cell gets its position in
                // cruiseCells as its index.
                Cell pCell = new Cell(null, grandIndex, cruiseCells[i].Col, cruiseCells[i].Row, 0);


                {
                    // point in view coordinates
                    for (int ij = 0; ij < cruiseCells[i].X.Length; ij++)
                    {
                        DataPoint pt = new DataPoint();
                        pt.X = (float)(cruiseCells[i].X[ij]);
                        pt.Y = (float)cruiseCells[i].Y[ij];
                        // The primary axes map the point to pixels, so the cells follow the
                        // current zoom and pan of the axes on every draw.
                        PointF pView = this.ScreenCoords(this.PrimaryXAxis(), this.PrimaryYAxis(), pt);
                        pCell.X[ij] = pView.X;
                        pCell.Y[ij] = pView.Y;
                        // Z is copied unchanged; only X and Y are converted.
                        pCell.Z[ij] = cruiseCells[i].Z[ij];
                    }

                }
                pCells.Add(pCell);

                grandIndex += 1;
            }

            // The first call builds the contour from the cells; later calls replace its cells and
            // keep its ramp and other settings.
            if (m_cruise == null)
                m_cruise = new EE_Contour(pCells);
            else
                this.m_cruise.UpdateCruiseCells(pCells, false);

            // Fill is turned on and lines off on every call, overriding whatever the contour held
            // before.
            m_cruise.FillColor = true;
            m_cruise.ShowLines = false;
            m_cruise.Draw(g);


        }
        /// <summary>
        /// Fills r with the ramp's gradient and labels it from MinValue at the top downward in
        /// steps of MajorInc, adding a MaxValue label at the bottom when the steps do not land on
        /// it. m_cruise must not be null; a null ramp falls back to a default ColorRamp, but the
        /// step and label format still come from m_cruise.
        /// </summary>
        void DrawCruiseColorBar(Graphics g, Rectangle r)
        {
            ColorRamp colorRamp = this.m_cruise.ColorRamp;
            if (colorRamp == null)
                colorRamp = new ColorRamp();
            float inc = m_cruise.MajorInc;
            Pen p = new Pen(Color.Black, 1);
            // Number of step labels: for min 0, max 10 and inc 3, (10 - 0) / 3 + 1 = 4.33
            // truncates to 4, giving labels 0, 3, 6 and 9.
            int n = (int)((colorRamp.MaxValue - colorRamp.MinValue) / inc + 1);
            var start = new PointF(r.Left, r.Top);
            var end = new PointF(r.Left + r.Width, r.Top + r.Height);
            var linearGradient = colorRamp.LinearBrush(start, end);
            g.FillRectangle(linearGradient, r);
            // Pixels per step: with a height of 300 and the same range, 300 / (10 / 3) = 90, so
            // the labels sit at top + 0, 90, 180 and 270.
            double l = r.Height / ((colorRamp.MaxValue - colorRamp.MinValue) / inc);
            double labY = 0;
            for (int i = 0; i < n; i++)
            {
                string s = (colorRamp.MinValue + i * inc).ToString(m_cruise.LabelFormat);
                labY = r.Top + i * l;
                // The tick runs from 10 to 14 pixels right of r.Left, and the text starts at 18
                // pixels and is centred vertically on the tick.
                g.DrawLine(p, r.Left + 10, (float)labY, r.Left + 14, (float)labY);

                SizeF ss = Utilities.GetTextSize(s, this.Font);
                g.DrawString(s, this.Font, Brushes.Black, r.Left + 10 + 8, (float)labY - ss.Height / 2);
            }
            // In the example, 0 + 3 * 3 = 9 is below 10, so 10 is added at the bottom edge, top +
            // 300.
            if (colorRamp.MinValue + (n - 1) * inc < colorRamp.MaxValue)
            {
                string s = colorRamp.MaxValue.ToString(m_cruise.LabelFormat);
                labY = r.Top + r.Height;
                g.DrawLine(p, r.Left + 10, (float)labY, r.Left + 14, (float)labY);

                SizeF ss = Utilities.GetTextSize(s, this.Font);
                g.DrawString(s, this.Font, Brushes.Black, r.Left + 10 + 8, (float)labY - ss.Height / 2);
            }
            p.Dispose();
            linearGradient.Dispose();
        }
        /// <summary>
        /// Attaches a profile to the primary axes and appends it. The first profile sets both axis
        /// ranges exactly, whatever AutoScale is; later profiles only widen an axis whose AutoScale
        /// is on.
        /// </summary>
        public void Add(ChartProfile profile)
        {
            ChartAxis xaxis = this.PrimaryXAxis();
            ChartAxis yaxis = this.PrimaryYAxis();
            profile.Parent = this;
            // A zero-width range is widened by 0.5 on each side, for example 5..5 becomes
            // 4.5..5.5, before any profile limits are compared.
            if (xaxis.MaxVal == xaxis.MinVal)
            {
                xaxis.MinVal -= 0.5;
                xaxis.MaxVal += 0.5;
            }
            if (yaxis.MaxVal == yaxis.MinVal)
            {
                yaxis.MinVal -= 0.5;
                yaxis.MaxVal += 0.5;
            }
            if (xaxis.AutoScale||this.m_profiles.Count==0)
            {
                // The first profile replaces both limits; later ones only push them outward.
                if (this.m_profiles.Count == 0 || xaxis.MinVal > profile.Xmin)
                    xaxis.MinVal = profile.Xmin;
                if (this.m_profiles.Count == 0 || xaxis.MaxVal < profile.Xmax)
                    xaxis.MaxVal = profile.Xmax;
                // A profile with a single X value would leave a zero-width range again, so the
                // same 0.5 padding is applied after the merge.
                if (xaxis.MaxVal == xaxis.MinVal)
                {
                    xaxis.MinVal -= 0.5;
                    xaxis.MaxVal += 0.5;
                }
                // Ticks and the view window are reset only when MaxVal is a finite number, so a
                // profile with infinite or NaN limits leaves the ticks and view as they were.
                if (!double.IsInfinity(xaxis.MaxVal) && !double.IsNegativeInfinity(xaxis.MaxVal) && !double.IsNaN(xaxis.MaxVal))
                {
                    xaxis.InitTick();
                    xaxis.UpdateTicks();
                    // The view window is set to the full range, which drops any zoom on this axis.
                    xaxis.MaxView = xaxis.MaxVal;
                    xaxis.MinView = xaxis.MinVal;
                }
            }
            if (yaxis.AutoScale || this.m_profiles.Count == 0)
            {
                // Unlike the X axis, a NaN Y limit is also replaced by the profile's limit.
                if (this.m_profiles.Count == 0 || yaxis.MinVal > profile.Ymin || double.IsNaN(yaxis.MinVal))
                    yaxis.MinVal = profile.Ymin;
                if (this.m_profiles.Count == 0 || yaxis.MaxVal < profile.Ymax || double.IsNaN(yaxis.MaxVal))
                    yaxis.MaxVal = profile.Ymax;
                if (yaxis.MaxVal == yaxis.MinVal)
                {
                    yaxis.MinVal -= 0.5;
                    yaxis.MaxVal += 0.5;
                }
                if (!double.IsInfinity(yaxis.MaxVal) && !double.IsNegativeInfinity(yaxis.MaxVal) && !double.IsNaN(yaxis.MaxVal))
                {
                    yaxis.InitTick();
                    yaxis.UpdateTicks();
                    yaxis.MaxView = yaxis.MaxVal;
                    yaxis.MinView = yaxis.MinVal;
                }
            }
            // The profile is given the axes after their ranges are updated, and it is appended
            // last, so m_profiles.Count above still counts only the earlier profiles.
            profile.XAxis = xaxis;
            profile.YAxis = yaxis;
            this.m_profiles.Add(profile);

        }

        /// <summary>
        /// Attaches a series to the axes picked by its dock styles, gives it the next colour,
        /// merges its units into those axes, widens their ranges and appends it to Series.
        /// </summary>
        public void Add(EFDCSeries series)
        {

            // Any X dock other than Bottom selects the top axis, and any Y dock other than Left
            // selects the right axis.
            ChartAxis xaxis = series.XDockType == DockStyle.Bottom ? this.BottomAxis : this.TopAxis;
            ChartAxis yaxis = series.YDockType == DockStyle.Left ? this.LeftAxis : this.RightAxis;
            int idx = m_colors.IDx;
            // The colour from the chart's colour cycle always overwrites the series' own line
            // colour.
            series.LineStyle.Color = m_colors.NextColor();
            if (series.XAxis != null)
            {
                // Units are copied only when the series axis has both unit slots filled.
                if (series.XAxis.Units != null && series.XAxis.Units[0] != null && series.XAxis.Units[1] != null)
                {
                    xaxis.UnitSystem = series.XAxis.UnitSystem;
                    if (xaxis.Units != null && series.XAxis.Units != null)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            // Once the chart has a series, an axis slot that already holds a unit
                            // of known category is kept; otherwise the slot is created if needed
                            // and takes the series unit, so the first series sets the units and
                            // later ones only fill gaps.
                            if (Series.Count > 0 && xaxis.Units[i] != null && xaxis.Units[i].Category != UnitCategory.Unknown)
                            {
                            }
                            else
                            {
                                if (xaxis.Units[i] == null)
                                    xaxis.Units[i] = new UnitDimensionless();
                                if (series.XAxis.Units[i] != null)
                                    xaxis.Units[i].GetUnits(series.XAxis.Units[i]);
                            }


                        }
                    }
                }
                // Model units and display units are copied together, and only when the series axis
                // has model units.
                if (series.XAxis.ModelUnits != null)
                {
                    xaxis.ModelUnits = series.XAxis.ModelUnits;
                    xaxis.DisplayUnits = series.XAxis.DisplayUnits;
                }
                // The quantity supplies the unit system only; the unit slots still come from the
                // series axis, by the same keep-or-copy rule.
                if (series.XQuantity != null)
                {
                    xaxis.UnitSystem = series.XQuantity.UnitSystem;
                    if (xaxis.Units != null && series.XAxis.Units != null)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (Series.Count > 0 && xaxis.Units[i] != null && xaxis.Units[i].Category != UnitCategory.Unknown)
                            {
                            }
                            else
                            {
                                if (xaxis.Units[i] == null)
                                    xaxis.Units[i] = new UnitDimensionless();
                                if (series.XAxis.Units[i] != null)
                                    xaxis.Units[i].GetUnits(series.XAxis.Units[i]);
                            }
                        }
                    }
                }
            }
            if (series.YAxis != null)
            {
                if (series.YAxis.Units != null && series.YAxis.Units[0] != null && series.YAxis.Units[1] != null)
                {
                    yaxis.UnitSystem = series.YAxis.UnitSystem;
                    if (yaxis.Units != null && series.YAxis.Units != null)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (Series.Count > 0 && yaxis.Units[i] != null && yaxis.Units[i].Category != UnitCategory.Unknown)
                            {
                            }
                            else
                            {
                                if (yaxis.Units[i] == null)
                                    yaxis.Units[i] = new UnitDimensionless();
                                if (series.YAxis.Units[i] != null)
                                    yaxis.Units[i].GetUnits(series.YAxis.Units[i]);
                            }
                        }
                    }
                }
                if (series.YAxis.ModelUnits != null)
                {
                    yaxis.ModelUnits = series.YAxis.ModelUnits;
                    yaxis.DisplayUnits = series.YAxis.DisplayUnits;
                }
                if (series.YQuantity != null)
                {
                    yaxis.UnitSystem = series.YQuantity.UnitSystem;
                    if (yaxis.Units != null && series.YAxis.Units != null)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (Series.Count > 0 && yaxis.Units[i] != null && yaxis.Units[i].Category != UnitCategory.Unknown)
                            {
                            }
                            else
                            {
                                if (yaxis.Units[i] == null)
                                    yaxis.Units[i] = new UnitDimensionless();
                                if (series.YAxis.Units[i] != null)
                                    yaxis.Units[i].GetUnits(series.YAxis.Units[i]);
                            }
                        }

                    }

                }
            }
            // A zero-width X range is padded by 0.5 on each side before the merge, as in
            // Add(ChartProfile).
            if (xaxis.MaxVal == xaxis.MinVal)
            {
                xaxis.MinVal -= 0.5;
                xaxis.MaxVal += 0.5;
            }
            if (Series == null)
                Series = new List<EFDCSeries>();
            // Reads as (AutoScale and not a correlation series) or a NaN limit, so a NaN limit is
            // always replaced, even for a correlation series or a fixed axis.
            if (xaxis.AutoScale && !series.isCorrelation || (double.IsNaN(xaxis.MaxVal) || double.IsNaN(xaxis.MinVal)))
            {
                // With no series yet, the new series' limits replace the axis limits; otherwise
                // they only widen them.
                if (Series.Count == 0 || double.IsNaN(xaxis.MinVal) || xaxis.MinVal > series.Xmin)
                    xaxis.MinVal = series.Xmin;
                if (Series.Count == 0 || double.IsNaN(xaxis.MaxVal) || xaxis.MaxVal < series.Xmax)
                    xaxis.MaxVal = series.Xmax;
                if (xaxis.MaxVal == xaxis.MinVal)
                {
                    xaxis.MinVal -= 0.5;
                    xaxis.MaxVal += 0.5;
                }
                // As for profiles, ticks and the view window are reset only for a finite MaxVal,
                // and the view then shows the full range.
                if (!double.IsInfinity(xaxis.MaxVal) && !double.IsNegativeInfinity(xaxis.MaxVal) && !double.IsNaN(xaxis.MaxVal))
                {
                    xaxis.InitTick();
                    xaxis.UpdateTicks();
                    xaxis.MaxView = xaxis.MaxVal;
                    xaxis.MinView = xaxis.MinVal;
                }
            }
            // Unlike X, the Y axis also takes the range of the first series when AutoScale is off,
            // unless it is a correlation series; a NaN limit is replaced in every case.
            if (((yaxis.AutoScale) || Series.Count == 0) && !series.isCorrelation || (double.IsNaN(yaxis.MaxVal) || double.IsNaN(yaxis.MinVal)))
            {
                if (Series.Count == 0 || yaxis.MinVal > series.Ymin || double.IsNaN(yaxis.MinVal))
                    yaxis.MinVal = series.Ymin;
                if (Series.Count == 0 || yaxis.MaxVal < series.Ymax || double.IsNaN(yaxis.MaxVal))
                    yaxis.MaxVal = series.Ymax;
                // Zero-width Y range padded by 0.5 on each side after the merge.
                if (yaxis.MaxVal == yaxis.MinVal)
                {
                    yaxis.MinVal -= 0.5;
                    yaxis.MaxVal += 0.5;
                }
                if (!double.IsInfinity(yaxis.MaxVal) && !double.IsNegativeInfinity(yaxis.MaxVal) && !double.IsNaN(yaxis.MaxVal))
                {
                    yaxis.InitTick();
                    yaxis.UpdateTicks();
                    yaxis.MaxView = yaxis.MaxVal;
                    yaxis.MinView = yaxis.MinVal;
                }

            }
            // A series that brings its own axis objects keeps them; only missing axes are set to
            // the chart axes chosen above.
            if (series.XAxis == null)
            {
                series.XAxis = xaxis;
            }
            if (series.YAxis == null)
            {
                series.YAxis = yaxis;
            }

            series.Parent = this;

            // Appended last, so Series.Count in the checks above counted only the earlier series.
            this.Series.Add(series);
            this.m_colors.IDx--;
            this.m_colors.IDx++;
        }

        /// <summary>
        /// Loads the chart settings from one section of a layout file. A missing key takes the
        /// default given in the call. The iniFormat value "10" selects the ReadIniFile11 reader of
        /// each part; any other value selects the older ReadIniFile readers. Data file names,
        /// markers, comments and curves follow the chart-level keys.
        /// </summary>
        public override void ReadIniFile(IniFile fi, string section, bool LoadData = false, bool LoadTitle = false)
        {

            int width;
            int height;
            // Width and height default to 800 by 400, and are applied only when UpdateSize is
            // true.
            if (UpdateSize)
            {
                width = fi.ReadInteger(section, Parameters.ChartWidth.ToString(), 800);
                height = fi.ReadInteger(section, Parameters.ChartHeight.ToString(), 400);
                this.cWidth = width;
                this.cHeight = height;
                this.ClientSize = new Size(width, height);
            }

            // Each key is the name of a Parameters member, such as "ShowGrid".
            BackgroundColor = fi.ReadColor(section, Parameters.BackColor.ToString(), System.Drawing.SystemColors.Window);
            ShowMarker = fi.ReadBoolean(section, Parameters.ShowMarker.ToString(), false);
            ShowGrid = fi.ReadBoolean(section, Parameters.ShowGrid.ToString(), false);
            ShowBox = fi.ReadBoolean(section, Parameters.ShowBox.ToString(), true);
            m_box = fi.ReadPen(section, Parameters.BoxPen.ToString(), null);
            IsInit = fi.ReadBoolean(section, Parameters.IsInitialize.ToString(), false);
            m_pad_top = (float)fi.ReadFloat(section, Parameters.PadTop.ToString(), 4);
            m_pad_left = (float)fi.ReadFloat(section, Parameters.PadLeft.ToString(), 4);
            m_pad_right = (float)fi.ReadFloat(section, Parameters.PadRight.ToString(), 4);
            m_pad_bottom = (float)fi.ReadFloat(section, Parameters.PadBottom.ToString(), 4);
            m_title_pad = (float)fi.ReadFloat(section, Parameters.TitlePad.ToString(), 0);
            m_title_gap = (float)fi.ReadFloat(section, Parameters.TitleGap.ToString(), 4);
            // A file with no iniFormat key reads as "9"; WriteIniFile writes "10", and
            // WriteIniFile10 writes no iniFormat key, so its output is read through the older
            // branch.
            iniFormat = fi.ReadString(section, Parameters.iniFormat.ToString(), "9");
            MainTitle.Visible = fi.ReadBoolean(section, Parameters.VisibleMaintitle.ToString(), true);
            SubTitle.Visible = fi.ReadBoolean(section, Parameters.VisibleSubtitle.ToString(), false);

            if (iniFormat == "10")
            {
                // In this branch the legend receives LoadData, while in the older branch it
                // receives LoadTitle.
                Legend.ReadIniFile11(fi, section, Parameters.Legend.ToString(), LoadData);
                MainTitle.ReadIniFile11(fi, section, Parameters.MainTitle.ToString(), LoadTitle);
                SubTitle.ReadIniFile11(fi, section, Parameters.SubTitle.ToString(), LoadTitle);
                BottomAxis.ReadIniFile11(fi, section, Parameters.BottomAxis.ToString(), LoadData);
                LeftAxis.ReadIniFile11(fi, section, Parameters.LeftAxis.ToString(), LoadData);
                RightAxis.ReadIniFile11(fi, section, Parameters.RightAxis.ToString(), LoadData);
                TopAxis.ReadIniFile11(fi, section, Parameters.TopAxis.ToString(), LoadData);
            }
            else
            {
                Legend.ReadIniFile(fi, section, Parameters.Legend.ToString(), LoadTitle);
                MainTitle.Visible = fi.ReadBoolean(section, Parameters.VisibleMaintitle.ToString(), true);
                SubTitle.Visible = fi.ReadBoolean(section, Parameters.VisibleSubtitle.ToString(), false);
                MainTitle.ReadIniFile(fi, section, Parameters.MainTitle.ToString(), LoadTitle);
                SubTitle.ReadIniFile(fi, section, Parameters.SubTitle.ToString(), LoadTitle);
                BottomAxis.ReadIniFile(fi, section, Parameters.BottomAxis.ToString(), LoadData);
                LeftAxis.ReadIniFile(fi, section, Parameters.LeftAxis.ToString(), LoadData);
                RightAxis.ReadIniFile(fi, section, Parameters.RightAxis.ToString(), LoadData);
                TopAxis.ReadIniFile(fi, section, Parameters.TopAxis.ToString(), LoadData);
            }

            int n;
            int count;
            int i = 0;
            // Each data file sits under the count key name plus a 1-based number, for example
            // "NumberDataFiles1", with its series index under "NumberDataFiles1.idx".
            int cnt = fi.ReadInteger(section, Parameters.NumberDataFiles.ToString(), 0);
            i = 0;
            // Both lists are reset only when the file names a positive count, and filled only when
            // LoadData is true, so a positive count read without LoadData leaves them empty.
            if (cnt > 0)
            {
                string DF0 = "";
                FilePaths = new List<string>();
                SeriesIdx = new List<string>();
                if (LoadData)
                {
                    for (i = 0; i < cnt; i++)
                    {
                        DF0 = fi.ReadString(section, string.Format(Parameters.NumberDataFiles.ToString() + "{0}", i + 1), "");
                        FilePaths.Add(DF0);
                        DF0 = fi.ReadString(section, string.Format(Parameters.NumberDataFiles.ToString() + "{0}.idx", i + 1), "");
                        SeriesIdx.Add(DF0);
                    }
                }

            }

            // Markers are only ever added, never removed: the list grows to the stored count with
            // hidden markers, then every marker in the list, old or new, reads the key "Marker"
            // plus its 1-based position.
            n = fi.ReadInteger(section, Parameters.NumberMarkers.ToString(), 0);
            count = Markers.Count;
            if (n > count)
            {
                for (i = 0; i < n - count; i++)
                {
                    Markers.Add(new ChartMarker(this));
                    // The marker just appended starts hidden.
                    Markers[Markers.Count - 1].Visible = false;
                }
            }
            i = 0;
            foreach (ChartMarker marker in Markers)
            {
                i++;
                if (iniFormat == "10")
                {
                    marker.ReadIniFile11(fi, section, Parameters.Marker.ToString() + i.ToString());
                }
                else
                {
                    marker.ReadIniFile(fi, section, Parameters.Marker.ToString() + i.ToString());
                }
            }
            n = fi.ReadInteger(section, Parameters.NumberComments.ToString(), 0);
            count = this.Comments.Count;
            // Comments grow to the stored count in the same way, but the new ones are not hidden;
            // every comment then reads "Comment" plus its 1-based position.
            if (n > this.Comments.Count)
            {
                for (i = 0; i < n - count; i++)
                {
                    this.Comments.Add(new EVRALIX.Comments(this));
                }
            }
            i = 0;
            foreach (EVRALIX.Comments comment in this.Comments)
            {
                i++;
                if (iniFormat == "10")
                {
                    comment.ReadIniFile11(fi, section, Parameters.Comment.ToString() + i.ToString());
                }
                else
                {
                    comment.ReadIniFile(fi, section, Parameters.Comment.ToString() + i.ToString());
                }
            }
            i = 0;
            // Chart type 3 draws profiles rather than series, so its curves are not read.
            if (this.ChartType != 3)
            {
                int cnt0 = fi.ReadInteger(section, Parameters.NumberCurves.ToString(), 0);
                // Clearing replaces every existing series, losing its data, with cnt0 new ones.
                if (isClearData)
                {
                    Series.Clear();
                    for (i = 0; i < cnt0; i++)
                        Series.Add(new EFDCSeries(this));
                }
                // With LoadData the list is only extended to cnt0, so existing series keep their
                // objects and are read over.
                if (LoadData)
                {
                    for (i = 0; i < cnt0; i++)
                    {
                        if (Series.Count <= i)
                            Series.Add(new EFDCSeries(this));
                    }
                }
                // Only series that already exist are read; when neither flag is set and the chart
                // has fewer series than stored, the remaining curve keys are ignored.
                for (i = 0; i < cnt0; i++)
                {

                    if (i < Series.Count)
                    {
                        if (iniFormat == "10")
                        {
                            Series[i].ReadIniFile11(fi, section, Parameters.Curve.ToString() + (i + 1).ToString(), LoadData);
                        }
                        else
                        {
                            Series[i].ReadIniFile(fi, section, Parameters.Curve.ToString() + (i + 1).ToString(), LoadData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes all settings as key=value lines in one section, with child parts written by their
        /// own WriteIniFile under their part names; pads are written with one decimal.
        /// </summary>
        public void WriteIniFile10(StreamWriter fo, string Section, bool isSection = true)
        {
            if (isSection)
                fo.WriteLine("[{0}]", Section);
            // The size written is the current client size, not cWidth and cHeight.
            fo.WriteLine("{0}={1}", Parameters.ChartWidth, this.ClientSize.Width);
            fo.WriteLine("{0}={1}", Parameters.ChartHeight, this.ClientSize.Height);
            IniFile.WriteColor(fo, Parameters.BackColor.ToString(), this.BackgroundColor);
            fo.WriteLine("{0}={1}", Parameters.ShowMarker, this.ShowMarker);
            fo.WriteLine("{0}={1}", Parameters.ShowGrid, this.ShowGrid);
            fo.WriteLine("{0}={1}", Parameters.ShowBox, this.ShowBox);
            IniFile.WritePen(fo, Parameters.BoxPen.ToString(), this.m_box);
            fo.WriteLine("{0}={1:0.0}", Parameters.PadTop.ToString(), this.m_pad_top);
            fo.WriteLine("{0}={1:0.0}", Parameters.PadLeft.ToString(), this.m_pad_left);
            fo.WriteLine("{0}={1:0.0}", Parameters.PadRight.ToString(), this.m_pad_right);
            fo.WriteLine("{0}={1:0.0}", Parameters.PadBottom.ToString(), this.m_pad_bottom);
            fo.WriteLine("{0}={1:0.0}", Parameters.TitlePad.ToString(), this.m_title_pad);
            fo.WriteLine("{0}={1:0.0}", Parameters.TitleGap.ToString(), this.m_title_gap);

            Legend.WriteIniFile(fo, Parameters.Legend.ToString());
            fo.WriteLine("{0}={1}", Parameters.VisibleMaintitle.ToString(), this.MainTitle.Visible);
            fo.WriteLine("{0}={1}", Parameters.VisibleSubtitle.ToString(), this.SubTitle.Visible);

            MainTitle.WriteIniFile(fo, Parameters.MainTitle.ToString());
            SubTitle.WriteIniFile(fo, Parameters.SubTitle.ToString());
            // Hidden axes are not written, so reading such a file leaves each of them to its own
            // defaults.
            if (BottomAxis.Visible)
                BottomAxis.WriteIniFile(fo, Parameters.BottomAxis.ToString());
            if (LeftAxis.Visible)
                LeftAxis.WriteIniFile(fo, Parameters.LeftAxis.ToString());
            if (RightAxis.Visible)
                RightAxis.WriteIniFile(fo, Parameters.RightAxis.ToString());
            if (TopAxis.Visible)
                TopAxis.WriteIniFile(fo, Parameters.TopAxis.ToString());

            int i = 0;
            i = 0;

            // The full marker count is written, but only visible markers are written, each under
            // its position in the list, so the numbering can have gaps; no markers at all are
            // written when ShowMarker is false.
            fo.WriteLine("{0}={1}", Parameters.NumberMarkers.ToString(), this.Markers.Count);
            if (ShowMarker)
            {
                foreach (ChartMarker marker in Markers)
                {
                    i++;
                    if (marker.Visible)
                        marker.WriteIniFile(fo, Parameters.Marker.ToString() + i.ToString());
                }
            }
            i = 0;
            // Comments follow the same rule as markers, without the ShowMarker condition.
            fo.WriteLine("{0}={1}", Parameters.NumberComments.ToString(), this.Comments.Count);
            foreach (EVRALIX.Comments comment in this.Comments)
            {
                i++;
                if (comment.Visible)
                    comment.WriteIniFile(fo, Parameters.Comment.ToString() + i.ToString());
            }
            i = 0;
            if (this.ChartType != 3)
            {
                fo.WriteLine("{0}={1}", Parameters.NumberCurves.ToString(), this.Series.Count);
                foreach (EFDCSeries curve in this.Series)
                {
                    i++;
                    if (curve.Visible)
                        curve.WriteIniFile(fo, Parameters.Curve.ToString() + i.ToString());

                }
            }
        }
        /// <summary>
        /// Writes the format "10" layout: the chart-level keys in the given section, then each
        /// visible part in a section named after it, for example "[S.Legend]" for the section "S".
        /// </summary>
        public override void WriteIniFile(StreamWriter fo, string section, bool isSection = true)
        {

            int i = 0;
            if (isSection)
                fo.WriteLine("[{0}]", section);
            fo.WriteLine("{0}={1}", Parameters.ChartWidth, this.ClientSize.Width);
            fo.WriteLine("{0}={1}", Parameters.ChartHeight, this.ClientSize.Height);
            IniFile.WriteColor(fo, Parameters.BackColor.ToString(), this.BackgroundColor);
            fo.WriteLine("{0}={1}", Parameters.ShowMarker, this.ShowMarker);
            fo.WriteLine("{0}={1}", Parameters.ShowGrid, this.ShowGrid);
            fo.WriteLine("{0}={1}", Parameters.ShowBox, this.ShowBox);
            // IsInitialize and iniFormat are written here but not by WriteIniFile10.
            fo.WriteLine("{0}={1}", Parameters.IsInitialize, this.IsInit);
            IniFile.WritePen(fo, Parameters.BoxPen.ToString(), this.m_box);
            fo.WriteLine("{0}={1}", Parameters.PadTop.ToString(), this.m_pad_top);
            fo.WriteLine("{0}={1}", Parameters.PadLeft.ToString(), this.m_pad_left);
            fo.WriteLine("{0}={1}", Parameters.PadRight.ToString(), this.m_pad_right);
            fo.WriteLine("{0}={1}", Parameters.PadBottom.ToString(), this.m_pad_bottom);
            fo.WriteLine("{0}={1}", Parameters.TitlePad.ToString(), this.m_title_pad);
            fo.WriteLine("{0}={1}", Parameters.TitleGap.ToString(), this.m_title_gap);
            fo.WriteLine("{0}={1}", Parameters.VisibleMaintitle.ToString(), this.MainTitle.Visible);
            fo.WriteLine("{0}={1}", Parameters.VisibleSubtitle.ToString(), this.SubTitle.Visible);
            fo.WriteLine("{0}={1}", Parameters.iniFormat.ToString(), "10");
            // Duplicates are written once, in order of first occurrence: for FilePaths a, b, a and
            // SeriesIdx x, y, z, the file writes "a" with index x and "b" with index y, and z is
            // dropped.
            List<string> files = this.FilePaths.Distinct().ToList();
            if (files != null)
            {
                fo.WriteLine("{0}={1}", Parameters.NumberDataFiles.ToString(), files.Count);
                for (i = 0; i < files.Count; i++)
                {

                    // Numbering is 1-based, matching what ReadIniFile expects.
                    fo.WriteLine("{0}{1}={2}", Parameters.NumberDataFiles.ToString(), i + 1, files[i]);
                    // Each file keeps the series index stored beside its first occurrence in
                    // FilePaths; a file with no stored index gets an empty entry.
                    int k = this.FilePaths.IndexOf(files[i]);
                    fo.WriteLine("{0}{1}.idx={2}", Parameters.NumberDataFiles.ToString(), i + 1, k < this.SeriesIdx.Count ? this.SeriesIdx[k] : "");
                }
            }
            fo.WriteLine("{0}={1}", Parameters.NumberMarkers.ToString(), this.Markers.Count);
            fo.WriteLine("{0}={1}", Parameters.NumberComments.ToString(), this.Comments.Count);
            if (this.ChartType != 3)
            {
                fo.WriteLine("{0}={1}", Parameters.NumberCurves.ToString(), this.Series.Count);
            }

            // A part that is not visible gets no section, and on reading it keeps whatever its
            // reader sets when the section is missing.
            if (Legend.Visible)
            {
                fo.WriteLine("[{0}]", section + "." + Parameters.Legend.ToString());
                Legend.WriteIniFile11(fo);
            }
            if (MainTitle.Visible)
            {
                fo.WriteLine("[{0}]", section + "." + Parameters.MainTitle.ToString());
                MainTitle.WriteIniFile11(fo);
            }
            if (SubTitle.Visible)
            {
                fo.WriteLine("[{0}]", section + "." + Parameters.SubTitle.ToString());
                SubTitle.WriteIniFile11(fo);
            }
            if (BottomAxis.Visible)
            {
                fo.WriteLine("[{0}]", section + "." + Parameters.BottomAxis.ToString());
                BottomAxis.WriteIniFile11(fo);
            }
            if (LeftAxis.Visible)
            {
                fo.WriteLine("[{0}]", section + "." + Parameters.LeftAxis.ToString());
                LeftAxis.WriteIniFile11(fo);
            }
            if (RightAxis.Visible)
            {
                fo.WriteLine("[{0}]", section + "." + Parameters.RightAxis.ToString());
                RightAxis.WriteIniFile11(fo);
            }
            if (TopAxis.Visible)
            {
                fo.WriteLine("[{0}]", section + "." + Parameters.TopAxis.ToString());
                TopAxis.WriteIniFile11(fo);
            }

            i = 0;
            // Visible markers are written only when ShowMarker is true, each section named by the
            // marker's 1-based position in the list.
            if (ShowMarker)
            {
                foreach (ChartMarker marker in Markers)
                {
                    i++;
                    if (marker.Visible)
                    {
                        fo.WriteLine("[{0}]", section + "." + Parameters.Marker.ToString() + i.ToString());
                        marker.WriteIniFile11(fo);
                    }
                }
            }
            i = 0;
            // Visible comments get their own sections the same way, numbered by position.
            foreach (EVRALIX.Comments comment in this.Comments)
            {
                i++;
                if (comment.Visible)
                {
                    fo.WriteLine("[{0}]", section + "." + Parameters.Comment.ToString() + i.ToString());
                    comment.WriteIniFile11(fo);
                }
            }
            i = 0;
            // Visible curves are written one section each, numbered by their position in Series.
            if (this.ChartType != 3)
            {
                fo.WriteLine("{0}={1}", Parameters.NumberCurves.ToString(), this.Series.Count);
                foreach (EFDCSeries curve in this.Series)
                {
                    i++;
                    if (curve.Visible)
                    {
                        fo.WriteLine("[{0}]", section + "." + Parameters.Curve.ToString() + i.ToString());
                        curve.WriteIniFile11(fo);
                    }
                }
            }
        }
        #region Color Contour Plot
        /// <summary>
        /// Lays out the plot area inside rect and draws the titles, axes and box, then clips
        /// drawing to the box. The layout is skipped when IsMoveLegend is true, which leaves m_rect
        /// and the clip from the last pass. The legend of the base class is then sized, or zeroed
        /// when isDraw is false. Errors are shown in a message box.
        /// </summary>
        public void DrawAxis(Graphics g, RectangleF rect, bool isDraw = true)
        {
            bool isTSCtr = false;
            
            try
            {

                if (!IsMoveLegend)
                {

                    // FigWidth and FigHeight are the right and bottom edges of rect, not its size.
                    float  FigWidth  = rect.Width+ rect.X;
                    float FigHeight = rect.Height + rect.Y;

                    // A hidden left axis still leaves an 8-pixel margin.
                    float axisLeft = m_pad_left + rect.X + (LeftAxis.Visible ? LeftAxis.Width : 8);
                    // Top edge of the plot: with pads of 4, a main title height of 20, a gap of 4,
                    // no subtitle, a title pad of 0 and a hidden top axis, it is rect.Y + 4 + 20 +
                    // 4 + 4 + 0 + 0 + 4 = rect.Y + 36. Title heights count even when the titles
                    // are hidden.
                    float axisTop = m_pad_top + rect.Y + this.MainTitle.TextHeight + m_pad_top + m_title_gap + SubTitle.TextHeight + m_title_pad
                                              + (TopAxis.Visible ? TopAxis.Height : m_pad_top);
                    float axisLTabRight = 0;
                    SizeF szF = new SizeF(1, 1);
                    // When the right axis is hidden, the right margin is the width of the last
                    // tick label of the bottom or top axis, whichever is wider, or 0 when neither
                    // axis shows labels.
                    if (BottomAxis.Visible && BottomAxis.TickLabels != null)
                    {
                        szF = g.MeasureString(this.BottomAxis.TickLabels[this.BottomAxis.TickLabels.Length-1], this.BottomAxis.Font);
                        axisLTabRight = szF.Width;
                    }
                    if(TopAxis.Visible&&TopAxis.TickLabels!=null)
                    {
                        szF = g.MeasureString(this.TopAxis.TickLabels[this.TopAxis.TickLabels.Length - 1], this.TopAxis.Font);
                        axisLTabRight = Math.Max(szF.Width, axisLTabRight);
                    }
                    float axisRight = FigWidth - m_pad_right - (RightAxis.Visible ? RightAxis.Width : axisLTabRight);
                    float axisBottom = FigHeight - m_pad_bottom - (BottomAxis.Visible ? BottomAxis.Height : m_pad_top);
                    m_rect = new RectangleF(axisLeft, axisTop, axisRight - axisLeft, axisBottom - axisTop);
                    RectangleF r = m_rect;
                    // For a cruise chart the box and clip are narrowed by the widest ramp label
                    // plus 20 pixels to make room for the colour bar; m_rect itself keeps the full
                    // width.
                    if (this.ChartType == 4 && m_cruise != null)
                    {
                        string mn = m_cruise.ColorRamp.MinValue.ToString(m_cruise.LabelFormat);
                        string mx = m_cruise.ColorRamp.MaxValue.ToString(m_cruise.LabelFormat);
                        SizeF si = Utilities.GetTextSize(mn, this.Font);
                        SizeF sa = Utilities.GetTextSize(mx, this.Font);
                        float w1 = Math.Max(sa.Width, si.Width);
                        r = new RectangleF(m_rect.Left, m_rect.Top, m_rect.Width - w1 - 20, m_rect.Height); 
                    }
                    // Titles start at the plot's left edge and span its width, stacked down from
                    // the top pad.
                    float x = m_rect.X;
                    float y = m_pad_top + rect.Y;
                    #region Draw Titles                    
                    g.ResetClip();
                    if (MainTitle.Visible)
                    {
                        MainTitle.Draw(g, x, y, m_rect.Width, MainTitle.TextHeight);
                        y += MainTitle.TextHeight;
                    }
                    if (SubTitle.Visible)
                    {
                        SubTitle.Draw(g, x, y, m_rect.Width, SubTitle.TextHeight);
                        y += m_title_gap + SubTitle.TextHeight;
                    }
                    // A title that is hidden but framed still advances y by its height.
                    if (MainTitle.ShowFrame && !MainTitle.Visible)
                        y += MainTitle.TextHeight;
                    if (SubTitle.ShowFrame && !SubTitle.Visible)
                        y += SubTitle.TextHeight;
                    y += m_title_pad;
                    if (TopAxis.Visible)
                        TopAxis.Draw(g, m_rect);
                    if (BottomAxis.Visible)
                        BottomAxis.Draw(g, m_rect);
                    if (LeftAxis.Visible)
                        LeftAxis.Draw(g, m_rect);
                    if (RightAxis.Visible)
                        RightAxis.Draw(g, m_rect);
                    if (ShowBox)
                        g.DrawRectangle(m_box, r.Left, r.Top, r.Width, r.Height);
                    // Later drawing stays inside the box; Graphics keeps its own copy of the
                    // region, so the region can be disposed at once.
                    Region rgnClip = new Region(r);
                    g.Clip=rgnClip;
                    rgnClip.Dispose();
                    #endregion
                }
                // This works on base.Legend, while Draw uses the Legend field declared here.
                // isTSCtr is always false in this method, so only UpdateSize is used, and Draw
                // passes isDraw as false, which sets the size to zero here until Draw sizes the
                // legend again.
                if (base.Legend.Visible && isDraw)
                {
                    if (!isTSCtr)
                        base.Legend.UpdateSize();
                }
                else
                    base.Legend.Size = new Size(0,0);
            }
            catch (Exception ex)
            { System.Windows.Forms.MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Draws one full frame: base pre-drawing, the layout and axes, the content for the chart
        /// type, markers, legend sizing and base post-drawing. Types below 3 draw series, 3 draws
        /// profiles and 4 draws cruise cells with a colour bar. isDraw is not read.
        /// </summary>
        public override void Draw(Graphics g, RectangleF rect, bool isDraw = true, bool isBitmap = false)
        {
            bool isTSCtr = false;
            base.PreDraw(g, rect);
            DrawAxis(g, rect, false);

            EVRALIX.EFDC_Layer layer = null;
            
            // Each visible series draws as a contour or as a curve inside m_rect; a chart with
            // series that are all hidden draws no content and no message.
            if (this.ChartType < 3 && m_Series != null)
            {

                if (m_Series.Count > 0)
                {
					
                    for (int i = 0; i < m_Series.Count; i++)
                    {
                        if (m_Series[i].Visible)
                        {
                            if (m_Series[i].IsShowContour)
                            {
                                m_Series[i].DrawContour(g, m_rect);
                                isTSCtr = true;
                            }
                            else
                            {
                                m_Series[i].Draw(g, m_rect);
                            }
                        }
                    }
                }
                else
                {
                    // The notice is shown only when the series list is empty.
                    EVRALIX.Comments comment = new EVRALIX.Comments(this);
                    comment.Text = "No Visible Data Computed;";
                    comment.Visible = true;
                    comment.BgColor = System.Drawing.Color.LightYellow;
                    comment.FillBG = true;
                    comment.TextColor = System.Drawing.Color.Red;
                    SizeF sz = comment.GetSize(g);
                    // The text box is centred in the plot: with m_rect.Y at 50, a height of 300
                    // and a text height of 20, p.Y is 50 + 140 + 20 = 210 and the clip runs from
                    // 190 to 210, centred on 200.
                    PointF p = new PointF(m_rect.X + (m_rect.Width - sz.Width) / 2, m_rect.Y + (m_rect.Height - sz.Height) / 2+sz.Height);
                    comment.Location = p;
                    RectangleF Clip = new RectangleF(p.X,p.Y- sz.Height,sz.Width,sz.Height);
                    
                    comment.Draw(g, Clip);
                }


            }
            else if (this.ChartType == 3)//profile
            {
				// The first pass draws every visible profile whose layer parameter is not one of
				// the four named elevation or groundwater IDs; profiles whose view layer is not an
				// EFDC_Layer are skipped in both passes.
				for (int i = 0; i < m_profiles.Count; i++)
				{
					layer = m_profiles[i].ViewLayer is EVRALIX.EFDC_Layer ? (EVRALIX.EFDC_Layer)m_profiles[i].ViewLayer : null;
					if (layer != null && layer.IsVisible && layer.Parameter != null && layer.Parameter.ID != EVRALIX.EFDC.Parameters.Bottom_Elevation
											&& layer.Parameter.ID != EVRALIX.EFDC.Parameters.ParmType_gw_Hbase
											&& layer.Parameter.ID != EVRALIX.EFDC.Parameters.AGWELV
											&& layer.Parameter.ID != EVRALIX.EFDC.Parameters.ParmType_gw_Hgwtop)
					{
						// isBitmap is passed only to profiles drawn in this first pass.
						m_profiles[i].isBitmap = isBitmap;
						if (m_profiles[i].IsShowContour)
							m_profiles[i].DrawContour(g, m_rect);
						else
							m_profiles[i].Draw(g, m_rect);
					}
				}
				// The second pass draws the four named parameters, so they are painted over the
				// profiles drawn in the first pass.
				for (int i = 0; i < m_profiles.Count; i++)
				{
					layer = m_profiles[i].ViewLayer is EVRALIX.EFDC_Layer ? (EVRALIX.EFDC_Layer)m_profiles[i].ViewLayer : null;
					if (layer != null && layer.IsVisible && layer.Parameter != null && (layer.Parameter.ID == EVRALIX.EFDC.Parameters.Bottom_Elevation
											|| layer.Parameter.ID == EVRALIX.EFDC.Parameters.ParmType_gw_Hbase
											|| layer.Parameter.ID == EVRALIX.EFDC.Parameters.AGWELV
											|| layer.Parameter.ID == EVRALIX.EFDC.Parameters.ParmType_gw_Hgwtop))
					{
						if (m_profiles[i].IsShowContour)
							m_profiles[i].DrawContour(g, m_rect);
						else
							m_profiles[i].Draw(g, m_rect);
					}
				}
			}
            else if (this.ChartType == 4)
            {
                // The cruise is drawn while the clip set by DrawAxis is still active, then the
                // clip is removed so the colour bar can go outside the box.
                RectangleF rPlot = m_rect;
                //Draw cruise
                DrawCruise(g, rPlot);

                g.ResetClip();
                if (m_cruise != null)
                {
                    string mn = m_cruise.ColorRamp.MinValue.ToString(m_cruise.LabelFormat);
                    string mx = m_cruise.ColorRamp.MaxValue.ToString(m_cruise.LabelFormat);
                    SizeF si = Utilities.GetTextSize(mn, this.Font);
                    SizeF sa = Utilities.GetTextSize(mx, this.Font);
                    float w1 = Math.Max(sa.Width, si.Width);
                    // The bar is 10 pixels wide, placed m_pad_left pixels right of the plot, with
                    // the plot's top and height.
                    int left = (int)(rPlot.Left + rPlot.Width + m_pad_left);
                    int top = (int)(rPlot.Top);
                    Rectangle r = new Rectangle(left, top,10, (int)(rPlot.Height));

                    DrawCruiseColorBar(g, r);
                }
            }
            if (ShowMarker)
            {
                // Markers are drawn from last to first, so the first marker ends up on top.
                for (int i = Markers.Count - 1; i >= 0; i--)
                {
                    if (Markers[i].Visible)
                        Markers[i].Draw(g, m_rect);
                }
            }

            // The legend is sized after the content is drawn, using TSContour_UpdateSize when any
            // series drew as a contour in this pass.
            if (Legend.Visible)
            {
                if (!isTSCtr)
                    Legend.UpdateSize();
                else
                    Legend.TSContour_UpdateSize();
            }
            else
                Legend.Size = new Size(0, 0);
            base.PostDraw(g, rect);
        }

        #endregion

        /// <summary>
        /// The keys of the chart settings in a layout file; each key is written by its name.
        /// </summary>
        public enum Parameters
        {
            ChartHeight,
            ChartWidth,
            /// <summary>
            /// The value "10" selects the ReadIniFile11 readers when loading.
            /// </summary>
            iniFormat,
            IsInitialize,
            BackColor,
            BoxPen,
            ShowBox,
            ShowGrid,
            ShowMarker,
            PadLeft,
            PadRight,
            PadTop,
            PadBottom,
            TitlePad,
            TitleGap,
            MainTitle,
            SubTitle,
            VisibleMaintitle,
            VisibleSubtitle,
            Legend,
            TopAxis,
            BottomAxis,
            LeftAxis,
            RightAxis,
            /// <summary>
            /// NumberCurves holds the count; Curve plus a 1-based index names each curve.
            /// </summary>
            NumberCurves,
            Curve,
            /// <summary>
            /// NumberMarkers and NumberComments hold counts; Marker and Comment plus a 1-based
            /// index name each item.
            /// </summary>
            NumberMarkers,
            Marker,
            NumberComments,
            Comment,
            /// <summary>
            /// Besides the count, this name plus a 1-based number keys each file path, and the same
            /// key with ".idx" added keys its series index.
            /// </summary>
            NumberDataFiles
        }
    }
}
