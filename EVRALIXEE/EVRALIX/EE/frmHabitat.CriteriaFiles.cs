/*
 * Moves habitat criteria between the form's controls, the habitat module and HCL or HSC files on
 * disk. Loading an HCL file has the module read it, and SetControl then copies up to five criteria
 * and the run settings into the controls. Saving an HCL file goes the other way: GetControls
 * rebuilds the module's criteria array from the enabled slots, UpdateParams turns each selection
 * into the module's parameter codes, and the module writes the file. Saving an HSC file calls
 * OnOkClick and then has the module write the screening criteria.
 */
using System;
using System.Windows.Forms;
using System.IO;
using EVRALIX.EFDC;
using EVRALIX;
using System.Linq;
using System.Drawing.Drawing2D;

namespace EVRALIX.EE
{
	public partial class frmHabitat : Form
	{
		void LoadHCLFile(object sender, EventArgs args)
		{
			// The habitat folder is created first so the dialog's initial directory exists even
			// for a new model; CreateDirectory does nothing if it is already there.
			Directory.CreateDirectory(Path.Combine(FolderSettings.ModelFolder,"habitat"));

			var habitatModule = Model.HabitatModule;
			try
			{
				OpenFileDialog openFileDialog1 = new OpenFileDialog();
				openFileDialog1.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, "habitat");
				openFileDialog1.Title = "Select Living Stream habitat file";
				openFileDialog1.Filter = "HCL files (*.hcl)|*.hcl";
				openFileDialog1.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, "habitat");

