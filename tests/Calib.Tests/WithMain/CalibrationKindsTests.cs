using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace Calib.Tests
{
    /// <summary>
    /// The vertical profile, high-frequency, flux and cruise track calibrations as a user runs
    /// them: Model Control's Edit on the node, two stations added and set in the station dialog
    /// (a right click on their rows), then the form's Plot and Statistics.
    /// </summary>
    public class CalibrationKindsTests
    {
        /// <summary>A station as the station dialog sets it; a flux station also names its line file.</summary>
        internal sealed class Site
        {
            public string Name, File, Line;
            public double X, Y;
            public Parameters Quantity;
        }

        /// <summary>What the job showed: the dialogs' names in turn (and any error met answering them), the plots' series (points as X, Y) and the stations after Statistics.</summary>
        sealed class Job
        {
            public readonly List<string> Shown = new List<string>();
            public readonly List<double[][][]> Series = new List<double[][][]>();
            public List<Station> Stations;
            public List<object[]> Rows;
        }

        static void Call(object owner, Type type, string method, params object[] args)
        {
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Model Control's Edit on the node (as its right-click menu gives it), in the main window
        /// with the model open; in the node's form: the station count typed into count, each
        /// station set in the station dialog of its row's right click, then Plot and Statistics
        /// (their windows read and closed), and the grid's stations and cells kept.
        /// </summary>
        static Job Edit(Model model, MainMenuItems node, string count, string grid, string plot, string statistics, params Site[] sites)
        {
            var job = new Job();
            var next = new Queue<Site>(sites);
            Ui.OnSta(() =>
            {
                var diag = new IODiagnostic();
                using (frmMain main = Ui.MainWindow(model))
                using (var control = new frmModelControl(main, model, ref diag))
                using (new DialogAnswer(f =>
                {
                    job.Shown.Add(f.GetType().Name);
                    try
                    {
                        if (f is frmCalibParams) Answer(model, f, next.Dequeue());
                        else if (f.GetType().Name == "MessageBoxForm" || f is frmReportsOpts) f.Close();
                        else if (f.GetType().Name.StartsWith("frmPlot"))
                        {
                            IEnumerable<EFDCChart> charts = f is frmPlotCalibVP ? ((frmPlotCalibVP)f).MTChart.ListCharts
                                : new[] { (EFDCChart)f.GetType().GetProperty("EFDC_Chart").GetValue(f) };
                            job.Series.Add(charts.SelectMany(c => c.Series).Select(s => s.Points.Select(p => new[] { (double)p.X, (double)p.Y }).ToArray()).ToArray());
                            f.Close();
                        }
                        else
                        {
                            TextBox box = Ui.Field<TextBox>(f, count);
                            box.Text = sites.Length.ToString();
                            Call(box, typeof(Control), "OnLeave", EventArgs.Empty);
                            DataGridView rows = Ui.Field<DataGridView>(f, grid);
                            for (int r = 0; r < sites.Length; r++)
                                Call(rows, typeof(DataGridView), "OnCellMouseDown",
                                    new DataGridViewCellMouseEventArgs(0, r, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
                            Ui.Click(f, plot);
                            Ui.Click(f, statistics);
                            job.Stations = rows.Rows.Cast<DataGridViewRow>().Select(r => (Station)r.DataBoundItem).ToList();
                            job.Rows = rows.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()).ToList();
                            f.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        job.Shown.Add(e.ToString());
                        f.Close();
                    }
                }))
                {
                    Call(control, typeof(frmModelControl), "EditRecordClick", new MenuItem("Edit") { Tag = node }, EventArgs.Empty);
                }
                return 0;
            });
            return job;
        }

        /// <summary>The station dialog: the site's quantity (its group, then the quantity), name, place, files and Use, then OK.</summary>
        static void Answer(Model model, Form f, Site site)
        {
            ComboBox groups = Ui.Field<ComboBox>(f, "cbxQuantityGroups");
            Group group = model.GetParameter(site.Quantity).Group;
            groups.SelectedItem = groups.Items.Cast<KeyValuePair<Group, string>>().Single(g => g.Key == group);
            ComboBox quantities = Ui.Field<ComboBox>(f, "cbxVariable");
            quantities.SelectedItem = quantities.Items.Cast<EVRALIX.EFDC.Parameter.Parameter>().Single(q => q.ID == site.Quantity);
            Ui.Field<TextBox>(f, "tStationName").Text = site.Name;
            Ui.Field<TextBox>(f, "tXCoord").Text = site.X.ToString();
            Ui.Field<TextBox>(f, "tYCoord").Text = site.Y.ToString();
            Ui.Field<TextBox>(f, "tDatFileName").Text = site.File;
            // The line file row, where the dialog shows it.
            TextBox line = Ui.Field<TextBox>(f, "tFrlinesFileName");
            if (site.Line != null && line.Visible) line.Text = site.Line;
            Ui.Field<CheckBox>(f, "chkIncluded").Checked = true;
            Ui.Click(f, "btnOK");
        }

        /// <summary>Salinity on, the same in all layers of a cell: its value by the cell's index.</summary>
        static Action<Model> Salinity(Func<int, float> ofCell)
        {
            return m =>
            {
                m.IsSalinityOn = true;
                ArrayResize.Resize3D(ref m.SaltModule.IC, 1, m.Grid.LC, m.Grid.KC);
                for (int l = 0; l < m.Grid.LC; l++)
                    for (int k = 0; k < m.Grid.KC; k++) m.SaltModule.IC[0][l][k] = ofCell(l);
            };
        }

        /// <summary>The dialogs shown in turn, with no error met answering them (its whole text in the failure).</summary>
        static void Shown(Job job, params string[] dialogs)
        {
            Assert.True(dialogs.SequenceEqual(job.Shown), string.Join("\n", job.Shown));
        }

        [Fact]
        public void VerticalProfilesOfTwoStationsArePlottedWithTheirStatistics()
        {
            using (var jobs = new CalibJobsTests())
            {
                // Salinity on, the same in both layers of a cell: 20 + the cell's index.
                Model model = jobs.RunModel("kinds-vp", Salinity(l => 20 + l));
                // Observed profiles half a day into the run at cells (3,3) and (5,5), 0.4 above and
                // 0.2 below the model's.
                Cell[] cells = { model.Grid.Cell(3, 3), model.Grid.Cell(5, 5) };
                double[] offsets = { 0.4, -0.2 };
                var sites = new Site[2];
                for (int s = 0; s < 2; s++)
                {
                    double v = 20 + cells[s].ID - 1 + offsets[s];
                    string file = Path.Combine(model.WorkPath, "profile" + s + ".dat");
                    File.WriteAllText(file, "TITLE salinity\n3 " + model.Timing.DateBase.AddHours(12).ToString("yyyy-MM-dd HH:mm") +
                        string.Format(System.Globalization.CultureInfo.InvariantCulture, " 0\n0.25 1.0 1.75\n{0} {0} {0}\n", v));
                    sites[s] = new Site { Name = "P" + s, X = cells[s].Xc, Y = cells[s].Yc, File = file, Quantity = Parameters.Salinity };
                }

                Job job = Edit(model, MainMenuItems.VProfilePlot, "txtNumStations", "dgvStations", "btnPlot", "btnStatistics", sites);

                Shown(job, "frmCalibVP", "frmCalibParams", "frmCalibParams", "frmPlotCalibVP", "frmReportsOpts");
                // Each station's model profile is its cell's salinity.
                Assert.Equal(new[] { 20.0 + cells[0].ID - 1, 20.0 + cells[0].ID - 1 }, job.Series[0][1].Select(p => p[0]));
                for (int s = 0; s < 2; s++)
                {
                    Station station = job.Stations[s];
                    Assert.Equal(Parameters.Salinity, station.VarID);
                    Assert.Equal(3, station.Statistics[0]);
                    Assert.Equal(-offsets[s], station.Statistics[5], 4);
                }
            }
        }

        [Fact]
        public void AutomaticVerticalProfileFiguresAreImages()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("auto-vp", Salinity(l => 20 + l));
                // A salinity profile station at cell (3,3), with an observed profile half a day in.
                Cell cell = model.Grid.Cell(3, 3);
                string file = Path.Combine(model.WorkPath, "profile.dat");
                File.WriteAllText(file, "TITLE salinity\n3 " + model.Timing.DateBase.AddHours(12).ToString("yyyy-MM-dd HH:mm") + " 0\n0.25 1.0 1.75\n20 20 20\n");
                var station = new Station(1) { Type = ComparisonType.VP, Name = "P0", X = cell.Xc, Y = cell.Yc, FileData = file,
                    VarID = Parameters.Salinity, Parameter = model.GetParameter(Parameters.Salinity) };
                station.GetViewParametersCode(model);
                model.CalVP.Add(station);
                string folder = Directory.CreateDirectory(Path.Combine(model.WorkPath, "figures")).FullName;

                // The automatic figures of the profile calibration: images only.
                Ui.OnSta(() =>
                {
                    using (frmMain main = Ui.MainWindow(model))
                        EE_Calibration.GenAutoPlot_VP(main, model, new[] { true, false, false, false, false, false }, new[] { folder, folder, folder },
                            model.Calibration.chkErrors, false, 1, new IODiagnostic());
                    return 0;
                });

                // The station's one page, as an image of the station's image type.
                Assert.Equal(new[] { Path.GetFileNameWithoutExtension(station.FileImage) + "_1.png" }, Directory.GetFiles(folder).Select(Path.GetFileName));
            }
        }

        /// <summary>Observed levels at each of the cells, offset from the model's at each of the run's 25 records; one file a cell.</summary>
        internal static Site[] Gauges(Model model, string prefix, Cell[] cells, double[] offsets)
        {
            var level = model.GetParameter(Parameters.WaterElevation);
            return cells.Select((cell, s) =>
            {
                string file = Path.Combine(model.WorkPath, prefix + s + ".dat");
                File.WriteAllLines(file, Enumerable.Range(0, 25).Select(t => string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "{0:F6} {1:F6}", t / 24.0, level.GetPlanViewValues(-1, t, new LayerOptions())[0][cell.ID - 1] + offsets[s])));
                return new Site { Name = prefix + s, X = cell.Xc, Y = cell.Yc, File = file, Quantity = Parameters.WaterElevation };
            }).ToArray();
        }

        [Fact]
        public void HighFrequencyStationsTakeTheirNamePlaceAndQuantityAndArePlotted()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("kinds-hf");
                Cell[] cells = { model.Grid.Cell(3, 3), model.Grid.Cell(5, 5) };
                Site[] sites = Gauges(model, "H", cells, new[] { 0.1, -0.3 });

                Job job = Edit(model, MainMenuItems.HiFreqCalibration, "tbNSta", "dgvStations", "btnPlot", "btnStatistics", sites);

                Shown(job, "frmCalibHF", "frmCalibParams", "frmCalibParams", "frmPlotCalibTS", "frmReportsOpts");
                // The grid's name, X, Y and quantity columns show each station.
                for (int s = 0; s < 2; s++)
                    Assert.Equal(new object[] { "H" + s, cells[s].Xc, cells[s].Yc, "0" }, new[] { 0, 1, 2, 5 }.Select(c => job.Rows[s][c]));
                // The first plot holds the first station's 25 observed levels.
                string[] observed = File.ReadAllLines(sites[0].File);
                Assert.Equal(observed.Select(l => Math.Round(double.Parse(l.Split(' ')[1], System.Globalization.CultureInfo.InvariantCulture), 4)),
                    job.Series[0][0].Select(p => Math.Round(p[1], 4)));
            }
        }

        [Fact]
        public void AHighFrequencyListIsLoadedFromItsFileLeavingTheTimeSeriesStations()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("kinds-hf-list");
                Site[] sites = Gauges(model, "H", new[] { model.Grid.Cell(3, 3), model.Grid.Cell(5, 5) }, new[] { 0.1, -0.3 });
                foreach (Site site in sites)
                    model.CalHF.Add(new Station(model.CalHF.Count + 1) { Type = ComparisonType.HF, isHF = true, Name = site.Name, X = site.X, Y = site.Y,
                        FileData = site.File, VarID = site.Quantity, Parameter = model.GetParameter(site.Quantity) });
                // The stations' list, written as Save writes it; then the model's first station only.
                string list = Path.Combine(model.WorkPath, "hf.cls");
                using (var fo = new StreamWriter(list))
                {
                    fo.WriteLine("[{0}]", EFDCChartName.CalHFList);
                    fo.WriteLine("{0}={1}", EFDCChartName.CalHF, model.CalHF.Count);
                    EE_Calibration.Write_EE_File(fo, model.CalHF, model.Grid.KC, EFDCChartName.CalHF, ComparisonType.HF);
                }
                model.CalHF.RemoveAt(1);
                model.CalTS.Add(new Station(1) { Type = ComparisonType.TS, Name = "Gauge" });
                var grids = new List<string>();
                var cancel = false;
                Type fileDialogForm = typeof(CommonDialog).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm");
                Ui.OnSta(() =>
                {
                    using (frmMain main = Ui.MainWindow(model))
                    using (var form = new frmCalibHF(main, model))
                    using (new DialogAnswer(f =>
                    {
                        try
                        {
                            // The list's file chosen, or the dialog cancelled; any other dialog closed.
                            if (!fileDialogForm.IsInstanceOfType(f)) throw new Exception(f.Text);
                            FileDialog dialog = Ui.Field<FileDialog>(f, "owner");
                            Func<string, Control> part = n => (Control)typeof(FileDialog).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                            part("fileNameComboBox").Text = list;
                            ((Button)part(cancel ? "cancelButton" : "openSaveButton")).PerformClick();
                        }
                        catch (Exception e) { grids.Add(e.ToString()); f.Close(); }
                    }))
                    {
                        form.Show(main);
                        Ui.Settle();
                        DataGridView rows = Ui.Field<DataGridView>(form, "dgvStations");
                        Func<string> names = () => string.Join(", ", rows.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                        // A cancelled Load, then Load of the list.
                        cancel = true;
                        Ui.Field<ToolStripButton>(form, "tsbLoadCal").PerformClick();
                        grids.Add(names());
                        cancel = false;
                        Ui.Field<ToolStripButton>(form, "tsbLoadCal").PerformClick();
                        grids.Add(names() + " " + Ui.Field<TextBox>(form, "tbNSta").Text);
                    }
                    return 0;
                });
                // The cancelled load keeps the grid; the load fills it from the file, and the
                // time series stations stay the model's.
                Assert.Equal(new[] { "H0", "H0, H1 2" }, grids);
                Assert.Equal("Gauge", model.CalTS.Single().Name);
            }
        }

        /// <summary>
        /// Model Control's Plot on a node whose station number is past the kind's stations (as a tree
        /// left from before stations were taken off): the first station is plotted.
        /// </summary>
        [Fact]
        public void APlotMenuItemPastTheStationsPlotsTheFirstStation()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("kinds-menu", Salinity(l => 20 + l));
                Site gauge = Gauges(model, "G", new[] { model.Grid.Cell(3, 3) }, new[] { 0.1 })[0];
                Func<ComparisonType, string, string, Parameters, Station> station = (type, name, file, quantity) => new Station(1) { Type = type, isHF = type == ComparisonType.HF,
                    Name = name, X = gauge.X, Y = gauge.Y, FileData = file, GrpID = 1, IsUsed = true, VarID = quantity, Parameter = model.GetParameter(quantity) };
                model.CalTS.Add(station(ComparisonType.TS, "TS", gauge.File, Parameters.WaterElevation));
                model.CalHF.Add(station(ComparisonType.HF, "HF", gauge.File, Parameters.WaterElevation));
                string line = Path.Combine(model.WorkPath, "section.ldb"), track = Path.Combine(model.WorkPath, "cruise.dat");
                File.WriteAllText(line, "Section\n2 2\n450 310\n450 590\n");
                Station flux = station(ComparisonType.FX, "FX", gauge.File, Parameters.Salinity);
                flux.FXLine = line;
                model.CalFlux.Add(flux);
                Cell cell = model.Grid.Cell(3, 3);
                File.WriteAllText(track, string.Format(System.Globalization.CultureInfo.InvariantCulture, "0.25 {0} {1} 0.5 20\n", cell.Xc, cell.Yc));
                Station cruise = station(ComparisonType.CR, "CR", track, Parameters.Salinity);
                model.CalTrack.Add(cruise);
                foreach (Station s in new[] { model.CalTS[0], model.CalHF[0], flux, cruise }) s.GetViewParametersCode(model);
                var shown = new List<string>();
                Ui.OnSta(() =>
                {
                    var diag = new IODiagnostic();
                    using (frmMain main = Ui.MainWindow(model))
                    using (var control = new frmModelControl(main, model, ref diag))
                    using (new DialogAnswer(f =>
                    {
                        shown.Add(f.GetType().Name);
                        f.Close();
                    }))
                        foreach (MainMenuItems kind in new[] { MainMenuItems.TimeSeriesCalibration, MainMenuItems.HiFreqCalibration, MainMenuItems.TransectCalibration, MainMenuItems.CruiseTracks })
                            try
                            {
                                Call(control, typeof(frmModelControl), "CalibrationPlotClick", new MenuItem("Plot") { Tag = kind + 2 }, EventArgs.Empty);
                                Ui.Settle();
                                foreach (frmPlotCalibTS plot in main.MdiChildren.OfType<frmPlotCalibTS>())
                                {
                                    shown.Add(plot.EFDC_Chart.Series[0].Title);
                                    plot.Close();
                                }
                            }
                            catch (Exception e) { shown.Add(kind + ": " + e.InnerException); }
                    return 0;
                });
                // Each kind's plot, its first series named after the station.
                Assert.True(new[] { "TS", "HF", "FX", "CR" }.SequenceEqual(shown.Select(s => s.Substring(0, 2))), string.Join("\n", shown));
            }
        }

        [Fact]
        public void FluxStationsThroughTheirLinesArePlottedWithTheirStatistics()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("kinds-fx", Salinity(l => 20));
                // Two sections across the grid's rows, through the west faces of its middle and
                // east columns; observed salt fluxes of 0.5 and -0.25 each hour of the run.
                double[] observed = { 0.5, -0.25 };
                Site[] sites = Enumerable.Range(0, 2).Select(s =>
                {
                    string line = Path.Combine(model.WorkPath, "section" + s + ".ldb"), file = Path.Combine(model.WorkPath, "flow" + s + ".dat");
                    File.WriteAllText(line, string.Format("Section\n2 2\n{0} 310\n{0} 590\n", 450 + 100 * s));
                    File.WriteAllLines(file, Enumerable.Range(0, 25).Select(t => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F6} {1}", t / 24.0, observed[s])));
                    return new Site { Name = "F" + s, X = 450 + 100 * s, Y = 450, File = file, Line = line, Quantity = Parameters.Salinity };
                }).ToArray();

                Job job = Edit(model, MainMenuItems.TransectCalibration, "txtDataFn", "dgvCalib", "btnPlots", "btnStatsAll", sites);

                Shown(job, "frmCalibFX", "frmCalibParams", "frmCalibParams", "frmPlotCalibTS", "frmReportsOpts");
                // One chart: each station's flow, salt flux (the flow times 20), salinity and
                // observed fluxes; its statistics pair the salt flux with the 25 observed ones.
                for (int s = 0; s < 2; s++)
                {
                    double[] flux = job.Series[0][4 * s + 1].Select(p => p[1]).ToArray();
                    Assert.Equal(job.Series[0][4 * s].Select(p => Math.Round(20 * p[1], 3)), flux.Select(v => Math.Round(v, 3)));
                    Assert.Equal(25, job.Stations[s].Statistics[0]);
                    Assert.Equal(flux.Average() - observed[s], job.Stations[s].Statistics[5], 4);
                }
            }
        }

        [Fact]
        public void AutomaticFluxFiguresPlotEachGroupsStations()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("auto-fx", Salinity(l => 20));
                // The two sections of the test above, each a flux station of its own plot group (1
                // and 2), with observed fluxes.
                for (int s = 0; s < 2; s++)
                {
                    string line = Path.Combine(model.WorkPath, "section" + s + ".ldb"), file = Path.Combine(model.WorkPath, "flow" + s + ".dat");
                    File.WriteAllText(line, string.Format("Section\n2 2\n{0} 310\n{0} 590\n", 450 + 100 * s));
                    File.WriteAllLines(file, Enumerable.Range(0, 25).Select(t => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F6} 0.5", t / 24.0)));
                    var station = new Station(s + 1) { Type = ComparisonType.FX, Name = "F" + s, X = 450 + 100 * s, Y = 450, FXLine = line, FileData = file,
                        GrpID = s + 1, VarID = Parameters.Salinity, Parameter = model.GetParameter(Parameters.Salinity) };
                    station.GetViewParametersCode(model);
                    model.CalFlux.Add(station);
                }
                string folder = Directory.CreateDirectory(Path.Combine(model.WorkPath, "figures")).FullName;

                // The automatic figures of the flux calibration: images and the statistics summary.
                Ui.OnSta(() =>
                {
                    using (frmMain main = Ui.MainWindow(model))
                        EE_Calibration.GenAutoPlot_FX(main, model, new[] { true, false, false, true, false, false }, new[] { folder, folder, folder },
                            model.Calibration.chkErrors, false, 1, new IODiagnostic());
                    return 0;
                });

                // Each group's image, named after its station, and the summary.
                Assert.Equal(new[] { "AutoCalibrationFxSummary.json", model.CalFlux[0].FileImage, model.CalFlux[1].FileImage }.OrderBy(n => n),
                    Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            }
        }

        [Fact]
        public void CruiseTrackStationsArePlottedAgainstTheModelWithTheirStatistics()
        {
            using (var jobs = new CalibJobsTests())
            {
                // Salinity on, the same in both layers of a cell: 20 + the cell's index.
                Model model = jobs.RunModel("kinds-track", Salinity(l => 20 + l));
                // A cruise past cells (3,3), (5,3) on the same row and (5,5), 6, 12 and 18 hours into
                // the run, each sample 0.25 above the model's; a second station's file is missing.
                Cell[] cells = { model.Grid.Cell(3, 3), model.Grid.Cell(5, 3), model.Grid.Cell(5, 5) };
                string track = Path.Combine(model.WorkPath, "cruise.dat");
                File.WriteAllLines(track, cells.Select((c, i) => string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "{0} {1} {2} 0.5 {3}", 0.25 * (i + 1), c.Xc, c.Yc, 20.25 + c.ID - 1)));
                Site[] sites = { new Site { Name = "T0", X = cells[0].Xc, Y = cells[0].Yc, File = track, Quantity = Parameters.Salinity },
                    new Site { Name = "T1", X = cells[1].Xc, Y = cells[1].Yc, File = Path.Combine(model.WorkPath, "none.dat"), Quantity = Parameters.Salinity } };

                Job job = Edit(model, MainMenuItems.CruiseTracks, "txtCount", "dgvCalTrack", "btnPlotTS", "btnReport", sites);

                Shown(job, "frmCalibTrack", "frmCalibParams", "frmCalibParams", "frmPlotCalibTS", "frmReportsOpts");
                // The first station's page: the model's salinity at each sample's time and cell,
                // then the samples; its statistics pair the two. The second station has none.
                Assert.Equal(cells.Select((c, i) => new[] { 0.25 * (i + 1), 20.0 + c.ID - 1 }), job.Series[0][0]);
                Assert.Equal(cells.Select((c, i) => new[] { 0.25 * (i + 1), 20.25 + c.ID - 1 }), job.Series[0][1]);
                Assert.Equal(3, job.Stations[0].Statistics[0]);
                Assert.Equal(-0.25, job.Stations[0].Statistics[5], 4);
                Assert.Null(job.Stations[1].Statistics);
            }
        }
    }
}
