/*
 * Stacks group boxes vertically on the options form and shows or hides the selector, resizing the
 * class group to match.
 */
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmViewOpt : Form
    {
        private int PlaceGroupBelow(GroupBox group, GroupBox above, int spacing, int height = 0)
        {
            group.Visible = true;

            if (height > 0)
            {
                group.Height = height;
            }

            group.Top = above.Top + above.Height + spacing;
            // Returns the next free top, so calls can chain: with above at Top 10, Height 50 and
            // spacing 5, group sits at 65.
            return group.Top + group.Height + spacing;
        }

        private void SetSelectorVisible(bool visible)
        {
            lblToxicOption.Visible = visible;
            cboToxicOption.Visible = visible;
            // When hidden, the group shrinks by the combo box height.
            grpClass.Height = visible ? pnlClassReference.Height : pnlClassReference.Height - cboToxicOption.Height;
        }
    }
}
