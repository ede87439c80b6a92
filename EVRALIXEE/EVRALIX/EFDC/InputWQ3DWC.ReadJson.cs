/*
 * Loads water quality settings from a JSON document into the model's water quality, phytoplankton,
 * zooplankton and sediment diagenesis structures. One static method parses the whole text into a
 * JObject and then walks optional top-level sections in a fixed order. Each section copies
 * scalars, positional arrays, boundary cells or point sources into fields on the modules, and a
 * section whose key is absent is skipped. An exception during parsing is logged through
 * InputMaster and ends all later sections. The post-processing after the try block still runs: it
 * clamps several coefficients to defaults, refills the first column of KineticZones, may zero the
 * NWQCSR flags and seeds the sediment flux table from the diagenesis values.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Water quality model input file import function.
    /// </summary>
    public partial class InputWQ3DWC : IDisposable
    {
        /// <summary>
        /// Populate the model structure from current EFDC input files
        /// </summary>
        public static void ReadFromFileJSON(Model model, string fileName, IODiagnostic diag, bool ParamsOnly = false)
        {
            // When the file does not exist the method returns at once, before any field is
            // touched. The model keeps whatever it held, including IsWQ102, and no error is
            // logged.
            if (!File.Exists(fileName))
            {
                return;
            }

            #region Alias's
            // Short aliases for the three modules. Every assignment below writes through these
            // references into the model passed in.
            WaterQualityModule wqm = model.WQModule;
            PhytoplanktonModule phyto = model.PhytoModule;
            ZooplanktonModule zoop = model.ZoopModule;
            // IsWQ102 is cleared as soon as the file exists, even if its contents later fail to
            // parse.
            wqm.IsWQ102 = false;
            #endregion

            // The file is read outside the try block, so an I/O exception raised here is not
            // handled by the catch below and propagates to the caller.
            string txt = File.ReadAllText(fileName);
            
            try
            {
                
                // Every nested section below is re-parsed from its ToString() text. JObject.Parse
                // throws when a section is not a JSON object, which lands in the catch and
                // abandons every later section.
                JObject wqminp = JObject.Parse(txt);

                if (wqminp.ContainsKey("Title"))
                {
                    JArray jarry = JArray.Parse(wqminp["Title"].ToString());
                    // At most three title lines are copied. A shorter array leaves the remaining
                    // Title entries unchanged, and entries past the third are ignored.
                    for (int i1 = 0; i1 < 3 && i1 < jarry.Count; i1++)
                    {
                        wqm.Title[i1] = jarry[i1].ToString();
                    }
                }
                
                // JSON key names do not always match field names here: IWQZT fills IWQLVL, and
                // NWQPSMX further down fills NWQPS.
                EVRALIX.JSON.ToInt(wqminp, "IWQZT", ref wqm.IWQLVL);
                if(wqminp.ContainsKey("NWQV"))
                    wqm.NWQV = Utilities.ParseInt(wqminp["NWQV"].ToString(), wqm.NWQV);
                if (wqminp.ContainsKey("NWQZ"))
                {
                    wqm.NWQZ = Utilities.ParseInt(wqminp["NWQZ"].ToString(), wqm.NWQZ);
                    // KineticZones is reshaped to 11 rows by NWQZ zone columns as soon as the zone
                    // count is known, because the Kinetics and Light_Ingress sections below write
                    // into column 0.
                    ArrayResize.Resize2D<float>(ref wqm.KineticZones, 11, wqm.NWQZ);
                }
                // Top-level counts and switches are copied through the shared JSON helpers. NWQV
                // read just above later sizes each point source's XPSL array.
                EVRALIX.JSON.ToInt(wqminp, "NWQPSMX", ref wqm.NWQPS);
                EVRALIX.JSON.ToInt(wqminp, "NWQTD", ref wqm.NWQTD);
                EVRALIX.JSON.ToInt(wqminp, "NWQTS", ref wqm.NWQTS);
                EVRALIX.JSON.ToInt(wqminp, "NTSWQV", ref wqm.NTSWQV);
                if (wqminp.ContainsKey("NSMZ"))
                    wqm.NSMZ = Utilities.ParseInt(wqminp["NSMZ"].ToString(), wqm.NSMZ);
                EVRALIX.JSON.ToInt(wqminp, "NTSSMV", ref wqm.NTSSMV);
                EVRALIX.JSON.ToInt(wqminp, "NSMTS", ref wqm.NSMTS);
                EVRALIX.JSON.ToFlt(wqminp, "WQKDPT", ref wqm.WQKDPT);
                EVRALIX.JSON.ToInt(wqminp, "ISRPEM", ref wqm.ISRPEM);

                // Both locals start at 0. The count under NZP decides how many zooplankton classes
                // are built, and the count under NPL decides how many phytoplankton classes are
                // built.
                int NALGAE = 0;
                int NZOOP = 0;
                EVRALIX.JSON.ToInt(wqminp, "NZP", ref NALGAE);
                // Existing zooplankton classes are discarded and rebuilt, numbered from 1. For
                // example, NZP of 3 gives classes 1, 2 and 3, and NZOOP is then taken from the
                // list count.
                zoop.Classes.Clear();
                for (int i = 0; i < NALGAE; i++)
                {
                    zoop.Classes.Add(new ZooplanktonClass(i + 1, 0, 0));
                }
                zoop.NZOOP = zoop.Classes.Count;

                EVRALIX.JSON.ToInt(wqminp, "NPL", ref NZOOP);
                // Phytoplankton classes are rebuilt the same way from the NPL count, and NALGAE on
                // the module follows the new list size. A count of 0 leaves the list empty.
                phyto.Classes.Clear();
                for (int i = 0; i < NZOOP; i++)
                {
                    phyto.Classes.Add(new PhytoplanktonClass(i + 1, 0));
                }
                phyto.NALGAE = phyto.Classes.Count;

                // Params holds on/off switches. Each fixed constituent name found sets ISTRWQ on
                // the class at the same index. Keys Ap1.. and Zp1.. set IsActive on the matching
                // algae or zooplankton class, true only when the parsed value equals 1.
                if (wqminp.ContainsKey("Params"))
                {
                    var PARAMS = JObject.Parse(wqminp["Params"].ToString());
                    // Classes is indexed in step with FixedParams, so it must hold at least as
                    // many entries as FixedParams has names.
                    for (int i = 0; i < wqm.FixedParams.Length; i++)
                    {
                        if (PARAMS.ContainsKey(wqm.FixedParams[i]))
                        {
                            wqm.Classes[i].ISTRWQ = Utilities.ParseInt(PARAMS[wqm.FixedParams[i]].ToString(), wqm.Classes[i].ISTRWQ);
                        }
                    }

                    for (int i = 0; i < phyto.Classes.Count; i++)
                    {
                        // Keys are one-based: class index 0 reads Ap1. When a key is absent, that
                        // class keeps the IsActive value it had after construction.
                        var key = $"Ap{i + 1}";
                        if (PARAMS.ContainsKey(key) && PARAMS.ContainsKey(key))
                            phyto.Classes[i].IsActive = Utilities.ParseInt(PARAMS[key].ToString()) == 1;
                    }

                    for (int i = 0; i < zoop.Classes.Count; i++)
                    {
                        var key = $"Zp{i + 1}";
                        if (PARAMS.ContainsKey(key) && PARAMS.ContainsKey(key))
                            zoop.Classes[i].IsActive = Utilities.ParseInt(PARAMS[key].ToString()) == 1;
                    }

                }

                // Flags and switches stored at top level. ISSFFARM and IZOOP are written onto the
                // model itself rather than onto the water quality module.
                EVRALIX.JSON.ToInt(wqminp, "IWQSI", ref wqm.IWQSI);
                EVRALIX.JSON.ToInt(wqminp, "ISSFFARM", ref model.ISSFFARM);
                EVRALIX.JSON.ToInt(wqminp, "IZOOP", ref model.IZOOP);
                EVRALIX.JSON.ToInt(wqminp, "IDNOTRVA", ref wqm.IDNOTRVA);
                EVRALIX.JSON.ToInt(wqminp, "IWQSRP", ref wqm.IWQSRP);
                EVRALIX.JSON.ToInt(wqminp, "IWQSTOX", ref wqm.IWQSTOX);
                EVRALIX.JSON.ToInt(wqminp, "IWQVLIM", ref wqm.IWQVLIM);
                EVRALIX.JSON.ToFlt(wqminp, "WQHRAVG", ref wqm.WQHRAVG);
                EVRALIX.JSON.ToInt(wqminp, "IWQNC", ref wqm.IWQNC);
                EVRALIX.JSON.ToInt(wqminp, "IWQRST", ref wqm.IWQRST);
                EVRALIX.JSON.ToInt(wqminp, "NDMWQ", ref wqm.NDMWQ);
                EVRALIX.JSON.ToInt(wqminp, "LDMWQ", ref wqm.LDMWQ);
                EVRALIX.JSON.ToInt(wqminp, "IWQICI", ref wqm.IWQICI);
                EVRALIX.JSON.ToInt(wqminp, "IWQPSL", ref wqm.IWQPSL);
                EVRALIX.JSON.ToInt(wqminp, "IWQNPL", ref wqm.IWQNPL);
                EVRALIX.JSON.ToInt(wqminp, "IWQZONES", ref wqm.IWQZONES);

                // Solar radiation settings. Chl is a positional array mapped in order to CIa, CIb,
                // CIc and CIm, so a two-element array sets only CIa and CIb.
                if (wqminp.ContainsKey("SOLRAD"))
                {
                    var _jobject = JObject.Parse(wqminp["SOLRAD"].ToString());
                    EVRALIX.JSON.ToInt(_jobject, "IWQSUN", ref wqm.IWQSUN);
                    EVRALIX.JSON.ToFlt(_jobject, "I0", ref wqm.I0);
                    EVRALIX.JSON.ToFlt(_jobject, "IsMIN", ref wqm.IsMIN);
                    EVRALIX.JSON.ToFlt(_jobject, "FD", ref wqm.FD);
                    if(_jobject.ContainsKey("Chl"))
                    {
                        var _aobject0 = JArray.Parse(_jobject["Chl"].ToString());
                        if (_aobject0.Count > 0)
                            wqm.CIa = Utilities.ParseFlt(_aobject0[0].ToString(), wqm.CIa);
                        if (_aobject0.Count > 1)
                            wqm.CIb = Utilities.ParseFlt(_aobject0[1].ToString(), wqm.CIb);
                        if (_aobject0.Count > 2)
                            wqm.CIc = Utilities.ParseFlt(_aobject0[2].ToString(), wqm.CIc);
                        if (_aobject0.Count > 3)
                            wqm.CIm = Utilities.ParseFlt(_aobject0[3].ToString(), wqm.CIm);
                    }

                    // SIceAdj read here is range-checked after parsing; a value outside 0 to 2 is
                    // replaced.
                    EVRALIX.JSON.ToFlt(_jobject, "PARadj", ref wqm.PARadj);
                    EVRALIX.JSON.ToFlt(_jobject, "SIceAdj", ref wqm.SIceAdj);
                }

                #region Light atteunuation
                if (wqminp.ContainsKey("LightExt"))
                {
                    // Whenever this section exists, KeChle and KeDOC are preset to 1 and 0 before
                    // the section's own keys are read. After parsing, a KeChle of zero or less is
                    // reset to 1 in any case.
                    wqm.KeChle = 1;
                    wqm.KeDOC = 0;
                    var _jobject = JObject.Parse(wqminp["LightExt"].ToString());

                    EVRALIX.JSON.ToInt(_jobject, "NDLTAVG", ref wqm.NDLTAVG);
                    // KeTSS lives on the parent model and is stored as a double. Its value comes
                    // back from the helper's return value instead of through a ref argument.
                    wqm.Model.KeTSS = EVRALIX.JSON.ToDbl(_jobject, "KeTSS", wqm.Model.KeTSS);
                    EVRALIX.JSON.ToFlt(_jobject, "KeChl", ref wqm.KeChl);
                    EVRALIX.JSON.ToFlt(_jobject, "KeChle", ref wqm.KeChle);
                    EVRALIX.JSON.ToFlt(_jobject, "KePOC", ref wqm.KePOC);
                    EVRALIX.JSON.ToFlt(_jobject, "KeDOC", ref wqm.KeDOC);
                    EVRALIX.JSON.ToFlt(_jobject, "Keb", ref wqm.Keb);
                }
                #endregion
                #region Kinetics
                if (wqminp.ContainsKey("Kinetics"))
                {
                    var _jobject = JObject.Parse(wqminp["Kinetics"].ToString());

                    EVRALIX.JSON.ToInt(_jobject, "IWQKA", ref wqm.IWQKA);
                    // Row 0, column 0 of KineticZones receives IWQKA here and again after parsing.
                    // Both writes need the array to have at least one zone column.
                    wqm.KineticZones[0, 0] = wqm.IWQKA;

                    EVRALIX.JSON.ToFlt(_jobject, "KRO", ref wqm.KRO);
                    EVRALIX.JSON.ToFlt(_jobject, "KTR", ref wqm.KTR);
                    EVRALIX.JSON.ToFlt(_jobject, "ReaAdj", ref wqm.ReaAdj);
                }
                #endregion
                #region Kinetic_Nutrients
                if (wqminp.ContainsKey("Kinetic_Nutrients"))
                {

                    var _jobject = JObject.Parse(wqminp["Kinetic_Nutrients"].ToString());

                    EVRALIX.JSON.ToFlt(_jobject, "KPO4p", ref wqm.KPO4p);
                    EVRALIX.JSON.ToFlt(_jobject, "KSAp", ref wqm.KSAp);
                }
                #endregion
                #region Kinetic Rates
                // Kinetic rates are grouped under C_DO, P and N. Inside each group, Coeff_Arr
                // fills the base coefficients and Coeff_Arr_algae fills the fields with the alg
                // suffix, using the same key names.
                if (wqminp.ContainsKey("Kinetic_Rates"))
                {
                    var _jobject = JObject.Parse(wqminp["Kinetic_Rates"].ToString());

                    EVRALIX.JSON.ToFlt(_jobject, "TRHDR", ref wqm.TRHDR);
                    EVRALIX.JSON.ToFlt(_jobject, "KTHDR", ref wqm.KTHDR);

                    if (_jobject.ContainsKey("C_DO"))
                    {
                        var _bobject = JObject.Parse(_jobject["C_DO"].ToString());
                        if (_bobject.ContainsKey("Coeff_Arr"))
                        {
                            var _cobject = JObject.Parse(_bobject["Coeff_Arr"].ToString());
                            EVRALIX.JSON.ToFlt(_cobject, "KRC", ref wqm.KRC);
                            EVRALIX.JSON.ToFlt(_cobject, "KLC", ref wqm.KLC);
                            EVRALIX.JSON.ToFlt(_cobject, "KDC", ref wqm.KDC);

                        }
                        // The algae set uses the same KRC, KLC and KDC keys, so the enclosing
                        // object decides which fields receive them.
                        if (_bobject.ContainsKey("Coeff_Arr_algae"))
                        {
                            var _cobject = JObject.Parse(_bobject["Coeff_Arr_algae"].ToString());
                            EVRALIX.JSON.ToFlt(_cobject, "KRC", ref wqm.KRCalg);
                            EVRALIX.JSON.ToFlt(_cobject, "KLC", ref wqm.KLCalg);
                            EVRALIX.JSON.ToFlt(_cobject, "KDC", ref wqm.KDCalg);
                        }
                        // C_DOm_algae carries only KDC, which is stored in KDCalgm.
                        if (_bobject.ContainsKey("C_DOm_algae"))
                        {
                            var _cobject = JObject.Parse(_bobject["C_DOm_algae"].ToString());
                            EVRALIX.JSON.ToFlt(_cobject, "KDC", ref wqm.KDCalgm);
                        }
                    }

                    // The phosphorus group follows the same two-object layout as C_DO and adds a
                    // positional CParams array.
                    if (_jobject.ContainsKey("P"))
                    {
                        var _bobject = JObject.Parse(_jobject["P"].ToString());

                        if (_bobject.ContainsKey("Coeff_Arr"))
                        {
                            var _cobject = JObject.Parse(_bobject["Coeff_Arr"].ToString());

                            EVRALIX.JSON.ToFlt(_cobject, "KRP", ref wqm.KRP);
                            EVRALIX.JSON.ToFlt(_cobject, "KLP", ref wqm.KLP);
                            EVRALIX.JSON.ToFlt(_cobject, "KDP", ref wqm.KDP);
                        }
                        if (_bobject.ContainsKey("Coeff_Arr_algae"))
                        {
                            var _cobject = JObject.Parse(_bobject["Coeff_Arr_algae"].ToString());

                            EVRALIX.JSON.ToFlt(_cobject, "KRP", ref wqm.KRPalg);
                            EVRALIX.JSON.ToFlt(_cobject, "KLP", ref wqm.KLPalg);
                            EVRALIX.JSON.ToFlt(_cobject, "KDP", ref wqm.KDPalg);
                        }

                        if (_bobject.ContainsKey("CParams"))
                        {
                            // CParams is positional: elements 0, 1 and 2 go to CPprm1, CPprm2 and
                            // CPprm3, and elements past the third are ignored.
                            var _cobject = JArray.Parse(_bobject["CParams"].ToString());
                            if (_cobject.Count > 0)
                                wqm.CPprm1 = Utilities.ParseFlt(_cobject[0].ToString(), wqm.CPprm1);
                            if (_cobject.Count > 1)
                                wqm.CPprm2 = Utilities.ParseFlt(_cobject[1].ToString(), wqm.CPprm2);
                            if (_cobject.Count > 2)
                                wqm.CPprm3 = Utilities.ParseFlt(_cobject[2].ToString(), wqm.CPprm3);
                        }

                    }

                    // The N group has only the base and algae coefficient objects, with no extra
                    // array.
                    if (_jobject.ContainsKey("N"))
                    {
                        var _bobject = JObject.Parse(_jobject["N"].ToString());

                        if (_bobject.ContainsKey("Coeff_Arr"))
                        {
                            var _cobject = JObject.Parse(_bobject["Coeff_Arr"].ToString());

                            EVRALIX.JSON.ToFlt(_cobject, "KRN", ref wqm.KRN);
                            EVRALIX.JSON.ToFlt(_cobject, "KLN", ref wqm.KLN);
                            EVRALIX.JSON.ToFlt(_cobject, "KDN", ref wqm.KDN);
                        }
                        if (_bobject.ContainsKey("Coeff_Arr_algae"))
                        {
                            var _cobject = JObject.Parse(_bobject["Coeff_Arr_algae"].ToString());

                            EVRALIX.JSON.ToFlt(_cobject, "KRN", ref wqm.KRNalg);
                            EVRALIX.JSON.ToFlt(_cobject, "KLN", ref wqm.KLNalg);
                            EVRALIX.JSON.ToFlt(_cobject, "KDN", ref wqm.KDNalg);
                        }
                    }
                }
                #endregion

                #region Constituents
                // Constituents is read after Kinetic_Rates and can carry KDC, KDP and KDN under
                // the same nested keys. Because it runs later, its values are the last ones
                // written to those fields when both sections supply them.
                if (wqminp.ContainsKey("Constituents"))
                {
                    var _jobject = JObject.Parse(wqminp["Constituents"].ToString());
                    EVRALIX.JSON.ToFlt(_jobject, "TRMNL", ref wqm.TRMNL);
                    EVRALIX.JSON.ToFlt(_jobject, "KTMNL", ref wqm.KTMNL);


                    // Each nested object is parsed inline and only its single K-coefficient is
                    // read; the other keys in it are left alone.
                    if (_jobject.ContainsKey("C_DO"))
                    {
                        var _cobject = JObject.Parse(_jobject["C_DO"].ToString());
                        if (_cobject.ContainsKey("Coeff_Arr"))
                            EVRALIX.JSON.ToFlt(JObject.Parse(_cobject["Coeff_Arr"].ToString()), "KDC", ref wqm.KDC);
                        if (_cobject.ContainsKey("Coeff_Arr_algae"))
                            EVRALIX.JSON.ToFlt(JObject.Parse(_cobject["Coeff_Arr_algae"].ToString()), "KDC", ref wqm.KDCalg);
                        if (_cobject.ContainsKey("C_DOm_algae"))
                            EVRALIX.JSON.ToFlt(JObject.Parse(_cobject["C_DOm_algae"].ToString()), "KDC", ref wqm.KDCalgm);
                    }
                    if (_jobject.ContainsKey("P"))
                    {
                        var _cobject = JObject.Parse(_jobject["P"].ToString());
                        if (_cobject.ContainsKey("Coeff_Arr"))
                            EVRALIX.JSON.ToFlt(JObject.Parse(_cobject["Coeff_Arr"].ToString()), "KDP", ref wqm.KDP);
                        if (_cobject.ContainsKey("Coeff_Arr_algae"))
                            EVRALIX.JSON.ToFlt(JObject.Parse(_cobject["Coeff_Arr_algae"].ToString()), "KDP", ref wqm.KDPalg);
                    }
                    if (_jobject.ContainsKey("N"))
                    {
                        var _cobject = JObject.Parse(_jobject["N"].ToString());
                        if (_cobject.ContainsKey("Coeff_Arr"))
                            EVRALIX.JSON.ToFlt(JObject.Parse(_cobject["Coeff_Arr"].ToString()), "KDN", ref wqm.KDN);
                        if (_cobject.ContainsKey("Coeff_Arr_algae"))
                            EVRALIX.JSON.ToFlt(JObject.Parse(_cobject["Coeff_Arr_algae"].ToString()), "KDN", ref wqm.KDNalg);
                    }
                }
                #endregion
                #region Non_diagenesis
                if (wqminp.ContainsKey("Non_diagenesis"))
                {
                    var _jobject = JObject.Parse(wqminp["Non_diagenesis"].ToString());
                    // Each key is copied straight to the field of the same name. KNit1 and Knit2
                    // differ in casing, and the file must use those exact spellings.
                    EVRALIX.JSON.ToFlt(_jobject, "ANDC", ref wqm.ANDC);
                    EVRALIX.JSON.ToFlt(_jobject, "rNitM", ref wqm.rNitM);
                    EVRALIX.JSON.ToFlt(_jobject, "KHNitDO", ref wqm.KHNitDO);
                    EVRALIX.JSON.ToFlt(_jobject, "KHNitN", ref wqm.KHNitN);
                    EVRALIX.JSON.ToFlt(_jobject, "TNit", ref wqm.TNit);
                    EVRALIX.JSON.ToFlt(_jobject, "KNit1", ref wqm.KNit1);
                    EVRALIX.JSON.ToFlt(_jobject, "Knit2", ref wqm.Knit2);
                }
                #endregion
                #region Sod
                // The Sod, Sediment_reaeration, TAM, Set_FCB and solid_or_dis sections that follow
                // are flat objects. Their keys map one to one onto module fields, with no derived
                // values.
                if (wqminp.ContainsKey("Sod"))
                {
                    var _jobject = JObject.Parse(wqminp["Sod"].ToString());
                    EVRALIX.JSON.ToFlt(_jobject, "KHORDO", ref wqm.KHORDO);
                    EVRALIX.JSON.ToFlt(_jobject, "KHDNN", ref wqm.KHDNN);
                    EVRALIX.JSON.ToFlt(_jobject, "AANOX", ref wqm.AANOX);
                }
                #endregion
                #region Sediment_reaeration
                if (wqminp.ContainsKey("Sediment_reaeration"))
                {
                    var _jobject = JObject.Parse(wqminp["Sediment_reaeration"].ToString());
                    EVRALIX.JSON.ToFlt(_jobject, "KSU", ref wqm.KSU);
                    EVRALIX.JSON.ToFlt(_jobject, "TRSUA", ref wqm.TRSUA);
                    EVRALIX.JSON.ToFlt(_jobject, "KTSUA", ref wqm.KTSUA);
                }
                #endregion
                #region TAM
                if (wqminp.ContainsKey("TAM"))
                {
                    var _jobject = JObject.Parse(wqminp["TAM"].ToString());
                    EVRALIX.JSON.ToFlt(_jobject, "KHbmf", ref wqm.KHbmf);
                    EVRALIX.JSON.ToFlt(_jobject, "BFTAM", ref wqm.BFTAM);
                    EVRALIX.JSON.ToFlt(_jobject, "Ttam", ref wqm.Ttam);
                    EVRALIX.JSON.ToFlt(_jobject, "Ktam", ref wqm.Ktam);
                    EVRALIX.JSON.ToFlt(_jobject, "TAMdmx", ref wqm.TAMdmx);
                    EVRALIX.JSON.ToFlt(_jobject, "Kdotam", ref wqm.Kdotam);
                }
                #endregion
                #region Set_FCB
                if (wqminp.ContainsKey("Set_FCB"))
                {
                    var _jobject = JObject.Parse(wqminp["Set_FCB"].ToString());
                    EVRALIX.JSON.ToFlt(_jobject, "KFCB", ref wqm.KFCB);
                    EVRALIX.JSON.ToFlt(_jobject, "TFCB", ref wqm.TFCB);
                }
                #endregion
                #region solid_or_dis
                // KHCOD and KCD from this section also feed KineticZones rows 6 and 5 after
                // parsing.
                if (wqminp.ContainsKey("solid_or_dis"))
                {
                    var _jobject = JObject.Parse(wqminp["solid_or_dis"].ToString());
                    EVRALIX.JSON.ToFlt(_jobject, "KHCOD", ref wqm.KHCOD);
                    EVRALIX.JSON.ToFlt(_jobject, "KCD", ref wqm.KCD);
                    EVRALIX.JSON.ToFlt(_jobject, "TRCOD", ref wqm.TRCOD);
                    EVRALIX.JSON.ToFlt(_jobject, "KTCOD", ref wqm.KTCOD);
                }
                #endregion
                #region Light_Ingress
                if (wqminp.ContainsKey("Light_Ingress"))
                {
                    var _jobject = JObject.Parse(wqminp["Light_Ingress"].ToString());
                    EVRALIX.JSON.ToInt(_jobject, "IWQSTL", ref wqm.IWQSTL);
                    EVRALIX.JSON.ToFlt(_jobject, "WSrp", ref wqm.WSrp);
                    EVRALIX.JSON.ToFlt(_jobject, "WSlp", ref wqm.WSlp);
                    EVRALIX.JSON.ToFlt(_jobject, "WSs", ref wqm.WSs);
                    // WSrp, WSlp and WSs are written into KineticZones rows 8 to 10 here. The same
                    // rows are rewritten from these fields after parsing, so the fields are the
                    // values that last.
                    wqm.KineticZones[8, 0] = wqm.WSrp;
                    wqm.KineticZones[9, 0] = wqm.WSlp;
                    wqm.KineticZones[10, 0] = wqm.WSs;
                }
                #endregion
                #region Diagenesis
                // IWQBEN and NSMG are read here. The Flx_Fcts values are held on the module until
                // after parsing, when they are copied into the sediment table WQC47 and IWQBEN can
                // override STEMFAC.
                if (wqminp.ContainsKey("Diagenesis"))
                {
                    var _jobject = JObject.Parse(wqminp["Diagenesis"].ToString());
                    EVRALIX.JSON.ToInt(_jobject, "IWQBEN", ref wqm.IWQBEN);
                    EVRALIX.JSON.ToInt(_jobject, "NSMG", ref wqm.NSMG);
                    if (_jobject.ContainsKey("Flx_Fcts"))
                    {
                        var _bobject = JObject.Parse(_jobject["Flx_Fcts"].ToString());
                        EVRALIX.JSON.ToFlt(_bobject, "FPO4", ref wqm.FPO4);
                        EVRALIX.JSON.ToFlt(_bobject, "FNH4", ref wqm.FNH4);
                        EVRALIX.JSON.ToFlt(_bobject, "FNO3", ref wqm.FNO3);
                        EVRALIX.JSON.ToFlt(_bobject, "FSAD", ref wqm.FSAD);
                        EVRALIX.JSON.ToFlt(_bobject, "FCOD", ref wqm.FCOD);
                        EVRALIX.JSON.ToFlt(_bobject, "SOD", ref wqm.SOD);
                        EVRALIX.JSON.ToFlt(_bobject, "STEMFAC", ref wqm.STEMFAC);
                    }
                }
                #endregion

                //Read ICI, Initial Conditions
                if (wqminp.ContainsKey("InitCond"))
                {
                    var _jobject = JObject.Parse(wqminp["InitCond"].ToString());
                    // ReadICI processes the initial condition object, and its return value
                    // replaces the NWQCSR array. That array may later be zeroed when no open
                    // boundary cells exist.
                    wqm.NWQCSR = ReadICI(model, _jobject);
                }

                #region Boundary concentrations
                // Each of the four sides follows the same steps. First the cell count is settled,
                // then up to that many Array entries are converted with JsonToWQ_Boundary and
                // appended to bcCells, which is not cleared here.
                if (wqminp.ContainsKey("Boundary_cnditns"))
                {
                    var _jobject = JObject.Parse(wqminp["Boundary_cnditns"].ToString());

                    if (_jobject.ContainsKey("South"))
                    {
                        var _bobject = JObject.Parse(_jobject["South"].ToString());

                        if (ParamsOnly)
                        {
                            // With ParamsOnly, the count in the file is not read, and the
                            // hydrodynamic south count NCBS is used directly.
                            wqm.NWQOBS = wqm.Model.NCBS;
                        }
                        else
                        {
                            if (_bobject.ContainsKey("NWQOBS"))
                            {
                                // Otherwise the file count is read. Any mismatch with model.NCBS,
                                // larger or smaller, prints two console lines and reverts to NCBS.
                                // If the key is absent, the count keeps its prior value.
                                wqm.NWQOBS = Utilities.ParseInt(_bobject["NWQOBS"].ToString(), wqm.NWQOBS);
                                if (wqm.NWQOBS != model.NCBS)
                                {
                                    Console.WriteLine("More Open Boundary cells (JCTYP = 4 or 5) specified for WQ than for hydrodynamics.");
                                    Console.WriteLine("Extra WQ OBC cells ignored");
                                    wqm.NWQOBS = wqm.Model.NCBS;
                                }
                            }
                        }

                        if (_bobject.ContainsKey("Array"))
                        {
                            var jarry = JArray.Parse(_bobject["Array"].ToString());
                            // The loop stops at whichever is smaller. For example, 5 array entries
                            // with NWQOBS of 3 yields 3 cells, while 2 entries with NWQOBS of 3
                            // yields 2.
                            for (int i = 0; i < jarry.Count && i < wqm.NWQOBS; i++)
                            {
                                WQ_Boundary cell = JsonToWQ_Boundary(jarry[i].ToString(), model, BoundaryType.South);
                                wqm.bcCells.Add(cell);
                            }
                        }
                    }

                    // The west side repeats the south logic, checked against NCBW and tagged
                    // BoundaryType.West.
                    if (_jobject.ContainsKey("West"))
                    {
                        var _bobject = JObject.Parse(_jobject["West"].ToString());
                        if (ParamsOnly)
                        {
                            wqm.NWQOBW = wqm.Model.NCBW;
                        }
                        else
                        {
                            if (_bobject.ContainsKey("NWQOBW"))
                            {
                                wqm.NWQOBW = Utilities.ParseInt(_bobject["NWQOBW"].ToString(), wqm.NWQOBW);
                                if (wqm.NWQOBW != model.NCBW)
                                {
                                    Console.WriteLine("More Open Boundary cells (JCTYP = 4 or 5) specified for WQ than for hydrodynamics.");
                                    Console.WriteLine("Extra WQ OBC cells ignored");
                                    wqm.NWQOBW = wqm.Model.NCBW;
                                }
                            }
                        }

                        if (_bobject.ContainsKey("Array"))
                        {
                            var jarry = JArray.Parse(_bobject["Array"].ToString());
                            for (int i = 0; i < jarry.Count && i < wqm.NWQOBW; i++)
                            {
                                WQ_Boundary cell = JsonToWQ_Boundary(jarry[i].ToString(), model, BoundaryType.West);
                                wqm.bcCells.Add(cell);
                            }
                        }

                    }
                    // The east side repeats the same logic against NCBE.
                    if (_jobject.ContainsKey("East"))
                    {
                        var _bobject = JObject.Parse(_jobject["East"].ToString());
                        if (ParamsOnly)
                        {
                            wqm.NWQOBE = wqm.Model.NCBE;
                        }
                        else
                        {
                            if (_bobject.ContainsKey("NWQOBE"))
                            {
                                wqm.NWQOBE = Utilities.ParseInt(_bobject["NWQOBE"].ToString(), wqm.NWQOBE);
                                if (wqm.NWQOBE != model.NCBE)
                                {
                                    Console.WriteLine("More Open Boundary cells (JCTYP = 4 or 5) specified for WQ than for hydrodynamics.");
                                    Console.WriteLine("Extra WQ OBC cells ignored");
                                    wqm.NWQOBE = wqm.Model.NCBE;
                                }
                            }
                        }


                        if (_bobject.ContainsKey("Array"))
                        {
                            var jarry = JArray.Parse(_bobject["Array"].ToString());
                            for (int i = 0; i < jarry.Count && i < wqm.NWQOBE; i++)
                            {
                                WQ_Boundary cell = JsonToWQ_Boundary(jarry[i].ToString(), model, BoundaryType.East);
                                wqm.bcCells.Add(cell);
                            }
                        }
                    }
                    // The north side repeats the same logic against NCBN.
                    if (_jobject.ContainsKey("North"))
                    {
                        var _bobject = JObject.Parse(_jobject["North"].ToString());
                        if (ParamsOnly)
                        {
                            wqm.NWQOBN = wqm.Model.NCBN;
                        }
                        else
                        {
                            if (_bobject.ContainsKey("NWQOBN"))
                            {
                                wqm.NWQOBN = Utilities.ParseInt(_bobject["NWQOBN"].ToString(), wqm.NWQOBN);
                                if (wqm.NWQOBN != model.NCBN)
                                {
                                    Console.WriteLine("More Open Boundary cells (JCTYP = 4 or 5) specified for WQ than for hydrodynamics.");
                                    Console.WriteLine("Extra WQ OBC cells ignored");
                                    wqm.NWQOBN = wqm.Model.NCBN;
                                }
                            }
                        }


                        if (_bobject.ContainsKey("Array"))
                        {
                            var jarry = JArray.Parse(_bobject["Array"].ToString());
                            for (int i = 0; i < jarry.Count && i < wqm.NWQOBN; i++)
                            {
                                WQ_Boundary cell = JsonToWQ_Boundary(jarry[i].ToString(), model, BoundaryType.North);
                                wqm.bcCells.Add(cell);
                            }
                        }
                    }
                }
                #endregion
                #region Point Sources
                if (wqminp.ContainsKey("Point_Source"))
                {
                    // A Point_Source section replaces psCells with a new list, so earlier point
                    // sources are dropped even if the array here turns out empty.
                    wqm.psCells = new List<WQ_PointSource>();
                    var _jobject = JObject.Parse(wqminp["Point_Source"].ToString());
                    // NWQPS is read again inside this section, so a value here takes the place of
                    // the top-level NWQPSMX value.
                    EVRALIX.JSON.ToInt(_jobject, "NWQPS", ref wqm.NWQPS);
                    EVRALIX.JSON.ToInt(_jobject, "NPSTMSR", ref wqm.NPSTMSR);

                    if (_jobject.ContainsKey("Array"))
                    {
                        var jarry = JArray.Parse(_jobject["Array"].ToString());
                        for (int i = 0; i < jarry.Count; i++)
                        {
                            var pntsource = new WQ_PointSource();
                            // XPSL gets one slot per constituent, sized from NWQV read earlier at
                            // top level. The fixed constituent names then fill slots by their
                            // FixedParams index.
                            ArrayResize.Resize1D<float>(ref pntsource.XPSL, wqm.NWQV);
                            var jjobject = JObject.Parse(jarry[i].ToString());
                            if (jjobject.ContainsKey("Name"))
                            {
                                pntsource.Name = jjobject["Name"].ToString();
                            }
                            EVRALIX.JSON.ToInt(jjobject, "I", ref pntsource.I);
                            EVRALIX.JSON.ToInt(jjobject, "J", ref pntsource.J);
                            EVRALIX.JSON.ToInt(jjobject, "K", ref pntsource.K);
                            EVRALIX.JSON.ToInt(jjobject, "N", ref pntsource.N);
                            EVRALIX.JSON.ToFlt(jjobject, "XPSQ", ref pntsource.XPSQ);
                            // The flow read from XPSQ is also kept as QConst.
                            pntsource.QConst = pntsource.XPSQ;

                            if (jjobject.ContainsKey("Constituents"))
                            {
                                var _bobject = JObject.Parse(jjobject["Constituents"].ToString());
                                for (int j = 0; j < wqm.FixedParams.Length; j++)
                                {
                                    if (_bobject.ContainsKey(wqm.FixedParams[j]))
                                    {
                                        pntsource.XPSL[j] = Utilities.ParseFlt(_bobject[wqm.FixedParams[j]].ToString(), pntsource.XPSL[j]);
                                    }
                                }
                                //Handle Variable algae
                                if (pntsource.XPSL.Length > wqm.FixedParams.Length)
                                {
                                    // Algae loads follow the fixed constituents, and only when
                                    // XPSL is longer than the fixed set. Ap1 goes to slot
                                    // FixedParams.Length, Ap2 to the next, and so on for
                                    // model.NALGAE entries.
                                    var col = wqm.FixedParams.Length;
                                    for (int j = 0; j < model.NALGAE; j++)
                                    {
                                        var key = $"Ap{(j + 1)}";
                                        if (_bobject.ContainsKey(key))
                                        {
                                            pntsource.XPSL[j + col] = Utilities.ParseFlt(_bobject[key].ToString(), pntsource.XPSL[j + col]);
                                        }

                                    }
                                }


                                //Handle zoop
                                for (int i1 = 0; i1 < model.NZOOP; i1++)
                                {
                                    var key = $"Zp{(i1 + 1)}";
                                    if (_bobject.ContainsKey(key))
                                    {
                                        // Zooplankton loads use a base of 19 plus model.NALGAE;
                                        // with 2 algae, Zp1 lands in slot 21. XPSL must be long
                                        // enough for these slots, because an index past its end
                                        // throws into the catch below and stops all later parsing.
                                        var col = 19 + model.NALGAE;
                                        pntsource.XPSL[i1 + col] = Utilities.ParseFlt(_bobject[key].ToString(), pntsource.XPSL[i1 + col]);
                                    }
                                }
                            }
                            // The source is added even when it has no Constituents object; its
                            // XPSL then keeps the contents set by the resize.
                            wqm.psCells.Add(pntsource);
                        }
                    }
                }
                #endregion

                #region WQV
                if (wqminp.ContainsKey("WQVDS"))
                {
                    var _jobject = JObject.Parse(wqminp["WQVDS"].ToString());
                    // ReadConstituentArray returns the per-constituent values, which are then
                    // spread out as initial concentrations. The first Classes.Count entries go to
                    // the fixed classes, entries from index 19 on go to algae classes, and the
                    // rest go to zooplankton.
                    wqm.WQV = ReadConstituentArray(model, _jobject);

                    for (int i = 0; i < wqm.Classes.Count && i < wqm.WQV.Length; i++)
                    {
                        wqm.Classes[i].IC = wqm.WQV[i];
                    }
                    // Algae values start at the fixed index 19. With 3 algae they are WQV[19],
                    // WQV[20] and WQV[21]. Each loop stops early when WQV is shorter.
                    for (int i = 0; i < phyto.Classes.Count && i + 19 < wqm.WQV.Length; i++)
                    {
                        phyto.Classes[i].IC = wqm.WQV[i + 19];
                    }
                    for (int i = 0; i < zoop.Classes.Count && i + 19 + phyto.Classes.Count < wqm.WQV.Length; i++)
                    {
                        // Zooplankton initial values start after the algae. The offset uses the
                        // algae count read from this file.
                        zoop.Classes[i].IC = wqm.WQV[i + 19 + phyto.Classes.Count];
                    }
                }
                #endregion
                #region XDS
                if (wqminp.ContainsKey("XDS"))
                {
                    var _jobject = JObject.Parse(wqminp["XDS"].ToString());
                    // XDSQ is a scalar on the same object that also holds the constituent array
                    // loaded into XDSL.
                    EVRALIX.JSON.ToFlt(_jobject, "XDSQ", ref wqm.XDSQ);
                    wqm.XDSL = ReadConstituentArray(model, _jobject);
                }
                #endregion
                #region WQATM
                if (wqminp.ContainsKey("WQATM"))
                {
                    var _jobject = JObject.Parse(wqminp["WQATM"].ToString());
                    // WQATM is filled by the same constituent array reader as WQV and XDSL.
                    wqm.WQATM = ReadConstituentArray(model, _jobject);
                }
                #endregion

            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                // Any failure is logged once through AddToErrorLog with the diagnostic object.
                // Fields set before the failure keep their new values, and execution continues
                // with the clamping below.
                InputMaster.AddToErrorLog($"{wqFileOnlySubject} could not be read, not a valid solids output file", 1, 9, diag);
            }
            #region mins and maxes
            // These lower bounds apply whether or not parsing succeeded. A nonpositive KeChle
            // becomes 1, and each nonpositive CChl value becomes 0.067, even though this method
            // never reads the CChl fields.
            if (wqm.KeChle <= 0)
            {
                wqm.KeChle = 1;
            }

            if (wqm.CChlc <= 0)
            {
                wqm.CChlc = .067f;
            }
            if (wqm.CChld <= 0)
            {
                wqm.CChld = .067f;
            }
            if (wqm.CChlg <= 0)
            {
                wqm.CChlg = .067f;
            }
            if (wqm.CChlm <= 0)
            {
                wqm.CChlm = .067f;
            }
            // An SIceAdj outside 0 to 2 inclusive is reset to 0.1. For example, 2.5 becomes 0.1
            // while 2.0 is kept.
            if (wqm.SIceAdj < 0 || wqm.SIceAdj > 2)
            {
                wqm.SIceAdj = 0.1f;
            }

            #endregion
            // KineticZones is resized again to 11 by NWQZ after all sections. Column 0 of each row
            // is then refilled from the scalar fields in a fixed row order, so zone 1 matches the
            // values just read. The row guards skip any row index the array lacks.
            ArrayResize.Resize2D<float>(ref wqm.KineticZones, 11, wqm.NWQZ);
            if (wqm.KineticZones.GetLength(0) > 0)
                wqm.KineticZones[0, 0] = wqm.IWQKA;
            if (wqm.KineticZones.GetLength(0) > 1)
                wqm.KineticZones[1, 0] = wqm.KRO;
            if (wqm.KineticZones.GetLength(0) > 2)
                wqm.KineticZones[2, 0] = wqm.KTR;
            if (wqm.KineticZones.GetLength(0) > 3)
                wqm.KineticZones[3, 0] = wqm.ReaAdj;
            if (wqm.KineticZones.GetLength(0) > 4)
                wqm.KineticZones[4, 0] = wqm.KDC;
            if (wqm.KineticZones.GetLength(0) > 5)
                wqm.KineticZones[5, 0] = wqm.KCD;
            if (wqm.KineticZones.GetLength(0) > 6)
                wqm.KineticZones[6, 0] = wqm.KHCOD;
            if (wqm.KineticZones.GetLength(0) > 7)
                wqm.KineticZones[7, 0] = wqm.Keb;
            if (wqm.KineticZones.GetLength(0) > 8)
                wqm.KineticZones[8, 0] = wqm.WSrp;
            if (wqm.KineticZones.GetLength(0) > 9)
                wqm.KineticZones[9, 0] = wqm.WSlp;
            if (wqm.KineticZones.GetLength(0) > 10)
                wqm.KineticZones[10, 0] = wqm.WSs;

            #region WaterQuality
            // When no side has water quality open boundary cells and IWQPSL is not 2, each NWQCSR
            // flag for the NWQV constituents is set to 0. For instance, counts of 0, 0, 0, 0 with
            // IWQPSL of 1 clear them all. NWQCSR must hold at least NWQV entries.
            if ((wqm.NWQOBS + wqm.NWQOBW + wqm.NWQOBE + wqm.NWQOBN) < 1 && wqm.IWQPSL != 2)
            {
                for (int i = 0; i < model.WQModule.NWQV; i++)
                {
                    model.WQModule.NWQCSR[i] = 0;
                }
            }
            #endregion
            #region Sediment
            SedimentDiagenesisModule sedc = wqm.SD;
            // The sediment table is written only when WQC47 is already allocated. Rows 0 to 6 of
            // its first cell take the seven Flx_Fcts values in order.
            if (sedc.WQC47 != null)
            {
                sedc.WQC47[0, 0, 0] = wqm.FPO4;
                sedc.WQC47[1, 0, 0] = wqm.FNH4;
                sedc.WQC47[2, 0, 0] = wqm.FNO3;
                sedc.WQC47[3, 0, 0] = wqm.FSAD;
                sedc.WQC47[4, 0, 0] = wqm.FCOD;
                sedc.WQC47[5, 0, 0] = wqm.SOD;
                sedc.WQC47[6, 0, 0] = wqm.STEMFAC;

                if (wqm.NSMZ > 0)
                {
                    // With sediment zones present, a row 6 (STEMFAC) value outside 1.0 to 2.0 is
                    // replaced by 1.065. For example, 0.9 becomes 1.065.
                    if (sedc.WQC47[6, 0, 0] < 1.0 || sedc.WQC47[6, 0, 0] > 2.0)
                    {
                        sedc.WQC47[6, 0, 0] = 1.065f;
                    }
                }
                // IWQBEN of 1 is checked last, so it forces row 6 to 1.0 even after the 1.065
                // replacement.
                if (wqm.IWQBEN == 1)
                {
                    sedc.WQC47[6, 0, 0] = 1.0f;
                }
            }
            #endregion
        }
    }
}
