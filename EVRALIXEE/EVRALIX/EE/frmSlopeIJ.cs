/*
 * Fills a surface layer with a plane. The constructor marks which grid cells are in the selection
 * and enables the controls that can be used. The Apply click reads a base value and two slopes,
 * then makes two passes over the grid's LC cells using one shared filter. The first pass finds the
 * lowest column and row and the mean cell spacing. The second writes base minus slope times
 * distance into each matching cell and counts the writes in _results.
 */
using System;
using System.Windows.Forms;

namespace EVRALIX.EE {
    /// <summary>
    /// Dialog that fills a surface layer with a plane sloping in the column and row directions.
    /// </summary>
    public class frmSlopeIJ : Form {
        private Form _parent;
        private EVRALIX.EFDC.EE_Surface _surface;
        /// <summary>
        /// One flag per grid cell, indexed by cell position. It stays null when there is no
        /// surface, model or selection, and in that case selectedCount stays 0, so the
        /// selected-cells option is disabled.
        /// </summary>
        private bool[] _selected;
        private int _results;

#region Public
        /// <summary>
        /// Number of cells written by the last successful apply.
        /// </summary>
        public int Results => _results;
#endregion


        public frmSlopeIJ(Form parent, EVRALIX.Selection cells, EVRALIX.EFDC.EE_Surface layer) {
            // Runs before InitializeComponent, whose control names and texts are read through
            // EEStrings lookups.
            HiddenStrings.EERuntime.Initialize();
            InitializeComponent(); 
            _parent                         = parent;
            int selectedCount               = 0;
            _surface                        = layer;
            if (_surface != null && _surface.Model != null && cells != null) {
                EVRALIX.EFDC.Model model            = _surface.Model;
                _selected                       = new bool[model.Grid.LC];
                Array.Clear(_selected, 0, model.Grid.LC);
                foreach (object o in cells.Objects) {
                    if (o is EVRALIX.EFDC.Cell) {
                        // Cell IDs are 1-based, so ID 1 maps to slot 0 of an array sized to LC.
                        _selected[((EVRALIX.EFDC.Cell)o).ID - 1] = true;
                        selectedCount ++;
                    }
                }
            }
            // The selected-cells option is offered only when the selection holds at least one
            // cell.
            rdoSelectedCells.Enabled = selectedCount > 0;
            // btnApply_Click reads _surface.Model without a null check, so disabling Apply when
            // there is no editable surface keeps that handler from running on a null layer.
            btnApply.Enabled = _surface != null && _surface.IsEditable;
        }

        /// <summary>
        /// btnApply carries DialogResult OK, so the dialog closes after this handler whether or not
        /// any cell was written.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e) {
            double baseValue                = 0;
            double slopeI                   = 0;
            double slopeJ                   = 0;
            // A failed parse leaves the value at 0, so bad text acts like 0. Parsing uses the
            // current culture.
            double.TryParse(txtBase.Text, out baseValue);
            double.TryParse(txtSlopeI.Text, out slopeI);
            double.TryParse(txtSlopeJ.Text, out slopeJ);
            // Mode 0 is all cells, 1 is blank cells and 2 is selected cells. All Cells starts
            // checked, so 0 is the default.
            int mode                        = 0;
            if (rdoBlankCells.Checked) mode = 1;
            else if (rdoSelectedCells.Checked) mode = 2;

            EVRALIX.EFDC.Model model            = _surface.Model;
            // The extreme starting values let the first matched cell replace the minimums.
            int minCol  = Int32.MaxValue;
            int minRow  = Int32.MaxValue;
            int maxCol  = Int32.MinValue;
            int maxRow  = Int32.MinValue;
            // The mean DX and DY of the matched cells serve as one uniform spacing for the whole
            // plane.
            double avgDX                    = 0;
            double avgDY                    = 0;
            double count                    = 0;
            // data is only read here, for the NaN test. Values are written through the surface's
            // indexer in the second pass.
            float[] data                    = _surface.Data;
            for (int i = 0; i < model.Grid.LC; i++) {
                EVRALIX.EFDC.Cell cell              = model.Grid.Cells[i];
                // This filter must stay identical to the one in the second pass, so that the
                // minimums and averages describe exactly the cells that get written. Blank means
                // NaN.
                if ((mode == 2 && _selected[i]) || (mode == 1 && Single.IsNaN(data[i])) || mode == 0) {
                    if (minCol > cell.Col) minCol = cell.Col;
                    else if (maxCol < cell.Col) maxCol = cell.Col;
                    if (minRow > cell.Row) minRow = cell.Row;
                    else if (maxRow < cell.Row) maxRow = cell.Row;
                    avgDX                    += cell.DX;
                    avgDY                    += cell.DY;
                    count                    ++;
                }
            }
            // When no cell matches, nothing is written and Results keeps its value from any
            // earlier apply.
            if (count == 0) return;
            avgDX                           /= count;
            avgDY                           /= count;
            // The count is reset only after at least one cell is known to match.
            _results                         = 0;
            // Runs after the first pass because it needs minCol, minRow and the averages.
            for (int i = 0; i < model.Grid.LC; i++) {
                EVRALIX.EFDC.Cell cell              = model.Grid.Cells[i];
                if ((mode == 2 && _selected[i]) || (mode == 1 && Single.IsNaN(data[i])) || mode == 0) {
                    // Distances use the averaged cell sizes, not true cell positions. For example,
                    // Col 5, minCol 2, avgDX 100 gives distI 300, and with slopeI 0.01 the value
                    // is base minus 3.
                    double distI                = (cell.Col - minCol) * avgDX;
                    double distJ                = (cell.Row - minRow) * avgDY;
                    double value                = baseValue - distI * slopeI - distJ * slopeJ;
                    // The double result is narrowed to float when stored.
                    _surface[i] = (float)value;
                    _results ++;
                }
            }
        }

