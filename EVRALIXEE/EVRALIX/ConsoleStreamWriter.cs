/*
 * Collects written characters and, at each newline, adds the buffered line to a ListBox on that
 * control's thread, so console output can be shown in a form.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace EVRALIX
{
    public class ConsoleStreamWriter : TextWriter
    {
        private ListBox _output = null;
        StringBuilder _sb = new StringBuilder();
        public ConsoleStreamWriter(ListBox output)
        {
            _output = output;
        }

        public override void Write(char value)
        {
            base.Write(value);
            _sb.Append(value);
            if (value == '\n')
            {
                Action append = () => _output.Items.Add(_sb.ToString());
                // Invoke runs the add on the ListBox's thread; the added item still ends with the
                // newline.
                _output.Invoke(append);
                _sb = new StringBuilder();
            }
        }

        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
