/*
 * Edits the model's BSC value with a spinner that runs from 0 to 1 in steps of 0.01. Load copies
 * the stored value into the spinner when it fits that range. Only the OK click writes the spinner
 * value back, and both help entry points show the same help.
 */
namespace EVRALIX.EE.Hydrodynamics
{
    using System;
    using System.Windows.Forms;

    public class frmDensityEffects : Form
    {
        private EVRALIX.EFDC.Model m_model;
        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private Label lblBSC;
        private NumericUpDown numBSC;
        private ToolTip toolTip;

        public frmDensityEffects(EVRALIX.EFDC.Model model)
        {
            m_model = model;
            InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the OK button writes back; closing or Cancel leaves the model unchanged.
            m_model.BSC = (double)this.numBSC.Value;
        }

        private void frmDensityEffects_Load(object sender, EventArgs e)
        {
            // The decimal cast throws OverflowException for NaN or infinite values.
            var val = (decimal)m_model.BSC;
            // A stored value outside the spinner's range would make setting Value throw, so it is
            // skipped and the spinner keeps its default.
            if (val <= numBSC.Maximum && val >= numBSC.Minimum)
            {
                numBSC.Value = val;
            }
        }

        private void frmDensityEffects_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
            // Cancelling the event keeps the form from entering the question-mark cursor mode.
            e.Cancel = true;
        }

        private void frmDensityEffects_HelpRequested(object sender, HelpEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
            e.Handled = true;
        }
        /// <summary>
        /// components owns the ToolTip, so disposing the container releases it along with the form.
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
        /// The Increment bits encode 1 with scale 2, which is 0.01. Maximum is 1, and Minimum keeps
        /// its default of 0. These bounds are the range Load checks before setting Value.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            lblBSC = new System.Windows.Forms.Label();
            numBSC = new NumericUpDown();
            toolTip = new System.Windows.Forms.ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)(this.numBSC)).BeginInit();
            SuspendLayout();
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(162, 97);
            btnCancel.Name = HiddenStrings.EEStrings.Get(1543412711 ^ 1543411887);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 103;
            btnCancel.Text = HiddenStrings.EEStrings.Get(-656249745 ^ -656260217);
            btnCancel.UseVisualStyleBackColor = true;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(81, 97);
            btnOK.Name = HiddenStrings.EEStrings.Get(785308945 >> 5 ^ 24540634);
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 102;
            btnOK.Text = HiddenStrings.EEStrings.Get(unchecked(367687729 - -402334483) ^ 770028698);
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            lblBSC.Location = new System.Drawing.Point(12, 36);
            lblBSC.Name = HiddenStrings.EEStrings.Get(unchecked(-(208256076)) ^ -208256858);
            lblBSC.Size = new System.Drawing.Size(144, 20);
            lblBSC.TabIndex = 105;
            lblBSC.Text = HiddenStrings.EEStrings.Get(-324982385 ^ -324441513);
            lblBSC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            numBSC.DecimalPlaces = 2;
            numBSC.Increment = new decimal(new int[]{1, 0, 0, 131072});
            numBSC.Location = new System.Drawing.Point(162, 36);
            numBSC.Maximum = new decimal(new int[]{1, 0, 0, 0});
            numBSC.Name = HiddenStrings.EEStrings.Get(1381170779 ^ 1381678503);
            numBSC.Size = new System.Drawing.Size(75, 20);
            numBSC.TabIndex = 106;
            toolTip.SetToolTip(numBSC, HiddenStrings.EEStrings.Get(2131573345 ^ -1795189775 ^ -335876730));
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(249, 132);
            Controls.Add(this.numBSC);
            Controls.Add(this.lblBSC);
            Controls.Add(this.btnCancel);
            Controls.Add(this.btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            Margin = new System.Windows.Forms.Padding(6);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = HiddenStrings.EEStrings.Get(-973872551 >> 3 ^ -122275617);
            Tag = HiddenStrings.EEStrings.Get(unchecked(-(208256076)) ^ -207747314);
            Text = HiddenStrings.EEStrings.Get(-289089772 ^ -288582716);
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(frmDensityEffects_HelpButtonClicked);
            Load += new EventHandler(frmDensityEffects_Load);
            HelpRequested += new HelpEventHandler(frmDensityEffects_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.numBSC)).EndInit();
            ResumeLayout(false);
        }
    }
}
