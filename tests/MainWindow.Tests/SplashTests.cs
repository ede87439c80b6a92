using System;
using System.Windows.Forms;
using EVRALIX.EE;
using PelriRio;
using Xunit;

namespace MainWindow.Tests
{
    // The splash the start shows while it checks the licence: a trial, multi-trial or rental licence
    // gets a notice of the days it has left (today counted), the others none.
    public class SplashTests
    {
        static string Notice(string feature, double daysLeft)
        {
            var act = new Act_License(false, DateTime.Today, DateTime.Today, "Program", "1.0", "1.0.0", "");
            string feat = LicInfo.FeatFNO;
            double expiration = LicInfo.ExpirationDate;
            try
            {
                LicInfo.FeatFNO = feature;
                LicInfo.ExpirationDate = DateTime.Now.ToOADate() + daysLeft;
                using (var splash = new frmSplashScreen(act, false))
                {
                    splash.Show();
                    Application.DoEvents();
                    Label notice = (Label)splash.Controls.Find("laDemo", true)[0];
                    return notice.Visible ? notice.Text : null;
                }
            }
            finally
            {
                LicInfo.FeatFNO = feat;
                LicInfo.ExpirationDate = expiration;
            }
        }

        [Fact]
        public void TrialLicenceShowsTheDaysLeft()
        {
            Assert.StartsWith("This is a Demonstration version with 10 days remaining.", Notice(FNO.EEMS_FeatTRIAL, 9.3));
            Assert.StartsWith("This is a Demonstration version with 1 day remaining.", Notice(FNO.EEMS_FeatRENTAL, 0.2));
            Assert.Equal("This is a Demonstration version with no time remaining. Please purchase a License.", Notice(FNO.EEMS_FeatMULTITRIAL, -3));
            Assert.Null(Notice(FNO.EEMS_FeatPERPETUAL, 30));
        }
    }
}
