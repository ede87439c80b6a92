using System.ComponentModel;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// 水柱剖面
    /// </summary>
    public enum WCOption
    {
        /// <summary>
        /// 按层指定
        /// </summary>
        [Description("By Layer")]
        ByLayer = -1,

        /// <summary>
        /// 深度平均值
        /// </summary>
        [Description("Depth Average")]
        DepthAvg = 0,

        /// <summary>
        /// 指定深度
        /// </summary>
        [Description("Fixed Depth")]
        FixedDepth = -2,

        /// <summary>
        /// 指定高程
        /// </summary>
        [Description("Fixed Elevation")]
        FixedElevation = -3,

        /// <summary>
        /// 抽取/退回
        /// </summary>
        [Description("Withdrawal/Return")]
        WithdrawalReturn = -4,

        /// <summary>
        /// 全部图层
        /// </summary>
        [Description("All Layers")]
        AllLayers = -5,

        /// <summary>
        /// 最小-平均-最大
        /// </summary>
        [Description("Min-Avg-Max")]
        MinMaxAvg = -6,

        /// <summary>
        /// 底层
        /// </summary>
        [Description("Bottom layer")]
        BotLay = -7,
        /// <summary>The options 007 frmViewOpt names that have no member above.</summary>
        BenthicStress = -101,
        DailyLoads = -102,
        DoNotPrint = -103,
        NotActive = -104,
        TotalLoads_From_LastTime = -105,
        TotalLoads_From_Start = -106,
        WD = -107,
        Water_AtLevel = -108,
        Water_Mid = -109,
        /// <summary>The options 007 EE_Calibration names that have no member above.</summary>
        Surface = -201,
        LayerAverage = -202,
        /// <summary>The options 007's calibration, extraction, profile and balance forms name that have no member above.</summary>
        AirOil = -203,
        AirWater = -204,
        Bed = -205,
        Computed = -206,
        Concentration = -207,
        Constant = -208,
        Exponential = -209,
        Exposure = -210,
        Flow = -211,
        Hydro = -212,
        Linear = -213,
        Loading = -214,
        None = -215,
        RelativeDepth = -216,
        TopLayerPhysical = -217,
        TotalWC = -218,
        Water = -219,
        eWCH1Constant = -220,
        eWCH2Constant = -221,
        eWCLayers = -222
    }
}
