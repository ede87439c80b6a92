using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Converts the heights of a DEM layer to scale * height + offset.
    /// </summary>
    public class frmConvertDemHeight : Form
    {
        private DemLayer m_layer;
        private TextBox txtScale, txtOffset;
        private Button btnOK, btnCancel;

        public frmConvertDemHeight(DemLayer layer)
        {
            m_layer = layer;
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            float scale, offset;
            if (!float.TryParse(txtScale.Text, out scale) || !float.TryParse(txtOffset.Text, out offset))
            {
                MessageBox.Show("Scale and offset must be numbers.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }
            m_layer.ConvertHeight(scale, offset);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Controls.Add(new Label { Text = "Scale", Location = new Point(10, 14), AutoSize = true });
            txtScale = new TextBox { Name = "txtScale", Text = "1", Location = new Point(70, 10), Width = 120 };
            Controls.Add(new Label { Text = "Offset", Location = new Point(10, 42), AutoSize = true });
            txtOffset = new TextBox { Name = "txtOffset", Text = "0", Location = new Point(70, 38), Width = 120 };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(30, 72) };
            btnOK.Click += btnOK_Click;
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(115, 72) };
            Controls.AddRange(new Control[] { txtScale, txtOffset, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(205, 106);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "Convert DEM Heights";
            ResumeLayout(false);
        }
    }
}
