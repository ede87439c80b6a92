/*
 * Moves one toxic class's settings between the form's controls and that class's fields. Show
 * methods set radio buttons, check boxes, combo boxes and text boxes from the stored values, and
 * Store methods parse the same controls back into the same fields. ShowToxicClass and
 * StoreToxicClass each call the bulk, biodegradation and volatilization helpers. Each helper pairs
 * a control's integer Tag with one field, so a Show method and its Store method must use the same
 * Tag numbers. StorePartitions reads the partition grids in a layout chosen by ISTOC, and
 * UpdateToxicCount rebuilds the class list and the per-class arrays when the count changes.
 */
#region Namespaces

	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Linq;

	using EVRALIX.ListExtension;
	using EVRALIX.ArrayExtension;
	using EVRALIX.TreeExtension;
	using EVRALIX.FileExtension;
	using EVRALIX.EFDC;
	using Utilities;

#endregion

namespace EVRALIX
{
	public partial class frmToxicInput : Form
	{
			
		/// <summary>
		/// Returns at once when mc is null; otherwise it checks the first radio button in grpISTOC
		/// whose Tag parses to mc.ISTOC and then fills the remaining controls from mc.
		/// </summary>
		private void ShowToxicClass()
		{
			if (mc == null) return;
			foreach (Control cnl in grpISTOC.Controls)
			{
				if (cnl is RadioButton && cnl.Tag != null && mc.ISTOC == Utilities.ParseInt(cnl.Tag.ToString(), mc.ISTOC))
				{
					((RadioButton)cnl).Checked = true;
					break;
				}
			}
			UpdateComboList();
			// Only the first element of the returned array is displayed, rounded to six decimals.
			float[] sngWC = Cl846AaPEA.WCAverage(meX4PSwGav[m_iCurrentIndex]);
			L0oDFTSOAU.Text = Math.Round(sngWC[0], 6).ToString();
			WGoAA81idU.Text = string.Format("{0}", FormatLayerValues(ChS4BXy337[m_iCurrentIndex], false));
			txtTOXINTB.Text = mc.TOXINTB.ToString();
			txtTOXINTW.Text = mc.TOXINTW.ToString();
			// Runs after the ISTOC radio button has been checked, because it reads ISTOC back from
			// the checked button to choose the partition grid layout.
			UpdateIntermediateFlag();
			txtDIFTOXS.Text = mc.DIFTOXS.ToString();
			txtDIFTOX.Text = mc.DIFTOX.ToString();
			txtPDIFTOX.Text = mc.PDIFTOX.ToString();
			txtDPDIFTOX.Text = mc.DPDIFTOX.ToString();
			ShowVolatilization();
			ShowBulkKinetics();
			ShowBiodegradation();
			txtTXDRY.Text = mc.TXDRY.ToString(ABe43JNCNp);
			// ITXDRY, and ITXWET below, must be -1 or a valid item index of their combo boxes, or
			// setting SelectedIndex throws ArgumentOutOfRangeException.
			cboITXDRY.SelectedIndex = mc.ITXDRY;
			txtTXWET.Text = mc.TXWET.ToString(ABe43JNCNp);
			cboITXWET.SelectedIndex = mc.ITXWET;

		}

		/// <summary>
		/// Stores the check box as 1 or 0 in ITOXKIN[1], then parses each tagged text box in
		/// grpBulkKinetics into the field its Tag selects (12, 13 or 14).
		/// </summary>
		private void StoreBulkKinetics()
		{
			if (chkBulkKinetics.Checked) mc.ITOXKIN[1] = 1;
			else mc.ITOXKIN[1] = 0;
			foreach (Control cnl in grpBulkKinetics.Controls)
			{
				if (!(cnl is TextBox && cnl.Tag != null)) continue;
				int tag = 0;
				// A Tag that is not an integer leaves tag at 0, which matches no case, so that
				// control is skipped.
				int.TryParse(cnl.Tag.ToString(), out tag);
				switch (tag)
				{
					// float.TryParse sets its out field to 0 when the text does not parse, so a
					// blank or invalid box stores 0 rather than keeping the earlier value.
					case 12: float.TryParse(((TextBox)cnl).Text, out mc.TOX_BLK_KW); break;
					case 13: float.TryParse(((TextBox)cnl).Text, out mc.TOX_BLK_KB); break;
					case 14: float.TryParse(((TextBox)cnl).Text, out mc.TOX_BLK_MXD); break;
				}
				
			}
		}

