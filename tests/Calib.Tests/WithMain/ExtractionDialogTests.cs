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
    /// The time-series extraction job through its dialog (007 frmExtractTS), as the main window
    /// opens it for the selected cells and the model's time-series layers; it joins the tests when
    /// the dialog is built (with the main window, its settings dialog and the 2D view).
    /// </summary>
    public class ExtractionDialogTests
    {
        [Fact]
        public void ExtractionDialogKeepsTheTickedCellsAndTheRunsWindow()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("extract-dialog");
                model.TSLayers.AddLayer(new EFDC_Layer(1, model, model.GetParameter(Parameters.WaterDepth)) { Name = "Depth" }, true, true);
                var chosen = new List<Cell> { model.Grid.Cell(3, 3), model.Grid.Cell(4, 4) };
                List<Cell> kept = Ui.OnSta(() =>
                {
                    using (var dialog = new frmExtractTS(null, model.Manager, model, model.TSLayers, new EFDCChart(), chosen, false))
                    {
                        dialog.Show();
                        // Both cells are listed for use; the first is unticked.
                        DataGridView grid = Ui.Field<DataGridView>(dialog, "gridFactorEx");
                        Assert.Equal(2, grid.Rows.Count);
                        grid.Rows[0].Cells["SEL_Column"].Value = false;
                        Ui.Click(dialog, "btnExtract");
                        Assert.Equal(0, dialog.TimeStart, 4);
                        Assert.Equal(1, dialog.TimeEnd, 4);
                        return dialog.ListCell;
                    }
                });
                Assert.Equal(new[] { chosen[1] }, kept);
            }
        }

        [Fact]
        public void WindOptionsWithNoWindSeriesLeaveTheSeriesGroupHidden()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("extract-wind");
                Assert.Empty(model.WindModule.WSER);
                bool shown = Ui.OnSta(() =>
                {
                    using (var dialog = new frmExtractTS(null, model.Manager, model, model.TSLayers, new EFDCChart(), new List<Cell> { model.Grid.Cell(3, 3) }, false))
                    {
                        dialog.Show();
                        typeof(frmExtractTS).GetMethod("ExtractTimeSeriesOptions", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(dialog, new object[] { Parameters.WindVel_Dir });
                        return Ui.Field<GroupBox>(dialog, "gbSeries").Visible;
                    }
                });
                Assert.False(shown);
            }
        }
    }
}
