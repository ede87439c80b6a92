using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Boundaries ▸ add several boundary groups of the chosen kind in turn, each through the
    /// program's new-group dialogs.
    /// </summary>
    public class frmBcAddBatchGroup : RunDialog
    {
        readonly EFDC.Model m_model;
        readonly MainMenuItems m_kind;
        readonly NumericUpDown numGroups;

        public frmBcAddBatchGroup(EFDC.Model model, MainMenuItems kind) : base("Add Boundary Groups")
        {
            m_model = model;
            m_kind = kind;
            numGroups = Row("Groups to add", new NumericUpDown { Name = "numGroups", Minimum = 1, Maximum = 100, Value = 1 });
        }

        protected override bool Apply()
        {
            for (int i = 0; i < (int)numGroups.Value; i++)
                EE_Boundary.AddNewBcGroup(this, m_model, m_kind);
            return true;
        }
    }
}
