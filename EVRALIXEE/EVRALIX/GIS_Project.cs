/*
 * Holds a parsed projection description as a tree of plain objects, plus string helpers that fill
 * its leaves. A GIS_Project carries two GIS_Projection members. Each GIS_Projection groups several
 * GIS_Parameter slots and a list for further ones. Read_PRJ_Structure takes one bracketed element
 * such as UNIT["Meter",1.0] and fills one parameter from it, using Parse_Line_Defined to cut the
 * text at an inserted marker. Parse_Delimited separately pulls out the text inside a chosen
 * nesting level of brackets.
 */
using System;
using System.Collections.Generic;
using EVRALIX;
using System.Text.RegularExpressions;

namespace EVRALIX
{
    public class GIS_Project
    {
        public string Type;
        public string Desc;
        public int Projected;
        public int InZone;
        public string Raw;
        public GIS_Projection GEOGCS;
        public GIS_Projection PROJCS;

        /// <summary>
        /// Every string starts empty and each nested object is created here, so a fresh project can
        /// be read or filled without null checks.
        /// </summary>
        public GIS_Project()
        {
            Type = "";
            Desc = "";
            Raw = "";
            GEOGCS = new GIS_Projection();
            PROJCS = new GIS_Projection();
        }
    }

    public class GIS_Projection
    {
        public string Type;
        public string Desc;
        public int nParams;
        public GIS_Parameter datum;
        public GIS_Parameter SPHEROID;
        public GIS_Parameter PRIMEM;
        public GIS_Parameter Unit;
        public GIS_Parameter PROJECTION;
        public List<GIS_Parameter> PARAMS;

        /// <summary>
        /// All members start empty or newly created, so the parameter slots and the PARAMS list can
        /// be filled right after construction.
        /// </summary>
        public GIS_Projection()
        {
            Type = "";
            Desc = "";
            datum = new GIS_Parameter();
            SPHEROID = new GIS_Parameter();
            PRIMEM = new GIS_Parameter();
            Unit = new GIS_Parameter();
            PROJECTION = new GIS_Parameter();
            PARAMS = new List<GIS_Parameter>();
        }

    }

    public class GIS_Parameter
    {
        public string Type;
        public string Desc;
        public string Value1;
        public string Value2;


        public GIS_Parameter()
        {
            Type = "";
            Desc = "";
            Value1 = "";
            Value2 = "";
        }

        /// <summary>
        /// Splits the trimmed input at each occurrence of delim and keeps empty pieces between
        /// adjacent delimiters, so "a,,b" with "," gives "a", "", "b". A trailing delimiter adds no
        /// empty piece.
        /// </summary>
        public static List<string> Parse_Line_Defined(string instr, int nval, string delim)
        {
            int pos = 0;
            string str2parse = instr.Trim();
            string value = "";
            List<string> result = new List<string>();

            do
            {

                pos = str2parse.IndexOf(delim);
                if (pos < 0)
                {
                    value = str2parse;
                    // The last piece is added only when the remaining text is shorter than the
                    // input, so an input with no delimiter and no surrounding whitespace returns
                    // an empty list.
                    if (str2parse.Length < instr.Length)
                        result.Add(value);
                    break;
                }
                else
                {
                    value = str2parse.Substring(0, pos);
                    // Skipping the full delimiter length lets multi-character markers, like the
                    // one Read_PRJ_Structure inserts, vanish from the pieces.
                    str2parse = str2parse.Substring(pos + delim.Length);
                    result.Add(value);
                }
            } while (str2parse.Length > 0);

            return result;
        }

