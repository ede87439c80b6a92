using System.ComponentModel;

namespace EVRALIX.EFDC.Fields
{
    /// <summary>
    /// 插值字段类型
    /// </summary>
    public enum FieldInterpolationType
    {
        /// <summary>
        /// 无插值
        /// </summary>
        [Description("No Interpolation")]
        NoInterpolation = 0,

        /// <summary>
        /// 线性插值方式
        /// </summary>
        [Description("Linear Interpolation")]
        LinearInterpolation = 1
    }
}
