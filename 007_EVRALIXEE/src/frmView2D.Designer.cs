using System;

using System.Windows.Forms;

namespace EVRALIX.EE

{

    public partial class frmView2D : Form

    {

        private void InitializeComponent()
        {
            this.zkN4avOYXEV = new System.ComponentModel.Container();
            EVRALIX.Bounds bounds1 = new EVRALIX.Bounds();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmView2D));
            this.eAO4a8Uyl3F = new System.Windows.Forms.ToolStripContainer();
            this.bBx4agWBsbk = new System.Windows.Forms.Label();
            this.O034aX1qbc2 = new System.Windows.Forms.Panel();
            this.gsB4aCRCqaI = new System.Windows.Forms.RadioButton();
            this.ht84auOZ1aD = new System.Windows.Forms.RadioButton();
            this.e6Q4aUwlAil = new System.Windows.Forms.RadioButton();
            this.T8T4al3w51v = new System.Windows.Forms.RadioButton();
            this.LxM4aTf8w24 = new System.Windows.Forms.RadioButton();
            this.F4l4aJsXRlB = new System.Windows.Forms.TextBox();
            this.x9I4ahX7D6v = new System.Windows.Forms.Label();
            this.Cs84a9TS1Gf = new EVRALIX.ObjectProperties();
            this.C234axp4psF = new EVRALIX.SelectedCells();
            this.b3p4akLFMZX = new EVRALIX.LayerControl();
            this.kG94a6XTw39 = new OpenTK.GLControl();
            this.SLZ4ajleMRI = new EVRALIX.TimeControl();
            this.UXg4aGS5own = new System.Windows.Forms.ToolStripLabel();
            this.oqy4aOsOCbm = new System.Windows.Forms.ToolStripTextBox();
            this.AP64aNoJm8n = new System.Windows.Forms.StatusStrip();
            this.ET94aeO4aqL = new System.Windows.Forms.ToolStripStatusLabel();
            this.hGX4a2OwQRH = new System.Windows.Forms.ToolStripStatusLabel();
            this.hps4aSN0dDF = new System.Windows.Forms.ToolStripStatusLabel();
            this.Ets4aPx4iVe = new System.Windows.Forms.ToolStripProgressBar();
            this.iKR4aB8BJNq = new System.Windows.Forms.ToolStripStatusLabel();
            this.eAO4a8Uyl3F.ContentPanel.SuspendLayout();
            this.eAO4a8Uyl3F.TopToolStripPanel.SuspendLayout();
            this.eAO4a8Uyl3F.SuspendLayout();
            this.O034aX1qbc2.SuspendLayout();
            this.AP64aNoJm8n.SuspendLayout();
            this.SuspendLayout();
            // 
            // eAO4a8Uyl3F
            // 
            // 
            // eAO4a8Uyl3F.ContentPanel
            // 
            this.eAO4a8Uyl3F.ContentPanel.Controls.Add(this.bBx4agWBsbk);
            this.eAO4a8Uyl3F.ContentPanel.Controls.Add(this.O034aX1qbc2);
            this.eAO4a8Uyl3F.ContentPanel.Controls.Add(this.Cs84a9TS1Gf);
            this.eAO4a8Uyl3F.ContentPanel.Controls.Add(this.C234axp4psF);
            this.eAO4a8Uyl3F.ContentPanel.Controls.Add(this.b3p4akLFMZX);
            this.eAO4a8Uyl3F.ContentPanel.Controls.Add(this.kG94a6XTw39);
            this.eAO4a8Uyl3F.ContentPanel.Size = new System.Drawing.Size(931, 307);
            this.eAO4a8Uyl3F.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eAO4a8Uyl3F.Location = new System.Drawing.Point(0, 0);
            this.eAO4a8Uyl3F.Name = "eAO4a8Uyl3F";
            this.eAO4a8Uyl3F.Size = new System.Drawing.Size(931, 335);
            this.eAO4a8Uyl3F.TabIndex = 1;
            this.eAO4a8Uyl3F.Text = "toolStripContainer1";
            // 
            // eAO4a8Uyl3F.TopToolStripPanel
            // 
            this.eAO4a8Uyl3F.TopToolStripPanel.Controls.Add(this.SLZ4ajleMRI);
            // 
            // bBx4agWBsbk
            // 
            this.bBx4agWBsbk.AutoSize = true;
            this.bBx4agWBsbk.BackColor = System.Drawing.Color.Yellow;
            this.bBx4agWBsbk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bBx4agWBsbk.Location = new System.Drawing.Point(812, 131);
            this.bBx4agWBsbk.Name = "bBx4agWBsbk";
            this.bBx4agWBsbk.Size = new System.Drawing.Size(52, 13);
            this.bBx4agWBsbk.TabIndex = 10;
            this.bBx4agWBsbk.Text = "Settings";
            this.bBx4agWBsbk.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MY54yIPGYVD);
            this.bBx4agWBsbk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.jEK4y8jQPBE);
            this.bBx4agWBsbk.MouseMove += new System.Windows.Forms.MouseEventHandler(this.KMl4yNjpAnI);
            this.bBx4agWBsbk.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IBl4y6xWfhb);
            // 
            // O034aX1qbc2
            // 
            this.O034aX1qbc2.Controls.Add(this.gsB4aCRCqaI);
            this.O034aX1qbc2.Controls.Add(this.ht84auOZ1aD);
            this.O034aX1qbc2.Controls.Add(this.e6Q4aUwlAil);
            this.O034aX1qbc2.Controls.Add(this.T8T4al3w51v);
            this.O034aX1qbc2.Controls.Add(this.LxM4aTf8w24);
            this.O034aX1qbc2.Controls.Add(this.F4l4aJsXRlB);
            this.O034aX1qbc2.Controls.Add(this.x9I4ahX7D6v);
            this.O034aX1qbc2.Location = new System.Drawing.Point(388, 454);
            this.O034aX1qbc2.Name = "O034aX1qbc2";
            this.O034aX1qbc2.Size = new System.Drawing.Size(182, 52);
            this.O034aX1qbc2.TabIndex = 11;
            this.O034aX1qbc2.Visible = false;
            this.O034aX1qbc2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ar74yi5arup);
            this.O034aX1qbc2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.qOg4yWRRC5t);
            this.O034aX1qbc2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.aff4yr3nZDr);
            // 
            // gsB4aCRCqaI
            // 
            this.gsB4aCRCqaI.AutoSize = true;
            this.gsB4aCRCqaI.Location = new System.Drawing.Point(148, 32);
            this.gsB4aCRCqaI.Name = "gsB4aCRCqaI";
            this.gsB4aCRCqaI.Size = new System.Drawing.Size(30, 17);
            this.gsB4aCRCqaI.TabIndex = 6;
            this.gsB4aCRCqaI.TabStop = true;
            this.gsB4aCRCqaI.Text = "3D";
            this.gsB4aCRCqaI.UseVisualStyleBackColor = true;
            // 
            // ht84auOZ1aD
            // 
            this.ht84auOZ1aD.AutoSize = true;
            this.ht84auOZ1aD.Location = new System.Drawing.Point(114, 32);
            this.ht84auOZ1aD.Name = "ht84auOZ1aD";
            this.ht84auOZ1aD.Size = new System.Drawing.Size(29, 17);
            this.ht84auOZ1aD.TabIndex = 5;
            this.ht84auOZ1aD.TabStop = true;
            this.ht84auOZ1aD.Text = "ZC";
            this.ht84auOZ1aD.UseVisualStyleBackColor = true;
            // 
            // e6Q4aUwlAil
            // 
            this.e6Q4aUwlAil.AutoSize = true;
            this.e6Q4aUwlAil.Location = new System.Drawing.Point(80, 32);
            this.e6Q4aUwlAil.Name = "e6Q4aUwlAil";
            this.e6Q4aUwlAil.Size = new System.Drawing.Size(28, 17);
            this.e6Q4aUwlAil.TabIndex = 4;
            this.e6Q4aUwlAil.TabStop = true;
            this.e6Q4aUwlAil.Text = "ZI";
            this.e6Q4aUwlAil.UseVisualStyleBackColor = true;
            // 
            // T8T4al3w51v
            // 
            this.T8T4al3w51v.AutoSize = true;
            this.T8T4al3w51v.Location = new System.Drawing.Point(43, 32);
            this.T8T4al3w51v.Name = "T8T4al3w51v";
            this.T8T4al3w51v.Size = new System.Drawing.Size(31, 17);
            this.T8T4al3w51v.TabIndex = 3;
            this.T8T4al3w51v.TabStop = true;
            this.T8T4al3w51v.Text = "XY";
            this.T8T4al3w51v.UseVisualStyleBackColor = true;
            // 
            // LxM4aTf8w24
            // 
            this.LxM4aTf8w24.AutoSize = true;
            this.LxM4aTf8w24.Checked = true;
            this.LxM4aTf8w24.Location = new System.Drawing.Point(6, 32);
            this.LxM4aTf8w24.Name = "LxM4aTf8w24";
            this.LxM4aTf8w24.Size = new System.Drawing.Size(31, 17);
            this.LxM4aTf8w24.TabIndex = 2;
            this.LxM4aTf8w24.TabStop = true;
            this.LxM4aTf8w24.Text = "XZ";
            this.LxM4aTf8w24.UseVisualStyleBackColor = true;
            // 
            // F4l4aJsXRlB
            // 
            this.F4l4aJsXRlB.Location = new System.Drawing.Point(70, 7);
            this.F4l4aJsXRlB.Name = "F4l4aJsXRlB";
            this.F4l4aJsXRlB.Size = new System.Drawing.Size(100, 20);
            this.F4l4aJsXRlB.TabIndex = 1;
            // 
            // x9I4ahX7D6v
            // 
            this.x9I4ahX7D6v.AutoSize = true;
            this.x9I4ahX7D6v.Location = new System.Drawing.Point(3, 10);
            this.x9I4ahX7D6v.Name = "x9I4ahX7D6v";
            this.x9I4ahX7D6v.Size = new System.Drawing.Size(64, 13);
            this.x9I4ahX7D6v.TabIndex = 0;
            this.x9I4ahX7D6v.Text = "Scene title:";
            // 
            // Cs84a9TS1Gf
            // 
            this.Cs84a9TS1Gf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cs84a9TS1Gf.ChangeMode = EVRALIX.ChangeSourceMode.Immediate;
            this.Cs84a9TS1Gf.Location = new System.Drawing.Point(13, 74);
            this.Cs84a9TS1Gf.Margin = new System.Windows.Forms.Padding(4);
            this.Cs84a9TS1Gf.Name = "Cs84a9TS1Gf";
            this.Cs84a9TS1Gf.Resizable = true;
            this.Cs84a9TS1Gf.Size = new System.Drawing.Size(231, 293);
            this.Cs84a9TS1Gf.Source = null;
            this.Cs84a9TS1Gf.TabIndex = 9;
            this.Cs84a9TS1Gf.Visible = false;
            this.Cs84a9TS1Gf.KeyDown += new System.EventHandler<System.Windows.Forms.KeyEventArgs>(this.khv4yMf8xNP);
            this.Cs84a9TS1Gf.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.D1M4yfnhJeo);
            this.Cs84a9TS1Gf.MouseClick += new System.Windows.Forms.MouseEventHandler(this.exX4yo3N0Re);
            // 
            // C234axp4psF
            // 
            this.C234axp4psF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.C234axp4psF.Button = null;
            this.C234axp4psF.ChangeMode = EVRALIX.ChangeSourceMode.Immediate;
            this.C234axp4psF.Location = new System.Drawing.Point(264, 74);
            this.C234axp4psF.Margin = new System.Windows.Forms.Padding(4);
            this.C234axp4psF.Name = "C234axp4psF";
            this.C234axp4psF.Resizable = true;
            this.C234axp4psF.Size = new System.Drawing.Size(222, 209);
            this.C234axp4psF.Source = null;
            this.C234axp4psF.TabIndex = 12;
            this.C234axp4psF.Visible = false;
            // 
            // b3p4akLFMZX
            // 
            this.b3p4akLFMZX.Bounds = bounds1;
            this.b3p4akLFMZX.Caption = "caption";
            this.b3p4akLFMZX.Control = null;
            this.b3p4akLFMZX.EditingLayer = null;
            this.b3p4akLFMZX.LayerIndex = -1;
            this.b3p4akLFMZX.Layers = null;
            this.b3p4akLFMZX.Location = new System.Drawing.Point(502, 74);
            this.b3p4akLFMZX.Margin = new System.Windows.Forms.Padding(4);
            this.b3p4akLFMZX.Name = "b3p4akLFMZX";
            this.b3p4akLFMZX.SelectedLayer = null;
            this.b3p4akLFMZX.SingleView = false;
            this.b3p4akLFMZX.Size = new System.Drawing.Size(193, 203);
            this.b3p4akLFMZX.TabIndex = 6;
            // 
            // kG94a6XTw39
            // 
            this.kG94a6XTw39.AllowDrop = true;
            this.kG94a6XTw39.BackColor = System.Drawing.Color.White;
            this.kG94a6XTw39.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kG94a6XTw39.Location = new System.Drawing.Point(0, 0);
            this.kG94a6XTw39.Margin = new System.Windows.Forms.Padding(4);
            this.kG94a6XTw39.Name = "kG94a6XTw39";
            this.kG94a6XTw39.Size = new System.Drawing.Size(931, 307);
            this.kG94a6XTw39.TabIndex = 0;
            this.kG94a6XTw39.VSync = false;
            this.kG94a6XTw39.Load += new System.EventHandler(this.Dtg4K6dypOP);
            this.kG94a6XTw39.DragDrop += new System.Windows.Forms.DragEventHandler(this.LfI4yFo1bCX);
            this.kG94a6XTw39.DragEnter += new System.Windows.Forms.DragEventHandler(this.leE4yzSnKV1);
            this.kG94a6XTw39.DragOver += new System.Windows.Forms.DragEventHandler(this.K064amveI2F);
            this.kG94a6XTw39.Paint += new System.Windows.Forms.PaintEventHandler(this.VJe4KkJ06AQ);
            this.kG94a6XTw39.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aGU4KCKZkY8);
            this.kG94a6XTw39.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Omw4KgCQt3M);
            this.kG94a6XTw39.MouseEnter += new System.EventHandler(this.GTZ4K2D2uHu);
            this.kG94a6XTw39.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HsR4KXICuXn);
            this.kG94a6XTw39.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PPq4KJlBDko);
            this.kG94a6XTw39.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Hvf4KUhBsSB);
            this.kG94a6XTw39.Resize += new System.EventHandler(this.nwK4KeZ2W1f);
            // 
            // SLZ4ajleMRI
            // 
            this.SLZ4ajleMRI.BaseDate = new System.DateTime(0L);
            this.SLZ4ajleMRI.Dock = System.Windows.Forms.DockStyle.None;
            this.SLZ4ajleMRI.FileName = "";
            this.SLZ4ajleMRI.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.SLZ4ajleMRI.Index = 0;
            this.SLZ4ajleMRI.Label = "";
            this.SLZ4ajleMRI.Location = new System.Drawing.Point(3, 0);
            this.SLZ4ajleMRI.Margin = new System.Windows.Forms.Padding(3);
            this.SLZ4ajleMRI.Movable = false;
            this.SLZ4ajleMRI.Name = "SLZ4ajleMRI";
            this.SLZ4ajleMRI.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.SLZ4ajleMRI.Play = false;
            this.SLZ4ajleMRI.ShowGlobal = true;
            this.SLZ4ajleMRI.ShowReLoad = false;
            this.SLZ4ajleMRI.ShowSaveFile = false;
            this.SLZ4ajleMRI.Size = new System.Drawing.Size(513, 28);
            this.SLZ4ajleMRI.TabIndex = 13;
            this.SLZ4ajleMRI.Times = null;
            this.SLZ4ajleMRI.ToFile = false;
            this.SLZ4ajleMRI.UseGlobal = true;
            // 
            // UXg4aGS5own
            // 
            this.UXg4aGS5own.Name = "UXg4aGS5own";
            this.UXg4aGS5own.Size = new System.Drawing.Size(45, 24);
            this.UXg4aGS5own.Text = "Search:";
            // 
            // oqy4aOsOCbm
            // 
            this.oqy4aOsOCbm.Font = new System.Drawing.Font("Courier New", 9F);
            this.oqy4aOsOCbm.Name = "oqy4aOsOCbm";
            this.oqy4aOsOCbm.Size = new System.Drawing.Size(100, 27);
            // 
            // AP64aNoJm8n
            // 
            this.AP64aNoJm8n.AutoSize = false;
            this.AP64aNoJm8n.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.AP64aNoJm8n.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ET94aeO4aqL,
            this.hGX4a2OwQRH,
            this.hps4aSN0dDF,
            this.Ets4aPx4iVe,
            this.iKR4aB8BJNq});
            this.AP64aNoJm8n.Location = new System.Drawing.Point(0, 312);
            this.AP64aNoJm8n.Name = "AP64aNoJm8n";
            this.AP64aNoJm8n.Size = new System.Drawing.Size(931, 23);
            this.AP64aNoJm8n.TabIndex = 2;
            this.AP64aNoJm8n.Text = "statusStrip1";
            // 
            // ET94aeO4aqL
            // 
            this.ET94aeO4aqL.Name = "ET94aeO4aqL";
            this.ET94aeO4aqL.Size = new System.Drawing.Size(0, 18);
            // 
            // hGX4a2OwQRH
            // 
            this.hGX4a2OwQRH.Name = "hGX4a2OwQRH";
            this.hGX4a2OwQRH.Size = new System.Drawing.Size(0, 18);
            // 
            // hps4aSN0dDF
            // 
            this.hps4aSN0dDF.Name = "hps4aSN0dDF";
            this.hps4aSN0dDF.Size = new System.Drawing.Size(736, 18);
            this.hps4aSN0dDF.Spring = true;
            // 
            // Ets4aPx4iVe
            // 
            this.Ets4aPx4iVe.Name = "Ets4aPx4iVe";
            this.Ets4aPx4iVe.Size = new System.Drawing.Size(180, 17);
            this.Ets4aPx4iVe.Visible = false;
            // 
            // iKR4aB8BJNq
            // 
            this.iKR4aB8BJNq.AutoSize = false;
            this.iKR4aB8BJNq.Name = "iKR4aB8BJNq";
            this.iKR4aB8BJNq.Size = new System.Drawing.Size(180, 18);
            // 
            // frmView2D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 335);
            this.Controls.Add(this.AP64aNoJm8n);
            this.Controls.Add(this.eAO4a8Uyl3F);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmView2D";
            this.Tag = "view2d";
            this.Text = "Scene";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.jbS4KvKPZgO);
            this.Activated += new System.EventHandler(this.MsZ4aAQGEwN);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mXC4KNHCFIT);
            this.Load += new System.EventHandler(this.qpI4KQgV6Xx);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.KNQ4K84pXwZ);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UsS4KLOEBad);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Qan4KHDfyiu);
            this.Resize += new System.EventHandler(this.CrY4Kc9QhGs);
            this.eAO4a8Uyl3F.ContentPanel.ResumeLayout(false);
            this.eAO4a8Uyl3F.ContentPanel.PerformLayout();
            this.eAO4a8Uyl3F.TopToolStripPanel.ResumeLayout(false);
            this.eAO4a8Uyl3F.TopToolStripPanel.PerformLayout();
            this.eAO4a8Uyl3F.ResumeLayout(false);
            this.eAO4a8Uyl3F.PerformLayout();
            this.O034aX1qbc2.ResumeLayout(false);
            this.O034aX1qbc2.PerformLayout();
            this.AP64aNoJm8n.ResumeLayout(false);
            this.AP64aNoJm8n.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
