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
    /// The calibration time-series plot: the calibration form's Plot button draws the model's
    /// series at a station against the station's observed data in the calibration chart window.
    /// </summary>
    public class CalibrationPlotTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "plots-calib-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { if (Directory.Exists(root)) Directory.Delete(root, true); } catch (IOException) { }
        }

        [Fact]
        public void ACalibrationTimeSeriesIsPlottedAgainstObservedData()
        {
            Ui.OnSta(() =>
            {
                var model = ModelRuns.Run(Path.Combine(root, "cal"));
                Cell cell = model.Grid.Cell(4, 4);
                var level = model.GetParameter(Parameters.WaterElevation);
                float[] modelled = Enumerable.Range(0, model.Results.Times.Length)
                    .Select(t => level.GetPlanViewValues(-1, t, new LayerOptions())[0][model.Grid.Cells.IndexOf(cell)]).ToArray();

                // Observed levels at the cell every two hours, each 0.1 m above the model's.
                string observed = Path.Combine(model.WorkPath, "gauge.dat");
                File.WriteAllLines(observed, Enumerable.Range(0, 13)
                    .Select(n => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F6} {1:F6}", n / 12.0, modelled[2 * n] + 0.1)));
                // The station at the cell, comparing the water level (code 0) with that file, as the station dialog sets it.
                var station = new Station(1) { Type = ComparisonType.TS, Name = "Gauge", X = cell.Xc, Y = cell.Yc, FileData = observed, ParID = 0, Parameter = level };
                station.GetViewParametersCode(model);
                model.CalTS.Add(station);

                var series = new List<PointF[]>();
                string title = null;
                using (var main = new Form())
                using (var calib = new frmCalibTS(main, model))
                {
                    calib.Show();
                    Ui.Settle();
                    // The Plot button opens the chart as a dialog of the calibration form.
                    using (new DialogAnswer(f =>
                    {
                        var plot = Assert.IsType<frmPlotCalibTS>(f);
                        title = plot.Text;
                        foreach (EFDCSeries s in plot.EFDC_Chart.Series)
                            series.Add(s.Points.Select(p => new PointF((float)p.X, (float)p.Y)).ToArray());
                        plot.Close();
                    }))
                        Ui.Click(calib, "button3");
                }

                Assert.Contains("Calibration Chart", title);
                // The model's level at every result time and the 13 observations, each 0.1 m above it.
                Assert.Equal(2, series.Count);
                PointF[] model_ = series.Single(s => s.Length == modelled.Length);
                PointF[] data = series.Single(s => s.Length == 13);
                for (int t = 0; t < modelled.Length; t++)
                    Assert.Equal(modelled[t], model_[t].Y, 4);
                for (int n = 0; n < 13; n++)
                {
                    Assert.Equal(model_[2 * n].X, data[n].X, 3);
                    Assert.Equal(modelled[2 * n] + 0.1, data[n].Y, 4);
                }
                return true;
            });
        }

        [Fact]
        public void ANegativeRunningAverageAddsTheFilteredSeriesToTheCalibrationPlot()
        {
            Ui.OnSta(() =>
            {
                var model = ModelRuns.Run(Path.Combine(root, "filter"));
                Cell cell = model.Grid.Cell(4, 4);
                var level = model.GetParameter(Parameters.WaterElevation);
                string observed = Path.Combine(model.WorkPath, "gauge.dat");
                File.WriteAllLines(observed, Enumerable.Range(0, 13)
                    .Select(n => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F6} {1:F6}", n / 12.0, 0.1 * (n % 2))));
                // The station's Running Avg typed negative: the tidal filter over 12.42 hours.
                var station = new Station(1) { Type = ComparisonType.TS, Name = "Gauge", X = cell.Xc, Y = cell.Yc, FileData = observed, ParID = 0, Parameter = level, Ravg = -12.42f };
                station.GetViewParametersCode(model);
                model.CalTS.Add(station);

                var titles = new List<string>();
                using (var main = new Form())
                using (var calib = new frmCalibTS(main, model))
                {
                    calib.Show();
                    Ui.Settle();
                    using (new DialogAnswer(f =>
                    {
                        var plot = Assert.IsType<frmPlotCalibTS>(f);
                        titles.AddRange(plot.EFDC_Chart.Series.Select(x => x.Title));
                        plot.Close();
                    }))
                        Ui.Click(calib, "button3");
                }

                // The model's series and the observed data, each with its filtered series.
                Assert.Equal(4, titles.Count);
                Assert.Equal(2, titles.Count(t => t.Contains("Running Mean")));
                return true;
            });
        }

        [Fact]
        public void TheNextIntervalOfASplitCalibrationPlotShowsTheSecondWindow()
        {
            Ui.OnSta(() =>
            {
                var model = ModelRuns.Run(Path.Combine(root, "split"));
                Cell cell = model.Grid.Cell(4, 4);
                var level = model.GetParameter(Parameters.WaterElevation);
                string observed = Path.Combine(model.WorkPath, "gauge.dat");
                File.WriteAllLines(observed, Enumerable.Range(0, 13)
                    .Select(n => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F6} {1:F6}", n / 12.0, 0.1)));
                var station = new Station(1) { Type = ComparisonType.TS, Name = "Gauge", X = cell.Xc, Y = cell.Yc, FileData = observed, ParID = 0, Parameter = level };
                station.GetViewParametersCode(model);
                model.CalTS.Add(station);
                // The day split into windows of a quarter day.
                model.Calibration.isSplit = true;
                model.Calibration.Duration = 0.25f;

                int intervals = 0, index = -1;
                double[] times = null;
                using (var main = new Form())
                using (var calib = new frmCalibTS(main, model))
                {
                    calib.Show();
                    Ui.Settle();
                    using (new DialogAnswer(f =>
                    {
                        var plot = Assert.IsType<frmPlotCalibTS>(f);
                        intervals = plot.nSeries;
                        plot.btnNextInterval_Click(plot, EventArgs.Empty);
                        index = plot.SeriesIdx;
                        times = plot.EFDC_Chart.Series.SelectMany(s => s.Points.Select(p => p.X)).ToArray();
                        plot.Close();
                    }))
                        Ui.Click(calib, "button3");
                }

                Assert.Equal(4, intervals);
                // The second interval is shown and is the one the plot's index names.
                Assert.Equal(1, index);
                Assert.NotEmpty(times);
                Assert.All(times, x => Assert.InRange(x, 0.25 - 1e-4, 0.5 + 1e-4));
                return true;
            });
        }
    }
}
