using System;
using System.Windows.Forms;

namespace EVRALIX
{
	/// <summary>
	/// The toxics dialog's class controls, its save and its handlers, which frmToxicInput.cs and its
	/// layout (frmToxicInput.Layout.cs) call. Pieces .OldClassKinetics, .OldConstituentGrids and .OldCarbonAndDeposition hold an older version of this dialog
	/// under other control names and stay out of the build. The edit buttons of the carbon fields
	/// open their editor from frmToxicInput.Dialogs.cs, which joins the build with frmInterp2D.
	/// </summary>
	public partial class frmToxicInput : Form
	{
		private const string m_class_name = "frmToxicInput";

		// The class property grid's rows (one value column) and the sediment grid's rows (one column
		// a sediment class).
		private static readonly string[] PropertyRows = { "DIFTOX", "DIFTOXS", "PDIFTOX", "DPDIFTOX", "ISTOC", "ITXDRY", "TXDRY", "ITXWET", "TXWET" };
		private static readonly string[] SedimentRows = { "TOXPARW", "ITXPARW", "CONPARW", "TOXPARB" };

		private TextBox[] BiodegradationBoxes => new[] { textBox1, textBox2, textBox3, textBox4, textBox5, textBox6, textBox7 };
		private TextBox[] VolatilizationBoxes => new[] { textBox8, textBox9, textBox10, textBox11, textBox12 };
		private TextBox[] BulkBoxes => new[] { textBox13, textBox14, textBox15 };

		/// <summary>Shows the first class (binding the class list selects none on a form not yet shown).</summary>
		private void InitializeForm()
		{
			m_ReadOnly = true;
			if (m_Classes.Count > 0)
			{
				m_iClass = 0;
				m_tc = m_Classes[0];
				tbClassIndex.Text = "1";
				SetClassControls();
			}
			m_ReadOnly = false;
		}

		private static object GetField(EFDC.ToxicClass tc, string name)
		{
			return typeof(EFDC.ToxicClass).GetField(name).GetValue(tc);
		}

		private static void SetField(EFDC.ToxicClass tc, string name, object cell)
		{
			var field = typeof(EFDC.ToxicClass).GetField(name);
			string text = (cell == null) ? "" : cell.ToString();
			if (field.FieldType == typeof(int))
			{
				int.TryParse(text, out int value);
				field.SetValue(tc, value);
			}
			else
			{
				double.TryParse(text, out double value);
				field.SetValue(tc, value);
			}
		}

		/// <summary>Shows class m_tc in the class tab.</summary>
		private void SetClassControls()
		{
			if (m_tc == null) return;
			bool readOnly = m_ReadOnly;
			m_ReadOnly = true;
			checkBox3.Checked = m_tc.ITOXKIN[1] == 1;
			checkBox1.Checked = m_tc.ITOXKIN[2] == 1;
			checkBox2.Checked = m_tc.ITOXKIN[3] > 0;
			comboBox1.SelectedIndex = (m_tc.ITOXKIN[3] >= 0 && m_tc.ITOXKIN[3] < comboBox1.Items.Count) ? m_tc.ITOXKIN[3] : 0;
			float[] bulk = { m_tc.TOX_BLK_KW, m_tc.TOX_BLK_KB, m_tc.TOX_BLK_MXD };
			float[] bio = { m_tc.TOX_BIO_MXD, m_tc.TOX_BIO_KB, m_tc.TOX_BIO_KW, m_tc.TOX_BIO_Q10B, m_tc.TOX_BIO_Q10W, m_tc.TOX_BIO_TB, m_tc.TOX_BIO_TW };
			float[] vol = { m_tc.TOX_KV_TCOEFF, m_tc.TOX_MW, m_tc.TOX_HE, m_tc.TOX_ATM, m_tc.TOX_VOL_ADJ };
			for (int i = 0; i < bulk.Length; i++) BulkBoxes[i].Text = bulk[i].ToString();
			for (int i = 0; i < bio.Length; i++) BiodegradationBoxes[i].Text = bio[i].ToString();
			for (int i = 0; i < vol.Length; i++) VolatilizationBoxes[i].Text = vol[i].ToString();
			textBox16.Text = m_tc.TOXINTW.ToString();
			textBox17.Text = m_tc.TOXINTB.ToString();

			System.Data.DataTable properties = new System.Data.DataTable("");
			properties.Columns.Add(" ");
			properties.Columns.Add(m_tc.Name ?? "");
			foreach (string name in PropertyRows) properties.Rows.Add(name, GetField(m_tc, name).ToString());
			gridProperties.DataSource = properties;

			System.Data.DataTable sediments = new System.Data.DataTable("");
			sediments.Columns.Add(" ");
			for (int k = 0; k < NumSedimentClasses; k++) sediments.Columns.Add("Sed " + (k + 1));
			foreach (string name in SedimentRows)
			{
				System.Data.DataRow row = sediments.NewRow();
				row[0] = name;
				Array values = (Array)GetField(m_tc, name);
				for (int k = 0; k < NumSedimentClasses && values != null && k < values.Length; k++) row[k + 1] = values.GetValue(k).ToString();
				sediments.Rows.Add(row);
			}
			gridSediments.DataSource = sediments;
			m_ReadOnly = readOnly;
		}

