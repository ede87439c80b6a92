using System;

namespace EVRALIX
{
    /// <summary>
    /// Trace output of the layers, written only in debug mode.
    /// </summary>
    public static class DebugHelper
    {
        public static bool DebugMode;

        public static void WriteLine(string text)
        {
            Console.WriteLine(text);
        }
    }
}
