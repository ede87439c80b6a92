using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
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

        // The model explorer in open mode: a click on a model folder's node puts that folder in the
        // path box, and OK accepts it for its master file, with no message.
        [Fact]
        public void TheExplorerOpensTheModelFolderClickedInItsTree()
        {
            string folder = Path.Combine(dir, "model");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "EFDC.INP"), "");
            var messages = new StringBuilder();
            using (var closer = new Timer { Interval = 100 })
            using (var explorer = new EVRALIX.EE.frmExplorer(dir, new EVRALIX.EFDC.IODiagnostic()))
            {
                closer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { messages.Append(f.Text); f.Close(); }
                };
                closer.Start();
                Func<string, MethodInfo> method = name => typeof(EVRALIX.EE.frmExplorer).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
                var tree = (TreeView)typeof(EVRALIX.EE.frmExplorer).GetField("tvOpenPath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(explorer);
                TreeNode node = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "/");
                foreach (string part in folder.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // As expanding the node loads its folders.
                    method("PopulateTree").Invoke(explorer, new object[] { node });
                    node = node.Nodes[part];
                }
                method("tvOpenPath_NodeMouseClick").Invoke(explorer, new object[] { tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
                explorer.DialogResult = DialogResult.OK;
                method("OnOKClick").Invoke(explorer, new object[] { null, EventArgs.Empty });
                Assert.Equal("", messages.ToString());
                Assert.Equal(DialogResult.OK, explorer.DialogResult);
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
        // strip the View menu shows (with no separator left after the main toolbar's buttons); both
        // toolbar rows shown, the model's boxes at their widths and the folder box to the row's end
        // (also after a resize), and Save As opens its dialog; File > Open refuses a folder without the master file and opens a model folder, which the window and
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
            Assert.Contains("plan strip True, time control on the row True; separators after the main toolbar's buttons 0", output);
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
