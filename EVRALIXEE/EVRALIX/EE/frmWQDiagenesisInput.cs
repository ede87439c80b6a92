/*
 * Dialog for editing the sediment diagenesis and benthic flux inputs of a water quality model.
 * SetControls copies the passed water quality and sediment modules into the working objects WQ and
 * SD. It fills the controls from them and shows or hides tabs and groups for the chosen benthic
 * option; all edits go into those working objects. On OK, btnOK_Click checks the stored flux times
 * and the inputs, then GetControls resizes the flux arrays, writes the controls back and points
 * WQOrg and SDOrg at the working objects. The two More buttons pass prompts and values to a shared
 * option view through the static GenOpts fields and read the edited strings back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.EE;
using static EVRALIX.EE_General;

namespace EVRALIX.EE
{
	public partial class frmWQDiagenesisInput : Form
	{
		/// <summary>
		/// Model given to SetControls; it supplies WorkPath for the temperature file box and is
		/// passed to the working WaterQualityModule.
		/// </summary>
		private Model thisModel;

		private bool isLoading;

		/// <summary>
		/// Working sediment diagenesis data, built on WQ in SetControls; every edit lands here
		/// until GetControls.
		/// </summary>
		public SedimentDiagenesisModule SD;

		/// <summary>
		/// Working water quality data filled by GetDataFrom; the option choice, STEMFAC and the
		/// scalar fluxes are written here.
		/// </summary>
		public WaterQualityModule WQ;

		/// <summary>
		/// Zone count parsed from txtnBenSet at the end of SetControls, which is WQ.NSMZ as
		/// FillValues wrote it; 0 if the text does not parse.
		/// </summary>
		private int currentnBenSet;

		/// <summary>
		/// Time count parsed from txtnBenTimes at the end of SetControls, which is SD.nBenTimes as
		/// FillValues wrote it; 0 if the text does not parse.
		/// </summary>
		private int currentnBenTimes;

		/// <summary>
		/// Phytoplankton data stored as passed in, not through GetDataFrom like WQ and SD;
		/// cmdBenMore_Click writes the per-class death fractions into its classes.
		/// </summary>
		private PhytoplanktonModule PHYTO;

		private PhytoplanktonModule PHYTOOrg;

		/// <summary>
		/// Set to the passed module in SetControls and to the working SD in GetControls.
		/// </summary>
		private SedimentDiagenesisModule SDOrg;

		/// <summary>
		/// Set from WQ at the start of SetControls, before WQ is replaced, and to the working WQ in
		/// GetControls.
		/// </summary>
		private WaterQualityModule WQOrg;

		private System.ComponentModel.IContainer components;

		private TabControl TabControl1;

		private TabPage tpBenthicFlux;

		private TabPage tpConstantBen;

		private TabPage tpImportedBen;

		private TabPage tpInternalBen;

		private GroupBox grpBenOption;

		private RadioButton optEpCBEnd;

		private RadioButton optBen;

		private RadioButton optdDtDEnd;

		private GroupBox grpBenFluxes;

		private TextBox txtSBENNO3;

		private TextBox txtSBENNH4;

		private TextBox txtSBENP;

		private Label Label1;

		private Label Label2;

		private Label Label3;

		private Label Label4;

		private Label Label5;

		private Label Label6;

		private Label Label7;

		private TextBox txtSTEMFAC;

		private TextBox txtSOD;

		private TextBox txtSBENCOD;

		private TextBox txtSBENSAD;

		private Label Label8;

		private Label Label9;

		private Label Label10;

		private GroupBox grpBGCLimits;

		private TextBox txtnBenSet;

		private NumericUpDown nBenSet;

		private Label Label11;

		private Button cmdBGCMore;

		private GroupBox grpBGCConst;

		private GroupBox grpBGCModelMenu;

		private TextBox txtnBenTimes;

		private NumericUpDown nBenTimes;

		private Label Label12;

		private Label Label13;

		private Button Button1;

		private TextBox txtTEMSB;

		private Button Button2;

		private Button Button3;

		private Label Label14;

		private Label Label15;

		private Label Label16;

		private Label Label17;

		private Label Label18;

		private Label Label19;

		private Label Label20;

		private GroupBox grpBenIC;

		private Button btnBenImport;

		private Button cmdCopyFromBenthicFluxes;

		private ComboBox cboBenMode;

		private Label Label21;

		private TextBox TextBox1;

		private CheckBox chkHysteresis;

		private Button Button4;

		private CheckBox chkZeroBen;

		private CheckBox chkReSusp;

		private Button Button5;

		private Button Button6;

		private Button Button7;

		private Button Button8;

		private Button Button9;

		private Button Button10;

		private Button Button11;

		private GroupBox GroupBox1;

		private Label Label22;

		private TextBox TextBox2;

		private Label Label23;

		private Label Label24;

		private Label Label25;

		private Label Label26;

		private Label Label27;

		private Label Label28;

		private Label Label29;

		private Label Label30;

		private TextBox TextBox3;

		private TextBox TextBox4;

		private TextBox TextBox5;

		private TextBox TextBox6;

		private TextBox TextBox7;

		private TextBox TextBox8;

		private TextBox TextBox9;

		private Label Label31;

		private Label Label32;

		private Label Label33;

		private Label Label34;

		private Label Label35;

		private Label Label36;

		private Label Label37;

		private Label Label38;

		private Label Label39;

		private TextBox TextBox10;

		private TextBox TextBox11;

		private Label Label40;

		private Label Label41;

		private Button Button12;

		private GroupBox GroupBox2;

		private Label Label42;

		private Label Label43;

		private Label Label44;

		private Label Label45;

		private Label Label46;

		private Label Label47;

		private Label Label48;

		private TextBox TextBox12;

		private TextBox TextBox13;

		private TextBox TextBox14;

		private TextBox TextBox15;

		private TextBox TextBox16;

		private TextBox TextBox17;

		private TextBox TextBox18;

		private TextBox TextBox19;

		private TextBox TextBox20;

		private Label Label49;

		private Label Label50;

		private Label Label51;

		private Label Label52;

		private Label Label53;

		private Label Label54;

		private Label Label55;

		private Label Label56;

		private Label Label57;

		private NumericUpDown NumericUpDown1;

		private TextBox TextBox21;

		private Label Label58;

		private Label Label59;

		private Button Button13;

		private Button Button14;

		private ComboBox ComboBox1;

		private TextBox txtBenTime;

		private ToolTip ToolTip1;

		private ErrorProvider ErrorProvider1;

		private Button btnOK;

		private Button btnCancel;

		/// <summary>
		/// Builds only the controls; SD, WQ and PHYTO stay null until SetControls runs, and the
		/// handlers below use them.
		/// </summary>
		public frmWQDiagenesisInput()
		{
			this.InitializeComponent();
		}

		public frmWQDiagenesisInput(Model model, SedimentDiagenesisModule SDModule, WaterQualityModule WQModule, ref PhytoplanktonModule phyto) : this()
		{
			this.SetControls(model, SDModule, WQModule, ref phyto);
		}

		/// <summary>
		/// Returns with nothing set when model or its WQModule is null. Otherwise WQ and SD are new
		/// modules filled by GetDataFrom, so edits go to them rather than to WQModule and SDModule.
		/// </summary>
		public void SetControls(Model model, SedimentDiagenesisModule SDModule, WaterQualityModule WQModule, ref PhytoplanktonModule phyto)
		{
			if (model == null || model.WQModule == null)
			{
				return;
			}
			this.thisModel = model;
			this.WQOrg = this.WQ;
			this.SDOrg = SDModule;
			this.WQ = new WaterQualityModule(this.thisModel);
			this.WQ.GetDataFrom(WQModule);
			// SD is constructed from the working WQ rather than from the passed WQModule.
			this.SD = new SedimentDiagenesisModule(this.WQ);
			this.SD.GetDataFrom(SDModule);
			this.PHYTO = phyto;
			// The spinner values are kept in Tag before FillValues sets the spinner ranges.
			this.nBenTimes.Tag = this.nBenTimes.Value;
			this.nBenSet.Tag = this.nBenSet.Value;
			// Hysteresis is checked for any nonzero iHyst; resuspension and zero-benthic are
			// checked only when their flag is exactly 1.
			this.chkHysteresis.Checked = this.SD.iHyst != 0;
			this.chkReSusp.Checked = (this.SD.iRST == 1);
			this.chkZeroBen.Checked = (this.SD.iZB == 1);
			this.ComboBox1.SelectedIndex = 0;
			// FillValues sets the option buttons, flux boxes and spinner ranges before the initial
			// condition and zone values are loaded.
			this.FillValues();
			this.LoadInitialConditionOption();
			this.LoadZoneValues();
			this.UpdateControls();
			// Copying from benthic fluxes is offered only in mode 0 and importing only in the
			// other modes.
			this.cmdCopyFromBenthicFluxes.Enabled = (this.cboBenMode.SelectedIndex == 0);
			this.btnBenImport.Enabled = (this.cboBenMode.SelectedIndex != 0);
			int.TryParse(this.txtnBenSet.Text, out this.currentnBenSet);
			int.TryParse(this.txtnBenTimes.Text, out this.currentnBenTimes);
		}

		/// <summary>
		/// Builds the result in SD and WQ from the controls. A failed parse of txtnBenTimes sets
		/// SD.nBenTimes to 0. The arrays are resized before GetBen because GetBen writes into WQC47
		/// and BenTimes at the spinner's time index.
		/// </summary>
		public void GetControls()
		{
			int.TryParse(this.txtnBenTimes.Text, out this.SD.nBenTimes);
			// Example: nBenTimes 3 and NSMZ 2 give WQC47 dimensions 7 by 4 by 3 and BenTimes a
			// length of 3.
			EVRALIX.ArrayResize.Resize3D<float>(ref this.SD.WQC47, 7, this.SD.nBenTimes + 1, this.WQ.NSMZ + 1);
			Array.Resize<double>(ref this.SD.BenTimes, this.SD.nBenTimes);
			this.GetBen();
			this.SaveZoneValues();
			this.ReadControls();
			this.SaveInitialConditionOption();
			// The benthic initial condition mode is stored as the combo box index.
			this.SD.iICI = this.cboBenMode.SelectedIndex;
			// From here the original references point at the edited working objects.
			this.WQOrg = this.WQ;
			this.SDOrg = this.SD;
		}

		/// <summary>
		/// The order check runs on SD.BenTimes as already stored, before GetControls writes the
		/// current txtBenTime, and a null array skips it. If either check fails, the dialog stays
		/// open with no DialogResult set.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (this.SD.BenTimes != null && !this.IsMonotonic(this.SD.BenTimes))
			{
				MessageBox.Show(frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._015, EE_Config.ApplicationName(), MessageBoxButtons.OK);
				return;
			}
			if (this.ValidateAllInputs())
			{
				this.GetControls();
				base.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Shows the six fluxes for one zone and one time. num is the zone index from nBenSet, num2
		/// the time index from nBenTimes, and WQC47 is indexed [parameter, time, zone]. Example:
		/// nBenSet 2 and nBenTimes 1 read WQC47[p, 0, 1].
		/// </summary>
		private void FillValues()
		{
			int num = (int)this.nBenSet.Value - 1;
			int num2 = (int)this.nBenTimes.Value - 1;
			// IWQBEN values 0, 1 and 2 select the three option buttons; any other value leaves
			// them as they are.
			if (this.WQ.IWQBEN == 0)
			{
				this.optdDtDEnd.Checked = true;
			}
			else if (this.WQ.IWQBEN == 1)
			{
				this.optEpCBEnd.Checked = true;
			}
			if (this.WQ.IWQBEN == 2)
			{
				this.optBen.Checked = true;
			}
			if (this.SD.WQC47 != null)
			{
				// When WQC47 exists, nBenTimes is raised to at least 1, so the time spinner
				// maximum set below is not under its minimum of 1.
				if (this.SD.nBenTimes < 1)
				{
					this.SD.nBenTimes = 1;
				}
				// Only parameter slots 0 to 5 of the seven are shown here, and GetBen writes back
				// the same six.
				this.txtSBENP.Text = this.SD.WQC47[0, num2, num].ToString();
				this.txtSBENNH4.Text = this.SD.WQC47[1, num2, num].ToString();
				this.txtSBENNO3.Text = this.SD.WQC47[2, num2, num].ToString();
				this.txtSBENSAD.Text = this.SD.WQC47[3, num2, num].ToString();
				this.txtSBENCOD.Text = this.SD.WQC47[4, num2, num].ToString();
				this.txtSOD.Text = this.SD.WQC47[5, num2, num].ToString();
				// The time box is filled only outside option 1 and only when the time index lies
				// inside BenTimes.
				if (this.WQ.IWQBEN != 1)
				{
					if (this.SD.BenTimes != null)
					{
						if (num2 < this.SD.BenTimes.Length)
						{
							this.txtBenTime.Text = this.SD.BenTimes[num2].ToString();
						}
					}
				}
			}
			this.txtSTEMFAC.Text = this.WQ.STEMFAC.ToString();
			// The box shows WorkPath combined with the stored file name through the format
			// resource; GetBen keeps only the file name part.
			this.txtTEMSB.Text = string.Format(frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._019, this.thisModel.WorkPath, this.WQ.WQC51[5]);
			// The zone spinner runs from 1 to NSMZ and the time spinner from 1 to SD.nBenTimes;
			// the two text boxes show these totals, not the selected index.
			this.nBenSet.Maximum = WQ.NSMZ;
			this.nBenSet.Minimum = decimal.One;
			this.txtnBenSet.Text = this.WQ.NSMZ.ToString();
			this.nBenTimes.Maximum = SD.nBenTimes;
			this.nBenTimes.Minimum = decimal.One;
			this.txtnBenTimes.Text = this.SD.nBenTimes.ToString();
			this.SetBenSetLabel();
		}

		/// <summary>
		/// Reverses FillValues. The option buttons set IWQBEN, with 2 when neither of the first two
		/// is checked, and the six boxes go into WQC47 at the slot on screen. A failed TryParse
		/// writes 0 into its target.
		/// </summary>
		private void GetBen()
		{
			if (this.optdDtDEnd.Checked)
			{
				this.WQ.IWQBEN = 0;
			}
			else if (this.optEpCBEnd.Checked)
			{
				this.WQ.IWQBEN = 1;
			}
			else
			{
				this.WQ.IWQBEN = 2;
			}
			// These indices use the same spinner-to-index mapping as FillValues, so a value goes
			// back to the slot it was shown from; with no zones (spinner 0) that is the spare
			// zone slot 0.
			int num = (int)this.nBenTimes.Value - 1;
			int num2 = Math.Max((int)this.nBenSet.Value - 1, 0);
			float.TryParse(this.txtSBENP.Text, out this.SD.WQC47[0, num, num2]);
			float.TryParse(this.txtSBENNH4.Text, out this.SD.WQC47[1, num, num2]);
			float.TryParse(this.txtSBENNO3.Text, out this.SD.WQC47[2, num, num2]);
			float.TryParse(this.txtSBENSAD.Text, out this.SD.WQC47[3, num, num2]);
			float.TryParse(this.txtSBENCOD.Text, out this.SD.WQC47[4, num, num2]);
			float.TryParse(this.txtSOD.Text, out this.SD.WQC47[5, num, num2]);
			float.TryParse(this.txtSTEMFAC.Text, out this.WQ.STEMFAC);
			// The time is stored only when BenTimes exists; GetControls sizes it to nBenTimes
			// before this call.
			if (this.SD.BenTimes != null)
			{
				double.TryParse(this.txtBenTime.Text, out this.SD.BenTimes[num]);
			}
			// Path.GetFileName drops the WorkPath that FillValues put in front, so only the name
			// is stored.
			this.WQ.WQC51[5] = Path.GetFileName(this.txtTEMSB.Text);
			// In option 0 the same six values and STEMFAC are also copied into WQ's scalar flux
			// fields, so those follow whichever zone and time slot is on screen.
			if (this.WQ.IWQBEN == 0)
			{
				float.TryParse(this.txtSBENP.Text, out this.WQ.FPO4);
				float.TryParse(this.txtSBENNH4.Text, out this.WQ.FNH4);
				float.TryParse(this.txtSBENNO3.Text, out this.WQ.FNO3);
				float.TryParse(this.txtSBENSAD.Text, out this.WQ.FSAD);
				float.TryParse(this.txtSBENCOD.Text, out this.WQ.FCOD);
				float.TryParse(this.txtSOD.Text, out this.WQ.SOD);
				float.TryParse(this.txtSTEMFAC.Text, out this.WQ.STEMFAC);
			}
		}

		/// <summary>
		/// Option EpCBEnd (IWQBEN 1) disables the flux boxes, hides the BGC groups and shows the
		/// three extra tab pages. The other two options enable the boxes and remove those pages,
		/// and optBen also shows the BGC groups. Setting a TabPage's Parent to null takes it out of
		/// TabControl1 and setting it back re-adds it. With no option checked, nothing changes.
		/// </summary>
		private void SetBenSetLabel()
		{
			if (this.optEpCBEnd.Checked)
			{
				this.SetBenSetControls(false);
				this.SetBGCLabels(false);
				this.tpConstantBen.Parent = this.TabControl1;
				this.tpImportedBen.Parent = this.TabControl1;
				this.tpInternalBen.Parent = this.TabControl1;
				return;
			}
			if (this.optdDtDEnd.Checked)
			{
				this.SetBenSetControls(true);
				this.SetBGCLabels(false);
				this.tpConstantBen.Parent = null;
				this.tpImportedBen.Parent = null;
				this.tpInternalBen.Parent = null;
				return;
			}
			if (this.optBen.Checked)
			{
				this.SetBenSetControls(true);
				this.SetBGCLabels(true);
				this.tpConstantBen.Parent = null;
				this.tpImportedBen.Parent = null;
				this.tpInternalBen.Parent = null;
			}
		}

		/// <summary>
		/// Enables or disables the six flux boxes and the temperature factor box together.
		/// </summary>
		private void SetBenSetControls(bool enable)
		{
			this.txtSBENP.Enabled = enable;
			this.txtSBENNH4.Enabled = enable;
			this.txtSBENNO3.Enabled = enable;
			this.txtSBENSAD.Enabled = enable;
			this.txtSBENCOD.Enabled = enable;
			this.txtSOD.Enabled = enable;
			this.txtSTEMFAC.Enabled = enable;
		}

		/// <summary>
		/// Shows or hides the four BGC controls together.
		/// </summary>
		private void SetBGCLabels(bool enable)
		{
			this.grpBGCConst.Visible = enable;
			this.grpBGCLimits.Visible = enable;
			this.cmdBGCMore.Visible = enable;
			this.grpBGCModelMenu.Visible = enable;
		}

		/// <summary>
		/// Lays out nine entries per phytoplankton class in GenOpts at offset 9 times the class
		/// index: the PON, POP and then POC fractions, each for indices 0 to 2. Example: class 1
		/// uses entries 9 to 17, with its POP[0] at 12.
		/// </summary>
		private void cmdBenMore_Click(object sender, EventArgs e)
		{
			int num = 0;
			GenOpts.Caption = frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._020;
			// nOpts is 27 when IsWQ102 and nine per class otherwise, and the Prompt, Def and
			// DefToolTips arrays are sized from it.
			GenOpts.nOpts = (this.WQ.IsWQ102 ? 27 : (this.PHYTO.Classes.Count * 9));
			GenOpts.Prompt = new string[GenOpts.nOpts];
			GenOpts.Def = new string[GenOpts.nOpts];
			GenOpts.DefToolTips = new string[GenOpts.nOpts];
			for (int i = 0; i < this.PHYTO.Classes.Count; i++)
			{
				PhytoplanktonClass phytoplanktonClass = this.PHYTO.Classes[i];
				GenOpts.Prompt[num] = string.Format(frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._021, phytoplanktonClass.Name);
				GenOpts.Prompt[num + 1] = string.Format(frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._022, phytoplanktonClass.Name);
				GenOpts.Prompt[num + 2] = string.Format(frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._023, phytoplanktonClass.Name);
				GenOpts.Prompt[num + 3] = string.Format(frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._024, phytoplanktonClass.Name);
				GenOpts.Prompt[num + 4] = string.Format(frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._025, phytoplanktonClass.Name);
				GenOpts.Prompt[num + 5] = string.Format(frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._026, phytoplanktonClass.Name);
				GenOpts.Prompt[num + 6] = string.Format(frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._027, phytoplanktonClass.Name);
				GenOpts.Prompt[num + 7] = string.Format(frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._028, phytoplanktonClass.Name);
				GenOpts.Prompt[num + 8] = string.Format(frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._029, phytoplanktonClass.Name);
				GenOpts.Def[num] = phytoplanktonClass.death.fraction_to_sediment_diagenesis.PON[0].ToString();
				GenOpts.Def[num + 1] = phytoplanktonClass.death.fraction_to_sediment_diagenesis.PON[1].ToString();
				GenOpts.Def[num + 2] = phytoplanktonClass.death.fraction_to_sediment_diagenesis.PON[2].ToString();
				GenOpts.Def[num + 3] = phytoplanktonClass.death.fraction_to_sediment_diagenesis.POP[0].ToString();
				GenOpts.Def[num + 4] = phytoplanktonClass.death.fraction_to_sediment_diagenesis.POP[1].ToString();
				GenOpts.Def[num + 5] = phytoplanktonClass.death.fraction_to_sediment_diagenesis.POP[2].ToString();
				GenOpts.Def[num + 6] = phytoplanktonClass.death.fraction_to_sediment_diagenesis.POC[0].ToString();
				GenOpts.Def[num + 7] = phytoplanktonClass.death.fraction_to_sediment_diagenesis.POC[1].ToString();
				GenOpts.Def[num + 8] = phytoplanktonClass.death.fraction_to_sediment_diagenesis.POC[2].ToString();
				num += 9;
			}
			// Entries in the option view go through Fractions_ValidateData, and the view is
			// centred on this dialog.
			frmOptionView frmOptionView = new frmOptionView(null);
			frmOptionView.ValidateData += this.Fractions_ValidateData;
			Utilities.SetControlCenter(this, frmOptionView);
			// Only on OK are the edited strings read back from GenOpts.Def in the same
			// nine-per-class order. An entry that fails to parse sets its fraction to 0; Cancel
			// leaves the fractions as they were.
			if (frmOptionView.ShowDialog(this) == DialogResult.OK)
			{
				num = 0;
				for (int i = 0; i < this.PHYTO.Classes.Count; i++)
				{
					PhytoplanktonClass phytoplanktonClass2 = this.PHYTO.Classes[i];
					float.TryParse(GenOpts.Def[num], out phytoplanktonClass2.death.fraction_to_sediment_diagenesis.PON[0]);
					float.TryParse(GenOpts.Def[num + 1], out phytoplanktonClass2.death.fraction_to_sediment_diagenesis.PON[1]);
					float.TryParse(GenOpts.Def[num + 2], out phytoplanktonClass2.death.fraction_to_sediment_diagenesis.PON[2]);
					float.TryParse(GenOpts.Def[num + 3], out phytoplanktonClass2.death.fraction_to_sediment_diagenesis.POP[0]);
					float.TryParse(GenOpts.Def[num + 4], out phytoplanktonClass2.death.fraction_to_sediment_diagenesis.POP[1]);
					float.TryParse(GenOpts.Def[num + 5], out phytoplanktonClass2.death.fraction_to_sediment_diagenesis.POP[2]);
					float.TryParse(GenOpts.Def[num + 6], out phytoplanktonClass2.death.fraction_to_sediment_diagenesis.POC[0]);
					float.TryParse(GenOpts.Def[num + 7], out phytoplanktonClass2.death.fraction_to_sediment_diagenesis.POC[1]);
					float.TryParse(GenOpts.Def[num + 8], out phytoplanktonClass2.death.fraction_to_sediment_diagenesis.POC[2]);
					num += 9;
				}
				return;
			}
		}

		/// <summary>
		/// Uses the same GenOpts exchange for nine SD constants, as entries 0 to 8 in the order
		/// rM1, rM2, ThDd, ThDp, GPOCr, KMDp, KST, DpMIN, RBIBT. Unlike the fraction editor, no
		/// validation handler is attached to this view.
		/// </summary>
		private void cmdBGCMore_Click(object sender, EventArgs e)
		{
			GenOpts.Caption = frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._037;
			GenOpts.nOpts = 9;
			GenOpts.Prompt = new string[GenOpts.nOpts];
			GenOpts.Def = new string[GenOpts.nOpts];
			GenOpts.DefToolTips = new string[GenOpts.nOpts];
			GenOpts.Prompt[0] = frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._038;
			GenOpts.Prompt[1] = frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._039;
			GenOpts.Prompt[2] = frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._040;
			GenOpts.Prompt[3] = frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._041;
			GenOpts.Prompt[4] = frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._042;
			GenOpts.Prompt[5] = frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._043;
			GenOpts.Prompt[6] = frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._044;
			GenOpts.Prompt[7] = frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._045;
			GenOpts.Prompt[8] = frmWQDiagenesisInput._MyResources_frmWQDiagenesisInput._046;
			GenOpts.Def[0] = this.SD.rM1.ToString();
			GenOpts.Def[1] = this.SD.rM2.ToString();
			GenOpts.Def[2] = this.SD.ThDd.ToString();
			GenOpts.Def[3] = this.SD.ThDp.ToString();
			GenOpts.Def[4] = this.SD.GPOCr.ToString();
			GenOpts.Def[5] = this.SD.KMDp.ToString();
			GenOpts.Def[6] = this.SD.KST.ToString();
			GenOpts.Def[7] = this.SD.DpMIN.ToString();
			GenOpts.Def[8] = this.SD.RBIBT.ToString();
			frmOptionView frmOptionView = new frmOptionView(null);
			Utilities.SetControlCenter(this, frmOptionView);
			// On OK each string is parsed back into SD; a failed parse sets that constant to 0,
			// and Cancel leaves all nine unchanged.
			if (frmOptionView.ShowDialog(this) == DialogResult.OK)
			{
				float.TryParse(GenOpts.Def[0], out this.SD.rM1);
				float.TryParse(GenOpts.Def[1], out this.SD.rM2);
				float.TryParse(GenOpts.Def[2], out this.SD.ThDd);
				float.TryParse(GenOpts.Def[3], out this.SD.ThDp);
				float.TryParse(GenOpts.Def[4], out this.SD.GPOCr);
				float.TryParse(GenOpts.Def[5], out this.SD.KMDp);
				float.TryParse(GenOpts.Def[6], out this.SD.KST);
				float.TryParse(GenOpts.Def[7], out this.SD.DpMIN);
				float.TryParse(GenOpts.Def[8], out this.SD.RBIBT);
				return;
			}
		}
	}
}
