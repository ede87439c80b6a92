using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using EVRALIX;
using Flexnet.WrapperDongle;
using Flexnet.WrapperDongle.Objects;

namespace PelriRio
{
    /// <summary>
    /// The program's licence: its product data, the licence state in LicInfo (kept in the INI file
    /// FNO.Lic_Setting, the licence files in FNO.Lic_Path) and the steps of activation, checkout and
    /// deactivation, done through the licence wrapper and the demo service. A licence counts only
    /// after a checkout of its feature succeeds; the INI file alone activates nothing.
    /// </summary>
    public class Act_License
    {
        private FlexWrapperDongle m_flex;
        private readonly DemoLicense m_demo;

        public bool PMCBypass;
        public DateTime VersionDate;
        public DateTime ReleaseDate;
        public string ProdName;
        public string ProdVersion;
        public string ProdSubVersion;
        public string BetaText;
        /// <summary>The last failure, as the wrapper or this class reported it.</summary>
        public string Msg = "";
        public string buyUrl;
        public string webUrl;
        public string evralixUrl = "https://www.vendor-site.example";

        public Act_License(bool pmcBypass, DateTime versionDate, DateTime releaseDate, string prodName,
            string prodVersion, string prodSubVersion, string betaText)
        {
            PMCBypass = pmcBypass;
            VersionDate = versionDate;
            ReleaseDate = releaseDate;
            ProdName = prodName;
            ProdVersion = prodVersion;
            ProdSubVersion = prodSubVersion;
            BetaText = betaText;
            m_flex = new FlexWrapperDongle();
            m_demo = new DemoLicense();
            buyUrl = m_flex.buyURL();
            webUrl = m_flex.webURL();
            SetProduct(FNO.EEMS_PRODUCT, FNO.EEMS_VERSION);
        }

        public string ProdRelease
        {
            get { return ProdSubVersion + " - Release Date: " + ReleaseDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); }
        }

        #region Licence kinds
        public bool IsFeatDemo() { return LicInfo.FeatFNO == FNO.FeatDEMO; }
        public bool IsFeatTrial() { return LicInfo.FeatFNO == FNO.EEMS_FeatTRIAL || LicInfo.FeatFNO == FNO.EE8X_FeatTRIAL; }
        public bool IsFeatMultiTrial() { return LicInfo.FeatFNO == FNO.EEMS_FeatMULTITRIAL || LicInfo.FeatFNO == FNO.EE8X_FeatMULTITRIAL; }
        public bool IsFeatRental() { return LicInfo.FeatFNO == FNO.EEMS_FeatRENTAL || LicInfo.FeatFNO == FNO.EE8X_FeatRENTAL; }
        public bool IsFeatPerpetual() { return LicInfo.FeatFNO == FNO.EEMS_FeatPERPETUAL || LicInfo.FeatFNO == FNO.EE8X_FeatPERPETUAL; }
        public bool IsFeatLicenses() { return IsFeatTrial() || IsFeatMultiTrial() || IsFeatRental() || IsFeatPerpetual(); }

        public string LicenseTitle()
        {
            if (PMCBypass) return "PMC";
            if (!LicInfo.IsActivated) return "Not Activated";
            if (IsFeatDemo()) return "Demo";
            if (IsFeatMultiTrial()) return "Multi-Trial";
            if (IsFeatTrial()) return "Trial";
            if (IsFeatRental()) return "Subscription";
            if (IsFeatPerpetual()) return "Perpetual";
            return "";
        }

        /// <summary>The feature that a product name of the licence service stands for.</summary>
        private static string FeatureOf(string product)
        {
            if (product == FNO.EEMS_ProdPERPETUAL) return FNO.EEMS_FeatPERPETUAL;
            if (product == FNO.EEMS_ProdRENTAL) return FNO.EEMS_FeatRENTAL;
            if (product == FNO.EEMS_ProdTRIAL) return FNO.EEMS_FeatTRIAL;
            if (product == FNO.EEMS_ProdMULTITRIAL) return FNO.EEMS_FeatMULTITRIAL;
            if (product == FNO.EE8X_ProdPERPETUAL) return FNO.EE8X_FeatPERPETUAL;
            if (product == FNO.EE8X_ProdRENTAL) return FNO.EE8X_FeatRENTAL;
            if (product == FNO.EE8X_ProdTRIAL) return FNO.EE8X_FeatTRIAL;
            if (product == FNO.EE8X_ProdMULTITRIAL) return FNO.EE8X_FeatMULTITRIAL;
            return "";
        }
        #endregion

