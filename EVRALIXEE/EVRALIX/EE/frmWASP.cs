/*
 * Builds a dialog with a disabled options group of four radio buttons, a label and a five-item
 * combo box, all created by InitializeComponent in the constructor. SetControls stores the Model
 * that handlers read, and the Load handler selects the first combo item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE {
	public class frmWASP : System.Windows.Forms.Form {
		private Model mModel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpOptions;
		private System.Windows.Forms.RadioButton rbnOption4;
		private System.Windows.Forms.RadioButton rbnOption3;
		private System.Windows.Forms.RadioButton rbnOption2;
		private System.Windows.Forms.RadioButton rbnOption1;
		private System.Windows.Forms.Label lblOption;
		private System.Windows.Forms.ComboBox cbxOption;

		public frmWASP() {
			InitializeComponent();
			// The icon comes from the running executable, so the dialog shows the application's
			// icon.
			Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
		}

		public void SetControls(Model model) {
			// A null model is ignored, so any model already stored stays in place.
			if (model == null) {
				return;
			}
			mModel = model;
		}

		private void chkActMort_CheckedChanged(System.Object sender, System.EventArgs e) {

			if (mModel == null) {
				return;
			}
		}

		private void frmWASP_Load(System.Object sender, System.EventArgs e) {
			// Index 0 is valid because InitializeComponent adds five items before Load fires.
			cbxOption.SelectedIndex = 0;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.grpOptions = new System.Windows.Forms.GroupBox();
			this.cbxOption = new System.Windows.Forms.ComboBox();
			this.lblOption = new System.Windows.Forms.Label();
			this.rbnOption4 = new System.Windows.Forms.RadioButton();
			this.rbnOption3 = new System.Windows.Forms.RadioButton();
			this.rbnOption2 = new System.Windows.Forms.RadioButton();
			this.rbnOption1 = new System.Windows.Forms.RadioButton();
			this.grpOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpOptions
			// 
			this.grpOptions.Controls.Add(this.cbxOption);
			this.grpOptions.Controls.Add(this.lblOption);
			this.grpOptions.Controls.Add(this.rbnOption4);
			this.grpOptions.Controls.Add(this.rbnOption3);
			this.grpOptions.Controls.Add(this.rbnOption2);
			this.grpOptions.Controls.Add(this.rbnOption1);
			this.grpOptions.Enabled = false;
			this.grpOptions.Location = new System.Drawing.Point(12, 12);
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Size = new System.Drawing.Size(341, 146);
			this.grpOptions.TabIndex = 28;
			this.grpOptions.TabStop = false;
			this.grpOptions.Text = "";
			// 
			// cbxOption
			// 
			this.cbxOption.FormattingEnabled = true;
			this.cbxOption.Items.AddRange(new object[] {
				"",
				"",
				"",
				"",
				""});
			this.cbxOption.Location = new System.Drawing.Point(147, 44);
			this.cbxOption.Name = "cbxOption";
			this.cbxOption.Size = new System.Drawing.Size(121, 21);
			this.cbxOption.TabIndex = 6;
			// 
			// lblOption
			// 
			this.lblOption.AutoSize = true;
			this.lblOption.Location = new System.Drawing.Point(30, 114);
			this.lblOption.Name = "lblOption";
			this.lblOption.Size = new System.Drawing.Size(145, 13);
			this.lblOption.TabIndex = 5;
			this.lblOption.Text = "";
			// 
			// rbnOption4
			// 
			this.rbnOption4.AutoSize = true;
			this.rbnOption4.Location = new System.Drawing.Point(6, 94);
			this.rbnOption4.Name = "rbnOption4";
			this.rbnOption4.Size = new System.Drawing.Size(218, 17);
			this.rbnOption4.TabIndex = 4;
			this.rbnOption4.TabStop = true;
			this.rbnOption4.Text = "";
			this.rbnOption4.UseVisualStyleBackColor = true;
			// 
			// rbnOption3
			// 
			this.rbnOption3.AutoSize = true;
			this.rbnOption3.Location = new System.Drawing.Point(6, 71);
			this.rbnOption3.Name = "rbnOption3";
			this.rbnOption3.Size = new System.Drawing.Size(99, 17);
			this.rbnOption3.TabIndex = 3;
			this.rbnOption3.TabStop = true;
			this.rbnOption3.Text = "";
			this.rbnOption3.UseVisualStyleBackColor = true;
			// 
			// rbnOption2
			// 
			this.rbnOption2.AutoSize = true;
			this.rbnOption2.Location = new System.Drawing.Point(6, 48);
			this.rbnOption2.Name = "rbnOption2";
			this.rbnOption2.Size = new System.Drawing.Size(57, 17);
			this.rbnOption2.TabIndex = 2;
			this.rbnOption2.TabStop = true;
			this.rbnOption2.Text = "";
			this.rbnOption2.UseVisualStyleBackColor = true;
			// 
			// rbnOption1
			// 
			this.rbnOption1.AutoSize = true;
			this.rbnOption1.Checked = true;
			this.rbnOption1.Location = new System.Drawing.Point(6, 25);
			this.rbnOption1.Name = "rbnOption1";
			this.rbnOption1.Size = new System.Drawing.Size(51, 17);
			this.rbnOption1.TabIndex = 1;
			this.rbnOption1.TabStop = true;
			this.rbnOption1.Text = "";
			this.rbnOption1.UseVisualStyleBackColor = true;
			// 
			// frmWASP
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(469, 182);
			this.Controls.Add(this.grpOptions);
			this.Name = "frmWASP";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "";
			this.Load += new System.EventHandler(this.frmWASP_Load);
			this.grpOptions.ResumeLayout(false);
			this.grpOptions.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
