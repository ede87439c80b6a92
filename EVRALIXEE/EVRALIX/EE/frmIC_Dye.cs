/*
 * Shows and normalizes the dye initial conditions of a model in a small modal dialog. SetControls
 * binds the model's dye classes to the combo box and then snapshots the IC array, its statistics
 * and the raised-option flag. Choosing a class fills the read-only value box. Normalize runs an
 * interpolation dialog and, on OK, swaps in its results, recomputes the statistics and may raise
 * an option flag. Restore puts the snapshot back, and OK closes the dialog keeping any change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace EVRALIX.EE
{
    public class frmIC_Dye : Form
    {
        /// <summary>
        /// Set only by SetControls and read by every handler, so a form built with the
        /// parameterless constructor needs SetControls with a non-null model before its events
        /// fire.
        /// </summary>
        private EVRALIX.EFDC.Model efdcModel;
        private EventHandler refreshHandler;
        private float[][][] backupIC;
        private float[][] backupICStats;
        /// <summary>
        /// True only when this dialog's Normalize raised ISTOPT[3] from 0 to 1, so RestoreIC resets
        /// it to 0 in that case and otherwise leaves the value as it found it.
        /// </summary>
        private bool backupISTOPTRaised;
        private System.ComponentModel.IContainer components;
        private Button btnDyeRestore;
        private Button btnDyeOK;
        private GroupBox grpDyeClasses;
        private ComboBox cbxDyeClasses;
        private Label label2;
        private TextBox txtDyeValue;
        private Label label1;
        private CheckBox chkSTCOND;
        private Button btnDyeNormalize;
        public frmIC_Dye()
        {
            InitializeComponent();
        }
        public frmIC_Dye(EVRALIX.EFDC.Model model, EventHandler OnRefreshEventHandler)
          : this()
        {
            // SetControls runs before refreshHandler is assigned, so nothing raised during binding
            // sees that handler set.
            SetControls(model);
            refreshHandler = OnRefreshEventHandler;
        }
        public void SetControls(EVRALIX.EFDC.Model model)
        {
            // A null model leaves the current model binding and backup untouched.
            if (model == null)
                return;
            efdcModel = model;
            // With one dye class or none the list is disabled, but it is still bound below, so a
            // single class is still shown.
            cbxDyeClasses.Enabled = efdcModel.NDYE > 1;
            // Setting DataSource to null first forces a rebind when the dialog is reused.
            // Assigning the list can raise SelectedIndexChanged, so efdcModel must already be set.
            cbxDyeClasses.DataSource = null;
            cbxDyeClasses.DataSource = efdcModel.DyeModule.Classes;
            // The snapshot is taken after binding, so statistics computed by a
            // SelectedIndexChanged raised during binding become part of the backup.
            BackupIC();
        }
        private void btnDyeNormalize_Click(object sender, EventArgs e)
        {
            List<string> classNames = new List<string>();
            foreach (EVRALIX.EFDC.DyeClass dyeClass in efdcModel.DyeModule.Classes)
                classNames.Add(dyeClass.Name.ToString());
            // The interpolation dialog works on the current IC for the selected class, and its
            // Results replace IC only when it returns OK.
            frmInterpClass<string> interpForm = new frmInterpClass<string>(efdcModel.Grid, efdcModel.DyeModule.IC, classNames, cbxDyeClasses.SelectedIndex, 3);
            interpForm.Text = string.Format("{0} - Normalize {1}", EFDC.Constants.InterpolationFormTitle, "Dye");
            EVRALIX.Utilities.SetControlCenter(this, interpForm);
            if (interpForm.ShowDialog(this) == DialogResult.OK)
            {
                EVRALIX.TrackLogs.InsertCode(93001, "");
                // IC is replaced by a new array reference rather than edited in place, which is
                // the kind of change RestoreIC can undo.
                efdcModel.DyeModule.IC = interpForm.Results;
                // ICStats is cleared before Statistics runs so that line 63 reads values for the
                // new IC, not the old ones.
                efdcModel.DyeModule.ICStats = null;
                efdcModel.DyeModule.Statistics(efdcModel.DyeModule.IC);
                // After normalizing, an option value of 0 is raised to 1; any nonzero value is
                // left as it is.
                if (efdcModel.ISTOPT[3] == 0)
                {
                    efdcModel.ISTOPT[3] = 1;
                    backupISTOPTRaised = true;
                }
                // After normalizing, the first statistic is shown even when the class's ICFLAG is
                // 0, unlike the selection handler.
                txtDyeValue.Text = string.Format("{0:0.0}", efdcModel.DyeModule.ICStats[cbxDyeClasses.SelectedIndex][0]);
            }
        }
        private void cbxDyeClasses_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Statistics run before the empty check, so they are computed even when no class is
            // selected.
            if (efdcModel.DyeModule.ICStats == null)
                efdcModel.DyeModule.Statistics(efdcModel.DyeModule.IC);
            if (cbxDyeClasses.Items.Count <= 0 || cbxDyeClasses.SelectedIndex < 0)
                return;
            // When ICFLAG is 0, the class's own IC value is shown. Otherwise the first statistic
            // for that class is shown with one decimal.
            if (efdcModel.DyeModule.Classes[cbxDyeClasses.SelectedIndex].ICFLAG == 0)
                txtDyeValue.Text = string.Format(@"{0}", efdcModel.DyeModule.Classes[cbxDyeClasses.SelectedIndex].IC);
            else
                txtDyeValue.Text = string.Format(@"{0:0.0}", efdcModel.DyeModule.ICStats[cbxDyeClasses.SelectedIndex][0]);
        }
        /// <summary>
        /// This keeps the same array references, not copies. Restore can only undo a change that
        /// replaced IC with another array; a change made in place to these arrays would still be
        /// there after Restore.
        /// </summary>
        private void BackupIC()
        {
            backupIC = efdcModel.DyeModule.IC;
            backupICStats = efdcModel.DyeModule.ICStats;
            backupISTOPTRaised = false;
        }
        private void RestoreIC()
        {
            efdcModel.DyeModule.IC = backupIC;
            efdcModel.DyeModule.ICStats = backupICStats;
            if (backupISTOPTRaised)
            {
                efdcModel.ISTOPT[3] = 0;
                backupISTOPTRaised = false;
            }
        }
        /// <summary>
        /// The Restore button's DialogResult is Cancel, so clicking it also closes the dialog after
        /// the values are put back.
        /// </summary>
        private void btnDyeRestore_Click(object sender, EventArgs e)
        {
            RestoreIC();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Restore closes the dialog with Cancel and OK closes it with OK, and Enter acts as OK.
        /// The value box is disabled, so it only displays values and edits never reach the model.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmIC_Dye));
            btnDyeRestore = new Button();
            btnDyeOK = new Button();
            grpDyeClasses = new GroupBox();
            cbxDyeClasses = new ComboBox();
            label2 = new Label();
            txtDyeValue = new TextBox();
            label1 = new Label();
            chkSTCOND = new CheckBox();
            btnDyeNormalize = new Button();
            grpDyeClasses.SuspendLayout();
            SuspendLayout();
            btnDyeRestore.DialogResult = DialogResult.Cancel;
            btnDyeRestore.Location = new Point(354, 93);
            btnDyeRestore.Name = "btnDyeRestore";
            btnDyeRestore.Size = new Size(73, 23);
            btnDyeRestore.TabIndex = 37;
            btnDyeRestore.Text = "Restore";
            btnDyeRestore.UseVisualStyleBackColor = true;
            btnDyeRestore.Click += new EventHandler(btnDyeRestore_Click);
            btnDyeOK.DialogResult = DialogResult.OK;
            btnDyeOK.Location = new Point(256, 93);
            btnDyeOK.Name = "btnDyeOK";
            btnDyeOK.Size = new Size(73, 23);
            btnDyeOK.TabIndex = 36;
            btnDyeOK.Text = "OK";
            btnDyeOK.UseVisualStyleBackColor = true;
            grpDyeClasses.Controls.Add(cbxDyeClasses);
            grpDyeClasses.Controls.Add(label2);
            grpDyeClasses.Controls.Add(txtDyeValue);
            grpDyeClasses.Controls.Add(label1);
            grpDyeClasses.Controls.Add(chkSTCOND);
            grpDyeClasses.Controls.Add(btnDyeNormalize);
            grpDyeClasses.Location = new Point(12, 12);
            grpDyeClasses.Name = "grpDyeClasses";
            grpDyeClasses.Size = new Size(415, 77);
            grpDyeClasses.TabIndex = 1;
            grpDyeClasses.TabStop = false;
            grpDyeClasses.Text = "Initial Conditions";
            cbxDyeClasses.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxDyeClasses.FormattingEnabled = true;
            cbxDyeClasses.Location = new Point(302, 14);
            cbxDyeClasses.Name = "cbxDyeClasses";
            cbxDyeClasses.Size = new Size(107, 21);
            cbxDyeClasses.TabIndex = 3;
            cbxDyeClasses.SelectedIndexChanged += new EventHandler(cbxDyeClasses_SelectedIndexChanged);
            label2.Location = new Point(218, 14);
            label2.Name = "label2";
            label2.Size = new Size(78, 20);
            label2.TabIndex = 2;
            label2.Text = "Dye Class";
            label2.TextAlign = ContentAlignment.MiddleRight;
            txtDyeValue.Enabled = false;
            txtDyeValue.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtDyeValue.Location = new Point(214, 43);
            txtDyeValue.Name = "txtDyeValue";
            txtDyeValue.Size = new Size(76, 20);
            txtDyeValue.TabIndex = 5;
            txtDyeValue.Text = "0";
            txtDyeValue.TextAlign = HorizontalAlignment.Center;
            label1.Location = new Point(6, 43);
            label1.Name = "label1";
            label1.Size = new Size(204, 20);
            label1.TabIndex = 4;
            label1.Text = "Dye Level - mg/l";
            label1.TextAlign = ContentAlignment.MiddleRight;
            chkSTCOND.AutoSize = true;
            chkSTCOND.Location = new Point(6, 16);
            chkSTCOND.Name = "chkSTCOND";
            chkSTCOND.Size = new Size(204, 17);
            chkSTCOND.TabIndex = 1;
            chkSTCOND.Text = "Use Initial Conditions From Plotfile";
            chkSTCOND.UseVisualStyleBackColor = true;
            chkSTCOND.Visible = false;
            btnDyeNormalize.Location = new Point(331, 41);
            btnDyeNormalize.Name = "btnDyeNormalize";
            btnDyeNormalize.Size = new Size(78, 23);
            btnDyeNormalize.TabIndex = 6;
            btnDyeNormalize.Text = "Normalize";
            btnDyeNormalize.UseVisualStyleBackColor = true;
            btnDyeNormalize.Click += new EventHandler(btnDyeNormalize_Click);
            AcceptButton = btnDyeOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(439, 128);
            Controls.Add(grpDyeClasses);
            Controls.Add(btnDyeRestore);
            Controls.Add(btnDyeOK);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)componentResourceManager.GetObject(@"$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmIC_Cohesive";
            Text = "EE - Dye IC";
            grpDyeClasses.ResumeLayout(false);
            grpDyeClasses.PerformLayout();
            ResumeLayout(false);
        }
    }
}
