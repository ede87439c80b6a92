namespace Flexnet.Wrapper.Enums
{
    /// <summary>
    /// Host ID kinds asked of lc_hostid: the network card address, or the attached hardware key
    /// (dongle). The values match the dongle wrapper's HostIdTypeEnum.
    /// </summary>
    public enum LcHostidTypeEnum
    {
        LcHostidEthernet = 2,
        LcHostidHwKey = 18
    }
}
