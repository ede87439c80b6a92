using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The layout shared by the small dialogs of the model control tree that have no designer
    /// code of their own: rows of a caption and a control, then OK and Cancel.
    /// </summary>
    public class RunDialog : Form
    {
        protected int m_row;
        protected readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Size = new Size(75, 24) };
        protected readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 24) };

        public RunDialog(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += (s, e) => { if (!Apply()) DialogResult = DialogResult.None; };
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            Layout += (s, e) => Place();
        }

        /// <summary>Takes the controls' values into the model; false keeps the dialog open.</summary>
        protected virtual bool Apply() { return true; }

        protected T Row<T>(string caption, T control) where T : Control
        {
            Controls.Add(new Label { Text = caption, Location = new Point(10, 14 + 28 * m_row), AutoSize = true });
            control.Location = new Point(200, 10 + 28 * m_row);
            if (!(control is CheckBox)) control.Width = 180;
            Controls.Add(control);
            m_row++;
            return control;
        }

        void Place()
        {
            ClientSize = new Size(400, 56 + 28 * m_row);
            btnOK.Location = new Point(ClientSize.Width - 170, ClientSize.Height - 34);
            btnCancel.Location = new Point(ClientSize.Width - 88, ClientSize.Height - 34);
        }

        protected static bool Number(TextBox box, out double value)
        {
            if (double.TryParse(box.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out value)) return true;
            MessageBox.Show("Please enter a number: " + box.Text, "Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            box.Focus();
            return false;
        }
    }
}
