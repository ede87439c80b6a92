using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EVRALIX;
using Xunit;

namespace Plots.Tests
{
    public class ChartDialogTests
    {
        // A designer field of a form.
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        // Shows the dialog as the plots do (off the screen, clear of other tests' windows), lets
        // the test fill it in and presses its OK button.
        static void Confirm(Form dialog, string okButton, Action<Form> fill)
        {
            using (dialog)
            {
                dialog.StartPosition = FormStartPosition.Manual;
                dialog.Location = new System.Drawing.Point(-4000, -4000);
                dialog.Show();
                Application.DoEvents();
                fill(dialog);
                Field<Button>(dialog, okButton).PerformClick();
                Application.DoEvents();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
        }

        // Answers each modal dialog a job opens, keeping what the answer threw (a delegate posted
        // with BeginInvoke may fail silently) and closing the dialog then.
        internal static DialogAnswer Answer(List<Exception> failures, Action<Form> answer)
        {
            return new DialogAnswer(f =>
            {
                try { answer(f); }
                catch (Exception e) { failures.Add(e); f.Close(); }
            });
        }

        internal static BeltaVia Chart()
        {
            var chart = new BeltaVia();
            var level = new ChartSeries(chart) { Title = "Water level" };
            for (int i = 0; i <= 48; i++) level.Add(i / 24.0, Math.Sin(i / 8.0));
            chart.Add(level);
            return chart;
        }

        [Fact]
        public void ChangesTheAxisTitleLegendAndChartSettingsThroughTheirDialogs()
        {
            BeltaVia chart = Chart();

            // Axis: a typed range replaces the automatic scale, with the title and tick interval.
            Confirm(new frmChartAxis(chart, chart.LeftAxis), "btnOK", dlg =>
            {
                Field<TextBox>(dlg, "txtTitle").Text = "Level (m)";
                Field<CheckBox>(dlg, "chkAutoScale").Checked = false;
                Field<TextBox>(dlg, "txtMin").Text = "-2";
                Field<TextBox>(dlg, "txtMax").Text = "2";
                Field<CheckBox>(dlg, "chkAutoMajor").Checked = false;
                Field<TextBox>(dlg, "txtMajor").Text = "0.5";
            });
            Assert.Equal("Level (m)", chart.LeftAxis.Title.Text);
            Assert.False(chart.LeftAxis.AutoScale);
            Assert.Equal(-2.0, chart.LeftAxis.MinVal);
            Assert.Equal(2.0, chart.LeftAxis.MaxVal);
            Assert.Equal(0.5, chart.LeftAxis.MajorInterval);

            // Title: text and display of the main title.
            Confirm(new frmChartTitle(chart.MainTitle, "Main Title"), "button2", dlg =>
            {
                Field<TextBox>(dlg, "txt_Tilte").Text = "Water level at cell (12, 7)";
                Field<CheckBox>(dlg, "cb_Display").Checked = true;
            });
            Assert.Equal("Water level at cell (12, 7)", chart.MainTitle.Text);
            Assert.True(chart.MainTitle.Visible);

            // Legend: title and two columns.
            Confirm(new frmChartLegend(chart.Legend), "btnOK", dlg =>
            {
                Field<TextBox>(dlg, "txtTitle").Text = "Stations";
                Field<NumericUpDown>(dlg, "nudColumns").Value = 2;
            });
            Assert.Equal("Stations", chart.Legend.Title.Text);
            Assert.Equal(2, chart.Legend.ColumnCount);

            // Chart options: grid on, legend off; the axis chosen last is the one handed back.
            var options = new frmChartOptions(chart);
            Confirm(options, "btnOK", dlg =>
            {
                Field<CheckBox>(dlg, "chkShowGrid").Checked = true;
                Field<CheckBox>(dlg, "chkLegend").Checked = false;
                Field<ComboBox>(dlg, "cboAxis").SelectedIndex = 1;
            });
            Assert.True(chart.ShowGrid);
            Assert.False(chart.Legend.Visible);
            Assert.Same(chart.LeftAxis, options.EditedAxis);
        }

        [Fact]
        public void AClickOnTheRoseSettingsColourHeaderLeavesTheDialogOpen()
        {
            var failures = new List<Exception>();
            using (var rose = new frmRose())
            {
                float[] angles = { 10, 100, 190, 280 };
                rose.BindData("Wind", new double[] { 0, 1, 2, 3 }, new DateTime(2020, 1, 1), new float[] { 6, 6, 6, 6 }, angles, 1, RoseType.Wind);
                rose.Show();
                // Settings: a click on the header of the Color column, raised as Windows raises it
                // (row -1; Mono's grid raises none there), then OK.
                using (Answer(failures, f =>
                {
                    f.GetType().GetMethod("dgvBreaks_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(f, new object[] { Field<DataGridView>(f, "dgvBreaks"), new DataGridViewCellEventArgs(2, -1) });
                    Field<Button>(f, "btnOk").PerformClick();
                }))
                    Field<ToolStripButton>(rose, "btnSettings").PerformClick();
            }
            Assert.Empty(failures);
        }

        [Fact]
        public void ANoteDeletedInTheCommentsDialogLeavesNoBoxOnTheChart()
        {
            var failures = new List<Exception>();
            using (var plot = new frmPlotBeltaVia { StartPosition = FormStartPosition.Manual, Location = new Point(-4000, -4000) })
            {
                plot.Show();
                Application.DoEvents();
                // The chart's two notes shown.
                foreach (Comments note in plot.Chart.Comments) note.Visible = true;
                // Comments: OK puts a box for each note on the chart; then the second note deleted,
                // and OK (the dialog's btnCancel reads OK).
                using (Answer(failures, f => Field<Button>(f, "btnCancel").PerformClick()))
                    plot.btnComments_Click(null, EventArgs.Empty);
                using (Answer(failures, f =>
                {
                    // Dn deletes the selected note from the chart's list that the dialog edits (under
                    // Mono the dialog's list box stays empty, so the note is taken out directly).
                    plot.Chart.Comments.RemoveAt(1);
                    Field<Button>(f, "btnCancel").PerformClick();
                }))
                    plot.btnComments_Click(null, EventArgs.Empty);
                // Mono paints the boxes as the dialog closes: a box that failed to paint closes the window.
                Assert.Empty(failures);
                Assert.False(plot.IsDisposed);
                Control panel = Field<ToolStripContainer>(plot, "toolStripContainer1").ContentPanel;
                Assert.Single(panel.Controls.Cast<Control>(), c => c.Name.StartsWith("picComment"));
            }
        }

        [Fact]
        public void AHorizontalMarkersSymbolFollowsTheMouseAlongItsLine()
        {
            BeltaVia chart = Chart();
            chart.ShowMarker = true;
            chart.InitMarker();
            ChartMarker marker = chart.Markers[0];
            marker.Horizontal = true;
            marker.Value = 0.5;
            using (var bmp = new Bitmap(600, 400))
            using (Graphics g = Graphics.FromImage(bmp))
                chart.Draw(g, new RectangleF(0, 0, bmp.Width, bmp.Height));

            // The symbol is dragged to 1.5 days along the line at 0.5.
            PointF to = chart.ScreenCoords(chart.BottomAxis, chart.LeftAxis, new DataPoint(1.5, 0.5));
            chart.IsMoveMarker = true;
            typeof(BeltaVia).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 0, (int)Math.Round(to.X), (int)Math.Round(to.Y), 0) });

