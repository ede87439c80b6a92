/*
 * Shows a fixed option dialog for calibration runs and turns the user's choice into SettingOpt
 * when OK is pressed. OK carries DialogResult.OK, so the dialog closes after cmdYes_Click has set
 * the value, and the caller reads it once ShowDialog returns OK. Ticking the GA box reveals the
 * import box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
	public class frmLayoutSettingCalib : System.Windows.Forms.Form
	{

		/// <summary>
		/// Choice read by the caller after OK: 0 plots only, 1 plots plus GA menu, 2 plots, GA menu
		/// and import, -1 goodness sheet. Cancel leaves it unchanged.
		/// </summary>
		public int SettingOpt;
		private System.ComponentModel.IContainer components;

        public frmLayoutSettingCalib()
        {
            // Builds the controls and wires both handlers; the import box starts hidden and the
            // calibration radio starts checked.
            InitializeComponent();
        }
        private void chkOpenGA_CheckedChanged(object sender, EventArgs e)
        {
            // The import option is offered only while the GA menu option is ticked.
            chkImportOpt.Visible = chkOpenGA.Checked;
        }
        private void cmdYes_Click(object sender, EventArgs e)
        {
            if (rdoOpenCalib.Checked)
            {
                SettingOpt = 0;
                // Example: with GA and import both ticked, SettingOpt steps from 0 to 1 to 2.
                if (chkOpenGA.Checked)
                {
                    SettingOpt = 1;
                }
                // Checked later so it overrides 1; counts only while the GA menu option is ticked.
                if (chkOpenGA.Checked && chkImportOpt.Checked)
                {
                    SettingOpt = 2;
                }
            }
            else if (rdoOpenGoodness.Checked)
            {
                // The check box states are ignored on this branch.
                SettingOpt = -1;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdYes = new System.Windows.Forms.Button();
            this.chkOpenGA = new System.Windows.Forms.CheckBox();
            this.chkImportOpt = new System.Windows.Forms.CheckBox();
            this.rdoOpenGoodness = new System.Windows.Forms.RadioButton();
            this.rdoOpenCalib = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(325, 126);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 31);
            this.cmdCancel.TabIndex = 15;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdYes
            // 
            this.cmdYes.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdYes.Location = new System.Drawing.Point(217, 126);
            this.cmdYes.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdYes.Name = "cmdYes";
            this.cmdYes.Size = new System.Drawing.Size(100, 31);
            this.cmdYes.TabIndex = 14;
            this.cmdYes.Text = "OK";
            this.cmdYes.UseVisualStyleBackColor = true;
            this.cmdYes.Click += new System.EventHandler(this.cmdYes_Click);
            // 
            // chkOpenGA
            // 
            this.chkOpenGA.AutoSize = true;
            this.chkOpenGA.Location = new System.Drawing.Point(55, 43);
            this.chkOpenGA.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkOpenGA.Name = "chkOpenGA";
            this.chkOpenGA.Size = new System.Drawing.Size(203, 21);
            this.chkOpenGA.TabIndex = 47;
            this.chkOpenGA.Text = "Automatically open GA menu";
            this.chkOpenGA.UseVisualStyleBackColor = true;
            this.chkOpenGA.CheckedChanged += new System.EventHandler(this.chkOpenGA_CheckedChanged);
            // 
            // chkImportOpt
            // 
            this.chkImportOpt.AutoSize = true;
            this.chkImportOpt.Location = new System.Drawing.Point(55, 71);
            this.chkImportOpt.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkImportOpt.Name = "chkImportOpt";
            this.chkImportOpt.Size = new System.Drawing.Size(179, 21);
            this.chkImportOpt.TabIndex = 47;
            this.chkImportOpt.Text = "Import results to paramater";
            this.chkImportOpt.UseVisualStyleBackColor = true;
            this.chkImportOpt.Visible = false;
            // 
            // rdoOpenGoodness
            // 
            this.rdoOpenGoodness.AutoSize = true;
            this.rdoOpenGoodness.Location = new System.Drawing.Point(16, 100);
            this.rdoOpenGoodness.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdoOpenGoodness.Name = "rdoOpenGoodness";
            this.rdoOpenGoodness.Size = new System.Drawing.Size(140, 21);
            this.rdoOpenGoodness.TabIndex = 48;
            this.rdoOpenGoodness.Text = "Open goodness.xls";
            this.rdoOpenGoodness.UseVisualStyleBackColor = true;
            // 
            // rdoOpenCalib
            // 
            this.rdoOpenCalib.AutoSize = true;
            this.rdoOpenCalib.Checked = true;
            this.rdoOpenCalib.Location = new System.Drawing.Point(16, 15);
            this.rdoOpenCalib.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdoOpenCalib.Name = "rdoOpenCalib";
            this.rdoOpenCalib.Size = new System.Drawing.Size(309, 21);
            this.rdoOpenCalib.TabIndex = 48;
            this.rdoOpenCalib.TabStop = true;
            this.rdoOpenCalib.Text = "Open calibration plots after calibration runs.";
            this.rdoOpenCalib.UseVisualStyleBackColor = true;
            // 
            // frmLayoutSettingCalib
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 171);
            this.Controls.Add(this.rdoOpenCalib);
            this.Controls.Add(this.rdoOpenGoodness);
            this.Controls.Add(this.chkImportOpt);
            this.Controls.Add(this.chkOpenGA);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdYes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLayoutSettingCalib";
            this.Text = "Option";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        private Button cmdCancel;
        private Button cmdYes;
        private CheckBox chkOpenGA;
        private CheckBox chkImportOpt;
        private RadioButton rdoOpenGoodness;
        private RadioButton rdoOpenCalib;
    }
}
