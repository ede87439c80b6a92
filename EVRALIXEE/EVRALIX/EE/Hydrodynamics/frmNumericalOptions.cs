/*
 * A modal dialog that copies hydrodynamic numerical settings from an EFDC.Model into its controls
 * on Load and writes them back only when OK passes validation. The two element-dimension radio
 * buttons decide which other inputs are enabled. The ASR, SQV strength and pressure-gradient
 * controls are hidden, but their values are still loaded and saved, so those settings round-trip
 * unchanged. Cancel leaves the model untouched.
 */
using System;
using System.Windows.Forms;

namespace EVRALIX.EE.Hydrodynamics
{
    /// <summary> Form: dialog displaying 3d element and numerical options for the hydrodynamics. </summary>
    /// <seealso cref="System.Windows.Forms.Form" />
    public class frmNumericalOptions : Form
    {
        /// <summary>
        /// Model the dialog edits in place; the caller owns it and sees every change btnOK_Click
        /// writes, with no copy to roll back.
        /// </summary>
        protected EFDC.Model m_model;


        /// <summary> set to true if the series has been changed. </summary>
        public bool isDataSeriesChanged;

        #region Windows Form Designer generated code
        /// <summary>
        /// Holds toolTip1 so that Dispose releases it along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private ToolTip toolTip1;
        private ComboBox cboConservativeScheme;
        private Label label11;
        private TextBox txtSteadyConvCriteria;
        private Label lblWDIR_03;
        private ComboBox cboInternalPressGradCorr;
        private Label label36;
        private RadioButton rb2dElem;
        private Label label6;
        private RadioButton rb3dElem;
        private TextBox txtSQVRegStrength;
        private Label label1;
        private TextBox txtASR;
        private Label label2;
        #endregion


        /// <summary> Initializes a new instance of the <see cref="frmNumericalOptions" /> class. </summary>
        /// <param name="model">The model object.</param>
        public frmNumericalOptions(EFDC.Model model)
        {
            InitializeComponent();

            // Stored after InitializeComponent but before Load fires, so frmNumericalOptions_Load
            // can read the model when the dialog is shown.
            m_model = model;

            // Uses the running executable's icon for the dialog.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }


        /// <summary> handles the Load event of the frmNumericalOptions control. </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void frmNumericalOptions_Load(object sender, EventArgs e)
        {
            // Setting these radio buttons fires their CheckedChanged handlers, which enable or
            // disable the 3D-only inputs. If IS2TIM is neither 0 nor 1, both buttons end up
            // unchecked; for example, IS2TIM = 2 leaves both clear, and OK then saves 1.
            rb3dElem.Checked = m_model.HydroModule.IS2TIM == 0;
            rb2dElem.Checked = m_model.HydroModule.IS2TIM == 1;
            txtSteadyConvCriteria.Text = m_model.Timing.NTSTBC.ToString();
            txtASR.Text = m_model.HydroModule.IRVEC.ToString();
            txtSQVRegStrength.Text = m_model.HydroModule.RSQM.ToString();
            // ISCDMA and IINTPG are used directly as list positions; for example, ISCDMA = 1
            // selects "TVD (Min-Mod limiter)". A value outside 0 to 2 makes the SelectedIndex
            // setter throw, and Load does not catch it.
            cboConservativeScheme.SelectedIndex = m_model.HydroModule.ISCDMA;
            cboInternalPressGradCorr.SelectedIndex = m_model.HydroModule.IINTPG;
        }


        /// <summary> handles the Click event of the btnOK control. </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            int iTemp = 0;
            double dTemp = 0;

            // Each field is written to the model as soon as it parses. If a later field fails, the
            // earlier ones stay stored even though the dialog remains open.
            try
            {
                // Parses with the current culture, the same culture ToString used in Load, so
                // unedited values parse back unchanged.
                if(!int.TryParse(txtSteadyConvCriteria.Text, out iTemp))
                {
                    MessageBox.Show("Please enter a valid value for the Steady Conv. Criteria field", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtSteadyConvCriteria.Focus();
                    return;
                }
                else
                {
                    m_model.Timing.NTSTBC = iTemp;
                }

                if(!int.TryParse(txtASR.Text, out iTemp))
                {
                    MessageBox.Show("Please enter a valid value for the ASR field", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtASR.Focus();
                    return;
                }
                else
                {
                    m_model.HydroModule.IRVEC = iTemp;
                }

                // txtSQVRegStrength is hidden, so in normal use it still holds the text Load put
                // there and parses back to the same RSQM.
                if(!double.TryParse(txtSQVRegStrength.Text, out dTemp))
                {
                    MessageBox.Show("Please enter a valid value for the Regularization Strength field", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtSQVRegStrength.Focus();
                    return;
                }
                else
                {
                    m_model.HydroModule.RSQM = dTemp;
                }

                m_model.HydroModule.ISCDMA = cboConservativeScheme.SelectedIndex;
                m_model.HydroModule.IINTPG = cboInternalPressGradCorr.SelectedIndex;
                // The 3D button maps to 0; every other state, including neither button checked,
                // maps to 1.
                m_model.HydroModule.IS2TIM = rb3dElem.Checked ? 0 : 1;
                // btnOK has no designer DialogResult, so this assignment is what closes the modal
                // dialog with OK.
                DialogResult = DialogResult.OK;
            }
            catch(Exception exc)
            {
                // On an exception DialogResult is never set, so the dialog stays open and the
                // error only goes to the console.
                Console.WriteLine(exc);
            }
        }


        /// <summary> handles the Click event of the btnCancel control. </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel also has DialogResult.Cancel, so the caller sees Cancel and no model field
            // has been written.
            Close();
        }


        /// <summary> handles the HelpButtonClicked event of the frmNumericalOptions control. </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void frmNumericalOptions_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
            // Cancelling stops the form from entering the default context-help cursor mode after
            // showing help.
            e.Cancel = true;
        }


        /// <summary> handles the HelpRequested event of the frmNumericalOptions control. </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.HelpEventArgs" /> instance containing the event data.</param>
        private void frmNumericalOptions_HelpRequested(object sender, HelpEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);

            // Marks the F1 request as handled so it does not bubble to the parent control.
            e.Handled = true;
        }

