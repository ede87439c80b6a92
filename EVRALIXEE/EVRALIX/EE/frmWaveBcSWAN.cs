/*
 * Edits the wave boundaries of a SWAN model in a dialog, working on copies held in TempBoundary.
 * The constructor makes sure boundaries exist, FillDataBox copies them and FillListbox binds the
 * copies to the list. Each selection change first saves the controls into the boundary that was on
 * screen (GetBoundaryCtrl), then shows the new one (DispBoundaryCtrl), which picks the visible
 * panel and fills the point grid. boundaryIndex is the shared state that ties the list, the
 * controls, the radio handlers and the grid to one boundary. OK commits the screen and hands the
 * list to the model; grid shortcuts add search, find/replace, a fill from CalTS and a file
 * chooser.
 */
#define TRACE
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{

    public class frmWaveBcSWAN : System.Windows.Forms.Form
    {
        private EVRALIX.EFDC.Model EFDC;
        private EVRALIX.EFDC.SwanModel SWAN;
        /// <summary>
        /// Position in TempBoundary of the boundary the controls belong to. The radio handlers, the
        /// point-count box and the file chooser all index TempBoundary with it, so it must move
        /// together with the list selection.
        /// </summary>
        private int boundaryIndex = -1;
        /// <summary>
        /// Working copies in the same order as SWAN.Boundaries. After OK this list object itself
        /// becomes SWAN.Boundaries, so it must not be refilled afterwards.
        /// </summary>
        private List<SwanBoundary> TempBoundary;
        /// <summary>
        /// Default text for Find/Replace. A cell click stores it with its case kept, while a
        /// completed Find/Replace stores it lower-cased.
        /// </summary>
        string strSearch = "";
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds an editable copy of the boundaries so that nothing reaches SWAN.Boundaries until
        /// OK is pressed. If the model has no boundaries yet, UpdateBC is asked to produce them
        /// first.
        /// </summary>
        public frmWaveBcSWAN(EVRALIX.EFDC.Model model, EVRALIX.EFDC.SwanModel swan)
        {
            InitializeComponent();

            boundaryIndex = -1;
            // The three option panels share one position and UpdateInterface shows at most one of
            // them at a time, so they can be stacked in the same place.
            Point pPoint = gboxParms.Location;
            gboxSpec.Location = pPoint;
            gboxWind.Location = pPoint;

            // Uses the icon associated with the running executable, so the dialog matches the
            // application's icon.
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            EFDC = model;
            SWAN = swan;
            // FillDataBox loops over SWAN.Boundaries with foreach, so it must be non-null once
            // this step is done.
            if ( SWAN.Boundaries == null || SWAN.Boundaries.Count < 1)
            {
                SWAN.UpdateBC();
            }
            // FillDataBox must come first, because FillListbox binds whatever TempBoundary holds
            // at that moment.
            FillDataBox();
            FillListbox();
        }

        /// <summary>
        /// Rebuilds TempBoundary from SWAN.Boundaries, one new SwanBoundary per entry, in the same
        /// order. This keeps list indices and boundaryIndex lined up with the model's boundaries.
        /// </summary>
        private void FillDataBox()
        {

            // The list is reused and cleared rather than appended to, so a second call gives one
            // copy per boundary and no duplicates.
            if (this.TempBoundary == null)
            {
                this.TempBoundary = new List<SwanBoundary>();
            }
            this.TempBoundary.Clear();

            foreach (SwanBoundary bnd in SWAN.Boundaries)
            {
                //Need to copy the object, not reference
                SwanBoundary b = new SwanBoundary(EFDC);
                // The arrays are cloned so that resizing or editing a copy's points leaves the
                // model's arrays as they were. A shallow clone is enough for arrays of numbers and
                // strings, and null stays null.
                b.Distance = (bnd.Distance == null) ? null : (double[])bnd.Distance.Clone();
                b.Name = bnd.Name;
                b.Hs = bnd.Hs;
                b.Tp = bnd.Tp;
                b.Dm = bnd.Dm;
                b.Dsp = bnd.Dsp;
                b.FileNames = (bnd.FileNames == null) ? null : (string[])bnd.FileNames.Clone();
                b.M1 = bnd.M1;
                b.M2 = bnd.M2;
                b.N1 = bnd.N1;
                b.N2 = bnd.N2;
                b.Length = bnd.Length;
                b.Seq = (bnd.Seq == null) ? null : (float[])bnd.Seq.Clone();
                b.NumPnts = bnd.NumPnts;
                b.Side = bnd.Side;
                b.Type = bnd.Type;

                b.Kind = bnd.Kind;
                b.X1 = bnd.X1;
                b.X2 = bnd.X2;
                b.Y1 = bnd.Y1;
                b.Y2 = bnd.Y2;

                TempBoundary.Add(b);
            }
        }
        #region " Employ Listbox "

        /// <summary>
        /// Binds the working copies to the list and shows the first one. The handler is called
        /// directly so the first boundary is displayed even if the selection event does not fire.
        /// With an empty list, nothing is shown.
        /// </summary>
        private void FillListbox()
        {
            // No DisplayMember is set, so the ListBox shows each SwanBoundary's ToString() text.
            this.lboxBoundary.DataSource = new BindingSource(TempBoundary, null);
            boundaryIndex = -1;
            if (TempBoundary.Count > 0)
            {
                this.lboxBoundary.SelectedIndex = 0;
                lboxBoundary_SelectedIndexChanged(null, null);
            }
        }
        #endregion

        #region " Boundary Controls "

        /// <summary>
        /// boundaryIndex still holds the boundary shown before this change, so its edits are
        /// written back before the new selection is displayed. Reversing these two steps would
        /// store one boundary's fields into another.
        /// </summary>
        private void lboxBoundary_SelectedIndexChanged(object sender, EventArgs e)
        {
            // At -1 nothing has been displayed yet. FillListbox resets it to -1 so that binding a
            // new list does not write stale controls into it.
            if (this.boundaryIndex > -1)
                GetBoundaryCtrl(this.TempBoundary[this.boundaryIndex]);

            // The index is moved before displaying because setting the radio buttons in
            // DispBoundaryCtrl raises their handlers. Those handlers must write Kind into the
            // newly selected boundary, and they write back the value just read from it.
            this.boundaryIndex = this.lboxBoundary.SelectedIndex;
            DispBoundaryCtrl(this.TempBoundary[this.boundaryIndex]);
        }

        private void DispBoundaryCtrl(SwanBoundary bc)
        {
            // txtName is read-only, yet GetBoundaryCtrl copies it back, so the name returns to the
            // boundary unchanged.
            this.txtName.Text = bc.Name;

            // The grid indices and the length are shown in read-only boxes and never read back, so
            // this form cannot change them.
            txtM1.Text = bc.M1.ToString();
            txtN1.Text = bc.N1.ToString();
            txtM2.Text = bc.M2.ToString();
            txtN2.Text = bc.N2.ToString();

            // Shown with one decimal, so a length of 123.456 appears as 123.5.
            this.txtLength.Text = bc.Length.ToString("f1");

            // ToString and the TryParse calls in GetBoundaryCtrl both use the current culture, so
            // a value round-trips through the text box.
            this.txt_Hs.Text = bc.Hs.ToString();
            this.txt_Dm.Text = bc.Dm.ToString();
            this.txt_Tp.Text = bc.Tp.ToString();
            this.txt_Dsp.Text = bc.Dsp.ToString();

            // A Kind outside 0–2 leaves all three buttons unchecked. GetBoundaryCtrl then matches
            // no branch, so Kind keeps its old value.
            rdoHs.Checked = (bc.Kind == 0);
            rdoTp.Checked = (bc.Kind == 1);
            rdoDm.Checked = (bc.Kind == 2);

            // UpdateInterface writes txtNumSeg only for Kind 2. The next line sets it for every
            // kind, so the box is current before the grid panel is shown.
            UpdateInterface(bc);

            txtNumSeg.Text = bc.NumPnts.ToString();
            // FileNames, Distance and Seq must each hold at least NumPnts entries here.
            BindGrid(bc);
        }

        /// <summary>
        /// Reads the controls back into bc. A field whose text fails to parse becomes 0, because
        /// TryParse clears its out value, so "abc" in the height box stores 0.
        /// </summary>
        private void GetBoundaryCtrl(SwanBoundary bc)
        {
            bc.Name = txtName.Text;

            float.TryParse(this.txt_Hs.Text, out bc.Hs);
            float.TryParse(this.txt_Dm.Text, out bc.Dm);
            float.TryParse(this.txt_Tp.Text, out bc.Tp);
            float.TryParse(this.txt_Dsp.Text, out bc.Dsp);

            // Kind encoding shared with DispBoundaryCtrl and the radio handlers: 0 = rdoHs, 1 =
            // rdoTp, 2 = rdoDm.
            if (this.rdoHs.Checked)
                bc.Kind = 0;
            else if (this.rdoTp.Checked)
                bc.Kind = 1;
            else if (this.rdoDm.Checked)
                bc.Kind = 2;

            // Re-runs the panel choice so the visible panel matches the Kind just read from the
            // radios.
            UpdateInterface(bc);
            // The grid is read whatever the Kind is, so rows of a hidden grid are still stored.
            GetGrid(bc);
        }
        #endregion
        #region " Employ DataGrid "
        /// <summary>
        /// Shows one row per point: file, distance with one decimal (12.345 shows as 12.3), and
        /// sequence. NumPnts must not exceed the length of any of the three arrays.
        /// </summary>
        public void BindGrid(SwanBoundary bc)
        {
            this.dgvData.Rows.Clear();
            for (int i = 0; i < bc.NumPnts; i++)
            {
                // Distance goes in as a number, so the f1 cell format applies to it. Seq goes in
                // as text and keeps every digit.
                int r = this.dgvData.Rows.Add(new object[] { bc.FileNames[i], bc.Distance[i], bc.Seq[i].ToString() });
                this.dgvData.Rows[r].Cells[1].Style.Format = "f1";
            }
        }

        /// <summary>
        /// The grid row count becomes NumPnts, and row i is stored in slot i of FileNames, Distance
        /// and Seq. The arrays must therefore hold at least as many entries as there are rows. A
        /// null file cell is stored as an empty string.
        /// </summary>
        public void GetGrid(SwanBoundary bc)
        {
            // AllowUserToAddRows is false, so Rows.Count has no placeholder new row and equals the
            // number of data rows.
            bc.NumPnts = this.dgvData.Rows.Count;
            for (int i = 0; i < bc.NumPnts; i++)
            {
                bc.FileNames[i] = (dgvData.Rows[i].Cells[0].Value == null) ? "" : dgvData.Rows[i].Cells[0].Value.ToString();
                // A distance that does not parse is stored as 0, because TryParse clears its out
                // value.
                double.TryParse(dgvData.Rows[i].Cells[1].Value.ToString(), out bc.Distance[i]);
                float.TryParse(dgvData.Rows[i].Cells[2].Value.ToString(), out bc.Seq[i]);
            }
        }
        #endregion
        #region " UpdateInterface "
        /// <summary>
        /// Kind 2 shows the spectrum grid, Kind 1 shows the parameter boxes, and Kind 0 hides both.
        /// Both are hidden first so that switching kinds never leaves two panels visible.
        /// </summary>
        private void UpdateInterface(SwanBoundary bc)
        {
            gboxSpec.Visible = false;
            gboxParms.Visible = false;

            if (bc.Kind == 2)
            {
                this.gboxSpec.Visible = true;
                // Keeps the count box in step with the grid being revealed.
                txtNumSeg.Text = bc.NumPnts.ToString();
            }
            else if (bc.Kind == 1)
            {
                this.gboxParms.Visible = true;
            }

        }
        #endregion

        /// <summary>
        /// Only changes Kind when this button becomes checked. The unchecking event of the previous
        /// button falls through to a harmless redraw. The range test skips events raised before any
        /// boundary is shown.
        /// </summary>
        private void rdoHs_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.boundaryIndex >= 0 && this.boundaryIndex < this.TempBoundary.Count)
            {
                if (rdoHs.Checked) this.TempBoundary[this.boundaryIndex].Kind = 0;
                UpdateInterface(this.TempBoundary[this.boundaryIndex]);
            }
        }
        /// <summary>
        /// Same guard and pattern as rdoHs_CheckedChanged, setting Kind 1.
        /// </summary>
        private void rdoTp_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.boundaryIndex >= 0 && this.boundaryIndex < this.TempBoundary.Count)
            {
                if (rdoTp.Checked) this.TempBoundary[this.boundaryIndex].Kind = 1;
                UpdateInterface(this.TempBoundary[this.boundaryIndex]);
            }
        }
        /// <summary>
        /// Same guard and pattern as rdoHs_CheckedChanged, setting Kind 2, which brings up the
        /// point grid.
        /// </summary>
        private void rdoDm_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.boundaryIndex >= 0 && this.boundaryIndex < this.TempBoundary.Count)
            {
                if (rdoDm.Checked) this.TempBoundary[this.boundaryIndex].Kind = 2;
                UpdateInterface(this.TempBoundary[this.boundaryIndex]);
            }
        }

        /// <summary>
        /// Commits the boundary on screen before handing the list over. Otherwise its last edits
        /// would be lost. The button's DialogResult then closes the form, and Cancel leaves
        /// SWAN.Boundaries untouched.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (this.boundaryIndex > -1)
                GetBoundaryCtrl(this.TempBoundary[this.boundaryIndex]);

            // The reference is assigned, not copied, so the model now holds the very objects
            // edited in this dialog.
            SWAN.Boundaries = this.TempBoundary;
        }

        private void dgvData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header, which has no file cell.
            if(e.RowIndex >= 0)
                highlightInvalidEntries(e.RowIndex);
        }

        /// <summary>
        /// Tints the file cell pink when it names a path that does not exist. Empty cells and
        /// EFDC.NOFILE are not tinted. The path is upper-cased before comparing with NOFILE, and
        /// File.Exists ignores case on Windows, so the check still holds.
        /// </summary>
        private void highlightInvalidEntries(int rowIndex)
        {
            DataGridViewCell cell = dgvData.Rows[rowIndex].Cells[0];
            // A cell whose value is null keeps whatever tint it had before.
            if (cell.Value != null)
            {
                string strPath = cell.Value.ToString().ToUpper();
                if (!string.IsNullOrEmpty(strPath) && strPath != EVRALIX.EFDC.Constants.NOFILE && !File.Exists(strPath))
                {
                    cell.Style.BackColor = Color.FromArgb(255, 224, 224);
                }
                else
                    cell.Style.BackColor = Color.FromName("white");
            }
        }

        /// <summary>
        /// This handler is attached to KeyUp, not KeyDown, so the shortcuts run once the key is
        /// released.
        /// </summary>
        private void dgv_keydown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V && this.dgvData.SelectedCells.Count > 0)
            {
                int index = this.dgvData.SelectedCells[0].RowIndex;
                this.dgvData.Rows.Count.ToString();
            }

            // CTRL + U fills built-in names
            if (e.Control && e.KeyCode == Keys.U)
            {
                string message = "Do you want to replace the contents of the grid"
                    + "\nwith the CalTS targets? That would be a great way to start!";
                string title = EE_Config.ApplicationName();
                DialogResult result = MessageBox.Show(
                  message,
                  title,
                  MessageBoxButtons.YesNo,
                  MessageBoxIcon.Question);
                if (result.Equals(DialogResult.Yes))
                {
                    // Row i takes entry i of EFDC.CalTS, so the collection needs at least as many
                    // entries as the grid has rows. Cells that are empty stay empty.
                    for (int i = 0; i < dgvData.Rows.Count; i++)
                    {
                        DataGridViewRow dr = dgvData.Rows[i];
                        if (dr.Cells[0].Value != null)
                            dr.Cells[0].Value = EFDC.CalTS[i].Name.ToString();
                        if (dr.Cells[1].Value != null)
                            dr.Cells[1].Value = EFDC.CalTS[i].X.ToString();
                        if (dr.Cells[2].Value != null)
                            dr.Cells[2].Value = EFDC.CalTS[i].Y.ToString();
                    }
                }
            }

            // CTRL + F is Search
            if (e.Control && e.KeyCode == Keys.F)
            {
                frmDataSearch frm = new frmDataSearch();
                bool found = false;
                EVRALIX.Utilities.SetControlCenter(this, frm);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Both the search text and each cell are parsed as numbers. Text that does not
                    // parse matches nothing on either side.
                    double doubleToFind = 0;
                    bool findParsed = double.TryParse(frm.strFind, out doubleToFind);

                    for (int r = 0; r < dgvData.Rows.Count; r++)
                    {
                        DataGridViewRow dr = dgvData.Rows[r];
                        for (int c = 0; c < dgvData.ColumnCount; c++)
                        {
                            if (dr.Cells[c].Value != null)
                            {
                                double cellVal = 0;
                                if (findParsed && double.TryParse(dr.Cells[c].Value.ToString(), out cellVal) && cellVal == doubleToFind)
                                {
                                    found = true;
                                    // These colours stay until BindGrid clears and rebuilds the
                                    // rows.
                                    dr.Cells[c].Style.BackColor = Color.Black;
                                    dr.Cells[c].Style.ForeColor = Color.White;
                                    // Marks only the first matching cell in each row before moving
                                    // to the next row.
                                    break;
                                }
                            }
                        }
                    }
                    if (!found)
                    {
                        MessageBox.Show("We're sorry, but no matches were found for that search item.", EE_Config.ApplicationName());
                    }
                }
            }

            // CTRL + H is Find/Replace
            if (e.Control && e.KeyCode == Keys.H)
            {
                frmDataSearch frm = new frmDataSearch();
                // Prefilled with the last search or the last clicked cell value.
                frm.strFind = strSearch;
                string cellVal = "";
                EVRALIX.Utilities.SetControlCenter(this, frm);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Stored lower-cased, so the next Find/Replace opens with the lower-case text.
                    strSearch = frm.strFind.ToLower();
                    if (!string.IsNullOrEmpty(strSearch))
                    {
                        for (int r = 0; r < dgvData.Rows.Count; r++)
                        {
                            DataGridViewRow dr = dgvData.Rows[r];
                            for (int c = 0; c < dgvData.ColumnCount; c++)
                            {
                                if (dr.Cells[c].Value != null)
                                {
                                    // The cell is lower-cased before replacing, so a matched cell
                                    // is written back entirely in lower case. Case is ignored when
                                    // matching.
                                    cellVal = dr.Cells[c].Value.ToString().ToLower();
                                    if (cellVal.Contains(strSearch))
                                    {
                                        // Replace changes every occurrence inside the cell. For
                                        // example, "File_A.dat" with "a" → "X" becomes
                                        // "file_X.dXt": the cell is lower-cased, while the
                                        // replacement keeps its own case.
                                        dr.Cells[c].Value = cellVal.Replace(strSearch, frm.strReplace);
                                        // Without replace-all, at most one cell per row is
                                        // changed.
                                        if (!frm.replaceAll)
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles every mouse button. Any click feeds the Find/Replace default, and only a right
        /// click on the file column opens the chooser.
        /// </summary>
        private void datagrid_cellmousedown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Remembers the clicked value as the next Find/Replace default. Row 0 and column 0 are
            // excluded by the strict tests.
            if (e.RowIndex > 0 && e.ColumnIndex > 0)
            {
                // The value is kept with its original case, and Find/Replace still matches it
                // because both sides are lower-cased there.
                if (dgvData.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    strSearch = dgvData.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }

            // A right-click on the file column opens a file chooser. It starts in the folder of
            // the current file when one is set. Only an existing file is written to the cell.
            if (e.RowIndex >= 0 && e.ColumnIndex == 0 && e.Button == MouseButtons.Right)
            {
                try
                {
                    OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Title = "Compute File Selection";
                    dlg.Filter = "Data File (.*)*|*.*";

                    string TsPath = Path.Combine(EVRALIX.FolderSettings.ModelFolder, Path.GetDirectoryName(EFDC.AnalysisPath));

                    // The start folder comes from the working copy, not from the grid cell. A path
                    // typed into the cell but not yet saved by GetGrid does not affect it.
                    if (TempBoundary[boundaryIndex].FileNames[e.RowIndex] != "")
                        dlg.InitialDirectory = Path.GetDirectoryName(TempBoundary[boundaryIndex].FileNames[e.RowIndex]);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        if (File.Exists(dlg.FileName))
                        {
                            dgvData.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dlg.FileName;
                        }
                        EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    }

                }
                catch (Exception ex)
                {
                    // Any exception in the block, such as one from the path helpers or the arrays,
                    // is shown as a message and does not leave the handler.
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Refreshes the tint even when the dialog was cancelled or failed.
                highlightInvalidEntries(e.RowIndex);
            }
        }

        /// <summary>
        /// Enter applies the new point count. Negative input is clamped to 0. The same count
        /// returns early, so the arrays and grid stay as they are.
        /// </summary>
        private void txtNumSeg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int nRow = 0;
                List<Station> StaList = new List<Station>();


                nRow = EVRALIX.Utilities.ParseInt(txtNumSeg.Text, nRow, "");
                if (nRow < 0)
                    nRow = 0;

                // Leaving early also skips GetGrid, so grid edits made since the last save stay
                // only in the grid until the next selection change or OK.
                if (nRow == TempBoundary[boundaryIndex].NumPnts)
                    return;

                // All three arrays are resized together before NumPnts is set. BindGrid and
                // GetGrid index them with the same count.
                GetGrid(TempBoundary[boundaryIndex]);
                // GetGrid has just copied the edited rows into the arrays at the old count, so the
                // rows that are kept carry their edits. Going from 3 to 5 points saves 3 rows,
                // sizes the arrays to 5, sets NumPnts to 5 and shows 5 rows.
                ArrayResize.Resize1D(ref TempBoundary[boundaryIndex].FileNames, nRow);
                ArrayResize.Resize1D(ref TempBoundary[boundaryIndex].Seq, nRow);
                ArrayResize.Resize1D(ref TempBoundary[boundaryIndex].Distance, nRow);
                TempBoundary[boundaryIndex].NumPnts = nRow;

                BindGrid(TempBoundary[boundaryIndex]);
            }
        }

        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes grid key handling to the shared DataGrid helper. The Ctrl shortcuts run
            // separately on KeyUp in dgv_keydown.
            DataGrid.dgvData_KeyDown(sender, e, this.dgvData, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event this form handles. Button1 carries
        /// DialogResult.OK, so the form closes after btnOK_Click returns, and Button2 cancels
        /// without any handler. rdoHs starts checked, before any boundary is shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWaveBcSWAN));
            this.gboxList = new System.Windows.Forms.GroupBox();
            this.lboxBoundary = new System.Windows.Forms.ListBox();
            this.gboxControl = new System.Windows.Forms.GroupBox();
            this.gboxWind = new System.Windows.Forms.GroupBox();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.txtFileSearch = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSearch2 = new System.Windows.Forms.TextBox();
            this.gboxSpec = new System.Windows.Forms.GroupBox();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtNumSeg = new System.Windows.Forms.TextBox();
            this.Label28 = new System.Windows.Forms.Label();
            this.gboxLoc = new System.Windows.Forms.GroupBox();
            this.txtM1 = new System.Windows.Forms.TextBox();
            this.LblM1 = new System.Windows.Forms.Label();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.txtN2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.LblPos = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtN1 = new System.Windows.Forms.TextBox();
            this.txtM2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gboxParms = new System.Windows.Forms.GroupBox();
            this.txt_Hs = new System.Windows.Forms.TextBox();
            this.lblHs = new System.Windows.Forms.Label();
            this.txt_Dsp = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_Tp = new System.Windows.Forms.TextBox();
            this.txt_Dm = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rdoBoundType = new System.Windows.Forms.GroupBox();
            this.rdoDm = new System.Windows.Forms.RadioButton();
            this.rdoTp = new System.Windows.Forms.RadioButton();
            this.rdoHs = new System.Windows.Forms.RadioButton();
            this.cboFiles = new System.Windows.Forms.ComboBox();
            this.lblRow = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Button1 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gboxList.SuspendLayout();
            this.gboxControl.SuspendLayout();
            this.gboxWind.SuspendLayout();
            this.gboxSpec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.gboxLoc.SuspendLayout();
            this.gboxParms.SuspendLayout();
            this.rdoBoundType.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxList
            // 
            this.gboxList.Controls.Add(this.lboxBoundary);
            this.gboxList.Location = new System.Drawing.Point(9, 12);
            this.gboxList.Margin = new System.Windows.Forms.Padding(2);
            this.gboxList.Name = "gboxList";
            this.gboxList.Padding = new System.Windows.Forms.Padding(2);
            this.gboxList.Size = new System.Drawing.Size(201, 362);
            this.gboxList.TabIndex = 0;
            this.gboxList.TabStop = false;
            this.gboxList.Text = resources.GetString("gboxList.Text");
            // 
            // lboxBoundary
            // 
            this.lboxBoundary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lboxBoundary.FormattingEnabled = true;
            this.lboxBoundary.Location = new System.Drawing.Point(2, 15);
            this.lboxBoundary.Name = "lboxBoundary";
            this.lboxBoundary.Size = new System.Drawing.Size(197, 345);
            this.lboxBoundary.TabIndex = 0;
            this.lboxBoundary.SelectedIndexChanged += new System.EventHandler(this.lboxBoundary_SelectedIndexChanged);
            // 
            // gboxControl
            // 
            this.gboxControl.Controls.Add(this.gboxWind);
            this.gboxControl.Controls.Add(this.gboxSpec);
            this.gboxControl.Controls.Add(this.gboxLoc);
            this.gboxControl.Controls.Add(this.gboxParms);
            this.gboxControl.Controls.Add(this.rdoBoundType);
            this.gboxControl.Controls.Add(this.cboFiles);
            this.gboxControl.Controls.Add(this.lblRow);
            this.gboxControl.Controls.Add(this.txtName);
            this.gboxControl.Controls.Add(this.Label5);
            this.gboxControl.Location = new System.Drawing.Point(215, 12);
            this.gboxControl.Name = "gboxControl";
            this.gboxControl.Size = new System.Drawing.Size(422, 362);
            this.gboxControl.TabIndex = 1;
            this.gboxControl.TabStop = false;
            this.gboxControl.Text = resources.GetString("gboxControl.Text");
            // 
            // gboxWind
            // 
            this.gboxWind.Controls.Add(this.txtSearch);
            this.gboxWind.Controls.Add(this.txtFileSearch);
            this.gboxWind.Controls.Add(this.label1);
            this.gboxWind.Controls.Add(this.btnSearch);
            this.gboxWind.Controls.Add(this.label3);
            this.gboxWind.Controls.Add(this.label9);
            this.gboxWind.Controls.Add(this.txtSearch2);
            this.gboxWind.Location = new System.Drawing.Point(7, 263);
            this.gboxWind.Name = "gboxWind";
            this.gboxWind.Size = new System.Drawing.Size(394, 77);
            this.gboxWind.TabIndex = 7;
            this.gboxWind.TabStop = false;
            this.gboxWind.Text = resources.GetString("gboxWind.Text");
            this.gboxWind.Visible = false;
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(79, 42);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(54, 20);
            this.txtSearch.TabIndex = 4;
            // 
            // txtFileSearch
            // 
            this.txtFileSearch.Location = new System.Drawing.Point(79, 15);
            this.txtFileSearch.Name = "txtFileSearch";
            this.txtFileSearch.Size = new System.Drawing.Size(299, 20);
            this.txtFileSearch.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(326, 41);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(52, 23);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Text = resources.GetString("btnSearch.Text");
            this.btnSearch.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 20);
            this.label3.TabIndex = 1;
            this.label3.Text = resources.GetString("label3.Text");
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(148, 41);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(87, 20);
            this.label9.TabIndex = 5;
            this.label9.Text = resources.GetString("label9.Text");
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSearch2
            // 
            this.txtSearch2.Location = new System.Drawing.Point(236, 42);
            this.txtSearch2.Name = "txtSearch2";
            this.txtSearch2.Size = new System.Drawing.Size(54, 20);
            this.txtSearch2.TabIndex = 6;
            // 
            // gboxSpec
            // 
            this.gboxSpec.Controls.Add(this.dgvData);
            this.gboxSpec.Controls.Add(this.txtNumSeg);
            this.gboxSpec.Controls.Add(this.Label28);
            this.gboxSpec.Location = new System.Drawing.Point(6, 347);
            this.gboxSpec.Name = "gboxSpec";
            this.gboxSpec.Size = new System.Drawing.Size(394, 170);
            this.gboxSpec.TabIndex = 8;
            this.gboxSpec.TabStop = false;
            this.gboxSpec.Text = resources.GetString("gboxSpec.Text");
            this.gboxSpec.Visible = false;
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.Data,
            this.dataGridViewTextBoxColumn3});
            this.dgvData.Location = new System.Drawing.Point(6, 36);
            this.dgvData.Name = "dgvData";
            this.dgvData.Size = new System.Drawing.Size(374, 120);
            this.dgvData.TabIndex = 20;
            this.dgvData.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.datagrid_cellmousedown);
            this.dgvData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellValueChanged);
            this.dgvData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvData_KeyDown);
            this.dgvData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgv_keydown);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = resources.GetString("dataGridViewTextBoxColumn1.HeaderText");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 200;
            // 
            // Data
            // 
            this.Data.HeaderText = resources.GetString("Data.HeaderText");
            this.Data.Name = "Data";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = resources.GetString("dataGridViewTextBoxColumn3.HeaderText");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // txtNumSeg
            // 
            this.txtNumSeg.Location = new System.Drawing.Point(328, 11);
            this.txtNumSeg.Name = "txtNumSeg";
            this.txtNumSeg.Size = new System.Drawing.Size(54, 20);
            this.txtNumSeg.TabIndex = 19;
            this.txtNumSeg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumSeg_KeyDown);
            // 
            // Label28
            // 
            this.Label28.Location = new System.Drawing.Point(180, 10);
            this.Label28.Name = "Label28";
            this.Label28.Size = new System.Drawing.Size(148, 20);
            this.Label28.TabIndex = 0;
            this.Label28.Text = resources.GetString("Label28.Text");
            this.Label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gboxLoc
            // 
            this.gboxLoc.Controls.Add(this.txtM1);
            this.gboxLoc.Controls.Add(this.LblM1);
            this.gboxLoc.Controls.Add(this.txtLength);
            this.gboxLoc.Controls.Add(this.txtN2);
            this.gboxLoc.Controls.Add(this.label7);
            this.gboxLoc.Controls.Add(this.LblPos);
            this.gboxLoc.Controls.Add(this.label8);
            this.gboxLoc.Controls.Add(this.txtN1);
            this.gboxLoc.Controls.Add(this.txtM2);
            this.gboxLoc.Controls.Add(this.label2);
            this.gboxLoc.Location = new System.Drawing.Point(7, 51);
            this.gboxLoc.Name = "gboxLoc";
            this.gboxLoc.Size = new System.Drawing.Size(393, 71);
            this.gboxLoc.TabIndex = 4;
            this.gboxLoc.TabStop = false;
            this.gboxLoc.Text = resources.GetString("gboxLoc.Text");
            // 
            // txtM1
            // 
            this.txtM1.Location = new System.Drawing.Point(63, 19);
            this.txtM1.Name = "txtM1";
            this.txtM1.ReadOnly = true;
            this.txtM1.Size = new System.Drawing.Size(54, 20);
            this.txtM1.TabIndex = 2;
            // 
            // LblM1
            // 
            this.LblM1.Location = new System.Drawing.Point(3, 17);
            this.LblM1.Name = "LblM1";
            this.LblM1.Size = new System.Drawing.Size(60, 20);
            this.LblM1.TabIndex = 1;
            this.LblM1.Text = resources.GetString("LblM1.Text");
            this.LblM1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLength
            // 
            this.txtLength.Location = new System.Drawing.Point(329, 43);
            this.txtLength.Name = "txtLength";
            this.txtLength.ReadOnly = true;
            this.txtLength.Size = new System.Drawing.Size(54, 20);
            this.txtLength.TabIndex = 10;
            // 
            // txtN2
            // 
            this.txtN2.Location = new System.Drawing.Point(186, 43);
            this.txtN2.Name = "txtN2";
            this.txtN2.ReadOnly = true;
            this.txtN2.Size = new System.Drawing.Size(54, 20);
            this.txtN2.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(253, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 20);
            this.label7.TabIndex = 9;
            this.label7.Text = resources.GetString("label7.Text");
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LblPos
            // 
            this.LblPos.Location = new System.Drawing.Point(122, 17);
            this.LblPos.Name = "LblPos";
            this.LblPos.Size = new System.Drawing.Size(62, 20);
            this.LblPos.TabIndex = 3;
            this.LblPos.Text = resources.GetString("LblPos.Text");
            this.LblPos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(130, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(54, 20);
            this.label8.TabIndex = 7;
            this.label8.Text = resources.GetString("label8.Text");
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtN1
            // 
            this.txtN1.Location = new System.Drawing.Point(186, 19);
            this.txtN1.Name = "txtN1";
            this.txtN1.ReadOnly = true;
            this.txtN1.Size = new System.Drawing.Size(54, 20);
            this.txtN1.TabIndex = 4;
            // 
            // txtM2
            // 
            this.txtM2.Location = new System.Drawing.Point(63, 43);
            this.txtM2.Name = "txtM2";
            this.txtM2.ReadOnly = true;
            this.txtM2.Size = new System.Drawing.Size(54, 20);
            this.txtM2.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(11, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = resources.GetString("label2.Text");
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gboxParms
            // 
            this.gboxParms.Controls.Add(this.txt_Hs);
            this.gboxParms.Controls.Add(this.lblHs);
            this.gboxParms.Controls.Add(this.txt_Dsp);
            this.gboxParms.Controls.Add(this.label5);
            this.gboxParms.Controls.Add(this.label6);
            this.gboxParms.Controls.Add(this.txt_Tp);
            this.gboxParms.Controls.Add(this.txt_Dm);
            this.gboxParms.Controls.Add(this.label4);
            this.gboxParms.Location = new System.Drawing.Point(7, 180);
            this.gboxParms.Name = "gboxParms";
            this.gboxParms.Size = new System.Drawing.Size(393, 76);
            this.gboxParms.TabIndex = 6;
            this.gboxParms.TabStop = false;
            this.gboxParms.Text = resources.GetString("gboxParms.Text");
            this.gboxParms.Visible = false;
            // 
            // txt_Hs
            // 
            this.txt_Hs.Location = new System.Drawing.Point(116, 19);
            this.txt_Hs.Name = "txt_Hs";
            this.txt_Hs.Size = new System.Drawing.Size(54, 20);
            this.txt_Hs.TabIndex = 2;
            // 
            // lblHs
            // 
            this.lblHs.Location = new System.Drawing.Point(11, 19);
            this.lblHs.Name = "lblHs";
            this.lblHs.Size = new System.Drawing.Size(102, 20);
            this.lblHs.TabIndex = 1;
            this.lblHs.Text = resources.GetString("lblHs.Text");
            this.lblHs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_Dsp
            // 
            this.txt_Dsp.Location = new System.Drawing.Point(328, 45);
            this.txt_Dsp.Name = "txt_Dsp";
            this.txt_Dsp.Size = new System.Drawing.Size(54, 20);
            this.txt_Dsp.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(101, 20);
            this.label5.TabIndex = 5;
            this.label5.Text = resources.GetString("label5.Text");
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(176, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(151, 20);
            this.label6.TabIndex = 7;
            this.label6.Text = resources.GetString("label6.Text");
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_Tp
            // 
            this.txt_Tp.Location = new System.Drawing.Point(116, 45);
            this.txt_Tp.Name = "txt_Tp";
            this.txt_Tp.Size = new System.Drawing.Size(54, 20);
            this.txt_Tp.TabIndex = 6;
            // 
            // txt_Dm
            // 
            this.txt_Dm.Location = new System.Drawing.Point(328, 19);
            this.txt_Dm.Name = "txt_Dm";
            this.txt_Dm.Size = new System.Drawing.Size(54, 20);
            this.txt_Dm.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(176, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(151, 20);
            this.label4.TabIndex = 3;
            this.label4.Text = resources.GetString("label4.Text");
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rdoBoundType
            // 
            this.rdoBoundType.Controls.Add(this.rdoDm);
            this.rdoBoundType.Controls.Add(this.rdoTp);
            this.rdoBoundType.Controls.Add(this.rdoHs);
            this.rdoBoundType.Location = new System.Drawing.Point(7, 128);
            this.rdoBoundType.Name = "rdoBoundType";
            this.rdoBoundType.Size = new System.Drawing.Size(393, 46);
            this.rdoBoundType.TabIndex = 5;
            this.rdoBoundType.TabStop = false;
            this.rdoBoundType.Text = resources.GetString("rdoBoundType.Text");
            // 
            // rdoDm
            // 
            this.rdoDm.AutoSize = true;
            this.rdoDm.Location = new System.Drawing.Point(293, 19);
            this.rdoDm.Name = "rdoDm";
            this.rdoDm.Size = new System.Drawing.Size(86, 17);
            this.rdoDm.TabIndex = 3;
            this.rdoDm.Text = resources.GetString("rdoDm.Text");
            this.rdoDm.UseVisualStyleBackColor = true;
            this.rdoDm.CheckedChanged += new System.EventHandler(this.rdoDm_CheckedChanged);
            // 
            // rdoTp
            // 
            this.rdoTp.AutoSize = true;
            this.rdoTp.Location = new System.Drawing.Point(158, 19);
            this.rdoTp.Name = "rdoTp";
            this.rdoTp.Size = new System.Drawing.Size(67, 17);
            this.rdoTp.TabIndex = 2;
            this.rdoTp.Text = resources.GetString("rdoTp.Text");
            this.rdoTp.UseVisualStyleBackColor = true;
            this.rdoTp.CheckedChanged += new System.EventHandler(this.rdoTp_CheckedChanged);
            // 
            // rdoHs
            // 
            this.rdoHs.AutoSize = true;
            this.rdoHs.Checked = true;
            this.rdoHs.Location = new System.Drawing.Point(30, 19);
            this.rdoHs.Name = "rdoHs";
            this.rdoHs.Size = new System.Drawing.Size(71, 17);
            this.rdoHs.TabIndex = 1;
            this.rdoHs.TabStop = true;
            this.rdoHs.Text = resources.GetString("rdoHs.Text");
            this.rdoHs.UseVisualStyleBackColor = true;
            this.rdoHs.CheckedChanged += new System.EventHandler(this.rdoHs_CheckedChanged);
            // 
            // cboFiles
            // 
            this.cboFiles.FormattingEnabled = true;
            this.cboFiles.Items.AddRange(new object[] {
            resources.GetString("cboFiles.Items"),
            resources.GetString("cboFiles.Items1"),
            resources.GetString("cboFiles.Items2"),
            resources.GetString("cboFiles.Items3"),
            resources.GetString("cboFiles.Items4"),
            resources.GetString("cboFiles.Items5"),
            resources.GetString("cboFiles.Items6"),
            resources.GetString("cboFiles.Items7")});
            this.cboFiles.Location = new System.Drawing.Point(300, 23);
            this.cboFiles.Name = "cboFiles";
            this.cboFiles.Size = new System.Drawing.Size(88, 21);
            this.cboFiles.TabIndex = 3;
            this.cboFiles.Visible = false;
            // 
            // lblRow
            // 
            this.lblRow.Location = new System.Drawing.Point(218, 25);
            this.lblRow.Name = "lblRow";
            this.lblRow.Size = new System.Drawing.Size(79, 20);
            this.lblRow.TabIndex = 0;
            this.lblRow.Text = resources.GetString("lblRow.Text");
            this.lblRow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRow.Visible = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(108, 23);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(279, 20);
            this.txtName.TabIndex = 2;
            // 
            // Label5
            // 
            this.Label5.Location = new System.Drawing.Point(10, 21);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(95, 20);
            this.Label5.TabIndex = 1;
            this.Label5.Text = resources.GetString("Label5.Text");
            this.Label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Button1
            // 
            this.Button1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.Button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Button1.Location = new System.Drawing.Point(387, 382);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(75, 23);
            this.Button1.TabIndex = 21;
            this.Button1.Text = resources.GetString("Button1.Text");
            this.Button1.UseVisualStyleBackColor = true;
            this.Button1.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // Button2
            // 
            this.Button2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.Button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button2.Location = new System.Drawing.Point(526, 382);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(75, 23);
            this.Button2.TabIndex = 22;
            this.Button2.Text = resources.GetString("Button2.Text");
            this.Button2.UseVisualStyleBackColor = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = resources.GetString("dataGridViewTextBoxColumn2.HeaderText");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 200;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = resources.GetString("dataGridViewTextBoxColumn4.HeaderText");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = resources.GetString("dataGridViewTextBoxColumn5.HeaderText");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // frmWaveBc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 415);
            this.Controls.Add(this.gboxControl);
            this.Controls.Add(this.Button2);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.gboxList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWaveBc";
            this.Text = resources.GetString("$this.Text");
            this.gboxList.ResumeLayout(false);
            this.gboxControl.ResumeLayout(false);
            this.gboxControl.PerformLayout();
            this.gboxWind.ResumeLayout(false);
            this.gboxWind.PerformLayout();
            this.gboxSpec.ResumeLayout(false);
            this.gboxSpec.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.gboxLoc.ResumeLayout(false);
            this.gboxLoc.PerformLayout();
            this.gboxParms.ResumeLayout(false);
            this.gboxParms.PerformLayout();
            this.rdoBoundType.ResumeLayout(false);
            this.rdoBoundType.PerformLayout();
            this.ResumeLayout(false);

        }

        private GroupBox gboxList;
        private ListBox lboxBoundary;
        private GroupBox gboxControl;
        private GroupBox gboxParms;
        private TextBox txt_Hs;
        private Label lblHs;
        private TextBox txt_Dsp;
        private Label label5;
        private Label label6;
        private TextBox txt_Tp;
        private TextBox txt_Dm;
        private Label label4;
        private GroupBox rdoBoundType;
        private RadioButton rdoTp;
        private RadioButton rdoHs;
        private ComboBox cboFiles;
        private Label lblRow;
        private TextBox txtName;
        private Label Label5;
        private Button Button1;
        private Button Button2;
        private RadioButton rdoDm;
        private GroupBox gboxLoc;
        private TextBox txtM1;
        private Label LblM1;
        private TextBox txtN2;
        private Label LblPos;
        private Label label8;
        private TextBox txtN1;
        private TextBox txtM2;
        private Label label2;
        private GroupBox gboxSpec;
        private Label Label28;
        private GroupBox gboxWind;
        private TextBox txtSearch;
        private TextBox txtFileSearch;
        private Label label1;
        private Button btnSearch;
        private Label label3;
        private Label label9;
        private TextBox txtSearch2;
        private TextBox txtNumSeg;
        /// <summary>
        /// Columns 0, 1 and 2 are file, distance and sequence. BindGrid, GetGrid and the file
        /// handlers rely on these positions.
        /// </summary>
        private DataGridView dgvData;
        private TextBox txtLength;
        private Label label7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn Data;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    }
}
