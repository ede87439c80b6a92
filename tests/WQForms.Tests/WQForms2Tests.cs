using System;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;
using static WQForms.Tests.WQFormsTests;

namespace WQForms.Tests
{
    /// <summary>
    /// The water-quality zone, point-source load, shellfish and zooplankton jobs: on a model written
    /// by the program and opened again, each dialog is opened as the program opens it (its modal
    /// dialogs answered by a timer), the model is saved and the files read back hold the edits
    /// (the load job checks the model the dialogs hand its edits to).
    /// </summary>
    public class WQForms2Tests : IDisposable
    {
        readonly WQFormsTests models = new WQFormsTests();

        public void Dispose() { models.Dispose(); }

        /// <summary>The test model with water quality (and the modules <paramref name="on"/> turns on) saved and opened again.</summary>
        Model WaterQualityModel(string name, Action<Model> on = null)
        {
            Model model = models.SavedModel(name);
            model.IsWaterQualityOn = true;
            on?.Invoke(model);
            Save(model, model.WorkPath);
            return Open(model.WorkPath);
        }

        /// <summary>
        /// Shows the form and runs the steps; each other window that opens gets the steps
        /// <paramref name="answer"/> gives it (run once, after the tick), or where it gives none (a
        /// message box) is answered Yes.
        /// </summary>
        static void WithDialogs(Form form, Func<Form, Action> answer, Action steps)
        {
            var seen = new System.Collections.Generic.List<Form> { form };
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Except(seen).ToList())
                    {
                        Action reply = answer(open);
                        if (reply == null) { open.DialogResult = DialogResult.Yes; continue; }
                        seen.Add(open);
                        open.BeginInvoke(reply);
                    }
                };
                form.Show();
                timer.Start();
                steps();
                timer.Stop();
            }
        }

        [Fact]
        public void ZonesEditedThroughTheWaterQualityDialogAreSaved()
        {
            Model model = WaterQualityModel("zones");
            OnSta(() =>
            {
                using (var form = new frmWQ(null, null, model, MainMenuItems.Kinetics))
                {
                    WithDialogs(form, open =>
                    {
                        if (open is frmWQZones zones) return () =>
                        {
                            // two zones; the second zone's nitrate half-saturation rate
                            var count = Field<TextBox>(zones, "tNWQZones");
                            count.Text = "2";
                            typeof(frmWQZones).GetMethod("tNWQZones_Leave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(zones, new object[] { count, EventArgs.Empty });
                            Field<DataGridView>(zones, "dataGridView").Rows[1].Cells[4].Value = "1.5";
                            Click(zones, "bOK");
                        };
                        if (open is frmWQZone zone) return () =>
                        {
                            // every cell and layer in zone 2 (Apply's message box answered by the timer)
                            Field<NumericUpDown>(zone, "updown_ZoneID").Value = 2;
                            Click(zone, "Btn_Apply");
                            Click(zone, "Btn_OK");
                        };
                        return null;
                    }, () =>
                    {
                        Application.DoEvents();
                        Field<CheckBox>(form, "chkByReach").Checked = true;
                        Click(form, "button12"); // Kinetic Zones
                        Click(form, "button13"); // WQ Zones
                        Button ok = Field<Button>(form, "btnOK");
                        ok.Focus();
                        Application.DoEvents();
                        Click(form, "btnOK");
                        Assert.Equal(DialogResult.OK, form.DialogResult);
                    });
                }
            });
            Save(model, model.WorkPath);

            Model read = Open(model.WorkPath);
            Assert.Equal(1, read.WQModule.IWQZONES);
            Assert.Equal(2, read.WQModule.NWQZ);
            Assert.Equal(1.5f, read.WQModule.KineticZones[3, 1]);
            foreach (Cell cell in read.Grid.Cells)
                Assert.Equal(new[] { 2, 2 }, read.WQModule.WQZone[cell.ID - 1]);
        }

        [Fact]
        public void PointSourceLoadsEditedThroughTheWaterQualityDialogReachTheModel()
        {
            Model model = WaterQualityModel("loads");
            var load = new WaterQualityDataSeries(model.Grid.KC, model.WQModule.NWQV, 1, model.WQModule.IWQPSL) { Name = "Outfall" };
            load.RowCnt = 3;
            for (int r = 0; r < 3; r++)
            {
                load.Times[r] = r * 0.5;
                for (int k = 0; k < model.Grid.KC; k++)
                    for (int c = 0; c < model.WQModule.NWQV; c++) load.Values[c, r, k] = 1;
            }
            model.WQModule.CWQSR.Add(load);
            OnSta(() =>
            {
                using (var form = new frmWQ(null, null, model, MainMenuItems.Kinetics))
                {
                    WithDialogs(form, open =>
                    {
                        if (!(open is frmDataClass loads)) return null;
                        return () =>
                        {
                            // the second record's load of the first constituent, bottom layer
                            Field<DataGridView>(loads, "grdValues").Rows[1].Cells[1].Value = 4.5;
                            Click(loads, "btnOK");
                        };
                    }, () =>
                    {
                        Application.DoEvents();
                        Click(form, "btnAddSpecialCondition");
                        Button ok = Field<Button>(form, "btnOK");
                        ok.Focus();
                        Application.DoEvents();
                        Click(form, "btnOK");
                        Assert.Equal(DialogResult.OK, form.DialogResult);
                    });
                }
            });
            // The loads reach the model's series list (the save writes the series files only for
            // flow boundaries with point sources, which this model has none of).
            WaterQualityDataSeries edited = model.WQModule.CWQSR.Single();
            Assert.Equal("Outfall", edited.Name.Trim());
            Assert.Equal(new float[] { 1, 4.5f, 1 }, Enumerable.Range(0, 3).Select(r => edited.Values[0, r, 0]));
        }

        [Fact]
        public void ADuplicatedDyeSeriesIsACopyThatEditsApartFromItsOriginal()
        {
            Model model = WaterQualityModel("dyecopy", m => m.IsDyeOn = true);
            var dye = new ConcentrationDataSeries(DataSeriesType.Dye, model.Grid.KC, 1, 1) { Name = "River dye", RowCnt = 1 };
            dye.Values[0, 0, 0] = dye.Values[0, 0, 1] = 2;
            model.DSER.Add(dye);
            OnSta(() =>
            {
                // The dye dialog's series: Duplicate Series, the copy's bottom layer 9, OK.
                using (var form = new frmDye(null, null, model))
                    WithDialogs(form, open => open is frmDataClass series ? () =>
                    {
                        Field<ToolStripButton>(series, "toolStripButton8").PerformClick();
                        Field<DataGridView>(series, "grdValues").Rows[0].Cells[1].Value = 9;
                        Click(series, "btnOK");
                    } : (Action)null, () => { Application.DoEvents(); Click(form, "btIvar"); });
            });
            Assert.Equal(2, model.DSER.Count);
            Assert.Equal(new float[] { 2, 9 }, new[] { model.DSER[0].Values[0, 0, 0], model.DSER[1].Values[0, 0, 0] });
        }

        [Fact]
        public void DuplicateSeriesInTheLoadsDialogWithNoLoadsAddsNothingAndDoesNotFail()
        {
            // No point-source loads yet: the loads dialog's Duplicate Series, then OK.
            Model model = WaterQualityModel("noloads");
            Exception error = null;
            OnSta(() =>
            {
                using (var form = new frmWQ(null, null, model, MainMenuItems.Kinetics))
                    WithDialogs(form, open => open is frmDataClass loads ? () =>
                    {
                        try { Field<ToolStripButton>(loads, "toolStripButton8").PerformClick(); } catch (Exception e) { error = e; }
                        Click(loads, "btnOK");
                    } : (Action)null, () => { Application.DoEvents(); Click(form, "btnAddSpecialCondition"); });
            });
            Assert.Null(error);
            Assert.Empty(model.WQModule.CWQSR);
        }

        [Fact]
        public void TheWaterQualityDialogsOKGivesAFlowCellOnePointSourceAndKeepsItsLoad()
        {
            Model model = WaterQualityModel("sources");
            // a river on one cell, added with water quality already on
            var river = new BoundaryGroup(model, 1) { Name = "River" };
            var cell = new BcFlowCell(model) { Type = BoundaryType.Flow, Group = river, QSFACTOR = 1f };
            cell.SetCellIndices(model, 3, 4);
            river.Cells.Add(cell);
            model.BcGroupFlow.Add(river);
            OnSta(() =>
            {
                for (int i = 0; i < 2; i++)
                    using (var form = new frmWQ(null, null, model, MainMenuItems.Kinetics))
                    {
                        form.Show();
                        Button ok = Field<Button>(form, "btnOK");
                        ok.Focus();
                        Application.DoEvents();
                        Click(form, "btnOK");
                        Assert.Equal(DialogResult.OK, form.DialogResult);
                        // the source's load, which the second OK keeps
                        if (i == 0) model.WQModule.psCells.Single().XPSL[0] = 2.5f;
                    }
            });
            WQ_PointSource source = model.WQModule.psCells.Single();
            Assert.Equal(new[] { 3, 4 }, new[] { source.I, source.J });
            Assert.Equal(2.5f, source.XPSL[0]);
        }

        [Fact]
        public void ClearingTheInitialConditionsInTheWaterQualityDialogZeroesEveryLayer()
        {
            Model model = WaterQualityModel("clearic");
            foreach (float[][] values in model.WQModule.IC)
                foreach (float[] layers in values)
                    for (int k = 0; k < layers.Length; k++) layers[k] = 1f;
            OnSta(() =>
            {
                using (var form = new frmWQ(null, null, model, MainMenuItems.WaterQualityIC))
                {
                    // Clear IC, its question and its report answered OK
                    WithDialogs(form, open => () => open.DialogResult = DialogResult.OK, () =>
                    {
                        Application.DoEvents();
                        Click(form, "button17");
                        Button ok = Field<Button>(form, "btnOK");
                        ok.Focus();
                        Application.DoEvents();
                        Click(form, "btnOK");
                        Assert.Equal(DialogResult.OK, form.DialogResult);
                    });
                }
            });
            Assert.Equal(2, model.WQModule.IC[0][0].Length);
            Assert.All(model.WQModule.IC, values => Assert.All(values, layers => Assert.Equal(new[] { 0f, 0f }, layers)));
        }

        [Fact]
        public void ShellfishSpeciesEditedThroughTheFarmDialogAreSaved()
        {
            Model model = WaterQualityModel("shellfish", m => m.IsShellfishFarmOn = true);
            OnSta(() =>
            {
                using (var form = new frmShellfishFarm(null, null, model, MainMenuItems.ShellfishFarmSpecices))
                {
                    WithDialogs(form, open =>
                    {
                        if (!(open is frmShellfish species)) return null;
                        return () =>
                        {
                            Field<TextBox>(species, "txtName").Text = "Oyster";
                            Field<TextBox>(species, "txtMaxFilRate").Text = "0.35";
                            Click(species, "cmdOK");
                            // a new species' excretion fractions sum past 1: the question to
                            // adjust them is answered Yes, and the dialog stays open for OK again
                            if (species.DialogResult != DialogResult.OK) Click(species, "cmdOK");
                        };
                    }, () =>
                    {
                        // one species (the count's question answered Yes), edited in its own dialog
                        var count = Field<TextBox>(form, "tbNumClasses");
                        count.Text = "1";
                        typeof(frmShellfishFarm).GetMethod("tbNumClasses_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { count, new KeyEventArgs(Keys.Return) });
                        Click(form, "btnEditIndivid");
                        // and its basal metabolic rate in the farm's species grid (row 22)
                        Field<DataGridView>(form, "dgvClassSpecies").Rows[22].Cells[1].Value = "0.07";
                        Click(form, "btnModelSettingOK");
                        Assert.Equal(DialogResult.OK, form.DialogResult);
                    });
                }
            });
            // The species reach the model's shellfish module.
            ShellfishClass edited = model.SFLModule.Classes.Single();
            Assert.Equal("Oyster", edited.Name.Trim());
            Assert.Equal(0.35f, edited.filtration.max_filtration_rate);
            Assert.Equal(0.07f, edited.respiration.basal_metabolic_rate);
            // and are saved with the model and read back when it is opened again.
            Save(model, model.WorkPath);
            ShellfishClass read = Open(model.WorkPath).SFLModule.Classes.Single();
            Assert.Equal("Oyster", read.Name.Trim());
            Assert.Equal(0.35f, read.filtration.max_filtration_rate);
            Assert.Equal(0.07f, read.respiration.basal_metabolic_rate);
        }

        [Fact]
        public void ZooplanktonGroupsEditedInTheZooplanktonDialogAreSaved()
        {
            Model model = WaterQualityModel("zooplankton", m => m.IsZooplanktonOn = true);
            OnSta(() =>
            {
                using (var form = new frmZooplankton(null, null, model, MainMenuItems.Zooplankton))
                {
                    form.Show();
                    // two groups; the second one's name and nitrogen to carbon ratio
                    var count = Field<TextBox>(form, "txtNumClasses");
                    count.Text = "2";
                    typeof(frmZooplankton).GetMethod("txtFSClasses_Leave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { count, EventArgs.Empty });
                    DataGridView grid = Field<DataGridView>(form, "gridData");
                    grid.Rows[0].Cells[2].Value = "Copepods";
                    grid.Rows[1].Cells[2].Value = "0.25";
                    Click(form, "btnOK");
                }
            });
            Save(model, model.WorkPath);

            Model read = Open(model.WorkPath);
            Assert.Equal(2, read.ZoopModule.Classes.Count);
            Assert.Equal("Copepods", read.ZoopModule.Classes[1].Name.Trim());
            Assert.Equal(0.25f, read.ZoopModule.Classes[1].stoichiometry.nitrogen_to_carbon_ratio);
        }

        [Fact]
        public void ZooplanktonGridEditsAreKeptWhenTheGroupCountChanges()
        {
            Model model = WaterQualityModel("zoopcount", m => m.IsZooplanktonOn = true);
            OnSta(() =>
            {
                using (var form = new frmZooplankton(null, null, model, MainMenuItems.Zooplankton))
                {
                    form.Show();
                    var count = Field<TextBox>(form, "txtNumClasses");
                    var leave = typeof(frmZooplankton).GetMethod("txtFSClasses_Leave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    count.Text = "2";
                    leave.Invoke(form, new object[] { count, EventArgs.Empty });
                    // the first group's nitrogen to carbon ratio, then a third group
                    Field<DataGridView>(form, "gridData").Rows[1].Cells[1].Value = "0.25";
                    count.Text = "3";
                    leave.Invoke(form, new object[] { count, EventArgs.Empty });
                    Click(form, "btnOK");
                }
            });
            Assert.Equal(3, model.ZoopModule.Classes.Count);
            Assert.Equal(0.25f, model.ZoopModule.Classes[0].stoichiometry.nitrogen_to_carbon_ratio);
        }

        [Fact]
        public void ZooplanktonInitialConditionOfTheConstantMethodIsKept()
        {
            Model model = WaterQualityModel("zoopic", m => m.IsZooplanktonOn = true);
            model.WQModule.IWQICI = 0;
            model.NZOOP = model.ZoopModule.NZOOP = 1;
            model.ZoopModule.Classes[0].IC = 0.5f;
            OnSta(() =>
            {
                // The grid shows it as 5.00E-1; OK reads it back.
                using (var form = new frmIC_WQ(null, null, model, MainMenuItems.WaterQualityIC))
                {
                    form.Show();
                    Click(form, "cmdOK");
                }
            });
            Assert.Equal(0.5f, model.ZoopModule.Classes[0].IC);
        }

        [Fact]
        public void AnAlgaeGroupCountTypedInTheWaterQualityDialogResizesTheZooplanktonGrazing()
        {
            Model model = WaterQualityModel("algaecount", m => { m.IsZooplanktonOn = true; m.NZOOP = m.ZoopModule.NZOOP = 1; });
            OnSta(() =>
            {
                using (var form = new frmWQ(null, null, model, MainMenuItems.Kinetics))
                {
                    form.Show();
                    Application.DoEvents();
                    // two algae groups typed in the count box, Enter, then OK
                    var count = Field<TextBox>(form, "txtAlgaeGroupCount");
                    count.Text = "2";
                    typeof(frmWQ).GetMethod("txtAlgaeGroupCount_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { count, new KeyEventArgs(Keys.Return) });
                    Button ok = Field<Button>(form, "btnOK");
                    ok.Focus();
                    Application.DoEvents();
                    Click(form, "btnOK");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
            });
            Assert.Equal(2, model.ZoopModule.Classes.Single().grazing.utilization_of_algae.Count);
        }

        [Fact]
        public void CuttingTheShownSedimentFluxZoneShowsAndKeepsTheZoneLeft()
        {
            Model model = WaterQualityModel("sodzones");
            float before = -1, after = -1;
            OnSta(() =>
            {
                using (var form = DiagenesisForm(model))
                    WithDialogs(form, open => null, () =>
                    {
                        // two flux zones, the second shown with an SOD of 7, then one zone (its
                        // question answered Yes) and OK
                        Application.DoEvents();
                        before = form.SD.WQC47[5, 0, 0];
                        var count = Field<TextBox>(form, "txtnBenSet");
                        var enter = typeof(frmWQDiagenesisInput).GetMethod("cbSODEditChl_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        count.Text = "2";
                        enter.Invoke(form, new object[] { count, new KeyEventArgs(Keys.Return) });
                        var zone = Field<NumericUpDown>(form, "nBenSet");
                        zone.Focus();
                        Application.DoEvents();
                        zone.Value = 2;
                        Field<TextBox>(form, "txtSOD").Text = "7";
                        count.Text = "1";
                        count.Focus();
                        Application.DoEvents();
                        enter.Invoke(form, new object[] { count, new KeyEventArgs(Keys.Return) });
                        Click(form, "btnOK");
                        Assert.Equal(DialogResult.OK, form.DialogResult);
                        after = form.SD.WQC47[5, 0, 0];
                    });
            });
            Assert.NotEqual(7f, before);
            Assert.Equal(before, after);
        }

        [Fact]
        public void NoSedimentFluxZonesTypedAreTakenByOK()
        {
            Model model = WaterQualityModel("sodnozones");
            OnSta(() =>
            {
                using (var form = DiagenesisForm(model))
                    WithDialogs(form, open => null, () =>
                    {
                        // no flux zones typed in their count box, Enter, then OK
                        Application.DoEvents();
                        var count = Field<TextBox>(form, "txtnBenSet");
                        count.Text = "0";
                        typeof(frmWQDiagenesisInput).GetMethod("cbSODEditChl_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { count, new KeyEventArgs(Keys.Return) });
                        Click(form, "btnOK");
                        Assert.Equal(DialogResult.OK, form.DialogResult);
                    });
            });
        }
    }
}