		/// <summary>
		/// The selected index goes directly into ITOXKIN[3], so the order of the items in
		/// cboVolatilization fixes the stored code; Tags 22 to 26 map to the five volatilization
		/// fields.
		/// </summary>
		private void StoreVolatilization()
		{
			mc.ITOXKIN[3] = cboVolatilization.SelectedIndex;
			foreach (Control cnl in grpVolatilization.Controls)
			{
				if (!(cnl is TextBox && cnl.Tag != null)) continue;
				int tag = 0;
				int.TryParse(cnl.Tag.ToString(), out tag);
				switch (tag)
				{
					case 22: float.TryParse(((TextBox)cnl).Text, out mc.TOX_KV_TCOEFF); break;
					case 23: float.TryParse(((TextBox)cnl).Text, out mc.TOX_MW); break;
					case 24: float.TryParse(((TextBox)cnl).Text, out mc.TOX_HE); break;
					case 25: float.TryParse(((TextBox)cnl).Text, out mc.TOX_ATM); break;
					case 26: float.TryParse(((TextBox)cnl).Text, out mc.TOX_VOL_ADJ); break;
				}
			}
		}

		/// <summary>
		/// Uses ITOXKIN[2] and Tags 15 to 21; the Tag ranges of the bulk (12 to 14), biodegradation
		/// and volatilization (22 to 26) groups do not overlap.
		/// </summary>
		private void StoreBiodegradation()
		{
			if (chkBiodegradation.Checked) mc.ITOXKIN[2] = 1;
			else mc.ITOXKIN[2] = 0;
			foreach (Control cnl in grpBiodegradation.Controls)
			{
				if (!(cnl is TextBox && cnl.Tag != null)) continue;
				int tag = 0;
				int.TryParse(cnl.Tag.ToString(), out tag);
				switch (tag)
				{
					case 15: float.TryParse(((TextBox)cnl).Text, out mc.TOX_BIO_MXD); break;
					case 16: float.TryParse(((TextBox)cnl).Text, out mc.TOX_BIO_KB); break;
					case 17: float.TryParse(((TextBox)cnl).Text, out mc.TOX_BIO_KW); break;
					case 18: float.TryParse(((TextBox)cnl).Text, out mc.TOX_BIO_Q10B); break;
					case 19: float.TryParse(((TextBox)cnl).Text, out mc.TOX_BIO_Q10W); break;
					case 20: float.TryParse(((TextBox)cnl).Text, out mc.TOX_BIO_TB); break;
					case 21: float.TryParse(((TextBox)cnl).Text, out mc.TOX_BIO_TW); break;
				}
			}
		}

		/// <summary>
		/// Mirrors StoreBulkKinetics: any ITOXKIN[1] other than 1 leaves the box unchecked, so a
		/// stored 2 shows unchecked and is saved back as 0.
		/// </summary>
		private void ShowBulkKinetics()
		{
			if (mc.ITOXKIN[1] == 1) chkBulkKinetics.Checked = true;
			else chkBulkKinetics.Checked = false;
			foreach (Control cnl in grpBulkKinetics.Controls)
			{
				if (!(cnl is TextBox && cnl.Tag != null)) continue;
				int tag = 0;
				int.TryParse(cnl.Tag.ToString(), out tag);
				switch (tag)
				{
					case 12: ((TextBox)cnl).Text = mc.TOX_BLK_KW.ToString(); break;
					case 13: ((TextBox)cnl).Text = mc.TOX_BLK_KB.ToString(); break;
					case 14: ((TextBox)cnl).Text = mc.TOX_BLK_MXD.ToString(); break;
				}
			}
		}

		/// <summary>
		/// ITOXKIN[3] must be -1 or within the item count of cboVolatilization, because
		/// SelectedIndex throws for any other value.
		/// </summary>
		private void ShowVolatilization()
		{
			cboVolatilization.SelectedIndex = mc.ITOXKIN[3];
			foreach (Control cnl in grpVolatilization.Controls)
			{
				if (!(cnl is TextBox && cnl.Tag != null)) continue;
				int tag = 0;
				int.TryParse(cnl.Tag.ToString(), out tag);
				switch (tag)
				{
					case 22: ((TextBox)cnl).Text = mc.TOX_KV_TCOEFF.ToString(); break;
					case 23: ((TextBox)cnl).Text = mc.TOX_MW.ToString(); break;
					case 24: ((TextBox)cnl).Text = mc.TOX_HE.ToString(); break;
					case 25: ((TextBox)cnl).Text = mc.TOX_ATM.ToString(); break;
					case 26: ((TextBox)cnl).Text = mc.TOX_VOL_ADJ.ToString(); break;
				}
			}
		}

