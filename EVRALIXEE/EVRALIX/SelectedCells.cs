/*
 * Shows the cells of a Selection as an editable grid and writes the checked rows back to it.
 * UpdateSelectedCells turns each Cell in selection.Objects into a SelCell row in m_selcells, and
 * BindGrid binds that list to dgvCells through m_bs and sizes the control to its columns. Apply
 * rebuilds selection.Objects from SelCells and raises OnUpdate. While a row is edited, its L
 * number and its I, J pair are kept in step through the model grid, and typing is limited to
 * digits and one decimal separator. The header panel drags the control, and the footer passes its
 * mouse events to the base class's change methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX
{
    public class SelectedCells : EvralixControl
    {
        /// <summary>
        /// Read by Apply and by the CellValueChanged guard; while it is null, both return without
        /// doing anything.
        /// </summary>
        public List<SelCell> SelCells;
        /// <summary>
        /// Mouse position inside pnlHeader when a drag began.
        /// </summary>
        Point m_move;
        bool ismove;
        protected BindingSource m_bs = new BindingSource();
        Model m_model;
        Selection m_selection;
        /// <summary>
        /// The list that BindGrid binds to the grid and that UpdateSelectedCells refills in place.
        /// </summary>
        private List<SelCell> m_selcells = new List<SelCell>();

        private IContainer components;
        private Panel pnlHeader;
        private Button btnHide;
        private Label lblCaption;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private GridViewCheckBoxColumn gridViewCheckBoxColumn1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem deleteSelectedRowsToolStripMenuItem1;
        private Panel pnlFooter;
        private Button btnCancel;
        private Button btnUpdate;
        private DataGridView dgvCells;
        private DataGridViewTextBoxColumn ColID;
        private DataGridViewTextBoxColumn ColL;
        private DataGridViewTextBoxColumn ColI;
        private DataGridViewTextBoxColumn colJ;
        private GridViewCheckBoxColumn colUse;

        public SelectedCells()
        {
            InitializeComponent();
            m_object = dgvCells;
            m_label = lblCaption;
            m_button = btnUpdate;
        }

        public SelectedCells(Model model, Selection selection)
        {
            InitializeComponent();
            // Runs before m_object, m_label and m_button are set, so it must only fill the list
            // and not touch those base fields.
            UpdateSelectedCells(model, selection);
            m_object = dgvCells;
            m_label = lblCaption;
            m_button = btnUpdate;
        }
        /// <summary>
        /// Binds the list built by UpdateSelectedCells, so that method must run first; while the
        /// control is hidden nothing is bound or resized.
        /// </summary>
        public void BindGrid(Model model, Selection selection)
        {
            if (!Visible) return;
            dgvCells.AutoGenerateColumns = false;
            dgvCells.TopLeftHeaderCell.Value = "No.";
            m_bs.DataSource = m_selcells;
            // Clearing DataSource before setting it again makes the grid rebind even when m_bs is
            // already its source.
            dgvCells.DataSource = null;
            dgvCells.DataSource = m_bs;
            // With the five designer widths (40, 50, 40, 40, 40) and no vertical scroll bar, the
            // client width becomes 210 + 0 + 4 = 214.
            int w1 = 0;
            if (DataGridView.Controls.OfType<VScrollBar>().First().Visible)
                w1 = SystemInformation.VerticalScrollBarWidth;
            int w = dgvCells.Columns.GetColumnsWidth(DataGridViewElementStates.None);
            ClientSize = new Size(w + w1 + 4, ClientSize.Height);
            // Keeps Cancel 12 pixels from the right edge and Apply 12 pixels left of Cancel after
            // the width changes.
            btnCancel.Left = Width - btnCancel.Width - 12;
            btnUpdate.Left = btnCancel.Left - 12 - btnUpdate.Width;
        }

        public void UpdateSelectedCells(Model model, Selection selection)
        {
            // Counts only Cell objects, so other selected objects leave no gaps in the row
            // numbers.
            int i = 0;
            m_model = model;
            m_selection = selection;
            m_selcells.Clear();
            List<Cell> lc = new List<Cell>();
            foreach (var v in selection.Objects)
            {
                if (v is Cell)
                {
                    i++;
                    Cell c = v as Cell;
                    lc.Add(c);
                    SelCell sc = new SelCell();
                    sc.ID = i;
                    // L is one-based, so a cell with ID 0, Col 5 and Row 7 gives the row L 1, I 5,
                    // J 7.
                    sc.L = c.ID + 1;
                    sc.I = c.Col;
                    sc.J = c.Row;
                    sc.IsUsed = true;
                    m_selcells.Add(sc);
                }
            }
        }

        public DataGridView DataGridView { get => dgvCells; set => dgvCells = value; }

        private void btnHide_Click(object sender, EventArgs e)
        {
            Visible = false;
        }

        private void pnlHeader_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging starts on the header; the move handler shifts the control by the pointer's
            // offset from this point.
            ismove = true;
            m_move = e.Location;
        }

        private void pnlHeader_MouseMove(object sender, MouseEventArgs e)
        {
            if (ismove)
            {
                // The panel moves with the control, so each move resets the offset and the grabbed
                // point stays under the pointer.
                Left += e.X - m_move.X;
                Top += e.Y - m_move.Y;
            }
        }

        private void pnlHeader_MouseUp(object sender, MouseEventArgs e)
        {
            ismove = false;
        }

        /// <summary>
        /// btnUpdate's mouse events are also wired to these three footer handlers, so pressing
        /// Apply starts a change as well.
        /// </summary>
        private void pnlFooter_MouseDown(object sender, MouseEventArgs e)
        {
            ismove = true;
            StartChange(sender, e);
        }

        private void pnlFooter_MouseMove(object sender, MouseEventArgs e)
        {
            if (ismove)
            {
                m_mode = 2;
                DoingChange(sender, e);
            }
        }

        private void pnlFooter_MouseUp(object sender, MouseEventArgs e)
        {
            ismove = false;
            EndChange(sender, e);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Commits a pending cell edit to the bound list before the rows are read.
            m_bs.EndEdit();
            List<object> lo = new List<object>();
            if (SelCells == null) return;
            foreach (SelCell c in SelCells)
            {
                // Unchecked rows are dropped, as are rows whose I, J pair has no cell in the model
                // grid; the new list replaces selection.Objects outright.
                if (!c.IsUsed) continue;
                Cell c1 = m_model.Grid.Cell(c.I, c.J);
                if (c1 != null) lo.Add(c1);
            }

            m_selection.Objects = lo;
            OnUpdate(this, e);
        }

        private void dgvCells_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Editing controls are reused between cells, so removing the single static handler
            // first keeps it attached once.
            e.Control.KeyPress -= NumericCheckHandler;
            e.Control.KeyPress += NumericCheckHandler;
        }

        private static KeyPressEventHandler NumericCheckHandler = new KeyPressEventHandler(NumericCheck);

        static void NumericCheck(object sender, KeyPressEventArgs e)
        {
            DataGridViewTextBoxEditingControl tx =
                   sender as DataGridViewTextBoxEditingControl;

            if (tx != null)
            {
                // Either separator is replaced by the first character of the current culture's
                // decimal separator, and is rejected when the text already holds one.
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    e.KeyChar = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                    e.Handled = tx.Text.Contains(e.KeyChar);
                    return;
                }
            }
            // Any other key passes only if it is a digit or a control key such as Backspace.
            e.Handled = !char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar);
        }

        /// <summary>
        /// Copies the check box of each row into IsUsed for as many rows as both the grid and the
        /// list have, with an empty box counted as false.
        /// </summary>
        private void dvgData2SelCells(ref List<SelCell> lCells)
        {
            for (int i = 0; i < dgvCells.Rows.Count && i < lCells.Count; i++)
            {
                DataGridViewRow dr = dgvCells.Rows[i];

                lCells[i].IsUsed = dr.Cells["colUse"].Value == null ? false : (bool)dr.Cells["colUse"].Value;
            }
        }

        private void dgvCells_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Returns while SelCells is null or while the grid has fewer than two rows.
            if (SelCells == null || dgvCells.Rows.Count < 2) return;
            DataGridViewRow row = dgvCells.Rows[e.RowIndex];
            if (e.ColumnIndex == row.Cells["ColL"].ColumnIndex)
            {
                if (m_model == null) return;
                int l = row.Cells["ColL"].Value != null ? Utilities.ParseInt(row.Cells["ColL"].Value.ToString(), 0, "") - 1 : 0;
                Cell c = m_model.Grid.Cell(l);
                if (c == null) return;
                row.Cells["ColI"].Value = c.Col;
                row.Cells["colJ"].Value = c.Row;
            }
            else if (e.ColumnIndex == row.Cells["ColI"].ColumnIndex)
            {
                if (m_model == null) return;
                int i = row.Cells["ColI"].Value != null ? Utilities.ParseInt(row.Cells["ColI"].Value.ToString(), 0, "") : 0;
                int j = row.Cells["colJ"].Value != null ? Utilities.ParseInt(row.Cells["colJ"].Value.ToString(), 0, "") : 0;
                Cell c = m_model.Grid.Cell(i, j);
                if (c == null) return;
                row.Cells["ColL"].Value = c.ID + 1;
            }
            else if (e.ColumnIndex == row.Cells["colJ"].ColumnIndex)
            {
                if (m_model == null) return;
                int i = row.Cells["ColI"].Value != null ? Utilities.ParseInt(row.Cells["ColI"].Value.ToString(), 0, "") : 0;
                int j = row.Cells["colJ"].Value != null ? Utilities.ParseInt(row.Cells["colJ"].Value.ToString(), 0, "") : 0;
                Cell c = m_model.Grid.Cell(i, j);
                if (c == null) return;
                row.Cells["ColL"].Value = c.ID + 1;
            }

            // Column 0 is renumbered from the row's position after any change.
            row.Cells[0].Value = row.Index + 1;
        }

        private void dgvCells_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        /// <summary>
        /// Pastes tab-separated lines starting at the current cell, so "1\t2\n3\t4" fills two
        /// columns of the current row and the next one.
        /// </summary>
        private static void PasteFromClipboard(DataGridView dgv)
        {
            try
            {
                string s = Clipboard.ContainsText() ? Clipboard.GetText() : "";
                string[] lines = s.Split('\n');
                int error = 0;
                int currentRow = dgv.CurrentCell.RowIndex;
                int currentCol = dgv.CurrentCell.ColumnIndex;
                DataGridViewCell oCell;
                foreach (string line in lines)
                {
                    // Stops at the last grid row or at the first empty line; extra fields past the
                    // last column are dropped.
                    if (currentRow >= dgv.RowCount || line.Length <= 0) break;
                    string[] pds = line.Split('\t');
                    for (int i = 0; i < pds.GetLength(0); i++)
                    {
                        if (currentCol + i >= dgv.ColumnCount) break;
                        oCell = dgv[currentCol + i, currentRow];
                        // Only cells that are not read-only and already hold a value are written.
                        // A changed value is converted to the cell's ValueType and tinted, while a
                        // value equal to the current text adds to the count reported after each
                        // line.
                        if (!oCell.ReadOnly && oCell.Value != null)
                        {
                            if (oCell.Value.ToString() != pds[i])
                            {
                                oCell.Value = Convert.ChangeType(pds[i], oCell.ValueType);
                                oCell.Style.BackColor = Color.Tomato;
                            }
                            else
                                error++;
                        }
                    }
                    currentRow++;
                    if (error > 0)
                        MessageBox.Show(String.Format("{0} updates failed due to read only column setting", error));
                }
            }
            catch (FormatException)
            {
                // Any field that cannot be converted ends the paste here, and cells already
                // written keep their new values.
                MessageBox.Show("The data you pasted is in the wrong format for the cell");
                return;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Visible = false;
        }

        private void dgvCells_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvCells_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip1.Show(dgvCells, new Point(e.X, e.Y));
            }
        }

        private void deleteSelectedRowsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Each row holding a selected cell is removed once, from the last up, so the indices
            // of the rows still to remove do not shift.
            foreach (int rowIndex in dgvCells.SelectedCells.Cast<DataGridViewCell>().Where(c => c.Selected)
                .Select(c => c.RowIndex).Distinct().OrderByDescending(r => r).ToList())
            {
                dgvCells.Rows.RemoveAt(rowIndex);
            }

            // Rows are renumbered 1 to n after the removal, then the width is recomputed as in
            // BindGrid.
            for (int i = 0; i < dgvCells.RowCount; i++)
            {
                dgvCells.Rows[i].Cells[0].Value = i + 1;
            }

            int w1 = 0;
            if (DataGridView.Controls.OfType<VScrollBar>().First().Visible)
                w1 = SystemInformation.VerticalScrollBarWidth;
            int w = dgvCells.Columns.GetColumnsWidth(DataGridViewElementStates.None);
            ClientSize = new Size(w + w1 + 4, ClientSize.Height);
        }

        private void dgvCells_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
                PasteFromClipboard(dgvCells);
        }

        private void dgvCells_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void btnLoad_Click(object sender, EventArgs e)
        {

        }

        private void btnSave_Click(object sender, EventArgs e)
        {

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
        /// Only ColID, ColL, ColI, colJ and colUse are added to dgvCells; their DataPropertyName
        /// values bind them to the SelCell properties.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            pnlHeader = new Panel();
            btnHide = new Button();
            lblCaption = new Label();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            gridViewCheckBoxColumn1 = new GridViewCheckBoxColumn();
            contextMenuStrip1 = new ContextMenuStrip(components);
            deleteSelectedRowsToolStripMenuItem1 = new ToolStripMenuItem();
            pnlFooter = new Panel();
            btnCancel = new Button();
            btnUpdate = new Button();
            dgvCells = new DataGridView();
            ColID = new DataGridViewTextBoxColumn();
            ColL = new DataGridViewTextBoxColumn();
            ColI = new DataGridViewTextBoxColumn();
            colJ = new DataGridViewTextBoxColumn();
            colUse = new GridViewCheckBoxColumn();
            pnlHeader.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            pnlFooter.SuspendLayout();
            ((ISupportInitialize)dgvCells).BeginInit();
            SuspendLayout();
            // 
            // pnlHeader
            // 
            pnlHeader.Controls.Add(btnHide);
            pnlHeader.Controls.Add(lblCaption);
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Location = new Point(0, 0);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(229, 23);
            pnlHeader.TabIndex = 5;
            pnlHeader.MouseDown += new MouseEventHandler(pnlHeader_MouseDown);
            pnlHeader.MouseMove += new MouseEventHandler(pnlHeader_MouseMove);
            pnlHeader.MouseUp += new MouseEventHandler(pnlHeader_MouseUp);
            // 
            // btnHide
            // 
            btnHide.Dock = DockStyle.Right;
            btnHide.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnHide.Location = new Point(206, 0);
            btnHide.Name = "btnHide";
            btnHide.Size = new Size(23, 23);
            btnHide.TabIndex = 1;
            btnHide.Text = "×";
            btnHide.UseVisualStyleBackColor = true;
            btnHide.Click += new EventHandler(btnHide_Click);
            // 
            // lblCaption
            // 
            lblCaption.AutoSize = true;
            lblCaption.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCaption.Location = new Point(3, 5);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new Size(99, 15);
            lblCaption.TabIndex = 0;
            lblCaption.Text = "Selected Cells";
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            dataGridViewTextBoxColumn1.HeaderText = "#";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.Width = 40;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.DataPropertyName = "L";
            dataGridViewTextBoxColumn2.HeaderText = "L";
            dataGridViewTextBoxColumn2.MaxInputLength = 50;
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 50;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.DataPropertyName = "I";
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewTextBoxColumn3.HeaderText = "I";
            dataGridViewTextBoxColumn3.MaxInputLength = 20;
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.Width = 40;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.DataPropertyName = "J";
            dataGridViewTextBoxColumn4.HeaderText = "J";
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.Width = 40;
            // 
            // gridViewCheckBoxColumn1
            // 
            gridViewCheckBoxColumn1.DataPropertyName = "Use";
            gridViewCheckBoxColumn1.HeaderText = " ";
            gridViewCheckBoxColumn1.Name = "gridViewCheckBoxColumn1";
            gridViewCheckBoxColumn1.Resizable = DataGridViewTriState.True;
            gridViewCheckBoxColumn1.Width = 40;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            deleteSelectedRowsToolStripMenuItem1});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(186, 26);
            // 
            // deleteSelectedRowsToolStripMenuItem1
            // 
            deleteSelectedRowsToolStripMenuItem1.Name = "deleteSelectedRowsToolStripMenuItem1";
            deleteSelectedRowsToolStripMenuItem1.Size = new Size(185, 22);
            deleteSelectedRowsToolStripMenuItem1.Text = "Delete Selected Rows";
            deleteSelectedRowsToolStripMenuItem1.Click += new EventHandler(deleteSelectedRowsToolStripMenuItem1_Click);
            // 
            // pnlFooter
            // 
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Controls.Add(btnUpdate);
            pnlFooter.Dock = DockStyle.Bottom;
            pnlFooter.Location = new Point(0, 289);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.Size = new Size(229, 40);
            pnlFooter.TabIndex = 9;
            pnlFooter.MouseDown += new MouseEventHandler(pnlFooter_MouseDown);
            pnlFooter.MouseMove += new MouseEventHandler(pnlFooter_MouseMove);
            pnlFooter.MouseUp += new MouseEventHandler(pnlFooter_MouseUp);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(151, 6);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnUpdate
            // 
            btnUpdate.DialogResult = DialogResult.OK;
            btnUpdate.Location = new Point(70, 6);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new Size(75, 23);
            btnUpdate.TabIndex = 0;
            btnUpdate.Text = "&Apply";
            btnUpdate.UseVisualStyleBackColor = true;
            btnUpdate.Click += new EventHandler(btnUpdate_Click);
            btnUpdate.MouseDown += new MouseEventHandler(pnlFooter_MouseDown);
            btnUpdate.MouseMove += new MouseEventHandler(pnlFooter_MouseMove);
            btnUpdate.MouseUp += new MouseEventHandler(pnlFooter_MouseUp);
            // 
            // dgvCells
            // 
            dgvCells.AllowUserToResizeRows = false;
            dgvCells.BackgroundColor = SystemColors.Control;
            dgvCells.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgvCells.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvCells.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvCells.Columns.AddRange(new DataGridViewColumn[] {
            ColID,
            ColL,
            ColI,
            colJ,
            colUse});
            dgvCells.Dock = DockStyle.Fill;
            dgvCells.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvCells.Location = new Point(0, 23);
            dgvCells.Name = "dgvCells";
            dgvCells.RowHeadersVisible = false;
            dgvCells.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvCells.Size = new Size(229, 266);
            dgvCells.TabIndex = 10;
            dgvCells.CellDoubleClick += new DataGridViewCellEventHandler(dgvCells_CellDoubleClick);
            dgvCells.CellEnter += new DataGridViewCellEventHandler(dgvCells_CellEnter);
            dgvCells.CellValueChanged += new DataGridViewCellEventHandler(dgvCells_CellValueChanged);
            dgvCells.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvCells_EditingControlShowing);
            dgvCells.MouseUp += new MouseEventHandler(dgvCells_MouseUp);
            // 
            // ColID
            // 
            ColID.DataPropertyName = "ID";
            ColID.HeaderText = "#";
            ColID.Name = "ColID";
            ColID.ReadOnly = true;
            ColID.Width = 40;
            // 
            // ColL
            // 
            ColL.DataPropertyName = "L";
            ColL.HeaderText = "L";
            ColL.MaxInputLength = 50;
            ColL.Name = "ColL";
            ColL.Width = 50;
            // 
            // ColI
            // 
            ColI.DataPropertyName = "I";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColI.DefaultCellStyle = dataGridViewCellStyle3;
            ColI.HeaderText = "I";
            ColI.MaxInputLength = 20;
            ColI.Name = "ColI";
            ColI.Width = 40;
            // 
            // colJ
            // 
            colJ.DataPropertyName = "J";
            colJ.HeaderText = "J";
            colJ.Name = "colJ";
            colJ.Width = 40;
            // 
            // colUse
            // 
            colUse.DataPropertyName = "IsUsed";
            colUse.HeaderText = " ";
            colUse.Name = "colUse";
            colUse.Resizable = DataGridViewTriState.True;
            colUse.Width = 40;
            // 
            // SelectedCells
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dgvCells);
            Controls.Add(pnlFooter);
            Controls.Add(pnlHeader);
            Name = "SelectedCells";
            Size = new Size(229, 329);
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            pnlFooter.ResumeLayout(false);
            ((ISupportInitialize)dgvCells).EndInit();
            ResumeLayout(false);
        }
    }

    public class SelCell
    {
        public int ID { get; set; }
        public int I { get; set; }
        public int J { get; set; }
        public long L { get; set; }
        public bool IsUsed { get; set; }

        public SelCell() { }
    }
}
