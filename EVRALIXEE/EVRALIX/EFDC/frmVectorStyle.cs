/*
 * A style dialog loads an EE_Vector2D's position, head length, head width, filled-head flag and
 * line width into its controls when it is constructed, and writes them back to the same layer
 * through GetValues when OK is clicked. Position and the two head sizes are shown as percent, and
 * line width is copied unscaled. Both buttons carry a DialogResult, so a form shown with
 * ShowDialog closes on either one with that result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Edits one EE_Vector2D layer; the layer is only changed when OK is clicked, so Cancel leaves
    /// it as it was.
    /// </summary>
    public class frmVectorStyle : Form
    {
        /// <summary>
        /// SetValues reads from this layer and GetValues writes to it. Both do nothing when it is
        /// null.
        /// </summary>
        protected EE_Vector2D m_layer;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpStyle;
        private System.Windows.Forms.NumericUpDown nudLineWidth;
        private System.Windows.Forms.NumericUpDown nudPosition;
        private System.Windows.Forms.TextBox txtHeadWidth;
        private System.Windows.Forms.Label lblHeadLength;
        private System.Windows.Forms.Label lblHeadWidth;
        private System.Windows.Forms.Label lblLineWidth;
        private System.Windows.Forms.TextBox txtHeadLength;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkFilledHead;

        /// <summary>
        /// Layer must be assigned before SetValues; a null layer leaves the designer defaults.
        /// </summary>
        public frmVectorStyle(EE_Vector2D layer)
        {
            InitializeComponent();
            m_layer = layer;
            SetValues();
        }

        /// <summary>
        /// It is public, so it can be called again to throw away edits and reload the controls from
        /// the layer.
        /// </summary>
        public void SetValues()
        {
            if (m_layer != null)
            {
                // The layer holds fractions and the dialog shows percent, so 0.5 is shown as 50.
                // NumericUpDown throws if the value falls outside its Minimum and Maximum.
                nudPosition.Value = (decimal)(100f * m_layer.Position);
                txtHeadLength.Text = String.Format("{0}", 100f * (m_layer.HeadLength));
                txtHeadWidth.Text = String.Format("{0}", 100f * (m_layer.HeadWidth));
                chkFilledHead.Checked = m_layer.FilledHead;
                // Neither NumericUpDown sets Minimum or Maximum, so both keep the default range of
                // 0 to 100. For example, a Position of 1.2 becomes 120 and throws here, and so
                // does a negative line width.
                nudLineWidth.Value = (decimal)(m_layer.LineStyle.Width);
            }
        }

        public void GetValues()
        {
            if (m_layer != null)
            {
                // Inverse of SetValues: 50 becomes 0.5.
                m_layer.Position = 0.01f * (float)nudPosition.Value;
                // Text that fails to parse falls back to the current value, which is passed in as
                // a percent, like the typed text. The result is then scaled by
                // 0.01.
                m_layer.HeadLength = 0.01f * Utilities.ParseFlt(txtHeadLength.Text, 100f * m_layer.HeadLength, "");
                m_layer.HeadWidth = 0.01f * Utilities.ParseFlt(txtHeadWidth.Text, 100f * m_layer.HeadWidth, "");
                m_layer.FilledHead = chkFilledHead.Checked;
                m_layer.LineStyle.Width = (float)nudLineWidth.Value;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This runs before the form closes with the button's DialogResult, so the layer holds
            // the edits when the dialog returns.
            GetValues();
        }

        private void lblLineWidth_Click(object sender, EventArgs e)
        {

        }

        private void lblHeadLength_Click(object sender, EventArgs e)
        {

        }

        private void lblPosition_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// nudLineWidth steps by 0.5 with one decimal place. nudPosition steps by 10 from 50, and
        /// chkFilledHead starts checked. These defaults stay in place when the layer is null.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpStyle = new System.Windows.Forms.GroupBox();
            this.chkFilledHead = new System.Windows.Forms.CheckBox();
            this.nudLineWidth = new System.Windows.Forms.NumericUpDown();
            this.nudPosition = new System.Windows.Forms.NumericUpDown();
            this.txtHeadWidth = new System.Windows.Forms.TextBox();
            this.lblHeadLength = new System.Windows.Forms.Label();
            this.lblHeadWidth = new System.Windows.Forms.Label();
            this.lblLineWidth = new System.Windows.Forms.Label();
            this.txtHeadLength = new System.Windows.Forms.TextBox();
            this.lblPosition = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // grpStyle
            // 
            this.grpStyle.Controls.Add(this.chkFilledHead);
            this.grpStyle.Controls.Add(this.nudLineWidth);
            this.grpStyle.Controls.Add(this.nudPosition);
            this.grpStyle.Controls.Add(this.txtHeadWidth);
            this.grpStyle.Controls.Add(this.lblHeadLength);
            this.grpStyle.Controls.Add(this.lblHeadWidth);
            this.grpStyle.Controls.Add(this.lblLineWidth);
            this.grpStyle.Controls.Add(this.txtHeadLength);
            this.grpStyle.Controls.Add(this.lblPosition);
            this.grpStyle.Location = new System.Drawing.Point(12, 12);
            this.grpStyle.Name = "grpStyle";
            this.grpStyle.Size = new System.Drawing.Size(209, 148);
            this.grpStyle.TabIndex = 23;
            this.grpStyle.TabStop = false;
            this.grpStyle.Text = "";
            // 
            // chkFilledHead
            // 
            this.chkFilledHead.Checked = true;
            this.chkFilledHead.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilledHead.Location = new System.Drawing.Point(6, 123);
            this.chkFilledHead.Name = "chkFilledHead";
            this.chkFilledHead.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkFilledHead.Size = new System.Drawing.Size(140, 17);
            this.chkFilledHead.TabIndex = 26;
            this.chkFilledHead.Text = "";
            this.chkFilledHead.UseVisualStyleBackColor = true;
            // 
            // nudLineWidth
            // 
            this.nudLineWidth.DecimalPlaces = 1;
            this.nudLineWidth.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.nudLineWidth.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.nudLineWidth.Location = new System.Drawing.Point(132, 97);
            this.nudLineWidth.Name = "nudLineWidth";
            this.nudLineWidth.Size = new System.Drawing.Size(71, 20);
            this.nudLineWidth.TabIndex = 17;
            this.nudLineWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudLineWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // nudPosition
            // 
            this.nudPosition.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.nudPosition.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudPosition.Location = new System.Drawing.Point(132, 19);
            this.nudPosition.Name = "nudPosition";
            this.nudPosition.Size = new System.Drawing.Size(71, 20);
            this.nudPosition.TabIndex = 17;
            this.nudPosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudPosition.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // txtHeadWidth
            // 
            this.txtHeadWidth.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtHeadWidth.Location = new System.Drawing.Point(132, 71);
            this.txtHeadWidth.Name = "txtHeadWidth";
            this.txtHeadWidth.Size = new System.Drawing.Size(71, 20);
            this.txtHeadWidth.TabIndex = 16;
            this.txtHeadWidth.Text = "";
            this.txtHeadWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblHeadLength
            // 
            this.lblHeadLength.Location = new System.Drawing.Point(6, 48);
            this.lblHeadLength.Name = "lblHeadLength";
            this.lblHeadLength.Size = new System.Drawing.Size(124, 20);
            this.lblHeadLength.TabIndex = 15;
            this.lblHeadLength.Text = "";
            this.lblHeadLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblHeadLength.Click += new System.EventHandler(this.lblHeadLength_Click);
            // 
            // lblHeadWidth
            // 
            this.lblHeadWidth.Location = new System.Drawing.Point(6, 74);
            this.lblHeadWidth.Name = "lblHeadWidth";
            this.lblHeadWidth.Size = new System.Drawing.Size(124, 20);
            this.lblHeadWidth.TabIndex = 15;
            this.lblHeadWidth.Text = "";
            this.lblHeadWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLineWidth
            // 
            this.lblLineWidth.Location = new System.Drawing.Point(6, 98);
            this.lblLineWidth.Name = "lblLineWidth";
            this.lblLineWidth.Size = new System.Drawing.Size(124, 20);
            this.lblLineWidth.TabIndex = 15;
            this.lblLineWidth.Text = "";
            this.lblLineWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLineWidth.Click += new System.EventHandler(this.lblLineWidth_Click);
            // 
            // txtHeadLength
            // 
            this.txtHeadLength.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtHeadLength.Location = new System.Drawing.Point(132, 45);
            this.txtHeadLength.Name = "txtHeadLength";
            this.txtHeadLength.Size = new System.Drawing.Size(71, 20);
            this.txtHeadLength.TabIndex = 16;
            this.txtHeadLength.Text = "";
            this.txtHeadLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPosition
            // 
            this.lblPosition.Location = new System.Drawing.Point(6, 21);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(124, 20);
            this.lblPosition.TabIndex = 15;
            this.lblPosition.Text = "";
            this.lblPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPosition.Click += new System.EventHandler(this.lblPosition_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(227, 28);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 24;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(227, 106);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmVectorStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 170);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpStyle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVectorStyle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.grpStyle.ResumeLayout(false);
            this.grpStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPosition)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
