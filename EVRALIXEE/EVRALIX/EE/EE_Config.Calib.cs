namespace EVRALIX.EE
{
    /// <summary>
    /// The names 007's flux and track calibration dialogs read from EE_Config: their
    /// chart layout files and the sections the layouts are kept under, the plot title format and
    /// the layout file filter.
    /// </summary>
    public partial class EE_Config
    {
        /// <summary>The flux calibration dialog's layout file, settings section and log.</summary>
        public static class Def
        {
            public const string ExportFigLayoutFile = "EE_FXLayout.ini";
            public const string Window_FormSection = "EFDC_Chart";
            public const string JsonFile_Log = "Calibration_Flux.log";
        }

        /// <summary>The section the flux calibration charts' layout is saved under.</summary>
        public static string JsonAppKey() { return "FX"; }

        public const string ModelLayoutFormatFileName = "EE_CRLayout.ini";
        public const string ModelLayoutFileName = "CR";
        public const string ModelLayoutFormatFileNameP = "EE_CRPLayout.ini";
        public const string StdProfileFileName = "CRP";
        public const string XDATLayoutFile = "EE_CRLayout.ini";
        public const string XDATLayoutFormatFile = "EE_CRPLayout.ini";
        public const string CalibrationFilterName = "Layout files (*.ini)|*.ini|All files (*.*)|*.*";

        /// <summary>A calibration plot's title: the plot kind and the station number.</summary>
        public static string ModelPlotTitle() { return "{0} {1}"; }
    }
}
