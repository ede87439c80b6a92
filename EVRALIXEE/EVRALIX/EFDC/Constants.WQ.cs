namespace EVRALIX.EFDC
{
    /// <summary>
    /// The constants only 007's water-quality dialogs read: the sediment diagenesis
    /// dialog's questions before fewer zones or flux times drop the values past the new count.
    /// </summary>
    public static partial class Constants
    {
        public const string WQChlPointChange = "The number of zones is smaller than before: the values of the zones past the new count are dropped. Continue?";
        public const string WQSODPointChange = "The number of flux times is smaller than before: the values of the times past the new count are dropped. Continue?";
    }
}
