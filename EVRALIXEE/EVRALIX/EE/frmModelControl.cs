/*
 * A Windows Forms MDI child window that drives one EFDC model through a tree menu of report
 * sections. Clicking or selecting a node passes its MainMenuItems value to ShowReport, and a
 * right-click or the Return key passes it to ShowEditForm. The constructor ties the model to this
 * form, takes culture and manager from a parent frmMain, builds the tree and subscribes to the
 * model's OnChanged event so that each change refreshes the tree. LoadModel reads a model folder,
 * then config.ini and the run log, and rebuilds the menu. The sidebar toggle resizes the window by
 * the output panel's width, which it keeps in m_panel_size.
 */
namespace EVRALIX.EE
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;

    public partial class frmModelControl : Form
    {
      
        #region Members      
        private System.ComponentModel.BackgroundWorker worker;
        private Charts.ucChart ucChart1;

        /// <summary>
        /// Starts as en-US and is replaced by the parent's culture when a parent is given. It is
        /// passed to tree building and to the chart.
        /// </summary>
        protected System.Globalization.CultureInfo m_culture_info;

        protected EVRALIX.EFDC.Model m_model;
        protected EVRALIX.UnitSystem m_unit;

        protected Form m_parent;

        protected System.Windows.Forms.ContextMenu m_menu;
        /// <summary>
        /// True while the output panel is cut off the window. The toggle handler and the paint
        /// handler both read it.
        /// </summary>
        protected bool m_compact;
        /// <summary>
        /// Width of Panel2 that was removed when compacting, so that expanding adds back exactly
        /// that amount. For example, with Panel2 at 300 px, a 900 px window shrinks to 600 px and
        /// later returns to 900 px.
        /// </summary>
        protected int m_panel_size;
        /// <summary>
        /// Last menu item acted on. AfterSelect calls ShowReport only when the new item differs, so
        /// reselecting the same node does not redraw the report.
        /// </summary>
        protected MainMenuItems m_activeMenuItem;
        protected EVRALIX.EFDC.IODiagnostic m_diag;
        protected bool m_isViewTS;

        /// <summary>
        /// RefreshReport redisplays this item rather than m_activeMenuItem.
        /// </summary>
        public MainMenuItems SelectedReportItem;
        public int TSType;
        public System.Drawing.Point Position;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeMenu;
        private System.Windows.Forms.Panel panelMenu;
        private System.Windows.Forms.Panel WhatsNewPanel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.WebBrowser NOW_View;
        private System.Windows.Forms.PictureBox btnToggelSidebar;
        private System.Windows.Forms.ImageList imageListCollapse;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnPreview;
        #endregion

        public event EventHandler OnRefreshInput;

        public event EventHandler OnRefreshOutput;
        #region Properties

        public EVRALIX.EFDC.Model Model
        {
            get { return m_model; }
            set { m_model = value; }
        }

        public EVRALIX.UnitSystem Units
        {
            get { return m_unit; }
            // Goes through ChangeUnitSystem so the model is converted as well. Assigning the
            // current unit does nothing.
            set { ChangeUnitSystem(value); }
        }

        public EVRALIX.EFDC.IODiagnostic diag
        {
            get { return m_diag; }
            set { m_diag = value; }
        }
        #endregion

        #region Event Handlers
        #region Menu

        private void menuPrint_Click(object sender, EventArgs e)
        {
            if (m_model == null) return;
            // Builds the whole model as a text report and opens it in its own window. Nothing
            // happens when no model is attached.
            string report = EVRALIX.EFDC.Report.ModelReport(m_model);
            frmReport frm = new frmReport(m_model.RunID, report,  m_model.RunID);
            frm.Show();
        }

        private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Wired to the help button, not to closing: it shows help, the same as the help request
            // below.
            EVRALIX.CommonLib.ShowHelp(this);
        }

        //Help
        private void frmMain_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }

        #endregion
        #region Sidebar

        private void cmdSideBar_Click(object sender, System.EventArgs e)
        {
            if (m_compact)
            {
                // Panel1 stays fixed so the width change is taken from Panel2 alone.
                this.splitContainer1.FixedPanel = FixedPanel.Panel1;
                this.Width = this.Width + m_panel_size;
                this.splitContainer1.Width = this.splitContainer1.Width + m_panel_size;
                m_compact = false;
                // Repaints the toggle so its image can switch to the expanded state.
                btnToggelSidebar.Invalidate();
            }
            else
            {
                this.splitContainer1.FixedPanel = FixedPanel.Panel1;
                // Measures Panel2 before shrinking, because this same amount is added back when
                // the panel is restored.
                m_panel_size = this.splitContainer1.Panel2.Width;
                this.splitContainer1.Width = this.splitContainer1.Width - m_panel_size;
                this.Width = this.Width - m_panel_size;
                m_compact = true;
                btnToggelSidebar.Invalidate();
            }
        }

        /// <summary>
        /// The two buttons over the tree collapse and expand the output view, as their tool tips
        /// (set in the constructor) say.
        /// </summary>
        private void btnTool2_Click(object sender, EventArgs e)
        {
            this.splitContainer1.Panel2Collapsed = true;
        }

        private void btnTool1_Click(object sender, EventArgs e)
        {
            this.splitContainer1.Panel2Collapsed = false;
        }

        /// <summary>The control window is an MDI child, not a container: nothing to do.</summary>
        private void frmModelControl_MdiChildActivate(object sender, EventArgs e)
        {
        }

        private void OnHelpClick(object sender, EventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }
        #endregion
        #region treeMenu
        private void SideBar_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Accepts any drop here; DragDrop decides whether it can use the data.
            e.Effect = System.Windows.Forms.DragDropEffects.All;
        }

        private void SideBar_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
            {
                string[] s = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);

                // An empty drop list is ignored.
                if (s.Length == 0) return;

                // Only the first dropped path is used, and it is treated as a model folder.
                string folder = s[0];

                // Loads only when the folder holds at least one .inp file.
                if (0 < System.IO.Directory.GetFiles(folder, "*.inp").Length)
                {
                    // Passes no worker or work arguments, so loading runs directly on the UI
                    // thread.
                    LoadModel(folder, null, null);
                }
                treeMenu.Invalidate();
            }


        }

        private void treeMenu_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Selection changes made while the tree lacks focus, such as those made from code,
            // show no report.
            if (treeMenu.Focused == false) return;

            System.Windows.Forms.TreeNode node = treeMenu.SelectedNode;
            if (node == null) return;

            // Each node's Tag holds the integer value of its MainMenuItems entry.
            MainMenuItems item = (MainMenuItems)Convert.ToInt32(node.Tag);

            if (m_activeMenuItem != item)
            {
                m_activeMenuItem = item;
                ShowReport(this.m_model, item);
            }
        }

        /// <summary>
        /// DoWork handler: the worker's argument is the folder path, and the worker and its
        /// arguments are handed on to LoadASCII.
        /// </summary>
        private void LoadModel(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            this.LoadModel((string)e.Argument, worker, e);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        #endregion

        #region NOW_View
        private void webBrowser1_DocumentCompleted(object sender, EventArgs e)
        {
        }

        private void frmModelControl_Load(object sender, EventArgs e)
        {
            // Position must be set before the form is shown, because Load moves the form there.
            this.Location = this.Position;

            if (m_model != null)
                ShowReport(m_model, MainMenuItems.General);

            // Prepares the print options for the report browser each time the form loads.
            EVRALIX.EFDC.Report.SettingUpWebBrowserPrintOption();
        }

        private void label1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click copies the model's work path to the clipboard.
                EVRALIX.CommonLib.ClipboardSetText(m_model.WorkPath);
            }
        }

        /// <summary>
        /// Called through the model's OnChanged event, which the constructor subscribes, so the
        /// tree reflects each model change.
        /// </summary>
        public void ModelChanged(object sender, EventArgs e)
        {
            UpdateMenu();
        }

        private void m_mnuRescanDataset_Click(object sender, EventArgs e)
        {
            if ( m_parent == null || m_model == null) return; 
            (m_parent as frmMain).RescanOutput(m_model);
        }
        #endregion

        #region StetchBitmapClass

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // With no images loaded there is nothing to draw.
            if (imageListCollapse.Images.Count == 0) return;


            Graphics g = e.Graphics;

            g.Clear(WhatsNewPanel.BackColor);

            // Image 1 marks the compact state and image 0 the expanded state.
            var image = imageListCollapse.Images[m_compact ? 1 : 0];

            // Centres the image in the clip rectangle. For example, a 20×40 area with a 16×16
            // image gives x=2 and y=12.
            int x = (e.ClipRectangle.Width - image.Width) / 2;
            int y = (e.ClipRectangle.Height - image.Height) / 2;

            g.DrawImage(image, x, y);
        }
        #endregion


        #endregion
        #region Constructors

        /// <summary>
        /// The model must not be null, because it is dereferenced right away. A non-null parent
        /// must be a frmMain, since it is cast to one. InitializeComponent runs before any control
        /// is touched.
        /// </summary>
        public frmModelControl(Form parent, EFDC.Model model, ref EVRALIX.EFDC.IODiagnostic diag)
        {
            m_culture_info = new System.Globalization.CultureInfo("en-US");

            m_menu = new System.Windows.Forms.ContextMenu();
            m_activeMenuItem = MainMenuItems.General;



            InitializeComponent();

            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.KeyPreview = true;

            this.m_model = model;
            this.m_diag = diag;
            // Back-reference from the model to this form.
            m_model.Form = this;
            

            this.m_parent = parent;
            this.MdiParent = parent;

            if (m_parent != null)
            {
                // Culture and manager come from the main window, overriding the en-US default.
                m_culture_info = ((frmMain)parent).CultureInfo;
                m_model.Manager = ((frmMain)parent).Manager;
            }




            EE_Menu.InitiateTreeMenu(this.treeMenu, m_model, this.m_culture_info);

            this.Text = string.Format("EFDC_Explorer Model Control: {0}", model.RunID);

            // Keeps the tree in step with later model edits.
            m_model.OnChanged += new EventHandler<EventArgs>(ModelChanged);

            this.ucChart1 = new Charts.ucChart(this, this.m_model, this.m_culture_info);

            // Background loader: DoWork runs the LoadModel overload that reads the folder from the
            // work argument.
            worker = new System.ComponentModel.BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.LoadModel);
            worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.worker_ProgressChanged);

            // Tool tips for the two buttons that collapse and expand the output panel.
            var tooltip = new ToolTip();
            tooltip.SetToolTip(this.btnClose, "Collapse Output View");
            tooltip.SetToolTip(this.btnPreview, "Expand Output View");
        }
        #endregion Constructors

        public void RefreshReport()
        {
            ShowReport(m_model, SelectedReportItem);
        }

        public void ChangeUnitSystem(EVRALIX.UnitSystem unit_system)
        {
            // Returns early when the unit does not change, so the model is not converted twice.
            if (m_unit == unit_system) return;

            // The unit is stored even when no model is attached; only an attached model is
            // converted.
            m_unit = unit_system;
            if (m_model != null)
            {
                m_model.ChangeUnitSystem(unit_system);
            }
        }

        public void PrintReport()
        {
            NOW_View.Print();
        }
        public void PrintReportPreview()
        {
            NOW_View.ShowPrintPreviewDialog();
        }
        #region Methods - Open model

        /// <summary>
        /// Steps run in order: GVC setup, then the ASCII input files, then config.ini and the run
        /// log read against the loaded model, then harmonics, an output check, and a rebuilt and
        /// refreshed menu. The parent must be a frmMain, because units are taken from it.
        /// </summary>
        public void LoadModel(string folder, BackgroundWorker worker, DoWorkEventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            EE_Config config = new EE_Config(this.m_model);
            m_model.SetEFDC_GVC();
            this.m_model.LoadASCII(folder, m_diag, worker, e);

            // config.ini is read only after the model is loaded.
            config.ReadFromFile(System.IO.Path.Combine(folder, "config.ini"));
            this.m_model.Run_Log = config.ReadLogReport(m_model);

            EVRALIX.EE.EE_Boundary.SetHarmonics(m_model);

            this.m_model.CheckOutput(null);
            InitiateMenu();
            UpdateMenu();
            // Units follow the main window's current unit system.
            m_model.Units = ((frmMain)this.m_parent).UnitSystem;
            this.Text = string.Format("EFDC_Explorer Model Control: {0}", m_model.RunID);



            // Restores the cursor that was set to wait at the start.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        #region Methods - iteration
        public void InitiateMenu()
        {
            EE_Menu.InitiateTreeMenu(this.treeMenu, this.m_model, this.m_culture_info);
        }

        public void UpdateMenu()
        {
            // MainMenuItems.None is passed as the item argument.
            EE_Menu.UpdateTreeMenu(this.treeMenu, this.m_model, this.m_culture_info, EVRALIX.EE.MainMenuItems.None);
        }

        /// <summary>
        /// Owner-draws only group nodes, meaning those whose Tag is a positive multiple of MILLION;
        /// every other node uses default drawing. For example, a Tag of 2×MILLION is drawn as a
        /// header, while 2×MILLION+5 is drawn by default.
        /// </summary>
        private void treeMenu_DrawNode(object sender, System.Windows.Forms.DrawTreeNodeEventArgs e)
        {
            Graphics g = e.Graphics;

            Font font = e.Node.NodeFont;
            if (font == null) font = ((System.Windows.Forms.TreeView)sender).Font;
            // Header text is drawn in a bold copy of the node's font, or of the tree's font when
            // the node has none.
            font = new Font(font, FontStyle.Bold);

            Rectangle rect = e.Bounds;
            Rectangle rect2 = e.Node.Bounds;
            // Shrinks the box 2 px on each side to leave a margin between headers.
            rect.Inflate(-2, -2);

            int mTop, cnt;
            int currentMenuID = Convert.ToInt32(e.Node.Tag);

            if (currentMenuID > 0 && currentMenuID % EVRALIX.Utilities.MILLION == 0)
            {
                // A marked or selected header gets a blue gradient with a cyan border; others get
                // flat grey.
                if ((e.State & TreeNodeStates.Marked) == TreeNodeStates.Marked ||
                    (e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
                {
                    using (System.Drawing.Drawing2D.LinearGradientBrush back_brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                        e.Bounds,
                        Color.FromArgb(240, 245, 251),
                        Color.FromArgb(186, 210, 234),
                        System.Drawing.Drawing2D.LinearGradientMode.Vertical
                    ))
                        e.Graphics.FillRectangle(back_brush, rect);

                    using (Pen pen = new Pen(Color.FromArgb(63, 206, 242)))
                        e.Graphics.DrawRectangle(pen, rect);
                }
                else
                {
                    using (Brush brush = new SolidBrush(Color.FromArgb(240, 240, 240)))
                        e.Graphics.FillRectangle(brush, rect);

                    using (Pen pen = new Pen(Color.FromArgb(206, 212, 223)))
                        e.Graphics.DrawRectangle(pen, rect);
                }

                if (e.Node.IsExpanded)
                {
                    // An expanded header shows a filled right triangle. With a 20 px rectangle,
                    // mTop is 6, so the triangle spans 8 px vertically at x+8 to x+16.
                    mTop = (rect.Height - 8) / 2;

                    Point[] points = new Point[3];
                    points[0] = new Point(rect.X + 8, rect.Bottom - mTop);
                    points[1] = new Point(rect.X + 16, rect.Bottom - mTop);
                    points[2] = new Point(rect.X + 16, rect.Top + mTop);

                    g.FillPolygon(Brushes.Black, points);
                }
                else
                {
                    // A collapsed header shows an outlined arrow pointing right, with its tip at
                    // x+14. With a 20 px rectangle, mTop is 5 and the arrow is 10 px tall.
                    mTop = (rect.Height - 10) / 2;
                    Point[] points = new Point[3];
                    points[0] = new Point(rect.X + 14, rect.Top + rect.Height / 2);
                    points[1] = new Point(rect.X + 9, rect.Top + mTop);
                    points[2] = new Point(rect.X + 9, rect.Bottom - mTop);

                    // The outline is silver when the header has no children and black otherwise.
                    if (e.Node.Nodes.Count == 0)
                    {
                        using (Pen pen = new Pen(Color.Silver, 1.5f))
                        {
                            g.DrawPolygon(pen, points);
                        }
                    }
                    else
                    {
                        using (Pen pen = new Pen(Color.Black, 1.5f))
                        {

                            g.DrawPolygon(pen, points);
                        }
                    }
                }

                // Centres the text vertically within the node's own bounds, using the measured
                // text height.
                cnt = (int)g.MeasureString(e.Node.Text, font).Height;
                e.Graphics.DrawString(e.Node.Text, font, Brushes.Black, rect2.Left, rect2.Top + (rect2.Height - cnt) / 2);
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        private void treeMenu_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            // Nothing happens until some node is selected.
            if (treeMenu.SelectedNode == null) return;

            this.treeMenu.SelectedNode = e.Node;

            // A click within 18 px of the left edge, the arrow area, only selects the node. Any
            // open child form stays, and no report or edit form opens.
            if (e.X < 18) return;
            // Closes the current child form before another view opens.
            this.CloseForm();

            var is_left_button = e.Button == MouseButtons.Left;
            var is_right_button = e.Button == MouseButtons.Right;

            var node = this.treeMenu.GetNodeAt(e.X, e.Y);
            if (node == null) return;
            MainMenuItems item = (MainMenuItems)Convert.ToInt32(node.Tag);
            this.m_activeMenuItem = item;

            // A left click shows the report; a right click opens the item's edit form at the click
            // point.
            if (is_left_button)
            {
                ShowReport(this.m_model, item);
            }
            else if (is_right_button)
            {
                ShowEditForm(item, e.Location);
            }
        }
        private void treeMenu_NodeMouseHover(object sender, System.Windows.Forms.TreeNodeMouseHoverEventArgs e)
        {

        }
        private void treeMenu_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return opens the selected node's edit form at the node's top-left corner.
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.TreeNode node = this.treeMenu.SelectedNode;
                if (node == null) return;
                MainMenuItems item = (MainMenuItems)Convert.ToInt32(node.Tag);
                this.m_activeMenuItem = item;
                ShowEditForm(item, node.Bounds.Location);
            }
        }
        #endregion Methods - iteration
    }
}
