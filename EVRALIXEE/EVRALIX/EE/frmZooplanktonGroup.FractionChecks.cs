/*
 * Checks that groups of fraction fields on the zooplankton form add up to one, and handles the
 * controls that add, remove and select zooplankton groups. Each Check method parses its text boxes
 * as floats, shows their sum in a total box and returns whether that sum is close to 1.0. The
 * Validating handlers call a Check method or a ckDeath method, then set or clear the error icon
 * and move focus. The group handlers share m_Classes, the combo box, the up-down control and
 * m_myWaterQualityModule. The m_SettingValue flag is raised around rebinding so that guarded
 * selection handlers return early.
 */
using System;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmZooplanktonGroup : System.Windows.Forms.Form
    {
        #region Event Handlers

        #region Begin/End condition set
        /// <summary>
        /// Runs ckDeathTotal over the mortality carbon fractions. On failure, the error goes on
        /// txtMortalityMarineZooC, the shared total box, while focus moves to the field this
        /// handler covers. The sibling handlers differ only in their message key and the field they
        /// focus.
        /// </summary>
        private void txtDOA_Validating(object sender, System.EventArgs e)
        {
            if (!ckDeathTotal())
            {
                errorProvider1.SetError(txtMortalityMarineZooC, HiddenStrings.EEStrings.Get(-979539361 << 4 ^ 1507271628));
                txtMortalityLPOCFractC.Focus();
            }
            else
            {
                // Clear removes every error icon the provider shows on the form, not only the one
                // on the total box.
                errorProvider1.Clear();
            }
        }

        private void txtDOB_Validating(object sender, System.EventArgs e)
        {
            if (!ckDeathTotal())
            {
                errorProvider1.SetError(txtMortalityMarineZooC, HiddenStrings.EEStrings.Get(unchecked(1262018005 - 1646246638) ^ -384260901));
                txtMortalityRPOCFractC.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void txtDOF_Validating(object sender, System.EventArgs e)
        {
            if (!ckDeathTotal())
            {
                errorProvider1.SetError(txtMortalityMarineZooC, HiddenStrings.EEStrings.Get(-1735819957 ^ -1735853193));
                txtMortalityDOCFractC.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Sums two fraction boxes into the C2N total box. An empty or whitespace box counts as 0,
        /// because TryParse is skipped and the variable keeps its 0.0f start. A box that fails to
        /// parse also counts as 0, since float.TryParse writes 0 to its out value on failure.
        /// </summary>
        private bool CheckZooplanktonFractions()
        {
            var fractionA = 0.0f;
            var fractionB = 0.0f;
            // The Trim check lets a blank box pass without an error. Only non-blank text that is
            // not a float gets the icon and focus.
            if (txtMetabolismDON.Text.Trim() != "" && !(float.TryParse(txtMetabolismDON.Text, out fractionA)))
            {
                errorProvider1.SetError(txtMetabolismDON, HiddenStrings.EEStrings.Get(-1607504012 >> 4 ^ -100437175));
                txtMetabolismDON.Focus();
            }
            else
            {
                // An empty message removes this box's error icon. A box that parses again after an
                // earlier failure is cleared here.
                errorProvider1.SetError(txtMetabolismDON, "");
            }

            if (txtMetabolismNH4.Text.Trim() != "" && !(float.TryParse(txtMetabolismNH4.Text, out fractionB)))
            {
                errorProvider1.SetError(txtMetabolismNH4, HiddenStrings.EEStrings.Get(785308945 >> 5 ^ 24638294));
                txtMetabolismNH4.Focus();
            }
            else
            {
                errorProvider1.SetError(txtMetabolismNH4, "");
            }

            // The sum is shown before the check, so the user sees the current total even when it
            // is wrong. With 0.3 and 0.7 the box receives the formatted value of their float sum.
            txtStoichiometricC2NOrg.Text = string.Format(HiddenStrings.EEStrings.Get(~1867380183 ^ -1867360250), (fractionA + fractionB));
            // Passes 1.0, the float sum widened to double, and a tolerance of 1E-06 to
            // Utilities.IsClose, and returns its result. The sum is a float, so typed fractions
            // need not add to exactly 1.0.
            return EVRALIX.Utilities.IsClose(1.0, (double)(fractionA + fractionB), 1E-06);
        }

        /// <summary>
        /// Works the same way as CheckZooplanktonFractions, but for the DOP and PO4 metabolism
        /// boxes, and writes the total to txtStoichiometricC2POrg.
        /// </summary>
        private bool CheckAlgaeFractions()
        {
            var fractionA = 0.0f;
            var fractionB = 0.0f;

            if (txtMetabolismDOP.Text.Trim() != "" && !(float.TryParse(txtMetabolismDOP.Text, out fractionA)))
            {
                errorProvider1.SetError(txtMetabolismDOP, HiddenStrings.EEStrings.Get(-1750658569 ^ 627969585 ^ -1295476104));
                txtMetabolismDOP.Focus();
            }
            else
            {
                errorProvider1.SetError(txtMetabolismDOP, "");
            }

            if (txtMetabolismPO4.Text.Trim() != "" && !(float.TryParse(txtMetabolismPO4.Text, out fractionB)))
            {
                errorProvider1.SetError(txtMetabolismPO4, HiddenStrings.EEStrings.Get(~1424388848 ^ -1424488271));
                txtMetabolismPO4.Focus();
            }
            else
            {
                errorProvider1.SetError(txtMetabolismPO4, "");
            }

            txtStoichiometricC2POrg.Text = string.Format(HiddenStrings.EEStrings.Get(-465711655 ^ -465723401), (fractionA + fractionB));
            return EVRALIX.Utilities.IsClose(1.0, (double)(fractionA + fractionB), 1E-06);
        }

        /// <summary>
        /// The error is shown on the C2N total box. Focus goes to the DON box after any Focus call
        /// made inside CheckZooplanktonFractions, so this later call decides where the cursor ends
        /// up.
        /// </summary>
        private void txtZooA_Validating(object sender, System.EventArgs e)
        {
            if (!CheckZooplanktonFractions())
            {
                errorProvider1.SetError(txtStoichiometricC2NOrg, HiddenStrings.EEStrings.Get(1543412711 ^ 1543445979));
                txtMetabolismDON.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void txtZooB_Validating(object sender, System.EventArgs e)
        {
            if (!CheckZooplanktonFractions())
            {
                errorProvider1.SetError(txtStoichiometricC2NOrg, HiddenStrings.EEStrings.Get(unchecked(-(1394420997)) ^ -1394387769));
                txtMetabolismNH4.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Counterpart of the Zoo handlers for the DOP and PO4 pair. A failed sum marks
        /// txtStoichiometricC2POrg.
        /// </summary>
        private void txtAlgaeA_Validating(object sender, System.EventArgs e)
        {
            if (!CheckAlgaeFractions())
            {
                errorProvider1.SetError(txtStoichiometricC2POrg, HiddenStrings.EEStrings.Get(87534535 ^ 87436795));
                txtMetabolismDOP.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void txtAlgaeB_Validating(object sender, System.EventArgs e)
        {
            if (!CheckAlgaeFractions())
            {
                errorProvider1.SetError(txtStoichiometricC2POrg, HiddenStrings.EEStrings.Get(~129881141 ^ -129782282));
                txtMetabolismPO4.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Does nothing. It fits any event that takes a sender and EventArgs.
        /// </summary>
        private void NoOpHandler(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Validates the four predation nitrogen fractions as one set. The error icon goes on
        /// txtPredationTargetOfZooPlU, the box that CheckNutrientFractions fills with the sum.
        /// </summary>
        private void txtNutrientsA_Validating(object sender, System.EventArgs e)
        {
            if (!CheckNutrientFractions())
            {
                errorProvider1.SetError(txtPredationTargetOfZooPlU, HiddenStrings.EEStrings.Get(587445569 ^ -1964034138 ^ -1444084517));
                txtPredationFractionNH4FractN.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Four-field version of the pair checks. Each of the LPON, RPON, DON and NH4 boxes is
        /// parsed, with blank or unparsable text counting as 0. For example, 0.25 in each box gives
        /// a sum of 1, which goes to IsClose. With the NH4 box left blank, the sum is 0.75.
        /// </summary>
        private bool CheckNutrientFractions()
        {
            var fractionA = 0.0f;
            var fractionB = 0.0f;
            var fractionC = 0.0f;
            var fractionD = 0.0f;

            // Each box is checked on its own, so several may show an error icon at once. The last
            // failing box takes focus, because each Focus call replaces the one before.
            if (txtPredationFractionLPONFractN.Text.Trim() != "" && !(float.TryParse(txtPredationFractionLPONFractN.Text, out fractionA)))
            {
                errorProvider1.SetError(txtPredationFractionLPONFractN, HiddenStrings.EEStrings.Get(unchecked(-(-259312068)) ^ 259345530));
                txtPredationFractionLPONFractN.Focus();
            }
            else
            {
                errorProvider1.SetError(txtPredationFractionLPONFractN, "");
            }

            if (txtPredationFractionRPONFractN.Text.Trim() != "" && !(float.TryParse(txtPredationFractionRPONFractN.Text, out fractionB)))
            {
                errorProvider1.SetError(txtPredationFractionRPONFractN, HiddenStrings.EEStrings.Get(unchecked(679318654 + -360028858) ^ 319192186));
                txtPredationFractionRPONFractN.Focus();
            }
            else
            {
                errorProvider1.SetError(txtPredationFractionRPONFractN, "");
            }

            if (txtPredationFractionDONFractN.Text.Trim() != "" && !(float.TryParse(txtPredationFractionDONFractN.Text, out fractionC)))
            {
                errorProvider1.SetError(txtPredationFractionDONFractN, HiddenStrings.EEStrings.Get(-656249745 ^ -656152111));
                txtPredationFractionDONFractN.Focus();
            }
            else
            {
                errorProvider1.SetError(txtPredationFractionDONFractN, "");
            }

            if (txtPredationFractionNH4FractN.Text.Trim() != "" && !(float.TryParse(txtPredationFractionNH4FractN.Text, out fractionD)))
            {
                errorProvider1.SetError(txtPredationFractionNH4FractN, HiddenStrings.EEStrings.Get(1162144935 ^ 1162176793));
                txtPredationFractionNH4FractN.Focus();
            }
            else
            {
                errorProvider1.SetError(txtPredationFractionNH4FractN, "");
            }

            // The total is written even when one of the boxes failed to parse. In that case the
            // total includes 0 for that box.
            txtPredationTargetOfZooPlU.Text = string.Format(HiddenStrings.EEStrings.Get(~1867380183 ^ -1867360250), (fractionA + fractionB + fractionC + fractionD));
            return EVRALIX.Utilities.IsClose(1.0, (double)(fractionA + fractionB + fractionC + fractionD), 1E-06);
        }

        private void txtNutrientsB_Validating(object sender, System.EventArgs e)
        {
            if (!CheckNutrientFractions())
            {
                errorProvider1.SetError(txtPredationTargetOfZooPlU, HiddenStrings.EEStrings.Get(2001387665 ^ 2001421997));
                txtPredationFractionDONFractN.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void txtNutrientsC_Validating(object sender, System.EventArgs e)
        {
            if (!CheckNutrientFractions())
            {
                errorProvider1.SetError(txtPredationTargetOfZooPlU, HiddenStrings.EEStrings.Get(844220550 ^ 844123834));
                txtPredationFractionRPONFractN.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void txtNutrientsD_Validating(object sender, System.EventArgs e)
        {
            if (!CheckNutrientFractions())
            {
                errorProvider1.SetError(txtPredationTargetOfZooPlU, HiddenStrings.EEStrings.Get(-541746003 ^ -541844847));
                txtPredationFractionLPONFractN.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Phosphorus mortality counterpart of the carbon handlers. ckDeathPhosphorusTotal decides
        /// the outcome, the error goes on txtMortalityMarineZooP, and focus goes to the field this
        /// handler covers.
        /// </summary>
        private void txtPhosA_Validating(object sender, System.EventArgs e)
        {
            if (!ckDeathPhosphorusTotal())
            {
                errorProvider1.SetError(txtMortalityMarineZooP, HiddenStrings.EEStrings.Get(-289089772 ^ -289058520));
                txtMortalityLPOP.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void txtPhosB_Validating(object sender, System.EventArgs e)
        {
            if (!ckDeathPhosphorusTotal())
            {
                errorProvider1.SetError(txtMortalityMarineZooP, HiddenStrings.EEStrings.Get(-1445686252 ^ -1445653976));
                txtMortalityRPOP.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void txtPhosC_Validating(object sender, System.EventArgs e)
        {
            if (!ckDeathPhosphorusTotal())
            {
                errorProvider1.SetError(txtMortalityMarineZooP, HiddenStrings.EEStrings.Get(unchecked(-814769718 + 260628345) ^ -554041473));
                txtMortalityDOP.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void txtPhosD_Validating(object sender, System.EventArgs e)
        {
            if (!ckDeathPhosphorusTotal())
            {
                errorProvider1.SetError(txtMortalityMarineZooP, HiddenStrings.EEStrings.Get(1247486763 ^ 1247454487));
                txtMortalityPO4.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Silica mortality counterpart. A false result from ckDeathSilicaTotal marks
        /// txtMortalitySi and moves focus to one of the silica boxes.
        /// </summary>
        private void txtSilicaA_Validating(object sender, System.EventArgs e)
        {
            if (!ckDeathSilicaTotal())
            {
                errorProvider1.SetError(txtMortalitySi, HiddenStrings.EEStrings.Get(-212853004 ^ -212756280));
                txtMortalitySilicaSU.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void txtSilicaB_Validating(object sender, System.EventArgs e)
        {
            if (!ckDeathSilicaTotal())
            {
                errorProvider1.SetError(txtMortalitySi, HiddenStrings.EEStrings.Get(-564937786 ^ -565035526));
                txtMortalitySilicaSA.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void txtSilicaC_Validating(object sender, System.EventArgs e)
        {
            if (!ckDeathSilicaTotal())
            {
                errorProvider1.SetError(txtMortalitySi, HiddenStrings.EEStrings.Get(unchecked(-(-1128854551)) ^ 1128886827));
                txtMortalitySilicaSU.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Sums the two silica predation boxes, txtPredationSU_Fic and txtPredationSA_Fic. The
        /// total is written to txtPredationTargetOfZooPlSi, and the method returns whether that
        /// total is close to 1.0.
        /// </summary>
        private bool CheckCarbonFractions()
        {
            var fractionA = 0.0f;
            var fractionB = 0.0f;
            if (txtPredationSU_Fic.Text.Trim() != "" && !(float.TryParse(txtPredationSU_Fic.Text, out fractionA)))
            {
                errorProvider1.SetError(txtPredationSU_Fic, HiddenStrings.EEStrings.Get(435681046 ^ 435581608));
                txtPredationSU_Fic.Focus();
            }
            else
            {
                errorProvider1.SetError(txtPredationSU_Fic, "");
            }

            if (txtPredationSA_Fic.Text.Trim() != "" && !(float.TryParse(txtPredationSA_Fic.Text, out fractionB)))
            {
                errorProvider1.SetError(txtPredationSA_Fic, HiddenStrings.EEStrings.Get(368546410 >> 2 ^ 92037412));
                txtPredationSA_Fic.Focus();
            }
            else
            {
                errorProvider1.SetError(txtPredationSA_Fic, "");
            }

            txtPredationTargetOfZooPlSi.Text = string.Format(HiddenStrings.EEStrings.Get(1191104363 ^ 1191091525), (fractionA + fractionB));
            return EVRALIX.Utilities.IsClose(1.0, (double)(fractionA + fractionB), 1E-06);
        }

        /// <summary>
        /// Same pattern for the LPOC and RPOC predation boxes, with the total written to
        /// txtPredationTargetOfZooPlC.
        /// </summary>
        private bool CheckParticulateFractions()
        {
            var fractionA = 0.0f;
            var fractionB = 0.0f;
            if (txtPredationFractionLPOC_C.Text.Trim() != "" && !(float.TryParse(txtPredationFractionLPOC_C.Text, out fractionA)))
            {
                errorProvider1.SetError(txtPredationFractionLPOC_C, HiddenStrings.EEStrings.Get(-1979914693 ^ -1979882619));
                txtPredationFractionLPOC_C.Focus();
            }
            else
            {
                errorProvider1.SetError(txtPredationFractionLPOC_C, "");
            }
            if (txtPredationFractionRPOC_C.Text.Trim() != "" && !(float.TryParse(txtPredationFractionRPOC_C.Text, out fractionB)))
            {
                errorProvider1.SetError(txtPredationFractionRPOC_C, HiddenStrings.EEStrings.Get(-628761013 ^ -628859915));
                txtPredationFractionRPOC_C.Focus();
            }
            else
            {
                errorProvider1.SetError(txtPredationFractionRPOC_C, "");
            }

            txtPredationTargetOfZooPlC.Text = string.Format(HiddenStrings.EEStrings.Get(~-1546326241 ^ 1546339022), (fractionA + fractionB));
            return EVRALIX.Utilities.IsClose(1.0, (double)(fractionA + fractionB), 1E-06);
        }

        /// <summary>
        /// Handlers for the silica predation pair. Each one marks the total box on failure and
        /// focuses the box it covers.
        /// </summary>
        private void txtCarbA_Validating(object sender, System.EventArgs e)
        {
            if (!CheckCarbonFractions())
            {
                errorProvider1.SetError(txtPredationTargetOfZooPlSi, HiddenStrings.EEStrings.Get(~-635665781 ^ 635632456));
                txtPredationSU_Fic.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void txtCarbB_Validating(object sender, System.EventArgs e)
        {
            if (!CheckCarbonFractions())
            {
                errorProvider1.SetError(txtPredationTargetOfZooPlSi, HiddenStrings.EEStrings.Get(unchecked(367687729 - -402334483) ^ 769924472));
                txtPredationSA_Fic.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Handlers for the particulate carbon pair, built the same way around
        /// CheckParticulateFractions.
        /// </summary>
        private void txtPartA_Validating(object sender, System.EventArgs e)
        {
            if (!CheckParticulateFractions())
            {
                errorProvider1.SetError(txtPredationTargetOfZooPlC, HiddenStrings.EEStrings.Get(~-1546326241 ^ 1546295004));
                txtPredationFractionLPOC_C.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void txtPartB_Validating(object sender, System.EventArgs e)
        {
            if (!CheckParticulateFractions())
            {
                errorProvider1.SetError(txtPredationTargetOfZooPlC, HiddenStrings.EEStrings.Get(1451493529 ^ 1451593381));
                txtPredationFractionRPOC_C.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }
        #endregion

        /// <summary>
        /// Opens the zone dialog modally, centred on this form. The dialog receives the model, the
        /// water quality module, the zooplankton module and the current group. Only an OK result
        /// copies the module's NWQZ into txtZCNQ. Cancel leaves the box unchanged.
        /// </summary>
        private void cmdPOMZone_Click(object sender, System.EventArgs e)
        {
            // zooplanktonModule may still be null here if no group has been added yet, because it
            // is created only when groups are added.
            frmWQZones zonesForm = new frmWQZones(m_Model, m_myWaterQualityModule, zooplanktonModule, m_ZooplanktonKineticClass);

            EVRALIX.Utilities.SetControlCenter(this, zonesForm);
            if (zonesForm.ShowDialog(this).Equals(System.Windows.Forms.DialogResult.OK))
            {
                txtZCNQ.Text = m_myWaterQualityModule.NWQZ.ToString();
            }
        }

        private void lstZooPlankton_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Returns early while another handler is rebinding or setting values. Without this, a
            // rebind would reload the controls for a half-updated selection.
            if (m_SettingValue)
                return;

            // GetControls runs before the switch, while m_ZooplanktonKineticClass still refers to
            // the group that was selected before.
            GetControls();
            var selectedIndex = cboZooPlanktonKinetClass.SelectedIndex;
            // Skips the switch when the list is empty or nothing is selected. A SelectedIndex of
            // -1 is below the lower bound.
            if (m_Classes.Count > 0 && EVRALIX.Utilities.IsBetween(selectedIndex, 0.0, m_Classes.Count - 1))
            {
                // The up-down control is 1-based and the combo is 0-based: index 2 shows as 3.
                // This runs before the flag is raised, so numClass_ValueChanged may run and set
                // the same index back on the combo.
                udZooPlanktonClasses.Value = selectedIndex + 1;
                m_ZooplanktonKineticClass = m_Classes[selectedIndex];
                m_SettingValue = true;
                enableButtons();
                enableButtons();
                m_SettingValue = false;
            }
        }

        /// <summary>
        /// Resizes m_Classes to the count typed in numZooplanktonClass. Non-numeric or negative
        /// text leaves everything unchanged. Groups are removed from the end, or added with the
        /// next 1-based numbers, and then the selector and the up-down control are brought into
        /// line with the new count.
        /// </summary>
        private void txtNumClasses_Validating(object sender, System.EventArgs e)
        {
            var requestedCount = 0;
            if (int.TryParse(numZooplanktonClass.Text, out requestedCount) && requestedCount >= 0)
            {
                // The list may be null before the first group exists, so it is created on demand.
                m_Classes = m_Classes ?? new System.Collections.Generic.List<EVRALIX.EFDC.ZooplanktonClass>();
                var count = m_Classes.Count;
                // Shrinking works from the last group backwards, so the surviving groups keep
                // their positions. Going from 5 to 3 groups removes index 4, then index 3.
                for (; count > requestedCount; count += -1)
                {
                    m_Classes.RemoveAt(count - 1);
                    // Keeps the entries of m_myWaterQualityModule in step with the groups. Group k (1-based)
                    // sits at 19 + m_NAlgae + k - 1. With m_NAlgae = 2, dropping group 3
                    // removes entry 23.
                    m_myWaterQualityModule.RemoveAt(19 + m_NAlgae + count - 1);
                }

                // Growing from 2 to 4 creates groups numbered 3 and 4. Each one is sized from the
                // current NWQZ and the model's NALGAE, and named from the format string with its
                // number.
                while (count < requestedCount)
                {
                    count += 1;
                    var newClass = new EVRALIX.EFDC.ZooplanktonClass(count, m_myWaterQualityModule.NWQZ, m_Model.NALGAE);
                    newClass.Name = string.Format(HiddenStrings.EEStrings.Get(unchecked(-602619929 + -708005354) ^ -1310479951), count);
                    EVRALIX.EFDC.ZooplanktonClass addedClass = newClass;
                    m_Classes.Add(addedClass);
                }

                // The index is saved before rebinding, because clearing DataSource resets the
                // selection.
                var selectedIndex = cboZooPlanktonKinetClass.SelectedIndex;
                m_SettingValue = true;
                // Setting DataSource to null first forces the combo to reread the list. Assigning
                // the same list object again would not refresh it.
                cboZooPlanktonKinetClass.DataSource = null;
                cboZooPlanktonKinetClass.DataSource = m_Classes;
                m_SettingValue = false;
                if (m_Classes.Count > 0)
                {
                    // Reselects the old index after rebinding, or the last group when the list
                    // is now shorter. The flag is already cleared, so this fires a real selection
                    // change.
                    cboZooPlanktonKinetClass.SelectedIndex = Math.Min(selectedIndex, m_Classes.Count - 1);
                }

                // The up-down control's range follows the new count. With zero groups it is
                // disabled.
                udZooPlanktonClasses.Maximum = requestedCount;
                udZooPlanktonClasses.Enabled = requestedCount > 0;

                if (udZooPlanktonClasses.Value > requestedCount)
                {
                    udZooPlanktonClasses.Value = requestedCount;
                }

                // When groups exist, the up-down control never stays at 0, so it always points at
                // a real group. With a count of 2 and a value of 0, it moves to 1.
                if (udZooPlanktonClasses.Value == 0m && requestedCount > 0m)
                {
                    udZooPlanktonClasses.Value = 1;
                }

                // The zooplankton module is created the first time a positive count is applied. It
                // is passed to the zone dialog later.
                if (zooplanktonModule == null)
                {
                    zooplanktonModule = new EVRALIX.EFDC.ZooplanktonModule(m_Model);
                }
            }
        }

        /// <summary>
        /// Enter applies the count at once, without waiting for focus to leave the box. The
        /// KeyEventArgs is passed on as plain EventArgs.
        /// </summary>
        private void txtNumClasses_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                txtNumClasses_Validating(sender, e);
            }
        }

        /// <summary>
        /// Maps the 1-based up-down value to the combo index. A value of 3 selects index 2. Values
        /// outside the list, such as 0 with no groups, are ignored.
        /// </summary>
        private void numClass_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_SettingValue)
            {
                return;
            }

            // The decimal value is converted to int. The up-down control holds whole numbers here,
            // so no fraction is lost.
            var classIndex = (int)(udZooPlanktonClasses.Value - 1);
            if (EVRALIX.Utilities.IsBetween(classIndex, 0.0, m_Classes.Count - 1))
            {
                cboZooPlanktonKinetClass.SelectedIndex = classIndex;
            }
        }

        /// <summary>
        /// When m_Changed comes out true, the combo is rebound to m_Classes and the same index is
        /// selected again. m_SettingValue is raised for the whole step, so guarded handlers return
        /// early while the list redraws the names.
        /// </summary>
        private void txtName_Validating(object sender, System.EventArgs e)
        {
            m_Changed = m_ZooplanktonKineticClass != null && txtName.Name != m_ZooplanktonKineticClass.Name;
            if (m_Changed)
            {
                var selectedIndex = cboZooPlanktonKinetClass.SelectedIndex;
                m_SettingValue = true;
                cboZooPlanktonKinetClass.DataSource = null;
                cboZooPlanktonKinetClass.DataSource = m_Classes;
                cboZooPlanktonKinetClass.SelectedIndex = selectedIndex;
                m_SettingValue = false;
            }
        }

        /// <summary>
        /// Shared handler that marks the form as edited. Nothing in this file resets m_Changed
        /// except txtName_Validating.
        /// </summary>
        private void Field_Changed(object sender, System.EventArgs e)
        {
            m_Changed = true;
        }

        /// <summary>
        /// Enter runs the name check at once, as the count box does for its own check.
        /// </summary>
        private void txtName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                txtName_Validating(sender, e);
            }
        }

        /// <summary>
        /// Deletes the group shown in the up-down control after an OK/Cancel confirmation that
        /// names it. Cancel or an out-of-range value does nothing.
        /// </summary>
        private void cmdDelete_Click(object sender, System.EventArgs e)
        {
            // The 1-based up-down value becomes a list index. A value of 0, with no groups, gives
            // -1 and is rejected by the range check.
            var classIndex = (int)(udZooPlanktonClasses.Value - 1);
            if (EVRALIX.Utilities.IsBetween(classIndex, 0.0, m_Classes.Count - 1))
            {
                if (System.Windows.Forms.MessageBox.Show(string.Format(HiddenStrings.EEStrings.Get(unchecked(-(-259312068)) ^ 259395994), m_Classes[classIndex].Name), EE_Config.ApplicationName(), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question).Equals(System.Windows.Forms.DialogResult.OK))
                {
                    // Entries after classIndex move down by one. The selector and the m_myWaterQualityModule
                    // entry are adjusted to match.
                    m_Classes.RemoveAt(classIndex);
                    // This rebinding does not raise m_SettingValue, unlike the other rebinding
                    // paths.
                    cboZooPlanktonKinetClass.DataSource = null;
                    cboZooPlanktonKinetClass.DataSource = m_Classes;
                    // The count box is updated to match the list. Setting Text does not raise
                    // Validating, so txtNumClasses_Validating does not run again here.
                    numZooplanktonClass.Text = m_Classes.Count.ToString();
                    var count = m_Classes.Count;
                    udZooPlanktonClasses.Maximum = count;
                    udZooPlanktonClasses.Enabled = count > 0;
                    // Unlike the other paths, deleting also moves Minimum: 1 while groups remain,
                    // 0 when the list is empty.
                    udZooPlanktonClasses.Minimum = count > 0 ? 1 : 0;
                    // Deleting the last of 3 groups leaves a count of 2. A value of 3 is then
                    // clamped to 2, so the up-down control again points at an existing group.
                    if (udZooPlanktonClasses.Value > count)
                    {
                        udZooPlanktonClasses.Value = count;
                    }

                    if (udZooPlanktonClasses.Value == 0m && count > 0m)
                    {
                        udZooPlanktonClasses.Value = 1;
                    }

                    // The index is 0-based here, so this is the same slot as 19 + m_NAlgae + k
                    // - 1 for the 1-based group k.
                    m_myWaterQualityModule.RemoveAt(19 + m_NAlgae + classIndex);
                }
            }
        }

        /// <summary>
        /// Puts back the list held in m_Classesbk, then closes the modal form with a Cancel result.
        /// Setting DialogResult on a modal form closes it.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // This assigns the backup reference itself. Edits to m_myWaterQualityModule made
            // during the session are not part of that backup.
            this.m_Classes = m_Classesbk;
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Appends one group numbered Count + 1, updates the count box and rebinds the selector.
        /// The previous selection is kept, so the new group is not selected automatically.
        /// </summary>
        private void cmdNew_Click(object sender, System.EventArgs e)
        {
            m_Classes = m_Classes ?? new System.Collections.Generic.List<EVRALIX.EFDC.ZooplanktonClass>();
            var count = m_Classes.Count;
            count += 1;
            // The new group is sized from the current NWQZ and NALGAE, as in
            // txtNumClasses_Validating. From 2 groups, this creates group 3.
            EVRALIX.EFDC.ZooplanktonClass newClass = new ZooplanktonClass(count, m_myWaterQualityModule.NWQZ, m_Model.NALGAE);
            newClass.Name = string.Format(HiddenStrings.EEStrings.Get(2104714646 ^ 2104606170), count);
            EVRALIX.EFDC.ZooplanktonClass addedClass = newClass;
            m_Classes.Add(addedClass);
            numZooplanktonClass.Text = count.ToString();
            var selectedIndex = cboZooPlanktonKinetClass.SelectedIndex;
            m_SettingValue = true;
            cboZooPlanktonKinetClass.DataSource = null;
            cboZooPlanktonKinetClass.DataSource = m_Classes;
            m_SettingValue = false;
            if (m_Classes.Count > 0)
            {
                // A saved index of -1 stays -1 after the rebind, so the selector stays empty.
                cboZooPlanktonKinetClass.SelectedIndex = selectedIndex;
            }

            udZooPlanktonClasses.Maximum = count;
            // count is at least 1 after the increment, so the up-down control is always enabled
            // here.
            udZooPlanktonClasses.Enabled = count > 0;

            if (udZooPlanktonClasses.Value > count)
            {
                udZooPlanktonClasses.Value = count;
            }

            if (udZooPlanktonClasses.Value == 0m && count > 0m)
            {
                udZooPlanktonClasses.Value = 1;
            }

            if (zooplanktonModule == null)
            {
                zooplanktonModule = new EVRALIX.EFDC.ZooplanktonModule(m_Model);
            }
        }

        private void cmdOkay_Click(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region Protected decls

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true. Managed objects must not be
            // touched from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base Dispose runs on both the disposing and the finalizer path, so the form's
            // own resources are released either way.
            base.Dispose(disposing);
        }
        #endregion
    }
}
