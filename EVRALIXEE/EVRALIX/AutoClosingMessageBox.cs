using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// A message box that closes itself after a number of seconds, answering timeoutResult.
    /// </summary>
    public static class AutoClosingMessageBox
    {
        public static DialogResult Show(string text, string caption, int timeout,
            MessageBoxButtons buttons = MessageBoxButtons.OK, DialogResult timeoutResult = DialogResult.None)
        {
            DialogResult[] results;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                default: results = new[] { DialogResult.OK }; break;
            }
            using (var form = new Form())
            using (var timer = new Timer())
            {
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
                layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(400, 0) });
                var row = new FlowLayoutPanel { AutoSize = true };
                foreach (var result in results)
                {
                    row.Controls.Add(new Button { Text = result.ToString(), DialogResult = result });
                }
                layout.Controls.Add(row);
                form.Controls.Add(layout);

                bool timedOut = false;
                timer.Interval = Math.Max(1, timeout * 1000);
                timer.Tick += (s, e) => { timer.Stop(); timedOut = true; form.Close(); };
                timer.Start();
                var answer = form.ShowDialog();
                return timedOut ? timeoutResult : answer;
            }
        }
    }
}
