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
    /// The wave job: a model's waves are exported to SWAN's input files through the export and
    /// SWAN settings dialogs, SWAN's table output is imported through the import dialog, and the
    /// settings are saved and read back.
    /// </summary>
    public class WaveFormsTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "misc-waves-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        [Fact]
        public void WavesAreExportedToSwanAndItsResultsImported()
        {
            string folder = Path.Combine(root, "model"), swanFolder = Path.Combine(root, "swan");
            Directory.CreateDirectory(swanFolder);
            Model created = Models.New();
            created.ISWAVE = 3;
            // Grid coordinates past a thousand metres, the bed at 1500 m.
            foreach (Cell cell in created.Grid.Cells) { cell.X = cell.X.Select(x => x + 1000).ToArray(); cell.Xc += 1000; cell.BELV = -1500; }
            Models.Save(created, folder);
            Model model = Models.Open(folder);

            Ui.OnSta(() =>
            {
                // The export's settings (frmWaveExportSWAN joins the build with frmWaveBcSWAN):
                // the SWAN settings dialog edits the model's SWAN run, 24 frequency bins.
                SwanModel settings = model.WaveModule.SwanModel;
                settings.GetDataFromModel(model);
                using (var dialog = new frmSWANSettings(settings))
                {
                    dialog.Show();
                    Models.Set(dialog, "tNFreqBin", "24");
                    Ui.Click(dialog, "bOK");
                }
                settings.TimeBegin = 0;
                settings.TimeEnd = 1;
                settings.TimeStep = 3;
                settings.FilePath = swanFolder;
                // A boundary of three spectrum points, as frmWaveBcSWAN leaves it.
                var west = new SwanBoundary(model) { Name = "West", Kind = 2, M1 = 3, N1 = 3, M2 = 3, N2 = 5, Hs = 1.5f, NumPnts = 3 };
                west.FileNames = new[] { "a.sp2", "b.sp2", "c.sp2" };
                west.Distance = new[] { 0, 50.5, 101 };
                west.Seq = new[] { 1f, 2f, 3f };
                settings.Boundaries = new System.Collections.Generic.List<SwanBoundary> { west };
                // The export dialog's "Cell & Face Information" box unchecked.
                settings.Used[1] = false;
                // What frmWaves does with an export the dialog accepted.
                settings.ExportToSwan(model, 0, new IODiagnostic());
                return 0;
            });

            SwanModel swan = model.WaveModule.SwanModel;
            string input = File.ReadAllText(Path.Combine(swanFolder, swan.FileMaster));
            Assert.Contains("TABLE 'LOCATIONS' NOHEAD '" + swan.FileTable + "'", input);
            Assert.Contains(" 3 HR", input);
            // Numbers past a thousand are written without group separators, which SWAN would
            // read as two numbers.
            Assert.Contains("SET LEVEL=-1498.500 GRAV=9.810 90. 1025.000", input);
            Assert.Equal("1300.000 1400.000 1500.000 1600.000 ", File.ReadAllLines(Path.Combine(swanFolder, swan.FileGrid))[2]);
            Assert.Equal("  1500.00  1500.00  1500.00  1500.00", File.ReadAllLines(Path.Combine(swanFolder, swan.FileDepth))[2]);
            string[] points = File.ReadAllLines(Path.Combine(swanFolder, swan.FilePoints));
            Assert.Equal(9, points.Length);

            // The settings come back with the model (swan_w.ef in the model folder).
            Model reopened = Models.Open(folder);
            var read = new SwanModel(reopened);
            read.GetDataFromModel(reopened);
            Assert.Equal(3.0, read.TimeStep);
            Assert.Equal(24, read.NFreq);
            Assert.Equal(swanFolder, read.FilePath);
            Assert.False(read.Used[1]);
            SwanBoundary back = Assert.Single(read.Boundaries);
            Assert.Equal(new object[] { "West", 2, 3, 3, 3, 5, 1.5f, 3 }, new object[] { back.Name, back.Kind, back.M1, back.N1, back.M2, back.N2, back.Hs, back.NumPnts });
            Assert.Equal(new[] { "a.sp2", "b.sp2", "c.sp2" }, back.FileNames);
            Assert.Equal(new[] { 0, 50.5, 101 }, back.Distance);
            Assert.Equal(new[] { 1f, 2f, 3f }, back.Seq);

            // SWAN's table at the points (here written as SWAN would): height, direction,
            // period, length, bottom velocity, dissipation, x, y.
            string table = Path.Combine(swanFolder, swan.FileTable);
            File.WriteAllLines(table, points.Select((p, n) =>
            {
                string[] xy = p.Split(' ');
                return string.Format("{0} 45 6 30 0.1 0 {1} {2}", 0.5 + 0.1 * n, xy[0], xy[1]);
            }));

            WaveModule wave = model.WaveModule;
            wave.ISSTEAD = 1;
            wave.nBlocks = 1;
            Ui.OnSta(() =>
            {
                using (var import = new frmWaveImportSWAN(wave, 0))
                {
                    import.Show();
                    Ui.Field<ComboBox>(import, "comboTimeMode").SelectedIndex = 0;
                    Ui.Field<RadioButton>(import, "RadioSWANTablefile").Checked = true;
                    Models.Set(import, "txtTableFile", table);
                    Models.Set(import, "txtTableLocFile", Path.Combine(swanFolder, swan.FilePoints));
                    Ui.Click(import, "Button26");
                }
                return 0;
            });

            Assert.Equal(2, wave.SWANGRP);
            Assert.Equal(9, wave.nSWNLOC);
            Cell first = model.Grid.Cell(3, 3), last = model.Grid.Cell(5, 5);
            Assert.Equal(0.5f, wave.Height[0][first.ID - 1], 4);
            Assert.Equal(1.3f, wave.Height[0][last.ID - 1], 4);
            Assert.Equal(45f, wave.Direction[0][last.ID - 1]);
            Assert.True(wave.Sxx[0][last.ID - 1] != 0);

            // Saved: the master file keeps the imported waves' options.
            wave.IFWAVE = 1;
            Models.Save(model, folder);
            WaveModule opened = Models.Open(folder).WaveModule;
            Assert.Equal(1, opened.IFWAVE);
            Assert.Equal(2, opened.SWANGRP);
            Assert.Equal(1, opened.ISSTEAD);
        }

        [Fact]
        public void ASwanTableWithoutBottomVelocityGivesTheWaveStressesOnOpen()
        {
            // A model whose waves come from SWAN's table output at two points, steady.
            string folder = Path.Combine(root, "table");
            Model created = Models.New();
            created.ISWAVE = 1;
            created.WaveModule.IFWAVE = 1;
            created.WaveModule.SWANGRP = 2;
            created.WaveModule.ISSTEAD = 1;
            Models.Save(created, folder);
            Cell a = created.Grid.Cell(4, 4), b = created.Grid.Cell(5, 5);
            File.WriteAllLines(Path.Combine(folder, "swan_loc.inp"), new[] { a.Xc + " " + a.Yc, b.Xc + " " + b.Yc });
            // Height, direction, period, length, bottom velocity (0 where the waves don't reach
            // the bed), dissipation.
            File.WriteAllLines(Path.Combine(folder, "swan_table.inp"), new[] { "0.5 0 6 30 0 0", "0.7 90 6 30 0 0" });

            WaveModule wave = Models.Open(folder).WaveModule;
            Assert.Equal(0.5f, wave.Height[0][a.ID - 1], 4);
            Assert.True(wave.Sxx[0][a.ID - 1] > 0);
            Assert.True(wave.Syy[0][b.ID - 1] > 0);
        }

        [Fact]
        public void SwanSettingsChangedInTheDialogKeepEachCoefficientInItsOwnField()
        {
            var swan = new SwanModel(Models.New()) { IsAGROW = false, BotFricType = 0 };
            Ui.OnSta(() =>
            {
                using (var dialog = new frmSWANSettings(swan))
                {
                    dialog.Show();
                    Ui.Field<CheckBox>(dialog, "cbAGROW").Checked = true;
                    // Friction type JONSWAP (its coefficient 0.038) changed to Collins.
                    Ui.Field<ComboBox>(dialog, "cbFrictType").SelectedIndex = 1;
                    Ui.Click(dialog, "bOK");
                }
                return 0;
            });
            Assert.True(swan.IsAGROW);
            Assert.Equal(1, swan.BotFricType);
            Assert.Equal(new[] { 0.038f, 0.015f }, new[] { swan.cfjon, swan.cfw });
        }

        [Fact]
        public void SwanSettingsChangedFromTheExportDialogReachTheModelOnOk()
        {
            Model model = Models.New();
            Ui.OnSta(() =>
            {
                // The export dialog's Settings: north at 45 degrees, the generation model's wave
                // steepness 0.004; then the export dialog's OK.
                using (new DialogAnswer(f =>
                {
                    Ui.Field<ComboBox>(f, "cbGenModel").SelectedIndex = 1;
                    Models.Set(f, "tCoeff2", "0.004");
                    Models.Set(f, "tNoice", "45");
                    Ui.Click(f, "bOK");
                }))
                using (var export = new frmWaveExportSWAN(model, new IODiagnostic()))
                {
                    export.Show();
                    Ui.Click(export, "btnSettings");
                    Ui.Click(export, "btnOK");
                }
                return 0;
            });
            SwanModel swan = model.WaveModule.SwanModel;
            Assert.Equal(new[] { 45f, 0.004f }, new[] { swan.North, swan.stpm });
        }

        [Fact]
        public void TheWaveDialogKeepsTheCmsWaveHeightAndItsMinimumApart()
        {
            Model model = Models.New();
            model.WaveModule.ResizeArray(model.Grid.LC);
            model.ISWAVE = 2;
            model.WaveModule.WVDISV = 1.5;
            model.WaveModule.ISDZBR = 7;
            Ui.OnSta(() =>
            {
                // CMS with the polygon file: OK as opened; then the polygon option unticked, 3
                // typed as the minimum, OK.
                foreach (bool untick in new[] { false, true })
                    using (var form = new frmWaves(model, null))
                    {
                        form.Show();
                        if (untick)
                        {
                            Ui.Field<CheckBox>(form, "cbPolyline").Checked = false;
                            Models.Set(form, "txtWVDISV", "3");
                        }
                        Ui.Click(form, "OK_Button");
                        if (!untick) Assert.Equal(1.5, model.WaveModule.WVDISV);
                    }
                return 0;
            });
            Assert.Equal(new object[] { 1, 3, 1.5 }, new object[] { model.ISWAVE, model.WaveModule.ISDZBR, model.WaveModule.WVDISV });
        }

        [Fact]
        public void SetValueInsideAPolygonChangesTheWaveHeightsOfTheCellsInside()
        {
            Model model = Models.New();
            model.WaveModule.ResizeArray(model.Grid.LC);
            // A polygon round the middle cell, (4, 4) with its centre at 450, 450.
            var polygon = new EVRALIX.OverlayLayer(1);
            polygon.Add(new System.Collections.Generic.List<EVRALIX.Point3D> { new EVRALIX.Point3D(410, 410, 0), new EVRALIX.Point3D(410, 490, 0), new EVRALIX.Point3D(490, 490, 0), new EVRALIX.Point3D(490, 410, 0), new EVRALIX.Point3D(410, 410, 0) });
            Ui.OnSta(() =>
            {
                using (new DialogAnswer(f => f.Close()))
                using (var form = new frmInterpWave(model))
                {
                    form.Show();
                    // Set Value (the default operation) of 2 m, in the polygon, then OK.
                    Ui.Field<System.Collections.Generic.List<EVRALIX.OverlayLayer>>(form, "m_polygons").Add(polygon);
                    Ui.Field<RadioButton>(form, "rbUsePolygons").Checked = true;
                    Models.Set(form, "tbMissingValues", "2");
                    Ui.Click(form, "btnInterpolate");
                    Ui.Click(form, "btnSave");
                }
                return 0;
            });
            float[] height = model.WaveModule.Height[0];
            Assert.Equal(2f, height[model.Grid.Cell(4, 4).ID - 1]);
            Assert.Equal(0f, height[model.Grid.Cell(3, 3).ID - 1]);
        }

        [Fact]
        public void SwanBoundaryEditsReachTheModelOnlyOnOkWithTheirDistances()
        {
            Model model = Models.New();
            var swan = new SwanModel(model);
            swan.Boundaries = new System.Collections.Generic.List<SwanBoundary> { new SwanBoundary(model) { Name = "West" }, new SwanBoundary(model) { Name = "South" } };
            swan.Boundaries[0].Distance[1] = 123.45;
            swan.Boundaries[0].FileNames[0] = "west.sp2";
            foreach (string button in new[] { "Button2", "Button1" })
                Ui.OnSta(() =>
                {
                    // As the export dialog opens it; the first point's file typed, then the next
                    // boundary shown; Cancel, then OK.
                    using (var frm = new frmWaveBcSWAN(model, swan))
                    {
                        frm.Show();
                        Ui.Field<DataGridView>(frm, "dgvData").Rows[0].Cells[0].Value = "typed.sp2";
                        Ui.Field<ListBox>(frm, "lboxBoundary").SelectedIndex = 1;
                        Ui.Click(frm, button);
                    }
                    Assert.Equal(button == "Button1" ? "typed.sp2" : "west.sp2", swan.Boundaries[0].FileNames[0]);
                    Assert.Equal(123.45, swan.Boundaries[0].Distance[1]);
                    return 0;
                });
        }
    }
}
