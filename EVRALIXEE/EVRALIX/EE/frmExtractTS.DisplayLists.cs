/*
 * Fills the shared cboWQUnits combo box with one of three option sets: cell-count units, areal
 * mass units, or growth-factor choices. It also shows or hides the bed-option controls and shrinks
 * the gbClass group box to match. Each fill method builds a dictionary from enum member to the
 * text from Utilities.GetDescription, then rebinds the combo to it. Whichever fill method runs
 * last sets the combo's contents.
 */
namespace EVRALIX.EE
{
    public partial class frmExtractTS : System.Windows.Forms.Form
    {
        private void populateDisplayDDL(int whichList = 0)
        {
            System.Collections.Generic.Dictionary<EVRALIX.EFDC.WQBioUnitOptions, string> unitsDict = new System.Collections.Generic.Dictionary<EVRALIX.EFDC.WQBioUnitOptions, string>();

            // List 0 gives the two cell-count units and list 1 gives the three mg-per-square-metre
            // units. Any other value leaves the dictionary empty, and setting SelectedIndex to 0
            // on an empty list throws ArgumentOutOfRangeException.
            if (whichList == 0)
            {
                unitsDict.Add(EVRALIX.EFDC.WQBioUnitOptions.CELLS, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioUnitOptions.CELLS));
                unitsDict.Add(EVRALIX.EFDC.WQBioUnitOptions.LOG_CELLS, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioUnitOptions.LOG_CELLS));
            }
            else if (whichList == 1)
            {
                unitsDict.Add(EVRALIX.EFDC.WQBioUnitOptions.MGC_M2, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioUnitOptions.MGC_M2));
                unitsDict.Add(EVRALIX.EFDC.WQBioUnitOptions.MG_M2, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioUnitOptions.MG_M2));
                unitsDict.Add(EVRALIX.EFDC.WQBioUnitOptions.LOG_MG_M2, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioUnitOptions.LOG_MG_M2));
            }

            // Clearing the old source first drops the previous list, whose key enum type may
            // differ, before the new dictionary is bound.
            this.cboWQUnits.DataSource = null;
            this.cboWQUnits.DataSource = new System.Windows.Forms.BindingSource(unitsDict, null);
            // The combo shows each Key, the enum member's name, while SelectedValue returns the
            // Value, the description string.
            this.cboWQUnits.DisplayMember = "Key";
            this.cboWQUnits.ValueMember = "Value";
            this.cboWQUnits.SelectedIndex = 0;
        }

        private void populateBedAvgDDL()
        {
            System.Collections.Generic.Dictionary<EVRALIX.EFDC.WQBioGrowthFactorOptions, string> bedAvgDict = new System.Collections.Generic.Dictionary<EVRALIX.EFDC.WQBioGrowthFactorOptions, string>();

            // Six growth-factor entries; the first one added, Average, is selected by default.
            bedAvgDict.Add(EVRALIX.EFDC.WQBioGrowthFactorOptions.Average, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioGrowthFactorOptions.Average));
            bedAvgDict.Add(EVRALIX.EFDC.WQBioGrowthFactorOptions.Light_Limitation, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioGrowthFactorOptions.Light_Limitation));
            bedAvgDict.Add(EVRALIX.EFDC.WQBioGrowthFactorOptions.Nitrogen_Limitation, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioGrowthFactorOptions.Nitrogen_Limitation));
            bedAvgDict.Add(EVRALIX.EFDC.WQBioGrowthFactorOptions.Oxygen, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioGrowthFactorOptions.Oxygen));
            bedAvgDict.Add(EVRALIX.EFDC.WQBioGrowthFactorOptions.Phosphorous_Limitation, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioGrowthFactorOptions.Phosphorous_Limitation));
            bedAvgDict.Add(EVRALIX.EFDC.WQBioGrowthFactorOptions.Temperature_Limitation, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioGrowthFactorOptions.Temperature_Limitation));

            this.cboWQUnits.DataSource = null;
            this.cboWQUnits.DataSource = new System.Windows.Forms.BindingSource(bedAvgDict, null);
            this.cboWQUnits.DisplayMember = "Key";
            this.cboWQUnits.ValueMember = "Value";
            this.cboWQUnits.SelectedIndex = 0;
        }

        /// <param name="show"></param>
        private void positionDisplayGroupBox(bool show)
        {
            // Both the label and the combo follow the same flag.
            this.lblBedOption.Visible = show;
            this.cboBedOption.Visible = show;

            if (!show)
            {
                // Hiding frees one row, the combo height plus m_spacer. Each call with false
                // shrinks the box again, and passing true does not restore the height.
                this.gbClass.Height = this.gbClass.Height - this.cboBedOption.Height - this.m_spacer;
            }
        }
    }
}
