using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using Xunit;

namespace Plots.Tests
{
    /// <summary>
    /// The model charts' own parts (EFDCChart and its series): a series and a marker changed through
    /// their dialogs, and the chart's settings saved to a layout file and loaded into a new chart.
    /// </summary>
    public class ChartSeriesTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "plots-chart-" + Guid.NewGuid().ToString("N"));

        public ChartSeriesTests()
        {
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        static void ShowOffScreen(Form form)
        {
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(-4000, -4000);
            form.Show();
            Application.DoEvents();
        }

        // A model chart with the water level computed and observed at a station over two days.
        static EFDCChart Chart()
        {
            var chart = new EFDCChart();
            foreach (string title in new[] { "Computed", "Measured" })
            {
                var series = new EFDCSeries(chart) { Title = title };
                for (int h = 0; h <= 48; h++)
                    series.Add(h / 24.0, Math.Sin(h / 4.0) + (title == "Measured" ? 0.1 : 0));
                chart.Add(series);
            }
            return chart;
        }

        [Fact]
        public void ChangesASeriesAndAMarkerThroughTheirDialogs()
        {
            EFDCChart chart = Chart();

            // Series: the first one renamed and hidden; OK hands the edited series to the chart.
            using (var dlg = new frmEFDCSeries(chart.Series, chart.Legend))
            {
                ShowOffScreen(dlg);
                ListBox list = Field<ListBox>(dlg, "lstSeries");
                list.ClearSelected();
                list.SelectedIndex = 0;
                TextBox title = Field<TextBox>(dlg, "txtTitle");
                title.Text = "Model, cell (12, 7)";
                Call(dlg, "txtTitle_KeyDown", title, new KeyEventArgs(Keys.Return));
                Field<Button>(dlg, "cmdOK").PerformClick();
            }
            Assert.Equal(2, chart.Series.Count);
            Assert.Equal("Model, cell (12, 7)", chart.Series[0].Title);
            Assert.Equal("Measured", chart.Series[1].Title);

            // Marker: a horizontal line at 0.5 with its label shown.
            chart.InitMarker();
            using (var dlg = new frmMarkerOptions(chart.Markers, chart))
            {
                ShowOffScreen(dlg);
                ListBox list = Field<ListBox>(dlg, "lbMarkerList");
                list.ClearSelected();
                list.SelectedIndex = 0;
                Field<RadioButton>(dlg, "rbHorizontal").Checked = true;
                TextBox location = Field<TextBox>(dlg, "txMarkerLocation");
                location.Text = "0.5";
                Call(dlg, "tbMarkerLocation_KeyDown", location, new KeyEventArgs(Keys.Enter));
                CheckBox label = Field<CheckBox>(dlg, "chkShowLabel");
                label.Checked = false;
                label.Checked = true;
                Field<CheckBox>(dlg, "chkShowMarkers").Checked = true;
                Field<Button>(dlg, "btnClose").PerformClick();
            }
            Assert.True(chart.ShowMarker);
            Assert.True(chart.Markers[0].Horizontal);
            Assert.Equal(0.5, chart.Markers[0].Value);
            Assert.True(chart.Markers[0].ShowTitle);
        }

        [Fact]
        public void MovingTwoSeriesUpMovesTheSelectedOnes()
        {
            // Three stations; the first and the last are moved up: the first wraps to the end and
            // the last goes above the middle one.
            var chart = new EFDCChart();
            foreach (string title in new[] { "A", "B", "C" })
            {
                var series = new EFDCSeries(chart) { Title = title };
                for (int h = 0; h <= 24; h++)
                    series.Add(h / 24.0, Math.Sin(h / 4.0));
                chart.Add(series);
            }
            using (var dlg = new frmEFDCSeries(chart.Series, chart.Legend))
            {
                ShowOffScreen(dlg);
                ListBox list = Field<ListBox>(dlg, "lstSeries");
                list.ClearSelected();
                list.SetSelected(0, true);
                list.SetSelected(2, true);
                Call(dlg, "cmdMoveup_Click", null, EventArgs.Empty);
                Field<Button>(dlg, "cmdOK").PerformClick();
            }
            Assert.Equal(new[] { "C", "B", "A" }, chart.Series.ConvertAll(s => s.Title));
        }

        [Fact]
        public void AProfileFileRowWithSeveralValuesIsReadAsOnePoint()
        {
            // A profile chart file (its L= line's unit VST): after the layer count header each row
            // holds the X value and a value per layer.
            string file = Path.Combine(root, "profile.dat");
            File.WriteAllLines(file, new[] { "L=      VST", "C Station 3", "NUMBER OF Z LAYERS 3", "0.5 1 2 3", "1.0 4 5 6" });
            using (var plot = new frmPlotEEChart())
            {
                plot.ImportFromFile(file, isCheck: false);
                EFDCSeries series = Assert.Single(plot.EFDC_Chart.Series);
                Assert.Equal(new[] { 0.5, 1.0 }, series.Points.Select(p => p.X));
                Assert.Equal(new[] { 1f, 2f, 3f }, series.Points[0].Values);
                Assert.Equal(new[] { 4f, 5f, 6f }, series.Points[1].Values);
            }
        }

        [Fact]
        public void ATitleTypedWithSeveralMarkersSelectedRenamesEachOfThem()
        {
            EFDCChart chart = Chart();
            chart.InitMarker();
            using (var dlg = new frmMarkerOptions(chart.Markers, chart))
            {
                ShowOffScreen(dlg);
                ListBox list = Field<ListBox>(dlg, "lbMarkerList");
                list.ClearSelected();
                list.SetSelected(0, true);
                list.SetSelected(2, true);
                TextBox title = Field<TextBox>(dlg, "txMarkerText");
                title.Text = "Gate";
                Call(dlg, "txMarkerText_KeyDown", title, new KeyEventArgs(Keys.Enter));
                Field<Button>(dlg, "btnClose").PerformClick();
            }
            Assert.Equal(new[] { "Gate", "Marker_2", "Gate", "Marker_4", "Marker_5" }, chart.Markers.Select(m => m.Title));
        }

        [Fact]
        public void MarkerDataWrittenUnderACommaDecimalLocaleIsReadBack()
        {
            EFDCChart chart = Chart();
            var markers = new List<ChartMarker> { new ChartMarker(chart) { Title = "Gate A", Value = 1.25, SymbolLoc = 0.5 } };
            string file = Path.Combine(root, "gates.Mark.dat");
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                using (var dlg = new frmMarkerOptions(markers, chart))
                    dlg.WriteMarkersData(file);
                using (var dlg = new frmMarkerOptions(new List<ChartMarker>(), chart))
                {
                    dlg.ImportFromFile(file);
                    ChartMarker read = Assert.Single(Field<List<ChartMarker>>(dlg, "listMarkers"));
                    Assert.Equal(1.25, read.Value);
                    Assert.Equal(0.5, read.SymbolLoc);
                    Assert.Equal("Gate A", read.Title);
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TheIdealFilterAtTheTidalPeriodLeavesTheSubtidalLevel()
        {
            // Thirty days of hourly level: 1 m plus a 10-day swing of 0.2 m under a 0.5 m tide of
            // 12.42 h. The series dialog's Filter tab, Ideal Filter at 12.42 h, adds the filtered
            // series.
            var chart = new EFDCChart();
            var level = new EFDCSeries(chart) { Title = "Level" };
            Func<double, double> subtidal = d => 1 + 0.2 * Math.Sin(2 * Math.PI * d / 10);
            for (int h = 0; h <= 30 * 24; h++)
                level.Add(h / 24.0, subtidal(h / 24.0) + 0.5 * Math.Sin(2 * Math.PI * h / 12.42));
            chart.Add(level);
            using (var dlg = new frmEFDCSeries(chart.Series, chart.Legend))
            {
                ShowOffScreen(dlg);
                ListBox list = Field<ListBox>(dlg, "lstSeries");
                list.ClearSelected();
                list.SelectedIndex = 0;
                Field<RadioButton>(dlg, "Ideal_radioButton").Checked = true;
                Field<TextBox>(dlg, "txtWidth").Text = "12.42";
                Call(dlg, "cmdFilter_Click", null, EventArgs.Empty);
                Field<Button>(dlg, "cmdOK").PerformClick();
            }
            Assert.Equal(2, chart.Series.Count);
            var filtered = chart.Series[1];
            // Away from the ends the tide is gone and the subtidal level is left.
            for (int j = 5 * 24; j <= 25 * 24; j++)
                Assert.InRange(filtered.Points[j].Y - subtidal(filtered.Points[j].X), -0.05, 0.05);
        }

        [Fact]
        public void SeriesCopiedFromAnotherKeepTheirLineAfterACollection()
        {
            EFDCChart chart = Chart();
            chart.Series[0].LineStyle = new Pen(Color.Blue, 3);
            var copies = new List<EFDCSeries>();
            for (int i = 0; i < 50; i++)
            {
                var copy = new EFDCSeries(chart);
                copy.Set_Properties(chart.Series[0]);
                copies.Add(copy);
            }
            GC.Collect(); GC.WaitForPendingFinalizers(); GC.Collect(); GC.WaitForPendingFinalizers();
            foreach (EFDCSeries copy in copies)
                Assert.Equal(Color.Blue.ToArgb(), copy.LineStyle.Color.ToArgb());
        }

        [Fact]
        public void DrawsTheBarsOfThePointsInsideTheAxisRange()
        {
            // Daily flows from day 0 to 10 as red bars, the bottom axis starting at day 4.5: the
            // bars of days 5 to 10 show.
            var chart = new EFDCChart();
            var flow = new EFDCSeries(chart) { Title = "Flow" };
            for (int d = 0; d <= 10; d++)
                flow.Add(d, 1.0);
            chart.Add(flow);
            flow.ShowBar = true;
            flow.LineStyle = new Pen(Color.Red, 1);
            chart.BottomAxis.AutoScale = false;
            chart.BottomAxis.MinVal = 4.5;
            chart.BottomAxis.MaxVal = 10.5;
            chart.LeftAxis.AutoScale = false;
            chart.LeftAxis.MinVal = 0;
            chart.LeftAxis.MaxVal = 2;
            using (var bitmap = new Bitmap(600, 400))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                chart.Draw(g, new RectangleF(0, 0, 600, 400));
                foreach (int d in new[] { 5, 8, 10 })
                {
                    PointF p = chart.ScreenCoords(chart.BottomAxis, chart.LeftAxis, new DataPoint(d, 0.5));
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel((int)p.X, (int)p.Y).ToArgb());
                }
            }
        }

        [Fact]
        public void SavesEachDataFileWithTheSeriesReadFromIt()
        {
            // obs.dat was read twice (series 1, then 2), flow.dat once (series 3).
            EFDCChart chart = Chart();
            chart.FilePaths = new List<string> { "obs.dat", "obs.dat", "flow.dat" };
            chart.SeriesIdx = new List<string> { "1", "2", "3" };
            string file = Path.Combine(root, "layout.ini");
            using (var writer = new StreamWriter(file))
                chart.WriteIniFile(writer, "Chart");
            EFDCChart loaded = Chart();
            loaded.ReadIniFile(new IniFile(file), "Chart", true, true);
            Assert.Equal(new[] { "obs.dat", "flow.dat" }, loaded.FilePaths);
            Assert.Equal(new[] { "1", "3" }, loaded.SeriesIdx);

            // A chart given this one's settings has the files but no series indices; it saves too.
            EFDCChart copy = Chart();
            copy.Set_Properties(chart);
            copy.SeriesIdx = new List<string>();
            using (var writer = new StreamWriter(file))
                copy.WriteIniFile(writer, "Chart");
            loaded.ReadIniFile(new IniFile(file), "Chart", true, true);
            Assert.Equal(new[] { "obs.dat", "flow.dat" }, loaded.FilePaths);
        }

        [Fact]
        public void SavesTheChartSettingsAndLoadsThemIntoANewChart()
        {
            EFDCChart chart = Chart();
            chart.MainTitle.Text = "Water level at station 3";
            chart.LeftAxis.Title.Text = "Level (m)";
            chart.LeftAxis.AutoScale = false;
            chart.LeftAxis.MinVal = -2;
            chart.LeftAxis.MaxVal = 2;
            chart.ShowGrid = true;
            chart.Series[1].LineStyle = new Pen(Color.Blue, 3);

            string file = Path.Combine(root, "layout.ini");
            using (var writer = new StreamWriter(file))
                chart.WriteIniFile(writer, "Chart");

            EFDCChart loaded = Chart();
            loaded.ReadIniFile(new IniFile(file), "Chart", true, true);
            Assert.Equal("Water level at station 3", loaded.MainTitle.Text);
            Assert.Equal("Level (m)", loaded.LeftAxis.Title.Text);
            Assert.False(loaded.LeftAxis.AutoScale);
            Assert.Equal(-2.0, loaded.LeftAxis.MinVal);
            Assert.Equal(2.0, loaded.LeftAxis.MaxVal);
            Assert.True(loaded.ShowGrid);
            Assert.Equal(Color.Blue.ToArgb(), loaded.Series[1].LineStyle.Color.ToArgb());
            Assert.Equal(3f, loaded.Series[1].LineStyle.Width);
        }

        [Fact]
        public void ALayoutSavedWithItsFirstSeriesHiddenGivesEachSeriesItsOwnLineBack()
        {
            // A chart of three stations, the first hidden; its layout is saved, the lines are
            // changed, and the layout is loaded again.
            var chart = new BeltaVia();
            foreach (Color color in new[] { Color.Green, Color.Blue, Color.Red })
            {
                var series = new ChartSeries(chart) { Title = color.Name };
                for (int h = 0; h <= 48; h++) series.Add(h / 24.0, Math.Sin(h / 4.0));
                chart.Add(series);
                series.LineStyle = new Pen(color, 2);
            }
            chart.Series[0].Visible = false;

            string file = Path.Combine(root, "layout.ini");
            using (var writer = new StreamWriter(file))
                chart.WriteIniFile(writer, "Chart");
            chart.Series[1].LineStyle = new Pen(Color.Black, 1);
            chart.Series[2].LineStyle = new Pen(Color.Black, 1);

            using (var ini = new IniFile(file))
                chart.ReadIniFile(ini, "Chart");
            Assert.Equal(Color.Blue.ToArgb(), chart.Series[1].LineStyle.Color.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), chart.Series[2].LineStyle.Color.ToArgb());
        }

        [Fact]
        public void ALayoutSavedUnderADecimalCommaCultureLoadsItsAxisAndSeries()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                BeltaVia chart = ChartDialogTests.Chart();
                chart.LeftAxis.Title.Text = "Level (m)";
                chart.LeftAxis.AutoScale = false;
                chart.LeftAxis.MinVal = -2;
                chart.LeftAxis.MaxVal = 2;
                chart.Series[0].LineStyle = new Pen(Color.Blue, 3);

                string file = Path.Combine(root, "layout.ini");
                using (var writer = new StreamWriter(file))
                    chart.WriteIniFile(writer, "Chart");

                BeltaVia loaded = ChartDialogTests.Chart();
                using (var ini = new IniFile(file))
                    loaded.ReadIniFile(ini, "Chart", true, true);
                Assert.Equal("Level (m)", loaded.LeftAxis.Title.Text);
                Assert.False(loaded.LeftAxis.AutoScale);
                Assert.Equal(-2.0, loaded.LeftAxis.MinVal);
                Assert.Equal(2.0, loaded.LeftAxis.MaxVal);
                Assert.Equal(Color.Blue.ToArgb(), loaded.Series[0].LineStyle.Color.ToArgb());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
