/*
 * Keeps the four chart axes in step with the visible series, handles panning, zoom-box dragging
 * and coordinate readouts on the chart, and reports details of the model cell under a point. For
 * axis setup, ClearAxisMinMax_Values sets each range to an inverted sentinel, SetAxisCounts counts
 * visible series per axis and copies title and range from the first series on each, and
 * SetAxisView copies those ranges into the view and rebuilds ticks. GetCellInfoAtPoint runs
 * FindCell to locate the profile, cell, parameter, data and layer under a point, then GetCellInfo
 * turns them into multi-line text in lblCellInfo. The label-drag handlers and EEChart1_MouseMove
 * share m_prev, and the drag handlers also share m_mouseDown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;

using EVRALIX.EE;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX
{
    public partial class frmPlotEEChart : Form
    {
        #region BeltaVia Functions and Subs

        /// <summary>
        /// Counts the visible series docked to each axis and gives each axis the title and, when it
        /// autoscales, the range of only the first series docked to it. Later series on the same
        /// axis neither rename it nor widen its range. Axes without series are hidden and all four
        /// are rebuilt only when at least one series is visible.
        /// </summary>
        private void SetAxisCounts()
        {
            // Counts are reset so that repeated calls do not add to the totals from an earlier
            // pass.
            EEChart1.LeftAxis.nSeries = 0;
            EEChart1.RightAxis.nSeries = 0;
            EEChart1.TopAxis.nSeries = 0;
            EEChart1.BottomAxis.nSeries = 0;
            // Becomes true once any visible series has been seen, so it ends up meaning "at least
            // one visible series".
            bool first = false;

            foreach (ChartSeries ser in EEChart1.Series)
            {
                if (ser.Visible)
                {
                    // The Y and X checks are separate ifs, so one series counts once toward its Y
                    // axis and once toward its X axis; a series docked Left and Bottom raises both
                    // LeftAxis.nSeries and BottomAxis.nSeries to 1.
                    if (ser.YDockType == DockStyle.Right)
                    {
                        EEChart1.RightAxis.nSeries += 1;
                        // The count is exactly 1 only for the first series on this axis, which is
                        // the only one whose title and range are copied.
                        if (EEChart1.RightAxis.nSeries == 1)
                        {
                            EEChart1.RightAxis.Title = ser.YAxis.Title;
                            if (EEChart1.RightAxis.AutoScale)
                            {
                                EEChart1.RightAxis.MinVal = ser.YAxis.MinVal;
                                EEChart1.RightAxis.MaxVal = ser.YAxis.MaxVal;
                            }
                        }
                    }
                    if (ser.YDockType == DockStyle.Left)
                    {
                        EEChart1.LeftAxis.nSeries += 1;
                        if (EEChart1.LeftAxis.nSeries == 1)
                        {
                            EEChart1.LeftAxis.Title = ser.YAxis.Title;
                            if (EEChart1.LeftAxis.AutoScale)
                            {
                                EEChart1.LeftAxis.MinVal = ser.YAxis.MinVal;
                                EEChart1.LeftAxis.MaxVal = ser.YAxis.MaxVal;
                            }
                        }
                    }
                    if (ser.XDockType == DockStyle.Top)
                    {
                        EEChart1.TopAxis.nSeries += 1;
                        if (EEChart1.TopAxis.nSeries == 1)
                        {
                            EEChart1.TopAxis.Title = ser.XAxis.Title;
                            if (EEChart1.TopAxis.AutoScale)
                            {
                                EEChart1.TopAxis.MinVal = ser.XAxis.MinVal;
                                EEChart1.TopAxis.MaxVal = ser.XAxis.MaxVal;
                            }
                        }
                    }
                    if (ser.XDockType == DockStyle.Bottom)
                    {
                        EEChart1.BottomAxis.nSeries += 1;
                        if (EEChart1.BottomAxis.nSeries == 1)
                        {
                            EEChart1.BottomAxis.Title = ser.XAxis.Title;
                            if (EEChart1.BottomAxis.AutoScale)
                            {
                                EEChart1.BottomAxis.MinVal = ser.XAxis.MinVal;
                                EEChart1.BottomAxis.MaxVal = ser.XAxis.MaxVal;
                            }
                        }
                    }
                    first = true;
                }
            }

            // With no visible series, visibility is left as it was and no axis is updated.
            if (first)
            {
                // This only hides axes; an axis hidden here is not shown again by this method even
                // if a series later docks to it.
                if (EEChart1.RightAxis.nSeries < 1 && EEChart1.RightAxis.Visible)
                    EEChart1.RightAxis.Visible = false;
                if (EEChart1.LeftAxis.nSeries < 1 && EEChart1.LeftAxis.Visible)
                    EEChart1.LeftAxis.Visible = false;
                if (EEChart1.TopAxis.nSeries < 1 && EEChart1.TopAxis.Visible)
                    EEChart1.TopAxis.Visible = false;
                if (EEChart1.BottomAxis.nSeries < 1 && EEChart1.BottomAxis.Visible)
                    EEChart1.BottomAxis.Visible = false;

                // All four axes are updated, including any just hidden above.
                EEChart1.RightAxis.UpdateAxis();
                EEChart1.LeftAxis.UpdateAxis();
                EEChart1.BottomAxis.UpdateAxis();
                EEChart1.TopAxis.UpdateAxis();
            }
        }

        /// <summary>
        /// Turns on automatic range, major and minor tick spacing, and label precision for all four
        /// axes. With AutoScale on, SetAxisCounts copies the first series' range onto each axis.
        /// </summary>
        protected void SetDefaultAxis()
        {
            EEChart1.RightAxis.AutoScale = true;
            EEChart1.LeftAxis.AutoScale = true;
            EEChart1.BottomAxis.AutoScale = true;
            EEChart1.TopAxis.AutoScale = true;

            EEChart1.RightAxis.AutoMajor = true;
            EEChart1.LeftAxis.AutoMajor = true;
            EEChart1.BottomAxis.AutoMajor = true;
            EEChart1.TopAxis.AutoMajor = true;

            EEChart1.RightAxis.AutoMinor = true;
            EEChart1.LeftAxis.AutoMinor = true;
            EEChart1.BottomAxis.AutoMinor = true;
            EEChart1.TopAxis.AutoMinor = true;

            EEChart1.RightAxis.AutoPrecision = true;
            EEChart1.LeftAxis.AutoPrecision = true;
            EEChart1.BottomAxis.AutoPrecision = true;
            EEChart1.TopAxis.AutoPrecision = true;
        }

        /// <summary>
        /// Makes each axis view span its whole MinVal to MaxVal range, then rebuilds ticks on the
        /// visible axes only. It copies whatever MinVal and MaxVal hold, so it belongs after the
        /// ranges are settled.
        /// </summary>
        private void SetAxisView()
        {
            EEChart1.BottomAxis.MaxView = EEChart1.BottomAxis.MaxVal;
            EEChart1.BottomAxis.MinView = EEChart1.BottomAxis.MinVal;
            EEChart1.TopAxis.MaxView = EEChart1.TopAxis.MaxVal;
            EEChart1.TopAxis.MinView = EEChart1.TopAxis.MinVal;
            EEChart1.LeftAxis.MaxView = EEChart1.LeftAxis.MaxVal;
            EEChart1.LeftAxis.MinView = EEChart1.LeftAxis.MinVal;
            EEChart1.RightAxis.MaxView = EEChart1.RightAxis.MaxVal;
            EEChart1.RightAxis.MinView = EEChart1.RightAxis.MinVal;

            if (EEChart1.BottomAxis.Visible) { EEChart1.BottomAxis.UpdateTicks(); }
            if (EEChart1.TopAxis.Visible) { EEChart1.TopAxis.UpdateTicks(); }
            if (EEChart1.RightAxis.Visible) { EEChart1.RightAxis.UpdateTicks(); }
            if (EEChart1.LeftAxis.Visible) { EEChart1.LeftAxis.UpdateTicks(); }
        }

        /// <summary>
        /// Leaves every axis with MinVal above MaxVal: any real value is below MinVal and above
        /// MaxVal until the ranges are filled in again. Calling SetAxisView before that would copy
        /// this inverted range into the view.
        /// </summary>
        private void ClearAxisMinMax_Values()
        {
            EEChart1.BottomAxis.MaxVal = -float.MaxValue;
            EEChart1.BottomAxis.MinVal = float.MaxValue;
            EEChart1.TopAxis.MaxVal = -float.MaxValue;
            EEChart1.TopAxis.MinVal = float.MaxValue;
            EEChart1.LeftAxis.MaxVal = -float.MaxValue;
            EEChart1.LeftAxis.MinVal = float.MaxValue;
            EEChart1.RightAxis.MaxVal = -float.MaxValue;
            EEChart1.RightAxis.MinVal = float.MaxValue;
        }

        #endregion

        /// <summary>
        /// Draws the comment text at the origin of g, first filling a background box when FillBG is
        /// set. Each brush is disposed before the variable is pointed at a new one.
        /// </summary>
        protected void DrawPicComment(Graphics g, Comments cmt)
        {
            SizeF sf = g.MeasureString(cmt.Text, cmt.Font);
            Brush bg = new SolidBrush(Color.White);

            if (cmt.FillBG)
            {
                // The earlier brush is disposed before reassignment so it is not left undisposed.
                bg.Dispose();
                bg = new SolidBrush(cmt.BgColor);
                // The box is the measured text size widened by 2 px; text measuring 40 by 12 gets
                // a 42 by 12 fill at (0,0).
                g.FillRectangle(bg, 0, 0, sf.Width + 2, sf.Height);
            }

            bg.Dispose();
            bg = new SolidBrush(cmt.TextColor);
            g.DrawString(cmt.Text, cmt.Font, bg, new PointF(0, 0));
            bg.Dispose();
        }

        /// <summary>
        /// Finds the parameter and cell profile at a given point
        /// </summary>
        /// <param name="pt">Point in pixel units.</param>
        /// <param name="Profile">ChartProfile output.</param>
        /// <param name="cprf">CellProfile output. Returns null if no cell is found.</param>
        /// <param name="par">Parameter output. Returns null if no parameter is found.</param>
        /// <param name="data">Data output. Returns null if no data is found.</param>
        /// <param name="k">Layer index output.</param>
        protected void FindCell(PointF pt, out ChartProfile Profile, out CellProfile cprf, out Parameter par, out float[] data, out int k)
        {
            // Every out value starts empty, so a caller that gets no hit sees null outputs and
            // layer 0, apart from Profile (see below).
            bool found = false;
            cprf = null;
            par = null;
            data = null;
            Profile = null;
            k = 0;
            EFDC_Layer lay = null;

            // Profiles are searched in order and the first usable hit returns at once.
            foreach (ChartProfile prof in EEChart1.Profiles)
            {
                prof.Info = "";
                // Get candidate layer given point location
                lay = prof.ViewLayer as EFDC_Layer;
                // Profiles whose view layer is not an EFDC_Layer, is hidden, or shows FSOLIDSCONC
                // are skipped.
                if (lay == null || !lay.IsVisible || lay.Parameter.ID == Parameters.FSOLIDSCONC)
                    continue;

                // Profile is set to each eligible profile as it is visited, so when nothing is
                // found it holds the last eligible profile rather than null.
                Profile = prof;
                for (int i = 0; i < prof.CellProfiles.Count; i++)    //find closest cells from each profile
                {
                    found = false;
                    // Vertical profiles accept only wet cells (depth at least HDRY); other profile
                    // types accept any cell that exists.
                    if (prof.Type == (int)ProfileType.Vertical)
                    {
                        //make sure that cell is wet
                        if (prof.CellProfiles[i].cell != null && prof.CellProfiles[i].Depth >= prof.HDRY)
                            found = true;
                    }
                    else
                    {
                        //make sure there is a cell
                        if (prof.CellProfiles[i].cell != null)
                            found = true;
                    }
                    if (found)
                    {
                        // IsInside also writes the layer index hit into k.
                        if (prof.IsInside(prof.CellProfiles[i].rects, pt, out k))
                        {
                            cprf = prof.CellProfiles[i];
                            par = lay.Parameter;
                            data = prof.CellProfiles[i].data;
                            // A hit with no data, or on Bottom_Elevation, stays in the outputs but
                            // the search goes on, so a later hit replaces it and otherwise it is
                            // what is returned.
                            if (data == null || lay.Parameter.ID == Parameters.Bottom_Elevation)
                                continue;

                            return;
                        }

                        // Resets the layer index that a failed IsInside test may have written.
                        k = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the cell under mouse and retrieves info
        /// </summary>
        /// <param name="pt">X,Y Graph Point</param>
        public void GetCellInfoAtPoint(PointF pt)
        {
            // A point that hits no cell leaves cprf null, and GetCellInfo then just hides the
            // label.
            CellProfile cprf;
            Parameter par;
            ChartProfile Profile;
            float[] data;
            int k;
            FindCell(pt, out Profile, out cprf, out par, out data, out k);
            GetCellInfo(pt, Profile, cprf, par, data, k);
        }

        /// <summary>
        /// Displays Cell Info around Selected Point
        /// </summary>
        /// <param name="pt">X,Y Graph Point.</param>
        /// <param name="cprf">Cell Profile under mouse.</param>
        /// <param name="par">Parameter under mouse.</param>
        /// <param name="data">Data under mouse.</param>
        /// <param name="k">Layer under mouse.</param>
        protected void GetCellInfo(PointF pt, ChartProfile Profile, CellProfile cprf, Parameter par, float[] data, int k)
        {
            // The label is hidden first, so it stays hidden when no cell was found.
            lblCellInfo.Visible = false;
            if (cprf != null)
            {
                string info = "";
                if (m_manager != null)
                    info = m_manager.TimeString();

                // Cell ID and layer are shown one-based (ID + 1, k + 1); Col and Row are shown as
                // stored.
                info += String.Format("\n   Cell ID: {0}   Col: {1}   Row: {2}   Layer: {3}", cprf.cell.ID + 1, cprf.cell.Col, cprf.cell.Row, k + 1);

                // Cell coordinates and sizes are treated as meters and converted to the axis
                // display units. A missing display unit falls back to meters, which leaves the
                // value unchanged.
                Units m = new UnitLengthMeter();
                Units x, y;
                x = Profile.XAxis.DisplayUnits;
                y = Profile.YAxis.DisplayUnits;
                if (x == null) x = m;
                if (y == null) y = m;

                string d = "2";
                info += String.Format("\n   X({2}): {0}   Y({2}): {1}", m.ConvertTo(cprf.cell.Xc, x), m.ConvertTo(cprf.cell.Yc, x), x.AsPrefix());

                // f is the profile's thickness exaggeration, 1 when there is no profile.
                var f = Profile != null ? Profile.ThickFactor : 1f;
                // z_top starts at the cell's top elevation, lowered by layer k's exaggerated
                // thickness when LayThick has an entry for k.
                var z_top = cprf.Elev;                    // Top within exaggregation thickness
                var parZ = m_model.GetParameter(Parameters.WaterElevation);
                if (cprf.LayThick != null && k < cprf.LayThick.Length) 
                    z_top -= cprf.LayThick[k] * f;

                double eye, height;
                eye = z_top; height = 0.0; double h_pre = 0.0;
                // lidx turns k into an absolute layer index offset by the cell's first layer KL -
                // 1; with KL = 3 and k = 2, lidx is 4 and the loop runs i = 2, 3, 4.
                int lidx = (k + cprf.cell.KL) - 1;
                // Adds Depth times each layer's DZCK fraction from the first layer up to lidx,
                // with h_pre holding the total before the last addition.
                for (int i = cprf.cell.KL - 1; i <= lidx; i++)
                {
                    h_pre = eye;
                    eye += cprf.Depth * m_model.Grid.DZCK(cprf.cell.ID - 1, i);
                }
                // The midpoint of the last layer summed. With z_top 10, Depth 4, DZCK 0.25, KL 1
                // and k 1: i=0 gives 10 to 11, i=1 gives 11 to 12, so eye = (12 + 11) / 2 = 11.5.
                eye = (eye + h_pre) * 0.5;

                // sx is the cell's position along the profile (RM), in display form when the
                // profile has an X quantity.
                double sx = (Profile.XQuantity != null) ? Profile.XQuantity.DisplayValue(cprf.RM) : cprf.RM;

                // GridCal parameters
                if (par != null && par.Group == Group.Calibration)
                {
                    // For calibration parameters the elevation becomes the bottom of layer k (Elev
                    // - LayThick[k]) and height its thickness. Without a LayThick entry, eye keeps
                    // the midpoint from the loop and height stays 0.
                    if (cprf.LayThick != null && k < cprf.LayThick.Length)
                    {
                        eye = (Profile.YQuantity != null) ? Profile.YQuantity.DisplayValue(cprf.Elev - cprf.LayThick[k]) : (cprf.Elev - cprf.LayThick[k]);
                        height = (Profile.YQuantity != null) ? Profile.YQuantity.DisplayValue(cprf.LayThick[k]) : cprf.LayThick[k];
                    }

                    info += String.Format("\n   DX({2}): {0}   DY({2}): {1}", m.ConvertTo(cprf.cell.DX, x), m.ConvertTo(cprf.cell.DY, x), x.AsPrefix());
                    // The elevation is converted from unit 0 of the water-elevation parameter to
                    // the unit of that parameter's current unit system.
                    info += String.Format("\n   X({2}): {0}   Elevation" + d + "({3}): {1}", m.ConvertTo(sx, x), parZ.Units[0].ConvertTo(eye, parZ.Units[(int)parZ.UnitSystem]), x.AsPrefix(), y.AsPrefix());
                    // Thickness lines appear only when thickness is exaggerated; with f = 5 and a
                    // thickness of 0.4, the exaggerated thickness shows as 2.
                    if (f != 1f)
                    {
                        info += String.Format("\n   Thickness" + d + "({1}): {0}", m.ConvertTo(height, y), y.AsPrefix());
                        info += String.Format("\n   Exaggerated Thickness" + d + "({1}): {0}", m.ConvertTo(height * f, y), y.AsPrefix());
                        info += String.Format("\n          Exaggeration Ratio: {0}", f);
                    }
                }
                else
                {
                    // Other parameters keep the layer midpoint as elevation, and DZ is Depth times
                    // the DZCK of layer lidx.
                    eye = (Profile.YQuantity != null) ? Profile.YQuantity.DisplayValue(eye) : eye;
                    height = cprf.Depth * m_model.Grid.DZCK(cprf.cell.ID - 1, lidx);          // cell height

                    info += String.Format("\n   DX({2}): {0}   DY({2}): {1}   DZ({4}): {3}", m.ConvertTo(cprf.cell.DX, x), m.ConvertTo(cprf.cell.DY, x), x.AsPrefix(), m.ConvertTo(height, y), y.AsPrefix());
                    info += String.Format("\n   X({2}): {0}   Elevation" + d + "({3}): {1}", m.ConvertTo(sx, x), parZ.Units[0].ConvertTo(eye, parZ.Units[(int)parZ.UnitSystem]), x.AsPrefix(), y.AsPrefix());
                }

                // Parameter values at point
                if (data != null && par != null && par.ID != Parameters.WaterElevation && par.ID != Parameters.SGZBottom && par.ID != Parameters.VelVec)
                {
                    // Rebases lidx to count from the cell's first layer, which brings it back to
                    // k; with KL = 3, lidx 4 becomes 2.
                    lidx -= cprf.cell.KL - 1;
                    // eye is reused to hold the parameter's display value for that layer.
                    eye = par.DisplayValue(data[lidx]);

                    // Depth and shear get fixed labels, water-column values use scientific E6
                    // format (0.00123 shows as 1.230000E-003), drifter counts use N0, and other
                    // values print with unit abbreviations.
                    if (par.ID == Parameters.WaterDepth)
                        info += String.Format("\n   {0}: {1}", "     Total Depth", eye.ToString());
                    else if (par.ID == Parameters.ShearTot)
                        info += String.Format("\n   {0}: {1}", "     Total Shear Stress", eye.ToString());
                    else if (par.ID == Parameters.WQ_RHO || par.ID == Parameters.Bed_Porosity)
                        info += String.Format("\n   {0}: {1}", par.Name, eye.ToString());
                    else if (par.Group == Group.WaterColumn)
                        info += String.Format("\n   {0}: {1}", par.Name, eye.ToString("E6"));
                    else if (par.Group == Group.LPT && par.ID == Parameters.LPT_Count)
                        info += String.Format("\n   {0}: {1}", "     Number of Drifters", eye.ToString("N0"));
                    else if (lidx < data.Length)
                        info += String.Format("\n   {0}: {1} {2}", par.Name, eye, par.DisplayUnits == null ? "" : par.DisplayUnits.Abbr);
                }
                // Vector components
                else if (par != null && par.ID == Parameters.VelVec)
                {
                    // In this branch lidx was not rebased, so the velocity row is picked by the
                    // absolute layer index. Components 1 and 2 print before component 0, each
                    // followed by the units.
                    if (cprf.Veldata != null && lidx < cprf.Veldata.Length)
                        info += String.Format("\n   {0}: {1}{3} {2}{3}", cprf.Veldata[lidx][1], cprf.Veldata[lidx][2], cprf.Veldata[lidx][0], par.DisplayUnits.Abbr);
                }
                else if (par != null && par.ID == Parameters.LPT_Count)
                {
                    // Counts drifters whose ID equals the one-based cell ID.
                    int count = ((LPTLayer)Profile.ViewLayer).Drifters.Where(drf => drf.ID == cprf.cell.ID + 1).ToList().Count;
                    
                    info += String.Format("\n   Drifters in Cell: {0}", count);

                    // Reports drifters that exist in this cell
                    if (Profile.ViewLayer is LPTLayer)
                    {
                        // Each drifter occupies a square with DrifterViews[i] as its corner and
                        // DrifterSizes[i] as its side. The first square holding pt gives the
                        // reported ID and ends the scan.
                        for (int i = 0; i < Profile.DrifterViews.Count; i++)
                        {
                            // True if pixel point x is within drifter X cordinates
                            if (Utilities.IsBetween(pt.X, Profile.DrifterViews[i].X, Profile.DrifterViews[i].X + Profile.DrifterSizes[i]))
                            {
                                // True if pixel point y is within drifter Y cordinates
                                if (Utilities.IsBetween(pt.Y, Profile.DrifterViews[i].Y, Profile.DrifterViews[i].Y + Profile.DrifterSizes[i]))
                                {
                                    // Report drifter info
                                    info += String.Format("\n   Drifter ID: {0}", Profile.DrifterIDs[i]);
                                    break;
                                }
                            }
                        }
                    }
                }

                // The label is shown only after all of its text is built.
                lblCellInfo.Visible = true;
                lblCellInfo.Text = info;
            }
        }

        /// <summary>
        /// Stores where the drag started. m_prev is also read by EEChart1_MouseMove.
        /// </summary>
        protected void lblCellInfo_MouseDown(object sender, MouseEventArgs e)
        {
            m_mouseDown = true;
            m_prev = e.Location;
        }

        protected void lblCellInfo_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_mouseDown)
            {
                // Moves the label by how far the mouse has moved from the grab point. e is
                // relative to the label, so after the move the pointer sits at the grab offset
                // again: grabbed at (10,5), moving to (14,5) shifts the label 4 px right and
                // restores (10,5).
                lblCellInfo.Location = new Point(lblCellInfo.Location.X - ((int)m_prev.X - e.X), lblCellInfo.Location.Y - ((int)m_prev.Y - e.Y));
            }
        }

        protected void lblCellInfo_MouseUp(object sender, MouseEventArgs e)
        {
            m_mouseDown = false;
        }

        /// <summary>
        /// Hides the cell label and, once the form is initiated, sets up grid lines, redraws, and
        /// shows station navigation only when there is more than one group.
        /// </summary>
        protected virtual void frm_PlotTimeSeries_Load(object sender, EventArgs e)
        {
            lblCellInfo.Visible = false;

            if (!initiated)
                return;
            
            float w = EEChart1.cWidth;
            float h = EEChart1.cHeight;

            EEChart1.RightAxis.ShowGridLine = false;
            EEChart1.TopAxis.ShowGridLine = false;
            EEChart1.Invalidate();
            picLegend.Invalidate();

            btnApplyStyle.Visible = true;
            if (Groups != null && Groups.Count > 1)
            {
                btnNextSeries.Visible = true;
                btnPreviousSeries.Visible = true;
                txtCurStation.Text = "1";
                txtCurStation.Visible = true;
            }
            tmpAxis = new ChartAxis(EEChart1, DockStyle.Left, false);
        }

        /// <summary>
        /// Maps the previous and current mouse pixels to data coordinates on the primary axes, then
        /// pans or rubber-bands a zoom box by mode, and finally writes a coordinate readout to the
        /// text box and status bar.
        /// </summary>
        protected void EEChart1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!initiated)
                return;
            
            ChartAxis xaxis = EEChart1.PrimaryXAxis();
            ChartAxis yaxis = EEChart1.PrimaryYAxis();

            DataPoint prevPt = EEChart1.DataCoords(xaxis, yaxis, m_prev);
            DataPoint pt = EEChart1.DataCoords(xaxis, yaxis, e.Location);
            m_current = e.Location;

            // Panning needs the left button. Each zoomable axis gets min = MinPan + (prev -
            // current) and max = min + Delta, so the span stays fixed. With MinPan 100, a 5-unit
            // drag left and Delta 20, the window becomes 105 to 125.
            if (m_active_mode == MouseMode.Pan && e.Button == MouseButtons.Left)
            {
                if (EEChart1.TopAxis.Zoomable)
                {
                    EEChart1.TopAxis.MinVal = EEChart1.TopAxis.MinPan + prevPt.X - pt.X;
                    EEChart1.TopAxis.MaxVal = EEChart1.TopAxis.MinVal + EEChart1.TopAxis.Delta;
                    // Ticks are rebuilt only when the range is not empty and the pointer actually
                    // moved along this axis.
                    if (EEChart1.TopAxis.MaxVal != EEChart1.TopAxis.MinVal && pt.X != prevPt.X)
                    {
                        EEChart1.TopAxis.UpdateTicks();
                    }
                }
                if (EEChart1.BottomAxis.Zoomable)
                {
                    EEChart1.BottomAxis.MinVal = EEChart1.BottomAxis.MinPan + prevPt.X - pt.X;
                    EEChart1.BottomAxis.MaxVal = EEChart1.BottomAxis.MinVal + EEChart1.BottomAxis.Delta;
                    if (EEChart1.BottomAxis.MaxVal != EEChart1.BottomAxis.MinVal && pt.X != prevPt.X)
                    {
                        EEChart1.BottomAxis.UpdateTicks();
                    }
                }
                if (EEChart1.LeftAxis.Zoomable)
                {
                    EEChart1.LeftAxis.MinVal = EEChart1.LeftAxis.MinPan + prevPt.Y - pt.Y;
                    EEChart1.LeftAxis.MaxVal = EEChart1.LeftAxis.MinVal + EEChart1.LeftAxis.Delta;
                    if (EEChart1.LeftAxis.MaxVal != EEChart1.LeftAxis.MinVal && pt.Y != prevPt.Y)
                    {
                        EEChart1.LeftAxis.UpdateTicks();
                    }
                }
                if (EEChart1.RightAxis.Zoomable)
                {
                    EEChart1.RightAxis.MinVal = EEChart1.RightAxis.MinPan + prevPt.Y - pt.Y;
                    EEChart1.RightAxis.MaxVal = EEChart1.RightAxis.MinVal + EEChart1.RightAxis.Delta;
                    if (EEChart1.RightAxis.MaxVal != EEChart1.RightAxis.MinVal && pt.Y != prevPt.Y)
                    {
                        EEChart1.RightAxis.UpdateTicks();
                    }
                }
                EEChart1.Invalidate();
                picLegend.Invalidate();
            }
            else if (m_active_mode == MouseMode.ZoomBox)
            {
                // Either button draws the zoom box from the previous point to the current one in
                // truncated data coordinates. Width or height go negative when dragging left or
                // up.
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    m_current = e.Location;
                    Cursor = Cursors.Cross;
                    m_draw = DrawMode.BoxLoad;
                    EEChart1.PrevRec = new RectangleF((int)prevPt.X, (int)prevPt.Y, (int)pt.X - (int)prevPt.X, (int)pt.Y - (int)prevPt.Y);
                    EEChart1.LastRec = new RectangleF((int)prevPt.X, (int)prevPt.Y, (int)pt.X - (int)prevPt.X, (int)pt.Y - (int)prevPt.Y);
                    EEChart1.DrawMode = (m_draw);
                    EEChart1.Invalidate();
                    picLegend.Invalidate();
                }
            }

            // Redraws for the other modes after a view change or in a non-normal draw mode. Pan
            // and ZoomBox are left out here.
            if (m_view_changed || m_draw != DrawMode.Normal)
            {
                if (m_active_mode != MouseMode.ZoomBox && m_active_mode != MouseMode.Pan)
                {
                    EEChart1.Invalidate();
                }
            }

            double z;
            string str = "";

            // When the status text begins with a cell readout, everything before its "   X:" part
            // is kept so that only the coordinate tail is replaced.
            if ((!string.IsNullOrEmpty(toolStripStatusLabel2.Text)) && toolStripStatusLabel2.Text.Substring(0, 4) == "Cell")
            {
                if (toolStripStatusLabel2.Text.IndexOf("   X:", 0) > 0)
                    str = toolStripStatusLabel2.Text.Substring(0, toolStripStatusLabel2.Text.IndexOf("   X:", 0)) + "  X:";
            }

            // changed so profiles show proper x and y readouts
            if (EEChart1.BottomAxis.Visible)
            {
                // The bottom axis readout is in display units. For a date axis without model units
                // the offset from DateBase is added as days; pt.X = DateBase.ToOADate() + 1.5
                // shows DateBase plus 1 day 12 hours.
                xaxis = EEChart1.BottomAxis;
                pt = EEChart1.DataCoords(xaxis, yaxis, e.Location);
                if (EEChart1.BottomAxis.AxisType == TransformationType.DateTime)
                {
                    double dtm = xaxis.ModelUnits != null ? xaxis.ModelUnits.ConvertTo(pt.X, xaxis.DisplayUnits) : pt.X - EEChart1.DateBase.ToOADate();
                    str += String.Format(" X: {0}", EEChart1.DateBase.AddDays(dtm));
                }
                else
                {
                    z = xaxis.ModelUnits != null ?  xaxis.ModelUnits.ConvertTo(pt.X, xaxis.DisplayUnits) : pt.X;
                    str += String.Format(" X: {0:0.00}", z);
                }
            }

            // Top and bottom readouts can both appear. xaxis is left as the last visible X axis
            // and is then used for the Y conversions below.
            if (EEChart1.TopAxis.Visible)
            {
                xaxis = EEChart1.TopAxis;
                pt = EEChart1.DataCoords(xaxis, yaxis, e.Location);
                if (EEChart1.TopAxis.AxisType == TransformationType.DateTime)
                {
                    double dtm = xaxis.ModelUnits != null ? xaxis.ModelUnits.ConvertTo(pt.X, xaxis.DisplayUnits) : pt.X - EEChart1.DateBase.ToOADate();
                    str += String.Format("   X: {0}", EEChart1.DateBase.AddDays(dtm));
                }
                else
                {
                    double zz = xaxis.ModelUnits != null ? xaxis.ModelUnits.ConvertTo(pt.X, xaxis.DisplayUnits) : pt.X;
                    str += String.Format("   X: {0:0.00}", zz);
                }    
            }

            if (EEChart1.LeftAxis.Visible)
            {
                yaxis = EEChart1.LeftAxis;
                pt = EEChart1.DataCoords(xaxis, yaxis, e.Location);
                double zzz = yaxis.ModelUnits != null ? yaxis.ModelUnits.ConvertTo(pt.Y, yaxis.DisplayUnits) : pt.Y;
                str += String.Format("   Y: {0:0.00}", zzz);
            }

            if (EEChart1.RightAxis.Visible)
            {    
                yaxis = EEChart1.RightAxis;
                pt = EEChart1.DataCoords(xaxis, yaxis, e.Location);
                double zzzz = yaxis.ModelUnits != null ? yaxis.ModelUnits.ConvertTo(pt.Y, yaxis.DisplayUnits) : pt.Y;
                // "Right" is added only when the left Y readout is also present, to tell the two
                // apart.
                str += String.Format("{0}   Y: {1:0.00}", EEChart1.LeftAxis.Visible ? "   Right" : "", zzzz);
            }
            // Both outputs get the same text. The status label is read back at the start of the
            // next readout.
            txtPlotType.Text = str;
            toolStripStatusLabel2.Text = str;
        }
    }
}
