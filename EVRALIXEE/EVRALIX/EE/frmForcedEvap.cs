/*
 * Dialog that keeps an EFDC model reference and lays out a message area, value and input fields,
 * an apply button, a settings group and two source groups, each pairing two radio buttons with two
 * buttons. The model is handed in through SetControls after construction, and both radio pairs
 * start disabled with the A option checked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class frmForcedEvap : Form
    {
        /// <summary>
        /// Stays null until SetControls receives a non-null model.
        /// </summary>
        EVRALIX.EFDC.Model mModel;

        public frmForcedEvap()
        {
            InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// A null argument returns early, so any model stored earlier is kept rather than cleared.
        /// </summary>
        public void SetControls(EVRALIX.EFDC.Model model)
        {
            if (model == null)
                return;
            mModel = model;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            EVRALIX.EFDC.Model model = mModel;
        }

        private void frmForcedEvap_Load(object sender, EventArgs e)
        {
        }

        private void txtMessages_TextChanged(object sender, EventArgs e)
        {
        }

        private System.ComponentModel.IContainer components = null;
        private TextBox txtMessages;
        private Label lblValue;
        private TextBox txtValue;
        private Button btnApply;
        private GroupBox grpSettings;
        private Label lblSetting2;
        private TextBox txtSetting2;
        private Label lblSetting1;
        private TextBox txtSetting1;
        private GroupBox grpSource1;
        private RadioButton rdoSource1B;
        private RadioButton rdoSource1A;
        private TextBox txtInput;
        private GroupBox grpSource2;
        private RadioButton rdoSource2B;
        private RadioButton rdoSource2A;
        private Button btnSource2B;
        private Button btnSource2A;
        private Button btnSource1B;
        private Button btnSource1A;

        /// <summary>
        /// The designer container is disposed only on explicit disposal, and the base form then
        /// frees the child controls.
        /// </summary>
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
            txtMessages = new TextBox();
            lblValue = new Label();
            txtValue = new TextBox();
            btnApply = new Button();
            grpSettings = new GroupBox();
            lblSetting2 = new Label();
            txtSetting2 = new TextBox();
            lblSetting1 = new Label();
            txtSetting1 = new TextBox();
            grpSource1 = new GroupBox();
            rdoSource1B = new RadioButton();
            rdoSource1A = new RadioButton();
            btnSource1B = new Button();
            btnSource1A = new Button();
            txtInput = new TextBox();
            grpSource2 = new GroupBox();
            rdoSource2B = new RadioButton();
            rdoSource2A = new RadioButton();
            btnSource2B = new Button();
            btnSource2A = new Button();
            grpSettings.SuspendLayout();
            grpSource1.SuspendLayout();
            grpSource2.SuspendLayout();
            SuspendLayout();
            txtMessages.Location = new Point(12, 12);
            txtMessages.Multiline = true;
            txtMessages.Name = "txtMessages";
            txtMessages.Size = new Size(618, 64);
            txtMessages.TabIndex = 0;
            lblValue.AutoSize = true;
            lblValue.Location = new Point(12, 113);
            lblValue.Name = "lblValue";
            lblValue.Size = new Size(151, 13);
            lblValue.TabIndex = 3;
            txtValue.Location = new Point(168, 109);
            txtValue.Name = "txtValue";
            txtValue.Size = new Size(65, 20);
            txtValue.TabIndex = 4;
            btnApply.Location = new Point(12, 135);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(221, 23);
            btnApply.TabIndex = 5;
            btnApply.UseVisualStyleBackColor = true;
            grpSettings.Controls.Add(lblSetting2);
            grpSettings.Controls.Add(txtSetting2);
            grpSettings.Controls.Add(lblSetting1);
            grpSettings.Controls.Add(txtSetting1);
            grpSettings.Location = new Point(12, 167);
            grpSettings.Name = "grpSettings";
            grpSettings.Size = new Size(221, 81);
            grpSettings.TabIndex = 7;
            grpSettings.TabStop = false;
            lblSetting2.AutoSize = true;
            lblSetting2.Location = new Point(15, 55);
            lblSetting2.Name = "lblSetting2";
            lblSetting2.Size = new Size(88, 13);
            lblSetting2.TabIndex = 2;
            txtSetting2.Location = new Point(104, 51);
            txtSetting2.Name = "txtSetting2";
            txtSetting2.Size = new Size(100, 20);
            txtSetting2.TabIndex = 3;
            lblSetting1.AutoSize = true;
            lblSetting1.Location = new Point(30, 25);
            lblSetting1.Name = "lblSetting1";
            lblSetting1.Size = new Size(73, 13);
            lblSetting1.TabIndex = 0;
            txtSetting1.Location = new Point(104, 21);
            txtSetting1.Name = "txtSetting1";
            txtSetting1.Size = new Size(100, 20);
            txtSetting1.TabIndex = 1;
            grpSource1.Controls.Add(rdoSource1B);
            grpSource1.Controls.Add(rdoSource1A);
            grpSource1.Controls.Add(btnSource1B);
            grpSource1.Controls.Add(btnSource1A);
            grpSource1.Location = new Point(338, 82);
            grpSource1.Name = "grpSource1";
            grpSource1.Size = new Size(292, 81);
            grpSource1.TabIndex = 6;
            grpSource1.TabStop = false;
            rdoSource1B.AutoSize = true;
            rdoSource1B.Enabled = false;
            rdoSource1B.Location = new Point(6, 47);
            rdoSource1B.Name = "rdoSource1B";
            rdoSource1B.Size = new Size(135, 17);
            rdoSource1B.TabIndex = 2;
            rdoSource1B.UseVisualStyleBackColor = true;
            rdoSource1A.AutoSize = true;
            rdoSource1A.Checked = true;
            rdoSource1A.Enabled = false;
            rdoSource1A.Location = new Point(7, 20);
            rdoSource1A.Name = "rdoSource1A";
            rdoSource1A.Size = new Size(123, 17);
            rdoSource1A.TabIndex = 0;
            rdoSource1A.TabStop = true;
            rdoSource1A.UseVisualStyleBackColor = true;
            btnSource1B.Location = new Point(142, 44);
            btnSource1B.Name = "btnSource1B";
            btnSource1B.Size = new Size(144, 23);
            btnSource1B.TabIndex = 3;
            btnSource1B.UseVisualStyleBackColor = true;
            btnSource1A.Location = new Point(142, 16);
            btnSource1A.Name = "btnSource1A";
            btnSource1A.Size = new Size(144, 23);
            btnSource1A.TabIndex = 1;
            btnSource1A.UseVisualStyleBackColor = true;
            txtInput.Location = new Point(168, 82);
            txtInput.Name = "txtInput";
            txtInput.Size = new Size(65, 20);
            txtInput.TabIndex = 1;
            grpSource2.Controls.Add(rdoSource2B);
            grpSource2.Controls.Add(rdoSource2A);
            grpSource2.Controls.Add(btnSource2B);
            grpSource2.Controls.Add(btnSource2A);
            grpSource2.Location = new Point(338, 169);
            grpSource2.Name = "grpSource2";
            grpSource2.Size = new Size(292, 79);
            grpSource2.TabIndex = 8;
            grpSource2.TabStop = false;
            rdoSource2B.AutoSize = true;
            rdoSource2B.Enabled = false;
            rdoSource2B.Location = new Point(6, 50);
            rdoSource2B.Name = "rdoSource2B";
            rdoSource2B.Size = new Size(135, 17);
            rdoSource2B.TabIndex = 2;
            rdoSource2B.UseVisualStyleBackColor = true;
            rdoSource2A.AutoSize = true;
            rdoSource2A.Checked = true;
            rdoSource2A.Enabled = false;
            rdoSource2A.Location = new Point(6, 20);
            rdoSource2A.Name = "rdoSource2A";
            rdoSource2A.Size = new Size(123, 17);
            rdoSource2A.TabIndex = 0;
            rdoSource2A.TabStop = true;
            rdoSource2A.UseVisualStyleBackColor = true;
            btnSource2B.Location = new Point(142, 47);
            btnSource2B.Name = "btnSource2B";
            btnSource2B.Size = new Size(144, 23);
            btnSource2B.TabIndex = 3;
            btnSource2B.UseVisualStyleBackColor = true;
            btnSource2A.Location = new Point(142, 17);
            btnSource2A.Name = "btnSource2A";
            btnSource2A.Size = new Size(144, 23);
            btnSource2A.TabIndex = 1;
            btnSource2A.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(642, 258);
            Controls.Add(grpSource2);
            Controls.Add(grpSource1);
            Controls.Add(grpSettings);
            Controls.Add(btnApply);
            Controls.Add(txtInput);
            Controls.Add(txtValue);
            Controls.Add(lblValue);
            Controls.Add(txtMessages);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmForcedEvap";
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(frmForcedEvap_Load);
            grpSettings.ResumeLayout(false);
            grpSettings.PerformLayout();
            grpSource1.ResumeLayout(false);
            grpSource1.PerformLayout();
            grpSource2.ResumeLayout(false);
            grpSource2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }//---END OF CLASS

}//---END OF File
