/*
 * Shows a TinyMCE control in a dialog for editing HTML. Callers pass content and a flag to the
 * two-argument constructor or to SetControls, which stores the content, picks the window title
 * from the flag and loads the editor. The timer, enabled at a 1 ms interval, reassigns the stored
 * content on each tick until the editor's HtmlContent reads non-null, then stops. OK copies the
 * editor's text back into HTMLContent, while Cancel leaves the stored value as it was passed in.
 */
using System;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmHTMLEditor : Form
    {
        private bool isRunLog;
        private string HTMLCon;

        public bool IsRunLog
        {
            get { return isRunLog; }
            set { isRunLog = value; }
        }


        public string HTMLContent
        {
            get { return HTMLCon; }
        }

        public frmHTMLEditor()
        {
            this.isRunLog = true;
            this.HTMLCon = string.Empty;
            InitializeComponent();

            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            // The editor needs tinyMCE1, which InitializeComponent creates, so this call must come
            // after it.
            this.tinyMCE1.CreateEditor();
        }

        /// <summary>
        /// Chaining to this() builds the controls and the editor before SetControls writes to them.
        /// </summary>
        public frmHTMLEditor(string htmlContent, bool isRunLog) : this()
        {
            SetControls(htmlContent, isRunLog);
        }

        public void SetControls(string htmlContent, bool isRunLog)
        {
            this.HTMLCon = htmlContent;
            this.isRunLog = isRunLog;
            if (isRunLog)
            {
                this.Text = thistring.eCx;
            }
            else
            {
                this.Text = thistring.ZZk2k3HgqFGd1Ayq4Q;
            }

            this.tinyMCE1.HtmlContent = this.HTMLCon;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            this.HTMLCon = this.tinyMCE1.HtmlContent;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.tinyMCE1.HtmlContent = this.HTMLCon;
            if (tinyMCE1.HtmlContent != null)
            {
                timer1.Stop();
            }
        }

        private void frmHTMLEditor_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
            // Cancelling keeps the form from entering its help cursor mode once help has been
            // shown.
            e.Cancel = true;
        }

        private void frmMenuEditor_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control c = sender as Control;
            CommonLib.ShowHelp(this);
            hlpevent.Handled = true;
        }


        private void CancelButton_Click(object sender, EventArgs e)
        {

        }
    }
}
