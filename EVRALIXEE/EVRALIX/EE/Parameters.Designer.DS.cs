/*
 * Edits the model's list of control rules, where each rule holds three opening-kind flags (isType)
 * and a list of trigger rows (OperationData). A BindData overload copies the model's rules into
 * m_ControlRules, fills the rule combo and selects one rule. BindControlRule then loads that
 * rule's flags into the checkboxes and its rows into dgvData. Grid edits, rule switches, new rules
 * and OK write the rule on screen back through SaveControlRuleValues, and lastCRIdx names the rule
 * the grid belongs to. blnNavigationContrl lets code move the combo and nmdCRIdx without their
 * handlers reacting, and only cmdOK_Click hands the edited list to the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRALIX.EE
{

    /// <summary>
    /// The dialog ends with OK only through cmdOK_Click. After that the caller reads
    /// idxControlRule, and the model holds the edited rule list.
    /// </summary>
    public class frmBcStrCtrlRules : System.Windows.Forms.Form
    {
        protected EVRALIX.EFDC.BoundaryGroup grp;
        #region Class Member Declarations

        protected System.Windows.Forms.Form m_parent;
        protected EVRALIX.EFDC.Model m_model;
        /// <summary>
        /// Set only by the six-argument BindData, and null when the form is opened with the
        /// three-argument constructor. In that case cmdDel_Click renumbers no cells.
        /// </summary>
        protected EVRALIX.EFDC.BoundaryGroup m_group;
        /// <summary>
        /// Like m_group, this is set only by the six-argument BindData.
        /// </summary>
        protected EVRALIX.EFDC.BcStructCell m_cell;
        protected int m_idxCell;

        protected bool isValidData;
        /// <summary>
        /// Backing field for idxControlRule. cmdOK_Click writes the 0-based selected index here so
        /// the caller can read it once the dialog returns.
        /// </summary>
        protected int m_idxControlRule;
        /// <summary>
        /// Working list bound to the grid for the selected rule. BindControlRule replaces it on
        /// every rebind, and the count box resizes it.
        /// </summary>
        private System.Collections.Generic.List<EVRALIX.EFDC.OperationData> m_CRoperationdata = new System.Collections.Generic.List<EVRALIX.EFDC.OperationData>();
        /// <summary>
        /// Index of the rule whose rows the grid currently shows, or -1 when none. The combo
        /// handler saves the grid to this index before it switches rules.
        /// </summary>
        private int lastCRIdx;
        /// <summary>
        /// Edited copy of the model's rules. Combo item i and nmdCRIdx value i + 1 both refer to
        /// m_ControlRules[i].
        /// </summary>
        private System.Collections.Generic.List<EVRALIX.EFDC.ControlRules> m_ControlRules = new System.Collections.Generic.List<EVRALIX.EFDC.ControlRules>();
        /// <summary>
        /// False while code sets the combo or nmdCRIdx, so their change handlers return at once. It
        /// first becomes true once BindData has selected a rule.
        /// </summary>
        private bool blnNavigationContrl;
        /// <summary>
        /// Container that owns the ErrorProvider and ToolTip, so Dispose releases them with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label lblBcLabel;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblrulename;
        private System.Windows.Forms.TextBox txtCount2;
        /// <summary>
        /// Shows the selected rule 1-based. A user change here moves the combo selection.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nmdCRIdx;
        private System.Windows.Forms.Button cmdDel;
        private System.Windows.Forms.ComboBox cboRuleVar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkTriggerType3;
        private System.Windows.Forms.CheckBox chkTriggerType2;
        private System.Windows.Forms.CheckBox chktriggertype1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCount;
        /// <summary>
        /// Grid of trigger rows. Code reads its cells by column position, so the column order in
        /// InitializeComponent is part of the save logic.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.Button cmdRuleNew;
        private System.Windows.Forms.TextBox txtCRName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Threshold;
        private System.Windows.Forms.DataGridViewTextBoxColumn state;
        private System.Windows.Forms.DataGridViewTextBoxColumn height;
        private System.Windows.Forms.DataGridViewTextBoxColumn Width;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sill;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rate;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripTextBox txtTooltip;
        private System.Windows.Forms.ErrorProvider eProvider;
        private System.Windows.Forms.DataGridViewTextBoxColumn tscurveid;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Element1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        /// <summary>
        /// Setting the model here does not copy its rules. Only the BindData overloads take that
        /// copy.
        /// </summary>
        public EVRALIX.EFDC.Model Model
        {
            get { return m_model; }
            set { m_model = value; }
        }

        public EVRALIX.EFDC.BoundaryGroup Group
        {
            get { return m_group; }
            set { m_group = value; }
        }

        public EVRALIX.EFDC.BcStructCell BcCell
        {
            get { return m_cell; }
            set { m_cell = value; }
        }

        /// <summary>
        /// 0-based rule index set by OK. It is -1 if no rule was selected when OK was pressed.
        /// </summary>
        public int idxControlRule
        {
            get { return m_idxControlRule; }
            set { m_idxControlRule = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run before BindData, because binding fills the combo, grid and
        /// checkboxes that it creates.
        /// </summary>
        public frmBcStrCtrlRules(System.Windows.Forms.Form parent, EVRALIX.EFDC.Model model, EVRALIX.EFDC.BoundaryGroup group, EVRALIX.EFDC.BcStructCell cell, int idxCell, int idxControlRule, EVRALIX.EFDC.ControlType controlType)
        {
            isValidData = true;

            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            m_parent = parent;

            BindData(model, group, cell, idxCell, idxControlRule, controlType);
        }

        /// <summary>
        /// Opens the editor without a boundary group, so deleting a rule changes no cell's rule
        /// index.
        /// </summary>
        public frmBcStrCtrlRules(System.Windows.Forms.Form parent, EVRALIX.EFDC.Model model, int idx)
        {
            isValidData = true;

            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            m_parent = parent;

            BindData(model, idx);
        }

        /// <summary>
        /// Edits apply to a deep copy of the model's rules, so the model's own QCTRULES list is
        /// replaced only when OK is pressed.
        /// </summary>
        public void BindData(EVRALIX.EFDC.Model model, int idx)
        {
            m_model = model;

            m_ControlRules = EVRALIX.DeepCopyByExpressionTrees.DeepClone(m_model.QCTRULES);
            BindData(idx);
        }

        public void BindData(EVRALIX.EFDC.Model model, EVRALIX.EFDC.BoundaryGroup group, EVRALIX.EFDC.BcStructCell cell, int idxCell, int idxControlRule, EVRALIX.EFDC.ControlType controlType)
        {
            m_model = model;
            // With a group set, deleting a rule renumbers the Control.Idx of that group's cells.
            m_group = group;
            m_cell = cell;
            m_idxCell = idxCell;

            // Edits apply to a deep copy of the model's rules, so the model's own QCTRULES list is
            // replaced only when OK is pressed. idxControlRule picks the rule that is selected
            // first.
            m_ControlRules = EVRALIX.DeepCopyByExpressionTrees.DeepClone(m_model.QCTRULES);
            BindData(idxControlRule);
        }

        /// <summary>
        /// Loads the rule selected in cboRuleVar into the checkboxes and grid. isType holds one
        /// flag per gate opening kind, and a flag of 1 ticks the box. Grid columns 2, 3 and 4
        /// (Height, Width, Sill) are shown only when their box is ticked. With no selection the
        /// grid is unbound and the count shows 0.
        /// </summary>
        private void BindControlRule()
        {
            if (cboRuleVar.SelectedIndex != -1)
            {
                chktriggertype1.Checked = m_ControlRules[cboRuleVar.SelectedIndex].isType[0] == 1 ? true : false;
                chkTriggerType2.Checked = m_ControlRules[cboRuleVar.SelectedIndex].isType[1] == 1 ? true : false;
                chkTriggerType3.Checked = m_ControlRules[cboRuleVar.SelectedIndex].isType[2] == 1 ? true : false;

                // The grid edits this list rather than the rule's Trigger list. Changes reach the
                // rule only through SaveControlRuleValues.
                m_CRoperationdata = m_ControlRules[cboRuleVar.SelectedIndex].Trigger.ToList();

                // The BindingList wraps m_CRoperationdata for the grid. Turning
                // AutoGenerateColumns off keeps only the seven designer columns, so no column is
                // added per OperationData property.
                System.ComponentModel.BindingList<EVRALIX.EFDC.OperationData> bsource = new System.ComponentModel.BindingList<EFDC.OperationData>(m_CRoperationdata);
                dgvData.AutoGenerateColumns = false;
                dgvData.DataSource = bsource;

                txtCount.Text = m_CRoperationdata.Count.ToString();

                // A ticked column is widened to 100 before it is shown. An unticked column keeps
                // its width and is hidden below.
                if (chktriggertype1.Checked)
                {
                    dgvData.Columns[2].Width = 100;
                }
                if (chkTriggerType2.Checked)
                {
                    dgvData.Columns[3].Width = 100;
                }
                if (chkTriggerType3.Checked)
                {
                    dgvData.Columns[4].Width = 100;
                }

                dgvData.Columns[2].Visible = chktriggertype1.Checked;
                dgvData.Columns[3].Visible = chkTriggerType2.Checked;
                dgvData.Columns[4].Visible = chkTriggerType3.Checked;
            }
            else
            {
                dgvData.DataSource = null;
                txtCount.Text = "0";
            }

        }

        /// <summary>
        /// Fills the combo from m_ControlRules and selects index a. A negative a is clamped to 0.
        /// An a past the last rule leaves the selection unchanged. nmdCRIdx shows the same
        /// selection 1-based, so its range is 1 to Count.
        /// </summary>
        private void BindData(int a = 0)
        {
            // Returns before touching the combo, so a null list leaves the previous items and
            // selection on screen.
            if (m_ControlRules == null) return;
            // Resetting lastCRIdx to -1 before the combo is rebuilt means any selection handler
            // that runs during the rebuild writes no grid rows into a rule.
            lastCRIdx = -1;
            cboRuleVar.Items.Clear();
            // Each rule's name is both the text and the value of its item. Rules are matched by
            // position, not by name, so duplicate names are harmless here.
            foreach (EVRALIX.EFDC.ControlRules item in m_ControlRules)
            {
                EVRALIX.ComboboxItem t = new EVRALIX.ComboboxItem();
                t.Text = item.Name;
                t.Value = item.Name;
                cboRuleVar.Items.Add(t);
            }
            if (a < 0)
            {
                a = 0;
            }
            if (cboRuleVar.Items.Count > 0 && EVRALIX.Utilities.IsBetween(a, 0, m_ControlRules.Count - 1))
                cboRuleVar.SelectedIndex = a;
            // After the rebuild, the grid belongs to the newly selected rule, or to none when the
            // selection is -1.
            lastCRIdx = cboRuleVar.SelectedIndex;
            nmdCRIdx.Minimum = 1;
            nmdCRIdx.Maximum = m_ControlRules.Count;
            txtCount2.Text = m_ControlRules.Count.ToString();
            if (cboRuleVar.SelectedIndex != -1)
            {
                txtCRName.Text = m_ControlRules[cboRuleVar.SelectedIndex].Name;
                // Clearing the flag keeps the ValueChanged and SelectedIndexChanged handlers from
                // reacting to this assignment. The flag starts false, so selection changes made
                // before this point are ignored as well.
                blnNavigationContrl = false;
                nmdCRIdx.Value = cboRuleVar.SelectedIndex + 1;
                blnNavigationContrl = true;
                BindControlRule();
            }
            else
            {
                txtCRName.Text = "";
            }
        }


        public frmBcStrCtrlRules()
        {
            isValidData = true;

            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }
        #endregion

        /// <summary>
        /// Writes the rule that was shown before (lastCRIdx) back from the grid before the grid is
        /// rebound to the new selection. Reversing that order would save the new rule's rows over
        /// the old rule.
        /// </summary>
        private void cboRuleVar_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Returns during code-driven selection, so BindData and cmdDel_Click can rebuild the
            // combo without saving rows from the wrong rule.
            if (blnNavigationContrl == false) return;
            if (EVRALIX.Utilities.IsBetween(lastCRIdx, 0, m_ControlRules.Count - 1))
            {
                SaveControlRuleValues(lastCRIdx);
            }
            txtCRName.Text = m_ControlRules[cboRuleVar.SelectedIndex].Name;
            BindControlRule();
            // Updated only after the rebind, so the next switch saves the grid to this rule.
            lastCRIdx = cboRuleVar.SelectedIndex;
            nmdCRIdx.Minimum = 1;
            nmdCRIdx.Maximum = m_ControlRules.Count;
            txtCount2.Text = m_ControlRules.Count.ToString();
            blnNavigationContrl = false;
            nmdCRIdx.Value = cboRuleVar.SelectedIndex + 1;
            blnNavigationContrl = true;
        }

        /// <summary>
        /// Toggling a box only shows or hides its column. The flag reaches isType the next time
        /// SaveControlRuleValues runs: a cell edit, a rule switch, a new rule or OK.
        /// </summary>
        private void chktriggertype1_CheckedChanged(object sender, System.EventArgs e)
        {
            dgvData.Columns[2].Visible = chktriggertype1.Checked;
        }

        private void chkTriggerType2_CheckedChanged(object sender, System.EventArgs e)
        {
            dgvData.Columns[3].Visible = chkTriggerType2.Checked;
        }

        private void chkTriggerType3_CheckedChanged(object sender, System.EventArgs e)
        {
            dgvData.Columns[4].Visible = chkTriggerType3.Checked;
        }

        /// <summary>
        /// Only a change typed or spun by the user (control focused) moves the selection. The value
        /// is 1-based, so 3 selects combo index 2.
        /// </summary>
        private void nmdCRIdx_ValueChanged(object sender, System.EventArgs e)
        {
            if (blnNavigationContrl == false) return;
            // Code that sets the value, as the combo handler does, leaves this control unfocused,
            // so such changes are ignored here.
            if (nmdCRIdx.Focused)
            {
                // Setting SelectedIndex runs cboRuleVar_SelectedIndexChanged first, which saves
                // the previous rule and rebinds. The lines below then bind the same rule again.
                cboRuleVar.SelectedIndex = (int)nmdCRIdx.Value - 1;
                txtCRName.Text = m_ControlRules[(int)nmdCRIdx.Value - 1].Name;
                BindControlRule();
            }
        }

        /// <summary>
        /// Cells refer to rules by 1-based index, and 0 means no rule. Cells pointing at the
        /// deleted rule are reset to 0. After the delete the last remaining rule is selected.
        /// </summary>
        private void cmdDel_Click(object sender, System.EventArgs e)
        {
            if (m_ControlRules.Count == 0) return;
            if (m_group != null)
            {
                foreach (EVRALIX.EFDC.BcStructCell item in m_group.Cells)
                {
                    // Cells pointing past the deleted rule move down by one. Example: deleting
                    // combo index 1 (rule 2) sets cells with Idx 2 to 0, turns Idx 3 into 2 and
                    // leaves Idx 1 alone.
                    if (item.Control.Idx == cboRuleVar.SelectedIndex + 1)
                        item.Control.Idx = 0;
                    else if (item.Control.Idx > cboRuleVar.SelectedIndex + 1)
                        item.Control.Idx--;
                }
            }
            // The grid rows of the rule on screen are not saved before the removal. BindData then
            // moves the selection to the last remaining rule.
            m_ControlRules.RemoveAt(cboRuleVar.SelectedIndex);
            BindData(m_ControlRules.Count - 1);
        }
        /// <summary>
        /// Bound to txtCount. Enter resizes the trigger list to the typed count, which must be a
        /// non-negative integer. SuppressKeyPress stops Enter from reaching the text box.
        /// </summary>
        private void txtCount2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Does nothing when no rule is selected, since the grid then has no list to resize.
            if (e.KeyCode == System.Windows.Forms.Keys.Enter && cboRuleVar.SelectedIndex != -1)
            {
                int newcount = 0;
                if (int.TryParse(txtCount.Text, out newcount) && newcount >= 0)
                {
                    eProvider.SetError(txtCount, "");
                    // This resizes m_CRoperationdata, a copy of the rule's Trigger list. The rule
                    // itself follows only when SaveControlRuleValues matches it to the grid's row
                    // count.
                    m_CRoperationdata = modifyCount(m_CRoperationdata, newcount);
                    // Clearing DataSource first makes the grid rebuild its rows from the resized
                    // list.
                    dgvData.DataSource = null;
                    dgvData.DataSource = m_CRoperationdata;
                    dgvData.Focus();
                }
                else
                {
                    eProvider.SetError(txtCount, "Need to be a number");
                }
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Resizes od in place and returns the same list. Extra rows are dropped from the end and
        /// missing rows are added as new OperationData. For example, 5 rows with newcount 3 removes
        /// rows 3 and 4, and 2 rows with newcount 4 appends two blank rows.
        /// </summary>
        private List<EFDC.OperationData> modifyCount(List<EVRALIX.EFDC.OperationData> od, int newcount)
        {
            // When newcount equals the count, control falls to the else branch, where the loop
            // runs zero times and od is unchanged.
            if (newcount < od.Count)
            {
                od.RemoveRange(newcount, od.Count - newcount);
            }
            else
            {
                int oldcount = od.Count;
                for (int i = 0; i < newcount - oldcount; i++)
                {
                    EVRALIX.EFDC.OperationData op = new EVRALIX.EFDC.OperationData();
                    od.Add(op);
                }
            }
            return od;
        }

        /// <summary>
        /// Copies the grid rows and checkbox flags into rule nextIdx. A value of -1 means nothing
        /// is selected, and the method does nothing. The rule's Trigger list is first resized to
        /// the grid's row count so that every row has a target.
        /// </summary>
        private void SaveControlRuleValues(int nextIdx)
        {
            if (nextIdx == -1) return;
            // Resizing goes through modifyCount on the rule's own list. Rows past the grid's count
            // are dropped from the rule, and new rows start as fresh OperationData before the loop
            // fills them.
            if (dgvData.RowCount != m_ControlRules[nextIdx].Trigger.Count)
            {
                m_ControlRules[nextIdx].Trigger = modifyCount(m_ControlRules[nextIdx].Trigger, dgvData.RowCount);
            }
            // The columns are read by position: 0 Threshold, 1 State, 2 Height, 3 Width, 4 Sill, 5
            // Rate, 6 CurveID. A null cell keeps the stored value, which is also passed as the
            // fallback for the parse. Reordering the grid columns changes which field each cell
            // feeds.
            for (int j = 0; j < dgvData.RowCount; j++)
            {
                m_ControlRules[nextIdx].Trigger[j].Threshold = (dgvData.Rows[j].Cells[0].Value != null) ? EVRALIX.Utilities.ParseFlt(dgvData.Rows[j].Cells[0].Value.ToString(), m_ControlRules[nextIdx].Trigger[j].Threshold) : m_ControlRules[nextIdx].Trigger[j].Threshold;
                m_ControlRules[nextIdx].Trigger[j].State = (dgvData.Rows[j].Cells[1].Value != null) ? EVRALIX.Utilities.ParseInt(dgvData.Rows[j].Cells[1].Value.ToString(), m_ControlRules[nextIdx].Trigger[j].State) : m_ControlRules[nextIdx].Trigger[j].State;
                m_ControlRules[nextIdx].Trigger[j].Height = (dgvData.Rows[j].Cells[2].Value != null) ? EVRALIX.Utilities.ParseFlt(dgvData.Rows[j].Cells[2].Value.ToString(), m_ControlRules[nextIdx].Trigger[j].Height) : m_ControlRules[nextIdx].Trigger[j].Height;
                m_ControlRules[nextIdx].Trigger[j].Width = (dgvData.Rows[j].Cells[3].Value != null) ? EVRALIX.Utilities.ParseFlt(dgvData.Rows[j].Cells[3].Value.ToString(), m_ControlRules[nextIdx].Trigger[j].Width) : m_ControlRules[nextIdx].Trigger[j].Width;
                m_ControlRules[nextIdx].Trigger[j].Sill = (dgvData.Rows[j].Cells[4].Value != null) ? EVRALIX.Utilities.ParseFlt(dgvData.Rows[j].Cells[4].Value.ToString(), m_ControlRules[nextIdx].Trigger[j].Sill) : m_ControlRules[nextIdx].Trigger[j].Sill;
                m_ControlRules[nextIdx].Trigger[j].Rate = (dgvData.Rows[j].Cells[5].Value != null) ? EVRALIX.Utilities.ParseFlt(dgvData.Rows[j].Cells[5].Value.ToString(), m_ControlRules[nextIdx].Trigger[j].Rate) : m_ControlRules[nextIdx].Trigger[j].Rate;
                m_ControlRules[nextIdx].Trigger[j].CurveID = (dgvData.Rows[j].Cells[6].Value != null) ? EVRALIX.Utilities.ParseInt(dgvData.Rows[j].Cells[6].Value.ToString(), m_ControlRules[nextIdx].Trigger[j].CurveID) : m_ControlRules[nextIdx].Trigger[j].CurveID;
            }
            // NQCTRULES and QCTRULES are written onto the model only in cmdOK_Click.
            m_ControlRules[nextIdx].isType[0] = chktriggertype1.Checked ? 1 : 0;
            m_ControlRules[nextIdx].isType[1] = chkTriggerType2.Checked ? 1 : 0;
            m_ControlRules[nextIdx].isType[2] = chkTriggerType3.Checked ? 1 : 0;
        }

        /// <summary>
        /// Refuses to close while a row with State 1 has a height of zero or less in a column whose
        /// data property contains "Height". The offending cell is selected. Otherwise the current rule is
        /// saved, the edited copy replaces the model's rules, and the selected index is returned
        /// through idxControlRule.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // n holds the parsed height. A cell that fails to parse leaves n at 0, so it also
            // counts as invalid when State is 1.
            float n = 0F;
            for (int j = 0; j < dgvData.Columns.Count; j++)
            {
                for (int i = 0; i < dgvData.Rows.Count; i++)
                {
                    int cmptype = 0;
                    // cmptype comes from the State column (position 1). An unparsable State gives
                    // 0, which skips the height check for that row.
                    int.TryParse(dgvData.Rows[i].Cells[1].Value.ToString(), out cmptype);
                    // Of the grid's columns, only Column2 binds Height, so only that column is
                    // checked, even while it is hidden. Example: State 1 with Height 0 blocks OK,
                    // while State 0 with Height 0 passes.
                    if (dgvData.Columns[j].DataPropertyName.Contains("Height"))
                    {
                        float.TryParse(dgvData.Rows[i].Cells[j].Value.ToString(), out n);
                        if (n <= 0 && cmptype == 1)
                        {
                            System.Windows.Forms.MessageBox.Show("Invalid Height. Please fix it", "EFDC_Explorer");
                            dgvData.ClearSelection();
                            dgvData.Rows[i].Cells[j].Selected = true;
                            return;
                        }
                    }
                }
            }
            // The rule on screen is saved first, so its latest grid values are in the list handed
            // to the model.
            SaveControlRuleValues(cboRuleVar.SelectedIndex);
            // The model takes the edited list itself, and NQCTRULES is kept equal to its count.
            m_model.QCTRULES = m_ControlRules;
            m_model.NQCTRULES = m_ControlRules.Count;
            this.idxControlRule = cboRuleVar.SelectedIndex;
            // Setting DialogResult closes the modal form with OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Saves the rule on screen first, because BindData rebinds the grid to the new rule. The
        /// name is numbered from the count before the add, so with 3 rules it is "New Rule4".
        /// </summary>
        private void cmdRuleNew_Click(object sender, System.EventArgs e)
        {
            // lastCRIdx is set to the current selection so that the save below targets the rule on
            // screen.
            lastCRIdx = cboRuleVar.SelectedIndex;
            SaveControlRuleValues(lastCRIdx);
            EVRALIX.EFDC.ControlRules d = new EVRALIX.EFDC.ControlRules();
            // The suffix is the new rule's 1-based position, because Count is read before the add.
            d.Name = "New Rule" + (m_ControlRules.Count + 1);
            if (m_ControlRules != null)
            {
                m_ControlRules.Add(d);
                BindData(m_ControlRules.Count - 1);
            }
            // A fixed code is passed to TrackLogs.InsertCode after each click.
            EVRALIX.TrackLogs.InsertCode(108004, "");
        }

        /// <summary>
        /// State accepts only 0 or 1. Any other value is marked on the cell with a message text.
        /// Every cell edit is saved to the selected rule at once, so the rule always matches the
        /// grid.
        /// </summary>
        private void dgvData_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            int cmptype = 0;
            // Header edits (row -1) and empty cells skip the State check, but the save below still
            // runs.
            if (e.ColumnIndex == 1 && e.RowIndex != -1 && dgvData.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                int.TryParse(dgvData.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out cmptype);
                // The error text only marks the cell. SaveControlRuleValues still stores the
                // parsed value, so a State of 2 is kept in the rule.
                dgvData.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = (cmptype == 0 || cmptype == 1) ? "" : "State can only be 0 or 1.";
            }
            SaveControlRuleValues(cboRuleVar.SelectedIndex);
        }

        /// <summary>
        /// The hover reuses the cell-enter handler so that the status strip shows the column hint
        /// under the mouse.
        /// </summary>
        private void dgvData_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            dgvData_CellEnter(sender, e);
        }

        /// <summary>
        /// The button's DialogResult of Cancel, set in InitializeComponent, closes the form. The
        /// model keeps its rules because only the copy was edited.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {

        }

        private void dgvData_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Key handling goes to the shared DataGrid helper with this grid as the target.
            DataGrid.dgvData_KeyDown(sender, e, dgvData, null);
        }

        /// <summary>
        /// Enter renames the selected rule, or creates a new rule when none is selected. The combo
        /// is then rebuilt so that it shows the new name.
        /// </summary>
        private void txtCRName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Taken before any change, so after a rename the rebuilt combo keeps the same rule
            // selected.
            int curIdx = cboRuleVar.SelectedIndex;
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                if (cboRuleVar.SelectedIndex != -1)
                {
                    m_ControlRules[cboRuleVar.SelectedIndex].Name = txtCRName.Text;
                }
                else
                {
                    // cmdRuleNew_Click saves the rule on screen and names the new rule itself, so
                    // the typed text does not become its name.
                    cmdRuleNew_Click(sender, e);
                }
                // curIdx was taken before any new rule was added. When nothing was selected it is
                // -1, and BindData clamps it to 0.
                BindData(curIdx);
                e.SuppressKeyPress = true;
            }
        }

        private void dgvData_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Header cells have a negative row or column index and get no hint.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            System.Windows.Forms.DataGridViewCell cell = dgvData.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Hints follow grid position: Threshold, State, Height, Width, Sill, Rate, then
            // CurveID, matching the positions that SaveControlRuleValues reads.
            switch (e.ColumnIndex)
            {
                case 0:
                    cell.ToolTipText = "Threshold [mg per L]";
                    break;
                case 1:
                    cell.ToolTipText = "0-Below Threshold;1-Above Threshold";
                    break;
                case 2:
                    cell.ToolTipText = "Opening\nHeightvs TSC time";
                    break;
                case 3:
                    cell.ToolTipText = "Opening\nWidth vs TSC time";
                    break;
                case 4:
                    cell.ToolTipText = "Opening\nSillvs TSC time";
                    break;
                case 5:
                    cell.ToolTipText = "Opening\nRate vs TSC time";
                    break;
                case 6:
                    cell.ToolTipText = "Curve ID or Index";
                    break;
                default:
                    cell.ToolTipText = "";
                    break;
            }
            txtTooltip.Text = cell.ToolTipText;
        }

        private void txtCRName_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void txtName_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {

        }

        /// <summary>
        /// Releases the container's components with the form before the base Form disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. dgvData shows Element1 and Column1 to Column6 in that order, bound
        /// to Threshold, State, Height, Width, Sill, Rate and CurveID, and that order is the one
        /// the positional reads rely on. Width, Sill and CurveID start hidden. Users cannot add or
        /// delete rows, so the row count changes only through the count box. txtCount's KeyDown is
        /// wired to txtCount2_KeyDown. cmdCancel carries DialogResult Cancel. components is created
        /// before the ErrorProvider and ToolTip that take it as their owner.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblBcLabel = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.txtCRName = new System.Windows.Forms.TextBox();
            this.txtCount = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkTriggerType3 = new System.Windows.Forms.CheckBox();
            this.chkTriggerType2 = new System.Windows.Forms.CheckBox();
            this.chktriggertype1 = new System.Windows.Forms.CheckBox();
            this.lblrulename = new System.Windows.Forms.Label();
            this.txtCount2 = new System.Windows.Forms.TextBox();
            this.nmdCRIdx = new System.Windows.Forms.NumericUpDown();
            this.cmdDel = new System.Windows.Forms.Button();
            this.cmdRuleNew = new System.Windows.Forms.Button();
            this.cboRuleVar = new System.Windows.Forms.ComboBox();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.txtTooltip = new System.Windows.Forms.ToolStripTextBox();
            this.components = new System.ComponentModel.Container();
            this.eProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Threshold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.height = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Width = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tscurveid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Element1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmdCRIdx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(898, 20);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(138, 42);
            this.cmdOK.TabIndex = 8;
            this.cmdOK.Text = "";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(898, 70);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(138, 42);
            this.cmdCancel.TabIndex = 9;
            this.cmdCancel.Text = "";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblBcLabel
            // 
            this.lblBcLabel.Location = new System.Drawing.Point(6, 22);
            this.lblBcLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblBcLabel.Name = "lblBcLabel";
            this.lblBcLabel.Size = new System.Drawing.Size(189, 39);
            this.lblBcLabel.TabIndex = 0;
            this.lblBcLabel.Text = "";
            this.lblBcLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTop.Controls.Add(this.txtCRName);
            this.pnlTop.Controls.Add(this.txtCount);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Controls.Add(this.groupBox1);
            this.pnlTop.Controls.Add(this.lblrulename);
            this.pnlTop.Controls.Add(this.txtCount2);
            this.pnlTop.Controls.Add(this.nmdCRIdx);
            this.pnlTop.Controls.Add(this.cmdDel);
            this.pnlTop.Controls.Add(this.cmdRuleNew);
            this.pnlTop.Controls.Add(this.cboRuleVar);
            this.pnlTop.Controls.Add(this.cmdOK);
            this.pnlTop.Controls.Add(this.cmdCancel);
            this.pnlTop.Controls.Add(this.lblBcLabel);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1067, 207);
            this.pnlTop.TabIndex = 0;
            // 
            // txtCRName
            // 
            this.txtCRName.Location = new System.Drawing.Point(205, 76);
            this.txtCRName.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.txtCRName.Name = "txtCRName";
            this.txtCRName.Size = new System.Drawing.Size(294, 29);
            this.txtCRName.TabIndex = 5;
            this.txtCRName.TextChanged += new System.EventHandler(this.txtCRName_TextChanged);
            this.txtCRName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCRName_KeyDown);
            this.txtCRName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtName_MouseDown);
            // 
            // txtCount
            // 
            this.txtCount.Location = new System.Drawing.Point(898, 151);
            this.txtCount.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(136, 29);
            this.txtCount.TabIndex = 21;
            this.toolTip1.SetToolTip(this.txtCount, "");
            this.txtCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCount2_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(669, 150);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(226, 37);
            this.label1.TabIndex = 20;
            this.label1.Text = "";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkTriggerType3);
            this.groupBox1.Controls.Add(this.chkTriggerType2);
            this.groupBox1.Controls.Add(this.chktriggertype1);
            this.groupBox1.Location = new System.Drawing.Point(22, 118);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.groupBox1.Size = new System.Drawing.Size(629, 78);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // chkTriggerType3
            // 
            this.chkTriggerType3.Location = new System.Drawing.Point(444, 35);
            this.chkTriggerType3.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkTriggerType3.Name = "chkTriggerType3";
            this.chkTriggerType3.Size = new System.Drawing.Size(141, 31);
            this.chkTriggerType3.TabIndex = 2;
            this.chkTriggerType3.Text = "";
            this.toolTip1.SetToolTip(this.chkTriggerType3, "");
            this.chkTriggerType3.UseVisualStyleBackColor = true;
            this.chkTriggerType3.CheckedChanged += new System.EventHandler(this.chkTriggerType3_CheckedChanged);
            // 
            // chkTriggerType2
            // 
            this.chkTriggerType2.Location = new System.Drawing.Point(238, 35);
            this.chkTriggerType2.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkTriggerType2.Name = "chkTriggerType2";
            this.chkTriggerType2.Size = new System.Drawing.Size(169, 31);
            this.chkTriggerType2.TabIndex = 1;
            this.chkTriggerType2.Text = "";
            this.chkTriggerType2.UseVisualStyleBackColor = true;
            this.chkTriggerType2.CheckedChanged += new System.EventHandler(this.chkTriggerType2_CheckedChanged);
            // 
            // chktriggertype1
            // 
            this.chktriggertype1.Location = new System.Drawing.Point(11, 31);
            this.chktriggertype1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chktriggertype1.Name = "chktriggertype1";
            this.chktriggertype1.Size = new System.Drawing.Size(174, 31);
            this.chktriggertype1.TabIndex = 0;
            this.chktriggertype1.Text = "";
            this.toolTip1.SetToolTip(this.chktriggertype1, "");
            this.chktriggertype1.UseVisualStyleBackColor = true;
            this.chktriggertype1.CheckedChanged += new System.EventHandler(this.chktriggertype1_CheckedChanged);
            // 
            // lblrulename
            // 
            this.lblrulename.AutoSize = true;
            this.lblrulename.Location = new System.Drawing.Point(636, 28);
            this.lblrulename.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblrulename.Name = "lblrulename";
            this.lblrulename.Size = new System.Drawing.Size(34, 25);
            this.lblrulename.TabIndex = 3;
            this.lblrulename.Text = "";
            // 
            // txtCount2
            // 
            this.txtCount2.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtCount2.Location = new System.Drawing.Point(715, 22);
            this.txtCount2.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.txtCount2.Name = "txtCount2";
            this.txtCount2.ReadOnly = true;
            this.txtCount2.Size = new System.Drawing.Size(101, 30);
            this.txtCount2.TabIndex = 4;
            // 
            // nmdCRIdx
            // 
            this.nmdCRIdx.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.nmdCRIdx.Location = new System.Drawing.Point(513, 22);
            this.nmdCRIdx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.nmdCRIdx.Name = "nmdCRIdx";
            this.nmdCRIdx.Size = new System.Drawing.Size(114, 30);
            this.nmdCRIdx.TabIndex = 2;
            this.nmdCRIdx.ValueChanged += new System.EventHandler(this.nmdCRIdx_ValueChanged);
            // 
            // cmdDel
            // 
            this.cmdDel.AccessibleRole = System.Windows.Forms.AccessibleRole.Border;
            this.cmdDel.Location = new System.Drawing.Point(682, 70);
            this.cmdDel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmdDel.Name = "cmdDel";
            this.cmdDel.Size = new System.Drawing.Size(138, 42);
            this.cmdDel.TabIndex = 7;
            this.cmdDel.Text = "";
            this.cmdDel.UseVisualStyleBackColor = true;
            this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
            // 
            // cmdRuleNew
            // 
            this.cmdRuleNew.Location = new System.Drawing.Point(512, 70);
            this.cmdRuleNew.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmdRuleNew.Name = "cmdRuleNew";
            this.cmdRuleNew.Size = new System.Drawing.Size(138, 42);
            this.cmdRuleNew.TabIndex = 6;
            this.cmdRuleNew.Text = "";
            this.cmdRuleNew.UseVisualStyleBackColor = true;
            this.cmdRuleNew.Click += new System.EventHandler(this.cmdRuleNew_Click);
            // 
            // cboRuleVar
            // 
            this.cboRuleVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRuleVar.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cboRuleVar.FormattingEnabled = true;
            this.cboRuleVar.Location = new System.Drawing.Point(205, 20);
            this.cboRuleVar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cboRuleVar.Name = "cboRuleVar";
            this.cboRuleVar.Size = new System.Drawing.Size(294, 30);
            this.cboRuleVar.TabIndex = 1;
            this.cboRuleVar.SelectedIndexChanged += new System.EventHandler(this.cboRuleVar_SelectedIndexChanged);
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Element1,
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvData.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.Location = new System.Drawing.Point(0, 207);
            this.dgvData.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.dgvData.Name = "dgvData";
            this.dgvData.RowHeadersWidth = 51;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvData.Size = new System.Drawing.Size(1067, 364);
            this.dgvData.TabIndex = 4;
            this.dgvData.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellEnter);
            this.dgvData.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellMouseEnter);
            this.dgvData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellValueChanged);
            this.dgvData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvData_KeyDown);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtTooltip});
            this.toolStrip1.Location = new System.Drawing.Point(0, 571);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStrip1.Size = new System.Drawing.Size(1067, 44);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "";
            // 
            // txtTooltip
            // 
            this.txtTooltip.Font = new System.Drawing.Font("", 9F);
            this.txtTooltip.Name = "txtTooltip";
            this.txtTooltip.ReadOnly = true;
            this.txtTooltip.Size = new System.Drawing.Size(686, 44);
            // 
            // eProvider
            // 
            this.eProvider.ContainerControl = this;
            // 
            // Threshold
            // 
            this.Threshold.DataPropertyName = "Threshold";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Threshold.DefaultCellStyle = dataGridViewCellStyle3;
            this.Threshold.HeaderText = "";
            this.Threshold.MinimumWidth = 6;
            this.Threshold.Name = "Threshold";
            this.Threshold.Width = 90;
            // 
            // state
            // 
            this.state.DataPropertyName = "State";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.state.DefaultCellStyle = dataGridViewCellStyle4;
            this.state.HeaderText = "";
            this.state.MinimumWidth = 6;
            this.state.Name = "state";
            this.state.Width = 125;
            // 
            // height
            // 
            this.height.DataPropertyName = "Height";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "";
            this.height.DefaultCellStyle = dataGridViewCellStyle5;
            this.height.HeaderText = "";
            this.height.MinimumWidth = 6;
            this.height.Name = "height";
            this.height.Width = 125;
            // 
            // Width
            // 
            this.Width.DataPropertyName = "Width";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Width.DefaultCellStyle = dataGridViewCellStyle6;
            this.Width.HeaderText = "";
            this.Width.MinimumWidth = 6;
            this.Width.Name = "Width";
            this.Width.Visible = false;
            this.Width.Width = 125;
            // 
            // Sill
            // 
            this.Sill.DataPropertyName = "Sill";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "";
            this.Sill.DefaultCellStyle = dataGridViewCellStyle7;
            this.Sill.HeaderText = "";
            this.Sill.MinimumWidth = 6;
            this.Sill.Name = "Sill";
            this.Sill.Visible = false;
            this.Sill.Width = 70;
            // 
            // Rate
            // 
            this.Rate.DataPropertyName = "Rate";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Rate.DefaultCellStyle = dataGridViewCellStyle8;
            this.Rate.HeaderText = "";
            this.Rate.MinimumWidth = 6;
            this.Rate.Name = "Rate";
            this.Rate.Width = 90;
            // 
            // tscurveid
            // 
            this.tscurveid.DataPropertyName = "CurveID";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tscurveid.DefaultCellStyle = dataGridViewCellStyle9;
            this.tscurveid.HeaderText = "";
            this.tscurveid.MinimumWidth = 6;
            this.tscurveid.Name = "tscurveid";
            this.tscurveid.Visible = false;
            this.tscurveid.Width = 125;
            // 
            // Element1
            // 
            this.Element1.DataPropertyName = "Threshold";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Element1.DefaultCellStyle = dataGridViewCellStyle10;
            this.Element1.HeaderText = "";
            this.Element1.MinimumWidth = 6;
            this.Element1.Name = "Element1";
            this.Element1.Width = 175;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "State";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle11;
            this.Column1.HeaderText = "";
            this.Column1.MinimumWidth = 6;
            this.Column1.Name = "Column1";
            this.Column1.Width = 104;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Height";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.Format = "";
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle12;
            this.Column2.HeaderText = "";
            this.Column2.MinimumWidth = 6;
            this.Column2.Name = "Column2";
            this.Column2.Width = 175;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Width";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle13;
            this.Column3.HeaderText = "";
            this.Column3.MinimumWidth = 6;
            this.Column3.Name = "Column3";
            this.Column3.Visible = false;
            this.Column3.Width = 169;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "Sill";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.Format = "";
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle14;
            this.Column4.HeaderText = "";
            this.Column4.MinimumWidth = 6;
            this.Column4.Name = "Column4";
            this.Column4.Visible = false;
            this.Column4.Width = 146;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "Rate";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle15;
            this.Column5.HeaderText = "";
            this.Column5.MinimumWidth = 6;
            this.Column5.Name = "Column5";
            this.Column5.Width = 168;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "CurveID";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle16;
            this.Column6.HeaderText = "";
            this.Column6.MinimumWidth = 6;
            this.Column6.Name = "Column6";
            this.Column6.Visible = false;
            this.Column6.Width = 111;
            // 
            // frmBcStrCtrlRules
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1067, 615);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBcStrCtrlRules";
            this.Text = "";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nmdCRIdx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
