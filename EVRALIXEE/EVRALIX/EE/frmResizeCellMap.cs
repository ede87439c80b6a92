/*
 * A dialog that adds or removes columns and rows of a grid's cell map, at the start or end. OK
 * turns each spinner count into a signed change, asks the grid to check it, then applies it or
 * shows a warning. After any nonzero count it refreshes the model's cell indices and clears the
 * result times. The action radio buttons retitle the count labels, and a hidden Clean button
 * rebuilds the map.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public class frmResizeCellMap : Form
    {
        /// <summary>
        /// Grid given to the constructor; every action does nothing when it is null.
        /// </summary>
        private Grid _grid;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpColumnAction;
        private System.Windows.Forms.RadioButton rbColumnsRemove;
        private System.Windows.Forms.RadioButton rbColumnsAdd;
        private System.Windows.Forms.GroupBox grpColumns;
        private System.Windows.Forms.NumericUpDown nudColumns;
        private System.Windows.Forms.Label lblColumns;
        private System.Windows.Forms.GroupBox grpColumnSide;
        private System.Windows.Forms.RadioButton rbColumnsEnd;
        private System.Windows.Forms.RadioButton rbColumnsStart;
        private System.Windows.Forms.GroupBox grpRows;
        private System.Windows.Forms.NumericUpDown nudRows;
        private System.Windows.Forms.Label lblRows;
        private System.Windows.Forms.GroupBox grpRowSide;
        private System.Windows.Forms.RadioButton rbRowsEnd;
        private System.Windows.Forms.RadioButton rbRowsStart;
        private System.Windows.Forms.GroupBox grpRowAction;
        private System.Windows.Forms.RadioButton rbRowsRemove;
        private System.Windows.Forms.RadioButton rbRowsAdd;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnClean;

        public frmResizeCellMap(Grid grid)
        {
            InitializeComponent();
            _grid = grid;
            // Called directly with null arguments so both labels match the default Add choice
            // before any click; the handlers ignore their arguments.
            rbColumnAction_CheckedChanged(null, null);
            rbRowAction_CheckedChanged(null, null);
        }

        /// <summary>
        /// btnOK also carries DialogResult.OK, so a modal dialog closes after this handler returns,
        /// even when a warning was shown.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_grid != null)
            {
                int num = (int)nudColumns.Value;
                if (num > 0)
                {
                    // Remove makes the count negative, e.g. 3 columns with Remove gives -3 for
                    // both CheckColumns and AddColumns; the Start radio picks the side.
                    int num2 = rbColumnsRemove.Checked ? -1 : 1;
                    if (_grid.CheckColumns(num2 * num, rbColumnsStart.Checked))
                    {
                        _grid.AddColumns(num2 * num, rbColumnsStart.Checked);
                    }
                    else
                    {
                        MessageBox.Show(StringTable.Get(194476), StringTable.Get(194578), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                int num3 = (int)nudRows.Value;
                if (num3 > 0)
                {
                    int num4 = rbRowsRemove.Checked ? -1 : 1;
                    if (_grid.CheckRows(num4 * num3, rbRowsStart.Checked))
                    {
                        _grid.AddRows(num4 * num3, rbRowsStart.Checked);
                    }
                    else
                    {
                        MessageBox.Show(StringTable.Get(194624), StringTable.Get(194720), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                // Depends on the counts only, so indices are refreshed and times cleared even when
                // CheckColumns or CheckRows refused the change.
                if (num > 0 || num3 > 0)
                {
                    _grid.Model.UpdateCellIndices();
                    _grid.Model.Results.Times = null;
                }
            }
        }

        private void rbColumnAction_CheckedChanged(object sender, EventArgs e)
        {
            lblColumns.Text = StringTable.Get(194760) + (rbColumnsAdd.Checked ? StringTable.Get(194790) : StringTable.Get(34488));
        }

        private void rbRowAction_CheckedChanged(object sender, EventArgs e)
        {
            lblRows.Text = StringTable.Get(194800) + (rbRowsAdd.Checked ? StringTable.Get(194790) : StringTable.Get(34488));
        }

        private void btnClean_Click(object sender, EventArgs e)
        {
            if (_grid != null)
            {
                _grid.CleanCellMap();
                // Unlike the OK path, this one calls GetCellIndices before UpdateCellIndices.
                _grid.Model.GetCellIndices();
                _grid.Model.UpdateCellIndices();
                _grid.Model.Results.Times = null;
            }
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
        /// Both spinners run from 0 to 1000, with Add and Start checked by default; only the action
        /// radios, not the side radios, are wired to the label handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmResizeCellMap));
            grpColumnAction = new System.Windows.Forms.GroupBox();
            rbColumnsRemove = new System.Windows.Forms.RadioButton();
            rbColumnsAdd = new System.Windows.Forms.RadioButton();
            grpColumns = new System.Windows.Forms.GroupBox();
            nudColumns = new System.Windows.Forms.NumericUpDown();
            lblColumns = new System.Windows.Forms.Label();
            grpColumnSide = new System.Windows.Forms.GroupBox();
            rbColumnsEnd = new System.Windows.Forms.RadioButton();
            rbColumnsStart = new System.Windows.Forms.RadioButton();
            grpRows = new System.Windows.Forms.GroupBox();
            nudRows = new System.Windows.Forms.NumericUpDown();
            lblRows = new System.Windows.Forms.Label();
            grpRowSide = new System.Windows.Forms.GroupBox();
            rbRowsEnd = new System.Windows.Forms.RadioButton();
            rbRowsStart = new System.Windows.Forms.RadioButton();
            grpRowAction = new System.Windows.Forms.GroupBox();
            rbRowsRemove = new System.Windows.Forms.RadioButton();
            rbRowsAdd = new System.Windows.Forms.RadioButton();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnClean = new System.Windows.Forms.Button();
            grpColumnAction.SuspendLayout();
            grpColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudColumns).BeginInit();
            grpColumnSide.SuspendLayout();
            grpRows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudRows).BeginInit();
            grpRowSide.SuspendLayout();
            grpRowAction.SuspendLayout();
            SuspendLayout();
            grpColumnAction.Controls.Add(rbColumnsRemove);
            grpColumnAction.Controls.Add(rbColumnsAdd);
            grpColumnAction.Location = new System.Drawing.Point(12, 25);
            grpColumnAction.Margin = new System.Windows.Forms.Padding(2);
            grpColumnAction.Name = StringTable.Get(196);
            grpColumnAction.Padding = new System.Windows.Forms.Padding(2);
            grpColumnAction.Size = new System.Drawing.Size(174, 63);
            grpColumnAction.TabIndex = 0;
            grpColumnAction.TabStop = false;
            grpColumnAction.Text = StringTable.Get(194824);
            rbColumnsRemove.AutoSize = true;
            rbColumnsRemove.Location = new System.Drawing.Point(11, 39);
            rbColumnsRemove.Margin = new System.Windows.Forms.Padding(2);
            rbColumnsRemove.Name = StringTable.Get(194870);
            rbColumnsRemove.Size = new System.Drawing.Size(99, 17);
            rbColumnsRemove.TabIndex = 0;
            rbColumnsRemove.Text = StringTable.Get(194894);
            rbColumnsRemove.UseVisualStyleBackColor = true;
            rbColumnsRemove.CheckedChanged += new System.EventHandler(rbColumnAction_CheckedChanged);
            rbColumnsAdd.AutoSize = true;
            rbColumnsAdd.Checked = true;
            rbColumnsAdd.Location = new System.Drawing.Point(11, 17);
            rbColumnsAdd.Margin = new System.Windows.Forms.Padding(2);
            rbColumnsAdd.Name = StringTable.Get(194926);
            rbColumnsAdd.Size = new System.Drawing.Size(87, 17);
            rbColumnsAdd.TabIndex = 0;
            rbColumnsAdd.TabStop = true;
            rbColumnsAdd.Text = StringTable.Get(194950);
            rbColumnsAdd.UseVisualStyleBackColor = true;
            rbColumnsAdd.CheckedChanged += new System.EventHandler(rbColumnAction_CheckedChanged);
            grpColumns.Controls.Add(nudColumns);
            grpColumns.Controls.Add(lblColumns);
            grpColumns.Controls.Add(grpColumnSide);
            grpColumns.Controls.Add(grpColumnAction);
            grpColumns.Location = new System.Drawing.Point(9, 10);
            grpColumns.Margin = new System.Windows.Forms.Padding(2);
            grpColumns.Name = StringTable.Get(13580);
            grpColumns.Padding = new System.Windows.Forms.Padding(2);
            grpColumns.Size = new System.Drawing.Size(190, 198);
            grpColumns.TabIndex = 1;
            grpColumns.TabStop = false;
            grpColumns.Text = StringTable.Get(194976);
            nudColumns.Location = new System.Drawing.Point(142, 104);
            nudColumns.Margin = new System.Windows.Forms.Padding(2);
            nudColumns.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            nudColumns.Name = StringTable.Get(195026);
            nudColumns.Size = new System.Drawing.Size(44, 20);
            nudColumns.TabIndex = 2;
            lblColumns.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblColumns.Location = new System.Drawing.Point(2, 104);
            lblColumns.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblColumns.Name = StringTable.Get(786);
            lblColumns.Size = new System.Drawing.Size(137, 20);
            lblColumns.TabIndex = 1;
            lblColumns.Text = StringTable.Get(195044);
            lblColumns.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            grpColumnSide.Controls.Add(rbColumnsEnd);
            grpColumnSide.Controls.Add(rbColumnsStart);
            grpColumnSide.Location = new System.Drawing.Point(12, 141);
            grpColumnSide.Margin = new System.Windows.Forms.Padding(2);
            grpColumnSide.Name = StringTable.Get(13336);
            grpColumnSide.Padding = new System.Windows.Forms.Padding(2);
            grpColumnSide.Size = new System.Drawing.Size(174, 42);
            grpColumnSide.TabIndex = 0;
            grpColumnSide.TabStop = false;
            grpColumnSide.Text = StringTable.Get(195084);
            rbColumnsEnd.AutoSize = true;
            rbColumnsEnd.Location = new System.Drawing.Point(86, 17);
            rbColumnsEnd.Margin = new System.Windows.Forms.Padding(2);
            rbColumnsEnd.Name = StringTable.Get(195116);
            rbColumnsEnd.Size = new System.Drawing.Size(50, 17);
            rbColumnsEnd.TabIndex = 0;
            rbColumnsEnd.Text = StringTable.Get(195136);
            rbColumnsEnd.UseVisualStyleBackColor = true;
            rbColumnsStart.AutoSize = true;
            rbColumnsStart.Checked = true;
            rbColumnsStart.Location = new System.Drawing.Point(11, 17);
            rbColumnsStart.Margin = new System.Windows.Forms.Padding(2);
            rbColumnsStart.Name = StringTable.Get(195150);
            rbColumnsStart.Size = new System.Drawing.Size(43, 17);
            rbColumnsStart.TabIndex = 0;
            rbColumnsStart.TabStop = true;
            rbColumnsStart.Text = StringTable.Get(195168);
            rbColumnsStart.UseVisualStyleBackColor = true;
            grpRows.Controls.Add(nudRows);
            grpRows.Controls.Add(lblRows);
            grpRows.Controls.Add(grpRowSide);
            grpRows.Controls.Add(grpRowAction);
            grpRows.Location = new System.Drawing.Point(203, 10);
            grpRows.Margin = new System.Windows.Forms.Padding(2);
            grpRows.Name = StringTable.Get(14698);
            grpRows.Padding = new System.Windows.Forms.Padding(2);
            grpRows.Size = new System.Drawing.Size(193, 198);
            grpRows.TabIndex = 1;
            grpRows.TabStop = false;
            grpRows.Text = StringTable.Get(195180);
            nudRows.Location = new System.Drawing.Point(145, 104);
            nudRows.Margin = new System.Windows.Forms.Padding(2);
            nudRows.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            nudRows.Name = StringTable.Get(195224);
            nudRows.Size = new System.Drawing.Size(44, 20);
            nudRows.TabIndex = 2;
            lblRows.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblRows.Location = new System.Drawing.Point(4, 104);
            lblRows.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblRows.Name = StringTable.Get(748);
            lblRows.Size = new System.Drawing.Size(137, 20);
            lblRows.TabIndex = 1;
            lblRows.Text = StringTable.Get(195242);
            lblRows.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            grpRowSide.Controls.Add(rbRowsEnd);
            grpRowSide.Controls.Add(rbRowsStart);
            grpRowSide.Location = new System.Drawing.Point(12, 141);
            grpRowSide.Margin = new System.Windows.Forms.Padding(2);
            grpRowSide.Name = StringTable.Get(13030);
            grpRowSide.Padding = new System.Windows.Forms.Padding(2);
            grpRowSide.Size = new System.Drawing.Size(177, 42);
            grpRowSide.TabIndex = 0;
            grpRowSide.TabStop = false;
            grpRowSide.Text = StringTable.Get(195084);
            rbRowsEnd.AutoSize = true;
            rbRowsEnd.Location = new System.Drawing.Point(86, 17);
            rbRowsEnd.Margin = new System.Windows.Forms.Padding(2);
            rbRowsEnd.Name = StringTable.Get(195276);
            rbRowsEnd.Size = new System.Drawing.Size(44, 17);
            rbRowsEnd.TabIndex = 0;
            rbRowsEnd.Text = StringTable.Get(195292);
            rbRowsEnd.UseVisualStyleBackColor = true;
            rbRowsStart.AutoSize = true;
            rbRowsStart.Checked = true;
            rbRowsStart.Location = new System.Drawing.Point(11, 17);
            rbRowsStart.Margin = new System.Windows.Forms.Padding(2);
            rbRowsStart.Name = StringTable.Get(195302);
            rbRowsStart.Size = new System.Drawing.Size(58, 17);
            rbRowsStart.TabIndex = 0;
            rbRowsStart.TabStop = true;
            rbRowsStart.Text = StringTable.Get(92750);
            rbRowsStart.UseVisualStyleBackColor = true;
            grpRowAction.Controls.Add(rbRowsRemove);
            grpRowAction.Controls.Add(rbRowsAdd);
            grpRowAction.Location = new System.Drawing.Point(12, 25);
            grpRowAction.Margin = new System.Windows.Forms.Padding(2);
            grpRowAction.Name = StringTable.Get(12282);
            grpRowAction.Padding = new System.Windows.Forms.Padding(2);
            grpRowAction.Size = new System.Drawing.Size(177, 63);
            grpRowAction.TabIndex = 0;
            grpRowAction.TabStop = false;
            grpRowAction.Text = StringTable.Get(195324);
            rbRowsRemove.AutoSize = true;
            rbRowsRemove.Location = new System.Drawing.Point(11, 39);
            rbRowsRemove.Margin = new System.Windows.Forms.Padding(2);
            rbRowsRemove.Name = StringTable.Get(195364);
            rbRowsRemove.Size = new System.Drawing.Size(86, 17);
            rbRowsRemove.TabIndex = 0;
            rbRowsRemove.Text = StringTable.Get(195388);
            rbRowsRemove.UseVisualStyleBackColor = true;
            rbRowsRemove.CheckedChanged += new System.EventHandler(rbRowAction_CheckedChanged);
            rbRowsAdd.AutoSize = true;
            rbRowsAdd.Checked = true;
            rbRowsAdd.Location = new System.Drawing.Point(11, 17);
            rbRowsAdd.Margin = new System.Windows.Forms.Padding(2);
            rbRowsAdd.Name = StringTable.Get(195414);
            rbRowsAdd.Size = new System.Drawing.Size(74, 17);
            rbRowsAdd.TabIndex = 0;
            rbRowsAdd.TabStop = true;
            rbRowsAdd.Text = StringTable.Get(195438);
            rbRowsAdd.UseVisualStyleBackColor = true;
            rbRowsAdd.CheckedChanged += new System.EventHandler(rbRowAction_CheckedChanged);
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(203, 221);
            btnOK.Margin = new System.Windows.Forms.Padding(2);
            btnOK.Name = StringTable.Get(818);
            btnOK.Size = new System.Drawing.Size(60, 22);
            btnOK.TabIndex = 2;
            btnOK.Text = StringTable.Get(832);
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(320, 221);
            btnCancel.Margin = new System.Windows.Forms.Padding(2);
            btnCancel.Name = StringTable.Get(100692);
            btnCancel.Size = new System.Drawing.Size(60, 22);
            btnCancel.TabIndex = 2;
            btnCancel.Text = StringTable.Get(862);
            btnCancel.UseVisualStyleBackColor = true;
            btnClean.Location = new System.Drawing.Point(135, 221);
            btnClean.Margin = new System.Windows.Forms.Padding(2);
            btnClean.Name = StringTable.Get(195458);
            btnClean.Size = new System.Drawing.Size(60, 22);
            btnClean.TabIndex = 2;
            btnClean.Text = StringTable.Get(195482);
            btnClean.UseVisualStyleBackColor = true;
            btnClean.Visible = false;
            btnClean.Click += new System.EventHandler(btnClean_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(402, 257);
            base.Controls.Add(btnCancel);
            base.Controls.Add(btnClean);
            base.Controls.Add(btnOK);
            base.Controls.Add(grpRows);
            base.Controls.Add(grpColumns);
            base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(StringTable.Get(1878));
            base.Margin = new System.Windows.Forms.Padding(2);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StringTable.Get(195502);
            Text = StringTable.Get(195538);
            grpColumnAction.ResumeLayout(false);
            grpColumnAction.PerformLayout();
            grpColumns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)nudColumns).EndInit();
            grpColumnSide.ResumeLayout(false);
            grpColumnSide.PerformLayout();
            grpRows.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)nudRows).EndInit();
            grpRowSide.ResumeLayout(false);
            grpRowSide.PerformLayout();
            grpRowAction.ResumeLayout(false);
            grpRowAction.PerformLayout();
            ResumeLayout(false);
        }
    }
}
