using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Go-to-cell dialog of the 2D view: a cell number (or "I J" indices), whether the view moves
    /// to the cell, and how many cells around it the view shows.
    /// </summary>
    public class frmGotoCell : Form
    {
        private TextBox txtCell;
        private CheckBox chkChangeView;
        private NumericUpDown nudLookAround;

        public frmGotoCell()
        {
            Text = "Go To Cell";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 120);
            Controls.Add(new Label { Text = "Cell No. or I J:", Location = new Point(12, 15), AutoSize = true });
            txtCell = new TextBox { Location = new Point(120, 12), Width = 165 };
            chkChangeView = new CheckBox { Text = "Move the view to the cell", Location = new Point(12, 42), AutoSize = true, Checked = true };
            Controls.Add(new Label { Text = "Cells around:", Location = new Point(12, 70), AutoSize = true });
            nudLookAround = new NumericUpDown { Location = new Point(120, 68), Width = 60, Minimum = 0, Maximum = 1000, Value = 8 };
            Button btnOK = new Button { Text = "OK", Location = new Point(129, 90), Width = 75, DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(210, 90), Width = 75, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtCell, chkChangeView, nudLookAround, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public void GetValues(ref string cellText, ref bool changeView, ref int lookAround)
        {
            cellText = txtCell.Text;
            changeView = chkChangeView.Checked;
            lookAround = (int)nudLookAround.Value;
        }
    }
}
