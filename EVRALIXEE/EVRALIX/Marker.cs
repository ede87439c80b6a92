/*
 * A plottable point that adds an ID, visibility and drawing style (outline pen, fill brush and
 * color, size, point style) to the inherited coordinates. Assign and Offset move only X and Y, and
 * raise OnChanged only when updateFlag is set and a handler is attached. Drawing is handed to a
 * Graph2D viewer, and style settings round-trip through one INI section.
 */
using System;
using System.Drawing;

namespace EVRALIX {
    //
    // 标记类型
    //
    public class Marker : Point3D {
        public int ID;
        public bool Visible;
        public PointStyle Style;
        public float Size;
        public Pen Outline;
        public Brush FillStyle;
        public Color FillColor;

        //
        // 当点的坐标修改时返回
        //
        public EventHandler OnChanged;

        //
        // 构造
        //
        public Marker(double x, double y, double z = 0) : base(x, y, z) {
            // Both constructors set the same defaults: visible, size 4, black outline and yellow
            // fill brush.
            Visible = true;
            Size = 4;
            Outline = Pens.Black;
            FillStyle = Brushes.Yellow;
        }
        /// <summary>
        /// This overload fixes Z at 0 and stores the given ID.
        /// </summary>
        public Marker(double x, double y, int id = 0) : base(x, y, 0) {
            Visible = true;
            Size = 4;
            Outline = Pens.Black;
            FillStyle = Brushes.Yellow;
            ID = id;
        }

        //
        // 设置标记的坐标
        // 
        public void Assign (double x, double y, bool updateFlag) {
            X = x; 
            Y = y;
            if (updateFlag && OnChanged != null) OnChanged(null, null);
        }

        //
        // 设置标记为两相邻两点的中心
        // 
        public void Assign (Marker a, Marker b, bool updateFlag) {
            // The marker moves to the midpoint of a and b while Z is untouched; for a=(0,0) and
            // b=(4,2) it moves to (2,1).
            X = (a.X + b.X) / 2;
            Y = (a.Y + b.Y) / 2;
            if (updateFlag && OnChanged != null) OnChanged(null, null);
        }

        //
        // 修改标记的坐标
        // 
        public void Offset(double dx, double dy, bool updateFlag) {
            X += dx;
            Y += dy;
            if (updateFlag && OnChanged != null) OnChanged(null, null);
        }

        //
        // 显示标记
        // 
        public void Draw(Graphics g, Graph2D viewer) {
            viewer.DrawPoint(g, this, Outline, FillStyle, Size, Style);
        }

        //
        // 保存标记
        // 
        public void WriteIniFile(string fileName, string Section) {
            // Every key goes under the given Section; FillColor, not the FillStyle brush, is
            // stored under the key "FillStyle".
            using (IniFile file = new IniFile(fileName)) {
                file.WriteBoolean(Section, "Visible", Visible);
                file.WriteInteger(Section, "Type", (int)Style);
                file.WriteFloat(Section, "Size", Size);
                file.WritePen(Section, "Outline", Outline);
                file.WriteColor(Section, "FillStyle", FillColor);
            }
        }

        //
        // 加载标记
        // 
        public void ReadIniFile(string fileName, string Section) {
            using (IniFile file = new IniFile(fileName)) {
                // Missing keys fall back to visible, style 0, size 4, no pen, and the name of
                // black's color.
                Visible = file.ReadBoolean(Section, "Visible", true);
                Style = (PointStyle)file.ReadInteger(Section, "Type", 0);
                Size = (float)file.ReadFloat(Section, "Size", 4);
                Outline = file.ReadPen(Section, "Outline", null);
                FillColor = file.ReadColor(Section, "FillStyle", Pens.Black.Color.Name);
            }
        }
    }
}
