/*
 * Displays one data series as a small plot that scrolls with a current time, or as a compass
 * vector for wind and flow data. AssignData fills the time array m_XVal and the value matrix
 * m_YVal, then calls CalculateDataRange. The data can come from the series itself, from constants,
 * from a tide curve computed from a harmonic series, or from structure flows in the boundary
 * output file. CalculateDataRange finds the visible index window around m_time and the value
 * range, and UpdateScales turns these into pixels per unit. Draw reads those indices and scales
 * through ToScreenTS, so data and range must be set before a paint can plot anything.
 */
using EVRALIX.EFDC;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static EVRALIX.EFDC.Constants;

namespace EVRALIX
{
    /// <summary>
    /// Control holding one plotted view; the fields below carry layout, scaling and data shared
    /// between AssignData, the range and scale methods, and Draw.
    /// </summary>
    public class TimeFrame : EvralixControl
    {
        /// <summary>
        /// Pen for the data curve or vector; Draw replaces it with a copy on every call, so a
        /// caller may assign a new pen at any time.
        /// </summary>
        public Pen LineStyle;
        public Pen Border;
        /// <summary>
        /// Selects the drawing branch in Draw, the time window in CalculateDataRange and which
        /// source keys WriteIniFile emits.
        /// </summary>
        public FrameType Type;
        public bool IsNewlyCreated;
        public bool IsShowBorder;
        public string m_id;
        protected Font m_font;
        protected int m_margin;
        /// <summary>
        /// Current time; the plot is centred on it horizontally and CalculateDataRange uses it to
        /// pick the visible window.
        /// </summary>
        protected double m_time;
        /// <summary>
        /// Width of the visible time window in time units, or for vector frames the speed that
        /// reaches the circle; the TScale setter keeps it positive.
        /// </summary>
        protected float m_TScale;
        protected PointF m_position;
        protected SizeF m_size;
        /// <summary>
        /// Pixel centre of the plot area, set by UpdateScales and recomputed by Draw with the
        /// drawing rectangle's offset.
        /// </summary>
        protected float m_X0;
        protected float m_Y0;
        /// <summary>
        /// Vector components at m_time, filled by UpdateTime for wind series and zero otherwise.
        /// </summary>
        protected float m_vx;
        protected float m_vy;
        /// <summary>
        /// Smallest and largest plotted values inside the current window, from CalculateDataRange.
        /// </summary>
        protected double m_min;
        protected double m_max;
        /// <summary>
        /// Pixels per unit; m_YScale is negative for time plots so that larger values are drawn
        /// higher.
        /// </summary>
        protected float m_XScale;
        protected float m_YScale;
        /// <summary>
        /// Column of m_YVal plotted for atmospheric series; it starts at -1, so it must be set
        /// through ATM before such a series is plotted.
        /// </summary>
        protected int m_atm;
        /// <summary>
        /// First and last indices of m_XVal that Draw connects, from FindTimeIndices.
        /// </summary>
        protected int m_beginidx;
        protected int m_endidx;
        protected double m_begin;
        protected double m_end;

        /// <summary>
        /// Sample times and values indexed as [sample, column]; both are null until AssignData or
        /// SetConst fills them.
        /// </summary>
        protected double[] m_XVal;
        protected float[,] m_YVal;

        protected EFDC_DataSeries m_series;

        protected Model m_model;

        protected float m_angle;
        /// <summary>
        /// Pen that Draw created last, remembered so that only that pen is disposed when Draw
        /// replaces LineStyle again.
        /// </summary>
        private Pen m_paintStyle;