        /// <summary>
        /// Designer components are released only on explicit disposal. The base Form then disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region WindowsFormDesigner
        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtBase;
        private System.Windows.Forms.GroupBox grpParameters;
        private System.Windows.Forms.Label lblSlopeI;
        private System.Windows.Forms.Label lblBase;
        private System.Windows.Forms.TextBox txtSlopeI;
        private System.Windows.Forms.GroupBox grpApplyTo;
        private System.Windows.Forms.RadioButton rdoAllCells;
        private System.Windows.Forms.RadioButton rdoSelectedCells;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblSlopeJ;
        private System.Windows.Forms.TextBox txtSlopeJ;
        private System.Windows.Forms.RadioButton rdoBlankCells;

        /// <summary>
        /// Lays out the parameter box (base and two slope text boxes, each starting with the same
        /// text) and the apply-to box with its three radio buttons. Apply and Cancel set the dialog
        /// result that closes the form.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSlopeIJ));
            txtBase                         = new System.Windows.Forms.TextBox();
            grpParameters                   = new System.Windows.Forms.GroupBox();
            lblSlopeJ                       = new System.Windows.Forms.Label();
            lblSlopeI                       = new System.Windows.Forms.Label();
            lblBase                         = new System.Windows.Forms.Label();
            txtSlopeJ                       = new System.Windows.Forms.TextBox();
            txtSlopeI                       = new System.Windows.Forms.TextBox();
            grpApplyTo                      = new System.Windows.Forms.GroupBox();
            rdoBlankCells                   = new System.Windows.Forms.RadioButton();
            rdoAllCells                     = new System.Windows.Forms.RadioButton();
            rdoSelectedCells                = new System.Windows.Forms.RadioButton();
            btnApply                        = new System.Windows.Forms.Button();
            btnCancel                       = new System.Windows.Forms.Button();
            grpParameters.SuspendLayout();
            grpApplyTo.SuspendLayout();
            SuspendLayout();
            // 
            // txtBase
            // 
            txtBase.Location = new System.Drawing.Point(123, 24);
            txtBase.Name = HiddenStrings.EEStrings.Get(72008);
            txtBase.Size = new System.Drawing.Size(70, 20);
            txtBase.TabIndex = 2;
            txtBase.Text = HiddenStrings.EEStrings.Get(536);
            txtBase.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpParameters
            // 
            grpParameters.Controls.Add(lblSlopeJ);
            grpParameters.Controls.Add(lblSlopeI);
            grpParameters.Controls.Add(lblBase);
            grpParameters.Controls.Add(txtSlopeJ);
            grpParameters.Controls.Add(txtSlopeI);
            grpParameters.Controls.Add(txtBase);
            grpParameters.Location = new System.Drawing.Point(10, 11);
            grpParameters.Name = HiddenStrings.EEStrings.Get(196);
            grpParameters.Size = new System.Drawing.Size(217, 104);
            grpParameters.TabIndex = 1;
            grpParameters.TabStop = false;
            grpParameters.Text = HiddenStrings.EEStrings.Get(85620);
            // 
            // lblSlopeJ
            // 
            lblSlopeJ.Location = new System.Drawing.Point(30, 71);
            lblSlopeJ.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblSlopeJ.Name = HiddenStrings.EEStrings.Get(1468);
            lblSlopeJ.Size = new System.Drawing.Size(88, 20);
            lblSlopeJ.TabIndex = 5;
            lblSlopeJ.Text = HiddenStrings.EEStrings.Get(85650);
            lblSlopeJ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSlopeI
            // 
            lblSlopeI.Location = new System.Drawing.Point(33, 47);
            lblSlopeI.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblSlopeI.Name = HiddenStrings.EEStrings.Get(748);
            lblSlopeI.Size = new System.Drawing.Size(85, 20);
            lblSlopeI.TabIndex = 3;
            lblSlopeI.Text = HiddenStrings.EEStrings.Get(85670);
            lblSlopeI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBase
            // 
            lblBase.Location = new System.Drawing.Point(14, 24);
            lblBase.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblBase.Name = HiddenStrings.EEStrings.Get(786);
            lblBase.Size = new System.Drawing.Size(104, 20);
            lblBase.TabIndex = 1;
            lblBase.Text = HiddenStrings.EEStrings.Get(85690);
            lblBase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSlopeJ
            // 
            txtSlopeJ.Location = new System.Drawing.Point(123, 71);
            txtSlopeJ.Name = HiddenStrings.EEStrings.Get(85718);
            txtSlopeJ.Size = new System.Drawing.Size(70, 20);
            txtSlopeJ.TabIndex = 6;
            txtSlopeJ.Text = HiddenStrings.EEStrings.Get(536);
            txtSlopeJ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtSlopeI
            // 
            txtSlopeI.Location = new System.Drawing.Point(123, 47);
            txtSlopeI.Name = HiddenStrings.EEStrings.Get(85740);
            txtSlopeI.Size = new System.Drawing.Size(70, 20);
            txtSlopeI.TabIndex = 4;
            txtSlopeI.Text = HiddenStrings.EEStrings.Get(536);
            txtSlopeI.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpApplyTo
            // 
            grpApplyTo.Controls.Add(rdoBlankCells);
            grpApplyTo.Controls.Add(rdoAllCells);
            grpApplyTo.Controls.Add(rdoSelectedCells);
            grpApplyTo.Location = new System.Drawing.Point(234, 14);
            grpApplyTo.Name = HiddenStrings.EEStrings.Get(13580);
            grpApplyTo.Size = new System.Drawing.Size(141, 104);
            grpApplyTo.TabIndex = 2;
            grpApplyTo.TabStop = false;
            grpApplyTo.Text = HiddenStrings.EEStrings.Get(85762);
            // 
            // rdoBlankCells
            // 
            rdoBlankCells.AutoSize = true;
            rdoBlankCells.Location = new System.Drawing.Point(6, 46);
            rdoBlankCells.Name = HiddenStrings.EEStrings.Get(85790);
            rdoBlankCells.Size = new System.Drawing.Size(77, 17);
            rdoBlankCells.TabIndex = 2;
            rdoBlankCells.Tag = HiddenStrings.EEStrings.Get(536);
            rdoBlankCells.Text = HiddenStrings.EEStrings.Get(85820);
            rdoBlankCells.UseVisualStyleBackColor = true;
            // 
            // rdoAllCells
            // 
            rdoAllCells.AutoSize = true;
            rdoAllCells.Checked = true;
            rdoAllCells.Location = new System.Drawing.Point(6, 24);
            rdoAllCells.Name = HiddenStrings.EEStrings.Get(80618);
            rdoAllCells.Size = new System.Drawing.Size(83, 17);
            rdoAllCells.TabIndex = 1;
            rdoAllCells.TabStop = true;
            rdoAllCells.Tag = HiddenStrings.EEStrings.Get(536);
            rdoAllCells.Text = HiddenStrings.EEStrings.Get(80652);
            rdoAllCells.UseVisualStyleBackColor = true;
            // 
            // rdoSelectedCells
            // 
            rdoSelectedCells.AutoSize = true;
            rdoSelectedCells.Location = new System.Drawing.Point(6, 71);
            rdoSelectedCells.Name = HiddenStrings.EEStrings.Get(80684);
            rdoSelectedCells.Size = new System.Drawing.Size(92, 17);
            rdoSelectedCells.TabIndex = 3;
            rdoSelectedCells.Tag = HiddenStrings.EEStrings.Get(536);
            rdoSelectedCells.Text = HiddenStrings.EEStrings.Get(80720);
            rdoSelectedCells.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnApply.Location = new System.Drawing.Point(152, 124);
            btnApply.Name = HiddenStrings.EEStrings.Get(818);
            btnApply.Size = new System.Drawing.Size(75, 23);
            btnApply.TabIndex = 3;
            btnApply.Text = HiddenStrings.EEStrings.Get(832);
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += btnApply_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(278, 123);
            btnCancel.Name = HiddenStrings.EEStrings.Get(840);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = HiddenStrings.EEStrings.Get(862);
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmSlopeIJ
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(401, 158);
            Controls.Add(btnApply);
            Controls.Add(btnCancel);
            Controls.Add(grpParameters);
            Controls.Add(grpApplyTo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject(HiddenStrings.EEStrings.Get(1878))));
            Margin = new System.Windows.Forms.Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = HiddenStrings.EEStrings.Get(85846);
            Text = HiddenStrings.EEStrings.Get(85870);
            grpParameters.ResumeLayout(false);
            grpParameters.PerformLayout();
            grpApplyTo.ResumeLayout(false);
            grpApplyTo.PerformLayout();
            ResumeLayout(false);
        }
#endregion
    }
}
