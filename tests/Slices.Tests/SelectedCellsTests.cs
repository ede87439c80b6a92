using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;
using Xunit;

namespace Slices.Tests
{
    public class SelectedCellsTests
    {
        [Fact]
        public void DeleteSelectedRowsWithTwoCellsOfOneRowRemovesThatRowOnce()
        {
            var model = new Model();
            var grid = new Grid(model);
            grid.IC = 6;
            grid.JC = 4;
            for (int i = 3; i <= 5; i++)
            {
                Cell cell = null;
                grid.AddCell(i, 3, ref cell);
            }
            model.Grid = grid;
            grid.Model = model;
            var selection = new Selection { Objects = grid.Cells.Cast<object>().ToList() };
            using (var form = new Form())
            {
                var panel = new SelectedCells(model, selection);
                form.Controls.Add(panel);
                form.Show();
                panel.BindGrid(model, selection);
                Application.DoEvents();
                var rows = panel.DataGridView;
                Assert.Equal(new[] { 3, 4, 5 }, rows.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (int)r.Cells["ColI"].Value));

                // Two cells of the second row selected, then the grid's Delete Selected Rows.
                rows.ClearSelection();
                rows.Rows[1].Cells["ColL"].Selected = true;
                rows.Rows[1].Cells["ColI"].Selected = true;
                var menu = (ContextMenuStrip)typeof(SelectedCells).GetField("contextMenuStrip1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel);
                menu.Items.Cast<ToolStripItem>().Single(m => m.Text == "Delete Selected Rows").PerformClick();
                Assert.Equal(2, rows.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            }
        }
    }
}
