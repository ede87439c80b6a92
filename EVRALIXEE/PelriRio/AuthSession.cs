using System.Threading.Tasks;
using Flexnet.WrapperDongle;
using Flexnet.WrapperDongle.Objects;

namespace PelriRio
{
    /// <summary>
    /// The demo-mode session: signs the stored demo account (DemoInfo) in with the demo service for
    /// this computer, which then holds the demo licence.
    /// </summary>
    public class AuthSession
    {
        private static readonly AuthSession session = new AuthSession();

        public static AuthSession GetAuthSession()
        {
            return session;
        }

        public async Task<bool> SignIn(Act_License act)
        {
            if (string.IsNullOrEmpty(LicInfo.LicenseHost)) act.GetHostId();
            string email = DemoInfo.Email, machineId = LicInfo.LicenseHost;
            if (string.IsNullOrEmpty(email))
            {
                act.Msg = "No demo account is registered on this computer.";
                act.WriteLog(act.Msg, true);
                return false;
            }
            XmlResult result = await Task.Run(() => new DemoLicense().SignIn2(email, machineId));
            if (!result.success)
            {
                act.Msg = "The demo sign-in failed: " + result.errorMessage;
                act.WriteLog(act.Msg, true);
                return false;
            }
            LicInfo.IsActivated = true;
            LicInfo.IsLoggedIn = true;
            LicInfo.FeatFNO = FNO.FeatDEMO;
            act.WriteLicense();
            DemoInfo.WriteIniFile(FNO.Lic_Setting);
            return true;
        }

        public void SignOut()
        {
            LicInfo.IsLoggedIn = false;
            DemoInfo.SessionId = null;
        }
    }
}