		/// <summary>Stores the class tab into class m_tc (nothing while no class is shown).</summary>
		private void GetClassData()
		{
			if (m_tc == null) return;
			m_tc.ITOXKIN[1] = checkBox3.Checked ? 1 : 0;
			m_tc.ITOXKIN[2] = checkBox1.Checked ? 1 : 0;
			m_tc.ITOXKIN[3] = checkBox2.Checked ? Math.Max(1, comboBox1.SelectedIndex) : 0;
			float[] bulk = new float[3], bio = new float[7], vol = new float[5];
			for (int i = 0; i < bulk.Length; i++) float.TryParse(BulkBoxes[i].Text, out bulk[i]);
			for (int i = 0; i < bio.Length; i++) float.TryParse(BiodegradationBoxes[i].Text, out bio[i]);
			for (int i = 0; i < vol.Length; i++) float.TryParse(VolatilizationBoxes[i].Text, out vol[i]);
			m_tc.TOX_BLK_KW = bulk[0]; m_tc.TOX_BLK_KB = bulk[1]; m_tc.TOX_BLK_MXD = bulk[2];
			m_tc.TOX_BIO_MXD = bio[0]; m_tc.TOX_BIO_KB = bio[1]; m_tc.TOX_BIO_KW = bio[2]; m_tc.TOX_BIO_Q10B = bio[3];
			m_tc.TOX_BIO_Q10W = bio[4]; m_tc.TOX_BIO_TB = bio[5]; m_tc.TOX_BIO_TW = bio[6];
			m_tc.TOX_KV_TCOEFF = vol[0]; m_tc.TOX_MW = vol[1]; m_tc.TOX_HE = vol[2]; m_tc.TOX_ATM = vol[3]; m_tc.TOX_VOL_ADJ = vol[4];
			double.TryParse(textBox16.Text, out m_tc.TOXINTW);
			double.TryParse(textBox17.Text, out m_tc.TOXINTB);
			for (int r = 0; r < PropertyRows.Length && r < gridProperties.Rows.Count; r++)
				SetField(m_tc, PropertyRows[r], gridProperties.Rows[r].Cells[1].Value);
			for (int r = 0; r < SedimentRows.Length && r < gridSediments.Rows.Count; r++)
			{
				Array values = (Array)GetField(m_tc, SedimentRows[r]);
				for (int k = 0; values != null && k < values.Length && k + 1 < gridSediments.Columns.Count; k++)
				{
					string text = (gridSediments.Rows[r].Cells[k + 1].Value ?? "").ToString();
					if (values is int[] ints) { int.TryParse(text, out ints[k]); }
					else if (values is double[] doubles) { double.TryParse(text, out doubles[k]); }
				}
			}
		}

		/// <summary>The option number in the Tag of the checked radio button of a group (0 when none).</summary>
		private static int CheckedOption(Control group)
		{
			foreach (Control c in group.Controls)
			{
				if (c is RadioButton && ((RadioButton)c).Checked && c.Tag != null) return Utilities.ParseInt(c.Tag.ToString(), 0, "");
			}
			return 0;
		}

		/// <summary>The module's settings from the dialog, the inverse of SetControls.</summary>
		private void StoreSettings()
		{
			m_model.ISTRAN[5] = cbIsTransported.Checked ? 1 : 0;
			float.TryParse(tbTOXSTEPW.Text, out m_toxicModule.TOXSTEPW);
			float.TryParse(tbTOXSTEPB.Text, out m_toxicModule.TOXSTEPB);
			float.TryParse(tbTOX_VEL_MAX.Text, out m_toxicModule.TOX_VEL_MAX);
			float.TryParse(tbTOX_DEP_MAX.Text, out m_toxicModule.TOX_DEP_MAX);
			m_toxicModule.ISTDOCW = rbISTDOCW1.Checked ? 1 : 0;
			m_toxicModule.ISTDOCB = rbISTDOCB1.Checked ? 1 : 0;
			m_toxicModule.ISTPOCW = CheckedOption(gbWaterParticulatePartitioning);
			m_toxicModule.ISTPOCB = CheckedOption(gbBedParticulatePartitioning);
			double.TryParse(tbTDOCWFactor.Text, out m_toxicModule.STDOCWC);
			double.TryParse(tbTDOCBFactor.Text, out m_toxicModule.STDOCBC);
			double.TryParse(tbTPOCWFactor.Text, out m_toxicModule.STPOCWC);
			double.TryParse(tbTPOCBFactor.Text, out m_toxicModule.STPOCBC);
			// Series n stands at combo index n, after "None" (SetControls); unchecked means no series.
			m_toxicModule.ITOXTEMP = (cbToxTemperature.Checked && cbTemperatureSeries.SelectedIndex > 0) ? cbTemperatureSeries.SelectedIndex : 0;
			float.TryParse(tbTOXTEMP.Text, out m_toxicModule.TOXTEMP);
			// The carbon fields and initial conditions were edited on copies.
			m_toxicModule.DOCW = m_DOCW;
			m_toxicModule.DOCB = m_DOCB;
			m_toxicModule.POCW = m_POCW;
			m_toxicModule.POCB = m_POCB;
			m_toxicModule.FPOCW = m_FPOCW;
			m_toxicModule.FPOCB = m_FPOCB;
			m_toxicModule.FOCB = m_FOCB;
			m_toxicModule.IC = m_IC;
			m_toxicModule.BedToxicIC = m_bedIC;
		}

