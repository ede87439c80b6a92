namespace EVRALIX
{
    /// <summary>
    /// The layout section names 007's flux calibration dialog reads from TS_General: the
    /// station chart's section, the section of all groups' settings and a group chart's suffix.
    /// </summary>
    public partial class TS_General
    {
        public const string STR_StationChart = "TIMESERIES";
        public const string StrSec_GroupChart = "GENERAL";
        public const string StrSec_StationChart = "_{0}";
    }
}
