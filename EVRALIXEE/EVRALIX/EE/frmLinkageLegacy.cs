/*
 * Builds a small dialog whose single group holds a checkbox, a right-aligned label and a narrow
 * text box, and keeps the model passed to SetControls in _model.
 */
using EVRALIX.EFDC;
using System;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Starts disabled and centred on its parent; the caller must set Enabled before any control
    /// accepts input.
    /// </summary>
    public class frmLinkageLegacy : Form
    {
        /// <summary>
        /// Null until SetControls receives a non-null model; each later non-null call replaces it.
        /// </summary>
        private EVRALIX.EFDC.Model _model;

        private System.ComponentModel.IContainer components;

        private GroupBox grpLinkage;

        private TextBox txtValue;

        private CheckBox chkEnable;

        private Label lblValue;

        public frmLinkageLegacy()
        {
            // Runs before InitializeComponent, which fetches every name and caption, including the
            // form title, through HiddenStrings.EEStrings.Get.
            HiddenStrings.EERuntime.Initialize();
            InitializeComponent();
            // Set after InitializeComponent so the icon comes from the running executable.
            base.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }

        /// <summary>
        /// Passing null returns early and keeps the previously stored model rather than clearing
        /// it.
        /// </summary>
        public void SetControls(EVRALIX.EFDC.Model model)
        {
            if (model == null)
            {
                return;
            }
            _model = model;
        }

        private void OnApply(object sender, EventArgs e)
        {
            _ = _model;
        }

        /// <summary>
        /// Only disposes the components container when called from Dispose, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab indexes 29 to 31 put the label first, but a label takes no focus, so Tab moves from
        /// the checkbox to the text box.
        /// </summary>
        private void InitializeComponent()
        {
            grpLinkage = new GroupBox();
            txtValue = new TextBox();
            chkEnable = new CheckBox();
            lblValue = new Label();
            grpLinkage.SuspendLayout();
            SuspendLayout();
            grpLinkage.Controls.Add(txtValue);
            grpLinkage.Controls.Add(chkEnable);
            grpLinkage.Controls.Add(lblValue);
            grpLinkage.Location = new System.Drawing.Point(12, 12);
            grpLinkage.Name = HiddenStrings.EEStrings.Get(unchecked(1262018005 - 1646246638) ^ -384228829);
            grpLinkage.Size = new System.Drawing.Size(293, 48);
            grpLinkage.TabIndex = 28;
            grpLinkage.TabStop = false;
            grpLinkage.Text = HiddenStrings.EEStrings.Get(435681046 ^ 435302684);
            txtValue.Location = new System.Drawing.Point(252, 17);
            txtValue.Name = HiddenStrings.EEStrings.Get(968233399 ^ 968342001);
            txtValue.Size = new System.Drawing.Size(35, 20);
            txtValue.TabIndex = 31;
            chkEnable.AutoSize = true;
            chkEnable.Location = new System.Drawing.Point(6, 19);
            chkEnable.Name = HiddenStrings.EEStrings.Get(-276598196 >> 3 ^ -34479033);
            chkEnable.Size = new System.Drawing.Size(45, 17);
            chkEnable.TabIndex = 30;
            chkEnable.Text = HiddenStrings.EEStrings.Get(-2049530230 ^ -2049538464);
            chkEnable.UseVisualStyleBackColor = true;
            lblValue.Location = new System.Drawing.Point(86, 17);
            lblValue.Name = HiddenStrings.EEStrings.Get(2104714646 ^ 2104713258);
            lblValue.Size = new System.Drawing.Size(164, 20);
            lblValue.TabIndex = 29;
            lblValue.Text = HiddenStrings.EEStrings.Get(116573156 ^ 116852156);
            lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(317, 71);
            Controls.Add(grpLinkage);
            base.Enabled = false;
            base.Name = HiddenStrings.EEStrings.Get(785308945 >> 5 ^ 24361856);
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = HiddenStrings.EEStrings.Get(722003583 ^ 722281363);
            grpLinkage.ResumeLayout(false);
            grpLinkage.PerformLayout();
            ResumeLayout(false);
        }
    }
}
