/*
 * Keeps the chart form's four axes in step with its visible series, and handles the toolbar, menu,
 * keyboard and mouse actions around the chart: image and AVI export, markers, contour display,
 * axis fonts and the movable comment boxes drawn over the chart. UpdateAxis counts the series
 * docked to each axis; the first series on an axis seeds its range, title and units, and each
 * later one can only widen the range through SyncVertAxis. Comment boxes are PictureBoxes built by
 * InitPicComments from EEChart1.Comments, each tagged with its comment index, and the Paint,
 * MouseMove and MouseClick handlers use that tag to reach the matching comment. The two comment
 * editors call RemovePicComments, then InitPicComments, so the boxes are rebuilt from the edited
 * list. m_mouseDown and m_prev are shared by the legend and comment mouse handlers and carry drag
 * state between MouseDown and MouseMove.
 */
namespace EVRALIX
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using EVRALIX.EE;
    using EVRALIX.EFDC;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Plot EFDCChart
    /// </summary>
    public partial class frmPlotEEChart : Form
    {
        #region Public Methods
        /// <summary>
        /// Update axis (ready for x or y synchronize)
        /// </summary>
        /// <param name="isUpdateUnits">true to update the axis titles and units</param>
        /// <param name="isUnitSys">true to change the unist system</param>
        public void UpdateAxis(bool isUpdateUnits = true, bool isUnitSys = false)
        {
            // Becomes true once any series is both visible and flagged for axis update. Only then
            // are unused axes hidden and all four axes recomputed.
            bool isVisible = false;
            if (this.EEChart1.Series != null)
            {
                // The counts are reset on every call, so nSeries == 1 below marks the first series
                // on each axis in this pass.
                this.EEChart1.LeftAxis.nSeries = 0;
                this.EEChart1.RightAxis.nSeries = 0;
                this.EEChart1.TopAxis.nSeries = 0;
                this.EEChart1.BottomAxis.nSeries = 0;
                foreach (EFDCSeries s in this.EEChart1.Series)
                {
                    // Hidden series and series with IsUpdatetoAxis false neither count toward an
                    // axis nor change its range.
                    if ((s.Visible) && (s.IsUpdatetoAxis))
                    {
                        // Series extents are refreshed only when at least one axis autoscales.
                        // Otherwise the stored Xmin, Xmax, Ymin and Ymax are used as they are.
                        if ((this.EEChart1.RightAxis.AutoScale) || (this.EEChart1.LeftAxis.AutoScale) ||
                           (this.EEChart1.BottomAxis.AutoScale) || (this.EEChart1.TopAxis.AutoScale))
                        {
                            s.UpdateMinMax();
                        }
                        #region Right Axis
                        // A series can reach one vertical axis through YDockType and one
                        // horizontal axis through XDockType, so two of the four blocks below can
                        // run for the same series.
                        if (s.YDockType == DockStyle.Right)
                        {
                            this.EEChart1.RightAxis.Type = DockStyle.Right;
                            this.EEChart1.RightAxis.nSeries++;
                            // The first series on the axis makes it visible and seeds its range,
                            // title and units. Every later series goes through SyncVertAxis, which
                            // only widens the range.
                            if (this.EEChart1.RightAxis.nSeries == 1)
                            {
                                this.EEChart1.RightAxis.Visible = true;
                                // The range is taken from the series when autoscale is on and the
                                // series has at least one non-NaN bound, or, whatever autoscale
                                // says, when either axis bound is NaN. Example: with autoscale off
                                // and an axis of 0..10 the range is kept; with autoscale off and
                                // MinVal NaN it takes the series Ymin and Ymax.
                                if ((this.EEChart1.RightAxis.AutoScale &&
                                    ((!double.IsNaN(s.Ymin)) || (!double.IsNaN(s.Ymax)))) ||
                                    ((double.IsNaN(this.EEChart1.RightAxis.MinVal)) ||
                                    (double.IsNaN(this.EEChart1.RightAxis.MaxVal))))
                                {
                                    this.EEChart1.RightAxis.MinVal = s.Ymin;
                                    this.EEChart1.RightAxis.MaxVal = s.Ymax;
                                }

                                if (isUpdateUnits)
                                {
                                    // With isUnitSys set and a model loaded, the series' y-axis
                                    // unit system is switched to m_unit before the title and units
                                    // are copied, so the chart axis shows the converted units.
                                    if ((this.m_model != null) && (isUnitSys))
                                    {
                                        s.YAxis.UnitSystem = this.m_unit;
                                    }

                                    this.EEChart1.RightAxis.Title.Text = s.YAxis.Title.Text;
                                    // SetAxisUnit copies the unit system, units and title only
                                    // while this is the axis's single series and both series axes
                                    // carry ModelUnits.
                                    this.SetAxisUnit(this.EEChart1.RightAxis, s);
                                }
                            }
                            else
                            {
                                this.SyncVertAxis(this.EEChart1.RightAxis, DockStyle.Right, s);
                            }
                        }
                        #endregion
                        #region Left Axis
                        if (s.YDockType == DockStyle.Left)
                        {
                            this.EEChart1.LeftAxis.Type = DockStyle.Left;
                            this.EEChart1.LeftAxis.nSeries++;
                            if (this.EEChart1.LeftAxis.nSeries == 1)
                            {
                                this.EEChart1.LeftAxis.Visible = true;
                                if ((this.EEChart1.LeftAxis.AutoScale &&
                                    ((!double.IsNaN(s.Ymin)) || (!double.IsNaN(s.Ymax)))) ||
                                    ((double.IsNaN(this.EEChart1.LeftAxis.MinVal)) ||
                                    (double.IsNaN(this.EEChart1.LeftAxis.MaxVal))))
                                {
                                    this.EEChart1.LeftAxis.MinVal = s.Ymin;
                                    this.EEChart1.LeftAxis.MaxVal = s.Ymax;
                                }
                                if (isUpdateUnits)
                                {
                                    // The null checks on s.YAxis skip both the unit change and the
                                    // title copy when the series has no y-axis object.
                                    if ((this.m_model != null) && (isUnitSys) && (s.YAxis != null))
                                    {
                                        s.YAxis.UnitSystem = this.m_unit;
                                    }
                                    if (s.YAxis != null)
                                    {
                                        this.EEChart1.LeftAxis.Title.Text = s.YAxis.Title.Text;
                                        this.SetAxisUnit(this.EEChart1.LeftAxis, s);
                                    }
                                }
                            }
                            else
                            {
                                this.SyncVertAxis(this.EEChart1.LeftAxis, DockStyle.Left, s);
                            }
                        }
                        #endregion
                        #region Top Axis
                        // Horizontal axes follow the same pattern as the vertical ones but use the
                        // series X extents and XAxis.
                        if (s.XDockType == DockStyle.Top)
                        {
                            this.EEChart1.TopAxis.Type = DockStyle.Top;
                            this.EEChart1.TopAxis.nSeries++;
                            if (this.EEChart1.TopAxis.nSeries == 1)
                            {
                                this.EEChart1.TopAxis.Visible = true;
                                if ((this.EEChart1.TopAxis.AutoScale &&
                                    ((!double.IsNaN(s.Xmin)) || (!double.IsNaN(s.Xmax)))) ||
                                    ((double.IsNaN(this.EEChart1.TopAxis.MinVal)) ||
                                    (double.IsNaN(this.EEChart1.TopAxis.MaxVal))))
                                {
                                    this.EEChart1.TopAxis.MinVal = s.Xmin;
                                    this.EEChart1.TopAxis.MaxVal = s.Xmax;
                                }

                                if (isUpdateUnits)
                                {
                                    if ((this.m_model != null) && (isUnitSys))
                                    {
                                        s.XAxis.UnitSystem = this.m_unit;
                                    }

                                    this.EEChart1.TopAxis.Title.Text = s.XAxis.Title.Text;
                                    // The top and bottom axes copy the unit system and units
                                    // straight from the series x axis rather than going through
                                    // SetAxisUnit.
                                    this.EEChart1.TopAxis.UnitSystem = s.XAxis.UnitSystem;
                                    this.EEChart1.TopAxis.Units = s.XAxis.Units;
                                }
                            }
                            else
                            {
                                // SyncVertAxis also serves horizontal places; for Top and Bottom
                                // it widens with the X extents.
                                this.SyncVertAxis(this.EEChart1.TopAxis, DockStyle.Top, s);
                            }
                        }
                        #endregion
                        #region bottom
                        if (s.XDockType == DockStyle.Bottom)
                        {
                            this.EEChart1.BottomAxis.Type = DockStyle.Bottom;
                            this.EEChart1.BottomAxis.nSeries++;
                            if (this.EEChart1.BottomAxis.nSeries == 1)
                            {
                                this.EEChart1.BottomAxis.Visible = true;
                                if ((this.EEChart1.BottomAxis.AutoScale &&
                                    ((!double.IsNaN(s.Xmin)) || (!double.IsNaN(s.Xmax)))) ||
                                    ((double.IsNaN(this.EEChart1.BottomAxis.MinVal)) ||
                                    (double.IsNaN(this.EEChart1.BottomAxis.MaxVal))))
                                {
                                    this.EEChart1.BottomAxis.MinVal = s.Xmin;
                                    this.EEChart1.BottomAxis.MaxVal = s.Xmax;
                                }

                                if (isUpdateUnits)
                                {
                                    if ((this.m_model != null) && (isUnitSys) && (s.XAxis != null))
                                    {
                                        s.XAxis.UnitSystem = this.m_unit;
                                    }
                                    if (s.XAxis != null)
                                    {
                                        this.EEChart1.BottomAxis.Title.Text = s.XAxis.Title.Text;
                                        this.EEChart1.BottomAxis.UnitSystem = s.XAxis.UnitSystem;
                                        this.EEChart1.BottomAxis.Units = s.XAxis.Units;
                                    }
                                }
                            }
                            else
                            {
                                this.SyncVertAxis(this.EEChart1.BottomAxis, DockStyle.Bottom, s);
                            }
                        }
                        #endregion
                        // Set for each series that reached this point, whether or not it was
                        // docked to any of the four axes.
                        isVisible = true;
                    }
                }
                if (isVisible)
                {
                    // An axis left visible by an earlier call but given no series in this pass is
                    // hidden. Axes that did get a series were made visible above.
                    if ((this.EEChart1.RightAxis.nSeries < 1) && (this.EEChart1.RightAxis.Visible))
                    {
                        this.EEChart1.RightAxis.Visible = false;
                    }
                    if ((this.EEChart1.LeftAxis.nSeries < 1) && (this.EEChart1.LeftAxis.Visible))
                    {
                        this.EEChart1.LeftAxis.Visible = false;
                    }
                    if ((this.EEChart1.TopAxis.nSeries < 1) && (this.EEChart1.TopAxis.Visible))
                    {
                        this.EEChart1.TopAxis.Visible = false;
                    }
                    if ((this.EEChart1.BottomAxis.nSeries < 1) && (this.EEChart1.BottomAxis.Visible))
                    {
                        this.EEChart1.BottomAxis.Visible = false;
                    }
                    // Each axis recomputes its layout only after all series have contributed to
                    // the ranges.
                    this.EEChart1.RightAxis.UpdateAxis();
                    this.EEChart1.LeftAxis.UpdateAxis();
                    this.EEChart1.BottomAxis.UpdateAxis();
                    this.EEChart1.TopAxis.UpdateAxis();
                }
                // When the toggle flag at index 1 is set, the BoxWisker statistics are recomputed
                // so they follow the updated axes.
                if (isToggleKey[1])
                {
                    this.ComputeStats(this.BoxWisker, true);
                }
            }

        }
        /// <summary>
        /// Takes the unit system, units and title from the series' y axis when the series is docked
        /// left or right, and from its x axis otherwise. It acts only when the axis holds exactly
        /// one series and both series axes have ModelUnits; the callers in this file pass left or
        /// right axes, so the y branch is the one taken there.
        /// </summary>
        private void SetAxisUnit(ChartAxis axis, EFDCSeries s)
        {
            if ((axis.nSeries == 1) && (s.XAxis.ModelUnits != null) && (s.YAxis.ModelUnits != null))
            {
                axis.UnitSystem = ((s.YDockType == DockStyle.Left) || (s.YDockType == DockStyle.Right)) ? s.YAxis.UnitSystem : s.XAxis.UnitSystem;
                axis.Units = ((s.YDockType == DockStyle.Left) || (s.YDockType == DockStyle.Right)) ? s.YAxis.Units : s.XAxis.Units;
                if ((s.YDockType == DockStyle.Left) || (s.YDockType == DockStyle.Right))
                {
                    axis.Title.Text = s.YAxis.Title.Text;
                }
                else
                {
                    axis.Title.Text = s.XAxis.Title.Text;
                }
            }
        }
        /// <summary>
        /// Widens an axis so it also covers one more series; it never narrows the range. Nothing
        /// happens when the axis does not autoscale or the series is a correlation series. Example:
        /// axis -1..10 and a series with Ymin -2 and Ymax 8 gives -2..10.
        /// </summary>
        private void SyncVertAxis(ChartAxis axis, DockStyle place, EFDCSeries s)
        {
            if ((axis.AutoScale) && (!s.isCorrelation))
            {
                // For a top or bottom axis the X extents are used and the method returns. If the
                // series is not docked at that place, control falls through to the Y check below.
                if ((place == DockStyle.Bottom) || (place == DockStyle.Top))
                {
                    if (s.XDockType == place)
                    {
                        if (!double.IsNaN(s.Xmin))
                        {
                            axis.MinVal = Math.Min(axis.MinVal, s.Xmin);
                        }
                        if (!double.IsNaN(s.Xmax))
                        {
                            axis.MaxVal = Math.Max(axis.MaxVal, s.Xmax);
                        }

                        // The NaN fallback for a horizontal axis uses the series X extents.
                        if (double.IsNaN(axis.MinVal))
                        {
                            axis.MinVal = s.Xmin;
                        }
                        if (double.IsNaN(axis.MaxVal))
                        {
                            axis.MaxVal = s.Xmax;
                        }
                        return;
                    }
                }

                // Only a series whose YDockType matches the place changes a vertical axis.
                if (s.YDockType == place)
                {
                    if (!double.IsNaN(s.Ymin))
                    {
                        axis.MinVal = Math.Min(axis.MinVal, s.Ymin);
                    }
                    if (!double.IsNaN(s.Ymax))
                    {
                        axis.MaxVal = Math.Max(axis.MaxVal, s.Ymax);
                    }
                    // Math.Min and Math.Max return NaN when either argument is NaN, so a bound
                    // that started NaN stays NaN through the widening above; these checks then
                    // take the series bound instead.
                    if (double.IsNaN(axis.MinVal))
                    {
                        axis.MinVal = s.Ymin;
                    }
                    if (double.IsNaN(axis.MaxVal))
                    {
                        axis.MaxVal = s.Ymax;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Paint event of the EEChart1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        public virtual void EEChart1_Paint(object sender, PaintEventArgs e)
        {
            // The legend and comment boxes are separate controls over the chart, so they are
            // repainted each time the chart paints to stay in step with it.
            picLegend.Invalidate();
            picComment.Invalidate();
        }
        #endregion
        #region button picLegend events
        /// <summary>
        /// piclegends the mouse down.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        protected void picLegend_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a drag; picComment_MouseMove reads this flag and m_prev.
            this.m_mouseDown = true; // Whether or not the left mouse button is down
            // Stored in the coordinates of the control that was pressed.
            this.m_prev = e.Location; // Where the previous event occurred
        }
        /// <summary>
        /// piclegends the mouse up.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        protected void picLegend_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing the flag stops picComment_MouseMove from moving anything.
            this.m_mouseDown = false; // Free the mouse
        }
        #endregion
        #region ToolStrip events
        /// <summary>
        /// Handles the Click event of the btnSaveAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void btnSaveAll_Click(object sender, EventArgs e)
        {
            // Delegates to the save-all layout handler.
            this.btnSaveAllLayout_Click(sender, e);
        }

        /// <summary>
        /// Handles the Click event of the btnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Delegates to the save-layout menu handler.
            this.saveLayoutToolStripMenuItem_Click(sender, e);
        }
        /// <summary>
        /// Handles the Click event of the btnExport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void btnExport_Click(object sender, EventArgs e)
        {
            string m_path = "";
            if (this.m_model != null)
            {
                // Uses the Charts folder under the model's work path, as returned by CheckFolder,
                // as the dialog's starting folder.
                m_path = EFDC.FolderEE.CheckFolder(this.m_model.WorkPath, "Charts");
            }
            try
            {
                SaveFileDialog df = new SaveFileDialog();
                // Offers four image formats; the suggested name is the chart file's name with a
                // .png extension, and the chosen full path goes to ExportToFile.
                df.Filter = "JPEG Image (*.jpg)|*.jpg;|PNG Image (*.png)|*.png;|Bitmap Image (*.bmp)|*.bmp;|Gif Image (*.gif)|*.gif;";
                df.Title = "Export Image To File ...";
                df.InitialDirectory = m_path;
                df.FileName = Path.GetFileNameWithoutExtension(this.EFDC_Chart.FileName) + ".png"; ;
                if (df.ShowDialog(this) == DialogResult.OK)
                {
                    // The wait cursor covers the export itself.
                    this.Cursor = Cursors.WaitCursor;
                    ExportToFile(df.FileName);
                    this.Cursor = Cursors.Default;
                    // The working folder is remembered only when a model is loaded.
                    if (m_model != null)
                        FolderSettings.SetWorkingFolderByGroup(m_model.MD5Hash, 1, Path.GetDirectoryName(df.FileName));
                    // Records a usage code that depends on the chart type; other chart types
                    // record nothing.
                    if (this.Type == ChartType.TimeSeries)
                        TrackLogs.InsertCode(27011);
                    else if (this.Type == ChartType.VerticalProfile)
                        TrackLogs.InsertCode(31011);
                    else if (this.Type == ChartType.LongitudinalProfile)
                        TrackLogs.InsertCode(35011);
                }
            }
            catch (Exception ex)
            {
                // Any failure while showing the dialog or exporting is reported in a message box
                // rather than thrown.
                MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
        #region chart events
        /// <summary>
        /// Handles the PreviewKeyDown event of the frm_PlotTimeSeries control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PreviewKeyDownEventArgs"/> instance containing the event data.</param>
        protected void frm_PlotTimeSeries_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Key presses previewed at form level go to the shared key handler.
            this.ProcessKeyDown(e.KeyCode);
        }
        /// <summary>
        /// Handles the PreviewKeyDown event of the EEChart1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PreviewKeyDownEventArgs"/> instance containing the event data.</param>
        protected void EEChart1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The arrow keys map to the four move buttons; any other key is ignored here.
            if (e.KeyCode == Keys.Left)
            {
                this.btnMoveLeft_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Right)
            {
                this.btnMoveRight_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Up)
            {
                this.btnMoveUp_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Down)
            {
                this.btnMoveDown_Click(sender, e);
            }

        }
        #endregion
        #region MenuItem events

        /// <summary>
        /// Handles the Click event of the btnMarker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void btnMarker_Click(object sender, EventArgs e)
        {
            // The dialog edits EEChart1.Markers; the chart is redrawn and a usage code recorded
            // only when it closes with OK.
            frmMarkerOptions markers = new frmMarkerOptions(this.EEChart1.Markers, this.EEChart1);
            Utilities.SetControlCenter(this, markers);
            if (markers.ShowDialog(this) == DialogResult.OK)
            {
                this.EEChart1.Invalidate();
                if (this.Type == ChartType.TimeSeries)
                    TrackLogs.InsertCode(27003);
                else if (this.Type == ChartType.VerticalProfile)
                    TrackLogs.InsertCode(31003);
                else if (this.Type == ChartType.LongitudinalProfile)
                    TrackLogs.InsertCode(35003);
            }
        }
        /// <summary>
        /// Remove all PicComments
        /// </summary>
        public void RemovePicComments()
        {
            // Each box still in the content panel has the four handlers added by InitPicComments
            // detached, is removed from the panel and disposed. The list keeps its entries;
            // InitPicComments clears it before refilling.
            for (int i = 0; i < picComments.Count; i++)
            {
                if (picComments != null)
                {
                    if (picComments.Count > 0)
                    {
                        if (i < picComments.Count)
                        {
                            if (ContainerToolStripPanel.ContentPanel.Controls.Contains(picComments[i]))
                            {
                                // A new delegate for the same method on the same instance compares
                                // equal to the one added, so -= removes the handler added earlier.
                                picComments[i].Paint -= new PaintEventHandler(picComment_Paint);
                                picComments[i].MouseClick -= new MouseEventHandler(picComment_MouseClick);
                                picComments[i].MouseDown -= new MouseEventHandler(picComment_MouseDown);
                                picComments[i].MouseMove -= new MouseEventHandler(picComment_MouseMove);
                                ContainerToolStripPanel.ContentPanel.Controls.Remove(picComments[i]);
                                picComments[i].Dispose();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Init PicComments
        /// </summary>
        public void InitPicComments()
        {
            // Does nothing when Comments is null, which leaves the current boxes in place.
            if (EEChart1.Comments != null)
            {
                #region Create list box for each informatinon text
                // One PictureBox is made per comment, so list index j and comment index j stay
                // aligned and the Tag can map a box back to its comment.
                if (this.picComments != null) this.picComments.Clear();
                for (int i = 0; i < EEChart1.Comments.Count; i++)
                {
                    this.picComments.Add(new PictureBox());
                }
                #endregion
                #region Run for each text
                for (int j = 0; j < EEChart1.Comments.Count; j++)
                {
                    this.EVRALIXComment = EEChart1.Comments[j];
                    // An invisible comment still gets a box in the list, but it is never sized,
                    // placed or added to the panel.
                    if (EVRALIXComment.Visible)
                    {
                        SizeF size;
                        // The text is measured with a Graphics from the new box so the box can be
                        // sized to fit; the using block disposes that Graphics.
                        using (Graphics gMeasure = this.picComments[j].CreateGraphics())
                        {
                            size = gMeasure.MeasureString(EVRALIXComment.Text, EVRALIXComment.Font);
                        }
                        if (j >= EEChart1.Comments.Count) j = EEChart1.Comments.Count - 1;
                        picComments[j].BorderStyle = BorderStyle.FixedSingle;
                        picComments[j].TabStop = false;
                        // A comment that lies outside the chart area is moved to its centre. The
                        // right and bottom tests subtract the box's current width and height from
                        // the comment location. Example: cWidth 800, cHeight 600 and a location of
                        // (-5, 40) gives (400, 300).
                        if (((EEChart1.Comments[j].Location.X - picComments[j].Width) >= EEChart1.cWidth)
                            || ((EEChart1.Comments[j].Location.Y - picComments[j].Height) >= EEChart1.cHeight)
                            || ((EEChart1.Comments[j].Location.X) < 0)
                            || ((EEChart1.Comments[j].Location.Y) < 0))
                        {
                            EEChart1.Comments[j].Location = new Point(EEChart1.cWidth / 2, EEChart1.cHeight / 2);
                        }
                        // Comment locations hold fractional values; Point.Round gives the nearest
                        // whole pixel for the box.
                        this.picComments[j].Location = Point.Round(EEChart1.Comments[j].Location);
                        this.picComments[j].Name = "picComments" + "_" + (j + 1);
                        // The Tag holds the comment index, which the Paint, MouseMove and
                        // MouseClick handlers cast back to int.
                        this.picComments[j].Tag = j;
                        // The cast truncates the measured size. picComment_Paint resizes the box
                        // again on each paint using rounding plus 2 pixels of width.
                        this.picComments[j].Size = new Size((int)size.Width, (int)size.Height);
                        this.picComments[j].BackColor = Color.White;
                        this.picComments[j].Show();
                        ContainerToolStripPanel.ContentPanel.Controls.Add(this.picComments[j]);
                        // The box just added is the last control in the panel, so bringing that
                        // control to the front draws the box above the chart.
                        ContainerToolStripPanel.ContentPanel.Controls[ContainerToolStripPanel.ContentPanel.Controls.Count - 1].BringToFront();
                    }
                }
                #endregion
                #region Get Information
                // Handlers are attached to every box in the list, including the boxes of invisible
                // comments.
                for (int i = 0; i < picComments.Count; i++)
                {
                    PictureBox m_pic = picComments[i];
                    // After this loop, EVRALIXComment is left on the last comment.
                    this.EVRALIXComment = EEChart1.Comments[i];
                    m_pic.Paint += new PaintEventHandler(picComment_Paint);
                    m_pic.MouseMove += new MouseEventHandler(picComment_MouseMove);
                    m_pic.MouseDown += new MouseEventHandler(picComment_MouseDown);
                    m_pic.MouseClick += new MouseEventHandler(picComment_MouseClick);
                }
                #endregion
            }
        }
        #endregion
        #region PicCompany

        /// <summary>
        /// Handles the Paint event of the picComment control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        protected void picComment_Paint(object sender, PaintEventArgs e)
        {
            // A box whose tag no longer indexes a comment paints nothing.
            PictureBox pic = (PictureBox)sender;
            if (((int)pic.Tag < 0) || ((int)pic.Tag >= EEChart1.Comments.Count))
            {
                return;
            }
            this.EVRALIXComment = EEChart1.Comments[(int)pic.Tag];
            Graphics g = e.Graphics;
            // The box is resized to the measured text on every paint, so edited text grows or
            // shrinks it; the extra 2 pixels are added to the width only.
            SizeF size = g.MeasureString(EVRALIXComment.Text, EVRALIXComment.Font);
            pic.Width = Convert.ToInt32(size.Width) + 2;
            pic.Height = Convert.ToInt32(size.Height);
            // The comment is drawn into the box's own Graphics.
            this.DrawPicComment(g, EVRALIXComment);
        }
        /// <summary>
        /// Handles the MouseMove event of the picComment control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        protected void picComment_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves happen only while the left button is held and picComment_MouseDown has set
            // m_mouseDown.
            if (e.Button == MouseButtons.Left)
            {
                if (m_mouseDown)
                {
                    PictureBox pic = (PictureBox)sender;
                    if (((int)pic.Tag < 0) || ((int)pic.Tag > EEChart1.Comments.Count))
                    {
                        return;
                    }
                    // The move is skipped when the cursor position inside the box plus the box
                    // size goes past the parent's width or height.
                    if (e.X + pic.Width > pic.Parent.Width || e.Y + pic.Height > pic.Parent.Height)
                    {

                    }
                    else
                    {
                        // The box is shifted by the cursor's offset from m_prev. m_prev is not
                        // updated, because e is relative to the box, which moves with the cursor.
                        // Example: m_prev (10, 5), e (14, 3) and the box at (200, 100) gives (204,
                        // 98), after which the cursor is back near (10, 5) inside the box.
                        pic.Location = new Point(pic.Location.X - ((int)(this.m_prev.X - e.X)), pic.Location.Y - ((int)(this.m_prev.Y - e.Y)));
                        if ((int)pic.Tag < EEChart1.Comments.Count)
                        {
                            // The new position is written back to the comment, so rebuilding the
                            // boxes through InitPicComments places them where they were dragged.
                            EEChart1.Comments[(int)pic.Tag].Location = pic.Location;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the picComment control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        protected void picComment_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a drag from a comment box; e.Location is in that box's coordinates, as
            // picComment_MouseMove expects.
            this.m_mouseDown = true;
            this.m_prev = e.Location;
        }

        /// <summary>
        /// Handles the MouseClick event of the picComment control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        protected void picComment_MouseClick(object sender, MouseEventArgs e)
        {
            PictureBox pic = (PictureBox)sender;
            // A right click opens the comment editor for this box's comment index; on OK every box
            // is rebuilt from the edited comments and the chart redrawn.
            if (e.Button == MouseButtons.Right)
            {
                frmCompanyData fcd = new frmCompanyData(EEChart1, (int)pic.Tag);
                Utilities.SetControlCenter(this, fcd);
                if (fcd.ShowDialog(this) == DialogResult.OK)
                {
                    this.RemovePicComments();
                    this.EEChart1.Invalidate();
                    InitPicComments();
                    pic.Invalidate();
                }
            }
        }
        #endregion
        #region frm_PlotTimeSeries

        /// <summary>
        /// Handles the Resize event of the frm_PlotTimeSeries control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void frm_PlotTimeSeries_Resize(object sender, EventArgs e)
        {
            // The legend box follows the chart's legend position and is then pulled back when it
            // lies entirely off the parent. Example: parent width 600, Left 650 and width 120
            // gives Left 480; Left -150 with width 120 gives Left 0.
            this.picLegend.Location = new Point(this.EEChart1.Legend.Left, this.EEChart1.Legend.Top);
            if ((this.picLegend.Width + this.picLegend.Left) < 0)
            {
                this.picLegend.Left = 0;
            }
            if (this.picLegend.Left > this.picLegend.Parent.Width)
            {
                this.picLegend.Left = this.picLegend.Parent.Width - this.picLegend.Width;
            }
            if ((this.picLegend.Height + this.picLegend.Top) < 0)
            {
                this.picLegend.Top = 0;
            }
            if (this.picLegend.Top > this.picLegend.Parent.Height)
            {
                this.picLegend.Top = this.picLegend.Parent.Height - this.picLegend.Height;
            }
            // Stores the chart's current pixel size in cHeight and cWidth.
            this.EFDC_Chart.cHeight = this.EFDC_Chart.Size.Height;
            this.EFDC_Chart.cWidth = this.EFDC_Chart.Size.Width;
        }
        #endregion
        #region EEChart1

        /// <summary>
        /// Handles the KeyPress event of the EEChart1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        protected void EEChart1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The typed character is cast straight to a Keys value, so character code 65 ('A')
            // becomes Keys.A.
            this.ProcessKeyDown((Keys)e.KeyChar);
        }
        #endregion
        #region Contour

        /// <summary>
        /// Handles the Click event of the showContourToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void showContourToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the menu check mark and passes the new state on.
            this.showContourToolStripMenuItem.Checked = !this.showContourToolStripMenuItem.Checked;
            this.showContour_Click(this.showContourToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Show Countour button
        /// </summary>
        /// <param name="show">if set to <c>true</c> [show].</param>
        public void ShowbtnCountour(bool show)
        {
            // Shows or hides the contour toolbar button.
            this.btnContour.Visible = show;
        }

        /// <summary>
        /// Shows or hides the contour of the first profile.
        /// </summary>
        /// <param name="clicked">if set to <c>true</c> the contour is shown.</param>
        public void showContour_Click(bool clicked)
        {
            // Acts only on the first profile and does nothing when there is none.
            if ((EEChart1.Profiles != null) && (EEChart1.Profiles.Count > 0))
            {
                EEChart1.Profiles[0].IsShowContour = clicked;
                if (EEChart1.Profiles[0].ColorBar != null)
                {
                    // The colour bar is shown or hidden together with the contour.
                    EEChart1.Profiles[0].ColorBar.Visible = EEChart1.Profiles[0].IsShowContour;
                }
                this.EEChart1.Invalidate();
            }
        }

        /// <summary>
        /// Handles the Click event of the contourSettingsToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void contourSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The contour editor opens only when the first profile has a Contour object; the chart
            // is redrawn on OK.
            if (EEChart1.Profiles.Count > 0) if (EEChart1.Profiles[0].Contour != null)
                {
                    frmContour contour = new frmContour(EEChart1.Profiles[0].Contour);
                    Utilities.SetControlCenter(this, contour);
                    if (contour.ShowDialog(this) == DialogResult.OK)
                    {
                        this.EEChart1.Invalidate();
                    }
                }
        }

        #endregion

        /// <summary>
        /// Handles the Click event of the btnComments control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void btnComments_Click(object sender, EventArgs e)
        {
            // This editor is opened for the whole comment list, unlike the right-click editor,
            // which receives one comment index.
            frmCompanyData fcd = new frmCompanyData(EEChart1);
            Utilities.SetControlCenter(this, fcd);
            if (fcd.ShowDialog(this) == DialogResult.OK)
            {
                RemovePicComments();
                this.EEChart1.Invalidate();
                InitPicComments();
                if (this.Type == ChartType.TimeSeries)
                    TrackLogs.InsertCode(27004);
                else if (this.Type == ChartType.VerticalProfile)
                    TrackLogs.InsertCode(31004);
                else if (this.Type == ChartType.LongitudinalProfile)
                    TrackLogs.InsertCode(35004);
            }
        }
        /// <summary>
        /// Create animation by bitmap
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void btnAnimation_Click(object sender, EventArgs e)
        {
            // ExportAnimation moves the time control while capturing. Afterwards, when the control
            // uses global time and a SetTimeGlobal handler is set, that handler is called with the
            // control's current value while IsProcess is true.
            this.ExportAnimation();
            if ((this.timeControl1.UseGlobal) && (this.SetTimeGlobal != null))
            {
                this.IsProcess = true;
                this.SetTimeGlobal(this.timeControl1.Value, e);
                this.IsProcess = false;
            }
        }
        /// <summary>
        /// Gets the bitmap.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="rect">The rect.</param>
        /// <returns></returns>
        private Bitmap GetAScreenshot(Control control, System.Drawing.Rectangle rect)
        {
            // bitmap for the control and draw control on it.
            Bitmap bmp = new Bitmap(rect.Width, rect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // The capture from GetBitmap is drawn offset by the control's screen position minus
            // the rectangle's origin, so rect is in screen coordinates. Example: control at (300,
            // 200) on screen and rect at (250, 180) draws the capture at (50, 20).
            Graphics gBmp = Graphics.FromImage(bmp);
            Bitmap bmpOrg = this.GetBitmap();
            Point p = WinCapture.PointToCurrentScreen(control, Point.Empty);
            gBmp.DrawImage(bmpOrg, new Point(p.X - rect.X, p.Y - rect.Y));
            gBmp.Dispose();
            bmpOrg.Dispose();

            return bmp;
        }

        private void ExportAnimation()
        {
            // Needs a loaded model, because its Timing is read straight away.
            EVRALIX.EFDC.Model model = this.m_model;
            EVRALIX.EFDC.Timing timing = model.Timing;
            // The time control's times, measured from the model's base date; the first and last
            // give the default export range.
            double[] times = this.timeControl1.GetTimes(timing.DateBase);
            double start = times[0];
            double EndTime = times[times.Length - 1];
            bool bGlobal = this.timeControl1.ShowGlobal;
            frmAVIExport dialog = new frmAVIExport(this, this.EEChart1, m_model, this.timeControl1.TimeArray, true, start, EndTime);
            Utilities.SetControlCenter(this, dialog);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The dialog is hidden and pending messages are processed so it no longer covers
                // the chart when frames are captured.
                dialog.Visible = false;
                Application.DoEvents();
                start = dialog.AVI.StartTime;
                EndTime = dialog.AVI.EndTime;
                int i1 = 0;
                int i2 = times.Length - 1;
                // i1 becomes the last index whose time is at or before the chosen start, and i2
                // the last index at or before the chosen end. Example: times [0, 1, 2, 3], start
                // 1.5 and end 2.5 give i1 = 1 and i2 = 2. A start before every time leaves i1 at
                // 0.
                for (int k = 0; k < times.Length; k++)
                {
                    if (start >= times[k])
                    {
                        i1 = k;
                    }
                    if (EndTime >= times[k])
                    {
                        i2 = k;
                    }
                }
                // During capture Play is on and ShowGlobal off; ShowGlobal is restored to its
                // saved value at the end or on failure.
                this.timeControl1.Play = true;
                this.timeControl1.ShowGlobal = false;
                // The first frame is captured at i1 and used to create the video stream, so the
                // loop below starts at i1 + 1.
                this.timeControl1.Index = i1;
                Bitmap bmp;
                bmp = GetAScreenshot(this.EEChart1, dialog.Rect);
                AviFile.AviManager aviManager = new AviFile.AviManager(dialog.ExportFile, false);
                // The compression setting and frame rate come from the dialog's AVI settings.
                AviFile.VideoStream aviStream = aviManager.AddVideoStream(dialog.AVI.AviCompressed, dialog.AVI.FrameRate, bmp);
                try
                {
                    // Clears any earlier escape request before the loop starts checking it.
                    Utilities.isEscape = false;
                    // i2 is inclusive, so the frame at the end index itself is written. The
                    // step is timeSkip, which must be at least 1 or the loop never ends.
                    for (int i = i1 + 1; i <= i2; )
                    {
                        // Export stops early when the user confirms the stop prompt or the escape
                        // flag is set.
                        if (Utilities.AskToESC("Do you want to stop export animation ?") || Utilities.isEscape)
                            break;
                        this.timeControl1.Index = i;
                        bmp = GetAScreenshot(this.EEChart1, dialog.Rect);
                        // Each frame is disposed once it has been added to the stream.
                        aviStream.AddFrame(bmp);
                        bmp.Dispose();
                        // Lets the chart repaint at the new time index before the next capture.
                        Application.DoEvents();
                        i += dialog.AVI.TimeSkip;
                    }
                    this.timeControl1.Play = false;
                    this.timeControl1.ShowGlobal = bGlobal;
                    // Closing the manager finishes writing the file.
                    aviManager.Close();
                }
                catch (Exception exAvi)
                {
                    // On failure the current bitmap is disposed, the file closed and the time
                    // control restored before the error is shown.
                    bmp.Dispose();
                    aviManager.Close();
                    this.timeControl1.ShowGlobal = bGlobal;
                    this.timeControl1.Play = false;
                    MessageBox.Show(exAvi.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Shows the dialog that manages the chart controls.
        /// </summary>
        public void ManageControls()
        {
            // Opens the dialog for managing the chart's controls, centred on this form; its result
            // is not used.
            frmWinCtrl winCtrl = new frmWinCtrl(EEChart1);
            Utilities.SetControlCenter(this, winCtrl);
            winCtrl.ShowDialog(this);
        }
        /// <summary>
        /// Gets the bitmap.
        /// </summary>
        /// <returns></returns>
        public Bitmap GetBitmap(int w = 0, int h = 0)
        {
            // Builds a white canvas the size of the chart's client area, or w by h when either is
            // given, then draws a window capture of the chart, with the legend laid over it, onto
            // that canvas.
            Bitmap photo;
            if (w == 0 && h == 0)
            {
                photo = new System.Drawing.Bitmap(EEChart1.ClientSize.Width,
                EEChart1.ClientSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }
            else
            {
                photo = new System.Drawing.Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }
            using (Graphics gClear = System.Drawing.Graphics.FromImage(photo))
            {
                gClear.Clear(System.Drawing.Color.White);
            }
            // The chart is captured from its window handle through WinCapture.PrintWindow.
            Bitmap ss = WinCapture.PrintWindow(EEChart1.Handle, 0, 0);
            // The legend is a separate control, so it is captured on its own and drawn onto the
            // chart image at its location.
            if (this.picLegend.Visible)
            {
                Graphics gBmp = Graphics.FromImage(ss);
                Bitmap bss = WinCapture.PrintWindow(this.picLegend.Handle, 0, 0);
                gBmp.DrawImage(bss, this.picLegend.Location);
                gBmp.Dispose();
                bss.Dispose();
            }
            using (Graphics gPhoto = Graphics.FromImage(photo))
            {
                // The capture is placed at the chart's location inside the canvas.
                gPhoto.DrawImage(ss, EEChart1.Location);
            }
            ss.Dispose();
            return photo;
        }
        /// <summary>
        /// Handles the Click event of the btnAxisFonts control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void btnAxisFonts_Click(object sender, EventArgs e)
        {
            // Copies the title font and the label font of tmpAxis to all four axes, only when
            // tmpAxis and its Title exist.
            if (this.tmpAxis != null)
            {
                if (this.tmpAxis.Title != null)
                {
                    // Each axis gets new Font objects built from tmpAxis's font name, size and
                    // style in points.
                    this.EEChart1.RightAxis.Title.Font =
                    new Font(tmpAxis.Title.Font.Name, tmpAxis.Title.Font.Size,
                    tmpAxis.Title.Font.Style, GraphicsUnit.Point);
                    this.EEChart1.RightAxis.Font =
                    new Font(tmpAxis.Font.Name, tmpAxis.Font.Size,
                    tmpAxis.Font.Style, GraphicsUnit.Point);
                    this.EEChart1.LeftAxis.Title.Font =
                    new Font(tmpAxis.Title.Font.Name, tmpAxis.Title.Font.Size,
                    tmpAxis.Title.Font.Style, GraphicsUnit.Point);
                    this.EEChart1.LeftAxis.Font =
                    new Font(tmpAxis.Font.Name, tmpAxis.Font.Size,
                    tmpAxis.Font.Style, GraphicsUnit.Point);
                    this.EEChart1.BottomAxis.Title.Font =
                    new Font(tmpAxis.Title.Font.Name, tmpAxis.Title.Font.Size,
                    tmpAxis.Title.Font.Style, GraphicsUnit.Point);
                    this.EEChart1.BottomAxis.Font =
                    new Font(tmpAxis.Font.Name, tmpAxis.Font.Size,
                    tmpAxis.Font.Style, GraphicsUnit.Point);
                    this.EEChart1.TopAxis.Title.Font =
                    new Font(tmpAxis.Title.Font.Name, tmpAxis.Title.Font.Size,
                    tmpAxis.Title.Font.Style, GraphicsUnit.Point);
                    this.EEChart1.TopAxis.Font =
                    new Font(tmpAxis.Font.Name, tmpAxis.Font.Size,
                    tmpAxis.Font.Style, GraphicsUnit.Point);
                    this.EEChart1.Invalidate();
                    // Records a usage code for time-series and longitudinal-profile charts only.
                    if (this.Type == ChartType.TimeSeries)
                        TrackLogs.InsertCode(28001);
                    else if (this.Type == ChartType.LongitudinalProfile)
                        TrackLogs.InsertCode(36001);
                }
            }
        }

    }
}
