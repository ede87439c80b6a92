/*
 * Predicates compare a drifter position's one-based Group with a zero-based group index, taken
 * from the oil combo selection or a stored field.
 */
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmLPTInputSetting : Form
    {
        private bool IsInSelectedGroup(EVRALIX.EFDC.DrifterPosition a)
        {
            // Selected index 0 matches Group 1; with nothing selected, -1 matches Group 0.
            return a.Group == cmbOil.SelectedIndex + 1;
        }

        private sealed class GroupExcluder
        {
            public int groupIndex;

            internal bool IsOutsideGroup(EVRALIX.EFDC.DrifterPosition x)
            {
                return !(x.Group - 1 == groupIndex);
            }
        }
    }
}
