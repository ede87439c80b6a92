namespace EVRALIX.EE
{
    partial class frmInput_VEGClass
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
            this.bnCANCEL = new System.Windows.Forms.Button();
            this.bnOK = new System.Windows.Forms.Button();
            this.tboxNumClasses = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnLoad = new System.Windows.Forms.Button();
            this.dgvVegetation = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVegetation)).BeginInit();
            this.SuspendLayout();
            // 
            // bnCANCEL
            // 
            this.bnCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCANCEL.Location = new System.Drawing.Point(423, 288);
            this.bnCANCEL.Name = "bnCANCEL";
            this.bnCANCEL.Size = new System.Drawing.Size(75, 23);
            this.bnCANCEL.TabIndex = 7;
            this.bnCANCEL.Text = "CANCEL";
            this.bnCANCEL.UseVisualStyleBackColor = true;
            // 
            // bnOK
            // 
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.Location = new System.Drawing.Point(320, 288);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(75, 23);
            this.bnOK.TabIndex = 6;
            this.bnOK.Text = "OK";
            this.bnOK.UseVisualStyleBackColor = true;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // tboxNumClasses
            // 
            this.tboxNumClasses.Location = new System.Drawing.Point(173, 38);
            this.tboxNumClasses.Name = "tboxNumClasses";
            this.tboxNumClasses.Size = new System.Drawing.Size(37, 20);
            this.tboxNumClasses.TabIndex = 4;
            this.tboxNumClasses.Text = "0";
            this.tboxNumClasses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tboxNumClasses_KeyDown);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Number of VEG Classes";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(12, 12);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(153, 23);
            this.btnLoad.TabIndex = 1;
            this.btnLoad.Text = "Load .VEG File";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // dgvVegetation
            // 
            this.dgvVegetation.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvVegetation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVegetation.Location = new System.Drawing.Point(12, 65);
            this.dgvVegetation.Name = "dgvVegetation";
            this.dgvVegetation.Size = new System.Drawing.Size(486, 217);
            this.dgvVegetation.TabIndex = 5;
            this.dgvVegetation.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvVegetation_ColumnAdded);
            this.dgvVegetation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvVegetation_KeyDown);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(173, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(154, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save .VEG File As";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmInput_VEGClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 322);
            this.Controls.Add(this.dgvVegetation);
            this.Controls.Add(this.tboxNumClasses);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bnCANCEL);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnLoad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmInput_VEGClass";
            this.Text = "EFDC Vegetation Input";
            ((System.ComponentModel.ISupportInitialize)(this.dgvVegetation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button bnCANCEL;
        private System.Windows.Forms.Button bnOK;
        private System.Windows.Forms.TextBox tboxNumClasses;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridView dgvVegetation;
    }
}
