// Stand-ins for the program's hidden-string helpers (the texts are not in this code base).
// Each one returns a placeholder made of "str" and the key it is given, never the text, and decodes nothing.
using System.Globalization;

namespace HiddenStrings
{
    public static class EEStrings
    {
        public static string Get(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }

    public static class EERuntime
    {
        /// <summary>The helper's start-up call; the stand-in has nothing to start.</summary>
        public static void Initialize() { }
    }

    public static class DesignerStrings
    {
        public static string Get(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }
}

public static class Vvjj0djfsKdfksSdVIdd
{
    public static readonly string jJd1Jw0w01wQxRV3PdQm = "strjJd1Jw0w01wQxRV3PdQm";
    public static readonly string jJd1Jw0w01wQxRV3PdQp = "strjJd1Jw0w01wQxRV3PdQp";
}

namespace EVRALIX.Tools
{
    public static class Strings
    {
        public static string get_Item(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }
}

namespace Wasp
{
    public static class BCM
    {
        public static string YYS(string id, string key) { return "str" + id + "_" + key; }
    }
}
