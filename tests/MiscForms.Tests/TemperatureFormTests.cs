using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace MiscForms.Tests
{
    /// <summary>
    /// The temperature job: the temperature form picks the heat exchange sub-model and edits the
    /// short wave split, the bed heat and whether the initial temperature is kept as it is; the
    /// model is saved and read back.
    /// </summary>
    public class TemperatureFormTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "misc-temperature-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        [Fact]
        public void HeatExchangeAndBedHeatEditedInTheTemperatureFormAreSavedAndReadBack()
        {
            Model created = Models.New();
            created.IsTemperatureOn = true;
            Models.Save(created, root);
            Model model = Models.Open(root);
            Assert.True(model.IsTemperatureOn);

            Ui.OnSta(() =>
            {
                using (var form = new frmTemperature(null, null, model, MainMenuItems.TemperatureBC))
                {
                    form.Show();
                    Ui.Field<TabControl>(form, "tabControlTemperature").SelectedTab = Ui.Field<TabPage>(form, "tabPageSurface");
                    // Full heat balance: the form shows the short wave split (SetupInputs).
                    Ui.Field<ComboBox>(form, "comboBoxeheat").SelectedIndex = 1;
                    Assert.True(Ui.Field<TextBox>(form, "textBoxShortWaveNorm").Visible);
                    Models.Set(form, "textBoxShortWaveAtten", "0.45");
                    Models.Set(form, "textBoxShortWaveNorm", "0.55");
                    Models.Set(form, "txtFSWRATF", "0.3");
                    Models.Set(form, "textBoxHTBED1", "0.4");
                    Models.Set(form, "textBoxHTBED2", "0.0035");
                    Ui.Field<CheckBox>(form, "checkBoxBedUpdate").Checked = true;
                    Ui.Field<CheckBox>(form, "checkBoxIncrease").Checked = true;
                    Models.Set(form, "textBoxTEMBO", "12.5");
                    Models.Set(form, "textBoxTEMTHKO", "2");
                    Ui.Field<CheckBox>(form, "checkBoxNoUpdate").Checked = true;
                    Ui.Click(form, "buttonOK");
                }
                return 0;
            });

            Assert.Equal(1, model.ISTOPT[2]);
            Assert.Equal(12.5f, model.AtmModule.TEMBO);

            // The heat exchange option and the initial temperature's "no update" sign are master
            // file settings; the short wave split and bed heat go with the atmospheric series
            // file, which a model without atmospheric series doesn't write.
            Assert.Equal(0.45f, model.AtmModule.SWRATNF);
            Assert.Equal(0.4f, model.AtmModule.HTBED1);
            Assert.Equal(2f, model.AtmModule.TEMTHKO);
            Models.Save(model, root);
            Model opened = Models.Open(root);
            Assert.Equal(1, opened.ISTOPT[2]);
            Assert.True(opened.TEMO < 0);
            Assert.Equal(Math.Abs(created.TEMO), Math.Abs(opened.TEMO), 3);
        }

        [Fact]
        public void UncheckingNoUpdateInTheTemperatureFormSavesAPositiveInitialTemperature()
        {
            Model created = Models.New();
            created.IsTemperatureOn = true;
            created.TEMO = -12.5;
            Models.Save(created, root);
            Model model = Models.Open(root);

            Ui.OnSta(() =>
            {
                using (var form = new frmTemperature(null, null, model, MainMenuItems.TemperatureBC))
                {
                    form.Show();
                    Ui.Field<ComboBox>(form, "comboBoxeheat").SelectedIndex = 0;
                    Assert.True(Ui.Field<CheckBox>(form, "checkBoxNoUpdate").Checked);
                    Ui.Field<CheckBox>(form, "checkBoxNoUpdate").Checked = false;
                    Ui.Click(form, "buttonOK");
                }
                return 0;
            });

            Models.Save(model, root);
            Assert.Equal(12.5, Models.Open(root).TEMO, 3);
        }

        [Fact]
        public void InitialTemperaturesSetFromTheBoundariesAreUndoneByCancel()
        {
            Model created = Models.New();
            created.IsTemperatureOn = true;
            Models.Save(created, root);
            Model model = Models.Open(root);
            float[] before = model.TempModule.IC[0].SelectMany(c => c).ToArray();
            // A river at 30 degrees on one cell (the cells start at 20).
            var river = new BoundaryGroup(model, 1) { Name = "River" };
            var cell = new BcFlowCell(model) { Type = BoundaryType.Flow, Group = river, QSFACTOR = 1f };
            cell.SetCellIndices(model, 3, 4);
            cell.TEM[0] = 30;
            river.Cells.Add(cell);
            model.BcGroupFlow.Add(river);

            Ui.OnSta(() =>
            {
                // From Boundaries: interpolated to the cells (OK), then the dialog cancelled.
                using (new DialogAnswer(f => { if (f is frmInterpIC) Ui.Click(f, "btnOK"); else f.Close(); }))
                using (var form = new frmTemperature(null, null, model, MainMenuItems.TemperatureBC))
                {
                    form.Show();
                    Ui.Click(form, "buttonSetIC");
                    Assert.Equal(30f, model.TempModule.IC[0][0][0]);
                    form.Close();
                }
                return 0;
            });

            Assert.Equal(before, model.TempModule.IC[0].SelectMany(c => c));
        }
    }
}
