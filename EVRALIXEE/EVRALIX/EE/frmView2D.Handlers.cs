/*
 * Event and command handlers for the 2D map window. They edit vessel track data held in
 * m_model.PropWash (one track point, a split, a whole track or a whole ship), open the editors for
 * wind, atmospheric and ice weighting series, and plot a contour time series for one grid cell.
 * They also manage the cell selection, keep the compass and scale bar overlays in place, and pan
 * or zoom the view. Most edits follow one order: change the model data, rebuild m_selection,
 * redraw the layer or refresh m_layers, then call glControl.Invalidate() so the map repaints.
 * m_model, m_selection, m_layers, m_viewer and glControl are shared by all of these methods.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
	/// <summary>
	/// This class defines a child window for 2D viewer. It is used for the MDI main window.
	/// </summary>
	public partial class frmView2D : System.Windows.Forms.Form
	{
        /// <summary>
        /// Deletes the selected track point and moves the selection to a neighbour. Objects and
        /// Indices hold ship, track and point at positions 0, 1 and 2, so Level must be above 2. If
        /// the track becomes empty, the track itself is removed from the ship.
        /// </summary>
        private void ShipInfoDelete(ShipTrackLayer layer, SelectedObject so)
        {
            if (so.Level > 2)     // Delete Ship Track
            {
                ShipInfo ship = (ShipInfo)so.Objects[0];
                ShipTrack track = (ShipTrack)so.Objects[1];
                ShipTrackPoint point = (ShipTrackPoint)so.Objects[2];
                // The point is removed before the neighbour is chosen, so the indices below refer
                // to the shortened list.
                track.track.Remove(point);
                int index = so.Indices[2];
                // The selection steps back to the previous point. For example, deleting point 3
                // leaves index 2, which is the point that stood just before the deleted one.
                // Deleting point 0 falls to the else branch and selects the new first point.
                if (so.Indices[2] > 0)
                {
                    so.Indices[2]--;
                    index = so.Indices[2];
                    if (Utilities.IsBetween(index, 0, track.track.Count - 1))
                    {
                        so.Objects[2] = track.track[index];
                        point = track.track[index];
                    }
                    else
                    {
                        point = track.track[0];
                        index = 0;
                    }
                }
                else
                {
                    point = track.track.Count > 0 ? track.track[0] : null;
                    index = 0;
                }
                // A point still exists, so the selection is rebuilt for it, keeping the ship and
                // track indices from the old selection.
                if (track.track.Count > 0 && point != null)
                {
                    so = new SelectedObject(ObjectType.ShipTrackPoint, layer, ship, so.Indices[0], track, so.Indices[1], point, index, 0.0, point.x, point.y);
                    m_selection.Clear(false);
                    m_selection.Add(so);
                }
                else
                {
                    // The track has no points left. It is dropped from the ship, and the selection
                    // moves to the first point of the ship's first remaining track, if that track
                    // has any points.
                    ship.Tracks.Remove(track);
                    if (ship.Tracks.Count > 0)
                    {
                        track = ship.Tracks[0];
                        if (track.track.Count > 0)
                        {
                            point = track.track[0];
                            // The selected track is now ship.Tracks[0], so its index is 0.
                            so = new SelectedObject(ObjectType.ShipTrackPoint, layer, ship, so.Indices[0], track, 0, point, 0, 0.0, point.x, point.y);
                            m_selection.Clear(false);
                            m_selection.Add(so);
                        }
                    }
                }
                // Runs on every path through the delete: the layer is redrawn, cell info is
                // refreshed and the view is repainted.
                layer.ReDraw();
                GetCellInfo(true);
                this.glControl.Invalidate();
            }
        }

        /// <summary>
        /// Splits the selected track at the selected point through ship.BreakTrack. It needs a
        /// track at Objects[1] and a ShipTrackPoint at Objects[2]; otherwise nothing happens.
        /// </summary>
        private void ShipInfoBreakTrack(ShipTrackLayer layer, SelectedObject so)
        {
            int pidx = 0;
            ShipTrackPoint pt = null;
            if (so.Level > 1)
            {
                ShipInfo ship = (ShipInfo)so.Objects[0];
                ShipTrack track = (ShipTrack)so.Objects[1];
                if (so.Objects.Count > 2 && so.Objects[2] is ShipTrackPoint)
                {
                    pidx = so.Indices[2];
                    pt = (ShipTrackPoint)so.Objects[2];
                    // Any answer other than Yes, including Cancel or closing the box, aborts
                    // before the track is touched.
                    if (MessageBox.Show(string.Format("The current track...\nName = {2}\nMMSI = {3}\n\nwill be split at this point.", so.Indices[1] + 1, pidx, ship.ToString(), ship.mmsi), "Break Ship Track", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                        return;
                    if (pt != null)
                    {
                        ship.BreakTrack(track, pidx);
                    }
                    this.glControl.Invalidate();
                    // m_layers.UpdateData() is called after the split so the layers pick up the
                    // new track.
                    m_layers.UpdateData();
                    GetCellInfo(true);
                }
            }
        }

        /// <summary>
        /// Deletes the selected track after confirmation. If the ship then has no tracks, the ship
        /// is also removed from PropWash.Ships. The track is also removed from every ShipTrackData
        /// entry in all_ship_tracks that holds it.
        /// </summary>
        private void ShipInfoDeleteTrack(ShipTrackLayer layer, SelectedObject so)
        {
            if (so.Level > 1)     // Delete Ship Track
            {
                ShipInfo ship = (ShipInfo)so.Objects[0];
                ShipTrack track = (ShipTrack)so.Objects[1];
                // The prompt shows the track number 1-based (Indices[1] + 1), while Indices itself
                // is 0-based.
                if (MessageBox.Show(string.Format("Delete Track # {0}\nName = {1}\nMMSI = {2}\n\nAre you sure?", so.Indices[1] + 1, ship.ToString(), ship.mmsi), "Delete Track", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                ship.Tracks.Remove(track);
                // Steps the selected track index back by one when it was above 0, and points
                // Objects[1] at the track now at that index. The whole selection is cleared
                // further down anyway.
                if (so.Indices[1] > 0)
                {
                    so.Indices[1]--;
                    int index = so.Indices[1];
                    if (Utilities.IsBetween(index, 0, ship.Tracks.Count - 1))
                    {
                        so.Objects[1] = ship.Tracks[index];
                    }
                }
                bool delete_ship = false;
                // Finds the ship in the model list by reference and removes it only when its last
                // track is gone. delete_ship records this for the layer decision below.
                for (int h = 0; h < m_model.PropWash.Ships.Count; h++)
                {
                    ShipInfo ship2 = m_model.PropWash.Ships[h];
                    if (ship == ship2 && ship.Tracks.Count < 1)
                    {
                        m_model.PropWash.Ships.RemoveAt(h);
                        delete_ship = true;
                        break;
                    }
                }
                for (int i = 0; i < m_model.PropWash.Data.all_ship_tracks.Count; i++)
                {
                    ShipTrackData std = m_model.PropWash.Data.all_ship_tracks[i];
                    for (int j = 0; j < std.ship_tracks.Count; j++)
                    {
                        ShipTrack st = std.ship_tracks[j];
                        // Entries are matched when their track list is the same object as the
                        // deleted track's list, compared with ==. Only the first match in each
                        // ShipTrackData is removed, because of the break.
                        if (st.track == track.track)
                        {
                            std.ship_tracks.RemoveAt(j);
                            break;
                        }
                    }
                }
                // When ActiveMSSI is nonzero and the ship itself was deleted, the whole layer is
                // removed and the info label hidden. Otherwise the layer is only redrawn.
                if (layer.ActiveMSSI != 0 && delete_ship)
                {
                    m_layers.Remove(layer);
                    this.lblInfo.Visible = false;
                }
                else
                {
                    layer.ReDraw();
                    GetCellInfo(true);
                }
                m_selection.Clear(false);
                this.glControl.Invalidate();
                m_layers.UpdateData();
            }
        }

        /// <summary>
        /// Deletes a whole ship and its track data after confirmation. The so argument is replaced
        /// at once by the first entry of m_selection, so the ship always comes from the current
        /// selection.
        /// </summary>
        private void ShipInfoDeleteWholeShip(ShipTrackLayer layer, SelectedObject so)
        {
            so = m_selection[0] as SelectedObject;
            ShipInfo ship = (ShipInfo)so.Objects[0];
            if (MessageBox.Show("Delete ship # " + ship.name + ", MMSI = " + ship.mmsi.ToString() + " and all tracks assocated with it?", "Delete Ship?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            m_model.PropWash.Ships.Remove(ship);
            int i = 0;
            // The entry is removed from the list while a foreach loop walks it. The break straight
            // after RemoveAt stops the enumerator from advancing, which for a List would throw
            // once the collection has changed.
            foreach (ShipTrackData std in m_model.PropWash.Data.all_ship_tracks)
            {
                if (std.Ship == ship)
                {
                    m_model.PropWash.Data.all_ship_tracks.RemoveAt(i);
                    break;
                }
                i++;
            }
            layer.ReDraw();
            m_selection.Clear(false);
            this.glControl.Invalidate();
            // With a nonzero ActiveMSSI the layer is removed entirely; otherwise it stays, after
            // the ReDraw above.
            if (layer.ActiveMSSI != 0)
            {
                m_layers.Remove(layer);
                GetCellInfo(true);
            }
            m_layers.UpdateData();
        }

        #region Weighting Series Code

        /// <summary>
        /// Acts on the current weighting series according to editMode. New opens the series viewer,
        /// Edit opens the series editor, and Options edits the map labels. The method returns at
        /// once when m_WeightingSeries is null.
        /// </summary>
        private void WeightingSeriesNew(EditOptions editMode)
        {
            // m_auxFlag is reset on every call; only the Edit branch sets it again, through the
            // editor's out parameter.
            m_auxFlag = false;
            if (m_WeightingSeries == null) return;
            // New mode opens the viewer at slot ID (series ID + 1), while Edit mode passes
            // m_WeightingSeries.ID unchanged.
            int ID = m_WeightingSeries.ID + 1;                     //ID's in series are one less than the slots
            if (editMode == EditOptions.New)
            {
                if (m_WeightingSeries.Type == DataSeriesType.Wind)
                {
                    EE_BoundaryDataEdit.ViewBoundaryDataSeriesSingle<WindDataSeries>(m_parent, m_model, m_model.WindModule.WSER, DataSeriesType.Wind, ID, 0);
                }
                else if (m_WeightingSeries.Type == DataSeriesType.Atmospheric)
                {
                    EE_BoundaryDataEdit.ViewBoundaryDataSeriesSingle<AtmosphericDataSeries>(m_parent, m_model, m_model.AtmModule.ASER, DataSeriesType.Atmospheric, ID, 0);
                }
                else if (m_WeightingSeries.Type == DataSeriesType.Ice)
                {
                    EE_BoundaryDataEdit.ViewBoundaryDataSeriesSingle<IceDataSeries>(m_parent, m_model, m_model.IceModule.ISER, DataSeriesType.Ice, ID, 0);
                }
            }
            else if (editMode == EditOptions.Edit)
            {
                if (m_WeightingSeries.Type == DataSeriesType.Wind)
                {
                    // The series list is passed by ref, so the editor may replace WSER, ASER or
                    // ISER on the module.
                    EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle<WindDataSeries>(m_parent, m_model, ref m_model.WindModule.WSER, DataSeriesType.Wind, m_WeightingSeries.ID, out m_auxFlag);
                }
                else if (m_WeightingSeries.Type == DataSeriesType.Atmospheric)
                {
                    EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle<AtmosphericDataSeries>(m_parent, m_model, ref m_model.AtmModule.ASER, DataSeriesType.Atmospheric, m_WeightingSeries.ID, out m_auxFlag);
                }
                else if (m_WeightingSeries.Type == DataSeriesType.Ice)
                {
                    EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle<IceDataSeries>(m_parent, m_model, ref m_model.IceModule.ISER, DataSeriesType.Ice, m_WeightingSeries.ID, out m_auxFlag);
                }
            }
            else if (editMode == EditOptions.Options)
            {
                LabelList labels = null;               
                if (m_WeightingSeries.Type == DataSeriesType.Wind)
                {
                    labels = m_model.WindModule.WindMap.LabelList;
                }
                else if (m_WeightingSeries.Type == DataSeriesType.Atmospheric)
                {
                    labels = m_model.AtmModule.AtmMap.LabelList;
                }
                else if (m_WeightingSeries.Type == DataSeriesType.Ice)
                {
                    labels = m_model.IceModule.IceMap.LabelList;
                }
                // Looks for the label whose ID equals the series ID. label stays null when none
                // matches, and that null is what frmLabelOptions receives.
                TextLabel label = null;
                for (int i = 0; i < labels.Count; i++)
                {
                    if (labels[i].ID == m_WeightingSeries.ID) { label = labels[i]; break; }
                }
                frmLabelOptions lbo = new frmLabelOptions(labels, label, 0);
                Utilities.SetControlCenter(this, lbo);
                if (lbo.ShowDialog(this) == DialogResult.OK)
                {
                    // Only on OK is the dialog's label list written back to the matching module
                    // map, followed by a repaint.
                    labels = lbo.Labels;
                    if (m_WeightingSeries.Type == DataSeriesType.Wind)
                    {
                        m_model.WindModule.WindMap.LabelList = labels; 
                    }
                    else if (m_WeightingSeries.Type == DataSeriesType.Atmospheric)
                    {
                        m_model.AtmModule.AtmMap.LabelList = labels;
                    }
                    else if (m_WeightingSeries.Type == DataSeriesType.Ice)
                    {
                        m_model.IceModule.IceMap.LabelList = labels;
                    }
                    glControl.Invalidate();
                }
            }
        }

        #endregion

        /// <summary>
        /// Turns a time range into indices of m_model.Results.Times. t1_idx becomes the last index
        /// whose time is at most t1, and t2_idx the last index reached before a time above t2. The
        /// range is first clamped to the first and last stored times.
        /// </summary>
        private void GetTimesArray(double t1, double t2, ref int t1_idx, ref int t2_idx)
        {
            if (t1 < m_model.Results.Times[0]) t1 = m_model.Results.Times[0];
            if (t2 > m_model.Results.Times[m_model.Results.Times.Length - 1]) t2 = m_model.Results.Times[m_model.Results.Times.Length - 1];
            // With t1 and t2 both at least Times[0], the loop sets both indices at i = 0. So the
            // caller's starting values are always overwritten.
            if (t2 < m_model.Results.Times[0]) t2 = m_model.Results.Times[0];
            // Example: Times = {0, 1, 2, 3}, t1 = 1.5, t2 = 2.5. Index 0 gives (0, 0), index 1
            // gives (1, 1), and index 2 keeps t1_idx = 1 and sets t2_idx = 2. Time 3 exceeds t2
            // and ends the loop, giving (1, 2).
            for (int i = 0; i < m_model.Results.Times.Length; i++)
            {
                if (m_model.Results.Times[i] <= t1) t1_idx = i;
                if (m_model.Results.Times[i] > t2) break;
                t2_idx = i;
            }
        }

        /// <summary>
        /// Asks for a Julian day range, builds an EE_TSContour for one cell and layer over those
        /// time indices, and shows it in a new frmPlotTS window. The dialog is driven through the
        /// static EE_General.GenOpts fields, which are filled here before frmOptionView is shown.
        /// </summary>
        private void PlotContourTimeSeries(Cell cell, EFDC_Layer layer)
        {
            //Handles for error processing
            if (m_model.Results.Times == null || m_model.Results.Times.Length < 1)
            {
                MessageBox.Show("No times exist!");
                return;
            }

            //Intialize variables for post processing contour post processing
            int t1_idx = 1;
            // These starting index values are always replaced by GetTimesArray.
            int t2_idx = 10;
            string label = string.Format("Grid point: Col. = {0,5}     Row. = {1,5}", cell.Col, cell.Row);
            double t1 = m_model.Results.Times[0];
            double t2 = m_model.Results.Times[m_model.Results.Times.Length - 1];
            EE_General.GenOpts.Caption = label;
            EE_General.GenOpts.nOpts = 2;
            EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.Prompt[0] = "First Julian Day";
            EE_General.GenOpts.Prompt[1] = "Last  Julian Day";
            EE_General.GenOpts.Def[0] = t1.ToString();
            EE_General.GenOpts.Def[1] = t2.ToString();

            //Setup and show multi-input time options
            frmOptionView ov = new frmOptionView(null);
            SetControlCenter(ov);
            if (ov.ShowDialog(this) == DialogResult.OK)
            {
                // A TryParse failure sets the value to 0, which GetTimesArray then clamps up to
                // the first stored time. A dialog result other than OK or Cancel continues with
                // the default full range.
                double.TryParse(EE_General.GenOpts.Def[0], out t1);
                double.TryParse(EE_General.GenOpts.Def[1], out t2);
            }
            else if (ov.DialogResult == DialogResult.Cancel)
            {
                return;
            }

            //Find closest time indexes for selected times
            GetTimesArray(t1, t2, ref t1_idx, ref t2_idx);

            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            EE_TSContour contours = new EE_TSContour(t1_idx, t2_idx, cell, layer, m_model);

            // Returning here restores the default cursor.
            if (contours.RetValues == null || contours.RetValues.Count == 0)
            { this.Cursor = System.Windows.Forms.Cursors.Default; return; }

            frmPlotTS tsp = new frmPlotTS(MdiParent, m_model);
            if (MdiParent is frmMain) tsp.OnToggleJulianDates += (MdiParent as frmMain).OnToggleJulianDates;
            tsp.ShowbtnCountour(true);
            EFDCChart curr_chart = tsp.EFDC_Chart;
            if (MdiParent is frmMain) curr_chart.PrePaint += (MdiParent as frmMain).DrawWaterMark;

            //Format the X-axis
            curr_chart.BottomAxis.Title.Text = EnumHelper.GetEnumDescription(timeControl.TimeArray.IsJulian ? DateTimeLabel.Scientific : DateTimeLabel.Julian);

            EFDCSeries series = new EFDCSeries(curr_chart);

            series.XAxis = new ChartAxis(curr_chart, DockStyle.Bottom, true, " ", new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            // The series gets just two points, the start time at 0 and the end time at
            // contours.ElevMax. They span the axes, while the contour data itself comes from
            // series.Contour.
            series.Add((float)m_model.Results.Times[t1_idx], 0);
            series.Add((float)m_model.Results.Times[t2_idx], contours.ElevMax);
            series.YAxis = new ChartAxis(curr_chart, DockStyle.Left, true, " ", new Units[] { new UnitLengthMeter(), new UnitLengthFoot() });
            // The Y axis uses the water elevation parameter's model and display units, whatever
            // parameter the layer shows.
            series.YAxis.ModelUnits = m_model.Parameters[EFDC.Parameters.WaterElevation].ModelUnits;
            series.YAxis.DisplayUnits = m_model.Parameters[EFDC.Parameters.WaterElevation].DisplayUnits;
            series.Title = layer.Parameter.Desc;
            series.IsShowContour = true;
            series.Contour = contours;
            curr_chart.Add(series);    //Add series to chart
            tsp.MdiParent = this.MdiParent;
            tsp.EFDC_Chart.MainTitle.Text = m_model.Title;            //Add MainTitle for ALL plots in this window
            tsp.EFDC_Chart.SubTitle.Visible = false;
            tsp.EFDC_Chart.Legend.Title.Text = layer.Parameter.Desc;
            tsp.EFDC_Chart.Legend.SubTitle.Text = string.Format("Grid point: Col. = {0,5}     Row. = {1,5}", cell.Col, cell.Row);
            tsp.UpdateAxis(true, false);
            // The wait cursor is reset before the plot window is shown.
            this.Cursor = System.Windows.Forms.Cursors.Default;
            if (diag != null) diag.Text = "Plot window terminated";

            Utilities.SetControlCenter(this, tsp);
            tsp.Show();
        }

        /// <summary>
        /// Displays the Selected Cell grid/table.
        /// </summary>
        /// <param name="visible">true/false -- enables/disables table visibility.</param>
        public void ShowSelectedCells(bool visible)
        {
            // The grid is rebound to the current model and selection on every call, including
            // calls that hide it.
            this.selectedCells.Visible = visible;
            this.selectedCells.BindGrid(m_model, m_selection);
        }

        /// <summary>
        /// Retreives Selected Cells from selction structure.
        /// </summary>
        /// <returns>List<Cell></returns>
        public List<Cell> SelectedCells()
        {
            List<Cell> cellsSlctd = new List<Cell>();
            // The result is whatever m_selection.AsGridCells() returns; the new empty list is
            // discarded.
            return cellsSlctd = m_selection.AsGridCells();
        }

        /// <summary>
        /// Replaces the whole selection with the clicked cell. Senders that are not a Cell are
        /// ignored.
        /// </summary>
        private void OnCellSelect(object sender, EventArgs e)
        {
            if (sender is Cell)
            {
                Cell cell = (Cell)sender;
                m_selection.Clear(false);
                m_selection.Add(sender);
                // Clears the grid's other selection flags before marking this cell, so only one
                // cell is flagged.
                cell.Grid.ClearSelection();
                cell.IsSelected = true;
                this.glControl.Invalidate();
            }
        }

        private void OnBedCoreShow(object sender, EventArgs e)
        {
            // sender as BedCore gives null for any other sender, and that null is passed to the
            // dialog.
            frmSedBedCores bedCores = new frmSedBedCores(sender as BedCore);
            SetControlCenter(bedCores);
            bedCores.ShowDialog(this);
        }

        /// <summary>
        /// Shows the window control dialog modally. The OnApply subscription updates the overlays
        /// each time Apply is used, and ApplyControlPanel runs once more when the dialog closes
        /// with OK.
        /// </summary>
        public void ManageControls()
        {
            frmWinCtrl wc = new frmWinCtrl(glControl);

            wc.OnApply += ControlPanel_OnApply;        //Subscribe to an event so window updates when a change occurs
            SetControlCenter(wc);
            if (wc.ShowDialog(this) != DialogResult.OK) return;

            ApplyControlPanel();
        }

        /// <summary>
        /// Updates only the overlays that exist and are visible, then pulls each back inside the
        /// map. It records track-log code 12002 on every call.
        /// </summary>
        private void ApplyControlPanel()
        {
            if (m_compass != null && m_compass.Visible == true)
            {
                m_compass.UpdateCompass(m_compass.ClientRectangle);
                CtrlPanelOptnsUpdateCompassANDScaleBar(m_compass);
            }
            if (m_scalebar != null && m_scalebar.Visible == true)
            {
                m_scalebar.UpdateScale();
                CtrlPanelOptnsUpdateCompassANDScaleBar(m_scalebar);
            }
            TrackLogs.InsertCode(12002, "");
        }

        private void ControlPanel_OnApply(object sender, EventArgs e)
        {
            ApplyControlPanel();
        }

        /// <summary>
        /// Moves an overlay that has left the map area back inside it. For example, with
        /// glControl.Right = 800 and a 100 px wide control whose Right is 850, Left becomes 690.
        /// With glControl.Bottom = 600, a 22 px status strip and a 50 px high control, Top becomes
        /// 518.
        /// </summary>
        private void CtrlPanelOptnsUpdateCompassANDScaleBar(Control ctrl)
        {
            if (ctrl == null) return;
            // Keeps the control inside the map view with a 10 px margin, and above the bottom bar
            // whose height is statusStrip.Height.
            if (ctrl.Top < 0) ctrl.Top = 10;
            if (ctrl.Left < 0) ctrl.Left = 10;
            if (ctrl.Right > glControl.Right) ctrl.Left = glControl.Right - ctrl.Width - 10;
            if (ctrl.Bottom > glControl.Bottom - statusStrip.Height) ctrl.Top = glControl.Bottom - statusStrip.Height - ctrl.Height - 10;
        }

        #region Navigation Functions
        /// <summary>
        /// Moves the view corners by fractions of the current extent. pix2map times Scale cancels
        /// out, so dx = px1 * (max_x - min_x). For example, with an extent 1000 wide, px1 = 0.1
        /// moves Min.X by 100. It does nothing unless GL is loaded and this window is the active
        /// MDI child.
        /// </summary>
        private void PanExtent(float px1, float py1, float px2, float py2)
        {
            if (!m_GlLoaded) return;
            if (MdiParent.ActiveMdiChild != this) return;
            // The bounds change is wrapped between SaveView(true) and SaveView(false), as in the
            // other navigation methods.
            SaveView(true);
            double min_x = m_viewer.Bounds.Min.X;
            double min_y = m_viewer.Bounds.Min.Y;
            double max_x = m_viewer.Bounds.Max.X;
            double max_y = m_viewer.Bounds.Max.Y;
            double pix2mapx = ((max_x - min_x) / m_viewer.Scale.X);
            double pix2mapy = ((max_y - min_y) / m_viewer.Scale.Y);
            double dx = px1 * pix2mapx * m_viewer.Scale.X;
            double dy = py1 * pix2mapy * m_viewer.Scale.Y;
            m_viewer.Bounds.Min.Assign(min_x + dx, min_y + dy, -1);
            dx = px2 * pix2mapx * m_viewer.Scale.X;
            dy = py2 * pix2mapy * m_viewer.Scale.Y;
            m_viewer.Bounds.Max.Assign(max_x + dx, max_y + dy, -1);
            // SetView runs before AutoScaleView and UpdateView, so they work from the new bounds
            // and the client rectangle.
            m_viewer.SetView(glControl.ClientRectangle);
            AutoScaleView(null);
            UpdateView(true);
            this.glControl.Invalidate();
            if (m_scalebar != null) m_scalebar.UpdateScale();
            SaveView(false);
        }
        /// <summary>
        /// Shifts the whole view by a fixed offset in map units, with the same guards and refresh
        /// order as the fractional overload.
        /// </summary>
        private void PanExtent(double dMapX, double dMapY)
        {
            if (!m_GlLoaded) return;
            if (MdiParent.ActiveMdiChild != this) return;
            SaveView(true);
            m_viewer.Bounds.Offset(dMapX, dMapY, -1);
            m_viewer.SetView(glControl.ClientRectangle);
            AutoScaleView(null);
            UpdateView(true);
            this.glControl.Invalidate();
            if (m_scalebar != null) m_scalebar.UpdateScale();
            SaveView(false);
        }

        /// <summary>
        /// Zooms to the union of all layer bounds. The first layer's bounds reset the stored
        /// m_layers.Bounds before the rest are merged in; with no layers, the previous bounds are
        /// used as they stand.
        /// </summary>
        public void ViewFullExtent()
        {
            for (int i = 0; i < m_layers.Count; i++)
            {
                if (i == 0) m_layers.Bounds.Assign((m_layers[i] as Layer).Bounds);
                m_layers.Bounds.Check((m_layers[i] as Layer).Bounds);
            }
            ViewExtent(m_layers.Bounds);
            if (m_compass != null && m_compass.Visible == true)
            {
                this.glControl.Update();
                this.glControl.Invalidate();
            }
            if (m_scalebar != null && m_scalebar.Visible == true)
            {
                // The scale bar is set back to a fixed 180 by 40 size before its scale is
                // recomputed.
                m_scalebar.Width = 180;
                m_scalebar.Height = 40;
                m_scalebar.UpdateScale();
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Shows the given bounds with a 5% margin on every side. For example, X from 0 to 1000
        /// becomes -50 to 1050. Unlike PanExtent, it does not check m_GlLoaded or the active MDI
        /// child.
        /// </summary>
        public void ViewExtent(Bounds bounds)
        {
            double expand  = 0.05;
            double dX = expand * bounds.SizeX;
            double dY = expand * bounds.SizeY;
            double min_x = bounds.Min.X;
            double min_y = bounds.Min.Y;
            double max_x = bounds.Max.X;
            double max_y = bounds.Max.Y;
            SaveView(true);
            m_viewer.Bounds.Min.Assign(min_x - dX, min_y - dY, -1);
            m_viewer.Bounds.Max.Assign(max_x + dX, max_y + dY, -1);
            SaveView(false);
            AutoScaleView(null);
            // glControl_Resize is called directly to recompute the viewport for the new bounds.
            glControl_Resize(null, null);
        }
        #endregion
    }
}
