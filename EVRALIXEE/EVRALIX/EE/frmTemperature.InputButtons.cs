/*
 * Keeps the temperature controls of frmTemperature in step with the model held in m_model and
 * writes the user's edits back into it. SetupInputs sets labels, visibility and field contents
 * from the comboBoxeheat index and from model flags. The combo's change handler stores that index
 * in ISTOPT[2], calls SetupInputs and then fills the dependent text boxes. The button handlers
 * open modal editors for grid interpolation, data series, map weighting or a generic option list.
 * They copy results into the atmospheric, temperature or ice parts of the model, refresh the count
 * or average shown beside the button, and most log a numeric code through TrackLogs.
 */
using System;
using System.Windows.Forms;
using EVRALIX.EFDC;

#nullable disable
namespace EVRALIX.EE
{
  public partial class frmTemperature : Form
  {
    /// <summary>
    /// Builds the layout from comboBoxeheat.SelectedIndex plus IsEFDC_GVC, IsSedimentOn and
    /// IsWaterQualityOn. Indexes 0, 2 and 3 match neither the 1/5 branch nor the 4 branch further
    /// down. At those indexes the evaporation button's text and the REVAP and spatial controls keep
    /// whatever the previous call set, while the button itself is hidden.
    /// </summary>
    private void SetupInputs()
    {
      this.boundaryConditionsPropertiesGroupBox.Visible = !this.m_model.IsEFDC_GVC;
      // Example: index 2 hides the button and the solar radiation label; indexes 1, 4 and 5 show
      // both.
      if (this.comboBoxeheat.SelectedIndex == 0 || this.comboBoxeheat.SelectedIndex == 2 || this.comboBoxeheat.SelectedIndex == 3)
      {
        this.btnEvaporationHeat.Visible = false;
        this.lblSolarRadiation.Visible = false;
      }
      else
      {
        this.btnEvaporationHeat.Visible = true;
        this.lblSolarRadiation.Visible = true;
      }
      if (this.comboBoxeheat.SelectedIndex == 4 || this.comboBoxeheat.SelectedIndex == 5)
      {
        this.lblFractionSWRBottom.Text = "Fraction of SWR penetrating to bottom";
        // The fraction entry and its units appear only when the sediment model is on; with
        // sediment off, index 4 or 5 changes only the label text.
        this.txtFractionSWRBottom.Visible = this.m_model.IsSedimentOn;
        this.lblFractionSWRBottomUnits.Visible = this.m_model.IsSedimentOn;
        this.lblShortWaveSplit.Visible = false;
        this.textBoxShortWaveNorm.Visible = false;
        this.lblShortWaveSplitUnits1.Visible = false;
        this.lblShortWaveSplitUnits2.Visible = false;
        this.txtFSWRATF.Visible = false;
        this.lblTSSExtinction.Visible = false;
        this.lblTSSExtinctionUnits.Visible = false;
      }
      // Index 1 is the only setting that shows the shortwave split and TSS extinction fields. It
      // shows the fraction label's units but not its text box.
      if (this.comboBoxeheat.SelectedIndex == 1)
      {
        this.lblFractionSWRBottom.Text = "Heat from Suspended Sediment";
        this.txtFractionSWRBottom.Visible = false;
        this.lblFractionSWRBottomUnits.Visible = true;
        this.lblShortWaveSplit.Visible = true;
        this.textBoxShortWaveNorm.Visible = true;
        this.lblShortWaveSplitUnits1.Visible = true;
        this.lblShortWaveSplitUnits2.Visible = true;
        this.txtFSWRATF.Visible = true;
        this.lblTSSExtinction.Visible = true;
        this.lblTSSExtinctionUnits.Visible = true;
      }
      else
      {
        this.lblTSSExtinctionUnits.Visible = false;
        this.lblShortWaveSplit.Visible = false;
        this.textBoxShortWaveNorm.Visible = false;
        this.lblShortWaveSplitUnits2.Visible = false;
        this.txtFSWRATF.Visible = false;
      }
      // Index 1 labels the input "Shortwave radiation"; every other index, including -1 with
      // nothing selected, uses "Solar Radiation".
      this.lblSolarRadiation.Text = this.comboBoxeheat.SelectedIndex == 1 ? "Shortwave radiation" : "Solar Radiation";
      // Indexes 1 and 5 share the evaporation layout; index 4 below reuses the same button as "Ice
      // Cover" and relabels the wind speed field.
      if (this.comboBoxeheat.SelectedIndex == 5 || this.comboBoxeheat.SelectedIndex == 1)
      {
        this.btnEvaporationHeat.Text = "Eva&poration Heat";
        this.lblReducedWindSpeed.Text = "Reduced Wind Speed";
        this.chkREVAP.Visible = true;
        this.lblREVAPUnits.Visible = true;
        this.chkSpatiallyVarying.Visible = true;
        this.cboSpatialCoefficient.Visible = true;
        this.lblSpatialMap.Visible = true;
        this.xXQD73P89CR.Visible = true;
        this.g6lD7s4w3Pe.Visible = true;
        this.lblREVAPUnits.Visible = true;
      }
      if (this.comboBoxeheat.SelectedIndex == 4)
      {
        this.btnEvaporationHeat.Text = "Ice Cover";
        this.lblReducedWindSpeed.Text = "Wind Speed";
        this.chkREVAP.Visible = false;
        this.lblREVAPUnits.Visible = false;
        this.chkSpatiallyVarying.Visible = false;
        this.cboSpatialCoefficient.Visible = false;
        this.lblSpatialMap.Visible = false;
        this.xXQD73P89CR.Visible = false;
        this.g6lD7s4w3Pe.Visible = false;
        this.lblREVAPUnits.Visible = false;
      }
      // The spatially varying check box is visible at indexes 1 and 5 but can only be ticked at 5.
      this.chkSpatiallyVarying.Enabled = this.comboBoxeheat.SelectedIndex == 5;
      // The light extinction group needs water quality on and index 4 or 5; its four boxes are
      // loaded from the KeDOC, KeChl, KePOC and KeChle coefficients of WQModule.
      if (this.m_model.IsWaterQualityOn && (this.comboBoxeheat.SelectedIndex == 4 || this.comboBoxeheat.SelectedIndex == 5))
      {
        WaterQualityModule wqModule = this.m_model.WQModule;
        this.groupBoxLightExtinction.Visible = true;
        this.textBox16.Text = wqModule.KeDOC.ToString();
        this.textBox17.Text = wqModule.KeChl.ToString();
        this.textBox18.Text = wqModule.KePOC.ToString();
        this.textBox19.Text = wqModule.KeChle.ToString();
      }
      else
        this.groupBoxLightExtinction.Visible = false;
    }

