/*
 * Moves a layer's display options between an EFDC_Layer and the form's controls. The Set methods
 * write a layer's ClassOption, cover type, toxic option and water-quality option into combo boxes,
 * check boxes and radio buttons. ComboBoxValue and the Get methods read the controls back as
 * integers, each keyed on m_par.ID. SetRules runs the load: it shows or hides the layer controls,
 * prepares the parameter options, calls each Set method in turn, then positions or disables the
 * time controls. Each Get encoding should match its Set counterpart so a layer reloads the same
 * way it was saved.
 */
using System;
using System.Windows.Forms;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using EVRALIX.EE;
using System.Linq;

namespace EVRALIX.EE
{
  public partial class frmViewOpt : System.Windows.Forms.Form
  {
    /// <summary>
    /// Encodes the class selection for the current parameter as one integer; any parameter not
    /// listed returns 0.
    /// </summary>
    private int ComboBoxValue()
    {
      int num = 0;
      switch (m_par.ID)
      {
        case Parameters.Bottom_Elevation:
        case Parameters.Velocity:
        case Parameters.Stress:
        case Parameters.Shear:
        case Parameters.Dye:
        case Parameters.Hydroperiod:
        case Parameters.BruntVassala:
        case Parameters.WQ_FCB:
        case Parameters.Toxic:
        case Parameters.Pathogen:
        case Parameters.WindStress:
          // 0 means all classes, and a single class is stored one-based, so combo index 2 is saved
          // as 3.
          num = (chkAllClasses.Checked? 0 : cboClass.SelectedIndex + 1);
          break;
        case Parameters.WQBioGrowthFactors:
          num = cboBioClass.SelectedIndex + 1;
          break;
        case Parameters.WQBioUnitDimensions:
        case Parameters.WQBioUnitTransformations:
          // The unit view (-1) wins over all classes (0); otherwise the class is stored one-based.
          if (chkBioUnit.Checked)
            num = -1;
          else if(chkBioAll.Checked)
            num = 0;
          else
            num = cboBioClass.SelectedIndex + 1;
          break;
        case Parameters.ANNAGNPS:
        case Parameters.ANNAGNPSO:
        case Parameters.ANNAGNPSP:
        case Parameters.LMDAGNPSN:
        case Parameters.LMDAGNPSCBOD:
        case Parameters.LMDAGNPSOXYGEN:
            // These store the zero-based combo index directly, unlike the one-based class groups
            // above.
            num = cboAnnagnps.SelectedIndex;
          break;
        case Parameters.DoLoad:
          num = cboDoLoad.SelectedIndex;
          break;
        case Parameters.Wind1:
        case Parameters.Wind2:
          // Only Wind2 uses -1 as an all-classes flag; Wind1 always stores the raw index.
          if (Parameters.Wind2 == m_par.ID)
            num = chkAllClasses.Checked ? -1 : cboClass.SelectedIndex;
          else
            num = cboClass.SelectedIndex;
          break;
      }
      return num;
    }
    private void SetSelection(EFDC_Layer layer)
    {
      switch (layer.Parameter.ID)
      {
        case Parameters.Bottom_Elevation:
        case Parameters.Velocity:
        case Parameters.Stress:
        case Parameters.Shear:
        case Parameters.Dye:
        case Parameters.Hydroperiod:
        case Parameters.BruntVassala:
        case Parameters.WQ_FCB:
        case Parameters.Toxic:
        case Parameters.Pathogen:
        case Parameters.WindStress:
          // Reverses the one-based encoding: ClassOption 3 selects index 2, while 0 checks all
          // classes and leaves the combo as it was.
          chkAllClasses.Checked = layer.ClassOption == 0;
          if (layer.ClassOption > 0)
            cboClass.SelectedIndex = layer.ClassOption - 1;
          break;
        case Parameters.WQBioGrowthFactors:
          chkAllClasses.Checked = layer.ClassOption == 0;
          if (layer.ClassOption > 0)
            cboBioClass.SelectedIndex = layer.ClassOption - 1;
          break;
        case Parameters.WQBioUnitDimensions:
        case Parameters.WQBioUnitTransformations:
          chkBioAll.Checked = layer.ClassOption == 0;
          // Both boxes come from the same value, so at most one is checked: -1 checks the unit box
          // and 0 checks the all box.
          chkBioUnit.Checked = layer.ClassOption == -1;
          if (layer.ClassOption > 0)
            cboBioClass.SelectedIndex = layer.ClassOption - 1;
          break;
        case Parameters.ANNAGNPS:
        case Parameters.ANNAGNPSO:
        case Parameters.ANNAGNPSP:
        case Parameters.LMDAGNPSN:
        case Parameters.LMDAGNPSCBOD:
        case Parameters.LMDAGNPSOXYGEN:
          cboAnnagnps.SelectedIndex = layer.ClassOption;
          break;
        case Parameters.DoLoad:
          cboDoLoad.SelectedIndex = layer.ClassOption;
          break;
        case Parameters.Wind1:
        case Parameters.Wind2:
          {
            // The range check skips -1, Wind2's all flag, which would otherwise clear the
            // selection. It also skips an index past the list end, which ComboBox rejects with an
            // exception.
            if (layer.ClassOption >= 0 && layer.ClassOption < cboClass.Items.Count)
              cboClass.SelectedIndex = layer.ClassOption;
            if (layer.Parameter.ID == Parameters.Wind2)
              chkAllClasses.Checked = layer.ClassOption == -1;
            break;
          }
      }
    }
    /// <summary>
    /// For other parameters both refs stay unchanged, so the caller's values survive.
    /// </summary>
    private void GetCoverType(ref int cellIndex, ref int blockIndex)
    {
      if (m_par.ID == Parameters.ContourPlot || m_par.ID == Parameters.ContourFillPlot || m_par.ID == Parameters.Vesicle)
      {
        cellIndex = cboCell.SelectedIndex;
        // A disabled block combo reads as 0, whatever it shows.
        blockIndex = cboBlock.Enabled ? cboBlock.SelectedIndex : 0;
      }
    }
    private void SetCoverType(EFDC_Layer layer)
    {
      if (m_par.ID == Parameters.ContourPlot
          || m_par.ID == Parameters.ContourFillPlot
          || m_par.ID == Parameters.Vesicle)
      {
        cboCell.SelectedIndex = layer.StationId;
        cboBlock.SelectedIndex = layer.BlockTimeId;
      }
    }
    private void SetWQOption(EFDC_Layer layer)
    {
      if (m_par.ID == Parameters.WQTKO)
      {
        // WQOption values 0 to 2 pick a radio button, and any other value leaves them as they
        // were; the DO cutoff text is filled only for option 2.
        switch (layer.WQOption)
        {
          case 0: rdoWQOption1.Checked = true; break;
          case 1: rdoWQOption2.Checked = true; break;
          case 2:
            rdoWQOption3.Checked = true;
            txtDOCutoff.Text = layer.DOCutoff.ToString();
            break;
        }
      }
      else if (layer.Parameter.ID == Parameters.WQBioUnitTransformations
        || layer.Parameter.ID == Parameters.WQBioUnitDimensions)
        cboBioOption.SelectedValue = (WQBioUnitOptions)(layer.WQOption);
      else if (layer.Parameter.ID == Parameters.WQBioGrowthFactors )
        cboBioOption.SelectedValue = (WQBioGrowthFactorOptions)(layer.WQOption);
    }
    private void GetWQOption(out int wqOption, out float doThreshold)
    {
      // Parameters without a water-quality option report 0 and a 0 threshold.
      wqOption = 0;
      doThreshold = 0;
      if (m_par.ID == Parameters.WQTKO)
      {
        if (rdoWQOption1.Checked)
          wqOption = 0;
        else if (rdoWQOption2.Checked)
          wqOption = 1;
        else if (rdoWQOption3.Checked)
        {
          wqOption = 2;
          // If the text cannot be parsed, TryParse leaves doThreshold at 0.
          float.TryParse(txtDOCutoff.Text, out doThreshold);
        }
      }
      else if ((m_par.ID == Parameters.WQBioUnitTransformations)
        || (m_par.ID == Parameters.WQBioUnitDimensions ))
        wqOption = (int)getSelectedWQBioUnitOption();
      else if (m_par.ID == Parameters.WQBioGrowthFactors )
        wqOption = (int)getSelectedWQBioFactor();
    }
    private void SetToxicOption(EFDC_Layer layer)
    {
      if (m_par.ID == Parameters.Pathogen || m_par.ID == Parameters.Dye)
        cboToxicOption.SelectedIndex = layer.ToxicOption;
    }
    /// <summary>
    /// Only Pathogen and Dye carry a toxic option; every other parameter reports 0.
    /// </summary>
    private int GetToxicOption()
    {
      if (m_par.ID == Parameters.Pathogen || m_par.ID == Parameters.Dye)
        return cboToxicOption.SelectedIndex;
      return 0;
    }
    /// <summary>
    /// Loads a layer into the form; parameter options are prepared before the Set calls that select
    /// values in those controls.
    /// </summary>
    private void SetRules(EFDC_Layer layer)
    {
      if (layer.Model == null)
        grpLayer.Visible = false;
      else
      {
        grpLayer.Visible = true;
        // The layer spinner is capped at the grid's KC.
        nudLayer.Maximum = layer.Model.Grid.KC;
      }
      BindLayerOption(layer.Group);
      if (layer.Parameter != null)
      {
        // DoLoad selects its combo before SetupParameterOptions and skips
        // UpdateLayerControlVisible.
        if (layer.Parameter.ID == Parameters.DoLoad)
        {
          cboDoLoad.SelectedIndex = layer.ClassOption;
          SetupParameterOptions(layer.Parameter);
        }
        else
        {
          SetupParameterOptions(layer.Parameter);
          UpdateLayerControlVisible(layer.Parameter);
        }
      }
      SetLayerOption(layer);
      SetSelection(layer);
      SetCoverType(layer);
      SetToxicOption(layer);
      SetWQOption(layer);
      if (layer.Parameter.Group == Group.SedimentFlux)
        SetTimeOption(layer.TimeOption, layer.TimeLen);
      if (layer.Parameter.Group == Group.ModelMetrics)
        txtLocalTime.Text = layer.Time.ToString();
      // The track bar is positioned only while updating a fixed-time layer with loaded times and a
      // non-negative index; otherwise both time controls are disabled. This branch does not
      // re-enable them.
      if (m_update && layer != null && layer.FixedTime 
        && m_Times != null && layer.TimeIdx >= 0)
      {

        tbrTimes.Value = layer.TimeIdx;
        this.txtTime.Text = m_Times[layer.TimeIdx].ToString(StringConstants.FormatDateTime);
      }
      else
      {
        tbrTimes.Enabled = false;
        txtTime.Enabled = false;
      }
    }
  }
}
