/*
 * Reports usage telemetry to a remote tracking service by posting URL-encoded form fields over
 * HTTPS and reading a JSON status reply. Each Track_ method checks that some network interface is
 * up, builds a dictionary of fields that includes the shared auth code, flattens it into a form
 * body and passes it to GetResponse. GetResponse posts to an endpoint named by its function
 * argument and retries the send on a backup host if writing the body fails. For most endpoints the
 * reply's data becomes the integer the caller gets back. Failures come back as negative codes,
 * with the latest message kept in the private error field.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;
using System.Net.NetworkInformation;
using System.Windows.Forms;

using System.IO;
using System.Web.Script.Serialization;
using Flexnet.Wrapper.Dongle.Objects.DemoLicense;

namespace EVRALIX
{
    public class ServerLogs
    {
        /// <summary>
        /// Message of the latest failure. The Track_ methods and GetResponse overwrite it on their
        /// error paths, but GetTrack_Modules_ID never sets it. GetResponse also sets it when the
        /// primary host failed and the backup succeeded, so a non-empty value alone does not mean
        /// the last call failed.
        /// </summary>
        private string error;
        public string AuthentizationCode
        {
            get { return "YOUR_AUTH_CODE"; }
        }


        /// <summary>
        /// Posts a full session record to track_session; isEVRALIXModel travels under the key
        /// isdsimodel. Returns -2 if no interface is up or GetResponse hit a transport error, -1 if
        /// building the body threw or the service did not report success, and otherwise the integer
        /// GetResponse parsed from the reply.
        /// </summary>
        public int Track_Session(string Email, string model_name, int CellCounts, int Rows, int Cols, int KC, int IGRIDV, DateTime session_start, DateTime session_end, int isEVRALIXModel, string product, int GVC, int ISEDINT)
        {
            XmlDocument xmlDoc = new XmlDocument();

            // GetIsNetworkAvailable only reports that some interface is up, not that the service
            // is reachable; an unreachable host ends as GetResponse's -2 instead.
            if (!NetworkInterface.GetIsNetworkAvailable())
                return -2;

            try
            {
                // Integers go out as ToString() text. Timestamps use the MM/dd/yyyy HH:mm:ss
                // pattern with the invariant culture, so the slashes and the 24-hour clock stay
                // the same under any regional settings.
                var data = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "authcode", this.AuthentizationCode },
                    { "email", Email },
                    { "modelname", model_name },
                    { "cellcounts", CellCounts.ToString() },
                    { "rows", Rows.ToString() },
                    { "cols", Cols.ToString() },
                    { "kc", KC.ToString() },
                    { "igridv", IGRIDV.ToString() },
                    { "sessionstart", session_start.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) },
                    { "sessionend", session_end.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) },
                    { "isdsimodel", isEVRALIXModel.ToString() },
                    { "product", product },
                     { "gvc", GVC.ToString() },
                      { "isedint", ISEDINT.ToString() }
                };
                // Values are URL-encoded but keys are not. Each step prepends an ampersand to the
                // empty seed, so pairs a=1 and b="x y" fold to "&a=1&b=x+y". A null value encodes
                // to null and formats as an empty field.
                var postDataString = data.Aggregate("",
                       (current, next) => string.Format("{0}&{1}={2}", current, next.Key, HttpUtility.UrlEncode(next.Value)));
                return GetResponse(xmlDoc, postDataString, "track_session");
            }
            catch (Exception exception)
            {
                // GetResponse catches its own exceptions, so anything caught here came from
                // building the body; it is reported as -1.
                Console.WriteLine("Request Exception: " + exception.Message);
                error = exception.Message;
                return -1;
            }
        }

        /// <summary>
        /// Updates model statistics for an existing session through track_UpdateSession. It is
        /// keyed by sessionid instead of email, sends only an end time, and omits product, gvc and
        /// isedint. Return codes match Track_Session.
        /// </summary>
        public int Track_UpdateSession(string sessionid, string model_name, int CellCounts, int Rows, int Cols, int KC, int IGRIDV, DateTime session_end, int isEVRALIXModel)
        {
            XmlDocument xmlDoc = new XmlDocument();

            if (!NetworkInterface.GetIsNetworkAvailable())
                return -2;

            try
            {
                var data = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "authcode", this.AuthentizationCode },
                    { "sessionid", sessionid },                    
                    { "modelname", model_name },
                    { "cellcounts", CellCounts.ToString() },
                    { "rows", Rows.ToString() },
                    { "cols", Cols.ToString() },
                    { "kc", KC.ToString() },
                    { "igridv", IGRIDV.ToString() },                    
                    { "sessionend", session_end.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) },                   
                    { "isdsimodel", isEVRALIXModel.ToString() }                   
                };

               var postDataString = data.Aggregate("",
                       (current, next) => string.Format("{0}&{1}={2}", current, next.Key, HttpUtility.UrlEncode(next.Value)));
                return GetResponse(xmlDoc, postDataString, "track_UpdateSession");
            }
            catch (Exception exception)
            {
                error = exception.Message;
                Console.WriteLine("Request Exception: " + exception.Message);
                return -1;
            }
        }

        /// <summary>
        /// Sends only the auth code, the session id and the formatted end time to track_SessionEnd;
        /// return codes match Track_Session.
        /// </summary>
        public int Track_SessionEnd(string sessionid, DateTime sessionend)
        {
            XmlDocument xmlDoc = new XmlDocument();

            if (!NetworkInterface.GetIsNetworkAvailable())
                return -2;

            try
            {
                var data = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "authcode", this.AuthentizationCode },
                    { "sessionid", sessionid },                    
                    { "sessionend", sessionend.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) }
                };

                var postDataString = data.Aggregate("",
                       (current, next) => string.Format("{0}&{1}={2}", current, next.Key, HttpUtility.UrlEncode(next.Value)));
                return GetResponse(xmlDoc, postDataString, "track_SessionEnd");
            }
            catch (Exception exception)
            {
                Console.WriteLine("Request Exception: " + exception.Message);
                error = exception.Message;
                return -1;
            }
        }

        /// <summary>
        /// Posts one timestamped log line to track_logs. For this endpoint GetResponse returns 1 on
        /// success instead of parsing the reply, so the caller sees 1, -1 or -2.
        /// </summary>
        public int Track_Logs(string sessionid, DateTime logtime, string logcontent)
        {
            XmlDocument xmlDoc = new XmlDocument();

            if (!NetworkInterface.GetIsNetworkAvailable())
                return -2;

            try
            {
                var data = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "authcode", this.AuthentizationCode },
                    { "sessionid", sessionid },
                    { "logtime", logtime.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) },
                    { "logcontent", logcontent }
                };
                var postDataString = data.Aggregate("",
                       (current, next) => string.Format("{0}&{1}={2}", current, next.Key, HttpUtility.UrlEncode(next.Value)));

                return GetResponse(xmlDoc, postDataString, "track_logs");
            }
            catch (Exception exception)
            {
                Console.WriteLine("Request Exception: " + exception.Message);
                error = exception.Message;
                return -1;
            }
        }

        public int Track_MultiLogs(string sessionid, DateTime logtime, string logcontent)
        {
            XmlDocument xmlDoc = new XmlDocument();

            if (!NetworkInterface.GetIsNetworkAvailable())
                return -2;

            try
            {
                // Both the logcount field and the loop below read this variable, so the count sent
                // always matches the number of logtimeN entries.
                int logcount = 2;
                var data = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "authcode", this.AuthentizationCode },
                    { "sessionid", sessionid },
                    { "logcount", logcount.ToString() }
                };

                for (int i = 1; i <= logcount; i++)
                {
                    // Each entry is the current local time in the invariant pattern, then a comma
                    // and the index, so logtime2 carries that timestamp followed by ",2".
                    data.Add("logtime" + i.ToString(), DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "," + i.ToString());
                }

                var postDataString = data.Aggregate("",
                       (current, next) => string.Format("{0}&{1}={2}", current, next.Key, HttpUtility.UrlEncode(next.Value)));

                return GetResponse(xmlDoc, postDataString, "track_multilogs");
            }
            catch (Exception exception)
            {
                Console.WriteLine("Request Exception: " + exception.Message);
                error = exception.Message;
                return -1;
            }
        }

        /// <summary>
        /// Sends nine integer flags for a session, each passed through ToString unchanged; return
        /// codes match Track_Session.
        /// </summary>
        public int Track_Parameters(string sessionid, int isSalinity, int isTemperature, int isDye,
           int isShelfish, int isSediments, int isToxics, int isWQ, int isWave, int isLPT)
        {
            XmlDocument xmlDoc = new XmlDocument();

            if (!NetworkInterface.GetIsNetworkAvailable())
                return -2;

            try
            {
                var data = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "authcode", this.AuthentizationCode },
                    { "sessionid", sessionid },
                    { "isSalinity", isSalinity.ToString() },
                    { "isTemperature", isTemperature.ToString() },
                    { "isDye", isDye.ToString() },

                    { "isShelfish", isShelfish.ToString() },
                    { "isSediments", isSediments.ToString() },
                    { "isToxics", isToxics.ToString() },
                    { "isWQ", isWQ.ToString() },

                    { "isWave", isWave.ToString() },
                    { "isLPT", isLPT.ToString() }
                };
                var postDataString = data.Aggregate("",
                       (current, next) => string.Format("{0}&{1}={2}", current, next.Key, HttpUtility.UrlEncode(next.Value)));                
                // Track_Parameters2 posts to this same endpoint, using paramsid_N fields instead
                // of named flags.
                return GetResponse(xmlDoc, postDataString, "track_multiparams");
            }
            catch (Exception exception)
            {
                Console.WriteLine("Request Exception: " + exception.Message);
                error = exception.Message;
                return -1;
            }
        }

        /// <summary>
        /// Maps pars[0] through pars[75] to paramsid_1 through paramsid_76. A null array or one
        /// shorter than 76 throws while the dictionary is built, and the catch returns -1. Extra
        /// elements are ignored, and null elements post as empty values. pars is never reassigned,
        /// so the caller's reference is left as it was.
        /// </summary>
        public int Track_Parameters2(ref string[] pars)
        {
            XmlDocument xmlDoc = new XmlDocument();

            if (!NetworkInterface.GetIsNetworkAvailable())
                return -2;

            try
            {
                var data = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "authcode", this.AuthentizationCode },

                    { "paramsid_1", pars[0] },
                    { "paramsid_2", pars[1] },
                    { "paramsid_3", pars[2] },
                    { "paramsid_4", pars[3] },
                    { "paramsid_5", pars[4] },
                    { "paramsid_6", pars[5] },
                    { "paramsid_7", pars[6] },
                    { "paramsid_8", pars[7] },
                    { "paramsid_9", pars[8] },
                    { "paramsid_10", pars[9] },
                    { "paramsid_11", pars[10] },
                    { "paramsid_12", pars[11] },
                    { "paramsid_13", pars[12] },
                    { "paramsid_14", pars[13] },
                    { "paramsid_15", pars[14] },
                    { "paramsid_16", pars[15] },
                    { "paramsid_17", pars[16] },
                    { "paramsid_18", pars[17] },
                    { "paramsid_19", pars[18] },
                    { "paramsid_20", pars[19] },
                    { "paramsid_21", pars[20] },

                    { "paramsid_22", pars[21] },
                    { "paramsid_23", pars[22] },
                    { "paramsid_24", pars[23] },
                    { "paramsid_25", pars[24] },
                    { "paramsid_26", pars[25] },
                    { "paramsid_27", pars[26] },
                    { "paramsid_28", pars[27] },
                    { "paramsid_29", pars[28] },
                    { "paramsid_30", pars[29] },
                    { "paramsid_31", pars[30] },
                    { "paramsid_32", pars[31] },
                    { "paramsid_33", pars[32] },
                    { "paramsid_34", pars[33] },
                    { "paramsid_35", pars[34] },
                    { "paramsid_36", pars[35] },
                    { "paramsid_37", pars[36] },
                    { "paramsid_38", pars[37] },
                    { "paramsid_39", pars[38] },
                    { "paramsid_40", pars[39] },
                    { "paramsid_41", pars[40] },
                    { "paramsid_42", pars[41] },

                    { "paramsid_43", pars[42] },
                    { "paramsid_44", pars[43] },
                    { "paramsid_45", pars[44] },
                    { "paramsid_46", pars[45] },
                    { "paramsid_47", pars[46] },
                    { "paramsid_48", pars[47] },
                    { "paramsid_49", pars[48] },
                    { "paramsid_50", pars[49] },
                    { "paramsid_51", pars[50] },
                    { "paramsid_52", pars[51] },
                    { "paramsid_53", pars[52] },
                    { "paramsid_54", pars[53] },
                    { "paramsid_55", pars[54] },
                    { "paramsid_56", pars[55] },
                    { "paramsid_57", pars[56] },
                    { "paramsid_58", pars[57] },
                    { "paramsid_59", pars[58] },
                    { "paramsid_60", pars[59] },
                    { "paramsid_61", pars[60] },
                    { "paramsid_62", pars[61] },
                    { "paramsid_63", pars[62] },
                    { "paramsid_64", pars[63] },

                    { "paramsid_65", pars[64] },
                    { "paramsid_66", pars[65] },
                    { "paramsid_67", pars[66] },
                    { "paramsid_68", pars[67] },
                    { "paramsid_69", pars[68] },
                    { "paramsid_70", pars[69] },
                    { "paramsid_71", pars[70] },
                    { "paramsid_72", pars[71] },
                    { "paramsid_73", pars[72] },
                    { "paramsid_74", pars[73] },
                    { "paramsid_75", pars[74] },
                    { "paramsid_76", pars[75] },
                };
                var postDataString = data.Aggregate("",
                       (current, next) => string.Format("{0}&{1}={2}", current, next.Key, HttpUtility.UrlEncode(next.Value)));
                return GetResponse(xmlDoc, postDataString, "track_multiparams");
            }
            catch (Exception exception)
            {
                error = exception.Message;
                return -1;
            }
        }

        /// <summary>
        /// Links a module id from GetTrack_Modules_ID to a session via track_sessionModule.
        /// Track_Modules treats any result at or below zero as failure.
        /// </summary>
        public int Track_SessionModule(string sessionid, string moduleId)
        {
            XmlDocument xmlDoc = new XmlDocument();

            if (!NetworkInterface.GetIsNetworkAvailable())
                return -2;

            try
            {
                var data = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "authcode", this.AuthentizationCode },
                    { "sessionid", sessionid },
                    { "moduleId", moduleId }
                };
                var postDataString = data.Aggregate("",
                       (current, next) => string.Format("{0}&{1}={2}", current, next.Key, HttpUtility.UrlEncode(next.Value)));
                return GetResponse(xmlDoc, postDataString, "track_sessionModule");
            }
            catch (Exception exception)
            {
                Console.WriteLine("Request Exception: " + exception.Message);
                error = exception.Message;
                return -1;
            }
        }
        /// <summary>
        /// Resolves a module id from its type and name with its own request instead of GetResponse,
        /// so there is no backup host and the result is a string. It returns the reply's data on
        /// success. It returns "-1" when no interface is up or the service reports failure or empty
        /// data, and "-2" on any exception. A null Status or ReturnedData throws on CompareTo and
        /// also ends as "-2".
        /// </summary>
        public string GetTrack_Modules_ID(string module_type, string module_name)
        {
            XmlDocument xmlDoc = new XmlDocument();

            if (!NetworkInterface.GetIsNetworkAvailable())
                return "-1";

            try
            {
                var data = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "authcode", this.AuthentizationCode },
                    { "module_type", module_type },
                    { "module_name", module_name }
                };
                var postDataString = data.Aggregate("",
                       (current, next) => string.Format("{0}&{1}={2}", current, next.Key, HttpUtility.UrlEncode(next.Value)));

                // This method never sets ServicePointManager.SecurityProtocol. That setting is
                // process-wide, so it uses whatever value is in effect, such as the Tls12 left by
                // an earlier GetResponse call.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://www.tracking.example/gettrack_modules");
                request.Method = "POST";
                // The body is pure ASCII because the keys are literals and every value is
                // URL-encoded. So its UTF-8 byte count equals what the StreamWriter writes.
                request.ContentLength = Encoding.UTF8.GetByteCount(postDataString);
                request.ContentType = "application/x-www-form-urlencoded";
                // Disposing the writer flushes the body and closes the request stream. That has to
                // happen before GetResponse is called.
                using (var stream = new StreamWriter(request.GetRequestStream()))
                    stream.Write(postDataString);

                using (var response = (HttpWebResponse)request.GetResponse())
                using (var streamReader = new StreamReader(response.GetResponseStream()))
                {
                    var serializer = new JavaScriptSerializer();
                    string responseString = streamReader.ReadToEnd();
                    // The JSON is mapped onto DemoRespone by property name; only Status and
                    // ReturnedData are read here.
                    DemoRespone demoRespone = (DemoRespone)serializer.Deserialize(responseString, typeof(DemoRespone));
                    if ((demoRespone.Status.CompareTo("Success") == 0) && (demoRespone.ReturnedData.CompareTo("") != 0))
                    {
                        return demoRespone.ReturnedData;
                    }
                    else
                    {
                        return "-1";
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Request Exception: " + exception.Message);
                return "-2";
            }
        }
        /// <summary>
        /// Runs three requests in order: resolve the module id from logcontent, link it to the
        /// session, then post logcontent through Track_Logs. It returns 1 on full success. It
        /// returns -2 if no interface is up or the final post had a transport error, and -1 for
        /// every other failure, with error set to the reason.
        /// </summary>
        public int Track_Modules(string sessionid, DateTime logtime, string logcontent)
        {
            XmlDocument xmlDoc = new XmlDocument();

            if (!NetworkInterface.GetIsNetworkAvailable())
                return -2;

            try
            {
                // Exactly one colon is required. "Type: Name" splits and trims to "Type" and
                // "Name", while "a:b:c" or text with no colon is rejected. A null logcontent
                // throws here and the catch returns -1.
                string[] init_tmp = logcontent.Split(':');
                if (init_tmp.Length != 2)
                {
                    this.error = "Invalid module name";
                    return -1;
                }

                string moduleId = GetTrack_Modules_ID(init_tmp[0].Trim(), init_tmp[1].Trim());

                // GetTrack_Modules_ID's service failure ("-1") and its exception code ("-2") are
                // handled alike.
                if (moduleId == "-1" || moduleId == "-2")
                {
                    this.error = "Invalid module name";
                    return -1;
                }
                // Zero counts as failure along with the negative codes, so a reply whose data
                // parses to 0 also stops here.
                if (Track_SessionModule(sessionid, moduleId) <= 0)
                {
                    this.error = "Tracking error.";
                    return -1;
                }

                return Track_Logs(sessionid, logtime, logcontent);
            }
            catch (Exception exception)
            {
                Console.WriteLine("Request Exception: " + exception.Message);
                error = exception.Message;

                return -1;
            }
        }


        /// <summary>
        /// Posts postDataString to the endpoint named by function and interprets the JSON reply. If
        /// opening or writing the request stream on the primary host throws, the same body goes to
        /// a backup host. A failure there, or anywhere while reading or parsing the response,
        /// returns -2.
        /// </summary>
        public int GetResponse(XmlDocument result, string postDataString, string function)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://www.tracking.example/" + function);

                request.Method = "POST";
                request.ContentLength = Encoding.UTF8.GetByteCount(postDataString);
                request.ContentType = "application/x-www-form-urlencoded";

                // SecurityProtocol is a static ServicePointManager setting. This forces TLS 1.2
                // for every later request in the process, including those made outside this
                // method.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                try
                {
                    using (var stream = new StreamWriter(request.GetRequestStream()))
                        stream.Write(postDataString);
                }
                catch (Exception ex)
                {
                    // A new request with the same method, length and content type is built for the
                    // backup host. An exception while writing to it falls to the outer catch and
                    // yields -2.
                    request = (HttpWebRequest)WebRequest.Create("https://www.tracking-backup.example/" + function);

                    request.Method = "POST";
                    request.ContentLength = Encoding.UTF8.GetByteCount(postDataString);
                    request.ContentType = "application/x-www-form-urlencoded";

                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                    using (var stream = new StreamWriter(request.GetRequestStream()))
                        stream.Write(postDataString);
                    // Set only after the backup write succeeded, so error keeps the primary host's
                    // message even when the call as a whole succeeds.
                    this.error = ex.Message;                
                }
                

                // Reading the response is outside the fallback, so a failure at this stage is not
                // retried on the backup host.
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var streamReader = new StreamReader(response.GetResponseStream()))
                {
                    var serializer = new JavaScriptSerializer();
                    string responseString = streamReader.ReadToEnd();
                    DemoRespone demoRespone = (DemoRespone)serializer.Deserialize(responseString, typeof(DemoRespone));
                    // The null checks run first, so a reply missing Status or ReturnedData takes
                    // the failure branch instead of throwing. Empty ReturnedData also counts as
                    // failure.
                    if ((demoRespone.Status != null) && (demoRespone.Status.CompareTo("Success") == 0) && (demoRespone.ReturnedData != null) && (demoRespone.ReturnedData.CompareTo("") != 0))
                    {
                        // The function name is lowercased first, so "Track_Logs" and "track_logs"
                        // both take the first branch. Every other endpoint returns whatever
                        // Utilities.ParseInt yields for ReturnedData.
                        if ((function.ToLower() == "track_logs")
                            || function.ToLower() == "track_multilogs")
                            return 1;        //for track_logs, track_multilogs no need to return an id
                        else
                            return Utilities.ParseInt(demoRespone.ReturnedData, 0, "");
                    }
                    else
                    {
                        this.error = demoRespone.Exception;
                        return -1;
                    }
                }
              
            }
            catch (Exception exception)
            {
                Console.WriteLine("Request Exception: " + exception.Message);
                // This catch covers the primary setup, the backup attempt, the response and the
                // JSON parsing. All of them return -2, the same code the Track_ methods use when
                // no interface is up.
                error = exception.Message;
                Console.WriteLine(exception.Message);
                return -2;
            }
        }
    }
}
