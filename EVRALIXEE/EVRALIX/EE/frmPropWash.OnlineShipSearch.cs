/*
 * Looks up every ship in m_ships by its MMSI, sending one HTTP GET per ship to the base URL chosen
 * in cboAPI, and passes the parsed JSON reply to ReadJsonString and ReadJsonFloat, which take the
 * ship's fields and bFound by reference. After each ship that gets through without an exception,
 * the list selection moves to that ship's index. Once the loop ends, setShipParameters runs and a
 * message box reports how many ships had details found. A failure for one ship is written to the
 * console and the loop goes on to the next.
 */
using System;
using System.Net.Http;
using System.Windows.Forms;
using EVRALIX.EFDC;
// using CMS; (a namespace nothing declares; nothing here uses it)
// using EVRALIX.Metrics; (a namespace nothing declares; nothing here uses it)
using Newtonsoft.Json.Linq;

namespace EVRALIX.EE
{
    public partial class frmPropWash
    {
        private async void SearchMyShips()
        {
            // With no API selected the method does nothing at all, not even a cursor change or a
            // message.
            if (cboAPI.SelectedItem != null)
            {
                Cursor = Cursors.WaitCursor;

                bool bFound = false;

                int Count = 0;

                string url = ((ComboboxItem)cboAPI.SelectedItem).Value.ToString();
                // This sets the protocol for the whole process, not only for this client.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                var httpClient = new HttpClient();

                // The User-Agent carries the executing assembly's version, so each request names
                // the program build that sent it.
                httpClient.DefaultRequestHeaders.UserAgent.Add(new System.Net.Http.Headers.ProductInfoHeaderValue(new System.Net.Http.Headers.ProductHeaderValue("EFDC-Explorer-merged", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString())));

                for (int n = 0; n < m_ships.Count; n++)
                {
                    ShipInfo s = m_ships[n];
                    bFound = false;
                    try
                    {
                        {
                            // The MMSI is appended directly to the selected value, so that value
                            // must already end where the MMSI belongs; for example, a value ending
                            // in "mmsi=" plus 123456789 gives a URL ending in "mmsi=123456789".
                            string getUrl = url + s.mmsi.ToString();

                            using (HttpResponseMessage response = await httpClient.GetAsync(getUrl))
                            using (HttpContent content = response.Content)
                            {
                                // ... Read the string.
                                string result = await content.ReadAsStringAsync();

                                // An empty body skips all reads, so Count does not grow for that
                                // ship. A body that is not JSON makes JObject.Parse throw, which
                                // the catch below handles.
                                if ((result != null) && (result != ""))
                                {

                                    JObject json = JObject.Parse(result);

                                    // The same ship fields are requested under several alternative
                                    // keys (name and shipname, beam three times). Each call passes
                                    // the same ref field, so the order of these calls decides
                                    // which key is tried last.
                                    string sheader = "shipname";
                                    ReadJsonString(json, sheader, ref s.name, ref bFound);

                                    sheader = "shiptype";
                                    ReadJsonString(json, sheader, ref s.type, ref bFound);

                                    sheader = "imo";
                                    ReadJsonString(json, sheader, ref s.IMO, ref bFound);

                                    sheader = "year";
                                    ReadJsonString(json, sheader, ref s.year_built, ref bFound);

                                    sheader = "beam";
                                    ReadJsonFloat(json, sheader, ref s.beam, ref bFound, 0f, float.MaxValue);

                                    sheader = "length";
                                    ReadJsonFloat(json, sheader, ref s.length, ref bFound, 0f, float.MaxValue);

                                    sheader = "tonnage";
                                    ReadJsonFloat(json, sheader, ref s.gross_tonnage, ref bFound, 0f, float.MaxValue);

                                    sheader = "name";
                                    ReadJsonString(json, sheader, ref s.name, ref bFound);

                                    sheader = "type_name";
                                    ReadJsonString(json, sheader, ref s.type, ref bFound);

                                    sheader = "imo";
                                    ReadJsonString(json, sheader, ref s.IMO, ref bFound);

                                    sheader = "beam";
                                    ReadJsonFloat(json, sheader, ref s.beam, ref bFound, 0f, float.MaxValue);

                                    sheader = "length";
                                    ReadJsonFloat(json, sheader, ref s.length, ref bFound, 0f, float.MaxValue);

                                    sheader = "max_draught";
                                    ReadJsonFloat(json, sheader, ref s.max_draft, ref bFound, 0f, float.MaxValue);

                                    sheader = "draught";
                                    ReadJsonFloat(json, sheader, ref s.min_draft, ref bFound, 0f, float.MaxValue);

                                    sheader = "callsign";
                                    ReadJsonString(json, sheader, ref s.call_sign, ref bFound);

                                    sheader = "year_built";
                                    ReadJsonString(json, sheader, ref s.year_built, ref bFound);

                                    sheader = "beam";
                                    ReadJsonFloat(json, sheader, ref s.beam, ref bFound, 0f, float.MaxValue);

                                    sheader = "length";
                                    ReadJsonFloat(json, sheader, ref s.length, ref bFound, 0f, float.MaxValue);

                                    sheader = "gross_tonnage";
                                    ReadJsonFloat(json, sheader, ref s.gross_tonnage, ref bFound, 0f, float.MaxValue);


                                    // bFound is reset at the start of each ship.
                                    if (bFound)
                                        Count++;
                                }
                            }
                        }

                        // This runs only if nothing above threw, so a ship whose request or parse
                        // failed is never selected. The selection change is wrapped in bloading
                        // being set to true and then back to false.
                        bloading = true;
                        lstShips.ClearSelected();
                        lstShips.SelectedIndex = n;
                        bloading = false;
                    }
                    catch (Exception e)
                    {
                        // The exception is only logged, and the loop continues with the next ship.
                        Console.WriteLine("Search error: " + e.Message);
                    }
                }

                // The client is disposed only after every ship has been requested.
                httpClient.Dispose();

                setShipParameters();

                Cursor = Cursors.Default;

                // For example, with 5 ships of which 3 ended with bFound true, the message reads
                // "3 ship details found."
                MessageBox.Show(string.Format("Search complete.\n\n{0} ship details found.", Count), "Ship Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
