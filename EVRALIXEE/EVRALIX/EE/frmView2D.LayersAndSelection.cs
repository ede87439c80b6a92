/*
 * Creates the map layers of the 2D view, keeps the tile background in step with the viewer extent,
 * and turns clicks or imported files into entries of the shared selection. Each AddXxx method
 * builds one layer with an id of m_layers.Count + 1, sets its extent from the model grid and its
 * flags, and routes its edit and zoom-to-extent events to the form's handlers. It then registers
 * the layer through AddLayer or m_layers.AddLayer before the layer control can mark it editable or
 * selected. Picking walks m_layers in list order and fills m_selection. Edits to bottom elevation
 * come back through layer_DataSaving and are written into the grid cells.
 */
using EVRALIX.EFDC;
using EVRALIX.Properties;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;


namespace EVRALIX.EE
{
    /// <summary>
    /// Summary description for frmView2D.
    /// </summary>
    public partial class frmView2D : Form
    {
        /// <summary>
        /// Adds a hidden, unlabeled ConnectionLayer bound to the GridConnection parameter and
        /// pinned to time index 0. The layer must be added before SetLayerEditable, because the
        /// layer control can only mark a layer it already holds.
        /// </summary>
        private void AddBedCorePropertiesLayer(Model model, bool doEditing = false)
        {
            // The id is one past the current count: with 3 layers present the new layer gets id 4.
            ConnectionLayer pLayer = new ConnectionLayer(m_layers.Count + 1, model);
            pLayer.Parameter = model.GetParameter(Parameters.GridConnection);
            pLayer.Group = pLayer.Parameter.Group;
            pLayer.FixedLayer = true;
            pLayer.Name = pLayer.Parameter.Name;
            pLayer.LayerOption = 0;
            pLayer.IsLabeled = false;
            pLayer.FixedTime = true;
            pLayer.TimeIdx = 0;
            pLayer.IsLegendOn = false;
            pLayer.IsVisible = false;
            pLayer.OnModifyData += new EventHandler<EventArgs>(EditLayer_Click);
            pLayer.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);

            AddLayer(pLayer);

            if (doEditing)
            {
                layerControl.SetLayerEditable(pLayer, true);
            }
        }

        /// <summary>
        /// Adds a hidden MaskLayer bound to the GridMask parameter and pinned to time index 0;
        /// doEditing makes it editable only after it has been added.
        /// </summary>
        private void AddWaterColumnPropertiesLayer(Model model, bool doEditing = false)
        {
            MaskLayer wLayer = new MaskLayer(m_layers.Count + 1, model);
            wLayer.Parameter = model.GetParameter(Parameters.GridMask);
            wLayer.Group = wLayer.Parameter.Group;
            wLayer.FixedLayer = true;
            wLayer.Name = wLayer.Parameter.Name;
            wLayer.LayerOption = 0;
            wLayer.IsLegendOn = false;
            wLayer.FixedTime = true;
            wLayer.TimeIdx = 0;
            wLayer.IsVisible = false;
            wLayer.OnModifyData += new EventHandler<EventArgs>(EditLayer_Click);
            wLayer.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);

            AddLayer(wLayer);

