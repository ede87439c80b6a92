using System.Linq;
using System.Windows.Forms;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace SedForms.Tests
{
    // The SEDZLJ dialog's core mapping (its pieces .4/.Layout): each cell takes the nearest core
    // that has a place, and the cells' cores are saved and read back.
    public partial class SedimentFormsTests
    {
        [Fact]
        public void SedZljCellsTakeTheNearestCoreSavedAndReadBack()
        {
            Model model = NewModel("sedzlj-cores", m =>
            {
                m.IsCohesiveOn = true;
                m.NSED = 1;
                m.KB = 2;
                m.SedimentBed.NSEDFLUME = 1;
                m.SedZLJ.INCORE = 2;
                m.SedZLJ.NSICM = 1;
                m.SedZLJ.ITBM = 2;
                m.ResizeModuleArrays(m.NDYE, m.NSED, m.NSND, m.NTOX);
                m.SedZLJ.NSXD = 1;
                m.SedZLJ.KB = 2;
                m.SedZLJ.ResizeArray();
                // Cells are 100 m squares with centres at 350, 450 and 550 m each way.
                m.SedZLJ.Cores[0].X = m.SedZLJ.Cores[0].Y = 340;
                m.SedZLJ.Cores[1].X = m.SedZLJ.Cores[1].Y = 560;
            });
            Assert.Equal(560.0, model.SedZLJ.Cores[1].X, 3);

            OnSta(() =>
            {
                using (var form = new frmSEDZLJInput(null, model))
                using (var closer = new Timer { Interval = 200 })
                {
                    form.Show();
                    // The mapping ends with a message box: the timer answers it.
                    closer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                            open.Close();
                    };
                    closer.Start();
                    Field<RadioButton>(form, "optCoreAssignmentDist").Checked = true;
                    Click(form, "btnApplyCoreMapping");
                    closer.Stop();
                    Click(form, "button1");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                return 0;
            });

            Model read = SaveAndOpen(model, "sedzlj-cores-mapped");
            Assert.Equal(0, read.SedZLJ.SNL_CoreAssignment);
            foreach (Cell cell in read.Grid.Cells)
            {
                // Cells on the diagonal between the cores are as near to both: they keep the first.
                Assert.Equal(cell.Col + cell.Row <= 8 ? 1 : 2, read.SedZLJ.LCORENO[cell.ID - 1]);
            }
        }
    }
}
