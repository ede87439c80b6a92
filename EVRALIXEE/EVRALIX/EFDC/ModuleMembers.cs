namespace EVRALIX.EFDC
{
    /// <summary>Card names and value formats of the zooplankton input file.</summary>
    public partial class MasterCards
    {
        public const string C1 = "C1", C2 = "C2", C3 = "C3", C4 = "C4", C5 = "C5", C6 = "C6";
        public const string C7 = "C7", C8 = "C8", C9 = "C9", C10 = "C10", C11 = "C11", C12 = "C12";
        /// <summary>Four integers; an index and a value (one pair a class, on one line); a label and two integers; a label, four integers and a value; one value.</summary>
        public const string strValue4I = "{0}\t{1}\t{2}\t{3}", strValue4F = "{0}\t{1:G9}\t", strValue3I = "{0}{1}\t{2}";
        public const string strValue6IG = "{0}{1}\t{2}\t{3}\t{4}\t{5:G9}\t", strValue1g = "{0:G9}";
        public const string strZooplanktonSourceLoad = "zooplankton point source loads";
    }

    /// <summary>
    /// Names of the zooplankton settings: the columns of the species tables and the values the
    /// zooplankton reader reports when it can't read one. Each name stands as its own text.
    /// </summary>
    public partial class EFDC_Data
    {
        public const string ALG = "ALG", PREFZO = "PREFZO", WQVZ = "WQVZ", ZOPIDX = "ZOPIDX", ZOPCN = "ZOPCN", ZOPCC = "ZOPCC";
        public const string ZOPN = "ZOPN", ZOPS = "ZOPS", ZOPSI = "ZOPSI", ZOPH = "ZOPH", ZOPHR = "ZOPHR", ZOPM = "ZOPM";
        public const string ZOPB1 = "ZOPB1", ZOPB2 = "ZOPB2", ZOPB2_05 = "ZOPB2_05", ZOPDO = "ZOPDO", ZOPDOCP = "ZOPDOCP";
        public const string ZOPDON3P = "ZOPDON3P", ZOPDON4P = "ZOPDON4P", ZOPDOP = "ZOPDOP", ZOPDOPP = "ZOPDOPP", ZOPDOPR = "ZOPDOPR";
        public const string ZOPEH = "ZOPEH", ZOPEHT = "ZOPEHT", ZOPEL = "ZOPEL", ZOPELT = "ZOPELT", ZOPITAU_3 = "ZOPITAU_3";
        public const string ZOPKDO = "ZOPKDO", ZOPKHR = "ZOPKHR", ZOPLOLIM = "ZOPLOLIM", ZOPLPOCP = "ZOPLPOCP", ZOPRPOCP = "ZOPRPOCP";
        public const string ZOPMOR_2 = "ZOPMOR_2", ZOPMOR_3 = "ZOPMOR_3", ZOPMOR_4 = "ZOPMOR_4", ZOPNHX = "ZOPNHX", ZOPNX = "ZOPNX";
        public const string ZOPNZPF2 = "ZOPNZPF2", ZOPNZPR = "ZOPNZPR", ZOPPO4 = "ZOPPO4", ZOPPO4R = "ZOPPO4R", ZOPPON3R = "ZOPPON3R";
        public const string ZOPPON4R = "ZOPPON4R", ZOPPOPR = "ZOPPOPR", ZOPPRF_2 = "ZOPPRF_2", ZOPPRS = "ZOPPRS", ZOPPZPF2 = "ZOPPZPF2";
        public const string ZOPPZPR = "ZOPPZPR", ZOPRF_4 = "ZOPRF_4", ZOPTR = "ZOPTR", ZOPWSI = "ZOPWSI", ZOPZOOP = "ZOPZOOP";
        public const string ZOP_04_2 = "ZOP_04_2", ZOP_04_3 = "ZOP_04_3", ZOP_05_2 = "ZOP_05_2", ZOP_05_3 = "ZOP_05_3";
        public const string ZOP_05_4 = "ZOP_05_4", ZOP_05_5 = "ZOP_05_5", ZOP_05_6 = "ZOP_05_6", ZOP_05_7 = "ZOP_05_7";
    }

    public partial class Model
    {
        /// <summary>The rooted plant text input file (read back as rpem.inp).</summary>
        public string WaterQualityInput = "rpem.inp";
    }

    /// <summary>The named texts of the water quality readers and writers.</summary>
    public static partial class Strings
    {
        public const string WaterQuality_ReadWaterQualityTimeSeries_Reading_WQ_results_for__0___station_s_ = "Reading WQ results for {0} station(s)";
        public const string WaterQuality_ReadWaterQualityTimeSeries_Reading_ = "Reading ";
        public const string Error_ = "Error";

        /// <summary>A text of the part's resources by its name; a name that is not there stands as its own text.</summary>
        public static string GetString(string name)
        {
            return Properties.Resources.ResourceManager.GetString(name, Properties.Resources.Culture) ?? name;
        }
    }
}