    /// <summary>
    /// Runs whenever the user picks a heat option. The selection is first stored in ISTOPT[2], then
    /// SetupInputs lays out the controls, then the text boxes are filled from the atmospheric and
    /// water quality values that apply to the new index.
    /// </summary>
    private void cbTemperatureModel_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.m_model != null)
        this.m_model.ISTOPT[2] = this.comboBoxeheat.SelectedIndex;
      this.SetupInputs();
      // The reflect fraction box shows FSWRATF at index 4 and the absolute value of REVC0
      // otherwise, so a stored REVC0 of -0.5 appears as 0.5.
      if (this.comboBoxeheat.SelectedIndex == 4)
        this.textBoxReflectFraction.Text = this.m_model.AtmModule.FSWRATF.ToString();
      else
        this.textBoxReflectFraction.Text = Math.Abs(this.m_model.AtmModule.REVC0).ToString();
      // At index 1 the attenuation box holds SWRATNF and two more boxes get SWRATNS and FSWRATF;
      // at any other index the same attenuation box shows WQKEB instead.
      if (this.comboBoxeheat.SelectedIndex == 1)
      {
        this.textBoxShortWaveAtten.Text = this.m_model.AtmModule.SWRATNF.ToString();
        this.textBoxShortWaveNorm.Text = this.m_model.AtmModule.SWRATNS.ToString();
        this.txtFSWRATF.Text = this.m_model.AtmModule.FSWRATF.ToString();
      }
      else
        this.textBoxShortWaveAtten.Text = this.m_model.WQKEB.ToString();
      // Same light extinction block as at the end of SetupInputs, run again after it.
      if (this.m_model.IsWaterQualityOn && (this.comboBoxeheat.SelectedIndex == 4 || this.comboBoxeheat.SelectedIndex == 5))
      {
        WaterQualityModule wqModule = this.m_model.WQModule;
        this.groupBoxLightExtinction.Visible = true;
        this.textBox16.Text = wqModule.KeDOC.ToString();
        this.textBox17.Text = wqModule.KeChl.ToString();
        this.textBox18.Text = wqModule.KePOC.ToString();
        this.textBox19.Text = wqModule.KeChle.ToString();
      }
      else
        this.groupBoxLightExtinction.Visible = false;
      // SetupInputs decides only whether the boundary conditions group is visible, from
      // IsEFDC_GVC; here it is made editable only at indexes 1, 4 and 5.
      if (this.comboBoxeheat.SelectedIndex == 1 || this.comboBoxeheat.SelectedIndex == 4 || this.comboBoxeheat.SelectedIndex == 5)
        this.boundaryConditionsPropertiesGroupBox.Enabled = true;
      else
        this.boundaryConditionsPropertiesGroupBox.Enabled = false;
      // Each of the six indexes logs its own code; an index outside 0 to 5 logs nothing.
      switch (this.comboBoxeheat.SelectedIndex)
      {
        case 0:
          TrackLogs.InsertCode(59001, "");
          break;
        case 1:
          TrackLogs.InsertCode(59002, "");
          break;
        case 2:
          TrackLogs.InsertCode(59003, "");
          break;
        case 3:
          TrackLogs.InsertCode(59004, "");
          break;
        case 4:
          TrackLogs.InsertCode(59005, "");
          break;
        case 5:
          TrackLogs.InsertCode(59006, "");
          break;
      }
    }

    /// <summary>
    /// Opens the map weighting dialog modally for this model with the argument 2; nothing is read
    /// back here after it closes.
    /// </summary>
    private void btMapWeighting_Click(object sender, EventArgs e)
    {
      frmMapWeighting frmMapWeighting = new frmMapWeighting(this.m_model, 2);
      Utilities.SetControlCenter(this, frmMapWeighting);
      frmMapWeighting.ShowDialog(this);
    }

    /// <summary>
    /// Does nothing when there is no atmospheric module.
    /// </summary>
    private void btEditAtmoTimeSeries_Click(object sender, EventArgs e)
    {
      if (this.m_model.AtmModule == null)
        return;
      this.IsDataSeriesChangedOrIceEnabled = true;
      // ASER is passed by reference, so the editor can replace the list itself. The count box then
      // reads whatever list ASER refers to afterwards, and the changed flag ends up holding the
      // editor's out value.
      EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle<AtmosphericDataSeries>(this.m_parent, this.m_model, ref this.m_model.AtmModule.ASER, DataSeriesType.Atmospheric, 0, out this.IsDataSeriesChangedOrIceEnabled);
      this.textBox8.Text = this.m_model.AtmModule.ASER.Count.ToString();
      TrackLogs.InsertCode(61001, "");
    }

    /// <summary>
    /// Edits the temperature series list TSER the same way. The editor's change flag goes into a
    /// local, leaving IsDataSeriesChangedOrIceEnabled unchanged, and no code is logged.
    /// </summary>
    private void btTemperatureSeries_Click(object sender, EventArgs e)
    {
      if (this.m_model.TempModule == null || this.m_model.TSER == null)
        return;
      bool flag;
      EE_BoundaryDataEdit.EditBoundaryLayerDataSeries<TransportDataSeries>(this.m_parent, this.m_model, ref this.m_model.TSER, DataSeriesType.Temp, 0, out flag);
      this.textBox9.Text = this.m_model.TSER.Count.ToString();
    }

    /// <summary>
    /// Edits the 2D shading field PShade through the interpolation dialog; the field is replaced
    /// only on OK, while the code is logged however the dialog closes.
    /// </summary>
    private void btShading_Click(object sender, EventArgs e)
    {
      if (this.m_model.AtmModule == null)
        return;
      frmInterp2D frmInterp2D = new frmInterp2D(this.m_model.Grid, this.m_model.AtmModule.PShade);
      frmInterp2D.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Shading");
      Utilities.SetControlCenter(this, frmInterp2D);
      DialogResult dialogResult = frmInterp2D.ShowDialog(this);
      if (dialogResult == DialogResult.OK)
        this.m_model.AtmModule.PShade = frmInterp2D.Results;
      TrackLogs.InsertCode(61002, "");
    }

    /// <summary>
    /// The no-update check box is enabled on every click, even when temperature is off or the
    /// dialog is cancelled, but it is ticked only on OK. On OK the layer result becomes IC[0],
    /// ICStats is reset to null, and the values below are derived from the new field.
    /// </summary>
    private void btInitialWaterTemperature_Click(object sender, EventArgs e)
    {
      this.checkBoxNoUpdate.Enabled = true;
      if (!this.m_model.IsTemperatureOn)
        return;
      frmInterpLayer frmInterpLayer = new frmInterpLayer(this.m_model.Grid, this.m_values);
      frmInterpLayer.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Initial Water Temperature");
      Utilities.SetControlCenter(this, frmInterpLayer);
      DialogResult dialogResult = frmInterpLayer.ShowDialog(this);
      if (dialogResult != DialogResult.OK)
        return;
      this.checkBoxNoUpdate.Checked = true;
      ((WCTransportModule<WaterColumnClass>) this.m_model.TempModule).IC[0] = frmInterpLayer.Results;
      ((WCTransportModule<WaterColumnClass>) this.m_model.TempModule).ICStats = null;
      // Only element 0 of the returned average array is used; it is shown to two decimals, for
      // example 7.5 as "7.50".
      float[] numArray = m_model.TempModule.WCAverage(m_model.TempModule.IC[0], -1, null, null);
      this.textBox5.Text = string.Format("{0:f2}", numArray[0]);
      // TEMO is stored as the negated magnitude of that average, so averages of 7.5 and -7.5 both
      // give -7.5.
      this.m_model.TEMO = -Math.Abs(numArray[0]);
      // If the heat option is still 0, accepting an initial temperature field switches ISTOPT[2]
      // to 4; the combo box is not updated here.
      if (this.m_model.ISTOPT[2] == 0)
        this.m_model.ISTOPT[2] = 4;
      // CheckRestartTemperature receives the negative TEMO just set.
      this.CheckRestartTemperature(this.m_model.TEMO);
      TrackLogs.InsertCode(92001, "");
      TrackLogs.InsertCode(60001, "");
    }

    /// <summary>
    /// Edits the first of the TBed arrays as a 2D field over the grid.
    /// </summary>
    private void btPrescribedBottomTemperature_Click(object sender, EventArgs e)
    {
      AtmosphericModule atmModule = this.m_model.AtmModule;
      if (atmModule == null)
        return;
      // On first use TBed is built as two arrays of Grid.LC zeros each; this dialog edits only
      // TBed[0].
      if (atmModule.TBed == null)
      {
        atmModule.TBed = new float[2][];
        for (int index = 0; index < 2; ++index)
          atmModule.TBed[index] = new float[this.m_model.Grid.LC];
      }
      frmInterp2D frmInterp2D = new frmInterp2D(this.m_model.Grid, atmModule.TBed[0]);
      frmInterp2D.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Prescribed Bottom Temperature");
      Utilities.SetControlCenter(this, frmInterp2D);
      DialogResult dialogResult = frmInterp2D.ShowDialog(this);
      if (dialogResult != DialogResult.OK)
        return;
      // One code is logged before the result is stored and the average refreshed, and a second
      // code after.
      TrackLogs.InsertCode(92003, "");
      atmModule.TBed[0] = frmInterp2D.Results;
      this.UpdateBedTemperatureAverage();
      TrackLogs.InsertCode(60003, "");
    }

    /// <summary>
    /// Fills the shared EE_General.GenOpts with prompts and current values, shows a generic option
    /// dialog, and on OK parses the same slots back into IceModule. Cancelling leaves the ice
    /// fields unchanged, except for any wind function seeding done before the dialog opens.
    /// </summary>
    private void btIce_Click(object sender, EventArgs e)
    {
      Model model = this.m_model;
      if (model.IceModule == null)
        return;
      EE_General.GenOpts.Caption = string.Format("{0}", "Ice Options");
      // The index of comboBoxIceType picks the option set: 2 gives 3 prompts, 3 and above give 15, and
      // any other value gives 2. Prompt, Def and the parse block after the dialog must use the
      // same slot order.
      if (this.comboBoxIceType.SelectedIndex == 2)
      {
        EE_General.GenOpts.nOpts = 3;
        EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
        EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
        EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
        EE_General.GenOpts.Prompt[0] = "Initial Ice Temperature (Degrees F)";
        EE_General.GenOpts.Prompt[1] = "Ice Lateral Thermal Mixing Rate";
        EE_General.GenOpts.Prompt[2] = "Initial Ice Thickness (Feet)";
        EE_General.GenOpts.Def[0] = model.IceModule.TEMPICE.ToString();
        EE_General.GenOpts.Def[1] = model.IceModule.CDICE.ToString();
        EE_General.GenOpts.Def[2] = model.IceModule.RICETHK0.ToString();
      }
      else if (this.comboBoxIceType.SelectedIndex >= 3)
      {
        EE_General.GenOpts.nOpts = 15;
        EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
        EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
        EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
        EE_General.GenOpts.Prompt[0] = "Initial Ice Temperature";
        EE_General.GenOpts.Prompt[1] = "Ice Lateral Transfer Rate";
        EE_General.GenOpts.Prompt[2] = "Ice Cover Heat Balance Thickness";
        EE_General.GenOpts.Prompt[3] = "Thermal Conductivity";
        EE_General.GenOpts.Prompt[4] = "Albedo";
        EE_General.GenOpts.Prompt[5] = "Light Extinction";
        EE_General.GenOpts.Prompt[6] = "Minimum Thickness";
        EE_General.GenOpts.Prompt[7] = "Maximum Thickness";
        EE_General.GenOpts.Prompt[8] = "Density Parameter";
        EE_General.GenOpts.Prompt[9] = "Rise Velocity";
        EE_General.GenOpts.Prompt[10] = "Melt Factor";
        EE_General.GenOpts.Prompt[11] = "Include Ice Evaporation";
        EE_General.GenOpts.Prompt[12] = "Prescribed Wind Function A";
        EE_General.GenOpts.Prompt[13] = "Prescribed Wind Function B";
        EE_General.GenOpts.Prompt[14] = "Prescribed Wind Function C";
        EE_General.GenOpts.Def[0] = model.IceModule.TEMPICE.ToString();
        EE_General.GenOpts.Def[1] = model.IceModule.CDICE.ToString();
        EE_General.GenOpts.Def[2] = model.IceModule.HWI.ToString();
        EE_General.GenOpts.Def[3] = model.IceModule.ICEK.ToString();
        EE_General.GenOpts.Def[4] = model.IceModule.ALBEDO.ToString();
        EE_General.GenOpts.Def[5] = model.IceModule.GAMMAI.ToString();
        EE_General.GenOpts.Def[6] = model.IceModule.ICETHMN.ToString();
        EE_General.GenOpts.Def[7] = model.IceModule.RICETHKMAX.ToString();
        EE_General.GenOpts.Def[8] = model.IceModule.RHOI.ToString();
        EE_General.GenOpts.Def[9] = model.IceModule.RISEVEL.ToString();
        EE_General.GenOpts.Def[10] = model.IceModule.MELTFACTOR.ToString();
        // The flag is shown as text: an ISRHEVAP of 0 or less reads "false", and any value above 0
        // reads "true".
        EE_General.GenOpts.Def[11] = model.IceModule.ISRHEVAP <= 0 ? "false" : "true";
        EE_General.GenOpts.Def[12] = model.IceModule.AFW.ToString();
        EE_General.GenOpts.Def[13] = model.IceModule.BFW.ToString();
        EE_General.GenOpts.Def[14] = model.IceModule.CFW.ToString();
      }
      else
      {
        EE_General.GenOpts.nOpts = 2;
        EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
        EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
        EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
        EE_General.GenOpts.Prompt[0] = "No Ice Water Temperature";
        EE_General.GenOpts.Prompt[1] = "No Ice Lateral Thermal Mixing";
        EE_General.GenOpts.Def[0] = model.IceModule.TEMPICE.ToString();
        EE_General.GenOpts.Def[1] = model.IceModule.CDICE.ToString();
      }
      // When ISICE is above 2 and no wind function exponent is set yet (CFW <= 0), the ice wind
      // coefficients are seeded from the wind module before the dialog shows them. If WindFunc[2]
      // > 0, BFW takes WindFunc[2] and CFW becomes 2; otherwise BFW takes WindFunc[1] and CFW
      // becomes 1. AFW always takes WindFunc[0].
      if (model.ISICE > 2 && model.IceModule.CFW <= 0.0)
      {
        // Def[12] to Def[14] were filled before this block. At index 3 and above the dialog
        // therefore lists the wind values from before seeding, and pressing OK parses those back
        // over the seeded ones.
        model.IceModule.AFW = model.WindModule.WindFunc[0];
        if (model.WindModule.WindFunc[2] > 0.0)
        {
          model.IceModule.BFW = model.WindModule.WindFunc[2];
          model.IceModule.CFW = 2.0;
        }
        else
        {
          model.IceModule.BFW = model.WindModule.WindFunc[1];
          model.IceModule.CFW = 1.0;
        }
      }
      // The dialog is built with null. The GenOpts filled above are the only data this method
      // hands over, and Def is read back from them after OK.
      frmOptionView frmOptionView = new frmOptionView(null);
      Utilities.SetControlCenter(this, frmOptionView);
      if (frmOptionView.ShowDialog(this) != DialogResult.OK)
        return;
      if (this.comboBoxIceType.SelectedIndex == 2)
      {
        // double.TryParse sets its target to 0 when the text does not parse, so a blank or
        // mistyped entry writes 0 into that ice field rather than keeping the old value.
        double.TryParse(EE_General.GenOpts.Def[0], out model.IceModule.TEMPICE);
        double.TryParse(EE_General.GenOpts.Def[1], out model.IceModule.CDICE);
        double.TryParse(EE_General.GenOpts.Def[2], out model.IceModule.RICETHK0);
      }
      else if (this.comboBoxIceType.SelectedIndex >= 3)
      {
        double.TryParse(EE_General.GenOpts.Def[0], out model.IceModule.TEMPICE);
        double.TryParse(EE_General.GenOpts.Def[1], out model.IceModule.CDICE);
        double.TryParse(EE_General.GenOpts.Def[2], out model.IceModule.HWI);
        double.TryParse(EE_General.GenOpts.Def[3], out model.IceModule.ICEK);
        double.TryParse(EE_General.GenOpts.Def[4], out model.IceModule.ALBEDO);
        double.TryParse(EE_General.GenOpts.Def[5], out model.IceModule.GAMMAI);
        double.TryParse(EE_General.GenOpts.Def[6], out model.IceModule.ICETHMN);
        double.TryParse(EE_General.GenOpts.Def[7], out model.IceModule.RICETHKMAX);
        double.TryParse(EE_General.GenOpts.Def[8], out model.IceModule.RHOI);
        double.TryParse(EE_General.GenOpts.Def[9], out model.IceModule.RISEVEL);
        double.TryParse(EE_General.GenOpts.Def[10], out model.IceModule.MELTFACTOR);
        bool result;
        // Only text that bool.TryParse reads as true, such as "true" or "True", gives ISRHEVAP 1;
        // anything else, including "1", gives 0.
        bool.TryParse(EE_General.GenOpts.Def[11], out result);
        model.IceModule.ISRHEVAP = result ? 1 : 0;
        double.TryParse(EE_General.GenOpts.Def[12], out model.IceModule.AFW);
        double.TryParse(EE_General.GenOpts.Def[13], out model.IceModule.BFW);
        double.TryParse(EE_General.GenOpts.Def[14], out model.IceModule.CFW);
      }
      else
      {
        double.TryParse(EE_General.GenOpts.Def[0], out model.IceModule.TEMPICE);
        double.TryParse(EE_General.GenOpts.Def[1], out model.IceModule.CDICE);
      }
    }

    /// <summary>
    /// Same pattern as the prescribed bottom temperature button, but for the single TBedThk field,
    /// created as Grid.LC zeros on first use; the field and its average change only on OK.
    /// </summary>
    private void btInitialBottomTemp_Click(object sender, EventArgs e)
    {
      AtmosphericModule atmModule = this.m_model.AtmModule;
      if (atmModule == null)
        return;
      if (atmModule.TBedThk == null)
        atmModule.TBedThk = new float[this.m_model.Grid.LC];
      frmInterp2D frmInterp2D = new frmInterp2D(this.m_model.Grid, atmModule.TBedThk);
      frmInterp2D.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Initial Bottom Thickness");
      Utilities.SetControlCenter(this, frmInterp2D);
      DialogResult dialogResult = frmInterp2D.ShowDialog(this);
      if (dialogResult != DialogResult.OK)
        return;
      atmModule.TBedThk = frmInterp2D.Results;
      this.UpdateBedThicknessAverage();
      TrackLogs.InsertCode(60004, "");
    }

    /// <summary>
    /// Performs the same series edit as btEditAtmoTimeSeries_Click without presetting the changed
    /// flag or logging a code.
    /// </summary>
    private void btEditAtmoTimeSeries_Click_1(object sender, EventArgs e)
    {
      if (this.m_model.AtmModule == null)
        return;
      EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle<AtmosphericDataSeries>(this.m_parent, this.m_model, ref this.m_model.AtmModule.ASER, DataSeriesType.Atmospheric, 0, out this.IsDataSeriesChangedOrIceEnabled);
      this.textBox8.Text = this.m_model.AtmModule.ASER.Count.ToString();
    }

    private void btEditTemperatureTimeSeries_Click(object sender, EventArgs e)
    {
      // The flag is set to true before the null checks, so it stays true when the method returns
      // early. When the editor runs, its out value replaces it.
      this.IsDataSeriesChangedOrIceEnabled = true;
      if (this.m_model.TempModule == null || this.m_model.TSER == null)
        return;
      EE_BoundaryDataEdit.EditBoundaryLayerDataSeries<TransportDataSeries>(this.m_parent, this.m_model, ref this.m_model.TSER, DataSeriesType.Temp, 0, out this.IsDataSeriesChangedOrIceEnabled);
      this.textBox9.Text = this.m_model.TSER.Count.ToString();
      TrackLogs.InsertCode(61003, "");
    }
  }
}
