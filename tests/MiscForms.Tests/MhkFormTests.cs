using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace MiscForms.Tests
{
    /// <summary>
    /// The MHK job: the MHK dialog turns the devices on, sets a turbine's settings and the
    /// relaxation factors and assigns the turbine to the cells; the model is saved and read back.
    /// </summary>
    public class MhkFormTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "misc-mhk-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        [Fact]
        public void TurbinesAreSetAssignedSavedAndReadBack()
        {
            Models.Save(Models.New(), root);
            Model model = Models.Open(root);

            Ui.OnSta(() =>
            {
                using (var form = new frmMHK(model, null))
                using (new DialogAnswer(f =>
                {
                    if (f is frmAssignCells)
                    {
                        Ui.Field<RadioButton>(f, "RadioEveryWhere").Checked = true;
                        Models.Set(f, "TBoxValue", "1");
                        Ui.Click(f, "ButtonOK");
                        f.DialogResult = DialogResult.OK;
                    }
                    else
                        f.Close(); // the "assigned" message
                }))
                {
                    form.Show();
                    Ui.Field<CheckBox>(form, "chkEnableMHK").Checked = true;
                    var count = Ui.Field<TextBox>(form, "txtNumberOfDevices");
                    count.Text = "1";
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(count, new object[] { new KeyEventArgs(Keys.Return) });
                    Assert.Equal(1, model.MHK.Devices.Count);
                    Models.Set(form, "txtID", "TurbineA");
                    Models.Set(form, "txtWIDTHMHK", "4.5");
                    Models.Set(form, "txtCTMHK", "0.8");
                    Models.Set(form, "txtVMinCut", "0.5");
                    Models.Set(form, "txtBetaP", "1.25");
                    Ui.Click(form, "btnAdd");
                    Ui.Click(form, "btnOK");
                }
                return 0;
            });

            Assert.True(model.IsMHKOn);
            Assert.Equal(9, model.MHK.Cells.Count);
            Assert.Equal(91, model.Grid.Cell(4, 4).Veg);

            // Saved and opened again: the cells' class marks the MHK cells, the MHK file holds the device.
            Models.Save(model, root);
            Model opened = Models.Open(root);
            Assert.True(opened.IsMHKOn);
            Assert.Equal(91, opened.Grid.Cell(4, 4).Veg);
            MHKDevice device = Assert.Single(opened.MHK.Devices);
            Assert.Equal("TurbineA", device.ID.Trim());
            Assert.Equal(4.5f, device.WIDTHMHK);
            Assert.Equal(0.8f, device.CTMHK);
            Assert.Equal(0.5f, device.VMinCut);
            Assert.Equal(1.25f, opened.MHK.BetaP);
        }

        [Fact]
        public void AnIJLineWithoutItsOwnValueTakesTheDialogValue()
        {
            Model model = Models.New();
            Directory.CreateDirectory(root);
            string file = Path.Combine(root, "cells.txt");
            File.WriteAllLines(file, new[] { "4 4 -", "5 5 3" });
            float[] values = Ui.OnSta(() =>
            {
                using (var f = new frmAssignCells(model, "Type", "MHK Cell Type:", 0f))
                {
                    f.Show();
                    Ui.Field<RadioButton>(f, "RadioDataByLayerIJ").Checked = true;
                    Models.Set(f, "TBoxValue", "2");
                    Models.Set(f, "TBoxFile", file);
                    Ui.Click(f, "ButtonOK");
                    return f.Values;
                }
            });
            Assert.Equal(2f, values[model.Grid.Cell(4, 4).ID - 1]);
            Assert.Equal(3f, values[model.Grid.Cell(5, 5).ID - 1]);
        }
    }
}
