using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>Options of a mask layer: its name, display and mask line, as for any layer.</summary>
    public class frmMaskOptions : frmLayerOptions
    {
        public frmMaskOptions(EFDC.MaskLayer layer) : base(layer) { }
    }
}

namespace EVRALIX.EFDC
{
    /// <summary>Options of a station layer: its name, display, line and labels, as for any layer.</summary>
    public class frmStationLayer : frmLayerOptions
    {
        public frmStationLayer(StationLayer layer) : base(layer) { }
    }

    /// <summary>Options of the boundary condition layer: its name, display, line and labels, as for any layer.</summary>
    public class frmBoundaryOptions : frmLayerOptions
    {
        public frmBoundaryOptions(BoundaryLayer layer) : base(layer) { }
    }

    /// <summary>
    /// A dialog of labelled boxes with OK and Cancel, for the plain option forms below: each row
    /// shows a value, and OK hands the boxes back to the caller's reader.
    /// </summary>
    public class frmValueRows : Form
    {
        protected readonly TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(8), AutoScroll = true };
        protected readonly Button cmdOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 80 };

        public frmValueRows(string title, Size size)
        {
            var cmdCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.Add(cmdCancel);
            buttons.Controls.Add(cmdOK);
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = size;
        }

        protected T Row<T>(string label, T control) where T : Control
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
            return control;
        }

        protected TextBox Box(string label, object value)
        {
            return Row(label, new TextBox { Width = 200, Text = Convert.ToString(value) });
        }
    }

    /// <summary>
    /// Options of a habitat layer: the way its suitability is found (1 from the habitat curves, 2
    /// from the criteria file, 3 from the water column over a transect), and the water column
    /// criteria with their file. OK recomputes nothing: the layer does so when OK is returned.
    /// </summary>
    public class frmHabitatOptions : frmValueRows
    {
        private readonly HabitatLayer m_layer;
        private readonly ComboBox cboOpt;
        private readonly TextBox txtLevelMin, txtLevelMax, txtDur1, txtDur2, txtDepthMin, txtDepthMax, txtFile;

        public frmHabitatOptions(HabitatLayer layer) : base("Habitat Layer", new Size(360, 330))
        {
            m_layer = layer;
            WCCriticalType c = layer.Critical;
            cboOpt = Row("Method", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 });
            cboOpt.Items.AddRange(new object[] { "Habitat suitability curves", "Habitat criteria file", "Water column criteria" });
            cboOpt.SelectedIndex = Math.Max(0, Math.Min(2, layer.Opt - 1));
            txtLevelMin = Box("Minimum Level", c.LevelMin);
            txtLevelMax = Box("Maximum Level", c.LevelMax);
            txtDepthMin = Box("Minimum Depth", c.DepthMin);
            txtDepthMax = Box("Maximum Depth", c.DepthMax);
            txtDur1 = Box("Duration (hours)", c.Dur1);
            txtDur2 = Box("Second Duration (hours)", c.Dur2);
            txtFile = Box("Criteria / Transect File", c.TideLine);
            var browse = Row("", new Button { Text = "Browse...", Width = 100 });
            browse.Click += (s, e) =>
            {
                using (var dlg = new OpenFileDialog { FileName = txtFile.Text })
                    if (dlg.ShowDialog(this) == DialogResult.OK) txtFile.Text = dlg.FileName;
            };
            cmdOK.Click += (s, e) =>
            {
                m_layer.Opt = cboOpt.SelectedIndex + 1;
                c.LevelMin = Utilities.ParseFlt(txtLevelMin.Text, c.LevelMin);
                c.LevelMax = Utilities.ParseFlt(txtLevelMax.Text, c.LevelMax);
                c.DepthMin = Utilities.ParseFlt(txtDepthMin.Text, c.DepthMin);
                c.DepthMax = Utilities.ParseFlt(txtDepthMax.Text, c.DepthMax);
                c.Dur1 = Utilities.ParseFlt(txtDur1.Text, c.Dur1);
                c.Dur2 = Utilities.ParseFlt(txtDur2.Text, c.Dur2);
                c.TideLine = txtFile.Text;
            };
        }
    }

    /// <summary>
    /// Moves the model grid from one UTM zone to another: every cell corner and centre is taken to
    /// longitude and latitude in the model's zone and projected into the new one, which becomes the
    /// model's zone.
    /// </summary>
    public class frmGridCoordSys : frmValueRows
    {
        private readonly GridLayer m_layer;
        private readonly NumericUpDown numFrom, numTo;

        public frmGridCoordSys(GridLayer layer) : base("Grid Coordinate System", new Size(320, 130))
        {
            m_layer = layer;
            int zone = layer.Model != null ? layer.Model.UTMZ : 0;
            numFrom = Row("Model UTM Zone", new NumericUpDown { Minimum = -60, Maximum = 60, Value = zone, Enabled = false });
            numTo = Row("New UTM Zone", new NumericUpDown { Minimum = -60, Maximum = 60, Value = zone });
            cmdOK.Click += (s, e) => ConvertGrid((int)numTo.Value);
        }

        public void ConvertGrid(int zone)
        {
            Model model = m_layer.Model;
            if (model == null || model.Grid == null || zone == 0 || model.UTMZ == 0 || zone == model.UTMZ) return;
            var from = new Projection { Zone = model.UTMZ };
            var to = new Projection { Zone = zone };
            Grid grid = model.Grid;
            double lon, lat;
            grid.Xmin = grid.Ymin = double.MaxValue;
            grid.Xmax = grid.Ymax = double.MinValue;
            foreach (Cell cell in grid.Cells)
            {
                for (int k = 0; k < cell.X.Length; k++)
                {
                    from.Unproject(cell.X[k], cell.Y[k], out lon, out lat);
                    to.Project(lon, lat, out cell.X[k], out cell.Y[k]);
                    grid.Xmin = Math.Min(grid.Xmin, cell.X[k]);
                    grid.Xmax = Math.Max(grid.Xmax, cell.X[k]);
                    grid.Ymin = Math.Min(grid.Ymin, cell.Y[k]);
                    grid.Ymax = Math.Max(grid.Ymax, cell.Y[k]);
                }
                from.Unproject(cell.Xc, cell.Yc, out lon, out lat);
                double x, y;
                to.Project(lon, lat, out x, out y);
                cell.Xc = x;
                cell.Yc = y;
            }
            model.UTMZ = zone;
            m_layer.Bounds.SetLimX(grid.Xmin, grid.Xmax);
            m_layer.Bounds.SetLimY(grid.Ymin, grid.Ymax);
            m_layer.ClearDisplayList();
        }
    }
}
