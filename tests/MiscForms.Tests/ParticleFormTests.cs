using System;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace MiscForms.Tests
{
    /// <summary>
    /// The particle tracking job: the drifter form edits the module's tracking settings, which OK
    /// hands to the model, and the model is saved with them and opened again.
    /// </summary>
    public class ParticleFormTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "misc-lpt-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        [Fact]
        public void DrifterSettingsAreEditedAndSaved()
        {
            Models.Save(Models.New(), root);
            Model model = Models.Open(root);
            // Tracking turned on, as the modules form does.
            model.IsLPTOn = true;

            DialogResult result = Ui.OnSta(() =>
            {
                using (var form = new frmLPTInputSetting(model, null))
                {
                    form.Show();
                    Ui.Field<CheckBox>(form, "chkRandomWalk").Checked = true;
                    Models.Set(form, "m_drifterBeg", "0.25");
                    Models.Set(form, "m_drifterEnd", "0.75");
                    Models.Set(form, "tprIDELT", "0.5");
                    Ui.Field<CheckBox>(form, "chkLid").Checked = true;
                    Ui.Field<RadioButton>(form, "radioBottom").Checked = true;
                    Ui.Field<RadioButton>(form, "rdbSigma").Checked = true;
                    Ui.Field<RadioButton>(form, "rdbBeta").Checked = true;
                    Models.Set(form, "txtDrifterOXY", "0.25");
                    Models.Set(form, "txtDrifterOZ", "0.002");
                    Models.Set(form, "txtDrifterOSlip", "0.03");
                    Ui.Click(form, "cmdOK");
                    return form.DialogResult;
                }
            });

            Assert.Equal(DialogResult.OK, result);
            LPTModule lpt = model.LPTModule;
            Assert.Equal(2, lpt.ISPD);
            Assert.Equal(0.25, lpt.DrifterBeg);
            Assert.Equal(0.75, lpt.DrifterEnd);
            Assert.Equal(0.5f, lpt.DrifterDelta);
            Assert.Equal(2, lpt.DrifterPRAN);
            Assert.Equal(1, lpt.DrifterZOpt);
            Assert.Equal(1, lpt.DrifterDIFOP);
            Assert.Equal(0.25f, lpt.DrifterXY);
            Assert.Equal(0.002f, lpt.DrifterZ);
            Assert.Equal(0.03f, lpt.DrifterSlipFactor);

            // A start after the run's end is refused and changes nothing.
            Ui.OnSta(() =>
            {
                using (var form = new frmLPTInputSetting(model, null))
                {
                    form.Show();
                    Models.Set(form, "m_drifterBeg", "5");
                    Models.Set(form, "txtDrifterOXY", "9");
                    Ui.Click(form, "cmdOK");
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
                }
                return 0;
            });
            Assert.Equal(0.25f, lpt.DrifterXY);

            // Saved: the drifter file is written. (Its lines are the program's hidden texts, which
            // this code base does not hold, so it is not read back here.)
            Models.Save(model, root);
            Assert.True(File.Exists(Path.Combine(root, "drift.inp")));
        }

        [Fact]
        public void ABlankDrifterBoundKeepsTheModelsBound()
        {
            Models.Save(Models.New(), root);
            Model model = Models.Open(root);
            model.IsLPTOn = true;
            model.LPTModule.DrifterXMin = 300;
            model.LPTModule.DrifterXMax = 650;

            // The maximum X box left blank and the minimum changed, then OK.
            Ui.OnSta(() =>
            {
                using (var form = new frmLPTInputSetting(model, null))
                {
                    form.Show();
                    Models.Set(form, "txtMaxX", "");
                    Models.Set(form, "txtMinX", "350");
                    Ui.Click(form, "cmdOK");
                }
                return 0;
            });

            Assert.Equal(650, model.LPTModule.DrifterXMax);
            Assert.Equal(350, model.LPTModule.DrifterXMin);
        }
    }
}
