using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Edits an overlay layer: name, line pen, and whether lines and markers are drawn.
    /// </summary>
    public class frmOverlayLayer : Form
    {
        private OverlayLayer m_layer;
        private TextBox txtName;
        private LineSettings lsLine;
        private CheckBox chkShowLines, chkShowMarkers;
        private Button btnOK, btnCancel;

        public frmOverlayLayer(OverlayLayer layer)
        {
            m_layer = layer;
            InitializeComponent();
            txtName.Text = layer.Name;
            if (layer.LineStyle != null) lsLine.Style = layer.LineStyle;
            chkShowLines.Checked = layer.IsShowLines;
            chkShowMarkers.Checked = layer.IsShowMarkers;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_layer.Name = txtName.Text;
            m_layer.LineStyle = lsLine.Style;
            m_layer.IsShowLines = chkShowLines.Checked;
            m_layer.IsShowMarkers = chkShowMarkers.Checked;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Controls.Add(new Label { Text = "Name", Location = new Point(10, 14), AutoSize = true });
            txtName = new TextBox { Name = "txtName", Location = new Point(60, 10), Width = 200 };
            lsLine = new LineSettings { Caption = "Line", Location = new Point(10, 40), Name = "lsLine" };
            chkShowLines = new CheckBox { Text = "Show lines", Location = new Point(10, lsLine.Bottom + 8), Name = "chkShowLines" };
            chkShowMarkers = new CheckBox { Text = "Show markers", Location = new Point(130, lsLine.Bottom + 8), Name = "chkShowMarkers" };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(10, chkShowLines.Bottom + 10) };
            btnOK.Click += btnOK_Click;
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(95, btnOK.Top) };
            Controls.AddRange(new Control[] { txtName, lsLine, chkShowLines, chkShowMarkers, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(Math.Max(lsLine.Right, 270) + 10, btnOK.Bottom + 10);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "Overlay Layer";
            ResumeLayout(false);
        }
    }
}
