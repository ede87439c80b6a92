/*
 * Handles mouse input for a 2D OpenGL view shown as an MDI child form. Every handler ignores
 * events while another MDI child is active. MouseDown flattens the press point to world
 * coordinates and starts the action of the active mouse mode, or a temporary pan or zoom when the
 * right button is pressed with Shift or Alt. MouseMove pans, drags a ship track point, drags
 * selected 3D objects, or updates the cursor and the coordinate readout. MouseUp finishes
 * rubberband zooms and drawings and resets the temporary state. The shared fields m_prev,
 * m_current, m_draw, m_temp_mode, m_view_changed, m_startdraw and m_poly carry state from press
 * through move to release, and MouseWheel zooms about the cursor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace EVRALIX.EE
{
	public partial class frmView2D : Form
	{
		#region MOUSE Event Handlers

		void glControl_MouseDown(object sender, MouseEventArgs e)
		{
			//do nothing if not active
			if (this.MdiParent != null && this.MdiParent.ActiveMdiChild != this)
			{
				return;
			}
			Select(); //preselect view
			glControl.MakeCurrent();

			Point p = e.Location;
			if (!m_GlLoaded) return;
			// RotatePoint adjusts p in place, so the world points used for picking and panning
			// come from the rotated point, while m_prevdraw and m_currentdraw come from the
			// unrotated e.Location.
			m_viewer.RotatePoint(ref p);

			//World coordinates
			Point3D temp = m_viewer.ScreenToWorld(e.Location);
			m_viewer.WorldToScreen(temp);
			// Z is set to zero so later comparisons and drawings work in the XY plane only.
			temp.Z = 0;
			m_prevdraw.Assign(temp);
			m_currentdraw.Assign(temp);
			Point3D prev = m_viewer.ScreenToWorld(p);
			prev.Z = 0;
			m_prev.Assign(prev);
			m_last.Assign(prev);
			m_current.Assign(prev);
			// Raw screen location kept as the baseline for the incremental object-drag deltas
			// computed in MouseMove.
			m_lastLoc = e.Location;
			//
			if (m_selectObject == false && e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				switch (this.m_active_mode)
				{
					case MouseMode.ZoomIn:
						// The current view is saved before the rubberband zoom or pan alters the
						// bounds.
						SaveView();
						m_draw = DrawMode.Rubberband;
						m_view_changed = true;
						break;
					case MouseMode.Pan:
						SaveView();
						m_view_changed = true;
						break;
					case MouseMode.Select:
						// Equality means Ctrl must be the only modifier held; Ctrl+click copies
						// the cell value at the point instead of selecting.
						if (Control.ModifierKeys == (Keys.Control))
						{
							m_selection.Clear(false);
							CopyCellValue(prev);
							break;
						}
						if (SelectObjectAtPoint(prev, p, 0) == false)
						{
							m_selection.Clear();
						}
						break;
					case MouseMode.Normal:
					case MouseMode.ObjectDrag:
					case MouseMode.Object:
						// Modifiers are tested bitwise in the order Shift, Ctrl, Alt, so
						// Ctrl+Shift takes the Shift branch; each branch passes a different third
						// argument to SelectObjectAtPoint, and Shift also passes the last selected
						// item.
						if ((Control.ModifierKeys & Keys.Shift) != 0)
							SelectObjectAtPoint(prev, p, 2, m_selection.Last);
						else if ((Control.ModifierKeys & Keys.Control) != 0)
							SelectObjectAtPoint(prev, p, 1);
						else if ((Control.ModifierKeys & Keys.Alt) != 0)
							SelectObjectAtPoint(prev, p, -1);
						else if (SelectObjectAtPoint(prev, p, 0))
						{
							if (m_active_mode == MouseMode.ObjectDrag)
								ChangeMouseModeState(MouseMode.ObjectDrag);
						}
						else
						{
							m_selection.Clear();
						}
						break;
					case MouseMode.AidTool:
					case MouseMode.CutInputLayer:
						m_draw = DrawMode.Line;
						break;
					case MouseMode.BridgeDVT:
						m_draw = DrawMode.Rubberband;
						break;
					case MouseMode.Polyline:
					case MouseMode.Polygon:
						// Polyline mode clears the selection on each click, while Polygon keeps
						// it.
						if (m_active_mode == MouseMode.Polyline)
							m_selection.Clear(false);
							
						// A new open polyline is created only on the first click; while
						// m_startdraw stays true, each further click appends a vertex to the same
						// m_poly.
						if (m_startdraw == false)
						{
							m_poly = new Polyline3D(EVRALIX.PolylineType.Open);
							m_poly.ShowMarkers = true;
							m_startdraw = true;
						}
						m_draw = DrawMode.Polyline;
						m_poly.Add(prev);
						this.glControl.Invalidate();
						break;
					case MouseMode.Polygon2:
						if (m_startdraw == false)
						{
							m_poly = new Polyline3D(EVRALIX.PolylineType.Closed);
							m_poly.ShowMarkers = true;
							m_startdraw = true;
						}
						m_draw = DrawMode.PolygonClosed;
						m_poly.Add(prev);
						this.glControl.Invalidate();
						break;
					case MouseMode.Measure:
						m_draw = DrawMode.MeasureLine;
						break;
					case MouseMode.RiverMiles:
						ShowRiverMiles(prev);
						break;
					case MouseMode.Connector:
						// Only a ConnectionLayer being edited gets connectors: a north-south and
						// an east-west connector are added at the click, then the mode drops back
						// to Normal, so one pair is placed per activation.
						object editingLayer = layerControl.EditingLayer;
						if (editingLayer != null && editingLayer is EFDC.ConnectionLayer)
						{
							(editingLayer as EFDC.ConnectionLayer).AddConnectorNS(prev);
							(editingLayer as EFDC.ConnectionLayer).AddConnectorEW(prev);
							(editingLayer as EFDC.ConnectionLayer).ReDraw();
							this.glControl.Invalidate();
							m_active_mode = MouseMode.Normal;
						}

						break;

					default:
						m_poly.Clear();
						glControl.Invalidate();
						break;
				}
			}
			else if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				// A right press cancels the object-select state before any other right-button
				// action.
				if (m_selectObject == true)
				{
					m_selection.Clear(false);
					m_selectObject = false;
					this.glControl.Invalidate();
				}
				// Shift or Alt alone with the right button starts a temporary pan or rubberband
				// zoom held in m_temp_mode, which MouseUp resets to Normal.
				if (Control.ModifierKeys == (Keys.Shift))
				{
					SaveView();
					m_temp_mode = MouseMode.Pan;
					this.Cursor = Cursors.SizeAll;
					m_view_changed = true;
				}
				else if (Control.ModifierKeys == (Keys.Alt))
				{
					SaveView();
					m_temp_mode = MouseMode.ZoomIn;
					this.Cursor = Cursors.Cross;
					m_view_changed = true;
					m_draw = DrawMode.Rubberband;
				}
				else
				{
					switch (this.m_active_mode)
					{
						case MouseMode.Normal:
						case MouseMode.Object:
						case MouseMode.AidTool:
						case MouseMode.BridgeDVT:
						case MouseMode.Polyline:
						case MouseMode.Measure:
							// In Polyline mode the context menu opens only when something is
							// selected.
							if (m_active_mode == MouseMode.Polyline)
							{
								if (m_selection.Count > 0)
								{
									//polygon selection context
									HandleContextMenu(prev, e.Location);
								}
							}
							else
							{
								HandleContextMenu(prev, e.Location);
							}
							break;
						case MouseMode.Select:
							if (Control.ModifierKeys == (Keys.Control))
							{
								PasteCellValue(prev);
							}
							break;
					}
				}
			}

			// Raised for any button that got past the early returns, including presses no branch
			// above handled.
			if (this.onActiveMode != null) this.onActiveMode(this, e);
		}

		void glControl_MouseMove(object sender, MouseEventArgs e)
		{
			//do nothing if not active
			if (this.MdiParent != null && this.MdiParent.ActiveMdiChild != this)
			{
				return;
			}
			glControl.MakeCurrent();
			if (!m_GlLoaded) return;

			//Draw the zoom rectangle in world coordinates
			Point3D temp = m_viewer.ScreenToWorld(e.Location);
			temp.Z = 0;
			m_currentdraw.Assign(temp);
			//

			Point p = e.Location;
			m_viewer.RotatePoint(ref p);
			Point3D current = m_viewer.ScreenToWorld(p);
			m_current.Assign(current);

			if (m_selectObject == false)
			{
				// A SelectedObject with Level above 2 is treated as a ShipInfo track point
				// addressed by Indices[1] and Indices[2]; it follows the cursor and the cell info
				// is refreshed.
				if (e.Button == System.Windows.Forms.MouseButtons.Left && m_movingObject is SelectedObject)
				{
					SelectedObject sel = (SelectedObject)m_movingObject;
					if (sel.Level > 2)
					{
						EFDC.ShipInfo ship = (sel.Objects[0] as EFDC.ShipInfo);
						ship.MoveTrackPoint(sel.Indices[1], sel.Indices[2], current.X, current.Y);
						sel.Layer.ReDraw();
						glControl.Invalidate();
						GetCellInfo(true);
					}
				}
				else  if (this.m_view_changed == true && this.m_active_mode == MouseMode.Pan || m_temp_mode == MouseMode.Pan)
				{
					m_mousewheel = true;
					m_moved = true;
					// m_prev stays at the press point, so the bounds shift by press minus cursor:
					// with m_prev.X 100 and m_current.X 90 the bounds move +10, bringing world X
					// 100 back under the cursor and making the content follow the drag.
					m_viewer.Bounds.Offset((m_prev.X - m_current.X), (m_prev.Y - m_current.Y), 0);
					m_viewer.SetView(this.glControl.ClientRectangle);
					this.AutoScaleView();
					this.UpdateView();
				}
				else if (this.m_view_changed == true && this.m_active_mode == MouseMode.ZoomIn)
				{
					;//nothing
				}
				else
				{
					// Cursor shapes are left alone during a temporary right-button zoom.
					if (m_temp_mode != MouseMode.ZoomIn)
					{
						if (this.m_active_mode == MouseMode.Polygon || this.m_active_mode == MouseMode.Polygon2 || this.m_active_mode == MouseMode.CutInputLayer)
						{
							this.Cursor = Cursors.Cross;
						}
						else if (this.m_active_mode == MouseMode.ThalwegElevation)
						{
							this.Cursor = Cursors.NoMove2D;
							if (this.m_active_mode == MouseMode.ThalwegElevation && this.m_startdraw)
							{
								// While a thalweg drawing is under way, the selected vertex of
								// m_poly tracks the cursor.
								m_poly.ChangePoint(m_poly.SelectedID, m_current);
							}
						}
						else if (this.m_active_mode == MouseMode.AddTrack || this.m_active_mode == MouseMode.VerticalWallElevation)
						{
							this.Cursor = Cursors.No;							
						}
						else if (this.m_active_mode == MouseMode.HorizontalWallElevation)
						{
							this.Cursor = Cursors.Cross;
						}

					}

				}

				// A redraw is requested only when the view, a rubberband or draft shape, or a
				// moving thalweg vertex can have changed.
				if (this.m_view_changed == true || this.m_draw != DrawMode.Normal 
					|| (m_startdraw && this.m_active_mode == MouseMode.ThalwegElevation))
				{
					this.glControl.Invalidate();
				}
				this.statusLabel4.Text = String.Format("   X={0}  Y={1}", current.X, current.Y);		
			}
			else
			{
				// In object-select state, each selected Object3D is moved by the screen-space
				// delta since the previous event.
				foreach(Object item in m_selection)
				{
					if (item is Object3D)
					{
						Ray3D curr = new Ray3D(p.X, p.Y);
						Ray3D last = new Ray3D(m_lastLoc.X, m_lastLoc.Y);
						float dx, dy;
						dx = curr.Start.X - last.Start.X;
						dy = curr.Start.Y - last.Start.Y;
						(item as Object3D).OnMouseMove(dx, dy);
						glControl.Invalidate();
					}
				}
				// The baseline is advanced so the next delta is incremental rather than
				// cumulative.
				m_lastLoc = e.Location;
			}
		}
		
		void glControl_MouseUp(object sender, MouseEventArgs e)
		{
			// Cleared before the active-child check so a track-point drag always ends on release.
			this.m_movingObject = null;
			//do nothing if not active
			if (this.MdiParent != null && this.MdiParent.ActiveMdiChild != this)
			{
				return;
			}
			glControl.MakeCurrent();
			m_view_changed = false;

			if (this.m_selectObject)
			{
				this.m_selection.Clear(false);
				this.m_selectObject = false;
				this.glControl.Invalidate();
			}
			AddUserDefinedLabel();

			//do stuff to end
			if (this.m_active_mode == MouseMode.ZoomIn || m_temp_mode == MouseMode.ZoomIn)
			{
				// A click without a real drag (press and release within Eps) leaves the view
				// unchanged; otherwise the two corners become the new X and Y limits, with the
				// view saved before and after.
				if (!m_prev.NearPoint(this.m_current, this.m_viewer.Eps))
				{
					SaveView();
					m_viewer.Bounds.SetLimX(m_prev.X, m_current.X);
					m_viewer.Bounds.SetLimY(m_prev.Y, m_current.Y);
					m_viewer.SetView(this.glControl.ClientRectangle);
					this.AutoScaleView();
					if (m_scalebar != null)
						m_scalebar.UpdateScale();
					SaveView(false);
					
				}
			}
			else if (this.m_active_mode == MouseMode.AidTool)
			{//finish here
				// Holding Shift passes false to HandlePolylineComplete.
				HandlePolylineComplete((Control.ModifierKeys & Keys.Shift) == 0);
			}
			else if (this.m_active_mode == MouseMode.BridgeDVT)
			{//finish here
				HandlePolylineComplete((Control.ModifierKeys & Keys.Shift) == 0);
			}
			else if (this.m_active_mode == MouseMode.Measure)
			{//finish here
				HandlePolylineComplete((Control.ModifierKeys & Keys.Shift) == 0);
			}
			else if (m_active_mode == MouseMode.Normal)
			{
			}
			else if (m_active_mode == MouseMode.CutInputLayer)
			{//finish here
				// The status text is kept across ChangeMouseModeState so the switch back to Object
				// mode does not replace it.
				lblInfo.Text = statusLabel.Text;
				ChangeMouseModeState(MouseMode.Object);
				statusLabel.Text = lblInfo.Text;
			}
			else if (m_active_mode == MouseMode.Polyline || m_active_mode == MouseMode.Polygon
				|| m_active_mode == MouseMode.Polygon2)
			{
				if (m_active_mode == MouseMode.Polyline)
				{
					// A polyline is completed by releasing the right button; left releases keep
					// adding vertices.
					if (e.Button == MouseButtons.Right) //complete drawing polyline...
						HandlePolylineComplete((Control.ModifierKeys & Keys.Shift) == 0);
				}
			}
			//

			if (m_draw != DrawMode.Normal)
			{
				// Ruler, Polyline and PolygonClosed survive the release so multi-click drawings
				// stay visible; rubberband and line modes end here.
				if (m_draw != DrawMode.Ruler && m_draw != DrawMode.Polyline && m_draw != DrawMode.PolygonClosed)
				{
					m_draw = DrawMode.Normal;
				}
				this.glControl.Invalidate();
			}
			m_temp_mode = MouseMode.Normal;
			this.Cursor = Cursors.Default;
			// m_moved, set while panning, is cleared once the release is handled; any background
			// layer is refreshed for the new view.
			if (this.m_background != null || m_moved)
			{				
				if (m_background != null)
				{
					//update any other tile layers
					m_background.UpdateView();
				}
				m_moved = false;
			}

			if (this.onActiveMode != null) this.onActiveMode(this, e);
		}

		/// <summary>
		/// Zooming in and out
		/// </summary>
		void glControl_MouseWheel(object sender, MouseEventArgs e)
		{
			if (!m_GlLoaded)
				return;

			if (this.MdiParent != null && this.MdiParent.ActiveMdiChild != this)
			{
				return;
			}
			glControl.MakeCurrent();
			m_mousewheel = true;

			System.Drawing.Point p = e.Location;
			m_viewer.RotatePoint(ref p);
			Point3D cursor_loc = m_viewer.ScreenToWorld(p);
			double zoomfactor;
			//zoom in
			if (e.Delta > 0)
			{
				// Delta 120 gives 0.9, shrinking the view to 90% (zoom in); Delta -120 gives 1/0.9
				// ≈ 1.111, enlarging it (zoom out).
				zoomfactor = 1.0D - ((double)e.Delta / 1200);
			}
			else //zoomout
			{
				zoomfactor = 1 / (1.0D + ((double)e.Delta / 1200));
			}

			double newx1, newy1, newx2, newy2;
			// Each corner moves toward the cursor as f*old + (1-f)*cursor, keeping the world point
			// under the cursor fixed: Min.X 0, Max.X 100, cursor 50, f 0.9 gives 5 and 95.
			newx1 = zoomfactor * m_viewer.Bounds.Min.X + (1.0 - zoomfactor) * cursor_loc.X;
			newy1 = zoomfactor * m_viewer.Bounds.Min.Y + (1.0 - zoomfactor) * cursor_loc.Y;

			newx2 = zoomfactor * m_viewer.Bounds.Max.X + (1.0 - zoomfactor) * cursor_loc.X;
			newy2 = zoomfactor * m_viewer.Bounds.Max.Y + (1.0 - zoomfactor) * cursor_loc.Y;

			//over scaling...checking another way
			if (newx1 == newx2 || newy1 == newy2)
				return;

			// m_prev is mapped the same way so a pan anchor stays at the same screen position
			// after the zoom.
			double x = (zoomfactor * m_prev.X + (1.0 - zoomfactor) * cursor_loc.X);
			double y = (zoomfactor * m_prev.Y + (1.0 - zoomfactor) * cursor_loc.Y);

			// Both corners get Z of -1.
			m_viewer.Bounds.Min.Assign(newx1, newy1, -1);
			m_viewer.Bounds.Max.Assign(newx2, newy2, -1);
			m_viewer.SetView(this.glControl.ClientRectangle);
			this.AutoScaleView();

			this.UpdateView(true);
			m_prev = new Point3D(x, y, m_prev.Z);
			this.glControl.Invalidate();
			m_compass.Invalidate();
			if (m_scalebar != null)
				m_scalebar.UpdateScale();
		}
		#endregion
	}


}
