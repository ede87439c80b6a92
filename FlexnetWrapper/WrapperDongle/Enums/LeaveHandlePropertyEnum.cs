namespace Flexnet.WrapperDongle.Enums
{
    /// <summary>
    /// Value of the init property: keep the runtime's shared handle open.
    /// </summary>
    public enum LeaveHandlePropertyEnum
    {
        Open = 1
    }
}