        #region Start
        /// <summary>
        /// At start: reads the licence state, checks the licence out again (a demo signs in again),
        /// and opens the activation dialog when no licence holds. The task is complete on return
        /// unless a demo sign-in is still waiting for the demo service.
        /// </summary>
        public async Task CheckLicensing(Form owner)
        {
            if (PMCBypass) return;
            Init_FlexnetWrapper();
            if (File.Exists(FNO.Lic_Setting))
            {
                LicInfo.ReadIniFile(FNO.Lic_Setting);
                DemoInfo.ReadIniFile(FNO.Lic_Setting);
            }
            if (LicInfo.IsActivated)
            {
                WriteLog(" ****** Check the licence of " + LicInfo.FeatFNO + " ******", false);
                if (IsFeatDemo())
                    LicInfo.IsActivated = await AuthSession.GetAuthSession().SignIn(this);
                else
                    LicInfo.IsActivated = CheckoutLicensefile();
                WriteLog(" Licence check: " + (LicInfo.IsActivated ? "checked out" : Msg), false);
            }
            if (!LicInfo.IsActivated)
            {
                frmValidation frm = new frmValidation(this, LicInfo.IsDongle ? 1 : 0);
                Utilities.SetControlCenter(owner, frm);
                frm.ShowDialog(owner);
            }
        }

        /// <summary>A new wrapper job on the licence folder of the current product.</summary>
        public void Init_FlexnetWrapper()
        {
            if (m_flex != null) m_flex.Dispose();
            m_flex = new FlexWrapperDongle { gLicensePath = Path.GetDirectoryName(FNO.Lic_Path) };
            m_flex.Initialize(FNO.Lic_Product, FNO.Lic_Version, ProdSubVersion);
        }

