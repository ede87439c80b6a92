using System.Globalization;
using System.Windows.Forms;

namespace EVRALIX.EE.Charts
{
    /// <summary>
    /// The model control window's field view: it keeps the window, the model and the culture it
    /// was made for, and the field last chosen in the window's tree.
    /// </summary>
    public class ucChart : UserControl
    {
        readonly Form m_owner;
        readonly EFDC.Model m_model;
        CultureInfo m_culture;

        public MainMenuItems Field { get; private set; }

        public ucChart(Form owner, EFDC.Model model, CultureInfo culture)
        {
            m_owner = owner;
            m_model = model;
            m_culture = culture;
        }

        /// <summary>
        /// Makes the field chosen in the tree the current one, with its node selected, before the
        /// window shows the field's report.
        /// </summary>
        public void SelectField(MainMenuItems field, TreeNode node, CultureInfo culture)
        {
            Field = field;
            m_culture = culture;
            if (node != null && node.TreeView != null) node.TreeView.SelectedNode = node;
        }
    }
}
