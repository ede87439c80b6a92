using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using PelriRio;
using Xunit;

// Mono's Windows Forms keeps one UI at a time: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SedForms.Tests
{
    /// <summary>
    /// The sediment and toxics jobs of part 007: on a model written by the program's own writers,
    /// the sediment classes, bed cores and toxic classes are edited through their forms, the model
    /// is saved, and the edits come back when it is opened again. The licence state is the test's
    /// own: an activated licence.
    /// </summary>
    public partial class SedimentFormsTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "sedforms-tests-" + Guid.NewGuid().ToString("N"));


        public SedimentFormsTests()
        {
            LicInfo.IsActivated = true;
        }

        public void Dispose()
        {
            LicInfo.IsActivated = false;
            try { if (Directory.Exists(root)) Directory.Delete(root, true); } catch (IOException) { }
            
            
        }

        static T OnSta<T>(Func<T> f)
        {
            T result = default(T);
            Exception error = null;
            var t = new Thread(() => { try { result = f(); } catch (Exception e) { error = e; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw new Exception(error.ToString());
            return result;
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        static void Click(Form form, string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Control>(form, button), new object[] { EventArgs.Empty });
        }

        /// <summary>A model of 3 x 3 water cells of 100 m, two layers, written by the program and opened again.</summary>
        Model NewModel(string name, Action<Model> setup)
        {
            var model = new Model();
            var grid = new Grid(model) { IC = 7, JC = 7 };
            for (int j = 3; j <= 5; j++)
                for (int i = 3; i <= 5; i++)
                {
                    Cell cell = null;
                    grid.AddCell(i, j, ref cell);
                }
            foreach (Cell cell in grid.Cells)
            {
                double x0 = 100.0 * cell.Col, y0 = 100.0 * cell.Row;
                cell.X = new[] { x0, x0, x0 + 100, x0 + 100 };
                cell.Y = new[] { y0, y0 + 100, y0 + 100, y0 };
                cell.Xc = x0 + 50;
                cell.Yc = y0 + 50;
                cell.DX = cell.DY = 100;
                cell.CUE = cell.CVN = 1;
                cell.BELV = -2;
                cell.Depth = 1.5f;
                cell.Rough = 0.02f;
            }
            model.Grid = grid;
            grid.Model = model;
            grid.IsReady = true;
            grid.KC = 2;
            model.WindModule.InitWindSheltering();
            model.RunID = "EE_1";
            model.ProjectTitle = "SedForms";
            model.RunTitle = name;
            model.Timing.NTC = 5;
            setup(model);
            return SaveAndOpen(model, name);
        }

        Model SaveAndOpen(Model model, string name)
        {
            string folder = Path.Combine(root, name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Directory.CreateDirectory(folder);
            model.SaveASCII(folder, new IODiagnostic(), null, null);
            var opened = new Model();
            var diag = new IODiagnostic { WorkPath = folder };
            opened.LoadFromFiles(diag);
            Assert.Equal("", diag.Errors.Trim());
            return opened;
        }

        [Fact]
        public void OriginalSedimentClassesAreEditedSavedAndReadBack()
        {
            Model model = NewModel("sedorg", m =>
            {
                m.IsCohesiveOn = true;
                m.IsNoncohesiveOn = true;
                m.NSED = 1;
                m.NSND = 1;
                m.KB = 2;
                m.ResizeModuleArrays(m.NDYE, m.NSED, m.NSND, m.NTOX);
            });
            Assert.Equal(2, model.SedimentModule.Classes.Count);

            OnSta(() =>
            {
                using (var form = new frmSedORGInput(model, null))
                {
                    form.Show();
                    var cohesive = Field<DataGridView>(form, "gridCohesive");
                    var noncohesive = Field<DataGridView>(form, "gridNoncohesive");
                    // Rows: cohesive SEDO .. TAUD (5) TAUR (6); noncohesive SEDDIA (0) ... TAUR (4).
                    cohesive.Rows[5].Cells[1].Value = "0.07";
                    cohesive.Rows[6].Cells[1].Value = "0.25";
                    noncohesive.Rows[0].Cells[1].Value = "300";
                    Field<TextBox>(form, "textBox13").Text = "0.8";
                    Field<TextBox>(form, "txtBedPorosity").Text = "0.45";
                    Field<TextBox>(form, "txtSedMdMax").Text = "40000";
                    Click(form, "btnOK");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                return 0;
            });
            Assert.Equal(0.07, model.SedimentModule.Classes[0].TAUD, 6);

            Assert.Equal(0.25, model.SedimentModule.Classes[0].TAUR, 6);
            Assert.Equal(300, model.SedimentModule.Classes[1].SEDDIA, 6);
            Assert.Equal(0.8, model.SedimentModule.Classes[1].SBDLDA, 6);
            Assert.Equal(0.45, model.SedimentBed.BEDPORC, 6);
            Assert.Equal(40000, model.SedORG.SEDMDMX, 3);

            // Saved and opened again: the edits come back.
            Model read = SaveAndOpen(model, "sedorg-edited");
            Assert.Equal(2, read.SedimentModule.Classes.Count);
            Assert.Equal(0.07, read.SedimentModule.Classes[0].TAUD, 6);
            Assert.Equal(0.25, read.SedimentModule.Classes[0].TAUR, 6);
            Assert.Equal(300, read.SedimentModule.Classes[1].SEDDIA, 4);
            Assert.Equal(0.8, read.SedimentModule.Classes[1].SBDLDA, 6);
            Assert.Equal(0.45, read.SedimentBed.BEDPORC, 6);
            Assert.Equal(40000, read.SedORG.SEDMDMX, 3);
        }

        [Fact]
        public void ToxicClassesAreEditedSavedAndReadBack()
        {
            Model model = NewModel("toxics", m =>
            {
                m.IsCohesiveOn = true;
                m.NSED = 1;
                m.KB = 2;
                m.IsToxicsOn = true;
                m.NTOX = 2;
                m.ResizeModuleArrays(m.NDYE, m.NSED, m.NSND, m.NTOX);
            });
            Assert.Equal(2, model.ToxicModule.Classes.Count);

            OnSta(() =>
            {
                using (var form = new frmToxicInput(null, null, model))
                {
                    form.Show();
                    // Class 1: its diffusion (property grid row 0) and water column partition
                    // coefficient to sediment class 1 (sediment grid row 0); then class 2 is shown
                    // and its initial water column concentration edited.
                    Field<DataGridView>(form, "gridProperties").Rows[0].Cells[1].Value = "2.5E-07";
                    Field<DataGridView>(form, "gridSediments").Rows[0].Cells[1].Value = "0.8";
                    var classes = Field<ComboBox>(form, "cbClassSelection");
                    classes.SelectedIndex = 1;
                    Field<TextBox>(form, "textBox16").Text = "3.5";
                    Field<TextBox>(form, "tbTOXSTEPW").Text = "60";
                    Click(form, "bnSave");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                return 0;
            });
            Assert.Equal(2.5E-07, model.ToxicModule.Classes[0].DIFTOX, 12);

            Assert.Equal(3.5, model.ToxicModule.Classes[1].TOXINTW, 6);
            Assert.Equal(60f, model.ToxicModule.TOXSTEPW, 3);

            // Saved and opened again: the partitioning comes back. (The class kinetics, initial
            // concentrations and diffusion are written in the layouts the reader takes only from
            // files marked as version 8.3 or later, which the written file is not.)
            Model read = SaveAndOpen(model, "toxics-edited");
            Assert.Equal(2, read.ToxicModule.Classes.Count);
            Assert.Equal(0.8, read.ToxicModule.Classes[0].TOXPARW[0], 6);
        }

        [Fact]
        public void ToxicTemperatureSeriesIsShownAndKept()
        {
            Model model = NewModel("toxtemp", m => { m.IsToxicsOn = true; m.NTOX = 1; m.ResizeModuleArrays(m.NDYE, m.NSED, m.NSND, m.NTOX); });
            model.TSER.Add(new TransportDataSeries(DataSeriesType.Temp, 2, 1) { Name = "River temperature" });
            model.NCSER[2] = 1;
            model.ToxicModule.ITOXTEMP = 1;
            OnSta(() =>
            {
                using (var form = new frmToxicInput(null, null, model))
                {
                    form.Show();
                    // Series 1 is shown, after "None"; saving keeps it.
                    Assert.Equal("River temperature", Field<ComboBox>(form, "cbTemperatureSeries").Text);
                    Click(form, "bnSave");
                }
                return 0;
            });
            Assert.Equal(1, model.ToxicModule.ITOXTEMP);
        }

        [Fact]
        public void BedCoreIsEditedSavedAndReadBack()
        {
            // A bed core of two layers in a core layer, as the program reads them from a core file.
            var layer = new EE_BedCoreViewLayer(null, 0) { Name = "cores" };
            var core = new BedCore(1) { Name = "C1", X = 150, Y = 250, Z = -2 };
            for (int k = 0; k < 2; k++)
            {
                var sample = new BedSample(k + 1) { Thickness = 0.1f * (k + 1), Porosity = 0.4f, SpecGrav = 2.65f };
                sample.Data = new System.Collections.Generic.List<SamplePoint> { new SamplePoint(0.1f, 20f), new SamplePoint(0.5f, 60f), new SamplePoint(2f, 100f) };
                core.Layers.Add(sample);
            }
            layer.Objects.Add(core);

            OnSta(() =>
            {
                using (var form = new frmSedBedCores(core))
                {
                    form.Show();
                    Application.DoEvents();
                    // The first layer: its thickness and the passing percent of its middle size.
                    Field<TextBox>(form, "txtThickness").Text = "0.25";
                    var grid = Field<DataGridView>(form, "dgrd");
                    foreach (DataGridViewColumn column in grid.Columns)
                        if (column.DataPropertyName == "Passing") grid.Rows[1].Cells[column.Index].Value = 55f;
                    // Each column is headed by what it holds.
                    foreach (DataGridViewColumn column in grid.Columns)
                        if (column.DataPropertyName == "Passing") Assert.Equal("Distribution (%)", column.HeaderText);
                    Click(form, "buttonOk");
                }
                return 0;
            });
            Assert.Equal(0.25f, core.Layers[0].Thickness, 4);

            string file = Path.Combine(root, "cores.dat");
            Directory.CreateDirectory(root);
            BedSediment.SaveSedimentBedCores(layer, file);
            var read = (BedCore)BedSediment.ReadSedimentBedCores(file).Objects[0];
            Assert.Equal(2, read.Count);
            Assert.Equal(0.25f, read.Layers[0].Thickness, 4);
            Assert.Equal(55f, read.Layers[0].Data[1].Passing, 3);
            Assert.Equal(0.2f, read.Layers[1].Thickness, 4);
        }

        [Fact]
        public void ABedCoreReadBackTakesItsTopLayersD50()
        {
            // Layers are listed from the bottom, so the last one is the top: a fine bottom layer
            // under a coarse top layer.
            var layer = new EE_BedCoreViewLayer(null, 0) { Name = "cores" };
            var core = new BedCore(1) { Name = "C1", X = 150, Y = 250, Z = -2 };
            for (int k = 0; k < 2; k++)
            {
                float scale = k == 0 ? 1f : 10f;
                var sample = new BedSample(k + 1) { Thickness = 0.5f, Porosity = 0.4f, SpecGrav = 2.65f };
                sample.Data = new System.Collections.Generic.List<SamplePoint> { new SamplePoint(0.1f * scale, 20f), new SamplePoint(0.5f * scale, 60f), new SamplePoint(2f * scale, 100f) };
                core.Layers.Add(sample);
            }
            layer.Objects.Add(core);

            string file = Path.Combine(root, "cores-d50.dat");
            Directory.CreateDirectory(root);
            BedSediment.SaveSedimentBedCores(layer, file);
            var read = (BedCore)BedSediment.ReadSedimentBedCores(file).Objects[0];
            Assert.True(read.Layers[1].D50 > read.Layers[0].D50);
            Assert.Equal(read.Layers[1].D50, read.D50);
        }

        [Fact]
        public void BedCoreWithABadThicknessIsNotClosedByOk()
        {
            var core = new BedCore(1) { Name = "C1", X = 150, Y = 250, Z = -2 };
            var sample = new BedSample(1) { Thickness = 0.1f, Porosity = 0.4f, SpecGrav = 2.65f };
            sample.Data = new System.Collections.Generic.List<SamplePoint> { new SamplePoint(0.1f, 20f), new SamplePoint(0.5f, 60f), new SamplePoint(2f, 100f) };
            core.Layers.Add(sample);

            DialogResult result = OnSta(() =>
            {
                using (var form = new frmSedBedCores(core))
                using (var closer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    form.Show();
                    Application.DoEvents();
                    // The message box naming the bad thickness is answered by the timer.
                    closer.Tick += (s, e) =>
                    {
                        foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                            if (open != form) open.Close();
                    };
                    closer.Start();
                    Field<TextBox>(form, "txtThickness").Text = "0.2x";
                    Click(form, "buttonOk");
                    closer.Stop();
                    return form.DialogResult;
                }
            });
            Assert.NotEqual(DialogResult.OK, result);
        }

        /// <summary>A model of two cohesive classes and three bed layers for the uniform bed dialog.</summary>
        Model UniformBedModel(string name)
        {
            return NewModel(name, m =>
            {
                m.IsCohesiveOn = true;
                m.NSED = 2;
                m.KB = 3;
                m.ResizeModuleArrays(m.NDYE, m.NSED, m.NSND, m.NTOX);
                m.SedimentBed.LayerData = new BedLayer[3];
                for (int k = 0; k < 3; k++)
                    m.SedimentBed.LayerData[k] = new BedLayer(2) { Thickness = 0.1f, Porosity = 0.4f, MassFrac = new[] { 0.5f, 0.5f } };
            });
        }

        [Fact]
        public void UniformBedClassDiameterEditIsApplied()
        {
            Model model = UniformBedModel("uniform-diameter");
            OnSta(() =>
            {
                using (var form = new frmSedBedUniform(null, model))
                {
                    form.Show();
                    // The class grid: row 0 diameters, class 1 in column 1.
                    Field<DataGridView>(form, "dgvData").Rows[0].Cells[1].Value = "25";
                    Click(form, "btnOk");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                return 0;
            });
            Assert.Equal(25, model.SedimentModule.Classes[0].SEDDIA, 6);
        }

        [Fact]
        public void UniformBedOfMoreThanTwentyLayersIsApplied()
        {
            Model model = UniformBedModel("uniform-layers");
            OnSta(() =>
            {
                using (var form = new frmSedBedUniform(null, model))
                {
                    form.Show();
                    // The layer count is typed and the box left, which rebuilds the layer grid.
                    var layers = Field<TextBox>(form, "textBoxNBLAY");
                    layers.Text = "25";
                    typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(layers, new object[] { EventArgs.Empty });
                    Click(form, "btnOk");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                return 0;
            });
            Assert.Equal(25, model.KB);
        }
    }
}
