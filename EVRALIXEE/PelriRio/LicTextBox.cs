using System;
using System.Windows.Forms;

namespace PelriRio
{
    /// <summary>
    /// A licence-code box that hands a paste (Ctrl+V, Shift+Insert or the paste message) to its
    /// Pasted handlers instead of pasting, so that a whole code fills all the boxes.
    /// </summary>
    public class LicTextBox : TextBox
    {
        private const int WM_PASTE = 0x0302;

        public event EventHandler<ClipboardEventArgs> Pasted;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.V) || keyData == (Keys.Shift | Keys.Insert))
            {
                OnPasted();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE)
                OnPasted();
            else
                base.WndProc(ref m);
        }

        private void OnPasted()
        {
            Pasted?.Invoke(this, new ClipboardEventArgs());
        }
    }

    public class ClipboardEventArgs : EventArgs
    {
    }
}
