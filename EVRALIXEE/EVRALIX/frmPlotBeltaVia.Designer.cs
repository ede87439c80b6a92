namespace EVRALIX
{
    partial class frmPlotBeltaVia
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlotBeltaVia));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCloseToolstripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataSeriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataExtentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveAllLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.savePositionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadPositionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMouse = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picLegend = new System.Windows.Forms.PictureBox();
            this.beltaVia1 = new BeltaVia();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.timeControl1 = new EVRALIX.TimeControl();
            this.btnToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripBtn_Open = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_Save = new System.Windows.Forms.ToolStripButton();
            this.btnSaveAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorx = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnDrawGraphics = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnAnimation = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator568 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtnSelData = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_ImportASCII5x = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_ExportASCII = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorctrls = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_AddText = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnTipMkr = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnSplitter = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnFishnet = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripBtnPosTmStg_PC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBtnPosTmStg_HT = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBtnPosTmStg_Power = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBtnPosTmStg_Headflow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBtnPosTmStg_Efficiency = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBtnSettings = new System.Windows.Forms.ToolStripButton();
            this.btnApply = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtnMoveLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnMoveDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnMoveUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnMoveRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorZoom = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnFit = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnRectSel = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnZoom = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnPan = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorSel = new System.Windows.Forms.ToolStripSeparator();
            this.btnPreviousSeries = new System.Windows.Forms.ToolStripButton();
            this.btnNextSeries = new System.Windows.Forms.ToolStripButton();
            this.btnContour = new System.Windows.Forms.ToolStripDropDownButton();
            this.showContourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contourSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLegend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.btnToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.dataToolStripMenuItem,
            this.viewToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(890, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveLayoutToolStripMenuItem,
            this.loadLayoutToolStripMenuItem,
            this.btnSettingToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripSeparator5,
            this.toolStripMenuItem4,
            this.toolStripSeparator6,
            this.btnCloseToolstripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.Click += new System.EventHandler(this.fileToolStripMenuItem_Click);
            // 
            // saveLayoutToolStripMenuItem
            // 
            this.saveLayoutToolStripMenuItem.Name = "saveLayoutToolStripMenuItem";
            this.saveLayoutToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.saveLayoutToolStripMenuItem.Text = "Save Layout...";
            // 
            // loadLayoutToolStripMenuItem
            // 
            this.loadLayoutToolStripMenuItem.Name = "loadLayoutToolStripMenuItem";
            this.loadLayoutToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.loadLayoutToolStripMenuItem.Text = "Load Layout...";
            // 
            // btnSettingToolStripMenuItem
            // 
            this.btnSettingToolStripMenuItem.Name = "btnSettingToolStripMenuItem";
            this.btnSettingToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.btnSettingToolStripMenuItem.Text = "Setting...";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(154, 6);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItem2.Text = "toolStripMenuItem2";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItem3.Text = "toolStripMenuItem3";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(154, 6);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItem4.Text = "toolStripMenuItem4";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(154, 6);
            // 
            // btnCloseToolstripMenuItem
            // 
            this.btnCloseToolstripMenuItem.Name = "btnCloseToolstripMenuItem";
            this.btnCloseToolstripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.btnCloseToolstripMenuItem.Text = "Close";
            // 
            // dataToolStripMenuItem
            // 
            this.dataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataSeriesToolStripMenuItem,
            this.toolStripSeparator7,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem});
            this.dataToolStripMenuItem.Name = "dataToolStripMenuItem";
            this.dataToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.dataToolStripMenuItem.Text = "Data";
            // 
            // dataSeriesToolStripMenuItem
            // 
            this.dataSeriesToolStripMenuItem.Name = "dataSeriesToolStripMenuItem";
            this.dataSeriesToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.dataSeriesToolStripMenuItem.Text = "Property";
            this.dataSeriesToolStripMenuItem.Click += new System.EventHandler(this.dataSeriesToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(128, 6);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.importToolStripMenuItem.Text = "Import";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataExtentToolStripMenuItem,
            this.toolStripSeparator4,
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.btnSaveAllLayout,
            this.toolStripSeparator2,
            this.savePositionsToolStripMenuItem,
            this.loadPositionsToolStripMenuItem,
            this.toolStripSeparator3,
            this.toolStripMenuItem1});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
            // 
            // dataExtentToolStripMenuItem
            // 
            this.dataExtentToolStripMenuItem.Name = "dataExtentToolStripMenuItem";
            this.dataExtentToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.dataExtentToolStripMenuItem.Text = "Data Extent -> /";
            this.dataExtentToolStripMenuItem.Click += new System.EventHandler(this.dataExtentToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(191, 6);
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.zoomInToolStripMenuItem.Text = "Zoom +";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.zoomOutToolStripMenuItem.Text = "Zoom -";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // btnSaveAllLayout
            // 
            this.btnSaveAllLayout.Name = "btnSaveAllLayout";
            this.btnSaveAllLayout.Size = new System.Drawing.Size(194, 22);
            this.btnSaveAllLayout.Text = "Save as Default Layout";
            this.btnSaveAllLayout.Click += new System.EventHandler(this.btnSaveAllLayout_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(191, 6);
            // 
            // savePositionsToolStripMenuItem
            // 
            this.savePositionsToolStripMenuItem.Name = "savePositionsToolStripMenuItem";
            this.savePositionsToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.savePositionsToolStripMenuItem.Text = "Save Positions...";
            this.savePositionsToolStripMenuItem.Click += new System.EventHandler(this.saveLayoutToolStripMenuItem_Click);
            // 
            // loadPositionsToolStripMenuItem
            // 
            this.loadPositionsToolStripMenuItem.Name = "loadPositionsToolStripMenuItem";
            this.loadPositionsToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.loadPositionsToolStripMenuItem.Text = "Load Positions...";
            this.loadPositionsToolStripMenuItem.Click += new System.EventHandler(this.loadLayoutToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(191, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItem1.Text = "Settings...";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(890, 346);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 24);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(890, 373);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.btnToolStrip);
            this.toolStripContainer1.TopToolStripPanel.Click += new System.EventHandler(this.toolStripContainer1_TopToolStripPanel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblMouse);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.picLegend);
            this.panel1.Controls.Add(this.beltaVia1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(890, 321);
            this.panel1.TabIndex = 16;
            // 
            // lblMouse
            // 
            this.lblMouse.AutoSize = true;
            this.lblMouse.BackColor = System.Drawing.Color.Yellow;
            this.lblMouse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMouse.Location = new System.Drawing.Point(419, 128);
            this.lblMouse.Name = "lblMouse";
            this.lblMouse.Size = new System.Drawing.Size(52, 13);
            this.lblMouse.TabIndex = 13;
            this.lblMouse.Text = "lblMouse";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(476, 155);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(149, 49);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.picComment_Paint);
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picComment_MouseClick);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picComment_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picComment_MouseMove);
            // 
            // picLegend
            // 
            this.picLegend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLegend.Location = new System.Drawing.Point(261, 79);
            this.picLegend.Name = "picLegend";
            this.picLegend.Size = new System.Drawing.Size(176, 62);
            this.picLegend.TabIndex = 11;
            this.picLegend.TabStop = false;
            this.picLegend.Paint += new System.Windows.Forms.PaintEventHandler(this.picLegend_Paint);
            this.picLegend.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picLegend_MouseClick);
            this.picLegend.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picLegend_MouseDown);
            this.picLegend.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picLegend_MouseMove);
            this.picLegend.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picLegend_MouseUp);
            // 
            // beltaVia1
            // 
            this.beltaVia1.BackgroundColor = System.Drawing.Color.White;
            this.beltaVia1.Bitmap = ((System.Drawing.Bitmap)(resources.GetObject("beltaVia1.Bitmap")));
            this.beltaVia1.cHeight = 400;
            this.beltaVia1.cWidth = 800;
            this.beltaVia1.DateBase = new System.DateTime(((long)(0)));
            this.beltaVia1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beltaVia1.Location = new System.Drawing.Point(0, 0);
            this.beltaVia1.Name = "beltaVia1";
            this.beltaVia1.PaddingBottom = 4F;
            this.beltaVia1.PaddingLeft = 4F;
            this.beltaVia1.PaddingRight = 4F;
            this.beltaVia1.PaddingTop = 4F;
            this.beltaVia1.Size = new System.Drawing.Size(890, 321);
            this.beltaVia1.TabIndex = 10;
            this.beltaVia1.TitleGap = 4F;
            this.beltaVia1.TitlePadding = ((float)(0));
            this.beltaVia1.Load += new System.EventHandler(this.beltaVia1_Load);
            this.beltaVia1.Paint += new System.Windows.Forms.PaintEventHandler(this.beltaVia1_Paint);
            this.beltaVia1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.beltaVia1_KeyDown);
            this.beltaVia1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.beltaVia1_KeyPress);
            this.beltaVia1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.beltaVia1_MouseDown);
            this.beltaVia1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.beltaVia1_MouseMove);
            this.beltaVia1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.beltaVia1_MouseUp);
            this.beltaVia1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.beltaVia1_PreviewKeyDown);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitContainer1.Location = new System.Drawing.Point(0, 321);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.statusStrip1);
            this.splitContainer1.Panel1MinSize = 350;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.timeControl1);
            this.splitContainer1.Size = new System.Drawing.Size(890, 25);
            this.splitContainer1.SplitterDistance = 432;
            this.splitContainer1.TabIndex = 15;
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(432, 25);
            this.statusStrip1.TabIndex = 18;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(45, 20);
            this.toolStripStatusLabel1.Text = "Ready";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.AutoSize = false;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(235, 20);
            this.toolStripStatusLabel2.Text = "Initial state...";
            this.toolStripStatusLabel2.Visible = false;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(180, 19);
            this.toolStripProgressBar1.Visible = false;
            // 
            // timeControl1
            // 
            this.timeControl1.BaseDate = new System.DateTime(((long)(0)));
            this.timeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeControl1.FileName = "";
            this.timeControl1.Index = 0;
            this.timeControl1.Label = "";
            this.timeControl1.Location = new System.Drawing.Point(0, 0);
            this.timeControl1.Movable = false;
            this.timeControl1.Name = "timeControl1";
            this.timeControl1.Play = false;
            this.timeControl1.ShowGlobal = false;
            this.timeControl1.ShowReLoad = false;
            this.timeControl1.ShowSaveFile = false;
            this.timeControl1.Size = new System.Drawing.Size(454, 25);
            this.timeControl1.TabIndex = 15;
            this.timeControl1.Times = null;
            this.timeControl1.ToFile = false;
            this.timeControl1.UseGlobal = false;
            // 
            // btnToolStrip
            // 
            this.btnToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.btnToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.btnToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtn_Open,
            this.toolStripBtn_Save,
            this.btnSaveAll,
            this.toolStripSeparatorx,
            this.toolStripButton1,
            this.toolStripBtnDrawGraphics,
            this.toolStripBtnAnimation,
            this.toolStripSeparator568,
            this.toolStripBtnSelData,
            this.toolStripBtn_ImportASCII5x,
            this.toolStripBtn_ExportASCII,
            this.toolStripSeparatorctrls,
            this.toolStripBtn_AddText,
            this.toolStripBtnTipMkr,
            this.toolStripBtnSplitter,
            this.toolStripBtnFishnet,
            this.toolStripBtnSettings,
            this.btnApply,
            this.toolStripSeparator24,
            this.toolStripBtnMoveLeft,
            this.toolStripBtnMoveDown,
            this.toolStripBtnMoveUp,
            this.toolStripBtnMoveRight,
            this.toolStripSeparatorZoom,
            this.toolStripBtnZoomIn,
            this.toolStripBtnZoomOut,
            this.toolStripBtnFit,
            this.toolStripBtnRectSel,
            this.toolStripBtnZoom,
            this.toolStripBtnPan,
            this.toolStripSeparatorSel,
            this.btnPreviousSeries,
            this.btnNextSeries,
            this.btnContour});
            this.btnToolStrip.Location = new System.Drawing.Point(3, 0);
            this.btnToolStrip.Name = "btnToolStrip";
            this.btnToolStrip.Size = new System.Drawing.Size(588, 27);
            this.btnToolStrip.TabIndex = 0;
            // 
            // toolStripBtn_Open
            // 
            this.toolStripBtn_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtn_Open.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Open.Image")));
            this.toolStripBtn_Open.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Open.Name = "toolStripBtn_Open";
            this.toolStripBtn_Open.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtn_Open.Text = "Open Layout";
            this.toolStripBtn_Open.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // toolStripBtn_Save
            // 
            this.toolStripBtn_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtn_Save.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Save.Image")));
            this.toolStripBtn_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Save.Name = "toolStripBtn_Save";
            this.toolStripBtn_Save.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtn_Save.Text = "Save Layout";
            this.toolStripBtn_Save.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAll
            // 
            this.btnSaveAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnSaveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAll.Image")));
            this.btnSaveAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveAll.Name = "btnSaveAll";
            this.btnSaveAll.Size = new System.Drawing.Size(24, 24);
            this.btnSaveAll.Text = "Save As Default Layout";
            this.btnSaveAll.Visible = false;
            this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
            // 
            // toolStripSeparatorx
            // 
            this.toolStripSeparatorx.Name = "toolStripSeparatorx";
            this.toolStripSeparatorx.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(24, 24);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.Visible = false;
            // 
            // toolStripBtnDrawGraphics
            // 
            this.toolStripBtnDrawGraphics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnDrawGraphics.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnDrawGraphics.Image")));
            this.toolStripBtnDrawGraphics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnDrawGraphics.Name = "toolStripBtnDrawGraphics";
            this.toolStripBtnDrawGraphics.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnDrawGraphics.Text = "Draw Graphics ...";
            this.toolStripBtnDrawGraphics.Click += new System.EventHandler(this.btnGraphics_Click);
            // 
            // toolStripBtnAnimation
            // 
            this.toolStripBtnAnimation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnAnimation.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnAnimation.Image")));
            this.toolStripBtnAnimation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnAnimation.Name = "toolStripBtnAnimation";
            this.toolStripBtnAnimation.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnAnimation.Text = "Animation...";
            this.toolStripBtnAnimation.Click += new System.EventHandler(this.btnAnimation_Click);
            // 
            // toolStripSeparator568
            // 
            this.toolStripSeparator568.Name = "toolStripSeparator568";
            this.toolStripSeparator568.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStripBtnSelData
            // 
            this.toolStripBtnSelData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnSelData.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnSelData.Image")));
            this.toolStripBtnSelData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnSelData.Name = "toolStripBtnSelData";
            this.toolStripBtnSelData.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnSelData.Text = "Select Chart Series";
            this.toolStripBtnSelData.Click += new System.EventHandler(this.dataSeriesToolStripMenuItem_Click);
            // 
            // toolStripBtn_ImportASCII5x
            // 
            this.toolStripBtn_ImportASCII5x.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtn_ImportASCII5x.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_ImportASCII5x.Image")));
            this.toolStripBtn_ImportASCII5x.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_ImportASCII5x.Name = "toolStripBtn_ImportASCII5x";
            this.toolStripBtn_ImportASCII5x.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtn_ImportASCII5x.Text = "Import chart";
            this.toolStripBtn_ImportASCII5x.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // toolStripBtn_ExportASCII
            // 
            this.toolStripBtn_ExportASCII.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtn_ExportASCII.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_ExportASCII.Image")));
            this.toolStripBtn_ExportASCII.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_ExportASCII.Name = "toolStripBtn_ExportASCII";
            this.toolStripBtn_ExportASCII.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtn_ExportASCII.Text = "Export data";
            this.toolStripBtn_ExportASCII.Click += new System.EventHandler(this.btnExpor_Click);
            // 
            // toolStripSeparatorctrls
            // 
            this.toolStripSeparatorctrls.Name = "toolStripSeparatorctrls";
            this.toolStripSeparatorctrls.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStripBtn_AddText
            // 
            this.toolStripBtn_AddText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtn_AddText.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_AddText.Image")));
            this.toolStripBtn_AddText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_AddText.Name = "toolStripBtn_AddText";
            this.toolStripBtn_AddText.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtn_AddText.Text = "Add Text ...";
            this.toolStripBtn_AddText.Click += new System.EventHandler(this.btnComments_Click);
            // 
            // toolStripBtnTipMkr
            // 
            this.toolStripBtnTipMkr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnTipMkr.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnTipMkr.Image")));
            this.toolStripBtnTipMkr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnTipMkr.Name = "toolStripBtnTipMkr";
            this.toolStripBtnTipMkr.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnTipMkr.Text = "Tip Markers...";
            this.toolStripBtnTipMkr.Click += new System.EventHandler(this.btnMarker_Click);
            // 
            // toolStripBtnSplitter
            // 
            this.toolStripBtnSplitter.CheckOnClick = true;
            this.toolStripBtnSplitter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnSplitter.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnSplitter.Image")));
            this.toolStripBtnSplitter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnSplitter.Name = "toolStripBtnSplitter";
            this.toolStripBtnSplitter.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnSplitter.Text = "Position Time Series Graphs";
            // 
            // toolStripBtnFishnet
            // 
            this.toolStripBtnFishnet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnFishnet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnPosTmStg_PC,
            this.toolStripBtnPosTmStg_HT,
            this.toolStripBtnPosTmStg_Power,
            this.toolStripBtnPosTmStg_Headflow,
            this.toolStripBtnPosTmStg_Efficiency});
            this.toolStripBtnFishnet.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnFishnet.Image")));
            this.toolStripBtnFishnet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnFishnet.Name = "toolStripBtnFishnet";
            this.toolStripBtnFishnet.Size = new System.Drawing.Size(36, 24);
            this.toolStripBtnFishnet.Tag = "8";
            this.toolStripBtnFishnet.Text = "Fishnet";
            this.toolStripBtnFishnet.ToolTipText = "Fishnet selections";
            // 
            // toolStripBtnPosTmStg_PC
            // 
            this.toolStripBtnPosTmStg_PC.Name = "toolStripBtnPosTmStg_PC";
            this.toolStripBtnPosTmStg_PC.Size = new System.Drawing.Size(213, 22);
            this.toolStripBtnPosTmStg_PC.Tag = "0";
            this.toolStripBtnPosTmStg_PC.Text = "Pump Curve (superimposed)";
            // 
            // toolStripBtnPosTmStg_HT
            // 
            this.toolStripBtnPosTmStg_HT.Name = "toolStripBtnPosTmStg_HT";
            this.toolStripBtnPosTmStg_HT.Size = new System.Drawing.Size(213, 22);
            this.toolStripBtnPosTmStg_HT.Tag = "0";
            this.toolStripBtnPosTmStg_HT.Text = "Headflow & Throttle";
            // 
            // toolStripBtnPosTmStg_Power
            // 
            this.toolStripBtnPosTmStg_Power.Name = "toolStripBtnPosTmStg_Power";
            this.toolStripBtnPosTmStg_Power.Size = new System.Drawing.Size(213, 22);
            this.toolStripBtnPosTmStg_Power.Tag = "0";
            this.toolStripBtnPosTmStg_Power.Text = "Total Power";
            // 
            // toolStripBtnPosTmStg_Headflow
            // 
            this.toolStripBtnPosTmStg_Headflow.Name = "toolStripBtnPosTmStg_Headflow";
            this.toolStripBtnPosTmStg_Headflow.Size = new System.Drawing.Size(213, 22);
            this.toolStripBtnPosTmStg_Headflow.Tag = "0";
            this.toolStripBtnPosTmStg_Headflow.Text = "Flow";
            // 
            // toolStripBtnPosTmStg_Efficiency
            // 
            this.toolStripBtnPosTmStg_Efficiency.Name = "toolStripBtnPosTmStg_Efficiency";
            this.toolStripBtnPosTmStg_Efficiency.Size = new System.Drawing.Size(213, 22);
            this.toolStripBtnPosTmStg_Efficiency.Tag = "0";
            this.toolStripBtnPosTmStg_Efficiency.Text = "Net Total Efficiency";
            // 
            // toolStripBtnSettings
            // 
            this.toolStripBtnSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnSettings.Image")));
            this.toolStripBtnSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnSettings.Name = "toolStripBtnSettings";
            this.toolStripBtnSettings.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnSettings.Text = "Settings...";
            this.toolStripBtnSettings.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnApply
            // 
            this.btnApply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnApply.Image = ((System.Drawing.Image)(resources.GetObject("btnApply.Image")));
            this.btnApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(24, 24);
            this.btnApply.Text = "Apply Style";
            this.btnApply.Visible = false;
            this.btnApply.Click += new System.EventHandler(this.btnApplyStyle_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStripBtnMoveLeft
            // 
            this.toolStripBtnMoveLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnMoveLeft.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnMoveLeft.Image")));
            this.toolStripBtnMoveLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnMoveLeft.Name = "toolStripBtnMoveLeft";
            this.toolStripBtnMoveLeft.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnMoveLeft.Text = "Move to Left";
            this.toolStripBtnMoveLeft.Click += new System.EventHandler(this.btnMoveLeft_Click);
            // 
            // toolStripBtnMoveDown
            // 
            this.toolStripBtnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnMoveDown.Image")));
            this.toolStripBtnMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnMoveDown.Name = "toolStripBtnMoveDown";
            this.toolStripBtnMoveDown.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnMoveDown.Text = "Move Down";
            this.toolStripBtnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // toolStripBtnMoveUp
            // 
            this.toolStripBtnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnMoveUp.Image")));
            this.toolStripBtnMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnMoveUp.Name = "toolStripBtnMoveUp";
            this.toolStripBtnMoveUp.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnMoveUp.Text = "Move Up";
            this.toolStripBtnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // toolStripBtnMoveRight
            // 
            this.toolStripBtnMoveRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnMoveRight.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnMoveRight.Image")));
            this.toolStripBtnMoveRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnMoveRight.Name = "toolStripBtnMoveRight";
            this.toolStripBtnMoveRight.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnMoveRight.Text = "Move to Right";
            this.toolStripBtnMoveRight.Click += new System.EventHandler(this.btnMoveRight_Click);
            // 
            // toolStripSeparatorZoom
            // 
            this.toolStripSeparatorZoom.Name = "toolStripSeparatorZoom";
            this.toolStripSeparatorZoom.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStripBtnZoomIn
            // 
            this.toolStripBtnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnZoomIn.Image")));
            this.toolStripBtnZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnZoomIn.Name = "toolStripBtnZoomIn";
            this.toolStripBtnZoomIn.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnZoomIn.Text = "Zoom In";
            this.toolStripBtnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // toolStripBtnZoomOut
            // 
            this.toolStripBtnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnZoomOut.Image")));
            this.toolStripBtnZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnZoomOut.Name = "toolStripBtnZoomOut";
            this.toolStripBtnZoomOut.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnZoomOut.Text = "Zoom Extent";
            this.toolStripBtnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // toolStripBtnFit
            // 
            this.toolStripBtnFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnFit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnFit.Image")));
            this.toolStripBtnFit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnFit.Name = "toolStripBtnFit";
            this.toolStripBtnFit.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnFit.Text = "Zoom to fit...";
            this.toolStripBtnFit.Click += new System.EventHandler(this.btnZoomExtents_Click);
            // 
            // toolStripBtnRectSel
            // 
            this.toolStripBtnRectSel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnRectSel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnRectSel.Image")));
            this.toolStripBtnRectSel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnRectSel.Name = "toolStripBtnRectSel";
            this.toolStripBtnRectSel.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnRectSel.Tag = "1";
            this.toolStripBtnRectSel.Text = "Rectangle selection";
            this.toolStripBtnRectSel.ToolTipText = "Rectangle selection";
            this.toolStripBtnRectSel.Click += new System.EventHandler(this.btnSelectObj_Click);
            // 
            // toolStripBtnZoom
            // 
            this.toolStripBtnZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnZoom.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnZoom.Image")));
            this.toolStripBtnZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnZoom.Name = "toolStripBtnZoom";
            this.toolStripBtnZoom.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnZoom.Tag = "2";
            this.toolStripBtnZoom.Text = "Zoom";
            this.toolStripBtnZoom.Click += new System.EventHandler(this.btnSelectObj_Click);
            // 
            // toolStripBtnPan
            // 
            this.toolStripBtnPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnPan.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnPan.Image")));
            this.toolStripBtnPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnPan.Name = "toolStripBtnPan";
            this.toolStripBtnPan.Size = new System.Drawing.Size(24, 24);
            this.toolStripBtnPan.Text = "Pan...";
            this.toolStripBtnPan.Click += new System.EventHandler(this.btnSelectObj_Click);
            // 
            // toolStripSeparatorSel
            // 
            this.toolStripSeparatorSel.Name = "toolStripSeparatorSel";
            this.toolStripSeparatorSel.Size = new System.Drawing.Size(6, 27);
            // 
            // btnPreviousSeries
            // 
            this.btnPreviousSeries.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPreviousSeries.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviousSeries.Image")));
            this.btnPreviousSeries.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPreviousSeries.Name = "btnPreviousSeries";
            this.btnPreviousSeries.Size = new System.Drawing.Size(24, 24);
            this.btnPreviousSeries.Text = "btnPreviousSeries";
            this.btnPreviousSeries.Visible = false;
            this.btnPreviousSeries.Click += new System.EventHandler(this.btnPreviousSeries_Click);
            // 
            // btnNextSeries
            // 
            this.btnNextSeries.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNextSeries.Image = ((System.Drawing.Image)(resources.GetObject("btnNextSeries.Image")));
            this.btnNextSeries.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNextSeries.Name = "btnNextSeries";
            this.btnNextSeries.Size = new System.Drawing.Size(24, 24);
            this.btnNextSeries.Text = "btnNextSeries";
            this.btnNextSeries.Visible = false;
            this.btnNextSeries.Click += new System.EventHandler(this.btnNextSeries_Click);
            // 
            // btnContour
            // 
            this.btnContour.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnContour.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showContourToolStripMenuItem,
            this.contourSettingsToolStripMenuItem});
            this.btnContour.Image = ((System.Drawing.Image)(resources.GetObject("btnContour.Image")));
            this.btnContour.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnContour.Name = "btnContour";
            this.btnContour.Size = new System.Drawing.Size(33, 24);
            this.btnContour.Text = "Contour";
            this.btnContour.Visible = false;
            this.btnContour.Click += new System.EventHandler(this.btnContour_Click);
            // 
            // showContourToolStripMenuItem
            // 
            this.showContourToolStripMenuItem.Name = "showContourToolStripMenuItem";
            this.showContourToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.showContourToolStripMenuItem.Text = "Show Contour";
            this.showContourToolStripMenuItem.Click += new System.EventHandler(this.showContourToolStripMenuItem_Click);
            // 
            // contourSettingsToolStripMenuItem
            // 
            this.contourSettingsToolStripMenuItem.Name = "contourSettingsToolStripMenuItem";
            this.contourSettingsToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.contourSettingsToolStripMenuItem.Text = "Contour Settings...";
            this.contourSettingsToolStripMenuItem.Click += new System.EventHandler(this.contourSettingsToolStripMenuItem_Click);
            // 
            // frmPlotBeltaVia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 397);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmPlotBeltaVia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Time Series Plotting";
            this.Activated += new System.EventHandler(this.frm_PlotTimeSeries_Activated);
            this.Load += new System.EventHandler(this.frm_PlotTimeSeries_Load);
            this.Shown += new System.EventHandler(this.frm_PlotTimeSeries_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frm_PlotTimeSeries_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_PlotTimeSeries_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frm_PlotTimeSeries_KeyPress);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.frm_PlotTimeSeries_PreviewKeyDown);
            this.Resize += new System.EventHandler(this.frm_PlotTimeSeries_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLegend)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.btnToolStrip.ResumeLayout(false);
            this.btnToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveLayoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadLayoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem btnSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem btnCloseToolstripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataSeriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataExtentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem btnSaveAllLayout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem savePositionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadPositionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip btnToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Open;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Save;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorx;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripBtnDrawGraphics;
        private System.Windows.Forms.ToolStripButton toolStripBtnAnimation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator568;
        private System.Windows.Forms.ToolStripButton toolStripBtnSelData;
        private System.Windows.Forms.ToolStripButton toolStripBtn_ImportASCII5x;
        private System.Windows.Forms.ToolStripButton toolStripBtn_ExportASCII;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorctrls;
        private System.Windows.Forms.ToolStripButton toolStripBtn_AddText;
        private System.Windows.Forms.ToolStripButton toolStripBtnTipMkr;
        private System.Windows.Forms.ToolStripButton toolStripBtnSplitter;
        private System.Windows.Forms.ToolStripSplitButton toolStripBtnFishnet;
        private System.Windows.Forms.ToolStripMenuItem toolStripBtnPosTmStg_PC;
        private System.Windows.Forms.ToolStripMenuItem toolStripBtnPosTmStg_HT;
        private System.Windows.Forms.ToolStripMenuItem toolStripBtnPosTmStg_Power;
        private System.Windows.Forms.ToolStripMenuItem toolStripBtnPosTmStg_Headflow;
        private System.Windows.Forms.ToolStripMenuItem toolStripBtnPosTmStg_Efficiency;
        private System.Windows.Forms.ToolStripButton toolStripBtnSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.ToolStripButton toolStripBtnMoveLeft;
        private System.Windows.Forms.ToolStripButton toolStripBtnMoveDown;
        private System.Windows.Forms.ToolStripButton toolStripBtnMoveUp;
        private System.Windows.Forms.ToolStripButton toolStripBtnMoveRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorZoom;
        private System.Windows.Forms.ToolStripButton toolStripBtnZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripBtnZoomOut;
        private System.Windows.Forms.ToolStripButton toolStripBtnFit;
        private System.Windows.Forms.ToolStripButton toolStripBtnRectSel;
        private System.Windows.Forms.ToolStripButton toolStripBtnZoom;
        private System.Windows.Forms.ToolStripButton toolStripBtnPan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSel;
        protected System.Windows.Forms.ToolStripButton btnPreviousSeries;
        protected System.Windows.Forms.ToolStripButton btnNextSeries;
        protected System.Windows.Forms.ToolStripDropDownButton btnContour;
        private System.Windows.Forms.ToolStripMenuItem showContourToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contourSettingsToolStripMenuItem;
        protected System.Windows.Forms.ToolStripButton btnSaveAll;
        private System.Windows.Forms.ToolStripButton btnApply;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblMouse;
        private System.Windows.Forms.PictureBox pictureBox1;
        protected System.Windows.Forms.PictureBox picLegend;
        protected BeltaVia beltaVia1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        protected System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        protected System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        protected TimeControl timeControl1;
    }
}
