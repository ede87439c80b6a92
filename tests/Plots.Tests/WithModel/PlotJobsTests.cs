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
    /// The plot jobs of part 005 on a small model: a time series at a cell (axes, title, legend),
    /// its export as an image and as text, and its layout saved and loaded again. The series is
    /// built as the time-series plot builds it from the model's results (there is no model run
    /// here): the water level of a cell over two days.
    /// </summary>
    public class PlotJobsTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "plots-tests-" + Guid.NewGuid().ToString("N"));

        public PlotJobsTests()
        {
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        // Three water cells in a row, two layers.
        static EVRALIX.EFDC.Model NewModel()
        {
            var model = new EVRALIX.EFDC.Model();
            var grid = new Grid(model);
            grid.IC = 5;
            grid.JC = 3;
            for (int i = 2; i <= 4; i++)
            {
                Cell cell = null;
                grid.AddCell(i, 2, ref cell);
            }
            foreach (Cell cell in grid.Cells)
            {
                double x0 = 100.0 * cell.Col, y0 = 100.0 * cell.Row;
                cell.X = new[] { x0, x0, x0 + 100, x0 + 100 };
                cell.Y = new[] { y0, y0 + 100, y0 + 100, y0 };
                cell.Xc = x0 + 50;
                cell.Yc = y0 + 50;
                cell.DX = cell.DY = 100;
                cell.BELV = -3;
                cell.Depth = 2;
            }
            model.Grid = grid;
            model.Grid.Model = model;
            model.Grid.KC = 2;
            model.Timing.DateBase = new DateTime(2020, 6, 1);
            model.RunID = "EE_1";
            model.ProjectTitle = "Three cells";
            return model;
        }

        // The water level at a cell, hourly over two days, as GridTimeSeries makes it.
        static EFDCSeries LevelSeries(EFDCChart chart, EVRALIX.EFDC.Model model, Cell cell)
        {
            EVRALIX.EFDC.Parameter.Parameter level = model.GetParameter(Parameters.WaterElevation);
            var series = new EFDCSeries(chart);
            series.Title = string.Format("Water level ({0}, {1})", cell.Col, cell.Row);
            series.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, "Time", new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            series.YDockType = DockStyle.Left;
            series.YAxis = new ChartAxis(chart, DockStyle.Left, true, level.Desc, level.Units);
            series.YQuantity = level;
            for (int h = 0; h <= 48; h++)
                series.Add(h / 24.0, -1 + 0.5 * Math.Sin(h * Math.PI / 12.4));
            return series;
        }

        static frmPlotTS Plot(EVRALIX.EFDC.Model model)
        {
            var chart = new EFDCChart();
            var form = new frmPlotTS(null, model, new List<EFDCSeries> { LevelSeries(chart, model, model.Grid.Cells[1]) }, false);
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(-4000, -4000);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void PlotsATimeSeriesAtACellAndExportsItsImageDataAndLayout()
        {
            var model = NewModel();
            using (frmPlotTS form = Plot(model))
            {
                EFDCChart chart = form.EFDC_Chart;
                Assert.Single(chart.Series);
                Assert.Equal("Water level (3, 2)", chart.Series[0].Title);
                Assert.Equal(model.GetParameter(Parameters.WaterElevation).Desc, chart.LeftAxis.Title.Text);
                // The axes take in the whole series: two days, levels from -1.5 to -0.5.
                Assert.True(chart.BottomAxis.MinVal <= 0 && chart.BottomAxis.MaxVal >= 2);
                Assert.True(chart.LeftAxis.MinVal <= -1.5 && chart.LeftAxis.MaxVal >= -0.5);
                form.MainTitle = "Water level at a cell";
                Assert.Equal("Water level at a cell", chart.MainTitle.Text);
                Assert.True(chart.Legend.Visible);

                // The chart as an image.
                string png = Path.Combine(root, "chart.png");
                form.ExportGraphic(png, false);
                using (var image = new Bitmap(png))
                    Assert.Equal(chart.Size, image.Size);

                // Its data as text: one block a series, the times as dates.
                string txt = Path.Combine(root, "chart.txt");
                form.ExportToFile(txt);
                string[] lines = File.ReadAllLines(txt);
                Assert.Contains("Series_Count\t1", lines);
                Assert.Contains("Length\t49\tWater level (3, 2)", lines);

                // The layout, saved and loaded into a new plot.
                string ini = Path.Combine(root, "layout.ini");
                chart.LeftAxis.Title.Text = "Level (m)";
                using (var writer = new StreamWriter(ini))
                    form.WriteIniFile(writer, "Layout");
                using (frmPlotTS again = Plot(model))
                {
                    again.ReadIniFile(new IniFile(ini), "Layout", false);
                    Assert.Equal("Level (m)", again.EFDC_Chart.LeftAxis.Title.Text);
                    Assert.Equal("Water level at a cell", again.EFDC_Chart.MainTitle.Text);
                }
            }
        }
    }
}
