namespace Flexnet.WrapperDongle.Enums
{
    /// <summary>
    /// Host ID kinds asked of lc_hostid: the node-lock string, the runtime's default kind, and the
    /// attached dongle. The values are the ones the licensing runtime stand-in (stubs/lmgract)
    /// reads.
    /// </summary>
    public enum HostIdTypeEnum
    {
        LcDefaultHostid = -1,
        HostIdStringType = 11,
        HostIdDongle = 18
    }
}
