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
		/// Loads the selected class into the controls. The radio button whose tag matches ISTOC is
		/// checked before UpdateIntermediateFlag runs, because that method reads ISTOC back from
		/// the checked button.
		/// </summary>
		private void ShowToxicClass()
		{
			if (qxU4JZKLeL == null) return;
			foreach (Control cnl in QZtDyfO5cA.Controls)
			{
				if (cnl is RadioButton && cnl.Tag != null && qxU4JZKLeL.ISTOC == Utilities.ParseInt(cnl.Tag.ToString(), qxU4JZKLeL.ISTOC))
				{
					((RadioButton)cnl).Checked = true;
					break;
				}
			}
			UpdateComboList();
			// Only element 0 of the averaged array is shown, rounded to 6 decimal places.
			float[] sngWC = Cl846AaPEA.WCAverage(meX4PSwGav[IkK4qcan2y]);
			L0oDFTSOAU.Text = Math.Round(sngWC[0], 6).ToString();
			WGoAA81idU.Text = string.Format("{0}", FormatLayerValues(ChS4BXy337[IkK4qcan2y], false));
			xZhAQcrdeW.Text = qxU4JZKLeL.TOXINTB.ToString();
			hHcAp8Io0W.Text = qxU4JZKLeL.TOXINTW.ToString();
			// This must come after the radio button is checked, since it re-reads ISTOC and
			// rebuilds the partition grid from it.
			UpdateIntermediateFlag();
			sCXANChh7s.Text = qxU4JZKLeL.DIFTOXS.ToString();
			GwnAvqxm5o.Text = qxU4JZKLeL.DIFTOX.ToString();
			pvFZp5tRhO.Text = qxU4JZKLeL.PDIFTOX.ToString();
			kn1AzH0DQL.Text = qxU4JZKLeL.DPDIFTOX.ToString();
			ShowVolatilization();
			ShowBulkKinetics();
			ShowBiodegradation();
			d1PZLVygkY.Text = qxU4JZKLeL.TXDRY.ToString(ABe43JNCNp);
			// SelectedIndex is set straight from ITXDRY, so a value outside the combo's item range
			// throws.
			cJkZn8gLIS.SelectedIndex = qxU4JZKLeL.ITXDRY;
			titZX9js6k.Text = qxU4JZKLeL.TXWET.ToString(ABe43JNCNp);
			n6cZ2liLMV.SelectedIndex = qxU4JZKLeL.ITXWET;

		}

		/// <summary>
		/// Check state maps to ITOXKIN[1] as 1 (on) or 0 (off). Text boxes are matched by numeric
		/// Tag 12 to 14, and a missing or non-numeric tag becomes 0, which matches no case.
		/// </summary>
		private void StoreBulkKinetics()
		{
			if (pg3AbtdG5N.Checked) qxU4JZKLeL.ITOXKIN[1] = 1;
			else qxU4JZKLeL.ITOXKIN[1] = 0;
			foreach (Control cnl in xFfAEg08qj.Controls)
			{
				if (!(cnl is TextBox && cnl.Tag != null)) continue;
				int tag = 0;
				int.TryParse(cnl.Tag.ToString(), out tag);
				switch (tag)
				{
					case 12: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_BLK_KW); break;
					case 13: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_BLK_KB); break;
					case 14: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_BLK_MXD); break;
				}
				
			}
		}

		/// <summary>
		/// ITOXKIN[3] stores the combo index as is, so -1 is stored when nothing is selected. Tags
		/// 22 to 26 map to the volatilization fields.
		/// </summary>
		private void StoreVolatilization()
		{
			qxU4JZKLeL.ITOXKIN[3] = FooAjVHI03.SelectedIndex;
			foreach (Control cnl in x6dAGq4WX7.Controls)
			{
				if (!(cnl is TextBox && cnl.Tag != null)) continue;
				int tag = 0;
				int.TryParse(cnl.Tag.ToString(), out tag);
				switch (tag)
				{
					case 22: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_KV_TCOEFF); break;
					case 23: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_MW); break;
					case 24: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_HE); break;
					case 25: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_ATM); break;
					case 26: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_VOL_ADJ); break;
				}
			}
		}

		/// <summary>
		/// Check state maps to ITOXKIN[2] as 1 or 0. Tags 15 to 21 map to the biodegradation
		/// fields.
		/// </summary>
		private void StoreBiodegradation()
		{
			if (qTcAkG4KLc.Checked) qxU4JZKLeL.ITOXKIN[2] = 1;
			else qxU4JZKLeL.ITOXKIN[2] = 0;
			foreach (Control cnl in qA6A28V91D.Controls)
			{
				if (!(cnl is TextBox && cnl.Tag != null)) continue;
				int tag = 0;
				int.TryParse(cnl.Tag.ToString(), out tag);
				switch (tag)
				{
					case 15: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_BIO_MXD); break;
					case 16: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_BIO_KB); break;
					case 17: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_BIO_KW); break;
					case 18: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_BIO_Q10B); break;
					case 19: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_BIO_Q10W); break;
					case 20: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_BIO_TB); break;
					case 21: float.TryParse(((TextBox)cnl).Text, out qxU4JZKLeL.TOX_BIO_TW); break;
				}
			}
		}

		/// <summary>
		/// Any ITOXKIN[1] value other than 1 leaves the box unchecked, so the value is reduced to 0
		/// when it is stored back.
		/// </summary>
		private void ShowBulkKinetics()
		{
			if (qxU4JZKLeL.ITOXKIN[1] == 1) pg3AbtdG5N.Checked = true;
			else pg3AbtdG5N.Checked = false;
			foreach (Control cnl in xFfAEg08qj.Controls)
			{
				if (!(cnl is TextBox && cnl.Tag != null)) continue;
				int tag = 0;
				int.TryParse(cnl.Tag.ToString(), out tag);
				switch (tag)
				{
					case 12: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_BLK_KW.ToString(); break;
					case 13: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_BLK_KB.ToString(); break;
					case 14: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_BLK_MXD.ToString(); break;
				}
			}
		}

		private void ShowVolatilization()
		{
			FooAjVHI03.SelectedIndex = qxU4JZKLeL.ITOXKIN[3];
			foreach (Control cnl in x6dAGq4WX7.Controls)
			{
				if (!(cnl is TextBox && cnl.Tag != null)) continue;
				int tag = 0;
				int.TryParse(cnl.Tag.ToString(), out tag);
				switch (tag)
				{
					case 22: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_KV_TCOEFF.ToString(); break;
					case 23: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_MW.ToString(); break;
					case 24: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_HE.ToString(); break;
					case 25: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_ATM.ToString(); break;
					case 26: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_VOL_ADJ.ToString(); break;
				}
			}
		}

		private void ShowBiodegradation()
		{
			if (qxU4JZKLeL.ITOXKIN[2] == 1) qTcAkG4KLc.Checked = true;
			else qTcAkG4KLc.Checked = false;
			foreach (Control cnl in qA6A28V91D.Controls)
			{
				if (!(cnl is TextBox && cnl.Tag != null)) continue;
				int tag = 0;
				int.TryParse(cnl.Tag.ToString(), out tag);
				switch (tag)
				{
					case 15: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_BIO_MXD.ToString(); break;
					case 16: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_BIO_KB.ToString(); break;
					case 17: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_BIO_KW.ToString(); break;
					case 18: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_BIO_Q10B.ToString(); break;
					case 19: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_BIO_Q10W.ToString(); break;
					case 20: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_BIO_TB.ToString(); break;
					case 21: ((TextBox)cnl).Text = qxU4JZKLeL.TOX_BIO_TW.ToString(); break;
				}
			}
		}

		private void StoreToxicClass()
		{
			if (qxU4JZKLeL == null) return;

			foreach (Control cnl in QZtDyfO5cA.Controls)
			{
				if (cnl is RadioButton && cnl.Tag != null && ((RadioButton)cnl).Checked)
				{
					// If the tag does not parse, ParseInt's fallback keeps the current ISTOC.
					qxU4JZKLeL.ISTOC = Utilities.ParseInt(cnl.Tag.ToString(), qxU4JZKLeL.ISTOC);
					break;
				}
			}
			// SaveGrid and StorePartitions run after ISTOC is taken from the radio buttons,
			// because StorePartitions picks its grid layout from ISTOC.
			SaveGrid();
			StorePartitions();

			// TryParse writes 0 to the field when the text does not parse, so a bad entry stores
			// zero rather than keeping the old value.
			double.TryParse(sCXANChh7s.Text, out qxU4JZKLeL.DIFTOXS);
			double.TryParse(GwnAvqxm5o.Text, out qxU4JZKLeL.DIFTOX);
			double.TryParse(pvFZp5tRhO.Text, out qxU4JZKLeL.PDIFTOX);
			double.TryParse(kn1AzH0DQL.Text, out qxU4JZKLeL.DPDIFTOX);
			StoreBulkKinetics();
			StoreBiodegradation();
			StoreVolatilization();
			qxU4JZKLeL.ITXDRY = cJkZn8gLIS.SelectedIndex;
			double.TryParse(d1PZLVygkY.Text, out qxU4JZKLeL.TXDRY);
			qxU4JZKLeL.ITXWET = n6cZ2liLMV.SelectedIndex;
			double.TryParse(titZX9js6k.Text, out qxU4JZKLeL.TXWET);

		}

		private void StorePartitions()
		{
			for (int i = 0; i < GetClassCount(); i++)
			{
				// Rows 0 and 1 of the FPOC grid are optional. Each row is read only if it exists,
				// so an empty grid leaves FPOCWC and FPOCSB unchanged.
				if (K9xZD4u1ST.Rows.Count > 0) double.TryParse(K9xZD4u1ST.Rows[0].Cells[i + 1].Value.ToString(), out qxU4JZKLeL.FPOCWC[i]);
				if (K9xZD4u1ST.Rows.Count > 1) double.TryParse(K9xZD4u1ST.Rows[1].Cells[i + 1].Value.ToString(), out qxU4JZKLeL.FPOCSB[i]);
			}
			foreach (ToxicClass tox in NZo4SKb6ji)
			{
				// Every class is made to share class 0's FPOCWC and FPOCSB, so after this loop an
				// edit to one class's carbon fractions changes all of them.
				tox.FPOCWC = NZo4SKb6ji[0].FPOCWC;
				tox.FPOCSB = NZo4SKb6ji[0].FPOCSB;
			}

			if (qxU4JZKLeL.ISTOC == 0 || qxU4JZKLeL.ISTOC == 3 || qxU4JZKLeL.ISTOC == 2)
			{
				for (int i = 0; i < GetClassCount(); i++)
				{
					double.TryParse(kWWZAHAvQI.Rows[0].Cells[i + 1].Value.ToString(), out qxU4JZKLeL.TOXPARW[i]);
					int.TryParse(kWWZAHAvQI.Rows[1].Cells[i + 1].Value.ToString(), out qxU4JZKLeL.ITXPARW[i]);
					double.TryParse(kWWZAHAvQI.Rows[2].Cells[i + 1].Value.ToString(), out qxU4JZKLeL.CONPARW[i]);
					double.TryParse(kWWZAHAvQI.Rows[3].Cells[i + 1].Value.ToString(), out qxU4JZKLeL.TOXPARB[i]);
					// Only the water-side option and constant are taken from the grid; the
					// bed-side option and constant are always reset to zero here.
					qxU4JZKLeL.ITXPARB[i] = 0;
					qxU4JZKLeL.CONPARB[i] = 0;
				}
				// For ISTOC 2 the grid carries one extra column after the class columns, holding
				// the carbon partition for water (row 0) and bed (row 3).
				if (qxU4JZKLeL.ISTOC == 2)
				{
					double.TryParse(kWWZAHAvQI.Rows[0].Cells[GetClassCount() + 1].Value.ToString(), out qxU4JZKLeL.TOXPARWC[0]);
					double.TryParse(kWWZAHAvQI.Rows[3].Cells[GetClassCount() + 1].Value.ToString(), out qxU4JZKLeL.TOXPARBC[0]);
				}
			}
			else
			{
				for (int i = 0; i < 2; i++)
				{
					double.TryParse(kWWZAHAvQI.Rows[0].Cells[i + 1].Value.ToString(), out qxU4JZKLeL.TOXPARWC[i]);
					int.TryParse(kWWZAHAvQI.Rows[1].Cells[i + 1].Value.ToString(), out qxU4JZKLeL.ITXPARWC[i]);
					double.TryParse(kWWZAHAvQI.Rows[2].Cells[i + 1].Value.ToString(), out qxU4JZKLeL.CONPARWC[i]);
					double.TryParse(kWWZAHAvQI.Rows[3].Cells[i + 1].Value.ToString(), out qxU4JZKLeL.TOXPARBC[i]);
					qxU4JZKLeL.ITXPARBC[i] = 0;
					qxU4JZKLeL.CONPARBC[i] = 0;
				}
			}
			// For ISTOC 2 and above, the second carbon slot mirrors class 0's partition values, so
			// it is overwritten after the grid reads above. For ISTOC 1 the value read into index
			// 1 is replaced too.
			if (qxU4JZKLeL.ISTOC >= 2)
			{
				qxU4JZKLeL.TOXPARWC[1] = qxU4JZKLeL.TOXPARW[0];
				qxU4JZKLeL.ITXPARWC[1] = qxU4JZKLeL.ITXPARW[0];
				qxU4JZKLeL.CONPARWC[1] = qxU4JZKLeL.CONPARW[0];
				qxU4JZKLeL.ITXPARBC[1] = qxU4JZKLeL.ITXPARB[0];
				qxU4JZKLeL.TOXPARBC[1] = qxU4JZKLeL.TOXPARB[0];
				qxU4JZKLeL.CONPARBC[1] = qxU4JZKLeL.CONPARB[0];
			}
		}

		/// <summary>
		/// Copies the checked method and type radio tags onto every class. The count read into
		/// nactox is then overwritten by the loop counter, which runs over the current list length.
		/// </summary>
		private void ApplyToAll_Click(object a, EventArgs c)
		{
			int nactox = 0;
			int method = 0;
			int type = 0;
			int.TryParse(ubT40v62LT.Text, out nactox);
			foreach (Control cnl in X8sADxZW7A.Controls)
			{
				if (cnl is RadioButton && ((RadioButton)cnl).Checked)
				{
					method = Utilities.ParseInt(cnl.Tag.ToString(), method);
					break;
				}
			}
			foreach (Control cnl in QZtDyfO5cA.Controls)
			{
				if (cnl is RadioButton && ((RadioButton)cnl).Checked)
				{
					type = Utilities.ParseInt(cnl.Tag.ToString(), type);
					break;
				}
			}
			for (nactox = 0; nactox < NZo4SKb6ji.Count; nactox++)
			{
				// If no method or type radio is checked, the value 0 is assigned to every class.
				NZo4SKb6ji[nactox].ITXBDUT = method;
				NZo4SKb6ji[nactox].ISTOC = type;
			}
		}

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
			ToolTip.SetToolTip(xZhAQcrdeW, "TOXINTB: the conversion coefficient between BPart and FPart that will be used at the intermediate step of kinetics" + "\n" + "(0 : FPart = BPart, 1 : FPart = 0.75BPart, 2 : FPart = 0.5BPart, 3 : FPart = 0)");
			ToolTip.SetToolTip(hHcAp8Io0W, "TOXINTW: the conversion coefficient between WPart and FDOC" + "\n" + "(0 : FDOC = WPart, 1 : FDOC = 0.75WPart, 2 : FDOC = 0.5WPart, 3 : FDOC = 0)");

			ToolTip.SetToolTip(zaXDEDyNYX, "Method 0 : Standard coupled FPart" + "\n" + "Method 1 : Simplified coupled FPart" + "\n" + "Method 2 : Standard DOC transport" + "\n" + "Method 3 : IALTOX=3, simplified coupled FDOC" + "\n" + "Method 4: TOXFDIN and TOXFDOUT are # internal and external calculation. Only valid for IALTOX >= 3" + "\n" + "1 <= # <= 3; method for calculation toxicant from DOC and POC. " + "\n" + "Should = 1 or 2.");
			
			ToolTip.SetToolTip(x3yDiJlyjn, "Value of dissolved toxics diffusion mass transfer coefficient for surface layer, m/s");
			ToolTip.SetToolTip(zeqDP3rt5y, "Value of dissolved toxics diffusion mass transfer coefficient for bed, m/s");
			ToolTip.SetToolTip(kuxDSrbs0Z, "d1 characteristic length of POC molecule, m");
			ToolTip.SetToolTip(J0hDT98IMp, "d1 characteristic length of water molecule, m");
			ToolTip.SetToolTip(rBuDlhFEJW, "Characteristic molecular volume of solute (at normal boiling point, Tb),m3/mol");

			// These calls replace the tooltips set on the same controls a few lines above; the
			// last SetToolTip call for a control is the one shown.
			ToolTip.SetToolTip(zeqDP3rt5y, "If 0, STOC(Toxics 1-9)=KTBZndn, STOC(10-18)=KTBZnag, STOC(19-27)=KTBZndn;" + "\n" + "If 1, STOC(1-15)=KTBZndn, STOC(16-30)=KTBZnag, STOC(31-45)=KTBZndn");
			ToolTip.SetToolTip(kuxDSrbs0Z, "toxics partition coefficient (L/kg) between bed carbon and water using" + "\n" + "TOXKPCB for Toxics 1-9 and using TOXKPAGB (associated with KTBZnag) for Toxics 10-18");
			ToolTip.SetToolTip(J0hDT98IMp, "toxics partition coefficient (L/kg) between bed carbon and water using" + "\n" + "TOXKPCB for Toxics 1-9 and using TOXKPAGB (associated with KTBZnag) for Toxics 10-18");
			ToolTip.SetToolTip(rBuDlhFEJW, "toxics partition coefficient (L/kg) between bed carbon and water using" + "\n" + "TOXKPCB for Toxics 1-9 and using TOXKPAGB (associated with KTBZnag) for Toxics 10-18");
			
		}

		private void NoAction_Click(object a, EventArgs c)
		{}

		/// <summary>
		/// Returns early when the count fails validation (range 0 to 100) or is unchanged. Existing
		/// classes are kept by index and new ones are created with 1-based IDs and default names.
		/// Shrinking drops the trailing classes.
		/// </summary>
		private void UpdateToxicCount()
		{
			if (!DataValid.NumericTextValid(jOs41Aekm0, ubT40v62LT, ubT40v62LT.Name, null, -1, 0f, 100f)) return;
			int num = 0;
			int.TryParse(ubT40v62LT.Text, out num);
			if (num == RxY4kyX7Zy) return;
			RxY4kyX7Zy = num;
			List<ToxicClass> ldbCW = new List<ToxicClass>();
			if (RxY4kyX7Zy > 100)
			{
				MessageBox.Show("Max number of Toxics is 100", "EFDC_Explorer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ubT40v62LT.Focus();
			}
			// The 3D arrays are resized to the new class count before the class list is rebuilt.
			ArrayResize.Resize3D(ref meX4PSwGav, RxY4kyX7Zy, ucT49U3xEO, Dtv4gSwDiM);
			ArrayResize.Resize3D(ref ChS4BXy337, RxY4kyX7Zy, ucT49U3xEO, m_model.KB);
			EFDC.Parameter.Parameter BTbSq3qW6 = m_model.GetParameter(EFDC.Parameters.MLVNPT);
			if (BTbSq3qW6 != null) BTbSq3qW6.Classes = RxY4kyX7Zy;
			BTbSq3qW6 = m_model.GetParameter(EFDC.Parameters.SFLTC_Toxic);
			if (BTbSq3qW6 != null) BTbSq3qW6.Classes = RxY4kyX7Zy;
			for (int i = 0; i < RxY4kyX7Zy; i++)
			{
				if (i >= NZo4SKb6ji.Count)
				{
					ToxicClass toxC = new ToxicClass(i + 1);
					toxC.ResizeArrays(Ug04e7oi4Y, HsO42MHV0d);
					toxC.ID = (i + 1);
					toxC.Name = "Toxic class " + (i + 1).ToString();
					ldbCW.Add(toxC);
					continue;
				}
				ldbCW.Add(NZo4SKb6ji[i]);
			}
			NZo4SKb6ji = ldbCW;
			// The selected index is saved before the DataSource is reset, because clearing the
			// DataSource also clears the selection.
			IkK4qcan2y = Math.Min(w8QAMpEFw6.SelectedIndex, NZo4SKb6ji.Count - 1);
			w8QAMpEFw6.DataSource = null;
			w8QAMpEFw6.DataSource = NZo4SKb6ji;
			w8QAMpEFw6.SelectedIndex = IkK4qcan2y;
			ubT40v62LT.Text = RxY4kyX7Zy.ToString();
		}
		
		/// <summary>
		/// Reads ISTOC from the checked radio button, keeping the old value if the tag does not
		/// parse, then rebuilds the partition grid. The FPOC grid is shown only when ISTOC is
		/// greater than 1.
		/// </summary>
		private void UpdateIntermediateFlag()
		{
			if (qxU4JZKLeL == null) return;
			foreach (Control cnl in QZtDyfO5cA.Controls)
			{
				if (cnl is RadioButton && ((RadioButton)cnl).Checked)
				{
					qxU4JZKLeL.ISTOC = Utilities.ParseInt(cnl.Tag.ToString(), qxU4JZKLeL.ISTOC);
					break;
				}
			}
			
			UpdatePartitionGrid();

			if (qxU4JZKLeL.ISTOC > 1)
			{
				K9xZD4u1ST.Visible = true;
				ShowFPOCGrid();
				return;
			}
			K9xZD4u1ST.Visible = false;
		}
	}
}
