/*
 * Starts an analytics session on a thread-pool task when the telemetry worker runs, then records
 * the primary screen size; any failure is sent to Sentry.
 */
using Analytics;
using EVRALIX.EE;
using Sentry;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Returns once the task is queued, so the worker completes before the session exists.
        /// </summary>
        private void BackgroundWorkerTelemetry_DoWork(object sender, DoWorkEventArgs e)
        {
            // Off thread creation of Telemetry Session
            _ = Task.Run(() =>
            {
                try
                {
                    Analytics.Controller.Instance.StartSession(Act_Program.ProdSubVersion, m_lic.LicenseTitle(), PelriRio.LicInfo.ActivationID);
                    // Height comes first, so a 1920x1080 screen is reported as "1080 x 1920".
                    Analytics.Controller.Instance.AddDevice(Screen.PrimaryScreen.Bounds.Height + " x " + Screen.PrimaryScreen.Bounds.Width);
                }
                catch (Exception ex)
                {
                    // The task is discarded, so this catch is the only place its errors surface.
                    SentrySdk.CaptureException(ex);
                }

            }).ConfigureAwait(false);
        }
    }
}
