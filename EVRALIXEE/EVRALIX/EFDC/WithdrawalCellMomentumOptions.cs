namespace EVRALIX.EFDC
{
    /// <summary>
    /// 指定提取动量通量计算的参考曲面和方向。忽略动量通量是EFDC中的当前缺省行为。
    /// </summary>
    public enum WithdrawalCellMomentumOptions
    {
        /// <summary>
        /// 忽略取水动量通量
        /// Withdrawal Momentum Flux Ignored
        /// </summary>
        [System.ComponentModel.Description("Withdrawal Momentum Flux Ignored")]
        WithdrawalMomentumFluxIgnored = 0,

        /// <summary>
        /// 动量通量作用于西侧U面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On West U Face")]
        MomentumFluxOnWestUFace = 1,

        /// <summary>
        /// 动量通量作用于南侧V面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On South V Face")]
        MomentumFluxOnSouthVFace = 2,

        /// <summary>
        /// 动量通量作用于东侧U面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On East U Face")]
        MomentumFluxEastUFace = 3,

        /// <summary>
        /// 动量通量作用于北侧V面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On North V Face")]
        MomentumFluxOnNorthVFace = 4,

        /// <summary>
        /// 动量通量作用于西侧U面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On West U Face")]
        MomentumFluxOnWestUFace2 = -1,

        /// <summary>
        /// 动量通量作用于南侧V面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On South V Face")]
        MomentumFluxOnSouthVFace2 = -2,

        /// <summary>
        /// 动量通量作用于东侧U面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On East U Face")]
        MomentumFluxEastUFace2 = -3,

        /// <summary>
        /// 动量通量作用于北侧V面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On North V Face")]
        MomentumFluxOnNorthVFace2 = -4,
    }
}
