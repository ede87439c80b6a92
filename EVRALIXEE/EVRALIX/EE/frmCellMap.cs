/*
 * Shows an EFDC model's cell grid in an OpenTK view (DrawBox) and lets the user zoom, pan, inspect
 * cells, activate, deactivate, add and move cells, and drag grid blocks. frmCellMap_Load does
 * nothing unless DrawBox_Load has already set gl_loaded; it then builds a single CellMap layer
 * from the manager's active model, fits the view to it and picks a label step. Mouse handlers
 * share the world points m_prev and m_current, the toolbar-chosen m_active_mode, the one-drag
 * m_temp_mode and the rubber-band shape m_draw. Each change to m_viewer.Bounds is followed by
 * UpdateView and an Invalidate. DrawBox_Paint then draws grid lines from a cached display list,
 * the cell maps, connections, blocks, cursor shape, labels and selection, in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using OpenTK.Graphics;

using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EE
{
    public partial class frmCellMap : Form
    {
        #region Variables
        /// <summary>
        /// Source of the active model. Setting Manager through its property also sizes m_bounds and
        /// the view to that model's grid.
        /// </summary>
        protected EFDC.ModelManager m_manager = null;

        /// <summary>
        /// The model being mapped. frmCellMap_Load overwrites it with the manager's ActiveModel, so
        /// a value set through the Model property is replaced on load.
        /// </summary>
        protected EFDC.Model m_model = null;
        protected EFDCLayerManager m_layers = null;
        /// <summary>
        /// Set by the Manager setter to 0..IC on X and 0..JC on Y, then copied into the viewer, so
        /// the first view covers the whole grid.
        /// </summary>
        protected Bounds m_bounds = null;
        /// <summary>
        /// Holds the visible world rectangle in Bounds and converts screen points to world points.
        /// Every zoom or pan edits Bounds and then calls UpdateView, so SetView sees the new
        /// rectangle.
        /// </summary>
        protected View2D m_viewer = null;
        /// <summary>
        /// m_prev is the world point where the mouse or wheel went down, and m_current follows
        /// MouseMove. Rectangle zoom, pan offsets and block moves are all computed from current
        /// minus prev.
        /// </summary>
        protected EVRALIX.Point3D m_prev = null, m_last = null, m_current = null;
        /// <summary>
        /// Outline points for the QUAD3 and QUAD5 cursor shapes. It is emptied on every mouse mode
        /// change.
        /// </summary>
        protected Polyline3D m_poly = null;
        /// <summary>
        /// Rubber-band shape that DrawCursor draws between m_prev and m_current. MouseUp resets it
        /// to NONE unless it is QUAD3, QUAD4 or QUAD5, which persist across clicks.
        /// </summary>
        protected DrawMode m_draw = DrawMode.NONE;
        /// <summary>
        /// True from a press that starts a zoom or pan until the next MouseUp. While it is true,
        /// MouseMove repaints on every move.
        /// </summary>
        protected bool m_view_changed = false;
        /// <summary>
        /// Mode chosen from the toolbar or drop-down. It stays in force until another mode is
        /// picked.
        /// </summary>
        protected MouseMode m_active_mode = MouseMode.NORMAL;
        /// <summary>
        /// Mode started by a right-button press with Shift, Alt or Control. It overrides
        /// m_active_mode for that drag only and is reset to NORMAL at MouseUp.
        /// </summary>
        protected MouseMode m_temp_mode = MouseMode.NORMAL;

        protected bool m_addpoint = false;
        protected ContextMenu m_menu = null;

        protected Selection m_selection = null;
        protected int m_sel_tol = 5;
        /// <summary>
        /// Set once DrawBox's GL context exists. Paint, resize, mouse and wheel handlers return
        /// early until then, so no GL call runs without a context.
        /// </summary>
        protected bool gl_loaded = false;
        /// <summary>
        /// ID of the layer selected when the form loaded.
        /// </summary>
        protected int m_cur_layerID = 0;
        /// <summary>
        /// Cell last hit by GetSelectedCell or returned by MoveCell. The context menu handlers act
        /// on it, arrow keys move it, and DrawSelection outlines it in red.
        /// </summary>
        protected Cell m_cell = null;
        /// <summary>
        /// Block picked by GetSelectedBlock in EDIT_MAP mode. It is dragged by MouseMove, moved for
        /// good at MouseUp and drawn again by DrawSelection.
        /// </summary>
        protected GridBlock m_block = null;

        /// <summary>
        /// Caption dragging state: set on the caption's MouseDown, cleared on MouseUp, with m_oldX
        /// and m_oldY holding the grab point inside the label.
        /// </summary>
        protected bool m_MoveCellInfo = false;
        protected int m_oldX = -1;
        protected int m_oldY = -1;

        /// <summary>
        /// Display toggles for grid lines, cell connections and grid blocks. Each starts false and
        /// flips on its toolbar button's click. m_moveblock is true only while a picked block is
        /// being dragged.
        /// </summary>
        protected bool m_showgrid = false;
        protected bool m_showconn = false;
        protected bool m_showblock = false;
        protected bool m_moveblock = false;
        /// <summary>
        /// Width and colour for the cell lines compiled into the grid display list.
        /// </summary>
        protected Pen m_gridline = null;

        /// <summary>
        /// Display list name for the grid lines. A value of 0 or less makes the next DrawGridLines
        /// recompile it: Redraw and the options dialog set it to -1, trim and resize set it to 0,
        /// and a failing CallList sets it to -1.
        /// </summary>
        protected int m_glid = -1;
        /// <summary>
        /// Name allocated once by GL.GenLists and reused for each recompile, so rebuilding does not
        /// allocate new lists.
        /// </summary>
        private int m_gllist = 0;
        /// <summary>
        /// Selected index of cbView, copied into each CellMap's ViewOption. ResizeLegend sizes the
        /// legend from the same index.
        /// </summary>
        protected int m_view_opt = 0;
        #endregion

        /// <summary>
        /// Label step spinner, hosted in toolStrip1 through a ToolStripControlHost. Its value is
        /// clamped per axis into the CellMap's StepI and StepJ.
        /// </summary>
        private NumericUpDown numStep;
        /// <summary>
        /// Raised after a cell is added from the context menu, with the menu item as sender and
        /// null event args.
        /// </summary>
        public EventHandler OnRefreshData;


        #region Properties
        public Model Model
        {
            get { return m_model; }
            set { m_model = value; }
        }

        /// <summary>
        /// Setting a manager with an active model also resets the bounds and the viewer to the
        /// model's full grid. A null manager, or one without an active model, only stores the
        /// reference.
        /// </summary>
        public ModelManager Manager
        {
            get { return m_manager; }
            set
            {
                m_manager = value;
                if (m_manager != null && m_manager.ActiveModel != null)
                {
                    m_model = (EFDC.Model)m_manager.ActiveModel;

                    // Columns run from 0 to IC on X and rows from 0 to JC on Y, matching the world
                    // coordinates the map is drawn in.
                    m_bounds.SetLimX(0, m_model.Grid.IC);
                    m_bounds.SetLimY(0, m_model.Grid.JC);
                    m_viewer.Bounds.Assign(m_bounds);
                }
            }
        }
        #endregion

        #region Constructors
        private void frmCellMap_Load(object sender, EventArgs e)
        {
            if (!gl_loaded)
            {
                return;
            }

            // Lets frmCellMap_KeyDown see keys before the focused child control does.
            KeyPreview = true;

            // The text writer is sized to DrawBox's client area as it is at load time.
            m_viewer.InitializeTextWriter(DrawBox.ClientRectangle);

            int id = 0;

            // Without an active model no layer is created, and the rest of the setup is skipped.
            m_model = (Model)m_manager.ActiveModel;
            if (m_model == null)
            {
                return;
            }

            // The window holds one CellMap layer, with ID 0. CloseModel and btnOptions_Click rely
            // on layers built this way.
            CellMap layer = new CellMap(id, m_model);

            AddLayer(layer, layer.Name);
            // Selecting index 0 makes the new CellMap the SelectedLayer that the lines below and
            // most handlers read.
            layerControl1.LayerIndex = 0;

            this.Text = ToString();

            id++;
            if (id > 0)
            {
                m_cur_layerID = (layerControl1.SelectedLayer as EFDC_Layer).ID;

                // The first view shows the layer's full extent.
                m_viewer.Bounds.Assign((layerControl1.SelectedLayer as EFDC_Layer).Bounds);
                UpdateView();
            }

            SetToolbarImages();

            int step = int.MinValue;
            // The 1x1 bitmap only provides a Graphics object for measuring text in DrawBox's font.
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(new Bitmap(1, 1)))
            {
                SizeF size = g.MeasureString(m_model.Grid.IC.ToString(), DrawBox.Font);
                // Picks how many columns each label covers so labels do not overlap. For example,
                // with IC = 200, a measured label width of 21 px and DrawBox 963 px wide, about
                // 45.9 labels fit, and 200 / 45.9 + 1 truncates to 5.
                step = System.Math.Max(step,
                    (int)(m_model.Grid.IC / (DrawBox.Width / size.Width) + 1));
                layer.StepI = step;

                size = g.MeasureString(m_model.Grid.JC.ToString(), DrawBox.Font);
                // The row step is the larger of the column step and its own value, so StepJ is
                // never below StepI. With JC = 100, a 13 px text height and a 544 px height, the
                // own value is 3, so both steps stay 5.
                step = System.Math.Max(step,
                    (int)(m_model.Grid.JC / (DrawBox.Height / size.Height) + 1));
                layer.StepJ = step;
            }
            // numStep's ValueChanged gives the layer this step, clamped to its columns and rows.
            if (step < 1) step = 1;

            // numStep's Maximum is 10000, so a larger step would make this setter throw. A value
            // different from the current one raises ValueChanged, which writes the clamped step
            // back to the layer.
            numStep.Value = step;

            layerControl1.Control = DrawBox;
            layerControl1.Layers = m_layers;
            ResizeLegend();

            // From here on, any change to the layer collection resets the view to the bounds of
            // all layers.
            m_layers.OnChanged += new EventHandler<EventArgs>(OnLayerChanged);

            layerControl1.Caption = EncodedStrings.Get(~1424388848 ^ -1424304879);
            layerControl1.SingleView = true;

            Caption.Visible = false;

            try
            {
                // Raises cbView_SelectedIndexChanged, which pushes the view option to every
                // CellMap and sizes the legend. Any exception it throws is ignored.
                cbView.SelectedIndex = m_view_opt;
            }
            catch { }
        }

        public void CloseModel(Model model)
        {
            bool close = true;
            // n is decremented after every step, since RemoveAt only shifts the later items down,
            // which were already visited. close stays true only if every EFDC layer belonged to the closed model;
            // any other EFDC layer keeps the window open. Non-EFDC layers do not count.
            for (int n = m_layers.Count - 1; n >= 0; n--)
            {
                if (m_layers[n] is EFDC_Layer)
                {
                    if ((m_layers[n] as EFDC_Layer).Model == model)
                    {
                        m_layers.RemoveAt(n);
                    }
                    else
                    {
                        close = false;
                    }
                }
            }

            // close also stays true when no EFDC layers were present, so the window closes in that
            // case as well.
            if (close)
            {
                Close();
            }
        }

        private void AddLayer(Layer layer, String name)
        {
            // The ID is the count before adding, so layers added in turn get IDs 0, 1, 2 and so
            // on.
            layer.ID = m_layers.Count;
            layer.Name = name;
            m_layers.AddLayer(layer, true, true);
            // Hands the updated collection to the layer control.
            layerControl1.Layers = m_layers;
        }

        private void SetToolbarImages()
        {
            // The five items below take their images from the toolTips image list by index, not
            // from their Image property.
            toolStrip1.ImageList = toolTips;
            LayersButton.ImageIndex = 0;
            zoomInButton.ImageIndex = 1;
            zoomOutButton.ImageIndex = 3;
            panToolStripButton.ImageIndex = 4;
            cmdModeDropDownButton.ImageIndex = 5;
        }
        #endregion

        #region Events

        public void OnLayerChanged(object sender, EventArgs e)
        {
            layerControl1.Layers = m_layers;
            // Uses the bounds of all layers together, unlike ViewFullExtent, which uses only the
            // selected layer.
            m_viewer.Bounds.Assign(m_layers.Bounds);
            // Goes through the resize path, so the projection is reset and DrawBox is repainted.
            DrawBox_Resize(sender, e);
        }

        private void DrawBox_Load(object sender, EventArgs e)
        {
            gl_loaded = true;

            // The wheel handler is attached only once GL is ready.
            DrawBox.MouseWheel += new MouseEventHandler(DrawBox_MouseWheel);
        }

        private void DrawBox_Resize(object sender, EventArgs e)
        {
            if (!gl_loaded)
            {
                return;
            }

            // Makes DrawBox's context current before the view update, so any GL state it sets
            // lands in this control's context.
            DrawBox.MakeCurrent();

            UpdateView();
            DrawBox.Invalidate();
        }

        private void UpdateView()
        {
            Rectangle client = DrawBox.ClientRectangle;
            // Maps the current Bounds onto DrawBox's client rectangle. It must follow every Bounds
            // change, or the drawing and ScreenToWorld keep using the old window.
            m_viewer.SetView(client);
        }
        #endregion

        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            m_MoveCellInfo = true;
            m_oldX = e.X;
            m_oldY = e.Y;
        }

        private void label1_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_MoveCellInfo)
            {
                Caption = (Label)sender;

                // e.X and e.Y are relative to the label, and after the label moves the cursor sits
                // at the grab point again, so m_oldX and m_oldY stay valid. For example, a grab at
                // (10,5) with the cursor now at (14,3) moves the label 4 px right and 2 px up.
                Caption.Location = new Point(Caption.Location.X - (m_oldX - e.X), Caption.Location.Y - (m_oldY - e.Y));
            }
        }

        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            m_MoveCellInfo = false;
        }

        private void DrawBox_Paint(object sender, PaintEventArgs e)
        {
            if (!gl_loaded)
            {
                return;
            }

            DrawBox.MakeCurrent();

            // Lighting is turned off so the map draws in flat colours. If Light.LightOn was on
            // before, it is set on again after drawing.
            bool light = Light.LightOn;
            GL.Disable(EnableCap.Light0);
            GL.Disable(EnableCap.Lighting);
            GL.Disable(EnableCap.ColorMaterial);

            // Clears to white.
            GL.ClearColor(1.0f, 1.0f, 1.0f, 0.0f);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            // Grid lines are drawn first so cells cover them. The selection is drawn last so it
            // stays on top.
            DrawGridLines();

            foreach (object layer in m_layers)
            {
                if (layer is CellMap)
                {
                    CellMap map = layer as CellMap;
                    map.Draw(m_viewer);
                    map.DrawShowCell(m_viewer);
                }
            }

            DrawConnections();

            DrawBlocks();

            DrawCursor();

            DrawLabels();

            DrawSelection();

            if (light)
            {
                Light.LightOn = true;
            }

            GL.Flush();
            // Presents the finished frame.
            DrawBox.SwapBuffers();
        }

        private void DrawBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Gives the window focus, so later arrow keys reach ProcessCmdKey and the key
            // handlers.
            Select();
            Rectangle client = DrawBox.ClientRectangle;

            int x = e.X;
            int y = client.Height - e.Y;

            // World point under the cursor, used below for the drag start, picking and the
            // add-cell location.
            EVRALIX.Point3D pt = m_viewer.ScreenToWorld(e.Location);

            if (!gl_loaded)
            {
                return;
            }

            // All three points start at the press point, so a drag begins with zero offset.
            m_prev.Assign(pt);
            m_last.Assign(pt);
            m_current.Assign(pt);

            if (e.Button == MouseButtons.Left) // left button
            {
                switch (m_active_mode)
                {
                    case MouseMode.ZOOM:
                        m_draw = DrawMode.RECT;
                        m_view_changed = true;
                        break;

                    case MouseMode.PAN:
                        m_view_changed = true;
                        break;

                    case MouseMode.EDIT_MAP:
                        GetSelectedBlock(pt);
                        // A block drag starts only when the press hits a block.
                        m_moveblock = (m_block != null);
                        break;

                    default:
                        {
                            // Any other left-button mode shows an info caption for the clicked
                            // cell, or hides the caption when no cell is hit.
                            Caption.Visible = false;
                            if (GetSelectedCell(pt))
                            {
                                EFDC_Layer layer = (EFDC_Layer)layerControl1.SelectedLayer;
                                String s = m_cell.CellInfo();
                                Parameter dep = layer.Model.GetParameter(Parameters.Bottom_Elevation);
                                // Both bottom elevation and depth are formatted with the
                                // Bottom_Elevation parameter's display units.
                                s += String.Format(EncodedStrings.Get(-276598196 >> 3 ^ -34392449), dep.DisplayUnits.AsPrefix(), dep.DisplayValue(m_cell.BELV));
                                s += String.Format(EncodedStrings.Get(368546410 >> 2 ^ 92191936), dep.DisplayUnits.AsPrefix(), dep.DisplayValue(m_cell.Depth));
                                Caption.Text = s;
                                Caption.Visible = true;
                            }
                        }
                        break;
                }
            }

            else if (e.Button == MouseButtons.Right) // right button
            {
                Cursor cursor = this.Cursor;
                // ModifierKeys must equal a single modifier exactly, so combinations such as
                // Shift+Control fall through to the context menu.
                if (ModifierKeys == Keys.Shift)
                {
                    m_temp_mode = MouseMode.PAN;
                    this.Cursor = Cursors.SizeAll;
                    m_view_changed = true;
                }
                else if (ModifierKeys == Keys.Alt)
                {
                    m_temp_mode = MouseMode.ZOOM;
                    this.Cursor = Cursors.Cross;
                    m_view_changed = true;
                    m_draw = DrawMode.RECT;
                }
                else if (ModifierKeys == Keys.Control)
                {
                    m_temp_mode = MouseMode.ZOOM;
                    this.Cursor = Cursors.Cross;
                    m_view_changed = true;
                    m_draw = DrawMode.RECT;
                }
                else
                {
                    // On a cell, the menu offers to show or deactivate an active cell, or to
                    // activate an inactive one. On an empty spot, it offers to add a cell only
                    // where GetNeighbourCell finds one.
                    ContextMenu menu = new ContextMenu();
                    if (GetSelectedCell(pt))
                    {
                        if (m_cell.IsActive)
                        {
                            menu.MenuItems.Add(new MenuItem(EncodedStrings.Get(1688014803 ^ 1969550528 ^ 301638511), new EventHandler(mnuShowCell_Click)));
                            menu.MenuItems.Add(new MenuItem(EncodedStrings.Get(-1810818877 ^ -1810743203), new EventHandler(mnuDeactivateCell_Click)));
                        }
                        else
                        {
                            menu.MenuItems.Add(new MenuItem(EncodedStrings.Get(435681046 ^ 435466198), new EventHandler(mnuActivateCell_Click)));
                        }
                    }
                    else
                    {
                        EFDC_Layer layer = (EFDC_Layer)layerControl1.SelectedLayer;
                        if (layer is CellMap)
                        {
                            CellMap map = (CellMap)layer;
                            // Rounds to the nearest integer cell index, consistent with grid lines
                            // drawn at i + 0.5.
                            int i = (int)System.Math.Round(pt.X);
                            int j = (int)System.Math.Round(pt.Y);
                            if (map.GetNeighbourCell(i, j) != null)
                            {
                                MenuItem item = new MenuItem(EncodedStrings.Get(1451493529 ^ 1451708487), new EventHandler(mnuAddCell_Click));
                                // Packs both indexes into one int for mnuAddCell_Click. For
                                // example, i = 12 and j = 345 give 345000012. Unpacking is exact
                                // while i < 1000000 and j is at most 2147, so the product fits in
                                // an int.
                                item.Tag = (j * 1000000 + i);
                                menu.MenuItems.Add(item);
                            }
                        }
                    }
                    menu.Show(DrawBox, e.Location);
                }
                this.Cursor = cursor;
            }
        }

        private void DrawBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends any zoom or pan drag started on the press.
            m_view_changed = false;

            // A rectangle zoom applies only when the drag moved on both axes. This stops a click,
            // or a purely horizontal or vertical drag, from giving a zero-height or zero-width
            // view.
            if (((m_active_mode == MouseMode.ZOOM) || (m_temp_mode == MouseMode.ZOOM)) &&
                (m_draw == DrawMode.RECT) && (m_prev.X != m_current.X) && (m_prev.Y != m_current.Y))
            {
                m_viewer.Bounds.SetLimX(m_prev.X, m_current.X);
                m_viewer.Bounds.SetLimY(m_prev.Y, m_current.Y);

                UpdateView();
            }

            if (m_draw != DrawMode.NONE)
            {
                // QUAD3, QUAD4 and QUAD5 shapes span several clicks, so they are kept. Every other
                // shape ends with the button release.
                if ((m_draw != DrawMode.QUAD3) &&
                    (m_draw != DrawMode.QUAD4) &&
                    (m_draw != DrawMode.QUAD5))
                {
                    m_draw = DrawMode.NONE;
                }

                DrawBox.Invalidate();
            }

            if ((m_block != null) && m_moveblock && (m_active_mode == MouseMode.EDIT_MAP))
            {
                m_moveblock = false;
                // Offsets are truncated to whole cells. For example, a drag of 2.7 cells moves the
                // block by 2, and one of -0.6 gives 0, so no move is made.
                int dX = (int)(m_current.X - m_prev.X);
                int dY = (int)(m_current.Y - m_prev.Y);

                if ((dX != 0) || (dY != 0))
                {
                    // Move reports whether the block could be placed. On success the CellMap is
                    // rebuilt so its cells show the new positions.
                    if (m_block.Move(dX, dY))
                    {
                        EFDC_Layer layer = layerControl1.SelectedLayer as EFDC_Layer;
                        if (layer is CellMap)
                        {
                            (layer as CellMap).ReDraw();
                        }
                    }
                    else
                    {
                        MessageBox.Show(EncodedStrings.Get(unchecked(1846382877 - -1512613015) ^ -936022706));
                    }
                    DrawBox.Invalidate();
                }
            }
            // Ends a right-button temporary mode, so the next drag uses m_active_mode again.
            m_temp_mode = MouseMode.NORMAL;
        }

        private void DrawBox_MouseMove(object sender, MouseEventArgs e)
        {
            EVRALIX.Point3D pt = m_viewer.ScreenToWorld(e.Location);

            if (!gl_loaded)
            {
                return;
            }

            m_current.Assign(pt);

            if ((m_view_changed && (m_active_mode == MouseMode.PAN)) ||
                (m_temp_mode == MouseMode.PAN))
            {
                // Shifts the view by prev minus current, which brings the pressed world point back
                // under the cursor, so m_prev never needs updating. For example, pressed at x = 10
                // with the cursor now mapping to 8, the view shifts by +2 and the cursor maps to
                // 10 again.
                m_viewer.Bounds.Offset(
                    m_prev.X - m_current.X,
                    m_prev.Y - m_current.Y, 0);

                UpdateView();
            }
            else if ((m_view_changed && (m_active_mode == MouseMode.ZOOM)) ||
                (m_temp_mode == MouseMode.ZOOM))
            {
            }
            else if ((m_temp_mode != MouseMode.ZOOM) && (m_block != null) && m_moveblock && (m_active_mode == MouseMode.EDIT_MAP))
            {
                // Uses the whole offset from the press point, truncated to cells, not the step
                // since the last move.
                m_block.Offset((int)(m_current.X - m_prev.X), (int)(m_current.Y - m_prev.Y));
                DrawBox.Invalidate();
            }

            if (m_view_changed || m_draw != DrawMode.NONE)
            {
                DrawBox.Invalidate();
            }

            // Status bar shows the cursor's world coordinates on every move.
            toolStripCellCoordinates.Text = String.Format(EncodedStrings.Get(1381170779 ^ 1381083101), pt.X, pt.Y);
        }

        private void DrawBox_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!gl_loaded)
            {
                return;
            }

            // Only the active MDI child reacts to the wheel.
            if (MdiParent.ActiveMdiChild != this)
            {
                return;
            }

            DrawBox.MakeCurrent();

            EVRALIX.Point3D pt = m_viewer.ScreenToWorld(e.Location);
            m_prev.Assign(pt);

            PointF mouse = e.Location;

            // One notch up (Delta 120) gives 0.9 and zooms in. One notch down gives 1 / 0.9, about
            // 1.111, which exactly undoes a notch in.
            double factor;
            if (e.Delta > 0)
            {
                factor = 1.0 - e.Delta / 1200.0;
            }
            else
            {
                factor = 1.0 / (1.0 + e.Delta / 1200.0);
            }

            // Each bound moves toward the cursor point by (1 - factor), which keeps the point
            // under the cursor fixed. For example, Min.X = 0, Max.X = 100, pt.X = 50 and factor
            // 0.9 give 5 and 95.
            m_viewer.Bounds.Min.Assign(
                factor * m_viewer.Bounds.Min.X + (1.0 - factor) * pt.X,
                factor * m_viewer.Bounds.Min.Y + (1.0 - factor) * pt.Y, -1);
            m_viewer.Bounds.Max.Assign(
                factor * m_viewer.Bounds.Max.X + (1.0 - factor) * pt.X,
                factor * m_viewer.Bounds.Max.Y + (1.0 - factor) * pt.Y, -1);

            UpdateView();
            DrawBox.Invalidate();
        }

        private void DrawBox_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Arguments are fractions of the current width and height, added to each edge. Equal signs
        /// on min and max pan the view, and opposite signs zoom it.
        /// </summary>
        private void ShiftView(float minX, float minY, float maxX, float maxY)
        {
            if (MdiParent.ActiveMdiChild != this)
            {
                return;
            }

            double XMin = m_viewer.Bounds.Min.X;
            double YMin = m_viewer.Bounds.Min.Y;

            double XMax = m_viewer.Bounds.Max.X;
            double YMax = m_viewer.Bounds.Max.Y;

            double dX = XMax - XMin;
            double dY = YMax - YMin;

            // For X bounds 0..100, (-0.2, 0, -0.2, 0) pans to -20..80, (0.2, 0.2, -0.2, -0.2)
            // zooms to 20..80, and the reverse zooms out to -20..120.
            m_viewer.Bounds.Min.Assign(XMin + minX * dX, YMin + minY * dY, -1);
            m_viewer.Bounds.Max.Assign(XMax + maxX * dX, YMax + maxY * dY, -1);

            UpdateView();
            DrawBox.Invalidate();
        }

        public void MoveCell(int dirI, int dirJ)
        {
            if (m_cell != null)
            {
                // The grid returns the cell to keep tracking, and it replaces m_cell. The
                // selection is then reset so this cell alone is selected.
                m_cell = m_cell.Grid.MoveCell(m_cell, dirI, dirJ);
                m_selection.Clear(false);
                m_selection.Add(m_cell);
                m_cell.Grid.ClearSelection();
                m_cell.IsSelected = true;
                DrawBox.Invalidate();
            }
        }

        private void DrawBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode) // active modes
            {
                case Keys.Left:
                    if (e.Shift)
                    {
                        ShiftView(-0.2f, 0.0f, -0.2f, 0.0f);
                    }
                    else
                    {
                        MoveCell(-1, 0);
                    }

                    e.Handled = true;
                    break;

                case Keys.Right:
                    if (e.Shift)
                    {
                        ShiftView(0.2f, 0.0f, 0.2f, 0.0f);
                    }
                    else
                    {
                        MoveCell(1, 0);
                    }

                    e.Handled = true;
                    break;


                case Keys.Up:
                    // Up pans only when Shift is the sole modifier, while the other arrows pan
                    // whenever Shift is held.
                    if (e.Modifiers == Keys.Shift)
                    {
                        ShiftView(0.0f, 0.2f, 0.0f, 0.2f);
                    }
                    else
                    {
                        MoveCell(0, 1);
                    }

                    e.Handled = true;
                    break;

                case Keys.Down:
                    if (e.Shift)
                    {
                        ShiftView(0.0f, -0.2f, 0.0f, -0.2f);
                    }
                    else
                    {
                        MoveCell(0, -1);
                    }

                    e.Handled = true;
                    break;

                case Keys.Oemplus:
                    if (e.Control)
                    {
                        ShiftView(0.2f, 0.2f, -0.2f, -0.2f);
                    }
                    break;
                case Keys.OemMinus:
                    if (e.Control)
                    {
                        ShiftView(-0.2f, -0.2f, 0.2f, 0.2f);
                    }
                    break;
                case Keys.E:
                    // Ctrl+E fits the view to the selected layer.
                    if (e.Control)
                    {
                        ViewFullExtent();
                    }
                    break;
            }
        }

        /// <summary>
        /// Arrow keys are caught here before the control can use them for focus navigation,
        /// unless the step spinner or view box has focus.
        /// Shift+arrow pans the view and a plain arrow moves the selected cell. Both return true,
        /// so DrawBox_KeyDown only sees these keys if this path is bypassed.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool bVal = false;
            // Arrows are left to the step spinner or view box when one of them has focus.
            if (ArrowForEditor(keyData))
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            // keyData carries the modifiers, so an arrow with Control or Alt matches no case here
            // and goes to the base class.
            switch (keyData)
            {
                case Keys.Shift | Keys.Up:
                    ShiftView(0.0f, 0.2f, 0.0f, 0.2f);
                    return true; // signal that we've processed this key

                case Keys.Shift | Keys.Down:
                    ShiftView(0.0f, -0.2f, 0.0f, -0.2f);
                    return true; // signal that we've processed this key

                case Keys.Shift | Keys.Left:
                    ShiftView(-0.2f, 0.0f, -0.2f, 0.0f);
                    return true; // signal that we've processed this key

                case Keys.Shift | Keys.Right:
                    ShiftView(0.2f, 0.0f, 0.2f, 0.0f);
                    return true; // signal that we've processed this key

                case Keys.Up:
                    MoveCell(0, 1);
                    bVal = true;
                    return true;

                case Keys.Down:
                    MoveCell(0, -1);
                    bVal = true;
                    return true;

                case Keys.Left:
                    MoveCell(-1, 0);
                    bVal = true;
                    return true;

                case Keys.Right:
                    MoveCell(1, 0);
                    bVal = true;
                    return true;

                default:
                    // let the base class handle these
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        #region Mouse

        public void ChangeMouseModeState(MouseMode mode)
        {
            // Any half-drawn outline is dropped when the mode changes.
            m_poly.Clear();

            m_active_mode = mode;

            switch (m_active_mode)
            {
                case MouseMode.ZOOM:
                    this.Cursor = Cursors.Cross;
                    toolStripCellCoordinates.Text = EncodedStrings.Get(1335921129 << 6 ^ -400481306);
                    break;

                case MouseMode.PAN:
                    this.Cursor = Cursors.SizeAll;
                    toolStripCellCoordinates.Text = EncodedStrings.Get(unchecked(-(-1128854551)) ^ 1129033135);
                    break;

                case MouseMode.SELECT_MAP:
                    this.Cursor = Cursors.Hand;
                    toolStripCellCoordinates.Text = EncodedStrings.Get(1335921129 << 6 ^ -400481406);
                    break;

                case MouseMode.EDIT_MAP:
                    this.Cursor = Cursors.Hand;
                    toolStripCellCoordinates.Text = EncodedStrings.Get(~1867380183 ^ -1867426878);
                    break;

                case MouseMode.TRIM_MAP:
                    this.Cursor = Cursors.Hand;
                    toolStripCellCoordinates.Text = EncodedStrings.Get(-656249745 ^ -656329129);
                    break;

                default:
                    // A mode with no case here is stored as NORMAL with the default cursor.
                    m_active_mode = MouseMode.NORMAL;
                    this.Cursor = Cursors.Default;
                    toolStripCellCoordinates.Text = EncodedStrings.Get(-1308978409 ^ -1309030021);
                    break;
            }
        }

        public bool ToggleLayerControl()
        {
            layerControl1.Visible = !layerControl1.Visible;
            return layerControl1.Visible;
        }

        public void ViewFullExtent()
        {
            if (layerControl1.SelectedLayer == null)
            {
                return;
            }

            // Fits the view to the selected layer's bounds. Without a selected layer nothing
            // changes.
            m_viewer.Bounds.Assign((layerControl1.SelectedLayer as EFDC_Layer).Bounds);
            // The resize handler ignores its arguments, so nulls are passed.
            DrawBox_Resize(null, null);
            this.Cursor = Cursors.Default;
        }

        public void ViewPrevious()
        {
        }

        #endregion

        public bool GetSelectedCell(EVRALIX.Point3D pt)
        {
            m_cell = null;
            EFDC_Layer layer = (EFDC_Layer)layerControl1.SelectedLayer;
            if (layer is CellMap)
            {
                // The tolerance passed is 0. Only a Cell result counts as a hit.
                object gridcell = ((CellMap)layer).GetGridCellAtPoint(pt, 0);
                if (gridcell is Cell)
                {
                    m_cell = (Cell)gridcell;
                }
            }

            // Repaints whether or not a cell was hit, so the old red outline disappears on a miss.
            DrawBox.Invalidate();

            return m_cell != null;
        }

        private void mnuShowCell_Click(object sender, EventArgs e)
        {
            if ((m_cell != null) && (layerControl1.SelectedLayer is CellMap))
            {
                (layerControl1.SelectedLayer as CellMap).SetShowCell(m_cell);
                DrawBox.Invalidate();
            }
        }

        private void mnuActivateCell_Click(object sender, EventArgs e)
        {
            if (m_cell != null)
            {
                m_cell.IsActive = true;
                Layer layer = (EFDC_Layer)layerControl1.SelectedLayer;
                if (layer != null)
                {
                    // The layer is rebuilt so the cell's new state is drawn.
                    layer.ReDraw();
                }
                DrawBox.Invalidate();

                if (MdiParent is frmMain) (MdiParent as frmMain).UpdateActiveModelInfo();
            }
        }

        private void mnuDeactivateCell_Click(object sender, EventArgs e)
        {
            if (m_cell != null)
            {
                m_cell.IsActive = false;
                // Boundary data on cells that are now inactive is removed before the map is
                // redrawn.
                EE_BoundaryDataEdit.RemoveInactiveBoundaryCells(m_model);
                Layer layer = (EFDC_Layer)layerControl1.SelectedLayer;
                if (layer != null)
                {
                    layer.ReDraw();
                }
                DrawBox.Invalidate();

                if (MdiParent is frmMain) (MdiParent as frmMain).UpdateActiveModelInfo();
            }
        }

        private void mnuAddCell_Click(object sender, EventArgs e)
        {
            if (layerControl1.SelectedLayer is CellMap)
            {
                CellMap map = (CellMap)layerControl1.SelectedLayer;
                int locs = Convert.ToInt32((sender as MenuItem).Tag);
                // Unpacks the index pair stored by DrawBox_MouseDown. For example, 345000012 gives
                // i = 12 and j = 345.
                int i = locs % 1000000;
                int j = locs / 1000000;
                map.AddNewCell(i, j);

                if (MdiParent is frmMain) (MdiParent as frmMain).UpdateActiveModelInfo();
                DrawBox.Invalidate();

                if (OnRefreshData != null)
                {
                    OnRefreshData(sender, null);
                }
            }
        }

        private void UncheckButtons(ToolStrip strip)
        {
            foreach (Object o in strip.Items)
            {
                if (o is ToolStripButton)
                {
                    ToolStripButton button = (ToolStripButton)o;
                    // Only mode buttons carry a positive Tag. The display toggles have none, and
                    // Convert.ToInt32 of a null Tag gives 0, so those toggles keep their state.
                    if (Convert.ToInt32(button.Tag) > 0)
                    {
                        button.Checked = false;
                    }
                }
            }
        }

        private void UncheckMenuItems(ToolStripDropDownButton dropDown)
        {
            foreach (object o in dropDown.DropDownItems)
            {
                if (o is ToolStripMenuItem)
                {
                    (o as ToolStripMenuItem).Checked = false;
                }
            }
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LayersButton_Click(object sender, EventArgs e)
        {
            layerControl1.Visible = !layerControl1.Visible;
            (sender as ToolStripButton).Checked = layerControl1.Visible;
        }

        private void zoomInButton_Click(object sender, EventArgs e)
        {
            ViewFullExtent();
        }

        private void mTbBtn_Click(object sender, EventArgs e)
        {
            int tag;
            ToolStripButton it = (ToolStripButton)sender;
            // CheckOnClick has already toggled Checked before Click is raised, so Checked means
            // this button was just turned on. The other mode buttons are then cleared, which makes
            // them act as radio buttons.
            if (it.Checked)
            {
                UncheckButtons(toolStrip1);
                it.Checked = true;
                tag = Convert.ToInt32(it.Tag);
                ChangeMouseModeState((MouseMode)tag);

            }
            else
            {
                // Turning the current mode button off returns to NORMAL.
                ChangeMouseModeState(MouseMode.NORMAL);
            }
        }

        private void cmdModeMenuItem_Click(object sender, EventArgs e)
        {
            UncheckMenuItems(cmdModeDropDownButton);

            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                item.Checked = true;
                int tag = Convert.ToInt32(item.Tag);
                m_poly.Clear();
                ChangeMouseModeState((MouseMode)tag);
            }
        }

        public void ClearSelection()
        {
            m_selection.Clear(false);
            DrawBox.Invalidate();
        }

        public void SelectObjectAtPoint(string strIJ, EFDC_Layer layer)
        {
            if (strIJ == "" || layer == null) return;
            try
            {
                // Expects "i, j", for example "12, 34". A string without a comma throws on the [1]
                // index and is ignored by the catch.
                int i = Utilities.ParseInt(strIJ.Split(new Char[] { ',' })[0].Trim(), 0, "");
                int j = Utilities.ParseInt(strIJ.Split(new Char[] { ',' })[1].Trim(), 0, "");
                EFDC.Cell cell = layer.Model.Grid.Cell(i, j);
                // Shows the cell's properties in owProp without changing m_cell or the selection.
                layer.Properties(owProp, cell);
                DrawBox.Invalidate();
            }
            catch { }
        }

        public void SelectByPolygonFile(string fileName)
        {
            List<object> objects = new List<object>();
            m_layers.SelectByPolygonFile(objects, fileName);
            // Found objects are added to the current selection, not put in its place.
            m_selection.AddRange(objects);
            DrawBox.Invalidate();
        }

        public void DrawGridLines()
        {
            if (!m_showgrid)
            {
                return;
            }

            Color clrGridLines = Color.Cyan;

            // Compiles the grid display list only when none is valid, then replays it on every
            // paint.
            if (m_glid <= 0)
            {
                // Cell i is centred on integer i, so its edges lie at i ± 0.5. For example, ic = 3
                // gives vertical lines at 0.5, 1.5, 2.5 and 3.5.
                float off = 0.5f;
                int ic = 0, jc = 0;
                // The extent is the largest IC and JC over all CellMap layers. The last CellMap's
                // DomainLine colour is used for the domain boundary lines.
                foreach (Object o in m_layers)
                {
                    if (o is EVRALIX.EFDC.CellMap)
                    {
                        EVRALIX.EFDC.CellMap c = (EVRALIX.EFDC.CellMap)o;
                        if (ic < c.IC) ic = c.IC;
                        if (jc < c.JC) jc = c.JC;
                        clrGridLines = c.DomainLine;
                    }
                }

                // The list name is generated once, and later rebuilds recompile into the same
                // list.
                if (m_gllist <= 0) m_gllist = GL.GenLists(1);
                m_glid = m_gllist;
                // Compile mode records without drawing, so the lines first appear through CallList
                // below.
                GL.NewList(m_glid, ListMode.Compile);
                GL.LineWidth(m_gridline.Width);
                GL.Color3(m_gridline.Color);
                GL.Begin(PrimitiveType.Lines);
                for (int i = 0; i <= ic; i++)
                {
                    GL.Vertex2(i + off, 0 + off);
                    GL.Vertex2(i + off, jc + off);
                }
                for (int j = 0; j <= jc; j++)
                {
                    GL.Vertex2(0 + off, j + off);
                    GL.Vertex2(ic + off, j + off);
                }
                GL.End();

                if (m_model.Grid.Decomp != null)
                {
                    int[] widths = m_model.Grid.Decomp.Widths.ToArray();
                    int[] heights = m_model.Grid.Decomp.Heights.ToArray();
                    if ((widths != null) && (heights != null) && ((widths.Length > 1) || (heights.Length > 1)))
                    {
                        GL.Color3(clrGridLines);
                        GL.Begin(PrimitiveType.Lines);
                        int pos = 0;
                        // Boundaries fall after each domain except the last. For example, widths
                        // [10, 15, 12] give vertical lines at 10.5 and 25.5.
                        for (int n = 0; n < widths.Length - 1; n++)
                        {
                            pos += widths[n];
                            GL.Vertex2(pos + off, 0 + off);
                            GL.Vertex2(pos + off, jc + off);
                        }
                        pos = 0;
                        for (int n = 0; n < heights.Length - 1; n++)
                        {
                            pos += heights[n];
                            GL.Vertex2(0 + off, pos + off);
                            GL.Vertex2(ic + off, pos + off);
                        }
                        GL.End();
                    }
                }
                GL.EndList();
            }

            if (m_glid >= 0)
            {
                try
                {
                    GL.CallList(m_glid);
                }
                catch
                {
                    // A failed replay marks the list invalid, so the next paint recompiles it.
                    m_glid = -1;
                }
            }
        }

        public void DrawConnections()
        {
            if (m_showconn)
            {
                EVRALIX.EFDC.Grid grid = m_model.Grid;
                GL.LineWidth(1.5f);
                GL.Begin(PrimitiveType.Lines);

                GL.Color3(Color.Blue);
                // Each connection is drawn between the integer Col and Row of its two cells, which
                // are the cell centres: north-south pairs in blue and east-west pairs in green.
                for (int c = 0; c < grid.NS.Count; c++)
                {
                    GL.Vertex2(grid.NS[c].North.Col, grid.NS[c].North.Row);
                    GL.Vertex2(grid.NS[c].South.Col, grid.NS[c].South.Row);
                }

                GL.Color3(Color.Green);
                for (int c = 0; c < grid.EW.Count; c++)
                {
                    GL.Vertex2(grid.EW[c].East.Col, grid.EW[c].East.Row);
                    GL.Vertex2(grid.EW[c].West.Col, grid.EW[c].West.Row);
                }

                GL.End();
            }
        }

        public void DrawBlocks()
        {
            if (!m_showblock)
            {
                return;
            }

            GL.LineWidth(1.0f);
            GL.Color3(Color.Magenta);
            foreach (GridBlock block in m_model.Grid.Blocks)
            {
                block.Draw();
            }
        }

        public void DrawLabels()
        {
            // Label layers are drawn in reverse order, so the first layer in the collection is
            // drawn last.
            for (int n = m_layers.Count - 1; n >= 0; n--)
            {
                Object l = m_layers[n];
                if (l is EVRALIX.LabelLayer)
                {
                    (l as EVRALIX.LabelLayer).Draw(m_viewer);
                }
            }
            m_viewer.DrawText2DH();
        }

        public void DrawSelection()
        {
            GL.LineWidth(2.0f);
            GL.Color3(Color.Red);
            if ((m_cell != null) &&
                (layerControl1.SelectedLayer is EVRALIX.EFDC.CellMap))
            {
                // The pen is created and disposed for each paint.
                using (Pen pen = new Pen(Color.Red, 2.0f))
                {
                    ((EVRALIX.EFDC.CellMap)(layerControl1.SelectedLayer)).DrawCell(m_viewer, m_cell, pen);
                }
            }

            if (m_block != null)
            {
                m_block.Draw();
            }
        }

        public void DrawCursor()
        {
            switch (m_draw)
            {
                case DrawMode.LINE:
                    GL.Color3(Color.Black);
                    m_viewer.DrawLine(m_prev, m_current);
                    break;

                case DrawMode.RECT:
                    GL.Color3(Color.Black);
                    m_viewer.DrawFrame(m_prev, m_current);
                    break;

                case DrawMode.QUAD3:
                    GL.Color3(Color.Black);
                    m_viewer.DrawOutline(m_poly, m_current);
                    break;

                case DrawMode.QUAD4:
                    GL.Color3(Color.Black);
                    m_viewer.DrawLine(m_prev, m_current);
                    break;

                case DrawMode.QUAD5:
                    GL.Color3(Color.Black);
                    m_poly.DrawSmoothLines(m_viewer);
                    break;

                case DrawMode.CIRC:
                    GL.Color3(Color.Black);
                    m_viewer.DrawCircle(m_prev, m_current);
                    break;
            }
        }

        public void Redraw()
        {
            foreach (Layer layer in m_layers)
            {
                layer.ReDraw();
            }
            // Forces the grid display list to be recompiled on the next paint.
            m_glid = -1;
            DrawBox.Invalidate();
        }

        #region Capture
        private Bitmap ExportImage()
        {
            // Forces a paint first, so the pixels read below show the current state.
            DrawBox.Invalidate();
            DrawBox.Update();
            DrawBox.Refresh();

            if (GraphicsContext.CurrentContext == null)
                throw new GraphicsContextMissingException();

            int w = DrawBox.ClientSize.Width;
            int h = DrawBox.ClientSize.Height;
            // Sizes are raised to at least 1, since Bitmap rejects zero sizes.
            if (w < 1)
                w = 1;
            if (h < 1)
                h = 1;

            Bitmap bitmap = new Bitmap(w, h);
            System.Drawing.Imaging.BitmapData data = null;
            try
            {
                data = bitmap.LockBits(DrawBox.ClientRectangle,
                    System.Drawing.Imaging.ImageLockMode.WriteOnly,
                    System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            }
            catch
            {
            }

            // If LockBits failed, a blank bitmap is returned.
            if (data != null)
            {
                // BGR order matches the byte layout of Format24bppRgb. GL's default pack alignment
                // of 4 matches the GDI+ row stride, which is padded to 4 bytes.
                GL.ReadPixels(0, 0, w, h,
                    PixelFormat.Bgr, PixelType.UnsignedByte, data.Scan0);
                bitmap.UnlockBits(data);
            }
            // Rotate180FlipX is a vertical flip, needed because GL returns rows bottom-up.
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);

            return bitmap;
        }

        public virtual Bitmap GetBitmap(bool border = false)
        {
            Bitmap result;
            Bitmap image = ExportImage();
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);

            // The caption and any visible colour bars are child windows that GL does not render,
            // so each is captured separately and pasted at its Location. That Location matches
            // DrawBox pixels because DrawBox fills its panel from (0,0).
            if (Caption.Visible)
            {
                Bitmap caption = WinCapture.PrintWindow(Caption.Handle, 0, 0);
                g.DrawImage(caption, Caption.Location);
                caption.Dispose();
            }
            foreach (Layer layer in m_layers)
            {
                if (layer.ColorBar != null && layer.ColorBar.Visible)
                {
                    Bitmap colorBar = WinCapture.PrintWindow(layer.ColorBar.Handle, 0, 0);
                    g.DrawImage(colorBar, layer.ColorBar.Location);
                    colorBar.Dispose();
                }
            }

            g.Dispose();

            if (border)
            {
                // draw the toolbar as well
                result = WinCapture.PrintWindow(this.Handle, 0, 0);
                g = System.Drawing.Graphics.FromImage(result);
                // The map is centred horizontally and placed three quarters down the vertical
                // slack. For example, a 979x636 window and a 963x544 image give (8, 69).
                g.DrawImage(image, new PointF((result.Width - image.Width) / 2, (result.Height - image.Height) * 3 / 4));
                g.Dispose();
                image.Dispose();
            }
            else
            {
                result = image;
            }

            // The caller owns the returned bitmap.
            return result;
        }
        #endregion
        private void cbView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes follow cbView's items in order.
            m_view_opt = cbView.SelectedIndex;
            foreach (Object o in m_layers)
            {
                if (o is CellMap)
                {
                    (o as CellMap).ViewOption = m_view_opt;
                }
            }

            DrawBox.Invalidate();

            ResizeLegend();
            evralixControl1.Invalidate();
        }

        private void ResizeLegend()
        {
            EFDC_Layer layer = (EFDC_Layer)layerControl1.SelectedLayer;
            if (layer is CellMap)
            {
                CellMap map = (CellMap)layer;
                // Option 0 gives a 90 px legend, option 1 gives 282 px, and option 2 gives 60 px
                // plus 23 px per domain with a width of 140. For example, ND = 4 gives 152 px.
                // Width changes only for option 2.
                if (map.ViewOption == 0)
                {
                    evralixControl1.Height = 90;
                }
                else if (map.ViewOption == 2)
                {
                    int height = layer.Model.Grid.Decomp != null ? layer.Model.Grid.Decomp.ND * 23 : 0;
                    evralixControl1.Height = 60 + height;
                    evralixControl1.Width = 140;
                }
                else if (map.ViewOption == 1)
                {
                    evralixControl1.Height = 282;
                }
            }
        }

        private void showGridButton_Click(object sender, EventArgs e)
        {
            m_showgrid = !m_showgrid;
            showGridButton.Checked = m_showgrid;
            DrawBox.Invalidate();
        }

        private void showRegularButton_Click(object sender, EventArgs e)
        {
            // This button has no CheckOnClick, so its state is flipped here.
            showRegularButton.Checked = !showRegularButton.Checked;
            if (layerControl1.SelectedLayer is CellMap)
            {
                (layerControl1.SelectedLayer as CellMap).IsRegular = showRegularButton.Checked;
                DrawBox.Invalidate();
            }
        }

        private void numStep_ValueChanged(object sender, EventArgs e)
        {
            if (layerControl1.SelectedLayer is CellMap)
            {
                CellMap map = (CellMap)layerControl1.SelectedLayer;
                // Each axis is clamped on its own. For example, a value of 50 with IC = 30 and JC
                // = 80 gives StepI 30 and StepJ 50, and 0 becomes 1.
                int value = (int)numStep.Value;
                if (value < 1) value = 1;
                else if (value > map.IC) value = map.IC;
                map.StepI = value;
                value = (int)numStep.Value;
                if (value < 1) value = 1;
                else if (value > map.JC) value = map.JC;
                map.StepJ = value;

                DrawBox.Invalidate();
            }
        }

        private void numStep_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return re-applies the current value. The handler does not read its event args,
                // so null is passed.
                numStep_ValueChanged(sender, null);
            }
        }

        private void mDeselect_Click(object sender, EventArgs e)
        {
            UncheckMenuItems(cmdModeDropDownButton);
            m_selection.Clear(false);
        }

        public override string ToString()
        {
            // The form title from frmCellMap_Load, with the model's RunID added when a model is
            // set.
            return EncodedStrings.Get(unchecked(-(-798384509)) ^ 798309127)
                + ((m_model != null) ? EncodedStrings.Get(-1514479675 << 3 ^ 768997952) + m_model.RunID + EncodedStrings.Get(2104714646 ^ 2104714500) : "");
        }

        private void frmCellMap_HelpButtonClicked(object sender,
          System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        private void frmCellMap_HelpRequested(object sender, HelpEventArgs e)
        {
            CommonLib.ShowHelp(this);
            // Marks the request handled, so it is not passed to a parent.
            e.Handled = true;
        }

        private void frmCellMap_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview sends keys here first. Arrows meant for the spinner or view box are left
            // to them, and every other key goes to DrawBox_KeyDown.
            if (ArrowForEditor(e.KeyCode))
            {
                return;
            }
            DrawBox_KeyDown(sender, e);
        }

        private bool ArrowForEditor(Keys key)
        {
            // Modifiers are masked off, so Shift+arrow inside the spinner also stays with the
            // spinner.
            Keys code = key & Keys.KeyCode;
            // ContainsFocus is used because focus sits on the spinner's inner edit box, not on the
            // spinner itself.
            return (numStep.ContainsFocus || cbView.Focused) &&
                (code == Keys.Up || code == Keys.Down || code == Keys.Left || code == Keys.Right);
        }

        private void frmCellMap_Activated(object sender, EventArgs e)
        {

        }

        private void showBlockButton_Click(object sender, EventArgs e)
        {
            m_showblock = !m_showblock;
            showBlockButton.Checked = m_showblock;
            DrawBox.Invalidate();
        }

        private void showOrientButton_Click(object sender, EventArgs e)
        {
            m_showconn = !m_showconn;
            showOrientButton.Checked = m_showconn;
            DrawBox.Invalidate();
        }

        private void autoMoveBlocksButton_Click(object sender, EventArgs e)
        {
            m_model.Grid.AutoMoveGridBlocks();
            Layer layer = (EFDC_Layer)layerControl1.SelectedLayer;
            if (layer is CellMap)
            {
                layer.ReDraw();
            }
            DrawBox.Invalidate();
        }

        public bool GetSelectedBlock(EVRALIX.Point3D pt)
        {
            m_block = null;
            EFDC_Layer layer = (EFDC_Layer)layerControl1.SelectedLayer;
            if (layer is CellMap)
            {
                object gridblock = ((CellMap)layer).GetGridBlockAtPoint(pt);
                if (gridblock is GridBlock)
                {
                    m_block = (GridBlock)gridblock;
                }
            }

            DrawBox.Invalidate();

            return m_block != null;
        }

        private void trimMapButton_Click(object sender, EventArgs e)
        {
            // The map is rebuilt only when trimming changed the grid. Setting m_glid to 0 forces
            // the grid lines to be recompiled at the new size.
            if (m_model.Grid.AutoTrimGrid())
            {
                Layer layer = (EFDC_Layer)layerControl1.SelectedLayer;
                if (layer is CellMap)
                {
                    (layer as CellMap).Update();
                }

                m_glid = 0;
                DrawBox.Invalidate();
            }
        }

        private void resizeMapButton_Click(object sender, EventArgs e)
        {
            frmResizeCellMap dlg = new frmResizeCellMap(m_model.Grid);
            // Cancelling the dialog leaves the map and grid lines as they are.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Layer layer = (EFDC_Layer)layerControl1.SelectedLayer;
                if (layer is CellMap)
                {
                    (layer as CellMap).Update();
                }

                m_glid = 0;
                DrawBox.Invalidate();
            }
        }

        private void evralixControl1_MouseDown(object sender, MouseEventArgs e)
        {
            evralixControl1.StartChange(sender, e);
        }

        private void evralixControl1_Paint(object sender, PaintEventArgs e)
        {
            if (!evralixControl1.Visible)
            {
                return;
            }

            int top = 8;

            System.Drawing.Graphics g = e.Graphics;
            // The legend is drawn with GDI+, not GL: a white panel with a 1 px inset border and a
            // bold 10 pt title centred 8 px from the top.
            g.Clear(Color.White);

            Rectangle rect = evralixControl1.ClientRectangle;
            rect.Inflate(-1, -1);
            g.DrawRectangle(Pens.Black, rect);

            Font font = new Font(Font.FontFamily, 10, FontStyle.Bold);
            string strtitle = EncodedStrings.Get(1688014803 ^ 1969550528 ^ 301638045);
            SizeF size = g.MeasureString(strtitle, font);
            float x = (rect.Width - size.Width) / 2;
            float y = top;

            g.DrawString(strtitle, font, Brushes.Black, x, y);
            Font title = font;
            // The bold title font is disposed once the 8 pt body font is made from its family.
            font = new Font(title.FontFamily, 8, FontStyle.Regular);
            title.Dispose();

            EFDC_Layer layer = (EFDC_Layer)layerControl1.SelectedLayer;
            if (layer is CellMap)
            {
                ((CellMap)layer).DrawLegend(g, rect, font, 32, 16, top);
            }
            font.Dispose();
        }

        private void showLeftButton_Click(object sender, EventArgs e)
        {
            evralixControl1.Visible = !evralixControl1.Visible;
            showLeftButton.Checked = evralixControl1.Visible;
            if (evralixControl1.Visible)
            {
                Rectangle client = this.ClientRectangle;
                // A legend lying partly outside the window's client area is moved so its top-left
                // corner is at the centre. For example, a 963x597 client gives (481, 298).
                if ((evralixControl1.Left < client.Left) || (evralixControl1.Right > client.Right) || (evralixControl1.Top < client.Top) || (evralixControl1.Bottom > client.Bottom))
                {
                    evralixControl1.Location = new Point((client.Left + client.Right) / 2, (client.Top + client.Bottom) / 2);
                }
            }
        }

        private void evralixControl1_MouseMove(object sender, MouseEventArgs e)
        {
            evralixControl1.Invalidate();
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            // The dialog always edits the first layer, which frmCellMap_Load creates as the
            // CellMap.
            frmCellMapOptions dlg = new frmCellMapOptions((EVRALIX.EFDC.CellMap)m_layers[0]);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // On OK, the grid list is recompiled and both the map and the legend are
                // repainted, so new option values show.
                m_glid = -1;
                DrawBox.Invalidate();
                evralixControl1.Invalidate();
            }
        }
    }
}
