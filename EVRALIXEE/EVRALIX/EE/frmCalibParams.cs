/*
 * Edits one calibration station in a modal dialog: its name, coordinates, data and transect files,
 * and the model quantity it is compared against, with that quantity's layer, class and module
 * options. The constructor that takes a model, station and comparison type runs FormInit, which
 * copies the station into the boxes and then selects the group and the parameter. Those selections
 * fire the combo handlers, which rebuild the option group boxes, bind their lists, restore the
 * stored options and resize the form. When OK is clicked, FieldValueUpdate writes every control
 * back into the same station object, while Edit X/Y writes the coordinates at once and reports the
 * grid cell. m_Parameter, m_SuspendEvents and the shared option combo, bound to either bed or
 * water column options, link these steps.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;
using Parameter = EVRALIX.EFDC.Parameter;

#endregion

namespace EVRALIX.EE
{
    public partial class frmCalibParams : Form
    {
        #region EFDC

        /// <summary>
        /// The station being edited. FormInit reads it into the controls and FieldValueUpdate
        /// writes the controls back into this same object, so the caller sees the edits through its
        /// own reference rather than through a returned copy.
        /// </summary>
        private Station              m_station;
        /// <summary>
        /// Source of the quantity lists, the grid and its layer count KC, the bed layer count, the
        /// boundary groups and the module class lists; BindQuantityGroups and
        /// cbxVariable_SelectedIndexChanged do nothing while it is null.
        /// </summary>
        private Model                m_Model;
        /// <summary>
        /// Comparison type. FX adds the Z and transect file rows and saves Z, VP leaves out the
        /// layer option box in ShowOptionalWidget, and SpatialPlot narrows the code range in
        /// BindVariableCodes.
        /// </summary>
        private ComparisonType       m_CaliType;
        /// <summary>
        /// Parameter now chosen in cbxVariable. It starts as the station's stored parameter, is
        /// replaced on each variable selection, and is copied into the station by FieldValueUpdate.
        /// </summary>
        private Parameter.Parameter  m_Parameter;
        /// <summary>
        /// True only while FormInit binds the group list, so variable selection events raised by
        /// that binding return without rebuilding the option widgets.
        /// </summary>
        private bool                 m_SuspendEvents;

        #endregion

        // ----------------------------------------------------------------

        public Station station
        {
            get => m_station;
            set => m_station = value;
        }

        // ----------------------------------------------------------------

        public frmCalibParams()
        {
            // Default comparison type for a form built without a station; the other constructor
            // replaces it after this one runs.
            m_CaliType = ComparisonType.TS;

            InitializeComponent();

            // Takes the icon associated with the running executable as the form icon.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        // ----------------------------------------------------------------

        public frmCalibParams(
            Model           model,
            Station         station,
            ComparisonType  CaliType) :

            this()
        {
            // The fields are set before FormInit because it reads the station, the model and the
            // comparison type.
            m_station = station;
            m_Model = model;
            m_CaliType = CaliType;
            // Starts with the station's stored parameter; FormInit chooses one if this is null.
            m_Parameter = m_station.Parameter;

            FormInit();
        }

        // ----------------------------------------------------------------

        private void BindQuantityGroups()
        {
            // Without a model the group combo stays empty, so GetCbxGroupSelVal later returns
            // Unknown and nothing else gets bound.
            if (m_Model == null) { return; }

            Dictionary<Group, String> dict = m_Model.Parameters.QuantityGroupsTS(true);

            // Binding the dictionary through a BindingSource makes each item a KeyValuePair<Group,
            // string>, the type GetCbxGroupSelVal casts to; with Key as ValueMember, FormInit can
            // select a group by its Group value.
            cbxQuantityGroups.DataSource = new BindingSource(dict, null);
            cbxQuantityGroups.DisplayMember = "Value";
            cbxQuantityGroups.ValueMember = "Key";
        }

        // ----------------------------------------------------------------

        private void FillBCLocations()
        {
            // Clearing first keeps repeated calls from listing names twice, since SelectWCOption
            // and the geometry handler both refill the list.
            cbxTransectsDirections.Items.Clear();

            // Flow groups come first and BcGroupWR groups after them, and station.Z stores the
            // index into this combined list; with three flow groups, the second BcGroupWR group is
            // index 4.
            foreach (BoundaryGroup bg in m_Model.BcGroupFlow)
            {
                cbxTransectsDirections.Items.Add(bg.Name);
            }

            foreach (BoundaryGroup bg in m_Model.BcGroupWR)
            {
                cbxTransectsDirections.Items.Add(bg.Name);
            }
        }

        // ----------------------------------------------------------------

        private void frmCalibParams_Load(object sender, EventArgs e)
        {
        }

        // ----------------------------------------------------------------

        private void SetFixedWeeddOnOff()
        {
            // Restores the weed radio buttons or the bio option combo from the station's stored
            // SubOpt and DOCutoff for the selected parameter.
            Parameter.Parameter q = (Parameter.Parameter)cbxVariable.SelectedItem;

            if (q != null && q.ID == Parameters.WQFixedWeedSpec)
            {
                // SubOpt 0, 1 and 2 select Off, On and Global, whose Tags hold the same numbers;
                // any other value leaves the radio buttons as they were.
                if (station.SubOpt == 0)
                {
                    rbOff.Checked = true;
                }
                else if (station.SubOpt == 1)
                {
                    rbOn.Checked = true;
                }
                else if (station.SubOpt == 2)
                {
                    rb.Checked = true;
                    // Only the Global choice carries a day count, shown with the default number
                    // format.
                    tnumberOfDays.Text = station.DOCutoff.ToString();
                }
            }
            else if (q.ID == Parameters.WQBioT1SodiumCyanate || q.ID == Parameters.WQBioT1Dissociated)
            {
                // Selecting by value works because the unit list is bound with the enum as
                // ValueMember; the stored integer is cast back to that enum first.
                this.cbWQBioUnitOptions.SelectedValue = (WQBioUnitOptions)station.SubOpt;
            }
            else if (q.ID == Parameters.WQBioGrowth)
            {
                // Growth reuses the same combo, but UpdateGrowthFactorOptions has bound it to
                // growth factor options instead.
                this.cbWQBioUnitOptions.SelectedValue = (WQBioGrowthFactorOptions)station.SubOpt;
            }
        }

        // ----------------------------------------------------------------

        private void PrintFixedWeeddOption(out Int32 weedOption, out Single numDays)
        {
            // Produces the sub option and day count that FieldValueUpdate stores; both start at
            // zero, so parameters with no weed or bio option save 0 and 0.0.
            weedOption = 0;
            numDays = 0.0f;

            // The radio state maps back to 0, 1 or 2, the inverse of SetFixedWeeddOnOff; a day
            // count that does not parse leaves 0.
            if (((Parameter.Parameter)cbxVariable.SelectedItem).ID == Parameters.WQFixedWeedSpec)
            {
                if (rbOff.Checked) { weedOption = 0; }
                else if (rbOn.Checked) { weedOption = 1; }
                else if (rb.Checked)
                {
                    weedOption = 2;

                    // input for Global First Order Loss
                    Single.TryParse(tnumberOfDays.Text, out numDays);
                }
            }

            // For the T1 parameters the selected unit option replaces the weed value as sub
            // option, and for growth the growth factor option does. These checks read m_Parameter,
            // which equals the combo selection once cbxVariable_SelectedIndexChanged has run.
            if (m_Parameter.ID == Parameters.WQBioT1SodiumCyanate ||
                m_Parameter.ID == Parameters.WQBioT1Dissociated)
            {
                weedOption = (int)getWQBioUnitOptions();
                return;
            }
            else if (m_Parameter.ID == Parameters.WQBioGrowth)
            {
                weedOption = (int)getWQBioGrowthFactorOptions();
            }
        }

        // ----------------------------------------------------------------

        private WQBioUnitOptions getWQBioUnitOptions()
        {
            // Reads the unit option key from the shared combo. A hidden combo, no selection, or
            // items of another enum type, where the cast throws and is caught, all give
            // PtPerLiter.
            try
            {
                // 确保下拉框可见且有选中项
                if (this.cbWQBioUnitOptions.Visible &&
                    this.cbWQBioUnitOptions.SelectedItem != null)
                {
                    var pair = (KeyValuePair<WQBioUnitOptions, string>)this.cbWQBioUnitOptions.SelectedItem;
                    return pair.Key;
                }
                else
                {
                    return WQBioUnitOptions.PtPerLiter;
                }
            }
            catch
            {
                // 出错时返回默认值
                return WQBioUnitOptions.PtPerLiter;
            }
        }

        // ----------------------------------------------------------------

        private WQBioGrowthFactorOptions getWQBioGrowthFactorOptions()
        {
            // Same pattern as getWQBioUnitOptions for the growth factor list, falling back to None
            // when hidden, unselected or bound to other items.
            try
            {
                // 确保下拉框可见且有选中项
                if (this.cbWQBioUnitOptions.Visible &&
                    this.cbWQBioUnitOptions.SelectedItem != null)
                {
                    var pair = (KeyValuePair<WQBioGrowthFactorOptions, string>)this.cbWQBioUnitOptions.SelectedItem;
                    return pair.Key;
                }
                else
                {
                    return WQBioGrowthFactorOptions.None;
                }
            }
            catch
            {
                // 出错时返回默认值
                return WQBioGrowthFactorOptions.None;
            }
        }

        // ----------------------------------------------------------------

        private int getParamaterOptions()
        {
            // Builds the class id saved as station.ClsID; ShowParameterOptions decodes the same id
            // back into the controls.
            int ret = 0;

            Parameter.Parameter q = (Parameter.Parameter)cbxVariable.SelectedItem;
            // With no variable selected there is no class, so 0 is saved.
            if (q == null) { return 0; }

            switch (q.ID)
            {
                case Parameters.TSS:
                    ret = 0;
                    break;

                case Parameters.SED:
                case Parameters.SND:
                case Parameters.Toxics:
                case Parameters.BedSedCohesive:
                case Parameters.BedSedMassFraction:
                case Parameters.BedSedVolFraction:
                case Parameters.BedSedNonCohesive:
                case Parameters.Bed_Toxics:
                case Parameters.Zooplankton:
                    // Class ids are one-based and 0 means all classes: with "All" checked the id
                    // is 0, otherwise the third class (index 2) gives 3.
                    ret = ckWQPIP_Option_Sediment.Checked ? 0 : cbxCaliSuspSolidsFrac.SelectedIndex + 1;
                    break;

                case Parameters.WQBioGrowth:
                    ret = cbxPhytoClass.SelectedIndex + 1;
                    break;

                case Parameters.WQBioT1Dissociated:
                case Parameters.WQBioT1SodiumCyanate:
                    // The two check boxes encode to non-positive ids: both checked gives -2, only
                    // active free -1, only inhibition 0; with neither checked the algae class is
                    // stored one-based, so the first class gives 1.
                    if (ckWQPIP_Option_Inhibition.Checked && ck_WQPIP_Option_ActiveFreeParts.Checked)
                    {
                        ret = -2;
                    }
                    else if (!ckWQPIP_Option_Inhibition.Checked && ck_WQPIP_Option_ActiveFreeParts.Checked)
                    {
                        ret = -1;
                    }
                    else if (ckWQPIP_Option_Inhibition.Checked && !ck_WQPIP_Option_ActiveFreeParts.Checked)
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = cbxPhytoClass.SelectedIndex + 1;
                    }

                    break;

                case Parameters.Dye:
                    // Dye has its "All" box hidden, so the class is always stored one-based; with
                    // nothing selected the index -1 gives 0.
                    ret = cbxCaliSuspSolidsFrac.SelectedIndex + 1;
                    break;

                case Parameters.WQMaw:
                case Parameters.WQMicr:
                case Parameters.WQMcyst:
                case Parameters.WQMdeg:
                    ret = cbxCaliSuspSolidsFrac.SelectedIndex + 1;
                    break;
            }

            // Parameters not listed in the switch save 0.
            return ret;
        }

        // ----------------------------------------------------------------

        private void FieldValueUpdate()
        {
            // The layer option goes first because it sets station.K and may set station.Z from the
            // depth box before the later steps.
            SetStationLayerOption();

            station.ClsID = getParamaterOptions();
            // Only toxics store the state combo index as sub option; every other parameter starts
            // from 0 here.
            station.SubOpt = (m_Parameter.ID == Parameters.Bed_Toxics || m_Parameter.ID == Parameters.Toxics) ? cbxCaliSubOption.SelectedIndex : 0;

            if (m_Parameter.Group == Group.WaterQuality)
            {
                // Water quality parameters then overwrite SubOpt and DOCutoff with the weed or bio
                // option; passing them as out arguments means they are fields of Station.
                PrintFixedWeeddOption(out station.SubOpt, out station.DOCutoff);
            }

            station.Name = tStationName.Text;

            // replace with current coordinates if available
            station.X = tXCoord.Text.ParseDbl(station.X);
            // Y follows the same rule as X.
            station.Y = tYCoord.Text.ParseDbl(station.Y);

            // For FX comparisons the Z box replaces any depth that the layer option stored above.
            if (m_CaliType == ComparisonType.FX)
            {
                station.Z = tZCoord.Text.ParseDbl(station.Z);
            }

            // Parameter and VarID are set before MapCodes is called with the model, so it runs
            // with the new parameter in place.
            station.Parameter = m_Parameter;
            station.VarID = station.Parameter.ID;
            station.MapCodes(m_Model);
            station.FileData = tDatFileName.Text;
            station.IsUsed = chkIncluded.Checked;
            station.FXLine = tFrlinesFileName.Text;

            Single ravg = 0.0f;
            // Text that does not parse leaves 0, since TryParse sets its out value to default on
            // failure.
            Single.TryParse(tAvgRange.Text, out ravg);
            station.Ravg = ravg;

            Int32 grpid = 0;
            // Same as the averaging range: a group id that does not parse is saved as 0.
            Int32.TryParse(tgrpID.Text, out grpid);
            station.GrpID = grpid;
        }

        // ----------------------------------------------------------------

        private void SetBedOption(Int32 index)
        {
            // Turns a bed option index into a K value, and for the two depth choices stores the
            // parsed depth in station.Z, which is 0 when the text does not parse.
            Double    k = 0;        // single user specified parameter

            Int32 tKVal = 0;

            // Index 0 takes the layer from the spinner, e.g. 3; indexes 1 to 5 give fixed values;
            // an index outside 0 to 5 leaves 0.
            switch (index)
            {
                // specific layer
                case 0:
                    tKVal = (Int32)nudSpecifiedCell.Value;
                    break;

                // all layer
                case 1:
                    tKVal = 0;
                    break;

                // top layer (active sediments)
                case 2:
                    tKVal = -6;
                    break;

                // specified depth
                case 3:
                    Double.TryParse(tWCCaliParam.Text, out k);
                    station.Z = k;
                    tKVal = (int)BedOption.FixedDepth;
                    break;

                // relative depth
                case 4:
                    Double.TryParse(tWCCaliParam.Text, out k);
                    station.Z = k;
                    tKVal = -3;
                    break;

                // boundary group
                case 5:
                    tKVal = -4;
                    break;
            }

            // store calibration station options, point to spec cell
            station.K = tKVal;
        }

        // ----------------------------------------------------------------

        private BedOption GetBedOption()
        {
            // Reads the bed option key from the shared option combo. A hidden combo, no selection,
            // or a combo still bound to water column pairs, where the cast throws, gives TopLay.
            try
            {
                if (this.cbxWaterColumnOption.Visible && cbxWaterColumnOption.SelectedItem != null)
                {
                    KeyValuePair<BedOption, string> pair = (KeyValuePair<BedOption, string>)cbxWaterColumnOption.SelectedItem;

                    return pair.Key;
                }
                else
                {
                    return BedOption.TopLay;
                }
            }
            catch (Exception)
            {
                return BedOption.TopLay;
            }
        }

        // ----------------------------------------------------------------

        private void SetStationLayerOption()
        {
            // -999 stays only for the water column tracer group, which has no layer option; every
            // other group replaces it below.
            Int32 tKVal = -999;
            Single z = 0.0f;

            Group tSelGroup = GetCbxGroupSelVal();

            if (tSelGroup == Group.SedimentBed)
            {
                BedOption e = GetBedOption();
                // ByLayer stores the spinner's layer number, e.g. 4; any other bed option stores
                // its own enum value, so K alone tells which option applies.
                tKVal = e == BedOption.ByLayer ? (Int32)nudSpecifiedCell.Value : (Int32)e;
            }
            else if (tSelGroup != Group.WaterColumnTracers)
            {
                if (tSelGroup == Group.Biota || tSelGroup == Group.Habitat)
                {
                    // Biota and Habitat store the algae option index as K for the algae option
                    // ids, e.g. the third entry gives 2; other parameters of those groups store 0.
                    tKVal = IsAlgaeOptionParameter(m_Parameter.ID) ? cbAlgaeActivityOption.SelectedIndex : 0;
                }
                else
                {
                    WCOption e = getWCOption();
                    // Same rule for water column options: ByLayer stores the layer number, any
                    // other option its enum value.
                    tKVal = e == WCOption.ByLayer ? (Int32)nudSpecifiedCell.Value : (Int32)e;

                    // Parsed for every water column option but stored only for the two depth
                    // choices; text that does not parse gives 0.
                    Single.TryParse(tWCCaliParam.Text, out z);

                    if (e == WCOption.FixedDepth || e == WCOption.RelativeDepth)
                    {
                        station.Z = z;
                    }
                }
            }

            // K is written for every group, including -999 for tracers.
            station.K = tKVal;

            // After K is set, a withdrawal/return choice also records the boundary group name in
            // Info and its index in the FillBCLocations list in Z.
            if (tKVal == (Int32)WCOption.WithdrawalReturn && cbxTransectsDirections.SelectedItem != null)
            {
                station.Info = cbxTransectsDirections.SelectedItem.ToString();
                station.Z = cbxTransectsDirections.SelectedIndex;
            }
        }

        // ----------------------------------------------------------------

        private WCOption getWCOption()
        {
            // Water column counterpart of GetBedOption, with AllLayers as the fallback when
            // hidden, unselected or bound to bed options.
            try
            {
                if (this.cbxWaterColumnOption.Visible && cbxWaterColumnOption.SelectedItem != null)
                {
                    KeyValuePair<WCOption, string> pair = (KeyValuePair<WCOption, string>)cbxWaterColumnOption.SelectedItem;
                    return pair.Key;
                }
                else
                {
                    return WCOption.AllLayers;
                }
            }
            catch (Exception)
            {
                return WCOption.AllLayers;
            }
        }

        // ----------------------------------------------------------------

        private void UpdateCbxWCOption()
        {
            // Resets the layer controls to hidden, then shows those that fit station.K and selects
            // the option combo by position.
            lblParamK.Text = "Layer:";
            lblParamK.Visible = false;
            nudSpecifiedCell.Visible = false;
            tWCCaliParam.Visible = false;

            switch (station.K)
            {
                case (int)WCOption.ByLayer:
                    lblParamK.Visible = true;
                    lblParamK.Text = "Layer:";
                    nudSpecifiedCell.Visible = true;
                    nudSpecifiedCell.Value = station.K;
                    cbxWaterColumnOption.SelectedIndex = 0;
                    break;

                case (int)WCOption.AllLayers:
                    cbxWaterColumnOption.SelectedIndex = 1;
                    break;

                case (int)WCOption.TopLayerPhysical:
                    cbxWaterColumnOption.SelectedIndex = 2;
                    break;

                // specified depth
                case (int)WCOption.FixedDepth:
                    lblParamK.Visible = true;
                    nudSpecifiedCell.Visible = true;
                    lblParamK.Text = "Layer Elev (m):";
                    tWCCaliParam.Visible = true;
                    nudSpecifiedCell.Visible = false;
                    tWCCaliParam.Text = station.Z.ToString();
                    cbxWaterColumnOption.SelectedIndex = 3;
                    break;

                // relative depth (fraction of depth)
                case (int)WCOption.RelativeDepth:
                    lblParamK.Text = "Rel. Depth:";
                    tWCCaliParam.Visible = true;
                    nudSpecifiedCell.Visible = false;
                    tWCCaliParam.Text = station.Z.ToString();
                    lblParamK.Visible = true;
                    cbxWaterColumnOption.SelectedIndex = 4;
                    break;

                case (int)WCOption.WithdrawalReturn:
                    cbxWaterColumnOption.SelectedIndex = 5;
                    break;
            }

            // Any K from 1 to the grid layer count KC selects the first combo entry and shows the
            // spinner at that layer; with KC 10, K 4 shows layer 4 and K 12 does not reach this
            // branch.
            if (station.K > 0 && station.K <= m_Model.Grid.KC)
            {
                lblParamK.Visible = true;
                nudSpecifiedCell.Visible = true;
                cbxWaterColumnOption.SelectedIndex = 0;
                nudSpecifiedCell.Value = station.K;
            }
        }

        // ----------------------------------------------------------------

        private void SelectWCOption()
        {
            // Restores the option combo from station.K by enum value rather than by position, so
            // the result does not depend on item order.
            nudSpecifiedCell.Visible = false;
            lblParamK.Visible = false;
            tWCCaliParam.Visible = false;
            cbxTransectsDirections.Visible = false;

            // A positive K is a layer number and is shown as ByLayer with the spinner set to it.
            if (station.K > 0)
            {
                lblParamK.Visible = true;
                lblParamK.Text = "Layer:";
                nudSpecifiedCell.Visible = true;
                cbxWaterColumnOption.SelectedValue = WCOption.ByLayer;
                nudSpecifiedCell.Value = station.K;
            }
            else if (station.K == (int)WCOption.AllLayers)
            {
                cbxWaterColumnOption.SelectedValue = WCOption.AllLayers;
            }
            else if (station.K == (int)WCOption.FixedDepth)
            {
                lblParamK.Visible = true;
                lblParamK.Text = "Specified Depth:";
                cbxWaterColumnOption.SelectedValue = WCOption.FixedDepth;
                // Depths are shown with two decimals, e.g. 1.5 as "1.50".
                tWCCaliParam.Text = station.Z.ToString("f2");
            }
            else if (station.K == (int)WCOption.RelativeDepth)
            {
                lblParamK.Visible = true;
                lblParamK.Text = "Relative Depth:";
                cbxWaterColumnOption.SelectedValue = WCOption.RelativeDepth;
                tWCCaliParam.Text = station.Z.ToString("f2");
            }
            else if (station.K == (int)WCOption.WithdrawalReturn)
            {
                cbxWaterColumnOption.SelectedValue = WCOption.WithdrawalReturn;
                // The boundary list is filled before its index is restored from Z; the range check
                // skips a Z outside the list, leaving no selection.
                FillBCLocations();

                cbxTransectsDirections.Visible = true;
                lblParamK.Visible = true;
                lblParamK.Text = "BC Grp Name:";

                if ((Int32)station.Z >= 0 && (Int32)station.Z < cbxTransectsDirections.Items.Count)
                {
                    cbxTransectsDirections.SelectedIndex = (int)station.Z;
                }
            }
            else if (station.K == (int)WCOption.TopLayerPhysical)
            {
                cbxWaterColumnOption.SelectedValue = WCOption.TopLayerPhysical;
            }

            // The geometry handler then recomputes visibility and label text from the current
            // group and option.
            cbxCalibrationGeometry_SelectedIndexChanged(null, null);
        }

        // ----------------------------------------------------------------

        /// <summary>
        /// Shows the layer option widgets of the chosen quantity: the bed's for a sediment bed
        /// quantity, the water column's for the others.
        /// </summary>
        private void SelBedLkupWidgets()
        {
            if (m_Parameter != null && m_Parameter.Group == Group.SedimentBed) SelectBedOption();
            else SelectWCOption();
        }

        /// <summary>
        /// Bed counterpart of SelectWCOption. Setting SelectedValue to a BedOption selects an entry
        /// only when the combo's items carry BedOption keys, as bound by BindParameterOptions for
        /// bed class parameters.
        /// </summary>
        private void SelectBedOption()
        {
            nudSpecifiedCell.Visible = false;
            lblParamK.Visible = false;
            tWCCaliParam.Visible = false;

            // A positive K is a bed layer number, shown as ByLayer with the spinner set to it.
            if (station.K > 0)
            {
                lblParamK.Visible = true;
                lblParamK.Text = "Layer:";
                nudSpecifiedCell.Visible = true;
                cbxWaterColumnOption.SelectedValue = BedOption.ByLayer;
                nudSpecifiedCell.Value = station.K;
            }
            else if (station.K == (int)BedOption.TopLay)
            {
                cbxWaterColumnOption.SelectedValue = BedOption.TopLay;
            }
            else if (station.K == (int)BedOption.AllLays)
            {
                cbxWaterColumnOption.SelectedValue = BedOption.AllLays;
            }
            else if (station.K == (int)BedOption.FixedDepth)
            {
                cbxWaterColumnOption.SelectedValue = BedOption.FixedDepth;
            }
            else if (station.K == (int)BedOption.FlowBoundary)
            {
                cbxWaterColumnOption.SelectedValue = BedOption.FlowBoundary;
            }
            else if (station.K == (int)BedOption.BoundaryWithCutoffDist)
            {
                cbxWaterColumnOption.SelectedValue = BedOption.BoundaryWithCutoffDist;
            }
        }

        // ----------------------------------------------------------------

        private int checkWCOption(int val)
        {
            // Normalizes a stored K: the listed special values pass through, -6 becomes -1, layer
            // numbers 1 to KC pass, anything else becomes 0; with KC 10, 7 stays 7 and 15 gives 0.
            switch (val)
            {
                case -1:
                    return val;

                case 0:
                    return 0;

                case -6:
                    return -1;

                case (int)WCOption.FixedDepth:
                    return (int)WCOption.FixedDepth;

                case (int)WCOption.RelativeDepth:
                    return (int)WCOption.RelativeDepth;

                case (int)WCOption.WithdrawalReturn:
                    return (int)WCOption.WithdrawalReturn;

                default:
                    if (val > 0 && val <= m_Model.Grid.KC)
                    {
                        return val;
                    }
                    else
                    {
                        return 0;
                    }
            }
        }

        // ----------------------------------------------------------------

        private void ShowParameterOptions(Parameters paramid, Int32 option = 1)
        {
            // Restores the class and check box controls from a stored class id, the inverse of
            // getParamaterOptions; option defaults to 1.
            switch (paramid)
            {
                case Parameters.Dye:
                case Parameters.TSS:
                case Parameters.SED:
                case Parameters.SND:
                case Parameters.Zooplankton:
                    // Dye hides the "All" box; for the others, option 0 checks it.
                    ckWQPIP_Option_Sediment.Visible = paramid != Parameters.Dye;

                    if (ckWQPIP_Option_Sediment.Visible)
                    {
                        ckWQPIP_Option_Sediment.Checked = option == 0;
                    }

                    // A stored id of 3 selects the third class (index 2); ids out of range leave
                    // the selection as it is.
                    if (option > 0 && option <= cbxCaliSuspSolidsFrac.Items.Count)
                    {
                        cbxCaliSuspSolidsFrac.SelectedIndex = option - 1;
                    }

                    // The class list is usable only while "All" is off.
                    cbxCaliSuspSolidsFrac.Enabled = !ckWQPIP_Option_Sediment.Checked;
                    break;

                case Parameters.WQBioGrowth:
                    // Growth sets the same "All" box from option 0 and restores the algae class
                    // one-based.
                    ckWQPIP_Option_Sediment.Checked = option == 0;

                    if (Utilities.IsBetween(option, 1, cbxPhytoClass.Items.Count))
                    {
                        cbxPhytoClass.SelectedIndex = option - 1;
                    }

                    break;

                case Parameters.WQBioT1Dissociated:
                case Parameters.WQBioT1SodiumCyanate:
                    // Decodes the ids: 0 or -2 checks inhibition and -1 or -2 checks active free,
                    // so -2 checks both.
                    ckWQPIP_Option_Inhibition.Checked = option == 0 || option == -2;
                    ck_WQPIP_Option_ActiveFreeParts.Checked = option == -1 || option == -2;

                    // The activity list depends on the boxes just set, so it is rebuilt now;
                    // SodiumCyanate uses list set 0 and Dissociated set 1.
                    UpdateActivityOptions(paramid == Parameters.WQBioT1SodiumCyanate ? 0 : 1);

                    // Positive ids select the algae class one-based; 0 and negative ids leave the
                    // class as it is.
                    if (Utilities.IsBetween(option, 1, cbxPhytoClass.Items.Count))
                    {
                        cbxPhytoClass.SelectedIndex = option - 1;
                    }

                    break;

                case Parameters.Toxics:
                case Parameters.BedSedCohesive:
                case Parameters.BedSedNonCohesive:
                case Parameters.Bed_Toxics:
                    // Same one-based class rule as the suspended classes, with 0 meaning all.
                    ckWQPIP_Option_Sediment.Checked = option == 0;

                    if (option > 0 && option <= cbxCaliSuspSolidsFrac.Items.Count)
                    {
                        cbxCaliSuspSolidsFrac.SelectedIndex = option - 1;
                    }

                    cbxCaliSuspSolidsFrac.Enabled = !ckWQPIP_Option_Sediment.Checked;
                    break;

                case Parameters.WQMaw:
                case Parameters.WQMicr:
                case Parameters.WQMcyst:
                case Parameters.WQMdeg:
                    // Here the option is stored one-based, from 1 to count, as getParamaterOptions writes it.
                    if (Utilities.IsBetween(option, 1, cbxCaliSuspSolidsFrac.Items.Count))
                    {
                        cbxCaliSuspSolidsFrac.SelectedIndex = option - 1;
                    }

                    break;
            }
        }

        // ----------------------------------------------------------------

        private void FormInit()
        {
            if (m_station.Parameter == null)
            {
                // A model without the temperature module has no such quantity: the water level,
                // which every model has, is taken then.
                m_station.Parameter = m_Model.GetParameter(Parameters.Temperature) ?? m_Model.GetParameter(Parameters.WaterElevation);
                // m_Parameter follows the station's new parameter so the later steps have one to
                // select.
                m_Parameter = m_station.Parameter;
            }

            // The transect file and Z rows start hidden and are shown only for FX, which also
            // grows the form by a button height plus 10 for the extra row.
            lblFrLines.Visible = false;
            tFrlinesFileName.Visible = false;
            btnFrlinesBrowse.Visible = false;

            lblZco.Visible = false;
            tZCoord.Visible = false;

            if (m_CaliType == ComparisonType.FX)
            {
                this.Height += btnFrlinesBrowse.Height + 10;
                lblFrLines.Visible = true;
                tFrlinesFileName.Visible = true;
                btnFrlinesBrowse.Visible = true;
                lblZco.Visible = true;
                tZCoord.Visible = true;
                tZCoord.Text = station.Z.ToString();
                tFrlinesFileName.Text = station.FXLine;
            }

            // Guards the group binding; see m_SuspendEvents.
            m_SuspendEvents = true;

            BindQuantityGroups();

            m_SuspendEvents = false;

            if (station == null) { return; }

            // The rest copies station values into the boxes; X and Y show four decimals, e.g. 12.3
            // as "12.3000".
            tAvgRange.Text = station.Ravg.ToString();
            tStationName.Text = station.Name;
            tXCoord.Text = station.X.ToString("f4");
            tYCoord.Text = station.Y.ToString("f4");
            tDatFileName.Text = station.FileData;
            chkIncluded.Checked = station.IsUsed;
            cbxVariable.Visible = true;

            lblTurbOption.Visible = false;
            // Group id is shown as an integer.
            tgrpID.Text = station.GrpID.ToString();

            // Step 1: select quantity type
            cbxQuantityGroups.SelectedValue = station.Parameter.Group;

            // Step 2: select parameter
            cbxVariable.SelectedItem = station.Parameter;

            // ensure form is viewable on current aspect ratios
            if (this.Height < 320) { this.Height = 320; }
        }

        // ----------------------------------------------------------------

        private void ShowCalibStationsEditForm(object sender, EventArgs e)
        {
            // Runs on OK's click; OK carries the OK dialog result from the designer, so the
            // station holds the edited values by the time ShowDialog returns OK. Cancel does not
            // write anything here.
            FieldValueUpdate();
        }

        // ----------------------------------------------------------------

        private void BindVariableCodes(int codeGroup)
        {
            // Takes every Parameter_Codes value, then keeps only the range for the chosen code
            // group.
            List<Parameter_Codes> codes = Enum.GetValues(typeof(Parameter_Codes)).Cast<Parameter_Codes>().ToList();

            cbxVariable.DataSource = null;
            cbxVariable.DisplayMember = "key";
            cbxVariable.ValueMember = "Value";

            // Bounds are exclusive: group 10 lists codes 11 to 19, 800 lists 801 to 899 or 801 to
            // 895 for spatial plots, and 900 lists 901 to 999; other groups leave the combo
            // unbound.
            if (codeGroup == 10)
            {
                cbxVariable.DataSource = GetCodesBetween(codes, 10, 20);
            }

            if (codeGroup == 800)
            {
                if (m_CaliType != ComparisonType.SpatialPlot)
                {
                    cbxVariable.DataSource = GetCodesBetween(codes, 800, 900);
                }
                else
                {
                    cbxVariable.DataSource = GetCodesBetween(codes, 800, 896);
                }
            }

            if (codeGroup == 900)
            {
                cbxVariable.DataSource = GetCodesBetween(codes, 900, 1000);
            }
        }

        // ----------------------------------------------------------------

        private static List<KeyValuePair<string, Parameter_Codes>> GetCodesBetween(List<Parameter_Codes> codes, int lower, int upper)
        {
            // Each code is shown by its Description attribute, and the list is sorted by code
            // value.
            return codes
                .Where(x => (int)x > lower && (int)x < upper)
                .Select(value => new KeyValuePair<string, Parameter_Codes>(
                    (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionAttribute)) as DescriptionAttribute).Description,
                    value))
                .OrderBy(item => item.Value)
                .ToList();
        }

        // ----------------------------------------------------------------

        private Group GetCbxGroupSelVal()
        {
            // Unknown is returned when the group combo is empty or has no selection.
            Group tVarGrp = Group.Unknown;

            if (cbxQuantityGroups.Items.Count > 0 && cbxQuantityGroups.SelectedItem != null)
            {
                // Items are KeyValuePair<Group, string> because BindQuantityGroups binds a
                // dictionary.
                return ((KeyValuePair<Group, string>)cbxQuantityGroups.SelectedItem).Key;
            }
            else
            {
                return tVarGrp;
            }
        }

        // ----------------------------------------------------------------

        public void BindWCOptions(Group group)
        {
            // Only these four groups get the water column option list here; other groups keep
            // whatever the combo held, and index 0 selects the first entry.
            switch (group)
            {
                case Group.WaterColumn:
                case Group.WaterQuality:
                case Group.WaterColumnTracers:
                case Group.Hydrodynamics:
                    Dictionary<WCOption, String> tdict = new Dictionary<WCOption, string>();
                    tdict.Add(WCOption.AllLayers, WCOption.AllLayers.GetDescription());
                    tdict.Add(WCOption.TopLayerPhysical, WCOption.TopLayerPhysical.GetDescription());
                    tdict.Add(WCOption.ByLayer, WCOption.ByLayer.GetDescription());
                    tdict.Add(WCOption.FixedDepth, WCOption.FixedDepth.GetDescription());
                    tdict.Add(WCOption.RelativeDepth, WCOption.RelativeDepth.GetDescription());
                    tdict.Add(WCOption.WithdrawalReturn, WCOption.WithdrawalReturn.GetDescription());
                    cbxWaterColumnOption.DataSource = new BindingSource(tdict, null);
                    cbxWaterColumnOption.DisplayMember = "Value";
                    cbxWaterColumnOption.ValueMember = "Key";
                    cbxWaterColumnOption.SelectedIndex = 0;
                    break;
            }

            // The spinner maximum is reset to the grid layer count for every group;
            // BindParameterOptions may lower or raise it later for bed parameters.
            nudSpecifiedCell.Maximum = m_Model.Grid.KC;
        }

        // ----------------------------------------------------------------

        private void cbxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the variable list for the selected group; dropping the old data source
            // first keeps the old list from showing while the new one is fetched.
            if (cbxQuantityGroups.SelectedItem != null)
            {
                Group tSelGroup = GetCbxGroupSelVal();
                this.Cursor = Cursors.WaitCursor;

                // update cboVariable fields
                cbxVariable.DataSource = null;
                cbxVariable.Visible = true;

                // The FX flag passed is whether the comparison type is FX, and the vertical
                // constituent entry is removed from the list.
                List<Parameter.Parameter> parameters = m_Model.Parameters.GetQuatities(tSelGroup, Parameter.Parameter.VIEW_TS, true, m_CaliType == ComparisonType.FX, false);
                cbxVariable.DataSource = parameters.Where(q => q.ID != Parameters.WQConstituentVertical).ToList();

                // Water column options follow the group so the option combo fits before a variable
                // is chosen.
                BindWCOptions(tSelGroup);

                this.Cursor = Cursors.Default;
            }
            else
            {
                // With no group selected the variable list is emptied.
                cbxVariable.DataSource = null;
            }
        }

        // ----------------------------------------------------------------

        private void cbxCalibrationGeometry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the layer controls that fit the current group and option. All are hidden
            // first, so switching options never leaves old controls visible; the handler is also
            // wired to Click, so re-choosing the same entry refreshes them.
            Group tSelGroup = GetCbxGroupSelVal();

            nudSpecifiedCell.Visible = false;
            lblParamK.Visible = false;
            tWCCaliParam.Visible = false;
            cbxTransectsDirections.Visible = false;

            switch (tSelGroup)
            {
                case Group.SedimentBed:
                    // The type checks are needed because the combo holds either BedOption or
                    // WCOption keys, depending on the last binding; a key of the other type just
                    // shows nothing.
                    if (cbxWaterColumnOption.SelectedValue is BedOption &&
                        (BedOption)cbxWaterColumnOption.SelectedValue == BedOption.ByLayer)
                    {
                        lblParamK.Visible = true;
                        lblParamK.Text = "Layer:";
                        nudSpecifiedCell.Visible = true;
                    }

                    break;

                case Group.WaterLevel:
                case Group.Hydrodynamics:
                case Group.WaterColumn:
                case Group.WaveParams:
                case Group.WaterQuality:
                case Group.SedimentFlux:
                    if (cbxWaterColumnOption.SelectedValue is WCOption)
                    {
                        WCOption opt = (WCOption)cbxWaterColumnOption.SelectedValue;

                        if (opt == WCOption.ByLayer)
                        {
                            lblParamK.Visible = true;
                            lblParamK.Text = "Layer:";
                            nudSpecifiedCell.Visible = true;
                        }
                        else if (opt == WCOption.FixedDepth)
                        {
                            lblParamK.Visible = true;
                            lblParamK.Text = "Layer Elev (m):";
                            tWCCaliParam.Visible = true;
                        }
                        else if (opt == WCOption.RelativeDepth)
                        {
                            lblParamK.Visible = true;
                            lblParamK.Text = "Fraction of Depth:";
                            tWCCaliParam.Visible = true;
                        }
                        else if (opt == WCOption.WithdrawalReturn)
                        {
                            // Refilled each time so the list matches the model's boundary groups,
                            // and the saved index in station.Z is restored when it lies in range.
                            FillBCLocations();

                            cbxTransectsDirections.Visible = true;
                            lblParamK.Visible = true;
                            lblParamK.Text = "BC Grp Name:";

                            if ((Int32)station.Z >= 0 && (Int32)station.Z < cbxTransectsDirections.Items.Count)
                            {
                                cbxTransectsDirections.SelectedIndex = (int)station.Z;
                            }
                        }
                    }
                    else if (cbxWaterColumnOption.SelectedValue is BedOption &&
                             (BedOption)cbxWaterColumnOption.SelectedValue == BedOption.ByLayer)
                    {
                        // Groups here can still hold a bed option list bound for bed class
                        // parameters, so ByLayer shows the spinner.
                        lblParamK.Visible = true;
                        lblParamK.Text = "Layer:";
                        nudSpecifiedCell.Visible = true;
                    }

                    break;
            }
        }

        // ----------------------------------------------------------------

        private void btnDatBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog on every path.
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Title = "Choose spatial station (*.ssf) or time station (*.tssf) folder";
                    ofd.Filter = "*.ssf ; *.tssf| *.ssf ; *.tssf ";
                    ofd.InitialDirectory = FolderSettings.GetWorkingFolder("");

                    // A station with a data file opens in that file's folder instead of the
                    // working folder; an empty name keeps the working folder.
                    if (station != null && station.FileData != "")
                    {
                        ofd.InitialDirectory = Path.GetDirectoryName(station.FileData);
                    }

                    if (ofd.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only an existing file is copied into the box, but the working folder is
                        // updated from the chosen name either way.
                        if (File.Exists(ofd.FileName))
                        {
                            tDatFileName.Text = ofd.FileName;
                        }

                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(ofd.FileName));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the console and shown, and the form stays open.
                Console.WriteLine("btnDatBrowse_Click" + ex.Message);
                MessageBox.Show(ex.Message, "btnDatBrowse_Click", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ----------------------------------------------------------------

        private void btnSetXY_Click(object sender, EventArgs e)
        {
            // Checks the typed coordinates against the grid. Station X and Y are written at once,
            // before OK is pressed, and text that does not parse writes 0.
            Cell outcell;

            Double x = 0;
            Double.TryParse(tXCoord.Text, out x);
            station.X = x;

            Double.TryParse(tYCoord.Text, out x);
            station.Y = x;

            // check if station is within model domain
            if (GetEFDCIndex(station.X, station.Y, out outcell))
            {
                // Column and row of the first containing cell are reported.
                MessageBox.Show(string.Format(
                    "Easting: {0} and Northing: {1} maps to column: {2} and row: {3}",
                    station.X, station.Y, outcell.Col, outcell.Row));
                return;
            }

            MessageBox.Show(string.Format(
                "Easting: {0} and Northing: {1} does not map to an active EFDC Grid Cell.",
                station.X, station.Y));
        }

        // ----------------------------------------------------------------

        public bool GetEFDCIndex(Double x, Double y, out Cell outcell)
        {
            // Scans the grid cells in order and returns the first whose Contains accepts the
            // point; outcell stays null when none does.
            outcell = null;

            foreach (Cell cell in m_Model.Grid.Cells)
            {
                if (cell.Contains(x, y, false))
                {
                    outcell = cell;

                    return true;
                }
            }

            return false;
        }

        // ----------------------------------------------------------------

        private void chkWQPIP_Option_Sediment_Click(object sender, EventArgs e)
        {
            // Same rule as ShowParameterOptions: the class list is usable only while "All" is off.
            cbxCaliSuspSolidsFrac.Enabled = !ckWQPIP_Option_Sediment.Checked;
        }

        // ----------------------------------------------------------------

        private void cbxVariable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while FormInit binds the group list.
            if (m_SuspendEvents) { return; }

            if (m_Model == null || cbxVariable.SelectedItem == null) { return; }

            Parameter.Parameter param = (Parameter.Parameter)cbxVariable.SelectedValue;
            Parameters paramid = param.ID;

            // m_Parameter follows the selection, so the next save uses it.
            m_Parameter = param;

            // add widgets
            ShowOptionalWidget(paramid);

            // ShowOptionalWidget lays out the boxes and binds the class and option lists first;
            // only then can the stored class id be restored, since a later data source assignment
            // would replace the selection.
            ShowParameterOptions(m_Parameter.ID, station.ClsID);

            SetFixedWeeddOnOff();

            // Finally the layer option is restored from station.K.
            SelBedLkupWidgets();
        }

        // ----------------------------------------------------------------

        private int UpdateGroupBoxPosition(GroupBox gbox, GroupBox gboxold, int heightoffset, int height = 0)
        {
            // Places gbox right under gboxold and returns the y just below gbox plus the offset,
            // so calls can chain; e.g. old top 14, height 70 and offset 5 put gbox at 89, and with
            // height 68 the return is 162.
            gbox.Visible = true;

            // A height of 0 keeps the box's current height.
            if (height > 0)
            {
                gbox.Height = height;
            }

            gbox.Top = gboxold.Top + gboxold.Height + heightoffset;

            return gbox.Top + gbox.Height + heightoffset;
        }

        // ----------------------------------------------------------------

        private void BindParameterOptions(Parameters paramid)
        {
            // Binds the class and option lists and the spinner limit for the chosen parameter.
            cbxPhytoClass.Enabled = true;

            if (m_Model == null) { return; }

            // Bed class ids come first: the option list has only AllLays, ByLayer and FixedDepth,
            // the spinner maximum is the bed layer count, and the method returns before any water
            // column list is bound.
            if (IsBedClassParameter(paramid))
            {
                // The stored sub option is restored only when it is a valid index, else the first
                // state is chosen.
                cbxCaliSubOption.SelectedIndex = Utilities.IsBetween(station.SubOpt, 0, cbxCaliSubOption.Items.Count - 1) ? station.SubOpt : 0;
                nudSpecifiedCell.Maximum = m_Model.KB;

                if (m_Model.NSXD > 0 && m_Model.SedimentModule != null)
                {
                    cbxCaliSuspSolidsFrac.DataSource = m_Model.SedimentModule.Classes;
                }

                Dictionary<BedOption, String> lkup = new Dictionary<BedOption, String>();
                lkup.Add(BedOption.AllLays, BedOption.AllLays.GetDescription());
                lkup.Add(BedOption.ByLayer, BedOption.ByLayer.GetDescription());
                lkup.Add(BedOption.FixedDepth, BedOption.FixedDepth.GetDescription());

                cbxWaterColumnOption.DataSource = new BindingSource(lkup, null);
                cbxWaterColumnOption.DisplayMember = "Value";
                cbxWaterColumnOption.ValueMember = "Key";
                return;
            }

            // Layer-limited kinetic ids only reset the spinner maximum; kinetic ids outside that
            // set, 1722 and 1766, fall through to the default list below.
            if (IsWQLayerParameter(paramid))
            {
                nudSpecifiedCell.Maximum = m_Model.Grid.KC;
                return;
            }

            switch (paramid)
            {
                case Parameters.WQBioGrowth:
                    // Growth hides both check boxes and moves the option row up into their place,
                    // shrinking the group to fit.
                    ckWQPIP_Option_Inhibition.Visible = false;
                    ck_WQPIP_Option_ActiveFreeParts.Visible = false;
                    toxicsGroup.Visible = false;
                    WQPIP_Group.Visible = true;
                    lblFQGroupNums.Text = "Growth Options:";
                    lblFQGroupNums.Top = ckWQPIP_Option_Inhibition.Top;
                    cbWQBioUnitOptions.Top = ckWQPIP_Option_Inhibition.Top - 2;
                    // The group ends 6 pixels below the option combo.
                    WQPIP_Group.Height = cbWQBioUnitOptions.Top + cbWQBioUnitOptions.Height + 6;

                    // Algae classes are bound only when the model has algae and the phyto module
                    // exists; otherwise the previous list stays.
                    if (m_Model.NALGAE > 0 && m_Model.PhytoModule != null)
                    {
                        cbxPhytoClass.DataSource = GetPhytoClassNames();
                    }

                    UpdateGrowthFactorOptions();
                    break;

                case Parameters.WQBioT1Dissociated:
                case Parameters.WQBioT1SodiumCyanate:
                    ckWQPIP_Option_Inhibition.Visible = true;
                    ck_WQPIP_Option_ActiveFreeParts.Visible = true;
                    WQPIP_Group.Visible = true;
                    toxicsGroup.Visible = false;
                    lblFQGroupNums.Text = "Activity Option:";
                    // T1 parameters keep the check boxes and place the option row 6 pixels below
                    // them.
                    lblFQGroupNums.Top = ckWQPIP_Option_Inhibition.Top + ckWQPIP_Option_Inhibition.Height + 6;
                    cbWQBioUnitOptions.Top = lblFQGroupNums.Top - 2;
                    WQPIP_Group.Height = cbWQBioUnitOptions.Top + cbWQBioUnitOptions.Height + 6;

                    UpdateActivityOptions(paramid == Parameters.WQBioT1SodiumCyanate ? 0 : 1);

                    if (m_Model.NALGAE > 0 && m_Model.PhytoModule != null)
                    {
                        cbxPhytoClass.DataSource = GetPhytoClassNames();
                    }

                    break;

                case Parameters.Zooplankton:
                    // Zooplankton is limited to grid layers and lists zooplankton classes when the
                    // module exists.
                    nudSpecifiedCell.Maximum = m_Model.Grid.KC;

                    if (m_Model.NZOOP > 0 && m_Model.ZoopModule != null)
                    {
                        cbxCaliSuspSolidsFrac.DataSource = m_Model.ZoopModule.Classes;
                    }

                    break;

                default:
                    // Every other parameter gets the full water column option list.
                    Dictionary<WCOption, String> tdict = new Dictionary<WCOption, string>();
                    tdict.Add(WCOption.AllLayers, WCOption.AllLayers.GetDescription());
                    tdict.Add(WCOption.TopLayerPhysical, WCOption.TopLayerPhysical.GetDescription());
                    tdict.Add(WCOption.ByLayer, WCOption.ByLayer.GetDescription());
                    tdict.Add(WCOption.FixedDepth, WCOption.FixedDepth.GetDescription());
                    tdict.Add(WCOption.RelativeDepth, WCOption.RelativeDepth.GetDescription());
                    tdict.Add(WCOption.WithdrawalReturn, WCOption.WithdrawalReturn.GetDescription());
                    cbxWaterColumnOption.DataSource = new BindingSource(tdict, null);
                    cbxWaterColumnOption.DisplayMember = "Value";
                    cbxWaterColumnOption.ValueMember = "Key";

                    nudSpecifiedCell.Maximum = m_Model.Grid.KC;

                    if (paramid == Parameters.Toxics)
                    {
                        cbxCaliSubOption.SelectedIndex = Utilities.IsBetween(station.SubOpt, 0, cbxCaliSubOption.Items.Count - 1) ? station.SubOpt : 0;

                        if (m_Model.NTOX > 0 && m_Model.ToxicModule != null)
                        {
                            cbxCaliSuspSolidsFrac.DataSource = m_Model.ToxicModule.Classes;
                        }
                    }
                    else if (paramid == Parameters.Dye)
                    {
                        if (m_Model.NDYE > 0 && m_Model.DyeModule != null)
                        {
                            cbxCaliSuspSolidsFrac.DataSource = m_Model.DyeModule.Classes;
                        }
                    }
                    else if (paramid == Parameters.TSS)
                    {
                        if (m_Model.NSXD > 0 && m_Model.SedimentModule != null)
                        {
                            cbxCaliSuspSolidsFrac.DataSource = m_Model.SedimentModule.Classes;
                        }
                    }
                    else if (paramid == Parameters.SED)
                    {
                        if (m_Model.NSED > 0 && m_Model.SedimentModule != null)
                        {
                            // With NSED 2 and five sediment classes, SED lists the first two
                            // classes and SND the last three.
                            cbxCaliSuspSolidsFrac.DataSource = m_Model.SedimentModule.Classes.Take(m_Model.NSED).ToList();
                        }
                    }
                    else if (paramid == Parameters.SND)
                    {
                        if (m_Model.NSND > 0 && m_Model.SedimentModule != null)
                        {
                            cbxCaliSuspSolidsFrac.DataSource = m_Model.SedimentModule.Classes.Skip(m_Model.NSED).ToList();
                        }
                    }

                    break;
            }
        }

        // ----------------------------------------------------------------

        private List<string> GetPhytoClassNames()
        {
            // Collects the algae class names in model order, so the combo index plus one is the
            // stored class id.
            List<string> names = new List<string>();

            foreach (PhytoplanktonClass phyto in m_Model.PhytoModule.Classes)
            {
                names.Add(phyto.Name);
            }

            return names;
        }

        // -------------------------------------------------------------------------

        private void UpdateActivityOptions(int option = 0)
        {
            // The list depends on the two check boxes and on the list set, 0 for SodiumCyanate and
            // 1 for Dissociated; inhibition takes precedence over active free when both are
            // checked.
            Dictionary<WQBioUnitOptions, string> item = new Dictionary<WQBioUnitOptions, string>();

            if (ckWQPIP_Option_Inhibition.Checked)
            {
                if (option == 0)
                {
                    item.Add(WQBioUnitOptions.PtPerLiter, WQBioUnitOptions.PtPerLiter.GetDescription());
                    item.Add(WQBioUnitOptions.NORM_DOC,   WQBioUnitOptions.NORM_DOC.GetDescription());
                }
                else if (option == 1)
                {
                    item.Add(WQBioUnitOptions.T1_SodiumCyanate, WQBioUnitOptions.T1_SodiumCyanate.GetDescription());
                }
            }
            else if (ck_WQPIP_Option_ActiveFreeParts.Checked)
            {
                if (option == 0)
                {
                    item.Add(WQBioUnitOptions.PtPerLiter, WQBioUnitOptions.PtPerLiter.GetDescription());
                }
                else if (option == 1)
                {
                    item.Add(WQBioUnitOptions.T1_SodiumCyanate, WQBioUnitOptions.T1_SodiumCyanate.GetDescription());
                    item.Add(WQBioUnitOptions.T1_Dissociated,   WQBioUnitOptions.T1_Dissociated.GetDescription());
                    item.Add(WQBioUnitOptions.T1_Total,         WQBioUnitOptions.T1_Total.GetDescription());
                }
            }
            else if (option == 0)
            {
                item.Add(WQBioUnitOptions.PtPerLiter, WQBioUnitOptions.PtPerLiter.GetDescription());
                item.Add(WQBioUnitOptions.NORM_DOC,   WQBioUnitOptions.NORM_DOC.GetDescription());
            }
            else if (option == 1)
            {
                item.Add(WQBioUnitOptions.T1_Dissociated,   WQBioUnitOptions.T1_Dissociated.GetDescription());
                item.Add(WQBioUnitOptions.T1_SodiumCyanate, WQBioUnitOptions.T1_SodiumCyanate.GetDescription());
                item.Add(WQBioUnitOptions.T1_Total,         WQBioUnitOptions.T1_Total.GetDescription());
            }

            // Setting DataSource to null first forces a full rebind; then the first entry is
            // selected.
            cbWQBioUnitOptions.DataSource = null;
            cbWQBioUnitOptions.DataSource = new BindingSource(item, null);
            cbWQBioUnitOptions.DisplayMember = "Value";
            cbWQBioUnitOptions.ValueMember = "Key";
            cbWQBioUnitOptions.SelectedIndex = 0;
        }

        // -------------------------------------------------------------------------

        private void UpdateGrowthFactorOptions()
        {
            // The growth factor list is fixed at six options, with the first selected.
            Dictionary<WQBioGrowthFactorOptions, String> item = new Dictionary<WQBioGrowthFactorOptions, string>();
            item.Add(WQBioGrowthFactorOptions.None           , WQBioGrowthFactorOptions.None           .GetDescription());
            item.Add(WQBioGrowthFactorOptions.Activity       , WQBioGrowthFactorOptions.Activity       .GetDescription());
            item.Add(WQBioGrowthFactorOptions.AlgaeEffect    , WQBioGrowthFactorOptions.AlgaeEffect    .GetDescription());
            item.Add(WQBioGrowthFactorOptions.T3_EC50Max     , WQBioGrowthFactorOptions.T3_EC50Max     .GetDescription());
            item.Add(WQBioGrowthFactorOptions.Thetamin       , WQBioGrowthFactorOptions.Thetamin       .GetDescription());
            item.Add(WQBioGrowthFactorOptions.T2_MortalityMax, WQBioGrowthFactorOptions.T2_MortalityMax.GetDescription());

            cbWQBioUnitOptions.DataSource = null;
            cbWQBioUnitOptions.DataSource = new BindingSource(item, null);
            cbWQBioUnitOptions.DisplayMember = "Value";
            cbWQBioUnitOptions.ValueMember = "Key";
            cbWQBioUnitOptions.SelectedIndex = 0;
        }

        // -------------------------------------------------------------------------

        /// <summary>
        /// Control the visibility of specified control options
        /// </summary>
        private void ShowOptionalWidget(Parameters paramid)
        {
            // Hides all option boxes, then shows and stacks those the parameter needs below the
            // selection box, tracking the running bottom in height, and finally sizes the group
            // box and the form to fit.
            Parameter.Parameter param = m_Model.GetParameter(paramid);

            Int32 margin = 3;
            Int32 pad = 5;

            // Title bar and border height, added back at the end because the summed sizes are
            // client sizes.
            Int32 TitleHeight = this.Height - this.ClientRectangle.Height;

            vWCOpt.Visible = false;
            toxicsGroup.Visible = false;
            AlgaeGroup.Visible = false;
            gbTurbOption.Visible = false;
            WQPIP_Group.Visible = false;

            cbxVariable.Text = param.Name;
            cbxVariable.Enabled = true;

            vWCOpt.Left = pad;
            toxicsGroup.Left = pad;
            FixedWeedOption.Left = pad;
            AlgaeGroup.Left = pad;
            gbTurbOption.Left = pad;
            WQPIP_Group.Left = pad;

            // The depth box sits on top of the spinner; only one of them is shown at a time.
            tWCCaliParam.Left = nudSpecifiedCell.Left;
            tWCCaliParam.Top = nudSpecifiedCell.Top;

            FixedWeedOption.Visible = false;
            gbIrradianceOption.Visible = false;
            gbIrradianceOption.Left = pad;
            vWaterColumnSelParams.Left = pad;

            // With no option box shown the height stays the selection box bottom plus pad; with
            // designer sizes 14 + 70 + 5 = 89.
            int height = vWaterColumnSelParams.Top + vWaterColumnSelParams.Height + pad;
            // Class box height with just the class row, 13 + 21 + 5 = 39 with designer sizes;
            // subOptionHeight also covers the state row, 40 + 21 + 5 = 66.
            int classHeight = cbxCaliSuspSolidsFrac.Top + cbxCaliSuspSolidsFrac.Height + pad;
            int subOptionHeight = lblCaliSubOption.Top + cbxCaliSuspSolidsFrac.Height + pad;

            // Vertical profile comparisons leave out the layer option box.
            bool notProfile = m_CaliType != ComparisonType.VP;

            switch (paramid)
            {
                case Parameters.WaterDepth:
                case Parameters.WaterElevation:
                    if (notProfile)
                    {
                        height = UpdateGroupBoxPosition(vWCOpt, vWaterColumnSelParams, pad);
                    }

                    BindParameterOptions(paramid);
                    break;

                case Parameters.Dye:
                    if (notProfile)
                    {
                        height = UpdateGroupBoxPosition(vWCOpt, vWaterColumnSelParams, pad);
                        height = UpdateGroupBoxPosition(toxicsGroup, vWCOpt, pad, classHeight);
                    }
                    else
                    {
                        height = UpdateGroupBoxPosition(toxicsGroup, vWaterColumnSelParams, pad, classHeight);
                    }

                    BindParameterOptions(paramid);
                    break;

                case Parameters.TSS:
                case Parameters.SED:
                case Parameters.SND:
                    // TSS, SED and SND show the layer box even for profiles; only SED and SND add
                    // the class box, and only outside profiles.
                    height = UpdateGroupBoxPosition(vWCOpt, vWaterColumnSelParams, pad);

                    if (paramid != Parameters.TSS && notProfile)
                    {
                        height = UpdateGroupBoxPosition(toxicsGroup, vWCOpt, pad, classHeight);
                    }

                    BindParameterOptions(paramid);
                    break;

                case Parameters.Toxics:
                case Parameters.Bed_Toxics:
                    // Toxics show the state row, which BedSedCohesive and BedSedNonCohesive hide
                    // below.
                    cbxCaliSubOption.Visible = true;
                    lblCaliSubOption.Visible = true;

                    if (notProfile)
                    {
                        height = UpdateGroupBoxPosition(vWCOpt, vWaterColumnSelParams, pad);
                        height = UpdateGroupBoxPosition(toxicsGroup, vWCOpt, pad, subOptionHeight);
                    }
                    else
                    {
                        height = UpdateGroupBoxPosition(toxicsGroup, vWaterColumnSelParams, pad, subOptionHeight);
                    }

                    BindParameterOptions(paramid);
                    break;

                case Parameters.BedSedCohesive:
                case Parameters.BedSedNonCohesive:
                    cbxCaliSubOption.Visible = false;
                    lblCaliSubOption.Visible = false;

                    if (notProfile)
                    {
                        height = UpdateGroupBoxPosition(vWCOpt, vWaterColumnSelParams, pad);
                        height = UpdateGroupBoxPosition(toxicsGroup, vWCOpt, pad, classHeight);
                    }
                    else
                    {
                        height = UpdateGroupBoxPosition(toxicsGroup, vWaterColumnSelParams, pad, classHeight);
                    }

                    BindParameterOptions(paramid);
                    break;

                case Parameters.WaveHeight:
                    if (notProfile)
                    {
                        height = UpdateGroupBoxPosition(vWCOpt, vWaterColumnSelParams, pad);
                    }

                    break;

                case Parameters.AtmSolarRadiation:
                case Parameters.ExtinctionCoeff:
                    // Irradiance shows the model's depth value and binds no list.
                    height = UpdateGroupBoxPosition(gbIrradianceOption, vWaterColumnSelParams, pad);
                    tIrradianceDepth.Text = m_Model.IrradianceDepth.ToString();
                    break;

                case Parameters.WQBioGrowth:
                case Parameters.WQBioT1Dissociated:
                case Parameters.WQBioT1SodiumCyanate:
                    // Lists are bound and options restored before the group is positioned, because
                    // binding sets the algae group's height.
                    BindParameterOptions(paramid);
                    SetFixedWeeddOnOff();

                    height = UpdateGroupBoxPosition(WQPIP_Group, vWaterColumnSelParams, pad);

                    // Dissociated gets no layer box.
                    if (notProfile && param.ID != Parameters.WQBioT1Dissociated)
                    {
                        height = UpdateGroupBoxPosition(vWCOpt, WQPIP_Group, pad);
                    }

                    break;

                case Parameters.Zooplankton:
                    height = UpdateGroupBoxPosition(toxicsGroup, vWaterColumnSelParams, pad, classHeight);

                    if (notProfile)
                    {
                        height = UpdateGroupBoxPosition(vWCOpt, toxicsGroup, pad);
                    }

                    BindParameterOptions(paramid);
                    break;

                default:
                    // Velocity and bed property ids use only the layer box.
                    if (IsVelocityParameter(paramid) || IsBedPropertyParameter(paramid))
                    {
                        if (notProfile)
                        {
                            height = UpdateGroupBoxPosition(vWCOpt, vWaterColumnSelParams, pad);
                        }

                        BindParameterOptions(paramid);
                    }
                    else if (IsWQKineticParameter(paramid))
                    {
                        if (notProfile)
                        {
                            height = UpdateGroupBoxPosition(vWCOpt, vWaterColumnSelParams, pad);

                            // Fixed weed adds its on/off box under the layer box, or under the
                            // selection box for profiles.
                            if (paramid == Parameters.WQFixedWeedSpec)
                            {
                                height = UpdateGroupBoxPosition(FixedWeedOption, vWCOpt, pad);
                            }
                        }
                        else if (paramid == Parameters.WQFixedWeedSpec)
                        {
                            height = UpdateGroupBoxPosition(FixedWeedOption, vWaterColumnSelParams, pad);
                        }

                        BindParameterOptions(paramid);

                        if (paramid == Parameters.WQFixedWeedSpec)
                        {
                            SetFixedWeeddOnOff();
                        }
                    }
                    else
                    {
                        Int32 id = (Int32)paramid;

                        // These ids are the same set that IsAlgaeOptionParameter accepts, so
                        // SetStationLayerOption saves the chosen index as K.
                        if (id == 2201 || id == 2205 || id == 2209 || id == 2234 || id == 2235 || id == 2236)
                        {
                            height = ShowAlgaeOptions("Growth Options:", new object[] { "None", "AL", "TAU", "TAU+AL" }, pad);
                        }
                        else if (id == 2213 || id == 2216 || id == 2219 || id == 2222)
                        {
                            height = ShowAlgaeOptions("Layer:", new object[] { "Option 1", "Option 2", "Option 3" }, pad);
                        }
                        else if (id == 2225)
                        {
                            height = ShowAlgaeOptions("Layer:", new object[] { "Option 1", "Option 2", "Option 3" }, pad);
                        }
                        else if (id == 2231)
                        {
                            height = ShowAlgaeOptions("Output Option:", new object[] { "Option 1", "Option 2", "Option 3" }, pad);
                        }
                    }

                    break;
            } // end of switch

            // The group box gets the unclamped height plus pad, while the form uses at least 130;
            // with no option box the group is 94 high and the form counts 130.
            gVariableSettings.Height = height + pad;

            if (height < 130)
            {
                height = 130;
            }

            // With designer sizes and height 130 this adds 64 + 8 and then 35, giving 237 before
            // the title height, three pads and two margins.
            height += pnlFiles.Height + gVariableSettings.Top;
            height += panel1.Height;

            // resize form accordingly
            this.Height = TitleHeight + height + 3 * pad + margin * 2;
        }

        // ----------------------------------------------------------------

        private int ShowAlgaeOptions(string title, object[] items, int pad)
        {
            // Refills the algae combo, selects the first entry and places the group under the
            // selection box.
            lbGrowth.Text = title;
            cbAlgaeActivityOption.Items.Clear();
            cbAlgaeActivityOption.Items.AddRange(items);
            AlgaeGroup.Visible = true;
            cbAlgaeActivityOption.SelectedIndex = 0;

            return UpdateGroupBoxPosition(AlgaeGroup, vWaterColumnSelParams, pad);
        }

        // ----------------------------------------------------------------

        // hydrodynamic velocity outputs
        private static bool IsVelocityParameter(Parameters id)
        {
            Int32 v = (Int32)id;
            // Inclusive range, so both 701 and 708 count.
            return v >= 701 && v <= 708;
        }

        // bed properties that only use the layer option
        private static bool IsBedPropertyParameter(Parameters id)
        {
            Int32 v = (Int32)id;
            return v >= 1302 && v <= 1305;
        }

        // sediment bed outputs that bind the bed layer options
        private static bool IsBedClassParameter(Parameters id)
        {
            Int32 v = (Int32)id;
            // This includes all of IsBedPropertyParameter's range, so those ids get bed options in
            // BindParameterOptions.
            return (v >= 1301 && v <= 1312 && v != 1306) || v == 1317;
        }

        // water quality kinetic outputs
        private static bool IsWQKineticParameter(Parameters id)
        {
            Int32 v = (Int32)id;
            // Inclusive range plus two single ids.
            return (v >= 1700 && v <= 1755) || v == 1765 || v == 1766;
        }

        // water quality outputs limited to the model layers
        private static bool IsWQLayerParameter(Parameters id)
        {
            Int32 v = (Int32)id;
            // IsWQKineticParameter's set minus 1722 and 1766.
            return (v >= 1700 && v <= 1755 && v != 1722) || v == 1765;
        }

        // outputs that store the selected algae option as layer option
        private static bool IsAlgaeOptionParameter(Parameters id)
        {
            Int32 v = (Int32)id;
            return v == 2201 || v == 2205 || v == 2209 || v == 2213 || v == 2216 || v == 2219 ||
                   v == 2222 || v == 2225 || v == 2231 || (v >= 2234 && v <= 2236);
        }

        // ----------------------------------------------------------------

        private void rbWeed_CheckedChanged(object sender, EventArgs e)
        {
            // All three weed radio buttons share this handler.
            UpdateWeedDaysVisibility();
        }

        private void UpdateWeedDaysVisibility()
        {
            // The day count is shown only for Global, the one choice that saves it.
            lblMassLossDays.Visible = rb.Checked;
            tnumberOfDays.Visible = rb.Checked;
        }

        // ----------------------------------------------------------------

        private void cbxCaliSuspSolidsFrac_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        // ----------------------------------------------------------------

        private void btnBrowseFXline_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Title = "Select FRLine (Transect) file to use";
                    ofd.Filter = "*.gen|*.gen";
                    // Unlike the data file browse, this one neither starts in the station's
                    // transect folder nor updates the working folder.
                    ofd.InitialDirectory = FolderSettings.GetWorkingFolder("");
                    if (ofd.ShowDialog(this) == DialogResult.OK)
                    {
                        if (File.Exists(ofd.FileName))
                        {
                            tFrlinesFileName.Text = ofd.FileName;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and the form stays open.
                MessageBox.Show(ex.Message, "btnBrowseFXline_Click", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ----------------------------------------------------------------

        private void ck_WQPIP_Option_ActiveFreeParts_CheckedChanged(object sender, EventArgs e)
        {
            // The algae class applies only when neither box is checked, which is the only case
            // where getParamaterOptions stores it.
            cbxPhytoClass.Enabled = !ck_WQPIP_Option_ActiveFreeParts.Checked && !ckWQPIP_Option_Inhibition.Checked;
            // The activity list is rebuilt because its entries depend on both boxes.
            UpdateActivityOptions(m_Parameter.ID == Parameters.WQBioT1SodiumCyanate ? 0 : 1);
        }

        // ----------------------------------------------------------------

        private void ckWQPIP_Option_Inhibition_CheckedChanged(object sender, EventArgs e)
        {
            // The class choice and the option list depend on both check boxes, so either one
            // refreshes them the same way.
            ck_WQPIP_Option_ActiveFreeParts_CheckedChanged(sender, e);
        }
    }
}
