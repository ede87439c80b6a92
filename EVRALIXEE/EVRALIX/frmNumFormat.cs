using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Picks a .NET number format: its kind (fixed, exponential, general, number with group
    /// separators) and its digits, e.g. "F3"; where the caller allows it, "Auto" leaves the
    /// format to the caller (IsAuto).
    /// </summary>
    public class frmNumFormat : Form
    {
        private static readonly string[] s_kinds = { "F", "E", "G", "N" };
        private static readonly string[] s_names = { "Fixed point", "Exponential", "General", "Number" };

        private ComboBox cboKind;
        private NumericUpDown numDigits;
        private CheckBox chkAuto;
        private Label lblSample;

        public frmNumFormat(string format, bool showAuto)
        {
            InitializeComponent();
            chkAuto.Visible = showAuto;
            string f = (format ?? "").Trim().ToUpperInvariant();
            int kind = f.Length > 0 ? Array.IndexOf(s_kinds, f.Substring(0, 1)) : -1;
            cboKind.SelectedIndex = kind >= 0 ? kind : 0;
            int digits;
            numDigits.Value = kind >= 0 && int.TryParse(f.Substring(1), out digits) ? Math.Max(0, Math.Min(15, digits)) : 3;
            UpdateSample();
        }

        /// <summary>The chosen format, e.g. "F3".</summary>
        public string Format
        {
            get { return s_kinds[Math.Max(0, cboKind.SelectedIndex)] + ((int)numDigits.Value).ToString(); }
        }

        public bool IsAuto
        {
            get { return chkAuto.Visible && chkAuto.Checked; }
        }

        private void UpdateSample()
        {
            lblSample.Text = (12345.6789).ToString(Format);
            cboKind.Enabled = numDigits.Enabled = !IsAuto;
        }

        private void InitializeComponent()
        {
            cboKind = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 10), Width = 130, Name = "cboKind" };
            cboKind.Items.AddRange(s_names);
            numDigits = new NumericUpDown { Location = new Point(150, 10), Width = 50, Minimum = 0, Maximum = 15, Name = "numDigits" };
            chkAuto = new CheckBox { Text = "Auto", Location = new Point(10, 40), AutoSize = true, Name = "chkAuto" };
            lblSample = new Label { Location = new Point(80, 42), AutoSize = true, Name = "lblSample" };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(10, 70), Name = "btnOK" };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(btnOK.Right + 10, 70), Name = "btnCancel" };
            cboKind.SelectedIndexChanged += (s, e) => UpdateSample();
            numDigits.ValueChanged += (s, e) => UpdateSample();
            chkAuto.CheckedChanged += (s, e) => UpdateSample();
            Controls.AddRange(new Control[] { cboKind, numDigits, chkAuto, lblSample, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(Math.Max(numDigits.Right, btnCancel.Right) + 10, btnOK.Bottom + 10);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Number Format";
        }
    }
}
