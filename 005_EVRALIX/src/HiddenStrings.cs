// Stand-ins for the program's hidden-string helpers (the texts are not in this code base).
// Each one returns a placeholder made of "str" and the key it is given, never the text, and decodes nothing.
using System.Globalization;

namespace jShYqfAfp5vqDyXFRo6E
{
    public static class r8W5fwAfm5KQFBkAjnda
    {
        public static string LfuAfXRCBO2(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }
}

namespace R6ZSnaAotx0G7m4apiZO
{
    public static class lxLcPBAoabM6xklH83Dx
    {
        /// <summary>The helper's start-up call; the stand-in has nothing to start.</summary>
        public static void w88AF3pRHCG() { }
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
