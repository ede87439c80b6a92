namespace EVRALIX.EE.Hydrodynamics
{
    partial class frmWindDrag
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
            // Only the designer container is released here. The controls are disposed through the
            // base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This always runs, even when components is null, so the base form still tears down
            // its handle and child controls.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWindDrag));
            this.cmbEqn = new System.Windows.Forms.ComboBox();
            this.lblPreDefined = new System.Windows.Forms.Label();
            this.tbWb = new System.Windows.Forms.TextBox();
            this.lblWb = new System.Windows.Forms.Label();
            this.lblWc = new System.Windows.Forms.Label();
            this.tbCb = new System.Windows.Forms.TextBox();
            this.lblCb = new System.Windows.Forms.Label();
            this.tbWc = new System.Windows.Forms.TextBox();
            this.lblCc = new System.Windows.Forms.Label();
            this.tbCc = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmbEqn
            // 
            this.cmbEqn.FormattingEnabled = true;
            this.cmbEqn.Items.AddRange(new object[] {
            "Nominal Air/Water Interface",
            "Zigrang and Sylvester 1982",
            "Amorocho and DeVries 1980",
            "Swanson 1974",
            "Hicks 1972"});
            this.cmbEqn.Location = new System.Drawing.Point(199, 24);
            this.cmbEqn.Name = "cmbEqn";
            this.cmbEqn.Size = new System.Drawing.Size(208, 24);
            this.cmbEqn.TabIndex = 112;
            this.cmbEqn.SelectedIndexChanged += new System.EventHandler(this.cmbEqn_SelectedIndexChanged);
            // 
            // lblPreDefined
            // 
            this.lblPreDefined.AutoSize = true;
            this.lblPreDefined.Location = new System.Drawing.Point(36, 27);
            this.lblPreDefined.Name = "lblPreDefined";
            this.lblPreDefined.Size = new System.Drawing.Size(157, 17);
            this.lblPreDefined.TabIndex = 111;
            this.lblPreDefined.Text = "Select Wind Drag:";
            // 
            // tbWb
            // 
            this.tbWb.Location = new System.Drawing.Point(199, 64);
            this.tbWb.Name = "tbWb";
            this.tbWb.ReadOnly = true;
            this.tbWb.Size = new System.Drawing.Size(100, 22);
            this.tbWb.TabIndex = 117;
            // 
            // lblWb
            // 
            this.lblWb.AutoSize = true;
            this.lblWb.Location = new System.Drawing.Point(26, 67);
            this.lblWb.Name = "lblWb";
            this.lblWb.Size = new System.Drawing.Size(167, 17);
            this.lblWb.TabIndex = 113;
            this.lblWb.Text = "Wind Speed; Begin (Wb)";
            // 
            // lblWc
            // 
            this.lblWc.AutoSize = true;
            this.lblWc.Location = new System.Drawing.Point(25, 95);
            this.lblWc.Name = "lblWc";
            this.lblWc.Size = new System.Drawing.Size(168, 17);
            this.lblWc.TabIndex = 114;
            this.lblWc.Text = "Wind Speed; Change (Wc)";
            // 
            // tbCb
            // 
            this.tbCb.Location = new System.Drawing.Point(199, 148);
            this.tbCb.Name = "tbCb";
            this.tbCb.ReadOnly = true;
            this.tbCb.Size = new System.Drawing.Size(100, 22);
            this.tbCb.TabIndex = 118;
            // 
            // lblCb
            // 
            this.lblCb.AutoSize = true;
            this.lblCb.Location = new System.Drawing.Point(34, 151);
            this.lblCb.Name = "lblCb";
            this.lblCb.Size = new System.Drawing.Size(159, 17);
            this.lblCb.TabIndex = 115;
            this.lblCb.Text = "Drag Coefficient (Cb)";
            // 
            // tbWc
            // 
            this.tbWc.Location = new System.Drawing.Point(199, 120);
            this.tbWc.Name = "tbWc";
            this.tbWc.ReadOnly = true;
            this.tbWc.Size = new System.Drawing.Size(100, 22);
            this.tbWc.TabIndex = 119;
            // 
            // lblCc
            // 
            this.lblCc.AutoSize = true;
            this.lblCc.Location = new System.Drawing.Point(35, 123);
            this.lblCc.Name = "lblCc";
            this.lblCc.Size = new System.Drawing.Size(158, 17);
            this.lblCc.TabIndex = 116;
            this.lblCc.Text = "Drag Coefficient (Cc)";
            // 
            // tbCc
            // 
            this.tbCc.Location = new System.Drawing.Point(199, 92);
            this.tbCc.Name = "tbCc";
            this.tbCc.ReadOnly = true;
            this.tbCc.Size = new System.Drawing.Size(100, 22);
            this.tbCc.TabIndex = 120;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(154, 201);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 27);
            this.btnOk.TabIndex = 121;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(307, 201);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 27);
            this.btnCancel.TabIndex = 122;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmWindDrag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 246);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tbWb);
            this.Controls.Add(this.lblWb);
            this.Controls.Add(this.lblWc);
            this.Controls.Add(this.tbCb);
            this.Controls.Add(this.lblCb);
            this.Controls.Add(this.tbWc);
            this.Controls.Add(this.lblCc);
            this.Controls.Add(this.tbCc);
            this.Controls.Add(this.cmbEqn);
            this.Controls.Add(this.lblPreDefined);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWindDrag";
            this.Text = "Wind Drag";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Despite their names, the text boxes are laid out top to bottom as tbWb (y 64), tbCc
        /// (92), tbWc (120) and tbCb (148).
        /// </summary>
        private System.Windows.Forms.ComboBox cmbEqn;
        private System.Windows.Forms.Label lblPreDefined;
        private System.Windows.Forms.TextBox tbWb;
        private System.Windows.Forms.Label lblWb;
        private System.Windows.Forms.Label lblWc;
        private System.Windows.Forms.TextBox tbCb;
        private System.Windows.Forms.Label lblCb;
        private System.Windows.Forms.TextBox tbWc;
        private System.Windows.Forms.Label lblCc;
        private System.Windows.Forms.TextBox tbCc;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
