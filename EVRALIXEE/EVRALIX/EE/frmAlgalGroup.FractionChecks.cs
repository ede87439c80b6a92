/*
 * Checks groups of numeric text entries on the form whose values must add up to 1, and handles the
 * checkboxes and keys tied to them. Each ValidateFractionGroupN method parses its group's text
 * boxes, marks any that fail to parse through the shared errorProvider, writes the group's sum
 * into its sum label and reports whether that sum is close to 1. The CheckGroupNAtValueM handlers
 * call the matching validator and, when it fails, put an error on the sum label and move focus to
 * their own text box, overriding any focus the validator set. Checkbox handlers switch dependent
 * controls on or off. ApplyControls, which pressing Return also reaches, runs GetControls and then
 * reassigns WQ from m_WQ.
 */
namespace EVRALIX.EE
{
    using System;
    using System.Windows.Forms;

    public partial class frmAlgalGroup : Form
    {
        /// <summary>
        /// Parses the three group 1 boxes, marks each bad one, shows their sum in lblGroup1Sum and
        /// returns whether that sum is close to 1. A blank box counts as 0, so entries 0.25, 0.75
        /// and blank give a sum of 1 and pass.
        /// </summary>
        private bool ValidateFractionGroup1()
        {
            // While the form is being initialized, this reports success at once, so handlers fired
            // while values load neither flag errors nor rewrite the sum label.
            if (isInitializing)
            {
                return true;
            }
            // Each value starts at 0, so a blank box adds nothing to the sum.
            float value1 = 0;
            float value2 = 0;
            float value3 = 0;
            // Only text that is non-blank after trimming is parsed. When TryParse fails it sets
            // value1 to 0, so an entry such as "abc" is flagged but still counts as 0 in the sum
            // below.
            if (txtGroup1Value1.Text.Trim() != "" && !float.TryParse(txtGroup1Value1.Text, out value1))
            {
                errorProvider.SetError(txtGroup1Value1, EncodedText.Table.Get(-402020454 ^ -402120156));
                // Each failing box takes focus in turn, so when several are bad the last one
                // checked ends up focused.
                txtGroup1Value1.Focus();
            }
            else
            {
                // Setting an empty message removes any error icon left on this box by an earlier
                // check.
                errorProvider.SetError(txtGroup1Value1, "");
            }
            if (txtGroup1Value2.Text.Trim() != "" && !float.TryParse(txtGroup1Value2.Text, out value2))
            {
                errorProvider.SetError(txtGroup1Value2, EncodedText.Table.Get(1424425023 ^ 1424393601));
                txtGroup1Value2.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup1Value2, "");
            }
            if (txtGroup1Value3.Text.Trim() != "" && !float.TryParse(txtGroup1Value3.Text, out value3))
            {
                errorProvider.SetError(txtGroup1Value3, EncodedText.Table.Get(unchecked(-2029942482 - 2071907510) ^ 193149382));
                txtGroup1Value3.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup1Value3, "");
            }
            // The sum label is updated even when a box failed to parse, using a format string from
            // EncodedText.Table, so the user sees the current total.
            lblGroup1Sum.Text =
                string.Format(EncodedText.Table.Get(946153512 << 5 ^ 212162350), value1 + value2 + value3);
            // The sum is passed to Utilities.IsClose against 1 with a tolerance of 1E-06, not
            // compared for exact equality. Float sums of decimal entries such as 0.1 are seldom
            // exactly 1.
            return EVRALIX.Utilities.IsClose(1, value1 + value2 + value3, 1E-06);
        }

        /// <summary>
        /// Applies the same steps as group 1 to four boxes. For example, 0.1, 0.2, 0.3 and 0.4 give
        /// a float sum close to 1 and the method returns true, while 0.5 with three blanks gives
        /// 0.5 and returns false.
        /// </summary>
        private bool ValidateFractionGroup2()
        {
            if (isInitializing)
            {
                return true;
            }
            float value1 = 0;
            float value2 = 0;
            float value3 = 0;
            float value4 = 0;
            // The trimmed text only decides whether to parse; the untrimmed text is parsed.
            // TryParse allows leading and trailing white space and reads the number in the current
            // culture, so the decimal separator follows system settings.
            if (txtGroup2Value1.Text.Trim() != "" && !float.TryParse(txtGroup2Value1.Text, out value1))
            {
                errorProvider.SetError(txtGroup2Value1, EncodedText.Table.Get(722003583 ^ 722035649));
                txtGroup2Value1.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup2Value1, "");
            }
            if (txtGroup2Value2.Text.Trim() != "" && !float.TryParse(txtGroup2Value2.Text, out value2))
            {
                errorProvider.SetError(txtGroup2Value2, EncodedText.Table.Get(-1592106431 ^ -1592006657));
                txtGroup2Value2.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup2Value2, "");
            }
            if (txtGroup2Value3.Text.Trim() != "" && !float.TryParse(txtGroup2Value3.Text, out value3))
            {
                errorProvider.SetError(txtGroup2Value3, EncodedText.Table.Get(2104714646 ^ 2104680488));
                txtGroup2Value3.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup2Value3, "");
            }
            if (txtGroup2Value4.Text.Trim() != "" && !float.TryParse(txtGroup2Value4.Text, out value4))
            {
                errorProvider.SetError(txtGroup2Value4, EncodedText.Table.Get(-1735819957 ^ -1735853835));
                txtGroup2Value4.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup2Value4, "");
            }
            // The four-value sum is shown even when the check fails, so the user can see how far
            // it is from 1.
            lblGroup2Sum.Text =
                string.Format(EncodedText.Table.Get(-1662198512 ^ -1662218434), value1 + value2 + value3 + value4);

            // Only the total is tested, so negative entries or values above 1 pass when they
            // balance out. For example, 1.5, -0.5, 0 and 0 give 1.
            return EVRALIX.Utilities.IsClose(1, value1 + value2 + value3 + value4, 1E-06);
        }

        /// <summary>
        /// Checks the four group 3 boxes the same way and shows their sum in lblGroup3Sum. The
        /// CheckGroup3AtValue handlers call it and decide the sum label's error from its result.
        /// </summary>
        private bool ValidateFractionGroup3()
        {
            if (isInitializing)
            {
                return true;
            }
            float value1 = 0;
            float value2 = 0;
            float value3 = 0;
            float value4 = 0;
            // A box that fails to parse gets its own error icon here. The group-level error on the
            // sum label is set by the calling handler, not by this method.
            if (txtGroup3Value1.Text.Trim() != "" && !float.TryParse(txtGroup3Value1.Text, out value1))
            {
                errorProvider.SetError(txtGroup3Value1, EncodedText.Table.Get(841039941 ^ 841008635));
                txtGroup3Value1.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup3Value1, "");
            }
            if (txtGroup3Value2.Text.Trim() != "" && !float.TryParse(txtGroup3Value2.Text, out value2))
            {
                errorProvider.SetError(txtGroup3Value2, EncodedText.Table.Get(1004576597 ^ 1004608235));
                txtGroup3Value2.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup3Value2, "");
            }
            if (txtGroup3Value3.Text.Trim() != "" && !float.TryParse(txtGroup3Value3.Text, out value3))
            {
                errorProvider.SetError(txtGroup3Value3, EncodedText.Table.Get(unchecked(-(-802676743)) ^ 802579897));
                txtGroup3Value3.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup3Value3, "");
            }
            if (txtGroup3Value4.Text.Trim() != "" && !float.TryParse(txtGroup3Value4.Text, out value4))
            {
                errorProvider.SetError(txtGroup3Value4, EncodedText.Table.Get(~129881141 ^ -129782156));
                txtGroup3Value4.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup3Value4, "");
            }
            // The label shows the total before the closeness test, so a failing sum of, say, 0.9
            // is still displayed.
            lblGroup3Sum.Text =
                string.Format(EncodedText.Table.Get(unchecked(367687729 - -402334483) ^ 770034026), value1 + value2 + value3 + value4);

            return EVRALIX.Utilities.IsClose(1, value1 + value2 + value3 + value4, 1E-06);
        }

        /// <summary>
        /// Two-value version of the check. Entries 0.6 and 0.4 give 1 and pass. The check changes
        /// only error marks and the label, never the entered values.
        /// </summary>
        private bool ValidateFractionGroup4()
        {
            if (isInitializing)
            {
                return true;
            }
            float value1 = 0;
            float value2 = 0;
            // These boxes are switched on only while chkGroups4And5 is checked, but this method
            // reads their text either way.
            if (txtGroup4Value1.Text.Trim() != "" && !float.TryParse(txtGroup4Value1.Text, out value1))
            {
                errorProvider.SetError(txtGroup4Value1, EncodedText.Table.Get(unchecked(-(1394420997)) ^ -1394387131));
                txtGroup4Value1.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup4Value1, "");
            }
            if (txtGroup4Value2.Text.Trim() != "" && !float.TryParse(txtGroup4Value2.Text, out value2))
            {
                errorProvider.SetError(txtGroup4Value2, EncodedText.Table.Get(~1867380183 ^ -1867280490));
                txtGroup4Value2.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup4Value2, "");
            }
            lblGroup4Sum.Text =
                string.Format(EncodedText.Table.Get(755366490 ^ 755345524), value1 + value2);
            return EVRALIX.Utilities.IsClose(1, value1 + value2, 1E-06);
        }

        /// <summary>
        /// Two-value check for group 5, with the same rules as group 4. A single entry of 1 with
        /// the other box blank also passes, because blank counts as 0.
        /// </summary>
        private bool ValidateFractionGroup5()
        {
            if (isInitializing)
            {
                return true;
            }
            float value1 = 0;
            float value2 = 0;
            if (txtGroup5Value1.Text.Trim() != "" && !float.TryParse(txtGroup5Value1.Text, out value1))
            {
                errorProvider.SetError(txtGroup5Value1, EncodedText.Table.Get(~1418312919 ^ -1418213738));
                txtGroup5Value1.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup5Value1, "");
            }
            if (txtGroup5Value2.Text.Trim() != "" && !float.TryParse(txtGroup5Value2.Text, out value2))
            {
                errorProvider.SetError(txtGroup5Value2, EncodedText.Table.Get(1189325770 ^ 1189228148));
                txtGroup5Value2.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup5Value2, "");
            }
            lblGroup5Sum.Text =
                string.Format(EncodedText.Table.Get(-124136686 ^ -124157636), value1 + value2);
            return EVRALIX.Utilities.IsClose(1, value1 + value2, 1E-06);
        }

        /// <summary>
        /// Four-value check for group 6. The sum goes to lblGroup6Sum, and the result drives the
        /// CheckGroup6AtValue handlers.
        /// </summary>
        private bool ValidateFractionGroup6()
        {
            if (isInitializing)
            {
                return true;
            }
            float value1 = 0;
            float value2 = 0;
            float value3 = 0;
            float value4 = 0;
            // Any parse error message is set on the box itself. Focus moves to the last bad box,
            // unless a calling handler moves it again.
            if (txtGroup6Value1.Text.Trim() != "" && !float.TryParse(txtGroup6Value1.Text, out value1))
            {
                errorProvider.SetError(txtGroup6Value1, EncodedText.Table.Get(785308945 >> 5 ^ 24638294));
                txtGroup6Value1.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup6Value1, "");
            }
            if (txtGroup6Value2.Text.Trim() != "" && !float.TryParse(txtGroup6Value2.Text, out value2))
            {
                errorProvider.SetError(txtGroup6Value2, EncodedText.Table.Get(116573156 ^ 116606554));
                txtGroup6Value2.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup6Value2, "");
            }
            if (txtGroup6Value3.Text.Trim() != "" && !float.TryParse(txtGroup6Value3.Text, out value3))
            {
                errorProvider.SetError(txtGroup6Value3, EncodedText.Table.Get(-715007528 ^ -715105178));
                txtGroup6Value3.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup6Value3, "");
            }
            if (txtGroup6Value4.Text.Trim() != "" && !float.TryParse(txtGroup6Value4.Text, out value4))
            {
                errorProvider.SetError(txtGroup6Value4, EncodedText.Table.Get(unchecked(926649025 + -1612466031) ^ -685848852));
                txtGroup6Value4.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup6Value4, "");
            }
            lblGroup6Sum.Text =
                string.Format(EncodedText.Table.Get(-1904949066 ^ 1251708884 ^ -990964404), value1 + value2 + value3 + value4);
            return EVRALIX.Utilities.IsClose(1, value1 + value2 + value3 + value4, 1E-06);
        }

        /// <summary>
        /// Four-value check for group 7, following the same parse, mark, sum and compare steps as
        /// the other groups.
        /// </summary>
        private bool ValidateFractionGroup7()
        {
            if (isInitializing)
            {
                return true;
            }
            float value1 = 0;
            float value2 = 0;
            float value3 = 0;
            float value4 = 0;
            if (txtGroup7Value1.Text.Trim() != "" && !float.TryParse(txtGroup7Value1.Text, out value1))
            {
                errorProvider.SetError(txtGroup7Value1, EncodedText.Table.Get(unchecked(-602619929 + -708005354) ^ -1310657469));
                txtGroup7Value1.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup7Value1, "");
            }
            if (txtGroup7Value2.Text.Trim() != "" && !float.TryParse(txtGroup7Value2.Text, out value2))
            {
                errorProvider.SetError(txtGroup7Value2, EncodedText.Table.Get(2104714646 ^ 2104680488));
                txtGroup7Value2.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup7Value2, "");
            }
            if (txtGroup7Value3.Text.Trim() != "" && !float.TryParse(txtGroup7Value3.Text, out value3))
            {
                errorProvider.SetError(txtGroup7Value3, EncodedText.Table.Get(1926056488 ^ 1926025110));
                txtGroup7Value3.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup7Value3, "");
            }
            if (txtGroup7Value4.Text.Trim() != "" && !float.TryParse(txtGroup7Value4.Text, out value4))
            {
                errorProvider.SetError(txtGroup7Value4, EncodedText.Table.Get(~1582417295 ^ -1582317618));
                txtGroup7Value4.Focus();
            }
            else
            {
                errorProvider.SetError(txtGroup7Value4, "");
            }
            // The label is written before the return value is computed, so it reflects the newest
            // entries even when the check fails.
            lblGroup7Sum.Text =
                string.Format(EncodedText.Table.Get(-111779355 ^ -111791157), value1 + value2 + value3 + value4);
            return EVRALIX.Utilities.IsClose(1, value1 + value2 + value3 + value4, 1E-06);
        }

        /// <summary>
        /// Calls GetControls first and then assigns the WQ property from the m_WQ field.
        /// HandleKeyDown calls this method directly on Return, so both paths run the two steps in
        /// the same order.
        /// </summary>
        private void ApplyControls(object sender, EventArgs e)
        {
            GetControls();
            WQ = m_WQ;
        }

        /// <summary>
        /// Attaches hover text from EncodedText.Table to toolTipTarget and chkOptionB. Each call
        /// builds a new ToolTip instance rather than reusing one.
        /// </summary>
        private void SetToolTips()
        {
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(toolTipTarget, EncodedText.Table.Get(1191104363 ^ 1191135887));
            toolTip.SetToolTip(chkOptionB,
                                  EncodedText.Table.Get(2104714646 ^ 2104681352));
        }

        /// <summary>
        /// Switches the four group 4 and 5 boxes and groups4And5Extra on together only while
        /// chkGroups4And5 is checked. Only Enabled changes, not the text, so disabled boxes still
        /// feed ValidateFractionGroup4 and ValidateFractionGroup5.
        /// </summary>
        private void chkGroups4And5_CheckedChanged(object sender, EventArgs e)
        {
            txtGroup5Value1.Enabled = chkGroups4And5.Checked;
            txtGroup5Value2.Enabled = chkGroups4And5.Checked;
            txtGroup4Value1.Enabled = chkGroups4And5.Checked;
            txtGroup4Value2.Enabled = chkGroups4And5.Checked;
            groups4And5Extra.Enabled = chkGroups4And5.Checked;
        }

        /// <summary>
        /// Works in reverse of the other checkbox handlers: checking chkOptionB disables its four
        /// dependent controls, and unchecking it enables them.
        /// </summary>
        private void chkOptionB_CheckedChanged(object sender, EventArgs e)
        {
            optionBDependent1.Enabled = !chkOptionB.Checked;
            optionBDependent2.Enabled = !chkOptionB.Checked;
            optionBDependent3.Enabled = !chkOptionB.Checked;
            optionBDependent4.Enabled = !chkOptionB.Checked;
        }

        /// <summary>
        /// Ties the Enabled state of four controls directly to chkOptionC being checked.
        /// </summary>
        private void chkOptionC_CheckedChanged(object sender, EventArgs e)
        {
            optionCDependent1.Enabled = chkOptionC.Checked;
            optionCDependent2.Enabled = chkOptionC.Checked;
            optionCDependent3.Enabled = chkOptionC.Checked;
            optionCDependent4.Enabled = chkOptionC.Checked;
        }

        /// <summary>
        /// Ties one control's Enabled state to chkOptionD.
        /// </summary>
        private void chkOptionD_CheckedChanged(object sender, EventArgs e)
        {
            optionDDependent.Enabled = chkOptionD.Checked;
        }

        /// <summary>
        /// Runs the group 1 check. On failure it marks lblGroup1Sum and focuses txtGroup1Value2; on
        /// success it clears the label's error.
        /// </summary>
        private void CheckGroup1AtValue2(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup1())
            {
                // While isInitializing is set the validator returns true, so this branch never
                // runs during initialization and the label error is cleared instead.
                errorProvider.SetError(lblGroup1Sum,
                                    EncodedText.Table.Get(unchecked(-(-259312068)) ^ 259346424));
                // This Focus call comes after any made inside the validator, so this box ends up
                // focused even when another box failed to parse.
                txtGroup1Value2.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup1Sum, "");
            }
        }

        /// <summary>
        /// Same as the other group 1 handlers, but focus returns to txtGroup1Value1 when the sum
        /// check fails.
        /// </summary>
        private void CheckGroup1AtValue1(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup1())
            {
                errorProvider.SetError(lblGroup1Sum,
                                    EncodedText.Table.Get(-667032687 ^ 1318815818 ^ -1767379481));
                txtGroup1Value1.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup1Sum, "");
            }
        }

        /// <summary>
        /// Group 1 handler that sends focus back to txtGroup1Value3 on failure.
        /// </summary>
        private void CheckGroup1AtValue3(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup1())
            {
                errorProvider.SetError(lblGroup1Sum,
                                    EncodedText.Table.Get(unchecked(-(-1951455934)) ^ 1951489154));
                txtGroup1Value3.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup1Sum, "");
            }
        }

        /// <summary>
        /// Runs the group 3 check and, on failure, sets an error on lblGroup3Sum and focuses
        /// txtGroup3Value2. A passing check clears that error.
        /// </summary>
        private void CheckGroup3AtValue2(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup3())
            {
                errorProvider.SetError(lblGroup3Sum, EncodedText.Table.Get(unchecked(-602619929 + -708005354) ^ -1310656575));
                txtGroup3Value2.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup3Sum, "");
            }
        }

        /// <summary>
        /// Group 3 handler that focuses txtGroup3Value1 when the sum is not close to 1.
        /// </summary>
        private void CheckGroup3AtValue1(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup3())
            {
                errorProvider.SetError(lblGroup3Sum, EncodedText.Table.Get(1984545335 << 4 ^ 1688053068));
                txtGroup3Value1.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup3Sum, "");
            }
        }

        /// <summary>
        /// Group 3 handler that focuses txtGroup3Value3 on failure.
        /// </summary>
        private void CheckGroup3AtValue3(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup3())
            {
                errorProvider.SetError(lblGroup3Sum, EncodedText.Table.Get(unchecked(1243022969 + -291405253) ^ 951651976));
                txtGroup3Value3.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup3Sum, "");
            }
        }

        /// <summary>
        /// Group 3 handler that focuses txtGroup3Value4 on failure.
        /// </summary>
        private void CheckGroup3AtValue4(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup3())
            {
                errorProvider.SetError(lblGroup3Sum,
                                    EncodedText.Table.Get(-1265281856 << 4 ^ 1230293564));
                txtGroup3Value4.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup3Sum, "");
            }
        }

        /// <summary>
        /// Runs the two-value group 4 check. If it fails, it marks lblGroup4Sum and focuses
        /// txtGroup4Value1; otherwise it clears the label error.
        /// </summary>
        private void CheckGroup4AtValue1(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup4())
            {
                errorProvider.SetError(lblGroup4Sum,
                                    EncodedText.Table.Get(435681046 ^ 435581226));
                txtGroup4Value1.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup4Sum, "");
            }
        }

        /// <summary>
        /// Group 4 handler that focuses txtGroup4Value2 on failure.
        /// </summary>
        private void CheckGroup4AtValue2(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup4())
            {
                errorProvider.SetError(lblGroup4Sum,
                                    EncodedText.Table.Get(unchecked(-(621508173)) ^ -621473905));
                txtGroup4Value2.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup4Sum, "");
            }
        }

        /// <summary>
        /// Runs the group 7 check and, if the sum is not close to 1, marks lblGroup7Sum and focuses
        /// txtGroup7Value1.
        /// </summary>
        private void CheckGroup7AtValue1(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup7())
            {
                errorProvider.SetError(lblGroup7Sum, EncodedText.Table.Get(368546410 >> 2 ^ 92037798));
                txtGroup7Value1.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup7Sum, "");
            }
        }

        /// <summary>
        /// Runs the group 2 check. On failure it marks lblGroup2Sum and focuses txtGroup2Value2; a
        /// passing sum clears the mark.
        /// </summary>
        private void CheckGroup2AtValue2(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup2())
            {
                errorProvider.SetError(lblGroup2Sum,
                                    EncodedText.Table.Get(-1285479248 ^ -1040590850 ^ 1922659698));
                txtGroup2Value2.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup2Sum, "");
            }
        }

        /// <summary>
        /// Group 2 handler that focuses txtGroup2Value1 on failure.
        /// </summary>
        private void CheckGroup2AtValue1(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup2())
            {
                errorProvider.SetError(lblGroup2Sum, EncodedText.Table.Get(1258307930 ^ 1258407782));
                txtGroup2Value1.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup2Sum, "");
            }
        }

        /// <summary>
        /// Group 2 handler that focuses txtGroup2Value3 on failure.
        /// </summary>
        private void CheckGroup2AtValue3(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup2())
            {
                errorProvider.SetError(lblGroup2Sum, EncodedText.Table.Get(~-1814783058 ^ 1814749805));
                txtGroup2Value3.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup2Sum, "");
            }
        }

        /// <summary>
        /// Group 2 handler that focuses txtGroup2Value4 on failure.
        /// </summary>
        private void CheckGroup2AtValue4(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup2())
            {
                errorProvider.SetError(lblGroup2Sum, EncodedText.Table.Get(435681046 ^ 435581226));
                txtGroup2Value4.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup2Sum, "");
            }
        }

        /// <summary>
        /// Group 7 handler that focuses txtGroup7Value2 when the check fails.
        /// </summary>
        private void CheckGroup7AtValue2(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup7())
            {
                errorProvider.SetError(lblGroup7Sum, EncodedText.Table.Get(128374093 ^ 128406385));
                txtGroup7Value2.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup7Sum, "");
            }
        }

        /// <summary>
        /// Group 7 handler that focuses txtGroup7Value3 when the check fails.
        /// </summary>
        private void CheckGroup7AtValue3(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup7())
            {
                errorProvider.SetError(lblGroup7Sum, EncodedText.Table.Get(778933192 ^ 778835444));
                txtGroup7Value3.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup7Sum, "");
            }
        }

        /// <summary>
        /// Group 7 handler that focuses txtGroup7Value4 when the check fails.
        /// </summary>
        private void CheckGroup7AtValue4(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup7())
            {
                errorProvider.SetError(lblGroup7Sum, EncodedText.Table.Get(-1514479675 << 3 ^ 769095700));
                txtGroup7Value4.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup7Sum, "");
            }
        }

        /// <summary>
        /// Runs the group 6 check and, on failure, marks lblGroup6Sum and focuses txtGroup6Value2.
        /// </summary>
        private void CheckGroup6AtValue2(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup6())
            {
                errorProvider.SetError(lblGroup6Sum,
                                    EncodedText.Table.Get(-667032687 ^ 1318815818 ^ -1767379481));
                txtGroup6Value2.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup6Sum, "");
            }
        }

        /// <summary>
        /// Group 6 handler that focuses txtGroup6Value1 on failure.
        /// </summary>
        private void CheckGroup6AtValue1(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup6())
            {
                errorProvider.SetError(lblGroup6Sum,
                                    EncodedText.Table.Get(-731545453 ^ -731642193));
                txtGroup6Value1.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup6Sum, "");
            }
        }

        /// <summary>
        /// Takes an event and does nothing with it.
        /// </summary>
        private void IgnoreEvent1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Group 6 handler that focuses txtGroup6Value3 on failure.
        /// </summary>
        private void CheckGroup6AtValue3(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup6())
            {
                errorProvider.SetError(lblGroup6Sum,
                                    EncodedText.Table.Get(54768780 ^ 54670000));
                txtGroup6Value3.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup6Sum, "");
            }
        }

        /// <summary>
        /// Group 6 handler that focuses txtGroup6Value4 on failure.
        /// </summary>
        private void CheckGroup6AtValue4(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup6())
            {
                errorProvider.SetError(lblGroup6Sum,
                                    EncodedText.Table.Get(unchecked(1024178455 - 1987982814) ^ -963902203));
                txtGroup6Value4.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup6Sum, "");
            }
        }

        /// <summary>
        /// Runs the two-value group 5 check. On failure it marks lblGroup5Sum and focuses
        /// txtGroup5Value1; on success it clears the mark.
        /// </summary>
        private void CheckGroup5AtValue1(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup5())
            {
                errorProvider.SetError(lblGroup5Sum,
                                    EncodedText.Table.Get(-1750658569 ^ 627969585 ^ -1295476230));
                txtGroup5Value1.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup5Sum, "");
            }
        }

        /// <summary>
        /// Group 5 handler that focuses txtGroup5Value2 on failure.
        /// </summary>
        private void CheckGroup5AtValue2(object sender, EventArgs e)
        {
            if (!ValidateFractionGroup5())
            {
                errorProvider.SetError(lblGroup5Sum, EncodedText.Table.Get(-124136686 ^ -124234450));
                txtGroup5Value2.Focus();
            }
            else
            {
                errorProvider.SetError(lblGroup5Sum, "");
            }
        }

        /// <summary>
        /// Takes an event and does nothing with it.
        /// </summary>
        private void IgnoreEvent2(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Treats the Return key as a request to apply the controls; every other key passes through
        /// untouched.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The KeyEventArgs is passed on as plain EventArgs, which ApplyControls does not
                // read.
                ApplyControls(sender, e);
            }
        }
    }
}
