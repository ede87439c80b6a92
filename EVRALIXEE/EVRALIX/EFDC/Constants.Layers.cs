namespace EVRALIX.EFDC
{
    /// <summary>The constants only the layers read.</summary>
    public static partial class Constants
    {
        /// <summary>Numbers of the contour dialog (limits, levels, increments).</summary>
        public const string NUMFORMAT_IJ = "0.####";

        /// <summary>
        /// The project file the map's station positions are read from (the older project file when
        /// it is missing), and the weighting map files whose first line names their kind.
        /// </summary>
        public static class FileName
        {
            public const string Data = FileEE.EFDC, Data_EEMS74 = FileEE.EFDC_DS;
            public const string WND_WEIGHT = "WNDMAP.INP", WIND_WEIGHT = WindMap, WSPEED_WEIGHT = "WSPDMAP.INP";
        }

        /// <summary>
        /// Header lines of the weighting maps: a comment naming the kind, whose version follows the
        /// ':' marker (scaled by 1000 when read), or a version word after the number.
        /// </summary>
        public static class Weather
        {
            public const string PSWAN_2_0 = "VERSION", PWND_1_0 = ":";
            public const string WND_1_0 = "# WND_WEIGHT: 1.0", WIND_1_0 = "# WIND_WEIGHT: 1.0", WSPEED_1_0 = "# WSPEED_WEIGHT: 1.0";
        }
    }
}
