/*
 * Reads and writes typed settings in an INI file through the Win32 private-profile functions,
 * addressing the file only by the path given to the constructor. Every value is stored as text:
 * each typed Write method formats its value and passes it to WriteString, which sends UTF-16 bytes
 * to the API and then flushes. Each Read method goes through ReadString or ReadInteger and falls
 * back to a caller default when the key is missing or empty. Compound values such as pens, symbols
 * and fonts are spread over several keys named "Prefix:Part". The static StreamWriter overloads
 * emit the same "Prefix:Part=value" lines directly to a stream, so the Read methods can later read
 * back a file built that way.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// IniFile used to store the GIS layers in a configuration for plotting地图图层、矢量等数据的图形保存
    /// </summary>
    public partial class IniFile : IDisposable
    {
        #region 相关win32API函数

        //写入Ini文件的函数
        [DllImport(KERNEL32_DLL, ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int WritePrivateProfileStringW(
            [MarshalAs(UnmanagedType.LPWStr)] string lpApplicationName,
            [MarshalAs(UnmanagedType.LPWStr)] string lpWindowName,
           [MarshalAs(UnmanagedType.LPArray)]byte[] lpString,
           [MarshalAs(UnmanagedType.LPWStr)] string lpFileName);

        //读取节中所有的Key
        [DllImport(KERNEL32_DLL, ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int GetPrivateProfileSectionW(
            [MarshalAs(UnmanagedType.LPWStr)] string lpAppName,
            [MarshalAs(UnmanagedType.LPArray)]byte[] lpReturnedString,
            int nSize,
            [MarshalAs(UnmanagedType.LPWStr)] string lpFileName);

        //读取Ini文件的函数
        [DllImport(KERNEL32_DLL, ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int GetPrivateProfileStringW(
            [MarshalAs(UnmanagedType.LPWStr)] string lpApplicationName,
            [MarshalAs(UnmanagedType.LPWStr)] string lpKeyName,
            [MarshalAs(UnmanagedType.LPWStr)] string lpDefault,
           [MarshalAs(UnmanagedType.LPArray)]byte[] lpReturnedString,
           int nSize,
           [MarshalAs(UnmanagedType.LPWStr)] string fileName);

        //读取Ini文件的函数
        [DllImport(KERNEL32_DLL, ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int GetPrivateProfileIntW(
            [MarshalAs(UnmanagedType.LPWStr)] string lpApplicationName,
            [MarshalAs(UnmanagedType.LPWStr)] string lpKeyName,
            int nDefault,
            [MarshalAs(UnmanagedType.LPWStr)] string lpFileName);

        //清空
        [DllImport(KERNEL32_DLL, ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int WritePrivateProfileStringW(
            [MarshalAs(UnmanagedType.U4)] int lpApplicationString,
            [MarshalAs(UnmanagedType.U4)] int lpKeyName,
            [MarshalAs(UnmanagedType.U4)] int lpString,
            [MarshalAs(UnmanagedType.LPWStr)] string lpFileName);

        public void WritePrivateProfileStringUnicode(string ApplicationName, String KeyName, string Value, string FileName)
        {
            EncodeUnicodeString(Value);
        }

        /// <summary>
        /// Replaces each comma with an escape made of the "&amp;#" prefix, the number 124 and ";".
        /// Then, if the text contains any non-ASCII character, every character above code 255
        /// becomes "&amp;#", its decimal code and ";". For example, "a,中" becomes
        /// "a&amp;#124;&amp;#20013;".
        /// </summary>
        public string EncodeUnicodeString(string value)
        {
            // Commas are replaced first, and what they become is plain ASCII, so the loop below
            // leaves it unchanged.
            string temp = value.Replace(COMMA_DELIMITER, COMMA_DELIMITER_UNICODE + 124 + TERMINATOR);

            // Characters from 128 to 255 make this check true, but the loop copies them unchanged.
            // Text that is pure ASCII is returned after the comma step alone.
            if (CheckChinaValue(temp))
            {
                int i;
                string strResult = "";
                for (i = 0; i < temp.Length; i++)
                {
                    string strValue = temp.Substring(i, 1);
                    try
                    {
                        // Converting a char yields its UTF-16 code unit, so a character outside
                        // the Basic Multilingual Plane comes out as two escapes, one per
                        // surrogate.
                        if (Convert.ToInt32(strValue[0]) > 255 || Convert.ToInt32(strValue[0]) < 0)
                        {
                            strValue = UNICODE_ESCAPE + Convert.ToInt32(strValue[0]) + TERMINATOR;
                        }
                        strResult = strResult + strValue;
                    }
                    catch
                    {
                    }
                }
                return strResult;
            }
            return temp;
        }

        /// <summary>
        /// The ASCII encoder counts one byte per character, while UTF-8 needs two or more bytes for
        /// any character at or above 128. For example, "ab" counts 2 and 2, but "aé" counts 2 and
        /// 3.
        /// </summary>
        bool CheckChinaValue(string a)
        {
            int alength = Encoding.ASCII.GetByteCount(a);
            int istring = Encoding.UTF8.GetByteCount(a);
            return alength != istring;
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// Only the path is stored. No file is opened or checked here; each later read or write
        /// hands the path to the API by name.
        /// </summary>
        public IniFile(string Filename)
        {
            m_fileName = Filename;
        }

        /// <summary>
        /// Ini file name
        /// </summary>
        public string FileName
        {
            get
            {
                return m_fileName;
            }
        }
        #endregion //构造函数

        #region 成员变量

        public const string KERNEL32_DLL = "kernel32.dll";
        /// <summary>
        /// These four constants are used only by EncodeUnicodeString.
        /// </summary>
        private const string COMMA_DELIMITER = ",";
        private const string COMMA_DELIMITER_UNICODE = "&#";
        private const string UNICODE_ESCAPE = "&#";
        private const string TERMINATOR = ";";
        /// <summary>
        /// Set once in the constructor and passed to every API call.
        /// </summary>
        private string m_fileName;
        /// <summary>
        /// Read and set only in Dispose(bool), so that a second call returns early.
        /// </summary>
        private bool m_disposed = false;
        #endregion //成员变量

        #region 公共方法

        /// <summary>
        /// Returns each "key=value" entry of the section as a dictionary. For a missing section or
        /// file the buffer stays all zeros: trimming leaves "", which splits into one empty entry
        /// without '=', so the result is an empty dictionary.
        /// </summary>
        public Dictionary<string, string> ReadSection(string Section)
        {
            // The section is read as UTF-16 into a fixed 65534-byte buffer, which holds 32767
            // characters; the API takes nSize as a character count, so half the byte length is
            // passed. Entries come back as "key=value" pairs separated
            // by NUL, ending in a double NUL.
            var buffer = new byte[65534];
            GetPrivateProfileSectionW(Section, buffer, buffer.Length / 2, m_fileName);
            // Trimming removes the zero padding after the final double NUL. Splitting on NUL then
            // yields one entry per key.
            var strs = Encoding.Unicode.GetString(buffer).Trim('\0').Split('\0');
            var dics = new Dictionary<string, string>();
            foreach (var item in strs)
            {
                // The split happens at the first '=', so "a=b=c" gives key "a" and value "b=c".
                // Entries without any '=' are dropped.
                var index = item.IndexOf("=");
                if (index >= 0)
                {
                    var key = item.Substring(0, index);
                    var value = item.Substring(index + 1);
                    // When a key repeats, the first occurrence wins and later ones are ignored, so
                    // Add never throws on duplicates.
                    if (!dics.ContainsKey(key))
                    {
                        dics.Add(key, value);
                    }
                }
            }
            return dics;
        }

        public string ReadString(string Section, string Key, string Default)
        {
            // 1024 bytes hold 512 UTF-16 characters, so at most 511 characters plus the NUL come
            // back and longer values are cut short. bufLen counts the characters copied, without
            // the NUL.
            var buffer = new Byte[1024];
            int bufLen = GetPrivateProfileStringW(Section, Key, Default, buffer, buffer.Length / 2, m_fileName);
            string ValueString = Encoding.Unicode.GetString(buffer);
            if (bufLen > 0 && buffer != null && !string.IsNullOrEmpty(ValueString))
            {
                // The decoded string always has 512 characters including the NUL padding, so it is
                // cut to bufLen. For example, a stored "abc" gives bufLen 3 and returns "abc".
                return ValueString.Substring(0, bufLen);
            }
            // Reached when bufLen is 0. That happens when the stored value is empty, or when the
            // key is missing and Default is itself empty.
            return Default;
        }

        public void WriteString(string Section, string Key, string Value)
        {
            // The value is passed as UTF-16 bytes because the write import marshals lpString as a
            // raw byte array, not a string; the terminating NUL is added, since the callee reads
            // up to it.
            byte[] buffer = Encoding.Unicode.GetBytes(Value + "\0");
            WritePrivateProfileStringW(Section, Key, buffer, m_fileName);
            // Asks the system to write its cached copy of the file to disk after every single
            // write.
            this.Flush();
        }

        public DateTime ReadDateTime(string Section, string Key, DateTime Default)
        {
            // The fallback text is Default formatted in the current culture. If the key is
            // missing, the parse therefore turns it back into Default, minus any fraction of a
            // second.
            string dtStr = this.ReadString(Section, Key, Default.ToString());
            //兼容VisualStudio2013版编译，不支持out
            DateTime result = Default;
            try
            {
                DateTime.TryParse(dtStr, out result);
                return result;
            }
            catch
            {
                return Default;
            }
        }

        public void WriteDateTime(string Section, string Key, DateTime Value)
        {
            // Written in the StringConstants.FormatDateTime format. ReadDateTime parses it with
            // DateTime.TryParse under the current culture.
            this.WriteString(Section, Key, Value.ToString(StringConstants.FormatDateTime));
            this.Flush();
        }

        public double ReadFloat(string Section, string Key, double Default)
        {
            // Default is formatted in the current culture as the fallback text. If ParseDbl
            // throws, Default is returned.
            string dtStr = this.ReadString(Section, Key, Default.ToString());
            try
            {
                return Utilities.ParseDbl(dtStr, Default, "");
            }
            catch
            {
                return Default;
            }
        }

        public void WriteFloat(string Section, string Key, double Value)
        {
            // Formatted in the current culture, which is the culture ReadFloat parses with.
            this.WriteString(Section, Key, Value.ToString());
            this.Flush();
        }

        /// <summary>
        /// Values are separated by '#'. A missing or empty key yields "", which splits into one
        /// empty string that float.Parse rejects, so the method returns null. A single unparsable
        /// element also gives null rather than a partial array.
        /// </summary>
        public float[] ReadFloatArray(string Section, string Key)
        {
            string dtStr = this.ReadString(Section, Key, "");
            try
            {
                string[] strValues = dtStr.Split('#');
                return Array.ConvertAll<string, float>(strValues, float.Parse);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Joins the values with '#' and drops the trailing separator. For example, {1.5f, 2f}
        /// becomes "1.5#2" in a culture that uses '.' as the decimal point.
        /// </summary>
        public void WriteFloatArray(string Section, string Key, float[] Value)
        {
            string strValues = "";
            for (int i = 0; i < Value.Length; i++)
            {
                strValues += Value[i].ToString() + "#";
            }
            // For an empty array the string is still "". The check prevents Substring from being
            // given a length of -1.
            this.WriteString(Section, Key, strValues == "" ? "" : strValues.Substring(0, strValues.Length - 1));
            this.Flush();
        }

        public int ReadInteger(string Section, string Key, int Default)
        {
            // The system API parses the stored text itself, without going through ReadString.
            // Default comes back when the key is missing.
            return GetPrivateProfileIntW(Section, Key, Default, m_fileName);
        }

        public void WriteInteger(string Section, string Key, int Value)
        {
            this.WriteString(Section, Key, Value.ToString());
            this.Flush();
        }

        /// <summary>
        /// bool.ToString writes "True" or "False". ReadBoolean accepts both, because it looks only
        /// at the first letter.
        /// </summary>
        public void WriteBoolean2(string Section, string Key, bool Value)
        {
            this.WriteString(Section, Key, Value.ToString());
            this.Flush();
        }

        /// <summary>
        /// Only the first character counts, in upper case: T, Y, S or 1 mean true. So "yes" reads
        /// as true, while "0" and "no" read as false. Any other non-empty text gives false rather
        /// than Default; an empty or missing value gives Default.
        /// </summary>
        public bool ReadBoolean(string Section, string Key, bool Default)
        {
            string value = ReadString(Section, Key, "");
            if (value != null)
            {
                if (value.Length > 0)
                {
                    string sResult = value.Substring(0, 1).ToUpper();
                    return sResult == "T" || sResult == "Y" || sResult == "S" || sResult == "1";
                }
            }
            return Default;
        }
        public void WriteBoolean(string Section, string Key, bool Value)
        {
            // Written in upper case. ReadBoolean reads this the same way it reads the
            // "True"/"False" form.
            string strValue = Value ? "TRUE" : "FALSE";
            this.WriteString(Section, Key, strValue);
            this.Flush();
        }

        public Color ReadColor(string Section, string Key, string color = "ff000000")
        {
            // The default is hex text, opaque black unless the caller gives another value. If the
            // result is empty the default is used again, and ColorRamp.HexToColor converts
            // whichever text remains.
            string colorStr = ReadString(Section, Key, color);
            if (string.IsNullOrEmpty(colorStr))
            {
                colorStr = color;
            }
            return ColorRamp.HexToColor(colorStr);
        }

        public Color ReadColor(string Section, string Key, Color color)
        {
            // The colour becomes eight lowercase hex digits, alpha first. For example, opaque red
            // gives "ffff0000", which is used as the text default.
            return ReadColor(Section, Key, color.ToArgb().ToString("x8"));
        }

        /// <summary>
        /// Unlike ReadColor, there is no colour default here: a missing or empty key gives
        /// Color.Transparent.
        /// </summary>
        public Color ReadBgColor(string Section, string Key)
        {
            string colorStr = ReadString(Section, Key, "");
            if (string.IsNullOrEmpty(colorStr))
            {
                return Color.Transparent;
            }
            return ColorRamp.HexToColor(colorStr);
        }

        public void WriteColor(string Section, string Key, Color color)
        {
            // ToArgb already includes alpha, so its eight hex digits are written, as ReadColor
            // reads them; for opaque red, 0xFFFF0000, the text is "FFFF0000".
            this.WriteString(Section, Key, string.Format("{0:X8}", color.ToArgb()));
            this.Flush();
        }
        /// <summary>
        /// Key is the line's format ("Name={0}") or the key alone (some callers give it so); the
        /// colour is written as ReadColor reads it.
        /// </summary>
        public static void WriteColor(StreamWriter fo, string Key, Color color)
        {
            // Writes straight to the stream, with no section header and no flush.
            fo.WriteLine(Key.Contains("{0}") ? Key : Key + "={0}", string.Format("{0:X8}", color.ToArgb()));
        }

        /// <summary>
        /// Reads the keys Prefix:DashStyle, Prefix:Width and Prefix:Color, using the pen's current
        /// values as defaults, so missing keys leave the pen as it was. The given pen is changed in
        /// place and also returned; if null is passed, a new black pen is used.
        /// </summary>
        public Pen ReadPen(string Section, string Prefix, Pen pen = null)
        {
            if (pen == null)
                pen = new Pen(Color.Black);

            // All three values are read before any property is set, so each default reflects the
            // pen as it was on entry.
            int oldDashStyle = this.ReadInteger(Section, Prefix + ":DashStyle", (int)pen.DashStyle);
            float oldWidth = (float)this.ReadFloat(Section, Prefix + ":Width", pen.Width);
            string oldColor = ColorRamp.HexConverter(pen.Color);

            pen.Color = this.ReadColor(Section, Prefix + ":Color", oldColor);
            pen.DashStyle = (DashStyle)oldDashStyle;
            pen.Width = oldWidth;

            return pen;
        }

        public void WritePen(string Section, string Prefix, Pen pen)
        {
            // Writes the same three keys that ReadPen reads. Each Write call already flushes on
            // its own.
            this.WriteInteger(Section, Prefix + ":DashStyle", (int)pen.DashStyle);
            this.WriteFloat(Section, Prefix + ":Width", pen.Width);
            WriteColor(Section, Prefix + ":Color", pen.Color);
            Flush();
        }
        public static void WritePen(StreamWriter fo, string Prefix, Pen pen)
        {
            // The same "Prefix:Part=value" lines go straight to the stream, with the width
            // formatted in the current culture.
            fo.WriteLine(Prefix + ":DashStyle={0}", (int)pen.DashStyle);
            fo.WriteLine(Prefix + ":Width={0}", (float)pen.Width);
            WriteColor(fo, Prefix + ":Color={0}", pen.Color);
        }

        #region 点图层

        public SymbolObject ReadSymbol(string Section, string Prefix)
        {
            // The style defaults to 1 and the fill to opaque black; both go into the constructor.
            // The constructor's size then serves as the default for Size.
            int oldStyle = this.ReadInteger(Section, Prefix + ":Style", 1);
            Color oldColor = this.ReadColor(Section, Prefix + ":Color", "ff000000");
            SymbolObject result = new SymbolObject((SymbolStyle)oldStyle, oldColor);

            result.Size = (float)this.ReadFloat(Section, Prefix + ":Size", result.Size);
            // Outline keys nest the prefix, so prefix "Dot" reads keys such as
            // "Dot:Outline:Width".
            result.Outline = ReadPen(Section, Prefix + ":Outline", result.Outline);
            result.IsOutline = ReadBoolean(Section, Prefix + ":IsOutline", true);
            result.IsPixels = ReadBoolean(Section, Prefix + ":IsPixels", true);
            return result;
        }

        public void WriteSymbol(string Section, string Prefix, SymbolObject sym)
        {
            // The size is truncated to an integer, so 2.7 is stored as "2" and reads back as 2.
            // The keys are looked up by name, so their order here does not need to match
            // ReadSymbol.
            this.WriteInteger(Section, Prefix + ":Size", (int)sym.Size);
            this.WritePen(Section, Prefix + ":Outline", sym.Outline);
            this.WriteColor(Section, Prefix + ":Color", sym.FillColor);
            this.WriteInteger(Section, Prefix + ":Style", (int)sym.Style);
            this.WriteBoolean(Section, Prefix + ":IsOutline", sym.IsOutline);
            this.WriteBoolean(Section, Prefix + ":IsPixels", sym.IsPixels);
            Flush();
        }
        public static void WriteSymbol(StreamWriter fo, string Prefix, SymbolObject sym)
        {
            fo.WriteLine(Prefix + ":Size={0}", (int)sym.Size);
            WritePen(fo, Prefix + ":Outline", sym.Outline);
            // The key already contains "{0}", so the static WriteColor uses it as the format as it
            // stands.
            WriteColor(fo, Prefix + ":Color={0}", sym.FillColor);
            fo.WriteLine(Prefix + ":Style={0}", (int)sym.Style);
            // Booleans are written as "True" or "False", which ReadBoolean accepts.
            fo.WriteLine(Prefix + ":IsOutline={0}", sym.IsOutline);
            fo.WriteLine(Prefix + ":IsPixels={0}", sym.IsPixels);
        }

        #endregion

        #region 面图层

        public Font ReadFont(string Section, string Prefix)
        {
            // The font name defaults to StringConstants.FontName and the size to 10.
            string fontName = this.ReadString(Section, Prefix + ":FontName", StringConstants.FontName);
            float fontSize = (float)this.ReadFloat(Section, Prefix + ":FontSize", 10);

            // Each of the four boolean keys adds its flag. For example, Bold and Italic both true
            // give Bold | Italic.
            FontStyle style = FontStyle.Regular;
            if (this.ReadBoolean(Section, Prefix + ":FontBold", false))
                style |= FontStyle.Bold;

            if (this.ReadBoolean(Section, Prefix + ":FontItalic", false))
                style |= FontStyle.Italic;

            if (this.ReadBoolean(Section, Prefix + ":FontUnderline", false))
                style |= FontStyle.Underline;

            if (this.ReadBoolean(Section, Prefix + ":FontStrikeout", false))
                style |= FontStyle.Strikeout;

            return new Font(fontName, fontSize, style);
        }

        public void WriteFont(string Section, string Prefix, Font fnt)
        {
            // A null font writes nothing, so a later ReadFont returns its defaults.
            if (fnt == null)
                return;

            this.WriteString(Section, Prefix + ":FontName", fnt.Name);
            this.WriteFloat(Section, Prefix + ":FontSize", fnt.Size);
            this.WriteBoolean(Section, Prefix + ":FontBold", fnt.Bold);
            this.WriteBoolean(Section, Prefix + ":FontItalic", fnt.Italic);
            this.WriteBoolean(Section, Prefix + ":FontUnderline", fnt.Underline);
            this.WriteBoolean(Section, Prefix + ":FontStrikeout", fnt.Strikeout);
            Flush();
        }
        public static void WriteFont(StreamWriter fo, string Prefix, Font fnt)
        {
            if (fnt == null)
                return;

            fo.WriteLine(Prefix + ":FontName={0}", fnt.Name);
            // The size is formatted in the current culture, as the instance WriteFont does through
            // WriteFloat.
            fo.WriteLine(Prefix + ":FontSize={0}", fnt.Size);
            fo.WriteLine(Prefix + ":FontBold={0}", fnt.Bold);
            fo.WriteLine(Prefix + ":FontItalic={0}", fnt.Italic);
            fo.WriteLine(Prefix + ":FontUnderline={0}", fnt.Underline);
            fo.WriteLine(Prefix + ":FontStrikeout={0}", fnt.Strikeout);
        }

        #endregion

        #region 控件

        /// <summary>
        /// Expects "left,top,width,height", split on either an ASCII comma or a full-width comma.
        /// With fewer than four parts the result stays 0,0,100,100, and extra parts are ignored. A
        /// part that fails int.TryParse becomes 0. For example, "10，20,300,200" gives
        /// (10,20,300,200).
        /// </summary>
        public Rectangle ReadRectangle(string Section, string Key, string strRect = "0,0,100,100")
        {
            int left = 0, top = 0, width = 100, height = 100;
            string strValue = this.ReadString(Section, Key, strRect);
            strValue = strValue.Trim();
            if (!string.IsNullOrEmpty(strValue))
            {
                string[] arrs = System.Text.RegularExpressions.Regex.Split(strValue, @"[,，]");
                if (arrs.Length > 3)
                {
                    int.TryParse(arrs[0], out left);
                    int.TryParse(arrs[1], out top);
                    int.TryParse(arrs[2], out width);
                    int.TryParse(arrs[3], out height);
                }
            }
            return new Rectangle(left, top, width, height);
        }

        public void WriteRectangle(string Section, string Key, Rectangle rect)
        {
            // Uses ASCII commas, which ReadRectangle splits on.
            this.WriteString(Section, Key, string.Format("{0},{1},{2},{3}", rect.Left, rect.Top, rect.Width, rect.Height));
            this.Flush();
        }

        /// <summary>
        /// Expects "visible,left,top,width,height", as WriteControl writes it. With fewer than five
        /// parts the control is left untouched. isShow decides whether Visible is applied and
        /// isLocation whether the position is; width and height are always applied.
        /// </summary>
        public void ReadControl(Control ctl, string Section, string Key, bool isLocation = true, bool isShow = true)
        {
            bool isVisible = true;
            int left = 0, top = 0, width = 100, height = 100;
            string strValue = this.ReadString(Section, Key, "");
            if (!string.IsNullOrEmpty(strValue))
            {
                string[] arrs = System.Text.RegularExpressions.Regex.Split(strValue, @"[,，]");
                if (arrs.Length > 4)
                {
                    // A first part that bool.TryParse cannot read sets isVisible to false, so with
                    // isShow the control is hidden.
                    bool.TryParse(arrs[0], out isVisible);
                    int.TryParse(arrs[1], out left);
                    int.TryParse(arrs[2], out top);
                    int.TryParse(arrs[3], out width);
                    int.TryParse(arrs[4], out height);
                    if (isShow)
                    {
                        ctl.Visible = isVisible;
                    }
                    if (isLocation)
                    {
                        ctl.Left = left;
                        ctl.Top = top;
                    }
                    ctl.Width = width;
                    ctl.Height = height;
                }
            }
        }

        public void WriteControl(string Section, string Key, Control ctl)
        {
            // Visible is formatted as "True" or "False", which bool.TryParse in ReadControl reads
            // back.
            this.WriteString(Section, Key, string.Format("{0},{1},{2},{3},{4}", ctl.Visible, ctl.Left, ctl.Top, ctl.Width, ctl.Height));
            this.Flush();
        }

        #endregion

        public void WritePointF(string section, string key, PointF point)
        {
            // The third field is always 0, and ReadPointF ignores it.
            this.WriteString(section, key, string.Format("{0},{1},{2}", point.X, point.Y, 0));
            this.Flush();
        }

        /// <summary>
        /// Needs at least two parts; otherwise the result is (0,0). A part that fails to parse
        /// becomes 0.
        /// </summary>
        public PointF ReadPointF(string section, string key, string defaultValue)
        {
            float X = 0, Y = 0;
            string strValue = this.ReadString(section, key, defaultValue);
            if (strValue != null)
            {
                string[] arrs = System.Text.RegularExpressions.Regex.Split(strValue.Trim(), @"[,，]");
                if (arrs.Length > 1)
                {
                    float.TryParse(arrs[0], out X);
                    float.TryParse(arrs[1], out Y);
                }
            }
            return new PointF(X, Y);
        }

        public void WritePoint3D(string section, string key, Point3D point)
        {
            // A null point writes nothing.
            if (point == null)
                return;
            this.WriteString(section, key, string.Format("{0},{1},{2}", point.X, point.Y, point.Z));
            this.Flush();
        }

        /// <summary>
        /// Returns null unless both X and Y parse. Z is optional and defaults to 0. For example,
        /// "1.5,2" gives (1.5,2,0), while "1.5" gives null.
        /// </summary>
        public Point3D ReadPoint3D(string section, string key, string defaultValue)
        {
            Point3D point = null;
            string strValue = this.ReadString(section, key, defaultValue);
            if (strValue == null)
                return point;

            string[] arrs = System.Text.RegularExpressions.Regex.Split(strValue.Trim(), @"[,，]");
            if (arrs.Length > 1)
            {
                double X = 0, Y = 0, Z = 0;
                if (arrs.Length > 2)
                {
                    // A Z that fails to parse just stays 0 and does not reject the point.
                    double.TryParse(arrs[2], out Z);
                }
                if (double.TryParse(arrs[0], out X) && double.TryParse(arrs[1], out Y))
                {
                    point = new Point3D(X, Y, Z);
                }
            }
            return point;
        }

        public void WriteVector3(string section, string key, OpenTK.Vector3 point)
        {
            this.WriteString(section, key, string.Format("{0},{1},{2}", point.X, point.Y, point.Z));
            this.Flush();
        }

        /// <summary>
        /// Same text format as ReadPoint3D, but it returns the zero vector, not null, when fewer
        /// than two parts are present or X or Y fails to parse.
        /// </summary>
        public OpenTK.Vector3 ReadVector3(string section, string key, string defaultValue)
        {
            OpenTK.Vector3 point = new OpenTK.Vector3(0, 0, 0);
            string strValue = this.ReadString(section, key, defaultValue);
            if (strValue == null)
                return point;

            string[] arrs = System.Text.RegularExpressions.Regex.Split(strValue.Trim(), @"[,，]");
            if (arrs.Length > 1)
            {
                float X = 0, Y = 0, Z = 0;
                if (arrs.Length > 2)
                {
                    float.TryParse(arrs[2], out Z);
                }
                if (float.TryParse(arrs[0], out X) && float.TryParse(arrs[1], out Y))
                {
                    point = new OpenTK.Vector3(X, Y, Z);
                }
            }
            return point;
        }

        // Flushes a path
        public void Flush()
        {
            // Zero for the section, key and value reaches the API as three null pointers through
            // the integer overload. With all three null, the API flushes its cached copy of the
            // named file instead of writing a key.
            WritePrivateProfileStringW(0, 0, 0, m_fileName);
        }

        #endregion //公共方法

        #region IDisposable 成员

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">Flag to indicate if it's from the Dispose method.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The only state is the flag. The class holds just a path and opens nothing itself, so
            // there is nothing to release, and a repeated call returns here.
            if (m_disposed)
                return;

            m_disposed = true;
        }

        /// <summary>
        /// Releases the object.
        /// </summary>
        public void Dispose()
        {
            // Calls Dispose(true) and then suppresses finalization, following the usual dispose
            // pattern.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