				//Show the dialog. Only process the file if the user clicks OK.
				if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					// The criteria group is shown before the read, so a file that fails the
					// criteria check still leaves it visible; only cancelling the dialog hides it.
					grpCriteria.Visible = true;
					if (!habitatModule.ReadCriteriaFile(openFileDialog1.FileName)) {
						MessageBox.Show(Constants.CriteriaDoNotMatch, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					// The chosen path is stored only after a successful read, so a rejected file
					// leaves the previous setting in place.
					habitatModule.HCLSettings = openFileDialog1.FileName;
					SetControl();
				} else {
					grpCriteria.Visible = false;
				}
			}
			catch (Exception e)
			{
				// Any exception from the dialog or the read is reported as an invalid HCL file
				// rather than passed on to the caller.
				MessageBox.Show(e.Message, "This does not look like a valid *.HCL file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Fills the five fixed criterion slots from the module's criteria array in order. Slots
		/// past the array's length keep their current contents, and entries past the fifth are not
		/// shown. A null array returns before anything is set, including the run settings at the
		/// end.
		/// </summary>
		void SetControl()
		{
			if (modHabitat.HabitatCriteria == null)
				return;

			if (modHabitat.HabitatCriteria.Length > 0)
			{
				
				_SetUI(cmbCriteria1, 0, false);
				cmbCriteria1.Enabled = true;
				txtCrit1VMin.Text = modHabitat.HabitatCriteria[0].vMin.ToString();
				txtCrit1VMax.Text = modHabitat.HabitatCriteria[0].vMax.ToString();
				txtCrit1Layer.Text = _GetRangeText(modHabitat.HabitatCriteria[0].Layer, modHabitat.HabitatCriteria[0].KMin, modHabitat.HabitatCriteria[0].KMax);
				chkCriteria1.Checked = modHabitat.HabitatCriteria[0].ShowValues;
				// The layer box can only be edited when _IsVariableFromModel reports true for this
				// slot's combo.
				txtCrit1Layer.Enabled = _IsVariableFromModel(cmbCriteria1);
			}

			if (modHabitat.HabitatCriteria.Length > 1)
			{
				_SetUI(cmbCriteria2, 1, false);
				cmbCriteria2.Enabled = true;
				txtCrit2VMin.Text = modHabitat.HabitatCriteria[1].vMin.ToString();
				txtCrit2VMax.Text = modHabitat.HabitatCriteria[1].vMax.ToString();
				txtCrit2Layer.Text = _GetRangeText(modHabitat.HabitatCriteria[1].Layer, modHabitat.HabitatCriteria[1].KMin, modHabitat.HabitatCriteria[1].KMax);
				chkCrit2Values.Checked = modHabitat.HabitatCriteria[1].ShowValues;
				txtCrit2Layer.Enabled = _IsVariableFromModel(cmbCriteria2);
			}

			if (modHabitat.HabitatCriteria.Length > 2)
			{
				_SetUI(cmbCriteria3, 2, false);
				cmbCriteria3.Enabled = true;
				txtCrit3VMin.Text = modHabitat.HabitatCriteria[2].vMin.ToString();
				txtCrit3VMax.Text = modHabitat.HabitatCriteria[2].vMax.ToString();
				txtCrit3Layer.Text = _GetRangeText(modHabitat.HabitatCriteria[2].Layer, modHabitat.HabitatCriteria[2].KMin, modHabitat.HabitatCriteria[2].KMax);
				chkCrit3Values.Checked = modHabitat.HabitatCriteria[2].ShowValues;
				txtCrit3Layer.Enabled = _IsVariableFromModel(cmbCriteria3);
			}

			if (modHabitat.HabitatCriteria.Length > 3)
			{
				_SetUI(cmbCriteria4, 3, false);
				cmbCriteria4.Enabled = true;
				txtCrit4VMin.Text = modHabitat.HabitatCriteria[3].vMin.ToString();
				txtCrit4VMax.Text = modHabitat.HabitatCriteria[3].vMax.ToString();
				txtCrit4Layer.Text = _GetRangeText(modHabitat.HabitatCriteria[3].Layer, modHabitat.HabitatCriteria[3].KMin, modHabitat.HabitatCriteria[3].KMax);
				chkCrit4Values.Checked = modHabitat.HabitatCriteria[3].ShowValues;
				txtCrit4Layer.Enabled = _IsVariableFromModel(cmbCriteria4);
			}

			if (modHabitat.HabitatCriteria.Length > 4)
			{				
				_SetUI(cmbCriteria5, 4, false);
				cmbCriteria5.Enabled = true;
				txtCrit5VMin.Text = modHabitat.HabitatCriteria[4].vMin.ToString();
				txtCrit5VMax.Text = modHabitat.HabitatCriteria[4].vMax.ToString();
				txtCrit5Layer.Text = _GetRangeText(modHabitat.HabitatCriteria[4].Layer, modHabitat.HabitatCriteria[4].KMin, modHabitat.HabitatCriteria[4].KMax);
				chkCrit5Values.Checked = modHabitat.HabitatCriteria[4].ShowValues;
				txtCrit5Layer.Enabled = _IsVariableFromModel(cmbCriteria5);
			}

			// The run settings below are copied whenever the criteria array is not null, even if
			// it is empty.
			txtCritHabStart.Text = modHabitat.HabStart.ToString();
			txtCritHabEnd.Text = modHabitat.HabEnd.ToString();
			txtCritHabTitle.Text = modHabitat.HabitatRun;
			txtCritIndexFile.Text = modHabitat.HSCIndexFile;
			// HabRAvg is used directly as a list position; GetControls stores SelectedIndex back
			// into it, so the value round-trips unchanged.
			cboCritAvg.SelectedIndex = (int)modHabitat.HabRAvg;
			txtCritSubdomain.Text = modHabitat.HabitatSubDomainFile;

			tbHCLSettings.Text = modHabitat.HCLSettings;
		}
		
		void SaveHSCFile(object sender, EventArgs args)
		{
			Directory.CreateDirectory(Path.Combine(FolderSettings.ModelFolder, "habitat"));
			
			try
			{
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.Title = "Save Living Stream HSC file";
				saveFileDialog1.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, "habitat");
				// The suggested file name is the habitat title text; the dialog adds the .hsc
				// extension from the filter.
				saveFileDialog1.FileName = string.Format("{0}", txtHabTitle.Text);
				saveFileDialog1.Filter = "Living Stream HSC files (*.hsc)|*.hsc";

				//Show the dialog. Only process the file if the user clicks OK.
				if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					tbHSCSettings.Text = saveFileDialog1.FileName;
					modHabitat.HSCSettings = saveFileDialog1.FileName;
					try
					{
						// The writer is opened before OnOkClick runs, so the target file is
						// already created or truncated when the form values are applied.
						using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
						{
							OnOkClick();
							modHabitat.WriteHabitatSCriteria(sw);
						}
					}
					catch (Exception ex)
					{
						EVRALIX.CommonLib.ShowReadWriteFileError(saveFileDialog1.FileName, ex, true);
					}
					// The working folder moves to the chosen file's directory even when the write
					// failed, because this line follows the inner catch.
					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(saveFileDialog1.FileName));
				}
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message, "HSC Parameters cannot be saved.", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}		

