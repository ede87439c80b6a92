/*
 * Windows Forms dialog that shows RPEM settings held by an RPEMModule and by the model's water
 * quality module. The model-taking constructor builds the controls, then SetControls copies every
 * flag and coefficient into radio buttons, a combo box and text boxes. Three CheckedChanged
 * handlers reuse one shared block (label3, label7, label15, label5, textBox56, textBox57) to show
 * a different pair of RPEM values for each real-time option. The load button uses the combo box's
 * current choice to pick a file and pass it to InputWQRPEM.ReadFromICFile, which fills the same
 * RPEM object this form reads from.
 */
using EVRALIX;
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EE
{

	public partial class frmWQRPEM : Form
	{
		/// <summary>
		/// Set only by SetControls; it stays null if SetControls returned early or was never
		/// called.
		/// </summary>
		protected Model m_model;

		/// <summary>
		/// Water quality module taken from m_model; only its ISRPEM flag is read here, for the
		/// on/off pair.
		/// </summary>
		protected WaterQualityModule m_WQ;

		/// <summary>
		/// The RPEM object shown by the form; SetControls and all three option handlers read from
		/// it, and file loads write into it.
		/// </summary>
		public RPEMModule RPEM;

		/// <summary>
		/// Created empty in the parameterless constructor, so it is non-null once any constructor
		/// has run.
		/// </summary>
		protected List<OverlayLayer> m_polygons;

		/// <summary>
		/// Callback given to the three-argument constructor; it stays null when only the
		/// parameterless constructor is used.
		/// </summary>
		private EventHandler m_refreshHandler;

		private IContainer components;
		private Label label1;
		private Label label2;
		private TextBox txtGridCells;
		private TextBox txtRPEMCells;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private TabPage tabPage3;
		private TabPage tabPage4;
		private TabPage tabPage5;
		private GroupBox groupBox1;
		private RadioButton rbRPEMOff;
		private RadioButton rbRPEMOn;
		private GroupBox groupBox2;
		private RadioButton rbWCCouplingOn;
		private GroupBox groupBox3;
		private RadioButton rbSedimentOff;
		private RadioButton rbSedimentOn;
		private GroupBox groupBox4;
		private RadioButton rbEpiphyteOn;
		private RadioButton rbEpiphyteOff;
		private Label label4;
		private ComboBox comboBox1;
		private Button button1;
		private Label label6;
		private Label label8;
		private Label label9;
		private TextBox txtHRPEMIC;
		private Label label10;
		private TextBox txtRPSO;
		private Label label11;
		private Button button2;
		private Button button3;
		private Button button4;
		private Button button5;
		private Label label12;
		private Label label13;
		private Label label14;
		private TextBox txtRPDO;
		private TextBox txtRPEO;
		private TextBox txtRPRO;
		private Label label16;
		private Label label17;
		private Label label18;
		private CheckBox checkBox1;
		private TextBox txtPolyFile;
		private Button button6;
		private GroupBox groupBox5;
		private Label label19;
		private Label label20;
		private TextBox txtPMRPS;
		private TextBox txtKSH;
		private TextBox txtKHNPRPS;
		private TextBox txtFRPSD;
		private TextBox txtLRPS;
		private TextBox txtRMRPS;
		private TextBox txtFPRPR;
		private Label label21;
		private Label label22;
		private Label label23;
		private Label label24;
		private Label label25;
		private Label label26;
		private Label label27;
		private Label label28;
		private Label label29;
		private Label label30;
		private TextBox txtKHI;
		private Label label31;
		private Label label32;
		private GroupBox groupBox6;
		private TextBox txtLRPD;
		private TextBox txtLRPR;
		private TextBox txtRMRPR;
		private Label label33;
		private Label label34;
		private Label label35;
		private Label label36;
		private Label label37;
		private Label label38;
		private GroupBox groupBox7;
		private TextBox textBox57;
		private TextBox textBox56;
		private Label label5;
		private Label label7;
		private Label label39;
		private Label label15;
		private Label label3;
		private RadioButton rbJRPRS0;
		private RadioButton rbJRPRS2;
		private RadioButton rbJRPRS1;
		private Button button7;
		private Button button8;
		private GroupBox groupBox8;
		private TextBox txtKTP1RPS;
		private TextBox txtKTP2RPS;
		private TextBox txtTP1RPS;
		private TextBox txtTP2RPS;
		private Label label40;
		private Label label41;
		private Label label42;
		private Label label43;
		private Label label44;
		private Label label45;
		private GroupBox groupBox9;
		private TextBox txtKTR1RPR;
		private TextBox txtKTR2RPR;
		private TextBox txtTR1RPR;
		private TextBox txtTR2RPR;
		private Label label46;
		private Label label47;
		private Label label48;
		private Label label49;
		private Label label50;
		private Label label51;
		private GroupBox groupBox10;
		private TextBox txtKTR1RPS;
		private TextBox txtKTR2RPS;
		private TextBox txtTR1RPS;
		private TextBox txtTR2RPS;
		private Label label52;
		private Label label53;
		private Label label54;
		private Label label55;
		private Label label56;
		private Label label57;
		private GroupBox groupBox11;
		private TextBox txtKTR1RPE;
		private TextBox txtKTR2RPE;
		private TextBox txtTR1RPE;
		private TextBox txtTR2RPE;
		private Label label58;
		private Label label59;
		private Label label60;
		private Label label61;
		private Label label62;
		private Label label63;
		private GroupBox groupBox12;
		private TextBox txtKTP1RPE;
		private TextBox txtKTP2RPE;
		private TextBox txtTP1RPE;
		private TextBox txtTP2RPE;
		private Label label64;
		private Label label65;
		private Label label66;
		private Label label67;
		private Label label68;
		private Label label69;
		private GroupBox groupBox13;
		private TextBox txtKHNPRPE;
		private TextBox txtLRPE;
		private TextBox txtRMRPE;
		private TextBox txtPMRPE;
		private Label label70;
		private Label label71;
		private Label label72;
		private Label label73;
		private Label label74;
		private GroupBox groupBox14;
		private TextBox txtISSOEM;
		private TextBox txtCChlRPE;
		private Label label75;
		private Label label76;
		private Label label77;
		private Label label78;
		private Label label79;
		private Label label80;
		private RadioButton rbWCCouplingOff;
		private GroupBox groupBox15;
		private RadioButton radioButton1;
		private RadioButton radioButton2;
		private GroupBox groupBox16;
		private Label label81;
		private Label label82;
		private TextBox txtSMNH4;
		private Label label83;
		private Label label84;
		private TextBox txtSMNO3;
		private Label label85;
		private Label label86;
		private TextBox txtSMPO4;
		private GroupBox groupBox17;
		private Label label87;
		private TextBox txtISSOM;
		private Label label88;
		private TextBox txtKeRPE;
		private Label label89;
		private Label label90;
		private TabPage tabPage6;
		private GroupBox groupBox18;
		private TextBox txtKHNRPE;
		private TextBox txtKHPRPE;
		private Label label91;
		private Label label92;
		private Label label93;
		private Label label94;
		private TextBox txtRPEPC;
		private TextBox txtRPENC;
		private TextBox txtRPEOC;
		private TextBox txtRPRPC;
		private Label label95;
		private Label label96;
		private Label label97;
		private Label label98;
		private GroupBox groupBox19;
		private TextBox txtRPRNC;
		private TextBox txtRPSPC;
		private TextBox txtRPSNC;
		private TextBox txtRPSOC;
		private Label label99;
		private Label label100;
		private Label label101;
		private Label label102;
		private Label label103;
		private Label label104;
		private GroupBox groupBox20;
		private TextBox txtKHPRPR;
		private TextBox txtKHPRPS;
		private TextBox txtKHNRPR;
		private TextBox txtKHNRPS;
		private Label label105;
		private Label label106;
		private Label label107;
		private Label label108;
		private Label label109;
		private Label label110;
		private Label label111;
		private Label label112;
		private Label label113;
		private Label label114;
		private Label label115;
		private Label label116;
		private Label label117;
		private Label label118;
		private ToolTip toolTip1;
		private ErrorProvider errorProvider1;
		private Label label119;
		private GroupBox groupBox21;

		/// <summary>
		/// The list is created before InitializeComponent, so it already exists while the designer
		/// code runs.
		/// </summary>
		public frmWQRPEM()
		{
			this.m_polygons = new List<OverlayLayer>();
			this.InitializeComponent();
		}

		/// <summary>
		/// Chaining to this() builds all controls first, which SetControls needs because it writes
		/// straight into them.
		/// </summary>
		public frmWQRPEM(Model model, RPEMModule rpem, EventHandler OnRefreshEventHandler) : this()
		{
			this.SetControls(model, rpem);
			this.m_refreshHandler = OnRefreshEventHandler;
		}

		/// <summary>
		/// Loads the form from the given model and RPEM object and can be called again to reload;
		/// each call clears and refills the combo box items rather than adding to them.
		/// </summary>
		public void SetControls(Model model, RPEMModule rpem)
		{
			// If the model or its water quality module is missing, this returns before any field
			// or control is touched, so the form keeps its designer defaults.
			if (model == null || model.WQModule == null)
			{
				return;
			}
			this.m_model = model;
			this.m_WQ = model.WQModule;
			this.RPEM = rpem;
			txtGridCells.Text = this.m_model.Grid.LC.ToString();
			txtRPEMCells.Text = this.RPEM.nRPEMCells.ToString();
			// Each pair is set from one flag, so a value other than 0 or 1 leaves both buttons of
			// the pair unchecked.
			rbRPEMOff.Checked = this.m_WQ.ISRPEM == 0;
			rbRPEMOn.Checked = this.m_WQ.ISRPEM == 1;
			rbWCCouplingOff.Checked = this.RPEM.IRPEMWC == 0;
			rbWCCouplingOn.Checked = this.RPEM.IRPEMWC == 1;
			rbEpiphyteOff.Checked = this.RPEM.IRPEME == 0;
			rbEpiphyteOn.Checked = this.RPEM.IRPEME == 1;
			rbSedimentOff.Checked = this.RPEM.IRPEMSD == 0;
			rbSedimentOn.Checked = this.RPEM.IRPEMSD == 1;
			// Clearing first stops a repeated call from adding the three entries twice. Their
			// order matters: btnLoadInitialConditions_Click treats index 0 as no file, index 1 as
			// an initial condition file and index 2 as an RPEM data file.
			comboBox1.Items.Clear();
			comboBox1.Items.Add("Constant");
			comboBox1.Items.Add("Initial Condition File");
			comboBox1.Items.Add("RPEM Data File");
			// INITRPEM is used directly as the list index. 0 to 2 selects an entry, -1 clears the
			// selection, and any other value makes ComboBox throw ArgumentOutOfRangeException.
			comboBox1.SelectedIndex = this.RPEM.INITRPEM;
			// Numbers are shown with ToString(), so the text follows the current culture's number
			// format.
			txtHRPEMIC.Text = this.RPEM.HRPEMIC.ToString();
			txtRPSO.Text = this.RPEM.RPSO.ToString();
			txtRPRO.Text = this.RPEM.RPRO.ToString();
			txtRPEO.Text = this.RPEM.RPEO.ToString();
			txtRPDO.Text = this.RPEM.RPDO.ToString();
			txtSMNH4.Text = this.RPEM.SMNH4.ToString();
			txtSMNO3.Text = this.RPEM.SMNO3.ToString();
			txtSMPO4.Text = this.RPEM.SMPO4.ToString();
			// PolyFile is a string and is shown as it is, with no conversion.
			txtPolyFile.Text = this.RPEM.PolyFile;
			txtPMRPS.Text = this.RPEM.PMRPS.ToString();
			txtFPRPR.Text = this.RPEM.FPRPR.ToString();
			txtRMRPS.Text = this.RPEM.RMRPS.ToString();
			txtLRPS.Text = this.RPEM.rLRPS.ToString();
			txtFRPSD.Text = this.RPEM.FRPSD.ToString();
			txtKHNPRPS.Text = this.RPEM.rKHNPRPS.ToString();
			txtKSH.Text = this.RPEM.rKSH.ToString();
			txtKHI.Text = this.RPEM.rKHI.ToString();
			txtISSOM.Text = this.RPEM.rISSOM.ToString();
			txtRMRPR.Text = this.RPEM.RMRPR.ToString();
			txtLRPR.Text = this.RPEM.rLRPR.ToString();
			txtLRPD.Text = this.RPEM.rLRPD.ToString();
			// Selects the real-time option button. A value outside 0 to 2 leaves whichever button
			// was already checked.
			switch (this.RPEM.iJRPRS)
			{
				case 0:
					rbJRPRS0.Checked = true;
					break;
				case 1:
					rbJRPRS1.Checked = true;
					break;
				case 2:
					rbJRPRS2.Checked = true;
					break;
			}
			txtKHNRPS.Text = this.RPEM.rKHNRPS.ToString();
			txtKHNRPR.Text = this.RPEM.rKHNRPR.ToString();
			txtKHPRPS.Text = this.RPEM.rKHPRPS.ToString();
			txtKHPRPR.Text = this.RPEM.rKHPRPR.ToString();
			txtKHNRPE.Text = this.RPEM.rKHNRPE.ToString();
			txtKHPRPE.Text = this.RPEM.rKHPRPE.ToString();
			txtRPSOC.Text = this.RPEM.RPSOC.ToString();
			txtRPSNC.Text = this.RPEM.RPSNC.ToString();
			txtRPSPC.Text = this.RPEM.RPSPC.ToString();
			txtRPRNC.Text = this.RPEM.RPRNC.ToString();
			txtRPRPC.Text = this.RPEM.RPRPC.ToString();
			txtRPEOC.Text = this.RPEM.RPEOC.ToString();
			txtRPENC.Text = this.RPEM.RPENC.ToString();
			txtRPEPC.Text = this.RPEM.RPEPC.ToString();
			txtPMRPE.Text = this.RPEM.PMRPE.ToString();
			txtRMRPE.Text = this.RPEM.RMRPE.ToString();
			txtLRPE.Text = this.RPEM.rLRPE.ToString();
			txtKHNPRPE.Text = this.RPEM.rKHNPRPE.ToString();
			txtTR2RPE.Text = this.RPEM.TR2RPE.ToString();
			txtTR1RPE.Text = this.RPEM.TR1RPE.ToString();
			txtKTR2RPE.Text = this.RPEM.rKTR2RPE.ToString();
			txtKTR1RPE.Text = this.RPEM.rKTR1RPE.ToString();
			txtTP2RPE.Text = this.RPEM.TP2RPE.ToString();
			txtTP1RPE.Text = this.RPEM.TP1RPE.ToString();
			txtKTP2RPE.Text = this.RPEM.rKTP2RPE.ToString();
			txtKTP1RPE.Text = this.RPEM.rKTP1RPE.ToString();
			txtTR2RPS.Text = this.RPEM.TR2RPS.ToString();
			txtTR1RPS.Text = this.RPEM.TR1RPS.ToString();
			txtKTR2RPS.Text = this.RPEM.rKTR2RPS.ToString();
			txtKTR1RPS.Text = this.RPEM.rKTR1RPS.ToString();
			txtTR2RPR.Text = this.RPEM.TR2RPR.ToString();
			txtTR1RPR.Text = this.RPEM.TR1RPR.ToString();
			txtKTR2RPR.Text = this.RPEM.rKTR2RPR.ToString();
			txtKTR1RPR.Text = this.RPEM.rKTR1RPR.ToString();
			txtTP2RPS.Text = this.RPEM.TP2RPS.ToString();
			txtTP1RPS.Text = this.RPEM.TP1RPS.ToString();
			txtKTP2RPS.Text = this.RPEM.rKTP2RPS.ToString();
			txtKTP1RPS.Text = this.RPEM.rKTP1RPS.ToString();
			txtKeRPE.Text = this.RPEM.rKeRPE.ToString();
			txtCChlRPE.Text = this.RPEM.CChlRPE.ToString();
			txtISSOEM.Text = this.RPEM.rISSOEM.ToString();
		}

		/// <summary>
		/// Changes the shared block to show the single real-time policy/tech value. Because it
		/// never tests the sender's Checked state, it runs both when a button becomes checked and
		/// when it becomes unchecked.
		/// </summary>
		private void rbPolicyTech_CheckedChanged(object sender, EventArgs e)
		{
			// Keeps label3's right edge fixed when it resizes to new text. If the width goes from
			// 100 to 140, the label moves 40 pixels left. If the label does not change size,
			// width1 is 0 and the label does not move.
			int width = label3.Size.Width;
			label3.Text = "Real-Time Policy/Tech";
			int width1 = label3.Size.Width - width;
			label3.Location = new Point(label3.Location.X - width1, label3.Location.Y);
			// rJRPRSC is shown in textBox56, the first value box of the shared block.
			textBox56.Text = this.RPEM.rJRPRSC.ToString();
			label7.Text = "Target solids conc. for RT application (g dry/g wet)";
			// This option has only one value, so the second row (label15, textBox57, label5) is
			// hidden. The other two handlers make it visible again.
			label15.Visible = false;
			textBox57.Visible = false;
			label5.Visible = false;
		}

		/// <summary>
		/// Changes the shared block to show two values for the water column DO option: rKRPORS in
		/// the first box and ROSR in the second.
		/// </summary>
		private void rbWaterColumnDO_CheckedChanged(object sender, EventArgs e)
		{
			// Same right-edge alignment of label3 as in rbPolicyTech_CheckedChanged.
			int width = label3.Size.Width;
			label3.Text = "Real-Time Water Column DO (mg/L)";
			int width1 = label3.Size.Width - width;
			label3.Location = new Point(label3.Location.X - width1, label3.Location.Y);
			textBox56.Text = this.RPEM.rKRPORS.ToString();
			label7.Text = "Target RPEM efflux rate (gO2/m2-d)";
			label15.Text = "Sulfide critical oxygen - RPEM shutoff (g/m3)";
			textBox57.Text = this.RPEM.ROSR.ToString();
			// label5 is emptied but stays visible, so the second row shows no trailing text.
			label5.Text = "";
			label15.Visible = true;
			textBox57.Visible = true;
			label5.Visible = true;
		}

		/// <summary>
		/// Changes the shared block to show the nutrient half-saturation option: rKRPRS in the
		/// first box and rISSS in the second. Both label7 and label5 are emptied.
		/// </summary>
		private void rbNutrientHalfSat_CheckedChanged(object sender, EventArgs e)
		{
			// Same right-edge alignment of label3 as in the other two handlers.
			int width = label3.Size.Width;
			label3.Text = "Real-Time Water Column N & P S-Half";
			int width1 = label3.Size.Width - width;
			label3.Location = new Point(label3.Location.X - width1, label3.Location.Y);
			textBox56.Text = this.RPEM.rKRPRS.ToString();
			label7.Text = "";
			label15.Text = "Target sulfide rate for RPEM Length (gO2/m2-d)";
			textBox57.Text = this.RPEM.rISSS.ToString();
			label5.Text = "";
			label15.Visible = true;
			textBox57.Visible = true;
			label5.Visible = true;
		}

		/// <summary>
		/// Loads RPEM values from a file picked by the user, based on the combo box choice.
		/// "Constant" (index 0) or no selection (-1) does nothing and shows no prompt.
		/// </summary>
		private void btnLoadInitialConditions_Click(object sender, EventArgs e)
		{
			// Holds the chosen file's full path, used only to work out its folder.
			string empty = "";
			// The confirmation comes before the file dialog, so answering No skips the load
			// entirely.
			if (this.comboBox1.SelectedIndex > 0 && MessageBox.Show("This will overwrite the data currently in the form. Do you want to continue?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// Any index other than 1 (in practice 2, "RPEM Data File") uses this branch. Both
				// branches differ only in the dialog title, and the index is passed to the reader
				// in both cases.
				if (this.comboBox1.SelectedIndex != 1)
				{
					try
					{
						OpenFileDialog openFileDialog = new OpenFileDialog()
						{
							Title = "Select a RPEM Data File",
							Filter = "All Files (*.*)|*.*",
							InitialDirectory = FolderSettings.GetWorkingFolder("")
						};
						// If the user cancels the dialog, nothing is read and the working folder
						// is not changed.
						bool dialogResult = openFileDialog.ShowDialog(this) == DialogResult.OK;
						if (dialogResult)
						{
							empty = openFileDialog.FileName;
							// The folder is everything before the last backslash; for
							// "X\\Y\\f.inp" that gives "X\\Y", and the file name is passed
							// separately. The read goes into m_model and RPEM.
							InputWQRPEM.ReadFromICFile(this.m_model, this.RPEM, empty.Substring(0, empty.LastIndexOf('\\')), Path.GetFileName(openFileDialog.FileName), this.comboBox1.SelectedIndex);
							// The working folder is saved only after ReadFromICFile returns. A
							// failing read jumps to the catch block, so the old folder is kept.
							FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog.FileName));
						}
					}
					catch (Exception exception)
					{
						// The error is only shown in a message box; it is not thrown again, so the
						// form stays open.
						MessageBox.Show(exception.Message, "EE Explorer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				else
				{
					try
					{
						// Same steps as the data-file branch above; only the title differs, and
						// the index is 1.
						OpenFileDialog openFileDialog1 = new OpenFileDialog()
						{
							Title = "Select a RPEM Initial Condition File",
							Filter = "All Files (*.*)|*.*",
							InitialDirectory = FolderSettings.GetWorkingFolder("")
						};
						bool dialogResult1 = openFileDialog1.ShowDialog(this) == DialogResult.OK;
						if (dialogResult1)
						{
							empty = openFileDialog1.FileName;
							// Same folder and file-name split as in the data-file branch, passing
							// index 1 to the reader.
							InputWQRPEM.ReadFromICFile(this.m_model, this.RPEM, empty.Substring(0, empty.LastIndexOf('\\')), Path.GetFileName(openFileDialog1.FileName), this.comboBox1.SelectedIndex);
							FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog1.FileName));
						}
					}
					catch (Exception exception1)
					{
						// As in the other branch, the error message is shown and the method
						// returns normally.
						MessageBox.Show(exception1.Message, "EE Explorer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
		}
	}
}
