namespace EVRALIX.EFDC.Fields
{
    /// <summary>
    /// Texts of the field data series files: the labels of the forcing rows that a series read
    /// passes over, the separators of its rows and its messages.
    /// </summary>
    public static class C
    {
        public const string CloudCov = "CloudCov";
        public const string DewPt = "DewPt";
        public const string DryBulb = "DryBulb";
        public const string SolRad = "SolRad";
        public const string Wind = "Wind";

        /// <summary>Separators: the row count line splits on white space, the data rows on commas.</summary>
        public const string Whitespace = @"\s+";
        public const string Comma = ",";
        public const string Slash = "/";
        public const string Space = " ";

        public const string ReadFileError = "Read File Error";
        public const string TimeSeriesNoLocation = "Time series entry has no data file.";
        public const string TimeSeriesFileNotExist = "Time series file does not exist: ";
    }
}
