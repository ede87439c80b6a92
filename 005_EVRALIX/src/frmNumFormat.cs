using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Number format of a data column or a chart's labels: a style (general, fixed, scientific,
    /// number with separators) and its decimals, or a format typed in; the result is a .NET
    /// numeric format string. With automatic allowed, "Automatic" leaves the choice to the caller
    /// (IsAuto).
    /// </summary>
    public class frmNumFormat : Form
    {
        private static readonly string[] Styles = { "G", "F", "E", "N" };

        private Label lblStyle;
        private ComboBox cboStyle;
        private Label lblDecimals;
        private NumericUpDown nudDecimals;
        private Label lblFormat;
        private TextBox txtFormat;
        private CheckBox chkAuto;
        private Button btnOK;
        private Button btnCancel;
        private bool m_updating;

        public frmNumFormat(string format, bool allowAuto)
        {
            InitializeComponent();
            chkAuto.Visible = allowAuto;
            m_updating = true;
            txtFormat.Text = format ?? "";
            // A format of a style letter and decimals ("F3") selects them; any other stays as typed.
            if (!string.IsNullOrEmpty(format))
            {
                int style = Array.IndexOf(Styles, format.Substring(0, 1).ToUpperInvariant());
                int decimals;
                if (style >= 0 && (format.Length == 1 || int.TryParse(format.Substring(1), out decimals)))
                {
                    cboStyle.SelectedIndex = style;
                    if (format.Length > 1)
                        nudDecimals.Value = Math.Min(nudDecimals.Maximum, int.Parse(format.Substring(1)));
                }
            }
            m_updating = false;
        }

        /// <summary>The numeric format string chosen.</summary>
        public string Format { get { return txtFormat.Text.Trim(); } }

        /// <summary>Whether the caller chooses the format itself.</summary>
        public bool IsAuto { get { return chkAuto.Visible && chkAuto.Checked; } }

        private void Style_Changed(object sender, EventArgs e)
        {
            if (m_updating || cboStyle.SelectedIndex < 0)
                return;
            string style = Styles[cboStyle.SelectedIndex];
            txtFormat.Text = style == "G" ? style : style + ((int)nudDecimals.Value).ToString();
        }

        private void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            cboStyle.Enabled = nudDecimals.Enabled = txtFormat.Enabled = !chkAuto.Checked;
        }

        private void InitializeComponent()
        {
            lblStyle = new Label();
            cboStyle = new ComboBox();
            lblDecimals = new Label();
            nudDecimals = new NumericUpDown();
            lblFormat = new Label();
            txtFormat = new TextBox();
            chkAuto = new CheckBox();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nudDecimals).BeginInit();
            SuspendLayout();
            lblStyle.Text = "Style:";
            lblStyle.SetBounds(12, 15, 70, 20);
            cboStyle.Name = "cboStyle";
            cboStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cboStyle.Items.AddRange(new object[] { "General", "Fixed", "Scientific", "Number" });
            cboStyle.SetBounds(90, 12, 120, 21);
            cboStyle.SelectedIndexChanged += new EventHandler(Style_Changed);
            lblDecimals.Text = "Decimals:";
            lblDecimals.SetBounds(12, 43, 70, 20);
            nudDecimals.Name = "nudDecimals";
            nudDecimals.Minimum = 0;
            nudDecimals.Maximum = 15;
            nudDecimals.SetBounds(90, 41, 60, 20);
            nudDecimals.ValueChanged += new EventHandler(Style_Changed);
            lblFormat.Text = "Format:";
            lblFormat.SetBounds(12, 71, 70, 20);
            txtFormat.Name = "txtFormat";
            txtFormat.SetBounds(90, 68, 120, 20);
            chkAuto.Name = "chkAuto";
            chkAuto.Text = "Automatic";
            chkAuto.SetBounds(12, 96, 100, 20);
            chkAuto.CheckedChanged += new EventHandler(chkAuto_CheckedChanged);
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(54, 126, 75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(135, 126, 75, 23);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(224, 162);
            Controls.AddRange(new Control[] { lblStyle, cboStyle, lblDecimals, nudDecimals, lblFormat, txtFormat, chkAuto, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "frmNumFormat";
            Text = "Number Format";
            ((System.ComponentModel.ISupportInitialize)nudDecimals).EndInit();
            ResumeLayout(false);
        }
    }
}
