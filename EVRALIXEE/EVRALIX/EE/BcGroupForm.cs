using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The layout shared by the boundary group editors that have no designer code of their own
    /// (open boundaries, withdrawal/return): the group's name, its cells, rows of settings and
    /// series choices, the concentration grids (time-varying series and constant values, kept
    /// by EE_BoundaryDataEdit), then OK and Cancel. Nothing reaches the model before OK, except
    /// the series lists their Edit buttons change.
    /// </summary>
    public class BcGroupForm : Form
    {
        protected readonly Form m_parent;
        protected readonly Model m_model;
        protected readonly BoundaryGroup m_group;
        protected bool m_seriesChanged;
        int m_row;

        protected readonly TextBox txtName = new TextBox { Name = "txtName", Width = 220 };
        protected readonly ListBox lstCells = new ListBox { Name = "lstCells", Width = 220, Height = 70 };
        protected readonly DataGridView dgvTimeVarying = Grid("dgvTimeVarying");
        protected readonly DataGridView dgvConstant = Grid("dgvConstant");
        protected readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", Width = 75 };
        protected readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 75 };

        public event EventHandler OnShowCell;

        /// <summary>True when a series list or a series name changed while the form was open.</summary>
        public bool SeriesTotalOrNameChanged { get { return m_seriesChanged; } }

        public BoundaryGroup Group { get { return m_group; } }

        protected BcGroupForm(string title, Form parent, Model model, BoundaryGroup group)
        {
            m_parent = parent;
            m_model = group != null && group.Model != null ? group.Model : model;
            m_group = group;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            txtName.Text = group.Name;
            Row("Group name", txtName);
            Row("Cells", lstCells);
            lstCells.DataSource = group.Cells.Select(c => Address(c)).ToList();
            lstCells.DoubleClick += (s, e) => { if (OnShowCell != null && lstCells.SelectedIndex >= 0) OnShowCell(group.Cells[lstCells.SelectedIndex], e); };
            btnOK.Click += (s, e) => { if (Apply()) { DialogResult = DialogResult.OK; } };
        }

        static DataGridView Grid(string name)
        {
            return new DataGridView { Name = name, Width = 420, Height = 120, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, EditMode = DataGridViewEditMode.EditOnEnter };
        }

        protected static string Address(BoundaryCell c)
        {
            return c is BcWRCell ? c.Address(0) + " -> " + c.Address(1) : c.Address(0);
        }

        protected T Row<T>(string caption, T control) where T : Control
        {
            int y = 10 + 28 * m_row;
            Controls.Add(new Label { Text = caption, Location = new Point(10, y + 4), AutoSize = true });
            control.Location = new Point(150, y);
            Controls.Add(control);
            m_row += Math.Max(1, (control.Height + 4) / 28);
            return control;
        }

        /// <summary>
        /// A series choice: "none" then the series' names (the combo's index is the 1-based series
        /// number, 0 none) and an Edit button that opens the list in its editor and offers the
        /// edited list again.
        /// </summary>
        protected ComboBox SeriesRow(string caption, string name, Func<IEnumerable<string>> names, int selected, Func<int, bool> edit)
        {
            var combo = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
            Action fill = () =>
            {
                int keep = combo.SelectedIndex;
                combo.Items.Clear();
                combo.Items.AddRange(new[] { Constants.NONE_SERIES_NAME }.Concat(names().Select((s, i) => string.Format("{0}: {1}", i + 1, s))).ToArray());
                combo.SelectedIndex = keep >= 0 && keep < combo.Items.Count ? keep : 0;
            };
            fill();
            combo.SelectedIndex = selected > 0 && selected < combo.Items.Count ? selected : 0;
            Row(caption, combo);
            var btn = new Button { Name = "btnEdit" + name, Text = "Edit...", Width = 60, Location = new Point(combo.Right + 6, combo.Top - 1) };
            btn.Click += (s, e) =>
            {
                if (edit(combo.SelectedIndex)) m_seriesChanged = true;
                fill();
            };
            Controls.Add(btn);
            return combo;
        }

        /// <summary>The concentration grids of the shown cell, and the OK/Cancel buttons below them.</summary>
        protected void ConcentrationRows(BoundaryCell cell)
        {
            dgvTimeVarying.Columns.Add(new DataGridViewTextBoxColumn { Name = "colConstituent", HeaderText = "Constituent", ReadOnly = true, Width = 150 });
            dgvTimeVarying.Columns.Add(new DataGridViewComboBoxColumn { Name = "colSeries", HeaderText = "Series", Width = 180 });
            dgvTimeVarying.Columns.Add(new DataGridViewButtonColumn { Name = "colEdit", HeaderText = "", Text = "Edit", UseColumnTextForButtonValue = true, Width = 60 });
            dgvConstant.Columns.Add(new DataGridViewTextBoxColumn { Name = "colConstantName", HeaderText = "Constituent", ReadOnly = true, Width = 150 });
            dgvConstant.Columns.Add(new DataGridViewTextBoxColumn { Name = "colConstantValue", HeaderText = "Constant value", Width = 120 });
            EE_BoundaryDataEdit.BindDataVaryingConcentration(m_model, dgvTimeVarying, cell == null ? m_group.ICSER : cell.ICSER);
            EE_BoundaryDataEdit.BindConstantConcentration(m_model, cell, dgvConstant, false);
            dgvTimeVarying.CellClick += (s, e) =>
            {
                bool changed;
                EE_BoundaryDataEdit.dgvVariable_CellClick(s, e, m_model, m_parent, cell, dgvTimeVarying, out changed);
                m_seriesChanged |= changed;
            };
            Row("Time-varying series", dgvTimeVarying);
            Row("Constant values", dgvConstant);
            int y = 20 + 28 * m_row;
            btnOK.Location = new Point(420, y);
            btnCancel.Location = new Point(500, y);
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            ClientSize = new Size(590, y + 36);
        }

        /// <summary>Takes the name and the concentration grids into the group; false keeps the form open.</summary>
        protected virtual bool Apply()
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("Please enter a group name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (name != m_group.Name) m_seriesChanged = true;
            m_group.Name = name;
            if (dgvTimeVarying.IsCurrentCellInEditMode) dgvTimeVarying.EndEdit();
            if (dgvConstant.IsCurrentCellInEditMode) dgvConstant.EndEdit();
            EE_BoundaryDataEdit.updateTimeVarying(m_group, dgvTimeVarying);
            EE_BoundaryDataEdit.updateConstant(m_group, dgvConstant, null);
            EE_BoundaryDataEdit.UpdateBC(m_model);
            return true;
        }
    }

    /// <summary>
    /// Edits an open (water level) boundary group: its name, side, level series (PSER) and
    /// harmonic series (HARSER) for every cell, and the cells' concentrations.
    /// </summary>
    public class frmBcOpen : BcGroupForm
    {
        readonly BcLevelCell m_cell;
        readonly ComboBox cboSide = new ComboBox { Name = "cboSide", DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        readonly ComboBox cboLevel, cboHarmonic;
        static readonly BoundaryType[] Sides = { BoundaryType.South, BoundaryType.East, BoundaryType.West, BoundaryType.North };

        public frmBcOpen(Form parent, Model model, BoundaryGroup group, BoundaryType type, bool editGroup, BcLevelCell cell, bool addBCGrp)
            : base(editGroup ? "Open Boundary Group" : "Open Boundary Cell", parent, model, group)
        {
            m_cell = cell ?? group.Cells.OfType<BcLevelCell>().FirstOrDefault();
            cboSide.Items.AddRange(Sides.Select(t => Utilities.GetDescription(t)).ToArray());
            cboSide.SelectedIndex = Math.Max(0, Array.IndexOf(Sides, type));
            Row("Boundary side", cboSide);
            cboLevel = SeriesRow("Water level series", "cboLevel", () => m_model.PSER.Select(p => p.Name), group.PrimaryId, i =>
            {
                bool changed;
                EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle(this, m_model, ref m_model.PSER, DataSeriesType.Level, i, out changed);
                return changed;
            });
            cboHarmonic = SeriesRow("Harmonic series", "cboHarmonic", () => m_model.HARSER.Select(h => h.Name), group.SecondaryId, i =>
            {
                bool changed;
                EE_BoundaryDataEdit.EditBoundaryHarmonicDataSeries(this, m_model, m_model.HARSER, i, out changed);
                return changed;
            });
            ConcentrationRows(m_cell);
            if (m_cell != null && lstCells.Items.Count > 0) lstCells.SelectedIndex = Math.Max(0, group.Cells.IndexOf(m_cell));
        }

        protected override bool Apply()
        {
            if (!base.Apply()) return false;
            BoundaryType side = Sides[Math.Max(0, cboSide.SelectedIndex)];
            m_group.Type = side;
            m_group.PrimaryId = cboLevel.SelectedIndex > 0 ? cboLevel.SelectedIndex : -1;
            m_group.SecondaryId = cboHarmonic.SelectedIndex > 0 ? cboHarmonic.SelectedIndex : -1;
            foreach (BcLevelCell c in m_group.Cells.OfType<BcLevelCell>())
            {
                c.Type = side;
                c.NPSER[0] = Math.Max(0, cboLevel.SelectedIndex);
                c.NPFOR = Math.Max(0, cboHarmonic.SelectedIndex);
            }
            EE_BoundaryDataEdit.UpdateBC(m_model);
            return true;
        }
    }

    /// <summary>
    /// Edits a withdrawal/return group: its name, the shown cell's return cell, upstream and
    /// downstream layers and constant flow, the flow series (QWRSR) of every cell, and the cells' rise in
    /// concentration (constant values).
    /// </summary>
    public class frmBcWR : BcGroupForm
    {
        readonly BcWRCell m_cell;
        readonly NumericUpDown nudKU = new NumericUpDown { Name = "nudKU", Minimum = 1, Maximum = 999, Width = 60 };
        readonly NumericUpDown nudKD = new NumericUpDown { Name = "nudKD", Minimum = 1, Maximum = 999, Width = 60 };
        readonly TextBox txtFlow = new TextBox { Name = "txtFlow", Width = 100 };
        readonly TextBox txtReturnI = new TextBox { Name = "txtReturnI", Width = 50 };
        readonly TextBox txtReturnJ = new TextBox { Name = "txtReturnJ", Width = 50 };
        readonly ComboBox cboSeries;

        public frmBcWR(Form parent, Model model, BoundaryGroup group, BcWRCell cell, bool addBCGrp)
            : base("Withdrawal/Return Group", parent, model, group)
        {
            m_cell = cell ?? group.Cells.OfType<BcWRCell>().FirstOrDefault();
            int kc = Math.Max(1, m_model.Grid == null ? 1 : m_model.Grid.KC);
            nudKU.Maximum = nudKD.Maximum = kc;
            if (m_cell != null)
            {
                nudKU.Value = Math.Min(kc, Math.Max(1, m_cell.KWRU));
                nudKD.Value = Math.Min(kc, Math.Max(1, m_cell.KWRD));
                txtFlow.Text = m_cell.QWRE.ToString();
                txtReturnI.Text = m_cell.IWRD.ToString();
                txtReturnJ.Text = m_cell.JWRD.ToString();
            }
            Row("Return cell I", txtReturnI);
            Row("Return cell J", txtReturnJ);
            Row("Withdrawal layer", nudKU);
            Row("Return layer", nudKD);
            Row("Constant flow", txtFlow);
            cboSeries = SeriesRow("Flow series", "cboSeries", () => m_model.QWRSR.Select(q => q.Name), m_cell == null ? group.PrimaryId : m_cell.NQW_RQ, i =>
            {
                bool changed;
                EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle(this, m_model, ref m_model.QWRSR, DataSeriesType.WithdrawReturn, i, out changed);
                return changed;
            });
            ConcentrationRows(m_cell);
        }

        protected override bool Apply()
        {
            float flow;
            int ri, rj;
            if (!float.TryParse(txtFlow.Text, out flow) && txtFlow.Text.Trim().Length > 0)
            {
                MessageBox.Show("Please enter a number: " + txtFlow.Text, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (m_cell != null && (!int.TryParse(txtReturnI.Text, out ri) || !int.TryParse(txtReturnJ.Text, out rj) || m_model.Grid.Cell(ri, rj) == null))
            {
                MessageBox.Show(Constants.CellNotValid, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (!base.Apply()) return false;
            if (m_cell != null)
            {
                m_cell.KWRU = (int)nudKU.Value;
                m_cell.KWRD = (int)nudKD.Value;
                m_cell.QWRE = flow;
                m_cell.SetDownstreamCellIndices(m_model, int.Parse(txtReturnI.Text), int.Parse(txtReturnJ.Text));
                m_cell.GetCellIndices();
            }
            m_group.Type = BoundaryType.WR;
            m_group.PrimaryId = cboSeries.SelectedIndex > 0 ? cboSeries.SelectedIndex : -1;
            foreach (BcWRCell c in m_group.Cells.OfType<BcWRCell>())
            {
                c.Type = BoundaryType.WR;
                c.NQW_RQ = Math.Max(0, cboSeries.SelectedIndex);
            }
            return true;
        }
    }
}
