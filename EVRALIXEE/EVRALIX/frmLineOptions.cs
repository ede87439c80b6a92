using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Edits a line pen (colour, dash style, weight) in place, and whether the line is shown.
    /// </summary>
    public class frmLineOptions : Form
    {
        private Pen m_pen;
        private LineSettings lineSettings;
        private CheckBox chkVisible;
        private Button btnOK;
        private Button btnCancel;

        public bool IsVisible { get { return chkVisible.Checked; } }

        public frmLineOptions(Pen pen, bool visible)
        {
            InitializeComponent();
            m_pen = pen;
            if (m_pen != null) lineSettings.Style = m_pen;
            chkVisible.Checked = visible;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Reading Style copies the shown colour, dash and weight into the same pen.
            if (m_pen != null) m_pen = lineSettings.Style;
        }

        private void InitializeComponent()
        {
            lineSettings = new LineSettings();
            chkVisible = new CheckBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lineSettings.Caption = "Line";
            lineSettings.Location = new Point(10, 10);
            lineSettings.Name = "lineSettings";
            chkVisible.Text = "Visible";
            chkVisible.Location = new Point(10, lineSettings.Bottom + 8);
            chkVisible.Name = "chkVisible";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(10, chkVisible.Bottom + 8);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(btnOK.Right + 10, btnOK.Top);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lineSettings, chkVisible, btnOK, btnCancel });
            ClientSize = new Size(Math.Max(lineSettings.Right, btnCancel.Right) + 10, btnOK.Bottom + 10);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Line Options";
            ResumeLayout(false);
        }
    }
}
