using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace Calib.Tests
{
    /// <summary>
    /// The vertical profile, extraction export and mass balance jobs through the forms the program
    /// opens for them.
    /// </summary>
    public class FormJobsTests
    {
        /// <summary>
        /// Mono posts a background worker's completion to the thread of the process's first window
        /// (an earlier test's, ended): while this runs, the worker's progress and completion come
        /// back to the test's own thread, which runs them as the waits pump its messages.
        /// </summary>
        sealed class WorkerReplies : SynchronizationContext, IDisposable
        {
            readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
            readonly SynchronizationContext before = Current;

            public WorkerReplies() { SetSynchronizationContext(this); }

            public override void Post(SendOrPostCallback d, object state) { posted.Enqueue(() => d(state)); }

            public void Wait(Func<bool> done)
            {
                for (int i = 0; i < 300 && !done(); i++)
                {
                    Action next;
                    while (posted.TryDequeue(out next)) next();
                    Ui.Settle(100);
                }
            }

            public void Dispose() { SetSynchronizationContext(before); }
        }

        [Fact]
        public void MassBalanceFormReportsTheDomainsWaterOverTheRun()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("mass-form");
                string report = Path.Combine(model.AnalysisPath, "mass_Balance.dat");
                string shown = Ui.OnSta(() =>
                {
                    using (var main = new frmMain())
                    using (var form = new frmMassBalance(main, model))
                    {
                        form.Show(main);
                        // The flow volume (the only quantity of a model with no constituents) over the run.
                        ComboBox by = Ui.Field<ComboBox>(form, "cbBy");
                        Assert.Equal(Parameters.WaterDepth, (Parameters)((ComboboxItem)by.SelectedItem).Value);
                        Ui.Field<TextBox>(form, "txtExtBegin").Text = "0";
                        Ui.Field<TextBox>(form, "txtExtEnd").Text = "1";
                        Ui.Field<CheckBox>(form, "cbDisplayTimeSeries").Checked = false;
                        using (var replies = new WorkerReplies())
                        {
                            Ui.Click(form, "btCalculate");
                            // The worker's completion writes the report and shows it in the main window.
                            replies.Wait(() => main.MdiChildren.OfType<frmReport>().Any());
                        }
                        return File.ReadAllText(report);
                    }
                });
                Assert.Contains(CalibJobsTests.Row("MASS @BEGIN OF TIME WINDOW", "0.180 million m3"), shown);
                Assert.Contains(CalibJobsTests.Row("CHANGE IN MASS IN WATER COLUMN", "0.000 million m3"), shown);
            }
        }
    }
}
