namespace Flexnet.WrapperDongle.Enums
{
    /// <summary>
    /// Job attribute keys passed to lc_set_attr: the licence folder and one licence file.
    /// </summary>
    public enum LmAttrEnum
    {
        LcPath = 1,
        LmFile = 2
    }
}
