/*
 * Hosts the 2D view's drawing passes, its polyline editing on overlay layers, and the grid-data
 * dialogs that edit the first visible, editable surface layer. Each Draw method walks the shared
 * m_layers list and draws only the layer types it handles, using m_viewer for coordinates and the
 * current OpenGL state. Mouse-driven editing keeps its state in m_poly, m_startdraw, m_draw and
 * m_view_changed across calls. Finished shapes are copied into an editable OverlayLayer. A new
 * overlay layer is created when no editable one exists or when an outline is generated. Every
 * change ends with glControl.Invalidate so the next paint picks it up.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using EVRALIX;
using EVRALIX.EE;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System.IO;
using EVRALIX.EFDC;
using System.Drawing.Imaging;
using System.Collections.Generic;
namespace EVRALIX.EE
{
	public partial class frmView2D : Form
	{
		/// <summary>
		/// Only the first visible, editable EE_Surface is used. Cancelling its dialog ends the loop
		/// without saving. On OK the data is saved through OnDataSaving, redrawn, a result message
		/// is shown and the method returns, so at most one surface is processed.
		/// </summary>
		public void FillMissingValues()
		{
			foreach (object layer in m_layers)
			{
				if (layer is EFDC.EE_Surface)
				{
					EFDC.EE_Surface eE_Surface = (EFDC.EE_Surface)layer;
					if (eE_Surface.IsVisible && eE_Surface.IsEditable)
					{
						frmFillBlanks frmFillBlanks = new frmFillBlanks(this, m_selection, eE_Surface);
						SetControlCenter(frmFillBlanks);
						if (frmFillBlanks.ShowDialog(this) != DialogResult.OK)
						{
							break;
						}
						// The event args carry the surface's current model, parameter, data, time
						// index and options, so the save handler sees the values the dialog just
						// changed.
						EVRALIX.EFDCDataEventArgs e = new EVRALIX.EFDCDataEventArgs(eE_Surface.Model, eE_Surface.Parameter, eE_Surface.Data, eE_Surface.TimeIdx, null, eE_Surface.ClassOption, eE_Surface.LayerOption);
						eE_Surface.OnDataSaving(eE_Surface, e);
						eE_Surface.ReDraw();
						glControl.Invalidate();
						statusLabel2.Text = timeControl.ToString();
						MessageBox.Show(string.Format(EVRALIX.Tools.Strings.get_Item(816), frmFillBlanks.MissingPoints, frmFillBlanks.DataPoints), EVRALIX.Tools.Strings.get_Item(223), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						TrackLogs.InsertCode(9006, "");
						return;
					}
				}
			}
		}

		/// <summary>
		/// Works like FillMissingValues: only the first visible, editable surface is handled. It
		/// also calls Update2DH with the edited data after saving and before redrawing.
		/// </summary>
		public void SetIJSlopes()
		{
			foreach (object layer in m_layers)
			{
				if (layer is EFDC.EE_Surface)
				{
					EFDC.EE_Surface eE_Surface = (EFDC.EE_Surface)layer;
					if (eE_Surface.IsVisible && eE_Surface.IsEditable)
					{
						frmSlopeIJ frmSlopeIJ = new frmSlopeIJ(this, m_selection, eE_Surface);
						SetControlCenter(frmSlopeIJ);
						if (frmSlopeIJ.ShowDialog(this) != DialogResult.OK)
						{
							break;
						}
						EVRALIX.EFDCDataEventArgs e = new EVRALIX.EFDCDataEventArgs(eE_Surface.Model, eE_Surface.Parameter, eE_Surface.Data, eE_Surface.TimeIdx, null, eE_Surface.ClassOption, eE_Surface.LayerOption);
						eE_Surface.OnDataSaving(eE_Surface, e);
						eE_Surface.Update2DH(eE_Surface.Data);
						eE_Surface.ReDraw();
						glControl.Invalidate();
						statusLabel2.Text = timeControl.ToString();
						MessageBox.Show(string.Format(EVRALIX.Tools.Strings.get_Item(817), frmSlopeIJ.Results), EVRALIX.Tools.Strings.get_Item(223), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						TrackLogs.InsertCode(9008, "");
						return;
					}
				}
			}
		}

		/// <summary>
		/// MakeCurrent comes first so that SetView applies to this control's GL context. The layer
		/// list is refreshed only when the viewer is not animating.
		/// </summary>
		public void ReDraw()
		{
			glControl.MakeCurrent();
			m_viewer.SetView(glControl.ClientRectangle);
			glControl.Invalidate();
			if (!m_viewer.IsAnimate)
			{
				layerControl.RefreshData();
			}
		}

		public void DrawCursor()
		{
			// The rubber-band polyline is drawn only once it has at least two points, and not in
			// Custom mode (which draws its own smooth lines below) or None mode.
			if (m_poly.Points.Count > 1 && m_draw != DrawMode.Custom && m_draw != DrawMode.None)
			{
				GL.Color3(Color.Black);
				m_poly.Draw(m_viewer, Color.Black, 1f, Color.Red, 4f);
			}
			switch (m_draw)
			{
			case DrawMode.Line:
				GL.Color3(Color.Black);
				m_viewer.DrawLine(m_prev, m_current);
				break;
			case DrawMode.Rectangle:
			{
				GL.Color3(Color.Black);
				// For a rotated view the rectangle is drawn rotated about the view centre. The
				// translate, rotate, translate sequence after drawing applies the inverse
				// transform, so later drawing is not rotated. For Angle = 30 the second block
				// rotates by -30 about the same centre.
				bool flag = m_viewer.Angle != 0f;
				if (flag)
				{
					GL.Translate(m_viewer.Bounds.Center.X, m_viewer.Bounds.Center.Y, 0.0);
					GL.Rotate(m_viewer.Angle, 0f, 0f, 1f);
					GL.Translate(0.0 - m_viewer.Bounds.Center.X, 0.0 - m_viewer.Bounds.Center.Y, 0.0);
				}
				m_viewer.DrawRectangle(m_prevdraw, m_currentdraw, Color.Black);
				if (flag)
				{
					GL.Translate(m_viewer.Bounds.Center.X, m_viewer.Bounds.Center.Y, 0.0);
					GL.Rotate(0f - m_viewer.Angle, 0f, 0f, 1f);
					GL.Translate(0.0 - m_viewer.Bounds.Center.X, 0.0 - m_viewer.Bounds.Center.Y, 0.0);
				}
				break;
			}
			case DrawMode.Polyline:
				GL.Color3(Color.Black);
				m_viewer.DrawOutline(m_poly, m_current);
				break;
			case DrawMode.Square:
				GL.Color3(Color.Black);
				m_viewer.DrawLine(m_prev, m_current);
				break;
			// Draws a marker at the anchor m_PtNE and at the cursor, then a 2-pixel line between
			// them. The line width is left at 2 afterwards.
			case DrawMode.RectSelect:
				GL.Color3(Color.Red);
				using (Pen pen = new Pen(Color.Red, 2f))
				{
					m_viewer.DrawPolygon(pen, Brushes.Red, 1, 5, m_PtNE.X, m_PtNE.Y);
					m_viewer.DrawPolygon(pen, Brushes.Red, 1, 5, m_current.X, m_current.Y);
				}
				GL.LineWidth(2f);
				m_viewer.DrawLine(m_PtNE, m_current);
				break;
			case DrawMode.Custom:
				GL.Color3(Color.Black);
				m_poly.DrawSmoothLines(m_viewer);
				break;
			case DrawMode.EllipseSelect:
				GL.Color3(Color.Black);
				m_viewer.DrawCircle(m_prev, m_current);
				break;
			}
		}

		private void ResetRedrawn()
		{
			// Sets IsReDrawn to false on every Layer entry. Other entries in the list are skipped.
			for (int i = 0; i < m_layers.Count; i++)
			{
				if (m_layers[i] is Layer)
				{
					(m_layers[i] as Layer).IsReDrawn = false;
				}
			}
		}

		public void DrawSelection(bool isGridEditing)
		{
			// Draws the selection at width 2, then restores a width of 1 for the drawing that
			// follows.
			GL.LineWidth(2f);
			GL.Color3(Color.Black);
			m_selection.Draw(m_viewer, 0f, isGridEditing);
			GL.LineWidth(1f);
		}

		public void DrawBackground()
		{
			if (m_background != null && m_background.IsVisible)
			{
				m_background.Draw();
			}
		}

		public void DrawRasters()
		{
			// Walks the list forward, so later image or raster layers are painted over earlier
			// ones.
			for (int i = 0; i < m_layers.Count; i++)
			{
				if (m_layers[i] is GeoImageLayer)
				{
					(m_layers[i] as GeoImageLayer).Draw(m_viewer);
				}
				else if (m_layers[i] is RasterLayer)
				{
					(m_layers[i] as RasterLayer).Draw(m_viewer);
				}
			}
		}

		public void DrawTexts()
		{
			// Walks the list from the end, so layers nearer the front of the list are painted last
			// and appear on top. The viewer's own 2D text is drawn after all label layers.
			for (int num = m_layers.Count - 1; num >= 0; num--)
			{
				object obj = m_layers[num];
				if (obj is LabelLayer)
				{
					(obj as LabelLayer).Draw(m_viewer);
				}
			}
			m_viewer.DrawText2DH();
		}

		/// <summary>
		/// The main title is made visible and the subtitle hidden. Both get a new 14-point font.
		/// </summary>
		private void InitTitles(string mainTitle, string subTitle)
		{
			m_viewer.MainTitle.Text = mainTitle;
			m_viewer.MainTitle.Font = new Font(EVRALIX.StringConstants.FontName, 14f);
			m_viewer.MainTitle.Visible = true;
			m_viewer.SubTitle.Text = subTitle;
			m_viewer.SubTitle.Font = new Font(EVRALIX.StringConstants.FontName, 14f);
			m_viewer.SubTitle.Visible = false;
		}

		public void DrawWeightingStations()
		{
			for (int num = m_layers.Count - 1; num >= 0; num--)
			{
				object obj = m_layers[num];
				if (obj is EFDC.StationLayer)
				{
					EFDC.StationLayer stationLayer = obj as EFDC.StationLayer;
					if (stationLayer.IsVisible)
					{
						// Three parameter IDs each pick one model module's map to draw. A visible
						// station layer with any other ID draws nothing here.
						if ((int)stationLayer.Parameter.ID == 555)
						{
							m_model.WindModule.WindMap.Draw(m_viewer);
						}
						else if ((int)stationLayer.Parameter.ID == 519)
						{
							m_model.AtmModule.AtmMap.Draw(m_viewer);
						}
						else if ((int)stationLayer.Parameter.ID == 1213)
						{
							m_model.IceModule.IceMap.Draw(m_viewer);
						}
					}
				}
			}
		}

		public void DrawCalibStations()
		{
			for (int num = m_layers.Count - 1; num >= 0; num--)
			{
				object obj = m_layers[num];
				if (obj is EFDC.CalibrationStationLayer)
				{
					EFDC.CalibrationStationLayer calibrationStationLayer = obj as EFDC.CalibrationStationLayer;
					if (calibrationStationLayer.IsVisible)
					{
						calibrationStationLayer.Draw(m_viewer);
					}
				}
			}
		}

		private double ScreenPixelWidthInmm(float desiredWidth)
		{
			using (Graphics graphics = CreateGraphics())
			{
				// Converts DPI to pixels per centimetre, scales it by 100 and divides by the
				// requested width. At DpiY = 96 and desiredWidth = 10, this is 96 / 2.54 ≈ 37.8,
				// times 100 = 3779.5, divided by 10 ≈ 378.
				return 100.0 * ((double)graphics.DpiY / 2.54) / (double)desiredWidth;
			}
		}

		public void DrawVectors()
		{
			// Drawn back to front like the other passes. The first matching type check wins, so
			// the order of the branches decides which Draw is called. Only the final generic Layer
			// branch syncs the layer to the time control before drawing.
			for (int num = m_layers.Count - 1; num >= 0; num--)
			{
				object obj = m_layers[num];
				if (obj is CVL_Grid)
				{
					(obj as CVL_Grid).Draw(m_viewer);
				}
				else if (obj is OverlayLayer)
				{
					(obj as OverlayLayer).Draw(m_viewer);
				}
				else if (obj is EFDC.LPTLayer)
				{
					(obj as EFDC.LPTLayer).Draw(m_viewer);
				}
				else if (obj is EFDC.EE_Surface)
				{
					(obj as EFDC.EE_Surface).Draw(m_viewer);
				}
				else if (obj is EFDC_Layer)
				{
					EFDC_Layer eFDC_Layer = obj as EFDC_Layer;
					eFDC_Layer.Draw(m_viewer);
				}
				else if (obj is Layer)
				{
					(obj as Layer).SetTime(timeControl.Value);
					(obj as Layer).Draw(m_viewer);
				}
			}
		}

		public void ResetPolyTool()
		{
			// Does nothing unless an overlay is the selected layer. The overlay is cleared only on
			// Yes. The in-progress polyline, the selected poly and point indices (-1 means none),
			// and the drawing flag are reset either way.
			if (layerControl.SelectedLayer is OverlayLayer)
			{
				OverlayLayer overlayLayer = layerControl.SelectedLayer as OverlayLayer;
				if (MessageBox.Show(EVRALIX.Tools.Strings.get_Item(906), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					TrackLogs.InsertCode(10008, "");
					overlayLayer.ClearAll();
				}
				m_poly.Clear();
				m_polyindex = -1;
				m_pointindex = -1;
				m_startdraw = false;
				glControl.Invalidate();
			}
		}

		/// <summary>
		/// The loaded layer is made editable, shares the form's coordinate transform and
		/// view-extent/property handlers, and becomes the selected (last) entry in the layer
		/// control.
		/// </summary>
		public void LoadPolylines(string filename)
		{
			OverlayLayer overlayLayer = new OverlayLayer();
			overlayLayer.ReadFromFile(filename, true);
			overlayLayer.IsEditable = true;
			overlayLayer.OnViewExtent += Layer_ViewExtent;
			overlayLayer.PropertiesChanged += Layer_PropertiesChanged;
			overlayLayer.CoordTrans = m_coordtran;
			m_layers.AddLayer(overlayLayer, true, true);
			layerControl.SelectedLayer = layerControl.Layers[layerControl.Layers.Count - 1];
			glControl.Invalidate();
		}

		public void SavePolylines()
		{
			if (layerControl.SelectedLayer is OverlayLayer)
			{
				OverlayLayer overlayLayer = layerControl.SelectedLayer as OverlayLayer;
				try
				{
					SaveFileDialog saveFileDialog = new SaveFileDialog();
					saveFileDialog.Title = EVRALIX.Tools.Strings.get_Item(1250);
					saveFileDialog.Filter = EVRALIX.Tools.Strings.get_Item(1495);
					saveFileDialog.InitialDirectory = FolderSettings.GetWorkingFolder("");
					if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
					{
						// The export uses the model's UTM zone. The working folder is updated even
						// if the export returns false. Any exception is caught below and shown in
						// a message box.
						if (overlayLayer.ExportToFile(saveFileDialog.FileName, m_model.UTMZ))
						{
							MessageBox.Show(EVRALIX.Tools.Strings.get_Item(1496) + saveFileDialog.FileName);
						}
						FolderSettings.SetWorkingFolder(Path.GetDirectoryName(saveFileDialog.FileName));
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, EVRALIX.Tools.Strings.get_Item(121), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		public void ShowRiverMiles(Point3D pt)
		{
			foreach (object item in m_layers.Layers)
			{
				if (item is OverlayLayer)
				{
					OverlayLayer overlayLayer = item as OverlayLayer;
					if (overlayLayer.IsEditable)
					{
						// Only the first editable overlay is examined. If no polyline lies within
						// the selection tolerance (the screen tolerance converted to world
						// distance), the search stops there.
						object lineAt = overlayLayer.GetLineAt(pt, (float)m_viewer.Distance(m_sel_tol));
						if (!(lineAt is Polyline3D))
						{
							break;
						}
						Polyline3D polyline3D = lineAt as Polyline3D;
						double factor = 0.001;
						double offset = 0.0;
						double interval = 1.0;
						frmPolyline3D frmPolyline3D = new frmPolyline3D(polyline3D, 3, 0);
						SetControlCenter(frmPolyline3D);
						// The default factor, offset and interval are replaced by the dialog's
						// values before river miles are created, and the layer's labelling follows
						// the polyline's ShowRiverMiles flag. Whether the dialog is accepted or
						// not, the main form's poly tool is reset and the mouse returns to
						// pan/zoom mode.
						if (frmPolyline3D.ShowDialog(this) == DialogResult.OK)
						{
							factor = frmPolyline3D.Factor;
							offset = frmPolyline3D.Offset;
							interval = frmPolyline3D.Interval;
							polyline3D.CreateRiverMiles(polyline3D.Parent, null, interval, factor, offset);
							overlayLayer.IsLabeled = polyline3D.ShowRiverMiles;
						}
						(m_parent as frmMain).ResetPolyTool();
						ChangeMouseModeState(MouseMode.PanEventZoom);
						glControl.Invalidate();
						break;
					}
				}
			}
		}

		public bool ShowRiverMiles()
		{
			foreach (object item in m_layers.Layers)
			{
				if (item is OverlayLayer)
				{
					OverlayLayer overlayLayer = item as OverlayLayer;
					// Requires the first selected object to be a Polyline3D. Its dialog values are
					// then applied to every Polyline3D in the selection, using the first
					// polyline's Parent. The method returns true once this path is taken, even if
					// the dialog was cancelled, and false if no editable overlay qualifies.
					if (overlayLayer.IsEditable && m_selection.Objects != null && m_selection.Objects.Count > 0 && m_selection.Objects[0] is Polyline3D)
					{
						Polyline3D polyline3D = m_selection.Objects[0] as Polyline3D;
						double factor = 0.001;
						double offset = 0.0;
						double interval = 1.0;
						frmPolyline3D frmPolyline3D = new frmPolyline3D(polyline3D, 3, 0);
						SetControlCenter(frmPolyline3D);
						if (frmPolyline3D.ShowDialog(this) == DialogResult.OK)
						{
							factor = frmPolyline3D.Factor;
							offset = frmPolyline3D.Offset;
							interval = frmPolyline3D.Interval;
							foreach (object @object in m_selection.Objects)
							{
								if (@object is Polyline3D)
								{
									(@object as Polyline3D).CreateRiverMiles(polyline3D.Parent, null, interval, factor, offset);
								}
							}
							overlayLayer.IsLabeled = polyline3D.ShowRiverMiles;
							glControl.Invalidate();
						}
						return true;
					}
				}
			}
			return false;
		}

		public bool PolyLayerSelected()
		{
			if (layerControl.SelectedLayer is OverlayLayer)
			{
				return true;
			}
			return false;
		}

		private void SelectPolylineNear(Point3D pt2D)
		{
			foreach (object item in m_layers.Layers)
			{
				// Does not stop at a hit, so when several editable overlays have a line near the
				// point, the copy comes from the last one in the list.
				if (item is OverlayLayer && (item as OverlayLayer).IsEditable)
				{
					object lineAt = (item as OverlayLayer).GetLineAt(pt2D, (float)m_viewer.Distance(m_sel_tol));
					if (lineAt is Polyline3D)
					{
						m_poly = new Polyline3D(lineAt as Polyline3D);
					}
				}
			}
		}

		private void InsertPointAt(Point3D pt2D)
		{
			foreach (object item in m_layers.Layers)
			{
				if (item is OverlayLayer)
				{
					OverlayLayer overlayLayer = item as OverlayLayer;
					if (overlayLayer.IsEditable)
					{
						// Only the first editable overlay is tried. If the insert fails nothing
						// else happens; on success the line under the point is copied into m_poly
						// so the edited line shows.
						if (!overlayLayer.InsertPoint(pt2D, m_viewer.Eps))
						{
							break;
						}
						object lineAt = overlayLayer.GetLineAt(pt2D, (float)m_viewer.Distance(m_sel_tol));
						if (lineAt is Polyline3D)
						{
							m_poly = new Polyline3D(lineAt as Polyline3D);
						}
						glControl.Invalidate();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Works in two clicks. While m_startdraw is false, it finds a line in an editable overlay
		/// that has a vertex near the click, copies that line with the overlay's smooth or
		/// rectilinear type, and starts the edit. The next click writes m_poly back through
		/// ReplaceSelected.
		/// </summary>
		private void InsertCustomPoint(Point3D pt2D)
		{
			if (!m_startdraw)
			{
				foreach (object item in m_layers.Layers)
				{
					if (item is OverlayLayer)
					{
						OverlayLayer overlayLayer = item as OverlayLayer;
						if (overlayLayer.IsEditable)
						{
							object lineAt = (item as OverlayLayer).GetLineAt(pt2D, (float)m_viewer.Distance(m_sel_tol));
							if (lineAt is Polyline3D)
							{
								m_poly = new Polyline3D(lineAt as Polyline3D);
								m_poly.Type = ((!overlayLayer.IsSmooth) ? PolylineType.Rectilinear : PolylineType.Smooth);
								if (m_poly.GetPointAt(pt2D, (float)m_viewer.Distance(m_sel_tol)) != null)
								{
									m_startdraw = true;
									m_view_changed = true;
									break;
								}
								// The line was hit but no vertex was near the click, so the copy
								// is discarded and the search continues with later layers.
								m_poly.Clear();
							}
						}
					}
				}
				return;
			}
			// Unlike the first phase, this loop does not stop, so every editable overlay receives
			// ReplaceSelected.
			foreach (object item2 in m_layers.Layers)
			{
				if (item2 is OverlayLayer)
				{
					OverlayLayer overlayLayer2 = item2 as OverlayLayer;
					if (overlayLayer2.IsEditable)
					{
						overlayLayer2.ReplaceSelected(m_poly);
						m_startdraw = false;
						m_view_changed = false;
						glControl.Invalidate();
					}
				}
			}
		}

		private void DeletePointNear(Point3D pt2D)
		{
			foreach (object item in m_layers.Layers)
			{
				if (item is OverlayLayer)
				{
					OverlayLayer overlayLayer = item as OverlayLayer;
					if (overlayLayer.IsEditable)
					{
						// Only the first editable overlay is tried. The poly selection is reset
						// only when a point was actually removed.
						if (!overlayLayer.RemovePointNear(pt2D, m_viewer.Eps))
						{
							break;
						}
						ResetPolySelection();
						glControl.Invalidate();
						break;
					}
				}
			}
		}

		private void DeleteLayNear(Point3D pt2D)
		{
			foreach (object item in m_layers.Layers)
			{
				if (item is OverlayLayer)
				{
					OverlayLayer overlayLayer = item as OverlayLayer;
					if (overlayLayer.IsEditable)
					{
						// Only the first editable overlay is tried, and the view repaints only if
						// something near the point was removed.
						if (!overlayLayer.RemoveNear(pt2D, m_viewer.Eps))
						{
							break;
						}
						glControl.Invalidate();
						break;
					}
				}
			}
		}

		private void SetDrawMode(Point3D pt2D)
		{
			// The cursor is saved here and restored at the end, so the cursor changes in the
			// branches below do not outlast this call.
			Cursor cursor = Cursor;
			// A lone Shift switches to a temporary pan. Polygon, custom-selection and polyline
			// modes finish the current sketch. Any other mode starts a temporary zoom rectangle.
			if (Control.ModifierKeys == Keys.Shift)
			{
				m_temp_mode = MouseMode.Pan;
				Cursor = Cursors.SizeAll;
				m_view_changed = true;
			}
			else if (m_active_mode == MouseMode.Polygon || m_active_mode == MouseMode.CustomSelection || m_active_mode == MouseMode.Polyline)
			{
				if (m_startdraw)
				{
					m_startdraw = false;
					float num = (float)m_viewer.Distance(m_sel_tol);
					if (pt2D != null)
					{
						// Clicking within tolerance of the first vertex closes the shape without
						// adding a point. Otherwise the click is appended, and the shape is closed
						// only in Polygon mode.
						if (m_poly.Points.Count > 0 && pt2D.IsCloseTo(m_poly.Points[0], num))
						{
							m_poly.IsClosed = true;
						}
						else
						{
							m_poly.Add(pt2D);
							m_poly.IsClosed = (m_active_mode == MouseMode.Polygon);
							if (m_active_mode == MouseMode.Polygon)
							{
								// The argument is true only when Shift is not among the held
								// modifiers. A lone Shift never gets here, so false arises only
								// with Shift combined with other keys.
								GenerateEFDCGrid((Control.ModifierKeys & Keys.Shift) == Keys.None);
							}
						}
					}
					if (m_active_mode == MouseMode.CustomSelection)
					{
						// The finished custom selection is added to the first editable overlay. If
						// there is none, a new editable overlay with red circle markers is created
						// and selected. m_poly is cleared afterwards for the next sketch.
						bool flag = false;
						foreach (object item in m_layers.Layers)
						{
							if (item is OverlayLayer && (item as OverlayLayer).IsEditable)
							{
								(item as OverlayLayer).Add(new Polyline3D(m_poly));
								flag = true;
								break;
							}
						}
						if (!flag)
						{
							OverlayLayer overlayLayer = new OverlayLayer();
							overlayLayer.Name = EVRALIX.Tools.Strings.get_Item(322);
							overlayLayer.Add(new Polyline3D(m_poly));
							overlayLayer.IsEditable = true;
							overlayLayer.MarkerStyle = new SymbolObject(SymbolStyle.Circle, Color.Red)
							{
								NoStyle = true,
								Size = 4f
							};
							overlayLayer.IsShowMarkers = true;
							overlayLayer.CoordTrans = m_coordtran;
							overlayLayer.OnViewExtent += Layer_ViewExtent;
							overlayLayer.PropertiesChanged += Layer_PropertiesChanged;
							m_layers.AddLayer(overlayLayer, true, true);
							layerControl.ClearSelection();
							layerControl.SetSelectedIndex(overlayLayer);
						}
						m_poly.Clear();
					}
					m_draw = DrawMode.None;
					glControl.Invalidate();
				}
			}
			else
			{
				m_temp_mode = MouseMode.Zoom;
				Cursor = Cursors.Cross;
				m_view_changed = true;
				m_draw = DrawMode.Rectangle;
			}
			Cursor = cursor;
		}

		public void GeneratePolylineFromSelectedCells()
		{
			// With no selection the method only resets the draw mode. An empty transect returns
			// early without resetting it. Otherwise the transect goes into the first editable
			// overlay, or into a new selected overlay when none exists.
			if (m_selection != null && m_selection.Count > 0)
			{
				m_poly = m_selection.CreateTransect();
				if (m_poly == null || m_poly.PointCount == 0)
				{
					return;
				}
				OverlayLayer overlayLayer = null;
				foreach (object item in m_layers.Layers)
				{
					if (item is OverlayLayer && (item as OverlayLayer).IsEditable)
					{
						overlayLayer = item as OverlayLayer;
						break;
					}
				}
				if (overlayLayer == null)
				{
					overlayLayer = new OverlayLayer();
					overlayLayer.Name = EVRALIX.Tools.Strings.get_Item(498);
					overlayLayer.Add(new Polyline3D(m_poly));
					overlayLayer.IsEditable = true;
					overlayLayer.OnViewExtent += Layer_ViewExtent;
					overlayLayer.PropertiesChanged += Layer_PropertiesChanged;
					overlayLayer.CoordTrans = m_coordtran;
					m_layers.AddLayer(overlayLayer, true, true);
					layerControl.SelectedLayer = layerControl.Layers[layerControl.Layers.Count - 1];
					layerControl.SetSelectedIndex(overlayLayer);
				}
				else
				{
					overlayLayer.Add(new Polyline3D(m_poly));
				}
			}
			m_draw = DrawMode.None;
			glControl.Invalidate();
		}

		public void GeneratePolygonFromSelectedCells()
		{
			if (m_selection != null && m_selection.Count > 0)
			{
				// Always creates a new overlay for the outlines. Outlines with fewer than two
				// points are skipped, but the layer is added even if all of them were skipped.
				List<Polyline3D> list = m_selection.CreateOutline();
				if (list == null || list.Count == 0)
				{
					return;
				}
				OverlayLayer overlayLayer = new OverlayLayer();
				overlayLayer.Name = EVRALIX.Tools.Strings.get_Item(320);
				overlayLayer.IsEditable = true;
				overlayLayer.CoordTrans = m_coordtran;
				overlayLayer.OnViewExtent += Layer_ViewExtent;
				overlayLayer.PropertiesChanged += Layer_PropertiesChanged;
				foreach (Polyline3D item in list)
				{
					if (item.PointCount > 1)
					{
						overlayLayer.Add(new Polyline3D(item));
					}
				}
				m_layers.AddLayer(overlayLayer, true, true);
				layerControl.SelectedLayer = layerControl.Layers[layerControl.Layers.Count - 1];
				layerControl.SetSelectedIndex(overlayLayer);
			}
			m_draw = DrawMode.None;
			glControl.Invalidate();
		}

		public void StartMeasurement()
		{
			// Measurement has no separate logic here; it is entered by switching the mouse mode.
			ChangeMouseModeState(MouseMode.Measure);
		}
	}
}
