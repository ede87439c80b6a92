/*
 * Keeps an ordered list of map layers for an OpenTK viewer, loads files into typed layers, and
 * tracks the combined bounds of what has been loaded. A file goes through LoadLayerFromFile, which
 * picks a loader by extension or by a four-character header signature. The loader builds and reads
 * the layer, AddLayer finds its slot by layer kind, and Add or Insert wires it through CheckLayer.
 * Every list change renumbers layer IDs to match list position, then raises OnChanged and
 * invalidates the GL control if one is attached. Selection queries and INI persistence run over
 * the layers in list order, and TakeTime sets the time span that model files receive.
 */
using OpenTK;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Holds plain objects rather than only Layer, so most members test with "is Layer" before
    /// using layer features. The members that cast every entry with foreach (Layer ...) need a list
    /// that holds only Layer objects.
    /// </summary>
    public class LayerManager : IEnumerable<object>
    {
        protected Form m_parent;
        /// <summary>
        /// Starts at the enum's default value. ChangeUnitSystem compares against it, so asking for
        /// that default first does nothing.
        /// </summary>
        protected UnitSystem m_unit;
        /// <summary>
        /// List order is drawing and stacking order. RenumberLayers keeps each Layer's ID equal to
        /// its index plus one.
        /// </summary>
        protected List<object> m_layers;
        protected Projection m_prj;
        /// <summary>
        /// Stays null until the Control property is set. Until then the refresh methods only raise
        /// their events.
        /// </summary>
        protected OpenTK.GLControl m_control = null;
        protected Viewer m_viewer = null;
        /// <summary>
        /// Union of the bounds of the loaded layers. It is reset by assignment when the first layer
        /// is checked and grown by Check after that.
        /// </summary>
        protected Bounds m_bounds;
        /// <summary>
        /// Time span stored by TakeTime. LoadVectorDAEFile copies both values, cast to float, into
        /// model layers as TStart and TEnd.
        /// </summary>
        public double m_Tbegin;
        public double m_Tend;

        #region public event
        public event EventHandler<EventArgs> OnAddLayer;
        public event EventHandler<EventArgs> OnNewLayer;
        public event EventHandler<EventArgs> OnOpenLayer;
        public event EventHandler<EventArgs> OnChanged;
        public event EventHandler<EventArgs> OnUpdateData;
        public event EventHandler<EventArgs> OnBindData;
        public event EventHandler<EventArgs> OnUpdateLayerControl;
        public event EventHandler<EventArgs> OnPropertiesChanged;
        #endregion

        #region public property
        public int Count { get { return m_layers.Count; } }
        public Form Parent { get { return m_parent; } set { m_parent = value; } }
        public Projection Projection { get { return m_prj; } set { m_prj = value; } }
        public Viewer Viewer { get { return m_viewer; } }
        public UnitSystem UnitSystemType { get { return m_unit; } }
        /// <summary>
        /// An out-of-range read returns null instead of throwing, and an out-of-range write is
        /// ignored. A valid write only re-wires the new value when it is a Layer. It does not
        /// renumber or refresh.
        /// </summary>
        public object this[int index] //index starts with 0
        {
            get
            {
                if (index < 0 || index >= m_layers.Count) return null;
                return m_layers[index];
            }
            set
            {
                if (index >= 0 && index < m_layers.Count)
                {
                    m_layers[index] = value;
                    if (value is Layer)
                    {
                        CheckLayer((Layer)value);
                    }
                }
            }
        }

        /// <summary>
        /// The setter keeps the caller's list reference rather than a copy, so later changes
        /// through either reference are shared. It then re-runs CheckLayer on each Layer entry,
        /// which sets the manager and folds that layer's bounds into m_bounds.
        /// </summary>
        public List<object> Layers
        {
            get { return m_layers; }
            set
            {
                m_layers = value;

                foreach (object item in m_layers)
                {
                    if (item is Layer)
                    {
                        CheckLayer((Layer)item);
                    }
                }
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The GL control is not set here. Until Control is assigned, mutations only raise
        /// OnChanged.
        /// </summary>
        public LayerManager(Viewer viewer)
        {
            m_layers = new List<object>();
            m_prj = new Projection();
            m_bounds = new Bounds();
            m_viewer = viewer;
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Returns early when the system is unchanged, so layers are not converted twice. Otherwise
        /// each layer converts with the second argument true, and every entry must be a Layer for
        /// the cast loop.
        /// </summary>
        public virtual void ChangeUnitSystem(UnitSystem unit_system)
        {
            if (m_unit == unit_system) return;
            m_unit = unit_system;
            foreach (Layer layer in m_layers)
            {
                layer.ChangeUnitSystem(unit_system, true);
            }
        }

        /// <summary>
        /// Indices are not checked, so a bad index throws ArgumentOutOfRangeException from the
        /// list. IDs are renumbered, but OnChanged is not raised here.
        /// </summary>
        public void Swap(int indexA, int indexB)
        {
            object temp = m_layers[indexA];
            m_layers[indexA] = m_layers[indexB];
            m_layers[indexB] = temp;
            RenumberLayers();
        }
        /// <summary>
        /// Only empties the list. It neither disposes the removed layers nor resets m_bounds.
        /// </summary>
        public void Clear()
        {
            m_layers.Clear();
            RefreshData();
        }
        /// <summary>
        /// The layer is added before CheckLayer runs, so a list that was empty now has Count 1 and
        /// the first layer's bounds are assigned rather than merged. Pass boundCheck false to leave
        /// m_bounds untouched.
        /// </summary>
        public void Add(object layer, bool boundCheck = true)
        {
            m_layers.Add(layer);

            if (layer is Layer)
            {
                CheckLayer((Layer)layer, boundCheck);
            }

            RenumberLayers();
            RefreshData();
        }
        /// <summary>
        /// All items are added first and then checked. With two or more items every layer merges
        /// into the existing bounds, because CheckLayer sees Count greater than 1.
        /// </summary>
        public void AddRange(object[] layers)
        {
            m_layers.AddRange(layers);

            foreach (object item in layers)
            {
                if (item is Layer)
                {
                    CheckLayer((Layer)item);
                }
            }

            RenumberLayers();
            RefreshData();
        }
        /// <summary>
        /// Places the object without any type-based ordering. AddLayer is the method that picks the
        /// slot by layer kind.
        /// </summary>
        public void Insert(int index, object layer)
        {
            m_layers.Insert(index, layer);

            if (layer is Layer)
            {
                CheckLayer((Layer)layer);
            }

            RenumberLayers();
            RefreshData();
        }
        /// <summary>
        /// Any IDisposable item is disposed before it leaves the list, so callers must not use a
        /// removed layer afterwards.
        /// </summary>
        public void Remove(object layer)
        {
            IDisposable myItem = layer as IDisposable;
            if (myItem != null)
            {
                myItem.Dispose();
            }
            m_layers.Remove(layer);
            RenumberLayers();
            RefreshData();
        }
        /// <summary>
        /// An out-of-range index does nothing, not even a refresh.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index >= 0 && index < m_layers.Count)
            {
                IDisposable myItem = m_layers[index] as IDisposable;
                if (myItem != null)
                {
                    myItem.Dispose();
                }
                m_layers.RemoveAt(index);
                RenumberLayers();
                RefreshData();
            }
        }
        /// <summary>
        /// The item is removed first, which shifts later items down by one. For example, with four
        /// items, Move(0,2) removes index 0 and the count drops to 3. The item is then inserted at
        /// 2, its requested final position. With Move(1,3) the count after removal is 3, so newix
        /// is not below the count and the item is appended at the end.
        /// </summary>
        public void Move(int oldix, int newix)
        {
            if (oldix < 0 || oldix >= m_layers.Count || newix < 0 || newix >= m_layers.Count || newix == oldix) return;

            object temp = m_layers[oldix];
            m_layers.RemoveAt(oldix);
            if (newix < oldix)
            {
                m_layers.Insert(newix, temp);
            }
            else
            {
                if (newix < m_layers.Count)
                {
                    m_layers.Insert(newix, temp);
                }
                else
                {
                    m_layers.Add(temp);
                }
            }
            RenumberLayers();
            RefreshData();
        }
        /// <summary>
        /// Every Layer entering the list gets its Manager back-reference here. The bounds rule
        /// relies on the layer already being in the list. When Count is 1 this is the only layer,
        /// so its bounds replace m_bounds. Otherwise they are merged in with Check.
        /// </summary>
        public void CheckLayer(Layer layer, bool boundCheck = true)
        {
            layer.Manager = this;
            if (boundCheck)
            {
                if (m_layers.Count > 1)
                {
                    m_bounds.Check(layer.Bounds);
                }
                else
                {
                    m_bounds.Assign(layer.Bounds);
                }
            }
        }

        #region Events
        /// <summary>
        /// Forwards a UI click to OnAddLayer subscribers. This method and the four below it
        /// re-raise with the original sender and arguments.
        /// </summary>
        public void AddLayerClick(object sender, EventArgs e)
        {
            if (OnAddLayer != null) OnAddLayer(sender, e);
        }
        public void OpenLayerClick(object sender, EventArgs e)
        {
            if (OnOpenLayer != null) OnOpenLayer(sender, e);
        }
        public void NewLayerClick(object sender, EventArgs e)
        {
            if (OnNewLayer != null) OnNewLayer(sender, e);
        }
        public void PropertiesChanged(object sender, EventArgs e)
        {
            if (OnPropertiesChanged != null) OnPropertiesChanged(sender, e);
        }
        public void UpdateLayerControl(object sender, EventArgs e)
        {
            if (OnUpdateLayerControl != null) OnUpdateLayerControl(sender, e);
        }
        #endregion
        /// <summary>
        /// Keeps a fixed stacking order by kind. General layers such as labels, scatter and ADCP
        /// come first, then CVL_Grid, OverlayLayer, DemLayer, RasterLayer, and GeoImageLayer at the
        /// bottom. The new layer is inserted before the first existing layer of its own kind or any
        /// later kind. If none exists, it goes at the end. The list is added to unordered when it
        /// is empty or isOrder is false.
        /// </summary>
        public virtual void AddLayer(object layer, bool isOrder = true, bool boundCheck = true)
        {
            int cnt = m_layers.Count;
            // Defaults to the end of the list. It only changes when the scan below finds a layer
            // the new one must precede.
            int index = cnt;
            if (cnt == 0 || !isOrder)
            {
                Add(layer, boundCheck);
            }
            else
            {
                // The branches are tested in this order, so a layer matching several "is" checks
                // takes the first matching branch.
                if (layer is GeoImageLayer)
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        if (m_layers[i] is GeoImageLayer)
                        {
                            index = i;
                            break; ;
                        }
                    }
                }
                else if (layer is RasterLayer)
                {
                    // Example: with [OverlayLayer, DemLayer, GeoImageLayer], a new RasterLayer
                    // stops at the GeoImageLayer (index 2). The result is [OverlayLayer, DemLayer,
                    // RasterLayer, GeoImageLayer].
                    for (int i = 0; i < cnt; i++)
                    {
                        if (m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                        {
                            index = i;
                            break; ;
                        }
                    }
                }
                else if (layer is DemLayer)
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        if (m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                        {
                            index = i;
                            break; ;
                        }
                    }
                }
                else if (layer is OverlayLayer)
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        if (m_layers[i] is OverlayLayer || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                        {
                            index = i;
                            break; ;
                        }
                    }
                }
                else if (layer is CVL_Grid)
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        if (m_layers[i] is CVL_Grid || m_layers[i] is OverlayLayer || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                        {
                            index = i;
                            break; ;
                        }
                    }
                }
                else
                {
                    // Any other kind, such as labels, scatter or ADCP, is placed before the first
                    // grid, overlay, DEM, raster or image layer. That keeps such layers grouped at
                    // the front, in arrival order.
                    for (int i = 0; i < cnt; i++)
                    {
                        if (m_layers[i] is CVL_Grid || m_layers[i] is OverlayLayer || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                        {
                            index = i;
                            break; ;
                        }
                    }
                }
                // A found slot goes through Insert and an end slot goes through Add. Both renumber
                // and raise OnChanged.
                if (index < cnt)
                {
                    Insert(index, layer);
                }
                else
                {
                    Add(layer, boundCheck);
                }
            }
            RenumberLayers();
        }
        /// <summary>
        /// IDs are one-based positions. A non-Layer entry still takes up its position, so [Layer,
        /// object, Layer] gives the IDs 1 and 3.
        /// </summary>
        public void RenumberLayers()
        {
            for (int i = 0; i < m_layers.Count; i++)
            {
                if (m_layers[i] is Layer)
                {
                    ((Layer)m_layers[i]).ID = i + 1;
                }
            }
        }
        /// <summary>
        /// Raised after every list change. The event arguments are null, so handlers must not read
        /// them.
        /// </summary>
        public void RefreshData(Layer selected = null)
        {
            if (OnChanged != null) OnChanged(this, null);
            if (m_control != null) m_control.Invalidate();
        }
        /// <summary>
        /// Same pattern as RefreshData but for the OnUpdateData event. The GL control is repainted
        /// whether or not anyone subscribed.
        /// </summary>
        public void UpdateData()
        {
            if (OnUpdateData != null) OnUpdateData(this, null);
            if (m_control != null) m_control.Invalidate();
        }
        /// <summary>
        /// Raises OnBindData, also with null arguments, then repaints the control if one is
        /// attached.
        /// </summary>
        public void BindData()
        {
            if (OnBindData != null) OnBindData(this, null);
            if (m_control != null) m_control.Invalidate();
        }
        /// <summary>
        /// Sets the same visibility on every layer, then refreshes once. Every entry must be a
        /// Layer for the cast loop.
        /// </summary>
        public void Show(bool visible = true)
        {
            foreach (Layer layer in m_layers)
            {
                layer.IsVisible = visible;
            }
            RefreshData();
        }
        /// <summary>
        /// Setting this control is what makes the refresh methods repaint it through Invalidate.
        /// </summary>
        public OpenTK.GLControl Control
        {
            get
            {
                return m_control;
            }
            set
            {
                m_control = value;
            }
        }
        /// <summary>
        /// The setter replaces the reference. Layers that were given this same object (for example
        /// through LoadVectorDAEFile's newBound) keep the old one.
        /// </summary>
        public Bounds Bounds
        {
            get { return m_bounds; }
            set { m_bounds = value; }
        }
 
        /// <summary>
        /// The label layer copies the current manager bounds before it loads, unlike the other
        /// loaders. After it is placed, its own bounds are merged back into m_bounds. The file name
        /// without extension becomes the layer name.
        /// </summary>
        public Layer LoadLabelFile(Viewer viewer,string fileName, CoordTrans coordtran, EventHandler<EventArgs> handler = null, bool isView3D = false, bool isOrder = true)
        {
            // Count+1 is only a provisional ID. RenumberLayers replaces it once AddLayer has
            // placed the layer.
            LabelLayer layer = new LabelLayer(m_layers.Count + 1, isView3D);
            layer.SetUTMZones(coordtran);
            layer.Bounds.Assign(m_bounds);
            layer.Name = Path.GetFileNameWithoutExtension(fileName);
            layer.Type = LayerType.Labels;
            layer.LoadFromFile(fileName);
            layer.FileName = fileName;
            AddLayer(layer, isOrder);
            m_bounds.Check(layer.Bounds);
            if (handler != null) layer.OnViewExtent += handler;
            return layer;
        }

        /// <summary>
        /// Reads the grid, then calls OrthogonalDeviation on the loaded data before placing it. The
        /// handler is attached before AddLayer, so the layer is subscribed when it joins the list.
        /// </summary>
        public Layer LoadGridFile(Viewer viewer,string fileName, string layerName, LayerType type, CoordTrans coordtran, EventHandler<EventArgs> handler, bool isView3D = false, bool isOrder = true)
        {
            CVL_Grid grid = new CVL_Grid(m_layers.Count + 1, isView3D);
            grid.SetUTMZones(coordtran);
            grid.Name = layerName;
            grid.Type = type;
            grid.FileName = fileName;
            grid.LoadFromFile(fileName);
            grid.OrthogonalDeviation();
            if (handler != null) grid.OnViewExtent += handler;
            AddLayer(grid, isOrder, true);
            m_bounds.Check(grid.Bounds);
            return grid;
        }
        /// <summary>
        /// Serves several vector formats. The caller's fileType tells the overlay layer which
        /// reader to apply when LoadFromFile runs.
        /// </summary>
        public Layer LoadVectorFile(Viewer viewer,string fileName, string layerName, LayerType fileType,CoordTrans coordtran,EventHandler<EventArgs> handler, bool isView3D = false, bool isOrder = true)
        {
            OverlayLayer vector = new OverlayLayer(m_layers.Count + 1, isView3D);
            vector.Name = layerName;
            vector.Type = fileType;
            vector.SetUTMZones(coordtran);

            vector.LoadFromFile(fileName);
            if (handler != null) vector.OnViewExtent += handler;
            vector.FileName = fileName;
            AddLayer(vector, isOrder, true);
            m_bounds.Check(vector.Bounds);
            return vector;
        }
        /// <summary>
        /// The model loader fills vector.Objects and receives m_bounds directly. When it returns
        /// false, the layer is still returned but is not added, not given the handler, and not
        /// merged into the bounds.
        /// </summary>
        public Layer LoadVectorDAEFile(Viewer viewer, string fileName, string layerName, LayerType fileType, CoordTrans coordtran, EventHandler<EventArgs> handler, bool isView3D = false, bool isOrder = true)
        {
            Bounds originBounds = new Bounds();
            OverlayLayer vector = new OverlayLayer(m_layers.Count + 1, isView3D);
            vector.Name = layerName;
            vector.Type = fileType;
            vector.SetUTMZones(coordtran);
            if (ColladaModel.LoadColladaFile(fileName, vector.Objects, m_bounds, originBounds, viewer, isView3D))
            {
                // These values come from the last TakeTime call, so TakeTime must run first for
                // the model to get the intended span.
                vector.TStart = (float)m_Tbegin;
                vector.TEnd = (float)m_Tend;
                vector.isObject = true;
                // Shares the manager's Bounds object by reference rather than copying it.
                vector.newBound = m_bounds;
                vector.InitContexMenu();
                vector.getFilePath(fileName, vector.Objects[vector.Objects.Count - 1]);
                vector.FileName = fileName;
                if (vector.Objects != null)
                {
                    // Every loaded object is moved to the viewer's bounds centroid, replacing any
                    // position the model file gave it.
                    foreach (Object3D obj in vector.Objects)
                    {
                        if (obj != null)
                        {
                            obj.Position = new Vector3(viewer.Bounds.Centroid.X, viewer.Bounds.Centroid.Y, viewer.Bounds.Centroid.Z);
                        }
                    }
                }
                AddLayer(vector, isOrder, true);
                if (handler != null) vector.OnViewExtent += handler;

                m_bounds.Check(vector.Bounds);
            }
            return vector;
        }
        /// <summary>
        /// ScatterLayer takes the viewer in its constructor, unlike the label, grid and overlay
        /// layers.
        /// </summary>
        public Layer LoadScatterFile(Viewer viewer,string fileName, string layerName,CoordTrans coordtran,EventHandler<EventArgs> handler, bool isView3D = false, bool isOrder = true)
        {
            ScatterLayer scatter = new ScatterLayer(viewer, m_layers.Count + 1, isView3D);
            scatter.Name = layerName;
            scatter.SetUTMZones(coordtran);
            scatter.LoadFromFile(fileName);
            scatter.FileName = fileName;
            AddLayer(scatter, isOrder, true);
            if (handler != null) scatter.OnViewExtent += handler;
            m_bounds.Check(scatter.Bounds);
            return scatter;
        }
        /// <summary>
        /// The layer type picks one of six readers. The wait cursor is shown around the read and
        /// the placement. The layer's PropertiesChanged is forwarded to this manager's
        /// OnPropertiesChanged, so subscribers to the manager see DEM property edits.
        /// </summary>
        public Layer LoadDEMFile(Viewer viewer,string fileName, string layerName, LayerType fileType, CoordTrans coordtran, EventHandler<EventArgs> handler, bool isView3D = false, bool isOrder = true,object data = null)
        {
            Application.UseWaitCursor = true;
            DemLayer dem = new DemLayer(viewer, m_layers.Count + 1, isView3D, data);
            dem.SetUTMZones(coordtran);
            switch (fileType)
            {
                case LayerType.DEM_ArcGIS_Ascii:
                    dem.ReadGridArcGISAscii(fileName);
                    break;
                case LayerType.DEM_Surfer_Ascii:
                    dem.ReadGridSurferAscii(fileName);
                    break;
                case LayerType.DEM_Surfer_6:
                    dem.ReadGridSurfer6(fileName);
                    break;
                case LayerType.DEM_Surfer_7:
                    dem.ReadGridSurfer7(fileName);
                    break;
                case LayerType.DEM_VerticalMapper:
                    dem.ReadGridVM(fileName);
                    break;
                case LayerType.DEM_TB2:
                    dem.ReadGridTB2(fileName);
                    break;
            }
            dem.Name = layerName;
            dem.FileName = fileName;
            if (handler != null) dem.OnViewExtent += handler;
            dem.PropertiesChanged += new EventHandler<EventArgs>(this.PropertiesChanged);
            AddLayer(dem, isOrder, true);
            m_bounds.Check(dem.Bounds);
            Application.UseWaitCursor = false;
            return dem;
        }
        /// <summary>
        /// The layer name comes from the caller. Unlike the other loaders, FileName is not set on
        /// the layer here.
        /// </summary>
        public Layer LoadRasterFile(Viewer viewer,string fileName, string layerName, CoordTrans coordtran, EventHandler<EventArgs> handler, bool isView3D = false, bool isOrder = true)
        {
            RasterLayer raster = new RasterLayer(viewer, m_layers.Count + 1, isView3D);
            raster.Name = layerName;
            raster.SetUTMZones(coordtran);
            raster.LoadFromFile(fileName);
            if (handler != null) raster.OnViewExtent += handler;
            AddLayer(raster, isOrder, true);
            m_bounds.Check(raster.Bounds);
            return raster;
        }
        /// <summary>
        /// Called for world-file extensions (.tfw, .jpw, .bpw, .pgw). The GeoImageLayer reads from
        /// the file name it is given.
        /// </summary>
        public Layer LoadGeoreferencedImages(Viewer viewer,string fileName, string layerName, CoordTrans coordtran, EventHandler<EventArgs> handler, bool isView3D = false, bool isOrder = true)
        {
            GeoImageLayer image = new GeoImageLayer(viewer, m_layers.Count + 1, isView3D);
            image.Name = layerName;
            image.SetUTMZones(coordtran);
            image.LoadFromFile(fileName);
            if (handler != null) image.OnViewExtent += handler;
            AddLayer(image, isOrder, true);
            m_bounds.Check(image.Bounds);
            return image;
        }
        /// <summary>
        /// Forces the layer visible before loading. There is no separate m_bounds.Check after
        /// placement, so the bounds only change through CheckLayer inside AddLayer.
        /// </summary>
        public Layer LoadDataFileADCP(Viewer viewer,string fileName, string layerName, CoordTrans coordtran, EventHandler<EventArgs> handler, bool isView3D = false, bool isOrder = true)
        {
            ADCPLayer adcpLayer = new ADCPLayer(m_layers.Count + 1, isView3D);
            adcpLayer.Name = layerName;
            adcpLayer.IsVisible = true;
            adcpLayer.SetUTMZones(coordtran);
            adcpLayer.LoadFromFile(fileName);
            if (handler != null) adcpLayer.OnViewExtent += handler;

            AddLayer(adcpLayer, isOrder, true);
            return adcpLayer;
        }

        /// <summary>
        /// Returns up to length bytes from the start of the file, decoded with the system default
        /// code page. A shorter file gives a shorter string. FileShare.ReadWrite lets the file be
        /// read while another process has it open.
        /// </summary>
        public string ReadSignature(string fileName, int length)
        {
            string sign = string.Empty;
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (BinaryReader reader = new BinaryReader(fileStream))
                {
                    reader.BaseStream.Seek(0, SeekOrigin.Begin);
                    byte[] buffer = reader.ReadBytes(length);
                    sign = System.Text.Encoding.Default.GetString(buffer);
                }
            }
            return sign;
        }
        /// <summary>
        /// Dispatches on the lower-cased extension, so ".TIF" and ".tif" are treated alike. The
        /// type argument only matters for ".txt" and for unknown extensions. Null means nothing was
        /// loaded, which OpenLayerFromFile reports as an unsupported type. dir is computed but not
        /// used.
        /// </summary>
        public Layer LoadLayerFromFile(Viewer viewer, LayerType type, string fileName, CoordTrans coordtran, EventHandler<EventArgs> handler = null, bool isView3D = false, bool isOrder = true, object data = null)
        {
            string dir = Path.GetDirectoryName(fileName);
            string signature;
            string layerName = Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName).ToLower();

            switch (ext)
            {
                case ".tb2":
                    // Every branch passes true for isOrder, so files loaded through this method
                    // are always placed by kind.
                    return LoadGridFile(viewer, fileName, layerName, LayerType.Grid_CVL, coordtran, handler, isView3D, true);
                case ".grd":
                    return LoadScatterFile(viewer, fileName, layerName, coordtran, handler, isView3D, true);
                case ".tbv":
                    return LoadDEMFile(viewer, fileName, layerName, LayerType.DEM_TB2, coordtran, handler, isView3D, true, data);
                case ".pnt":
                    return LoadVectorFile(viewer, fileName, layerName, LayerType.LandBoundary, coordtran, handler, isView3D, true);
                case ".spl":
                    return LoadVectorFile(viewer, fileName, layerName, LayerType.Splines, coordtran, handler, isView3D, true);
                case ".dat":
                    return LoadVectorFile(viewer, fileName, layerName, LayerType.Polyline2D, coordtran, handler, isView3D, true);
                case ".dmp":
                    return LoadVectorFile(viewer, fileName, layerName, LayerType.Shoreline, coordtran, handler, isView3D, true);
                case ".shp":
                    return LoadVectorFile(viewer, fileName, layerName, LayerType.Shapefile, coordtran, handler, isView3D, true);
                case ".kml":
                case ".kmz":
                    return LoadVectorFile(viewer, fileName, layerName, LayerType.Keyhole, coordtran, handler, isView3D, true);
                case ".tfw":
                case ".jpw":
                case ".bpw":
                case ".pgw":
                    return LoadGeoreferencedImages(viewer, fileName, layerName, coordtran, handler, isView3D, true);
                case ".png":
                case ".tif":
                case ".tiff":
                case ".jpg":
                case ".bmp":
                    return LoadRasterFile(viewer, fileName, layerName, coordtran, handler, isView3D, true);
                case ".dae":
                case ".obj":
                case ".iges":
                case ".igs":
                    return LoadVectorDAEFile(viewer, fileName, layerName, LayerType.Polyline2D, coordtran, handler, isView3D, true);
                case ".mat":
                    return LoadDataFileADCP(viewer, fileName, layerName, coordtran, handler, isView3D, true);
                case ".txt":
                    // An ADCP request overrides the header test. Otherwise the first four bytes,
                    // upper-cased, pick the loader. For example, a file starting "ncols" yields
                    // "NCOL" and loads as an ArcGIS ASCII DEM. A file with neither signature loads
                    // as scatter data.
                    if (type == LayerType.ADCP)
                    {
                        return LoadDataFileADCP(viewer, fileName, layerName, coordtran, handler, isView3D, true);
                    }
                    else
                    {
                        signature = ReadSignature(fileName, 4).ToUpper();
                        if (signature.Equals("NCOL"))
                        {
                            return LoadDEMFile(viewer, fileName, layerName, LayerType.DEM_ArcGIS_Ascii, coordtran, handler, isView3D, true, data);
                        }
                        if (signature.Equals("DSAA"))
                        {
                            return LoadDEMFile(viewer, fileName, layerName, LayerType.DEM_Surfer_Ascii, coordtran, handler, isView3D, true, data);
                        }
                        else
                        {
                            return LoadScatterFile(viewer, fileName, layerName, coordtran, handler, isView3D, true);
                        }
                    }
                    break;
                case ".asc":
                    {
                        // The VerticalMapper test repeats "DSAA" and is never reached. Any other content is
                        // loaded as a Grid_Delft3D grid.
                        signature = ReadSignature(fileName, 4).ToUpper();
                        // Tests run top to bottom and the first match wins.
                        if (signature.Equals("NCOL"))
                        {
                            return LoadDEMFile(viewer, fileName, layerName, LayerType.DEM_ArcGIS_Ascii, coordtran, handler, isView3D, true, data);
                        }
                        if (signature.Equals("DSAA"))
                        {
                            return LoadDEMFile(viewer, fileName, layerName, LayerType.DEM_Surfer_Ascii, coordtran, handler, isView3D, true, data);
                        }
                        else if (signature.Equals("DSBB"))
                        {
                            return LoadDEMFile(viewer, fileName, layerName, LayerType.DEM_Surfer_6, coordtran, handler, isView3D, true, data);
                        }
                        else if (signature.Equals("DSRB"))
                        {
                            return LoadDEMFile(viewer, fileName, layerName, LayerType.DEM_Surfer_7, coordtran, handler, isView3D, true, data);
                        }
                        else if (signature.Equals("DSAA"))
                        {
                            return LoadDEMFile(viewer, fileName, layerName, LayerType.DEM_VerticalMapper, coordtran, handler, isView3D, true, data);
                        }
                        else
                        {
                            return LoadGridFile(viewer, fileName, layerName, LayerType.Grid_Delft3D, coordtran, handler, isView3D, true);
                        }
                    }
                default:
                    // An unrecognised extension is only loaded when the caller names Polyline2D or
                    // ScatterData. Any other type falls through to the null return.
                    if (type == LayerType.Polyline2D)
                    {
                        return LoadVectorFile(viewer, fileName, layerName, LayerType.Polyline2D, coordtran, handler, isView3D, true);
                    }
                    else if (type == LayerType.ScatterData)
                    {
                        return LoadScatterFile(viewer, fileName, layerName, coordtran, handler, isView3D, true);
                    }
                    break;
            }
            return null;
        }
        /// <summary>
        /// A narrower dispatcher for point and line data: .grd as scatter, .dat as a Polyline2D
        /// vector, and .pnt as a land boundary. Other extensions return null.
        /// </summary>
        public Layer LoadFromFileScatterLayer(Viewer viewer, string fileName, CoordTrans coordtran, EventHandler<EventArgs> handler = null, bool isView3D = false, bool isOrder = true)
        {
            string dir = Path.GetDirectoryName(fileName);
            string layerName = Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName).ToLower();

            switch (ext)
            {
                case ".grd":
                    return LoadScatterFile(viewer, fileName, layerName, coordtran, handler, isView3D, true);
                case ".dat":
                    return LoadVectorFile(viewer, fileName, layerName, LayerType.Polyline2D, coordtran, handler, isView3D, true);
                case ".pnt":
                    return LoadVectorFile(viewer, fileName, layerName, LayerType.LandBoundary, coordtran, handler, isView3D, true);
            }
            return null;
        }

        /// <summary>
        /// Passes LayerType.Undefined, so a ".txt" file is loaded by header signature and an
        /// unknown extension returns null and shows the warning. Any exception from the dialog or a
        /// loader is caught and shown as an error box, not rethrown.
        /// </summary>
        public void OpenLayerFromFile(Viewer viewer, CoordTrans coordtran)
        {
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Title = "Open File";
                    // FilterIndex is one-based, so 1 preselects the first pair in this filter
                    // string.
                    openFileDialog.Filter = "LEVi|*.imp|BMGS|*.bpw|Bitmap|*.bmp|Flexible Image Transport|*.fit;*.fits|Keyhole Markup Language|*.kml;*.kmz|PNG|*.png|Portable Network Graphics|*.PGW|TBV|*.TBV|TIFF|*.tif;*.tiff|Text Files|*.txt";
                    openFileDialog.FilterIndex = 1;
                    openFileDialog.RestoreDirectory = true;
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (LoadLayerFromFile(viewer, LayerType.Undefined, openFileDialog.FileName, coordtran) == null)
                        {
                            MessageBox.Show("This file type is not supported.", "Open File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Open File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Rendering methods

        public void Draw()
        {
        }
        #endregion

        #region Selection
        /// <summary>
        /// Only Layer entries are cleared. Other objects in the list are skipped.
        /// </summary>
        public void ClearSelection()
        {
            foreach (object obj in m_layers)
            {
                if (obj is Layer)
                {
                    ((Layer)obj).ClearSelection();
                }
            }
        }
        /// <summary>
        /// Adds results to the caller's list rather than replacing it. Only layers with
        /// IsSelectable set are queried, in list order. The methods below follow the same pattern
        /// with other shapes.
        /// </summary>
        public void SelectByPoint(List<object> selection, Point3D pt)
        {
            foreach (object obj in m_layers)
            {
                if (obj is Layer)
                {
                    Layer layer = (Layer)obj;
                    if (layer.IsSelectable)
                    {
                        layer.SelectByPoint(selection, pt);
                    }
                }
            }
        }
        public void SelectByLine(List<object> selection, Point3D pt1, Point3D pt2)
        {
            foreach (object obj in m_layers)
            {
                if (obj is Layer)
                {
                    Layer layer = (Layer)obj;
                    if (layer.IsSelectable)
                    {
                        layer.SelectByLine(selection, pt1, pt2);
                    }
                }
            }
        }
        public void SelectByRectangle(List<object> selection, Point3D pt1, Point3D pt2)
        {
            foreach (object obj in m_layers)
            {
                if (obj is Layer)
                {
                    Layer layer = (Layer)obj;
                    if (layer.IsSelectable)
                    {
                        layer.SelectByRectangle(selection, pt1, pt2);
                    }
                }
            }
        }
        public void SelectByCirle(List<object> selection, Point3D pt1, Point3D pt2)
        {
            foreach (object obj in m_layers)
            {
                if (obj is Layer)
                {
                    Layer layer = (Layer)obj;
                    if (layer.IsSelectable)
                    {
                        layer.SelectByCirle(selection, pt1, pt2);
                    }
                }
            }
        }
        public void SelectByPolygon(List<object> selection, Point3D[] polygon)
        {
            foreach (object obj in m_layers)
            {
                if (obj is Layer)
                {
                    Layer layer = (Layer)obj;
                    if (layer.IsSelectable)
                    {
                        layer.SelectByPolygon(selection, polygon);
                    }
                }
            }
        }
        /// <summary>
        /// Each Polyline3D in the file is applied as its own polygon against every selectable
        /// layer, so results from all polygons build up in the same list. The temporary overlay,
        /// with ID 0, is never added to the manager. A missing file returns without changing the
        /// selection.
        /// </summary>
        public void SelectByPolygonFile(List<object> selection, string fileName)
        {
            if (!File.Exists(fileName)) return;
            OverlayLayer polyline = new OverlayLayer(0, false);
            polyline.ReadFromFile(fileName, true);
            foreach (object obj in polyline.Objects)
            {
                if (obj is Polyline3D)
                {
                    Point3D[] mbrFilter = (obj as Polyline3D).ToArray();
                    foreach (object obj1 in m_layers)
                    {
                        if (obj1 is Layer)
                        {
                            Layer layer = (Layer)obj1;
                            if (layer.IsSelectable)
                            {
                                layer.SelectByPolygon(selection, mbrFilter);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same flow as SelectByPolygonFile, but each polyline's points go to the layers'
        /// SelectByPolyline.
        /// </summary>
        public void SelectByPolylineFile(List<object> selection, string fileName)
        {
            if (!File.Exists(fileName)) return;
            OverlayLayer polylineBasis = new OverlayLayer(0, false);
            polylineBasis.ReadFromFile(fileName, true);
            foreach (object obj in polylineBasis.Objects)
            {
                if (obj is Polyline3D)
                {
                    Point3D[] mbrFilter = (obj as Polyline3D).ToArray();
                    foreach (object obj1 in m_layers)
                    {
                        if (obj1 is Layer)
                        {
                            Layer layer = (Layer)obj1;
                            if (layer.IsSelectable)
                            {
                                layer.SelectByPolyline(selection, mbrFilter);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Section names are built from one-based positions. With section "Layers", the first two
        /// layers write "Layers-1Filter" and "Layers-2Filter". An exception from one layer is
        /// swallowed so the remaining layers are still written. Each layer also rebuilds its
        /// context menu after writing.
        /// </summary>
        public void WriteIniFile(StreamWriter fo, string section)
        {
            int value = 0;
            foreach (Layer layer in m_layers)
            {
                value++;
                try
                {
                    layer.WriteIniFile(fo, string.Format("{0}-{1}Filter", section, value));
                    layer.InitContexMenu();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Uses the same "-{n}Filter" naming as the StreamWriter overload. Here an exception from
        /// one layer is not caught and stops the loop.
        /// </summary>
        public void WriteIniFile(IniFile fi, string section)
        {
            int value = 0;
            foreach (Layer layer in m_layers)
            {
                value++;
                layer.WriteIniFile(fi, section + string.Format("-{0}Filter", value));
            }
        }
        /// <summary>
        /// Matches saved sections to layers by name, not position. For each layer, sections 1 to
        /// lyrCnt are scanned and the first one whose stored name equals the layer's name is read.
        /// With no match the loop ends at lyrCnt+1 and the layer keeps its settings. Two layers
        /// with the same name both read the first matching section.
        /// </summary>
        public void ReadIniFile(IniFile fi, string section, int lyrCnt)
        {
            // Scratch layer used only to read each section's stored name for the comparison.
            Layer lyrSaved = new Layer();
            int value;
            foreach (Layer layer in m_layers)
            {
                for (value = 1; value <= lyrCnt; value++)
                {
                    lyrSaved.GetIniLayerName(fi, section + string.Format("-{0}Filter", value));
                    if (layer.Name == lyrSaved.Name) break;
                }
                if (value <= lyrCnt) layer.ReadIniFile(fi, section + string.Format("-{0}Filter", value));
            }
        }
        /// <summary>
        /// Must be called before LoadVectorDAEFile for models to get this span. Layers already
        /// loaded are not updated.
        /// </summary>
        public void TakeTime(double TBegin, double TEnd)
        {
            m_Tbegin = TBegin;
            m_Tend = TEnd;
        }
        #endregion
        #region IEnumerable<object> Members
		    /// <summary>
		    /// Returns the list's own enumerator, so adding or removing layers during a foreach
		    /// over the manager throws InvalidOperationException.
		    /// </summary>
		    public IEnumerator<object> GetEnumerator()
        {
            return m_layers.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
    }
}
