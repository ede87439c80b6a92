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
    /// The habitat form's settings file job (frmHabitat.2/.3/.4): a suitability curve entered in the
    /// form is saved to a habitat settings (HSC) file through the form's Save button and its file
    /// dialog, and the form's Open button reads it back into the curve slots on the same model.
    /// </summary>
    public class HabitatSettingsFileTests
    {
        [Fact]
        public void ASuitabilityCurveSavedToTheSettingsFileIsReadBackIntoTheForm()
        {
            using (var wq = new WQFormsTests())
            {
                // the model of the other habitat job: written by the program and opened again
                var model = (Model)typeof(WQFormsTests).GetMethod("SavedModel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wq, new object[] { "hsc" });
                FolderSettings.ModelFolder = model.WorkPath;
                string file = Path.Combine(model.WorkPath, "habitat", "curves.hsc");
                string[] shown = null;
                Run(() =>
                {
                    // as the model control tree opens it for the habitat suitability analysis
                    using (var form = new frmHabitat(model, MainMenuItems.HabitatSuitabilityAnalysis))
                    {
                        form.Show();
                        Field<ComboBox>(form, "cmbParameter1").SelectedIndex = 2;
                        Field<TextBox>(form, "txtParameter1HSC").Text = "0,0;1.5,1";
                        Field<TextBox>(form, "txtParameter1HSCDegs").Text = "1:2";
                        Field<TextBox>(form, "txtHabTitle").Text = "RunH";
                        Field<TextBox>(form, "txtHabStart").Text = "0.25";
                        using (AnswerDialogs(file))
                            Click(form, "cmdSaveHSC");
                    }
                    model.HabitatModule.HabHSC = null;
                    model.HabitatModule.HabitatRun = "";
                    using (var form = new frmHabitat(model, MainMenuItems.HabitatSuitabilityAnalysis))
                    {
                        form.Show();
                        using (AnswerDialogs(file))
                            Click(form, "cmdReadHSC");
                        shown = new[] { "cmbParameter1", "txtParameter1HSC", "txtParameter1HSCDegs", "txtHabTitle", "txtHabStart", "txtHabSet" }
                            .Select(name => Field<Control>(form, name).Text).ToArray();
                    }
                });
                Assert.True(File.Exists(file));
                Assert.Equal(new[] { "Velocity", "0,0;1.5,1", "1:2", "RunH", "0.25", file }, shown);
                Assert.Equal(1, model.HabitatModule.HabHSC.Length);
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
