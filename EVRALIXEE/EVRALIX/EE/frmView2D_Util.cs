/*
 * Helper members of the 2D view form: a status-bar readout of the offset between two mouse points,
 * capture of the OpenGL view with its overlay controls composited into one bitmap,
 * layer-visibility switching used while recording AVI frames, and saving and restoring the view
 * layout in INI-style files. GetBitmap relies on CaptureGLBitmap for the base image and then
 * paints screen captures of the legend, scalebar, info label, compass, time frames and colorbars
 * on top. WriteIniFile and ReadIniFile both work through the shared controls and the m_layers and
 * m_frames collections. ReadIniFile finishes with ReDraw and UpdateTitle, so the title follows the
 * restored model times.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using OpenTK;
using OpenTK.Graphics;



namespace EVRALIX.EE
{
    public partial class frmView2D : Form
    {
        /// <summary>
        /// Reports the offset from m_prev to m_current, treating coordinates as meters. In English
        /// units the readout switches to miles above 1609.34 m, otherwise feet; in metric it
        /// switches to km above 100 m. Example: a distance of 2000 in English units shows
        /// 2000/1609.34 ≈ 1.243 mi, and 250 in metric shows 0.25 km.
        /// </summary>
        private void OnMouseMove()
        {
            double dScale = 1.0;
            String sUnit = "m";
            double Distance = m_current.Distance(m_prev);
            double deltaX = m_current.X - m_prev.X;
            double deltaY = m_current.Y - m_prev.Y;
            // Degrees counterclockwise from +X, in the range -180 to 180; two identical points
            // give 0.
            double angle = Math.Atan2(deltaY,deltaX)*180.0/Math.PI;
            if (m_unit == UnitSystem.English)
            {
                if (Distance > 1609.34)
                {
                    sUnit = "mi";
                    dScale = 1.0 / 1609.34;
                }
                else
                {
                    sUnit = "ft";
                    dScale = 1.0 / 0.3048;
                }
            }
            else
            {
                if (Distance > 100.0)
                {
                    sUnit = "km";
                    dScale = 0.001;
                }
            }
            // The values are concatenated as raw doubles, so they appear at full precision.
            statusLabel.Text = "dX:" + (dScale * deltaX) + " dY:" + dScale * deltaY + " angle:" + angle + " distance:" + (dScale * Distance) + " " + sUnit;
        }

        /// <summary>
        /// Forces a synchronous repaint so the buffer read below holds the current frame, then
        /// copies it into a bitmap.
        /// </summary>
        private Bitmap CaptureGLBitmap()
        {
            glControl.Invalidate();
            glControl.Update();
            glControl.Refresh();

            // If this is null, we don't have a valid opengl context, so there is no point
            // in running this code.
            if (OpenTK.Graphics.GraphicsContext.CurrentContext == null)
                throw new OpenTK.Graphics.GraphicsContextMissingException();


            int w = glControl.ClientSize.Width;
            int h = glControl.ClientSize.Height;

            // A Bitmap cannot be created with a zero dimension, so a minimized or collapsed
            // control still yields a 1x1 image.
            if (w < 1) w = 1;
            if (h < 1) h = 1;

            // Read the back buffer pixels and draw them to the bitmap.
            Bitmap bmp = new Bitmap(w, h);
            System.Drawing.Imaging.BitmapData data = null;
            // If locking fails, data stays null and a blank bitmap of the same size is returned
            // instead of an exception.
            try
            { data = bmp.LockBits(glControl.ClientRectangle, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb); }
            catch
            { }
            if (data!=null)
            {

                // GL Bgr with unsigned bytes matches the B,G,R byte order that Format24bppRgb uses
                // in memory, so pixels are copied without conversion.
                OpenTK.Graphics.OpenGL.GL.ReadPixels(0, 0, w, h, OpenTK.Graphics.OpenGL.PixelFormat.Bgr, OpenTK.Graphics.OpenGL.PixelType.UnsignedByte, data.Scan0);
                bmp.UnlockBits(data);
            }

            // OpenGL returns rows bottom-up; Rotate180FlipX is equivalent to a vertical flip,
            // which puts the top row first.
            bmp.RotateFlip(RotateFlipType.Rotate180FlipX);

            return bmp;
        }

        /// <summary>
        /// Works in two modes. Passing null fills a new array with each layer's current visibility
        /// and returns without repainting. Passing an array applies it to the layers in enumeration
        /// order and repaints. A caller can snapshot with null and restore later with the same
        /// array, which must have at least m_layers.Count entries.
        /// </summary>
        public void AVILayerIsVisible(ref bool[] IsVisible)
        {
            int i = 0;
            if (IsVisible == null)
            {
                IsVisible = new bool[m_layers.Count];
                foreach (Layer la in m_layers)
                {
                    IsVisible[i] = la.IsVisible;
                    i++;
                }
                return;
            }
            else
            {
                foreach (Layer la in m_layers)
                {
                    la.IsVisible = IsVisible[i];
                    i++;
                }

            }

            glControl.Invalidate();
            glControl.Update();
            glControl.Refresh();

        }

        /// <summary>
        /// Layers are shown for frames up to and including InitStart and hidden after it. Example:
        /// InitStart = 2 shows them for frames 0, 1 and 2 and hides them from frame 3. Only
        /// categories whose option flag is set are touched. No repaint happens here.
        /// </summary>
        public void AVIInitFrame(int iFrame, AviOptions opts)
        {
            bool show = iFrame < (opts.InitStart + 1);
            foreach (Layer la in m_layers)
            {
                if (la is EFDC.GridLayer && opts.InitShowGrid)
                    la.IsVisible = show; // Grid control

                else if (la is LabelLayer && opts.InitShowLabel)
                    la.IsVisible = show; //Label control

                else if (opts.InitShowBackground)
                    if (la is TileLayer || la.Type == LayerType.GeoImages)
                        la.IsVisible = show; //satellite control
            }
        }

        /// <summary>
        /// Overlays are drawn in this order, so later ones (time frames, then colorbars) cover
        /// earlier ones where they overlap. Each is placed at its own Location.
        /// </summary>
        public virtual Bitmap GetBitmap(bool border = false)
        {
            Bitmap bmp;
            Bitmap gl = CaptureGLBitmap();
            Graphics g = Graphics.FromImage(gl);

            if (m_legend != null && m_legend.Visible)
            {
                Bitmap l = WinCapture.PrintWindow(m_legend.Handle);
                g.DrawImage(l, m_legend.Location);
            }
            if (m_scalebar.Visible)
            {
                Bitmap s = WinCapture.PrintWindow(m_scalebar.Handle);
                g.DrawImage(s, m_scalebar.Location);
            }
            if (lblInfo.Visible)
            {
                Bitmap s = WinCapture.PrintWindow(lblInfo.Handle);
                g.DrawImage(s, lblInfo.Location);
            }
            if (m_compass.Visible)
            {
                Bitmap a = WinCapture.PrintWindow(m_compass.Handle);
                g.DrawImage(a, m_compass.Location);
            }

            foreach (TimeFrame tf in m_frames)
            {
                if (tf.Visible)
                {
                    Bitmap a = WinCapture.PrintWindow(tf.Handle);
                    g.DrawImage(a, tf.Location);
                }
            }
            foreach (Layer la in m_layers)
            {
                if (la.ColorBar != null && la.ColorBar.Visible)
                {
                    Bitmap a = WinCapture.PrintWindow(la.ColorBar.Handle);
                    g.DrawImage(a, la.ColorBar.Location);
                }
            }

            // With a border, the whole window is captured and the composited view is pasted over
            // it. It is centered horizontally and sits at three quarters of the vertical slack.
            // Example: a 1000x800 window and a 960x700 view give the offset (20, 75).
            if (border)
            {
                bmp = WinCapture.PrintWindow(Handle);
                g = Graphics.FromImage(bmp);
                g.DrawImage(gl, new PointF((bmp.Width - gl.Width) / 2, (bmp.Height - gl.Height) * 3 / 4));
            }
            else
                bmp = gl;

            return bmp;
        }


        /// <summary>
        /// type selects what is written: 1 writes the layout (form, legend, compass, scalebar,
        /// info, colorbar, labels, time frames), 2 writes the layer selector and per-layer
        /// settings, and 3 writes both. The time array is written for every type.
        /// </summary>
        public void WriteIniFile(StreamWriter fo, String Section, int type = 3)
        {
            fo.WriteLine("[{0}]", Section);

            if (type == 3 || type == 1)
            {//form, legend, compass, scalebar, time frames
                IniWriter.WriteControl(fo, "Form", this);
                fo.WriteLine("FormWindowState=" + ((int)WindowState));

                IniWriter.WriteControl(fo, "Layers", layerControl);   
            }
            if (type == 3 || type == 2)
            {
                IniWriter.WriteControl(fo, "Selector", layerControl);
                fo.WriteLine("NumLayers=" + m_layers.Count);
            }
            if (type == 3 || type == 1)
            {
                IniWriter.WriteControl(fo, "Legend", m_legend);
                m_legend.WriteIniFile(fo, "Legend");

                IniWriter.WriteControl(fo, "Compass", m_compass);
                IniWriter.WriteControl(fo, "Scalebar", m_scalebar);
                IniWriter.WriteControl(fo, "Info", objectProperties);
                IniWriter.WriteControl(fo, "Colorbar", pnlInput);

                fo.WriteLine("NTimeFrames:" + (m_frames).Count);
                IniWriter.WriteControl(fo, "Labels", lblInfo);

                if (m_viewer != null) 
                    m_viewer.WriteIniFile(fo, Section);
                if (m_selection != null)
                {
                    EFDC.Cell cell = m_selection.AsGridCell();
                    // Writes -1 when the selection is not a grid cell; ReadIniFile treats -1 as no
                    // selection.
                    int ID = cell == null ? -1 : cell.ID;
                    fo.WriteLine("SelectedCell=" + ID);
                }
                if (m_compass != null)
                    m_compass.WriteIniFile(fo, Section + "Compass");
                if (m_scalebar != null)
                    m_scalebar.WriteIniFile(fo, Section + "Scalebar");
     
            }
            if (type == 3 || type == 2)
            {
                // Output each layer's settings
                layerControl.Layers.WriteIniFile(fo, Section);
            }
            if (type == 3 || type == 1)
            {
                for (int i = 0; i < m_frames.Count; i++)
                {
                    // Time frames are numbered from 1 in their section names.
                    m_frames[i].WriteIniFile(fo, Section + String.Format("TimeFrame{0}", i + 1));
                    IniWriter.WriteControl(fo, "", m_frames[i]);

                }
            }
            timeControl.TimeArray.WriteIniFile(fo, String.Format("{0}TimeArray", Section));
        }

        /// <summary>
        /// Restores the view in a fixed order. Viewer state is read before the legend is refreshed,
        /// because the legend refresh takes m_viewer. If any step throws, the rest are skipped, the
        /// cursor is reset and the message is shown, but settings already applied stay in place.
        /// </summary>
        public void ReadIniFile(IniFile fi, String section, bool isLocation = true, bool isShow = true)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                String val = "";
                val = "Form";

                // Start by reading back information about the window itself.
                fi.ReadControl(this, section, val + "Info", isLocation, isShow);
                // Falls back to Normal when the key is absent.
                WindowState = (FormWindowState)(fi.ReadInteger(section, (val + "WindowState"), ((int)FormWindowState.Normal)));

                this.Invalidate();


                val = "Layers";
                fi.ReadControl(layerControl, section, val + "Info", true, true);



                m_viewer.ReadIniFile(fi, section);
                // Reapplies the restored view to the control's current client size.
                m_viewer.SetView(glControl.ClientRectangle);

                // Read back everything about the legend
                val = "Legend";
                fi.ReadControl(m_legend, section, val + "Info", true, true);
                m_legend.ReadIniFile(fi, section, val);


                if (m_legend.Visible)
                {
                    m_legend.Refresh(m_model, m_layers, timeControl.ToString(), m_viewer);
                    m_legend.Invalidate();
                }

                // Finally, read in...

                // The Compass
                val = "Compass";
                fi.ReadControl(m_compass, section, val + "Info", true, true);
                m_compass.ReadIniFile(fi, section + "Compass" + val, "");
                if (m_compass.Visible)
                    m_compass.Invalidate();

                // The Scalebar
                val = "Scalebar";
                fi.ReadControl(m_scalebar, section, val + "Info", true, true);
                m_scalebar.ReadIniFile(fi, section + "Scalebar" + val, "");
                if (m_scalebar.Visible)
                    m_scalebar.Invalidate();

                ReadTimeFrames(fi, section);

                //The Info
                val = "Info";
                fi.ReadControl(objectProperties, section, val + "Info", true, true);
                if (objectProperties.Visible)
                    objectProperties.Invalidate();

                //The colorbar
                val = "Colorbar";
                fi.ReadControl(pnlInput, section, val + "Info", true, true);
                if (pnlInput.Visible)
                    pnlInput.Invalidate();

                val = "Labels";
                fi.ReadControl(lblInfo, section, val + "Info", true, true);

                // And now the selected column...
                if (lblInfo.Visible)
                {
                    // The selected cell is restored only when the info label is visible. The
                    // stored ID is one-based, so ID 5 selects Cells[4].
                    int ID = fi.ReadInteger(section, "SelectedCell", -1);

                    if (ID != -1)
                    {
                        m_selection.Clear(false);
                        EFDC.Cell c = m_model.Grid.Cells[ID - 1];
                        m_selection.Add(c);
                        GetCellInfo(true);
                        lblInfo.Invalidate();
                    }
                    else
                        lblInfo.Visible = false;
                }


                timeControl.TimeArray.ReadIniFile(fi, String.Format("{0}TimeArray", section), "");

                // Redraws once after all settings are applied, then rebuilds the title from the
                // model times.
                ReDraw();

                UpdateTitle();

                Cursor = Cursors.Default;
            }
            catch (Exception e)
            {
                Cursor = Cursors.Default;
                MessageBox.Show("Error:" + e.Message);
            }
        }



        /// <summary>
        /// Sets the time control's base date, then builds the title in one of three forms. It shows
        /// only the run ID when there are no result times. In Julian mode it shows the first and
        /// last times as day numbers with one decimal. Otherwise it converts those times, counted
        /// in days from DateBase, into dates.
        /// </summary>
        private void UpdateTitle()
        {
            timeControl.BaseDate = m_model.Timing.DateBase;
            if (m_model.Results.Times == null || m_model.Results.Times.Length < 1)
                m_Name = String.Format("EVRALIX EFDC Explorer View2D (Run ID: {0})", m_model.RunID);
            else if (timeControl.TimeArray.IsJulian)
                m_Name = String.Format("EVRALIX EFDC Explorer View2D (Run ID: {0} : {1:f1} to {2:f1})", m_model.RunID, m_model.Results.Times[0], m_model.Results.Times[m_model.Results.Times.Length - 1]);
            else
                m_Name = String.Format("EVRALIX EFDC Explorer View2D (Run ID: {0} : {1:G} to {2:G})", m_model.RunID, m_model.Timing.DateBase.AddDays(m_model.Results.Times[0]), m_model.Timing.DateBase.AddDays(m_model.Results.Times[m_model.Results.Times.Length - 1]));
            this.Text = m_Name;
        }


    }
}
