/*
 * Small dialog with one group that holds a frequency label, a text box and three buttons, plus an
 * EFDC model reference passed in through SetControls after construction.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class frmHiFreq : Form
    {
        EVRALIX.EFDC.Model mModel;

        public frmHiFreq()
        {
            InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// Null is ignored, so any model stored earlier stays in place.
        /// </summary>
        public void SetControls(EVRALIX.EFDC.Model model)
        {
            if (model == null)
                return;
            mModel = model;
        }

        private void frmHiFreq_Load(object sender, EventArgs e)
        {
            EVRALIX.EFDC.Model model = mModel;
        }

        private System.ComponentModel.IContainer components = null;
        private GroupBox grpHiFreq;
        private Label lblFrequency;
        private TextBox txtFrequency;
        private Button btnAction3;
        private Button btnAction2;
        private Button btnAction1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of the group and the form is suspended while all five controls are placed inside
        /// the group, then resumed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            grpHiFreq = new GroupBox();
            btnAction3 = new Button();
            btnAction2 = new Button();
            btnAction1 = new Button();
            txtFrequency = new TextBox();
            lblFrequency = new Label();
            grpHiFreq.SuspendLayout();
            SuspendLayout();
            grpHiFreq.Controls.Add(btnAction3);
            grpHiFreq.Controls.Add(btnAction2);
            grpHiFreq.Controls.Add(btnAction1);
            grpHiFreq.Controls.Add(txtFrequency);
            grpHiFreq.Controls.Add(lblFrequency);
            grpHiFreq.Location = new Point(12, 12);
            grpHiFreq.Name = "grpHiFreq";
            grpHiFreq.Size = new Size(186, 115);
            grpHiFreq.TabIndex = 28;
            grpHiFreq.TabStop = false;
            btnAction3.Location = new Point(100, 75);
            btnAction3.Name = "btnAction3";
            btnAction3.Size = new Size(75, 23);
            btnAction3.TabIndex = 4;
            btnAction3.UseVisualStyleBackColor = true;
            btnAction2.Location = new Point(9, 75);
            btnAction2.Name = "btnAction2";
            btnAction2.Size = new Size(75, 23);
            btnAction2.TabIndex = 3;
            btnAction2.UseVisualStyleBackColor = true;
            btnAction1.Location = new Point(9, 45);
            btnAction1.Name = "btnAction1";
            btnAction1.Size = new Size(166, 23);
            btnAction1.TabIndex = 2;
            btnAction1.UseVisualStyleBackColor = true;
            txtFrequency.Location = new Point(73, 19);
            txtFrequency.Name = "txtFrequency";
            txtFrequency.Size = new Size(102, 20);
            txtFrequency.TabIndex = 1;
            lblFrequency.AutoSize = true;
            lblFrequency.Location = new Point(7, 23);
            lblFrequency.Name = "lblFrequency";
            lblFrequency.Size = new Size(65, 13);
            lblFrequency.TabIndex = 0;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(217, 140);
            Controls.Add(grpHiFreq);
            Name = "frmHiFreq";
            StartPosition = FormStartPosition.CenterParent;
            grpHiFreq.ResumeLayout(false);
            grpHiFreq.PerformLayout();
            ResumeLayout(false);
        }
    }//---END OF CLASS

}//---END OF File
