// Stand-ins for the program's hidden-string helpers (the texts are not in this code base).
// Each one returns a placeholder made of "str" and the key it is given, never the text, and decodes
// nothing. The placeholder stays distinct per key, so tables, columns and keys built from it don't clash.
using System.Globalization;

namespace nuSra1Al8bVi1Sd14vys
{
    public static class dSSNTeAlvsLb0oafjgdd
    {
        public static string iSJAlOW3pC9(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }
}

namespace bC1OEfAS7HoLMc9xner6
{
    public static class bXgWAKASZJXxIcgOgkrm
    {
        /// <summary>The helper's start-up call; the stand-in has nothing to start.</summary>
        public static void rAIASzslKGv() { }
    }
}

namespace EVRALIX
{
    public static class EncodedStrings
    {
        public static string Get(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }

        public static class StringTable
        {
            public static string Get(int id) { return EncodedStrings.Get(id); }
        }
    }

    public static class StringTable
    {
        public static string Get(int id) { return EncodedStrings.Get(id); }

        /// <summary>A text looked up by its key: the key itself stands as the placeholder.</summary>
        public static string Value(string key) { return key; }

        public static class Default
        {
            public static string Get(int id) { return EncodedStrings.Get(id); }
        }

        public static class Decoder
        {
            public static string Get(int id) { return EncodedStrings.Get(id); }
        }
    }

    public static class StringDecoder
    {
        public static string Decode(int id) { return EncodedStrings.Get(id); }

        /// <summary>An encoded literal: given back as it is, undecoded.</summary>
        public static string Decode(string encoded) { return encoded; }
    }

    public static class StringProtection
    {
        public static class StringDecoder
        {
            public static string Decode(int id) { return EncodedStrings.Get(id); }
        }
    }

    public static class StringDecryptor
    {
        public static string Get(int id) { return EncodedStrings.Get(id); }
    }

    public static class EncryptedStrings
    {
        public static string Get(int id) { return EncodedStrings.Get(id); }
    }

    public static class EncodedText
    {
        public static class Table
        {
            public static string Get(int id) { return EncodedStrings.Get(id); }
        }
    }

    public static class ModuleStrings
    {
        public static string GetModuleString(int id) { return EncodedStrings.Get(id); }
    }

    public static class MemberContextMapper
    {
        public static string GetMemberName(int id) { return EncodedStrings.Get(id); }
    }

    public static class TextStrings
    {
        public static string getString(int id) { return EncodedStrings.Get(id); }
    }

    public static class Uti
    {
        public static string B2Dec(int id) { return EncodedStrings.Get(id); }
    }

    public static class ResourcesText
    {
        /// <summary>A text looked up by its key: the key itself stands as the placeholder.</summary>
        public static string GetStringEx(string key) { return key; }
    }
}
