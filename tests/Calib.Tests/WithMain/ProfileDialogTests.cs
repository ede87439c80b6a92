using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace Calib.Tests
{
    /// <summary>
    /// The longitudinal profile job through its dialog (007 frmLProfile) as the main window's
    /// View > Longitudinal Profiles opens it, and the plot it draws.
    /// </summary>
    public class ProfileDialogTests
    {
        [Fact]
        public void ProfileDialogDrawsTwoQuantitiesAlongAGridColumnAtTheMainWindowsTime()
        {
            using (var jobs = new CalibJobsTests())
            {
            Model model = jobs.RunModel("profile-dialog");
            var boxes = new List<string>();
            var items = new List<string>();
            Ui.OnSta(() =>
            {
                using (frmMain main = Ui.MainWindow(model))
                {
                    // The main window at record 18 (0.75 day).
                    TimeControl time = Ui.Field<TimeControl>(main, "timeControl1");
                    time.Index = 18;
                    using (new DialogAnswer(f =>
                    {
                        if (!(f is frmLProfile)) { boxes.Add(f.Text); f.Close(); return; }
                        // Water Elevation, then Water Depth of the same group, each added with Add
                        // (PerformClick, as a user's click, reaches only a button shown).
                        ComboBox groups = Ui.Field<ComboBox>(f, "cboGroup"), quantities = Ui.Field<ComboBox>(f, "cboQuantity");
                        groups.SelectedItem = groups.Items.Cast<KeyValuePair<Group, string>>().Single(g => g.Key == Group.WaterLevel);
                        foreach (Parameters q in new[] { Parameters.WaterElevation, Parameters.WaterDepth })
                        {
                            quantities.SelectedItem = quantities.Items.Cast<EVRALIX.EFDC.Parameter.Parameter>().Single(p => p.ID == q);
                            Ui.Field<GroupBox>(f, "grpProfiles").Controls.OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                        }
                        items.AddRange(Ui.Field<ListBox>(f, "lstLayers").Items.Cast<object>().Select(i => i.ToString()));
                        // Grid row 1 has no water cells: a message, and the dialog stays open for
                        // grid column 4, which Apply draws.
                        Ui.Field<RadioButton>(f, "rbInterpolate").Checked = true;
                        Ui.Field<NumericUpDown>(f, "nudIJin").Value = 1;
                        Ui.Click(f, "btnApply");
                        f.BeginInvoke((Action)(() =>
                        {
                            Ui.Field<RadioButton>(f, "rbLayers").Checked = true;
                            Ui.Field<NumericUpDown>(f, "nudIJin").Value = 4;
                            Ui.Click(f, "btnApply");
                        }));
                    }))
                        Ui.Field<ToolStripMenuItem>(main, "viewProfile").PerformClick();

                    // One series a quantity, each the quantity at record 18 along column 4 (from RM 0),
                    // and the legend and the main window at that record.
                    EFDCChart chart = main.MdiChildren.OfType<frmPlotLP>().Single().EFDC_Chart;
                    Assert.Equal(2, chart.Series.Count);
                    for (int s = 0; s < 2; s++)
                    {
                        float[] values = model.GetParameter(s == 0 ? Parameters.WaterElevation : Parameters.WaterDepth).GetPlanViewValues(-1, 18, new LayerOptions())[0];
                        var cells = new[] { 3, 3, 4, 5 }.Select(j => values[model.Grid.Cell(4, j).ID - 1]);
                        Assert.Equal(new double[] { 0, 50, 150, 250 }, chart.Series[s].Points.Select(p => (double)p.X));
                        Assert.Equal(cells.Select(v => Math.Round(v, 4)), chart.Series[s].Points.Select(p => Math.Round((double)p.Y, 4)));
                    }
                    Assert.EndsWith("Time - " + time.GetTimeString(18), chart.Legend.SubTitle.Text);
                    Assert.Equal(18, time.Index);
                }
                return 0;
            });
            Assert.Single(boxes);
            Assert.Equal(2, items.Distinct().Count());
            }
        }

        [Fact]
        public void ProfileLevelOptionsFollowTheChosenAndTheSavedOption()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("profile-options");
                model.IsTemperatureOn = true;
                model.Parameters.ActivateQuantities();
                string got = Ui.OnSta(() =>
                {
                    using (var dialog = new frmLProfile(model, model.Manager, 0))
                    {
                        dialog.Show();
                        ComboBox groups = Ui.Field<ComboBox>(dialog, "cboGroup"), options = Ui.Field<ComboBox>(dialog, "cboOptions");
                        groups.SelectedItem = groups.Items.Cast<KeyValuePair<Group, string>>().Single(g => g.Key == Group.Thermal);
                        // Constant, as a user picks it, names the level box.
                        options.SelectedItem = options.Items.Cast<KeyValuePair<WCOption, string>>().Single(o => o.Key == WCOption.Constant);
                        string label = Ui.Field<Label>(dialog, "lblOptions").Text;
                        // A saved layer at a depth percent (-2) reselects Linear.
                        var layer = new EFDC_Layer(1, model, model.GetParameter(Parameters.ExtinctionCoeff)) { LayerOption = -2 };
                        typeof(frmLProfile).GetMethod("SetLayerOptionSelections", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(dialog, new object[] { layer });
                        return label + "|" + (options.SelectedItem is KeyValuePair<WCOption, string> o2 ? o2.Key.ToString() : "none");
                    }
                });
                Assert.Equal("Constant Level:|Linear", got);
            }
        }

        [Fact]
        public void VectorOptionsOkKeepsTheTypedColourRange()
        {
            var profile = new ChartProfile(null, 1, new Model());
            Ui.OnSta(() =>
            {
                using (var dialog = new frmVector2DOptions(profile))
                {
                    dialog.Show();
                    Ui.Field<CheckBox>(dialog, "chkAutoRange").Checked = false;
                    Ui.Field<TextBox>(dialog, "txtMinVal").Text = (1.5).ToString();
                    Ui.Field<TextBox>(dialog, "txtMaxVal").Text = "4";
                    Ui.Click(dialog, "btnVelProfile");
                }
                return 0;
            });
            Assert.Equal(new[] { 1.5f, 4f }, new[] { profile.ColorRamp.MinValue, profile.ColorRamp.MaxValue });
        }
    }
}
