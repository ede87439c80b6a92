/*
 * Shows only the latest completed line of written text in a Label. Characters collect in a buffer
 * until '\n', which replaces the label text and clears the buffer; '\r' is dropped.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace EVRALIX
{
    public class LabelWriter : System.IO.TextWriter
    {
        private delegate void Delegate(string val);
        private Label _label;
        private StringBuilder _sb;

        public LabelWriter(Label label)
        {
            _sb = new StringBuilder();
            _label = label;
        }

        public override void Write(char value)
        {
            base.Write(value);
            if (value == '\n')
            {
                _label.Text = _sb.ToString();
                _sb = new StringBuilder();
                _label.Invalidate();
                // Processes pending window messages so the label repaints before Write returns.
                Application.DoEvents();
            }
            else if (value != '\r')
            {
                _sb.Append(value);
            }
        }

        public override Encoding Encoding => Encoding.UTF8;
    }
}
