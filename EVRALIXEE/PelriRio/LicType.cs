namespace PelriRio
{
    /// <summary>The kinds of licence (LicInfo.type).</summary>
    public enum LicType
    {
        None,
        Demo,
        Trial,
        MultiTrial,
        Rental,
        Perpetual
    }
}
