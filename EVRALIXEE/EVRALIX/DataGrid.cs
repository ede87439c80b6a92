/*
 * Static helpers for WinForms DataGridView grids: drawing row numbers, sizing columns, clipboard
 * copy and three kinds of paste, find and find-next, blanking cells, inserting and deleting rows,
 * numeric checks, arithmetic on selected cells, and copying the visible columns into a DataTable.
 * The two KeyDown handlers map Ctrl+C, Ctrl+V, Ctrl+Delete, Ctrl+H/Ctrl+R, Ctrl+F, F3 and Delete
 * onto these helpers. The handler used, and whether a DataTable is passed, decides which paste
 * routine runs. Search state lives in two static fields shared by every caller, so Ctrl+F must set
 * it before F3 can step through matches. Every paste routine ends by calling DeleteEmptyRow.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;


namespace EVRALIX
{
    /// <summary>
    /// Every member is static and works on the grid passed in, so one set of helpers serves all
    /// grids; only the find state below is kept between calls.
    /// </summary>
    public class DataGrid
    {
        #region Variables
        /// <summary>
        /// Text from the last accepted Ctrl+F prompt, written through the ref parameter of
        /// FindValue and read by FindValueNext on F3.
        /// </summary>
        public static string FindString = "";
        /// <summary>
        /// Position in the current match list of the next cell to select. FindValue resets it to 0
        /// and each jump adds one; once it equals the match count, F3 selects nothing until a new
        /// search.
        /// </summary>
        public static int CurrentCellFoundIdx = 0;

        /// <summary>
        /// Math Type used to perform math manipulation.
        /// </summary>
        public enum MathOperator
        {
            /// <summary>
            /// Math Type: Assignment.
            /// </summary>
            Assignment = 1,

            /// <summary>
            /// Math Type: Addition.
            /// </summary>
            Addition,

            /// <summary>
            /// Math Type: Subtraction.
            /// </summary>
            Subtraction,

            /// <summary>
            /// Math Type: Multiply.
            /// </summary>
            Multiply,

            /// <summary>
            /// Math Type: Division. 
            /// </summary>
            Division
        }
        #endregion

        #region Methods (Data Tables)
        /// <summary>
        /// Row header for dataGridView.
        /// </summary>
        /// <param name="grid">Parent DataGridView.</param>
        /// <param name="e">Paint event type.</param>
        /// <param name="font">Font.</param>
        public static void DataGridView_RowPostPaint(DataGridView grid, DataGridViewRowPostPaintEventArgs e, Font font)
        {
            // Only rows inside RowCount are numbered.
            if (e.RowIndex < grid.RowCount)
            {
                // Numbers are 1-based for display: row index 0 is drawn as "1".
                string rowIdx = (e.RowIndex + 1).ToString();

                StringFormat centerFormat = new StringFormat()
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };

                // The text box covers only the row header strip: the row's left and top,
                // RowHeadersWidth wide and the row's height, so the centered number stays out of
                // the data cells.
                Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
                e.Graphics.DrawString(rowIdx, font, SystemBrushes.ControlText, headerBounds, centerFormat);
                // A new StringFormat is made on each paint and released here, so painting many
                // rows does not keep GDI objects alive.
                centerFormat.Dispose();
            }
        }
        /// <summary>The shortcut-key help page of the data grids (they answer F2 with it).</summary>
        public static string GetHotKey(DataGridView dgv)
        {
            // The grid argument is not read: every grid gets the same page name.
            return "F2";
        }

        /// <summary>
        /// Sizes every column to its displayed cells, then switches the last column to Fill so that
        /// it takes up whatever width remains.
        /// </summary>
        public static void AutoSize(DataGridView grd)
        {
            for (int i = 0; i < grd.ColumnCount; i++)
            {
                grd.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                // In the last iteration the DisplayedCells mode set just above is replaced, so
                // only the last column fills.
                if (i == grd.ColumnCount - 1)
                {
                    grd.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
        }
        /// <summary>
        /// Copies datagridview's data to clipboard.
        /// </summary>
        /// <param name="dgv">Parent DataGridView.</param>
        public static void CopyToClipboard(DataGridView dgv)
        {
            // Header text is left out, so only the selected cell values go to the clipboard.
            dgv.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            // With no selected cell nothing is copied, and the clipboard keeps its previous
            // content.
            if (dgv.GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                DataObject dataObj = dgv.GetClipboardContent();
                if (dataObj != null)
                {
                    Clipboard.Clear();
                    Clipboard.ContainsText();
                    // Passing true keeps the data on the clipboard after the program exits. If the
                    // clipboard is busy, the call retries up to 10 times, 100 ms apart.
                    Clipboard.SetDataObject(dataObj, true, 10, 100);
                }
            }
        }
        /// <summary>
        /// KeyDown handler for calibration grids. It matches dgvData_KeyDown except that Ctrl+V
        /// without a table goes to PasteClipboardCalibration. Any exception inside the try is shown
        /// as a warning box, so a failing paste or search does not end the key handling.
        /// </summary>
        public static void dgvDataCalibration_KeyDown(object sender, KeyEventArgs e, DataGridView dgv, DataTable table = null)
        {
            try
            {
                // Modifiers must equal Control exactly, so Ctrl+Shift or Ctrl+Alt combinations do
                // not match any of these cases.
                if (e.Modifiers == Keys.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.C:
                            CopyToClipboard(dgv);
                            break;
                        case Keys.V:
                            if (table == null)
                            {
                                PasteClipboardCalibration(dgv);
                            }
                            else
                            {
                                PasteFromClipboard(dgv, table);
                            }

                            break;
                        // Ctrl+Delete puts an empty string into every selected cell, read-only
                        // ones included.
                        case Keys.Delete:
                            foreach (DataGridViewCell cells in dgv.SelectedCells)
                            {
                                string str = "";
                                cells.Value = str;
                            }
                            break;
                        // Ctrl+H and Ctrl+R both open frmReplace as a modal dialog on this grid;
                        // the handler waits until it closes.
                        case Keys.H:
                        case Keys.R:
                            if (e.Modifiers == Keys.Control)
                            {
                                frmReplace frm = new frmReplace(dgv);
                                frm.ShowDialog();
                            }
                            break;
                        case Keys.F:
                            if (e.Modifiers == Keys.Control)
                            {
                                FindValue(dgv, ref CurrentCellFoundIdx, ref FindString);
                            }

                            break;
                    }
                }

                // F3 is tested outside the Control block, so it steps to the next match with or
                // without modifiers held.
                if (e.KeyCode == Keys.F3)
                {
                    FindValueNext(dgv, ref CurrentCellFoundIdx, FindString);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("dgvData_KeyDown: " + ex.Message, "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // A plain Delete (KeyData with no modifiers) blanks the selected cells. Either branch
            // stores an empty string, whatever type the cell held. This block is outside the try,
            // so an error here is not turned into the warning box.
            if (e.KeyData == Keys.Delete)
            {
                string strBlank = "";
                foreach (DataGridViewCell cells in dgv.SelectedCells)
                {
                    if (cells != null && cells.Value is string)
                    {
                        cells.Value = "";
                    }
                    else
                    {
                        cells.Value = strBlank;
                    }
                }
            }
        }
        /// <summary>
        /// KeyDown handler for general grids. Ctrl+V pastes with PasteClipboard, or with
        /// PasteFromClipboard when a DataTable is passed. The other keys behave as in
        /// dgvDataCalibration_KeyDown.
        /// </summary>
        public static void dgvData_KeyDown(object sender, KeyEventArgs e, DataGridView dgv, DataTable table = null)
        {
            try
            {
                if (e.Modifiers == Keys.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.C:
                            CopyToClipboard(dgv);
                            break;
                        // Passing a table chooses the routine that adds rows to the table instead
                        // of to the grid.
                        case Keys.V:
                            if (table == null)
                            {
                                PasteClipboard(dgv);
                            }
                            else
                            {
                                PasteFromClipboard(dgv, table);
                            }

                            break;
                        case Keys.Delete:
                            string str = "";
                            foreach (DataGridViewCell cells in dgv.SelectedCells)
                            {
                                cells.Value = str;
                            }
                            break;
                        case Keys.H:
                        case Keys.R:
                            if (e.Modifiers == Keys.Control)
                            {
                                frmReplace frm = new frmReplace(dgv);
                                frm.ShowDialog();
                            }
                            break;
                        case Keys.F:
                            if (e.Modifiers == Keys.Control)
                            {
                                FindValue(dgv, ref CurrentCellFoundIdx, ref FindString);
                            }

                            break;
                    }
                }

                if (e.KeyCode == Keys.F3)
                {
                    FindValueNext(dgv, ref CurrentCellFoundIdx, FindString);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("dgvData_KeyDown: " + ex.Message, "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // A plain Delete blanks every selected cell, after the try block has finished.
            if (e.KeyData == Keys.Delete)
            {
                string strBlank = "";
                foreach (DataGridViewCell cells in dgv.SelectedCells)
                {
                    cells.Value = strBlank;
                }
            }
        }
        /// <summary>
        /// Prompts for search text. On OK it stores the text and resets the position through the
        /// ref parameters, which the handlers bind to the static fields. It then selects the first
        /// matching cell. Cancel leaves the previous search as it was.
        /// </summary>
        private static void FindValue(DataGridView dgv, ref int CurrentCellFoundIdx, ref string FindString)
        {
            InputBoxResult findString = InputBox.Show("Search Text", "Enter text:", "");
            if (findString.ReturnCode == DialogResult.OK)
            {
                string searchText = findString.Text;
                // Stored before searching, so F3 keeps using this text even when nothing matches.
                FindString = searchText;
                CurrentCellFoundIdx = 0;
                // Rows are walked top to bottom and cells left to right, so matches are in reading
                // order. A cell matches when its value text contains the search text;
                // String.Contains is case-sensitive, so "Abc" does not match "abc". Null and
                // DBNull cells never match.
                var weirdMatches = (from DataGridViewRow dgvr
                                    in dgv.Rows
                                    from DataGridViewCell dgvc
                                    in dgvr.Cells.OfType<DataGridViewCell>()
                                    where dgvc.Value != System.DBNull.Value &&
                                    dgvc.Value != null &&
                                    dgvc.Value.ToString().Contains(searchText)
                                    select dgvc).ToList();

                if (weirdMatches.Count > 0 && CurrentCellFoundIdx < weirdMatches.Count)
                {
                    // Selects the first match and moves the position to 1, ready for F3.
                    dgv.CurrentCell = weirdMatches[CurrentCellFoundIdx++];
                }
            }
        }
        /// <summary>
        /// Rebuilds the match list on each press, so edits made since the last press change which
        /// cell a given position refers to. There is no wrap-around. Example: with 3 matches,
        /// Ctrl+F selects match 0 and F3 selects 1, then 2; the next F3 finds the position at 3 and
        /// does nothing.
        /// </summary>
        private static void FindValueNext(DataGridView dgv, ref int CurrentCellFoundIdx, string FindString)
        {
            var weirdMatches = (from DataGridViewRow dgvr
                                in dgv.Rows
                                from DataGridViewCell dgvc
                                in dgvr.Cells.OfType<DataGridViewCell>()
                                where dgvc.Value != System.DBNull.Value &&
                                dgvc.Value != null &&
                                dgvc.Value.ToString().Contains(FindString)
                                select dgvc).ToList();
            // The position only grows, so it stops selecting once it passes the end of the list.
            if (weirdMatches.Count > 0 && CurrentCellFoundIdx < weirdMatches.Count)
            {
                dgv.CurrentCell = weirdMatches[CurrentCellFoundIdx++];
            }
        }
        /// <summary>
        /// Pastes clipboard text into the grid. Rows are split on newlines and columns on tabs,
        /// starting at the top-left of the selection. Single-line text can be repeated over a
        /// one-row or one-column selection. Rows are added at the end when the grid allows it, and
        /// cell values are converted to each cell's ValueType.
        /// </summary>
        public static void PasteClipboard(DataGridView dgv)
        {
            try
            {
                // With no current cell, pasting starts at the top-left cell; a grid with no rows
                // or no columns is left untouched.
                if (dgv.CurrentCell == null)
                {
                    if (dgv.RowCount > 0 && dgv.ColumnCount > 0)
                    {
                        dgv.CurrentCell = dgv.Rows[0].Cells[0];
                    }
                    else
                    {
                        return;
                    }
                }
                // Non-text clipboard content is handled as an empty string, which splits into one
                // empty line and writes nothing.
                string pasteText = Clipboard.ContainsText() ? Clipboard.GetText() : "";

                // Only '\n' splits rows, so the '\r' of CRLF text stays on each line and is
                // removed per value further down. Text that ends in a newline gives an empty last
                // element.
                string[] lines = pasteText.Split('\n');

                // One clipboard line over several selected cells is a fill request. Each later
                // selected cell is compared with the first to see whether all share a row or a
                // column. cMin and cMax are taken from selected cells 1 onward, so the first
                // cell's column is not included.
                if (lines.Length == 1 && dgv.SelectedCells.Count > 1)
                {
                    int r0 = dgv.SelectedCells[0].RowIndex;
                    int c0 = dgv.SelectedCells[0].ColumnIndex;
                    int cMax = int.MinValue;
                    int cMin = int.MaxValue;
                    bool isSameRow = true;
                    bool isSameCol = true;
                    for (int i = 1; i < dgv.SelectedCells.Count; i++)
                    {
                        int r1 = dgv.SelectedCells[i].RowIndex;
                        int c1 = dgv.SelectedCells[i].ColumnIndex;
                        if (r1 != r0)
                        {
                            isSameRow = false;
                        }
                        if (c1 != c0)
                        {
                            isSameCol = false;
                        }

                        if (cMax < c1)
                        {
                            cMax = c1;
                        }
                        if (cMin > c1)
                        {
                            cMin = c1;
                        }
                    }

                    string str = lines[0];
                    // All selected cells are in one column across several rows, so the line is
                    // repeated once per selected cell. Example: 4 cells selected in one column,
                    // clipboard "7" gives four lines of "7", filled down from the top row.
                    if (isSameCol && !isSameRow)
                    {
                        lines = new string[dgv.SelectedCells.Count];

                        for (int i = 0; i < dgv.SelectedCells.Count; i++)
                        {
                            lines[i] = str;
                        }

                    }

                    // All selected cells are in one row, so "\t" plus the value is appended once
                    // for each column from cMin to cMax. Example: first selected cell in column 3,
                    // others in columns 1 and 2: cMin=1 and cMax=2, two copies are appended, and
                    // "7" becomes "7\t7\t7". A mixed selection matches neither case and pastes the
                    // single value once.
                    if (!isSameCol & isSameRow)
                    {
                        for (int i = 0; i < cMax - cMin + 1; i++)
                        {
                            pasteText += "\t" + str;
                        }

                        lines = pasteText.Split('\n');

                    }
                }

                // The start row and start column are each the smallest of the current, first
                // selected and last selected cells, taken separately. Example: current (row 4, col
                // 2), first (6, 1) and last (3, 5) give a start at row 3, column 1.
                int rIdx = dgv.CurrentCell.RowIndex;
                int cIdx = dgv.CurrentCell.ColumnIndex;

                int rIdxFirstSelected = dgv.SelectedCells[0].RowIndex;
                int cIdxFirstSelected = dgv.SelectedCells[0].ColumnIndex;

                rIdx = Math.Min(rIdx, rIdxFirstSelected);
                cIdx = Math.Min(cIdx, cIdxFirstSelected);

                int rIdxLastSelected = dgv.SelectedCells[dgv.SelectedCells.Count - 1].RowIndex;
                int cIdxLastSelected = dgv.SelectedCells[dgv.SelectedCells.Count - 1].ColumnIndex;

                rIdx = Math.Min(rIdx, rIdxLastSelected);
                cIdx = Math.Min(cIdx, cIdxLastSelected);

                // Rows are counted with the new-row placeholder included. Example: 10 rows, start
                // row 8 and 4 lines make 12 > 9, so n = 2. With a blank line (such as the trailing
                // one after a final newline) 2 rows are added, otherwise 3.
                if (rIdx + lines.Length > dgv.Rows.Count - 1)
                {
                    bool isBlank = false;
                    foreach (string line in lines)
                    {
                        if (line == "")
                        {
                            isBlank = true;
                        }
                    }
                    int n = rIdx + lines.Length - dgv.Rows.Count;
                    // Rows are added only on grids where users may add rows: n rows when a blank
                    // line is present, otherwise n + 1.
                    if (n > 0 && dgv.AllowUserToAddRows)
                    {
                        if (isBlank)
                        {
                            dgv.Rows.Add(n);
                        }
                        else
                        {
                            dgv.Rows.Add(n + 1);
                        }
                    }
                    else if (dgv.AllowUserToAddRows && n + 1 > dgv.Rows.Count)
                    {
                        dgv.Rows.Add(n + 1);
                    }
                }

                // Each line fills the next row. Pasting stops at the first empty line or once past
                // the last row, so an empty line in the middle ends the paste.
                foreach (string line in lines)
                {
                    if (rIdx >= dgv.RowCount || line.Length <= 0)
                    {
                        break;
                    }
                    // Values to the right of the last column are dropped. A read-only cell is
                    // skipped but still uses up its column, so the values after it stay aligned.
                    string[] vals = line.Split('\t');

                    for (int i = 0; i < vals.GetLength(0); i++)
                    {
                        if (cIdx + i >= dgv.ColumnCount)
                        {
                            break;
                        }
                        DataGridViewCell dgvc = dgv[cIdx + i, rIdx];

                        if (!dgvc.ReadOnly)
                        {
                            try
                            {
                                // The leftover '\r' is removed here. "true" or "false" in any case
                                // is stored as the integer 1 or 0 instead of being converted.
                                string strV = vals[i].Replace("\r", "");
                                if (strV.ToLower() == "true" || strV.ToLower() == "false")
                                {
                                    dgvc.Value = (strV.ToLower() == "true" ? 1 : 0);
                                }
                                else
                                {
                                    // Converted to the cell's ValueType. A failed conversion or
                                    // assignment is swallowed and leaves that cell as it was, so
                                    // one bad value does not stop the rest.
                                    dgvc.Value = Convert.ChangeType(strV, dgvc.ValueType);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    rIdx++;
                }
                // Pasting into blank rows can leave empty rows between filled ones; these are
                // removed here.
                DeleteEmptyRow(dgv);
            }
            catch (System.FormatException)
            {
                MessageBox.Show("The data you pasted is in the wrong format for the cell");
            }
        }
        /// <summary>
        /// Works like PasteClipboard, with three differences. Whitespace-only lines are skipped
        /// without ending the paste or using up a row. "true"/"false" get no special handling.
        /// Cells whose ValueType is DBNull are filled as strings.
        /// </summary>
        public static void PasteClipboardCalibration(DataGridView dgv)
        {
            try
            {
                if (dgv.CurrentCell == null)
                {
                    if (dgv.RowCount > 0 && dgv.ColumnCount > 0)
                    {
                        dgv.CurrentCell = dgv.Rows[0].Cells[0];
                    }
                    else
                    {
                        return;
                    }
                }
                string pasteText = Clipboard.ContainsText() ? Clipboard.GetText() : "";

                string[] lines = pasteText.Split('\n');

                if (lines.Length == 1 && dgv.SelectedCells.Count > 1)
                {
                    int r0 = dgv.SelectedCells[0].RowIndex;
                    int c0 = dgv.SelectedCells[0].ColumnIndex;
                    int cMax = int.MinValue;
                    int cMin = int.MaxValue;
                    bool isSameRow = true;
                    bool isSameCol = true;
                    for (int i = 1; i < dgv.SelectedCells.Count; i++)
                    {
                        int r1 = dgv.SelectedCells[i].RowIndex;
                        int c1 = dgv.SelectedCells[i].ColumnIndex;
                        if (r1 != r0)
                        {
                            isSameRow = false;
                        }
                        if (c1 != c0)
                        {
                            isSameCol = false;
                        }

                        if (cMax < c1)
                        {
                            cMax = c1;
                        }
                        if (cMin > c1)
                        {
                            cMin = c1;
                        }
                    }

                    string str = lines[0];
                    if (isSameCol && !isSameRow)
                    {
                        lines = new string[dgv.SelectedCells.Count];

                        for (int i = 0; i < dgv.SelectedCells.Count; i++)
                        {
                            lines[i] = str;
                        }

                    }

                    if (!isSameCol & isSameRow)
                    {
                        for (int i = 0; i < cMax - cMin + 1; i++)
                        {
                            pasteText += "\t" + str;
                        }

                        lines = pasteText.Split('\n');

                    }
                }

                int rIdx = dgv.CurrentCell.RowIndex;
                int cIdx = dgv.CurrentCell.ColumnIndex;

                int rIdxFirstSelected = dgv.SelectedCells[0].RowIndex;
                int cIdxFirstSelected = dgv.SelectedCells[0].ColumnIndex;

                rIdx = Math.Min(rIdx, rIdxFirstSelected);
                cIdx = Math.Min(cIdx, cIdxFirstSelected);

                int rIdxLastSelected = dgv.SelectedCells[dgv.SelectedCells.Count - 1].RowIndex;
                int cIdxLastSelected = dgv.SelectedCells[dgv.SelectedCells.Count - 1].ColumnIndex;

                rIdx = Math.Min(rIdx, rIdxLastSelected);
                cIdx = Math.Min(cIdx, cIdxLastSelected);

                if (rIdx + lines.Length > dgv.Rows.Count - 1)
                {
                    bool isBlank = false;
                    foreach (string line in lines)
                    {
                        if (line == "")
                        {
                            isBlank = true;
                        }
                    }
                    int n = rIdx + lines.Length - dgv.Rows.Count;
                    if (n > 0 && dgv.AllowUserToAddRows)
                    {
                        if (isBlank)
                        {
                            dgv.Rows.Add(n);
                        }
                        else
                        {
                            dgv.Rows.Add(n + 1);
                        }
                    }
                    else if (dgv.AllowUserToAddRows && n + 1 > dgv.Rows.Count)
                    {
                        dgv.Rows.Add(n + 1);
                    }
                }

                foreach (string line in lines)
                {
                    // A blank line, including one that is only "\r", is skipped and rIdx does not
                    // advance, so the next data line goes into the same row.
                    if (line.Trim() != "")
                    {
                        if (rIdx >= dgv.RowCount)
                        {
                            break;
                        }
                        if (line.Length > 0)
                        {
                            string[] vals = line.Split('\t');

                            for (int i = 0; i < vals.GetLength(0); i++)
                            {
                                if (cIdx + i >= dgv.ColumnCount)
                                {
                                    break;
                                }
                                DataGridViewCell dgvc = dgv[cIdx + i, rIdx];
                                // The conversion target is the cell's ValueType, except that
                                // DBNull becomes string; a DBNull target could hold no pasted
                                // text.
                                Type tc = dgvc.ValueType;
                                if (tc.Name == "DBNull")
                                {
                                    tc = Type.GetType("System.String");
                                }
                                if (!dgvc.ReadOnly)
                                {
                                    try
                                    {
                                        // Conversion errors are swallowed per cell, leaving that
                                        // cell unchanged.
                                        dgvc.Value = Convert.ChangeType(vals[i].Replace("\r", ""), tc);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            rIdx++;
                        }
                    }
                }
                DeleteEmptyRow(dgv);
            }
            catch (System.FormatException)
            {
                MessageBox.Show("The data you pasted is in the wrong format for the cell");
            }
        }
        /// <summary>
        /// Paste for grids backed by a DataTable. Missing rows are added to the table instead of
        /// the grid, and only cells whose current value differs from the pasted text are written.
        /// The selection fill and start-cell rules are the same as in PasteClipboard.
        /// </summary>
        public static void PasteFromClipboard(DataGridView dgv, DataTable table = null)
        {
            try
            {
                if (dgv.CurrentCell == null)
                {
                    if (dgv.RowCount > 0 && dgv.ColumnCount > 0)
                    {
                        dgv.CurrentCell = dgv.Rows[0].Cells[0];
                    }
                    else
                    {
                        return;
                    }
                }
                string pasteText = Clipboard.ContainsText() ? Clipboard.GetText() : "";

                string[] lines = pasteText.Split('\n');
                int numFullMatch = 0;

                if (lines.Length == 1 && dgv.SelectedCells.Count > 1)
                {
                    int r0 = dgv.SelectedCells[0].RowIndex;
                    int c0 = dgv.SelectedCells[0].ColumnIndex;
                    int cMax = int.MinValue;
                    int cMin = int.MaxValue;
                    bool isSameRow = true;
                    bool isSameCol = true;
                    for (int i = 1; i < dgv.SelectedCells.Count; i++)
                    {
                        int r1 = dgv.SelectedCells[i].RowIndex;
                        int c1 = dgv.SelectedCells[i].ColumnIndex;
                        if (r1 != r0)
                        {
                            isSameRow = false;
                        }
                        if (c1 != c0)
                        {
                            isSameCol = false;
                        }

                        if (cMax < c1)
                        {
                            cMax = c1;
                        }
                        if (cMin > c1)
                        {
                            cMin = c1;
                        }
                    }

                    string str = lines[0];
                    if (isSameCol && !isSameRow)
                    {
                        lines = new string[dgv.SelectedCells.Count];

                        for (int i = 0; i < dgv.SelectedCells.Count; i++)
                        {
                            lines[i] = str;
                        }
                    }

                    if (!isSameCol & isSameRow)
                    {
                        for (int i = 0; i < cMax - cMin + 1; i++)
                        {
                            pasteText += "\t" + str;
                        }

                        lines = pasteText.Split('\n');

                    }
                }

                int rIdx = dgv.CurrentCell.RowIndex;
                int cIdx = dgv.CurrentCell.ColumnIndex;

                int rIdxFirstSelected = dgv.SelectedCells[0].RowIndex;
                int cIdxFirstSelected = dgv.SelectedCells[0].ColumnIndex;

                rIdx = Math.Min(rIdx, rIdxFirstSelected);
                cIdx = Math.Min(cIdx, cIdxFirstSelected);

                int rIdxLastSelected = dgv.SelectedCells[dgv.SelectedCells.Count - 1].RowIndex;
                int cIdxLastSelected = dgv.SelectedCells[dgv.SelectedCells.Count - 1].ColumnIndex;

                rIdx = Math.Min(rIdx, rIdxLastSelected);
                cIdx = Math.Min(cIdx, cIdxLastSelected);

                // The table is grown until it has at least start row plus line count rows.
                // Example: 10 rows, start 8, 4 lines (a trailing empty line included) adds 2 rows.
                // With no table, no rows are added and lines past the grid's end are dropped.
                if (table != null)
                {
                    while (table.Rows.Count < rIdx + lines.Length)
                    {
                        table.Rows.Add(table.NewRow());
                    }
                }

                foreach (string line in lines)
                {
                    // Whitespace-only lines are skipped and do not use up a row.
                    if (line.Trim().Equals(""))
                    {
                        continue;
                    }

                    if (rIdx >= dgv.RowCount)
                    {
                        break;
                    }
                    if (line.Length > 0)
                    {
                        // With '\r' removed and the line trimmed, splitting drops empty fields, so
                        // the later values shift left. Example: "1\t\t3" writes 1 and 3 into two
                        // neighbouring columns, not 1 and 3 with a gap.
                        string[] vals = line.Replace("\r", "").Trim().Split(new string[] { "\t", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                        
                        for (int i = 0; i < vals.GetLength(0); i++)
                        {
                            if (cIdx + i >= dgv.ColumnCount)
                            {
                                break;
                            }
                            DataGridViewCell dgvc = dgv[cIdx + i, rIdx];
                            // Cells whose Value is null are not written, and neither are read-only
                            // ones.
                            if (!dgvc.ReadOnly && dgvc.Value != null)
                            {
                                // Text comparison decides whether to write. A cell whose text
                                // already equals the pasted value is counted in numFullMatch and
                                // not reassigned.
                                if (dgvc.Value.ToString() != vals[i] && !dgvc.ReadOnly)
                                {
                                    try
                                    {
                                        // Conversion errors are swallowed, leaving the cell as it
                                        // was.
                                        dgvc.Value = Convert.ChangeType(vals[i], dgvc.ValueType);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    numFullMatch++;
                                }
                            }
                        }
                        rIdx++;
                    }
                }

                DeleteEmptyRow(dgv);
            }
            catch (System.FormatException)
            {
                MessageBox.Show("The data you pasted is in the wrong format for the cell");
            }
        }

        /// <summary>
        /// Delete empty row in the middle of the dataGridView.
        /// </summary>
        /// <param name="dgv">Parent dataGridView.</param>
        public static void DeleteEmptyRow(DataGridView dgv)
        {
            // The action does not apply to the last row so that users can
            // drag the down arrow key to go to the last row. If we run the
            // following function, users will have to hit the down arrow key
            // twice to get to the last row
            for (int r = 1; r < dgv.RowCount - 1; r++)
            {
                // A row stays marked empty only while every cell is null or has empty text. A cell
                // holding a space counts as filled.
                bool flag = true;

                for (int c = 0; c < dgv.Columns.Count; c++)
                {
                    if (dgv.Rows[r].Cells[c].Value != null && dgv.Rows[r].Cells[c].Value.ToString() != "")
                    {
                        flag = false;
                        break;
                    }
                }

                if (flag == true) //If all columns are empty, empty row is detected. Remove it
                {
                    dgv.Rows.RemoveAt(r);
                    // Removing shifts the next row into index r, so r is stepped back to check
                    // that row too. Example: with rows 2 and 3 blank, row 2 is removed, old row 3
                    // becomes row 2 and is checked and removed next. Row 0 is never checked
                    // because the loop starts at 1.
                    r--;
                }
            }
        }

        /// <summary>
        /// Inserts, aka formatted to blank, rows only without data to all the selected cells that are wanted
        /// </summary>
        public static void InsertEntireRows(DataGridView dgv)
        {
            // Inserts as many blank grid rows as there are distinct selected rows, placed at the
            // topmost selected row.
            if (dgv.SelectedCells.Count == 0) return;

            List<int> iRowList = new List<int>();

            int startRow = -1;
            // Collects the distinct row indices and the smallest one, whatever order SelectedCells
            // gives.
            foreach (DataGridViewCell cell in dgv.SelectedCells)
            {
                if (!iRowList.Contains(cell.RowIndex))
                {
                    iRowList.Add(cell.RowIndex);
                }
                if (startRow < 0) startRow = cell.RowIndex;
                else
                {
                    startRow = (startRow > cell.RowIndex ? cell.RowIndex : startRow);
                }
            }

            if (iRowList.Count > 0)
            {
                // Example: cells in rows 3, 5, 5 and 7 give 3 distinct rows, so 3 blank rows go in
                // at index 3 and the old row 3 moves to 6. The selected rows need not be
                // contiguous.
                dgv.Rows.Insert(startRow, iRowList.Count);
            }
        }

        /// <summary>
        /// Inserts a row into the DataTable above the topmost selected row, filled with values averaged from the neighbouring rows, or extrapolated when inserting at the end. Uses the DataTable, not DataGrid.
        /// </summary>
        public static void InsertEntireRowsUsingDataTable(DataGridView dgv, DataTable dt)
        {
            // These carry over from column to column: when a neighbour cell is null, TryParse is
            // not called and the previous column's number is used. When TryParse fails, it sets
            // the value to 0.
            double cellValueBefore = 0.0f, cellValueAfter = 0.0f;

            if (dgv.SelectedCells.Count == 0) return;

            List<int> iRowList = new List<int>();

            int startRow = -1;
            try
            {
                // The topmost selected row decides where the new row goes. Only one row is
                // inserted, however many rows are selected.
                foreach (DataGridViewCell cell in dgv.SelectedCells)
                {
                    if (!iRowList.Contains(cell.RowIndex))
                    {
                        iRowList.Add(cell.RowIndex);
                    }
                    if (startRow < 0) startRow = cell.RowIndex;
                    else
                    {
                        startRow = (startRow > cell.RowIndex ? cell.RowIndex : startRow);
                    }
                }

                if (iRowList.Count > 0 && dt != null)
                {
                    DataRow dr = dt.NewRow();
                    // Neighbours are read from the grid rows above and at the insert point. When
                    // the topmost selected row is 0, reading row -1 throws and the empty catch
                    // leaves the table unchanged.
                    DataGridViewRow dgvRowBefore = dgv.Rows[startRow - 1];
                    DataGridViewRow dgvRowAfter = dgv.Rows[startRow];

                    for (int i = 0; i < dgv.ColumnCount; i++)
                    {
                        // The selection is on the row just past the table's last row, so the new
                        // row is appended. It copies the previous row's values, with column 0
                        // extrapolated.
                        if (startRow == dt.Rows.Count)
                        {
                            dr[i] = dgvRowBefore.Cells[i].Value;

                            if (i == 0) //Extrapolation
                            {
                                if (dgvRowBefore.Cells[i].Value != null)
                                    double.TryParse(dgv.Rows[startRow - 1].Cells[i].Value.ToString(), out cellValueBefore);
                                if (startRow >= 2 && dgv.Rows[startRow - 2].Cells[i].Value != null)
                                    double.TryParse(dgv.Rows[startRow - 2].Cells[i].Value.ToString(), out cellValueAfter);

                                // Linear extrapolation: the last value plus the last step.
                                // Example: 10 then 12 gives 14. With only one row above, the other
                                // value is still 0, so 5 gives 10.
                                dr[i] = cellValueBefore + (cellValueBefore - cellValueAfter);
                            }
                        }
                        else
                        {
                            if (dgvRowBefore.Cells[i].Value != null)
                                double.TryParse(dgvRowBefore.Cells[i].Value.ToString(), out cellValueBefore);
                            if (dgvRowAfter.Cells[i].Value != null)
                                double.TryParse(dgvRowAfter.Cells[i].Value.ToString(), out cellValueAfter);

                            // Midpoint of the rows above and below. Example: 4 and 6 give 5.
                            // Non-numeric text counts as 0.
                            dr[i] = (cellValueBefore + cellValueAfter) / 2.0f;
                        }
                    }
                    // The new row takes the topmost selected row's position in the table, pushing
                    // that row and those after it down.
                    dt.Rows.InsertAt(dr, startRow);
                }
            }
            catch { }
        }

        /// <summary>
        /// Inserts, aka formatted to blank, rows only without data to all the selected cells that are wanted for a DataTable but not the actual grid
        /// </summary>
        /// <param name="dgv"></param>
        public static void InsertBlankRowsUsingDataTable(DataGridView dgv, DataTable dt)
        {
            double cellValueBefore = 0.0f, cellValueAfter = 0.0f;

            if (dgv.SelectedCells.Count == 0) return;

            List<int> iRowList = new List<int>();

            int startRow = -1;
            // Only the topmost selected row is used for the position; the number of distinct rows
            // only gates the insert.
            foreach (DataGridViewCell cell in dgv.SelectedCells)
            {
                if (!iRowList.Contains(cell.RowIndex))
                {
                    iRowList.Add(cell.RowIndex);
                }
                if (startRow < 0) startRow = cell.RowIndex;
                else
                {
                    startRow = (startRow > cell.RowIndex ? cell.RowIndex : startRow);
                }
            }

            if (iRowList.Count > 0 && dt != null)
            {
                DataRow dr = dt.NewRow();
                for (int i = 0; i < dr.ItemArray.Length; i++)
                {
                    if (startRow == dt.Rows.Count && startRow > 0)
                    {
                        dr.ItemArray[i] = dt.Rows[startRow - 1].ItemArray[i];
                    }
                    else if (startRow > 0)
                    {
                        double.TryParse(dt.Rows[startRow - 1].ItemArray[i].ToString(), out cellValueBefore);
                        double.TryParse(dt.Rows[startRow].ItemArray[i].ToString(), out cellValueAfter);
                        dr.ItemArray[i] = (cellValueBefore + cellValueAfter) / 2.0f;
                    }
                }
                // One new row is inserted at the topmost selected row's table index. An index
                // larger than the row count adds the row at the end.
                dt.Rows.InsertAt(dr, startRow);
            }
        }

        /// <summary>
        /// Delete selected entire rows
        /// </summary>
        /// <param name="dgv">Parent dataGridView</param>
        public static void DeleteEntireRows(DataGridView dgv)
        {
            try
            {
                // Full-column selections are refused with an error box, so selecting a whole
                // column cannot delete every row.
                if (dgv.SelectedColumns.Count > 0)
                {
                    MessageBox.Show("This function does not apply to Entire Columns", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (dgv.SelectedCells.Count == 0)
                {
                    return;
                }
                // Each row is listed once, even when several of its cells are selected.
                List<int> iRowList = new List<int>();
                foreach (DataGridViewCell cell in dgv.SelectedCells)
                {
                    if (!iRowList.Contains(cell.RowIndex))
                    {
                        iRowList.Add(cell.RowIndex);
                    }
                }

                if (iRowList.Count > 0)
                {
                    // Rows are removed from the highest index down so that earlier removals do not
                    // shift the rows still waiting. Example: rows 2 and 5 are removed as 5 and
                    // then 2; ascending order would remove old row 6 instead of 5.
                    iRowList.Sort();
                    for (int i = iRowList.Count - 1; i >= 0; i--)
                    {
                        // A row that cannot be removed, such as the uncommitted new row, is
                        // skipped, and the others are still removed.
                        try
                        {
                            dgv.Rows.RemoveAt(iRowList[i]);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Check if a cell in a dataGridView input is the right type or not.
        /// </summary>
        /// <typeparam name="T">Structure in System Convert Class.</typeparam>
        /// <param name="dgvData">Parent dataGridView.</param>
        /// <param name="rowID">Row index.</param>
        /// <param name="colID">Column index.</param>
        /// <param name="ColumnList">List of column indices.</param>
        /// <param name="IsPositive">Verify a cell's value is positive.</param>
        /// <returns>False if fails to check; otherwise return true.</returns>
        public static bool ValidateNumericDataGridView<T>(DataGridView dgvData, int rowID, int colID, int[] ColumnList = null, bool IsPositive = false) where T : struct
        {
            T outValue;
            // Without a list only colID is checked. EditedFormattedValue is the text as it is
            // shown now, including an edit in progress, so this can run before the value is
            // committed. With IsPositive, values below zero fail and zero passes.
            if (ColumnList == null)
            {
                //If fails to convert into the input or fails to pass positive value validation (if activated)
                if (!TryParseHelper<T>.TryParse(dgvData.Rows[rowID].Cells[colID].EditedFormattedValue.ToString(), out outValue) ||
                    IsPositive && Utilities.ParseDbl(outValue.ToString(), 0.0f, "") < 0.0f)
                {
                    // On failure the warning is shown, the selection is cleared and the cell at
                    // colID is selected, so the caller can keep focus there.
                    MessageBox.Show("Entered value is not a positive integer.", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dgvData.ClearSelection();
                    dgvData.Rows[rowID].Cells[colID].Selected = true;

                    return false;
                }
            }
            else
            {
                // Each listed column in the same row is checked in order; the first failure shows
                // the warning and returns false without checking the rest.
                for (int i = 0; i < ColumnList.Length; i++)
                {
                    if (!TryParseHelper<T>.TryParse(dgvData.Rows[rowID].Cells[ColumnList[i]].EditedFormattedValue.ToString(), out outValue) ||
                        IsPositive && Utilities.ParseDbl(outValue.ToString(), 0.0f, "") < 0.0f)
                    {
                        MessageBox.Show("Entered value is not a positive number.", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dgvData.ClearSelection();
                        dgvData.Rows[rowID].Cells[colID].Selected = true;

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Performs math manipulation on the selected cells.
        /// </summary>
        /// <param name="dgv">Parent DataGridView</param>
        /// <param name="opt">Math Operator.</param>
        /// <param name="value">Value to be manipulated.</param>
        public static void MathManipulation(DataGridView dgv, MathOperator opt, double value, string[] formats)
        {
            // Applies one operation with the given value to every writable selected cell and
            // writes the result back as formatted text.
            if (dgv.SelectedCells.Count == 0)
            {
                return;
            }

            // The wait cursor is reset after the loop, even when a cell throws, because the
            // exception is caught before the reset.
            Cursor.Current = Cursors.WaitCursor;

            double dCellVal = 0;
            int columnIdx;
            string customFormat;

            try
            {
                // Read-only cells are skipped. An exception anywhere in a cell's conversion or
                // formatting leaves the cells not yet visited unchanged, with no message.
                foreach (DataGridViewCell cell in dgv.SelectedCells)
                {
                    if (cell.ReadOnly == false)
                    {
                        //Get cell's value
                        try
                        {
                            // A null cell counts as 0.
                            dCellVal = 0;
                            if (cell.Value != null)
                                dCellVal = Utilities.ParseDbl(cell.Value.ToString(), 0.0f, "");
                        }
                        catch
                        {
                            // Text that fails to parse counts as 0, so Addition on it gives the
                            // value itself.
                            dCellVal = 0;
                        }


                        //Math
                        switch (opt)
                        {
                            case MathOperator.Assignment:
                                dCellVal = value;
                                break;
                            case MathOperator.Addition:
                                dCellVal += value;
                                break;
                            case MathOperator.Subtraction:
                                dCellVal -= value;
                                break;
                            case MathOperator.Multiply:
                                dCellVal *= value;
                                break;
                            // A double division by 0 does not throw: it gives infinity or NaN,
                            // which is then written as text.
                            case MathOperator.Division:
                                dCellVal /= value;
                                break;
                        }

                        //Format
                        columnIdx = cell.ColumnIndex;

                        // Format choice: with no formats, "F3" is used. Column c > 0 uses
                        // formats[c-1] while the array reaches that far, so column 1 takes
                        // formats[0]. Column 0 and columns past the array use "F5". Example: 3
                        // formats, column 2 uses formats[1], column 4 uses "F5".
                        if (formats == null || formats.Length == 0)
                        {
                            customFormat = "F3";
                        }
                        else if (columnIdx > 0 && formats.Length >= columnIdx)
                        {
                            customFormat = formats[columnIdx - 1];
                        }
                        else
                        {
                            customFormat = "F5";
                        }
                        // The cell receives a string, so later reads see text in the chosen format
                        // rather than a double.
                        cell.Value = dCellVal.ToString(customFormat);
                    }
                }
            }
            catch
            {
            }

            Cursor.Current = Cursors.Default;
        }

        /// <param name="dgv">incoming dataGridView</param>
        /// <returns>This function converts from a data grid to a data table.</returns>
        public static DataTable GetDataTableFromDGV(DataGridView dgv)
        {
            // Builds a new table holding only the visible columns. Each column gets a default name
            // and type, since none are given.
            DataTable dt = new DataTable();

            // One table column is added per visible grid column, so table positions match visible
            // grid columns in order.
            foreach (var item in dgv.Columns)
            {
                if (((System.Windows.Forms.DataGridViewColumn)item).Visible)
                {
                    dt.Columns.Add();
                }
            }

            object[] cellValues = new object[dt.Columns.Count];

            // Every entry in Rows is copied, including the new-row placeholder when the grid shows
            // one.
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // j counts only visible cells, so hidden columns are skipped and the remaining
                // values pack into consecutive table columns.
                int j = 0;
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    if (dgv.Columns[i].Visible)
                    {
                        cellValues[j++] = row.Cells[i].Value;
                    }
                }

                // The same array is reused for each row; each slot is refilled before the add
                // because the set of visible columns is the same for every row.
                dt.Rows.Add(cellValues);
            }

            return dt;
        }
        #endregion
    }
}
