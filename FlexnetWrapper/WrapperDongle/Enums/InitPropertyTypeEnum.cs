namespace Flexnet.WrapperDongle.Enums
{
    /// <summary>
    /// Properties of the init handle set before lc_flexinit; the licence-file wrapper sets the
    /// same property (0x1).
    /// </summary>
    public enum InitPropertyTypeEnum
    {
        NativeSecure = 0x1
    }
}
