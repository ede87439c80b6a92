using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The algal group dialog's layout, which the first commit lacks: the controls its .2 and .3
    /// pieces use (frmAlgalGroup.cs declares another, numbered set), a plain InitializeComponent, the
    /// group being edited and the loading steps the constructors call.
    /// </summary>
    public partial class frmAlgalGroup
    {
        private Button btnReplicate;
        private CheckBox chkGroups4And5;
        private CheckBox chkMobilityFlag;
        private CheckBox chkOptionB;
        private CheckBox chkOptionC;
        private CheckBox chkOptionD;
        private CheckBox chkSalinityToxicityFlag;
        private CheckBox chkSilicaActiveFlag;
        private CheckBox chkWinterBloom;
        private ComboBox cmbGroupIndex;
        private ComboBox cmbLimVel;
        private GroupBox groups4And5Extra;
        private GroupBox grpDON;
        private GroupBox grpbPOC;
        private Label lbl95;
        private Label lblGroup1Sum;
        private Label lblGroup2Sum;
        private Label lblGroup3Sum;
        private Label lblGroup4Sum;
        private Label lblGroup5Sum;
        private Label lblGroup6Sum;
        private Label lblGroup7Sum;
        private GroupBox optionBDependent1;
        private GroupBox optionBDependent2;
        private GroupBox optionBDependent3;
        private GroupBox optionBDependent4;
        private GroupBox optionCDependent1;
        private GroupBox optionCDependent2;
        private GroupBox optionCDependent3;
        private GroupBox optionCDependent4;
        private GroupBox optionDDependent;
        private TabControl tabControlAlgalRates;
        private Label toolTipTarget;
        private TextBox txtBasalMetabolicRate;
        private TextBox txtBeta;
        private TextBox txtChlaCarbonRatio;
        private TextBox txtFNPOC1;
        private TextBox txtFNPOC2;
        private TextBox txtFNPOC3;
        private TextBox txtFNPON;
        private TextBox txtFNPON2;
        private TextBox txtFNPON3;
        private TextBox txtFNPOP1;
        private TextBox txtFNPOP2;
        private TextBox txtFNPOP3;
        private TextBox txtFcdoc;
        private TextBox txtFcdom;
        private TextBox txtFcpocl;
        private TextBox txtFcpocr;
        private TextBox txtFndom;
        private TextBox txtFndon;
        private TextBox txtFnnh4;
        private TextBox txtFnpocl;
        private TextBox txtFnpocr;
        private TextBox txtFnpomp;
        private TextBox txtFnpomr;
        private TextBox txtFnsrp;
        private TextBox txtFpdoc;
        private TextBox txtFpdom;
        private TextBox txtFpipr;
        private TextBox txtFppocl;
        private TextBox txtFppocr;
        private TextBox txtFppomp;
        private TextBox txtFppomr;
        private TextBox txtFpsrp;
        private TextBox txtFsa;
        private TextBox txtFsas;
        private TextBox txtFsi;
        private TextBox txtFsia;
        private TextBox txtGroup1Value1;
        private TextBox txtGroup1Value2;
        private TextBox txtGroup1Value3;
        private TextBox txtGroup2Value1;
        private TextBox txtGroup2Value2;
        private TextBox txtGroup2Value3;
        private TextBox txtGroup2Value4;
        private TextBox txtGroup3Value1;
        private TextBox txtGroup3Value2;
        private TextBox txtGroup3Value3;
        private TextBox txtGroup3Value4;
        private TextBox txtGroup4Value1;
        private TextBox txtGroup4Value2;
        private TextBox txtGroup5Value1;
        private TextBox txtGroup5Value2;
        private TextBox txtGroup6Value1;
        private TextBox txtGroup6Value2;
        private TextBox txtGroup6Value3;
        private TextBox txtGroup6Value4;
        private TextBox txtGroup7Value1;
        private TextBox txtGroup7Value2;
        private TextBox txtGroup7Value3;
        private TextBox txtGroup7Value4;
        private TextBox txtHs;
        private TextBox txtKhdoc;
        private TextBox txtKhn;
        private TextBox txtKhp;
        private TextBox txtKhs;
        private TextBox txtKht;
        private TextBox txtKlt;
        private TextBox txtKtb;
        private TextBox txtLF_Param_A;
        private TextBox txtLF_Param_B;
        private TextBox txtLF_Param_C;
        private TextBox txtLF_Param_D;
        private TextBox txtLF_Param_E;
        private TextBox txtMaximumGrowthRate;
        private TextBox txtMin;
        private TextBox txtN2C;
        private TextBox txtNWQ;
        private TextBox txtName;
        private TextBox txtNminusFix;
        private TextBox txtO2C;
        private TextBox txtOhp;
        private TextBox txtOht;
        private TextBox txtOlp;
        private TextBox txtOlt;
        private TextBox txtOptimumLightLimitationDepth;
        private TextBox txtPDON;
        private TextBox txtPDON2;
        private TextBox txtPDOP;
        private TextBox txtPDOP2;
        private TextBox txtPDSi;
        private TextBox txtPPOC;
        private TextBox txtPSPOC;
        private TextBox txtPSPON;
        private TextBox txtPSPOP;
        private TextBox txtPSU;
        private TextBox txtPredationAmount;
        private TextBox txtRespO2C;
        private TextBox txtS2C;
        private TextBox txtSalinityToxicity;
        private TextBox txtShp;
        private TextBox txtSinkingRate;
        private TextBox txtSlp;
        private TextBox txtTRatio;
        private TextBox txtV;
        private ErrorProvider errorProvider;
        private PhytoplanktonClass AlgalGroup;
        private int numPhytoZones;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            FormLayout.CreateControls(this);
            this.errorProvider = new ErrorProvider(this.components) { ContainerControl = this };
            this.SuspendLayout();
            this.Text = "Algal Groups";
            this.ClientSize = new Size(860, 600);
            this.cbGrpName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGroupIndex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGroupIndex.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
            this.cmbLimVel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLimVel.Items.AddRange(new object[] { "0", "1" });
            for (int i = 0; i < 5; i++) this.tabControlAlgalRates.TabPages.Add(new TabPage((i + 1).ToString()));
            this.tabControlAlgalRates.Dock = DockStyle.Fill;
            FormLayout.Flow(this.tabControlAlgalRates.TabPages[0], this.cbGrpName, this.nudIndx, this.etxNumber, this.btnCopy, this.btnReplicate, this.btnReplicate, this.chkGroups4And5, this.chkMobilityFlag, this.chkOptionB, this.chkOptionC, this.chkOptionD, this.chkSalinityToxicityFlag, this.chkSilicaActiveFlag, this.chkWinterBloom, this.cmbGroupIndex, this.cmbLimVel, this.lbl95, this.lblGroup1Sum, this.lblGroup2Sum, this.lblGroup3Sum, this.lblGroup4Sum, this.lblGroup5Sum, this.lblGroup6Sum, this.lblGroup7Sum, this.toolTipTarget, this.txtBasalMetabolicRate, this.txtBeta, this.txtChlaCarbonRatio, this.txtFNPOC1, this.txtFNPOC2, this.txtFNPOC3, this.txtFNPON, this.txtFNPON2, this.txtFNPON3, this.txtFNPOP1, this.txtFNPOP2, this.txtFNPOP3, this.txtFcdoc, this.txtFcdom, this.txtFcpocl, this.txtFcpocr, this.txtFndom, this.txtFndon, this.txtFnnh4, this.txtFnpocl, this.txtFnpocr, this.txtFnpomp, this.txtFnpomr, this.txtFnsrp, this.txtFpdoc, this.txtFpdom, this.txtFpipr, this.txtFppocl, this.txtFppocr, this.txtFppomp, this.txtFppomr, this.txtFpsrp, this.txtFsa, this.txtFsas, this.txtFsi, this.txtFsia, this.txtGroup1Value1, this.txtGroup1Value2, this.txtGroup1Value3, this.txtGroup2Value1, this.txtGroup2Value2, this.txtGroup2Value3, this.txtGroup2Value4, this.txtGroup3Value1, this.txtGroup3Value2, this.txtGroup3Value3, this.txtGroup3Value4, this.txtGroup4Value1, this.txtGroup4Value2, this.txtGroup5Value1, this.txtGroup5Value2, this.txtGroup6Value1, this.txtGroup6Value2, this.txtGroup6Value3, this.txtGroup6Value4, this.txtGroup7Value1, this.txtGroup7Value2, this.txtGroup7Value3, this.txtGroup7Value4, this.txtHs, this.txtKhdoc, this.txtKhn, this.txtKhp, this.txtKhs, this.txtKht, this.txtKlt, this.txtKtb, this.txtLF_Param_A, this.txtLF_Param_B, this.txtLF_Param_C, this.txtLF_Param_D, this.txtLF_Param_E, this.txtMaximumGrowthRate, this.txtMin, this.txtN2C, this.txtNWQ, this.txtName, this.txtNminusFix, this.txtO2C, this.txtOhp, this.txtOht, this.txtOlp, this.txtOlt, this.txtOptimumLightLimitationDepth, this.txtPDON, this.txtPDON2, this.txtPDOP, this.txtPDOP2, this.txtPDSi, this.txtPPOC, this.txtPSPOC, this.txtPSPON, this.txtPSPOP, this.txtPSU, this.txtPredationAmount, this.txtRespO2C, this.txtS2C, this.txtSalinityToxicity, this.txtShp, this.txtSinkingRate, this.txtSlp, this.txtTRatio, this.txtV);
            this.button1.Text = "OK";
            this.button1.DialogResult = DialogResult.OK;
            this.button2.Text = "Cancel";
            this.button2.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = FormLayout.Flow(this, this.button1, this.button2);
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            this.Controls.Add(this.tabControlAlgalRates);
            this.tabControlAlgalRates.BringToFront();
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.button1.Click += this.ApplyControls;
            this.cbGrpName.SelectedIndexChanged += this.SelectGroup;
            this.chkMobilityFlag.CheckedChanged += this.chkMobilityFlag_CheckedChanged;
            this.chkSalinityToxicityFlag.CheckedChanged += this.chkSalinityToxicityFlag_CheckedChanged;
            this.chkGroups4And5.CheckedChanged += this.chkGroups4And5_CheckedChanged;
            this.chkOptionB.CheckedChanged += this.chkOptionB_CheckedChanged;
            this.chkOptionC.CheckedChanged += this.chkOptionC_CheckedChanged;
            this.chkOptionD.CheckedChanged += this.chkOptionD_CheckedChanged;
            this.ResumeLayout(false);
        }

        /// <summary>The single group given to the dialog is the one edited.</summary>
        private void DataSetup()
        {
            AlgalGroup = m_Class;
        }

        private void ReadData()
        {
            UpdateControls();
        }

        /// <summary>A group picked in the list is edited next; the one left keeps the values shown.</summary>
        private void SelectGroup(object sender, System.EventArgs e)
        {
            if (AlgalGroup != null && !isInitializing) GetControls();
            AlgalGroup = cbGrpName.SelectedItem as PhytoplanktonClass;
            if (AlgalGroup != null) nudIndx.Value = cbGrpName.SelectedIndex + 1;
            isInitializing = true;
            UpdateControls();
            isInitializing = false;
        }

        private void chkMobilityFlag_CheckedChanged(object sender, System.EventArgs e)
        {
            txtNminusFix.Enabled = !chkMobilityFlag.Checked;
            txtMin.Enabled = !chkMobilityFlag.Checked;
        }

        private void chkSalinityToxicityFlag_CheckedChanged(object sender, System.EventArgs e)
        {
            txtSalinityToxicity.Enabled = chkSalinityToxicityFlag.Checked;
        }
    }
}
