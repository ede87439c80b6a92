using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using PelriRio;
using Xunit;

/// <summary>
/// The view tools' dialogs on a model the program writes, runs and opens (ModelRuns): the cell map
/// editor's resize dialog grows and shrinks the map, which the saved model keeps; the plan view's
/// slope tool fills the bed elevation with a plane. The licence state is the test's own.
/// </summary>
public class ViewToolsTests : IDisposable
{
    readonly string root = Path.Combine(Path.GetTempPath(), "viewtools-tests-" + Guid.NewGuid().ToString("N"));

    public ViewToolsTests()
    {
        LicInfo.IsActivated = true;
        LicInfo.FeatFNO = FNO.EEMS_FeatTRIAL;
    }

    public void Dispose()
    {
        LicInfo.IsActivated = false;
        LicInfo.FeatFNO = "";
        try { if (Directory.Exists(root)) Directory.Delete(root, true); } catch (IOException) { }
    }

    static Form Main()
    {
        var main = new Form { IsMdiContainer = true, ClientSize = new System.Drawing.Size(1000, 760) };
        main.Show();
        return main;
    }

    [Fact]
    public void TheResizeDialogAddsColumnsAtTheStartAndRemovesARowAtTheEndAndTheSavedModelKeepsThem()
    {
        string saved = Path.Combine(root, "resized");
        Ui.OnSta(() =>
        {
            var model = ModelRuns.Run(Path.Combine(root, "resize"));
            using (var main = Main())
            {
                var map = new frmCellMap(main, model.Manager);
                map.Show();
                Ui.Settle(600);
                // Two columns added at the west edge, one row taken off the north edge.
                using (new DialogAnswer(f =>
                {
                    Ui.Field<NumericUpDown>(f, "nudColumns").Value = 2;
                    Ui.Field<RadioButton>(f, "rbColumnsStart").Checked = true;
                    Ui.Field<NumericUpDown>(f, "nudRows").Value = 1;
                    Ui.Field<RadioButton>(f, "rbRowsRemove").Checked = true;
                    Ui.Field<RadioButton>(f, "rbRowsEnd").Checked = true;
                    Ui.Click(f, "btnOK");
                }))
                    Ui.Field<ToolStripButton>(map, "resizeMapButton").PerformClick();
                map.Close();
            }
            Assert.Equal(9, model.Grid.IC);
            Assert.Equal(6, model.Grid.JC);
            Directory.CreateDirectory(saved);
            model.SaveASCII(saved, new IODiagnostic(), null, null);
            return true;
        });
        EVRALIX.EFDC.Model opened = ModelRuns.Open(saved);
        Assert.Equal(9, opened.Grid.IC);
        Assert.Equal(6, opened.Grid.JC);
        // The 3 x 3 water cells moved two columns east (columns 5..7, rows 3..5).
        Assert.Equal(9, opened.Grid.Cells.Count(c => c.IsActive));
        Assert.True(opened.Grid.Cells.All(c => c.Col >= 5 && c.Col <= 7 && c.Row >= 3 && c.Row <= 5));
    }

    [Fact]
    public void TheSlopeToolFillsTheBedElevationWithAPlane()
    {
        Ui.OnSta(() =>
        {
            var model = ModelRuns.Run(Path.Combine(root, "slope"));
            using (var main = Main())
            {
                var view = new frmView2D(main, model.Manager);
                view.Show();
                Ui.Settle(600);
                // The plan view's bed elevation layer, shown and made the editable layer.
                var bed = view.LayerManager.OfType<EE_Surface>().First(s => s.Parameter.ID == Parameters.Bottom_Elevation);
                bed.IsVisible = true;
                Ui.Field<LayerControl>(view, "layerControl").SetLayerEditable(bed, true);
                // 10 m at the south-west cell, falling 1 cm a metre eastwards and 2 cm northwards; then the count's message.
                using (new DialogAnswer(f =>
                {
                    if (!(f is frmSlopeIJ)) { f.Close(); return; }
                    Ui.Field<TextBox>(f, "txtBase").Text = (10.0).ToString();
                    Ui.Field<TextBox>(f, "txtSlopeI").Text = (0.01).ToString();
                    Ui.Field<TextBox>(f, "txtSlopeJ").Text = (0.02).ToString();
                    Ui.Click(f, "btnApply");
                }))
                    view.SetIJSlopes();
                view.Close();
            }
            foreach (Cell c in model.Grid.Cells)
                Assert.Equal(10 - (c.Col - 3) - 2 * (c.Row - 3), c.BELV, 3);
            return true;
        });
    }
}
