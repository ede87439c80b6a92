namespace EVRALIX.EE
{
    using EVRALIX;
    using EVRALIX.EFDC;
    using EVRALIX.EFDC.Parameter;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class frmExtractTS : Form
    {
        /// <summary>
        /// Shows and stacks the option groups for the chosen quantity, then resizes the form to fit
        /// them. Each group is placed by Layout, which returns the next free Top, so the order
        /// of calls sets the order of the groups from top to bottom.
        /// </summary>
        private void ExtractTimeSeriesOptions(Parameters parameterId)
        {
            // parameter is read only in the velocity and flow case, where its ID is compared with
            // Advection.
            Parameter parameter = this.m_model.GetParameter(parameterId);
            // Every optional group is hidden and moved to the left margin first, so groups left
            // over from the previous quantity don't stay visible or keep an old position.
            this.gbLayerOption.Visible = false;
            this.gbClass.Visible = false;
            this.gbSeries.Visible = false;
            this.gbVegetation.Visible = false;
            this.gbBedItems.Visible = false;
            this.cboParameter.Enabled = true;
            this.gbWQ.Visible = false;
            this.gbWQ.Left = this.m_spacer;
            this.gbOptions.Left = this.m_spacer;
            this.gbLayerOption.Left = this.m_spacer;
            this.gbClass.Left = this.m_spacer;
            this.gbBulkTransfer.Left = this.m_spacer;
            this.gbVegetation.Left = this.m_spacer;
            this.gbBedItems.Left = this.m_spacer;
            // nudItem takes the exact place of nudLayer, so the two are expected to occupy
            // the same spot.
            this.nudItem.Left = this.nudLayer.Left;
            this.nudItem.Top = this.nudLayer.Top;
            this.gbBulkTransfer.Visible = false;
            this.gbDepth.Visible = false;
            this.gbDepth.Left = this.m_spacer;
            this.gbSeries.Left = this.m_spacer;
            this.cboBedOption.Visible = false;
            this.lblBedOption.Visible = false;
            // Default layout cursor: one margin below gbOptions. Cases that add no group leave
            // it here, and the shared footer is placed from it.
            int num = (this.gbOptions.Top + this.gbOptions.Height) + this.m_spacer;
            // Resets the upper bound to the grid's KC. Only the ExternalSources case raises it
            // past that, to its own count.
            this.nudLayer.Maximum = this.m_model.Grid.KC;
            // Sizes gbClass to end two margins below cboBedOption. This uses cboBedOption's
            // position even though it was just hidden.
            this.gbClass.Height = (this.cboBedOption.Top + this.cboBedOption.Height) + (this.m_spacer * 2);
            switch (parameterId)
            {
                case Parameters.WindVel_Dir:
                    // Clearing DataSource before rebinding makes the combo reload even if the same
                    // collection is bound again.
                    this.cboSeries.DataSource = null;
                    this.cboSeries.DataSource = new BindingSource(this.m_model.WindModule.WSER, null);
                    // With no wind series, SelectedIndex is -1 and the series group stays hidden.
                    if (!this.bVPTS && this.cboSeries.SelectedIndex > -1)
                    {
                        num = this.Layout(this.gbSeries, this.gbOptions, this.m_spacer, 0);
                        this.cboSeriesColumn.Items.Clear();
                        // Reads SelectedIndex right after binding, so it is the first series.
                        WindDataSeries windSeries = this.m_model.WindModule.WSER[this.cboSeries.SelectedIndex];
                        for (int i = 0; i < windSeries.Columns.Length; i++)
                        {
                            this.cboSeriesColumn.Items.Add(windSeries.Columns[i]);
                        }
                        // Setting index 0 assumes the series has at least one column. An empty
                        // Columns array would make this assignment fail.
                        this.cboSeriesColumn.SelectedIndex = 0;
                    }
                    break;

                case Parameters.AtmPressure:
                    // Unlike the wind case, the atmospheric series is only bound when bVPTS is
                    // false.
                    if (!this.bVPTS)
                    {
                        this.cboSeries.DataSource = null;
                        this.cboSeries.DataSource = new BindingSource(this.m_model.AtmModule.ASER, null);
                        num = this.Layout(this.gbSeries, this.gbOptions, this.m_spacer, 0);
                        this.cboSeriesColumn.Items.Clear();
                        AtmosphericDataSeries atmosphericSeries = this.m_model.AtmModule.ASER[this.cboSeries.SelectedIndex];
                        for (int i = 0; i < atmosphericSeries.Columns.Length; i++)
                        {
                            this.cboSeriesColumn.Items.Add(atmosphericSeries.Columns[i]);
                        }
                        this.cboSeriesColumn.SelectedIndex = 0;
                    }
                    break;

                case Parameters.InitialConditions:
                case Parameters.WasteLoadAllocations:
                case Parameters.EvaporationCoefficient:
                case Parameters.PrecipitationAtm:
                case Parameters.SalinityBoundary:
                case Parameters.DyeBoundary:
                // The when-guard covers a whole range of enum values, so inserting new members
                // between SalinityDensity and PalterBoundary silently adds them to this branch.
                case Parameters _ when parameterId >= Parameters.SalinityDensity && parameterId <= Parameters.PalterBoundary:
                    if (!this.bVPTS)
                    {
                        num = this.Layout(this.gbLayerOption, this.gbOptions, this.m_spacer, 0);
                    }
                    this.BindParamComboBox(parameterId);
                    break;

                case Parameters.Temperature:
                    this.BindParamComboBox(parameterId);
                    if (!this.bVPTS)
                    {
                        num = this.Layout(this.gbLayerOption, this.gbOptions, this.m_spacer, 0);
                    }
                    // positionDisplayGroupBox runs after gbLayerOption is placed and before gbClass is
                    // stacked. With false, gbClass is laid out without the TSS-only controls.
                    this.positionDisplayGroupBox(false);
                    if (!this.bVPTS)
                    {
                        // When bVPTS is true, gbLayerOption is never placed, so gbClass anchors
                        // to gbOptions instead.
                        num = this.Layout(this.gbClass, this.gbLayerOption, this.m_spacer, 0);
                    }
                    else
                    {
                        num = this.Layout(this.gbClass, this.gbOptions, this.m_spacer, 0);
                    }
                    break;

                case Parameters.ShearTot:
                case Parameters.CohesiveCoreShearStressCons:
                case Parameters.CohesiveCoreShearStressCons1:
                    this.BindParamComboBox(parameterId);
                    this.positionDisplayGroupBox(false);
                    if (!this.bVPTS)
                    {
                        num = this.Layout(this.gbLayerOption, this.gbOptions, this.m_spacer, 0);
                        // Bottom shear stress uses only gbLayerOption. The cohesive shear variants
                        // also stack gbClass.
                        if (parameterId != Parameters.ShearTot)
                        {
                            num = this.Layout(this.gbClass, this.gbLayerOption, this.m_spacer, 0);
                        }
                    }
                    else if (parameterId != Parameters.ShearTot)
                    {
                        num = this.Layout(this.gbClass, this.gbOptions, this.m_spacer, 0);
                    }
                    break;

                case Parameters.TSS:
                case Parameters.SuspendedSolidsBoundary:
                    // These two controls are made visible before positionDisplayGroupBox(true), so that call
                    // can include them when sizing gbClass.
                    this.cboBedOption.Visible = true;
                    this.lblBedOption.Visible = true;
                    this.positionDisplayGroupBox(true);
                    if (!this.bVPTS)
                    {
                        num = this.Layout(this.gbLayerOption, this.gbOptions, this.m_spacer, 0);
                        num = this.Layout(this.gbClass, this.gbLayerOption, this.m_spacer, 0);
                    }
                    else
                    {
                        num = this.Layout(this.gbClass, this.gbOptions, this.m_spacer, 0);
                    }
                    // Here BindParamComboBox runs after the layout, unlike most cases, which call it
                    // first.
                    this.BindParamComboBox(parameterId);
                    break;

                case Parameters.TemperatureBoundary:
                case Parameters.TransmissionLevel:
                    this.positionDisplayGroupBox(false);
                    if (!this.bVPTS)
                    {
                        num = this.Layout(this.gbLayerOption, this.gbOptions, this.m_spacer, 0);
                        num = this.Layout(this.gbClass, this.gbLayerOption, this.m_spacer, 0);
                    }
                    else
                    {
                        num = this.Layout(this.gbClass, this.gbOptions, this.m_spacer, 0);
                    }
                    this.BindParamComboBox(parameterId);
                    break;

                case Parameters.ShearStressVelocity:
                    if (!this.bVPTS)
                    {
                        num = this.Layout(this.gbLayerOption, this.gbOptions, this.m_spacer, 0);
                    }
                    break;

                case Parameters.TransmittedIrradianceDer:
                case Parameters.WindShear:
                    // Placed regardless of bVPTS. The irradiance depth is shown as its model
                    // value's ToString.
                    num = this.Layout(this.gbDepth, this.gbOptions, this.m_spacer, 0);
                    this.txtDepth.Text = this.m_model.IrradianceDepth.ToString();
                    break;

                case Parameters.RecVel:
                case Parameters.RecAngle:
                // Another range guard. Enum members added between AlgalGrowth and VertMixVel land
                // here. BulkTransfer is a member of this range and gets the extra gbBulkTransfer
                // group.
                case Parameters _ when parameterId >= Parameters.AlgalGrowth && parameterId <= Parameters.VertMixVel:
                    this.BindParamComboBox(parameterId);
                    if (parameterId == Parameters.BulkTransfer)
                    {
                        // XLayer is passed to set_type_wq_1700_1710 before any group is stacked.
                        this.set_type_wq_1700_1710(this.XLayer);
                    }
                    if (!this.bVPTS)
                    {
                        num = this.Layout(this.gbLayerOption, this.gbOptions, this.m_spacer, 0);
                        if (parameterId == Parameters.BulkTransfer)
                        {
                            num = this.Layout(this.gbBulkTransfer, this.gbLayerOption, this.m_spacer, 0);
                        }
                    }
                    else if (parameterId == Parameters.BulkTransfer)
                    {
                        num = this.Layout(this.gbBulkTransfer, this.gbOptions, this.m_spacer, 0);
                    }
                    break;

                case Parameters.VelocityField:
                case Parameters.Advection:
                case Parameters.FlowField:
                    this.BindParamComboBox(parameterId);
                    this.set_type_wq_1700_1710(this.XLayer);
                    // gbWQ is placed first even with bVPTS set. Advection stops there,
                    // while the other two also stack gbLayerOption below it.
                    num = this.Layout(this.gbWQ, this.gbOptions, this.m_spacer, 0);
                    if (!this.bVPTS && (parameter.ID != Parameters.Advection))
                    {
                        num = this.Layout(this.gbLayerOption, this.gbWQ, this.m_spacer, 0);
                    }
                    break;

                case Parameters.GooderAdvection:
                    this.BindParamComboBox(parameterId);
                    this.positionDisplayGroupBox(false);
                    // This is the only case where gbClass sits above gbLayerOption.
                    num = this.Layout(this.gbClass, this.gbOptions, this.m_spacer, 0);
                    num = this.Layout(this.gbLayerOption, this.gbClass, this.m_spacer, 0);
                    break;

                case Parameters.NonLocalExchangeCoeff:
                case Parameters.VegetationDNHeight:
                case Parameters.VegetationUPHeight:
                case Parameters.VegetationNorthFace:
                case Parameters.VegetationSouthFace:
                case Parameters.VegetationCanopy:
                    // The vegetation, light and BKPO4 cases reuse one group. They rewrite its
                    // title and list every time, so items from the last quantity are cleared
                    // first.
                    this.lblVegetation.Text = "Solar Radiation Vegetation";
                    this.cboVegetation.Items.Clear();
                    this.cboVegetation.Items.Add("North Absorption");
                    this.cboVegetation.Items.Add("North Shading");
                    this.cboVegetation.Items.Add("South Absorption");
                    this.cboVegetation.Items.Add("South Shading");
                    this.gbVegetation.Visible = true;
                    this.cboVegetation.SelectedIndex = 0;
                    num = this.Layout(this.gbVegetation, this.gbOptions, this.m_spacer, 0);
                    break;

                case Parameters.NonLocalVelocityFields:
                case Parameters.VegetationDrag:
                case Parameters.VegetationStemDensity:
                case Parameters.VegetationStemDiameter:
                    this.lblVegetation.Text = "Flow Vegetation";
                    this.cboVegetation.Items.Clear();
                    this.cboVegetation.Items.Add("Cell Center X-Direction");
                    this.cboVegetation.Items.Add("Cell Center Y-Direction");
                    this.cboVegetation.Items.Add("Cell Center Magnitude");
                    this.gbVegetation.Visible = true;
                    this.cboVegetation.SelectedIndex = 0;
                    num = this.Layout(this.gbVegetation, this.gbOptions, this.m_spacer, 0);
                    break;

                case Parameters.OpticalExtinctionSolarArray:
                    this.lblVegetation.Text = "Light Extinction";
                    this.cboVegetation.Items.Clear();
                    this.cboVegetation.Items.Add("Background");
                    this.cboVegetation.Items.Add("Non-Algal");
                    this.cboVegetation.Items.Add("Algal Extinction");
                    this.gbVegetation.Visible = true;
                    this.cboVegetation.SelectedIndex = 0;
                    num = this.Layout(this.gbVegetation, this.gbOptions, this.m_spacer, 0);
                    break;

                case Parameters.NonBKPO4:
                    this.lblVegetation.Text = "Non-BKPO4";
                    this.cboVegetation.Items.Clear();
                    this.cboVegetation.Items.Add("Scale Flag");
                    this.cboVegetation.Items.Add("Vegetation Uptake");
                    this.cboVegetation.Items.Add("Sediment Flux");
                    this.gbVegetation.Visible = true;
                    this.cboVegetation.SelectedIndex = 0;
                    num = this.Layout(this.gbVegetation, this.gbOptions, this.m_spacer, 0);
                    break;

                case Parameters.ExternalSources:
                    {
                        List<EFDCArray> arrays = this.m_model.Results.OutputArray.ListArray;
                        if (arrays != null)
                        {
                            // arrays[index] is read without a range check, so set_layer_column must
                            // return a valid index into ListArray.
                            int index = this.set_layer_column();
                            if (arrays[index] != null && arrays[index].Value != null)
                            {
                                // The option group only appears when the first row has at least
                                // one entry. Its length becomes the selector maximum, replacing
                                // KC.
                                int count = arrays[index].Value[0].Length;
                                if (count > 0)
                                {
                                    num = this.Layout(this.gbLayerOption, this.gbOptions, this.m_spacer, 0);
                                    // Only the total water column and flow choices are offered.
                                    // The key is the WCOption and the value is its description
                                    // text.
                                    Dictionary<WCOption, string> dictionary = new Dictionary<WCOption, string>();
                                    dictionary.Add(WCOption.TotalWC, Utilities.GetDescription(WCOption.TotalWC));
                                    dictionary.Add(WCOption.Flow, Utilities.GetDescription(WCOption.Flow));
                                    this.cboLayerOption.DataSource = null;
                                    this.cboLayerOption.DataSource = new BindingSource(dictionary, null);
                                    this.cboLayerOption.DisplayMember = "Value";
                                    this.cboLayerOption.ValueMember = "Key";
                                    this.nudLayer.Maximum = count;
                                }
                            }
                        }
                        break;
                    }

                default:
                    break;
            }
            // When bVPTS is set, ckVPTSVerticalAverage is shown below the last placed group and moves the
            // cursor down by its height plus one margin.
            this.ckVPTSVerticalAverage.Visible = this.bVPTS;
            if (this.bVPTS)
            {
                this.ckVPTSVerticalAverage.Top = num;
                num += this.ckVPTSVerticalAverage.Height + this.m_spacer;
            }
            // The footer goes wherever the cursor ended. The outer container is resized to end one
            // margin below it.
            this.gbCells.Top = num;
            this.pnlMain.Height = (this.gbCells.Top + this.gbCells.Height) + this.m_spacer;
            // The form content ends at the lower of the container and gbLayers, plus one
            // margin.
            num = Math.Max(this.pnlMain.Top + this.pnlMain.Height, this.gbLayers.Top + this.gbLayers.Height) + this.m_spacer;
            // Non-client height, meaning the title bar and borders, is measured at runtime so the
            // client area fits the content on any window theme.
            this.m_ncHeight = base.Height - base.ClientRectangle.Height;
            // pnlBottom's height is added below the content, which suggests it is docked at the
            // bottom outside the stacked area.
            base.Height = (this.m_ncHeight + num) + this.pnlBottom.Height;
        }
    }
}
