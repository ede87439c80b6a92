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
    /// Encodes the dialog's class controls into one integer, the inverse of SetSelection: 0 means
    /// the "all" check box, n &gt; 0 picks combo item n-1, and -1 is a separate mode for unit
    /// options and Wind2.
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
          // Offset by one so that 0 stays free for the checked box; item index 2 is stored as 3.
          num = (xZ44MlgJn5l.Checked? 0 : pcT4M01tfq5.SelectedIndex + 1);
          break;
        case Parameters.WQBioGrowthFactors:
          num = rZV4fmPI6E3.SelectedIndex + 1;
          break;
        case Parameters.WQBioUnitDimensions:
        case Parameters.WQBioUnitTransformations:
          // The -1 box takes precedence over the 0 box when both are checked.
          if (F6G4fZmA6Tk.Checked)
            num = -1;
          else if(YGu4fAn264V.Checked)
            num = 0;
          else
            num = rZV4fmPI6E3.SelectedIndex + 1;
          break;
        case Parameters.ANNAGNPS:
        case Parameters.ANNAGNPSO:
        case Parameters.ANNAGNPSP:
        case Parameters.LMDAGNPSN:
        case Parameters.LMDAGNPSCBOD:
        case Parameters.LMDAGNPSOXYGEN:
            // These groups store the raw combo index with no offset, so 0 is a real item here.
            num = fSD4MxTpjMC.SelectedIndex;
          break;
        case Parameters.DoLoad:
          num = uDp41Rapd72.SelectedIndex;
          break;
        case Parameters.Wind1:
        case Parameters.Wind2:
          // Only Wind2 has the -1 mode; Wind1 always stores the combo index.
          if (Parameters.Wind2 == m_par.ID)
            num = xZ44MlgJn5l.Checked ? -1 : pcT4M01tfq5.SelectedIndex;
          else
            num = pcT4M01tfq5.SelectedIndex;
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
          // Checking the box for 0 and selecting item ClassOption-1 for n > 0 mirrors the +1
          // offset in ComboBoxValue.
          xZ44MlgJn5l.Checked = layer.ClassOption == 0;
          if (layer.ClassOption > 0)
            pcT4M01tfq5.SelectedIndex = layer.ClassOption - 1;
          break;
        case Parameters.WQBioGrowthFactors:
          xZ44MlgJn5l.Checked = layer.ClassOption == 0;
          if (layer.ClassOption > 0)
            rZV4fmPI6E3.SelectedIndex = layer.ClassOption - 1;
          break;
        case Parameters.WQBioUnitDimensions:
        case Parameters.WQBioUnitTransformations:
          YGu4fAn264V.Checked = layer.ClassOption == 0;
          F6G4fZmA6Tk.Checked = layer.ClassOption == -1;
          if (layer.ClassOption > 0)
            rZV4fmPI6E3.SelectedIndex = layer.ClassOption - 1;
          break;
        case Parameters.ANNAGNPS:
        case Parameters.ANNAGNPSO:
        case Parameters.ANNAGNPSP:
        case Parameters.LMDAGNPSN:
        case Parameters.LMDAGNPSCBOD:
        case Parameters.LMDAGNPSOXYGEN:
          // The stored value goes straight into SelectedIndex; a value outside the item range
          // makes the combo throw.
          fSD4MxTpjMC.SelectedIndex = layer.ClassOption;
          break;
        case Parameters.DoLoad:
          uDp41Rapd72.SelectedIndex = layer.ClassOption;
          break;
        case Parameters.Wind1:
        case Parameters.Wind2:
          {
            // The range check leaves the combo unchanged for the Wind2 value -1.
            if (layer.ClassOption >= 0 && layer.ClassOption < pcT4M01tfq5.Items.Count)
              pcT4M01tfq5.SelectedIndex = layer.ClassOption;
            if (layer.Parameter.ID == Parameters.Wind2)
              xZ44MlgJn5l.Checked = layer.ClassOption == -1;
            break;
          }
      }
    }
    private void GetCoverType(ref int cellIndex, ref int blockIndex)
    {
      if (m_par.ID == Parameters.ContourPlot || m_par.ID == Parameters.ContourFillPlot || m_par.ID == Parameters.Vesicle)
      {
        cellIndex = G2C41FVXwc9.SelectedIndex;
        // A disabled block combo counts as block 0.
        blockIndex = YAq41fj4Aai.Enabled ? YAq41fj4Aai.SelectedIndex : 0;
      }
    }
    private void SetCoverType(EFDC_Layer layer)
    {
      if (m_par.ID == Parameters.ContourPlot
          || m_par.ID == Parameters.ContourFillPlot
          || m_par.ID == Parameters.Vesicle)
      {
        G2C41FVXwc9.SelectedIndex = layer.StationId;
        YAq41fj4Aai.SelectedIndex = layer.BlockTimeId;
      }
    }
    private void SetWQOption(EFDC_Layer layer)
    {
      if (m_par.ID == Parameters.WQTKO)
      {
        switch (layer.WQOption)
        {
          case 0: bJW4MIGKy9R.Checked = true; break;
          case 1: LO14MwvqGuT.Checked = true; break;
          case 2:
            NOC4MbRPoUT.Checked = true;
            // The DO cutoff box is filled only for mode 2, the only mode GetWQOption reads it back
            // for.
            UfY4MdJO1uR.Text = layer.DOCutoff.ToString();
            break;
        }
      }
      else if (layer.Parameter.ID == Parameters.WQBioUnitTransformations
        || layer.Parameter.ID == Parameters.WQBioUnitDimensions)
        Pug4fp5C377.SelectedValue = (WQBioUnitOptions)(layer.WQOption);
      else if (layer.Parameter.ID == Parameters.WQBioGrowthFactors )
        Pug4fp5C377.SelectedValue = (WQBioGrowthFactorOptions)(layer.WQOption);
    }
    private void GetWQOption(out int wqOption, out float doThreshold)
    {
      wqOption = 0;
      doThreshold = 0;
      if (m_par.ID == Parameters.WQTKO)
      {
        if (bJW4MIGKy9R.Checked)
          wqOption = 0;
        else if (LO14MwvqGuT.Checked)
          wqOption = 1;
        else if (NOC4MbRPoUT.Checked)
        {
          wqOption = 2;
          // Text that does not parse leaves the threshold at 0 and does not block saving.
          float.TryParse(UfY4MdJO1uR.Text, out doThreshold);
        }
      }
      else if ((m_par.ID == Parameters.WQBioUnitTransformations)
        || (m_par.ID == Parameters.WQBioUnitDimensions ))
        wqOption = (int)ncS4t5VfgV9();
      else if (m_par.ID == Parameters.WQBioGrowthFactors )
        wqOption = (int)HNA4t0Tp3n1();
    }
    private void SetToxicOption(EFDC_Layer layer)
    {
      if (m_par.ID == Parameters.Pathogen || m_par.ID == Parameters.Dye)
        idj4MTj13xf.SelectedIndex = layer.ToxicOption;
    }
    private int GetToxicOption()
    {
      if (m_par.ID == Parameters.Pathogen || m_par.ID == Parameters.Dye)
        return idj4MTj13xf.SelectedIndex;
      // Layers without a toxic combo always store 0.
      return 0;
    }
    private void SetRules(EFDC_Layer layer)
    {
      if (layer.Model == null)
        HZ341q6xRMi.Visible = false;
      else
      {
        HZ341q6xRMi.Visible = true;
        // The layer spinner's upper bound follows the grid's KC.
        jfU41aJ6gwe.Maximum = (decimal)layer.Model.Grid.KC;
      }
      // The controls and their item lists are rebuilt before any value is restored, so the
      // selections below index lists that already exist.
      qro4tdMerEx(layer.Group);
      if (layer.Parameter != null)
      {
        if (layer.Parameter.ID == Parameters.DoLoad)
        {
          // DoLoad sets its combo before its parameter setup runs, and SetSelection sets it again
          // later.
          uDp41Rapd72.SelectedIndex = layer.ClassOption;
          NSJ418pogpD(layer.Parameter);
        }
        else
        {
          Ag24tKNhjtN(layer.Parameter);
          Vng41Vjdhcb(layer.Parameter);
        }
      }
      LYh4tFiVo5l(layer);
      SetSelection(layer);
      SetCoverType(layer);
      SetToxicOption(layer);
      SetWQOption(layer);
      // Parameter is dereferenced here without the null check used above, so a layer with no
      // parameter fails at this point.
      if (layer.Parameter.Group == ParameterGroups.Sediment)
        QdX4t1ZZUOd(layer.TimeOption, layer.TimeLen);
      if (layer.Parameter.Group == ParameterGroups.LocalSpatialCalculation)
        PGG4MjM8QYd.Text = ((EVRALIX.Layer)layer).Time.ToString();
      // The time step is restored only in update mode for a fixed-time layer with a valid index;
      // otherwise both time controls are disabled.
      if (m_update && layer != null && layer.FixedTime 
        && m_Times != null && ((EVRALIX.Layer)layer).TimeIdx >= 0)
      {

        gnJ41bUo2Vw.Value = ((EVRALIX.Layer)layer).TimeIdx;
        // TimeIdx indexes m_Times directly, so it must be below m_Times' length.
        this.bBd410FKQK1.Text = m_Times[((EVRALIX.Layer)layer).TimeIdx].ToString(DopplerHelpers.DOPPLER_DATETIME_FORMAT);
      }
      else
      {
        gnJ41bUo2Vw.Enabled = false;
        bBd410FKQK1.Enabled = false;
      }
    }
  }
}
