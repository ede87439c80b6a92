namespace EVRALIX.EFDC
{
    /// <summary>
    /// Specifies the reference surface and orientation for momentum flux calculations at intake inlets. Ignoring momentum flux is the current default behavior within EFDC.
    /// </summary>
    public enum ReturnCellMomentumOptions
    {
        /// <summary>
        /// 忽略返回监测数据的动量通量
        /// Return Momentum Flux Ignored
        /// </summary>
        [System.ComponentModel.Description("Return Momentum Flux Ignored")]
        ReturnMomentumFluxIgnored,

        /// <summary>
        /// 动量通量作用于西侧U面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On West U Face")]
        MomentumFluxOnWestUFace,

        /// <summary>
        /// 动量通量作用于南侧V面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On South V Face")]
        MomentumFluxOnSouthVFace,

        /// <summary>
        /// 动量通量作用于东侧U面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On East U Face")]
        MomentumFluxOnEastUFace,

        /// <summary>
        /// 动量通量作用于北侧V面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On North V Face")]
        MomentumFluxOnNorthVFace,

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
        MomentumFluxOnEastUFace2 = -3,


        /// <summary>
        /// 动量通量作用于北侧V面
        /// </summary>
        [System.ComponentModel.Description("Momentum Flux On North V Face")]
        MomentumFluxOnNorthVFace2 = -4,

    }
}
