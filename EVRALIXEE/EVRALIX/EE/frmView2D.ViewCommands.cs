/*
 * Command handlers for the 2D map form. They set the view extent from a layer event, export a
 * volume-weighted average time series of the selected cells to CSV, refresh a layer when its
 * visibility toggles, save and restore views, and rescale layer colour ranges to the visible box.
 * They also switch mouse modes, toggle the layer panel, apply view settings and open an
 * all-timestep statistics report. View changes go through m_viewer, are applied to glControl's
 * client rectangle, and end with glControl.Invalidate() to repaint. Shared state includes m_model
 * (times, depths, base date), m_layers, m_selection and the drawing fields that
 * ChangeMouseModeState resets.
 */
namespace EVRALIX.EE
{
    using EVRALIX.EFDC;
    using OpenTK;
    using OpenTK.Graphics.OpenGL;
    using OpenTK.Input;

    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Security.Policy;
    using System.Windows.Forms;
    using System.IO.Compression;

    using Formatting = Newtonsoft.Json.Formatting;
    using JsonConvert = Newtonsoft.Json.JsonConvert;
    using Utilx = EVRALIX.Utilities;

    public partial class frmView2D : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set new view extent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Layer_ViewExtent(object sender, EventArgs e)
        {
            // The sender is cast directly, so a sender that is not a Bounds throws
            // InvalidCastException.
            Bounds bnds = (Bounds)sender;
            ViewExtent(bnds);
        }

