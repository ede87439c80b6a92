using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using PelriRio;
using Xunit;

namespace WQForms.Tests
{
    /// <summary>
    /// The water-quality dialogs' jobs: on a model written by the program and opened
    /// again, the module is turned on, a dialog edits it as the program opens it, the model is saved
    /// and the water-quality input files read back hold the edit. The licence state is the test's
    /// own: an activated licence.
    /// </summary>
    public class WQFormsTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "wqforms-tests-" + Guid.NewGuid().ToString("N"));

        public WQFormsTests()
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

        internal static void OnSta(Action action)
        {
            Exception error = null;
            var t = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw new Exception(error.ToString());
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        internal static void Click(Form form, string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Control>(form, button), new object[] { EventArgs.Empty });
        }

        /// <summary>The sediment diagenesis dialog as the water quality dialog opens it: on copies of the WQ and diagenesis modules.</summary>
        internal static frmWQDiagenesisInput DiagenesisForm(Model model)
        {
            var wq = new WaterQualityModule(model);
            wq.GetDataFrom(model.WQModule);
            var sd = new SedimentDiagenesisModule(wq);
            sd.GetDataFrom(wq.SD);
            PhytoplanktonModule phyto = model.PhytoModule;
            return new frmWQDiagenesisInput(model, sd, wq, ref phyto);
        }

        /// <summary>A model of 3 x 3 water cells, two layers, temperature on, written by the program and opened again.</summary>
        internal Model SavedModel(string name)
        {
            string folder = Path.Combine(root, name);
            Directory.CreateDirectory(folder);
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
            model.Timing.NTC = 5;
            model.IsTemperatureOn = true;
            Save(model, folder);
            return Open(folder);
        }

        internal static void Save(Model model, string folder)
        {
            model.SaveASCII(folder, new IODiagnostic(), null, null);
        }

        internal static Model Open(string folder)
        {
            var model = new Model();
            model.LoadFromFiles(new IODiagnostic { WorkPath = folder });
            return model;
        }

        [Fact]
        public void HabitatRunAndTimesEditedInTheHabitatDialogAreStored()
        {
            Model model = SavedModel("habitat");
            OnSta(() =>
            {
                // as the model control tree opens it for the habitat analysis
                using (var form = new frmHabitat(model, MainMenuItems.HabitatAnalysis))
                {
                    form.Show();
                    Field<TextBox>(form, "tbEditRunName").Text = "RunA";
                    Field<TextBox>(form, "tbEditStartTime").Text = "0.5";
                    Field<TextBox>(form, "tbEditEndTime").Text = "0.75";
                    Click(form, "btnOK");
                }
            });
            Assert.Equal("RunA", model.HabitatModule.HabitatRun);
            Assert.Equal(0.5, model.HabitatModule.HabStart);
            Assert.Equal(0.75, model.HabitatModule.HabEnd);
        }

        [Fact]
        public void AnEmptySuitabilityCurveClosedWithOKInItsEditorStaysEmpty()
        {
            Model model = SavedModel("curve");
            Exception error = null;
            string curve = null;
            OnSta(() =>
            {
                using (var form = new frmHabitat(model, MainMenuItems.HabitatAnalysis))
                using (var answer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    form.Show();
                    var box = Field<TextBox>(form, "txtParameter1HSC");
                    box.Text = "";
                    // Enter in the empty curve box opens the curve editor; OK closes it untouched.
                    answer.Tick += (s, e) =>
                    {
                        var editor = Application.OpenForms.OfType<frmXYEdit>().FirstOrDefault(f => f.Visible);
                        if (editor == null) return;
                        answer.Stop();
                        editor.BeginInvoke((Action)(() => { try { Click(editor, "btOK"); } catch (Exception x) { error = x; editor.Close(); } }));
                    };
                    answer.Start();
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
                    curve = box.Text;
                }
            });
            Assert.Null(error);
            Assert.Equal("", curve);
        }

        [Fact]
        public void KineticsEditedInTheWaterQualityDialogAreSaved()
        {
            Model model = SavedModel("wq");
            model.IsWaterQualityOn = true;
            OnSta(() =>
            {
                // as the model control tree opens it for the kinetics
                using (var form = new frmWQ(null, null, model, MainMenuItems.Kinetics))
                {
                    form.Show();
                    Application.DoEvents();
                    Field<TextBox>(form, "txtRO").Text = "3.25";
                    Field<ComboBox>(form, "cboKaOption").SelectedIndex = 2;
                    // the dialog takes its values only while OK has the focus
                    Button ok = Field<Button>(form, "btnOK");
                    ok.Focus();
                    Application.DoEvents();
                    Click(form, "btnOK");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
            });
            Save(model, model.WorkPath);

            Model read = Open(model.WorkPath);
            Assert.Equal(3.25f, read.WQModule.KRO);
            Assert.Equal(2, read.WQModule.IWQKA);
        }

        [Fact]
        public void RootedPlantSettingsEditedInTheRPEMDialogAreSaved()
        {
            Model model = SavedModel("rpem");
            model.IsWaterQualityOn = true;
            OnSta(() =>
            {
                // as the water quality dialog opens it: on a copy of the module's RPEM settings
                var rpem = new RPEMModule(model.WQModule);
                rpem.GetDataFrom(model.WQModule.RPEM);
                using (var form = new frmWQRPEM(model, rpem, null))
                {
                    form.Show();
                    Field<RadioButton>(form, "rbRPEMOn").Checked = true;
                    Field<TextBox>(form, "txtRPSO").Text = "12.5";
                    Field<TextBox>(form, "txtKHI").Text = "4.25";
                    Field<TextBox>(form, "txtTR1RPS").Text = "21";
                    Click(form, "button7");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    model.WQModule.RPEM.GetDataFrom(form.RPEM);
                }
            });
            Save(model, model.WorkPath);

            Model read = Open(model.WorkPath);
            Assert.Equal(1, read.WQModule.ISRPEM);
            Assert.Equal(12.5f, read.WQModule.RPEM.RPSO);
            Assert.Equal(4.25f, read.WQModule.RPEM.rKHI);
            Assert.Equal(21f, read.WQModule.RPEM.TR1RPS);
        }

        [Fact]
        public void AlgalGroupEditedInTheAlgalGroupDialogIsSaved()
        {
            Model model = SavedModel("algal");
            model.IsWaterQualityOn = true;
            model.NALGAE = 1;
            Save(model, model.WorkPath);
            model = Open(model.WorkPath);
            OnSta(() =>
            {
                // the water quality dialog as the model control tree opens it; its algal groups button opens the group dialog
                using (var form = new frmWQ(null, null, model, MainMenuItems.Kinetics))
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    form.Show();
                    Application.DoEvents();
                    timer.Tick += (s, e) =>
                    {
                        var group = Application.OpenForms.OfType<frmAlgalGroup>().FirstOrDefault(f => f.Visible);
                        if (group == null) return;
                        timer.Stop();
                        Field<TextBox>(group, "txtMaximumGrowthRate").Text = "2.75";
                        Click(group, "button1");
                    };
                    timer.Start();
                    Click(form, "btnAlgalGroups");
                    Button ok = Field<Button>(form, "btnOK");
                    ok.Focus();
                    Application.DoEvents();
                    Click(form, "btnOK");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
            });
            Save(model, model.WorkPath);

            Assert.Equal(2.75f, Open(model.WorkPath).PhytoModule.Classes[0].growth.max_growth_rate);
        }

        [Fact]
        public void SedimentDiagenesisEditedInItsDialogIsSaved()
        {
            Model model = SavedModel("sd");
            model.IsWaterQualityOn = true;
            OnSta(() =>
            {
                using (var form = DiagenesisForm(model))
                {
                    form.Show();
                    Application.DoEvents();
                    Field<RadioButton>(form, "optEpCBEnd").Checked = true;
                    Field<TextBox>(form, "TextBox3").Text = "0.03";
                    Field<TextBox>(form, "TextBox12").Text = "0.12";
                    Click(form, "btnOK");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    // what the water quality dialog then does with them, and on its OK
                    form.WQ.SD.GetDataFrom(form.SD);
                    model.WQModule.SD.GetDataFrom(form.SD);
                    model.WQModule.GetDataFrom(form.WQ);
                }
            });
            Save(model, model.WorkPath);

            Model read = Open(model.WorkPath);
            Assert.Equal(1, read.WQModule.IWQBEN);
            Assert.Equal(0.03f, read.WQModule.SD.KST);
            Assert.Equal(0.12f, read.WQModule.SD.Hsed[0]);
        }

        [Fact]
        public void SedimentDiagenesisWithNoZonesTypedIsTakenByOK()
        {
            Model model = SavedModel("sd-nozones");
            model.IsWaterQualityOn = true;
            int zones = -1;
            OnSta(() =>
            {
                using (var form = DiagenesisForm(model))
                {
                    form.Show();
                    Application.DoEvents();
                    // no zones typed in the zone count box, Enter, then OK
                    var count = Field<TextBox>(form, "TextBox21");
                    count.Text = "0";
                    typeof(frmWQDiagenesisInput).GetMethod("txtNumZones_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { count, new KeyEventArgs(Keys.Return) });
                    Click(form, "btnOK");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    zones = form.WQ.NSMZ;
                }
            });
            Assert.Equal(0, zones);
        }

        [Fact]
        public void SedimentDiagenesisDecayConstantsKeepTheirValuesThroughTheirDialog()
        {
            Model model = SavedModel("sd-decay");
            model.IsWaterQualityOn = true;
            float kpon1 = 0, thkn1 = 0;
            OnSta(() =>
            {
                using (var form = DiagenesisForm(model))
                using (var answer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    form.Show();
                    Application.DoEvents();
                    // The constants dialog is taken as shown: OK at once, and closed if it stays.
                    bool clicked = false;
                    answer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms.OfType<frmOptionView>().ToList())
                        {
                            if (!clicked) { clicked = true; Click(open, "btnOK"); }
                            else open.Close();
                        }
                    };
                    answer.Start();
                    Click(form, "Button2");
                    answer.Stop();
                    kpon1 = form.SD.KPON1;
                    thkn1 = form.SD.ThKN1;
                }
            });
            Assert.Equal(0.012f, kpon1);
            Assert.Equal(1.1f, thkn1);
        }

        [Fact]
        public void ANutrientConstantMistypedInItsDialogIsRefusedAndKeepsItsValue()
        {
            Model model = SavedModel("sd-nutrients");
            model.IsWaterQualityOn = true;
            float before = 0, after = 0;
            OnSta(() =>
            {
                using (var form = DiagenesisForm(model))
                using (var answer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    form.Show();
                    Application.DoEvents();
                    before = form.SD.P1NH4;
                    // "abc" typed as the first nutrient constant, then OK; the dialog is closed if it stays.
                    bool clicked = false;
                    answer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms.OfType<frmOptionView>().ToList())
                        {
                            if (clicked) { open.Close(); continue; }
                            clicked = true;
                            Field<DataGridView>(open, "dgvData").Rows[0].Cells[2].Value = "abc";
                            Click(open, "btnOK");
                        }
                    };
                    answer.Start();
                    Click(form, "Button4");
                    answer.Stop();
                    after = form.SD.P1NH4;
                }
            });
            Assert.NotEqual(0f, before);
            Assert.Equal(before, after);
        }

        [Fact]
        public void SedimentDiagenesisStoichiometryReachesTheCellsOfItsOwnItem()
        {
            Model model = SavedModel("sd-stoich");
            model.IsWaterQualityOn = true;
            Save(model, model.WorkPath);
            model = Open(model.WorkPath);
            float[][][] planes = null;
            OnSta(() =>
            {
                using (var form = DiagenesisForm(model))
                using (var answer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    form.Show();
                    Application.DoEvents();
                    // JH4SiO4 (C2Si, entry 15) typed in the stoichiometry dialog, then OK
                    bool clicked = false;
                    answer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms.OfType<frmOptionView>().ToList())
                        {
                            if (clicked) { open.Close(); continue; }
                            clicked = true;
                            Field<DataGridView>(open, "dgvData").Rows[15].Cells[2].Value = "0.75";
                            Click(open, "btnOK");
                        }
                    };
                    answer.Start();
                    Click(form, "Button3");
                    answer.Stop();
                    planes = form.SD.SD;
                }
            });
            // plane 27 holds C2Si, as the spatial values and the model's files read it
            foreach (Cell cell in model.Grid.Cells)
                Assert.Equal(0.75f, planes[27][cell.ID - 1][0]);
        }
    }
}
