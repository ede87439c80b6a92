using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// The grid options of a profile or vertical-slice chart (007 frmLProfile's and the main
    /// window's grid layer): whether the cell grid is drawn, and its line colour and width
    /// (ChartProfile.ShowGrid and LineStyle). The profile is changed on OK only.
    /// </summary>
    public class frmGridOptions_2DV : Form
    {
        private readonly ChartProfile m_profile;
        private CheckBox chkShowGrid;
        private Label lblColor;
        private Button btnColor;
        private Label lblWidth;
        private NumericUpDown nudWidth;
        private Button btnOK;
        private Button btnCancel;

        public frmGridOptions_2DV(ChartProfile profile)
        {
            m_profile = profile;
            InitializeComponent();
            Pen pen = profile.LineStyle;
            chkShowGrid.Checked = profile.ShowGrid;
            btnColor.BackColor = pen != null ? pen.Color : Color.Black;
            nudWidth.Value = pen != null ? Math.Max(nudWidth.Minimum, Math.Min(nudWidth.Maximum, (decimal)pen.Width)) : 1;
        }

        private void InitializeComponent()
        {
            chkShowGrid = new CheckBox { Name = "chkShowGrid", Text = "Show grid", Location = new Point(12, 12), AutoSize = true };
            lblColor = new Label { Text = "Line color", Location = new Point(12, 44), AutoSize = true };
            btnColor = new Button { Name = "btnColor", Location = new Point(100, 40), Size = new Size(60, 22), FlatStyle = FlatStyle.Flat };
            lblWidth = new Label { Text = "Line width", Location = new Point(12, 74), AutoSize = true };
            nudWidth = new NumericUpDown { Name = "nudWidth", Location = new Point(100, 70), Width = 60, Minimum = 1, Maximum = 10 };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(12, 110), DialogResult = DialogResult.OK };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(96, 110), DialogResult = DialogResult.Cancel };
            btnColor.Click += btnColor_Click;
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { chkShowGrid, lblColor, btnColor, lblWidth, nudWidth, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(190, 146);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Grid Options";
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog { Color = btnColor.BackColor })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    btnColor.BackColor = dialog.Color;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_profile.ShowGrid = chkShowGrid.Checked;
            m_profile.LineStyle = new Pen(btnColor.BackColor, (float)nudWidth.Value);
        }
    }
}
