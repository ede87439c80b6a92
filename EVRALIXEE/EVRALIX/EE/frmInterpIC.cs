using System;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The choices for an initial condition taken from points (boundary values, stations):
    /// interpolate them to the cells by inverse distance (power and neighbours), and save the
    /// points to a file.
    /// </summary>
    public class frmInterpIC : RunDialog
    {
        readonly CheckBox chkInterp, chkSave;
        readonly TextBox txtPower, txtNeighbours, txtFile;

        public bool ToInterp { get; private set; }
        public double Power { get; private set; }
        public int Neighbours { get; private set; }
        public bool ToSave { get; private set; }
        public string FileName { get; private set; }

        public frmInterpIC(string quantity, int points) : base(quantity)
        {
            Row("Points", new Label { Name = "lblPoints", Text = points.ToString() });
            chkInterp = Row("Interpolate to the cells", new CheckBox { Name = "chkInterp", Checked = points > 0 });
            txtPower = Row("Power", new TextBox { Name = "txtPower", Text = Interpolation2D.PowerInvDist.ToString() });
            txtNeighbours = Row("Neighbours", new TextBox { Name = "txtNeighbours", Text = Interpolation2D.nNeighbor.ToString() });
            chkSave = Row("Save the points", new CheckBox { Name = "chkSave" });
            txtFile = Row("File", new TextBox { Name = "txtFile" });
            Button browse = Row("", new Button { Name = "btnBrowse", Text = "Browse..." });
            browse.Click += (s, e) =>
            {
                using (var dlg = new SaveFileDialog { Filter = "Points (*.dat)|*.dat|All files (*.*)|*.*" })
                    if (dlg.ShowDialog(this) == DialogResult.OK) { txtFile.Text = dlg.FileName; chkSave.Checked = true; }
            };
        }

        protected override bool Apply()
        {
            if (!Number(txtPower, out double power) || !Number(txtNeighbours, out double neighbours)) return false;
            ToInterp = chkInterp.Checked;
            Power = power;
            Neighbours = (int)neighbours;
            ToSave = chkSave.Checked;
            FileName = txtFile.Text;
            return true;
        }
    }
}