        //========================================================================================
        public TimeFrame(Model model, float angle = 0)
        {
            this.LineStyle = new Pen(Color.DarkRed, 2);
            this.Border = new Pen(Color.Black, 1);
            this.IsNewlyCreated = true;
            this.IsShowBorder = true;

            this.m_id = "";
            this.m_font = new Font(StringConstants.FontName,10);
            this.m_margin = 4;
            this.m_TScale = 1;
            this.m_XScale = 1;
            this.m_YScale = 1;
            this.m_atm = -1;
            this.Name = "Time Frame";
            this.Width = 120;
            this.Height = 80;

            this.m_model = model;
            this.m_angle = angle;

            // The menu items route to the handlers below; the Settings item carries this frame in
            // Tag so a SettingTimeFrameClicked handler can reach it through sender.
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add("Go to Time", new EventHandler(this.TimeFrame_GotoTime));
            m_menu.MenuItems.Add("Hide", new EventHandler(this.TimeFrame_Hide));
            m_menu.MenuItems.Add("Font settings", new EventHandler(this.TimeFrame_FontSettings));
            var settingsItem = new MenuItem("Settings", new EventHandler(this.TimeFrame_Settings));
            settingsItem.Tag = this;
            m_menu.MenuItems.Add(settingsItem);

            // Mouse move and up go to DoingChange and EndChange, which pair with the StartChange
            // call made in the mouse-down handler.
            this.Paint += this.TimeFrame_Paint;
            this.Resize += this.TimeFrame_Resize;
            this.MouseDown += this.TimeFrame_MouseDown;
            this.MouseMove += this.DoingChange;
            this.MouseUp += this.EndChange;
        }
        //========================================================================================
        public string ID
        {
            get 
            { 
                return this.m_id; 
            }
            set
            {
                // Text size is remeasured only when the ID changes, because m_size sets the label
                // strip height used by UpdateScales and Draw.
                if(this.m_id != value)
                {
                    this.m_id = value;
                    this.m_size = TextRenderer.MeasureText(this.m_id, this.m_font);
                }
            }
        }
        //========================================================================
        public float Angle { set { this.m_angle = value; } }
        //========================================================================
        public Font Font
        {
            get
            {
                return this.m_font;
            }
            set
            {
                // Remeasures the label like the ID setter; unlike the font dialog handler it does
                // not call UpdateScales or Invalidate.
                if(this.m_font != value)
                {
                    this.m_font = value;
                    this.m_size = TextRenderer.MeasureText(this.m_id, this.m_font);
                }
            }
        }
        //========================================================================
        public float TScale
        {
            get 
            { 
                return this.m_TScale; 
            }
            set
            {
                if(this.m_TScale != value)
                {
                    this.m_TScale = value;
                    // A zero or negative window would divide by zero in UpdateScales, so it falls
                    // back to 1. Only scales are refreshed; the visible index window follows on
                    // the next CalculateDataRange.
                    if (this.m_TScale <= 0) this.m_TScale = 1;
                    this.UpdateScales();
                }
            }
        }
        //========================================================================
        public int ATM 
        { 
            get 
            { 
                return this.m_atm; 
            }  
            set 
            {
                this.m_atm = value;
            } 
        }
        //========================================================================
        public PointF Position { get { return this.m_position; } }
        public double Begin { get { return this.m_begin; } set { m_begin = value; } }
        public double End { get { return this.m_end; } set { m_end = value; } }
        public double Time
        {
            get 
            { 
                return this.m_time; 
            }
            set
            {
                // Setting the same time again skips the recalculation and repaint done by
                // UpdateTime.
                if(this.m_time != value)
                {
                    this.UpdateTime(value);
                }
            }
        }
        //========================================================================
        public PointF ToScreen(float x, float y)
        {
            // The x offset places m_time at m_X0: X = m_X0 + (x - m_time) * m_XScale. Example:
            // m_X0 60, m_XScale 56, m_time 10 and x 11 give X 116. Y has no vertical offset, so a
            // value equal to m_min maps to 0.
            float xc = this.m_X0 + (float)(-this.m_time * this.m_XScale);
            float yc = 0;

            float X = x * this.m_XScale + xc;
            float Y = (float)((y - m_min) * this.m_YScale) + yc;

            return new PointF(X, Y);
        }
        //========================================================================
        public PointF ToScreenTS(float x, float y)
        {
            // Uses the same label strip formula as Draw; with m_margin 4, integer division gives 3
            // * 4 / 2 = 6 pixels plus the text height.
            float plotHeight = this.ClientSize.Height - 3 * m_margin / 2 - m_size.Height;
            
            float xc = this.m_X0 + (float)(-this.m_time * this.m_XScale);

            // yc lies at the bottom edge of the plot area, so a value equal to m_min sits on that
            // edge and larger values rise, since m_YScale is negative.
            float yc = this.m_Y0 + plotHeight / 2f;

            if (this.Type == FrameType.OpenBCTS)
            {
                xc = this.m_X0 + (float)(-this.m_time * this.m_XScale);
            }
            else if(this.Type == FrameType.TimeSeries)
            {
                xc = this.m_X0 + (float)(-this.m_time * this.m_XScale);
            }

            float X = x * this.m_XScale + xc;
            float Y = (float)((y - m_min) * this.m_YScale) + yc;

            return new PointF(X, Y);
        }
        //========================================================================
        public PointF FromScreen(Point pt)
        {
            // Inverse of the x mapping in ToScreen, so pixel 116 with the example values there
            // returns time 11. Vertically it treats m_Y0 as the midpoint of m_min and m_max.
            float xc = this.m_X0 + (float)(-this.m_time * this.m_XScale);
            float yc = this.m_Y0 + (float)(- 0.5 *(this.m_min + this.m_max) * this.m_YScale);

            float x = (pt.X - xc) / this.m_XScale;
            float y = (pt.Y - yc) / this.m_YScale;
            return new PointF(x,y);
        }
        //========================================================================
        public void AssignData(EFDC_DataSeries series)
        {
            // Clearing first lets the checks below tell whether any branch produced data.
            this.m_XVal = null;
            this.m_YVal = null;

            this.m_series = series;

            // Boundary groups are judged by their first cell only; the kind of that cell decides
            // where the data comes from.
            if (this.m_source is BoundaryGroup)
            {
                BoundaryGroup bcGroup = (BoundaryGroup)this.m_source;
                if (bcGroup.Cells != null && bcGroup.Cells.Count > 0)
                {
                    if (bcGroup.Cells[0] is BcLevelCell)
                    {
                        BcLevelCell cell = (BcLevelCell)bcGroup.Cells[0];
                        // A level cell that points at a harmonic series gets a synthesized tide
                        // curve. It covers the whole run, widened by half a window on each side
                        // and by the first and last time of every PSER series.
                        if (cell.NPFOR > 0 && cell.NPFOR <= m_model.NPFOR)
                        {
                            double min = double.MaxValue;
                            double max = double.MinValue;

                            min = m_model.Timing.TBEGIN - m_TScale / 2f;
                            max = m_model.Timing.TEND + m_TScale / 2f;

                            for (int k = 0; k < m_model.NPSER; k++)
                            {
                                min = Math.Min(min, m_model.PSER[k].Times[0]);
                                max = Math.Max(max, m_model.PSER[k].Times[m_model.PSER[k].Times.Length - 1]);
                            }
                            HarmonicDataSeries series2 = m_model.HARSER[cell.NPFOR - 1];
                            double span = max - min;
                            // Example: a span of 10 gives dt 1/48 and n = 481 points; a span over
                            // 50 halves the density to 24 per unit.
                            int ndiv = 48; // number of subdiviions per day;
                            if (span > 50) ndiv = 24;
                            float dt = 1f / ndiv;

                            // A span of zero or less leaves nothing to sample; the method returns
                            // with m_XVal still null, so nothing is plotted and the range is not
                            // recomputed.
                            if (dt < 0 || span <= 0)
                            {
                                MessageBox.Show(EVRALIX.EFDC.Constants.CanNotGenerateTideSeries);
                                return;
                            }
                            int n = (int)(span / dt) + 1;
                            // make sure number is not too big
                            if (n > Utilities.MILLION)
                            {
                                MessageBox.Show(EVRALIX.EFDC.Constants.TooManyPointForGeneratingTideSeries);
                                return;
                            }
                            // Short spans are resampled to a fixed 200 points: a span of 1 would
                            // give n 49, so dt becomes 1/200 = 0.005.
                            if (n < 100)
                            {
                                n = 200;
                                dt = (float)(span / n);
                            }

                            int k2 = 0;

                            m_XVal = new double[n];
                            m_YVal = new float[n, 1];
                            // dt accumulates in floating point, so the loop may take one step more
                            // or fewer than n; the k2 guard keeps every write inside the arrays.
                            for (double q = min; q <= max; q += dt)
                            {
                                if (k2 < n)
                                {
                                    m_XVal[k2] = q;
                                    m_YVal[k2, 0] = (float)BoundaryLayer.Get_CurBCHead(m_model, null, series2, q, false);
                                    k2++;
                                }
                            }
                            if (k2 < 1)
                            {
                                MessageBox.Show("There is no time series data to plot!", "Plotting " + series2.Name);
                                return;
                            }
                        }
                        else if (series == null)
                        {
                            // Without a harmonic series and without a given series, the level is
                            // drawn as a flat zero line.
                            this.SetConst(0f);
                        }
                    }
                    else if (bcGroup.Cells[0] is BcFlowCell)
                    {
                        // BcFlowCell, BcWRCell and BcJetPlumeCell groups without a series are
                        // drawn as a flat line at the cell's constant field.
                        BcFlowCell cell2 = (BcFlowCell)bcGroup.Cells[0];
                        if (series == null)
                        {
                            this.SetConst(cell2.QSSE);
                        }
                    }
                    else if (bcGroup.Cells[0] is BcWRCell)
                    {
                        BcWRCell cell3 = (BcWRCell)bcGroup.Cells[0];
                        if (series == null) 
                        {
                            this.SetConst(cell3.QWRE);
                        }
                    }
                    else if (bcGroup.Cells[0] is BcJetPlumeCell)
                    {
                        BcJetPlumeCell cell4 = (BcJetPlumeCell)bcGroup.Cells[0];
                        if (series == null)
                        {
                            this.SetConst(cell4.QQJP);
                        }
                    }
                    else if (bcGroup.Cells[0] is BcStructCell)
                    {
                        BcStructCell cell5 = (BcStructCell)bcGroup.Cells[0];
                        // Structure cells take their flow history from the boundary output file
                        // only when results are ready; the file is opened and closed around the
                        // single read.
                        if (this.m_model.Results.IsOutputBcReady)
                        {
                            m_model.Results.OutputBC.Open();
                            m_model.Results.OutputBC.ReadHydStrFlow(bcGroup.PrimaryId - 1, out this.m_XVal, out this.m_YVal);
                            this.m_model.Results.OutputBC.Close();
                        }
                    }
                }
            }
            if (series != null)
            {
                // A supplied series is used only when no branch above produced data. Only then
                // does it become Data, which UpdateScales and UpdateTime test for wind series.
                if (this.m_XVal == null || this.m_YVal == null)
                {
                    this.Data = series;
                    this.m_XVal = series.Times;
                    this.m_YVal = series.Values;
                }
            }
            // Begin and End come from the first and last samples, and the view restarts at Begin;
            // FindTimeIndices walks the times in order, so they must be ascending.
            if (this.m_XVal == null || this.m_YVal == null) return;
            this.m_begin = this.m_XVal[0];
            this.m_end = this.m_XVal[this.m_XVal.Length - 1];
            this.m_time = this.m_begin;

            this.CalculateDataRange();
        }//=======================================================================
        /// <summary>
        /// Reduces one row of m_YVal to a plotted value. Atmospheric series use column m_atm, wind
        /// series column 0, flow series the sum over all columns, and others the average. Example:
        /// row [2, 4, 6] gives 12 for a flow series and 4 otherwise.
        /// </summary>
        private float GetYValue(int j)
        {
            int nc = 0;
            float y = 0;
            if (this.m_series is AtmosphericDataSeries)
            {
                y = this.m_YVal[j, this.m_atm];
            }
            else if (this.m_series is WindDataSeries)
            {
                y = this.m_YVal[j, 0];
            }
            else if (this.m_series is FlowDataSeries)
            {
                nc = this.m_YVal.GetLength(1);
                y = 0;
                for (int k = 0; k < nc; k++)
                {
                    y += this.m_YVal[j, k];
                }
            }
            else
            {
                nc = this.m_YVal.GetLength(1);
                y = 0;
                for (int k = 0; k < nc; k++)
                {
                    y += this.m_YVal[j, k];
                }
                y /= nc;
            }

            return y;
        }//=======================================================================
        /// <summary>
        /// Recomputes the visible index window and value range for m_time, then rescales. Most
        /// frames scan the whole run padded by one TScale on each side. OpenBCTS frames scan only
        /// m_time ± TScale/2, or TBEGIN ± TScale/2 when no results are loaded.
        /// </summary>
        public void CalculateDataRange()
        {
            if (this.m_XVal == null || this.m_YVal == null) return;
            int n = this.m_XVal.Length;
            float y;
            // If no sample falls in the window, m_min stays above m_max and UpdateScales falls
            // back to a y scale of -1.
            this.m_min = double.MaxValue;
            this.m_max = double.MinValue;

            this.FindTimeIndices(m_XVal, m_TScale, out m_beginidx, out m_endidx);
            double min = m_model.Timing.TBEGIN - m_TScale;
            double max = m_model.Timing.TEND + m_TScale;
            if (this.Type == FrameType.OpenBCTS)
            {
                if (m_model.Results.Times != null && m_model.Results.Times.Length > 0)
                {
                    min = m_time - m_TScale / 2f;
                    max = m_time + m_TScale / 2f;
                }
                else
                {
                    min = m_model.Timing.TBEGIN - m_TScale / 2f;
                    max = m_model.Timing.TBEGIN + m_TScale / 2f;
                }
            }
            for (int t = 0; t < n; t++)
            {
                // The second test also takes the last sample before min whose successor reaches
                // min, so the segment entering the window counts toward the range.
                if (this.m_XVal[t] >= min && this.m_XVal[t] <= max || 
                    t < n-1 && this.m_XVal[t] <= min && this.m_XVal[t+1] >= min)
                { 
                    y = this.GetYValue(t);
                    if (this.m_min > y) this.m_min = y;
                    if (this.m_max < y) this.m_max = y;
                }
            }

            this.UpdateScales();

        }//=======================================================================
        /// <summary>
        /// Two samples at TBEGIN and TEND with equal values draw a flat line. Data and m_series are
        /// left unchanged, and the range must be computed afterwards, as AssignData does.
        /// </summary>
        public void SetConst(float value)
        {
            this.m_XVal = new double[2];
            this.m_YVal = new float[2, 1];
            this.m_XVal[0] = this.m_model.Timing.TBEGIN;
            this.m_XVal[1] = this.m_model.Timing.TEND;
            this.m_YVal[0, 0] = value;
            this.m_YVal[1, 0] = value;
        }//=======================================================================
        /// <summary>
        /// The plot area is the client size minus margins and the label strip. Vector frames get
        /// one scale for both axes, so a speed of TScale spans half the smaller dimension and
        /// arrows keep their direction. Time frames map TScale time units onto the width (width 112
        /// and TScale 2 give 56 pixels per unit). They map the value range onto the height
        /// negatively (height 40 over 0..10 gives -4).
        /// </summary>
        public void UpdateScales()
        {
            float width = this.ClientSize.Width - 2*m_margin;
            float height = this.ClientSize.Height - 3 * m_margin - m_size.Height;
            this.m_X0 = m_margin + width / 2f;
            this.m_Y0 = m_margin + height / 2f;
            if (this.Data is WindDataSeries || this.Type == FrameType.FlowVector)
            {
                this.m_XScale = width / (2f * this.m_TScale);
                this.m_YScale = height / (2f * this.m_TScale);
                if (this.m_XScale < this.m_YScale)
                {
                    this.m_YScale = this.m_XScale;
                }
                else
                {
                    this.m_XScale = this.m_YScale;
                }
            }
            else
            {
                this.m_XScale = width / this.m_TScale;
                this.m_YScale = this.m_max > this.m_min ? (float)(-height / (this.m_max - this.m_min)) : -1;
            }
        }//=======================================================================
        /// <summary>
        /// Moves the view to a new time: recomputes window and range, then for wind data inside
        /// Begin..End interpolates the vector drawn by the compass. Outside that span, or for other
        /// data, the vector stays zero. Invalidate then triggers a repaint.
        /// </summary>
        public void UpdateTime(double time)
        {
            this.m_time = time;
            this.CalculateDataRange();

            this.m_vx = 0;
            this.m_vy = 0;
            if (this.Data is WindDataSeries && time >= this.m_begin && time <= this.m_end)
            {
                WindDataSeries data = (WindDataSeries)this.Data;
                double[] vals = data.Interpolate(this.m_time, 0, null);
                if (vals != null)
                {
                    this.m_vx = (float)vals[0];
                    this.m_vy = (float)vals[1];
                }
            }

            this.Invalidate();
        }//=======================================================================
        /// <summary>
        /// Shrinks the range 0..n-1 to the samples around m_time ± TScale/2. Example: times 0..20
        /// in steps of 1, m_time 10 and TScale 2. The start advances while its sample is before 9
        /// and the next is before 11, stopping at index 9. The end moves down while its sample is
        /// past 11, stopping at 11.
        /// </summary>
        private void FindTimeIndices(double[] times,float m_TScale, out int idxBegin, out int idxEnd)
        {
            int n = times.Length;

            idxBegin = 0;
            idxEnd = n - 1;
            while (idxBegin < idxEnd)
            {
                if (times[idxBegin] < this.m_time - m_TScale / 2f && times[idxBegin + 1] < this.m_time + m_TScale / 2f)
                {
                    idxBegin++;
                }
                else
                {
                    break;
                }
            }
            while (idxEnd > idxBegin)
            {
                if (times[idxEnd] > this.m_time + m_TScale / 2f && idxEnd - 1 > idxBegin) 
                {
                    idxEnd--;
                }
                else
                {
                    break;
                }
            }
        }//===================================================================================
        public void Draw(Graphics g, Rectangle rect)
        {
            // Shrinking by one pixel keeps the right and bottom border lines inside the control.
            rect.Width--;
            rect.Height--;

            Pen axis = new Pen(Color.Black, 2);            

            AtmosphericDataSeries atmData;

            // Layout is recomputed here with the rectangle's top-left added, so the same code can
            // draw into an offset rectangle; the label strip matches ToScreenTS.
            float width = this.ClientSize.Width - 2 * m_margin;
            float height = this.ClientSize.Height - 3 * m_margin/2 - m_size.Height;
            this.m_X0 = m_margin + width / 2f;
            this.m_Y0 = m_margin + height / 2f;

            m_X0 += rect.Left;
            m_Y0 += rect.Top;

            // LineStyle is swapped for a fresh copy on each paint. The old pen is disposed only if
            // this method made it, so a pen assigned by a caller is left alone.
            Pen oldStyle = LineStyle;
            LineStyle = new Pen(oldStyle.Color, oldStyle.Width);
            if (oldStyle == m_paintStyle) oldStyle.Dispose();
            m_paintStyle = LineStyle;
            
            Brush brush = new SolidBrush(Color.White);
            g.FillRectangle(brush, rect);


            PointF pt1, pt2;
            switch (this.Type)
            {
                case FrameType.ATM:
                    atmData = (AtmosphericDataSeries)this.Data;
                    // Without atmospheric data the method returns before drawing the ID label and
                    // the border.
                    if (atmData == null) { axis.Dispose(); brush.Dispose(); return; }

                    pt1 = this.ToScreenTS((float)this.m_time, 0);

                    g.DrawLine(axis, m_margin, m_margin+rect.Top, m_margin, height+rect.Top);
                    g.DrawLine(axis, m_margin, height, m_margin + width, height);
                    axis.Dispose();
                    axis = new Pen(Color.Gray, 1);
                    // The gray vertical line at m_X0 marks the current time; the curve runs from
                    // m_beginidx to m_endidx using column m_atm.
                    g.DrawLine(axis, m_X0, m_margin + rect.Top, m_X0, height + rect.Top);

                    pt2 = this.ToScreenTS((float)atmData.Times[this.m_beginidx], atmData.Values[this.m_beginidx, this.m_atm]);
                    for (int k = this.m_beginidx+1; k <= this.m_endidx; k++)
                    {
                        pt1 = this.ToScreenTS((float)this.m_XVal[k], this.m_YVal[k, this.m_atm]);
                        g.DrawLine(this.LineStyle, pt2, pt1);
                        pt2 = pt1;
                    }
                    break;

                case FrameType.OpenBCTS:
                        if (this.m_XVal != null && this.m_YVal != null)
                        {
                            pt1 = this.ToScreenTS((float)this.m_time, 0);

                            // Open boundary plots put both axes through the centre, the vertical
                            // one at the current time.
                            g.DrawLine(axis, m_X0, m_margin + rect.Top, m_X0, m_margin + height + rect.Top);
                            g.DrawLine(axis, m_margin + rect.Left, m_Y0, m_margin + width+rect.Left, m_Y0);

                            pt2 = this.ToScreenTS((float)this.m_XVal[this.m_beginidx], this.GetYValue(this.m_beginidx));
                            for (int k = this.m_beginidx + 1; k <= this.m_endidx; k++)
                            {
                                pt1 = this.ToScreenTS((float)this.m_XVal[k], this.GetYValue(k));
                                g.DrawLine(this.LineStyle, pt2, pt1);
                                pt2 = pt1;
                            }
                        }
                        break;
                case FrameType.TimeSeries:
                        if (this.m_XVal != null && this.m_YVal != null)
                        {
                            pt1 = this.ToScreenTS((float)this.m_time, 0);

                            // Time series plots use a left and a bottom axis, with a gray line at
                            // m_X0 for the current time.
                            g.DrawLine(axis, m_X0 - width / 2, m_margin + rect.Top, m_X0 - width / 2, m_margin + height + rect.Top);
                            g.DrawLine(axis, m_margin + rect.Left, m_margin + height + rect.Top, m_margin + width + rect.Left, m_margin + height + rect.Top);
                            axis.Dispose();
                            axis = new Pen(Color.Gray, 1);
                            g.DrawLine(axis, m_X0, m_margin + rect.Top, m_X0, height + rect.Top);

                            pt2 = this.ToScreenTS((float)this.m_XVal[this.m_beginidx], this.GetYValue(this.m_beginidx));
                            for (int k = this.m_beginidx + 1; k <= this.m_endidx; k++)
                            {
                                pt1 = this.ToScreenTS((float)this.m_XVal[k], this.GetYValue(k));
                                g.DrawLine(this.LineStyle, pt2, pt1);
                                pt2 = pt1;
                            }
                        }
                        break;
                case FrameType.WindVector:
                case FrameType.FlowVector:
                        // The compass radius is half the smaller plot dimension. With the equal
                        // scales from UpdateScales, a speed of TScale lands near the circle, which
                        // the m/s label reports. vy is negated because screen y grows downward;
                        // the ring, cross and N marker are drawn rotated by m_angle.
                        float size0 = (width < height ? width : height)/2;
                        float vx = this.m_XScale*this.m_vx;
                        float vy = this.m_YScale*m_vy;
                        g.TranslateTransform(m_X0, m_Y0);
                        g.RotateTransform(m_angle);
                        g.DrawEllipse(axis, -size0, -size0, 2*size0, 2*size0);

                        PointF[] locs = new PointF[4] { new PointF(0f, 0-size0), new PointF(0f, 0+size0), new PointF(0-size0, 0f), new PointF(0+size0, 0f) };
                        Pen pen2 = new Pen(Color.Gray, 1);
                        g.DrawLine(pen2, locs[0], locs[1]);
                        g.DrawLine(pen2, locs[2], locs[3]);
                        pen2.Dispose();
                        CustomDraw.DrawVector(g, this.LineStyle, 0f, 0f, vx, -vy, 0f, 0.25f, 0.05f, false);
                        
                        Font tfont = new Font(m_font.Name, 10, FontStyle.Bold);
                        g.DrawString("N", tfont, Brushes.Black, locs[0].X, locs[0].Y);
                        tfont.Dispose();
                        tfont = new Font(m_font.Name, 8, FontStyle.Regular);
                        // Undoing rotation and translation in reverse order restores the transform
                        // before the unrotated scale label and the shared ID label are drawn.
                        g.RotateTransform(-m_angle);
                        g.TranslateTransform(-m_X0, -m_Y0);

                        g.DrawString(string.Format("{0} (m/s)", m_TScale), tfont, Brushes.DarkRed, m_X0 - size0/2, m_Y0 + size0/2);
                        tfont.Dispose();
                        break;
            }

            // The ID label is centred at m_X0 in the bottom strip, below the plot.
            g.DrawString(this.m_id, this.m_font, Brushes.Black, m_X0-this.m_size.Width/2, rect.Height - this.m_size.Height - m_margin/2 + rect.Top);
            if(IsShowBorder) g.DrawRectangle(Border, rect);
            axis.Dispose();
            brush.Dispose();
        }//=======================================================================
        private void TimeFrame_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            this.Draw(g, this.ClientRectangle);
        }//=======================================================================
        private void TimeFrame_Resize(object sender, EventArgs e)
        {
            this.UpdateScales();
            this.Invalidate();
        }//=======================================================================
        private void TimeFrame_MouseDown(object sender, MouseEventArgs e)
        {
            // The click is stored in data coordinates; Go to Time later uses its X as the time.
            this.m_position = this.FromScreen(e.Location);
            m_mode = 0;

            this.StartChange(sender, e);

            // A right click still starts a change before the menu opens.
            if (e.Button == MouseButtons.Right)
            {
                m_menu.Show(this, e.Location);
            }
        }//=======================================================================
        void TimeFrame_FontSettings(object sender, System.EventArgs e)
        {
            FontDialog dialog = new FontDialog();
            dialog.Font = this.m_font;
            if(dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The new font changes the label height, so m_size is remeasured and the scales
                // are redone before the repaint.
                this.m_font = dialog.Font;
                this.m_size = TextRenderer.MeasureText(this.m_id, this.m_font);

                this.UpdateScales();
                this.Invalidate();
            }
        }//=======================================================================
        void TimeFrame_Hide(object sender, System.EventArgs e)
        {
            this.Visible = false;
        }//=======================================================================
        public event EventHandler<EventArgs> GotoTimeClicked;
        public event EventHandler<EventArgs> SettingTimeFrameClicked;
        void TimeFrame_Settings(object sender, System.EventArgs e)
        {
            
            // The event is raised only when handlers exist; the parent form is selected first, and
            // sender is the menu item whose Tag is this frame.
            if (this.SettingTimeFrameClicked != null) {
                if (this.ParentForm != null) this.ParentForm.Select();
                this.SettingTimeFrameClicked(sender, e);
            }
        }//=======================================================================
        void TimeFrame_GotoTime(object sender, System.EventArgs e)
        {
            // The time from the last mouse-down is passed boxed as the sender instead of this
            // control.
            float time = this.m_position.X;

            if (this.GotoTimeClicked != null) this.GotoTimeClicked(time, e);

        }//=======================================================================
        /// <summary>
        /// Write the time frame settings to a plain text file
        /// </summary>
        /// <param name="fo"></param>
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            // Writes one section of key=value lines; Begin and End are truncated to integers, and
            // the source keys depend on Type. FlowVector frames write no source keys.
            fo.WriteLine("[{0}]", Section);
            fo.WriteLine("Visible={0}", this.Visible);
            fo.WriteLine("ID={0}", this.m_id);
            fo.WriteLine("Name={0}", this.Name);
            IniWriter.WriteFont(fo, "Font", m_font);
            fo.WriteLine("Scale={0}", this.m_TScale);
            fo.WriteLine("Begin={0}", (int)this.Begin);
            fo.WriteLine("End={0}", (int)this.End);
            fo.WriteLine("FrameType={0}", (int)this.Type);
            fo.WriteLine("Size.Width={0}", this.m_size.Width);
            fo.WriteLine("Size.Height={0}", this.m_size.Height);
            switch(this.Type)
            {
                case FrameType.TimeSeries:
                case FrameType.OpenBCTS:
                    {
                        // m_source must be a BoundaryGroup for these types; m_sourceid is
                        // refreshed from its ID while writing.
                        BoundaryGroup group = (BoundaryGroup)this.m_source;
                        m_sourceid = group.ID;
                        fo.WriteLine("Source.Index={0}", group.ID);
                        fo.WriteLine("Source.Type={0}", (int)group.Type);
                        break;
                    }
                case FrameType.WindVector:
                    {
                        WindDataSeries series = (WindDataSeries)this.m_source;
                        m_sourceid = series.ID;
                        fo.WriteLine("Source.Index={0}", series.ID);
                        fo.WriteLine("Source.Type={0}", (int)series.Type);
                        break;
                    }
                case FrameType.ATM:
                    {
                        AtmosphericDataSeries series = (AtmosphericDataSeries)this.m_source;
                        m_sourceid = series.ID;
                        fo.WriteLine("Source.Index={0}", series.ID);
                        // For atmospheric frames Source.Type holds the ATM column index rather
                        // than a source type.
                        fo.WriteLine("Source.Type={0}", ATM);
                        break;
                    }
            }
                    
        }//=======================================================================
        /// <summary>
        /// Write the time frame settings to an ini file
        /// </summary>
        /// <param name="fi"></param>
        public override void WriteIniFile(IniFile fi, string Section, string Prefix = "")
        {
            // This overload stores only the ID, font and scale.
            fi.WriteString(Section,"Index", this.m_id);
            fi.WriteFont(Section,"Font", this.m_font);
            fi.WriteFloat(Section, "Scale", this.m_TScale);
        }//=======================================================================
        /// <summary>
        /// Read the time frame info from a file
        /// </summary>
        /// <param name="fi"></param>
        public override void ReadIniFile(IniFile fi, string Section, string Prefix = "")
        {
            // Restores the keys written by the StreamWriter overload. m_size is read from the file
            // rather than remeasured, and m_TScale is set directly, so no rescaling happens here.
            this.m_id = fi.ReadString(Section, "ID", "");
            this.Name= fi.ReadString(Section, "Name", "");
            this.Visible = fi.ReadBoolean(Section, "Visible", false);
            this.m_font = fi.ReadFont(Section, "Font");
            this.m_TScale = (float)fi.ReadFloat(Section, "Scale", 1);
            // Begin and End keep their current values when the keys are absent; FrameType is read
            // as a number and cast.
            this.Begin = (double) fi.ReadFloat(Section, "Begin", Begin);
            this.End = (double) fi.ReadFloat(Section, "End", End);
            this.Type = (FrameType)(int)fi.ReadFloat(Section, "FrameType", 0);

            this.m_sourceid = fi.ReadInteger(Section, "Source.Index", -1);
            this.m_sourcetype = fi.ReadInteger(Section, "Source.Type", -1);
            this.m_size.Width = (float)fi.ReadFloat(Section, "Size.Width", 0);
            this.m_size.Height = (float)fi.ReadFloat(Section, "Size.Height", 0);
        }//=======================================================================


    }//##########################################################################################
}//##########################################################################################
