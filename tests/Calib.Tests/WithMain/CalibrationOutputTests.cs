using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace Calib.Tests
{
    /// <summary>
    /// The calibration form's correlation plot and the main window's automatic figures after a run,
    /// on two water level stations with observed files.
    /// </summary>
    public class CalibrationOutputTests
    {
        /// <summary>Gauges at cells (3,3) in plot 1 and (4,4) in plot 2, each observed 0.1 m above the model.</summary>
        static void AddGauges(Model model)
        {
            var gauges = CalibrationKindsTests.Gauges(model, "gauge", new[] { model.Grid.Cell(3, 3), model.Grid.Cell(4, 4) }, new[] { 0.1, 0.1 });
            for (int n = 1; n <= 2; n++)
            {
                var station = new Station(n) { Type = ComparisonType.TS, Name = "Gauge " + n, X = gauges[n - 1].X, Y = gauges[n - 1].Y, IsUsed = true,
                    Parameter = model.GetParameter(Parameters.WaterElevation), VarID = Parameters.WaterElevation, FileData = gauges[n - 1].File };
                station.GetViewParametersCode(model);
                model.CalTS.Add(station);
            }
        }

        /// <summary>The pixels of the plot's exported image that change when its first series' symbols are hidden.</summary>
        static int SymbolPixels(frmPlotCalibTS plot)
        {
            string png = Path.Combine(Path.GetTempPath(), "calib-correlation-" + Guid.NewGuid().ToString("N") + ".png");
            var images = new List<System.Drawing.Bitmap>();
            foreach (bool symbols in new[] { true, false })
            {
                plot.EFDC_Chart.Series[0].ShowSymbol = symbols;
                plot.ExportGraphic(png, false);
                using (var file = new System.Drawing.Bitmap(png)) images.Add(new System.Drawing.Bitmap(file));
                File.Delete(png);
            }
            return Enumerable.Range(0, images[0].Width * images[0].Height).Count(i =>
                images[0].GetPixel(i % images[0].Width, i / images[0].Width) != images[1].GetPixel(i % images[0].Width, i / images[0].Width));
        }

        [Fact]
        public void CorrelationButtonPlotsTheStationAgainstTheModel()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("calib-correlation");
                AddGauges(model);
                // Both gauges in plot 1.
                model.CalTS[1].StationID = 1;
                var shown = new List<string>();
                var styles = new List<string>();
                var ranges = new List<string>();
                string[] axes = null;
                int symbolPixels = 0;
                Ui.OnSta(() =>
                {
                    using (var main = new frmMain())
                    using (var form = new frmCalibTS(main, model))
                    using (new DialogAnswer(f =>
                    {
                        try
                        {
                            if (f is frmPlotCalibTS)
                                shown.Add(string.Join(", ", ((frmPlotCalibTS)f).EFDC_Chart.Series.Select(s => s.Title + " " + s.Points.Count)));
                            if (f is frmPlotCalibTS && shown.Count == 2)
                            {
                                // Each gauge's scatter, then its two lines: the scatter's style and
                                // the lines' colours, and the X range of the scatter and of the
                                // statistics line (the regression line is drawn from corner to
                                // corner of the axes).
                                EFDCChart chart = ((frmPlotCalibTS)f).EFDC_Chart;
                                for (int s = 0; s + 2 < chart.Series.Count; s += 3)
                                {
                                    styles.Add(string.Format("{0} {1} symbols {2}, line {3}; {4} {5}; {6} {7}", chart.Series[s].Title, chart.Series[s].Symbol.Style, chart.Series[s].ShowSymbol, chart.Series[s].ShowLine,
                                        chart.Series[s + 1].Title, chart.Series[s + 1].LineStyle.Color.Name, chart.Series[s + 2].Title, chart.Series[s + 2].LineStyle.Color.Name));
                                    ranges.Add(string.Join(" ", new[] { s, s + 2 }.Select(l => string.Format("{0:F4}..{1:F4}", chart.Series[l].Points.Min(p => p.X), chart.Series[l].Points.Max(p => p.X)))));
                                }
                                axes = new[] { chart.PrimaryXAxis().Title.Text, chart.PrimaryYAxis().Title.Text };
                                symbolPixels = SymbolPixels((frmPlotCalibTS)f);
                            }
                        }
                        catch (Exception e) { shown.Add(e.ToString()); }
                        f.Close();
                    }))
                    {
                        form.Show(main);
                        Ui.Settle();
                        // Plot, then Correlation.
                        Ui.Click(form, "button3");
                        Ui.Click(form, "button4");
                    }
                    return 0;
                });
                // Plot 1's gauges: each one's 23 observations inside the run against the model, the
                // regression line and the statistics line.
                Assert.Equal(2, shown.Count);
                Assert.Equal("Gauge 1 23, Regression Line 2, Stability line 2, Gauge 2 23, Regression Line 2, Stability line 2", shown[1]);
                // Each gauge's points as symbols and its lines styled, its statistics line over its
                // own observed levels (the two gauges' differ), the observed levels on X and the
                // model's on Y.
                Assert.Equal(new[] { 1, 2 }.Select(n => "Gauge " + n + " XCross symbols True, line False; Regression Line Black; Stability line Red"), styles);
                Assert.All(ranges, r => Assert.Single(r.Split(' ').Distinct()));
                Assert.NotEqual(ranges[0], ranges[1]);
                Assert.StartsWith("Field Data of ", axes[0]);
                Assert.StartsWith("Modeling Results of ", axes[1]);
                // The gauge's points are drawn in the exported image: a few pixels each at least.
                Assert.True(symbolPixels > 23 * 4, symbolPixels + " pixels of symbols");
            }
        }

        [Fact]
        public void AutomaticFiguresAfterARunWriteTheStatisticsIntoTheirFolder()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("calib-autogen");
                AddGauges(model);
                // The main window's Run, the run form's automatic figures box ticked, two days, then
                // again three (the model's earlier run was one) in steps of 0.1 s, a run of some
                // seconds, and Run (its questions answered Yes), then each run's figures (any earlier
                // statistics file deleted) and its end awaited.
                Func<string[]> statistics = () => Directory.GetFiles(model.WorkPath, ComparisonType.TS + "_Time_Series_Stat.TXT", SearchOption.AllDirectories);
                var errors = new List<string>();
                Ui.OnSta(() =>
                {
                    frmRun.EFDC_EXE = Path.Combine(Path.GetDirectoryName(typeof(CalibJobsTests).Assembly.Location), "efdc_solver.exe");
                    using (frmMain main = Ui.MainWindow(model))
                    foreach (int days in new[] { 2, 3 })
                    using (new DialogAnswer(f =>
                    {
                        try
                        {
                            if (!(f is frmRun)) f.DialogResult = DialogResult.Yes;
                            else
                            {
                                Ui.Field<CheckBox>(f, "chkGroupCells").Checked = true;
                                Ui.Field<TextBox>(f, "txt_NTC").Text = days.ToString();
                                Ui.Field<TextBox>(f, "txt_NTSPTC").Text = "0.1";
                                Ui.Click(f, "btn_Run");
                            }
                        }
                        catch (Exception e) { errors.Add(e.ToString()); }
                    }))
                    {
                        Array.ForEach(statistics(), File.Delete);
                        Ui.Field<ToolStripMenuItem>(main, "run_Model").PerformClick();
                        for (DateTime end = DateTime.Now.AddSeconds(100); DateTime.Now < end && errors.Count == 0
                            && (statistics().Length == 0 || model.Results.Times.Length != days * 24 + 1);)
                            Application.DoEvents();
                    }
                    return 0;
                });
                Assert.Empty(errors);
                // The statistics file in the model's folders (not at the file system's root); under
                // Mono the report's browser keeps no text, so the file is empty.
                Assert.Single(statistics());
                // Each gauge's exported series (its .Cal file) holds the model's levels at the second
                // run's 73 times, over three days.
                double[] times = model.Results.Times;
                Assert.Equal(73, times.Length);
                Assert.Equal(3, times[72], 6);
                string[] exported = Directory.GetFiles(model.WorkPath, "*.Cal", SearchOption.AllDirectories);
                Assert.Equal(2, exported.Length);
                foreach (string file in exported)
                {
                    string[] lines = File.ReadAllLines(file);
                    var result = lines.Skip(Array.FindIndex(lines, l => l.StartsWith("RESULT ")) + 1).TakeWhile(l => l.Length > 0)
                        .Select(l => Math.Round(double.Parse(l.Split(',')[0], System.Globalization.CultureInfo.InvariantCulture), 6));
                    Assert.Equal(times.Select(t => Math.Round(t, 6)), result);
                }
            }
        }
    }
}
