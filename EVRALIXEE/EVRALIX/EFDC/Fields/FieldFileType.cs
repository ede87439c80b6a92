using System.ComponentModel;
using System.Text;

namespace EVRALIX.EFDC.Fields
{
    /// <summary>
    /// 域数据文件的格式
    /// </summary>
    public enum FieldFileType
    {
        /// <summary>
        /// 目前尚未使用的文件
        /// </summary>
        [Description("Not Used")]
        NotUsed = 0,

        /// <summary>
        /// ASCII文本文件格式
        /// </summary>
        [Description("ASCII File")]
        Ascii = 1,

        /// <summary>
        /// 二进制文件格式
        /// </summary>
        [Description("Binary File")]
        Binary = 2
    }
}
