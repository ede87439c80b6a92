using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace MiscForms.Tests
{
    /// <summary>The vegetation job: the vegetation class dialog edits the classes' properties in its grid.</summary>
    public class VegetationFormTests
    {
        [Fact]
        public void AGridEditOutlivesTypingInTheClassCountBox()
        {
            Model model = Models.New();
            model.HydroModule.VegClasses = new List<Vegetation>();

            Ui.OnSta(() =>
            {
                // Mono's grid fails to bind class columns while sizing them to the displayed cells,
                // so it is sized plainly before two classes are made with Return in the count.
                using (var form = new frmInput_VEGClass(model))
                {
                    form.Show();
                    var grid = Ui.Field<DataGridView>(form, "dgvVegetation");
                    grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    var count = Ui.Field<TextBox>(form, "tboxNumClasses");
                    MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                    count.Text = "2";
                    keyDown.Invoke(count, new object[] { new KeyEventArgs(Keys.Return) });
                    // The first class's density typed, then a digit typed into the class count
                    // (not yet Return), then OK.
                    grid.Rows[2].Cells[1].Value = "5.5";
                    count.Text = "23";
                    keyDown.Invoke(count, new object[] { new KeyEventArgs(Keys.D3) });
                    Ui.Click(form, "bnOK");
                }
                return 0;
            });

            Assert.Equal(2, model.HydroModule.VegClasses.Count);
            Assert.Equal(5.5f, model.HydroModule.VegClasses[0].Density);
        }
    }
}
