/*
 * Lays out the profile form's option panels for a chosen model parameter, resizes the form to fit
 * them, and fills the option controls from a layer's saved settings. ArrangeParameterControls
 * hides and left-aligns every optional panel, then switches on the parameter ID to stack zero or
 * more panels under grpParameter with PlaceGroupBox. The running "top" is carried from one
 * placement to the next, and its final value sets the add buttons, grpMain's height and the form
 * height. Several cases also call cmbParameter_SelectedIndexChanged and LoadLayerOptions, which
 * read m_selectedLayer and the item selected in cboQuantity. The VPSlice flag and the
 * m_groupSpacing gap shape every layout.
 */
using System;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmLProfile : Form
    {
        /// <summary>
        /// Populate the Form controls.
        /// </summary>
        /// <param name="parameterId"></param>
        void ArrangeParameterControls(EVRALIX.EFDC.Parameters parameterId)
        {
            // The switch below keys on this parameter's ID, and its Name is shown in cboQuantity,
            // so both come from the model's entry rather than from the argument alone.
            EVRALIX.EFDC.Parameter.Parameter parameter = m_model.GetParameter(parameterId);

            // Every option panel is hidden and re-aligned before the switch, so the layout starts
            // from the same state whatever parameter was shown before.
            grpSediment.Visible = false;
            grpOptions.Visible = false;
            grpExtra.Visible = false;
            grpMode.Visible = false;

            cboQuantity.Text = parameter.Name;
            cboQuantity.Enabled = true;

            // m_groupSpacing serves as both the left margin and the vertical gap between stacked
            // panels.
            grpSediment.Left = m_groupSpacing;
            grpOptions.Left = m_groupSpacing;
            grpExtra.Left = m_groupSpacing;
            grpMode.Left = m_groupSpacing;
            // txtOptions is put exactly over nudOptions, so the two occupy the same spot on the
            // form.
            txtOptions.Left = nudOptions.Left;
            txtOptions.Top = nudOptions.Top;

            pnlBioUnit.Visible = false;
            pnlBioUnit.Left = m_groupSpacing;
            grpTolerance.Visible = false;
            grpTolerance.Left = m_groupSpacing;
            grpValue.Visible = false;
            grpValue.Left = m_groupSpacing;
            grpWQ.Visible = false;
            grpWQ.Left = m_groupSpacing;
            // These two stay hidden for every parameter except the SSED_*_BOTTOM pair, which turns
            // them back on.
            cboToxic.Visible = false;
            lblNudOptions.Visible = false;
            // If no case places a panel, the buttons sit one gap below grpParameter. For example,
            // with Top 40, Height 60 and a gap of 8, top becomes 108.
            int top = grpParameter.Top + grpParameter.Height + m_groupSpacing;

            // The layer selector cannot go above the grid's KC. If the current Value is above the
            // new Maximum, NumericUpDown lowers the Value to the Maximum.
            nudOptions.Maximum = m_model.Grid.KC;

            // Both layer offsets use cboSediment.Height. The bottom-layer offset starts from
            // lblNudOptions, which is made visible only in the SSED_*_BOTTOM case.
            int layerTop = cboSediment.Top + cboSediment.Height + m_groupSpacing;
            // For example, with cboSediment.Top 20, lblNudOptions.Top 50, a combo height of 21 and
            // a gap of 8, layerTop is 49 and bottomLayerTop is 79. These offsets are passed as the
            // last argument of PlaceGroupBox for the grpOptions panel.
            int bottomLayerTop = lblNudOptions.Top + cboSediment.Height + m_groupSpacing;
            // Each case returns the new "top" from PlaceGroupBox, which places a panel below an
            // anchor control. Order matters: each later call uses the panel placed just before it
            // as its anchor.
            switch (parameter.ID)
            {
                // The thirteen SLICE_* IDs here fall through to the same break as the group below,
                // so none of them places a panel or calls the selection handler.
                case (EVRALIX.EFDC.Parameters.SLICE_AXFLUX):
                case (EVRALIX.EFDC.Parameters.SLICE_AUXFLUX):
                case (EVRALIX.EFDC.Parameters.SLICE_AZFLUX):
                case (EVRALIX.EFDC.Parameters.SLICE_RHOX):
                case (EVRALIX.EFDC.Parameters.SLICE_RHOY):
                case (EVRALIX.EFDC.Parameters.SLICE_RHOZ):
                case (EVRALIX.EFDC.Parameters.SLICE_U):
                case (EVRALIX.EFDC.Parameters.SLICE_V):
                case (EVRALIX.EFDC.Parameters.SLICE_W):
                case (EVRALIX.EFDC.Parameters.SLICE_CURVX):
                case (EVRALIX.EFDC.Parameters.SLICE_CURVY):
                case (EVRALIX.EFDC.Parameters.SLICE_QSQR):
                case (EVRALIX.EFDC.Parameters.SLICE_LSCALE):

                case (EVRALIX.EFDC.Parameters.WQ_ALGAE):
                case (EVRALIX.EFDC.Parameters.WQ_NEMATODE):
                case (EVRALIX.EFDC.Parameters.WQ_ROTIFER):
                case (EVRALIX.EFDC.Parameters.WQ_DAPHNIA):
                case (EVRALIX.EFDC.Parameters.WQ_DADULT):
                case (EVRALIX.EFDC.Parameters.WQ_ONISC):
                case (EVRALIX.EFDC.Parameters.CSED_WP_VR):
                case (EVRALIX.EFDC.Parameters.SSED_WP_VR):
                case (EVRALIX.EFDC.Parameters.WQ_SED_BURIAL):
                case (EVRALIX.EFDC.Parameters.HFLX_BAGS):
                case (EVRALIX.EFDC.Parameters.HFLX_CKES):
                case (EVRALIX.EFDC.Parameters.LPT_MASS):
                    // These parameters show no option panel, so the buttons stay directly below
                    // grpParameter.
                    break;
                // These sediment and velocity IDs get only grpSediment, and none at all under
                // VPSlice. The selection handler is then called with the ID after placement.
                case (EVRALIX.EFDC.Parameters.CSED_BQ_VE):
                case (EVRALIX.EFDC.Parameters.CSED_VDR_VE):
                case (EVRALIX.EFDC.Parameters.CSED_VDR_VR):
                case (EVRALIX.EFDC.Parameters.CSED_WS_VE):
                case (EVRALIX.EFDC.Parameters.CSED_WS_VR):
                case (EVRALIX.EFDC.Parameters.SSED_VDR_VE):
                case (EVRALIX.EFDC.Parameters.SSED_VDR_VR):
                case (EVRALIX.EFDC.Parameters.SSED_WS_VE):
                case (EVRALIX.EFDC.Parameters.SSED_WS_VR):
                case (EVRALIX.EFDC.Parameters.WQ_CURED):
                    // When VPSlice is set, grpSediment is never placed in any case. Panels that
                    // would follow it are anchored to grpParameter instead.
                    if (!VPSlice)
                        top = PlaceGroupBox(grpSediment, grpParameter, m_groupSpacing, 0);
                    // In most cases, placement comes before this handler call. LPT_WATERQUALITY is
                    // the exception and calls the handler first.
                    cmbParameter_SelectedIndexChanged(parameter.ID);
                    break;
                // The layer panel grpOptions goes below grpSediment, or directly below
                // grpParameter under VPSlice, and is passed layerTop. Because each call returns
                // the new top, the buttons end up below grpOptions.
                case (EVRALIX.EFDC.Parameters.SSED_VDR_TOP):
                case (EVRALIX.EFDC.Parameters.SSED_WS_TOP):
                    if (!VPSlice)
                    {
                        top = PlaceGroupBox(grpSediment, grpParameter, m_groupSpacing, 0);
                        top = PlaceGroupBox(grpOptions, grpSediment, m_groupSpacing, layerTop);
                    }
                    else
                        top = PlaceGroupBox(grpOptions, grpParameter, m_groupSpacing, layerTop);
                    cmbParameter_SelectedIndexChanged(parameter.ID);
                    break;
                // Like the TOP pair, except that these two pass bottomLayerTop instead of
                // layerTop, to leave room for the label they make visible.
                case (EVRALIX.EFDC.Parameters.SSED_VDR_BOTTOM):
                case (EVRALIX.EFDC.Parameters.SSED_WS_BOTTOM):
                    cboToxic.Visible = true;
                    lblNudOptions.Visible = true;
                    if (!VPSlice)
                    {
                        top = PlaceGroupBox(grpSediment, grpParameter, m_groupSpacing, 0);
                        top = PlaceGroupBox(grpOptions, grpSediment, m_groupSpacing, bottomLayerTop);
                    }
                    else
                        top = PlaceGroupBox(grpOptions, grpParameter, m_groupSpacing, bottomLayerTop);
                    cmbParameter_SelectedIndexChanged(parameter.ID);
                    break;
                // Same layout as the sediment group above: only grpSediment, unless VPSlice is
                // set.
                case (EVRALIX.EFDC.Parameters.SLICE_SALT):
                case (EVRALIX.EFDC.Parameters.SLICE_SFL):
                case (EVRALIX.EFDC.Parameters.SLICE_TEM):
                case (EVRALIX.EFDC.Parameters.SLICE_WPART):
                    if (!VPSlice)
                        top = PlaceGroupBox(grpSediment, grpParameter, m_groupSpacing, 0);
                    cmbParameter_SelectedIndexChanged(parameter.ID);
                    break;
                // Only grpSediment here as well.
                case (EVRALIX.EFDC.Parameters.DRIFTER_X):
                case (EVRALIX.EFDC.Parameters.DRIFTER_Y):
                    if (!VPSlice)
                        top = PlaceGroupBox(grpSediment, grpParameter, m_groupSpacing, 0);
                    cmbParameter_SelectedIndexChanged(parameter.ID);
                    break;
                // The two separate VPSlice tests give the same result as the if/else used for the
                // TOP pair: grpOptions at layerTop, below grpSediment or below grpParameter.
                case (EVRALIX.EFDC.Parameters.DRIFTER_Z):
                    if (!VPSlice)
                        top = PlaceGroupBox(grpSediment, grpParameter, m_groupSpacing, 0);
                    if (!VPSlice)
                        top = PlaceGroupBox(grpOptions, grpSediment, m_groupSpacing, layerTop);
                    else
                        top = PlaceGroupBox(grpOptions, grpParameter, m_groupSpacing, layerTop);
                    cmbParameter_SelectedIndexChanged(parameter.ID);
                    break;
                // DSD1 gets only grpSediment, while DSD2 to DSD4 also get grpOptions. For example,
                // with VPSlice set and DSD1 chosen, nothing is placed and top keeps its initial
                // value.
                case (EVRALIX.EFDC.Parameters.DSD1):
                case (EVRALIX.EFDC.Parameters.DSD2):
                case (EVRALIX.EFDC.Parameters.DSD3):
                case (EVRALIX.EFDC.Parameters.DSD4):
                    if (!VPSlice)
                    {
                        top = PlaceGroupBox(grpSediment, grpParameter, m_groupSpacing, 0);
                        if (parameter.ID != EVRALIX.EFDC.Parameters.DSD1)
                            top = PlaceGroupBox(grpOptions, grpSediment, m_groupSpacing, layerTop);
                    }
                    else if (parameter.ID != EVRALIX.EFDC.Parameters.DSD1)
                        top = PlaceGroupBox(grpOptions, grpParameter, m_groupSpacing, layerTop);
                    cmbParameter_SelectedIndexChanged(parameter.ID);
                    break;
                // Only grpSediment, unless VPSlice is set.
                case (EVRALIX.EFDC.Parameters.LPT_DIAM):
                case (EVRALIX.EFDC.Parameters.LPT_DENS):
                case (EVRALIX.EFDC.Parameters.LPT_FIRST):
                case (EVRALIX.EFDC.Parameters.LPT_LAST):
                case (EVRALIX.EFDC.Parameters.LPT_TOL):
                case (EVRALIX.EFDC.Parameters.LPT_RATE):
                case (EVRALIX.EFDC.Parameters.LPT_GRREG):
                case (EVRALIX.EFDC.Parameters.LPT_GRSAG):
                case (EVRALIX.EFDC.Parameters.LPT_PKREG):
                case (EVRALIX.EFDC.Parameters.LPT_RHREG):
                case (EVRALIX.EFDC.Parameters.LPT_DPREP):
                    if (!VPSlice)
                        top = PlaceGroupBox(grpSediment, grpParameter, m_groupSpacing, 0);
                    cmbParameter_SelectedIndexChanged(parameter.ID);
                    break;
                // Same two-panel layout as the TOP pair, with grpOptions at layerTop.
                case (EVRALIX.EFDC.Parameters.LPT_DEPO):
                case (EVRALIX.EFDC.Parameters.LPT_BLTH):
                    if (!VPSlice)
                    {
                        top = PlaceGroupBox(grpSediment, grpParameter, m_groupSpacing, 0);
                        top = PlaceGroupBox(grpOptions, grpSediment, m_groupSpacing, layerTop);
                    }
                    else
                        top = PlaceGroupBox(grpOptions, grpParameter, m_groupSpacing, layerTop);
                    cmbParameter_SelectedIndexChanged(parameter.ID);
                    break;
                // Here the handler runs and the layer's options are loaded before any panel is
                // placed. grpWQ is then stacked with offset 0 under grpSediment, or under
                // grpParameter when VPSlice is set.
                case (EVRALIX.EFDC.Parameters.LPT_WATERQUALITY):
                    cmbParameter_SelectedIndexChanged(parameter.ID);
                    if (parameter.ID == EVRALIX.EFDC.Parameters.LPT_WATERQUALITY)
                        LoadLayerOptions(m_selectedLayer);
                    if (!VPSlice)
                    {
                        top = PlaceGroupBox(grpSediment, grpParameter, m_groupSpacing, 0);
                        if (parameter.ID == EVRALIX.EFDC.Parameters.LPT_WATERQUALITY)
                            top = PlaceGroupBox(grpWQ, grpSediment, m_groupSpacing, 0);
                    }
                    else if (parameter.ID == EVRALIX.EFDC.Parameters.LPT_WATERQUALITY)
                        top = PlaceGroupBox(grpWQ, grpParameter, m_groupSpacing, 0);
                    break;
                case (EVRALIX.EFDC.Parameters.WQ_ALG):
                    // Only here is the layer panel placed first, with grpSediment stacked under it
                    // rather than above it.
                    top = PlaceGroupBox(grpOptions, grpParameter, m_groupSpacing, layerTop);
                    if (!VPSlice)
                        top = PlaceGroupBox(grpSediment, grpOptions, m_groupSpacing, 0);
                    cmbParameter_SelectedIndexChanged(parameter.ID);
                    break;
                // A filter panel with three choices. The list is cleared first, so calling this
                // again does not add duplicate items, and index 0 makes "Negative Only" the
                // default. No selection handler is called for these IDs.
                case (EVRALIX.EFDC.Parameters.WQ_AL):
                case (EVRALIX.EFDC.Parameters.WQ_CH):
                case (EVRALIX.EFDC.Parameters.WQ_MAC):
                case (EVRALIX.EFDC.Parameters.Salinity):
                    lblExtra.Text = "Constraints";
                    cboExtra.Items.Clear();
                    cboExtra.Items.Add("Negative Only");
                    cboExtra.Items.Add("Positive Only");
                    cboExtra.Items.Add("No Filter");
                    cboExtra.SelectedIndex = 0;
                    top = PlaceGroupBox(grpExtra, grpParameter, m_groupSpacing, 0);
                    break;
                // Uses the same grpExtra panel with a different label and list, and defaults to
                // index 0, "Lower Portion (<= 0)".
                case (EVRALIX.EFDC.Parameters.WQ_SAVact):
                    lblExtra.Text = "Optomized";
                    cboExtra.Items.Clear();
                    cboExtra.Items.Add("Lower Portion (<= 0)");
                    cboExtra.Items.Add("Upper Portion (> 0)");
                    cboExtra.Items.Add("All Values");
                    cboExtra.SelectedIndex = 0;
                    top = PlaceGroupBox(grpExtra, grpParameter, m_groupSpacing, 0);
                    // Only this case also moves cboMisc, to the bottom of the filter panel.
                    cboMisc.Top = top;
                    break;
                // Builds the same three-item constraint list as WQ_AL and the others.
                case (EVRALIX.EFDC.Parameters.WQ_SVact):
                    lblExtra.Text = "Constraints";
                    cboExtra.Items.Clear();
                    cboExtra.Items.Add("Negative Only");
                    cboExtra.Items.Add("Positive Only");
                    cboExtra.Items.Add("No Filter");
                    cboExtra.SelectedIndex = 0;
                    top = PlaceGroupBox(grpExtra, grpParameter, m_groupSpacing, 0);
                    break;
                // Unlike the other cases, the handler is given the method's argument parameterId
                // rather than parameter.ID. For SURFACE_CONC without VPSlice, grpSediment is
                // stacked under pnlBioUnit, so top ends below both panels.
                case (EVRALIX.EFDC.Parameters.SURFACE_CONC):
                case EVRALIX.EFDC.Parameters.WQ_BioGrowthFactor:
                case (EVRALIX.EFDC.Parameters.WQ_BioUnit):
                    cmbParameter_SelectedIndexChanged(parameterId);
                    LoadLayerOptions(m_selectedLayer);
                    top = PlaceGroupBox(pnlBioUnit, grpParameter, m_groupSpacing, 0);
                    // For WQ_BioGrowthFactor, or when VPSlice is set, only the pnlBioUnit panel
                    // is shown.
                    if (VPSlice || parameter.ID == EVRALIX.EFDC.Parameters.WQ_BioGrowthFactor)
                        break;
                    top = PlaceGroupBox(grpSediment, pnlBioUnit, m_groupSpacing, 0);
                    break;
                // The constraint list here has a fourth choice, "Value > 0", and still defaults to
                // "Negative Only".
                case (EVRALIX.EFDC.Parameters.WQ_Cohesive_Erosion):
                    lblExtra.Text = "Constraints";
                    cboExtra.Items.Clear();
                    cboExtra.Items.Add("Negative Only");
                    cboExtra.Items.Add("Positive Only");
                    cboExtra.Items.Add("No Filter");
                    cboExtra.Items.Add("Value > 0");
                    cboExtra.SelectedIndex = 0;
                    top = PlaceGroupBox(grpExtra, grpParameter, m_groupSpacing, 0);
                    break;
                // The tolerance panel is always placed. Its fields are filled only when the
                // selected layer is an LPTLayer.
                case (EVRALIX.EFDC.Parameters.LPT_SUBSTRATE):
                case (EVRALIX.EFDC.Parameters.LPT_CONC):
                case (EVRALIX.EFDC.Parameters.SURFACE_MAX):
                case (EVRALIX.EFDC.Parameters.SURFACE_AVG):
                case (EVRALIX.EFDC.Parameters.SURFACE_STD):
                case (EVRALIX.EFDC.Parameters.LPT_PARTICLEFILES):
                case (EVRALIX.EFDC.Parameters.LPT_CONCFILES):
                    top = PlaceGroupBox(grpTolerance, grpParameter, m_groupSpacing, 0);
                    // The "is" test is false for a null layer as well, so with no layer, or any
                    // other layer type, txtTolerance and chkUseTolerance keep whatever they showed
                    // before.
                    if (!(m_selectedLayer is EVRALIX.EFDC.LPTLayer))
                        break;
                    // The width is formatted with the current culture's number format.
                    txtTolerance.Text = ((EVRALIX.EFDC.LPTLayer)m_selectedLayer).ToleraceWid.ToString();
                    chkUseTolerance.Checked = ((EVRALIX.EFDC.LPTLayer)m_selectedLayer).UseTolerance;
                    break;
                // Each of these gets only the grpMode panel.
                case (EVRALIX.EFDC.Parameters.WQ_DOX):
                case (EVRALIX.EFDC.Parameters.WQ_NHX):
                case (EVRALIX.EFDC.Parameters.WQ_NOX):
                case (EVRALIX.EFDC.Parameters.WQ_DON):
                case (EVRALIX.EFDC.Parameters.WQ_PON):
                case (EVRALIX.EFDC.Parameters.WQ_P4D):
                case (EVRALIX.EFDC.Parameters.WQ_PH):
                case (EVRALIX.EFDC.Parameters.WQ_ALK):
                case (EVRALIX.EFDC.Parameters.WQ_CO2):
                case (EVRALIX.EFDC.Parameters.WQ_CACO3):
                case (EVRALIX.EFDC.Parameters.Temperature):
                case (EVRALIX.EFDC.Parameters.WQ_SATDO):
                case (EVRALIX.EFDC.Parameters.WQ_RESERVOIR):
                case (EVRALIX.EFDC.Parameters.WQ_FCB):
                case (EVRALIX.EFDC.Parameters.WQ_TIC):
                case (EVRALIX.EFDC.Parameters.WQ_SALINITY):
                case (EVRALIX.EFDC.Parameters.WQ_SPINAT):
                case (EVRALIX.EFDC.Parameters.WQ_CBOD):
                case (EVRALIX.EFDC.Parameters.WQ_CO2AQ):
                case (EVRALIX.EFDC.Parameters.WQ_CO2GAS):
                case (EVRALIX.EFDC.Parameters.WQ_CINORGC):
                case (EVRALIX.EFDC.Parameters.WQ_TN):
                case (EVRALIX.EFDC.Parameters.WQ_TP):
                    top = PlaceGroupBox(grpMode, grpParameter, m_groupSpacing, 0);
                    break;
                // The same layout as the list above: only grpMode.
                case (EVRALIX.EFDC.Parameters.WQ_DIAT):
                case (EVRALIX.EFDC.Parameters.WQ_GRN):
                case (EVRALIX.EFDC.Parameters.WQ_BLU):
                    top = PlaceGroupBox(grpMode, grpParameter, m_groupSpacing, 0);
                    break;
                // When this parameter's Group is Hydrodynamics, no panel is placed and the buttons
                // stay directly below grpParameter.
                case (EVRALIX.EFDC.Parameters.WQ_Sediment_Ced):
                    if (parameter.Group == EVRALIX.EFDC.Group.Hydrodynamics)
                        break;
                    top = PlaceGroupBox(grpMode, grpParameter, m_groupSpacing, 0);
                    break;
                // The value panel shows the model's IrradianceDepth as text.
                case (EVRALIX.EFDC.Parameters.WQ_ZEQUAL):
                case (EVRALIX.EFDC.Parameters.WQ_ZEQUAL_ALT):
                    top = PlaceGroupBox(grpValue, grpParameter, m_groupSpacing, 0);
                    txtValue.Text = m_model.IrradianceDepth.ToString();
                    break;
                // Any ID not listed above places no panel, so top keeps its initial value.
                default:
                    break;
            }
            // Both add buttons share the final top, so they sit in one row below the last panel
            // placed.
            btnAddPredefined.Top = top;
            btnAddUser.Top = top;
            // grpMain is resized to end one gap below the buttons. For example, with top 108, a
            // button height of 25 and a gap of 8, the height becomes 141.
            grpMain.Height = btnAddUser.Top + btnAddUser.Height + m_groupSpacing;
            // The form's content height is whichever bottom is lower, grpMain or grpProfiles,
            // plus one gap.
            top = Math.Max(grpMain.Top + grpMain.Height, grpProfiles.Top + grpProfiles.Height) + m_groupSpacing;
            // The frame size (title bar and borders) is the outer height minus the client height.
            // Adding it back makes the client area fit the content. For example, with an outer
            // height of 500, a client height of 461, top 300, btnClose height 30 and
            // m_bottomPad 10, the new height is 39 + 300 + 30 + 10 = 379.
            m_ncHeight = this.Height - this.ClientRectangle.Height;
            this.Height = m_ncHeight + top + btnClose.Height + m_bottomPad;
        }
        /// <summary>
        /// Initalize the option controls from the layer data.
        /// </summary>
        /// <param name="layer"></param>
        void LoadLayerOptions(EVRALIX.EFDC_Layer layer)
        {
            // With a null layer, the method returns and every option control keeps its current
            // state.
            if (null == layer)
                return;
            // This depends on the name combo box (cboQuantity) holding Parameter objects. With
            // nothing selected, no option is loaded.
            EVRALIX.EFDC.Parameter.Parameter selected = (EVRALIX.EFDC.Parameter.Parameter)cboQuantity.SelectedItem;
            if (null != selected)
            {
                // The water-quality branch checks the parameter selected in the combo. The
                // bio-unit branches below check the layer's own Parameter instead.
                if (selected.ID == EVRALIX.EFDC.Parameters.LPT_WATERQUALITY)
                {
                    // WQOption 0, 1 and 2 select the value, time and cutoff radio buttons. Any
                    // other number leaves the radio buttons unchanged, and only cutoff mode fills
                    // txtDOCutoff.
                    if (layer.WQOption == 0)
                        rbWQValue.Checked = true;
                    else if (layer.WQOption == 1)
                        rbWQTime.Checked = true;
                    else if (layer.WQOption == 2)
                    {
                        rbWQCutoff.Checked = true;
                        txtDOCutoff.Text = layer.DOCutoff.ToString();
                    }
                    // Returning here keeps the bio-unit branches below from also running for a
                    // water-quality layer.
                    return;
                }
                if (layer.Parameter.ID == EVRALIX.EFDC.Parameters.WQ_BioUnit || layer.Parameter.ID == EVRALIX.EFDC.Parameters.WQ_BioGrowthFactor)
                {
                    // The stored integer WQOption is cast to WQBioUnitOptions and used as the
                    // combo's selected value, for both WQ_BioUnit and WQ_BioGrowthFactor layers.
                    cboBioUnit.SelectedValue = (EVRALIX.EFDC.WQBioUnitOptions)layer.WQOption;
                    return;
                }
                // SURFACE_CONC layers use the same combo, but the number is cast to
                // WQBioGrowthFactorOptions. For example, a WQOption of 1 becomes that enum's
                // member whose underlying value is 1.
                if (layer.Parameter.ID == EVRALIX.EFDC.Parameters.SURFACE_CONC)
                    cboBioUnit.SelectedValue = (EVRALIX.EFDC.WQBioGrowthFactorOptions)layer.WQOption;
            }
        }
    }
}
