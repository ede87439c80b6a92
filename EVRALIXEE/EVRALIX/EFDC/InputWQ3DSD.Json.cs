using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>The sediment diagenesis file the model is opened from (read by ReadFromFileJSON) and its writer.</summary>
    public partial class InputWQ3DSD
    {
        public const string TITLE_INFILE = "wq3dsd.json";

        /// <summary>The separator line each card header of the text file begins with (a comment line).</summary>
        internal static readonly string CardSeparator = Constants.STR_CARD_SEPARATOR;

        /// <summary>Writes the sediment diagenesis settings as ReadFromFileJSON reads them, key for key.</summary>
        public static void WriteToJSON(Model model, string fileName)
        {
            WaterQualityModule wqm = model.WQModule;
            PhytoplanktonModule phym = model.PhytoModule;
            SedimentDiagenesisModule sd = wqm.SD;
            JArray Three(float a, float b, float c) => new JArray(a, b, c);
            JArray Death(System.Func<PhytoplanktonSediment, float[]> part) =>
                new JArray(phym.Classes.Select(p => new JArray(part(p.death.fraction_to_sediment_diagenesis).Take(3))));

            var kinetics = new JArray();
            for (int i = 0; i < wqm.NSMZ; i++)
            {
                kinetics.Add(new JObject
                {
                    ["ZLJID"] = sd.IZ[i], ["Hsed"] = sd.Hsed[i], ["W2"] = sd.W2[i], ["Dd"] = sd.Dd[i], ["Dp"] = sd.Dp[i],
                    ["KNH4"] = sd.KNH4[i], ["SODmult"] = sd.SODmult[i],
                    ["C1_C2_C3"] = new JObject
                    {
                        ["FNRP(4)"] = Three(sd.FNRP1[i], sd.FNRP2[i], sd.FNRP3[i]),
                        ["FPRP(4)"] = Three(sd.FPRP1[i], sd.FPRP2[i], sd.FPRP3[i]),
                        ["FCRP(4)"] = Three(sd.FCRP1[i], sd.FCRP2[i], sd.FCRP3[i]),
                    },
                    ["P4"] = new JObject { ["KNO31"] = sd.KNO31[i], ["DP1PO4"] = sd.DP1PO4[i] },
                    ["DET_CLASSES"] = new JObject { ["KNO32"] = sd.KNO32[i] },
                });
            }

            var stations = new JArray();
            for (int i = 0; i < sd.ISMTS && sd.ISMTSI != null && i < sd.ISMTSI.Length; i++)
            {
                var row = new JArray(sd.ISMTSI[i], sd.ISMTSJ[i]);
                for (int n = 0; n < wqm.NTSSMV && sd.ICSMTS != null && n < sd.ICSMTS.GetLength(1); n++) row.Add(sd.ICSMTS[i, n]);
                stations.Add(row);
            }

            var root = new JObject
            {
                ["iSEDZLJ"] = sd.iICI, ["iSMZU"] = sd.iSMZ, ["iRST"] = sd.iRST, ["DIFT"] = sd.DifT,
                ["SEDFLUX"] = new JObject { ["aO2NH4"] = sd.aO2NH4, ["aO2NO3"] = sd.aO2NO3, ["aO2C"] = sd.aO2C },
                ["PhytoClassDeathPartitionFraction"] = new JObject
                {
                    ["FracDeathToSedLPON"] = Death(f => f.PON),
                    ["FracDeathToSedLPOP"] = Death(f => f.POP),
                    ["FracDeathToSedLPOC"] = Death(f => f.POC),
                },
                ["ORGANIC_DIAGENESIS"] = new JObject { ["THDp"] = sd.ThDp, ["GPOCr"] = sd.GPOCr, ["KMDp"] = sd.KMDp, ["DpMIN"] = sd.DpMIN },
                ["SulphiteOxidationRate"] = new JObject { ["THDd"] = sd.ThDd, ["RBIBT"] = sd.RBIBT },
                ["SEDFLUXGEN"] = new JObject { ["iHyst"] = sd.iHyst, ["KST"] = sd.KST, ["O2BSc"] = sd.O2BSc, ["TDMBS"] = sd.TDMBS, ["TCMBS"] = sd.TCMBS },
                ["P4"] = new JObject
                {
                    ["rM1"] = sd.rM1, ["P1NH4"] = sd.P1NH4, ["P1H2S"] = sd.P1H2S,
                    ["SPB1"] = new JObject { ["KMNH4"] = sd.KMNH4, ["KMNH4O2"] = sd.KMNH4O2, ["ThNH4"] = sd.ThNH4, ["ThNO3"] = sd.ThNO3 },
                    ["SPB1_FIELDS"] = new JObject
                    {
                        ["KH2Sd1"] = sd.KH2Sd1, ["KH2Sp1"] = sd.KH2Sp1, ["ThH2S"] = sd.ThH2S, ["KMH2S"] = sd.KMH2S,
                        ["KCH4"] = sd.KCH4, ["ThCH4"] = sd.ThCH4, ["cSHSCH"] = sd.cSHSCH,
                    },
                    ["FRPO4P_FIELDS"] = new JObject { ["DOcPO4"] = sd.DOcPO4 },
                    ["FRSi"] = new JObject { ["DP1Si"] = sd.DP1Si, ["DOcSi"] = sd.DOcSi },
                },
                ["DET_CLASSES"] = new JObject
                {
                    ["rM2"] = sd.rM2, ["P2NH4"] = sd.P2NH4, ["P2PO4"] = sd.P2PO4, ["P2H2S"] = sd.P2H2S,
                    ["SPB2"] = new JObject
                    {
                        ["KPON"] = new JObject { ["AWSEDI(4,4)"] = Three(sd.KPON1, sd.KPON2, sd.KPON3), ["SEDTAU_STAR(6,4)"] = Three(sd.ThKN1, sd.ThKN2, sd.ThKN3) },
                        ["KPOP"] = new JObject { ["AWSEDI(4,5)"] = Three(sd.KPOP1, sd.KPOP2, sd.KPOP3), ["SEDTAU_STAR(6,5)"] = Three(sd.ThKP1, sd.ThKP2, sd.ThKP3) },
                        ["KPOC"] = new JObject { ["AWSEDI(4,3)"] = Three(sd.KPOC1, sd.KPOC2, sd.KPOC3), ["SEDTAU_STAR(6,3)"] = Three(sd.ThKC1, sd.ThKC2, sd.ThKC3) },
                    },
                    ["SPB3"] = new JObject
                    {
                        ["DetFPSi"] = sd.DetFPSi,
                        ["SPB4"] = new JObject { ["KSi"] = sd.KSi, ["ThSi"] = sd.ThSi, ["KMPSi"] = sd.KMPSi, ["SiSat"] = sd.SiSat, ["P2Si"] = sd.P2Si },
                    },
                },
                ["C1_C2_C3"] = new JObject
                {
                    ["CBSt"] = sd.CBSt, ["GT"] = sd.GT,
                    ["C1(4)"] = Three(sd.CPON1, sd.CPON2, sd.CPON3),
                    ["C1(5)"] = Three(sd.CPOP1, sd.CPOP2, sd.CPOP3),
                    ["C1(3)"] = Three(sd.CPOC1, sd.CPOC2, sd.CPOC3),
                    ["CYST_SED_FLUXES"] = new JObject { ["C1NH4"] = sd.C1NH4 },
                    ["TEMP_SED_FLUX_PARAMS"] = new JObject
                    {
                        ["C2NH4"] = sd.C2NH4, ["C2NO3"] = sd.C2NO3, ["C2PO4"] = sd.C2PO4, ["C2H2S"] = sd.C2H2S, ["CPSi"] = sd.CPSi, ["C2Si"] = sd.C2Si,
                    },
                },
                ["KINETICS"] = kinetics,
                ["ISSDBIN"] = sd.ISSDBIN,
                ["iZB"] = sd.iZB,
                ["TIMESERIES"] = new JObject
                {
                    ["ISMTS"] = sd.ISMTS, ["TSMTSB"] = sd.TSMTSB, ["TSMTSE"] = sd.TSMTSE, ["SMTSDT"] = sd.SMTSDT, ["ICSMTS"] = stations,
                },
            };
            File.WriteAllText(fileName, root.ToString(Formatting.Indented));
        }
    }
}
