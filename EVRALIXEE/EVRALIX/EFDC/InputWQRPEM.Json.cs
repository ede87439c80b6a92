using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// The rooted plant and epiphyte file the model is opened from (wq3dbs.json, the name
    /// ReadFromFileJSON is first given; JSON_INFILE is the file the save's RPEMIN writer writes)
    /// and its writer.
    /// </summary>
    public partial class InputWQRPEM
    {
        public const string JSON_INFILE = "wq_rpem.json", JSON_FILE = "wq3dbs.json";

        static JObject Carbon(float r, float l, float d) => new JObject { ["RPOC"] = r, ["LPOC"] = l, ["DOC"] = d };
        static JObject Phosphorus(float r, float l, float d, float i) => new JObject { ["RPOP"] = r, ["LPOP"] = l, ["DOP"] = d, ["PO4"] = i };
        static JObject Nitrogen(float r, float l, float d, float i) => new JObject { ["RPON"] = r, ["LPON"] = l, ["DON"] = d, ["NH4"] = i };
        static JObject Temperature(float t1, float t2, float k1, float k2) => new JObject { ["T1"] = t1, ["T2"] = t2, ["K1"] = k1, ["K2"] = k2 };

        /// <summary>Adds the carbon, phosphorus and nitrogen fractions of a group to a section, as the JSON fraction readers read them.</summary>
        static JObject WithFractions(JObject section, JObject carbon, JObject phosphorus, JObject nitrogen)
        {
            section["CarbonFractions"] = carbon;
            section["PhosphorusFractions"] = phosphorus;
            section["NitrogenFractions"] = nitrogen;
            return section;
        }

        /// <summary>Writes the rooted plant and epiphyte settings as ReadFromFileJSON reads them, key for key.</summary>
        public static void WriteToJSON(Model model, string fileName)
        {
            RPEMModule m = model.WQModule.RPEM;
            var locations = new JArray();
            for (int i = 0; i < m.ISRPEMTILC && m.IRPEMTS != null && i < m.IRPEMTS.Length; i++)
                locations.Add(new JArray(m.IRPEMTS[i], m.JRPEMTS[i]));

            var root = new JObject
            {
                ["INITRPEM"] = m.INITRPEM, ["IRPEMWC"] = m.IRPEMWC, ["IRPEMSD"] = m.IRPEMSD,
                ["RESUSPENDED PARTICULATE ORGANIC MATTER (RPOM)"] = new JObject { ["RPSO"] = m.RPSO, ["RPRO"] = m.RPRO, ["RPEO"] = m.RPEO, ["RPDO"] = m.RPDO },
                ["RESUSPENDED AMMONIA AND NITRATE AND ORTHOPHOSPHORUS"] = new JObject { ["SMNH4"] = m.SMNH4, ["SMNO3"] = m.SMNO3, ["SMPO4"] = m.SMPO4 },
                ["MODEL RATES"] = new JObject
                {
                    ["HRPS"] = m.HRPS,
                    ["POM"] = new JObject
                    {
                        ["POC"] = new JObject { ["RPRNC"] = m.RPRNC, ["RPRPC"] = m.RPRPC },
                        ["PON"] = new JObject { ["RPSOC"] = m.RPSOC, ["RPSNC"] = m.RPSNC, ["RPSPC"] = m.RPSPC },
                    },
                    ["DOM"] = new JObject
                    {
                        ["DOC"] = new JObject { ["RMRPR"] = m.RMRPR, ["TemporatureEffects"] = Temperature(m.TR1RPR, m.TR2RPR, m.rKTR1RPR, m.rKTR2RPR) },
                        ["DON"] = new JObject { ["RMRPS"] = m.RMRPS, ["TemporatureEffects"] = Temperature(m.TR1RPS, m.TR2RPS, m.rKTR1RPS, m.rKTR2RPS) },
                        ["NH4"] = WithFractions(new JObject(), Carbon(m.FCRrpr, m.FCLrpr, m.FCDrpr), Phosphorus(m.FPRrpr, m.FPLrpr, m.FPDrpr, m.FPIrpr), Nitrogen(m.FNRrpr, m.FNLrpr, m.FNDrpr, m.FNIrpr)),
                        ["PO4"] = WithFractions(new JObject(), Carbon(m.FCRrps, m.FCLrps, m.FCDrps), Phosphorus(m.FPRrps, m.FPLrps, m.FPDrps, m.FPIrps), Nitrogen(m.FNRrps, m.FNLrps, m.FNDrps, m.FNIrps)),
                    },
                    ["HYDROLYSIS"] = new JObject
                    {
                        ["HRPEMIC"] = m.HRPEMIC, ["HOPT"] = m.HOPT, ["rISSOM"] = m.rISSOM,
                        ["FAST"] = new JObject { ["iJRPRS"] = m.iJRPRS, ["rJRPRSC"] = m.rJRPRSC, ["rKRPORS"] = m.rKRPORS, ["ROSR"] = m.ROSR, ["rKRPRS"] = m.rKRPRS, ["rISSS"] = m.rISSS },
                        ["REFRACTORY"] = new JObject { ["NH4"] = new JObject { ["rKHNRPR"] = m.rKHNRPR, ["rKHPRPR"] = m.rKHPRPR } },
                        ["MIX"] = new JObject
                        {
                            ["PMRPS"] = m.PMRPS, ["FPRPR"] = m.FPRPR, ["rKHNPRPS"] = m.rKHNPRPS, ["rKSH"] = m.rKSH, ["rKHI"] = m.rKHI,
                            ["NH4"] = new JObject { ["rKHNRPS"] = m.rKHNRPS, ["rKHPRPS"] = m.rKHPRPS },
                            ["TemporatureEffects"] = Temperature(m.TP1RPS, m.TP2RPS, m.rKTP1RPS, m.rKTP2RPS),
                        },
                    },
                    ["LABILE"] = new JObject
                    {
                        ["L"] = WithFractions(new JObject { ["rLRPR"] = m.rLRPR }, Carbon(m.FCRLrpr, m.FCLLrpr, m.FCDLrpr), Phosphorus(m.FPRLrpr, m.FPLLrpr, m.FPDLrpr, m.FPILrpr), Nitrogen(m.FNRLrpr, m.FNLLrpr, m.FNDLrpr, m.FNILrpr)),
                        ["S"] = WithFractions(new JObject { ["rLRPS"] = m.rLRPS, ["FRPSD"] = m.FRPSD }, Carbon(m.FCRLrps, m.FCLLrps, m.FCDLrps), Phosphorus(m.FPRLrps, m.FPLLrps, m.FPDLrps, m.FPILrps), Nitrogen(m.FNRLrps, m.FNLLrps, m.FNDLrps, m.FNILrps)),
                        ["D"] = WithFractions(new JObject { ["rLRPD"] = m.rLRPD, ["FRPSD"] = m.FRPSD }, Carbon(m.FCRLrpd, m.FCLLrpd, m.FCDLrpd), Phosphorus(m.FPRLrpd, m.FPLLrpd, m.FPDLrpd, m.FPILrpd), Nitrogen(m.FNRLrpd, m.FNLLrpd, m.FNDLrpd, m.FNILrpd)),
                    },
                    ["FRPRRPG"] = new JArray(m.FRPRRPG1, m.FRPRRPG2, m.FRPRRPG3),
                },
                ["RESUSPENSION ESP BENTHIC EXCHANGE MODEL"] = new JObject
                {
                    ["RATES"] = new JObject { ["RPEOC"] = m.RPEOC, ["RPENC"] = m.RPENC, ["RPEPC"] = m.RPEPC, ["CChlRPE"] = m.CChlRPE },
                    ["DOM"] = new JObject { ["RMRPE"] = m.RMRPE, ["TemporatureEffects"] = Temperature(m.TR1RPE, m.TR2RPE, m.rKTR1RPE, m.rKTR2RPE) },
                    ["FRACTION"] = WithFractions(new JObject(), Carbon(m.FCRrpe, m.FCLrpe, m.FCDrpe), Phosphorus(m.FPRrpe, m.FPLrpe, m.FPDrpe, m.FPIrpe), Nitrogen(m.FNRrpe, m.FNLrpe, m.FNDrpe, m.FNIrpe)),
                    ["INORGANIC"] = new JObject
                    {
                        ["IRPEME"] = m.IRPEME, ["PMRPE"] = m.PMRPE, ["rKHNPRPE"] = m.rKHNPRPE, ["rISSOEM"] = m.rISSOEM, ["rKeRPE"] = m.rKeRPE,
                        ["NH4"] = new JObject { ["rKHNRPE"] = m.rKHNRPE, ["rKHPRPE"] = m.rKHPRPE },
                        ["TemporatureEffects"] = Temperature(m.TP1RPE, m.TP2RPE, m.rKTP1RPE, m.rKTP2RPE),
                    },
                    ["LABILE"] = WithFractions(new JObject { ["rLRPE"] = m.rLRPE }, Carbon(m.FCRLrpe, m.FCLLrpe, m.FCDLrpe), Phosphorus(m.FPRLrpe, m.FPLLrpe, m.FPDLrpe, m.FPILrpe), Nitrogen(m.FNRLrpe, m.FNLLrpe, m.FNDLrpe, m.FNILrpe)),
                    ["FRPRRPG"] = new JArray(m.FRPRRPG1, m.FRPRRPG2, m.FRPRRPG3),
                },
                ["SPECIAL DISSOLVED OXYGEN OPTION"] = new JObject { ["iSTOXRPE"] = m.iSTOXRPE, ["STOXS"] = m.STOXS, ["STOXE"] = m.STOXE },
                ["RESUSPENDED PARTICULATES AND ESSENTIAL BENTHIC EXCHANGE MODEL"] = new JObject
                {
                    ["NRPEMEE"] = m.NRPEMEE,
                    ["SPATIAL CONTROLS FOR RESUSPENSION"] = new JObject { ["ISRPEMSPAC"] = m.ISRPEMSPAC, ["ISRPEMSPFR"] = m.ISRPEMSPFR },
                    ["TIME FUNCTION OF RESUSPENSION SOURCE"] = new JObject
                    {
                        ["ISRPEMTIME"] = m.ISRPEMTIME, ["ISRPEMTIFR"] = m.ISRPEMTIFR, ["ISRPEMTILC"] = m.ISRPEMTILC, ["ISRPEMTS"] = locations,
                    },
                },
            };
            File.WriteAllText(fileName, root.ToString(Formatting.Indented));
        }
    }
}
