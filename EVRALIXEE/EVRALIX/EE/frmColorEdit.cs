using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Tools > Background colour: the colour of the main window's window area (behind the views),
    /// picked and applied on OK.
    /// </summary>
    public class frmColorEdit : Form
    {
        private Panel pnlColor;

        public frmColorEdit()
        {
            InitializeComponent();
        }

        private MdiClient WindowArea()
        {
            if (Owner == null) return null;
            foreach (Control control in Owner.Controls)
                if (control is MdiClient) return (MdiClient)control;
            return null;
        }

        private void frmColorEdit_Load(object sender, EventArgs e)
        {
            MdiClient area = WindowArea();
            if (area != null) pnlColor.BackColor = area.BackColor;
        }

        private void btnPick_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog { Color = pnlColor.BackColor, FullOpen = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    pnlColor.BackColor = dialog.Color;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            MdiClient area = WindowArea();
            if (area != null) area.BackColor = pnlColor.BackColor;
        }

        private void InitializeComponent()
        {
            pnlColor = new Panel();
            Button btnPick = new Button();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            SuspendLayout();
            pnlColor.BorderStyle = BorderStyle.FixedSingle;
            pnlColor.SetBounds(12, 12, 150, 40);
            btnPick.Text = "Colour...";
            btnPick.SetBounds(174, 20, 75, 25);
            btnPick.Click += new EventHandler(btnPick_Click);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(93, 64, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(174, 64, 75, 25);
            Controls.AddRange(new Control[] { pnlColor, btnPick, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(261, 101);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmColorEdit";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Background Colour";
            Load += new EventHandler(frmColorEdit_Load);
            ResumeLayout(false);
        }
    }
}
