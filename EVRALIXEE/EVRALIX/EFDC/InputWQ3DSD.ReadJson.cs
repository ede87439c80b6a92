/*
 * Loads sediment diagenesis settings from a JSON file into the model's water-quality sediment
 * object and into the death-partition fractions of the phytoplankton classes. A single static
 * method reads the whole file into a JObject. It then looks up each named section and, where one
 * is present, copies scalars, three-element arrays, per-zone records and a time-series cell table
 * into fields reached through model.WQModule.SD and model.PhytoModule.Classes. An absent section
 * leaves its fields as they were, so a partial file only overrides what it contains. Per-zone
 * arrays are resized to wqm.NSMZ before they are filled, and the time-series arrays are
 * reallocated from the ISMTS count read just before them, so WQModule must already hold NSMZ and
 * NTSSMV.
 */
using System;
using System.IO;
using EVRALIX;
using System.Windows.Forms;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DSD : System.IDisposable
    {
        /// <summary>
        /// The method returns nothing. Every value it reads is written in place on the passed
        /// model, so callers see the result through model. Because each section is looked up by
        /// key, the order of keys in the file does not matter.
        /// </summary>
        public static void ReadFromFileJSON(Model model, string fileName, IODiagnostic diag)
        {

            // A missing file is not an error: the method returns before touching the model, so
            // every setting keeps its prior value.
            if (!File.Exists(fileName))
            {
                return;
            }
            // These locals are shorthand for the model's modules. Everything below writes through
            // them, and sedm is the sediment object that holds nearly all the fields.
            var wqm = model.WQModule;
            var phym = model.PhytoModule;
            var sedm = wqm.SD;

            // The whole file is read and parsed at once. Malformed JSON or a read failure throws
            // out of this method, because nothing here catches it.
            JObject json = JObject.Parse(File.ReadAllText(fileName));
            json.ContainsKey("WQ_MODULE");
            // Root-level scalars. Some file keys differ from the field they fill (iSEDZLJ goes to
            // iICI, iSMZU to iSMZ), so renaming either side breaks the mapping.
            EVRALIX.JSON.ToInt(json, "iSEDZLJ", ref sedm.iICI);
            EVRALIX.JSON.ToInt(json, "iSMZU", ref sedm.iSMZ);
            EVRALIX.JSON.ToInt(json, "iRST", ref sedm.iRST);
            EVRALIX.JSON.ToFlt(json, "DIFT", ref sedm.DifT);
            // Each section follows the same pattern. Its key is checked first, so an absent
            // section is skipped. The value is then re-serialized and parsed again as a JObject,
            // which throws if the value is not a JSON object.
            if (json.ContainsKey("SEDFLUX"))
            {
                JObject sedFlux = JObject.Parse(json["SEDFLUX"].ToString());
                EVRALIX.JSON.ToFlt(sedFlux, "aO2NH4", ref sedm.aO2NH4);
                EVRALIX.JSON.ToFlt(sedFlux, "aO2NO3", ref sedm.aO2NO3);
                EVRALIX.JSON.ToFlt(sedFlux, "aO2C", ref sedm.aO2C);
            }
            if (json.ContainsKey("PhytoClassDeathPartitionFraction"))
            {
                // Holds up to three sub-arrays (LPON, LPOP, LPOC). Each one is independent, so any
                // of them may be left out.
                JObject deathPartition = JObject.Parse(json["PhytoClassDeathPartitionFraction"].ToString());
                if (deathPartition.ContainsKey("FracDeathToSedLPON"))
                {
                    // The value is an array of arrays: one inner array per phytoplankton class in
                    // class order, each with up to three fractions for PON[0], PON[1] and PON[2].
                    var arr = JArray.Parse(deathPartition["FracDeathToSedLPON"].ToString());

                    // The loop runs over the model's classes, not over the file. Surplus file
                    // entries are ignored, and classes without an entry keep their values.
                    // Example: with three classes and [[0.1,0.2],[0.3,0.3,0.4]], class 0 gets
                    // PON[0]=0.1 and PON[1]=0.2 with PON[2] unchanged, class 1 gets all three, and
                    // class 2 is untouched.
                    for (int i = 0; i < phym.Classes.Count; i++)
                    {
                        if (i < arr.Count)
                        {
                            var arr0 = JArray.Parse(arr[i].ToString());
                            // Each position is guarded separately, so a short inner array updates
                            // only its leading elements.
                            if (arr0.Count > 0)
                            {
                                // The element's current value is passed to ParseFlt together with
                                // the text, and whatever ParseFlt returns replaces the element.
                                phym.Classes[i].death.fraction_to_sediment_diagenesis.PON[0] = Utilities.ParseFlt(arr0[0].ToString(), phym.Classes[i].death.fraction_to_sediment_diagenesis.PON[0]);
                            }
                            if (arr0.Count > 1)
                            {
                                phym.Classes[i].death.fraction_to_sediment_diagenesis.PON[1] = Utilities.ParseFlt(arr0[1].ToString(), phym.Classes[i].death.fraction_to_sediment_diagenesis.PON[1]);
                            }
                            if (arr0.Count > 2)
                            {
                                phym.Classes[i].death.fraction_to_sediment_diagenesis.PON[2] = Utilities.ParseFlt(arr0[2].ToString(), phym.Classes[i].death.fraction_to_sediment_diagenesis.PON[2]);
                            }
                        }
                    }
                }
                // Same layout and rules as the PON block, writing POP[0..2] of each class.
                if (deathPartition.ContainsKey("FracDeathToSedLPOP"))
                {
                    var arr = JArray.Parse(deathPartition["FracDeathToSedLPOP"].ToString());

                    for (int i = 0; i < phym.Classes.Count; i++)
                    {
                        if (i < arr.Count)
                        {
                            var arr0 = JArray.Parse(arr[i].ToString());
                            if (arr0.Count > 0)
                            {
                                phym.Classes[i].death.fraction_to_sediment_diagenesis.POP[0] = Utilities.ParseFlt(arr0[0].ToString(), phym.Classes[i].death.fraction_to_sediment_diagenesis.POP[0]);
                            }
                            if (arr0.Count > 1)
                            {
                                phym.Classes[i].death.fraction_to_sediment_diagenesis.POP[1] = Utilities.ParseFlt(arr0[1].ToString(), phym.Classes[i].death.fraction_to_sediment_diagenesis.POP[1]);
                            }
                            if (arr0.Count > 2)
                            {
                                phym.Classes[i].death.fraction_to_sediment_diagenesis.POP[2] = Utilities.ParseFlt(arr0[2].ToString(), phym.Classes[i].death.fraction_to_sediment_diagenesis.POP[2]);
                            }
                        }
                    }
                }
                // Same layout and rules again, writing POC[0..2] of each class.
                if (deathPartition.ContainsKey("FracDeathToSedLPOC"))
                {
                    var arr = JArray.Parse(deathPartition["FracDeathToSedLPOC"].ToString());

                    for (int i = 0; i < phym.Classes.Count; i++)
                    {
                        if (i < arr.Count)
                        {
                            var arr0 = JArray.Parse(arr[i].ToString());
                            if (arr0.Count > 0)
                            {
                                phym.Classes[i].death.fraction_to_sediment_diagenesis.POC[0] = Utilities.ParseFlt(arr0[0].ToString(), phym.Classes[i].death.fraction_to_sediment_diagenesis.POC[0]);
                            }
                            if (arr0.Count > 1)
                            {
                                phym.Classes[i].death.fraction_to_sediment_diagenesis.POC[1] = Utilities.ParseFlt(arr0[1].ToString(), phym.Classes[i].death.fraction_to_sediment_diagenesis.POC[1]);
                            }
                            if (arr0.Count > 2)
                            {
                                phym.Classes[i].death.fraction_to_sediment_diagenesis.POC[2] = Utilities.ParseFlt(arr0[2].ToString(), phym.Classes[i].death.fraction_to_sediment_diagenesis.POC[2]);
                            }
                        }
                    }

                }
            }
            // Sets the temperature, GPOCr and KMDp/DpMIN values for organic diagenesis, read
            // straight from the section object.
            if (json.ContainsKey("ORGANIC_DIAGENESIS"))
            {
                JObject odia = JObject.Parse(json["ORGANIC_DIAGENESIS"].ToString());
                EVRALIX.JSON.ToFlt(odia, "THDp", ref sedm.ThDp);
                EVRALIX.JSON.ToFlt(odia, "GPOCr", ref sedm.GPOCr);
                EVRALIX.JSON.ToFlt(odia, "KMDp", ref sedm.KMDp);
                EVRALIX.JSON.ToFlt(odia, "DpMIN", ref sedm.DpMIN);
            }
            // The section key spelling must match the file exactly, since lookups are case- and
            // spelling-sensitive.
            if (json.ContainsKey("SulphiteOxidationRate"))
            {
                JObject sulphOxid = JObject.Parse(json["SulphiteOxidationRate"].ToString());
                EVRALIX.JSON.ToFlt(sulphOxid, "THDd", ref sedm.ThDd);
                EVRALIX.JSON.ToFlt(sulphOxid, "RBIBT", ref sedm.RBIBT);
            }
            // iHyst is read as an integer and the rest of the section as floats, so the two kinds
            // of value are not interchangeable in the file.
            if (json.ContainsKey("SEDFLUXGEN"))
            {
                JObject sedFluxGen = JObject.Parse(json["SEDFLUXGEN"].ToString());
                EVRALIX.JSON.ToInt(sedFluxGen, "iHyst", ref sedm.iHyst);
                EVRALIX.JSON.ToFlt(sedFluxGen, "KST", ref sedm.KST);
                EVRALIX.JSON.ToFlt(sedFluxGen, "O2BSc", ref sedm.O2BSc);
                EVRALIX.JSON.ToFlt(sedFluxGen, "TDMBS", ref sedm.TDMBS);
                EVRALIX.JSON.ToFlt(sedFluxGen, "TCMBS", ref sedm.TCMBS);
            }

            // The subsections below are looked up on p4, not on the root. They only take effect
            // when nested inside P4.
            if (json.ContainsKey("P4"))
            {
                JObject p4 = JObject.Parse(json["P4"].ToString());
                EVRALIX.JSON.ToFlt(p4, "rM1", ref sedm.rM1);
                EVRALIX.JSON.ToFlt(p4, "P1NH4", ref sedm.P1NH4);
                EVRALIX.JSON.ToFlt(p4, "P1H2S", ref sedm.P1H2S);

                // SPB1 carries the ammonium and nitrate kinetic parameters, and SPB1_FIELDS next
                // to it carries the sulphide and methane ones.
                if (p4.ContainsKey("SPB1"))
                {
                    JObject spb1 = JObject.Parse(p4["SPB1"].ToString());
                    EVRALIX.JSON.ToFlt(spb1, "KMNH4", ref sedm.KMNH4);
                    EVRALIX.JSON.ToFlt(spb1, "KMNH4O2", ref sedm.KMNH4O2);
                    EVRALIX.JSON.ToFlt(spb1, "ThNH4", ref sedm.ThNH4);
                    EVRALIX.JSON.ToFlt(spb1, "ThNO3", ref sedm.ThNO3);
                }
                if (p4.ContainsKey("SPB1_FIELDS"))
                {
                    JObject sPB1_FIELDS = JObject.Parse(p4["SPB1_FIELDS"].ToString());
                    EVRALIX.JSON.ToFlt(sPB1_FIELDS, "KH2Sd1", ref sedm.KH2Sd1);
                    EVRALIX.JSON.ToFlt(sPB1_FIELDS, "KH2Sp1", ref sedm.KH2Sp1);
                    EVRALIX.JSON.ToFlt(sPB1_FIELDS, "ThH2S", ref sedm.ThH2S);
                    EVRALIX.JSON.ToFlt(sPB1_FIELDS, "KMH2S", ref sedm.KMH2S);
                    EVRALIX.JSON.ToFlt(sPB1_FIELDS, "KCH4", ref sedm.KCH4);
                    EVRALIX.JSON.ToFlt(sPB1_FIELDS, "ThCH4", ref sedm.ThCH4);
                    EVRALIX.JSON.ToFlt(sPB1_FIELDS, "cSHSCH", ref sedm.cSHSCH);
                }

                if (p4.ContainsKey("FRPO4P_FIELDS"))
                {
                    // This subsection holds a single field, so it is parsed inline instead of kept
                    // in a local.
                    EVRALIX.JSON.ToFlt(JObject.Parse(p4["FRPO4P_FIELDS"].ToString()), "DOcPO4", ref sedm.DOcPO4);
                }
                if (p4.ContainsKey("FRSi"))
                {
                    JObject fRSi = JObject.Parse(p4["FRSi"].ToString());
                    EVRALIX.JSON.ToFlt(fRSi, "DP1Si", ref sedm.DP1Si);
                    EVRALIX.JSON.ToFlt(fRSi, "DOcSi", ref sedm.DOcSi);
                }
            }

            // Scalars at this level cover the second-layer partitioning. The SPB2 and SPB3
            // subsections hold the G-class rates and the silica settings.
            if (json.ContainsKey("DET_CLASSES"))
            {
                JObject dET_CLASSES = JObject.Parse(json["DET_CLASSES"].ToString());
                EVRALIX.JSON.ToFlt(dET_CLASSES, "rM2", ref sedm.rM2);
                EVRALIX.JSON.ToFlt(dET_CLASSES, "P2NH4", ref sedm.P2NH4);
                EVRALIX.JSON.ToFlt(dET_CLASSES, "P2PO4", ref sedm.P2PO4);
                EVRALIX.JSON.ToFlt(dET_CLASSES, "P2H2S", ref sedm.P2H2S);

                if (dET_CLASSES.ContainsKey("SPB2"))
                {
                    JObject sPB2 = JObject.Parse(dET_CLASSES["SPB2"].ToString());

                    // KPON, KPOP and KPOC each hold two three-element arrays under literal keys
                    // that contain parentheses and a comma. These keys must match exactly. The
                    // AWSEDI array fills the K fields numbered 1 to 3, and the SEDTAU_STAR array
                    // fills the Th fields numbered 1 to 3.
                    if (sPB2.ContainsKey("KPON"))
                    {
                        var jPON = JObject.Parse(sPB2["KPON"].ToString());
                        if (jPON.ContainsKey("AWSEDI(4,4)"))
                        {
                            // Example: [0.035, 0.0018, 0] gives KPON1=0.035, KPON2=0.0018 and
                            // KPON3=0. A two-element array leaves KPON3 as it was.
                            var arr = JArray.Parse(jPON["AWSEDI(4,4)"].ToString());
                            if (arr.Count > 0)
                            {
                                sedm.KPON1 = Utilities.ParseFlt(arr[0].ToString(), sedm.KPON1);
                            }
                            if (arr.Count > 1)
                            {
                                sedm.KPON2 = Utilities.ParseFlt(arr[1].ToString(), sedm.KPON2);
                            }
                            if (arr.Count > 2)
                            {
                                sedm.KPON3 = Utilities.ParseFlt(arr[2].ToString(), sedm.KPON3);
                            }
                        }
                        if (jPON.ContainsKey("SEDTAU_STAR(6,4)"))
                        {
                            // Same positional rule: element 0 goes to ThKN1, element 1 to ThKN2,
                            // element 2 to ThKN3. Any missing tail is left alone.
                            var arr = JArray.Parse(jPON["SEDTAU_STAR(6,4)"].ToString());
                            if (arr.Count > 0)
                            {
                                sedm.ThKN1 = Utilities.ParseFlt(arr[0].ToString(), sedm.ThKN1);
                            }
                            if (arr.Count > 1)
                            {
                                sedm.ThKN2 = Utilities.ParseFlt(arr[1].ToString(), sedm.ThKN2);
                            }
                            if (arr.Count > 2)
                            {
                                sedm.ThKN3 = Utilities.ParseFlt(arr[2].ToString(), sedm.ThKN3);
                            }
                        }
                    }
                    if (sPB2.ContainsKey("KPOP"))
                    {
                        var jPOP = JObject.Parse(sPB2["KPOP"].ToString());
                        // The second index in the key differs by species (4 for PON, 5 for POP, 3
                        // for POC), so the keys cannot be swapped between blocks.
                        if (jPOP.ContainsKey("AWSEDI(4,5)"))
                        {
                            var arr = JArray.Parse(jPOP["AWSEDI(4,5)"].ToString());
                            if (arr.Count > 0)
                            {
                                sedm.KPOP1 = Utilities.ParseFlt(arr[0].ToString(), sedm.KPOP1);
                            }
                            if (arr.Count > 1)
                            {
                                sedm.KPOP2 = Utilities.ParseFlt(arr[1].ToString(), sedm.KPOP2);
                            }
                            if (arr.Count > 2)
                            {
                                sedm.KPOP3 = Utilities.ParseFlt(arr[2].ToString(), sedm.KPOP3);
                            }
                        }
                        if (jPOP.ContainsKey("SEDTAU_STAR(6,5)"))
                        {
                            var arr = JArray.Parse(jPOP["SEDTAU_STAR(6,5)"].ToString());
                            if (arr.Count > 0)
                            {
                                sedm.ThKP1 = Utilities.ParseFlt(arr[0].ToString(), sedm.ThKP1);
                            }
                            if (arr.Count > 1)
                            {
                                sedm.ThKP2 = Utilities.ParseFlt(arr[1].ToString(), sedm.ThKP2);
                            }
                            if (arr.Count > 2)
                            {
                                sedm.ThKP3 = Utilities.ParseFlt(arr[2].ToString(), sedm.ThKP3);
                            }
                        }
                    }
                    if (sPB2.ContainsKey("KPOC"))
                    {
                        var jPOC = JObject.Parse(sPB2["KPOC"].ToString());
                        // Carbon uses index 3 in both of its keys, matching the C1(3) key read
                        // further down.
                        if (jPOC.ContainsKey("AWSEDI(4,3)"))
                        {
                            var arr = JArray.Parse(jPOC["AWSEDI(4,3)"].ToString());
                            if (arr.Count > 0)
                            {
                                sedm.KPOC1 = Utilities.ParseFlt(arr[0].ToString(), sedm.KPOC1);
                            }
                            if (arr.Count > 1)
                            {
                                sedm.KPOC2 = Utilities.ParseFlt(arr[1].ToString(), sedm.KPOC2);
                            }
                            if (arr.Count > 2)
                            {
                                sedm.KPOC3 = Utilities.ParseFlt(arr[2].ToString(), sedm.KPOC3);
                            }
                        }
                        if (jPOC.ContainsKey("SEDTAU_STAR(6,3)"))
                        {
                            var arr = JArray.Parse(jPOC["SEDTAU_STAR(6,3)"].ToString());
                            if (arr.Count > 0)
                            {
                                sedm.ThKC1 = Utilities.ParseFlt(arr[0].ToString(), sedm.ThKC1);
                            }
                            if (arr.Count > 1)
                            {
                                sedm.ThKC2 = Utilities.ParseFlt(arr[1].ToString(), sedm.ThKC2);
                            }
                            if (arr.Count > 2)
                            {
                                sedm.ThKC3 = Utilities.ParseFlt(arr[2].ToString(), sedm.ThKC3);
                            }
                        }
                    }
                }
                if (dET_CLASSES.ContainsKey("SPB3"))
                {
                    // DetFPSi is read from SPB3 itself, while SPB4 is looked up inside SPB3, not
                    // under DET_CLASSES.
                    JObject sPB3 = JObject.Parse(dET_CLASSES["SPB3"].ToString());
                    EVRALIX.JSON.ToFlt(sPB3, "DetFPSi", ref sedm.DetFPSi);
                    if (sPB3.ContainsKey("SPB4"))
                    {
                        JObject sPB4 = JObject.Parse(sPB3["SPB4"].ToString());
                        EVRALIX.JSON.ToFlt(sPB4, "KSi", ref sedm.KSi);
                        EVRALIX.JSON.ToFlt(sPB4, "ThSi", ref sedm.ThSi);
                        EVRALIX.JSON.ToFlt(sPB4, "KMPSi", ref sedm.KMPSi);
                        EVRALIX.JSON.ToFlt(sPB4, "SiSat", ref sedm.SiSat);
                        EVRALIX.JSON.ToFlt(sPB4, "P2Si", ref sedm.P2Si);
                    }
                }
            }

            // The top-level C1_C2_C3 section differs from the per-zone C1_C2_C3 inside KINETICS.
            // The two share a name but fill different fields.
            if (json.ContainsKey("C1_C2_C3"))
            {
                JObject c1_c2_c3 = JObject.Parse(json["C1_C2_C3"].ToString());
                EVRALIX.JSON.ToFlt(c1_c2_c3, "CBSt", ref sedm.CBSt);
                EVRALIX.JSON.ToFlt(c1_c2_c3, "GT", ref sedm.GT);

                // The species index in the key follows the same numbering as AWSEDI: 4 for
                // nitrogen into CPON1..3, 5 for phosphorus into CPOP1..3, 3 for carbon into
                // CPOC1..3.
                if (c1_c2_c3.ContainsKey("C1(4)"))
                {
                    var arr = JArray.Parse(c1_c2_c3["C1(4)"].ToString());
                    if (arr.Count > 0)
                    {
                        sedm.CPON1 = Utilities.ParseFlt(arr[0].ToString(), sedm.CPON1);
                    }
                    if (arr.Count > 1)
                    {
                        sedm.CPON2 = Utilities.ParseFlt(arr[1].ToString(), sedm.CPON2);
                    }
                    if (arr.Count > 2)
                    {
                        sedm.CPON3 = Utilities.ParseFlt(arr[2].ToString(), sedm.CPON3);
                    }
                }
                if (c1_c2_c3.ContainsKey("C1(5)"))
                {
                    var arr = JArray.Parse(c1_c2_c3["C1(5)"].ToString());
                    if (arr.Count > 0)
                    {
                        sedm.CPOP1 = Utilities.ParseFlt(arr[0].ToString(), sedm.CPOP1);
                    }
                    if (arr.Count > 1)
                    {
                        sedm.CPOP2 = Utilities.ParseFlt(arr[1].ToString(), sedm.CPOP2);
                    }
                    if (arr.Count > 2)
                    {
                        sedm.CPOP3 = Utilities.ParseFlt(arr[2].ToString(), sedm.CPOP3);
                    }
                }
                if (c1_c2_c3.ContainsKey("C1(3)"))
                {
                    var arr = JArray.Parse(c1_c2_c3["C1(3)"].ToString());
                    if (arr.Count > 0)
                    {
                        sedm.CPOC1 = Utilities.ParseFlt(arr[0].ToString(), sedm.CPOC1);
                    }
                    if (arr.Count > 1)
                    {
                        sedm.CPOC2 = Utilities.ParseFlt(arr[1].ToString(), sedm.CPOC2);
                    }
                    if (arr.Count > 2)
                    {
                        sedm.CPOC3 = Utilities.ParseFlt(arr[2].ToString(), sedm.CPOC3);
                    }
                }
                // Only C1NH4 is taken from this subsection.
                if (c1_c2_c3.ContainsKey("CYST_SED_FLUXES"))
                {
                    EVRALIX.JSON.ToFlt(JObject.Parse(c1_c2_c3["CYST_SED_FLUXES"].ToString()), "C1NH4", ref sedm.C1NH4);
                }
                // The temperature flux parameters are plain scalars, each read independently, so
                // any subset may be present.
                if (c1_c2_c3.ContainsKey("TEMP_SED_FLUX_PARAMS"))
                {
                    JObject tEMP_SED_FLUX_PARAMS = JObject.Parse(c1_c2_c3["TEMP_SED_FLUX_PARAMS"].ToString());
                    EVRALIX.JSON.ToFlt(tEMP_SED_FLUX_PARAMS, "C2NH4", ref sedm.C2NH4);
                    EVRALIX.JSON.ToFlt(tEMP_SED_FLUX_PARAMS, "C2NO3", ref sedm.C2NO3);
                    EVRALIX.JSON.ToFlt(tEMP_SED_FLUX_PARAMS, "C2PO4", ref sedm.C2PO4);
                    EVRALIX.JSON.ToFlt(tEMP_SED_FLUX_PARAMS, "C2H2S", ref sedm.C2H2S);
                    EVRALIX.JSON.ToFlt(tEMP_SED_FLUX_PARAMS, "CPSi", ref sedm.CPSi);
                    EVRALIX.JSON.ToFlt(tEMP_SED_FLUX_PARAMS, "C2Si", ref sedm.C2Si);
                }
            }
            // KINETICS is an array of per-zone objects. Its element i fills index i of every
            // per-zone array on sedm.
            if (json.ContainsKey("KINETICS"))
            {
                // The per-zone arrays are resized to wqm.NSMZ before indexing, so every i below
                // NSMZ is in range. This needs NSMZ to be set on the module before the call.
                sedm.ResizeNSMZArrays(wqm.NSMZ);
                var kinetics = JArray.Parse(json["KINETICS"].ToString());
                // Both bounds apply. Example: with NSMZ=3 and five entries, only zones 0 to 2 are
                // read. With NSMZ=3 and one entry, zones 1 and 2 keep what the resize left.
                for (int i = 0; i < wqm.NSMZ && i < kinetics.Count; i++)
                {
                    var zkinetics = JObject.Parse(kinetics[i].ToString());
                    // The array element is passed by ref, so the helper writes directly into slot
                    // i of the array. It must come after the resize, or the slot may not exist.
                    EVRALIX.JSON.ToInt(zkinetics, "ZLJID", ref sedm.IZ[i]);
                    EVRALIX.JSON.ToFlt(zkinetics, "Hsed", ref sedm.Hsed[i]);
                    EVRALIX.JSON.ToFlt(zkinetics, "W2", ref sedm.W2[i]);
                    EVRALIX.JSON.ToFlt(zkinetics, "Dd", ref sedm.Dd[i]);
                    EVRALIX.JSON.ToFlt(zkinetics, "Dp", ref sedm.Dp[i]);
                    EVRALIX.JSON.ToFlt(zkinetics, "KNH4", ref sedm.KNH4[i]);
                    EVRALIX.JSON.ToFlt(zkinetics, "SODmult", ref sedm.SODmult[i]);
                    // The per-zone split fractions use the same three-position rule: FNRP(4) fills
                    // FNRP1..3[i], FPRP(4) fills FPRP1..3[i], FCRP(4) fills FCRP1..3[i].
                    if (zkinetics.ContainsKey("C1_C2_C3"))
                    {
                        var c1_c2_c3 = JObject.Parse(zkinetics["C1_C2_C3"].ToString());
                        if (c1_c2_c3.ContainsKey("FNRP(4)"))
                        {
                            var arr = JArray.Parse(c1_c2_c3["FNRP(4)"].ToString());
                            if (arr.Count > 0)
                            {
                                sedm.FNRP1[i] = Utilities.ParseFlt(arr[0].ToString(), sedm.FNRP1[i]);
                            }
                            if (arr.Count > 1)
                            {
                                sedm.FNRP2[i] = Utilities.ParseFlt(arr[1].ToString(), sedm.FNRP2[i]);
                            }
                            if (arr.Count > 2)
                            {
                                sedm.FNRP3[i] = Utilities.ParseFlt(arr[2].ToString(), sedm.FNRP3[i]);
                            }
                        }
                        if (c1_c2_c3.ContainsKey("FPRP(4)"))
                        {
                            var arr = JArray.Parse(c1_c2_c3["FPRP(4)"].ToString());
                            if (arr.Count > 0)
                            {
                                sedm.FPRP1[i] = Utilities.ParseFlt(arr[0].ToString(), sedm.FPRP1[i]);
                            }
                            if (arr.Count > 1)
                            {
                                sedm.FPRP2[i] = Utilities.ParseFlt(arr[1].ToString(), sedm.FPRP2[i]);
                            }
                            if (arr.Count > 2)
                            {
                                sedm.FPRP3[i] = Utilities.ParseFlt(arr[2].ToString(), sedm.FPRP3[i]);

                            }
                        }
                        if (c1_c2_c3.ContainsKey("FCRP(4)"))
                        {
                            var arr = JArray.Parse(c1_c2_c3["FCRP(4)"].ToString());
                            if (arr.Count > 0)
                            {
                                sedm.FCRP1[i] = Utilities.ParseFlt(arr[0].ToString(), sedm.FCRP1[i]);
                            }
                            if (arr.Count > 1)
                            {
                                sedm.FCRP2[i] = Utilities.ParseFlt(arr[1].ToString(), sedm.FCRP2[i]);
                            }
                            if (arr.Count > 2)
                            {
                                sedm.FCRP3[i] = Utilities.ParseFlt(arr[2].ToString(), sedm.FCRP3[i]);

                            }
                        }
                    }
                    // Within a zone, P4 holds the first-layer nitrate and phosphate values and
                    // DET_CLASSES holds KNO32, mirroring the top-level section names.
                    if (zkinetics.ContainsKey("P4"))
                    {
                        var jP4 = JObject.Parse(zkinetics["P4"].ToString());
                        EVRALIX.JSON.ToFlt(jP4, "KNO31", ref sedm.KNO31[i]);
                        EVRALIX.JSON.ToFlt(jP4, "DP1PO4", ref sedm.DP1PO4[i]);
                    }
                    if (zkinetics.ContainsKey("DET_CLASSES"))
                    {
                        EVRALIX.JSON.ToFlt(JObject.Parse(zkinetics["DET_CLASSES"].ToString()), "KNO32", ref sedm.KNO32[i]);
                    }
                }
            }
            // These two root scalars are read by key, so where they sit in the file makes no
            // difference.
            EVRALIX.JSON.ToInt(json, "ISSDBIN", ref sedm.ISSDBIN);
            EVRALIX.JSON.ToInt(json, "iZB", ref sedm.iZB);

            // The time-series section defines how many cells are written out and the start, end
            // and interval used for that output.
            if (json.ContainsKey("TIMESERIES"))
            {
                JObject timeseries = JObject.Parse(json["TIMESERIES"].ToString());
                // ISMTS is read first because the arrays below are sized from it. If the key is
                // absent, the prior ISMTS value sets the sizes instead.
                EVRALIX.JSON.ToInt(timeseries, "ISMTS", ref sedm.ISMTS);
                EVRALIX.JSON.ToFlt(timeseries, "TSMTSB", ref sedm.TSMTSB);
                EVRALIX.JSON.ToFlt(timeseries, "TSMTSE", ref sedm.TSMTSE);
                EVRALIX.JSON.ToFlt(timeseries, "SMTSDT", ref sedm.SMTSDT);

                if (timeseries.ContainsKey("ICSMTS"))
                {
                    // All three arrays are replaced with new zero-filled arrays, so any cell row
                    // that is not read stays 0. ICSMTS has one column per output variable,
                    // wqm.NTSSMV.
                    sedm.ISMTSI = new int[sedm.ISMTS];
                    sedm.ISMTSJ = new int[sedm.ISMTS];
                    sedm.ICSMTS = new int[sedm.ISMTS, wqm.NTSSMV];
                    var ics = JArray.Parse(timeseries["ICSMTS"].ToString());

                    // Both bounds apply: extra rows in the file beyond ISMTS are ignored, and
                    // missing rows stay zero.
                    for (int i = 0; i < sedm.ISMTS && i < ics.Count; i++)
                    {
                        var zTimeseries = JArray.Parse(ics[i].ToString());
                        // Each row must carry I, J and then one flag per variable. A row shorter
                        // than 2 + NTSSMV is skipped whole and not read partly. Example: with
                        // NTSSMV=2, [5, 7, 1, 0] gives ISMTSI=5, ISMTSJ=7, ICSMTS[i,0]=1 and
                        // ICSMTS[i,1]=0, while [5, 7, 1] is skipped.
                        if (zTimeseries.Count >= (2 + wqm.NTSSMV))
                        {
                            sedm.ISMTSI[i] = Utilities.ParseInt(zTimeseries[0].ToString(), sedm.ISMTSI[i]);
                            sedm.ISMTSJ[i] = Utilities.ParseInt(zTimeseries[1].ToString(), sedm.ISMTSJ[i]);
                            // The flags start at offset 2 in the row, after the two cell
                            // coordinates.
                            for (int n = 0; n < wqm.NTSSMV; n++)
                            {
                                sedm.ICSMTS[i, n] = Utilities.ParseInt(zTimeseries[n + 2].ToString(), sedm.ICSMTS[i, n]);
                            }
                        }
                    }
                }
            }
        }
    }
}
