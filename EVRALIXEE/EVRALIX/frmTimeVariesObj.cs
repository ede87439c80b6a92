using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Lists the time-varying sub-objects of a 3D object: each row is a time (between the
    /// layer's start and end) and the model file shown from that time on.
    /// </summary>
    public class frmTimeVariesObj : Form
    {
        public List<Tuple<float, string>> subObjects = new List<Tuple<float, string>>();
        private float m_tStart, m_tEnd;
        private DataGridView grid;
        private Button btnAdd, btnOK, btnCancel;

        public frmTimeVariesObj(List<object> objects, float tStart, float tEnd)
        {
            m_tStart = tStart;
            m_tEnd = tEnd;
            InitializeComponent();
            // The existing sub-objects (all but the main object) are listed again.
            for (int i = 1; i < objects.Count; i++)
            {
                Object3D obj = objects[i] as Object3D;
                if (obj != null) grid.Rows.Add(obj.TimeControl.ToString(), obj.FilePath);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog { Filter = "COLLADA Files (*.dae)|*.dae", CheckFileExists = true };
            if (dlg.ShowDialog() == DialogResult.OK)
                grid.Rows.Add(m_tStart.ToString(), dlg.FileName);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            subObjects.Clear();
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow) continue;
                float time;
                string file = Convert.ToString(row.Cells[1].Value);
                if (string.IsNullOrEmpty(file) || !float.TryParse(Convert.ToString(row.Cells[0].Value), out time) || time < m_tStart || (m_tEnd > m_tStart && time > m_tEnd))
                {
                    MessageBox.Show(string.Format("Each row needs a file and a time from {0} to {1}.", m_tStart, m_tEnd), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.None;
                    return;
                }
                subObjects.Add(new Tuple<float, string>(time, file));
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            grid = new DataGridView { Name = "grid", Location = new Point(10, 10), Size = new Size(460, 200), AllowUserToAddRows = false };
            grid.Columns.Add("colTime", "Time");
            grid.Columns.Add("colFile", "File");
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            btnAdd = new Button { Text = "Add...", Location = new Point(10, 220) };
            btnAdd.Click += btnAdd_Click;
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(310, 220) };
            btnOK.Click += btnOK_Click;
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(395, 220) };
            Controls.AddRange(new Control[] { grid, btnAdd, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(480, 255);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "Time Varying Objects";
            ResumeLayout(false);
        }
    }
}
