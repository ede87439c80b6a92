using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// The report editor's HTML control. There is no HTML engine here, so the HTML source itself
    /// is edited as text.
    /// </summary>
    public class TinyMCE : UserControl
    {
        private TextBox txtHtml;

        public string HtmlContent
        {
            get { return txtHtml.Text; }
            set { txtHtml.Text = value ?? ""; }
        }

        public TinyMCE()
        {
            txtHtml = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Name = "txtHtml" };
            Controls.Add(txtHtml);
        }

        /// <summary>
        /// Makes the editor ready; the text box needs nothing more.
        /// </summary>
        public void CreateEditor()
        {
        }
    }
}
