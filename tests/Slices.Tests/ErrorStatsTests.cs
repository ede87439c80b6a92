using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using Xunit;

namespace Slices.Tests
{
    public class ErrorStatsTests
    {
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ComputesTheStatisticsOfTheModelAgainstTheObservations()
        {
            var basedate = new DateTime(2021, 3, 1);
            // Observed once a day; one gap (NaN) and one day past the model run are left out.
            var data = new ChartSeries { Title = "Observed" };
            for (int d = 0; d <= 4; d++) data.Add(d, 1 + d);
            data.Add(2.5, double.NaN);
            data.Add(9, 3);
            // The model, hourly, is half a unit high everywhere.
            var model = new ChartSeries { Title = "Model" };
            for (int h = 0; h <= 96; h++) model.Add(h / 24.0, 1.5 + h / 24.0);

            using (var form = new frmErrorStats(new List<ChartSeries> { data, model }, basedate))
            {
                form.Show();
                Application.DoEvents();
                Find<ComboBox>(form, "cbxData").SelectedIndex = 0;
                Find<ComboBox>(form, "cbxModel").SelectedIndex = 1;
                Find<TextBox>(form, "txtEnd").Text = basedate.AddDays(4).ToString(StringConstants.FormatDateTime);
                Find<Button>(form, "btnOK").PerformClick();
                string report = Find<TextBox>(form, "txtStats").Text;
                Assert.Contains("Number of Data Pairs, N = 5", report);
                Assert.Contains("Mean Error, ME = 0.500", report);
                Assert.Contains("Relative Error, MEP = 16.667 %", report);
                Assert.Contains("Coeff. of Correlation, R² = 1.000", report);
                Assert.Contains("Regression Intercept, B = 0.500", report);
            }

            double[] stats;
            frmErrorStats.ErrorStatistics(data, model, 0, 4, out stats);
            Assert.Equal(3.0, stats[3], 9);    // observed average
            Assert.Equal(3.5, stats[4], 9);    // model average
            Assert.Equal(0.5, stats[8], 9);    // RMSE
            Assert.Equal(1.0, stats[17], 9);   // slope
        }

        [Fact]
        public void InterpolatesBetweenModelTimesAndNotOutsideThem()
        {
            var model = new ChartSeries();
            model.Add(1.0, 10);
            model.Add(1.5, 20);
            Assert.Equal(15, frmErrorStats.Interpolation(model, 1.25), 9);
            // Within the 5-minute tolerance of the last time the last value stands.
            Assert.Equal(20, frmErrorStats.Interpolation(model, 1.5 + 3 / 1440.0), 9);
            Assert.True(double.IsNaN(frmErrorStats.Interpolation(model, 1.6)));
        }

        [Fact]
        public void WithoutPairsOnlyTheCountAndTheAskedPeriodAreGiven()
        {
            var data = new ChartSeries();
            data.Add(1, 5);
            var model = new ChartSeries();
            model.Add(3, 5);
            model.Add(4, 6);
            double[] stats;
            frmErrorStats.ErrorStatistics(data, model, 0, 10, out stats);
            Assert.Equal(new double[] { 0, 0, 10 }, stats.Take(3));
        }
    }
}
