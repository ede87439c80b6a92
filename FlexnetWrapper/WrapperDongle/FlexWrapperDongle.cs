using Flexnet.Wrapper.Dongle;
using Flexnet.WrapperDongle.Enums;
using Flexnet.WrapperDongle.Helpers;
using Flexnet.WrapperDongle.Objects;
using Flexnet.WrapperDongle.Objects.Activate;
using Flexnet.WrapperDongle.Objects.Deactivate;
using Flexnet.Wrapper.Signatures;
using Flexnet.Wrapper.Structs;
using Newtonsoft.Json;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;

namespace Flexnet.WrapperDongle
{
    /// <summary>
    /// COM-visible wrapper around the native licensing library: one instance owns one init handle
    /// set and one job handle, created lazily by Initialize and released by Cleanup through
    /// Dispose.
    /// </summary>
    [Guid("6399E2C8-63E4-4F31-823C-D256C17E7A13")]    
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class FlexWrapperDongle : IDisposable
    {
        #region fields
        private bool _disposed;
        private InitPropertyHandleStruct[] _initHandles;
        private JobHandleStruct _jobHandle;
        private VendorCodeStruct _vendorCode;
        private Encryption encryption = new Encryption("ENCRYPTION_KEY_PLACEHOLDER");

        /// <summary>
        /// License files live under the common application data folder, one subfolder per software
        /// name plus version, e.g. "EEMS8.3".
        /// </summary>
        public string gLicensePath = string.Format(@"{0}\{1}\", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "EVRALIX");
        public string gSoftwareName = "EEMS";
        public string gSoftwareVersion = "8.3";
        public string gReleaseNo = "Rel wrapper";
        /// <summary>
        /// Empty until GetLogPath runs; WriteLog discards messages while it stays empty, so errors
        /// raised before the first successful Initialize are not logged.
        /// </summary>
        private string gLogFile = "";
        #endregion

        #region properties
        public string FulfillmentId { get; set; }

        public bool JobCreated
        {
            // The Equals(null) test on a struct is always false, so this reduces to checking that
            // the native job pointer is non-zero.
            get { return !_jobHandle.Equals(null) && !_jobHandle.Value.Equals(IntPtr.Zero); }
        }

        public bool Initialized
        {
            // True once InitHandle has stored the property handle array; CleanupHandle sets it
            // back to null.
            get { return _initHandles != null && _initHandles.Length != 0; }
        }
        #endregion

        #region Api
        public FlexWrapperDongle()
        {

        }
        /// <summary>
        /// Clean up after the wrapper was used
        /// </summary>
        ~FlexWrapperDongle()
        {
            Dispose(false);
        }


        #endregion
        #region functions
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Native handles are released only on an explicit Dispose; the finalizer path skips
        /// Cleanup and just marks the object disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                Cleanup();
            }
            _disposed = true;
        }

