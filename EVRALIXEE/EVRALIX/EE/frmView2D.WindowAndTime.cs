/*
 * Handles the 2D view window's size, current time, jump-to-cell, layer changes and title-bar
 * clicks. Time requests go through SetTime, which hands them to the main form when the time
 * control uses global time and otherwise sets the local time control. TSTime_TimeChanged then
 * calls ControlsIC and PolyLineChanged, but only when the selected layer differs from the one
 * stored last. ControlsIC rebuilds the selected layer's time array and updates the layer to the
 * current time, measured in days since the model's base date. The methods share the selection,
 * viewer, time control and layer control.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

using EVRALIX.EFDC;

#endregion

namespace EVRALIX.EE
{	
	public partial class frmView2D : Form
	{
		/// <summary>
		/// Windows message for a left-button press in the non-client area, such as the title bar;
		/// WndProc uses it to record which MDI child is active.
		/// </summary>
		private const int WM_NCLBUTTONDOWN = 0xA1;

		/// <summary>
		/// Windows message for a left-button double-click in the non-client area.
		/// </summary>
		private const int WM_NCLBUTTONDBLCLK = 0xA3;

		#region Private methods

		//Set frmView2D window size by user input
		void SetSize()
		{
			// DPI turns the GL control's pixel size into inches for the prompt, so 960 px at 96
			// dpi is shown as 10.
			float dpiX, dpiY;
			using (Graphics graphics = this.CreateGraphics())
			{
				dpiX = graphics.DpiX;
				dpiY = graphics.DpiY;
			}
			SizeF sizef = glControl.ClientSize;
			// Gap between the form's outer size and the GL client area; it is added back so the
			// typed size applies to the drawing area itself.
			int sizeDiffW = (int)(Width - sizef.Width);
			int sizeDiffH = (int)(Height - sizef.Height);

			float oriWidth = sizef.Width / dpiX;
			float oriHeight = sizef.Height / dpiY;

			InputBoxResult result = InputBox.Show("Enter new size for main window", "Set size", 
				string.Format("{0}, {1}", oriWidth, oriHeight));
			if (result.ReturnCode != DialogResult.OK) return;
			// Accepts input such as "10, 8" or "10 8"; any other token count leaves the size
			// unchanged.
			string[] txts = result.Text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (txts.Length != 2) return;
			// If a part fails to parse it becomes 0, because TryParse writes 0 to its out argument
			// on failure.
			float.TryParse(txts[0], out oriWidth);
			float.TryParse(txts[1], out oriHeight);
			// Example: 10 inches at 96 dpi gives 960 px, and the border gap is then added to that.
			int w = (int)(oriWidth * dpiX);
			int h = (int)(oriHeight * dpiY);
			Size = new Size(w + sizeDiffW, h + sizeDiffH);
		}
		//Ask for a time within the result times and set it as current time.
		void ParticleTraveled()
		{
			if (m_model.Results.Times == null) return;
			if (m_model.Results.Times.Length == 0) return;
			// The prompt shows the valid range both as day numbers and as dates counted from the
			// model base date.
			InputBoxResult result = InputBox.Show("Please input time" +
				string.Format("Valid time interval range [{0}, {1}] or [{2}, {3}]",
				m_model.Results.Times[0], m_model.Results.Times[m_model.Results.Times.Length - 1],
				m_model.Timing.DateBase.AddDays(m_model.Results.Times[0]),
				m_model.Timing.DateBase.AddDays(m_model.Results.Times[m_model.Results.Times.Length - 1])), 
				"MASTER user only", this.timeControl.ToString());
			if (result.ReturnCode != DialogResult.OK) return;
			// The text is read relative to the base date and passed to SetTime, so global time
			// mode is respected.
			DateTime time = Utilities.GetDateTime(result.Text, m_model.Timing.DateBase);
			SetTime(time);
		}
		#endregion
		

		#region Public Methods and event handlers
		
		//Set current calculation time of model
		public void SetTime(DateTime timevalue)
		{
			// In global mode the main form sets the time; otherwise only this view's time control
			// changes.
			if (timeControl.UseGlobal && MdiParent is frmMain)
			{
				(MdiParent as frmMain).SetTime(timevalue);
			}
			else
			{
				timeControl.SetTime(timevalue);
			}
		}

		//Pop up a window for input cell no. of model. Then set the input cell on active
		//Change view bounds if neccessary.
		void GotoWithCellNo()
		{			
			// Defaults used if the dialog leaves them alone: change the view bounds and show 8
			// cells around the target.
			bool bChangeBnd = true;
			int lookAround = 8;
			string txts = "";
			int curCellNo = 0, m = 0, n = 0;
			EFDC.Cell cell = null;
			using (frmGotoCell frm = new frmGotoCell())
			{
				this.SetControlCenter(frm);
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					frm.GetValues(ref txts, ref bChangeBnd, ref lookAround);
					if (txts == "") return;
					txts = txts.Trim();
					// Several separators are allowed, so "12,30", "12.30" and "12:30" all give the
					// two indices 12 and 30.
					char[] cSeprators = { ' ', ',', '.', ':', '\t' };
					string[] parts = txts.Split(cSeprators, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length == 1)
					{
						// A single token is a 1-based cell number, so "25" looks up Cell(24).
						if (int.TryParse(txts, out curCellNo))
						{
							cell = m_model.Grid.Cell(curCellNo - 1);
						}
					}
					else
					{
						m = Utilities.ParseInt(parts[0], m, "");
						n = Utilities.ParseInt(parts[1], n, "");
						cell = m_model.Grid.Cell(m, n);
					}

					if (cell == null)
					{
						MessageBox.Show("Cell is not valid.", (EE_Config.ApplicationName()));
						return;
					}
					// The selection is replaced by this one cell, and grid selection flags are
					// cleared so only this cell is marked.
					m_selection.Clear(false);
					m_selection.Add(cell);
					cell.Grid.ClearSelection();
					cell.IsSelected = true;
					if (bChangeBnd)
					{
						// A negative look-around value is replaced with 1.
						if (lookAround < 0) lookAround = 1;
						// Example: Xc = 100, DX = 10 and lookAround = 8 give a view from x = 20 to
						// x = 180.
						double x1 = cell.Xc - lookAround * cell.DX;
						double y1 = cell.Yc - lookAround * cell.DY;					
						double x2 = cell.Xc + lookAround * cell.DX;
						double y2 = cell.Yc + lookAround * cell.DY;

						m_viewer.Bounds.Assign(new Point3D(x1, y1, 0.0), new Point3D(x2, y2, 0.0));
						// SetView fits the new bounds to the control's client rectangle before
						// redrawing.
						m_viewer.SetView(glControl.ClientRectangle);
					}
					ReDraw();
				}
			}
		}
		
		public override string ToString()
		{
			return m_Name;
		}

		void TScoord_MouseUp(object sender, MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Right:
					// A right-click on the info label copies its text to the clipboard.
					CommonLib.ClipboardSetText(lblInfo.Text);
					break;
				default:
					break;	
			}
		}

		void picM_Tip()
		{
			ToolTip toolTip = new ToolTip();
			toolTip.SetToolTip(lblInfo, "Copy");
		}

		void TSTime_TimeChanged(object sender, EventArgs e)
		{
			// The viewer's animation flag follows the play state; ControlsIC returns early while
			// it is set.
			m_viewer.IsAnimate = timeControl.Play;
			// The controls and polyline are reloaded only when the selected layer has changed;
			// storing the layer afterward stops later ticks from repeating the work.
			if (m_selectedlayer != layerControl.SelectedLayer)
			{
				ControlsIC();
				PolyLineChanged();
				m_selectedlayer = layerControl.SelectedLayer;
			}			
		}

		TimeArray _createTimeArray(Parameters ID, int cls)
		{
			int it = 0;
			// Fetches the result times for a parameter and class, and wraps them with the base
			// date so they can be shown as dates.
			double[] times = m_model.GetTimes(ID, Double.NaN, out it, false, diag, cls);
			return new TimeArray(m_parent, times, m_model.Timing.DateBase);
		}

		void PolyLineChanged()
		{
			Object obj = layerControl.SelectedLayer;
			if (obj is OverlayLayer)
			{
				OverlayLayer ol = obj as OverlayLayer;
				// The edit polyline is cleared for any overlay layer; it is reloaded only when the
				// layer is editable and its first object is a polyline.
				m_poly.Clear();
				if (ol.IsEditable && ol.Objects != null && ol.Objects.Count > 0 && ol.Objects[0] is Polyline3D)
				{
					m_poly = new Polyline3D(ol.Objects[0] as Polyline3D);
					// Smooth overlays are drawn as steps, others as straight lines; the flags make
					// the next paint start drawing the copy.
					m_poly.Type = ol.IsSmooth ? PolylineType.Step : PolylineType.Line;
					m_startdraw = true;
					m_view_changed = true;
				}
			}
		}
		
		void layerControl1_LayerChanged(object sender, EventArgs e)
		{
			if (sender is LayerControl)
			{
				LayerControl layerControl = sender as LayerControl;				
				// Changing the editing layer to a ship track layer does nothing here.
				if (layerControl.EditingLayer is ShipTrackLayer) return;
				EVRALIX.EFDC_Layer efdcLayer = layerControl.EditingLayer as EVRALIX.EFDC_Layer;
				// Editing happens at the initial time. If the view is past the first index, the
				// user chooses between jumping to the start and turning editing off for the layer.
				if (this.timeControl.Times != null
					&& this.timeControl.Times.Length > 1
					&& this.timeControl.Index > 0)
				{
					if (DialogResult.Yes ==
						MessageBox.Show("Do you want to change current time to the initial time to edit?",
						"", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
					{
						this.timeControl.GoFirst();
						if (this.timeControl.UseGlobal && m_parent is frmMain)
						{
							(m_parent as frmMain).ControlsIC(
								this.timeControl.Index, layerControl.SelectedLayer, m_selection.Objects.Count);
						}
					}
					else
					{
						layerControl.SetLayerEditable(efdcLayer, false);
					}
				}
				
				// A layer that is still editable is made selectable, and the mouse switches to
				// edit-selected mode.
				if (efdcLayer != null && efdcLayer.IsEditable)
				{
					if (!efdcLayer.IsSelectable) efdcLayer.IsSelectable = true;
					ChangeMouseModeState(MouseMode.EditSelected);
					if (this.m_parent is frmMain)
					{
						(m_parent as frmMain).ResetToolbars2DH();
					}
				}
			}
		}

		public void ControlsIC()
		{
			if (m_viewer.IsAnimate) return;

			// Only EFDC layers get time handling.
			if (!(layerControl.SelectedLayer is EVRALIX.EFDC_Layer)) return;

			if (this.m_parent is frmMain)
			{
				(m_parent as frmMain).ControlsIC(this.timeControl.Index, layerControl.SelectedLayer, this.m_selection.Objects.Count);
			}

			EVRALIX.EFDC_Layer layer = (EVRALIX.EFDC_Layer)layerControl.SelectedLayer;
			if (layer == null) return;

			layer.TimeArray = timeControl.TimeArray;
			m_GridEditing = (layer is EVRALIX.EFDC.GridLayer) && layer.IsEditable;
			// Only time-varying layer types get their own time array, and only when time is local,
			// the layer is visible and its time is not fixed.
			if (!(timeControl.UseGlobal || !layer.IsVisible || layer.FixedTime)
				&& (layer is LPTLayer || layer is EE_Surface || layer is EE_Vector2D || layer is CompositeLayer
				|| layer is PropWashMeshLayer || layer is ShipTrackLayer))
			{
				this.m_stateFlag = true;
				layer.TimeIdx = timeControl.Index;

				// The Julian display flag is saved because the new time array replaces it; it is
				// restored once the array is set.
				bool isjulian = timeControl.TimeArray.IsJulian;
				// Prop wash and ship track layers compute their own Times, while other types read
				// times from the model.
				if (layer is EVRALIX.EFDC.PropWashMeshLayer || layer is EVRALIX.EFDC.ShipTrackLayer)
				{
					EVRALIX.TimeArray tarr = null;
					if (layer is EVRALIX.EFDC.PropWashMeshLayer)
					{
						(layer as EVRALIX.EFDC.PropWashMeshLayer).GetTimes(layer.ClassOption, false);
						tarr = new EVRALIX.TimeArray(m_parent, layer.Times, m_model.Timing.DateBase);
					}
					else if (layer is EVRALIX.EFDC.ShipTrackLayer)
					{
						(layer as EVRALIX.EFDC.ShipTrackLayer).GetTimes(layer.ClassOption, false);
					}
					tarr = new EVRALIX.TimeArray(m_parent, layer.Times, m_model.Timing.DateBase);
					timeControl.SetTimeArray(m_manager, tarr, layer.TimeIdx);
				}
				else
				{
					timeControl.SetTimeArray(m_manager, _createTimeArray(layer.Parameter.ID, layer.ClassOption), layer.TimeIdx);
				}
				timeControl.TimeArray.IsJulian = isjulian;
				// Current time in days since the base date, for example 2.5 for two and a half
				// days later.
				double time = timeControl.Value.Subtract(m_model.Timing.DateBase).TotalDays;			
				if (layer is EVRALIX.EFDC.CompositeLayer)
				{
					UpdateTime_CompositeLayer((layer as EVRALIX.EFDC.CompositeLayer), time);
				}
				else if (layer is EVRALIX.EFDC.CompositeVector)
				{
					UpdateTime_CompositeVector((layer as EVRALIX.EFDC.CompositeVector), time);
				}
				else if (layer != null) UpdateTime_Layer(layer, time, false);

				this.m_stateFlag = false;
			}
			else if (!layer.IsVisible)
			{
				m_selection.Clear(false);
				lblInfo.Visible = false;
				SelectedLayerLabel();
			}
			
			this.m_editing_mode = _bCheckEditStatus();
			if (!m_editing_mode)
			{
				this.pnlInput.Visible = false;
			}
		}

		bool _bCheckEditStatus()
		{
			// Editing is on only in polyline-edit mode, at time index 0, with exactly one selected
			// object, and on a visible, editable EE_Surface layer. The property grid is shown only
			// while editing is on.
			bool bEdit = m_active_mode == MouseMode.PolylineEdit && this.timeControl.Index == 0 && m_selection.Count == 1;
			if (bEdit && layerControl.SelectedLayer is EVRALIX.EFDC_Layer)
			{
				EVRALIX.EFDC_Layer layer = (EVRALIX.EFDC_Layer)layerControl.SelectedLayer;
				if (layer != null)
				{
					bEdit = bEdit && layer.IsVisible && layer.IsEditable && layer is EE_Surface;
				}
			}
			else
			{
				bEdit = false;
			}
			objectProperties.Visible = bEdit;
			return bEdit;
		}

		public void SetControlCenter(Form ctrl)
		{
			Utilities.SetControlCenter(this, ctrl);
		}

		private void frmView2D_KeyUp(object sender, KeyEventArgs e)
		{
		}

		private void frmView2D_KeyPress(object sender, KeyPressEventArgs e)
		{
			MessageBox.Show(e.KeyChar.ToString());

		}

		void frmview2D_MouseUp(object sender, MouseEventArgs e)
		{
			objectProperties.Focus();
		}

		virtual public void ChangeUnitSystem(UnitSystem unit_system)
		{
			// Does nothing when the unit system is unchanged; otherwise the viewer and layers are
			// converted and the GL control is repainted.
			if (m_unit == unit_system) { return; }
			m_unit = unit_system;

			if (m_viewer != null)
			{
				m_viewer.ChangeUnitSystem(unit_system);
			}
			if (m_layers != null)
			{
				m_layers.ChangeUnitSystem(unit_system);
			}
			glControl.Invalidate();
		}

		/// <summary>
		/// Return export file name.
		/// </summary>
		public string GetExportFileName()
		{
			// Returns a name for the first visible LPT, habitat or surface layer in list order, or
			// an empty string if there is none.
			for (int i = 0; i < m_layers.Count; i++)			
			{
				if (m_layers[i] is LPTLayer)
				{
					EVRALIX.EFDC.LPTLayer layer = m_layers[i] as LPTLayer;
					if (layer.IsVisible) return "EFDC_" + layer.Parameter.Name;
				}
				else if (m_layers[i] is HabitatLayer)
				{
					EVRALIX.EFDC.HabitatLayer lyr = m_layers[i] as HabitatLayer;
					if (lyr.IsVisible) return "EFDC_" + lyr.Name;
				}
				else if (m_layers[i] is EE_Surface)
				{
					EVRALIX.EFDC.EE_Surface lyr = m_layers[i] as EE_Surface;
					if (lyr.IsVisible) return "EFDC_" + lyr.Parameter.ID.ToString();
				}
			}
			return "";
		}


		public void UpdateScaleBarValue()
		{
			// The scale value is updated, the view is fitted again and then the scale is
			// refreshed, in that order, before the repaint.
			m_scalebar.UpdateValue();
			m_viewer.SetView(glControl.ClientRectangle);
			m_scalebar.UpdateScale();
			glControl.Invalidate();
		}

		/// <summary>
		/// Event handler for time control
		/// </summary>
		public void ChangeTimeOptions(object sender, EventArgs e)
		{
			// In global mode the main form passes the time array on; the title is always updated.
			if (timeControl.UseGlobal && m_parent is frmMain)
			{
				(m_parent as frmMain).UpdateTimeControl(timeControl.TimeArray);
			}
			UpdateTitle();
		}

		public void UpdateTimeControl(TimeArray timeArray)
		{
			// Only views in global mode take the shared time array, then refresh the legend with
			// the new time text and redraw.
			if (timeControl.UseGlobal)
			{
				timeControl.UpdateTimeArray(timeArray);
				m_legend.Refresh(m_model, m_layers, timeControl.ToString(), m_viewer);
				m_legend.Invalidate();
				ReDraw();
			}
		}

		void frmView2D_DragDrop(object sender, DragEventArgs e)
		{
			// Drops on the form are handled as drops on the layer list.
			layerControl.lbxLayers_DragDrop(sender, e);
		}

		void frmView2D_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.All;
		}

		void frmView2D_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.All;
		}

		//Refresh all model layers when the initial conditions change
		void InitialConditionChanged(object sender, EventArgs e)
		{
			// Runs only at the initial time index, since initial conditions are shown only there.
			if (timeControl.Index != 0) return;
			double time = timeControl.Value.Subtract(m_model.Timing.DateBase).TotalDays;
			foreach (object obj in m_layers)
			{
				if (obj is EVRALIX.EFDC_Layer)
				{
					UpdateTime_Layer(obj as EVRALIX.EFDC_Layer, time, false);
				}
				if (m_model.Form is frmModelControl)
				{
					(m_model.Form as frmModelControl).RefreshInfo();
				}
			}
		}

		//Refresh the prop wash layers at the initial time
		void PropWashChanged(object sender, EventArgs e)
		{
			// Same rule as initial conditions, but only prop wash mesh layers are updated.
			if (timeControl.Index != 0) return;
			double time = timeControl.Value.Subtract(m_model.Timing.DateBase).TotalDays;
			foreach (object obj in m_layers)
			{
				if (obj is EVRALIX.EFDC.PropWashMeshLayer)
				{
					UpdateTime_Layer(obj as EVRALIX.EFDC_Layer, time, false);
				}
			}
		}

		void SelectedLayerPropertyChanged(object sender, EventArgs e)
		{
			object obj = layerControl.SelectedLayer;
			if (obj is EVRALIX.EFDC.ShipTrackLayer)
			{
				EVRALIX.EFDC.ShipTrackLayer track = (EVRALIX.EFDC.ShipTrackLayer)obj;
				// The active-track flag is reset after the selection is cleared, so each track
				// change is handled once.
				if (track.IsActiveTrackChanged)
				{
					m_selection.Clear(false);
					track.IsActiveTrackChanged = false;
				}
			}
			else if (obj is EVRALIX.EFDC.PropWashMeshLayer)
			{
				EVRALIX.EFDC.PropWashMeshLayer mesh = (EVRALIX.EFDC.PropWashMeshLayer)obj;
				double time = timeControl.Value.Subtract(m_model.Timing.DateBase).TotalDays;
				UpdateTime_Layer(mesh, time, false);
			}
			else if (obj is OverlayLayer)
			{
				PolyLineChanged();
			}
			glControl.Invalidate();
		}

		public void ChangeBaseDate(ModelManager manager)
		{
			m_manager = manager;
			// The time array is rebuilt from the model's result times with the current base date,
			// and the index is reset to 0.
			TimeArray timeArray = new TimeArray(m_parent, m_model.Results.Times, m_model.Timing.DateBase);
			timeControl.SetTimeArray(m_manager, timeArray, 0);
		}

		void frmView2D_Activated(object sender, EventArgs e)
		{
		}

		protected override void WndProc(ref Message m)
		{
			try
			{
				if (m.Msg == WM_NCLBUTTONDOWN)
				{
					// A title-bar press records this form's position among the MDI children;
					// IndexOf gives -1 if it is not one of them.
					Act_Program.ActivedFormIdx = Array.IndexOf<Form>(m_parent.MdiChildren, this);
				}
				else if (m.Msg == WM_NCLBUTTONDBLCLK)
				{
					// A double-click on a form that is not the recorded one only updates the index
					// and returns, so the base handler never sees that double-click.
					int idx = Array.IndexOf<Form>(m_parent.MdiChildren, this);
					if (idx != Act_Program.ActivedFormIdx)
					{
						Act_Program.ActivedFormIdx = idx;
						return;
					}
				}
			}
			catch
			{
			}
			// Exceptions from the index lookup are ignored, so the message still reaches the base
			// handler.
			base.WndProc(ref m);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
