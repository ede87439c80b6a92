using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The sediment diagenesis dialog's layout, which the first commit lacks (frmWQDiagenesisInput.ReactionFormDesigner.cs
    /// is another dialog's designer code): a plain InitializeComponent for the controls frmWQDiagenesisInput.cs
    /// declares, the handlers of the code pieces wired, the texts its code takes from the form's resources,
    /// and the two checks its pieces name.
    /// </summary>
    public partial class frmWQDiagenesisInput
    {
        private bool m_FractionsValid;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            FormLayout.CreateControls(this);
            this.ToolTip1 = new ToolTip(this.components);
            this.ErrorProvider1 = new ErrorProvider(this.components) { ContainerControl = this };
            this.SuspendLayout();
            this.Text = "Sediment Diagenesis";
            this.ClientSize = new Size(860, 600);
            this.HelpButton = true;
            this.TabControl1.Dock = DockStyle.Fill;
            this.TabControl1.TabPages.AddRange(new[] { this.tpBenthicFlux, this.tpConstantBen, this.tpImportedBen, this.tpInternalBen });
            this.tpBenthicFlux.Text = "Benthic Fluxes";
            this.tpConstantBen.Text = "Constants";
            this.tpImportedBen.Text = "Initial Conditions";
            this.tpInternalBen.Text = "Zones";
            this.optdDtDEnd.Text = "Specified fluxes";
            this.optEpCBEnd.Text = "Sediment diagenesis";
            this.optBen.Text = "Fluxes with temperature";
            this.grpBenOption.Size = new Size(520, 56);
            FormLayout.Flow(this.grpBenOption, this.optdDtDEnd, this.optEpCBEnd, this.optBen);
            this.cboBenMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBenMode.Items.AddRange(new object[] { "Constant", "Spatially varying", "Restart file" });
            this.ComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBox1.Items.AddRange(new object[] { "Dissolved", "Particulate", "Benthic Layer Thickness" });
            this.chkHysteresis.Text = "Hysteresis";
            this.chkReSusp.Text = "Restart";
            this.chkZeroBen.Text = "Zero benthic";
            this.nBenSet.Minimum = this.nBenTimes.Minimum = this.NumericUpDown1.Minimum = 1;
            this.nBenSet.Tag = this.nBenTimes.Tag = this.NumericUpDown1.Tag = 1m;
            FormLayout.Flow(this.tpBenthicFlux, this.grpBenOption, this.nBenSet, this.txtnBenSet, this.nBenTimes, this.txtnBenTimes, this.txtBenTime,
                this.txtSBENP, this.txtSBENNH4, this.txtSBENNO3, this.txtSBENSAD, this.txtSBENCOD, this.txtSOD, this.txtSTEMFAC, this.txtTEMSB,
                this.Button1, this.Button2, this.Button3, this.cmdBGCMore, this.grpBGCConst, this.grpBGCLimits, this.grpBGCModelMenu);
            FormLayout.Flow(this.tpConstantBen, this.TextBox2, this.TextBox3, this.TextBox4, this.TextBox5, this.TextBox6, this.TextBox7, this.TextBox8,
                this.TextBox9, this.TextBox10, this.TextBox11, this.chkHysteresis, this.TextBox1, this.chkReSusp, this.chkZeroBen,
                this.Button4, this.Button5, this.Button6, this.Button7, this.Button8, this.Button9, this.Button10, this.Button11, this.Button12);
            FormLayout.Flow(this.tpImportedBen, this.cboBenMode, this.btnBenImport, this.cmdCopyFromBenthicFluxes, this.ComboBox1);
            FormLayout.Flow(this.tpInternalBen, this.NumericUpDown1, this.TextBox21, this.TextBox12, this.TextBox13, this.TextBox14, this.TextBox15,
                this.TextBox16, this.TextBox17, this.TextBox18, this.TextBox19, this.TextBox20, this.Button13, this.Button14);
            this.btnOK.Text = "OK";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = FormLayout.Flow(this, this.btnOK, this.btnCancel);
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            this.Controls.Add(this.TabControl1);
            this.TabControl1.BringToFront();
            this.CancelButton = this.btnCancel;

            string[] texts = { "Benthic More", "Decay Constants", "Stoichiometry", "Nutrients", "Sulfide/Methane", "Oxygen Ratios", "Silica",
                "Benthic Stress", "Fractions", "Import", "Browse", "Spatial Values", "Map Zones", "Zones" };
            System.EventHandler[] clicks = { this.cmdBenMore_Click, this.btnDecayConstants_Click, this.btnStoichiometry_Click, this.NutrientOptions_Click,
                this.SulfideMethaneOptions_Click, this.OxygenRatioOptions_Click, this.SilicaOptions_Click, this.BenthicStressOptions_Click,
                this.btnFractions_Click, this.ImportFromFile_Click, this.btnBrowse_Click, this.btnSpatialValues_Click, this.tsbtnMapBenToWQZone_Click,
                this.tsbtnWQBenZone_Click };
            Button[] commands = { this.Button1, this.Button2, this.Button3, this.Button4, this.Button5, this.Button6, this.Button7, this.Button8,
                this.Button9, this.Button10, this.Button11, this.Button12, this.Button13, this.Button14 };
            for (int i = 0; i < commands.Length; i++)
            {
                commands[i].Text = texts[i];
                commands[i].Click += clicks[i];
            }
            this.cmdBGCMore.Text = "More";
            this.cmdBGCMore.Click += this.cmdBGCMore_Click;
            this.btnOK.Click += this.btnOK_Click;
            this.optdDtDEnd.CheckedChanged += this.FirstMode_Changed;
            this.optEpCBEnd.CheckedChanged += this.SecondMode_Changed;
            this.optBen.CheckedChanged += this.ThirdMode_Changed;
            this.cboBenMode.SelectedIndexChanged += this.InitialConditionOption_SelectedIndexChanged;
            this.ComboBox1.SelectedIndexChanged += this.cboInterpolationItem_SelectedIndexChanged;
            this.nBenTimes.ValueChanged += this.SODChlA_ValueChanged;
            this.nBenSet.ValueChanged += this.nupdnChlSOD_ValueChanged;
            this.NumericUpDown1.ValueChanged += this.nupdnFlxLayer_ValueChanged;
            this.chkHysteresis.CheckedChanged += this.cbSODEditChl_CheckedChanged;
            this.txtnBenSet.KeyDown += this.cbSODEditChl_KeyDown;
            this.txtnBenTimes.KeyDown += this.SODNTimes_KeyDown;
            this.TextBox21.KeyDown += this.txtNumZones_KeyDown;
            this.Load += this.frmWQDiagenesisInput_Load;
            this.HelpButtonClicked += this.frmWQDiagenesisInput_HelpButtonClicked;
            this.HelpRequested += this.frmWQDiagenesisInput_HelpRequested;
            this.ResumeLayout(false);
        }

        /// <summary>The decay constants dialog takes numbers only.</summary>
        private void DecayConstants_ValidateData(object sender, EVRALIX.ValidateDataEventArgs e)
        {
            bool valid = true;
            for (int row = 0; row < e.Options.nOpts; row++)
            {
                float value;
                bool ok = float.TryParse(e.Options.Def[row], out value);
                e.Table.Rows[row].Cells[1].ErrorText = ok ? "" : "Value must be numeric.";
                valid &= ok;
            }
            e.Result = valid;
        }

        /// <summary>The form's texts (the first commit has no resources for them).</summary>
        internal static class _MyResources_frmWQDiagenesisInput
        {
            internal const string _015 = "The benthic flux times must increase.";
            internal const string _019 = "{0}\\{1}";
            internal const string _020 = "Algal Death Fractions to Sediment Diagenesis";
            internal const string _021 = "{0}: PON fraction to G1";
            internal const string _022 = "{0}: PON fraction to G2";
            internal const string _023 = "{0}: PON fraction to G3";
            internal const string _024 = "{0}: POP fraction to G1";
            internal const string _025 = "{0}: POP fraction to G2";
            internal const string _026 = "{0}: POP fraction to G3";
            internal const string _027 = "{0}: POC fraction to G1";
            internal const string _028 = "{0}: POC fraction to G2";
            internal const string _029 = "{0}: POC fraction to G3";
            internal const string _037 = "Sediment Diagenesis Constants";
            internal const string _038 = "rM1";
            internal const string _039 = "rM2";
            internal const string _040 = "ThDd";
            internal const string _041 = "ThDp";
            internal const string _042 = "GPOCr";
            internal const string _043 = "KMDp";
            internal const string _044 = "KST";
            internal const string _045 = "DpMIN";
            internal const string _046 = "RBIBT";
        }
    }
}