		private void bnSave_Click(object sender, EventArgs e)
		{
			GetClassData();
			StoreSettings();
			UpdateModelData();
			m_OnRefreshEventHandler?.Invoke(this, EventArgs.Empty);
			DialogResult = DialogResult.OK;
		}

		private void bnClose_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>Copies the class tab's kinetics to every class.</summary>
		private void button1_Click(object sender, EventArgs e)
		{
			GetClassData();
			if (m_tc == null) return;
			foreach (EFDC.ToxicClass tc in m_Classes)
			{
				if (tc != m_tc) tc.Update_KineticClasses(m_tc);
			}
		}

		/// <summary>A new number of toxics (Enter): the model's arrays and the class list follow it.</summary>
		private void tbToxTransport_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Enter || !int.TryParse(tbToxTransport.Text, out int ntox) || ntox < 1 || ntox == m_model.NTOX) return;
			GetClassData();
			UpdateModelData();
			m_model.NTOX = ntox;
			m_model.ResizeModuleArrays(m_model.NDYE, m_model.NSED, m_model.NSND, m_model.NTOX);
			m_ntox = ntox;
			m_Classes = m_toxicModule.CopyToxClasses(m_toxicModule.Classes);
			IsDataSeriesChanged = true;
			m_ReadOnly = true;
			SetControls();
			InitializeForm();
		}

		private void cbToxTemperature_CheckedChanged(object sender, EventArgs e)
		{
			cbTemperatureSeries.Enabled = cbToxTemperature.Checked;
			tbTOXTEMP.Enabled = !cbToxTemperature.Checked;
		}

		/// <summary>The edit buttons and constant boxes follow the partitioning options (as SetControls sets them).</summary>
		private void PartitionOption_CheckedChanged(object sender, EventArgs e)
		{
			int pocw = CheckedOption(gbWaterParticulatePartitioning), pocb = CheckedOption(gbBedParticulatePartitioning);
			bTOXBFP.Enabled = tbfPOCB.Enabled = pocb == 1 || pocb == 3;
			bTOXBFoc.Enabled = tbfPOCW.Enabled = pocw == 1 || pocw == 3;
			bDOCB.Enabled = tbfDOCB.Enabled = rbISTDOCB1.Checked;
			bDOCW.Enabled = tbfDOCW.Enabled = rbISTDOCW1.Checked;
			tbTDOCWFactor.Enabled = !bDOCW.Enabled;
			tbTDOCBFactor.Enabled = !bDOCB.Enabled;
			tbTPOCWFactor.Enabled = !bTOXBFoc.Enabled;
			tbTPOCBFactor.Enabled = !bTOXBFP.Enabled;
		}

		// The carbon and initial condition editors (frmToxicInput.Dialogs.cs).
		partial void EditCellValues(float[][] values, string title);

		private void bDOCW_Click(object sender, EventArgs e) => EditCellValues(m_DOCW, "DOCW");
		private void bDOCB_Click(object sender, EventArgs e) => EditCellValues(m_DOCB, "DOCB");
		private void bTOXBFoc_Click(object sender, EventArgs e) => EditCellValues(m_POCW, "POCW");
		private void bTOXBFP_Click(object sender, EventArgs e) => EditCellValues(m_POCB, "POCB");
		private void bVPOCW_Dep_Click(object sender, EventArgs e) => EditCellValues(m_POCW, "POCW");
		private void bVPOCB_Dep_Click(object sender, EventArgs e) => EditCellValues(m_POCB, "POCB");
		private void bICTUWON_Click(object sender, EventArgs e) { if (m_iClass >= 0 && m_iClass < m_IC.Length) EditCellValues(m_IC[m_iClass], "TOX IC"); }
		private void bICBed_Click(object sender, EventArgs e) { if (m_iClass >= 0 && m_iClass < m_bedIC.Length) EditCellValues(m_bedIC[m_iClass], "TOXB IC"); }
	}
}
