using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace MainWindow.Tests
{
    // The start and the main window, run by the MainWindowForms helper in a process of its own (the
    // licence code and the window's exit end it), with its folders in a folder of the test.
    public class MainWindowJobsTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "mainwin-jobs-" + Guid.NewGuid().ToString("N"));

        public MainWindowJobsTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        string Run(string scenario, out int exitCode)
        {
            var exe = Path.Combine(Path.GetDirectoryName(typeof(MainWindowJobsTests).Assembly.Location), "MainWindowForms.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + scenario + " \"" + dir + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            // The local data folder (the analytics' offline files) is the test's own.
            psi.EnvironmentVariables["XDG_DATA_HOME"] = dir;
            var output = new StringBuilder();
            using (var p = new Process { StartInfo = psi })
            {
                p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                p.Start();
                p.BeginOutputReadLine();
                bool ended = p.WaitForExit(180000);
                if (!ended) p.Kill();
                p.WaitForExit();
                string text;
                lock (output) text = output.ToString();
                Assert.True(ended, "still running after 3 minutes; its output:\n" + text);
                exitCode = p.ExitCode;
                return text;
            }
        }

        // The program's start shows its splash, checks the licence (none here), shows the activation
        // dialog, and closing it ends the program with 0.
        [Fact]
        public void StartShowsTheSplashChecksTheLicenceAndEnds()
        {
            int code;
            string output = Run("start", out code);
            Assert.Contains("splash: ", output);
            Assert.Contains("activation dialog", output);
            Assert.DoesNotContain("still running", output);
            Assert.Equal(0, code);
        }

        // Behind the licence check: the model named on the command line (run by the solver stand-in)
        // opens with the time control on the top row, also with the model's plan view open, whose
        // Last button moves the main window and the view to the last record, and beside the plan
        // strip the View menu shows; both toolbar rows shown, the model's boxes at their widths and
        // the folder box to the row's end (also after a resize), and Save As opens its dialog; File >
        // Open refuses a folder without the master file and opens a model folder, which the window and
        // the recent models show; the window position and the settings file are saved and read back;
        // Close model; File > New Model (with no model control window open) and File > Save of the new
        // model; Exit ends the session, whose analytics records (session and device) are in the
        // offline files.
        [Fact]
        public void MainWindowOpensSavesAndClosesModels()
        {
            int code;
            string output = Run("window", out code);
            Assert.Contains("command line: a", output);
            Assert.Contains("model open: time control on the row True", output);
            Assert.Contains("plan view: time control on the row True, Last there True, time box 120 px", output);
            Assert.Contains("Last: main window 24 of 25, view 24", output);
            Assert.Contains("plan strip True, time control on the row True", output);
            Assert.Contains("toolbar rows: 28, 28; boxes 60 60 60 60 60; folder box to the row's end True", output);
            Assert.Contains("narrower window: folder box to the row's end True, 100 px narrower", output);
            Assert.Contains("save as: " + Path.Combine(dir, "a"), output);
            Assert.Contains("menus: File Model View Plan View Output Tools Window Help", output);
            Assert.Contains("open enabled for a folder without the master file: False", output);
            Assert.Contains("open enabled for a model folder: True", output);
            Assert.Contains("message: Folder does not contain the model input file 'EFDC.INP'", output);
            Assert.Contains("opened: a, b; active b; folder box " + Path.Combine(dir, "b"), output);
            Assert.Contains("recent: b, a", output);
            Assert.Contains("saved settings file: True", output);
            Assert.Contains("window position read back: True", output);
            Assert.Contains("after close: a", output);
            Assert.Contains("settings read back: a, b; active b", output);
            Assert.Contains("new model saved: 6 cells; master file True; folder box " + Path.Combine(dir, "c"), output);
            Assert.Contains("analytics: in the folder True; sessions 1, ended True, version True, licence PMC; devices of the session 1", output);
            Assert.Equal(0, code);
        }
    }
}
