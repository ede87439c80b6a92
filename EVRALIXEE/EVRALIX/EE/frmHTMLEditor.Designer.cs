using System;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    partial class frmHTMLEditor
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
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.tinyMCE1 = new EVRALIX.TinyMCE();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.OKButton);
            this.panel1.Controls.Add(this.CancelButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 472);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(856, 38);
            this.panel1.TabIndex = 13;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(616, 6);
            this.OKButton.Margin = new System.Windows.Forms.Padding(4);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(100, 28);
            this.OKButton.TabIndex = 11;
            this.OKButton.Text = thistring.tI2U255IuYw;
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(751, 6);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(4);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(100, 28);
            this.CancelButton.TabIndex = 12;
            this.CancelButton.Text = thistring.sW5;
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // tinyMCE1
            // 
            this.tinyMCE1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tinyMCE1.Font = new System.Drawing.Font(thistring.OUcSjPLlkDz, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tinyMCE1.HtmlContent = "";
            this.tinyMCE1.Location = new System.Drawing.Point(0, 0);
            this.tinyMCE1.Margin = new System.Windows.Forms.Padding(5);
            this.tinyMCE1.MinimumSize = new System.Drawing.Size(27, 25);
            this.tinyMCE1.Name = "tinyMCE1";
            this.tinyMCE1.Size = new System.Drawing.Size(856, 510);
            this.tinyMCE1.TabIndex = 12;
            // 
            // frmHTMLEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(856, 510);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tinyMCE1);
            this.HelpButton = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmHTMLEditor";
            this.ShowIcon = false;
            this.Tag = "DescEditor; https://github.com/Dynamical-Spatial-Insight/Dynamical-Spatial-Insight/wiki/Description-Editor";
            this.Text = "Edit Description";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmHTMLEditor_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(frmMenuEditor_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private TinyMCE tinyMCE1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButton;


    }
}
