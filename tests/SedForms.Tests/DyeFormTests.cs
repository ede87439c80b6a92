using System.Collections.Generic;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace SedForms.Tests
{
    // The dye job: joins the test project when 007 frmDye is in the build (it waits for
    // frmInterpClass and EE_BoundaryDataEdit, see tests/SedForms.Tests/SedForms.Tests.csproj).
    public partial class SedimentFormsTests
    {
        /// <summary>Dye on, with two dye classes.</summary>
        static void TwoDyes(Model m)
        {
            m.IsDyeOn = true;
            m.NDYE = 2;
            m.ResizeModuleArrays(m.NDYE, m.NSED, m.NSND, m.NTOX);
        }

        [Fact]
        public void DyeClassesAreEditedSavedAndReadBack()
        {
            Model model = NewModel("dye", TwoDyes);
            Assert.Equal(2, model.DyeModule.Classes.Count);

            OnSta(() =>
            {
                using (var form = new frmDye(null, null, model))
                {
                    form.Show();
                    // The second dye: its decay rate at 20 C (KRATE0) and its settling.
                    var grid = Field<DataGridView>(form, "dgvData");
                    grid.Rows[1].Cells[3].Value = "0.35";
                    grid.Rows[1].Cells[7].Value = "1.5";
                    Click(form, "btnOk");
                }
                return 0;
            });

            Assert.Equal(0.35f, model.DyeModule.Classes[1].KRATE0, 4);
            Model read = SaveAndOpen(model, "dye-edited");
            Assert.Equal(2, read.DyeModule.Classes.Count);
            Assert.Equal(0.35f, read.DyeModule.Classes[1].KRATE0, 4);
            Assert.Equal(1.5f, read.DyeModule.Classes[1].SETTLE, 4);
        }

        [Fact]
        public void DyeGridEditsBeforeTheSeriesEditorAreUndoneByCancel()
        {
            Model model = NewModel("dye-cancel", TwoDyes);
            float krate = model.DyeModule.Classes[1].KRATE0;

            OnSta(() =>
            {
                using (var form = new frmDye(null, null, model))
                using (var closer = new Timer { Interval = 200 })
                {
                    form.Show();
                    Field<DataGridView>(form, "dgvData").Rows[1].Cells[3].Value = "0.35";
                    // The boundary series editor is closed as it opens; then the dialog's Cancel.
                    closer.Tick += (s, e) =>
                    {
                        foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                            if (open != form) open.Close();
                    };
                    closer.Start();
                    Click(form, "btIvar");
                    closer.Stop();
                    Click(form, "btnCancel");
                }
                return 0;
            });

            Assert.Equal(krate, model.DyeModule.Classes[1].KRATE0);
        }

        [Fact]
        public void AProfileApplyAfterXyzFilesLeavesTheValues()
        {
            Model model = NewModel("interp-profile", m => { });
            float[][][] results = OnSta(() =>
            {
                var values = new float[1][][];
                values[0] = new float[model.Grid.LC][];
                for (int i = 0; i < model.Grid.LC; i++) values[0][i] = new[] { 5f, 5f };
                using (var form = new frmInterpClass<string>(model.Grid, values, new List<string> { "Dye 1" }, 0, 3))
                using (var closer = new Timer { Interval = 200 })
                {
                    form.Show();
                    Application.DoEvents();
                    // The "interpolated" message is answered by the timer.
                    closer.Tick += (s, e) =>
                    {
                        foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                            if (open != form) open.Close();
                    };
                    closer.Start();
                    // An XYZ file as the Add button lists it in XYZ mode, then the vertical profile mode.
                    Field<List<object>>(form, "m_data").Add(new OverlayLayer(1, false));
                    Field<RadioButton>(form, "radProfile").Checked = true;
                    Click(form, "btnApply");
                    Click(form, "btnOK");
                    closer.Stop();
                    return form.Results;
                }
            });
            Assert.All(results[0], cell => Assert.Equal(new[] { 5f, 5f }, cell));
        }
    }
}
