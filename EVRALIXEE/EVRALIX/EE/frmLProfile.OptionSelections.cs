/*
 * Maps between this profile form's option controls and the settings of an EFDC_Layer.
 * BindWCOptions fills cboOptions with enum-to-description pairs. GetSelectedIndex and
 * GetClassOption read the user's choices back as layer and class codes. SetComboBoxSelections and
 * SetLayerOptionSelections push a stored layer's codes back into the same controls, using the
 * encodings the readers produce. cmbBioLayer_SelectedIndexChanged ties these together when the
 * quantity changes, the radio-button handlers bound nudIJin to the grid size, and IsValidLayer
 * rejects a layer already shown by another profile.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmLProfile : Form
    {
        /// <summary>
        /// Binds cboOptions to a dictionary whose keys are enum values and whose values are their
        /// descriptions. A BindingSource over a Dictionary exposes KeyValuePair items, so
        /// DisplayMember "Value" shows the text and ValueMember "Key" makes SelectedValue the boxed
        /// enum. The getters below depend on this when they cast SelectedItem to KeyValuePair of
        /// the matching enum. Groups not listed here leave the combo as it was.
        /// </summary>
        public void BindWCOptions(Group group)
        {
            switch (group)
            {
                case Group.COND:
                case Group.Thermal:
                case Group.SAND:
                    {
                        Dictionary<WCOption, string> dictionary = new Dictionary<WCOption, string>();
                        dictionary.Add(WCOption.Hydro, EVRALIX.Utilities.GetDescription(WCOption.Hydro));
                        dictionary.Add(WCOption.Constant, EVRALIX.Utilities.GetDescription(WCOption.Constant));
                        dictionary.Add(WCOption.Linear, EVRALIX.Utilities.GetDescription(WCOption.Linear));
                        dictionary.Add(WCOption.Exponential, EVRALIX.Utilities.GetDescription(WCOption.Exponential));
                        cboOptions.DataSource = new BindingSource(dictionary, null);
                        cboOptions.DisplayMember = "Value";
                        cboOptions.ValueMember = "Key";
                        cboOptions.SelectedIndex = 0;
                        break;
                    }
                // Only this case binds BedOption keys, so afterwards the WCOption casts elsewhere
                // fail and fall back to their defaults.
                case Group.SedimentBed:
                    {
                        Dictionary<BedOption, string> dictionary = new Dictionary<BedOption, string>();
                        dictionary.Add(BedOption.Constant, EVRALIX.Utilities.GetDescription(BedOption.Constant));
                        dictionary.Add(BedOption.Exponential, EVRALIX.Utilities.GetDescription(BedOption.Exponential));
                        dictionary.Add(BedOption.Hydro, EVRALIX.Utilities.GetDescription(BedOption.Hydro));
                        cboOptions.DataSource = new BindingSource(dictionary, null);
                        cboOptions.DisplayMember = "Value";
                        cboOptions.ValueMember = "Key";
                        break;
                    }
                // ELAG offers only Hydro and Constant, so the Linear and Exponential text-box path
                // cannot be chosen from this binding.
                case Group.ELAG:
                    {
                        Dictionary<WCOption, string> dictionary = new Dictionary<WCOption, string>();
                        dictionary.Add(WCOption.Hydro, EVRALIX.Utilities.GetDescription(WCOption.Hydro));
                        dictionary.Add(WCOption.Constant, EVRALIX.Utilities.GetDescription(WCOption.Constant));
                        cboOptions.DataSource = new BindingSource(dictionary, null);
                        cboOptions.DisplayMember = "Value";
                        cboOptions.ValueMember = "Key";
                        cboOptions.SelectedIndex = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns Exponential when the combo is hidden or empty. There is no catch here, so the
        /// cast needs the combo to hold BedOption pairs, as the SedimentBed binding provides.
        /// </summary>
        private BedOption GetSelectedBedOption()
        {
            if (!cboOptions.Visible || cboOptions.SelectedItem == null)
            {
                return BedOption.Exponential;
            }
            return ((KeyValuePair<BedOption, string>)cboOptions.SelectedItem).Key;
        }

        /// <summary>
        /// Writes the layer choice into nLayer and, for some groups, the depth-percent level into
        /// fLayer. nLayer starts at -999, the same sentinel SetLayerOptionSelections skips for dye
        /// layers, and keeps it for any path that does not assign it.
        /// </summary>
        private void GetSelectedIndex(ref int nLayer, ref float fLayer)
        {
            nLayer = -999;
            Group @group = GetSelectedGroup();
            EVRALIX.EFDC.Parameter.Parameter parameter = (EVRALIX.EFDC.Parameter.Parameter)cboQuantity.SelectedItem;
            switch (@group)
            {
                case Group.Dye:
                    switch (parameter.ID)
                    {
                        case Parameters.DYEch1:
                        case Parameters.DYEch2:
                        case Parameters.DYEch3:
                        case Parameters.DYEch4:
                        case Parameters.DYEch5:
                        case Parameters.DYEch6:
                            // For dye channels, the position of cboExtra's selection is stored
                            // directly as the layer code.
                            nLayer = cboExtra.SelectedIndex;
                            break;
                    }
                    break;
                case Group.SedimentBed:
                    // In a vertical slice the bed is read at m_model.KB, whatever option is
                    // selected.
                    if (VPSlice)
                    {
                        nLayer = m_model.KB;
                    }
                    else
                    {
                        BedOption selectedBedOption = GetSelectedBedOption();
                        // Constant yields the level typed into nudOptions, for example 5 gives
                        // nLayer 5. Any other option stores the enum's integer value as the code.
                        nLayer = ((selectedBedOption == BedOption.Constant) ? ((int)nudOptions.Value) : ((int)selectedBedOption));
                    }
                    // float.TryParse sets fLayer to 0 when the text does not parse.
                    float.TryParse(txtOptions.Text, out fLayer);
                    break;
                case Group.SAND:
                    // SAND leaves nLayer at -999 and fLayer unchanged.
                    break;
                default:
                    // These two water-quality parameters are always taken at layer 1, and fLayer
                    // is not read for them.
                    if (@group == Group.WaterQuality && (parameter.ID == Parameters.SFL || parameter.ID == Parameters.RPEM))
                    {
                        nLayer = 1;
                        break;
                    }
                    if (VPSlice)
                    {
                        // Vertical slices use the grid's KC rather than the options combo.
                        nLayer = m_model.Grid.KC;
                        break;
                    }
                    WCOption wCOption = GetSelectedWCOption();
                    nLayer = ((wCOption == WCOption.Constant) ? ((int)nudOptions.Value) : ((int)wCOption));
                    float.TryParse(txtOptions.Text, out fLayer);
                    break;
            }
        }

        /// <summary>
        /// Returns Hydro when the combo is hidden or empty. The catch also handles the
        /// InvalidCastException raised when the combo holds BedOption pairs, because the two
        /// KeyValuePair types cannot unbox into each other.
        /// </summary>
        private WCOption GetSelectedWCOption()
        {
            try
            {
                if (!cboOptions.Visible || cboOptions.SelectedItem == null)
                {
                    return WCOption.Hydro;
                }
                KeyValuePair<WCOption, string> keyValuePair = (KeyValuePair<WCOption, string>)cboOptions.SelectedItem;
                return keyValuePair.Key;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return WCOption.Hydro;
            }
        }

        /// <summary>
        /// Rebuilds which option controls are visible from the current selection. Everything is
        /// hidden first, so Hydro and any unlisted option or group end with all three hidden.
        /// SetLayerOptionSelections calls this directly with null arguments, which works because
        /// sender and e are never read.
        /// </summary>
        private void cmbClassOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            Group group = GetSelectedGroup();
            nudOptions.Visible = false;
            lblOptions.Visible = false;
            txtOptions.Visible = false;
            switch (group)
            {
                case Group.SedimentBed:
                    // SelectedValue is the boxed Key, so the is-test tells which enum the combo is
                    // bound to before unboxing.
                    if (cboOptions.SelectedValue is BedOption)
                    {
                        BedOption bedOption = (BedOption)cboOptions.SelectedValue;
                        if (bedOption == BedOption.Constant)
                        {
                            // Constant shows the level picker. The depth-based options below show
                            // the percent text box instead.
                            lblOptions.Visible = true;
                            lblOptions.Text = "Constant Level:";
                            nudOptions.Visible = true;
                        }
                        else if (bedOption == BedOption.Thickness || bedOption == BedOption.Hyperbolic || bedOption == BedOption.Power)
                        {
                            lblOptions.Visible = true;
                            lblOptions.Text = "Level to Depth Percent (%):";
                            txtOptions.Visible = true;
                        }
                    }
                    break;
                case Group.WaterColumn:
                case Group.ELAG:
                case Group.SEDIMENT:
                case Group.COND:
                case Group.WaterQuality:
                case Group.Thermal:
                case Group.Toxics:
                case Group.GENERIC:
                    // Water-column groups can still see BedOption values if the combo was last
                    // bound for the sediment bed, so both enum types are handled.
                    if (cboOptions.SelectedValue is WCOption)
                    {
                        WCOption wCOption = (WCOption)cboOptions.SelectedValue;
                        if (wCOption == WCOption.Constant)
                        {
                            lblOptions.Visible = true;
                            lblOptions.Text = "Constant Level:";
                            nudOptions.Visible = true;
                        }
                        else if (wCOption == WCOption.Linear)
                        {
                            lblOptions.Visible = true;
                            lblOptions.Text = "Level to Depth Percent (%):";
                            txtOptions.Visible = true;
                        }
                        else if (wCOption == WCOption.Exponential)
                        {
                            lblOptions.Visible = true;
                            lblOptions.Text = "Level to Depth Percent (%):";
                            txtOptions.Visible = true;
                        }
                    }
                    else if (cboOptions.SelectedValue is BedOption)
                    {
                        BedOption bedOption = (BedOption)cboOptions.SelectedValue;
                        if (bedOption == BedOption.Constant)
                        {
                            lblOptions.Visible = true;
                            lblOptions.Text = "Constant Level:";
                            nudOptions.Visible = true;
                        }
                        else if (bedOption == BedOption.Thickness || bedOption == BedOption.Hyperbolic || bedOption == BedOption.Power)
                        {
                            lblOptions.Visible = true;
                            lblOptions.Text = "Level to Depth Percent (%):";
                            txtOptions.Visible = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps a combo position to its WCOption key. A hidden combo or an index outside 0 to
        /// Items.Count-1 gives Constant.
        /// </summary>
        private WCOption GetWCOptionFromID(int id)
        {
            if (!cboOptions.Visible || id < 0 || id >= cboOptions.Items.Count)
            {
                return WCOption.Constant;
            }
            return ((KeyValuePair<WCOption, string>)cboOptions.Items[id]).Key;
        }

        /// <summary>
        /// Restores the class controls from layer.ClassOption, the inverse of GetClassOption. Here
        /// 0 means the checkbox for all classes, a positive n selects item n-1, and -1 means
        /// average for the settle parameters. For example, ClassOption 3 selects cboSediment index
        /// 2.
        /// </summary>
        private void SetComboBoxSelections(EVRALIX.EFDC_Layer layer)
        {
            if (layer.Parameter == null)
            {
                return;
            }
            switch (layer.Parameter.ID)
            {
                case Parameters.SED:
                case Parameters.SND:
                case Parameters.ISS:
                case Parameters.BEDLOAD:
                case Parameters.SEDFLUX:
                    // The checkbox is hidden for SED, and its state is only restored when it is
                    // visible.
                    chkSediment.Visible = layer.Parameter.ID != Parameters.SED;
                    if (chkSediment.Visible)
                    {
                        chkSediment.Checked = layer.ClassOption == 0;
                    }
                    // The upper bound keeps index ClassOption-1 inside cboSediment's items.
                    if (layer.ClassOption > 0 && layer.ClassOption <= cboSediment.Items.Count)
                    {
                        cboSediment.SelectedIndex = layer.ClassOption - 1;
                    }
                    break;
                case Parameters.EFF:
                    chkSediment.Checked = layer.ClassOption == 0;
                    if (layer.ClassOption > 0)
                    {
                        cboClassWQ.SelectedIndex = layer.ClassOption - 1;
                    }
                    break;
                case Parameters.SSETTLE:
                case Parameters.BSETTLE:
                    chkClassTotal.Checked = layer.ClassOption == 0;
                    // When ClassOption is 0 or -1, exactly one of the two boxes ends checked. For
                    // positive values, both end unchecked and the class combo carries the choice.
                    chkClassAverage.Checked = layer.ClassOption == -1;
                    if (layer.ClassOption > 0)
                    {
                        cboClassWQ.SelectedIndex = layer.ClassOption - 1;
                    }
                    break;
                case Parameters.TOXCW:
                case Parameters.TOXCB:
                case Parameters.TOXCS:
                case Parameters.TOXPW:
                    chkSediment.Checked = layer.ClassOption == 0;
                    if (layer.ClassOption > 0 && layer.ClassOption <= cboSediment.Items.Count)
                    {
                        cboSediment.SelectedIndex = layer.ClassOption - 1;
                    }
                    // ToxicOption is used directly as a zero-based index.
                    cboToxic.SelectedIndex = layer.ToxicOption;
                    break;
                case Parameters.WASP1:
                case Parameters.WASP2:
                case Parameters.WASP3:
                case Parameters.WASP4:
                case Parameters.WASP5:
                case Parameters.WASP6:
                    if (layer.ClassOption < cboExtra.Items.Count)
                    {
                        // GetClassOption stores index 0 as -1, so -1 is mapped back to the first
                        // item here.
                        cboExtra.SelectedIndex = ((layer.ClassOption == -1) ? 0 : layer.ClassOption);
                    }
                    break;
            }
        }

        /// <summary>
        /// Restores cboOptions and its level controls from layer.LayerOption, then the fixed-time
        /// controls. For water-column groups, 0 is Hydro, a positive value is a constant level, -2
        /// is linear, -3 is exponential and -4 is computed. The first test reads the group from
        /// layer.Parameter, the later ones from layer.Group.
        /// </summary>
        private void SetLayerOptionSelections(EVRALIX.EFDC_Layer layer)
        {
            if (layer.Parameter == null)
            {
                return;
            }
            Group group = layer.Parameter.Group;
            if (group == Group.COND || group == Group.Thermal || group == Group.ELAG || group == Group.WaterQuality || group == Group.WaterColumn)
            {
                nudOptions.Visible = false;
                lblOptions.Visible = false;
                txtOptions.Visible = false;
                if (layer.LayerOption == 0)
                {
                    cboOptions.SelectedValue = WCOption.Hydro;
                }
                else if (layer.LayerOption > 0)
                {
                    lblOptions.Visible = true;
                    lblOptions.Text = "Constant Level:";
                    nudOptions.Visible = true;
                    cboOptions.SelectedValue = WCOption.Constant;
                    // This clamps the stored layer itself, not only the control. For example,
                    // LayerOption 12 with Maximum 10 becomes 10.
                    if (layer.LayerOption > nudOptions.Maximum)
                    {
                        layer.LayerOption = (int)nudOptions.Maximum;
                    }
                    // The picker is only set when the level is within the grid's KC. Otherwise it
                    // keeps its previous value.
                    if (layer.LayerOption <= m_model.Grid.KC)
                    {
                        nudOptions.Value = layer.LayerOption;
                    }
                }
                else if (layer.LayerOption == -2)
                {
                    lblOptions.Visible = true;
                    lblOptions.Text = "Level to Depth Percent (%):";
                    cboOptions.SelectedValue = WCOption.Linear;
                    // The stored Level is shown as text, and a null Level gives an empty box.
                    txtOptions.Text = ((layer.Level == null) ? "" : layer.Level.ToString());
                }
                else if (layer.LayerOption == -3)
                {
                    lblOptions.Visible = true;
                    lblOptions.Text = "Level to Depth Percent (%):";
                    cboOptions.SelectedValue = WCOption.Exponential;
                    txtOptions.Text = ((layer.Level == null) ? "" : layer.Level.ToString());
                }
                else if (layer.LayerOption == -4)
                {
                    cboOptions.SelectedValue = WCOption.Computed;
                }
                // Re-runs the visibility handler so the controls match the value just selected.
                // For Linear and Exponential, this is what shows txtOptions.
                cmbClassOptions_SelectedIndexChanged(null, null);
            }
            else if (layer.Group == Group.SedimentBed)
            {
                // The bed branch sets visibility itself and does not call the handler, so only the
                // constant case shows the label and picker.
                nudOptions.Visible = false;
                lblOptions.Visible = false;
                txtOptions.Visible = false;
                if (layer.LayerOption > 0)
                {
                    lblOptions.Visible = true;
                    lblOptions.Text = "Constant Level:";
                    nudOptions.Visible = true;
                    cboOptions.SelectedValue = BedOption.Constant;
                    // A bed level is only loaded into the picker when it does not exceed
                    // m_model.KB.
                    if (layer.LayerOption <= m_model.KB)
                    {
                        nudOptions.Value = layer.LayerOption;
                    }
                }
                else if (layer.LayerOption == -3)
                {
                    cboOptions.SelectedValue = BedOption.Exponential;
                }
                else if (layer.LayerOption == 0)
                {
                    cboOptions.SelectedValue = BedOption.Linear;
                }
                else if (layer.LayerOption == -2)
                {
                    cboOptions.SelectedValue = BedOption.Hydro;
                }
                else if (layer.LayerOption == -6)
                {
                    cboOptions.SelectedValue = BedOption.Hyperbolic;
                }
                else if (layer.LayerOption == -8)
                {
                    cboOptions.SelectedValue = BedOption.Thickness;
                }
            }
            else if (layer.Group == Group.Dye)
            {
                switch (layer.Parameter.ID)
                {
                    case Parameters.DYEch1:
                    case Parameters.DYEch2:
                    case Parameters.DYEch3:
                    case Parameters.DYEch4:
                    case Parameters.DYEch5:
                    case Parameters.DYEch6:
                        // -999 is the unset sentinel from GetSelectedIndex. Smaller codes are
                        // loaded as the cboExtra position when they are below its item count.
                        if (layer.LayerOption != -999 && layer.LayerOption < cboExtra.Items.Count)
                        {
                            cboExtra.SelectedIndex = layer.LayerOption;
                        }
                        break;
                }
            }
            // Runs for every layer with a parameter. The time text box and slider are enabled
            // exactly when fixed time is on.
            chkFixedTime.Checked = layer.FixedTime;
            txtTime.Enabled = chkFixedTime.Checked;
            tbarTime.Enabled = chkFixedTime.Checked;
        }

        /// <summary>
        /// Reads the enum key from cboBioUnit. Any failure, including a cast when the combo holds
        /// growth-factor pairs, returns Default.
        /// </summary>
        private WQBioUnitOptions GetUnitOptionsFromCombobox()
        {
            try
            {
                if (!cboBioUnit.Visible || cboBioUnit.SelectedItem == null)
                {
                    return WQBioUnitOptions.Default;
                }
                KeyValuePair<WQBioUnitOptions, string> keyValuePair = (KeyValuePair<WQBioUnitOptions, string>)cboBioUnit.SelectedItem;
                return keyValuePair.Key;
            }
            catch
            {
                return WQBioUnitOptions.Default;
            }
        }

        /// <summary>
        /// Reads the same cboBioUnit as GetUnitOptionsFromCombobox but as growth-factor keys. A
        /// hidden or empty combo, or any exception, gives Default.
        /// </summary>
        private WQBioGrowthFactorOptions GetGrowthOptionsFromCombobox()
        {
            try
            {
                if (!cboBioUnit.Visible || cboBioUnit.SelectedItem == null)
                {
                    return WQBioGrowthFactorOptions.Default;
                }
                KeyValuePair<WQBioGrowthFactorOptions, string> keyValuePair = (KeyValuePair<WQBioGrowthFactorOptions, string>)cboBioUnit.SelectedItem;
                return keyValuePair.Key;
            }
            catch
            {
                return WQBioGrowthFactorOptions.Default;
            }
        }

        /// <summary>
        /// Encodes the class controls into the code SetComboBoxSelections reads back. Parameters
        /// not listed give 0.
        /// </summary>
        private int GetClassOption()
        {
            int result = 0;
            switch (((EVRALIX.EFDC.Parameter.Parameter)cboQuantity.SelectedItem).ID)
            {
                case Parameters.SND:
                    result = 0;
                    break;
                case Parameters.ISS:
                case Parameters.BEDLOAD:
                case Parameters.TOXCW:
                case Parameters.TOXCB:
                case Parameters.SEDB:
                case Parameters.SNDB:
                case Parameters.TOXCS:
                case Parameters.TOXPW:
                    // A checked box means all classes, 0. Otherwise the zero-based selection is
                    // shifted by one, for example index 1 gives 2.
                    result = (chkSediment.Checked ? 0 : (cboSediment.SelectedIndex + 1));
                    break;
                case Parameters.SED:
                case Parameters.SEDFLUX:
                    // These ignore the checkbox. With no selection, index -1 gives 0.
                    result = cboSediment.SelectedIndex + 1;
                    break;
                case Parameters.EFF:
                    result = cboClassWQ.SelectedIndex + 1;
                    break;
                case Parameters.SSETTLE:
                case Parameters.BSETTLE:
                    // Average takes precedence over total when both boxes are checked.
                    if (chkClassAverage.Checked)
                    {
                        result = -1;
                    }
                    else if (chkClassTotal.Checked)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = cboClassWQ.SelectedIndex + 1;
                    }
                    break;
                case Parameters.WASP1:
                case Parameters.WASP2:
                case Parameters.WASP3:
                case Parameters.WASP4:
                case Parameters.WASP5:
                case Parameters.WASP6:
                    result = cboExtra.SelectedIndex;
                    // Position 0 is stored as -1, which SetComboBoxSelections maps back to
                    // position 0.
                    if (result == 0)
                    {
                        result = -1;
                    }
                    break;
                case Parameters.GEN1:
                    // Generic parameters store the position within cboQuantity itself.
                    result = cboQuantity.SelectedIndex;
                    break;
                case Parameters.ROC1CI:
                case Parameters.POC1CI:
                    // Unlike the other classes, this index is not shifted by 1. The check uses
                    // m_parameter, the parameter last set in cmbBioLayer_SelectedIndexChanged.
                    // Only POC1CI with the box checked gives -1.
                    result = ((m_parameter.ID != Parameters.POC1CI) ? cboSediment.SelectedIndex : (chkSediment.Checked ? -1 : cboSediment.SelectedIndex));
                    break;
            }
            return result;
        }

        /// <summary>
        /// Acts only when the drape-file radio button is checked. It enables the file input and
        /// disables the index picker.
        /// </summary>
        private void btnLnA_Click(object sender, EventArgs e)
        {
            if (rbDrapeFile.Checked)
            {
                txtDrapeFile.Enabled = true;
                btnBrowseDrape.Enabled = true;
                nudIJin.Enabled = false;
            }
        }

        /// <summary>
        /// Switches nudIJin to choosing a column in the range 1 to Grid.IC. An out-of-range value
        /// is reset to 1 before Maximum is lowered, because lowering Maximum alone would clamp it
        /// to IC. For example, 40 with IC 30 becomes 1.
        /// </summary>
        private void rbB_Click(object sender, EventArgs e)
        {
            if (rbLayers.Checked)
            {
                txtDrapeFile.Enabled = false;
                btnBrowseDrape.Enabled = false;
                nudIJin.Enabled = true;
                lblIJin.Text = "Column:";
                if (nudIJin.Value > m_model.Grid.IC)
                {
                    nudIJin.Value = 1m;
                }
                nudIJin.Maximum = m_model.Grid.IC;
            }
        }

        /// <summary>
        /// Same as the column handler, but the picker selects a row up to Grid.JC.
        /// </summary>
        private void rbC_Click(object sender, EventArgs e)
        {
            if (rbInterpolate.Checked)
            {
                txtDrapeFile.Enabled = false;
                btnBrowseDrape.Enabled = false;
                nudIJin.Enabled = true;
                lblIJin.Text = "Row:";
                if (nudIJin.Value > m_model.Grid.JC)
                {
                    nudIJin.Value = 1m;
                }
                nudIJin.Maximum = m_model.Grid.JC;
            }
        }

        /// <summary>
        /// For the generic group the combo selection is ignored and the model's GEN1 parameter is
        /// returned instead.
        /// </summary>
        private EVRALIX.EFDC.Parameter.Parameter GetSelectedParameter()
        {
            if (GetSelectedGroup() != Group.GENERIC)
            {
                return (EVRALIX.EFDC.Parameter.Parameter)cboQuantity.SelectedItem;
            }
            return m_model.GetParameter(Parameters.GEN1);
        }

        /// <summary>
        /// Runs when the quantity changes. It records m_parameter, arranges the controls for the
        /// parameter ID, and then restores selections from the current profile's layer when there
        /// is one.
        /// </summary>
        private void cmbBioLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_model == null || cboQuantity.SelectedItem == null)
            {
                return;
            }
            EVRALIX.EFDC.Parameter.Parameter parameter = (EVRALIX.EFDC.Parameter.Parameter)cboQuantity.SelectedItem;
            m_parameter = parameter;
            ArrangeParameterControls(parameter.ID);
            if (m_currentProfile != null && m_currentProfile.ViewLayer is EVRALIX.EFDC_Layer)
            {
                SetComboBoxSelections((EVRALIX.EFDC_Layer)m_currentProfile.ViewLayer);
                // In a vertical slice, GetSelectedIndex uses KB or KC instead of the option
                // controls, so the stored layer options are not restored.
                if (!VPSlice)
                {
                    SetLayerOptionSelections((EVRALIX.EFDC_Layer)m_currentProfile.ViewLayer);
                }
            }
        }

        /// <summary>
        /// Returns false when a profile in the list already shows a layer with the same parameter
        /// (compared with ==), layer, WQ, class and toxic options, and type. An empty list gives
        /// true.
        /// </summary>
        public bool IsValidLayer(List<ChartProfile> m_profiles, EVRALIX.EFDC_Layer layer)
        {
            bool flag = false;
            foreach (ChartProfile m_profile in m_profiles)
            {
                EVRALIX.EFDC_Layer eFDC_Layer = (m_profile.ViewLayer is EVRALIX.EFDC_Layer) ? ((EVRALIX.EFDC_Layer)m_profile.ViewLayer) : null;
                if (eFDC_Layer != null && eFDC_Layer.Parameter == layer.Parameter && eFDC_Layer.LayerOption == layer.LayerOption && eFDC_Layer.WQOption == layer.WQOption && eFDC_Layer.ClassOption == layer.ClassOption && eFDC_Layer.ToxicOption == layer.ToxicOption && eFDC_Layer.Type == layer.Type)
                {
                    flag = true;
                    // Two composite layers count as duplicates only if their base and secondary
                    // layers come from the same models.
                    if (eFDC_Layer is CompositeLayer && layer is CompositeLayer && ((CompositeLayer)(object)eFDC_Layer).BaseLayer.Model == ((CompositeLayer)(object)layer).BaseLayer.Model && ((CompositeLayer)(object)eFDC_Layer).SecondaryLayer.Model == ((CompositeLayer)(object)layer).SecondaryLayer.Model)
                    {
                        return false;
                    }
                    // Two plain layers that match are duplicates. A composite matched against a
                    // plain layer does not cause rejection.
                    if (flag && !(eFDC_Layer is CompositeLayer) && !(layer is CompositeLayer))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
