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
    /// The drifter groups job: the drifter form sets a group's release (settling, bed, vertical
    /// seeding depth), adds drifters to it inside the search area, and OK hands the group and its
    /// drifters to the model, which is saved with them.
    /// </summary>
    public class DrifterGroupFormTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "misc-drifters-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        [Fact]
        public void DriftersAreAddedToAGroupWithItsReleaseSettings()
        {
            Models.Save(Models.New(), root);
            Model model = Models.Open(root);
            model.IsLPTOn = true;
            int messages = 0;

            DialogResult result = Ui.OnSta(() =>
            {
                using (var form = new frmLPTInputSetting(model, null))
                using (new DialogAnswer(f => { messages++; f.Close(); }))
                {
                    form.Show();
                    Models.Set(form, "txtSettlingVelocity", "0.001");
                    Ui.Field<CheckBox>(form, "chkBedFix").Checked = true;
                    // Released 0.5 m below the surface, at random places in the search area
                    // (the grid's middle cells run from 300 to 600 m).
                    Ui.Field<RadioButton>(form, "rdbRandom").Checked = true;
                    Ui.Field<RadioButton>(form, "rdbChannelStreamLine").Checked = true;
                    Models.Set(form, "txtSeedD", "0.5");
                    Models.Set(form, "txtMinX", "350");
                    Models.Set(form, "txtMaxX", "450");
                    Models.Set(form, "txtMinY", "300");
                    Models.Set(form, "txtMaxY", "600");
                    Models.Set(form, "txtDriftersToAdd", "4");
                    Ui.Click(form, "btnDrifters");
                    Ui.Settle();
                    Assert.Equal("4", Ui.Field<TextBox>(form, "txtGroupDrifters").Text);
                    Assert.Equal("4", Ui.Field<TextBox>(form, "txtReleased").Text);
                    Ui.Click(form, "cmdOK");
                    return form.DialogResult;
                }
            });

            Assert.Equal(DialogResult.OK, result);
            LPTModule lpt = model.LPTModule;
            EEDrifterGroup group = Assert.Single(lpt.DrifterGroup);
            Assert.Equal(0.001f, group.WS);
            Assert.True(group.BedFix);
            Assert.Equal(1, group.SEEDH);
            Assert.Equal(2, group.SEEDV);
            Assert.Equal(0.5, group.SeedD);
            Assert.Equal(4, group.NumDrifters);
            Assert.Equal(4, lpt.Drifters.Count);
            foreach (DrifterPosition drifter in lpt.Drifters)
            {
                Assert.Equal(1, drifter.Group);
                Assert.InRange(drifter.X[0], 350, 450);
                Assert.InRange(drifter.Y[0], 300, 600);
                // The cells' surface is at -0.5 m (bottom -2 m, depth 1.5 m).
                Assert.Equal(-1.0f, drifter.Z[0]);
                Assert.Equal(model.Grid.Cells.First(c => c.Contains(drifter.X[0], drifter.Y[0], false)).ID, drifter.L[0]);
            }
            // One message: how many drifters were added (no region or level complaint).
            Assert.Equal(1, messages);

            Models.Save(model, root);
            Assert.True(File.Exists(Path.Combine(root, "drift.inp")));
        }

        [Fact]
        public void AGroupSavedToASettingsFileIsReadBackWithItsSeeding()
        {
            // A distributed oil-spill group seeded along a polyline, saved to a settings file and
            // read into a new group.
            Model model = Models.New();
            var group = new EEDrifterGroup(model, 1) { iType = 1, IsDistributed = true, OilSpill = true, PolyFile = "seed.p2d", SEEDH = 1 };
            Directory.CreateDirectory(root);
            string path = Path.Combine(root, "drifters.ini");
            group.WriteIniFile(path, "Drifter1");

            var read = new EEDrifterGroup(model, 2);
            read.ReadIniFile(new EVRALIX.IniFile(path), "Drifter1");
            Assert.Equal(new object[] { 1, true, true, "seed.p2d", 1 }, new object[] { read.iType, read.IsDistributed, read.OilSpill, read.PolyFile, read.SEEDH });
        }

        [Fact]
        public void RemovingAGroupDropsItsDriftersAndRenumbersTheNext()
        {
            Models.Save(Models.New(), root);
            Model model = Models.Open(root);
            LPTModule lpt = model.LPTModule;
            lpt.DrifterGroup.Add(new EEDrifterGroup(model, 2));
            foreach (int group in new[] { 1, 1, 2, 2, 2 })
                lpt.Drifters.Add(new DrifterPosition(model) { Group = group });

            Ui.OnSta(() =>
            {
                using (var form = new frmLPTInputSetting(model, null))
                using (new DialogAnswer(f => f.DialogResult = DialogResult.Yes))
                {
                    form.Show();
                    Ui.Click(form, "btnRemove");
                    Ui.Settle();
                    Ui.Click(form, "cmdOK");
                }
                return 0;
            });

            EEDrifterGroup left = Assert.Single(lpt.DrifterGroup);
            Assert.Equal("Grp_2", left.ID);
            Assert.Equal(3, lpt.Drifters.Count);
            Assert.All(lpt.Drifters, d => Assert.Equal(1, d.Group));
        }

        [Fact]
        public void RemoveAllDropsEveryGroupAndDrifter()
        {
            Models.Save(Models.New(), root);
            Model model = Models.Open(root);
            LPTModule lpt = model.LPTModule;
            lpt.DrifterGroup.Add(new EEDrifterGroup(model, 2));
            lpt.DrifterGroup.Add(new EEDrifterGroup(model, 3));
            foreach (int group in new[] { 1, 2, 3 })
                lpt.Drifters.Add(new DrifterPosition(model) { Group = group });

            Ui.OnSta(() =>
            {
                using (var form = new frmLPTInputSetting(model, null))
                using (new DialogAnswer(f => f.DialogResult = DialogResult.Yes))
                {
                    form.Show();
                    Ui.Click(form, "btn_clear");
                    Ui.Settle();
                    Ui.Click(form, "cmdOK");
                }
                return 0;
            });

            Assert.Empty(lpt.DrifterGroup);
            Assert.Empty(lpt.Drifters);
        }
    }
}
