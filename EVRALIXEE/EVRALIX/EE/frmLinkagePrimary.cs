/*
 * Builds a dialog whose group holds four checkboxes and two right-aligned labels, keeps the model
 * passed to SetControls in _model, and records tracking code 85001 through TrackLogs.InsertCode
 * whenever chkFirst changes state. Every name and caption is fetched through
 * HiddenStrings.EEStrings.Get inside InitializeComponent, which the constructor runs only after
 * HiddenStrings.EERuntime.Initialize.
 */
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using System;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Starts disabled and centred on its parent; the caller must enable it before the checkboxes
    /// respond to the user.
    /// </summary>
    public class frmLinkagePrimary : Form
    {
        /// <summary>
        /// Null until SetControls receives a non-null model.
        /// </summary>
        private EVRALIX.EFDC.Model _model;

        private System.ComponentModel.IContainer components;

        private GroupBox grpLinkage;

        private CheckBox chkFirst;

        private Label lblFirst;

        private CheckBox chkOptionB;

        private CheckBox chkOptionA;

        private Label lblSecond;

        private CheckBox chkSecond;

        public frmLinkagePrimary()
        {
            HiddenStrings.EERuntime.Initialize();
            InitializeComponent();
            // Applied after InitializeComponent so the executable's own icon is the one shown.
            base.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }

        /// <summary>
        /// A null model is ignored and any previously stored model stays in place.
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
        /// CheckedChanged fires on both ticking and unticking, and on changes made from code, so
        /// code 85001 is recorded each time.
        /// </summary>
        private void chkFirst_CheckedChanged(object sender, EventArgs e)
        {
            TrackLogs.InsertCode(85001, "");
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
        /// chkFirst and chkSecond are uncaptioned 15 by 14 boxes at x 291, right of their labels;
        /// chkFirst is the only control given an event handler, and tab order runs lblFirst,
        /// chkFirst, chkOptionA, chkOptionB, lblSecond, chkSecond.
        /// </summary>
        private void InitializeComponent()
        {
            grpLinkage = new GroupBox();
            chkOptionB = new CheckBox();
            chkOptionA = new CheckBox();
            lblSecond = new Label();
            lblFirst = new Label();
            chkSecond = new CheckBox();
            chkFirst = new CheckBox();
            grpLinkage.SuspendLayout();
            SuspendLayout();
            grpLinkage.Controls.Add(chkOptionB);
            grpLinkage.Controls.Add(chkOptionA);
            grpLinkage.Controls.Add(lblSecond);
            grpLinkage.Controls.Add(lblFirst);
            grpLinkage.Controls.Add(chkSecond);
            grpLinkage.Controls.Add(chkFirst);
            grpLinkage.Location = new System.Drawing.Point(12, 12);
            grpLinkage.Name = HiddenStrings.EEStrings.Get(1424425023 ^ 1424425211);
            grpLinkage.Size = new System.Drawing.Size(312, 87);
            grpLinkage.TabIndex = 28;
            grpLinkage.TabStop = false;
            grpLinkage.Text = HiddenStrings.EEStrings.Get(54768780 ^ 54949344);
            chkOptionB.AutoSize = true;
            chkOptionB.Location = new System.Drawing.Point(6, 61);
            chkOptionB.Name = HiddenStrings.EEStrings.Get(-710900204 ^ -710587496);
            chkOptionB.Size = new System.Drawing.Size(93, 17);
            chkOptionB.TabIndex = 4;
            chkOptionB.Text = HiddenStrings.EEStrings.Get(1004576597 ^ 1004887709);
            chkOptionB.UseVisualStyleBackColor = true;
            chkOptionA.AutoSize = true;
            chkOptionA.Location = new System.Drawing.Point(6, 38);
            chkOptionA.Name = HiddenStrings.EEStrings.Get(128374093 ^ 128409411);
            chkOptionA.Size = new System.Drawing.Size(95, 17);
            chkOptionA.TabIndex = 3;
            chkOptionA.Text = HiddenStrings.EEStrings.Get(~204069436 ^ -203982851);
            chkOptionA.UseVisualStyleBackColor = true;
            lblSecond.Location = new System.Drawing.Point(148, 58);
            lblSecond.Name = HiddenStrings.EEStrings.Get(1162144935 ^ 1162145717);
            lblSecond.Size = new System.Drawing.Size(138, 20);
            lblSecond.TabIndex = 5;
            lblSecond.Text = HiddenStrings.EEStrings.Get(-667032687 ^ 1318815818 ^ -1767538747);
            lblSecond.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblFirst.Location = new System.Drawing.Point(30, 15);
            lblFirst.Name = HiddenStrings.EEStrings.Get(-1657897911 ^ -1657898507);
            lblFirst.Size = new System.Drawing.Size(259, 20);
            lblFirst.TabIndex = 1;
            lblFirst.Text = HiddenStrings.EEStrings.Get(unchecked(488909907 - -2145286189) ^ -1660459402);
            lblFirst.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkSecond.Location = new System.Drawing.Point(291, 62);
            chkSecond.Name = HiddenStrings.EEStrings.Get(1247486763 ^ 1247735433);
            chkSecond.Size = new System.Drawing.Size(15, 14);
            chkSecond.TabIndex = 6;
            chkSecond.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkSecond.UseVisualStyleBackColor = true;
            chkFirst.Location = new System.Drawing.Point(291, 20);
            chkFirst.Name = HiddenStrings.EEStrings.Get(unchecked(-1343176046 - -232924495) ^ -1109972391);
            chkFirst.Size = new System.Drawing.Size(15, 14);
            chkFirst.TabIndex = 2;
            chkFirst.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkFirst.UseVisualStyleBackColor = true;
            chkFirst.CheckedChanged += chkFirst_CheckedChanged;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(344, 112);
            Controls.Add(grpLinkage);
            base.Enabled = false;
            base.Name = HiddenStrings.EEStrings.Get(unchecked(313918051 + 1404598871) ^ 1718333782);
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = HiddenStrings.EEStrings.Get(unchecked(1525325642 - -914271059) ^ -1855157263);
            grpLinkage.ResumeLayout(false);
            grpLinkage.PerformLayout();
            ResumeLayout(false);
        }
    }
}