            ChartAxis x = chart.BottomAxis;
            double along = x.MinVal + marker.SymbolLoc * (x.MaxVal - x.MinVal) / 100;
            Assert.InRange(along, 1.48, 1.52);
        }

        [Fact]
        public void ADateAxisZoomedFromTwoMonthsToHalfADayTicksEveryHour()
        {
            BeltaVia chart = Chart();
            ChartAxis axis = chart.BottomAxis;
            axis.AxisType = TransformationType.DateTime;
            axis.DateAxis.AutoFormat = true;
            axis.MinVal = 0;
            axis.MaxVal = 60;
            axis.UpdateTicks();

            axis.MinVal = 1;
            axis.MaxVal = 1.5;
            axis.UpdateTicks();
            DateTime[] ticks = axis.DateAxis.TickValues;
            Assert.Equal(DateTickType.HourTick, axis.DateAxis.TicksMajor);
            Assert.Equal(TimeSpan.FromHours(1), ticks[1] - ticks[0]);
        }

        [Fact]
        public void SymbolsAloneWithSkippingMarkEveryThirdPoint()
        {
            var chart = new BeltaVia();
            chart.Legend.Visible = false;
            var gauge = new ChartSeries(chart) { Title = "Gauge" };
            for (int i = 0; i <= 4; i++) gauge.Add(i, i);
            chart.Add(gauge);
            Color fill = Color.FromArgb(255, 0, 160, 0);
            gauge.ShowLine = false;
            gauge.ShowSymbol = true;
            gauge.Symbol = new SymbolObject(SymbolStyle.Square, fill) { Size = 12 };
            gauge.IsSkipSymb = true;
            gauge.SkipPoints = 3;
            // The axes run from -1 to 5, so no point lies on the plot's edge.
            foreach (ChartAxis axis in new[] { chart.BottomAxis, chart.LeftAxis })
            {
                axis.AutoScale = false;
                axis.MinVal = -1;
                axis.MaxVal = 5;
                axis.UpdateTicks();
            }
            using (var bmp = new Bitmap(600, 400))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    chart.Draw(g, new RectangleF(0, 0, bmp.Width, bmp.Height));
                }
                // Points 0 and 3 carry a symbol, points 1, 2 and 4 none.
                for (int i = 0; i <= 4; i++)
                {
                    PointF p = chart.ScreenCoords(chart.BottomAxis, chart.LeftAxis, new DataPoint(i, i));
                    bool drawn = bmp.GetPixel((int)Math.Round(p.X), (int)Math.Round(p.Y)).ToArgb() == fill.ToArgb();
                    Assert.True(drawn == (i % 3 == 0), "symbol at point " + i);
                }
            }
        }

        [Fact]
        public void TheChartViewSettingsKeepTheTitlesBackgrounds()
        {
            // A main title on a half see-through yellow, the subtitle unfilled; OK with no edits.
            BeltaVia chart = Chart();
            System.Drawing.Color halfYellow = System.Drawing.Color.FromArgb(128, 255, 255, 0);
            chart.MainTitle.BgColor = halfYellow;
            chart.MainTitle.IsFillBgColor = true;
            Confirm(new frmChartViewSetting(chart, chart.MainTitle, chart.SubTitle), "btnOK", dlg => { });
            Assert.Equal(halfYellow.ToArgb(), chart.MainTitle.BgColor.ToArgb());
            Assert.Equal(System.Drawing.Color.Transparent.ToArgb(), chart.SubTitle.BgColor.ToArgb());
        }

        [Fact]
        public void TheProbabilityScalePlacesPercentsAtTheirNormalQuantiles()
        {
            // The cumulative-frequency view puts its axis on this scale: 50 % in the middle, the
            // 2.5 and 97.5 % points 1.96 standard deviations out, and back again.
            Assert.Equal(0.0, Transformation.Quantile(50), 6);
            Assert.Equal(1.959964, Transformation.Quantile(97.5), 5);
            Assert.Equal(-1.959964, Transformation.Quantile(2.5), 5);
            var t = new Transformation(TransformationType.NormalProbability, 1, 99, 0, 200);
            Assert.Equal(100f, t.Forward(50), 3);
            Assert.Equal(84.134, t.Backward(t.Forward(84.134)), 3);
            Assert.True(t.Forward(10) < t.Forward(20) && t.Forward(20) - t.Forward(10) > t.Forward(50) - t.Forward(40));
        }
    }
}
