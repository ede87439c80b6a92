namespace EVRALIX.EE
{
    /// <summary>
    /// Names the high-frequency calibration dialog gives its station list: the section of a list
    /// file, the key of its station count (also the keyword of each station's section, the one
    /// Station.ReadFromFile reads for high-frequency stations) and the dialog titles.
    /// </summary>
    public static class EFDCChartName
    {
        public const string CalHF = "CONST_TCALSHF";
        public const string CalHFList = "CalibrationHF";
        public const string CalHFSave = "Save the High Frequency Calibration Stations";
    }
}
