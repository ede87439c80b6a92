using System;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Summary description for frmZooplanktonGroup.
    /// </summary>
    public partial class frmZooplanktonGroup : Form
    {
        /// <summary>
        /// UPdate this class with edit control values.
        /// </summary>
        public void GetControls()
        {
            // Without a bound group there is nothing to write into, so the sum labels are left as
            // they are.
            if (this.theZooplanktonGroup == null)
                return;

            // The raw text is copied first and then replaced by its cleaned form, so the stored
            // name never keeps characters that ReplaceIllegalFileChars replaces with '_'.
            this.theZooplanktonGroup.Name = this.txtName.Text;
            this.theZooplanktonGroup.Name = EVRALIX.Utilities.ReplaceIllegalFileChars(this.theZooplanktonGroup.Name, '_');

            // When float.TryParse fails it sets its out argument to 0, so a blank or unparsable
            // box silently writes 0 into the field rather than keeping the old value. The same
            // holds for every TryParse call below.
            float.TryParse(this.txtStoichiometryNitrogen.Text,   out this.theZooplanktonGroup.stoichiometry.nitrogen_to_carbon_ratio);
            float.TryParse(this.txtStoichiometryPhosphorus.Text, out this.theZooplanktonGroup.stoichiometry.phosphorus_to_carbon_ratio);
            float.TryParse(this.txtStoichiometrySilica.Text,     out this.theZooplanktonGroup.stoichiometry.silica_to_carbon_ratio);

            float.TryParse(this.txtGrazingOfLPOC.Text,       out this.theZooplanktonGroup.grazing.utilization_of_LPOC);
            float.TryParse(this.txtGrazingOfRPOC.Text,       out this.theZooplanktonGroup.grazing.utilization_of_RPOC);
            float.TryParse(this.txtGrazingOfZOOPL.Text,      out this.theZooplanktonGroup.grazing.utilization_of_ZOOPL);
            float.TryParse(this.txtGrazingOfDOC.Text,        out this.theZooplanktonGroup.grazing.utilization_of_DOC);
            float.TryParse(this.txtGrazingCarbonThreshold.Text, out this.theZooplanktonGroup.grazing.carbon_threshold);
            float.TryParse(this.txtGrazingHalfDensity.Text,  out this.theZooplanktonGroup.grazing.halved_grazing_prey_density);
            float.TryParse(this.txtGrazingMaximumRation.Text,out this.theZooplanktonGroup.grazing.maximum_ration);

            float.TryParse(this.txtGrazingLowerTemperature.Text, out this.theZooplanktonGroup.grazing.optimal_grazing.lower_temperature);
            float.TryParse(this.txtGrazingUpperTemperature.Text, out this.theZooplanktonGroup.grazing.optimal_grazing.upper_temperature);
            float.TryParse(this.txtGrazingLowerCoefficient.Text, out this.theZooplanktonGroup.grazing.optimal_grazing.lower_coefficient);
            float.TryParse(this.txtGrazingUpperCoefficient.Text, out this.theZooplanktonGroup.grazing.optimal_grazing.upper_coefficient);

            float.TryParse(this.txtMetabolismReferenceTemperature.Text, out this.theZooplanktonGroup.metabolism.reference_temperature);
            float.TryParse(this.txtMetabolismEffectSalinity.Text,       out this.theZooplanktonGroup.metabolism.effect_of_temperature);
            float.TryParse(this.txtMetabolismReferenceRate.Text,        out this.theZooplanktonGroup.metabolism.reference_rate);
            float.TryParse(this.txtMetabolismDON.Text,                  out this.theZooplanktonGroup.metabolism.fraction_of_nitrogen.DON);
            float.TryParse(this.txtMetabolismNH4.Text,                  out this.theZooplanktonGroup.metabolism.fraction_of_nitrogen.NH4);
            // The sum labels show what was actually stored after parsing, so a mistyped entry
            // appears here as a missing share of the total.
            this.lblMetabolismNitrogenSum.Text = string.Format("{0}", this.theZooplanktonGroup.metabolism.fraction_of_nitrogen.DON +
                                                                      this.theZooplanktonGroup.metabolism.fraction_of_nitrogen.NH4);
            float.TryParse(this.txtMetabolismDOP.Text, out this.theZooplanktonGroup.metabolism.fraction_of_phosphorus.DOP);
            float.TryParse(this.txtMetabolismPO4.Text, out this.theZooplanktonGroup.metabolism.fraction_of_phosphorus.PO4);
            this.lblMetabolismPhosphorusSum.Text = string.Format("{0}", this.theZooplanktonGroup.metabolism.fraction_of_phosphorus.DOP +
                                                                      this.theZooplanktonGroup.metabolism.fraction_of_phosphorus.PO4);

            float.TryParse(this.txtPredationReferenceTemperature.Text, out this.theZooplanktonGroup.predation.reference_temperature);
            float.TryParse(this.txtPredationEffectTemperature.Text,    out this.theZooplanktonGroup.predation.effect_of_temperature);
            float.TryParse(this.txtPredationReferenceRate.Text,        out this.theZooplanktonGroup.predation.reference_rate);

            float.TryParse(this.txtPredationLPOC.Text, out this.theZooplanktonGroup.predation.fraction_of_carbon.LPOC);
            float.TryParse(this.txtPredationRPOC.Text, out this.theZooplanktonGroup.predation.fraction_of_carbon.RPOC);
            float.TryParse(this.txtPredationDOC.Text, out this.theZooplanktonGroup.predation.fraction_of_carbon.DOC);
            this.lblPredationCarbonSum.Text = string.Format("{0}", this.theZooplanktonGroup.predation.fraction_of_carbon.LPOC +
                                                                   this.theZooplanktonGroup.predation.fraction_of_carbon.RPOC +
                                                                   this.theZooplanktonGroup.predation.fraction_of_carbon.DOC);

            float.TryParse(this.txtPredationLPON.Text, out this.theZooplanktonGroup.predation.fraction_of_nitrogen.LPON);
            float.TryParse(this.txtPredationRPON.Text, out this.theZooplanktonGroup.predation.fraction_of_nitrogen.RPON);
            float.TryParse(this.txtPredationDON.Text,  out this.theZooplanktonGroup.predation.fraction_of_nitrogen.DON);
            float.TryParse(this.txtPredationNH4.Text,  out this.theZooplanktonGroup.predation.fraction_of_nitrogen.NH4);
            this.lblPredationNitrogenSum.Text = string.Format("{0}", this.theZooplanktonGroup.predation.fraction_of_nitrogen.LPON +
                                                                     this.theZooplanktonGroup.predation.fraction_of_nitrogen.RPON +
                                                                     this.theZooplanktonGroup.predation.fraction_of_nitrogen.DON + 
                                                                     this.theZooplanktonGroup.predation.fraction_of_nitrogen.NH4);
            
            float.TryParse(this.txtPredationLPOP.Text, out this.theZooplanktonGroup.predation.fraction_of_phosphorus.LPOP);
            float.TryParse(this.txtPredationRPOP.Text, out this.theZooplanktonGroup.predation.fraction_of_phosphorus.RPOP);
            float.TryParse(this.txtPredationDOP.Text,  out this.theZooplanktonGroup.predation.fraction_of_phosphorus.DOP);
            float.TryParse(this.txtPredationPO4.Text,  out this.theZooplanktonGroup.predation.fraction_of_phosphorus.PO4);
            this.lblPredationNitrogenSum.Text = string.Format("{0}", this.theZooplanktonGroup.predation.fraction_of_phosphorus.LPOP +
                                                                      this.theZooplanktonGroup.predation.fraction_of_phosphorus.RPOP +
                                                                      this.theZooplanktonGroup.predation.fraction_of_phosphorus.DOP +
                                                                      this.theZooplanktonGroup.predation.fraction_of_phosphorus.PO4);

            float.TryParse(this.txtPredationSU.Text, out this.theZooplanktonGroup.predation.fraction_of_silica.SU);
            float.TryParse(this.txtPredationSA.Text, out this.theZooplanktonGroup.predation.fraction_of_silica.SA);
            this.lblPredationSilicaSum.Text = string.Format("{0}", this.theZooplanktonGroup.predation.fraction_of_silica.SA + 
                                                                  this.theZooplanktonGroup.predation.fraction_of_silica.SU);


            // Only the death fractions are enforced to sum to one before this method runs. The
            // metabolism and predation sums are displayed but never block the write.
            float.TryParse(this.txtDeathCriticalDO.Text, out this.theZooplanktonGroup.death.critical_DO);
            float.TryParse(this.txtDeathZeroDOrate.Text, out this.theZooplanktonGroup.death.zero_DO_rate);

            float.TryParse(this.txtDeathLPOC.Text, out this.theZooplanktonGroup.death.fraction_of_carbon.LPOC);
            float.TryParse(this.txtDeathRPOC.Text, out this.theZooplanktonGroup.death.fraction_of_carbon.RPOC);
            float.TryParse(this.txtDeathDOC.Text, out this.theZooplanktonGroup.death.fraction_of_carbon.DOC);
            this.lblDeathCarbonSum.Text = string.Format("{0}", this.theZooplanktonGroup.death.fraction_of_carbon.LPOC +
                                                                this.theZooplanktonGroup.death.fraction_of_carbon.RPOC +
                                                                this.theZooplanktonGroup.death.fraction_of_carbon.DOC);

            float.TryParse(this.txtDeathLPON.Text, out this.theZooplanktonGroup.death.fraction_of_nitrogen.LPON);
            float.TryParse(this.txtDeathRPON.Text, out this.theZooplanktonGroup.death.fraction_of_nitrogen.RPON);
            float.TryParse(this.txtDeathDON.Text,  out this.theZooplanktonGroup.death.fraction_of_nitrogen.DON);
            float.TryParse(this.txtDeathNH4.Text,  out this.theZooplanktonGroup.death.fraction_of_nitrogen.NH4);
            this.lblDeathNitrogenSum.Text = string.Format("{0}", this.theZooplanktonGroup.death.fraction_of_nitrogen.LPON +
                                                                 this.theZooplanktonGroup.death.fraction_of_nitrogen.RPON +
                                                                 this.theZooplanktonGroup.death.fraction_of_nitrogen.DON +
                                                                 this.theZooplanktonGroup.death.fraction_of_nitrogen.NH4);

            float.TryParse(this.txtDeathLPOP.Text, out this.theZooplanktonGroup.death.fraction_of_phosphorus.LPOP);
            float.TryParse(this.txtDeathRPOP.Text, out this.theZooplanktonGroup.death.fraction_of_phosphorus.RPOP);
            float.TryParse(this.txtDeathDOP.Text,  out this.theZooplanktonGroup.death.fraction_of_phosphorus.DOP);
            float.TryParse(this.txtDeathPO4.Text,  out this.theZooplanktonGroup.death.fraction_of_phosphorus.PO4);
            this.lblDeathPhosphorusSum.Text = string.Format("{0}", this.theZooplanktonGroup.death.fraction_of_phosphorus.LPOP +
                                                                   this.theZooplanktonGroup.death.fraction_of_phosphorus.RPOP +
                                                                   this.theZooplanktonGroup.death.fraction_of_phosphorus.DOP +
                                                                   this.theZooplanktonGroup.death.fraction_of_phosphorus.PO4);

            float.TryParse(this.txtDeathSU.Text, out this.theZooplanktonGroup.death.fraction_of_silica.SU);
            float.TryParse(this.txtDeathSA.Text, out this.theZooplanktonGroup.death.fraction_of_silica.SA);
            this.lblDeathSilicaSum.Text = string.Format("{0}", this.theZooplanktonGroup.death.fraction_of_silica.SA+
                                                              this.theZooplanktonGroup.death.fraction_of_silica.SU);

            // Assign to the output class.
            this.theZooplanktonGroup.predator_flag = this.chkPredator.Checked ? 1 : 0;
            this.theZooplanktonGroup.prey_flag     = this.chkPrey.Checked     ? 1 : 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The || chain stops at the first check that fails, so later checks do not run and
            // their sum labels and error marks are not refreshed. All four death groups must sum
            // to one before anything is written to the group.
            if (!ckDeathTotal() || !ckDeathNitrogenTotal() || !ckDeathPhosphorusTotal() || !ckDeathSilicaTotal())    return;

            // Fields are copied only after every check has passed, so a rejected OK leaves the
            // group exactly as it was.
            GetControls();
            // Setting DialogResult on a modally shown form closes it, so this must stay after
            // GetControls.
            this.DialogResult = DialogResult.OK;
        }

        private void InitToolTips()
        {
            // A new ToolTip component is created on every call, so this should run once per form.
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this.txtName, "The name should be 25 characters or less in length.");
        }

        private void btnSetallAlgaePrefOption_Click(object sender, EventArgs e)
        {
            int i;
            float val;
            // GenOpts is shared static state read by frmOptionView, so it must be fully filled in
            // before the dialog is created.
            EVRALIX.EE_General.GenOpts.Caption = "Set of Zooplankton to Algae Preference";
            // This assumes that both PhytoModule.Classes and grazing.utilization_of_algae hold at
            // least NALGAE entries. If either holds fewer, indexing throws.
            EVRALIX.EE_General.GenOpts.nOpts = EEMainForm.NALGAE;
            
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            // Fresh arrays are sized to nOpts, so nothing from an earlier use of GenOpts carries
            // over.
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            for (i = 0; i < EVRALIX.EE_General.GenOpts.nOpts; i++)
            {
                EVRALIX.EE_General.GenOpts.Prompt[i] = string.Format("Zooplankton's preference for {0}?", EEMainForm.PhytoModule.Classes[i].Name);
                // The current preferences are passed as text defaults, and the dialog returns the
                // edited text in the same Def array.
                EVRALIX.EE_General.GenOpts.Def[i] = this.theZooplanktonGroup.grazing.utilization_of_algae[i].ToString();
            }

            EVRALIX.frmOptionView dlg = new EVRALIX.frmOptionView(null);
            EVRALIX.Utilities.SetControlCenter(this, dlg);
            // Cancel leaves every preference unchanged.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                for (i = 0; i < EVRALIX.EE_General.GenOpts.nOpts; i++)
                {
                    // Any entry that does not parse becomes 0, since TryParse sets val to 0 on
                    // failure.
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[i], out val);
                    this.theZooplanktonGroup.grazing.utilization_of_algae[i] = val;
                }
            }
        }

        private void chkPredator_CheckedChanged(object sender, EventArgs e)
        {
            // Setting Checked to the value it already has raises no CheckedChanged event. The
            // toggle between the two handlers therefore ends after one bounce and leaves exactly
            // one box checked.
            chkPrey.Checked = !chkPredator.Checked;
        }

        private void chkPrey_CheckedChanged(object sender, EventArgs e)
        {
            chkPredator.Checked = !chkPrey.Checked;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each listed tab index sends its own fixed tracking code. Indexes without a case send
            // nothing.
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    EVRALIX.TrackLogs.InsertCode(1290003, "");
                    break;
                case 1:
                    EVRALIX.TrackLogs.InsertCode(1290004, "");
                    break;
                case 3:
                    EVRALIX.TrackLogs.InsertCode(1290005, "");
                    break;
                case 4:
                    EVRALIX.TrackLogs.InsertCode(1290006, "");
                    break;
                case 5:
                    EVRALIX.TrackLogs.InsertCode(1290007, "");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Death sum ckeck
        /// </summary>
        /// <returns></returns>
        private bool ckDeathTotal()
        {
            // A blank box counts as 0 in the sum. For example, a blank LPOC with RPOC 0.4 and DOC
            // 0.6 still passes.
            float LPOC = 0.0f;
            float RPOC = 0.0f;
            float DOC = 0.0f;

            // An unparsable entry is flagged and takes focus, but checking goes on with 0 for that
            // value. When several entries are bad, focus ends on the last one flagged.
            if (this.txtDeathRPOC.Text.Trim() != "" &&  !float.TryParse(this.txtDeathRPOC.Text, out RPOC))
            {
                this.errorProvider.SetError(this.txtDeathRPOC, "Not a valid number");
                this.txtDeathRPOC.Focus();
            }
            else this.errorProvider.SetError(this.txtDeathRPOC, "");

            if (this.txtDeathLPOC.Text.Trim() != "" &&  !float.TryParse(this.txtDeathLPOC.Text, out LPOC))
            {
                this.errorProvider.SetError(this.txtDeathLPOC, "Not a valid number");
                this.txtDeathLPOC.Focus();
            }
            else this.errorProvider.SetError(this.txtDeathLPOC, "");


            if (this.txtDeathDOC.Text.Trim() != "" &&  !float.TryParse(this.txtDeathDOC.Text, out DOC))
            {
                this.errorProvider.SetError(this.txtDeathDOC, "Not a valid number");
                this.txtDeathDOC.Focus();
            }
            else this.errorProvider.SetError(this.txtDeathDOC, "");

            // The label is refreshed on every check, whether or not the check passes.
            this.lblDeathCarbonSum.Text = String.Format("{0}", LPOC + RPOC + DOC);

            // An exact comparison with 1 would reject common entries. In float, 0.1 + 0.2 + 0.7
            // may land a few units in the last place away from 1, which is about 1.2e-7 each near
            // 1.0, so a tolerance of 1e-6 accepts them.
            return EVRALIX.Utilities.IsClose(1.0, LPOC + RPOC + DOC, 1.0e-6);
        }

        /// <summary>
        /// Predation sum check
        /// </summary>
        /// <returns></returns>
        private bool ckPredationTotal()
        {
            // This follows the same rules as ckDeathTotal, applied to the predation carbon boxes
            // and the predation carbon label.
            float LPOC = 0.0f;
            float RPOC = 0.0f;
            float DOC = 0.0f;

            if (this.txtPredationRPOC.Text.Trim() != "" &&  !float.TryParse(this.txtPredationRPOC.Text, out RPOC))
            {
                this.errorProvider.SetError(this.txtPredationRPOC, "Not a valid number");
                this.txtPredationRPOC.Focus();
            }
            else this.errorProvider.SetError(this.txtPredationRPOC, "");

            if (this.txtPredationLPOC.Text.Trim() != "" &&  !float.TryParse(this.txtPredationLPOC.Text, out LPOC))
            {
                this.errorProvider.SetError(this.txtPredationLPOC, "Not a valid number");
                this.txtPredationLPOC.Focus();
            }
            else this.errorProvider.SetError(this.txtPredationLPOC, "");

            if (this.txtPredationDOC.Text.Trim() != "" &&  !float.TryParse(this.txtPredationDOC.Text, out DOC))
            {
                this.errorProvider.SetError(this.txtPredationDOC, "Not a valid number");
                this.txtPredationDOC.Focus();
            }
            else this.errorProvider.SetError(this.txtPredationDOC, "");

            this.lblPredationCarbonSum.Text = String.Format("{0}", LPOC + RPOC + DOC);
            
            // The result is true only when the three values sum to 1 within 1e-6, with blanks
            // counted as 0.
            return EVRALIX.Utilities.IsClose(1.0, LPOC + RPOC + DOC, 1.0e-6);
        }

        /// <summary>
        /// A failure marks the sum label and puts focus back on this box, so the user stays on the
        /// field until the carbon fractions add up.
        /// </summary>
        private void txtDeathRPOC_Validated(object sender, EventArgs e)
        {
            if (!ckDeathTotal())
            {
                this.errorProvider.SetError(this.lblDeathCarbonSum, "Values don't add up to 1.0");
                this.txtDeathRPOC.Focus();
                return;
            }
            else this.errorProvider.Clear();
        }

        private void txtDeathLPOC_Validated(object sender, EventArgs e)
        {
            if (!ckDeathTotal())
            {
                this.errorProvider.SetError(this.lblDeathCarbonSum, "Values don't add up to 1.0");
                this.txtDeathLPOC.Focus();
                return;
            }
            else this.errorProvider.Clear();
        }

        private void txtDeathDOC_Validated(object sender, EventArgs e)
        {
            if (!ckDeathTotal())
            {
                this.errorProvider.SetError(this.lblDeathCarbonSum, "Values don't add up to 1.0");
                this.txtDeathDOC.Focus();
                return;
            }
            else this.errorProvider.Clear();
        }

        /// <summary>
        /// The four death nitrogen fractions must sum to 1 within 1e-6. Blank boxes count as 0, and
        /// unparsable ones are flagged and also count as 0.
        /// </summary>
        private bool ckDeathNitrogenTotal()
        {
            float LPON = 0.0f;
            float RPON = 0.0f;
            float DON = 0.0f;
            float NH4 = 0.0f;

            if (this.txtDeathRPON.Text.Trim() != "" &&  !float.TryParse(this.txtDeathRPON.Text, out RPON))
            {
                this.errorProvider.SetError(this.txtDeathRPON, "Not a valid number");
                this.txtDeathRPON.Focus();
            }
            else this.errorProvider.SetError(this.txtDeathRPON, "");

            if (this.txtDeathLPON.Text.Trim() != "" &&  !float.TryParse(this.txtDeathLPON.Text, out LPON))
            {
                this.errorProvider.SetError(this.txtDeathLPON, "Not a valid number");
                this.txtDeathLPON.Focus();
            }
            else this.errorProvider.SetError(this.txtDeathLPON, "");

            if (this.txtDeathDON.Text.Trim() != "" &&  !float.TryParse(this.txtDeathDON.Text, out DON))
            {
                this.errorProvider.SetError(this.txtDeathDON, "Not a valid number");
                this.txtDeathDON.Focus();
            }
            else this.errorProvider.SetError(this.txtDeathDON, "");

            if (this.txtDeathNH4.Text.Trim() != "" &&  !float.TryParse(this.txtDeathNH4.Text, out NH4))
            {
                this.errorProvider.SetError(this.txtDeathNH4, "Not a valid number");
                this.txtDeathNH4.Focus();
            }
            else this.errorProvider.SetError(this.txtDeathNH4, "");

            // The label is set even when the check fails, so the user can see how far the total is
            // from 1.
            this.lblDeathNitrogenSum.Text = String.Format("{0}", RPON + LPON + DON + NH4);

            return EVRALIX.Utilities.IsClose(1.0, RPON + LPON + DON + NH4, 1.0e-6);
        }

        /// <summary>
        /// This reads the predation nitrogen boxes and refreshes the predation nitrogen sum label,
        /// using the same blank-as-0 rule and the same 1e-6 tolerance.
        /// </summary>
        private bool ckGrazingTotal()
        {
            float LPON = 0.0f;
            float RPON = 0.0f;
            float DON = 0.0f;
            float NH4 = 0.0f;

            if (this.txtPredationRPON.Text.Trim() != "" &&  !float.TryParse(this.txtPredationRPON.Text, out RPON))
            {
                this.errorProvider.SetError(this.txtPredationRPON, "Not a valid number");
                this.txtPredationRPON.Focus();
            }
            else this.errorProvider.SetError(this.txtPredationRPON, "");

            if (this.txtPredationLPON.Text.Trim() != "" &&  !float.TryParse(this.txtPredationLPON.Text, out LPON))
            {
                this.errorProvider.SetError(this.txtPredationLPON, "Not a valid number");
                this.txtPredationLPON.Focus();
            }
            else this.errorProvider.SetError(this.txtPredationLPON, "");

            if (this.txtPredationDON.Text.Trim() != "" &&  !float.TryParse(this.txtPredationDON.Text, out DON))
            {
                this.errorProvider.SetError(this.txtPredationDON, "Not a valid number");
                this.txtPredationDON.Focus();
            }
            else this.errorProvider.SetError(this.txtPredationDON, "");

             if (this.txtPredationNH4.Text.Trim() != "" &&  !float.TryParse(this.txtPredationNH4.Text, out NH4))
            {
                this.errorProvider.SetError(this.txtPredationNH4, "Not a valid number");
                this.txtPredationNH4.Focus();
            }
            else this.errorProvider.SetError(this.txtPredationNH4, "");

            this.lblPredationNitrogenSum.Text = String.Format("{0}", RPON + LPON + DON+ NH4);

            return EVRALIX.Utilities.IsClose(1.0, RPON + LPON + DON+ NH4, 1.0e-6);
        }

        /// <summary>
        /// Each death nitrogen box has its own handler so that focus returns to the box just left
        /// when the four values do not sum to 1.
        /// </summary>
        private void txtDeathRPON_Validated(object sender, EventArgs e)
        {
            if (!ckDeathNitrogenTotal())
            {
                this.errorProvider.SetError(this.lblDeathNitrogenSum, "Values don't add up to 1.0");
                this.txtDeathRPON.Focus();
                return;
            }
            else this.errorProvider.Clear();
        }
        private void txtDeathLPON_Validated(object sender, EventArgs e)
        {
            if (!ckDeathNitrogenTotal())
            {
                this.errorProvider.SetError(this.lblDeathNitrogenSum, "Values don't add up to 1.0");
                this.txtDeathLPON.Focus();
                return;
            }
            else this.errorProvider.Clear();
        }
        private void txtDeathDON_Validated(object sender, EventArgs e)
        {
            if (!ckDeathNitrogenTotal())
            {
                this.errorProvider.SetError(this.lblDeathNitrogenSum, "Values don't add up to 1.0");
                this.txtDeathDON.Focus();
                return;
            }
            else this.errorProvider.Clear();
        }
        private void txtDeathNH4_Validated(object sender, EventArgs e)
        {
            if (!ckDeathNitrogenTotal())
            {
                this.errorProvider.SetError(this.lblDeathNitrogenSum, "Values don't add up to 1.0");
                this.txtDeathNH4.Focus();
                return;
            }
            else this.errorProvider.Clear();
        }

        /// <summary>
        /// The four death phosphorus fractions must sum to 1 within 1e-6. Blank boxes count as 0,
        /// and unparsable ones are flagged and also count as 0.
        /// </summary>
        private bool ckDeathPhosphorusTotal()
        {
            float LPOP = 0.0f;
            float RPOP = 0.0f;
            float DOP = 0.0f;
            float PO4 = 0.0f;

            if (this.txtDeathRPOP.Text.Trim() != "" &&  !float.TryParse(this.txtDeathRPOP.Text, out RPOP))
            {
                this.errorProvider.SetError(this.txtDeathRPOP, "Not a valid number");
                this.txtDeathRPOP.Focus();
            }
            else this.errorProvider.SetError(this.txtDeathRPOP, "");

            if (this.txtDeathLPOP.Text.Trim() != "" &&  !float.TryParse(this.txtDeathLPOP.Text, out LPOP))
            {
                this.errorProvider.SetError(this.txtDeathLPOP, "Not a valid number");
                this.txtDeathLPOP.Focus();
            }
            else this.errorProvider.SetError(this.txtDeathLPOP, "");

            if (this.txtDeathDOP.Text.Trim() != "" &&  !float.TryParse(this.txtDeathDOP.Text, out DOP))
            {
                this.errorProvider.SetError(this.txtDeathDOP, "Not a valid number");
                this.txtDeathDOP.Focus();
            }
            else this.errorProvider.SetError(this.txtDeathDOP, "");

             if (this.txtDeathPO4.Text.Trim() != "" &&  !float.TryParse(this.txtDeathPO4.Text, out PO4))
             {
                this.errorProvider.SetError(this.txtDeathPO4, "Not a valid number");
                this.txtDeathPO4.Focus();
             }
            else this.errorProvider.SetError(this.txtDeathPO4, "");

            // The label shows the parsed total even when the check fails.
            this.lblDeathPhosphorusSum.Text = String.Format("{0}", RPOP + LPOP + DOP + PO4);

            return EVRALIX.Utilities.IsClose(1.0, RPOP + LPOP + DOP + PO4, 1.0e-6);
        }
        /// <summary>
        /// A failure marks the phosphorus sum label and returns focus here. Success clears every
        /// error on the form.
        /// </summary>
        private void txtDeathRPOP_Validated(object sender, EventArgs e)
        {
             if (!ckDeathPhosphorusTotal())
            {
                this.errorProvider.SetError(this.lblDeathPhosphorusSum, "Values don't add up to 1.0");
                this.txtDeathRPOP.Focus();
                return;
            }
            else this.errorProvider.Clear();
        }
    }
}
