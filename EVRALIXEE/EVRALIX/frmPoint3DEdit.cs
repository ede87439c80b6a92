using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Edits the coordinates of one point; a box that does not parse keeps the old value.
    /// </summary>
    public class frmPoint3DEdit : Form
    {
        private Point3D m_point;
        private TextBox[] txtCoords = new TextBox[3];
        private Button btnOK;
        private Button btnCancel;

        public frmPoint3DEdit(Point3D pt)
        {
            m_point = pt;
            InitializeComponent();
            txtCoords[0].Text = pt.X.ToString();
            txtCoords[1].Text = pt.Y.ToString();
            txtCoords[2].Text = pt.Z.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_point.Assign(Parsed(txtCoords[0], m_point.X), Parsed(txtCoords[1], m_point.Y), Parsed(txtCoords[2], m_point.Z));
        }

        private static double Parsed(TextBox box, double old)
        {
            double v;
            return double.TryParse(box.Text, out v) ? v : old;
        }

        private void InitializeComponent()
        {
            string[] names = { "X", "Y", "Z" };
            SuspendLayout();
            for (int i = 0; i < 3; i++)
            {
                Label lbl = new Label { Text = names[i], Location = new Point(10, 14 + 28 * i), AutoSize = true };
                txtCoords[i] = new TextBox { Name = "txt" + names[i], Location = new Point(40, 10 + 28 * i), Width = 160 };
                Controls.Add(lbl);
                Controls.Add(txtCoords[i]);
            }
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(40, 96) };
            btnOK.Click += btnOK_Click;
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(125, 96) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(215, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "Edit Point";
            ResumeLayout(false);
        }
    }
}
