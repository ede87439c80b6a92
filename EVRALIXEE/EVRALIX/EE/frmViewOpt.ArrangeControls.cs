/*
 * Lays out the view-options form for one parameter by resetting every option group and then
 * stacking only the groups that parameter needs below the lblEgg label. A switch on the parameter
 * ID places each group under the previous one through PositionControlBelow, and its return value
 * is kept in nextTop. Some cases also fill combo boxes, set label texts, or call
 * LoadParameterValues and SetupTargetOptions, and many skip the layer group when m_isSingleLayer
 * is set. After the switch, the main panel and the button panel move to the final nextTop, and the
 * form height is recomputed so the form fits the stacked content. The method reads and writes
 * shared form state: m_model, m_isSingleLayer and the nudIndex maximum, which is reset on every
 * call.
 */
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmViewOpt : Form
    {


        private void ArrangeControls(Parameter parameter)
        {
            // A null parameter returns before any control is hidden or moved, so the form keeps
            // whatever layout and texts the previous call left.
            if (parameter == null) {
                return;
            }

            // The nudIndex bound is taken from the grid's KC on every call; only the OUTPUTyn
            // branch replaces it later, with the output array's time-step count, so every other
            // parameter gets the KC bound.
            nudIndex.Maximum = m_model.Grid.KC;


            // Every option group is hidden first so that groups from an earlier parameter don't
            // linger; lblEgg is never hidden and always stays at the top. In this method an
            // explicit Visible = true appears only for grpExtra (WQ19) and grpValue (coordinate
            // and drifter IDs).
            grpValue.Visible = false;
            grpRange.Visible = false;
            grpLayer.Visible = false;
            grpGridOption.Visible = false;
            grpUnits.Visible = false;
            grpOption1.Visible = false;
            grpOption2.Visible = false;
            grpDataSet.Visible = false;
            grpClass.Visible = false;
            grpTarget.Visible = false;
            grpChannel.Visible = false;
            grpToxic.Visible = false;
            grpExtra.Visible = false;
            grpClasses.Visible = false;

            // Despite its name, gapHorizontal serves both as the left margin and as the vertical
            // spacing between stacked controls; gapVertical only enters the width and height sums
            // at the end.
            int gapVertical = 3;
            int gapHorizontal = 5;
            // Giving the label and all groups the same left edge of 5 makes them form a single
            // column, so layout only has to manage each control's top.
            lblEgg.Left = gapHorizontal;
            grpValue.Left = gapHorizontal;
            grpRange.Left = gapHorizontal;
            grpLayer.Left = gapHorizontal;
            grpGridOption.Left = gapHorizontal;
            grpUnits.Left = gapHorizontal;
            grpOption1.Left = gapHorizontal;
            grpOption2.Left = gapHorizontal;
            grpDataSet.Left = gapHorizontal;
            grpClass.Left = gapHorizontal;
            grpTarget.Left = gapHorizontal;
            grpChannel.Left = gapHorizontal;
            grpToxic.Left = gapHorizontal;
            grpExtra.Left = gapHorizontal;
            grpClasses.Left = gapHorizontal;

            //condition 1: Channel number
            grpChannel.Text = "频道";

            // Form width follows the label width, for example a 200-pixel lblEgg gives 200 + 6 +
            // 10 + 10 = 226.
            this.Width = lblEgg.Width + 2 * gapVertical + 2 * gapHorizontal + 10;
            int nextTop = 0;

            // The label sits 5 pixels from the top, and nextTop starts just under it; for a label
            // 20 high, nextTop is 5 + 20 + 10 = 35. This value is the fallback kept by the default
            // case and by every early break that places nothing.
            lblEgg.Top = gapHorizontal;
            nextTop = lblEgg.Top + lblEgg.Height + 2 * gapHorizontal;

            // These texts and the checkbox visibility are restored here because the Drifter and
            // DrifterGroup branch changes them. Other state set in branches, such as lblChannel
            // text, cmbChannel items, lblUnits text, chkCondition.Checked and lblChangeTo.Left, is
            // not restored and keeps its last value.
            grpTarget.Text = "目标值";
            lblChangeTo.Text = "变更至";
            chkCondition.Text = "条件";
            chkCondition.Visible = true;

            // Each case chooses which groups appear and in what order, passing the control, its
            // anchor and the gap to PositionControlBelow. The last call in a case decides nextTop
            // and so where the main panel lands. IDs not listed fall to default and show only the
            // label.
            switch (parameter.ID)
            {
                case Parameters.GridMap:
                    // Only the grid option group is shown, directly under the label.
                    nextTop = PositionControlBelow(grpGridOption, lblEgg, gapHorizontal, 0);
                    break;

                case Parameters.Depth:
                case Parameters.BottomElevation:
                case Parameters.WaterSurface:
                case Parameters.Boundary02:
                case Parameters.Boundary03:
                case Parameters.Boundary04:
                case Parameters.Boundary05:
                case Parameters.Boundary06:
                case Parameters.Boundary07:
                case Parameters.Boundary11:
                case Parameters.Boundary12:
                case Parameters.Boundary13:
                case Parameters.Boundary14:
                case Parameters.Boundary15:
                case Parameters.Boundary16:
                case Parameters.Boundary17:
                case Parameters.Boundary18:
                case Parameters.Boundary20:
                case Parameters.Boundary21:
                case Parameters.Hydro04:
                case Parameters.Hydro05:
                case Parameters.Hydro06:
                case Parameters.Hydro51:
                case Parameters.Hydro60:
                case Parameters.Hydro61:
                case Parameters.Hydro62:
                case Parameters.Hydro63:
                case Parameters.Hydro64:
                case Parameters.Hydro65:
                case Parameters.Heat01:
                case Parameters.Heat02:
                case Parameters.Heat03:
                case Parameters.Heat04:
                case Parameters.Heat05:
                case Parameters.Sediment02:
                case Parameters.Sediment05:
                case Parameters.Sediment09:
                case Parameters.Bed00:
                case Parameters.Bed01:
                case Parameters.Bed06:
                case Parameters.Bed13:
                case Parameters.Bed15:
                case Parameters.Bed16:
                case Parameters.Bed19:
                case Parameters.Bed20:
                case Parameters.Bed21:
                case Parameters.Bed22:
                case Parameters.Bed23:
                case Parameters.Bed24:
                case Parameters.Bed26:
                case Parameters.Bed27:
                case Parameters.Toxic01:
                case Parameters.Toxic02:
                case Parameters.Toxic03:
                case Parameters.Toxic04:
                case Parameters.Toxic05:
                case Parameters.Toxic06:
                case Parameters.Toxic07:
                case Parameters.Toxic08:
                case Parameters.Toxic09:
                case Parameters.Toxic10:
                case Parameters.WQ22:
                case Parameters.Diagenesis02:
                case Parameters.Diagenesis03:
                case Parameters.Diagenesis04:
                case Parameters.Diagenesis05:
                case Parameters.Shellfish01:
                case Parameters.Shellfish02:
                case Parameters.Shellfish03:
                case Parameters.Shellfish04:
                case Parameters.Shellfish07:
                case Parameters.HP:
                case Parameters.DZ:
                case Parameters.H1P:
                case Parameters.H2P:
                case Parameters.HMIN:
                case Parameters.HMAX:
                case Parameters.BELV:
                case Parameters.BELV0:
                    // These parameters need only the value group, with no layer, target or unit
                    // choice.
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    break;

                case Parameters.Velocity:
                case Parameters.VelocityU:
                case Parameters.VelocityV:
                case Parameters.VelocityW:
                case Parameters.FlowRate:
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    // Velocity and flow parameters get the units group stacked below the value
                    // group, and the units label text is chosen per ID below.
                    nextTop = PositionControlBelow(grpUnits, grpValue, gapHorizontal, 0);
                    // lblUnits.Text is assigned only in this branch, so for any other parameter
                    // the units label keeps whatever text it last received.
                    if (parameter.ID == Parameters.Velocity)
                    {
                        lblUnits.Text = "";
                    }
                    else if (parameter.ID == Parameters.VelocityU)
                    {
                        lblUnits.Text = "";
                    }
                    else if (parameter.ID == Parameters.FlowRate)
                    {
                        lblUnits.Text = "";
                    }
                    else if (parameter.ID == Parameters.VelocityV)
                    {
                        lblUnits.Text = "";
                    }
                    else if (parameter.ID == Parameters.VelocityW)
                    {
                        lblUnits.Text = "";
                    }
                    break;

                case Parameters.Boundary01:
                case Parameters.Boundary10:
                    // Boundary01 and Boundary10 load their values before layout and show the
                    // data-set group in place of the value group.
                    LoadParameterValues(parameter);
                    nextTop = PositionControlBelow(grpDataSet, lblEgg, gapHorizontal, 0);
                    break;

                case Parameters.Hydro07:
                case Parameters.Hydro08:
                case Parameters.Hydro09:
                case Parameters.Hydro10:
                    // Values are loaded before layout here. When m_isSingleLayer is true, the
                    // early break leaves nextTop just below grpValue and no layer group is placed.
                    LoadParameterValues(parameter);
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    if (m_isSingleLayer)
                    {
                        break;
                    }
                    nextTop = PositionControlBelow(grpLayer, grpValue, gapHorizontal, 0);
                    break;

                case Parameters.Dye01:
                case Parameters.Dye02:
                case Parameters.Dye03:
                case Parameters.Dye04:
                case Parameters.Dye05:
                case Parameters.Dye06:
                case Parameters.Dye07:
                case Parameters.Salinity01:
                case Parameters.Salinity02:
                case Parameters.Sediment01:
                case Parameters.WQ00:
                case Parameters.WQ01:
                case Parameters.WQ02:
                case Parameters.WQ03:
                case Parameters.WQ04:
                case Parameters.WQ05:
                case Parameters.WQ06:
                case Parameters.WQ07:
                case Parameters.WQ08:
                case Parameters.WQ09:
                case Parameters.WQ10:
                case Parameters.WQ11:
                case Parameters.WQ12:
                case Parameters.WQ13:
                case Parameters.WQ14:
                case Parameters.WQ15:
                case Parameters.WQ16:
                case Parameters.WQ17:
                case Parameters.WQ18:
                case Parameters.WQ20:
                case Parameters.WQ21:
                case Parameters.WQ23:
                case Parameters.WQ24:
                case Parameters.WQ25:
                case Parameters.WQ26:
                case Parameters.WQ27:
                case Parameters.WQ28:
                case Parameters.WQ29:
                case Parameters.WQ30:
                case Parameters.WQ31:
                case Parameters.WQ32:
                case Parameters.WQ33:
                case Parameters.WQ34:
                case Parameters.WQ35:
                case Parameters.WQ36:
                case Parameters.WQ37:
                case Parameters.WQ38:
                case Parameters.WQ39:
                case Parameters.WQ40:
                case Parameters.WQ41:
                case Parameters.WQ42:
                case Parameters.WQ43:
                case Parameters.WQ44:
                case Parameters.WQ45:
                case Parameters.WQ46:
                case Parameters.WQ47:
                case Parameters.WQ48:
                case Parameters.WQ49:
                case Parameters.WQ50:
                case Parameters.WQ51:
                case Parameters.WQ52:
                case Parameters.WQ53:
                case Parameters.WQ54:
                case Parameters.WQ55:
                case Parameters.WQ65:
                    // Same stacking as the Hydro07–10 case, but without loading parameter values.
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    if (m_isSingleLayer)
                    {
                        break;
                    }
                    nextTop = PositionControlBelow(grpLayer, grpValue, gapHorizontal, 0);
                    break;

                case Parameters.Bed02:
                case Parameters.Bed03:
                case Parameters.Bed04:
                case Parameters.Bed05:
                    // Unlike the Hydro07–10 case, LoadParameterValues runs after the groups are
                    // placed. The layer group is added only when m_isSingleLayer is false.
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    if (!m_isSingleLayer)
                    {
                        nextTop = PositionControlBelow(grpLayer, grpValue, gapHorizontal, 0);
                    }
                    LoadParameterValues(parameter);
                    break;

                case Parameters.Salinity03:
                case Parameters.Salinity06:
                case Parameters.Salinity07:
                case Parameters.Bed07:
                case Parameters.Bed08:
                case Parameters.Bed09:
                case Parameters.Bed10:
                case Parameters.Bed11:
                case Parameters.Bed12:
                    // The target group goes last, under grpLayer for a multi-layer model (label,
                    // value, layer, target) or under grpValue for a single-layer one.
                    // SetupTargetOptions(false) runs before grpTarget is positioned in both paths.
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    if (!m_isSingleLayer)
                    {
                        nextTop = PositionControlBelow(grpLayer, grpValue, gapHorizontal, 0);
                        SetupTargetOptions(false);
                        nextTop = PositionControlBelow(grpTarget, grpLayer, gapHorizontal, 0);
                    }
                    else
                    {
                        SetupTargetOptions(false);
                        nextTop = PositionControlBelow(grpTarget, grpValue, gapHorizontal, 0);
                    }
                    LoadParameterValues(parameter);
                    break;

                case Parameters.Salinity09:
                case Parameters.Bed17:
                    // Same layout as the previous case, but SetupTargetOptions is called with
                    // true.
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    if (!m_isSingleLayer)
                    {
                        nextTop = PositionControlBelow(grpLayer, grpValue, gapHorizontal, 0);
                        SetupTargetOptions(true);
                        nextTop = PositionControlBelow(grpTarget, grpLayer, gapHorizontal, 0);
                    }
                    else
                    {
                        SetupTargetOptions(true);
                        nextTop = PositionControlBelow(grpTarget, grpValue, gapHorizontal, 0);
                    }
                    LoadParameterValues(parameter);
                    break;

                case Parameters.Salinity05:
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    if (!m_isSingleLayer)
                    {
                        nextTop = PositionControlBelow(grpLayer, grpValue, gapHorizontal, 0);
                    }
                    // Salinity05 ticks chkCondition before values are loaded. No other branch
                    // clears Checked, so it stays ticked for later parameters unless something
                    // else resets it.
                    chkCondition.Checked = true;
                    LoadParameterValues(parameter);
                    break;

                case Parameters.Sediment03:
                case Parameters.Sediment04:
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    // Sediment03 and Sediment04 show the classes group under the value group and
                    // never the layer group.
                    nextTop = PositionControlBelow(grpClasses, grpValue, gapHorizontal, 0);
                    break;

                case Parameters.WQ19:
                    // grpExtra is always placed last: under grpLayer for a multi-layer model,
                    // otherwise under grpValue. The inner break stops the single-layer placement
                    // from running after the multi-layer one.
                    grpExtra.Visible = true;
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    if (!m_isSingleLayer)
                    {
                        nextTop = PositionControlBelow(grpLayer, grpValue, gapHorizontal, 0);
                        nextTop = PositionControlBelow(grpExtra, grpLayer, gapHorizontal, 0);
                        break;
                    }
                    nextTop = PositionControlBelow(grpExtra, grpValue, gapHorizontal, 0);
                    break;

                case Parameters.WQ66:
                    // WQ66 has no value group. For a single-layer model nothing is placed, nextTop
                    // keeps the fallback under the label, and the main panel sits right below
                    // lblEgg.
                    if (m_isSingleLayer)
                    {
                        break;
                    }
                    nextTop = PositionControlBelow(grpLayer, lblEgg, gapHorizontal, 0);
                    break;

                case Parameters.WQ67:
                case Parameters.WQ68:
                case Parameters.Diagenesis30:
                    // The class group comes first and the value group below it. The layer group is
                    // added only for a multi-layer model and never for WQ68, even when layers
                    // exist.
                    LoadParameterValues(parameter);
                    nextTop = PositionControlBelow(grpClass, lblEgg, gapHorizontal, 0);
                    nextTop = PositionControlBelow(grpValue, grpClass, gapHorizontal, 0);
                    if (m_isSingleLayer || parameter.ID == Parameters.WQ68)
                    {
                        break;
                    }
                    nextTop = PositionControlBelow(grpLayer, grpValue, gapHorizontal, 0);
                    break;

                case Parameters.Diagenesis50:
                    // Here the target group sits above the value group, so SetupTargetOptions runs
                    // before anything is placed. The optional layer group follows, and values are
                    // loaded last.
                    SetupTargetOptions(false);
                    nextTop = PositionControlBelow(grpTarget, lblEgg, gapHorizontal, 0);
                    nextTop = PositionControlBelow(grpValue, grpTarget, gapHorizontal, 0);
                    if (!m_isSingleLayer)
                    {
                        nextTop = PositionControlBelow(grpLayer, grpValue, gapHorizontal, 0);
                    }
                    LoadParameterValues(parameter);
                    break;

                case Parameters.ToxicBed00:
                case Parameters.ToxicBed01:
                case Parameters.ToxicBed06:
                case Parameters.ToxicBed07:
                case Parameters.ToxicBed08:
                case Parameters.ToxicBed09:
                case Parameters.ToxicBed10:
                    // Toxic bed parameters show the toxic group under the value group.
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    nextTop = PositionControlBelow(grpToxic, grpValue, gapHorizontal, 0);
                    break;

                case Parameters.XCOR:
                case Parameters.YCOR:
                case Parameters.ZCOR:
                case Parameters.XCORNode:
                case Parameters.YCORNode:
                case Parameters.ZCORNode:
                    // The channel combo is refilled with four coordinate choices, and the first is
                    // selected. Setting SelectedIndex after Clear changes it from -1 to 0, which
                    // raises SelectedIndexChanged, so any handler attached to cmbChannel runs at
                    // this point.
                    lblChannel.Text = "坐标";
                    cmbChannel.Items.Clear();
                    cmbChannel.Items.Add("曲线坐标");
                    cmbChannel.Items.Add("CMS-2D 矩形坐标");
                    cmbChannel.Items.Add("纬度 (°)");
                    cmbChannel.Items.Add("经度 (°)");
                    cmbChannel.SelectedIndex = 0;
                    grpValue.Visible = true;

                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    nextTop = PositionControlBelow(grpChannel, grpValue, gapHorizontal, 0);
                    break;
                case Parameters.IDXI:
                case Parameters.IDXJ:
                case Parameters.DX:
                case Parameters.DY:
                    // Same channel layout as the coordinate case, but with three choices. This
                    // case does not set grpValue.Visible itself.
                    lblChannel.Text = "ML值";
                    cmbChannel.Items.Clear();
                    cmbChannel.Items.Add("ML编号");
                    cmbChannel.Items.Add("ML层");
                    cmbChannel.Items.Add("ML列");
                    cmbChannel.SelectedIndex = 0;

                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    nextTop = PositionControlBelow(grpChannel, grpValue, gapHorizontal, 0);
                    break;
                case Parameters.GRID:
                    // Grid-value choices go into the same channel combo; the first is preselected.
                    lblChannel.Text = "网格值";
                    cmbChannel.Items.Clear();
                    cmbChannel.Items.Add("网格编号");
                    cmbChannel.Items.Add("网格层");
                    cmbChannel.Items.Add("网格列");
                    cmbChannel.SelectedIndex = 0;

                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    nextTop = PositionControlBelow(grpChannel, grpValue, gapHorizontal, 0);
                    break;
                case Parameters.MASK:
                    // Uses the same channel label text as the GRID case, with three entries and
                    // the first selected.
                    lblChannel.Text = "网格值";
                    cmbChannel.Items.Clear();
                    cmbChannel.Items.Add("");
                    cmbChannel.Items.Add("");
                    cmbChannel.Items.Add("");
                    cmbChannel.SelectedIndex = 0;

                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    nextTop = PositionControlBelow(grpChannel, grpValue, gapHorizontal, 0);
                    break;

                case Parameters.DXD_DB:
                case Parameters.DYU_DB:
                case Parameters.DXU_DB:
                case Parameters.DYD_DB:
                case Parameters.ZB:
                case Parameters.VOLWC:
                case Parameters.HWC:
                    // These parameters show only the range group.
                    nextTop = PositionControlBelow(grpRange, lblEgg, gapHorizontal, 0);
                    break;

                case Parameters.CONTROLyn:
                case Parameters.HYDROLOGYyn:
                case Parameters.HORIZADVCTLyn:
                case Parameters.VERTADVCTLyn:
                case Parameters.SELECTQCTLyn:
                case Parameters.TIMESERIESin:
                case Parameters.TIMESERIESout:
                case Parameters.CELLS_DIRScreated:
                case Parameters.THSNSBEG:
                case Parameters.SOLFACT:
                case Parameters.BATHYupload:
                case Parameters.UTaueff:
                case Parameters.WPSC:
                    // The value group is placed before the parameter's values are loaded.
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    LoadParameterValues(parameter);
                    break;

                case Parameters.OUTPUTyn:

                    // Each break before any placement leaves nextTop at the fallback and nudIndex
                    // at the KC bound, so a missing list, a missing array or an empty one shows
                    // just the label.
                    List<EFDCArray> arras = m_model.Results.OutputArray.ListArray;
                    if (arras == null) break;

                    // GetSelectedOutputIndex picks which output array drives the layout. Both the
                    // array and its Value are checked for null before the first row is read.
                    int i1 = GetSelectedOutputIndex();
                    if (arras[i1] == null || arras[i1].Value == null) break;
                    // Only the first row's length is read; for example, 48 entries later make 48
                    // the nudIndex maximum.
                    int len = arras[i1].Value[0].Length; //time steps
                    if (len <= 0) break;

                    // Arrays of Type 1 get the value group followed by the layer group. Any other
                    // type places the layer group directly under the label.
                    if (arras[i1].Type == 1)
                    {
                        nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                        nextTop = PositionControlBelow(grpLayer, grpValue, gapHorizontal, 0);
                    }
                    else
                    {
                        nextTop = PositionControlBelow(grpLayer, lblEgg, gapHorizontal, 0);
                    }

                    // Two water-column choices are offered, keyed by WCOption, with display text
                    // from Utilities.GetDescription.
                    Dictionary<WCOption, string> WCOptions = new Dictionary<WCOption, string>
                {
                    { WCOption.Surface, Utilities.GetDescription(WCOption.Surface) },
                    { WCOption.Bottom, Utilities.GetDescription(WCOption.Bottom) }
                };

                    // DataSource is cleared before binding the new BindingSource. With a
                    // dictionary source the items are key/value pairs, so DisplayMember "Value"
                    // shows the description and ValueMember "Key" makes SelectedValue the
                    // WCOption.
                    cmbWC.DataSource = null;
                    cmbWC.DataSource = new System.Windows.Forms.BindingSource(WCOptions, null);
                    cmbWC.DisplayMember = "Value";
                    cmbWC.ValueMember = "Key";

                    // This replaces the KC bound set at the start, so the index control ranges
                    // over time steps for this parameter.
                    nudIndex.Maximum = len;

                    break;

                case Parameters.Drifter:
                case Parameters.DrifterGroup:
                    // Drifter and DrifterGroup make grpValue visible explicitly and always start
                    // with it under the label.
                    grpValue.Visible = true;
                    nextTop = PositionControlBelow(grpValue, lblEgg, gapHorizontal, 0);
                    if (parameter.ID == Parameters.Drifter)
                    {
                        // For a single drifter, the channel combo is refilled with four entries
                        // and the second (index 1) is selected. The channel group and then the
                        // target group are stacked, and the condition checkbox is hidden.
                        grpChannel.Text = "";
                        lblChannel.Text = "";
                        cmbChannel.Items.Clear();
                        cmbChannel.Items.Add("");
                        cmbChannel.Items.Add("");
                        cmbChannel.Items.Add("");
                        cmbChannel.Items.Add("");
                        cmbChannel.SelectedIndex = 1;
                        nextTop = PositionControlBelow(grpChannel, grpValue, gapHorizontal, 0);
                        nextTop = PositionControlBelow(grpTarget, grpChannel, gapHorizontal, 0);
                        chkCondition.Visible = false;
                    }
                    else
                    {
                        // For a drifter group, the target group sits directly under the value
                        // group and the condition checkbox stays visible with new text.
                        nextTop = PositionControlBelow(grpTarget, grpValue, gapHorizontal, 0);
                        chkCondition.Text = "";
                        chkCondition.Visible = true;
                    }
                    grpTarget.Text = "";
                    lblChangeTo.Text = "";
                    // lblChangeTo is placed 6 pixels left of cmbChannel using its current width;
                    // for example, cmbChannel.Left 120 and width 50 give 64. No other branch puts
                    // it back.
                    lblChangeTo.Left = cmbChannel.Left - lblChangeTo.Width - 6;
                    // Both drifter variants set up target options without the flag and then load
                    // values, after all groups have been placed.
                    SetupTargetOptions(false);
                    LoadParameterValues(parameter);
                    break;

                default:
                    break;
            }

            // The main panel and the button panel share the same top, directly under the last
            // placed group.
            GroupBox_MainPanel.Top = nextTop;
            pnlButtons.Top = nextTop;

            // heighOffset is the non-client part of the window (title bar and borders), so the
            // client area can fit the content. For example, Height 300 with client height 261
            // gives 39; with nextTop 35 and a panel 200 high, the new Height is 39 + 5 + 35 + 200
            // + 5 + 3 = 287.
            int heighOffset = this.Height - this.ClientRectangle.Height;
            this.Height = heighOffset + gapHorizontal + nextTop + GroupBox_MainPanel.Height + gapHorizontal + gapVertical;
        }

    }
}