        /// <summary>
        /// The product and version whose licence is used, and its folders: the licence files under
        /// the common application data folder, the INI file and the log under the public folder
        /// (the parent of the common documents folder, where the console check reads the INI), the
        /// activation log beside it.
        /// </summary>
        private void SetProduct(string product, string version)
        {
            FNO.Lic_Product = product;
            FNO.Lic_Version = version;
            FNO.Lic_Path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "EVRALIX", product + version);
            string docs = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            // Mono has no common documents folder: the common application data folder stands for it.
            string publicRoot = docs.Length > 0 ? Directory.GetParent(docs).FullName : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            FNO.Lic_Setting = Path.Combine(publicRoot, "EVRALIX", product + version, product + ".ini");
        }

        /// <summary>The activation log, beside the INI file.</summary>
        private static string LogFile
        {
            get { return Path.Combine(Path.GetDirectoryName(FNO.Lic_Setting), "activation.log"); }
        }

        /// <summary>After GetInfo: the product of the licence code decides the folders.</summary>
        public void UpdateLicenseSetting()
        {
            bool legacy = LicInfo.ProdFNO == FNO.EE8X_ProdPERPETUAL || LicInfo.ProdFNO == FNO.EE8X_ProdRENTAL
                || LicInfo.ProdFNO == FNO.EE8X_ProdTRIAL || LicInfo.ProdFNO == FNO.EE8X_ProdMULTITRIAL;
            SetProduct(legacy ? FNO.EE8X_PRODUCT : FNO.EEMS_PRODUCT, legacy ? FNO.EE8X_VERSION : FNO.EEMS_VERSION);
            Init_FlexnetWrapper();
        }
        #endregion

        #region Host IDs
        public bool GetHostId()
        {
            LicInfo.LicenseHost = m_flex.GetNodeLockId();
            return !string.IsNullOrEmpty(LicInfo.LicenseHost);
        }

        public bool GetDongleId()
        {
            LicInfo.LicenseHost = m_flex.GetDongleId();
            return !string.IsNullOrEmpty(LicInfo.LicenseHost);
        }

        public string GetHostIDName(string hostId)
        {
            return hostId ?? "";
        }
        #endregion

        #region Licence service
        /// <summary>Keeps a wrapper result's error in LicInfo and Msg; true when it succeeded.</summary>
        private bool Took(XmlResult result)
        {
            LicInfo.ErrID = result.error;
            LicInfo.ErrMessage = result.errorMessage;
            if (result.success) return true;
            Msg = result.errorMessage;
            WriteLog("      Failed (" + result.error + "): " + result.errorMessage, false);
            return false;
        }

        private static string Text(XmlNode node, string name)
        {
            XmlNode child = node == null ? null : node.SelectSingleNode(name);
            return child == null ? "" : child.InnerText;
        }

        private static double OADate(string text)
        {
            DateTime date;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date.ToOADate() : 0;
        }

        /// <summary>
        /// Fills LicInfo from the first fulfillment of a licence-service answer
        /// (fulfillmentInfo/fulfillmentID, as GetInfo2 and GetProductInfo2 give it).
        /// </summary>
        private bool ReadFulfillment(XmlNode answer)
        {
            XmlNode f = answer == null ? null : answer.SelectSingleNode("//fulfillmentID");
            LicInfo.FulfillmentID = Text(f, "id");
            LicInfo.UniqueId = Text(f, "uniqueId");
            LicInfo.LicenseText = Text(f, "licenseText");
            if (f == null)
            {
                Msg = "No fulfillment was found for this licence code.";
                return false;
            }
            LicInfo.FulfillDate = OADate(Text(f, "fulfillmentDate"));
            LicInfo.ExpirationDate = OADate(Text(f, "expirationDate"));
            LicInfo.VersionDate = OADate(Text(f, "versionDate"));
            LicInfo.ProdFNO = Text(f, "product/productName");
            LicInfo.FeatFNO = FeatureOf(LicInfo.ProdFNO);
            int seats;
            LicInfo.TotalCopies = int.TryParse(Text(f, "product/seatsTotal"), out seats) ? seats : 0;
            LicInfo.RemainingCopies = int.TryParse(Text(f, "product/seatsAvailable"), out seats) ? seats : 0;
            return true;
        }

        public bool LicenseServiceIsAvailable()
        {
            if (m_flex.ConnectionAvailable(m_flex.proxyURL())) return true;
            Msg = "Cannot connect to the licensing server.";
            return false;
        }

        public bool GetInfo(string activationId, string fulfillmentId)
        {
            XmlResult result = m_flex.GetInfo2(activationId, fulfillmentId);
            return Took(result) && ReadFulfillment(result.result);
        }

        public bool GetProductInfo(string activationId, string host)
        {
            XmlResult result = m_flex.GetProductInfo2(activationId, host);
            return Took(result) && ReadFulfillment(result.result);
        }

        /// <summary>
        /// True when this computer holds no activation of the product yet; otherwise Msg gives the
        /// activation found.
        /// </summary>
        public bool IsAlreadyActived()
        {
            XmlResult result = m_flex.IsAlreadyActived(LicInfo.ProdFNO, LicInfo.LicenseHost);
            if (!Took(result)) return false;
            XmlNode f = result.result == null ? null : result.result.SelectSingleNode("//fulfillmentID");
            if (f == null) return true;
            Msg = "Fulfillment " + Text(f, "id") + " of " + Text(f, "fulfillmentDate");
            return false;
        }

        /// <summary>Activates LicInfo.ActivationID for this host; the licence file lands in FNO.Lic_Path.</summary>
        public bool ActivateProduct()
        {
            XmlResult result = m_flex.ActivateProduct(LicInfo.ActivationID, LicInfo.LicenseHost, FNO.Lic_Path);
            if (!Took(result)) return false;
            XmlNode ids = result.result;
            LicInfo.LicenseFile = Text(ids, "//fileLocation");
            LicInfo.FulfillmentID = Text(ids, "//fulfillmentId");
            LicInfo.UniqueId = Text(ids, "//UniqueId");
            return LicInfo.LicenseFile != "";
        }

        /// <summary>Returns this host's activation to the service; resetLicense also clears the local state.</summary>
        public bool DeactivateProduct(bool resetLicense)
        {
            XmlResult result = m_flex.DeActivateProduct(LicInfo.FulfillmentID, LicInfo.UniqueId, LicInfo.ActivationID);
            if (!Took(result)) return false;
            if (resetLicense) ResetLicense();
            return true;
        }

        /// <summary>
        /// Checks the licence's feature out of its licence file (LicInfo.LicenseFile, else the first
        /// .lic file in FNO.Lic_Path) through the licensing runtime.
        /// </summary>
        public bool CheckoutLicensefile()
        {
            string file = LicInfo.LicenseFile;
            if (!File.Exists(file))
            {
                file = Directory.Exists(FNO.Lic_Path) ? Array.Find(Directory.GetFiles(FNO.Lic_Path),
                    f => f.EndsWith(".lic", StringComparison.OrdinalIgnoreCase)) : null;
            }
            if (file == null || string.IsNullOrEmpty(LicInfo.FeatFNO))
            {
                Msg = "There is no licence file or licence feature to check out.";
                return false;
            }
            LicInfo.LicenseFile = file;
            return Took(m_flex.CheckoutDongleFile(LicInfo.FeatFNO, FNO.Lic_Version, file));
        }

        /// <summary>Writes the licence text of this host's fulfillment again and checks it out.</summary>
        public bool RecreateLicenseFile()
        {
            if (string.IsNullOrEmpty(LicInfo.LicenseText) || string.IsNullOrEmpty(LicInfo.FulfillmentID)) return false;
            DeleteLicFiles();
            LicInfo.LicenseFile = Path.Combine(FNO.Lic_Path, LicInfo.FulfillmentID + ".lic");
            File.WriteAllText(LicInfo.LicenseFile, LicInfo.LicenseText);
            if (!CheckoutLicensefile()) return false;
            LicInfo.IsActivated = true;
            WriteLicense();
            return true;
        }

        /// <summary>The computer's clock may differ from the time servers' by 30 minutes at most.</summary>
        public bool IsSystemDateValid(int showMsg)
        {
            if (Math.Abs((m_flex.GetRealTime() - DateTime.Now).TotalMinutes) <= 30) return true;
            Msg = "The date and time of this computer differ from the time server's. Please correct them and try again.";
            WriteLog(Msg, showMsg == 1);
            return false;
        }

        /// <summary>A perpetual licence runs the releases made before its maintenance ends (LicInfo.VersionDate).</summary>
        public bool CheckVersionDate()
        {
            if (!IsFeatPerpetual() || LicInfo.VersionDate <= 0 || VersionDate <= DateTime.FromOADate(LicInfo.VersionDate)) return true;
            Msg = "The maintenance of this licence ended on " + DateTime.FromOADate(LicInfo.VersionDate).ToString("yyyy-MM-dd")
                + "; this release needs a later one.";
            WriteLog(Msg, true);
            return false;
        }
        #endregion

        #region Local state
        /// <summary>Reads a licence file's information file (fulfillmentInfo/fulfillmentID) into LicInfo.</summary>
        public void GetLicenseInfo(string xmlPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath);
            ReadFulfillment(doc);
        }

        public void DeleteLicFiles()
        {
            Directory.CreateDirectory(FNO.Lic_Path);
            foreach (string file in Directory.GetFiles(FNO.Lic_Path, "*.lic"))
                File.Delete(file);
        }

        public void WriteLicense()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FNO.Lic_Setting));
            LicInfo.WriteIniFile(FNO.Lic_Setting);
        }

        /// <summary>Clears the licence state and writes it, so the next start asks for a licence.</summary>
        public void ResetLicense()
        {
            LicInfo.IsActivated = false;
            LicInfo.IsDongle = false;
            LicInfo.IsLoggedIn = false;
            LicInfo.ProdFNO = "";
            LicInfo.FeatFNO = "";
            LicInfo.ActivationID = "";
            LicInfo.LicenseFile = "";
            LicInfo.FulfillmentID = "";
            LicInfo.UniqueId = "";
            LicInfo.LicenseText = "";
            LicInfo.FulfillDate = 0;
            LicInfo.StartDate = 0;
            LicInfo.ExpirationDate = 0;
            LicInfo.VersionDate = 0;
            LicInfo.TotalCopies = 0;
            LicInfo.RemainingCopies = 0;
            WriteLicense();
        }
        #endregion

        #region Log and demo
        public void WriteLog(string msg, bool showMsg)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
            }
            catch (Exception)
            {
            }
            if (showMsg) MessageBox.Show(msg.Trim(), ProdName + ProdVersion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void WriteLogClientInfo()
        {
            WriteLog(string.Format(" Computer {0}, user {1}, {2}, host ID {3}, release {4}", Environment.MachineName,
                Environment.UserName, Environment.OSVersion, LicInfo.LicenseHost, ProdRelease), false);
        }

        /// <summary>Sends the activation log to support through the demo service.</summary>
        public void Demo_SendEmail()
        {
            string log = File.Exists(LogFile) ? File.ReadAllText(LogFile) : "";
            XmlResult result = m_demo.SendEmail(m_flex.mailSupport().Replace("mailto:", ""), ProdName + ProdVersion + " activation log",
                "Activation log of " + Environment.MachineName + " (" + GetEmail() + ")", log);
            MessageBox.Show(result.success ? "The activation log was sent." : "The activation log could not be sent: " + result.errorMessage,
                ProdName + ProdVersion);
        }

        public string GetEmail()
        {
            return DemoInfo.Email ?? "";
        }
        #endregion
    }
}
