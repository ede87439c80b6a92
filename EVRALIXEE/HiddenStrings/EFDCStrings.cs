// Stand-ins for the program's hidden-string helpers (the texts are not in this code base).
// Each one returns a placeholder made of "str" and the key it is given, never the text, and decodes nothing.
using System.Globalization;

namespace HiddenStrings
{
    public static class EFDCStrings
    {
        public static string Get(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }

    public static class EFDCRuntime
    {
        /// <summary>The helper's start-up call; the stand-in has nothing to start.</summary>
        public static void Initialize() { }
    }
}

namespace EVRALIX.EFDC
{
    /// <summary>The hidden texts of this class; its named resource texts belong to the part's own piece.</summary>
    public static partial class Strings
    {
        public static string Get(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }
}
