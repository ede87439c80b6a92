using System;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EE
{
    /// <summary>
    /// The 2D view's members that its pieces call and none of them holds: the layer manager's and
    /// selection's listeners, the GL set-up of the flat pass, the measuring and shape tools' end,
    /// and small helpers of the overlays (keeping them in view, restoring the window's place).
    /// </summary>
    public partial class frmView2D
    {
        private void layerControl_OnSelect(object sender, EventArgs e)
        {
            // The layer-dependent controls and the working polyline follow the selected layer.
            ControlsIC();
            PolyLineChanged();
            m_selectedlayer = layerControl.SelectedLayer;
            m_editing_mode = IsLayerEditable();
            glControl.Invalidate();
        }

        private void layers_OnBindData(object sender, EventArgs e)
        {
            layerControl.Layers = m_layers;
            layerControl.Invalidate();
            RefreshLegend();
        }

        private void layers_OnUpdateData(object sender, EventArgs e)
        {
            RefreshLegend();
            glControl.Invalidate();
        }

        private void layers_OnPropertiesChanged(object sender, EventArgs e)
        {
            RefreshLegend();
            glControl.Invalidate();
        }

        private void selection_OnChanged(object sender, EventArgs e)
        {
            selectedCells.UpdateSelectedCells(m_model, m_selection);
            statusLabel4.Text = m_selection.Count > 0 ? m_selection.Count + " selected" : "";
            if (m_parent is frmMain)
                (m_parent as frmMain).ControlsIC(timeControl.Index, layerControl.SelectedLayer, m_selection.Objects.Count);
            glControl.Invalidate();
        }

        /// <summary>A right click on the legend opens the view settings, which hold the legend's.</summary>
        private void legend_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                EditSetting();
        }

        /// <summary>Puts the window where FormClosing saved it.</summary>
        private void RestoreSettings()
        {
            CommonLib.GetSetting(MemberContextMapper.GetMemberName(unchecked(367687729 - -402334483) ^ 770007698), this);
        }

        /// <summary>Moves an overlay control back inside the GL view when it lies outside it.</summary>
        private void KeepInView(Control c)
        {
            if (c == null) return;
            Rectangle rc = glControl.ClientRectangle;
            if (c.Right > rc.Right) c.Left = rc.Right - c.Width - 5;
            if (c.Bottom > rc.Bottom) c.Top = rc.Bottom - c.Height - 5;
            if (c.Left < rc.Left) c.Left = rc.Left + 5;
            if (c.Top < rc.Top) c.Top = rc.Top + 5;
        }

        /// <summary>GL state of the flat 2D pass and the viewer's projection.</summary>
        private void SetupViewer()
        {
            if (!m_GlLoaded) return;
            glControl.MakeCurrent();
            GL.Disable(EnableCap.DepthTest);
            GL.Disable(EnableCap.CullFace);
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            m_viewer.SetupOrtho();
        }

        /// <summary>The view starts in the normal mouse mode (clicks select, drags pan).</summary>
        private void InitializeOptions()
        {
            ChangeMouseModeState(MouseMode.Normal);
        }

        /// <summary>
        /// Each paint draws in painter's order over the projection of the current bounds: no depth
        /// test, alpha blending for shaded layers, the text list cleared and every layer drawn anew
        /// in this frame.
        /// </summary>
        private void PrepareDrawing()
        {
            GL.Disable(EnableCap.DepthTest);
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            GL.LineWidth(1f);
            m_viewer.ClearBackground();
            ResetRedrawn();
        }

        /// <summary>
        /// Ends a drawn shape: the measuring line shows its length, a selection shape selects what
        /// it covers (adding to the selection when clearSelection is false).
        /// </summary>
        private void HandlePolylineComplete(bool clearSelection)
        {
            if (m_active_mode == MouseMode.Measure || m_active_mode == MouseMode.Measurement)
            {
                EndMeasurement(null);
                return;
            }
            SelectObjectsByShape(clearSelection);
            m_startdraw = false;
            glControl.Invalidate();
        }

        /// <summary>Shows the distance between the measure's start and end points in the status bar.</summary>
        private void EndMeasurement(object sender)
        {
            double dx = m_current.X - m_prev.X;
            double dy = m_current.Y - m_prev.Y;
            statusLabel2.Text = string.Format("Distance: {0:F2}", Math.Sqrt(dx * dx + dy * dy));
            m_startdraw = false;
            m_draw = EVRALIX.DrawMode.None;
            glControl.Invalidate();
        }

        /// <summary>Centres the view on a point the user types (X, Y in map units).</summary>
        private void ViewPoint()
        {
            Point3D center = m_viewer.Bounds.Center;
            EE_General.GenOpts.Caption = "View Point";
            EE_General.GenOpts.nOpts = 2;
            EE_General.GenOpts.Prompt = new string[] { "X", "Y" };
            EE_General.GenOpts.Def = new string[] { center.X.ToString(), center.Y.ToString() };
            EE_General.GenOpts.DefToolTips = new string[2];
            frmOptionView form = new frmOptionView(null);
            Utilities.SetControlCenter(this, form);
            if (form.ShowDialog(this) != DialogResult.OK) return;
            double x, y;
            if (double.TryParse(EE_General.GenOpts.Def[0], out x) && double.TryParse(EE_General.GenOpts.Def[1], out y))
                PanExtent(x - center.X, y - center.Y);
        }

        /// <summary>Shows or hides the map grid (graticule), adding it the first time.</summary>
        private void EditMapGridProperty()
        {
            foreach (object layer in m_layers)
            {
                if (layer is GraticuleLayer)
                {
                    (layer as GraticuleLayer).IsVisible = !(layer as GraticuleLayer).IsVisible;
                    glControl.Invalidate();
                    return;
                }
            }
            AddGraticuleLayer();
        }

        private Bitmap TakeScreenshot(Control control, Rectangle rect)
        {
            return GetControlBitmap(control, rect);
        }

        /// <summary>True when the layer being edited is an editable layer of the model.</summary>
        private bool IsLayerEditable()
        {
            Layer layer = layerControl.EditingLayer as Layer;
            return layer != null && layer.IsEditable;
        }

        private void ForceRedraw(object sender, EventArgs e)
        {
            glControl.Invalidate();
        }

        private void Layer_PropertiesChanged(object sender, EventArgs e)
        {
            RefreshLegend();
            glControl.Invalidate();
        }

        /// <summary>Edits the selected bed core of the bed core layer that asks for it.</summary>
        private void BedCoreLayer_OnModifyData(object sender, EventArgs e)
        {
            EE_BedCoreViewLayer layer = sender as EE_BedCoreViewLayer;
            if (layer == null) return;
            foreach (object obj in m_selection.Objects)
            {
                if (obj is BedCore)
                {
                    BedSediment.EditBedCore(this, layer, (BedCore)obj);
                    glControl.Invalidate();
                    return;
                }
            }
        }

        /// <summary>Forgets the picked polyline point and polygon.</summary>
        private void ResetPolySelection()
        {
            m_selected_point = -1;
            m_selected_poly = -1;
            m_pointindex = -1;
            m_polyindex = -1;
        }

        /// <summary>
        /// A closed polygon drawn in Polygon mode selects the grid cells it holds (adding to the
        /// selection when clearSelection is false).
        /// </summary>
        private void GenerateEFDCGrid(bool clearSelection)
        {
            if (m_model == null || m_poly.Points.Count < 3) return;
            if (clearSelection) m_selection.Clear(false);
            foreach (Cell cell in m_model.Grid.Cells)
            {
                if (cell != null && Geometry.InsidePolygon(cell.Xc, cell.Yc, m_poly))
                    m_selection.Add(cell);
            }
            glControl.Invalidate();
        }

        /// <summary>A boundary dialog asks the view to show a cell: it is selected and centred.</summary>
        private void FrmHZOnShowCell(object sender, EventArgs e)
        {
            Cell cell = sender as Cell;
            if (cell == null) return;
            m_selection.Clear(false);
            m_selection.Add(cell);
            Point3D center = m_viewer.Bounds.Center;
            PanExtent(cell.Xc - center.X, cell.Yc - center.Y);
            glControl.Invalidate();
        }

        /// <summary>
        /// Puts the layer's value at the cell into the value panel, where a paste (Ctrl+right click
        /// in Select mode) writes it back with the chosen operation.
        /// </summary>
        private void EditCellValue(Cell cell, EFDC_Layer layer)
        {
            EE_Surface surface = layer as EE_Surface;
            if (cell == null || surface == null) return;
            m_selection.Clear(false);
            m_selection.Add(cell);
            txtInput.Text = surface.GetCellValue(cell).ToString();
            pnlInput.Visible = true;
            KeepInView(pnlInput);
            glControl.Invalidate();
        }

        /// <summary>The zoom items of the context menu: the full extent, the selected layer's, or the selection's.</summary>
        private void ApplyEditOption(EditOptions option)
        {
            if (option == EditOptions.zoomlayer && layerControl.SelectedLayer is Layer)
            {
                ViewExtent((layerControl.SelectedLayer as Layer).Bounds);
            }
            else if (option == EditOptions.zoomselection && m_selection.Count > 0)
            {
                Bounds bounds = new Bounds();
                bool first = true;
                foreach (object obj in m_selection.Objects)
                {
                    Cell cell = obj as Cell;
                    if (cell == null) continue;
                    if (first) bounds.Assign(new Point3D(cell.Xc, cell.Yc, 0), new Point3D(cell.Xc, cell.Yc, 0));
                    else bounds.Add(cell.Xc, cell.Yc, 0);
                    first = false;
                }
                if (!first) ViewExtent(bounds);
            }
            else
            {
                ViewFullExtent();
            }
        }

        /// <summary>Shows the selected layer's name in the status bar.</summary>
        private void SelectedLayerLabel()
        {
            Layer layer = layerControl.SelectedLayer as Layer;
            statusLabel.Text = layer != null ? layer.Name : "";
        }

        /// <summary>After a saved layout switched the model, the view follows the new model.</summary>
        private void UpdateModelProperties()
        {
            m_selection.Model = m_model;
            m_coordtran.PrimaryZone = m_model.UTMZ;
            m_coordtran.SecondaryZone = m_model.UTMZ;
            m_layers.Projection.Zone = m_model.UTMZ;
            UpdateTitle();
        }

        /// <summary>The sidebar's overlays fold away (a layout saved without them).</summary>
        private void CollapseToStrip(Control c)
        {
            if (c != null) c.Visible = false;
        }
    }
}
