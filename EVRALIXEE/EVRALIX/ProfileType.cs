namespace EVRALIX
{
    /// <summary>
    /// The kind of a ChartProfile (its Type): a vertical profile stacks the water-column layers up
    /// from the bed and shows wet cells only; the other kinds stack bed layers down by their own
    /// thickness.
    /// </summary>
    public enum ProfileType
    {
        Vertical = 0
    }
}
