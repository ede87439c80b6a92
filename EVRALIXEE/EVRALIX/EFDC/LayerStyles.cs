using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Slots of a layer's VBO array (Layer.m_vbo): slot 0 holds the index count, the others the
    /// GL buffer names, in the order Layer.DrawVBO reads them.
    /// </summary>
    public enum VBOTypes
    {
        LineCounts = 0,
        Point = 1,
        Line = 2,
        Normal = 3,
        Texture = 4,
        Color = 5
    }

    /// <summary>
    /// Label alignments as LabelStyle.Align packs them (3 * vertical + horizontal).
    /// </summary>
    public static class DrawAlignment
    {
        public const int Center = 3 * (int)System.Windows.Forms.VisualStyles.VerticalAlignment.Center + (int)HorizontalAlignment.Center;
    }

    /// <summary>Values of EFDC_Layer.WQOption; None (0) shows the parameter as it is.</summary>
    public static class WQStyle
    {
        public const int None = 0;
    }

    /// <summary>Values of EE_Vector2D.LegendType; Velocity (0, the default) shows an arrow and its scale.</summary>
    public static class EE_VectorTypeStyle
    {
        public const int Velocity = 0;
    }

    /// <summary>The time step and clock time at which a surface took new data.</summary>
    public class AnnimationEventArgs : EventArgs
    {
        public int TimeStep;
        public DateTime Time;
    }

    /// <summary>
    /// A line's colour, width and dash style (0 solid, 1 dashed, as DashStyle numbers them), kept
    /// in the ship track file's display settings and handed to the layers as a Pen.
    /// </summary>
    public class LineStyle
    {
        public Color color = Color.Black;
        public float width = 1.0f;
        public int style = (int)DashStyle.Solid;

        public Pen GetPen()
        {
            return new Pen(color, width) { DashStyle = (DashStyle)style };
        }

        public void SetPen(Pen pen)
        {
            if (pen == null) return;
            color = pen.Color;
            width = pen.Width;
            style = (int)pen.DashStyle;
        }
    }
}
