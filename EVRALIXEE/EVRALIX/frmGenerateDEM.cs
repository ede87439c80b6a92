using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX
{
    /// <summary>
    /// Generates a DEM from the model grid (main window's Generate DEM, the views' Export DEM): a
    /// raster of the chosen cell size over the grid's extent, each raster cell taking the bottom
    /// elevation of the active model cell that holds its centre, written as an ArcGIS ASCII grid.
    /// </summary>
    public class frmGenerateDEM : Form
    {
        private readonly Model m_model;
        private TextBox txtCellSize;
        private TextBox txtFile;
        private Button btnBrowse;
        private Button btnOK;
        private Button btnCancel;

        public const float NoData = -9999f;

        public frmGenerateDEM(Model model)
        {
            m_model = model;
            Text = "Generate DEM";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 110);

            Controls.Add(new Label { Text = "Cell Size:", Location = new Point(12, 15), AutoSize = true });
            txtCellSize = new TextBox { Location = new Point(90, 12), Width = 100 };
            Controls.Add(new Label { Text = "DEM File:", Location = new Point(12, 45), AutoSize = true });
            txtFile = new TextBox { Location = new Point(90, 42), Width = 280 };
            btnBrowse = new Button { Text = "...", Location = new Point(376, 41), Width = 32 };
            btnOK = new Button { Text = "OK", Location = new Point(252, 76), Width = 75 };
            btnCancel = new Button { Text = "Cancel", Location = new Point(333, 76), Width = 75, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtCellSize, txtFile, btnBrowse, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnBrowse.Click += btnBrowse_Click;
            btnOK.Click += btnOK_Click;

            if (m_model != null && m_model.Grid != null)
            {
                // A default of a hundredth of the longer side of the grid's extent.
                double size = Math.Max(m_model.Grid.Xmax - m_model.Grid.Xmin, m_model.Grid.Ymax - m_model.Grid.Ymin) / 100.0;
                txtCellSize.Text = size.ToString("G6", CultureInfo.InvariantCulture);
                txtFile.Text = Path.Combine(m_model.WorkPath ?? "", "dem.asc");
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = FilterString.DemFiles, FileName = txtFile.Text })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    txtFile.Text = dlg.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double size;
            if (!double.TryParse(txtCellSize.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out size) || size <= 0)
            {
                MessageBox.Show(this, "The cell size must be a positive number.", Text);
                return;
            }
            if (m_model == null || m_model.Grid == null || string.IsNullOrWhiteSpace(txtFile.Text))
                return;
            Cursor = Cursors.WaitCursor;
            WriteDEM(m_model.Grid, size, txtFile.Text);
            Cursor = Cursors.Default;
            DialogResult = DialogResult.OK;
        }

        /// <summary>Writes the grid's bottom elevations as an ArcGIS ASCII grid of the given cell size.</summary>
        public static void WriteDEM(Grid grid, double size, string fileName)
        {
            int nx = Math.Max(1, (int)Math.Ceiling((grid.Xmax - grid.Xmin) / size));
            int ny = Math.Max(1, (int)Math.Ceiling((grid.Ymax - grid.Ymin) / size));
            float[,] z = new float[ny, nx];
            for (int r = 0; r < ny; r++)
                for (int c = 0; c < nx; c++)
                    z[r, c] = NoData;
            foreach (Cell cell in grid.Cells)
            {
                if (cell == null || !cell.IsActive || cell.X == null || cell.Y == null) continue;
                // Only the raster cells inside the cell's bounding box are tested.
                double x0 = double.MaxValue, x1 = double.MinValue, y0 = double.MaxValue, y1 = double.MinValue;
                for (int n = 0; n < cell.X.Length; n++)
                {
                    x0 = Math.Min(x0, cell.X[n]); x1 = Math.Max(x1, cell.X[n]);
                    y0 = Math.Min(y0, cell.Y[n]); y1 = Math.Max(y1, cell.Y[n]);
                }
                int c0 = Math.Max(0, (int)((x0 - grid.Xmin) / size)), c1 = Math.Min(nx - 1, (int)((x1 - grid.Xmin) / size));
                int r0 = Math.Max(0, (int)((y0 - grid.Ymin) / size)), r1 = Math.Min(ny - 1, (int)((y1 - grid.Ymin) / size));
                for (int r = r0; r <= r1; r++)
                    for (int c = c0; c <= c1; c++)
                        if (cell.Contains(grid.Xmin + (c + 0.5) * size, grid.Ymin + (r + 0.5) * size))
                            z[r, c] = cell.BELV;
            }
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                sw.WriteLine("ncols {0}", nx);
                sw.WriteLine("nrows {0}", ny);
                sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "xllcorner {0:F8}", grid.Xmin));
                sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "yllcorner {0:F8}", grid.Ymin));
                sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "cellsize {0:F8}", size));
                sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "NODATA_value {0}", NoData));
                for (int r = ny - 1; r >= 0; r--)
                {
                    for (int c = 0; c < nx; c++)
                        sw.Write(string.Format(CultureInfo.InvariantCulture, "{0} ", z[r, c]));
                    sw.WriteLine();
                }
            }
        }
    }
}
