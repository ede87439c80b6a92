using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Window > Arrange Windows: the chosen windows (those given, else all the main window's child
    /// windows) are laid out in a grid of rows and columns over the given area.
    /// </summary>
    public class frmWinMan : Form
    {
        private readonly Rectangle m_area;
        private CheckedListBox lstWindows;
        private NumericUpDown nudRows;
        private NumericUpDown nudCols;

        public frmWinMan(frmMain parent, Rectangle area, object[] forms)
        {
            InitializeComponent();
            m_area = area;
            IEnumerable<object> windows = forms ?? (IEnumerable<object>)parent.MdiChildren;
            foreach (object window in windows)
            {
                Form form = window as Form;
                if (form != null && form.Visible)
                    lstWindows.Items.Add(new WindowEntry(form), true);
            }
            int n = Math.Max(1, lstWindows.Items.Count);
            nudCols.Value = (int)Math.Ceiling(Math.Sqrt(n));
            nudRows.Value = (int)Math.Ceiling(n / (double)nudCols.Value);
        }

        private class WindowEntry
        {
            public readonly Form Form;
            public WindowEntry(Form form) { Form = form; }
            public override string ToString() { return Form.Text; }
        }

        /// <summary>Places the checked windows row by row, each in one cell of the grid.</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            int rows = (int)nudRows.Value, cols = (int)nudCols.Value;
            int width = m_area.Width / cols, height = m_area.Height / rows;
            int index = 0;
            foreach (WindowEntry entry in lstWindows.CheckedItems)
            {
                if (index >= rows * cols) break;
                Form form = entry.Form;
                form.WindowState = FormWindowState.Normal;
                form.SetBounds(m_area.Left + (index % cols) * width, m_area.Top + (index / cols) * height, width, height);
                index++;
            }
        }

        private void InitializeComponent()
        {
            lstWindows = new CheckedListBox();
            nudRows = new NumericUpDown();
            nudCols = new NumericUpDown();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            SuspendLayout();
            lstWindows.CheckOnClick = true;
            lstWindows.SetBounds(12, 12, 300, 150);
            Controls.Add(new Label { Text = "Rows", AutoSize = true, Location = new Point(12, 176) });
            nudRows.SetBounds(60, 173, 50, 20);
            nudRows.Minimum = 1;
            Controls.Add(new Label { Text = "Columns", AutoSize = true, Location = new Point(130, 176) });
            nudCols.SetBounds(190, 173, 50, 20);
            nudCols.Minimum = 1;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(156, 205, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(237, 205, 75, 25);
            Controls.AddRange(new Control[] { lstWindows, nudRows, nudCols, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(324, 242);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmWinMan";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Arrange Windows";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
