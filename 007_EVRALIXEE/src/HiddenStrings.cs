// Stand-ins for the program's hidden-string helpers (the texts are not in this code base).
// Each one returns a placeholder made of "str" and the key it is given, never the text, and decodes nothing.
using System.Globalization;

namespace zaLFUYDGaEBqWSLKJaGj
{
    public static class iJu7HGDGy21XuKHcRUmL
    {
        public static string y33DOvcCBpk(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }
}

namespace VMv9MdDj0S87agEeT1VX
{
    public static class oZI8EgDj5wgRMOydusQ9
    {
        /// <summary>The helper's start-up call; the stand-in has nothing to start.</summary>
        public static void M5IDWr0VDSm() { }
    }
}

public static class iii77IKYEJPAKZwX5a0
{
    public static string aaj7YU1l2Pl(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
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
