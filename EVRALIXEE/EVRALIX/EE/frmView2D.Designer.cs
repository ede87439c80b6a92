using System;

using System.Windows.Forms;

namespace EVRALIX.EE

{

    public partial class frmView2D : Form

    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            EVRALIX.Bounds bounds1 = new EVRALIX.Bounds();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmView2D));
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlInput = new System.Windows.Forms.Panel();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.lblInput = new System.Windows.Forms.Label();
            this.objectProperties = new EVRALIX.ObjectProperties();
            this.selectedCells = new EVRALIX.SelectedCells();
            this.layerControl = new EVRALIX.LayerControl();
            this.glControl = new OpenTK.GLControl();
            this.timeControl = new EVRALIX.TimeControl();
            this.toolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.statusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.pnlInput.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer
            // 
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.Controls.Add(this.lblInfo);
            this.toolStripContainer.ContentPanel.Controls.Add(this.pnlInput);
            this.toolStripContainer.ContentPanel.Controls.Add(this.objectProperties);
            this.toolStripContainer.ContentPanel.Controls.Add(this.selectedCells);
            this.toolStripContainer.ContentPanel.Controls.Add(this.layerControl);
            this.toolStripContainer.ContentPanel.Controls.Add(this.glControl);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(931, 307);
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(931, 335);
            this.toolStripContainer.TabIndex = 1;
            this.toolStripContainer.Text = "toolStripContainer1";
            // 
            // toolStripContainer.TopToolStripPanel
            // 
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.timeControl);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.Yellow;
            this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblInfo.Location = new System.Drawing.Point(812, 131);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(52, 13);
            this.lblInfo.TabIndex = 10;
            this.lblInfo.Text = "Settings";
            this.lblInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ViewSettings_MouseClick);
            this.lblInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CellInfo_MouseDown);
            this.lblInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CellInfo_MouseMove);
            this.lblInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CellInfo_MouseUp);
            // 
            // pnlInput
            // 
            this.pnlInput.Controls.Add(this.radioButton5);
            this.pnlInput.Controls.Add(this.radioButton4);
            this.pnlInput.Controls.Add(this.radioButton3);
            this.pnlInput.Controls.Add(this.radioButton2);
            this.pnlInput.Controls.Add(this.radioButton1);
            this.pnlInput.Controls.Add(this.txtInput);
            this.pnlInput.Controls.Add(this.lblInput);
            this.pnlInput.Location = new System.Drawing.Point(388, 454);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(182, 52);
            this.pnlInput.TabIndex = 11;
            this.pnlInput.Visible = false;
            this.pnlInput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanelCopy_MouseDown);
            this.pnlInput.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PanelCopy_MouseMove);
            this.pnlInput.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PanelCopy_MouseUp);
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(148, 32);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(30, 17);
            this.radioButton5.TabIndex = 6;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "3D";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(114, 32);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(29, 17);
            this.radioButton4.TabIndex = 5;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "ZC";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(80, 32);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(28, 17);
            this.radioButton3.TabIndex = 4;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "ZI";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(43, 32);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(31, 17);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "XY";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 32);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(31, 17);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "XZ";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(70, 7);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(100, 20);
            this.txtInput.TabIndex = 1;
            // 
            // lblInput
            // 
            this.lblInput.AutoSize = true;
            this.lblInput.Location = new System.Drawing.Point(3, 10);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(64, 13);
            this.lblInput.TabIndex = 0;
            this.lblInput.Text = "Scene title:";
            // 
            // objectProperties
            // 
            this.objectProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.objectProperties.ChangeMode = 0;
            this.objectProperties.Location = new System.Drawing.Point(13, 74);
            this.objectProperties.Margin = new System.Windows.Forms.Padding(4);
            this.objectProperties.Name = "objectProperties";
            this.objectProperties.Resizable = true;
            this.objectProperties.Size = new System.Drawing.Size(231, 293);
            this.objectProperties.Source = null;
            this.objectProperties.TabIndex = 9;
            this.objectProperties.Visible = false;
            this.objectProperties.MouseClick += new System.Windows.Forms.MouseEventHandler(this.frmview2D_MouseUp);
            // 
            // selectedCells
            // 
            this.selectedCells.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.selectedCells.Button = null;
            this.selectedCells.ChangeMode = 0;
            this.selectedCells.Location = new System.Drawing.Point(264, 74);
            this.selectedCells.Margin = new System.Windows.Forms.Padding(4);
            this.selectedCells.Name = "selectedCells";
            this.selectedCells.Resizable = true;
            this.selectedCells.Size = new System.Drawing.Size(222, 209);
            this.selectedCells.Source = null;
            this.selectedCells.TabIndex = 12;
            this.selectedCells.Visible = false;
            // 
            // layerControl
            // 
            this.layerControl.Bounds = bounds1;
            this.layerControl.Caption = "caption";
            this.layerControl.Control = null;
            this.layerControl.EditingLayer = null;
            this.layerControl.LayerIndex = -1;
            this.layerControl.Layers = null;
            this.layerControl.Location = new System.Drawing.Point(502, 74);
            this.layerControl.Margin = new System.Windows.Forms.Padding(4);
            this.layerControl.Name = "layerControl";
            this.layerControl.SelectedLayer = null;
            this.layerControl.SingleView = false;
            this.layerControl.Size = new System.Drawing.Size(193, 203);
            this.layerControl.TabIndex = 6;
            // 
            // glControl
            // 
            this.glControl.AllowDrop = true;
            this.glControl.BackColor = System.Drawing.Color.White;
            this.glControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl.Location = new System.Drawing.Point(0, 0);
            this.glControl.Margin = new System.Windows.Forms.Padding(4);
            this.glControl.Name = "glControl";
            this.glControl.Size = new System.Drawing.Size(931, 307);
            this.glControl.TabIndex = 0;
            this.glControl.VSync = false;
            this.glControl.Load += new System.EventHandler(this.glControl_Load);
            this.glControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmView2D_DragDrop);
            this.glControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmView2D_DragEnter);
            this.glControl.DragOver += new System.Windows.Forms.DragEventHandler(this.frmView2D_DragOver);
            this.glControl.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl_Paint);
            this.glControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.glControl_MouseDown);
            this.glControl.MouseEnter += new System.EventHandler(this.glControl_MouseEnter);
            this.glControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.glControl_MouseMove);
            this.glControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.glControl_MouseUp);
            this.glControl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.frmView2D_PreviewKeyDown);
            this.glControl.Resize += new System.EventHandler(this.glControl_Resize);
            // 
            // timeControl
            // 
            this.timeControl.BaseDate = new System.DateTime(0L);
            this.timeControl.Dock = System.Windows.Forms.DockStyle.None;
            this.timeControl.FileName = "";
            this.timeControl.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.timeControl.Index = 0;
            this.timeControl.Label = "";
            this.timeControl.Location = new System.Drawing.Point(3, 0);
            this.timeControl.Margin = new System.Windows.Forms.Padding(3);
            this.timeControl.Movable = false;
            this.timeControl.Name = "timeControl";
            this.timeControl.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.timeControl.Play = false;
            this.timeControl.ShowGlobal = true;
            this.timeControl.ShowReLoad = false;
            this.timeControl.ShowSaveFile = false;
            this.timeControl.Size = new System.Drawing.Size(513, 28);
            this.timeControl.TabIndex = 13;
            this.timeControl.Times = null;
            this.timeControl.ToFile = false;
            this.timeControl.UseGlobal = true;
            // 
            // toolStripLabel
            // 
            this.toolStripLabel.Name = "toolStripLabel";
            this.toolStripLabel.Size = new System.Drawing.Size(45, 24);
            this.toolStripLabel.Text = "Search:";
            // 
            // toolStripTextBox
            // 
            this.toolStripTextBox.Font = new System.Drawing.Font("Courier New", 9F);
            this.toolStripTextBox.Name = "toolStripTextBox";
            this.toolStripTextBox.Size = new System.Drawing.Size(100, 27);
            // 
            // statusStrip
            // 
            this.statusStrip.AutoSize = false;
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.statusLabel2,
            this.statusLabel3,
            this.progressBar,
            this.statusLabel4});
            this.statusStrip.Location = new System.Drawing.Point(0, 312);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(931, 23);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 18);
            // 
            // statusLabel2
            // 
            this.statusLabel2.Name = "statusLabel2";
            this.statusLabel2.Size = new System.Drawing.Size(0, 18);
            // 
            // statusLabel3
            // 
            this.statusLabel3.Name = "statusLabel3";
            this.statusLabel3.Size = new System.Drawing.Size(736, 18);
            this.statusLabel3.Spring = true;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(180, 17);
            this.progressBar.Visible = false;
            // 
            // statusLabel4
            // 
            this.statusLabel4.AutoSize = false;
            this.statusLabel4.Name = "statusLabel4";
            this.statusLabel4.Size = new System.Drawing.Size(180, 18);
            // 
            // frmView2D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 335);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStripContainer);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmView2D";
            this.Tag = "view2d";
            this.Text = "Scene";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmView2D_HelpButtonClicked);
            this.Activated += new System.EventHandler(this.frmView2D_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmView2D_FormClosing);
            this.Load += new System.EventHandler(this.frmView2D_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmView2D_HelpRequested);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmView2D_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmView2D_KeyDown);
            this.Resize += new System.EventHandler(this.frmView2D_Resize);
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.ContentPanel.PerformLayout();
            this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
