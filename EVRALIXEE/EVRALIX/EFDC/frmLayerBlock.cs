/*
 * Lists a model's grid cells that carry layer-blocking settings and lets the user edit each cell's
 * west face (the U values) and south face (the V values): a closed flag plus anchor, draft and
 * sill heights. The constructor gathers the cells already blocked in the model, adds any cells
 * passed in, and binds that list to the list box. A selection change saves the cell being left
 * from the text boxes through SaveCell, then shows the new one through ShowCell, which raises
 * OnShowCell. Cells can be found by column and row or by one-based number, and then added;
 * removing or clearing calls ClearMasks on the cells. Edits are written straight into the model's
 * Cell objects, and _currentCell records which cell the boxes show, so the handlers set or clear
 * it before changing the selection.
 */
using EVRALIX.EFDC.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public class frmLayerBlock : Form
    {
        /// <summary>
        /// Source of the grid. While it is null, the list stays empty, and cell lookup and the
        /// Enter handlers of the location boxes do nothing.
        /// </summary>
        private Model _model;

        /// <summary>
        /// The list box's data source. The same instance is always rebound after items are added or
        /// removed.
        /// </summary>
        private List<Cell> _blockedCells;

        /// <summary>
        /// The cell whose values the text boxes currently show. It is null before any cell is shown
        /// and after a remove or clear-all, and while null nothing is saved on a selection change.
        /// </summary>
        private Cell _currentCell;

        /// <summary>
        /// Backing delegate for OnShowCell. It is read directly in ShowCell when raising the event.
        /// </summary>
        private EventHandler _onShowCell;

        /// <summary>
        /// Kept in a field so Dispose can release it, because it is not added to components.
        /// </summary>
        private ToolTip _toolTip;

        private IContainer components;

        private Panel panelBottom;

        private Panel panelList;

        private GroupBox groupBoxList;

        private Panel panelButtons;

        private GroupBox groupBoxProperties;

        private GroupBox groupBoxWest;

        private CheckBox chkZeroAnchorWest;

        private GroupBox groupBoxCellInfo;

        private GroupBox groupBoxCellLocation;

        private TextBox txtSurfaceElevation;

        private Label lblSurfaceElevation;

        private TextBox txtCellId;

        private Label lblCellId;

        private TextBox txtDepth;

        private Label lblDepth;

        private TextBox txtRow;

        private Label lblRow;

        private TextBox txtBottomElevation;

        private Label lblBottomElevation;

        private TextBox txtCol;

        private Label lblCol;

        private TextBox txtAnchorU;

        private Label lblAnchorU;

        private TextBox txtDraftU;

        private Label lblDraftU;

        private GroupBox groupBoxSouth;

        private CheckBox chkZeroAnchorSouth;

        private TextBox txtSillV;

        private Label lblSillV;

        private TextBox txtDraftV;

        private Label lblDraftV;

        private TextBox txtAnchorV;

        private Label lblAnchorV;

        private TextBox txtSillU;

        private Label lblSillU;

        private Button btnRemove;

        private Button btnOK;

        private Button btnAdd;

        private ListBox lstCells;

        private CheckBox chkMaskSouth;

        private CheckBox chkMaskWest;

        private Panel panelProperties;

        private Button btnClearAll;

        /// <summary>
        /// Raised by ShowCell after every box has been filled, so a listener sees the cell already
        /// loaded into the form.
        /// </summary>
        public event EventHandler OnShowCell
        {
            add
            {
                // The delegate is swapped with CompareExchange and retried until no other thread
                // changed it in between, so concurrent subscribers are not lost.
                EventHandler eventHandler = _onShowCell;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref _onShowCell, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                // Removal uses the same retry loop as add.
                EventHandler eventHandler = _onShowCell;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref _onShowCell, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// cells names the cells to preselect. They may be null, or cells with no blocking values
        /// yet. With a null model the form opens with an empty list.
        /// </summary>
        public frmLayerBlock(Model model, List<Cell> cells)
        {
            HiddenStrings.EFDCRuntime.Initialize();
            // The list must exist before BindList runs, since BindList appends to it.
            _blockedCells = new List<Cell>();
            InitializeComponent();
            _model = model;
            // BindList needs the list box that InitializeComponent creates and the model assigned
            // just above, so this call must come after both.
            BindList(cells);
            InitToolTips();
        }

        /// <summary>
        /// Gives the add, remove and clear-all buttons their tooltips, which matters because those
        /// buttons show only images.
        /// </summary>
        private void InitToolTips()
        {
            _toolTip = new ToolTip();
            _toolTip.SetToolTip(btnAdd, HiddenStrings.EFDCStrings.Get(844220550 ^ 844229102));
            _toolTip.SetToolTip(btnRemove, HiddenStrings.EFDCStrings.Get(-996008377 ^ -996012817));
            _toolTip.SetToolTip(btnClearAll, HiddenStrings.EFDCStrings.Get(-1750658569 ^ 627969585 ^ -1295199952));
        }

        /// <summary>
        /// Builds _blockedCells from the model grid, then merges in the cells passed in and selects
        /// one of them. It appends to the existing list without clearing it first.
        /// </summary>
        public void BindList(List<Cell> cells)
        {
            // Without a model nothing is listed, and any cells passed in are ignored.
            if (_model == null)
            {
                return;
            }
            // The scan keeps the grid's enumeration order, so cells already blocked appear in that
            // order, ahead of any cells appended from the passed list.
            foreach (Cell cell in _model.Grid.Cells)
            {
                // A grid cell counts as blocked when either face is closed or the summed draft and
                // sill heights of both faces are non-zero.
                if (cell.MaskedSouth || cell.MaskedWest || cell.BLDRAFTU + cell.BLSILLU + cell.BLDRAFTV + cell.BLSILLV != 0f)
                {
                    _blockedCells.Add(cell);
                }
            }
            // After the loop this holds the index of the last cell passed in, so the list opens
            // with that cell selected, whether it was already blocked or has just been appended.
            int num = -1;
            if (cells != null)
            {
                foreach (Cell item in cells)
                {
                    num = _blockedCells.IndexOf(item);
                    // A cell passed in that is not yet blocked is appended, so it can be edited
                    // even though it has no blocking values yet.
                    if (num < 0)
                    {
                        _blockedCells.Add(item);
                        num = _blockedCells.Count - 1;
                    }
                }
            }
            // No DisplayMember is set, so each entry is shown through the Cell's ToString.
            lstCells.DataSource = _blockedCells;
            if (num >= 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, and that handler loads the
                // cell into the boxes.
                lstCells.SelectedIndex = num;
            }
        }

        /// <summary>
        /// Loads a cell into every box and makes it current. A null cell leaves the boxes and
        /// _currentCell unchanged.
        /// </summary>
        private void ShowCell(Cell cell)
        {
            if (cell == null)
            {
                return;
            }
            txtCol.Text = cell.Col.ToString();
            txtRow.Text = cell.Row.ToString();
            // Cell IDs are zero-based in the model but shown one-based, so ID 0 appears as 1.
            txtCellId.Text = (cell.ID + 1).ToString();
            txtBottomElevation.Text = cell.BELV.ToString(HiddenStrings.EFDCStrings.Get(~-1144502855 ^ 1144503448));
            txtDepth.Text = cell.Depth.ToString(HiddenStrings.EFDCStrings.Get(unchecked(-(-1142169957)) ^ 1142171579));
            txtSurfaceElevation.Text = cell.SurfaceElevation.ToString(HiddenStrings.EFDCStrings.Get(968233399 ^ 968234857));
            // Changing Checked raises chkMaskWest_CheckedChanged, which enables or disables the
            // west group's boxes to match the cell.
            chkMaskWest.Checked = cell.MaskedWest;
            // A closed west face zeroes its anchor, draft and sill on the model cell itself, not
            // only in the text boxes.
            if (cell.MaskedWest)
            {
                cell.BLANCHORU = 0f;
                cell.BLDRAFTU = 0f;
                cell.BLSILLU = 0f;
            }
            txtAnchorU.Text = cell.BLANCHORU.ToString();
            txtDraftU.Text = cell.BLDRAFTU.ToString();
            txtSillU.Text = cell.BLSILLU.ToString();
            chkMaskSouth.Checked = cell.MaskedSouth;
            // The same rule applies to the south face: a closed face keeps no heights.
            if (cell.MaskedSouth)
            {
                cell.BLANCHORV = 0f;
                cell.BLDRAFTV = 0f;
                cell.BLSILLV = 0f;
            }
            txtAnchorV.Text = cell.BLANCHORV.ToString();
            txtDraftV.Text = cell.BLDRAFTV.ToString();
            txtSillV.Text = cell.BLSILLV.ToString();
            // The cell becomes current only after all its values are on screen, so a later save
            // reads this cell's values back into it.
            _currentCell = cell;
            // Ticking a zero-anchor box here runs its CheckedChanged handler, which locks the
            // anchor box and overwrites its text.
            UpdateZeroAnchorChecks(cell);
            // Listeners receive the shown cell as the sender and null event arguments.
            if (_onShowCell != null)
            {
                _onShowCell(_currentCell, null);
            }
        }

        /// <summary>
        /// Derives each zero-anchor checkbox from the cell's stored values. Nothing here changes
        /// the cell.
        /// </summary>
        private void UpdateZeroAnchorChecks(Cell cell)
        {
            // Clearing first keeps a tick from the previous cell from carrying over when this cell
            // fails the test.
            chkZeroAnchorWest.Checked = false;
            // The zero-anchor box is ticked when the face is open, the anchor is 0, and draft or
            // sill is non-zero. For example, anchor 0 with draft 1.5 ticks it, while anchor 0 with
            // draft 0 and sill 0 leaves it clear.
            if (!chkMaskWest.Checked && cell.BLANCHORU == 0f && (cell.BLDRAFTU != 0.0 || cell.BLSILLU != 0.0))
            {
                chkZeroAnchorWest.Checked = true;
            }
            chkZeroAnchorSouth.Checked = false;
            // Same test for the south face, using the V values and the south close checkbox.
            if (!chkMaskSouth.Checked && cell.BLANCHORV == 0f && (cell.BLDRAFTV != 0.0 || cell.BLSILLV != 0.0))
            {
                chkZeroAnchorSouth.Checked = true;
            }
        }

        /// <summary>
        /// Writes the form back into the given cell. It does not touch the list or _currentCell, so
        /// callers decide which cell receives the values.
        /// </summary>
        private void SaveCell(Cell cell)
        {
            if (cell == null)
            {
                return;
            }
            // float.TryParse sets its out field to 0 when parsing fails, so blank or unreadable
            // text stores 0 for that height.
            if (chkMaskWest.Checked)
            {
                cell.MaskedWest = true;
                cell.BLANCHORU = 0f;
                cell.BLDRAFTU = 0f;
                cell.BLSILLU = 0f;
            }
            else
            {
                cell.MaskedWest = false;
                float.TryParse(txtAnchorU.Text, out cell.BLANCHORU);
                float.TryParse(txtDraftU.Text, out cell.BLDRAFTU);
                float.TryParse(txtSillU.Text, out cell.BLSILLU);
            }
            if (chkMaskSouth.Checked)
            {
                cell.MaskedSouth = true;
                cell.BLANCHORV = 0f;
                cell.BLDRAFTV = 0f;
                cell.BLSILLV = 0f;
                // The early return skips the south parsing below, because a closed face keeps all
                // three heights at 0.
                return;
            }
            // Only reached when the south face is open, so its three heights are taken from the
            // text boxes.
            cell.MaskedSouth = false;
            float.TryParse(txtAnchorV.Text, out cell.BLANCHORV);
            float.TryParse(txtDraftV.Text, out cell.BLDRAFTV);
            float.TryParse(txtSillV.Text, out cell.BLSILLV);
        }

        /// <summary>
        /// Resolves a cell from the location boxes, copies the found location back into the other
        /// boxes, and shows an error when nothing is found. Callers get null in that case and need
        /// not report it again.
        /// </summary>
        private Cell FindCellFromInput()
        {
            if (_model == null)
            {
                return null;
            }
            Cell cell = null;
            int result = 0;
            int result2 = 0;
            int result3 = 0;
            // When column and row both parse and are positive, they take precedence. The cell
            // number is then only checked against that cell.
            if (int.TryParse(txtCol.Text, out result) && int.TryParse(txtRow.Text, out result2) && result > 0 && result2 > 0)
            {
                cell = _model.Grid.Cell(result, result2);
            }
            // A number of 0 or below is ignored, so column and row alone decide the result.
            if (int.TryParse(txtCellId.Text, out result3) && result3 > 0)
            {
                if (cell != null)
                {
                    // On a mismatch the number box is reset to the cell found by column and row,
                    // and the user is warned.
                    if (cell.ID + 1 != result3)
                    {
                        txtCellId.Text = (cell.ID + 1).ToString();
                        MessageBox.Show(HiddenStrings.EFDCStrings.Get(unchecked(-(-1951455934)) ^ 1951733168), HiddenStrings.EFDCStrings.Get(1413307526 ^ 1412993822), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    // The one-based number entered is converted to the model's zero-based ID.
                    cell = _model.Grid.Cell(result3 - 1);
                    if (cell != null)
                    {
                        // The location boxes are filled from the cell found by number, so all
                        // three boxes agree afterwards.
                        txtCol.Text = cell.Col.ToString();
                        txtRow.Text = cell.Row.ToString();
                    }
                }
            }
            // Either way, a null result has already been reported to the user before it is
            // returned.
            if (cell == null)
            {
                MessageBox.Show(HiddenStrings.EFDCStrings.Get(-656249745 ^ -655907885), HiddenStrings.EFDCStrings.Get(-1130842100 >> 6 ^ -17321226), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return cell;
        }

        /// <summary>
        /// Saves the form into the selected cell, or into the cell named by the location boxes. It
        /// adds that cell to the list if needed and selects it.
        /// </summary>
        private void ApplyCurrent()
        {
            // The selected list item takes precedence, and the location boxes are consulted only
            // when nothing is selected.
            Cell cell = (Cell)lstCells.SelectedItem;
            if (cell == null)
            {
                cell = FindCellFromInput();
            }
            if (cell != null)
            {
                SaveCell(cell);
                int num = _blockedCells.IndexOf(cell);
                if (num < 0)
                {
                    _blockedCells.Add(cell);
                    num = _blockedCells.Count - 1;
                    // A List<T> raises no change notifications, so the ListBox only sees the added
                    // cell after its DataSource is detached and bound again.
                    lstCells.DataSource = null;
                    lstCells.DataSource = _blockedCells;
                }
                // The selection change that follows first saves _currentCell, then shows the
                // chosen cell again.
                lstCells.SelectedIndex = num;
            }
            else
            {
                // The number, column and row texts are passed in that order as format arguments 0,
                // 1 and 2.
                MessageBox.Show(string.Format(HiddenStrings.EFDCStrings.Get(1926056488 ^ 1925749270), txtCellId.Text, txtCol.Text, txtRow.Text), HiddenStrings.EFDCStrings.Get(1451493529 ^ 1451492323), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Enables or disables one face's check boxes and text boxes from the state of its close
        /// checkbox. Labels are left as they are.
        /// </summary>
        private void EnableGroupControls(CheckBox checkBox, GroupBox groupBox)
        {
            // The face's own close checkbox is excluded, so it stays enabled and the face can be
            // reopened.
            bool enabled = !checkBox.Checked;
            foreach (object control in groupBox.Controls)
            {
                if (control is CheckBox && control != checkBox)
                {
                    (control as CheckBox).Enabled = enabled;
                }
                // Text boxes are switched as well, so a closed face cannot be typed into.
                if (control is TextBox)
                {
                    (control as TextBox).Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// The cell being left is saved before the new one is shown, because ShowCell overwrites
        /// every text box. Reversing the order would write the new cell's values into the old one.
        /// </summary>
        private void lstCells_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_currentCell != null)
            {
                SaveCell(_currentCell);
            }
            Cell cell = (Cell)lstCells.SelectedItem;
            ShowCell(cell);
        }

        /// <summary>
        /// Enter in the number box finds the cell by its one-based number, fills column and row,
        /// adds the cell to the list if needed and selects it.
        /// </summary>
        private void txtCellId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int result = -1;
                bool flag = false;
                if (_model == null)
                {
                    return;
                }
                // A failed parse sets result to 0, which lies outside 2..LC, so unreadable text
                // turns the box teal.
                if (int.TryParse(txtCellId.Text, out result))
                {
                    Cell cell = _model.Grid.Cell(result - 1);
                    if (cell != null)
                    {
                        txtCol.Text = cell.Col.ToString();
                        txtRow.Text = cell.Row.ToString();
                        int num = _blockedCells.IndexOf(cell);
                        if (num < 0)
                        {
                            _blockedCells.Add(cell);
                            num = _blockedCells.Count - 1;
                            lstCells.DataSource = null;
                            lstCells.DataSource = _blockedCells;
                        }
                        // The selection change saves the previously shown cell into itself and
                        // shows this one.
                        lstCells.SelectedIndex = num;
                        flag = true;
                    }
                }
                if (!flag)
                {
                    // The box stays white for numbers in 2..LC even when no cell was found, and
                    // turns teal outside that range.
                    txtCellId.BackColor = ((result >= 2 && result <= _model.Grid.LC) ? Color.White : Color.Teal);
                }
                else
                {
                    txtCellId.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Shared by the column and row boxes, so Enter in either box looks up the cell from both.
        /// </summary>
        private void txtColRow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int result = 0;
                int result2 = 0;
                bool flag = false;
                if (_model == null)
                {
                    return;
                }
                // If the column parses but the row does not, the row becomes 0. For example,
                // column "4" with an empty row leaves the column white when 4 is within 3..IC, and
                // turns the row teal.
                if (int.TryParse(txtCol.Text, out result) && int.TryParse(txtRow.Text, out result2))
                {
                    Cell cell = _model.Grid.Cell(result, result2);
                    if (cell != null)
                    {
                        // The number box is filled one-based, matching what ShowCell displays.
                        txtCellId.Text = (cell.ID + 1).ToString();
                        int num = _blockedCells.IndexOf(cell);
                        if (num < 0)
                        {
                            _blockedCells.Add(cell);
                            num = _blockedCells.Count - 1;
                            lstCells.DataSource = null;
                            lstCells.DataSource = _blockedCells;
                        }
                        lstCells.SelectedIndex = num;
                        flag = true;
                    }
                }
                if (!flag)
                {
                    // Columns are judged against 3..IC and rows against 3..JC, each box on its
                    // own.
                    txtCol.BackColor = ((result >= 3 && result <= _model.Grid.IC) ? Color.White : Color.Teal);
                    txtRow.BackColor = ((result2 >= 3 && result2 <= _model.Grid.JC) ? Color.White : Color.Teal);
                }
                else
                {
                    txtCol.BackColor = txtRow.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Wired to all six height boxes of both faces.
        /// </summary>
        private void txtBlockValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in any height box saves the form into the selected list cell only. With no
                // selection, nothing is saved.
                Cell cell = (Cell)lstCells.SelectedItem;
                if (cell != null)
                {
                    SaveCell(cell);
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A failed lookup has already been reported inside FindCellFromInput, so the method
            // just ends.
            Cell cell = FindCellFromInput();
            if (cell != null)
            {
                // The typed values are saved into the cell and it is made current before any
                // selection change, so the handler saves the form into this cell and not another.
                SaveCell(cell);
                _currentCell = cell;
                int num = _blockedCells.IndexOf(cell);
                if (num < 0)
                {
                    _blockedCells.Add(cell);
                    num = _blockedCells.Count - 1;
                    lstCells.DataSource = null;
                    lstCells.DataSource = _blockedCells;
                }
                // Selecting the cell shows the values just saved into it.
                lstCells.SelectedIndex = num;
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int selectedIndex = lstCells.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, so the button then does nothing. The
            // upper bound also guards against a list box that is out of step with the list.
            if (selectedIndex >= 0 && selectedIndex < _blockedCells.Count)
            {
                // ClearMasks runs on the model cell itself, so removing an entry changes the cell,
                // not only the list.
                _blockedCells[selectedIndex].ClearMasks();
                _blockedCells.RemoveAt(selectedIndex);
                // Clearing the current cell first matters because rebinding raises a selection
                // change, and that handler would otherwise save the form into the cell just
                // removed.
                _currentCell = null;
                lstCells.DataSource = null;
                lstCells.DataSource = _blockedCells;
                // Reselecting the same index moves the selection to the item that followed the
                // removed one. When the last item was removed, nothing is selected.
                if (_blockedCells.Count > 0 && selectedIndex < _blockedCells.Count)
                {
                    // For example, with three entries and index 1 removed, index 1 now holds the
                    // entry that was third. With index 2 removed, 2 is no longer below the count
                    // of 2, so nothing is selected.
                    lstCells.SelectedIndex = selectedIndex;
                }
            }
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            // The list is detached before the cells are cleared and emptied, so the control is
            // never left showing entries that are no longer in the list.
            lstCells.DataSource = null;
            // Every listed cell gets ClearMasks, including cells added from the passed list or by
            // lookup that never had values.
            for (int i = 0; i < _blockedCells.Count; i++)
            {
                _blockedCells[i].ClearMasks();
            }
            _blockedCells.Clear();
            lstCells.DataSource = _blockedCells;
            _currentCell = null;
        }

        /// <summary>
        /// Runs whenever Checked changes, whether the user clicks it or ShowCell loads a cell, so
        /// the west controls follow the face's closed state.
        /// </summary>
        private void chkMaskWest_CheckedChanged(object sender, EventArgs e)
        {
            EnableGroupControls(chkMaskWest, groupBoxWest);
            // Reopening the face still leaves the anchor box disabled while the zero-anchor box is
            // ticked.
            txtAnchorU.Enabled = (!chkMaskWest.Checked && !chkZeroAnchorWest.Checked);
        }

        /// <summary>
        /// South counterpart of chkMaskWest_CheckedChanged, using the south group and its anchor
        /// box.
        /// </summary>
        private void chkMaskSouth_CheckedChanged(object sender, EventArgs e)
        {
            EnableGroupControls(chkMaskSouth, groupBoxSouth);
            txtAnchorV.Enabled = (!chkMaskSouth.Checked && !chkZeroAnchorSouth.Checked);
        }

        private void chkZeroAnchorWest_CheckedChanged(object sender, EventArgs e)
        {
            // A ticked zero-anchor box locks the anchor text, so the user cannot type a competing
            // value.
            txtAnchorU.Enabled = !chkZeroAnchorWest.Checked;
            if (chkZeroAnchorWest.Checked)
            {
                // This fixed text is what SaveCell later parses as the west anchor while the box
                // stays ticked.
                txtAnchorU.Text = HiddenStrings.EFDCStrings.Get(-1888641184 >> 4 ^ -118353712);
            }
        }

        private void chkZeroAnchorSouth_CheckedChanged(object sender, EventArgs e)
        {
            // Same locking for the south anchor box.
            txtAnchorV.Enabled = !chkZeroAnchorSouth.Checked;
            if (chkZeroAnchorSouth.Checked)
            {
                // SaveCell parses this text as the south anchor.
                txtAnchorV.Text = HiddenStrings.EFDCStrings.Get(unchecked(926649025 + -1612466031) ^ -686060940);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The cell still on screen is saved here, because only a selection change saves
            // otherwise. The button's DialogResult then closes the dialog.
            if (_currentCell != null)
            {
                SaveCell(_currentCell);
            }
        }

        /// <summary>
        /// Sets the same three button tooltips through a new ToolTip held only in a local variable,
        /// whereas InitToolTips stores its ToolTip in _toolTip so Dispose can release it.
        /// </summary>
        private void CreateToolTips()
        {
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(btnAdd, HiddenStrings.EFDCStrings.Get(1543412711 ^ 1543195515));
            toolTip.SetToolTip(btnRemove, HiddenStrings.EFDCStrings.Get(unchecked(367687729 - -402334483) ^ 769674160));
            toolTip.SetToolTip(btnClearAll, HiddenStrings.EFDCStrings.Get(2131573345 ^ -1795189775 ^ -336103068));
        }

        /// <summary>
        /// _toolTip is created outside components, so it is disposed separately, and only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && _toolTip != null)
            {
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. A bottom panel holds OK, whose DialogResult closes a modal dialog.
        /// Left-docked panels hold the cell list and the add, remove and clear-all buttons, and a
        /// filling panel holds the location, read-only elevation and depth, west and south groups.
        /// The controls are added to the form in the reverse of their docking priority, so the
        /// bottom and left panels claim their space before the fill panel. Both location boxes
        /// share txtColRow_KeyDown, and the six height boxes share txtBlockValue_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmLayerBlock));
            panelBottom = new Panel();
            btnOK = new Button();
            panelList = new Panel();
            groupBoxList = new GroupBox();
            lstCells = new ListBox();
            panelButtons = new Panel();
            btnClearAll = new Button();
            btnRemove = new Button();
            btnAdd = new Button();
            groupBoxProperties = new GroupBox();
            groupBoxSouth = new GroupBox();
            chkMaskSouth = new CheckBox();
            chkZeroAnchorSouth = new CheckBox();
            txtSillV = new TextBox();
            lblSillV = new Label();
            txtDraftV = new TextBox();
            lblDraftV = new Label();
            txtAnchorV = new TextBox();
            lblAnchorV = new Label();
            groupBoxWest = new GroupBox();
            chkMaskWest = new CheckBox();
            chkZeroAnchorWest = new CheckBox();
            txtSillU = new TextBox();
            lblSillU = new Label();
            txtDraftU = new TextBox();
            lblDraftU = new Label();
            txtAnchorU = new TextBox();
            lblAnchorU = new Label();
            groupBoxCellInfo = new GroupBox();
            txtSurfaceElevation = new TextBox();
            txtBottomElevation = new TextBox();
            lblSurfaceElevation = new Label();
            lblBottomElevation = new Label();
            lblDepth = new Label();
            txtDepth = new TextBox();
            groupBoxCellLocation = new GroupBox();
            txtCellId = new TextBox();
            lblCellId = new Label();
            txtRow = new TextBox();
            lblRow = new Label();
            txtCol = new TextBox();
            lblCol = new Label();
            panelProperties = new Panel();
            panelBottom.SuspendLayout();
            panelList.SuspendLayout();
            groupBoxList.SuspendLayout();
            panelButtons.SuspendLayout();
            groupBoxProperties.SuspendLayout();
            groupBoxSouth.SuspendLayout();
            groupBoxWest.SuspendLayout();
            groupBoxCellInfo.SuspendLayout();
            groupBoxCellLocation.SuspendLayout();
            panelProperties.SuspendLayout();
            SuspendLayout();
            panelBottom.Controls.Add(btnOK);
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Location = new Point(0, 276);
            panelBottom.Margin = new Padding(2);
            panelBottom.Name = HiddenStrings.EFDCStrings.Get(unchecked(-814769718 + 260628345) ^ -554140099);
            panelBottom.Size = new Size(607, 36);
            panelBottom.TabIndex = 0;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(445, 4);
            btnOK.Margin = new Padding(2);
            btnOK.Name = HiddenStrings.EFDCStrings.Get(-564937786 ^ -564937594);
            btnOK.Size = new Size(56, 22);
            btnOK.TabIndex = 0;
            btnOK.Text = HiddenStrings.EFDCStrings.Get(-731545453 ^ -731905381);
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            panelList.Controls.Add(groupBoxList);
            panelList.Dock = DockStyle.Left;
            panelList.Location = new Point(0, 0);
            panelList.Margin = new Padding(2);
            panelList.Name = HiddenStrings.EFDCStrings.Get(902842452 ^ 902844362);
            panelList.Size = new Size(137, 276);
            panelList.TabIndex = 1;
            groupBoxList.Controls.Add(lstCells);
            groupBoxList.Dock = DockStyle.Fill;
            groupBoxList.Location = new Point(0, 0);
            groupBoxList.Margin = new Padding(2);
            groupBoxList.Name = HiddenStrings.EFDCStrings.Get(-979539361 << 4 ^ 1507244054);
            groupBoxList.Padding = new Padding(2);
            groupBoxList.Size = new Size(137, 276);
            groupBoxList.TabIndex = 0;
            groupBoxList.TabStop = false;
            groupBoxList.Text = HiddenStrings.EFDCStrings.Get(2131573345 ^ -1795189775 ^ -336103240);
            lstCells.Dock = DockStyle.Fill;
            lstCells.FormattingEnabled = true;
            lstCells.Location = new Point(2, 15);
            lstCells.Margin = new Padding(2);
            lstCells.Name = HiddenStrings.EFDCStrings.Get(~204069436 ^ -204213115);
            lstCells.Size = new Size(133, 259);
            lstCells.TabIndex = 1;
            lstCells.SelectedIndexChanged += lstCells_SelectedIndexChanged;
            panelButtons.Controls.Add(btnClearAll);
            panelButtons.Controls.Add(btnRemove);
            panelButtons.Controls.Add(btnAdd);
            panelButtons.Dock = DockStyle.Left;
            panelButtons.Location = new Point(137, 0);
            panelButtons.Margin = new Padding(2);
            panelButtons.Name = HiddenStrings.EFDCStrings.Get(-656249745 ^ -656249887);
            panelButtons.Size = new Size(35, 276);
            panelButtons.TabIndex = 2;
            btnClearAll.Image = Resources._2111;
            btnClearAll.Location = new Point(4, 172);
            btnClearAll.Margin = new Padding(2);
            btnClearAll.Name = HiddenStrings.EFDCStrings.Get(902842452 ^ 903190798);
            btnClearAll.Size = new Size(24, 26);
            btnClearAll.TabIndex = 0;
            btnClearAll.UseVisualStyleBackColor = true;
            btnClearAll.Click += btnClearAll_Click;
            btnRemove.Image = Resources._2131;
            btnRemove.Location = new Point(4, 122);
            btnRemove.Margin = new Padding(2);
            btnRemove.Name = HiddenStrings.EFDCStrings.Get(703875731 ^ 703699965);
            btnRemove.Size = new Size(24, 26);
            btnRemove.TabIndex = 0;
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += btnRemove_Click;
            btnAdd.Image = Resources._2141;
            btnAdd.Location = new Point(4, 76);
            btnAdd.Margin = new Padding(2);
            btnAdd.Name = HiddenStrings.EFDCStrings.Get(755366490 ^ 755358466);
            btnAdd.Size = new Size(24, 26);
            btnAdd.TabIndex = 0;
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            groupBoxProperties.Controls.Add(groupBoxSouth);
            groupBoxProperties.Controls.Add(groupBoxWest);
            groupBoxProperties.Controls.Add(groupBoxCellInfo);
            groupBoxProperties.Controls.Add(groupBoxCellLocation);
            groupBoxProperties.Dock = DockStyle.Fill;
            groupBoxProperties.Location = new Point(0, 0);
            groupBoxProperties.Margin = new Padding(2);
            groupBoxProperties.Name = HiddenStrings.EFDCStrings.Get(unchecked(926649025 + -1612466031) ^ -685810252);
            groupBoxProperties.Padding = new Padding(2);
            groupBoxProperties.Size = new Size(435, 276);
            groupBoxProperties.TabIndex = 0;
            groupBoxProperties.TabStop = false;
            groupBoxProperties.Text = HiddenStrings.EFDCStrings.Get(-942801692 << 5 ^ -105231100);
            groupBoxSouth.Controls.Add(chkMaskSouth);
            groupBoxSouth.Controls.Add(chkZeroAnchorSouth);
            groupBoxSouth.Controls.Add(txtSillV);
            groupBoxSouth.Controls.Add(lblSillV);
            groupBoxSouth.Controls.Add(txtDraftV);
            groupBoxSouth.Controls.Add(lblDraftV);
            groupBoxSouth.Controls.Add(txtAnchorV);
            groupBoxSouth.Controls.Add(lblAnchorV);
            groupBoxSouth.Location = new Point(212, 121);
            groupBoxSouth.Margin = new Padding(2);
            groupBoxSouth.Name = HiddenStrings.EFDCStrings.Get(~-1144502855 ^ 1144155110);
            groupBoxSouth.Padding = new Padding(2);
            groupBoxSouth.Size = new Size(212, 144);
            groupBoxSouth.TabIndex = 2;
            groupBoxSouth.TabStop = false;
            groupBoxSouth.Text = HiddenStrings.EFDCStrings.Get(1812863419 ^ 802984910 ^ 1138187203);
            chkMaskSouth.Location = new Point(25, 24);
            chkMaskSouth.Margin = new Padding(2);
            chkMaskSouth.Name = HiddenStrings.EFDCStrings.Get(429474004 ^ 429691194);
            chkMaskSouth.RightToLeft = RightToLeft.Yes;
            chkMaskSouth.Size = new Size(181, 17);
            chkMaskSouth.TabIndex = 0;
            chkMaskSouth.Text = HiddenStrings.EFDCStrings.Get(unchecked(367687729 - -402334483) ^ 769673542);
            chkMaskSouth.UseVisualStyleBackColor = true;
            chkMaskSouth.CheckedChanged += chkMaskSouth_CheckedChanged;
            chkZeroAnchorSouth.Location = new Point(110, 46);
            chkZeroAnchorSouth.Margin = new Padding(2);
            chkZeroAnchorSouth.Name = HiddenStrings.EFDCStrings.Get(unchecked(-1330938153 + -1782524272) ^ 1181321043);
            chkZeroAnchorSouth.RightToLeft = RightToLeft.Yes;
            chkZeroAnchorSouth.Size = new Size(96, 17);
            chkZeroAnchorSouth.TabIndex = 0;
            chkZeroAnchorSouth.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(1700524139)) ^ -1700667937);
            chkZeroAnchorSouth.UseVisualStyleBackColor = true;
            chkZeroAnchorSouth.CheckedChanged += chkZeroAnchorSouth_CheckedChanged;
            txtSillV.Location = new Point(152, 113);
            txtSillV.Margin = new Padding(2);
            txtSillV.Name = HiddenStrings.EFDCStrings.Get(unchecked(1024178455 - 1987982814) ^ -964144793);
            txtSillV.Size = new Size(54, 20);
            txtSillV.TabIndex = 1;
            txtSillV.KeyDown += txtBlockValue_KeyDown;
            lblSillV.Location = new Point(22, 113);
            lblSillV.Margin = new Padding(2, 0, 2, 0);
            lblSillV.Name = HiddenStrings.EFDCStrings.Get(unchecked(1189073019 + 299803130) ^ 1488712877);
            lblSillV.Size = new Size(126, 20);
            lblSillV.TabIndex = 0;
            lblSillV.Text = HiddenStrings.EFDCStrings.Get(~1867380183 ^ -1866999718);
            lblSillV.TextAlign = ContentAlignment.MiddleRight;
            txtDraftV.Location = new Point(152, 90);
            txtDraftV.Margin = new Padding(2);
            txtDraftV.Name = HiddenStrings.EFDCStrings.Get(unchecked(1189073019 + 299803130) ^ 1488691427);
            txtDraftV.Size = new Size(54, 20);
            txtDraftV.TabIndex = 1;
            txtDraftV.KeyDown += txtBlockValue_KeyDown;
            lblDraftV.Location = new Point(47, 90);
            lblDraftV.Margin = new Padding(2, 0, 2, 0);
            lblDraftV.Name = HiddenStrings.EFDCStrings.Get(-1514479675 << 3 ^ 768814212);
            lblDraftV.Size = new Size(100, 20);
            lblDraftV.TabIndex = 0;
            lblDraftV.Text = HiddenStrings.EFDCStrings.Get(-628761013 ^ -629142283);
            lblDraftV.TextAlign = ContentAlignment.MiddleRight;
            txtAnchorV.Location = new Point(152, 67);
            txtAnchorV.Margin = new Padding(2);
            txtAnchorV.Name = HiddenStrings.EFDCStrings.Get(unchecked(-1503228310 - 337923221) ^ -1840803069);
            txtAnchorV.Size = new Size(54, 20);
            txtAnchorV.TabIndex = 1;
            txtAnchorV.KeyDown += txtBlockValue_KeyDown;
            lblAnchorV.Location = new Point(10, 67);
            lblAnchorV.Margin = new Padding(2, 0, 2, 0);
            lblAnchorV.Name = HiddenStrings.EFDCStrings.Get(~1582417295 ^ -1582580054);
            lblAnchorV.Size = new Size(138, 20);
            lblAnchorV.TabIndex = 0;
            lblAnchorV.Text = HiddenStrings.EFDCStrings.Get(-731545453 ^ -731884931);
            lblAnchorV.TextAlign = ContentAlignment.MiddleRight;
            groupBoxWest.Controls.Add(chkMaskWest);
            groupBoxWest.Controls.Add(chkZeroAnchorWest);
            groupBoxWest.Controls.Add(txtSillU);
            groupBoxWest.Controls.Add(lblSillU);
            groupBoxWest.Controls.Add(txtDraftU);
            groupBoxWest.Controls.Add(lblDraftU);
            groupBoxWest.Controls.Add(txtAnchorU);
            groupBoxWest.Controls.Add(lblAnchorU);
            groupBoxWest.Location = new Point(10, 121);
            groupBoxWest.Margin = new Padding(2);
            groupBoxWest.Name = HiddenStrings.EFDCStrings.Get(-715007528 ^ -714863924);
            groupBoxWest.Padding = new Padding(2);
            groupBoxWest.Size = new Size(198, 144);
            groupBoxWest.TabIndex = 2;
            groupBoxWest.TabStop = false;
            groupBoxWest.Text = HiddenStrings.EFDCStrings.Get(-402020454 ^ -401836880);
            chkMaskWest.Location = new Point(18, 24);
            chkMaskWest.Margin = new Padding(2);
            chkMaskWest.Name = HiddenStrings.EFDCStrings.Get(~1424388848 ^ -1424204177);
            chkMaskWest.RightToLeft = RightToLeft.Yes;
            chkMaskWest.Size = new Size(176, 17);
            chkMaskWest.TabIndex = 0;
            chkMaskWest.Text = HiddenStrings.EFDCStrings.Get(-1810818877 ^ -1810576703);
            chkMaskWest.UseVisualStyleBackColor = true;
            chkMaskWest.CheckedChanged += chkMaskWest_CheckedChanged;
            chkZeroAnchorWest.Location = new Point(103, 46);
            chkZeroAnchorWest.Margin = new Padding(2);
            chkZeroAnchorWest.Name = HiddenStrings.EFDCStrings.Get(unchecked(313918051 + 1404598871) ^ 1718333390);
            chkZeroAnchorWest.RightToLeft = RightToLeft.Yes;
            chkZeroAnchorWest.Size = new Size(91, 17);
            chkZeroAnchorWest.TabIndex = 0;
            chkZeroAnchorWest.Text = HiddenStrings.EFDCStrings.Get(-1657897911 ^ -1658081789);
            chkZeroAnchorWest.UseVisualStyleBackColor = true;
            chkZeroAnchorWest.CheckedChanged += chkZeroAnchorWest_CheckedChanged;
            txtSillU.Location = new Point(140, 113);
            txtSillU.Margin = new Padding(2);
            txtSillU.Name = HiddenStrings.EFDCStrings.Get(435681046 ^ 435299484);
            txtSillU.Size = new Size(54, 20);
            txtSillU.TabIndex = 1;
            txtSillU.KeyDown += txtBlockValue_KeyDown;
            lblSillU.Location = new Point(30, 111);
            lblSillU.Margin = new Padding(2, 0, 2, 0);
            lblSillU.Name = HiddenStrings.EFDCStrings.Get(~-1546326241 ^ 1546556938);
            lblSillU.Size = new Size(106, 20);
            lblSillU.TabIndex = 0;
            lblSillU.Text = HiddenStrings.EFDCStrings.Get(1424425023 ^ 1424151117);
            lblSillU.TextAlign = ContentAlignment.MiddleRight;
            txtDraftU.Location = new Point(140, 90);
            txtDraftU.Margin = new Padding(2);
            txtDraftU.Name = HiddenStrings.EFDCStrings.Get(-1888641184 >> 4 ^ -118289816);
            txtDraftU.Size = new Size(54, 20);
            txtDraftU.TabIndex = 1;
            txtDraftU.KeyDown += txtBlockValue_KeyDown;
            lblDraftU.Location = new Point(55, 88);
            lblDraftU.Margin = new Padding(2, 0, 2, 0);
            lblDraftU.Name = HiddenStrings.EFDCStrings.Get(-748495839 ^ -748487375);
            lblDraftU.Size = new Size(80, 20);
            lblDraftU.TabIndex = 0;
            lblDraftU.Text = HiddenStrings.EFDCStrings.Get(54768780 ^ 54945330);
            lblDraftU.TextAlign = ContentAlignment.MiddleRight;
            txtAnchorU.Location = new Point(140, 67);
            txtAnchorU.Margin = new Padding(2);
            txtAnchorU.Name = HiddenStrings.EFDCStrings.Get(-1866506439 ^ -1866822515);
            txtAnchorU.Size = new Size(54, 20);
            txtAnchorU.TabIndex = 1;
            txtAnchorU.KeyDown += txtBlockValue_KeyDown;
            lblAnchorU.Location = new Point(18, 65);
            lblAnchorU.Margin = new Padding(2, 0, 2, 0);
            lblAnchorU.Name = HiddenStrings.EFDCStrings.Get(-715007528 ^ -715012376);
            lblAnchorU.Size = new Size(118, 20);
            lblAnchorU.TabIndex = 0;
            lblAnchorU.Text = HiddenStrings.EFDCStrings.Get(128374093 ^ 128124835);
            lblAnchorU.TextAlign = ContentAlignment.MiddleRight;
            groupBoxCellInfo.Controls.Add(txtSurfaceElevation);
            groupBoxCellInfo.Controls.Add(txtBottomElevation);
            groupBoxCellInfo.Controls.Add(lblSurfaceElevation);
            groupBoxCellInfo.Controls.Add(lblBottomElevation);
            groupBoxCellInfo.Controls.Add(lblDepth);
            groupBoxCellInfo.Controls.Add(txtDepth);
            groupBoxCellInfo.Location = new Point(212, 17);
            groupBoxCellInfo.Margin = new Padding(2);
            groupBoxCellInfo.Name = HiddenStrings.EFDCStrings.Get(unchecked(-(-1128854551)) ^ 1128846527);
            groupBoxCellInfo.Padding = new Padding(2);
            groupBoxCellInfo.Size = new Size(212, 98);
            groupBoxCellInfo.TabIndex = 1;
            groupBoxCellInfo.TabStop = false;
            groupBoxCellInfo.Text = HiddenStrings.EFDCStrings.Get(-1130842100 >> 6 ^ -17377154);
            txtSurfaceElevation.Location = new Point(152, 72);
            txtSurfaceElevation.Margin = new Padding(2);
            txtSurfaceElevation.Name = HiddenStrings.EFDCStrings.Get(755366490 ^ 754985366);
            txtSurfaceElevation.ReadOnly = true;
            txtSurfaceElevation.Size = new Size(54, 20);
            txtSurfaceElevation.TabIndex = 1;
            txtBottomElevation.Location = new Point(152, 24);
            txtBottomElevation.Margin = new Padding(2);
            txtBottomElevation.Name = HiddenStrings.EFDCStrings.Get(1247486763 ^ 1247736053);
            txtBottomElevation.ReadOnly = true;
            txtBottomElevation.Size = new Size(54, 20);
            txtBottomElevation.TabIndex = 1;
            lblSurfaceElevation.Location = new Point(36, 71);
            lblSurfaceElevation.Margin = new Padding(2, 0, 2, 0);
            lblSurfaceElevation.Name = HiddenStrings.EFDCStrings.Get(1004576597 ^ 1004568789);
            lblSurfaceElevation.Size = new Size(112, 20);
            lblSurfaceElevation.TabIndex = 0;
            lblSurfaceElevation.Text = HiddenStrings.EFDCStrings.Get(-289089772 ^ -289340192);
            lblSurfaceElevation.TextAlign = ContentAlignment.MiddleRight;
            lblBottomElevation.Location = new Point(7, 23);
            lblBottomElevation.Margin = new Padding(2, 0, 2, 0);
            lblBottomElevation.Name = HiddenStrings.EFDCStrings.Get(unchecked(1262018005 - 1646246638) ^ -384221989);
            lblBottomElevation.Size = new Size(141, 20);
            lblBottomElevation.TabIndex = 0;
            lblBottomElevation.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(208256076)) ^ -208431170);
            lblBottomElevation.TextAlign = ContentAlignment.MiddleRight;
            lblDepth.Location = new Point(38, 47);
            lblDepth.Margin = new Padding(2, 0, 2, 0);
            lblDepth.Name = HiddenStrings.EFDCStrings.Get(unchecked(1243022969 + -291405253) ^ 951621494);
            lblDepth.Size = new Size(110, 20);
            lblDepth.TabIndex = 0;
            lblDepth.Text = HiddenStrings.EFDCStrings.Get(1947294410 ^ -1481966143 ^ -742493381);
            lblDepth.TextAlign = ContentAlignment.MiddleRight;
            txtDepth.Location = new Point(152, 48);
            txtDepth.Margin = new Padding(2);
            txtDepth.Name = HiddenStrings.EFDCStrings.Get(unchecked(-(1700524139)) ^ -1700668451);
            txtDepth.ReadOnly = true;
            txtDepth.Size = new Size(54, 20);
            txtDepth.TabIndex = 1;
            groupBoxCellLocation.Controls.Add(txtCellId);
            groupBoxCellLocation.Controls.Add(lblCellId);
            groupBoxCellLocation.Controls.Add(txtRow);
            groupBoxCellLocation.Controls.Add(lblRow);
            groupBoxCellLocation.Controls.Add(txtCol);
            groupBoxCellLocation.Controls.Add(lblCol);
            groupBoxCellLocation.Location = new Point(10, 17);
            groupBoxCellLocation.Margin = new Padding(2);
            groupBoxCellLocation.Name = HiddenStrings.EFDCStrings.Get(946153512 << 5 ^ 212146930);
            groupBoxCellLocation.Padding = new Padding(2);
            groupBoxCellLocation.Size = new Size(198, 98);
            groupBoxCellLocation.TabIndex = 1;
            groupBoxCellLocation.TabStop = false;
            groupBoxCellLocation.Text = HiddenStrings.EFDCStrings.Get(2131573345 ^ -1795189775 ^ -336101940);
            txtCellId.Location = new Point(140, 71);
            txtCellId.Margin = new Padding(2);
            txtCellId.Name = HiddenStrings.EFDCStrings.Get(-1285479248 ^ -1040590850 ^ 1922901814);
            txtCellId.Size = new Size(54, 20);
            txtCellId.TabIndex = 1;
            txtCellId.Tag = HiddenStrings.EFDCStrings.Get(-289089772 ^ -289320074);
            txtCellId.KeyDown += txtCellId_KeyDown;
            lblCellId.Location = new Point(76, 71);
            lblCellId.Margin = new Padding(2, 0, 2, 0);
            lblCellId.Name = HiddenStrings.EFDCStrings.Get(unchecked(-1343176046 - -232924495) ^ -1110247031);
            lblCellId.Size = new Size(63, 20);
            lblCellId.TabIndex = 0;
            lblCellId.Text = HiddenStrings.EFDCStrings.Get(841039941 ^ 841258187);
            lblCellId.TextAlign = ContentAlignment.MiddleRight;
            txtRow.Location = new Point(140, 47);
            txtRow.Margin = new Padding(2);
            txtRow.Name = HiddenStrings.EFDCStrings.Get(1258307930 ^ 1258657272);
            txtRow.Size = new Size(54, 20);
            txtRow.TabIndex = 1;
            txtRow.Tag = HiddenStrings.EFDCStrings.Get(unchecked(-(-1128854551)) ^ 1128851353);
            txtRow.KeyDown += txtColRow_KeyDown;
            lblRow.Location = new Point(74, 46);
            lblRow.Margin = new Padding(2, 0, 2, 0);
            lblRow.Name = HiddenStrings.EFDCStrings.Get(-465711655 ^ -465710259);
            lblRow.Size = new Size(62, 20);
            lblRow.TabIndex = 0;
            lblRow.Text = HiddenStrings.EFDCStrings.Get(1189325770 ^ 1189511026);
            lblRow.TextAlign = ContentAlignment.MiddleRight;
            txtCol.Location = new Point(140, 23);
            txtCol.Margin = new Padding(2);
            txtCol.Name = HiddenStrings.EFDCStrings.Get(703875731 ^ 703700575);
            txtCol.Size = new Size(54, 20);
            txtCol.TabIndex = 1;
            txtCol.Tag = HiddenStrings.EFDCStrings.Get(-996008377 ^ -995698847);
            txtCol.KeyDown += txtColRow_KeyDown;
            lblCol.Location = new Point(76, 22);
            lblCol.Margin = new Padding(2, 0, 2, 0);
            lblCol.Name = HiddenStrings.EFDCStrings.Get(1004576597 ^ 1004568983);
            lblCol.Size = new Size(60, 20);
            lblCol.TabIndex = 0;
            lblCol.Text = HiddenStrings.EFDCStrings.Get(527848753 ^ 527663571);
            lblCol.TextAlign = ContentAlignment.MiddleRight;
            panelProperties.Controls.Add(groupBoxProperties);
            panelProperties.Dock = DockStyle.Fill;
            panelProperties.Location = new Point(172, 0);
            panelProperties.Margin = new Padding(2);
            panelProperties.Name = HiddenStrings.EFDCStrings.Get(-1866506439 ^ -1866822705);
            panelProperties.Size = new Size(435, 276);
            panelProperties.TabIndex = 3;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(607, 312);
            Controls.Add(panelProperties);
            Controls.Add(panelButtons);
            Controls.Add(panelList);
            Controls.Add(panelBottom);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)componentResourceManager.GetObject(HiddenStrings.EFDCStrings.Get(1413307526 ^ 1412994302));
            Margin = new Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = HiddenStrings.EFDCStrings.Get(993408909 ^ 993256075);
            Text = HiddenStrings.EFDCStrings.Get(unchecked(-1330938153 + -1782524272) ^ 1181319235);
            panelBottom.ResumeLayout(false);
            panelList.ResumeLayout(false);
            groupBoxList.ResumeLayout(false);
            panelButtons.ResumeLayout(false);
            groupBoxProperties.ResumeLayout(false);
            groupBoxSouth.ResumeLayout(false);
            groupBoxSouth.PerformLayout();
            groupBoxWest.ResumeLayout(false);
            groupBoxWest.PerformLayout();
            groupBoxCellInfo.ResumeLayout(false);
            groupBoxCellInfo.PerformLayout();
            groupBoxCellLocation.ResumeLayout(false);
            groupBoxCellLocation.PerformLayout();
            panelProperties.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
