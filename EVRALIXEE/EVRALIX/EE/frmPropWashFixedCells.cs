using System;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The ship's fixed cells (written from its caller, frmPropWash's Fixed Cells button, and the
    /// ship's fixed cell fields): one row a cell, its cell number and the fraction of the wash it
    /// takes; OK stores them in the ship.
    /// </summary>
    public class frmPropWashFixedCells : Form
    {
        private readonly ShipInfo m_ship;
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true };

        public frmPropWashFixedCells(ShipInfo ship)
        {
            m_ship = ship;
            grid.Columns.Add("Cell", "Cell");
            grid.Columns.Add("Fraction", "Fraction");
            for (int i = 0; ship != null && i < ship.num_fixed_cells && ship.fixed_cells != null; i++)
                grid.Rows.Add(ship.fixed_cells[i], ship.fixed_frac[i]);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            ok.Click += (s, e) => Store();
            Controls.Add(grid);
            Controls.Add(ok);
            AcceptButton = ok;
            ClientSize = new Size(260, 300);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Fixed Cells";
        }

        private void Store()
        {
            if (m_ship == null) return;
            int count = grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0);
            m_ship.NewFixedCells(count);
            for (int i = 0; i < count; i++)
            {
                int.TryParse(Convert.ToString(grid.Rows[i].Cells[0].Value), out m_ship.fixed_cells[i]);
                float.TryParse(Convert.ToString(grid.Rows[i].Cells[1].Value), out m_ship.fixed_frac[i]);
            }
        }
    }
}
