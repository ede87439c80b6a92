using System.ComponentModel;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// 控制类型
    /// </summary>
    public enum WRControlType
    {
        /// <summary>
        /// 基于时间序列控制类型
        /// </summary>
        [Description("Controlled using Time-Series")]
        TimeSeries,

        /// <summary>
        /// 基于上游高程的控制类型
        /// </summary>
        [Description("Controlled based on Upstream Elevation")]
        Upstream,

        /// <summary>
        /// 基于高程差的控制类型
        /// </summary>
        [Description("Controlled based on Elevation Difference")]
        Difference
    }
}
