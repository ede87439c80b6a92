/*
 * Shows the layers of a LayerManager as a list with per-row icon columns, turns clicks on those
 * columns into layer flag changes, and lets the user reorder, remove, show and hide layers. The
 * list is bound to the manager's Layers list; the manager's OnChanged event and the buttons rebind
 * it, and most edits end in Redraw, which invalidates the GL control and raises OnRedraw. Files
 * dropped on the list or picked in the open dialog go through LoadLayerFromFile, which picks a
 * loader from the extension and, for some formats, the first four bytes. The header drags the
 * panel, the footer resizes it, and LocateAnchor with AdjustAnchor keeps it at a fixed distance
 * from its nearest parent edges. Control should be set before Layers, because the Layers setter
 * passes the current GL control on to the manager.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using EVRALIX;
using OpenTK;
using EVRALIX.EFDC;

namespace EVRALIX
{
    // -------------------------------------------------------------
    // LayerControl
    // -------------------------------------------------------------
    public partial class LayerControl : UserControl  
    {
        /// <summary>
        /// Bound to the list box; null until the Layers setter runs, and most handlers check it
        /// first.
        /// </summary>
        protected LayerManager m_layers;
        /// <summary>
        /// Used as the target of bounds and ortho setup in OnLayersChanged and handed to the layers
        /// built by several loaders.
        /// </summary>
        protected View2D m_viewer;
        private   GLControl m_control;
        /// <summary>
        /// Collects the bounds of layers loaded through the Load*File methods via Check.
        /// </summary>
        private   Bounds m_bounds = new Bounds();
        /// <summary>
        /// Pixel distances to the nearest vertical and horizontal parent edges; they keep 10 until
        /// the first LocateAnchor.
        /// </summary>
        private   int m_vert_dist = 10;
        private   int m_horz_dist = 10;
        /// <summary>
        /// Which parent edges the panel sticks to; set by LocateAnchor, read by AdjustAnchor.
        /// </summary>
        private   bool m_top_anchor = true;
        private   bool m_left_anchor = true;
        private   bool m_first = true;
        /// <summary>
        /// The layer being edited; set by SetLayerEditable, by the SelectedLayer setter and by a
        /// click on the arrow column of an editable layer.
        /// </summary>
        protected object m_edit_layer;

        /// <summary>
        /// Shared by the header (move) and footer (resize) handlers; set on mouse down, cleared on
        /// mouse up.
        /// </summary>
        private bool m_isDragging;
        private int  m_index;
        /// <summary>
        /// Mouse position at press time, in coordinates of the control that raised the event.
        /// </summary>
        private Point m_move;
        private int m_drag_id = -1;
        /// <summary>
        /// Width in pixels of the edge zones that switch the cursor in the header and footer
        /// handlers.
        /// </summary>
        private int m_delta = 16;

        /// <summary>
        /// When true, rows draw no icons and a click shows only the clicked layer.
        /// </summary>
        private bool m_single_view;

        public event EvralixEventHandler OnRedraw;
        public event EventHandler    SaveLayersSettingsEvent;
        public event EventHandler    LoadLayersSettingsEvent;
        public event EventHandler    Save2DLayoutEvent;
        public event EventHandler    Load2DLayoutEvent;
        public event EventHandler    Save3DLayoutEvent;
        public event EventHandler    Load3DLayoutEvent;
        public event EventHandler    ExportBitmapEvent;
        public event EventHandler    ExportDEMEvent;
        public event EventHandler    ExportAVIEvent;
        public event EventHandler    ExportAvgTSEvent;
        public event EventHandler    OnSelect;
        public event EventHandler    OnEditingLayer;

        /// <summary>
        /// Both menus are rebuilt by InitContexMenu in the constructor, so these initial instances
        /// are replaced.
        /// </summary>
        protected ContextMenu m_menu      = new ContextMenu();
        protected ContextMenu m_menuMulti = new ContextMenu();

        public LayerControl()
        {
            // Must run first: InitContexMenu and SetToolTips use the buttons it creates.
            InitializeComponent();

            InitContexMenu();
            SetToolTips();

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint , true);

            this.lbxLayers.SelectionMode = SelectionMode.MultiExtended;
            // Overrides the designer's row height; for example a font height of 15 gives 21-pixel
            // rows, centring the 15-pixel icons with 3 pixels above.
            this.lbxLayers.ItemHeight = this.FontHeight + 6;
        }

        /// <summary>
        /// Setting this always turns editing on through SetLayerEditable; a value that is not a
        /// Layer throws on the cast, and null is ignored there.
        /// </summary>
        public object EditingLayer
        {
            get { return m_edit_layer; }          
            set { this.SetLayerEditable( (Layer)value, true); }
        }

        /// <summary>
        /// The setter makes the item the editing layer without changing any IsEditable flag.
        /// </summary>
        public object  SelectedLayer
        {
            get { return this.lbxLayers.SelectedItem; }
            set { this.lbxLayers.SelectedItem = value; this.m_edit_layer = value; }
        }

        public OpenTK.GLControl Control 
        {              
            get { return m_control; }
            set { m_control = value; }
        }

        /// <summary>
        /// On assignment the manager gets the parent form and the current GL control, and the list
        /// is rebound; a null value just clears the list.
        /// </summary>
        public LayerManager Layers 
        {
            get { return m_layers; }
            set 
            { 
                m_layers = value;

                if (m_layers != null)
                {
                    m_layers.Parent  = this.ParentForm;
                    m_layers.Control = m_control;
                    m_layers.OnChanged += OnLayersChanged;
                }
                
                this.RefreshData();
            }
        }  

        public Bounds Bounds 
        {
            get { return m_bounds; }
            set { m_bounds = value; }
        }

        [System.ComponentModel.Description("Header Caption")]
        [System.ComponentModel.Category("Data")]
        public string  Caption 
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        public bool SingleView 
        {
            get { return m_single_view ;  }
            set { m_single_view = value; }
        }

        public int LayerIndex 
        {
            get { return lbxLayers.SelectedIndex;  }
            set { lbxLayers.SelectedIndex = value; }
        }

        /// <summary>
        /// Selects the row holding the given layer; if no row holds it, row 0 is selected.
        /// </summary>
        public void SetSelectedIndex(Layer selected)
        {
            int index = 0;
            lbxLayers.ClearSelected();

            for (int i = 0; i < m_layers.Count; i++)
            {
                if (Layers[i] as Layer == selected)
                {
                    index = i; break;
                }
            }
            lbxLayers.SelectedIndex = index;
        }

        /// <summary>
        /// Detaching and reattaching the data source makes the list box reread the list after the
        /// manager has changed its order or contents.
        /// </summary>
        public void UpdateLayerControl()
        {
            lbxLayers.DataSource = null;
            lbxLayers.DataSource = m_layers.Layers;
            lbxLayers.Refresh();
        }

        private void SetToolTips()
        {
            ToolTip tips = new ToolTip();
            tips.SetToolTip(this.btnAdd    , "Add New Model Layer");
            tips.SetToolTip(this.btnImport , "Import External Layer");
            tips.SetToolTip(this.btnUp     , "Move the Selected Layer Up");
            tips.SetToolTip(this.btnDown   , "Move the Selected Layer Down");
            tips.SetToolTip(this.btnSave   , "Save Layout");
            tips.SetToolTip(this.btnLoad   , "Load Layout");            
        }


        /// <summary>
        /// Repaints the GL view and lets subscribers redraw, passing this control as the sender.
        /// </summary>
        private void Redraw()
        {
            if (m_control != null) m_control.Invalidate();
            if (OnRedraw != null) OnRedraw(this);
        }

        /// <summary>
        /// Rebinds the list and tries to put back the selected row indices from before the rebind.
        /// </summary>
        public void RefreshData()
        {            
            var selection = new List<int>();
            // Selected indices are stored in reverse order; restoring adds them one by one in that
            // order.
            foreach (var item in this.lbxLayers.SelectedIndices.Cast<int>().Select(x => x).Reverse())
            {
                selection.Add(item);
            }
            var selectedItem = (Layer)this.lbxLayers.SelectedItem;

            this.lbxLayers.DataSource = null;
            if (m_layers != null)
            {
                // A new binding context, so the list box takes its position from the list as it now
                // is: the form's one keeps the list's old position, which Mono selects even when the
                // list has been emptied since.
                this.lbxLayers.BindingContext = new BindingContext();
                this.lbxLayers.DataSource = m_layers.Layers;
                this.lbxLayers.DisplayMember = "Name";

                // If the list shrank, a stored index can point past its end; the catch ends the
                // restore without an error.
                try 
                {
                    this.lbxLayers.ClearSelected();
                    for (int i = 0; i < selection.Count; i++)
                    {
                        this.lbxLayers.SelectedIndices.Add(selection[i]);
                    }
                } catch { }
            }
        }

        /// <summary>
        /// Raised by the manager; refreshes the list and, while m_first is set and a viewer exists,
        /// copies the manager's bounds to the viewer and rebuilds its orthographic setup.
        /// </summary>
        private void OnLayersChanged(Object sender, EventArgs e)
        {
            this.RefreshData();

            if (m_first && m_viewer != null)
            {
                m_viewer.Bounds.Assign(m_layers.Bounds);
                m_viewer.SetupOrtho();
            }

            if (m_control != null) m_control.Invalidate();
        }

        private void btnHide_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        public void ClearSelection()
        {
            lbxLayers.ClearSelected();
        }

        /// <summary>
        /// Clicks below the last row are ignored unless they use the right button, which still
        /// shows the general menu.
        /// </summary>
        private void lbxLayers_MouseDown(object sender, MouseEventArgs e)
        {
            if (lbxLayers.IndexFromPoint(e.Location) == -1 &&
                e.Button != MouseButtons.Right) return;

            int x = e.X;
            var item = lbxLayers.SelectedItem;

            // Single view: all layers are hidden, then only the selected one is shown, so the list
            // acts like a radio group.
            if (m_single_view)
            {
                foreach (var obj in m_layers)
                {
                    ((Layer)obj).IsVisible = false;
                }
                if (item is Layer) (item as Layer).IsVisible = true;
            }
            else if (e.Button == MouseButtons.Right)
            {
                ContextMenu menu;
                // With more than one row selected the multi menu acts on the selection; otherwise
                // the row under the cursor is selected and its layer's own Menu is used, falling
                // back to m_menu on empty space.
                if (lbxLayers.SelectedItems.Count > 1)
                {
                    menu = this.m_menuMulti;
                }
                else
                {
                    lbxLayers.ClearSelected();
                    menu = this.m_menu;
                    if (lbxLayers.IndexFromPoint(e.Location) != -1)
                    {
                        lbxLayers.SelectedIndex = lbxLayers.IndexFromPoint(e.X, e.Y);
                        item = lbxLayers.SelectedItem;

                        if (item is Layer) { menu = ((Layer)item).Menu; }
                    }
                }
                // A layer whose Menu is null gets no menu at all.
                if (menu != null) menu.Show(lbxLayers, e.Location);
            }
            else if (item is Layer)
            {
                Layer layer = (Layer)item;

                // Columns are 16 pixels wide and match the icon offsets in lbxLayers_DrawItem: x
                // below 17 is visibility, below 33 selectable, below 49 editing, below 65 labels,
                // and the rest is the name. For example a click at x = 40 toggles editing.
                if (x < 17)
                {
                    layer.IsVisible = !layer.IsVisible;
                    lbxLayers.Refresh();
                }
                else if (x < 33)
                {
                    // For the layer being edited the arrow column cannot switch selection off; it
                    // forces IsSelectable on and makes the layer the editing layer again.
                    if (layer.IsEditable)
                    {
                        layer.IsSelectable = true;
                        m_edit_layer = layer;
                    }
                    else
                    {
                        layer.IsSelectable = !layer.IsSelectable;
                    }
                    lbxLayers.Refresh();
                    TrackLogs.InsertCode(15003, "");
                }
                else if (x < 49)
                {
                    SetLayerEditable(layer, !layer.IsEditable);
                }
                else if (x < 65)
                {
                    layer.IsLabeled = !layer.IsLabeled;
                    lbxLayers.Refresh();
                    TrackLogs.InsertCode(15005, ""); 
                }
                else
                {
                    Point point = lbxLayers.PointToClient(new Point(e.X, e.Y));
                    m_index = lbxLayers.IndexFromPoint(point);
                    // Dragging starts only without Ctrl or Shift, so those keys still extend the
                    // selection; DoDragDrop returns only after the drop, which lbxLayers_DragDrop
                    // handles.
                    if (!(ModifierKeys == Keys.Control) &
                        !(ModifierKeys == Keys.Shift))
				    {
                        lbxLayers.DoDragDrop(lbxLayers.SelectedItem, System.Windows.Forms.DragDropEffects.Move);
                    }
                }
            }
            // Exceptions thrown by OnSelect subscribers are dropped so the redraw below still
            // happens.
            try 
            {
                if (OnSelect != null) OnSelect(this, e);
            }
            catch {}
            this.Redraw();
        }
        
        /// <summary>
        /// Turns editing on or off for one layer and keeps m_edit_layer in step with it.
        /// </summary>
        public void SetLayerEditable(Layer layer, bool flag)
        {
            if (m_layers == null) return;
            if (layer == null) return;
            // Turning editing on for a boundary layer is refused while English units are shown;
            // turning it off is always allowed.
            if (layer is EVRALIX.EFDC.BoundaryLayer && EVRALIX.EFDC.Model.UnitSystemType == UnitSystem.English && flag)
            {
                System.Windows.Forms.MessageBox.Show("You can only edit data in the Metric Mode. To edit turn off English Units Display");
                return;
            }

            // Clearing every layer first means this call leaves only the given layer editable.
            if (flag)
            {
                foreach (var obj in m_layers) ((Layer)obj).IsEditable = false;
            }

            layer.IsEditable = flag;
            // Editing implies selectable; OnEditingLayer is raised with null event arguments.
            if (layer.IsEditable)
            {
                layer.IsSelectable = true;
                m_edit_layer = layer;

                if (this.OnEditingLayer != null) OnEditingLayer(this, null);
            }
            else m_edit_layer = null;

            lbxLayers.Refresh();
            // The layer is selected again after the change; a failure while selecting is dropped.
            try
            {
                lbxLayers.ClearSelected();
                lbxLayers.SelectedItem = layer;
            }
            catch { }

            TrackLogs.InsertCode(15004, "");
        }

        /// <summary>
        /// Draws four 15-pixel status icons at x offsets 1, 17, 33 and 49 and the name from offset
        /// 65, the same bands that lbxLayers_MouseDown tests.
        /// </summary>
        private void lbxLayers_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Negative index happens when the list is empty and the control still asks for a row
            // to be drawn.
            int    index  = e.Index; if (index < 0) return;
            Rectangle r   = e.Bounds;
            int    x      = r.Left;
            int    y      = r.Top + (r.Height - 15) / 2;
            FontStyle fontStyle = FontStyle.Regular;

            e.DrawBackground();

            if (lbxLayers.Items[index] is Layer) 
            {
                Layer layer = (Layer)lbxLayers.Items[index];
                if (!m_single_view)
                {
                    // Image pairs in imageList1 are on/off states: 0-1 visibility, 2-3 selectable,
                    // 4-5 editing, 6-7 labels.
                    if (layer.IsVisible ) e.Graphics.DrawImage(imageList1.Images[0], x + 1, y);
                    else                  e.Graphics.DrawImage(imageList1.Images[1], x + 1, y);

                    // A hidden layer shows every other column as off, whatever its flags.
                    if (layer.IsVisible && layer.IsSelectable ) e.Graphics.DrawImage(imageList1.Images[2], x + 17, y);
                    else     e.Graphics.DrawImage(imageList1.Images[3], x + 17, y);

                    if (layer.IsVisible && layer.IsEditable   ) e.Graphics.DrawImage(imageList1.Images[4], x + 33, y);
                    else     e.Graphics.DrawImage(imageList1.Images[5], x + 33, y);

                    if (layer.IsVisible && layer.IsLabeled    ) e.Graphics.DrawImage(imageList1.Images[6], x + 49, y);
                    else     e.Graphics.DrawImage(imageList1.Images[7], x + 49, y);
                }

                // Visible active layers are named in bold.
                if (layer.IsVisible && layer.IsActive   ) fontStyle = FontStyle.Bold;
                else    fontStyle = FontStyle.Regular;
            }

            // In single view no icons are drawn, so the name starts at the row's left edge.
            if (!m_single_view) r.X += 65;
            r.Y += 2;
            using (Font font = new Font(this.Font.FontFamily, 8.5f, fontStyle))
            using (Brush brush = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(lbxLayers.Items[index].ToString(), font, brush, r);

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Records which parent edges are nearest and how far away they are, for AdjustAnchor. For
        /// example in an 800 by 600 client area a 253 by 258 panel at Left 20, Top 300 has up 300
        /// and low 42, so it anchors to the bottom at 42 and to the left at 20.
        /// </summary>
        public void LocateAnchor()
        {
            Rectangle rect  = this.Parent.ClientRectangle;
            int       up    = this.Top    - rect.Top;
            int       left  = this.Left   - rect.Left;
            int       right = rect.Right  - this.Right;
            int       low   = rect.Bottom - this.Bottom;
  
            m_top_anchor  = Math.Abs(up) < Math.Abs(low);
            m_left_anchor = Math.Abs(left) < Math.Abs(right);

            m_vert_dist  = m_top_anchor  ? up   : low;
            m_horz_dist  = m_left_anchor ? left : right;
        }

        /// <summary>
        /// Puts the panel back at the recorded distances from its anchored edges. Continuing the
        /// example, after the parent grows to 1000 by 700 it moves to Top 700 - 258 - 42 = 400 and
        /// stays at Left 20.
        /// </summary>
        public void AdjustAnchor()
        {
            Rectangle rect = this.Parent.ClientRectangle;
            this.Top  = m_top_anchor  ? rect.Top  + m_vert_dist : rect.Bottom - this.Height - m_vert_dist;
            this.Left = m_left_anchor ? rect.Left + m_horz_dist : rect.Right  - this.Width  - m_horz_dist;
        }

        /// <summary>
        /// Also wired to the caption label, so the label can be used to drag the panel.
        /// </summary>
        private void pnlHeader_MouseDown(object sender, MouseEventArgs e)
        {
            m_isDragging = true; m_move = e.Location;           
        }

        private void pnlHeader_MouseMove(object sender, MouseEventArgs e)
        {
            // The move cursor shows within 16 pixels of the top or left edge of the header or
            // label under the mouse.
            if (e.Y > m_delta && e.X > m_delta) this.Cursor = Cursors.Default;
            else  this.Cursor = Cursors.SizeAll;

            // The panel moves by the offset from the press point; since the header moves with it,
            // the press point stays under the mouse. For example a press at (50, 10) and a move to
            // (60, 12) shift the panel 10 right and 2 down.
            if (m_isDragging)
            {
                int x = this.Left + (e.X - m_move.X);
                int y = this.Top  + (e.Y - m_move.Y);

                // Moves that would put the panel at or past the parent's left or top edge, past
                // its right edge, or leave less than the header plus 10 pixels above the parent's
                // bottom are skipped.
                if (x > 0 && y > 0 && x + this.Width  < this.Parent.Width  && 
                                      y + this.pnlHeader.Height + 10 < this.Parent.Height ) 
                {
                    this.Left = x;
                    this.Top  = y;
                }
            }
        }

        /// <summary>
        /// Recording the anchor after each move lets AdjustAnchor keep the panel at its new place
        /// when the parent resizes.
        /// </summary>
        private void pnlHeader_MouseUp(object sender, MouseEventArgs e)
        {
            m_isDragging = false;
            LocateAnchor();
        }

        private void pnlFooter_MouseDown(object sender, MouseEventArgs e)
        {
            m_isDragging = true; m_move = e.Location;
        }

        /// <summary>
        /// Resizes the panel by the mouse offset from the press point while the button is down.
        /// </summary>
        private void pnlFooter_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_isDragging)
            {
                int dx = e.X - m_move.X;
                int dy = e.Y - m_move.Y;

                this.Width  += dx;
                this.Height += dy;

                m_move.X = e.X;
            }
            // The resize cursor shows within 16 pixels of the footer's right or bottom edge.
            if (e.Y >= pnlFooter.Height - m_delta || e.X >= pnlFooter.Width - m_delta ) this.Cursor = Cursors.SizeNWSE;
            else this.Cursor = Cursors.Default;
        }

        private void pnlFooter_MouseUp(object sender, MouseEventArgs e)
        {
            m_isDragging = false;      
            LocateAnchor();
        }

        /// <summary>
        /// Each loader builds its layer with Count + 1 as its number, reads the file, adds the
        /// layer to the manager and passes its bounds to m_bounds.Check; it does not rebind the
        /// list, which its caller does.
        /// </summary>
        public void LoadGridFile(string FileName, string LayerName, LayerType type)
        {
            var layer = new CVL_Grid(m_layers.Count + 1);
            layer.Name = LayerName;  
            layer.Type = type;
            layer.LoadFromFile(FileName);
            // Called after the file is read, since it works on the loaded grid.
            layer.OrthogonalDeviation();

            m_layers.AddLayer(layer, true, true);
            m_bounds.Check(layer.Bounds);
        }

        public void LoadVectorFile(string FileName, string LayerName, LayerType fileType)
        {
            var layer = new OverlayLayer(m_layers.Count + 1);
            layer.Name = LayerName;            
            layer.Type = fileType;
            layer.LoadFromFile(FileName);

            m_layers.AddLayer(layer, true, true);
            m_bounds.Check(layer.Bounds);
        }

        public void LoadScatterFile(string FileName, string LayerName)
        {
            var layer = new ScatterLayer(m_viewer, m_layers.Count + 1);
            layer.Name = LayerName; layer.ImportXYZ(LayerName, FileName);

            m_layers.AddLayer(layer, true, true);
            m_bounds.Check(layer.Bounds);
        }

        public void LoadDEMFile(string fileName, string layerName, LayerType fileType, 
            bool isView3D = false, List<Polyline3D> holes = null)
        {
            // A fileType not in the switch reads no file, but the layer is still named and added.
            var layer = new DemLayer(m_viewer, m_layers.Count + 1, isView3D, holes);

            switch (fileType)
            {
                case LayerType.GridArcGISAscii: layer.ReadGridArcGISAscii(fileName); break;
                case LayerType.GridSurferAscii: layer.ReadGridSurferAscii(fileName); break;
                case LayerType.GridSurfer6    : layer.ReadGridSurfer6    (fileName); break;
                case LayerType.GridSurfer7    : layer.ReadGridSurfer7    (fileName); break;
                case LayerType.GridVanderbilt : layer.ReadGridVM         (fileName); break;
                case LayerType.GridTelemac    : layer.ReadGridTB2        (fileName); break;
            }
            layer.Name = layerName;
            m_layers.AddLayer(layer, true, true);
            m_bounds.Check(layer.Bounds);
        }

        public void LoadRasterFile(string FileName, string LayerName)
        {
            var layer = new RasterLayer(m_viewer, m_layers.Count + 1);
            layer.Name = LayerName;            
            layer.LoadFromFile(FileName);

            m_layers.AddLayer(layer, true, true);
            m_bounds.Check(layer.Bounds);
        }

        public void LoadGeoreferencedImages(string fileName, string layerName)
        {
            var layer = new GeoImageLayer(m_viewer, m_layers.Count + 1);
            layer.Name = layerName;            
            layer.LoadFromFile(fileName);

            m_layers.AddLayer(layer, true, true);
            m_bounds.Check(layer.Bounds);
        }

        /// <summary>
        /// Unlike the other loaders, this one does not pass bounds to m_bounds.
        /// </summary>
        public void LoadDataFileADCP(string fileName, string layerName)
        {
            var layer = new ADCPLayer(m_layers.Count + 1);
            layer.Name = layerName;
            layer.LoadFromFile(fileName);

            m_layers.AddLayer(layer, true, true);
        }

        /// <summary>
        /// Returns the first Length bytes decoded with the system default code page; a shorter file
        /// gives a shorter string. The file is opened with read sharing so other readers can keep
        /// it open.
        /// </summary>
        public string ReadSignature(string fileName, int Length)
        {
            var signature = string.Empty;
            //  Open the stream and read it back.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (BinaryReader r = new BinaryReader(fs))
                {
                    r.BaseStream.Seek(0, SeekOrigin.Begin);

                    var bytes = r.ReadBytes(Length);
                    signature = Encoding.Default.GetString(bytes);
                }
            }
            return signature;        
        }

        /// <summary>
        /// Picks a loader by the lower-cased extension and, for some, by the file's first four
        /// bytes; an extension with no case adds no layer.
        /// </summary>
        public void LoadLayerFromFile(string fileName, LayerType type = LayerType.Undefined)
        {
            // The finally block restores the cursor even when a loader throws.
            this.Cursor = Cursors.WaitCursor;
            try
            {

            var dir     = Path.GetDirectoryName(fileName);
            var name    = Path.GetFileNameWithoutExtension(fileName);

            switch (Path.GetExtension(fileName).ToLower())
            {
                case ".cvl":
                    this.LoadGridFile(fileName, name, LayerType.Curvilinear);
                    UpdateLayerControl(); break;

                // The signature picks the grid format, for example a file starting with "dsaa"
                // upper-cases to "DSAA" and loads as LayerType.GridSurferAscii; a signature
                // matching none of the five goes to LoadGridFile as LayerType.RGFGrid.
                case ".grd":
                    var signature = ReadSignature(fileName, 4).ToUpper();
                    if (signature.Equals("NCOL"))
                    {
                        this.LoadDEMFile(fileName, name, LayerType.GridArcGISAscii);
                    }
                    else if (signature.Equals("DSAA"))
                    {
                        this.LoadDEMFile(fileName, name, LayerType.GridSurferAscii);
                    }
                    else if (signature.Equals("DSBB"))
                    {
                        this.LoadDEMFile(fileName, name, LayerType.GridSurfer6);
                    }
                    else if (signature.Equals("DSRB"))
                    {
                        this.LoadDEMFile(fileName, name, LayerType.GridSurfer7);
                    }
                    else if (signature.Equals("HGPC"))
                    {
                        this.LoadDEMFile(fileName, name, LayerType.GridVanderbilt);
                    }
                    else
                    {
                        this.LoadGridFile(fileName, name, LayerType.RGFGrid);
                    }
                    UpdateLayerControl(); break;

                case ".asc":
                case ".txt":

                    // Only a type of LayerType.ADCP changes routing: it sends .asc and .txt to the
                    // ADCP loader. Otherwise only the "NCOL" and "DSAA" signatures load anything.
                    if (type == LayerType.ADCP)
                    {
                        this.LoadDataFileADCP(fileName, name);
                    }
                    else
                    {
                        signature = ReadSignature(fileName, 4).ToUpper();
                        if (signature.Equals("NCOL"))
                        {
                            this.LoadDEMFile(fileName, name, LayerType.GridArcGISAscii);
                        }
                        else if (signature.Equals("DSAA"))
                        {
                            this.LoadDEMFile(fileName, name, LayerType.GridSurferAscii);
                        }
                    }
                    UpdateLayerControl(); break;

                case ".xyz":

                    this.LoadScatterFile(fileName, name);
                    UpdateLayerControl(); break;

                case ".tb2":

                    this.LoadDEMFile(fileName, name, LayerType.GridTelemac);
                    UpdateLayerControl(); break;

                case ".ldb":

                    this.LoadVectorFile(fileName, name, LayerType.Boundaries);
                    UpdateLayerControl(); break;

                case ".spl":

                    this.LoadVectorFile(fileName, name, LayerType.Polylines);
                    UpdateLayerControl(); break;

                case ".p2d":

                    this.LoadVectorFile(fileName, name, LayerType.Vectors);
                    UpdateLayerControl(); break;

                case ".geo":
                    this.LoadGeoreferencedImages(fileName, name);
                    UpdateLayerControl(); break;

                case ".jpgw":
                case ".jgw":
                case ".jgwx":
                case ".tifw":
                case ".tfw":
                case ".pgw":
                case ".igw":
                case ".j2w":
                case ".sdw":
                case ".bpw":
                    this.LoadRasterFile(fileName, name);
                    UpdateLayerControl(); break;

                case ".adcp":
                case ".plt":

                    this.LoadDataFileADCP(fileName, name);
                    UpdateLayerControl(); break;
            }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true once a file is chosen and loaded; a cancel returns false, and an exception
        /// from loading is shown in a message box and also returns false.
        /// </summary>
        public bool OpenLayerFromFile()
        {
            try
            {
                using (OpenFileDialog op = new OpenFileDialog())
                {

                op.Title = "Open Data Layer";
                // FilterIndex is 1-based, so the entries here line up with the switch below: 2 is
                // the CVL entry, 6 the georeferenced images, and "All Files" or "Raster Images"
                // keep LayerType.Undefined.
                op.Filter = "All Files (*.*)|*.*|" +
                            "CVLGrid (*.cvl)|*.cvl|" + 
                            "Delft3D RGF Grid (*.grd)|*.grd|" +
                            "Overlay Files|*.p2d;*.ldb;*.bln;*.xyz;*.dat;*.txt;*.shp;*.mif;*.kml;*.kmz|"+
                            "ADCP Data|*.adcp;*.plt;*.txt|" +
                            "Georeferenced Images|*.geo;*.jgw;*.jgw?;*.jpgw;*.tfw;*.t?fw;*.pgw;*.bpw;*.igw;*.j2w;*.sdw|" +
                            "Raster Images|*.jpg;*.gif;*.png;*.bmp";
                op.FilterIndex = 1;
                op.RestoreDirectory = true;

                if (op.ShowDialog() == DialogResult.OK)
                {
                    LayerType type = LayerType.Undefined;

                    switch (op.FilterIndex)
                    {
                        case 2: type = LayerType.CVL_Grid;   break;
                        case 3: type = LayerType.RGFGrid;    break;
                        case 4: type = LayerType.OverlayFix; break;
                        case 5: type = LayerType.ADCP;       break;
                        case 6: type = LayerType.Georef;     break;
                    }
                    this.LoadLayerFromFile(op.FileName, type);

                    return true;
                }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
        
        /// <summary>
        /// Accepting whatever the source allows lets both file drops from outside and the Move drag
        /// from lbxLayers_MouseDown through.
        /// </summary>
        private void lbxLayers_DragEnter(Object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// A drop of files loads each in turn; any other drop is the internal row drag.
        /// </summary>
        public void lbxLayers_DragDrop(Object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                foreach (var file in files) this.LoadLayerFromFile(file);
            }
            else
            {
                // k is the row the drag began on, since lbxLayers_MouseDown drags the selected
                // item; index is the row under the drop point, and both go to m_layers.Swap before
                // the dropped-on row is selected.
                Point point = lbxLayers.PointToClient(new Point(e.X, e.Y));
                int index = lbxLayers.IndexFromPoint(point);
                int k = lbxLayers.SelectedIndex;

                if (index >= 0 && index  != k)
                {
                    this.m_layers.Swap(index, k);
                    this.UpdateLayerControl();
                    lbxLayers.ClearSelected();
                    lbxLayers.SelectedIndex = index;
                }
            }
        }

        private void lbxLayers_MouseLeave(object sender, EventArgs e)
        {
          
        }

        private void lbxLayers_DragOver(Object sender, DragEventArgs e)
        {
    
        }

        /// <summary>
        /// Marks the top of the given row with a line; indices outside 0 to Count - 1 draw nothing.
        /// </summary>
        private void DrawInsertionLine(int InsertionIndex)
        {
            if (InsertionIndex != -1)
            {
                if (InsertionIndex >= 0 && InsertionIndex < m_layers.Count)
                {
                    Rectangle rect = lbxLayers.GetItemRectangle(InsertionIndex);
                    int x1 = 0;
                    int y  = rect.Top;
                    int w  = Math.Min(rect.Width - rect.Left, this.ClientSize.Width);
                    
                    this.DrawInsertionLine(x1, y, w);
                }
            }
        }

        /// <summary>
        /// Draws a red line from x1 to x1 + width with a filled triangle at each end; triangleSize
        /// / 2 is 3 in integer arithmetic, so each triangle spans y - 3 to y + 3 and reaches 7
        /// pixels inward.
        /// </summary>
        private void DrawInsertionLine(int x1, int y, int width)
        {
            using (var gfx = this.CreateGraphics())
            {
                int x2 = x1 + width;
                int triangleSize = 7;
                var left_point_array = new Point[] {
                    new Point(x1, y-triangleSize/2),
                    new Point(x1+triangleSize, y),
                    new Point(x1, y+triangleSize/2) };
                var right_point_array = new Point[] {
                    new Point(x2, y-triangleSize/2),
                    new Point(x2-triangleSize, y),
                    new Point(x2, y+triangleSize/2) };

                using (Pen pen = new Pen(Color.Red))
                {
                    gfx.DrawLine(pen, x1, y, x2 - 1, y);
                }
                using (Brush brush = new SolidBrush(Color.Red))
                {
                    gfx.FillPolygon(brush, left_point_array);
                    gfx.FillPolygon(brush, right_point_array);
                }
            }
        }

        /// <summary>
        /// Rebuilding replaces both menus, so items added before a second call through
        /// AddContextMenuItem would be lost.
        /// </summary>
        public void InitContexMenu()
        {
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add(new MenuItem("Add New Layer ...", this.AddLayerClick));
            m_menu.MenuItems.Add(new MenuItem("Open Layer from File ...", this.OpenLayerClick));
            m_menu.MenuItems.Add("-");

            m_menu.MenuItems.Add(new MenuItem("Turn All Layers On" , this.TurnAllLayersOn));
            m_menu.MenuItems.Add(new MenuItem("Turn All Layers Off", this.TurnAllLayersOff));
            m_menu.MenuItems.Add("-");

            m_menu.MenuItems.Add(new MenuItem("Generate Graphics", this.ExportBitmap));
            m_menu.MenuItems.Add(new MenuItem("Generate Animation", this.ExportAVI));
            m_menu.MenuItems.Add(new MenuItem("Generate DEM", this.ExportDEM));

            m_menuMulti = new ContextMenu();
            m_menuMulti.MenuItems.Add(new MenuItem("Turn Selected Layers On" , this.TurnSelectedLayersOn ));
            m_menuMulti.MenuItems.Add(new MenuItem("Turn Selected Layers Off", this.TurnSelectedLayersOff));
            m_menuMulti.MenuItems.Add(new MenuItem("Remove Selected Layers", this.RemoveSelectedLayers));
        }

        /// <summary>
        /// Appends to the general menu only, after its built-in items; the tag is stored for the
        /// handler to read.
        /// </summary>
        public void AddContextMenuItem(string text, EventHandler handler = null, int tag = 0)
        {
            MenuItem item = new MenuItem(text, handler);
            item.Tag = tag;
            m_menu.MenuItems.Add(item);
        }

        /// <summary>
        /// These menu handlers are virtual and public so a subclass or owner can replace or call
        /// them.
        /// </summary>
        public virtual void AddLayerClick(Object sender, EventArgs e)
        {
            if (m_layers != null) m_layers.AddLayerClick(sender, e);
        }

        public virtual void OpenLayerClick(Object sender, EventArgs e)
        {
            if (m_layers != null) m_layers.OpenLayerClick(sender, e);
        }

        public virtual void TurnAllLayersOn(Object sender, EventArgs e)
        {
            if (m_layers != null) 
            {
                m_layers.Show(true);   TrackLogs.InsertCode( 8003, "");
            }
        }

        public virtual void TurnAllLayersOff(Object sender, EventArgs e)
        {
            if (m_layers != null) 
            {
                m_layers.Show(false);  TrackLogs.InsertCode( 8004, "");
            }
        }

        /// <summary>
        /// Each selected item is cast to Layer; the list is repainted for the icons and the view
        /// redrawn.
        /// </summary>
        public virtual void TurnSelectedLayersOn(Object sender, EventArgs e)
        {
            if (m_layers != null) 
            {
                foreach (var item in this.lbxLayers.SelectedItems) { ((Layer)item).IsVisible = true; }
                TrackLogs.InsertCode(15001, "");

                this.lbxLayers.Refresh();
                this.Redraw();
            }
        }

        public virtual void TurnSelectedLayersOff(Object sender, EventArgs e)
        {
            if (m_layers != null) 
            {
                TrackLogs.InsertCode(15002, "");
                foreach (var item in this.lbxLayers.SelectedItems) { ((Layer)item).IsVisible = false; }
                this.lbxLayers.Refresh();
                this.Redraw();
            }
        }

        /// <summary>
        /// Keeps the unselected rows in order and makes them the manager's new list. For example
        /// with four rows and rows 1 and 3 selected, rows 0 and 2 remain.
        /// </summary>
        public virtual void RemoveSelectedLayers(Object sender, EventArgs e)
        {
            if (m_layers != null) 
            {
                var layers = new List<object>();
                for (int i= 0; i < lbxLayers.Items.Count; i++)
                {
                    if (!lbxLayers.GetSelected(i)) layers.Add(lbxLayers.Items[i]);
                }
                m_layers.Layers = layers;
                lbxLayers.DataSource = null;
                lbxLayers.DataSource = m_layers.Layers;
                this.Redraw();
            }
        }

        /// <summary>
        /// These forward to events the owning form subscribes to; with no subscriber nothing
        /// happens.
        /// </summary>
        public virtual void SaveLayersSettings(Object sender, EventArgs e)
        {
            if (this.SaveLayersSettingsEvent != null) this.SaveLayersSettingsEvent(sender, e);
        }

        public virtual void LoadLayersSettings(Object sender, EventArgs e)
        {
            if (this.LoadLayersSettingsEvent != null) this.LoadLayersSettingsEvent(sender, e);
        }

        public virtual void ExportBitmap(Object sender, EventArgs e)
        {
            if (this.ExportBitmapEvent != null) this.ExportBitmapEvent(sender, e);
        }

        public virtual void ExportAVI(Object sender, EventArgs e)
        {
            if (this.ExportAVIEvent != null) this.ExportAVIEvent(sender, e);
        }

        public virtual void ExportDEM(Object sender, EventArgs e)
        {
            if (this.ExportDEMEvent != null) this.ExportDEMEvent(sender, e);
        }

        public virtual void ExportAvgTS(Object sender, EventArgs e)
        {
            if (this.ExportAvgTSEvent != null) this.ExportAvgTSEvent(sender, e);
        }

        /// <summary>
        /// The parent control is passed as sender, not the button.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.m_layers.AddLayerClick(this.Parent, e);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            this.m_layers.OpenLayerClick(this.Parent, e);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            this.m_layers.NewLayerClick(this.Parent, e);
        }
        
        /// <summary>
        /// Moves the selected layer one row up and keeps it selected; the top row or no selection
        /// does nothing. For example row 2 is swapped with row 1 and row 1 is then selected.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            var item = lbxLayers.SelectedIndex;
            if (item == -1) return;
            
            int i = lbxLayers.SelectedIndex;
            if (i > 0)
            {
                m_layers.Swap(i, i - 1);
                UpdateLayerControl();
                // In this multi-selection list setting the index adds to the selection. Clearing
                // moves the list's position to the first row, which selects it again if the
                // position changed; the second clear leaves no row selected.
                lbxLayers.ClearSelected();
                lbxLayers.ClearSelected();
                lbxLayers.SelectedIndex = i - 1;
                Redraw();
            } 
        }

        /// <summary>
        /// Moves the selected layer one row down; the last row does nothing.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            var item = lbxLayers.SelectedIndex;
            if (item == -1) return;
            
            int i = lbxLayers.SelectedIndex;
            if (i < m_layers.Count - 1)
            {
                m_layers.Swap(i, i + 1);
                UpdateLayerControl();
                // Cleared twice first, as in btnUp_Click, so that only the moved layer is selected
                // and setting the new index always raises a selection change.
                lbxLayers.ClearSelected();
                lbxLayers.ClearSelected();
                lbxLayers.SelectedIndex = i + 1;
                Redraw();
            } 
        }

        /// <summary>
        /// When both the 2D and the 3D event have subscribers, only the 2D one is raised.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.Save2DLayoutEvent != null) this.Save2DLayoutEvent(sender, e);
            else
            if (this.Save3DLayoutEvent != null) this.Save3DLayoutEvent(sender, e);          
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (this.Load2DLayoutEvent != null) this.Load2DLayoutEvent(sender, e);
            else
            if (this.Load3DLayoutEvent != null) this.Load3DLayoutEvent(sender, e);         
        }

        /// <summary>
        /// Shared hover handler for the buttons and the list, resetting a resize or move cursor
        /// left from the header or footer.
        /// </summary>
        private void btnAdd_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the general menu at the menu button's left and bottom values, taken as coordinates
        /// in this control.
        /// </summary>
        private void btnMenu_Click(object sender, EventArgs e)
        {
            Point p = new Point(this.btnMenu.Left, this.btnMenu.Bottom);

            m_menu.Show(this, p);
        }

        private void lbxLayers_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Marking every typed character as handled stops the list box's own handling of character
        /// keys, such as jumping to a row by its first letter.
        /// </summary>
        private void lbxLayers_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = true;
        }
    }
}