		/// <summary>
		/// Uses the same scheme as ShowBulkKinetics, with ITOXKIN[2] and Tags 15 to 21.
		/// </summary>
		private void ShowBiodegradation()
		{
			if (mc.ITOXKIN[2] == 1) chkBiodegradation.Checked = true;
			else chkBiodegradation.Checked = false;
			foreach (Control cnl in grpBiodegradation.Controls)
			{
				if (!(cnl is TextBox && cnl.Tag != null)) continue;
				int tag = 0;
				int.TryParse(cnl.Tag.ToString(), out tag);
				switch (tag)
				{
					case 15: ((TextBox)cnl).Text = mc.TOX_BIO_MXD.ToString(); break;
					case 16: ((TextBox)cnl).Text = mc.TOX_BIO_KB.ToString(); break;
					case 17: ((TextBox)cnl).Text = mc.TOX_BIO_KW.ToString(); break;
					case 18: ((TextBox)cnl).Text = mc.TOX_BIO_Q10B.ToString(); break;
					case 19: ((TextBox)cnl).Text = mc.TOX_BIO_Q10W.ToString(); break;
					case 20: ((TextBox)cnl).Text = mc.TOX_BIO_TB.ToString(); break;
					case 21: ((TextBox)cnl).Text = mc.TOX_BIO_TW.ToString(); break;
				}
			}
		}

		/// <summary>
		/// Order matters here: ISTOC is read from the radio buttons before StorePartitions runs,
		/// because StorePartitions picks its grid layout from ISTOC. The double fields are parsed
		/// with double.TryParse, so text that does not parse stores 0.
		/// </summary>
		private void StoreToxicClass()
		{
			if (mc == null) return;

			// If no button in grpISTOC is checked, ISTOC keeps its previous value.
			foreach (Control cnl in grpISTOC.Controls)
			{
				if (cnl is RadioButton && cnl.Tag != null && ((RadioButton)cnl).Checked)
				{
					mc.ISTOC = Utilities.ParseInt(cnl.Tag.ToString(), mc.ISTOC);
					break;
				}
			}
			SaveGrid();
			StorePartitions();

			double.TryParse(txtDIFTOXS.Text, out mc.DIFTOXS);
			double.TryParse(txtDIFTOX.Text, out mc.DIFTOX);
			double.TryParse(txtPDIFTOX.Text, out mc.PDIFTOX);
			double.TryParse(txtDPDIFTOX.Text, out mc.DPDIFTOX);
			StoreBulkKinetics();
			StoreBiodegradation();
			StoreVolatilization();
			mc.ITXDRY = cboITXDRY.SelectedIndex;
			double.TryParse(txtTXDRY.Text, out mc.TXDRY);
			mc.ITXWET = cboITXWET.SelectedIndex;
			double.TryParse(txtTXWET.Text, out mc.TXWET);

		}

