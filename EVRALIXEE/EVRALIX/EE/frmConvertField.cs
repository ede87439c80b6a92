using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Tools > Convert Field: a field of scattered points (x y value a line) becomes a field of the
    /// model's cells (I J value a line): each active cell takes the value of the point nearest its
    /// centre.
    /// </summary>
    public class frmConvertField : Form
    {
        private readonly Model m_model;
        private TextBox txtInput, txtOutput;

        public frmConvertField(Model model, string path)
        {
            InitializeComponent();
            m_model = model;
            txtOutput.Text = string.IsNullOrEmpty(path) ? "" : Path.Combine(path, "field_cells.dat");
        }

        /// <summary>The points of a field file; lines that do not start with three numbers are skipped.</summary>
        public static List<double[]> ReadPoints(string fileName)
        {
            List<double[]> points = new List<double[]>();
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] words = line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                double[] p = new double[3];
                if (words.Length < 3) continue;
                bool ok = true;
                for (int k = 0; k < 3; k++)
                    ok &= double.TryParse(words[k], NumberStyles.Float, CultureInfo.InvariantCulture, out p[k]);
                if (ok) points.Add(p);
            }
            return points;
        }

        /// <summary>Writes each active cell with the value of the nearest point.</summary>
        public static void WriteCells(Model model, List<double[]> points, string fileName)
        {
            using (StreamWriter fo = new StreamWriter(fileName))
            {
                fo.WriteLine("C  I J VALUE");
                foreach (Cell cell in model.Grid.Cells)
                {
                    double best = double.MaxValue, value = 0;
                    foreach (double[] p in points)
                    {
                        double d = (p[0] - cell.Xc) * (p[0] - cell.Xc) + (p[1] - cell.Yc) * (p[1] - cell.Yc);
                        if (d < best) { best = d; value = p[2]; }
                    }
                    fo.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", cell.Col, cell.Row, value));
                }
            }
        }

        private void btnInput_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Title = "Field of Points", Filter = "Point files (*.txt;*.xyz;*.dat)|*.txt;*.xyz;*.dat|All files (*.*)|*.*" })
                if (dialog.ShowDialog(this) == DialogResult.OK) txtInput.Text = dialog.FileName;
        }

        private void btnOutput_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Title = "Field of Cells", Filter = "Cell fields (*.dat)|*.dat|All files (*.*)|*.*" })
                if (dialog.ShowDialog(this) == DialogResult.OK) txtOutput.Text = dialog.FileName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                List<double[]> points = ReadPoints(txtInput.Text);
                if (m_model == null || points.Count == 0)
                {
                    MessageBox.Show("There is no model or no point to convert.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.None;
                    return;
                }
                WriteCells(m_model, points, txtOutput.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
            }
        }

        private void InitializeComponent()
        {
            txtInput = new TextBox();
            txtOutput = new TextBox();
            Button btnInput = new Button { Text = "..." };
            Button btnOutput = new Button { Text = "..." };
            Button btnOK = new Button { Text = "Convert", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            SuspendLayout();
            Controls.Add(new Label { Text = "Points (x y value)", AutoSize = true, Location = new Point(12, 15) });
            txtInput.SetBounds(130, 12, 260, 20);
            btnInput.SetBounds(396, 10, 30, 24);
            btnInput.Click += new EventHandler(btnInput_Click);
            Controls.Add(new Label { Text = "Cells (I J value)", AutoSize = true, Location = new Point(12, 43) });
            txtOutput.SetBounds(130, 40, 260, 20);
            btnOutput.SetBounds(396, 38, 30, 24);
            btnOutput.Click += new EventHandler(btnOutput_Click);
            btnOK.SetBounds(270, 74, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.SetBounds(351, 74, 75, 25);
            Controls.AddRange(new Control[] { txtInput, btnInput, txtOutput, btnOutput, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(438, 111);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmConvertField";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Convert Field";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
