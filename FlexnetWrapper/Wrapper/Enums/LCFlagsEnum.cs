namespace Flexnet.Wrapper.Enums
{
    /// <summary>
    /// Checkout arguments: LcConnect is the checkout flag and LcCheckoutJwt the duplicate-grouping
    /// mask, the same values the dongle wrapper passes (1 and Common.LM_CHECKOUT_BORROW).
    /// </summary>
    public enum LCFlagsEnum
    {
        LcConnect = 1,
        LcCheckoutJwt = 0x4000
    }
}
