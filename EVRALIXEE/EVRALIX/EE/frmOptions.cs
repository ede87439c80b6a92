using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Tools > Options: the date and time patterns of the program's own culture (its numbers stay
    /// invariant, so decimals always use a dot). The main window takes CultureInfo after OK.
    /// </summary>
    public class frmOptions : Form
    {
        private readonly CultureInfo m_culture;
        private TextBox txtDate;
        private TextBox txtTime;
        private TextBox txtDateTime;
        private Label lblSample;

        public frmOptions(frmMain parent)
        {
            InitializeComponent();
            CultureInfo current = parent.CultureInfo ?? CultureInfo.InvariantCulture;
            m_culture = (CultureInfo)current.Clone();
            txtDate.Text = m_culture.DateTimeFormat.ShortDatePattern;
            txtTime.Text = m_culture.DateTimeFormat.LongTimePattern;
            txtDateTime.Text = m_culture.DateTimeFormat.LongDatePattern;
            ShowSample(this, EventArgs.Empty);
        }

        /// <summary>The culture with the patterns typed in.</summary>
        public CultureInfo CultureInfo
        {
            get { return m_culture; }
        }

        private void ShowSample(object sender, EventArgs e)
        {
            try
            {
                DateTime now = DateTime.Now;
                lblSample.Text = now.ToString(txtDate.Text, CultureInfo.InvariantCulture) + "   " + now.ToString(txtTime.Text, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                lblSample.Text = "Invalid pattern";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_culture.DateTimeFormat.ShortDatePattern = txtDate.Text;
            m_culture.DateTimeFormat.LongTimePattern = txtTime.Text;
            m_culture.DateTimeFormat.LongDatePattern = txtDateTime.Text;
        }

        private void InitializeComponent()
        {
            txtDate = new TextBox();
            txtTime = new TextBox();
            txtDateTime = new TextBox();
            lblSample = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            SuspendLayout();
            int y = 12;
            foreach (var row in new[] { Tuple.Create("Date format", txtDate), Tuple.Create("Time format", txtTime), Tuple.Create("Date and time format", txtDateTime) })
            {
                Label label = new Label { Text = row.Item1, AutoSize = true, Location = new Point(12, y + 3) };
                row.Item2.SetBounds(150, y, 180, 20);
                row.Item2.TextChanged += new EventHandler(ShowSample);
                Controls.Add(label);
                Controls.Add(row.Item2);
                y += 28;
            }
            lblSample.SetBounds(12, y + 4, 318, 20);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(174, y + 32, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(255, y + 32, 75, 25);
            Controls.Add(lblSample);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(342, y + 69);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmOptions";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Options";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
