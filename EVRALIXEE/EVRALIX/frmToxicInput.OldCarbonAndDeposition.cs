/*
 * Edits the toxic module's initial conditions and deposition settings. These cover bed toxics,
 * dissolved and particulate organic carbon in the water column and bed, and dry and wet deposition
 * series. Edit buttons open interpolation dialogs seeded with the form's current arrays. On OK,
 * the result replaces the field and a summary text box or label shows a water-column average or a
 * total. Radio-group handlers read a mode number from the checked button's Tag into
 * m_toxic.ISTPOCW or ISTPOCB, and the POC edit buttons branch on it. SetConstantInitialConditions
 * writes constant values into the module's arrays, and the ICFLAG values and changed flags set
 * here decide which classes it overwrites.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using EVRALIX.EE;
using EVRALIX.EFDC;
namespace EVRALIX
{
    public partial class frmToxicInput : Form
	{
		#region Methods
		/// <summary>
		/// Opens a per-class dialog on bedToxicIC, listing one entry per toxic class and starting
		/// on the combo's selected class, with KB bed layers. On OK the results replace bedToxicIC.
		/// The units radio button matching the current class's ITXBDUT is checked, and the label
		/// shows the total for the current class.
		/// </summary>
		private void btnToxicIC_Click(object sender, EventArgs e)
		{
			var list = new List<string>();
			foreach (EVRALIX.EFDC.ToxicClass toxClass in toxicClasses)
				list.Add(toxClass.ToString());
			var frmInterp = new EVRALIX.EE.frmInterpClass<string>(m_model.Grid, bedToxicIC, list, cboToxSelect.SelectedIndex, m_model.ToxicModule, toxicClasses);
			frmInterp.Text = string.Format(HiddenStrings.EEStrings.Get(993408909 ^ 993406867), Constants.InterpolationFormTitle, HiddenStrings.EEStrings.Get(unchecked(-(142190750)) ^ -142192816));
			frmInterp.LyrCnt = m_model.KB;
			Utilities.SetControlCenter(this, frmInterp);
			if (frmInterp.ShowDialog(this) == DialogResult.OK)
			{
				bedToxicIC = frmInterp.Results;
				foreach (Control ctrl in gbBedToxicUnits.Controls)
				{
					// A Tag that does not parse counts as 0, so it matches a class whose ITXBDUT
					// is 0. The first match wins because of the break.
					if (ctrl is System.Windows.Forms.RadioButton && ctrl.Tag != null && curToxClass.ITXBDUT == Utilities.ParseInt(ctrl.Tag.ToString(), 0))
					{
						((RadioButton) ctrl).Checked = true;
						break;
					}
				}
				// SetConstantInitialConditions reads this flag; once it is set, classes with
				// ICFLAG 1 keep the interpolated bed values instead of being refilled with
				// constants.
				isBedToxicICChanged = true;
				lblBedToxicIC.Text = string.Format(HiddenStrings.EEStrings.Get(unchecked(-(272509495)) ^ -272507489), TotalConc(bedToxicIC[curToxIndex], false));
			}
		}

		/// <summary>
		/// Edits the single layered dissolved-carbon field for the water column. On OK the field is
		/// replaced, IsDOCWChanged is set, and the text box shows element 0 of the water-column
		/// average, rounded to 6 decimals.
		/// </summary>
		private void btnDOCW_Click(object sender, EventArgs e)
		{
			EVRALIX.EE.frmInterpLayer frm = new EVRALIX.EE.frmInterpLayer(m_model.Grid, docWaterIC);
			frm.Text = string.Format("{0} {1}", Constants.InterpolationFormTitle, HiddenStrings.EEStrings.Get(1543412711 ^ 1543406549));
			Utilities.SetControlCenter(this, frm);
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				docWaterIC  = frm.Results;
				IsDOCWChanged = true;
				float[] wcVals = m_toxic.WCAverage(docWaterIC, -1);
				txtDOCW.Text = Math.Round(wcVals[0], 6).ToString();
			}
		}
		/// <summary>
		/// Same flow as the water-column handler, but for the bed field with the IsDOBChanged flag,
		/// and the label shows TotalConc of the whole field rather than an average.
		/// </summary>
		private void btnDOBTHK_Click(object sender, EventArgs e)
		{
			EVRALIX.EE.frmInterpLayer frm = new EVRALIX.EE.frmInterpLayer(m_model.Grid, docBedIC);
			frm.Text = string.Format("{0} {1}", Constants.InterpolationFormTitle, HiddenStrings.EEStrings.Get(87534535 ^ 87536629));
			Utilities.SetControlCenter(this, frm);
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				docBedIC  = frm.Results;
				IsDOBChanged = true;
				lblDOBTHK.Text = Math.Round(TotalConc(docBedIC, false), 6).ToString();
			}		
		}
		
		/// <summary>
		/// Re-reads ISTPOCW from the checked radio in gb_POCW before branching, so the dialog
		/// matches the current selection; if no radio is checked the old value stays. Mode 0 and
		/// unknown modes open nothing.
		/// </summary>
		private void btnPOCWAVE2_Click(object sender, EventArgs e)
		{
			foreach (Control ctrl in gb_POCW.Controls)
			{
				if (ctrl is System.Windows.Forms.RadioButton)
				{
					if (((RadioButton) ctrl).Checked)
					{
						m_toxic.ISTPOCW = Utilities.ParseInt(((RadioButton) ctrl).Tag.ToString(), m_toxic.ISTPOCW);
						break;
					}
				}
			}

			// Modes 2 and 3 hold one field per toxic in fPOCWIC, so the dialog lists toxics and
			// opens on curToxIndex.
			if (m_toxic.ISTPOCW == 3 || m_toxic.ISTPOCW == 2)
			{
				var list = new List<string>();
				// Each entry is a fetched prefix plus the 1-based toxic number; for example, NTOX
				// 3 gives entries ending in 1, 2 and 3.
				for (int i = 0; i < NTOX; i++)
					list.Add(HiddenStrings.EEStrings.Get(-715007528 ^ -715013734) + (i + 1).ToString());
				var frmInterp = new EVRALIX.EE.frmInterpClass<string>(m_model.Grid, fPOCWIC, list, curToxIndex, 0);
				frmInterp.Text = string.Format(HiddenStrings.EEStrings.Get(1947294410 ^ -1481966143 ^ -742670571), Constants.InterpolationFormTitle, HiddenStrings.EEStrings.Get(unchecked(367687729 - -402334483) ^ 770016118));
						
				Utilities.SetControlCenter(this, frmInterp);
				if (frmInterp.ShowDialog(this) == DialogResult.OK)
				{
					fPOCWIC  = frmInterp.Results;
					// Only the current toxic's field is averaged for the text box, even if the
					// dialog edited other toxics.
					float[] wcVals = m_toxic.WCAverage(fPOCWIC[curToxIndex], -1);
					txtPOCW.Text = string.Format(HiddenStrings.EEStrings.Get(~204069436 ^ -204067435), wcVals[0]);
				}
			}
			else if (m_toxic.ISTPOCW == 1)
			{
				// Mode 1 uses one layered field shared by all toxics, so the single-layer dialog
				// is used and IsPOCWChanged is set.
				EVRALIX.EE.frmInterpLayer frm = new EVRALIX.EE.frmInterpLayer(m_model.Grid, pocWaterIC);
				frm.Text = string.Format("{0} {1}", Constants.InterpolationFormTitle, HiddenStrings.EEStrings.Get(-57865215 ^ -57863117));
				Utilities.SetControlCenter(this, frm);
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					pocWaterIC  = frm.Results;
					IsPOCWChanged = true;					

					float[] wCAvg = m_toxic.WCAverage(pocWaterIC, -1);
					txtPOCW.Text = string.Format(HiddenStrings.EEStrings.Get(722003583 ^ 722005545), wCAvg[0]);
				}
			}
		}
		/// <summary>
		/// Bed counterpart of the water-column POC handler. It re-reads ISTPOCB from gb_POCB, then
		/// branches on modes 2 and 3 (per-toxic fPOCBIC), 4 (two-entry pocBedFractionIC) and 1
		/// (single pocBedIC). Each branch shows a total in lblPOB on OK.
		/// </summary>
		private void btnPOCBTHK2_Click(object sender, EventArgs e)
		{
			foreach (Control ctrl in gb_POCB.Controls)
			{
				if (ctrl is System.Windows.Forms.RadioButton)
				{
					if (((RadioButton) ctrl).Checked)
					{
						m_toxic.ISTPOCB = Utilities.ParseInt(((RadioButton) ctrl).Tag.ToString(), m_toxic.ISTPOCB);
						break;
					}
				}
			}

			if (m_toxic.ISTPOCB == 3 || m_toxic.ISTPOCB == 2)
			{
				var list = new List<string>();
				for (int i = 0; i < NTOX; i++)
					list.Add(HiddenStrings.EEStrings.Get(~-1546326241 ^ 1546324130) + (i + 1).ToString());
				var frmInterp = new EVRALIX.EE.frmInterpClass<string>(m_model.Grid, fPOCBIC, list, curToxIndex, 0);
				// Bed fields are edited over KB bed layers rather than the grid's water-column
				// layers.
				frmInterp.LyrCnt = m_model.KB;
				frmInterp.Text = string.Format(HiddenStrings.EEStrings.Get(1095179205 >> 2 ^ 273800943), Constants.InterpolationFormTitle, HiddenStrings.EEStrings.Get(~204069436 ^ -204063247));
				Utilities.SetControlCenter(this, frmInterp);
				if (frmInterp.ShowDialog(this) == DialogResult.OK)
				{
					fPOCBIC  = frmInterp.Results;					
					lblPOB.Text = string.Format(HiddenStrings.EEStrings.Get(~129881141 ^ -129883236), TotalConc(fPOCBIC[curToxIndex], false));
				}
			}
			else if (m_toxic.ISTPOCB == 4)
			{
				var list = new List<string>();
				list.Add(HiddenStrings.EEStrings.Get(946153512 << 5 ^ 212147538));
				list.Add(HiddenStrings.EEStrings.Get(-1750658569 ^ 627969585 ^ -1295448168));
				// Mode 4 lists exactly two entries and opens on entry 1. Its dialog is shown
				// without an owner or centering, unlike the other branches.
				var frmInterp = new EVRALIX.EE.frmInterpClass<string>(m_model.Grid, pocBedFractionIC, list, 1, 0);
				frmInterp.Text = string.Format(HiddenStrings.EEStrings.Get(unchecked(-495487485 - 1565321629) ^ -2060807048), Constants.InterpolationFormTitle, HiddenStrings.EEStrings.Get(1191104363 ^ 1191106393));
				frmInterp.LyrCnt = m_model.KB;
				if (frmInterp.ShowDialog() == DialogResult.OK)
				{
					pocBedFractionIC = frmInterp.Results;
					// The label reads entry 1 of the two-entry field, the entry the dialog opens on.
					lblPOB.Text = string.Format(HiddenStrings.EEStrings.Get(unchecked(-(208256076)) ^ -208253982), TotalConc(pocBedFractionIC[1], false));
				}
			}
			else if (m_toxic.ISTPOCB == 1)
			{
				EVRALIX.EE.frmInterpLayer frm = new EVRALIX.EE.frmInterpLayer(m_model.Grid, pocBedIC);
				frm.Text = string.Format("{0} {1}", Constants.InterpolationFormTitle, HiddenStrings.EEStrings.Get(unchecked(488909907 - -2145286189) ^ -1660765006));
				Utilities.SetControlCenter(this, frm);
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					pocBedIC  = frm.Results;
					IsPOCBChanged = true;

					lblPOB.Text = string.Format(HiddenStrings.EEStrings.Get(~1424388848 ^ -1424390823), TotalConc(pocBedIC, false));
				}
			}
		}
		private void ListView2_MouseDoubleClick(object s, MouseEventArgs e)
		{
		}
		private void ListView1_MouseDoubleClick(object s, MouseEventArgs e)
		{
		}
		private void ListView3_MouseDoubleClick(object s, MouseEventArgs e)
		{
		}
		/// <summary>
		/// Any selection change defers to UpdateSelectedToxic, the same call that the Return key
		/// makes in cboToxSelect_KeyDown.
		/// </summary>
		private void cboToxSelect_SelectedIndexChanged(object s, EventArgs e)
		{
			UpdateSelectedToxic();
		}
		/// <summary>
		/// ListView4 follows radMTP. The calc-type combo is enabled only when radMTP is checked and
		/// ListView4's first entry is selected.
		/// </summary>
		private void radMTP_CheckedChanged(object s, EventArgs e)
		{
			this.ListView4.Enabled = radMTP.Checked;
			this.cboMTPCalcType.Enabled = radMTP.Checked && this.ListView4.SelectedIndex == 0;
		}
		/// <summary>
		/// Here the combo's enabled state is recomputed from ListView4's index alone, without
		/// checking radMTP.
		/// </summary>
		private void cboMTPCalcType_SelectedIndexChanged(object s, EventArgs e)
		{
			this.cboMTPCalcType.Enabled = ListView4.SelectedIndex == 0;
		}

		private void frmToxicInput_HelpRequested(object sender, System.ComponentModel.CancelEventArgs hlpevent)
		{
			CommonLib.ShowHelp(this);
		}
		/// <summary>
		/// Marking the event handled keeps it from also reaching the form-level help handler.
		/// </summary>
		private void Control_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
		{
			Control ctrl = (Control)sender;

			CommonLib.ShowHelp(this);
			e.Handled = true;
		}
		/// <summary>
		/// Logging happens only while the combo has focus, so selection changes made in code while
		/// it lacks focus are not logged. Indexes 0 to 3 map to codes 70001 to 70004, and any other
		/// index logs nothing.
		/// </summary>
		private void ComboBox1_SelectedIndexChanged(object s, EventArgs e)
		{
			if (ComboBox1.Focused)
			{
				switch (ComboBox1.SelectedIndex)
				{
					case 0:
						TrackLogs.InsertCode(70001,"");
						break;
					case 1:
						TrackLogs.InsertCode(70002,"");
						break;
					case 2:
						TrackLogs.InsertCode(70003,"");
						break;
					case 3:
						TrackLogs.InsertCode(70004,"");
						break;
				}
			}
		}
		
		/// <summary>
		/// Index 1 disables the series edit button; index 0 or -1 leaves it enabled. Any index
		/// above 0 enables the rate label and, when TXDRY has a series, shows the first series'
		/// average for the current toxic. For example, index 2 enables both button and label, while
		/// index 0 keeps the button enabled but disables the label and resets the text.
		/// </summary>
		private void CBDRY_SelectedIndexChanged(Object sender, System.EventArgs e)
		{
			int idx = CBDRY.SelectedIndex;

			if (idx == 1)
				btnTXDRY.Enabled = false;
			else
				btnTXDRY.Enabled = true;

			if (idx > 0)
			{
				this.lblkDD.Enabled = true;
				if (m_model.TXDRY != null && m_model.TXDRY.Count > 0)
				{
					this.txtkDD.Text = m_model.TXDRY[0].AVGFunction(curToxIndex).ToString(valueFormat);
				}
			}
			else
			{
				this.lblkDD.Enabled = false;
				this.txtkDD.Text = HiddenStrings.EEStrings.Get(unchecked(1262018005 - 1646246638) ^ -384223641);
			}
		}

		/// <summary>
		/// Wet-deposition mirror of CBDRY_SelectedIndexChanged, using CBWET, btnTXWET, TXWET and
		/// txtkWD.
		/// </summary>
		private void CBWET_SelectedIndexChanged(Object sender, System.EventArgs e)
		{
			int idx = CBWET.SelectedIndex;

			if (idx == 1)
				btnTXWET.Enabled = false;
			else
				btnTXWET.Enabled = true;

			if (idx > 0)
			{
				this.lblkWD.Enabled = true;
				if (m_model.TXWET != null && m_model.TXWET.Count > 0)
				{
					this.txtkWD.Text = m_model.TXWET[0].AVGFunction(curToxIndex).ToString(valueFormat);
				}
			}
			else
			{
				this.lblkWD.Enabled = false;
				this.txtkWD.Text = HiddenStrings.EEStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193112312);
			}
		}

		/// <summary>
		/// Applies a changed toxic count from udNTOX after confirmation. Text that fails to parse
		/// gives 0, which counts as a change whenever the model's NTOX is nonzero. Cancel leaves
		/// all counts and arrays untouched. OK stores the count on the form and the model before
		/// ResizeArrays runs.
		/// </summary>
		private void UpdateNTOX()
		{
			var temp = 0;
			int.TryParse(udNTOX.Text, out temp);
			if (temp != m_model.NTOX)
			{
				if (MessageBox.Show(HiddenStrings.EEStrings.Get(1189325770 ^ 1189330608), "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					return;
				else
				{
					NTOX = temp;
					m_model.NTOX  = NTOX;
					m_toxic.ResizeArrays();
				}
			}
		}
		
		/// <summary>
		/// Needs both the toxic module and the TXDRY list. Pending count changes are applied first,
		/// so the series editor works with the current toxic count.
		/// </summary>
		private void btnTXDRY_Click(object sender, EventArgs e)
		{
			IsDataSeriesChanged = false;
			if (m_model.ToxicModule != null && m_model.TXDRY != null)
			{
				UpdateNTOX(); //calls the above function
				// TXDRY is passed by ref, so the editor can replace the list; the null and count
				// recheck below covers that case.
				EE_BoundaryDataEdit.EditBoundaryClassDataSeries<EVRALIX.EFDC.ConcentrationDataSeries>(m_parent, m_model, ref m_model.TXDRY, DataSeriesType.FarFieldInflowToxicConcentration, 0, out IsDataSeriesChanged, curToxIndex);
				if (m_model.TXDRY != null && m_model.TXDRY.Count > 0)
				{
					this.txtkDD.Text = m_model.TXDRY[0].AVGFunction(curToxIndex).ToString(valueFormat);
				}
			}
		}

		/// <summary>
		/// Wet-deposition mirror of btnTXDRY_Click, editing TXWET by ref and refreshing txtkWD.
		/// </summary>
		private void btnTXWET_Click(object sender, EventArgs e)
		{
			IsDataSeriesChanged = false;
			if (m_model.ToxicModule != null && m_model.TXWET != null)
			{
				UpdateNTOX(); //calls the above function
				EE_BoundaryDataEdit.EditBoundaryClassDataSeries<EVRALIX.EFDC.ConcentrationDataSeries>(m_parent, m_model, ref m_model.TXWET, DataSeriesType.FarFieldOutflowToxicConcentration, 0, out IsDataSeriesChanged, curToxIndex);
				if (m_model.TXWET != null && m_model.TXWET.Count > 0)
				{
					this.txtkWD.Text = m_model.TXWET[0].AVGFunction(curToxIndex).ToString(valueFormat);
				}
			}
		}

		/// <summary>
		/// Ignored during loading. Exactly one of the two text boxes is enabled: txtWQIA when
		/// reading from file, txtWQIAB otherwise.
		/// </summary>
		private void optFromEFDCFile_CheckedChanged(object sender, EventArgs e)
		{
			if (isLoading) return;
			if (radFromFile.Checked)
			{
				txtWQIA.Enabled = true; txtWQIAB.Enabled = false;
			}
			else
			{
				txtWQIA.Enabled = false; txtWQIAB.Enabled = true;
			}
		}
		/// <summary>
		/// When yes is checked, the current class's ICFLAG becomes 0 if the data comes from file
		/// and 1 otherwise. SetConstantInitialConditions uses that value to decide whether to
		/// overwrite the class. The two branches enable opposite sets of picture controls.
		/// </summary>
		private void optICFLAGYES_CheckedChanged(object sender, EventArgs e)
		{
			if (isLoading) return;

			if (ickYes.Checked) //ICFLAG
			{
				if (curToxClass != null) ((EVRALIX.EFDC.WaterColumnClass)curToxClass).ICFLAG  = radFromFile.Checked ? 0 : 1;
				this.picToxicPlot.Enabled = true;
				this.picSetToxicConstant.Enabled = true;
				this.picUttLinkedTxtICWC.Enabled = true;
				this.picRetrieveFromWCPro.Enabled = true;
				this.picUttLinkedTxtKDD.Enabled = false;
			}
			else
			{
				this.picToxicPlot.Enabled = false;
				this.picSetToxicConstant.Enabled = false;
				this.picUttLinkedTxtICWC.Enabled = false;
				this.picRetrieveFromWCPro.Enabled = false;
				this.picUttLinkedTxtKDD.Enabled = true;
			}
		}

		private void picPOCW2_Click(object sender, EventArgs e)
		{

		}

		private void picPOBTHK2_Click(object sender, EventArgs e)
		{

		}

		private void picUttLinkedTxtICWC_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// On Enter, the combo text becomes the current class's name. Clearing DataSource before
		/// reassigning the same list makes the combo rebuild its items so the new name shows; the
		/// selection is then restored.
		/// </summary>
		private void txtName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				((EVRALIX.EFDC.WaterColumnClass)(toxicClasses[curToxIndex])).Name = cboToxSelect.Text;
				cboToxSelect.DataSource = null;
				cboToxSelect.DataSource = toxicClasses;
				cboToxSelect.SelectedIndex = curToxIndex;
			}
		}

		/// <summary>
		/// CheckedChanged fires both on the radio that clears and on the one that becomes checked,
		/// so the loop reads whichever is checked now. The edit button and text box are enabled
		/// only for picPOCW or radWCDepAve, and CmdPOCWO takes the opposite state.
		/// </summary>
		private void POCW_CheckedChanged(object sender, EventArgs e)
		{
			foreach (Control ctrl in gb_POCW.Controls)
			{
				if (ctrl is System.Windows.Forms.RadioButton)
				{
					if (((RadioButton) ctrl).Checked)
					{
						m_toxic.ISTPOCW = Utilities.ParseInt(((RadioButton) ctrl).Tag.ToString(), m_toxic.ISTPOCW);
						break;
					}
				}
			}
			CmdEditPOCW.Enabled = picPOCW.Checked || radWCDepAve.Checked;
			CmdPOCWO.Enabled = !CmdEditPOCW.Enabled;
			txtPOCW.Enabled = CmdEditPOCW.Enabled;

			// Modes 0 and 1 average the module's shared POCW array; modes 2 and 3 average FPOCW
			// for the combo's selected toxic.
			if (m_toxic.ISTPOCW == 1 || m_toxic.ISTPOCW == 0)
			{
				float[] wc = m_toxic.WCAverage(m_toxic.POCW, -1);
				txtPOCW.Text = Math.Round(wc[0], 6).ToString();
			}
			else if (m_toxic.ISTPOCW == 3 || m_toxic.ISTPOCW == 2)
			{
				int temp = cboToxSelect.SelectedIndex;
				float[] wc = m_toxic.WCAverage(m_toxic.FPOCW[temp], -1);
				txtPOCW.Text = Math.Round(wc[0], 6).ToString();
			}

			// Logging is limited to changes made through a focused radio. Modes 0 to 3 map to
			// codes 68003 to 68006.
			if (radPOCWConstant.Focused || picPOCW.Focused || optPOC2.Focused || radWCDepAve.Focused || radWCArealAve.Focused)
				switch (m_toxic.ISTPOCW)
				{
					case 0:
						TrackLogs.InsertCode(68003,"");
						break;
					case 1:
						TrackLogs.InsertCode(68004,"");
						break;
					case 2:
						TrackLogs.InsertCode(68005,"");
						break;
					case 3:
						TrackLogs.InsertCode(68006,"");
						break;
				}
		}

		/// <summary>
		/// Bed counterpart of POCW_CheckedChanged. Edit is enabled for optPOCBTHK or optPOCBTHK2,
		/// and lblPOB shows a total chosen by mode 1, 2 or 3, or 4. Mode 4 shows a total but logs
		/// no code; modes 0 to 3 log 69003 to 69006.
		/// </summary>
		private void POCB_CheckedChanged(object sender, EventArgs e)
		{
			foreach (Control ctrl in gb_POCB.Controls)
			{
				if (ctrl is System.Windows.Forms.RadioButton)
				{
					if (((RadioButton) ctrl).Checked)
					{
						m_toxic.ISTPOCB = Utilities.ParseInt(((RadioButton) ctrl).Tag.ToString(), m_toxic.ISTPOCB);
						break;
					}
				}
			}

			btnPOCBTHK2.Enabled = optPOCBTHK.Checked || optPOCBTHK2.Checked;
			txtPOCBTHK.Enabled = !btnPOCBTHK2.Enabled;
			lblPOB.Enabled = btnPOCBTHK2.Enabled;

			if (m_toxic.ISTPOCB == 1)
			{
				lblPOB.Text = string.Format(HiddenStrings.EEStrings.Get(1424425023 ^ 1424427113), TotalConc(pocBedIC, false));
			}
			else if (m_toxic.ISTPOCB == 3 || m_toxic.ISTPOCB == 2)
			{
				int temp = cboToxSelect.SelectedIndex;
				lblPOB.Text = string.Format(HiddenStrings.EEStrings.Get(-1514479675 << 3 ^ 769062526), TotalConc(fPOCBIC[temp], false));
			}
			else if (m_toxic.ISTPOCB == 4)
			{
				// Entry 1 of the two-entry field, as in the mode-4 dialog handler.
				lblPOB.Text = string.Format(HiddenStrings.EEStrings.Get(946153512 << 5 ^ 212143446), TotalConc(pocBedFractionIC[1], false));
			}

			if (radPOCBConstant.Focused || optPOCBTHK.Focused || radio_POCB.Focused || optPOCBTHK2.Focused || optPOCBTHK3.Focused)
				switch (m_toxic.ISTPOCB)
				{
					case 0:
						TrackLogs.InsertCode(69003,"");
						break;
					case 1:
						TrackLogs.InsertCode(69004,"");
						break;
					case 2:
						TrackLogs.InsertCode(69005,"");
						break;
					case 3:
						TrackLogs.InsertCode(69006,"");
						break;
				}
		}

		/// <summary>
		/// The edit button is enabled unless radDOCB is checked; the text box takes the opposite
		/// state. The label always shows the total of the module's DOCB. Codes 69001 or 69002 are
		/// logged by the sender's Tag, and only when one of the two radios has focus.
		/// </summary>
		private void radUniform_CheckedChanged(object sender, EventArgs e)
		{
			btnDOBTHK.Enabled = !radDOCB.Checked;
			txtDOBTHK.Enabled = !btnDOBTHK.Enabled;
			lblDOBTHK.Enabled = btnDOBTHK.Enabled;
			lblDOBTHK.Text = string.Format(HiddenStrings.EEStrings.Get(unchecked(367687729 - -402334483) ^ 770020114), TotalConc(m_toxic.DOCB, false));

			RadioButton senderCtrl = (RadioButton) sender;

			if (radDOCB.Focused || optDOBTHK2.Focused)
			{
				if (senderCtrl.Tag.ToString() == HiddenStrings.EEStrings.Get(1984545335 << 4 ^ 1687953768))
				{
					TrackLogs.InsertCode(69001,"");
				}
				else if (senderCtrl.Tag.ToString() == HiddenStrings.EEStrings.Get(1451493529 ^ 1451494049))
				{
					TrackLogs.InsertCode(69002,"");
				}
			}
		}
		
		private void cboToxSelect_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				UpdateSelectedToxic();
			}
		}

		private void radWOBDARY_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void radioButtons_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void radMTP2_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void radMTP3_CheckedChanged(object sender, EventArgs e)
		{
		}
		#endregion
		#region Private Functions
		/// <summary>
		/// Fills constant initial conditions into the module for classes with ICFLAG 0, and for
		/// ICFLAG 1 classes whose bed or water-column ICs were not edited on this form. The DOC and
		/// POC fields are filled only when their mode is 0 and the constant radio is checked.
		/// </summary>
		private void SetConstantInitialConditions(EVRALIX.EFDC.ToxicModule toxic)
		{
			for (int i = 0; i < NTOX; i++)
			{
				if (((EVRALIX.EFDC.WaterColumnClass)toxic.Classes[i]).ICFLAG == 0 || (((EVRALIX.EFDC.WaterColumnClass)toxic.Classes[i]).ICFLAG == 1 && !(isBedToxicICChanged)))
				{
					// Every active cell below LC and every bed layer below KB gets TOXINTB, then
					// is scaled by the class's unit type. Any ITXBDUT other than 0 or 1 keeps the
					// raw TOXINTB.
					for (int L = 0; L < m_model.Grid.LC; L++)
					{
						for (int ii = 0; ii < m_model.KB; ii++)
						{
							toxic.BedToxicIC[i][L][ii] = (float)toxic.Classes[i].TOXINTB;
							if (toxic.Classes[i].ITXBDUT == 0) //by volume
							{
								// Worked example: TOXINTB 5 with a layer thickness of 0.1 gives
								// 0.5.
								toxic.BedToxicIC[i][L][ii] *= m_model.SedimentModule.ThicknessIC[L][ii];
							}
							else if (toxic.Classes[i].ITXBDUT == 1)//by bed fraction
							{ //The section below will calculate the total sediment mass by simply adding up the sediment SSBL
								float SSBAllSum = 0;
								for (int jj = 0; jj < m_model.NSXD; jj++)
								{
									SSBAllSum += m_model.SedimentModule.MassIC[jj][L][ii];
								}
								// Worked example: TOXINTB 5 with sediment masses 200 and 300 in
								// the layer gives 5 × 500 / 1000 = 2.5.
								toxic.BedToxicIC[i][L][ii] *= SSBAllSum / 1000f;
							}
						}
					}
				}
			}

			// This loop is bounded by the module's NTOX, while the bed loop above is bounded by
			// the form's NTOX.
			for (int i = 0; i < toxic.NTOX; i++)
			{
				if (((EVRALIX.EFDC.WaterColumnClass)toxic.Classes[i]).ICFLAG == 0 || (((EVRALIX.EFDC.WaterColumnClass)toxic.Classes[i]).ICFLAG == 1 && !(isWCToxicICChanged)))
				{
					toxic.SetConstantIC(ref toxic.ToxWC[i], m_model.Grid.KC, (float)toxic.Classes[i].TOXINTW);
				}
			}

			if (toxic.ISTDOCW == 0 && radDOCWConstant.Checked)
				toxic.SetConstantIC(ref toxic.DOCW, m_model.Grid.KC, (float)toxic.STDOCWC);

			if (toxic.ISTDOCB == 0 && radDOCB.Checked)
				toxic.SetConstantIC(ref toxic.DOCB, m_model.KB, (float)toxic.STDOCBC);

			if (toxic.ISTPOCW == 0 && radPOCWConstant.Checked)
				toxic.SetConstantIC(ref toxic.POCW, m_model.Grid.KC, (float)toxic.STPOCWC);

			if (toxic.ISTPOCB == 0 && radPOCBConstant.Checked)
				toxic.SetConstantIC(ref toxic.POCB, m_model.KB, (float)toxic.STPOCBC);
		}
		#endregion
		#region Disposer
		/// <summary>
		/// Releases the designer-created components before the base form disposes itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
                components.Dispose();
            }
			base.Dispose(disposing);
		}
		#endregion
	}
}
