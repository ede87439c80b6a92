/*
 * Loads the settings of the resuspended particulates and benthic exchange water-quality module
 * from a JSON file into the RPEM object held by the model. The whole file is parsed once into a
 * root object. Each named top-level section is then checked for and, when present, re-parsed and
 * copied field by field through the EVRALIX.JSON helpers or the Utilities parse calls. Sections
 * run in a fixed order, so a field that two sections both set ends up with the later section's
 * value; FRPRRPG and FRPSD are such fields.
 */
using System;
using Newtonsoft.Json.Linq;
using System.IO;

namespace EVRALIX.EFDC
{
    public partial class InputWQRPEM : IDisposable
    {
        public static void ReadFromFileJSON(Model model, string fileName, IODiagnostic diag)
        {
            // A missing file is not treated as an error: the method returns before the file is
            // read, and the RPEM fields keep whatever values they already held.
            if (!System.IO.File.Exists(fileName))
            {
                return;
            }

            // Every value read below is written into a field of this object, passed by ref to the
            // reading helpers.
            RPEMModule mod = model.WQModule.RPEM;

            // Open the JSON wq file handle
            string data = System.IO.File.ReadAllText(fileName);
            // JObject.Parse throws on malformed text, or when the root is not a JSON object;
            // nothing here catches it, so the exception reaches the caller and any fields already
            // set stay set.
            JObject json = JObject.Parse(data);

            // Check if RPEM-module JSON data exist
            bool rpemFound = json.ContainsKey("RESUSPENDED PARTICULATES AND ESP BENTHIC MODEL LINK");

            // These three switches are read from the root object, so a file without any named
            // sections can still set them, and then from the RPEM link section when it exists. A
            // key that is absent leaves the field as it is.
            EVRALIX.JSON.ToInt(json, "INITRPEM", ref mod.INITRPEM);
            EVRALIX.JSON.ToInt(json, "IRPEMWC", ref mod.IRPEMWC);
            EVRALIX.JSON.ToInt(json, "IRPEMSD", ref mod.IRPEMSD);
            if (rpemFound)
            {
                // Each section is turned back into text and parsed again as a separate JObject, a
                // pattern repeated for every nested section below; JObject.Parse throws if the
                // section's value is an array or a scalar rather than an object.
                JObject rpem = JObject.Parse(json["RESUSPENDED PARTICULATES AND ESP BENTHIC MODEL LINK"].ToString());
                // These reads come after the root-level ones, so when a key appears in both places
                // the value inside the section is the one kept.
                EVRALIX.JSON.ToInt(rpem, "INITRPEM", ref mod.INITRPEM);
                EVRALIX.JSON.ToInt(rpem, "IRPEMWC", ref mod.IRPEMWC);
                EVRALIX.JSON.ToInt(rpem, "IRPEMSD", ref mod.IRPEMSD);
            }


            // FD.1 group - Resuspension of particulate organic matter
            bool frpmFound = json.ContainsKey("RESUSPENDED PARTICULATE ORGANIC MATTER (RPOM)");
            if (frpmFound)
            {
                // Only the four keys below are read from this section; any other keys in it are
                // ignored.
                JObject fd1 = JObject.Parse(json["RESUSPENDED PARTICULATE ORGANIC MATTER (RPOM)"].ToString());
                EVRALIX.JSON.ToFlt(fd1, "RPSO", ref mod.RPSO);
                EVRALIX.JSON.ToFlt(fd1, "RPRO", ref mod.RPRO);
                EVRALIX.JSON.ToFlt(fd1, "RPEO", ref mod.RPEO);
                EVRALIX.JSON.ToFlt(fd1, "RPDO", ref mod.RPDO);
            }

            // FD.2 group _ Resuspension - Ammonia and nitrate & orthophosphorus
            bool frpam1Found = json.ContainsKey("RESUSPENDED AMMONIA AND NITRATE AND ORTHOPHOSPHORUS");
            if (frpam1Found)
            {
                // The three values below are read into the SMNH4, SMNO3 and SMPO4 fields.
                JObject fd1 = JObject.Parse(json["RESUSPENDED AMMONIA AND NITRATE AND ORTHOPHOSPHORUS"].ToString());
                EVRALIX.JSON.ToFlt(fd1, "SMNH4", ref mod.SMNH4);
                EVRALIX.JSON.ToFlt(fd1, "SMNO3", ref mod.SMNO3);
                EVRALIX.JSON.ToFlt(fd1, "SMPO4", ref mod.SMPO4);
            }

            // FD.3 - Model rate coefficients at 20 degrees C

            bool frmrFound = json.ContainsKey("MODEL RATES");
            if (frmrFound)
            {
                // Everything up to the end of this block reads nested objects under MODEL RATES;
                // each child is looked up with ContainsKey first, so an absent child is skipped
                // rather than raising an error.
                JObject fd3 = JObject.Parse(json["MODEL RATES"].ToString());
                EVRALIX.JSON.ToFlt(fd3, "HRPS", ref mod.HRPS);

                if (fd3.ContainsKey("POM"))
                {
                    // POM holds two children, POC and PON, and each fills its own set of fields.
                    JObject pom = JObject.Parse(fd3["POM"].ToString());
                    if (pom.ContainsKey("POC"))
                    {
                        JObject poc = JObject.Parse(pom["POC"].ToString());
                        EVRALIX.JSON.ToFlt(poc, "RPRNC", ref mod.RPRNC);
                        EVRALIX.JSON.ToFlt(poc, "RPRPC", ref mod.RPRPC);
                    }

                    if (pom.ContainsKey("PON"))
                    {
                        JObject pon = JObject.Parse(pom["PON"].ToString());
                        EVRALIX.JSON.ToFlt(pon, "RPSOC", ref mod.RPSOC);
                        EVRALIX.JSON.ToFlt(pon, "RPSNC", ref mod.RPSNC);
                        EVRALIX.JSON.ToFlt(pon, "RPSPC", ref mod.RPSPC);
                    }
                }

                if (fd3.ContainsKey("DOM"))
                {
                    JObject dom = JObject.Parse(fd3["DOM"].ToString());
                    if (dom.ContainsKey("DOC"))
                    {
                        JObject doc = JObject.Parse(dom["DOC"].ToString());
                        EVRALIX.JSON.ToFlt(doc, "RMRPR", ref mod.RMRPR);
                        // Fills the four TR/rKTR rpr fields from the same DOC object that RMRPR
                        // came from; DON below fills the matching rps set.
                        JSON.ReadTemperatureEffects(doc, ref mod.TR1RPR, ref mod.TR2RPR, ref mod.rKTR1RPR, ref mod.rKTR2RPR);
                    }

                    if (dom.ContainsKey("DON"))
                    {
                        JObject don = JObject.Parse(dom["DON"].ToString());
                        EVRALIX.JSON.ToFlt(don, "RMRPS", ref mod.RMRPS);
                        JSON.ReadTemperatureEffects(don, ref mod.TR1RPS, ref mod.TR2RPS, ref mod.rKTR1RPS, ref mod.rKTR2RPS);
                    }
                }

                // DOM is parsed a second time here; the block above reads its DOC and DON
                // children, and this one reads its NH4 and PO4 children.
                if (fd3.ContainsKey("DOM"))
                {
                    JObject dom = JObject.Parse(fd3["DOM"].ToString());
                    if (dom.ContainsKey("NH4"))
                    {
                        JObject nh4 = JObject.Parse(dom["NH4"].ToString());

                        // Fractions
                        JSON.ReadNitrogenFractions(nh4, ref mod.FNRrpr, ref mod.FNLrpr, ref mod.FNDrpr, ref mod.FNIrpr);
                        JSON.ReadCarbonFractions(nh4, ref mod.FCRrpr, ref mod.FCLrpr, ref mod.FCDrpr);
                        JSON.ReadPhosphorusFractions(nh4, ref mod.FPRrpr, ref mod.FPLrpr, ref mod.FPDrpr, ref mod.FPIrpr);
                    }

                    if (dom.ContainsKey("PO4"))
                    {
                        JObject po4 = JObject.Parse(dom["PO4"].ToString());

                        // Fractions
                        JSON.ReadNitrogenFractions(po4, ref mod.FNRrps, ref mod.FNLrps, ref mod.FNDrps, ref mod.FNIrps);
                        JSON.ReadCarbonFractions(po4, ref mod.FCRrps, ref mod.FCLrps, ref mod.FCDrps);
                        JSON.ReadPhosphorusFractions(po4, ref mod.FPRrps, ref mod.FPLrps, ref mod.FPDrps, ref mod.FPIrps);

                    }
                }

                if (fd3.ContainsKey("HYDROLYSIS"))
                {
                    JObject h = JObject.Parse(fd3["HYDROLYSIS"].ToString());
                    // HRPEMIC is read as an integer, while HOPT and rISSOM, in the same object,
                    // are read as floats.
                    EVRALIX.JSON.ToInt(h, "HRPEMIC", ref mod.HRPEMIC);
                    EVRALIX.JSON.ToFlt(h, "HOPT", ref mod.HOPT);
                    EVRALIX.JSON.ToFlt(h, "rISSOM", ref mod.rISSOM);

                    if (h.ContainsKey("FAST"))
                    {
                        // FAST mixes one integer switch, iJRPRS, with five float coefficients.
                        JObject fast = JObject.Parse(h["FAST"].ToString());
                        EVRALIX.JSON.ToInt(fast, "iJRPRS", ref mod.iJRPRS);
                        EVRALIX.JSON.ToFlt(fast, "rJRPRSC", ref mod.rJRPRSC);
                        EVRALIX.JSON.ToFlt(fast, "rKRPORS", ref mod.rKRPORS);
                        EVRALIX.JSON.ToFlt(fast, "ROSR", ref mod.ROSR);
                        EVRALIX.JSON.ToFlt(fast, "rKRPRS", ref mod.rKRPRS);
                        EVRALIX.JSON.ToFlt(fast, "rISSS", ref mod.rISSS);
                    }

                    if (h.ContainsKey("REFRACTORY"))
                    {
                        JObject refr = JObject.Parse(h["REFRACTORY"].ToString());
                        // Only the NH4 child of REFRACTORY is read; other keys in REFRACTORY are
                        // ignored.
                        if (refr.ContainsKey("NH4"))
                        {
                            JObject nh4 = JObject.Parse(refr["NH4"].ToString());
                            EVRALIX.JSON.ToFlt(nh4, "rKHNRPR", ref mod.rKHNRPR);
                            EVRALIX.JSON.ToFlt(nh4, "rKHPRPR", ref mod.rKHPRPR);
                        }
                    }

                    if (h.ContainsKey("MIX"))
                    {
                        JObject nutr = JObject.Parse(h["MIX"].ToString());
                        EVRALIX.JSON.ToFlt(nutr, "PMRPS", ref mod.PMRPS);
                        EVRALIX.JSON.ToFlt(nutr, "FPRPR", ref mod.FPRPR);
                        EVRALIX.JSON.ToFlt(nutr, "rKHNPRPS", ref mod.rKHNPRPS);
                        EVRALIX.JSON.ToFlt(nutr, "rKSH", ref mod.rKSH);
                        EVRALIX.JSON.ToFlt(nutr, "rKHI", ref mod.rKHI);

                        if (nutr.ContainsKey("NH4"))
                        {
                            JObject nh4 = JObject.Parse(nutr["NH4"].ToString());
                            EVRALIX.JSON.ToFlt(nh4, "rKHNRPS", ref mod.rKHNRPS);
                            EVRALIX.JSON.ToFlt(nh4, "rKHPRPS", ref mod.rKHPRPS);
                        }
                        // The temperature values are read from the MIX object itself, not from its
                        // NH4 child, and fill the TP/rKTP rps fields.
                        JSON.ReadTemperatureEffects(nutr, ref mod.TP1RPS, ref mod.TP2RPS, ref mod.rKTP1RPS, ref mod.rKTP2RPS);
                    }
                }

                if (fd3.ContainsKey("LABILE"))
                {
                    JObject lab = JObject.Parse(fd3["LABILE"].ToString());
                    // L, S and D each fill their own set of fraction fields, ending in rpr, rps
                    // and rpd respectively.
                    if (lab.ContainsKey("L"))
                    {
                        JObject labl = JObject.Parse(lab["L"].ToString());
                        EVRALIX.JSON.ToFlt(labl, "rLRPR", ref mod.rLRPR);
                        JSON.ReadCarbonFractions(labl, ref mod.FCRLrpr, ref mod.FCLLrpr, ref mod.FCDLrpr);
                        JSON.ReadPhosphorusFractions(labl, ref mod.FPRLrpr, ref mod.FPLLrpr, ref mod.FPDLrpr, ref mod.FPILrpr);
                        JSON.ReadNitrogenFractions(labl, ref mod.FNRLrpr, ref mod.FNLLrpr, ref mod.FNDLrpr, ref mod.FNILrpr);
                    }

                    if (lab.ContainsKey("S"))
                    {
                        JObject labs = JObject.Parse(lab["S"].ToString());
                        EVRALIX.JSON.ToFlt(labs, "rLRPS", ref mod.rLRPS);
                        EVRALIX.JSON.ToFlt(labs, "FRPSD", ref mod.FRPSD);

                        JSON.ReadCarbonFractions(labs, ref mod.FCRLrps, ref mod.FCLLrps, ref mod.FCDLrps);
                        JSON.ReadPhosphorusFractions(labs, ref mod.FPRLrps, ref mod.FPLLrps, ref mod.FPDLrps, ref mod.FPILrps);
                        JSON.ReadNitrogenFractions(labs, ref mod.FNRLrps, ref mod.FNLLrps, ref mod.FNDLrps, ref mod.FNILrps);
                    }

                    if (lab.ContainsKey("D"))
                    {
                        JObject labd = JObject.Parse(lab["D"].ToString());
                        EVRALIX.JSON.ToFlt(labd, "rLRPD", ref mod.rLRPD);
                        // FRPSD is also read under S; D is handled later, so when both contain it
                        // D's value stays, for example S = 0.3 and D = 0.5 leaves FRPSD = 0.5.
                        EVRALIX.JSON.ToFlt(labd, "FRPSD", ref mod.FRPSD);

                        JSON.ReadCarbonFractions(labd, ref mod.FCRLrpd, ref mod.FCLLrpd, ref mod.FCDLrpd);
                        JSON.ReadPhosphorusFractions(labd, ref mod.FPRLrpd, ref mod.FPLLrpd, ref mod.FPDLrpd, ref mod.FPILrpd);
                        JSON.ReadNitrogenFractions(labd, ref mod.FNRLrpd, ref mod.FNLLrpd, ref mod.FNDLrpd, ref mod.FNILrpd);
                    }
                }

                if (fd3.ContainsKey("FRPRRPG"))
                {
                    // Array items map by position to FRPRRPG1..3; items past the third are ignored
                    // and a shorter array leaves the rest unchanged, so [0.2, 0.5] sets FRPRRPG1
                    // and FRPRRPG2 and leaves FRPRRPG3 alone. JArray.Parse throws if the value is
                    // not an array.
                    JArray arr = JArray.Parse(fd3["FRPRRPG"].ToString());

                    if (arr.Count > 0)
                    {
                        // The field's current value is passed to ParseFlt as its fallback
                        // argument.
                        mod.FRPRRPG1 = Utilities.ParseFlt(arr[0].ToString(), mod.FRPRRPG1, "");
                    }
                    if (arr.Count > 1)
                    {
                        mod.FRPRRPG2 = Utilities.ParseFlt(arr[1].ToString(), mod.FRPRRPG2, "");
                    }
                    if (arr.Count > 2)
                    {
                        mod.FRPRRPG3 = Utilities.ParseFlt(arr[2].ToString(), mod.FRPRRPG3, "");
                    }
                }
            }

            bool frpemFound = json.ContainsKey("RESUSPENSION ESP BENTHIC EXCHANGE MODEL");
            if (frpemFound)
            {
                // This section fills the fields ending in RPE/rpe: rates, dissolved matter,
                // fractions, inorganic settings and labile fractions.
                JObject fpem = JObject.Parse(json["RESUSPENSION ESP BENTHIC EXCHANGE MODEL"].ToString());

                if (fpem.ContainsKey("RATES"))
                {
                    JObject fpemr = JObject.Parse(fpem["RATES"].ToString());
                    EVRALIX.JSON.ToFlt(fpemr, "RPEOC", ref mod.RPEOC);
                    EVRALIX.JSON.ToFlt(fpemr, "RPENC", ref mod.RPENC);
                    EVRALIX.JSON.ToFlt(fpemr, "RPEPC", ref mod.RPEPC);
                    EVRALIX.JSON.ToFlt(fpemr, "CChlRPE", ref mod.CChlRPE);
                }

                if (fpem.ContainsKey("DOM"))
                {
                    JObject fpemd = JObject.Parse(fpem["DOM"].ToString());
                    EVRALIX.JSON.ToFlt(fpemd, "RMRPE", ref mod.RMRPE);
                    // Fills the TR/rKTR RPE fields from the DOM object itself.
                    JSON.ReadTemperatureEffects(fpemd, ref mod.TR1RPE, ref mod.TR2RPE, ref mod.rKTR1RPE, ref mod.rKTR2RPE);
                }

                if (fpem.ContainsKey("FRACTION"))
                {
                    JObject fpemd = JObject.Parse(fpem["FRACTION"].ToString());
                    JSON.ReadCarbonFractions(fpemd, ref mod.FCRrpe, ref mod.FCLrpe, ref mod.FCDrpe);
                    JSON.ReadPhosphorusFractions(fpemd, ref mod.FPRrpe, ref mod.FPLrpe, ref mod.FPDrpe, ref mod.FPIrpe);
                    JSON.ReadNitrogenFractions(fpemd, ref mod.FNRrpe, ref mod.FNLrpe, ref mod.FNDrpe, ref mod.FNIrpe);
                }

                if (fpem.ContainsKey("INORGANIC"))
                {
                    JObject inorg = JObject.Parse(fpem["INORGANIC"].ToString());
                    // IRPEME is the only integer read from INORGANIC; the other four values are
                    // floats.
                    EVRALIX.JSON.ToInt(inorg, "IRPEME", ref mod.IRPEME);
                    EVRALIX.JSON.ToFlt(inorg, "PMRPE", ref mod.PMRPE);
                    EVRALIX.JSON.ToFlt(inorg, "rKHNPRPE", ref mod.rKHNPRPE);
                    EVRALIX.JSON.ToFlt(inorg, "rISSOEM", ref mod.rISSOEM);
                    EVRALIX.JSON.ToFlt(inorg, "rKeRPE", ref mod.rKeRPE);

                    if (inorg.ContainsKey("NH4"))
                    {
                        JObject nh4 = JObject.Parse(inorg["NH4"].ToString());
                        EVRALIX.JSON.ToFlt(nh4, "rKHNRPE", ref mod.rKHNRPE);
                        EVRALIX.JSON.ToFlt(nh4, "rKHPRPE", ref mod.rKHPRPE);
                    }

                    // This is read from the INORGANIC object itself, after its NH4 child, and
                    // fills the TP/rKTP RPE fields.
                    JSON.ReadTemperatureEffects(inorg, ref mod.TP1RPE, ref mod.TP2RPE, ref mod.rKTP1RPE, ref mod.rKTP2RPE);
                }

                if (fpem.ContainsKey("LABILE"))
                {
                    JObject labile = JObject.Parse(fpem["LABILE"].ToString());
                    EVRALIX.JSON.ToFlt(labile, "rLRPE", ref mod.rLRPE);

                    JSON.ReadCarbonFractions(labile, ref mod.FCRLrpe, ref mod.FCLLrpe, ref mod.FCDLrpe);
                    JSON.ReadPhosphorusFractions(labile, ref mod.FPRLrpe, ref mod.FPLLrpe, ref mod.FPDLrpe, ref mod.FPILrpe);
                    JSON.ReadNitrogenFractions(labile, ref mod.FNRLrpe, ref mod.FNLLrpe, ref mod.FNDLrpe, ref mod.FNILrpe);
                }

                if (fpem.ContainsKey("FRPRRPG"))
                {
                    // The same three FRPRRPG fields are also set under MODEL RATES; this section
                    // is read afterwards, so any position set here replaces the value read there.
                    JArray arr = JArray.Parse(fpem["FRPRRPG"].ToString());

                    if (arr.Count > 0)
                    {
                        mod.FRPRRPG1 = Utilities.ParseFlt(arr[0].ToString(), mod.FRPRRPG1, "");
                    }
                    if (arr.Count > 1)
                    {
                        mod.FRPRRPG2 = Utilities.ParseFlt(arr[1].ToString(), mod.FRPRRPG2, "");
                    }
                    if (arr.Count > 2)
                    {
                        mod.FRPRRPG3 = Utilities.ParseFlt(arr[2].ToString(), mod.FRPRRPG3, "");
                    }
                }
            }

            bool fsto2Found = json.ContainsKey("SPECIAL DISSOLVED OXYGEN OPTION");
            if (fsto2Found)
            {
                // iSTOXRPE is read as an integer, while STOXS and STOXE are read as floats.
                JObject fsto = JObject.Parse(json["SPECIAL DISSOLVED OXYGEN OPTION"].ToString());
                EVRALIX.JSON.ToInt(fsto, "iSTOXRPE", ref mod.iSTOXRPE);
                EVRALIX.JSON.ToFlt(fsto, "STOXS", ref mod.STOXS);
                EVRALIX.JSON.ToFlt(fsto, "STOXE", ref mod.STOXE);
            }

            bool fnso1Found = json.ContainsKey("RESUSPENDED PARTICULATES AND ESSENTIAL BENTHIC EXCHANGE MODEL");
            if (fnso1Found)
            {
                // This key differs from the link section read near the top, so the two sections
                // are looked up independently.
                JObject fnso = JObject.Parse(json["RESUSPENDED PARTICULATES AND ESSENTIAL BENTHIC EXCHANGE MODEL"].ToString());
                EVRALIX.JSON.ToInt(fnso, "NRPEMEE", ref mod.NRPEMEE);

                if (fnso.ContainsKey("SPATIAL CONTROLS FOR RESUSPENSION"))
                {
                    JObject ISRPEM = JObject.Parse(fnso["SPATIAL CONTROLS FOR RESUSPENSION"].ToString());
                    EVRALIX.JSON.ToInt(ISRPEM, "ISRPEMSPAC", ref mod.ISRPEMSPAC);
                    EVRALIX.JSON.ToInt(ISRPEM, "ISRPEMSPFR", ref mod.ISRPEMSPFR);
                }

                if (fnso.ContainsKey("TIME FUNCTION OF RESUSPENSION SOURCE"))
                {
                    JObject time = JObject.Parse(fnso["TIME FUNCTION OF RESUSPENSION SOURCE"].ToString());
                    // ISRPEMTILC is read here, before the arrays are resized from it; if the key
                    // is absent, the count it held before is used.
                    EVRALIX.JSON.ToInt(time, "ISRPEMTIME", ref mod.ISRPEMTIME);
                    EVRALIX.JSON.ToInt(time, "ISRPEMTIFR", ref mod.ISRPEMTIFR);
                    EVRALIX.JSON.ToInt(time, "ISRPEMTILC", ref mod.ISRPEMTILC);

                    if (time.ContainsKey("ISRPEMTS"))
                    {
                        // Both arrays are sized from ISRPEMTILC, the count read just above.
                        ArrayResize.Resize1D(ref mod.IRPEMTS, mod.ISRPEMTILC);
                        ArrayResize.Resize1D(ref mod.JRPEMTS, mod.ISRPEMTILC);

                        JArray jRpemArr = JArray.Parse(time["ISRPEMTS"].ToString());
                        // The loop stops at whichever is smaller, the count or the array length:
                        // with ISRPEMTILC = 3 and five pairs, only the first three pairs are read;
                        // with only two pairs, index 2 is not written by the loop.
                        for (int i = 0; i < mod.ISRPEMTILC && i < jRpemArr.Count; i++)
                        {
                            // Each item must itself be an array and is read as an [I, J] pair; an
                            // item with fewer than two entries is skipped, leaving its slot
                            // unchanged, and entries past the second are ignored. For example
                            // [[12, 7], [3]] sets IRPEMTS[0] = 12 and JRPEMTS[0] = 7 and leaves
                            // slot 1 alone.
                            JArray arr = JArray.Parse(jRpemArr[i].ToString());
                            if (arr.Count > 1)
                            {
                                mod.IRPEMTS[i] = Utilities.ParseInt(arr[0].ToString(), mod.IRPEMTS[i], "");
                                mod.JRPEMTS[i] = Utilities.ParseInt(arr[1].ToString(), mod.JRPEMTS[i], "");
                            }
                        }
                    }
                }
            }
        }

    } //end of InputWQRPEM class
} //end of namespace EVRALIX.EFDC
