namespace EVRALIX.EFDC
{
    /// <summary>
    /// Format versions of the model's output files, as their headers give them (Output.Version).
    /// </summary>
    public static class EFDCVersion
    {
        public const int ver_7201 = 7201;
        public const int ver_7300 = 7300;
        public const int ver_8300 = 8300;
        public const int ver_8400 = 8400;
    }
}
