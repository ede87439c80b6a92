namespace EVRALIX.EE
{
    partial class frmCellMap
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCellMap));
          EVRALIX.Bounds bounds1 = new EVRALIX.Bounds();
          this.statusStrip = new System.Windows.Forms.StatusStrip();
          this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
          this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
          this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
          this.toolStripCellCoordinates = new System.Windows.Forms.ToolStripStatusLabel();
          this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
          this.Caption = new System.Windows.Forms.Label();
          this.DrawBox = new OpenTK.GLControl();
          this.toolStrip1 = new System.Windows.Forms.ToolStrip();
          this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
          this.cbView = new System.Windows.Forms.ToolStripComboBox();
          this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
          this.LayersButton = new System.Windows.Forms.ToolStripButton();
          this.zoomInButton = new System.Windows.Forms.ToolStripButton();
          this.zoomOutButton = new System.Windows.Forms.ToolStripButton();
          this.panToolStripButton = new System.Windows.Forms.ToolStripButton();
          this.moveCellToolStripButton = new System.Windows.Forms.ToolStripButton();
          this.showProfileButton = new System.Windows.Forms.ToolStripButton();
          this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
          this.showRegularButton = new System.Windows.Forms.ToolStripButton();
          this.showGridButton = new System.Windows.Forms.ToolStripButton();
          this.showBlockButton = new System.Windows.Forms.ToolStripButton();
          this.showOrientButton = new System.Windows.Forms.ToolStripButton();
          this.showLeftButton = new System.Windows.Forms.ToolStripButton();
          this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
          this.numStep = new System.Windows.Forms.NumericUpDown();
          this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
          this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
          this.cmdModeDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
          this.zoomInToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.zoomOutToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
          this.clearSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.autoMoveBlocksButton = new System.Windows.Forms.ToolStripButton();
          this.trimMapButton = new System.Windows.Forms.ToolStripButton();
          this.resizeMapButton = new System.Windows.Forms.ToolStripButton();
          this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
          this.btnOptions = new System.Windows.Forms.ToolStripButton();
          this.toolTips = new System.Windows.Forms.ImageList(this.components);
          this.evralixControl1 = new EVRALIX.EvralixControl();
          this.owProp = new EVRALIX.ObjectProperties();
          this.layerControl1 = new EVRALIX.LayerControl();
          this.statusStrip.SuspendLayout();
          this.toolStripContainer1.ContentPanel.SuspendLayout();
          this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
          this.toolStripContainer1.SuspendLayout();
          this.toolStrip1.SuspendLayout();
          this.SuspendLayout();
          // 
          // statusStrip
          // 
          this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
          this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripCellCoordinates});
          this.statusStrip.Location = new System.Drawing.Point(0, 571);
          this.statusStrip.Name = "statusStrip";
          this.statusStrip.Size = new System.Drawing.Size(963, 26);
          this.statusStrip.TabIndex = 0;
          this.statusStrip.Text = "statusStrip1";
          // 
          // toolStripStatusLabel1
          // 
          this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
          this.toolStripStatusLabel1.Size = new System.Drawing.Size(10, 21);
          this.toolStripStatusLabel1.Text = " ";
          // 
          // toolStripStatusLabel2
          // 
          this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
          this.toolStripStatusLabel2.Size = new System.Drawing.Size(16, 21);
          this.toolStripStatusLabel2.Text = "  ";
          // 
          // toolStripStatusLabel3
          // 
          this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
          this.toolStripStatusLabel3.Size = new System.Drawing.Size(742, 21);
          this.toolStripStatusLabel3.Spring = true;
          // 
          // toolStripCellCoordinates
          // 
          this.toolStripCellCoordinates.AutoSize = false;
          this.toolStripCellCoordinates.Name = "toolStripCellCoordinates";
          this.toolStripCellCoordinates.Size = new System.Drawing.Size(180, 21);
          // 
          // toolStripContainer1
          // 
          // 
          // toolStripContainer1.ContentPanel
          // 
          this.toolStripContainer1.ContentPanel.Controls.Add(this.evralixControl1);
          this.toolStripContainer1.ContentPanel.Controls.Add(this.Caption);
          this.toolStripContainer1.ContentPanel.Controls.Add(this.owProp);
          this.toolStripContainer1.ContentPanel.Controls.Add(this.layerControl1);
          this.toolStripContainer1.ContentPanel.Controls.Add(this.DrawBox);
          this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(963, 544);
          this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
          this.toolStripContainer1.Name = "toolStripContainer1";
          this.toolStripContainer1.Size = new System.Drawing.Size(963, 571);
          this.toolStripContainer1.TabIndex = 2;
          this.toolStripContainer1.Text = "toolStripContainer1";
          // 
          // toolStripContainer1.TopToolStripPanel
          // 
          this.toolStripContainer1.TopToolStripPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
          this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
          // 
          // Caption
          // 
          this.Caption.AutoSize = true;
          this.Caption.BackColor = System.Drawing.Color.Yellow;
          this.Caption.ForeColor = System.Drawing.SystemColors.ControlText;
          this.Caption.Location = new System.Drawing.Point(558, 59);
          this.Caption.Name = "Caption";
          this.Caption.Size = new System.Drawing.Size(52, 13);
          this.Caption.TabIndex = 11;
          this.Caption.Text = "--CAPTION--";
          this.Caption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
          this.Caption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
          this.Caption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
          // 
          // DrawBox
          // 
          this.DrawBox.BackColor = System.Drawing.Color.Transparent;
          this.DrawBox.Dock = System.Windows.Forms.DockStyle.Fill;
          this.DrawBox.Location = new System.Drawing.Point(0, 0);
          this.DrawBox.Margin = new System.Windows.Forms.Padding(4);
          this.DrawBox.Name = "DrawBox";
          this.DrawBox.Size = new System.Drawing.Size(963, 544);
          this.DrawBox.TabIndex = 0;
          this.DrawBox.VSync = false;
          this.DrawBox.Load += new System.EventHandler(this.DrawBox_Load);
          this.DrawBox.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawBox_Paint);
          this.DrawBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DrawBox_KeyDown);
          this.DrawBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawBox_MouseDown);
          this.DrawBox.MouseEnter += new System.EventHandler(this.DrawBox_MouseEnter);
          this.DrawBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawBox_MouseMove);
          this.DrawBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawBox_MouseUp);
          this.DrawBox.Resize += new System.EventHandler(this.DrawBox_Resize);
          // 
          // toolStrip1
          // 
          this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
          this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
          this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
          this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
          this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cbView,
            this.toolStripSeparator5,
            this.LayersButton,
            this.zoomInButton,
            this.zoomOutButton,
            this.panToolStripButton,
            this.moveCellToolStripButton,
            this.showProfileButton,
            this.toolStripSeparator3,
            this.showRegularButton,
            this.showGridButton,
            this.showBlockButton,
            this.showOrientButton,
            this.showLeftButton,
            new System.Windows.Forms.ToolStripControlHost(this.numStep),
            this.toolStripSeparator1,
            this.toolStripLabel2,
            this.toolStripSeparator2,
            this.cmdModeDropDownButton,
            this.autoMoveBlocksButton,
            this.trimMapButton,
            this.resizeMapButton,
            this.toolStripSeparator6,
            this.btnOptions});
          this.toolStrip1.Location = new System.Drawing.Point(3, 0);
          this.toolStrip1.Name = "toolStrip1";
          this.toolStrip1.Size = new System.Drawing.Size(670, 27);
          this.toolStrip1.TabIndex = 0;
          // 
          // toolStripLabel1
          // 
          this.toolStripLabel1.Name = "toolStripLabel1";
          this.toolStripLabel1.Size = new System.Drawing.Size(68, 24);
          this.toolStripLabel1.Text = "View Option";
          // 
          // cbView
          // 
          this.cbView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cbView.Items.AddRange(new object[] {
            "Vertical or Topographic Slice",
            "Horizontal or Planview",
            "None"});
          this.cbView.Name = "cbView";
          this.cbView.Size = new System.Drawing.Size(161, 27);
          this.cbView.SelectedIndexChanged += new System.EventHandler(this.cbView_SelectedIndexChanged);
          // 
          // toolStripSeparator5
          // 
          this.toolStripSeparator5.Name = "toolStripSeparator5";
          this.toolStripSeparator5.Size = new System.Drawing.Size(6, 27);
          // 
          // LayersButton
          // 
          this.LayersButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.LayersButton.Image = global::EVRALIX.EE.Properties.Resources._25;
          this.LayersButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.LayersButton.Name = "LayersButton";
          this.LayersButton.Size = new System.Drawing.Size(24, 24);
          this.LayersButton.Text = "Layers Control";
          this.LayersButton.ToolTipText = "Show or Hide the Layers Control";
          this.LayersButton.Visible = false;
          this.LayersButton.Click += new System.EventHandler(this.LayersButton_Click);
          // 
          // zoomInButton
          // 
          this.zoomInButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.zoomInButton.Image = global::EVRALIX.EE.Properties.Resources._72;
          this.zoomInButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.zoomInButton.Name = "zoomInButton";
          this.zoomInButton.Size = new System.Drawing.Size(24, 24);
          this.zoomInButton.Text = "Show Full Extent";
          this.zoomInButton.ToolTipText = "Zoom to Full Extent";
          this.zoomInButton.Click += new System.EventHandler(this.zoomInButton_Click);
          // 
          // zoomOutButton
          // 
          this.zoomOutButton.CheckOnClick = true;
          this.zoomOutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.zoomOutButton.Image = global::EVRALIX.EE.Properties.Resources._93;
          this.zoomOutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.zoomOutButton.Name = "zoomOutButton";
          this.zoomOutButton.Size = new System.Drawing.Size(24, 24);
          this.zoomOutButton.Tag = "3";
          this.zoomOutButton.Text = "Zoom";
          this.zoomOutButton.ToolTipText = "Zoom in or out";
          this.zoomOutButton.Click += new System.EventHandler(this.mTbBtn_Click);
          // 
          // panToolStripButton
          // 
          this.panToolStripButton.CheckOnClick = true;
          this.panToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.panToolStripButton.Image = global::EVRALIX.EE.Properties.Resources._77;
          this.panToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.panToolStripButton.Name = "panToolStripButton";
          this.panToolStripButton.Size = new System.Drawing.Size(24, 24);
          this.panToolStripButton.Tag = "4";
          this.panToolStripButton.Text = "toolStripButton1";
          this.panToolStripButton.ToolTipText = EncodedStrings.Get(~1867380183 ^ -1867426928);
          this.panToolStripButton.Click += new System.EventHandler(this.mTbBtn_Click);
          // 
          // moveCellToolStripButton
          // 
          this.moveCellToolStripButton.Checked = true;
          this.moveCellToolStripButton.CheckOnClick = true;
          this.moveCellToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
          this.moveCellToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.moveCellToolStripButton.Image = global::EVRALIX.EE.Properties.Resources._115;
          this.moveCellToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.moveCellToolStripButton.Name = "moveCellToolStripButton";
          this.moveCellToolStripButton.Size = new System.Drawing.Size(24, 24);
          this.moveCellToolStripButton.Tag = "8";
          this.moveCellToolStripButton.Text = "Move Cell";
          this.moveCellToolStripButton.Click += new System.EventHandler(this.mTbBtn_Click);
          // 
          // showProfileButton
          // 
          this.showProfileButton.CheckOnClick = true;
          this.showProfileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.showProfileButton.Image = global::EVRALIX.EE.Properties.Resources._117;
          this.showProfileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.showProfileButton.Name = "showProfileButton";
          this.showProfileButton.Size = new System.Drawing.Size(24, 24);
          this.showProfileButton.Tag = "9";
          this.showProfileButton.Text = "Show Cell Profile";
          this.showProfileButton.Click += new System.EventHandler(this.mTbBtn_Click);
          // 
          // toolStripSeparator3
          // 
          this.toolStripSeparator3.Name = "toolStripSeparator3";
          this.toolStripSeparator3.Size = new System.Drawing.Size(6, 27);
          // 
          // showGridButton
          // 
          this.showGridButton.Checked = true;
          this.showGridButton.CheckState = System.Windows.Forms.CheckState.Checked;
          this.showGridButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.showGridButton.Image = ((System.Drawing.Image)(resources.GetObject("showGridButton.Image")));
          this.showGridButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.showGridButton.Name = "showGridButton";
          this.showGridButton.Size = new System.Drawing.Size(24, 24);
          this.showGridButton.Text = "W-E and N-S Lines";
          this.showGridButton.Click += new System.EventHandler(this.showGridButton_Click);
          // 
          // showBlockButton
          // 
          this.showBlockButton.Checked = true;
          this.showBlockButton.CheckState = System.Windows.Forms.CheckState.Checked;
          this.showBlockButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.showBlockButton.Image = ((System.Drawing.Image)(resources.GetObject("showBlockButton.Image")));
          this.showBlockButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.showBlockButton.Name = "showBlockButton";
          this.showBlockButton.Size = new System.Drawing.Size(24, 24);
          this.showBlockButton.Text = "Show Grid Blocks";
          this.showBlockButton.Click += new System.EventHandler(this.showBlockButton_Click);
          // 
          // showOrientButton
          // 
          this.showOrientButton.Checked = true;
          this.showOrientButton.CheckState = System.Windows.Forms.CheckState.Checked;
          this.showOrientButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.showOrientButton.Image = ((System.Drawing.Image)(resources.GetObject("showOrientButton.Image")));
          this.showOrientButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.showOrientButton.Name = "showOrientButton";
          this.showOrientButton.Size = new System.Drawing.Size(24, 24);
          this.showOrientButton.Text = "Show Internal Connections";
          this.showOrientButton.Click += new System.EventHandler(this.showOrientButton_Click);
          // 
          // showLeftButton
          // 
          this.showLeftButton.Checked = true;
          this.showLeftButton.CheckState = System.Windows.Forms.CheckState.Checked;
          this.showLeftButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.showLeftButton.Image = ((System.Drawing.Image)(resources.GetObject("showLeftButton.Image")));
          this.showLeftButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.showLeftButton.Name = "showLeftButton";
          this.showLeftButton.Size = new System.Drawing.Size(24, 24);
          this.showLeftButton.Text = "Show Left Hand Reference Column";
          this.showLeftButton.Click += new System.EventHandler(this.showLeftButton_Click);
          // 
          // toolStripSeparator1
          // 
          this.toolStripSeparator1.Name = "toolStripSeparator1";
          this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
          // 
          // numStep (the step of the map's column and row labels)
          // 
          this.numStep.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
          this.numStep.Name = "numStep";
          this.numStep.Size = new System.Drawing.Size(50, 20);
          // The box is held to its width: a tool strip may lay a hosted control out at its preferred
          // width (Mono lays this box out 20 px wide), which would hide its number.
          this.numStep.MinimumSize = this.numStep.MaximumSize = new System.Drawing.Size(50, 0);
          this.numStep.ValueChanged += new System.EventHandler(this.numStep_ValueChanged);
          this.numStep.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numStep_KeyDown);
          // 
          // toolStripLabel2
          // 
          this.toolStripLabel2.Name = "toolStripLabel2";
          this.toolStripLabel2.Size = new System.Drawing.Size(70, 24);
          this.toolStripLabel2.Text = "Snap To Grid";
          // 
          // toolStripSeparator2
          // 
          this.toolStripSeparator2.Name = "toolStripSeparator2";
          this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
          // 
          // cmdModeDropDownButton
          // 
          this.cmdModeDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.cmdModeDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInToolMenuItem,
            this.zoomOutToolMenuItem,
            this.toolStripSeparator4,
            this.clearSelectionMenuItem});
          this.cmdModeDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("cmdModeDropDownButton.Image")));
          this.cmdModeDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.cmdModeDropDownButton.Name = "cmdModeDropDownButton";
          this.cmdModeDropDownButton.Size = new System.Drawing.Size(33, 24);
          this.cmdModeDropDownButton.Text = "toolStripDropDownButton1";
          this.cmdModeDropDownButton.ToolTipText = "Zoom In/Out Options and Mouse Interface";
          this.cmdModeDropDownButton.Visible = false;
          // 
          // zoomInToolMenuItem
          // 
          this.zoomInToolMenuItem.Name = "zoomInToolMenuItem";
          this.zoomInToolMenuItem.Size = new System.Drawing.Size(152, 22);
          this.zoomInToolMenuItem.Tag = "3";
          this.zoomInToolMenuItem.Text = "Zoom";
          this.zoomInToolMenuItem.Click += new System.EventHandler(this.cmdModeMenuItem_Click);
          // 
          // zoomOutToolMenuItem
          // 
          this.zoomOutToolMenuItem.Name = "zoomOutToolMenuItem";
          this.zoomOutToolMenuItem.Size = new System.Drawing.Size(152, 22);
          this.zoomOutToolMenuItem.Tag = "4";
          this.zoomOutToolMenuItem.Text = "Pan";
          this.zoomOutToolMenuItem.Click += new System.EventHandler(this.cmdModeMenuItem_Click);
          // 
          // toolStripSeparator4
          // 
          this.toolStripSeparator4.Name = "toolStripSeparator4";
          this.toolStripSeparator4.Size = new System.Drawing.Size(83, 6);
          // 
          // clearSelectionMenuItem
          // 
          this.clearSelectionMenuItem.Name = "clearSelectionMenuItem";
          this.clearSelectionMenuItem.Size = new System.Drawing.Size(152, 22);
          this.clearSelectionMenuItem.Text = EncodedStrings.Get(unchecked(1004306901 + -166119206) ^ 838261647);
          this.clearSelectionMenuItem.Click += new System.EventHandler(this.mDeselect_Click);
          // 
          // autoMoveBlocksButton
          // 
          this.autoMoveBlocksButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.autoMoveBlocksButton.Image = ((System.Drawing.Image)(resources.GetObject(EncodedStrings.Get(unchecked(1024178455 - 1987982814) ^ -963714437))));
          this.autoMoveBlocksButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.autoMoveBlocksButton.Name = "autoMoveBlocksButton";
          this.autoMoveBlocksButton.Size = new System.Drawing.Size(24, 24);
          this.autoMoveBlocksButton.Text = EncodedStrings.Get(~-2130192606 ^ 2130397531);
          this.autoMoveBlocksButton.Click += new System.EventHandler(this.autoMoveBlocksButton_Click);
          // 
          // trimMapButton
          // 
          this.trimMapButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.trimMapButton.Image = ((System.Drawing.Image)(resources.GetObject("trimMapButton.Image")));
          this.trimMapButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.trimMapButton.Name = "trimMapButton";
          this.trimMapButton.Size = new System.Drawing.Size(24, 24);
          this.trimMapButton.Text = "Auto Trim the Grid to the Active Cells";
          this.trimMapButton.Click += new System.EventHandler(this.trimMapButton_Click);
          // 
          // resizeMapButton
          // 
          this.resizeMapButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.resizeMapButton.Image = ((System.Drawing.Image)(resources.GetObject(EncodedStrings.Get(1947294410 ^ -1481966143 ^ -742865639))));
          this.resizeMapButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.resizeMapButton.Name = "resizeMapButton";
          this.resizeMapButton.Size = new System.Drawing.Size(24, 24);
          this.resizeMapButton.Text = EncodedStrings.Get(-111779355 ^ -111869009);
          this.resizeMapButton.Click += new System.EventHandler(this.resizeMapButton_Click);
          // 
          // showRegularButton
          // 
          this.showRegularButton.Checked = true;
          this.showRegularButton.CheckState = System.Windows.Forms.CheckState.Checked;
          this.showRegularButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.showRegularButton.Image = ((System.Drawing.Image)(resources.GetObject("showRegularButton.Image")));
          this.showRegularButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.showRegularButton.Name = "showRegularButton";
          this.showRegularButton.Size = new System.Drawing.Size(24, 24);
          this.showRegularButton.Text = "Show rectangular cell map for managing regular cells";
          this.showRegularButton.Click += new System.EventHandler(this.showRegularButton_Click);
          // 
          // toolStripSeparator6
          // 
          this.toolStripSeparator6.Name = "toolStripSeparator6";
          this.toolStripSeparator6.Size = new System.Drawing.Size(6, 27);
          // 
          // btnOptions
          // 
          this.btnOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.btnOptions.Image = global::EVRALIX.EE.Properties.Resources._166;
          this.btnOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.btnOptions.Name = "btnOptions";
          this.btnOptions.Size = new System.Drawing.Size(24, 24);
          this.btnOptions.Text = "Clear selected water sediment interface cells!";
          this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
          // 
          // layerControl1
          // 
          this.layerControl1.Bounds = bounds1;
          this.layerControl1.Caption = "Water sediment interface Layer Control";
          this.layerControl1.Control = null;
          this.layerControl1.EditingLayer = null;
          this.layerControl1.LayerIndex = -1;
          this.layerControl1.Layers = null;
          this.layerControl1.Location = new System.Drawing.Point(12, 12);
          this.layerControl1.Margin = new System.Windows.Forms.Padding(4);
          this.layerControl1.Name = "layerControl1";
          this.layerControl1.SelectedLayer = null;
          this.layerControl1.SingleView = false;
          this.layerControl1.Size = new System.Drawing.Size(196, 193);
          this.layerControl1.TabIndex = 1;
          this.layerControl1.Visible = false;
          // 
          // toolTips
          // 
          this.toolTips.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolTips.ImageStream")));
          this.toolTips.TransparentColor = System.Drawing.Color.Transparent;
          this.toolTips.Images.SetKeyName(0, "25.ico");
          this.toolTips.Images.SetKeyName(1, "18.ico");
          this.toolTips.Images.SetKeyName(2, "95.ico");
          this.toolTips.Images.SetKeyName(3, "27.ico");
          this.toolTips.Images.SetKeyName(4, "39.ico");
          this.toolTips.Images.SetKeyName(5, "206.ico");
          this.toolTips.Images.SetKeyName(6, "77.ico");
          this.toolTips.Images.SetKeyName(7, "102.ico");
          this.toolTips.Images.SetKeyName(8, "45.ico");
          this.toolTips.Images.SetKeyName(9, EncodedStrings.Get(1543412711 ^ 1543372759));
          this.toolTips.Images.SetKeyName(10, EncodedStrings.Get(-656249745 ^ -656340937));
          this.toolTips.Images.SetKeyName(11, EncodedStrings.Get(-1717593296 ^ 1486974028 ^ -1052929274));
          // 
          // evralixControl1
          // 
          this.evralixControl1.Button = null;
          this.evralixControl1.Caption = null;
          this.evralixControl1.ChangeMode = 0;
          this.evralixControl1.Data = null;
          this.evralixControl1.Location = new System.Drawing.Point(667, 27);
          this.evralixControl1.Margin = new System.Windows.Forms.Padding(2);
          this.evralixControl1.Name = "evralixControl1";
          this.evralixControl1.Resizable = true;
          this.evralixControl1.Size = new System.Drawing.Size(115, 286);
          this.evralixControl1.Source = null;
          this.evralixControl1.TabIndex = 12;
          this.evralixControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.evralixControl1_Paint);
          this.evralixControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.evralixControl1_MouseMove);
          // 
          // owProp
          // 
          this.owProp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.owProp.ChangeMode = 0;
          this.owProp.Location = new System.Drawing.Point(229, 12);
          this.owProp.Margin = new System.Windows.Forms.Padding(4);
          this.owProp.Name = "owProp";
          this.owProp.Resizable = true;
          this.owProp.Size = new System.Drawing.Size(210, 370);
          this.owProp.Source = null;
          this.owProp.TabIndex = 8;
          this.owProp.Visible = false;
          // 
          // frmCellMap
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(963, 597);
          this.Controls.Add(this.toolStripContainer1);
          this.Controls.Add(this.statusStrip);
          this.HelpButton = true;
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.Name = "frmCellMap";
          this.Tag = "617";
          this.Text = "Water sediment interface";
          this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmCellMap_HelpButtonClicked);
          this.Activated += new System.EventHandler(this.frmCellMap_Activated);
          this.Load += new System.EventHandler(this.frmCellMap_Load);
          this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCellMap_HelpRequested);
          this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCellMap_KeyDown);
          this.statusStrip.ResumeLayout(false);
          this.statusStrip.PerformLayout();
          this.toolStripContainer1.ContentPanel.ResumeLayout(false);
          this.toolStripContainer1.ContentPanel.PerformLayout();
          this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
          this.toolStripContainer1.TopToolStripPanel.PerformLayout();
          this.toolStripContainer1.ResumeLayout(false);
          this.toolStripContainer1.PerformLayout();
          this.toolStrip1.ResumeLayout(false);
          this.toolStrip1.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private OpenTK.GLControl DrawBox;
        private EVRALIX.LayerControl layerControl1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripCellCoordinates;
        private System.Windows.Forms.ImageList toolTips;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton LayersButton;
        private System.Windows.Forms.ToolStripButton zoomInButton;
        private System.Windows.Forms.ToolStripButton zoomOutButton;
        private System.Windows.Forms.ToolStripButton panToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton cmdModeDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem clearSelectionMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private EVRALIX.ObjectProperties owProp;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolMenuItem;
        private System.Windows.Forms.Label Caption;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton showOrientButton;
        private System.Windows.Forms.ToolStripButton showProfileButton;
        private System.Windows.Forms.ToolStripButton autoMoveBlocksButton;
        private System.Windows.Forms.ToolStripButton trimMapButton;
        private System.Windows.Forms.ToolStripButton showGridButton;
        private System.Windows.Forms.ToolStripButton showRegularButton;
        private System.Windows.Forms.ToolStripButton showBlockButton;
        private System.Windows.Forms.ToolStripButton moveCellToolStripButton;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox cbView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private EVRALIX.EvralixControl evralixControl1;
        private System.Windows.Forms.ToolStripButton showLeftButton;
        private System.Windows.Forms.ToolStripButton resizeMapButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton btnOptions;
    }
}
