using System.ComponentModel;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// 复氧选项
    /// </summary>
    public enum WQKineticREaerationOption
    {
        /// <summary>
        /// 恒定
        /// </summary>
        [Description("Constant (WQKRO)")]
        ConstantWQKRO=0,

        /// <summary>
        /// 恒定+风生成
        /// </summary>
        [Description("Constant + Wind Generated")]
        ConstantWindGenerated=1,

        /// <summary>
        /// 奥康纳-道宾斯
        /// </summary>
        [Description("O'Connor-Dobbins (1958)")]
        ConnorDobbins =2,

        /// <summary>
        /// 欧文斯-吉布斯（1964）
        /// </summary>
        [Description("Owens & Gibbs (1964)")]
        OwensGibbs1964=3,

        /// <summary>
        /// 欧文斯-吉布斯（修正）
        /// </summary>
        [Description("Owens & Gibbs (Modified)")]
        OwensGibbsModified=4
    }
}
