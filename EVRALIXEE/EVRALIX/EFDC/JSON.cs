/*
 * Reads optional water-quality settings from parsed JSON into caller-owned floats: carbon,
 * phosphorus and nitrogen fractions and temperature-effect coefficients. Each method looks for one
 * named section and, only if it exists, passes each field to EVRALIX.JSON.ToFlt with the caller's
 * variable by reference, so a missing section leaves the caller's earlier values unchanged.
 */
using System.Diagnostics.Eventing.Reader;
using EVRALIX;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EFDC
{
    public static class JSON
    {
        public static void ReadCarbonFractions(JObject json, ref float RPOC, ref float LPOC, ref float DOC)
        {
            string KEY = "CarbonFractions";
            // The section key is matched case-sensitively, so a differently cased name leaves all
            // outputs untouched.
            if (json.ContainsKey(KEY))
            {
                // The section is turned back into text and parsed as its own object; a section
                // whose value is not a JSON object makes JObject.Parse throw.
                JObject xport = JObject.Parse(json[KEY].ToString());
                EVRALIX.JSON.ToFlt(xport, "RPOC", ref RPOC);
                EVRALIX.JSON.ToFlt(xport, "LPOC", ref LPOC);
                EVRALIX.JSON.ToFlt(xport, "DOC", ref DOC);
            }
        }

        public static void ReadPhosphorusFractions(JObject json, ref float RPOP, ref float LPOP, ref float DOP, ref float PO4)
        {
            string KEY = "PhosphorusFractions";
            if (json.ContainsKey(KEY))
            {
                JObject xport = JObject.Parse(json[KEY].ToString());
                EVRALIX.JSON.ToFlt(xport, "RPOP", ref RPOP);
                EVRALIX.JSON.ToFlt(xport, "LPOP", ref LPOP);
                EVRALIX.JSON.ToFlt(xport, "DOP", ref DOP);
                EVRALIX.JSON.ToFlt(xport, "PO4", ref PO4);
            }
        }

        public static void ReadNitrogenFractions(JObject json, ref float RPON, ref float LPON, ref float DON, ref float NH4)
        {
            string KEY = "NitrogenFractions";
            if (json.ContainsKey(KEY))
            {
                JObject xport = JObject.Parse(json[KEY].ToString());
                EVRALIX.JSON.ToFlt(xport, "RPON", ref RPON);
                EVRALIX.JSON.ToFlt(xport, "LPON", ref LPON);
                EVRALIX.JSON.ToFlt(xport, "DON", ref DON);
                EVRALIX.JSON.ToFlt(xport, "NH4", ref NH4);
            }
        }

        public static void ReadTemperatureEffects(JObject json, ref float t1, ref float t2, ref float k1, ref float k2)
        {
            // The key is matched exactly as spelled here, and fields T1, T2, K1 and K2 fill t1,
            // t2, k1 and k2.
            string KEY = "TemporatureEffects";
            if (json.ContainsKey(KEY))
            {
                JObject xport = JObject.Parse(json[KEY].ToString());
                EVRALIX.JSON.ToFlt(xport, "T1", ref t1);
                EVRALIX.JSON.ToFlt(xport, "T2", ref t2);
                EVRALIX.JSON.ToFlt(xport, "K1", ref k1);
                EVRALIX.JSON.ToFlt(xport, "K2", ref k2);
            }
        }
    }
}
