using System;
using System.Windows.Forms;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace SedForms.Tests
{
    // The SEDZLJ job: joins the test project when 007 frmSEDZLJInput is in the build (it waits for
    // EE_Config, see tests/SedForms.Tests/SedForms.Tests.csproj).
    public partial class SedimentFormsTests
    {
        [Fact]
        public void SedZljClassesAndCoresAreEditedSavedAndReadBack()
        {
            Model model = NewModel("sedzlj", m =>
            {
                m.IsCohesiveOn = true;
                m.NSED = 2;
                m.KB = 2;
                m.SedimentBed.NSEDFLUME = 1;
                m.SedZLJ.INCORE = 1;
                m.SedZLJ.NSICM = 2;
                m.SedZLJ.ITBM = 2;
                m.ResizeModuleArrays(m.NDYE, m.NSED, m.NSND, m.NTOX);
                m.SedZLJ.NSXD = 2;
                m.SedZLJ.KB = 2;
                m.SedZLJ.ResizeArray();
            });
            Assert.True(model.SedimentModule.IsSedZLJ);

            OnSta(() =>
            {
                using (var form = new frmSEDZLJInput(null, model))
                {
                    form.Show();
                    // Size classes: Name, D50, TCRE, TCRSUS, DWS; per class TAUCRITE, SCND; the core's
                    // layers: TauC, DryDens, LayerThick, then the mass fraction of each class.
                    Field<DataGridView>(form, "dataGridView1").Rows[1].Cells[2].Value = "120";
                    Field<DataGridView>(form, "dataGridView4").Rows[0].Cells[1].Value = "0.35";
                    var cores = Field<DataGridView>(form, "dgvCores");
                    cores.Rows[0].Cells[3].Value = "0.15";
                    cores.Rows[0].Cells[4].Value = "40";
                    cores.Rows[0].Cells[5].Value = "60";
                    Field<TextBox>(form, "txtMaxDepLimit").Text = "2.5";
                    Click(form, "button1");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                return 0;
            });

            Model read = SaveAndOpen(model, "sedzlj-edited");
            SedZLJModule zlj = read.SedZLJ;
            Assert.Equal(0.35f, zlj.TAUCRITE[0], 4);
            Assert.Equal(2.5f, zlj.MAXDEPLIMIT, 4);
            Assert.Equal(0.15f, zlj.Cores[0].LayerThick[0], 4);
            Assert.Equal(40f, zlj.Cores[0].MassFrac[0, 0], 4);
            Assert.Equal(60f, zlj.Cores[0].MassFrac[0, 1], 4);
            Assert.Equal(120f, model.SedimentModule.Classes[1].D50, 4);
        }

        /// <summary>A SEDZLJ model of one cohesive class, one core and two bed layers; more sets what a test adds.</summary>
        Model OneClassSedZljModel(string name, Action<Model> more = null)
        {
            return NewModel(name, m =>
            {
                m.IsCohesiveOn = true;
                m.NSED = 1;
                m.KB = 2;
                m.SedimentBed.NSEDFLUME = 1;
                m.SedZLJ.INCORE = 1;
                m.ResizeModuleArrays(m.NDYE, m.NSED, m.NSND, m.NTOX);
                m.SedZLJ.NSXD = 1;
                m.SedZLJ.KB = 2;
                m.SedZLJ.ResizeArray();
                more?.Invoke(m);
            });
        }

        [Fact]
        public void SedZljSedimentStartIsSavedAsHydrodynamicSteps()
        {
            Model model = OneClassSedZljModel("sedzlj-start", m =>
            {
                m.Timing.TBEGIN = 0;
                m.Timing.TREF = 86400;
                m.Timing.NTSPTC = 100;
            });

            OnSta(() =>
            {
                using (var form = new frmSEDZLJInput(null, model))
                {
                    form.Show();
                    // Sediment starts 2 days in: 2 days of 100 steps a day.
                    Field<TextBox>(form, "txt_SedSteadyState").Text = "2";
                    Click(form, "button1");
                }
                return 0;
            });
            Assert.Equal(200, SaveAndOpen(model, "sedzlj-start-saved").SedZLJ.ISEDTIME);
        }

        [Fact]
        public void SedZljCoreWetDensityStaysAsKeysArePressedInTheErosionGrid()
        {
            // Dry density 1.325 of solids 2.65 in water 1: half solids, so wet density 1.825.
            Model model = OneClassSedZljModel("sedzlj-wetdens", m =>
            {
                SedZLJCore core = m.SedZLJ.Cores[0];
                core.SedDens = 2.65f;
                core.WaterDens = 1;
                core.DryDens = new[] { 1.325f, 1.325f };
                core.WetDens = new[] { 1.825f, 1.825f };
            });

            float[] wet = OnSta(() =>
            {
                using (var form = new frmSEDZLJInput(null, model))
                {
                    form.Show();
                    var grid = Field<DataGridView>(form, "dgERateSummary");
                    for (int i = 0; i < 2; i++)
                        typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
                    return Field<SedZLJCore>(form, "m_core").WetDens;
                }
            });
            Assert.Equal(1.825f, wet[0], 4);
            Assert.Equal(1.825f, wet[1], 4);
        }

        [Fact]
        public void SedZljClassCountRaisedIsSaved()
        {
            Model model = OneClassSedZljModel("sedzlj-classes");

            OnSta(() =>
            {
                using (var form = new frmSEDZLJInput(null, model))
                using (var answer = new Timer { Interval = 200 })
                {
                    form.Show();
                    // OK asks whether to go on with the new class count: the timer says OK.
                    answer.Tick += (s, e) =>
                    {
                        foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                            if (open != form) open.DialogResult = DialogResult.OK;
                    };
                    answer.Start();
                    Field<TextBox>(form, "txtSedThick").Text = "2";
                    Click(form, "button1");
                    answer.Stop();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                return 0;
            });
            Assert.Equal(2, model.NSED);
            Assert.Equal(2, model.SedimentModule.ClassMax.Length);
            Assert.Equal(2, SaveAndOpen(model, "sedzlj-classes-saved").SedimentModule.Classes.Count);
        }
    }
}
