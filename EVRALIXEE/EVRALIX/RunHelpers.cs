using System.Text.RegularExpressions;

namespace EVRALIX
{
    public partial class Interpolation2D
    {
        /// <summary>
        /// The interpolation methods of the groundwater and vegetation field form; InverseDistance
        /// and Conjugate are the method numbers SetValue takes.
        /// </summary>
        public enum Method
        {
            MultiQuadratic = 0,
            InverseDistance = 1,
            Conjugate = 2,
        }
    }

    public partial class TrackLogs
    {
        /// <summary>The named usage codes the forms log.</summary>
        public enum TrackingCodes
        {
            HSaddButton,
        }
    }
}

namespace EVRALIX.EE
{
    /// <summary>Display formats of the model control forms' value boxes.</summary>
    public static class ControlFormats
    {
        public const string AverageValueFormat = "{0:0.000}";
    }

    /// <summary>
    /// The forms' named format texts: a name "FMTn=format" gives the format of argument n
    /// ("FMT0=0.000" gives "{0:0.000}"); any other name is its own text.
    /// </summary>
    public static class Res
    {
        public static string GetString(string name)
        {
            Match m = Regex.Match(name, @"^FMT(\d+)=(.*)$");
            return m.Success ? "{" + m.Groups[1].Value + ":" + m.Groups[2].Value + "}" : name;
        }
    }
}
