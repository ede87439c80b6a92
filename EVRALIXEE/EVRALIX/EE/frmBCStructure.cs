/*
 * A Windows Forms dialog that shows and edits one hydraulic-structure boundary group of a model,
 * and one structure cell within it. The constructor calls BindData, which works out the cell,
 * group and model from whichever argument is non-null, then fills the combo boxes, text boxes and
 * the structure-number scroll bar. display_BC_structure_data copies the current cell's upstream
 * and downstream grid-cell values and factors into the controls. It then calls bindControlType and
 * refreshControlDataSeries, which fill the control lists. m_model, m_group and m_cell are the
 * state all of these methods read. Several methods detach their own event handlers while they
 * change controls in code, so those changes do not run the handlers.
 */
using System.Windows.Forms;
using EVRALIX.EFDC;
using System.Collections.Generic;
using System.Drawing;
using System;

namespace EVRALIX.EE
{
    public partial class frmBcStructure : Form
    {
        /// <summary>
        /// Owner form, set only by the parameterised constructor; it stays null when the default
        /// constructor is used.
        /// </summary>
        protected Form m_parent = null;
        /// <summary>
        /// The model, group and cell below are set together by BindData, and every display and
        /// binding method reads them.
        /// </summary>
        protected Model m_model;
        protected BoundaryGroup m_group;
        protected BcStructCell m_cell;

        int m_nProfile;
        protected bool isValidData;
        /// <summary>
        /// Placeholder entry put at index 0 of cbxControlDataSeries and cbxCtlStruct, so a stored
        /// index of 0 selects "none" and index k selects the k-th real entry.
        /// </summary>
        EVRALIX.ComboboxItem nullSeries = new ComboboxItem(EFDC.Constants.NONE_SERIES_NAME, EFDC.Constants.NONE_SERIES_ID);
        int renumberSeriesMethod = 1;
        /// <summary>
        /// True only while display_BC_structure_data is writing values into the controls, so
        /// handlers can tell loading apart from user edits.
        /// </summary>
        private bool m_bLoading;
        /// <summary>
        /// Taken from the constructor's addBCGrp argument; it is false for the default constructor.
        /// </summary>
        private bool m_bProcessingFirstPile;

        /// <summary>
        /// Raised at the end of display_BC_structure_data with the upstream grid cell as sender
        /// when it is found, otherwise with the structure cell; the event args are null.
        /// </summary>
        public event EventHandler OnShowCell;
        /// <summary>
        /// Copy of the group made after BindData has resolved m_group; null when no group could be
        /// resolved.
        /// </summary>
        private EFDC.BoundaryGroup theClonedGroup;

        public EFDC.Model Model
        {
            get { return m_model; }
            set { m_model = value; }
        }

        public EFDC.BoundaryGroup Group
        {
            get { return m_group; }
            set { m_group = value; }
        }

        public EFDC.BcStructCell BcCell
        {
            get { return m_cell; }
            set { m_cell = value; }
        }

        /// <summary>
        /// Starts false and is exposed read-only through SeriesTotalOrNameChanged.
        /// </summary>
        bool seriesNumberSelectIndex = false;

        public bool SeriesTotalOrNameChanged
        {
            get
            {
                return seriesNumberSelectIndex;
            }
        }

