using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace EVRALIX
{
    /// <summary>Reading values from a JSON object by key, a value that is missing or unreadable keeping its default.</summary>
    public static class JSON
    {
        static bool TryGet(JObject json, string key, out JToken token)
        {
            token = null;
            return json != null && json.TryGetValue(key, out token) && token != null && token.Type != JTokenType.Null;
        }

        public static void ToFlt(JObject json, string key, ref float value)
        {
            if (TryGet(json, key, out JToken t)) value = Utilities.ParseFlt(t.ToString(), value);
        }

        public static void ToInt(JObject json, string key, ref int value)
        {
            if (TryGet(json, key, out JToken t)) value = Utilities.ParseInt(t.ToString(), value);
        }

        public static double ToDbl(JObject json, string key, double def)
        {
            return TryGet(json, key, out JToken t) ? Utilities.ParseDbl(t.ToString(), def) : def;
        }

        /// <summary>An array of numbers (a single number gives an array of one).</summary>
        public static double[] ToDbl(JObject json, string key, double[] def)
        {
            if (!TryGet(json, key, out JToken t)) return def;
            if (t is JArray a) return a.Select(x => Utilities.ParseDbl(x.ToString(), double.NaN)).ToArray();
            double d = Utilities.ParseDbl(t.ToString(), double.NaN);
            return double.IsNaN(d) ? def : new[] { d };
        }

        public static string ToStr(JObject json, string key, string def)
        {
            return TryGet(json, key, out JToken t) ? t.ToString() : def;
        }

        public static JToken FromDbl(double[] values)
        {
            return values == null ? JValue.CreateNull() : new JArray(values.Cast<object>().ToArray());
        }
    }
}
