// Stand-ins for the program's hidden-string helpers (the texts are not in this code base).
// Each one returns a placeholder made of "str" and the key it is given, never the text, and decodes
// nothing. The placeholder stays distinct per key, so tables, columns and keys built from it don't clash.
using System.Globalization;

namespace HiddenStrings
{
    public static class CoreStrings
    {
        public static string Get(int id) { return "str" + id.ToString(CultureInfo.InvariantCulture); }
    }

    public static class CoreRuntime
    {
        /// <summary>The helper's start-up call; the stand-in has nothing to start.</summary>
        public static void Initialize() { }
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

namespace EVRALIX
{
    /// <summary>Hidden texts of 002's vector layer and HTML editor: each field holds a placeholder, never the text.</summary>
    public static class thistring
    {
        public static readonly string BrYqD2NiuDHczU0 = "strBrYqD2NiuDHczU0";
        public static readonly string EdRAHiL8tGEuTpg = "strEdRAHiL8tGEuTpg";
        public static readonly string Fmz4rv9ZYpM = "strFmz4rv9ZYpM";
        public static readonly string KQD = "strKQD";
        public static readonly string Mxe = "strMxe";
        public static readonly string NJC8kk78pW3PL = "strNJC8kk78pW3PL";
        public static readonly string NJmrAZVI1UFb = "strNJmrAZVI1UFb";
        public static readonly string NnLJDUMSvKkYX1 = "strNnLJDUMSvKkYX1";
        public static readonly string OUcSjPLlkDz = "strOUcSjPLlkDz";
        public static readonly string RdQH37Iuci0GlxmbA = "strRdQH37Iuci0GlxmbA";
        public static readonly string RsikBWbsioTHl7T = "strRsikBWbsioTHl7T";
        public static readonly string TinAttributeFormat = "strTinAttributeFormat";
        public static readonly string TinRowEnd = "strTinRowEnd";
        public static readonly string TinTrianglesHeader = "strTinTrianglesHeader";
        public static readonly string UTOT = "strUTOT";
        public static readonly string VJdAIvoDiLxle9 = "strVJdAIvoDiLxle9";
        public static readonly string Wyb1qJU4Cjg = "strWyb1qJU4Cjg";
        public static readonly string YOxA0H7m54 = "strYOxA0H7m54";
        public static readonly string ZZ4SJ0 = "strZZ4SJ0";
        public static readonly string ZZk2k3HgqFGd1Ayq4Q = "strZZk2k3HgqFGd1Ayq4Q";
        public static readonly string ZjtAdOS53QaC = "strZjtAdOS53QaC";
        public static readonly string bZa6VMjf8TB8R = "strbZa6VMjf8TB8R";
        public static readonly string c4Hmr3bMRa = "strc4Hmr3bMRa";
        public static readonly string cHpEMLk2L54c = "strcHpEMLk2L54c";
        public static readonly string cabQRMSgMF4sQd = "strcabQRMSgMF4sQd";
        public static readonly string dhnqDfgdagCju5csm5A = "strdhnqDfgdagCju5csm5A";
        public static readonly string eCx = "streCx";
        public static readonly string eWH = "streWH";
        public static readonly string fOuqiD05XZ5yR = "strfOuqiD05XZ5yR";
        public static readonly string hauk5yDjDCA = "strhauk5yDjDCA";
        public static readonly string l6RTb5 = "strl6RTb5";
        public static readonly string n4R = "strn4R";
        public static readonly string nVUUYVmWU0K = "strnVUUYVmWU0K";
        public static readonly string pAdAwOjqiAiG = "strpAdAwOjqiAiG";
        public static readonly string sW5 = "strsW5";
        public static readonly string tI2U255IuYw = "strtI2U255IuYw";
        public static readonly string v8g0FFuKHVM = "strv8g0FFuKHVM";
        public static readonly string vN5MzVobcKeqRuH = "strvN5MzVobcKeqRuH";
        public static readonly string vscAihuw1P6hh = "strvscAihuw1P6hh";
        public static readonly string xBY6x3GgmU0vzuz = "strxBY6x3GgmU0vzuz";
        public static readonly string yeIMjZjJG87YuBIUusA = "stryeIMjZjJG87YuBIUusA";
    }
}