        /// <summary> handles the CheckedChanged event of the rb2dElem control. </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void rbWaveAdvection_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio handlers read rb3dElem rather than the sender, so whichever one fires
            // during a switch, the result is the same: these inputs are enabled only for 3D
            // elements.
            txtSteadyConvCriteria.Enabled = rb3dElem.Checked;
            label11.Enabled = rb3dElem.Checked;
            cboConservativeScheme.Enabled = rb3dElem.Checked;
            EVRALIX.TrackLogs.InsertCode(55001, "");
        }


        /// <summary> handles the CheckedChanged event of the rb3dElem control. </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void rbMomentum_CheckedChanged(object sender, EventArgs e)
        {
            // Same logic as the 2D handler; both fire on each switch, once for the button losing
            // its check and once for the one gaining it.
            txtSteadyConvCriteria.Enabled = rb3dElem.Checked;
            label11.Enabled = rb3dElem.Checked;
            cboConservativeScheme.Enabled = rb3dElem.Checked;
            EVRALIX.TrackLogs.InsertCode(55001, "");
        }


        /// <summary> Clean up any resources being used. </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose, not during finalization.
            if(disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }


        /// <summary> Initializes the component. </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cboConservativeScheme = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtSteadyConvCriteria = new System.Windows.Forms.TextBox();
            this.lblWDIR_03 = new System.Windows.Forms.Label();
            this.cboInternalPressGradCorr = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.rb2dElem = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.rb3dElem = new System.Windows.Forms.RadioButton();
            this.txtSQVRegStrength = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtASR = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(424, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.Location = new System.Drawing.Point(338, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 100;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cboConservativeScheme
            // 
            this.cboConservativeScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConservativeScheme.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cboConservativeScheme.FormattingEnabled = true;
            this.cboConservativeScheme.Items.AddRange(new object[] {
            "Disabled",
            "TVD (Min-Mod limiter)",
            "First Order Upwind "});
            this.cboConservativeScheme.Location = new System.Drawing.Point(236, 72);
            this.cboConservativeScheme.Name = "cboConservativeScheme";
            this.cboConservativeScheme.Size = new System.Drawing.Size(263, 21);
            this.cboConservativeScheme.TabIndex = 108;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(10, 72);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(223, 20);
            this.label11.TabIndex = 107;
            this.label11.Text = "Conservative Mom. Scheme:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSteadyConvCriteria
            // 
            this.txtSteadyConvCriteria.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtSteadyConvCriteria.Location = new System.Drawing.Point(236, 44);
            this.txtSteadyConvCriteria.Name = "txtSteadyConvCriteria";
            this.txtSteadyConvCriteria.Size = new System.Drawing.Size(83, 20);
            this.txtSteadyConvCriteria.TabIndex = 106;
            this.txtSteadyConvCriteria.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblWDIR_03
            // 
            this.lblWDIR_03.Location = new System.Drawing.Point(1, 44);
            this.lblWDIR_03.Name = "lblWDIR_03";
            this.lblWDIR_03.Size = new System.Drawing.Size(232, 20);
            this.lblWDIR_03.TabIndex = 105;
            this.lblWDIR_03.Text = "Steady State conv. Criteria (Num. < 0):";
            this.lblWDIR_03.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboInternalPressGradCorr
            // 
            this.cboInternalPressGradCorr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInternalPressGradCorr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cboInternalPressGradCorr.FormattingEnabled = true;
            this.cboInternalPressGradCorr.Items.AddRange(new object[] {
            "Not Included",
            "Hybrid Part. Finite Dif. (Pal.Ê)",
            "Barotropic Correction (Mellor,Ezer,Oey"});
            this.cboInternalPressGradCorr.Location = new System.Drawing.Point(236, 102);
            this.cboInternalPressGradCorr.Name = "cboInternalPressGradCorr";
            this.cboInternalPressGradCorr.Size = new System.Drawing.Size(263, 21);
            this.cboInternalPressGradCorr.TabIndex = 110;
            this.cboInternalPressGradCorr.Visible = false;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(10, 102);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(223, 20);
            this.label36.TabIndex = 109;
            this.label36.Text = "Internal Pressure Gradient Correction:";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label36.Visible = false;
            // 
            // rb2dElem
            // 
            this.rb2dElem.AutoSize = true;
            this.rb2dElem.Location = new System.Drawing.Point(179, 21);
            this.rb2dElem.Name = "rb2dElem";
            this.rb2dElem.Size = new System.Drawing.Size(82, 17);
            this.rb2dElem.TabIndex = 103;
            this.rb2dElem.Text = "2D Elements";
            this.rb2dElem.UseVisualStyleBackColor = true;
            this.rb2dElem.CheckedChanged += new System.EventHandler(this.rbWaveAdvection_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(7, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(165, 20);
            this.label6.TabIndex = 102;
            this.label6.Text = "Element Dimension:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rb3dElem
            // 
            this.rb3dElem.AutoSize = true;
            this.rb3dElem.Checked = true;
            this.rb3dElem.Location = new System.Drawing.Point(289, 21);
            this.rb3dElem.Name = "rb3dElem";
            this.rb3dElem.Size = new System.Drawing.Size(82, 17);
            this.rb3dElem.TabIndex = 104;
            this.rb3dElem.TabStop = true;
            this.rb3dElem.Text = "3D Elements";
            this.rb3dElem.UseVisualStyleBackColor = true;
            this.rb3dElem.CheckedChanged += new System.EventHandler(this.rbMomentum_CheckedChanged);
            // 
            // txtSQVRegStrength
            // 
            this.txtSQVRegStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtSQVRegStrength.Location = new System.Drawing.Point(416, 132);
            this.txtSQVRegStrength.Name = "txtSQVRegStrength";
            this.txtSQVRegStrength.Size = new System.Drawing.Size(83, 20);
            this.txtSQVRegStrength.TabIndex = 114;
            this.txtSQVRegStrength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtSQVRegStrength.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(325, 132);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 20);
            this.label1.TabIndex = 113;
            this.label1.Text = "SQV Reg Strength:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Visible = false;
            // 
            // txtASR
            // 
            this.txtASR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtASR.Location = new System.Drawing.Point(236, 132);
            this.txtASR.Name = "txtASR";
            this.txtASR.Size = new System.Drawing.Size(83, 20);
            this.txtASR.TabIndex = 112;
            this.txtASR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtASR.Visible = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(223, 20);
            this.label2.TabIndex = 111;
            this.label2.Text = "ASR:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Visible = false;
            // 
            // frmNumericalOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 235);
            this.Controls.Add(this.cboConservativeScheme);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtSteadyConvCriteria);
            this.Controls.Add(this.lblWDIR_03);
            this.Controls.Add(this.cboInternalPressGradCorr);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.rb2dElem);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.rb3dElem);
            this.Controls.Add(this.txtSQVRegStrength);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtASR);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNumericalOptions";
            this.Tag = "frmNumericalOptions";
            this.Text = "Numerical Options";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmNumericalOptions_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmNumericalOptions_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmNumericalOptions_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