        /// <summary>
        /// Activates an activation ID through the web service and writes the returned license text
        /// as .lic files. Error codes used: -2 no network, -6 missing ID or exception, -1 service
        /// failure with details, -3 and -7 specific service errors, -5 any other failure.
        /// </summary>
        public XmlResult ActivateProduct(string activationId, string nodeLockId = "", string myLicensePath = "")
        {
            XmlResult xmlResult = new XmlResult();
            xmlResult.success = false;
            try
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    if (string.IsNullOrEmpty(activationId))
                    {
                        xmlResult.success = false;
                        xmlResult.error = -6;
                        xmlResult.errorMessage = "Please enter activation ID.";
                        return xmlResult;
                    }
                    try
                    {
                        if (!Initialized || !JobCreated)
                        {
                            Initialize();
                        }
                        // An empty path falls back to gLicensePath plus name and version, matching
                        // the folder Initialize creates and points the job at.
                        if (myLicensePath.Trim() == "")
                        {
                            if (gSoftwareName != null && gSoftwareVersion != null)
                            {
                                myLicensePath = (gSoftwareName + gSoftwareVersion);
                            }
                            myLicensePath = Path.Combine(gLicensePath, myLicensePath);
                        }
                        if (!Directory.Exists(myLicensePath))
                        {
                            Directory.CreateDirectory(myLicensePath);
                        }
                        // Without an explicit node-lock ID the native string host ID of this
                        // machine is sent instead.
                        if (nodeLockId == null || nodeLockId.Trim() == "")
                        {
                            nodeLockId = GetNodeLockId();
                        }
                        NameValueCollection param = new NameValueCollection();
                        UpdateClientInfo(param, nodeLockId, true);
                        param.Add("activationId", activationId);
                        // Turns off the Expect: 100-continue handshake for every request in the
                        // process, not only this one, so the form post is sent in a single round
                        // trip.
                        ServicePointManager.Expect100Continue = false;
                        WebClient wc = new WebClient();

                        byte[] response = wc.UploadValues(Settings.proxyUrl + "?call=activateproduct", param);
                        string sarra = Encoding.Default.GetString(response);

                        // These settings are never passed to DeserializeObject here, so default
                        // Json.NET handling applies.
                        JsonSerializerSettings settings = new JsonSerializerSettings();
                        settings.MissingMemberHandling = MissingMemberHandling.Ignore;
                        ActivateResponse p = JsonConvert.DeserializeObject<ActivateResponse>(sarra);
                        // A null response, or a success with no ActivatedData, leaves success
                        // false with error 0 and no message.
                        if (p != null)
                        {
                            if (p.Status.CompareTo("Success") == 0)
                            {
                                if (p.ActivatedData != null)
                                {
                                    xmlResult.success = true;
                                    XmlDocument resultXML = new XmlDocument();
                                    StringBuilder fulfillids = new StringBuilder();
                                    // All existing .lic files in the folder are removed before the
                                    // new ones are written, so only the licenses from this
                                    // activation remain.
                                    DirectoryInfo di = new DirectoryInfo(myLicensePath);
                                    foreach (var fi in di.GetFiles())
                                    {
                                        if (fi.Extension.ToLower() == ".lic")
                                        {
                                            File.Delete(fi.FullName);
                                        }
                                    }
                                    fulfillids.Append("<fulfillmentIds>");
                                    foreach (var d in p.ActivatedData)
                                    {
                                        FulfillmentId = d.fulfillmentId;
                                        foreach (LicenseInfo li in d.licenseFiles)
                                        {
                                            // Files are named after the fulfillment ID, so several
                                            // license files under one fulfillment overwrite each
                                            // other and only the last one is kept.
                                            string fileName = FulfillmentId + ".lic";
                                            string licensePath = Path.Combine(myLicensePath, fileName);
                                            Common.WriteFile(licensePath, li.licenseText);
                                            // The values are concatenated without escaping; a path
                                            // or ID containing '<' or '&' makes LoadXml throw,
                                            // which the inner catch reports as -6.
                                            fulfillids.Append("<fileLocation>" + licensePath + "</fileLocation>");
                                            fulfillids.Append("<fulfillmentId>" + FulfillmentId + "</fulfillmentId>");
                                            fulfillids.Append("<UniqueId>" + d.uniqueId + "</UniqueId>");
                                        }
                                    }
                                    fulfillids.Append("</fulfillmentIds>");
                                    resultXML.LoadXml(fulfillids.ToString());
                                    xmlResult.result = resultXML;
                                }
                            }
                            else
                            {
                                xmlResult.success = false;
                                if (p.Error == -1)
                                {
                                    xmlResult.error = -1;
                                    // If failedData is null, the -1 result carries no message or
                                    // foreign data.
                                    if (p.Exception.failedData != null)
                                    {
                                        xmlResult.success = false;
                                        xmlResult.foreignData = new ForeignData()
                                        {
                                            foreignError = 1,
                                            foreignMessage = p.Exception.statusInfo.reason,
                                            failedResponse = Common.SerializeToXml(p.Exception.failedData)
                                        };
                                        xmlResult.errorMessage = p.Exception.failedData[0].reason;
                                    }
                                }
                                else if (p.Error == -3)
                                {
                                    xmlResult.error = -3;
                                    xmlResult.errorMessage = MessagesResource.FNOError;
                                }
                                else if (p.Error == -7)
                                {
                                    xmlResult.error = -7;
                                    xmlResult.errorMessage = MessagesResource.PhpError;
                                }
                                else
                                {
                                    xmlResult.error = -5;
                                    xmlResult.errorMessage = MessagesResource.FailedActivation;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        xmlResult.success = false;
                        xmlResult.error = -6;
                        xmlResult.errorMessage = ex.Message ;
                    }
                }
                else
                {
                    xmlResult.success = false;
                    xmlResult.error = -2;
                    xmlResult.errorMessage = MessagesResource.NetworkError;
                }
            }
            catch (Exception ex)
            {
                xmlResult.success = false;
                xmlResult.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return xmlResult;
        }

        /// <summary>
        /// Deactivates a fulfillment on the service and, on success, deletes local files whose full
        /// path contains the fulfillment ID.
        /// </summary>
        public XmlResult DeActivateProduct(string fulfillmentId, string uniqueId, string activationID)
        {
            XmlResult xmlResult = new XmlResult();
            xmlResult.success = false;
            try
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    try
                    {
                        if (string.IsNullOrEmpty(fulfillmentId))
                        {
                            xmlResult.success = false;
                            xmlResult.error = -6;
                            xmlResult.errorMessage = "Please enter fulfillment ID.";
                            return xmlResult;
                        }
                        if (string.IsNullOrEmpty(uniqueId))
                        {
                            xmlResult.success = false;
                            xmlResult.error = -6;
                            xmlResult.errorMessage = "Please enter unique ID.";
                            return xmlResult;
                        }
                        // Always true at this point, because both values were checked just above.
                        if (!string.IsNullOrEmpty(fulfillmentId) && !string.IsNullOrEmpty(uniqueId))
                        {

                            // Starts empty so it always resolves to the default name-plus-version
                            // folder; deactivation never uses a caller-supplied path.
                            string myLicensePath = "";
                            if (!Initialized || !JobCreated)
                            {
                                Initialize();
                            }
                            if (myLicensePath.Trim() == "")
                            {
                                if (gSoftwareName != null && gSoftwareVersion != null)
                                {
                                    myLicensePath = (gSoftwareName + gSoftwareVersion);
                                }
                                myLicensePath = Path.Combine(gLicensePath, myLicensePath);
                            }
                            NameValueCollection param = new NameValueCollection();

                            string HostId_Flexera_Generated = GetNodeLockId();
                            UpdateClientInfo(param, HostId_Flexera_Generated, false);

                            param.Add("fulfillmentId", fulfillmentId);
                            param.Add("uniqueId", uniqueId);
                            param.Add("Activation_ID", activationID);
                            ServicePointManager.Expect100Continue = false;
                            WebClient wc = new WebClient();
                            byte[] response = wc.UploadValues(Settings.proxyUrl + "?call=deactivateproduct", param);
                            string sarra = Encoding.Default.GetString(response);

                            JsonSerializerSettings settings = new JsonSerializerSettings();
                            settings.MissingMemberHandling = MissingMemberHandling.Ignore;
                            DeactivateResponse p = JsonConvert.DeserializeObject<DeactivateResponse>(sarra);
                            if (p != null)
                            {
                                if (p.Status.CompareTo("Success") == 0)
                                {
                                    xmlResult.success = true;
                                    if (p.ReturnedData != null)
                                    {
                                        xmlResult.result = Common.SerializeToXml(p.ReturnedData);
                                    }
                                    DirectoryInfo di = new DirectoryInfo(myLicensePath);
                                    foreach (var fi in di.GetFiles())
                                    {
                                        // This is a substring match on the full path, so a short
                                        // fulfillment ID can also delete unrelated files whose
                                        // names contain it.
                                        if (fi.FullName.Contains(fulfillmentId))
                                        {
                                            File.Delete(fi.FullName);
                                        }
                                    }
                                }
                                else
                                {
                                    xmlResult.success = false;
                                    if (p.Error == -1)
                                    {
                                        xmlResult.error = -1;
                                        if (p.Exception.failedData != null)
                                        {
                                            xmlResult.foreignData = new ForeignData()
                                            {
                                                foreignError = 1,
                                                foreignMessage = p.Exception.statusInfo.reason,
                                                failedResponse = Common.SerializeToXml(p.Exception.failedData)
                                            };
                                            
                                            xmlResult.errorMessage = p.Exception.failedData[0].reason;
                                        }
                                    }
                                    else if (p.Error == -3)
                                    {
                                        xmlResult.error = -3;
                                        xmlResult.errorMessage = MessagesResource.FNOError;
                                    }
                                    else if (p.Error == -7)
                                    {
                                        xmlResult.error = -7;
                                        xmlResult.errorMessage = MessagesResource.PhpError;
                                    }
                                    else
                                    {
                                        xmlResult.error = -5;
                                        xmlResult.errorMessage = MessagesResource.FailedDeactivation;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        xmlResult.success = false;
                        xmlResult.error = -6;
                        xmlResult.errorMessage = ex.Message;
                    }
                }
                else
                {
                    xmlResult.success = false;
                    xmlResult.error = -2;
                    xmlResult.errorMessage = MessagesResource.NetworkError;
                }
            }
            catch (Exception ex)
            {
                xmlResult.success = false;
                xmlResult.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }

            return xmlResult;
        }

        #region Initialization
        /// <summary>
        /// Changes only the name and version used for later paths; an existing job keeps the path
        /// it was given earlier.
        /// </summary>
        public void InitializeSoftware(string softwarename, string softwareversion)
        {
            gSoftwareName = softwarename;
            gSoftwareVersion = softwareversion;
        }

        /// <summary>
        /// Creates the license folder, initializes the native library once, and creates a job
        /// pointed at that folder. Failures are only logged, so callers must check Initialized and
        /// JobCreated themselves.
        /// </summary>
        public void Initialize()
        {
            try
            {
                string licensePath = Path.Combine(gLicensePath, gSoftwareName + gSoftwareVersion);
                if (!Directory.Exists(licensePath))
                {
                    Directory.CreateDirectory(licensePath);
                }
                if (!Initialized)
                {
                    InitHandle();
                }
                if (!JobCreated)
                {
                    var result = CreateJob();
                    if (!result.Equals(ResultEnum.Success))
                    {
                        WriteLog(GetExceptionString(result));
                    }
                    // Runs even if CreateJob failed; in that case SetAttributes returns
                    // JobHandleNull and that result is logged too.
                    var result2 = SetAttributes(licensePath);
                    if (!result2.Equals(ResultEnum.Success))
                    {
                        WriteLog(GetExceptionString(result2));
                    }
                }
                // The log path is set last, so failures earlier in this call are written only if a
                // previous call already set gLogFile.
                GetLogPath();
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
            }
        }
        /// <summary>
        /// Set Log Path 
        /// </summary>
        private void GetLogPath()
        {
            try
            {

                DirectoryInfo info = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments));
                string licensePath = Path.Combine(info.Parent.FullName, "EVRALIX", gSoftwareName + gSoftwareVersion);
                if (!Directory.Exists(licensePath))
                {
                    Directory.CreateDirectory(licensePath);
                }
                gLogFile = Path.Combine(licensePath, "PELRIRIO1.log");
            }
            catch
            {
                gLogFile = "";
            }



        }
        /// <summary>
        /// Same as Initialize(), but first sets name, version and release number. A job that
        /// already exists keeps its old license path.
        /// </summary>
        public void Initialize(string softwarename, string softwareversion, string relNo)
        {
            try
            {
                gSoftwareName = softwarename;
                gSoftwareVersion = softwareversion;
                gReleaseNo = relNo;
                string licensePath = Path.Combine(gLicensePath, gSoftwareName + gSoftwareVersion);
                if (!Directory.Exists(licensePath))
                {
                    Directory.CreateDirectory(licensePath);
                }
                if (!Initialized)
                {
                    InitHandle();
                }
                if (!JobCreated)
                {
                    var result = CreateJob();
                    if (!result.Equals(ResultEnum.Success))
                    {
                        WriteLog(GetExceptionString(result));
                    }
                    var result2 = SetAttributes(licensePath);
                    if (!result2.Equals(ResultEnum.Success))
                    {
                        WriteLog(GetExceptionString(result2));
                    }
                }
                GetLogPath();
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Appends one timestamped line per call and swallows every I/O error, so logging can never
        /// make a caller fail.
        /// </summary>
        private void WriteLog(string msg)
        {
            try
            {
                if (gLogFile == "")
                {
                    return;
                }
                var datetime = DateTime.Now;
                var smsg = datetime.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg;
                using (StreamWriter outputFile = new StreamWriter(gLogFile, true))
                {
                    outputFile.WriteLine(smsg);
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Checking in a license is when we return the rights back to the "floating pool."
        /// When a license is checked back in, it can then be checked out by another user.
        /// </summary>
        /// <returns></returns>
        public XmlResult CheckIn(string feature)
        {
            var xmlResult = new XmlResult();
            try
            {
                if (string.IsNullOrEmpty(feature))
                {
                    throw new Exception(Common.GetDescriptionForEnum(ResultEnum.FeaturePointerNull));
                }
                if (!Initialized || !JobCreated)
                {
                    Initialize();
                }
                // The unmanaged ANSI copy of the feature name is never freed, so each call keeps
                // its allocation.
                var fea = new LmCharPtrStruct()
                {
                    Value = Marshal.StringToHGlobalAnsi(feature)
                };
                // The native return value is ignored; success below compares Success with itself
                // and is therefore always true once this line is reached.
                FlexSignatures.lc_checkin(_jobHandle, fea, 0);
                xmlResult.success = ResultEnum.Success.Equals(ResultEnum.Success);
                if (!xmlResult.success)
                {
                    xmlResult.foreignData = GetForeignData(ResultEnum.Success);
                }
            }
            catch (Exception ex)
            {
                xmlResult.success = false;
                xmlResult.error = -1;
                xmlResult.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return xmlResult;
        }
        public string Decrypt(string strInput)
        {
            return encryption.Decrypt(strInput);
        }

        public string Encrypt(string strInput)
        {
            return encryption.Encrypt(strInput);
        }
        /// <summary>
        /// Get current status of the license. For example, it will report 
        /// the total number of licenses available, and how many are currently in-use.
        /// </summary>
        /// <returns></returns>
        public XmlResult GetStatus(string feature)
        {
            var xmlResult = new XmlResult();
            try
            {
                if (string.IsNullOrEmpty(feature))
                {
                    throw new Exception(Common.GetDescriptionForEnum(ResultEnum.FeaturePointerNull));
                }
                if (!Initialized || !JobCreated)
                {
                    Initialize();
                }
                var feature2 = new LmCharPtrStruct()
                {
                    Value = Marshal.StringToHGlobalAnsi(feature)
                };
                // The native return code is cast straight to ResultEnum; codes with no named
                // member show their number as the message.
                var result = (ResultEnum)FlexSignatures.lc_status(_jobHandle, feature2);
                xmlResult.success = result.Equals(ResultEnum.Success);
                if (!xmlResult.success)
                {
                    xmlResult.foreignData = GetForeignData(result);
                    xmlResult.errorMessage = Common.GetDescriptionForEnum(result);
                }
            }
            catch (Exception ex)
            {
                xmlResult.success = false;
                xmlResult.error = -6;
                xmlResult.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return xmlResult;
        }

        /// <summary>
        /// Only one ID list is sent: activation IDs take priority and fulfillment IDs are ignored
        /// whenever activationIds is not null.
        /// </summary>
        public XmlResult GetInfo(string[] activationIds, string[] fullfillmentIds)
        {
            XmlResult getFeaturesXml = new XmlResult();
            try
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    try
                    {
                        NameValueCollection param = new NameValueCollection();
                        StringBuilder activationId = new StringBuilder();
                        StringBuilder fullfillmentId = new StringBuilder();
                        if (activationIds != null)
                        {
                            int count = 0;
                            foreach (var acId in activationIds)
                            {
                                {
                                    if (!string.IsNullOrEmpty(acId))
                                    {
                                        activationId.Append(acId);
                                        count++;
                                        // The count includes only non-empty entries but is
                                        // compared with the full array length, so empty entries
                                        // can leave a trailing comma, e.g. {"A", ""} gives "A,".
                                        if (count < activationIds.Length)
                                        {
                                            activationId.Append(",");
                                        }
                                    }
                                }
                            }
                            if (activationId.Length > 0)
                            {
                                param.Add("activationId", activationId.ToString());
                            }
                        }
                        else if (fullfillmentIds != null)
                        {
                            int count = 0;
                            foreach (var fullid in fullfillmentIds)
                            {
                                {
                                    if (!string.IsNullOrEmpty(fullid))
                                    {
                                        fullfillmentId.Append(fullid);
                                        count++;
                                        if (count < fullfillmentIds.Length)
                                        {
                                            fullfillmentId.Append(",");
                                        }
                                    }
                                }

                            }
                            if (fullfillmentId.Length > 0)
                            {
                                param.Add("fulfillmentId", fullfillmentId.ToString());
                            }
                        }
                        else
                        {
                            // With neither list given, both keys are posted with null values.
                            param.Add("activationId", null);
                            param.Add("fulfillmentId", null);
                        }
                        string HostId_Flexera_Generated = GetNodeLockId();
                        UpdateClientInfo(param, HostId_Flexera_Generated, false);
                        ServicePointManager.Expect100Continue = false;
                        WebClient wc = new WebClient();
                        byte[] response = wc.UploadValues(Settings.proxyUrl + "?call=getinfo", param);
                        string sarra = Encoding.Default.GetString(response);
                        JsonSerializerSettings settings = new JsonSerializerSettings();
                        settings.MissingMemberHandling = MissingMemberHandling.Ignore;
                        GetInfoResponse p = JsonConvert.DeserializeObject<GetInfoResponse>(sarra, settings);
                        if (p != null)
                        {
                            if (p.Status.CompareTo("Success") == 0)
                            {
                                XmlDocument xmlResult = new XmlDocument();
                                StringBuilder xmlFeatures = new StringBuilder();
                                xmlFeatures.Append("<fulfillmentInfo>");
                                // A successful response with null ReturnedData throws here, and
                                // the inner catch reports it as -6.
                                foreach (var d in p.ReturnedData)
                                {
                                    xmlFeatures.Append("<fulfillmentID>");
                                    xmlFeatures.Append("<id>" + d.id + "</id>");
                                    if (d.fulfillmentDate != null)
                                    {
                                        xmlFeatures.Append("<fulfillmentDate>" + d.fulfillmentDate + "</fulfillmentDate>");
                                    }
                                    else
                                    {
                                        xmlFeatures.Append("<fulfillmentDate></fulfillmentDate>");
                                    }
                                    xmlFeatures.Append("<product>");
                                    xmlFeatures.Append("<productName>" + d.product.productName + "</productName>");
                                    xmlFeatures.Append("<productVersion>" + d.product.productVersion + "</productVersion>");
                                    xmlFeatures.Append("<seatsUsed>" + d.product.seatsUsed + "</seatsUsed>");
                                    xmlFeatures.Append("<seatsAvailable>" + d.product.seatsAvailable + "</seatsAvailable>");
                                    xmlFeatures.Append("<seatsTotal>" + d.product.seatsTotal + "</seatsTotal>");
                                    xmlFeatures.Append("</product>");
                                    xmlFeatures.Append("</fulfillmentID>");

                                }
                                xmlFeatures.Append("</fulfillmentInfo>");
                                xmlResult.LoadXml(xmlFeatures.ToString());
                                getFeaturesXml.result = xmlResult;
                            }
                            else
                            {
                                getFeaturesXml.success = false;
                                if (p.Error == -1)
                                {
                                    getFeaturesXml.foreignData = new ForeignData()
                                    {
                                        foreignError = -1,
                                        foreignMessage = p.Exception,
                                        failedResponse = Common.SerializeToXml(p.Exception)
                                    };
                                    getFeaturesXml.error = -1;
                                    getFeaturesXml.errorMessage = p.Exception;
                                }
                                else if (p.Error == -3)
                                {
                                    getFeaturesXml.error = -3;
                                    getFeaturesXml.errorMessage = MessagesResource.FNOError;
                                }
                                else if (p.Error == -7)
                                {
                                    getFeaturesXml.error = -7;
                                    getFeaturesXml.errorMessage = MessagesResource.PhpError;
                                }
                                else
                                {
                                    getFeaturesXml.error = -5;
                                    getFeaturesXml.errorMessage = MessagesResource.GetInfoError;
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        getFeaturesXml.success = false;
                        getFeaturesXml.error = -6;
                        getFeaturesXml.errorMessage = ex.Message;
                    }
                }
                else
                {
                    getFeaturesXml.success = false;
                    getFeaturesXml.error = -2;
                    getFeaturesXml.errorMessage = MessagesResource.NetworkError;
                }
            }
            catch (Exception ex)
            {
                getFeaturesXml.success = false;
                getFeaturesXml.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return getFeaturesXml;
        }

        /// <summary>
        /// Adds the fixed paging fields and the client description to the form. Machine details are
        /// collected only when IsGetClientInfo is true; otherwise they are sent as empty strings.
        /// The host ID is sent under two keys.
        /// </summary>
        private void UpdateClientInfo(NameValueCollection nav, string HostID_Flexera_Generated, bool IsGetClientInfo = false)
        {
            try
            {
                string Local_PC_User_Name = "";
                string Local_PC_Network_Name = "";
                string Local_PC_IP = "";
                string Local_PC_CPU_ID = "";
                string Platform_OS = "";
                string Local_PC_Organization = "";
                string Local_PC_Location = "";
                string HDD_Serial = "";
                if (IsGetClientInfo)
                {
                    Local_PC_User_Name = Common.getUserName();
                    Local_PC_Network_Name = Common.getNetworkName();
                    Local_PC_IP = Common.getLocalIPAddress();
                    Local_PC_CPU_ID = Common.getProcessorInfo();
                    Platform_OS = Common.getOperatingSystemInfo();
                    // Despite its field name, HDD_Serial holds the WMI disk model string, or
                    // "N/A".
                    HDD_Serial = Common.identifier("Win32_DiskDrive", "Model");
                    Common.Get_PC_Organization(out Local_PC_Organization, out Local_PC_Location);
                }
               
                nav.Add("batchSize", "1");
                nav.Add("pageNumber", "1");
                nav.Add("Local_PC_User_Name", Local_PC_User_Name);
                nav.Add("Local_PC_Network_Name", Local_PC_Network_Name);
                nav.Add("Local_PC_IP", Local_PC_IP);
                nav.Add("Local_PC_Organization", Local_PC_Organization);
                nav.Add("Local_PC_Location", Local_PC_Location);
                nav.Add("Local_PC_CPU_ID", Local_PC_CPU_ID);
                nav.Add("HDD_Serial", HDD_Serial);
                nav.Add("Platform_OS", Platform_OS);
                nav.Add("HostID_Flexera_Generated", HostID_Flexera_Generated);
                nav.Add("disk_serial_num", HostID_Flexera_Generated);
                nav.Add("ReleaseNo", gReleaseNo);
                
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
            }

        }

        /// <summary>
        /// Like GetInfo, but for a single ID and without client info. Activation ID wins over
        /// fulfillment ID and is sent under two key spellings.
        /// </summary>
        public XmlResult GetInfo2(string activationId,string fulfillmentId)
        {

            XmlResult getFeaturesXml = new XmlResult();
            try
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    try
                    {
                        NameValueCollection param = new NameValueCollection();
                        if (activationId != null && activationId != "")
                        {
                            param.Add("activationId","" +activationId);
                            param.Add("Activation_ID", "" + activationId.ToString());
                        }
                        else if (fulfillmentId != null && fulfillmentId != "")
                        {
                            param.Add("fulfillmentId", "" + fulfillmentId);
                        }
                        else
                        {
                            param.Add("activationId", null);
                            param.Add("fulfillmentId", null);
                        }

                        ServicePointManager.Expect100Continue = false;
                        WebClient wc = new WebClient();
                        byte[] response = wc.UploadValues(Settings.proxyUrl + "?call=getinfo", param);
                        string sarra = Encoding.Default.GetString(response);
                        JsonSerializerSettings settings = new JsonSerializerSettings();
                        settings.MissingMemberHandling = MissingMemberHandling.Ignore;
                        GetInfoResponse p = JsonConvert.DeserializeObject<GetInfoResponse>(sarra, settings);
                        if (p != null)
                        {
                            if (p.Status.CompareTo("Success") == 0)
                            {
                                XmlDocument xmlResult = new XmlDocument();
                                StringBuilder xmlFeatures = new StringBuilder();
                                xmlFeatures.Append("<fulfillmentInfo>");
                                foreach (var d in p.ReturnedData)
                                {

                                    xmlFeatures.Append("<fulfillmentID>");
                                    xmlFeatures.Append("<id>" + d.id + "</id>");
                                    if (d.fulfillmentDate != null)
                                    {
                                        xmlFeatures.Append("<fulfillmentDate>" + d.fulfillmentDate + "</fulfillmentDate>");
                                    }
                                    if (d.uniqueId!=null)
                                    {
                                        xmlFeatures.Append("<uniqueId>" + d.uniqueId + "</uniqueId>");
                                    }
                                    if (d.expirationDate != null)
                                    {
                                        xmlFeatures.Append("<expirationDate>" + d.expirationDate + "</expirationDate>");
                                    }
                                    if(d.versionDate != null)
                                    {
                                        xmlFeatures.Append("<versionDate>" + d.versionDate + "</versionDate>");

                                    }
                                    xmlFeatures.Append("<product>");
                                    xmlFeatures.Append("<productName>" + d.product.productName + "</productName>");
                                    xmlFeatures.Append("<productVersion>" + d.product.productVersion + "</productVersion>");
                                    xmlFeatures.Append("<seatsUsed>" + d.product.seatsUsed + "</seatsUsed>");
                                    xmlFeatures.Append("<seatsAvailable>" + d.product.seatsAvailable + "</seatsAvailable>");
                                    xmlFeatures.Append("<seatsTotal>" + d.product.seatsTotal + "</seatsTotal>");
                                    xmlFeatures.Append("</product>");
                                    xmlFeatures.Append("</fulfillmentID>");

                                }
                                xmlFeatures.Append("</fulfillmentInfo>");
                                xmlResult.LoadXml(xmlFeatures.ToString());
                                getFeaturesXml.result = xmlResult;
                            }
                            else
                            {
                                getFeaturesXml.success = false;
                                if (p.Error == -1)
                                {
                                    getFeaturesXml.foreignData = new ForeignData()
                                    {
                                        foreignError = -1,
                                        foreignMessage = p.Exception,
                                        failedResponse = Common.SerializeToXml(p.Exception)
                                    };
                                    getFeaturesXml.error = -1;
                                    getFeaturesXml.errorMessage = p.Exception;
                                }
                                else if (p.Error == -3)
                                {
                                    getFeaturesXml.error = -3;
                                    getFeaturesXml.errorMessage = MessagesResource.FNOError;
                                }
                                else if (p.Error == -7)
                                {
                                    getFeaturesXml.error = -7;
                                    getFeaturesXml.errorMessage = MessagesResource.PhpError;
                                }
                                else
                                {
                                    getFeaturesXml.error = -5;
                                    getFeaturesXml.errorMessage = MessagesResource.GetInfoError;
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        getFeaturesXml.success = false;
                        getFeaturesXml.error = -6;
                        getFeaturesXml.errorMessage = ex.Message;
                    }
                }
                else
                {
                    getFeaturesXml.success = false;
                    getFeaturesXml.error = -2;
                    getFeaturesXml.errorMessage = MessagesResource.NetworkError;
                }
            }
            catch (Exception ex)
            {
                getFeaturesXml.success = false;
                getFeaturesXml.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return getFeaturesXml;
        }



        /// <summary>
        /// This method has no outer try, so an exception thrown before the inner try, such as from
        /// the network check, reaches the COM caller.
        /// </summary>
        public XmlResult GetProductInfo2(string activationId,string hostId)
        {

            XmlResult getProductInfo2 = new XmlResult();
            if (NetworkInterface.GetIsNetworkAvailable())
            {

                try
                {
                    NameValueCollection param = new NameValueCollection();
                    if (activationId != null && activationId != "")
                    {
                        param.Add("activationId", activationId);
                    }
                    if(hostId != null && hostId != "")
                    {
                        param.Add("hostId","" +hostId);
                    }
                    // The hostId is passed through as HostID_Flexera_Generated even when it is
                    // null or empty.
                    UpdateClientInfo(param, hostId, false);
                    ServicePointManager.Expect100Continue = false;
                    WebClient wc = new WebClient();
                    byte[] response = wc.UploadValues(Settings.proxyUrl + "?call=getproductinfo", param);
                    string sarra = Encoding.Default.GetString(response);
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    settings.MissingMemberHandling = MissingMemberHandling.Ignore;
                    GetInfoResponse p = JsonConvert.DeserializeObject<GetInfoResponse>(sarra, settings);
                    if (p != null)
                    {
                        if (p.Status.CompareTo("Success") == 0)
                        {
                            XmlDocument xmlResult = new XmlDocument();
                            StringBuilder xmlFeatures = new StringBuilder();
                            xmlFeatures.Append("<fulfillmentInfo>");
                            foreach (var d in p.ReturnedData)
                            {
                                
                                xmlFeatures.Append("<fulfillmentID>");
                                if(d.id != null)
                                {
                                    xmlFeatures.Append("<id>" + d.id + "</id>");

                                }
                                if(d.uniqueId != null)
                                {
                                    xmlFeatures.Append("<uniqueId>" + d.uniqueId + "</uniqueId>");

                                }
                                if(d.licenseText != null)
                                {
                                    xmlFeatures.Append("<licenseText>" + d.licenseText + "</licenseText>");
                                }
                                if(d.fulfillmentDate != null)
                                {
                                    xmlFeatures.Append("<fulfillmentDate>" + d.fulfillmentDate + "</fulfillmentDate>");
                                }
                                if(d.expirationDate !=null)
                                {
                                    xmlFeatures.Append("<expirationDate>" + d.expirationDate + "</expirationDate>");
                                }
                                if(d.versionDate != null)
                                {
                                    xmlFeatures.Append("<versionDate>" + d.versionDate + "</versionDate>");
                                }
                                if (d.state != null)
                                {
                                    xmlFeatures.Append("<state>" + d.state + "</state>");
                                }
                                xmlFeatures.Append("<product>");
                                xmlFeatures.Append("<productName>" + d.product.productName + "</productName>");
                                xmlFeatures.Append("<productVersion>" + d.product.productVersion + "</productVersion>");
                                xmlFeatures.Append("<seatsUsed>" + d.product.seatsUsed + "</seatsUsed>");
                                xmlFeatures.Append("<seatsAvailable>" + d.product.seatsAvailable + "</seatsAvailable>");
                                xmlFeatures.Append("<seatsTotal>" + d.product.seatsTotal + "</seatsTotal>");
                                xmlFeatures.Append("</product>");
                                xmlFeatures.Append("</fulfillmentID>");

                            }
                            xmlFeatures.Append("</fulfillmentInfo>");
                            xmlResult.LoadXml(xmlFeatures.ToString());
                            getProductInfo2.result = xmlResult;
                        }
                        else
                        {
                            getProductInfo2.success = false;
                            if (p.Error == -1)
                            {
                                getProductInfo2.foreignData = new ForeignData()
                                {
                                    foreignError = -1,
                                    foreignMessage = p.Exception,
                                    failedResponse = Common.SerializeToXml(p.Exception)
                                };
                                getProductInfo2.error = -1;
                                getProductInfo2.errorMessage = p.Exception;
                            }
                            else if (p.Error == -3)
                            {
                                getProductInfo2.error = -3;
                                getProductInfo2.errorMessage = MessagesResource.FNOError;
                            }
                            else if (p.Error == -7)
                            {
                                getProductInfo2.error = -7;
                                getProductInfo2.errorMessage = MessagesResource.PhpError;
                            }
                            else
                            {
                                getProductInfo2.error = -5;
                                getProductInfo2.errorMessage = MessagesResource.GetInfoError;
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    getProductInfo2.success = false;
                    getProductInfo2.error = -6;
                    getProductInfo2.errorMessage = ex.Message;
                }
            }
            else
            {
                getProductInfo2.success = false;
                getProductInfo2.error = -2;
                getProductInfo2.errorMessage = MessagesResource.NetworkError;
            }
            return getProductInfo2;
        }


        /// <summary>
        /// Posts only the product name and host ID, with no client info, and parses the same
        /// response shape as GetProductInfo2.
        /// </summary>
        public XmlResult IsAlreadyActived(string productName,string hostId)
        {

            XmlResult isalreadyActived = new XmlResult();
            try
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    NameValueCollection param = new NameValueCollection();
                    if (productName != null && productName != "")
                    {
                        param.Add("productName", productName);
                    }
                    if (hostId != null && hostId != "")
                    {
                        param.Add("hostId", "" + hostId);
                    }
                    ServicePointManager.Expect100Continue = false;
                    WebClient wc = new WebClient();
                    byte[] response = wc.UploadValues(Settings.proxyUrl + "?call=isalreadyactived", param);
                    string sarra = Encoding.Default.GetString(response);
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    settings.MissingMemberHandling = MissingMemberHandling.Ignore;
                    GetInfoResponse p = JsonConvert.DeserializeObject<GetInfoResponse>(sarra, settings);
                    if (p != null)
                    {
                        if (p.Status.CompareTo("Success") == 0)
                        {
                            XmlDocument xmlResult = new XmlDocument();
                            StringBuilder xmlFeatures = new StringBuilder();
                            xmlFeatures.Append("<fulfillmentInfo>");
                            foreach (var d in p.ReturnedData)
                            {

                                xmlFeatures.Append("<fulfillmentID>");
                                if (d.id != null)
                                {
                                    xmlFeatures.Append("<id>" + d.id + "</id>");

                                }
                                if (d.uniqueId != null)
                                {
                                    xmlFeatures.Append("<uniqueId>" + d.uniqueId + "</uniqueId>");

                                }
                                if (d.licenseText != null)
                                {
                                    xmlFeatures.Append("<licenseText>" + d.licenseText + "</licenseText>");
                                }
                                if (d.fulfillmentDate != null)
                                {
                                    xmlFeatures.Append("<fulfillmentDate>" + d.fulfillmentDate + "</fulfillmentDate>");
                                }
                                if (d.expirationDate != null)
                                {
                                    xmlFeatures.Append("<expirationDate>" + d.expirationDate + "</expirationDate>");
                                }
                                if (d.versionDate != null)
                                {
                                    xmlFeatures.Append("<versionDate>" + d.versionDate + "</versionDate>");
                                }
                                if (d.state != null)
                                {
                                    xmlFeatures.Append("<state>" + d.state + "</state>");
                                }
                                xmlFeatures.Append("<product>");
                                xmlFeatures.Append("<productName>" + d.product.productName + "</productName>");
                                xmlFeatures.Append("<productVersion>" + d.product.productVersion + "</productVersion>");
                                xmlFeatures.Append("<seatsUsed>" + d.product.seatsUsed + "</seatsUsed>");
                                xmlFeatures.Append("<seatsAvailable>" + d.product.seatsAvailable + "</seatsAvailable>");
                                xmlFeatures.Append("<seatsTotal>" + d.product.seatsTotal + "</seatsTotal>");
                                xmlFeatures.Append("</product>");
                                xmlFeatures.Append("</fulfillmentID>");

                            }
                            xmlFeatures.Append("</fulfillmentInfo>");
                            xmlResult.LoadXml(xmlFeatures.ToString());
                            isalreadyActived.result = xmlResult;
                        }
                        else
                        {
                            isalreadyActived.success = false;
                            if (p.Error == -1)
                            {
                                isalreadyActived.foreignData = new ForeignData()
                                {
                                    foreignError = -1,
                                    foreignMessage = p.Exception,
                                    failedResponse = Common.SerializeToXml(p.Exception)
                                };
                                isalreadyActived.error = -1;
                                isalreadyActived.errorMessage = p.Exception;
                            }
                            else if (p.Error == -3)
                            {
                                isalreadyActived.error = -3;
                                isalreadyActived.errorMessage = MessagesResource.FNOError;
                            }
                            else if (p.Error == -7)
                            {
                                isalreadyActived.error = -7;
                                isalreadyActived.errorMessage = MessagesResource.PhpError;
                            }
                            else
                            {
                                isalreadyActived.error = -5;
                                isalreadyActived.errorMessage = MessagesResource.GetInfoError;
                            }
                        }

                    }
                }
                else
                {
                    isalreadyActived.success = false;
                    isalreadyActived.error = -2;
                    isalreadyActived.errorMessage = MessagesResource.NetworkError;
                }
            }
            catch (Exception ex)
            {
                isalreadyActived.success = false;
                isalreadyActived.error = -6;
                isalreadyActived.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return isalreadyActived;
        }

        #region Helper Functions

        /// <summary>
        /// Used to "checkout" a license for an end user
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public XmlResult Checkout(string feature,string version)
        {
            var xmlResult = new XmlResult();
            try
            {
                if (string.IsNullOrEmpty(feature))
                {
                    throw new Exception(Common.GetDescriptionForEnum(ResultEnum.FeaturePointerNull));
                }
                if(string.IsNullOrEmpty(version))
                {
                    throw new Exception(Common.GetDescriptionForEnum(ResultEnum.VersionPointerNull));
                }
                if (!Initialized || !JobCreated)
                {
                    Initialize();
                }
                
                var jobs = _jobHandle;
                var featurepo = new LmCharPtrStruct()
                {
                    Value = Marshal.StringToHGlobalAnsi(feature)
                };
                var versionpo = new LmCharPtrStruct()
                {
                    Value = Marshal.StringToHGlobalAnsi(version)
                };

                // Passes 1 for the license count and the next argument, with the borrow flag
                // 0x4000. The unmanaged name and version strings are never freed.
                var result = (ResultEnum)FlexSignatures.lc_checkout(jobs, featurepo, versionpo, 1, 1, ref _vendorCode, Common.LM_CHECKOUT_BORROW);
                xmlResult.success = result.Equals(ResultEnum.Success);
                if (!xmlResult.success)
                {
                    xmlResult.foreignData = GetForeignData(result);
                    xmlResult.errorMessage = Common.GetDescriptionForEnum(result);
                }
            }
            catch (Exception ex)
            {
                xmlResult.success = false;
                xmlResult.error = -1;
                xmlResult.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return xmlResult;
        }

        /// <summary>
        /// Like Checkout, but first points the job at an explicit license file. The SetLicenseFile
        /// result is ignored, so a failure there shows up only as a checkout error.
        /// </summary>
        public XmlResult CheckoutDongleFile(string feature, string version,string licenseFile)
        {
            var xmlResult = new XmlResult();
            try
            {
                if (string.IsNullOrEmpty(feature))
                {
                    throw new Exception(Common.GetDescriptionForEnum(ResultEnum.FeaturePointerNull));
                }
                if (string.IsNullOrEmpty(version))
                {
                    throw new Exception(Common.GetDescriptionForEnum(ResultEnum.VersionPointerNull));
                }
                if (string.IsNullOrEmpty(licenseFile))
                {
                    throw new Exception(Common.GetDescriptionForEnum(ResultEnum.LicenseFilePointerNull));
                }
                if (!Initialized || !JobCreated)
                {
                    Initialize();
                }

                SetLicenseFile(licenseFile);
                var jobs = _jobHandle;
                var featurepo = new LmCharPtrStruct()
                                {
                                    Value = Marshal.StringToHGlobalAnsi(feature)
                };
                var versionpo = new LmCharPtrStruct()
                                {
                                    Value = Marshal.StringToHGlobalAnsi(version)
                };

                var result = (ResultEnum)FlexSignatures.lc_checkout(jobs, featurepo, versionpo, 1, 1, ref _vendorCode, Common.LM_CHECKOUT_BORROW);
                xmlResult.success = result.Equals(ResultEnum.Success);
                if (!xmlResult.success)
                {
                    xmlResult.foreignData = GetForeignData(result);
                    // Uses the ApiError text, which prefers the library's last error string over
                    // the enum description.
                    xmlResult.errorMessage = xmlResult.foreignData.InnerText;
                }
            }
            catch (Exception ex)
            {
                xmlResult.success = false;
                xmlResult.error = -1;
                xmlResult.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return xmlResult;
        }
        /// <summary>
        /// Used to clean up after we request features from the server
        /// </summary>
        public XmlResult Cleanup()
        {
            var xmlResult = new XmlResult();
            try
            {
                var result = FreeJob();
                xmlResult.success = result.Equals(ResultEnum.Success);
                if (!xmlResult.success)
                {
                    xmlResult.foreignData = GetForeignData(result);
                    throw new Exception(GetExceptionString(result));
                }
                var result2 = CleanupHandle();
                xmlResult.success = result2.Equals(ResultEnum.Success);
                if (!xmlResult.success)
                {
                    xmlResult.foreignData = GetForeignData(result2);
                    throw new Exception(GetExceptionString(result2));
                }
            }
            catch (Exception ex)
            {
                xmlResult.success = false;
                xmlResult.error = -1;
                xmlResult.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return xmlResult;
        }

        /// <summary>
        /// Prefers the native library's last error text for the current job, and falls back to the
        /// enum's Description.
        /// </summary>
        private string GetExceptionString(Enum @enum)
        {
            var lastError = GetErrorString();
            return (lastError.Length > 0 ? lastError : Common.GetDescriptionForEnum(@enum));
        }

        private ForeignData GetForeignData(ResultEnum @enum)
        {
            var lastError = GetErrorString();
            var xmlResponse = new XmlDocument();
            // The error text is inserted raw into the XML; text containing markup characters makes
            // LoadXml throw, and callers catch that.
            xmlResponse.LoadXml("<ApiError>" + (lastError.Length > 0 ? lastError : Common.GetDescriptionForEnum(@enum)) + "</ApiError>");
            return new ForeignData()
            {
                foreignError = (int)@enum,
                foreignMessage = Common.GetDescriptionForEnum(@enum),
                failedResponse = xmlResponse
            };
        }

        /// <summary>
        /// Creates one property handle, sets it to NativeSecure with the handle left open, then
        /// runs lc_flexinit. _initHandles is assigned before the set and init steps, so Initialized
        /// reports true even if those steps fail.
        /// </summary>
        private InitResultEnum InitHandle()
        {
            var initPropHandle = new InitPropertyHandleStruct();
            var sharedFileHandle = new InitPropertyTypeStruct()
            {
                Value = (int)InitPropertyTypeEnum.NativeSecure
            };
            var leaveHandleOpen = new InitValueTypeStruct
            {
                Value = new IntPtr((long)LeaveHandlePropertyEnum.Open)
            };
            var result = (InitResultEnum)FlexSignatures.lc_flexinit_property_handle_create(ref initPropHandle);
            if (!result.Equals(InitResultEnum.Success))
            {
                return result;
            }
            _initHandles = new[]
            {
                initPropHandle
            };
            result = (InitResultEnum)FlexSignatures.lc_flexinit_property_handle_set(_initHandles, sharedFileHandle, leaveHandleOpen);
            if (!result.Equals(InitResultEnum.Success))
            {
                return result;
            }
            return (InitResultEnum)FlexSignatures.lc_flexinit(_initHandles);
        }

        private ResultEnum CreateJob()
        {
            try
            {
                _jobHandle = new JobHandleStruct();
                _vendorCode = new VendorCodeStruct();
                FlexSignatures.LcNewJobCb lcCb = null;
                // The library fills _jobHandle through the ref argument; the callback is null.
                return (ResultEnum)FlexSignatures.lc_new_job(_jobHandle, lcCb, ref _vendorCode, ref  _jobHandle);
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return ResultEnum.Failed;
            }
        }

        /// <summary>
        /// Not called anywhere in this class.
        /// </summary>
        private ResultEnum InitJob(string VendorName)
        {
            try
            {
                _jobHandle = new JobHandleStruct();
                var vendor = new LmCharPtrStruct();
                vendor.Value = Marshal.StringToHGlobalAnsi(VendorName);
                return (ResultEnum)FlexSignatures.lc_init(_jobHandle, vendor, ref _vendorCode, ref  _jobHandle);
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return ResultEnum.Failed;
            }
        }

        private ResultEnum SetAttributes(string licensePath)
        {
            try
            {
                if (string.IsNullOrEmpty(licensePath))
                {
                    return ResultEnum.LicencePathPointerNull;
                }
                if (!JobCreated)
                {
                    return ResultEnum.JobHandleNull;
                }
                // The unmanaged path string is never freed, so the native side can keep using the
                // pointer.
                var result = (ResultEnum)FlexSignatures.lc_set_attr(_jobHandle, (int)LmAttrEnum.LcPath, new LmAValTypeStruct() { Value = Marshal.StringToHGlobalAnsi(licensePath) });
                return result.Equals(ResultEnum.Success) ? ResultEnum.Success : result;
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return ResultEnum.Failed;
            }
        }

        /// <summary>
        /// Sets the license file used for the checkout
        /// </summary>
        /// <param name="LicenseFile"></param>
        /// <returns></returns>
        private ResultEnum SetLicenseFile(string LicenseFile)
        {
            try
            {
                if (string.IsNullOrEmpty(LicenseFile))
                {
                    return ResultEnum.LicencePathPointerNull;
                }
                if (!JobCreated)
                {
                    return ResultEnum.JobHandleNull;
                }
                var result = (ResultEnum)FlexSignatures.lc_set_attr(_jobHandle, (int)LmAttrEnum.LmFile, new LmAValTypeStruct() { Value = Marshal.StringToHGlobalAnsi(LicenseFile) });
                return result.Equals(ResultEnum.Success) ? ResultEnum.Success : result;
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return ResultEnum.Failed;
            }
        }

        private ResultEnum CleanupHandle()
        {
            if (!Initialized)
            {
                return ResultEnum.Success;
            }
            // Both native calls must succeed before the array is cleared; on failure, Initialized
            // stays true and a later Cleanup tries again.
            var result = (ResultEnum)FlexSignatures.lc_flexinit_cleanup(ref _initHandles);
            if (!result.Equals(ResultEnum.Success))
            {
                return result;
            }
            result = (ResultEnum)FlexSignatures.lc_flexinit_property_handle_free(ref _initHandles);
            if (!result.Equals(ResultEnum.Success))
            {
                return result;
            }
            _initHandles = null;
            return ResultEnum.Success;
        }

        private ResultEnum FreeJob()
        {
            try
            {

                if (!JobCreated)
                {
                    return ResultEnum.Success;
                }
                // The native result is ignored; the handle and vendor code are reset so JobCreated
                // becomes false.
                FlexSignatures.lc_free_job(_jobHandle);
                _jobHandle = new JobHandleStruct();
                _vendorCode = new VendorCodeStruct();

                return ResultEnum.Success;
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return ResultEnum.Failed;
            }
        }

        private string GetErrorString()
        {
            if (!JobCreated)
            {
                return string.Empty;
            }
            IntPtr errString = FlexSignatures.lc_errstring(_jobHandle);
            if (errString.Equals(IntPtr.Zero))
            {
                // A null error pointer from the library is reported as this literal text rather
                // than an empty string.
                return "Invalid Handle";
            }
            return Marshal.PtrToStringAnsi(errString);
        }

        public string GetNodeLockId()
        {
            try
            {
                var xmlResult = GenerateMachineId();
                string fileContents = xmlResult.InnerXml;
                XmlDocument xmlResult1 = new XmlDocument();
                xmlResult1.LoadXml(fileContents);

                // InnerXml serializes the whole XmlResult, so the path starts at the XmlResult
                // root, goes to result and hostIds, and takes the first hostId. A failed lookup
                // throws, which is logged and returns "".
                string hostId = xmlResult1.DocumentElement["result"]["hostIds"]["hostId"].InnerText;


                return hostId;
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return "";
            }
        }

        public string GetHostId()
        {
            try
            {
                XmlDocument xmlResult1 = new XmlDocument();
                string fileContents = GenerateEtherId().InnerXml;

                // Returns the whole serialized XmlResult, not a single ID, whether or not the
                // lookup succeeded.
                return fileContents;
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return "";
            }
        }

        public string GetDongleId()
        {
            try
            {
                var xmlResult = GenerateMachineIdDongle();
                string fileContents = xmlResult.InnerXml;
                XmlDocument xmlResult1 = new XmlDocument();
                xmlResult1.LoadXml(fileContents);

                string hostId = xmlResult1.DocumentElement["result"]["hostIds"]["hostId"].InnerText;


                return hostId;
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Each host-ID call allocates a 4096-byte unmanaged buffer that is never freed. The
        /// returned string is split on spaces, and quote characters are removed from each part.
        /// </summary>
        private XmlResult GenerateMachineId()
        {
            var xmlResult = new XmlResult();
            try
            {
                if (!Initialized || !JobCreated)
                {
                    Initialize();
                }
                var hostId = Marshal.AllocHGlobal(Common.MAX_HOSTID_LEN);
                var result = (ResultEnum)FlexSignatures.lc_hostid(_jobHandle, (int)HostIdTypeEnum.HostIdStringType, hostId);
                xmlResult.success = result.Equals(ResultEnum.Success);
                if (!xmlResult.success)
                {
                    xmlResult.foreignData = GetForeignData(result);
                }
                else
                {
                    var sResult = new StringBuilder("<hostIds>");
                    foreach (var hostInfo in Marshal.PtrToStringAnsi(hostId).Split(' '))
                    {
                        // An empty hostId element appears for each run of extra spaces, because
                        // Split keeps empty entries.
                        sResult.Append("<hostId>" + hostInfo.Replace("\"", "") + "</hostId>");
                    }
                    sResult.Append("</hostIds>");
                    var machineIds = new XmlDocument();
                    machineIds.LoadXml(sResult.ToString());
                    xmlResult.result = machineIds;
                }
            }
            catch (Exception ex)
            {
                xmlResult.success = false;
                xmlResult.error = -1;
                xmlResult.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return xmlResult;
        }


        public XmlResult GenerateEtherId()
        {
            var xmlResult = new XmlResult();
            try
            {
                if (!Initialized || !JobCreated)
                {
                    Initialize();
                }
                var hostId = Marshal.AllocHGlobal(Common.MAX_HOSTID_LEN);
                var result = (ResultEnum)FlexSignatures.lc_hostid(_jobHandle, (int)HostIdTypeEnum.LcDefaultHostid, hostId);
                xmlResult.success = result.Equals(ResultEnum.Success);
                if (!xmlResult.success)
                {
                    xmlResult.foreignData = GetForeignData(result);
                }
                else
                {
                    var sResult = new StringBuilder("<hostIds>");
                    foreach (var hostInfo in Marshal.PtrToStringAnsi(hostId).Split(' '))
                    {
                        sResult.Append("<hostId>" + hostInfo.Replace("\"", "") + "</hostId>");
                    }
                    sResult.Append("</hostIds>");
                    var machineIds = new XmlDocument();
                    machineIds.LoadXml(sResult.ToString());
                    xmlResult.result = machineIds;
                }
            }
            catch (Exception ex)
            {
                xmlResult.success = false;
                xmlResult.error = -1;
                xmlResult.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return xmlResult;
        }

        public XmlResult GenerateMachineIdDongle()
        {
            var xmlResult = new XmlResult();
            try
            {
                if (!Initialized || !JobCreated)
                {
                    Initialize();
                }
                var hostId = Marshal.AllocHGlobal(Common.MAX_HOSTID_LEN);
                var result = (ResultEnum)FlexSignatures.lc_hostid(_jobHandle, (int)HostIdTypeEnum.HostIdDongle, hostId);
                xmlResult.success = result.Equals(ResultEnum.Success);
                if (!xmlResult.success)
                {
                    xmlResult.foreignData = GetForeignData(result);
                }
                else
                {
                    var sResult = new StringBuilder("<hostIds>");
                    foreach (var hostInfo in Marshal.PtrToStringAnsi(hostId).Split(' '))
                    {
                        sResult.Append("<hostId>" + hostInfo.Replace("\"", "") + "</hostId>");
                    }
                    sResult.Append("</hostIds>");
                    var machineIds = new XmlDocument();
                    machineIds.LoadXml(sResult.ToString());
                    xmlResult.result = machineIds;
                }
            }
            catch (Exception ex)
            {
                xmlResult.success = false;
                xmlResult.error = -1;
                xmlResult.errorMessage = ex.Message;
                WriteLog(ex.Message);
            }
            return xmlResult;
        }

        public string GetVersion()
        {
            return Marshal.PtrToStringAnsi(FlexSignatures.FNP_GetVersion());
        }

        /// <summary>
        /// Falls back to local clock time when every time server fails or returns an unusable
        /// reply.
        /// </summary>
        public DateTime GetRealTime()
        {
            try
            {
                DateTime time = DateTime.MinValue;
                time = GetNistTime();
                if (time == DateTime.MinValue)
                {
                    time = DateTime.Now;
                }
                return time;
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return DateTime.Now;
            }
        }

        public DateTime GetNistTime()
        {
            DateTime time = DateTime.MinValue;
            {

                try
                {
                    // Servers can cycle so we have to try a few of them
                    string[] servers = { "nist1-nj2.ustiming.org", "nist1-ny2.ustiming.org", "64.113.32.5", "time-c.nist.gov" };
                    for (int i = 0; i < servers.Length; i++)
                    {
                        string server = servers[i];
                        try
                        {
                            var resetEvent = new AutoResetEvent(false);
                            var serverResponse = string.Empty;
                            // The read runs on a background thread and the caller waits at most 5
                            // s per server, so a server that does not answer cannot block the
                            // caller. A timed-out thread is left running.
                            var t = new Thread(() =>
                            {
                                try
                                {
                                    using (var reader = new StreamReader(new TcpClient(server, 13).GetStream()))
                                    {
                                        serverResponse = reader.ReadToEnd();
                                    }
                                }
                                catch
                                {

                                }
                                resetEvent.Set();
                            })
                            {
                                IsBackground = true
                            };
                            t.Start();
                            resetEvent.WaitOne(5000, false);
                            // serverResponse is written by the worker thread; after a timeout it
                            // may still be empty, and this server is skipped.
                            if (!string.IsNullOrEmpty(serverResponse))
                            {
                                // Check the contents of the server response
                                string[] tokens = serverResponse.Split(' ');
                                if (tokens.Length >= 6)
                                {
                                    // Expects daytime-protocol replies as space-separated tokens:
                                    // tokens[1] is YY-MM-DD, tokens[2] is HH:MM:SS, and tokens[5]
                                    // is a health flag. For example, 24-03-05 14:07:09 gives year
                                    // 2024.
                                    if (tokens[5] == "0")           // 0 (OK) 2(In Error)
                                    {
                                        string[] days = tokens[1].Split('-');
                                        string[] subTime = tokens[2].Split(':');
                                        DateTime d = new DateTime(Convert.ToInt32(days[0]) + 2000, Convert.ToInt32(days[1]), Convert.ToInt32(days[2]), Convert.ToInt32(subTime[0]), Convert.ToInt32(subTime[1]), Convert.ToInt32(subTime[2]));
                                        // The parsed value has Kind Unspecified, so ToLocalTime
                                        // treats it as local time, not UTC, and shifts it by the
                                        // local offset.
                                        time = d.ToLocalTime();
                                        break;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteLog(ex.Message);
                }
            }

            return time;
        }

        /// <summary>
        /// True only if a GET completes without a WebException; other exception types propagate to
        /// the caller.
        /// </summary>
        public bool WebSiteIsAvailable(string Url)
        {
            string Error = string.Empty;
            HttpWebRequest wReq = (HttpWebRequest)WebRequest.Create(Url);
            wReq.Credentials = CredentialCache.DefaultCredentials;
            wReq.Method = "GET";
            try
            {
                using (HttpWebResponse wResp = (HttpWebResponse)wReq.GetResponse())
                {

                }
            }
            catch (WebException e)
            {
                Error = Error + (Error.Length > 0 ? "\n" : "") + e.Message;
            }
            return Error.Length == 0;
        }



        public string proxyURL()
        {
            return Settings.proxyUrl;
        }

        public string timeURL()
        {
            return Settings.timeUrl;
        }

        public string webURL()
        {
            return Settings.webUrl;
        }

        public string buyURL()
        {
            return Settings.buyUrl;
        }

        public string updateURL()
        {
            return Settings.updateUrl;
        }

        public string mailSupport()
        {
            return Settings.mailSupport;
        }
        public bool ConnectionAvailable(string strServer)
        {
            try
            {
                string reString = "";
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    HttpWebRequest reqFP = (HttpWebRequest)HttpWebRequest.Create(strServer);

                    using (HttpWebResponse rspFP = (HttpWebResponse)reqFP.GetResponse())
                    {
                        // A response with no charset header makes GetEncoding throw, which the
                        // catch reports as unavailable.
                        Encoding enc = Encoding.GetEncoding(rspFP.CharacterSet);
                        using (Stream stream = rspFP.GetResponseStream())
                        {
                            using (StreamReader sr = new StreamReader(stream, enc))
                            {
                                reString = sr.ReadToEnd();
                            }
                        }
                        // A body containing "ActivatedData" counts as reachable straight away; any
                        // other body triggers a second request.
                        if (reString.Contains("ActivatedData"))
                        {
                            return true;
                        }
                        else
                        {
                            return WebSiteIsAvailable(strServer);
                        }

                    }
                }
                WriteLog(MessagesResource.NetworkError);
                return false;
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return false;
            }
        }




        public string GetClientInfo()
        {
            string ClientInfo = "";
            try
            {
                string Hostname = Dns.GetHostName();
                string IpAddress = "";
                foreach (IPAddress ip in Dns.GetHostEntry(Hostname).AddressList)
                {
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        IpAddress = ip.ToString();
                        break;
                    }
                }
                // Query Ip Information
                ServicePointManager.Expect100Continue = false;
                // Depends on this external page's HTML layout; ParseLocation extracts fields by
                // fixed marker text.
                string data = new WebClient().DownloadString("http://tools.ip2location.com/ib1");
                 

                string Location;
                string CountryName;
                ParseLocation(data, out Location, out CountryName);

                string detectOSInfo = getOperatingSystemInfo();
                string detectProcessorInfo = getProcessorInfo();

                ClientInfo = "• IPAddress: " + Hostname + ", " + IpAddress + ", " + CountryName + ".<br>";
                ClientInfo += "• Computer: " + detectOSInfo + ", " + detectProcessorInfo + ".<br>";
                ClientInfo += "• Location: " + Location + ".";
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return "";
            }
            return ClientInfo;
        }

        private string getOperatingSystemInfo()
        {
            //detecting win version with win32_operatingsystem class 
            try
            {
                string Caption = "";
                string OSArchitecture = "";
                string CSDVersion = "";
                ManagementObjectSearcher osDetails = new ManagementObjectSearcher(
                    "select * from Win32_OperatingSystem");


                foreach (ManagementObject os in osDetails.Get())
                {
                    if (os["Caption"] != null)
                    {
                        Caption = os["Caption"].ToString();
                    }
                    if (os["OSArchitecture"] != null)
                    {
                        OSArchitecture = os["OSArchitecture"].ToString();
                    }
                    if (os["CSDVersion"] != null)
                    {
                        CSDVersion = os["CSDVersion"].ToString();
                    }

                }
                return Caption + "," + OSArchitecture + "," + CSDVersion;
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return "";
            }
        }

        private string getProcessorInfo()
        {
            try
            {
                string ProcessorArchitecture = "";

                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Hardware\\Description\\System\\CentralProcessor\\0", Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree);
                if (key != null)
                {

                    if (key.GetValue("ProcessorNameString") != null)
                    {
                        ProcessorArchitecture = key.GetValue("ProcessorNameString").ToString();
                    }
                    key.Close();
                }

                return ProcessorArchitecture;
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return "";
            }
        }


        /// <summary>
        /// Extracts the text between fixed markers and "&lt;/b&gt;". Offsets 22, 11, 9 and 12 are
        /// the lengths of the marker strings. Any missing marker throws, which is logged, and the
        /// outputs keep their earlier values.
        /// </summary>
        private void ParseLocation(string localSource, out string addressInfo, out string publicIP)
        {
            string source = null;
            string cityName, stateName, countryName;
            int first = 0, last = 0;
            string searchValue = null;

            addressInfo = "";
            publicIP = "";
            try
            {//retrieve the local source code and bail if wrong
                source = localSource;
                if (string.IsNullOrEmpty(source.Trim()))
                {
                    // A blank page returns fixed placeholder values instead of parsed ones.
                    publicIP = "11.11.11.11";
                    addressInfo = "Edmonds, Washington, USA";
                    return;
                }
                searchValue = "Your IP Address is <b>";
                first = source.IndexOf(searchValue);
                last = source.IndexOf("</b>", first);

                // A missing marker (-1) makes the IndexOf above throw, which the catch logs; a
                // marker at the very start (0) is parsed.
                if (first >= 0)
                {

                    publicIP = source.Substring(first + 22, last - first - 22);
                    searchValue = "Region: <b>";
                    first = source.IndexOf(searchValue);
                    last = source.IndexOf("</b>", first);
                    //parse out the value between the html tags (crude, but works!)
                    stateName = (source.Substring((first + 11), last - first - 11));
                    //do the same for subsequent fields
                    searchValue = "City: <b>";
                    first = source.IndexOf(searchValue);
                    last = source.IndexOf("</b>", first);
                    cityName = (source.Substring((first + 9), last - first - 9));

                    searchValue = "Country: <b>";
                    first = source.IndexOf(searchValue);
                    last = source.IndexOf("</b>", first);
                    countryName = (source.Substring((first + 12), last - first - 12));
                    addressInfo = stateName + "," + cityName + "," + countryName;
                }

            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
            }
        }

        private string GetPublicIP()
        {
            String direction = "";
            try
            {
                WebRequest request = WebRequest.Create("http://checkip.dyndns.org/");
                using (WebResponse response = request.GetResponse())
                using (StreamReader stream = new StreamReader(response.GetResponseStream()))
                {
                    direction = stream.ReadToEnd();
                }

                //Search for the ip in the html
                int first = direction.IndexOf("Address: ") + 9;
                // Parses the text after "Address: " up to "</body>"; if the page differs,
                // Substring throws and the raw page text is returned.
                int last = direction.LastIndexOf("</body>");
                direction = direction.Substring(first, last - first);
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
            }
            return direction;
        }

        #endregion
        #endregion
    }
}
