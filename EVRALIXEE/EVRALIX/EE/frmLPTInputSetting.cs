/*
 * Dialog for editing the particle-tracking (drifter) settings of a Model. SetControls copies the
 * model's drifter groups and drifter positions into local lists and loads every option into the
 * controls. The group combo box and mGrpIndex track which group is being edited, and mInitializing
 * mutes the combo's change event while it is being bound. On OK, ConfirmTiming validates the
 * release window, GetControls writes the control values back, and only if GetGroupControls reports
 * changes are the local lists put into the model, the dialog closed and the caller's refresh
 * handler raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVRALIX.EFDC;
using System.Linq;
using static EVRALIX.EE_General;
using static EVRALIX.Utilities;
using static System.Math;
using static EVRALIX.EFDC.LPTModule;

namespace EVRALIX.EE
{
    public partial class frmLPTInputSetting : Form
    {
		#region LOCAL VARIABLES

		/// <summary>
		/// Model being edited; null until SetControls receives a model, and each handler that reads
		/// it relies on that having happened.
		/// </summary>
		private Model mModel;
		/// <summary>
		/// Local copies of the model's drifter groups, edited here and assigned back to the model
		/// only on a successful OK.
		/// </summary>
		private List<EEDrifterGroup> mDrifterGrpList;
		/// <summary>
		/// Local copies of the model's drifter positions, put back into the model together with the
		/// groups.
		/// </summary>
		private List<DrifterPosition> mDrifters;

		/// <summary>
		/// Index of the group currently shown, kept in step with cmbOil.SelectedIndex. It starts at
		/// 0, so the first selection of item 0 saves nothing beforehand.
		/// </summary>
		private int mGrpIndex;
		/// <summary>
		/// Set from the GetGroupControls result; decides whether OK commits anything and closes the
		/// dialog.
		/// </summary>
		private bool mIsDirty = false;
		/// <summary>
		/// True while cmbOil is being data-bound, so cboOil_SelectedIndexChanged ignores the
		/// selection changes the binding raises.
		/// </summary>
		private bool mInitializing;
		private EventHandler OnRefreshEventHandler = null;

		#endregion

		#region CONTROLS

		private System.ComponentModel.IContainer components;
		private TabControl tabControl1;
		private TabPage tabPage12;
		private TabPage tabPage13;
		private Button button1;
		private Button cmdOK;
		private Button button2;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private TextBox textBox1;
		private Label label1;
		private Button button3;
		private GroupBox groupBox3;
		private GroupBox groupBox4;
		private Button button4;
		private Button button5;
		private CheckBox checkBox1;
		private ComboBox cmbOil;
		private TextBox textBox2;
		private Label label2;
		private Label label3;
		private GroupBox groupBox5;
		private CheckBox chkWriteTS;
		private Button btnLIstOilInfo;
		private TextBox textBox3;
		private TextBox textBox4;
		private Label label4;
		private Label label5;
		private TextBox textBox5;
		private TextBox tprEndT;
		private TextBox tprBegT;
		private Button btnOptionalTS;
		private CheckBox btnOptionalTSFlag;
		private TextBox textBox6;
		private Label label6;
		private Label label7;
		private Label label8;
		private TabControl tabControl2;
		private TabPage tabPage1;
		private RadioButton radioButton1;
		private CheckBox checkBox2;
		private RadioButton rdbRungeKutta4;
		private TextBox textBox7;
		private TextBox textBox8;
		private TextBox txtMinY;
		private TextBox txtMinX;
		private Button button6;
		private TextBox txtMaxY;
		private TextBox txtMaxX;
		private Label label9;
		private Label label10;
		private Label label11;
		private Label label12;
		private Label label13;
		private Label label14;
		private TabPage tabPage2;
		private TextBox textBox9;
		private Label label15;
		private RadioButton radioButton2;
		private RadioButton radioButton3;
		private RadioButton radioButton4;
		private Button button7;
		private Button button8;
		private TextBox txtSYMBOL;
		private Button button9;
		private TextBox txtOilMass;
		private Label label16;
		private TextBox txtOilVol;
		private Label label17;
		private TextBox txtReleased;
		private Label label18;
		private Label label19;
		private GroupBox groupBox6;
		private RadioButton rdbEulerOiler;
		private RadioButton rdbEDi;
		private GroupBox groupBox7;
		private RadioButton rdbSigma;
		private RadioButton rdbFixed;
		private CheckBox chkADJ;
		private GroupBox groupBox8;
		private RadioButton rdbBeta;
		private TextBox txtDrifterOZ;
		private TextBox txtDrifterOXY;
		private RadioButton rdbAlpha;
		private Label groupOil;
		private Label m_drifter;
		private GroupBox groupBox9;
		private CheckBox chkLid;
		private GroupBox groupBox10;
		private RadioButton radioAverage;
		private RadioButton radioBottom;
		private RadioButton radioSurface;
		private TextBox textBox10;
		private CheckBox chkRandomWalk;
		private TextBox tprIDELT;
		private TextBox m_drifterEnd;
		private TextBox m_drifterBeg;
		private Label label20;
		private Button button10;
		private Label label21;
		private TextBox tprRandomWalk;
		private Label label22;
		private Label label23;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripProgressBar toolStripProgressBar1;
		private ToolStripStatusLabel toolStripStatusLabel2;
		private RadioButton radioButton5;
		private ToolTip toolTip1;
		private Button button11;
		private GroupBox groupBox11;
		private TextBox txtDrifterOSlip;
		private Label label24;
		private ErrorProvider C1;
		private NumericUpDown m_mouseCounter;
		private GroupBox groupBox12;
		private TextBox txtOSWDB;
		private Label label25;
		private TextBox txtOSWDA;
		private Label label26;
		private ComboBox cmbOSWD;
		private Label label27;

		#endregion

		#region CONSTRUCTORS

		public frmLPTInputSetting()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Controls are filled before the refresh handler is stored, and the handler is only
		/// invoked later from the OK button.
		/// </summary>
		public frmLPTInputSetting(Model model, EventHandler OnRefreshEventHandler)
			: this()
		{
			SetControls(model);

			this.OnRefreshEventHandler = OnRefreshEventHandler;
		}

		#endregion

		#region METHODS
		/// <summary>
		/// Attaches unit hints (hours, feet) and a description to the timing, slip and
		/// vertical-adjustment inputs.
		/// </summary>
		private void SetTooltips()
		{
			var toolTipper = new System.Windows.Forms.ToolTip();
			toolTipper.SetToolTip(m_drifterEnd, "hrs");
			toolTipper.SetToolTip(m_drifterBeg, "hrs");
			toolTipper.SetToolTip(chkADJ, "Vertical Advection and Settling Velocity");
			toolTipper.SetToolTip(txtDrifterOSlip, "ft");

		}
		/// <summary>
		/// A null model returns at once, leaving the designer defaults and mModel unset.
		/// </summary>
		public void SetControls(Model model)
		{
			if (model == null)
				return;

			mModel = model;
			mDrifterGrpList = new List<EEDrifterGroup>();

			int i = 0;
			foreach (EEDrifterGroup dg in mModel.LPTModule.DrifterGroup)
			{
				// Each copy gets a sequential zero-based index matching its position in
				// mDrifterGrpList.
				var item = new EEDrifterGroup(mModel, i++);
				item.Get(dg);
				mDrifterGrpList.Add(item);
			}

			// The counter range runs from 1 to count+1 when groups exist, e.g. 3 groups give 1..4,
			// and from 0 to 1 when there are none.
			m_mouseCounter.Minimum = mDrifterGrpList.Count > 0 ? 1 : 0;
			m_mouseCounter.Maximum= mDrifterGrpList.Count + 1;
			Console.WriteLine($@"ADDED {mDrifterGrpList.Count} DRIFTER GROUPS");

			mDrifters = new List<DrifterPosition>();
			i = 0;
			foreach (DrifterPosition dg in mModel.LPTModule.Drifters)
			{
				// Unlike the group loop, each position copy is built with the constant 2 and i is
				// not advanced.
				var item = new DrifterPosition(mModel, 2);
				item.Get(dg);
				mDrifters.Add(item);
			}

			Console.WriteLine($@"ADDED {mDrifters.Count} DRIFTERS");
			rdbRungeKutta4.Checked = true;
			// With DialogResult.None the OK button does not close the form by itself;
			// m_btnOK_Click decides when to close.
			cmdOK.DialogResult = DialogResult.None;
			chkRandomWalk.Checked = mModel.LPTModule.ISPD > 0;
			tprRandomWalk.Text = mModel.LPTModule.Drifters.Count.ToString();
			m_drifterBeg.Text = mModel.LPTModule.DrifterBeg.ToString();
			m_drifterEnd.Text = mModel.LPTModule.DrifterEnd.ToString();
			tprBegT.Text = mModel.LPTModule.DrifterBeg.ToString();
			tprEndT.Text = mModel.LPTModule.DrifterEnd.ToString();
			tprIDELT.Text = mModel.LPTModule.DrifterDelta.ToString();
			chkLid.Checked = mModel.LPTModule.DrifterPRAN > 0;

			// Only values 1 to 3 select a layer button; any other value leaves the radio buttons
			// as they are, while chkLid stays checked for any positive value.
			switch (mModel.LPTModule.DrifterPRAN)
			{
				case 1:
					radioSurface.Checked = true;
					break;
				case 2:
					radioBottom.Checked = true;
					break;
				case 3:
					radioAverage.Checked = true;
					break;
			}

			rdbFixed.Checked = mModel.LPTModule.DrifterZOpt == 0;
			rdbSigma.Checked = !rdbFixed.Checked;

			// The vertical adjustment checkbox is shown only when the sigma-layer option is in
			// effect.
			chkADJ.Visible = mModel.LPTModule.DrifterZOpt != 0;
			chkADJ.Checked = mModel.LPTModule.DrifterADJVERP != 0;

			rdbEDi.Checked = mModel.LPTModule.DrifterDepthOpt == 0;
			rdbEulerOiler.Checked = !rdbEDi.Checked;

			rdbAlpha.Checked = mModel.LPTModule.DrifterDIFOP == 0;
			rdbBeta.Checked = !rdbAlpha.Checked;

			txtDrifterOXY.Text = mModel.LPTModule.DrifterXY.ToString();
			txtDrifterOZ.Text = mModel.LPTModule.DrifterZ.ToString();
			txtDrifterOSlip.Text = mModel.LPTModule.DrifterSlipFactor.ToString();
            // The group and drifter captions follow the diffusion option read just above.
            if (rdbAlpha.Checked)
            {
                groupOil.Text = "Biotoxic Group Specification";
                m_drifter.Text = "Biotoxic";
            }
            else
            {
                groupOil.Text = "Settling Velocity Group Specification";
                m_drifter.Text = "Drifter (2D-Spatial Position) Specification";
            }

            // Clearing DataSource before rebinding drops the old binding; mInitializing then
            // suppresses the selection events raised while the new list is attached.
            cmbOil.DataSource = null;
			mInitializing = true;
			cmbOil.DataSource = new BindingSource(mDrifterGrpList, null);
			m_mouseCounter.Minimum = mDrifterGrpList.Count > 0 ? 1 : 0;
			m_mouseCounter.Maximum = mDrifterGrpList.Count + 1;
			mInitializing = false;

			// Selecting the first item after mInitializing is cleared lets the change handler run,
			// so mGrpIndex is refreshed for a non-empty list.
			if (cmbOil.Items.Count > 0)
				cmbOil.SelectedIndex = 0;

			// Totals are written into the model's OilTotalVolume and OilTotalMass through ref
			// arguments and then displayed.
			Drifter_Group_Count(mModel.LPTModule.Drifters, mModel.LPTModule.DrifterGroup, mModel.LPTModule.DrifterGroup.Count, ref mModel.LPTModule.OilTotalVolume, ref mModel.LPTModule.OilTotalMass);
            txtOilVol.Text = mModel.LPTModule.OilTotalVolume.ToString("F3");
            // Masses below 1000 keep three decimals; larger ones are rounded, e.g. 1234.567
            // displays as 1235.
            if(mModel.LPTModule.OilTotalMass < 1000)
            {
                txtOilMass.Text = mModel.LPTModule.OilTotalMass.ToString("F3");
            }
            else
            {
                txtOilMass.Text = mModel.LPTModule.OilTotalMass.ToString("F0");
            }

			txtReleased.Text = mModel.LPTModule.Drifters.Count.ToString("V:0");
			txtMaxX.Text = mModel.LPTModule.DrifterXMax.ToString();
			txtMinX.Text = mModel.LPTModule.DrifterXMin.ToString();
			txtMaxY.Text = mModel.LPTModule.DrifterYMax.ToString();
			txtMinY.Text = mModel.LPTModule.DrifterYMin.ToString();
			txtSYMBOL.Text = "FSBO";

			btnLIstOilInfo.Enabled = chkWriteTS.Checked;

            btnOptionalTS.Enabled = !btnOptionalTSFlag.Checked;

            txtOSWDA.Text = mModel.LPTModule.OSWDA.ToString();
            txtOSWDB.Text = mModel.LPTModule.OSWDB.ToString();
            // IOSWD must be a valid item index of cmbOSWD (or -1 for no selection), otherwise
            // WinForms throws.
            cmbOSWD.SelectedIndex = mModel.LPTModule.IOSWD;

            // Runs last, after the first group is selected.
            InitializeTimeseries();
        }

		/// <summary>
		/// Validates the release window only when chkRandomWalk is checked; otherwise it passes
		/// without touching the model.
		/// </summary>
		private bool ConfirmTiming()
		{
			if (!chkRandomWalk.Checked)
				return true;

			if (mModel == null)
				return false;

			double dTest;

			// An unparsable start or end time leaves the value at 0, so it is compared as time 0.
			double.TryParse(m_drifterBeg.Text, out dTest);

			var f = double.TryParse(m_drifterEnd.Text, out var testEndTime);

			// With TBEGIN 0 and TEND 10, a start of 12 fails here and the end time is not checked.
			// The tab is switched and the box focused so the error marker is visible.
			if (dTest > mModel.Timing.TEND)
			{
				C1.SetError(m_drifterBeg, "Model Group (Time Series) Specification start time is after the model simulation end!");

				tabControl1.SelectedTab = tabPage12;

				m_drifterBeg.Focus();

				return false;
			}
			C1.SetError(m_drifterBeg, "");

			if (testEndTime < mModel.Timing.TBEGIN)
			{
				C1.SetError(m_drifterEnd, "Model Group (Time Series) Specification end time is after the model simulation start!");

				tabControl1.SelectedTab = tabPage12;
				m_drifterEnd.Focus();

				return false;
			}
			C1.SetError(m_drifterEnd, "");

            // The model's begin and end times are written only after both checks pass.
            mModel.LPTModule.DrifterBeg = dTest;
			mModel.LPTModule.DrifterEnd = testEndTime;

			return true;
		}

		/// <summary>
		/// Writes every control value back into mModel.LPTModule; does nothing without a model.
		/// </summary>
		public void GetControls()
		{
			if (mModel == null)
				return;

			// Stored as 2 or 0, whereas SetControls treats any positive value as checked.
			mModel.LPTModule.ISPD = chkRandomWalk.Checked ? 2 : 0;

			var testValue = 0.0f;
			testValue = Utilities.ParseFlt(tprIDELT.Text, testValue);

			// The fallback passed to ParseFlt is 0, and only a positive result replaces
			// DrifterDelta, so zero or negative input keeps the previous step.
			if (testValue > 0)
				mModel.LPTModule.DrifterDelta = testValue;

			// If the lid box is checked but no layer button is, DrifterPRAN keeps its previous
			// value.
			if (chkLid.Checked)
			{

				if (radioSurface.Checked)
					mModel.LPTModule.DrifterPRAN = 1;
				if (radioBottom.Checked)
					mModel.LPTModule.DrifterPRAN = 2;
				if (radioAverage.Checked)
					mModel.LPTModule.DrifterPRAN = 3;
			}
			else
			{
				mModel.LPTModule.DrifterPRAN = 0;
			}

			mModel.LPTModule.DrifterZOpt = rdbFixed.Checked ? 0 : 1;
            mModel.LPTModule.DrifterADJVERP = !chkADJ.Checked ? 0 : 1;
            mModel.LPTModule.DrifterDIFOP = rdbAlpha.Checked ? 0 : 1;
            mModel.LPTModule.DrifterDepthOpt = rdbEDi.Checked ? 0 : 1;

			mModel.LPTModule.DrifterXY = Utilities.ParseFlt(txtDrifterOXY.Text, mModel.LPTModule.DrifterXY);
			mModel.LPTModule.DrifterZ = Utilities.ParseFlt(txtDrifterOZ.Text, mModel.LPTModule.DrifterZ);
			mModel.LPTModule.DrifterSlipFactor = Utilities.ParseFlt(txtDrifterOSlip.Text, mModel.LPTModule.DrifterSlipFactor);

            // double.TryParse sets the model field to 0 when the text does not parse, rather than
            // keeping the old value.
            double.TryParse(txtOSWDA.Text, out mModel.LPTModule.OSWDA);
            double.TryParse(txtOSWDB.Text, out mModel.LPTModule.OSWDB);
            mModel.LPTModule.IOSWD = cmbOSWD.SelectedIndex;

            // The result of GetGroupControls becomes the dirty flag that m_btnOK_Click uses to
            // decide whether to commit.
            mIsDirty = GetGroupControls();

			SaveTimeseries();

            mModel.LPTModule.DrifterXMax = Utilities.ParseDbl(txtMaxX.Text, mModel.LPTModule.DrifterXMax);
            mModel.LPTModule.DrifterXMin = Utilities.ParseDbl(txtMinX.Text, mModel.LPTModule.DrifterXMin);
            mModel.LPTModule.DrifterYMax = Utilities.ParseDbl(txtMaxY.Text, mModel.LPTModule.DrifterYMax);
            mModel.LPTModule.DrifterYMin = Utilities.ParseDbl(txtMinY.Text, mModel.LPTModule.DrifterYMin);
        }

		/// <summary>
		/// Nothing is saved and the dialog stays open when timing validation fails or when no group
		/// change was reported.
		/// </summary>
		private void m_btnOK_Click(object sender, EventArgs e)
		{
            if (!ConfirmTiming())
                return;

            GetControls();

            if (mIsDirty)
            {
                mModel.LPTModule.DrifterGroup = mDrifterGrpList;

                int groupID = 0;

                for (int i = 0; i < mDrifters.Count; i++)
                {
                    // Group numbers on drifters are 1-based, so group 1 maps to
                    // mDrifterGrpList[0].
                    groupID = mDrifters[i].Group - 1;

                    // For groups not marked distributed, each drifter takes the group's start and
                    // end days, overriding its own.
                    if (!mDrifterGrpList[groupID].IsDistributed)
                    {
                        mDrifters[i].DayStart = mDrifterGrpList[groupID].DayStart;
                        mDrifters[i].DayEnd = mDrifterGrpList[groupID].DayEnd;
                    }
                }

                mModel.LPTModule.Drifters = mDrifters;

                // Setting DialogResult closes a modally shown form; the refresh handler then
                // receives null event arguments.
                DialogResult = DialogResult.OK;

                OnRefreshEventHandler?.Invoke(sender, null);
            }
        }

		/// <summary>
		/// Uses the shared GenOpts object to build a seven-field editor for the selected group's
		/// properties, then reads the edited values back from GenOpts.
		/// </summary>
		private void m_btnDriftVariables_Click(object sender, EventArgs e)
		{
			GenOpts.Caption = "DRIFTER GROUPS";
			GenOpts.nOpts = 7;
			GenOpts.Prompt = new string[GenOpts.nOpts];
			GenOpts.Def = new string[GenOpts.nOpts];
			GenOpts.DefToolTips = new string[GenOpts.nOpts];

			GenOpts.Prompt[0] = "Drifter Name";
			GenOpts.Prompt[1] = "Material Density (kg/m3)";
			GenOpts.Prompt[2] = "Release Volume (m3)";
			GenOpts.Prompt[3] = "Rate of Release (m3/day)";

			// The heat-exchange prompt wording depends on whether ISTRAN[2] is positive.
			if (mModel.ISTRAN[2] > 0)
				GenOpts.Prompt[4] = "Heat Exchange Rate Temp Equation";
			else
				GenOpts.Prompt[4] = "Heat Exchange Rate (m/day)";

			GenOpts.Prompt[5] = "Evaporation Rate (m/day)";
			GenOpts.Prompt[6] = "Volatization Rate (1/day)";

			// The prompts are already filled before this check, but without a valid selected group
			// no dialog is shown.
			if (mGrpIndex < 0 || mGrpIndex >= mDrifterGrpList.Count)
				return;

			if (mDrifterGrpList[mGrpIndex] != null)
			{
				GenOpts.Def[0] = mDrifterGrpList[mGrpIndex].ID;
				GenOpts.Def[1] = mDrifterGrpList[mGrpIndex].Density.ToString();
				GenOpts.Def[2] = mDrifterGrpList[mGrpIndex].Volume.ToString();
				GenOpts.Def[3] = mDrifterGrpList[mGrpIndex].GRAT.ToString();
				GenOpts.Def[4] = mDrifterGrpList[mGrpIndex].GTEM.ToString();
				GenOpts.Def[5] = mDrifterGrpList[mGrpIndex].GVAP.ToString();
				GenOpts.Def[6] = mDrifterGrpList[mGrpIndex].GVMO.ToString();
			}

			var dlgOpts = new frmOptionView(GenOpts, (Form)null) { Tag = "DriftVars_" };


			Utilities.SetControlCenter(this, dlgOpts);

			var dlgResult = dlgOpts.ShowDialog(this);
			// The dialog is disposed before its results are read; the values come from GenOpts,
			// not the form.
			dlgOpts.Dispose();

			if (dlgResult == DialogResult.Cancel)
				return;

			// Each edited value is parsed with the group's current value as the fallback. Def[0]
			// (the name) is shown but not written back.
			mDrifterGrpList[mGrpIndex].Density = Utilities.ParseDbl(GenOpts.Def[1], mDrifterGrpList[mGrpIndex].Density);
			mDrifterGrpList[mGrpIndex].Volume = Utilities.ParseDbl(GenOpts.Def[2], mDrifterGrpList[mGrpIndex].Volume);
			mDrifterGrpList[mGrpIndex].GRAT = Utilities.ParseFlt(GenOpts.Def[3], mDrifterGrpList[mGrpIndex].GRAT);
			mDrifterGrpList[mGrpIndex].GTEM = Utilities.ParseFlt(GenOpts.Def[4], mDrifterGrpList[mGrpIndex].GTEM);
			mDrifterGrpList[mGrpIndex].GVAP = Utilities.ParseFlt(GenOpts.Def[5], mDrifterGrpList[mGrpIndex].GVAP);
			mDrifterGrpList[mGrpIndex].GVMO = Utilities.ParseFlt(GenOpts.Def[6], mDrifterGrpList[mGrpIndex].GVMO);
		}

		/// <summary>
		/// Saves the edits of the previously shown group through GetGroupControls before switching
		/// to the newly selected one.
		/// </summary>
		private void cboOil_SelectedIndexChanged(object sender, EventArgs e)		{
			if (mInitializing) return;
			// Index -1 means nothing is selected, e.g. while the list is being replaced, and is
			// ignored.
			if (cmbOil.SelectedIndex == -1) return;

            if (mGrpIndex != cmbOil.SelectedIndex && mGrpIndex >= 0)
				GetGroupControls();

			mGrpIndex = cmbOil.SelectedIndex;

			// InitializeTimeseries runs only when the new index points at an existing, non-null
			// group.
			if (mGrpIndex >= 0 && mGrpIndex < mDrifterGrpList.Count && mDrifterGrpList[mGrpIndex] != null)
			{
				InitializeTimeseries();
			}
		}

		#endregion
	}
}
