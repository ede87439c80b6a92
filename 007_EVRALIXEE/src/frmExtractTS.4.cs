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
        /// them. Each group is placed by yPrplKTA3mg, which returns the next free Top, so the order
        /// of calls sets the order of the groups from top to bottom.
        /// </summary>
        private void ExtractTimeSeriesOptions(Parameters parameterId)
        {
            // parameter is read only in the velocity and flow case, where its ID is compared with
            // Advection.
            Parameter parameter = this.m_model.GetParameter(parameterId);
            // Every optional group is hidden and moved to the left margin first, so groups left
            // over from the previous quantity don't stay visible or keep an old position.
            this.Yo5pSA29KOg.Visible = false;
            this.ECgpScF3FjG.Visible = false;
            this.mqfpPp81VT6.Visible = false;
            this.OUDpPce8fkk.Visible = false;
            this.eMQpS4LXtC2.Visible = false;
            this.yejpSpwL25q.Enabled = true;
            this.R9ZpPJnamZy.Visible = false;
            this.R9ZpPJnamZy.Left = this.fdTpTrZiXpB;
            this.xHBpTo1GcnZ.Left = this.fdTpTrZiXpB;
            this.Yo5pSA29KOg.Left = this.fdTpTrZiXpB;
            this.ECgpScF3FjG.Left = this.fdTpTrZiXpB;
            this.S5DpSNEkeJP.Left = this.fdTpTrZiXpB;
            this.OUDpPce8fkk.Left = this.fdTpTrZiXpB;
            this.eMQpS4LXtC2.Left = this.fdTpTrZiXpB;
            // AS5pSZT7C6V takes the exact place of IEqpSVqe4YT, so the two are expected to occupy
            // the same spot.
            this.AS5pSZT7C6V.Left = this.IEqpSVqe4YT.Left;
            this.AS5pSZT7C6V.Top = this.IEqpSVqe4YT.Top;
            this.S5DpSNEkeJP.Visible = false;
            this.wkFpSgJcfP8.Visible = false;
            this.wkFpSgJcfP8.Left = this.fdTpTrZiXpB;
            this.mqfpPp81VT6.Left = this.fdTpTrZiXpB;
            this.dVgpSH11DZr.Visible = false;
            this.vDEpSvO4g9L.Visible = false;
            // Default layout cursor: one margin below xHBpTo1GcnZ. Cases that add no group leave
            // it here, and the shared footer is placed from it.
            int num = (this.xHBpTo1GcnZ.Top + this.xHBpTo1GcnZ.Height) + this.fdTpTrZiXpB;
            // Resets the upper bound to the grid's KC. Only the ExternalSources case raises it
            // past that, to its own count.
            this.IEqpSVqe4YT.Maximum = this.m_model.Grid.KC;
            // Sizes ECgpScF3FjG to end two margins below dVgpSH11DZr. This uses dVgpSH11DZr's
            // position even though it was just hidden.
            this.ECgpScF3FjG.Height = (this.dVgpSH11DZr.Top + this.dVgpSH11DZr.Height) + (this.fdTpTrZiXpB * 2);
            switch (parameterId)
            {
                case Parameters.WindVel_Dir:
                    // Clearing DataSource before rebinding makes the combo reload even if the same
                    // collection is bound again.
                    this.GNspPDFUNk7.DataSource = null;
                    this.GNspPDFUNk7.DataSource = new BindingSource(this.m_model.WindModule.WSER, null);
                    if (!this.bVPTS)
                    {
                        num = this.yPrplKTA3mg(this.mqfpPp81VT6, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                        this.AirpPn2g2nl.Items.Clear();
                        // Reads SelectedIndex right after binding. If WSER is empty, the index is
                        // -1 and this indexer is reached with it.
                        WindDataSeries windSeries = this.m_model.WindModule.WSER[this.GNspPDFUNk7.SelectedIndex];
                        for (int i = 0; i < windSeries.Columns.Length; i++)
                        {
                            this.AirpPn2g2nl.Items.Add(windSeries.Columns[i]);
                        }
                        // Setting index 0 assumes the series has at least one column. An empty
                        // Columns array would make this assignment fail.
                        this.AirpPn2g2nl.SelectedIndex = 0;
                    }
                    break;

                case Parameters.AtmPressure:
                    // Unlike the wind case, the atmospheric series is only bound when bVPTS is
                    // false.
                    if (!this.bVPTS)
                    {
                        this.GNspPDFUNk7.DataSource = null;
                        this.GNspPDFUNk7.DataSource = new BindingSource(this.m_model.AtmModule.ASER, null);
                        num = this.yPrplKTA3mg(this.mqfpPp81VT6, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                        this.AirpPn2g2nl.Items.Clear();
                        AtmosphericDataSeries atmosphericSeries = this.m_model.AtmModule.ASER[this.GNspPDFUNk7.SelectedIndex];
                        for (int i = 0; i < atmosphericSeries.Columns.Length; i++)
                        {
                            this.AirpPn2g2nl.Items.Add(atmosphericSeries.Columns[i]);
                        }
                        this.AirpPn2g2nl.SelectedIndex = 0;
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
                        num = this.yPrplKTA3mg(this.Yo5pSA29KOg, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    }
                    this.RCfplvQkQH7(parameterId);
                    break;

                case Parameters.Temperature:
                    this.RCfplvQkQH7(parameterId);
                    if (!this.bVPTS)
                    {
                        num = this.yPrplKTA3mg(this.Yo5pSA29KOg, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    }
                    // KPBplevuScv runs after Yo5pSA29KOg is placed and before ECgpScF3FjG is
                    // stacked. With false, ECgpScF3FjG is laid out without the TSS-only controls.
                    this.KPBplevuScv(false);
                    if (!this.bVPTS)
                    {
                        // When bVPTS is true, Yo5pSA29KOg is never placed, so ECgpScF3FjG anchors
                        // to xHBpTo1GcnZ instead.
                        num = this.yPrplKTA3mg(this.ECgpScF3FjG, this.Yo5pSA29KOg, this.fdTpTrZiXpB, 0);
                    }
                    else
                    {
                        num = this.yPrplKTA3mg(this.ECgpScF3FjG, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    }
                    break;

                case Parameters.ShearTot:
                case Parameters.CohesiveCoreShearStressCons:
                case Parameters.CohesiveCoreShearStressCons1:
                    this.RCfplvQkQH7(parameterId);
                    this.KPBplevuScv(false);
                    if (!this.bVPTS)
                    {
                        num = this.yPrplKTA3mg(this.Yo5pSA29KOg, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                        // Bottom shear stress uses only Yo5pSA29KOg. The cohesive shear variants
                        // also stack ECgpScF3FjG.
                        if (parameterId != Parameters.ShearTot)
                        {
                            num = this.yPrplKTA3mg(this.ECgpScF3FjG, this.Yo5pSA29KOg, this.fdTpTrZiXpB, 0);
                        }
                    }
                    else if (parameterId != Parameters.ShearTot)
                    {
                        num = this.yPrplKTA3mg(this.ECgpScF3FjG, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    }
                    break;

                case Parameters.TSS:
                case Parameters.SuspendedSolidsBoundary:
                    // These two controls are made visible before KPBplevuScv(true), so that call
                    // can include them when sizing ECgpScF3FjG.
                    this.dVgpSH11DZr.Visible = true;
                    this.vDEpSvO4g9L.Visible = true;
                    this.KPBplevuScv(true);
                    if (!this.bVPTS)
                    {
                        num = this.yPrplKTA3mg(this.Yo5pSA29KOg, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                        num = this.yPrplKTA3mg(this.ECgpScF3FjG, this.Yo5pSA29KOg, this.fdTpTrZiXpB, 0);
                    }
                    else
                    {
                        num = this.yPrplKTA3mg(this.ECgpScF3FjG, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    }
                    // Here RCfplvQkQH7 runs after the layout, unlike most cases, which call it
                    // first.
                    this.RCfplvQkQH7(parameterId);
                    break;

                case Parameters.TemperatureBoundary:
                case Parameters.TransmissionLevel:
                    this.KPBplevuScv(false);
                    if (!this.bVPTS)
                    {
                        num = this.yPrplKTA3mg(this.Yo5pSA29KOg, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                        num = this.yPrplKTA3mg(this.ECgpScF3FjG, this.Yo5pSA29KOg, this.fdTpTrZiXpB, 0);
                    }
                    else
                    {
                        num = this.yPrplKTA3mg(this.ECgpScF3FjG, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    }
                    this.RCfplvQkQH7(parameterId);
                    break;

                case Parameters.ShearStressVelocity:
                    if (!this.bVPTS)
                    {
                        num = this.yPrplKTA3mg(this.Yo5pSA29KOg, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    }
                    break;

                case Parameters.TransmittedIrradianceDer:
                case Parameters.WindShear:
                    // Placed regardless of bVPTS. The irradiance depth is shown as its model
                    // value's ToString.
                    num = this.yPrplKTA3mg(this.wkFpSgJcfP8, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    this.eDMpSJ8BAA5.Text = this.m_model.IrradianceDepth.ToString();
                    break;

                case Parameters.RecVel:
                case Parameters.RecAngle:
                // Another range guard. Enum members added between AlgalGrowth and VertMixVel land
                // here. BulkTransfer is a member of this range and gets the extra S5DpSNEkeJP
                // group.
                case Parameters _ when parameterId >= Parameters.AlgalGrowth && parameterId <= Parameters.VertMixVel:
                    this.RCfplvQkQH7(parameterId);
                    if (parameterId == Parameters.BulkTransfer)
                    {
                        // ipXpTG6gnMO is passed to SD2plx4TUge before any group is stacked.
                        this.SD2plx4TUge(this.ipXpTG6gnMO);
                    }
                    if (!this.bVPTS)
                    {
                        num = this.yPrplKTA3mg(this.Yo5pSA29KOg, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                        if (parameterId == Parameters.BulkTransfer)
                        {
                            num = this.yPrplKTA3mg(this.S5DpSNEkeJP, this.Yo5pSA29KOg, this.fdTpTrZiXpB, 0);
                        }
                    }
                    else if (parameterId == Parameters.BulkTransfer)
                    {
                        num = this.yPrplKTA3mg(this.S5DpSNEkeJP, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    }
                    break;

                case Parameters.VelocityField:
                case Parameters.Advection:
                case Parameters.FlowField:
                    this.RCfplvQkQH7(parameterId);
                    this.SD2plx4TUge(this.ipXpTG6gnMO);
                    // R9ZpPJnamZy is placed first even with bVPTS set. Advection stops there,
                    // while the other two also stack Yo5pSA29KOg below it.
                    num = this.yPrplKTA3mg(this.R9ZpPJnamZy, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    if (!this.bVPTS && (parameter.ID != Parameters.Advection))
                    {
                        num = this.yPrplKTA3mg(this.Yo5pSA29KOg, this.R9ZpPJnamZy, this.fdTpTrZiXpB, 0);
                    }
                    break;

                case Parameters.GooderAdvection:
                    this.RCfplvQkQH7(parameterId);
                    this.KPBplevuScv(false);
                    // This is the only case where ECgpScF3FjG sits above Yo5pSA29KOg.
                    num = this.yPrplKTA3mg(this.ECgpScF3FjG, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    num = this.yPrplKTA3mg(this.Yo5pSA29KOg, this.ECgpScF3FjG, this.fdTpTrZiXpB, 0);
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
                    this.koHpPHEmYHw.Text = "Solar Radiation Vegetation";
                    this.QWDpPLsfvW4.Items.Clear();
                    this.QWDpPLsfvW4.Items.Add("North Absorption");
                    this.QWDpPLsfvW4.Items.Add("North Shading");
                    this.QWDpPLsfvW4.Items.Add("South Absorption");
                    this.QWDpPLsfvW4.Items.Add("South Shading");
                    this.OUDpPce8fkk.Visible = true;
                    this.QWDpPLsfvW4.SelectedIndex = 0;
                    num = this.yPrplKTA3mg(this.OUDpPce8fkk, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    break;

                case Parameters.NonLocalVelocityFields:
                case Parameters.VegetationDrag:
                case Parameters.VegetationStemDensity:
                case Parameters.VegetationStemDiameter:
                    this.koHpPHEmYHw.Text = "Flow Vegetation";
                    this.QWDpPLsfvW4.Items.Clear();
                    this.QWDpPLsfvW4.Items.Add("Cell Center X-Direction");
                    this.QWDpPLsfvW4.Items.Add("Cell Center Y-Direction");
                    this.QWDpPLsfvW4.Items.Add("Cell Center Magnitude");
                    this.OUDpPce8fkk.Visible = true;
                    this.QWDpPLsfvW4.SelectedIndex = 0;
                    num = this.yPrplKTA3mg(this.OUDpPce8fkk, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    break;

                case Parameters.OpticalExtinctionSolarArray:
                    this.koHpPHEmYHw.Text = "Light Extinction";
                    this.QWDpPLsfvW4.Items.Clear();
                    this.QWDpPLsfvW4.Items.Add("Background");
                    this.QWDpPLsfvW4.Items.Add("Non-Algal");
                    this.QWDpPLsfvW4.Items.Add("Algal Extinction");
                    this.OUDpPce8fkk.Visible = true;
                    this.QWDpPLsfvW4.SelectedIndex = 0;
                    num = this.yPrplKTA3mg(this.OUDpPce8fkk, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    break;

                case Parameters.NonBKPO4:
                    this.koHpPHEmYHw.Text = "Non-BKPO4";
                    this.QWDpPLsfvW4.Items.Clear();
                    this.QWDpPLsfvW4.Items.Add("Scale Flag");
                    this.QWDpPLsfvW4.Items.Add("Vegetation Uptake");
                    this.QWDpPLsfvW4.Items.Add("Sediment Flux");
                    this.OUDpPce8fkk.Visible = true;
                    this.QWDpPLsfvW4.SelectedIndex = 0;
                    num = this.yPrplKTA3mg(this.OUDpPce8fkk, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                    break;

                case Parameters.ExternalSources:
                    {
                        List<EFDCArray> arrays = this.m_model.Results.OutputArray.ListArray;
                        if (arrays != null)
                        {
                            // arrays[index] is read without a range check, so WjXplB9cHVM must
                            // return a valid index into ListArray.
                            int index = this.WjXplB9cHVM();
                            if (arrays[index] != null && arrays[index].Value != null)
                            {
                                // The option group only appears when the first row has at least
                                // one entry. Its length becomes the selector maximum, replacing
                                // KC.
                                int count = arrays[index].Value[0].Length;
                                if (count > 0)
                                {
                                    num = this.yPrplKTA3mg(this.Yo5pSA29KOg, this.xHBpTo1GcnZ, this.fdTpTrZiXpB, 0);
                                    // Only the total water column and flow choices are offered.
                                    // The key is the WCOption and the value is its description
                                    // text.
                                    Dictionary<WCOption, string> dictionary = new Dictionary<WCOption, string>();
                                    dictionary.Add(WCOption.TotalWC, Utilities.GetDescription(WCOption.TotalWC));
                                    dictionary.Add(WCOption.Flow, Utilities.GetDescription(WCOption.Flow));
                                    this.CrKpS7I0Bsg.DataSource = null;
                                    this.CrKpS7I0Bsg.DataSource = new BindingSource(dictionary, null);
                                    this.CrKpS7I0Bsg.DisplayMember = "Value";
                                    this.CrKpS7I0Bsg.ValueMember = "Key";
                                    this.IEqpSVqe4YT.Maximum = count;
                                }
                            }
                        }
                        break;
                    }

                default:
                    break;
            }
            // When bVPTS is set, luopPvjZNJJ is shown below the last placed group and moves the
            // cursor down by its height plus one margin.
            this.luopPvjZNJJ.Visible = this.bVPTS;
            if (this.bVPTS)
            {
                this.luopPvjZNJJ.Top = num;
                num += this.luopPvjZNJJ.Height + this.fdTpTrZiXpB;
            }
            // The footer goes wherever the cursor ended. The outer container is resized to end one
            // margin below it.
            this.yvhpTfi8MtF.Top = num;
            this.hcQpTY8A9OE.Height = (this.yvhpTfi8MtF.Top + this.yvhpTfi8MtF.Height) + this.fdTpTrZiXpB;
            // The form content ends at the lower of the container and KTZpT0m4gEn, plus one
            // margin.
            num = Math.Max(this.hcQpTY8A9OE.Top + this.hcQpTY8A9OE.Height, this.KTZpT0m4gEn.Top + this.KTZpT0m4gEn.Height) + this.fdTpTrZiXpB;
            // Non-client height, meaning the title bar and borders, is measured at runtime so the
            // client area fits the content on any window theme.
            this.o0FpTiFns1g = base.Height - base.ClientRectangle.Height;
            // IKvpPNAxhDm's height is added below the content, which suggests it is docked at the
            // bottom outside the stacked area.
            base.Height = (this.o0FpTiFns1g + num) + this.IKvpPNAxhDm.Height;
        }
    }
}
