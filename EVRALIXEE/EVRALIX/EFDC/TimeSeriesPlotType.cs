namespace EVRALIX.EFDC
{
    /// <summary>
    /// 时间序列图类型
    /// </summary>
    public enum TimeSeriesPlotType
    {
        /// <summary>
        /// 提取结果
        /// </summary>
        ExtractResult,
        /// <summary>
        /// 边界条件时间序列
        /// </summary>
        BCTimeseriesData,
        /// <summary>
        /// 空白时间序列
        /// </summary>
        BlankTSPlot,
    }
}
