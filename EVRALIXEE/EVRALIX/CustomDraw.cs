/*
 * Static helpers for Windows Forms painting. The three DataGridView methods take the arguments of
 * a grid's RowPostPaint, CellFormatting and CellPainting events: they draw one-based row numbers
 * in row headers, shade read-only cells, and custom-paint the top-left header cell. The other two
 * draw on any Graphics: one draws an arrow sized by a vector, and the other draws text centred on
 * a point over a wide outline. The methods keep no shared state, and each disposes the GDI+
 * objects it creates itself.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EVRALIX
{
    public class CustomDraw
    {
        /// <summary>
        /// Display Rowindex with default rowheader
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        public static void DataGridViewRowID(DataGridView grid, DataGridViewRowPostPaintEventArgs e)
        {
            // Only real rows are numbered, and RowIndex 0 is shown as "1".
            if (e.RowIndex < grid.RowCount)
            {
                string rowIdx = (e.RowIndex + 1).ToString();
                StringFormat centerFormat = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                // The rectangle covers only the row-header width at the row's left edge, so the
                // number is centred in the header rather than across the whole row.
                Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
                e.Graphics.DrawString(rowIdx, grid.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
                centerFormat.Dispose();
            }
        }

        /// <summary>
        /// Change disabled cell's back color
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        public static void DataGridViewReadOnlyColor(DataGridView grid, DataGridViewCellFormattingEventArgs e)
        {
            // Only read-only cells get the button-face background; other cells keep whatever style
            // they already have.
            if ((grid[e.ColumnIndex, e.RowIndex].ReadOnly))
            {
                e.CellStyle.BackColor = Color.FromKnownColor(KnownColor.ButtonFace);
            }

        }

        /// <summary>
        /// Change rowHeader border and fill
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="drawString"></param>
        public static void DataGridViewRowHeader(object sender, DataGridViewCellPaintingEventArgs e, string drawString)
        {
            // Both indexes being -1 selects the top-left corner cell; every other cell is left to
            // default painting.
            if (e.ColumnIndex == -1 && e.RowIndex == -1)
            {
                Font drawFont = ((DataGridView)sender).Font;
                SolidBrush drawBrush = new SolidBrush(Color.Black);
                StringFormat strFormat = new StringFormat();
                Rectangle rect = e.CellBounds;
                // The measured size centres the text by hand, e.g. a cell 40 wide with text 20
                // wide gives x = rect.X + 10.
                SizeF size = e.Graphics.MeasureString(drawString, drawFont);
                //set string position
                float x = rect.X + (rect.Width - size.Width) / 2;
                float y = rect.Y + (rect.Height - size.Height) / 2;
                // The fill uses the cell's background colour, erasing anything under the new text.
                SolidBrush forecolorBrush = new SolidBrush(e.CellStyle.BackColor);
                //draw Rowheader
                e.Graphics.FillRectangle(forecolorBrush, rect);
                e.Graphics.DrawString(drawString, drawFont, drawBrush, x, y, strFormat);
                forecolorBrush.Dispose();
                drawBrush.Dispose();
                strFormat.Dispose();
                // Marking the event handled stops the grid from painting its own corner content
                // over this drawing.
                e.Handled = true;
            }
        }

        

        

        /// <summary>
        /// Draw line with arrow in 2D
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        /// <param name="Xc"></param>
        /// <param name="Yc"></param>
        /// <param name="deltax"></param>
        /// <param name="deltay"></param>
        /// <param name="position"></param>
        /// <param name="head"></param>
        /// <param name="width"></param>
        /// <param name="fill"></param>
        public static void DrawVector(Graphics g, Pen pen,float Xc, float Yc, float deltax, float deltay, float position = 0, float head = 0.25f, float width = 0.05f, bool fill=false)
        {
            // NaN components would yield invalid points, so nothing is drawn.
            if (float.IsNaN(deltax) || float.IsNaN(deltay)) return;

            // The feathers sit on the perpendicular (deltay, -deltax) scaled by width; for delta
            // (10,0) and width 0.05, the head corners are 0.5 above and below.
            float temp1 = width * deltay; // now define the feathers
            float temp2 = width * deltax;

            PointF[] pts = new PointF[6];
            // Position shifts the start back along the vector: 0 starts at (Xc,Yc), 0.5 centres
            // the arrow on it, and 1 ends at it.
            pts[0] = new PointF(Xc - position * deltax, Yc - position * deltay);
            pts[3] = new PointF(pts[0].X + deltax, pts[0].Y + deltay);
            // The head's base sits the fraction "head" back from the tip; for delta (10,0) and
            // head 0.25, it is 7.5 along.
            pts[1] = new PointF(pts[3].X - head * deltax, pts[3].Y - head * deltay);
            pts[2] = new PointF(pts[1].X + temp1, pts[1].Y - temp2);
            pts[4] = new PointF(pts[1].X - temp1, pts[1].Y + temp2);
            // Repeating the base lets one polyline trace start, base, feather, tip, feather and
            // base.
            pts[5] = pts[1];
            if (fill == true)
            { using (SolidBrush fillBrush = new SolidBrush(pen.Color)) g.FillPolygon(fillBrush, new PointF[] { pts[2], pts[3], pts[4] }); g.DrawLines(pen, pts); }
            else { g.DrawLines(pen, new PointF[] { pts[2], pts[3], pts[4] }); g.DrawLine(pen, pts[0], pts[3]); }

        }

        public static void DrawOutlinedText(Graphics g, string text, Font font, 
            float x, float y, Pen color = null, Pen outline = null)
        {
            var textFormat = new StringFormat();
            textFormat.Alignment = StringAlignment.Center;
            textFormat.LineAlignment = StringAlignment.Center;

            // Points are converted to pixels for the path's em size, e.g. 12pt at 96 DPI gives 16.
            float textHeight = g.DpiY * font.Size / 72;

            GraphicsPath path = new GraphicsPath();
            path.AddString(text, font.FontFamily, (int)font.Style, textHeight,
                            new PointF(x, y), textFormat);

            // create outline if needed
            bool ownOutline = outline == null;
            // Ownership is recorded before the defaults replace null, so only pens created here
            // are disposed and the caller's pens stay usable.
            bool ownColor = color == null;
            if (outline == null) outline = new Pen(Color.White, 4f);
            // Round joins stop the wide outline from spiking at sharp glyph corners.
            outline.LineJoin = LineJoin.Round;
            g.DrawPath(outline, path);

            if (color == null) color = new Pen(Color.Black);
            SolidBrush brush = new SolidBrush(color.Color);
            

            // Offsetting by half the measured size centres the filled text on (x,y), over the
            // centred outline path.
            SizeF stringSize = g.MeasureString(text, font);
            g.DrawString(text, font, brush, x - 0.5f*stringSize.Width, y - 0.5f*stringSize.Height);
            path.Dispose();
            brush.Dispose();
            textFormat.Dispose();
            if (ownOutline) outline.Dispose();
            if (ownColor) color.Dispose();
        }
    }
}
