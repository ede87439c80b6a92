/*
 * Drives the habitat form's five variable slots. Each slot is a combo box with its own curve or
 * criteria controls, and it works in two modes chosen by m_sims: habitat suitability (the
 * cmbParameterN rows) and critical-limit time series (the cmbCriteriaN rows). _SetUI fills a
 * slot's combo with a placeholder, fixed entries and the constituents the model has switched on,
 * then preselects the stored variable and calls _OnVariableSelect to show or hide that row. The
 * selection handlers react only when their combo has focus, and each user pick reveals its row and
 * enables the next slot's combo, so slots are filled in order. cmdReadHSC_Click loads a settings
 * file through modHabitat, and PopulateUIwithHSC then rebuilds the slots and shared fields from
 * it.
 */
using System;
using System.Windows.Forms;
using System.IO;

using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmHabitat : Form
    {
        /// <summary>
        /// Rebuilds one slot's combo and selects the stored variable for it. index is the
        /// zero-based slot number: it picks the entry from HabHSC (isDevelopment true) or
        /// HabitatCriteria (false), and plus one it is the row passed to _OnVariableSelect. Item
        /// order matters because positions are tested by number below and in both
        /// _IsVariableFromModel checks.
        /// </summary>
        private void _SetUI(ComboBox combo, int index, bool isDevelopment = true)
        {
            combo.Items.Clear();
            // Position 0 is always the placeholder, and every handler treats SelectedIndex 0 as no
            // variable chosen.
            combo.Items.Add(new ComboboxItem(Constants.ChooseParameter, ""));
            // DEPTH is listed only in habitat-suitability mode, so each later fixed entry sits one
            // position higher there: VELOCITY is at 2 in that mode and at 1 in time-series mode.
            if (m_sims == MainMenuItems.HabitatSuitabilityAnalysis)
                combo.Items.Add(new ComboboxItem(CHeader._DEPTH, "DEPTH"));
            combo.Items.Add(new ComboboxItem(CHeader._VELOCITY, "VELOCITY"));
            combo.Items.Add(new ComboboxItem(CHeader._SALINITY, "SALINITY"));
            combo.Items.Add(new ComboboxItem(CHeader._TEMPERATURE, "TEMPERATURE"));
            combo.Items.Add(new ComboboxItem(CHeader._WQ_WC, "WQWC"));
            combo.Items.Add(new ComboboxItem(CHeader._SEDERO, "SEDERO"));
            // Constituent entries are added only when the model has the matching process on, so
            // their positions differ from model to model.
            if (m_model.IsSalinityOn) combo.Items.Add(new ComboboxItem(CHeader._SAL, "SAL"));
            if (m_model.IsTemperatureOn) combo.Items.Add(new ComboboxItem(CHeader._TEM, "TEM"));
            if (m_model.IsDyeOn) combo.Items.Add(new ComboboxItem(CHeader._DYE, "DYE"));
            if (m_model.IsCohesiveOn) combo.Items.Add(new ComboboxItem(Constants.Cohesive, "TEXO$"));
            if (m_model.IsNoncohesiveOn) combo.Items.Add(new ComboboxItem(Constants.Noncohesive, "TBED1$"));
            if (m_model.IsToxicsOn) combo.Items.Add(new ComboboxItem(CHeader._TOX, "TOX"));
            if (m_model.IsSedimentOn) combo.Items.Add(new ComboboxItem(CHeader._SED, "SED"));
            if (m_model.IsWaterQualityOn)
            {
                string s;

                // The flag passed is the negation of IsWQ102; descriptions from the returned array
                // label the water-quality classes below.
                EEParameter[] wq = WaterQuality.GetParametersWQ(!m_model.WQModule.IsWQ102);

                // The loop reads the first 19 classes, so WQModule.Classes needs at least 19
                // entries and wq at least 28.
                int nwq = 19;
                // The loop advances index once per class, whether or not the class is listed, and
                // index is restored afterwards, so the settings lookup and the _OnVariableSelect
                // call below use the caller's value.
                for (int k = 0; k < nwq; k++)
                {
                    // Only classes with ISTRWQ equal to 1 are listed. Class k takes its
                    // description from wq[k + 9], so class 0 uses wq[9] and class 18 uses wq[27].
                    // The text shown and stored is that description prefixed with EE_.
                    if (m_model.WQModule.Classes[k].ISTRWQ == 1)
                    {
                        s = string.Format("EE_{0}", wq[k + 9].Desc);
                        combo.Items.Add(new ComboboxItem(s, s));
                    }
                    index++;
                }
                index -= nwq;
                PhytoplanktonModule phyto = m_model.PhytoModule;
                ZooplanktonModule zoop = m_model.ZoopModule;

                if (phyto != null)
                {
                    // Copies the algae class count from the phytoplankton module into the model as
                    // a side effect, each time any slot is rebuilt.
                    m_model.NALGAE = phyto.NALGAE;
                    for (int k = 0; k < phyto.Classes.Count; k++)
                    {
                        s = phyto.Classes[k].Name;
                        combo.Items.Add(new ComboboxItem(s, s));
                    }
                }

                if ((m_model != null) && (m_model.ZoopModule != null))
                {
                    // Loops NZOOP times rather than over Classes.Count, so Classes must hold at
                    // least NZOOP entries.
                    for (int k = 0; k < zoop.NZOOP; k++)
                    {
                        s = m_model.ZoopModule.Classes[k].Name;
                        combo.Items.Add(new ComboboxItem(s, s));
                    }
                }
            }

            // The placeholder is selected first so the slot reads as empty when there is no stored
            // entry for index.
            combo.SelectedIndex = 0;
            if (isDevelopment)
            {
                if ((Model.HabitatModule.HabHSC != null) && (index < Model.HabitatModule.HabHSC.Length))
                {
                    // FindString picks the first item whose text starts with the stored Desc,
                    // ignoring case. With no match it returns -1, which leaves the combo with no
                    // selection at all.
                    combo.SelectedIndex = combo.FindString(Model.HabitatModule.HabHSC[index].Desc);
                }
                // Position 1 is DEPTH in habitat-suitability mode and VELOCITY otherwise.
                // Selecting it enables the time-valued start and index-file boxes, and nothing in
                // this method disables them again.
                if (combo.SelectedIndex == 1)
                {
                    m_txtTimeValuedStart.Enabled = txtHabIndexFile.Enabled = true;
                }
            }
            else
            {
                if ((Model.HabitatModule.HabitatCriteria != null) && (index < Model.HabitatModule.HabitatCriteria.Length))
                {
                    combo.SelectedIndex = combo.FindString(Model.HabitatModule.HabitatCriteria[index].Desc);
                }
            }

            // Rows are numbered from 1, so index 0 updates row 1; an index of 5 or more falls to
            // the default case and changes nothing.
            _OnVariableSelect(index + 1);
        }

        /// <summary>
        /// Shows a row's detail controls when its combo holds a variable and hides them when it is
        /// on the placeholder. i is the one-based row, and values outside 1 to 5 are ignored.
        /// m_sims decides whether the cmbParameterN row or the cmbCriteriaN row is updated. Only
        /// visibility changes here; the callers set Enabled.
        /// </summary>
        private void _OnVariableSelect(int i)
        {
            switch (i)
            {
                case 1:
                    if (m_sims == MainMenuItems.HabitatSuitabilityAnalysis)
                    {
                        txtParameter1HSC.Visible = cmbParameter1.SelectedIndex != 0;
                        txtParameter1HSCDegs.Visible = cmbParameter1.SelectedIndex != 0;
                        chkParameter1.Visible = cmbParameter1.SelectedIndex != 0;
                    }
                    else
                    {
                        txtCriteria1.Visible = cmbCriteria1.SelectedIndex != 0;
                        txtCrit1Durations.Visible = cmbCriteria1.SelectedIndex != 0;
                        cmdCriteria1Edit.Visible = cmbCriteria1.SelectedIndex != 0;
                        chkCriteria1.Visible = cmbCriteria1.SelectedIndex != 0;
                    }
                    break;
                case 2:
                    if (m_sims == MainMenuItems.HabitatSuitabilityAnalysis)
                    {
                        txtParameter2HSC.Visible = cmbParameter2.SelectedIndex != 0;
                        txtParameter2HSCDegs.Visible = cmbParameter2.SelectedIndex != 0;
                        chkParameter2.Visible = cmbParameter2.SelectedIndex != 0;
                    }
                    else
                    {
                        txtCriteria2.Visible = cmbCriteria2.SelectedIndex != 0;
                        txtCrit2Durations.Visible = cmbCriteria2.SelectedIndex != 0;
                        cmdCriteria2Edit.Visible = cmbCriteria2.SelectedIndex != 0;
                        chkCrit2Values.Visible = cmbCriteria2.SelectedIndex != 0;
                    }
                    break;
                case 3:
                    if (m_sims == MainMenuItems.HabitatSuitabilityAnalysis)
                    {
                        txtparameter3HSC.Visible = cmbParameter3.SelectedIndex != 0;
                        txtrParameter3HSCDegs.Visible = cmbParameter3.SelectedIndex != 0;
                        chkParameter3.Visible = cmbParameter3.SelectedIndex != 0;
                    }
                    else
                    {
                        txtCriteria3.Visible = cmbCriteria3.SelectedIndex != 0;
                        txtCrit3Durations.Visible = cmbCriteria3.SelectedIndex != 0;
                        cmdCriteria3Edit.Visible = cmbCriteria3.SelectedIndex != 0;
                        chkCrit3Values.Visible = cmbCriteria3.SelectedIndex != 0;
                    }
                    break;
                case 4:
                    if (m_sims == MainMenuItems.HabitatSuitabilityAnalysis)
                    {
                        txtParameter4HSC.Visible = cmbParameter4.SelectedIndex != 0;
                        txtParameter4HSCDegs.Visible = cmbParameter4.SelectedIndex != 0;
                        chkParameter4.Visible = cmbParameter4.SelectedIndex != 0;
                    }
                    else
                    {
                        txtCriteria4.Visible = cmbCriteria4.SelectedIndex != 0;
                        txtCrit4Durations.Visible = cmbCriteria4.SelectedIndex != 0;
                        cmdCriteria4Edit.Visible = cmbCriteria4.SelectedIndex != 0;
                        chkCrit4Values.Visible = cmbCriteria4.SelectedIndex != 0;
                    }
                    break;
                case 5:
                    if (m_sims == MainMenuItems.HabitatSuitabilityAnalysis)
                    {
                        txtParameter5HSC.Visible = cmbParameter5.SelectedIndex != 0;
                        txtParameter5HSCDegs.Visible = cmbParameter5.SelectedIndex != 0;
                        chkParameter5.Visible = cmbParameter5.SelectedIndex != 0;
                    }
                    else
                    {
                        txtCriteria5.Visible = cmbCriteria5.SelectedIndex != 0;
                        txtCrit5Durations.Visible = cmbCriteria5.SelectedIndex != 0;
                        cmdCriteria5Edit.Visible = cmbCriteria5.SelectedIndex != 0;
                        chkCrit5Values.Visible = cmbCriteria5.SelectedIndex != 0;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handler for criteria slot 1. The Focused check limits the reaction to user picks,
        /// because _SetUI also sets SelectedIndex while filling the box. Slot 2 is enabled only
        /// while slot 1 holds a variable, which chains the slots. The edit button follows
        /// _IsVariableFromModel.
        /// </summary>
        private void cboVariable1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCriteria1.Focused)
            {
                _OnVariableSelect(1);
                cmbCriteria2.Enabled = cmbCriteria1.SelectedIndex != 0;
                cmdCriteria1Edit.Enabled = _IsVariableFromModel(cmbCriteria1);
            }
        }

        /// <summary>
        /// Slot 2 counterpart: shows row 2 and enables slot 3 only while slot 2 is off the
        /// placeholder.
        /// </summary>
        private void cboVariable2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCriteria2.Focused)
            {
                _OnVariableSelect(2);
                cmbCriteria3.Enabled = cmbCriteria2.SelectedIndex != 0;
                cmdCriteria2Edit.Enabled = _IsVariableFromModel(cmbCriteria2);
            }
        }

        private void cboVariable3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCriteria3.Focused)
            {
                _OnVariableSelect(3);
                cmbCriteria4.Enabled = cmbCriteria3.SelectedIndex != 0;
                cmdCriteria3Edit.Enabled = _IsVariableFromModel(cmbCriteria3);
            }
        }

        private void cboVariable4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCriteria4.Focused)
            {
                _OnVariableSelect(4);
                cmbCriteria5.Enabled = cmbCriteria4.SelectedIndex != 0;
                cmdCriteria4Edit.Enabled = _IsVariableFromModel(cmbCriteria4);
            }
        }

        /// <summary>
        /// Last slot in the chain, so there is no following combo to enable.
        /// </summary>
        private void cboVariable5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCriteria5.Focused)
            {
                _OnVariableSelect(5);
                cmdCriteria5Edit.Enabled = _IsVariableFromModel(cmbCriteria5);
            }
        }

        /// <summary>
        /// Switching tabs changes the mode: the time-series tab sets CriticalLimitsTimeSeries and
        /// any other tab sets HabitatSuitabilityAnalysis. InitData is then run again with the
        /// current model so the controls follow the new mode. The Focused guard skips selection
        /// changes not made through the tab control.
        /// </summary>
        private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tcMain.Focused)
            {
                if (tcMain.SelectedTab == tabTVS) m_sims = MainMenuItems.CriticalLimitsTimeSeries;
                else m_sims = MainMenuItems.HabitatSuitabilityAnalysis;

                InitData(m_model);
            }
        }

        /// <summary>
        /// Handler for suitability slot 1. Besides showing the row and enabling slot 2, it reruns
        /// _CalcTotalFrequencies after each user pick. The range box is enabled only for positions
        /// 6 and up.
        /// </summary>
        private void cboCrit1Var_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbParameter1.Focused)
            {
                _OnVariableSelect(1);
                _CalcTotalFrequencies();
                cmbParameter2.Enabled = cmbParameter1.SelectedIndex != 0;
                txtParameter1HSCDegs.Enabled = _IsVariableFromModelForCriteria(cmbParameter1);
            }
        }

        /// <summary>
        /// Slot 2 counterpart: enables slot 3 and gates the slot-2 range box the same way.
        /// </summary>
        private void cboCrit2Var_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbParameter2.Focused)
            {
                _OnVariableSelect(2);
                _CalcTotalFrequencies();
                cmbParameter3.Enabled = cmbParameter2.SelectedIndex != 0;
                txtParameter2HSCDegs.Enabled = _IsVariableFromModelForCriteria(cmbParameter2);
            }
        }

        private void cboCrit3Var_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbParameter3.Focused)
            {
                _OnVariableSelect(3);
                _CalcTotalFrequencies();
                cmbParameter4.Enabled = cmbParameter3.SelectedIndex != 0;
                txtrParameter3HSCDegs.Enabled = _IsVariableFromModelForCriteria(cmbParameter3);
            }
        }

        private void cboCrit4Var_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbParameter4.Focused)
            {
                _OnVariableSelect(4);
                _CalcTotalFrequencies();
                cmbParameter5.Enabled = cmbParameter4.SelectedIndex != 0;
                txtParameter4HSCDegs.Enabled = _IsVariableFromModelForCriteria(cmbParameter4);
            }
        }

        /// <summary>
        /// Last suitability slot, so no next combo is enabled, but frequencies are still
        /// recalculated.
        /// </summary>
        private void cboCrit5Var_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbParameter5.Focused)
            {
                _OnVariableSelect(5);
                _CalcTotalFrequencies();
                txtParameter5HSCDegs.Enabled = _IsVariableFromModelForCriteria(cmbParameter5);
            }
        }

        /// <summary>
        /// Pressing Enter in curve box 1 opens the XY editor on the box's current text, titled with
        /// the chosen variable. The text is replaced only when the dialog returns OK, so Cancel
        /// keeps the old curve. The dialog is disposed explicitly because a form shown with
        /// ShowDialog is not disposed on close.
        /// </summary>
        private void OnParameter1Change(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                frmXYEdit dlg = new frmXYEdit(m_model, txtParameter1HSC.Text);
                dlg.Text = string.Format("Edit Suitability Curve for {0}", cmbParameter1.Text);
                Utilities.SetControlCenter(this, dlg);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtParameter1HSC.Text = dlg.Result;
                }
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Same Enter-key curve editing as slot 1, applied to curve box 2.
        /// </summary>
        private void OnParameter2Change(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                frmXYEdit dlg = new frmXYEdit(m_model, txtParameter2HSC.Text);
                dlg.Text = string.Format("Edit Suitability Curve for {0}", cmbParameter2.Text);
                Utilities.SetControlCenter(this, dlg);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtParameter2HSC.Text = dlg.Result;
                }
                dlg.Dispose();
            }
        }

        private void OnParameter3Change(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                frmXYEdit dlg = new frmXYEdit(m_model, txtparameter3HSC.Text);
                dlg.Text = string.Format("Edit Suitability Curve for {0}", cmbParameter3.Text);
                Utilities.SetControlCenter(this, dlg);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtparameter3HSC.Text = dlg.Result;
                }
                dlg.Dispose();
            }
        }

        private void OnParameter4Change(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                frmXYEdit dlg = new frmXYEdit(m_model, txtParameter4HSC.Text);
                dlg.Text = string.Format("Edit Suitability Curve for {0}", cmbParameter4.Text);
                Utilities.SetControlCenter(this, dlg);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtParameter4HSC.Text = dlg.Result;
                }
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Same Enter-key curve editing, applied to the fifth curve box.
        /// </summary>
        private void OnParameter5Change(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                frmXYEdit dlg = new frmXYEdit(m_model, txtParameter5HSC.Text);
                dlg.Text = string.Format("Edit Suitability Curve for {0}", cmbParameter5.Text);
                Utilities.SetControlCenter(this, dlg);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtParameter5HSC.Text = dlg.Result;
                }
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Formats a layer choice for a range box. Codes -2 and -1 both give the span as kmin:kmax,
        /// so -1 with layers 1 and 5 gives 1:5. Any other value shows the single layer number, so 3
        /// gives 3 and kmin and kmax are ignored.
        /// </summary>
        private string _GetRangeText(int ilayer, int kmin, int kmax)
        {
            switch (ilayer)
            {
                case -2:
                    return string.Format(@"{0}:{1}", kmin, kmax);
                case -1:
                    return string.Format(@"{0}:{1}", kmin, kmax);
                default:
                    return ilayer.ToString();
            }
        }

        private void cmdReadHSC_Click(object sender, EventArgs e)
        {
            // The settings folder is created first so the dialog opens in an existing directory;
            // CreateDirectory does nothing if the folder already exists.
            string dir = Path.Combine(FolderSettings.ModelFolder, EEConstant.EEFolderHSI);
            Directory.CreateDirectory(dir);
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = Constants.SelectHabitatSettingsFile;
                dlg.Filter = Constants.FilterDat;
                dlg.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, EEConstant.EEFolderHSI);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The group is shown before the file is read and stays visible if reading
                    // fails; only Cancel hides it.
                    groupBox14.Visible = true;
                    // On a failed read the warning is shown and the method returns before
                    // HSCSettings or any control changes.
                    if (modHabitat.ReadHabitatSFile(dlg.FileName) == false)
                    {
                        MessageBox.Show(Constants.CriteriaDoNotMatch, EE_Config.ApplicationName(),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The path is stored before PopulateUIwithHSC runs so that tbHSCSettings shows
                    // the file just loaded.
                    modHabitat.HSCSettings = dlg.FileName;
                    PopulateUIwithHSC();
                }
                else
                {
                    groupBox14.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog, the read or the repopulation is reported here
                // instead of propagating.
                MessageBox.Show(ex.Message, Constants.LabelFileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the loaded habitat settings into the controls. Slot n+1 gets its combo rebuilt
        /// and enabled once n entries exist, but its curve, range and checkbox fields are filled
        /// only when entry n+1 exists. With two entries, slots 1 and 2 are filled, slot 3 gets an
        /// enabled combo on the placeholder, and slots 4 and 5 are left as they were. With zero
        /// entries no slot is touched, but the shared fields at the end are still set.
        /// </summary>
        private void PopulateUIwithHSC()
        {
            if (modHabitat.HabHSC == null) return;

            if (modHabitat.HabHSC.Length != 0)
            {
                // _SetUI runs with its default isDevelopment of true, so the selection comes from
                // Model.HabitatModule.HabHSC rather than from modHabitat directly.
                _SetUI(cmbParameter1, 0);
                cmbParameter1.Enabled = true;
                HSCType habHsc = modHabitat.HabHSC[0];
                txtParameter1HSC.Text = modHabitat.Curve(habHsc.HSC);
                txtParameter1HSCDegs.Text = _GetRangeText(habHsc.Layer, habHsc.KMin, habHsc.KMax);
                chkParameter1.Checked = habHsc.ShowValues;
                // Enabled is computed after _SetUI has set the combo's selection, since the check
                // reads that selection.
                txtParameter1HSCDegs.Enabled = _IsVariableFromModelForCriteria(cmbParameter1);
            }

            if (modHabitat.HabHSC.Length >= 1)
            {
                _SetUI(cmbParameter2, 1);
                cmbParameter2.Enabled = true;
                if (modHabitat.HabHSC.Length > 1)
                {
                    var habHsc = modHabitat.HabHSC[1];
                    txtParameter2HSC.Text = modHabitat.Curve(habHsc.HSC);
                    txtParameter2HSCDegs.Text = _GetRangeText(habHsc.Layer, habHsc.KMin, habHsc.KMax);
                    chkParameter2.Checked = habHsc.ShowValues;
                    txtParameter2HSCDegs.Enabled = _IsVariableFromModelForCriteria(cmbParameter2);
                }
            }

            if (modHabitat.HabHSC.Length >= 2)
            {
                _SetUI(cmbParameter3, 2);
                cmbParameter3.Enabled = true;
                if (modHabitat.HabHSC.Length > 2)
                {
                    var habHsc = modHabitat.HabHSC[2];
                    txtparameter3HSC.Text = modHabitat.Curve(habHsc.HSC);
                    txtrParameter3HSCDegs.Text = _GetRangeText(habHsc.Layer, habHsc.KMin, habHsc.KMax);
                    chkParameter3.Checked = habHsc.ShowValues;
                    txtrParameter3HSCDegs.Enabled = _IsVariableFromModelForCriteria(cmbParameter3);
                }
            }

            if (modHabitat.HabHSC.Length >= 3)
            {
                _SetUI(cmbParameter4, 3);
                cmbParameter4.Enabled = true;
                if (modHabitat.HabHSC.Length > 3)
                {
                    var habHsc = modHabitat.HabHSC[3];
                    txtParameter4HSC.Text = modHabitat.Curve(habHsc.HSC);
                    txtParameter4HSCDegs.Text = _GetRangeText(habHsc.Layer, habHsc.KMin, habHsc.KMax);
                    chkParameter4.Checked = habHsc.ShowValues;
                    txtParameter4HSCDegs.Enabled = _IsVariableFromModelForCriteria(cmbParameter4);
                }
            }

            if (modHabitat.HabHSC.Length >= 4)
            {
                _SetUI(cmbParameter5, 4);
                cmbParameter5.Enabled = true;
                if (modHabitat.HabHSC.Length > 4)
                {
                    var habHsc = modHabitat.HabHSC[4];
                    txtParameter5HSC.Text = modHabitat.Curve(habHsc.HSC);
                    txtParameter5HSCDegs.Text = _GetRangeText(habHsc.Layer, habHsc.KMin, habHsc.KMax);
                    chkParameter5.Checked = habHsc.ShowValues;
                    txtParameter5HSCDegs.Enabled = _IsVariableFromModelForCriteria(cmbParameter5);
                }
            }

            // Fields shared by all slots; they are set whatever the number of entries.
            txtTVS.Text = modHabitat.Curve(modHabitat.TVSQ);
            txtHabStart.Text = modHabitat.HabStart.ToString();
            txtHabEnd.Text = modHabitat.HabEnd.ToString();
            txtHabTitle.Text = modHabitat.HabitatRun;
            txtHabSubdomain.Text = modHabitat.HabitatSubDomainFile;
            // The index file name is passed through EE_Calibration.GetFullPath with the model's
            // WorkPath before display.
            txtHabIndexFile.Text = EE_Calibration.GetFullPath(m_model.WorkPath, modHabitat.HSCIndexFile);
            // The averaging option's numeric value is used as the list position, so cboHabAvg's
            // items must stay in the same order as that enum.
            cboHabAvg.SelectedIndex = (int)modHabitat.HabRAvg;
            tbHSCSettings.Text = modHabitat.HSCSettings;
        }

        /// <summary>
        /// True for positions 5 and up. In the time-series list _SetUI builds, positions 0 to 4 are
        /// the placeholder, VELOCITY, SALINITY, TEMPERATURE and WQWC. Adding or removing a fixed
        /// entry in _SetUI shifts what this returns.
        /// </summary>
        private bool _IsVariableFromModel(ComboBox box)
        {
            return (box.SelectedIndex != 0 && box.SelectedIndex != 1 && box.SelectedIndex != 2 &&
                    box.SelectedIndex != 3 && box.SelectedIndex != 4);
        }

        /// <summary>
        /// True for positions 6 and up. In the habitat-suitability list, positions 0 to 5 are the
        /// placeholder, DEPTH, VELOCITY, SALINITY, TEMPERATURE and WQWC. It gates the range boxes
        /// in the suitability rows.
        /// </summary>
        private bool _IsVariableFromModelForCriteria(ComboBox box)
        {
            return (box.SelectedIndex != 0 && box.SelectedIndex != 1 && box.SelectedIndex != 2 &&
                    box.SelectedIndex != 3 && box.SelectedIndex != 4 && box.SelectedIndex != 5);
        }
    }
}
