// Stand-ins for two more of 002's hidden-string helpers (as HiddenStrings.cs): each field holds a
// placeholder made of "str" and its name, never the text.
namespace EVRALIX
{
    /// <summary>Hidden texts of the curvilinear grid layer's menu.</summary>
    public static class Strings
    {
        public static readonly string CAVIAR_GRID_EXPORT = "strCAVIAR_GRID_EXPORT";
        public static readonly string CAVIAR_GRID_FILES = "strCAVIAR_GRID_FILES";
        public static readonly string DELETE = "strDELETE";
        public static readonly string EXPORT = "strEXPORT";
        public static readonly string HIDE = "strHIDE";
        public static readonly string HIDE_GRIDLINE = "strHIDE_GRIDLINE";
        public static readonly string HIDE_GRIDORTHOCOLOR = "strHIDE_GRIDORTHOCOLOR";
        public static readonly string PROPERTIES = "strPROPERTIES";
        public static readonly string SHOW = "strSHOW";
        public static readonly string SHOW_GRIDLINE = "strSHOW_GRIDLINE";
        public static readonly string SHOW_GRIDORTHOCOLOR = "strSHOW_GRIDORTHOCOLOR";
    }

    /// <summary>Hidden texts of the colour ramp's settings.</summary>
    public static class ResourcesString
    {
        public static readonly string Argb_Num = "strArgb_Num";
        public static readonly string Empty = "strEmpty";
        public static readonly string Ffffffff = "strFfffffff";
        public static readonly string Slash = "strSlash";
    }
}
