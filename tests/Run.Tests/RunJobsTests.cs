using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using PelriRio;
using Xunit;
using static Ui;

namespace Run.Tests
{
    /// <summary>
    /// The jobs of part 007's model control tree and model run: the tree opens and its forms edit the
    /// timing, modules, hydrodynamic options and initial conditions, which saving writes and
    /// opening reads back; the run form writes the run files and starts the solver stand-in, whose
    /// end loads the results; a warm start from a run's results; a linked and a nested model. The
    /// licence state is the test's own: an activated full licence.
    /// </summary>
    public class RunJobsTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "run-tests-" + Guid.NewGuid().ToString("N"));

        public RunJobsTests()
        {
            LicInfo.IsActivated = true;
            LicInfo.FeatFNO = FNO.EEMS_FeatTRIAL;
        }

        public void Dispose()
        {
            LicInfo.IsActivated = false;
            LicInfo.FeatFNO = "";
            try { if (Directory.Exists(root)) Directory.Delete(root, true); } catch (IOException) { }
        }

        /// <summary>
        /// A model written by the program and opened again: n x n water cells of the given size from
        /// (x0, y0), the bottom falling to the east and the water surface to the north, two layers.
        /// </summary>
        string NewModel(string name, int n, double size, double x0, double y0)
        {
            string folder = Path.Combine(root, name);
            Directory.CreateDirectory(folder);
            var model = new EVRALIX.EFDC.Model();
            var grid = new Grid(model) { IC = n + 4, JC = n + 4 };
            for (int j = 3; j < 3 + n; j++)
                for (int i = 3; i < 3 + n; i++)
                {
                    Cell cell = null;
                    grid.AddCell(i, j, ref cell);
                }
            foreach (Cell cell in grid.Cells)
            {
                double x = x0 + size * (cell.Col - 3), y = y0 + size * (cell.Row - 3);
                cell.X = new[] { x, x, x + size, x + size };
                cell.Y = new[] { y, y + size, y + size, y };
                cell.Xc = x + size / 2;
                cell.Yc = y + size / 2;
                cell.DX = cell.DY = (float)size;
                cell.CUE = cell.CVN = 1;
                cell.BELV = -2 - 0.5f * cell.Col;
                cell.Depth = 1 + 0.25f * cell.Row + 0.5f * cell.Col;
                cell.Rough = 0.02f;
            }
            model.Grid = grid;
            model.Grid.Model = model;
            model.Grid.IsReady = true;
            model.Grid.KC = 2;
            model.WindModule.InitWindSheltering();
            model.ProjectTitle = name;
            model.SaveASCII(folder, new IODiagnostic(), null, null);
            return folder;
        }

        static EVRALIX.EFDC.Model Open(string folder)
        {
            var model = new EVRALIX.EFDC.Model();
            var diag = new IODiagnostic { WorkPath = folder };
            model.LoadFromFiles(diag);
            Assert.True(diag.ErrorCount == 0, diag.Errors);
            // As the program keeps its open models.
            new ModelManager().Add(model);
            return model;
        }

        static string Solver
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(frmRun).Assembly.Location), "efdc_solver.exe"); }
        }

        /// <summary>Runs the solver in the model folder as the run's batch file does.</summary>
        static void RunSolver(EVRALIX.EFDC.Model model)
        {
            using (var p = Process.Start(new ProcessStartInfo(Solver, "-tdstat=0001") { WorkingDirectory = model.WorkPath, UseShellExecute = false, RedirectStandardOutput = true }))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
            model.CheckOutput(new IODiagnostic());
            Assert.True(model.Results.IsOutputWSReady);
        }

        [Fact]
        public void TheTreeOpensAndItsFormsEditTheModelWhichSavingWritesAndOpeningReadsBack()
        {
            string folder = NewModel("control", 3, 100, 300, 300);
            OnSta(() =>
            {
                EVRALIX.EFDC.Model model = Open(folder);
                var diag = new IODiagnostic();
                // The tree opens as the main window's model control job opens it, inside the window.
                using (var main = new frmMain())
                using (var control = new frmModelControl(main, model, ref diag))
                {
                    Assert.NotEmpty(Field<TreeView>(control, "treeMenu").Nodes);

                    // Timing: two reference periods of 10-minute steps.
                    using (var time = new frmTime(null, model))
                    {
                        Field<TextBox>(time, "txtNTC").Text = "2";
                        Field<TextBox>(time, "txtNTSMMT").Text = "600";
                        Click(time, "btnOK");
                    }
                    Assert.Equal(2, model.Timing.NTC);
                    Assert.Equal(144, model.Timing.NTSPTC);

                    // Modules: salinity on; its initial conditions: 30 everywhere.
                    using (var modules = new frmModules(model))
                    {
                        Field<CheckBox>(modules, "chkDyePlumeTracer").Checked = true;
                        Click(modules, "btnOK");
                    }
                    Assert.True(model.IsSalinityOn);
                    using (var salinity = new frmICSalinity(model, null))
                    {
                        Field<TextBox>(salinity, "txtValue").Text = "30";
                        Click(salinity, "btnOK");
                    }

                    // Wetting and drying depths.
                    using (var wetdry = new EVRALIX.EE.Hydrodynamics.frmShallowWater(model))
                    {
                        Field<TextBox>(wetdry, "txtDryCriterion").Text = "0.05";
                        Field<TextBox>(wetdry, "txtRewet").Text = "0.1";
                        Click(wetdry, "btnOK");
                    }
                    Assert.Equal(0.05f, model.HydroModule.HDRY, 4);
                }

                string saved = Path.Combine(root, "control-saved");
                Directory.CreateDirectory(saved);
                model.SaveASCII(saved, new IODiagnostic(), null, null);
                EVRALIX.EFDC.Model opened = Open(saved);
                Assert.Equal(2, opened.Timing.NTC);
                Assert.Equal(144, opened.Timing.NTSPTC);
                Assert.True(opened.IsSalinityOn);
                Assert.Equal(30f, opened.SaltModule.IC[0][4][1], 3);
                Assert.Equal(0.05f, opened.HydroModule.HDRY, 4);
                Assert.Equal(0.1f, opened.HydroModule.HWET, 4);
                return true;
            });
        }

        [Fact]
        public void TheRunFormWritesTheRunFilesStartsTheSolverAndItsEndLoadsTheResults()
        {
            string folder = NewModel("run", 3, 100, 300, 300);
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                OnSta(() =>
                {
                    EVRALIX.EFDC.Model model = Open(folder);
                    frmRun.EFDC_EXE = Solver;
                    var licence = new Act_License(false, new DateTime(2024, 1, 1), new DateTime(2024, 1, 1), "Program", "1.0", "1.0.0", "");
                    var ended = new ManualResetEventSlim();
                    using (var run = new frmRun(model, null, licence))
                    {
                        run.OnExited += (s, e) => ended.Set();
                        run.StartPosition = FormStartPosition.Manual;
                        run.Location = new System.Drawing.Point(-4000, -4000);
                        run.Show();
                        Application.DoEvents();
                        Field<TextBox>(run, "txt_Run").Text = "Run of the test";
                        // The run button's own work once its questions are answered.
                        typeof(frmRun).GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(run, new object[] { false });
                        Assert.True(ended.Wait(TimeSpan.FromMinutes(2)), "the solver did not end");
                    }

                    // The run files: the control batch naming the solver, the master file with the
                    // changed title, the show file.
                    Assert.Contains(Solver, File.ReadAllText(Path.Combine(folder, Constants.RunNowFile)));
                    Assert.Equal("Run of the test", Open(folder).RunTitle);
                    Assert.True(File.Exists(Path.Combine(folder, Constants.FILE_LID)));
                    Assert.Contains("Normal end", File.ReadAllText(Path.Combine(folder, "STDOUT.txt")));

                    // The results: 25 records of a day; the water surface has levelled, the
                    // volume is kept.
                    model.CheckOutput(new IODiagnostic());
                    Assert.True(model.Results.IsOutputWSReady);
                    Assert.Equal(25, model.Results.Times.Length);
                    Assert.Equal(1.0, model.Results.Times[24], 3);
                    float[] last = model.Parameters.GetParameter(Parameters.WaterDepth).GetPlanViewValues(1.0, 24, new LayerOptions())[0];
                    Cell[] cells = model.Grid.Cells.ToArray();
                    double[] surface = cells.Select((c, l) => (double)c.BELV + last[l]).ToArray();
                    Assert.True(surface.Max() - surface.Min() < cells.Max(c => c.BELV + c.Depth) - cells.Min(c => c.BELV + c.Depth));
                    Assert.Equal(cells.Sum(c => c.Depth), last.Sum(), 2);
                    return true;
                });
            }
            finally
            {
                Console.SetOut(console);
            }
            // The solver's progress lines came to the program's console.
            Assert.Contains("100%", output.ToString());
        }

        [Fact]
        public void AWarmStartTakesTheDepthsOfARunsResultsAtItsTime()
        {
            string folder = NewModel("warm", 3, 100, 300, 300);
            EVRALIX.EFDC.Model model = Open(folder);
            RunSolver(model);
            float[] atHalfDay = model.Parameters.GetParameter(Parameters.WaterDepth).GetPlanViewValues(0.5, 12, new LayerOptions())[0];

            string warm = Path.Combine(root, "warm-start");
            Directory.CreateDirectory(warm);
            // As the warm start form builds them for a time half a day into the run.
            var options = new WarmStartOptions { Model = model, ModelFolder = warm, ModelTitle = "Warm start", TimeStart = 0.5,
                TimeDuration = 1.0, IsUpdateRestart = true, IsUpdateBathymetry = true };
            Assert.True(new EFDC_Restart().Generate(options, new IODiagnostic()));

            EVRALIX.EFDC.Model started = Open(warm);
            Assert.Equal(0.5, started.Timing.TBEGIN, 3);
            for (int l = 0; l < started.Grid.LC; l++)
                Assert.Equal(atHalfDay[l], started.Grid.Cells[l].Depth, 3);
        }

        [Fact]
        public void AWarmStartWithParticleTrackingLeavesTheModelsDriftersWhereTheyWere()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("warm-lpt", 3, 100, 300, 300));
            RunSolver(model);
            // Particle tracking on, a drifter at the centres of cells (3,3) and (4,4).
            model.IsLPTOn = true;
            Cell[] at = { model.Grid.Cell(3, 3), model.Grid.Cell(4, 4) };
            for (int n = 0; n < 2; n++)
            {
                var drifter = new DrifterPosition(model) { ID = n + 1 };
                drifter.X[0] = at[n].Xc;
                drifter.Y[0] = at[n].Yc;
                drifter.L[0] = at[n].ID - 1;
                model.LPTModule.Drifters.Add(drifter);
            }
            // The run's drifter output (the 8400 layout, coordinates in hundredths): half a day in,
            // each drifter 50 m further east.
            using (var w = new BinaryWriter(File.Create(Path.Combine(model.WorkPath, "EE_DRIFTER.OUT"))))
            {
                foreach (int v in new[] { 8400, 24, 2, model.Grid.KC, 100, 0 }) w.Write(v);
                w.Write(0.5);
                w.Write(2);
                for (int n = 0; n < 2; n++)
                    foreach (double v in new[] { n + 1, at[n].ID, 100 * (at[n].Xc + 50), 100 * at[n].Yc, -100 }) w.Write((int)v);
            }
            model.CheckOutput(new IODiagnostic());

            string warm = Path.Combine(root, "warm-lpt-start");
            Directory.CreateDirectory(warm);
            var options = new WarmStartOptions { Model = model, ModelFolder = warm, ModelTitle = "Warm start", TimeStart = 0.5,
                TimeDuration = 1.0, IsUpdateRestart = true, IsUpdateBathymetry = true };
            Assert.True(new EFDC_Restart().Generate(options, new IODiagnostic()));
            Assert.Equal(at.Select(c => c.Xc), model.LPTModule.Drifters.Select(d => d.X[0]));
        }

        [Fact]
        public void ACruiseSectionIsBuiltWithNoProgressReport()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("cruise", 3, 100, 300, 300));
            // Salinity on, 20 + the cell's index in both layers, which the run keeps.
            Salinity(model, (l, k) => 20 + l);
            RunSolver(model);
            // A cruise along the bottom row, a profile of two samples at cells (3,3) and (5,3), 6 and 12 hours in.
            Cell[] row = { model.Grid.Cell(3, 3), model.Grid.Cell(4, 3), model.Grid.Cell(5, 3) };
            string track = Path.Combine(model.WorkPath, "cruise.dat");
            File.WriteAllLines(track, new[] { 0, 0, 2, 2 }.Select((c, n) => string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "{0} {1} {2} {3} 30", 0.25 * (1 + c / 2), row[c].Xc, row[c].Yc, -1 - n % 2)));
            var cruise = new Cruise(model, 2);
            cruise.LoadObservationData(new Station(1) { Type = ComparisonType.CR, FileData = track, Parameter = model.GetParameter(Parameters.Salinity) });

            System.Collections.Generic.List<Cell> data, result;
            cruise.LoadVPResult(Parameters.Salinity, out data, out result);
            // The section's quads carry the observed salinity and the model's of the row's cells.
            Assert.Equal(new[] { 30f }, data.SelectMany(c => c.Z).Distinct());
            Assert.Equal(row.Select(c => 20f + c.ID - 1), result.SelectMany(c => c.Z).Distinct().OrderBy(v => v));
            // The cells sit at their distances along the track: 0, 100 and 200 m.
            Assert.Equal(new double[] { 0, 100, 200 }, data.SelectMany(c => c.X).Distinct().OrderBy(v => v));
        }

        [Fact]
        public void ANetCDFExportOfParticleTrackingWithNoDriftersFailsAndClosesItsFile()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("netcdf-lpt", 3, 100, 300, 300));
            RunSolver(model);
            // Particle tracking on, the model without drifters; exported through the export form
            // with every module it lists, the error message closed.
            model.IsLPTOn = true;
            model.LPTModule.Drifters = null;
            string file = Path.Combine(root, "lpt.nc");
            string status = OnSta(() =>
            {
                using (var form = new frmExportNetCDF(model))
                using (new DialogCloser())
                {
                    form.Show();
                    Field<TextBox>(form, "txtNCFile").Text = file;
                    Click(form, "btnSet");
                    return Field<ToolStripStatusLabel>(form, "lblDescription").Text;
                }
            });
            Assert.StartsWith("putAtt Failed", status);
            // The file was closed: ncdump reads it.
            using (var ncdump = Process.Start(new ProcessStartInfo("ncdump", "-h \"" + file + "\"") { RedirectStandardOutput = true, UseShellExecute = false }))
            {
                ncdump.StandardOutput.ReadToEnd();
                ncdump.WaitForExit();
                Assert.Equal(0, ncdump.ExitCode);
            }
        }

        [Fact]
        public void TheModelAnalysisReportShowsTheRunsDatesTimingLogAndHabitatCriteria()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("report", 3, 100, 300, 300));
            RunSolver(model);
            // A timing log of the total time, then twelve rows of two entries each, the last 12.2.
            File.WriteAllLines(Path.Combine(model.WorkPath, "TIMELOG.OUT"), new[] { "LOOP Wall Clock Time: 3600" }
                .Concat(Enumerable.Range(1, 12).Select(n => string.Format("T{0}   {0}.1 U{0}   {0}.2", n))));
            // Habitat criteria read from a criteria file, no suitability curves: the bottom elevation from -4.2.
            string criteria = Path.Combine(model.WorkPath, "bed.hcl");
            File.WriteAllLines(criteria, new[] { "[VAR1]", "VariableName=Bed", "iParam=-3", "vMin=-4.2", "vMax=-3", "[HCL]", "Variables=1" });
            Assert.True(model.HabitatModule.ReadCriteriaFile(criteria));
            // As the model control tree's output report builds it.
            string report = Report.ModelAnalysisReport(model, true);
            Assert.Contains("<td align=\"center\">-4.2</td>", report);
            Assert.Contains("<td>12.1</td>", report);
            Assert.Contains("<td>12.2</td>", report);
            // The run's first and last times, a day apart, as dates from the base date.
            foreach (double t in new[] { 0.0, 1.0 })
                Assert.Contains("<b>" + model.Timing.DateBase.AddDays(t).ToString("MM/dd/yyyy HH:mm") + "</b>", report);
        }

        [Fact]
        public void TheBaseDateTypedIsKeptWhenTheStartTimeIsEditedNext()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("basedate", 3, 100, 300, 300));
            var errors = new System.Collections.Generic.List<string>();
            OnSta(() =>
            {
                using (var main = Ui.MainWindow(model))
                using (new DialogAnswer(f =>
                {
                    // Model Control > Timing: the base date typed, then the start time typed and
                    // left for the next box, then OK.
                    try
                    {
                        TextBox basedate = Field<TextBox>(f, "txtBASEDATE"), tbegin = Field<TextBox>(f, "txtTBEGIN");
                        basedate.Focus();
                        basedate.Text = new DateTime(2020, 3, 1).ToString(StringConstants.FormatDateTime);
                        tbegin.Focus();
                        tbegin.Text = "2";
                        Field<TextBox>(f, "txtNTC").Focus();
                        Click(f, "btnOK");
                    }
                    catch (Exception e) { errors.Add(e.ToString()); f.Close(); }
                }))
                    Ui.EnterOn(main, MainMenuItems.Timing);
                return 0;
            });
            Assert.Empty(errors);
            Assert.Equal(new DateTime(2020, 3, 1), model.Timing.DateBase);
            Assert.Equal(2.0, model.Timing.TBEGIN);
        }

        [Fact]
        public void AContinuationWithTheListsFirstEntryChosenIsTakenByOK()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("continuation", 3, 100, 300, 300));
            RunSolver(model);
            Directory.CreateDirectory(Path.Combine(model.WorkPath, "restart"));
            File.WriteAllText(Path.Combine(model.WorkPath, "restart", "SST_run.rst"), "100 1.0 1000\n");
            var errors = new System.Collections.Generic.List<string>();
            OnSta(() =>
            {
                using (var main = Ui.MainWindow(model))
                using (new DialogAnswer(f =>
                {
                    // Model Control > Restart Options: Continuation (its warning closed), the
                    // list's fixed first entry, then OK.
                    if (!(f is frmLinkageRestart)) { f.Close(); return; }
                    try
                    {
                        Field<RadioButton>(f, "optRestartUnused").Checked = true;
                        Field<ComboBox>(f, "cboInitialFile").SelectedIndex = 0;
                        Click(f, "btnOK");
                    }
                    catch (Exception e) { errors.Add(e.ToString()); f.Close(); }
                }))
                    Ui.EnterOn(main, MainMenuItems.RestartOptions);
                return 0;
            });
            Assert.Empty(errors);
            Assert.Equal(1, model.Restart.ISRESTI);
            Assert.Equal(1, model.Restart.ICONTINUE);
        }

        [Fact]
        public void AHotStartFileFromAnotherFolderIsCopiedIntoTheModelFolderUnderItsName()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("hotstart", 3, 100, 300, 300));
            string other = Path.Combine(root, "elsewhere");
            Directory.CreateDirectory(other);
            File.WriteAllText(Path.Combine(other, "start.ic"), "0 0 0\n");
            var shown = new System.Collections.Generic.List<string>();
            Type fileDialogForm = typeof(CommonDialog).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm");
            OnSta(() =>
            {
                using (var main = Ui.MainWindow(model))
                using (new DialogAnswer(f =>
                {
                    // Model Control > Restart Options: Hot Start's Select picks the file in the open
                    // dialog; the message of the count loaded is closed.
                    try
                    {
                        if (f is frmLinkageRestart)
                        {
                            Field<RadioButton>(f, "optSingleFile").Checked = true;
                            Click(f, "btnSelect");
                            f.Close();
                        }
                        else if (fileDialogForm.IsInstanceOfType(f))
                        {
                            FileDialog dialog = Field<FileDialog>(f, "owner");
                            Func<string, Control> part = n => (Control)typeof(FileDialog).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                            part("fileNameComboBox").Text = Path.Combine(other, "start.ic");
                            ((Button)part("openSaveButton")).PerformClick();
                        }
                        else { shown.Add(Field<string>(f, "msgbox_text")); f.Close(); }
                    }
                    catch (Exception e) { shown.Add(e.ToString()); f.Close(); }
                }))
                    Ui.EnterOn(main, MainMenuItems.RestartOptions);
                return 0;
            });
            Assert.Equal(new[] { "1 initial condition file(s) loaded." }, shown);
            Assert.True(File.Exists(Path.Combine(model.WorkPath, "start.ic")));
        }

        [Fact]
        public void CheckModelOutputChecksARunsResultsWithTheDefaultThresholds()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("check", 3, 100, 300, 300));
            RunSolver(model);
            TextWriter console = Console.Out;
            try
            {
                var checks = OnSta(() =>
                {
                    using (var main = Ui.MainWindow(model))
                    {
                        // Model > Check Model Output, the run as base and check model, a later start
                        // time (half a day into the run) typed; Check Output, its parameter settings
                        // dialog answered with OK as it opens.
                        Field<ToolStripMenuItem>(main, "mnuCheckOutput").PerformClick();
                        var check = Application.OpenForms.OfType<frmEFDCCheckOutput>().Single();
                        Field<TextBox>(check, "txtStartTime").Text = model.Results.Times[12].ToString();
                        Exception error = null;
                        using (new DialogAnswer(f =>
                        {
                            try { Click(f, "btnOK"); }
                            catch (Exception e) { error = e; f.Close(); }
                        }))
                            Click(check, "btnParamSetting");
                        Assert.Null(error);
                        check.Close();
                        return Field<System.Collections.Generic.List<CheckingValues>>(check, "CheckingOutput");
                    }
                });
                // The report: a row for each parameter of the dialog, with its default threshold,
                // from the typed start time to the run's last time.
                string report = File.ReadAllText(Path.Combine(model.WorkPath, "Analysis", "Error_statistics.OUT"));
                double[] times = model.Results.Times;
                string span = String.Format("\t{0}\t{1}\t", model.Timing.DateBase.AddDays(times[12]), model.Timing.DateBase.AddDays(times[times.Length - 1]));
                Assert.NotEmpty(checks);
                foreach (CheckingValues c in checks)
                {
                    Assert.Equal(0.01f, c.ValueCheck);
                    Assert.Contains("\n\t" + c.ParID + span, report);
                }
                // The run's results are read and compared: a parameter has samples.
                Assert.Contains(checks, c => c.Statistics[0] > 0);
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void ReplacingZeroInTheCheckSettingsLeavesTheParameterNames()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("replace", 3, 100, 300, 300));
            RunSolver(model);
            var names = OnSta(() =>
            {
                // The check output's parameter settings on the run against itself; Ctrl+H in its
                // grid, 0 replaced with 1 (all), as the find dialog opens.
                using (var settings = new frmEECheckParamSetting(model, model, new System.Collections.Generic.List<CheckingValues>()))
                {
                    settings.Show();
                    Settle();
                    using (new DialogAnswer(f =>
                    {
                        Field<TextBox>(f, "txtFind").Text = "0";
                        Field<TextBox>(f, "txtReplace").Text = "1";
                        Click(f, "btnOK");
                    }))
                        typeof(frmEECheckParamSetting).GetMethod("dgvData_KeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(settings, new object[] { null, new KeyEventArgs(Keys.Control | Keys.H) });
                    return Field<DataGridView>(settings, "dgvData").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["colName"].Value).ToList();
                }
            });
            // No value is 0 (each threshold is 0.01): nothing is replaced and the names stay.
            Assert.NotEmpty(names);
            Assert.DoesNotContain("1", names);
        }

        [Fact]
        public void ALinkedModelAndAModelNestedInARunModel()
        {
            // Linkage: a 20-minute interval gives 72 outputs a day, which the saved model keeps.
            EVRALIX.EFDC.Model coarse = Open(NewModel("coarse", 3, 100, 300, 300));
            OnSta(() =>
            {
                using (var linkage = new frmLinkage(coarse))
                {
                    Field<TextBox>(linkage, "txtMinutes").Text = "20";
                    Click(linkage, "btnOK");
                }
                return true;
            });
            coarse.SaveASCII(coarse.WorkPath, new IODiagnostic(), null, null);
            EVRALIX.EFDC.Model reopened = Open(coarse.WorkPath);
            Assert.Equal(72, reopened.Linkage.NPPPH);
            Assert.Equal(1, reopened.Linkage.ISPPH);
            Assert.Equal(20f, reopened.Linkage.Linkage_Minutes);

            // Nesting: a fine model of 50 m cells inside the run coarse one takes its bottom.
            RunSolver(coarse);
            EVRALIX.EFDC.Model fine = Open(NewModel("fine", 4, 50, 350, 350));
            var manager = new ModelManager();
            manager.Add(coarse);
            manager.Add(fine);
            OnSta(() =>
            {
                using (var nesting = new frmModelNesting(manager))
                {
                    nesting.Show();
                    Application.DoEvents();
                    Field<ComboBox>(nesting, "ComboBoxW4").SelectedItem = coarse;
                    Field<ComboBox>(nesting, "ComboBoxW83").SelectedItem = fine;
                    Field<CheckBox>(nesting, "CheckBoxW63").Checked = true;
                    using (new DialogCloser())
                        Click(nesting, "ButtonW7");
                    Assert.Equal(DialogResult.OK, nesting.DialogResult);
                }
                return true;
            });
            foreach (Cell cf in fine.Grid.Cells)
            {
                Cell cc = coarse.Grid.Cells.First(c => c.X[0] <= cf.Xc && cf.Xc < c.X[2] && c.Y[0] <= cf.Yc && cf.Yc < c.Y[1]);
                Assert.Equal(cc.BELV, cf.BELV, 3);
            }
        }

        [Fact]
        public void SnapshotsWrittenInTheOlderFormatAreReadBack()
        {
            // The older layout puts title lines before the count line; reading must not loop on them.
            var model = new EVRALIX.EFDC.Model();
            model.Linkage.Snapshots.Add(new Snapshot { Julian = 1.5, Duration = 2f, Interval = 30f });
            model.Linkage.nSnapshots = 1;
            Directory.CreateDirectory(root);
            string file = Path.Combine(root, Constants.FILE_SNAPSHOT);
            model.Linkage.WriteSnapshot(file, new IODiagnostic(), Constants.InputFormat.EEMS85);

            var read = new EVRALIX.EFDC.Model();
            var reading = System.Threading.Tasks.Task.Run(() => read.Linkage.ReadSnapshot(file, new IODiagnostic()));
            Assert.True(reading.Wait(TimeSpan.FromSeconds(30)), "reading the snapshot file did not end");
            Assert.Single(read.Linkage.Snapshots);
            Assert.Equal(1.5, read.Linkage.Snapshots[0].Julian, 6);
            Assert.Equal(30f, read.Linkage.Snapshots[0].Interval);
        }

        [Fact]
        public void TheModulesFormOKKeepsOneWaterQualityPointSourcePerFlowCell()
        {
            string folder = NewModel("wq-sources", 3, 100, 300, 300);
            OnSta(() =>
            {
                EVRALIX.EFDC.Model model = Open(folder);
                // A river on one cell, then temperature and water quality on: one point source.
                var river = new BoundaryGroup(model, 1) { Name = "River" };
                var cell = new BcFlowCell(model) { Type = BoundaryType.Flow, Group = river, QSFACTOR = 1f };
                cell.SetCellIndices(model, 3, 4);
                river.Cells.Add(cell);
                model.BcGroupFlow.Add(river);
                model.IsTemperatureOn = true;
                model.IsWaterQualityOn = true;
                Assert.Single(model.WQModule.psCells);

                // The modules form, from the model control tree, closed twice with OK, water
                // quality still ticked.
                var diag = new IODiagnostic();
                using (var main = new frmMain())
                using (var control = new frmModelControl(main, model, ref diag))
                {
                    for (int i = 0; i < 2; i++)
                        using (var modules = new frmModules(model))
                            Click(modules, "btnOK");
                }
                Assert.True(model.IsWaterQualityOn);
                Assert.Single(model.WQModule.psCells);
                return true;
            });
        }

        [Fact]
        public void TheModulesFormKeepsTheSavedTimeSteppingOption()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("time-stepping", 3, 100, 300, 300));
            for (int n = 0; n < model.ISCDCA.Length; n++) model.ISCDCA[n] = 2;
            int shown = OnSta(() =>
            {
                // Opened and cancelled.
                using (var modules = new frmModules(model))
                {
                    Click(modules, "btnCancel");
                    return Field<ComboBox>(modules, "cmbCoords2DTS").SelectedIndex;
                }
            });
            Assert.Equal(new[] { 2, 2 }, new[] { shown, model.ISCDCA[1] });
        }

        [Fact]
        public void DecliningTheSwitchToGvcKeepsTheVersionAndItsOptions()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("gvc-declined", 3, 100, 300, 300));
            model.IsEFDC_EVRALIX = true;
            bool[] shown = OnSta(() =>
            {
                using (var modules = new frmModules(model))
                {
                    Field<CheckBox>(modules, "chkWaveInput").Checked = true;
                    // The confirmation closed without OK.
                    using (new DialogCloser())
                        Click(modules, "radioEFDC_GVC");
                    return new[] { Field<RadioButton>(modules, "radioEFDC_EVRALIX").Checked, Field<RadioButton>(modules, "radioEFDC_GVC").Checked, Field<CheckBox>(modules, "chkWaveInput").Checked };
                }
            });
            Assert.Equal(new[] { true, false, true }, shown);
        }

        [Fact]
        public void NestingRefusesAnEndBeforeTheStart()
        {
            EVRALIX.EFDC.Model coarse = Open(NewModel("nest-coarse", 3, 100, 300, 300));
            RunSolver(coarse);
            EVRALIX.EFDC.Model fine = Open(NewModel("nest-fine", 4, 50, 350, 350));
            DateTime end = fine.Timing.DateEnd;
            var manager = new ModelManager();
            manager.Add(coarse);
            manager.Add(fine);
            OnSta(() =>
            {
                using (var nesting = new frmModelNesting(manager))
                {
                    nesting.Show();
                    Application.DoEvents();
                    Field<ComboBox>(nesting, "ComboBoxW4").SelectedItem = coarse;
                    Field<ComboBox>(nesting, "ComboBoxW83").SelectedItem = fine;
                    Field<CheckBox>(nesting, "CheckBoxW63").Checked = true;
                    // The end typed a day before the start.
                    DateTime start = DateTime.Parse(Field<TextBox>(nesting, "TextBoxW5").Text);
                    Field<TextBox>(nesting, "TextBoxW7").Text = start.AddDays(-1).ToString(StringConstants.FormatDateTime);
                    using (new DialogCloser())
                        Click(nesting, "ButtonW7");
                    Assert.Equal(DialogResult.None, nesting.DialogResult);
                }
                return true;
            });
            Assert.Equal(end, fine.Timing.DateEnd);
        }

        // An open boundary on the model's west cells (3,4) and (3,5).
        static void WestBoundary(EVRALIX.EFDC.Model model)
        {
            var west = new BoundaryGroup(model, 1) { Name = "West", Type = BoundaryType.West };
            foreach (int row in new[] { 4, 5 })
            {
                var bc = new BcLevelCell(model) { Type = BoundaryType.West, Group = west };
                bc.SetCellIndices(model, 3, row);
                west.Cells.Add(bc);
            }
            model.BcGroupLevel.Add(west);
        }

        // Salinity on, its initial value at cell index l and layer k as given, saved for the run.
        static void Salinity(EVRALIX.EFDC.Model model, Func<int, int, float> at)
        {
            model.IsSalinityOn = true;
            ArrayResize.Resize3D(ref model.SaltModule.IC, 1, model.Grid.LC, model.Grid.KC);
            for (int l = 0; l < model.Grid.LC; l++)
                for (int k = 0; k < model.Grid.KC; k++) model.SaltModule.IC[0][l][k] = at(l, k);
            model.SaveASCII(model.WorkPath, new IODiagnostic(), null, null);
        }

        [Fact]
        public void NestedBoundariesReadTheCoarseTimesWhenNotReadYet()
        {
            EVRALIX.EFDC.Model coarse = Open(NewModel("bc-coarse", 3, 100, 300, 300));
            RunSolver(coarse);
            // A fine model inside it, an open boundary on its west cells (3,4), (3,5).
            EVRALIX.EFDC.Model fine = Open(NewModel("bc-fine", 4, 50, 350, 350));
            WestBoundary(fine);
            double[] times = coarse.Results.Times;

            OnSta(() =>
            {
                // The coarse results' times dropped, as saving the model under a new name leaves them.
                coarse.Results.Times = null;
                using (new DialogCloser())
                    EFDC_Nesting.GenerateBoundaryConditions(coarse, fine, EFDC_Nesting.MapCell(coarse, fine));
                return true;
            });
            // The boundary's water level series over the coarse run's times.
            Assert.Equal(times, fine.PSER.Single().Times);
        }

        [Fact]
        public void NestedBoundarySalinityIsTakenAtTheCoarseLayersOfItsOwnCell()
        {
            // A run coarse model, 6 m deep at (3,4), salinity 10 in the bottom layer and 30 in the top.
            EVRALIX.EFDC.Model coarse = Open(NewModel("salt-coarse", 3, 100, 300, 300));
            coarse.Grid.Cell(3, 4).Depth = 6;
            Salinity(coarse, (l, k) => k == 0 ? 10 : 30);
            RunSolver(coarse);
            // A fine model on the same cells, an open boundary on its west cells (3,4), (3,5).
            EVRALIX.EFDC.Model fine = Open(NewModel("salt-fine", 3, 100, 300, 300));
            fine.IsSalinityOn = true;
            WestBoundary(fine);

            OnSta(() => { EFDC_Nesting.GenerateBoundaryConditions(coarse, fine, EFDC_Nesting.MapCell(coarse, fine)); return true; });
            // The layers' middles are the coarse cell's: the boundary at (3,4) has its salinity at the start.
            Assert.Equal(new[] { 10.0, 30.0 }, new[] { fine.SSER[0].Values[0, 0], fine.SSER[0].Values[0, 1] }.Select(v => Math.Round(v, 3)));
        }

        [Fact]
        public void ANestedRiverOnACoarseRiverTakesItsSeriesAndLeavesItAsItWas()
        {
            // A run coarse model with a river of 5 on cell (4,4), its series of two rows.
            EVRALIX.EFDC.Model coarse = Open(NewModel("river-coarse", 3, 100, 300, 300));
            RunSolver(coarse);
            var series = new FlowDataSeries(coarse.Grid.KC, 1) { Name = "River", RowCnt = 2 };
            series.Times[1] = 1;
            for (int k = 0; k < coarse.Grid.KC; k++) series.Values[0, k] = series.Values[1, k] = 5;
            coarse.QSER.Add(series);
            var river = new BoundaryGroup(coarse, 1) { Name = "River", PrimaryId = 1 };
            var cell = new BcFlowCell(coarse) { Type = BoundaryType.Flow, Group = river, QSFACTOR = 0.5f };
            cell.SetCellIndices(coarse, 4, 4);
            river.Cells.Add(cell);
            coarse.BcGroupFlow.Add(river);
            // A fine model inside it, its river on fine cell (4,4) in that coarse cell.
            EVRALIX.EFDC.Model fine = Open(NewModel("river-fine", 4, 50, 350, 350));
            var fineRiver = new BoundaryGroup(fine, 1) { Name = "River" };
            var fineCell = new BcFlowCell(fine) { Type = BoundaryType.Flow, Group = fineRiver, QSFACTOR = 1f };
            fineCell.SetCellIndices(fine, 4, 4);
            fineRiver.Cells.Add(fineCell);
            fine.BcGroupFlow.Add(fineRiver);

            OnSta(() => { EFDC_Nesting.GenerateBoundaryConditions(coarse, fine, EFDC_Nesting.MapCell(coarse, fine)); return true; });
            // The fine river takes the coarse river's series and factor; that series keeps its rows.
            Assert.Same(series, fine.QSER.Single());
            Assert.Equal(0.5f, fineCell.QSFACTOR);
            Assert.Equal(new[] { 0.0, 1.0 }, series.Times);
            Assert.All(new[] { series.Values[0, 0], series.Values[1, 1] }, v => Assert.Equal(5f, v));
        }

        [Fact]
        public void ANestedModelOfMoreLayersTakesTheCoarseSalinityProfile()
        {
            // A run coarse model of two layers, salinity 10 in the bottom layer and 30 in the top.
            EVRALIX.EFDC.Model coarse = Open(NewModel("layers-coarse", 3, 100, 300, 300));
            Salinity(coarse, (l, k) => k == 0 ? 10 : 30);
            RunSolver(coarse);
            // A fine model inside it of four layers.
            EVRALIX.EFDC.Model fine = Open(NewModel("layers-fine", 4, 50, 350, 350));
            fine.Grid.KC = 4;
            fine.IsSalinityOn = true;

            EFDC_Nesting.Generate(coarse, fine, getIC: true);
            // Each fine layer takes the coarse profile at its middle (1/8, 3/8, 5/8 and 7/8 of the depth),
            // the coarse layers' values at theirs (1/4 and 3/4).
            Assert.All(fine.SaltModule.IC[0], layers => Assert.Equal(new[] { 10f, 15f, 25f, 30f }, layers));
        }

        [Fact]
        public void WettingAndDryingKeepsTheSignOfAGvcDryingCode()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("gvc-dry", 3, 100, 300, 300));
            model.IsEFDC_GVC = true;
            model.HydroModule.IS2TIM = 0;
            model.HydroModule.ISDRY = -11;
            OnSta(() =>
            {
                using (var wetdry = new EVRALIX.EE.Hydrodynamics.frmShallowWater(model))
                {
                    wetdry.Show();
                    Assert.Equal("Depth (-11)", Field<ComboBox>(wetdry, "cmbDryType").Text);
                    Click(wetdry, "btnOK");
                }
                return true;
            });
            Assert.Equal(-11, model.HydroModule.ISDRY);
        }

        /// <summary>The run form of a new model, shown off the screen.</summary>
        frmRun RunForm(string name)
        {
            var licence = new Act_License(false, new DateTime(2024, 1, 1), new DateTime(2024, 1, 1), "Program", "1.0", "1.0.0", "");
            var run = new frmRun(Open(NewModel(name, 3, 100, 300, 300)), null, licence) { StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(-4000, -4000) };
            run.Show();
            Application.DoEvents();
            return run;
        }

        [Fact]
        public void RunCommandReturnsTheCommandsOutputWhenItEnds()
        {
            OnSta(() =>
            {
                using (new DialogCloser())
                using (frmRun run = RunForm("command"))
                {
                    var clock = Stopwatch.StartNew();
                    string output = run.RunCommand("echo", "one two");
                    Assert.True(clock.ElapsedMilliseconds < 5000, "took " + clock.ElapsedMilliseconds + " ms");
                    Assert.Equal("one two" + Environment.NewLine, output);
                }
                return true;
            });
        }

        [Fact]
        public void SavingTheHostListKeepsEachHostsSlotsMaxSlotsAndUser()
        {
            string hosts = Path.Combine(root, "hosts.txt"), saved = Path.Combine(root, "saved.txt");
            Directory.CreateDirectory(root);
            File.WriteAllLines(hosts, new[] { "node1:4 max_slots=8 user=alice", "node2 slots=2 user=bob" });
            OnSta(() =>
            {
                using (frmRun run = RunForm("hosts"))
                {
                    frmRun.HOST_FILE = hosts;
                    // As the Open button fills the grid once its dialog names the file.
                    Field<TabControl>(run, "tabControl_run").SelectedTab = Field<TabPage>(run, "tab_hosts");
                    typeof(frmRun).GetMethod("fillHostGrid", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(run, null);
                    Application.DoEvents();
                    Assert.Equal(2, Field<DataGridView>(run, "dgv_Hosts").RowCount - 1);
                    typeof(frmRun).GetMethod("writeHostList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(run, new object[] { saved });
                    var read = (System.Collections.Generic.List<Host>)typeof(frmRun).GetMethod("readHostList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(run, new object[] { saved });
                    Assert.Equal(new[] { "node1 4 8 alice", "node2 2 0 bob" }, read.Select(h => h.Name + " " + h.Slots + " " + h.MaxSlots + " " + h.User));
                }
                return true;
            });
        }

        [Fact]
        public void LoadingWaterQualitySeriesFromAFileOfAShortNameLoadsWithNoError()
        {
            EVRALIX.EFDC.Model model = Open(NewModel("wqload", 3, 100, 300, 300));
            string file = Path.Combine(model.WorkPath, "A.WQ");
            File.WriteAllText(file, "");
            var shown = new System.Collections.Generic.List<string>();
            Type fileDialogForm = typeof(CommonDialog).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm");
            OnSta(() =>
            {
                var diag = new IODiagnostic();
                using (var main = new frmMain())
                using (var control = new frmModelControl(main, model, ref diag))
                using (new DialogAnswer(f =>
                {
                    // The open dialog picks the file; any message is kept and closed.
                    try
                    {
                        if (fileDialogForm.IsInstanceOfType(f))
                        {
                            FileDialog dialog = Field<FileDialog>(f, "owner");
                            ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                            ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                        }
                        else { shown.Add(Field<string>(f, "msgbox_text")); f.Close(); }
                    }
                    catch (Exception e) { shown.Add(e.ToString()); f.Close(); }
                }))
                    // Load on the water quality data node's menu.
                    typeof(frmModelControl).GetMethod("OnLoadInputData", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(control, new object[] { new MenuItem { Tag = MainMenuItems.WaterQualityData }, EventArgs.Empty });
                return 0;
            });
            Assert.Empty(shown);
        }

        [Fact]
        public void EachWindDragCoefficientIsShownBesideItsLabel()
        {
            OnSta(() =>
            {
                using (var drag = new EVRALIX.EE.Hydrodynamics.frmWindDrag())
                {
                    drag.Show();
                    Field<ComboBox>(drag, "cmbEqn").SelectedItem = "Hicks 1972"; // W_b 15, W_c 20, C_b 0.0017, C_c 0.0025
                    Func<string, string> beside = label => drag.Controls.OfType<TextBox>().Single(t => Math.Abs(t.Top - Field<Label>(drag, label).Top) < 8).Text;
                    Assert.Equal(new[] { "15", "20", "0.0017", "0.0025" }, new[] { beside("lblWb"), beside("lblWc"), beside("lblCb"), beside("lblCc") });
                }
                return true;
            });
        }
    }

    /// <summary>Closes the message boxes a job shows (on the same UI thread).</summary>
    sealed class DialogCloser : IDisposable
    {
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public DialogCloser()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if (f.Modal) f.Close();
            };
            timer.Start();
        }

        public void Dispose() { timer.Dispose(); }
    }
}
