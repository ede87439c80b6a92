/*
 * Acts as a COM-visible client for a remote account and usage-tracking web service. Each request
 * method packs its inputs into a URL-encoded form body, posts it to a function name appended to
 * Settings.demoUrl, and reports the outcome through an XmlResult. Most request methods first check
 * NetworkInterface.GetIsNetworkAvailable and return error -2 without sending anything when it is
 * false; they then wrap the work in a try/catch that turns an exception into success false, the
 * exception message, and a line in a local log file. The private GetResponse, GetUserInfoResponse
 * and GetUpgradePackagesResponse methods do the actual POST, parse the JSON reply and rebuild its
 * payload as an XmlDocument in result.result. One method also drains tracking rows from a local
 * Access database in batches of up to 100 and deletes the rows the server accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using Flexnet.WrapperDongle.Helpers;
using System.Net.NetworkInformation;
using Flexnet.Wrapper.Dongle;
using System.Web.Script.Serialization;
using Flexnet.Wrapper.Dongle.Objects.DemoLicense;
using System.Data.OleDb;
using System.Web;
using System.Xml;
using Flexnet.WrapperDongle.Objects;
using System.Runtime.InteropServices;
using System.Data;
using System.Management;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Runtime;
using System.Security.Authentication;
using System.Globalization;

namespace Flexnet.WrapperDongle
{
    /// <summary>
    /// The fixed Guid and AutoDual let COM clients create this class under a stable identity and
    /// call every public member through a generated dual interface; adding, removing or reordering
    /// public members changes that interface as COM clients see it, so early-bound callers must be
    /// rebuilt.
    /// </summary>
    [Guid("330D13A9-B2BE-4CCF-9B8A-DC2047FB3D33")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DemoLicense
    {
        /// <summary>
        /// Included as the authentizationcode form field in every request body this class builds,
        /// including the batched uploads in Track_MultiLogs_Access and the module-id lookup.
        /// </summary>
        private const string authentizationcode = "YOUR_AUTHENTICATION_CODE";
        private const string urlService = "https://www.demo-analytics.example/wp-json/v2/demo/";
        /// <summary>
        /// One shared instance serves Demo_Activationcode, Encrypt and Decrypt, so codes made at
        /// sign-up and values passed through Encrypt and Decrypt all go through the same key.
        /// </summary>
        private Encryption encryption = new Encryption("YOUR_ENCRYPTION_KEY");

        /// <summary>
        /// Name and version are joined with no separator to name the folder that holds both the log
        /// file and the local tracking database; for example, name "A" and version "1.0" give a
        /// folder called "A1.0".
        /// </summary>
        private string gSoftwareName = "EEMS";
        private string gSoftwareVersion = "8.3";
        /// <summary>
        /// An empty value turns logging off, because WriteLog returns at once while this is empty.
        /// GetLogPath leaves it empty when the folder cannot be set up.
        /// </summary>
        private string gLogFile = "";

        /// <summary>
        /// COM activation needs this public parameterless constructor. The log path is fixed here
        /// from the default name and version, so a later InitializeSoftware call does not move the
        /// log file.
        /// </summary>
        public DemoLicense()
        {
            GetLogPath();
        }

        /// <summary>
        /// Builds the log file path under a fixed vendor folder next to the common documents folder
        /// and creates that folder if needed; any failure leaves gLogFile empty.
        /// </summary>
        private void GetLogPath()
        {
            try
            {
                // The parent of the common documents folder is used, not the folder itself; if
                // common documents is C:\Users\Public\Documents, the base becomes C:\Users\Public.
                DirectoryInfo userfolder = new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments));
                // With the example above and name "A", version "1.0", this gives
                // C:\Users\Public\<vendor folder>\A1.0; Track_MultiLogs_Access builds the same
                // folder with string.Format to locate its database.
                string path = Path.Combine(userfolder.Parent.FullName, "EVRALIX", gSoftwareName+ gSoftwareVersion);
                // Directory.CreateDirectory also creates any missing parent folders, so the vendor
                // folder does not have to exist beforehand.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                gLogFile = Path.Combine(path, "PELRIRIO1.log");
            }
            catch
            {
                // A null Parent, a denied CreateDirectory or any other exception ends up here, so
                // logging is silently disabled rather than making the constructor throw.
                gLogFile = "";
            }
        }

        /// <summary>
        /// Changes only the name and version that Track_MultiLogs_Access reads when it builds its
        /// database path; the log path was already fixed in the constructor.
        /// </summary>
        public void InitializeSoftware(string softwarename, string softwareversion)
        {
            gSoftwareName = softwarename;
            gSoftwareVersion = softwareversion;
        }

        /// <summary>
        /// Builds the activation code by passing email followed by hardisk to the shared Encryption
        /// object. Every caller in this class passes an empty hardisk, so the code depends on the
        /// email alone.
        /// </summary>
        public string Demo_Activationcode(string email, string hardisk = "")
        {
            string s = email + hardisk;
            return encryption.Encrypt(s);
        }

        /// <summary>
        /// Asks the server's sendactivationemail function to mail an activation code, built locally
        /// from the email, to the given address together with the recipient's full name.
        /// </summary>
        public XmlResult SendActivationCode(string email, string fullname)
        {
            XmlResult result = new XmlResult();
            // GetIsNetworkAvailable only reports that some non-loopback interface is up, not that
            // the server is reachable; when it is false the method returns error -2 before any
            // request is built.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                // Uses the same local derivation as SignUp, so the code mailed here matches the
                // one registered for that email at sign-up.
                string activation = Demo_Activationcode(email,"");
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"to", email},
                        {"fullname", fullname},
                        {"activationcode",activation}
                        
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                // GetResponse sets success, errorMessage and result.result on the object passed
                // in, so this method simply returns that same object afterwards.
                GetResponse(result, POST_DATA, "sendactivationemail");
            } catch(Exception ex)
            {
                // Reached only if building the body throws, since GetResponse catches its own
                // exceptions; error is left at whatever value XmlResult starts with.
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Posts the given new password to sendforgotpasswordemail exactly as supplied; unlike
        /// SignIn, ChangePassword and UpdatePassword, it does not MD5-encode it.
        /// </summary>
        public XmlResult SendNewPassword(string email, string newpwd)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                {
                    {"authentizationcode", authentizationcode},
                    {"to", email},
                    {"newpassword", newpwd}
                };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "sendforgotpasswordemail");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Looks up the caller's country from its public IP address and returns the three-letter
        /// Windows region name, or "" when the lookup, the JSON parse or the region lookup fails.
        /// </summary>
        public string GetCoutryCode()
        {
            try
            {
                // Plain HTTP GET to an IP-geolocation web service whose JSON reply is expected to
                // carry a two-letter country field mapped onto IpInfo.Country.
                string info = new WebClient().DownloadString("http://ipinfo.io");                
                var json_serializer = new JavaScriptSerializer();
                Flexnet.Wrapper.Dongle.Objects.DemoLicense.IpInfo ipInfo = json_serializer.Deserialize<Flexnet.Wrapper.Dongle.Objects.DemoLicense.IpInfo>(info);
                // RegionInfo throws on a null or unknown code; that exception falls into the catch
                // below and the method returns "".
                RegionInfo myRI1 = new RegionInfo(ipInfo.Country);
                // For example, a country of "US" gives "USA" and "DE" gives "DEU"; SignUp and
                // UpdateUserInfo send this value as CountryCode.
                return myRI1.ThreeLetterWindowsRegionName;
            } catch(Exception ex)
            {
                WriteLog(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Registers a new account with the register function. It sends the MD5 hex of the
        /// password, a locally derived activation code and, when countrycode is empty, a country
        /// looked up from the IP address.
        /// </summary>
        public XmlResult SignUp(string email, string password,
           string firstname,
           string lastname,
           string organization,
            string countrycode,
           string address, string Occupation,
           string telephonenumber,
           string machineId,
           string product)
        {
            XmlResult result = new XmlResult();

            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                //convert post values to md5. Web site does not like u
                string md5Password = password;
                // Each MD5 object is created and disposed per call, so no hashing state is kept on
                // the instance.
                using (MD5 md5Hash = MD5.Create())
                {
                    md5Password = GetMd5Hash(md5Hash, password);
                }

                string activation = Demo_Activationcode(email,"");

                // Only an exact empty string triggers the lookup. A null countrycode is passed
                // through, and HttpUtility.UrlEncode(null) returns null, which string.Format
                // renders as nothing, giving "&CountryCode=".
                if(countrycode == "")
                {
                    countrycode = GetCoutryCode();
                }

                // The key names and their spelling are the form field names the server reads;
                // changing their case or spelling changes what the server receives.
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email},
                        {"password", md5Password},
                        {"firstname", firstname},
                        {"lastname", lastname},
                        {"organization", organization},
                        {"address", address},
                        {"telephonenumber", telephonenumber},
                        {"activationcode", activation},
                        {"CountryCode", countrycode},
                        {"Occupation", Occupation},
                        {"machineId",machineId},
                        {"product", product }
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                // On success the server's ReturnedData is wrapped in a <ReturnedData> element in
                // result.result; on a non-success reply errorMessage takes the server's Exception
                // text.
                GetResponse(result, POST_DATA, "register");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Fetches the account profile through GetUserInfoResponse, which, unlike GetResponse,
        /// turns the reply into a &lt;UserInfo&gt; document with one child element per profile
        /// field.
        /// </summary>
        public XmlResult GetUserInfo(string email)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                // GetUserInfoResponse does not copy an exception message into errorMessage, so a
                // transport failure here shows only as success false plus a log line.
                GetUserInfoResponse(result, POST_DATA, "getuserinfo");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Updates the profile fields for an email. No password or activation code is sent, and an
        /// empty countrycode is replaced by the IP-based lookup, as in SignUp.
        /// </summary>
        public XmlResult UpdateUserInfo(string email,
            string firstname,
            string lastname,
            string organization,
            string address,string Occupation,
            string telephonenumber,string countrycode)
        {
            XmlResult result = new XmlResult();

            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                if (countrycode == "")
                {
                    countrycode = GetCoutryCode();
                }

                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email},
                        {"firstname", firstname},
                        {"lastname", lastname},
                        {"organization", organization},
                        {"address", address},
                        {"telephonenumber", telephonenumber},
                        {"CountryCode", countrycode},
                        {"Occupation", Occupation}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "updateuserinfo");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Asks getmachineid for the machine id stored for an email; when the call succeeds, the id
        /// comes back as the text of the &lt;ReturnedData&gt; element in result.result.
        /// </summary>
        public XmlResult GetMachineId(string email)
        {
            XmlResult result = new XmlResult();
            // GetResponse also resets success to false before posting, so this only matters for
            // the early network-failure return.
            result.success = false;
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "getmachineid");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Stores a new machine id for an email; the form key here is "machineid" in lower case,
        /// while SignUp, SignIn2 and the activate and deactivate calls send "machineId".
        /// </summary>
        public XmlResult UpdateMachineId(string email, string machineid)
        {
            XmlResult result = new XmlResult();

            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email},                        
                        {"machineid", machineid}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "updatemachineid");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Lists available upgrade packages. Only the authentication field is sent, so the body is
        /// just "&amp;authentizationcode=…", and GetUpgradePackagesResponse turns the reply into a
        /// &lt;PackagesInfo&gt; document.
        /// </summary>
        public XmlResult GetUpgradePackages()
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetUpgradePackagesResponse(result, POST_DATA, "getupgradepackages");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }





        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes of input as lowercase hex; the 16-byte digest always
        /// gives 32 characters, and the same password always maps to the same string, which is what
        /// the server compares.
        /// </summary>
        private string GetMd5Hash(MD5 md5Hash, string input)
        {

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" writes each byte as two lowercase hex digits with a leading zero, so byte
                // 10 becomes "0a" and byte 255 becomes "ff".
                sBuilder.Append(data[i].ToString("x2"));
            }
            // Return the hexadecimal string.
            return sBuilder.ToString();
        }
        /// <summary>
        /// Signs in with email and the MD5 hex of the password through the login function; success
        /// requires a Success status and ReturnedData other than "-999".
        /// </summary>
        public XmlResult SignIn(string email, string password)
        {
            XmlResult result = new XmlResult();
            result.success = false;
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                //convert post values to md5. Web site does not like u
                string md5Password = password;
                using (MD5 md5Hash = MD5.Create())
                {
                    md5Password = GetMd5Hash(md5Hash, password);
                }

                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email},
                        {"password", md5Password}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "login");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Signs in by email and machine id instead of a password, through login2; nothing is
        /// hashed.
        /// </summary>
        public XmlResult SignIn2(string email, string machineId)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email},
                        {"machineId", machineId}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "login2");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Asks checkexistinguser about an email. Success true means the server answered Success
        /// with ReturnedData other than "-999"; otherwise errorMessage holds the server's Exception
        /// text or a transport message.
        /// </summary>
        public XmlResult EmailExist(string email)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "checkexistinguser");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Sends both the old and the new password as MD5 hex so the server can match the old one
        /// against the hash stored at sign-up.
        /// </summary>
        public XmlResult ChangePassword(string email, string oldpassword, string newpassword)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                //convert post values to md5. Web site does not like u
                string md5OldPassword = oldpassword;
                string md5Newpassword = newpassword;
                using (MD5 md5Hash = MD5.Create())
                {
                    // ComputeHash can be called repeatedly on one MD5 instance; each call hashes
                    // only its own input, so both values are independent.
                    md5OldPassword = GetMd5Hash(md5Hash, oldpassword);
                    md5Newpassword = GetMd5Hash(md5Hash, newpassword);
                }
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email},
                        {"oldpassword", md5OldPassword},
                        {"newpassword", md5Newpassword}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "changepassword");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Sets a new password without the old one; the hash goes under the "password" key, the
        /// same key SignUp and SignIn use.
        /// </summary>
        public XmlResult UpdatePassword(string email, string newpassword)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                //convert post values to md5. Web site does not like u                
                string md5Newpassword = newpassword;
                using (MD5 md5Hash = MD5.Create())
                {
                    md5Newpassword = GetMd5Hash(md5Hash, newpassword);
                }
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email},                        
                        {"password", md5Newpassword}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "updatepassword");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }



        /// <summary>
        /// Sends the activation code exactly as the user entered it; for the server to accept it,
        /// it must equal what Demo_Activationcode produced for the same email at sign-up.
        /// </summary>
        public XmlResult ActivateUser(string email, string activationcode)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email},
                        {"activationcode", activationcode}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "activateuser");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Activates an account for a given machine id instead of an activation code.
        /// </summary>
        public XmlResult ActivateUser2(string email, string machineId)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email},
                        {"machineId", machineId}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "activateuser2");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Counterpart of ActivateUser2: posts the same email and machineId pair to deactiveuser2.
        /// </summary>
        public XmlResult DeactiveUser2(string email, string machineId)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"email", email},
                        {"machineId", machineId}
                    };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "deactiveuser2");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        //track logic
        public XmlResult Track_Session(string Email, string model_name, int CellCounts, int Rows, int Cols, int KC, int IGRIDV, DateTime session_start, DateTime session_end, int isEVRALIXModel, string product, int GVC, int ISEDINT)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {


                var arguments = new Dictionary<string, string>
                {
                    {"authentizationcode", authentizationcode},
                    {"Email",Email},
                    {"model_name",model_name},
                    {"CellCounts",CellCounts.ToString()},
                    {"Rows",Rows.ToString()},                    
                    {"Cols",Cols.ToString()},
                    {"KC",KC.ToString()},
                    {"IGRIDV",IGRIDV.ToString()},
                    {"session_start",session_start.ToString("yyyy-MM-dd HH:mm:ss")},
                    {"session_end",session_end.ToString("yyyy-MM-dd HH:mm:ss")},
                    {"isEVRALIXModel",isEVRALIXModel.ToString()},
                    {"product",product},
                    {"GVC",GVC.ToString()},
                    {"ISEDINT",ISEDINT.ToString()}
                };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "track_session");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Updates the model figures and end time of an existing session, identified by sessionid
        /// rather than by Email as in Track_Session.
        /// </summary>
        public XmlResult Track_UpdateSession(string sessionid, string model_name, int CellCounts, int Rows, int Cols, int KC, int IGRIDV, DateTime session_end, int isEVRALIXModel)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                {
                    {"authentizationcode", authentizationcode},
                    {"sessionid",sessionid},
                    {"model_name",model_name},
                    {"CellCounts",CellCounts.ToString()},
                    {"Rows",Rows.ToString()},
                    {"Cols",Cols.ToString()},
                    {"KC",KC.ToString()},
                    {"IGRIDV",IGRIDV.ToString()},
                    {"session_end",session_end.ToString("yyyy-MM-dd HH:mm:ss")},
                    {"isEVRALIXModel",isEVRALIXModel.ToString()}
                };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "track_updatesession");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Records only the end time of a session; note that the key here is "sessionend", while
        /// Track_UpdateSession sends "session_end".
        /// </summary>
        public XmlResult Track_SessionEnd(string sessionid, DateTime sessionend)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                {
                    {"authentizationcode", authentizationcode},
                    {"sessionid",sessionid},
                    {"sessionend",sessionend.ToString("yyyy-MM-dd HH:mm:ss") }
                };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "updatetracksessionend");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Sends one log line for a session as separate logtime and logcontent fields;
        /// Track_Modules calls this as its last step.
        /// </summary>
        public XmlResult Track_Logs(string sessionid, DateTime logtime, string logcontent)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                {
                    {"authentizationcode", authentizationcode},
                    {"sessionid",sessionid},
                    {"logtime",logtime.ToString("yyyy-MM-dd HH:mm:ss") },
                    {"logcontent",logcontent }
                };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "track_logs");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }


        /// <summary>
        /// Posts a batch of rows to insertMultiTrackLogs in the same shape that
        /// Track_MultiLogs_Access uses: a counts field plus keys row1 to rowN, each holding
        /// "time#content".
        /// </summary>
        public XmlResult Track_MultiLogs(string sessionid, DateTime logtime, string logcontent)
        {
            XmlResult result = new XmlResult();
            // The number of rows generated below; it is also sent as counts, so with 2 the body
            // carries counts=2, row1 and row2.
            int rows = 2;
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                    {
                        {"authentizationcode", authentizationcode},
                        {"sessionid",sessionid},
                        {"counts",rows.ToString() },
                    };
                for (int i = 1; i <= rows; i++)
                {
                    // Each value is "yyyy-MM-dd HH:mm:ss#content"; the first "#" separates the
                    // timestamp from the text.
                    arguments.Add("row" + i.ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#" + "ModuleTypeTest:ModuleName" + i.ToString());
                }
                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "insertMultiTrackLogs");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Uploads every log row stored in the local Access database, session by session, in
        /// batches of at most 100. The rows of each batch are deleted once the server accepts it.
        /// The returned result reflects the last batch sent, or -1 for a missing file or an
        /// exception.
        /// </summary>
        public XmlResult Track_MultiLogs_Access()
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }            
            
            DateTime logtime;
            string logcontent;
            
            string userfolder = "";
            // The database path uses the same parent-of-common-documents base and vendor folder as
            // GetLogPath, but reads the current gSoftwareName and gSoftwareVersion, so
            // InitializeSoftware affects it.
            DirectoryInfo d = new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments));
            userfolder = d.Parent.FullName;            
            string filepathname = string.Format("{0}\\{1}\\{2}\\{3}", userfolder,"EVRALIX", gSoftwareName + gSoftwareVersion, "eems.mdb");

            // The network check comes first, so an offline machine gets -2 even when the database
            // file is also missing.
            if(!File.Exists(filepathname))
            {
                result.success = false;
                result.error = -1;
                result.errorMessage = "File " + filepathname + "does not exists";
                return result;
            }

            // Jet OLEDB 4.0 is a 32-bit provider, so this only opens the database when the host
            // process runs as 32-bit.
            var connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filepathname + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD";


            try
            {
                // Create connection
                OleDbConnection connection = new OleDbConnection(connectionString);

                connection.Open();
                
                // Collects each distinct session id once, in ascending order; each is then
                // processed independently below.
                string sql = "Select distinct sessionId from evralix_track_logs order by sessionId";
                OleDbCommand cmd1 = new OleDbCommand();
                cmd1.CommandText = sql;
                cmd1.Connection = connection;
                DataTable dt = new DataTable();
                OleDbDataAdapter da1 = new OleDbDataAdapter(cmd1);
                da1.Fill(dt);

                string session = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    session = dt.Rows[i]["sessionId"].ToString();

                    // OleDb binds "?" placeholders by position, not by name, so the parameter
                    // added below is the one used for the first "?".
                    sql = "Select * from evralix_track_logs where sessionid=? order by logTime";
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.CommandText = sql;
                    cmd.Connection = connection;
                    cmd.Parameters.AddWithValue("sessionid", dt.Rows[i]["sessionId"]);
                    DataTable dt1 = new DataTable();
                    OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                    da.Fill(dt1);

                    Dictionary<string, string> list = new Dictionary<string, string>();

                    // Counts the rows in the current batch, not in the session; it goes back to 0
                    // after each upload.
                    int counter = 0;
                    for (int j=0; j < dt1.Rows.Count; j++)
                    {
                        // The value is turned into text and parsed back with the current culture,
                        // so the stored date must be readable in that culture or the whole upload
                        // stops in the catch.
                        logtime = DateTime.Parse(dt1.Rows[j]["logtime"].ToString());
                        logcontent = dt1.Rows[j]["logcontent"].ToString();

                        counter = counter + 1;
                        // Keys run row1, row2, … within a batch, e.g. the third row of a batch
                        // becomes row3 = "yyyy-MM-dd HH:mm:ss#content".
                        list.Add(string.Format("row{0}", counter), string.Format("{0}#{1}", logtime.ToString("yyyy-MM-dd HH:mm:ss"), logcontent));

                        // A batch is flushed when it reaches 100 rows or at the session's last
                        // row. For example, 250 rows give flushes at j = 99, 199 and 249, with
                        // counts of 100, 100 and 50.
                        if (counter == 100 || j == dt1.Rows.Count -1)
                        {
                            // These fields are added after the row entries, so in the body they
                            // follow the rows; their names cannot clash with the rowN keys.
                            list.Add("authentizationcode", authentizationcode);
                            list.Add("sessionid", session);
                            list.Add("counts", counter.ToString());

                            var POST_DATA = list.Aggregate("",
                               (data, next) =>
                               string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                            // Each batch overwrites result, so an earlier failed batch is not
                            // visible once a later one succeeds; uploading continues after a
                            // failure either way.
                            GetResponse(result, POST_DATA, "insertmultitracklogs");

                            // Reset before the delete so that the next batch starts numbering at
                            // row1 whatever happens below.
                            counter = 0;
                            list.Clear();

                            // Rows are deleted only for a batch the server accepted; rows from a
                            // rejected batch stay in the table and are sent again on the next
                            // call.
                            if (result.success)
                            {
                                // Because rows are read in logTime order, deleting everything up
                                // to the last uploaded row's time removes the rows of this batch
                                // and of every earlier one in the session.
                                sql = "Delete from evralix_track_logs where sessionid=? and logtime<=?";
                                OleDbCommand cmd2 = new OleDbCommand
                                {
                                    CommandText = sql,
                                    Connection = connection
                                };
                                cmd2.Parameters.AddWithValue("sessionid", dt.Rows[i]["sessionId"]);
                                // logtime still holds the time of the batch's last row; a typed
                                // Date parameter avoids the string conversion used when reading.
                                cmd2.Parameters.Add("logtime", OleDbType.Date).Value = logtime;
                                cmd2.ExecuteNonQuery();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, including an open, query or parse error, sets error -1 here and
                // stops the remaining sessions; batches already uploaded and deleted stay deleted.
                result.success = false;
                result.error = -1;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Sends which model components a session uses as integer flags, one form field per flag,
        /// to track_parameters.
        /// </summary>
        public XmlResult Track_Parameters(string sessionid,
            int isSalinity, int isTemperature, int isDye, int isShelfish,int isSediments,int isToxics,int isWQ,int isWave,int isLPT)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                {
                    {"authentizationcode", authentizationcode},
                    {"sessionid",sessionid},
                    {"isSalinity", isSalinity.ToString()},
                    {"isTemperature", isTemperature.ToString()},
                    {"isDye", isDye.ToString()},
                    {"isShelfish", isShelfish.ToString()},
                    {"isSediments", isSediments.ToString()},
                    {"isToxics", isToxics.ToString()},
                    {"isWQ", isWQ.ToString()},
                    {"isWave", isWave.ToString()},
                    {"isLPT", isLPT.ToString()}
                };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "track_parameters");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Sends a wider set of model parameters by position from pars. pars[0] must be the session
        /// id and indexes 1 to 75 must exist, or the IndexOutOfRangeException ends in the catch
        /// with success false.
        /// </summary>
        public XmlResult Track_Parameters2(ref string[] pars)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                // Each value is sent as given, so the caller formats numbers; the grouping
                // comments below only mark which block of parameters the following keys belong to.
                var arguments = new Dictionary<string, string>
                {
                    {"authentizationcode", authentizationcode},
                    {"sessionid",pars[0]},

                    {"isSalinity", pars[1]},
                    {"isTemperature", pars[2]},
                    {"isDye", pars[3]},
                    {"isShelfish", pars[4]},
                    {"isSediments", pars[5]},
                    {"isToxics", pars[6]},
                    {"isWQ", pars[7]},
                    {"isWave", pars[8]},
                    {"isLPT", pars[9]},

                    //GC
                    {"ICONTINUE", pars[10] },
                    {"ISDRY", pars[11] },
                    {"ISQQ", pars[12] },
                    {"ISVEG", pars[13] },
                    {"NTC", pars[14] },
                    {"NTSPTC", pars[15] },
                    {"DTSSFAC", pars[16] },
                    {"DTSSDHDT", pars[17] },
                    {"ISMASK", pars[18] },
                    {"ISCONNECT", pars[19] },
                    {"KSig", pars[20] },
                    {"HMin", pars[21] },
                    {"HDRY", pars[22] },
                    {"AHO", pars[23] },
                    {"AHD", pars[24] },
                    {"AVO", pars[25] },
                    {"ABO", pars[26] },
                    {"ISSTAB", pars[27] },
                    {"mTide", pars[28] },

                    //GD
                    {"NWSER", pars[29] },
                    {"NASER", pars[30] },
                    {"ISCHAN", pars[31] },

                    //GW
                    {"NPBS", pars[32] },
                    {"NPBW", pars[33] },
                    {"NPBE", pars[34] },
                    {"NPBN", pars[35] },
                    {"NPFOR", pars[36] },
                    {"NPSER", pars[37] },

                    //GX
                    {"NTOX", pars[38] },

                    //GS
                    {"NSED", pars[39] },
                    {"NSND", pars[40] },

                    //WLD
                    {"NQSIJ", pars[41] },
                    {"NQJPIJ", pars[42] },
                    {"NQSER", pars[43] },
                    {"NQWR", pars[44] },
                    {"NQWRSR", pars[45] },

                    //GSH
                    {"ISEDBINT", pars[46] },
                    {"NSEDFLUME", pars[47] },
                    {"ISEDVW", pars[48] },
                    {"KB", pars[49] },
                    {"ISBEDSTR", pars[50] },
                    {"ISBSDIAM", pars[51] },
                    {"ISEDDT", pars[52] },
                    {"IBMECH", pars[53] },
                    {"IMORPH", pars[54] },
                    {"HBEDMAX", pars[55] },

                    //GT
                    {"TEMO", pars[56] },
                    {"ISICE", pars[57] },
                    {"NISER", pars[58] },
                    {"CDICE", pars[59] },
                    {"SOLAR_LNG", pars[60] },
                    {"SOLAR_LAT", pars[61] },
                    {"COMPUTESR", pars[62] },
                    {"IEVAP", pars[63] },
                    {"SWRATNF", pars[64] },
                    {"SWRATNS", pars[65] },
                    {"FSWRATF", pars[66] },
                    {"TEMTHKO", pars[67] },
                    {"TEMBO", pars[68] },
                    {"HTBED1", pars[69] },
                    {"HTBED2", pars[70] },
                    {"iSpd", pars[71] },
                    {"NPD", pars[72] },
                    {"HFREOUT", pars[73] },

                    //GE
                    {"NCDFOUT", pars[74] },

                    //GD
                    {"UTMZ", pars[75] },

                };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "track_parameters2");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Links a module id to a session; Track_Modules calls this with the id obtained from
        /// GetTrack_Modules_ID.
        /// </summary>
        public XmlResult Track_SessionModule(string sessionid, string moduleId)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                {
                    {"authentizationcode", authentizationcode},
                    {"sessionid",sessionid},
                    {"moduleId",moduleId}
                };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "track_sessionmodule");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Resolves a module type and name to the server's module id. It returns the id text on
        /// success and "-999" when offline, on any exception, or when the server reports no success
        /// or itself returns "-999".
        /// </summary>
        public string GetTrack_Modules_ID(string module_type,string module_name)
        {
            string resUrl = "";
            if (!NetworkInterface.GetIsNetworkAvailable())
            {                
                return "-999";
            }
            try
            {
                var arguments = new Dictionary<string, string>
                {
                    {"authentizationcode", authentizationcode},
                    {"module_type",module_type},
                    {"module_name",module_name}
                };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));

                // Posts to Settings.demoUrl like GetResponse, but reads the reply itself because
                // it returns the bare ReturnedData string instead of filling an XmlResult.
                resUrl = Flexnet.WrapperDongle.Helpers.Settings.demoUrl + "get_track_modules_id";
                
                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(resUrl);

                httpWReq.Method = "POST";
                // ContentLength is the UTF-8 byte count, matching the StreamWriter's default UTF-8
                // output without a byte-order mark; a mismatch would make the request fail when
                // the stream is closed or the response is read.
                httpWReq.ContentLength = Encoding.UTF8.GetByteCount(POST_DATA);
                httpWReq.ContentType = "application/x-www-form-urlencoded";
                using (var streamWriter = new StreamWriter(httpWReq.GetRequestStream()))
                {
                    streamWriter.Write(POST_DATA);
                }

                using (var httpResponse = (HttpWebResponse)httpWReq.GetResponse())
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var jsonSerializer = new JavaScriptSerializer();
                    var Json = streamReader.ReadToEnd();


                    DemoRespone re = (DemoRespone)jsonSerializer.Deserialize(Json, typeof(DemoRespone));
                    // A null Status or ReturnedData throws here; the catch then logs it and
                    // returns "-999".
                    if (re.Status.CompareTo("Success") == 0 && re.ReturnedData.CompareTo("-999") != 0)
                    {
                        return re.ReturnedData;
                    }   
                    
                }
                return "-999";
            }            
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return "-999";
            }        
        }
        /// <summary>
        /// Records a module use in three steps: split logcontent into type and name, resolve the
        /// module id, link it to the session, then store the log line. It stops at the first step
        /// that fails.
        /// </summary>
        public XmlResult Track_Modules(string sessionid, DateTime logtime, string logcontent)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                // "Hydro: Solver" splits into "Hydro" and " Solver" and is trimmed to
                // "Hydro"/"Solver"; a text with no colon or with two colons, such as "a:b:c", is
                // rejected.
                string[] strs = logcontent.Split(':');
                if (strs.Length != 2)
                {
                    result.success = false;                    
                    result.errorMessage = "Invalid log content. The format must be moduletype: modulename";
                    return result;
                }
                // A "-999" reply covers no network, a server refusal and an exception alike, so
                // this message does not say which of them happened.
                string module_id = GetTrack_Modules_ID(strs[0].Trim(), strs[1].Trim());
                if (module_id == "-999")
                {
                    result.success = false;                   
                    result.errorMessage = "Could not get track_modules_id.";
                    return result;
                }

                // result is replaced by the returned object, so on success the final value comes
                // from Track_Logs and not from this call.
                result = Track_SessionModule(sessionid, module_id);

                if (result.success == false)
                {
                    result.success = false;                    
                    result.errorMessage = "Could not insert into Track_SessionModule.";
                    return result;
                }

                // The original logcontent, including the colon, is stored, not the trimmed parts.
                result = Track_Logs(sessionid, logtime, logcontent);
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }
        

        /// <summary>
        /// Sends a one-off survey of use areas and interests as 0/1-style integers plus free text
        /// to createsurvey.
        /// </summary>
        public XmlResult CreateSurvey(string Email, int UseFor_Reservoir, int UseFor_Rivers, int UseFor_Estuaries,
            int UseFor_Coastal, int UseFor_Ocean, int UserFor_Wetlands, int UserFor_Analysis, int UserFor_Others,
            int Interest_Hydrodynamics, int Interest_Waves, int Interest_Sediment, int Interest_WQ, int Interest_Toxics,
            int Interest_Ice, int Interest_LPT, int Interest_Oil, int Interest_2D, int Interest_3D, int Interest_Curvlinear,
            int Interest_Cartesian, string suggestion)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {


                // suggestion.ToString() throws on a null suggestion, which ends in the catch with
                // success false and the exception message.
                var arguments = new Dictionary<string, string>
                {
                    {"authentizationcode", authentizationcode},
                    {"Email",Email},
                    {"UseFor_Reservoir",UseFor_Reservoir.ToString()},
                    {"UseFor_Rivers",UseFor_Rivers.ToString()},
                    {"UseFor_Estuaries",UseFor_Estuaries.ToString()},
                    {"UseFor_Coastal",UseFor_Coastal.ToString()},
                    {"UseFor_Ocean",UseFor_Ocean.ToString()},
                    {"UserFor_Wetlands",UserFor_Wetlands.ToString()},
                    {"UserFor_Analysis",UserFor_Analysis.ToString()},
                    {"UserFor_Others",UserFor_Others.ToString()},
                    {"Interest_Hydrodynamics",Interest_Hydrodynamics.ToString() },
                    {"Interest_Waves",Interest_Waves.ToString() },
                    {"Interest_Sediment",Interest_Sediment.ToString() },
                    {"Interest_WQ",Interest_WQ.ToString() },
                    {"Interest_Toxics",Interest_Toxics.ToString() },
                    {"Interest_Ice",Interest_Ice.ToString() },
                    {"Interest_LPT",Interest_LPT.ToString() },
                    {"Interest_Oil",Interest_Oil.ToString() },
                    {"Interest_2D",Interest_2D.ToString() },
                    {"Interest_3D",Interest_3D.ToString() },
                    {"Interest_Curvlinear",Interest_Curvlinear.ToString() },
                    {"Interest_Cartesian",Interest_Cartesian.ToString() },
                    {"suggestion",suggestion.ToString() }
                };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "createsurvey");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Asks the server's isdsimodel function whether the described model qualifies and returns
        /// only the success flag. False covers a negative answer, no network, an exception, and a
        /// ReturnedData of "-999".
        /// </summary>
        public bool IsEVRALIXModel(int ActiveIJ, int AREA, int Xc, int Yc, int nTran, int ISTRAN1,int ISTRAN2, int ISTRAN3, int ISTRAN4, int ISTRAN5, int ISTRAN6, int ISTRAN7, int ISTRAN8, int ISTRAN9, int ISTRAN10,int ISTRAN11, int ISTRAN12, string Others)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                // Unlike the other request methods, the offline case is also written to the log,
                // since the caller only gets a bool and never sees the message.
                WriteLog(result.errorMessage);
                return result.success;
            }
            try
            {


                var arguments = new Dictionary<string, string>
                {
                    {"authentizationcode", authentizationcode},
                    {"ActiveIJ",ActiveIJ.ToString()},
                    {"AREA",AREA.ToString()},
                    {"Xc",Xc.ToString()},
                    {"Yc",Yc.ToString()},
                    {"nTran",nTran.ToString() },
                    {"ISTRAN1",ISTRAN1.ToString()},
                    {"ISTRAN2",ISTRAN2.ToString()},
                    {"ISTRAN3",ISTRAN3.ToString()},
                    {"ISTRAN4",ISTRAN4.ToString()},
                    {"ISTRAN5",ISTRAN5.ToString()},
                    {"ISTRAN6",ISTRAN6.ToString()},
                    {"ISTRAN7",ISTRAN7.ToString()},
                    {"ISTRAN8",ISTRAN8.ToString()},
                    {"ISTRAN9",ISTRAN9.ToString()},
                    {"ISTRAN10",ISTRAN10.ToString()},
                    {"ISTRAN11",ISTRAN11.ToString()},
                    {"ISTRAN12",ISTRAN12.ToString()},
                    {"Others",Others}
                };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "isdsimodel");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result.success;
        }

        /// <summary>
        /// Sends a numeric rating and free text to createfeedback; a null suggestion throws in the
        /// initializer and ends in the catch.
        /// </summary>
        public XmlResult CreateFeedback(string Email,int rate, string suggestion)
        {
            XmlResult result = new XmlResult();
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.success = false;
                result.error = -2;
                result.errorMessage = MessagesResource.NetworkError;
                return result;
            }
            try
            {
                var arguments = new Dictionary<string, string>
                {
                    {"authentizationcode", authentizationcode},
                    {"Email",Email},
                    {"rate",rate.ToString()},                    
                    {"suggestion",suggestion.ToString() }
                };

                var POST_DATA = arguments.Aggregate("",
                                                    (data, next) =>
                                                    string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                GetResponse(result, POST_DATA, "createfeedback");
            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return result;
        }


        /// <summary>
        /// Returns the text of the first &lt;ReturnedData&gt; element found anywhere in strXML, or
        /// "-999" when there is none.
        /// </summary>
        public string ReturnedData(string strXML)
        {
            using (var reader = new StringReader(strXML))
            using (var xmlReader = new XmlTextReader(reader))
            {
               // With no resolver, external entities and DTDs referenced by the input are not
               // fetched while reading.
               xmlReader.XmlResolver = null;
               while (xmlReader.Read())
               {                                       
                  // Matches the first start tag with this exact, case-sensitive name at any depth;
                  // later elements of the same name are ignored.
                  if (xmlReader.IsStartElement() && xmlReader.Name == "ReturnedData")
                  {
                     // ReadString joins the element's text and CDATA up to the first child element
                     // or end tag, so for "<ReturnedData>42</ReturnedData>" it returns "42".
                     return xmlReader.ReadString();
                  }
               }
            }                
            // Same "-999" marker that the server uses and that GetResponse treats as failure.
            return "-999";
        }
        /// <summary>
        /// Checks an address against a fixed pattern: the local part and each domain label must
        /// start and end with a letter or digit, and the address must end with a 2-to-9-letter
        /// top-level domain.
        /// </summary>
        public bool IsValidEmail(string email)
        {
            Regex regex = new Regex(@"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$");
            // Null or empty input returns false before the regex runs, so the regex never sees
            // null.
            return (!string.IsNullOrEmpty(email) && regex.IsMatch(email));            
        }
        

        ////////////////////Private Functions//////////////////////////

        private void GetResponse(XmlResult result, string postDataString, string function)
        {
            // Posts postDataString to Settings.demoUrl plus function, parses the JSON reply as
            // DemoRespone and reports the outcome on result; every exception is caught, logged and
            // turned into success false, so callers never see one.
            try
            {
                // Starting from false means every path that does not reach the success branch,
                // including one that throws, leaves the result failed.
                result.success = false;
                string postUrl = Settings.demoUrl + function;
                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(postUrl);

                httpWReq.Method = "POST";
                httpWReq.ContentLength = Encoding.UTF8.GetByteCount(postDataString);
                httpWReq.ContentType = "application/x-www-form-urlencoded";
                // ServicePointManager.SecurityProtocol is process-wide, so this also forces TLS
                // 1.2 for later requests made anywhere in the process, including
                // GetUserInfoResponse and GetUpgradePackagesResponse, which do not set it.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // If opening or writing the request stream fails, the request is rebuilt and sent
                // once more; a second failure goes to the outer catch.
                try
                {
                    using (var streamWriter = new StreamWriter(httpWReq.GetRequestStream()))
                    {
                        streamWriter.Write(postDataString);
                    }
                } catch (Exception ex)
                {
                    // An HttpWebRequest whose request stream failed cannot be reused, so a fresh
                    // one with the same method, length and content type is created.
                    httpWReq = (HttpWebRequest)WebRequest.Create(postUrl);
                    httpWReq.Method = "POST";
                    httpWReq.ContentLength = Encoding.UTF8.GetByteCount(postDataString);
                    httpWReq.ContentType = "application/x-www-form-urlencoded";
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    using (var streamWriter = new StreamWriter(httpWReq.GetRequestStream()))
                    {
                        streamWriter.Write(postDataString);
                    }
                    // The first attempt's message is kept even when the retry works, so a
                    // successful result can still carry a non-empty errorMessage.
                    result.errorMessage = ex.Message;
                }
                        
                using (var httpResponse = (HttpWebResponse)httpWReq.GetResponse())
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var jsonSerializer = new JavaScriptSerializer();
                    var Json = streamReader.ReadToEnd();
                    

                    // JavaScriptSerializer maps the reply's Status, ReturnedData and Exception
                    // members onto DemoRespone; an empty or non-JSON body throws and ends in the
                    // outer catch.
                    DemoRespone re = (DemoRespone)jsonSerializer.Deserialize(Json, typeof(DemoRespone));
                    // Success needs Status "Success" (ordinal, case-sensitive) and a ReturnedData
                    // that is non-null and not "-999"; the null checks keep a partial reply from
                    // throwing here.
                    if (re.Status != null && re.Status.CompareTo("Success") == 0 && re.ReturnedData != null && re.ReturnedData.CompareTo("-999") != 0)
                    {
                        result.success = true;
                        
                        XmlDocument xmlDoc = new XmlDocument();
                        StringBuilder sb = new StringBuilder();
                        // The payload is wrapped in one root element and must be valid XML
                        // content: "42" or "<id>5</id>" load fine, while a bare "&" or "<" makes
                        // LoadXml throw, and the outer catch then flips success back to false.
                        sb.Append("<ReturnedData>" + re.ReturnedData + "</ReturnedData>");
                        xmlDoc.LoadXml(sb.ToString());
                        result.result = xmlDoc;
                    }
                    else
                    {
                        // errorMessage takes the server's Exception text, which may be null when
                        // the server sent none.
                        result.success = false;
                        result.errorMessage = re.Exception;
                    }

                }
            }                
            catch (Exception ex)
            {
                // Besides the log file, the message is also written to the console, which only
                // shows up when the host has one.
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Posts like GetResponse but parses the reply as UserInfoRespone and rebuilds its fields
        /// into a &lt;UserInfo&gt; document. It has no retry and does not set the TLS protocol, and
        /// an exception leaves errorMessage untouched.
        /// </summary>
        private void GetUserInfoResponse(XmlResult result, string postDataString, string function)
        {
            try
            {
                result.success = false;
                string postUrl = Settings.demoUrl + function;
                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(postUrl);

                httpWReq.Method = "POST";
                httpWReq.ContentLength = Encoding.UTF8.GetByteCount(postDataString);
                httpWReq.ContentType = "application/x-www-form-urlencoded";
                using (var streamWriter = new StreamWriter(httpWReq.GetRequestStream()))
                {
                    streamWriter.Write(postDataString);
                }
                using (var httpResponse = (HttpWebResponse)httpWReq.GetResponse())
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var jsonSerializer = new JavaScriptSerializer();
                    var Json = streamReader.ReadToEnd();

                    UserInfoRespone re = (UserInfoRespone)jsonSerializer.Deserialize(Json, typeof(UserInfoRespone));
                    // Status must be exactly "Success"; a null Status throws here and is handled
                    // by the catch below.
                    if (re.Status.CompareTo("Success") == 0 && re.ReturnedData != null)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        StringBuilder sb = new StringBuilder();
                        // Field values are concatenated as raw text, so a value containing "&" or
                        // "<" makes LoadXml throw and the call end as a failure.
                        sb.Append("<UserInfo>");
                        sb.Append("<FirstName>" + re.ReturnedData.FirstName + "</FirstName>");
                        sb.Append("<LastName>" + re.ReturnedData.LastName + "</LastName>");
                        sb.Append("<TelephoneNumber>" + re.ReturnedData.TelephoneNumber + "</TelephoneNumber>");
                        sb.Append("<Organization>" + re.ReturnedData.Organization + "</Organization>");
                        sb.Append("<OrganizationAddress>" + re.ReturnedData.OrganizationAddress + "</OrganizationAddress>");
                        sb.Append("<ActivationCode>" + re.ReturnedData.ActivationCode + "</ActivationCode>");
                        sb.Append("<CountryCode>" + re.ReturnedData.CountryCode + "</CountryCode>");
                        sb.Append("<MachineId>" + re.ReturnedData.ActivationCode + "</MachineId>");
                        sb.Append("<Occupation>" + re.ReturnedData.Occupation + "</Occupation>");
                        sb.Append("</UserInfo>");
                        // success is set only after LoadXml returns, so a malformed value never
                        // leaves a true result.
                        xmlDoc.LoadXml(sb.ToString());
                        result.result = xmlDoc;
                        result.success = true;
                    }
                    else
                    {
                        result.success = false;
                        result.errorMessage = re.Exception;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only success is changed and the message is logged; any errorMessage already on
                // the object is kept.
                result.success = false;
                WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// Posts like GetUserInfoResponse but parses a list of packages and writes one
        /// &lt;Package&gt; element per entry under &lt;PackagesInfo&gt;, keeping the reply's order.
        /// </summary>
        private void GetUpgradePackagesResponse(XmlResult result, string postDataString, string function)
        {
            try
            {
                result.success = false;
                string postUrl = Settings.demoUrl + function;
                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(postUrl);

                httpWReq.Method = "POST";
                httpWReq.ContentLength = Encoding.UTF8.GetByteCount(postDataString);
                httpWReq.ContentType = "application/x-www-form-urlencoded";
                using (var streamWriter = new StreamWriter(httpWReq.GetRequestStream()))
                {
                    streamWriter.Write(postDataString);
                }
                using (var httpResponse = (HttpWebResponse)httpWReq.GetResponse())
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var jsonSerializer = new JavaScriptSerializer();
                    var Json = streamReader.ReadToEnd();

                    PackageRespone re = (PackageRespone)jsonSerializer.Deserialize(Json, typeof(PackageRespone));
                    if (re.Status.CompareTo("Success") == 0 && re.ReturnedData != null)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        StringBuilder sb = new StringBuilder();
                        sb.Append("<PackagesInfo>");
                        // An empty list still succeeds, yielding just
                        // "<PackagesInfo></PackagesInfo>"; a null list goes to the else branch.
                        for (int i=0; i < re.ReturnedData.Count; i++)
                        {
                            sb.Append("<Package>");
                            sb.Append("<idversion>" + re.ReturnedData[i].idversion + "</idversion>");
                            sb.Append("<product>" + re.ReturnedData[i].product + "</product>");
                            sb.Append("<versiondate>" + re.ReturnedData[i].versiondate + "</versiondate>");
                            sb.Append("<url>" + re.ReturnedData[i].url + "</url>");
                            sb.Append("<destination>" + re.ReturnedData[i].destination + "</destination>");
                            sb.Append("</Package>");
                        }
                        sb.Append("</PackagesInfo>");
                        xmlDoc.LoadXml(sb.ToString());
                        result.result = xmlDoc;
                        result.success = true;
                    }
                    else
                    {
                        result.success = false;
                        result.errorMessage = re.Exception;
                    }
                }
            }
            catch (Exception ex)
            {
                result.success = false;
                WriteLog(ex.Message);
            }
        }
        /// <summary>
        /// Asks the server's sendlogfileviaemail function to mail a message to emailTo, sending the
        /// logs text as the attachmentcontent field; the network check and error -2 sit inside the
        /// outer try here.
        /// </summary>
        public XmlResult SendEmail(string emailTo, string subject, string body, string logs)
        {
            XmlResult result = new XmlResult();
            
            try
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    try
                    {
                        // logs is sent inline as a form value, so the whole text is URL-encoded
                        // into the body; its size sets the request size.
                        var arguments = new Dictionary<string, string>
                        {
                            {"authentizationcode", authentizationcode},
                            {"subject", subject},
                            {"body", body},
                            {"address", emailTo},
                            {"attachmentcontent",logs}
                        };

                        var POST_DATA = arguments.Aggregate("",
                                                            (data, next) =>
                                                            string.Format("{0}&{1}={2}", data, next.Key, HttpUtility.UrlEncode(next.Value)));
                        GetResponse(result, POST_DATA, "sendlogfileviaemail");
                    }
                    catch (Exception kex)
                    {
                        // This inner catch records the message but, unlike the outer one, does not
                        // write it to the log file.
                        result.success = false;
                        result.errorMessage = kex.Message;
                    }
                }
                else
                {
                    result.success = false;
                    result.error = -2;
                    result.errorMessage = MessagesResource.NetworkError;
                }


            }
            catch (Exception ex)
            {
                result.success = false;
                result.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }

            return result;
        }
        /// <summary>
        /// Encrypts txt with the shared key. Empty or whitespace-only input is returned unchanged,
        /// so "  " comes back as "  ", and a null txt throws at Trim, which is not caught here.
        /// </summary>
        public string Encrypt(string txt)
        {
            if (txt.Trim() == "")
            {
                return txt;
            }
            return encryption.Encrypt(txt);            
        }
        /// <summary>
        /// Mirror of Encrypt: blank input is returned as is and a null txt throws at Trim; other
        /// input goes to the shared Encryption object.
        /// </summary>
        public string Decrypt(string txt)
        {
            if (txt.Trim() == "")
            {
                return txt;
            }
            return encryption.Decrypt(txt);
        }

        /// <summary>
        /// Appends one timestamped line to the log file. Any failure, such as a locked file, is
        /// swallowed so that logging can never break the calling operation.
        /// </summary>
        private void WriteLog(string msg)
        {
            try
            {
                if (gLogFile == "")
                {
                    return;
                }
                // Each line starts with the local time in 24-hour form followed by a fixed marker,
                // e.g. "… 15:05:09 Demo verion: <message>".
                string logStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Demo verion: " + msg;
                // The true argument opens the file for appending and creates it if missing; the
                // using block closes it after each line, so entries are written at once.
                using (StreamWriter file = new StreamWriter(gLogFile, true))
                {
                    file.WriteLine(logStr);
                }
            }
            catch
            {
            }
        }
    }
}
