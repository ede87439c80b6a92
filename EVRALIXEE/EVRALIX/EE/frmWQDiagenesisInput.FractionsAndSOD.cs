/*
 * Event handlers for the part of the water-quality diagenesis form that edits per-zone reactive
 * fractions, benthic zone maps, the sediment-flux time and zone table, the per-layer diagenesis
 * parameters and the flux file path. Fractions go through the shared GenOpts object and a generic
 * option dialog that calls back into Fractions_ValidateData. The flux table SD.WQC47 is indexed
 * [parameter, time, zone] and is edited one slot at a time. The nBenTimes and nBenSet spinners
 * keep their previously shown value in Tag, so SetSOD can save the text boxes to the old slot
 * before loading the new one. The count boxes resize the shared arrays on Return, and they must
 * call SetSOD before any axis shrinks.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;

namespace  EVRALIX.EE
{
    public partial class frmWQDiagenesisInput : Form
    {
        #region construct

        /// <summary>
        /// Loads the nine fractions of one zone into GenOpts as strings, shows frmOptionView, and
        /// on OK parses the edited strings back into the SD arrays. Entries come in three groups of
        /// three (N, P, C, each G1 to G3), so group g uses indices g*3 to g*3+2.
        /// </summary>
        private void btnFractions_Click(object sender, EventArgs e)
        {
            // The zone index comes from the layer spinner NumericUpDown1, and the caption shows Value
            // + 1, so the index used and the number shown differ by two.
            int zone = (int)NumericUpDown1.Value - 1;
            EVRALIX.EE_General.GenOpts.Caption = string.Format("Reactive Fractions for Zone {0}", NumericUpDown1.Value + 1);
            // nOpts must be set before the three arrays are allocated, because their lengths come
            // from it; indices 0 to 8 follow the order of prompts and fractions.
            EVRALIX.EE_General.GenOpts.nOpts = 9;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];

            string[] prompts =
            {
                "PON Fraction G1 (FNRP1)",
                "PON Fraction G2 (FNRP2)",
                "PON Fraction G3 (FNRP3)",
                "POP Fraction G1 (FPRP1)",
                "POP Fraction G2 (FPRP2)",
                "POP Fraction G3 (FPRP3)",
                "POC Fraction G1 (FCRP1)",
                "POC Fraction G2 (FCRP2)",
                "POC Fraction G3 (FCRP3)"
            };
            for (int i = 0; i < prompts.Length; i++)
            {
                EVRALIX.EE_General.GenOpts.Prompt[i] = prompts[i];
            }

            // Only FNRP1 is tested: if it is null, all per-zone arrays are allocated for WQ.NSMZ
            // zones before any of them is indexed by zone.
            if (SD.FNRP1 == null)
            {
                SD.ResizeNSMZArrays(WQ.NSMZ);
            }

            // Holds references to the SD arrays themselves, so the writes through
            // fractions[i][zone] below change SD directly.
            float[][] fractions =
            {
                SD.FNRP1, SD.FNRP2, SD.FNRP3,
                SD.FPRP1, SD.FPRP2, SD.FPRP3,
                SD.FCRP1, SD.FCRP2, SD.FCRP3
            };
            for (int i = 0; i < fractions.Length; i++)
            {
                // zone must be a valid index in each of the nine arrays.
                EVRALIX.EE_General.GenOpts.Def[i] = fractions[i][zone].ToString();
            }

            EVRALIX.frmOptionView frmOptions = new EVRALIX.frmOptionView(this);
            // The dialog calls this handler to check the group sums before it accepts; each click
            // builds a new dialog, so the subscriptions do not pile up.
            frmOptions.ValidateData += new EventHandler<EVRALIX.ValidateDataEventArgs>(Fractions_ValidateData);
            EVRALIX.Utilities.SetControlCenter(this, frmOptions);

            if (frmOptions.ShowDialog(this) == DialogResult.OK)
            {
                for (int i = 0; i < fractions.Length; i++)
                {
                    // TryParse writes straight into the SD element, and text that fails to parse
                    // stores 0.
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[i], out fractions[i][zone]);
                }

                // Each group must sum to 1 within 0.0001. For example 0.65 + 0.255 + 0.095 passes,
                // while 0.6 + 0.3 + 0.2 = 1.1 shows the message. Values already stored are kept
                // either way, so this is only a warning.
                for (int group = 0; group < 3; group++)
                {
                    float sum = fractions[group * 3][zone] + fractions[group * 3 + 1][zone] + fractions[group * 3 + 2][zone];
                    if (sum < 0.9999 || sum > 1.0001)
                    {
                        MessageBox.Show(Constants.PONFractionIsNotValid, EE_Config.ApplicationName(), MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the strings the dialog holds in e.Options.Def, not the SD arrays. For each group
        /// of three whose sum lies outside 0.9999 to 1.0001, it puts an error text on column 1 of
        /// those three table rows, which are taken to be in Def order. An unparsable entry counts
        /// as 0, so a group with one blank entry passes only if the other two sum to 1.
        /// </summary>
        private void Fractions_ValidateData(object sender, EVRALIX.ValidateDataEventArgs e)
        {
            EVRALIX.Generic_Options options = e.Options;
            DataGridView table = e.Table;
            // Reset on every call so an earlier failing check does not carry over; any failing
            // group sets it back to false.
            m_FractionsValid = true;

            for (int group = 0; group < 3; group++)
            {
                float first = 0;
                float second = 0;
                float third = 0;
                float.TryParse(options.Def[group * 3], out first);
                float.TryParse(options.Def[group * 3 + 1], out second);
                float.TryParse(options.Def[group * 3 + 2], out third);
                float sum = first + second + third;
                if (sum < 0.9999 || sum > 1.0001)
                {
                    for (int row = group * 3; row < group * 3 + 3; row++)
                    {
                        table.Rows[row].Cells[1].ErrorText = Constants.PONFractionIsNotValid;
                    }
                    m_FractionsValid = false;
                }
            }
            e.Result = m_FractionsValid;
        }

        /// <summary>
        /// Builds float copies of both IBENMAP rows for the interpolation dialog. ComboBox1 then
        /// chooses what to edit: index 0 the dissolved map, 1 the particulate map, 2 XBENMUD.
        /// Results are written back cell by cell over Grid.LC cells, and only on OK; any other
        /// index does nothing.
        /// </summary>
        private void tsbtnMapBenToWQZone_Click(object sender, EventArgs e)
        {
            float[][] zoneMaps = new float[2][];
            zoneMaps[0] = new float[thisModel.Grid.LC];
            zoneMaps[1] = new float[thisModel.Grid.LC];
            for (int k = 0; k < 2; k++)
            {
                for (int l = 0; l < thisModel.Grid.LC; l++)
                {
                    zoneMaps[k][l] = SD.IBENMAP[k][l];
                }
            }

            switch (ComboBox1.SelectedIndex)
            {
                case 0:
                    {
                        frmInterp2D frmDissolved = new frmInterp2D(thisModel.Grid, zoneMaps[0]);
                        frmDissolved.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Dissolved");
                        EVRALIX.Utilities.SetControlCenter(this, frmDissolved);
                        if (frmDissolved.ShowDialog(this) == DialogResult.OK)
                        {
                            for (int l = 0; l < thisModel.Grid.LC; l++)
                            {
                                // The cast truncates toward zero, so an interpolated 2.7 is stored
                                // as 2.
                                SD.IBENMAP[0][l] = (int)frmDissolved.Results[l];
                            }
                        }
                        break;
                    }
                case 1:
                    {
                        frmInterp2D frmParticulate = new frmInterp2D(thisModel.Grid, zoneMaps[1]);
                        frmParticulate.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Particulate");
                        EVRALIX.Utilities.SetControlCenter(this, frmParticulate);
                        if (frmParticulate.ShowDialog(this) == DialogResult.OK)
                        {
                            for (int l = 0; l < thisModel.Grid.LC; l++)
                            {
                                SD.IBENMAP[1][l] = (int)frmParticulate.Results[l];
                            }
                        }
                        break;
                    }
                case 2:
                    {
                        // XBENMUD is handed to the dialog as is, not copied first, and its results
                        // are cast to int like the zone maps.
                        frmInterp2D frmThickness = new frmInterp2D(thisModel.Grid, SD.XBENMUD);
                        frmThickness.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Benthic Layer Thickness");
                        EVRALIX.Utilities.SetControlCenter(this, frmThickness);
                        if (frmThickness.ShowDialog(this) == DialogResult.OK)
                        {
                            for (int l = 0; l < thisModel.Grid.LC; l++)
                            {
                                SD.XBENMUD[l] = (int)frmThickness.Results[l];
                            }
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// frmWQZone edits the sediment zones held on WQ; on OK the WQSedZn reference from WQ.SD is
        /// assigned to SD.WQSedZn.
        /// </summary>
        private void tsbtnWQBenZone_Click(object sender, EventArgs e)
        {
            frmWQZone frmZone = new frmWQZone(thisModel.Grid, WQ, WQZoneType.WQSedZn);
            EVRALIX.Utilities.SetControlCenter(this, frmZone);

            if (frmZone.ShowDialog(this) == DialogResult.OK)
            {
                SD.WQSedZn = WQ.SD.WQSedZn;
            }
        }

        #endregion

        #region browse
        /// <summary>
        /// The filter only lets a file named SOD_Flux.out be picked. Its full path goes to txtTEMSB
        /// and its folder becomes the working folder; any exception is shown in a message box.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileOpen = new OpenFileDialog();
                fileOpen.Title = "Choose SOD_Flux.out";
                fileOpen.Filter = "SOD_Flux.out|SOD_Flux.out";
                fileOpen.InitialDirectory = EVRALIX.FolderSettings.ModelFolder;

                if (fileOpen.ShowDialog(this) == DialogResult.OK)
                {
                    txtTEMSB.Text = fileOpen.FileName;
                    EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(fileOpen.FileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region chl
        /// <summary>
        /// The seven boxes map in order to parameter indices 0 to 6 of WQC47. Order matters: the
        /// old slot is saved using the Tags, then the Tags are updated, then the new slot is
        /// loaded. For example, with nBenTimes Tag 2 and Value 3 and nBenSet at 1, the boxes are
        /// saved to [p, 1, 0] and then loaded from [p, 2, 0]. Any exception, such as an index
        /// outside WQC47, is swallowed, which can leave a save done while the Tags and boxes are
        /// unchanged.
        /// </summary>
        private void SetSOD()
        {
            // Tag holds the 1-based value last shown; subtracting 1 gives the array index. Tag 3
            // means index 2. With no zones the zone spinner shows 0, and the values go to the
            // spare zone slot 0.
            int oldTime = EVRALIX.Utilities.ParseInt(nBenTimes.Tag.ToString(), 0, "") - 1;
            int oldZone = Math.Max(EVRALIX.Utilities.ParseInt(nBenSet.Tag.ToString(), 0, "") - 1, 0);
            int newTime = (int)nBenTimes.Value - 1;
            int newZone = Math.Max((int)nBenSet.Value - 1, 0);

            try
            {
                // A box that fails to parse stores 0 in its slot.
                float.TryParse(txtSBENP.Text, out SD.WQC47[0, oldTime, oldZone]);
                float.TryParse(txtSBENNH4.Text, out SD.WQC47[1, oldTime, oldZone]);
                float.TryParse(txtSBENNO3.Text, out SD.WQC47[2, oldTime, oldZone]);
                float.TryParse(txtSBENSAD.Text, out SD.WQC47[3, oldTime, oldZone]);
                float.TryParse(txtSBENCOD.Text, out SD.WQC47[4, oldTime, oldZone]);
                float.TryParse(txtSOD.Text, out SD.WQC47[5, oldTime, oldZone]);
                float.TryParse(txtSTEMFAC.Text, out SD.WQC47[6, oldTime, oldZone]);
                // BenTimes can be null; only then is the time box neither saved nor loaded.
                if (SD.BenTimes != null)
                {
                    double.TryParse(txtBenTime.Text, out SD.BenTimes[oldTime]);
                }

                nBenTimes.Tag = nBenTimes.Value;
                nBenSet.Tag = nBenSet.Value;

                txtSBENP.Text = SD.WQC47[0, newTime, newZone].ToString();
                txtSBENNH4.Text = SD.WQC47[1, newTime, newZone].ToString();
                txtSBENNO3.Text = SD.WQC47[2, newTime, newZone].ToString();
                txtSBENSAD.Text = SD.WQC47[3, newTime, newZone].ToString();
                txtSBENCOD.Text = SD.WQC47[4, newTime, newZone].ToString();
                txtSOD.Text = SD.WQC47[5, newTime, newZone].ToString();
                txtSTEMFAC.Text = SD.WQC47[6, newTime, newZone].ToString();
                if (SD.BenTimes != null)
                {
                    txtBenTime.Text = SD.BenTimes[newTime].ToString();
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Returns true only for strictly increasing values, so {0, 1, 1} gives false. Arrays with
        /// zero or one element give true.
        /// </summary>
        private bool IsMonotonic(double[] values)
        {
            for (int i = 0; i < values.Length - 1; ++i)
            {
                if (values[i] >= values[i + 1]) return false;
            }
            return true;
        }

        /// <summary>
        /// Acts only while nBenTimes has focus. A Value set from code, as in SODNTimes_KeyDown,
        /// therefore does not save here, and that handler calls SetSOD itself.
        /// </summary>
        private void SODChlA_ValueChanged(object sender, EventArgs e)
        {
            if (nBenTimes.Focused)
            {
                SetSOD();
            }
        }
        private void numPDChlPointSelected_ValueChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Enables TextBox1 from chkHysteresis, whichever control raised the event.
        /// </summary>
        private void cbSODEditChl_CheckedChanged(object sender, EventArgs e)
        {
            TextBox1.Enabled = chkHysteresis.Checked;
        }
        /// <summary>
        /// On Return, reads the new zone count from txtnBenSet, where unparsable text gives 0. A
        /// count below currentnBenSet needs a Yes before WQ.NSMZ and WQC47 change; a larger or
        /// equal count is applied at once. The per-zone arrays and spinner range are refreshed
        /// either way, using whatever WQ.NSMZ now holds.
        /// </summary>
        private void cbSODEditChl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int nsmz;
                int.TryParse(txtnBenSet.Text, out nsmz);

                // This local hides the nBenTimes spinner field of the same name.
                int nBenTimes;
                int.TryParse(txtnBenTimes.Text, out nBenTimes);

                if (currentnBenSet > nsmz)
                {
                    if (MessageBox.Show(Constants.WQChlPointChange, EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The shown zone is saved and, when it is cut, the last zone kept is
                        // shown, before the arrays shrink; so the boxes and Tag match the spinner.
                        nBenSet.Value = Math.Min(nBenSet.Value, Math.Max(nsmz, 1));
                        SetSOD();
                        WQ.NSMZ = nsmz;
                        // Each axis gets one extra slot beyond the count, which provides the spare
                        // zone slot 0 when NSMZ is 0; with NSMZ 3 and nBenTimes 4 the array is 7
                        // by 5 by 4.
                        EVRALIX.ArrayResize.Resize3D(ref SD.WQC47, 7, SD.nBenTimes + 1, WQ.NSMZ + 1);
                    }
                }
                else
                {
                    WQ.NSMZ = nsmz;
                    EVRALIX.ArrayResize.Resize3D(ref SD.WQC47, 7, SD.nBenTimes + 1, WQ.NSMZ + 1);
                }
                // The current counts are taken from the text boxes again so the next Return
                // compares against them.
                int.TryParse(txtnBenSet.Text, out currentnBenSet);
                int.TryParse(txtnBenTimes.Text, out currentnBenTimes);

                SD.ResizeNSMZArrays(WQ.NSMZ);

                // With no zones the zone spinner is pinned to 0; SetSOD and OK then use the spare
                // zone slot 0.
                if (WQ.NSMZ > 0)
                {
                    // Setting Minimum or Maximum pulls an out-of-range Value into range. The
                    // ValueChanged this raises does not run SetSOD because nBenSet lacks focus,
                    // which is why the shown zone was saved and moved first.
                    nBenSet.Minimum = 1;
                    nBenSet.Maximum = WQ.NSMZ;
                }
                else
                {
                    nBenSet.Minimum = 0;
                    nBenSet.Maximum = 0;
                }
            }
        }

        /// <summary>
        /// Same flow as the zone count, but for the number of times: on Yes, or when growing,
        /// BenTimes gets nBenTimes + 1 slots, WQC47's time axis follows, and the spinner's Maximum
        /// becomes the count. Going from 5 times to 3 with the spinner on 5, the spinner becomes 3.
        /// SetSOD then saves the boxes to time index 4, which still exists, and shows index 2, and
        /// only then do the arrays shrink to 4 time slots.
        /// </summary>
        private void SODNTimes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int nsmz;
                int.TryParse(txtnBenSet.Text, out nsmz);

                // The local hides the spinner field, which is why the spinner is reached as
                // this.nBenTimes below.
                int nBenTimes;
                int.TryParse(txtnBenTimes.Text, out nBenTimes);

                if (currentnBenTimes > nBenTimes)
                {
                    if (MessageBox.Show(Constants.WQSODPointChange, EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // As for the zones: the shown time is saved and a cut one left first.
                        this.nBenTimes.Value = Math.Min(this.nBenTimes.Value, Math.Max(nBenTimes, 1));
                        SetSOD();
                        SD.nBenTimes = nBenTimes;
                        Array.Resize(ref SD.BenTimes, nBenTimes + 1);
                        EVRALIX.ArrayResize.Resize3D(ref SD.WQC47, 7, SD.nBenTimes + 1, WQ.NSMZ + 1);
                        this.nBenTimes.Maximum = SD.nBenTimes;
                    }
                }
                else
                {
                    SD.nBenTimes = nBenTimes;
                    Array.Resize(ref SD.BenTimes, nBenTimes + 1);
                    this.nBenTimes.Maximum = SD.nBenTimes;
                    EVRALIX.ArrayResize.Resize3D(ref SD.WQC47, 7, SD.nBenTimes + 1, WQ.NSMZ + 1);
                }
                int.TryParse(txtnBenSet.Text, out currentnBenSet);
                int.TryParse(txtnBenTimes.Text, out currentnBenTimes);
            }
        }

        /// <summary>
        /// Same focus guard as for nBenTimes, so zone changes made from code do not save twice.
        /// </summary>
        private void nupdnChlSOD_ValueChanged(object sender, EventArgs e)
        {
            if (nBenSet.Focused)
            {
                SetSOD();
            }
        }
        #endregion

        #region diagenesis
        /// <summary>
        /// Saves the layer parameters for the previous layer and shows the new one, but only when
        /// ValidateZoneInputs() returns true; otherwise the spinner is put back to the old layer.
        /// </summary>
        private void nupdnFlxLayer_ValueChanged(object sender, EventArgs e)
        {
            if (NumericUpDown1.Focused)
            {
                // Tag holds the 1-based layer last shown, so Tag 3 means index 2. The save below
                // must read it before Tag is updated at the end.
                int oldLayer = EVRALIX.Utilities.ParseInt(NumericUpDown1.Tag.ToString(), 0, "") - 1;
                int newLayer = (int)NumericUpDown1.Value - 1;
                if (ValidateZoneInputs())
                {
                    // Saving writes every array at oldLayer unconditionally, while loading checks
                    // null and length. A missing or short array leaves the previous text in its
                    // box.
                    float.TryParse(TextBox12.Text, out SD.Hsed[oldLayer]);
                    float.TryParse(TextBox13.Text, out SD.W2[oldLayer]);
                    float.TryParse(TextBox14.Text, out SD.Dd[oldLayer]);
                    float.TryParse(TextBox15.Text, out SD.Dp[oldLayer]);
                    float.TryParse(TextBox16.Text, out SD.KNH4[oldLayer]);
                    float.TryParse(TextBox17.Text, out SD.KNO31[oldLayer]);
                    float.TryParse(TextBox18.Text, out SD.KNO32[oldLayer]);
                    float.TryParse(TextBox19.Text, out SD.DP1PO4[oldLayer]);
                    float.TryParse(TextBox20.Text, out SD.SODmult[oldLayer]);
                    NumericUpDown1.Tag = NumericUpDown1.Value;
                    if (SD.Hsed != null && newLayer < SD.Hsed.Length)
                    {
                        TextBox12.Text = SD.Hsed[newLayer].ToString();
                    }
                    if (SD.W2 != null && newLayer < SD.W2.Length)
                    {
                        TextBox13.Text = SD.W2[newLayer].ToString();
                    }
                    if (SD.Dd != null && newLayer < SD.Dd.Length)
                    {
                        TextBox14.Text = SD.Dd[newLayer].ToString();
                    }
                    if (SD.Dp != null && newLayer < SD.Dp.Length)
                    {
                        TextBox15.Text = SD.Dp[newLayer].ToString();
                    }
                    if (SD.KNH4 != null && newLayer < SD.KNH4.Length)
                    {
                        TextBox16.Text = SD.KNH4[newLayer].ToString();
                    }
                    if (SD.KNO31 != null && newLayer < SD.KNO31.Length)
                    {
                        TextBox17.Text = SD.KNO31[newLayer].ToString();
                    }
                    if (SD.KNO32 != null && newLayer < SD.KNO32.Length)
                    {
                        TextBox18.Text = SD.KNO32[newLayer].ToString();
                    }
                    if (SD.DP1PO4 != null && newLayer < SD.DP1PO4.Length)
                    {
                        TextBox19.Text = SD.DP1PO4[newLayer].ToString();
                    }
                    if (SD.SODmult != null && newLayer < SD.SODmult.Length)
                    {
                        TextBox20.Text = SD.SODmult[newLayer].ToString();
                    }
                    return;
                }
                // The handler is detached while Value is put back. Otherwise the reset, made while
                // the spinner still has focus, would run this handler and its validation again.
                NumericUpDown1.ValueChanged -= new EventHandler(nupdnFlxLayer_ValueChanged);
                NumericUpDown1.Value = oldLayer + 1;
                NumericUpDown1.Tag = NumericUpDown1.Value;
                NumericUpDown1.ValueChanged += new EventHandler(nupdnFlxLayer_ValueChanged);
            }
        }

        #endregion

        #region validateData
        /// <summary>
        /// Checks each flux box and count box. Empty or blank text passes. Non-numeric text selects
        /// the first tab, sets an error on the matching label or box, and focuses that box; a later
        /// failure moves focus again, so the last failing box keeps it. Each box that passes clears
        /// its error, and the result is false if any check failed.
        /// </summary>
        private bool VerifyProp()
        {
            bool valid = true;
            float floatValue = 0;
            int intValue = 0;

            if (txtSBENP.Text.Trim() != "" && !float.TryParse(txtSBENP.Text, out floatValue))
            {
                TabControl1.SelectedIndex = 0;
                ErrorProvider1.SetError(Label1, "Value must be numeric.");
                txtSBENP.Focus();
                valid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label1, "");
            }

            if (txtSBENNH4.Text.Trim() != "" && !float.TryParse(txtSBENNH4.Text, out floatValue))
            {
                TabControl1.SelectedIndex = 0;
                ErrorProvider1.SetError(Label2, "Value must be numeric.");
                txtSBENNH4.Focus();
                valid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label2, "");
            }

            if (txtSBENNO3.Text.Trim() != "" && !float.TryParse(txtSBENNO3.Text, out floatValue))
            {
                TabControl1.SelectedIndex = 0;
                ErrorProvider1.SetError(Label3, "Value must be numeric.");
                txtSBENNO3.Focus();
                valid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label3, "");
            }

            if (txtSBENSAD.Text.Trim() != "" && !float.TryParse(txtSBENSAD.Text, out floatValue))
            {
                TabControl1.SelectedIndex = 0;
                ErrorProvider1.SetError(Label4, "Value must be numeric.");
                txtSBENSAD.Focus();
                valid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label4, "");
            }

            if (txtSBENCOD.Text.Trim() != "" && !float.TryParse(txtSBENCOD.Text, out floatValue))
            {
                TabControl1.SelectedIndex = 0;
                ErrorProvider1.SetError(Label5, "Value must be numeric.");
                txtSBENCOD.Focus();
                valid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label5, "");
            }

            if (txtSOD.Text.Trim() != "" && !float.TryParse(txtSOD.Text, out floatValue))
            {
                TabControl1.SelectedIndex = 0;
                ErrorProvider1.SetError(Label6, "Value must be numeric.");
                txtSOD.Focus();
                valid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label6, "");
            }

            if (txtSTEMFAC.Text.Trim() != "" && !float.TryParse(txtSTEMFAC.Text, out floatValue))
            {
                TabControl1.SelectedIndex = 0;
                ErrorProvider1.SetError(txtSTEMFAC, "Value must be numeric.");
                txtSTEMFAC.Focus();
                valid = false;
            }
            else
            {
                ErrorProvider1.SetError(txtSTEMFAC, "");
            }

            // The count boxes and txtBenTime must parse as int, so "2.5" in txtBenTime is flagged
            // here, while SetSOD reads the same box as a double.
            if (txtnBenSet.Text.Trim() != "" && !int.TryParse(txtnBenSet.Text, out intValue))
            {
                TabControl1.SelectedIndex = 0;
                ErrorProvider1.SetError(txtnBenSet, "Value must be an integer.");
                txtnBenSet.Focus();
                valid = false;
            }
            else
            {
                ErrorProvider1.SetError(txtnBenSet, "");
            }
            if (txtnBenTimes.Text.Trim() != "" && !int.TryParse(txtnBenTimes.Text, out intValue))
            {
                TabControl1.SelectedIndex = 0;
                ErrorProvider1.SetError(txtnBenTimes, "Value must be an integer.");
                txtnBenTimes.Focus();
                valid = false;
            }
            else
            {
                ErrorProvider1.SetError(txtnBenTimes, "");
            }
            if (txtBenTime.Text.Trim() != "" && !int.TryParse(txtBenTime.Text, out intValue))
            {
                TabControl1.SelectedIndex = 0;
                ErrorProvider1.SetError(txtBenTime, "Value must be an integer.");
                txtBenTime.Focus();
                valid = false;
            }
            else
            {
                ErrorProvider1.SetError(txtBenTime, "");
            }
            return valid;
        }

        #endregion

        private void cboInterpolationItem_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

    }
}
