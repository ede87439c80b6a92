/*
 * Edits one jet plume boundary group in a dialog: the group's cells, each pairing a downstream and
 * an upstream grid location, along with jet properties, series links and the group's forcing mode.
 * BindData takes the model, group and current cell from whichever argument is given and fills the
 * counts and combo lists. ShowGroup and ShowCell then push the group and the current cell into the
 * controls. Moving between cells (scroll bar, active cell box, Add, Delete) first calls SaveCell
 * to write the controls back into m_cell and only then replaces m_cell, so the boxes describe a
 * single cell at a time. OK validates the stored grid indices, copies the group-wide boxes into
 * every cell, saves the current cell and pushes the concentration grids into the model. Cancel
 * swaps back a clone taken at construction, or removes a group that was added just for this
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmBcJetPlume : System.Windows.Forms.Form
    {
        #region Fields...

        // Variables
        protected Form m_parent;
        /// <summary>
        /// Model whose grid, flow and withdrawal series lists and boundary group lists are read and
        /// changed by this form.
        /// </summary>
        protected Model m_model;
        /// <summary>
        /// Group under edit. Its Cells list is changed in place, so edits are live in the model
        /// until Cancel swaps m_originalGroup back in.
        /// </summary>
        protected BoundaryGroup m_group;
        /// <summary>
        /// Cell whose values the boxes currently show and SaveCell writes into. It is null when the
        /// group has no cells or right after ResetForm.
        /// </summary>
        protected BcJetPlumeCell m_cell;
        /// <summary>
        /// Editing combo box of dgvTimeVarying's series column. It is set when that combo's
        /// selection changes, then read and cleared by dgvTimeVarying_CellEndEdit.
        /// </summary>
        private ComboBox m_editingCombo = null;
        protected ComboBox cbxVariable;
        protected bool isValidData;
        /// <summary>
        /// Backing delegate for OnShowCell, raised at the end of ShowCell.
        /// </summary>
        private EventHandler m_showCellHandler;
        /// <summary>
        /// Shared first entry of both series combos, so index 0 means no series and index k stands
        /// for entry k-1 of the series list.
        /// </summary>
        private ComboboxItem m_noneSeriesItem;
        /// <summary>
        /// Set to true by any series edit that reports a change, or by typing in the name box.
        /// Nothing in the form sets it back to false.
        /// </summary>
        private bool m_seriesTotalOrNameChanged = false;
        /// <summary>
        /// True when the group was added for this dialog; Cancel then removes it from BcGroupJet
        /// instead of restoring it.
        /// </summary>
        private bool m_isNewGroup;
        /// <summary>
        /// Snapshot taken after BindData has run; btnCancel_Click puts it back into BcGroupJet.
        /// </summary>
        private BoundaryGroup m_originalGroup;

        #endregion

        #region Property code...

        /// <summary>
        /// The setter only swaps the reference; controls are refreshed only through BindData.
        /// </summary>
        public Model Model
        {
            get { return m_model; }
            set { m_model = value; }
        }

        public BoundaryGroup Group
        {
            get { return m_group; }
            set { m_group = value; }
        }

        public BcJetPlumeCell BcCell
        {
            get { return m_cell; }
            set { m_cell = value; }
        }

        #endregion

        #region Event handling code...

        /// <summary>
        /// ShowCell raises this with the downstream grid Cell as sender when one is found,
        /// otherwise with the BcJetPlumeCell itself, and with null event args.
        /// </summary>
        public event EventHandler OnShowCell
        {
            add { this.m_showCellHandler += value; }
            remove { this.m_showCellHandler -= value; }
        }

        #endregion

        /// <summary>
        /// Lets the caller learn, once the form has closed, whether a series edit or the group name
        /// changed anything during the session.
        /// </summary>
        public bool SeriesTotalOrNameChanged
        {
            get { return m_seriesTotalOrNameChanged; }
        }


        /// <summary>
        /// The none item is created first because BindData fills the series combos with it.
        /// </summary>
        public frmBcJetPlume(Form parent, Model model, BoundaryGroup group, BcJetPlumeCell cell = null, bool addBCGrp = false)
        {
            //Constructor...
            m_noneSeriesItem = new ComboboxItem(Constants.NONE_SERIES_NAME, Constants.NONE_SERIES_ID);

            // This must run before BindData, which writes into the designer controls.
            InitializeComponent();

            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            m_parent = parent;
            m_isNewGroup = addBCGrp;
           
            // BindData may change m_group.iForcing, and it runs before the clone is taken, so
            // Cancel does not undo those adjustments.
            BindData(model, group, cell);

            // The deep copy is taken after binding so that Cancel restores the group as it was
            // when the dialog opened.
            m_originalGroup = BoundaryGroup.Clone(m_group);
        }


        /// <summary>
        /// Resolves the model, group and cell with the precedence cell, then group, then model. A
        /// given cell's own Group and that group's Model win over the other arguments. It then
        /// fills every control and sets the scroll bar range to 1..cell count.
        /// </summary>
        public void BindData(Model model, BoundaryGroup group, BcJetPlumeCell cell)
        {
            if (cell != null)
            {
                m_cell = cell;
                m_group = cell.Group;
                m_model = m_group.Model;
            }
            else if (group != null)
            {
                // A group without a model link falls back to the model argument.
                m_model = group.Model == null ? model : group.Model;
                m_group = group;
                // With a group but no cell, the first cell in the group (if any) becomes the
                // current one.
                m_cell = m_group != null && m_group.Cells.Count > 0 ? (BcJetPlumeCell)m_group.Cells[0] : null;
            }
            else if (model != null)
            {
                m_model = model;
                // With only a model, the first jet plume group is used. If there are no jet plume
                // groups, m_group is null and the display code below needs a group.
                m_group = model.BcGroupJet.Count > 0 ? model.BcGroupJet[0] : null;
                m_cell = m_group != null && m_group.Cells.Count > 0 ? (BcJetPlumeCell)m_group.Cells[0] : null;
            }

            // Display data...
            if (m_model != null)
            {
                // Process array info data...
                this.txtNumQSeries.Text = m_model.NQSER.ToString();
                // Totals all five kinds of boundary group in the model. For example, 2 flow + 1
                // jet + 0 level + 0 struct + 3 withdrawal groups gives 6.
                this.txtNumGroups.Text = string.Format("{0:d}", m_model.BcGroupFlow.Count + m_model.BcGroupJet.Count + m_model.BcGroupLevel.Count + m_model.BcGroupStruct.Count + m_model.BcGroupWR.Count);
                this.txtNumWRSeries.Text = m_model.QWRSR.Count.ToString();

                this.txtGroupName.Text = m_group.Name;

                // The combos are bound before ShowCell so their selected indexes can be taken from
                // m_cell.
                BindJetTypes();
                BindEntrainmentOptions();
                BindEntrainmentStops();

                if (m_cell != null)
                {
                    // When both the time-varying and the constant concentration binders report
                    // true, the group is marked as QWRSER forcing (2).
                    var bIcser = EE_BoundaryDataEdit.BindDataVaryingConcentration(m_model, dgvTimeVarying, m_cell.ICSER);
                    var bIconc = EE_BoundaryDataEdit.BindConstantConcentration(m_model, m_cell, dgvConstant, false);
                    if (bIconc & bIcser)
                        m_group.iForcing = 2;
                }

                //iForcing = 0 = constant Q
                //iForcing = 1 = QSER
                //iForcing = 2 = QWRSER
                if (m_group.iForcing != 1)
                {
                    // A forcing other than QSER is kept only when the model has at least one QSER
                    // series and the group's PrimaryId is at least 1. For example, PrimaryId 0
                    // turns iForcing 2 into 1, even when it was set to 2 just above.
                    if (!(m_model.QSER.Count > 0 && m_group.PrimaryId - 1 >= 0))
                        m_group.iForcing = 1;
                }

                // Checking a radio fires its CheckedChanged handler, which writes the same
                // iForcing back and runs UpdateForcingControls. Constant Q sets txtQQJP to "1"
                // there, but ShowCell below then overwrites it with the cell's QQJP. An iForcing
                // outside 0..2 leaves all three radios as they were.
                if (m_group.iForcing == 0)
                    rdoConstantQ.Checked = true;
                else if (m_group.iForcing == 1)
                    rdoQSER.Checked = true;
                else if (m_group.iForcing == 2)                
                    rdoQWRSER.Checked = true;
                
                // ShowGroup runs first so the group-wide boxes are filled before the cell view and
                // scroll bar sync.
                ShowGroup();
                ShowCell();

                this.txtActiveCell.Text = string.Format("{0:d}", this.hsbCell.Value);
                // The range is set after ShowCell, so SyncScrollBar's match there is checked
                // against the range the bar already had.
                this.hsbCell.Minimum = 1;
                this.hsbCell.Maximum = m_group.Cells.Count;
            }
        }
        
        /// <summary>
        /// Only the six editable index boxes are toggled; the depth and bottom boxes are read-only
        /// anyway. Callers pass Cells.Count &gt; 0.
        /// </summary>
        private void EnableCellInputs(bool a)
        {
            this.txtDownCell.Enabled = a;
            this.txtDownCol.Enabled = a;
            this.txtDownRow.Enabled = a;
            this.txtUpCell.Enabled = a;
            this.txtUpCol.Enabled = a;
            this.txtUpRow.Enabled = a;
        }

        /// <summary>
        /// The dictionary is bound through a BindingSource, so each combo item is a KeyValuePair
        /// showing its Value. btnOK_Click relies on this when it casts SelectedItem.
        /// </summary>
        private void BindJetTypes()
        {
            Dictionary<JetPlumeType, string> aPair = new Dictionary<JetPlumeType, string>();
            aPair.Add(JetPlumeType.BypassJPCalculation, Utilities.GetDescription(JetPlumeType.BypassJPCalculation));
            aPair.Add(JetPlumeType.UseJPWithQSERFlows, Utilities.GetDescription(JetPlumeType.UseJPWithQSERFlows));
            aPair.Add(JetPlumeType.UseJPWithWRFlows, Utilities.GetDescription(JetPlumeType.UseJPWithWRFlows));
            cboJetType.DataSource = new BindingSource(aPair, null);
            cboJetType.DisplayMember = "Value";
            cboJetType.ValueMember = "Key";
            cboJetType.SelectedIndex = 0;
            // ICAL is used directly as the list position, so it must be 0, 1 or 2, and the entries
            // must stay in the order of the Add calls above.
            if (m_cell != null)
                cboJetType.SelectedIndex = m_cell.ICAL;
        }

        /// <summary>
        /// With two entries, ISENT must be 0 or 1 to be used as the index here. When there is no
        /// cell, no index is set explicitly.
        /// </summary>
        private void BindEntrainmentOptions()
        {
            Dictionary<EntrainmentOption, string> aPair = new Dictionary<EntrainmentOption, string>();
            aPair.Add(EntrainmentOption.UseMaxOfShearOrForced, Utilities.GetDescription(EntrainmentOption.UseMaxOfShearOrForced));
            aPair.Add(EntrainmentOption.UseSumOfShearOrForced, Utilities.GetDescription(EntrainmentOption.UseSumOfShearOrForced));
            cboEntrainment.DataSource = new BindingSource(aPair, null);
            cboEntrainment.DisplayMember = "Value";
            cboEntrainment.ValueMember = "Key";
            if (m_cell != null)
                cboEntrainment.SelectedIndex = m_cell.ISENT;
        }

        /// <summary>
        /// Three entries, so ISTJP is used as an index in 0..2.
        /// </summary>
        private void BindEntrainmentStops()
        {
            Dictionary<EntrainmentStop, string> aPair = new Dictionary<EntrainmentStop, string>();
            aPair.Add(EntrainmentStop.AtSpecifiedNumberOfElements, Utilities.GetDescription(EntrainmentStop.AtSpecifiedNumberOfElements));
            aPair.Add(EntrainmentStop.CenterlinePenetrates, Utilities.GetDescription(EntrainmentStop.CenterlinePenetrates));
            aPair.Add(EntrainmentStop.BoundaryPenetrates, Utilities.GetDescription(EntrainmentStop.BoundaryPenetrates));
            cboStopJet.DataSource = new BindingSource(aPair, null);
            cboStopJet.DisplayMember = "Value";
            cboStopJet.ValueMember = "Key";
            if (m_cell != null)
                cboStopJet.SelectedIndex = m_cell.ISTJP;
        }

        /// <summary>
        /// A duplicate needs all four indices to match one other cell; matching only the downstream
        /// or only the upstream pair is allowed. Callers pass grid Col and Row, so with downstream
        /// (5,7) and upstream (5,8), only another cell stored as 5,7,5,8 counts.
        /// </summary>
        private bool CellExists(int a, int b, int c, int d)
        {
            //checks if a cell exists
            if (m_group.Cells.Count > 0)
            {
                // Every cell except the one being edited is compared.
                for (var i = 0; i < m_group.Cells.Count; i++)
                {
                    var bcjp = m_group.Cells[i] as BcJetPlumeCell;
                    if (bcjp != m_cell && a == bcjp.IQJP && b == bcjp.JQJP && c == bcjp.IUPJP && d == bcjp.JUPJP)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes m_cell into the boxes and looks up both grid locations to show their cell number,
        /// depth and bottom. It then rebuilds the series combos, picks the series selections from
        /// the cell and aligns the scroll bar. With no current cell it only sets the enabled state.
        /// </summary>
        private void ShowCell()
        {
            EnableCellInputs((m_group.Cells.Count > 0));

            if (m_cell != null)
            {
                // The event sender starts as the boundary cell and is replaced by the downstream
                // grid cell when the lookup finds one.
                Object pc = m_cell;

                // Display cell data...
                txtNPORT.Text = m_cell.NPORT.ToString(); 
                txtDJET.Text = m_cell.DJET.ToString();  
                txtZJET.Text = m_cell.ZJET.ToString();   
                txtPHJET.Text = m_cell.PHJET.ToString();   
                txtTHJET.Text = m_cell.THJET.ToString();
                txtQQJP.Text = m_cell.QQJP.ToString();
                txtNJEL.Text = m_cell.NJEL.ToString();
                txtNJPMX.Text = m_cell.NJPMX.ToString();

                if (m_model != null && m_cell != null)
                {
                    // When the stored indices name no grid cell, the downstream boxes keep
                    // whatever text they had.
                    Cell cTest = m_model.Grid.Cell(m_cell.IQJP, m_cell.JQJP);
                    if (cTest != null)
                    {
                        // Grid IDs are zero-based and shown one-based; for example ID 41 shows as
                        // 42. The Leave handlers subtract the one again.
                        this.txtDownCell.Text = (cTest.ID + 1).ToString();
                        this.txtDownRow.Text = cTest.Row.ToString();
                        this.txtDownCol.Text = cTest.Col.ToString();
                        this.txtDownDepth.Text = cTest.Depth.ToString("0.00"); 
                        this.txtDownBottom.Text = cTest.BELV.ToString("0.00");
                        pc = cTest; 
                    }
                }

                if (m_model != null && m_cell != null)
                {
                    Cell cTest = m_model.Grid.Cell(m_cell.IUPJP, m_cell.JUPJP);
                    if (cTest != null)
                    {
                        this.txtUpCell.Text = (cTest.ID + 1).ToString();
                        this.txtUpRow.Text = cTest.Row.ToString();
                        this.txtUpCol.Text = cTest.Col.ToString();
                        this.txtUpDepth.Text = cTest.Depth.ToString("0.00");
                        this.txtUpBottom.Text = cTest.BELV.ToString("0.00");
                    }

                    // The lists are rebuilt on every call so that series added or renamed through
                    // the Edit buttons appear; rebuilding also clears any selection.
                    FillFlowSeries();
                    FillWRSeries();

                    // The flow series is usable unless the jet type is the withdrawal/return one
                    // or QSER forcing is checked. The withdrawal series is usable only for that
                    // jet type.
                    cboFlowSeries.Enabled = cboJetType.SelectedIndex != (int)JetPlumeType.UseJPWithWRFlows && !rdoQSER.Checked;
                    btnEditFlowSeries.Enabled = cboJetType.SelectedIndex != (int)JetPlumeType.UseJPWithWRFlows && !rdoQSER.Checked;

                    cboWRSeries.Enabled = cboJetType.SelectedIndex == (int)JetPlumeType.UseJPWithWRFlows;
                    btnEditWRSeries.Enabled = cboJetType.SelectedIndex == (int)JetPlumeType.UseJPWithWRFlows;

                    // NQSERJP is used directly as the combo index (0 means none, k means
                    // QSER[k-1]), so it must be less than the item count. The series object itself
                    // is found by name, so with duplicate names the first one wins.
                    if (cboFlowSeries.Enabled && m_cell.NQSERJP > -1 && cboFlowSeries.Items.Count > 0)
                    {
                        cboFlowSeries.SelectedIndex = m_cell.NQSERJP;
                        m_cell.PrimaryId = m_cell.NQSERJP;

                        if (cboFlowSeries.SelectedIndex != 0)
                            m_cell.Primary = m_model.QSER.Find(q => q.Name.Equals(cboFlowSeries.Text));
                        else
                            m_cell.Primary = null;
                    }

                    // The same mapping applies for withdrawal/return series: NQWRSERJP is the
                    // combo index and QWRSR[k-1] is the series.
                    if (cboWRSeries.Enabled && m_cell.NQWRSERJP > -1 && cboWRSeries.Items.Count > 0)
                    {
                        cboWRSeries.SelectedIndex = m_cell.NQWRSERJP;
                        m_cell.SecondaryId = m_cell.NQWRSERJP;

                        if (cboWRSeries.SelectedIndex != 0)
                            m_cell.Secondary = m_model.QWRSR.Find(q => q.Name.Equals(cboWRSeries.Text));
                        else
                            m_cell.Secondary = null;
                    }
                    // SyncScrollBar runs only after both index lookups and the series setup.
                    SyncScrollBar();

                }
                
                if (this.m_showCellHandler != null)
                    this.m_showCellHandler(pc, null);
            }
        }

        /// <summary>
        /// Finds the 1-based position of m_cell in the group by comparing upstream index pairs
        /// first, then downstream ones, and sets the bar to that position. The first cell that
        /// matches wins, and zero indices count as unset. The ValueChanged handler is detached
        /// while this runs, because it would otherwise call SaveCell and ShowCell again.
        /// </summary>
        private void SyncScrollBar()
        {
            this.hsbCell.ValueChanged -= new EventHandler(hsbCell_ValueChanged);
            int num3 = -1;
            for (var j = 0; j < m_group.Cells.Count; j++)
            {
                if (m_cell != null)
                {
                    BcJetPlumeCell pc = (BcJetPlumeCell)m_group.Cells[j];
                    if (pc.IUPJP != 0 && m_cell.JUPJP != 0 && (pc.IUPJP == m_cell.IUPJP && pc.JUPJP == m_cell.JUPJP))
                    {
                        num3 = j + 1;
                        break;
                    }
                    if (pc.IQJP != 0 && m_cell.JQJP != 0 && (pc.IQJP == m_cell.IQJP && pc.JQJP == m_cell.JQJP))
                    {
                        num3 = j + 1;
                        break;
                    } 
                }             
            }
            // A match is applied when num3 does not exceed Maximum.
            if ((num3 != -1) && (num3 <= this.hsbCell.Maximum))
                this.hsbCell.Value = num3;

            // The box shows the bar's value whether or not a match moved it.
            this.txtActiveCell.Text = string.Format("{0:d}", this.hsbCell.Value);
            this.hsbCell.ValueChanged += new EventHandler(this.hsbCell_ValueChanged);
        }

        /// <summary>
        /// Uses Items rather than a data source, so item i+1 holds QSER[i] and index 0 is the
        /// shared none item.
        /// </summary>
        private void FillFlowSeries()
        {
            cboFlowSeries.Items.Clear();
            cboFlowSeries.Items.Add(m_noneSeriesItem);
            foreach (FlowDataSeries series in m_model.QSER)
            {
                ComboboxItem objAdd = new ComboboxItem();
                objAdd.Text = series.Name;
                objAdd.Value = series.ID;
                cboFlowSeries.Items.Add(objAdd);
            }
        }

        /// <summary>
        /// Follows the same layout as FillFlowSeries: item i+1 is QWRSR[i].
        /// </summary>
        private void FillWRSeries()
        {
            cboWRSeries.Items.Clear();
            cboWRSeries.Items.Add(m_noneSeriesItem);
            foreach (WithdrawlReturnDataSeries series in m_model.QWRSR)
            {
                ComboboxItem objAdd = new ComboboxItem();
                objAdd.Text = series.Name;
                objAdd.Value = series.ID;
                cboWRSeries.Items.Add(objAdd);
            }
        }

        /// <summary>
        /// CFRD, DJPER and NUDJP are read from the current cell. btnOK_Click writes CFRD and DJPER
        /// into every cell, so in effect they are group-wide values.
        /// </summary>
        private void ShowGroup()
        {
            if (m_group != null)
            {
                txtNumCells.Text = string.Format("{0:d}", m_group.Cells.Count);               
                txtGroupName.Text = m_group.Name;
                if (m_cell != null)
                {                    
                    txtCFRD.Text = m_cell.CFRD.ToString();
                    txtDJPER.Text = m_cell.DJPER.ToString();
                    txtNUDJP.Text = m_cell.NUDJP.ToString();
                }
            }     
        }

        /// <summary>
        /// Only the radio that becomes checked acts. The radio that is unchecked fires too, but
        /// does nothing.
        /// </summary>
        private void rdoQSER_CheckedChanged(Object sender, EventArgs e)
        {
            if (rdoQSER.Checked)
            {
                m_group.iForcing = 1;
                UpdateForcingControls();
            }
        }

        /// <summary>
        /// Applies the forcing mode to the controls. QSER clears the flow series and sets every
        /// time-varying row to none. Constant Q puts 1 into the discharge box and rebinds the
        /// constant grid. Then flow series and the first tab are enabled for Constant Q and QWRSER.
        /// Discharge, Distribute and the constant grid are enabled for QSER and QWRSER, so QWRSER
        /// enables everything.
        /// </summary>
        private void UpdateForcingControls()
        {
            if (rdoQSER.Checked)
            {
                if (cboFlowSeries.Items.Count > 0)
                    cboFlowSeries.SelectedIndex = 0;
                
                // Column 1 is colSeries. Its Tag holds the chosen list index, 0 for none, just as
                // dgvTimeVarying_CellEndEdit stores it.
                for (var i = 0; i < dgvTimeVarying.Rows.Count; i++)
                {
                    ((DataGridViewComboBoxCell)this.dgvTimeVarying.Rows[i].Cells[1]).Tag = 0;
                    dgvTimeVarying.Rows[i].Cells[1].Value = Constants.NONE_SERIES_NAME;
                }
            }
            if (rdoConstantQ.Checked)
            {
                txtQQJP.Text = "1";
                if (m_cell != null)
                    EE_BoundaryDataEdit.BindConstantConcentration(m_model, m_cell, dgvConstant, true);
            }

            bool test = false;
            if (rdoConstantQ.Checked)
            {
                tabConcentration.TabPages[0].Enabled = true;
                tabConcentration.SelectTab(0);
            }
            else if (rdoQSER.Checked)
            {
                tabConcentration.TabPages[1].Enabled = true;
                tabConcentration.SelectTab(1);
            }

            // The enabled states worked out below replace the tab page Enabled values set just
            // above; the SelectTab calls remain in effect.
            test =( rdoQWRSER.Checked || rdoConstantQ.Checked);

            btnEditFlowSeries.Enabled = test;
            cboFlowSeries.Enabled = test;
            tabConcentration.TabPages[0].Enabled = test;
            grpTimeVarying.Enabled = test;

            test = (rdoQSER.Checked || rdoQWRSER.Checked);
            tabConcentration.TabPages[1].Enabled = test;
            txtQQJP.Enabled = test;
            btnDistribute.Enabled = test;
            grpConstant.Enabled = test;
        }

        /// <summary>
        /// This sets iForcing to 0, the counterpart of the QSER and QWRSER radios.
        /// </summary>
        private void rdoConstantQ_CheckedChanged(Object sender, EventArgs e)
        {
            if (rdoConstantQ.Checked)
            {
                m_group.iForcing = 0;
                UpdateForcingControls();
            }
        }

        /// <summary>
        /// Blank boxes pass. Each non-blank one of the seven must parse as a double, checked in the
        /// order below. The first failure gets focus and returns false without a message, so the
        /// user sees only the focus move.
        /// </summary>
        private bool ValidateInputs()
        {
            double tmpVal;

            if (this.txtNPORT.Text.Trim() != "")
            {
                if (!double.TryParse(this.txtNPORT.Text, out tmpVal))
                {
                    this.txtNPORT.Focus();
                    return false;
                }
            }

            if (this.txtPHJET.Text.Trim() != "")
            {
                if (!double.TryParse(this.txtPHJET.Text, out tmpVal))
                {
                    this.txtPHJET.Focus();
                    return false;
                }
            }

            if (this.txtTHJET.Text.Trim() != "")
            {
                if (!double.TryParse(this.txtTHJET.Text, out tmpVal))
                {
                    this.txtTHJET.Focus();
                    return false;
                }
            }

            if (this.txtZJET.Text.Trim() != "")
            {
                if (!double.TryParse(this.txtZJET.Text, out tmpVal))
                {
                    this.txtZJET.Focus();
                    return false;
                }
            }

            if (this.txtNUDJP.Text.Trim() != "")
            {
                if (!double.TryParse(this.txtNUDJP.Text, out tmpVal))
                {
                    this.txtNUDJP.Focus();
                    return false;
                }
            }

            if (this.txtCFRD.Text.Trim() != "")
            {
                if (!double.TryParse(this.txtCFRD.Text, out tmpVal))
                {
                    this.txtCFRD.Focus();
                    return false;
                }
            }

            if (this.txtDJPER.Text.Trim() != "")
            {
                if (!double.TryParse(this.txtDJPER.Text, out tmpVal))
                {
                    this.txtDJPER.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false without writing anything if validation fails, there is no current cell, or
        /// neither the downstream nor the upstream triple of boxes parses as integers. Otherwise it
        /// writes the scalar fields, the combo choices, the grid indices and the series selection
        /// into m_cell.
        /// </summary>
        private bool SaveCell()
        {
            if (!ValidateInputs())
                return false;

            if (m_cell == null)
                return false;

            int a;

            // qqqqx is true when all three downstream boxes hold integers, and wwww likewise for
            // upstream. Saving goes on when either triple is complete.
            bool qqqqx = int.TryParse(this.txtDownCell.Text, out a)
                && int.TryParse(this.txtDownRow.Text, out a) &&int.TryParse(this.txtDownCol.Text, out a);
            bool wwww = int.TryParse(this.txtUpCell.Text, out a) && int.TryParse(this.txtUpRow.Text,out a) && int.TryParse(this.txtUpCol.Text, out a);
            if ( !qqqqx && !wwww )
                return false;

            bool tDown = false;
            bool tUp = false;
            int rowDow = 0;
            int colDow = 0;
            int rowUp = 0;
            int colUp = 0;

            // int.TryParse writes 0 when the text is blank or not an integer. For example, "2.5"
            // passes ValidateInputs but stores 0 here.
            int.TryParse(txtNUDJP.Text, out m_cell.NUDJP);

            m_cell.NPORT = Utilities.ParseInt(txtNPORT.Text, m_cell.NPORT);
            m_cell.DJET = Utilities.ParseFlt(txtDJET.Text, m_cell.DJET);
            m_cell.PHJET = Utilities.ParseFlt(txtPHJET.Text, m_cell.PHJET);
            m_cell.THJET = Utilities.ParseFlt(txtTHJET.Text, m_cell.THJET);
            m_cell.ZJET = Utilities.ParseFlt(txtZJET.Text, m_cell.ZJET);

            // A blank or non-numeric discharge stores 0.
            float.TryParse(txtQQJP.Text, out m_cell.QQJP);

            // ISENT is matched by the displayed description text; when no description matches, the
            // previous value stays.
            if (Utilities.GetDescription(EntrainmentOption.UseMaxOfShearOrForced).Equals(cboEntrainment.Text))
                m_cell.ISENT = (int)EntrainmentOption.UseMaxOfShearOrForced;
            else if (Utilities.GetDescription(EntrainmentOption.UseSumOfShearOrForced).Equals(cboEntrainment.Text))
                m_cell.ISENT = (int)EntrainmentOption.UseSumOfShearOrForced;

            // ISTJP changes only when the text matches one of the two descriptions tested;
            // otherwise the previous value stays.
            if (Utilities.GetDescription(EntrainmentStop.BoundaryPenetrates).Equals(cboStopJet.Text))
                m_cell.ISTJP = (int)EntrainmentStop.BoundaryPenetrates;
            else if (Utilities.GetDescription(EntrainmentStop.CenterlinePenetrates).Equals(cboStopJet.Text))
                m_cell.ISTJP = (int)EntrainmentStop.CenterlinePenetrates;

            // A non-integer index box shows a message and stops here. The fields written above
            // stay written, but the indices and series are not saved.
            if (this.txtDownRow.Text.Trim() != "")
            {
                if (int.TryParse(this.txtDownRow.Text.Trim(), out a))
                {
                    tDown = int.TryParse(this.txtDownCol.Text, out rowDow);
                }
                else
                {
                    MessageBox.Show(Constants.InvalidNumericValue, EE_Config.ApplicationName(), MessageBoxButtons.OK);
                    this.txtDownCell.Focus();
                    return false;
                }
            }

            if (this.txtDownCol.Text.Trim() != "")
            {
                if (int.TryParse(this.txtDownCol.Text.Trim(), out a))
                {
                    tDown = int.TryParse(this.txtDownRow.Text, out colDow);
                }
                else
                {
                    MessageBox.Show(Constants.InvalidNumericValue, EE_Config.ApplicationName(), MessageBoxButtons.OK);
                    this.txtDownCell.Focus();
                    return false;
                }
            }

            if (this.txtUpRow.Text.Trim() != "")
            {
                if (int.TryParse(this.txtUpRow.Text.Trim(), out a))
                {
                    tUp = int.TryParse(this.txtUpCol.Text, out rowUp);
                }
                else
                {
                    MessageBox.Show(Constants.InvalidNumericValue,
                        EE_Config.ApplicationName(),
                        MessageBoxButtons.OK);
                    this.txtUpCell.Focus();
                    return false;
                }
            }
            if (this.txtUpCol.Text.Trim() != "")
            {
                if (int.TryParse(this.txtUpCol.Text.Trim(), out a))
                {
                    tUp = int.TryParse(this.txtUpRow.Text, out colUp);
                }
                else
                {
                    MessageBox.Show(Constants.InvalidNumericValue, EE_Config.ApplicationName(), MessageBoxButtons.OK);
                    this.txtUpCell.Focus();
                    return false;
                }
            }

            // The indices are set only when their pair of boxes parsed; the model is passed so the
            // setter can resolve the location.
            if (tUp)
            {
                m_cell.SetUpstreamCellIndices(m_model, rowUp, colUp);
            }
            if (tDown)
            {
                m_cell.SetDownstreamCellIndices(m_model, rowDow, colDow);
            }

            // The series choice is applied last, after the index boxes have been accepted.
            ApplySeries(m_cell);
            return true;
        }

        /// <summary>
        /// The flow combo takes precedence: when it is enabled, its index and series go to the cell
        /// and to the group. Otherwise the withdrawal combo is used when enabled, and when neither
        /// is enabled nothing changes. Index 0 clears the series reference, and the group ends up
        /// with the values of the last cell applied.
        /// </summary>
        private void ApplySeries(BcJetPlumeCell pc)
        {
            if (this.cboFlowSeries.Enabled)
            {
                pc.NQSERJP = this.cboFlowSeries.SelectedIndex;
                pc.PrimaryId = this.cboFlowSeries.SelectedIndex;
                m_group.PrimaryId = this.cboFlowSeries.SelectedIndex;

                if (this.cboFlowSeries.SelectedIndex != 0)
                {
                    // Lookup is by name, so when no series has that name the reference becomes
                    // null.
                    pc.Primary = m_model.QSER.Find(q => q.Name.Equals(this.cboFlowSeries.Text));
                    m_group.Primary = pc.Primary;
                }
                else
                {
                    m_group.Primary = null;
                    pc.Primary = null;
                }
            }
            else if (this.cboWRSeries.Enabled)
            {
                pc.NQWRSERJP = this.cboWRSeries.SelectedIndex;
                pc.SecondaryId = this.cboWRSeries.SelectedIndex;
                m_group.SecondaryId = this.cboWRSeries.SelectedIndex;

                if (this.cboWRSeries.SelectedIndex != 0)
                {
                    pc.Secondary = m_model.QWRSR.Find(q => q.Name.Equals(this.cboWRSeries.Text));
                    m_group.Secondary = m_model.QWRSR.Find(q => q.Name.Equals(this.cboWRSeries.Text));
                }
                else
                {
                    m_group.Secondary = null;
                    pc.Secondary = null;
                }
            }
        }

        /// <summary>
        /// On OK the stored indices are checked first and the form stays open on failure. Then the
        /// group-wide boxes are copied into every cell, the current cell is saved, and the grids
        /// and model boundary data are updated.
        /// </summary>
        private void btnOK_Click(Object sender, EventArgs e)
        {
            // The empty-group message is only a notice; the save goes on.
            if (m_group.Cells.Count == 0)
                MessageBox.Show(Constants.BoundaryGroupIsEmpty, EE_Config.ApplicationName(), MessageBoxButtons.OK);

            if (!ValidateCells())
            {
                // None keeps the dialog open, since btnOK has no DialogResult of its own.
                this.DialogResult = DialogResult.None;
                return;
            }
            
            m_group.Name = this.txtGroupName.Text;
            m_group.Type = BoundaryType.JetPlume;

            for (var j = 0; j < m_group.Cells.Count; j++)
            {
                BcJetPlumeCell pc = (BcJetPlumeCell)m_group.Cells[j];

                // CFRD, DJPER, the three combo indexes, NJEL and NJPMX come from one set of boxes,
                // so all cells end up with the same values; a failed parse stores 0.
                float.TryParse(txtCFRD.Text, out pc.CFRD);
                float.TryParse(txtDJPER.Text, out pc.DJPER);

                pc.ICAL = cboJetType.SelectedIndex;
                pc.ISENT = cboEntrainment.SelectedIndex;
                pc.ISTJP = cboStopJet.SelectedIndex;

                int.TryParse(txtNJEL.Text, out pc.NJEL);
                int.TryParse(txtNJPMX.Text, out pc.NJPMX);

                // These zeroing steps apply to every cell in the loop.
                if (m_group.iForcing == 0)
                    if (pc != null)
                        pc.QQJP = 0;//never use Q - zero it out

                if (m_group.iForcing == 1)
                {
                    if (pc != null)
                    {
                        pc.NQSERJP = 0;//never use NQSERJP - zero it out
                        pc.PrimaryId = 0;
                    }
                }
            }

            if (m_group.iForcing == 1) //if wet cells, never use NQSERJP - zero out
                m_group.PrimaryId = 0;


            // The cast works because cboJetType is bound to a Dictionary<JetPlumeType, string>.
            var selectedItem = (KeyValuePair<JetPlumeType, string>)cboJetType.SelectedItem;
            m_group.JetPlumeType = selectedItem.Key;
           
            // SaveCell runs after the loop and writes QQJP from the discharge box into the current
            // cell, so under Constant Q that cell takes the box value over the zero set above. If
            // it fails, OK stops with the name and the loop's values already written and UpdateBC
            // not run.
            if (m_cell != null)
            {
                if(!SaveCell())
                    return;
            }

            // Both concentration grids are written into the group before UpdateBC refreshes the
            // model's boundary data.
            EE_BoundaryDataEdit.updateTimeVarying(m_group, dgvTimeVarying);
            EE_BoundaryDataEdit.updateConstant(m_group, dgvConstant, null);
            
            EE_BoundaryDataEdit.UpdateBC(m_model);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sets m_cell to null and blanks the per-cell boxes. The group-wide boxes, the NJEL/NJPMX
        /// boxes and the non-series combos are left alone, and until a new m_cell is set, SaveCell
        /// returns false.
        /// </summary>
        private void ResetForm()
        {
            m_cell = null;
            txtNumCells.Text = "";
            txtDownCell.Text = "";
            txtDownRow.Text = "";
            txtDownCol.Text = "";
            txtDownDepth.Text = "";
            txtDownBottom.Text = "";
            txtUpCell.Text = "";
            txtUpRow.Text = "";
            txtUpCol.Text = "";
            txtUpDepth.Text = "";
            txtUpBottom.Text = "";
            txtNPORT.Text = "";
            txtDJET.Text = "";
            txtZJET.Text = "";
            txtPHJET.Text = "";
            txtTHJET.Text = "";
            txtQQJP.Text = "";

            // Only enabled series combos go back to none.
            if (cboFlowSeries.Enabled && cboFlowSeries.Items.Count > 0)
                cboFlowSeries.SelectedIndex = 0;
            
            if (cboWRSeries.Enabled && cboWRSeries.Items.Count > 0)
                cboWRSeries.SelectedIndex = 0;
        }

        /// <summary>
        /// Saves the current cell, then adds a blank cell at the end and makes it current. Its ID
        /// is one above the largest existing ID, for example IDs 1, 2, 5 give 6; an empty group
        /// keeps the constructor's ID. Its fields hold only the defaults set here until a later
        /// SaveCell copies the boxes in.
        /// </summary>
        private void btnAdd_Click(Object sender, EventArgs e)
        {
            SaveCell();  //save the cell being edited
            ResetForm();  //init/reset form
            txtNumCells.Text = string.Format("{0:d}", m_group.Cells.Count + 1);
            m_cell = new BcJetPlumeCell(m_model);
            m_cell.ID = m_group.Cells.Count > 0 ? m_group.Cells.Max(cell => cell.ID) + 1 : m_cell.ID;
            txtActiveCell.Text = string.Format("{0:d}", m_cell.ID);

            m_cell.Type = BoundaryType.JetPlume;

            // ICSER entries 1 to 7 are cleared; entry 0 is not touched.
            for (var i = 1; i <= 7; i++)
                m_cell.ICSER[i] = 0;

            if (!m_cell.IsAllocated)
                m_cell.AllocArrays(m_model, 2);

            m_cell.Group = m_group;
            m_cell.GroupID = m_group.ID;

            m_group.Cells.Add(m_cell);
            hsbCell.Maximum = m_group.Cells.Count;
            // Deleting down to no cells sets the range to 0..0, so the first new cell moves
            // Minimum back to 1.
            if (hsbCell.Maximum == 1)
                hsbCell.Minimum = 1;

            // The handler is detached because it would save the blank boxes into the new cell and
            // then redisplay it.
            hsbCell.ValueChanged -= new EventHandler(hsbCell_ValueChanged);
            hsbCell.Value = m_group.Cells.Count;
            hsbCell.ValueChanged += new EventHandler(hsbCell_ValueChanged);

            // This shows the new cell's 1-based position, replacing the ID written a few lines
            // above.
            txtActiveCell.Text = string.Format("{0:d}", m_group.Cells.Count);
            this.EnableCellInputs((m_group.Cells.Count > 0));
        }

        private void btnDelete_Click(Object sender, EventArgs e)
        //delete cell
        {
            // After confirmation, this saves and removes the current cell and makes the first
            // remaining cell current, not a neighbour; ShowCell's SyncScrollBar then moves the bar
            // to it.
            if (DialogResult.Yes == MessageBox.Show(Constants.CurrentCellDeleteConfirmation, EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
            {
                SaveCell();
                m_group.Cells.Remove(m_cell);

                if (m_group.Cells.Count > 0)
                {
                    m_cell = (BcJetPlumeCell)m_group.Cells[0];
                    // The handler stays detached while the range changes so that it cannot save
                    // into or switch cells halfway through.
                    hsbCell.ValueChanged -= new EventHandler(hsbCell_ValueChanged);
                    hsbCell.Minimum = 1;

                    hsbCell.Maximum = m_group.Cells.Count;
                    txtNumCells.Text = m_group.Cells.Count.ToString();

                    hsbCell.ValueChanged += new EventHandler(hsbCell_ValueChanged);
                    this.ShowCell();
                }
                else
                {
                    // With no cells left, ResetForm nulls m_cell, so ShowCell only disables the
                    // inputs.
                    this.ResetForm(); // Reset Form
                    this.ShowCell();
                }

                this.EnableCellInputs((m_group.Cells.Count > 0));
                if (m_group.Cells.Count == 0)
                {
                    // The empty range 0..0 is what btnAdd_Click checks for when the first cell is
                    // added again.
                    hsbCell.Maximum = hsbCell.Minimum = 0;
                }
            }
        }

        /// <summary>
        /// This confirms, saves the current cell, removes every cell and blanks the form; the empty
        /// range matches btnDelete_Click.
        /// </summary>
        private void btnDeleteAll_Click(Object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show(Constants.AllCellsDeleteConfirmation, EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
            {
                SaveCell();
                m_group.Cells.Clear();
                ResetForm();
                this.ShowCell();

                this.EnableCellInputs(false);
                hsbCell.Maximum = hsbCell.Minimum = 0;
            }
        }
        
        /// <summary>
        /// The shared helper handles the Edit button column for the current cell. The change flag
        /// is OR-ed in so that a later false does not clear an earlier true.
        /// </summary>
        private void dgvTimeVarying_CellContentClick(Object sender, DataGridViewCellEventArgs e)
        {
            bool changed;
            EE_BoundaryDataEdit.dgvVariable_CellClick(sender, e, m_model, m_parent, m_cell, dgvTimeVarying, out changed);
            m_seriesTotalOrNameChanged |= changed;
        }

        /// <summary>
        /// Only column 1, the series combo, is handled. Its Tag gets the index chosen during this
        /// edit, and only when the selection actually changed.
        /// </summary>
        private void dgvTimeVarying_CellEndEdit(Object sender, DataGridViewCellEventArgs e) {
            if (m_editingCombo != null && e.ColumnIndex == 1) {
                this.dgvTimeVarying[e.ColumnIndex, e.RowIndex].Tag = m_editingCombo.SelectedIndex;
                m_editingCombo = null;
            }
        }

        /// <summary>
        /// The grid shows a combo editor for the series column; hooking its selection change lets
        /// the chosen index be recorded.
        /// </summary>
        private void dgvTimeVarying_EditingControlShowing(Object sender, DataGridViewEditingControlShowingEventArgs e) {
            if (this.dgvTimeVarying.CurrentCell.ColumnIndex == 1)
                (e.Control as ComboBox).SelectedIndexChanged += new EventHandler(EditingCombo_SelectedIndexChanged);
        }

        private void EditingCombo_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // The index is kept on the combo itself and copied to the grid cell when the edit
            // ends.
            m_editingCombo = (ComboBox)sender;
            m_editingCombo.Tag = m_editingCombo.SelectedIndex;
        }

        /// <summary>
        /// Turns a typed 1-based cell number into a grid cell, rejects it when the same downstream
        /// and upstream pair exists in another cell, and fills the column, row, depth and bottom
        /// boxes. Only the boxes change; m_cell gets the indices on the next SaveCell.
        /// </summary>
        private void txtDownCell_Leave(Object sender, EventArgs e)
        {
            if (txtDownCell.Text.Trim() != "")
            {
                int num;
                int num2;
                int index = -1;
                // A non-numeric entry parses to 0 and fails the > 0 test below. For example, 42
                // passes when 41 ≤ LC and then looks up Cell(41).
                int.TryParse(txtDownCell.Text, out index);
                if ((index != -1) && (index > 0) && ((index - 1) <= this.m_model.Grid.LC))
                {
                    index--;
                    Cell currCell = m_model.Grid.Cell(index);
                    if (currCell != null)
                    {
                        int.TryParse(this.txtUpCol.Text, out num);
                        int.TryParse(this.txtUpRow.Text, out num2);
                        // The duplicate check combines this downstream location with the column
                        // and row currently in the upstream boxes.
                        if (!this.CellExists(currCell.Col, currCell.Row, num, num2))
                        {
                            this.txtDownCol.Text = currCell.Col.ToString();
                            this.txtDownRow.Text = currCell.Row.ToString();
                            this.txtDownDepth.Text = currCell.Depth.ToString("0.00");
                            this.txtDownBottom.Text = currCell.BELV.ToString("0.00");
                            this.errorProvider.Clear();
                            return;
                        }
                        this.isValidData = false;
                        this.errorProvider.SetError(this.txtDownCell, Constants.CellExists);
                        return;
                    }                   
                    this.errorProvider.SetError( txtDownCell, Constants.CellNotValid);
                    return;
                }
                this.isValidData = false;
            }
        }

        /// <summary>
        /// Needs both the column and row boxes. The column must be 1..IC, and the row is checked
        /// only through the grid lookup. On success it fills the cell number as ID + 1 along with
        /// depth and bottom; an unknown location puts the error on the cell number box.
        /// </summary>
        private void txtDownCol_Leave(Object sender, EventArgs e)
        {
            if (this.txtDownCol.Text.Trim() != "" && this.txtDownRow.Text != "")
            {
                int num;
                int num2;
                int num3 = -1;
                int.TryParse(this.txtDownCol.Text, out num3);
                if ((num3 != -1) && (num3 > 0) && (num3 <= this.m_model.Grid.IC))
                {
                    Cell currCell = m_model.Grid.Cell(Utilities.ParseInt(this.txtDownCol.Text, 0), Utilities.ParseInt(this.txtDownRow.Text, 0));
                    if (currCell != null)
                    {
                        int.TryParse(this.txtUpCol.Text, out num);
                        int.TryParse(this.txtUpRow.Text, out num2);
                        if (!this.CellExists(currCell.Col, currCell.Row, num, num2))
                        {
                            this.txtDownCol.Text = currCell.Col.ToString();
                            this.txtDownRow.Text = currCell.Row.ToString();
                            this.txtDownCell.Text = (currCell.ID + 1).ToString();
                            this.txtDownDepth.Text = currCell.Depth.ToString("0.00");
                            this.txtDownBottom.Text = currCell.BELV.ToString("0.00");
                            this.errorProvider.Clear();
                            return;
                        }
                        this.isValidData = false;
                        this.errorProvider.SetError(this.txtDownCol, Constants.CellExists);
                        return;
                    }
                    this.errorProvider.SetError(this.txtDownCell, Constants.CellNotValid);
                    return;
                }
                this.isValidData = false;
            }
        }

        /// <summary>
        /// The same lookup and duplicate check as txtDownCol_Leave, run when the row box is left or
        /// Enter is released in it.
        /// </summary>
        private void txtDownRow_Leave(object sender, EventArgs e)
        {
            if (this.txtDownCol.Text.Trim() != "" && this.txtDownRow.Text != "")
            {
                int num;
                int num2;
                int num3 = -1;
                int.TryParse(this.txtDownCol.Text, out num3);
                if ((num3 != -1) && (num3 > 0) && (num3 <= this.m_model.Grid.IC))
                {
                    Cell currCell = m_model.Grid.Cell(Utilities.ParseInt(this.txtDownCol.Text, 0), Utilities.ParseInt(this.txtDownRow.Text, 0));
                    if (currCell != null)
                    {
                        int.TryParse(this.txtUpCol.Text, out num);
                        int.TryParse(this.txtUpRow.Text, out num2);
                        if (!this.CellExists(currCell.Col, currCell.Row, num, num2))
                        {
                            this.txtDownCol.Text = currCell.Col.ToString();
                            this.txtDownRow.Text = currCell.Row.ToString();
                            this.txtDownCell.Text = (currCell.ID + 1).ToString();
                            this.txtDownDepth.Text = currCell.Depth.ToString("0.00");
                            this.txtDownBottom.Text = currCell.BELV.ToString("0.00");
                            this.errorProvider.Clear();
                            return;
                        }
                        this.isValidData = false;
                        this.errorProvider.SetError(this.txtDownRow, Constants.CellExists);
                        return;
                    }
                    this.isValidData = false;
                    this.errorProvider.SetError(this.txtDownCell, Constants.CellNotValid);
                    return;
                }
                this.isValidData = false;
            }
        }

        /// <summary>
        /// Mirrors txtDownCell_Leave for the upstream side; the duplicate check passes the
        /// downstream boxes first and this location second.
        /// </summary>
        private void txtUpCell_Leave(object sender, EventArgs e)
        {
            if (this.txtUpCell.Text.Trim() != "")
            {
                int num;
                int num2;
                int index = -1;
                int.TryParse(this.txtUpCell.Text, out index);
                if ((index != -1) && (index > 0) && ((index - 1) <= this.m_model.Grid.LC))
                {
                    index--;
                    Cell currCell = this.m_model.Grid.Cell(index);
                    int.TryParse(this.txtDownCol.Text, out num);
                    int.TryParse(this.txtDownRow.Text, out num2);
                    if (currCell != null)
                    {
                        if (!this.CellExists(num, num2, currCell.Col, currCell.Row))
                        {
                            this.txtUpCol.Text = currCell.Col.ToString();
                            this.txtUpRow.Text = currCell.Row.ToString();
                            this.txtUpDepth.Text = currCell.Depth.ToString("0.00");
                            this.txtUpBottom.Text = currCell.BELV.ToString("0.00");
                            this.errorProvider.Clear();
                            return;
                        }
                        this.isValidData = false;
                        this.errorProvider.SetError(this.txtUpCell, Constants.CellExists);
                        return;
                    }
                    this.errorProvider.SetError(this.txtUpCell, Constants.CellNotValid);
                    return;
                }
                this.isValidData = false;
            }
        }

        /// <summary>
        /// Mirrors txtDownCol_Leave for the upstream column; the column must be 1..IC before the
        /// lookup.
        /// </summary>
        private void txtUpCol_Leave(object sender, EventArgs e)
        {
            if (this.txtUpCol.Text.Trim() != "" && this.txtUpRow.Text != "")
            {
                int num;
                int num2;
                int num3 = -1;
                int.TryParse(this.txtUpCol.Text, out num3);
                if ((num3 != -1) && (num3 > 0) && (num3 <= this.m_model.Grid.IC))
                {
                    Cell currCell = m_model.Grid.Cell(
                        Utilities.ParseInt(this.txtUpCol.Text, 0),
                        Utilities.ParseInt(this.txtUpRow.Text, 0)
                        );

                    int.TryParse(this.txtDownCol.Text, out num);
                    int.TryParse(this.txtDownRow.Text, out num2);
                    if (currCell != null)
                    {
                        if (!this.CellExists(num, num2, currCell.Col, currCell.Row))
                        {
                            this.txtUpCol.Text = currCell.Col.ToString();
                            this.txtUpRow.Text = currCell.Row.ToString();
                            this.txtUpCell.Text = (currCell.ID + 1).ToString();
                            this.txtUpDepth.Text = currCell.Depth.ToString("0.00");
                            this.txtUpBottom.Text = currCell.BELV.ToString("0.00");
                            this.errorProvider.Clear();
                            return;
                        }
                        this.isValidData = false;
                        this.errorProvider.SetError(this.txtUpCol, Constants.CellExists);
                        return;
                    }
                    this.errorProvider.SetError(this.txtUpCell, Constants.CellNotValid);
                    return;
                }
                this.isValidData = false;
            }
        }

        /// <summary>
        /// This applies the same checks as txtUpCol_Leave, run from the upstream row box.
        /// </summary>
        private void txtUpRow_Leave(object sender, EventArgs e)
        {
            if (this.txtUpCol.Text.Trim() != "" && this.txtUpRow.Text != "")
            {
                int num;
                int num2;
                int num3 = -1;
                int.TryParse(this.txtUpCol.Text, out num3);
                if ((num3 != -1) && (num3 > 0) && (num3 <= this.m_model.Grid.IC))
                {
                    Cell currCell = m_model.Grid.Cell(
                        Utilities.ParseInt(this.txtUpCol.Text, 0),
                        Utilities.ParseInt(this.txtUpRow.Text, 0)
                        );

                    int.TryParse(this.txtDownCol.Text, out num);
                    int.TryParse(this.txtDownRow.Text, out num2);
                    if (currCell != null)
                    {
                        if (!this.CellExists(num, num2, currCell.Col, currCell.Row))
                        {
                            this.txtUpCol.Text = currCell.Col.ToString();
                            this.txtUpRow.Text = currCell.Row.ToString();
                            this.txtUpCell.Text = (currCell.ID + 1).ToString();
                            this.txtUpDepth.Text = currCell.Depth.ToString("0.00");
                            this.txtUpBottom.Text = currCell.BELV.ToString("0.00");
                            this.errorProvider.Clear();
                            return;
                        }
                        this.isValidData = false;
                        this.errorProvider.SetError(this.txtUpRow, Constants.CellExists);
                        return;
                    }
                    this.errorProvider.SetError(this.txtUpCell, Constants.CellNotValid);
                    return;
                }
                this.isValidData = false;
            }
        }

        /// <summary>
        /// Checks the indices stored in the cells, not the boxes; zero pairs count as unset and are
        /// skipped. For each cell the upstream pair is tested before the downstream one.
        /// </summary>
        private bool ValidateCells()
        {
            for (int i = 0; i < m_group.Cells.Count; i++)
            {
                var cell = (BcJetPlumeCell)m_group.Cells[i];
                if (cell.IUPJP != 0 && cell.JUPJP != 0 && m_model.Grid.Cell(cell.IUPJP, cell.JUPJP) == null)
                {
                    // Setting Value fires hsbCell_ValueChanged when the value differs, which saves
                    // the shown cell and displays the bad one before the error icon is set.
                    this.hsbCell.Value = i + 1;
                    errorProvider.SetError(this.txtUpCell, Constants.CellNotValid);
                    return false;
                }
                else if (cell.IQJP != 0 && cell.JQJP != 0 && m_model.Grid.Cell(cell.IQJP, cell.JQJP) == null)
                {
                    this.hsbCell.Value = i + 1;
                    errorProvider.SetError(this.txtDownCell, Constants.CellNotValid);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the shared series editor at the current selection. When a series comes back, the
        /// list is rebuilt and that series is selected at FindIndex + 1, allowing for the none
        /// item; QSER[2] becomes index 3. The list is passed by ref, so the editor may replace it.
        /// </summary>
        private void btnEditFlowSeries_Click(Object sender, EventArgs e) {
            bool changed;
            var series = EE_BoundaryDataEdit.EditBoundaryLayerDataSeries<FlowDataSeries>(m_parent, m_model, ref m_model.QSER, DataSeriesType.Flow, cboFlowSeries.SelectedIndex, out changed);
            m_seriesTotalOrNameChanged |= changed;
            if (series != null)
            {
                FillFlowSeries();
                cboFlowSeries.SelectedIndex = m_model.QSER.FindIndex(x => x.ID == series.ID) + 1;
            }
        }

        /// <summary>
        /// This handles withdrawal/return series the same way, selecting QWRSR[i] at index i + 1.
        /// </summary>
        private void btnEditWRSeries_Click(Object sender, EventArgs e)
        {
            bool changed;
            var series = EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle<WithdrawlReturnDataSeries>(m_parent, m_model, ref m_model.QWRSR, DataSeriesType.WithdrawReturn, cboWRSeries.SelectedIndex, out changed);
            m_seriesTotalOrNameChanged |= changed;
            if (series != null)
            {
                FillWRSeries();
                cboWRSeries.SelectedIndex = m_model.QWRSR.FindIndex(x => x.ID == series.ID) + 1;
            }
        }

        /// <summary>
        /// On Enter, a position from 1 to the cell count selects that cell; other values are
        /// ignored.
        /// </summary>
        private void txtActiveCell_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int result = 0;
                int.TryParse(txtActiveCell.Text, out result);
                if (result > 0 && result <= m_group.Cells.Count)
                {
                    // The handler is detached so the save and show below happen once rather than
                    // twice.
                    hsbCell.ValueChanged -= new EventHandler(hsbCell_ValueChanged);
                    hsbCell.Value = result;
                    hsbCell.ValueChanged += new EventHandler(hsbCell_ValueChanged);
                    // The current cell is saved before being replaced, as on a scroll-bar move.
                    SaveCell();
                    m_cell = (BcJetPlumeCell)m_group.Cells[result - 1];
                    ShowCell();
                }
            }
        }

        private void UpdateConstantGrid(object sender, EventArgs e)
        {
            grpConstant.Enabled = rdoQSER.Checked;
            if (!rdoQSER.Checked)
            {
                if (m_cell != null)
                    EE_BoundaryDataEdit.BindConstantConcentration(m_model, m_cell, dgvConstant, true);
            }
        }

        /// <summary>
        /// Asks for a total flow in a modal box centred on the parent form.
        /// </summary>
        private void btnDistribute_Click(object sender, EventArgs e) {
            var box = new frmEnterVal() { m_frmType = FormTemplateType.TotalFlow };
            Utilities.SetControlCenter(m_parent, box);
            if (box.ShowDialog(m_parent) == DialogResult.OK) {                
                // For example, a total of 9 over three cells gives each cell 3. With no cells the
                // loop never runs, so nothing is divided and the box shows the total.
                var tBytes = box.totalFlow;
                // The total entered is split evenly over the group's cells (DistributeConstFlows
                // splits flow cells only), and the box then shows the current cell's share.
                foreach (BcJetPlumeCell pc in m_group.Cells) pc.QQJP = tBytes / m_group.Cells.Count;
                txtQQJP.Text = m_cell != null ? m_cell.QQJP.ToString() : tBytes.ToString();
            }
        }

        /// <summary>
        /// Copies only the current series selection into every cell, through ApplySeries; jet
        /// properties and indices are not touched.
        /// </summary>
        private void btnApplyToAll_Click(Object sender, EventArgs e)
        {
            foreach( BcJetPlumeCell pc in m_group.Cells){
                this.ApplySeries(pc);
            }
            MessageBox.Show( string.Format(Constants.Change_N_Cells, m_group.Cells.Count),
                EE_Config.ApplicationName());
        }

        private void cboJetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acting only when the combo has focus keeps BindJetTypes from triggering this. Unlike
            // ShowCell, here the withdrawal series also requires QSER forcing to be unchecked.
            if (cboJetType.Focused)
            {
                cboFlowSeries.Enabled = cboJetType.SelectedIndex != (int)JetPlumeType.UseJPWithWRFlows && !rdoQSER.Checked;
                btnEditFlowSeries.Enabled = cboJetType.SelectedIndex != (int)JetPlumeType.UseJPWithWRFlows && !rdoQSER.Checked;
                cboWRSeries.Enabled = cboJetType.SelectedIndex == (int) JetPlumeType.UseJPWithWRFlows && !rdoQSER.Checked;
                btnEditWRSeries.Enabled = cboJetType.SelectedIndex == (int) JetPlumeType.UseJPWithWRFlows && !rdoQSER.Checked;
            }
        }

        /// <summary>
        /// Saves the outgoing cell, then loads the cell at the new 1-based position. A value of 0
        /// falls back to the first cell.
        /// </summary>
        private void hsbCell_ValueChanged(Object sender, EventArgs e) {
            if (m_group.Cells.Count > 0) {
                SaveCell();

                if (hsbCell.Value > 0)
                    m_cell = (BcJetPlumeCell)m_group.Cells[(hsbCell.Value - 1)];
                else
                    m_cell = (BcJetPlumeCell)m_group.Cells[0];

                txtActiveCell.Text = string.Format("{0:d}", hsbCell.Value);
                this.ShowCell();
            }
        }

        private void txtGroupName_TextChanged(object sender, EventArgs e) {
            // Only typing by the user counts; text set by BindData and ShowGroup happens without
            // focus.
            if (txtGroupName.Focused)
                m_seriesTotalOrNameChanged = true;
        }

        /// <summary>
        /// Pressing Enter runs the same check as leaving the box, so a value can be confirmed
        /// without moving focus.
        /// </summary>
        private void txtDownCell_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) txtDownCell_Leave(sender, e); }
        private void txtDownCol_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) txtDownCol_Leave(sender, e); }
        /// <summary>
        /// The row box reacts on key release rather than key press; it still runs the same Leave
        /// logic.
        /// </summary>
        private void txtDownRow_KeyUp(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) txtDownRow_Leave(sender, e); }
        private void txtUpCell_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) txtUpCell_Leave(sender, e); }
        private void txtUpCol_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) txtUpCol_Leave(sender, e); }
        private void txtUpRow_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) txtUpRow_Leave(sender, e); }

        /// <summary>
        /// The help button shows the help for this form.
        /// </summary>
        private void frmBcJetPlume_HelpButtonClicked(Object sender, CancelEventArgs e) { CommonLib.ShowHelp(this); }

        private void frmBcJetPlume_HelpRequested(Object sender, HelpEventArgs e)
        {
            Control ctrl = ((Control)sender);
            // Marking the request handled stops it from going on to the parent.
            CommonLib.ShowHelp(this); e.Handled = true;
        }

        /// <summary>
        /// This sets iForcing to 2 and refreshes the controls, like the other two radios.
        /// </summary>
        private void rdoQWRSER_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoQWRSER.Checked)
            {
                m_group.iForcing = 2;
                UpdateForcingControls();
            }
        }

        /// <summary>
        /// btnCancel carries DialogResult.Cancel, so the form closes after this runs. A new group
        /// is removed by ID, so the loop below finds nothing to restore.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (m_isNewGroup)
            {
                m_model.BcGroupJet.RemoveAt(m_model.BcGroupJet.FindIndex(a => a.ID.Equals(m_group.ID)));
            }

            for (var i = 0; i < m_model.BcGroupJet.Count; i++)
            {
                if (m_model.BcGroupJet[i].ID == m_group.ID)
                {
                    // The snapshot replaces the edited group, which undoes added or deleted cells
                    // and changed fields. Series lists edited through the Edit buttons live in the
                    // model and are not restored.
                    m_model.BcGroupJet[i] = m_originalGroup;
                    return;
                }
            }
        }
    }
}
