/*
 * Edits one zooplankton group's kinetic parameters, held in m_ZooplanktonKineticClass, through
 * text boxes for stoichiometry, grazing, metabolism, predation and death. When a field is
 * validated, its handler calls one of the ck…Total methods. That method parses a group of
 * fractions, marks unparsable entries with errorProvider1, shows the group's sum in a total box
 * and reports whether the sum equals 1.0. The OK button reruns the death checks, and only when all
 * of them pass does GetControls copy every box into the kinetic object before the dialog closes
 * with DialogResult.OK. Algae preferences are edited separately through the shared
 * EE_General.GenOpts settings and a frmOptionView dialog, and tab changes are logged through
 * TrackLogs.
 */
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
            // With no kinetic object bound there is nothing to write to, so the method returns and
            // leaves both the form and the model untouched.
            if (this.m_ZooplanktonKineticClass == null)
                return;

            // The name is stored as typed and then passed through ReplaceIllegalFileChars with '_'
            // as the replacement character, so the model keeps the replaced form while txtName
            // still shows the raw entry.
            this.m_ZooplanktonKineticClass.Name = this.txtName.Text;
            this.m_ZooplanktonKineticClass.Name = EVRALIX.Utilities.ReplaceIllegalFileChars(this.m_ZooplanktonKineticClass.Name, '_');

            // float.TryParse writes straight into the model fields and sets its out value to 0
            // when parsing fails, so an empty or non-numeric box stores 0 instead of keeping the
            // previous value. Parsing follows the current culture's number format.
            float.TryParse(this.txtStoichiometricC2N.Text,   out this.m_ZooplanktonKineticClass.stoichiometry.nitrogen_to_carbon_ratio);
            float.TryParse(this.txtStoichiometricC2P.Text, out this.m_ZooplanktonKineticClass.stoichiometry.phosphorus_to_carbon_ratio);
            float.TryParse(this.txtStoichiometricC2Si.Text,     out this.m_ZooplanktonKineticClass.stoichiometry.silica_to_carbon_ratio);

            // The grazing utilization fractions, carbon threshold, prey density and maximum ration
            // are read the same way, and no range or sum check is applied to them here.
            float.TryParse(this.txtAssimilationLPOC.Text,       out this.m_ZooplanktonKineticClass.grazing.utilization_of_LPOC);
            float.TryParse(this.txtAssimilationRPOC.Text,       out this.m_ZooplanktonKineticClass.grazing.utilization_of_RPOC);
            float.TryParse(this.txtAssimilationZOOPL.Text,      out this.m_ZooplanktonKineticClass.grazing.utilization_of_ZOOPL);
            float.TryParse(this.txtAssimilationDOC.Text,        out this.m_ZooplanktonKineticClass.grazing.utilization_of_DOC);
            float.TryParse(this.txtCarbonThreshold.Text, out this.m_ZooplanktonKineticClass.grazing.carbon_threshold);
            float.TryParse(this.txtConcentrationHalving.Text,  out this.m_ZooplanktonKineticClass.grazing.halved_grazing_prey_density);
            float.TryParse(this.txtPredationMaxRation.Text,out this.m_ZooplanktonKineticClass.grazing.maximum_ration);

            // These are the lower and upper temperature and coefficient pairs of optimal_grazing,
            // and nothing here requires the lower temperature to be below the upper one.
            float.TryParse(this.txtOptimalOxygenLowerTemperature.Text, out this.m_ZooplanktonKineticClass.grazing.optimal_grazing.lower_temperature);
            float.TryParse(this.txtOptimalOxygenUpperTemp.Text, out this.m_ZooplanktonKineticClass.grazing.optimal_grazing.upper_temperature);
            float.TryParse(this.txtOptimalOxygenLowerCoefficient.Text, out this.m_ZooplanktonKineticClass.grazing.optimal_grazing.lower_coefficient);
            float.TryParse(this.txtOptimalOxygenUpperCoefficient.Text, out this.m_ZooplanktonKineticClass.grazing.optimal_grazing.upper_coefficient);

            // The metabolism reference temperature, temperature effect and reference rate are
            // copied with the same parse-or-zero rule.
            float.TryParse(this.txtMetabolismRefTemp1.Text, out this.m_ZooplanktonKineticClass.metabolism.reference_temperature);
            float.TryParse(this.txtMetabolismTempCoefficient1.Text,       out this.m_ZooplanktonKineticClass.metabolism.effect_of_temperature);
            float.TryParse(this.txtMetabolismReferenceZooRespirationRate1.Text,        out this.m_ZooplanktonKineticClass.metabolism.reference_rate);
            float.TryParse(this.txtMetabolismDON.Text,                  out this.m_ZooplanktonKineticClass.metabolism.fraction_of_nitrogen.DON);
            float.TryParse(this.txtMetabolismNH4.Text,                  out this.m_ZooplanktonKineticClass.metabolism.fraction_of_nitrogen.NH4);
            // The sum is built from the parsed values, so an unparsable DON or NH4 entry counts as
            // 0 in it. For example, DON 0.5 and NH4 0.5 put "1" in txtStoichiometricC2NOrg.
            this.txtStoichiometricC2NOrg.Text = string.Format("{0}", this.m_ZooplanktonKineticClass.metabolism.fraction_of_nitrogen.DON +
                                                                      this.m_ZooplanktonKineticClass.metabolism.fraction_of_nitrogen.NH4);
            // The phosphorus split of metabolism follows the same pattern, and DOP plus PO4 is
            // echoed to txtStoichiometricC2POrg.
            float.TryParse(this.txtMetabolismDOP.Text, out this.m_ZooplanktonKineticClass.metabolism.fraction_of_phosphorus.DOP);
            float.TryParse(this.txtMetabolismPO4.Text, out this.m_ZooplanktonKineticClass.metabolism.fraction_of_phosphorus.PO4);
            this.txtStoichiometricC2POrg.Text = string.Format("{0}", this.m_ZooplanktonKineticClass.metabolism.fraction_of_phosphorus.DOP +
                                                                      this.m_ZooplanktonKineticClass.metabolism.fraction_of_phosphorus.PO4);

            // The predation reference temperature, temperature effect and reference rate use the
            // parse-or-zero rule.
            float.TryParse(this.txtPredationReferenceTemperature.Text, out this.m_ZooplanktonKineticClass.predation.reference_temperature);
            float.TryParse(this.txtPredationEffectOfTemperature.Text,    out this.m_ZooplanktonKineticClass.predation.effect_of_temperature);
            float.TryParse(this.txtPredationReferenceRate.Text,        out this.m_ZooplanktonKineticClass.predation.reference_rate);

            float.TryParse(this.txtPredationFractionLPOC_C.Text, out this.m_ZooplanktonKineticClass.predation.fraction_of_carbon.LPOC);
            float.TryParse(this.txtPredationFractionRPOC_C.Text, out this.m_ZooplanktonKineticClass.predation.fraction_of_carbon.RPOC);
            float.TryParse(this.txtPredationFractionDOCFractC.Text, out this.m_ZooplanktonKineticClass.predation.fraction_of_carbon.DOC);
            // This carbon total is only displayed. Because btnOK_Click checks only the death
            // groups, a predation total other than 1.0 does not stop the dialog from closing.
            this.txtPredationTargetOfZooPlC.Text = string.Format("{0}", this.m_ZooplanktonKineticClass.predation.fraction_of_carbon.LPOC +
                                                                   this.m_ZooplanktonKineticClass.predation.fraction_of_carbon.RPOC +
                                                                   this.m_ZooplanktonKineticClass.predation.fraction_of_carbon.DOC);

            // The four nitrogen fractions of predation are parsed here and their sum is shown in
            // txtPredationTargetOfZooPlU.
            float.TryParse(this.txtPredationFractionLPONFractN.Text, out this.m_ZooplanktonKineticClass.predation.fraction_of_nitrogen.LPON);
            float.TryParse(this.txtPredationFractionRPONFractN.Text, out this.m_ZooplanktonKineticClass.predation.fraction_of_nitrogen.RPON);
            float.TryParse(this.txtPredationFractionDONFractN.Text,  out this.m_ZooplanktonKineticClass.predation.fraction_of_nitrogen.DON);
            float.TryParse(this.txtPredationFractionNH4FractN.Text,  out this.m_ZooplanktonKineticClass.predation.fraction_of_nitrogen.NH4);
            this.txtPredationTargetOfZooPlU.Text = string.Format("{0}", this.m_ZooplanktonKineticClass.predation.fraction_of_nitrogen.LPON +
                                                                     this.m_ZooplanktonKineticClass.predation.fraction_of_nitrogen.RPON +
                                                                     this.m_ZooplanktonKineticClass.predation.fraction_of_nitrogen.DON + 
                                                                     this.m_ZooplanktonKineticClass.predation.fraction_of_nitrogen.NH4);
            
            float.TryParse(this.txtPredationFractionLPOPFractP.Text, out this.m_ZooplanktonKineticClass.predation.fraction_of_phosphorus.LPOP);
            float.TryParse(this.txtPredationFractionRPOPFractP.Text, out this.m_ZooplanktonKineticClass.predation.fraction_of_phosphorus.RPOP);
            float.TryParse(this.txtPredationFractionDOPFractP.Text,  out this.m_ZooplanktonKineticClass.predation.fraction_of_phosphorus.DOP);
            float.TryParse(this.txtPredationFractionPO4FractP.Text,  out this.m_ZooplanktonKineticClass.predation.fraction_of_phosphorus.PO4);
            this.txtPredationTargetOfZooPlU.Text = string.Format("{0}", this.m_ZooplanktonKineticClass.predation.fraction_of_phosphorus.LPOP +
                                                                      this.m_ZooplanktonKineticClass.predation.fraction_of_phosphorus.RPOP +
                                                                      this.m_ZooplanktonKineticClass.predation.fraction_of_phosphorus.DOP +
                                                                      this.m_ZooplanktonKineticClass.predation.fraction_of_phosphorus.PO4);

            // The silica fractions SU and SA of predation are parsed, and SA plus SU is shown in
            // txtPredationTargetOfZooPlSi.
            float.TryParse(this.txtPredationSU_Fic.Text, out this.m_ZooplanktonKineticClass.predation.fraction_of_silica.SU);
            float.TryParse(this.txtPredationSA_Fic.Text, out this.m_ZooplanktonKineticClass.predation.fraction_of_silica.SA);
            this.txtPredationTargetOfZooPlSi.Text = string.Format("{0}", this.m_ZooplanktonKineticClass.predation.fraction_of_silica.SA + 
                                                                  this.m_ZooplanktonKineticClass.predation.fraction_of_silica.SU);


            // The death parameters start with the critical DO level and the zero-DO rate. These
            // two are single values and are not part of any sum check.
            float.TryParse(this.txtMortalityDO.Text, out this.m_ZooplanktonKineticClass.death.critical_DO);
            float.TryParse(this.txtMortalityZO.Text, out this.m_ZooplanktonKineticClass.death.zero_DO_rate);

            float.TryParse(this.txtMortalityLPOCFractC.Text, out this.m_ZooplanktonKineticClass.death.fraction_of_carbon.LPOC);
            float.TryParse(this.txtMortalityRPOCFractC.Text, out this.m_ZooplanktonKineticClass.death.fraction_of_carbon.RPOC);
            float.TryParse(this.txtMortalityDOCFractC.Text, out this.m_ZooplanktonKineticClass.death.fraction_of_carbon.DOC);
            // When OK calls this method, ckDeathTotal has already required this carbon sum to be
            // within 1.0e-6 of 1.0. For example, 0.5, 0.25 and 0.25 display "1".
            this.txtMortalityMarineZooC.Text = string.Format("{0}", this.m_ZooplanktonKineticClass.death.fraction_of_carbon.LPOC +
                                                                this.m_ZooplanktonKineticClass.death.fraction_of_carbon.RPOC +
                                                                this.m_ZooplanktonKineticClass.death.fraction_of_carbon.DOC);

            // The nitrogen death fractions were already checked by ckDeathNitrogenTotal, which
            // parses these same four boxes, so the displayed sum matches the one it accepted.
            float.TryParse(this.txtMortalityLPON.Text, out this.m_ZooplanktonKineticClass.death.fraction_of_nitrogen.LPON);
            float.TryParse(this.txtMortalityRPON.Text, out this.m_ZooplanktonKineticClass.death.fraction_of_nitrogen.RPON);
            float.TryParse(this.txtMortalityDON.Text,  out this.m_ZooplanktonKineticClass.death.fraction_of_nitrogen.DON);
            float.TryParse(this.txtMortalityNH4.Text,  out this.m_ZooplanktonKineticClass.death.fraction_of_nitrogen.NH4);
            this.txtMortalityMarineZooN.Text = string.Format("{0}", this.m_ZooplanktonKineticClass.death.fraction_of_nitrogen.LPON +
                                                                 this.m_ZooplanktonKineticClass.death.fraction_of_nitrogen.RPON +
                                                                 this.m_ZooplanktonKineticClass.death.fraction_of_nitrogen.DON +
                                                                 this.m_ZooplanktonKineticClass.death.fraction_of_nitrogen.NH4);

            // The phosphorus death fractions mirror ckDeathPhosphorusTotal, which parses the same
            // boxes before this method runs.
            float.TryParse(this.txtMortalityLPOP.Text, out this.m_ZooplanktonKineticClass.death.fraction_of_phosphorus.LPOP);
            float.TryParse(this.txtMortalityRPOP.Text, out this.m_ZooplanktonKineticClass.death.fraction_of_phosphorus.RPOP);
            float.TryParse(this.txtMortalityDOP.Text,  out this.m_ZooplanktonKineticClass.death.fraction_of_phosphorus.DOP);
            float.TryParse(this.txtMortalityPO4.Text,  out this.m_ZooplanktonKineticClass.death.fraction_of_phosphorus.PO4);
            this.txtMortalityMarineZooP.Text = string.Format("{0}", this.m_ZooplanktonKineticClass.death.fraction_of_phosphorus.LPOP +
                                                                   this.m_ZooplanktonKineticClass.death.fraction_of_phosphorus.RPOP +
                                                                   this.m_ZooplanktonKineticClass.death.fraction_of_phosphorus.DOP +
                                                                   this.m_ZooplanktonKineticClass.death.fraction_of_phosphorus.PO4);

            // The silica death fractions SU and SA are read last, and their sum goes to
            // txtMortalitySi.
            float.TryParse(this.txtMortalitySilicaSU.Text, out this.m_ZooplanktonKineticClass.death.fraction_of_silica.SU);
            float.TryParse(this.txtMortalitySilicaSA.Text, out this.m_ZooplanktonKineticClass.death.fraction_of_silica.SA);
            this.txtMortalitySi.Text = string.Format("{0}", this.m_ZooplanktonKineticClass.death.fraction_of_silica.SA+
                                                              this.m_ZooplanktonKineticClass.death.fraction_of_silica.SU);

            // Assign to the output class.
            this.m_ZooplanktonKineticClass.predator_flag = this.rbPredator.Checked ? 1 : 0;
            // Each flag is 1 or 0 depending on its radio button. When the CheckedChanged handlers
            // below run, they keep the two buttons opposite, so only one of the flags is 1.
            this.m_ZooplanktonKineticClass.prey_flag     = this.rbPrey.Checked     ? 1 : 0;
        }

        /// <summary>
        /// Confirms the dialog, but only when the death fraction groups validate.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The || chain stops at the first failing check, so later groups are not re-parsed or
            // re-totalled. On failure the method returns without setting DialogResult and the
            // dialog stays open. The only icons shown are the per-field ones those checks set,
            // because the sum-mismatch icon comes from the Validated handlers.
            if (!ckDeathTotal() || !ckDeathNitrogenTotal() || !ckDeathPhosphorusTotal() || !ckDeathSilicaTotal())    return;

            // The model is written only after every check has passed. Setting DialogResult then
            // closes a modally shown form, and the caller can read the updated
            // m_ZooplanktonKineticClass.
            GetControls();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Attaches a length hint to the name box. The ToolTip instance is referenced only by the
        /// local variable.
        /// </summary>
        private void InitToolTips()
        {
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this.txtName, "The name should be 25 characters or less in length.");
        }

        /// <summary>
        /// Lets the user edit one grazing preference per algae class through the generic option
        /// dialog.
        /// </summary>
        private void btnSetallAlgaePrefOption_Click(object sender, EventArgs e)
        {
            int i;
            float val;
            // GenOpts is static shared state, so the caption, count and arrays must be filled
            // before the dialog is created.
            EVRALIX.EE_General.GenOpts.Caption = "Set of Zooplankton to Algae Preference";
            // nOpts comes from m_Model.NALGAE, so m_Model.PhytoModule.Classes and
            // grazing.utilization_of_algae each need at least that many entries or the indexing
            // below throws.
            EVRALIX.EE_General.GenOpts.nOpts = m_Model.NALGAE;
            
            // New arrays sized to the option count replace anything an earlier caller left in
            // GenOpts. DefToolTips is allocated, but its entries stay null.
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            for (i = 0; i < EVRALIX.EE_General.GenOpts.nOpts; i++)
            {
                // With NALGAE of 2, two prompts are built from the names of Classes[0] and
                // Classes[1]. Each default is the current preference value rendered as a string.
                EVRALIX.EE_General.GenOpts.Prompt[i] = string.Format("Zooplankton's preference for {0}?", m_Model.PhytoModule.Classes[i].Name);
                EVRALIX.EE_General.GenOpts.Def[i] = this.m_ZooplanktonKineticClass.grazing.utilization_of_algae[i].ToString();
            }

            // The dialog is constructed with null and centred over this form by SetControlCenter.
            EVRALIX.frmOptionView dlg = new EVRALIX.frmOptionView(null);
            EVRALIX.Utilities.SetControlCenter(this, dlg);
            // Values are read back only when the dialog returns OK. Cancel leaves
            // utilization_of_algae unchanged.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                for (i = 0; i < EVRALIX.EE_General.GenOpts.nOpts; i++)
                {
                    // An entry that does not parse stores 0 in the matching preference, because
                    // TryParse sets val to 0 on failure.
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[i], out val);
                    this.m_ZooplanktonKineticClass.grazing.utilization_of_algae[i] = val;
                }
            }
        }

        /// <summary>
        /// Keeps the predator and prey radio buttons opposite to each other.
        /// </summary>
        private void chkPredator_CheckedChanged(object sender, EventArgs e)
        {
            // Changing rbPrey raises its own CheckedChanged, and that handler assigns rbPredator
            // the value it already has. RadioButton raises the event only on an actual change, so
            // the pair settles after one round. For example, checking predator clears prey, and
            // prey's handler sets predator to true again with no further event.
            rbPrey.Checked = !rbPredator.Checked;
        }

        /// <summary>
        /// This is the mirror of the predator handler, with the same one-round settling.
        /// </summary>
        private void chkPrey_CheckedChanged(object sender, EventArgs e)
        {
            rbPredator.Checked = !rbPrey.Checked;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A fixed code is logged for each selected tab. Only indexes 0, 1, 3, 4 and 5 have a
            // code, and any other index reaches the default branch and logs nothing.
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
            // Each component starts at 0, so a blank box contributes 0 to the total.
            float LPOC = 0.0f;
            float RPOC = 0.0f;
            float DOC = 0.0f;

            // The && skips parsing for blank or whitespace-only text, and that text gets no error.
            // Non-empty text that fails to parse gets an icon and focus, and its value stays 0.
            // Otherwise the field's icon is cleared. When several boxes are invalid, each calls
            // Focus in turn, so the last one checked (DOC) ends up focused.
            if (this.txtMortalityRPOCFractC.Text.Trim() != "" &&  !float.TryParse(this.txtMortalityRPOCFractC.Text, out RPOC))
            {
                this.errorProvider1.SetError(this.txtMortalityRPOCFractC, "Not a valid number");
                this.txtMortalityRPOCFractC.Focus();
            }
            else this.errorProvider1.SetError(this.txtMortalityRPOCFractC, "");

            if (this.txtMortalityLPOCFractC.Text.Trim() != "" &&  !float.TryParse(this.txtMortalityLPOCFractC.Text, out LPOC))
            {
                this.errorProvider1.SetError(this.txtMortalityLPOCFractC, "Not a valid number");
                this.txtMortalityLPOCFractC.Focus();
            }
            else this.errorProvider1.SetError(this.txtMortalityLPOCFractC, "");


            if (this.txtMortalityDOCFractC.Text.Trim() != "" &&  !float.TryParse(this.txtMortalityDOCFractC.Text, out DOC))
            {
                this.errorProvider1.SetError(this.txtMortalityDOCFractC, "Not a valid number");
                this.txtMortalityDOCFractC.Focus();
            }
            else this.errorProvider1.SetError(this.txtMortalityDOCFractC, "");

            // The total is written before the comparison, so the user sees it whether or not the
            // check passes.
            this.txtMortalityMarineZooC.Text = String.Format("{0}", LPOC + RPOC + DOC);

            // The check passes when the sum is within 1.0e-6 of 1.0 according to IsClose. For
            // example, 0.5, 0.25 and a blank DOC give 0.75, so it fails.
            return EVRALIX.Utilities.IsClose(1.0, LPOC + RPOC + DOC, 1.0e-6);
        }

        /// <summary>
        /// Predation sum check
        /// </summary>
        /// <returns></returns>
        private bool ckPredationTotal()
        {
            // This applies the same blank, invalid and focus rules as ckDeathTotal to the
            // predation carbon boxes.
            float LPOC = 0.0f;
            float RPOC = 0.0f;
            float DOC = 0.0f;

            if (this.txtPredationFractionRPOC_C.Text.Trim() != "" &&  !float.TryParse(this.txtPredationFractionRPOC_C.Text, out RPOC))
            {
                this.errorProvider1.SetError(this.txtPredationFractionRPOC_C, "Not a valid number");
                this.txtPredationFractionRPOC_C.Focus();
            }
            else this.errorProvider1.SetError(this.txtPredationFractionRPOC_C, "");

            if (this.txtPredationFractionLPOC_C.Text.Trim() != "" &&  !float.TryParse(this.txtPredationFractionLPOC_C.Text, out LPOC))
            {
                this.errorProvider1.SetError(this.txtPredationFractionLPOC_C, "Not a valid number");
                this.txtPredationFractionLPOC_C.Focus();
            }
            else this.errorProvider1.SetError(this.txtPredationFractionLPOC_C, "");

            if (this.txtPredationFractionDOCFractC.Text.Trim() != "" &&  !float.TryParse(this.txtPredationFractionDOCFractC.Text, out DOC))
            {
                this.errorProvider1.SetError(this.txtPredationFractionDOCFractC, "Not a valid number");
                this.txtPredationFractionDOCFractC.Focus();
            }
            else this.errorProvider1.SetError(this.txtPredationFractionDOCFractC, "");

            // The predation carbon sum is shown in txtPredationTargetOfZooPlC before the tolerance
            // test.
            this.txtPredationTargetOfZooPlC.Text = String.Format("{0}", LPOC + RPOC + DOC);
            
            return EVRALIX.Utilities.IsClose(1.0, LPOC + RPOC + DOC, 1.0e-6);
        }

        /// <summary>
        /// Runs the carbon death check after the RPOC box validates.
        /// </summary>
        private void txtDeathRPOC_Validated(object sender, EventArgs e)
        {
            // On failure the carbon total box is marked and focus returns to RPOC. On success,
            // errorProvider1.Clear removes every icon the provider shows on the form, including
            // icons set by other groups' checks.
            if (!ckDeathTotal())
            {
                this.errorProvider1.SetError(this.txtMortalityMarineZooC, "Values don't add up to 1.0");
                this.txtMortalityRPOCFractC.Focus();
                return;
            }
            else this.errorProvider1.Clear();
        }

        /// <summary>
        /// This is the same handling for the LPOC box. On failure focus returns to it.
        /// </summary>
        private void txtDeathLPOC_Validated(object sender, EventArgs e)
        {
            if (!ckDeathTotal())
            {
                this.errorProvider1.SetError(this.txtMortalityMarineZooC, "Values don't add up to 1.0");
                this.txtMortalityLPOCFractC.Focus();
                return;
            }
            else this.errorProvider1.Clear();
        }

        /// <summary>
        /// This is the same handling for the DOC box. On failure focus returns to it.
        /// </summary>
        private void txtDeathDOC_Validated(object sender, EventArgs e)
        {
            if (!ckDeathTotal())
            {
                this.errorProvider1.SetError(this.txtMortalityMarineZooC, "Values don't add up to 1.0");
                this.txtMortalityDOCFractC.Focus();
                return;
            }
            else this.errorProvider1.Clear();
        }

        /// <summary>
        /// Checks that the four nitrogen death fractions sum to 1.0, using the same blank-as-zero
        /// and invalid-field rules as ckDeathTotal.
        /// </summary>
        private bool ckDeathNitrogenTotal()
        {
            float LPON = 0.0f;
            float RPON = 0.0f;
            float DON = 0.0f;
            float NH4 = 0.0f;

            // The parse order is RPON, LPON, DON, NH4, so NH4 keeps focus when several boxes are
            // invalid.
            if (this.txtMortalityRPON.Text.Trim() != "" &&  !float.TryParse(this.txtMortalityRPON.Text, out RPON))
            {
                this.errorProvider1.SetError(this.txtMortalityRPON, "Not a valid number");
                this.txtMortalityRPON.Focus();
            }
            else this.errorProvider1.SetError(this.txtMortalityRPON, "");

            if (this.txtMortalityLPON.Text.Trim() != "" &&  !float.TryParse(this.txtMortalityLPON.Text, out LPON))
            {
                this.errorProvider1.SetError(this.txtMortalityLPON, "Not a valid number");
                this.txtMortalityLPON.Focus();
            }
            else this.errorProvider1.SetError(this.txtMortalityLPON, "");

            if (this.txtMortalityDON.Text.Trim() != "" &&  !float.TryParse(this.txtMortalityDON.Text, out DON))
            {
                this.errorProvider1.SetError(this.txtMortalityDON, "Not a valid number");
                this.txtMortalityDON.Focus();
            }
            else this.errorProvider1.SetError(this.txtMortalityDON, "");

            if (this.txtMortalityNH4.Text.Trim() != "" &&  !float.TryParse(this.txtMortalityNH4.Text, out NH4))
            {
                this.errorProvider1.SetError(this.txtMortalityNH4, "Not a valid number");
                this.txtMortalityNH4.Focus();
            }
            else this.errorProvider1.SetError(this.txtMortalityNH4, "");

            this.txtMortalityMarineZooN.Text = String.Format("{0}", RPON + LPON + DON + NH4);

            // For example, 0.25 in each of the four boxes sums to exactly 1 and passes.
            return EVRALIX.Utilities.IsClose(1.0, RPON + LPON + DON + NH4, 1.0e-6);
        }

        /// <summary>
        /// Reads the four predation nitrogen boxes under the same rules and reports whether they
        /// sum to 1.0.
        /// </summary>
        private bool ckGrazingTotal()
        {
            float LPON = 0.0f;
            float RPON = 0.0f;
            float DON = 0.0f;
            float NH4 = 0.0f;

            if (this.txtPredationFractionRPONFractN.Text.Trim() != "" &&  !float.TryParse(this.txtPredationFractionRPONFractN.Text, out RPON))
            {
                this.errorProvider1.SetError(this.txtPredationFractionRPONFractN, "Not a valid number");
                this.txtPredationFractionRPONFractN.Focus();
            }
            else this.errorProvider1.SetError(this.txtPredationFractionRPONFractN, "");

            if (this.txtPredationFractionLPONFractN.Text.Trim() != "" &&  !float.TryParse(this.txtPredationFractionLPONFractN.Text, out LPON))
            {
                this.errorProvider1.SetError(this.txtPredationFractionLPONFractN, "Not a valid number");
                this.txtPredationFractionLPONFractN.Focus();
            }
            else this.errorProvider1.SetError(this.txtPredationFractionLPONFractN, "");

            if (this.txtPredationFractionDONFractN.Text.Trim() != "" &&  !float.TryParse(this.txtPredationFractionDONFractN.Text, out DON))
            {
                this.errorProvider1.SetError(this.txtPredationFractionDONFractN, "Not a valid number");
                this.txtPredationFractionDONFractN.Focus();
            }
            else this.errorProvider1.SetError(this.txtPredationFractionDONFractN, "");

             if (this.txtPredationFractionNH4FractN.Text.Trim() != "" &&  !float.TryParse(this.txtPredationFractionNH4FractN.Text, out NH4))
            {
                this.errorProvider1.SetError(this.txtPredationFractionNH4FractN, "Not a valid number");
                this.txtPredationFractionNH4FractN.Focus();
            }
            else this.errorProvider1.SetError(this.txtPredationFractionNH4FractN, "");

            // The sum goes to txtPredationTargetOfZooPlU, the same box GetControls uses for
            // predation totals.
            this.txtPredationTargetOfZooPlU.Text = String.Format("{0}", RPON + LPON + DON+ NH4);

            return EVRALIX.Utilities.IsClose(1.0, RPON + LPON + DON+ NH4, 1.0e-6);
        }

        /// <summary>
        /// Reruns the nitrogen death check after RPON validates. On failure it marks
        /// txtMortalityMarineZooN and refocuses RPON, and on success it clears all icons.
        /// </summary>
        private void txtDeathRPON_Validated(object sender, EventArgs e)
        {
            if (!ckDeathNitrogenTotal())
            {
                this.errorProvider1.SetError(this.txtMortalityMarineZooN, "Values don't add up to 1.0");
                this.txtMortalityRPON.Focus();
                return;
            }
            else this.errorProvider1.Clear();
        }
        /// <summary>
        /// This is the same nitrogen handling, refocusing LPON on failure.
        /// </summary>
        private void txtDeathLPON_Validated(object sender, EventArgs e)
        {
            if (!ckDeathNitrogenTotal())
            {
                this.errorProvider1.SetError(this.txtMortalityMarineZooN, "Values don't add up to 1.0");
                this.txtMortalityLPON.Focus();
                return;
            }
            else this.errorProvider1.Clear();
        }
        /// <summary>
        /// This is the same nitrogen handling, refocusing DON on failure.
        /// </summary>
        private void txtDeathDON_Validated(object sender, EventArgs e)
        {
            if (!ckDeathNitrogenTotal())
            {
                this.errorProvider1.SetError(this.txtMortalityMarineZooN, "Values don't add up to 1.0");
                this.txtMortalityDON.Focus();
                return;
            }
            else this.errorProvider1.Clear();
        }
        /// <summary>
        /// This is the same nitrogen handling, refocusing NH4 on failure.
        /// </summary>
        private void txtDeathNH4_Validated(object sender, EventArgs e)
        {
            if (!ckDeathNitrogenTotal())
            {
                this.errorProvider1.SetError(this.txtMortalityMarineZooN, "Values don't add up to 1.0");
                this.txtMortalityNH4.Focus();
                return;
            }
            else this.errorProvider1.Clear();
        }

        /// <summary>
        /// Checks the four phosphorus death fractions against 1.0 with the same parsing, icon and
        /// focus rules as the other death checks.
        /// </summary>
        private bool ckDeathPhosphorusTotal()
        {
            float LPOP = 0.0f;
            float RPOP = 0.0f;
            float DOP = 0.0f;
            float PO4 = 0.0f;

            if (this.txtMortalityRPOP.Text.Trim() != "" &&  !float.TryParse(this.txtMortalityRPOP.Text, out RPOP))
            {
                this.errorProvider1.SetError(this.txtMortalityRPOP, "Not a valid number");
                this.txtMortalityRPOP.Focus();
            }
            else this.errorProvider1.SetError(this.txtMortalityRPOP, "");

            if (this.txtMortalityLPOP.Text.Trim() != "" &&  !float.TryParse(this.txtMortalityLPOP.Text, out LPOP))
            {
                this.errorProvider1.SetError(this.txtMortalityLPOP, "Not a valid number");
                this.txtMortalityLPOP.Focus();
            }
            else this.errorProvider1.SetError(this.txtMortalityLPOP, "");

            if (this.txtMortalityDOP.Text.Trim() != "" &&  !float.TryParse(this.txtMortalityDOP.Text, out DOP))
            {
                this.errorProvider1.SetError(this.txtMortalityDOP, "Not a valid number");
                this.txtMortalityDOP.Focus();
            }
            else this.errorProvider1.SetError(this.txtMortalityDOP, "");

             // PO4 is checked last, so it keeps focus when several phosphorus boxes are invalid.
             if (this.txtMortalityPO4.Text.Trim() != "" &&  !float.TryParse(this.txtMortalityPO4.Text, out PO4))
             {
                this.errorProvider1.SetError(this.txtMortalityPO4, "Not a valid number");
                this.txtMortalityPO4.Focus();
             }
            else this.errorProvider1.SetError(this.txtMortalityPO4, "");

            // The total is displayed whether or not the tolerance test below passes.
            this.txtMortalityMarineZooP.Text = String.Format("{0}", RPOP + LPOP + DOP + PO4);

            // For example, RPOP 0.5, LPOP 0.25, DOP 0.25 and a blank PO4 sum to 1 and pass.
            return EVRALIX.Utilities.IsClose(1.0, RPOP + LPOP + DOP + PO4, 1.0e-6);
        }
        /// <summary>
        /// Runs the phosphorus death check after RPOP validates.
        /// </summary>
        private void txtDeathRPOP_Validated(object sender, EventArgs e)
        {
             if (!ckDeathPhosphorusTotal())
            {
                // The phosphorus total box carries the mismatch icon, and focus returns to RPOP
                // until the sum is within tolerance.
                this.errorProvider1.SetError(this.txtMortalityMarineZooP, "Values don't add up to 1.0");
                this.txtMortalityRPOP.Focus();
                return;
            }
            else this.errorProvider1.Clear();
        }
    }
}
