namespace EVRALIX.EFDC
{
    /// <summary>
    /// 生成报告工具类
    /// </summary>
    public static class ReportEE
    {
        /// <summary>
        /// 索引页
        /// </summary>
        public const string INDEX = "_index.htm";
        /// <summary>
        /// 网格
        /// </summary>
        public const string GRID = "grid.htm";
        /// <summary>
        /// 数据序列
        /// </summary>
        public const string DATA = "data_series.htm";
        /// <summary>
        /// 边界
        /// </summary>
        public const string BOUNDARY = "boundary.htm";
        /// <summary>
        /// 水动力
        /// </summary>
        public const string HYDRO = "hydro.htm";
        /// <summary>
        /// 泥沙输移
        /// </summary>
        public const string SEDTRAN = "sedtran.htm";
        /// <summary>
        /// 水质
        /// </summary>
        public const string WQ = "water_quality.htm";
        /// <summary>
        /// 检验时间序列
        /// </summary>
        public const string CALIB_TS = "calibTS_stats.htm";

        /// <summary>
        /// Calibration statistics page for flux comparisons, named by the same
        /// calib&lt;code&gt;_stats.htm pattern as CALIB_TS.
        /// </summary>
        public const string CALIB_FX = "calibFX_stats.htm";

        /// <summary>
        /// Calibration statistics page for vertical profiles; its file name must stay unique among
        /// these report pages.
        /// </summary>
        public const string CALIB_VP = "calibVP_stats.htm";

        public const string CALIB_HF = "calibHF_stats.htm";

        /// <summary>
        /// Each CALIB_* page name differs only in its two-letter code, so keep codes distinct.
        /// </summary>
        public const string CALIB_CR = "calibCR_stats.htm";

        public const string CALIB_CP = "calibCP_stats.htm";

        public const string CALIB_HS = "calibHS_stats.htm";
    }
}