        /// <summary>
        /// Builds the form without binding any data, so m_model, m_group and m_cell stay null until
        /// BindData is called.
        /// </summary>
        public frmBcStructure()
        {
            InitializeComponent();
            // Uses the running executable's own icon as the window icon.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// Binds the data before cloning, because the clone is taken from the m_group that BindData
        /// resolves rather than from the group argument.
        /// </summary>
        public frmBcStructure(Form parent, Model model, BoundaryGroup group, BcStructCell cell,
            bool addBCGrp = false)
        {
            InitializeComponent();

            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            m_parent = parent;
            m_bProcessingFirstPile = addBCGrp;
            BindData(model, group, cell);
            theClonedGroup = m_group != null ? BoundaryGroup.Clone(m_group) : null;
        }

        /// <summary>
        /// Entries are added in a fixed order: indices 0 to 6 are the seven rating-derived types
        /// and 7 to 10 are Culvert, SluiceGate, Weir and Orifice. The checks elsewhere for
        /// SelectedIndex &gt; 6 or &lt;= 6 rely on this order.
        /// </summary>
        private void bindFlowControlType()
        {
            Dictionary<FlowControlType, string> type_data = new Dictionary<FlowControlType, string>();
            type_data.Add(EFDC.FlowControlType.FlowderivedfromUSEleWholeChannelRC, EFDC.FlowControlType.FlowderivedfromUSEleWholeChannelRC.GetDescription());
            type_data.Add(EFDC.FlowControlType.FlowderivedfromUpstreamDepth, EFDC.FlowControlType.FlowderivedfromUpstreamDepth.GetDescription());
            type_data.Add(EFDC.FlowControlType.FlowderivedfromElevationDifference, EFDC.FlowControlType.FlowderivedfromElevationDifference.GetDescription());
            type_data.Add(EFDC.FlowControlType.FlowderivedfromElevDifferencewithFlowAcceleration, EFDC.FlowControlType.FlowderivedfromElevDifferencewithFlowAcceleration.GetDescription());
            type_data.Add(EFDC.FlowControlType.FlowderivedfromUSandDSElevations, EFDC.FlowControlType.FlowderivedfromUSandDSElevations.GetDescription());
            type_data.Add(EFDC.FlowControlType.FlowderivedfromUpstreamDepthwithLowChord, EFDC.FlowControlType.FlowderivedfromUpstreamDepthwithLowChord.GetDescription());
            type_data.Add(EFDC.FlowControlType.FlowderivedfromElevationDifferencewithLowChord, EFDC.FlowControlType.FlowderivedfromElevationDifferencewithLowChord.GetDescription());
            type_data.Add(EFDC.FlowControlType.Culvert, EFDC.FlowControlType.Culvert.GetDescription());
            type_data.Add(EFDC.FlowControlType.SluiceGate, EFDC.FlowControlType.SluiceGate.GetDescription());
            type_data.Add(EFDC.FlowControlType.Weir, EFDC.FlowControlType.Weir.GetDescription());
            type_data.Add(EFDC.FlowControlType.Orifice, EFDC.FlowControlType.Orifice.GetDescription());

            // A BindingSource over a dictionary yields KeyValuePair items, which is why
            // updateMultiplier and bindControlStructureSeries cast SelectedItem to KeyValuePair.
            cbxFccType.DataSource = new BindingSource(type_data, null);
            cbxFccType.DisplayMember = "Value";
            cbxFccType.ValueMember = "Key";
            // Requires a non-null m_group; BindData only calls this method after checking that.
            cbxFccType.SelectedValue = m_group.FlowControlType;
        }

        /// <summary>
        /// Lists the five flow multipliers by description, with the enum value as the key; the
        /// value to select is chosen afterwards by updateMultiplier.
        /// </summary>
        private void bindFlowMultiplier()
        {
            Dictionary<BoundaryFlowMultiplier, string> multiplier = new Dictionary<BoundaryFlowMultiplier, string>();
            multiplier.Add(EFDC.BoundaryFlowMultiplier.BoundaryFlowMultiplier1, EFDC.BoundaryFlowMultiplier.BoundaryFlowMultiplier1.GetDescription());
            multiplier.Add(EFDC.BoundaryFlowMultiplier.BoundaryFlowMultiplier2, EFDC.BoundaryFlowMultiplier.BoundaryFlowMultiplier2.GetDescription());
            multiplier.Add(EFDC.BoundaryFlowMultiplier.BoundaryFlowMultiplier3, EFDC.BoundaryFlowMultiplier.BoundaryFlowMultiplier3.GetDescription());
            multiplier.Add(EFDC.BoundaryFlowMultiplier.BoundaryFlowMultiplier4, EFDC.BoundaryFlowMultiplier.BoundaryFlowMultiplier4.GetDescription());
            multiplier.Add(EFDC.BoundaryFlowMultiplier.BoundaryFlowMultiplier5, EFDC.BoundaryFlowMultiplier.BoundaryFlowMultiplier5.GetDescription());

            cbxMultiplier.DataSource = new BindingSource(multiplier, null);
            cbxMultiplier.DisplayMember = "Value";
            cbxMultiplier.ValueMember = "Key";
        }

        /// <summary>
        /// Switches between the two editing modes. The four structure types enable the control-type
        /// list and disable the multiplier; the rating types do the opposite and reset the control
        /// type to its first entry.
        /// </summary>
        void updateMultiplier()
        {
            if (cbxFccType.SelectedItem != null)
            {
                KeyValuePair<EFDC.FlowControlType, string> entry = (KeyValuePair<EFDC.FlowControlType, string>)cbxFccType.SelectedItem;

                if (entry.Key == FlowControlType.Culvert
                    || entry.Key == FlowControlType.SluiceGate
                    || entry.Key == FlowControlType.Weir
                    || entry.Key == FlowControlType.Orifice)
                {
                    cbxMultiplier.Enabled = false;
                    cbxControlType.Enabled = true;
                }
                else
                {
                    cbxMultiplier.Enabled = true;
                    cbxControlType.Enabled = false;
                    cbxControlType.SelectedIndex = 0;
                }
            }
            // The group's multiplier is selected by value unless it is the first multiplier; in
            // that case the first list entry is chosen by index.
            if (m_group.FlowMultiplier != BoundaryFlowMultiplier.BoundaryFlowMultiplier1)
            {
                cbxMultiplier.SelectedValue = m_group.FlowMultiplier;
            }
            else
            {
                cbxMultiplier.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Resolution order is cell, then group, then model. A given cell overrides the group and
        /// model arguments, because its own group and that group's model are used instead.
        /// </summary>
        public void BindData(Model model, BoundaryGroup group, BcStructCell cell)
        {
            // Factor boxes start at "0" so they hold a number even when display_BC_structure_data
            // does not overwrite them.
            txtadjfact.Text = "0";
            txtwrslfact.Text = "0";
            fccBidirTextBox.Text = "0";
            fccFlapTextBox.Text = "0";

            if (cell != null)
            {
                m_cell = cell;
                m_group = m_cell.Group;
                m_model = m_group.Model;
            }
            else if (group != null)
            {
                // A group that has no model of its own falls back to the model argument.
                m_model = group.Model == null ? model : group.Model;
                m_group = group;
                // When only a group is given, its first cell becomes the current cell; a group
                // with no cells leaves m_cell null.
                m_cell = m_group != null && m_group.Cells.Count > 0 ? (EFDC.BcStructCell)m_group.Cells[0] : null;
            }
            else if (model != null)
            {
                m_model = model;
                // When only a model is given, its first structure group is used.
                m_group = model.BcGroupStruct.Count > 0 ? model.BcGroupStruct[0] : null;
                m_cell = m_group != null && m_group.Cells.Count > 0 ? (EFDC.BcStructCell)m_group.Cells[0] : null;
            }
            // This loop reads m_group.Cells. When cell, group and model are all null, or the
            // model has no structure groups, m_group is null here and the loop is skipped.
            for (int i = 0; m_group != null && i < m_group.Cells.Count; i++)
            {
                EFDC.BcStructCell cell1 = (EFDC.BcStructCell)m_group.Cells[i];
                if (m_cell != null)
                {
                    if (cell1.IQCTLU == m_cell.IQCTLU && cell1.JQCTLU == m_cell.JQCTLU)
                    {
                        // The scroll handler is detached while the value is set in code, so
                        // positioning the bar here does not run XYNTIMESScroll.
                        nbrStructHScrollBar.Scroll -= new ScrollEventHandler(XYNTIMESScroll);
                        // The bar is 1-based: the cell at list index 2 gives the bar a value of 3.
                        nbrStructHScrollBar.Value = (i + 1);
                        nbrStructHScrollBar.Scroll += new ScrollEventHandler(XYNTIMESScroll);
                        break;
                    }
                }
            }

            if (m_model != null && m_group != null)
            {
                // This box shows the number of structure groups in the model, not the number of
                // series.
                seriesCountLabel.Text = m_model.BcGroupStruct.Count.ToString();
                bindFlowControlType();
                bindFlowMultiplier();
                updateMultiplier();

                txtGroupName.Text = m_group.Name;
                // The title shows the scroll-bar position, or 0 when the group has no cells.
                lblTitle.Text = String.Format("Outfall Structures ({0}):", (m_group.Cells.Count > 0) ? nbrStructHScrollBar.Value : 0);

                updateGroupAndCellCount();
                display_BC_structure_data(true);

                // Force some minimum / maximim values;
                nbrStructHScrollBar.Minimum = 1;
                // The bar's range runs from 1 to the cell count, matching the 1-based values set
                // in the loop above.
                nbrStructHScrollBar.Maximum = m_group.Cells.Count;

                // Indices 0 to 6 are the rating-derived flow types; a higher index means one of
                // the four structure types.
                lblStatus.Text = cbxFccType.SelectedIndex <= 6 ? "Flow is adjusted by this value:" : "This value is the current omitted flow factor:";
                chkbox_widefault.Checked = m_group.UseDefaultMasks;
            }
        }

        /// <summary>
        /// Fills the control-type list from ControlType descriptions and selects the current cell's
        /// type. m_cell.Control.Type is used directly as the list index, so the list order must
        /// follow the enum's numeric values.
        /// </summary>
        void bindControlType()
        {
            // The index-changed handler is detached while the DataSource is replaced, so rebinding
            // does not fire CTLLISTIndexChanged.
            this.cbxControlType.SelectedIndexChanged -= new System.EventHandler(this.CTLLISTIndexChanged);
            this.cbxControlType.DataSource = Utilities.GetDescriptionOfType(typeof(ControlType));
            this.cbxControlType.SelectedIndexChanged += new System.EventHandler(this.CTLLISTIndexChanged);
            if (m_cell != null)
            {
                cbxControlType.SelectedIndex = m_cell.Control.Type;
            }
            // The control-table button is shown only for control types other than uncontrolled and
            // time series.
            btnShowControlTable.Visible = (cbxControlType.SelectedIndex != (int)ControlType.Uncontroled) && (cbxControlType.SelectedIndex != (int)ControlType.TimeSeries);
            CTLLISTValueIndexChanged();

            // Only the uncontrolled and time-series types set a fixed hint text here; other types
            // leave lblControlVariables unchanged.
            if (cbxControlType.SelectedIndex == (int)ControlType.Uncontroled)
            {
                lblControlVariables.Text = "No additional control parameters";
            }
            else if (cbxControlType.SelectedIndex == (int)ControlType.TimeSeries)
            {
                lblControlVariables.Text = "Enter data in the table tab on the main form.";
            }
        }

        private void tbcContainer_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the group name, the cell count and the structure-series count; it does nothing
        /// without a group.
        /// </summary>
        private void updateGroupAndCellCount()
        {
            if (m_group != null)
            {
                txtGroupName.Text = m_group.Name;
                txtGroupCellCount.Text = m_group.Cells.Count.ToString();
                // Reads m_model without a null check, so this relies on the model having been set
                // together with the group.
                structSeriesCountLabel.Text = m_model.STRSER.Count.ToString();
            }
        }

        /// <summary>
        /// Populates the dialog
        /// </summary>
        private void display_BC_structure_data(bool a = true)
        {
            m_bLoading = true;
            // The grid-cell boxes are cleared first, so values from a previously shown cell do not
            // remain when a lookup below returns no cell.
            fccUpDownToLowestCell.Text = "";
            fccupcellrow.Text = "";
            fccupcellcol.Text = "";
            fccUpWaterTextBox.Text = "";
            fccUpWidthTextBox.Text = "";
            fccUpBottomTextBox.Text = "";
            fccDownDownToLowestCell.Text = "";
            fccdowncellrow.Text = "";
            fccdowncellcol.Text = "";
            fccDownWaterTextBox.Text = "";
            fccDownWidthTextBox.Text = "";
            fccDownBottomTextBox.Text = "";

            if (m_cell != null)
            {
                // The structure cell is the default sender for OnShowCell; it is replaced by the
                // upstream grid cell when that cell exists.
                object fi = m_cell;
                fccUpDownTextBox.Text = m_cell.HQCTLU.ToString();
                fccDownDownTextBox.Text = m_cell.HQCTLD.ToString();
                if (m_model != null)
                {
                    EFDC.Cell cell = m_model.Grid.Cell(m_cell.IQCTLU, m_cell.JQCTLU);
                    if (cell != null)
                    {
                        // The cell ID is shown 1-based, so ID 0 is displayed as "1".
                        fccUpDownToLowestCell.Text = (cell.ID + 1).ToString();
                        fccupcellrow.Text = cell.Row.ToString();
                        fccupcellcol.Text = cell.Col.ToString();
                        // Water-surface elevation is bottom elevation plus depth; for example,
                        // BELV 10.25 and Depth 1.50 display as "11.75".
                        fccUpWaterTextBox.Text = string.Format("{0:f2}", (cell.BELV + cell.Depth));
                        // The box named as a width field receives the cell depth.
                        fccUpWidthTextBox.Text = cell.Depth.ToString("N2");
                        fccUpBottomTextBox.Text = cell.BELV.ToString("N2");
                        fi = cell;
                    }

                    //Down/Downstream
                    cell = m_model.Grid.Cell(m_cell.IQCTLD, m_cell.JQCTLD);
                    if (cell != null)
                    {
                        fccDownDownToLowestCell.Text = (cell.ID + 1).ToString();
                        fccdowncellrow.Text = cell.Row.ToString();
                        fccdowncellcol.Text = cell.Col.ToString();
                        fccDownWaterTextBox.Text = string.Format("{0:f2}", (cell.BELV + cell.Depth));
                        fccDownWidthTextBox.Text = cell.Depth.ToString("N2");
                        fccDownBottomTextBox.Text = cell.BELV.ToString("N2");
                    }

                    // bindControlType must run first, because refreshControlDataSeries decides
                    // what to list from the control-type selection made there.
                    bindControlType();
                    refreshControlDataSeries();

                    qFactorTextBox.Text = m_cell.QSFACTOR.ToString();
                    // For the four structure types, the second factor box shows the cell's
                    // HS_FACTOR.
                    if (cbxFccType.SelectedIndex > 6)
                    {
                        txtwrslfact.Text = m_cell.HS_FACTOR.ToString();
                        lblStatus.Text = "Flow Diameter Factor:";
                    }
                    else
                    {
                        lblStatus.Text = "Headwater Distance:";
                        if (m_model.STRSER.Count > 0)
                        {
                            LookupTableDataSeries strser = null;
                            // NQCTLQ is a 1-based index into STRSER, with 0 meaning no series; for
                            // example, NQCTLQ 2 reads STRSER[1].
                            int n = m_cell.NQCTLQ;
                            if (m_model.STRSER.Count > 0 && n > 0 && n <= m_model.STRSER.Count)
                            {
                                strser = m_model.STRSER[n - 1];
                            }

                            // Only indices 0 to 5 load the series adjustment and elevation values;
                            // index 6 leaves the boxes as they are.
                            if (strser != null && cbxFccType.SelectedIndex < 6)
                            {
                                txtadjfact.Text = strser.ADDADJ.ToString();
                                txtwrslfact.Text = strser.HCTLUM.ToString();
                            }
                        }
                    }

                    fccBidirTextBox.Text = m_cell.BQCLCE.ToString();
                    fccFlapTextBox.Text = m_cell.NQCMINS.ToString();
                    // The scroll bar is synchronised only when a model exists, because this call
                    // sits inside the model check.
                    syncStructNbrScrollToCell(a);
                }
                if (OnShowCell != null)
                {
                    OnShowCell(fi, null);
                }
            }

            m_bLoading = false;
        }

        private void syncStructNbrScrollToCell(bool a)
        {
            // ValueChanged is detached while the bar is moved so the sync does not re-enter
            // CellNoValueChanged. It is reattached at the end of the method.
            nbrStructHScrollBar.ValueChanged -= new System.EventHandler(CellNoValueChanged);
            
            // Sync Structure Number scroll bar with cell number
            int idx = -1;
            for (int i = 0; i < m_group.Cells.Count; i++)
            {
                EFDC.BcStructCell cell = (EFDC.BcStructCell)m_group.Cells[i];
                if (m_cell != null && cell != null && cell.IQCTLU != 0 && m_cell.JQCTLU != 0 && cell.IQCTLU == m_cell.IQCTLU && cell.JQCTLU == m_cell.JQCTLU)
                {
                    idx = i + 1;
                    break;
                }
                else if (cell != null && cell != null && cell.IQCTLD != 0 && m_cell.JQCTLD != 0 && cell.IQCTLD == m_cell.IQCTLD && cell.JQCTLD == m_cell.JQCTLD)
                {
                    idx = i + 1;
                    break;
                }
            }
            // With a false, or with no match, the bar keeps its value, but the title is still
            // refreshed from it.
            if (idx != -1 && a)
            {
                nbrStructHScrollBar.Value = idx;
            }
            lblTitle.Text = String.Format("Outfall Structures ({0}):", nbrStructHScrollBar.Value);
            nbrStructHScrollBar.ValueChanged += new System.EventHandler(CellNoValueChanged);
        }

        /// <summary>
        /// Refreshes the series dynamic combo box only
        /// </summary>
        private void refreshControlDataSeries()
        {
            if (cbxControlType.SelectedIndex == (int)EFDC.ControlType.TimeSeries)
            {
                cbxControlDataSeries.Items.Clear();
                cbxControlDataSeries.Items.Add(nullSeries);

                foreach (ControlDataSeries series in m_model.QCTLSER)
                {
                    ComboboxItem cItem = new ComboboxItem();
                    cItem.Text = series.Name;
                    cItem.Value = series.ID;
                    cbxControlDataSeries.Items.Add(cItem);
                }

                if (m_cell != null)
                {
                    if (Utilities.IsBetween(m_cell.Control.Idx, 0, m_model.QCTLSER.Count))
                    {
                        cbxControlDataSeries.SelectedIndex = m_cell.Control.Idx;
                    }
                }
            }
            else if (cbxControlType.SelectedIndex == (int)EFDC.ControlType.Upstream || cbxControlType.SelectedIndex == (int)EFDC.ControlType.Difference)
            {
                List<EFDC.ControlRules> theRules = m_model.QCTRULES;

                cbxControlDataSeries.Items.Clear();
                cbxControlDataSeries.Items.Add(nullSeries);
                // A null rule list still leaves the placeholder as the only entry.
                if (theRules != null) foreach (EFDC.ControlRules series in theRules)
                {
                    ComboboxItem cItem = new ComboboxItem();
                    cItem.Text = series.Name;
                    // Rules store their Name as the item value, whereas time series store their
                    // ID.
                    cItem.Value = series.Name;
                    cbxControlDataSeries.Items.Add(cItem);
                }

                if (m_cell != null)
                {
                    if (theRules != null && Utilities.IsBetween(m_cell.Control.Idx, 0, theRules.Count))
                    {
                        cbxControlDataSeries.SelectedIndex = m_cell.Control.Idx;
                    }
                }
            }
        }

        /// <summary>
        /// Fills cbxCtlStruct after the placeholder. For the four structure types it lists only
        /// hydraulic structures whose TYPE equals the selected flow-control type; for the rating
        /// types it lists every STRSER series.
        /// </summary>
        private void bindControlStructureSeries()
        {
            List<ComboboxItem> structSeries = new List<ComboboxItem>();
            // The list mirrors the combo box without the placeholder, so its indices are one lower
            // than the combo-box indices.
            structSeries.Clear();
            cbxCtlStruct.Items.Clear();
            cbxCtlStruct.Items.Add(nullSeries);

            if (cbxFccType.SelectedIndex > 6)
            {
                KeyValuePair<EFDC.FlowControlType, string> entry = (KeyValuePair<EFDC.FlowControlType, string>)cbxFccType.SelectedItem;

                // Only bind referenced hydraulic structures of the proper type
                foreach (EFDC.HydraulicStructure hs in m_model.HYDSTR)
                {
                    // The match compares a structure's TYPE with the numeric value of the selected
                    // FlowControlType key.
                    if (hs.TYPE == (int)entry.Key)
                    {
                        EVRALIX.ComboboxItem cItem = new EVRALIX.ComboboxItem();
                        cItem.Text = hs.Name.Trim();
                        cItem.Value = hs.ID;
                        cbxCtlStruct.Items.Add(cItem);
                        structSeries.Add(cItem);
                    }
                }

                // NQCTLQ is taken as a 1-based index into the full HYDSTR list. The structure's
                // trimmed name is then looked up in the filtered list.
                if (m_cell != null && m_model.HYDSTR.Count > 0 && Utilities.IsBetween(m_cell.NQCTLQ, 1, m_model.HYDSTR.Count))
                {
                    string nm = (m_model.HYDSTR[m_cell.NQCTLQ - 1]).Name.Trim();
                    int idx = structSeries.FindIndex(delegate (ComboboxItem fi) 
                    {
                        return fi.Text == nm;
                    });
                    // The +1 skips the placeholder. A name missing from the filtered list gives
                    // FindIndex -1, which selects index 0, the placeholder.
                    if (idx + 1 < cbxCtlStruct.Items.Count)
                    {
                        cbxCtlStruct.SelectedIndex = idx + 1;
                    }
                }
                else
                {
                    cbxCtlStruct.SelectedIndex = 0;
                }
            }
            else
            {
                foreach (EFDC.LookupTableDataSeries series in m_model.STRSER)
                {
                    EVRALIX.ComboboxItem cItem = new EVRALIX.ComboboxItem();
                    cItem.Text = series.Name;
                    cItem.Value = series.ID;
                    cbxCtlStruct.Items.Add(cItem);
                }
                if (m_cell != null)
                {
                    // Here NQCTLQ is used directly as the combo-box index, so 0 selects the
                    // placeholder and 3 selects the third STRSER series.
                    if (m_model.STRSER.Count > 0 && m_cell.NQCTLQ >= 0 && m_cell.NQCTLQ < cbxCtlStruct.Items.Count)
                    {
                        cbxCtlStruct.SelectedIndex = m_cell.NQCTLQ;
                    }
                }
            }
        }

        /// <summary>
        /// Control fields used by the methods above; they are created and laid out in
        /// InitializeComponent.
        /// </summary>
        private Panel pnlBottom;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox grpFlowControl;
        private ComboBox cbxMultiplier;
        private Label lblMultiplier;
        private TextBox txtGroupCellCount;
        private Label lblGroupCellCount;
        private Button btnAddCell;
        private Button btnDeleteCell;
        private Button btnEditCells;
        private HScrollBar nbrStructHScrollBar;
        private GroupBox grpDownstream;
        private TextBox fccDownWaterTextBox;
        private Label lblDownWater;
        private TextBox fccDownDownToLowestCell;
        private Label lblDownCell;
        private TextBox fccDownDownTextBox;
        private TextBox fccdowncellrow;
        private Label lblDownDistance;
        private Label lblDownRow;
        private TextBox fccdowncellcol;
        private Label lblDownCol;
        private Label lblDownDepth;
        private TextBox fccDownWidthTextBox;
        private TextBox fccDownBottomTextBox;
        private Label lblDownBottom;
        private TextBox lblTitle;
        private Label lblStructNumber;
        private GroupBox grpUpstream;
        private TextBox fccUpWaterTextBox;
        private Label lblUpWater;
        private TextBox fccUpDownTextBox;
        private Label lblUpDistance;
        private TextBox fccUpDownToLowestCell;
        private Label lblUpCell;
        private TextBox fccupcellrow;
        private Label lblUpRow;
        private TextBox fccupcellcol;
        private Label lblUpCol;
        private Label lblUpDepth;
        private TextBox fccUpWidthTextBox;
        private TextBox fccUpBottomTextBox;
        private Label lblUpBottom;
        private Panel pnlMain;
        private GroupBox grpSeries;
        private TextBox structSeriesCountLabel;
        private TextBox seriesCountLabel;
        private Label lblSeriesCount;
        private Label lblStructSeriesCount;
        private Label lblFccType;
        private ComboBox cbxFccType;
        private TextBox txtGroupName;
        private Label lblGroupName;
        private GroupBox grpGroup;
        private GroupBox grpFactors;
        private Label lblStatus;
        private Button btnEditStructSeries;
        private Button btnEditHydStruct;
        private ComboBox cbxCtlStruct;
        private TextBox txtwrslfact;
        private TextBox txtadjfact;
        private Label lblAdjFactor;
        private Label lblWselFactor;
        private TextBox qFactorTextBox;
        private Label lblQFactor;
        private GroupBox grpOptions;
        private Label lblBidir;
        private Label lblFlap;
        private Label lblCtlStruct;
        private TextBox fccFlapTextBox;
        private TextBox fccBidirTextBox;
        private Button btnApplyFactors;
        private Label lblFactor;
        private ErrorProvider errorProvider;
        private ToolTip toolTip;
        private ComboBox cbxControlType;
        private Label lblControlType;
        private GroupBox grpControl;
        private Button btnEditControlSeries;
        private ComboBox cbxControlDataSeries;
        private Button btnAddGroup;
        private Button btnDeleteGroup;
        private Label lblControlVariables;
        private Button btnShowControlTable;
        private Button btnApply;
        private Button btnHelp;
        private CheckBox chkbox_widefault;
    }

    
}
