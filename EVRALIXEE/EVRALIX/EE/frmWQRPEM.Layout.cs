using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The RPEM dialog's layout, which the first commit lacks (frmWQRPEM.RunOptionsDialogDesigner.cs is another dialog's
    /// designer code): a plain InitializeComponent for the controls frmWQRPEM.cs declares, each page
    /// holding the entries its validation checks, and the handlers of the code pieces wired.
    /// </summary>
    public partial class frmWQRPEM
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            FormLayout.CreateControls(this);
            this.toolTip1 = new ToolTip(this.components);
            this.errorProvider1 = new ErrorProvider(this.components) { ContainerControl = this };
            this.SuspendLayout();
            this.Text = "RPEM";
            this.ClientSize = new Size(860, 600);
            this.HelpButton = true;
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.TabPages.AddRange(new[] { this.tabPage1, this.tabPage2, this.tabPage3, this.tabPage4, this.tabPage5, this.tabPage6 });
            this.tabPage1.Text = "General";
            this.tabPage2.Text = "Initial Conditions";
            this.tabPage3.Text = "Shoots";
            this.tabPage4.Text = "Roots";
            this.tabPage5.Text = "Epiphytes";
            this.tabPage6.Text = "Kinetics";
            this.rbRPEMOff.Text = "RPEM off";
            this.rbRPEMOn.Text = "RPEM on";
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.button1.Text = "Load";
            this.button2.Text = "Shoots";
            this.button3.Text = "Roots";
            this.button4.Text = "Epiphytes";
            this.button5.Text = "Detritus";
            this.button6.Text = "...";
            this.checkBox1.Text = "Polygons";
            FormLayout.Flow(this.groupBox1, this.rbRPEMOff, this.rbRPEMOn);
            FormLayout.Flow(this.groupBox2, this.rbWCCouplingOff, this.rbWCCouplingOn);
            FormLayout.Flow(this.groupBox3, this.rbSedimentOff, this.rbSedimentOn);
            FormLayout.Flow(this.groupBox4, this.rbEpiphyteOff, this.rbEpiphyteOn);
            FormLayout.Flow(this.groupBox7, this.rbJRPRS0, this.rbJRPRS1, this.rbJRPRS2);
            FormLayout.Flow(this.groupBox15, this.radioButton1, this.radioButton2);
            FormLayout.Flow(this.tabPage1, this.groupBox1, this.groupBox2, this.groupBox3, this.groupBox4, this.groupBox7, this.groupBox15, this.txtGridCells, this.txtRPEMCells, this.comboBox1, this.button1, this.label6, this.label8, this.label9, this.label10, this.label11, this.button2, this.button3, this.button4, this.button5, this.checkBox1, this.txtPolyFile, this.button6, this.label5, this.label7, this.label15, this.label3, this.label55, this.label56, this.label57, this.label58, this.label59, this.label60, this.label61, this.label62, this.label63, this.label64, this.label65, this.label66, this.label67, this.label68, this.label69, this.label70, this.label71, this.label72, this.label73, this.label74, this.label75, this.label76, this.label77, this.label78, this.label79, this.label80, this.label82, this.label84, this.label86, this.label87, this.label88, this.label89, this.label90, this.label91, this.label92, this.label93, this.label94, this.label95, this.label96, this.label97, this.label98, this.label99, this.label100, this.label101, this.label102, this.label103, this.label104, this.label105, this.label106, this.label107, this.label108, this.label109, this.label110, this.label111, this.label112, this.label113, this.label114, this.label115, this.label116, this.label117, this.label118, this.label119);
            FormLayout.Flow(this.tabPage2, this.txtHRPEMIC, this.txtRPSO, this.label12, this.label13, this.label14, this.txtRPDO, this.txtRPEO, this.txtRPRO, this.label16, this.label81, this.txtSMNH4, this.label83, this.txtSMNO3, this.label85, this.txtSMPO4);
            FormLayout.Flow(this.tabPage3, this.txtPMRPS, this.txtKSH, this.txtKHNPRPS, this.txtFRPSD, this.txtLRPS, this.txtRMRPS, this.txtFPRPR, this.label24, this.label25, this.label26, this.label27, this.label28, this.label29, this.label30, this.txtKHI, this.label31, this.label32, this.txtLRPD, this.txtLRPR, this.txtRMRPR, this.label33, this.label34, this.label35, this.textBox57, this.textBox56, this.txtISSOM);
            FormLayout.Flow(this.tabPage4, this.label36, this.label37, this.label38, this.label39, this.label40, this.label41, this.label42, this.label43, this.label44, this.label45, this.label46, this.label47, this.label48, this.label49, this.txtKHNRPE, this.txtKHPRPE, this.txtRPEPC, this.txtRPENC, this.txtRPEOC, this.txtRPRPC, this.txtRPRNC, this.txtRPSPC, this.txtRPSNC, this.txtRPSOC, this.txtKHPRPR, this.txtKHPRPS, this.txtKHNRPR, this.txtKHNRPS);
            FormLayout.Flow(this.tabPage5, this.txtKTP1RPS, this.txtKTP2RPS, this.txtTP1RPS, this.txtTP2RPS, this.txtKTR1RPR, this.txtKTR2RPR, this.txtTR1RPR, this.txtTR2RPR, this.label50, this.label51, this.txtKTR1RPS, this.txtKTR2RPS, this.txtTR1RPS, this.txtTR2RPS, this.label52, this.label53, this.label54);
            FormLayout.Flow(this.tabPage6, this.label1, this.label2, this.label4, this.label17, this.label18, this.label19, this.label20, this.label21, this.label22, this.label23, this.txtKTR1RPE, this.txtKTR2RPE, this.txtTR1RPE, this.txtTR2RPE, this.txtKTP1RPE, this.txtKTP2RPE, this.txtTP1RPE, this.txtTP2RPE, this.txtKHNPRPE, this.txtLRPE, this.txtRMRPE, this.txtPMRPE, this.txtISSOEM, this.txtCChlRPE, this.txtKeRPE);
            this.button7.Text = "OK";
            this.button8.Text = "Cancel";
            this.button8.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = FormLayout.Flow(this, this.button7, this.button8);
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            this.Controls.Add(this.tabControl1);
            this.tabControl1.BringToFront();
            this.AcceptButton = this.button7;
            this.CancelButton = this.button8;

            this.button7.Click += this.OkButton_Click;
            this.button1.Click += this.btnLoadInitialConditions_Click;
            this.button2.Click += this.ShootButton_Click;
            this.button3.Click += this.RootButton_Click;
            this.button4.Click += this.EpiphyteButton_Click;
            this.button5.Click += this.DetritusButton_Click;
            this.checkBox1.CheckedChanged += this.PolygonCheckBox_CheckedChanged;
            this.comboBox1.SelectedIndexChanged += this.InitialConditionCombo_SelectedIndexChanged;
            this.comboBox1.SelectedIndexChanged += this.InitialConditionCombo_Changed;
            this.rbJRPRS0.CheckedChanged += this.rbPolicyTech_CheckedChanged;
            this.rbJRPRS1.CheckedChanged += this.rbWaterColumnDO_CheckedChanged;
            this.rbJRPRS2.CheckedChanged += this.rbNutrientHalfSat_CheckedChanged;
            this.HelpButtonClicked += this.OnHelpButtonClicked;
            this.HelpRequested += this.OnHelpRequested;
            this.ResumeLayout(false);
        }
    }
}
