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
            // Lays out the option panels for the chosen parameter and resizes the form. Every
            // panel is first hidden and moved to the left margin, then only the ones this
            // parameter needs are stacked one below another. The running value "top" tracks the
            // bottom of the last panel placed, and the buttons and the form height follow from it.
            EVRALIX.EFDC.Parameter.Parameter parameter = m_model.GetParameter(parameterId);

            // All option panels start hidden so that none from an earlier parameter stays on
            // screen. Any panel a case below does not place remains hidden.
            pKMpIzgjVk3.Visible = false;
            zqZpdNFolhk.Visible = false;
            eG2pdZ0nN8P.Visible = false;
            fuqpdvE5tOf.Visible = false;

            g6IpdhxH7f1.Text = parameter.Name;
            g6IpdhxH7f1.Enabled = true;

            // XhApIBdE5M2 serves as both the left margin and the vertical gap between stacked
            // panels.
            pKMpIzgjVk3.Left = XhApIBdE5M2;
            zqZpdNFolhk.Left = XhApIBdE5M2;
            eG2pdZ0nN8P.Left = XhApIBdE5M2;
            fuqpdvE5tOf.Left = XhApIBdE5M2;
            // VL3pdmfg1be is put exactly over N8NpdDsF4Sq, so the two occupy the same spot on the
            // form.
            VL3pdmfg1be.Left = N8NpdDsF4Sq.Left;
            VL3pdmfg1be.Top = N8NpdDsF4Sq.Top;

            hsnpK796s7S.Visible = false;
            hsnpK796s7S.Left = XhApIBdE5M2;
            iaPpdMWXhY8.Visible = false;
            iaPpdMWXhY8.Left = XhApIBdE5M2;
            gPQpdGx6Qhs.Visible = false;
            gPQpdGx6Qhs.Left = XhApIBdE5M2;
            GyVpdWSGq6X.Visible = false;
            GyVpdWSGq6X.Left = XhApIBdE5M2;
            Eaipd6YyyOR.Visible = false;
            Hf2pdeQH2gS.Visible = false;
            // If no case places a panel, the buttons sit one gap below V5Rpd9m9tWM. For example,
            // with Top 40, Height 60 and a gap of 8, top becomes 108.
            int top = V5Rpd9m9tWM.Top + V5Rpd9m9tWM.Height + XhApIBdE5M2;

            // The largest layer value the user can pick is the grid's KC.
            N8NpdDsF4Sq.Maximum = (decimal)m_model.Grid.KC;

            // Both layer offsets use MdMpdxNj3HS.Height. The bottom-layer offset starts from
            // Hf2pdeQH2gS, which is made visible only in the SSED_*_BOTTOM case.
            int layerTop = MdMpdxNj3HS.Top + MdMpdxNj3HS.Height + XhApIBdE5M2;
            int bottomLayerTop = Hf2pdeQH2gS.Top + MdMpdxNj3HS.Height + XhApIBdE5M2;
            // Each case returns the new "top" from nf4pwuxYsPU, which places a panel below an
            // anchor control. Order matters: each later call uses the panel placed just before it
            // as its anchor.
            switch (parameter.ID)
            {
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
                    // V5Rpd9m9tWM.
                    break;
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
                    // When VPSlice is set, pKMpIzgjVk3 is never placed in any case. Panels that
                    // would follow it are anchored to V5Rpd9m9tWM instead.
                    if (!VPSlice)
                        top = nf4pwuxYsPU(pKMpIzgjVk3, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    Q9ypwT7oCtp(parameter.ID);
                    break;
                case (EVRALIX.EFDC.Parameters.SSED_VDR_TOP):
                case (EVRALIX.EFDC.Parameters.SSED_WS_TOP):
                    if (!VPSlice)
                    {
                        top = nf4pwuxYsPU(pKMpIzgjVk3, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                        top = nf4pwuxYsPU(zqZpdNFolhk, pKMpIzgjVk3, XhApIBdE5M2, layerTop);
                    }
                    else
                        top = nf4pwuxYsPU(zqZpdNFolhk, V5Rpd9m9tWM, XhApIBdE5M2, layerTop);
                    Q9ypwT7oCtp(parameter.ID);
                    break;
                case (EVRALIX.EFDC.Parameters.SSED_VDR_BOTTOM):
                case (EVRALIX.EFDC.Parameters.SSED_WS_BOTTOM):
                    // Only the bottom-layer variants show these two controls, which bottomLayerTop
                    // is measured from.
                    Eaipd6YyyOR.Visible = true;
                    Hf2pdeQH2gS.Visible = true;
                    if (!VPSlice)
                    {
                        top = nf4pwuxYsPU(pKMpIzgjVk3, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                        top = nf4pwuxYsPU(zqZpdNFolhk, pKMpIzgjVk3, XhApIBdE5M2, bottomLayerTop);
                    }
                    else
                        top = nf4pwuxYsPU(zqZpdNFolhk, V5Rpd9m9tWM, XhApIBdE5M2, bottomLayerTop);
                    Q9ypwT7oCtp(parameter.ID);
                    break;
                case (EVRALIX.EFDC.Parameters.SLICE_SALT):
                case (EVRALIX.EFDC.Parameters.SLICE_SFL):
                case (EVRALIX.EFDC.Parameters.SLICE_TEM):
                case (EVRALIX.EFDC.Parameters.SLICE_WPART):
                    if (!VPSlice)
                        top = nf4pwuxYsPU(pKMpIzgjVk3, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    Q9ypwT7oCtp(parameter.ID);
                    break;
                case (EVRALIX.EFDC.Parameters.DRIFTER_X):
                case (EVRALIX.EFDC.Parameters.DRIFTER_Y):
                    if (!VPSlice)
                        top = nf4pwuxYsPU(pKMpIzgjVk3, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    Q9ypwT7oCtp(parameter.ID);
                    break;
                case (EVRALIX.EFDC.Parameters.DRIFTER_Z):
                    if (!VPSlice)
                        top = nf4pwuxYsPU(pKMpIzgjVk3, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    if (!VPSlice)
                        top = nf4pwuxYsPU(zqZpdNFolhk, pKMpIzgjVk3, XhApIBdE5M2, layerTop);
                    else
                        top = nf4pwuxYsPU(zqZpdNFolhk, V5Rpd9m9tWM, XhApIBdE5M2, layerTop);
                    Q9ypwT7oCtp(parameter.ID);
                    break;
                case (EVRALIX.EFDC.Parameters.DSD1):
                case (EVRALIX.EFDC.Parameters.DSD2):
                case (EVRALIX.EFDC.Parameters.DSD3):
                case (EVRALIX.EFDC.Parameters.DSD4):
                    if (!VPSlice)
                    {
                        top = nf4pwuxYsPU(pKMpIzgjVk3, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                        // DSD1 shows no layer panel; DSD2 to DSD4 add the layer panel under the
                        // first one.
                        if (parameter.ID != EVRALIX.EFDC.Parameters.DSD1)
                            top = nf4pwuxYsPU(zqZpdNFolhk, pKMpIzgjVk3, XhApIBdE5M2, layerTop);
                    }
                    else if (parameter.ID != EVRALIX.EFDC.Parameters.DSD1)
                        top = nf4pwuxYsPU(zqZpdNFolhk, V5Rpd9m9tWM, XhApIBdE5M2, layerTop);
                    Q9ypwT7oCtp(parameter.ID);
                    break;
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
                        top = nf4pwuxYsPU(pKMpIzgjVk3, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    Q9ypwT7oCtp(parameter.ID);
                    break;
                case (EVRALIX.EFDC.Parameters.LPT_DEPO):
                case (EVRALIX.EFDC.Parameters.LPT_BLTH):
                    if (!VPSlice)
                    {
                        top = nf4pwuxYsPU(pKMpIzgjVk3, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                        top = nf4pwuxYsPU(zqZpdNFolhk, pKMpIzgjVk3, XhApIBdE5M2, layerTop);
                    }
                    else
                        top = nf4pwuxYsPU(zqZpdNFolhk, V5Rpd9m9tWM, XhApIBdE5M2, layerTop);
                    Q9ypwT7oCtp(parameter.ID);
                    break;
                case (EVRALIX.EFDC.Parameters.LPT_WATERQUALITY):
                    Q9ypwT7oCtp(parameter.ID);
                    // This check is always true inside this case. The layer options load before
                    // layout, so the saved selections are set before the panel is shown.
                    if (parameter.ID == EVRALIX.EFDC.Parameters.LPT_WATERQUALITY)
                        LoadLayerOptions(h9kpIUvtRYV);
                    if (!VPSlice)
                    {
                        top = nf4pwuxYsPU(pKMpIzgjVk3, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                        if (parameter.ID == EVRALIX.EFDC.Parameters.LPT_WATERQUALITY)
                            top = nf4pwuxYsPU(GyVpdWSGq6X, pKMpIzgjVk3, XhApIBdE5M2, 0);
                    }
                    else if (parameter.ID == EVRALIX.EFDC.Parameters.LPT_WATERQUALITY)
                        top = nf4pwuxYsPU(GyVpdWSGq6X, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    break;
                case (EVRALIX.EFDC.Parameters.WQ_ALG):
                    // Only here is the layer panel placed first, with pKMpIzgjVk3 stacked under it
                    // rather than above it.
                    top = nf4pwuxYsPU(zqZpdNFolhk, V5Rpd9m9tWM, XhApIBdE5M2, layerTop);
                    if (!VPSlice)
                        top = nf4pwuxYsPU(pKMpIzgjVk3, zqZpdNFolhk, XhApIBdE5M2, 0);
                    Q9ypwT7oCtp(parameter.ID);
                    break;
                case (EVRALIX.EFDC.Parameters.WQ_AL):
                case (EVRALIX.EFDC.Parameters.WQ_CH):
                case (EVRALIX.EFDC.Parameters.WQ_MAC):
                case (EVRALIX.EFDC.Parameters.Salinity):
                    // The filter list is rebuilt on every call so that items from another
                    // parameter do not pile up. Index 0 is chosen by default.
                    h7Fpdn2an5G.Text = "Constraints";
                    ohtpd7QPCP6.Items.Clear();
                    ohtpd7QPCP6.Items.Add("Negative Only");
                    ohtpd7QPCP6.Items.Add("Positive Only");
                    ohtpd7QPCP6.Items.Add("No Filter");
                    ohtpd7QPCP6.SelectedIndex = 0;
                    top = nf4pwuxYsPU(eG2pdZ0nN8P, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    break;
                case (EVRALIX.EFDC.Parameters.WQ_SAVact):
                    h7Fpdn2an5G.Text = "Optomized";
                    ohtpd7QPCP6.Items.Clear();
                    ohtpd7QPCP6.Items.Add("Lower Portion (<= 0)");
                    ohtpd7QPCP6.Items.Add("Upper Portion (> 0)");
                    ohtpd7QPCP6.Items.Add("All Values");
                    ohtpd7QPCP6.SelectedIndex = 0;
                    top = nf4pwuxYsPU(eG2pdZ0nN8P, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    // Only this case also moves VmSpdwdYj3d, to the bottom of the filter panel.
                    VmSpdwdYj3d.Top = top;
                    break;
                case (EVRALIX.EFDC.Parameters.WQ_SVact):
                    h7Fpdn2an5G.Text = "Constraints";
                    ohtpd7QPCP6.Items.Clear();
                    ohtpd7QPCP6.Items.Add("Negative Only");
                    ohtpd7QPCP6.Items.Add("Positive Only");
                    ohtpd7QPCP6.Items.Add("No Filter");
                    ohtpd7QPCP6.SelectedIndex = 0;
                    top = nf4pwuxYsPU(eG2pdZ0nN8P, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    break;
                case (EVRALIX.EFDC.Parameters.SURFACE_CONC):
                case EVRALIX.EFDC.Parameters.WQ_BioGrowthFactor:
                case (EVRALIX.EFDC.Parameters.WQ_BioUnit):
                    Q9ypwT7oCtp(parameterId);
                    LoadLayerOptions(h9kpIUvtRYV);
                    top = nf4pwuxYsPU(hsnpK796s7S, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    // For WQ_BioGrowthFactor, or when VPSlice is set, only the hsnpK796s7S panel
                    // is shown.
                    if (VPSlice || parameter.ID == EVRALIX.EFDC.Parameters.WQ_BioGrowthFactor)
                        break;
                    top = nf4pwuxYsPU(pKMpIzgjVk3, hsnpK796s7S, XhApIBdE5M2, 0);
                    break;
                case (EVRALIX.EFDC.Parameters.WQ_Cohesive_Erosion):
                    h7Fpdn2an5G.Text = "Constraints";
                    ohtpd7QPCP6.Items.Clear();
                    ohtpd7QPCP6.Items.Add("Negative Only");
                    ohtpd7QPCP6.Items.Add("Positive Only");
                    ohtpd7QPCP6.Items.Add("No Filter");
                    ohtpd7QPCP6.Items.Add("Value > 0");
                    ohtpd7QPCP6.SelectedIndex = 0;
                    top = nf4pwuxYsPU(eG2pdZ0nN8P, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    break;
                case (EVRALIX.EFDC.Parameters.LPT_SUBSTRATE):
                case (EVRALIX.EFDC.Parameters.LPT_CONC):
                case (EVRALIX.EFDC.Parameters.SURFACE_MAX):
                case (EVRALIX.EFDC.Parameters.SURFACE_AVG):
                case (EVRALIX.EFDC.Parameters.SURFACE_STD):
                case (EVRALIX.EFDC.Parameters.LPT_PARTICLEFILES):
                case (EVRALIX.EFDC.Parameters.LPT_CONCFILES):
                    top = nf4pwuxYsPU(iaPpdMWXhY8, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    // The tolerance fields are filled only when the current layer is an LPTLayer.
                    // Otherwise the panel is shown with whatever it already holds.
                    if (!(h9kpIUvtRYV is EVRALIX.EFDC.LPTLayer))
                        break;
                    bP6pdfdEOMF.Text = ((EVRALIX.EFDC.LPTLayer)h9kpIUvtRYV).ToleraceWid.ToString();
                    mTbpdzqKeBR.Checked = ((EVRALIX.EFDC.LPTLayer)h9kpIUvtRYV).UseTolerance;
                    break;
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
                    top = nf4pwuxYsPU(fuqpdvE5tOf, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    break;
                case (EVRALIX.EFDC.Parameters.WQ_DIAT):
                case (EVRALIX.EFDC.Parameters.WQ_GRN):
                case (EVRALIX.EFDC.Parameters.WQ_BLU):
                    top = nf4pwuxYsPU(fuqpdvE5tOf, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    break;
                case (EVRALIX.EFDC.Parameters.WQ_Sediment_Ced):
                    // In the Dynamics group, no panel is shown for this parameter.
                    if ((EVRALIX.EFDC.WQConstituents.ConstituentOrganization)parameter.Group == EVRALIX.EFDC.WQConstituents.ConstituentOrganization.Dynamics)
                        break;
                    top = nf4pwuxYsPU(fuqpdvE5tOf, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    break;
                case (EVRALIX.EFDC.Parameters.WQ_ZEQUAL):
                case (EVRALIX.EFDC.Parameters.WQ_ZEQUAL_ALT):
                    top = nf4pwuxYsPU(gPQpdGx6Qhs, V5Rpd9m9tWM, XhApIBdE5M2, 0);
                    A39pdjiDv1e.Text = m_model.IrradianceDepth.ToString();
                    break;
                default:
                    break;
            }
            // Two controls are placed at the final "top". The container is then sized to reach the
            // lower of the two plus one gap.
            C7RpIovYHWU.Top = top;
            I5lpdBCdVLi.Top = top;
            KjvpIdm1Rog.Height = I5lpdBCdVLi.Top + I5lpdBCdVLi.Height + XhApIBdE5M2;
            // The form's content height is whichever bottom is lower, KjvpIdm1Rog or JBvpIwDBiiR,
            // plus one gap.
            top = Math.Max(KjvpIdm1Rog.Top + KjvpIdm1Rog.Height, JBvpIwDBiiR.Top + JBvpIwDBiiR.Height) + XhApIBdE5M2;
            // The frame size (title bar and borders) is the outer height minus the client height.
            // Adding it back makes the client area fit the content. For example, with an outer
            // height of 500, a client height of 461, top 300, eNWpIyBvSsO height 30 and
            // jwDpIP4nK5x 10, the new height is 39 + 300 + 30 + 10 = 379.
            tiYpIxIfbgX = this.Height - this.ClientRectangle.Height;
            this.Height = tiYpIxIfbgX + top + eNWpIyBvSsO.Height + jwDpIP4nK5x;
        }
        /// <summary>
        /// Initalize the option controls from the layer data.
        /// </summary>
        /// <param name="layer"></param>
        void LoadLayerOptions(EVRALIX.EFDC_Layer layer)
        {
            // With no layer, the controls keep their current values.
            if (null == layer)
                return;
            // This depends on the name combo box (g6IpdhxH7f1) holding Parameter objects. With
            // nothing selected, no option is loaded.
            EVRALIX.EFDC.Parameter.Parameter selected = (EVRALIX.EFDC.Parameter.Parameter)g6IpdhxH7f1.SelectedItem;
            if (null != selected)
            {
                if (selected.ID == EVRALIX.EFDC.Parameters.LPT_WATERQUALITY)
                {
                    // Only WQOption values 0, 1 and 2 select a radio button; any other value
                    // leaves them as they are. The DO cutoff text is filled only for option 2.
                    if (layer.WQOption == 0)
                        KeWpdq1e5sH.Checked = true;
                    else if (layer.WQOption == 1)
                        x4dpdig6Rg5.Checked = true;
                    else if (layer.WQOption == 2)
                    {
                        DAZpdrsMDuN.Checked = true;
                        M5gpdsnGU78.Text = layer.DOCutoff.ToString();
                    }
                    return;
                }
                // These checks use the layer's own parameter, not the selected one. WQOption is
                // read as a WQBioUnitOptions value for both the bio-unit and growth-factor
                // parameters.
                if (layer.Parameter.ID == EVRALIX.EFDC.Parameters.WQ_BioUnit || layer.Parameter.ID == EVRALIX.EFDC.Parameters.WQ_BioGrowthFactor)
                {
                    BURpKVtGmHx.SelectedValue = (EVRALIX.EFDC.WQBioUnitOptions)layer.WQOption;
                    return;
                }
                // For SURFACE_CONC, the same WQOption number is read as a WQBioGrowthFactorOptions
                // value.
                if (layer.Parameter.ID == EVRALIX.EFDC.Parameters.SURFACE_CONC)
                    BURpKVtGmHx.SelectedValue = (EVRALIX.EFDC.WQBioGrowthFactorOptions)layer.WQOption;
            }
        }
    }
}
