namespace EVRALIX
{
    /// <summary>The texts 007's prop wash form reads from StringConstants: its layer choices and a message.</summary>
    public partial class StringConstants
    {
        public static string SurfaceElevation = @"Surface Elevation";
        public static string WaterColumn = @"Water Column";
        public static string Bottom = @"Bottom";
        public static string MMSINumberIsInvalid = @"The MMSI number is not valid.";
    }
}