        /// <summary>
        /// Button event for avg TS file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ExtractAvgTS(object sender, EventArgs e)
        {
            // Set only after the writer loop ends; it gates the "File Saved" message.
            bool chkfiles = false;
            int cnt = 0;

            try
            {
                List<Cell> cells0 = new List<Cell>();
                // When m_selectObject is set, cells0 stays empty, so the warning below fires and
                // nothing is exported.
                if (!m_selectObject)
                { cells0 = SelectedCells(); }

                if (cells0.Count == 0)
                {
                    MessageBox.Show("Must select the layer and cell(s) before performing this option!", "Average", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
                dlg.Title = "Choose Output Filename";
                dlg.Filter = "Data file" + " (*.csv)|*.csv";
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder();

                // Because of the short-circuit &&, the save dialog is shown only for an EE_Surface
                // layer; for any other layer the method ends without output.
                if (SelectedLayer is EE_Surface && dlg.ShowDialog(this) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    EE_Surface lyr = (EE_Surface)SelectedLayer;

                    if (lyr.Times == null)
                    {
                        // Times are loaded from the model on first use and cached on the layer.
                        lyr.Times = m_model.GetTimes(lyr.Parameter.ID, false);
                    }

                    // nTimes is passed by ref into GetDataTS, which may change it; the value it
                    // returns sets how many depth steps are requested below.
                    int nTimes = (lyr.Times == null) ? 0 : lyr.Times.Length;
                    if (lyr.Times == null)
                    { return; }

                    // The result is indexed [cell][time][component]; only component 0 is averaged
                    // below.
                    float[][][] arrs = EFDC.EFDC_Layers.GetDataTS(cells0, m_model, lyr.Parameter.ID, lyr.Times, 0, ref nTimes, lyr.LayerOption, lyr.Level, lyr,
                        lyr.ClassOption, lyr.StationId, lyr.BlockTimeId, lyr.ToxicOption, lyr.WQOption, lyr.DOCutoff, lyr.TimeOption, lyr.TimeLen, diag);

                    int[] indexCell = new int[cells0.Count];
                    cnt = 0;
                    foreach (Cell cell in cells0)
                    {
                        // Cell IDs are converted to zero-based indices for the depth lookup, e.g.
                        // ID 15 becomes index 14.
                        indexCell[cnt] = cell.ID - 1;
                        cnt++;
                    }
                    // arrHs[t][c] is the water depth at step t for the c-th selected cell, read
                    // from time index 0 for nTimes steps.
                    float[][] arrHs = m_model.Results.GetTSWaterDepth(0, nTimes, indexCell);

                    if (arrs != null && arrHs != null)
                    {
                        using (StreamWriter stream = new StreamWriter(dlg.FileName))
                        {
                            string ext = Path.GetExtension(dlg.FileName);
                            stream.WriteLine("Date & Time:" + "," + DateTime.Now);
                            stream.WriteLine("Starting Date:" + "," + m_model.Timing.DateBase.ToString(StringConstants.FormatDateTime));
                            // The header rows carry the run time, the model base date, the two
                            // format strings and the step count with the layer name, ahead of one
                            // "time,value" row per step.
                            stream.WriteLine("Time" + "," + Settings.TimeFormat + "," + lyr.Format);

                            stream.WriteLine("Number of Timesteps:" + "," + lyr.Times.Length + "," + lyr.Name);

                            // The escape flag is reset before the loop; a cancel breaks out, but
                            // chkfiles is still set afterwards, so the rows written so far are
                            // kept and the saved message still appears.
                            Utilx.isEscape = false;
                            for (int t = 0; t < lyr.Times.Length; t++)
                            {
                                if (Utilx.AskToESC("Calculating Avg. TS file.") || Utilx.isEscape) { break; }
                                // A row is written only when every selected cell has a series and
                                // depths exist for this step; otherwise the step is skipped.
                                if ((cells0.Count == arrs.Length) && (t < arrHs.Length))
                                {
                                    // Each cell is weighted by area times depth (its water
                                    // volume). hsum holds one cell's weight and is reassigned, not
                                    // summed. Cells with NaN values are left out of both sums.
                                    // Example: areas 100 and 200, depths 2 and 1, values 10 and 20
                                    // give weights 200 and 200, so (2000 + 4000) / 400 = 15.
                                    double areaT = 0d, tsum = 0d, hsum =0d;
                                    cnt = 0;

                                    for (int c = 0; c < arrs.Length; c++)
                                    {
                                        hsum = cells0[c].Area * arrHs[t][c];
                                        if (!float.IsNaN(arrs[c][t][0]))
                                        {
                                            tsum += arrs[c][t][0] * hsum;
                                            cnt += 1;
                                            areaT += hsum;
                                        }
                                    }
                                    // If every counted cell has zero area or depth, 0/0 makes the
                                    // result NaN.
                                    if (cnt > 0)
                                    { tsum /= areaT; }
                                    // When no cell had a value, tsum is still 0 and is replaced by
                                    // NaN, so an empty step is not reported as zero.
                                    if (tsum == 0d && cnt == 0)
                                    { tsum = double.NaN; }
                                    // The composite format applies Settings.TimeFormat to the time
                                    // and the layer's own format to the average.
                                    stream.WriteLine("{0:" + Settings.TimeFormat + "},{1:" + lyr.Format + "}",
                                        lyr.Times[t], tsum);
                                }
                            }
                            chkfiles = true;
                        }
                        if (chkfiles)
                        { MessageBox.Show("File Saved to" + " " + Path.GetDirectoryName(dlg.FileName)); }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a file write error, is only reported in a message box;
                // rows already written stay in the file, which the using block closes.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unified layer add event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Layer_OnToggleVisibility(object sender, EventArgs e)
        {
            if (sender is EFDC_Layer)
            {
                // The current time is converted to days since the model base date before the layer
                // is updated.
                double t = timeControl.Value.Subtract(m_model.Timing.DateBase).TotalDays;
                EFDC_Layer lyr = (EFDC_Layer)sender;
                // Senders that are not an EFDC_Layer are ignored.
                UpdateTime_Layer(lyr, t, false);
            }
        }

        public void ViewPrevious()
        {
            // SaveView clears m_mousewheel. While it is set, RestoreView gets false instead of
            // true and restores the other saved view held by m_viewer.
            RestoreView(!m_mousewheel);
        }

        public void SaveView(bool previous = true)
        {
            // Clearing the flag makes the next ViewPrevious pass true to RestoreView.
            m_mousewheel = false;
            m_viewer.SaveView(previous);
        }

        public void RestoreView(bool previous = true)
        {
            m_viewer.RestoreView(previous);
            // After the saved view is restored, it is applied to the control rectangle before
            // colour ranges are rescaled to the new box and the control is repainted.
            m_viewer.SetView(glControl.ClientRectangle);
            AutoScaleView();
            UpdateView(true);
            glControl.Invalidate();

            // The scale bar may not exist, so it is updated only when present.
            if (m_scalebar != null)
            {
                m_scalebar.UpdateScale();
            }
        }

        //  Scale Legend to new window based on EE_Surface View Extents
        public void AutoScaleView(EE_Surface lyr = null)
        {
            // Colour ranges are fitted to the world bounds currently visible.
            Bounds box = m_viewer.ViewBox();
            double xMin = box.Min.X, yMin = box.Min.Y, xMax = box.Max.X, yMax = box.Max.Y;

            // With a layer given, only that layer is re-ranged.
            if (lyr != null)
            {
                lyr.SetViewColorRange(xMin, yMin, xMax, yMax);
                return;
            }

            // With no layer given, each EE_Surface and LPTLayer in m_layers is re-ranged; other
            // layer types are left as they are.
            for (int i = 0; i < m_layers.Count; i++)
            {
                if (m_layers[i] is EE_Surface)
                {
                    ((EE_Surface)m_layers[i]).SetViewColorRange(xMin, yMin, xMax, yMax);
                }

                if (m_layers[i] is LPTLayer)
                {
                    ((LPTLayer)m_layers[i]).SetViewColorRange(xMin, yMin, xMax, yMax);
                }
            }
        }

        public void ChangeMouseModeState(MouseMode mode)
        {
            // Any mode change discards the polyline in progress and the current draw, polyline and
            // point indices; -1 marks no selection.
            m_poly.Clear();

            m_active_mode = mode;
            m_draw = EVRALIX.DrawMode.None;

            m_startdraw = false;
            m_polyindex = -1;
            m_pointindex = -1;

            pnlInput.Visible = false;
            // Whether the selected layer is editable is checked again on every mode change.
            m_editing_mode = IsLayerEditable();

            switch (m_active_mode)
            {
                case MouseMode.ZoomIn:
                    this.Cursor = Cursors.Cross;
                    statusLabel.Text = "Zoom In";
                    break;
                case MouseMode.ZoomDrag:
                    this.Cursor = Cursors.SizeAll;
                    statusLabel.Text = "Pan";
                    break;
                case MouseMode.RenderLine:
                    this.Cursor = Cursors.Cross;
                    m_poly.Type = PolylineType.Open;
                    statusLabel.Text = "Open Polyline";
                    break;
                case MouseMode.RenderLine_Closed:
                    this.Cursor = Cursors.Cross;
                    m_poly.Type = PolylineType.Closed;
                    statusLabel.Text = "Closed Polygon";
                    break;
                case MouseMode.RenderLineDrag:
                    this.Cursor = Cursors.NoMove2D;
                    statusLabel.Text = "Move Polyline";
                    break;
                case MouseMode.Measure:
                    this.Cursor = Cursors.Cross;
                    statusLabel.Text = "Measure Distance";
                    break;
                case MouseMode.LayerChange:
                    this.Cursor = Cursors.No;
                    statusLabel.Text = "Select EE_Surface";
                    break;
                case MouseMode.LayerChange_Popup:
                    this.Cursor = Cursors.No;
                    statusLabel.Text = "Layer options";
                    break;
                case MouseMode.Dummy:
                    this.Cursor = Cursors.Cross;
                    statusLabel.Text = "This is a title placemarker for future version of software.";
                    break;
                case MouseMode.GeoSLocation:
                    // The cursor and status text change only when ShowRiverMiles returns false.
                    if (!ShowRiverMiles())
                    {
                        this.Cursor = Cursors.Hand;
                        statusLabel.Text = "Input River Mile";
                    }
                    break;
                case MouseMode.Standard:
                    this.Cursor = Cursors.Default;
                    statusLabel.Text = "Select Points/Time Series";
                    break;
                case MouseMode.StandardClick:
                    this.Cursor = Cursors.Default;
                    statusLabel.Text = "Select Points/Time Series";
                    break;
                case MouseMode.StandardDrag:
                    this.Cursor = Cursors.Default;
                    statusLabel.Text = "Select Points/Time Series";
                    break;
                case MouseMode.StandardSelect:
                    this.Cursor = Cursors.Default;
                    statusLabel.Text = "Select Points/Time Series";
                    break;
                case MouseMode.DefinePolyline:
                    this.Cursor = Cursors.Hand;
                    statusLabel.Text = "Create Polyline";
                    break;
                case MouseMode.EluminatePolyline:
                    this.Cursor = Cursors.Cross;
                    statusLabel.Text = "Eleminate Polygon Vertex";
                    break;
                case MouseMode.InsertPolyline:
                    this.Cursor = Cursors.Cross;
                    statusLabel.Text = "Insert Polygon Vertex";
                    break;
                case MouseMode.MovePolyline:
                    this.Cursor = Cursors.Cross;
                    statusLabel.Text = "Move Polyline Point";
                    break;
                case MouseMode.MovePoint:
                    this.Cursor = Cursors.Cross;
                    statusLabel.Text = "Move Point";
                    break;
                case MouseMode.OpenSelect:
                    // Status text is set only at the first time step, and only when there is a
                    // selection; with no selection it is left unchanged.
                    if (timeControl.Index == 0)
                    {
                        if (m_selection.Count == 1)
                        {
                            statusLabel.Text = "Edit Cell Properties";
                        }
                        else if (m_selection.Count > 1)
                        {
                            statusLabel.Text = "Edit Properties of Selected Cells";
                        }
                    }

                    // The cell editor opens whenever the layer is editable, whatever the time
                    // step.
                    if (m_editing_mode)
                    {
                        EditCellProperties(m_selection);
                    }

                    this.Cursor = Cursors.Default;
                    break;
                case MouseMode.RowColSelect:
                    // The input panel, hidden at the start of this method, is shown only in this
                    // mode.
                    pnlInput.Visible = true;
                    this.Cursor = Cursors.Default;
                    statusLabel.Text = "Pick two cells for Rectangle selection";
                    break;
                case MouseMode.CellCoord:
                    this.Cursor = Cursors.Cross;
                    statusLabel.Text = "Get Cell Coordinates";
                    break;
                case MouseMode.CellCoordCopy:
                    this.Cursor = Cursors.No;
                    statusLabel.Text = "Cell Coordinates";
                    break;
                default:
                    // Any unlisted mode falls back to Standard, so m_active_mode never keeps an
                    // unhandled value.
                    m_active_mode = MouseMode.Standard;
                    this.Cursor = Cursors.Default;
                    statusLabel.Text = "Select Points/Time Series";
                    break;
            }
        }

        /// <summary>
        /// Toggle layer control on/off
        /// </summary>
        public bool ToggleLayerControl()
        {
            // The panel's data is refreshed before it is shown or hidden, then the panel is kept
            // on screen and its new visibility returned.
            layerControl.RefreshData();
            layerControl.Visible = !layerControl.Visible;
            KeepInView(layerControl);
            return layerControl.Visible;
        }

        private void ViewSettings_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only a right click opens the settings dialog.
            if (e.Button == MouseButtons.Right)
            {
                EditSetting();
            }
        }

        public void EditSetting()
        {
            // The dialog edits m_viewer and m_legend directly; the steps below run only when it
            // closes with OK.
            frmView2DSettings dlg = new frmView2DSettings(m_viewer, m_legend);
            SetControlCenter(dlg);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // update (new) layer angles
                m_background.Angle = m_viewer.Angle;
                m_background.UpdateView();

                // reset values
                foreach (Layer lyr in m_layers)
                {
                    lyr.ReDraw();
                }

                m_viewer.SetView(glControl.ClientRectangle);
                // The compass may not exist, so it is updated only when present.
                if (m_compass != null)
                {
                    m_compass.UpdateCompass(m_compass.ClientRectangle);
                }

                if (m_background != null && m_background.IsVisible)
                {
                    // A viewer scale other than 1:1 means column-row mode. The background image is
                    // hidden there and the user is told why.
                    if (m_viewer.Scale.X != 1 || m_viewer.Scale.Y != 1)
                    {
                        MessageBox.Show("Background image is not supported in column-row mode.");
                        m_background.IsVisible = false;
                    }
                }
                m_scalebar.UpdateScale();
                glControl.Invalidate();
            }
        }

        /// <summary>
        /// Statistics for all time steps
        /// </summary>
        public void GeneralStatistics()
        {
            // Only EFDC layers produce statistics; any other selection gets the message at the
            // end.
            if (layerControl.SelectedLayer is EFDC_Layer)
            {
                EFDC_Layer lyr = (EFDC_Layer)layerControl.SelectedLayer;

                if (lyr == null)
                {
                    MessageBox.Show("You must select the layer from the Layer control box to characterize and a cell to use in the calculation!", "Layer Status", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Cursor = Cursors.WaitCursor;
                DateTime d = timeControl.Value;
                // The current time is taken in days since the base date and rounded to 6 decimals,
                // about 0.09 s, before the time index is looked up.
                double dValue = Math.Round(d.Subtract(m_model.Timing.DateBase).TotalDays, 6);
                int tindex;
                // Only the out index is used; the returned times are discarded.
                m_model.GetTimes(lyr.Parameter.ID, dValue, out tindex);

                // The report is written to a file and opened in frmReport under this form's MDI
                // parent; the wait cursor is cleared before the report window is shown.
                string filename = EFDC.Report.GeneralStatistics(m_model, m_selection, tindex, dValue, lyr, true);
                frmReport report = new frmReport("Layer Statistics for All Timesteps", filename);
                report.MdiParent = this.MdiParent;
                Cursor = Cursors.Default;
                report.Show();
                return;
            }
            MessageBox.Show("This option is only for surface layers.");
        }
    }
}