		/// <summary>
		/// Reads FPOC rows 0 and 1 into FPOCWC and FPOCSB, with column i+1 holding class i and
		/// column 0 skipped. Every class in toxicClasses is then given toxicClasses[0]'s arrays by
		/// reference, so all classes share one FPOCWC and one FPOCSB afterwards.
		/// </summary>
		private void StorePartitions()
		{
			for (int i = 0; i < GetClassCount(); i++)
			{
				// Calling Value.ToString() on a null cell value throws, so every cell in the
				// columns that are read needs a value.
				if (dgvFPOC.Rows.Count > 0) double.TryParse(dgvFPOC.Rows[0].Cells[i + 1].Value.ToString(), out mc.FPOCWC[i]);
				if (dgvFPOC.Rows.Count > 1) double.TryParse(dgvFPOC.Rows[1].Cells[i + 1].Value.ToString(), out mc.FPOCSB[i]);
			}
			foreach (ToxicClass tox in toxicClasses)
			{
				tox.FPOCWC = toxicClasses[0].FPOCWC;
				tox.FPOCSB = toxicClasses[0].FPOCSB;
			}

			// For ISTOC 0, 2 and 3 there is one column per class: rows 0 to 3 give TOXPARW,
			// ITXPARW, CONPARW and TOXPARB, and the bed flag and bed constant are set to zero.
			if (mc.ISTOC == 0 || mc.ISTOC == 3 || mc.ISTOC == 2)
			{
				for (int i = 0; i < GetClassCount(); i++)
				{
					double.TryParse(dgvPartitions.Rows[0].Cells[i + 1].Value.ToString(), out mc.TOXPARW[i]);
					int.TryParse(dgvPartitions.Rows[1].Cells[i + 1].Value.ToString(), out mc.ITXPARW[i]);
					double.TryParse(dgvPartitions.Rows[2].Cells[i + 1].Value.ToString(), out mc.CONPARW[i]);
					double.TryParse(dgvPartitions.Rows[3].Cells[i + 1].Value.ToString(), out mc.TOXPARB[i]);
					mc.ITXPARB[i] = 0;
					mc.CONPARB[i] = 0;
				}
				// For ISTOC 2 the grid has one extra column after the class columns; with 3
				// classes that is column 4, which is read into TOXPARWC[0] and TOXPARBC[0].
				if (mc.ISTOC == 2)
				{
					double.TryParse(dgvPartitions.Rows[0].Cells[GetClassCount() + 1].Value.ToString(), out mc.TOXPARWC[0]);
					double.TryParse(dgvPartitions.Rows[3].Cells[GetClassCount() + 1].Value.ToString(), out mc.TOXPARBC[0]);
				}
			}
			else
			{
				// Any other ISTOC, such as 1, reads exactly value columns 1 and 2 into indexes 0
				// and 1 of the WC and BC arrays, whatever the class count.
				for (int i = 0; i < 2; i++)
				{
					double.TryParse(dgvPartitions.Rows[0].Cells[i + 1].Value.ToString(), out mc.TOXPARWC[i]);
					int.TryParse(dgvPartitions.Rows[1].Cells[i + 1].Value.ToString(), out mc.ITXPARWC[i]);
					double.TryParse(dgvPartitions.Rows[2].Cells[i + 1].Value.ToString(), out mc.CONPARWC[i]);
					double.TryParse(dgvPartitions.Rows[3].Cells[i + 1].Value.ToString(), out mc.TOXPARBC[i]);
					mc.ITXPARBC[i] = 0;
					mc.CONPARBC[i] = 0;
				}
			}
			// For ISTOC 2 and above, slot 1 of each carbon array is set from index 0 of the
			// matching per-class array. For ISTOC 4 or more, this replaces the second column read
			// in the loop above.
			if (mc.ISTOC >= 2)
			{
				mc.TOXPARWC[1] = mc.TOXPARW[0];
				mc.ITXPARWC[1] = mc.ITXPARW[0];
				mc.CONPARWC[1] = mc.CONPARW[0];
				mc.ITXPARBC[1] = mc.ITXPARB[0];
				mc.TOXPARBC[1] = mc.TOXPARB[0];
				mc.CONPARBC[1] = mc.CONPARB[0];
			}
		}

		/// <summary>
		/// Takes the checked method from grpITXBDUT and the checked type from grpISTOC and writes
		/// both to every class in toxicClasses; a group with no checked button gives 0.
		/// </summary>
		private void ApplyToAll_Click(object a, EventArgs c)
		{
			int nactox = 0;
			int method = 0;
			int type = 0;
			int.TryParse(txtNumberOfToxics.Text, out nactox);
			foreach (Control cnl in grpITXBDUT.Controls)
			{
				if (cnl is RadioButton && ((RadioButton)cnl).Checked)
				{
					method = Utilities.ParseInt(cnl.Tag.ToString(), method);
					break;
				}
			}
			foreach (Control cnl in grpISTOC.Controls)
			{
				if (cnl is RadioButton && ((RadioButton)cnl).Checked)
				{
					type = Utilities.ParseInt(cnl.Tag.ToString(), type);
					break;
				}
			}
			for (nactox = 0; nactox < toxicClasses.Count; nactox++)
			{
				toxicClasses[nactox].ITXBDUT = method;
				toxicClasses[nactox].ISTOC = type;
			}
		}

