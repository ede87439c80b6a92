using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Common helpers of every part: tolerant parsing of numbers, flags and dates read from input
    /// files and text boxes, the escape check of long loops, window placement, enum descriptions,
    /// small numeric and statistics helpers, and the names of a few model files.
    /// </summary>
    public static class Utilities
    {
        #region Constants
        public const int MILLION = 1000000;

        /// <summary>First characters that mark a comment line in the model's input files.</summary>
        public static char[] Comments = { 'C', 'c', '*', '#', '!', ';' };

        /// <summary>The comment mark written at the start of the comment lines of an input file.</summary>
        public static string _CommentLineChar = "C";

        /// <summary>Splits a data line into its values: blanks, tabs or commas between them.</summary>
        public static string DelimiterPattern = @"[\s,]+";

        /// <summary>Splits a line of a water quality file into its columns.</summary>
        public static string FORMAT = @"\s+";

        /// <summary>Rule lines of the comment header written above a data file.</summary>
        public static string[] Separators = Enumerable.Range(0, 12)
            .Select(i => "*" + new string(i % 2 == 0 ? '*' : '-', 79)).ToArray();

        // Names of the water quality files that are looked for in a model's folder.
        public static string SWWQCri = "WQICI.INP";
        public static string SWWQCs2 = "WQ_WCRST.INP";
        public static string SWWQCs3 = "WQWCRST.INP";
        public static string SWQCRST1 = "WQ_WCRST.OUT";
        public static string SWQCRST = "WQWCRST.OUT";
        public static string SWQAGR1 = "wq_agr.inp";
        public static string SWQZER = "wq_zone.inp";

        public static string SettingsIcon = "Settings.ico";
        public static string LoadLayoutFilterCsv = "Layout files (*.csv)|*.csv|All files (*.*)|*.*";
        public static string SaveLayoutFilterCsv = "Layout files (*.csv)|*.csv";
        #endregion

        #region Parsing
        // Numbers are read in the invariant form first (as the model's files hold them), then in the
        // user's own; a Fortran exponent (1.5D-3) is read as well. A text that reads as none of these
        // gives the default. The last argument of the three-argument forms names nothing the parse uses.
        static bool TryDouble(string s, out double value)
        {
            value = 0;
            if (string.IsNullOrWhiteSpace(s)) return false;
            s = s.Trim();
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return true;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out value)) return true;
            string e = s.Replace('D', 'E').Replace('d', 'e');
            return e != s && double.TryParse(e, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        public static double ParseDbl(this string s, double def = 0, string name = "")
        {
            return TryDouble(s, out double v) ? v : def;
        }

        public static float ParseFlt(this string s, float def = 0, string name = "")
        {
            return TryDouble(s, out double v) && Math.Abs(v) <= float.MaxValue ? (float)v : def;
        }

        public static long ParseLng(this string s, long def = 0, string name = "")
        {
            if (string.IsNullOrWhiteSpace(s)) return def;
            if (long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long v)) return v;
            // An integer written with a decimal point or exponent (3.0, 1E3) counts by its whole part.
            return TryDouble(s, out double d) && Math.Abs(d) < long.MaxValue ? (long)Math.Truncate(d) : def;
        }

        public static int ParseInt(this string s, int def = 0, string name = "")
        {
            long v = ParseLng(s, long.MinValue);
            return v >= int.MinValue && v <= int.MaxValue ? (int)v : def;
        }

        public static byte ParseByte(this string s, byte def = 0, string name = "")
        {
            long v = ParseLng(s, -1);
            return v >= 0 && v <= byte.MaxValue ? (byte)v : def;
        }

        /// <summary>True/False, T/F, Yes/No or a number (not zero is true).</summary>
        public static bool ParseBool(this string s, bool def = false, string name = "")
        {
            if (string.IsNullOrWhiteSpace(s)) return def;
            switch (s.Trim().ToUpperInvariant())
            {
                case "TRUE": case "T": case "YES": case "Y": case ".TRUE.": return true;
                case "FALSE": case "F": case "NO": case "N": case ".FALSE.": return false;
            }
            return TryDouble(s, out double d) ? d != 0 : def;
        }

        /// <summary>A hexadecimal number such as an ARGB color (FF00FF00, #FF00FF00 or 0xFF00FF00).</summary>
        public static int ParseHex(this string s, int def = 0)
        {
            if (string.IsNullOrWhiteSpace(s)) return def;
            s = s.Trim();
            if (s.StartsWith("#")) s = s.Substring(1);
            else if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) s = s.Substring(2);
            return int.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int v) ? v : def;
        }

        public static DateTime ParseTime(this string s, DateTime def, string name = "")
        {
            if (string.IsNullOrWhiteSpace(s)) return def;
            if (DateTime.TryParse(s.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime t)) return t;
            if (DateTime.TryParse(s.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out t)) return t;
            return def;
        }

        public static DateTime ParseTime(string s)
        {
            return ParseTime(s, DateTime.MinValue);
        }

        /// <summary>
        /// A time typed by the user: a number counts days from the base date (a model time), any
        /// other text is read as a date. Unreadable text gives the base date.
        /// </summary>
        public static DateTime GetDateTime(string s, DateTime baseDate)
        {
            if (TryDouble(s, out double days)) return baseDate.AddDays(days);
            return ParseTime(s, baseDate);
        }

        /// <summary>Splits on the given delimiter characters (blank, tab, comma by default), dropping empty parts.</summary>
        public static string[] Split(string s, string delimiters = " \t,")
        {
            if (s == null) return new string[0];
            return s.Split(delimiters.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        }

        public static string TrimCRLF(string s)
        {
            return s == null ? "" : s.TrimEnd('\r', '\n');
        }
        #endregion

        #region Escape of long loops
        /// <summary>Set once the user has chosen to stop a running loop; loops reset it before they start.</summary>
        public static bool isEscape;

        static EscapeFilter s_escapeFilter;

        /// <summary>Notes an Escape key pressed in any window of the program.</summary>
        class EscapeFilter : IMessageFilter
        {
            public volatile bool Pressed;
            public bool PreFilterMessage(ref Message m)
            {
                const int WM_KEYDOWN = 0x100;
                if (m.Msg == WM_KEYDOWN && (Keys)(int)m.WParam == Keys.Escape) Pressed = true;
                return false;
            }
        }

        public static bool AskToESC()
        {
            return AskToESC("Do you want to stop?");
        }

        /// <summary>
        /// Called in each pass of a long loop: lets the window handle its input, and when the user
        /// has pressed Escape asks (with the message) whether to stop. True when the user stops.
        /// </summary>
        public static bool AskToESC(string message)
        {
            if (s_escapeFilter == null)
            {
                s_escapeFilter = new EscapeFilter();
                Application.AddMessageFilter(s_escapeFilter);
            }
            if (Application.MessageLoop) Application.DoEvents();
            if (!s_escapeFilter.Pressed) return false;
            s_escapeFilter.Pressed = false;
            if (MessageBox.Show(message, "Escape", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                isEscape = true;
            return isEscape;
        }

        /// <summary>
        /// Reports the progress of a background job; false when the user has asked the job to stop
        /// (the job's result is then marked cancelled).
        /// </summary>
        public static bool ReportProgress(string title, int percent, BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker == null) return true;
            if (worker.CancellationPending)
            {
                if (e != null) e.Cancel = true;
                return false;
            }
            if (worker.WorkerReportsProgress) worker.ReportProgress(Math.Max(0, Math.Min(100, percent)), title);
            return true;
        }
        #endregion

        #region Windows and controls
        [DllImport("user32.dll")]
        public static extern bool SetProcessDPIAware();

        /// <summary>Places a window over the middle of its parent (or of the screen), kept inside the screen.</summary>
        public static void SetControlCenter(this Control parent, Control child)
        {
            if (child == null) return;
            Rectangle area = parent != null && !parent.IsDisposed
                ? (parent is Form ? parent.Bounds : parent.RectangleToScreen(parent.ClientRectangle))
                : Screen.PrimaryScreen.WorkingArea;
            if (child is Form form) form.StartPosition = FormStartPosition.Manual;
            Rectangle screen = Screen.FromRectangle(area).WorkingArea;
            int x = area.Left + (area.Width - child.Width) / 2;
            int y = area.Top + (area.Height - child.Height) / 2;
            x = Math.Max(screen.Left, Math.Min(x, screen.Right - child.Width));
            y = Math.Max(screen.Top, Math.Min(y, screen.Bottom - child.Height));
            child.Location = new Point(x, y);
        }

        /// <summary>Sets the image size of a tool strip's items, scaled to the screen's resolution.</summary>
        public static void SetControlSize(ToolStrip strip, int size)
        {
            if (strip == null) return;
            float dpi = 96;
            using (Graphics g = strip.CreateGraphics()) dpi = g.DpiX;
            int s = (int)Math.Round(size * dpi / 96f);
            strip.ImageScalingSize = new Size(s, s);
        }

        public static SizeF GetTextSize(string text, Font font)
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
                return g.MeasureString(text ?? "", font);
        }

        /// <summary>The rectangle between two corners given in any order.</summary>
        public static RectangleF RectangleF(float x1, float y1, float x2, float y2)
        {
            return new RectangleF(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
        }

        /// <summary>A color as hexadecimal text: AABBGGRR for KML (kml true), else AARRGGBB.</summary>
        public static string HexColor(Color color, bool kml)
        {
            return kml ? string.Format("{0:x2}{1:x2}{2:x2}{3:x2}", color.A, color.B, color.G, color.R)
                       : string.Format("{0:x2}{1:x2}{2:x2}{3:x2}", color.A, color.R, color.G, color.B);
        }

        /// <summary>The format of a number shown with up to four decimals.</summary>
        public static string FloatSymbolFormat4()
        {
            return "0.####";
        }

        /// <summary>Date formats offered for a time axis: the format and how a date looks in it.</summary>
        public static Dictionary<string, string> GetDateFormats()
        {
            string[] formats = { "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "MM/dd/yyyy HH:mm", "MM/dd/yyyy", "dd/MM/yyyy",
                                 "dd-MMM-yyyy", "MMM-yyyy", "MMM dd", "yyyy", "HH:mm" };
            var sample = new DateTime(2000, 12, 31, 23, 59, 0);
            return formats.ToDictionary(f => f, f => sample.ToString(f, CultureInfo.InvariantCulture));
        }

        /// <summary>Kept for the parameter classes that call it when they are made; there is nothing to lay out.</summary>
        public static void InitializeComponent() { }
        #endregion

        #region Files
        static readonly char[] s_illegalFileChars = "\\/:*?\"<>|".ToCharArray();

        public static void DeleteFile(string path)
        {
            if (!string.IsNullOrEmpty(path) && File.Exists(path)) File.Delete(path);
        }

        /// <summary>A name usable as a file name on every system: each character a file name can't hold is replaced.</summary>
        public static string ReplaceIllegalFileChars(string name, char replacement)
        {
            if (name == null) return null;
            return new string(name.Select(c => c < 32 || s_illegalFileChars.Contains(c) ? replacement : c).ToArray());
        }

        /// <summary>The path with its file name lower-cased and its folder kept as given.</summary>
        public static string LowerFileName(string path)
        {
            return Path.Combine(Path.GetDirectoryName(path), Path.GetFileName(path).ToLower());
        }

        public static bool IsValidFilePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0) return false;
            string rest = path.Length > 1 && path[1] == ':' ? path.Substring(2) : path;
            return rest.IndexOfAny("*?\"<>|:".ToCharArray()) < 0;
        }

        static readonly string[,] s_worldFiles =
        {
            { ".jpg", ".jgw" }, { ".jpeg", ".jgw" }, { ".png", ".pgw" }, { ".tif", ".tfw" }, { ".tiff", ".tfw" },
            { ".bmp", ".bpw" }, { ".gif", ".gfw" }, { ".jpg", ".jpgw" }, { ".tif", ".tifw" }, { ".tiff", ".tiffw" }
        };

        /// <summary>The world file extension that goes with an image file (.jpg gives .jgw); empty when none.</summary>
        public static string WorldFileExtension(string imageFile)
        {
            string ext = Path.GetExtension(imageFile ?? "").ToLowerInvariant();
            for (int i = 0; i < s_worldFiles.GetLength(0); i++)
                if (s_worldFiles[i, 0] == ext) return s_worldFiles[i, 1];
            return "";
        }

        /// <summary>The image extension that goes with a world file (.jgw gives .jpg); empty when none.</summary>
        public static string ImageFileExtension(string worldFile)
        {
            string ext = Path.GetExtension(worldFile ?? "").ToLowerInvariant();
            for (int i = 0; i < s_worldFiles.GetLength(0); i++)
                if (s_worldFiles[i, 1] == ext) return s_worldFiles[i, 0];
            return "";
        }
        #endregion

        #region Enums and types
        /// <summary>The text of a value's Description attribute, else the value's name.</summary>
        public static string GetDescription<T>(this T value)
        {
            if (value == null) return "";
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            var attr = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;
            return attr != null ? attr.Description : name;
        }

        /// <summary>The descriptions of all the values of an enum, in their order.</summary>
        public static IEnumerable<string> GetDescriptionOfType(Type enumType)
        {
            return Enum.GetValues(enumType).Cast<object>().Select(v => GetDescription(v)).ToList();
        }

        /// <summary>One object of each class derived from T (built with the given arguments), in their order.</summary>
        public static IEnumerable<T> GetEnumerableOfType<T>(params object[] constructorArgs) where T : class
        {
            var objects = Assembly.GetAssembly(typeof(T)).GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && t.IsSubclassOf(typeof(T)))
                // Without arguments only the classes that can be made without any are listed.
                .Where(t => (constructorArgs != null && constructorArgs.Length > 0) || t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (T)Activator.CreateInstance(t, constructorArgs)).ToList();
            objects.Sort(CompareAny);
            return objects;
        }

        static int CompareAny(object a, object b)
        {
            Type itf = a.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType
                && i.GetGenericTypeDefinition() == typeof(IComparable<>) && i.GetGenericArguments()[0].IsInstanceOfType(b));
            if (itf != null) return (int)itf.GetMethod("CompareTo").Invoke(a, new[] { b });
            return a is IComparable c ? c.CompareTo(b) : 0;
        }

        public static T DeepClone<T>(T original)
        {
            return DeepCopyByExpressionTrees.DeepClone(original);
        }

        public static float[][][] CopyArray(float[][][] a)
        {
            return a?.Select(b => b?.Select(c => (float[])c?.Clone()).ToArray()).ToArray();
        }

        public static void Swap<T>(ref T a, ref T b)
        {
            T t = a; a = b; b = t;
        }
        #endregion

        #region Numbers
        public static double HYPOT(double x, double y)
        {
            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>True when the value lies between the two bounds, bounds included, in either order.</summary>
        public static bool IsBetween(this double value, double bound1, double bound2)
        {
            return value >= Math.Min(bound1, bound2) && value <= Math.Max(bound1, bound2);
        }

        public static bool IsBetween(this float value, float bound1, float bound2)
        {
            return value >= Math.Min(bound1, bound2) && value <= Math.Max(bound1, bound2);
        }

        public static bool IsBetween(this int value, int bound1, int bound2)
        {
            return value >= Math.Min(bound1, bound2) && value <= Math.Max(bound1, bound2);
        }

        public static bool IsClose(double a, double b, double tolerance = 1E-06)
        {
            return Math.Abs(a - b) <= tolerance;
        }

        /// <summary>The value at x on the line through (x1, y1) and (x2, y2); y1 where x1 equals x2.</summary>
        public static double Interpolate_Linear(double x, double x1, double y1, double x2, double y2)
        {
            return x2 == x1 ? y1 : y1 + (y2 - y1) * (x - x1) / (x2 - x1);
        }

        /// <summary>A step of 1, 2 or 5 times a power of ten, the nearest to the given one.</summary>
        static double NiceStep(double step)
        {
            if (!(step > 0) || double.IsInfinity(step)) return 1;
            double p = Math.Pow(10, Math.Floor(Math.Log10(step)));
            double f = step / p;
            return (f < 1.5 ? 1 : f < 3.5 ? 2 : f < 7.5 ? 5 : 10) * p;
        }

        /// <summary>
        /// Rounds a range to a round step near the reference step: the limits become multiples of the
        /// step that hold the range, and n the number of steps between them.
        /// </summary>
        public static void AutoScaling(float min, float max, float stepRef, out float newMin, out float newMax, out float step, out int n)
        {
            if (max < min) { float t = min; min = max; max = t; }
            double d = NiceStep(stepRef > 0 ? stepRef : (max - min) / 5.0);
            newMin = (float)(Math.Floor(min / d) * d);
            newMax = (float)(Math.Ceiling(max / d) * d);
            if (newMax <= newMin) newMax = (float)(newMin + d);
            step = (float)d;
            n = (int)Math.Round((newMax - newMin) / d);
        }

        /// <summary>Rounds the limits of an axis outward to a round step of about five to ten intervals.</summary>
        public static void SmartMaxMin(ref double min, ref double max, ref double step)
        {
            if (max < min) { double t = min; min = max; max = t; }
            if (max == min) { double pad = min == 0 ? 1 : Math.Abs(min) * 0.1; min -= pad; max += pad; }
            step = NiceStep((max - min) / 8.0);
            min = Math.Floor(min / step) * step;
            max = Math.Ceiling(max / step) * step;
        }

        /// <summary>The indices of the values in sorted order, ascending or descending.</summary>
        public static void SortS_1D_Index(double[] values, out int[] index, bool descending)
        {
            index = Enumerable.Range(0, values.Length).ToArray();
            Array.Sort(values.ToArray(), index);
            if (descending) Array.Reverse(index);
        }
        #endregion

        #region Statistics
        /// <summary>
        /// The sample standard deviation of the first n values that are not the invalid flag, with
        /// their mean in mean; fewer than two values give the invalid flag.
        /// </summary>
        public static double Stat_StdDev_S(double[] data, int n, double invalidFlag, ref double mean)
        {
            var v = data.Take(n).Where(x => x != invalidFlag).ToList();
            if (v.Count == 0) return invalidFlag;
            mean = v.Average();
            if (v.Count < 2) return invalidFlag;
            double m = mean;
            return Math.Sqrt(v.Sum(x => (x - m) * (x - m)) / (v.Count - 1));
        }

        public static double Stat_StdErr(double stdDev, int n)
        {
            return n > 0 ? stdDev / Math.Sqrt(n) : 0;
        }

        /// <summary>
        /// The value below which the fraction pct of the values lies, the values being data[0..last]
        /// (sorted first unless already sorted), between neighbours by straight line.
        /// </summary>
        public static double Stat_GetPCT(int last, float pct, double[] data, bool sorted)
        {
            int n = Math.Min(last + 1, data.Length);
            if (n <= 0) return 0;
            double[] v = data.Take(n).ToArray();
            if (!sorted) Array.Sort(v);
            double pos = Math.Max(0, Math.Min(1, pct)) * (n - 1);
            int i = (int)Math.Floor(pos);
            return i >= n - 1 ? v[n - 1] : v[i] + (v[i + 1] - v[i]) * (pos - i);
        }

        /// <summary>
        /// The five values of a box and whisker: lower whisker, lower quartile, median, upper quartile
        /// and upper whisker. The whiskers are the least and greatest value (allRange) or else the
        /// 10th and 90th percentiles.
        /// </summary>
        public static void Stat_BoxWhsk(double[] data, int n, ref double[] box, bool allRange)
        {
            if (box == null || box.Length < 5) box = new double[5];
            double[] v = data.Take(n).ToArray();
            Array.Sort(v);
            box[0] = allRange ? (v.Length > 0 ? v[0] : 0) : Stat_GetPCT(v.Length - 1, 0.10f, v, true);
            box[1] = Stat_GetPCT(v.Length - 1, 0.25f, v, true);
            box[2] = Stat_GetPCT(v.Length - 1, 0.50f, v, true);
            box[3] = Stat_GetPCT(v.Length - 1, 0.75f, v, true);
            box[4] = allRange ? (v.Length > 0 ? v[v.Length - 1] : 0) : Stat_GetPCT(v.Length - 1, 0.90f, v, true);
        }
        #endregion
    }
}