        /// <summary>
        /// Tracks nesting depth while scanning left to right and returns the text between the
        /// opener and closer of the level-th pair, with level below 1 treated as 1.
        /// </summary>
        public static string Parse_Delimited(string instr, string delim, int level)
        {
            int start = 0, end = 0, n = 0;
            int nlevel = 0;
            string res = "";
            string d;
            string dstr = "";
            string estr = "";

            // check level 
            start = instr.IndexOf(delim);
            // An input without the delimiter, or whose first delimiter is its first character,
            // comes back unchanged.
            if (start < 1)
                return instr;
            if (level < 1)
                level = 1;

            // Set Delimeters
            if (delim == "[")
            {
                dstr = "[";
                estr = "]";
            }
            else if (delim == "]")
            {
                dstr = "[";
                estr = "]";
            }
            else if (delim == "\'" || delim == @"""")
            {
                dstr = @"""";
                estr = @"""";
            }
            else if (delim == "(" || delim == ")")
            {
                dstr = "(";
                estr = ")";
            }
            else if (delim == "{" || delim == "}")
            {
                dstr = "{";
                estr = "}";
            }

            end = 0;
            res = instr;
            start = 1;
            end = instr.Length;

            d = "";
            // For "A[B[C]D]" with "[" and level 2, the "[" at index 3 sets start and the "]" at
            // index 5 closes at depth 2, returning "C". With level 1 the inner "]" only lowers the
            // depth, and "B[C]D" is returned.
            for (n = 0; n < instr.Length; n++)
            {
                d = instr.Substring(n, 1);
                if (d == dstr)  // start delimiter found
                {
                    nlevel++;
                    if (nlevel == level)
                    {
                        start = n;
                    }
                }
                else if (d == estr)  // end delimiter found
                {
                    end = n;
                    if (nlevel == level)
                    {
                        res = res.Substring(start + 1, end - start - 1);
                        break;
                    }
                    else
                        nlevel--;
                }
            }

            // If no closer is met at the requested depth, res still holds the whole input.
            return res;
        }

        /// <summary>
        /// Fills this parameter from one element: text before the first "[" becomes Type, the
        /// leading name becomes Desc, and the following depth-0 pieces go to Value1 and Value2.
        /// Inputs shorter than four characters leave every field as it was.
        /// </summary>
        public void Read_PRJ_Structure(string instr)
        {
            string str2parse = instr;

            if (instr.Length < 4)
                return;

            // Define Instr 
            int pos = 0;
            pos = instr.IndexOf("[");
            // When "[" is absent or at index 0, Type is kept and the whole input is split as it
            // is.
            if (pos > 0)
            {
                Type = str2parse.Substring(0, pos);
                str2parse = str2parse.Substring(pos + 1);
                // Cutting at the last "]" drops only the element's own closer and keeps nested
                // elements whole.
                pos = str2parse.LastIndexOf("]");
                if (pos > 1)
                {
                    // The name's opening quote is dropped, so the name comes first and becomes Desc.
                    str2parse = str2parse.Substring(0, pos).TrimStart('"');
                }
            }
            int nOpen = 0;
            // Replace quotes outside of [ ] with a separator marker
            for (int n = 0; n < str2parse.Length; n++)
            {
                string c = str2parse.Substring(n, 1);
                if (c == "[")
                    nOpen++;
                else if (c == "]")
                    nOpen--;
                // A nested element such as SPHEROID[...] therefore stays one piece. Each
                // replacement lengthens the string by eight characters, and n keeps scanning the
                // new string, which is fine because the marker holds no quote or bracket.
                if (nOpen == 0 && c == @"""")
                {
                    string strs = str2parse.Substring(0, n);
                    string stre = str2parse.Substring(n + 1, str2parse.Length - n - 1);
                    str2parse = strs + "xxxxxxxxx" + stre;
                }
            }

            // UNIT["Meter",1.0] reaches here as Meterxxxxxxxxx,1.0 and splits into "Meter" and
            // ",1.0", so Value1 keeps the leading comma.
            List<string> items = Parse_Line_Defined(str2parse, 0, "xxxxxxxxx");
            if (items.Count > 0)
            {
                // Spaces and punctuation such as hyphens are removed from the name here.
                Desc = Regex.Replace(items[0], "[^a-zA-z0-9]+", "");
                Desc = Regex.Replace(Desc, @"\s+", "");
                if (items.Count > 1)
                    Value1 = items[1];
                if (items.Count > 2)
                    Value2 = items[2];
            }

        }

    }

}