		/// <summary>
		/// Creates one ToolTip and attaches help text to the form's controls.
		/// </summary>
		private void SetToolTips()
		{
			System.Windows.Forms.ToolTip ToolTip = new System.Windows.Forms.ToolTip();
			ToolTip.SetToolTip(rQBDMs3Og3, "For Toxics 1-3: Toxics only; no bed exchange" + "\n" + "For Toxics 4-6: Algae only; no bed exchange" + "\n" + "For Toxics 7-9: OC only; no bed exchange" 
				+ "\n" + "For Toxics 10-12: POC only; no bed exchange" + "\n"	+ "For Toxics 13-15: IM only; no bed exchange" + "\n" + "For Toxics 16-18: POM only; no bed exchange"
				+ "\n" + "For Toxics 19-21: IS only; no bed exchange" + "\n" + "For Toxics 22-24: Zooplankton only; no bed exchange");

			ToolTip.SetToolTip(UkGDtDg7ry, "For Toxics 1-9 : Toxics only; bed exchange; simple transport" + "\n" + "For Toxics 10-18 : Algae only; bed exchange; simple transport" + "\n" + "For Toxics 19-27 : OC only; bed exchange; simple transport");
			ToolTip.SetToolTip(PadD1g8S82, "For Toxics 1-15 : Toxics only; bed exchange; simple transport with sorption between multiple toxics" + "\n" + "For Toxics 16-30 : Algae only; bed exchange; simple transport with sorption between multiple algae" + "\n" + "For Toxics 27-45 : OC only; bed exchange; simple transport with sorption between multiple OC");

			ToolTip.SetToolTip(wDpDaSjf8e, "Toxic 1 : Toxics 1-9 as hydrophobic organic chemicals (HOCs); bed exchange; for IALGTYP=2, POC; for IALGTYP=3, DOC; not allowed for IALGTYP=1");
			ToolTip.SetToolTip(TVhA1sATpV, "(max: 100)");
			ToolTip.SetToolTip(txtTOXINTB, "TOXINTB: the conversion coefficient between BPart and FPart that will be used at the intermediate step of kinetics" + "\n" + "(0 : FPart = BPart, 1 : FPart = 0.75BPart, 2 : FPart = 0.5BPart, 3 : FPart = 0)");
			ToolTip.SetToolTip(txtTOXINTW, "TOXINTW: the conversion coefficient between WPart and FDOC" + "\n" + "(0 : FDOC = WPart, 1 : FDOC = 0.75WPart, 2 : FDOC = 0.5WPart, 3 : FDOC = 0)");

			ToolTip.SetToolTip(zaXDEDyNYX, "Method 0 : Standard coupled FPart" + "\n" + "Method 1 : Simplified coupled FPart" + "\n" + "Method 2 : Standard DOC transport" + "\n" + "Method 3 : IALTOX=3, simplified coupled FDOC" + "\n" + "Method 4: TOXFDIN and TOXFDOUT are # internal and external calculation. Only valid for IALTOX >= 3" + "\n" + "1 <= # <= 3; method for calculation toxicant from DOC and POC. " + "\n" + "Should = 1 or 2.");
			
			ToolTip.SetToolTip(x3yDiJlyjn, "Value of dissolved toxics diffusion mass transfer coefficient for surface layer, m/s");
			ToolTip.SetToolTip(zeqDP3rt5y, "Value of dissolved toxics diffusion mass transfer coefficient for bed, m/s");
			ToolTip.SetToolTip(kuxDSrbs0Z, "d1 characteristic length of POC molecule, m");
			ToolTip.SetToolTip(J0hDT98IMp, "d1 characteristic length of water molecule, m");
			ToolTip.SetToolTip(rBuDlhFEJW, "Characteristic molecular volume of solute (at normal boiling point, Tb),m3/mol");

			// These four controls already received text above; SetToolTip replaces a control's
			// text, so these later strings are the ones shown.
			ToolTip.SetToolTip(zeqDP3rt5y, "If 0, STOC(Toxics 1-9)=KTBZndn, STOC(10-18)=KTBZnag, STOC(19-27)=KTBZndn;" + "\n" + "If 1, STOC(1-15)=KTBZndn, STOC(16-30)=KTBZnag, STOC(31-45)=KTBZndn");
			ToolTip.SetToolTip(kuxDSrbs0Z, "toxics partition coefficient (L/kg) between bed carbon and water using" + "\n" + "TOXKPCB for Toxics 1-9 and using TOXKPAGB (associated with KTBZnag) for Toxics 10-18");
			ToolTip.SetToolTip(J0hDT98IMp, "toxics partition coefficient (L/kg) between bed carbon and water using" + "\n" + "TOXKPCB for Toxics 1-9 and using TOXKPAGB (associated with KTBZnag) for Toxics 10-18");
			ToolTip.SetToolTip(rBuDlhFEJW, "toxics partition coefficient (L/kg) between bed carbon and water using" + "\n" + "TOXKPCB for Toxics 1-9 and using TOXKPAGB (associated with KTBZnag) for Toxics 10-18");
			
		}

