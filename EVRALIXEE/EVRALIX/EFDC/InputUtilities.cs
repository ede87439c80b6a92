using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Reading the lines of the model's input files: comment lines are skipped, a data line is split
    /// into its values, and the text after a comment mark or between single quotes (a series name)
    /// is handed back as the line's comment.
    /// </summary>
    public static class InputUtilities
    {
        // Marks at the start of a line that is not data: card titles, meta lines and comments.
        public static string CardDelim = "C";
        public static string CDelim = "c";
        public static string MetaDelim = "#";
        public static string EDelim = "!";
        public static string GDelim = "*";
        public static string MDelim = "$";

        /// <summary>Splits a trimmed data line into its columns.</summary>
        public static string Sep = @"\s+";

        static readonly Regex s_quoted = new Regex("'([^']*)'|\"([^\"]*)\"");

        /// <summary>
        /// Splits a data line into its values (separated by blanks, tabs or commas) and returns how
        /// many there are. The text between quotes, or after a '!' or '#', is the comment. With
        /// ignoreCharacters only the numeric values count.
        /// </summary>
        public static int ParseDataLine(string line, out string[] values, out string comment, bool ignoreCharacters = false)
        {
            comment = "";
            if (string.IsNullOrWhiteSpace(line))
            {
                values = new string[0];
                return 0;
            }
            Match q = s_quoted.Match(line);
            if (q.Success)
            {
                comment = (q.Groups[1].Success ? q.Groups[1].Value : q.Groups[2].Value).Trim();
                line = line.Remove(q.Index, q.Length);
            }
            int mark = line.IndexOfAny(new[] { '!', '#' });
            if (mark >= 0)
            {
                if (comment.Length == 0) comment = line.Substring(mark + 1).Trim();
                line = line.Substring(0, mark);
            }
            IEnumerable<string> parts = Utilities.Split(line, " \t,");
            if (ignoreCharacters) parts = parts.Where(p => !double.IsNaN(Utilities.ParseDbl(p, double.NaN)));
            values = parts.ToArray();
            return values.Length;
        }

        static bool IsDataLine(string line)
        {
            return !string.IsNullOrWhiteSpace(line) && !Utilities.Comments.Contains(line.TrimStart()[0]);
        }

        /// <summary>Reads on to the next data line and splits it; 0 values at the end of the file.</summary>
        public static int ReadDataLine(StreamReader reader, out string[] values, out string comment)
        {
            string line;
            while ((line = reader.ReadLine()) != null)
                if (IsDataLine(line)) return ParseDataLine(line, out values, out comment);
            values = new string[0];
            comment = "";
            return 0;
        }

        public static int ReadDataLinev3(StreamReader reader, out string[] values, out string comment)
        {
            return ReadDataLine(reader, out values, out comment);
        }

        /// <summary>Reads past empty lines and lines that start with a comment mark, so that the next line read is data.</summary>
        public static void SkipLineComments(StreamReader reader)
        {
            int c;
            while ((c = reader.Peek()) >= 0 && (c == '\r' || c == '\n' || Utilities.Comments.Contains((char)c)))
                reader.ReadLine();
        }
    }
}
