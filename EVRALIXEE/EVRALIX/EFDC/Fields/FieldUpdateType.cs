using System.ComponentModel;

namespace EVRALIX.EFDC.Fields
{
    /// <summary>域数据更新类型
    /// 表示EFDC和域数据合并的方式（替换、相加、最小值或最大值）
    /// </summary>
    public enum FieldUpdateType
    {
        /// <summary>
        /// 使用域值替换EFDC DLX数据
        /// </summary>
        [Description("Replace Existing Value with Data")]
        Replace = 0,

        /// <summary>
        /// 添加到现有EFDC DLX数据中
        /// </summary>
        [Description("Add Data to Existing Value")]
        Add = 1,

        /// <summary>
        /// 使用现有EFDC DLX数据或域值的最小值
        /// </summary>
        [Description("Min. of Data and EFDC Value")]
        Min = 2,

        /// <summary>
        /// 使用现有EFDC DLX数据或域值的最大值
        /// </summary>
        [Description("Max. of Data and EFDC Value")]
        Max = 3,
    }
}
