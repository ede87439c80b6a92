using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Display options of the cell map (frmCellMap's Options button): what the map shows (active
    /// and inactive cells, cell codes or the sub-domains), the label steps along I and J, the
    /// regular or true-shape cell drawing, and the colours of active cells, inactive cells and the
    /// domain line. OK writes them to the layer.
    /// </summary>
    public class frmCellMapOptions : Form
    {
        private readonly EFDC.CellMap m_layer;
        private ComboBox cboView;
        private NumericUpDown nudStepI;
        private NumericUpDown nudStepJ;
        private CheckBox chkRegular;
        private Button btnActive;
        private Button btnInactive;
        private Button btnDomain;
        private Button btnOK;
        private Button btnCancel;

        public frmCellMapOptions(EFDC.CellMap layer)
        {
            m_layer = layer;
            InitializeComponent();
            cboView.SelectedIndex = Math.Max(0, Math.Min(2, layer.ViewOption));
            nudStepI.Value = Math.Max(1, Math.Min((int)nudStepI.Maximum, layer.StepI));
            nudStepJ.Value = Math.Max(1, Math.Min((int)nudStepJ.Maximum, layer.StepJ));
            chkRegular.Checked = layer.IsRegular;
            btnActive.BackColor = layer.ActiveCell;
            btnInactive.BackColor = layer.InactiveCell;
            btnDomain.BackColor = layer.DomainLine;
        }

        private void InitializeComponent()
        {
            Text = "Cell Map Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 250);

            int y = 12;
            cboView = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, y), Width = 155 };
            cboView.Items.AddRange(new object[] { "Active/Inactive Cells", "Cell Codes", "Sub-Domains" });
            AddRow("Show:", cboView, ref y);
            nudStepI = new NumericUpDown { Minimum = 1, Maximum = 10000, Location = new Point(130, y), Width = 70 };
            AddRow("Label Step I:", nudStepI, ref y);
            nudStepJ = new NumericUpDown { Minimum = 1, Maximum = 10000, Location = new Point(130, y), Width = 70 };
            AddRow("Label Step J:", nudStepJ, ref y);
            chkRegular = new CheckBox { Text = "Regular Cells", Location = new Point(130, y), AutoSize = true };
            AddRow("", chkRegular, ref y);
            btnActive = ColorButton(y);
            AddRow("Active Cell:", btnActive, ref y);
            btnInactive = ColorButton(y);
            AddRow("Inactive Cell:", btnInactive, ref y);
            btnDomain = ColorButton(y);
            AddRow("Domain Line:", btnDomain, ref y);

            btnOK = new Button { Text = "OK", Location = new Point(130, y + 6), Width = 75 };
            btnCancel = new Button { Text = "Cancel", Location = new Point(210, y + 6), Width = 75, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void AddRow(string label, Control control, ref int y)
        {
            Controls.Add(new Label { Text = label, Location = new Point(12, y + 3), AutoSize = true });
            Controls.Add(control);
            y += 28;
        }

        private Button ColorButton(int y)
        {
            Button b = new Button { Location = new Point(130, y), Width = 70, FlatStyle = FlatStyle.Flat };
            b.Click += (s, e) =>
            {
                using (ColorDialog dlg = new ColorDialog { Color = b.BackColor })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        b.BackColor = dlg.Color;
                }
            };
            return b;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_layer.StepI = (int)nudStepI.Value;
            m_layer.StepJ = (int)nudStepJ.Value;
            m_layer.ActiveCell = btnActive.BackColor;
            m_layer.InactiveCell = btnInactive.BackColor;
            m_layer.DomainLine = btnDomain.BackColor;
            m_layer.IsRegular = chkRegular.Checked;
            m_layer.ViewOption = cboView.SelectedIndex;
            DialogResult = DialogResult.OK;
        }
    }
}
