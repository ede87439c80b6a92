/*
 * Exports the chart to image files and handles mouse-wheel zoom, zoom-box release, toolbar mouse
 * modes and axis resets for the chart form. ExportGraphic paints EEChart1, then its legend,
 * visible comments and timing frames, onto either a metafile (EMF) or a bitmap the size of the
 * control, and saves it by file extension. ExportImage calls ExportGraphic to write a temporary
 * EMF, then rasterizes it at a requested size. The wheel and mouse-up handlers rewrite axis
 * MinVal/MaxVal, switch AutoScale off and refresh ticks, while zoom-extents switches AutoScale
 * back on. ChangeMouseModeState sets m_active_mode, which decides what MouseUp does with m_prev,
 * the earlier pointer location it pairs with the release point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EE;
using EVRALIX.EFDC;

namespace EVRALIX
{
	public partial class frmPlotEEChart : Form
	{
		#region methods
		/// <summary>
		/// show save file dialog
		/// </summary>
		public void btnGraphics_Click_bak(object sender, EventArgs e)
		{
            // The "~ExportChart" folder under the model's work path is checked only when a model
            // is loaded.
            if (m_model != null)
            {
                FolderEE.CheckFolder(this.m_model.WorkPath, "~ExportChart");
            }

			try
			{
				SaveFileDialog ofd = new SaveFileDialog();
				// The export format is chosen later by ExportGraphic from the chosen file's
				// extension, not from the selected filter index.
				ofd.Filter = "PNG|*.png|BMP|*.bmp|GIF|*.gif|JPEG|*.jpg;*.jpeg|EMF|*.emf";
				ofd.Title = "Save Chart";
				// Group 2 of the working-folder settings, keyed by the model hash, gives the start
				// folder; the folder chosen here is written back to the same key after export, so
				// the next dialog opens there.
				ofd.InitialDirectory = FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, 2);
				ofd.FileName = Path.GetFileNameWithoutExtension(this.EFDC_Chart.FileName);
				if (ofd.ShowDialog(this) == DialogResult.OK)
				{
                    // The chosen path is kept on EFDC_Chart, so the next dialog proposes the same
                    // name.
                    this.EFDC_Chart.FileName = ofd.FileName;

                    // ExportGraphic catches its own exceptions and, with showerr true, shows them
                    // itself, so the catch below mostly sees dialog and folder-setting errors.
                    this.ExportGraphic(this.EFDC_Chart.FileName, true);

					FolderSettings.SetWorkingFolderByGroup(m_model.MD5Hash, 2, Path.GetDirectoryName(ofd.FileName));
					// Each chart type logs its own tracking code; any other type logs nothing.
					if (Type == ChartType.TimeSeries)
					{
						TrackLogs.InsertCode(27012);
					}
					else if (Type == ChartType.VerticalProfile)
					{
						TrackLogs.InsertCode(31010);
					}
					else if (Type == ChartType.LongitudinalProfile)
					{
						TrackLogs.InsertCode(35010);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "EFDC_EVRALIX", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		public void Draw(System.Drawing.Graphics g, System.Drawing.Rectangle rect)
		{
			this.EEChart1.Draw(g, rect, true, false);
		}
		/// <summary>
		/// Removing the frame from both the list and the chart's controls takes it off screen and
		/// out of the loop that ExportGraphic uses to draw frames.
		/// </summary>
		public void RemoveTimingFrame(TimeFrame frame)
		{
			this.TimeFrames.Remove(frame);
			this.EEChart1.Controls.Remove(frame);
		}
        /// <summary>
        /// EMF requests go straight to ExportGraphic. Other formats are first exported as a vector
        /// EMF at the control's size, then redrawn at the requested size, so an 800x600 chart
        /// exported at 1600x1200 is re-rendered at double scale rather than pixel-enlarged.
        /// </summary>
        public void ExportImage(string filename, System.Drawing.Size size, bool showerr)
        {
            string strExt = Path.GetExtension(filename).ToLower();
            if (strExt == ".emf")
            {
                ExportGraphic(filename, showerr);
                return;
            }

            // The temporary file has a fixed name in the target folder; any old copy is deleted
            // first, so the File.Exists check below reflects only this export.
            string emf_filename = Path.Combine(Path.GetDirectoryName(filename), "temp_chart.emf");
            if (File.Exists(emf_filename))
            {
                File.Delete(emf_filename);
            }
            ExportGraphic(emf_filename, showerr);
            if (File.Exists(emf_filename))
            {
                using (var sourcemetafiled = new Metafile(
                  emf_filename))
                {
                    using (Bitmap bitmap = new Bitmap
                      (size.Width, size.Height))
                    {
                        using (Graphics graphics = Graphics.
                          FromImage(bitmap))
                        {
                            // DrawImage stretches the metafile over the whole bitmap, so the
                            // aspect ratio follows the requested size, not the chart's.
                            graphics.DrawImage(sourcemetafiled, 0, 0,
                              size.Width, size.Height);
                            // Only these five extensions are written; for any other extension no
                            // image is saved, but the temporary EMF is still removed.
                            switch (strExt)
                            {
                                case ".png":
                                    bitmap.Save(filename, ImageFormat.Png);
                                    break;
                                case ".bmp":
                                    bitmap.Save(filename, ImageFormat.Bmp);
                                    break;
                                case ".jpg":
                                    bitmap.Save(filename, ImageFormat.Jpeg);
                                    break;
                                case ".gif":
                                    bitmap.Save(filename, ImageFormat.Gif);
                                    break;
                                case ".tiff":
                                    bitmap.Save(filename, ImageFormat.Tiff);
                                    break;
                            }
                        }
                    }
                }

                // Deletion happens after the using blocks, once the Metafile has released the file
                // it was loaded from.
                File.Delete(emf_filename);
            }
        }
        /// <summary>
        /// Paints the chart in layers onto one Graphics and saves it in the format given by the
        /// extension; errors are shown only when showerr is true, and the chart is repainted in
        /// every case.
        /// </summary>
        public void ExportGraphic(string filename, bool showerr)
		{
			try
			{
				string strExt = Path.GetExtension(filename).ToLower();

				// The control's device context serves as the reference device that the new
				// metafile is created against.
				Graphics g1 = EEChart1.CreateGraphics();
				MemoryStream stream1 = null;
				// For raster formats, the metafile is recorded into memory and only its header is
				// read; the drawing itself goes to bitmap1.
				if (strExt != ".emf")
				{
					stream1 = new MemoryStream();
				}
				System.IntPtr ptr1 = g1.GetHdc();
				Metafile metafile1 = null;

                // The output always matches the control's current pixel size.
                int imageWidth = EEChart1.Size.Width;
                int imageHeight = EEChart1.Size.Height;

                if (strExt != ".emf")
                {
                    metafile1 = new Metafile(stream1, ptr1);
                }
                else
                {
                    metafile1 = new Metafile(filename, ptr1);
                }

                // A name without an extension is handled as EMF from here on: drawing goes into
                // the metafile already created in memory, and its handle is later copied to
                // filename.
                if (strExt == "")
				{
					strExt = ".emf";
				}
				// The HDC must be released before the Graphics is disposed and other GDI+ drawing
				// begins.
				g1.ReleaseHdc(ptr1);

				g1.Dispose();

				//first, your basic setup...
				Bitmap bitmap1 = new Bitmap(imageWidth, imageHeight);

				// EMF output draws into the metafile to keep vector records; every other format
				// draws into the bitmap.
				if (strExt == ".emf")
				{
					g1 = System.Drawing.Graphics.FromImage(metafile1);
				}
				else
				{
					g1 = System.Drawing.Graphics.FromImage(bitmap1);
				}
				g1.SmoothingMode = SmoothingMode.HighQuality;
				g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

				//high quality pixel offset mode
				g1.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

				//high quality, low speed compositing
				g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

				MetafileHeader metafileHeader = metafile1.GetMetafileHeader();
				// A unit scale with pixel page units maps chart coordinates one-to-one onto the
				// imageWidth x imageHeight output.
				g1.ScaleTransform(1f, 1f);
				g1.PageUnit = GraphicsUnit.Pixel;
				g1.SetClip(new RectangleF(0, 0, imageWidth, imageHeight));
				// A new Bitmap starts transparent, so the white clear gives every raster format a
				// solid background.
				g1.Clear(Color.White);
                RectangleF r1 = new RectangleF(0.0f, 0.0f, imageWidth, imageHeight);
				g1.ResetClip();

				// The chart body is painted first, and the legend, comments and timing frames are
				// painted over it afterwards.
				this.EEChart1.Draw(g1, r1, true, false);

				// Clipping to the output rectangle cuts off any overlay that extends past the
				// image edge.
				Region rg1 = new Region(r1);
				g1.Clip = rg1;
				// The black 1-pixel border is assigned to the chart's own legend, so it stays
				// after export.
				this.EEChart1.Legend.Border = new Pen(Color.Black, 1.0f);
				this.EEChart1.Legend.UpdateSize();
                // For EMF only, a legend spilling past the right edge is shifted left by the
                // overflow: with X=700, Width=150 and an image width of 800, Left drops by 50.
                // Raster output is simply clipped. If there is no overflow, a negative Left is
                // clamped to 0. These changes stay on the live legend.
                if (this.EEChart1.Legend.Bounds.X + this.EEChart1.Legend.Bounds.Width > r1.Width)
				{
					if (strExt == ".emf")
					{
						this.EEChart1.Legend.Left -= (int)(this.EEChart1.Legend.Bounds.X + this.EEChart1.Legend.Bounds.Width - r1.Width);
					}
				}
				else if (this.EEChart1.Legend.Left < 0)
				{
					this.EEChart1.Legend.Left = 0;
				}
                // The same rule applies vertically: overflow past the bottom moves Top up for EMF
                // only, and otherwise a negative Top is clamped to 0.
                if (this.EEChart1.Legend.Bounds.Y + this.EEChart1.Legend.Bounds.Height > r1.Height)
				{
					if (strExt == ".emf")
					{
						this.EEChart1.Legend.Top -= (int)(this.EEChart1.Legend.Bounds.Y + this.EEChart1.Legend.Bounds.Height - r1.Height);
					}
				}
				else if (this.EEChart1.Legend.Top < 0)
				{
					this.EEChart1.Legend.Top = 0;
				}
				// Rect is rebuilt from the possibly adjusted Left and Top before the legend draws
				// from it.
				this.EEChart1.Legend.Rect = new RectangleF(this.EEChart1.Legend.Left, this.EEChart1.Legend.Top, this.EEChart1.Legend.Width, this.EEChart1.Legend.Height);
				this.EEChart1.Legend.Draw(g1, false);

				// Hidden comments are skipped, and each visible one receives the full output
				// rectangle.
				foreach (Comments cmt in this.EEChart1.Comments)
				{
					if (cmt.Visible)
					{
						cmt.Draw(g1, r1);
					}
				}
				// TimeFrames may be null. Each visible frame is drawn at its own control bounds
				// within EEChart1.
				if (this.TimeFrames != null)
				{
					foreach (TimeFrame tframe in this.TimeFrames)
					{
						if (tframe.Visible)
						{
							tframe.Draw(g1, new Rectangle(tframe.Left, tframe.Top, tframe.Width,
                                tframe.Height));
						}
					}
				}
				// The Graphics is disposed before GetHenhmetafile so the metafile recording is
				// complete when its handle is taken.
				g1.Dispose();

				if (strExt == ".emf")
				{
					// The enhanced-metafile handle is copied to filename and then freed.
					IntPtr metaFileHandle = metafile1.GetHenhmetafile();
					MetaFileImage.CopyEnhMetaFile(metaFileHandle, filename);
					MetaFileImage.DeleteEnhMetaFile(metaFileHandle);
				}

				if (strExt == ".png")
				{
					bitmap1.Save(filename, ImageFormat.Png);
				}

				// JPEG and GIF output is copied unscaled onto a second white bitmap with the same
				// DPI, and that copy is the one saved.
				if (strExt == ".jpg" || strExt == ".gif")
				{
					using (Bitmap bitmap2 = new Bitmap(imageWidth, imageHeight))
					{
						bitmap2.SetResolution(bitmap1.HorizontalResolution, bitmap1.VerticalResolution);
						using (System.Drawing.Graphics g2 = System.Drawing.Graphics.FromImage(bitmap2))
						{
							g2.Clear(Color.White);
							g2.DrawImageUnscaled(bitmap1, 0, 0);
						}

						if (strExt == ".jpg")
						{

							bitmap2.Save(filename, ImageFormat.Jpeg);
						}
						else
						{
							bitmap2.Save(filename, ImageFormat.Gif);
						}
					}
				}
				if (strExt == ".tiff")
				{
					bitmap1.Save(filename, ImageFormat.Tiff);
				}

				if (strExt == ".bmp")
				{
					bitmap1.Save(filename, ImageFormat.Bmp);
				}
			}
			catch (Exception ex)
			{
				if (showerr == true)
				{
					MessageBox.Show(ex.Message.ToString());
				}
			}
			// The repaint shows the legend in its possibly moved position, with its new border.
			this.EEChart1.Invalidate();
		}
		#endregion

		#region  graph events

		protected void frm_PlotTimeSeries_Activated(object sender, EventArgs e)
		{
			this.picLegend.Invalidate();
		}
		public void SetFocus()
		{
			this.EEChart1.Focus();
		}
		protected void EEChart1_MouseWheel(object sender, MouseEventArgs e)
		{
			// Wheel input is ignored until the form has set initiated.
			if (this.initiated == false)
			{
				return;
			}
			ChartAxis primaryx = this.EEChart1.PrimaryXAxis();
			ChartAxis primaryy = this.EEChart1.PrimaryYAxis();

			// The data point under the cursor stays fixed while the zoom is applied around it.
			DataPoint center = this.EEChart1.DataCoords(primaryx, primaryy, e.Location);
			double multiplier;
			// A Delta of +120 gives a multiplier of 0.9 (zoom in); a Delta of -120 gives
			// 1/(1-0.1)≈1.111, the exact inverse, so one notch in and one notch out restores the
			// range.
			if (e.Delta > 0)
			{
				multiplier = 1.0 - e.Delta / 1200.0;
			}
			else
			{
				multiplier = 1.0 / (1.0 + e.Delta / 1200.0);
			}
			// Each limit moves toward the center: new = center + m·(old − center). With a 0..100
			// range, center 50 and m 0.9, the result is 5..95. X axes use center.X and Y axes use
			// center.Y. AutoScale is turned off so the new limits are not recomputed.
			if (this.EEChart1.BottomAxis.Zoomable && !Double.IsInfinity(this.EEChart1.BottomAxis.MinVal) && !Double.IsNegativeInfinity(this.EEChart1.BottomAxis.MaxVal))
			{
				this.EEChart1.BottomAxis.MinVal = (1 - multiplier) * center.X + multiplier * this.EEChart1.BottomAxis.MinVal;
				this.EEChart1.BottomAxis.MaxVal = (1 - multiplier) * center.X + multiplier * this.EEChart1.BottomAxis.MaxVal;
				this.EEChart1.BottomAxis.AutoScale = false;
				this.EEChart1.BottomAxis.UpdateTicks();
			}
			if (this.EEChart1.LeftAxis.Zoomable && !Double.IsInfinity(this.EEChart1.LeftAxis.MinVal) && !Double.IsNegativeInfinity(this.EEChart1.LeftAxis.MaxVal))
			{
				this.EEChart1.LeftAxis.MinVal = (1 - multiplier) * center.Y + multiplier * this.EEChart1.LeftAxis.MinVal;
				this.EEChart1.LeftAxis.MaxVal = (1 - multiplier) * center.Y + multiplier * this.EEChart1.LeftAxis.MaxVal;
				this.EEChart1.LeftAxis.AutoScale = false;
				this.EEChart1.LeftAxis.UpdateTicks();
			}
			if (this.EEChart1.RightAxis.Zoomable && !Double.IsInfinity(this.EEChart1.RightAxis.MinVal) && !Double.IsNegativeInfinity(this.EEChart1.RightAxis.MaxVal))
			{
				this.EEChart1.RightAxis.MinVal = (1 - multiplier) * center.Y + multiplier * this.EEChart1.RightAxis.MinVal;
				this.EEChart1.RightAxis.MaxVal = (1 - multiplier) * center.Y + multiplier * this.EEChart1.RightAxis.MaxVal;
				this.EEChart1.RightAxis.AutoScale = false;
				this.EEChart1.RightAxis.UpdateTicks();
			}

			if (this.EEChart1.TopAxis.Zoomable && !Double.IsInfinity(this.EEChart1.TopAxis.MinVal) && !Double.IsNegativeInfinity(this.EEChart1.TopAxis.MaxVal))
			{
				this.EEChart1.TopAxis.MinVal = (1 - multiplier) * center.X + multiplier * this.EEChart1.TopAxis.MinVal;
				this.EEChart1.TopAxis.MaxVal = (1 - multiplier) * center.X + multiplier * this.EEChart1.TopAxis.MaxVal;
				this.EEChart1.TopAxis.AutoScale = false;
				this.EEChart1.TopAxis.UpdateTicks();
			}
			this.EEChart1.Invalidate();
		}
		protected void EEChart1_MouseUp(object sender, MouseEventArgs e)
		{
			// m_prev, the earlier point, and e.Location, the release point, are converted through
			// the primary axes into the two corners of the zoom box.
			this.m_view_changed = false;
			ChartAxis primaryx = this.EEChart1.PrimaryXAxis();
			ChartAxis primaryy = this.EEChart1.PrimaryYAxis();
			DataPoint d1 = this.EEChart1.DataCoords(primaryx, primaryy, m_prev);
			DataPoint d2 = this.EEChart1.DataCoords(primaryx, primaryy, e.Location);

			// Min and Max are ordered whichever way the box was dragged: dragging from x=30 to
			// x=10 gives Min 10 and Max 30. When both points share a coordinate, Min and Max are
			// equal.
			if (this.m_active_mode == MouseMode.ZoomBox)
			{
				this.EEChart1.DrawMode = DrawMode.None;
				if (this.EEChart1.BottomAxis.Zoomable)
				{
					this.EEChart1.BottomAxis.MaxVal = d1.X - d2.X > 0 ? d1.X : d2.X;
					this.EEChart1.BottomAxis.MinVal = d1.X - d2.X < 0 ? d1.X : d2.X;
					this.EEChart1.BottomAxis.AutoScale = false;
					this.EEChart1.BottomAxis.UpdateTicks();
				}
				if (this.EEChart1.LeftAxis.Zoomable)
				{
					this.EEChart1.LeftAxis.MaxVal = d1.Y - d2.Y > 0 ? d1.Y : d2.Y;
					this.EEChart1.LeftAxis.MinVal = d1.Y - d2.Y < 0 ? d1.Y : d2.Y;
					this.EEChart1.LeftAxis.AutoScale = false;
					this.EEChart1.LeftAxis.UpdateTicks();
				}
				if (this.EEChart1.RightAxis.Zoomable)
				{
					this.EEChart1.RightAxis.MaxVal = d1.Y - d2.Y > 0 ? d1.Y : d2.Y;
					this.EEChart1.RightAxis.MinVal = d1.Y - d2.Y < 0 ? d1.Y : d2.Y;
					this.EEChart1.RightAxis.AutoScale = false;
					this.EEChart1.RightAxis.UpdateTicks();
				}
				if (this.EEChart1.TopAxis.Zoomable)
				{
					this.EEChart1.TopAxis.MaxVal = d1.X - d2.X > 0 ? d1.X : d2.X;
					this.EEChart1.TopAxis.MinVal = d1.X - d2.X < 0 ? d1.X : d2.X;
					this.EEChart1.TopAxis.AutoScale = false;
					this.EEChart1.TopAxis.UpdateTicks();
				}

				this.EEChart1.Invalidate();
			}
			// Drawing modes other than Text, Line and ArrowLine end after a single release; those
			// three stay active for repeated use.
			if (m_draw != DrawMode.None)
			{
				if (m_draw != DrawMode.Text && m_draw != DrawMode.Line &&
					m_draw != DrawMode.ArrowLine)
				{
					m_draw = DrawMode.None;
				}
				this.EEChart1.Invalidate();
			}

			// Both stored points are reset to the release point, so the next drag starts fresh.
			this.m_prev = e.Location;
			this.m_current = e.Location;
		}
		#endregion

		#region sub
		public void ChangeMouseModeState(MouseMode mode)
		{
			// Clearing m_mouseDown keeps a press made in the old mode from carrying into the new
			// one.
			this.m_mouseDown = false;
			this.m_active_mode = mode;
			switch (this.m_active_mode)
			{
				case MouseMode.ZoomBox:
					this.Cursor = Cursors.Cross;
					this.txtPlotType.Text = "ZoomBox";
					// Entering ZoomBox records each axis's current span in Delta.
					this.EEChart1.BottomAxis.Delta = this.EEChart1.BottomAxis.MaxVal - this.EEChart1.BottomAxis.MinVal;
					this.EEChart1.TopAxis.Delta = this.EEChart1.TopAxis.MaxVal - this.EEChart1.TopAxis.MinVal;
					this.EEChart1.LeftAxis.Delta = this.EEChart1.LeftAxis.MaxVal - this.EEChart1.LeftAxis.MinVal;
					this.EEChart1.RightAxis.Delta = this.EEChart1.RightAxis.MaxVal - this.EEChart1.RightAxis.MinVal;

					break;
				case MouseMode.PointerMove:
					this.Cursor = Cursors.SizeAll;
					this.txtPlotType.Text = "PointerMove";
					break;
				default:
					// Any mode other than ZoomBox or PointerMove is normalized to Default,
					// including m_active_mode itself.
					this.m_active_mode = MouseMode.Default;
					this.Cursor = System.Windows.Forms.Cursors.Default;
					this.txtPlotType.Text = "Default";
					break;
			}
		}
		protected void ResetToggleChecks()
		{
			// Only buttons whose Tag converts to a positive integer are unchecked; buttons with a
			// Tag of 0 or null keep their state.
			foreach (object tsitem in this.MainToolStrip.Items)
			{
				if (tsitem is ToolStripButton)
				{
					ToolStripButton tsItem = (ToolStripButton)tsitem;
					if (Convert.ToInt32(tsItem.Tag) > 0)
					{
						tsItem.Checked = false;
					}
				}
			}
		}
		protected void btnSelectObj_Click(object sender, EventArgs e)
		{
			this.ResetToggleChecks();
			// The button's integer Tag is cast to a MouseMode. Plain buttons also become checked,
			// while drop-down buttons only switch the mode.
			if (sender is ToolStripButton)
			{
				ToolStripButton tsItem = (ToolStripButton)sender;
				tsItem.Checked = true;
				MouseMode mode = (MouseMode)Convert.ToInt32(tsItem.Tag);
				this.ChangeMouseModeState(mode);
			}
			if (sender is ToolStripDropDownButton)
			{
				MouseMode mode = (MouseMode)Convert.ToInt32(((ToolStripDropDownButton)sender).Tag);
				this.ChangeMouseModeState(mode);
			}
		}
		#endregion

		/// <summary>
		/// update the current group idx
		/// </summary>
		/// <param name="idx"></param>
		public void UpdateCurStation(int idx)
		{
			// GroupIdx is zero-based and is displayed one-based. UpdateCurPage below shows its
			// index unchanged.
			this.GroupIdx = idx;
			this.txtCurStation.Text = (idx + 1).ToString();
		}
		/// <summary>
		/// update the current page index
		/// </summary>
		/// <param name="idx"></param>
		public void UpdateCurPage(int idx)
		{
			this.txtCurPage.Text = idx.ToString();
		}
		/// <summary>
		/// These handlers do nothing here; derived forms can override them.
		/// </summary>
		public virtual void btnPreviousSeries_Click(object sender, EventArgs e)
		{
		}
		public virtual void btnNextSeries_Click(object sender, EventArgs e)
		{
		}
		public virtual void btnPreviousStation_Click(object sender, EventArgs e)
		{
		}
		public virtual void btnNextStation_Click(object sender, EventArgs e)
		{
		}
		public virtual void btnSaveAllLayout_Click(object sender, EventArgs e)
		{
		}
		public virtual void btnApplyStyle_Click(object sender, EventArgs e)
		{
			// Yes copies this chart's layout into the shared default; No resets the shared default
			// to the base layout, series included, and restores the chart from it; Cancel only
			// repaints the legend.
			DialogResult dlg = MessageBox.Show("Do you want to use the last range settings as the default to apply for this station?",
					"EEMS_EVRALIX", MessageBoxButtons.YesNoCancel);
			if (dlg == DialogResult.Yes)
			{
				this.Cursor = Cursors.WaitCursor;
				// The shared default receives one empty EFDCSeries per series on this chart, so
				// the list lengths match before Set_Properties copies from EFDC_Chart.
				TS_General.ChartTS.Series = new List<EFDCSeries>();
				foreach (EFDCSeries ss in this.EEChart1.Series)
				{
					TS_General.ChartTS.Series.Add(new EFDCSeries());
				}
				TS_General.ChartTS.IsSettingLoaded = true;
				TS_General.ChartTS.Set_Properties(this.EFDC_Chart, true, false, false, true);
				this.Cursor = Cursors.Default;
			}
			if (dlg == DialogResult.No)
			{
				// The list is sized from the base layout's series, the shared default is loaded
				// from the base layout, and the chart is then restored from that default.
				TS_General.ChartTS.Series = new List<EFDCSeries>();
				foreach (EFDCSeries ss in TS_General.BaseChartLayout.Series)
				{
					TS_General.ChartTS.Series.Add(new EFDCSeries());
				}
				TS_General.ChartTS.IsSettingLoaded = true;
				TS_General.ChartTS.Set_Properties(TS_General.BaseChartLayout, true, false, false, true);
				this.EFDC_Chart.Set_Properties(TS_General.ChartTS, false, false, false, true);
				this.EFDC_Chart.Invalidate();
			}
			this.picLegend.Invalidate();
		}
		public virtual void btnZoomExtents_Click(object sender, EventArgs e)
		{
			// Switching on AutoScale, AutoMajor and AutoMinor on all four axes undoes earlier
			// wheel or box zooms. UpdateAxis then recomputes the axes before the repaint.
			this.EEChart1.RightAxis.AutoScale = true;
			this.EEChart1.RightAxis.AutoMajor = true;
			this.EEChart1.RightAxis.AutoMinor = true;
			this.EEChart1.LeftAxis.AutoScale = true;
			this.EEChart1.LeftAxis.AutoMajor = true;
			this.EEChart1.LeftAxis.AutoMinor = true;
			this.EEChart1.TopAxis.AutoScale = true;
			this.EEChart1.TopAxis.AutoMajor = true;
			this.EEChart1.TopAxis.AutoMinor = true;
			this.EEChart1.BottomAxis.AutoScale = true;
			this.EEChart1.BottomAxis.AutoMajor = true;
			this.EEChart1.BottomAxis.AutoMinor = true;
			if (Type == ChartType.TimeSeries)
			{
				TrackLogs.InsertCode(27007);
			}
			else if (Type == ChartType.VerticalProfile)
			{
				TrackLogs.InsertCode(31007);
			}
			else if (Type == ChartType.LongitudinalProfile)
			{
				TrackLogs.InsertCode(35007);
			}
			this.UpdateAxis(false, false);
			this.EEChart1.Invalidate();
			this.picLegend.Invalidate();
		}

        /// <summary>
        /// Each visible series gets its own ChartAxis, created on first need, and its properties
        /// and values are copied from the chart axis on the same side. Hidden series and other dock
        /// styles are left unchanged.
        /// </summary>
        public void UpdateSeriesAxis()
		{
			if (this.EEChart1.Series == null)
			{
				return;
			}
			foreach (EFDCSeries s in this.EEChart1.Series)
			{
				if (s.Visible == true)
				{
					if (s.YDockType == DockStyle.Right)
					{
						if (s.YAxis == null)
						{
							s.YAxis = new ChartAxis(this.EEChart1, DockStyle.Right, this.EEChart1.RightAxis.Visible);
						}
						s.YAxis.SetProperties(this.EEChart1.RightAxis,true,false,false);
						s.YAxis.SetValues(this.EEChart1.RightAxis);
					}
					if (s.YDockType == DockStyle.Left)
					{
						if (s.YAxis == null)
						{
							s.YAxis = new ChartAxis(this.EEChart1, DockStyle.Left, this.EEChart1.LeftAxis.Visible);
						}
						s.YAxis.SetProperties(this.EEChart1.LeftAxis, true, false, false);
						s.YAxis.SetValues(this.EEChart1.LeftAxis);
					}

					if (s.XDockType == DockStyle.Top)
					{
						if (s.XAxis == null)
						{
							s.XAxis = new ChartAxis(this.EEChart1, DockStyle.Top, this.EEChart1.TopAxis.Visible);
						}
						s.XAxis.SetProperties(this.EEChart1.TopAxis, true, false, false);
						s.XAxis.SetValues(this.EEChart1.TopAxis);
					}
					if (s.XDockType == DockStyle.Bottom)
					{
						if (s.XAxis == null)
						{
							s.XAxis = new ChartAxis(this.EEChart1, DockStyle.Bottom, this.EEChart1.BottomAxis.Visible);
						}
						s.XAxis.SetProperties(this.EEChart1.BottomAxis, true, false, false);
						s.XAxis.SetValues(this.EEChart1.BottomAxis);
					}
				}
			}
		}
		/// <summary>
		/// Unlike series, profiles are pointed at the chart's own axis objects rather than copies,
		/// so later changes to the chart axes reach them directly.
		/// </summary>
		public void UpdateProfileAxis(EFDCChart chart)
		{
			if (chart.Profiles == null)
			{
				return;
			}
			EFDC_Layer myLayer = null;
			foreach (ChartProfile s in chart.Profiles)
			{
				myLayer = s.ViewLayer as EFDC_Layer;
				
				// Profiles whose ViewLayer is not a visible EFDC_Layer keep their current axes.
				if (myLayer == null || myLayer.IsVisible == false) { continue; }

				if (s.YDockType == DockStyle.Right)
				{

					s.YAxis = chart.RightAxis;
				}
				if (s.YDockType == DockStyle.Left)
				{
					s.YAxis = chart.LeftAxis;
				}

				if (s.XDockType == DockStyle.Top)
				{
					s.XAxis = chart.TopAxis;
				}
				if (s.XDockType == DockStyle.Bottom)
				{
					s.XAxis = chart.BottomAxis;
				}
			}
		}
	}
}
