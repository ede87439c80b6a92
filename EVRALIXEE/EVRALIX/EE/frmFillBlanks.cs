using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Fills the blank (NaN) values of a surface layer, in the selected cells or in every cell,
    /// with the mean of their neighbours (north, south, east, west) that hold a value, sweeping
    /// until no blank with a filled neighbour is left.
    /// </summary>
    public class frmFillBlanks : Form
    {
        private readonly EE_Surface m_surface;
        private readonly HashSet<Cell> m_selected = new HashSet<Cell>();
        private RadioButton rdoAll;
        private RadioButton rdoSelected;

        /// <summary>Blank values found before filling.</summary>
        public int MissingPoints { get; private set; }
        /// <summary>Blank values filled.</summary>
        public int DataPoints { get; private set; }

        public frmFillBlanks(Form parent, Selection selection, EE_Surface surface)
        {
            m_surface = surface;
            if (selection != null)
                foreach (object o in selection.Objects)
                    if (o is Cell) m_selected.Add((Cell)o);
            Text = "Fill Blank Values";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(260, 100);
            rdoAll = new RadioButton { Text = "All cells", Location = new Point(12, 12), AutoSize = true, Checked = true };
            rdoSelected = new RadioButton { Text = "Selected cells", Location = new Point(12, 36), AutoSize = true, Enabled = m_selected.Count > 0 };
            Button btnOK = new Button { Text = "OK", Location = new Point(92, 68), Width = 75 };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(173, 68), Width = 75, DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) => { Fill(rdoSelected.Checked); DialogResult = DialogResult.OK; };
            Controls.AddRange(new Control[] { rdoAll, rdoSelected, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public void Fill(bool selectedOnly)
        {
            Grid grid = m_surface.Model.Grid;
            float[] data = m_surface.Data;
            Dictionary<Cell, int> index = new Dictionary<Cell, int>();
            for (int i = 0; i < grid.Cells.Count && i < data.Length; i++)
                index[grid.Cells[i]] = i;
            List<int> blanks = new List<int>();
            for (int i = 0; i < grid.Cells.Count && i < data.Length; i++)
                if (float.IsNaN(data[i]) && (!selectedOnly || m_selected.Contains(grid.Cells[i])))
                    blanks.Add(i);
            MissingPoints = blanks.Count;
            DataPoints = 0;
            bool filled = true;
            while (filled && blanks.Count > 0)
            {
                filled = false;
                // Values filled in this sweep are written after it, so the result does not
                // depend on the order of the cells.
                List<KeyValuePair<int, float>> sweep = new List<KeyValuePair<int, float>>();
                foreach (int i in blanks)
                {
                    Cell c = grid.Cells[i];
                    double sum = 0;
                    int n = 0;
                    foreach (Cell nb in new[] { grid.Cell(c.Col, c.Row + 1), grid.Cell(c.Col, c.Row - 1), grid.Cell(c.Col + 1, c.Row), grid.Cell(c.Col - 1, c.Row) })
                    {
                        int k;
                        if (nb != null && index.TryGetValue(nb, out k) && !float.IsNaN(data[k]))
                        {
                            sum += data[k];
                            n++;
                        }
                    }
                    if (n > 0) sweep.Add(new KeyValuePair<int, float>(i, (float)(sum / n)));
                }
                foreach (var kv in sweep)
                {
                    m_surface[kv.Key] = kv.Value;
                    blanks.Remove(kv.Key);
                    DataPoints++;
                    filled = true;
                }
            }
        }
    }
}
