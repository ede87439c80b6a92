/*
 * Drives the water-quality form's load, import and validation behaviour, mostly from event
 * handlers that read and replace the shared `wq`, `m_model`, `phyto`, `zooph`, `sd` and `RPEM`
 * fields. Sub-dialogs for diagenesis, RPEM, zones, coliform constants, algae, zooplankton and
 * shellfish get the current objects, and on OK their results are copied back into those fields.
 * Point-source load mode is switched between one column per series and one weighted column per
 * grid layer, and that choice also decides how imported loads are read. When algal or zooplankton
 * class counts change, `NWQV` is recomputed as 19 plus the algae and zooplankton counts before the
 * per-variable arrays are resized and the grid is rebound. Text inputs are checked with
 * `errorProvider1`, and `EnableInputs` settles which controls are usable after a load-mode change.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using static EVRALIX.CommonLib;
using static EVRALIX.DataGrid;
using static EVRALIX.EE.EE_Config;
using static EVRALIX.FolderSettings;
using static EVRALIX.Utilities;

namespace EVRALIX.EE
{
    public partial class frmWQ : Form
    {
        /// <summary>
        /// Shows the benthic flux option for `IWQBEN` values 0, 1 or 2; any other value leaves the
        /// text box as it was. The sediment zone count and the RPEM checkbox are set in every case,
        /// the checkbox being ticked when `ISRPEM` is positive.
        /// </summary>
        private void UpdateBenthicInfo()
        {
            if (wq.IWQBEN == 0)
            {
                txtBenthicFluxOption.Text = HiddenStrings.EEStrings.Get(~1418312919 ^ -1418593854);
            }
            else if (wq.IWQBEN == 1)
            {
                txtBenthicFluxOption.Text = HiddenStrings.EEStrings.Get(-1445686252 ^ -1445777608);
            }
            else if (wq.IWQBEN == 2)
            {
                txtBenthicFluxOption.Text = HiddenStrings.EEStrings.Get(-402020454 ^ -401728320);
            }
            txtSedimentZones.Text = wq.NSMZ.ToString();
            chkRPEM.Checked = wq.ISRPEM > 0;
        }

        private void btnDiagenesis_Click(object sender, EventArgs e)
        {
            // The diagenesis module is built once from `wq.SD` and then reused, so edits made in
            // an earlier session are still held in `sd` on later clicks.
            if (sd == null)
            {
                sd = new SedimentDiagenesisModule(wq);
                sd.GetDataFrom(wq.SD);
            }
            frmWQDiagenesisInput frmWQDiagenesisInput2 = new(m_model, sd, wq, ref phyto);
            EVRALIX.Utilities.SetControlCenter(this, frmWQDiagenesisInput2);
            if (frmWQDiagenesisInput2.ShowDialog(this) == DialogResult.OK)
            {
                sd = frmWQDiagenesisInput2.SD;
                // The edited module is copied into the dialog's `WQ.SD` before `wq` is swapped for
                // that object, so the `wq` the form keeps carries the new sediment data.
                frmWQDiagenesisInput2.WQ.SD.GetDataFrom(sd);
                wq = frmWQDiagenesisInput2.WQ;
            }
            // Runs whether the dialog returned OK or not; it uses the same option mapping as
            // `UpdateBenthicInfo` but does not touch the RPEM checkbox.
            int iWQBEN = wq.IWQBEN;
            switch (iWQBEN)
            {
                case 0:
                    txtBenthicFluxOption.Text = HiddenStrings.EEStrings.Get(140242155 ^ 140269057);
                    break;
                case 1:
                    txtBenthicFluxOption.Text = HiddenStrings.EEStrings.Get(unchecked(669550058 - -2125352678) ^ -1500418052);
                    break;
                case 2:
                    txtBenthicFluxOption.Text = HiddenStrings.EEStrings.Get(-465711655 ^ -465930621);
                    break;
            }
            txtSedimentZones.Text = wq.NSMZ.ToString();
        }

        private void btnRPEM_Click(object sender, EventArgs e)
        {
            // Like `sd`, the RPEM module is created from `wq.RPEM` only on the first click and
            // then kept in the `RPEM` field between sessions.
            if (RPEM == null)
            {
                RPEM = new RPEMModule(wq);
                RPEM.GetDataFrom(wq.RPEM);
            }
            frmWQRPEM frmWQRPEM2 = new(m_model, RPEM, OnRefreshEH);
            EVRALIX.Utilities.SetControlCenter(this, frmWQRPEM2);
            if (frmWQRPEM2.ShowDialog(this) == DialogResult.OK)
            {
                RPEM = frmWQRPEM2.RPEM;
            }
        }

        private void btnWQZones_Click(object sender, EventArgs e)
        {
            // The zone dialog gets the grid and `wq` directly and its dialog result is ignored, so
            // any changes it makes go straight into those objects.
            frmWQZone frmWQZone2 = new(m_model.Grid, wq, WQZoneType.WQZone);
            EVRALIX.Utilities.SetControlCenter(this, frmWQZone2);
            frmWQZone2.ShowDialog(this);
        }

        private void btnColiform_Click(object sender, EventArgs e)
        {
            // The shared static `GenOpts` is the channel to `frmOptionView`: caption, prompts and
            // defaults are filled in here, the dialog edits `Def`, and the values are read back
            // after OK.
            EVRALIX.EE_General.GenOpts.Caption = HiddenStrings.EEStrings.Get(~129881141 ^ -129658776);
            EVRALIX.EE_General.GenOpts.nOpts = 2;
            // The three arrays are sized from `nOpts`, so they must be allocated after `nOpts` is
            // set to 2; `DefToolTips` gets no entries filled.
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Prompt[0] = HiddenStrings.EEStrings.Get(unchecked(-1023815412 + -50340260) ^ -1073867600);
            EVRALIX.EE_General.GenOpts.Prompt[1] = HiddenStrings.EEStrings.Get(91990982 ^ 92018676);
            EVRALIX.EE_General.GenOpts.Def[0] = wq.KFCB.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = wq.TFCB.ToString();
            frmOptionView frmOptionView2 = new(null);
            if (frmOptionView2.ShowDialog(this) == DialogResult.OK)
            {
                // `float.TryParse` writes 0 into its out argument on failure, so text that does
                // not parse sets `KFCB` or `TFCB` to 0.
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out wq.KFCB);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out wq.TFCB);
            }
        }

        /// <summary>
        /// After a Yes, sets load option 2 and turns every non-null series in `CWQSR` into a
        /// layer-weighted series: one column per grid layer (`KC`), each weight 1.0. With `KC` = 5,
        /// a series gets 5 columns and weights 1,1,1,1,1. The loop needs each series' `Weights` to
        /// hold at least `KC` entries.
        /// </summary>
        private void SetLayerSpecificLoads()
        {
            if (MessageBox.Show(HiddenStrings.EEStrings.Get(2001387665 ^ 2001566749), ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                m_model.WQModule.IWQPSL = 2;
                int num = 0;
                while (num < wq.CWQSR.Count)
                {
                    EVRALIX.EFDC.WaterQualityDataSeries waterQualityDataSeries = wq.CWQSR[num];
                    if (waterQualityDataSeries != null)
                    {
                        waterQualityDataSeries.ColCnt = m_model.Grid.KC;
                        waterQualityDataSeries.IsWeighting = true;
                        for (int i = 0; i < waterQualityDataSeries.ColCnt; i++)
                        {
                            waterQualityDataSeries.Weights[i] = 1.0;
                        }
                    }
                    num++;
                }
                // The count shown is `CWQSR.Count`, which includes any null entries that the loop
                // skipped.
                _ = MessageBox.Show(string.Format(HiddenStrings.EEStrings.Get(~204069436 ^ -204367637), wq.CWQSR.Count), ApplicationName());
            }
        }

        /// <summary>
        /// After a Yes, sets load option 1 and cuts every non-null series to a single column;
        /// weights and the weighting flag are left as they are.
        /// </summary>
        private void SetTotalLoads()
        {
            if (MessageBox.Show(HiddenStrings.EEStrings.Get(1947294410 ^ -1481966143 ^ -742647149), ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                m_model.WQModule.IWQPSL = 1;
                int num = 0;
                while (num < wq.CWQSR.Count)
                {
                    EVRALIX.EFDC.WaterQualityDataSeries waterQualityDataSeries = wq.CWQSR[num];
                    if (waterQualityDataSeries != null)
                    {
                        waterQualityDataSeries.ColCnt = 1;
                    }
                    num++;
                }
                _ = MessageBox.Show(string.Format(HiddenStrings.EEStrings.Get(~1424388848 ^ -1424084189), wq.CWQSR.Count), ApplicationName());
            }
        }

        /// <summary>
        /// The layer-weight controls are enabled only for index 2. Indices 0 and 1 call
        /// `SetTotalLoads` and 2 calls `SetLayerSpecificLoads`; any other index, including -1 for
        /// no selection, changes nothing else.
        /// </summary>
        private void ApplyLoadOption()
        {
            lblLayerWeights.Enabled = cbxParameterToSet.SelectedIndex == 2;
            btnLayerWeights.Enabled = cbxParameterToSet.SelectedIndex == 2;
            switch (cbxParameterToSet.SelectedIndex)
            {
                default:
                    return;
                case 0:
                    SetTotalLoads();
                    return;
                case 2:
                    break;
                case 1:
                    SetTotalLoads();
                    return;
            }
            SetLayerSpecificLoads();
        }

        private void cboLoadOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The focus check lets only a user's choice raise the conversion prompts, not an index
            // set from code while the form fills its controls.
            if (cbxParameterToSet.Focused)
            {
                ApplyLoadOption();
            }
            // Stored whatever the user answered to the prompt; this is set before `EnableInputs`,
            // which reads `IWQPSL` to decide whether the layer-weight controls stay enabled.
            wq.IWQPSL = cbxParameterToSet.SelectedIndex;
            if (m_model.IsZooplanktonOn)
            {
                m_model.ZoopModule.source_load_option = cbxParameterToSet.SelectedIndex;
            }
            EnableInputs(enabled: true);
        }

        /// <summary>
        /// Reads point-source load series from a chosen file into `wq.CWQSR`. With `clearExisting`
        /// the list is replaced by an empty one before reading, otherwise the existing list goes to
        /// the reader as it is. Any exception from the dialog or the reader is shown in a message
        /// box; by then a cleared list has already been replaced.
        /// </summary>
        private void ImportPointSourceLoads(bool clearExisting)
        {
            try
            {
                OpenFileDialog openFileDialog = new();
                string text = "";
                openFileDialog.Filter = HiddenStrings.EEStrings.Get(279283912 ^ 278968956);
                openFileDialog.FilterIndex = 1;
                openFileDialog.Multiselect = true;
                openFileDialog.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    text = openFileDialog.FileName;
                    if (clearExisting)
                    {
                        wq.CWQSR = new List<EVRALIX.EFDC.WaterQualityDataSeries>();
                    }
                    // The column count follows the load mode: 1 in total-load mode (`IWQPSL` ==
                    // 1), otherwise one column per layer, for example 8 when `KC` is 8.
                    int num = (wq.IWQPSL == 1) ? 1 : m_model.Grid.KC;
                    int num2 = EVRALIX.EFDC.WaterQualityData.Read_WQ_PSL(wq.CWQSR, wq, EVRALIX.EFDC.DataSeriesType.WaterQuality, num, wq.NWQV, Path.Combine(text.Substring(0, text.LastIndexOf('\\')), Path.GetFileName(openFileDialog.FileName)), null);
                    // The number shown is the value returned by `Read_WQ_PSL`; the text box then
                    // shows the list size, which can differ when series were appended to an
                    // existing list.
                    _ = MessageBox.Show(string.Format(HiddenStrings.EEStrings.Get(-979539361 << 4 ^ 1506875608), num2), ApplicationName());
                    txtNSpecialCondition.Text = wq.CWQSR.Count.ToString();
                    // The working folder moves to the file's folder only after a read without
                    // exception, so the next dialog opens there.
                    EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog.FileName));
                }
            }
            catch (Exception ex)
            {
                _ = MessageBox.Show(ex.Message, HiddenStrings.EEStrings.Get(993408909 ^ 993406877), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnImportLoads_Click(object sender, EventArgs e)
        {
            // Passes `false`, so imported series go into the current list without clearing it.
            ImportPointSourceLoads(clearExisting: false);
        }

        private void chkAdvancedOptions_CheckedChanged(object sender, EventArgs e)
        {
            btnAdvancedOptions.Enabled = chkAdvancedOptions.Checked;
        }

        /// <summary>
        /// After confirmation, loads water-quality initial and control data from a file, then
        /// resets a set of `wq` and model counters. The file extension, lowercased, is compared
        /// with one stored extension to choose `ReadFromFileJSON` (full path) or `ReadFromFile`
        /// (folder and name passed apart).
        /// </summary>
        private void btnImportWQ3DWC_Click(object sender, EventArgs e)
        {
            bool benthicData = true;
            if (MessageBox.Show(HiddenStrings.EEStrings.Get(778933192 ^ 778710338), ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    OpenFileDialog openFileDialog = new();
                    openFileDialog.Title = HiddenStrings.EEStrings.Get(~-1814783058 ^ 1814879051);
                    openFileDialog.Filter = HiddenStrings.EEStrings.Get(unchecked(-(1700524139)) ^ -1700548379);
                    openFileDialog.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
                    if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        if (System.IO.Path.GetExtension(openFileDialog.FileName).ToLower() == HiddenStrings.EEStrings.Get(-748495839 ^ -748453599))
                        {
                            EVRALIX.EFDC.InputWQ3DWC.ReadFromFileJSON(m_model, openFileDialog.FileName, null, false);
                        }
                        else
                        {
                            EVRALIX.EFDC.InputWQ3DWC.ReadFromFile(m_model, Path.GetDirectoryName(openFileDialog.FileName), Path.GetFileName(openFileDialog.FileName), null, true);
                        }
                        // These assignments run after the read, so they replace whatever the file
                        // set for these fields. Transport slot 8 is switched on, and the
                        // point-source, time-series, open-boundary and settling counts are zeroed.
                        // Zone counts and `NDMWQ` are set to 1.
                        m_model.ISTRAN[8] = 1;
                        wq.NWQPS = 0;
                        wq.NWQTS = 0;
                        wq.IWQTS = 0;
                        wq.NSMZ = 1;
                        wq.NWQZ = 1;
                        wq.IWQZONES = 1;
                        wq.IWQNC = 0;
                        wq.IWQRST = 0;
                        wq.NDMWQ = 1;
                        m_model.NQJPIJ = 0;
                        m_model.NCSER[8] = 0;
                        wq.NPSTMSR = 0;
                        wq.IWQAGR = 0;
                        wq.IWQSTL = 0;
                        // Needs `NWQCSR` to hold at least `NWQV` entries.
                        for (int i = 0; i < wq.NWQV; i++)
                        {
                            wq.NWQCSR[i] = 0;
                        }
                        if (m_model.NCSER.Length > 8)
                        {
                            m_model.NCSER[8] = 0;
                        }
                        if (benthicData)
                        {
                            int num = 0;
                            int num2 = 0;
                            // Algae and zooplankton counts default to 0 when `phyto` or `zooph` is
                            // null, so the resize still runs without them.
                            num = ((phyto != null) ? phyto.NALGAE : 0);
                            num2 = ((zooph != null) ? zooph.NZOOP : 0);
                            wq.ResizeNWQVArrays(wq.NWQV, num, num2, 0);
                        }
                        EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog.FileName));
                    }
                }
                catch (Exception ex)
                {
                    _ = MessageBox.Show(ex.Message, HiddenStrings.EEStrings.Get(-753834057 ^ 2076477289 ^ -1462372146), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void cboParameterMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mode 0 disables import, export and the action button and just rebinds the grid.
            // Modes 1 and 2 relabel the action button, set its tooltip and refresh the
            // initial-condition statistics.
            btnParameterImport.Enabled = cboParameterMode.SelectedIndex != 0;
            btnParameterExport.Enabled = cboParameterMode.SelectedIndex != 0;
            btnParameterAction.Enabled = cboParameterMode.SelectedIndex != 0;
            switch (cboParameterMode.SelectedIndex)
            {
                case 0:
                    BindGrid();
                    break;
                case 1:
                    btnParameterAction.Text = HiddenStrings.EEStrings.Get(unchecked(-495487485 - 1565321629 ^ -2060502038));
                    toolTip1.SetToolTip(btnParameterAction, HiddenStrings.EEStrings.Get(unchecked(669550058 - -2125352678 ^ -1500290208)));
                    RefreshICStats();
                    break;
                case 2:
                    btnParameterAction.Text = HiddenStrings.EEStrings.Get(368546410 >> 2 ^ 91771754);
                    toolTip1.SetToolTip(btnParameterAction, HiddenStrings.EEStrings.Get(1926056488 ^ 1925771824));
                    RefreshICStats();
                    break;
            }
        }

        /// <summary>
        /// Every listed control is first set to `enabled`, and then some are overridden. The
        /// advanced-options button is forced off while its checkbox is clear, and the RPEM checkbox
        /// stays enabled even when `enabled` is false. The layer-weight button and label are
        /// disabled unless `IWQPSL` is 2, and the RPEM settings button follows the checkbox.
        /// </summary>
        private void EnableInputs(bool enabled)
        {
            cboLevelOfDtl.Enabled = enabled;
            cboParameterMode.Enabled = enabled;
            cboConstantOption.Enabled = enabled;
            cbxParameterToSet.Enabled = enabled;
            button1.Enabled = enabled;
            button2.Enabled = enabled;
            button3.Enabled = enabled;
            button4.Enabled = enabled;
            button5.Enabled = enabled;
            button6.Enabled = enabled;
            btnApply.Enabled = enabled;
            button7.Enabled = enabled;
            button8.Enabled = enabled;
            button9.Enabled = enabled;
            button10.Enabled = enabled;
            button11.Enabled = enabled;
            button12.Enabled = enabled;
            button13.Enabled = enabled;
            btnLayerWeights.Enabled = enabled;
            lblLayerWeights.Enabled = enabled;
            btnRPEMSettings.Enabled = enabled;
            button14.Enabled = enabled;
            button15.Enabled = enabled;
            button16.Enabled = enabled;
            btnParameterImport.Enabled = enabled;
            btnParameterExport.Enabled = enabled;
            txtGeneralValue.Enabled = enabled;
            txtNWQZ.Enabled = enabled;
            if (!chkAdvancedOptions.Checked)
            {
                btnAdvancedOptions.Enabled = false;
            }
            chkRPEM.Enabled = true;
            if (wq.IWQPSL != 2)
            {
                btnLayerWeights.Enabled = false;
                lblLayerWeights.Enabled = false;
            }
            btnRPEMSettings.Enabled = chkRPEM.Checked;
        }

        private void ResizeWithdrawalReturnSeries()
        {
            // Each withdrawal/return series resizes its arrays against the current model, so calls
            // that change model dimensions have to come before this one.
            foreach (EVRALIX.EFDC.WithdrawlReturnDataSeries series in m_model.QWRSR)
            {
                series.ResizeArrays(m_model, false);
            }
        }

        private void cboConstantOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a user's change counts; when index 0 is chosen the constant value box is
            // enabled, and any other index disables it.
            if (cboConstantOption.Focused)
            {
                txtConstantValue.Enabled = cboConstantOption.SelectedIndex == 0;
            }
        }

        private void OnInputChanged(object sender, EventArgs e)
        {
        }

        private void OnChangesApplied(object sender, EventArgs e)
        {
            // Apply is disabled once changes are applied and turned back on by any value or
            // selection change in the handlers below.
            btnApply.Enabled = false;
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Blank boxes pass. A non-blank general value must parse as a double and a non-blank zone
        /// count as an int, and the parse uses the current culture. Both boxes are always checked,
        /// so both can show an error, with focus left on the last failing one. The parsed numbers
        /// are discarded.
        /// </summary>
        private bool ValidateGeneralTab()
        {
            bool result = true;
            double result2 = 0.0;
            int result3 = 0;
            if (txtGeneralValue.Text.Trim() != "" && !double.TryParse(txtGeneralValue.Text, out result2))
            {
                // Switches to tab 0 first, so the control that gets focus and the error icon are
                // on the visible page.
                tabControl1.SelectedIndex = 0;
                errorProvider1.SetError(txtGeneralValue, HiddenStrings.EEStrings.Get(2130271355 ^ 2130615327));
                txtGeneralValue.Focus();
                result = false;
            }
            else
            {
                // Clears an error left by an earlier failed check once the box is blank or valid.
                errorProvider1.SetError(txtGeneralValue, "");
            }
            if (txtNWQZ.Text.Trim() != "" && !int.TryParse(txtNWQZ.Text, out result3))
            {
                tabControl1.SelectedIndex = 0;
                errorProvider1.SetError(txtNWQZ, HiddenStrings.EEStrings.Get(unchecked(1024178455 - 1987982814 ^ -964017271)));
                txtNWQZ.Focus();
                result = false;
            }
            else
            {
                errorProvider1.SetError(txtNWQZ, "");
            }
            return result;
        }

        /// <summary>
        /// Same pattern as the general tab for the constant and reference values, both parsed as
        /// doubles, with the form switched to tab 2 on failure.
        /// </summary>
        private bool ValidateConstantsTab()
        {
            bool result = true;
            double result2 = 0.0;
            if (txtConstantValue.Text.Trim() != "" && !double.TryParse(txtConstantValue.Text, out result2))
            {
                tabControl1.SelectedIndex = 2;
                errorProvider1.SetError(txtConstantValue, HiddenStrings.EEStrings.Get(-2049530230 ^ -2049874320));
                txtConstantValue.Focus();
                result = false;
            }
            else
            {
                errorProvider1.SetError(txtConstantValue, "");
            }
            if (txtReferenceValue.Text.Trim() != "" && !double.TryParse(txtReferenceValue.Text, out result2))
            {
                tabControl1.SelectedIndex = 2;
                errorProvider1.SetError(txtReferenceValue, HiddenStrings.EEStrings.Get(1493908599 ^ 392485439 ^ 1315448672));
                txtReferenceValue.Focus();
                result = false;
            }
            else
            {
                errorProvider1.SetError(txtReferenceValue, "");
            }
            return result;
        }

        private bool ValidateInputs()
        {
            // `&&` stops at the first failure, so when the general tab fails the constants tab is
            // not checked and keeps error marks from its last run.
            return ValidateGeneralTab() && ValidateConstantsTab();
        }

        private void dgvParameters_KeyDown(object sender, KeyEventArgs e)
        {
            // The shared grid key handler gets both the sender and `dataGridViewWQVars`, so keys
            // are applied to that grid.
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, dataGridViewWQVars, null);
        }

        private void SetHelpTopic()
        {
            // The help topic goes into the form's `Tag` right before `ShowHelp(this)` is given the
            // form in both help handlers.
            base.Tag = HiddenStrings.EEStrings.Get(unchecked(-(450626056)) ^ -450610062);
        }

        private void ClearState()
        {
        }

        private void frmWQ_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SetHelpTopic();
            EVRALIX.CommonLib.ShowHelp(this);
        }

        private void frmWQ_HelpRequested(object sender, HelpEventArgs e)
        {
            SetHelpTopic();
            EVRALIX.CommonLib.ShowHelp(this);
            // Marking the event handled keeps the help request from being passed on to parent
            // controls.
            e.Handled = true;
        }

        private void dgvParameters_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Uses the form's `Font` to draw over each row after it is painted.
            EVRALIX.DataGrid.DataGridView_RowPostPaint((sender as DataGridView), e, Font);
        }

        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Logs a usage code for the tab opened: tab n gives 71001 + n, for example tab 3 gives
            // 71004. Tab 4 and any index above 5 log nothing.
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    TrackLogs.InsertCode(71001, "");
                    break;
                case 1:
                    TrackLogs.InsertCode(71002, "");
                    break;
                case 2:
                    TrackLogs.InsertCode(71003, "");
                    break;
                case 3:
                    TrackLogs.InsertCode(71004, "");
                    break;
                case 4:
                    break;
                case 5:
                    TrackLogs.InsertCode(71006, "");
                    break;
            }
        }

        private void cboKineticsLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // `isloading` stops this from running while the form fills the combo. On a user change
            // the kinetics level is stored before combos, grid and kinetic and general controls
            // are rebuilt, since they depend on `IWQLVL`.
            if (!isloading)
            {
                wq.IWQLVL = cboLevelOfDtl.SelectedIndex;
                SetupCombos(false);
                BindGrid();
                SetKineticControls();
                SetKineticControls();
                SetGeneralControls();
            }
        }

        private void btnAlgalGroups_Click(object sender, EventArgs e)
        {
            // The zooplankton count is passed only when zooplankton is ticked; otherwise the
            // dialog gets 0.
            int nUTR = 0;
            if (chkZooplanktonOn.Checked)
            {
                nUTR = zooph.NZOOP;
            }
            frmAlgalGroup frmAlgalGroup3 = new frmAlgalGroup(m_model, ref wq, phyto, zooph, m_Classes, nUTR);
            EVRALIX.Utilities.SetControlCenter(this, frmAlgalGroup3);
            if (frmAlgalGroup3.ShowDialog() == DialogResult.OK)
            {
                // On OK the algae count comes from `phyto.Classes`, and the old `NWQV` is kept to
                // pass as the previous size. The new size is count + 19 + zooplankton groups, for
                // example 3 algae and 2 groups give 24. Grazing arrays and any shellfish-farm
                // arrays are then resized to the algae count.
                int count = phyto.Classes.Count;
                phyto.NALGAE = phyto.Classes.Count;
                wq = frmAlgalGroup3.WQ;
                int nwqv = wq.NWQV;
                wq.NWQV = count + 19 + zooph.NZOOP;
                wq.ResizeNWQVArrays(wq.NWQV, count, zooph.NZOOP, nwqv);
                zooph.ResizeArraysGrazing(count);
                if (m_model.SFLModule != null)
                {
                    m_model.SFLModule.ResizeArraysAlgaes(count);
                }
                BindGrid();
                txtNWQZ.Text = wq.NWQZ.ToString();
                RefreshZoneInputs(sender, e);
            }
            // Runs after Cancel too, so the box always shows the current class count.
            txtAlgaeGroupCount.Text = phyto.Classes.Count.ToString();
        }

        private void chkZooplankton_CheckedChanged(object sender, EventArgs e)
        {
            // Turning zooplankton on or off enables its settings button and sets
            // `refreshMainMenu`, which the rest of the class can act on.
            btnEditSettings.Enabled = chkZooplanktonOn.Checked;
            refreshMainMenu = true;
        }

        private void chkShellfish_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the zooplankton checkbox, for the shellfish settings button.
            btnShellfishSettings.Enabled = chkShellfishOn.Checked;
            refreshMainMenu = true;
        }

        private void btnZooplanktonGroups_Click(object sender, EventArgs e)
        {
            frmZooplanktonGroup frmZooplanktonGroup2 = new(m_model, wq, zooph, m_ZooClasses, phyto.NALGAE);
            EVRALIX.Utilities.SetControlCenter(this, frmZooplanktonGroup2);
            if (frmZooplanktonGroup2.ShowDialog() == DialogResult.OK)
            {
                // On OK zooplankton is on when `m_ZooClasses` holds any class. A `wq` still
                // flagged `IsWQ102` has the flag cleared and its data series rebuilt for the model
                // before the arrays are resized.
                m_model.IsZooplanktonOn = m_ZooClasses.Count > 0;
                if (wq.IsWQ102)
                {
                    wq.IsWQ102 = false;
                    wq.UpdateDataSeries(m_model);
                }
                int count = zooph.Classes.Count;
                zooph.NZOOP = m_ZooClasses.Count;
                // The size is 19 + algae + zooplankton classes, for example 3 algae and 4 classes
                // give 26; unlike the algae dialog, the old size is passed as 0.
                wq.NWQV = 19 + phyto.NALGAE + count;
                wq.ResizeNWQVArrays(wq.NWQV, phyto.NALGAE, zooph.NZOOP, 0);
                BindGrid();
                txtNWQZ.Text = wq.NWQZ.ToString();
                RefreshZoneInputs(sender, e);
            }
            txtZooplanktonGroupCount.Text = zooph.Classes.Count.ToString();
        }

        private void btnShellfishFarm_Click(object sender, EventArgs e)
        {
            // The shellfish dialog is owned by and centered on `m_parent`, not this form. The
            // count read afterwards requires `m_model.SFLModule` to be non-null.
            frmShellfishFarm frmShellfishFarm2 = new frmShellfishFarm(m_parent, OnRefreshEH, m_model, MainMenuItems.ShellfishFarm);
            EVRALIX.Utilities.SetControlCenter(m_parent, frmShellfishFarm2);
            frmShellfishFarm2.ShowDialog();
            txtShellfishCount.Text = m_model.SFLModule.Classes.Count.ToString();
        }

        private void txtAlgaeGroupCount_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter applies the typed count; text that is not a non-negative integer is
            // ignored with no message.
            if (e.KeyCode != Keys.Return)
            {
                return;
            }
            int result = 0;
            if (int.TryParse(txtAlgaeGroupCount.Text, out result) && result >= 0)
            {
                m_Classes = m_Classes ?? new List<EVRALIX.EFDC.PhytoplanktonClass>();
                int num;
                // Removes classes from the end until the list is no longer than the count. The new
                // classes are added with ids counting on from the list size, and each gets the
                // current zone count. With 2 classes and 4 typed, classes 3 and 4 are added; with
                // 3 classes and 1 typed, the last two are removed.
                for (num = m_Classes.Count; num > result; num--)
                {
                    m_Classes.RemoveAt(num - 1);
                }
                while (num < result)
                {
                    List<EVRALIX.EFDC.PhytoplanktonClass> list = m_Classes;
                    int num2 = num + 1;
                    num = num2;
                    list.Add(new EVRALIX.EFDC.PhytoplanktonClass(num2, wq.NWQZ)
                    {
                        Name = string.Format(HiddenStrings.EEStrings.Get(~-2130192606 ^ 2130292351), num)
                    });
                }
                // As after the algal groups dialog: NALGAE and the grazing and shellfish arrays
                // follow the typed count.
                phyto.NALGAE = result;
                // As in the algae dialog path, the size is count + 19 + zooplankton groups, and
                // the old size passed is 0.
                wq.NWQV = result + 19 + zooph.NZOOP;
                wq.ResizeNWQVArrays(wq.NWQV, result, zooph.NZOOP, 0);
                zooph.ResizeArraysGrazing(result);
                if (m_model.SFLModule != null)
                {
                    m_model.SFLModule.ResizeArraysAlgaes(result);
                }
                BindGrid();
            }
        }

        private void OnClassCountChanged(object sender, EventArgs e)
        {
        }

        private void chkRPEM_CheckedChanged(object sender, EventArgs e)
        {
            // Loading happens only when a user ticks the box and answers Yes. A file under the
            // work folder is read with the JSON reader when it exists, otherwise the other reader
            // is used on its own file name. Initial conditions are then read using `INITRPEM` from
            // `wq.RPEM`.
            if (chkRPEM.Focused && chkRPEM.Checked && MessageBox.Show(HiddenStrings.EEStrings.Get(1543412711 ^ 1543068229), ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                string text = Path.Combine(m_model.WorkPath, HiddenStrings.EEStrings.Get(2130271355 ^ 2130615901));
                if (File.Exists(text))
                {
                    EVRALIX.EFDC.InputWQRPEM.ReadFromFileJSON(m_model, text, null);
                }
                else
                {
                    EVRALIX.EFDC.InputWQRPEM.ReadFromFile(m_model, m_model.WorkPath, HiddenStrings.EEStrings.Get(unchecked(926649025 + -1612466031 ^ -686259950)), null);
                }
                RPEMModule rpem = wq.RPEM;
                EVRALIX.EFDC.InputWQRPEM.ReadFromICFile(m_model, m_model.WQModule.RPEM, m_model.WorkPath, HiddenStrings.EEStrings.Get(-1904949066 ^ 1251708884 ^ -991394502), rpem.INITRPEM);
            }
            // Runs on every change, including unticking and answering No, so `ISRPEM` always
            // mirrors the checkbox. Because `ISRPEM` is set just before, the settings button ends
            // up enabled exactly when the box is ticked.
            wq.ISRPEM = (chkRPEM.Checked ? 1 : 0);
            btnRPEMSettings.Enabled = (chkRPEM.Checked || wq.ISRPEM > 0);
        }
    }
}
