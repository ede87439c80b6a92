namespace EVRALIX.EFDC
{
    /// <summary>
    /// The constants only 007's dye form (frmDye) reads: its grid title, the names of the
    /// dye types (ITYPE 0 no decay, 1 first-order decay or growth, 2 water age in days), the format of
    /// its rates and the message for a dye count of zero.
    /// </summary>
    public static partial class Constants
    {
        public const string DyeGridTitle = "Dye classes";
        public const string InterpolationFormSourceData = "Type";
        public const string InterpolationFormSourceData1 = "Conservative";
        public const string InterpolationFormSourceData2 = "Decay/growth";
        public const string InterpolationFormSourceData3 = "Age (days)";
        public const string DefaultFloatFormat = "0.######";
        public const string NWQVGreaterZero = "The number of classes must be greater than zero.";
    }
}
