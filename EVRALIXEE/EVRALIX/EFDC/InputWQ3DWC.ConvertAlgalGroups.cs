/*
 * Condenses any number of phytoplankton classes into four fixed algal groups by writing per-group
 * arithmetic means of their parameters into the water-quality module and the sediment-diagenesis
 * module. Each class is first sorted into one of four lists: by its group_index, or by a prefix of
 * its name when that index is zero. Each non-empty list then gets its group-specific fields
 * zeroed, summed over its classes and divided by its count. A few fields are shared by the groups,
 * such as the oxygen ratios, Bmin and the predation fractions. These are summed across the groups
 * and divided once at the end, with divisors matched to how many values each class added.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DWC : IDisposable
    {
        #region Translate Multiple Algal Groups to 4 Algal groups
        /// <summary>
        /// Static and stateless: it reads only model.PhytoModule.Classes and writes only into
        /// model.WQModule and its SD sub-module. It needs model, both modules, SD and every class
        /// Name to be non-null, or a NullReferenceException is thrown before or during the
        /// grouping.
        /// </summary>
        public static void ConvertMultipleTo4AlgalGroups(Model model)
        {
            WaterQualityModule wq = model.WQModule;
            PhytoplanktonModule phyto = model.PhytoModule;
            // Sediment-diagenesis fractions for the diatom, green and blue groups are written here
            // rather than into wq.
            SedimentDiagenesisModule sd = wq.SD;
            // The four lists receive references to the existing class objects, so nothing is
            // copied. The else-if chain below puts each class into at most one list.
            List<PhytoplanktonClass> diatomGroup = new List<PhytoplanktonClass>();
            List<PhytoplanktonClass> grnGroup = new List<PhytoplanktonClass>();
            List<PhytoplanktonClass> blueGroup = new List<PhytoplanktonClass>();
            List<PhytoplanktonClass> macroalgaeGroup = new List<PhytoplanktonClass>();

            foreach (PhytoplanktonClass _class in phyto.Classes)
            {
                // Upper-casing makes the prefix tests below case-insensitive, so "diatom_a" and
                // "Diatom_A" both match "DIATOM".
                string name = _class.Name.ToUpper();
                // A non-zero group_index always decides the group and the name is ignored. For
                // example, group_index 2 with the name "DIATOM1" goes to the green list. The name
                // prefix is consulted only when group_index is 0.
                if ((_class.group_index == 1) || (_class.group_index == 0 && name.StartsWith("DIATOM")))
                    diatomGroup.Add(_class);
                else if ((_class.group_index == 2) || (_class.group_index == 0 && name.StartsWith("GRN") && !name.StartsWith("GRN_BLUE")))
                    grnGroup.Add(_class);
                else if ((_class.group_index == 3) || (_class.group_index == 0 && name.StartsWith("GRN_BLUE")))
                    blueGroup.Add(_class);
                else if ((_class.group_index == 4) || (_class.group_index == 0 && name.StartsWith("MACROALGAE")))
                    macroalgaeGroup.Add(_class);
            }

            // c is reused as a count: first for each group's divisor, then at the end for the
            // combined number of diatom, green and blue classes.
            int c = 0;
            // These shared accumulators are reset on every call, whatever the groups hold, because
            // each group block below adds to them. Without the reset, values left from an earlier
            // call would be summed in again.
            wq.AOCR = 0;
            wq.AONT = 0;
            wq.Bmin = 0;
            wq.FCLP = 0;
            wq.FCRP = 0;
            wq.FCDP = 0;
            wq.FPLP = 0;
            wq.FPRP = 0;
            wq.FPDP = 0;
            wq.FPIP = 0;
            wq.FNLP = 0;
            wq.FNRP = 0;
            wq.FNDP = 0;
            wq.FNIP = 0;

            // A group's own fields are zeroed only when that group has members. If no class maps
            // to diatoms, the diatom fields keep whatever values they held before this call
            // instead of becoming zero.
            if (diatomGroup.Count > 0)
            {
                wq.CChlc = 0;
                wq.ANCc = 0;
                wq.PMc = 0;
                wq.KHPc = 0;
                wq.KHNc = 0;
                wq.WQKHCO2C = 0;
                wq.STOX = 0;
                wq.DOPTc = 0;
                wq.TMc1 = 0;
                wq.TMc2 = 0;
                wq.KTG1c = 0;
                wq.KTG2c = 0;
                wq.TRc = 0;
                wq.BMRc = 0;
                wq.KTBc = 0;
                wq.KHRc = 0;
                wq.FCDc = 0;
                wq.FPLc = 0;
                wq.FPRc = 0;
                wq.FPDc = 0;
                wq.FPIc = 0;
                wq.FNLc = 0;
                wq.FNRc = 0;
                wq.FNDc = 0;
                wq.FNIc = 0;
                wq.PRRc = 0;

                // The three sediment fields per nutrient take slots 0, 1 and 2 of the class's
                // death fractions, so they stay in the same order as those arrays.
                sd.FNBc1 = 0;
                sd.FNBc2 = 0;
                sd.FNBc3 = 0;
                sd.FPBc1 = 0;
                sd.FPBc2 = 0;
                sd.FPBc3 = 0;
                sd.FCBc1 = 0;
                sd.FCBc2 = 0;
                sd.FCBc3 = 0;
                wq.PMc = 0;
                wq.PRRc = 0;
                int nWQKTG = wq.NWQZ;
                foreach (PhytoplanktonClass _class in diatomGroup)
                {
                    // Each per-group field is a running sum over the group's classes, turned into
                    // a mean after the loop.
                    wq.CChlc += _class.carbon_to_chla_ratio;
                    // AOCR is fed three times per diatom class: the class O2_to_C_ratio here, the
                    // photosynthesis ratio and the respiration ratio. The final divisor counts all
                    // three.
                    wq.AOCR += _class.O2_to_C_ratio;
                    wq.AONT += _class.O2_to_N_ratio;
                    wq.Bmin += _class.Bmin;
                    wq.ANCc += _class.stoichiometry.nitrogen_to_carbon_ratio;
                    wq.PMc += _class.growth.max_growth_rate;
                    wq.AOCR += _class.growth.photosynthesis_O2_to_C_ratio;
                    wq.KHPc += _class.growth.phosphorus_half_saturation;
                    wq.KHNc += _class.growth.nitrogen_half_saturation;
                    wq.WQKHCO2C += _class.growth.CO2_half_saturation;
                    wq.STOX += _class.growth.halved_microsystis_growth_salinity;
                    wq.DOPTc += _class.growth.optimal_depth;
                    wq.TMc1 += _class.growth.optimal_growth.lower_temperature;
                    wq.TMc2 += _class.growth.optimal_growth.upper_temperature;
                    wq.KTG1c += _class.growth.optimal_growth.lower_coefficient;
                    wq.KTG2c += _class.growth.optimal_growth.upper_coefficient;
                    wq.TRc += _class.metabolism.reference_temperature;
                    wq.BMRc += _class.metabolism.reference_rate;
                    wq.KTBc += _class.metabolism.effect_of_temperature;
                    wq.AOCR += _class.metabolism.respiration_O2_to_C_ratio;
                    wq.KHRc += _class.metabolism.half_sat_DOC_excretion;
                    wq.FCDc += _class.metabolism.fraction_of_carbon.DOC;
                    wq.FPLc += _class.metabolism.fraction_of_phosphorus.LPOP;
                    wq.FPRc += _class.metabolism.fraction_of_phosphorus.RPOP;
                    wq.FPDc += _class.metabolism.fraction_of_phosphorus.DOP;
                    wq.FPIc += _class.metabolism.fraction_of_phosphorus.PO4;
                    wq.FNLc += _class.metabolism.fraction_of_nitrogen.LPON;
                    wq.FNRc += _class.metabolism.fraction_of_nitrogen.RPON;
                    wq.FNDc += _class.metabolism.fraction_of_nitrogen.DON;
                    wq.FNIc += _class.metabolism.fraction_of_nitrogen.NH4;
                    wq.PRRc += _class.predation.predation_rate;
                    // The predation fractions FCLP through FNIP are shared with the green and blue
                    // groups and are averaged together at the end, not per group.
                    wq.FCLP += _class.predation.fraction_of_carbon.LPOC;
                    wq.FCRP += _class.predation.fraction_of_carbon.RPOC;
                    wq.FCDP += _class.predation.fraction_of_carbon.DOC;
                    wq.FPLP += _class.predation.fraction_of_phosphorus.LPOP;
                    wq.FPRP += _class.predation.fraction_of_phosphorus.RPOP;
                    wq.FPDP += _class.predation.fraction_of_phosphorus.DOP;
                    wq.FPIP += _class.predation.fraction_of_phosphorus.PO4;
                    wq.FNLP += _class.predation.fraction_of_nitrogen.LPON;
                    wq.FNRP += _class.predation.fraction_of_nitrogen.RPON;
                    wq.FNDP += _class.predation.fraction_of_nitrogen.DON;
                    wq.FNIP += _class.predation.fraction_of_nitrogen.NH4;
                    // Each of PON, POP and POC must have at least three entries, or the indexing
                    // throws an out-of-range exception.
                    sd.FNBc1 += _class.death.fraction_to_sediment_diagenesis.PON[0];
                    sd.FNBc2 += _class.death.fraction_to_sediment_diagenesis.PON[1];
                    sd.FNBc3 += _class.death.fraction_to_sediment_diagenesis.PON[2];
                    sd.FPBc1 += _class.death.fraction_to_sediment_diagenesis.POP[0];
                    sd.FPBc2 += _class.death.fraction_to_sediment_diagenesis.POP[1];
                    sd.FPBc3 += _class.death.fraction_to_sediment_diagenesis.POP[2];
                    sd.FCBc1 += _class.death.fraction_to_sediment_diagenesis.POC[0];
                    sd.FCBc2 += _class.death.fraction_to_sediment_diagenesis.POC[1];
                    sd.FCBc3 += _class.death.fraction_to_sediment_diagenesis.POC[2];
                    if (wq.NWQZ > 1)
                    {
                        for (int z = 0; z < wq.NWQZ; z++)
                        {

                        }
                    }
                }
                // The divisor is this group's class count, so every diatom field becomes a plain
                // arithmetic mean with equal weight per class.
                c = diatomGroup.Count;
                if (c > 0)
                {
                    // Worked example: two diatom classes with carbon_to_chla_ratio 40 and 60 give
                    // CChlc = 100 / 2 = 50.
                    wq.CChlc /= c;
                    wq.ANCc /= c;
                    wq.PMc /= c;
                    wq.KHPc /= c;
                    wq.KHNc /= c;
                    wq.WQKHCO2C /= c;
                    wq.STOX /= c;
                    wq.DOPTc /= c;
                    wq.TMc1 /= c;
                    wq.TMc2 /= c;
                    wq.KTG1c /= c;
                    wq.KTG2c /= c;
                    wq.TRc /= c;
                    wq.BMRc /= c;
                    wq.KTBc /= c;
                    wq.KHRc /= c;
                    wq.FCDc /= c;
                    wq.FPLc /= c;
                    wq.FPRc /= c;
                    wq.FPDc /= c;
                    wq.FPIc /= c;
                    wq.FNLc /= c;
                    wq.FNRc /= c;
                    wq.FNDc /= c;
                    wq.FNIc /= c;
                    wq.PRRc /= c;
                    // The sediment fractions are averaged per slot, so if each class's three slots
                    // sum to 1, the averaged slots also sum to 1.
                    sd.FNBc1 /= c;
                    sd.FNBc2 /= c;
                    sd.FNBc3 /= c;
                    sd.FPBc1 /= c;
                    sd.FPBc2 /= c;
                    sd.FPBc3 /= c;
                    sd.FCBc1 /= c;
                    sd.FCBc2 /= c;
                    sd.FCBc3 /= c;
                }
                c++;
            }

            // Compared with diatoms, this block also gathers silica parameters and predation
            // temperature settings, which no other group supplies.
            if (grnGroup.Count > 0)
            {
                wq.CChld = 0;
                wq.ANCd = 0;
                wq.ASCd = 0;
                wq.PMd = 0;
                wq.KHPd = 0;
                wq.KHNd = 0;
                wq.KHCO2D = 0;
                wq.KHS = 0;
                wq.DOPTd = 0;
                wq.TMd1 = 0;
                wq.TMd2 = 0;
                wq.KTG1d = 0;
                wq.KTG2d = 0;
                wq.TRd = 0;
                wq.BMRd = 0;
                wq.KTBd = 0;
                wq.KHRd = 0;
                wq.FCDd = 0;
                wq.FPLd = 0;
                wq.FPRd = 0;
                wq.FPDd = 0;
                wq.FPId = 0;
                wq.FNLd = 0;
                wq.FNRd = 0;
                wq.FNDd = 0;
                wq.FNId = 0;
                wq.FSPd = 0;
                wq.FSId = 0;
                wq.PRRd = 0;
                wq.TMp1 = 0;
                wq.TMp2 = 0;
                wq.KTG1p = 0;
                wq.KTG2p = 0;
                wq.FSPP = 0;
                wq.FSIP = 0;
                sd.FNBd1 = 0;
                sd.FNBd2 = 0;
                sd.FNBd3 = 0;
                sd.FPBd1 = 0;
                sd.FPBd2 = 0;
                sd.FPBd3 = 0;
                sd.FCBd1 = 0;
                sd.FCBd2 = 0;
                sd.FCBd3 = 0;
                int nWQKTG = wq.NWQZ;
                foreach (PhytoplanktonClass _class in grnGroup)
                {
                    wq.CChld += _class.carbon_to_chla_ratio;
                    wq.AOCR += _class.O2_to_C_ratio;
                    wq.AONT += _class.O2_to_N_ratio;
                    wq.Bmin += _class.Bmin;
                    wq.ANCd += _class.stoichiometry.nitrogen_to_carbon_ratio;
                    // Silica stoichiometry, silica half-saturation and the silica fractions are
                    // read only from green-group classes.
                    wq.ASCd += _class.stoichiometry.silica_to_carbon_ratio;
                    wq.PMd += _class.growth.max_growth_rate;
                    wq.AOCR += _class.growth.photosynthesis_O2_to_C_ratio;
                    wq.KHPd += _class.growth.phosphorus_half_saturation;
                    wq.KHNd += _class.growth.nitrogen_half_saturation;
                    wq.KHCO2D += _class.growth.CO2_half_saturation;
                    wq.KHS += _class.growth.silica_half_saturation;
                    wq.DOPTd += _class.growth.optimal_depth;
                    wq.TMd1 += _class.growth.optimal_growth.lower_temperature;
                    wq.TMd2 += _class.growth.optimal_growth.upper_temperature;
                    wq.KTG1d += _class.growth.optimal_growth.lower_coefficient;
                    wq.KTG2d += _class.growth.optimal_growth.upper_coefficient;
                    wq.TRd += _class.metabolism.reference_temperature;
                    wq.BMRd += _class.metabolism.reference_rate;
                    wq.KTBd += _class.metabolism.effect_of_temperature;
                    wq.AOCR += _class.metabolism.respiration_O2_to_C_ratio;
                    wq.KHRd += _class.metabolism.half_sat_DOC_excretion;
                    wq.FCDd += _class.metabolism.fraction_of_carbon.DOC;
                    wq.FPLd += _class.metabolism.fraction_of_phosphorus.LPOP;
                    wq.FPRd += _class.metabolism.fraction_of_phosphorus.RPOP;
                    wq.FPDd += _class.metabolism.fraction_of_phosphorus.DOP;
                    wq.FPId += _class.metabolism.fraction_of_phosphorus.PO4;
                    wq.FNLd += _class.metabolism.fraction_of_nitrogen.LPON;
                    wq.FNRd += _class.metabolism.fraction_of_nitrogen.RPON;
                    wq.FNDd += _class.metabolism.fraction_of_nitrogen.DON;
                    wq.FNId += _class.metabolism.fraction_of_nitrogen.NH4;
                    wq.FSPd += _class.metabolism.fraction_of_silica.SU;
                    wq.FSId += _class.metabolism.fraction_of_silica.SA;
                    wq.PRRd += _class.predation.predation_rate;
                    // TMp1, TMp2, KTG1p and KTG2p come only from green-group classes. They are
                    // averaged over the green count alone, so diatom and blue classes never change
                    // them.
                    wq.TMp1 += _class.predation.optimal_predation.lower_temperature;
                    wq.TMp2 += _class.predation.optimal_predation.upper_temperature;
                    wq.KTG1p += _class.predation.optimal_predation.lower_coefficient;
                    wq.KTG2p += _class.predation.optimal_predation.upper_coefficient;
                    wq.FCLP += _class.predation.fraction_of_carbon.LPOC;
                    wq.FCRP += _class.predation.fraction_of_carbon.RPOC;
                    wq.FCDP += _class.predation.fraction_of_carbon.DOC;
                    wq.FPLP += _class.predation.fraction_of_phosphorus.LPOP;
                    wq.FPRP += _class.predation.fraction_of_phosphorus.RPOP;
                    wq.FPDP += _class.predation.fraction_of_phosphorus.DOP;
                    wq.FPIP += _class.predation.fraction_of_phosphorus.PO4;
                    wq.FNLP += _class.predation.fraction_of_nitrogen.LPON;
                    wq.FNRP += _class.predation.fraction_of_nitrogen.RPON;
                    wq.FNDP += _class.predation.fraction_of_nitrogen.DON;
                    wq.FNIP += _class.predation.fraction_of_nitrogen.NH4;
                    // FSPP and FSIP are likewise filled only here and are divided by the green
                    // count in this block, not by the shared divisor at the end.
                    wq.FSPP += _class.predation.fraction_of_silica.SU;
                    wq.FSIP += _class.predation.fraction_of_silica.SA;
                    sd.FNBd1 += _class.death.fraction_to_sediment_diagenesis.PON[0];
                    sd.FNBd2 += _class.death.fraction_to_sediment_diagenesis.PON[1];
                    sd.FNBd3 += _class.death.fraction_to_sediment_diagenesis.PON[2];
                    sd.FPBd1 += _class.death.fraction_to_sediment_diagenesis.POP[0];
                    sd.FPBd2 += _class.death.fraction_to_sediment_diagenesis.POP[1];
                    sd.FPBd3 += _class.death.fraction_to_sediment_diagenesis.POP[2];
                    sd.FCBd1 += _class.death.fraction_to_sediment_diagenesis.POC[0];
                    sd.FCBd2 += _class.death.fraction_to_sediment_diagenesis.POC[1];
                    sd.FCBd3 += _class.death.fraction_to_sediment_diagenesis.POC[2];
                    if (wq.NWQZ > 1)
                    {
                        for (int z = 0; z < wq.NWQZ; z++)
                        {
                        }
                    }
                }
                // Worked example: three green classes with max_growth_rate 1.5, 2.0 and 2.5 give
                // PMd = 6.0 / 3 = 2.0.
                c = grnGroup.Count;
                if (c > 0)
                {
                    wq.CChld /= c;
                    wq.ANCd /= c;
                    wq.ASCd /= c;
                    wq.PMd /= c;
                    wq.KHPd /= c;
                    wq.KHNd /= c;
                    wq.KHCO2D /= c;
                    wq.KHS /= c;
                    wq.DOPTd /= c;
                    wq.TMd1 /= c;
                    wq.TMd2 /= c;
                    wq.KTG1d /= c;
                    wq.KTG2d /= c;
                    wq.TRd /= c;
                    wq.BMRd /= c;
                    wq.KTBd /= c;
                    wq.KHRd /= c;
                    wq.FCDd /= c;
                    wq.FPLd /= c;
                    wq.FPRd /= c;
                    wq.FPDd /= c;
                    wq.FPId /= c;
                    wq.FNLd /= c;
                    wq.FNRd /= c;
                    wq.FNDd /= c;
                    wq.FNId /= c;
                    wq.FSPd /= c;
                    wq.FSId /= c;
                    wq.PRRd /= c;
                    // The predation temperature means are finished here. They are not divided
                    // again later, unlike FCLP through FNIP.
                    wq.TMp1 /= c;
                    wq.TMp2 /= c;
                    wq.KTG1p /= c;
                    wq.KTG2p /= c;
                    wq.FSPP /= c;
                    wq.FSIP /= c;
                    sd.FNBd1 /= c;
                    sd.FNBd2 /= c;
                    sd.FNBd3 /= c;
                    sd.FPBd1 /= c;
                    sd.FPBd2 /= c;
                    sd.FPBd3 /= c;
                    sd.FCBd1 /= c;
                    sd.FCBd2 /= c;
                    sd.FCBd3 /= c;
                }
                c++;
            }


            // The blue group follows the diatom pattern: no silica fields, three AOCR
            // contributions per class, and shared predation fractions.
            if (blueGroup.Count > 0)
            {
                wq.CChlg = 0;
                wq.ANCg = 0;
                wq.PMg = 0;
                wq.KHPg = 0;
                wq.KHNg = 0;
                wq.KHCO2G = 0;
                wq.DOPTg = 0;
                wq.TMg1 = 0;
                wq.TMg2 = 0;
                wq.KTG1g = 0;
                wq.KTG2g = 0;
                wq.TRg = 0;
                wq.BMRg = 0;
                wq.KTBg = 0;
                wq.KHRg = 0;
                wq.FCDg = 0;
                wq.FPLg = 0;
                wq.FPRg = 0;
                wq.FPDg = 0;
                wq.FPIg = 0;
                wq.FNLg = 0;
                wq.FNRg = 0;
                wq.FNDg = 0;
                wq.FNIg = 0;
                wq.PRRg = 0;
                sd.FNBg1 = 0;
                sd.FNBg2 = 0;
                sd.FNBg3 = 0;
                sd.FPBg1 = 0;
                sd.FPBg2 = 0;
                sd.FPBg3 = 0;
                sd.FCBg1 = 0;
                sd.FCBg2 = 0;
                sd.FCBg3 = 0;
                // This block writes the g-suffixed fields in wq and sd. Its shared contributions
                // go into the same AOCR, AONT, Bmin and predation accumulators as the two blocks
                // above.
                int nWQKTG = wq.NWQZ;
                foreach (PhytoplanktonClass _class in blueGroup)
                {
                    wq.CChlg += _class.carbon_to_chla_ratio;
                    wq.AOCR += _class.O2_to_C_ratio;
                    wq.AONT += _class.O2_to_N_ratio;
                    wq.Bmin += _class.Bmin;
                    wq.ANCg += _class.stoichiometry.nitrogen_to_carbon_ratio;
                    wq.PMg += _class.growth.max_growth_rate;
                    wq.AOCR += _class.growth.photosynthesis_O2_to_C_ratio;
                    wq.KHPg += _class.growth.phosphorus_half_saturation;
                    wq.KHNg += _class.growth.nitrogen_half_saturation;
                    wq.KHCO2G += _class.growth.CO2_half_saturation;
                    wq.DOPTg += _class.growth.optimal_depth;
                    wq.TMg1 += _class.growth.optimal_growth.lower_temperature;
                    wq.TMg2 += _class.growth.optimal_growth.upper_temperature;
                    wq.KTG1g += _class.growth.optimal_growth.lower_coefficient;
                    wq.KTG2g += _class.growth.optimal_growth.upper_coefficient;
                    wq.TRg += _class.metabolism.reference_temperature;
                    wq.BMRg += _class.metabolism.reference_rate;
                    wq.KTBg += _class.metabolism.effect_of_temperature;
                    wq.AOCR += _class.metabolism.respiration_O2_to_C_ratio;
                    wq.KHRg += _class.metabolism.half_sat_DOC_excretion;
                    wq.FCDg += _class.metabolism.fraction_of_carbon.DOC;
                    wq.FPLg += _class.metabolism.fraction_of_phosphorus.LPOP;
                    wq.FPRg += _class.metabolism.fraction_of_phosphorus.RPOP;
                    wq.FPDg += _class.metabolism.fraction_of_phosphorus.DOP;
                    wq.FPIg += _class.metabolism.fraction_of_phosphorus.PO4;
                    wq.FNLg += _class.metabolism.fraction_of_nitrogen.LPON;
                    wq.FNRg += _class.metabolism.fraction_of_nitrogen.RPON;
                    wq.FNDg += _class.metabolism.fraction_of_nitrogen.DON;
                    wq.FNIg += _class.metabolism.fraction_of_nitrogen.NH4;
                    wq.PRRg += _class.predation.predation_rate;
                    wq.FCLP += _class.predation.fraction_of_carbon.LPOC;
                    wq.FCRP += _class.predation.fraction_of_carbon.RPOC;
                    wq.FCDP += _class.predation.fraction_of_carbon.DOC;
                    wq.FPLP += _class.predation.fraction_of_phosphorus.LPOP;
                    wq.FPRP += _class.predation.fraction_of_phosphorus.RPOP;
                    wq.FPDP += _class.predation.fraction_of_phosphorus.DOP;
                    wq.FPIP += _class.predation.fraction_of_phosphorus.PO4;
                    wq.FNLP += _class.predation.fraction_of_nitrogen.LPON;
                    wq.FNRP += _class.predation.fraction_of_nitrogen.RPON;
                    wq.FNDP += _class.predation.fraction_of_nitrogen.DON;
                    wq.FNIP += _class.predation.fraction_of_nitrogen.NH4;
                    // The same three-slot requirement on PON, POP and POC applies to blue-group
                    // classes.
                    sd.FNBg1 += _class.death.fraction_to_sediment_diagenesis.PON[0];
                    sd.FNBg2 += _class.death.fraction_to_sediment_diagenesis.PON[1];
                    sd.FNBg3 += _class.death.fraction_to_sediment_diagenesis.PON[2];
                    sd.FPBg1 += _class.death.fraction_to_sediment_diagenesis.POP[0];
                    sd.FPBg2 += _class.death.fraction_to_sediment_diagenesis.POP[1];
                    sd.FPBg3 += _class.death.fraction_to_sediment_diagenesis.POP[2];
                    sd.FCBg1 += _class.death.fraction_to_sediment_diagenesis.POC[0];
                    sd.FCBg2 += _class.death.fraction_to_sediment_diagenesis.POC[1];
                    sd.FCBg3 += _class.death.fraction_to_sediment_diagenesis.POC[2];
                    if (wq.NWQZ > 1)
                    {
                        for (int z = 0; z < wq.NWQZ; z++)
                        {
                        }
                    }
                }
                // Same mean-by-count step as the other groups. Only the g-suffixed fields are
                // divided here, and the shared accumulators wait for the final step.
                c = blueGroup.Count;
                if (c > 0)
                {
                    wq.CChlg /= c;
                    wq.ANCg /= c;
                    wq.PMg /= c;
                    wq.KHPg /= c;
                    wq.KHNg /= c;
                    wq.KHCO2G /= c;
                    wq.DOPTg /= c;
                    wq.TMg1 /= c;
                    wq.TMg2 /= c;
                    wq.KTG1g /= c;
                    wq.KTG2g /= c;
                    wq.TRg /= c;
                    wq.BMRg /= c;
                    wq.KTBg /= c;
                    wq.KHRg /= c;
                    wq.FCDg /= c;
                    wq.FPLg /= c;
                    wq.FPRg /= c;
                    wq.FPDg /= c;
                    wq.FPIg /= c;
                    wq.FNLg /= c;
                    wq.FNRg /= c;
                    wq.FNDg /= c;
                    wq.FNIg /= c;
                    wq.PRRg /= c;
                    sd.FNBg1 /= c;
                    sd.FNBg2 /= c;
                    sd.FNBg3 /= c;
                    sd.FPBg1 /= c;
                    sd.FPBg2 /= c;
                    sd.FPBg3 /= c;
                    sd.FCBg1 /= c;
                    sd.FCBg2 /= c;
                    sd.FCBg3 /= c;
                }
                c++;
            }

            // Macroalgae keep their own photosynthesis and respiration oxygen ratios (AOCRpm,
            // AOCRrm) and their own predation fractions (FCLPM through FNIPM). No
            // sediment-diagenesis fields are written for this group.
            if (macroalgaeGroup.Count > 0)
            {
                wq.CChlm = 0;
                wq.ANCm = 0;
                wq.APCM = 0;
                wq.PMm = 0;
                wq.AOCRpm = 0;
                wq.KHPm = 0;
                wq.KHNm = 0;
                wq.KHCO2M = 0;
                wq.DOPTm = 0;
                wq.TMm1 = 0;
                wq.TMm2 = 0;
                wq.KTG1m = 0;
                wq.KTG2m = 0;
                wq.TRm = 0;
                wq.BMRm = 0;
                wq.KTBm = 0;
                wq.AOCRrm = 0;
                wq.KHRm = 0;
                wq.FCDM = 0;
                wq.FPLm = 0;
                wq.FPRm = 0;
                wq.FPDm = 0;
                wq.FPIm = 0;
                wq.FNLm = 0;
                wq.FNRm = 0;
                wq.FNDm = 0;
                wq.FNIm = 0;
                wq.PRRm = 0;
                wq.FCLPM = 0;
                wq.FCRPM = 0;
                wq.FCDPM = 0;
                wq.FPLPM = 0;
                wq.FPRPM = 0;
                wq.FPDPM = 0;
                wq.FPIPM = 0;
                wq.FNLPM = 0;
                wq.FNRPM = 0;
                wq.FNDPM = 0;
                wq.FNIPM = 0;
                wq.IWQVLIM = 0;
                int nWQKTG = wq.NWQZ;
                foreach (PhytoplanktonClass _class in macroalgaeGroup)
                {
                    // The length check skips this when WQV has 21 or fewer entries. WQV[21] is not
                    // reset first and is not divided by the count, so it ends up as its prior
                    // value plus the sum of IC over the macroalgae classes.
                    if (wq.WQV.Length > 21)
                        wq.WQV[21] += _class.IC;
                    wq.CChlm += _class.carbon_to_chla_ratio;
                    // Only O2_to_C_ratio reaches the shared AOCR from a macroalgae class. That
                    // single contribution is why the final AOCR divisor adds the macroalgae count
                    // once, not three times.
                    wq.AOCR += _class.O2_to_C_ratio;
                    wq.AONT += _class.O2_to_N_ratio;
                    wq.ANCm += _class.stoichiometry.nitrogen_to_carbon_ratio;
                    // APCM is filled only from this group and averaged over the macroalgae count
                    // below.
                    wq.APCM += _class.stoichiometry.factor_to_modify_C_to_P_ratio;
                    wq.Bmin += _class.Bmin;
                    wq.PMm += _class.growth.max_growth_rate;
                    // The photosynthesis oxygen ratio goes to AOCRpm instead of AOCR, keeping
                    // macroalgae apart from the shared phytoplankton value.
                    wq.AOCRpm += _class.growth.photosynthesis_O2_to_C_ratio;
                    wq.KHPm += _class.growth.phosphorus_half_saturation;
                    wq.KHNm += _class.growth.nitrogen_half_saturation;
                    wq.KHCO2M += _class.growth.CO2_half_saturation;
                    wq.DOPTm += _class.growth.optimal_depth;
                    wq.TMm1 += _class.growth.optimal_growth.lower_temperature;
                    wq.TMm2 += _class.growth.optimal_growth.upper_temperature;
                    wq.KTG1m += _class.growth.optimal_growth.lower_coefficient;
                    wq.KTG2m += _class.growth.optimal_growth.upper_coefficient;
                    wq.TRm += _class.metabolism.reference_temperature;
                    wq.BMRm += _class.metabolism.reference_rate;
                    wq.KTBm += _class.metabolism.effect_of_temperature;
                    // The respiration oxygen ratio likewise goes to AOCRrm, so it never enters the
                    // shared AOCR average.
                    wq.AOCRrm += _class.metabolism.respiration_O2_to_C_ratio;
                    wq.KHRm += _class.metabolism.half_sat_DOC_excretion;
                    wq.FCDM += _class.metabolism.fraction_of_carbon.DOC;
                    wq.FPLm += _class.metabolism.fraction_of_phosphorus.LPOP;
                    wq.FPRm += _class.metabolism.fraction_of_phosphorus.RPOP;
                    wq.FPDm += _class.metabolism.fraction_of_phosphorus.DOP;
                    wq.FPIm += _class.metabolism.fraction_of_phosphorus.PO4;
                    wq.FNLm += _class.metabolism.fraction_of_nitrogen.LPON;
                    wq.FNRm += _class.metabolism.fraction_of_nitrogen.RPON;
                    wq.FNDm += _class.metabolism.fraction_of_nitrogen.DON;
                    wq.FNIm += _class.metabolism.fraction_of_nitrogen.NH4;
                    wq.PRRm += _class.predation.predation_rate;
                    // These predation fractions are group-local and are finished by the macroalgae
                    // divisor below. They do not enter the FCLP through FNIP totals.
                    wq.FCLPM += _class.predation.fraction_of_carbon.LPOC;
                    wq.FCRPM += _class.predation.fraction_of_carbon.RPOC;
                    wq.FCDPM += _class.predation.fraction_of_carbon.DOC;
                    wq.FPLPM += _class.predation.fraction_of_phosphorus.LPOP;
                    wq.FPRPM += _class.predation.fraction_of_phosphorus.RPOP;
                    wq.FPDPM += _class.predation.fraction_of_phosphorus.DOP;
                    wq.FPIPM += _class.predation.fraction_of_phosphorus.PO4;
                    wq.FNLPM += _class.predation.fraction_of_nitrogen.LPON;
                    wq.FNRPM += _class.predation.fraction_of_nitrogen.RPON;
                    wq.FNDPM += _class.predation.fraction_of_nitrogen.DON;
                    wq.FNIPM += _class.predation.fraction_of_nitrogen.NH4;
                    // The per-class growth velocity limit is summed here and then averaged with
                    // the other macroalgae fields.
                    wq.IWQVLIM += _class.macroalgae_growth_velocity_limit;

                    if (wq.NWQZ > 1)
                    {
                        for (int z = 0; z < wq.NWQZ; z++)
                        {
                        }
                    }
                }
                // Worked example: two macroalgae classes with max_growth_rate 0.8 and 1.2 give PMm
                // = 2.0 / 2 = 1.0.
                c = macroalgaeGroup.Count;
                if (c > 0)
                {
                    wq.CChlm /= c;
                    wq.ANCm /= c;
                    wq.APCM /= c;
                    wq.PMm /= c;
                    wq.AOCRpm /= c;
                    wq.KHPm /= c;
                    wq.KHNm /= c;
                    wq.KHCO2M /= c;
                    wq.DOPTm /= c;
                    wq.TMm1 /= c;
                    wq.TMm2 /= c;
                    wq.KTG1m /= c;
                    wq.KTG2m /= c;
                    wq.TRm /= c;
                    wq.BMRm /= c;
                    wq.KTBm /= c;
                    wq.AOCRrm /= c;
                    wq.KHRm /= c;
                    wq.FCDM /= c;
                    wq.FPLm /= c;
                    wq.FPRm /= c;
                    wq.FPDm /= c;
                    wq.FPIm /= c;
                    wq.FNLm /= c;
                    wq.FNRm /= c;
                    wq.FNDm /= c;
                    wq.FNIm /= c;
                    wq.PRRm /= c;
                    wq.FCLPM /= c;
                    wq.FCRPM /= c;
                    wq.FCDPM /= c;
                    wq.FPLPM /= c;
                    wq.FPRPM /= c;
                    wq.FPDPM /= c;
                    wq.FPIPM /= c;
                    wq.FNLPM /= c;
                    wq.FNRPM /= c;
                    wq.FNDPM /= c;
                    wq.FNIPM /= c;
                    wq.IWQVLIM /= c;
                }
                c++;
            }


            // Macroalgae are left out of this count because they add nothing to the shared
            // predation fractions and only one value per class to AOCR.
            c = diatomGroup.Count + grnGroup.Count + blueGroup.Count;
            // When no diatom, green or blue class was found, all divisions below are skipped; the
            // predation fractions then stay at the zero set at the start.
            if (c > 0)
            {
                // The divisor is the total number of values added to AOCR: three per diatom, green
                // or blue class and one per macroalgae class. For example, one diatom with ratios
                // 2.0, 3.0 and 4.0 plus one macroalgae with 3.0 gives 12.0 / (3*1 + 1) = 3.0.
                wq.AOCR /= 3 * c + macroalgaeGroup.Count;
                // Every class in all four groups added exactly one AONT and one Bmin value, so
                // both are divided by the total class count. For example, two green classes and
                // one macroalgae class give a divisor of 3.
                wq.AONT /= c + macroalgaeGroup.Count;
                wq.Bmin /= c + macroalgaeGroup.Count;
                // These fractions were summed only over diatom, green and blue classes, so
                // dividing by c yields their mean across those three groups. For example, FCLP
                // values 0.2 and 0.4 from one diatom and one blue class give 0.3.
                wq.FCLP /= c;
                wq.FCRP /= c;
                wq.FCDP /= c;
                wq.FPLP /= c;
                wq.FPRP /= c;
                wq.FPDP /= c;
                wq.FPIP /= c;
                wq.FNLP /= c;
                wq.FNRP /= c;
                wq.FNDP /= c;
                wq.FNIP /= c;
            }
        }
        #endregion

        /// <summary>
        /// Calling Dispose does no cleanup; the empty body only meets the IDisposable contract on
        /// the class.
        /// </summary>
        public void Dispose() { }
    }
}
