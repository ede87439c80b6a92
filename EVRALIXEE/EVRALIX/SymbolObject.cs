/*
 * Holds the look of a point symbol (shape style, size, fill colour, outline pen and flags) and
 * hands it to SymbolShape for GDI+ drawing, OpenGL drawing, bitmap rendering or texture creation,
 * building a new SolidBrush from the fill colour on each call. The object owns its outline Pen:
 * Clone and GetProperties copy the pen's colour and width into the target's own Pen rather than
 * sharing the reference. The two WriteIniFile forms and ReadIniFile use the same keys, each put
 * after an optional prefix that is made to end in ":", so settings written by either form can be
 * read back.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using OpenTK.Graphics.OpenGL;
using System.Runtime.CompilerServices;

namespace EVRALIX
{
    public class SymbolObject
    {
        private bool _isEmpty;                              // if true, it is empty
        private bool _isOutline;                            // if true, outline is used
        private bool _isPixels;                             // if true, units are in pixels
        private Color _fillColor;                           // fill color if filled symbol
        private Pen _outline;                               // outline color
        private SymbolStyle _style;                         // line, polygon or point style
        private float _size;                                // size in pixels for polygon, line, or point

        /// <summary>
        /// Multiplies Size only in DrawOpenGL; the GDI+ path uses a fixed factor of 0.5 instead.
        /// For example, Size 8 with Scale 0.5 passes 4 to the OpenGL shape call.
        /// </summary>
        public float Scale;

        public SymbolStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public Pen Outline
        {
            get { return _outline; }
            set { _outline = value; }
        }

        public Color FillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; }
        }

        public float Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public bool IsOutline
        {
            get { return _isOutline; }
            set { _isOutline = value; }
        }

        public bool IsPixels 
        { 
            get { return _isPixels; }
            set { _isPixels = value; }
        }

        public bool NoStyle
        {
            get { return _isEmpty; }
            set { _isEmpty = value; }
        }

        /// <summary>
        /// Defaults: outlined, pixel units, red fill, black 1-wide pen, circle, size 8, scale 0.5;
        /// NoStyle stays false.
        /// </summary>
        public SymbolObject()
        {
            _isOutline = true;
            _isPixels = true;
            _fillColor = Color.Red;
            _outline = new Pen(Color.Black, 1.0f);
            _style = SymbolStyle.Circle;
            _size = 8;
            Scale = 0.5f;
        }

        /// <summary>
        /// Sets every default first, then overrides only the style and fill colour, so the pen and
        /// size match those of the parameterless constructor.
        /// </summary>
        public SymbolObject(SymbolStyle style, Color color)
        {
            _isOutline = true;
            _isPixels = true;
            _fillColor = Color.Red;
            _outline = new Pen(Color.Black, 1.0f);
            _style = SymbolStyle.Circle;
            _size = 8;
            Scale = 0.5f;

            _style = style;
            _fillColor = color;
        }

        public SymbolObject Clone()
        {
            // The nested initializer "Outline = { ... }" sets Color and Width on the Pen the
            // constructor just made, so the clone never shares the source's Pen; only those two
            // pen properties carry over.
            SymbolObject sym = new SymbolObject()
            {
                Style = this.Style,
                Outline = { Color = this.Outline.Color, Width = this.Outline.Width },
                FillColor = this.FillColor,
                Size = this.Size,
                IsOutline = this.IsOutline,
                IsPixels = this.IsPixels,
                NoStyle = this.NoStyle,
            };

            return sym;
        }

        /// <summary>
        /// Copies sym's values into this object, writing the pen colour and width into the existing
        /// Pen so any holder of Outline sees the change; Scale is left as it is.
        /// </summary>
        public void GetProperties(SymbolObject sym)
        {
            _fillColor = sym.FillColor;
            _isEmpty = sym.NoStyle;
            _outline.Color = sym.Outline.Color;
            _outline.Width = sym.Outline.Width;
            _size = sym.Size;
            _style = sym.Style;
            _isPixels = sym.IsPixels;
            _isEmpty = sym.NoStyle;
            _isOutline = sym.IsOutline; 
        }

        public void DrawGDI(Graphics g, float x, float y)
        {
            // Passes half of Size to the shape call, so Size 8 gives 4.
            SymbolShape.DrawGDI(g, _outline, new SolidBrush(_fillColor), _style, x, y, 0.5f * _size);
        }

        public void DrawOpenGL(Viewer viewer, OpenTK.Vector3 pt)
        {
            SymbolShape.DrawOpenGL(viewer, _outline, new SolidBrush(_fillColor), _style, pt.X, pt.Y, pt.Z, this.Scale * _size);
        }

        public Bitmap Bitmap()
        {
            // Unlike the draw calls, passes the full Size unscaled.
            return SymbolShape.Bitmap(_outline, new SolidBrush(_fillColor), _style, _size);
        }

        public int SymbolTexture()
        {
            // Returns the texture id that SymbolShape produces from the same full-size rendering.
            return SymbolShape.GenerateSymbolTexture(_outline, new SolidBrush(_fillColor), _style, _size);
        }

        public void WriteIniFile(StreamWriter fo, string section, string prefix)
        {
            // A prefix such as "Sym" becomes "Sym:", so keys read "Sym:NoStyle"; an empty or null
            // prefix leaves keys bare, and "Sym:" is not doubled.
            if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith(":"))
            {
                prefix += ":";
            }

            // Writes one key=value line per setting, with booleans written as True or False and
            // Style as its integer value.
            fo.WriteLine(prefix + "NoStyle={0}", _isEmpty);
            fo.WriteLine(prefix + "IsOutline={0}", _isOutline);
            fo.WriteLine(prefix + "IsPixels={0}", _isPixels);
            IniFile.WriteColor(fo, prefix + "FillColor", _fillColor);
            fo.WriteLine(prefix + "Style={0}", (int)_style);
            fo.WriteLine(prefix + "Size={0}", _size);
            fo.WriteLine(prefix + "Scale={0}", Scale);
            IniFile.WritePen(fo, prefix + "Outline", _outline);
        }

        /// <summary>
        /// Sends the same keys through IniFile's typed writers, putting each under the given
        /// section.
        /// </summary>
        public void WriteIniFile(IniFile fi, string section, string prefix)
        {
            // The same keys as the StreamWriter form, for ReadIniFile.
            if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith(":"))
            {
                prefix += ":";
            }

            fi.WriteBoolean(section, prefix + "NoStyle", _isEmpty);
            fi.WriteBoolean(section, prefix + "IsOutline", _isOutline);
            fi.WriteBoolean(section, prefix + "IsPixels", _isPixels);
            fi.WriteColor(section, prefix + "FillColor", _fillColor);
            fi.WriteInteger(section, prefix + "Style", (int)_style);
            fi.WriteFloat(section, prefix + "Size", _size);
            fi.WriteFloat(section, prefix + "Scale", Scale);
            fi.WritePen(section, prefix + "Outline", _outline);
        }

        public void ReadIniFile(IniFile fi, string section, string prefix)
        {
                if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith(":"))
                {
                    prefix += ":";
                }

            // The fallback values apply only when a key is absent: not empty, outlined, pixel
            // units, red, style value 1, size 10, scale 0.5.
            _isEmpty = fi.ReadBoolean(section, prefix + "NoStyle", false);
            _isOutline = fi.ReadBoolean(section, prefix + "IsOutline", true);
            _isPixels = fi.ReadBoolean(section, prefix + "IsPixels", true);
            _fillColor = fi.ReadColor(section, prefix + "FillColor", "Red");
            _style = (SymbolStyle)fi.ReadInteger(section, prefix + "Style", 1);
            _size = (float)fi.ReadFloat(section, prefix + "Size", 10);
            Scale = (float)fi.ReadFloat(section, prefix + "Scale", 0.5);

            // The Pen is replaced by the one read; with no Outline entry ReadPen gives a new black
            // Pen of width 1, so Outline is never null.
            _outline = fi.ReadPen(section, prefix + "Outline", null);
        }

        public override string ToString()
        {
            // Packs style, size, fill ARGB, outline flag as 1 or 0, dash style, pen width and pen
            // colour ARGB into seven semicolon-separated numbers.
            return string.Format("{0};{1};{2};{3};{4};{5};{6}",
                (int)_style, _size, _fillColor.ToArgb(), _isOutline ? 1 : 0, (int)_outline.DashStyle, _outline.Width, _outline.Color.ToArgb(), _isEmpty ? 1 : 0, _isPixels ? 1 : 0, Scale);
        }
    }
}
