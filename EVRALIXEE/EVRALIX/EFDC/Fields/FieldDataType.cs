using System.ComponentModel;

namespace EVRALIX.EFDC.Fields
{
    /// <summary>
    /// 表示待解析数据文件的类型
    /// </summary>
    public enum FieldDataType
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        [Description("Unknown")]
        Unknown = 0,

        /// <summary>
        /// 地形数据
        /// </summary>
        [Description("Topography")]
        Topography = 1,

        /// <summary>
        /// 粗糙度数据
        /// </summary>
        [Description("Roughness")]
        Roughness = 2,

        /// <summary>
        /// 植被数据
        /// </summary>
        [Description("Vegetation")]
        Vegetation = 3,

        /// <summary>
        /// 地下水数据
        /// </summary>
        [Description("Groundwater")]
        Groundwater = 4,

        /// <summary>
        /// 风速度数据
        /// </summary>
        [Description("Wind")]
        Wind = 5,

        /// <summary>
        /// 大气压数据
        /// </summary>
        [Description("Pressure")]
        Pressure = 6,

        /// <summary>
        /// 降雨量数据
        /// </summary>
        [Description("Rainfall")]
        Rainfall = 7,

        /// <summary>
        /// 蒸发量数据
        /// </summary>
        [Description("Evaporation")]
        Evaporation = 8,

        /// <summary>
        /// 风屏蔽数据
        /// </summary>
        [Description("WindShelter")]
        WindShelter = 9,

        /// <summary>
        /// 阴影数据
        /// </summary>
        [Description("Shading")]
        AtmShading = 10,

        /// <summary>
        /// 冰层厚度数据
        /// </summary>
        [Description("Ice")]
        Ice = 12,

        /// <summary>
        /// SedZLJ泥沙数据
        /// </summary>
        [Description("SedZLJ")]
        SedZLJ = 13,

        // Field kinds the 007 field form (frmDataField) names that no field reader here makes.
        [Description("Solar Radiation")]
        SolarRadiation = 14,
        [Description("Relative Humidity")]
        RelativeHumidity = 15,
        [Description("Discharge")]
        Discharge = 16,
        [Description("Elevation Control")]
        ElevationControl = 17,
        [Description("Surface Elevation")]
        SurfaceElevation = 18,
        [Description("Hydraulic Structure")]
        HydraulicStructure = 19,
        [Description("Lateral Inflow")]
        LateralInflow = 20,
        [Description("Advanced FDC")]
        AfdcParameters = 21,
    }
}