		void SaveHCLFile(object sender, EventArgs args)
		{
			Directory.CreateDirectory(Path.Combine(FolderSettings.ModelFolder, "habitat"));

			try
			{
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, "habitat");
				saveFileDialog1.Title = "Save Living Stream HCL file";
				saveFileDialog1.FileName = string.Format("{0}", txtCritHabTitle.Text);
				saveFileDialog1.Filter = "HCL files (*.hcl)|*.hcl";

				//Show the dialog. Only process the file if the user clicks OK.
				if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					tbHCLSettings.Text = saveFileDialog1.FileName;
					modHabitat.HCLSettings = saveFileDialog1.FileName;
					// Form values are copied into the module before the writer opens, so the file
					// reflects what is currently on screen.
					GetControls();
					try
					{
						using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
						{
							modHabitat.WriteHabitatCriteria(sw);
						}
					}
					catch (Exception ex)
					{
						EVRALIX.CommonLib.ShowReadWriteFileError(saveFileDialog1.FileName, ex, true);
					}
					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(saveFileDialog1.FileName));
				}
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message, "HCL Parameters cannot be saved.", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Turns a criterion's iParam, which arrives as the combo's SelectedIndex + 1, into the
		/// code the habitat module uses. Values 1 to 6 map directly: for example, SelectedIndex 4
		/// gives iParam 5, which becomes 106 with Other 0 and Class 1. Because those checks run
		/// first, the "Reach Destination" text test only applies when iParam is not 1 to 6.
		/// </summary>
		private void UpdateParams(HabitatType criterion)
		{
			if (criterion.iParam == 1)
			{
				criterion.iParam = 1000;
				return;
			}

			if (criterion.iParam == 2)
			{
				criterion.iParam = -3;
				return;
			}

			if (criterion.iParam == 3)
			{
				criterion.iParam = 0;
				return;
			}

			if (criterion.iParam == 4)
			{
				criterion.iParam = -4;
				criterion.Class = 1;
				return;
			}

			if (criterion.iParam == 5)
			{
				criterion.iParam = 106;
				criterion.Other = 0.0f;
				criterion.Class = 1;
				return;
			}

			if (criterion.iParam == 6)
			{
				criterion.iParam = -10;
				criterion.Class = 1;
				return;
			}
			
			if (criterion.Desc == "Reach Destination")
			{
				criterion.iParam = -6;
				criterion.Class = 0;
				return;
			}
			
			// Above 6 the code is chosen by description. A description not in the switch keeps its
			// incoming iParam. Shear Stress and Average pH also get Class 1.
			if (criterion.iParam > 6)
			{
				// Average Salinity
				// Average Temperature
				// Subdaily Temperature
				// Average Sediment Resuspension
				// Subdaily Sediment Resuspension
				// Shear Stress
				// Average pH

				switch (criterion.Desc)
				{
					case "Average Salinity":
						criterion.iParam = 1;
						break;
					case "Average Temperature":
						criterion.iParam = 2;
						break;
					case "Subdaily Temperature":
						criterion.iParam = 3;
						break;
					case "Average Sediment Resuspension":
						criterion.iParam = 4;
						break;
					case "Subdaily Sediment Resuspension":
						criterion.iParam = 5;
						break;
					case "Shear Stress":
						criterion.iParam = 6;
						break;
					case "Average pH":
						criterion.iParam = 7;
						break;
				}

				if (criterion.iParam == 6 || criterion.iParam == 7)
					criterion.Class = 1;

				var groups = m_model.Parameters.QuantityGroupsWQ(false);

				// For a description matching "Water Quality " plus a group name, Class becomes
				// that group's index. If several match, the last one wins.
				if (m_model.IsWaterQualityOn)
				{
					for (int n = 0; n < m_model.WQModule.NWQV; n++)
					{
						if (criterion.Desc == "Water Quality " + groups[n])
							criterion.Class = n;
					}
				}

				// A description starting with "Chem Data" is set to 8 here, after the switch, so
				// this takes precedence over any switch result.
				if (criterion.Desc.IndexOf("Chem Data") == 0)
					criterion.iParam = 8;				
			}
		}
		
		
		/// <summary>
		/// Uses the same mapping as the HabitatType overload, but reads through HSCType and writes
		/// through casts to HabitatType. The cast throws InvalidCastException when the item is not
		/// a HabitatType.
		/// </summary>
		private void UpdateParams(HSCType item)
		{
			if (item.iParam == 1)
			{
				((HabitatType)item).iParam = 1000;
				return;
			}

			if (item.iParam == 2)
			{
				((HabitatType)item).iParam = -3;
				return;
			}

			if (item.iParam == 3)
			{
				((HabitatType)item).iParam = 0;
				return;
			}

			if (item.iParam == 4)
			{
				((HabitatType)item).iParam = -4;
				((HabitatType)item).Class = 1;
				return;
			}

			if (item.iParam == 5)
			{
				((HabitatType)item).iParam = 106;
				((HabitatType)item).Other = 0.0f;
				((HabitatType)item).Class = 1;
				return;
			}

			if (item.iParam == 6)
			{
				((HabitatType)item).iParam = -10;
				((HabitatType)item).Class = 1;
				return;
			}
			
			if (item.Desc == "Reach Destination")
			{
				((HabitatType)item).iParam = -6;
				((HabitatType)item).Class = 0;
				return;
			}
			
			if (item.iParam > 6)
			{
				// Average Salinity
				// Average Temperature
				// Subdaily Temperature
				// Average Sediment Resuspension
				// Subdaily Sediment Resuspension
				// Shear Stress
				// Average pH

				switch (item.Desc)
				{
					case "Average Salinity":
						((HabitatType)item).iParam = 1;
						break;
					case "Average Temperature":
						((HabitatType)item).iParam = 2;
						break;
					case "Subdaily Temperature":
						((HabitatType)item).iParam = 3;
						break;
					case "Average Sediment Resuspension":
						((HabitatType)item).iParam = 4;
						break;
					case "Subdaily Sediment Resuspension":
						((HabitatType)item).iParam = 5;
						break;
					case "Shear Stress":
						((HabitatType)item).iParam = 6;
						break;
					case "Average pH":
						((HabitatType)item).iParam = 7;
						break;
				}

				if (item.iParam == 6 || item.iParam == 7)
					((HabitatType)item).Class = 1;

				var groups = m_model.Parameters.QuantityGroupsWQ(false);

				if (m_model.IsWaterQualityOn)
				{
					for (int n = 0; n < m_model.WQModule.NWQV; n++)
					{
						if (item.Desc == "Water Quality " + groups[n])
							((HabitatType)item).Class = n;
					}
				}

				if (item.Desc.IndexOf("Chem Data") == 0)
					((HabitatType)item).iParam = 8;				
			}
		}


