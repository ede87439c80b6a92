namespace EVRALIX
{
    /// <summary>
    /// Separator between a key prefix and the key in the settings files (as ColorRamp joins them).
    /// </summary>
    public static class ini
    {
        public const string sSep1 = "/";
        public const string sSep2 = "/";
    }
}
