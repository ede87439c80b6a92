/*
 * Keyboard shortcuts and picture export for the 2D map view. Windows Forms calls ProcessCmdKey
 * before KeyDown, so exact key combinations matched there (arrows, Shift+arrows, the Delete
 * combinations and Ctrl+B) are dealt with first, and frmView2DBC_KeyDown handles everything else:
 * time stepping, panning, dialogs and editing of the active polygon in m_lstPoly. Both handlers
 * move the same state: the viewer through PanExtent, the grid cell through MoveCell, and the
 * current time through timeControl. ExportBitmap and ExportAVI both open frmAVIExport and grab the
 * glControl region it returns through TakeScreenshot. ExportAVI also moves timeControl.Index step
 * by step, so every frame it writes shows a different model time, while AutoExport grabs the whole
 * control with no dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using OpenTK;
using OpenTK.Graphics.OpenGL;


using EVRALIX.EFDC;
using System.Threading;


namespace EVRALIX.EE
{
    public partial class frmView2D : System.Windows.Forms.Form
    {
        #region Control event handlers

        /// <summary>
        /// Keyboard shortcuts for the map view. Keys are ignored unless this form is the active MDI
        /// child (or has no MDI parent), and while objectProperties has focus. Arrow and Delete keys
        /// handled in ProcessCmdKey return true there, so they do not reach this handler.
        /// </summary>
        private void frmView2DBC_KeyDown(object sender, KeyEventArgs e)
        {
            // Added 1/3/2014 for zoom to make sure view is in focus

            if (this.MdiParent != null && this.MdiParent.ActiveMdiChild != this)
            {
                return;
            }
            // Keys typed into objectProperties must not also move the cell, pan or step time.
            if (objectProperties.IsFocused)
            {
                return;
            }

            Point3D p1, p2;
            Point p;
            int width = m_viewer.Viewport.Width;
            int height = m_viewer.Viewport.Height;
            
            // KeyCode holds the key without modifiers, so each case checks Control, Alt or Shift
            // itself; Ctrl+Shift+PageUp, for example, matches the Control branch first.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        // Measurement OnKeyDown
                        if (m_startdraw && m_active_mode == MouseMode.Measurement)
                        {
                            EndMeasurement(null);
                        }	
                        break;
                    }
                case Keys.H:
                    {
                        if (e.Control)
                            ShowHideHabitatLayerOptions();
                        break;
                    }
                case Keys.T:
                    {
                        if (!e.Control && e.Alt)
                        {
                            // Alt+T, but not Ctrl+Alt+T, switches the grid's triangular cells;
                            // every layer is redrawn because its geometry comes from the grid.
                            m_model.Grid.ChangeTriangularCells();
                            foreach (Layer layer in m_layers)
                                layer.ReDraw();
                            glControl.Invalidate();
                        }
                        break;
                    }

                //support shortcut keys
                case Keys.F2:
                    {
                        // The two code strings are passed to the shortcut report as they stand.
                        frmReport.ShowShortcutKeys(this.m_parent, "00713", "00015");
                        break;
                    }
                case Keys.F5:
                    {
                        // With no times loaded, this returns early, which also skips the
                        // onActiveMode forwarding at the end.
                        if (timeControl.TimeArray.Times == null)
                            return;
                        glControl.Invalidate();
                        break;
                    }
                case Keys.F7:
                    {
                        // The Julian flag lives on the shared TimeArray. With global time the
                        // refresh goes through frmMain; if UseGlobal is set but the parent is not
                        // a frmMain, the flag changes but nothing is refreshed.
                        timeControl.TimeArray.IsJulian = !timeControl.TimeArray.IsJulian;
                        if (timeControl.UseGlobal)
                        {
                            if (this.m_parent is frmMain)
                                (this.m_parent as frmMain).ToggleJulianDates();
                        }
                        else
                        {
                            ToggleJulianDates();
                        }
                        break;
                    }
                case Keys.F4:
                    {
                        // Border None is treated as the hidden state, so F4 passes true to restore
                        // the sizable border, time bar and status strip, or false to hide all
                        // three.
                        ChangeFormStyle(base.FormBorderStyle == FormBorderStyle.None);
                        break;
                    }
                case Keys.Oemplus:
                    {
                        // Ctrl+= and Ctrl+- call the four-argument PanExtent with the same
                        // fractions but opposite signs, so one undoes the other.
                        if (e.Control)
                            PanExtent(0.2f, 0.2f, -0.2f, -0.2f);
                        break;
                    }
                case Keys.OemMinus:
                    {
                        if (e.Control)
                            PanExtent(-0.2f, -0.2f, 0.2f, 0.2f);
                        break;
                    }

                // KeyDown still handles arrows here, but ProcessCmdKey consumes plain and Shift
                // arrows; Alt+Left and Alt+Right are the only ones it passes on.
                case Keys.Left:
                    {
                        if (e.Shift)
                        {
                            // The pan step is 20% of the viewport, turned into world units: two
                            // screen points 0.2*width apart are passed through RotatePoint and
                            // ScreenToWorld, and their world difference is the pan. With width
                            // 1000 the second point is at x=800, so the view moves by the world
                            // length of 200 pixels along the rotated screen axis.
                            p = new Point(width, height);
                            m_viewer.RotatePoint(ref p);
                            p1 = m_viewer.ScreenToWorld(p, 0, true);
                            p = new Point((int)(width + m_viewer.Viewport.Width * -0.2), height);
                            m_viewer.RotatePoint(ref p);
                            p2 = m_viewer.ScreenToWorld(p, 0, true);
                            PanExtent(p2.X - p1.X, p2.Y - p1.Y);
                        }
                        else if (e.Alt)
                        {
                            // Alt passes 999 cells instead of 1 to MoveCell.
                            MoveCell(-999, 0);
                        }
                        else
                        {
                            MoveCell(-1, 0);
                        }
                        e.Handled = true;
                        break;
                    }
                case Keys.Right:
                    {
                        if (e.Shift)
                        {

                            p = new Point(width, height);
                            m_viewer.RotatePoint(ref p);
                            p1 = m_viewer.ScreenToWorld(p, 0, true);
                            p = new Point((int)(width + m_viewer.Viewport.Width * 0.2), height);
                            m_viewer.RotatePoint(ref p);
                            p2 = m_viewer.ScreenToWorld(p, 0, true);
                            PanExtent(p2.X - p1.X, p2.Y - p1.Y);
                        }
                        else if (e.Alt)
                        {
                            MoveCell(999, 0);
                        }
                        else
                        {
                            MoveCell(1, 0);
                        }
                        e.Handled = true;
                        break;
                    }
                case Keys.Up:
                    {
                        // This case compares Modifiers for Shift alone; the other arrow cases test
                        // the Shift flag, which is also true when other modifiers are held.
                        if (e.Modifiers == Keys.Shift)
                        {
                            p = new Point(width, height);
                            m_viewer.RotatePoint(ref p);
                            p1 = m_viewer.ScreenToWorld(p, 0, true);
                            p = new Point(width, (int)(height + m_viewer.Viewport.Height * 0.2));
                            m_viewer.RotatePoint(ref p);
                            p2 = m_viewer.ScreenToWorld(p, 0, true);
                            PanExtent(p2.X - p1.X, p2.Y - p1.Y);
                        }
                        else
                        {
                            MoveCell(0, 1);
                        }
                        e.Handled = true;
                        break;
                    }
                case Keys.Down:
                    {
                        if (e.Shift)
                        {
                            p = new Point(width, height);
                            m_viewer.RotatePoint(ref p);
                            p1 = m_viewer.ScreenToWorld(p, 0, true);
                            p = new Point(width, (int)(height + m_viewer.Viewport.Height * -0.2));
                            m_viewer.RotatePoint(ref p);
                            p2 = m_viewer.ScreenToWorld(p, 0, true);
                            PanExtent(p2.X - p1.X, p2.Y - p1.Y);
                        }
                        else
                        {
                            MoveCell(0, -1);
                        }
                        e.Handled = true;
                        break;
                    }
                case Keys.Home:
                    {
                        // Home is the only time key that also reports the new index, selected
                        // layer and selection count to frmMain when global time is used.
                        timeControl.GoFirst();
                        SetTime(timeControl.Value);
                        if (timeControl.UseGlobal && m_parent is frmMain)
                            ((frmMain)m_parent).ControlsIC(timeControl.Index, layerControl.SelectedLayer, m_selection.Objects.Count);
                        break;
                    }
                case Keys.End:
                    {
                        timeControl.GoLast();
                        SetTime(timeControl.Value);
                        break;
                    }
                case Keys.PageUp:
                    {
                        // Control is tested before Shift, so the step sizes are 100, 10 or 1 time
                        // steps, backwards here and forwards on PageDown. SetTime then applies
                        // whatever value timeControl settled on.
                        if (e.Control)
                            timeControl.Go(-100);
                        else if (e.Shift)
                            timeControl.Go(-10);
                        else
                            timeControl.Go(-1);
                        SetTime(timeControl.Value);
                        break;
                    }
                case Keys.PageDown:
                    {
                        if (e.Control)
                            timeControl.Go(100);
                        else if (e.Shift)
                            timeControl.Go(10);
                        else
                            timeControl.Go(1);
                        SetTime(timeControl.Value);
                        break;
                    }

                case Keys.L:
                    {
                        // Layout | Open Layout
                        if (e.Alt)
                        {
                            ShowLayoutSettings("EEVF", true);
                        }
                        break;
                    }
                case Keys.K:
                    {
                        // Layout | Save Layout
                        if (e.Alt)
                        {
                            // Save (Alt+K) sets the working folder to the model's work path before
                            // the dialog opens; Open (Alt+L) does not.
                            FolderSettings.SetWorkingFolder(m_model.WorkPath);

                            ShowLayoutSettings("EEVF", false);

                        }
                        break;
                    }
                case Keys.S:
                    {
                        if (e.Control)
                            ChangeMouseModeState(MouseMode.Select);
                        break;
                    }
                case Keys.M:
                    {
                        if (e.Control)
                            StartMeasurement();
                        break;
                    }
                case Keys.V:
                    {
                        if (e.Control)
                            ViewPoint();
                        break;
                    }
                case Keys.G:
                    {
                        if (e.Control)
                            EditMapGridProperty();
                        break;
                    }
                case Keys.I:
                    {
                        if (e.Control)
                            lblInfo.Visible = !lblInfo.Visible;
                        break;
                    }
                case Keys.Z:
                    {
                        if (e.Alt)
                            UpdateScaleBarValue();
                        break;
                    }
                case Keys.E:
                    {
                        // Ctrl+E resets to the full extent; Alt+E opens the still-image export.
                        if (e.Control) ViewFullExtent();
                        else if (e.Alt) ExportBitmap();
                        break;
                    }
                case Keys.C:
                    {
                        // C closes the active polygon by appending a copy of its first point,
                        // unless the last point already lies within m_viewer.Eps of the first.
                        // Points[0] is read, so the active polygon must hold at least one point.
                        // C, D and O do not check modifiers.
                        if (m_polyindex > -1 && !m_lstPoly[m_polyindex].Points[0].NearPoint(m_lstPoly[m_polyindex].Points[m_lstPoly[m_polyindex].PointCount - 1], m_viewer.Eps))
                        {
                            m_lstPoly[m_polyindex].Add(m_lstPoly[m_polyindex].Points[0]);
                            glControl.Invalidate();
                        }
                        break;
                    }
                case Keys.D:
                    {
                        // D removes the vertex at m_pointindex from the active polygon; both
                        // indices must be set (above -1).
                        if (m_pointindex > -1 && m_polyindex > -1)
                        {
                            m_lstPoly[m_polyindex].RemoveAt(m_pointindex);
                            glControl.Invalidate();
                        }
                        break;
                    }
                case Keys.O:
                    {
                        // O reverses C: when first and last points are within Eps, the closing
                        // point is removed.
                        if (m_polyindex > -1 && m_lstPoly[m_polyindex].Points[0].NearPoint(m_lstPoly[m_polyindex].Points[m_lstPoly[m_polyindex].PointCount - 1], m_viewer.Eps))
                        {
                            m_lstPoly[m_polyindex].RemoveAt(m_lstPoly[m_polyindex].PointCount - 1);
                            glControl.Invalidate();
                        }
                        break;
                    }
                case Keys.Delete:
                    {
                        if (m_polyindex > -1)
                        {
                            m_lstPoly.RemoveAt(m_polyindex);
                            glControl.Invalidate();
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            // Every key that reaches this point is forwarded to onActiveMode subscribers, whether
            // or not it was handled above.
            if (onActiveMode != null)
                onActiveMode(this, e);
        }

        public void ToggleJulianDates()
        {
            // The legend is rebuilt with the time text in its current format, then TimeArray is
            // pushed back into timeControl and ChangeTimeOptions runs with null arguments before
            // the time bar repaints.
            m_legend.Refresh(m_model, m_layers, timeControl.ToString(), m_viewer);
            m_legend.Invalidate();
            timeControl.UpdateTimeArray(timeControl.TimeArray);
            ChangeTimeOptions(null, null);
            timeControl.Invalidate();
        }

        /// <summary>
        /// Ctrl+H either edits an existing habitat layer or builds a new one from a selected
        /// EE_Surface; any other EFDC_Layer type does nothing.
        /// </summary>
        private void ShowHideHabitatLayerOptions()
        {
            // A selected layer that is not an EFDC_Layer counts as no layer, like nothing selected.
            EVRALIX.EFDC_Layer structure = layerControl.SelectedLayer as EVRALIX.EFDC_Layer;
            if (structure == null)
            {
                MessageBox.Show("No layer is selected, please select one.", "No layer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if ((structure as EVRALIX.EFDC.HabitatLayer) != null)
            {
                // On OK the layer reloads its data and redraws; on cancel nothing changes.
                if ((structure as EVRALIX.EFDC.HabitatLayer).ShowOptions())
                {
                    (structure as EVRALIX.EFDC.HabitatLayer).GetData();
                    (structure as EVRALIX.EFDC.HabitatLayer).ReDraw();
                    glControl.Invalidate();
                }
            }
            else if (structure is EVRALIX.EFDC.EE_Surface)
            {
                // The new habitat layer takes the surface's ID and wraps the surface itself. If
                // the options dialog is cancelled, it is never added to m_layers.
                EVRALIX.EFDC.HabitatLayer hLayer = new EVRALIX.EFDC.HabitatLayer(structure.ID, structure);
                if (hLayer.ShowOptions())
                {
                    hLayer.GetData();
                    hLayer.IsSelectable = true;
                    hLayer.IsVisible = true;
                    hLayer.IsUserChanged = true;
                    // The new layer is wired to the same extent and visibility handlers as other
                    // layers before it is added.
                    hLayer.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);
                    hLayer.OnToggleVisibility += new EventHandler<EventArgs>(Layer_OnToggleVisibility);
                    m_layers.AddLayer(hLayer, true, true);
                    // The selection is cleared and then set to the new layer, so it ends up
                    // selected in layerControl.
                    layerControl.SelectedLayer = null;
                    layerControl.SelectedLayer = hLayer;
                    glControl.Invalidate();
                }
            }
        }

        public void ShowLayoutSettings(string filter, bool loadSettings)
        {
            // The dialog opens through BeginInvoke, so it appears after the current handler
            // returns and this method does not wait for it. The tracking code (25001 load, 25002
            // save) is written right away, whatever the user then does in the dialog.
            frmSaveLoadSettings dlgSaveLoad = new frmSaveLoadSettings(this, filter, loadSettings);
            SetControlCenter(dlgSaveLoad);
            this.BeginInvoke(new Action(delegate()
            {
                dlgSaveLoad.ShowDialog(this);
            }));
            if(loadSettings)
                TrackLogs.InsertCode(25001, "");
            else
                TrackLogs.InsertCode(25002, "");
        }

        public bool LoadLayoutSettings(string filter)
        {
            // Unlike ShowLayoutSettings this blocks and reports whether the user confirmed with
            // OK.
            frmSaveLoadSettings dlgSaveLoad = new frmSaveLoadSettings(this, filter, true);
            SetControlCenter(dlgSaveLoad);
            return dlgSaveLoad.ShowDialog(this) == DialogResult.OK;
        }

        private void frmView2D_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// keyData includes modifier bits, so each case matches one exact combination;
        /// Ctrl+Shift+Up, for example, matches none and goes to base.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (objectProperties.IsFocused)
            {
                // Returning false without calling base lets the focused property grid get the key
                // untouched.
                return false;
            }

            Point3D p1, p2;
            Point p;
            int width = m_viewer.Viewport.Width;
            int height = m_viewer.Viewport.Height;

            switch (keyData)
            {
                case Keys.Up | Keys.Shift:
                    {
                        p = new Point(width, height);
                        m_viewer.RotatePoint(ref p);
                        p1 = m_viewer.ScreenToWorld(p, 0, true);
                        // Screen y grows downward, so with height 600 the second point is at
                        // y=480, above the first; the world difference of the two points gives the
                        // pan.
                        p = new Point(width, (int)(height + m_viewer.Viewport.Height * -0.2));
                        m_viewer.RotatePoint(ref p);
                        p2 = m_viewer.ScreenToWorld(p, 0, true);
                        PanExtent(p2.X - p1.X, p2.Y - p1.Y);
                        return true;
                    }
                case Keys.Down | Keys.Shift:
                    {
                        p = new Point(width, height);
                        m_viewer.RotatePoint(ref p);
                        p1 = m_viewer.ScreenToWorld(p, 0, true);
                        p = new Point(width, (int)(height + m_viewer.Viewport.Height * 0.2));
                        m_viewer.RotatePoint(ref p);
                        p2 = m_viewer.ScreenToWorld(p, 0, true);
                        PanExtent(p2.X - p1.X, p2.Y - p1.Y);
                        return true;
                    }
                case Keys.Left | Keys.Shift:
                    {
                        p = new Point(width, height);
                        m_viewer.RotatePoint(ref p);
                        p1 = m_viewer.ScreenToWorld(p, 0, true);
                        p = new Point((int)(width + m_viewer.Viewport.Width * -0.2), height);
                        m_viewer.RotatePoint(ref p);
                        p2 = m_viewer.ScreenToWorld(p, 0, true);
                        PanExtent(p2.X - p1.X, p2.Y - p1.Y);
                        return true;
                    }
                case Keys.Right | Keys.Shift:
                    {
                        p = new Point(width, height);
                        m_viewer.RotatePoint(ref p);
                        p1 = m_viewer.ScreenToWorld(p, 0, true);
                        p = new Point((int)(width + m_viewer.Viewport.Width * 0.2), height);
                        m_viewer.RotatePoint(ref p);
                        p2 = m_viewer.ScreenToWorld(p, 0, true);
                        PanExtent(p2.X - p1.X, p2.Y - p1.Y);
                        return true;
                    }
                case Keys.Up:
                    {
                        MoveCell(0, 1);
                        return true;
                    }
                case Keys.Down:
                    {
                        MoveCell(0, -1);
                        return true;
                    }
                case Keys.Left:
                    {
                        MoveCell(-1, 0);
                        return true;
                    }
                case Keys.Right:
                    {
                        MoveCell(1, 0);
                        return true;
                    }
                // Alt+Left and Alt+Right break instead of returning true, so after MoveCell the
                // key still goes to base.ProcessCmdKey.
                case Keys.Left | Keys.Alt:
                    {
                        MoveCell(-999, 0);
                        break;
                    }
                case Keys.Right | Keys.Alt:
                    {
                        MoveCell(999, 0);
                        break;
                    }
                case Keys.Delete | Keys.Alt:
                    {
                        // Each ship-track command needs the selected layer to be a ShipTrackLayer,
                        // entry 0 of the selection to be an object, and the layer to be editable.
                        // The key is consumed even when these fail, so it never reaches KeyDown.
                        if (layerControl.SelectedLayer is ShipTrackLayer && m_selection.IsSelectionObject(0))
                        {
                            ShipTrackLayer sl = (ShipTrackLayer)layerControl.SelectedLayer;
                            if (sl.IsEditable)
                            {
                                // Alt+Delete removes the whole ship, Ctrl+Delete one track, Ctrl+B
                                // breaks the track, and plain Delete calls ShipInfoDelete, each on
                                // selection entry 0.
                                ShipInfoDeleteWholeShip(sl, (SelectedObject)m_selection[0]);
                            }
                        }
                        return true;
                    }
                case Keys.B | Keys.Control:
                    {
                        if (layerControl.SelectedLayer is ShipTrackLayer && m_selection.IsSelectionObject(0))
                        {
                            ShipTrackLayer sl = (ShipTrackLayer)layerControl.SelectedLayer;
                            if (sl.IsEditable)
                            {
                                ShipInfoBreakTrack(sl, (SelectedObject)m_selection[0]);
                            }
                        }
                        return true;
                    }
                case Keys.Delete | Keys.Control:
                    {
                        if (layerControl.SelectedLayer is ShipTrackLayer && m_selection.IsSelectionObject(0))
                        {
                            ShipTrackLayer sl = (ShipTrackLayer)layerControl.SelectedLayer;
                            if (sl.IsEditable)
                            {

                                ShipInfoDeleteTrack(sl, (SelectedObject)m_selection[0]);
                            }
                        }
                        return true;
                    }
                case Keys.Delete:
                    {
                        if (layerControl.SelectedLayer is ShipTrackLayer && m_selection.IsSelectionObject(0))
                        {
                            ShipTrackLayer sl = (ShipTrackLayer)layerControl.SelectedLayer;
                            if (sl.IsEditable)
                            {
                                ShipInfoDelete(sl, (SelectedObject)m_selection[0]);
                            }

                        }
                        return true;
                    }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Export Image
        /// <summary>
        /// Event-signature wrappers so menu or toolbar items can start the exports.
        /// </summary>
        public void ExportAVI_Event(object sender, EventArgs e)
        {
            ExportAVI();
        }

        public void ExportBitmap_Event(object sender, EventArgs e)
        {
            ExportBitmap();
        }

        private void ExportBitmap()
        {
            // The false flag and zero times open the dialog for a still image. The using block
            // disposes the dialog, and with it the UpdateFormSize subscription, once the export
            // ends.
            using(frmAVIExport dlg = new frmAVIExport(this, glControl, m_model, timeControl.TimeArray, false, 0d, 0d))
            {
                // The dialog can ask the form to resize so the captured area has a chosen pixel
                // size; see dlg_UpdateFormSize.
                dlg.UpdateFormSize += new EventHandler<Rect>(dlg_UpdateFormSize);
                Utilities.SetControlCenter(this, dlg);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;
                    // The capture waits 250 ms on the UI thread after the dialog closes, then
                    // grabs dlg.Rect from glControl.
                    System.Threading.Thread.Sleep(250);
                    Bitmap map = TakeScreenshot(glControl, dlg.Rect);
                    
                    FileFormats.ImageLib.SaveBitmap(map, dlg.ExportFile);
                    Cursor = Cursors.Default;
                    // Code 8007 is logged only after a confirmed still export.
                    TrackLogs.InsertCode(8007, "");
                }
            }
        }

        /// <summary>
        /// Example: a 800x600 request with a 40-pixel time bar and 22-pixel status strip gives a
        /// form of 816x678. The size is applied only when both values are strictly smaller than the
        /// primary screen's bounds; otherwise the form keeps its size and a message code is shown.
        /// </summary>
        void dlg_UpdateFormSize(object sender, Rect e)
        {
            int lw, lh;
            int lw1, lh1;

            lw = e.Width;
            lh = e.Height;

            lw1 = lw + 16;
            lh1 = lh + timeControl.Height + statusStrip.Height + 16; // 2*8=16, 8: border of window

            if (lw1 < Screen.PrimaryScreen.Bounds.Width
                && lh1 < Screen.PrimaryScreen.Bounds.Height)
            {
                Width = lw1;
                Height = lh1;
            }
            else
            {
                MessageBox.Show("00534");
            }
        }

        public void ExportDEM_Event(object sender, EventArgs e)
        {
            // The DEM dialog does its own work; on OK this only resets the cursor.
            using (EVRALIX.frmGenerateDEM dlg = new EVRALIX.frmGenerateDEM(m_model))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Grabs the whole glControl, border included, into exportfile without a dialog; any
        /// exception is swallowed, so a failed capture or save writes nothing and shows nothing.
        /// </summary>
        public void AutoExport(string exportfile)
        {
            try
            {
                Control control = this.glControl;
                // The client origin in screen coordinates is moved back by the border and caption
                // sizes to reach the control's outer top-left. With Width 1004 and
                // ClientSize.Width 1000 the border is 2; with Height 804 and ClientSize.Height 800
                // the caption is 4-2=2.
                Point p = WinCapture.PointToCurrentScreen(control, Point.Empty);
                int borderSize = (control.Width - control.ClientSize.Width) / 2;
                int captionSize = control.Height - control.ClientSize.Height - borderSize;
                p.Offset(-borderSize, -captionSize);
                Point p1 = new Point(p.X + control.Width, p.Y + control.Height);

                Rect rect = (Rect)new Rectangle(p.X, p.Y, p1.X - p.X, p1.Y - p.Y);


                FileFormats.ImageLib.SaveBitmap(TakeScreenshot(glControl, (Rectangle)rect), exportfile);
            }
            catch (Exception)
            {
            }
        }

        private void ExportAVI()
        {
            EFDC.Model model = (EFDC.Model)m_manager.ActiveModel;
            // Times come from the active model's DateBase and seed the dialog's default range with
            // the first and last values, so at least one time must exist.
            double[] times = timeControl.GetTimes(model.Timing.DateBase);
            double st = times[0];
            double end = times[times.Length - 1];
            
            bool showglobal = timeControl.ShowGlobal;
            
            frmAVIExport dlg = new frmAVIExport(this, glControl, m_model, timeControl.TimeArray, true, st, end);
            Utilities.SetControlCenter(this, dlg);
            // Code 8008 is logged when the dialog opens, before the user confirms or cancels.
            TrackLogs.InsertCode(8008, "");
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The dialog is hidden and pending messages processed, so the next captures happen
                // after it is gone from the screen.
                dlg.Visible = false;
                Application.DoEvents();
                st = dlg.AVI.StartTime;
                end = dlg.AVI.EndTime;
                int index = 0;
                int index2 = times.Length;

                // index becomes the last time at or before the start and index2 the last at or
                // before the end. Example: times {0,1,2,3,4}, start 1.5, end 3 give index 1 and
                // index2 3; frame 1 is taken below and the loop adds frame 2.
                for (int i = 0; i < times.Length; ++i)
                {
                    if (st >= times[i])
                        index = i;
                    if (end >= times[i])
                        index2 = i;
                }

                // Play is turned on and the global time display off for the recording; both are
                // set back to their earlier state on every exit path below.
                timeControl.Play = true;
                timeControl.ShowGlobal = false;
                m_stateFlag = false;

                timeControl.Index = index;
                // The first frame, at the start index, is what AddVideoStream is built from.
                Bitmap map = TakeScreenshot(this.glControl, dlg.Rect);
                AviFile.AviManager aviManager = new AviFile.AviManager(dlg.ExportFile, false);
                AviFile.VideoStream aviStream = aviManager.AddVideoStream(dlg.AVI.AviCompressed, dlg.AVI.FrameRate, map);
                // A null stream ends the export with nothing written through it.
                if (aviStream == null)
                {
                    timeControl.ShowGlobal = showglobal;
                    timeControl.Play = false;
                    map.Dispose();
                    return;
                }

                try
                {
                    Utilities.isEscape = false;
                    // TimeSkip is added each step, so it must be positive for the loop to move
                    // forward. The escape flag is cleared first, and either the prompt or the flag
                    // stops the recording early.
                    for (int i = index + 1; i < index2; i += dlg.AVI.TimeSkip)
                    {
                        if (Utilities.AskToESC("00218")
                            || Utilities.isEscape)
                            break;

                        timeControl.Index = i;
                        map = TakeScreenshot(this.glControl, dlg.Rect);
                        // Each frame is disposed right after it is added, and DoEvents keeps the
                        // form responsive during a long recording.
                        aviStream.AddFrame(map);
                        map.Dispose();
                        Application.DoEvents();
                    }

                    timeControl.Play = false;
                    timeControl.ShowGlobal = showglobal;
                    // Close finishes the AVI file; the catch below also closes it and writes only
                    // the message to the console.
                    aviManager.Close();
                }
                catch (Exception ex)
                {
                    timeControl.ShowGlobal = showglobal;
                    timeControl.Play = false;
                    map.Dispose();
                    aviManager.Close();
                    Console.Write(ex.Message);
                }
            }
        }
        #endregion

        /// <summary>
        /// Public so the F4 shortcut and outside callers share one toggle: true gives a sizable
        /// border with time bar and status strip, false hides all three.
        /// </summary>
        public void ChangeFormStyle(bool show)
        {
            FormBorderStyle = show ? FormBorderStyle.Sizable : FormBorderStyle.None;
            this.timeControl.Visible = show;
            this.statusStrip.Visible = show;
        }
    }
}
