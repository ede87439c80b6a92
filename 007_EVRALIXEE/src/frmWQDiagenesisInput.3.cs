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
        /// Edits the nine reactive fractions for one zone through the generic option dialog. Each
        /// group of three (PON, POP, POC) should sum to 1.
        /// </summary>
        private void btnFractions_Click(object sender, EventArgs e)
        {
            // The zone index comes from the layer spinner I2tDkGGNBp1, and the caption shows Value
            // + 1, so the index used and the number shown differ by two.
            int zone = (int)I2tDkGGNBp1.Value - 1;
            EVRALIX.EE_General.GenOpts.Caption = string.Format("Reactive Fractions for Zone {0}", I2tDkGGNBp1.Value + 1);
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

            // The fraction arrays are created lazily; FNRP1 alone stands in for all nine being
            // unallocated.
            if (SD.FNRP1 == null)
            {
                SD.ResizeNSMZArrays(WQ.NSMZ);
            }

            // These are references to the SD arrays, so the TryParse writes below change SD
            // directly.
            float[][] fractions =
            {
                SD.FNRP1, SD.FNRP2, SD.FNRP3,
                SD.FPRP1, SD.FPRP2, SD.FPRP3,
                SD.FCRP1, SD.FCRP2, SD.FCRP3
            };
            for (int i = 0; i < fractions.Length; i++)
            {
                EVRALIX.EE_General.GenOpts.Def[i] = fractions[i][zone].ToString();
            }

            EVRALIX.frmOptionView frmOptions = new EVRALIX.frmOptionView(this);
            frmOptions.ValidateData += new EventHandler<EVRALIX.ValidateDataEventArgs>(Fractions_ValidateData);
            EVRALIX.Utilities.SetControlCenter(this, frmOptions);

            if (frmOptions.ShowDialog(this) == DialogResult.OK)
            {
                for (int i = 0; i < fractions.Length; i++)
                {
                    // A value that fails to parse is stored as 0.
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[i], out fractions[i][zone]);
                }

                for (int group = 0; group < 3; group++)
                {
                    // Group g uses entries 3g..3g+2; for example g = 1 covers FPRP1..FPRP3. The
                    // ±0.0001 tolerance absorbs float rounding.
                    float sum = fractions[group * 3][zone] + fractions[group * 3 + 1][zone] + fractions[group * 3 + 2][zone];
                    if (sum < 0.9999 || sum > 1.0001)
                    {
                        // The same PON message is shown for the POP and POC groups as well, and
                        // the values are already saved when it appears.
                        MessageBox.Show(Constants.PONFractionIsNotValid, EE_Config.ApplicationName(), MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Runs while the option dialog is open: flags all three rows of any group whose sum is
        /// outside [0.9999, 1.0001] and reports the overall result in e.Result.
        /// </summary>
        private void Fractions_ValidateData(object sender, EVRALIX.ValidateDataEventArgs e)
        {
            EVRALIX.Generic_Options options = e.Options;
            DataGridView table = e.Table;
            LGGDeuwM11Z = true;

            for (int group = 0; group < 3; group++)
            {
                float first = 0;
                float second = 0;
                float third = 0;
                // Unparseable entries count as 0 in the sum, so a blank row makes its group fail
                // unless the other two already total 1.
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
                    LGGDeuwM11Z = false;
                }
            }
            e.Result = LGGDeuwM11Z;
        }

        /// <summary>
        /// The zone maps are copied to float arrays because frmInterp2D takes floats, while IBENMAP
        /// holds zone numbers; results are cast back to int.
        /// </summary>
        private void tsbtnMapBenToWQZone_Click(object sender, EventArgs e)
        {
            float[][] zoneMaps = new float[2][];
            zoneMaps[0] = new float[V5pDeCc4Gau.Grid.LC];
            zoneMaps[1] = new float[V5pDeCc4Gau.Grid.LC];
            for (int k = 0; k < 2; k++)
            {
                for (int l = 0; l < V5pDeCc4Gau.Grid.LC; l++)
                {
                    // Only LC entries per map are copied; any longer tail of IBENMAP is left as it
                    // is.
                    zoneMaps[k][l] = SD.IBENMAP[k][l];
                }
            }

            switch (iDiDkqOxE94.SelectedIndex)
            {
                case 0:
                    {
                        frmInterp2D frmDissolved = new frmInterp2D(V5pDeCc4Gau.Grid, zoneMaps[0]);
                        frmDissolved.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Dissolved");
                        EVRALIX.Utilities.SetControlCenter(this, frmDissolved);
                        if (frmDissolved.ShowDialog(this) == DialogResult.OK)
                        {
                            for (int l = 0; l < V5pDeCc4Gau.Grid.LC; l++)
                            {
                                // The cast truncates toward zero: 2.9 becomes 2, not 3.
                                SD.IBENMAP[0][l] = (int)frmDissolved.Results[l];
                            }
                        }
                        break;
                    }
                case 1:
                    {
                        frmInterp2D frmParticulate = new frmInterp2D(V5pDeCc4Gau.Grid, zoneMaps[1]);
                        frmParticulate.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Particulate");
                        EVRALIX.Utilities.SetControlCenter(this, frmParticulate);
                        if (frmParticulate.ShowDialog(this) == DialogResult.OK)
                        {
                            for (int l = 0; l < V5pDeCc4Gau.Grid.LC; l++)
                            {
                                SD.IBENMAP[1][l] = (int)frmParticulate.Results[l];
                            }
                        }
                        break;
                    }
                case 2:
                    {
                        // The thickness map is passed in directly, not as a copy, and each result
                        // is cast to int on return, so fractional thickness values are truncated.
                        frmInterp2D frmThickness = new frmInterp2D(V5pDeCc4Gau.Grid, SD.XBENMUD);
                        frmThickness.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Benthic Layer Thickness");
                        EVRALIX.Utilities.SetControlCenter(this, frmThickness);
                        if (frmThickness.ShowDialog(this) == DialogResult.OK)
                        {
                            for (int l = 0; l < V5pDeCc4Gau.Grid.LC; l++)
                            {
                                SD.XBENMUD[l] = (int)frmThickness.Results[l];
                            }
                        }
                        break;
                    }
            }
        }
        private void tsbtnWQBenZone_Click(object sender, EventArgs e)
        {
            frmWQZone frmZone = new frmWQZone(V5pDeCc4Gau.Grid, WQ, WQZoneType.WQSedZn);
            EVRALIX.Utilities.SetControlCenter(this, frmZone);

            if (frmZone.ShowDialog(this) == DialogResult.OK)
            {
                // Copies the zone array reference from the WQ model's sediment data once the zone
                // editor closes with OK.
                SD.WQSedZn = WQ.SD.WQSedZn;
            }
        }

        #endregion

        #region browse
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
                    CS3D2Ltlom5.Text = fileOpen.FileName;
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
        /// Writes the on-screen values back into the slot for the previous time/zone (held in the
        /// spinners' Tag), then loads the slot for the new time/zone. The write-back must come
        /// before the Tag update, or edits would land in the new slot and be lost from the old one.
        /// </summary>
        private void SetSOD()
        {
            // Tag holds the 1-based value last shown; subtracting 1 gives the array index. Tag 3
            // means index 2.
            int oldTime = EVRALIX.Utilities.ParseInt(KeTD2ngrsKG.Tag.ToString(), 0, "") - 1;
            int oldZone = EVRALIX.Utilities.ParseInt(Mu0D2pYaQV0.Tag.ToString(), 0, "") - 1;
            int newTime = (int)KeTD2ngrsKG.Value - 1;
            int newZone = (int)Mu0D2pYaQV0.Value - 1;

            try
            {
                // A failed TryParse writes 0 into the array element, so a non-numeric entry
                // silently becomes zero rather than keeping the old value.
                float.TryParse(RsgDe0vrpV3.Text, out SD.WQC47[0, oldTime, oldZone]);
                float.TryParse(HgQDe5H5ypQ.Text, out SD.WQC47[1, oldTime, oldZone]);
                float.TryParse(AMNDeYOc4Ml.Text, out SD.WQC47[2, oldTime, oldZone]);
                float.TryParse(cYmDeMGuHUO.Text, out SD.WQC47[3, oldTime, oldZone]);
                float.TryParse(zSbDe1BB9fu.Text, out SD.WQC47[4, oldTime, oldZone]);
                float.TryParse(dEyDetqQ2GQ.Text, out SD.WQC47[5, oldTime, oldZone]);
                float.TryParse(F1qDeaQoon9.Text, out SD.WQC47[6, oldTime, oldZone]);
                // BenTimes can be null while WQC47 exists, so the time box is only read and
                // written when the array is present.
                if (SD.BenTimes != null)
                {
                    double.TryParse(IL1DksjXXR9.Text, out SD.BenTimes[oldTime]);
                }

                // Tags move to the new values only after the old slot is saved; the next call
                // treats these as the old position.
                KeTD2ngrsKG.Tag = KeTD2ngrsKG.Value;
                Mu0D2pYaQV0.Tag = Mu0D2pYaQV0.Value;

                RsgDe0vrpV3.Text = SD.WQC47[0, newTime, newZone].ToString();
                HgQDe5H5ypQ.Text = SD.WQC47[1, newTime, newZone].ToString();
                AMNDeYOc4Ml.Text = SD.WQC47[2, newTime, newZone].ToString();
                cYmDeMGuHUO.Text = SD.WQC47[3, newTime, newZone].ToString();
                zSbDe1BB9fu.Text = SD.WQC47[4, newTime, newZone].ToString();
                dEyDetqQ2GQ.Text = SD.WQC47[5, newTime, newZone].ToString();
                F1qDeaQoon9.Text = SD.WQC47[6, newTime, newZone].ToString();
                if (SD.BenTimes != null)
                {
                    IL1DksjXXR9.Text = SD.BenTimes[newTime].ToString();
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Strictly increasing check: equal neighbours fail, so {0, 1, 1} returns false. An empty
        /// or one-element array returns true.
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
        /// Only reacts when the time spinner has focus, so setting Value from code (e.g. after a
        /// resize) does not trigger a save/load swap.
        /// </summary>
        private void SODChlA_ValueChanged(object sender, EventArgs e)
        {
            if (KeTD2ngrsKG.Focused)
            {
                SetSOD();
            }
        }
        private void numPDChlPointSelected_ValueChanged(object sender, EventArgs e)
        {

        }


        private void cbSODEditChl_CheckedChanged(object sender, EventArgs e)
        {
            d2hD2ldeypD.Enabled = oy6D2UiSPcQ.Checked;
        }
        /// <summary>
        /// On Enter, applies the zone count typed in the text box. Shrinking below the previously
        /// applied count asks for confirmation first, since trimming WQC47 drops the data of the
        /// removed zones.
        /// </summary>
        private void cbSODEditChl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int nsmz;
                int.TryParse(r9qD2m3PjU6.Text, out nsmz);

                int nBenTimes;
                int.TryParse(NdhD27icSer.Text, out nBenTimes);

                if (qXXDeUynHnt > nsmz)
                {
                    if (MessageBox.Show(Constants.WQChlPointChange, EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        WQ.NSMZ = nsmz;
                        // WQC47 is sized [7, nBenTimes + 1, NSMZ + 1]: seven value rows and one
                        // spare slot in each of the other two dimensions, so 5 zones give a third
                        // dimension of 6.
                        EVRALIX.ArrayResize.Resize3D(ref SD.WQC47, 7, SD.nBenTimes + 1, WQ.NSMZ + 1);
                    }
                }
                else
                {
                    WQ.NSMZ = nsmz;
                    EVRALIX.ArrayResize.Resize3D(ref SD.WQC47, 7, SD.nBenTimes + 1, WQ.NSMZ + 1);
                }
                // The remembered counts update even when the user declines the shrink, so a second
                // Enter with the same value skips the prompt and resizes.
                int.TryParse(r9qD2m3PjU6.Text, out qXXDeUynHnt);
                int.TryParse(NdhD27icSer.Text, out mL5DelrT3No);

                // Runs on both branches; the fraction arrays follow WQ.NSMZ even if WQC47 was left
                // unchanged.
                SD.ResizeNSMZArrays(WQ.NSMZ);

                // With no zones the zone spinner is pinned to 0; SetSOD then computes index -1,
                // which throws and is swallowed by its catch.
                if (WQ.NSMZ > 0)
                {
                    Mu0D2pYaQV0.Minimum = 1;
                    Mu0D2pYaQV0.Maximum = WQ.NSMZ;
                }
                else
                {
                    Mu0D2pYaQV0.Minimum = 0;
                    Mu0D2pYaQV0.Maximum = 0;
                }
            }
        }

        /// <summary>
        /// Same pattern as the zone count, but for the number of benthic times; shrinking below the
        /// last applied count asks first.
        /// </summary>
        private void SODNTimes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int nsmz;
                int.TryParse(r9qD2m3PjU6.Text, out nsmz);

                int nBenTimes;
                int.TryParse(NdhD27icSer.Text, out nBenTimes);

                if (mL5DelrT3No > nBenTimes)
                {
                    if (MessageBox.Show(Constants.WQSODPointChange, EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        SD.nBenTimes = nBenTimes;
                        // BenTimes and WQC47 are both sized nBenTimes + 1 so index nBenTimes stays
                        // valid; the time spinner's Maximum is set to nBenTimes to match.
                        Array.Resize(ref SD.BenTimes, nBenTimes + 1);
                        EVRALIX.ArrayResize.Resize3D(ref SD.WQC47, 7, SD.nBenTimes + 1, WQ.NSMZ + 1);
                        KeTD2ngrsKG.Maximum = SD.nBenTimes;
                    }
                }
                else
                {
                    SD.nBenTimes = nBenTimes;
                    Array.Resize(ref SD.BenTimes, nBenTimes + 1);
                    KeTD2ngrsKG.Maximum = SD.nBenTimes;
                    EVRALIX.ArrayResize.Resize3D(ref SD.WQC47, 7, SD.nBenTimes + 1, WQ.NSMZ + 1);
                }
                int.TryParse(r9qD2m3PjU6.Text, out qXXDeUynHnt);
                int.TryParse(NdhD27icSer.Text, out mL5DelrT3No);
            }
        }

        private void nupdnChlSOD_ValueChanged(object sender, EventArgs e)
        {
            if (Mu0D2pYaQV0.Focused)
            {
                SetSOD();
            }
        }
        #endregion

        #region diagenesis
        /// <summary>
        /// Saves the layer parameters for the previous layer and shows the new one, but only when
        /// dFEDeDntIiq() returns true; otherwise the spinner is put back to the old layer.
        /// </summary>
        private void nupdnFlxLayer_ValueChanged(object sender, EventArgs e)
        {
            if (I2tDkGGNBp1.Focused)
            {
                int oldLayer = EVRALIX.Utilities.ParseInt(I2tDkGGNBp1.Tag.ToString(), 0, "") - 1;
                int newLayer = (int)I2tDkGGNBp1.Value - 1;
                if (dFEDeDntIiq())
                {
                    // The old-layer writes are not bounds- or null-checked, unlike the reads
                    // below, so the arrays must already cover oldLayer.
                    float.TryParse(upwDkhB4OYI.Text, out SD.Hsed[oldLayer]);
                    float.TryParse(lRHDkJyQBeC.Text, out SD.W2[oldLayer]);
                    float.TryParse(nu6DkXlyoje.Text, out SD.Dd[oldLayer]);
                    float.TryParse(Fc6DkgHGod7.Text, out SD.Dp[oldLayer]);
                    float.TryParse(nT2Dk9qrVna.Text, out SD.KNH4[oldLayer]);
                    float.TryParse(Hw3DkklYF2j.Text, out SD.KNO31[oldLayer]);
                    float.TryParse(jlpDk2xlDxP.Text, out SD.KNO32[oldLayer]);
                    float.TryParse(bblDkeDTC7f.Text, out SD.DP1PO4[oldLayer]);
                    float.TryParse(BtXDk6CeuTv.Text, out SD.SODmult[oldLayer]);
                    I2tDkGGNBp1.Tag = I2tDkGGNBp1.Value;
                    // Each read is guarded separately, so a short or null array leaves its text
                    // box showing the previous layer's value.
                    if (SD.Hsed != null && newLayer < SD.Hsed.Length)
                    {
                        upwDkhB4OYI.Text = SD.Hsed[newLayer].ToString();
                    }
                    if (SD.W2 != null && newLayer < SD.W2.Length)
                    {
                        lRHDkJyQBeC.Text = SD.W2[newLayer].ToString();
                    }
                    if (SD.Dd != null && newLayer < SD.Dd.Length)
                    {
                        nu6DkXlyoje.Text = SD.Dd[newLayer].ToString();
                    }
                    if (SD.Dp != null && newLayer < SD.Dp.Length)
                    {
                        Fc6DkgHGod7.Text = SD.Dp[newLayer].ToString();
                    }
                    if (SD.KNH4 != null && newLayer < SD.KNH4.Length)
                    {
                        nT2Dk9qrVna.Text = SD.KNH4[newLayer].ToString();
                    }
                    if (SD.KNO31 != null && newLayer < SD.KNO31.Length)
                    {
                        Hw3DkklYF2j.Text = SD.KNO31[newLayer].ToString();
                    }
                    if (SD.KNO32 != null && newLayer < SD.KNO32.Length)
                    {
                        jlpDk2xlDxP.Text = SD.KNO32[newLayer].ToString();
                    }
                    if (SD.DP1PO4 != null && newLayer < SD.DP1PO4.Length)
                    {
                        bblDkeDTC7f.Text = SD.DP1PO4[newLayer].ToString();
                    }
                    if (SD.SODmult != null && newLayer < SD.SODmult.Length)
                    {
                        BtXDk6CeuTv.Text = SD.SODmult[newLayer].ToString();
                    }
                    return;
                }
                // The handler is detached while the value is restored so that setting Value does
                // not re-enter this method.
                I2tDkGGNBp1.ValueChanged -= new EventHandler(nupdnFlxLayer_ValueChanged);
                I2tDkGGNBp1.Value = oldLayer + 1;
                I2tDkGGNBp1.Tag = I2tDkGGNBp1.Value;
                I2tDkGGNBp1.ValueChanged += new EventHandler(nupdnFlxLayer_ValueChanged);
            }
        }

        #endregion

        #region validateData
        /// <summary>
        /// Checks the text boxes for parse errors and leaves empty boxes alone. Every failure
        /// switches to the first tab and takes focus, so the last failing box ends up focused.
        /// </summary>
        private bool VerifyProp()
        {
            bool valid = true;
            float floatValue = 0;
            int intValue = 0;

            if (RsgDe0vrpV3.Text.Trim() != "" && !float.TryParse(RsgDe0vrpV3.Text, out floatValue))
            {
                nwmDeGdaUcB.SelectedIndex = 0;
                wclDkR4gBcs.SetError(wbmD29PE6Ft, "Value must be numeric.");
                RsgDe0vrpV3.Focus();
                valid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(wbmD29PE6Ft, "");
            }

            if (HgQDe5H5ypQ.Text.Trim() != "" && !float.TryParse(HgQDe5H5ypQ.Text, out floatValue))
            {
                nwmDeGdaUcB.SelectedIndex = 0;
                wclDkR4gBcs.SetError(a1XD26LGlX1, "Value must be numeric.");
                HgQDe5H5ypQ.Focus();
                valid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(a1XD26LGlX1, "");
            }

            if (AMNDeYOc4Ml.Text.Trim() != "" && !float.TryParse(AMNDeYOc4Ml.Text, out floatValue))
            {
                nwmDeGdaUcB.SelectedIndex = 0;
                wclDkR4gBcs.SetError(RuOD2NraeWE, "Value must be numeric.");
                AMNDeYOc4Ml.Focus();
                valid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(RuOD2NraeWE, "");
            }

            if (cYmDeMGuHUO.Text.Trim() != "" && !float.TryParse(cYmDeMGuHUO.Text, out floatValue))
            {
                nwmDeGdaUcB.SelectedIndex = 0;
                wclDkR4gBcs.SetError(PSqD2k4ICgN, "Value must be numeric.");
                cYmDeMGuHUO.Focus();
                valid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(PSqD2k4ICgN, "");
            }

            if (zSbDe1BB9fu.Text.Trim() != "" && !float.TryParse(zSbDe1BB9fu.Text, out floatValue))
            {
                nwmDeGdaUcB.SelectedIndex = 0;
                wclDkR4gBcs.SetError(vEUD22K5peW, "Value must be numeric.");
                zSbDe1BB9fu.Focus();
                valid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(vEUD22K5peW, "");
            }

            if (dEyDetqQ2GQ.Text.Trim() != "" && !float.TryParse(dEyDetqQ2GQ.Text, out floatValue))
            {
                nwmDeGdaUcB.SelectedIndex = 0;
                wclDkR4gBcs.SetError(jnuD2ey1QlT, "Value must be numeric.");
                dEyDetqQ2GQ.Focus();
                valid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(jnuD2ey1QlT, "");
            }

            if (F1qDeaQoon9.Text.Trim() != "" && !float.TryParse(F1qDeaQoon9.Text, out floatValue))
            {
                nwmDeGdaUcB.SelectedIndex = 0;
                wclDkR4gBcs.SetError(F1qDeaQoon9, "Value must be numeric.");
                F1qDeaQoon9.Focus();
                valid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(F1qDeaQoon9, "");
            }

            if (r9qD2m3PjU6.Text.Trim() != "" && !int.TryParse(r9qD2m3PjU6.Text, out intValue))
            {
                nwmDeGdaUcB.SelectedIndex = 0;
                wclDkR4gBcs.SetError(r9qD2m3PjU6, "Value must be an integer.");
                r9qD2m3PjU6.Focus();
                valid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(r9qD2m3PjU6, "");
            }
            if (NdhD27icSer.Text.Trim() != "" && !int.TryParse(NdhD27icSer.Text, out intValue))
            {
                nwmDeGdaUcB.SelectedIndex = 0;
                wclDkR4gBcs.SetError(NdhD27icSer, "Value must be an integer.");
                NdhD27icSer.Focus();
                valid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(NdhD27icSer, "");
            }
            // The time box is checked as an integer here, while SetSOD parses it as a double, so
            // fractional times fail this check.
            if (IL1DksjXXR9.Text.Trim() != "" && !int.TryParse(IL1DksjXXR9.Text, out intValue))
            {
                nwmDeGdaUcB.SelectedIndex = 0;
                wclDkR4gBcs.SetError(IL1DksjXXR9, "Value must be an integer.");
                IL1DksjXXR9.Focus();
                valid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(IL1DksjXXR9, "");
            }
            return valid;
        }

        #endregion

        private void cboInterpolationItem_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

    }
}
