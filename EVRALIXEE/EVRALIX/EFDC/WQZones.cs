using System.ComponentModel;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// 区域
    /// </summary>
    public enum WQZones
    {
        /// <summary>
        /// 动力学
        /// </summary>
        [Description("Kinetic")]
        Kinetic,

        /// <summary>
        /// 生物没有速度限制
        /// </summary>
        [Description("Bio without Vel Limit")]
        Bio_No_Vel_Limit,

        /// <summary>
        /// 有速度限制的生物
        /// </summary>
        [Description("Bio with Vel Limit")]
        Bio_Vel_Limit,

        /// <summary>
        /// 浮游动物
        /// </summary>
        [Description("Zooplankton")]
        Zoo
    }
}
