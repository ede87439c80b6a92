using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The data grids' Find (Ctrl+F) and Replace (Ctrl+H) dialog: the text to find, the text to
    /// put in its place and whether every match is replaced.
    /// </summary>
    public class frmDataSearch : RunDialog
    {
        readonly TextBox txtFind, txtReplace;
        readonly CheckBox chkReplaceAll;

        public frmDataSearch() : base("Find and Replace")
        {
            txtFind = Row("Find what", new TextBox { Name = "txtFind" });
            txtReplace = Row("Replace with", new TextBox { Name = "txtReplace" });
            chkReplaceAll = Row("Replace all", new CheckBox { Name = "chkReplaceAll", Checked = true });
        }

        /// <summary>The text to find (set before showing to offer the selected cell's text).</summary>
        public string strFind
        {
            get { return txtFind.Text; }
            set { txtFind.Text = value; }
        }

        public string strReplace
        {
            get { return txtReplace.Text; }
            set { txtReplace.Text = value; }
        }

        public bool replaceAll
        {
            get { return chkReplaceAll.Checked; }
            set { chkReplaceAll.Checked = value; }
        }
    }
}
