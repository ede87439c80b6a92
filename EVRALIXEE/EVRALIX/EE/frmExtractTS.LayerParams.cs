/*
 * Moves layer settings between the time-series extraction dialog's controls and EFDC_Layer
 * objects, and checks the dialog before it closes. Adding a layer reads the selected parameter;
 * get_layer_value, set_layer_column and get_type_wq_1700_1710 then turn the combo, checkbox and
 * text-box state into LayerOption, ClassOption, WQOption and Level. IsValidLayer rejects
 * duplicates before the layer joins m_layers. Selecting a layer in cbLayers runs the reverse path:
 * cbo_Parameter_Change turns ClassOption back into control state, and the Layer_Data_To_Form
 * methods restore the layer option and level. Several readers branch on the shared m_param field
 * rather than on the live combo, so it must be set before they run, and the loading flag makes
 * cbLayers_SelectedIndexChanged return early while controls are refilled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmExtractTS : Form
    {
        #region delegates for events

        /// <summary>
        /// Handles OK by reading the time window and cells, then checking them. Where a check
        /// fails, the handler sets the form's DialogResult to None, which cancels the close that a
        /// dialog button would otherwise cause, so the user stays on the form to correct the input.
        /// </summary>
        void frm_btnOK_Click(object sender, EventArgs e)
        {
            // TryParse writes 0 when the text isn't a number, so an empty or invalid box gives a
            // start or end time of 0 instead of an error.
            double.TryParse(txtTimeStart.Text, out TimeStart);
            double.TryParse(txtTimeEnd.Text, out TimeEnd);
            m_listCell = GetUsedCells();
            EVRALIX.EFDC.Parameter.Parameter pp = getSelectedParameter();
            if (pp == null)
            {
                return;
            }
            if (m_listCell == null || m_listCell.Count < 1)
            {
                // Parameters 601, 602 and 603 pass with no cells chosen; every other parameter
                // needs at least one location.
                if ((int)pp.ID != 601 && (int)pp.ID != 602 && (int)pp.ID != 603)
                {
                    MessageBox.Show("NO Locations are seleceted");
                    gridFactorEx.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            // The layer check only runs when m_layers exists; a null manager lets the click finish
            // without this message.
            if (m_layers != null && m_layers.Layers.Count < 1)
            {
                this.DialogResult = DialogResult.None;
                MessageBox.Show("NO Layers are added for time-series");
                return;
            }
        }

        #endregion
        #region helper methods

        /// <summary>
        /// Returns the bed option chosen in cboLayerOption, or option -3 when the combo is hidden, has no
        /// selection, or holds items that are not BedOption pairs (the failed cast lands in the
        /// catch).
        /// </summary>
        private BedOption get_Bed_kind_ID()
        {
            try
            {
                if (cboLayerOption.Visible && cboLayerOption.SelectedItem != null)
                {
                    var kv = (KeyValuePair<BedOption, string>)cboLayerOption.SelectedItem;
                    return kv.Key;
                }
                else
                {
                    return (BedOption)(-3);
                }
            }
            catch (Exception ex)
            {
                return (BedOption)(-3);
            }
        }

        /// <summary>
        /// Writes the vertical choice into option and, for some cases, a level parsed from
        /// txtLevel. Option starts at -999 and stays there for group 1600, where level is not
        /// touched. Where a combo value of -1 is chosen, the nudLayer number is used instead. For
        /// example, with -1 selected and nudLayer at 3, option becomes 3.
        /// </summary>
        private void get_layer_value(ref int option, ref float level)
        {
            option = -999;
            EVRALIX.EFDC.Parameter.Parameter p = getSelectedParameter();
            if (p.Group == (EVRALIX.EFDC.Group)1300)
            {
                var bed_option = get_Bed_kind_ID();
                option = bed_option != (BedOption)(-1) ? (int)bed_option : (int)nudLayer.Value;
                // A failed float parse writes 0 into level, overwriting whatever the caller passed
                // in.
                float.TryParse(txtLevel.Text, out level);
            }
            else if (p.Group != (EVRALIX.EFDC.Group)1600)
            {
                WCOption wc_option;
                BedOption bed_option;
                // Branches on m_param rather than the parameter fetched above, so m_param must
                // already point at the open parameter when this runs.
                switch (m_param.ID)
                {
                    case (Parameters)1009:
                        // Case 1009 returns before txtLevel is read, so level keeps the caller's
                        // value for this parameter.
                        wc_option = get_WC();
                        option = wc_option != (WCOption)(-1) ? (int)wc_option : (int)nudLayer.Value;
                        return;
                    // Parameter 1317 uses bed options even though it is outside group 1300, so it
                    // reads cboLayerOption as BedOption pairs.
                    case (Parameters)1317:
                        bed_option = get_bedoption();
                        option = bed_option != (BedOption)(-1) ? (int)bed_option : (int)nudLayer.Value;
                        float.TryParse(txtLevel.Text, out level);
                        return;
                    default:
                        // get_WC returns value 0 when the combo is hidden or has no selection.
                        // Because 0 isn't -1, option then becomes 0 rather than the nudLayer
                        // number.
                        wc_option = get_WC();
                        option = wc_option != (WCOption)(-1) ? (int)wc_option : (int)nudLayer.Value;
                        float.TryParse(txtLevel.Text, out level);
                        break;
                }
            }
        }

        /// <summary>
        /// Does the same lookup as get_Bed_kind_ID: the selected BedOption key, or -3 when the
        /// combo is hidden, has no selection or holds another pair type.
        /// </summary>
        private BedOption get_bedoption()
        {
            try
            {
                if (cboLayerOption.Visible && cboLayerOption.SelectedItem != null)
                {
                    var kv = (KeyValuePair<BedOption, string>)cboLayerOption.SelectedItem;
                    return kv.Key;
                }
                else
                {
                    return (BedOption)(-3);
                }
            }
            catch
            {
                return (BedOption)(-3);
            }
        }

        /// <summary>
        /// Returns the WCOption key of the selected cboLayerOption item. It gives
        /// default(WCOption), value 0, when the combo is hidden or empty, or when the selected item
        /// is not a WCOption pair and the unboxing cast throws.
        /// </summary>
        private WCOption get_WC()
        {
            try
            {
                if (cboLayerOption.Visible && cboLayerOption.SelectedItem != null)
                {
                    var kv = (KeyValuePair<WCOption, string>)cboLayerOption.SelectedItem;
                    return kv.Key;
                }
                else
                {
                    return default(WCOption);
                }
            }
            catch (Exception ex)
            {
                return default(WCOption);
            }
        }

        /// <summary>
        /// Recomputes which input follows the layer combo. It first hides nudLayer, lblLayerNo and
        /// txtLevel, then shows one of them based on the group and on the enum type and value of
        /// SelectedValue. Value -1 shows the layer-number spinner. Bed values -6, -7, -8 and
        /// water-column values -2, -3 show the level text box. Groups not listed keep all three
        /// hidden.
        /// </summary>
        private void cbo_kind_SelectedIndexChanged(object sender, EventArgs e)
        {
            var grp = this.getSelectedGroup();

            nudLayer.Visible = false;
            lblLayerNo.Visible = false;
            txtLevel.Visible = false;

            switch (grp)
            {
                case (EVRALIX.EFDC.Group)1300:
                    // The type test lets the same combo carry either BedOption or WCOption values;
                    // when SelectedValue is null or of another type, nothing is shown.
                    if (cboLayerOption.SelectedValue is BedOption)
                    {
                        var opt = (BedOption)cboLayerOption.SelectedValue;
                        if ((int)opt == -1)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "Layer #";
                            nudLayer.Visible = true;
                        }
                        else if ((int)opt == -8 || (int)opt == -6 || (int)opt == -7)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "Layer #";
                            txtLevel.Visible = true;
                        }
                    }
                    break;
                case (EVRALIX.EFDC.Group)600:
                case (EVRALIX.EFDC.Group)700:
                case (EVRALIX.EFDC.Group)1000:
                case (EVRALIX.EFDC.Group)1100:
                case (EVRALIX.EFDC.Group)1200:
                case (EVRALIX.EFDC.Group)1700:
                case (EVRALIX.EFDC.Group)1800:
                case (EVRALIX.EFDC.Group)2800:
                    // These groups accept either enum, because the combo may have been filled with
                    // water-column or bed options.
                    if (cboLayerOption.SelectedValue is WCOption)
                    {
                        var opt = (WCOption)cboLayerOption.SelectedValue;
                        if ((int)opt == -1)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "Layer #";
                            nudLayer.Visible = true;
                        }
                        else if ((int)opt == -2)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "Layer #";
                            txtLevel.Visible = true;
                        }
                        else if ((int)opt == -3)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "Layer #";
                            txtLevel.Visible = true;
                        }
                    }
                    else if (cboLayerOption.SelectedValue is BedOption)
                    {
                        var opt = (BedOption)cboLayerOption.SelectedValue;
                        if ((int)opt == -1)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "Layer #";
                            nudLayer.Visible = true;
                        }
                        else if ((int)opt == -8 || (int)opt == -6 || (int)opt == -7)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "Layer #";
                            txtLevel.Visible = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps a combo index to its WCOption key. A hidden combo or an index outside 0..Count-1
        /// gives -1; for example, index 5 with three items returns -1. An item of another pair type
        /// makes the unboxing cast throw here, because this method has no catch.
        /// </summary>
        private WCOption kind_id(int _Kind)
        {
            if (!cboLayerOption.Visible || _Kind < 0 || _Kind >= cboLayerOption.Items.Count)
            {
                return (WCOption)(-1);
            }
            var kv = ((KeyValuePair<WCOption, string>)cboLayerOption.Items[_Kind]);
            return kv.Key;
        }

        /// <summary>
        /// Does the reverse of set_layer_column: it takes a stored ClassOption and sets the class,
        /// option and checkbox controls for the parameter. For example, 1006 with column 3 unchecks
        /// chkAllClasses and selects cboClass index 2. With column 0, chkAllClasses is checked and
        /// the cboClass selection is left as it was.
        /// </summary>
        private void cbo_Parameter_Change(EVRALIX.EFDC.Parameter.Parameter p, int column = 1)
        {
            switch (p.ID)
            {
                case (Parameters)1003:
                case (Parameters)1005:
                case (Parameters)1006:
                case (Parameters)1007:
                case (Parameters)1850:
                    // Parameter 1003 has no checkbox option, so chkAllClasses stays hidden and its state
                    // is ignored for it.
                    chkAllClasses.Visible = (int)p.ID != 1003;
                    if (chkAllClasses.Visible)
                    {
                        chkAllClasses.Checked = column == 0;
                    }
                    if (column > 0 && column <= cboClass.Items.Count)
                    {
                        cboClass.SelectedIndex = column - 1;
                    }
                    break;
                case (Parameters)1767:
                    // For 1767, chkAllClasses is set even though its visibility isn't changed
                    // here, and column 0 leaves cbo_WQOption untouched.
                    chkAllClasses.Checked = column == 0;
                    if (column > 0)
                    {
                        cbo_WQOption.SelectedIndex = column - 1;
                    }
                    break;
                case (Parameters)1768:
                case (Parameters)1830:
                    // Column -1 marks depth averaged and 0 marks the cbo_1830 checkbox. A positive
                    // column is a 1-based cbo_WQOption index, so column 2 selects index 1.
                    cbo_1830.Checked = column == 0;
                    chk_Depth_Averaged.Checked = column == -1;
                    if (column > 0)
                    {
                        cbo_WQOption.SelectedIndex = column - 1;
                    }
                    break;
                case (Parameters)1009:
                case (Parameters)1307:
                case (Parameters)1310:
                case (Parameters)1317:
                    chkAllClasses.Checked = column == 0;
                    if (column > 0 && column <= cboClass.Items.Count)
                    {
                        cboClass.SelectedIndex = column - 1;
                    }
                    break;
                case (Parameters)2201:
                case (Parameters)2205:
                case (Parameters)2209:
                case (Parameters)2213:
                case (Parameters)2216:
                case (Parameters)2219:
                case (Parameters)2222:
                case (Parameters)2225:
                case (Parameters)2231:
                case (Parameters)2234:
                case (Parameters)2235:
                case (Parameters)2236:
                    // This group stores the 0-based cbo_GBLBPO index directly. Column -1 passes
                    // the check and clears the selection, because SelectedIndex -1 means no item.
                    if (column < cbo_GBLBPO.Items.Count)
                    {
                        cbo_GBLBPO.SelectedIndex = column;
                    }
                    break;
                case (Parameters)602:
                case (Parameters)603:
                    // Only positive columns are applied, so a stored 0 leaves cboToxClass at its
                    // current index.
                    if (column > 0 && column < cboToxClass.Items.Count)
                    {
                        cboToxClass.SelectedIndex = column;
                    }
                    break;
                case (Parameters)9901:
                    // No range check: the column must be a valid cboParameter index or -1.
                    cboParameter.SelectedIndex = column;
                    break;
                case (Parameters)3001:
                case (Parameters)3002:
                    // These two parameters use a 0-based cboClass index, unlike the 1-based
                    // encoding above. For 3002, column -1 stands for the checked chkAllClasses.
                    if (column >= 0 && column < cboClass.Items.Count)
                    {
                        cboClass.SelectedIndex = column;
                    }
                    if ((int)p.ID == 3002)
                    {
                        chkAllClasses.Checked = column == -1;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Puts a stored water-column layer option back into the controls. A positive k_layer is a
        /// layer number, clamped to nudLayer.Maximum; for example, 50 with Maximum 20 shows 20.
        /// Zero and -1 to -7 (except -8) select the matching WCOption. Other values leave the combo
        /// unchanged. For -2 and -3, Depther's text goes into txtLevel.
        /// </summary>
        private void Layer_Data_To_Form2(int k_layer, object Depther = null)
        {
            nudLayer.Visible = false;
            lblLayerNo.Visible = false;
            txtLevel.Visible = false;
            if (k_layer > 0)
            {
                if (k_layer > nudLayer.Maximum)
                {
                    k_layer = (int)nudLayer.Maximum;
                }

                lblLayerNo.Visible = true;
                lblLayerNo.Text = "Layer #";
                nudLayer.Visible = true;
                // The combo is set to -1 before nudLayer.Value, so the number is written after the
                // combo already reads as a layer-number choice.
                cboLayerOption.SelectedValue = (WCOption)(-1);
                nudLayer.Value = k_layer;
            }
            else if (k_layer == 0)
            {
                cboLayerOption.SelectedValue = (WCOption)0;
            }
            else if (k_layer == -2)
            {
                lblLayerNo.Visible = true;
                lblLayerNo.Text = "Bottom";
                cboLayerOption.SelectedValue = (WCOption)(-2);
                txtLevel.Text = Depther != null ? Depther.ToString() : "";
            }
            else if (k_layer == -3)
            {
                lblLayerNo.Visible = true;
                lblLayerNo.Text = "Depth Ratio";
                cboLayerOption.SelectedValue = (WCOption)(-3);
                txtLevel.Text = Depther != null ? Depther.ToString() : "";
            }
            else if (k_layer == -4)
            {
                cboLayerOption.SelectedValue = (WCOption)(-4);
            }
            else if (k_layer == -1)
            {
                cboLayerOption.SelectedValue = (WCOption)(-1);
            }
            else if (k_layer == -7)
            {
                cboLayerOption.SelectedValue = (WCOption)(-7);
            }
            else if (k_layer == -6)
            {
                cboLayerOption.SelectedValue = (WCOption)(-6);
            }
            else if (k_layer == -5)
            {
                cboLayerOption.SelectedValue = (WCOption)(-5);
            }
            // Ends by running the visibility logic on the current group and combo value. That
            // hides the controls again and shows them by its own rules, setting lblLayerNo back to
            // "Layer #" where it shows the label.
            cbo_kind_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Does the same job as Layer_Data_To_Form2 for BedOption combos, but does not rerun
        /// cbo_kind_SelectedIndexChanged afterwards. Only -6, -7 and -8 copy Depther into txtLevel
        /// and label it. The other listed values just select the combo item, and a positive k_layer
        /// selects -1 plus the clamped layer number.
        /// </summary>
        private void Layer_Data_To_Form(int k_layer, object Depther)
        {
            nudLayer.Visible = false;
            lblLayerNo.Visible = false;
            txtLevel.Visible = false;

            if (k_layer > 0)
            {
                if (k_layer > nudLayer.Maximum)
                {
                    k_layer = (int)nudLayer.Maximum;
                }

                lblLayerNo.Visible = true;
                lblLayerNo.Text = "Layer #";
                nudLayer.Visible = true;

                cboLayerOption.SelectedValue = (BedOption)(-1);
                nudLayer.Value = k_layer;
            }
            else if (k_layer == -3)
            {
                cboLayerOption.SelectedValue = (BedOption)(-3);
            }
            else if (k_layer == 0)
            {
                cboLayerOption.SelectedValue = (BedOption)0;
            }
            else if (k_layer == -2)
            {
                cboLayerOption.SelectedValue = (BedOption)(-2);
            }
            else if (k_layer == -4)
            {
                cboLayerOption.SelectedValue = (BedOption)(-4);
            }
            else if (k_layer == -6)
            {
                cboLayerOption.SelectedValue = (BedOption)(-6);
                lblLayerNo.Visible = true;
                lblLayerNo.Text = "Sediment Layer #";
                txtLevel.Text = Depther != null ? Depther.ToString() : "";
            }
            else if (k_layer == -8)
            {
                cboLayerOption.SelectedValue = (BedOption)(-8);
                lblLayerNo.Visible = true;
                lblLayerNo.Text = "Water/Sediment Layer";
                txtLevel.Text = Depther != null ? Depther.ToString() : "";
            }
            else if (k_layer == -7)
            {
                cboLayerOption.SelectedValue = (BedOption)(-7);
                lblLayerNo.Visible = true;
                lblLayerNo.Text = "Sediment Layer #";
                txtLevel.Text = Depther != null ? Depther.ToString() : "";
            }
        }

        /// <summary>
        /// Reads the WQBioUnitOptions key from cbo_WQBio_Option. A hidden combo, no selection, or
        /// an item of another pair type (the cast error is swallowed) all give
        /// default(WQBioUnitOptions).
        /// </summary>
        private WQBioUnitOptions get_type_wqbio_unit_1830()
        {
            try
            {
                if (cbo_WQBio_Option.Visible && cbo_WQBio_Option.SelectedItem != null)
                {
                    var kvp = (KeyValuePair<WQBioUnitOptions, string>)cbo_WQBio_Option.SelectedItem;
                    return kvp.Key;
                }
            }
            catch (Exception ex) { }
            return default(WQBioUnitOptions);
        }

        /// <summary>
        /// Reads the growth-factor option key from cbo_WQBio_Option, falling back to
        /// default(WQBioGrowthFactorOptions) in the same cases as the unit reader above.
        /// </summary>
        private WQBioGrowthFactorOptions get_type_wqbio_growrh_factor_1767()
        {
            try
            {
                if (cbo_WQBio_Option.Visible && cbo_WQBio_Option.SelectedItem != null)
                {
                    var kvp = (KeyValuePair<WQBioGrowthFactorOptions, string>)cbo_WQBio_Option.SelectedItem;
                    return kvp.Key;
                }
            }
            catch (Exception ex) { }
            return default(WQBioGrowthFactorOptions);
        }

        /// <summary>
        /// Encodes the control state as the layer's ClassOption. -1 means depth averaged
        /// (1768/1830) or the 3002 checkbox, 0 means the checkbox state, and positive values are
        /// 1-based combo indexes. Example: with chkAllClasses unchecked and cboClass at index 2, parameter
        /// 1006 gives 3.
        /// </summary>
        private int set_layer_column()
        {
            int ret = 0;
            // Parameter 1005 always stores 0, whatever the class controls show.
            if (m_param.ID == (Parameters)1005)
            {
                ret = 0;
            }
            else
            {
                switch (m_param.ID)
                {
                    case (Parameters)1006:
                    case (Parameters)1007:
                    case (Parameters)1009:
                    case (Parameters)1307:
                    case (Parameters)1308:
                    case (Parameters)1309:
                    case (Parameters)1310:
                    case (Parameters)1317:
                        // With no cboClass selection, SelectedIndex is -1, so the result is 0,
                        // the same value a checked chkAllClasses gives.
                        ret = chkAllClasses.Checked ? 0 : cboClass.SelectedIndex + 1;
                        break;
                    case (Parameters)1767:
                        // With no cbo_WQOption selection, SelectedIndex is -1, so this gives 0,
                        // the value cbo_Parameter_Change treats as the checkbox choice.
                        ret = cbo_WQOption.SelectedIndex + 1;
                        break;
                    case (Parameters)1768:
                    case (Parameters)1830:
                        // Depth averaged takes priority over the cbo_1830 checkbox when both are
                        // checked.
                        if (chk_Depth_Averaged.Checked)
                        {
                            ret = -1;
                        }
                        else if (cbo_1830.Checked)
                        {
                            ret = 0;
                        }
                        else
                        {
                            ret = cbo_WQOption.SelectedIndex + 1;
                        }
                        break;
                    case (Parameters)1003:
                    case (Parameters)1850:
                        ret = cboClass.SelectedIndex + 1;
                        break;
                    case (Parameters)2201:
                    case (Parameters)2205:
                    case (Parameters)2209:
                    case (Parameters)2213:
                    case (Parameters)2216:
                    case (Parameters)2219:
                    case (Parameters)2222:
                    case (Parameters)2225:
                    case (Parameters)2231:
                    case (Parameters)2234:
                    case (Parameters)2235:
                    case (Parameters)2236:
                        // The cbo_GBLBPO index is stored 0-based with no offset, matching the case
                        // in cbo_Parameter_Change that assigns column directly.
                        ret = cbo_GBLBPO.SelectedIndex;
                        break;
                    case (Parameters)9901:
                        // The cboParameter index is stored as the class option;
                        // cbLayers_SelectedIndexChanged reads it back as an index for group 2800.
                        ret = cboParameter.SelectedIndex;
                        break;
                    case (Parameters)3001:
                    case (Parameters)3002:
                        if (m_param.ID == (Parameters)3002)
                        {
                            // For 3002, a checked chkAllClasses is stored as -1, because 0 here is
                            // a real 0-based cboClass index.
                            ret = chkAllClasses.Checked ? -1 : cboClass.SelectedIndex;
                        }
                        else
                        {
                            ret = cboClass.SelectedIndex;
                        }
                        break;
                    default:
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Restores the water-quality option controls from a layer. The 1719 test uses the
        /// currently selected parameter, while the 1830, 1768 and 1767 tests use the layer's own
        /// parameter. For 1719, WQOption 0, 1 and 2 pick the three radio buttons, and 2 also fills
        /// txtDOCutoff. Any other value leaves the radios as they were.
        /// </summary>
        private void set_type_wq_1700_1710(EFDC_Layer lyr)
        {
            EVRALIX.EFDC.Parameter.Parameter p = getSelectedParameter();
            if (lyr == null || p == null)
            {
                return;
            }
            if ((int)p.ID == 1719)
            {
                if (lyr.WQOption == 0)
                {
                    rdoDOOption0.Checked = true;
                }
                else if (lyr.WQOption == 1)
                {
                    rdoDOOption1.Checked = true;
                }
                else if (lyr.WQOption == 2)
                {
                    rdoDOCutoff.Checked = true;
                    txtDOCutoff.Text = lyr.DOCutoff.ToString();
                }
            }
            else if ((int)lyr.Parameter.ID == 1830 || (int)lyr.Parameter.ID == 1768)
            {
                cbo_WQBio_Option.SelectedValue = (WQBioUnitOptions)lyr.WQOption;
            }
            else if ((int)lyr.Parameter.ID == 1767)
            {
                cbo_WQBio_Option.SelectedValue = (WQBioGrowthFactorOptions)lyr.WQOption;
            }
        }

        /// <summary>
        /// Reads the water-quality option back from the controls, starting from option 0 and cutoff
        /// 0. For 1719, the checked radio gives 0, 1 or 2, and only option 2 parses txtDOCutoff,
        /// where a bad number also gives 0. For 1830, 1768 and 1767, the combo readers then
        /// overwrite option, and they branch on m_param rather than on the selected parameter.
        /// </summary>
        private void get_type_wq_1700_1710(out int option, out float cutoff)
        {
            option = 0;
            cutoff = 0f;
            if ((int)getSelectedParameter().ID == 1719)
            {
                if (rdoDOOption0.Checked)
                {
                    option = 0;
                }
                else if (rdoDOOption1.Checked)
                {
                    option = 1;
                }
                else if (rdoDOCutoff.Checked)
                {
                    option = 2;
                    float.TryParse(txtDOCutoff.Text, out cutoff);
                }
            }
            if ((int)m_param.ID == 1830 || (int)m_param.ID == 1768)
            {
                option = (int)get_type_wqbio_unit_1830();
            }
            else if ((int)m_param.ID == 1767)
            {
                option = (int)get_type_wqbio_growrh_factor_1767();
            }
        }

        /// <summary>
        /// Returns false when some existing layer already has the same parameter object and the
        /// same LayerOption, WQOption, ClassOption, Type and ToxicOption. For two composite layers,
        /// their base and secondary models must also be the same objects. A composite layer and a
        /// plain layer never count as duplicates of each other. An empty layer list gives true.
        /// </summary>
        public bool IsValidLayer(EFDCLayerManager m_layers, EFDC_Layer layer)
        {
            bool same = true;
            foreach (EFDC_Layer lyr in m_layers.Layers)
            {
                same = ReferenceEquals(lyr.Parameter, layer.Parameter)
                    && lyr.LayerOption == layer.LayerOption
                    && lyr.WQOption == layer.WQOption
                    && lyr.ClassOption == layer.ClassOption
                    && lyr.Type == layer.Type
                    && lyr.ToxicOption == layer.ToxicOption;

                if (same && lyr is CompositeLayer && layer is CompositeLayer
                    && ReferenceEquals(((CompositeLayer)lyr).BaseLayer.Model, ((CompositeLayer)layer).BaseLayer.Model)
                    && ReferenceEquals(((CompositeLayer)lyr).SecondaryLayer.Model, ((CompositeLayer)layer).SecondaryLayer.Model))
                {
                    return false;
                }
                if (same && !(lyr is CompositeLayer) && !(layer is CompositeLayer))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        void frm_btnLyr_Add_Click(object sender, System.EventArgs e)
        {
            // The new layer's number is one past the current count, so with three layers it gets
            // 4; when m_layers is null it gets 0.
            int numLayers = m_layers != null ? m_layers.Layers.Count + 1 : 0;
            EFDC_Layer lyr = new EFDC_Layer(numLayers);
            // m_param is set here because get_layer_value, set_layer_column and
            // get_type_wq_1700_1710 below branch on it.
            m_param = getSelectedParameter();
            lyr.Parameter = m_param;
            lyr.Model = m_model;
            float lyr_value = 0;
            if (m_param.Group == (EVRALIX.EFDC.Group)1700)
            {
                // The out call on the next line always reassigns DOCutoff. The final cutoff is the
                // parsed text only when parameter 1719 has rdoDOCutoff checked, and 0 otherwise.
                lyr.DOCutoff = Utilities.ParseFlt(txtDOCutoff.Text, lyr.DOCutoff, "");
                get_type_wq_1700_1710(out lyr.WQOption, out lyr.DOCutoff);
            }

            if (m_param.Group == (EVRALIX.EFDC.Group)1200)
            {
                // Writes straight into the model's IrradianceDepth; non-numeric text sets it to 0.
                float.TryParse(txtDepth.Text, out m_model.IrradianceDepth);
            }

            get_layer_value(ref lyr.LayerOption, ref lyr_value);
            lyr.ClassOption = set_layer_column();
            lyr.ToxicOption = cboToxic.SelectedIndex;
            // Level depends on the option: a layer number or 0 stores 0, and the level options
            // store the parsed txtLevel value. Option -4 stores an array of KC equal weights; with
            // KC = 4, each is 0.25. Other negative options, such as -1 or -5, leave Level as the
            // constructor set it.
            if (lyr.LayerOption >= 0)
            {
                lyr.Level = 0f;
            }
            else if (lyr.LayerOption == -2 || lyr.LayerOption == -3)
            {
                lyr.Level = lyr_value;
            }
            else if (lyr.LayerOption == -6 || lyr.LayerOption == -7 || lyr.LayerOption == -8)
            {
                lyr.Level = lyr_value;
            }
            else if (lyr.LayerOption == -4)
            {
                var sigs = new float[m_model.Grid.KC];
                for (int ii = 0; ii < m_model.Grid.KC; ii++)
                {
                    sigs[ii] = 1f / m_model.Grid.KC;
                }
                lyr.Level = sigs;
            }

            // For 602 and 603, the toxic class and layer combos replace the values computed above.
            // Level was already chosen from the earlier LayerOption.
            if (m_param.ID == (Parameters)602 || m_param.ID == (Parameters)603)
            {
                lyr.ClassOption = this.cboToxClass.SelectedIndex;
                lyr.LayerOption = cboToxLayers.SelectedIndex;
            }

            // In bVPTS mode, Level becomes a 1/0 vertical-average flag and LayerOption takes the
            // parameter's layer count, replacing everything set earlier.
            if (bVPTS)
            {
                lyr.Level = ckVPTSVerticalAverage.Checked ? 1 : 0;
                lyr.LayerOption = lyr.Parameter.Layers;
            }

            if (m_param.ID == (Parameters)9901)
            {
                lyr.Name = cboParameter.Text;
            }
            else
            {
                lyr.Name = GetName(lyr, bVPTS);
            }

            // Comparison layers go through AddLayerEfficiency1 and skip the duplicate check applied to
            // ordinary layers.
            if (cbCompare.Checked && m_modelCompare != null)
            {
                lyr.Type = (LayerType)2001;
                AddLayerEfficiency1(numLayers, m_param.ID, lyr);
            }
            else if (IsValidLayer(m_layers, lyr))
            {
                m_layers.AddLayer(lyr, true, true);
            }

            // Rebinding to a fresh BindingSource makes the list show the updated layers. The last
            // item, normally the newest layer, is then selected.
            cbLayers.DataSource = new BindingSource(m_layers.Layers, null);
            if (cbLayers.SelectedItems != null)
            {
                cbLayers.SelectedItems.Clear();
            }

            if (cbLayers.Items.Count > 0)
            {
                cbLayers.SelectedIndex = cbLayers.Items.Count - 1;
            }
        }

        /// <summary>
        /// loading blocks re-entry while the controls are filled from the selected layer, because
        /// setting them raises change events.
        /// </summary>
        void cbLayers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changing cboGroup and the other controls below can raise change events, and this
            // flag keeps those from rerunning this handler while the form is refilled.
            if (loading)
            {
                return;
            }
            if (m_model == null || cbLayers.SelectedItem == null)
            {
                return;
            }

            if (cbLayers.SelectedItem is EFDC_Layer)
            {
                m_layer = (EFDC_Layer)cbLayers.SelectedItem;
            }
            // m_layer keeps its earlier value when the selected item is not an EFDC_Layer.
            m_param = m_layer.Parameter;
            if (m_layer != null && m_param != null)
            {
                this.gbOptions.Visible = true;

                loading = true;

                if (m_layer is CompositeLayer)
                {
                    cbCompare.Checked = ((CompositeLayer)m_layer).SecondaryLayer.Model != null;
                }
                else
                {
                    cbCompare.Checked = false;
                }

                // The comparison model index is worked out against the manager's models other than
                // m_model, kept in their original order. When the secondary model isn't among
                // them, IndexOf gives -1 and cbCompareModel ends with no selection.
                List<object> models = new List<object>();
                foreach (Model m in m_manager.Models)
                {
                    if (m != m_model)
                    {
                        models.Add(m);
                    }
                }

                if (m_layer is CompositeLayer)
                {
                    cbCompareModel.SelectedIndex = models.IndexOf(((CompositeLayer)m_layer).SecondaryLayer.Model);
                }

                cboGroup.SelectedValue = m_param.Group;
                // loading is cleared before the parameter combo is set, so handlers raised by that
                // selection run normally.
                loading = false;
                if (getSelectedGroup() == (EVRALIX.EFDC.Group)2800)
                {
                    // Group 2800 stores a cboParameter index in ClassOption, so the index is
                    // restored directly instead of being looked up by parameter ID.
                    cboParameter.SelectedIndex = m_layer.ClassOption;
                }
                else
                {
                    for (int i = 0; i < cboParameter.Items.Count; i++)
                    {
                        if (cboParameter.Items[i] is EVRALIX.EFDC.Parameter.Parameter && ((EVRALIX.EFDC.Parameter.Parameter)cboParameter.Items[i]).ID == m_param.ID)
                        {
                            cboParameter.SelectedIndex = i;
                            break;
                        }
                    }
                }
                ExtractTimeSeriesOptions(m_param.ID);
                cbo_Parameter_Change(m_param, m_layer.ClassOption);
                // A ToxicOption outside the cboToxic range falls back to index 0.
                cboToxic.SelectedIndex = m_layer.ToxicOption > -1 && m_layer.ToxicOption < cboToxic.Items.Count ? m_layer.ToxicOption : 0;
                Layer_Data_To_Form(m_param.ID, m_layer.LayerOption, m_layer.Level);
            }
        }
    }
}
