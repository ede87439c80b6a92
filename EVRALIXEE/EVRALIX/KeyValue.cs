namespace EVRALIX
{
    /// <summary>
    /// Texts of the boundary and forcing data plots (axis titles, series title parts, messages).
    /// The text table is missing from the project, so, as with the other missing string resources,
    /// each text is its own key.
    /// </summary>
    public static class KeyValue
    {
        public const string EE_WQ_Utility_LoadTS_BedLoadAvg = "EE_WQ_Utility_LoadTS_BedLoadAvg";
        public const string EE_WQ_Utility_LoadTS_BedLoadClass = "EE_WQ_Utility_LoadTS_BedLoadClass";
        public const string EE_WQ_Utility_LoadTS_BedLoadSum = "EE_WQ_Utility_LoadTS_BedLoadSum";
        public const string EE_WQ_Utility_LoadTS_ClassAVG = "EE_WQ_Utility_LoadTS_ClassAVG";
        public const string EE_WQ_Utility_LoadTS_ClassLayerAvg = "EE_WQ_Utility_LoadTS_ClassLayerAvg";
        public const string EE_WQ_Utility_LoadTS_ClassLayerDistribution = "EE_WQ_Utility_LoadTS_ClassLayerDistribution";
        public const string EE_WQ_Utility_LoadTS_ClassSUM = "EE_WQ_Utility_LoadTS_ClassSUM";
        public const string EE_WQ_Utility_LoadTS_Concentration = "EE_WQ_Utility_LoadTS_Concentration";
        public const string EE_WQ_Utility_LoadTS_ConcentrationAxis = "EE_WQ_Utility_LoadTS_ConcentrationAxis";
        public const string EE_WQ_Utility_LoadTS_Drop2 = "EE_WQ_Utility_LoadTS_Drop2";
        public const string EE_WQ_Utility_LoadTS_Drop4 = "EE_WQ_Utility_LoadTS_Drop4";
        public const string EE_WQ_Utility_LoadTS_DropD = "EE_WQ_Utility_LoadTS_DropD";
        public const string EE_WQ_Utility_LoadTS_DropE = "EE_WQ_Utility_LoadTS_DropE";
        public const string EE_WQ_Utility_LoadTS_DropF = "EE_WQ_Utility_LoadTS_DropF";
        public const string EE_WQ_Utility_LoadTS_DropG = "EE_WQ_Utility_LoadTS_DropG";
        public const string EE_WQ_Utility_LoadTS_DropH = "EE_WQ_Utility_LoadTS_DropH";
        public const string EE_WQ_Utility_LoadTS_DropK = "EE_WQ_Utility_LoadTS_DropK";
        public const string EE_WQ_Utility_LoadTS_DropL = "EE_WQ_Utility_LoadTS_DropL";
        public const string EE_WQ_Utility_LoadTS_Droper = "EE_WQ_Utility_LoadTS_Droper";
        public const string EE_WQ_Utility_LoadTS_ExceptionTide = "EE_WQ_Utility_LoadTS_ExceptionTide";
        public const string EE_WQ_Utility_LoadTS_FileName = "EE_WQ_Utility_LoadTS_FileName";
        public const string EE_WQ_Utility_LoadTS_Flow = "EE_WQ_Utility_LoadTS_Flow";
        public const string EE_WQ_Utility_LoadTS_LookEle = "EE_WQ_Utility_LoadTS_LookEle";
        public const string EE_WQ_Utility_LoadTS_NoData = "EE_WQ_Utility_LoadTS_NoData";
        public const string EE_WQ_Utility_LoadTS_Please = "EE_WQ_Utility_LoadTS_Please";
        public const string EE_WQ_Utility_LoadTS_SolidsConc = "EE_WQ_Utility_LoadTS_SolidsConc";
        public const string EE_WQ_Utility_LoadTS_SolidsMassAvg = "EE_WQ_Utility_LoadTS_SolidsMassAvg";
        public const string EE_WQ_Utility_LoadTS_SolidsMassClass = "EE_WQ_Utility_LoadTS_SolidsMassClass";
        public const string EE_WQ_Utility_LoadTS_SolidsMassSum = "EE_WQ_Utility_LoadTS_SolidsMassSum";
        public const string EE_WQ_Utility_LoadTS_TableFlow = "EE_WQ_Utility_LoadTS_TableFlow";
        public const string EE_WQ_Utility_LoadTS_Time = "EE_WQ_Utility_LoadTS_Time";
        public const string EE_WQ_Utility_LoadTS_Unit = "EE_WQ_Utility_LoadTS_Unit";
        public const string EE_WQ_Utility_LoadTS_WaterColumnAvg = "EE_WQ_Utility_LoadTS_WaterColumnAvg";
        public const string EE_WQ_Utility_LoadTS_WaterColumnDistribution = "EE_WQ_Utility_LoadTS_WaterColumnDistribution";
        public const string EE_WQ_Utility_LoadTS_ZeroDifference = "EE_WQ_Utility_LoadTS_ZeroDifference";
    }
}
