using System;
using System.Collections.Concurrent;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
        /// back to the test's own thread, which runs them as the waits pump its messages (windows
        /// made meanwhile don't put Mono's context back).
        /// </summary>
        sealed class WorkerReplies : SynchronizationContext, IDisposable
        {
            readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
            readonly SynchronizationContext before = Current;

            public WorkerReplies()
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SetSynchronizationContext(this);
            }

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

            public void Dispose()
            {
                SetSynchronizationContext(before);
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
        }

        /// <summary>A field of the form or of one of its base forms.</summary>
        static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Answers the extraction dialog the main window opens: the quantity (its group, then the
        /// quantity) added as a series to extract, then OK for the listed cells.
        /// </summary>
        static DialogAnswer Extract(Group group, Parameters quantity)
        {
            return new DialogAnswer(f =>
            {
                ComboBox groups = Field<ComboBox>(f, "cboGroup");
                groups.SelectedItem = groups.Items.Cast<KeyValuePair<Group, string>>().Single(g => g.Key == group);
                ComboBox quantities = Field<ComboBox>(f, "cboParameter");
                quantities.SelectedItem = quantities.Items.Cast<EVRALIX.EFDC.Parameter.Parameter>().Single(q => q.ID == quantity);
                Ui.Click(f, "btnAddLayer");
                Ui.Click(f, "btnExtract");
            });
        }

        [Fact]
        public void ExtractedLevelsArePlottedAndExportedToATextFile()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("extract-export");
                string file = Path.Combine(model.WorkPath, "levels.txt");
                Cell[] cells = { model.Grid.Cell(3, 3), model.Grid.Cell(5, 5) };
                Ui.OnSta(() =>
                {
                    using (frmMain main = Ui.MainWindow(model))
                    {
                        // The main window's time series command for the model's selected cells.
                        model.ListSelCells = cells.ToList();
                        using (Extract(Group.WaterLevel, Parameters.WaterElevation))
                            Field<ToolStripButton>(main, "btnPlotTS").PerformClick();
                        frmPlotTS plot = main.MdiChildren.OfType<frmPlotTS>().Single();
                        // The plot's File > Export, its save dialog answered with the file name.
                        using (new DialogAnswer(f =>
                        {
                            object dialog = Field<object>(f, "owner");
                            Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                            Field<Button>(dialog, "openSaveButton").PerformClick();
                        }))
                            Field<ToolStripMenuItem>(plot, "exportToolStripMenuItem").PerformClick();
                        plot.Close();
                    }
                    return 0;
                });

                // One series a cell (named by its L index, I and J), each with the run's 25 levels at
                // that cell, by time in days.
                string[] lines = File.ReadAllLines(file);
                Assert.Contains("Series_Count\t2", lines);
                var level = model.GetParameter(Parameters.WaterElevation);
                int at = 0;
                foreach (Cell cell in cells)
                {
                    at = Array.FindIndex(lines, at, s => s.StartsWith("Length\t"));
                    Assert.StartsWith(string.Format("Length\t25\tCell({0}),I({1}),J({2})", cell.ID + 1, cell.Col, cell.Row), lines[at]);
                    for (int t = 0; t < 25; t++)
                    {
                        double[] row = lines[++at].Split('\t').Select(double.Parse).ToArray();
                        Assert.Equal(model.Results.Times[t], row[0], 6);
                        Assert.Equal(level.GetPlanViewValues(-1, t, new LayerOptions())[0][cell.ID - 1], row[1], 1e-5);
                    }
                }
            }
        }

        [Fact]
        public void VerticalProfileAtACellShowsEachLayersValueAtItsHeight()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("profile-cell");
                Cell cell = model.Grid.Cell(3, 3);
                List<double[]> points = Ui.OnSta(() =>
                {
                    using (frmMain main = Ui.MainWindow(model))
                    {
                        // The main window's vertical profile command for the selected cell, at the
                        // time the main window's time control shows (half a day into the run).
                        model.ListSelCells = new List<Cell> { cell };
                        Field<TimeControl>(main, "timeControl1").Index = 12;
                        using (Extract(Group.Velocities, Parameters.VelMag))
                            Field<ToolStripButton>(main, "btnPlotVP").PerformClick();
                        using (frmPlotVP plot = main.MdiChildren.OfType<frmPlotVP>().Single())
                            return plot.EFDC_Chart.Series.Single().Points.Select(p => new[] { (double)p.X, (double)p.Y }).ToList();
                    }
                });

                // Layer by layer, upwards: the speed the plan view shows for that layer, at the
                // layer's middle, between the bed and the water surface of that time.
                int l = cell.ID - 1;
                float depth = model.GetParameter(Parameters.WaterDepth).GetPlanViewValues(-1, 12, new LayerOptions())[0][l];
                Assert.NotEqual(cell.Depth, depth, 3);
                var speed = model.GetParameter(Parameters.VelMag);
                Assert.Equal(2, points.Count);
                for (int k = 1; k <= 2; k++)
                {
                    Assert.Equal(speed.GetPlanViewValues(-1, 12, new LayerOptions { LayerOption = k })[0][l], points[k - 1][0], 6);
                    Assert.Equal(cell.BELV + (k - 0.5) * depth / 2, points[k - 1][1], 4);
                }
            }
        }

        [Fact]
        public void CalibrationPlotUnticksAStationOutsideTheGrid()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("calib-outside");
                // A water level station (code 0) 1 km east of the grid, then the calibration form's Plot.
                var station = new Station(1) { Type = ComparisonType.TS, Name = "Away", X = 1500, Y = 450, IsUsed = true,
                    Parameter = model.GetParameter(Parameters.WaterElevation) };
                station.GetViewParametersCode(model);
                model.CalTS.Add(station);
                var boxes = new List<string>();
                bool used = Ui.OnSta(() =>
                {
                    using (var main = new frmMain())
                    using (var form = new frmCalibTS(main, model))
                    using (new DialogAnswer(f => { boxes.Add(f.GetType().Name); f.Close(); }))
                    {
                        form.Show(main);
                        Ui.Settle();
                        Ui.Click(form, "button3");
                        Ui.Settle();
                        return (bool)Ui.Field<DataGridView>(form, "dataGridView1").Rows[0].Cells[StringConstants.GridColumnIsUsed].Value;
                    }
                });
                // Unticked (under Mono the untick re-entered the grid's handler until the stack
                // overflowed), and with nothing to plot only the message shows, no chart.
                Assert.False(used);
                Assert.Equal(new[] { "MessageBoxForm" }, boxes);
            }
        }

        [Fact]
        public void StationsAddedAndNumberedInTheCalibrationFormArePlottedWithTheirStatistics()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("calib-added");
                // Observed levels at cell (3,3), each 0.1 m above the model's.
                Cell cell = model.Grid.Cell(3, 3);
                var level = model.GetParameter(Parameters.WaterElevation);
                string observed = Path.Combine(model.WorkPath, "gauge.dat");
                File.WriteAllLines(observed, Enumerable.Range(0, 25).Select(t => string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "{0:F6} {1:F6}", t / 24.0, level.GetPlanViewValues(-1, t, new LayerOptions())[0][cell.ID - 1] + 0.1)));
                var boxes = new List<string>();
                var series = new List<int>();
                Station gauge = Ui.OnSta(() =>
                {
                    using (var main = new frmMain())
                    using (var form = new frmCalibTS(main, model))
                    {
                        form.Show(main);
                        Ui.Settle();
                        DataGridView grid = Ui.Field<DataGridView>(form, "dataGridView1");
                        // Add, twice; each station's name, place, level and file set in the station
                        // dialog (a right-click on its row), then its plot number in the grid's Plot
                        // column: the gauge at the cell in plot 1, a second station 1 km east of the
                        // grid in plot 2.
                        Ui.Field<ToolStripButton>(form, "toolStripButton3").PerformClick();
                        Ui.Field<ToolStripButton>(form, "toolStripButton3").PerformClick();
                        for (int r = 0; r < 2; r++)
                        {
                            using (new DialogAnswer(f =>
                            {
                                ComboBox groups = Ui.Field<ComboBox>(f, "cbxQuantityGroups");
                                groups.SelectedItem = groups.Items.Cast<KeyValuePair<Group, string>>().Single(g => g.Key == Group.WaterLevel);
                                ComboBox quantities = Ui.Field<ComboBox>(f, "cbxVariable");
                                quantities.SelectedItem = quantities.Items.Cast<EVRALIX.EFDC.Parameter.Parameter>().Single(q => q.ID == Parameters.WaterElevation);
                                Ui.Field<TextBox>(f, "tStationName").Text = r == 0 ? "Gauge" : "Away";
                                Ui.Field<TextBox>(f, "tXCoord").Text = r == 0 ? cell.Xc.ToString() : "1500";
                                Ui.Field<TextBox>(f, "tYCoord").Text = r == 0 ? cell.Yc.ToString() : "450";
                                Ui.Field<TextBox>(f, "tDatFileName").Text = observed;
                                Ui.Field<CheckBox>(f, "chkIncluded").Checked = true;
                                Ui.Click(f, "btnOK");
                            }))
                                typeof(DataGridView).GetMethod("OnCellMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid,
                                    new object[] { new DataGridViewCellMouseEventArgs(0, r, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)) });
                            grid.Rows[r].Cells[StringConstants.GridColumnGroup].Value = r + 1;
                        }
                        // Plot: the chart of plot 1 (the gauge's model and observed levels); then
                        // Statistics, whose report dialog is closed.
                        using (new DialogAnswer(f =>
                        {
                            boxes.Add(f.GetType().Name);
                            if (f is frmPlotCalibTS) series.Add(((frmPlotCalibTS)f).EFDC_Chart.Series.Count);
                            f.Close();
                        }))
                        {
                            Ui.Click(form, "button3");
                            Ui.Click(form, "button5");
                        }
                        return grid.Rows.Cast<DataGridViewRow>().Select(r => (Station)r.DataBoundItem).Single(s => s.Name == "Gauge");
                    }
                });
                Assert.Equal(new[] { "frmPlotCalibTS", "frmReportsOpts" }, boxes);
                Assert.Equal(new[] { 2 }, series);
                // The gauge against the model: 25 pairs, each 0.1 m low.
                Assert.Equal(25, gauge.Statistics[0]);
                Assert.Equal(-0.1, gauge.Statistics[5], 4);
                Assert.Equal(0.1, gauge.Statistics[8], 4);
            }
        }

        [Fact]
        public void MassBalanceFormReportsTheDomainsWaterOverTheRun()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("mass-form");
                string report = Path.Combine(model.AnalysisPath, "mass_Balance.dat");
                double[] volumes = null;
                string shown = Ui.OnSta(() =>
                {
                    using (var main = new frmMain())
                    using (var form = new frmMassBalance(main, model))
                    {
                        form.Show(main);
                        // The flow volume (the only quantity of a model with no constituents) over
                        // the run, with its time series displayed.
                        ComboBox by = Ui.Field<ComboBox>(form, "cbBy");
                        Assert.Equal(Parameters.WaterDepth, (Parameters)((ComboboxItem)by.SelectedItem).Value);
                        Ui.Field<TextBox>(form, "txtExtBegin").Text = "0";
                        Ui.Field<TextBox>(form, "txtExtEnd").Text = "1";
                        Ui.Field<CheckBox>(form, "cbDisplayTimeSeries").Checked = true;
                        using (var replies = new WorkerReplies())
                        {
                            Ui.Click(form, "btCalculate");
                            // The worker's completion writes the report and shows it and the plot in
                            // the main window.
                            replies.Wait(() => main.MdiChildren.OfType<frmReport>().Any());
                        }
                        frmPlotTS plot = main.MdiChildren.OfType<frmPlotTS>().Single();
                        volumes = plot.EFDC_Chart.Series.Single(v => v.Title.StartsWith("Volume within domain")).Points.Select(p => (double)p.Y).ToArray();
                        return File.ReadAllText(report);
                    }
                });
                // The domain holds the same 0.18 million m3 at each of the run's 25 records.
                Assert.Equal(25, volumes.Length);
                Assert.All(volumes, v => Assert.Equal(0.18, v, 4));
                Assert.Contains(CalibJobsTests.Row("MASS @BEGIN OF TIME WINDOW", "0.180 million m3"), shown);
                Assert.Contains(CalibJobsTests.Row("CHANGE IN MASS IN WATER COLUMN", "0.000 million m3"), shown);
            }
        }
    }
}
