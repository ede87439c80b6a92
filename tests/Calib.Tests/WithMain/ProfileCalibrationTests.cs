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
    /// <summary>The calibration's vertical profiles through frmCalibVP and its plot window.</summary>
    public class ProfileCalibrationTests
    {
        [Fact]
        public void ProfilePlotShowsTheModelsProfileAtTheStationAgainstTheObservedOne()
        {
            using (var jobs = new CalibJobsTests())
            {
                // Salinity on, its initial values (the salinity input the program writes) by cell and layer.
                Model model = jobs.RunModel("calib-vp", m =>
                {
                    m.IsSalinityOn = true;
                    ArrayResize.Resize3D(ref m.SaltModule.IC, 1, m.Grid.LC, m.Grid.KC);
                    for (int l = 0; l < m.Grid.LC; l++)
                        for (int k = 0; k < m.Grid.KC; k++) m.SaltModule.IC[0][l][k] = 20 + l + 5 * k;
                });
                // One observed profile at cell (4,4), half a day into the run: depths below the surface, values.
                Cell cell = model.Grid.Cell(4, 4);
                string observed = Path.Combine(model.WorkPath, "profile.dat");
                File.WriteAllText(observed, "TITLE salinity at the station\n3 " +
                    model.Timing.DateBase.AddHours(12).ToString("yyyy-MM-dd HH:mm") + " 0\n0.25 1.0 1.75\n31.0 29.5 28.0\n");
                var station = new Station(1) { Type = ComparisonType.VP, Name = "Profile", X = cell.Xc, Y = cell.Yc, IsUsed = true, ParID = 1,
                    Parameter = model.GetParameter(Parameters.Salinity), FileData = observed };
                station.GetViewParametersCode(model);
                model.CalVP.Add(station);

                List<EFDCChart> charts = Ui.OnSta(() =>
                {
                    List<EFDCChart> shown = null;
                    using (var main = new frmMain())
                    using (var form = new frmCalibVP(main, model))
                    using (new DialogAnswer(f =>
                    {
                        if (f is frmPlotCalibVP) shown = ((frmPlotCalibVP)f).MTChart.ListCharts;
                        f.Close();
                    }))
                    {
                        form.Show(main);
                        Ui.Settle();
                        Ui.Click(form, "btnPlot");
                        Ui.Settle();
                    }
                    return shown;
                });

                // One chart, the observed profile (by elevation below the model's surface) and the
                // model's, each layer's salinity of that cell at its layer's middle.
                EFDCChart chart = charts.Single();
                int l0 = cell.ID - 1;
                var surfaces = model.GetParameter(Parameters.WaterElevation).GetPlanViewValues(-1, 12, new LayerOptions())[0];
                double surface = surfaces[l0], depth = surface - cell.BELV;
                DataPoint[] obs = chart.Series[0].Points.ToArray(), mod = chart.Series[1].Points.ToArray();
                Assert.Equal(new[] { 31.0, 29.5, 28.0 }, obs.Select(p => (double)p.X));
                Assert.Equal(new[] { surface - 0.25, surface - 1.0, surface - 1.75 }.Select(v => Math.Round(v, 4)), obs.Select(p => Math.Round((double)p.Y, 4)));
                Assert.Equal(new[] { 20.0 + l0, 25.0 + l0 }, mod.Select(p => (double)p.X));
                Assert.Equal(new[] { cell.BELV + depth / 4, cell.BELV + 3 * depth / 4 }.Select(v => Math.Round(v, 4)), mod.Select(p => Math.Round((double)p.Y, 4)));
            }
        }

        [Fact]
        public void ProfilePlotExportsItsGraphicToABitmapFile()
        {
            using (var jobs = new CalibJobsTests())
            {
                // The run's salinity profile at cell (4,4) against one observed profile.
                Model model = jobs.RunModel("calib-vp-bmp", m => m.IsSalinityOn = true);
                Cell cell = model.Grid.Cell(4, 4);
                string observed = Path.Combine(model.WorkPath, "profile.dat");
                File.WriteAllText(observed, "TITLE salinity at the station\n3 " +
                    model.Timing.DateBase.AddHours(12).ToString("yyyy-MM-dd HH:mm") + " 0\n0.25 1.0 1.75\n31.0 29.5 28.0\n");
                var station = new Station(1) { Type = ComparisonType.VP, Name = "Profile", X = cell.Xc, Y = cell.Yc, IsUsed = true, ParID = 1,
                    Parameter = model.GetParameter(Parameters.Salinity), FileData = observed };
                station.GetViewParametersCode(model);
                model.CalVP.Add(station);

                // The plot window's graphic exported as a .bmp file.
                string bmp = Path.Combine(model.WorkPath, "profile.bmp");
                Ui.OnSta(() =>
                {
                    using (var main = new frmMain())
                    using (var form = new frmCalibVP(main, model))
                    using (new DialogAnswer(f =>
                    {
                        if (f is frmPlotCalibVP) ((frmPlotCalibVP)f).ExportGraphic(bmp, false);
                        f.Close();
                    }))
                    {
                        form.Show(main);
                        Ui.Settle();
                        Ui.Click(form, "btnPlot");
                        Ui.Settle();
                    }
                    return true;
                });

                byte[] bytes = File.ReadAllBytes(bmp);
                Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(bytes, 0, 2));
                using (var image = new System.Drawing.Bitmap(bmp))
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Bmp.Guid, image.RawFormat.Guid);
            }
        }
    }
}
