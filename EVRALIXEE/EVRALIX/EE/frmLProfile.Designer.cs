namespace EVRALIX.EE
{
    public partial class frmLProfile
    {
        private void LoadGrowthFactors()
        {
            System.Collections.Generic.Dictionary<EVRALIX.EFDC.WQBioGrowthFactorOptions, string> dictionary = new System.Collections.Generic.Dictionary<EVRALIX.EFDC.WQBioGrowthFactorOptions, string>();
            dictionary.Add(EVRALIX.EFDC.WQBioGrowthFactorOptions.DissolvedOxygen, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioGrowthFactorOptions.DissolvedOxygen));
            dictionary.Add(EVRALIX.EFDC.WQBioGrowthFactorOptions.Salinity, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioGrowthFactorOptions.Salinity));
            dictionary.Add(EVRALIX.EFDC.WQBioGrowthFactorOptions.VelocityMagnitude, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioGrowthFactorOptions.VelocityMagnitude));
            dictionary.Add(EVRALIX.EFDC.WQBioGrowthFactorOptions.WaterDepth, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioGrowthFactorOptions.WaterDepth));
            dictionary.Add(EVRALIX.EFDC.WQBioGrowthFactorOptions.Temperature_Limitation, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioGrowthFactorOptions.Temperature_Limitation));
            dictionary.Add(EVRALIX.EFDC.WQBioGrowthFactorOptions.Total, EVRALIX.Utilities.GetDescription(EVRALIX.EFDC.WQBioGrowthFactorOptions.Total));
            this.cboBioUnit.DataSource = null;
            this.cboBioUnit.DataSource = new System.Windows.Forms.BindingSource(dictionary, null);
            this.cboBioUnit.DisplayMember = HiddenStrings.EEStrings.Get(368546410 >> 2 ^ 92117058);
            this.cboBioUnit.ValueMember = HiddenStrings.EEStrings.Get(~-2130192606 ^ 2130384723);
            this.cboBioUnit.SelectedIndex = 0;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
