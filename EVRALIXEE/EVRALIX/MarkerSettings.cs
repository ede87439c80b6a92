namespace EVRALIX
{
    /// <summary>
    /// The settings control of a label's marker symbol.
    /// </summary>
    public class MarkerSettings : SymbolSettings
    {
    }
}
