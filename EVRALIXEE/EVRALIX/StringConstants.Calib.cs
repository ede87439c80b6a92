namespace EVRALIX
{
    /// <summary>
    /// The texts and names 007's calibration forms read from StringConstants: the
    /// station grid's column names, the calibration list file's section and keys (the same the
    /// model's settings file holds), file names and messages.
    /// </summary>
    public partial class StringConstants
    {
        public static string GridRowColumnHeader = @"No.";
        public static string GridColumnName = @"Name";
        public static string GridColumnX = @"X";
        public static string GridColumnY = @"Y";
        public static string GridColumnLayer = @"Layer";
        public static string GridColumnDepth = @"Z";
        public static string GridColumnParams = @"Params";
        public static string GridColumnFileName = @"FileName";
        public static string GridColumnGroup = @"Group";
        public static string GridColumnRavg = @"Ravg";
        public static string GridColumnIsUsed = @"IsUsed";
        public static string DBNullText = @"NULL";
        public static string NAString = @"NA";
        public static string TransSurrogate = @"Unknown";
        public static string WaterSurfaceElevation = @"Water Surface Elevation";
        public static string EECalibPrefix = @"TS";
        public static string HydroDynPrefix = @"HYD";
        public static string FileExtExport = @".dat";
        /// <summary>Station image names: prefix, ID, name and quantity, as Station.UpdateFileName.</summary>
        public static string CalTSLineFormat = @"{0}_{1:000}_{2}_{3}.png";
        /// <summary>A calibration list file: section, station count key and station section keyword.</summary>
        public static string EEProgName = @"CalibrationPlot";
        public static string TSomponentTextKey = @"NSTSCAL";
        public static string CalibComponentTextKey = @"CONST_TCALS";
        public static string ESTSFolder = @"EE_TimeSeries";
        public static string FilterLayout = @"Layout files (*.ini)|*.ini|All files (*.*)|*.*";
        public static string StrErrorSavingFile = @"Error saving file";
        public static string TSCalibRunning = @"Running the time series calibration ...";
        /// <summary>A settings file line: key and value.</summary>
        public static string IniFormat = @"{0}={1}";
        public static string AskUpdateTable = @"Do you want to update the table with the stations' values?";
        public static string RequiredNumericField = @"A numeric value is required.";
        public static string StretchEnd = @"...";
    }
}
