using System;

namespace EVRALIX.EE
{
    public partial class frmWQDiagenesisInput : global::System.Windows.Forms.Form
    {

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && v0tDex1Q4S3 != null)
            {
                v0tDex1Q4S3.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool ValidateThirdTabInputs()
        {
            bool isValid = true;
            float value = 0.0f;
            if (gmHD2qN13iH.Text.Trim() != "" && !float.TryParse(gmHD2qN13iH.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 2;
                wclDkR4gBcs.SetError(Jm8D2ixU6pQ, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(~1867380183 ^ -1866857208));
                gmHD2qN13iH.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(Jm8D2ixU6pQ, "");
            }

            if (ea8D2tWGffL.Text.Trim() != "" && !float.TryParse(ea8D2tWGffL.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 2;
                wclDkR4gBcs.SetError(W9jD2bdK6UJ, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(~-1546326241 ^ 1545805634));
                ea8D2tWGffL.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(W9jD2bdK6UJ, "");
            }

            if (oYQD2aPkqyv.Text.Trim() != "" && !float.TryParse(oYQD2aPkqyv.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 2;
                wclDkR4gBcs.SetError(HZZD2E4XE0I, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(279283912 ^ 279812304));
                oYQD2aPkqyv.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(HZZD2E4XE0I, "");
            }

            if (zj5D2yTQ1Po.Text.Trim() != "" && !float.TryParse(zj5D2yTQ1Po.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 2;
                wclDkR4gBcs.SetError(f49D20IOgtL, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(-1735819957 ^ -1736348365));
                zj5D2yTQ1Po.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(f49D20IOgtL, "");
            }

            if (a3WD2Kg5lGf.Text.Trim() != "" && !float.TryParse(a3WD2Kg5lGf.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 2;
                wclDkR4gBcs.SetError(sUND25u5OFE, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(~-1546326241 ^ 1545797676));
                a3WD2Kg5lGf.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(sUND25u5OFE, "");
            }

            if (ghRD2dEwpjQ.Text.Trim() != "" && !float.TryParse(ghRD2dEwpjQ.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 2;
                wclDkR4gBcs.SetError(SIbD2Yp1eLT, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(722003583 ^ 721483579));
                ghRD2dEwpjQ.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(SIbD2Yp1eLT, "");
            }

            if (jw2D2I2Qer9.Text.Trim() != "" && !float.TryParse(jw2D2I2Qer9.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 2;
                wclDkR4gBcs.SetError(GJsD2RfDeUK, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(-402020454 ^ -402540988));
                jw2D2I2Qer9.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(GJsD2RfDeUK, "");
            }

            if (XDID2wgHObm.Text.Trim() != "" && !float.TryParse(XDID2wgHObm.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 2;
                wclDkR4gBcs.SetError(wmeD23DFmxi, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(~-1144502855 ^ 1145022524));
                XDID2wgHObm.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(wmeD23DFmxi, "");
            }

            if (uvUDkAZky3y.Text.Trim() != "" && !float.TryParse(uvUDkAZky3y.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 2;
                wclDkR4gBcs.SetError(vAFDk48vg1S, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(1396931732 ^ 1397452688));
                uvUDkAZky3y.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(vAFDk48vg1S, "");
            }

            if (jbNDkDIHUSQ.Text.Trim() != "" && !float.TryParse(jbNDkDIHUSQ.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 2;
                wclDkR4gBcs.SetError(gBaDkpa242e, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(-649676458 >> 6 ^ -9631343));
                jbNDkDIHUSQ.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(gBaDkpa242e, "");
            }

            return isValid;
        }

        private bool ValidateZoneInputs()
        {
            bool isValid = true;
            float value = 0.0f;
            if (upwDkhB4OYI.Text.Trim() != "" && !float.TryParse(upwDkhB4OYI.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 3;
                wclDkR4gBcs.SetError(fnMDkNMjkc8, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(116573156 ^ 117100574));
                upwDkhB4OYI.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(fnMDkNMjkc8, "");
            }

            if (lRHDkJyQBeC.Text.Trim() != "" && !float.TryParse(lRHDkJyQBeC.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 3;
                wclDkR4gBcs.SetError(g5pDk8L69Qv, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(-1735819957 ^ -1736349435));
                lRHDkJyQBeC.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(g5pDk8L69Qv, "");
            }

            if (nu6DkXlyoje.Text.Trim() != "" && !float.TryParse(nu6DkXlyoje.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 3;
                wclDkR4gBcs.SetError(AIhDkvkYalG, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(841039941 ^ 841569495));
                nu6DkXlyoje.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(AIhDkvkYalG, "");
            }

            if (Fc6DkgHGod7.Text.Trim() != "" && !float.TryParse(Fc6DkgHGod7.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 3;
                wclDkR4gBcs.SetError(ABkDkHZxv2S, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(~1867380183 ^ -1866850610));
                Fc6DkgHGod7.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(ABkDkHZxv2S, "");
            }

            if (nT2Dk9qrVna.Text.Trim() != "" && !float.TryParse(nT2Dk9qrVna.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 3;
                wclDkR4gBcs.SetError(sYnDkL1AQ4A, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(unchecked(-602619929 + -708005354) ^ -1310104401));
                nT2Dk9qrVna.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(sYnDkL1AQ4A, "");
            }

            if (Hw3DkklYF2j.Text.Trim() != "" && !float.TryParse(Hw3DkklYF2j.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 3;
                wclDkR4gBcs.SetError(fMxDkcpYSZQ, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(-124136686 ^ -124664152));
                Hw3DkklYF2j.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(fMxDkcpYSZQ, "");
            }

            if (jlpDk2xlDxP.Text.Trim() != "" && !float.TryParse(jlpDk2xlDxP.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 3;
                wclDkR4gBcs.SetError(BleDkQoE1rK, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(1004576597 ^ 1005095293));
                jlpDk2xlDxP.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(BleDkQoE1rK, "");
            }

            if (bblDkeDTC7f.Text.Trim() != "" && !float.TryParse(bblDkeDTC7f.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 3;
                wclDkR4gBcs.SetError(YyoDkiUr5EI, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(1947294410 ^ -1481966143 ^ -743198307));
                bblDkeDTC7f.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(YyoDkiUr5EI, "");
            }

            if (BtXDk6CeuTv.Text.Trim() != "" && !float.TryParse(BtXDk6CeuTv.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 3;
                wclDkR4gBcs.SetError(BtXDk6CeuTv, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(2001387665 ^ 2000868961));
                BtXDk6CeuTv.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(BtXDk6CeuTv, "");
            }

            if (JkQDkOYQGxm.Text.Trim() != "" && !float.TryParse(JkQDkOYQGxm.Text, out value))
            {
                nwmDeGdaUcB.SelectedIndex = 3;
                wclDkR4gBcs.SetError(vc0Dkr0VgU6, zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(unchecked(-(1394420997)) ^ -1393900083));
                JkQDkOYQGxm.Focus();
                isValid = false;
            }
            else
            {
                wclDkR4gBcs.SetError(vc0Dkr0VgU6, "");
            }

            return isValid;
        }

        private bool ValidateAllInputs()
        {
            return NKxDepHEjcY() && ValidateThirdTabInputs() && ValidateZoneInputs();
        }

        private void frmWQDiagenesisInput_Load(object sender, System.EventArgs e)
        {
        }

        private void frmWQDiagenesisInput_HelpButtonClicked(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }

        private void frmWQDiagenesisInput_HelpRequested(object sender, global::System.Windows.Forms.HelpEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
            e.Handled = true;
        }

        private void txtNumZones_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == global::System.Windows.Forms.Keys.Return)
            {
                int count = 0;
                int.TryParse(JkQDkOYQGxm.Text, out count);
                WQ.NSMZ = count;
                SD.ResizeNSMZArrays(count);
                if (count > 0)
                {
                    I2tDkGGNBp1.Minimum = decimal.One;
                    I2tDkGGNBp1.Maximum = WQ.NSMZ;
                }
                else
                {
                    I2tDkGGNBp1.Minimum = decimal.Zero;
                    I2tDkGGNBp1.Maximum = decimal.Zero;
                }
            }
        }

        private void ParameterBox1_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void ParameterBox2_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void ParameterBox3_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void ParameterBox4_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void ParameterBox5_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void ParameterBox6_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void ParameterBox7_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void ParameterBox8_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void ParameterBox9_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void ParameterBox10_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void btnAddZone_Click(object sender, System.EventArgs e)
        {
            SaveCurrentZone();
            int count = WQ.NSMZ;
            count = count + 1;
            JkQDkOYQGxm.Text = count.ToString();
            WQ.NSMZ = count;
            SD.ResizeNSMZArrays(count);
            if (count > 0)
            {
                I2tDkGGNBp1.Minimum = decimal.One;
                I2tDkGGNBp1.Maximum = WQ.NSMZ;
            }
            else
            {
                I2tDkGGNBp1.Minimum = decimal.Zero;
                I2tDkGGNBp1.Maximum = decimal.Zero;
            }

            I2tDkGGNBp1.Value = count;
            I2tDkGGNBp1.Tag = I2tDkGGNBp1.Value;
            LoadCurrentZone();
        }

        private void SaveCurrentZone()
        {
            int index = ((int)(I2tDkGGNBp1.Value)) - 1;
            float.TryParse(upwDkhB4OYI.Text, out SD.Hsed[index]);
            float.TryParse(lRHDkJyQBeC.Text, out SD.W2[index]);
            float.TryParse(nu6DkXlyoje.Text, out SD.Dd[index]);
            float.TryParse(Fc6DkgHGod7.Text, out SD.Dp[index]);
            float.TryParse(nT2Dk9qrVna.Text, out SD.KNH4[index]);
            float.TryParse(Hw3DkklYF2j.Text, out SD.KNO31[index]);
            float.TryParse(jlpDk2xlDxP.Text, out SD.KNO32[index]);
            float.TryParse(bblDkeDTC7f.Text, out SD.DP1PO4[index]);
            float.TryParse(BtXDk6CeuTv.Text, out SD.SODmult[index]);
        }

        private void LoadCurrentZone()
        {
            int index = ((int)(I2tDkGGNBp1.Value)) - 1;
            if (SD.Hsed != null && index < SD.Hsed.Length)
            {
                upwDkhB4OYI.Text = SD.Hsed[index].ToString();
            }

            if (SD.W2 != null && index < SD.W2.Length)
            {
                lRHDkJyQBeC.Text = SD.W2[index].ToString();
            }

            if (SD.Dd != null && index < SD.Dd.Length)
            {
                nu6DkXlyoje.Text = SD.Dd[index].ToString();
            }

            if (SD.Dp != null && index < SD.Dp.Length)
            {
                Fc6DkgHGod7.Text = SD.Dp[index].ToString();
            }

            if (SD.KNH4 != null && index < SD.KNH4.Length)
            {
                nT2Dk9qrVna.Text = SD.KNH4[index].ToString();
            }

            if (SD.KNO31 != null && index < SD.KNO31.Length)
            {
                Hw3DkklYF2j.Text = SD.KNO31[index].ToString();
            }

            if (SD.KNO32 != null && index < SD.KNO32.Length)
            {
                jlpDk2xlDxP.Text = SD.KNO32[index].ToString();
            }

            if (SD.DP1PO4 != null && index < SD.DP1PO4.Length)
            {
                bblDkeDTC7f.Text = SD.DP1PO4[index].ToString();
            }

            if (SD.SODmult != null && index < SD.SODmult.Length)
            {
                BtXDk6CeuTv.Text = SD.SODmult[index].ToString();
            }
        }

        private void btnDeleteZone_Click(object sender, System.EventArgs e)
        {
            int count = WQ.NSMZ;
            int index = ((int)(I2tDkGGNBp1.Value)) - 1;
            if (System.Windows.Forms.MessageBox.Show(string.Format(zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(-979539361 << 4 ^ 1507766912), index + 1), EE_Config.ApplicationName(), System.Windows.Forms.MessageBoxButtons.OKCancel, global::System.Windows.Forms.MessageBoxIcon.Question).Equals(System.Windows.Forms.DialogResult.OK))
            {
                for (int n = index; n < count - 1; n++)
                {
                    SD.FNRP1[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.FNRP1[n + 1]);
                    SD.FNRP2[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.FNRP2[n + 1]);
                    SD.FNRP3[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.FNRP3[n + 1]);
                    SD.FPRP1[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.FPRP1[n + 1]);
                    SD.FPRP2[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.FPRP2[n + 1]);
                    SD.FPRP3[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.FPRP3[n + 1]);
                    SD.FCRP1[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.FCRP1[n + 1]);
                    SD.FCRP2[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.FCRP2[n + 1]);
                    SD.FCRP3[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.FCRP3[n + 1]);
                    SD.IZ[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<int>(SD.IZ[n + 1]);
                    SD.W2[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.W2[n + 1]);
                    SD.Hsed[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.Hsed[n + 1]);
                    SD.Dd[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.Dd[n + 1]);
                    SD.Dp[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.Dp[n + 1]);
                    SD.KNH4[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.KNH4[n + 1]);
                    SD.KNO31[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.KNO31[n + 1]);
                    SD.KNO32[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.KNO32[n + 1]);
                    SD.DP1PO4[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.DP1PO4[n + 1]);
                    SD.SODmult[n] = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float>(SD.SODmult[n + 1]);
                }

                for (int k = 0; k < SD.nBenTimes; k++)
                {
                    for (int n = index; n < count - 1; n++)
                    {
                        for (int m = 0; m < 7; m++)
                        {
                            SD.WQC47[m, k, n] = SD.WQC47[m, k, n + 1];
                        }
                    }
                }

                count = count - 1;
                JkQDkOYQGxm.Text = count.ToString();
                WQ.NSMZ = count;
                SD.ResizeNSMZArrays(count);
                if (count > 0)
                {
                    I2tDkGGNBp1.Minimum = decimal.One;
                    I2tDkGGNBp1.Maximum = WQ.NSMZ;
                }
                else
                {
                    I2tDkGGNBp1.Minimum = decimal.Zero;
                    I2tDkGGNBp1.Maximum = decimal.Zero;
                }

                LoadCurrentZone();
            }
        }

        private void Control_Click(object sender, System.EventArgs e)
        {
        }

    }
}
