/*
 * Holds the display settings for a label: font, text colour, fill colour, text outline colour, box
 * outline pen, three on/off flags and a horizontal and vertical alignment. Align packs both
 * alignments into one number from 0 to 8, and HAlign and VAlign expose them separately over the
 * same two fields. GetStyle makes an independent copy of a style. The two WriteIniFile overloads
 * write the same keys, and ReadIniFile reads them back. All three methods build each key as a
 * prefix, a dot, then the setting name.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Defines how Labels should get displayed
    /// </summary>
    [System.Serializable()]
    public class LabelStyle
    {
        #region Variables & Properties ..........

        private Font _Font; public Font Font { get => _Font; set => _Font = value; }
        private Color _TextColor; public Color TextColor { get => _TextColor; set => _TextColor = value; }
        /// <summary>
        /// Each get returns a new SolidBrush built from TextColor, and set keeps only the brush's
        /// colour. A brush that is not a SolidBrush makes the cast yield null, so reading its Color
        /// throws.
        /// </summary>
        public Brush Brush { get => new SolidBrush(TextColor); set => TextColor = (value as SolidBrush).Color; }
        private Color _FillColor; public Color FillColor { get => _FillColor; set => _FillColor = value; }
        private bool _IsBGFilled; public bool IsBgFilled { get => _IsBGFilled; set => _IsBGFilled = value; }
        private bool _IsOutlined; public bool IsOutlined { get => _IsOutlined; set => _IsOutlined = value; }
        private Color _TextOutline; public Color TextOutline { get => _TextOutline; set => _TextOutline = value; }
        private bool _IsBoxVisible; public bool IsBoxVisible { get => _IsBoxVisible; set => _IsBoxVisible = value; }
        private Pen _BoxOutline; public Pen BoxOutline { get => _BoxOutline; set => _BoxOutline = value; }
        private HorizontalAlignment _HAlign; public HorizontalAlignment HAlign { get => _HAlign; set => _HAlign = value; }
        private VerticalAlignment _VAlign; public VerticalAlignment VAlign { get => _VAlign; set => _VAlign = value; }
        /// <summary>
        /// Vertical is the row and horizontal the column of a 3×3 grid. With Center/Center (1 and
        /// 2), Align is 3*1+2 = 5, and setting 5 gives 5/3 = 1 and 5%3 = 2 back.
        /// </summary>
        public int Align { get => 3 * (int)_VAlign + (int)_HAlign; set { _VAlign = (VerticalAlignment)(value / 3); _HAlign = (HorizontalAlignment)(value % 3); } }

        #endregion


        #region Constructors ..........

        /// <summary>
        /// The defaults are 10-point black text, a transparent fill and text outline, a transparent
        /// 1-wide box pen, and centring both ways (Align 5). The three flags stay false, so nothing
        /// extra is drawn until they are set.
        /// </summary>
        public LabelStyle()
        {
            _Font = new Font(StringConstants.FontName, 10);
            _TextColor = Color.Black;
            _FillColor = Color.Transparent;
            _TextOutline = Color.Transparent;
            _BoxOutline = new Pen(Color.Transparent, 1);
            _HAlign = HorizontalAlignment.Center;
            _VAlign = VerticalAlignment.Center;
        }

        #endregion


        #region Methods ..........

        /// <summary>
        /// Creates a new LabelStyle using the variables of the current style
        /// </summary>
        /// <returns>A new LabelStyle</returns>
        public LabelStyle GetStyle()
        {
            // HAlign is set first and then overwritten by Align, which sets both alignments. The
            // copy gets its own Pen holding only the colour and width, while the Font instance is
            // shared with the original.
            return new LabelStyle()
            {
                HAlign = this.HAlign,
                Align = this.Align,
                BoxOutline = new Pen(this.BoxOutline.Color, this.BoxOutline.Width),
                IsBoxVisible = this.IsBoxVisible,
                TextOutline = this.TextOutline,
                IsOutlined = this.IsOutlined,
                IsBgFilled = this.IsBgFilled,
                FillColor = this.FillColor,
                TextColor = this.TextColor,
                Font = this.Font
            };
        }


        /// <summary>
        /// Writes the contents of the lable to an IniFile 
        /// </summary>
        /// <param name="fo">The ouput stream to write to.</param>
        /// <param name="section">The section in which to write.</param>
        /// <param name="prefix">String that should be prepended to the individual lines.</param>
        public void WriteIniFile(StreamWriter fo, string section, string prefix)
        {
            // Normalises the prefix so keys read "Title.Font" whether the caller passes "Title" or
            // "Title.". A null or empty prefix leaves the keys bare.
            if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith(StringConstants.Dot))
            {
                prefix = prefix + StringConstants.Dot;
            }

            // The key text is passed as the composite format string to WriteLine, with the value
            // as its format argument.
            fo.WriteLine(prefix + StringConstants.Align + StringConstants.Assign, Align);
            IniWriter.WriteFont(fo, prefix + StringConstants.Font, Font);
            IniWriter.WriteColor(fo, prefix + StringConstants.TextColor, TextColor);
            IniWriter.WriteColor(fo, prefix + StringConstants.FillColor, FillColor);
            IniWriter.WriteColor(fo, prefix + StringConstants.TextOutline, TextOutline);
            IniWriter.WritePen(fo, prefix + StringConstants.BoxOutline, BoxOutline);
            fo.WriteLine(prefix + StringConstants.IsBgFilled + StringConstants.Assign, IsBgFilled);
            fo.WriteLine(prefix + StringConstants.IsOutlined + StringConstants.Assign, IsOutlined);
            fo.WriteLine(prefix + StringConstants.IsBoxVisible + StringConstants.Assign, IsBoxVisible);
            // The alignments are written both packed in Align and as separate HAlign and VAlign
            // keys. ReadIniFile lets the separate keys take precedence.
            fo.WriteLine(prefix + StringConstants.HAlign + StringConstants.Assign, (int)HAlign);
            fo.WriteLine(prefix + StringConstants.VAlign + StringConstants.Assign, (int)VAlign);
        }
        /// <summary>
        /// Writes the same keys in the same order as the stream overload, but through IniFile's
        /// typed writers into the given section.
        /// </summary>
        public void WriteIniFile(IniFile fi, string section, string prefix)
        {
            if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith(StringConstants.Dot))
            {
                prefix = prefix + StringConstants.Dot;
            }

            fi.WriteInteger(section, prefix + StringConstants.Align, Align);
            fi.WriteFont(section, prefix + StringConstants.Font, Font);
            fi.WriteColor(section, prefix + StringConstants.TextColor, TextColor);
            fi.WriteColor(section, prefix + StringConstants.FillColor, FillColor);
            fi.WriteColor(section, prefix + StringConstants.TextOutline, TextOutline);
            fi.WritePen(section, prefix + StringConstants.BoxOutline, BoxOutline);
            fi.WriteBoolean(section, prefix + StringConstants.IsBgFilled, IsBgFilled);
            fi.WriteBoolean(section, prefix + StringConstants.IsOutlined, IsOutlined);
            fi.WriteBoolean(section, prefix + StringConstants.IsBoxVisible, IsBoxVisible);
            fi.WriteInteger(section, prefix + StringConstants.HAlign, (int)HAlign);
            fi.WriteInteger(section, prefix + StringConstants.VAlign, (int)VAlign);
        }


        /// <summary>
        /// Reads the contents of the lable from an IniFile 
        /// </summary>
        /// <param name="fi">The inputs file to read from.</param>
        /// <param name="section">The section from which to read.</param>
        /// <param name="prefix">String that should be prepended to the individual lines.</param>
        public void ReadIniFile(IniFile fi, string section, string prefix)
        {
            if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith(StringConstants.Dot))
            {
                prefix = prefix + StringConstants.Dot;
            }

            // Align is applied first and then overwritten by the HAlign and VAlign reads below. A
            // file with all three keys therefore takes its alignment from the separate keys.
            Align = fi.ReadInteger(section, prefix + StringConstants.Align, 4);
            this._Font = fi.ReadFont(section, prefix + StringConstants.Font);
            this._TextColor = fi.ReadColor(section, prefix + StringConstants.TextColor, "DarkSlateGray");
            this._TextOutline = fi.ReadBgColor(section, prefix + StringConstants.TextOutline);
            this._FillColor = fi.ReadBgColor(section, prefix + StringConstants.FillColor);
            // The pen is read first for its width and other settings. The next line then replaces
            // its colour with the one ReadBgColor returns for the same key.
            this._BoxOutline = fi.ReadPen(section, prefix + StringConstants.BoxOutline, null);
            this._BoxOutline.Color = fi.ReadBgColor(section, prefix + StringConstants.BoxOutline);
            this._IsBGFilled = fi.ReadBoolean(section, prefix + StringConstants.IsBgFilled, false);
            this._IsOutlined = fi.ReadBoolean(section, prefix + StringConstants.IsOutlined, false);
            this._IsBoxVisible = fi.ReadBoolean(section, prefix + StringConstants.IsBoxVisible, false);
            // The defaults 2 and 1 are Center for HorizontalAlignment and VerticalAlignment,
            // matching the constructor's centred layout.
            this._HAlign = (HorizontalAlignment)fi.ReadInteger(section, prefix + StringConstants.HAlign, 2);
            this._VAlign = (VerticalAlignment)fi.ReadInteger(section, prefix + StringConstants.VAlign, 1);
        }
        #endregion
    }
}
