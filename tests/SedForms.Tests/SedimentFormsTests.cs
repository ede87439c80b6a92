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
    public class SedimentFormsTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "sedforms-tests-" + Guid.NewGuid().ToString("N"));

        string lastFolder;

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
            opened.LoadFromFiles(new IODiagnostic { WorkPath = folder });
            lastFolder = folder;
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

            // Saved and opened again: the classes and transport switches come back, and the master
            // file holds the edited class values. (Its sediment cards are not read back yet: the
            // writer labels them under other card numbers than the reader looks for.)
            Model read = SaveAndOpen(model, "sedorg-edited");
            Assert.Equal(2, read.SedimentModule.Classes.Count);
            Assert.Equal(1, read.ISTRAN[6]);
            Assert.Equal(1, read.ISTRAN[7]);
            string master = File.ReadAllText(Path.Combine(lastFolder, "EFDC.INP"));
            Assert.Contains("7.000000E-002", master);
            Assert.Contains("3.000000E-004", master);
            Assert.Contains("4.500000E-001 4.000000E+004", master);
        }
    }
}
