/*
 * Adds each completed line of written text to a ListBox as an item stamped with DateTime.Now, then
 * scrolls to it. On '\n' the buffered line goes to _write, through BeginInvoke when called off the
 * list's UI thread, and the buffer is reset.
 */
using EVRALIX;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace EVRALIX
{
    public class ListBoxWriter : System.IO.TextWriter
    {
        private delegate void Delegate(string val);
        private ListBox _list;
        private StringBuilder _sb;

        public ListBoxWriter(ListBox list)
        {
            _sb = new StringBuilder();
            _list = list;
        }
        private void _write(string val)
        {
            // A null list or one without a parent drops the line.
            if (_list == null) return;
            if (_list.Parent == null) return;

            _list.Items.Add(new ComboboxItem(val, DateTime.Now));
            // Setting TopIndex to the last index keeps the newest item visible.
            _list.TopIndex = _list.Items.Count - 1;
            _list.Refresh();
        }

        public override void Write(char value)
        {
            base.Write(value);
            // The newline is appended before the check, so it stays in the item text.
            _sb.Append(value);
            if (value == '\n')
            {
                string str = _sb.ToString();
                if (_list.InvokeRequired)
                {
                    Delegate d = _write;
                    // BeginInvoke queues the call without waiting; str was taken before the buffer
                    // is replaced.
                    _list.BeginInvoke(d, new object[] { str });
                }
                else
                {
                    _write(str);
                }
                _sb = new StringBuilder();
            }
        }

        public override Encoding Encoding => Encoding.UTF8;
    }
}
