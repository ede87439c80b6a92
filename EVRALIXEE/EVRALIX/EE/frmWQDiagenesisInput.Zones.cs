using System;

namespace EVRALIX.EE
{
    public partial class frmWQDiagenesisInput : global::System.Windows.Forms.Form
    {

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool ValidateThirdTabInputs()
        {
            bool isValid = true;
            float value = 0.0f;
            if (TextBox2.Text.Trim() != "" && !float.TryParse(TextBox2.Text, out value))
            {
                TabControl1.SelectedIndex = 2;
                ErrorProvider1.SetError(Label8, HiddenStrings.EEStrings.Get(~1867380183 ^ -1866857208));
                TextBox2.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label8, "");
            }

            if (TextBox3.Text.Trim() != "" && !float.TryParse(TextBox3.Text, out value))
            {
                TabControl1.SelectedIndex = 2;
                ErrorProvider1.SetError(Label9, HiddenStrings.EEStrings.Get(~-1546326241 ^ 1545805634));
                TextBox3.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label9, "");
            }

            if (TextBox4.Text.Trim() != "" && !float.TryParse(TextBox4.Text, out value))
            {
                TabControl1.SelectedIndex = 2;
                ErrorProvider1.SetError(Label10, HiddenStrings.EEStrings.Get(279283912 ^ 279812304));
                TextBox4.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label10, "");
            }

            if (TextBox5.Text.Trim() != "" && !float.TryParse(TextBox5.Text, out value))
            {
                TabControl1.SelectedIndex = 2;
                ErrorProvider1.SetError(Label11, HiddenStrings.EEStrings.Get(-1735819957 ^ -1736348365));
                TextBox5.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label11, "");
            }

            if (TextBox6.Text.Trim() != "" && !float.TryParse(TextBox6.Text, out value))
            {
                TabControl1.SelectedIndex = 2;
                ErrorProvider1.SetError(Label12, HiddenStrings.EEStrings.Get(~-1546326241 ^ 1545797676));
                TextBox6.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label12, "");
            }

            if (TextBox7.Text.Trim() != "" && !float.TryParse(TextBox7.Text, out value))
            {
                TabControl1.SelectedIndex = 2;
                ErrorProvider1.SetError(Label13, HiddenStrings.EEStrings.Get(722003583 ^ 721483579));
                TextBox7.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label13, "");
            }

            if (TextBox8.Text.Trim() != "" && !float.TryParse(TextBox8.Text, out value))
            {
                TabControl1.SelectedIndex = 2;
                ErrorProvider1.SetError(Label14, HiddenStrings.EEStrings.Get(-402020454 ^ -402540988));
                TextBox8.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label14, "");
            }

            if (TextBox9.Text.Trim() != "" && !float.TryParse(TextBox9.Text, out value))
            {
                TabControl1.SelectedIndex = 2;
                ErrorProvider1.SetError(Label15, HiddenStrings.EEStrings.Get(~-1144502855 ^ 1145022524));
                TextBox9.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label15, "");
            }

            if (TextBox10.Text.Trim() != "" && !float.TryParse(TextBox10.Text, out value))
            {
                TabControl1.SelectedIndex = 2;
                ErrorProvider1.SetError(Label16, HiddenStrings.EEStrings.Get(1396931732 ^ 1397452688));
                TextBox10.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label16, "");
            }

            if (TextBox11.Text.Trim() != "" && !float.TryParse(TextBox11.Text, out value))
            {
                TabControl1.SelectedIndex = 2;
                ErrorProvider1.SetError(Label17, HiddenStrings.EEStrings.Get(-649676458 >> 6 ^ -9631343));
                TextBox11.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label17, "");
            }

            return isValid;
        }

        private bool ValidateZoneInputs()
        {
            bool isValid = true;
            float value = 0.0f;
            if (TextBox12.Text.Trim() != "" && !float.TryParse(TextBox12.Text, out value))
            {
                TabControl1.SelectedIndex = 3;
                ErrorProvider1.SetError(Label18, HiddenStrings.EEStrings.Get(116573156 ^ 117100574));
                TextBox12.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label18, "");
            }

            if (TextBox13.Text.Trim() != "" && !float.TryParse(TextBox13.Text, out value))
            {
                TabControl1.SelectedIndex = 3;
                ErrorProvider1.SetError(Label19, HiddenStrings.EEStrings.Get(-1735819957 ^ -1736349435));
                TextBox13.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label19, "");
            }

            if (TextBox14.Text.Trim() != "" && !float.TryParse(TextBox14.Text, out value))
            {
                TabControl1.SelectedIndex = 3;
                ErrorProvider1.SetError(Label20, HiddenStrings.EEStrings.Get(841039941 ^ 841569495));
                TextBox14.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label20, "");
            }

            if (TextBox15.Text.Trim() != "" && !float.TryParse(TextBox15.Text, out value))
            {
                TabControl1.SelectedIndex = 3;
                ErrorProvider1.SetError(Label21, HiddenStrings.EEStrings.Get(~1867380183 ^ -1866850610));
                TextBox15.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label21, "");
            }

            if (TextBox16.Text.Trim() != "" && !float.TryParse(TextBox16.Text, out value))
            {
                TabControl1.SelectedIndex = 3;
                ErrorProvider1.SetError(Label22, HiddenStrings.EEStrings.Get(unchecked(-602619929 + -708005354) ^ -1310104401));
                TextBox16.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label22, "");
            }

            if (TextBox17.Text.Trim() != "" && !float.TryParse(TextBox17.Text, out value))
            {
                TabControl1.SelectedIndex = 3;
                ErrorProvider1.SetError(Label23, HiddenStrings.EEStrings.Get(-124136686 ^ -124664152));
                TextBox17.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label23, "");
            }

            if (TextBox18.Text.Trim() != "" && !float.TryParse(TextBox18.Text, out value))
            {
                TabControl1.SelectedIndex = 3;
                ErrorProvider1.SetError(Label24, HiddenStrings.EEStrings.Get(1004576597 ^ 1005095293));
                TextBox18.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label24, "");
            }

            if (TextBox19.Text.Trim() != "" && !float.TryParse(TextBox19.Text, out value))
            {
                TabControl1.SelectedIndex = 3;
                ErrorProvider1.SetError(Label25, HiddenStrings.EEStrings.Get(1947294410 ^ -1481966143 ^ -743198307));
                TextBox19.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label25, "");
            }

            if (TextBox20.Text.Trim() != "" && !float.TryParse(TextBox20.Text, out value))
            {
                TabControl1.SelectedIndex = 3;
                ErrorProvider1.SetError(TextBox20, HiddenStrings.EEStrings.Get(2001387665 ^ 2000868961));
                TextBox20.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(TextBox20, "");
            }

            if (TextBox21.Text.Trim() != "" && !float.TryParse(TextBox21.Text, out value))
            {
                TabControl1.SelectedIndex = 3;
                ErrorProvider1.SetError(Label26, HiddenStrings.EEStrings.Get(unchecked(-(1394420997)) ^ -1393900083));
                TextBox21.Focus();
                isValid = false;
            }
            else
            {
                ErrorProvider1.SetError(Label26, "");
            }

            return isValid;
        }

        private bool ValidateAllInputs()
        {
            return VerifyProp() && ValidateThirdTabInputs() && ValidateZoneInputs();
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
                int.TryParse(TextBox21.Text, out count);
                WQ.NSMZ = count;
                SD.ResizeNSMZArrays(count);
                if (count > 0)
                {
                    NumericUpDown1.Minimum = decimal.One;
                    NumericUpDown1.Maximum = WQ.NSMZ;
                }
                else
                {
                    NumericUpDown1.Minimum = decimal.Zero;
                    NumericUpDown1.Maximum = decimal.Zero;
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
            TextBox21.Text = count.ToString();
            WQ.NSMZ = count;
            SD.ResizeNSMZArrays(count);
            if (count > 0)
            {
                NumericUpDown1.Minimum = decimal.One;
                NumericUpDown1.Maximum = WQ.NSMZ;
            }
            else
            {
                NumericUpDown1.Minimum = decimal.Zero;
                NumericUpDown1.Maximum = decimal.Zero;
            }

            NumericUpDown1.Value = count;
            NumericUpDown1.Tag = NumericUpDown1.Value;
            LoadCurrentZone();
        }

        private void SaveCurrentZone()
        {
            int index = ((int)(NumericUpDown1.Value)) - 1;
            // With no zones the spinner shows 0 and there is no zone to save.
            if (index < 0)
            {
                return;
            }

            float.TryParse(TextBox12.Text, out SD.Hsed[index]);
            float.TryParse(TextBox13.Text, out SD.W2[index]);
            float.TryParse(TextBox14.Text, out SD.Dd[index]);
            float.TryParse(TextBox15.Text, out SD.Dp[index]);
            float.TryParse(TextBox16.Text, out SD.KNH4[index]);
            float.TryParse(TextBox17.Text, out SD.KNO31[index]);
            float.TryParse(TextBox18.Text, out SD.KNO32[index]);
            float.TryParse(TextBox19.Text, out SD.DP1PO4[index]);
            float.TryParse(TextBox20.Text, out SD.SODmult[index]);
        }

        private void LoadCurrentZone()
        {
            int index = ((int)(NumericUpDown1.Value)) - 1;
            // With no zones the spinner shows 0 and there is no zone to show.
            if (index < 0)
            {
                return;
            }

            if (SD.Hsed != null && index < SD.Hsed.Length)
            {
                TextBox12.Text = SD.Hsed[index].ToString();
            }

            if (SD.W2 != null && index < SD.W2.Length)
            {
                TextBox13.Text = SD.W2[index].ToString();
            }

            if (SD.Dd != null && index < SD.Dd.Length)
            {
                TextBox14.Text = SD.Dd[index].ToString();
            }

            if (SD.Dp != null && index < SD.Dp.Length)
            {
                TextBox15.Text = SD.Dp[index].ToString();
            }

            if (SD.KNH4 != null && index < SD.KNH4.Length)
            {
                TextBox16.Text = SD.KNH4[index].ToString();
            }

            if (SD.KNO31 != null && index < SD.KNO31.Length)
            {
                TextBox17.Text = SD.KNO31[index].ToString();
            }

            if (SD.KNO32 != null && index < SD.KNO32.Length)
            {
                TextBox18.Text = SD.KNO32[index].ToString();
            }

            if (SD.DP1PO4 != null && index < SD.DP1PO4.Length)
            {
                TextBox19.Text = SD.DP1PO4[index].ToString();
            }

            if (SD.SODmult != null && index < SD.SODmult.Length)
            {
                TextBox20.Text = SD.SODmult[index].ToString();
            }
        }

        private void btnDeleteZone_Click(object sender, System.EventArgs e)
        {
            int count = WQ.NSMZ;
            int index = ((int)(NumericUpDown1.Value)) - 1;
            if (System.Windows.Forms.MessageBox.Show(string.Format(HiddenStrings.EEStrings.Get(-979539361 << 4 ^ 1507766912), index + 1), EE_Config.ApplicationName(), System.Windows.Forms.MessageBoxButtons.OKCancel, global::System.Windows.Forms.MessageBoxIcon.Question).Equals(System.Windows.Forms.DialogResult.OK))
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
                TextBox21.Text = count.ToString();
                WQ.NSMZ = count;
                SD.ResizeNSMZArrays(count);
                if (count > 0)
                {
                    NumericUpDown1.Minimum = decimal.One;
                    NumericUpDown1.Maximum = WQ.NSMZ;
                }
                else
                {
                    NumericUpDown1.Minimum = decimal.Zero;
                    NumericUpDown1.Maximum = decimal.Zero;
                }

                LoadCurrentZone();
            }
        }

        private void Control_Click(object sender, System.EventArgs e)
        {
        }

    }
}
