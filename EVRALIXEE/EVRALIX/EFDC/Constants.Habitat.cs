namespace EVRALIX.EFDC
{
    /// <summary>
    /// The constants only 007's habitat form (frmHabitat.VariableSelection) reads: the first entry of its parameter
    /// lists, and the title, filter and error caption of its habitat settings (HSC) file dialog.
    /// </summary>
    public static partial class Constants
    {
        public const string ChooseParameter = "Choose a parameter";
        public const string SelectHabitatSettingsFile = "Select the habitat settings file";
        public const string FilterDat = "Habitat settings files (*.hsc;*.dat)|*.hsc;*.dat|All files (*.*)|*.*";
        public const string LabelFileName = "File Name";
    }
}
