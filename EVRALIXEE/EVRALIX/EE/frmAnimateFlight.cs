using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The 3D view's flight along a path: the path is read from a text file of points (x y [z] a
    /// line), and the flight's steps, speed, height above the path, pitch, field of view, smoothing
    /// and optional AVI file are set here. Fly closes with OK (the view flies), Show Path with Yes
    /// (the view only draws the path).
    /// </summary>
    public class frmAnimateFlight : Form
    {
        private readonly FlightOptions m_options;
        private NumericUpDown nudSteps, nudSpeed, nudHeight, nudPitch, nudFOV, nudSmooth, nudFrameRate;
        private TextBox txtPathFile, txtAviFile;
        private CheckBox chkShowPath, chkToFile;
        private Label lblPoints;

        public frmAnimateFlight(frmView3D view, FlightOptions options)
        {
            InitializeComponent();
            Text = "Flight - " + view.Text;
            m_options = options;
            nudSteps.Value = Math.Max(1, options.Steps);
            nudSpeed.Value = (decimal)options.Speed;
            nudHeight.Value = (decimal)options.Height;
            nudPitch.Value = (decimal)options.Pitch;
            nudFOV.Value = (decimal)options.FOV;
            nudSmooth.Value = options.Smooth;
            nudFrameRate.Value = Math.Max(1, options.frameRate);
            txtPathFile.Text = options.FileName;
            txtAviFile.Text = options.FileAVI;
            chkShowPath.Checked = options.ShowPath;
            chkToFile.Checked = options.ToFile;
            ShowPointCount();
        }

        private void ShowPointCount()
        {
            lblPoints.Text = m_options.Path == null ? "No path" : m_options.Path.PointCount + " points";
        }

        /// <summary>Reads the path's points; lines that do not start with two numbers are skipped.</summary>
        private static Polyline3D ReadPath(string fileName)
        {
            Polyline3D path = new Polyline3D();
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] words = line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                double x, y, z = 0;
                if (words.Length < 2 || !double.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                    || !double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                    continue;
                if (words.Length > 2) double.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z);
                path.Add(new Point3D(x, y, z));
            }
            return path;
        }

        private void btnPathFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Title = "Flight Path", Filter = "Point files (*.txt;*.xyz)|*.txt;*.xyz|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                try
                {
                    m_options.Path = ReadPath(dialog.FileName);
                    txtPathFile.Text = dialog.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Flight Path", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                ShowPointCount();
            }
        }

        private void Apply(object sender, EventArgs e)
        {
            m_options.Steps = (int)nudSteps.Value;
            m_options.Speed = (float)nudSpeed.Value;
            m_options.Height = (float)nudHeight.Value;
            m_options.Pitch = (float)nudPitch.Value;
            m_options.FOV = (float)nudFOV.Value;
            m_options.Smooth = (int)nudSmooth.Value;
            m_options.frameRate = (int)nudFrameRate.Value;
            m_options.FileName = txtPathFile.Text;
            m_options.FileAVI = txtAviFile.Text;
            m_options.ShowPath = chkShowPath.Checked;
            m_options.ToFile = chkToFile.Checked && txtAviFile.Text.Length > 0;
            m_options.txtPointCnt = m_options.Path == null ? "0" : m_options.Path.PointCount.ToString();
        }

        private NumericUpDown AddField(string text, int row, decimal min, decimal max, int decimals)
        {
            NumericUpDown nud = new NumericUpDown { Minimum = min, Maximum = max, DecimalPlaces = decimals };
            nud.SetBounds(150, 12 + 28 * row, 100, 20);
            Controls.Add(new Label { Text = text, AutoSize = true, Location = new Point(12, 15 + 28 * row) });
            Controls.Add(nud);
            return nud;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            nudSteps = AddField("Steps", 0, 1, 100000, 0);
            nudSpeed = AddField("Speed (0.1 m)", 1, 0, 1000000, 1);
            nudHeight = AddField("Height (m)", 2, -100000, 100000, 1);
            nudPitch = AddField("Pitch (degrees)", 3, -90, 90, 1);
            nudFOV = AddField("Field of view (degrees)", 4, 1, 179, 1);
            nudSmooth = AddField("Smoothing (steps)", 5, 0, 100000, 0);
            nudFrameRate = AddField("Frames per second", 6, 1, 120, 0);
            txtPathFile = new TextBox { ReadOnly = true };
            txtPathFile.SetBounds(12, 212, 300, 20);
            Button btnPathFile = new Button { Text = "Path..." };
            btnPathFile.SetBounds(318, 210, 75, 25);
            btnPathFile.Click += new EventHandler(btnPathFile_Click);
            lblPoints = new Label { AutoSize = true, Location = new Point(270, 15) };
            chkShowPath = new CheckBox { Text = "Show path" };
            chkShowPath.SetBounds(12, 240, 120, 20);
            chkToFile = new CheckBox { Text = "Save to AVI file" };
            chkToFile.SetBounds(12, 266, 120, 20);
            txtAviFile = new TextBox();
            txtAviFile.SetBounds(140, 266, 253, 20);
            Button btnFly = new Button { Text = "Fly", DialogResult = DialogResult.OK };
            btnFly.SetBounds(156, 300, 75, 25);
            btnFly.Click += new EventHandler(Apply);
            Button btnShow = new Button { Text = "Show Path", DialogResult = DialogResult.Yes };
            btnShow.SetBounds(237, 300, 75, 25);
            btnShow.Click += new EventHandler(Apply);
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(318, 300, 75, 25);
            Controls.AddRange(new Control[] { txtPathFile, btnPathFile, lblPoints, chkShowPath, chkToFile, txtAviFile, btnFly, btnShow, btnCancel });
            AcceptButton = btnFly;
            CancelButton = btnCancel;
            ClientSize = new Size(405, 337);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAnimateFlight";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
