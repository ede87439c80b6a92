using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace Plots.Tests
{
    /// <summary>
    /// The plot jobs of part 005 on a model the program writes, runs (the solver stand-in) and opens,
    /// as the main window's plot commands build them once their cell dialog is answered: a time series
    /// of the water level at a cell (axes, title, legend), exported as an image and as text, its layout
    /// saved and loaded into a new plot and through the main window's File > Load Plot; a vertical
    /// profile of the velocity at a cell, its layout loaded through File > Load Plot too, and at two
    /// cells as the time is scrolled; a
    /// longitudinal profile of the water level along a line; a longitudinal profile and a vertical
    /// slice along the line drawn from the main window, their layouts loaded with their data (through
    /// their plot menus too, their notes back in place; the slice's properties closed with OK keep its
    /// colour ramp).
    /// </summary>
    public class PlotJobsTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "plots-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { if (Directory.Exists(root)) Directory.Delete(root, true); } catch (IOException) { }
        }

        static Form Main()
        {
            var main = new Form { IsMdiContainer = true, ClientSize = new Size(1000, 760), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            main.Show();
            return main;
        }

        /// <summary>The water level at one cell over the run, as the main window's extraction plots it.</summary>
        static frmPlotTS LevelPlot(Form main, EVRALIX.EFDC.Model model, Cell cell)
        {
            var plot = new frmPlotTS(main, model, model.Manager);
            plot.TSPlotType = TimeSeriesPlotType.ExtractResult;
            model.TSLayers.AddLayer(new EFDC_Layer(1, model, model.GetParameter(Parameters.WaterElevation)), true, true);
            double[] times = model.Results.Times;
            plot.UpdateSeriesAxis();
            plot.TimeseriesPlot(model.TSLayers, new List<Cell> { cell }, times[0], times[times.Length - 1], new IODiagnostic(), true);
            plot.Show();
            Ui.Settle();
            return plot;
        }

        /// <summary>
        /// Clicks the plot menu's Save or Load Layout item and answers its settings dialog with the
        /// file (and, on a load, with its data and titles too).
        /// </summary>
        static void LayoutThroughMenu(Form plot, string item, string file)
        {
            bool answered = false;
            using (new DialogAnswer(f =>
            {
                if (f.GetType().Name == "MessageBoxForm") { f.Close(); return; }
                var dialog = Assert.IsType<EVRALIX.frmSaveLoadSettings>(f);
                Ui.Field<TextBox>(dialog, "m_Folder").Text = file;
                Ui.Field<CheckBox>(dialog, "m_cbIncludeMetaData").Checked = item.StartsWith("load");
                Ui.Field<CheckBox>(dialog, "m_cbIncludeExtSource").Checked = item.StartsWith("load");
                Ui.Field<Button>(dialog, "m_OKButton").PerformClick();
                answered = true;
            }))
            {
                Ui.Field<ToolStripMenuItem>(plot, item).PerformClick();
                for (int i = 0; i < 50 && !answered; i++) Ui.Settle(100);
                Ui.Settle();
            }
            Assert.True(answered);
        }

        /// <summary>
        /// Clicks the main window's File > Load Plot item and answers its settings dialog with the
        /// file, its data and titles (a message box is closed); the plot it opened.
        /// </summary>
        static T LoadPlot<T>(frmMain window, string item, string file) where T : Form
        {
            using (new DialogAnswer(f =>
            {
                if (f.GetType().Name == "MessageBoxForm") { f.Close(); return; }
                Ui.Field<TextBox>(f, "textBox1").Text = file;
                Ui.Field<CheckBox>(f, "checkBox1").Checked = Ui.Field<CheckBox>(f, "checkBox3").Checked = true;
                Ui.Field<Button>(f, "btnSLOKAsp").PerformClick();
            }))
            {
                Ui.Field<ToolStripMenuItem>(window, item).PerformClick();
                Ui.Settle();
            }
            return window.MdiChildren.OfType<T>().Single();
        }

        /// <summary>
        /// Clicks a main window View item that opens the profile dialog and answers the dialog with
        /// its first quantity (or the one given) along the line file; the plot it drew.
        /// </summary>
        static T DrawAlong<T>(frmMain window, string item, string line, EVRALIX.EFDC.Parameter.Parameter quantity = null) where T : Form
        {
            using (new DialogAnswer(f =>
            {
                if (quantity != null)
                {
                    Ui.Field<ComboBox>(f, "cboGroup").SelectedValue = quantity.Group;
                    Ui.Field<ComboBox>(f, "cboQuantity").SelectedItem = quantity;
                }
                Ui.Click(f, "btnAddUser");
                Ui.Field<RadioButton>(f, "rbDrapeFile").Checked = true;
                Ui.Field<TextBox>(f, "txtDrapeFile").Text = line;
                Ui.Click(f, "btnApply");
            }))
            {
                Ui.Field<ToolStripMenuItem>(window, item).PerformClick();
                Ui.Settle();
            }
            return window.MdiChildren.OfType<T>().Single();
        }

        /// <summary>
        /// Puts the chart's first note at a place and shows it, as the plot's comments dialog does on
        /// OK (or leaves it where it is); its box on the plot.
        /// </summary>
        static Control Note(frmPlotTS plot, Point? at = null)
        {
            if (at != null)
            {
                EVRALIX.Comments note = plot.EFDC_Chart.Comments[0];
                note.Visible = true;
                note.Text = "Note";
                note.Location = at.Value;
                plot.RemovePicComments();
                plot.InitPicComments();
            }
            return Ui.Field<ToolStripContainer>(plot, "ContainerToolStripPanel").ContentPanel.Controls["picComments_1"];
        }

        [Fact]
        public void ATimeSeriesAtACellIsPlottedExportedAndItsLayoutSavedAndLoaded()
        {
            Ui.OnSta(() =>
            {
                var model = ModelRuns.Run(Path.Combine(root, "ts"));
                Cell cell = model.Grid.Cell(4, 4);
                var level = model.GetParameter(Parameters.WaterElevation);
                using (var main = Main())
                {
                    frmPlotTS plot = LevelPlot(main, model, cell);
                    EFDCChart chart = plot.EFDC_Chart;
                    EFDCSeries series = Assert.Single(chart.Series.Cast<EFDCSeries>());
                    // One point a result time, each the cell's water level then.
                    double[] times = model.Results.Times;
                    Assert.Equal(times.Length, series.Points.Count);
                    for (int t = 0; t < times.Length; t += 6)
                    {
                        Assert.Equal(times[t], series.Points[t].X, 4);
                        Assert.Equal(level.GetPlanViewValues(-1, t, new LayerOptions())[0][model.Grid.Cells.IndexOf(cell)], (float)series.Points[t].Y, 4);
                    }
                    // Titled by its cell, on the left axis.
                    Assert.Contains(",I(4),J(4)", series.Title);
                    Assert.Equal(DockStyle.Left, series.YDockType);
                    Assert.True(chart.LeftAxis.MinVal <= series.Points.Min(p => p.Y) && chart.LeftAxis.MaxVal >= series.Points.Max(p => p.Y));
                    plot.MainTitle = "Water level at a cell";
                    Assert.Equal("Water level at a cell", chart.MainTitle.Text);
                    Assert.True(chart.Legend.Visible);

                    // The chart as an image, its data as text.
                    string png = Path.Combine(root, "chart.png"), txt = Path.Combine(root, "chart.txt");
                    plot.ExportGraphic(png, false);
                    using (var image = new Bitmap(png))
                        Assert.Equal(chart.Size, image.Size);
                    plot.ExportToFile(txt);
                    string[] lines = File.ReadAllLines(txt);
                    Assert.Contains("Series_Count\t1", lines);
                    Assert.Contains($"Length\t{times.Length}\t{series.Title}", lines);

                    // The layout (the chart's settings and titles), saved and loaded into a new plot
                    // through the plot menu's Save/Load Layout and their settings dialog.
                    string layout = Path.Combine(root, "level.tschart");
                    chart.LeftAxis.Title.Text = "Level (m)";
                    LayoutThroughMenu(plot, "saveLayoutToolStripMenuItem", layout);
                    Assert.True(new FileInfo(layout).Length > 100);
                    plot.Close();
                    using (var again = new frmPlotTS(main, model, model.Manager))
                    {
                        again.Show();
                        LayoutThroughMenu(again, "loadLayoutToolStripMenuItem", layout);
                        Assert.Equal("Level (m)", again.EFDC_Chart.LeftAxis.Title.Text);
                        Assert.Equal("Water level at a cell", again.EFDC_Chart.MainTitle.Text);
                        // With its data: the same series read again from the results.
                        Assert.Equal(times.Length, Assert.Single(again.EFDC_Chart.Series.Cast<EFDCSeries>()).Points.Count);
                    }
                    // And through the main window's File > Load Plot > Time Series.
                    using (var window = Ui.MainWindow(model))
                    {
                        frmPlotTS loaded = LoadPlot<frmPlotTS>(window, "mnuLoadPlotTS", layout);
                        Assert.Equal("Level (m)", loaded.EFDC_Chart.LeftAxis.Title.Text);
                        Assert.Equal(times.Length, Assert.Single(loaded.EFDC_Chart.Series.Cast<EFDCSeries>()).Points.Count);
                    }
                }
                return true;
            });
        }

        [Fact]
        public void AVerticalProfileOfTheVelocityAtACellIsPlotted()
        {
            Ui.OnSta(() =>
            {
                var model = ModelRuns.Run(Path.Combine(root, "vp"));
                Cell cell = model.Grid.Cell(4, 4);
                using (var main = Main())
                using (var plot = new frmPlotVP(main, model, model.Manager))
                {
                    // As the main window's profile command does once its cell dialog is answered.
                    model.VPLayers.AddLayer(new EFDC_Layer(1, model, model.GetParameter(Parameters.VelMag)), true, true);
                    plot.VPLayers = model.VPLayers;
                    plot.SelCells = new List<Cell> { cell };
                    model.Manager.TimeArray.SetTimeIndex(12, null);
                    plot.TimeIndex = 12;
                    plot.UpdateSeriesAxis();
                    plot.VerticalProfilesPlot(new IODiagnostic(), model.Results.Times[12], true);
                    plot.Show();
                    Ui.Settle();

                    EFDCSeries profile = Assert.Single(plot.EFDC_Chart.Series.Cast<EFDCSeries>());
                    // A point a layer, from the bed to the surface.
                    Assert.Equal(model.Grid.KC, profile.Points.Count);
                    Assert.True(profile.Points[0].Y < profile.Points[1].Y);

                    // Its layout saved through the plot menu, loaded through File > Load Plot.
                    string layout = Path.Combine(root, "velocity.vpchart");
                    LayoutThroughMenu(plot, "saveLayoutToolStripMenuItem", layout);
                    using (var window = Ui.MainWindow(model))
                        Assert.Equal(model.Grid.KC, Assert.Single(LoadPlot<frmPlotVP>(window, "mnuLoadPlotVP", layout).EFDC_Chart.Series.Cast<EFDCSeries>()).Points.Count);
                }
                return true;
            });
        }

        [Fact]
        public void VerticalProfilesAtTwoCellsFollowTheTimeScroll()
        {
            Ui.OnSta(() =>
            {
                var model = ModelRuns.Run(Path.Combine(root, "vp2"));
                // Two cells whose beds differ by a metre.
                var cells = new List<Cell> { model.Grid.Cell(3, 4), model.Grid.Cell(5, 4) };
                using (var main = Main())
                using (var plot = new frmPlotVP(main, model, model.Manager))
                {
                    // With its surface and bed lines (Level 1, as the cell dialog's check sets it).
                    model.VPLayers.AddLayer(new EFDC_Layer(1, model, model.GetParameter(Parameters.VelMag)) { Level = 1 }, true, true);
                    plot.VPLayers = model.VPLayers;
                    plot.SelCells = cells;
                    model.Manager.TimeArray.SetTimeIndex(12, null);
                    plot.TimeIndex = 12;
                    plot.UpdateSeriesAxis();
                    plot.VerticalProfilesPlot(new IODiagnostic(), model.Results.Times[12], true);
                    plot.Show();
                    Ui.Settle();

                    // Scrolled a step on, each cell's surface line is at its water level then and its
                    // bed line at its bed.
                    Func<double[][]> profiles = () => plot.EFDC_Chart.Series.Cast<EFDCSeries>().Where(s => s.LayerIdx >= 0).Select(s => s.Points.SelectMany(p => new[] { p.X, p.Y }).ToArray()).ToArray();
                    double[][] drawn = profiles();
                    var time = Ui.Field<TimeControl>(plot, "timeControl1");
                    time.Index = 13;
                    Ui.Settle();
                    float[] level = model.GetParameter(Parameters.WaterElevation).GetPlanViewValues(-1, 13, new LayerOptions())[0];
                    Func<Layers, Cell, EFDCSeries> line = (kind, c) => plot.EFDC_Chart.Series.Cast<EFDCSeries>().Single(s => s.LayerIdx == (int)kind && s.CellIdx == c.ID);
                    foreach (Cell c in cells)
                    {
                        Assert.All(line(Layers.WaterSurface, c).Points, p => Assert.Equal(level[model.Grid.Cells.IndexOf(c)], p.Y, 3));
                        Assert.All(line(Layers.BottomSurface, c).Points, p => Assert.Equal(c.BELV, p.Y, 3));
                    }
                    // And back: each profile's points where they were drawn, at its layers' middles.
                    time.Index = 12;
                    Ui.Settle();
                    Assert.Equal(drawn, profiles());
                }
                return true;
            });
        }

        [Fact]
        public void ALongitudinalProfileOfTheWaterLevelAlongALineIsPlotted()
        {
            string line = Path.Combine(root, "track.ldb");
            Directory.CreateDirectory(root);
            // West to east through the middle row of cells.
            File.WriteAllLines(line, new[] { "L001", "2 2", "310 450", "590 450" });
            Ui.OnSta(() =>
            {
                var model = ModelRuns.Run(Path.Combine(root, "lp"));
                using (var main = Main())
                using (var plot = new frmPlotLP(main, model, model.Manager))
                {
                    // As the profile dialog builds it (its track line option): the line's cells, then
                    // the water level along them.
                    EFDCChart chart = plot.EFDC_Chart;
                    double length;
                    List<Cell> cells;
                    chart.UpdateProfile(0, 0);
                    ChartProfile track = ChartProfile.Get_RM(model, chart, line, out length, out cells);
                    Assert.Equal(new[] { 3, 4, 5 }, cells.Select(c => c.Col));
                    var profile = new ChartProfile(chart, 0, model) { ViewLayer = new EFDC_Layer(1, model, model.GetParameter(Parameters.WaterElevation)) };
                    foreach (CellProfile c in track.CellProfiles)
                        profile.CellProfiles.Add(new CellProfile(c));
                    chart.Profiles = new List<ChartProfile> { profile };
                    plot.LongitudinalProfiles(model, chart, cells, model.Results.Times[12], 0, 0);
                    plot.Show();
                    Ui.Settle();

                    EFDCSeries series = Assert.Single(chart.Series.Cast<EFDCSeries>());
                    float[] level = model.GetParameter(Parameters.WaterElevation).GetPlanViewValues(-1, 12, new LayerOptions())[0];
                    // A point at each cell's distance along the line with the cell's level, and the
                    // first cell's level again at distance 0, where the axis starts.
                    Assert.Equal(track.CellProfiles.Count + 1, series.Points.Count);
                    Assert.Equal(0, series.Points[0].X);
                    Assert.Equal(level[model.Grid.Cells.IndexOf(cells[0])], (float)series.Points[0].Y, 4);
                    for (int i = 0; i < track.CellProfiles.Count; i++)
                    {
                        Assert.Equal(track.CellProfiles[i].RM, series.Points[i + 1].X, 4);
                        Assert.Equal(level[model.Grid.Cells.IndexOf(track.CellProfiles[i].cell)], (float)series.Points[i + 1].Y, 4);
                    }
                }
                // Drawn from the main window (View > Longitudinal Profiles, the dialog's first quantity
                // along the line), its layout saved through the plot menu loads with its series again
                // through the plot menu and through File > Load Plot.
                using (var window = Ui.MainWindow(model))
                {
                    // A point at each of the line's three cells and at distance 0.
                    Func<frmPlotLP, int> points = p => Assert.Single(p.EFDC_Chart.Series.Cast<EFDCSeries>()).Points.Count;
                    frmPlotLP drawn = DrawAlong<frmPlotLP>(window, "viewProfile", line);
                    Assert.Equal(4, points(drawn));
                    string layout = Path.Combine(root, "profile.chart_lp");
                    // A note saved with the layout and moved after comes back to its saved place.
                    Note(drawn, new Point(50, 40));
                    LayoutThroughMenu(drawn, "saveLayoutToolStripMenuItem", layout);
                    Note(drawn, new Point(120, 90));
                    LayoutThroughMenu(drawn, "loadLayoutToolStripMenuItem", layout);
                    Assert.Equal(4, points(drawn));
                    Assert.Equal(new Point(50, 40), Note(drawn).Location);
                    drawn.Close();
                    Assert.Equal(4, points(LoadPlot<frmPlotLP>(window, "mnuLoadPlotLP", layout)));

                    // A vertical slice of the current along the line (View > Vertical Slice) comes back
                    // through File > Load Plot with its cells, quantity and layer thickness.
                    var slice = DrawAlong<frmPlot2DVView>(window, "mnuVerticalSlice", line, model.GetParameter(Parameters.VelMag));
                    ChartProfile shown = slice.EFDC_Chart.Profiles[0];
                    var quantity = ((EFDC_Layer)shown.ViewLayer).Parameter.ID;
                    Assert.Equal(Parameters.VelMag, quantity);
                    // Its legend menu's Save <quantity> As... opens its properties: OK with no change keeps its colours.
                    Func<ColorRamp, Color[]> colours = r => Enumerable.Range(0, 5).Select(i => r.Interpolate(r.MinValue + i * (r.MaxValue - r.MinValue) / 4)).ToArray();
                    Color[] before = colours(((EFDC_Layer)shown.ViewLayer).ColorRamp);
                    Exception error = null;
                    using (new DialogAnswer(f => { try { Ui.Click(f, "btnOK"); } catch (Exception e) { error = e; f.Close(); } }))
                        typeof(frmPlot2DVView).GetMethod("ShowProfileProperties", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(slice, new object[] { null, EventArgs.Empty });
                    Assert.Null(error);
                    Assert.Equal(before, colours(shown.ColorRamp));
                    layout = Path.Combine(root, "slice.chart_2d");
                    // Its note too comes back to its saved place through its plot menu's Load Layout.
                    Note(slice, new Point(50, 40));
                    LayoutThroughMenu(slice, "saveLayoutToolStripMenuItem", layout);
                    Note(slice, new Point(120, 90));
                    LayoutThroughMenu(slice, "loadLayoutToolStripMenuItem", layout);
                    Assert.Equal(new Point(50, 40), Note(slice).Location);
                    slice.Close();
                    ChartProfile loaded = Assert.Single(LoadPlot<frmPlot2DVView>(window, "mnuLoadPlotVSlice", layout).EFDC_Chart.Profiles);
                    Assert.Equal(3, loaded.CellProfiles.Count);
                    Assert.Equal(quantity, ((EFDC_Layer)loaded.ViewLayer).Parameter?.ID);
                    Assert.Equal(1, loaded.ThickFactor);
                }
                return true;
            });
        }
    }
}
