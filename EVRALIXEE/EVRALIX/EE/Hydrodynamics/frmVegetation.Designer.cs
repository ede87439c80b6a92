namespace EVRALIX.EE.Hydrodynamics
    {
        partial class frmVegetation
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
                this.grpGeneral = new System.Windows.Forms.GroupBox();
                this.btnBrowseSeg = new System.Windows.Forms.Button();
                this.txtSourceSegs = new System.Windows.Forms.ComboBox();
                this.lblSourceSegs = new System.Windows.Forms.Label();
                this.btnInterp = new System.Windows.Forms.Button();
                this.btnEdit = new System.Windows.Forms.Button();
                this.chkCValue = new System.Windows.Forms.CheckBox();
                this.txtClassCount = new System.Windows.Forms.TextBox();
                this.lblCount1 = new System.Windows.Forms.Label();
                this.ComboCMDMethod = new System.Windows.Forms.ComboBox();
                this.Label9 = new System.Windows.Forms.Label();
                this.btnCancel = new System.Windows.Forms.Button();
                this.btnOK = new System.Windows.Forms.Button();
                this.grpGeneral.SuspendLayout();
                this.SuspendLayout();
                //
                // grpGeneral
                //
                this.grpGeneral.Controls.Add(this.btnBrowseSeg);
                this.grpGeneral.Controls.Add(this.txtSourceSegs);
                this.grpGeneral.Controls.Add(this.lblSourceSegs);
                this.grpGeneral.Location = new System.Drawing.Point(11, 111);
                this.grpGeneral.Margin = new System.Windows.Forms.Padding(2);
                this.grpGeneral.Name = "grpGeneral";
                this.grpGeneral.Padding = new System.Windows.Forms.Padding(2);
                this.grpGeneral.Size = new System.Drawing.Size(397, 76);
                this.grpGeneral.TabIndex = 6;
                this.grpGeneral.TabStop = false;
                this.grpGeneral.Text = "Vegetation Data";
                //
                // btnBrowseSeg
                //
                this.btnBrowseSeg.Enabled = false;
                this.btnBrowseSeg.Location = new System.Drawing.Point(306, 32);
                this.btnBrowseSeg.Name = "btnBrowseSeg";
                this.btnBrowseSeg.Size = new System.Drawing.Size(75, 23);
                this.btnBrowseSeg.TabIndex = 10;
                this.btnBrowseSeg.Tag = "46";
                this.btnBrowseSeg.Text = "Browse...";
                this.btnBrowseSeg.UseVisualStyleBackColor = true;
                this.btnBrowseSeg.Click += new System.EventHandler(this.btnEditVEGFromFile_Click);
                //
                // txtSourceSegs
                //
                this.txtSourceSegs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.txtSourceSegs.FormattingEnabled = true;
                this.txtSourceSegs.Items.AddRange(new object[] {
            "From Edit Data Table",
            "Field format",
            "From Macro File"});
                this.txtSourceSegs.Location = new System.Drawing.Point(128, 33);
                this.txtSourceSegs.Margin = new System.Windows.Forms.Padding(2);
                this.txtSourceSegs.Name = "txtSourceSegs";
                this.txtSourceSegs.Size = new System.Drawing.Size(173, 21);
                this.txtSourceSegs.TabIndex = 9;
                this.txtSourceSegs.SelectedIndexChanged += new System.EventHandler(this.cboFormChange);
                //
                // lblSourceSegs
                //
                this.lblSourceSegs.Location = new System.Drawing.Point(10, 33);
                this.lblSourceSegs.Name = "lblSourceSegs";
                this.lblSourceSegs.Size = new System.Drawing.Size(113, 20);
                this.lblSourceSegs.TabIndex = 8;
                this.lblSourceSegs.Text = "Vegetation Type: ";
                this.lblSourceSegs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                //
                // btnInterp
                //
                this.btnInterp.Location = new System.Drawing.Point(317, 48);
                this.btnInterp.Name = "btnInterp";
                this.btnInterp.Size = new System.Drawing.Size(91, 23);
                this.btnInterp.TabIndex = 6;
                this.btnInterp.Text = "By Cell";
                this.btnInterp.UseVisualStyleBackColor = true;
                this.btnInterp.Click += new System.EventHandler(this.btnInterp_Click);
                //
                // btnEdit
                //
                this.btnEdit.Location = new System.Drawing.Point(236, 48);
                this.btnEdit.Name = "btnEdit";
                this.btnEdit.Size = new System.Drawing.Size(75, 23);
                this.btnEdit.TabIndex = 5;
                this.btnEdit.Text = "By Type";
                this.btnEdit.UseVisualStyleBackColor = true;
                this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
                //
                // chkCValue
                //
                this.chkCValue.Location = new System.Drawing.Point(131, 78);
                this.chkCValue.Name = "chkCValue";
                this.chkCValue.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.chkCValue.Size = new System.Drawing.Size(277, 20);
                this.chkCValue.TabIndex = 7;
                this.chkCValue.Text = "Use C value for Vegetation Resistance Factor";
                this.chkCValue.UseVisualStyleBackColor = true;
                //
                // txtClassCount
                //
                this.txtClassCount.Enabled = false;
                this.txtClassCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtClassCount.Location = new System.Drawing.Point(139, 49);
                this.txtClassCount.Name = "txtClassCount";
                this.txtClassCount.ReadOnly = true;
                this.txtClassCount.Size = new System.Drawing.Size(82, 20);
                this.txtClassCount.TabIndex = 4;
                this.txtClassCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                //
                // lblCount1
                //
                this.lblCount1.Location = new System.Drawing.Point(6, 49);
                this.lblCount1.Name = "lblCount1";
                this.lblCount1.Size = new System.Drawing.Size(128, 20);
                this.lblCount1.TabIndex = 3;
                this.lblCount1.Text = "Number of Types:";
                this.lblCount1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                //
                // ComboCMDMethod
                //
                this.ComboCMDMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.ComboCMDMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.ComboCMDMethod.FormattingEnabled = true;
                this.ComboCMDMethod.Items.AddRange(new object[] {
            "No Vegetation",
            "No Vegetation Areas",
            "All cells use Vegetation"});
                this.ComboCMDMethod.Location = new System.Drawing.Point(139, 22);
                this.ComboCMDMethod.Name = "ComboCMDMethod";
                this.ComboCMDMethod.Size = new System.Drawing.Size(269, 21);
                this.ComboCMDMethod.TabIndex = 2;
                this.ComboCMDMethod.SelectedIndexChanged += new System.EventHandler(this.Combo_SelectedIndexChanged);
                //
                // Label9
                //
                this.Label9.Location = new System.Drawing.Point(3, 22);
                this.Label9.Name = "Label9";
                this.Label9.Size = new System.Drawing.Size(131, 20);
                this.Label9.TabIndex = 1;
                this.Label9.Text = "Vegetation Resistance:";
                this.Label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                //
                // btnCancel
                //
                this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.btnCancel.Location = new System.Drawing.Point(333, 208);
                this.btnCancel.Name = "btnCancel";
                this.btnCancel.Size = new System.Drawing.Size(75, 23);
                this.btnCancel.TabIndex = 12;
                this.btnCancel.Text = "Cancel";
                this.btnCancel.UseVisualStyleBackColor = true;
                //
                // btnOK
                //
                this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.btnOK.Location = new System.Drawing.Point(247, 208);
                this.btnOK.Name = "btnOK";
                this.btnOK.Size = new System.Drawing.Size(75, 23);
                this.btnOK.TabIndex = 11;
                this.btnOK.Text = "OK";
                this.btnOK.UseVisualStyleBackColor = true;
                this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
                //
                // frmVegetation
                //
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(413, 243);
                this.Controls.Add(this.btnCancel);
                this.Controls.Add(this.btnOK);
                this.Controls.Add(this.btnInterp);
                this.Controls.Add(this.btnEdit);
                this.Controls.Add(this.chkCValue);
                this.Controls.Add(this.txtClassCount);
                this.Controls.Add(this.lblCount1);
                this.Controls.Add(this.ComboCMDMethod);
                this.Controls.Add(this.Label9);
                this.Controls.Add(this.grpGeneral);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.HelpButton = true;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "frmVegetation";
                this.Tag = "39";
                this.Text = "Vegetation Stats";
                this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmVegetation_HelpButtonClicked);
                this.Load += new System.EventHandler(this.frmVegetation_Load);
                this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmVegetation_HelpRequested);
                this.grpGeneral.ResumeLayout(false);
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            #endregion

            private System.Windows.Forms.GroupBox grpGeneral;
            private System.Windows.Forms.Button btnBrowseSeg;
            private System.Windows.Forms.ComboBox txtSourceSegs;
            private System.Windows.Forms.Label lblSourceSegs;
            private System.Windows.Forms.Button btnInterp;
            private System.Windows.Forms.Button btnEdit;
            private System.Windows.Forms.CheckBox chkCValue;
            private System.Windows.Forms.TextBox txtClassCount;
            private System.Windows.Forms.Label lblCount1;
            private System.Windows.Forms.ComboBox ComboCMDMethod;
            private System.Windows.Forms.Label Label9;
            private System.Windows.Forms.Button btnCancel;
            private System.Windows.Forms.Button btnOK;
        }
    }
