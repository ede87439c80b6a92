/*
 * Syncs the plankton part of the water-quality setup and packs initial conditions into one array.
 * UpdateAlgalGroups copies the water-quality module's kinetic parameters (suffixes c, d, g and m)
 * onto the first four phytoplankton classes. It also copies the sediment module's
 * death-to-diagenesis fractions onto the first three. It takes their initial conditions from WQV
 * and then sets NALGAE to 4. ICs builds one float array: fixed water-quality entries first, then
 * active phytoplankton classes, then active zooplankton classes. ICs reads NALGAE and each class's
 * IC, so calling UpdateAlgalGroups first makes the algal entries reflect the WQV values.
 */
using System;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DWC : IDisposable
    {
        /// <summary>
        /// Returns an array of length 19 + NALGAE + NZOOP, where a null phytoplankton or
        /// zooplankton module counts as zero groups. Entries are packed with a running index n, so
        /// an inactive class leaves no gap and the unused slots at the end stay 0. Example: 19
        /// fixed parameters, NALGAE 3 with class 1 inactive, and NZOOP 1 active give a length of
        /// 23. Indices 0–18 are fixed, 19 is algae class 0, 20 is algae class 2, 21 is zooplankton
        /// class 0, and 22 stays 0.
        /// </summary>
        private static float[] ICs(Model a)
        {
            // wq is dereferenced below with no null check, so the model must carry a water-quality
            // module.
            WaterQualityModule wq = a.WQModule;
            PhytoplanktonModule phyto = a.PhytoModule;
            ZooplanktonModule zoop = a.ZoopModule;
            // x only enters the length computation; where the algal entries start is set by n
            // after the first loop, not by x.
            int x = 19;

            // A null module gives a count of 0, so the matching loop below never runs and never
            // dereferences that module.
            int num_of_alga_grps = phyto != null ? phyto.NALGAE : 0;
            int num_of_zoop_grps = zoop != null ? zoop.NZOOP : 0;
            // n is the next free slot in initcond and advances only when a value is written.
            int n = 0;

            int num_of_active_wq_variables = x + num_of_alga_grps + num_of_zoop_grps;
            float[] initcond = new float[num_of_active_wq_variables];

            // Reads Classes at the same index as FixedParams, so Classes needs at least
            // FixedParams.Length entries; n leaves this loop equal to FixedParams.Length.
            for (int i = 0; i < wq.FixedParams.Length; i++)
            {
                initcond[i] = wq.Classes[i].IC;
                n++;
            }

            // Because the array length is x + algae + zooplankton, the second condition holds
            // whenever i is below the algal count. phyto is reached only when that count is above
            // 0, which means phyto is not null.
            for (int i = 0; i < num_of_alga_grps && i + x < num_of_active_wq_variables; i++)
            {
                // A null or too-short Classes list skips those indices instead of throwing, as an
                // inactive class does; either way n does not advance, so later values shift down.
                if (phyto.Classes != null && i < phyto.Classes.Count && phyto.Classes[i].IsActive)
                {
                    initcond[n] = phyto.Classes[i].IC;
                    n++;
                }
            }

            // Zooplankton values start at whatever slot n reached after the algae, not at a fixed
            // offset.
            for (int i = 0; i < num_of_zoop_grps && i + x + num_of_alga_grps < num_of_active_wq_variables; i++)
            {
                // Same skipping rule as for algae: missing, null or inactive zooplankton classes
                // write nothing and leave their share of trailing slots at 0.
                if (zoop.Classes != null && i < zoop.Classes.Count && zoop.Classes[i].IsActive)
                {
                    initcond[n] = zoop.Classes[i].IC;
                    n++;
                }
            }

            // Slots never written keep the float default of 0.
            return initcond;
        }

        /// <summary>
        /// Used to update the algal (plankton) groups to sync with the EE parameters.
        /// </summary>
        /// <param name="model">EFDC model with which EE water quality is associated.</param>
        /// <param name="wq">EE water quality module.</param>
        /// <param name="phyto">EE phytoplankton module associated with EE water quality module.</param>
        public static void UpdateAlgalGroups(Model model, WaterQualityModule wq = null, PhytoplanktonModule phyto = null)
        {
            // Set to 1 only when the caller omits wq. Only then are class names overwritten with
            // fixed labels; a caller that passes a module keeps existing names.
            int resetNames = 0;
            if (wq == null)
            {
                wq = model.WQModule;
                resetNames = 1;
            }
            // Falls back to the model's phytoplankton module. If there is none, the method returns
            // without changing anything, including NALGAE.
            phyto = phyto ?? model.PhytoModule;
            if (phyto == null)
                return;
                
            // SD is read only by the first three groups for their death fractions, so it must be
            // set whenever Classes has at least one entry.
            SedimentDiagenesisModule SD = wq.SD;
            // num is the class index handled by each block below. It rises by one after every
            // block, whether or not the class existed, and ends at 4.
            int num = 0;
            // EFDC Diatom kinetics - group index 1
            if (phyto.Classes.Count > num)
            {
                // Group 1 takes the c-suffixed parameters and gets group_index 1 and CDGM 0.
                PhytoplanktonClass c = phyto.Classes[num];
                if (resetNames == 1)
                    c.Name = "EFDC Diatoms";
                c.group_index = 1;
                // The first three groups take IC from WQV[0], WQV[1] and WQV[2] with no length
                // check, unlike the fourth group.
                c.IC = wq.WQV[0];                
                c.CDGM = 0;
                c.mobility_flag = 1;
                c.carbon_to_chla_ratio = wq.CChlc;
                c.O2_to_C_ratio = wq.AOCR;
                c.O2_to_N_ratio = wq.AONT;
                c.Bmin = wq.Bmin;
                c.stoichiometry.nitrogen_to_carbon_ratio = wq.ANCc;
                // Fixed at 1 for the first three groups; only the fourth group takes this factor
                // from wq (APCM).
                c.stoichiometry.factor_to_modify_C_to_P_ratio = 1;
                c.stoichiometry.silica_to_carbon_ratio = 0;
                c.growth.max_growth_rate = wq.PMc;
                c.growth.photosynthesis_O2_to_C_ratio = wq.AOCR;
                c.growth.phosphorus_half_saturation = wq.KHPc;
                c.growth.nitrogen_half_saturation = wq.KHNc;
                c.growth.CO2_half_saturation = wq.WQKHCO2C;
                // The constant 0.05 is used for every group except group 2, which takes KHS from
                // wq.
                c.growth.silica_half_saturation = 0.05f;
                // Only group 1 takes STOX here; groups 2 to 4 get 0.
                c.growth.halved_microsystis_growth_salinity = wq.STOX;
                c.growth.optimal_depth = wq.DOPTc;
                c.growth.optimal_growth.lower_temperature = wq.TMc1;
                c.growth.optimal_growth.upper_temperature = wq.TMc2;
                c.growth.optimal_growth.lower_coefficient = wq.KTG1c;
                c.growth.optimal_growth.upper_coefficient = wq.KTG2c;
                c.metabolism.reference_temperature = wq.TRc;
                c.metabolism.reference_rate = wq.BMRc;
                c.metabolism.effect_of_temperature = wq.KTBc;
                c.metabolism.respiration_O2_to_C_ratio = wq.AOCR;
                c.metabolism.half_sat_DOC_excretion = wq.KHRc;
                // LPOC and RPOC metabolism fractions get the same constant, -999, in all four
                // groups; only DOC comes from wq.
                c.metabolism.fraction_of_carbon.LPOC = -999;
                c.metabolism.fraction_of_carbon.RPOC = -999;
                c.metabolism.fraction_of_carbon.DOC = wq.FCDc;
                c.metabolism.fraction_of_phosphorus.LPOP = wq.FPLc;
                c.metabolism.fraction_of_phosphorus.RPOP = wq.FPRc;
                c.metabolism.fraction_of_phosphorus.DOP = wq.FPDc;
                c.metabolism.fraction_of_phosphorus.PO4 = wq.FPIc;
                c.metabolism.fraction_of_nitrogen.LPON = wq.FNLc;
                c.metabolism.fraction_of_nitrogen.RPON = wq.FNRc;
                c.metabolism.fraction_of_nitrogen.DON = wq.FNDc;
                c.metabolism.fraction_of_nitrogen.NH4 = wq.FNIc;
                // Silica fractions are zero for every group except group 2.
                c.metabolism.fraction_of_silica.SU = 0;
                c.metabolism.fraction_of_silica.SA = 0;
                c.predation.predation_rate = wq.PRRc;
                // Groups 1 to 3 share one predation fraction set (FCLP and the like); group 4 uses
                // its own PM-suffixed set.
                c.predation.fraction_of_carbon.LPOC = wq.FCLP;
                c.predation.fraction_of_carbon.RPOC = wq.FCRP;
                c.predation.fraction_of_carbon.DOC = wq.FCDP;
                c.predation.fraction_of_phosphorus.LPOP = wq.FPLP;
                c.predation.fraction_of_phosphorus.RPOP = wq.FPRP;
                c.predation.fraction_of_phosphorus.DOP = wq.FPDP;
                c.predation.fraction_of_phosphorus.PO4 = wq.FPIP;
                c.predation.fraction_of_nitrogen.LPON = wq.FNLP;
                c.predation.fraction_of_nitrogen.RPON = wq.FNRP;
                c.predation.fraction_of_nitrogen.DON = wq.FNDP;
                c.predation.fraction_of_nitrogen.NH4 = wq.FNIP;
                c.predation.fraction_of_silica.SU = 0;
                c.predation.fraction_of_silica.SA = 0;
                // Each death fraction is a three-element array filled at indices 0 to 2 from the
                // SD fields ending in 1 to 3. The fourth group sets none of these, so its arrays
                // keep prior values.
                c.death.fraction_to_sediment_diagenesis.PON[0] = SD.FNBc1;
                c.death.fraction_to_sediment_diagenesis.PON[1] = SD.FNBc2;
                c.death.fraction_to_sediment_diagenesis.PON[2] = SD.FNBc3;
                c.death.fraction_to_sediment_diagenesis.POP[0] = SD.FPBc1;
                c.death.fraction_to_sediment_diagenesis.POP[1] = SD.FPBc2;
                c.death.fraction_to_sediment_diagenesis.POP[2] = SD.FPBc3;
                c.death.fraction_to_sediment_diagenesis.POC[0] = SD.FCBc1;
                c.death.fraction_to_sediment_diagenesis.POC[1] = SD.FCBc2;
                c.death.fraction_to_sediment_diagenesis.POC[2] = SD.FCBc3;
                // Every zone array must hold at least NWQZ entries, and velocity_limitation_zone
                // needs 7 rows. Each zone gets the same global value, so any per-zone values set
                // before are overwritten.
                for (int i = 0; i < wq.NWQZ; i++)
                {
                    c.max_growth_zone[i] = wq.PMc;
                    c.max_predation_zone[i] = wq.PRRc;
                    c.max_metabolism_zone[i] = wq.BMRc;
                    c.optimal_depth_zone[i] = wq.DOPTc;
                    c.plant_density_zone[i] = 6.5f;
                    // Zone initial biomass is reset to 0 independently of the IC set above.
                    c.initial_biomass_zone[i] = 0;
                    c.minimum_biomass_zone[i] = wq.Bmin;
                    c.settling_zone[i] = wq.WSc;
                    c.KDCalgm_zone[i] = wq.KDCalg;
                    c.KHRa_zone[i] = wq.KHRc;
                    // These seven velocity-limitation constants are identical for all four groups.
                    c.velocity_limitation_zone[0, i] = 0.25f;
                    c.velocity_limitation_zone[1, i] = 0.15f;
                    c.velocity_limitation_zone[2, i] = 1f;
                    c.velocity_limitation_zone[3, i] = 12f;
                    c.velocity_limitation_zone[4, i] = 0.30f;
                    c.velocity_limitation_zone[5, i] = 0.25f;
                    c.velocity_limitation_zone[6, i] = 2.0f;
                }
            }
            // Incremented unconditionally, so later blocks still target indices 1 to 3 even when
            // index 0 was missing.
            num++;
            // EFDC Green Algae kinetics - group index 2
            if (phyto.Classes.Count > num)
            {
                // Group 2 takes the d-suffixed parameters and gets group_index 2 and CDGM 1.
                PhytoplanktonClass c = phyto.Classes[num];
                if (resetNames == 1)
                    c.Name = "EFDC Green Algae";
                c.group_index = 2;
                c.IC = wq.WQV[1];
                c.CDGM = 1;
                c.mobility_flag = 1;
                c.carbon_to_chla_ratio = wq.CChld;
                c.O2_to_C_ratio = wq.AOCR;
                c.O2_to_N_ratio = wq.AONT;
                c.Bmin = wq.Bmin;
                c.stoichiometry.nitrogen_to_carbon_ratio = wq.ANCd;
                c.stoichiometry.factor_to_modify_C_to_P_ratio = 1;
                // The only group with a silica-to-carbon ratio, silica half-saturation and silica
                // fractions taken from wq; the others set them to 0 or a constant.
                c.stoichiometry.silica_to_carbon_ratio = wq.ASCd;
                c.growth.max_growth_rate = wq.PMd;
                c.growth.photosynthesis_O2_to_C_ratio = wq.AOCR;
                c.growth.phosphorus_half_saturation = wq.KHPd;
                c.growth.nitrogen_half_saturation = wq.KHNd;
                c.growth.CO2_half_saturation = wq.KHCO2D;
                c.growth.silica_half_saturation = wq.KHS;
                c.growth.halved_microsystis_growth_salinity = 0;
                c.growth.optimal_depth = wq.DOPTd;
                c.growth.optimal_growth.lower_temperature = wq.TMd1;
                c.growth.optimal_growth.upper_temperature = wq.TMd2;
                c.growth.optimal_growth.lower_coefficient = wq.KTG1d;
                c.growth.optimal_growth.upper_coefficient = wq.KTG2d;
                c.metabolism.reference_temperature = wq.TRd;
                c.metabolism.reference_rate = wq.BMRd;
                c.metabolism.effect_of_temperature = wq.KTBd;
                c.metabolism.respiration_O2_to_C_ratio = wq.AOCR;
                c.metabolism.half_sat_DOC_excretion = wq.KHRd;
                c.metabolism.fraction_of_carbon.LPOC = -999;
                c.metabolism.fraction_of_carbon.RPOC = -999;
                c.metabolism.fraction_of_carbon.DOC = wq.FCDd;
                c.metabolism.fraction_of_phosphorus.LPOP = wq.FPLd;
                c.metabolism.fraction_of_phosphorus.RPOP = wq.FPRd;
                c.metabolism.fraction_of_phosphorus.DOP = wq.FPDd;
                c.metabolism.fraction_of_phosphorus.PO4 = wq.FPId;
                c.metabolism.fraction_of_nitrogen.LPON = wq.FNLd;
                c.metabolism.fraction_of_nitrogen.RPON = wq.FNRd;
                c.metabolism.fraction_of_nitrogen.DON = wq.FNDd;
                c.metabolism.fraction_of_nitrogen.NH4 = wq.FNId;
                c.metabolism.fraction_of_silica.SU = wq.FSPd;
                c.metabolism.fraction_of_silica.SA = wq.FSId;
                c.predation.predation_rate = wq.PRRd;
                // Only group 2 gets optimal predation temperatures and coefficients; the other
                // groups keep whatever values they had.
                c.predation.optimal_predation.lower_temperature = wq.TMp1;
                c.predation.optimal_predation.upper_temperature = wq.TMp2;
                c.predation.optimal_predation.lower_coefficient = wq.KTG1p;
                c.predation.optimal_predation.upper_coefficient = wq.KTG2p;
                c.predation.fraction_of_carbon.LPOC = wq.FCLP;
                c.predation.fraction_of_carbon.RPOC = wq.FCRP;
                c.predation.fraction_of_carbon.DOC = wq.FCDP;
                c.predation.fraction_of_phosphorus.LPOP = wq.FPLP;
                c.predation.fraction_of_phosphorus.RPOP = wq.FPRP;
                c.predation.fraction_of_phosphorus.DOP = wq.FPDP;
                c.predation.fraction_of_phosphorus.PO4 = wq.FPIP;
                c.predation.fraction_of_nitrogen.LPON = wq.FNLP;
                c.predation.fraction_of_nitrogen.RPON = wq.FNRP;
                c.predation.fraction_of_nitrogen.DON = wq.FNDP;
                c.predation.fraction_of_nitrogen.NH4 = wq.FNIP;
                c.predation.fraction_of_silica.SU = wq.FSPP;
                c.predation.fraction_of_silica.SA = wq.FSIP;
                c.death.fraction_to_sediment_diagenesis.PON[0] = SD.FNBd1;
                c.death.fraction_to_sediment_diagenesis.PON[1] = SD.FNBd2;
                c.death.fraction_to_sediment_diagenesis.PON[2] = SD.FNBd3;
                c.death.fraction_to_sediment_diagenesis.POP[0] = SD.FPBd1;
                c.death.fraction_to_sediment_diagenesis.POP[1] = SD.FPBd2;
                c.death.fraction_to_sediment_diagenesis.POP[2] = SD.FPBd3;
                c.death.fraction_to_sediment_diagenesis.POC[0] = SD.FCBd1;
                c.death.fraction_to_sediment_diagenesis.POC[1] = SD.FCBd2;
                c.death.fraction_to_sediment_diagenesis.POC[2] = SD.FCBd3;
                for (int i = 0; i < wq.NWQZ; i++)
                {
                    c.max_growth_zone[i] = wq.PMd;
                    c.max_predation_zone[i] = wq.PRRd;
                    c.max_metabolism_zone[i] = wq.BMRd;
                    c.optimal_depth_zone[i] = wq.DOPTd;
                    c.plant_density_zone[i] = 6.5f;
                    c.initial_biomass_zone[i] = 0;
                    c.minimum_biomass_zone[i] = wq.Bmin;
                    c.settling_zone[i] = wq.WSd;
                    c.KDCalgm_zone[i] = wq.KDCalg;
                    c.KHRa_zone[i] = wq.KHRd;
                    c.velocity_limitation_zone[0, i] = 0.25f;
                    c.velocity_limitation_zone[1, i] = 0.15f;
                    c.velocity_limitation_zone[2, i] = 1f;
                    c.velocity_limitation_zone[3, i] = 12f;
                    c.velocity_limitation_zone[4, i] = 0.30f;
                    c.velocity_limitation_zone[5, i] = 0.25f;
                    c.velocity_limitation_zone[6, i] = 2.0f;
                }
            }
            num++;
            // EFDC Blue Green kinetics - group index 3
            if (phyto.Classes.Count > num)
            {
                // Group 3 takes the g-suffixed parameters and gets group_index 3 and CDGM 2.
                PhytoplanktonClass c = phyto.Classes[num];
                if (resetNames == 1)
                    c.Name = "EFDC Blue Green";
                c.group_index = 3;
                c.IC = wq.WQV[2];
                c.CDGM = 2;
                c.mobility_flag = 1;
                c.carbon_to_chla_ratio = wq.CChlg;
                c.O2_to_C_ratio = wq.AOCR;
                c.O2_to_N_ratio = wq.AONT;
                c.Bmin = wq.Bmin;                
                c.stoichiometry.nitrogen_to_carbon_ratio = wq.ANCg;
                c.stoichiometry.factor_to_modify_C_to_P_ratio = 1;
                c.stoichiometry.silica_to_carbon_ratio = 0;
                c.growth.max_growth_rate = wq.PMg;
                c.growth.photosynthesis_O2_to_C_ratio = wq.AOCR;
                c.growth.phosphorus_half_saturation = wq.KHPg;
                c.growth.nitrogen_half_saturation = wq.KHNg;
                c.growth.CO2_half_saturation = wq.KHCO2G;
                c.growth.silica_half_saturation = 0.05f;
                c.growth.halved_microsystis_growth_salinity = 0;
                c.growth.optimal_depth = wq.DOPTg;
                c.growth.optimal_growth.lower_temperature = wq.TMg1;
                c.growth.optimal_growth.upper_temperature = wq.TMg2;
                c.growth.optimal_growth.lower_coefficient = wq.KTG1g;
                c.growth.optimal_growth.upper_coefficient = wq.KTG2g;
                c.metabolism.reference_temperature = wq.TRg;
                c.metabolism.reference_rate = wq.BMRg;
                c.metabolism.effect_of_temperature = wq.KTBg;
                c.metabolism.respiration_O2_to_C_ratio = wq.AOCR;
                c.metabolism.half_sat_DOC_excretion = wq.KHRg;
                c.metabolism.fraction_of_carbon.LPOC = -999;
                c.metabolism.fraction_of_carbon.RPOC = -999;
                c.metabolism.fraction_of_carbon.DOC = wq.FCDg;
                c.metabolism.fraction_of_phosphorus.LPOP = wq.FPLg;
                c.metabolism.fraction_of_phosphorus.RPOP = wq.FPRg;
                c.metabolism.fraction_of_phosphorus.DOP = wq.FPDg;
                c.metabolism.fraction_of_phosphorus.PO4 = wq.FPIg;
                c.metabolism.fraction_of_nitrogen.LPON = wq.FNLg;
                c.metabolism.fraction_of_nitrogen.RPON = wq.FNRg;
                c.metabolism.fraction_of_nitrogen.DON = wq.FNDg;
                c.metabolism.fraction_of_nitrogen.NH4 = wq.FNIg;
                c.metabolism.fraction_of_silica.SU = 0;
                c.metabolism.fraction_of_silica.SA = 0;
                c.predation.predation_rate = wq.PRRg;
                c.predation.fraction_of_carbon.LPOC = wq.FCLP;
                c.predation.fraction_of_carbon.RPOC = wq.FCRP;
                c.predation.fraction_of_carbon.DOC = wq.FCDP;
                c.predation.fraction_of_phosphorus.LPOP = wq.FPLP;
                c.predation.fraction_of_phosphorus.RPOP = wq.FPRP;
                c.predation.fraction_of_phosphorus.DOP = wq.FPDP;
                c.predation.fraction_of_phosphorus.PO4 = wq.FPIP;
                c.predation.fraction_of_nitrogen.LPON = wq.FNLP;
                c.predation.fraction_of_nitrogen.RPON = wq.FNRP;
                c.predation.fraction_of_nitrogen.DON = wq.FNDP;
                c.predation.fraction_of_nitrogen.NH4 = wq.FNIP;
                c.predation.fraction_of_silica.SU = 0;
                c.predation.fraction_of_silica.SA = 0;
                c.death.fraction_to_sediment_diagenesis.PON[0] = SD.FNBg1;
                c.death.fraction_to_sediment_diagenesis.PON[1] = SD.FNBg2;
                c.death.fraction_to_sediment_diagenesis.PON[2] = SD.FNBg3;
                c.death.fraction_to_sediment_diagenesis.POP[0] = SD.FPBg1;
                c.death.fraction_to_sediment_diagenesis.POP[1] = SD.FPBg2;
                c.death.fraction_to_sediment_diagenesis.POP[2] = SD.FPBg3;
                c.death.fraction_to_sediment_diagenesis.POC[0] = SD.FCBg1;
                c.death.fraction_to_sediment_diagenesis.POC[1] = SD.FCBg2;
                c.death.fraction_to_sediment_diagenesis.POC[2] = SD.FCBg3;
                for (int i = 0; i < wq.NWQZ; i++)
                {
                    c.max_growth_zone[i] = wq.PMg;
                    c.max_predation_zone[i] = wq.PRRg;
                    c.max_metabolism_zone[i] = wq.BMRg;
                    c.optimal_depth_zone[i] = wq.DOPTg;
                    c.plant_density_zone[i] = 6.5f;
                    c.initial_biomass_zone[i] = 0;
                    c.minimum_biomass_zone[i] = wq.Bmin;
                    c.settling_zone[i] = wq.WSg;
                    c.KDCalgm_zone[i] = wq.KDCalg;
                    c.KHRa_zone[i] = wq.KHRg;
                    c.velocity_limitation_zone[0, i] = 0.25f;
                    c.velocity_limitation_zone[1, i] = 0.15f;
                    c.velocity_limitation_zone[2, i] = 1f;
                    c.velocity_limitation_zone[3, i] = 12f;
                    c.velocity_limitation_zone[4, i] = 0.30f;
                    c.velocity_limitation_zone[5, i] = 0.25f;
                    c.velocity_limitation_zone[6, i] = 2.0f;
                }
            }
            num++;
            // EFDC Macro Algae kinetics - group index 4
            if (phyto.Classes.Count > num)
            {
                // Group 4 takes the m-suffixed parameters and gets group_index 4 and CDGM 3.
                PhytoplanktonClass c = phyto.Classes[num];
                if (resetNames == 1)
                    c.Name = "EFDC Macro Algaes";
                // IC is set only when WQV has an index 21; otherwise the class keeps its previous
                // IC.
                if (wq.WQV.Length > 21)
                {
                    c.IC = wq.WQV[21];                    
                }
                c.group_index = 4;
                // The only group with mobility_flag 0; the other three get 1.
                c.mobility_flag = 0;
                c.carbon_to_chla_ratio = wq.CChlm;
                c.O2_to_C_ratio = wq.AOCR;
                c.O2_to_N_ratio = wq.AONT;
                c.CDGM = 3;                
                c.stoichiometry.nitrogen_to_carbon_ratio = wq.ANCm;
                c.stoichiometry.factor_to_modify_C_to_P_ratio = wq.APCM;
                c.stoichiometry.silica_to_carbon_ratio = 0;
                c.Bmin = wq.Bmin;

                c.growth.max_growth_rate = wq.PMm;
                // Uses the separate AOCRpm and AOCRrm ratios for photosynthesis and respiration
                // instead of the shared AOCR used by groups 1 to 3.
                c.growth.photosynthesis_O2_to_C_ratio = wq.AOCRpm;
                c.growth.phosphorus_half_saturation = wq.KHPm;
                c.growth.nitrogen_half_saturation = wq.KHNm;
                c.growth.CO2_half_saturation = wq.KHCO2M;
                c.growth.silica_half_saturation = 0.05f;
                c.growth.halved_microsystis_growth_salinity = 0;
                c.growth.optimal_depth = wq.DOPTm;
                c.growth.optimal_growth.lower_temperature = wq.TMm1;
                c.growth.optimal_growth.upper_temperature = wq.TMm2;
                c.growth.optimal_growth.lower_coefficient = wq.KTG1m;
                c.growth.optimal_growth.upper_coefficient = wq.KTG2m;
                c.metabolism.reference_temperature = wq.TRm;
                c.metabolism.reference_rate = wq.BMRm;
                c.metabolism.effect_of_temperature = wq.KTBm;
                c.metabolism.respiration_O2_to_C_ratio = wq.AOCRrm;
                c.metabolism.half_sat_DOC_excretion = wq.KHRm;
                c.metabolism.fraction_of_carbon.LPOC = -999;
                c.metabolism.fraction_of_carbon.RPOC = -999;
                c.metabolism.fraction_of_carbon.DOC = wq.FCDM;
                c.metabolism.fraction_of_phosphorus.LPOP = wq.FPLm;
                c.metabolism.fraction_of_phosphorus.RPOP = wq.FPRm;
                c.metabolism.fraction_of_phosphorus.DOP = wq.FPDm;
                c.metabolism.fraction_of_phosphorus.PO4 = wq.FPIm;
                c.metabolism.fraction_of_nitrogen.LPON = wq.FNLm;
                c.metabolism.fraction_of_nitrogen.RPON = wq.FNRm;
                c.metabolism.fraction_of_nitrogen.DON = wq.FNDm;
                c.metabolism.fraction_of_nitrogen.NH4 = wq.FNIm;
                c.metabolism.fraction_of_silica.SU = 0;
                c.metabolism.fraction_of_silica.SA = 0;
                c.predation.predation_rate = wq.PRRm;
                // Predation fractions come from the PM-suffixed fields, not the set shared by
                // groups 1 to 3.
                c.predation.fraction_of_carbon.LPOC = wq.FCLPM;
                c.predation.fraction_of_carbon.RPOC = wq.FCRPM;
                c.predation.fraction_of_carbon.DOC = wq.FCDPM;
                c.predation.fraction_of_phosphorus.LPOP = wq.FPLPM;
                c.predation.fraction_of_phosphorus.RPOP = wq.FPRPM;
                c.predation.fraction_of_phosphorus.DOP = wq.FPDPM;
                c.predation.fraction_of_phosphorus.PO4 = wq.FPIPM;
                c.predation.fraction_of_nitrogen.LPON = wq.FNLPM;
                c.predation.fraction_of_nitrogen.RPON = wq.FNRPM;
                c.predation.fraction_of_nitrogen.DON = wq.FNDPM;
                c.predation.fraction_of_nitrogen.NH4 = wq.FNIPM;
                c.predation.fraction_of_silica.SU = 0;
                c.predation.fraction_of_silica.SA = 0;
                // The velocity-limit flag is written only for this group.
                c.macroalgae_growth_velocity_limit = wq.IWQVLIM;
                for (int i = 0; i < wq.NWQZ; ++i)
                {
                    c.max_growth_zone[i] = wq.PMm;
                    c.max_predation_zone[i] = wq.PRRm;
                    c.max_metabolism_zone[i] = wq.BMRm;
                    c.optimal_depth_zone[i] = wq.DOPTm;
                    c.plant_density_zone[i] = 6.5f;
                    c.initial_biomass_zone[i] = 0;
                    c.minimum_biomass_zone[i] = wq.Bmin;
                    c.settling_zone[i] = wq.WSm;
                    // Uses KDCalgm where groups 1 to 3 use KDCalg.
                    c.KDCalgm_zone[i] = wq.KDCalgm;
                    c.KHRa_zone[i] = wq.KHRm;
                    c.velocity_limitation_zone[0,i] = 0.25f;
                    c.velocity_limitation_zone[1,i] = 0.15f;
                    c.velocity_limitation_zone[2,i] = 1f;
                    c.velocity_limitation_zone[3,i] = 12f;
                    c.velocity_limitation_zone[4,i] = 0.30f;
                    c.velocity_limitation_zone[5,i] = 0.25f;
                    c.velocity_limitation_zone[6,i] = 2.0f;
                }
            }
            num++;
            // num is always 4 here, so NALGAE becomes 4 even when Classes has fewer entries. ICs
            // then reserves four algal slots, skips the missing indices and leaves their slots at
            // 0.
            phyto.NALGAE = num;
        }
    }
}