		/// <summary>
		/// Empty handler; an event wired to it does nothing.
		/// </summary>
		private void NoAction_Click(object a, EventArgs c)
		{}

		/// <summary>
		/// Returns when the count text fails DataValid.NumericTextValid or the count is unchanged.
		/// Otherwise it resizes meX4PSwGav and ChS4BXy337 to the new count, sets Classes on the
		/// MLVNPT and SFLTC_Toxic parameters when they exist, and rebuilds toxicClasses. Existing
		/// classes below the count are kept, new ones are added and extra ones are dropped: going
		/// from 2 to 4 keeps the first two classes and adds two new ones.
		/// </summary>
		private void UpdateToxicCount()
		{
			if (!DataValid.NumericTextValid(jOs41Aekm0, txtNumberOfToxics, txtNumberOfToxics.Name, null, -1, 0f, 100f)) return;
			int num = 0;
			int.TryParse(txtNumberOfToxics.Text, out num);
			if (num == m_numToxics) return;
			m_numToxics = num;
			List<ToxicClass> ldbCW = new List<ToxicClass>();
			if (m_numToxics > 100)
			{
				MessageBox.Show("Max number of Toxics is 100", "EFDC_Explorer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtNumberOfToxics.Focus();
			}
			ArrayResize.Resize3D(ref meX4PSwGav, m_numToxics, ucT49U3xEO, Dtv4gSwDiM);
			ArrayResize.Resize3D(ref ChS4BXy337, m_numToxics, ucT49U3xEO, m_model.KB);
			EFDC.Parameter.Parameter parameter = m_model.GetParameter(EFDC.Parameters.MLVNPT);
			if (parameter != null) parameter.Classes = m_numToxics;
			parameter = m_model.GetParameter(EFDC.Parameters.SFLTC_Toxic);
			if (parameter != null) parameter.Classes = m_numToxics;
			for (int i = 0; i < m_numToxics; i++)
			{
				if (i >= toxicClasses.Count)
				{
					// New classes are numbered from one, so index 2 becomes ID 3 with the name
					// "Toxic class 3", and its arrays are sized by ResizeArrays.
					ToxicClass toxC = new ToxicClass(i + 1);
					toxC.ResizeArrays(Ug04e7oi4Y, HsO42MHV0d);
					toxC.ID = (i + 1);
					toxC.Name = "Toxic class " + (i + 1).ToString();
					ldbCW.Add(toxC);
					continue;
				}
				ldbCW.Add(toxicClasses[i]);
			}
			toxicClasses = ldbCW;
			// Keeps the selection in range: shrinking from 5 to 3 classes with index 4 selected
			// gives index 2. With no selection, or with zero classes, Math.Min yields -1. Clearing
			// DataSource first makes the combo box rebind to the new list.
			m_iCurrentIndex = Math.Min(cboToxSelect.SelectedIndex, toxicClasses.Count - 1);
			cboToxSelect.DataSource = null;
			cboToxSelect.DataSource = toxicClasses;
			cboToxSelect.SelectedIndex = m_iCurrentIndex;
			txtNumberOfToxics.Text = m_numToxics.ToString();
		}
		
		/// <summary>
		/// Reads ISTOC from the checked radio button, then rebuilds the partition grid. The FPOC
		/// grid is shown and filled only when ISTOC is 2 or more, and hidden for 0 or 1.
		/// </summary>
		private void UpdateIntermediateFlag()
		{
			if (mc == null) return;
			foreach (Control cnl in grpISTOC.Controls)
			{
				if (cnl is RadioButton && ((RadioButton)cnl).Checked)
				{
					mc.ISTOC = Utilities.ParseInt(cnl.Tag.ToString(), mc.ISTOC);
					break;
				}
			}
			
			UpdatePartitionGrid();

			if (mc.ISTOC > 1)
			{
				dgvFPOC.Visible = true;
				ShowFPOCGrid();
				return;
			}
			dgvFPOC.Visible = false;
		}
	}
}
