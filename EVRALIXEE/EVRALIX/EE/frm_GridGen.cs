using System;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// File > New: a rectangular grid of equal cells (columns by rows of DX by DY metres from an
    /// origin, with a bottom elevation, an initial depth and a roughness), framed by land cells, for
    /// the new model the main window makes from it.
    /// </summary>
    public class frm_GridGen : Form
    {
        private NumericUpDown nudColumns, nudRows, nudDX, nudDY, nudX0, nudY0, nudBottom, nudDepth, nudRough, nudUtmZone;

        public frm_GridGen(string version)
        {
            InitializeComponent();
            Text = "New Model Grid - " + version;
        }

        /// <summary>The grid made on OK (null before).</summary>
        public Grid EFDC_Grid { get; private set; }

        /// <summary>The UTM zone of the grid's coordinates; 0 when none is given.</summary>
        public int UtmZone
        {
            get { return (int)nudUtmZone.Value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int columns = (int)nudColumns.Value, rows = (int)nudRows.Value;
            double dx = (double)nudDX.Value, dy = (double)nudDY.Value;
            double x0 = (double)nudX0.Value, y0 = (double)nudY0.Value;
            // Two land columns and rows on each side, as the model's cell map frames its water cells.
            // The grid is made in a model of its own, since AddCell renumbers the model's cell
            // arrays; the main window's new model then takes the grid over.
            Model model = new Model();
            Grid grid = new Grid(model) { IC = columns + 4, JC = rows + 4 };
            model.Grid = grid;
            // The domain decomposition reads the grid's size and cell map, as a grid made for a model has it.
            grid.Decomp = new Decomposition(grid);
            for (int j = 3; j < rows + 3; j++)
            {
                for (int i = 3; i < columns + 3; i++)
                {
                    Cell cell = null;
                    grid.AddCell(i, j, ref cell);
                }
            }
            foreach (Cell cell in grid.Cells)
            {
                double x = x0 + dx * (cell.Col - 3), y = y0 + dy * (cell.Row - 3);
                cell.X = new[] { x, x, x + dx, x + dx };
                cell.Y = new[] { y, y + dy, y + dy, y };
                cell.Xc = x + dx / 2;
                cell.Yc = y + dy / 2;
                cell.DX = (float)dx;
                cell.DY = (float)dy;
                cell.CUE = cell.CVN = 1;
                cell.BELV = (float)nudBottom.Value;
                cell.Depth = (float)nudDepth.Value;
                cell.Rough = (float)nudRough.Value;
            }
            EFDC_Grid = grid;
        }

        private NumericUpDown AddField(string text, int row, decimal min, decimal max, decimal value, int decimals)
        {
            NumericUpDown nud = new NumericUpDown { Minimum = min, Maximum = max, DecimalPlaces = decimals, Value = value };
            nud.SetBounds(160, 12 + 28 * row, 110, 20);
            Controls.Add(new Label { Text = text, AutoSize = true, Location = new Point(12, 15 + 28 * row) });
            Controls.Add(nud);
            return nud;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            nudColumns = AddField("Columns (I)", 0, 1, 10000, 10, 0);
            nudRows = AddField("Rows (J)", 1, 1, 10000, 10, 0);
            nudDX = AddField("Cell width DX (m)", 2, 0.01m, 1000000, 100, 2);
            nudDY = AddField("Cell height DY (m)", 3, 0.01m, 1000000, 100, 2);
            nudX0 = AddField("Origin X (m)", 4, -100000000, 100000000, 0, 2);
            nudY0 = AddField("Origin Y (m)", 5, -100000000, 100000000, 0, 2);
            nudBottom = AddField("Bottom elevation (m)", 6, -100000, 100000, -2, 3);
            nudDepth = AddField("Initial depth (m)", 7, 0, 100000, 2, 3);
            nudRough = AddField("Roughness (m)", 8, 0, 100, 0.02m, 4);
            nudUtmZone = AddField("UTM zone (0: none)", 9, -60, 60, 0, 0);
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            btnOK.SetBounds(114, 300, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(195, 300, 75, 25);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(282, 337);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frm_GridGen";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
