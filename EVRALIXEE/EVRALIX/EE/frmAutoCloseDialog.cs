using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// A yes/no question that closes itself after the given number of seconds; an unanswered
    /// question ends as Cancel.
    /// </summary>
    public class frmAutoCloseDialog : Form
    {
        private readonly Timer timer = new Timer();
        private int secondsLeft;
        private readonly string question;
        private readonly Label label = new Label();

        private frmAutoCloseDialog(string text, string caption, int seconds)
        {
            question = text;
            secondsLeft = seconds;
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 120);
            label.SetBounds(12, 12, 396, 60);
            Button yes = new Button { Text = "&Yes", DialogResult = DialogResult.Yes };
            Button no = new Button { Text = "&No", DialogResult = DialogResult.No };
            yes.SetBounds(252, 84, 75, 25);
            no.SetBounds(333, 84, 75, 25);
            Controls.AddRange(new Control[] { label, yes, no });
            AcceptButton = yes;
            CancelButton = no;
            ShowCountdown();
            timer.Interval = 1000;
            timer.Tick += (s, e) =>
            {
                if (--secondsLeft > 0)
                {
                    ShowCountdown();
                    return;
                }
                timer.Stop();
                Close();
            };
            timer.Start();
        }

        private void ShowCountdown()
        {
            label.Text = string.Format("{0}\n\n(closes in {1} s)", question, secondsLeft);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, int seconds)
        {
            using (frmAutoCloseDialog dialog = new frmAutoCloseDialog(text, caption, seconds))
            {
                dialog.ShowDialog(owner);
                return dialog.DialogResult;
            }
        }
    }
}
