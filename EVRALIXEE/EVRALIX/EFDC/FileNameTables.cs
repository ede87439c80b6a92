namespace EVRALIX.EFDC
{
    /// <summary>File names of the sediment diagenesis inputs.</summary>
    public static class EFDC_Files
    {
        public const string strEFDC_S = "WQSDICI.INP", strEFDC_DZG = "WQSDZONE.INP", strEFDC_QFLUX = "WQBENFLX.INP", strEFDC_BenMap = "WQBENMAP.INP";
        /// <summary>Key of the benthic flux file header in a header table.</summary>
        public const string SDFLUXES_HEADER_KEY = "SDFLUXES";
        /// <summary>First word of the benthic flux file's header line: a comment mark.</summary>
        public const string strEFDC_VCERS = "C";
    }

    public static class InputFileNames
    {
        public const string I_PHYTO = "WQ_PHYTO.INP";
    }

    public static class CommonFileNames
    {
        public const string WQSEDFLUX = "WQSDFLUX.OUT";
    }

    /// <summary>Prefixes of the high-frequency output files.</summary>
    public static class HdrPrefix
    {
        public const string HYD = "HYD", WC = "WC", WQ = "WQ";
    }

    /// <summary>Line templates of the JSON input files written line by line.</summary>
    public static class DBIO_Constants
    {
        /// <summary>A placeholder line: it keeps the line positions of the file fixed.</summary>
        public const string JSON_FormatTemplateNull = "    \"_\": null,";
        /// <summary>A named array of four values.</summary>
        public const string JSON_FormatTemplateUnit5Str = "    \"{0}\": [{1}, {2}, {3}, {4}],";
    }

    /// <summary>Versions of the model's output files, as the file headers give them (version times 1000).</summary>
    public static class EFDCVersion
    {
        public const int ver_7201 = 7201, ver_7300 = 7300, ver_8300 = 8300, ver_8400 = 8400;
    }

    /// <summary>Texts and tags of the field and series readers.</summary>
    public static class C
    {
        public const string CloudCov = "CLOUD", DewPt = "DEWPT", DryBulb = "DRYBULB", SolRad = "SOLRAD", Wind = "WIND";
        public const string Whitespace = @"\s+", Comma = ",", Space = " ", Slash = "/";
        public const string ReadFileError = "Read File Error";
        public const string TimeSeriesFileNotExist = "The time series file does not exist: {0}";
        public const string TimeSeriesNoLocation = "The time series has no location: {0}";
    }
}
