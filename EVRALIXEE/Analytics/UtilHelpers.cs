using System;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace Analytics
{
    /// <summary>
    /// Network helpers of the analytics records.
    /// </summary>
    public static class UtilHelpers
    {
        public static bool IsNetworkAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Gets the JSON object at url and returns the text of its member key, or null when the
        /// request fails or the member is missing.
        /// </summary>
        public static string ApiGetRequest(string url, string key)
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                using (var doc = JsonDocument.Parse(client.GetStringAsync(url).Result))
                {
                    JsonElement value;
                    return doc.RootElement.TryGetProperty(key, out value) ? value.ToString() : null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
