namespace EVRALIX.EFDC
{
    /// <summary>Comment lines of the header of a data series file.</summary>
    public static class UserIO
    {
        /// <summary>A comment line holding one header symbol.</summary>
        public const string COMMENT1 = "C {0}";
        public const string SEPARATOR = "C ------------------------------------------------------------------------------\r\n";
    }

    /// <summary>Symbols that name the header lines of a data series file.</summary>
    public static class Header
    {
        public const string VERSION_SYMBOL = "$VERSION", PROJECT_SYMBOL = "$PROJECT", SERIES_SYMBOL = "$SERIES";
        public const string COLUMN_SYMBOL = "$COLUMNS", FORMAT_SYMBOL = "$FORMAT", UNIT_SYMBOL = "$UNITS", JSON_SYMBOL = "$JSON";
        public const string RGLR_SWR_COLUMN_SYMBOL = "$RGLR_SWR_COLUMNS", GRID_COLUMN_SYMBOL = "$GRID_COLUMNS";
    }

    /// <summary>Rules of the text reports.</summary>
    public static class Separator
    {
        public const string SingleLine = "--------------------------------------------------------------------------------";
    }

    /// <summary>Number formats of the series values: F for flows, F10 for flows of 0.001 or less.</summary>
    public static class G
    {
        public const string F = "F4", F10 = "F10";
    }

    /// <summary>Fields of the first line of a series: type, number of rows, time scale and offset, value scale and offset.</summary>
    public enum ImpLine
    {
        IType = 0,
        NumRows = 1,
        TimeScale = 2,
        TimeOffset = 3,
        CvScale = 4,
        CvOffset = 5,
    }

    /// <summary>The file names of the external boundary exchange, by key.</summary>
    public class Communicator
    {
        public static readonly Communicator Instance = new Communicator();

        public System.Collections.Generic.Dictionary<string, string> EFDC_Names = new System.Collections.Generic.Dictionary<string, string>
        {
            { "EE_BoundaryCond", "BOUNDARIES.NPT" },
            { "EE_BoundaryCond2", "BOUNDARY.NPT" },
        };
    }

    /// <summary>A station of a subset output: its position and, for I/J input, its cell.</summary>
    public class Location
    {
        public double X, Y;
        public int I, J;
        public string Name;

        /// <summary>Copies every value of loc (a subset's copy of its stations).</summary>
        public void UpdateSetting(Location loc)
        {
            X = loc.X;
            Y = loc.Y;
            I = loc.I;
            J = loc.J;
            Name = loc.Name;
        }
    }

    /// <summary>Row headers of the checking reports.</summary>
    public static class CheckingRowHeaders
    {
        /// <summary>A channel modifier: host cell I J, then the receiving cell I J.</summary>
        public const string MOD73_JCHANU = "({0},{1}) -> ({2},{3})";
    }
}
