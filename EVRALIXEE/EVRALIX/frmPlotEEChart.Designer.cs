namespace EVRALIX
{
    public partial class frmPlotEEChart : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlotEEChart));
            MenuToolStrip = new System.Windows.Forms.MenuStrip();
            viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            plotDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            zoomConstrolToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            btnPreviousStation = new System.Windows.Forms.ToolStripMenuItem();
            btnNextStation = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            btnStyle = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            plotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            dataSeriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            zoomExtentToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            btnSaveAllLayout = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            saveLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            loadLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ContainerToolStripPanel = new System.Windows.Forms.ToolStripContainer();
            picBackGround = new System.Windows.Forms.Panel();
            picLegend = new System.Windows.Forms.PictureBox();
            lblCellInfo = new System.Windows.Forms.Label();
            picComment = new System.Windows.Forms.PictureBox();
            EEChart1 = new EVRALIX.EE.EFDCChart();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            txtPlotType = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            timeControl1 = new TimeControl();
            MainToolStrip = new System.Windows.Forms.ToolStrip();
            btnOpen = new System.Windows.Forms.ToolStripButton();
            btnSave = new System.Windows.Forms.ToolStripButton();
            btnSaveAll = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            btnPlot = new System.Windows.Forms.ToolStripButton();
            btnGraphics = new System.Windows.Forms.ToolStripButton();
            btnAnimation = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            btnDataSeries = new System.Windows.Forms.ToolStripButton();
            btnImport = new System.Windows.Forms.ToolStripButton();
            btnExport = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            btnComments = new System.Windows.Forms.ToolStripButton();
            btnMarker = new System.Windows.Forms.ToolStripButton();
            btnShowGrid = new System.Windows.Forms.ToolStripButton();
            btnAxisFonts = new System.Windows.Forms.ToolStripSplitButton();
            AxisMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            increaseFontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            decreaseFontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            increaseLegendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            decreaseLengentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            btnSetting = new System.Windows.Forms.ToolStripButton();
            btnApplyStyle = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            btnMoveLeft = new System.Windows.Forms.ToolStripButton();
            btnMoveDown = new System.Windows.Forms.ToolStripButton();
            btnMoveUp = new System.Windows.Forms.ToolStripButton();
            btnMoveRight = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            btnZoomIn = new System.Windows.Forms.ToolStripButton();
            btnZoomOut = new System.Windows.Forms.ToolStripButton();
            btnZoomExtents = new System.Windows.Forms.ToolStripButton();
            btnSelectRange = new System.Windows.Forms.ToolStripButton();
            btnSelectStation = new System.Windows.Forms.ToolStripButton();
            btnSelectCell = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            btnPreviousInterval = new System.Windows.Forms.ToolStripButton();
            btnNextInterval = new System.Windows.Forms.ToolStripButton();
            txtCurPage = new System.Windows.Forms.ToolStripTextBox();
            btnPreviousSeries = new System.Windows.Forms.ToolStripButton();
            btnNextSeries = new System.Windows.Forms.ToolStripButton();
            txtCurStation = new System.Windows.Forms.ToolStripTextBox();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            btnContour = new System.Windows.Forms.ToolStripDropDownButton();
            showContourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            contourSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenu = new System.Windows.Forms.MenuStrip();
            toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            zoomConstrolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            zoomInStationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            zoomOutStationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem24 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            viewLayerRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            layerRangeControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            cellControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            previousCellToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            nextCellToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            foramtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            layerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            previousLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            showGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
            viewControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            previousNextLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem20 = new System.Windows.Forms.ToolStripSeparator();
            showGridToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem21 = new System.Windows.Forms.ToolStripSeparator();
            applyStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            MenuToolStrip.SuspendLayout();
            ContainerToolStripPanel.ContentPanel.SuspendLayout();
            ContainerToolStripPanel.TopToolStripPanel.SuspendLayout();
            ContainerToolStripPanel.SuspendLayout();
            picBackGround.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picLegend).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picComment).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            statusStrip1.SuspendLayout();
            MainToolStrip.SuspendLayout();
            ToolStripMenu.SuspendLayout();
            SuspendLayout();
            // 
            // MenuToolStrip
            // 
            MenuToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            MenuToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            viewToolStripMenuItem,
            fileToolStripMenuItem1,
            settingsToolStripMenuItem});
            MenuToolStrip.Location = new System.Drawing.Point(0, 0);
            MenuToolStrip.Name = "MenuToolStrip";
            MenuToolStrip.Size = new System.Drawing.Size(983, 24);
            MenuToolStrip.TabIndex = 0;
            MenuToolStrip.Text = "MenuToolStrip";
            // 
            // viewToolStripMenuItem
            // 
            viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItem13,
            plotDataToolStripMenuItem,
            zoomConstrolToolStripMenuItem1,
            toolStripMenuItem2,
            btnPreviousStation,
            btnNextStation,
            toolStripMenuItem3,
            btnStyle,
            toolStripMenuItem8,
            plotToolStripMenuItem});
            viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            viewToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            viewToolStripMenuItem.Text = "View";
            // 
            // toolStripMenuItem13
            // 
            toolStripMenuItem13.Name = "toolStripMenuItem13";
            toolStripMenuItem13.Size = new System.Drawing.Size(157, 22);
            toolStripMenuItem13.Text = "Plot Data";
            toolStripMenuItem13.Visible = false;
            // 
            // plotDataToolStripMenuItem
            // 
            plotDataToolStripMenuItem.Name = "plotDataToolStripMenuItem";
            plotDataToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            plotDataToolStripMenuItem.Text = "FoviewaramtMenuItem";
            plotDataToolStripMenuItem.Visible = false;
            // 
            // zoomConstrolToolStripMenuItem1
            // 
            zoomConstrolToolStripMenuItem1.Name = "zoomConstrolToolStripMenuItem1";
            zoomConstrolToolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
            zoomConstrolToolStripMenuItem1.Text = "Bottom Axis";
            zoomConstrolToolStripMenuItem1.Visible = false;
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(154, 6);
            toolStripMenuItem2.Visible = false;
            // 
            // btnPreviousStation
            // 
            btnPreviousStation.Name = "btnPreviousStation";
            btnPreviousStation.Size = new System.Drawing.Size(157, 22);
            btnPreviousStation.Text = "&Previous Axis";
            btnPreviousStation.Visible = false;
            // 
            // btnNextStation
            // 
            btnNextStation.Name = "btnNextStation";
            btnNextStation.Size = new System.Drawing.Size(157, 22);
            btnNextStation.Text = "&Next Axis";
            btnNextStation.Visible = false;
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new System.Drawing.Size(154, 6);
            toolStripMenuItem3.Visible = false;
            // 
            // btnStyle
            // 
            btnStyle.Name = "btnStyle";
            btnStyle.Size = new System.Drawing.Size(157, 22);
            btnStyle.Text = "&Axis Style";
            btnStyle.Click += new System.EventHandler(this.btnGraphics_Click);
            // 
            // toolStripMenuItem8
            // 
            toolStripMenuItem8.Name = "toolStripMenuItem8";
            toolStripMenuItem8.Size = new System.Drawing.Size(154, 6);
            // 
            // plotToolStripMenuItem
            // 
            plotToolStripMenuItem.Name = "plotToolStripMenuItem";
            plotToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            plotToolStripMenuItem.Text = "Hide";
            plotToolStripMenuItem.Click += new System.EventHandler(this.plotToolStripMenuItem_Click);
            // 
            // fileToolStripMenuItem1
            // 
            fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            dataSeriesToolStripMenuItem,
            toolStripMenuItem1,
            importToolStripMenuItem,
            exportToolStripMenuItem});
            fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            fileToolStripMenuItem1.Size = new System.Drawing.Size(43, 20);
            fileToolStripMenuItem1.Text = "&File";
            // 
            // dataSeriesToolStripMenuItem
            // 
            dataSeriesToolStripMenuItem.Name = "dataSeriesToolStripMenuItem";
            dataSeriesToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            dataSeriesToolStripMenuItem.Text = "Data Series...";
            dataSeriesToolStripMenuItem.Click += new System.EventHandler(this.dataSeriesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(128, 6);
            // 
            // importToolStripMenuItem
            // 
            importToolStripMenuItem.Name = "importToolStripMenuItem";
            importToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            importToolStripMenuItem.Text = "Import...";
            importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            exportToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            exportToolStripMenuItem.Text = "Export...";
            exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            zoomExtentToolStripMenuItem1,
            toolStripMenuItem10,
            zoomInToolStripMenuItem,
            zoomOutToolStripMenuItem,
            btnSaveAllLayout,
            toolStripMenuItem5,
            saveLayoutToolStripMenuItem,
            loadLayoutToolStripMenuItem,
            toolStripMenuItem4,
            settingToolStripMenuItem});
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            settingsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            settingsToolStripMenuItem.Text = "&Settings";
            // 
            // zoomExtentToolStripMenuItem1
            // 
            zoomExtentToolStripMenuItem1.Name = "zoomExtentToolStripMenuItem1";
            zoomExtentToolStripMenuItem1.Size = new System.Drawing.Size(194, 22);
            zoomExtentToolStripMenuItem1.Text = "Zoom Extent";
            zoomExtentToolStripMenuItem1.Click += new System.EventHandler(this.btnZoomExtents_Click);
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            toolStripMenuItem10.Size = new System.Drawing.Size(191, 6);
            // 
            // zoomInToolStripMenuItem
            // 
            zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            zoomInToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            zoomInToolStripMenuItem.Text = "Zoom in";
            zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            zoomOutToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            zoomOutToolStripMenuItem.Text = "Zoom out";
            zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // btnSaveAllLayout
            // 
            btnSaveAllLayout.Name = "btnSaveAllLayout";
            btnSaveAllLayout.Size = new System.Drawing.Size(194, 22);
            btnSaveAllLayout.Text = "Save All Layout...";
            btnSaveAllLayout.Visible = false;
            btnSaveAllLayout.Click += new System.EventHandler(this.btnSaveAllLayout_Click);
            // 
            // toolStripMenuItem5
            // 
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Size = new System.Drawing.Size(191, 6);
            // 
            // saveLayoutToolStripMenuItem
            // 
            saveLayoutToolStripMenuItem.Name = "saveLayoutToolStripMenuItem";
            saveLayoutToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            saveLayoutToolStripMenuItem.Text = "Save Layout...";
            saveLayoutToolStripMenuItem.Click += new System.EventHandler(this.saveLayoutToolStripMenuItem_Click);
            // 
            // loadLayoutToolStripMenuItem
            // 
            loadLayoutToolStripMenuItem.Name = "loadLayoutToolStripMenuItem";
            loadLayoutToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            loadLayoutToolStripMenuItem.Text = "Load Layout...";
            loadLayoutToolStripMenuItem.Click += new System.EventHandler(this.loadLayoutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new System.Drawing.Size(191, 6);
            // 
            // settingToolStripMenuItem
            // 
            settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            settingToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            settingToolStripMenuItem.Text = "Setting...";
            settingToolStripMenuItem.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // ContainerToolStripPanel
            // 
            // 
            // ContainerToolStripPanel.ContentPanel
            // 
            ContainerToolStripPanel.ContentPanel.Controls.Add(picBackGround);
            ContainerToolStripPanel.ContentPanel.Controls.Add(splitContainer1);
            ContainerToolStripPanel.ContentPanel.Size = new System.Drawing.Size(983, 369);
            ContainerToolStripPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            ContainerToolStripPanel.Location = new System.Drawing.Point(0, 24);
            ContainerToolStripPanel.Name = "ContainerToolStripPanel";
            ContainerToolStripPanel.RightToolStripPanelVisible = false;
            ContainerToolStripPanel.Size = new System.Drawing.Size(983, 396);
            ContainerToolStripPanel.TabIndex = 2;
            ContainerToolStripPanel.Text = "ContainerToolStripPanel";
            // 
            // ContainerToolStripPanel.TopToolStripPanel
            // 
            ContainerToolStripPanel.TopToolStripPanel.Controls.Add(MainToolStrip);
            ContainerToolStripPanel.TopToolStripPanel.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            ContainerToolStripPanel.TopToolStripPanel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            // 
            // picBackGround
            // 
            picBackGround.Controls.Add(picLegend);
            picBackGround.Controls.Add(lblCellInfo);
            picBackGround.Controls.Add(picComment);
            picBackGround.Controls.Add(EEChart1);
            picBackGround.Dock = System.Windows.Forms.DockStyle.Fill;
            picBackGround.Location = new System.Drawing.Point(0, 0);
            picBackGround.Name = "picBackGround";
            picBackGround.Size = new System.Drawing.Size(983, 343);
            picBackGround.TabIndex = 17;
            // 
            // picLegend
            // 
            picLegend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            picLegend.Location = new System.Drawing.Point(249, 82);
            picLegend.Name = "picLegend";
            picLegend.Size = new System.Drawing.Size(176, 77);
            picLegend.TabIndex = 11;
            picLegend.TabStop = false;
            picLegend.Paint += new System.Windows.Forms.PaintEventHandler(picLegend_Paint);
            picLegend.MouseClick += new System.Windows.Forms.MouseEventHandler(picLegend_MouseClick);
            picLegend.MouseDown += new System.Windows.Forms.MouseEventHandler(picLegend_MouseDown);
            picLegend.MouseMove += new System.Windows.Forms.MouseEventHandler(picLegend_MouseMove);
            picLegend.MouseUp += new System.Windows.Forms.MouseEventHandler(picLegend_MouseUp);
            // 
            // lblCellInfo
            // 
            lblCellInfo.AutoSize = true;
            lblCellInfo.BackColor = System.Drawing.Color.Yellow;
            lblCellInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            lblCellInfo.Location = new System.Drawing.Point(448, 115);
            lblCellInfo.Name = "lblCellInfo";
            lblCellInfo.Size = new System.Drawing.Size(52, 13);
            lblCellInfo.TabIndex = 13;
            lblCellInfo.Text = "cellInfo";
            lblCellInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(lblCellInfo_MouseDown);
            lblCellInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(lblCellInfo_MouseMove);
            lblCellInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(lblCellInfo_MouseUp);
            // 
            // picComment
            // 
            picComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            picComment.Location = new System.Drawing.Point(443, 48);
            picComment.Name = "picComment";
            picComment.Size = new System.Drawing.Size(149, 49);
            picComment.TabIndex = 12;
            picComment.TabStop = false;
            picComment.Visible = false;
            picComment.Paint += new System.Windows.Forms.PaintEventHandler(picComment_Paint);
            picComment.MouseClick += new System.Windows.Forms.MouseEventHandler(picComment_MouseClick);
            picComment.MouseDown += new System.Windows.Forms.MouseEventHandler(picComment_MouseDown);
            picComment.MouseMove += new System.Windows.Forms.MouseEventHandler(picComment_MouseMove);
            // 
            // EEChart1
            // 
            EEChart1.BackgroundColor = System.Drawing.Color.White;
            EEChart1.Bitmap = (System.Drawing.Bitmap)resources.GetObject("EEChart.Bitmap");
            EEChart1.BottomAxisQuantity = null;
            EEChart1.cHeight = 400;
            EEChart1.Contour = null;
            EEChart1.cWidth = 800;
            EEChart1.DateBase = new System.DateTime(((long)(0)));
            EEChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            EEChart1.LeftAxisQuantity = null;
            EEChart1.Location = new System.Drawing.Point(0, 0);
            EEChart1.Margin = new System.Windows.Forms.Padding(4);
            EEChart1.Name = "EEChart";
            EEChart1.PaddingBottom = 4F;
            EEChart1.PaddingLeft = 4F;
            EEChart1.PaddingRight = 4F;
            EEChart1.PaddingTop = 4F;
            EEChart1.RightAxisQuantity = null;
            EEChart1.Size = new System.Drawing.Size(983, 343);
            EEChart1.TabIndex = 14;
            EEChart1.TitleGap = 4F;
            EEChart1.TitlePadding = 0F;
            EEChart1.TopAxisQuantity = null;
            EEChart1.Load += new System.EventHandler(this.EEChart1_Load);
            EEChart1.Paint += new System.Windows.Forms.PaintEventHandler(this.EEChart1_Paint);
            EEChart1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EEChart1_MouseDown);
            EEChart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EEChart1_MouseMove);
            EEChart1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.EEChart1_MouseUp);
            EEChart1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.EEChart1_PreviewKeyDown);
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Bottom;
            splitContainer1.Location = new System.Drawing.Point(0, 343);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(statusStrip1);
            splitContainer1.Panel1MinSize = 500;
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(timeControl1);
            splitContainer1.Size = new System.Drawing.Size(983, 26);
            splitContainer1.SplitterDistance = 506;
            splitContainer1.TabIndex = 16;
            // 
            // statusStrip1
            // 
            statusStrip1.AutoSize = false;
            statusStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            txtPlotType,
            toolStripStatusLabel2,
            toolStripProgressBar1});
            statusStrip1.Location = new System.Drawing.Point(0, 0);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(506, 26);
            statusStrip1.TabIndex = 18;
            statusStrip1.Text = "statusStrip1";
            // 
            // txtPlotType
            // 
            txtPlotType.Name = "txtPlotType";
            txtPlotType.Size = new System.Drawing.Size(45, 21);
            txtPlotType.Text = "Select";
            // 
            // toolStripStatusLabel2
            // 
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            toolStripStatusLabel2.Size = new System.Drawing.Size(85, 21);
            toolStripStatusLabel2.Text = "Global Setting";
            toolStripStatusLabel2.Visible = false;
            // 
            // toolStripProgressBar1
            // 
            toolStripProgressBar1.Name = "toolStripProgressBar1";
            toolStripProgressBar1.Size = new System.Drawing.Size(180, 20);
            toolStripProgressBar1.Visible = false;
            // 
            // timeControl1
            // 
            timeControl1.BaseDate = new System.DateTime(((long)(0)));
            timeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            timeControl1.FileName = "";
            timeControl1.ImageScalingSize = new System.Drawing.Size(20, 20);
            timeControl1.Index = 0;
            timeControl1.Label = "";
            timeControl1.Location = new System.Drawing.Point(0, 0);
            timeControl1.Movable = false;
            timeControl1.Name = "timeControl1";
            timeControl1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            timeControl1.Play = false;
            timeControl1.ShowGlobal = false;
            timeControl1.ShowReLoad = false;
            timeControl1.ShowSaveFile = false;
            timeControl1.Size = new System.Drawing.Size(473, 26);
            timeControl1.TabIndex = 19;
            timeControl1.Times = null;
            timeControl1.ToFile = false;
            timeControl1.UseGlobal = false;
            // 
            // MainToolStrip
            // 
            MainToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            MainToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            btnOpen,
            btnSave,
            btnSaveAll,
            toolStripSeparator1,
            btnPlot,
            btnGraphics,
            btnAnimation,
            toolStripSeparator2,
            btnDataSeries,
            btnImport,
            btnExport,
            toolStripSeparator3,
            btnComments,
            btnMarker,
            btnShowGrid,
            btnAxisFonts,
            btnSetting,
            btnApplyStyle,
            toolStripSeparator4,
            btnMoveLeft,
            btnMoveDown,
            btnMoveUp,
            btnMoveRight,
            toolStripSeparator5,
            btnZoomIn,
            btnZoomOut,
            btnZoomExtents,
            btnSelectRange,
            btnSelectStation,
            btnSelectCell,
            toolStripSeparator8,
            btnPreviousInterval,
            btnNextInterval,
            txtCurPage,
            btnPreviousSeries,
            btnNextSeries,
            txtCurStation,
            toolStripSeparator6,
            btnContour});
            MainToolStrip.Location = new System.Drawing.Point(3, 0);
            MainToolStrip.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            MainToolStrip.Name = "MainToolStrip";
            MainToolStrip.Padding = new System.Windows.Forms.Padding(0);
            MainToolStrip.Size = new System.Drawing.Size(939, 27);
            MainToolStrip.TabIndex = 0;
            // 
            // btnOpen
            // 
            btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnOpen.Image = (System.Drawing.Image)resources.GetObject("btnOpen.Image");
            btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnOpen.Margin = new System.Windows.Forms.Padding(1);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new System.Drawing.Size(24, 25);
            btnOpen.Text = "Open";
            btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnSave
            // 
            btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSave.Image = (System.Drawing.Image)resources.GetObject("btnSave.Image");
            btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSave.Margin = new System.Windows.Forms.Padding(1);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(24, 25);
            btnSave.Text = "Save";
            btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAll
            // 
            btnSaveAll.BackColor = System.Drawing.Color.Transparent;
            btnSaveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSaveAll.Image = (System.Drawing.Image)resources.GetObject("btnSaveAll.Image");
            btnSaveAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSaveAll.Margin = new System.Windows.Forms.Padding(1);
            btnSaveAll.Name = "btnSaveAll";
            btnSaveAll.Size = new System.Drawing.Size(24, 25);
            btnSaveAll.Text = "Export";
            btnSaveAll.Visible = false;
            btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // btnPlot
            // 
            btnPlot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnPlot.Image = (System.Drawing.Image)resources.GetObject("btnPlot.Image");
            btnPlot.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPlot.Margin = new System.Windows.Forms.Padding(1);
            btnPlot.Name = "btnPlot";
            btnPlot.Size = new System.Drawing.Size(24, 25);
            btnPlot.Text = "Plot";
            btnPlot.Visible = false;
            // 
            // btnGraphics
            // 
            btnGraphics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnGraphics.Image = (System.Drawing.Image)resources.GetObject("btnGraphics.Image");
            btnGraphics.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnGraphics.Margin = new System.Windows.Forms.Padding(1);
            btnGraphics.Name = "btnGraphics";
            btnGraphics.Size = new System.Drawing.Size(24, 25);
            btnGraphics.Text = "Graphics";
            btnGraphics.Click += new System.EventHandler(this.btnGraphics_Click);
            // 
            // btnAnimation
            // 
            btnAnimation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnAnimation.Image = (System.Drawing.Image)resources.GetObject("btnAnimation.Image");
            btnAnimation.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAnimation.Margin = new System.Windows.Forms.Padding(1);
            btnAnimation.Name = "btnAnimation";
            btnAnimation.Size = new System.Drawing.Size(24, 25);
            btnAnimation.Text = "Propagate";
            btnAnimation.Click += new System.EventHandler(this.btnAnimation_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // btnDataSeries
            // 
            btnDataSeries.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnDataSeries.Image = (System.Drawing.Image)resources.GetObject("btnDataSeries.Image");
            btnDataSeries.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnDataSeries.Margin = new System.Windows.Forms.Padding(1);
            btnDataSeries.Name = "btnDataSeries";
            btnDataSeries.Size = new System.Drawing.Size(24, 25);
            btnDataSeries.Text = "Data Series";
            btnDataSeries.Click += new System.EventHandler(this.dataSeriesToolStripMenuItem_Click);
            // 
            // btnImport
            // 
            btnImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnImport.Image = (System.Drawing.Image)resources.GetObject("btnImport.Image");
            btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnImport.Margin = new System.Windows.Forms.Padding(1);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(24, 25);
            btnImport.Text = "Import a dataset";
            btnImport.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // btnExport
            // 
            btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnExport.Image = (System.Drawing.Image)resources.GetObject("btnExport.Image");
            btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnExport.Margin = new System.Windows.Forms.Padding(1);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(24, 25);
            btnExport.Text = "Export to text file";
            btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(6, 27);
            // 
            // btnComments
            // 
            btnComments.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnComments.Image = (System.Drawing.Image)resources.GetObject("btnComments.Image");
            btnComments.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnComments.Margin = new System.Windows.Forms.Padding(1);
            btnComments.Name = "btnComments";
            btnComments.Size = new System.Drawing.Size(24, 25);
            btnComments.Text = "Comments mode";
            btnComments.Click += new System.EventHandler(this.btnComments_Click);
            // 
            // btnMarker
            // 
            btnMarker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMarker.Image = (System.Drawing.Image)resources.GetObject("btnMarker.Image");
            btnMarker.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMarker.Margin = new System.Windows.Forms.Padding(1);
            btnMarker.Name = "btnMarker";
            btnMarker.Size = new System.Drawing.Size(24, 25);
            btnMarker.Text = "Mark the current position";
            btnMarker.Click += new System.EventHandler(this.btnMarker_Click);
            // 
            // btnShowGrid
            // 
            btnShowGrid.CheckOnClick = true;
            btnShowGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnShowGrid.Image = (System.Drawing.Image)resources.GetObject("btnShowGrid.Image");
            btnShowGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnShowGrid.Name = "btnShowGrid";
            btnShowGrid.Size = new System.Drawing.Size(24, 24);
            btnShowGrid.Text = "Show Grid";
            btnShowGrid.Click += new System.EventHandler(this.btnShowGrid_Click);
            // 
            // btnAxisFonts
            // 
            btnAxisFonts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnAxisFonts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            AxisMenuItem,
            increaseFontMenuItem,
            decreaseFontMenuItem,
            increaseLegendMenuItem,
            decreaseLengentMenuItem});
            btnAxisFonts.Image = (System.Drawing.Image)resources.GetObject("btnAxisFonts.Image");
            btnAxisFonts.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAxisFonts.Name = "btnAxisFonts";
            btnAxisFonts.Size = new System.Drawing.Size(36, 24);
            btnAxisFonts.Tag = "Increase";
            btnAxisFonts.Text = "Axis fonts";
            btnAxisFonts.ToolTipText = "Increase";
            btnAxisFonts.ButtonClick += new System.EventHandler(this.btnAxisFonts_Click);
            // 
            // AxisMenuItem
            // 
            AxisMenuItem.Name = "AxisMenuItem";
            AxisMenuItem.Size = new System.Drawing.Size(213, 22);
            AxisMenuItem.Tag = "Increase";
            AxisMenuItem.Text = "Increase Axis Label Fonts";
            AxisMenuItem.Click += new System.EventHandler(this.btnAxisFonts_Click);
            // 
            // increaseFontMenuItem
            // 
            increaseFontMenuItem.Name = "increaseFontMenuItem";
            increaseFontMenuItem.Size = new System.Drawing.Size(213, 22);
            increaseFontMenuItem.Tag = "Increase2";
            increaseFontMenuItem.Text = "Increase Axis Title Fonts";
            increaseFontMenuItem.Click += new System.EventHandler(this.btnIncreaseAxisFonts_Click);
            // 
            // decreaseFontMenuItem
            // 
            decreaseFontMenuItem.Name = "decreaseFontMenuItem";
            decreaseFontMenuItem.Size = new System.Drawing.Size(213, 22);
            decreaseFontMenuItem.Tag = "decrease";
            decreaseFontMenuItem.Text = "Decrease Axis Label Fonts";
            decreaseFontMenuItem.Click += new System.EventHandler(this.btndecreaseAxisFonts_Click);
            // 
            // increaseLegendMenuItem
            // 
            increaseLegendMenuItem.Name = "increaseLegendMenuItem";
            increaseLegendMenuItem.Size = new System.Drawing.Size(213, 22);
            increaseLegendMenuItem.Tag = "IncreaseLegend";
            increaseLegendMenuItem.Text = "Increase Legend Fonts";
            increaseLegendMenuItem.Click += new System.EventHandler(this.btnincreaseLegendFonts_Click);
            // 
            // decreaseLengentMenuItem
            // 
            decreaseLengentMenuItem.Name = "decreaseLengentMenuItem";
            decreaseLengentMenuItem.Size = new System.Drawing.Size(213, 22);
            decreaseLengentMenuItem.Tag = "DecreaseLegend";
            decreaseLengentMenuItem.Text = "Decrease Legend Fonts";
            decreaseLengentMenuItem.Click += new System.EventHandler(this.btndecreaseLegendFonts_Click);
            // 
            // btnSetting
            // 
            btnSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSetting.Image = (System.Drawing.Image)resources.GetObject("btnSetting.Image");
            btnSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSetting.Margin = new System.Windows.Forms.Padding(1);
            btnSetting.Name = "btnSetting";
            btnSetting.Size = new System.Drawing.Size(24, 25);
            btnSetting.Text = "Setting";
            btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnApplyStyle
            // 
            btnApplyStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnApplyStyle.Image = (System.Drawing.Image)resources.GetObject("btnApplyStyle.Image");
            btnApplyStyle.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnApplyStyle.Name = "btnApplyStyle";
            btnApplyStyle.Size = new System.Drawing.Size(24, 24);
            btnApplyStyle.Text = "Apply style";
            btnApplyStyle.ToolTipText = "Apply style";
            btnApplyStyle.Click += new System.EventHandler(this.btnApplyStyle_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(6, 27);
            // 
            // btnMoveLeft
            // 
            btnMoveLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMoveLeft.Image = (System.Drawing.Image)resources.GetObject("btnMoveLeft.Image");
            btnMoveLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMoveLeft.Margin = new System.Windows.Forms.Padding(1);
            btnMoveLeft.Name = "btnMoveLeft";
            btnMoveLeft.Size = new System.Drawing.Size(24, 25);
            btnMoveLeft.Text = "Move to left";
            btnMoveLeft.Click += new System.EventHandler(this.btnMoveLeft_Click);
            // 
            // btnMoveDown
            // 
            btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMoveDown.Image = (System.Drawing.Image)resources.GetObject("btnMoveDown.Image");
            btnMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMoveDown.Margin = new System.Windows.Forms.Padding(1);
            btnMoveDown.Name = "btnMoveDown";
            btnMoveDown.Size = new System.Drawing.Size(24, 25);
            btnMoveDown.Text = "Move down";
            btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMoveUp.Image = (System.Drawing.Image)resources.GetObject("btnMoveUp.Image");
            btnMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMoveUp.Margin = new System.Windows.Forms.Padding(1);
            btnMoveUp.Name = "btnMoveUp";
            btnMoveUp.Size = new System.Drawing.Size(24, 25);
            btnMoveUp.Text = "Move up";
            btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveRight
            // 
            btnMoveRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMoveRight.Image = (System.Drawing.Image)resources.GetObject("btnMoveRight.Image");
            btnMoveRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMoveRight.Margin = new System.Windows.Forms.Padding(1);
            btnMoveRight.Name = "btnMoveRight";
            btnMoveRight.Size = new System.Drawing.Size(24, 25);
            btnMoveRight.Text = "Move to right";
            btnMoveRight.Click += new System.EventHandler(this.btnMoveRight_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(6, 27);
            // 
            // btnZoomIn
            // 
            btnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnZoomIn.Image = (System.Drawing.Image)resources.GetObject("btnZoomIn.Image");
            btnZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnZoomIn.Margin = new System.Windows.Forms.Padding(1);
            btnZoomIn.Name = "btnZoomIn";
            btnZoomIn.Size = new System.Drawing.Size(24, 25);
            btnZoomIn.Text = "Zoom in";
            btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnZoomOut
            // 
            btnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnZoomOut.Image = (System.Drawing.Image)resources.GetObject("btnZoomOut.Image");
            btnZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnZoomOut.Margin = new System.Windows.Forms.Padding(1);
            btnZoomOut.Name = "btnZoomOut";
            btnZoomOut.Size = new System.Drawing.Size(24, 25);
            btnZoomOut.Text = "Zoom out";
            btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnZoomExtents
            // 
            btnZoomExtents.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnZoomExtents.Image = (System.Drawing.Image)resources.GetObject("btnZoomExtents.Image");
            btnZoomExtents.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnZoomExtents.Margin = new System.Windows.Forms.Padding(1);
            btnZoomExtents.Name = "btnZoomExtents";
            btnZoomExtents.Size = new System.Drawing.Size(24, 25);
            btnZoomExtents.Text = "Zoom extents";
            btnZoomExtents.Click += new System.EventHandler(this.btnZoomExtents_Click);
            // 
            // btnSelectRange
            // 
            btnSelectRange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSelectRange.Image = (System.Drawing.Image)resources.GetObject("btnSelectRange.Image");
            btnSelectRange.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSelectRange.Margin = new System.Windows.Forms.Padding(1);
            btnSelectRange.Name = "btnSelectRange";
            btnSelectRange.Size = new System.Drawing.Size(24, 25);
            btnSelectRange.Tag = "Range";
            btnSelectRange.Text = "Select Range";
            btnSelectRange.ToolTipText = "Select Range";
            btnSelectRange.Click += new System.EventHandler(this.btnSelectObj_Click);
            // 
            // btnSelectStation
            // 
            btnSelectStation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSelectStation.Image = (System.Drawing.Image)resources.GetObject("btnSelectStation.Image");
            btnSelectStation.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSelectStation.Margin = new System.Windows.Forms.Padding(1);
            btnSelectStation.Name = "btnSelectStation";
            btnSelectStation.Size = new System.Drawing.Size(24, 25);
            btnSelectStation.Tag = "Station";
            btnSelectStation.Text = "Select Axis";
            btnSelectStation.Click += new System.EventHandler(this.btnSelectObj_Click);
            // 
            // btnSelectCell
            // 
            btnSelectCell.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSelectCell.Image = (System.Drawing.Image)resources.GetObject("btnSelectCell.Image");
            btnSelectCell.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSelectCell.Margin = new System.Windows.Forms.Padding(1);
            btnSelectCell.Name = "btnSelectCell";
            btnSelectCell.Size = new System.Drawing.Size(24, 25);
            btnSelectCell.Tag = "Cell";
            btnSelectCell.Text = "Select Cell";
            btnSelectCell.Click += new System.EventHandler(this.btnSelectObj_Click);
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new System.Drawing.Size(6, 27);
            // 
            // btnPreviousInterval
            // 
            btnPreviousInterval.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnPreviousInterval.Image = (System.Drawing.Image)resources.GetObject("btnPreviousInterval.Image");
            btnPreviousInterval.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPreviousInterval.Name = "btnPreviousInterval";
            btnPreviousInterval.Size = new System.Drawing.Size(24, 24);
            btnPreviousInterval.Text = "Previous Interval";
            btnPreviousInterval.Visible = false;
            btnPreviousInterval.Click += new System.EventHandler(this.btnPreviousInterval_Click);
            // 
            // btnNextInterval
            // 
            btnNextInterval.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnNextInterval.Image = (System.Drawing.Image)resources.GetObject("btnNextInterval.Image");
            btnNextInterval.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnNextInterval.Name = "btnNextInterval";
            btnNextInterval.Size = new System.Drawing.Size(24, 24);
            btnNextInterval.Text = "Next Interval";
            btnNextInterval.Visible = false;
            btnNextInterval.Click += new System.EventHandler(this.btnNextInterval_Click);
            // 
            // txtCurPage
            // 
            txtCurPage.Name = "txtCurPage";
            txtCurPage.Size = new System.Drawing.Size(30, 27);
            txtCurPage.Text = "0";
            txtCurPage.ToolTipText = "Layer";
            txtCurPage.Visible = false;
            txtCurPage.Leave += new System.EventHandler(this.txtCurPage_Leave);
            txtCurPage.KeyDown += new System.Windows.Forms.KeyEventHandler(txtCurPage_KeyDown);
            // 
            // btnPreviousSeries
            // 
            btnPreviousSeries.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnPreviousSeries.Image = (System.Drawing.Image)resources.GetObject("btnPreviousSeries.Image");
            btnPreviousSeries.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPreviousSeries.Margin = new System.Windows.Forms.Padding(1);
            btnPreviousSeries.Name = "btnPreviousSeries";
            btnPreviousSeries.Size = new System.Drawing.Size(24, 25);
            btnPreviousSeries.Text = "Previous cell";
            btnPreviousSeries.Visible = false;
            btnPreviousSeries.Click += new System.EventHandler(this.btnPreviousSeries_Click);
            // 
            // btnNextSeries
            // 
            btnNextSeries.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnNextSeries.Image = (System.Drawing.Image)resources.GetObject("btnNextSeries.Image");
            btnNextSeries.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnNextSeries.Margin = new System.Windows.Forms.Padding(1);
            btnNextSeries.Name = "btnNextSeries";
            btnNextSeries.Size = new System.Drawing.Size(24, 25);
            btnNextSeries.Text = "Next Cell";
            btnNextSeries.Visible = false;
            btnNextSeries.Click += new System.EventHandler(this.btnNextSeries_Click);
            // 
            // txtCurStation
            // 
            txtCurStation.Name = "txtCurStation";
            txtCurStation.Size = new System.Drawing.Size(30, 27);
            txtCurStation.Text = "0";
            txtCurStation.ToolTipText = "Station";
            txtCurStation.Visible = false;
            txtCurStation.Leave += new System.EventHandler(this.txtCurStation_Leave);
            txtCurStation.KeyDown += new System.Windows.Forms.KeyEventHandler(txtCurStation_KeyDown);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(6, 27);
            // 
            // btnContour
            // 
            btnContour.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnContour.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            showContourToolStripMenuItem,
            contourSettingsToolStripMenuItem});
            btnContour.Image = (System.Drawing.Image)resources.GetObject("btnContour.Image");
            btnContour.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnContour.Margin = new System.Windows.Forms.Padding(1);
            btnContour.Name = "btnContour";
            btnContour.Size = new System.Drawing.Size(33, 25);
            btnContour.Text = "Contour";
            btnContour.Visible = false;
            // 
            // showContourToolStripMenuItem
            // 
            showContourToolStripMenuItem.Name = "showContourToolStripMenuItem";
            showContourToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            showContourToolStripMenuItem.Text = "Show Contour";
            showContourToolStripMenuItem.Click += new System.EventHandler(this.showContourToolStripMenuItem_Click);
            // 
            // contourSettingsToolStripMenuItem
            // 
            contourSettingsToolStripMenuItem.Name = "contourSettingsToolStripMenuItem";
            contourSettingsToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            contourSettingsToolStripMenuItem.Text = "Contour Settings...";
            contourSettingsToolStripMenuItem.Click += new System.EventHandler(this.contourSettingsToolStripMenuItem_Click);
            // 
            // ToolStripMenu
            // 
            ToolStripMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            ToolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItem6,
            toolStripMenuItem7});
            ToolStripMenu.Location = new System.Drawing.Point(0, 24);
            ToolStripMenu.Name = "ToolStripMenu";
            ToolStripMenu.Size = new System.Drawing.Size(967, 24);
            ToolStripMenu.TabIndex = 3;
            ToolStripMenu.Text = "ToolStripMenu";
            ToolStripMenu.Visible = false;
            // 
            // toolStripMenuItem6
            // 
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new System.Drawing.Size(72, 20);
            toolStripMenuItem6.Text = "eeChart";
            // 
            // toolStripMenuItem7
            // 
            toolStripMenuItem7.Name = "toolStripMenuItem7";
            toolStripMenuItem7.Size = new System.Drawing.Size(39, 20);
            toolStripMenuItem7.Text = "File";
            // 
            // zoomConstrolToolStripMenuItem
            // 
            zoomConstrolToolStripMenuItem.Name = "zoomConstrolToolStripMenuItem";
            zoomConstrolToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            zoomConstrolToolStripMenuItem.Text = "Zoom Constrol";
            // 
            // toolStripMenuItem17
            // 
            toolStripMenuItem17.Name = "toolStripMenuItem17";
            toolStripMenuItem17.Size = new System.Drawing.Size(191, 6);
            // 
            // zoomInStationToolStripMenuItem
            // 
            zoomInStationToolStripMenuItem.Name = "zoomInStationToolStripMenuItem";
            zoomInStationToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            zoomInStationToolStripMenuItem.Text = "Zoom In Axis";
            // 
            // zoomOutStationToolStripMenuItem
            // 
            zoomOutStationToolStripMenuItem.Name = "zoomOutStationToolStripMenuItem";
            zoomOutStationToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            zoomOutStationToolStripMenuItem.Text = "Zoom Out Axis";
            // 
            // toolStripMenuItem24
            // 
            toolStripMenuItem24.Name = "toolStripMenuItem24";
            toolStripMenuItem24.Size = new System.Drawing.Size(194, 22);
            toolStripMenuItem24.Text = "Zoom Out Cell";
            // 
            // toolStripMenuItem9
            // 
            toolStripMenuItem9.Name = "toolStripMenuItem9";
            toolStripMenuItem9.Size = new System.Drawing.Size(191, 6);
            // 
            // viewLayerRangeToolStripMenuItem
            // 
            viewLayerRangeToolStripMenuItem.Name = "viewLayerRangeToolStripMenuItem";
            viewLayerRangeToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            viewLayerRangeToolStripMenuItem.Text = "View Layer Range";
            // 
            // layerRangeControlToolStripMenuItem
            // 
            layerRangeControlToolStripMenuItem.Name = "layerRangeControlToolStripMenuItem";
            layerRangeControlToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            layerRangeControlToolStripMenuItem.Text = "Layer Range Control";
            // 
            // toolStripMenuItem18
            // 
            toolStripMenuItem18.Name = "toolStripMenuItem18";
            toolStripMenuItem18.Size = new System.Drawing.Size(191, 6);
            // 
            // cellControlToolStripMenuItem
            // 
            cellControlToolStripMenuItem.Name = "cellControlToolStripMenuItem";
            cellControlToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            cellControlToolStripMenuItem.Text = "Cell Control";
            // 
            // previousCellToolStripMenuItem
            // 
            previousCellToolStripMenuItem.Name = "previousCellToolStripMenuItem";
            previousCellToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            previousCellToolStripMenuItem.Text = "Cell Control";
            // 
            // toolStripMenuItem11
            // 
            toolStripMenuItem11.Name = "toolStripMenuItem11";
            toolStripMenuItem11.Size = new System.Drawing.Size(128, 6);
            // 
            // nextCellToolStripMenuItem
            // 
            nextCellToolStripMenuItem.Name = "nextCellToolStripMenuItem";
            nextCellToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            nextCellToolStripMenuItem.Text = "Next Cell";
            // 
            // foramtToolStripMenuItem
            // 
            foramtToolStripMenuItem.Name = "foramtToolStripMenuItem";
            foramtToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            foramtToolStripMenuItem.Text = "Fomat";
            // 
            // layerToolStripMenuItem
            // 
            layerToolStripMenuItem.Name = "layerToolStripMenuItem";
            layerToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            layerToolStripMenuItem.Text = "Layer Contorl";
            // 
            // previousLayerToolStripMenuItem
            // 
            previousLayerToolStripMenuItem.Name = "previousLayerToolStripMenuItem";
            previousLayerToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            previousLayerToolStripMenuItem.Text = "Layer Control";
            // 
            // showGridToolStripMenuItem
            // 
            showGridToolStripMenuItem.Name = "showGridToolStripMenuItem";
            showGridToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            showGridToolStripMenuItem.Text = "Show Grid";
            // 
            // toolStripMenuItem19
            // 
            toolStripMenuItem19.Name = "toolStripMenuItem19";
            toolStripMenuItem19.Size = new System.Drawing.Size(153, 6);
            // 
            // viewControlToolStripMenuItem
            // 
            viewControlToolStripMenuItem.Name = "viewControlToolStripMenuItem";
            viewControlToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            viewControlToolStripMenuItem.Text = "View Control";
            // 
            // previousNextLayerToolStripMenuItem
            // 
            previousNextLayerToolStripMenuItem.Name = "previousNextLayerToolStripMenuItem";
            previousNextLayerToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            previousNextLayerToolStripMenuItem.Text = "Next Layer";
            // 
            // toolStripMenuItem20
            // 
            toolStripMenuItem20.Name = "toolStripMenuItem20";
            toolStripMenuItem20.Size = new System.Drawing.Size(153, 6);
            // 
            // showGridToolStripMenuItem2
            // 
            showGridToolStripMenuItem2.Name = "showGridToolStripMenuItem2";
            showGridToolStripMenuItem2.Size = new System.Drawing.Size(156, 22);
            showGridToolStripMenuItem2.Text = "Show Grid";
            // 
            // toolStripMenuItem21
            // 
            toolStripMenuItem21.Name = "toolStripMenuItem21";
            toolStripMenuItem21.Size = new System.Drawing.Size(153, 6);
            // 
            // applyStyleToolStripMenuItem
            // 
            applyStyleToolStripMenuItem.Name = "applyStyleToolStripMenuItem";
            applyStyleToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            applyStyleToolStripMenuItem.Text = "Apply Style...";
            // 
            // frmPlotEEChart
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(983, 420);
            Controls.Add(ToolStripMenu);
            Controls.Add(ContainerToolStripPanel);
            Controls.Add(MenuToolStrip);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MainMenuStrip = MenuToolStrip;
            Name = "frmPlotEEChart";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Plot Time Series";
            Activated += new System.EventHandler(this.frm_PlotTimeSeries_Activated);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPlotEEChart_FormClosed);
            Load += new System.EventHandler(this.frm_PlotTimeSeries_Load);
            Shown += new System.EventHandler(this.frm_PlotTimeSeries_Shown);
            KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_PlotTimeSeries_KeyDown);
            MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmPlotEEChart_MouseDown);
            PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.frm_PlotTimeSeries_PreviewKeyDown);
            Resize += new System.EventHandler(this.frm_PlotTimeSeries_Resize);
            MenuToolStrip.ResumeLayout(false);
            MenuToolStrip.PerformLayout();
            ContainerToolStripPanel.ContentPanel.ResumeLayout(false);
            ContainerToolStripPanel.TopToolStripPanel.ResumeLayout(false);
            ContainerToolStripPanel.TopToolStripPanel.PerformLayout();
            ContainerToolStripPanel.ResumeLayout(false);
            ContainerToolStripPanel.PerformLayout();
            picBackGround.ResumeLayout(false);
            picBackGround.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picLegend).EndInit();
            ((System.ComponentModel.ISupportInitialize)picComment).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            MainToolStrip.ResumeLayout(false);
            MainToolStrip.PerformLayout();
            ToolStripMenu.ResumeLayout(false);
            ToolStripMenu.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
