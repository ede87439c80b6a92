namespace EVRALIX.EE
{
    /// <summary>Texts of the control series form's plots (each is its own name, as the other missing texts).</summary>
    internal static class DSIC_TC
    {
        public const string msTime = "msTime", msTitle = "msTitle", sNoPlotData = "sNoPlotData", sChangeCancelled = "sChangeCancelled";
    }

    /// <summary>The shortcut-key help page the control series form opens with F2.</summary>
    internal static class ModelType
    {
        public const string Comments = "F2";
    }

    /// <summary>The help topics of the single-column series form, by series kind (each is its own name).</summary>
    internal static class HelpSet
    {
        public const string WinSeriesWindData = "WinSeriesWindData", WinSeriesAtmData = "WinSeriesAtmData", WinSeriesWSELData = "WinSeriesWSELData",
            WinSeriesHydrDataMngmtData = "WinSeriesHydrDataMngmtData", WinSeriesWithRetrnData = "WinSeriesWithRetrnData",
            WinSeriesGroundwaterData = "WinSeriesGroundwaterData";
    }

    /// <summary>The class series form's default column format and unit.</summary>
    internal static class IEEGlobal
    {
        public static string m_globalFormattingSchemeCheck = "0.0000";
        public static string m_unit = "";
    }
}

namespace EVRALIX.EFDC
{
    /// <summary>Parameter codes of the water quality constituents, by name.</summary>
    public static partial class WQConstituents
    {
        /// <summary>The first water quality constituent; the n-th class of a water quality series is TSGX + n.</summary>
        public const Parameters TSGX = Parameters.WQ_CHC;
    }
}
