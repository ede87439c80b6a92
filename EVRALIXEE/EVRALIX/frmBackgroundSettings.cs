using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Picks the tile source of a background (tile) layer.
    /// </summary>
    public class frmBackgroundSettings : Form
    {
        private TileLayer m_layer;
        private ComboBox cboSource;
        private Button btnOK, btnCancel;

        public frmBackgroundSettings(TileLayer layer)
        {
            m_layer = layer;
            InitializeComponent();
            cboSource.DataSource = Enum.GetValues(typeof(TileSourceType));
            if (layer.TileSource != null) cboSource.SelectedItem = layer.TileSource.Id;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cboSource.SelectedItem != null)
                m_layer.SetTileSource((TileSourceType)cboSource.SelectedItem);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Controls.Add(new Label { Text = "Tile source", Location = new Point(10, 14), AutoSize = true });
            cboSource = new ComboBox { Name = "cboSource", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 10), Width = 150 };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(80, 44) };
            btnOK.Click += btnOK_Click;
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(165, 44) };
            Controls.AddRange(new Control[] { cboSource, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(255, 78);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "Background Settings";
            ResumeLayout(false);
        }
    }
}
