namespace EVRALIX.EFDC
{
    /// <summary>
    /// 指定保存的结果数据类型
    /// </summary>
    public enum SavedPlotType
    {
        /// <summary>
        /// 时间序列
        /// </summary>
        TimeSeries = 1,
        /// <summary>
        /// 垂向曲线
        /// </summary>
        VerticalProfile = 2,
        /// <summary>
        /// 纵剖面图
        /// </summary>
        LongitudinalProfile = 3,
        /// <summary>
        /// 二维图水平,最高层
        /// </summary>
        View2DH = 4,
        /// <summary>
        /// 三维图
        /// </summary>
        View3D = 5,
        /// <summary>
        /// 2D垂向交界面图
        /// </summary>
        View2DV = 6,
    }
}