		/// <summary>
		/// Rebuilds the module's criteria array from the form. The length is set by the first pass
		/// and the entries are filled by the second, so both passes must skip the same slots. A
		/// layer warning returns at once, which leaves later slots unfilled and skips the run
		/// settings and nHab at the end.
		/// </summary>
		private void GetControls()
		{
			HabitatModule hModule = modHabitat;
			HabitatType ht = new HabitatType();			
			int count = 0;
			// This pass counts the slots that are enabled and have something selected (index 0 is
			// nothing), the same slots the second pass fills, and the array is resized to that count.
			for (int n = 0; n < 5; n++)
			{
				var combobox1 = this.Controls.Find(string.Format("cboCriteri{0}", n+1), true).FirstOrDefault() as ComboBox;

				if (!combobox1.Enabled || combobox1.SelectedIndex == 0) continue;
				count++;
			}
			ArrayResize.Resize1D(ref hModule.HabitatCriteria,count);
			count = 0;
			for (int n = 0; n < 5; n++)
			{
				var combobox1 = this.Controls.Find(string.Format("cboCriteri{0}", n+1), true).FirstOrDefault() as ComboBox;
				// Like the count, this pass skips unused slots.
				if (combobox1.Enabled == true && combobox1.SelectedIndex != 0)
				{
					// Resize1D may leave new positions null, so a missing entry is created here
					// and stored back at the index just used.
					ht = hModule.HabitatCriteria[count++];
					if (ht == null)
					{
						ht = new HabitatType();
						hModule.HabitatCriteria[count-1] = ht;
					}

					ht.Desc = combobox1.Text;
					ht.iParam = combobox1.SelectedIndex + 1;
					// The form's own mapping runs before the module's UpdateParam, so the module
					// receives the translated code.
					UpdateParams(ht);
					hModule.UpdateParam(ht);
					double.TryParse((this.Controls.Find(String.Format("txtCriteriaVMin{0}",n + 1), true).FirstOrDefault() as TextBox).Text, out ht.vMin);
					double.TryParse((this.Controls.Find(String.Format("txtCriteriaVMax{0}",n + 1), true).FirstOrDefault() as TextBox).Text, out ht.vMax);
					var chk = this.Controls.Find(String.Format("chkCriteriaShow{0}", n + 1), true).FirstOrDefault() as CheckBox;
					ht.ShowValues = chk.Checked;
					var txt = this.Controls.Find(String.Format("txtCriteriaLayer{0}", n + 1), true).FirstOrDefault() as TextBox;
					
					// A separator only counts when it is not the first character. Text such as
					// "-3" is therefore read as a single layer, parses to -3 and fails the range
					// check below.
					if (txt.Text.IndexOf('-') > 0 || txt.Text.IndexOf(':') > 0)
					{
						if (txt.Text.IndexOf('-') > 0)
						{
							// A dash range sets Layer to -2 and a colon range sets Layer to -1.
							// For example, "5:3" parses to KMin 5 and KMax 3, which the swap below
							// turns into 3 and 5.
							string[] layers = txt.Text.Split('-');
							int.TryParse(layers[0],out ht.KMin);
							int.TryParse(layers[1],out ht.KMax);
							ht.Layer = -2;
						}
						else
						{
							string[] layers = txt.Text.Split(':');
							int.TryParse(layers[0],out ht.KMin);
							int.TryParse(layers[1],out ht.KMax);
							ht.Layer = -1;
						}

						if (ht.KMax < ht.KMin)
						{
							int t = ht.KMax;
							ht.KMax = ht.KMin;
							ht.KMin = t;
						}

						// Only KMax is checked against 1..KC; KMin is not range-checked here.
						if (ht.KMax < 1 || ht.KMax > m_model.Grid.KC)
						{
							MessageBox.Show("Layer range is incorrect.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}
					else
					{					
						int.TryParse((this.Controls.Find(String.Format("txtCriteriaLayer{0}", n + 1), true).FirstOrDefault() as TextBox).Text.Trim(), out ht.Layer);
						// Layer 0, which is also what blank or non-numeric text parses to, selects
						// the whole column from 1 to KC.
						if (ht.Layer == 0)
						{
							ht.KMax = m_model.Grid.KC;
							ht.KMin = 1;
						}
						else if (ht.Layer >=0 && ht.Layer <= m_model.Grid.KC)
						{
							ht.KMin = ht.Layer;
							ht.KMax = ht.Layer;
						}
						else
						{
							MessageBox.Show("Layer option is incorrect.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}
				}
			}
			double.TryParse(txtCritHabStart.Text, out hModule.HabStart);
			double.TryParse(txtCritHabEnd.Text, out hModule.HabEnd);
			hModule.HabitatRun = txtCritHabTitle.Text;
			hModule.HabitatSubDomainFile = txtCritSubdomain.Text;
			hModule.HSCIndexFile = txtCritIndexFile.Text;
			hModule.HabRAvg = cboCritAvg.SelectedIndex;
			// nHab receives the number of slots filled in the second pass, which matches the array
			// length when no warning returned early.
			hModule.nHab = count;
		}
	}
}
