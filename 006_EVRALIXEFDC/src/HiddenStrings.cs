// Stand-ins for the program's hidden-string helpers (the texts are not in this code base).
// Each one returns a placeholder made of "str" and the key it is given, never the text, and decodes nothing.
using System.Globalization;

namespace j6kWU9ZiXb5iwhfiWxy4
{
    public static class jZqbm4ZigH8DbHqh56e9
    {
        public static string KSpZiRWgthd(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }
}

namespace jm28iIZs832ZYCB5BMNL
{
    public static class zogMGJZsv5eKk2mjQsXj
    {
        /// <summary>The helper's start-up call; the stand-in has nothing to start.</summary>
        public static void jWWZ3ZMPTqe() { }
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
