using System.ComponentModel;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// 动力学模块
    /// </summary>
    public enum WQKineticOption
    {
        /// <summary>
        /// （仅限DOP,NHx,DO）表示仅解决磷、氮和DO的水质方程组
        /// </summary>
        [Description("Module 0 (Only DOP,NHX,DO)")]
        Module0=0,

        /// <summary>
        /// 1（Standard）表示使用标准水质公式模块求解水质方程组，提供8级富营养化模型
        /// </summary>
        [Description("Module 1 (Standard)")]
        Module1=1,

        /// <summary>
        /// 2 表示利用标准水质公式模块求解水质方程组，提供10级富营养化模型
        /// </summary>
        [Description("Module 2")]
        Module2=2,

        /// <summary>
        /// 3（GVC）表示用GVC模块求解水质方程，提供9级富营养化模型
        /// </summary>
        [Description("Module 3 (GVC)")]
        Module3=3,

        /// <summary>
        /// 4 表示用LIONV5水质模块求解水质方程;提供了12级的富营养化模型
        /// </summary>
        [Description("Module 4")]
        Module4=4
    }
}
