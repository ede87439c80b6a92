/*
 * Computes box-and-whisker statistics and trapezoid integrals for the visible chart series over
 * the primary X axis range, copies text reports of both to the clipboard, and handles the legend
 * picture box, time changes, arrow-key panning and window resizing in inches. ComputeStats and
 * Integrate_LinD both read XAxis.MinVal and MaxVal as the range, treat X as days from
 * EFDC_Chart.DateBase, and skip points whose Y equals the series InvalidFlag. picLegend and
 * EEChart1.Legend share one location: PainPicLegend copies the legend location onto the picture
 * box, and picLegend_MouseMove copies the dragged position back. Time changes flow from changeTime
 * through SetTime into timeControl1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EFDC;
using EVRALIX.EE;
using EVRALIX;

namespace EVRALIX
{
    public partial class frmPlotEEChart : Form
    {
        /// <summary>
        /// For every series visible both by its own flag and at its index in IsVisibleSeries,
        /// sweeps the points into consecutive intervals of width m_boxInterval and stores one box
        /// per non-empty interval in BoxPos, BoxWid and BoxRes. IsVisibleSeries needs an entry for
        /// each series in m_series. The sweep takes points in stored order, so boxes match the
        /// intervals only when points are sorted by X. With isshow false, the boxes are still
        /// computed but no report is copied.
        /// </summary>
        void ComputeStats(bool[] IsVisibleSeries, bool isshow = true)
        {
            int p;
            int i;
            int nBox;
            int nStartMonth;
            int nMonth = 12;
            List<double> vals;
            double t0 = 0.0;
            double t;
            double[] z = new double[5];
            bool isChanged = false;
            StringWriter sw = new StringWriter();
            ChartAxis XAxis = EEChart1.PrimaryXAxis();
            ChartAxis YAxis = EEChart1.PrimaryYAxis();
            DateTime dTime;
            // Start date of the visible range, used to align month-based intervals; it stays at
            // DateBase when MinVal is NaN.
            DateTime dBegin = EFDC_Chart.DateBase;
            if (!double.IsNaN(XAxis.MinVal))
                dBegin = EFDC_Chart.DateBase.AddDays(XAxis.MinVal);
            if (isshow)
            {
                sw.WriteLine(String.Format("Box Plot"));
                sw.WriteLine(String.Format("Pathlib\t{0}", AppDomain.CurrentDomain.BaseDirectory + "pathlib"));
            }
            int n = 0;
            foreach (EFDCSeries m_series_i in m_series)
            {
                if (m_series_i.Visible && IsVisibleSeries[n])
                {
                    nBox = 0;
                    // Number of intervals of width m_boxInterval needed to cover the visible X
                    // range, rounded up. Example: range 0..100 with width 30 gives 3, then 3*30 <
                    // 100 so 4.
                    i = (int)((XAxis.MaxVal - XAxis.MinVal) / m_boxInterval);
                    if (i * m_boxInterval + XAxis.MinVal < XAxis.MaxVal)
                        i++;
                    // Intervals over 365 days start on the first of the visible start month,
                    // intervals over 30 days on the first of dBegin's month, and shorter ones
                    // exactly at the visible minimum.
                    if (m_boxInterval > 365)
                    {
                        dTime = new DateTime(dBegin.Year, dBegin.Month, 1);
                        nStartMonth = EFDC_Chart.DateBase.AddDays(XAxis.MinVal).Month;
                        // With nMonth at 12, GetStartYear never moves to the next year, so this is
                        // the start month's own year.
                        dTime = new DateTime(GetStartYear(EFDC_Chart.DateBase.AddDays(XAxis.MinVal), ref nMonth), nStartMonth, 1);
                    }
                    else if (m_boxInterval > 30)
                    {
                        dTime = new DateTime(dBegin.Year, dBegin.Month, 1);
                    }
                    else
                    {
                        dTime = EFDC_Chart.DateBase.AddDays(XAxis.MinVal);
                    }

                    // Converts the aligned start to days from DateBase, the same unit as the point
                    // X values, so t can be compared with them directly.
                    t = dTime.ToOADate() - EFDC_Chart.DateBase.ToOADate();

                    p = 0;

                    if (m_series_i.Points.Count > 0)
                    {
                        // Skips points left of the visible range. If every point lies left of it,
                        // the series gets no boxes and the later series are still processed.
                        while (m_series_i.Points[p].X < XAxis.MinVal)
                        {
                            p++;
                            if (p >= m_series_i.Points.Count)
                                break;
                        }
                    }

                    if (isshow)
                    {
                        sw.WriteLine(String.Format("{0}", m_series_i.Title));
                        sw.WriteLine("Midpoint\tN\tMin\tQ1\tQ2\tQ3\tMax");
                        sw.WriteLine("-------\t-----\t----------\t----------\t----------\t----------\t------------");
                    }

                    // Sized to the point count as an upper bound, since each box needs at least
                    // one point; trimmed to the real box count after the loop.
                    m_series_i.BoxPos = new double[m_series_i.Points.Count];
                    m_series_i.BoxWid = new double[m_series_i.Points.Count];
                    m_series_i.BoxRes = new double[m_series_i.Points.Count, 5];
                    for (int j = 0; j < i; j++)
                    {
                        // t is advanced first, so it is the right edge of the current interval.
                        // Example: start 0 and width 30 give a first box over X up to 30 with
                        // midpoint 15.
                        t += m_boxInterval;
                        // Stops once the right edge passes the visible maximum by more than a
                        // quarter interval, so a final partial interval is kept only if it nearly
                        // fits.
                        if (t > XAxis.MaxVal + m_boxInterval / 4)
                            break;
                        vals = new List<double>();
                        if (p >= m_series_i.Points.Count)
                            break;
                        // p carries over between intervals, so each point falls in one box only; a
                        // point exactly on an edge goes to the earlier box. Points with the
                        // invalid flag are consumed but not counted.
                        for (; p < m_series_i.Points.Count && m_series_i.Points[p].X <= t; p++)
                        {
                            if (m_series_i.Points[p].Y != m_series_i.InvalidFlag)
                                vals.Add((double)m_series_i.Points[p].Y);
                        }

                        // An interval without valid values gets no box and no report row, so nBox
                        // can fall behind j.
                        if (vals.Count > 0)
                        {
                            // Fills z with five values, written out under the Min, Q1, Q2, Q3 and
                            // Max headings.
                            Utilities.Stat_BoxWhsk(vals.ToArray(), vals.Count, ref z, true);
                            t0 = t - m_boxInterval / 2;

                            if (isshow)
                            {
                                sw.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", t0, vals.Count, z[0], z[1], z[2], z[3], z[4]);
                            }

                            m_series_i.BoxPos[nBox] = t0;
                            // Each box is drawn half an interval wide around its midpoint t0.
                            m_series_i.BoxWid[nBox] = m_boxInterval * 0.5;
                            for (int j1 = 0; j1 < 5; j1++)
                            {
                                m_series_i.BoxRes[nBox, j1] = z[j1];
                            }
                            nBox++;
                        }
                    }

                    if (isshow)
                    {
                        sw.WriteLine("End Box Plot\r\n");
                    }

                    // Marks the series for box drawing even when no box was found, in which case
                    // the arrays are resized to length zero.
                    m_series_i.isBoxW = true;
                    isChanged = true;

                    // Resize ----------
                    ArrayResize.Resize1D<double>(ref m_series_i.BoxPos, nBox);
                    ArrayResize.Resize1D<double>(ref m_series_i.BoxWid, nBox);
                    ArrayResize.Resize2D<double>(ref m_series_i.BoxRes, nBox, 5);
                }
                n++;
            }

            // The report goes to the clipboard only when at least one series was processed.
            if (isshow & isChanged)
                CommonLib.ClipboardSetText(sw.ToString());
        }

        /// <summary>
        /// Returns the following year when dTime's month is after nMonth, else dTime's year; nMonth
        /// outside 1 to 12 is reset to 12 and written back through ref. Example: a March date with
        /// nMonth 2 gives the next year.
        /// </summary>
        int GetStartYear(DateTime dTime, ref int nMonth)
        {
            if (nMonth < 1 || nMonth > 12)
                nMonth = 12;
            if (dTime.Month > nMonth)
                return dTime.Year + 1;
            else
                return dTime.Year;
        }

        /// <summary>
        /// Integrates each visible series with the trapezoid rule over the visible X range, scales
        /// the sum by a user-chosen factor from days to another unit, then shows the results and
        /// copies them to the clipboard. Cancelling, unreadable input or a zero factor returns
        /// without output.
        /// </summary>
        public void Integrate_LinD()
        {
            int i;
            int j;
            double x0 = 0.0;
            double x1 = 0.0;
            double y0 = 0.0;
            double y1 = 0.0;
            double[] sum;
            string str = "";
            string[] s;
            double m = 0.0;

            m_series = EEChart1.Series;
            ChartAxis XAxis = EEChart1.PrimaryXAxis();
            ChartAxis YAxis = EEChart1.PrimaryYAxis();
            double x_min = XAxis.MinVal;
            double x_max = XAxis.MaxVal;

            str = string.Format("Date range ({0:F2} to {1:F2}). Please select unit:", m_avgHour1, m_avgHour2);

            InputBoxResult IBR = InputBox.Show("Unit [S]econd / [M]inute / [H]our / [D]ay / [Y]ear:", "Integral", "");
            bool brec = false;
            // The X values are days: a unit letter gives the factor from days to that unit.
            int unit = IBR.Text.Trim().Length == 1 ? "SMHDY".IndexOf(IBR.Text.Trim().ToUpper()) : -1;
            if (IBR.ReturnCode == DialogResult.OK && unit >= 0)
            {
                // Factors from days to the chosen unit. Example: Y constant at 2 over 1.5 days
                // with H gives 2 * 1.5 * 24 = 72.
                m = new[] { 86400.0, 1440.0, 24.0, 1.0, 1 / 365.25 }[unit];
                brec = true;
            }
            else if (IBR.ReturnCode == DialogResult.OK)
            {
                // Otherwise a number is taken as the factor. Any run of characters other than
                // digits and dots acts as a separator, so input with text on both sides of a
                // number splits into more than one piece and is rejected.
                s = System.Text.RegularExpressions.Regex.Split(IBR.Text, @"[^0-9\.]+");
                // Leading or trailing non-number characters also yield an empty extra piece, so
                // only input made of digits and dots alone passes this check.
                if (s.Length != 1)
                    return;
                if (double.TryParse(s[0], out m))
                    brec = true;
            }
            if (!brec)
                return;
            if (m == 0)
                return;

            // compute data
            sum = new double[m_series.Count];
            i = 0;
            foreach (EFDCSeries m_series_i in m_series)
            {
                if (m_series_i.Visible)
                {
                    // Integrate by adding all the (pair-wise) average y-values times the delta x-values
                    if (m_series_i.Points.Count > 1)
                    {
                        x0 = m_series_i.Points[0].X;
                        // An invalid first Y counts as zero; an invalid later Y leaves y1 at the
                        // last value assigned to it.
                        if (m_series_i.Points[0].Y == m_series_i.InvalidFlag)
                            y0 = 0;
                        else
                            y0 = (double)m_series_i.Points[0].Y;
                        for (j = 1; j < m_series_i.Points.Count; j++)
                        {
                            x1 = m_series_i.Points[j].X;
                            if (m_series_i.Points[j].Y != m_series_i.InvalidFlag)
                                y1 = (double)m_series_i.Points[j].Y;
                            // A segment ending inside the range is added with its left end clipped
                            // to x_min; clipping moves only X and keeps the endpoint Y values.
                            // Example: x0 = -1, x1 = 2, x_min = 0 gives width 2 times the average
                            // of both Y values. Segments ending left of the range add nothing.
                            if (x1 >= x_min && x1 <= x_max)
                            {
                                if (x0 < x_min)
                                    x0 = x_min;
                                if (x1 - x0 > 0)
                                    sum[i] += (y1 + y0) / 2.0 * (x1 - x0) * m;
                            }
                            else if (x1 > x_max)
                            {
                                // A segment crossing x_max is clipped at x_max; afterwards x0
                                // becomes x_max, so later segments start at or beyond it and add
                                // nothing.
                                if (x0 < x_max)
                                {
                                    x1 = x_max;
                                    if (x0 < x_min)
                                        x0 = x_min;
                                    if (x1 - x0 > 0)
                                        sum[i] += (y1 + y0) / 2.0 * (x1 - x0) * m;
                                }
                            }
                            x0 = x1;
                            y0 = y1;
                        }
                    }
                }
                i++;
            }

            // Format output text
            str = "Integral\r\n\r\n";
            str += string.Format("{0,10} to {1,10}\r\n", x_min, x_max);
            DateTime dt = EFDC_Chart.DateBase;
            string fstart = dt.AddDays(x_min).ToString("yyyy-MM-dd");
            string fend = dt.AddDays(x_max).ToString("yyyy-MM-dd");
            // When a number was typed as the factor, unit is -1 and the label falls back to the
            // first name.
            str += string.Format("Unit {0} Sum From {1} to {2}", new[] { "Sec.", "Min.", "Hour", "Day", "Year" }[Math.Max(unit, 0)], fstart, fend);

            string d1_format;
            i = 0;
            foreach (EFDCSeries m_series_i in m_series)
            {
                if (m_series_i.Visible)
                {
                    if (m_series_i.Points.Count > 1)
                    {
                        // Sums below 10 use scientific notation with two decimals, larger ones are
                        // rounded to a whole number. Example: 3.14159 prints as 3.14E+00 and
                        // 1234.6 as 1235.
                        if (sum[i] < 10)
                        {
                            d1_format = "0.00E+00";
                        }
                        else
                        {
                            d1_format = "0";
                        }
                        // The series number is its position in m_series plus one, counting hidden
                        // series.
                        str += string.Format("Series{0}{1},{2}\r\n", i + 1, m_series_i.Title, sum[i].ToString(d1_format));
                    }
                }
                i++;
            }
            str += "\r\n";
            CommonLib.ClipboardSetText(str);
            MessageBox.Show(str);
        }

        /// <summary>
        /// Opens the layout save dialog through BeginInvoke, so it is shown after this handler
        /// returns and the DialogResult line below runs before the dialog appears. Errors while
        /// setting it up are shown in a message box.
        /// </summary>
        public virtual void saveLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmSaveLoadSettings fSaveLoadSettings = new frmSaveLoadSettings(m_model, this, LayoutFilter, false);

                Utilities.SetControlCenter(this, fSaveLoadSettings);
                fSaveLoadSettings.Diag = Diag;
                this.BeginInvoke(new Action(delegate()
                {
                    fSaveLoadSettings.ShowDialog();
                }));
                fSaveLoadSettings.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves the legend rectangle to the origin so it draws at the top left of the picture box,
        /// then sizes picLegend to the legend and places it at the legend location.
        /// </summary>
        public void PainPicLegend(Graphics g)
        {
            EEChart1.Legend.Rect = new RectangleF(0, 0, EEChart1.Legend.Rect.Width, EEChart1.Legend.Rect.Height);
            EEChart1.Legend.Draw(g, false);
            picLegend.Width = Convert.ToInt32(EEChart1.Legend.Rect.Width);
            picLegend.Height = Convert.ToInt32(EEChart1.Legend.Rect.Height);
            picLegend.Location = EEChart1.Legend.Location;
            picLegend.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// While the left button is held after a mouse-down, moves picLegend by the offset between
        /// the pointer and m_prev, keeps it from leaving the parent entirely, then writes the new
        /// location back to the chart legend and recomputes its anchor.
        /// </summary>
        protected void picLegend_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && m_mouseDown)
            {
                picLegend.Width = Convert.ToInt32(EEChart1.Legend.Rect.Width);
                picLegend.Height = Convert.ToInt32(EEChart1.Legend.Rect.Height);
                picLegend.Location = new Point((picLegend.Location.X - ((int)m_prev.X - e.X)),
                                               (picLegend.Location.Y - ((int)m_prev.Y - e.Y)));

                // A box dragged fully off the left or top edge is snapped to 0; a left or top edge
                // beyond the parent size is pulled back so the box ends at that edge.
                if (picLegend.Width + picLegend.Left < 0)
                    picLegend.Left = 0;
                if (picLegend.Left > picLegend.Parent.Width)
                    picLegend.Left = picLegend.Parent.Width - picLegend.Width;
                if (picLegend.Height + picLegend.Top < 0)
                    picLegend.Top = 0;
                if (picLegend.Top > picLegend.Parent.Height)
                    picLegend.Top = picLegend.Parent.Height - picLegend.Height;

                EEChart1.Legend.Location = picLegend.Location;
                EEChart1.Legend.LocateAnchor();
            }
        }

        protected void picLegend_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            PainPicLegend(g);
        }

        /// <summary>
        /// A right-click opens the contour options when the first series shows a contour, and
        /// redraws chart and legend only if the dialog returns OK; otherwise the data series dialog
        /// is opened.
        /// </summary>
        public virtual void picLegend_MouseClick(object sender, MouseEventArgs e)
        {
            bool contourseriesexist = EEChart1.Series.Count > 0 && EEChart1.Series[0].IsShowContour && EEChart1.Series[0].Contour != null;
            if (e.Button == MouseButtons.Right)
            {
                if (contourseriesexist)
                {
                    EE_TSContour contour = EEChart1.Series[0].Contour;
                    frmTSContourOptions fOpt = new frmTSContourOptions(contour);

                    if (fOpt.ShowDialog() == DialogResult.OK)
                    {
                        contour.UpdateColorRamp();
                        EEChart1.Invalidate();
                        picLegend.Invalidate();
                    }
                }
                else
                {
                    dataSeriesToolStripMenuItem_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Sets the global flag, passes an explicit time only when the control is not global, then
        /// sets the flag again if SetTime changed it.
        /// </summary>
        public void SetTime(bool isglobal, DateTime timevalue)
        {
            timeControl1.UseGlobal = isglobal;
            if (!timeControl1.UseGlobal)
            {
                timeControl1.SetTime(timevalue);
            }
            if (timeControl1.UseGlobal != isglobal)
            {
                timeControl1.UseGlobal = isglobal;
            }
        }

        /// <summary>
        /// Does nothing while IsProcess is set or when there are no result times. The prompt lists
        /// the first and last result times both as raw day values and as dates from the model base
        /// date.
        /// </summary>
        void changeTime(bool isGlobal)
        {
            if (IsProcess)
                return;
            if (m_model.Results.Times == null)
                return;
            string prompt = "Time" + ((char)10)
                + string.Format("Time range \r\n{0}\r\nto\r\n{1}  {2:yyyy-MM-dd HH:mm:ss.ff} to {3:yyyy-MM-dd HH:mm:ss.ff} ",
                                    m_model.Results.Times[0],
                                    m_model.Results.Times[m_model.Results.Times.Length - 1],
                                    m_model.Timing.DateBase.AddDays(m_model.Results.Times[0]),
                                    m_model.Timing.DateBase.AddDays(m_model.Results.Times[m_model.Results.Times.Length - 1]));

            // The default text is the current time in the control's own format, or its value from
            // GetTime when the time array is Julian.
            string defaultResponse = timeControl1.TimeArray.IsJulian ? timeControl1.GetTime(m_model.Timing.DateBase).ToString() :
                                     timeControl1.Value.ToString(timeControl1.TimeArray.Format);
            InputBoxResult result = InputBox.Show(prompt, "Change time", defaultResponse);
            if (result.ReturnCode == DialogResult.OK)
            {
                CurTime = Utilities.GetDateTime(result.Text, m_model.Timing.DateBase);
                SetTime(isGlobal, CurTime);
            }
        }

        /// <summary>
        /// Arrow keys pan the chart and F5 redraws it; true marks the key as handled, while false
        /// lets it continue through normal key handling.
        /// </summary>
        protected bool ProcessKeyDown(Keys keyCode)
        {
            switch (keyCode)
            {
                case Keys.Up:
                    MoveUp(EEChart1);
                    return true;
                case Keys.Down:
                    MoveDown(EEChart1);
                    return true;
                case Keys.Left:
                    MoveLeft(EEChart1);
                    return true;
                case Keys.Right:
                    MoveRight(EEChart1);
                    return true;
                case Keys.F5:
                    EEChart1.Invalidate();
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The base handler is never called, so only the keys listed in ProcessKeyDown are consumed
        /// here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return ProcessKeyDown(keyData);
        }

        /// <summary>
        /// Hooks the mouse wheel and lets only the top and bottom axes zoom, so zooming changes the
        /// X range but not Y.
        /// </summary>
        protected void EEChart1_Load(object sender, EventArgs e)
        {
            initiated = true;
            EEChart1.MouseWheel += new MouseEventHandler(EEChart1_MouseWheel);

            EEChart1.TopAxis.Zoomable = true;
            this.EEChart1.LeftAxis.Zoomable = false;
            this.EEChart1.RightAxis.Zoomable = false;
            EEChart1.BottomAxis.Zoomable = true;

            timeControl1.ShowGlobal = true;
            Redraw();
        }

        /// <summary>
        /// Asks for a new chart client size in inches and resizes the form to it. The difference
        /// between form and chart client size is kept as a fixed border, so the chart area gets the
        /// requested size. Example: 6 inches at 96 dpi becomes 576 pixels plus that border.
        /// </summary>
        public void SetWindow()
        {
            float dpiX, dpiY;
            SizeF cSize;
            float wX, wY, chW, chH;

            // convert to inches
            using(Graphics g = CreateGraphics())
            {
                dpiX = g.DpiX;
                dpiY = g.DpiY;
            }

            cSize = EEChart1.ClientSize;
            wX = Width - cSize.Width;
            wY = Height - cSize.Height;
            chW = cSize.Width / dpiX;
            chH = cSize.Height / dpiY;

            InputBoxResult ibResult = InputBox.Show("Enter the new width and height in inches.", "Change Window Size",
                string.Format("{0}, {1}", chW, chH));

            if (ibResult.ReturnCode == DialogResult.OK)
            {
                string[] strs = ibResult.Text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (strs.Length == 2)
                {
                    // A value that fails to parse becomes 0, leaving only the border size in that
                    // direction.
                    float.TryParse(strs[0], out chW);
                    float.TryParse(strs[1], out chH);

                    // convert to pixels
                    chW *= dpiX;
                    chH *= dpiY;

                    this.Size = new Size(Convert.ToInt32(chW + wX), Convert.ToInt32(chH + wY));

                    {
                        // Stores the chart's new size in its own fields after the form resize.
                        EFDC_Chart.cHeight = EFDC_Chart.Size.Height;
                        EFDC_Chart.cWidth = EFDC_Chart.Size.Width;
                        EFDC_Chart.ClientSize = EFDC_Chart.Size;
                    }

                    // Lets subscribers react to the new size once the form has been resized.
                    if (OnSize != null)
                        OnSize(this, null);
                }
            }
            Activate();
        }

        /// <summary>
        /// Returns the documents folder under the application directory, or a file path inside it
        /// when a name is given.
        /// </summary>
        public static string DocPath(string fileName = "")
        {
            string docPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"documents");
            if (!string.IsNullOrEmpty(fileName))
            {
                return Path.Combine(docPath, fileName);
            }
            return docPath;
        }

        /// <summary>
        /// Sets the time control, then rebuilds the legend subtitle from its text. When LPOpt is 1
        /// or 2 and the chart is a longitudinal profile or 2D vertical view, the subtitle adds the
        /// IJin value under a label that depends on LPOpt; otherwise it holds the time alone.
        /// </summary>
        virtual public void OnChangeTime(DateTime time)
        {
            timeControl1.SetTime(time);
            DateTime dt;
            DateTime.TryParse(timeControl1.ToString(), out dt);
            string nDate = timeControl1.ToString();
            if(EEChart1.LPOpt == 1){
                if (m_type == ChartType.LongitudinalProfile || m_type == ChartType.View2DV)
                {
                    EEChart1.Legend.SubTitle.Text = string.Format("IJIN: {0}   {1}", EEChart1.IJin, nDate);
                }
                else
                {
                    EEChart1.Legend.SubTitle.Text = string.Format("{0}", nDate);
                }
            }else{
                if (EEChart1.LPOpt == 2)
                {
                    if (m_type == ChartType.LongitudinalProfile || m_type == ChartType.View2DV)
                    {
                        EEChart1.Legend.SubTitle.Text = string.Format("JIJ: {0}   {1}", EEChart1.IJin, nDate);
                    }
                    else
                    {
                        EEChart1.Legend.SubTitle.Text = string.Format("{0}", nDate);
                    }
                }
                else
                {
                    EEChart1.Legend.SubTitle.Text = string.Format("{0}", nDate);
                }
            }
            picLegend.Invalidate();
        }

        /// <summary>
        /// Shows the shortcut key list for this chart type; any error goes to the console only,
        /// with the error prefix.
        /// </summary>
        protected virtual void LoadShortcutKey()
        {
            try
            {
                string classType = "EChartPlot";
                frmReport.ShowShortcutKeys(m_parent, "EECharts", classType);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(Constants.ErrorPrefix + ex.Message);
            }
        }
    }
}
