using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using Xunit;

namespace Plots.Tests
{
    /// <summary>
    /// The time series window's own jobs (frmPlotEEChart): its layout loaded through the settings
    /// dialog, the style reset to the base layout, the probability and box-whisker views and a
    /// series file of several title blocks.
    /// </summary>
    public class PlotWindowTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "plots-window-" + Guid.NewGuid().ToString("N"));
        // What the dialog answers threw (a delegate posted with BeginInvoke may fail silently).
        readonly List<Exception> failures = new List<Exception>();

        public PlotWindowTests()
        {
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        static void Press(Control button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        // Answers each modal box the job opens, keeping what the answer threw.
        DialogAnswer Answer(Action<Form> answer)
        {
            return ChartDialogTests.Answer(failures, answer);
        }

        // Box-whiskers with both series ticked in the series list and the parts typed.
        void BoxWhiskers(frmPlotEEChart plot, string typed)
        {
            using (Answer(f =>
            {
                if (f is frmOptionView)
                {
                    Ui.Field<DataGridView>(f, "dgvData").Rows[1].Cells[2].Value = "True";
                    Ui.Click(f, "btnOK");
                }
                else
                {
                    f.Controls["text"].Text = typed;
                    Press(f.Controls["OKButton"]);
                }
            }))
                plot.Show_BoxWhisker();
        }

        // The bottom axis fixed to the days from and to.
        static void Days(frmPlotEEChart plot, double from, double to)
        {
            ChartAxis x = plot.EFDC_Chart.BottomAxis;
            x.AutoScale = false;
            x.MinVal = from;
            x.MaxVal = to;
        }

        // A time series window, shown off the screen, with a series per title of the values given.
        static frmPlotEEChart Window(params (string title, double[] x, double[] y)[] data)
        {
            var plot = new frmPlotEEChart(null, new EVRALIX.EFDC.Model());
            plot.StartPosition = FormStartPosition.Manual;
            plot.Location = new Point(-4000, -4000);
            plot.Show();
            Application.DoEvents();
            foreach (var (title, x, y) in data)
            {
                var series = new EFDCSeries(plot.EFDC_Chart) { Title = title };
                for (int i = 0; i < x.Length; i++) series.Add(x[i], y[i]);
                plot.EFDC_Chart.Add(series);
            }
            return plot;
        }

        static double[] Range(double from, int count)
        {
            return Enumerable.Range(0, count).Select(i => from + i).ToArray();
        }

        [Fact]
        public void ALayoutSavedByTheWindowLoadsBack()
        {
            using (frmPlotEEChart plot = Window(("Level", Range(0, 10), Range(0, 10))))
            {
                // A layout with the grid on and the left axis fixed from -2 to 2, as Save Layout
                // writes it.
                ChartAxis left = plot.EFDC_Chart.LeftAxis;
                plot.EFDC_Chart.ShowGrid = true;
                left.AutoScale = false;
                left.MinVal = -2;
                left.MaxVal = 2;
                string file = Path.Combine(root, "level.tschart");
                using (var writer = new StreamWriter(file))
                    plot.WriteIniFile(writer, "");

                // Read back by the window.
                plot.EFDC_Chart.ShowGrid = false;
                left.MaxVal = 5;
                using (var ini = new IniFile(file))
                    plot.ReadIniFile(ini, "");
                Assert.True(plot.EFDC_Chart.ShowGrid);
                Assert.Equal(2.0, plot.EFDC_Chart.LeftAxis.MaxVal);
            }
        }

        [Fact]
        public void LoadLayoutReadsTheLayoutChosenInTheSettingsDialog()
        {
            string modelFolder = FolderSettings.ModelFolder, settingsFile = TS_General.LayoutSettingsFile;
            FolderSettings.ModelFolder = root;
            try
            {
                using (frmPlotEEChart plot = Window(("Level", Range(0, 10), Range(0, 10))))
                {
                    plot.EFDC_Chart.ShowGrid = true;
                    string file = Path.Combine(root, "level.tschart");
                    using (var writer = new StreamWriter(file))
                        plot.WriteIniFile(writer, "");
                    plot.EFDC_Chart.ShowGrid = false;

                    // Load Layout (menu or Alt+L): the file typed into the dialog, then OK.
                    var shown = new List<string>();
                    using (Answer(f =>
                    {
                        shown.Add(f.GetType().Name);
                        Ui.Field<TextBox>(f, "m_Folder").Text = file;
                        Ui.Click(f, "m_OKButton");
                    }))
                        plot.loadLayoutToolStripMenuItem_Click(null, EventArgs.Empty);
                    Assert.Empty(failures);
                    Assert.Equal(new[] { "frmSaveLoadSettings" }, shown);
                    Assert.True(plot.EFDC_Chart.ShowGrid);
                }
            }
            finally
            {
                FolderSettings.ModelFolder = modelFolder;
                TS_General.LayoutSettingsFile = settingsFile;
            }
        }

        [Fact]
        public void ASeriesFileReadAsOneSeriesPerTitleBlockKeepsTheBlocksApart()
        {
            // Two stations' title blocks of two values a record, read with Yes to saving the data
            // as one series: a series for each block.
            string file = Path.Combine(root, "stations.dat");
            File.WriteAllLines(file, new[] { "* Levels", "Series Type: 2", "",
                "Title:          Day : Station A", "1 1.0 2.0", "2 1.5 2.5", "",
                "Title:          Day : Station B", "3 3.0 4.0", "4 3.5 4.5" });
            using (frmPlotEEChart plot = Window())
            using (var reader = new StreamReader(file))
            {
                var read = new List<EFDCSeries>();
                using (Answer(f => f.DialogResult = DialogResult.Yes))
                    typeof(frmPlotEEChart).GetMethod("ReadTimeSeriesData", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(plot, new object[] { reader, file, read, "", 0.0, -1.0, -1.0 });
                Assert.Empty(failures);
                Assert.Equal(2, read.Count);
                Assert.EndsWith("Station A", read[0].Title);
                Assert.EndsWith("Station B", read[1].Title);
                Assert.Equal(new[] { 1.0, 2.0 }, read[0].Points.Select(p => p.X));
                Assert.Equal(new[] { 3.0, 4.0 }, read[1].Points.Select(p => p.X));
                Assert.Equal(new[] { 3f, 4f }, read[1].Points[0].Values);
            }
        }

        [Fact]
        public void TheProbabilityViewTakesEachSeriesPercentilesFromItsOwnPoints()
        {
            // Levels 0 to 99 at one station and 1000 to 1099 at another, over 100 days.
            using (frmPlotEEChart plot = Window(("A", Range(0, 100), Range(0, 100)), ("B", Range(0, 100), Range(1000, 100))))
            {
                Days(plot, 0, 100);
                plot.Show_CDFs();
                Func<int, double> median = s => plot.EFDC_Chart.Series[s].Points.Single(p => p.Y == 50).X;
                Assert.Equal(49.5, median(0), 6);
                Assert.Equal(1049.5, median(1), 6);
            }
        }

        [Fact]
        public void BoxWhiskersSkipASeriesEndingBeforeTheAxisAndStillBoxTheNext()
        {
            // An early series (days 0 to 9) and a late one (days 20 to 49); the axis starts at day 15.
            using (frmPlotEEChart plot = Window(("Early", Range(0, 10), Range(0, 10)), ("Late", Range(20, 30), Range(20, 30))))
            {
                Days(plot, 15, 50);
                // Both series ticked, then boxes of 5 days ("1 5 D": whisker options, then the width).
                BoxWhiskers(plot, "1 5 D");
                Assert.Empty(failures);
                EFDCSeries late = plot.EFDC_Chart.Series[1];
                Assert.True(late.isBoxW);
                Assert.Equal(new[] { 17.5, 22.5, 27.5, 32.5, 37.5, 42.5, 47.5 }, late.BoxPos);
            }
        }

        [Fact]
        public void ApplyStyleAnsweredNoGivesTheSeriesTheBaseLayoutsLines()
        {
            EFDCChart chartTS = TS_General.ChartTS, baseLayout = TS_General.BaseChartLayout;
            try
            {
                // The base layout draws its one series in blue, 3 wide.
                TS_General.ChartTS = new EFDCChart();
                TS_General.BaseChartLayout = new EFDCChart();
                TS_General.BaseChartLayout.Series.Add(new EFDCSeries { LineStyle = new Pen(Color.Blue, 3) });
                using (frmPlotEEChart plot = Window(("Level", Range(0, 10), Range(0, 10))))
                {
                    plot.EFDC_Chart.Series[0].LineStyle = new Pen(Color.Red, 1);
                    using (Answer(f => f.DialogResult = DialogResult.No))
                        plot.btnApplyStyle_Click(null, EventArgs.Empty);
                    Assert.Empty(failures);
                    Pen line = plot.EFDC_Chart.Series[0].LineStyle;
                    Assert.Equal(Color.Blue.ToArgb(), line.Color.ToArgb());
                    Assert.Equal(3f, line.Width);
                    Assert.Single(TS_General.BaseChartLayout.Series);
                }
            }
            finally
            {
                TS_General.ChartTS = chartTS;
                TS_General.BaseChartLayout = baseLayout;
            }
        }

        [Fact]
        public void BoxWhiskersOfTwoSeriesTakeTheBinWidthAlone()
        {
            // Two stations over 20 days, both ticked, and the width typed alone: 5 days.
            using (frmPlotEEChart plot = Window(("A", Range(0, 20), Range(0, 20)), ("B", Range(0, 20), Range(100, 20))))
            {
                Days(plot, 0, 20);
                BoxWhiskers(plot, "5");
                Assert.Empty(failures);
                foreach (EFDCSeries series in plot.EFDC_Chart.Series)
                    Assert.Equal(new[] { 2.5, 7.5, 12.5, 17.5 }, series.BoxPos);
            }
        }

        [Fact]
        public void TheIntegralTakesTheUnitLetterAsked()
        {
            // A level of 2 over days 0 to 9, integrated (Ctrl+I) in hours: 2 x 9 x 24 = 432.
            using (frmPlotEEChart plot = Window(("Level", Range(0, 10), Enumerable.Repeat(2.0, 10).ToArray())))
            {
                Days(plot, 0, 10);
                bool shown = false;
                using (Answer(f =>
                {
                    if (f.Controls["text"] == null) { shown = true; f.Close(); return; }
                    f.Controls["text"].Text = "H";
                    Press(f.Controls["OKButton"]);
                }))
                    plot.Integrate_LinD();
                Assert.Empty(failures);
                Assert.True(shown);
                IDataObject copied = Clipboard.GetDataObject();
                string text = (string)copied.GetData(copied.GetFormats()[0]);
                Assert.Contains("Unit Hour Sum", text);
                Assert.Contains("Level,432", text);
            }
        }

        [Fact]
        public void AveragesReportEachSeriesCountAndAverage()
        {
            // Levels 0 to 9 and 10 to 19 over 10 days: 10 points averaging 4.5 and 14.5.
            using (frmPlotEEChart plot = Window(("A", Range(0, 10), Range(0, 10)), ("B", Range(0, 10), Range(10, 10))))
            {
                Days(plot, 0, 10);
                using (Answer(f => f.Close()))
                    plot.AveragesSeries(null, EventArgs.Empty);
                Assert.Empty(failures);
                IDataObject copied = Clipboard.GetDataObject();
                string[] rows = ((string)copied.GetData(copied.GetFormats()[0])).Split('\n');
                Assert.Equal("   1    A   10   4.50", rows[1]);
                Assert.Equal("   2    B   10   14.50", rows[2]);
            }
        }
    }
}
