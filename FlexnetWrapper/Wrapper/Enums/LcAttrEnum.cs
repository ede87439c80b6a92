namespace Flexnet.Wrapper.Enums
{
    /// <summary>
    /// Job attribute keys passed to lc_set_attr: the folder searched for licence files, and one
    /// licence file. The values are the ones the licensing runtime stand-in (stubs/lmgract)
    /// reads; they match the dongle wrapper's LmAttrEnum.
    /// </summary>
    public enum LcAttrEnum
    {
        LcLicPath = 1,
        LcLicenseFile = 2
    }
}
