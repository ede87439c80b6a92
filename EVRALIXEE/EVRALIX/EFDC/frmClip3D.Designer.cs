namespace EVRALIX.EFDC
{
    partial class frmClip3D
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClip3D));
            this.cbx_clip = new System.Windows.Forms.CheckBox();
            this.cbx_value = new System.Windows.Forms.CheckBox();
            this.lbl_I1 = new System.Windows.Forms.Label();
            this.nud_clip_I1 = new System.Windows.Forms.NumericUpDown();
            this.lbl_I2 = new System.Windows.Forms.Label();
            this.nud_clip_I2 = new System.Windows.Forms.NumericUpDown();
            this.lbl_J1 = new System.Windows.Forms.Label();
            this.nud_clip_J1 = new System.Windows.Forms.NumericUpDown();
            this.lbl_J2 = new System.Windows.Forms.Label();
            this.nud_clip_J2 = new System.Windows.Forms.NumericUpDown();
            this.lbl_K1 = new System.Windows.Forms.Label();
            this.nud_clip_K1 = new System.Windows.Forms.NumericUpDown();
            this.lbl_K2 = new System.Windows.Forms.Label();
            this.nud_clip_K2 = new System.Windows.Forms.NumericUpDown();
            this.lbl_lower = new System.Windows.Forms.Label();
            this.tbx_lower = new System.Windows.Forms.TextBox();
            this.lbl_upper = new System.Windows.Forms.Label();
            this.tbx_upper = new System.Windows.Forms.TextBox();
            this.grpb_clip = new System.Windows.Forms.GroupBox();
            this.grpb_value = new System.Windows.Forms.GroupBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.pnl_clip = new System.Windows.Forms.Panel();
            this.pnl_buttons = new System.Windows.Forms.Panel();
            this.grpb_clip_value = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.nud_clip_I1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_clip_I2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_clip_J1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_clip_J2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_clip_K1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_clip_K2)).BeginInit();
            this.grpb_clip.SuspendLayout();
            this.grpb_value.SuspendLayout();
            this.pnl_clip.SuspendLayout();
            this.pnl_buttons.SuspendLayout();
            this.grpb_clip_value.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbx_clip
            // 
            this.cbx_clip.Location = new System.Drawing.Point(222, 17);
            this.cbx_clip.Margin = new System.Windows.Forms.Padding(2);
            this.cbx_clip.Name = "cbx_clip";
            this.cbx_clip.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbx_clip.Size = new System.Drawing.Size(150, 20);
            this.cbx_clip.TabIndex = 0;
            this.cbx_clip.UseVisualStyleBackColor = true;
            this.cbx_clip.CheckedChanged += new System.EventHandler(this.cbx_Action);
            // 
            // cbx_value
            // 
            this.cbx_value.Location = new System.Drawing.Point(178, 15);
            this.cbx_value.Margin = new System.Windows.Forms.Padding(2);
            this.cbx_value.Name = "cbx_value";
            this.cbx_value.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbx_value.Size = new System.Drawing.Size(193, 20);
            this.cbx_value.TabIndex = 0;
            this.cbx_value.UseVisualStyleBackColor = true;
            this.cbx_value.CheckedChanged += new System.EventHandler(this.cbx_Action);
            // 
            // lbl_I1
            // 
            this.lbl_I1.Location = new System.Drawing.Point(3, 39);
            this.lbl_I1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_I1.Name = "lbl_I1";
            this.lbl_I1.Size = new System.Drawing.Size(147, 20);
            this.lbl_I1.TabIndex = 1;
            this.lbl_I1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_clip_I1
            // 
            this.nud_clip_I1.Location = new System.Drawing.Point(154, 39);
            this.nud_clip_I1.Margin = new System.Windows.Forms.Padding(2);
            this.nud_clip_I1.Name = "nud_clip_I1";
            this.nud_clip_I1.Size = new System.Drawing.Size(75, 20);
            this.nud_clip_I1.TabIndex = 2;
            this.nud_clip_I1.ValueChanged += new System.EventHandler(this.nud_clip_ValueChanged);
            // 
            // lbl_I2
            // 
            this.lbl_I2.Location = new System.Drawing.Point(257, 39);
            this.lbl_I2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_I2.Name = "lbl_I2";
            this.lbl_I2.Size = new System.Drawing.Size(36, 20);
            this.lbl_I2.TabIndex = 3;
            this.lbl_I2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_clip_I2
            // 
            this.nud_clip_I2.Location = new System.Drawing.Point(297, 39);
            this.nud_clip_I2.Margin = new System.Windows.Forms.Padding(2);
            this.nud_clip_I2.Name = "nud_clip_I2";
            this.nud_clip_I2.Size = new System.Drawing.Size(75, 20);
            this.nud_clip_I2.TabIndex = 4;
            this.nud_clip_I2.ValueChanged += new System.EventHandler(this.nud_clip_ValueChanged);
            // 
            // lbl_J1
            // 
            this.lbl_J1.Location = new System.Drawing.Point(4, 62);
            this.lbl_J1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_J1.Name = "lbl_J1";
            this.lbl_J1.Size = new System.Drawing.Size(146, 20);
            this.lbl_J1.TabIndex = 5;
            this.lbl_J1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_clip_J1
            // 
            this.nud_clip_J1.Location = new System.Drawing.Point(154, 62);
            this.nud_clip_J1.Margin = new System.Windows.Forms.Padding(2);
            this.nud_clip_J1.Name = "nud_clip_J1";
            this.nud_clip_J1.Size = new System.Drawing.Size(75, 20);
            this.nud_clip_J1.TabIndex = 6;
            this.nud_clip_J1.ValueChanged += new System.EventHandler(this.nud_clip_ValueChanged);
            // 
            // lbl_J2
            // 
            this.lbl_J2.Location = new System.Drawing.Point(257, 60);
            this.lbl_J2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_J2.Name = "lbl_J2";
            this.lbl_J2.Size = new System.Drawing.Size(36, 20);
            this.lbl_J2.TabIndex = 7;
            this.lbl_J2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_clip_J2
            // 
            this.nud_clip_J2.Location = new System.Drawing.Point(297, 62);
            this.nud_clip_J2.Margin = new System.Windows.Forms.Padding(2);
            this.nud_clip_J2.Name = "nud_clip_J2";
            this.nud_clip_J2.Size = new System.Drawing.Size(75, 20);
            this.nud_clip_J2.TabIndex = 8;
            this.nud_clip_J2.ValueChanged += new System.EventHandler(this.nud_clip_ValueChanged);
            // 
            // lbl_K1
            // 
            this.lbl_K1.Location = new System.Drawing.Point(4, 84);
            this.lbl_K1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_K1.Name = "lbl_K1";
            this.lbl_K1.Size = new System.Drawing.Size(146, 20);
            this.lbl_K1.TabIndex = 9;
            this.lbl_K1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_clip_K1
            // 
            this.nud_clip_K1.Location = new System.Drawing.Point(154, 84);
            this.nud_clip_K1.Margin = new System.Windows.Forms.Padding(2);
            this.nud_clip_K1.Name = "nud_clip_K1";
            this.nud_clip_K1.Size = new System.Drawing.Size(75, 20);
            this.nud_clip_K1.TabIndex = 10;
            this.nud_clip_K1.ValueChanged += new System.EventHandler(this.nud_clip_ValueChanged);
            // 
            // lbl_K2
            // 
            this.lbl_K2.Location = new System.Drawing.Point(257, 84);
            this.lbl_K2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_K2.Name = "lbl_K2";
            this.lbl_K2.Size = new System.Drawing.Size(36, 20);
            this.lbl_K2.TabIndex = 11;
            this.lbl_K2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_clip_K2
            // 
            this.nud_clip_K2.Location = new System.Drawing.Point(297, 84);
            this.nud_clip_K2.Margin = new System.Windows.Forms.Padding(2);
            this.nud_clip_K2.Name = "nud_clip_K2";
            this.nud_clip_K2.Size = new System.Drawing.Size(75, 20);
            this.nud_clip_K2.TabIndex = 12;
            this.nud_clip_K2.ValueChanged += new System.EventHandler(this.nud_clip_ValueChanged);
            // 
            // lbl_lower
            // 
            this.lbl_lower.Location = new System.Drawing.Point(4, 37);
            this.lbl_lower.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_lower.Name = "lbl_lower";
            this.lbl_lower.Size = new System.Drawing.Size(144, 20);
            this.lbl_lower.TabIndex = 1;
            this.lbl_lower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbx_lower
            // 
            this.tbx_lower.Location = new System.Drawing.Point(152, 38);
            this.tbx_lower.Margin = new System.Windows.Forms.Padding(2);
            this.tbx_lower.Name = "tbx_lower";
            this.tbx_lower.Size = new System.Drawing.Size(76, 20);
            this.tbx_lower.TabIndex = 2;
            // 
            // lbl_upper
            // 
            this.lbl_upper.Location = new System.Drawing.Point(233, 38);
            this.lbl_upper.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_upper.Name = "lbl_upper";
            this.lbl_upper.Size = new System.Drawing.Size(59, 20);
            this.lbl_upper.TabIndex = 3;
            this.lbl_upper.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbx_upper
            // 
            this.tbx_upper.Location = new System.Drawing.Point(296, 39);
            this.tbx_upper.Margin = new System.Windows.Forms.Padding(2);
            this.tbx_upper.Name = "tbx_upper";
            this.tbx_upper.Size = new System.Drawing.Size(76, 20);
            this.tbx_upper.TabIndex = 4;
            // 
            // grpb_clip
            // 
            this.grpb_clip.Controls.Add(this.cbx_clip);
            this.grpb_clip.Controls.Add(this.lbl_I1);
            this.grpb_clip.Controls.Add(this.nud_clip_I1);
            this.grpb_clip.Controls.Add(this.lbl_J1);
            this.grpb_clip.Controls.Add(this.nud_clip_K2);
            this.grpb_clip.Controls.Add(this.nud_clip_J1);
            this.grpb_clip.Controls.Add(this.nud_clip_J2);
            this.grpb_clip.Controls.Add(this.lbl_K1);
            this.grpb_clip.Controls.Add(this.nud_clip_K1);
            this.grpb_clip.Controls.Add(this.nud_clip_I2);
            this.grpb_clip.Controls.Add(this.lbl_I2);
            this.grpb_clip.Controls.Add(this.lbl_K2);
            this.grpb_clip.Controls.Add(this.lbl_J2);
            this.grpb_clip.Location = new System.Drawing.Point(8, 5);
            this.grpb_clip.Margin = new System.Windows.Forms.Padding(2);
            this.grpb_clip.Name = "grpb_clip";
            this.grpb_clip.Padding = new System.Windows.Forms.Padding(2);
            this.grpb_clip.Size = new System.Drawing.Size(378, 112);
            this.grpb_clip.TabIndex = 0;
            this.grpb_clip.TabStop = false;
            // 
            // grpb_value
            // 
            this.grpb_value.Controls.Add(this.cbx_value);
            this.grpb_value.Controls.Add(this.lbl_lower);
            this.grpb_value.Controls.Add(this.tbx_upper);
            this.grpb_value.Controls.Add(this.lbl_upper);
            this.grpb_value.Controls.Add(this.tbx_lower);
            this.grpb_value.Location = new System.Drawing.Point(9, 5);
            this.grpb_value.Margin = new System.Windows.Forms.Padding(2);
            this.grpb_value.Name = "grpb_value";
            this.grpb_value.Padding = new System.Windows.Forms.Padding(2);
            this.grpb_value.Size = new System.Drawing.Size(378, 68);
            this.grpb_value.TabIndex = 1;
            this.grpb_value.TabStop = false;
            // 
            // btn_ok
            // 
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Location = new System.Drawing.Point(129, 2);
            this.btn_ok.Margin = new System.Windows.Forms.Padding(2);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 22);
            this.btn_ok.TabIndex = 5;
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(242, 2);
            this.btn_cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 22);
            this.btn_cancel.TabIndex = 6;
            this.btn_cancel.UseVisualStyleBackColor = true;
            // 
            // pnl_clip
            // 
            this.pnl_clip.Controls.Add(this.grpb_clip);
            this.pnl_clip.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_clip.Location = new System.Drawing.Point(0, 0);
            this.pnl_clip.Margin = new System.Windows.Forms.Padding(2);
            this.pnl_clip.Name = "pnl_clip";
            this.pnl_clip.Size = new System.Drawing.Size(398, 127);
            this.pnl_clip.TabIndex = 7;
            // 
            // pnl_buttons
            // 
            this.pnl_buttons.Controls.Add(this.btn_ok);
            this.pnl_buttons.Controls.Add(this.btn_cancel);
            this.pnl_buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_buttons.Location = new System.Drawing.Point(0, 210);
            this.pnl_buttons.Margin = new System.Windows.Forms.Padding(2);
            this.pnl_buttons.Name = "pnl_buttons";
            this.pnl_buttons.Size = new System.Drawing.Size(398, 34);
            this.pnl_buttons.TabIndex = 7;
            // 
            // grpb_clip_value
            // 
            this.grpb_clip_value.Controls.Add(this.grpb_value);
            this.grpb_clip_value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpb_clip_value.Location = new System.Drawing.Point(0, 127);
            this.grpb_clip_value.Margin = new System.Windows.Forms.Padding(2);
            this.grpb_clip_value.Name = "grpb_clip_value";
            this.grpb_clip_value.Size = new System.Drawing.Size(398, 83);
            this.grpb_clip_value.TabIndex = 7;
            // 
            // frmClip3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 244);
            this.Controls.Add(this.grpb_clip_value);
            this.Controls.Add(this.pnl_buttons);
            this.Controls.Add(this.pnl_clip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmClip3D";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Clip3DForm_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Clip3DForm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.nud_clip_I1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_clip_I2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_clip_J1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_clip_J2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_clip_K1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_clip_K2)).EndInit();
            this.grpb_clip.ResumeLayout(false);
            this.grpb_value.ResumeLayout(false);
            this.grpb_value.PerformLayout();
            this.pnl_clip.ResumeLayout(false);
            this.pnl_buttons.ResumeLayout(false);
            this.grpb_clip_value.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox cbx_clip;
        private System.Windows.Forms.CheckBox cbx_value;
        private System.Windows.Forms.Label lbl_I1;
        private System.Windows.Forms.NumericUpDown nud_clip_I1;
        private System.Windows.Forms.Label lbl_I2;
        private System.Windows.Forms.NumericUpDown nud_clip_I2;
        private System.Windows.Forms.Label lbl_J1;
        private System.Windows.Forms.NumericUpDown nud_clip_J1;
        private System.Windows.Forms.Label lbl_J2;
        private System.Windows.Forms.NumericUpDown nud_clip_J2;
        private System.Windows.Forms.Label lbl_K1;
        private System.Windows.Forms.NumericUpDown nud_clip_K1;
        private System.Windows.Forms.Label lbl_K2;
        private System.Windows.Forms.NumericUpDown nud_clip_K2;
        private System.Windows.Forms.Label lbl_lower;
        private System.Windows.Forms.TextBox tbx_lower;
        private System.Windows.Forms.Label lbl_upper;
        private System.Windows.Forms.TextBox tbx_upper;
        private System.Windows.Forms.GroupBox grpb_clip;
        private System.Windows.Forms.GroupBox grpb_value;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Panel pnl_clip;
        private System.Windows.Forms.Panel pnl_buttons;
        private System.Windows.Forms.Panel grpb_clip_value;
    }
}
