/*
 * Restores the 2D view form from one section of a settings file: window and sidebar placement
 * first, then the layer list, viewer, legend, compass, scale bar, time frames, status panels,
 * selected cell and time array, and finally a rescale and redraw. Layers are read one at a time
 * from numbered sub-sections. A throwaway Layer reads each sub-section to learn its type, and the
 * type decides how the real layer is built. File-based layers go through the layer manager.
 * Composite layers go through NewComposite, which builds one sub-layer from each of two models.
 * Model result layers are checked by ReloadEFDCLayer against the current model's sizes before
 * EFDC_Layers.ChangeViewOptions builds them. All of these paths share m_layers, m_model, m_manager
 * and timeControl. m_model is switched before any layer is built because the builders read it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EFDC;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EE
{
    public partial class frmView2D : System.Windows.Forms.Form
    {
        #region Public Functions
        /// <summary>
        /// Returns true only when the section stores a positive layer count and every later step
        /// finishes without an exception. isLocation decides whether the form's saved placement is
        /// applied and also whether the saved model path may replace the current model. isShow is
        /// passed only to the form's own ReadControl call; the sidebar, legend and other panels
        /// always get true for both flags.
        /// </summary>
        public bool LoadIniFile(IniFile fi, string section, bool isLocation = true, bool isShow = true)
        {
            string temp = "";
            string key = "";
            bool rv = false;

            try
            {
                // The wait cursor is reset both at the end of the try block and in the catch
                // block, so a failed load does not leave it showing.
                Cursor = Cursors.WaitCursor;

                key = "Form";
                fi.ReadControl(this, section, key + "Default", isLocation, isShow);
                // The window state is applied after ReadControl, and falls back to Normal when the
                // key is missing.
                WindowState = (FormWindowState)fi.ReadInteger(section, key + "WindowState", (int)FormWindowState.Normal);

                key = "Sidebar";
                fi.ReadControl(layerControl, section, key + "Default", true, true);

                //Read in the layer manager
                key = "Num";
                // A missing key reads as 0. In that case no layer, viewer, legend or panel setting
                // is restored, only the sidebar is collapsed, and the method returns false.
                int n = fi.ReadInteger(section, key + "Layers", 0);
                if (n > 0)
                {
                    // Layer sections are numbered from 1 as the layer manager writes them, so the
                    // first is "<section>-1Filter" and the twelfth is "<section>-12Filter". The
                    // model path is taken from the first layer only.
                    temp = section + string.Format("-{0}Filter", 1);

                    Model model = null;
                    // The path is used only when isLocation is true and the directory exists.
                    // Otherwise, or when the manager does not know the path, the current model is
                    // kept.
                    string path = fi.ReadString(temp, "ModelPath", "");
                    if (isLocation && System.IO.Directory.Exists(path) == true)
                    {
                        model = this.m_manager.FindModel(path);
                    }
                    // UpdateModelProperties runs only on an actual change of model, not when the
                    // stored path resolves to the model already shown.
                    if (model != null && model != this.m_model)
                    {
                        this.m_model = model;
                        UpdateModelProperties();
                    }

                    //Remove existing color bars
                    foreach (var layer in m_layers)
                    {
                        // Surface layers keep their color bar controls inside layerControl. These
                        // bars are hidden and removed from the control before the layer list is
                        // emptied.
                        if (layer is EE_Surface)
                        {
                            var sf = (layer as EE_Surface);
                            if (sf.ColorBar != null)
                            {
                                sf.ColorBar.Visible = false;
                                this.layerControl.Controls.Remove(sf.ColorBar);
                            }
                        }
                    }

                    m_layers.Clear();
                    // m_background is cleared together with the list, so that an EE_Background
                    // entry further down can build a new background layer.
                    m_background = null;

                    for (int i = 1; i <= n; i++)
                    {
                        Layer layer = null;
                        try
                        {
                            // This Layer is only a probe: its Type and FileName choose the branch
                            // below. The concrete layer built in each branch reads the same
                            // sub-section again.
                            layer = new Layer();
                            layer.ReadIniFile(fi, section + string.Format("-{0}Filter", i));

                            key = section + string.Format("-{0}Filter", i);
                            switch (layer.Type)
                            {
                                case LayerType.Shape:
                                case LayerType.Raster:
                                case LayerType.ImageFile:
                                case LayerType.S1Chart:
                                case LayerType.Drawing:
                                case LayerType.DrawingLayer:
                                case LayerType.AllShapes:
                                case LayerType.RectShape:
                                case LayerType.Flowmap:
                                case LayerType.FlowmapStops:
                                case LayerType.FlowmapCirclePlot:
                                case LayerType.FlowmapWindRose:
                                case LayerType.FlowmapMonthlyPlot:
                                case LayerType.FlowmapMonthlyWindRose:
                                case LayerType.CrossSection:
                                    {
                                        // A file-based entry whose file no longer exists is
                                        // skipped without a message.
                                        if (File.Exists(layer.FileName))
                                        {
                                            // c0 is the layer count before loading. The returned
                                            // layer's index is looked up. If the index falls
                                            // outside IsBetween(0, c0), for example -1 when the
                                            // layer is not found, it is replaced by c0, the slot a
                                            // newly appended layer takes. With 3 layers before the
                                            // load, c0 = 3, and the saved settings are applied
                                            // only if the count is now exactly 4 and slot 3 holds
                                            // a layer.
                                            int c0 = this.m_layers.Count;
                                            layer = this.m_layers.LoadLayerFromFile(m_viewer, layer.Type, layer.FileName, this.m_coordtran, this.Layer_ViewExtent, false, true, null);
                                            var ix0 = this.m_layers.Layers.IndexOf(layer);
                                            if (Utilities.IsBetween(ix0, 0, c0) == false) { ix0 = c0; }
                                            if (this.m_layers.Count == c0 + 1 && this.m_layers[ix0] != null)
                                            {
                                                (this.m_layers[ix0] as Layer).ReadIniFile(fi, key);
                                            }
                                        }
                                    }
                                    break;
                                case LayerType.Label:
                                    {
                                        // Label, composite and ADCP layers are given Count + 1 as
                                        // their id, which is the position they will take in the
                                        // list.
                                        var lay = new EVRALIX.LabelLayer(this.m_layers.Count + 1, false);
                                        lay.ReadIniFile(fi, key);
                                        this.AddLayer(lay);
                                    }
                                    break;
                                case LayerType.CompositeSurface:
                                    {
                                        var lay = new EFDC.CompositeLayer(this.m_layers.Count + 1);
                                        this.NewComposite(fi, key, lay);
                                    }
                                    break;
                                case LayerType.CompositeVectors:
                                    {
                                        var lay = new EFDC.CompositeVector(this.m_layers.Count + 1);
                                        this.NewComposite(fi, key, lay);
                                    }
                                    break;
                                case LayerType.ADCP:
                                    {
                                        var lay = new EVRALIX.ADCPLayer(this.m_layers.Count + 1, false);
                                        lay.ReadIniFile(fi, key);
                                        this.AddLayer(lay);
                                    }
                                    break;
                                case LayerType.EE_Background:
                                    {
                                        // A background layer is created only if m_layers holds
                                        // none yet. The list was cleared above, so only a second
                                        // EE_Background entry in the same file is blocked from
                                        // creating another one.
                                        bool isok = true;
                                        foreach (Layer lay in m_layers)
                                        {
                                            if ((int)lay.Type == (int)LayerType.EE_Background)
                                            {
                                                isok = false;
                                                break;
                                            }
                                        }
                                        if (isok == true) { this.AddBackgroundLayer(this.m_model); }
                                        // Whenever m_background holds a layer, it takes this
                                        // entry's settings, whether it was just created or already
                                        // existed.
                                        if (this.m_background != null)
                                        {
                                            this.m_background.ReadIniFile(fi, key);
                                        }
                                    }
                                    break;
                                default:
                                    {
                                        // The ship-track and prop-wash mesh entries are dropped
                                        // through continue when the current model has prop wash
                                        // off. The loop then moves to the next index and nothing
                                        // is added for this entry.
                                        var lay = new EVRALIX.EFDC_Layer(0);
                                        if (this.m_model.IsPropWashOn == false)
                                        {
                                            if (layer.Type == LayerType.EE_ShipTrack || layer.Type == LayerType.EE_PropWashMesh)
                                            { continue; }
                                        }

                                        if (layer.Type == LayerType.EE_ShipTrack)
                                        {
                                            // A ship track layer takes its file name from the
                                            // probe layer. It is created visible and selectable
                                            // before its saved settings are read.
                                            var gl0 = new EFDC.ShipTrackLayer(this.m_layers.Count + 1, this.m_model, false, 0);
                                            gl0.IsVisible = true;
                                            gl0.IsSelectable = true;
                                            gl0.OnViewExtent += new EventHandler<EventArgs>(this.Layer_ViewExtent);
                                            gl0.FileName = layer.FileName;
                                            gl0.ReadIniFile(fi, key);
                                            lay = gl0;
                                        }
                                        else if (layer.Type == LayerType.EE_PropWashMesh)
                                        {
                                            lay = new EFDC.PropWashMeshLayer(this.m_layers.Count + 1, this.m_model, 0);
                                            lay.Model = this.m_model;
                                            lay.ReadIniFile(fi, key);
                                        }
                                        else
                                        {
                                            lay.Model = this.m_model;
                                            lay.ReadIniFile(fi, key);
                                        }

                                        // Entries whose saved layer or class index no longer fits
                                        // the current model are dropped silently here.
                                        if (this.ReloadEFDCLayer(lay) == true)
                                        {
                                            EVRALIX.EFDC_Layer gl = null;
                                            // The view time is expressed against the layer model's
                                            // DateBase. GetLayerTimes turns it into a record index
                                            // and time, and a negative index is clamped to the
                                            // first record.
                                            double date = this.timeControl.GetTime(lay.Model.Timing.DateBase);
                                            int ix = 0;
                                            double t = 0;
                                            this.GetLayerTimes(lay, date, out ix, out t);
                                            if (ix < 0) { ix = 0; }
                                            // ChangeViewOptions builds the displayable layer into
                                            // gl through the ref argument. If gl comes back null,
                                            // nothing is added for this entry.
                                            EFDC.EFDC_Layers.ChangeViewOptions(
                                                lay.ID,
                                                lay.Model,
                                                lay.Parameter.ID,
                                                t, ix,
                                                lay.LayerOption,
                                                lay.Level,
                                                ref gl,
                                                lay.ClassOption,
                                                lay.StationId,
                                                lay.BlockTimeId,
                                                lay.ToxicOption,
                                                lay.WQOption,
                                                lay.DOCutoff,
                                                lay.TimeOption,
                                                lay.TimeLen,
                                                this.diag,
                                                true,
                                                false);
                                            if (gl != null)
                                            {
                                                gl.Manager = this.m_layers;
                                                // The built layer reads the same sub-section again,
                                                // so the display settings saved with the entry are
                                                // applied to the new object.
                                                gl.ReadIniFile(fi, key);

                                                //Get Appropriate units
                                                if (gl.Parameter.ID == Parameters.WQ_Bio)
                                                {
                                                    // For biota parameters the unit label depends on the
                                                    // saved WQOption. The first unit returned is used,
                                                    // and the label is left unchanged when no units come
                                                    // back.
                                                    Units[] units = null;
                                                    EFDC.Parameter.Biota.GetUnits((EFDC.WQBioUnitOptions)lay.WQOption, out units);
                                                    if (units != null)
                                                    {
                                                        gl.LayerUnits = units[0].Abbr;
                                                    }
                                                }
                                                else if (gl.Parameter.ID == Parameters.WQ_Bio_Density)
                                                {
                                                    Units[] units = null;
                                                    EFDC.Parameter.BiotaDensity.GetUnits((EFDC.WQBioUnitOptions)lay.WQOption, out units);
                                                    if (units != null)
                                                    {
                                                        gl.LayerUnits = units[0].Abbr;
                                                    }
                                                }

                                                // These handlers connect the layer to editing,
                                                // zoom-to-extent, visibility toggling and time
                                                // series extraction on this form.
                                                gl.OnModifyData += new System.EventHandler<System.EventArgs>(this.EditLayer_Click);
                                                gl.OnViewExtent += new System.EventHandler<System.EventArgs>(this.Layer_ViewExtent);
                                                gl.OnToggleVisibility += new System.EventHandler<System.EventArgs>(this.Layer_OnToggleVisibility);
                                                gl.OnExtractTSData += new EventHandler<EventArgs>(this.ExtractAvgTS);

                                                // m_manager.RefreshData runs after each model layer
                                                // is added, not once at the end of the loop.
                                                this.m_layers.AddLayer(gl, false, true);
                                                m_manager.RefreshData();
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                        catch (Exception e1)
                        {
                            // An error in one layer shows its name and message. The break then
                            // stops loading any later layers, but the remaining view settings are
                            // still restored.
                            if (layer != null)
                            {
                                MessageBox.Show(string.Format("There was an error loading layer: {0}.\r\n{1}", layer.Name, e1.Message), "Load Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            break;
                        }
                    }

                    if (this.m_layers != null)
                    {
                        // The sidebar control is given the rebuilt list so that it shows the
                        // layers that were loaded.
                        layerControl.Layers = this.m_layers;
                    }

                    this.m_viewer.ReadIniFile(fi, section);
                    // The viewer's saved settings are applied first, then its view is fitted to
                    // the GL control's client area. The legend refresh below uses this viewer.
                    this.m_viewer.SetView(glControl.ClientRectangle);

                    key = "Legend";
                    fi.ReadControl(m_legend, section, key + "Default", true, true);
                    // The legend reads keys prefixed "Legend" inside the main section. The compass
                    // and scale bar instead read their own "<section>.Compass" and
                    // "<section>.ScaleBar" sections with an empty prefix.
                    m_legend.ReadIniFile(fi, section, key);
                    if (this.m_legend != null && this.m_legend.Visible == true)
                    {
                        // The legend is refreshed only when it is visible, using the model, the
                        // loaded layers and the time control's text.
                        m_legend.Refresh(m_model, m_layers, timeControl.ToString(), this.m_viewer);
                        m_legend.Invalidate();
                    }


                    key = "Compass";
                    fi.ReadControl(m_compass, section, key + "Default", true, true);
                    m_compass.ReadIniFile(fi, section + "." + key, "");
                    if (m_compass.Visible == true) { m_compass.Invalidate(); }

                    key = "ScaleBar";
                    fi.ReadControl(m_scalebar, section, key + "Default", true, true);
                    m_scalebar.ReadIniFile(fi, section + "." + key, "");
                    if (m_scalebar.Visible == true) { m_scalebar.Invalidate(); }

                    // Time frames are read from the same section.
                    this.ReadTimeFrames(fi, section);

                    key = "StatusBar";
                    fi.ReadControl(objectProperties, section, key + "Default", true, true);
                    if (objectProperties.Visible == true) objectProperties.Invalidate();

                    key = "InputLegend";
                    fi.ReadControl(pnlInput, section, key + "Default", true, true);
                    if (pnlInput.Visible == true) pnlInput.Invalidate();

                    key = "CellProperties";
                    fi.ReadControl(lblInfo, section, key + "Default", true, true);
                    if (this.lblInfo.Visible == true)
                    {
                        // The stored cell index counts from 1, so a stored 1 selects Cells[0]. A
                        // missing key reads as -1 and hides the cell panel instead of selecting a
                        // cell. This lookup runs only when the panel came back visible from
                        // ReadControl.
                        int v = fi.ReadInteger(section, key + "CellIndex", -1);
                        if (v != -1)
                        {
                            m_selection.Clear(false);
                            Cell cell = m_model.Grid.Cells[v - 1];
                            m_selection.Add(cell);
                            GetCellInfo(true);
                            this.lblInfo.Invalidate();
                        }
                        else
                        {
                            this.lblInfo.Visible = false;
                        }
                    }

                    //Update time
                    timeControl.TimeArray.ReadIniFile(fi, string.Format("{0}.Time", section), "");

                    //Update View
                    AutoScaleView(null);
                    // The view is updated and redrawn only after the layers, viewer settings and
                    // time array are all in place.
                    UpdateView(true);
                    ReDraw();
                    rv = true;
                }

                //Adjust controls to strip.
                this.CollapseSidebar();

                // The sidebar collapse above runs whether or not any layers were loaded.
                Cursor = Cursors.Default;
            }
            catch (Exception e)
            {
                Cursor = Cursors.Default;
                // Any exception not caught by the per-layer handler ends up here. Examples are a
                // failing control read or a stored cell index outside the grid. The method then
                // returns false, and the steps after the failure are skipped.
                MessageBox.Show("There was an error reading the 2D View Settings.\r\n" + e.Message);
            }
            return rv;
        }
        /// <summary>
        /// Collapses the layer list, legend, compass, scale bar, input legend and cell panel to the
        /// strip. It is called at the end of every successful LoadIniFile, whether or not layers
        /// were read.
        /// </summary>
        private void CollapseSidebar()
        {
            this.CollapseToStrip(this.layerControl);
            this.CollapseToStrip(this.m_legend);
            this.CollapseToStrip(this.m_compass);
            this.CollapseToStrip(this.m_scalebar);
            this.CollapseToStrip(this.pnlInput);
            this.CollapseToStrip(this.lblInfo);
        }
        /// <summary>
        /// Builds a composite surface from two models. It reads the composite's settings, then
        /// looks up the models at BasePath and SecondPath. If both directories exist and both
        /// models are known to the manager, it builds one surface layer per model using the
        /// composite's own view options and hands both to AssignData. If either path or model is
        /// missing, the composite is still added to the list, but without sub-layers.
        /// </summary>
        private void NewComposite(IniFile fi, string key, CompositeLayer gl)
        {
            //Get the time of the main model
            double date = this.timeControl.Value.Subtract(m_model.Timing.DateBase).TotalDays;
            // The date is taken as days since the main model's DateBase and the index as the time
            // control's current index. Both sub-layers use these same values, whatever the timing
            // of their own models.
            int ix = this.timeControl.Index;

            // The model must be set before ReadIniFile, which runs with the main model in place.
            // Only afterwards are BasePath and SecondPath read.
            gl.Model = m_model;
            gl.ReadIniFile(fi, key);

            string spath1 = gl.BasePath;
            string spath2 = gl.SecondPath;
            if (System.IO.Directory.Exists(spath1) && System.IO.Directory.Exists(spath2))
            {
                Model model1 = this.m_manager.FindModel(spath1);
                Model model2 = this.m_manager.FindModel(spath2);
                if (model1 != null && model2 != null)
                {
                    EFDC_Layer lay1 = null;
                    EFDC_Layers.ChangeViewOptions(
                        gl.ID,
                        model1,
                        gl.Parameter.ID,
                        date,
                        ix,
                        gl.LayerOption,
                        gl.Level,
                        ref lay1,
                        gl.ClassOption,
                        gl.StationId,
                        gl.BlockTimeId,
                        gl.ToxicOption,
                        gl.WQOption,
                        gl.DOCutoff,
                        gl.TimeOption,
                        gl.TimeLen,
                        this.diag,
                        false,
                        false);

                    EFDC_Layer lay2 = null;
                    EFDC_Layers.ChangeViewOptions(
                        gl.ID,
                        model2,
                        gl.Parameter.ID,
                        date,
                        ix,
                        gl.LayerOption,
                        gl.Level,
                        ref lay2,
                        gl.ClassOption,
                        gl.StationId,
                        gl.BlockTimeId,
                        gl.ToxicOption,
                        gl.WQOption,
                        gl.DOCutoff,
                        gl.TimeOption,
                        gl.TimeLen,
                        this.diag,
                        false,
                        false);

                    //Save the layers
                    gl.BaseLayer = lay1 as EE_Surface;
                    // The as casts leave a sub-layer null when ChangeViewOptions produced nothing
                    // or a layer that is not a surface. AssignData is called in either case.
                    gl.SecondaryLayer = lay2 as EE_Surface;
                    gl.AssignData();
                }
            }

            if (gl != null)
            {
                // The composite is wired to the same edit, extent and visibility handlers as model
                // layers, but not to time series extraction, and it is appended without a
                // RefreshData call.
                gl.Manager = this.m_layers;
                gl.OnModifyData += new System.EventHandler<System.EventArgs>(this.EditLayer_Click);
                gl.OnViewExtent += new System.EventHandler<System.EventArgs>(this.Layer_ViewExtent);
                gl.OnToggleVisibility += new EventHandler<EventArgs>(this.Layer_OnToggleVisibility);
                this.m_layers.AddLayer(gl, false, true);
            }
        }
        /// <summary>
        /// Does the same as the surface version, step for step, but for vector composites: the two
        /// sub-layers are cast to EE_Vector2D instead of EE_Surface.
        /// </summary>
        private void NewComposite(IniFile fi, string key, EVRALIX.EFDC.CompositeVector gl)
        {
            //Get the time of the main model
            double date = this.timeControl.Value.Subtract(m_model.Timing.DateBase).TotalDays;
            // The time is taken from the time control in the main model's date base, as in the
            // surface version.
            int ix = this.timeControl.Index;

            gl.Model = m_model;
            gl.ReadIniFile(fi, key);

            string spath1 = gl.BasePath;
            string spath2 = gl.SecondPath;
            if (System.IO.Directory.Exists(spath1) && System.IO.Directory.Exists(spath2))
            {
                Model model1 = this.m_manager.FindModel(spath1);
                Model model2 = this.m_manager.FindModel(spath2);
                if (model1 != null && model2 != null)
                {
                    EFDC_Layer lay1 = null;
                    EFDC_Layers.ChangeViewOptions(
                        gl.ID,
                        model1,
                        gl.Parameter.ID,
                        date,
                        ix,
                        gl.LayerOption,
                        gl.Level,
                        ref lay1,
                        gl.ClassOption,
                        gl.StationId,
                        gl.BlockTimeId,
                        gl.ToxicOption,
                        gl.WQOption,
                        gl.DOCutoff,
                        gl.TimeOption,
                        gl.TimeLen,
                        this.diag,
                        false,
                        false);

                    EFDC_Layer lay2 = null;
                    EFDC_Layers.ChangeViewOptions(
                        gl.ID,
                        model2,
                        gl.Parameter.ID,
                        date,
                        ix,
                        gl.LayerOption,
                        gl.Level,
                        ref lay2,
                        gl.ClassOption,
                        gl.StationId,
                        gl.BlockTimeId,
                        gl.ToxicOption,
                        gl.WQOption,
                        gl.DOCutoff,
                        gl.TimeOption,
                        gl.TimeLen,
                        this.diag,
                        false,
                        false);

                    //Save the layers
                    gl.BaseLayer = lay1 as EE_Vector2D;
                    // The secondary vectors come from the model at SecondPath and are assigned
                    // together with the base vectors from BasePath.
                    gl.SecondaryLayer = lay2 as EE_Vector2D;
                    gl.AssignData();
                }
            }

            if (gl != null)
            {
                // The wiring and append are the same as for the surface composite.
                gl.Manager = this.m_layers;
                gl.OnModifyData += new System.EventHandler<System.EventArgs>(this.EditLayer_Click);
                gl.OnViewExtent += new System.EventHandler<System.EventArgs>(this.Layer_ViewExtent);
                gl.OnToggleVisibility += new EventHandler<EventArgs>(this.Layer_OnToggleVisibility);
                this.m_layers.AddLayer(gl, false, true);
            }
        }
        /// <summary>
        /// Decides whether a saved model result layer still fits the current model. It returns
        /// false when there is no parameter, or when the layer or class index is above the count
        /// the model has for that group. The checks use a strict greater-than, so an index equal to
        /// the count passes: with KC = 5, LayerOption 5 is accepted and 6 is rejected. Only upper
        /// bounds are checked. Atmospheric, Wind and any group not listed are always accepted.
        /// </summary>
        private bool ReloadEFDCLayer(EVRALIX.EFDC_Layer a)
        {
            if (a.Parameter == null) { return false; }

            if (a.Group == Group.Hydrodynamics)
            {
                // Hydrodynamic layers compare LayerOption with KB and ClassOption with NSXD.
                if (a.LayerOption > this.m_model.KB) { return false; }
                if (a.ClassOption > this.m_model.NSXD) { return false; }
            }
            else if (a.Group == Group.Atmospheric || a.Group == Group.Wind)
            {
            }
            else if (a.Group == Group.Toxics)
            {
                // For toxics, the layer limit depends on the parameter: Toxics uses the grid's KC
                // and Bed_ToxicLoad uses KB. Other toxic parameters skip the layer check.
                if (a.Parameter.ID == Parameters.Toxics)
                {
                    if (a.LayerOption > this.m_model.Grid.KC) { return false; }
                }
                else if (a.Parameter.ID == Parameters.Bed_ToxicLoad)
                {
                    if (a.LayerOption > this.m_model.KB) { return false; }
                }

                // A model without toxic classes rejects every toxics layer, whatever its indices.
                if (this.m_model.ToxicModule.Classes == null) { return false; }
                if (a.ClassOption > this.m_model.ToxicModule.Classes.Count) { return false; }
            }
            else if (a.Group == Group.WaterColumn)
            {
                // Every water column parameter is bounded by KC. The class limit depends on the
                // parameter, and parameters not listed here have no class check.
                if (a.LayerOption > this.m_model.Grid.KC) { return false; }

                if (a.Parameter.ID == Parameters.Dye)
                {
                    // A model without dye classes rejects every dye layer.
                    if (this.m_model.DyeModule.Classes == null) { return false; }
                    if (a.ClassOption > this.m_model.DyeModule.Classes.Count) { return false; }
                }
                else if (a.Parameter.ID == Parameters.SND)
                {
                    if (a.ClassOption > this.m_model.NSXD) { return false; }
                }
                else if (a.Parameter.ID == Parameters.SED)
                {
                    if (a.ClassOption > this.m_model.NSED) { return false; }
                }
                else if (a.Parameter.ID == Parameters.TSS)
                {
                    if (a.ClassOption > this.m_model.NSND) { return false; }
                }
            }
            else if (a.Group == Group.Thermal)
            {
                if (a.LayerOption > this.m_model.Grid.KC) { return false; }
                // Thermal layers accept a class index of at most 3, whatever the model holds.
                if (a.ClassOption > 3) { return false; }
            }
            else if (a.Group == Group.WaterQuality)
            {
                if (a.LayerOption > this.m_model.Grid.KC) { return false; }
                // Water quality class indices are bounded by the module's NWQV count.
                if (a.ClassOption > this.m_model.WQModule.NWQV) { return false; }
            }

            return true;
        }
        /// <summary>
        /// Applies the same angle to every frame in m_frames; the frames are not redrawn here.
        /// </summary>
        public void UpdateTimeFrames(float angle)
        {
            foreach (var frame in this.m_frames) { frame.Angle = angle; }
        }
        #endregion
    }
}
