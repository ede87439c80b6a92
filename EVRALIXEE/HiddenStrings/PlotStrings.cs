// Stand-ins for the program's hidden-string helpers (the texts are not in this code base).
// Each one returns a placeholder made of "str" and the key it is given, never the text, and decodes nothing.
using System.Globalization;

namespace HiddenStrings
{
    public static class PlotStrings
    {
        public static string Get(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }

    public static class PlotRuntime
    {
        /// <summary>The helper's start-up call; the stand-in has nothing to start.</summary>
        public static void Initialize() { }
    }
}

namespace Obfuscator.Runtime
{
    public static class ProtectionRuntime
    {
        /// <summary>The helper's start-up call; the stand-in has nothing to start.</summary>
        public static void Initialize() { }
    }
}

namespace Obfuscator.Strings
{
    public static class StringDecoder
    {
        public static string Decode(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }
}
