using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The water quality dialog's designer piece, which the first commit lacks: the controls its code
    /// pieces (frmWQ.cs, .2, .3, .4, frmWQ_Div.cs) use and frmWQ_Div does not declare, and a plain
    /// InitializeComponent that builds every control, lays the pages out in rows and wires the handlers.
    /// </summary>
    public partial class frmWQ
    {
        private CheckBox chkTAMKinetics;
        private CheckBox chkPO4Option1;
        private CheckBox chkPO4Option2;
        private TextBox txtAlgaeGroupCount;
        private Button btnAlgalGroups;
        private TextBox txtZooplanktonGroupCount;
        private TextBox txtShellfishCount;
        private TextBox txtGeneralValue;
        private CheckBox chkAdvancedOptions;
        private Button btnAdvancedOptions;
        private ComboBox cboParameterMode;
        private Button btnParameterAction;
        private Button btnParameterImport;
        private Button btnParameterExport;
        private Button btnApply;
        private ComboBox cboConstantOption;
        private TextBox txtConstantValue;
        private TextBox txtReferenceValue;
        private Button btnLayerWeights;
        private Label lblLayerWeights;
        private ComboBox IC_initType;
        private TextBox Type6BedFormula;
        private TextBox txtBenthicFluxOption;
        private TextBox txtSedimentZones;
        private CheckBox chkRPEM;
        private Button btnRPEMSettings;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            FormLayout.CreateControls(this);
            this.toolTip1 = new ToolTip(this.components);
            this.errorProvider1 = new ErrorProvider(this.components) { ContainerControl = this };

            this.SuspendLayout();
            this.Text = "Water Quality";
            this.ClientSize = new Size(900, 640);
            this.HelpButton = true;
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.TabPages.AddRange(new[] { this.tabPage1, this.tabPage2, this.tabPage3, this.tabPage4, this.tabPage5, this.tabPage6 });
            this.tabPage1.Text = "Kinetics";
            this.tabPage2.Text = "Kinetic Options";
            this.tabPage3.Text = "Loads";
            this.tabPage4.Text = "Initial Conditions";
            this.tabPage5.Text = "Zones";
            this.tabPage6.Text = "Sediment Fluxes";
            foreach (TabPage page in this.tabControl1.TabPages) page.AutoScroll = true;

            this.label7.Text = "Level of detail";
            this.label1.Text = "KDPT";
            this.label6.Text = "Number of zones";
            this.label2.Text = "Active constituents";
            this.btnKinetics.Text = "Active Constituents";
            this.chkByReach.Text = "Zones by reach";
            this.chkFreshAlgae.Text = "Fresh algae restart";
            this.chkIsConstituent.Text = "Constituents";
            this.chkZeroConstituents.Text = "Zero constituents";
            this.label10.Text = "I0";
            this.label11.Text = "PAR adjustment";
            this.label12.Text = "Solar radiation";
            this.btnAlgalGroups.Text = "Algal Groups";
            this.chkZooplanktonOn.Text = "Zooplankton";
            this.btnEditSettings.Text = "Zooplankton Groups";
            this.chkShellfishOn.Text = "Shellfish";
            this.btnShellfishSettings.Text = "Shellfish Farms";
            this.chkAdvancedOptions.Text = "Advanced options";
            this.btnAdvancedOptions.Text = "Advanced";
            int y = 8;
            Row(this.tabPage1, ref y, this.label7, this.cboLevelOfDtl, this.btnKinetics, this.label2, this.textBox1);
            Row(this.tabPage1, ref y, this.label1, this.txtKDPT, this.label6, this.txtNWQZ, this.chkByReach);
            Row(this.tabPage1, ref y, this.chkFreshAlgae, this.chkIsConstituent, this.chkZeroConstituents, this.txtGeneralValue);
            Row(this.tabPage1, ref y, this.label12, this.comboBox1, this.label10, this.textBox4, this.label11, this.textBox5);
            Row(this.tabPage1, ref y, this.btnAlgalGroups, this.txtAlgaeGroupCount, this.chkZooplanktonOn, this.btnEditSettings, this.txtZooplanktonGroupCount);
            Row(this.tabPage1, ref y, this.chkShellfishOn, this.btnShellfishSettings, this.txtShellfishCount, this.chkAdvancedOptions, this.btnAdvancedOptions);

            string[] kinetics = { "DO Kinetics", "Nutrients", "PO4", "BOD/DOC", "Ammonia", "Chlorophyll/Light", "Solar", "Atmospheric Deposition",
                "Dry Deposition", "Coliform", "Light Extinction", "Kinetic Zones", "WQ Zones", "Diagenesis", "Import Loads", "Import WQ Settings",
                "Clear IC", "Load IC" };
            EventHandler[] clicks = { this.btnDOKinetics_Click, this.btnNutrientKinetics_Click, this.btnPO4Kinetics_Click, this.btnBODKinetics_Click,
                this.btnAmmoniaKinetics_Click, this.btnChlorophyllKinetics_Click, this.btnSolarOptions_Click, this.btnAtmosphericDeposition_Click,
                this.btnDryDeposition_Click, this.btnColiform_Click, this.cmdLightOpts_Click, this.btnKineticZones_Click, this.btnWQZones_Click,
                this.btnDiagenesis_Click, this.btnImportLoads_Click, this.btnImportWQ3DWC_Click, this.btnClearIC_Click, this.cmdLoadIC_Click };
            Button[] buttons = { this.button1, this.button2, this.button3, this.button4, this.button5, this.button6, this.button7, this.button8,
                this.button9, this.button10, this.button11, this.button12, this.button13, this.button14, this.button15, this.button16, this.button17, this.button18 };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = kinetics[i];
                buttons[i].Click += clicks[i];
            }

            this.rdoSettlOff.Text = "Settling off";
            this.rdoSettlConstant.Text = "Constant settling";
            this.rdoSettlVariable.Text = "Variable settling";
            this.label16.Text = "Reaeration option";
            this.label17.Text = "KRO";
            this.label18.Text = "Reaeration adjustment";
            this.chkTAMKinetics.Text = "Total ammonia";
            this.chkPO4Option1.Text = "PO4 option 1";
            this.chkPO4Option2.Text = "PO4 option 2";
            this.btnApply.Text = "Apply";
            this.btnParameterImport.Text = "Import";
            this.btnParameterExport.Text = "Export";
            this.cboKaOption.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboKaOption.Items.AddRange(new object[] { "0 - Constant", "1 - O'Connor-Dobbins", "2 - Owens-Gibbs", "3 - Modified Owens-Gibbs", "4 - Wind" });
            this.cboParameterMode.Items.AddRange(new object[] { "Values", "Averages", "Statistics" });
            y = 8;
            Row(this.tabPage2, ref y, this.rdoSettlOff, this.rdoSettlConstant, this.rdoSettlVariable);
            Row(this.tabPage2, ref y, this.label16, this.cboKaOption, this.label17, this.txtRO, this.label18, this.txtReaAdj);
            Row(this.tabPage2, ref y, this.button1, this.button2, this.button3, this.button4, this.button5, this.button6);
            Row(this.tabPage2, ref y, this.button7, this.button8, this.button9, this.button10, this.button11);
            Row(this.tabPage2, ref y, this.chkTAMKinetics, this.chkPO4Option1, this.chkPO4Option2, this.btnApply);
            Row(this.tabPage2, ref y, this.cboParameterMode, this.btnParameterAction, this.btnParameterImport, this.btnParameterExport);

            this.label3.Text = "Load series";
            this.btnAddSpecialCondition.Text = "Edit Loads";
            this.btnDeleteSpecialCondition.Text = "Delete";
            this.lblLayerWeights.Text = "Layer weights";
            this.btnLayerWeights.Text = "Weights";
            this.cbxParameterToSet.DropDownStyle = ComboBoxStyle.DropDownList;
            y = 8;
            Row(this.tabPage3, ref y, this.cbxParameterToSet, this.label3, this.txtNSpecialCondition, this.btnAddSpecialCondition, this.btnDeleteSpecialCondition);
            Row(this.tabPage3, ref y, this.lblLayerWeights, this.btnLayerWeights, this.button15, this.button16);
            Row(this.tabPage3, ref y, this.cboConstantOption, this.txtConstantValue, this.txtReferenceValue);

            this.cmbInitWQ.DropDownStyle = ComboBoxStyle.DropDownList;
            this.btnAddUpdateReactionFlux.Text = "Add/Update";
            this.btnDeleteReactionFlux.Text = "Delete";
            this.btnEditICField.Text = "Interpolate";
            this.colParameter.HeaderText = "Parameter";
            this.colParameter.ReadOnly = true;
            this.colValue.HeaderText = "Value";
            this.colICFlag.HeaderText = "Constant";
            this.dataGridViewWQVars.Columns.AddRange(new DataGridViewColumn[] { this.colParameter, this.colValue, this.colICFlag });
            this.dataGridViewWQVars.AllowUserToAddRows = false;
            this.dataGridViewWQVars.Size = new Size(620, 360);
            this.IC_initType.DropDownStyle = ComboBoxStyle.DropDownList;
            y = 8;
            Row(this.tabPage4, ref y, this.cmbInitWQ, this.btnAddUpdateReactionFlux, this.btnDeleteReactionFlux, this.btnEditICField, this.button17, this.button18);
            Row(this.tabPage4, ref y, this.IC_initType, this.Type6BedFormula);
            Row(this.tabPage4, ref y, this.dataGridViewWQVars);
            y = 8;
            Row(this.tabPage5, ref y, this.button12, this.button13);
            this.chkRPEM.Text = "RPEM";
            this.btnRPEMSettings.Text = "RPEM Settings";
            y = 8;
            Row(this.tabPage6, ref y, this.txtBenthicFluxOption, this.txtSedimentZones, this.button14);
            Row(this.tabPage6, ref y, this.chkRPEM, this.btnRPEMSettings);

            this.btnOK.Text = "OK";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.lblStatus.Text = "";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.lblStatus, this.progressBar });
            Panel buttonsPanel = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            this.btnOK.Location = new Point(700, 6);
            this.btnCancel.Location = new Point(790, 6);
            buttonsPanel.Controls.AddRange(new Control[] { this.btnOK, this.btnCancel });
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(buttonsPanel);
            this.Controls.Add(this.statusStrip1);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;

            this.btnOK.Click += this.btnOK_Click;
            this.btnKinetics.Click += this.btnActiveConstituents_Click;
            this.btnAddSpecialCondition.Click += this.btnBoundaryConcentrations_Click;
            this.btnEditICField.Click += this.btnInterpolateIC_Click;
            this.btnAlgalGroups.Click += this.btnAlgalGroups_Click;
            this.btnEditSettings.Click += this.btnZooplanktonGroups_Click;
            this.btnShellfishSettings.Click += this.btnShellfishFarm_Click;
            this.btnRPEMSettings.Click += this.btnRPEM_Click;
            this.chkZooplanktonOn.CheckedChanged += this.chkZooplankton_CheckedChanged;
            this.chkShellfishOn.CheckedChanged += this.chkShellfish_CheckedChanged;
            this.chkRPEM.CheckedChanged += this.chkRPEM_CheckedChanged;
            this.chkAdvancedOptions.CheckedChanged += this.chkAdvancedOptions_CheckedChanged;
            this.cboLevelOfDtl.SelectedIndexChanged += this.cboKineticsLevel_SelectedIndexChanged;
            this.cboLevelOfDtl.SelectedIndexChanged += this.cboWQModel_SelectedIndexChanged;
            this.cbxParameterToSet.SelectedIndexChanged += this.cboLoadOption_SelectedIndexChanged;
            this.cboParameterMode.SelectedIndexChanged += this.cboParameterMode_SelectedIndexChanged;
            this.cboConstantOption.SelectedIndexChanged += this.cboConstantOption_SelectedIndexChanged;
            this.IC_initType.SelectedIndexChanged += this.IC_initType_SelectedIndexChanged;
            this.txtAlgaeGroupCount.KeyDown += this.txtAlgaeGroupCount_KeyDown;
            this.tabControl1.SelectedIndexChanged += this.tabMain_SelectedIndexChanged;
            this.dataGridViewWQVars.KeyDown += this.dgvParameters_KeyDown;
            this.dataGridViewWQVars.RowPostPaint += this.dgvParameters_RowPostPaint;
            this.HelpButtonClicked += this.frmWQ_HelpButtonClicked;
            this.HelpRequested += this.frmWQ_HelpRequested;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>Puts the controls side by side at height y of the page and moves y below them.</summary>
        private static void Row(Control parent, ref int y, params Control[] controls)
        {
            int x = 8, height = 0;
            foreach (Control control in controls)
            {
                if (control is Label || control is CheckBox || control is RadioButton) control.AutoSize = true;
                control.Location = new Point(x, y);
                parent.Controls.Add(control);
                x += control.Width + 8;
                height = Math.Max(height, control.Height);
            }
            y += height + 8;
        }

        private void SetRPEMControls()
        {
            chkRPEM.Checked = wq.ISRPEM > 0;
            btnRPEMSettings.Enabled = chkRPEM.Checked;
        }

        /// <summary>The diagenesis settings come from the model's module until the diagenesis dialog edits them.</summary>
        private void GetSedimentDiagenesisControls()
        {
            if (sd == null)
            {
                sd = new EVRALIX.EFDC.SedimentDiagenesisModule(wq);
                sd.GetDataFrom(wq.SD);
            }
        }

        /// <summary>Shows the first zone's reaeration values after the zone or group count changed.</summary>
        private void RefreshZoneInputs(object sender, EventArgs e)
        {
            this.cboKaOption.SelectedIndex = (int)this.wq.KineticZones[0, 0];
            this.txtRO.Text = this.wq.KineticZones[1, 0].ToString();
            this.txtReaAdj.Text = this.wq.KineticZones[3, 0].ToString();
        }
    }
}
