namespace EVRALIX.EE
{
    /// <summary>
    /// The names of the track (transect) calibration station list: the section of its list file
    /// and the name column of its observed track files.
    /// </summary>
    public static class VP_Config
    {
        public const string DataTimeColumn = "CalibrationTrack";
        public const string DataNameColumn = "Name";
    }
}
