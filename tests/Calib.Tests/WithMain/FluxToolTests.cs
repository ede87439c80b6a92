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
    /// The flux job through the flux tool dialog (007 frmFluxTools), as the main window opens it;
    /// it joins the tests when the dialog is built (with the main window and the time-series plot).
    /// </summary>
    public class FluxToolTests
    {
        [Fact]
        public void FluxToolPlotsTheFlowThroughASectionOverTheRun()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("flux-tool");
                string line = Path.Combine(model.WorkPath, "section.ldb");
                File.WriteAllText(line, "Section\n2 2\n450 310\n450 590\n");
                List<double> flows = Ui.OnSta(() =>
                {
                    var plotted = new List<double>();
                    using (var dialog = new frmFluxTools(null, model))
                    using (new DialogAnswer(f =>
                    {
                        // The plot of the flows, shown as a dialog: its series' values.
                        if (f is frmPlotTS)
                            plotted.AddRange(((frmPlotTS)f).EFDC_Chart.Series[0].Points.Select(p => (double)p.Y));
                        f.Close();
                    }))
                    {
                        dialog.Show();
                        Ui.Field<TextBox>(dialog, "txtFileName").Text = line;
                        Ui.Field<RadioButton>(dialog, "rdoInflow").Checked = true;
                        Ui.Field<RadioButton>(dialog, "rdoAll").Checked = true;
                        Ui.Click(dialog, "btnPlot");
                        Ui.Settle(500);
                    }
                    return plotted;
                });
                // One flow an output step, through the west faces of the section's three cells;
                // the water moves across it while the levels even out.
                Assert.Equal(25, flows.Count);
                Assert.Contains(flows, q => System.Math.Abs(q) > 1e-3);
            }
        }

        /// <summary>
        /// A time span of the run (0.25 to 0.5 day, 7 output steps) chosen while the results' times
        /// are not read yet: only the span's flows are plotted.
        /// </summary>
        [Fact]
        public void FluxToolPlotsTheChosenSpanWhenTheTimesAreNotReadYet()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("flux-span");
                string line = Path.Combine(model.WorkPath, "section.ldb");
                File.WriteAllText(line, "Section\n2 2\n450 310\n450 590\n");
                int count = Ui.OnSta(() =>
                {
                    int plotted = -1;
                    using (var dialog = new frmFluxTools(null, model))
                    using (new DialogAnswer(f =>
                    {
                        if (f is frmPlotTS) plotted = ((frmPlotTS)f).EFDC_Chart.Series[0].Points.Count;
                        f.Close();
                    }))
                    {
                        dialog.Show();
                        Ui.Field<TextBox>(dialog, "txtFileName").Text = line;
                        Ui.Field<RadioButton>(dialog, "rdoInflow").Checked = true;
                        Ui.Field<RadioButton>(dialog, "rdoSpan").Checked = true;
                        Ui.Field<TextBox>(dialog, "txtBegin").Text = "0.25";
                        Ui.Field<TextBox>(dialog, "txtEnd").Text = "0.5";
                        model.Results.Times = null;
                        Ui.Click(dialog, "btnPlot");
                        Ui.Settle(500);
                    }
                    return plotted;
                });
                Assert.Equal(7, count);
            }
        }
    }
}
