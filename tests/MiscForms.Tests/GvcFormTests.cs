using System.Windows.Forms;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace MiscForms.Tests
{
    /// <summary>The variable layering job: the layers dialog lays the cells out from its reference elevations.</summary>
    public class GvcFormTests
    {
        [Fact]
        public void LayersFollowTheTypedSurfaceReference()
        {
            Model model = Models.New();
            model.HydroModule.SELVREF = 10;
            model.HydroModule.BELVREF = -4;
            foreach (Cell cell in model.Grid.Cells) cell.iGVC = 1;

            Ui.OnSta(() =>
            {
                using (var form = new frmGVC(model))
                using (new DialogAnswer(f => f.DialogResult = DialogResult.Yes))
                {
                    form.Show();
                    Ui.Field<RadioButton>(form, "bTrue").Checked = true;
                    Ui.Field<CheckBox>(form, "cScaleToWL").Checked = false;
                    Models.Set(form, "tSELVREF", "0");
                    Ui.Click(form, "cmdRun");
                }
                return 0;
            });

            // Two layers over the 4 m from 0 to -4: a bed at -2 keeps the top layer only.
            Assert.All(model.Grid.Cells, c => Assert.Equal(2, c.KL));
        }
    }
}
