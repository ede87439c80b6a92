using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace WQForms.Tests
{
    /// <summary>
    /// The habitat form's settings file jobs (frmHabitat.VariableSelection/.3/.4): a suitability curve (HSC file) or a
    /// critical limit (HCL file) entered in the form is saved through the form's Save button and its
    /// file dialog, the form's OK keeps the file with the model, which is saved and opened again, and
    /// the form's Open button reads it back into the slots.
    /// </summary>
    public class HabitatSettingsFileTests
    {
        [Fact]
        public void ASuitabilityCurveSavedToTheSettingsFileIsReadBackIntoTheForm()
        {
            string[] shown = SaveAndOpen(MainMenuItems.HabitatSuitabilityAnalysis, "curves.hsc", "cmdSaveHSC", "cmdReadHSC", new[] {
                ("cmbParameter1", "Velocity"), ("txtParameter1HSC", "0,0;1.5,1"), ("txtParameter1HSCDegs", "1:2"), ("txtHabTitle", "RunH"), ("txtHabStart", "0.25") },
                "tbHSCSettings", model => model.HabitatModule.HabHSC = null);
            Assert.Equal(new[] { "Velocity", "0,0;1.5,1", "1:2", "RunH", "0.25" }, shown.Take(5));
            Assert.EndsWith(Path.Combine("habitat", "curves.hsc"), shown[5]);
            Assert.EndsWith(Path.Combine("habitat", "curves.hsc"), shown[6]);
            Assert.Equal(new[] { "RunH", "0.25" }, shown.Skip(8));
        }

        /// <summary>The critical limits (frmHabitat.CriteriaFiles): a criterion over a layer range saved to a criteria (HCL) file and read back.</summary>
        [Fact]
        public void ACriticalLimitSavedToTheCriteriaFileIsReadBackIntoTheForm()
        {
            string[] shown = SaveAndOpen(MainMenuItems.CriticalLimitsTimeSeries, "limits.hcl", "cmdSaveHCL", "cmdReadHCL", new[] {
                ("cmbCriteria1", "Velocity"), ("txtCrit1VMin", "0.1"), ("txtCrit1VMax", "2"), ("txtCrit1Layer", "1:2"), ("txtCritHabTitle", "RunC") },
                "tbHCLSettings", model => model.HabitatModule.HabitatCriteria = null);
            Assert.Equal(new[] { "Velocity", "0.1", "2", "1:2", "RunC" }, shown.Take(5));
            Assert.EndsWith(Path.Combine("habitat", "limits.hcl"), shown[5]);
            Assert.EndsWith(Path.Combine("habitat", "limits.hcl"), shown[7]);
            Assert.Equal("RunC", shown[8]);
        }

        /// <summary>
        /// Critical limits and suitability curves chosen in slots 1 and 4, slot 2 left empty, are
        /// both kept when saved to their settings files.
        /// </summary>
        [Fact]
        public void CriteriaAroundAnEmptySlotAreAllSaved()
        {
            using (var wq = new WQFormsTests())
            {
                Model model = wq.SavedModel("habitat-gap");
                FolderSettings.ModelFolder = model.WorkPath;
                var jobs = new[] { (MainMenuItems.CriticalLimitsTimeSeries, "cmbCriteria", "cmdSaveHCL", "gap.hcl"), (MainMenuItems.HabitatSuitabilityAnalysis, "cmbParameter", "cmdSaveHSC", "gap.hsc") };
                Run(() =>
                {
                    foreach (var (item, slot, save, name) in jobs)
                        using (var form = new frmHabitat(model, item))
                        {
                            form.Show();
                            // Slots 1 to 4 chosen, then slot 2 emptied: that closes slot 3 and leaves 4 open.
                            foreach (int n in new[] { 1, 4 })
                            {
                                var combo = Field<ComboBox>(form, slot + n);
                                combo.Enabled = true;
                                combo.SelectedIndex = combo.FindStringExact("Velocity");
                            }
                            using (AnswerDialogs(Path.Combine(model.WorkPath, "habitat", name)))
                                Click(form, save);
                        }
                });
                Assert.Equal(2, model.HabitatModule.HabitatCriteria.Length);
                Assert.Equal(2, model.HabitatModule.HabHSC.Length);
            }
        }

        /// <summary>
        /// A habitat (HAB) file of one profile and two steps, written by the form as its calculation
        /// writes it, is opened again through the form's Open HAB button: the steps' values come back.
        /// </summary>
        [Fact]
        public void AHabitatFileWrittenByTheFormIsReadBack()
        {
            using (var wq = new WQFormsTests())
            {
                Model model = wq.SavedModel("hab");
                FolderSettings.ModelFolder = model.WorkPath;
                model.HabitatModule.HabitatRun = "RunH";
                var values = new object[] { new[] { new[] { 0.5, 1.5 } }, new[] { new[] { 0.25, 0.75 } }, new[] { 0.1, 0.2 }, new[] { 30.0, 40.0 }, new[] { 500.0, 600.0 } };
                string[] names = { "m_profileTimes", "m_profileValues", "m_stepMeanCriteria", "m_stepVolume", "m_stepArea" };
                object[] read = null;
                Run(() =>
                {
                    using (var form = new frmHabitat(model, MainMenuItems.HabitatAnalysis))
                    {
                        form.Show();
                        var set = new Dictionary<string, object> { { "m_completeMap", false }, { "m_nCells", 1 }, { "m_nSteps", 2 }, { "m_resultTimes", null } };
                        for (int i = 0; i < names.Length; i++) set[names[i]] = values[i];
                        foreach (var f in set)
                            typeof(frmHabitat).GetField(f.Key, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, f.Value);
                        typeof(frmHabitat).GetMethod("create_hab_file", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                        foreach (string name in names)
                            typeof(frmHabitat).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, null);
                        using (AnswerDialogs(Path.Combine(model.WorkPath, "Results", "RunH.hab")))
                            Click(form, "btnFileOpenHabGrd");
                        read = names.Select(n => Field<object>(form, n)).ToArray();
                    }
                });
                Assert.Equal(values, read);
            }
        }

        /// <summary>
        /// On the model of the other habitat job (written by the program and opened again, with its settings
        /// file as the main window opens it), the form opened as the model control tree opens it takes the
        /// entries, saves them through its file dialog and OK; the model is saved and opened again as the main
        /// window does; the module is cleared and a new form opens the file: what its boxes show, its file
        /// box, and then the reopened module's HSC and HCL files, run name and start.
        /// </summary>
        static string[] SaveAndOpen(MainMenuItems item, string name, string save, string open, (string, string)[] entries, string fileBox, Action<Model> clear)
        {
            using (var wq = new WQFormsTests())
            {
                var model = (Model)typeof(WQFormsTests).GetMethod("SavedModel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wq, new object[] { "habitat" });
                FolderSettings.ModelFolder = model.WorkPath;
                string file = Path.Combine(model.WorkPath, "habitat", name);
                string[] shown = null, kept = null;
                string config = Path.Combine(model.WorkPath, model.ConfigurationFileName);
                Run(() =>
                {
                    new EE_Config(model).ReadFromFile(config);
                    using (var form = new frmHabitat(model, item))
                    {
                        form.Show();
                        foreach (var (box, text) in entries)
                            if (Field<Control>(form, box) is ComboBox combo)
                                combo.SelectedIndex = combo.FindStringExact(text);
                            else
                                Field<Control>(form, box).Text = text;
                        using (AnswerDialogs(file))
                            Click(form, save);
                        Click(form, "btnOK");
                    }
                    new EE_Config(model).WriteToFile(config);
                    WQFormsTests.Save(model, model.WorkPath);
                    model = WQFormsTests.Open(model.WorkPath);
                    new EE_Config(model).ReadFromFile(config);
                    HabitatModule h = model.HabitatModule;
                    kept = new[] { h.HSCSettings, h.HCLSettings, h.HabitatRun, h.HabStart.ToString() };
                    clear(model);
                    model.HabitatModule.HabitatRun = "";
                    using (var form = new frmHabitat(model, item))
                    {
                        form.Show();
                        using (AnswerDialogs(file))
                            Click(form, open);
                        shown = entries.Select(e => Field<Control>(form, e.Item1).Text).Concat(new[] { Field<Control>(form, fileBox).Text }).ToArray();
                    }
                });
                return shown.Concat(kept).ToArray();
            }
        }

        static void Run(Action action)
        {
            Exception error = null;
            var t = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw new Exception(error.ToString());
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static void Click(Form form, string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Control>(form, button), new object[] { EventArgs.Empty });
        }

        /// <summary>Answers each modal dialog once: a file dialog takes the file and its Open/Save button, any other is closed.</summary>
        static System.Windows.Forms.Timer AnswerDialogs(string file)
        {
            var answered = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                    if (f.Modal && f.Visible && answered.Add(f))
                        f.BeginInvoke((Action)(() =>
                        {
                            var controls = All(f).ToList();
                            var name = controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                            var ok = controls.OfType<Button>().FirstOrDefault(b => b.Text.Contains("Open") || b.Text.Contains("Save"));
                            if (name != null && ok != null)
                            {
                                name.Text = file;
                                ok.PerformClick();
                            }
                            else
                                f.Close();
                        }));
            };
            timer.Start();
            return timer;
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                    yield return child;
            }
        }
    }
}
