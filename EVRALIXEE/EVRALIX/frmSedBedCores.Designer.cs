namespace EVRALIX
{
    partial class frmSedBedCores
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpCore = new System.Windows.Forms.GroupBox();
            this.txtZ = new System.Windows.Forms.TextBox();
            this.lblZ = new System.Windows.Forms.Label();
            this.txtY = new System.Windows.Forms.TextBox();
            this.lblY = new System.Windows.Forms.Label();
            this.txtX = new System.Windows.Forms.TextBox();
            this.lblX = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.grpLayer = new System.Windows.Forms.GroupBox();
            this.txtSpecGrav = new System.Windows.Forms.TextBox();
            this.lblSpecGrav = new System.Windows.Forms.Label();
            this.txtPorosity = new System.Windows.Forms.TextBox();
            this.lblPorosity = new System.Windows.Forms.Label();
            this.txtThickness = new System.Windows.Forms.TextBox();
            this.lblThickness = new System.Windows.Forms.Label();
            this.grpDistribution = new System.Windows.Forms.GroupBox();
            this.dgrd = new System.Windows.Forms.DataGridView();
            this.colDiameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPassing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpGraph = new System.Windows.Forms.GroupBox();
            this.pnlGraph = new System.Windows.Forms.Panel();
            this.lblLayers = new System.Windows.Forms.Label();
            this.lbxLayers = new System.Windows.Forms.ListBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonNewLayer = new System.Windows.Forms.Button();
            this.buttonDeleteLayer = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.lblD50 = new System.Windows.Forms.Label();
            this.colExtraFirst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExtraSecond = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpCore.SuspendLayout();
            this.grpLayer.SuspendLayout();
            this.grpDistribution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrd)).BeginInit();
            this.grpGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCore
            // 
            this.grpCore.Controls.Add(this.txtZ);
            this.grpCore.Controls.Add(this.lblZ);
            this.grpCore.Controls.Add(this.txtY);
            this.grpCore.Controls.Add(this.lblY);
            this.grpCore.Controls.Add(this.txtX);
            this.grpCore.Controls.Add(this.lblX);
            this.grpCore.Controls.Add(this.txtName);
            this.grpCore.Controls.Add(this.lblName);
            this.grpCore.Location = new System.Drawing.Point(12, 12);
            this.grpCore.Name = "grpCore";
            this.grpCore.Size = new System.Drawing.Size(190, 127);
            this.grpCore.TabIndex = 0;
            this.grpCore.TabStop = false;
            // 
            // txtZ
            // 
            this.txtZ.Location = new System.Drawing.Point(84, 97);
            this.txtZ.Name = "txtZ";
            this.txtZ.Size = new System.Drawing.Size(100, 20);
            this.txtZ.TabIndex = 3;
            // 
            // lblZ
            // 
            this.lblZ.Location = new System.Drawing.Point(18, 97);
            this.lblZ.Name = "lblZ";
            this.lblZ.Size = new System.Drawing.Size(62, 20);
            this.lblZ.TabIndex = 0;
            this.lblZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtY
            // 
            this.txtY.Location = new System.Drawing.Point(84, 71);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(100, 20);
            this.txtY.TabIndex = 2;
            // 
            // lblY
            // 
            this.lblY.Location = new System.Drawing.Point(18, 71);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(62, 20);
            this.lblY.TabIndex = 0;
            this.lblY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtX
            // 
            this.txtX.Location = new System.Drawing.Point(84, 45);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(100, 20);
            this.txtX.TabIndex = 1;
            // 
            // lblX
            // 
            this.lblX.Location = new System.Drawing.Point(18, 45);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(62, 20);
            this.lblX.TabIndex = 0;
            this.lblX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(84, 19);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(100, 20);
            this.txtName.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(6, 19);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(74, 20);
            this.lblName.TabIndex = 0;
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpLayer
            // 
            this.grpLayer.Controls.Add(this.txtSpecGrav);
            this.grpLayer.Controls.Add(this.lblSpecGrav);
            this.grpLayer.Controls.Add(this.txtPorosity);
            this.grpLayer.Controls.Add(this.lblPorosity);
            this.grpLayer.Controls.Add(this.txtThickness);
            this.grpLayer.Controls.Add(this.lblThickness);
            this.grpLayer.Location = new System.Drawing.Point(317, 13);
            this.grpLayer.Name = "grpLayer";
            this.grpLayer.Size = new System.Drawing.Size(210, 100);
            this.grpLayer.TabIndex = 4;
            this.grpLayer.TabStop = false;
            // 
            // txtSpecGrav
            // 
            this.txtSpecGrav.Location = new System.Drawing.Point(124, 71);
            this.txtSpecGrav.Name = "txtSpecGrav";
            this.txtSpecGrav.Size = new System.Drawing.Size(76, 20);
            this.txtSpecGrav.TabIndex = 2;
            // 
            // lblSpecGrav
            // 
            this.lblSpecGrav.Location = new System.Drawing.Point(6, 71);
            this.lblSpecGrav.Name = "lblSpecGrav";
            this.lblSpecGrav.Size = new System.Drawing.Size(115, 20);
            this.lblSpecGrav.TabIndex = 0;
            this.lblSpecGrav.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPorosity
            // 
            this.txtPorosity.Location = new System.Drawing.Point(124, 45);
            this.txtPorosity.Name = "txtPorosity";
            this.txtPorosity.Size = new System.Drawing.Size(76, 20);
            this.txtPorosity.TabIndex = 1;
            // 
            // lblPorosity
            // 
            this.lblPorosity.Location = new System.Drawing.Point(6, 45);
            this.lblPorosity.Name = "lblPorosity";
            this.lblPorosity.Size = new System.Drawing.Size(115, 20);
            this.lblPorosity.TabIndex = 0;
            this.lblPorosity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtThickness
            // 
            this.txtThickness.Location = new System.Drawing.Point(124, 19);
            this.txtThickness.Name = "txtThickness";
            this.txtThickness.Size = new System.Drawing.Size(76, 20);
            this.txtThickness.TabIndex = 0;
            // 
            // lblThickness
            // 
            this.lblThickness.Location = new System.Drawing.Point(6, 19);
            this.lblThickness.Name = "lblThickness";
            this.lblThickness.Size = new System.Drawing.Size(115, 20);
            this.lblThickness.TabIndex = 0;
            this.lblThickness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpDistribution
            // 
            this.grpDistribution.Controls.Add(this.dgrd);
            this.grpDistribution.Location = new System.Drawing.Point(12, 145);
            this.grpDistribution.Name = "grpDistribution";
            this.grpDistribution.Size = new System.Drawing.Size(190, 204);
            this.grpDistribution.TabIndex = 6;
            this.grpDistribution.TabStop = false;
            // 
            // dgrd
            // 
            this.dgrd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDiameter,
            this.colPassing});
            // Set once the columns are in: Mono sizes the columns as each one is added.
            this.dgrd.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgrd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgrd.Location = new System.Drawing.Point(3, 16);
            this.dgrd.Name = "dgrd";
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrd.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgrd.Size = new System.Drawing.Size(184, 185);
            this.dgrd.TabIndex = 0;
            this.dgrd.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrd_CellEndEdit);
            this.dgrd.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.bedGrid_DataError);
            // 
            // colDiameter
            // 
            this.colDiameter.DataPropertyName = "Diameter";
            this.colDiameter.Name = "colDiameter";
            this.colDiameter.Width = 69;
            // 
            // colPassing
            // 
            this.colPassing.DataPropertyName = "Passing";
            this.colPassing.Name = "colPassing";
            this.colPassing.Width = 72;
            // 
            // grpGraph
            // 
            this.grpGraph.Controls.Add(this.pnlGraph);
            this.grpGraph.Location = new System.Drawing.Point(208, 145);
            this.grpGraph.Name = "grpGraph";
            this.grpGraph.Size = new System.Drawing.Size(319, 204);
            this.grpGraph.TabIndex = 7;
            this.grpGraph.TabStop = false;
            // 
            // pnlGraph
            // 
            this.pnlGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGraph.Location = new System.Drawing.Point(3, 16);
            this.pnlGraph.Name = "pnlGraph";
            this.pnlGraph.Size = new System.Drawing.Size(313, 185);
            this.pnlGraph.TabIndex = 0;
            this.pnlGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlGraph_Paint);
            // 
            // lblLayers
            // 
            this.lblLayers.AutoSize = true;
            this.lblLayers.Location = new System.Drawing.Point(209, 13);
            this.lblLayers.Name = "lblLayers";
            this.lblLayers.Size = new System.Drawing.Size(83, 13);
            this.lblLayers.TabIndex = 4;
            // 
            // lbxLayers
            // 
            this.lbxLayers.FormattingEnabled = true;
            this.lbxLayers.Location = new System.Drawing.Point(208, 31);
            this.lbxLayers.Name = "lbxLayers";
            this.lbxLayers.Size = new System.Drawing.Size(99, 82);
            this.lbxLayers.TabIndex = 1;
            this.lbxLayers.SelectedIndexChanged += new System.EventHandler(this.lbxLayers_SelectedIndexChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(306, 360);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 8;
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(450, 360);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonNewLayer
            // 
            this.buttonNewLayer.Location = new System.Drawing.Point(217, 116);
            this.buttonNewLayer.Name = "buttonNewLayer";
            this.buttonNewLayer.Size = new System.Drawing.Size(75, 23);
            this.buttonNewLayer.TabIndex = 2;
            this.buttonNewLayer.UseVisualStyleBackColor = true;
            this.buttonNewLayer.Click += new System.EventHandler(this.newLayerToolStripMenuItem_Click);
            // 
            // buttonDeleteLayer
            // 
            this.buttonDeleteLayer.Location = new System.Drawing.Point(332, 119);
            this.buttonDeleteLayer.Name = "buttonDeleteLayer";
            this.buttonDeleteLayer.Size = new System.Drawing.Size(75, 23);
            this.buttonDeleteLayer.TabIndex = 3;
            this.buttonDeleteLayer.UseVisualStyleBackColor = true;
            this.buttonDeleteLayer.Click += new System.EventHandler(this.deleteLayerToolStripMenuItem_Click);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(449, 119);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdate.TabIndex = 5;
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // lblD50
            // 
            this.lblD50.AutoSize = true;
            this.lblD50.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblD50.Location = new System.Drawing.Point(38, 360);
            this.lblD50.Name = "lblD50";
            this.lblD50.Size = new System.Drawing.Size(117, 16);
            this.lblD50.TabIndex = 0;
            // 
            // colExtraFirst
            // 
            this.colExtraFirst.Name = "colExtraFirst";
            this.colExtraFirst.Width = 60;
            // 
            // colExtraSecond
            // 
            this.colExtraSecond.Name = "colExtraSecond";
            this.colExtraSecond.Width = 50;
            // 
            // frmSedBedCores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 398);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonDeleteLayer);
            this.Controls.Add(this.buttonNewLayer);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.lbxLayers);
            this.Controls.Add(this.lblLayers);
            this.Controls.Add(this.lblD50);
            this.Controls.Add(this.grpGraph);
            this.Controls.Add(this.grpDistribution);
            this.Controls.Add(this.grpLayer);
            this.Controls.Add(this.grpCore);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSedBedCores";
            this.grpCore.ResumeLayout(false);
            this.grpCore.PerformLayout();
            this.grpLayer.ResumeLayout(false);
            this.grpLayer.PerformLayout();
            this.grpDistribution.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrd)).EndInit();
            this.grpGraph.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox grpCore;
        private System.Windows.Forms.TextBox txtZ;
        private System.Windows.Forms.Label lblZ;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.GroupBox grpLayer;
        private System.Windows.Forms.TextBox txtSpecGrav;
        private System.Windows.Forms.Label lblSpecGrav;
        private System.Windows.Forms.TextBox txtPorosity;
        private System.Windows.Forms.Label lblPorosity;
        private System.Windows.Forms.TextBox txtThickness;
        private System.Windows.Forms.Label lblThickness;
        private System.Windows.Forms.GroupBox grpDistribution;
        private System.Windows.Forms.DataGridView dgrd;
        private System.Windows.Forms.GroupBox grpGraph;
        private System.Windows.Forms.Panel pnlGraph;
        private System.Windows.Forms.Label lblLayers;
        private System.Windows.Forms.ListBox lbxLayers;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonNewLayer;
        private System.Windows.Forms.Button buttonDeleteLayer;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExtraFirst;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExtraSecond;
        private System.Windows.Forms.Label lblD50;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPassing;
    }
}
