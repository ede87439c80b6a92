/*
 * Moves an algal group's parameters between the AlgalGroup object and the form's controls, in both
 * directions. UpdateControls copies each field into text boxes, check boxes and combos, shows
 * fraction totals as "SUM = " strings, and rearranges tabs by the phyto-zone count and
 * m_WQ.IWQBEN. GetControls parses the boxes back into the same fields with float.TryParse.
 * CheckNPON, CheckNPOP and CheckNPOC validate the three sediment-diagenesis fraction triples: they
 * mark non-numeric boxes through errorProvider, refresh the matching SUM box and report whether
 * the triple totals 1. While isInitializing is set, GetControls writes nothing and the checks
 * return true, so controls can be filled without writing half-filled values back or flagging
 * errors.
 */
using System;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmAlgalGroup : Form
    {
        /// <summary>
        /// Fills every control from AlgalGroup and adjusts tab and control visibility to the
        /// phyto-zone count and m_WQ.IWQBEN. With no group, it only disables btnReplicate and
        /// returns.
        /// </summary>
        private void UpdateControls()
        {
            // The button is enabled only when a group is loaded. With no group nothing else on the
            // form is touched, so the controls keep whatever they last showed.
            btnReplicate.Enabled = AlgalGroup != null;
            if (AlgalGroup == null) return;

            txtName.Text = AlgalGroup.Name;
            // With phyto zones, the predation tab and two group boxes get zone-specific labels,
            // and the winter-bloom box and its label are hidden. The page at index 4 is removed if
            // there are more than four, and the removal holds for this form instance, so a later
            // call only removes a page if more than four still remain.
            if (numPhytoZones > 0)
            {
                tabControlAlgalRates.TabPages[3].Text = "Zone Specific Predation";
                grpbPOC.Text = "Zone Specific Predation: fraction to DOC";
                grpDON.Text = "Zone Specific Predation: fraction to DON";
                if (tabControlAlgalRates.TabCount > 4)
                    tabControlAlgalRates.Controls.Remove(tabControlAlgalRates.TabPages[4]);
                chkWinterBloom.Visible = false;
                lbl95.Visible = false;
            }
            else if (m_WQ.IWQBEN != 1)
            {
                // Reached only with no phyto zones and IWQBEN other than 1; a TabControl's
                // Controls collection holds its pages, so this count matches the TabCount test
                // above. When IWQBEN is 1 and there are no zones, neither branch runs, and the tab
                // layout and winter-bloom visibility stay as they were.
                if (tabControlAlgalRates.Controls.Count > 4)
                    tabControlAlgalRates.Controls.Remove(tabControlAlgalRates.TabPages[4]);
                chkWinterBloom.Visible = true;
                lbl95.Visible = true;
            }
            // An index outside 0..4 falls back to 0; for example, group_index 7 or -1 selects the
            // first entry. This needs cmbGroupIndex to hold at least five items, or setting index
            // 4 throws ArgumentOutOfRangeException.
            cmbGroupIndex.SelectedIndex = AlgalGroup.group_index >= 0 && AlgalGroup.group_index <= 4 ? AlgalGroup.group_index : 0;
            // A flag counts as set only when it is exactly 1, so a stored 2 shows unchecked and
            // GetControls would then write 0 back.
            chkMobilityFlag.Checked = AlgalGroup.mobility_flag == 1;
            chkSalinityToxicityFlag.Checked = AlgalGroup.salinity_toxicity_flag == 1;
            chkWinterBloom.Checked = AlgalGroup.winter_bloom_flag == 1;
            chkSilicaActiveFlag.Checked = AlgalGroup.silica_active_flag == 1;
            // Setting Checked raises CheckedChanged only when the value changes, so the handlers
            // are called directly with null sender and args to apply their effect even when the
            // box already had this state. The lines after them then set the dependent boxes'
            // Enabled explicitly.
            chkMobilityFlag_CheckedChanged(null, null);
            // A mobile group disables the minimum-biomass and C-to-P factor boxes, but GetControls
            // still reads them whatever their Enabled state.
            txtNminusFix.Enabled = !chkMobilityFlag.Checked;
            txtMin.Enabled = !chkMobilityFlag.Checked;
            chkSalinityToxicityFlag_CheckedChanged(null, null);
            txtSalinityToxicity.Enabled = chkSalinityToxicityFlag.Checked;
            // Numbers are shown with the current culture's ToString and read back by
            // float.TryParse, which also uses the current culture, so the decimal separator
            // round-trips on the same machine.
            txtSinkingRate.Text = AlgalGroup.settling_velocity.ToString();
            txtChlaCarbonRatio.Text = AlgalGroup.carbon_to_chla_ratio.ToString();
            txtN2C.Text = AlgalGroup.stoichiometry.nitrogen_to_carbon_ratio.ToString();
            txtNminusFix.Text = AlgalGroup.stoichiometry.factor_to_modify_C_to_P_ratio.ToString();
            txtMin.Text = AlgalGroup.growth.minimum_biomass.ToString();
            txtBeta.Text = AlgalGroup.growth.plant_density_half_saturation_factor.ToString();
            txtHs.Text = AlgalGroup.vel_lim.half_saturation_velocity.ToString();
            txtV.Text = AlgalGroup.vel_lim.mininum_velocity.ToString();
            txtLF_Param_A.Text = AlgalGroup.vel_lim.lf_param_a.ToString();
            txtLF_Param_B.Text = AlgalGroup.vel_lim.lf_param_b.ToString();
            txtLF_Param_C.Text = AlgalGroup.vel_lim.lf_param_c.ToString();
            txtLF_Param_D.Text = AlgalGroup.vel_lim.lf_param_d.ToString();
            txtLF_Param_E.Text = AlgalGroup.vel_lim.lf_param_e.ToString();
            txtS2C.Text = AlgalGroup.stoichiometry.silica_to_carbon_ratio.ToString();
            txtMaximumGrowthRate.Text = AlgalGroup.growth.max_growth_rate.ToString();
            txtOptimumLightLimitationDepth.Text = AlgalGroup.growth.optimal_depth.ToString();
            txtO2C.Text = AlgalGroup.growth.photosynthesis_O2_to_C_ratio.ToString();
            txtKhn.Text = AlgalGroup.growth.nitrogen_half_saturation.ToString();
            txtKhp.Text = AlgalGroup.growth.phosphorus_half_saturation.ToString();
            txtKhs.Text = AlgalGroup.growth.silica_half_saturation.ToString();
            txtSalinityToxicity.Text = AlgalGroup.growth.halved_microsystis_growth_salinity.ToString();
            txtOlt.Text = AlgalGroup.growth.optimal_growth.lower_temperature.ToString();
            txtOht.Text = AlgalGroup.growth.optimal_growth.upper_temperature.ToString();
            txtKlt.Text = AlgalGroup.growth.optimal_growth.lower_coefficient.ToString();
            txtKht.Text = AlgalGroup.growth.optimal_growth.upper_coefficient.ToString();
            txtBasalMetabolicRate.Text = AlgalGroup.metabolism.reference_rate.ToString();
            txtKhdoc.Text = AlgalGroup.metabolism.half_sat_DOC_excretion.ToString();
            txtRespO2C.Text = AlgalGroup.metabolism.respiration_O2_to_C_ratio.ToString();
            txtTRatio.Text = AlgalGroup.metabolism.reference_temperature.ToString();
            txtKtb.Text = AlgalGroup.metabolism.effect_of_temperature.ToString();
            txtPredationAmount.Text = AlgalGroup.predation.predation_rate.ToString();
            txtFcpocl.Text = AlgalGroup.predation.fraction_of_carbon.LPOC.ToString();
            txtFcpocr.Text = AlgalGroup.predation.fraction_of_carbon.RPOC.ToString();
            txtFcdoc.Text = AlgalGroup.predation.fraction_of_carbon.DOC.ToString();
            // Each SUM box totals its fractions as floats and formats the result to seven
            // decimals; LPOC 0.2, RPOC 0.3 and DOC 0.5 show "SUM = 1.0000000". Here the totals are
            // only displayed, not checked.
            txtPPOC.Text = string.Format("SUM = {0:0.0000000}", AlgalGroup.predation.fraction_of_carbon.LPOC + AlgalGroup.predation.fraction_of_carbon.RPOC + AlgalGroup.predation.fraction_of_carbon.DOC);
            txtFnpocl.Text = AlgalGroup.predation.fraction_of_nitrogen.LPON.ToString();
            txtFnpocr.Text = AlgalGroup.predation.fraction_of_nitrogen.RPON.ToString();
            txtFndon.Text = AlgalGroup.predation.fraction_of_nitrogen.DON.ToString();
            txtFnnh4.Text = AlgalGroup.predation.fraction_of_nitrogen.NH4.ToString();
            txtPDON.Text = string.Format("SUM = {0:0.0000000}", AlgalGroup.predation.fraction_of_nitrogen.LPON + AlgalGroup.predation.fraction_of_nitrogen.RPON + AlgalGroup.predation.fraction_of_nitrogen.DON + AlgalGroup.predation.fraction_of_nitrogen.NH4);
            txtFppocl.Text = AlgalGroup.predation.fraction_of_phosphorus.LPOP.ToString();
            txtFppocr.Text = AlgalGroup.predation.fraction_of_phosphorus.RPOP.ToString();
            txtFpdoc.Text = AlgalGroup.predation.fraction_of_phosphorus.DOP.ToString();
            txtFpipr.Text = AlgalGroup.predation.fraction_of_phosphorus.PO4.ToString();
            txtPDOP.Text = string.Format("SUM = {0:0.0000000}", AlgalGroup.predation.fraction_of_phosphorus.LPOP + AlgalGroup.predation.fraction_of_phosphorus.RPOP + AlgalGroup.predation.fraction_of_phosphorus.DOP + AlgalGroup.predation.fraction_of_phosphorus.PO4);
            txtFsi.Text = AlgalGroup.predation.fraction_of_silica.SU.ToString();
            txtFsa.Text = AlgalGroup.predation.fraction_of_silica.SA.ToString();
            txtPSU.Text = string.Format("SUM = {0:0.0000000}", AlgalGroup.predation.fraction_of_silica.SU + AlgalGroup.predation.fraction_of_silica.SA);
            txtOlp.Text = AlgalGroup.predation.optimal_predation.lower_temperature.ToString();
            txtOhp.Text = AlgalGroup.predation.optimal_predation.upper_temperature.ToString();
            txtSlp.Text = AlgalGroup.predation.optimal_predation.lower_coefficient.ToString();
            txtShp.Text = AlgalGroup.predation.optimal_predation.upper_coefficient.ToString();
            // Metabolism carbon has only this DOC box and no SUM display, unlike the metabolism
            // nitrogen, phosphorus and silica fractions.
            txtFcdom.Text = AlgalGroup.metabolism.fraction_of_carbon.DOC.ToString();
            txtFnpomp.Text = AlgalGroup.metabolism.fraction_of_nitrogen.LPON.ToString();
            txtFnpomr.Text = AlgalGroup.metabolism.fraction_of_nitrogen.RPON.ToString();
            txtFndom.Text = AlgalGroup.metabolism.fraction_of_nitrogen.DON.ToString();
            txtFnsrp.Text = AlgalGroup.metabolism.fraction_of_nitrogen.NH4.ToString();
            txtPDON2.Text = string.Format("SUM = {0:0.0000000}", AlgalGroup.metabolism.fraction_of_nitrogen.LPON + AlgalGroup.metabolism.fraction_of_nitrogen.RPON + AlgalGroup.metabolism.fraction_of_nitrogen.DON + AlgalGroup.metabolism.fraction_of_nitrogen.NH4);
            txtFppomp.Text = AlgalGroup.metabolism.fraction_of_phosphorus.LPOP.ToString();
            txtFppomr.Text = AlgalGroup.metabolism.fraction_of_phosphorus.RPOP.ToString();
            txtFpdom.Text = AlgalGroup.metabolism.fraction_of_phosphorus.DOP.ToString();
            txtFpsrp.Text = AlgalGroup.metabolism.fraction_of_phosphorus.PO4.ToString();
            txtPDOP2.Text = string.Format("SUM = {0:0.0000000}", AlgalGroup.metabolism.fraction_of_phosphorus.LPOP + AlgalGroup.metabolism.fraction_of_phosphorus.RPOP + AlgalGroup.metabolism.fraction_of_phosphorus.DOP + AlgalGroup.metabolism.fraction_of_phosphorus.PO4);
            txtFsia.Text = AlgalGroup.metabolism.fraction_of_silica.SU.ToString();
            txtFsas.Text = AlgalGroup.metabolism.fraction_of_silica.SA.ToString();
            txtPDSi.Text = string.Format("SUM = {0:0.0000000}", AlgalGroup.metabolism.fraction_of_silica.SU + AlgalGroup.metabolism.fraction_of_silica.SA);
            // PON, POP and POC must each hold at least three elements, since indexes 0 to 2 fill
            // three boxes per nutrient; a shorter array throws IndexOutOfRangeException here.
            txtFNPON.Text = AlgalGroup.death.fraction_to_sediment_diagenesis.PON[0].ToString();
            txtFNPON2.Text = AlgalGroup.death.fraction_to_sediment_diagenesis.PON[1].ToString();
            txtFNPON3.Text = AlgalGroup.death.fraction_to_sediment_diagenesis.PON[2].ToString();
            txtPSPON.Text = string.Format("SUM = {0:0.0000000}", AlgalGroup.death.fraction_to_sediment_diagenesis.PON[0] + AlgalGroup.death.fraction_to_sediment_diagenesis.PON[1] + AlgalGroup.death.fraction_to_sediment_diagenesis.PON[2]);
            txtFNPOP1.Text = AlgalGroup.death.fraction_to_sediment_diagenesis.POP[0].ToString();
            txtFNPOP2.Text = AlgalGroup.death.fraction_to_sediment_diagenesis.POP[1].ToString();
            txtFNPOP3.Text = AlgalGroup.death.fraction_to_sediment_diagenesis.POP[2].ToString();
            txtPSPOP.Text = string.Format("SUM = {0:0.0000000}", AlgalGroup.death.fraction_to_sediment_diagenesis.POP[0] + AlgalGroup.death.fraction_to_sediment_diagenesis.POP[1] + AlgalGroup.death.fraction_to_sediment_diagenesis.POP[2]);
            txtFNPOC1.Text = AlgalGroup.death.fraction_to_sediment_diagenesis.POC[0].ToString();
            txtFNPOC2.Text = AlgalGroup.death.fraction_to_sediment_diagenesis.POC[1].ToString();
            txtFNPOC3.Text = AlgalGroup.death.fraction_to_sediment_diagenesis.POC[2].ToString();
            txtPSPOC.Text = string.Format("SUM = {0:0.0000000}", AlgalGroup.death.fraction_to_sediment_diagenesis.POC[0] + AlgalGroup.death.fraction_to_sediment_diagenesis.POC[1] + AlgalGroup.death.fraction_to_sediment_diagenesis.POC[2]);

            // When the stored limit fails the IsBetween test, the combo keeps its previous
            // selection rather than being reset.
            if (EVRALIX.Utilities.IsBetween(AlgalGroup.macroalgae_growth_velocity_limit, 0, 2)) cmbLimVel.SelectedIndex = AlgalGroup.macroalgae_growth_velocity_limit;

            // NWQZ comes from m_WQ, not from the group, so this box reflects the shared
            // water-quality settings.
            txtNWQ.Text = m_WQ.NWQZ.ToString();
        }

        /// <summary>
        /// Updates <see cref="AlgalGroup"/> from the corresponding active controls and variables.
        /// </summary>
        public void GetControls()
        {
            // Writing back during load would copy controls that are not yet filled into
            // AlgalGroup, so the method does nothing until isInitializing is cleared.
            if (AlgalGroup == null || isInitializing) return;

            // This temporary is used only for the three growth fields below, which are assigned
            // just when parsing succeeds. Every other field is the out target of float.TryParse
            // directly, and TryParse writes 0 on failure. For example, a blank txtN2C stores 0,
            // while a blank txtMaximumGrowthRate leaves max_growth_rate unchanged.
            float value = 0f;


            AlgalGroup.Name = txtName.Text;
            // The raw text is stored first and then replaced by the ReplaceIllegalFileChars result
            // using '_'. txtName itself is not updated, so the box can differ from the stored name
            // until UpdateControls runs again.
            AlgalGroup.Name = EVRALIX.Utilities.ReplaceIllegalFileChars(AlgalGroup.Name, '_');
            // SelectedIndex is -1 when nothing is selected and is stored as is; UpdateControls
            // would later show such a value as index 0.
            AlgalGroup.group_index = cmbGroupIndex.SelectedIndex;
            AlgalGroup.mobility_flag = chkMobilityFlag.Checked ? 1 : 0;
            AlgalGroup.salinity_toxicity_flag = chkSalinityToxicityFlag.Checked ? 1 : 0;
            // Read even while chkWinterBloom is hidden in zone mode, so its last state is still
            // written.
            AlgalGroup.winter_bloom_flag = chkWinterBloom.Checked ? 1 : 0;
            AlgalGroup.silica_active_flag = chkSilicaActiveFlag.Checked ? 1 : 0;
            float.TryParse(txtN2C.Text, out AlgalGroup.stoichiometry.nitrogen_to_carbon_ratio);
            // Written from the box even when it is disabled by the mobility flag; no step in this
            // method consults Enabled or Visible.
            float.TryParse(txtNminusFix.Text, out AlgalGroup.stoichiometry.factor_to_modify_C_to_P_ratio);
            float.TryParse(txtS2C.Text, out AlgalGroup.stoichiometry.silica_to_carbon_ratio);
            float.TryParse(txtMin.Text, out AlgalGroup.growth.minimum_biomass);
            float.TryParse(txtBeta.Text, out AlgalGroup.growth.plant_density_half_saturation_factor);
            float.TryParse(txtHs.Text, out AlgalGroup.vel_lim.half_saturation_velocity);
            float.TryParse(txtV.Text, out AlgalGroup.vel_lim.mininum_velocity);
            float.TryParse(txtLF_Param_A.Text, out AlgalGroup.vel_lim.lf_param_a);
            float.TryParse(txtLF_Param_B.Text, out AlgalGroup.vel_lim.lf_param_b);
            float.TryParse(txtLF_Param_C.Text, out AlgalGroup.vel_lim.lf_param_c);
            float.TryParse(txtLF_Param_D.Text, out AlgalGroup.vel_lim.lf_param_d);
            float.TryParse(txtLF_Param_E.Text, out AlgalGroup.vel_lim.lf_param_e);
            float.TryParse(txtSinkingRate.Text, out AlgalGroup.settling_velocity);
            float.TryParse(txtChlaCarbonRatio.Text, out AlgalGroup.carbon_to_chla_ratio);
            if (float.TryParse(txtMaximumGrowthRate.Text, out value)) AlgalGroup.growth.max_growth_rate = value;
            if (float.TryParse(txtOptimumLightLimitationDepth.Text, out value)) AlgalGroup.growth.optimal_depth = value;
            if (float.TryParse(txtO2C.Text, out value)) AlgalGroup.growth.photosynthesis_O2_to_C_ratio = value;
            float.TryParse(txtKhn.Text, out AlgalGroup.growth.nitrogen_half_saturation);
            float.TryParse(txtKhp.Text, out AlgalGroup.growth.phosphorus_half_saturation);
            float.TryParse(txtKhs.Text, out AlgalGroup.growth.silica_half_saturation);
            float.TryParse(txtSalinityToxicity.Text, out AlgalGroup.growth.halved_microsystis_growth_salinity);
            float.TryParse(txtOlt.Text, out AlgalGroup.growth.optimal_growth.lower_temperature);
            float.TryParse(txtOht.Text, out AlgalGroup.growth.optimal_growth.upper_temperature);
            float.TryParse(txtKlt.Text, out AlgalGroup.growth.optimal_growth.lower_coefficient);
            float.TryParse(txtKht.Text, out AlgalGroup.growth.optimal_growth.upper_coefficient);
            float.TryParse(txtBasalMetabolicRate.Text, out AlgalGroup.metabolism.reference_rate);
            float.TryParse(txtKhdoc.Text, out AlgalGroup.metabolism.half_sat_DOC_excretion);
            float.TryParse(txtRespO2C.Text, out AlgalGroup.metabolism.respiration_O2_to_C_ratio);
            float.TryParse(txtTRatio.Text, out AlgalGroup.metabolism.reference_temperature);
            float.TryParse(txtKtb.Text, out AlgalGroup.metabolism.effect_of_temperature);
            float.TryParse(txtPredationAmount.Text, out AlgalGroup.predation.predation_rate);
            float.TryParse(txtFcpocl.Text, out AlgalGroup.predation.fraction_of_carbon.LPOC);
            float.TryParse(txtFcpocr.Text, out AlgalGroup.predation.fraction_of_carbon.RPOC);
            float.TryParse(txtFcdoc.Text, out AlgalGroup.predation.fraction_of_carbon.DOC);
            float.TryParse(txtFnpocl.Text, out AlgalGroup.predation.fraction_of_nitrogen.LPON);
            float.TryParse(txtFnpocr.Text, out AlgalGroup.predation.fraction_of_nitrogen.RPON);
            float.TryParse(txtFndon.Text, out AlgalGroup.predation.fraction_of_nitrogen.DON);
            float.TryParse(txtFnnh4.Text, out AlgalGroup.predation.fraction_of_nitrogen.NH4);
            float.TryParse(txtFppocl.Text, out AlgalGroup.predation.fraction_of_phosphorus.LPOP);
            float.TryParse(txtFppocr.Text, out AlgalGroup.predation.fraction_of_phosphorus.RPOP);
            float.TryParse(txtFpdoc.Text, out AlgalGroup.predation.fraction_of_phosphorus.DOP);
            float.TryParse(txtFpipr.Text, out AlgalGroup.predation.fraction_of_phosphorus.PO4);
            float.TryParse(txtFsi.Text, out AlgalGroup.predation.fraction_of_silica.SU);
            float.TryParse(txtFsa.Text, out AlgalGroup.predation.fraction_of_silica.SA);
            float.TryParse(txtOlp.Text, out AlgalGroup.predation.optimal_predation.lower_temperature);
            float.TryParse(txtOhp.Text, out AlgalGroup.predation.optimal_predation.upper_temperature);
            float.TryParse(txtSlp.Text, out AlgalGroup.predation.optimal_predation.lower_coefficient);
            float.TryParse(txtShp.Text, out AlgalGroup.predation.optimal_predation.upper_coefficient);
            float.TryParse(txtFcdom.Text, out AlgalGroup.metabolism.fraction_of_carbon.DOC);
            float.TryParse(txtFnpomp.Text, out AlgalGroup.metabolism.fraction_of_nitrogen.LPON);
            float.TryParse(txtFnpomr.Text, out AlgalGroup.metabolism.fraction_of_nitrogen.RPON);
            float.TryParse(txtFndom.Text, out AlgalGroup.metabolism.fraction_of_nitrogen.DON);
            float.TryParse(txtFnsrp.Text, out AlgalGroup.metabolism.fraction_of_nitrogen.NH4);
            float.TryParse(txtFppomp.Text, out AlgalGroup.metabolism.fraction_of_phosphorus.LPOP);
            float.TryParse(txtFppomr.Text, out AlgalGroup.metabolism.fraction_of_phosphorus.RPOP);
            float.TryParse(txtFpdom.Text, out AlgalGroup.metabolism.fraction_of_phosphorus.DOP);
            float.TryParse(txtFpsrp.Text, out AlgalGroup.metabolism.fraction_of_phosphorus.PO4);
            float.TryParse(txtFsia.Text, out AlgalGroup.metabolism.fraction_of_silica.SU);
            float.TryParse(txtFsas.Text, out AlgalGroup.metabolism.fraction_of_silica.SA);
            // The three-way splits are copied without checking their totals, and non-numeric
            // entries become 0; CheckNPON, CheckNPOP and CheckNPOC report the totals separately.
            float.TryParse(txtFNPON.Text, out AlgalGroup.death.fraction_to_sediment_diagenesis.PON[0]);
            float.TryParse(txtFNPON2.Text, out AlgalGroup.death.fraction_to_sediment_diagenesis.PON[1]);
            float.TryParse(txtFNPON3.Text, out AlgalGroup.death.fraction_to_sediment_diagenesis.PON[2]);
            float.TryParse(txtFNPOP1.Text, out AlgalGroup.death.fraction_to_sediment_diagenesis.POP[0]);
            float.TryParse(txtFNPOP2.Text, out AlgalGroup.death.fraction_to_sediment_diagenesis.POP[1]);
            float.TryParse(txtFNPOP3.Text, out AlgalGroup.death.fraction_to_sediment_diagenesis.POP[2]);
            float.TryParse(txtFNPOC1.Text, out AlgalGroup.death.fraction_to_sediment_diagenesis.POC[0]);
            float.TryParse(txtFNPOC2.Text, out AlgalGroup.death.fraction_to_sediment_diagenesis.POC[1]);
            float.TryParse(txtFNPOC3.Text, out AlgalGroup.death.fraction_to_sediment_diagenesis.POC[2]);

            // Stored unconditionally, so it is -1 when no entry is selected, although
            // UpdateControls only restores values that pass IsBetween with 0 and 2.
            AlgalGroup.macroalgae_growth_velocity_limit = cmbLimVel.SelectedIndex;
        }

        /// <summary>
        /// Validates the three PON sediment fractions, marks each non-numeric box through errorProvider,
        /// refreshes the SUM display and returns whether the fractions add up to 1.
        /// </summary>
        private bool CheckNPON()
        {
            // During initialization the check passes without touching any error marks or the SUM
            // box.
            if (isInitializing == true) return true;

            // Each fraction starts at 0, so a blank or whitespace-only box keeps 0, gets no error
            // mark and still counts toward the total.
            float FccF = 0.0f;
            float FcgC = 0.0f;
            float FchC = 0.0f;
            // A failed TryParse also writes 0 into the local, so a non-numeric entry adds nothing
            // to the sum. Each failing box takes focus in turn, which leaves focus on the last box
            // that failed.
            if (txtFNPON.Text.Trim() != "" && !float.TryParse(txtFNPON.Text, out FccF))
            {
                errorProvider.SetError(txtFNPON, "Value must be numeric");
                txtFNPON.Focus();
            }
            else
            {
                // An empty string clears any earlier mark on this box.
                errorProvider.SetError(txtFNPON, "");
            }

            if (txtFNPON2.Text.Trim() != "" && !float.TryParse(txtFNPON2.Text, out FcgC))
            {
                errorProvider.SetError(txtFNPON2, "Value must be numeric");
                txtFNPON2.Focus();
            }
            else
            {
                errorProvider.SetError(txtFNPON2, "");
            }

            if (txtFNPON3.Text.Trim() != "" && !float.TryParse(txtFNPON3.Text, out FchC))
            {
                errorProvider.SetError(txtFNPON3, "Value must be numeric");
                txtFNPON3.Focus();
            }
            else
            {
                errorProvider.SetError(txtFNPON3, "");
            }

            // The SUM box is refreshed even when some entries were invalid, and it shows the total
            // of the values that parsed.
            txtPSPON.Text = string.Format("SUM = {0:0.0000000}", FccF + FcgC + FchC);

            // The total is compared with 1.0 through IsClose using tolerance 0.000001. For
            // example, 0.5, 0.3 and 0.2 total 1.0000000, while 0.5, 0.3 and a blank total
            // 0.8000000, far outside that tolerance.
            return EVRALIX.Utilities.IsClose(1.0, FccF + FcgC + FchC, 0.000001);
        }

        /// <summary>
        /// Runs the same steps as CheckNPON on the POP boxes txtFNPOP1 to txtFNPOP3, shows the
        /// total in txtPSPOP, and returns true while initializing.
        /// </summary>
        private bool CheckNPOP()
        {
            if (isInitializing == true) return true;

            float FccF = 0.0f;
            float FcgC = 0.0f;
            float FchC = 0.0f;
            // As in CheckNPON, a blank box counts as 0 with no error, while a non-numeric one is
            // marked, takes focus and adds 0.
            if (txtFNPOP1.Text.Trim() != "" && !float.TryParse(txtFNPOP1.Text, out FccF))
            {
                errorProvider.SetError(txtFNPOP1, "Value must be numeric");
                txtFNPOP1.Focus();
            }
            else
            {
                errorProvider.SetError(txtFNPOP1, "");
            }

            if (txtFNPOP2.Text.Trim() != "" && !float.TryParse(txtFNPOP2.Text, out FcgC))
            {
                errorProvider.SetError(txtFNPOP2, "Value must be numeric");
                txtFNPOP2.Focus();
            }
            else
            {
                errorProvider.SetError(txtFNPOP2, "");
            }

            if (txtFNPOP3.Text.Trim() != "" && !float.TryParse(txtFNPOP3.Text, out FchC))
            {
                errorProvider.SetError(txtFNPOP3, "Value must be numeric");
                txtFNPOP3.Focus();
            }
            else
            {
                errorProvider.SetError(txtFNPOP3, "");
            }

            // Only values that parsed enter the sum, so an invalid box can leave the display short
            // of 1.
            txtPSPOP.Text = string.Format("SUM = {0:0.0000000}", FccF + FcgC + FchC);

            // A wrong total sets no error mark; the returned false is the only report of it.
            return EVRALIX.Utilities.IsClose(1.0, FccF + FcgC + FchC, 0.000001);
        }

        /// <summary>
        /// Runs the same steps again on the POC boxes txtFNPOC1 to txtFNPOC3 and txtPSPOC, so any
        /// change to the validation rule has to be made in all three methods.
        /// </summary>
        private bool CheckNPOC()
        {
            if (isInitializing == true) return true;

            float FccF = 0.0f;
            float FcgC = 0.0f;
            float FchC = 0.0f;
            // Locals start at 0 and TryParse resets them to 0 on failure, so the total here counts
            // only valid entries.
            if (txtFNPOC1.Text.Trim() != "" && !float.TryParse(txtFNPOC1.Text, out FccF))
            {
                errorProvider.SetError(txtFNPOC1, "Value must be numeric");
                txtFNPOC1.Focus();
            }
            else
            {
                errorProvider.SetError(txtFNPOC1, "");
            }

            if (txtFNPOC2.Text.Trim() != "" && !float.TryParse(txtFNPOC2.Text, out FcgC))
            {
                errorProvider.SetError(txtFNPOC2, "Value must be numeric");
                txtFNPOC2.Focus();
            }
            else
            {
                errorProvider.SetError(txtFNPOC2, "");
            }

            if (txtFNPOC3.Text.Trim() != "" && !float.TryParse(txtFNPOC3.Text, out FchC))
            {
                errorProvider.SetError(txtFNPOC3, "Value must be numeric");
                txtFNPOC3.Focus();
            }
            else
            {
                errorProvider.SetError(txtFNPOC3, "");
            }

            // For example, 0.4, "abc" and 0.6 mark the second box and still show "SUM =
            // 1.0000000", because the bad entry counts as 0.
            txtPSPOC.Text = string.Format("SUM = {0:0.0000000}", FccF + FcgC + FchC);

            // The result comes from the sum test alone; non-numeric marks set above do not change
            // it, so the method can return true while a box is marked.
            return EVRALIX.Utilities.IsClose(1.0, FccF + FcgC + FchC, 0.000001);
        }
    }
}
