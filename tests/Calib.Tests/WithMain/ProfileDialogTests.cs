using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace Calib.Tests
{
    /// <summary>
    /// The longitudinal profile job through its dialog (007 frmLProfile), as the main window opens
    /// it for a profile chart; it joins the tests when the dialog is built (with the main window's
    /// settings dialog, frmSaveLoadSettings).
    /// </summary>
    public class ProfileDialogTests
    {
        [Fact]
        public void ProfileDialogAddsAQuantityAlongAGridColumn()
        {
            using (var jobs = new CalibJobsTests())
            {
            Model model = jobs.RunModel("profile-dialog");
            var chart = new EFDCChart();
            Parameters quantity = Ui.OnSta(() =>
            {
                using (var dialog = new frmLProfile(model, model.Manager, 0, chart))
                {
                    // As the main window shows it: the first quantity of the first group, then grid
                    // column 4 as the line; Apply ends the dialog with OK, which the plot waits for.
                    DialogResult result;
                    using (new DialogAnswer(f =>
                    {
                        if (f != dialog) return;
                        Ui.Click(dialog, "btnAddPredefined");
                        Ui.Field<RadioButton>(dialog, "rbLayers").Checked = true;
                        Ui.Field<NumericUpDown>(dialog, "nudIJin").Value = 4;
                        Ui.Click(dialog, "btnApply");
                        // Still open: the user closes it.
                        if (dialog.DialogResult == DialogResult.None) dialog.Close();
                    }))
                        result = dialog.ShowDialog();
                    Assert.Equal(DialogResult.OK, result);
                    Assert.Equal(1, Ui.Field<ListBox>(dialog, "lstLayers").Items.Count);
                    ChartProfile profile = dialog.Profiles.Single();
                    Assert.Equal(new double[] { 50, 150, 250 }, profile.CellProfiles.Select(c => c.RM));
                    Assert.All(profile.CellProfiles, c => Assert.Equal(4, c.i));
                    return ((EFDC_Layer)profile.ViewLayer).Parameter.ID;
                }
            });
            Assert.Equal(Parameters.Bottom_Elevation, quantity);
            Assert.Equal(1, chart.LPOpt);
            Assert.Equal(4, model.IJin);
            }
        }
    }
}
