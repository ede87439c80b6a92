using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The zooplankton group dialog's layout, which the first commit lacks: a plain InitializeComponent
    /// for the controls frmZooplanktonGroup.Designer.cs declares, a page for each kind of rate, the
    /// handlers of the code pieces wired; and the death silica check the .2 piece calls.
    /// </summary>
    public partial class frmZooplanktonGroup
    {
        private bool m_Changed;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            FormLayout.CreateControls(this);
            this.errorProvider1 = new ErrorProvider(this.components) { ContainerControl = this };
            this.toolTip1 = new ToolTip(this.components);
            this.SuspendLayout();
            this.Text = "Zooplankton Groups";
            this.ClientSize = new Size(820, 560);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.TabPages.AddRange(new[] { this.tabPage1, this.tab2, this.tab3, this.tab5, this.tabPage2, this.tabPage7 });
            this.tabPage1.Text = "Group";
            this.tab2.Text = "Grazing";
            this.tab3.Text = "Metabolism";
            this.tab5.Text = "Predation";
            this.tabPage2.Text = "Mortality";
            this.cboZooPlanktonKinetClass.DropDownStyle = ComboBoxStyle.DropDownList;
            this.rbPredator.Text = "Predator";
            this.rbPrey.Text = "Prey";
            this.btnAssimilationFraction.Text = "Set All Algae";
            Button cmdNew = new Button { Text = "New" }, cmdDelete = new Button { Text = "Delete" }, cmdPOMZone = new Button { Text = "Zones" };
            FormLayout.Flow(this.tabPage1, this.cboZooPlanktonKinetClass, this.udZooPlanktonClasses, this.numZooplanktonClass, cmdNew, cmdDelete,
                this.txtName, this.rbPredator, this.rbPrey, this.txtZCNQ, cmdPOMZone, this.txtStoichiometricC2N, this.txtStoichiometricC2P,
                this.txtStoichiometricC2Si, this.udAlgaeClass, this.cmbPrefer, this.txtAssimilationFraction, this.btnAssimilationFraction,
                this.chkAll, this.chkNone, this.txtPredationPrefTypeFractionC);
            FormLayout.Flow(this.tab2, this.txtAssimilationLPOC, this.txtAssimilationRPOC, this.txtAssimilationDOC, this.txtAssimilationZOOPL,
                this.txtCarbonThreshold, this.txtConcentrationHalving, this.txtPredationMaxRation, this.txtOptimalOxygenLowerTemperature,
                this.txtOptimalOxygenUpperTemp, this.txtOptimalOxygenLowerCoefficient, this.txtOptimalOxygenUpperCoefficient);
            FormLayout.Flow(this.tab3, this.txtMetabolismRefTemp1, this.txtMetabolismTempCoefficient1, this.txtMetabolismReferenceZooRespirationRate1,
                this.txtMetabolismDON, this.txtMetabolismNH4, this.txtStoichiometricC2NOrg, this.txtMetabolismDOP, this.txtMetabolismPO4, this.txtStoichiometricC2POrg);
            FormLayout.Flow(this.tab5, this.txtPredationReferenceTemperature, this.txtPredationEffectOfTemperature, this.txtPredationReferenceRate,
                this.txtPredationFractionLPOC_C, this.txtPredationFractionRPOC_C, this.txtPredationFractionDOCFractC, this.txtPredationTargetOfZooPlC,
                this.txtPredationFractionLPONFractN, this.txtPredationFractionRPONFractN, this.txtPredationFractionDONFractN, this.txtPredationFractionNH4FractN,
                this.txtPredationTargetOfZooPlU, this.txtPredationFractionLPOPFractP, this.txtPredationFractionRPOPFractP, this.txtPredationFractionDOPFractP,
                this.txtPredationFractionPO4FractP, this.txtPredationTargetOfZooPlP, this.txtPredationSU_Fic, this.txtPredationSA_Fic, this.txtPredationTargetOfZooPlSi);
            FormLayout.Flow(this.tabPage2, this.txtMortalityDO, this.txtMortalityZO, this.txtMortalityLPOCFractC, this.txtMortalityRPOCFractC,
                this.txtMortalityDOCFractC, this.txtMortalityMarineZooC, this.txtMortalityLPON, this.txtMortalityRPON, this.txtMortalityDON,
                this.txtMortalityNH4, this.txtMortalityMarineZooN, this.txtMortalityLPOP, this.txtMortalityRPOP, this.txtMortalityDOP,
                this.txtMortalityPO4, this.txtMortalityMarineZooP, this.txtMortalitySilicaSU, this.txtMortalitySilicaSA, this.txtMortalitySi);
            this.btnSave.Text = "OK";
            this.btnCancel.Text = "Cancel";
            FlowLayoutPanel buttons = FormLayout.Flow(this, this.btnSave, this.btnCancel);
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            this.Controls.Add(this.tabControl1);
            this.tabControl1.BringToFront();

            this.btnSave.Click += this.btnOK_Click;
            this.btnCancel.Click += this.cmdCancel_Click;
            cmdNew.Click += this.cmdNew_Click;
            cmdDelete.Click += this.cmdDelete_Click;
            cmdPOMZone.Click += this.cmdPOMZone_Click;
            this.btnAssimilationFraction.Click += this.btnSetallAlgaePrefOption_Click;
            this.rbPredator.CheckedChanged += this.chkPredator_CheckedChanged;
            this.rbPrey.CheckedChanged += this.chkPrey_CheckedChanged;
            this.tabControl1.SelectedIndexChanged += this.tabControl1_SelectedIndexChanged;
            this.cboZooPlanktonKinetClass.SelectedIndexChanged += this.lstZooPlankton_SelectedIndexChanged;
            this.udZooPlanktonClasses.ValueChanged += this.numClass_ValueChanged;
            this.numZooplanktonClass.KeyDown += this.txtNumClasses_KeyDown;
            this.txtName.KeyDown += this.txtName_KeyDown;
            this.txtName.TextChanged += this.Field_Changed;
            this.txtMortalityRPOCFractC.Validated += this.txtDeathRPOC_Validated;
            this.txtMortalityLPOCFractC.Validated += this.txtDeathLPOC_Validated;
            this.txtMortalityDOCFractC.Validated += this.txtDeathDOC_Validated;
            this.txtMortalityRPON.Validated += this.txtDeathRPON_Validated;
            this.txtMortalityLPON.Validated += this.txtDeathLPON_Validated;
            this.txtMortalityDON.Validated += this.txtDeathDON_Validated;
            this.txtMortalityNH4.Validated += this.txtDeathNH4_Validated;
            this.txtMortalityRPOP.Validated += this.txtDeathRPOP_Validated;
            this.txtMortalitySilicaSU.Validated += this.txtSilicaA_Validating;
            this.txtMortalitySilicaSA.Validated += this.txtSilicaB_Validating;
            this.txtMetabolismDON.Validated += this.txtZooA_Validating;
            this.txtMetabolismNH4.Validated += this.txtZooB_Validating;
            this.txtMetabolismDOP.Validated += this.txtAlgaeA_Validating;
            this.txtMetabolismPO4.Validated += this.txtAlgaeB_Validating;
            this.txtPredationFractionNH4FractN.Validated += this.txtNutrientsA_Validating;
            this.txtPredationFractionDONFractN.Validated += this.txtNutrientsB_Validating;
            this.txtPredationFractionRPONFractN.Validated += this.txtNutrientsC_Validating;
            this.txtPredationFractionLPONFractN.Validated += this.txtNutrientsD_Validating;
            this.txtPredationSU_Fic.Validated += this.txtCarbA_Validating;
            this.txtPredationSA_Fic.Validated += this.txtCarbB_Validating;
            this.txtPredationFractionLPOC_C.Validated += this.txtPartA_Validating;
            this.txtPredationFractionRPOC_C.Validated += this.txtPartB_Validating;
            this.ResumeLayout(false);
        }

        /// <summary>The death silica fractions SU and SA sum to one, as the other death fractions do.</summary>
        private bool ckDeathSilicaTotal()
        {
            float SU = 0.0f;
            float SA = 0.0f;
            if (this.txtMortalitySilicaSU.Text.Trim() != "" && !float.TryParse(this.txtMortalitySilicaSU.Text, out SU))
            {
                this.errorProvider1.SetError(this.txtMortalitySilicaSU, "Not a valid number");
                this.txtMortalitySilicaSU.Focus();
            }
            else this.errorProvider1.SetError(this.txtMortalitySilicaSU, "");
            if (this.txtMortalitySilicaSA.Text.Trim() != "" && !float.TryParse(this.txtMortalitySilicaSA.Text, out SA))
            {
                this.errorProvider1.SetError(this.txtMortalitySilicaSA, "Not a valid number");
                this.txtMortalitySilicaSA.Focus();
            }
            else this.errorProvider1.SetError(this.txtMortalitySilicaSA, "");
            this.txtMortalitySi.Text = string.Format("{0}", SU + SA);
            return EVRALIX.Utilities.IsClose(1.0, SU + SA, 1.0e-6);
        }
    }
}