            if (doEditing)
            {
                layerControl.SetLayerEditable(wLayer, true);
            }
        }

        /// <summary>
        /// Adds a selectable EE_Surface that shows model.Grid.BottomElevation. Unlike the
        /// fixed-time property layers it has FixedTime false, and it hooks DataSaving so that edits
        /// are written back to the cells by layer_DataSaving.
        /// </summary>
        private void AddBedComponentLayer(Model model)
        {
            int id = m_layers.Count + 1;

            EE_Surface layer = new EE_Surface(id, model, 
                model.GetParameter(Parameters.Bottom_Elevation), 
                model.Grid.BottomElevation, false, EVRALIX.EFDC.Parameter.View3DType.None);
            
            layer.FixedLayer = true;
            layer.Name = layer.Parameter.Name;
            layer.LayerOption = 0;
            layer.FixedTime = false;
            layer.TimeIdx = 0;
            layer.ID = id;
            // The extent is taken from the grid's X and Y limits, so zoom-to-extent frames the
            // whole grid.
            layer.Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
            layer.Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);
            layer.IsSelectable = true;
            layer.OnModifyData += new EventHandler<EventArgs>(EditLayer_Click);
            // Without this handler, values edited on the surface would not reach the cells' BELV
            // and Depth.
            layer.DataSaving += new EventHandler<EVRALIX.EFDCDataEventArgs>(layer_DataSaving);
            layer.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);

            AddLayer(layer);
        }

        /// <summary>
        /// Creates the tile background and keeps it in m_background, where UpdateView and the
        /// visibility handler read it. It starts hidden, so UpdateView computes a view but does not
        /// push it to the tiles until the layer is shown.
        /// </summary>
        private void AddBackgroundLayer(Model model)
        {
            int id = m_layers.Count + 1;
            // The model's UTM zone is passed to the tile layer and later read back as UTMZone by
            // UpdateView.
            int utmzone = model.UTMZ;

            m_background = new TileLayer(m_viewer, utmzone, id, false);
                        
            m_background.Name = "Tiles";
            m_background.ID = id;
            m_background.Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
            m_background.Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);
            m_background.IsSelectable = false;
            m_background.IsVisible = false;
            m_background.IsLegendOn = false;

            m_background.OnModifyData += new EventHandler<EventArgs>(EditLayer_Click);
            m_background.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);

            // Tile-layer invalidation triggers ForceRedraw, so the GL view is repainted whenever
            // the layer signals a change.
            m_background.Invalidated += new EventHandler(ForceRedraw);
            m_background.OnToggleVisibility += BackgroundLayer_OnToggleVisibility;

            m_background.Type = LayerType.TileLayer;
            // This layer is registered directly on m_layers instead of through AddLayer. The data
            // is then refreshed and the list is reassigned to layerControl so the control shows
            // the new entry.
            m_layers.AddLayer(m_background, false, true);
            m_layers.RefreshData();

            layerControl.Layers = m_layers;

            UpdateView();
        }

        /// <summary>
        /// Handles show/hide of the tile background. Showing it recomputes the tile view for the
        /// current extent before repainting, because the view was not updated while the layer was
        /// hidden.
        /// </summary>
        private void BackgroundLayer_OnToggleVisibility(object sender, EventArgs e)
        {
            if (!(sender is TileLayer bl)) return;

            if (bl.IsVisible)
            {
                UpdateView();
                glControl.Invalidate();
            }

            // While the compass is shown, it is refreshed between a GL update and a GL invalidate
            // after the background toggles.
            if (m_compass != null && m_compass.Visible)
            {
                glControl.Update();
                m_compass.Invalidate();
                m_compass.Refresh();                
                glControl.Invalidate();
            }

            // Pending window messages are pumped so the queued repaints run before the handler
            // returns.
            Application.DoEvents();
        }

        /// <summary>
        /// Recomputes the tile centre and zoom from the viewer's current bounds and the GL
        /// control's pixel size. It does nothing until AddBackgroundLayer has created m_background.
        /// </summary>
        public void UpdateView(bool changezoom = true)
        {
            if (m_background == null) return;

            int utm = m_background.UTMZone;
            double latitude, longitude;

            // The order is minX, minY, maxX, maxY of the viewer bounds, in the projected
            // coordinates of the given UTM zone.
            double[] limits =
            {
                m_viewer.Bounds.Min.X,
                m_viewer.Bounds.Min.Y,
                m_viewer.Bounds.Max.X,
                m_viewer.Bounds.Max.Y,
            };

            // Latitude, longitude and the form's zoom field are all written here, even when the
            // background is hidden, so zoom always holds the last computed value.
            OsmMercator.BestMapView(limits, glControl.Width, glControl.Height, utm, 0, 256,
                out latitude, out longitude, out zoom);

            // PointF takes X as longitude and Y as latitude.
            PointF center = new PointF((float)longitude, (float)latitude);
            if (m_background.IsVisible)
            {
                // With changezoom false, only the new centre and not the computed zoom or zone is
                // passed to the tile layer.
                if (changezoom)
                {
                    m_background.UpdateView(center, zoom, utm);
                }
                else
                {
                    m_background.UpdateView(center);
                }
            }
        }

        /// <summary>
        /// Writes saved surface values into the grid when the sender is an EE_Surface, data and
        /// model are present and the time index is 0; any other save is ignored. e.Data must be a
        /// float array indexed by cell number over 0..LC-1, and a null SelectedCells means every
        /// cell.
        /// </summary>
        private void layer_DataSaving(object sender, EFDCDataEventArgs e)
        {
            if (!(sender is EE_Surface) || e.Data == null || e.Model == null || e.TimeIndex != 0) return;

            float[] _data = (float[])e.Data;
            int[] selectedCells = e.SelectedCells;
            Model _model = e.Model;                        

            for (int j = 0; j < _model.Grid.LC; j++)
            {
                // Membership is tested with a linear Array.IndexOf for each cell, so the cost
                // grows with LC times the number of selected cells.
                if (selectedCells == null || Array.IndexOf(selectedCells, j) >= 0)
                {
                    var c = _model.Grid.Cells[j];

                    // The surface elevation is read before BELV changes, because the new depth is
                    // measured from it.
                    var elevation = c.SurfaceElevation;
                    // A NaN value (no value) leaves both BELV and depth as they were.
                    if (!float.IsNaN(_data[j]))
                    {
                        c.BELV = _data[j];
                        c.Depth = elevation - c.BELV;
                        // Depth never falls below HOFF. For example, with a surface of 10.0, a new
                        // BELV of 9.98 and HOFF of 0.05, the depth is 0.02 and is raised to 0.05;
                        // BELV stays at 9.98.
                        if (c.Depth <= _model.HOFF) c.Depth = _model.HOFF;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a hidden BoundaryLayer bound to the Boundaries parameter and clears the layer
        /// control's selection. Editing is then turned on only when requested.
        /// </summary>
        private void AddBedShearStressLayer(Model model, bool doEditing = false)
        {
            BoundaryLayer layer = new BoundaryLayer(m_layers.Count + 1, model);
            
            layer.Parameter = model.GetParameter(Parameters.Boundaries);
            layer.Group = layer.Parameter.Group;
            layer.FixedLayer = true;
            layer.Name = layer.Parameter.Name;
            layer.LayerOption = 0;
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsLegendOn = false;
            layer.IsVisible = false;
            layer.OnModifyData += new EventHandler<EventArgs>(EditLayer_Click);
            layer.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);

            AddLayer(layer);

            layerControl.ClearSelection();

            if (doEditing)
            {
                layerControl.SetLayerEditable(layer, true);
            }
        }

        /// <summary>
        /// Adds an empty ScatterLayer named "Scatter N" over the m_model grid extent. It is always
        /// made editable after the layer control selection has been cleared.
        /// </summary>
        private void AddScatterLayer()
        {
            int id = m_layers.Count + 1;

            ScatterLayer scatter = new ScatterLayer(m_viewer, id, false);
            scatter.Bounds.SetLimX(m_model.Grid.Xmin, m_model.Grid.Xmax);
            scatter.Bounds.SetLimY(m_model.Grid.Ymin, m_model.Grid.Ymax);
            scatter.Name = String.Format("Scatter {0}", id);
            scatter.Type = LayerType.ScatterLayer;
            scatter.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);

            AddLayer(scatter);

            layerControl.ClearSelection();
            layerControl.SetLayerEditable(scatter, true);
        }

        /// <summary>
        /// Adds a LabelLayer named "Label N" over the m_model grid extent and makes it editable
        /// straight away.
        /// </summary>
        private void AddLabelLayer()
        {
            int id = m_layers.Count + 1;

            LabelLayer scatter = new LabelLayer(id, false);
            scatter.Bounds.SetLimX(m_model.Grid.Xmin, m_model.Grid.Xmax);
            scatter.Bounds.SetLimY(m_model.Grid.Ymin, m_model.Grid.Ymax);
            scatter.Name = String.Format("Label {0}", id);
            scatter.Type = LayerType.LabelLayer;
            scatter.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);

            AddLayer(scatter);

            layerControl.SetLayerEditable(scatter, true);
        }

        /// <summary>
        /// Adds the EE_BedCoreViewLayer directly to m_layers rather than through AddLayer, makes it
        /// the selected layer in the control and repaints. Its modify events go to
        /// BedCoreLayer_OnModifyData instead of EditLayer_Click.
        /// </summary>
        private void AddBedCoreViewLayer()
        {
            int id = m_layers.Count + 1;

            EE_BedCoreViewLayer scatter = new EE_BedCoreViewLayer(m_viewer, id);
            scatter.Bounds.SetLimX(m_model.Grid.Xmin, m_model.Grid.Xmax);
            scatter.Bounds.SetLimY(m_model.Grid.Ymin, m_model.Grid.Ymax);
            scatter.Type = LayerType.BedCoreViewLayer;
            scatter.Name = "Bed Cores";
            scatter.IsSelectable = true;
            scatter.IsEditable = true;
            scatter.OnModifyData += new EventHandler<EventArgs>(BedCoreLayer_OnModifyData);
            scatter.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);


            m_layers.AddLayer(scatter, true, true);

            layerControl.SelectedLayer = scatter;

            glControl.Invalidate();
        }

        /// <summary>
        /// Adds an OverlayLayer that shares the form's coordinate transform m_coordtran and is
        /// typed as a scatter layer. Property changes on it force a redraw.
        /// </summary>
        private void AddOverlayLayer()
        {
            int id = m_layers.Count + 1;

            OverlayLayer ovl = new OverlayLayer(id, false);
            ovl.Bounds.SetLimX(m_model.Grid.Xmin, m_model.Grid.Xmax);
            ovl.Bounds.SetLimY(m_model.Grid.Ymin, m_model.Grid.Ymax);
            ovl.Name = String.Format("Overlay {0}", id);
            ovl.Type = LayerType.ScatterLayer;
            ovl.CoordTrans = m_coordtran;
            ovl.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);
            ovl.PropertiesChanged += new EventHandler<EventArgs>(ForceRedraw);
            AddLayer(ovl);

            layerControl.SetLayerEditable(ovl, true);
        }

        /// <summary>
        /// Adds a non-editable graticule over the current view box checked against the combined
        /// layer bounds. The UTM zone is 10 when no model is loaded and otherwise the active
        /// model's zone.
        /// </summary>
        private void AddGraticuleLayer()
        {
            int id = m_layers.Count + 1;

            Bounds myView = new Bounds();
            myView.Assign(m_viewer.ViewBox());
            myView.Check(m_layers.Bounds);

            int utmZone = 10;
            if (Manager.Models.Count > 0)
            {
                utmZone = ((Model)Manager.ActiveModel).UTMZ;
            }
            GraticuleLayer g = new GraticuleLayer(myView, utmZone, id);
            g.Name = "Graticule";
            g.Type = LayerType.ScatterLayer;
            g.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent); ;
            
            AddLayer(g);
            layerControl.SetLayerEditable(g, false);
        }

        /// <summary>
        /// Adds a hidden ModChanLayer for the ChannelModifier parameter. Its name is fixed to
        /// "Hydrodynamics" rather than taken from the parameter.
        /// </summary>
        private void AddHydrodynamicsModChanLayer(bool doEditing = false)
        {
            ModChanLayer layer = new ModChanLayer(m_layers.Count + 1, m_model);
            layer.Name = "Hydrodynamics";
            layer.Parameter = m_model.GetParameter(Parameters.ChannelModifier);
            layer.Group = layer.Parameter.Group;
            layer.FixedLayer = true;
            layer.LayerOption = 0;
            layer.IsLabeled = false;
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsLegendOn = false;
            layer.IsVisible = false;
            layer.OnModifyData += new EventHandler<EventArgs>(EditLayer_Click);
            layer.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);

            AddLayer(layer);


            if (doEditing)
            {
                layerControl.SetLayerEditable(layer, true);
            }
        }
        
        /// <summary>
        /// Adds a selectable ShipTrackLayer for m_model that is not editable at first. Its bounds
        /// are computed only after it has been added to the layer list.
        /// </summary>
        private void AddShipTrackLayer()
        {
            Bounds myView = new Bounds();
            myView.Assign(m_viewer.ViewBox());
            myView.Check(m_layers.Bounds);

            int id = m_layers.Count + 1;
            int _UTM = 10;

            if (Manager.Models.Count > 0)
            {
                _UTM = ((Model)Manager.ActiveModel).UTMZ;
            }

            EFDC.ShipTrackLayer layer = new EFDC.ShipTrackLayer(id, m_model, false, 0);
            layer.Name = "Ship";
            layer.Type = LayerType.ScatterLayer;
            layer.IsSelectable = true;
            layer.OnModifyData += new EventHandler<EventArgs>(EditLayer_Click);
            layer.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);
            AddLayer(layer);
            layerControl.SetLayerEditable(layer, false);
            layer.UpdateBounds(true, 0);
        }

        /// <summary>
        /// Shows the import dialog centred on this form and adds the track layer only when the
        /// dialog returns OK.
        /// </summary>
        private void AddPropWashLayer()
        {
            frmImportPropWashTracks frm = new frmImportPropWashTracks(m_model, null);
            Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                AddShipTrackLayer();
            }
        }

        /// <summary>
        /// Removes every EFDC_Layer that belongs to the given model and closes the form when no
        /// EFDC_Layer from another model remains. Layers of other types, such as the tiles, do not
        /// keep the form open.
        /// </summary>
        public void CloseModel(Model model)
        {
            bool allClosed = true;

            // The loop runs backwards so that RemoveAt does not shift layers that have not been
            // visited yet.
            for (int I = m_layers.Count - 1; I >= 0; I--)
            {
                if (m_layers[I] is EFDC_Layer && ((EFDC_Layer)m_layers[I]).Model == model)
                    m_layers.RemoveAt(I);
                else if (m_layers[I] is EFDC_Layer)
                {
                    allClosed = false;
                }
            }

            if (allClosed)
                Close();
        }

        /// <summary>
        /// Reacts to a layer data change by repainting and re-reading the editing mode. In editing
        /// mode the selection's cell properties are edited before the cell info is refreshed with
        /// false; otherwise the cell info is refreshed with true. The main form, the selected-cells
        /// panel and the status text are then brought up to date.
        /// </summary>
        private void Layer_OnModifyData(object sender, EventArgs e)
        {
            glControl.Invalidate();

            m_editing_mode = IsLayerEditable();

            if (m_editing_mode)
            {
                EditCellProperties(m_selection);
                GetCellInfo(false);
            }
            else
            {
                GetCellInfo(true);
            }

            // The main form receives the current time index, the selected layer and the number of
            // selected objects; other parent types are not notified.
            if (m_parent is frmMain)
            {
                ((frmMain)m_parent).ControlsIC(timeControl.Index, layerControl.SelectedLayer, m_selection.Objects.Count);
            }

            selectedCells.UpdateSelectedCells(m_model, m_selection);

            // The status text is empty when nothing is selected; otherwise it is the selection's
            // text followed by " selected".
            statusLabel4.Text = m_selection.Count > 0 ? m_selection.ToString() + " selected" : "";
        }

        public void ClearSelection()
        {
            // Picking code calls Clear(false), whereas this public entry passes true.
            m_selection.Clear(true);
        }


        public void InvertSelection()
        {
            // The selection is tied to the current model before it is inverted.
            m_selection.Model = m_model;
            m_selection.Invert();
        }

        public void UpdateSelection2DVGrid()
        {
        }

        /// <summary>
        /// Picks what lies under a click, using the tolerance m_sel_tol converted into a world
        /// distance by the viewer. Layers are tried in list order. The first hit on an overlay,
        /// scatter, LPT, ship-track or prop-wash layer replaces the selection and returns true,
        /// while a cell hit ends the loop. method 0 replaces the selection, 1 adds, -1 removes, and
        /// 2 selects the cells between last and this cell.
        /// </summary>
        public bool SelectObjectAtPoint(Point3D pt, Point location, int method, object last = null)
        {
            object selected = null;
            float distance = (float)m_viewer.Distance(m_sel_tol);

            for (int I = 0; I < m_layers.Count; I++)
            {
                if (m_layers[I] is OverlayLayer)
                {
                    OverlayLayer overlay = (OverlayLayer)m_layers[I];
                    // Overlays are picked with a ray from the screen location, whereas the other
                    // layers use the world point pt.
                    Ray3D ray = new Ray3D(location.X, location.Y);
                    if (overlay.IsVisible && overlay.IsSelectable)
                    {
                        selected = overlay.GetObjectAt(m_viewer, ray, distance);
                        if (selected is Object3D)
                        {
                            m_selection.Clear(false);
                            m_selection.Add(selected);
                            m_selectObject = true;
                            layerControl.SelectedLayer = m_layers[I];
                            glControl.Invalidate();

                            return true;
                        }
                    }
                }
                else if (m_layers[I] is ScatterLayer)
                {
                    ScatterLayer scatter = (ScatterLayer)m_layers[I];
                    if (scatter.IsVisible && scatter.IsSelectable)
                    {
                        selected = scatter.GetObjectAt(pt, distance);
                        if (selected is List<object>)
                        {
                            m_selection.Clear(false);
                            // A list result from a scatter layer means several objects lie within
                            // the distance, and all of them are selected together.
                            m_selection.AddRange(new List<object>((IEnumerable<object>)selected));                            
                            return true;
                        }
                        else if (selected is EVRALIX.Point3D || selected is BedCore)
                        {
                            m_selection.Clear(false);
                            m_selection.Add(selected);                            
                            return true;
                        }
                    }
                }
                else if (m_layers[I] is LPTLayer)
                {
                    LPTLayer lpt = (LPTLayer)m_layers[I];
                    if (lpt.IsVisible && lpt.IsSelectable)
                    {
                        selected = lpt.GetObjectDrifterPositionAt(m_viewer, pt, distance);
                        if (selected is List<object>)
                        {
                            m_selection.Clear(false);
                            m_selection.AddRange(new List<object>((IEnumerable<object>)selected));
                            return true;
                        }
                        else if (selected is EFDC.Cell || selected is EVRALIX.Point3D || selected is EFDC.DrifterPosition)
                        {
                            m_selection.Clear(false);
                            m_selection.Add(selected);
                            return true;
                        }
                    }
                }
                else if (m_layers[I] is CalibrationStationLayer)
                {
                    CalibrationStationLayer scatter = (CalibrationStationLayer)m_layers[I];
                    if (scatter.IsVisible && scatter.IsSelectable)
                    {
                        // A hit here is kept in selected but does not return, so later layers can
                        // still overwrite it.
                        selected = scatter.GetObjectAt(pt, distance);
                    }
                }
                else if (m_layers[I] is EE_Surface)
                {
                    EE_Surface layer = (EE_Surface)m_layers[I];
                    if (layer.IsVisible && layer.IsSelectable)
                    {
                        selected = layer.GetObjectAt(pt, distance);                        
                        if (selected is EFDC.Cell)
                        {
                            EFDC.Cell cell = (EFDC.Cell)selected;

                            switch (method)
                            {
                                case 0:
                                    m_selection.Clear(false);
                                    m_selection.Add(cell);

                                    // The grid's own selection flags are cleared so that only this
                                    // cell keeps IsSelected, which keeps the flags matching
                                    // m_selection.
                                    cell.Grid.ClearSelection();
                                    cell.IsSelected = true;
                                    break;
                                case 1:
                                    m_selection.Add(cell);
                                    cell.IsSelected = true;
                                    break;
                                case -1:
                                    m_selection.Remove(cell);
                                    cell.IsSelected = false;
                                    break;
                                case 2:
                                    if (last is EFDC.Cell)
                                    {
                                        // The range runs from the previous cell to this one;
                                        // without a previous cell, mode 2 falls back to adding the
                                        // single cell.
                                        m_selection.AddCells((EFDC.Cell)last, cell);
                                    }
                                    else
                                    {
                                        m_selection.Add(cell);
                                        cell.IsSelected = true;
                                    }
                                    break;
                            }

                            glControl.Invalidate();
                            break;
                        }
                        else continue;
                    }
                                        
                }
                else if (m_layers[I] is EVRALIX.EFDC.ShipTrackLayer)
                {
                    EVRALIX.EFDC.ShipTrackLayer track = (EFDC.ShipTrackLayer)m_layers[I];
                    if (track.IsVisible && track.IsSelectable)
                    {
                        if (track.IsEditable)
                        {
                            // On an editable track with an empty selection, the object under the
                            // click is selected first so that a track point can be grabbed
                            // straight away.
                            if (m_selection.Count == 0)
                            {
                                selected = track.GetObjectAt(pt, distance);
                                if (selected != null)
                                {
                                    m_selection.Clear(false);
                                    m_selection.Add(selected);
                                }
                            }

                            if (m_selection.Count > 0 && m_selection[0] is SelectedObject)
                            {
                                SelectedObject obj = (SelectedObject)m_selection[0];

                                // When the selected object is at least three levels deep and its
                                // third level is a track point within the distance of the click,
                                // it becomes m_movingObject, which starts a drag instead of a new
                                // selection.
                                if (obj.Level > 2 && obj.Objects[2] is EFDC.ShipTrackPoint)
                                {
                                    EFDC.ShipTrackPoint p = (EFDC.ShipTrackPoint)obj.Objects[2];
                                    if (pt.IsCloseTo(p.x, p.y, distance))
                                    {
                                        m_movingObject = obj;
                                        return true;
                                    }
                                }
                            }
                        }

                        // If no drag started, the pick is repeated and any hit replaces the
                        // selection.
                        selected = track.GetObjectAt(pt, distance);
                        if (selected != null)
                        {
                            m_selection.Clear(false);
                            m_selection.Add(selected);
                            return true;
                        }
                    }
                }
                else if (m_layers[I] is PropWashMeshLayer)
                {
                    PropWashMeshLayer layer = (PropWashMeshLayer)m_layers[I];
                    if (layer.IsVisible && layer.IsSelectable)
                    {
                        selected = layer.GetObjectAt(pt, distance);
                        if (selected != null)
                        {
                            m_selection.Clear(false);
                            m_selection.Add(selected);
                            return true;
                        }
                    }
                }
                else if (m_layers[I] is EFDC_Layer)
                {
                    EFDC_Layer layer = (EFDC_Layer)m_layers[I];
                    if (layer.IsVisible && layer.IsSelectable)
                    {
                        selected = layer.GetGridCellAtPoint(pt, distance);
                        if (selected is EFDC.Cell)
                        {
                            EFDC.Cell cell = (EFDC.Cell)selected;

                            switch (method)
                            {
                                case 0:
                                    m_selection.Clear(false);
                                    m_selection.Add(cell);

                                    cell.Grid.ClearSelection();
                                    cell.IsSelected = true;
                                    break;
                                case 1:
                                    m_selection.Add(cell);
                                    cell.IsSelected = true;
                                    break;
                                case -1:
                                    m_selection.Remove(cell);
                                    cell.IsSelected = false;
                                    break;
                                case 2:
                                    if (last is EFDC.Cell)
                                    {
                                        m_selection.AddCells((EFDC.Cell)last, cell);
                                    }
                                    else
                                    {
                                        m_selection.Add(cell);
                                        cell.IsSelected = true;
                                    }
                                    break;
                            }

                            
                            // A cell hit on this layer also clears the third status label.
                            statusLabel3.Text = "";

                            glControl.Invalidate();
                            break;
                        }
                    }
                }

                // The label check stands outside the else-if chain, so it runs for every layer
                // that the chain has not already returned or broken out of.
                if (m_layers[I] is LabelLayer)
                {
                    LabelLayer scatter = (LabelLayer)m_layers[I];
                    if (scatter.IsVisible && scatter.IsSelectable)
                    {
                        selected = scatter.GetObjectAt(pt, distance);
                        if (selected is TextLabel) return true;
                    }
                }
            }

            // The result is true only when the last picked object is a cell. Non-cell hits that
            // did not return earlier, such as calibration stations, give false.
            return selected is EFDC.Cell;
        }

        public void SelectByPolygonFile(String fileName)
        {
            List<object> objs = new List<object>();
            m_layers.SelectByPolygonFile(objs, fileName);
            // Duplicates are removed before adding, so a cell inside several polygons is added
            // once.
            m_selection.AddRange(objs.Distinct().ToList());
        }

        public void SelectByPolylineFile(String fileName)
        {
            List<object> objs = new List<object>();
            m_layers.SelectByPolylineFile(objs, fileName);
            // Polyline hits are added as returned, without duplicate removal.
            m_selection.AddRange(objs);
        }

        /// <summary>
        /// Selects every grid cell that contains at least one point from an XYZ file. It returns
        /// without a change when no model is loaded or the file does not exist.
        /// </summary>
        public void SelectByXyzFile(String fileName)
        {
            if (m_model == null || !File.Exists(fileName)) return;
            int cellCount = m_model.Grid.LC;
            Array.Clear(new bool[cellCount], 0, cellCount);

            // The points are loaded into a temporary scatter layer with id 0, which is never added
            // to m_layers.
            ScatterLayer layer = new ScatterLayer(m_viewer, 0, false);

            layer.LoadFromFile(fileName);

            var bag = new ConcurrentBag<EFDC.Cell>();

            // Cells are tested in parallel against every point, and the thread-safe bag collects
            // the hits. A cell that contains several points is added once per point, and the bag
            // returns cells in no set order.
            Parallel.For(0, cellCount, i =>
            {
                for (int j = 0; j < layer.Objects.Count; j++)
                {
                    Point3D point = layer.Objects[j] as Point3D;
                    if (point != null && m_model.Grid.Cells[i].Contains(point.X, point.Y))
                    {
                        bag.Add(m_model.Grid.Cells[i]);
                    }
                }
            });

            foreach (var cell in bag)
            {
                m_selection.Add(cell);
            }
        }
    }
}
