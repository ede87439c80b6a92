// Stand-ins for the part's text tables whose texts are not in this code base: they return a
// placeholder ("str" and the number) or the key they are given, never a text, and decode nothing.
using System.Collections.Generic;
using System.Globalization;

namespace EVRALIX.EFDC
{
    public static class Local
    {
        public static string Text(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }

    public static class ST
    {
        public static class _
        {
            /// <summary>A text by its key: the key stands as the placeholder.</summary>
            public static string __(string key) { return key; }
        }
    }

    public static class StringsLog
    {
        /// <summary>A text by its name: the name stands as the placeholder.</summary>
        public const string ERROR_CONVERT = "ERROR_CONVERT";
    }

    public static class JCSChar
    {
        /// <summary>Texts by their keys: each key stands as its own placeholder.</summary>
        public static readonly KeyTable Chars = new KeyTable();

        public class KeyTable
        {
            public string this[string key] => key;
        }
    }
}
