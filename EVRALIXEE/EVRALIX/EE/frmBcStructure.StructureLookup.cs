using System;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Allows editing of a boundary group
    /// </summary>
    public partial class frmBcStructure : Form
    {
        #region Structure Methods
        /// <summary>
        /// This function determines if a control structure has the name of the selected structure
        /// </summary>
        /// <param name="a"> The contorl structure</param>
        /// <returns></returns>
        private bool _det_structure_exists(HydraulicStructure a)
        {
            // Compares ordinally and case-sensitively with the list's current text, so names
            // differing only in case or surrounding spaces do not match. Throws if the structure
            // has no name.
            return a.Name.Equals(cbxCtlStruct.Text);
        }

        /// <summary>
        /// This function determines if the ID passed in is the ID of the passed in boundary group
        /// </summary>
        /// <param name="a">A boundary group</param>
        /// <returns>ture if they are the same</returns>
        private bool _has_the_same_ID(BoundaryGroup a)
        {
            // Uses Equals on the ID against the group being edited, which fits as a predicate for
            // finding that group in a list.
            return a.ID.Equals(m_group.ID);
        }
        private bool _has_the_same_ID2(BoundaryGroup a)
        {
            // Same test written with the equality operator.
            return a.ID == m_group.ID;
        }
        #endregion
    }
}
